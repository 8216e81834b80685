/*
 * Shows a loyalty level-up notice inside a container view that the caller supplies. The single
 * static method does all its work on the activity's UI thread: it inflates the popup layout, fills
 * the level and crown lines from the LoyaltyLevelUpdate, replaces whatever the container held, and
 * picks a badge image from the level name. Tapping the heading clears and hides the same container
 * again, so the container is state shared between this popup and anything else the caller puts in
 * it.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;

using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.poker;
using MonoPoker.Utilities;

namespace MonoPoker.Controllers.Popups
{
    public static class LoyaltyUpdatePopup
    {
        /// <summary>
        /// This method can be called from any thread, because the body is posted with RunOnUiThread
        /// and the method returns before the popup exists. Any exception thrown while building the
        /// view is written to the log file and not rethrown.
        /// </summary>
        public static void ShowLoyaltyUpdatePopup(Activity activity, LoyaltyLevelUpdate objLoyaltyLevelUpdate, ViewGroup SubPopUpHolder, Typeface typefaceCalibri)
        {
            activity.RunOnUiThread(() =>
            {
                try
                { 
                    LinearLayout.LayoutParams rl1Params = new LinearLayout.LayoutParams(
                        LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    // The view is inflated with a null parent, so the root's layout parameters
                    // from the XML are not applied; the MatchParent parameters created above are
                    // assigned before the view is added to the holder.
                    View view = activity.LayoutInflater.Inflate(Resource.Layout.layout_loyalty_popup, null);
                    TextView txtPopUpHeading = (TextView)view.FindViewById(Resource.Id.txtPopUpHeading);
                    TextView txtPopUpRange = (TextView)view.FindViewById(Resource.Id.txtPopUpRange);
               
                    TextView txtPopuName = (TextView)view.FindViewById(Resource.Id.txtPopuName);
                    ImageView ic_loyalty_badge = (ImageView)view.FindViewById(Resource.Id.ic_loyalty_badge);
                    TextView txtPopUpCrown = (TextView)view.FindViewById(Resource.Id.txtPopUpCrown);
                    
                        txtPopUpRange.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                        txtPopUpCrown.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                        txtPopuName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                        // The range and crown lines are made visible only when there is something
                        // to show; otherwise they keep the visibility the layout gives them. A
                        // crown count of zero or less adds no crown line.
                        if (!string.IsNullOrEmpty(objLoyaltyLevelUpdate.levelName))
                        {
                            txtPopUpRange.Visibility = ViewStates.Visible;
                            txtPopUpRange.SetText("You have climbed up to the  " + objLoyaltyLevelUpdate.levelName + ".", TextView.BufferType.Normal);
                        }
                        if (objLoyaltyLevelUpdate.crowns > 0)
                        {
                            txtPopUpCrown.Text = "Your have been awarded " + objLoyaltyLevelUpdate.crowns + " Crowns.";
                            txtPopUpCrown.Visibility = ViewStates.Visible;
                        }
                        view.LayoutParameters = rl1Params;
                        // Clearing first means the holder shows only this popup, and any earlier
                        // sub-popup is discarded.
                        SubPopUpHolder.RemoveAllViews();
                        SubPopUpHolder.AddView(view);
                        SubPopUpHolder.Visibility = ViewStates.Visible;

                        // A null or empty levelName falls back to the bronze badge.
                        if (string.IsNullOrEmpty(objLoyaltyLevelUpdate.levelName))
                        {
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_bronze_club);
                        }
                        else if (objLoyaltyLevelUpdate.levelName.ToUpper() == "ROOKIE CLUB")
                        {
                            // Level names are compared after ToUpper, so "Rookie Club" and "ROOKIE
                            // CLUB" both match. For this level the range text set earlier is
                            // replaced with the "upgraded to" wording; other levels keep "climbed
                            // up to".
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_bronze_club);
                            txtPopUpRange.SetText("You have upgraded to  " + objLoyaltyLevelUpdate.levelName + ".", TextView.BufferType.Normal);
                        }
                        else if (objLoyaltyLevelUpdate.levelName.ToUpper() == "JACKS DEN")
                        {
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_purple_club);
                        }
                        else if (objLoyaltyLevelUpdate.levelName.ToUpper() == "QUEENS HAVEN")
                        {
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_gold_club);
                        }
                        else if (objLoyaltyLevelUpdate.levelName.ToUpper() == "KINGS COURT")
                        {
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_red_club);
                        }
                        else if (objLoyaltyLevelUpdate.levelName.ToUpper() == "ACERS ADDA")
                        {
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_black_club);
                        }
                        else
                        {
                            // Any level name not listed above also gets the bronze badge.
                            ic_loyalty_badge.SetImageResource(Resource.Drawable.ic_bronze_club);
                        }

             
                    // Tapping the heading dismisses the popup by emptying and hiding the same
                    // holder it was added to; no caller callback is involved.
                    txtPopUpHeading.Click += (a, b) =>
                        {
                            if (SubPopUpHolder != null)
                            {
                                SubPopUpHolder.RemoveAllViews();
                                SubPopUpHolder.Visibility = ViewStates.Gone;
                            }
                        };

                    }catch(Exception ex)
                    {
                        LogManager.WriteToFile("Loyalty Level Up :" + ex.Message);
                    }
            });

        }
    }
}
