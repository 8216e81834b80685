/*
 * Static slot holding the user-name label of a private-table tooltip row.
 */
using Android.Widget;

namespace MonoPoker.Adapters
{
    public static class AdapterUserNameListToolTipPrivateTableViewHolder
    {
        public static TextView txtUserNamePrivateTable;
    }
}
