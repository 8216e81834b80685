/*
 * Shows a full-screen popup with a user's name and one row per recognition entry. Each row has a
 * name, the entry's dates joined by commas, and a medal image that Picasso loads. The caller
 * constructs the popup, which inflates the layout, sizes the fonts and wires the close button. The
 * caller then sets Elrorio52RecModel and calls Initialize to build the rows. The close button only
 * raises BtnCloseClick, so dismissing the popup is left to the subscriber. Medal URLs combine the
 * model's domain, the entry type and a phone or tablet suffix.
 */
using Android.App;
using Android.Graphics;
using Android.Widget;
using Newtonsoft.Json.Linq;
using Square.Picasso;
using System;
using System.Linq;

namespace MonoPoker.Controllers.Popups
{
    public class ElrorioRecognitionPopup:PopupWindow
    {
        Button btnClose;
        LinearLayout llElrorioRecognition;
        public Priridor.entities.Elrorio52RecRespData Elrorio52RecModel { get; set; }
        ScrollView scrElrorioRecognition;
        TextView txtName;
        int maxScrollHeight,scrollWidth;
        float txtNameFont, lblTournamentNameFont, lblTournamentMonthsFont;
        Picasso picasso;
        Typeface typefaceCalibri;
        Activity parentActivity;
        public Action BtnCloseClick;
        public ElrorioRecognitionPopup(Activity mActivity)
        {
            parentActivity = mActivity;
            // A popup without focus does not receive key events such as Back, so it can only be
            // closed through the close button callback.
            Focusable = false;
            this.Width = -1;
            this.Height = -1;
            ContentView = Android.Views.View.Inflate(mActivity, Resource.Layout.AdddaRecognition_Control, null);
            // GetDimension returns pixels as a float, and the cast truncates them to whole pixels.
            maxScrollHeight = (int)mActivity.Resources.GetDimension(Resource.Dimension.addarecognition_scr_maxHeight);
            scrollWidth = (int)mActivity.Resources.GetDimension(Resource.Dimension.addarecognition_scr_Width);            
            // GetDimensionPixelSize returns pixels, which is why SetTextSize uses the Px unit. All
            // three font sizes come from the same dimension.
            txtNameFont = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.font_large_size);
            lblTournamentNameFont = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.font_large_size);
            lblTournamentMonthsFont = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.font_large_size);
            llElrorioRecognition = ContentView.FindViewById<LinearLayout>(Resource.Id.llElrorioRecognition);
            scrElrorioRecognition = ContentView.FindViewById<ScrollView>(Resource.Id.scrElrorioRecognition);
            txtName = ContentView.FindViewById<TextView>(Resource.Id.txtName);
            btnClose = ContentView.FindViewById<Button>(Resource.Id.closepopup);
            btnClose.Click += BtnClose_Click;
            // One Picasso instance, bound to the activity, serves every row's image.
            picasso = Picasso.With(parentActivity);
            typefaceCalibri = Utilities.Utility.getCalibri(mActivity.ApplicationContext);
            txtName.SetTextSize(Android.Util.ComplexUnitType.Px, txtNameFont);
            txtName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // This only raises the callback; the window itself is not dismissed here.
            BtnCloseClick?.Invoke();
        }

        /// <summary>
        /// Adds one row per medal type on every call. Calling it twice without clearing
        /// llElrorioRecognition shows each row twice.
        /// </summary>
        public void Initialize()
        {
            if (Elrorio52RecModel!=null)
            {
                // When the model is null, Initialize leaves the popup untouched.
                txtName.Text = Elrorio52RecModel.username;
                if (Elrorio52RecModel.types != null && Elrorio52RecModel.types.Count > 0)
                {
                    // add in linear layout
                    LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                    // These margins are raw pixels, not dp.
                    layoutParams.TopMargin = 5;
                    layoutParams.BottomMargin = 5;
                    foreach (var item in Elrorio52RecModel.types)
                    {
                        Android.Views.View child = parentActivity.LayoutInflater.Inflate(Resource.Layout.AdddaRecognition_Control_Row, null);
                        // This local txtName hides the field of the same name; it is the row's
                        // label, not the popup's name header.
                        TextView txtName = child.FindViewById<TextView>(Resource.Id.lblTournamentName);
                        TextView txtMonths = child.FindViewById<TextView>(Resource.Id.lblTournamentMonths);
                        ImageView imgMedal = child.FindViewById<ImageView>(Resource.Id.imgMedal);
                        txtName.SetTextSize(Android.Util.ComplexUnitType.Px, lblTournamentNameFont);
                        txtName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                        txtMonths.SetTextSize(Android.Util.ComplexUnitType.Px, lblTournamentMonthsFont);
                        txtMonths.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                        txtName.Text = item.name;
                        // Dates are joined with no space, so "Jan" and "Feb" become "Jan,Feb".
                        txtMonths.Text = String.Join(",", item.dates.ToArray());

                        // A null type is passed on as null, and GetImagePath treats it as empty.
                        var imgurl = GetImagePath(item.type?.ToLower().Trim(), Elrorio52RecModel.domain);

                        try
                        {
                            if (!string.IsNullOrEmpty(imgurl))
                            {
                                // The blank medal shows while the image loads and also replaces it
                                // if loading fails.
                                picasso.Load(imgurl).Placeholder(Resource.Drawable.medal_blank).Error(Resource.Drawable.medal_blank).Into(imgMedal);
                            }
                            else
                            {
                                imgMedal.SetImageResource(Resource.Drawable.medal_blank);
                            }

                        }
                        catch (Exception ex)
                        {
                            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ERROR, ex, "ElrorioRecognitionPopup:Initialize");
                        }
                        // Every row shares this one LayoutParams instance.
                        child.LayoutParameters = layoutParams;
                        llElrorioRecognition.AddView(child);

                    }
                }

                // With three or more rows, the scroll view is fixed to scrollWidth by
                // maxScrollHeight so the extra rows scroll. With two or fewer rows it keeps its
                // layout size.
                if (Elrorio52RecModel.types != null && Elrorio52RecModel.types.Count >2)
                {
                    //scrollView
                    scrElrorioRecognition.LayoutParameters = new LinearLayout.LayoutParams(scrollWidth, maxScrollHeight);
                }
            }


        }

        /// <summary>
        /// Builds the medal URL from the type. For example, type "gold" with domain "D/" gives
        /// "D/gold_phone.png" on a phone key and "D/gold_tab.png" otherwise. A null or empty type
        /// returns an empty string, which makes the row use the blank medal.
        /// </summary>
        private string GetImagePath(string type, string domain)
        {
            string fileName = string.Empty;
            if (!string.IsNullOrEmpty(type))
            {
                fileName = type;
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                // Any application key containing "phone" selects the phone image; every other key
                // selects the tablet image.
                if (Global.GlobalApp.Current.ApplicationKey.Contains("phone"))
                {
                    fileName  += "_phone.png";
                }
                else
                {
                    fileName += "_tab.png"; 
                }
                // The domain is prepended as it stands, so it must already end with any separator
                // the URL needs.
                fileName = domain + fileName;
            }

           
            return fileName;
        }
    }
}
