/*
 * Shows a list of plain strings as rows of a single-label layout, each drawn in the Avanti
 * typeface. The items field, not the base adapter's own store, drives Count and GetView. SetValues
 * therefore refreshes both before redrawing, and GetRoomList hands back that same list. Each bind
 * stores the row's label in a static field of AdapterUserNameListToolTipPrivateTableViewHolder,
 * which every row and every instance share.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MonoPoker.Adapters
{
    class AdapterUserNameListToolTipPrivateTable : ArrayAdapter<string>
    {

        private Context context;
        private Typeface typefaceAvanti, typefacePaddingtonBold;
        /// <summary>
        /// This is the same list object the base adapter was built with until SetValues replaces
        /// it; a null value makes Count return 0.
        /// </summary>
        private List<string> items;

        /// <summary>
        /// Passes _items to the base adapter and keeps the same reference in items; the fonts are
        /// loaded from assets once per adapter, not once per row.
        /// </summary>
        public AdapterUserNameListToolTipPrivateTable(Context context, List<string> _items) : base(context, Resource.Layout.layout_adapteruseringametoolpppapup_privatetable, _items)
        {
            this.context = context;
            this.items = _items;
            typefaceAvanti = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(context.Assets, "fonts/Paddington_Bold_0.ttf");
        }
        public List<string> GetRoomList()
        {
            return items;
        }
        /// <summary>
        /// Replaces the list reference, copies its names into the base adapter and redraws; a null
        /// list shows no rows.
        /// </summary>
        public void SetValues(List<string> EntityList)
        {
            // Copied first: the list may be the one the base adapter holds, which Clear empties.
            List<string> entities = EntityList == null ? null : new List<string>(EntityList);
            SetNotifyOnChange(false);
            Clear();
            if (entities != null)
            {
                foreach (string entity in entities)
                {
                    Add(entity);
                }
            }
            items = EntityList;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Counts from items rather than from the base adapter, so the number of rows matches the
        /// list that GetView indexes.
        /// </summary>
        public override int Count
        {
            get
            {
                if (items != null)
                {
                    return items.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        public override long GetItemId(int position)
        {
            try
            {
                return position;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "AdapterUserNameListToolTipPrivateTable");
            }
            return position;
        }

        /// <summary>
        /// Reuses convertView when one is given and inflates the row layout otherwise, then writes
        /// items[position] into the name label. A null entry skips the write, so a recycled view
        /// keeps the name it showed before. Any exception is logged and the view is still returned.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // re-use an existing view, if one is available
            // otherwise create a new one.

            if (view == null)
            {
                view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.layout_adapteruseringametoolpppapup_privatetable, null);
            }
            try
            {
                if (items != null && view != null)
                {
                    var element = items[position];
                    if (element != null)
                    {
                        // The holder field is overwritten on each call, so it refers only to the
                        // row bound most recently.
                        AdapterUserNameListToolTipPrivateTableViewHolder.txtUserNamePrivateTable = view.FindViewById<TextView>(Resource.Id.txtUserNamePrivateTable);
                        AdapterUserNameListToolTipPrivateTableViewHolder.txtUserNamePrivateTable.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        AdapterUserNameListToolTipPrivateTableViewHolder.txtUserNamePrivateTable.Text = items[position];
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "AdapterUserNameListToolTipPrivateTable");
            }
            return view;
        }
    }
}
