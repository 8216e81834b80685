/*
 * Binds each contest model to a list row that shows its name, up to four challenge progress bars,
 * and either an info icon or a join/claim button. GetView keeps a ContestProgressBarViewHolder in
 * the row's Tag, so FindViewById runs only when a row is first inflated. Recycled rows keep
 * whatever styling the previous item left on them. Each bind therefore first resets the button
 * width, background, clickability, alpha, name style and the icon/button visibilities. It then
 * applies the challenge count, the registration state and the league type in that order, and later
 * steps override earlier ones. An exception while binding is logged, and the view is still
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.models;
using Android.Graphics;
using static Android.Graphics.Typeface;
using MonoPoker.Utilities;

namespace MonoPoker.Adapters
{
    public class ContestAdapterGameArea : BaseAdapter<ContestInGameAreaModel>
    {
        /// <summary>
        /// Activity used both to inflate rows and to read dimension resources.
        /// </summary>
        Activity context;
        /// <summary>
        /// Backing list, held by reference; GetAdaptorList hands out this same instance, so edits
        /// made through it change what GetView reads next.
        /// </summary>
        List<ContestInGameAreaModel> ContestList;

        public ContestAdapterGameArea(Activity activity, List<ContestInGameAreaModel> model)
        {
            this.context = activity;
            this.ContestList = model;
        }

        public List<ContestInGameAreaModel> GetAdaptorList()
        {
            return ContestList;
        }
        /// <summary>
        /// Returns null when there is no list; an out-of-range position is passed straight to
        /// List&lt;T&gt;, which throws.
        /// </summary>
        public override ContestInGameAreaModel this[int position]
        {
            get
            {
                if (ContestList != null)
                {
                    return ContestList[position];
                }

                return null;
            }
        }

        public override int Count
        {
            get
            {
                if (ContestList != null)
                {
                    return ContestList.Count;
                }

                return -1;
            }
        }
        /// <summary>
        /// The id is just the position, so it identifies a slot rather than a contest and changes
        /// if the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ContestProgressBarViewHolder holder = null;
            var view = convertView;
            try
            {
                // convertView can come from any earlier row; its Tag holds a holder only if that
                // row was built by this method.
                if (view != null)
                    holder = view.Tag as ContestProgressBarViewHolder;

                // There is no usable holder when no view was passed in or its Tag is not a
                // ContestProgressBarViewHolder, so a fresh row is inflated.
                if (holder == null)
                {
                    holder = new ContestProgressBarViewHolder();

                    view = context.LayoutInflater.Inflate(Resource.Layout.mailbox_inflate_progress_bar_contest_view_layout, null);
                    holder.ContestName = view.FindViewById<TextView>(Resource.Id.contestTxvName);
                    holder.ProgressBarStatus = view.FindViewById<LinearLayout>(Resource.Id.ProgressBarStatus);

                    // The R, Y, G and B groups are four identical slots, filled in order by the
                    // first through fourth challenge.
                    holder.RtxvStatus = view.FindViewById<TextView>(Resource.Id.txvStatus);
                    holder.RtxvProgressBarStatus = view.FindViewById<TextView>(Resource.Id.txvProgressBarStatus);
                    holder.RpbrContest = view.FindViewById<ProgressBar>(Resource.Id.pbrContest);
                    holder.Rll = view.FindViewById<LinearLayout>(Resource.Id.rlcontestPoints);

                    holder.YtxvStatus = view.FindViewById<TextView>(Resource.Id.txvStatus2);
                    holder.YtxvProgressBarStatus = view.FindViewById<TextView>(Resource.Id.txvProgressBarStatus2);
                    holder.YpbrContest = view.FindViewById<ProgressBar>(Resource.Id.pbrContest2);
                    holder.Yll = view.FindViewById<LinearLayout>(Resource.Id.contestPoints2);

                    holder.GtxvStatus = view.FindViewById<TextView>(Resource.Id.txvStatus3);
                    holder.GtxvProgressBarStatus = view.FindViewById<TextView>(Resource.Id.txvProgressBarStatus3);
                    holder.GpbrContest = view.FindViewById<ProgressBar>(Resource.Id.pbrContest3);
                    holder.Gll = view.FindViewById<LinearLayout>(Resource.Id.contestPoints3);

                    holder.BtxvStatus = view.FindViewById<TextView>(Resource.Id.txvStatus4);
                    holder.BtxvProgressBarStatus = view.FindViewById<TextView>(Resource.Id.txvProgressBarStatus4);
                    holder.BpbrContest = view.FindViewById<ProgressBar>(Resource.Id.pbrContest4);
                    holder.Bll = view.FindViewById<LinearLayout>(Resource.Id.contestPoints4);
                    holder.imgInfo = view.FindViewById<ImageView>(Resource.Id.imgInfo);
                    holder.txvJoinContest = view.FindViewById<TextView>(Resource.Id.txvJoinContest);

                    // Keeping the holder on the view lets later binds of this recycled row skip
                    // every lookup above.
                    view.Tag = holder;
                }

                // Reset the button to its normal width on every bind. The CLAIMED and ENROLL
                // branches add 20 or 10 px to the current width. Without this reset, a recycled
                // row would grow on each rebind: W becomes W+20, then W+40, instead of going back
                // to W+20.
                RelativeLayout.LayoutParams baseParam = (RelativeLayout.LayoutParams)holder.txvJoinContest.LayoutParameters;
                baseParam.Width = context.Resources.GetDimensionPixelSize(Resource.Dimension.joinNowBtnWidthNormal);
                holder.txvJoinContest.LayoutParameters = baseParam;
                // Undo the background, clickability and dimming that the CLAIMED branch may have
                // left on a recycled button.
                holder.txvJoinContest.SetBackgroundResource(Resource.Drawable.background_add_winner_contest_join_now_layout);
                holder.txvJoinContest.Clickable = true;
                holder.txvJoinContest.Alpha = 1;
                holder.ContestName.Text = ContestList[position].ContestName;
                holder.ContestName.SetTextColor(Color.Black);
                holder.ContestName.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
                // By default the info icon shows and the button is hidden; the registration and
                // league-type checks below can swap these.
                holder.imgInfo.Visibility = Android.Views.ViewStates.Visible;
                holder.txvJoinContest.Visibility = Android.Views.ViewStates.Gone;
                // The league id goes on both the name and the button tags, so code that reads
                // those views can tell which league a row belongs to.
                holder.ContestName.Tag = ContestList[position].LeagueId;
                holder.txvJoinContest.Tag = ContestList[position].LeagueId;

                // If Chalange is null, reading Count throws NullReferenceException, which the
                // catch below logs.
                List<Priridor.models.ContestChalange> cc = ContestList[position].Chalange;

                // The challenge count decides how many slot groups are shown. Slots past the count
                // are set to Gone, so a recycled row never shows stale bars. For example, 2
                // challenges leave R and Y visible and G and B gone.
                switch (cc.Count)
                {
                    case 1:
                        holder.RtxvStatus.Text = cc[0].ProgressbarStatus;
                        // Text reads points over target: 30 points with a target of 100 shows
                        // "30/100". The bar itself uses the separate MaxCount and Progress values.
                        holder.RtxvProgressBarStatus.Text = cc[0].ProgressbarUserPoints + "/" + cc[0].ProgressbarTarget;
                        holder.RpbrContest.Max = cc[0].MaxCount;
                        holder.RpbrContest.Progress = cc[0].Progress;
                        holder.Rll.Visibility = ViewStates.Visible;
                        holder.Yll.Visibility = ViewStates.Gone;
                        holder.Gll.Visibility = ViewStates.Gone;
                        holder.Bll.Visibility = ViewStates.Gone;

                        break;

                    case 2:
                        holder.RtxvStatus.Text = cc[0].ProgressbarStatus;
                        holder.RtxvProgressBarStatus.Text = cc[0].ProgressbarUserPoints + "/" + cc[0].ProgressbarTarget;
                        holder.RpbrContest.Max = cc[0].MaxCount;
                        holder.RpbrContest.Progress = cc[0].Progress;
                        holder.Rll.Visibility = ViewStates.Visible;

                        holder.YtxvStatus.Text = cc[1].ProgressbarStatus;
                        holder.YtxvProgressBarStatus.Text = cc[1].ProgressbarUserPoints + "/" + cc[1].ProgressbarTarget;
                        holder.YpbrContest.Max = cc[1].MaxCount;
                        holder.YpbrContest.Progress = cc[1].Progress;
                        holder.Yll.Visibility = ViewStates.Visible;

                        holder.Gll.Visibility = ViewStates.Gone;
                        holder.Bll.Visibility = ViewStates.Gone;

                        break;

                    case 3:
                        holder.RtxvStatus.Text = cc[0].ProgressbarStatus;
                        holder.RtxvProgressBarStatus.Text = cc[0].ProgressbarUserPoints + "/" + cc[0].ProgressbarTarget;
                        holder.RpbrContest.Max = cc[0].MaxCount;
                        holder.RpbrContest.Progress = cc[0].Progress;
                        holder.Rll.Visibility = ViewStates.Visible;

                        holder.YtxvStatus.Text = cc[1].ProgressbarStatus;
                        holder.YtxvProgressBarStatus.Text = cc[1].ProgressbarUserPoints + "/" + cc[1].ProgressbarTarget;
                        holder.YpbrContest.Max = cc[1].MaxCount;
                        holder.YpbrContest.Progress = cc[1].Progress;
                        holder.Yll.Visibility = ViewStates.Visible;

                        holder.GtxvStatus.Text = cc[2].ProgressbarStatus;
                        holder.GtxvProgressBarStatus.Text = cc[2].ProgressbarUserPoints + "/" + cc[2].ProgressbarTarget;
                        holder.GpbrContest.Max = cc[2].MaxCount;
                        holder.GpbrContest.Progress = cc[2].Progress;
                        holder.Gll.Visibility = ViewStates.Visible;

                        holder.Bll.Visibility = ViewStates.Gone;

                        break;

                    case 4:
                        holder.RtxvStatus.Text = cc[0].ProgressbarStatus;
                        holder.RtxvProgressBarStatus.Text = cc[0].ProgressbarUserPoints + "/" + cc[0].ProgressbarTarget;
                        holder.RpbrContest.Max = cc[0].MaxCount;
                        holder.RpbrContest.Progress = cc[0].Progress;
                        holder.Rll.Visibility = ViewStates.Visible;

                        holder.YtxvStatus.Text = cc[1].ProgressbarStatus;
                        holder.YtxvProgressBarStatus.Text = cc[1].ProgressbarUserPoints + "/" + cc[1].ProgressbarTarget;
                        holder.YpbrContest.Max = cc[1].MaxCount;
                        holder.YpbrContest.Progress = cc[1].Progress;
                        holder.Yll.Visibility = ViewStates.Visible;

                        holder.GtxvStatus.Text = cc[2].ProgressbarStatus;
                        holder.GtxvProgressBarStatus.Text = cc[2].ProgressbarUserPoints + "/" + cc[2].ProgressbarTarget;
                        holder.GpbrContest.Max = cc[2].MaxCount;
                        holder.GpbrContest.Progress = cc[2].Progress;
                        holder.Gll.Visibility = ViewStates.Visible;

                        holder.BtxvStatus.Text = cc[3].ProgressbarStatus;
                        holder.BtxvProgressBarStatus.Text = cc[3].ProgressbarUserPoints + "/" + cc[3].ProgressbarTarget;
                        holder.BpbrContest.Max = cc[3].MaxCount;
                        holder.BpbrContest.Progress = cc[3].Progress;
                        holder.Bll.Visibility = ViewStates.Visible;

                        break;

                    // With exactly five challenges, only the info icon is hidden; no slot group is
                    // touched in this branch.
                    case 5:
                        holder.imgInfo.Visibility = Android.Views.ViewStates.Gone;
                        break;

                    // Covers zero and six or more. Only the first challenge is shown. With an
                    // empty list, cc[0] throws ArgumentOutOfRangeException, which is caught and
                    // logged below.
                    default:
                        holder.RtxvStatus.Text = cc[0].ProgressbarStatus;
                        holder.RtxvProgressBarStatus.Text = cc[0].ProgressbarUserPoints + "/" + cc[0].ProgressbarTarget;
                        holder.RpbrContest.Max = cc[0].MaxCount;
                        holder.RpbrContest.Progress = cc[0].Progress;
                        holder.Rll.Visibility = ViewStates.Visible;
                        holder.Yll.Visibility = ViewStates.Gone;
                        holder.Gll.Visibility = ViewStates.Gone;
                        holder.Bll.Visibility = ViewStates.Gone;

                        break;

                }

                // Registration is applied after the slots are filled, so the gray styling it sets
                // stays in place.
                bool isRegistered = ContestList[position].isRegistered;
                string type = ContestList[position].LeagueType;
                // Unregistered rows get a gray, normal-weight name and points text. They show the
                // join button instead of the info icon.
                if (!isRegistered)
                {
                    holder.ContestName.SetTextColor(Color.Gray);
                    holder.ContestName.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
                    holder.RtxvProgressBarStatus.SetTextColor(Color.Gray);
                    holder.RtxvProgressBarStatus.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
                    holder.YtxvProgressBarStatus.SetTextColor(Color.Gray);
                    holder.YtxvProgressBarStatus.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
                    holder.GtxvProgressBarStatus.SetTextColor(Color.Gray);
                    holder.GtxvProgressBarStatus.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);
                    holder.BtxvProgressBarStatus.SetTextColor(Color.Gray);
                    holder.BtxvProgressBarStatus.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);

                    holder.imgInfo.Visibility = Android.Views.ViewStates.Gone;
                    holder.txvJoinContest.Visibility = Android.Views.ViewStates.Visible;
                }
                // The league type is compared case-insensitively with "sec". Such rows always
                // start with the button visible and the icon hidden, and the Claim value then
                // decides the label.
                if (!string.IsNullOrEmpty(type) && type.ToLower() == "sec")
                {
                    {
                        holder.txvJoinContest.Visibility = Android.Views.ViewStates.Visible;
                        holder.imgInfo.Visibility = Android.Views.ViewStates.Gone;
                        int Claim = ContestList[position].Claim;

                        // A Claim of -1 shows a widened, 70%-opaque, non-clickable CLAIMED button.
                        // A Claim of 1 shows CLAIM on the gray background and keeps the width and
                        // clickability reset above.
                        if (Claim == -1)
                        {
                            RelativeLayout.LayoutParams param = (RelativeLayout.LayoutParams)holder.txvJoinContest.LayoutParameters;
                            holder.txvJoinContest.Text = "CLAIMED";
                            param.Width = param.Width + 20;
                            holder.txvJoinContest.LayoutParameters = param;
                            holder.txvJoinContest.Alpha = 0.7f;
                            holder.txvJoinContest.SetBackgroundResource(Resource.Drawable.gray_corners);
                            holder.txvJoinContest.Clickable = false;
                        }
                        else if (Claim == 1)
                        {
                            holder.txvJoinContest.Text = "CLAIM";
                            holder.txvJoinContest.SetBackgroundResource(Resource.Drawable.gray_corners);
                        }
                        else
                        {
                            // For any other Claim value, an unregistered user sees a slightly
                            // wider ENROLL button, and a registered user gets the info icon back.
                            if (!isRegistered)
                            {
                                RelativeLayout.LayoutParams param = (RelativeLayout.LayoutParams)holder.txvJoinContest.LayoutParameters;
                                holder.txvJoinContest.Text = "ENROLL";
                                param.Width = param.Width + 10;
                                holder.txvJoinContest.LayoutParameters = param;
                            }
                            else
                            {
                                holder.txvJoinContest.Visibility = Android.Views.ViewStates.Gone;
                                holder.imgInfo.Visibility = Android.Views.ViewStates.Visible;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The failure is logged under the lobby tag. The returned view may be only partly
                // bound, or may still be the unbound convertView if inflation failed.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetView Contest Game Area");
            }

            return view;
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object because View.Tag only stores Java objects.
    /// </summary>
    public class ContestProgressBarViewHolder : Java.Lang.Object
    {
        public TextView ContestName { get; set; }

        public LinearLayout ProgressBarStatus { get; set; }

        public TextView RtxvStatus { get; set; }
        public ProgressBar RpbrContest { get; set; }
        public TextView RtxvProgressBarStatus { get; set; }
        public LinearLayout Rll { get; set; }
        public TextView YtxvStatus { get; set; }
        public ProgressBar YpbrContest { get; set; }
        public TextView YtxvProgressBarStatus { get; set; }
        public LinearLayout Yll { get; set; }
        public TextView GtxvStatus { get; set; }
        public ProgressBar GpbrContest { get; set; }
        public TextView GtxvProgressBarStatus { get; set; }
        public LinearLayout Gll { get; set; }
        public TextView BtxvStatus { get; set; }
        public ProgressBar BpbrContest { get; set; }
        public TextView BtxvProgressBarStatus { get; set; }
        public LinearLayout Bll { get; set; }
        public ImageView imgInfo { get; set; }
        public TextView txvJoinContest { get; set; }
    }

}
