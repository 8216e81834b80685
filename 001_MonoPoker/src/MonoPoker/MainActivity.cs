/*
 * Holds the state of the app's main screen as fields of a partial activity class. The IntentFilter
 * attribute makes the activity match intents carrying the "com.talrodor.cashApp.MESSAGE" action in
 * the default category. The class also implements ToolTipsManager.ITipListener and
 * View.IOnClickListener, so it can be passed directly as a tooltip listener or click listener.
 * Every member of the partial class shares these fields: view references, list adapters, popup
 * windows, cancellation sources, settings check boxes and a few lists and flags. Static fields are
 * shared by every instance of the activity in the process, so they outlive any single instance.
 */
using Android.Animation;
using Android.App;
using Android.Arch.Lifecycle;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.Constraints;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Telephony;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Com.Tomergoldst.Tooltips;
using CounterTextView;
using Firebase.Analytics;
using Java.Lang;
using Android.Support.V4.Widget;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Fragments;
using MonoPoker.Helpers;
using MonoPoker.Receivers;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using MonoPoker.Utilities;
using Xamarin.Essentials;

using TrophyList = MTTrophy.TrophyList;

using AsyncTask = Android.OS.AsyncTask;

namespace MonoPoker
{
    [IntentFilter(new[] { "com.talrodor.cashApp.MESSAGE" }, Categories = new[] { Intent.CategoryDefault })]
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, View.IOnClickListener
    {
        // Compile-time constant, so its value 12000 is copied into each place that uses it rather
        // than read from the field.
        const int REQUEST_ReadPhoneState = 12000;
        private RelativeLayout supportView;
        // Public auto-property, so code outside the activity can read it and also replace the
        // list.
        public PrivateTableList privateTablesList { get; set; }
        private ProgressDialog pdProgress;
        private readonly LeaderBoardTournament leaderBoardTournament;
        private FirebaseAnalytics mFirebaseAnalytics;
        private ImageView imgCashier;

        private Button imghelp;

        // Fields without an initializer start at the CLR default, so all four toggles begin at 0.
        private int toggleFreeRoll;
        private int toggleCash;
        private int toggleLeaderBoard;
        private int toggleTourney;

        // Public and set to false at construction, so other classes can read or change it
        // directly.
        public bool isimghelpclicked = false;
        // Internal, so these two holders can be reached from anywhere in the same assembly but not
        // from other assemblies.
        internal LinearLayout LobbyPopUpHolder;
        internal LinearLayout ExitPopupHolderTop;
        private LinearLayout MainPopUpHolder;
        private LinearLayout SubPopUpHolder;
        private LinearLayout PopUpHolderTop;
        private LinearLayout LLconvertHeader;
        private LinearLayout LLContentRealToVIP;
        private LinearLayout LLContentVIPToReal;
        private LinearLayout AccountInfoNewHeader;
        private LinearLayout LLInnerContentVIPToReal;
        private readonly RelativeLayout RLFormWrapper;
        private AppflyerBroadcastReceiver receiver;
        private IntentFilter intentfilter;
        private RelativeLayout LLPopUpOuter;
        private TextView txtChipAmount;

        private LinearLayout LLPleaseWaitLobbyTermsAndCondition;

        private TextView tvFreeRollGame1, tvFreeRollGame2, tvFreeRollGameHoldem, tvCashGame2, tvCashGameHoldem;
        private TextView tvCash5CardPLO;
        private TextView tvCashGameSprint, tvFreeRollGameSprint, tvTourney;
        private TextView tvTourneyFeatured, tvTourneyFreeroll, tvTourneyGuaranteed;
        private TextView tvTourneySatellite, tvMyTicket;
        private TextView txtRealChipsCount;
        private EditText txtAmount;
        private ProgressBar pcUserAccount;
        private EditText edtPanCardNumber;

        private TextView tvFreeRollCP, tvCashlCP;
        private LinearLayout LLOpenTableWrapper, llPleaseWaitUserAccount, llLeaderBoardInner;

        // The single public modifier applies to all four declarators, so every one of these
        // layouts is visible outside the class.
        public LinearLayout LLPleaseWaitLobby, LLPleaseWaitLobbyLeaderBoardAndContest,
            LLPleaseWaitLobbyGeoLocation, llOk;

        private ProgressBar ProgressBarWait;
        private LinearLayout SubPopUpHolde;
        private LinearLayout ReconnectionHolderTop;
        // Timer refers to System.Timers.Timer through the using alias, because System.Threading
        // and System.Timers both define a Timer type and the plain name would be ambiguous.
        private Timer badBeatJackPotTimer;
        // Qualified from global:: so the name resolves to the Android widget type, not to a
        // PopupWindow type that could be reached through the MonoPoker namespaces. Both popup
        // fields start out null.
        private global::Android.Widget.PopupWindow popupWindowPokerWallet = null;
        private global::Android.Widget.PopupWindow popupFinalTablePreview = null;
        internal CommonPopupWindow buyInFormPopUps;
        private PrivateTableLobbyPopUp privateTableLobbyPopUp;

        private TextView txt_my_trophy_Inner;
        private Dialog dialogVipHistory;
        private Dialog DialogMultiRunPopup;

        // Public delegate field that starts null, so callers must check it or use ?.Invoke before
        // calling it with the bool argument.
        public Action<bool> actionUpdateMultiRoomPopUp;

        private LinearLayout llCashinner, llFreeRollinner, LLRightPleaseWaitLobby,
            PopUpHolderRight, llTourneyInner, llNoTableMessage, llLobby;

        private TextView txtFreeRollOuter, txtCashOuter, txtTourneyOuter, txtSNGOuter, txtPrivateTable,
            txtLeaderBoard, txtBankingOuter, txtAccountSummaryOuter, txtMystatsOuter,
            txtContactUs, txtLogout, txtReferFriend, txtSettings,
            txtOuterUserName, btnRedeem;

        private ListView RoomsListView, tourneyRoomsListView, ConfigListView;

        private ConfigRoomAdapter configAdapter = null;

        private RoomsAdapter roomAdapter = null;
        private TourneyRoomAdapter tourneyRoomAdapter = null;
        // Static, so the cached room list is shared by every MainActivity instance and keeps its
        // contents when the activity is recreated in the same process.
        private static List<Game> _RoomsList = null;
        // Also static and null at start, so the same sharing and null check apply to the tourney
        // room list.
        private static List<TourneyTableEntityList.Game> _TourneyRoomsList = null;
        public bool isMyLobbyVisible;

        private List<LinearLayout> rlPlayerList;

        private NavigationPanelState currentPanelState;
        private ScrollView NavigationScrollView;

        private View vwPopUpCC;

        // Public and null until something assigns it, so outside code that reads it has to handle
        // null.
        public List<RoomDetailEntity> _RoomsDetailCollection = null;

        private int deviceDpi;

        private TextView txtPromotionsOuter, txtHeaderPromotions;

        private WebView Promotion_webview;
        private ImageView imgPromotionClose;
        private List<Promotion> promotions;
        // A separate CancellationTokenSource per kind of work means cancelling one, for example
        // the room list, leaves the tokens handed out by the others untouched. Each one starts as
        // null.
        private CancellationTokenSource roomListTokenSource = null;

        // Internal, unlike its neighbours, so other classes in the assembly can reach this source.
        internal CancellationTokenSource tokenSource = null;
        private CancellationTokenSource leaderboardSource = null;
        private CancellationTokenSource featuredTabSource = null;

        internal WebView LeaderBoard_webview;
        internal ImageView imgLeaderBoardClose;

        // Eight typeface slots declared together, all null until assigned.
        private Typeface typefaceOswald, typefaceAvantiBold, typefacePaddington,
            typefacePaddingtonBold, typefaceCalibri, typefaceCards, typefacenunitosanssemibold, typefacenunitosansregular;

        private bool chipConvertRealTovip = false;
        private bool OffRealToVip = false;
        ISharedPreferences prefs;

        // Protected and static, so one WebView reference is shared by every instance and by
        // derived classes, and it lives as long as the type rather than the activity.
        protected static WebView webView = null;
        // Only font20 has an explicit initializer, but the other four also start at 0 by default,
        // so all five sizes are 0 until assigned.
        private int font14, font12, font16, font18, font20 = 0;

        private PrivateTableAdapter privateTableAdapter;
        private ListView privateTableListView;
        // Both buttons are given an explicit null in one declaration, which is also their default.
        private AppCompatButton imgAlertButtonCreate = null, imgAlertButtonJoin = null;
        public EditFeildWithSoftKeyEvent txtPrivateTablePin;
        private TextView txtNoPrivateTableFound;

        private LinearLayout LLPleaseWaitLobbyPrivateTable;
        // Public flag, false until set.
        public bool isPrivateTableRowClick;
        private View privateTablesPopUpView;

        private TextView txtGameSettings, txtSettingsHandStrength, txtSettingsGameSound,
            txtSettingsHideEmptyTables, txtSettingsHideFullTables, txtSettingsAutoMuck, txtSettingsAutoPostBB,
            txtSettingsVibration, txtSettingsSeatPreferences, txtSettingFourColorDeck;

        private LinearLayout pnlGameSettings, pnlAnimationSettings, pnlThemeSettings, pnlPasswordSettings;

        private ImageView imgGameSettings, imgThemeSettings, imgCardTheme,
            imageViewTableArrow, imageViewTableBackgroundArrow;

        private RelativeLayout rlGameSettings, rlThemeSettings, rlCardSettings, rlSettingsHandStrength,
            rlSettingsGameSound, rlSettingsHideEmptyTables,
            rlSettingsHideFullTables, rlSettingsAutoMuck, rlSettingsAutoPostBB, rlSettingsVibration,
            rlFourColorDeck, rlAnimationSettings, rlTableSettings,
            relativeLayoutTableBackground, relativeLayoutCardBackground, rlCardSetting;

        private CheckBox chkSettingHandStrength, chkSettingGameSound, chkSettingHideEmptyTables,
            chkSettingHideFullTables, chkSettingAutoMuck, chkSettingAutoPostBB, chkSettingVibration,
            chkSettingFourColorDeck;

        private RelativeLayout rlGameSettingsSeatPreferences;

        private ImageView imgGameSettings_SeatPreferences, imgArrow_right, imgArrow_left, imgAnimationSettings,
            imgRequestSettings, imgBetOptions;

        private RelativeLayout rlSeatPerferenceHolder;
        private LinearLayout pnlSeatPreferenceSettings;

        private CheckBox chbDisableSeatPref;

        private ScrollView Settings_ScrollView;

        private CheckBox chkSendItemAnimation, chkEmojiAnimation;

        private RelativeLayout rlEmojiAnimation, rlSendItemAnimation, rlBetOptions, rlRequestSettings;

        private TextView txtSendItemAnimation, txtEmojiAnimation, txtAnimationSettings,
            txtBetOptions, txtRequestSettings, txtCardsText, txtTableText;
        private FrameLayout flBetOptions;
        private SettingBetOptions settingBetOptions;

        private TableSetttingFragment tableSetttingFragment;

        // Handler with no initializer, so it is null until created.
        Handler objH;

        // Written as global::System.Action so that no other Action type reached through the
        // imported namespaces can be picked instead.
        private global::System.Action objAction;
        private FrameLayout frameLayoutTableBackground, frameLayoutCardBackground;
        private RelativeLayout relativeLayoutRequestEmailHandHistory;
        private FrameLayout frameLayoutEmailHandHistory;

        //Responsible Gaming
        private RelativeLayout rlResponsibleGaming;
        private TextView tvResponsibleGaming;

        private RadioButton radioButton_SortByBlinds, radioButton_SortByPlayers,
            radioButton_SortByBuyIn;
        private ImageView LobbyFilterCloseImage, LobbyFilterSngCloseImage, LobbyFilterTourneyCloseImage;
        private FloatingActionButton fbFilter, fbView;
        private CheckBox chk2Max, chk4Max, chk6Max, chk8Max, chk9Max;
        private RadioButton chkAsc_cash, chkDes_cash;
        private TextView txtLobbyFilterReset, txtLobbyFilterErrorText;
        private Button btnApply;

        // Filters SNG
        private CheckBox chkSngRegistering;
        private CheckBox chkSng2Max;
        private CheckBox chkSng4Max;
        private CheckBox chkSng6Max;
        private CheckBox chkSng9Max;
        private Button btnSngApply;

        private Button btnTourneyApply;
        private TextView txtLobbyFilterSngErrorText;
        private TextView txtLobbyFilterSngReset;

        private RadioButton radiobtnlobbyFilterTourney_Asc;
        private RadioButton radiobtnlobbyFilterTourney_Desc;
        private TextView txtLobbyTourneyFilterReset;
        private CheckBox chklobbyFilterTourney_Hide;

        private SMSReceiver smsReceiver;

        #region Contest

        private ImageView imgcontest;
        private ProgressBar progressContestBtn;
        private RelativeLayout rlContestPopupContent;
        private RelativeLayout rlContest;
        private LinearLayout ContestPopUpRCH;
        private LinearLayout contestopenarrow;

        private List<ContestLobbyHeaderModel> contestList;

        // Private bool that starts false.
        private bool flag;

        private Button btnContestCount;

        // Both strings start as string.Empty rather than null, so string methods can be called on
        // them before any assignment.
        private string contestIdTag = string.Empty, RoomName = string.Empty;

        #endregion Contest

        private ImageView btnadda52_advantage;
        private ObjectAnimator anim;
        private LinearLayout lladvantage;

        #region Rabbit Hunt

        private RelativeLayout rlRabbitHunt;
        private TextView txtRabbitHunt, txtEarnRabbit, txtRabbitBalance, txtValidateUserName, txtValidateRabbitAmount;
        private ImageView imgRabbitHunt;
        private LinearLayout pnlRabbitHunt;
        private LinearLayout TransferInfoPopUpRCH;
        private LinearLayout opentablearrow;
        private RelativeLayout rlRabbitContentHolder;
        private RelativeLayout rlTransferRabbitPopupContent;
        private Button btnRabbitTransfer;
        private EditText txtRabbitTransferAmount;
        private EditText txtRabbitUserName;

        // Starts false.
        private bool disabledStateFlag;
        private RabbitData rabbitData;

        #endregion Rabbit Hunt

        private TextView txtHowToPlay, txtKhelJaao, txvTutorial;
        private LinearLayout llFooter;

        //Emailhandhistory
        private RelativeLayout rlEmailHandHistorySettings, rlEmailHandHistory, fromdaterl, todaterl;

        private ImageView imgArrow_EmailHandHistory;
        private RadioButton cashgamerdb, lasthandrdb, fromdaterdb, lasttournamentrdb, lastsngrdb;
        private Spinner spinnerEmailHandHistory;
        private EditText lasttournamentedittext, lastsngedittext;
        private TextView fromedittext, toedittext, txtErrorMsg;
        private RadioGroup radiogroupehh;
        // Fully qualified to pin the Android widget Button type.
        private global::Android.Widget.Button submit;
        private LinearLayout llPleaseWaitEmail;
        private ProgressBar pcemail;
        private LinearLayout llPleaseWaitAccount;
        private ProgressBar pcAccount;

        private ImageView tabletheme;

        private RelativeLayout rlTableBG;
        private RelativeLayout rlHdPopUpContent, PopUpContentHolder, rltablepopup;
        private LinearLayout PopUpRightContentHolder, llBG, llTablecolor, llClassic, ll4Color,
            llFullGloss;

        private RadioButton rbClassic, rbFullColorGloss, rb4Color;
        private Button btnThemeApply, btnTableThemeApply;
        private ImageView btnbackcardBG1icon, btnbackcardBG2icon, btnbackcardBG3icon, btnbackcardBG4icon;

        private TextView txtCardThemeText, txtFinalTable, txtTableHeading, txtBGHeading, txtTableTopHeading,
            txtThemeSettings;

        private CheckBox chkFinalTable;



        private TextView textAdminMessage;
        private RelativeLayout UserAdminmsgPopUpHolder;


        #region Responsible Gaming

        private ResponsibleGamingPopup responsibleGamingPopup;
        // Holds the four-character text "null", not a null reference. A check such as
        // responsibleGamingTab == null is therefore false from the start, while comparing it with
        // the string "null" is true.
        public string responsibleGamingTab = "null";

        #endregion Responsible Gaming

        private LinearLayout holdemplushowtoplayLL;

        //watch video means learn R+R
        private TextView txvWatchHoldemPlus;
        private TextView txvlearnholdemplus;

        // Explicitly false, the same as its default.
        bool isReconnectionPopup = false;

        // Starts as an empty string, so it is never null before the first assignment.
        string token = string.Empty;
        // No initializer, so it stays null until a source is created, and cancelling through it
        // needs a null check.
        CancellationTokenSource cancellationTokenVIPtoRealConv;

        // Public and null until an adapter is assigned.
        public MultiRoomPopUpAdapter multiRoomPopUpAdapter = null;
        // A colon padded with runs of spaces on each side, kept as one shared public string.
        public string spaceVipToReal = "           :           ";
        private LinearLayout llTourneyBonusPtxn, llAccountSummaryTourneyBnsAfrCalTds;
        private View viewTourneyBonusPtxn, viewTourneyBonusAfrCalTds;
        private TextView txtHeaderPtxn, txtlblAvailableBlncToConvertPTrn, txtAmountBalanceToConvertPTrn,
            txtlblWithdrawablePTrn, txtWithdrawablePTrn, txtlblInstantBonusPTrn, txtInstantBonusPTrn,
            txtlblTourneyBonusPTrn, txtTourneyBonusPTrn,
            txtEnterAmountPTrn, txtlblTDSDeductedPTrn, txtlblChipsToBeCreditedPTrn,
            txtlblWithdrawableToBeCreditedPTrn, txtWithdrawableToBeCreditedPTrn,
            txtlblInstantBonusToBeCreditedPTrn, txtInstantBonusToBeCreditedPTrn,
            txtlblTourneyBonusToBeCreditedPTrn, txtTourneyBonusToBeCreditedPTrn,
            txtProceedConfirmation, txtRealChipsBalance, imgrealtovipVipHistory, imgConvertChipRealVIP;

        private RelativeLayout rlAccountSummary;
        private TextView txtWinningHeading_Old;
        private DownloadBitmap downloadBitmap;
        private TextViewCounter countDownTV;
        private ToolTipsManager _toolTipsManager;
        private ToolTip.Builder builder;
        private ScrollView ScrollViewVipToReal;
        private ConstraintLayout CLContentVIPToReal;
        // Both amounts start empty, not null.
        string signupAmount = string.Empty, signupBonus = string.Empty;
        // Starts false.
        private bool isSavedInstanceCalled;
        private LinearLayout lltourneylobbysubheader, lobbytourneyfooter;
        private TextView tvshowmore;
        private ImageView imgbtnPreviousTdsLiabilities, imgbtnPreviousNonTaxedWinnings;
        // Null until a list is created, so adding to it requires an instance first.
        private List<TextView> listOfDynamicTvLeaderBoardAndContest;
        // Unlike the string fields above it, panelId has no initializer and starts null.
        string panelId;
        private ReferFriendPopup referpopwindow;
        private TermAndConditionPopup termAndConditionPopup;
        private TextView lblRealAmt, lblRealAmtSep, txtRealAmt;

        private ImageView imgbtnBoosterBonusSingleWallet, imgbtnTourneyBonusSingleWallet, imgbtnInstantBonusSingleWallet;

        // Fully qualified because both Android.App and Android.Support.V7.App are imported and
        // both contain an AlertDialog type.
        private Android.Support.V7.App.AlertDialog appClosingdialog;
        #region Seat Changing Popup
        private View vwSeatPrefPopUp;
        // Seat counts in descending order. With currentTableIndex at its default of 0,
        // TableSizeList[0] is 9, which matches the starting currentTableSize of 9. Stepping the
        // index to 2 would give 6.
        List<int> TableSizeList = new List<int> { 9, 8, 6, 4, 2 };
        int currentTableIndex;
        // Starts at 9, the first entry of TableSizeList, so the index and the size agree from the
        // start.
        int currentTableSize = 9;
        // Starts false.
        private bool MoveForward;
        #endregion
        private EmailHandHistoryFragment emailHandHistoryFragment;

        // Maps 13 keys, each matching the name of a menu TextView field, to a bool. Four of them
        // are true (txtFreeRollOuter, txtCashOuter, txtTourneyOuter, txtLeaderBoard) and nine are
        // false. The field is readonly, but only the reference is fixed, so entries can still be
        // added or changed. A duplicate key in this initializer would throw ArgumentException when
        // the activity is constructed. Using the indexer with an absent key throws
        // KeyNotFoundException, while TryGetValue returns false instead.
        private readonly Dictionary<string, bool> gameTypeList = new Dictionary<string, bool>
        {
            { "txtFreeRollOuter",true },
            { "txtCashOuter",true },
            { "txtSNGOuter",false },
            { "txtTourneyOuter",true },
            { "txtBankingOuter",false },
            { "txtSettings",false },
            { "txtAccountSummaryOuter",false },
            { "txtContactUs",false },
            { "txtReferFriend",false },
            { "txtLogout",false },
            { "txtPromotionsOuter",false },
            { "txtLeaderBoard",true },
            { "txtPrivateTable",false }
        };

        // Parameterless constructor that does nothing; the field initializers above still run when
        // an instance is created this way.
        public MainActivity()
        {
        }

        // Xamarin.Android calls this constructor when it wraps an existing Java object. It passes
        // the handle and the ownership mode straight to the base class.
        public MainActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Public property, so outside code can both read and replace the counter model.
        public CounterTextViewModel counterTextViewModel { get; set; }

        // Static, so a single NetworkEntity is shared across all instances of the activity.
        private static NetworkEntity networkEntity;

        // A second Handler field, separate from objH.
        Handler handler;

        // Null until a row click entity is assigned.
        private RowClickEntity rowClickEntity;
        // TrophyList is the MTTrophy.TrophyList type named through the using alias at the top of
        // the file.
        private TrophyList trophyListFragment;

        #region Setting Background ImageSetter

        // Two temporary settings slots, both null until set.
        private CardSettings tempCardSettings;
        private BackCardSettings tempBackCardSettings;

        #endregion Setting Background ImageSetter

    }
}
