/*
 * Binds a list of deal-making entries to rows showing each player's name, prize and an acceptance
 * tick. Rows are inflated once and then reused through a holder object kept in the view's Tag.
 * Because rows are reused, every bind resets visibility, typeface, elevation and background before
 * it applies that row's styling. Rows alternate between two backgrounds, and a row whose name
 * matches the logged-in username gets a raised, semibold highlight instead.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.models;
using System.Collections.Generic;
using System.Linq;

namespace MonoPoker.Adapters.Tourney
{
    public class DealMakingAdapter : BaseAdapter<DealMakingModel>
    {
        #region Properties
        Activity context;
        List<DealMakingModel> playersList;
        Typeface typefaceNunitoSemibold;
        Typeface typefaceNunito;

        #endregion
        public DealMakingAdapter(Activity context, List<DealMakingModel> players)
        {
            this.context = context;
            this.playersList = players;
            // Both typefaces are loaded from assets once here and reused for every row, not
            // reloaded on each bind.
            typefaceNunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
            typefaceNunitoSemibold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            DealMakingAdapterViewHolder holder = null;

            // A recycled row with no holder in its Tag is treated like a fresh one and replaced by
            // a newly inflated layout.
            if (view != null)
                holder = view.Tag as DealMakingAdapterViewHolder;

            if (holder == null)
            {
                holder = new DealMakingAdapterViewHolder();
                view = context.LayoutInflater.Inflate(Resource.Layout.lytrowdealmaking, null);
                holder.PlayerName = view.FindViewById<TextView>(Resource.Id.txtplayername);
                holder.Prize = view.FindViewById<TextView>(Resource.Id.txtprizevalue);
                holder.AcceptedImageView = view.FindViewById<ImageView>(Resource.Id.imgaccepteddeal);
                holder.RejectedImageView = view.FindViewById<ImageView>(Resource.Id.imgrejecteddeal);
                view.Tag = holder;
            }

            ///get the player name + add logic for different background if it is logged user
            string playerName = playersList[position].PlayerName;
            holder.PlayerName.Text = playerName;

            string prize = playersList[position].PrizeAmount;
            if (!string.IsNullOrWhiteSpace(prize) && !string.IsNullOrEmpty(prize))
            {
                holder.Prize.Text = prize;
            }
            else
            {
                holder.Prize.Text = playersList[position].PrizeAmount;
            }

            string dealstatus = playersList[position].DealStatus;// accepted , Rejected , null

            string temp = "accepted";

            // The rejected icon is hidden on every bind, so only acceptance is ever shown.
            holder.RejectedImageView.Visibility = ViewStates.Gone;

            // The match ignores case and looks for a substring: "Accepted" becomes "accepted" and
            // shows the tick. "Rejected", empty or null leave the tick Invisible, which, unlike
            // Gone, keeps its space in the row.
            if (!string.IsNullOrEmpty(dealstatus) && dealstatus.ToLower().Contains(temp))
            {
                holder.AcceptedImageView.Visibility = ViewStates.Visible;
            }
            else
            {
                holder.AcceptedImageView.Visibility = ViewStates.Invisible;
            }

            // Even positions get the first background and odd ones the second; the user highlight
            // below can still replace either.
            if (position % 2 == 0)
            {
                view.SetBackgroundResource(Resource.Drawable.players_bg_color1);
            }
            else
            {
                view.SetBackgroundResource(Resource.Drawable.players_bg_color2);
            }

            // The regular typeface and zero elevation are set on every bind, so a reused row that
            // was highlighted for the current user goes back to normal.
            holder.Prize.Typeface = typefaceNunito;
            holder.PlayerName.Typeface = typefaceNunito;


            view.Elevation = 0;

            // The test ignores case and matches substrings, so a username of "abc" also highlights
            // a row named "abc12".
            if (playerName.ToLower().Contains(MonoPoker.Global.GlobalApp.Current.Username.ToLower()))
            {
                view.Elevation = 2;
                view.SetBackgroundResource(Resource.Drawable.deal_makingtable_second_part_3_0);
                holder.Prize.Typeface = typefaceNunitoSemibold;
                holder.PlayerName.Typeface = typefaceNunitoSemibold;
            }

            return view;

        }

        public override int Count
        {
            get
            {
                if (playersList != null)
                    return playersList.Count;
                else
                    return -1;
            }
        }

        public override DealMakingModel this[int position]
        {
            get
            {
                if (playersList != null)
                    return playersList[position];
                else
                    return null;
            }
        }
    }

    /// <summary>
    /// Holds a row's views so that GetView finds them through the row's Tag instead of searching
    /// the layout again. It derives from Java.Lang.Object so it can be stored in Tag.
    /// </summary>
    public class DealMakingAdapterViewHolder : Java.Lang.Object
    {
        public TextView PlayerName { get; set; }
        public TextView Prize { get; set; }

        public ImageView AcceptedImageView { get; set; }

        public ImageView RejectedImageView { get; set; }
    }
}
