/*
 * Static slots for a multi-room row's game-type label, room-name label and checkbox.
 */
using Android.Widget;
namespace MonoPoker.Adapters
{
    public static class MultiRoomRowViews
    {
        public static TextView txtGameTypeMultiRoom;
        public static TextView txtRoomNameMultiRoomPopup;
        public static CheckBox CheckBoxMultiroom;
    }
}
