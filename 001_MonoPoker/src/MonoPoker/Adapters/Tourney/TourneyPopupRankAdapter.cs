/*
 * Lists tournament prize-summary entries as rows of rank, player name and prize. The flag given at
 * construction decides, for the adapter's whole life, whether the player-name column is shown.
 * When it is hidden, the rank label is stretched in its place. SetValues swaps in a new list and
 * asks the list view to redraw. Each bind stores the row's labels in the static
 * TourneyPopUpRankViewHolder fields, so those fields only describe the row bound last.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.entity;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;

namespace MonoPoker.Adapters.Tourney
{
    public class TourneyPopupRankAdapter : ArrayAdapter<PrizeSummaryEntity>
    {
        #region ::PRIVATE MEMBERS::
        private Activity context;
        private List<PrizeSummaryEntity> items;
        /// <summary>
        /// Set at construction; GetView uses it to choose between the two column layouts.
        /// </summary>
        private bool isCompleted;
        int ItemPosition = -1;
        private Typeface typeface;
        private Typeface typefaceOswald;
        #endregion
        #region ::CONSTRUCTOR::
        public TourneyPopupRankAdapter(Activity context, List<PrizeSummaryEntity> _items, bool _isCompleted)
            : base(context, Resource.Layout.lytrecylerviewmtttourneypopuprank, _items)
        {
            this.context = context;
            this.items = _items;
            typeface = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/Ubuntu-Regular.ttf");
            typefaceOswald = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/Oswald.ttf");
            this.isCompleted = _isCompleted;
        }
        #endregion

        #region ::PUBLIC METHODS::

        /// <summary>
        /// Returns the list currently bound, which SetValues may have replaced.
        /// </summary>
        public List<PrizeSummaryEntity> GetRoomList()
        {
            return this.items;
        }

        /// <summary>
        /// Replaces the list that Count and GetView read, then calls NotifyDataSetChanged so the
        /// attached list view rebinds its rows.
        /// </summary>
        public void SetValues(List<PrizeSummaryEntity> EntityList)
        {
            this.items = EntityList;
            this.NotifyDataSetChanged();
        }
        #endregion

        #region PROPERTIES

        public override int Count
        {
            get
            {
                // A missing list counts as zero rows, so no row is bound.
                if (items != null)
                    return items.Count;
                else
                    return 0;
            }
        }
        #endregion
        #region ::PUBLIC METHODS::
        public override long GetItemId(int position)
        {
            try
            {
                return position;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "TourneyPopupRankAdapter");
            }
            return position;
        }



        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position] == null ? items[ItemPosition] : items[position];
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.lytrecylerviewmtttourneypopuprank, null);
            }
            // The labels are looked up on every bind, because no holder is kept in the row's Tag.
            TourneyPopUpRankViewHolder.txtRank = convertView.FindViewById<TextView>(Resource.Id.txtRank);
            TourneyPopUpRankViewHolder.txtPlayerName = convertView.FindViewById<TextView>(Resource.Id.txtname);
            TourneyPopUpRankViewHolder.txtPrize = convertView.FindViewById<TextView>(Resource.Id.txtprize);

            if (isCompleted)
            {
                TourneyPopUpRankViewHolder.txtPlayerName.Visibility = ViewStates.Visible;
            }
            else
            {
                // With the name column Gone, the rank label gets zero width and weight 1, so its
                // width comes from the free space in the row.
                TourneyPopUpRankViewHolder.txtRank.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1);
                TourneyPopUpRankViewHolder.txtPlayerName.Visibility = ViewStates.Gone;
            }

            // The text GetRank returns is parsed as HTML, so any markup in it is rendered rather
            // than shown as literal text.
            TourneyPopUpRankViewHolder.txtRank.SetText(Android.Text.Html.FromHtml(Utility.GetRank(item.rank)), TextView.BufferType.Spannable);
            TourneyPopUpRankViewHolder.txtRank.SetTypeface(typefaceOswald, TypefaceStyle.Normal);
            TourneyPopUpRankViewHolder.txtPlayerName.Text = item.playername;
            TourneyPopUpRankViewHolder.txtPlayerName.SetTypeface(typefaceOswald, TypefaceStyle.Normal);
            TourneyPopUpRankViewHolder.txtPrize.Text = item.prize.ToString();
            TourneyPopUpRankViewHolder.txtPrize.SetTypeface(typefaceOswald, TypefaceStyle.Normal);

            convertView.FindViewById<LinearLayout>(Resource.Id.lltourneypopuprank);

            // Even rows get the darker background colour and odd rows the lighter one; both are
            // set as plain RGB values.
            if (position % 2 == 0)
            {
                convertView.SetBackgroundColor(Color.Rgb(23, 25, 24));
            }
            else
            {
                convertView.SetBackgroundColor(Color.Rgb(53, 45, 39));
            }

            return convertView;
        }
        #endregion
    }
}
