/*
 * Binds lobby header models to rows that show the contest name and a notification-count badge. As
 * in the other list adapters, the row's holder is cached in its Tag so views are looked up only on
 * first inflation. The custom font is loaded once in the constructor, and every bind reapplies the
 * text style so recycled rows look the same.
 */
using System;
using System.Collections.Generic;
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
    public class ContestLobbyHeaderAdapter : BaseAdapter<ContestLobbyHeaderModel>
    {
        Activity context;
        Typeface typefaceNunitoSemibold;
        List<ContestLobbyHeaderModel> ContestList;

        public ContestLobbyHeaderAdapter(Activity activity, List<ContestLobbyHeaderModel> model)
        {
            this.context = activity;
            this.ContestList = model;
            // Loaded once per adapter rather than per row, because reading a font from assets on
            // every bind would repeat file work.
            typefaceNunitoSemibold = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/NunitoSans-SemiBold.ttf");
        }
        public override ContestLobbyHeaderModel this[int position]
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
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returns the position wrapped as a Java object rather than the model; callers wanting the
        /// model use the indexer.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            ContestAdapterViewHolder holder = null;
            var view = convertView;
            try
            {
                if (view != null)
                    holder = view.Tag as ContestAdapterViewHolder;

                if (holder == null)
                {
                    holder = new ContestAdapterViewHolder();

                    view = context.LayoutInflater.Inflate(Resource.Layout.mailbox_contest_view_layout, null);
                    holder.ContestName = view.FindViewById<TextView>(Resource.Id.contestTxvName);
                    holder.NotiCount = view.FindViewById<Button>(Resource.Id.countBtn);

                    view.Tag = holder;
                }

                // Despite its name, this is a text size: the sp18 dimension converted to pixels.
                // It is applied below with the Px unit so it is not scaled a second time.
                int width = context.Resources.GetDimensionPixelSize(Resource.Dimension.sp18);
                int padding = context.Resources.GetDimensionPixelSize(Resource.Dimension.dp16);

                holder.ContestName.Text = ContestList[position].ContestName;
                holder.ContestName.SetTextColor(Color.ParseColor("#181818"));
                holder.ContestName.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                holder.ContestName.SetTextSize(ComplexUnitType.Px, width);
                holder.ContestName.SetPadding(0, padding, 0, padding);
                // The league id goes on the name view's tag so code reading that view can tell
                // which league a row belongs to.
                holder.ContestName.Tag = ContestList[position].Leagueid;
                // The count text is always set. The badge is shown only when the count is above
                // zero, so zero or a negative count hides it.
                holder.NotiCount.Text = ContestList[position].NotiCount.ToString();

                if (ContestList[position].NotiCount > 0)
                {
                    holder.NotiCount.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.NotiCount.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and the view is returned as it stands.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetView Contest");
            }

            return view;
        }
    }

    public class ContestAdapterViewHolder : Java.Lang.Object
    {
        public TextView ContestName { get; set; }

        public LinearLayout ProgressBarStatus { get; set; }

        public Button NotiCount { get; set; }

    }
}
