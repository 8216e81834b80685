/*
 * Lets the user pick one of three card-face themes and one of four card-back designs, save them,
 * and see the open-table strip redrawn with the result. OnCreateView builds the preview cards and
 * sends every tap to OnRadioButtonClicked or OnBGCardButtonClicked. Those store the pick in the
 * pending fields tempCardSettings and tempBackCardSettings, then call CheckThemeApplyStatus, which
 * enables Apply only while the pending pair differs from the saved pair in the static
 * CardThemeColor. BtnApplyClick copies the pending pair into CardThemeColor, sends it through the
 * lobby and game controllers, and calls BindOpenTables. BindOpenTables fills the first slots from
 * GlobalApp.Current.OpenGames, colouring hole cards with DisplayHoleCard, and hands the later
 * slots to BindOpenTablesLVS for OpenGameTabs.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using MonoPoker.Priridor.common;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Support.V4.App;
using Android.Util;
using MonoPoker.Global;
using Android.Views.Animations;

namespace MonoPoker.Fragments
{
    /// <summary>
    /// The saved theme lives in static CardThemeColor fields, so this fragment holds only the
    /// pending selection and references to its views.
    /// </summary>
    public class BackgroundSettingFragment : Android.Support.V4.App.Fragment
    {
        #region   Global variables
        private ImageView tabletheme;
        private RelativeLayout rlTableBG;
        private readonly RelativeLayout rlpopupfinal;
        private RelativeLayout rlHdPopUpContent;
        private RelativeLayout PopUpContentHolder;
        private readonly RelativeLayout rlHdPopUpContentRight;
        private readonly RelativeLayout PopUpContentHolderRight;
        private RelativeLayout rltablepopup;
        private LinearLayout PopUpRightContentHolder;
        private readonly LinearLayout llHdPopUpContent;
        private readonly LinearLayout llPopUpContentHolderRight;
        private LinearLayout llBG;
        private LinearLayout llTablecolor;
        private LinearLayout llClassic;
        private LinearLayout ll4Color;
        private LinearLayout llFullGloss;
        private RadioButton rbClassic;
        private RadioButton rbFullColorGloss;
        private RadioButton rb4Color;
        /// <summary>
        /// Apply is enabled and at full opacity only while the pending face or back differs from
        /// the saved one; otherwise it is disabled at half opacity.
        /// </summary>
        private Button btnThemeApply, btnTableThemeApply;        
        private ImageView finaltableicon;
        /// <summary>
        /// These four marker images show which back design is selected; after any back tap exactly
        /// one of them is Visible.
        /// </summary>
        private ImageView btnbackcardBG1icon;
        private ImageView btnbackcardBG2icon;
        private ImageView btnbackcardBG3icon;
        private ImageView btnbackcardBG4icon;
        private ImageView imgColor;
        private ImageView imgBG;
        private ImageView imgColorBlueIcon,imgColorGreenIcon,imgColorMaroonIcon,imgColorGrayIcon;
        private ImageView imgTableBG;
        private ImageView imgTableBG1Icon, imgTableBG2Icon, imgTableBG3Icon, imgTableBG4Icon, imgTableBG5Icon, imgTableBG6Icon;
        private TextView txtCardThemeText,txtFinalTable,txtTableHeading,txtBGHeading, txtTableTopHeading,txtThemeSettings;
        private CheckBox chkFinalTable;
        private Typeface typefaceUbuntu, typefaceOswald,typefaceAvanti,typefaceAvantiBold,typefacePaddington,typefacePaddingtonBold,typefaceDigital,typefaceCalibri,typefaceCards;
        private TableOuterBGSettings tempTableOuterBG;
        private TableBGSettings tempTableBG;
        private bool previousFinalTable;
        /// <summary>
        /// This context is used for the package name in every Resources.GetIdentifier lookup and
        /// for toasts. OnAttach, OnCreate and OnCreateView all set it, so it is present before any
        /// click handler runs.
        /// </summary>
        private Context mContext;

        PopupWindow popupWindowPokerWallet;

        PopupWindow popupFinalTablePreview;
        /// <summary>
        /// This container holds the open-table slots. Both bind methods hide it first and show it
        /// again only when there is at least one game or tab to draw.
        /// </summary>
        LinearLayout LLOpenTableWrapper;
        /// <summary>
        /// This is the root view inflated in OnCreateView. BindOpenTables and BindOpenTablesLVS
        /// look up the numbered slots inside it, so they need OnCreateView to have run first.
        /// </summary>
        Android.Views.View view;


        #endregion

        #region Back Card Theme objects
        /// <summary>
        /// These are the four tappable back designs. Each one passes itself to
        /// OnBGCardButtonClicked, which tells them apart by view id.
        /// </summary>
        ImageView imageViewBackCardBg1;
        ImageView imageViewBackCardBg2;
        ImageView imageViewBackCardBg3;
        ImageView imageViewBackCardBg4;
        /// <summary>
        /// This is the pending face theme. GetUserThemeSettings seeds it from
        /// CardThemeColor.currentTheme, and each face tap replaces it. Only BtnApplyClick writes it
        /// back as the saved theme.
        /// </summary>
        private CardSettings tempCardSettings;
        /// <summary>
        /// This is the pending back design. It is seeded from CardThemeColor.currentBCTheme,
        /// replaced on each back tap, and saved only by BtnApplyClick.
        /// </summary>
        private BackCardSettings tempBackCardSettings;
        #endregion
        private EventHandler eventhandlerlvs;
        private EventHandler framehandler;
        /// <summary>
        /// Stores the hosting activity as the context. OnAttach and OnCreateView set the same
        /// field, so whichever runs supplies mContext.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mContext = Activity;

        }

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.background_switch, container, false);

            mContext = Activity;            
            // Fonts come from the application context. Oswald is applied to every rank letter, and
            // typefaceCards to every text view that shows a GetSuitSymbol result.
            typefaceOswald = Utilities.Utility.getOswald(this.Activity.ApplicationContext);
            typefaceCards = Utilities.Utility.getCardFont(this.Activity.ApplicationContext);
            typefaceCalibri = Utilities.Utility.getCalibri(this.Activity.ApplicationContext);

            // Each face option has a radio button and a surrounding row. Both are looked up so
            // that tapping either one selects the option.
            btnThemeApply = view.FindViewById<Button>(Resource.Id.btnThemeApply);
            rb4Color = view.FindViewById<RadioButton>(Resource.Id.radioButton4Color);
            rbClassic = view.FindViewById<RadioButton>(Resource.Id.radioButtonClassic);
            rbFullColorGloss = view.FindViewById<RadioButton>(Resource.Id.radioButtonFullColor);
            txtCardThemeText = view.FindViewById<TextView>(Resource.Id.txtCardThemeSettings);
            llClassic = view.FindViewById<LinearLayout>(Resource.Id.llClassic);
            ll4Color = view.FindViewById<LinearLayout>(Resource.Id.ll4Color);
            llFullGloss = view.FindViewById<LinearLayout>(Resource.Id.llfullGloss);

            rbClassic.SetTypeface(typefaceCalibri,TypefaceStyle.Bold);
            rb4Color.SetTypeface(typefaceCalibri,TypefaceStyle.Bold);
            rbFullColorGloss.SetTypeface(typefaceCalibri,TypefaceStyle.Bold);
            txtCardThemeText.SetTypeface(typefaceCalibri,TypefaceStyle.Bold);


            // The markers are looked up before GetUserThemeSettings runs, because that method
            // makes the saved design's marker visible.
            btnbackcardBG1icon = view.FindViewById<ImageView>(Resource.Id.btnbackcardBG1icon);
            btnbackcardBG2icon = view.FindViewById<ImageView>(Resource.Id.btnbackcardBG2icon);
            btnbackcardBG3icon = view.FindViewById<ImageView>(Resource.Id.btnbackcardBG3icon);
            btnbackcardBG4icon = view.FindViewById<ImageView>(Resource.Id.btnbackcardBG4icon);

            imageViewBackCardBg1 = view.FindViewById<ImageView>(Resource.Id.imgbackcardBG1);
            imageViewBackCardBg2 = view.FindViewById<ImageView>(Resource.Id.imgbackcardBG2);
            imageViewBackCardBg3 = view.FindViewById<ImageView>(Resource.Id.imgbackcardBG3);
            imageViewBackCardBg4 = view.FindViewById<ImageView>(Resource.Id.imgbackcardBG4);
            //Set card front view
            TextView tvOuterCard1Back = view.FindViewById<TextView>(Resource.Id.tvOuterCard1Back);
            // Each preview card is an ace: a rank letter plus a small and a large suit symbol in
            // the card font. The three rows below use the same four suits in different colour
            // schemes.
            tvOuterCard1Back.Text = "A";
            TextView tvCenterCard1Back = view.FindViewById<TextView>(Resource.Id.tvCenterCard1Back);
            TextView tvImageCard1Back = view.FindViewById<TextView>(Resource.Id.tvImageCard1Back);

            TextView tvOuterCard2Back = view.FindViewById<TextView>(Resource.Id.tvOuterCard2Back);
            TextView tvCenterCard2Back = view.FindViewById<TextView>(Resource.Id.tvCenterCard2Back);
            TextView tvImageCard2Back = view.FindViewById<TextView>(Resource.Id.tvImageCard2Back);
            tvOuterCard2Back.Text = "A";
            TextView tvOuterCard3Back = view.FindViewById<TextView>(Resource.Id.tvOuterCard3Back);
            TextView tvCenterCard3Back = view.FindViewById<TextView>(Resource.Id.tvCenterCard3Back);
            TextView tvImageCard3Back = view.FindViewById<TextView>(Resource.Id.tvImageCard3Back);
            tvOuterCard3Back.Text = "A";
            TextView tvOuterCard4Back = view.FindViewById<TextView>(Resource.Id.tvOuterCard4Back);
            TextView tvCenterCard4Back = view.FindViewById<TextView>(Resource.Id.tvCenterCard4Back);
            TextView tvImageCard4Back = view.FindViewById<TextView>(Resource.Id.tvImageCard4Back);
            tvOuterCard4Back.Text = "A";

            tvOuterCard1Back.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            // In the first row, diamonds and hearts are red and clubs and spades are black.
            tvOuterCard1Back.SetTextColor(Color.Red);
            tvCenterCard1Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard1Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            // The four suit strings are computed once here and reused for all three preview rows.
            string diamondSuitValue = GetSuitSymbol("diamond");
            tvCenterCard1Back.Text = diamondSuitValue;
            tvImageCard1Back.Text = diamondSuitValue;
            tvCenterCard1Back.SetTextColor(Color.Red);
            tvImageCard1Back.SetTextColor(Color.Red);

            tvOuterCard2Back.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard2Back.SetTextColor(Color.Black);
            tvCenterCard2Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard2Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            string ClubSuitValue = GetSuitSymbol("club");
            tvCenterCard2Back.Text = ClubSuitValue;
            tvImageCard2Back.Text = ClubSuitValue;
            tvCenterCard2Back.SetTextColor(Color.Black);
            tvImageCard2Back.SetTextColor(Color.Black);

            tvOuterCard3Back.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard3Back.SetTextColor(Color.Black);
            tvCenterCard3Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard3Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            string SpadeSuitValue = GetSuitSymbol("spade");
            tvCenterCard3Back.Text = SpadeSuitValue;
            tvImageCard3Back.Text = SpadeSuitValue;
            tvCenterCard3Back.SetTextColor(Color.Black);
            tvImageCard3Back.SetTextColor(Color.Black);

            tvOuterCard4Back.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard4Back.SetTextColor(Color.Red);
            tvCenterCard4Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard4Back.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            string HeartSuitValue = GetSuitSymbol("heart");
            tvCenterCard4Back.Text = HeartSuitValue;
            tvImageCard4Back.Text = HeartSuitValue;
            tvCenterCard4Back.SetTextColor(Color.Red);
            tvImageCard4Back.SetTextColor(Color.Red);
            //Set card Back view
            TextView tvOuterCard1BackBottom = view.FindViewById<TextView>(Resource.Id.tvOuterCard1BackBottom);
            tvOuterCard1BackBottom.Text = "A";
            TextView tvCenterCard1BackBottom = view.FindViewById<TextView>(Resource.Id.tvCenterCard1BackBottom);   
            TextView tvImageCard1BackBottom = view.FindViewById<TextView>(Resource.Id.tvImageCard1BackBottom);

            TextView tvOuterCard2BackBottom = view.FindViewById<TextView>(Resource.Id.tvOuterCard2BackBottom);
            TextView tvCenterCard2BackBottom = view.FindViewById<TextView>(Resource.Id.tvCenterCard2BackBottom);
            TextView tvImageCard2BackBottom = view.FindViewById<TextView>(Resource.Id.tvImageCard2BackBottom);
            tvOuterCard1BackBottom.Text = "A";
            TextView tvOuterCard3BackBottom = view.FindViewById<TextView>(Resource.Id.tvOuterCard3BackBottom);
            TextView tvCenterCard3BackBottom = view.FindViewById<TextView>(Resource.Id.tvCenterCard3BackBottom);
            TextView tvImageCard3BackBottom = view.FindViewById<TextView>(Resource.Id.tvImageCard3BackBottom);
            tvOuterCard3BackBottom.Text = "A";
            TextView tvOuterCard4BackBottom = view.FindViewById<TextView>(Resource.Id.tvOuterCard4BackBottom);
            TextView tvCenterCard4BackBottom = view.FindViewById<TextView>(Resource.Id.tvCenterCard4BackBottom);
            TextView tvImageCard4BackBottom = view.FindViewById<TextView>(Resource.Id.tvImageCard4BackBottom);
            tvOuterCard4BackBottom.Text = "A";

            tvOuterCard1BackBottom.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            // In this row each suit has its own colour: blue diamonds, #008000 green clubs, black
            // spades and red hearts.
            tvOuterCard1BackBottom.SetTextColor(Color.Blue);
            tvCenterCard1BackBottom.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard1BackBottom.SetTypeface(typefaceCards, TypefaceStyle.Normal);

            tvCenterCard1BackBottom.Text = diamondSuitValue;
            tvImageCard1BackBottom.Text = diamondSuitValue;
            tvCenterCard1BackBottom.SetTextColor(Color.Blue);
            tvImageCard1BackBottom.SetTextColor(Color.Blue);

            tvOuterCard2BackBottom.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard2BackBottom.SetTextColor(Color.ParseColor("#008000"));
            tvCenterCard2BackBottom.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard2BackBottom.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard2BackBottom.Text = ClubSuitValue;
            tvImageCard2BackBottom.Text = ClubSuitValue;
            tvCenterCard2BackBottom.SetTextColor(Color.ParseColor("#008000"));
            tvImageCard2BackBottom.SetTextColor(Color.ParseColor("#008000"));

            tvOuterCard3BackBottom.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard3BackBottom.SetTextColor(Color.Black);
            tvCenterCard3BackBottom.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard3BackBottom.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard3BackBottom.Text = SpadeSuitValue;
            tvImageCard3BackBottom.Text = SpadeSuitValue;
            tvCenterCard3BackBottom.SetTextColor(Color.Black);
            tvImageCard3BackBottom.SetTextColor(Color.Black);

            tvOuterCard4BackBottom.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard4BackBottom.SetTextColor(Color.Red);
            tvCenterCard4BackBottom.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvImageCard4BackBottom.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard4BackBottom.Text = HeartSuitValue;
            tvImageCard4BackBottom.Text = HeartSuitValue;
            tvCenterCard4BackBottom.SetTextColor(Color.Red);
            tvImageCard4BackBottom.SetTextColor(Color.Red);
            //Set Card Front View
            TextView tvOuterCard1Front = view.FindViewById<TextView>(Resource.Id.tvOuterCard1Front);
            tvOuterCard1Front.Text = "A";
            TextView tvCenterCard1Front = view.FindViewById<TextView>(Resource.Id.tvCenterCard1Front);      
            TextView tvImageCard1Front = view.FindViewById<TextView>(Resource.Id.tvImageCard1Front);

            TextView tvOuterCard2Front = view.FindViewById<TextView>(Resource.Id.tvOuterCard2Front);
            TextView tvCenterCard2Front = view.FindViewById<TextView>(Resource.Id.tvCenterCard2Front);
            TextView tvImageCard2Front = view.FindViewById<TextView>(Resource.Id.tvImageCard2Front);
            tvOuterCard2Front.Text = "A";
            TextView tvOuterCard3Front = view.FindViewById<TextView>(Resource.Id.tvOuterCard3Front);
            TextView tvCenterCard3Front = view.FindViewById<TextView>(Resource.Id.tvCenterCard3Front);      
            TextView tvImageCard3Front = view.FindViewById<TextView>(Resource.Id.tvImageCard3Front);
            tvOuterCard3Front.Text = "A";
            TextView tvOuterCard4Front = view.FindViewById<TextView>(Resource.Id.tvOuterCard4Front);
            TextView tvCenterCard4Front = view.FindViewById<TextView>(Resource.Id.tvCenterCard4Front);
            TextView tvImageCard4Front = view.FindViewById<TextView>(Resource.Id.tvImageCard4Front);
            tvOuterCard4Front.Text = "A";

            tvOuterCard1Front.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            // In this row every rank letter and suit symbol is white.
            tvOuterCard1Front.SetTextColor(Color.White);
            tvCenterCard1Front.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard1Front.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard1Front.Text = diamondSuitValue;
            tvImageCard1Front.Text = diamondSuitValue;
            tvCenterCard1Front.SetTextColor(Color.White);
            tvImageCard1Front.SetTextColor(Color.White);

            tvOuterCard2Front.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard2Front.SetTextColor(Color.White);
            tvCenterCard2Front.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard2Front.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard2Front.Text = ClubSuitValue;
            tvImageCard2Front.Text = ClubSuitValue;
            tvCenterCard2Front.SetTextColor(Color.White);
            tvImageCard2Front.SetTextColor(Color.White);

            tvOuterCard3Front.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard3Front.SetTextColor(Color.White);
            tvCenterCard3Front.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard3Front.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard3Front.Text = SpadeSuitValue;
            tvImageCard3Front.Text = SpadeSuitValue;
            tvCenterCard3Front.SetTextColor(Color.White);
            tvImageCard3Front.SetTextColor(Color.White);

            tvOuterCard4Front.SetTypeface(typefaceOswald,TypefaceStyle.Bold);
            tvOuterCard4Front.SetTextColor(Color.White);
            tvCenterCard4Front.SetTypeface(typefaceCards,TypefaceStyle.Normal);
            tvImageCard4Front.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            tvCenterCard4Front.Text = HeartSuitValue;
            tvImageCard4Front.Text = HeartSuitValue;
            tvCenterCard4Front.SetTextColor(Color.White);
            tvImageCard4Front.SetTextColor(Color.White);

            // Apply starts disabled because the pending pair is about to be seeded from the saved
            // pair, so nothing differs yet.
            btnThemeApply.Enabled = false;
            // This must stay after the lookups above, since it sets the radio buttons, row
            // backgrounds and back markers found there.
            GetUserThemeSettings();
            btnThemeApply.Alpha = 0.50f;
            // A row tap and a radio tap for the same option land in one shared switch case in
            // OnRadioButtonClicked, so both give the same result.
            btnThemeApply.Click += BtnApplyClick;
            llClassic.Click += LlClassic_Click;
            ll4Color.Click += Ll4Color_Click;
            llFullGloss.Click += LlFullGloss_Click;
            rbClassic.Click += radioButtonClassic_Click;
            rbFullColorGloss.Click += radioButtonFullColor_Click;
            rb4Color.Click += radioButton4Color_Click;
            imageViewBackCardBg1.Click += imageViewBackCardBg1_Click;
            imageViewBackCardBg2.Click += imageViewBackCardBg2_Click;
            imageViewBackCardBg3.Click += imageViewBackCardBg3_Click;
            imageViewBackCardBg4.Click += imageViewBackCardBg4_Click;

            return view;
        }
     
        /// <summary>
        /// The four back-image handlers only forward the tapped view. OnBGCardButtonClicked decides
        /// which design was tapped from the view's id.
        /// </summary>
        private void imageViewBackCardBg1_Click(object sender, EventArgs e)
        {
            OnBGCardButtonClicked(sender as Android.Views.View);
        }

        private void imageViewBackCardBg2_Click(object sender, EventArgs e)
        {
            OnBGCardButtonClicked(sender as Android.Views.View);
        }

        private void imageViewBackCardBg3_Click(object sender, EventArgs e)
        {
            OnBGCardButtonClicked(sender as Android.Views.View);
        }

        private void imageViewBackCardBg4_Click(object sender, EventArgs e)
        {
            OnBGCardButtonClicked(sender as Android.Views.View);
        }

        /// <summary>
        /// The radio-button handlers forward the button, whose id matches a case in
        /// OnRadioButtonClicked.
        /// </summary>
        private void radioButtonClassic_Click(object sender, EventArgs e)
        {
            OnRadioButtonClicked(sender as Android.Views.View);
        }
       
        private void radioButtonFullColor_Click(object sender, EventArgs e)
        {
            OnRadioButtonClicked(sender as Android.Views.View);
        }
       
        private void radioButton4Color_Click(object sender, EventArgs e)
        {
            OnRadioButtonClicked(sender as Android.Views.View);
        }
       
        /// <summary>
        /// The row handlers pass the row itself. Its id (llClassic, ll4Color or llfullGloss) sits
        /// in the same switch case as the matching radio id.
        /// </summary>
        private void LlClassic_Click(object sender, EventArgs e)
        {
            OnRadioButtonClicked(sender as Android.Views.View);
        }

        private void Ll4Color_Click(object sender, EventArgs e)
        {
            OnRadioButtonClicked(sender as Android.Views.View);
        }

        private void LlFullGloss_Click(object sender, EventArgs e)
        {
            OnRadioButtonClicked(sender as Android.Views.View);
        }

        /// <summary>
        /// Runs with null arguments after every pick and compares each pending half with its saved
        /// value. Example: with Classic and BCard1 saved, picking FourColorDeck enables Apply;
        /// picking Classic again while BCard1 is still marked disables it again.
        /// </summary>
        public void CheckThemeApplyStatus(object sender, EventArgs e)
        {
            if (tempCardSettings.Equals(CardThemeColor.currentTheme) && tempBackCardSettings.Equals(CardThemeColor.currentBCTheme))
            {
                btnThemeApply.Enabled = false;
                btnThemeApply.Alpha = 0.50f;
            }
            else
            {
                btnThemeApply.Enabled = true;
                btnThemeApply.Alpha = 1f;
            }
           
        }
        /// <summary>
        /// The pending pair is saved first, so the requests, BindOpenTables and DisplayHoleCard
        /// that follow all read the new theme from CardThemeColor.
        /// </summary>
        public void BtnApplyClick(object sender, EventArgs e)
        {
            //Back cards save
           CardThemeColor.currentBCTheme = tempBackCardSettings;
            //Card settings save    
            CardThemeColor.currentTheme = tempCardSettings;
            //Api action              
            Controllers.LobbyController.Current.SendUserSettingsRequest("cardtype", CardThemeColor.currentTheme.ToString());
            // Both settings are sent as enum member names, for example "FourColorDeck" and
            // "BCard2".
            Controllers.LobbyController.Current.SendUserSettingsRequest("bcardtype", CardThemeColor.currentBCTheme.ToString());
            BindOpenTables();
            // FourColorDeck and FullColorGloss both turn the four-colour-deck preference on; any
            // other value, such as Classic, turns it off. The value is sent as bool.ToString, so
            // "True" or "False", with the type tag "bool".
            if (tempCardSettings == CardSettings.FourColorDeck || tempCardSettings == CardSettings.FullColorGloss)
            {
                UserPrefrences.FourColorDeck = true;
                Controllers.GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.fourColorDeck, UserPrefrences.FourColorDeck.ToString(), "bool");                
                BindOpenTables();
                // Open game screens are refreshed only when a game activity exists. Without one,
                // the preference is still stored and sent.
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                }
            }
            else
            {
                UserPrefrences.FourColorDeck = false;
                Controllers.GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.fourColorDeck, UserPrefrences.FourColorDeck.ToString(), "bool");
                BindOpenTables();
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                }
            }
            // The confirmation toast is centred horizontally with an x offset of 100 and a y
            // offset of 200.
            Toast toast = Toast.MakeText(mContext, "Saved Successfully .", ToastLength.Short);
            toast.SetGravity(GravityFlags.CenterHorizontal, 100, 200);
            if (toast != null)
            {
                toast.Show();
            }
            // After saving, the pending and saved values match, so Apply returns to the same
            // dimmed, disabled state CheckThemeApplyStatus would give.
            btnThemeApply.Alpha = 0.5f;
            btnThemeApply.Enabled = false;
        }
        /// <summary>
        /// Marks the saved face and back choice. A back value that is not recognized falls back to
        /// marking the first design. A face value that is not recognized leaves all three radio
        /// buttons as they were. The pending choices start from the saved theme, so Apply sends
        /// the half that was not changed as it is.
        /// </summary>
        private void GetUserThemeSettings()
        {
            string cardTheme;
            string backcardTheme = string.Empty;
            tempCardSettings = CardThemeColor.currentTheme;
            tempBackCardSettings = CardThemeColor.currentBCTheme;
            cardTheme = CardThemeColor.currentTheme.ToString();
            backcardTheme = CardThemeColor.currentBCTheme.ToString();
            // Both switches match enum member names as strings, so renaming a CardSettings or
            // BackCardSettings member would stop its case from matching. Only the saved option's
            // row gets the clicked background; the other rows keep the background from the layout.
            switch (cardTheme)
            {
                case "Classic":
                    rbClassic.Checked = true;
                    rb4Color.Checked = false;
                    rbFullColorGloss.Checked = false;
                    llClassic.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item_clicked);
                    break;
                case "FourColorDeck":
                    rb4Color.Checked = true;
                    rbClassic.Checked = false;
                    rbFullColorGloss.Checked = false;
                    ll4Color.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item_clicked);
                    break;
                case "FullColorGloss":
                    rbFullColorGloss.Checked = true;
                    rb4Color.Checked = false;
                    rbClassic.Checked = false;
                    llFullGloss.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item_clicked);
                    break;

            }
            switch (backcardTheme)
            {
                case "BCard1":
                    btnbackcardBG1icon.Visibility = ViewStates.Visible;
                    break;
                case "BCard2":
                    btnbackcardBG2icon.Visibility = ViewStates.Visible;
                    break;
                case "BCard3":
                    btnbackcardBG3icon.Visibility = ViewStates.Visible;
                    break;
                case "BCard4":
                    btnbackcardBG4icon.Visibility = ViewStates.Visible;
                    break;
                default:
                    btnbackcardBG1icon.Visibility = ViewStates.Visible;
                    break;
            }


        }
        /// <summary>
        /// Lower-cases and trims the name first, so " Heart" and "HEART" both give "3". "diamond"
        /// gives "2" and "spade" gives "S". Anything else, including "club", an empty string or a
        /// misspelling, gives "C". A null name throws at ToLower.
        /// </summary>
        public string GetSuitSymbol(string suitName)
        {
            suitName = suitName.ToLower().Trim();
            string suitSymbol = "C";
            if (suitName.Equals("heart"))
            {
                suitSymbol = "3";
            }
            else if (suitName.Equals("diamond"))
            {
                suitSymbol = "2";
            }
            else if (suitName.Equals("spade"))
            {
                suitSymbol = "S";
            }
            return suitSymbol;
        }
        /// <summary>
        /// Export exposes this method to Java under the given name, so it can also be reached by
        /// name from the Java side, for example through a layout onClick attribute. The C# handlers
        /// call it directly.
        /// </summary>
        [Export("OnRadioButtonClicked")]
        public void OnRadioButtonClicked(Android.Views.View v)
        {
            try
            {
                // Each case unchecks the other two radio buttons and swaps all three row
                // backgrounds itself, so exactly one option shows as chosen after any tap. A view
                // whose id matches no case leaves the pending face unchanged.
                switch (v.Id)
                {
                    case Resource.Id.llClassic:
                    case Resource.Id.radioButtonClassic:
                        this.rb4Color.Checked = false;
                        this.rbFullColorGloss.Checked = false;
                        this.rbClassic.Checked = true;
                        tempCardSettings = CardSettings.Classic;
                        ll4Color.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item);
                        llFullGloss.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item);
                        llClassic.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item_clicked);
                        break;
                    case Resource.Id.ll4Color:
                    case Resource.Id.radioButton4Color:
                        this.rbClassic.Checked = false;
                        this.rbFullColorGloss.Checked = false;
                        rb4Color.Checked = true;
                        tempCardSettings = CardSettings.FourColorDeck;
                        llClassic.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item);
                        llFullGloss.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item);
                        ll4Color.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item_clicked);
                        break;
                    case Resource.Id.llfullGloss:
                    case Resource.Id.radioButtonFullColor:
                        this.rb4Color.Checked = false;
                        this.rbClassic.Checked = false;
                        rbFullColorGloss.Checked = true;
                        tempCardSettings = CardSettings.FullColorGloss;
                        ll4Color.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item);
                        llClassic.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item);
                        llFullGloss.SetBackgroundResource(Resource.Drawable.bg_card_theme_settings_popup_item_clicked);
                        break;

                }
                // Runs after every tap, even an unmatched one, so the Apply state always reflects
                // the current pending pair.
                CheckThemeApplyStatus(null, null);

            }
            catch (Exception ex)
            {
                // Any exception, such as a null view, is logged under SETTINGS and the tap is
                // otherwise ignored.
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.SETTINGS, ex, "CardThemeButtonClicked");
            }


        }
        /// <summary>
        /// Exported to Java by name in the same way as OnRadioButtonClicked; here it is reached
        /// from the four back-image click handlers.
        /// </summary>
        [Java.Interop.Export("OnBGCardButtonClicked")]
        public void OnBGCardButtonClicked(Android.Views.View v)
        {
            try
            {
                // Each case shows one marker and sets the other three to Invisible, which keeps
                // their layout space so the designs do not shift. The matching BackCardSettings
                // member becomes the pending back; an unmatched id changes nothing.
                switch (v.Id)
                {

                    case Resource.Id.imgbackcardBG1:
                        btnbackcardBG1icon.Visibility = ViewStates.Visible;
                        btnbackcardBG2icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG3icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG4icon.Visibility = ViewStates.Invisible;
                        tempBackCardSettings = BackCardSettings.BCard1;
                        break;
                    case Resource.Id.imgbackcardBG2:
                        btnbackcardBG2icon.Visibility = ViewStates.Visible;
                        btnbackcardBG1icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG3icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG4icon.Visibility = ViewStates.Invisible;
                        tempBackCardSettings = BackCardSettings.BCard2;
                        break;
                    case Resource.Id.imgbackcardBG3:
                        btnbackcardBG3icon.Visibility = ViewStates.Visible;
                        btnbackcardBG1icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG2icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG4icon.Visibility = ViewStates.Invisible;
                        tempBackCardSettings = BackCardSettings.BCard3;
                        break;
                    case Resource.Id.imgbackcardBG4:
                        btnbackcardBG4icon.Visibility = ViewStates.Visible;
                        btnbackcardBG1icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG3icon.Visibility = ViewStates.Invisible;
                        btnbackcardBG2icon.Visibility = ViewStates.Invisible;
                        tempBackCardSettings = BackCardSettings.BCard4;
                        break;

                }
                // Re-checks the Apply state so that picking the saved back again disables the
                // button when the face also matches.
                CheckThemeApplyStatus(null, null);
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.SETTINGS, ex, "CardThemeBGCardClicked");
            }
        }

        /// <summary>
        /// Keeps the context the fragment is attached to; this runs before OnCreate.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            mContext = context;
        }

        #region Redesignd Open Tables
        /// <summary>
        /// bind Opened Tables
        /// </summary>
        public void BindOpenTables()
        {
            // Redraws the strip in two passes: first it resets every slot from 1 to RoomJoinLimit,
            // then it fills slots 1 to N from OpenGames in list order. Slot views are found by
            // building names like "flOpenTable3" and resolving them with Resources.GetIdentifier
            // against the app package, so the layout needs numbered ids for each slot; a slot
            // whose views are not found is skipped by the null checks.
            if (Global.GlobalApp.Current != null)
            {
                try
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, "BindOpenTables", "Showing all opened rooms", "LOBBY");
                    //clear all opentable frames                 
                    LLOpenTableWrapper.Visibility = ViewStates.Gone;
                    // The reset covers every possible slot, not just the number of current games,
                    // so slots filled by an earlier bind for games that have since closed are
                    // cleared too.
                    for (int i = 1; i <= MonoPoker.Global.GlobalApp.Current.RoomJoinLimit; i++)
                    {
                        //set open table frames
                        string flOpenTable = "flOpenTable" + i.ToString();
                        int flId = Resources.GetIdentifier(flOpenTable, "id", mContext.PackageName);
                        FrameLayout frameLayout = view.FindViewById<FrameLayout>(@flId);
                        if (frameLayout != null)
                        {
                            // Reset stops any pulse animation, hides the frame but keeps its
                            // space, and removes both click handlers. A leftover slot then neither
                            // blinks nor reacts while it has nothing to show.
                            frameLayout.ClearAnimation();
                            frameLayout.Visibility = ViewStates.Invisible;
                            frameLayout.Click -= openTablesLayoutClick;
                            frameLayout.Click -= this.OpenTablesFrameLayoutClick;
                        }
                    }
                    // Separate counters label tournament tables T1, T2 and so on, and ring tables
                    // R1, R2 and so on, in list order. RegularView is later passed on so tab slots
                    // continue the R numbering.
                    int MTTView = 1;
                    int RegularView = 1;
                    if (Global.GlobalApp.Current != null && Global.GlobalApp.Current.OpenGames != null && Global.GlobalApp.Current.OpenGames.Count > 0)
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, "BindOpenTables", "Opened Room Counts :" + Global.GlobalApp.Current.OpenGames.Count.ToString(), "LOBBY");
                        //set open tables frame visible
                        LLOpenTableWrapper.Visibility = ViewStates.Visible;
                        for (int i = 1; i <= Global.GlobalApp.Current.OpenGames.Count; i++)
                        {
                            // Slot i shows OpenGames[i - 1], because slot numbers start at 1 and
                            // list indices at 0.
                            Priridor.models.GameModel model = Global.GlobalApp.Current.OpenGames[i - 1].model;
                            string flOpenTable = "flOpenTable" + i.ToString();
                            string isRoomName = "txtTableName" + i.ToString();
                            string isTableNo = "txtTableNo" + i.ToString();
                            string imgTimer = "imgTimer" + i.ToString();
                            int textRed = Resources.GetIdentifier(isRoomName, "id", mContext.PackageName);
                            int textNo = Resources.GetIdentifier(isTableNo, "id", mContext.PackageName);
                            int flId = Resources.GetIdentifier(flOpenTable, "id", mContext.PackageName);
                            int imgTimerId = Resources.GetIdentifier(imgTimer, "id", mContext.PackageName);
                            TextView TextNo = view.FindViewById<TextView>(@textNo);
                            TextView TextRed = view.FindViewById<TextView>(@textRed);
                            ImageView ImgTimer = view.FindViewById<ImageView>(@imgTimerId);
                            FrameLayout frameLayout = view.FindViewById<FrameLayout>(@flId);
                            // A slot is filled only when its name text, number text and frame are
                            // all found. Otherwise that game gets no slot and the T or R counter
                            // does not advance for it.
                            if (TextRed != null && frameLayout != null && TextNo != null)
                            {
                                frameLayout.Visibility = ViewStates.Visible;
                                frameLayout.SetBackgroundResource(Resource.Drawable.bg_table_large);
                                ImgTimer.Visibility = ViewStates.Gone;
                                // The game type is trimmed and upper-cased before comparing, so "
                                // mtt " also counts as a tournament.
                                if (model.roomInfo.gameType.Trim().ToUpper() == "MTT")
                                {
                                    // Tournament names longer than 8 characters are cut to 8 and
                                    // followed by "..", so "Tournament" (10 characters) becomes
                                    // "Tourname..". Ring tables show their small and big blinds
                                    // joined by a slash instead.
                                    string gameName = model.roomInfo.roomName.Length > 8 ? model.roomInfo.roomName.Substring(0, 8) + ".." : model.roomInfo.roomName;
                                    TextRed.Text = gameName;
                                    TextNo.Text = string.Format("T{0}", MTTView);
                                    MTTView++;
                                }
                                else
                                {
                                    TextRed.Text = model.roomInfo.smallBlindDecimal.ToString() + "/" + model.roomInfo.bigBlindDecimal.ToString();
                                    TextNo.Text = string.Format("R{0}", RegularView);
                                    RegularView++;
                                }

                                // The room name is stored in the frame's Tag;
                                // openTablesLayoutClick reads it back to choose which room to
                                // open.
                                TextRed.Tag = model.RoomName;
                                frameLayout.Tag = model.RoomName;
                                TextRed.Visibility = ViewStates.Visible;

                                // Removing the handler before adding it keeps exactly one handler
                                // on the frame, however many times BindOpenTables runs.
                                frameLayout.Click -= this.openTablesLayoutClick;
                                frameLayout.Click += this.openTablesLayoutClick;

                                TextRed.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                TextNo.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                // Clock rule: it pulses on the player's turn, except while sitting
                                // out in an MTT or STT game. When it is not the player's turn, it
                                // pulses only if IsCpTimerRunning is set.
                                bool isAnimateClock = false;
                                if (model.IsMyTurn)
                                {
                                    if (model.IsSitOutModeActive)
                                    {
                                        if (model.roomInfo.gameType.Trim().ToUpper() == "MTT" || model.roomInfo.gameType.Trim().ToUpper() == "STT")
                                        {
                                            isAnimateClock = false;
                                        }
                                        else
                                        {
                                            isAnimateClock = true;
                                        }
                                    }
                                    else
                                    {
                                        isAnimateClock = true;
                                    }
                                }
                                else if (model.IsCpTimerRunning)
                                {
                                    isAnimateClock = true;
                                }
                                // The hole-card row is looked up inside this slot's frame by the
                                // numbered name "llCardHolderN".
                                int llHoleCardsId = Resources.GetIdentifier("llCardHolder" + i.ToString(), "id", mContext.PackageName);
                                LinearLayout llHoleCards = frameLayout.FindViewById<LinearLayout>(llHoleCardsId);

                                // When there are hole cards, their row replaces the name text.
                                // When there are none, the row is hidden and the name stays
                                // visible.
                                if (model.ActiveHoleCards != null && model.ActiveHoleCards.Count > 0)
                                {
                                    llHoleCards.Visibility = ViewStates.Visible;
                                    TextRed.Visibility = ViewStates.Gone;    
                                    DisplayHoleCard(frameLayout, model);
                                  
                                }
                                else
                                {
                                    llHoleCards.Visibility = ViewStates.Gone;
                                }
                               
                                if (isAnimateClock)
                                {
                                    // Alpha goes from 0 to 1 over 500 ms and then back again,
                                    // repeating forever, so one full blink takes one second. It
                                    // keeps running until the next bind clears the frame's
                                    // animation.
                                    Animation anim = new AlphaAnimation(0.0f, 1.0f);
                                    anim.Interpolator = new DecelerateInterpolator();
                                    anim.Duration = 500;
                                    anim.RepeatMode = RepeatMode.Reverse;
                                    anim.RepeatCount = Animation.Infinite;
                                    frameLayout.StartAnimation(anim);
                                }

                            }
                        }
                    }

                    // Tabs are drawn only when some exist, starting in the slot after the last
                    // open game, and ring numbering continues from RegularView.
                    if (Global.GlobalApp.Current.OpenGameTabs != null && Global.GlobalApp.Current.OpenGameTabs.Count > 0)
                    {
                        //Bind opentables with no user hole cards
                        BindOpenTablesLVS(RegularView);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged under LOBBY, and the strip stays as far as it had been
                    // drawn.
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, ex, "BindOpenTables");
                }
            }
        }
        /// <summary>
        /// Display rounded hole Card
        /// </summary>
        /// <param name="frameLayout"></param>
        /// <param name="model"></param>
        private void DisplayHoleCard(FrameLayout frameLayout, Priridor.models.GameModel model)
        {
            // Draws up to four hole cards into the numbered card views of one slot. The ids are
            // shared names (rlHoleCard1 to rlHoleCard4 and their texts) found inside frameLayout,
            // so each slot must hold its own copies of these views.
            MonoPoker.Priridor.common.HandstrengthNew handStrengthNew = new MonoPoker.Priridor.common.HandstrengthNew();
            //Show hole cards here
            string suiteValue = string.Empty;
            // This is the default card background. A FullColorGloss suit or a folded hand replaces
            // it below.
            int backGroundImageLayout = Resource.Drawable.bg_small_body_card;

            int resRL1 = Resources.GetIdentifier("rlHoleCard1", "id", mContext.PackageName);
            int resRL2 = Resources.GetIdentifier("rlHoleCard2", "id", mContext.PackageName);
            int resRL3 = Resources.GetIdentifier("rlHoleCard3", "id", mContext.PackageName);
            int resRL4 = Resources.GetIdentifier("rlHoleCard4", "id", mContext.PackageName);

            int resTextCardValue1 = Resources.GetIdentifier("txtHoleCard1Value", "id", mContext.PackageName);
            int resTextCardValue2 = Resources.GetIdentifier("txtHoleCard2Value", "id", mContext.PackageName);
            int resTextCardValue3 = Resources.GetIdentifier("txtHoleCard3Value", "id", mContext.PackageName);
            int resTextCardValue4 = Resources.GetIdentifier("txtHoleCard4Value", "id", mContext.PackageName);

            int resTextCardSuit1 = Resources.GetIdentifier("txtHoleCard1Suit", "id", mContext.PackageName);
            int resTextCardSuit2 = Resources.GetIdentifier("txtHoleCard2Suit", "id", mContext.PackageName);
            int resTextCardSuit3 = Resources.GetIdentifier("txtHoleCard3Suit", "id", mContext.PackageName);
            int resTextCardSuit4 = Resources.GetIdentifier("txtHoleCard4Suit", "id", mContext.PackageName);

            int resbigBackCardSuit1 = Resources.GetIdentifier("txtHoleCard1SuitBig", "id", mContext.PackageName);
            int resbigBackCardSuit2 = Resources.GetIdentifier("txtHoleCard2SuitBig", "id", mContext.PackageName);
            int resbigBackCardSuit3 = Resources.GetIdentifier("txtHoleCard3SuitBig", "id", mContext.PackageName);
            int resbigBackCardSuit4 = Resources.GetIdentifier("txtHoleCard4SuitBig", "id", mContext.PackageName);

            // Cards 1 and 2 are hidden but keep their space, while 3 and 4 are collapsed. A
            // two-card hand therefore lays out as two cards, and cards 3 and 4 appear only when
            // the hand has more.
            frameLayout.FindViewById<RelativeLayout>(resRL1).Visibility = ViewStates.Invisible;
            frameLayout.FindViewById<RelativeLayout>(resRL2).Visibility = ViewStates.Invisible;
            frameLayout.FindViewById<RelativeLayout>(resRL3).Visibility = ViewStates.Gone;
            frameLayout.FindViewById<RelativeLayout>(resRL4).Visibility = ViewStates.Gone;


            // Fonts are set on all four cards up front, whether or not the hand fills them, so
            // rank text uses Oswald and suit text uses the card font.
            frameLayout.FindViewById<TextView>(resTextCardValue1).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            frameLayout.FindViewById<TextView>(resTextCardValue2).SetTypeface(typefaceOswald, TypefaceStyle.Bold);

            frameLayout.FindViewById<TextView>(resTextCardValue3).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            frameLayout.FindViewById<TextView>(resTextCardValue4).SetTypeface(typefaceOswald, TypefaceStyle.Bold);

            frameLayout.FindViewById<TextView>(resTextCardSuit1).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(resTextCardSuit2).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(resTextCardSuit3).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(resTextCardSuit4).SetTypeface(typefaceCards, TypefaceStyle.Normal);

            frameLayout.FindViewById<TextView>(resbigBackCardSuit1).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(resbigBackCardSuit2).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(resbigBackCardSuit3).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(resbigBackCardSuit4).SetTypeface(typefaceCards, TypefaceStyle.Normal);


            // For each card, the suit and face values are mapped through CardMap, the suit letter
            // picks a colour and a background, and the results go into the views numbered i + 1.
            for (int i = 0; i < model.ActiveHoleCards.Count; i++)
            {
                global::common.Card card = model.ActiveHoleCards.ElementAt(i);
                // The raw suit and face values are passed as strings. The switch below expects the
                // suit result to be H, D, S or C after upper-casing.
                String suite = handStrengthNew.CardMap("suit", card.suit.value.ToString());
                String face = handStrengthNew.CardMap("face", card.face.value.ToString());

                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.HANDCARDS, "ShowHoleCards", string.Format("Suit:{0},Face:{1}", suite.ToUpper(), face.ToUpper()), "SFSCOMM");
                // Colour rule: a folded hand uses the suit's FoldedColor. Otherwise,
                // FullColorGloss gives each suit its own colour and full-colour background, and
                // FourColorDeck changes only diamonds and clubs, so hearts and spades keep
                // ClassicColor. The chosen colour is stored in the shared CardThemeColor.color and
                // parsed with Color.ParseColor below.
                switch (suite.ToUpper())
                {
                    case "H":
                        suiteValue = "heart";
                        if (model.IsMeFolded)
                        {
                            CardThemeColor.color = HeartTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = HeartTheme.FullColorGloss;
                                backGroundImageLayout = Resource.Drawable.bg_fullcolor_heart;


                            }
                            else
                            {
                                CardThemeColor.color = HeartTheme.ClassicColor;
                            }
                        }

                        break;
                    case "D":
                        suiteValue = "diamond";
                        if (model.IsMeFolded)
                        {
                            CardThemeColor.color = DiamondTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                            {
                                CardThemeColor.color = DiamondTheme.FourColorDeck;
                            }
                            else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = DiamondTheme.FullColorGloss;
                                backGroundImageLayout = Resource.Drawable.bg_fullcolor_diamond;
                            }
                            else
                            {
                                CardThemeColor.color = DiamondTheme.ClassicColor;
                            }

                        }
                        break;
                    case "S":
                        suiteValue = "spade";
                        if (model.IsMeFolded)
                        {
                            CardThemeColor.color = SpadeTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = SpadeTheme.FullColorGloss;
                                backGroundImageLayout = Resource.Drawable.bg_fullcolor_spade;

                            }
                            else
                            {
                                CardThemeColor.color = SpadeTheme.ClassicColor;
                            }

                        }
                        break;
                    case "C":
                        suiteValue = "club";
                        if (model.IsMeFolded)
                        {
                            CardThemeColor.color = ClubTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                            {
                                CardThemeColor.color = ClubTheme.FourColorDeck;
                            }
                            else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = ClubTheme.FullColorGloss;
                                backGroundImageLayout = Resource.Drawable.bg_fullcolor_club;
                            }
                            else
                            {
                                CardThemeColor.color = ClubTheme.ClassicColor;
                            }
                        }
                        break;
                }

                // Folding overrides any background picked in the switch, including a full-colour
                // one.
                if (model.IsMeFolded)
                {
                    backGroundImageLayout = Resource.Drawable.bg_fold_card;
                }
                // Ids for card i are built by name, for example "rlHoleCard1" and
                // "txtHoleCard1Value". GetIdentifier returns 0 for a name with no resource, so
                // this check skips any card beyond the views the layout defines, such as a fifth
                // card.
                int holeCardId = Resources.GetIdentifier("rlHoleCard" + (i + 1).ToString(), "id", mContext.PackageName);
                int holeCardValue = Resources.GetIdentifier("txtHoleCard" + (i + 1).ToString() + "Value", "id", mContext.PackageName);
                int holeCardSuitValue = Resources.GetIdentifier("txtHoleCard" + (i + 1).ToString() + "Suit", "id", mContext.PackageName);
                int bigHoleCardSuitValue = Resources.GetIdentifier("txtHoleCard" + (i + 1).ToString() + "SuitBig", "id", mContext.PackageName);
                if (holeCardId > 0 && holeCardValue > 0 && holeCardSuitValue > 0 && bigHoleCardSuitValue>0)
                {
                    frameLayout.FindViewById<RelativeLayout>(holeCardId).Visibility = ViewStates.Visible;
                    frameLayout.FindViewById<RelativeLayout>(holeCardId).SetBackgroundResource(backGroundImageLayout);
                    frameLayout.FindViewById<TextView>(holeCardValue).Text = face.ToUpper();
                    frameLayout.FindViewById<TextView>(holeCardValue).SetTextColor(Color.ParseColor(CardThemeColor.color));
                    frameLayout.FindViewById<TextView>(holeCardSuitValue).Text = GetSuitSymbol(suiteValue);
                    frameLayout.FindViewById<TextView>(holeCardSuitValue).SetTextColor(Color.ParseColor(CardThemeColor.color));
                    frameLayout.FindViewById<TextView>(bigHoleCardSuitValue).Text = GetSuitSymbol(suiteValue);
                    frameLayout.FindViewById<TextView>(bigHoleCardSuitValue).SetTextColor(Color.ParseColor(CardThemeColor.color));
                }



            }
        }

        /// <summary>
        /// bind Opened Tables lvs
        /// </summary>
        public void BindOpenTablesLVS(int countofRings=1)
        {
            // Fills the slots after the open games with OpenGameTabs. countofRings is the next
            // ring number to show: with ring games already labelled R1 and R2, the caller passes 3
            // and the first tab shows R3.
            if (Global.GlobalApp.Current != null)
            {
                try
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, "BindOpenTables", "Showing all opened rooms", "LOBBY");
                    //clear all opentable frames                 
                    LLOpenTableWrapper.Visibility = ViewStates.Gone;
                    // csCount is the number of slots claimed by OpenGames, so tab slots start at
                    // csCount + 1. With 2 open games and 3 tabs, the tabs go into slots 3, 4 and 5
                    // and read OpenGameTabs[0], [1] and [2] through i - 1 - csCount.
                    int csCount = 0;
                    if (Global.GlobalApp.Current.OpenGames != null && Global.GlobalApp.Current.OpenGames.Count > 0)
                    {
                        csCount = Global.GlobalApp.Current.OpenGames.Count;
                    }

                    // Only slots after csCount are reset, so the slots already filled by
                    // BindOpenTables keep their content, handlers and animations.
                    for (int i = 1 + csCount; i <= MonoPoker.Global.GlobalApp.Current.RoomJoinLimit; i++)
                    {
                        //set open table frames
                        string flOpenTable = "flOpenTable" + i.ToString();
                        int flId = Resources.GetIdentifier(flOpenTable, "id", mContext.PackageName);
                        FrameLayout frameLayout = view.FindViewById<FrameLayout>(@flId);
                        if (frameLayout != null)
                        {
                            frameLayout.ClearAnimation();
                            frameLayout.Visibility = ViewStates.Invisible;
                            frameLayout.Click -= this.OpenTablesFrameLayoutClick;
                            frameLayout.Click -= openTablesLayoutClick; 
                        }
                    }
                    if (Global.GlobalApp.Current != null && Global.GlobalApp.Current.OpenGameTabs != null && Global.GlobalApp.Current.OpenGameTabs.Count > 0)
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, "BindOpenTables", "Opened Room Counts :" + Global.GlobalApp.Current.OpenGameTabs.Count.ToString(), "LOBBY");
                        //set open tables frame visible
                        LLOpenTableWrapper.Visibility = ViewStates.Visible;
                        int rCount = countofRings;
                        for (int i = 1 + csCount; i <= Global.GlobalApp.Current.OpenGameTabs.Count + csCount; i++)
                        {
                            string flOpenTable = "flOpenTable" + i.ToString();
                            string isRoomName = "txtTableName" + i.ToString();
                            string isTableNo = "txtTableNo" + i.ToString();
                            string imgTimer = "imgTimer" + i.ToString();
                            int textRed = Resources.GetIdentifier(isRoomName, "id", mContext.PackageName);
                            int textNo = Resources.GetIdentifier(isTableNo, "id", mContext.PackageName);
                            int flId = Resources.GetIdentifier(flOpenTable, "id", mContext.PackageName);
                            int imgTimerId = Resources.GetIdentifier(imgTimer, "id", mContext.PackageName);
                            TextView TextNo = view.FindViewById<TextView>(@textNo);
                            TextView TextRed = view.FindViewById<TextView>(@textRed);
                            ImageView ImgTimer = view.FindViewById<ImageView>(@imgTimerId);
                            FrameLayout frameLayout = view.FindViewById<FrameLayout>(@flId);
                            if (TextRed != null && frameLayout != null && TextNo != null)
                            {
                                frameLayout.Visibility = ViewStates.Visible;
                                // Tab slots show only the blinds and use the bg_table_large_lvs
                                // background. They never show hole cards or the timer, and because
                                // they were just reset they do not pulse.
                                TextRed.Text =  Global.GlobalApp.Current.OpenGameTabs[i - 1 - csCount].SmallBlind.ToString() + "/" + Global.GlobalApp.Current.OpenGameTabs[i - 1 - csCount].BigBlind.ToString();
                                TextNo.Text = string.Format("R{0}", rCount);
                                ImgTimer.Visibility = ViewStates.Gone;
                                rCount += 1;
                                frameLayout.SetBackgroundResource(Resource.Drawable.bg_table_large_lvs);
                                TextRed.Visibility = ViewStates.Visible;

                                // Tab slots get OpenTablesFrameLayoutClick, which only shows a
                                // message, so tapping one does not open a game screen. Removing
                                // the handler first keeps a single one on the frame.
                                frameLayout.Click -= this.OpenTablesFrameLayoutClick;
                                frameLayout.Click += this.OpenTablesFrameLayoutClick;
                               
                                TextRed.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                TextNo.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                int llHoleCardsId= Resources.GetIdentifier("llCardHolder" + i.ToString(), "id", mContext.PackageName);
                                LinearLayout llHoleCards = frameLayout.FindViewById<LinearLayout>(llHoleCardsId);
                                llHoleCards.Visibility = ViewStates.Gone;
                                  
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged under LOBBY with the BindOpenTables tag, the same tag
                    // BindOpenTables itself uses.
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, ex, "BindOpenTables");
                }
            }
        }
        /// <summary>
        /// Open table frame layout click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenTablesFrameLayoutClick(object sender, EventArgs e)
        {
            // Tapping a tab slot shows the fixed Constant.FrameLayoutClickMessage as a long toast.
            try
            {
                string msg = MonoPoker.Global.Constant.FrameLayoutClickMessage;
                ShowToastMsg(msg);
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.JOIN_ROOM, ex, "openTablesLayoutClick");
            }
        }
        /// <summary>
        /// Shows the message as a long toast, using mContext for the toast's context.
        /// </summary>
        internal void ShowToastMsg(String message)
        {
            Toast.MakeText(mContext, message, ToastLength.Long).Show();
        }
        /// <summary>
        /// Open room from open table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openTablesLayoutClick(object sender, EventArgs e)
        {
            try
            {
                // The room name is read back from the frame's Tag set by BindOpenTables. The game
                // screen opens only if a game with that name is still in OpenGames, so tapping a
                // slot whose game has closed does nothing.
                string roomName = ((sender as FrameLayout).Tag.ToString());
                if (Global.GlobalApp.Current.OpenGames != null && Global.GlobalApp.Current.OpenGames.Count > 0 && Global.GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOBBY, "openTablesLayoutClick", "Redirect to Room Name : " + roomName, "LOBBY");
                    // The room name and a false IS_FROM_NOTIFICATION flag travel in a Bundle
                    // stored under "GAME_BUNDLE", so GameActivity reads them from that nested
                    // bundle rather than from the intent extras directly.
                    Intent intent = new Intent(mContext, typeof(GameActivity));
                    Bundle bundle = new Bundle();
                    //---set the values---
                    bundle.PutString("LANDING_GAME_ROOM", roomName);
                    bundle.PutBoolean("IS_FROM_NOTIFICATION", false);
                    intent.PutExtra("GAME_BUNDLE", bundle);
                    StartActivity(intent);
                }
            }
            catch (Exception ex)
            {
                // Failures, such as a frame with no Tag, are logged under JOIN_ROOM and the tap is
                // dropped.
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.JOIN_ROOM, ex, "openTablesLayoutClick");
            }
        }
        #endregion
    }
}
