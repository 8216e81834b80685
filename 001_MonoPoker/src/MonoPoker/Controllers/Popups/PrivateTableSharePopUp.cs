/*
 * Fills a full-screen share popup for a private table inside a CommonPopupWindow that the caller
 * passes in. The constructor sizes that window, inflates the layout and makes it the window's
 * content. It then looks up the views, attaches click handlers and calls SetUpBinding to show the
 * room users, player count, PIN and buy-in. The avatar switches between a collapsed state, which
 * shows only the count, and an expanded state, which shows the user list. Join and close both go
 * through the window's CloseAction, and share hands a text message to the system chooser.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Java.Lang;

using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.CustomView;
using MonoPoker.Utilities;
using MonoPoker.Priridor.entities;
using Org.Json;
using MonoPoker.Adapters;

namespace MonoPoker.Controllers.Popups
{
    public class PrivateTableSharePopUp : Java.Lang.Object
    {
        ListView listViewSharePopupToolTip;
        public View ContentView { get; }

        private Activity activity;

        /// <summary>
        /// Its pnr, blbh, tbl and configId are shown or passed on. Join and share dereference it
        /// directly, so it must be non-null before either button is pressed.
        /// </summary>
        public MonoPoker.Priridor.entities.PrivateTable _privateTable;
        /// <summary>
        /// Names listed in the tooltip. A list that contains the entry "0 Players" counts as an
        /// empty room.
        /// </summary>
        public List<string> _roomUsers;
        LinearLayout RLPlayersView;

        RelativeLayout rlUserNamesShareToolTip;
        ImageView imgAvtarSharePopUpPrivateTable, imgSharePopUpClosePrivateTable, imgArrowBottomToolTipPrivateTable;
        AdapterUserNameListToolTipPrivateTable adapterUserNameListToolTipPrivateTable;
        /// <summary>
        /// Receives the table's tbl and configId when the user joins.
        /// </summary>
        public Action<string, int> _onLobbyRowClick;
        TextView txtJoinPrivateTable,txtCountPlayersPrivateTableShareToolTip,txtPinPrivateTable,txtBuyInPrivateTable,txtSharePrivateTable;

        /// <summary>
        /// Owns the window this view is shown in; its CloseAction is the only way this class closes
        /// the popup.
        /// </summary>
        CommonPopupWindow commonPopupWindow;

        /// <summary>
        /// Leaves every field unset; only the five-argument constructor builds and wires the view.
        /// </summary>
        public PrivateTableSharePopUp()
        {

        }

        public PrivateTableSharePopUp(Activity activity, CommonPopupWindow commonPopupWindow, MonoPoker.Priridor.entities.PrivateTable privateTable, List<string> roomUsers, Action<string, int> onLobbyRowClick)
        {
            this.commonPopupWindow = commonPopupWindow;
            this.activity = activity;
            _privateTable = privateTable;
            _roomUsers = roomUsers;
            _onLobbyRowClick = onLobbyRowClick;
            // The popup fills the screen in both directions.
            commonPopupWindow.Width = ViewGroup.LayoutParams.MatchParent;
            commonPopupWindow.Height = ViewGroup.LayoutParams.MatchParent;

            ContentView = View.Inflate(activity, Resource.Layout.PopupSharePrivateTable, null);
            commonPopupWindow.ContentView = ContentView;

            // Immersive sticky mode needs API level 19 or later; on older versions the system UI
            // is left alone. Each flag is ORed into the view's current value, so bits already set
            // are kept while the status and navigation bars are hidden and content is laid out as
            // if they were absent.
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                var visibility = (int)ContentView.SystemUiVisibility;
                visibility |= (int)SystemUiFlags.Fullscreen;
                visibility |= (int)SystemUiFlags.HideNavigation;
                visibility |= (int)SystemUiFlags.ImmersiveSticky;
                visibility |= (int)SystemUiFlags.LayoutFullscreen;
                visibility |= (int)SystemUiFlags.LayoutStable;
                visibility |= (int)SystemUiFlags.LayoutHideNavigation;
                ContentView.SystemUiVisibility = (StatusBarVisibility)visibility;
            }

            imgAvtarSharePopUpPrivateTable = ContentView.FindViewById<ImageView>(Resource.Id.imgAvtarSharePopUpPrivateTable);
            imgSharePopUpClosePrivateTable = ContentView.FindViewById<ImageView>(Resource.Id.imgSharePopUpClosePrivateTable);
            imgArrowBottomToolTipPrivateTable = ContentView.FindViewById<ImageView>(Resource.Id.imgArrowBottomToolTipPrivateTable);


            rlUserNamesShareToolTip = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlUserNamesShareToolTip);
            
            listViewSharePopupToolTip = ContentView.FindViewById<ListView>(Resource.Id.listViewSharePopupToolTip);
            RLPlayersView = ContentView.FindViewById<LinearLayout>(Resource.Id.RLPlayersView);
            txtBuyInPrivateTable = ContentView.FindViewById<TextView>(Resource.Id.txtBuyInPrivateTable);
            txtPinPrivateTable = ContentView.FindViewById<TextView>(Resource.Id.txtPinPrivateTable);
            txtSharePrivateTable = ContentView.FindViewById<TextView> (Resource.Id.txtSharePrivateTable);
            txtJoinPrivateTable = ContentView.FindViewById<TextView>(Resource.Id.txtJoinPrivateTable);
            txtCountPlayersPrivateTableShareToolTip = ContentView.FindViewById<TextView>(Resource.Id.txtCountPlayersPrivateTableShareToolTip);


            txtJoinPrivateTable.Click += TxtJoinPrivateTable_Click;

            imgSharePopUpClosePrivateTable.Click += ImgSharePopUpClose_Click;
            imgAvtarSharePopUpPrivateTable.Click += ImgAvtarSharePopUpPrivateTable_Click;
            txtSharePrivateTable.Click+= BtnSharePin;
            // Binding runs after every view is found, because it writes into them.
            SetUpBinding();

            // Starts collapsed, with the user list and arrow hidden and only the count visible;
            // the avatar click switches to the opposite state.
            RLPlayersView.Visibility = ViewStates.Gone;
            imgArrowBottomToolTipPrivateTable.Visibility = ViewStates.Gone;
            txtCountPlayersPrivateTableShareToolTip.Visibility = ViewStates.Visible;
        }
        void SetUpBinding()
        {
            // With a null list, the adapter and count are left as the layout defines them.
            if (_roomUsers!=null)
            {
                var informationItemController = new List<string>();
                informationItemController = _roomUsers;
               

                adapterUserNameListToolTipPrivateTable = new AdapterUserNameListToolTipPrivateTable(activity, informationItemController);
                listViewSharePopupToolTip.Adapter = adapterUserNameListToolTipPrivateTable;


                // A placeholder row "0 Players" would otherwise count as one player. For example,
                // ["0 Players"] shows "0", while ["a","b"] shows "2".
                if (_roomUsers.Exists(item=> item=="0 Players"))
                {
                    txtCountPlayersPrivateTableShareToolTip.Text = "0";
                }
                else {

                    txtCountPlayersPrivateTableShareToolTip.Text = _roomUsers.Count.ToString();
                }
               
            }

            // With no table, the PIN and buy-in fields keep their layout text.
            if(_privateTable != null)
            {
                txtPinPrivateTable.Text = " " + _privateTable.pnr;
                txtBuyInPrivateTable.Text = " " + _privateTable.blbh;
            }
        }
        /// <summary>
        /// Flips all three views together, so the arrow and list are visible exactly when the count
        /// is hidden.
        /// </summary>
        void ImgAvtarSharePopUpPrivateTable_Click(object sender, EventArgs e)
        {
            if (RLPlayersView.Visibility == ViewStates.Visible)
            {
                RLPlayersView.Visibility = ViewStates.Gone;
                imgArrowBottomToolTipPrivateTable.Visibility = ViewStates.Gone;
                txtCountPlayersPrivateTableShareToolTip.Visibility = ViewStates.Visible;
            }
            else
            {
                RLPlayersView.Visibility = ViewStates.Visible;
                imgArrowBottomToolTipPrivateTable.Visibility = ViewStates.Visible;
                txtCountPlayersPrivateTableShareToolTip.Visibility = ViewStates.Gone;
            }
        }
        void TxtJoinPrivateTable_Click(object sender, EventArgs e)
        {
            // Closes the popup first, then passes the table id and config id to the lobby
            // callback; if either delegate is null, only that step is skipped.
            commonPopupWindow.CloseAction?.Invoke();
            _onLobbyRowClick?.Invoke(_privateTable.tbl, _privateTable.configId);
        }
        void ImgSharePopUpClose_Click(object sender, EventArgs e)
        {
            commonPopupWindow.CloseAction?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }




        private void BtnSharePin(object sender, EventArgs e)
        {
            // some link or link shortner for deep linking

            var visit = "https://talrodor.onelink.me/paLO/4c8c4a26";
            // Only the PIN differs per table; the link in the message is fixed.
            var joinPin = _privateTable.pnr;
            var shareText = $"Hey, Join me on my Table on Talrodor.\nEnter Pin: {joinPin}.\nJoin using: {visit}.\nLets Play Poker!";

            // ShareCompat builds a text/plain send intent and opens the system chooser, so the
            // user picks the target app.
            ShareCompat.IntentBuilder.From(activity)
                .SetType("text/plain")
                .SetChooserTitle("Chooser title")
                .SetText(shareText)
                .StartChooser();
        }
    }    


}
