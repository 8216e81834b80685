/*
 * Fills the private-table list: each PrivateTable becomes a row showing owner, expiry date and
 * time, blinds, player count and a game-type label, with background colours that alternate.
 * GetView stores the row position in the Play label's Tag and attaches txtPlayPrivateTable_Click.
 * That handler reads the position back, looks up the entry in items and passes its tbl and
 * configId to onLobbyRowClick. Count, GetView and the click handler all read the items field.
 * SetValues swaps that field without touching the base adapter's own list. Row views are found
 * again on each bind and kept in static fields of PrivateTableViewHolder.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;

namespace MonoPoker.Adapters
{
    class PrivateTableAdapter : ArrayAdapter<PrivateTable>
    {

        private Context context;
        private Typeface typefaceAvanti, typefacePaddingtonBold,typefaceNunito,typefaceNunitoBold,typefaceNunitoSemibold;
        /// <summary>
        /// Starts as the list given to the base adapter; after SetValues it may be a different
        /// list, and a null value gives zero rows.
        /// </summary>
        private List<PrivateTable> items;
        /// <summary>
        /// The owner sets this to receive a table's tbl and configId when its Play label is tapped;
        /// if it is left unset, taps do nothing.
        /// </summary>
        public Action<string, int> onLobbyRowClick;

        /// <summary>
        /// Loads five typefaces from assets once per adapter; GetView applies the regular and
        /// SemiBold Nunito faces.
        /// </summary>
        public PrivateTableAdapter(Context context,List<PrivateTable> _items) : base(context, Resource.Layout.layout_adapterprivatetable, _items)
        {
            this.context = context;
            this.items = _items;
            typefaceAvanti = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(context.Assets, "fonts/Paddington_Bold_0.ttf");
            typefaceNunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
            typefaceNunitoBold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Bold.ttf");
            typefaceNunitoSemibold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");
        }
        public List<PrivateTable> GetRoomList()
        {
            return items;
        }
        /// <summary>
        /// Only the field changes, so the base ArrayAdapter still holds the constructor's list; the
        /// display follows the new list because Count and GetView read items instead of the base
        /// store.
        /// </summary>
        public void SetValues(List<PrivateTable> EntityList)
        {
            items = EntityList;
            NotifyDataSetChanged();
        }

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
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "PrivateTableAdapter");
            }
            return position;
        }

        /// <summary>
        /// Reuses convertView or inflates a new row, then, when the entry is non-null, looks up
        /// every label and fills it. An exception anywhere in binding is logged and the view is
        /// returned as it stands.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // re-use an existing view, if one is available
            // otherwise create a new one.

            if (view == null)
            {
                view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.layout_adapterprivatetable, null);
            }
            try
            {
                if (items != null && view != null)
                {
                    var element = items[position];
                    if (element != null)
                    {
                        // These are static fields overwritten on every bind, so they refer only to
                        // the most recently bound row; the click handler takes its label from
                        // sender and Tag, not from the holder.
                        PrivateTableViewHolder.llPrivateTableRow = view.FindViewById<LinearLayout>(Resource.Id.llPrivateTableRow);
                        PrivateTableViewHolder.txtCountPlayersPrivateTable = view.FindViewById<TextView>(Resource.Id.txtCountPlayersPrivateTable);
                        PrivateTableViewHolder.txtTableNamePrivateTable = view.FindViewById<TextView>(Resource.Id.txtTableNamePrivateTable);
                        PrivateTableViewHolder.txtTableExpiryDatePrivateTable = view.FindViewById<TextView>(Resource.Id.txtTableExpiryDatePrivateTable);
                        PrivateTableViewHolder.txtTableExpiryTimePrivateTable = view.FindViewById<TextView>(Resource.Id.txtTableExpiryTimePrivateTable);
                        PrivateTableViewHolder.txtBlindsPrivateTable = view.FindViewById<TextView>(Resource.Id.txtBlindsPrivateTable);
                        PrivateTableViewHolder.txtGameTypePrivateTable = view.FindViewById<TextView>(Resource.Id.txtGameTypePrivateTable);
                        PrivateTableViewHolder.txtPlayPrivateTable = view.FindViewById<TextView>(Resource.Id.txtPlayPrivateTable);

                        PrivateTableViewHolder.txtCountPlayersPrivateTable.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        PrivateTableViewHolder.txtGameTypePrivateTable.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        PrivateTableViewHolder.txtTableNamePrivateTable.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        PrivateTableViewHolder.txtTableExpiryDatePrivateTable.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        PrivateTableViewHolder.txtTableExpiryTimePrivateTable.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        PrivateTableViewHolder.txtBlindsPrivateTable.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        PrivateTableViewHolder.txtPlayPrivateTable.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        
                        PrivateTableViewHolder.txtTableNamePrivateTable.Text = "Owner: "+items[position].own;
                        // ed holds date and time split by "|"; if the time part is absent, the
                        // time label is left blank.
                        PrivateTableViewHolder.txtTableExpiryDatePrivateTable.Text = " " + items[position].ed.Split("|")[0];
                        // For ed "a|b", Split gives ["a","b"], so the date label gets " a" and the
                        // time label " b"; for "a" alone the array has length 1.
                        var edParts = items[position].ed.Split("|");
                        PrivateTableViewHolder.txtTableExpiryTimePrivateTable.Text = " " + (edParts.Length > 1 ? edParts[1] : "");
                        PrivateTableViewHolder.txtBlindsPrivateTable.Text = "Blinds: " + items[position].sbbb;
                        PrivateTableViewHolder.txtCountPlayersPrivateTable.Text = items[position].mxp + "";
                        // rv is upper-cased before each comparison, so "omaha_hl" and "OMAHA_HL"
                        // both give "Hi/Lo"; a value matching none of the four, such as "HOLDEM",
                        // falls through to "NL Hold'em".
                        if (items[position].rv.ToUpper() == "OMAHA_HL")
                        {
                            PrivateTableViewHolder.txtGameTypePrivateTable.Text = "Hi/Lo";
                        }
                        else if(items[position].rv.ToUpper() == "PL OMAHA")
                        {
                            PrivateTableViewHolder.txtGameTypePrivateTable.Text = "PL Omaha";
                        }
                        else if (items[position].rv.ToUpper() == "HOLDEM_PP")
                        {
                            PrivateTableViewHolder.txtGameTypePrivateTable.Text = "Hold'em++";
                        }
                        else if (items[position].rv.ToUpper() == "OMAHA_5")
                        {
                            PrivateTableViewHolder.txtGameTypePrivateTable.Text = "5 Card PLO";
                        }
                        else
                        {
                            PrivateTableViewHolder.txtGameTypePrivateTable.Text = "NL Hold'em";
                        }

                        // Both branches set a colour, so a recycled view never keeps the
                        // background of the other parity: position 0 gets inner_3, position 1
                        // inner_8 and position 2 inner_3 again.
                        if (position % 2 == 0)
                        {
                            view.SetBackgroundResource(Resource.Color.cbn_ighlobby_framestack_inner_3);
                        }
                        else
                        {
                            view.SetBackgroundResource(Resource.Color.cbn_ighlobby_framestack_inner_8);
                        }
                        // Removing the handler before adding it keeps exactly one copy on a
                        // recycled label, so one tap fires one callback.
                        PrivateTableViewHolder.txtPlayPrivateTable.Click -= txtPlayPrivateTable_Click;
                        PrivateTableViewHolder.txtPlayPrivateTable.Click += txtPlayPrivateTable_Click;
                        // This is rewritten on every bind, so a recycled label points at the row
                        // it now shows rather than the one it showed before.
                        PrivateTableViewHolder.txtPlayPrivateTable.Tag = position;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "PrivateTableAdapter");
            }
            return view;
        }

        /// <summary>
        /// Reads the position stored in Tag and indexes items at click time. If SetValues has
        /// replaced the list since binding, the entry at that index in the new list is used.
        /// Failures are logged under the JOIN_ROOM tag.
        /// </summary>
        private void txtPlayPrivateTable_Click(object sender, EventArgs e)
        {
            try
            {
                var pos = (int)(sender as TextView).Tag;
                var element = items[pos];
                this.onLobbyRowClick?.Invoke(element.tbl, element.configId);
            }
            catch (Exception ex)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.JOIN_ROOM, ex, "openTablesLayoutClick");
            }
        }
    }
}
