/*
 * Holds shared values for the app: URL format templates whose {0} is a base address, on-screen
 * labels and colours, analytics event names and a static Context. It also has two helpers that
 * convert between Unix seconds and dates. Callers read the private templates through matching
 * static properties and fill them with string.Format. getAppsflyerId reads the static context
 * field, so that field has to be assigned before it is called. The file also declares a SmartFox
 * client subclass that adds a dispose pattern.
 */
using Android.Content;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Sfs2X;
using System;
using Sfs2X.Core;
using System.Net.Http;
using Square.Picasso;

namespace MonoPoker.Global
{

    public class Constant
    {
        /// <summary>
        /// Filled as accepted count then total count, e.g. 2 and 3 give "2/3 players have accepted
        /// the deal".
        /// </summary>
        public static string DealMakingStatus = "{0}/{1} players have accepted the deal";
        public static string FrameLayoutClickMessage =  "You are currently on waitlist. Your game will be start shortly";

        /// <summary>
        /// Static and shared app-wide; getAppsflyerId passes it to the AppsFlyer SDK, so it must be
        /// set before that call.
        /// </summary>
        public static Context context;
        public static string bb_stackColor = "#E1A243";
        public static string bb_stackFadeColor = "#b1b1b1";
        public const int apiTimeOut = 30; // in seconds

        /// <summary>
        /// {0} is the base address and {1} the user id; read through FantasyGalneRioApi.
        /// </summary>
        const string fantasyGalnerio = "{0}provide_banners?client=app&ctype=android_real&places=promote_other_apps&userid={1}";
        const string lobbyContestApi = "{0}api/get-current-challenges/v4";
        /// <summary>
        /// Unlike the other templates, this one has no base-address slot: {0} is the user id, and
        /// the result is a relative path.
        /// </summary>
        const string rafTermsConditionApi = "RAFService/RAFPolicy?userId={0}";
        /// <summary>
        /// Public const, so callers use it directly; it has no wrapping property like the other
        /// templates.
        /// </summary>
        public const string accountInfoNodeApi = "{0}api/v1/user/account/info";
        const string checkScratchCardNodeApi = "{0}api/v1/bonus/scratchcode/checkscratchcode";
        const string applyScratchCodeNodeApi = "{0}api/v1/bonus/scratchcode/scratchcodeapply";


        //========================Deal Making===================================
        public const string DealMakingStausAccepted = "accepted";
        public const string DealMakingStausRejected = "rejected";
        //========================Vip Chips=====================================
        const string VipChipsString = "Poker Wallet: {0} / VIP Chips: {1}";
        /// <summary>
        /// The &lt;u&gt; tags only give an underline when the text is shown through an HTML-aware
        /// renderer; as plain text they show literally.
        /// </summary>
        const string TransferVipChips = "<u>Transfer VIP Chips to Poker Wallet </u>";
        public static string VipToRealString { get { return VipChipsString; } }
        public static string TransferChipsToPokerWallet { get { return TransferVipChips; } }

        #region Screen_Name

		public const string CashierScreen = "cashierCTA";
		public const string MttLobbyScreen = "MTT_Lobby";
		public const string ContestScreen = "Contest";
		public const string ExternalUrlScreen = "Landing_Url";
		public const string NoAction = "None";
		public const string AdminMsgClick = "ADMIN MSG CLICK";
		public const string MttLobby = "Open MTT lobby";
		public const string Contest = "Open Contest window";
		public const string LandingUrl = "Open URL in new Tab";
		public const string EmailHandHistory = "Email Hand History";

		#endregion

		#region Google_Analytics
		/// <summary>
		/// Each feature uses a category, action and label triple that is sent together as one
		/// analytics event.
		/// </summary>
		public const string ContestEventCategory = "CONTESTS";
		public const string ContestLobbyEventAction = "OPEN CONTEST SUBMENU";
		public const string ContestLobbySubMenuEventLabel = "CONTEST SUBMENU";
		public const string ContestLobbyOpenWindowEventAction = "OPEN WINOW FROM LOBBY";
		public const string ContestLobbyOpenWindowEventLabel = "CONTEST WINDOW";
		public const string ContestGameAreaOpenProgressbarEventAction = "OPEN PROGRESS BAR FROM GAME";
		public const string ContestGameAreaOpenWindowEventAction = "OPEN WINOW FROM GAME";
		public const string ContestGameAreaOpenWindowEventLabel = "CONTEST WINDOW";

        public const string HoldemPlusEventCategory = "Holdemplus Tutorial";
        public const string HoldemPlusEventAction = "Lobby";
        public const string HoldemPlusEventLabel = "Hplus Video Tutorial";

        public const string Omaha5EventCategory = "Five Card Plo Tutorial";
        public const string Omaha5EventAction = "Lobby Five Card Watch Tutorial";
        public const string Omaha5EventLabel = "Five Card Watch Tutorial";

        public const string VTKnowMoreEventCategory = "TrophyKnowMore";
        public const string VTKnowMoreEventAction = "Lobby";
        public const string VTKnowMoreEventLabel = "Virtual Trophy Know More";
        #endregion

        /// <summary>
        /// {0} base address, {1} count, {2} the searchBy value; exposed through
        /// commonEmailHandHistoryUrl.
        /// </summary>
        const string commonEmailHandHistory = "{0}pokerrest/emailHandHistory/v1/handHistoryData?&count={1}&searchBy={2}";
        /// <summary>
        /// {1} and {2} are the start and end of the date range; searchBy is fixed to "date" here,
        /// unlike the count-based template above.
        /// </summary>
        const string emailHandHistoryByDate = "{0}pokerrest/emailHandHistory/v1/handHistoryData?&sDt={1}&eDt={2}&searchBy=date";



        public static string FantasyGalneRioApi { get { return fantasyGalnerio; } }
        public static string LobbyContestApi { get { return lobbyContestApi; } }
        public static string RAFTermsConditionsApi { get { return rafTermsConditionApi; } }
        public static string EmailHandHistoryByDate { get { return emailHandHistoryByDate; } }
        public static string commonEmailHandHistoryUrl {
            get{
                return commonEmailHandHistory;
            }
        }

        // notification
        public const string MarketingEventBroadcastFilter = "MarketingEventBroadcastFilter";
        public static AccountInfoToolTip? AccountInfoToolTip { get; set; }
        /// <summary>
        /// When dateTime is given, epoch is ignored and dateTime is treated as UTC. Example: epoch
        /// 0 with no dateTime gives 1970-01-01 00:00 UTC, which after the +5:30 shift reads
        /// "January 01, 1970, 05:30:00 AM" in an English culture.
        /// </summary>
        public static string Epoch2string(int epoch, DateTime ? dateTime = null)
        {
            try
            {
                if (!dateTime.HasValue)
                    dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(epoch);

                // ConvertTimeFromUtc throws for a value whose Kind is Local, and the lookup throws
                // if the zone id is unknown; both fall through to the catch.
                dateTime = TimeZoneInfo.ConvertTimeFromUtc(dateTime.Value, TimeZoneInfo.
                    FindSystemTimeZoneById("Asia/Kolkata"));
                // Month names follow the current culture; hh with tt gives a 12-hour clock with an
                // AM/PM marker.
                return dateTime.Value.ToString("MMMM dd, yyyy, hh:mm:ss tt");
            }
            catch (Exception ex)
            {

                LogManager.WriteToFile(LogManager.LogTags.CONSTANT, ex, "constant : Epoch2string");
            }
            // Reached only after an exception has been logged, so callers get an empty string
            // rather than an error.
            return "";
        }

        /// <summary>
        /// The 1970 reference has unspecified Kind and dateTime is used as is, so a local time
        /// yields seconds counted in local time, not UTC.
        /// </summary>
        public static int datetime2Epoch(DateTime dateTime)
        {
            try
            {
                TimeSpan t = dateTime - new DateTime(1970, 1, 1);
                // The cast drops fractional seconds, e.g. 90.7 seconds after the epoch returns 90.
                return (int)t.TotalSeconds;
            }
            catch (Exception ex)
            {

                LogManager.WriteToFile(LogManager.LogTags.CONSTANT, ex, "constant : datetime2Epoch");
            }
            return 0;
        }


        public const string nodeSessionTokenExpireMsg = "Some error occured. Please login again.";
        public static string CheckScratchCardNodeApi { get { return checkScratchCardNodeApi; } }
        public static string ApplyScratchCodeNodeApi{ get { return applyScratchCodeNodeApi; } }
        public readonly static string GameReportMessage = "Redraw Hole Card ";
        public readonly static string NetworkDelayReportMessage = "Network Delay sent to server : ";
		// login cash games
		public const string IsLoginSuccessfully = "IsLoginSuccessfully";
        /// <summary>
        /// Depends on Constant.context having been assigned; the id comes from the AppsFlyer SDK
        /// singleton.
        /// </summary>
        public static string getAppsflyerId() {
            return Com.Appsflyer.AppsFlyerLib.Instance.GetAppsFlyerUID(Constant.context);
        }
		// Tournaments Colors and Strings
		public const string Registering = "Registering";
		public const string PlayText = "PLAY";
		public const string Register = "REGISTER";
		public const string Running = "Running";
		/// <summary>
		/// Shown text differs from the constant names: Ended shows CLOSED, Registered shows Playing
		/// and Join shows VIEW.
		/// </summary>
		public const string Ended = "CLOSED";
		public const string Registered = "Playing";
		public const string Join = "VIEW";
		public const string LateReg = "Late Reg.";
		public const string Joined = "JOINED";

		/// <summary>
		/// Colours are #RRGGBB hex strings, paired with the tournament labels above.
		/// </summary>
		public const string RunningTextColor = "#d28820";
		public const string PlayTextColor = "#e41919";
		public const string PlayingTextColor = "#ffffff";
		public const string JoinedTextColor = "#181818";
		public const string RegisterTextColor = "#e41919";
		public const string DisabledTextColor = "#8c8c8c";
		public const string ShowMore = "Show More";
		public const string ShowLess = "Show Less";

    }

    /// <summary>
    /// SmartFox client subclass; both constructors only forward to the base, and debugFlag is
    /// passed through unchanged.
    /// </summary>
    public class CustomizedSmartFox : SmartFox, IDisposable
    {
        private bool IsDisposed;

        public CustomizedSmartFox() : base()
        {
        }

        public CustomizedSmartFox(bool debugFlag) : base(debugFlag)
        {
        }

        /// <summary>
        /// Calls Dispose(true) and then suppresses finalization, so the destructor below does not
        /// run for an object that has already been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected void Dispose(bool Disposing)
        {
            if (IsDisposed)
            {
            }
        }
        /// <summary>
        /// Runs only when Dispose was never called, and passes false to mark the call as coming
        /// from finalization.
        /// </summary>
        ~CustomizedSmartFox()
        {
            Dispose(false);
        }
    }
}
