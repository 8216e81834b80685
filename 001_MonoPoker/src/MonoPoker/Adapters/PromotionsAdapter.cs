/*
 * Fills a list of promotions. Each row shows the promotion name and a spinner while its banner
 * image loads through the app-wide Picasso instance. The constructor checks the application key to
 * decide between the tablet and mobile image URLs. Each GetView call inflates a new row and starts
 * a load. A per-row callback then either swaps the label and spinner for the image, or just hides
 * the spinner on failure.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Square.Picasso;

namespace MonoPoker.Adapters
{
    class PromotionsAdapter : BaseAdapter<Promotion>
    {
        private Activity context;
        private List<Promotion> promotionList;
        bool isTab;
        ImageView myImage;
        TextView tvPromotionName;

        public PromotionsAdapter(Activity c, List<Promotion> promotionList)
        {
            this.context = c;
            this.promotionList = promotionList;

            // Only these two application keys select tablet images; otherwise isTab keeps its
            // default of false.
            if (GlobalApp.Current.ApplicationKey == "monopoker-freeroll-tab" || GlobalApp.Current.ApplicationKey == "monopoker-cash-tab")
            {
                isTab = true;
            }
        }

        /// <summary>
        /// There is no null check here. Count returns 0 for a missing list, so a list view bound to
        /// this adapter will not request any position.
        /// </summary>
        public override Promotion this[int position]
        {
            get { return promotionList[position]; }
        }

        public Promotion GetPromotionOnPosition(int position)
        {
            return this[position];
        }

        public override int Count
        {
            get
            {
                if(promotionList!=null)
                {
                    return promotionList.Count;
                }
                return 0;
              
            }
        }


        public override Java.Lang.Object GetItem(int position) { return null; }
        public override long GetItemId(int position) { return 0; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = null;

            try
            {
                // A new row is inflated on every call and convertView is not used, so each image
                // load targets a fresh ImageView.
                view = context.LayoutInflater.Inflate(Resource.Layout.lobby_promotion_list, null);
                if (view != null)
                {
                    // These class fields are overwritten on each call. The callback is given the
                    // views found for this row, so a load that finishes late still updates its own
                    // row.
                    tvPromotionName = view.FindViewById<TextView>(Resource.Id.txvpromotionloading);
                    tvPromotionName.Visibility = ViewStates.Visible;
                    tvPromotionName.Text = GetPromotionOnPosition(position).name;
                    ProgressBar mySpinner = view.FindViewById<ProgressBar>(Resource.Id.pgbpromotions);
                    myImage = view.FindViewById<ImageView>(Resource.Id.imvpromotion);
                    mySpinner.Visibility = ViewStates.Visible;
                    string promotionImageURL = string.Empty;
                    // The tablet or mobile image URL is chosen by the flag set in the constructor.
                    if (isTab)
                    {
                        promotionImageURL = this[position].fields.android_tab.url;
                    }
                    else
                    {
                        promotionImageURL = this[position].fields.android_mobile.url;
                    }

                    // The callback methods are wrapped as Actions for Picasso's Into overload that
                    // takes success and error handlers.
                    ImageLoadedCallback imageLoadedCallback = new ImageLoadedCallback(mySpinner, tvPromotionName, myImage);
                    Action successAction = new Action(imageLoadedCallback.OnSuccess);
                    Action<Java.Lang.Exception> errorAction = new Action<Java.Lang.Exception>(imageLoadedCallback.OnError);

                    GlobalApp.Current.picassoPromotions.Load(promotionImageURL).Into(myImage, successAction, errorAction);
                }

                return view;
            }
            catch (Exception ex)
            {
                // The failure is logged, and the returned view may be null if inflation itself
                // failed.
                LogManager.WriteToFile(LogManager.LogTags.PROMOTIONS, ex, "GetView");
                return view;
            }
        }

        /// <summary>
        /// Holds one row's views so the load outcome can update that row's visibility.
        /// </summary>
        class ImageLoadedCallback 
        {
            ProgressBar myProgressBar;
            TextView tvPromotionName;
            ImageView myImage;
            public ImageLoadedCallback(ProgressBar progress, TextView tvPromotionName, ImageView myImage)
            {
                myProgressBar = progress;
                this.tvPromotionName = tvPromotionName;
                this.myImage = myImage;
            }

            /// <summary>
            /// On failure only the spinner is hidden, so the promotion name stays as a text
            /// fallback and the image is not shown.
            /// </summary>
            public void OnError(Java.Lang.Exception ex)
            {
                myProgressBar.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// On success the name text and spinner are hidden and the loaded image is shown in
            /// their place.
            /// </summary>
            public void OnSuccess()
            {
                tvPromotionName.Visibility = ViewStates.Gone;
                myProgressBar.Visibility = ViewStates.Gone;
                myImage.Visibility = ViewStates.Visible;
            }
        }
    }
}
