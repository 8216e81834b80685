/*
 * Static slots for the layout and text labels of one private-table row. Being static, each slot
 * holds one view at a time, so setting it for one row replaces the view held for any other.
 */
using Android.App;
using Android.Widget;

namespace MonoPoker.Adapters
{
    public static class PrivateTableViewHolder
    {
        public static LinearLayout llPrivateTableRow;
        public static TextView txtCountPlayersPrivateTable;
        public static TextView txtTableNamePrivateTable;
        public static TextView txtTableExpiryDatePrivateTable;
        public static TextView txtTableExpiryTimePrivateTable;
        public static TextView txtBlindsPrivateTable;
        public static TextView txtGameTypePrivateTable;
        public static TextView txtPlayPrivateTable;
    }
}
