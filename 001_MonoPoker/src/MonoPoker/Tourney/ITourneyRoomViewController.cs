/*
 * Declares what a tourney room controller provides: setup from an Android Activity and room
 * details, font extraction, MTT popups and hiding MTT.
 */
using Android.App;
using System;

namespace MonoPoker.Tourney
{
    interface ITourneyRoomViewController
    {
        void Initialize(Activity currentContext, String roomName, int configId, string roomNameRemarks);
        void ExtractFont();

        void ShowMTTRegistrationPopup();
        void ShowMTTDetailPopup();
        void ShowMTTCommonPopup();
        void HideMTT();
    }
}
