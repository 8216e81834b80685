/*
 * Declares the state of a support-library Fragment that is registered with Android under a fixed
 * Java class name and implements SeekBar's change-listener interface. Nearly every field is a
 * reference to a view, font, popup, animator, progress bar, drawable or helper, and stays null
 * until assigned. The only fields given values at construction are the model, the two cancellation
 * sources, two lists, one message string, and a few flags, counters and an id. The string
 * constants are fixed at compile time, and two static fields are shared by every instance. Because
 * the class is partial, every member of GameFragment can read and write all of this state.
 */
#region namespace
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.Constraints;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Webkit;
using Microsoft.AppCenter.Analytics;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Poker.Priridor.common;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using Android.Support.V7.Widget;
using Android.Transitions;
using Button = Android.Widget.Button;
using CheckBox = Android.Widget.CheckBox;
using Fragment = Android.Support.V4.App.Fragment;
using Fragment1 = Android.Support.V4.App.Fragment;
using GridView = Android.Widget.GridView;
using HorizontalScrollview = Android.Widget.HorizontalScrollView;
using ListView = Android.Widget.ListView;
using Microsoft.AppCenter.Crashes;
using Newtonsoft.Json.Serialization;
using CounterTextView;
using Android.Provider;

#endregion namespace

namespace MonoPoker.Fragments
{
    /// <summary>
    /// All Game Play Design
    /// </summary>
    [Register("MonoPoker.Fragments.GameFragment")]
    public partial class GameFragment : Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region  Variable  Declaration

        #region Theme variables

        /// <summary>
        /// Public and writable, so any code holding the fragment can change it; it has no
        /// initializer and starts null.
        /// </summary>
        public string ROOMNAME;
        /// <summary>
        /// A compile-time constant prefixed with the class name; as a const it is implicitly static
        /// and inlined wherever it is used.
        /// </summary>
        const string KEY_CONTENT = "GameFragment:Content";
        /// <summary>
        /// Public View reference with no initializer, so dereferencing it before it is assigned
        /// throws a NullReferenceException.
        /// </summary>
        public View v;
        /// <summary>
        /// Its initializer runs before the base Fragment constructor, as C# field initializers do,
        /// so the model is never null on a newly built fragment; being public and not readonly, it
        /// can still be replaced later.
        /// </summary>
        public GameModel CurrentViewModel = new GameModel();
        private bool IsTurnAudioPlayed;
        /// <summary>
        /// No access modifier, so this field is private; it starts null.
        /// </summary>
        FragmentActivity mActivity;
        /// <summary>
        /// Each fragment gets its own source at construction. A CancellationTokenSource cannot be
        /// un-cancelled, so after Cancel its tokens stay cancelled and new work needs a new source
        /// stored here.
        /// </summary>
        private CancellationTokenSource tokenSource = new CancellationTokenSource();
        /// <summary>
        /// An independent second source, so cancelling one does not cancel tokens taken from the
        /// other.
        /// </summary>
        private CancellationTokenSource tokenSourceCard = new CancellationTokenSource();
        

        //Sub Pop-up 
        private CommonPopupWindow buyInFormPopUp;
        //Fonts
        Typeface typefaceCalibri, typefaceOswald, typefaceCards, typefaceNunito, typefaceNunitoBold, typefaceNunitoSemibold, typefacePaddington;

        #region booleanVariable

        private bool rabbitModeOn;
        /// <summary>
        /// Android MediaPlayer reference with no initializer; it is null until a player is
        /// assigned.
        /// </summary>
        private MediaPlayer mediaPlayer;
        private bool isFreeRoll;
        /// <summary>
        /// Static, so every GameFragment instance in the process shares one count, which starts at
        /// zero and is not reset when a new fragment is created.
        /// </summary>
        public static int themeloadcount;
        /// <summary>
        /// Per-instance flag that starts false for each new fragment, unlike the shared static
        /// count above it.
        /// </summary>
        public bool isThemeLoaded;
        #endregion

        //Theme Hand showdown
        private Button btnSummary_LastHand, btnDetails_LastHand, btnClose_LastHand, btnWinnerShowBothCard;
        private TextView lblMycards_LastHand, lblCommunityCard_LastHand, lblTotalPot_LastHand, txtTotalPot_LastHand;
        private LinearLayout llMiddleContainer_lasthand, llSummaryLastHand, llDetailsLastHand;
        //Theme Normal
        private TextView tableCard1_LastHand_value, tableCard1_LastHand_suit, tableCard2_LastHand_value, tableCard2_LastHand_suit, tableCard3_LastHand_value, tableCard3_LastHand_suit,
            tableCard4_LastHand_value, tableCard4_LastHand_suit, tableCard5_LastHand_value, tableCard5_LastHand_suit, tableCard6_LastHand_value, tableCard6_LastHand_suit,
            tableCard7_LastHand_value, tableCard7_LastHand_suit, tableCard8_LastHand_value, tableCard8_LastHand_suit, tableCard9_LastHand_value, tableCard9_LastHand_suit,
            tableCard10_LastHand_value, tableCard10_LastHand_suit;
        /// <summary>
        /// Value and suit TextViews for five numbered slots; the myCard1 to myCard5 holders are
        /// declared a few lines below.
        /// </summary>
        private TextView myCard1_value, myCard2_value, myCard3_value, myCard4_value, myCard5_value,
                            myCard1_suit, myCard2_suit, myCard3_suit, myCard4_suit, myCard5_suit, txtDealerChat_LastHand;
        private TableLayout tbl_winnerLastHand;
        private RelativeLayout myCard1, myCard2, myCard3, myCard4, myCard5;
        /// <summary>
        /// Ten numbered holders that match the ten value/suit TextView pairs declared above them.
        /// </summary>
        private RelativeLayout tableCard1_LastHand, tableCard2_LastHand, tableCard3_LastHand, tableCard4_LastHand, tableCard5_LastHand,
            tableCard6_LastHand, tableCard7_LastHand, tableCard8_LastHand, tableCard9_LastHand, tableCard10_LastHand;
        /// <summary>
        /// Two containers, named for the first five and the last five of the ten slots above.
        /// </summary>
        private LinearLayout llFirst5CommunityCard, llLast5communitycard;
        //Theme Holdem Plus

        private LinearLayout llHoldempluscommunitycard, ll4and5communitycard, ll6and7communitycard;

        /// <summary>
        /// Seven value/suit pairs for the Holdem Plus layout, compared with ten in the normal set;
        /// the next declaration holds their seven numbered holders.
        /// </summary>
        private TextView tableCard1_LastHand_value_holdemplus, tableCard1_LastHand_suit_holdemplus, tableCard2_LastHand_value_holdemplus, tableCard2_LastHand_suit_holdemplus, tableCard3_LastHand_value_holdemplus, tableCard3_LastHand_suit_holdemplus,
                        tableCard4_LastHand_value_holdemplus, tableCard4_LastHand_suit_holdemplus, tableCard5_LastHand_value_holdemplus, tableCard5_LastHand_suit_holdemplus, tableCard6_LastHand_value_holdemplus, tableCard6_LastHand_suit_holdemplus,
                        tableCard7_LastHand_value_holdemplus, tableCard7_LastHand_suit_holdemplus;
        private RelativeLayout tableCard1_LastHand_holdemplus, tableCard2_LastHand_holdemplus, tableCard3_LastHand_holdemplus, tableCard4_LastHand_holdemplus, tableCard5_LastHand_holdemplus, tableCard6_LastHand_holdemplus,
                                    tableCard7_LastHand_holdemplus;


        private Button btnAchievement;
        private Button btnContest, btnJoinTable;

        private View contest_gamearea_popup;
        public LinearLayout LLPleaseWaitLobbyLeaderBoardAndContest;
        private LinearLayout LLPleaseWaitContestPopup;
        private RelativeLayout RLContestBtn, RLJoinTablebtn;
        private ProgressBar ContestProgressBarLoader, contestbtnProgress, joinTablePb;
        /// <summary>
        /// Android WebView reference with no initializer, so it is null until assigned.
        /// </summary>
        private WebView LeaderBoard_webview;
        private ImageView imgLeaderBoardClose;

        //SeatOptionpopup
        

        private SeatOptionPopup popwindow;
        private ElrorioRecognitionPopup elrorioRecognitionPopup;
        private NotesPopup notesPopup;

        private ScrollView scrollViewDealer;
        private LinearLayout footerBasic;
        private LinearLayout footeruserturn;
        private LinearLayout llPostBB, LLPotWrapper;
        private LinearLayout footerSlider;
        private LinearLayout LLTotalPotOuter;
        private LinearLayout HdPopUpRightContentHolder;

        /// <summary>
        /// Fields with no access modifier, such as these, are private by default in C#.
        /// </summary>
        LinearLayout llGameDiscardedCard, llKeypad;
        LinearLayout llPostBBContainer;
        LinearLayout layoutBountyCounter;
        LinearLayout layoutBountyCount;
        LinearLayout layoutBountyAmount;
        LinearLayout llMoneyBag;
        LinearLayout LLFooterGameWrap;


        LinearLayout llHdPopUpContent;

        FrameLayout llCardWrapper;

        #region checkbox and button variable
        /// <summary>
        /// The CheckBox alias at the top of the file resolves these six fields to
        /// Android.Widget.CheckBox.
        /// </summary>
        private CheckBox chkPostBB, chkCheck, chkCallAny, chkCheckFold, chkFold, chkCall;
        private CheckBox chbDisplayHandStrength, chbMuteSound, chbVibrate, chbAutoMuckHand;
        /// <summary>
        /// The Button alias at the top resolves these fields to Android.Widget.Button.
        /// </summary>
        private Button btnCall, btnFold, btnRaise, btnImBack, btnFinalAddOn, btnDiscard, btnMoneyBag,
            btnJoinWaitlist, btnPlay, btnClose;
        private LinearLayout btnSitoutAllTable, btnMTT, btnLobby, btnMenu, imgDealerChat, btnPreviousHand, btnSetting;
        /// <summary>
        /// The fragment implements SeekBar.IOnSeekBarChangeListener, so it can be passed as this
        /// bar's change listener and receive its progress and tracking callbacks.
        /// </summary>
        private SeekBar seekBarAllin;
        private Button btnSitoutAllTable_img;
        #endregion

        #region Relative Layout variable
        private RelativeLayout BountCounterVirtualClickListner;

        private RelativeLayout RLGameAreaBg;
        /// <summary>
        /// Five separate RelativeLayout fields declared in one statement; each starts null.
        /// </summary>
        private RelativeLayout HdPopUpContentHolder, PopUpContentHolder, BuyInPopUpHolder, FullPopUpContentHolder, BreakTimePopUpContentHolder;
        private RelativeLayout footerBasicOuter;
        private RelativeLayout rlSelfTimer;
        private RelativeLayout SubPopUpHolder, NotificationHolderTop, ReconnectionHolderTop;
        private RelativeLayout LLDiscardContainer, RLDiscardTimerCircle;
        private RelativeLayout MttPopUpHolder;
        private RelativeLayout llSettingHolder;

        #endregion Relative Layout variable

        #region TextView variable
        /// <summary>
        /// One declaration, seven independent TextView fields; assigning one leaves the others
        /// untouched.
        /// </summary>
        private TextView txtBountyAmount, txtBountyCount, txtTimerBank, txtUserChips, txtHandStrength,
            txtTotalPot, lblTotalPot;
        private TextView txtDealerChat, textviewStatus, txtRankName;
        private TextView imgAllin;
        private TextView txtFtHalf, txtFtQtr, txtFtPot;
        private TextView btnHdNextRoom, btnHdPreferences, btnHdGameInfo, btnHdExitRoom, btnHdTopUp, txtHdStats;

        // Text View Blind 
        private TextView txtCurrentSmallBlind, txtCurrentBigBlind, txtCurrentAnte;
        private TextView txtNextSmallBlind, txtNextBigblind, txtNextAnte;
        private TextView txtBlindMinLeft, txtBlindSecLeft;

        //TextView variable --------------Rebuy--------------------
        private Button btnRabbitHunt;
        private TextView txtMyMoney;
        // Discarded Card
        private TextView txtLabelDiscardedCard, txtDiscardTimer, txtPostBBMessageInNextHand, txtDiscardedCardFace, txtDiscardedCardSuit;
        // Next Blind
        private TextView txtNextBlind;
        // Keypad
        private TextView txtKeypadEntry;
        /// <summary>
        /// Keypad keys are declared three per statement (1-2-3, 4-5-6, 7-8-9, then zero, OK and
        /// decimal); txtKeypadEntry above is kept apart from the keys.
        /// </summary>
        private TextView txtKeypadOne, txtKeypadTwo, txtKeypadThree;
        private TextView txtKeypadFour, txtKeypadFive, txtKeypadSix;
        private TextView txtKeypadSeven, txtKeypadEight, txtKeypadNine;
        private TextView txtKeypadZero, txtKeypadOk, txtKeypadDecimal;

        private ImageView imgMinus, imgPlus;
        private ImageView imageDealer;
        //Chat Icon Animation
        private ImageView imgTopUpNotification, imgKeypadOk, imgKeypadBack;
        // Alert Content Holder
        private TextView txtAlertMessage, imgAlertClose;
        /// Count Down Timer
        private CounterTextView.TextViewCounter countDownTV;
        #endregion TextView variable

        //Confluence Add-on: Game Area: Window/screen
        #region table collapse card variable
        /// Table collapse card holder

        private RelativeLayout rlTableCard1, rlTableCard2, rlTableCard3, rlTableCard4, rlTableCard5, rlMultiRunCard1, rlMultiRunCard2, rlMultiRunCard3, rlMultiRunCard4, rlMultiRunCard5;
        /// <summary>
        /// Three footer card holders; each has a Face, a Suit and a SuitBig TextView in the groups
        /// below.
        /// </summary>
        private RelativeLayout btnFooterCard1, btnFooterCard2, btnFooterCard3;
        private RelativeLayout rl_DiscardedCardBg, footerListViewModification;
        #endregion

        #region Textview carvariable
        /// <summary>
        /// Each card slot uses three TextViews (Face, Suit and SuitBig), declared in three parallel
        /// groups. Every group covers five table slots, five multi-run slots and three footer
        /// slots.
        /// </summary>
        private TextView tableCard1Face, tableCard2Face, tableCard3Face, tableCard4Face, tableCard5Face;
        private TextView txtMultiRunCard1Face, txtMultiRunCard2Face, txtMultiRunCard3Face, txtMultiRunCard4Face, txtMultiRunCard5Face, btnFooterCard1Face, btnFooterCard2Face, btnFooterCard3Face;

        private TextView tableCard1Suit, tableCard2Suit, tableCard3Suit, tableCard4Suit, tableCard5Suit;
        private TextView txtMultiRunCard1Suit, txtMultiRunCard2Suit, txtMultiRunCard3Suit, txtMultiRunCard4Suit, txtMultiRunCard5Suit, btnFooterCard1Suit, btnFooterCard2Suit, btnFooterCard3Suit;

        private TextView tableCard1SuitBig, tableCard2SuitBig, tableCard3SuitBig, tableCard4SuitBig, tableCard5SuitBig;
        private TextView txtMultiRunCard1SuitBig, txtMultiRunCard2SuitBig, txtMultiRunCard3SuitBig, txtMultiRunCard4SuitBig, txtMultiRunCard5SuitBig, btnFooterCard1SuitBig, btnFooterCard2SuitBig, btnFooterCard3SuitBig;
        /// <summary>
        /// Only the big suit of the discarded card is declared here; its face and suit TextViews
        /// are with the other discarded-card views above.
        /// </summary>
        private TextView txtDiscardedCardSuitBig;

        // Table card Holdem Plus

        private RelativeLayout rlTableCardHP1, rlTableCardHP2, rlTableCardHP3;
        /// <summary>
        /// Holdem Plus uses three table slots, each with the same Face, Suit and SuitBig set as the
        /// normal slots.
        /// </summary>
        private TextView tableCardHP1Face, tableCardHP2Face, tableCardHP3Face;
        private TextView tableCardHP1Suit, tableCardHP2Suit, tableCardHP3Suit;
        private TextView tableCardHP1SuitBig, tableCardHP2SuitBig, tableCardHP3SuitBig;
        #endregion

        #region Layout variable

        /// <summary>
        /// Public, so code outside the class can reach this layout directly.
        /// </summary>
        public LinearLayout BBJ;
        private RelativeLayout UserAdminmsgPopUpHolder;

        #region new seat layoutVariable

        private bool isNewResolution;
        private bool isTableFlag;
        FrameLayout RLheaderGameWrap;
        private RelativeLayout rlActiveSeat;
        RelativeLayout RLSeatHolder8;
        private LinearLayout LeftSeatHolderLL;
        private LinearLayout RightSeatHolderLL;
        LinearLayout handcountLL;

        #endregion new seat layoutVariable
        #endregion Layout variable

        #region TextView variable
        //Poker Hand Strength Value text
        private TextView txthandcount;
        #endregion TextView variable
        #region playing time counter background drawable

        // My Turn Player Timer Progress Bar UI update (Red,Green).
        private ProgressBar myTurnTimeProgressGreen, myTurnTimeProgressRed;
        //Seat Player Timer Progress Bar UI update (Red,Green).
        private ProgressBar playerTurnTimerGreen;
        private ProgressBar playerTurnTimerRed;

        /// <summary>
        /// A yellow bar kept separate from the green and red seat timer pair above it.
        /// </summary>
        private ProgressBar pbPlayerTimerYellow;
        #endregion playing time counter background drawable

        #region Array variable, etc.
        //device dpi value for image resolution change on update 
        static int DEVICEDPI;
        //mychips entry value
        private EditText txtOtherAmount;

        //OS.Vibrator variable - This is used for vibrating the phone-A 
        private Vibrator vibrator;

        //Animation variable
        //Table Animation discard icon animation.
        public Animation discardFadeIn;
        /// <summary>
        /// Public and uninitialized, so external code can assign or read this helper, and it is
        /// null until one is assigned.
        /// </summary>
        public AlertBoxForBuyInWarning alertBoxForBuyInWarning;
        #endregion Array variable, etc.
        #endregion  Variable  Declaration

        #region confluence add-on:-Deal making variable
        private ImageView imgSwitchOn, imgSwitchOff;
        private LinearLayout LLDealMakingSwitch;
        /// <summary>
        /// Three public GradientDrawable references; none is created here, so each is null until
        /// assigned.
        /// </summary>
        public GradientDrawable shapeSeatHighlight, fromDrawable, toDrawable;
        private TextView lblToalPlayer, lblAcceptedPlayer;
        public bool isSeatHighAnimation;
        /// <summary>
        /// Private by default and null until a popup view is assigned.
        /// </summary>
        View popupView;
        TextView btnReject, btnAccept;
        private TextView hourTextView;
        private TextView minuteTextView;
        private TextView footerText;
        private TextView totalAmount;
        private ListView dealMakingListView;
        private LinearLayout LLAcceptButton;
        private LinearLayout LLRejectButton;
        #endregion

        private ListView PlayersLV;


        /// <summary>
        /// Seat element name constants. As const fields they are implicitly static, cannot be
        /// assigned at run time, and are identical for every instance.
        /// </summary>
        private const string seatHandCard = "txtcard_back";
        private const string seatUserName = "txtUser";
        private const string seatMoney = "txtCurrentMoney";
        private const string seatTimer= "RLTimerCircle";
        private const string strTimerBank = "txtTimerBank";

        #region increment timebank countdown Timer variables - Fix NCS -372 April 16 2019
        /// <summary>
        /// A seconds label plus a green/red pair, following the same green/red split as the
        /// ProgressBar fields declared earlier.
        /// </summary>
        private const string txtPlayerTimerSeconds = "txtPlayerTimerSeconds";
        private const string PlayerTimerCircleGreen = "pbPlayerTimerGreen";
        private const string PlayerTimerCircleRed = "pbPlayerTimerRed";
        #endregion increment timebank countdown Timer variables

        private const string strSelfTimerBank = "txtSelfTimerBank";
        private const string seatActive = "LLActiveSeatBG";
        private const string sitHereStatus = "txtSeatStatus";
        private const string SeatChips = "txtCurrentChips";
        private const string dealerButton = "imgDealerIcon";
        private const string strSitHere = "rlSitHere";
        //Table Shuffle_Card
        private const string WholeCards = "LLholeCardContainer";
        private const string seatUserAction = "txtUserAction";
        #region SeatEmoji and Addaction Animation Vairables
        /// <summary>
        /// The animation names come in two parallel sets, Elrorio and Seat, and each set has a
        /// flAnim and an imgAnim constant.
        /// </summary>
        private const string llSeatEmoji = "llSendEmoji";
        private const string flAnimElrorio = "flAnimAdda";
        private const string flAnimSeat = "flAnimSeat";
        private const string imgAnimElrorio = "imgAnimAdda";
        private const string imgAnimSeat = "imgAnimSeat";
        #endregion
        private const string txtBBStack = "txtBBStack";

        /// <summary>
        /// Public flag that starts false and can be set from outside the class.
        /// </summary>
        public bool DealMakingTimmerFlag;

        private HandStrength handStrengthOld;
        /// <summary>
        /// An int with no initializer, so it reads 0 until a seat id is stored.
        /// </summary>
        private int dealerSeatId;
        private bool dealerReadyToAssign;

        private ImageView imgDealerAnim;
        private ImageView imgDealerTop;
        private ResponsibleGamingPopup responsibleGamingPopup;

        private ISharedPreferences pref;

        private TextView txtautopostbbmsg;
        /// <summary>
        /// Starts at 0, the int default, until assigned.
        /// </summary>
        private int openingDelay;

        /// <summary>
        /// Private by default; starts at 0.
        /// </summary>
        int LeftCardDisplay;

        private ChallengesCongratsPopUp popChallengesCongrats;

        #region Confluence Add-on:-User Interface Changes (NCS-240)
        /// <summary>
        /// Seven TextViews in one statement: two Min fields, two Sec fields, a heading for each,
        /// and a header timer.
        /// </summary>
        TextView txtDisasterMin1, txtDisasterMin2, txtDisasterSec1, txtDisasterSec2, txtDisasterMinHeading, txtDisasterSecHeading, txtHeaderDisasterTimer;
        private TextView btnTourneyRegister;

        /// <summary>
        /// Two parallel triplets, one for time and one for hands, each made of lbl, sp and
        /// unsuffixed fields.
        /// </summary>
        private TextView txtMoneyBagTimelbl, txtMoneyBagTimesp, txtMoneyBagTime,txtMoneyBagHandslbl,txtMoneyBagHandssp,txtMoneyBagHands;
        #endregion

        #region Confluence Add-on:-User Interface Changes (NCS-NCS-260ï¼‰
        private TextView txtReEntryTimer;
        #endregion
        /// <summary>
        /// ObjectAnimator reference with no initializer; it is null until an animator is assigned.
        /// </summary>
        private ObjectAnimator animContest;

        #region Confluence Add-on:-User Interface-Changes (NCS-274)
        RelativeLayout rlInfoPopUpContent;
        LinearLayout InfoPopUpRightContentHolder;
        private LinearLayout LLPopUpOuter, innerLayout;
        private TextView pokerWallettxv;
        private ImageView infoImageView;
        private TextView TransferChipstxv;

        #endregion

        #region Confluence Add-on:-Challenge (NCS-187)
        TextView txtChallengesTitle;
        Button btnChallengesClaim;
        TextView txtChallengesProgressStatus;
        TextView txtChallengesProgressCount;
        ProgressBar pbChallenges;
        /// <summary>
        /// An ImageButton rather than a TextView or Button, unlike the other challenge fields in
        /// this group.
        /// </summary>
        ImageButton icnchallengesinfo;
        #endregion
        ContestAdapterGameArea contestAdapterGameArea;
        /// <summary>
        /// Explicitly set to 0, which is the same as the int default.
        /// </summary>
        private int animCount=0;
        /// <summary>
        /// Per-instance flag, so each new fragment starts with false whatever an earlier instance
        /// recorded.
        /// </summary>
        bool exitRoomClicked = false;
        /// <summary>
        /// Starts as string.Empty rather than null, so string operations on it before assignment do
        /// not throw.
        /// </summary>
        string topupMsgInsufficientChipsFreeroll = string.Empty;

        #region Resgister and initialize the handler
        // handler to register
        private EventHandler fragmenthandler;
        // handler to initialize
        private EventHandler framehandler;
        #endregion

        /// <summary>
        /// Explicitly false, the bool default; each new fragment starts unlocked.
        /// </summary>
        private bool HandChallengeAnimLock = false;
        HandChallengeToastPopUp handChallengeToastPopUp;
        // Swiped configs of the hand-challenge strip (config ids) and its layout; this table screen swipes none.
        List<(int id, int position)> HandChallengeUserlist = new List<(int id, int position)>();
        View RLHandchallengeSwipe;
        // End handler of the hand-session bonus animation, built by HandSessionAnimationEnd for each claim.
        EventHandler<MonoPoker.Helpers.AnimatorEventArgs> mHandRunAnimationEnd;
        private RelativeLayout.LayoutParams llwholecardcontainerLaparamOld;
        /// <summary>
        /// An Action delegate with no initializer. Invoking it while it is null throws a
        /// NullReferenceException, so each call needs a null check or ?.Invoke().
        /// </summary>
        private Action OnSeatInfoReceived;
        private bool isAnimationRunning;
        SettingsAdapter settingsAdapter;
        /// <summary>
        /// Ten SettingsModel fields in one statement; each starts null.
        /// </summary>
        private SettingsModel rebuyNXSetting, sitoutSetting, sitoutNextHandSetting, autoMuckSetting, autoRebuySetting,
            autoAddonSetting, foldToBetSetting, runItTwiceSetting, leaveSeatSetting, leaveSeatNexthandSetting;
        private GridView settings_Gridview;
        /// <summary>
        /// Unlike chkEntryChipCheckBoxes, this list has no initializer, so it is null until a list
        /// is assigned.
        /// </summary>
        private List<SettingsModel> menuList;
        private TurnTimerState turnTimerState;
        private TimeBankState timeBankState;
        Button btnshowcard;
        /// <summary>
        /// Starts at -1 instead of the int default of 0.
        /// </summary>
        int userPlayerIdNotes = -1;

        private TextView txtCancel, txtMessageAlert, txtFold, txtAlertTimer;
        private LinearLayout llMuckTeaseButton;


        /// <summary>
        /// Public and created empty at construction, so callers can add to it and iterate over it
        /// right away; it is not readonly, so it can also be replaced.
        /// </summary>
        public List<CheckBox> chkEntryChipCheckBoxes = new List<CheckBox>();
        private TextView txtTimerAddonRebuy;
        private TextView txtRebuyTimerLeft;
        private TextView txtPanCard, txtPanCardError, txtFinalAddOnRunningOnAnotherTableMsg,txtTourneyPosition,txtWinningHeader, txtMessagePrize;
        private TableLayout tblPrizeStructure;
        private TextView txtAdminMsg;
        private TextView txtRebuyHeaderAmount, txtRebuy1XAmount, txtRebuyNXAmount;
        /// <summary>
        /// Starts false, the bool default, for each fragment instance.
        /// </summary>
        private bool isRebuyNxChecked;
        private TextView txtRebuyStack, textAdminMessage;
        #endregion  Variable  Declaration
    }
}
