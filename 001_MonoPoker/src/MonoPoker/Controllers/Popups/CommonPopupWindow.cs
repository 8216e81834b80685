/*
 * A popup window that holds one content object, chosen by which constructor overload is called.
 * Each overload creates a different content class and passes it this window, so the content can
 * size the window, set its ContentView and call CloseAction. Dispose disposes whichever content
 * object was created; the other three stay null.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using MonoPoker.Priridor.entities;

namespace MonoPoker.Controllers.Popups
{
    public class CommonPopupWindow : PopupWindow
    {
        /// <summary>
        /// Set by the code that opens the window. Content objects invoke it, null-safely, to close
        /// the popup.
        /// </summary>
        internal Action CloseAction;
        internal BuyInFormPopUp BuyInFormPopUp;
        internal UnjoinWaitlistPopUp UnjoinWaitlistPopUp;
        internal ChallengesCongratsPopUp challengesCongratsPopUp;
        internal PrivateTableSharePopUp privateTableSharePopUp;

        public CommonPopupWindow(Activity activity)
        {
            this.BuyInFormPopUp = new BuyInFormPopUp(activity, this);
        }

        public CommonPopupWindow(Activity activity, int gcid, string roomName)
        {
            this.UnjoinWaitlistPopUp = new UnjoinWaitlistPopUp(activity, gcid, roomName, this);
        }

        public CommonPopupWindow(Activity activity, string message, bool isMoney, string handChallengeMsg = null)
        {
            challengesCongratsPopUp = new ChallengesCongratsPopUp(activity,message,this, isMoney, handChallengeMsg);
        }

        public CommonPopupWindow(Activity activity, PrivateTable privateTable, List<string> roomUsers, Action<string, int> _onLobbyRowClick)
        {
            privateTableSharePopUp = new PrivateTableSharePopUp(activity, this, privateTable, roomUsers, _onLobbyRowClick);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Only one of these four fields is non-null for a given instance, because each
            // constructor assigns exactly one.
            if (BuyInFormPopUp != null)
                BuyInFormPopUp.Dispose();
            if (UnjoinWaitlistPopUp != null)
                UnjoinWaitlistPopUp.Dispose();
            if (challengesCongratsPopUp != null)
                challengesCongratsPopUp.Dispose();
            if (privateTableSharePopUp != null)
                privateTableSharePopUp.Dispose();
        }
    }
}
