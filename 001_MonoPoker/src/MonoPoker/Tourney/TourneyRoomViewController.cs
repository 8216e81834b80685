/*
 * Drives the tournament lobby popups for one selected tournament room. Initialize stores the
 * activity, room name and config id, finds the matching open tournament model, loads fonts, then
 * either opens the detail popup or raises an info dialog through the errorDialog delegate.
 * ShowMTTRegistrationPopup either builds the registration popup (balance, entry chip checkboxes,
 * register and cancel buttons) and hands it to the lobbyPopupContainer delegate, or falls back to
 * the detail popup. Helpers fill the prize pool texts from the model, merge pages of rank records,
 * toggle a loading overlay on the UI thread and build the prize summary view shown after a
 * tournament ends. All of this lives on one shared instance, so Initialize must run first: the
 * context, model and font fields it sets are read by every later call.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Android.Graphics;
using MonoPoker.Utilities;
using MonoPoker.Helpers;
using Android.Content.Res;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.common;
using MonoPoker.Global;
using Android.Views.Animations;
using Android.Support.Constraints;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Provider;
using MonoPoker.Controllers;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Pixel sizes read from dimension resources in ExtractFont; they stay zero until that call
        /// succeeds.
        /// </summary>
        private int font14;
        private int font12;

        /// <summary>
        /// Room identity copied from Initialize; a zero config id or empty name makes Initialize
        /// stop before any popup is shown.
        /// </summary>
        public int currentTourneyConfigId;
        public string currentTourneyRoomName;

        /// <summary>
        /// Model found in the global open tournament list for currentTourneyConfigId; null when no
        /// entry matches, and most methods here read it without further lookup.
        /// </summary>
        public TourneyLobbyModel currentTourneyModel;
        /// <summary>
        /// Activity used to inflate layouts, read resources and post work with RunOnUiThread;
        /// assigned by Initialize, so calling other methods first fails on a null reference.
        /// </summary>
        private Activity context;
        /// <summary>
        /// Typefaces created from app assets in ExtractFont and applied to popup texts; if loading
        /// throws, the fields after the failing step keep their earlier values.
        /// </summary>
        private Typeface typefaceNunito;
        private Typeface typefaceNunitoBold;
        private Typeface typefaceNunitoSemibold;

        private View vwTargetTourneyInfoPopup;

        #region Registration Popup Control Declaration
        /// <summary>
        /// Checkboxes of the registration popup. The register click handler reads the first checked
        /// box and uses its Tag as an index into the entry chip list, so each Tag must be the int
        /// position of its chip.
        /// </summary>
        public List<CheckBox> chkEntryChipCheckBoxes;
        public TextView btnTourneyRegister;
        /// <summary>
        /// Set to true when the registration popup is built in ShowMTTRegistrationPopup.
        /// </summary>
        private bool isTourneyRegistrationPopUpVisible;
        private TextView txtRegisterNow;
        private TextView txtMTTPopUpRegisteredPlayersOnRegistering;
        private TextView txtMTTPopUpReEntriesCount;
        private TextView txtMTTPopUpLateRegistration;
        private TextView lblMTTPopUpRegistrationEnd;
        private TextView txtMTTPopUpRegistrationEnd;
        private TextView txtMTTPopUpTTEnd;
        private TextView lblMTTPopUpRegistrationEndSep;
        private TextView txtMTTPopUpPlacesPaid;
        private TextView txtMTTPopUpNumberOfPlaces;
        private TextView txtMTTPopUpPrizePool;
        private TextView txtMTTPopUpPrizePoolTicketCount;
        private TextView lblMTTPopUpPrizePool;
        private TextView lblMTTPopUpPrizePoolSep;
        private TextView lblMTTPopUpEntries;
        private TextView txtmyrank;
        private TextView lblMTTPopUpTourneyStart;
        private TextView txtMTTPopUpTourneyStartingStack;
        private TextView lblMTTPopUpTourneyStartingStack;
        private TextView btnTourneyTimer;
        private TextView txtMTTPopUpMinPlayer;
        private ImageView imgMTTPopUpPrizePoolTicketCount;
        private LinearLayout llMTTPopUpPrizePool;
        private LinearLayout llMTTPopUpPrizePoolTicket;
        private TextView txtMTTPopUpRegularPrizeStructure;
        private TextView txtMTTPopUpBountyPrizeStructure;
        private TextView txtMTTPopUpTourneyStart;
        private TableLayout tblMTTPopUpPlayerRegistered;
        private TableLayout tblMTTPopUpPrizeSummary;
        private ProgressBar pbMTTPopUpTourneyInfo;
        private ProgressBar pbMTTPopUpBlindStructure;
        private ProgressBar pbMTTTargetTourney;
        private ProgressBar pbMTTPopUpTourneyRules;

        private TextView img_scroll_up_PlayerRegistered;
        private TextView img_scroll_down_PlayerRegistered;

        private ImageView img_scroll_up_PlayerRegistered_r;
        private ImageView img_scroll_down_PlayerRegistered_r;

        private TableRow tblMTTPopUpRegistrationStart;
        private TableRow tblMTTPopUpLateRegistration;
        private TableRow tblMTTPopUpTourneyRulesList;
        private TableRow tblMTTPopUpMinPlayer;
        private TableRow tblMTTPopUpTourneyStart;
        private ProgressBar pbMTTCommonTourney;

        private TextView txtMTTPopUpCurrentRanking;
        private TextView txtMTTPopUpGameRoomList;
        private TextView txtMTTPopUpBlindStructure;
        private TextView txtMTTPopUpPrizeStructure;
        private TextView txtMTTPopUpTourneyDetails;
        private TextView txtMTTPopUpBountyInfo;
        private TextView txtMTTPopUpTournyRunningForTime;
        private TextView txtMTTPopUpTournyRunningFor;
        private TextView txtMTTPopUpTourneyInfo;
        private TextView txtMTTPopUpRebuyInfo;
        private TextView txtMTTPopUpTargetTourney;
        private TextView txtMTTPopUpBlindIntervalName;
        private TextView txtMTTPopUpBlindCurrentLevel;
        private TextView txtMTTPopUpBlindNextLevelTime;
        private TextView txtMTTPopUpSummaryDetails;
        private TextView txtMTTPopUpTourneyStatus;
        private TextView txtMTTPopUpPlayerRegistered;
        #endregion
        /// <summary>
        /// Receives the current ranking tab text in MTTEndedPrizeSummary.
        /// </summary>
        private string prevMTTPopupClick = null;
        private LinearLayout llMTTPopUpRightContainer;
        private LinearLayout llMTTPopUpTourneyRunningInfo;
        private LinearLayout llMTTPopUpTourneyStatusContainer;
        private LinearLayout llsubHeaderMttTimer;
        private LinearLayout llMTTPopUpTourneyStatusContainertop;

        /// <summary>
        /// Delegates supplied by the caller. Invoking one that was never assigned throws, so they
        /// must be set before Initialize or the popup methods run.
        /// </summary>
        public ShowAlertBox errorDialog;
        public ShowLobbyPopupContainer lobbyPopupContainer;
        public ShowSubPopUpContainer subPopUpContainer;
        public HideRegistrationPopup hideRegistrationPopup;
        public OnClose onClose;

        private CancellationTokenSource blindstructureSource;
        private ScrollView svMTTTargetTourney;
        private TableLayout tlMTTPopUpGameType;

        public TimeSpan tsRunningTimer;
        public TimeSpan tsLateRegistrationTimer;
        public TimeSpan tstourneyStartTimer;

        public TableRow trBlingLevel_LateReg;
        public TableRow trBlingLevel_Rebuy;
        public bool myRankResponseForSumary = false;
        public bool currentBlindResponseForSumary = false;
        public bool chipaDetialsResponseForSumary = false;
        private bool needToAddRow;
        private bool isPrizeSummary;
        private PopupWindow popupFinalTablePreview;
        private LinearLayout LLPleaseWaitMttPopup;
        private ProgressBar ProgressBarLoader;
        private TextView SerialNo;
        private TextView PlayerName;
        private ListView lvRegisteredPlayer;
        private TextView txtMTTPopUpPrizeSummaryHeader;
        private TextView txtMTTPopUpPrizeSummaryRankHeader;
        private TextView txtMTTPopUpPrizeSummaryPlayersHeader;
        private TextView txtMTTPopUpPrizeSummaryPrizeHeader;
        private TextView txtMTTPopUpPrizeSummaryBountyHeader;
        private TextView txtMTTPopUpBlindLevel_LateReg;
        private TextView txtRebuyTimeMttRebuyInfo_BlindLevel;
        private TextView txtMTTPopUpBlindLevel_Rebuy;
        private List<mtt.MttRank> previousListData = null;
        #region UpcomingReg

        private TextView lblMTTPopUpMyRank;
        private TextView lblMTTPopUpMyRankSep;
        private TextView txtMTTPopUpMyRank;

        private TextView lblMTTPopUpRemainingPlayers;
        private TextView lblMTTPopUpRemainingPlayersSep;
        private TextView txtMTTPopUpRemainingPlayers;

        private TextView lblMTTPopUpCurrentBlindLevel;
        private TextView lblMTTPopUpCurrentBlindLevelSep;
        private TextView txtMTTPopUpCurrentBlindLevel;

        private TextView lblMTTPopUpNextBlindLevel;
        private TextView lblMTTPopUpNextBlindLevelSep;
        private TextView txtMTTPopUpNextBlindLevel;

        private TextView lblMTTPopUpStacks;
        private TextView lblMTTPopUpStacksSep;
        private TextView lblMTTPopUpLargestAmount;
        private TextView lblMTTPopUpAverageAmount;
        private TextView lblMTTPopUpSmallestAmount;

        private TextView txtMTTPopUpLargestAmount;
        private TextView txtMTTPopUpAverageAmount;
        private TextView txtMTTPopUpSmallestAmount;

        private TextView lblMTTPopUpRebuy;
        private TextView lblMTTPopUpRebuySep;
        private TextView txtMTTPopUpRebuy;

        private TextView lblMTTPopUpAddOn;
        private TextView lblMTTPopUpAddOnSep;
        private TextView txtMTTPopUpAddOn;

        private TextView lblMTTReEntry;
        private TextView lblMTTReEntrySep;
        private TextView txtMTTReEntry;

        private TextView lblMTTPopUpNextBreak;
        private TextView lblMTTPopUpNextBreakSep;
        private TextView txtMTTPopUpNextBreak;

        private TextView lblMTTPopUpTablesRunning;
        private TextView lblMTTPopUpTablesRunningSep;
        private TextView txtMTTPopUpTablesRunning;
        private TextView lblMTTLateReg;
        private TextView lblMTTLateRegSep;
        private TextView txtMTTLateReg;
        private View gamemttprizestructureView;

        #endregion
        private ExpandableListView lstvwPlayer;

        #region Singleton Object

        /// <summary>
        /// Private constructor, so instances come only from Instance. The checkbox list starts
        /// empty rather than null, so the register handler can query it even before any entry chip
        /// boxes exist.
        /// </summary>
        private TourneyRoomViewController()
        {
            chkEntryChipCheckBoxes = new List<CheckBox>();
        }

        /// <summary>
        /// Creates the single instance on first access. The check and the creation both happen
        /// inside the lock, so two threads reading Instance at the same moment still get one shared
        /// object.
        /// </summary>
        public static TourneyRoomViewController Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new TourneyRoomViewController();
                    }
                    return instance;
                }
            }
        }
        #endregion

        #region Tourney lobby helper methods

        /// <summary>
        /// Entry point for opening a room. Stores the arguments, resolves the model and fonts, and
        /// then chooses between the detail popup and an info dialog. Example: configId 0 or an
        /// empty roomName returns after font loading with nothing shown and no dialog.
        /// </summary>
        public void Initialize(Activity currentContext, string roomName, int configId, string roomNameRemarks)
        {
            context = currentContext;
            currentTourneyRoomName = roomName;
            currentTourneyConfigId = configId;
            // Find returns null when no open game has this configId; the model then stays null
            // and the check below ends setup.
            currentTourneyModel = GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == currentTourneyConfigId)?.Model;
            // Fonts load before the validity check, so they are ready even when setup stops early.
            ExtractFont();
            // All three conditions end setup silently; only an existing model that fails the
            // validity test below reaches the error dialog.
            if (currentTourneyModel == null || currentTourneyConfigId == 0 || string.IsNullOrEmpty(currentTourneyRoomName))
            {
                return;
            }

            // Non-empty remarks replace the tourney name on the found model before any popup reads
            // it.
            if (!string.IsNullOrEmpty(roomNameRemarks))
            {
                currentTourneyModel.TourneyName = roomNameRemarks;
            }

            // Both a non-null player info object and its isValidTourney flag are needed; otherwise
            // the info dialog is raised with the "invalidtourney" key.
            if (currentTourneyModel.MttRegPlayerInfo != null && currentTourneyModel.MttRegPlayerInfo.isValidTourney)
            {
                ShowMTTDetailPopup();
                return;
            }
            errorDialog("INFO", MsgConstant.mttInfoExceptionMsg, "invalidtourney");
        }
        /// <summary>
        /// Reads two font pixel sizes and creates three typefaces from application assets. Any
        /// exception is logged under the TOURNEY tag and swallowed, so callers continue even when
        /// fonts are missing.
        /// </summary>
        public void ExtractFont()
        {
            try
            {
                font14 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font_14);
                font12 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font_12);
                typefaceNunito = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
                typefaceNunitoBold = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/NunitoSans-Bold.ttf");
                typefaceNunitoSemibold = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/NunitoSans-SemiBold.ttf");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "ExtractFont");
            }

        }

        /// <summary>
        /// Decides whether the user may register. The registration popup is built only when the
        /// status is "Registering" or "Active", the user is not already registered, the model
        /// allows registration and the user's name is absent from the rank list; every other path
        /// shows the detail popup instead.
        /// </summary>
        public void ShowMTTRegistrationPopup()
        {
            // Starts as an empty list, so when rank data is missing the name check below finds no
            // match and registration stays possible.
            List<mtt.MttRank> mttRankList = new List<mtt.MttRank>();
            // The condition checks MttStatus and MttRanks before reading the rank list.
            if (currentTourneyModel != null && currentTourneyModel.MttStatus != null &&
                currentTourneyModel.MttRanks != null && currentTourneyModel.MttRanks.MttRankinfo != null)
            {
                mttRankList = currentTourneyModel.MttRanks.MttRankinfo.mttRanks;
            }

            // Status text is trimmed and compared case-sensitively, so "registering" in lower case
            // falls through to the detail popup.
            if (currentTourneyModel.MttStatus.Status.Trim().Equals("Registering") || currentTourneyModel.MttStatus.Status.Trim().Equals("Active"))
            {
                if (!currentTourneyModel.IsAlreadyRegistered && currentTourneyModel.MttStatus.Reg && mttRankList != null)
                {
                    // Names are lowercased on both sides, so "Player1" and "player1" count as the
                    // same user; a match means the user already holds a rank and sees the detail
                    // popup.
                    if (!mttRankList.Exists(a => a.usr.ToLower().Equals(GlobalApp.Current.Username.ToLower())))
                    {

                        isTourneyRegistrationPopUpVisible = true;
                        LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "LoadRegistrationPopup", "Display tourney registration popup", currentTourneyModel.TourneyName);

                        // The -1 values are MatchParent for both width and height, so the popup
                        // fills its container.
                        var mainLayoutParams = new LinearLayout.LayoutParams(-1, -1);
                        View registrationMainLayout = null;
                        registrationMainLayout = context.LayoutInflater.Inflate(Resource.Layout.registration_class_selection_popup, null);

                        TextView btnRegisterNow = registrationMainLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpRegisterNow);
                        TextView btnCancel = registrationMainLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpCancel);
                        btnRegisterNow.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        btnCancel.SetTypeface(typefaceNunito, TypefaceStyle.Normal);


                        TextView txtBalance = registrationMainLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpTTBalance);
                        txtBalance.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                        TextView lblBalance = registrationMainLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpBalance);
                        TextView lblCoin = registrationMainLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpCoin);
                        lblBalance.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        lblCoin.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        double realBal = currentTourneyModel.realBal;
                        // Shows the model's real balance, passed through ToIndianFormat before
                        // display.
                        txtBalance.SetText(realBal.ToString().ToIndianFormat(false), TextView.BufferType.Spannable);

                        // Cancel closes the popup through HideMTT without sending anything.
                        btnCancel.Click += (a, b) =>
                        {
                            HideMTT();
                        };

                        // Register handler. Finds the first checked entry chip box, maps its Tag
                        // to an entry chip and sends the registration request. With no box checked
                        // the index stays -1 and a prompt dialog is shown instead.
                        btnRegisterNow.Click += (a, b) =>
                        {
                            try
                            {
                                mtt.EntryChip entryChipObject = new mtt.EntryChip();
                                int selectedIndex = -1;

                                // Any reports whether at least one box is checked; Find then
                                // returns the first checked one in list order.
                                if (chkEntryChipCheckBoxes.Where(f => f.Checked).Any())
                                {
                                    var buyinSeletedChecks = chkEntryChipCheckBoxes.Find(g => g.Checked);
                                    selectedIndex = (int)buyinSeletedChecks.Tag;
                                }

                                if (selectedIndex == -1)
                                {
                                    errorDialog("INFO", "Please select a checkbox", "entryFeeOk");
                                    return;
                                }

                                // Example: a checked box whose Tag is 2 selects entryChips[2] from
                                // the model's entry chip info.
                                entryChipObject = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[selectedIndex];
                                // Sends the room name, the model's current registration flag, the
                                // chosen chip and false to the lobby controller, which handles the
                                // request.
                                TourneyLobbyController.Current.SendRegistrationRequest(currentTourneyRoomName, currentTourneyModel.IsAlreadyRegistered, entryChipObject, false);
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REGISTER_NOW, ex, "btnTourneyRegister");
                            }
                        };

                        var entryChipResult = new mtt.EntryChip();
                        // Pixel sizes from dimension resources used only for the row, amount and
                        // checkbox margins below.
                        int dp18 = context.Resources.GetDimensionPixelSize(Resource.Dimension.size_20dp);
                        int dp256 = context.Resources.GetDimensionPixelSize(Resource.Dimension.size_96dp);
                        int dp25 = context.Resources.GetDimensionPixelSize(Resource.Dimension.size_28dp);


                        // < ---- entry chip section ---- >
                        chkEntryChipCheckBoxes = new List<CheckBox>();
                        LinearLayout llEntryChips = registrationMainLayout.FindViewById<LinearLayout>(Resource.Id.llMTTPopUpEntryChips);

                        // Rows span the full width with equal margins on all sides; the amount
                        // column has a fixed width and a left margin, and the checkbox sits
                        // right-aligned and vertically centred.
                        var rowLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                        rowLayoutParams.SetMargins(dp18, dp18, dp18, dp18);
                        var amountLayoutParams = new LinearLayout.LayoutParams(dp256, LinearLayout.LayoutParams.WrapContent);
                        amountLayoutParams.SetMargins(dp25, 0, 0, 0);
                        var checkBoxLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                        checkBoxLayoutParams.SetMargins(dp18, 0, 0, 0);
                        checkBoxLayoutParams.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
                        string buyinamount = string.Empty;



                        registrationMainLayout.LayoutParameters = mainLayoutParams;

                        // The built view is passed to the container delegate, which is responsible
                        // for displaying it.
                        lobbyPopupContainer(registrationMainLayout);
                    }
                    else
                    {

                        ShowMTTDetailPopup();

                    }
                }
                else
                {

                    ShowMTTDetailPopup();
                }
            }
            else
            {

                ShowMTTDetailPopup();
            }
        }

        /// <summary>
        /// Turns off swiping on the game activity's pager, when both the activity and the pager
        /// exist, and then opens the common popup. Any exception is logged under GAMEAREA rather
        /// than rethrown.
        /// </summary>
        public void ShowMTTDetailPopup()
        {
            try
            {
                if (GameApplication.Current.GameActivity != null)
                {
                    if (GameApplication.Current.GameActivity.mPager != null)
                    {
                        GameApplication.Current.GameActivity.mPager.SetPagingEnabled(false);
                    }
                }
                ShowMTTCommonPopup();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowMTTDetailPopup");
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Shows the please-wait overlay and its progress bar. The work is posted with
        /// RunOnUiThread, so callers on other threads can use it; it does nothing while either view
        /// is still null.
        /// </summary>
        private void ShowMttlobbyPopupLoader()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (LLPleaseWaitMttPopup != null && ProgressBarLoader != null)
                    {
                        LLPleaseWaitMttPopup.Visibility = ViewStates.Visible;
                        ProgressBarLoader.Visibility = ViewStates.Visible;
                    }

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "ShowMttlobbyPopupLoader");
                }
            });
        }
        /// <summary>
        /// Counterpart of the loader show method: sets both overlay views to Gone on the UI thread,
        /// doing nothing if either view is null.
        /// </summary>
        private void HideMttlobbyPopupLoader()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (LLPleaseWaitMttPopup != null && ProgressBarLoader != null)
                    {
                        LLPleaseWaitMttPopup.Visibility = ViewStates.Gone;
                        ProgressBarLoader.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "ShowMttlobbyPopupLoader");
                }
            });
        }

        /// <summary>
        /// Merges a new page of rank records into earlier ones. Each new record removes every old
        /// entry with the same user or the same rank, and all new records are kept. Example: old
        /// [(A,1),(B,2),(C,3)] and new [(B,2),(D,3)]: B removes (B,2), D removes (C,3) by rank,
        /// leaving [(A,1)], and the result is [(A,1),(B,2),(D,3)].
        /// </summary>
        private List<mtt.MttRank> RemoveDuplicates(List<mtt.MttRank> oldRecods, List<mtt.MttRank> newRecords)
        {

            List<mtt.MttRank> finalRankList = new List<mtt.MttRank>();
            try
            {
                // With no old records the result is simply a copy of newRecords; if newRecords is
                // null, the AddRange exception is logged and an empty list is returned.
                if (oldRecods != null && oldRecods.Count > 0)
                {
                    foreach (mtt.MttRank rank in newRecords)
                    {
                        var userExists = oldRecods.Where(p => p.usr == rank.usr).Count();
                        var rankExists = oldRecods.Where(p => p.rnk == rank.rnk).Count();
                        if (userExists > 0 || rankExists > 0)
                        {
                            finalRankList.Add(rank);
                            // Removes from the caller's list itself, so oldRecods is changed even
                            // when this method's return value is ignored.
                            oldRecods.RemoveAll(d => d.usr == rank.usr);
                            oldRecods.RemoveAll(d => d.rnk == rank.rnk);
                            continue;
                        }
                        finalRankList.Add(rank);
                    }
                    // Leftover old entries come first and the new records follow; when nothing old
                    // is left, only the new records are returned. In the first case the returned
                    // object is the caller's own list.
                    if (oldRecods.Count > 0)
                    {
                        oldRecods.AddRange(finalRankList);
                        finalRankList = oldRecods;
                    }
                    return finalRankList;
                }
                finalRankList.AddRange(newRecords);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "RemoveDuplicates");
            }
            return finalRankList;
        }

        /// <summary>
        /// Fills the prize pool area from the model's prize data. Pool keys are split into chip
        /// amounts, shown as text lines, and tickets, which are counted; then the chip type of the
        /// prize info can override the text. When prize data is missing, the pool and both
        /// structure totals show "0". Errors are logged under MTT_LOBBY.
        /// </summary>
        private void UpdatePrizePool()
        {
            string ticketDetails;
            try
            {
                bool IsBounty = false;
                bool IsSpecificPlayerBounty = false;
                ticketDetails = string.Empty;

                // The ticket row starts hidden and becomes visible only when at least one ticket
                // key is found.
                llMTTPopUpPrizePoolTicket.Visibility = ViewStates.Gone;
                if (currentTourneyModel != null && currentTourneyModel.MttInfo != null && currentTourneyModel.MttInfo.Mttinfo != null)
                {
                    IsBounty = currentTourneyModel.MttInfo.Mttinfo.isBountyTourney;
                    IsSpecificPlayerBounty = currentTourneyModel.MttInfo.Mttinfo.isSpecificPlayerBounty;
                }
                if (currentTourneyModel != null && currentTourneyModel.MttPrize != null && currentTourneyModel.MttPrize.PrizePool != null)
                {
                    string playingChipPool = string.Empty;
                    long ticketamount = 0;
                    Dictionary<string, long> prizePool = currentTourneyModel.MttPrize.PrizePool;
                    // Keys are compared in lower case. Freeroll, real, promo, tb and vip keys each
                    // add a "value label" line, where promo is labelled "IB" and the others keep
                    // their original key text. Every other key is treated as a ticket: its value
                    // is added to ticketamount and appended to ticketDetails. Example:
                    // {"real":500,"T1":2,"T2":1} gives "500 real\n", ticketamount 3 and "2 T1 + 1
                    // T2".
                    if (prizePool != null && prizePool.Count > 0)
                    {
                        foreach (KeyValuePair<string, long> consolidatedPool in prizePool)
                        {
                            string gameType = consolidatedPool.Key.ToLower();
                            if (gameType.Equals("freeroll") || gameType.Equals("real") || gameType.Equals("promo") || gameType.Equals("tb") || gameType.Equals("vip"))
                            {
                                string pooltype = gameType == "promo" ? "IB" : consolidatedPool.Key;
                                playingChipPool = playingChipPool + consolidatedPool.Value + " " + pooltype + "\n";
                            }
                            else
                            {
                                ticketamount += prizePool[consolidatedPool.Key];
                                if (!string.IsNullOrEmpty(ticketDetails))
                                {
                                    ticketDetails = ticketDetails + " + " + consolidatedPool.Value + " " + consolidatedPool.Key;
                                }
                                else
                                {
                                    // The first ticket entry has no leading " + ", so the details
                                    // read "2 T1" rather than " + 2 T1".
                                    ticketDetails = ticketDetails + consolidatedPool.Value + " " + consolidatedPool.Key;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(playingChipPool))
                        {
                            txtMTTPopUpPrizePool.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            txtMTTPopUpPrizePool.Visibility = ViewStates.Gone;
                        }


                        // The check is case-sensitive: a key written "VIP" gives "300 VIP\n",
                        // which becomes "300" after the label is removed and the end trimmed,
                        // while a lower-case "vip" key keeps its label.
                        if (playingChipPool.Contains("VIP"))
                        {
                            playingChipPool = playingChipPool.Replace("VIP", string.Empty).TrimEnd();
                        }

                        if (ticketamount > 0)
                        {

                            txtMTTPopUpPrizePool.Text = playingChipPool.TrimEnd();
                            llMTTPopUpPrizePoolTicket.Visibility = ViewStates.Visible;
                            string ticketPlural = string.Empty;
                            // One ticket gives "1 Ticket" and more give "N Tickets".
                            if (ticketamount > 1)
                            {
                                txtMTTPopUpPrizePoolTicketCount.Text = (ticketamount + " Tickets  ").TrimStart();
                            }
                            else
                            {
                                txtMTTPopUpPrizePoolTicketCount.Text = (ticketamount + " Ticket  ").TrimStart();
                            }
                        }
                        else
                        {
                            txtMTTPopUpPrizePool.Text = playingChipPool.TrimEnd();
                        }
                        // Tapping the ticket icon opens the multi-prize info for ticketDetails,
                        // the " + " joined list built above.
                        imgMTTPopUpPrizePoolTicketCount.Click += (a, b) => { txtMultiPrizeInfoClick(imgMTTPopUpPrizePoolTicketCount, ticketDetails, true); ; };
                    }

                    // When the prize info names a chip type, the texts set above are replaced.
                    // Tickets take priority, then "real" (with a rupee sign), then "vip", and any
                    // other type is appended in parentheses.
                    if (currentTourneyModel.MttPrize.MttPrizeinfo != null)
                    {

                        mtt.MttPrizeInfo mttprizeInfo = currentTourneyModel.MttPrize.MttPrizeinfo;
                        if (!string.IsNullOrEmpty(mttprizeInfo.chipType))
                        {
                            if (ticketamount > 0)
                            {
                                txtMTTPopUpPrizePool.Text = playingChipPool;
                                txtMTTPopUpPrizePoolTicketCount.Text = ticketamount + " Tickets  ";
                                llMTTPopUpPrizePoolTicket.Visibility = ViewStates.Visible;
                            }
                            else if (mttprizeInfo.chipType.ToLower().Contains("real"))
                            {
                                txtMTTPopUpPrizePool.Text = "₹ " + playingChipPool;
                            }
                            else if (mttprizeInfo.chipType.ToLower().Contains("vip"))
                            {
                                // For bounty tournaments that are not specific-player bounties,
                                // the pool shows the model's total and the regular and bounty
                                // structure texts show their separate totals; otherwise the chip
                                // text is used.
                                if (IsBounty && !IsSpecificPlayerBounty)
                                {
                                    txtMTTPopUpPrizePool.Text = currentTourneyModel.MttPrize.totalPoolAmt.ToString();
                                    txtMTTPopUpRegularPrizeStructure.Text = currentTourneyModel.MttPrize.totalRegAmt.ToString();
                                    txtMTTPopUpBountyPrizeStructure.Text = currentTourneyModel.MttPrize.totalBountyAmt.ToString();
                                }
                                else
                                {
                                    txtMTTPopUpPrizePool.Text = playingChipPool;
                                }
                            }
                            else
                            {
                                // Example: pool text "1000 tb\n" with chip type "promo" is shown
                                // as that text followed by "(Instant Bonus)"; any other type shows
                                // its own name in the brackets.
                                txtMTTPopUpPrizePool.Text = playingChipPool + " (" + (mttprizeInfo.chipType.ToLower() == "promo" ? "Instant Bonus" : mttprizeInfo.chipType) + ")";
                            }
                        }

                    }
                }
                else
                {
                    txtMTTPopUpPrizePool.Text = "0";
                    txtMTTPopUpRegularPrizeStructure.Text = "0";
                    txtMTTPopUpBountyPrizeStructure.Text = "0";
                }
                // Places paid is written only for a positive winner count; with zero or missing
                // data the earlier text stays.
                if (currentTourneyModel != null && currentTourneyModel.MttPrize != null && currentTourneyModel.MttPrize.winnerCount > 0)
                {
                    txtMTTPopUpPlacesPaid.Text = currentTourneyModel.MttPrize.winnerCount.ToString();
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdatePrizePool");
            }
        }

        /// <summary>
        /// Builds the prize summary shown after a tournament has ended and puts it into the right
        /// container, replacing whatever was there. It records the current ranking tab text, styles
        /// the close button as a grey "Closed" label with rounded corners, and asks the lobby
        /// controller for the rank page at the model's CurrentPageIndex. Errors are logged under
        /// MTT_LOBBY.
        /// </summary>
        public void MTTEndedPrizeSummary()
        {
            try
            {
                prevMTTPopupClick = txtMTTPopUpCurrentRanking.Text;
                var leftContainerLayoutParams = new LinearLayout.LayoutParams(-1, -1);
                View leftContainerLayout = context.LayoutInflater.Inflate(Resource.Layout.mtt_end_prize_structure, null);
                leftContainerLayout.LayoutParameters = leftContainerLayoutParams;
                txtMTTPopUpPrizeSummaryRankHeader = leftContainerLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpPrizeSummaryRankHeader);
                txtMTTPopUpPrizeSummaryPlayersHeader = leftContainerLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpPrizeSummaryPlayersHeader);
                txtMTTPopUpPrizeSummaryPrizeHeader = leftContainerLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpPrizeSummaryPrizeHeader);
                txtMTTPopUpPrizeSummaryBountyHeader = leftContainerLayout.FindViewById<TextView>(Resource.Id.txtMTTPopUpPrizeSummaryBountyHeader);
                ScrollView svMTTPopUpPrizeSummary = leftContainerLayout.FindViewById<ScrollView>(Resource.Id.svMTTPopUpPrizeSummary);
                // Kept in a field, unlike the other views built here, so the table stays reachable
                // after this method returns.
                tblMTTPopUpPrizeSummary = leftContainerLayout.FindViewById<TableLayout>(Resource.Id.tblMTTPopUpPrizeSummary);
                LinearLayout llMTTPopUpPrizeSummaryList = leftContainerLayout.FindViewById<LinearLayout>(Resource.Id.llMTTPopUpPrizeSummaryList);
                TextView btnCloseMTTHistory = leftContainerLayout.FindViewById<TextView>(Resource.Id.btnCloseMTTHistory);
                btnCloseMTTHistory.Text = "Closed";
                GradientDrawable gd = new GradientDrawable();
                gd.SetShape(ShapeType.Rectangle);
                gd.SetColor(Color.ParseColor("#d5d5d5"));
                var cornerRadius = context.Resources.GetDimension(Resource.Dimension.no_data_corner);
                gd.SetCornerRadius(cornerRadius);
                btnCloseMTTHistory.Background = gd;
                btnCloseMTTHistory.SetTextColor(Color.ParseColor("#b3b3b3"));

                txtMTTPopUpPrizeSummaryRankHeader.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                txtMTTPopUpPrizeSummaryPlayersHeader.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                txtMTTPopUpPrizeSummaryPrizeHeader.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                txtMTTPopUpPrizeSummaryBountyHeader.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                svMTTPopUpPrizeSummary.Visibility = ViewStates.Visible;
                // The rank request is sent before the view is attached to the container; this
                // method adds no rows itself.
                TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);

                // Clearing first keeps only one child in the right container.
                llMTTPopUpRightContainer.RemoveAllViews();
                llMTTPopUpRightContainer.AddView(leftContainerLayout);
                llMTTPopUpRightContainer.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "MTTEndedPrizeSummary");
            }
        }

        #endregion

        #region ClosedTemplate
        /// <summary>
        /// Button captions used for the states of the registration button.
        /// </summary>
        private string REGISTER_NOW = "REGISTER";
        private string UNREGISTER_NOW = "UNREGISTER";
        private string LATEREGISTER = "LATE REGISTER";
        private string REENTRY = "RE-ENTER";
        private string JOINTABLE = "JOIN YOUR TABLE";
        #endregion

        #region NEW MESSAGES

        #region PrizePopup
        /// <summary>
        /// Rank pages hold 15 entries, and page numbering starts at 1.
        /// </summary>
        private readonly int PageSize = 15;
        private int PageNo = 1;

        #endregion

        #region missed
        /// <summary>
        /// Starts at -1, which is below any valid group index of an expandable list.
        /// </summary>
        private int previousGroup = -1;
        #endregion
        #endregion
    }
}
