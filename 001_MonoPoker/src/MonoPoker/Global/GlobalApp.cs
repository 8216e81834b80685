/*
 * Holds process-wide session and configuration state for the Android poker client in one instance,
 * created once by a static field initializer and reached through Current. Most members are plain
 * properties that other code reads and writes. Many URL properties are rebuilt on each read by
 * appending a fixed path to a base address held in a private field, so changing a base changes
 * every URL built from it. initSFSClient must run before anything uses sfsclient or the open game
 * lists, because it binds the SmartFox communication singleton and creates those lists. Two timer
 * handlers keep a server clock moving and force a disconnect. Analytics helpers clean event data
 * and pass it to AppsFlyer, Firebase and an in-app messaging SDK, and read the player id lazily
 * from SmartFox user variables.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Com.Appsflyer;
using Microsoft.AppCenter.Analytics;
using MonoPoker.Priridor;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.LobbyContest;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.poker;
using MonoPoker.Priridor.PrivateTable;
using MonoPoker.Priridor.SpadeIcons;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using Newtonsoft.Json;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using static Android.Provider.Settings;
using static Sfs2X.Entities.User;
using static Sfs2X.Entities.Variables.UserVariable;
using Timer = System.Timers.Timer;

namespace MonoPoker.Global
{
	/// <summary>
	/// Implements IDisposable only to release the two timers it may hold; the finalizer calls
	/// Dispose(false), which leaves the timers alone.
	/// </summary>
	public class GlobalApp : IDisposable
	{

        public string Username
		{
			get;
			set;
		}

		public string Password
		{
			get;
			set;
		}

		public string ZoneName
		{
			get
			{
				return "PokerKing";
			}
		}

		public bool AppSignUp
		{
			get;
			set;
		}

        public int UserId
		{
			get;
			set;
		}

		/// <summary>
		/// Backed by _SFSServerPort, which starts at 9933 until something assigns a new value;
		/// HttpsPort below works the same way, starting at 443.
		/// </summary>
		public int SFSServerPort
		{
			get
			{
				return this._SFSServerPort;
			}
			set
			{
				this._SFSServerPort = value;
			}
		}

		public int HttpsPort
		{
			get
			{
				return this._SFSHttpsServerPort;
			}
			set
			{
				this._SFSHttpsServerPort = value;
			}
		}

		/// <summary>
		/// Read-only and fixed at 4; the tourney limit further down is fixed at 1.
		/// </summary>
		public int RoomJoinLimit
		{
			get
			{
				return 4;
			}
		}

        public string RingVariant
        {
            get
            {
                return this.ringVariant;
            }
            set
            {
                this.ringVariant = value;
            }
        }

		public string ChipType
		{
			get
			{
				return this.chiptype;
			}
			set
			{
				this.chiptype = value;
			}
		}

		public string gameType
		{
			get
			{
				return this.gametype;
			}
			set
			{
				this.gametype = value;
			}
		}

		public string mttType
		{
			get;
			set;
		}

		public bool IsLogged
		{
			get;
			set;
		}

        public bool IsFreshLogin;

        public string DecryptedPassWord
        {
            get;
            set;
        }

        public string UPIaddress
        {
            get;
            set;
        }

        public bool IsIntroductionDone
        {
            get;
            set;
        }

        public bool isRabbitEnable
        {
            get;
            set;
        }

        /// <summary>
        /// Has no initializer, so it stays null until some code assigns a set; readers must check
        /// for null.
        /// </summary>
        internal HashSet<int> AutoBuyConfigs { get; set; }

        public bool IsmultiRoomPopUpShow
        {
            get;
            set;
        }

        public bool islogout;

        public bool DisableReconnection;

		public string SFSServerIP
		{
			get
			{
				return this._SFSServerIP;
			}
			set
			{
				this._SFSServerIP = value;
			}
		}

		public string StateName
		{
			get;
			set;
		}

		public string clientIpAddress
		{
			get;
			set;
		}

		public string NodeSocketUrl
		{
			get
			{
				return this._NodeSocketUrl;
			}
			set
			{
				this._NodeSocketUrl = value;
			}
		}

		public string RAFTomcatUrl
		{
			get
			{
				return this._RAFTomcatUrl;
			}
			set
			{
				this._RAFTomcatUrl = value;
			}
		}

		public string NodeAPI
		{
			get
			{
				return this._NodeAPI;
			}
			set
			{
				this._NodeAPI = value;
			}
		}

		public string WebPageUrl
		{
			get
			{
				return this._WebPageUrl;
			}
			set
			{
				this._WebPageUrl = value;
			}
		}

		/// <summary>
		/// Built fresh on each read from WebPageUrl. The base must end in '/', as the default does,
		/// or the path runs straight into the host. The trailing '?' lets a query string be
		/// appended directly.
		/// </summary>
		public string VipHistoryUrl
		{
			get
			{
				return this.WebPageUrl + "vipLedger/?";
			}
		}

		public string bbj_landing_page_url
		{
			get
			{
				return this.WebPageUrl + "promotions/bad-beat-jackpot";
			}
		}

		/// <summary>
		/// The only derived path built on NodeAPI rather than WebPageUrl, so it follows changes to
		/// the API base, not the web base.
		/// </summary>
		public string poker_roomlist_path
		{
			get
			{
				return this.NodeAPI + "api/v1/game/pokerlist";
			}
		}

		public string tourney_rule_path
		{
			get
			{
				return this.WebPageUrl + "onlinepoker/assets/rule.xml";
			}
		}

		/// <summary>
		/// Returns a relative path only, with no base prepended, unlike its neighbours; whoever
		/// uses it must supply the host.
		/// </summary>
		public string raisedisputeUrl
		{
			get
			{
				return "api/v1/user/raisedispute";
			}
		}

		public string RedirectUrl
		{
			get
			{
				return this.WebPageUrl + "appResponse/";
			}
		}

		public string RafLeaderBoardUrl
		{
			get
			{
				return this.WebPageUrl + "raf-contest?path=raf-contest-leaderboard";
			}
		}
		public string UXCamKey
		{
			get
			{
				return this._UXCamKey;
			}
			set
			{
				this._UXCamKey = value;
			}
		}

		public string CdnUrl
		{
			get
			{
				return this._CdnUrl;
			}
			set
			{
				this._CdnUrl = value;
			}
		}

		/// <summary>
		/// Concatenated onto CdnUrl with no separator added, so CdnUrl must keep its trailing '/'.
		/// </summary>
		public string poker_wallet_info_path
		{
			get
			{
				return this.CdnUrl+ "ngPoker/assets/resources/gameNotice.json";
			}
		}

        /// <summary>
        /// Fixed strings with no setter, as are AppsFlyerId and WebEngageKey below; changing them
        /// means editing these getters.
        /// </summary>
        public string AppsFlyerProjectNo
        {
			get {
				return "YOUR_APPSFLYER_PROJECT_NO";
			}
        }

        public string AppsFlyerId
        {
            get
            {
                return "YOUR_APPSFLYER_DEV_KEY";
            }
        }

        public string WebEngageKey
        {
            get
            {
                return "YOUR_WEBENGAGE_LICENSE_CODE";
            }
        }

		public CashierModel CashierModel
		{
			get;
			set;
		}

		public bool isRGExclusion
		{
			get;
			set;
		}

		public string RGExclusionTime
		{
			get;
			set;
		}

		public bool IsGameView
		{
			get;
			set;
		}

		public string FrontRoomName
		{
			get;
			set;
		}

		public string TermsAndCondition
		{
			get;
			set;
		}

		public string CurrentRoom
		{
			get;
			set;
		}

		public bool IslogOutRequestSent
		{
			get;
			set;
		}

		public bool IsAppInBackground
		{
			get;
			set;
		}

		public string LandToDefaultGameFromLobby
		{
			get;
			set;
		}

		public GeoLocation GeoLocation
		{
			get;
			set;
		}

		public bool ShowCardDealtWithTimestamp
		{
			get
			{
				return this.showCardDealtWithTimestamp;
			}
			set
			{
				this.showCardDealtWithTimestamp = value;
			}
		}

		/// <summary>
		/// Fixed identifiers with no backing field, so every read returns the same text.
		/// </summary>
		public string CommonApplicationKey
		{
			get
			{
				return "monopoker-cash";
			}
		}

		public string tourney_type
		{
			get
			{
				return "CASH";
			}
		}

		public string ClientName
		{
			get
			{
				return "cashandroidapp";
			}
		}

		public CurrentActivity ForegroundActivity
		{
			get;
			set;
		}

        public ReconnectionFailure ReconnectionFailed
        {
            get;
            set;
        }

		public List<MonoPoker.Priridor.entities.Game> RingGamesList
		{
			get;
			set;
		}

		public int RowIdClicked
		{
			get;
			set;
		}

        public int DisconnectInterval
        {
            get
            {
                return 900000;
            }
        }

        public bool IsForcefulDisconnection
        {
            get;
            set;
        }

        public bool ConnectingToSFSServer
        {
            get;
            set;
        }

        public bool IsMaxRoomJoinTrouneyWarning
        {
            get;
            set;
        }

        public string DomainName
        {
            get;
            set;
        }

        public UploadDocuments UploadDocEntity
        {
            get;
            set;
        }

        public string userNewDevice
        {
            get;
            set;
        }

        public UserDisconnect userDisconnect
        {
            get;
            set;
        }

        public bool deviceInfoFlag
        {
            get;
            set;
        }

        public bool networkInfoFlag
        {
            get;
            set;
        }

        public bool geoLocInfoFlag
        {
            get;
            set;
        }

        public bool appInfoFlag
        {
            get;
            set;
        }

        public AddressEntity address
        {
            get;
            set;
        }

        public string HoldAmtHistoryUrl
        {
            get
            {
                return this.WebPageUrl + "holdAmount?";
            }
        }

        public string cashierUrl
        {
            get;
            set;
        }

		/// <summary>
		/// Rebinds sfsclient to SFSComm.Instance on every call, but creates OpenGames and
		/// OpenTourneyGames only when they are null. Calling it again therefore keeps the games
		/// already open. GetMyPlayerId cannot find the player id until sfsclient is set here.
		/// </summary>
		public void initSFSClient()
		{
			this.sfsclient = SFSComm.Instance;
			bool flag = this.OpenGames == null;
			if (flag)
			{
				this.OpenGames = new List<GameViews>();
			}
			bool flag2 = this.OpenTourneyGames == null;
			if (flag2)
			{
				this.OpenTourneyGames = new List<TourneyView>();
			}
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so this runs off the UI
		/// thread. When connected, it first sends "game.onBackground" with an empty object, so the
		/// server receives the notice before the connection closes. It then disconnects and sets
		/// IsForcefulDisconnection to mark the disconnect as started here. When not connected, it
		/// only writes the log line.
		/// </summary>
		public void DisconnectionTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			LogManager.WriteToFile(LogManager.LogTags.GLOBAL_APP, "DisconnectionTimer_Elapsed", "Forcefully disconnect from server.", "LOBBY");
			bool isSmartFoxConnected = ConnectionState.IsSmartFoxConnected;
			if (isSmartFoxConnected)
			{
				SFSObject sfsobject = SFSObject.NewInstance();
				SFSComm.Instance.SendSFSCommand("game.onBackground", sfsobject, null);
                GlobalApp.Current.sfsclient.smartfox.Disconnect();
				this.IsForcefulDisconnection = true;
			}
		}

        /// <summary>
        /// Stopwatch reading in milliseconds at the previous serverTimer tick, used as the start of
        /// the next delta.
        /// </summary>
        public long oldTime { get; set; }
		/// <summary>
		/// Advances ServerDateTime by the stopwatch time since the last tick rather than by the
		/// timer interval, so late or missed ticks do not make the clock drift. Example: oldTime
		/// 5000 and a stopwatch reading of 6020 add 1020 ms, and oldTime becomes 6020.
		/// serverTimeStopWatch must be non-null. oldTime should match the stopwatch at the moment
		/// ServerDateTime was last set; otherwise the first tick adds the whole gap, and a
		/// stopwatch reset gives a negative delta that moves the clock back.
		/// </summary>
		public void serverTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			var elapsedMs = GlobalApp.Current.serverTimeStopWatch.ElapsedMilliseconds;
            this.ServerDateTime = this.ServerDateTime.AddMilliseconds(elapsedMs  - oldTime);
            oldTime = elapsedMs;
		}

		/// <summary>
		/// Null until initSFSClient runs.
		/// </summary>
		public  List<GameViews> OpenGames { get; set; }

		public Android.App.Application AppContext { get; set; }

		/// <summary>
		/// Fixed variant identifiers; the private gametype and ringVariant fields default to the
		/// same "HOLDEM" text that RING_HOLDEM returns.
		/// </summary>
		public string RING_OMAHA
		{
			get
			{
				return "OMAHA";
			}
		}

        public string RING_OMAHA_TEXT
        {
            get
            {
                return "PL Omaha";
            }
        }

		public string RING_HOLDEM
		{
			get
			{
				return "HOLDEM";
			}
		}

		public string RING_CP
		{
			get
			{
				return "PINEAPPLE_CZ";
			}
		}

		public string RING_OMAHA_HL
		{
			get
			{
				return "OMAHA_HL";
			}
		}

		public string RING
		{
			get
			{
				return "RING";
			}
		}

		public string RING_OMAHA_5
		{
			get
			{
				return "OMAHA_5";
			}
		}

		public string RING_HOLDEMPP
		{
			get
			{
				return "HOLDEM_PP";
			}
		}

        /// <summary>
        /// Defaults to true through the property initializer.
        /// </summary>
        public bool IsHoldemPlus { get; set; } = true;

        /// <summary>
        /// These joined and status collections have no initializer and stay null until assigned.
        /// The status maps are keyed by tourney id (int) or table name (string), with a short
        /// status value.
        /// </summary>
        public List<int> gameJoinedList
        {
            get;
            set;
        }

		public List<int> tourneyJoinedList
		{
			get;
			set;
		}

		public ConcurrentDictionary<int, short> tourneyStatusList
		{
			get;
			set;
		}

		public List<string> sngJoinedTableList
		{
			get;
			set;
		}

		public ConcurrentDictionary<string, short> sngStatusList
		{
			get;
			set;
		}

		internal List<MonoPoker.Priridor.entities.Game> RoomsList
		{
			get;
			set;
		}

		internal List<MonoPoker.Priridor.entities.TourneyTableEntityList.Game> TourneyRoomsList
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only and fixed at 1; TourneyTransitionTime below is also fixed at 1.
		/// </summary>
		public int TourneyRoomJoinLimit
		{
			get
			{
				return 1;
			}
		}

		public int TourneyTransitionTime
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Counts OpenTourneyGames and falls back to 0 while that list is still null, as it is
		/// before initSFSClient.
		/// </summary>
		public int JoinedTourneyCount
		{
			get
			{
				bool flag = this.OpenTourneyGames != null;
				checked
				{
					int result;
					if (flag)
					{
						result = this.OpenTourneyGames.Count;
					}
					else
					{
						result = 0;
					}
					return result;
				}
			}
		}

		public List<TourneyTableEntityList.Game> TourneyList
		{
			get;
			set;
		}

		public List<TourneyView> OpenTourneyGames { get; set; }

		/// <summary>
		/// Returns fixed rule text joined with "&lt;br/&gt;&lt;br/&gt;" separators, so it needs a
		/// view that renders HTML to show the line breaks.
		/// </summary>
		public string GetDefaultTourneyRules()
		{
			return string.Empty + "1. Players are automatically seated on random tables at the start of the game. Again while merging the tables, players are picked in a random order.<br/><br/>" + "2. In case of Disconnection in paid tournaments, players can join back anytime. However, their SB and BB will be posted (if applicable), till their chip stack becomes zero.<br/><br/>" + "3. The decision of www.cardroom.example in any dispute regarding winning and disbursement of prizes shall be final and binding on all participants.<br/><br/>";
		}

        /// <summary>
        /// Same HTML-separated format as the default rules, with six numbered bounty items.
        /// </summary>
        public string GetBountryTourneyRules()
        {
            return string.Empty + "1. Bounty Amount is shown in the Tournament Lobby.<br/><br/>" + "2. Bounty Amount is shown separately from the Tournament Entry Fees.<br/><br/>" + "3. Bounty is placed on every entrant in the tournament." +
				"Every time you eliminated somebody, you are awarded the eliminated players bounty.<br/><br/>" + "4. In case of an elimination during a Split Pot, all the winners of the Split Pot will share the eliminated players bounty.<br/><br/>" +
				"5. The eventual winner of the Tournament is awarded his/her own bounty.<br/><br/>" + "6. Bounty amount won will be directly credited to the accounts of the players at the end of every hand.<br/><br/>";
        }

		/// <summary>
		/// Not created in this class; Dispose releases it only if something has assigned it.
		/// </summary>
		public Timer DisconnectionTimer { get; set; }

		/// <summary>
		/// Moved forward only by serverTimer_Elapsed; other code sets the starting value.
		/// </summary>
		public DateTime ServerDateTime { get; set; }

		/// <summary>
		/// Runs the managed cleanup, then suppresses finalization so the finalizer does not call
		/// Dispose(false) afterwards.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes the timers only on the explicit path (Disposing true); the finalizer path skips
		/// them. IsDisposed is set on both paths, so a second call does nothing.
		/// </summary>
		protected void Dispose(bool Disposing)
		{
			bool isDisposed = this.IsDisposed;
			if (!isDisposed)
			{
				bool disposing = Disposing;
				if (disposing)
				{
					bool flag = this.serverTimer != null;
					if (flag)
					{
						this.serverTimer.Dispose();
					}
					bool flag2 = this.DisconnectionTimer != null;
					if (flag2)
					{
						this.DisconnectionTimer.Dispose();
					}
				}
			}
			this.IsDisposed = true;
		}

        /// <summary>
        /// Reads the Android ID from Settings.Secure through the application context and gives it
        /// to AppsFlyer before tracking the event. It then sets the customer user id and calls
        /// DispatchLocalHits. The payload carries Username and GetMyPlayerId, and reading
        /// GetMyPlayerId can trigger a one-time SDK login. The catch handles Java.Lang.Exception,
        /// and the error is only logged.
        /// </summary>
        public void RegisterAppsFlyerEvent(string eventName,Context context)
        {
            var androidId = string.Empty;
            try
            {
                androidId = Secure.GetString(Android.App.Application.Context.ContentResolver, Secure.AndroidId);
                AppsFlyerLib.Instance.SetAndroidIdData(androidId);
                LogManager.WriteToFile(LogManager.LogTags.MarketingData,"Android id : RegisterAppsFlyerEvent","Android id for "+eventName+" is :"+androidId, "RegisterAppsFlyerEvent");
                AppsFlyerLib.Instance.TrackEvent(context, eventName, new Dictionary<string, Java.Lang.Object> {
                   {
                        "af_customer_user_id",  Current.Username
                   },
                   {
                        "player_id", Current.GetMyPlayerId
                   }
                });
                AppsFlyerLib.Instance.SetCustomerUserId(Current.Username);

                GameApplication.Current.DispatchLocalHits();
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MAT, ex,"RegisterAppsFlyerEvent");
            }
        }

        /// <summary>
        /// Each character that is not a word character becomes '_', and leading and trailing
        /// underscores are trimmed. Example: "Add Cash!" becomes "Add_Cash_", then "Add_Cash". All
        /// three arguments must be non-null, since Regex.Replace rejects null.
        /// </summary>
        public void RegisterGoogleAnalyticsEvent(string eventName,string eventAction,string eventLabel)
        {
            try
            {
                eventName = Regex.Replace(eventName, @"[^\w\d]", "_").Trim('_');
                eventAction = Regex.Replace(eventAction, @"[^\w\d]", "_").Trim('_');
                eventLabel = Regex.Replace(eventLabel, @"[^\w\d]", "_").Trim('_');

                Dictionary<string,string> param = new Dictionary<string, string>();
                // An action or label that cleans down to empty is left out of the parameters
                // rather than sent blank.
                if (!string.IsNullOrEmpty(eventAction))
                {
                    param.Add("event_action", eventAction);
                }
                if (!string.IsNullOrEmpty(eventLabel))
                {
                    param.Add("event_label", eventLabel);
                }
                
                // user_id is always added, even when GetMyPlayerId is still -1 because the id is
                // not yet known.
                param.Add("user_id",Current.GetMyPlayerId.ToString());
                param.Add("user_name", Username);
                SendFirebaseAnalyticsEvent(eventName, param);
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MAT, ex, "RegisterGoogleAnalyticsEvent");
            }
        }

        /// <summary>
        /// Copies each pair into a Bundle as a string and logs it through
        /// GameApplication.Current.mFirebaseAnalytics, which must already be set. Errors are
        /// logged, not rethrown.
        /// </summary>
        public void SendFirebaseAnalyticsEvent(string eventName, Dictionary<string, string> param)
        {
            try
            {
                Bundle bl = new Bundle();
                foreach(KeyValuePair<string,string> data in param)
                {
                    bl.PutString(data.Key, data.Value);
                }
                GameApplication.Current.mFirebaseAnalytics.LogEvent(eventName, bl);
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MAT, ex, "SendFirebaseAnalyticsEvent");
            }
        }

        /// <summary>
        /// Finalizer path: calls Dispose(false), so only the disposed flag is set and the timers
        /// are not touched.
        /// </summary>
        ~GlobalApp()
		{
			this.Dispose(false);
		}

        /// <summary>
        /// myPlayerId caches the id, with -1 meaning not known yet. The id is read from the
        /// SmartFox "PlayerId" user variable only while it is -1 and sfsclient, smartfox and MySelf
        /// are all present. Once the id is positive, the SDK login runs once. webEngageFlag is set
        /// before Login, so a failing Login is not retried. Example: a call before the variable
        /// exists returns -1; once PlayerId is 123, the next call caches 123 and logs in once, and
        /// later calls return the cached value. Resetting myPlayerId to -1 forces a re-read but not
        /// a second login unless webEngageFlag is cleared too.
        /// </summary>
        public int GetMyPlayerId
        {
            get
            {
                if (myPlayerId == -1 || !webEngageFlag)
                {
                    try
                    {
                        if (myPlayerId == -1 && Current.sfsclient!=null && Current.sfsclient.smartfox!=null && Current.sfsclient.smartfox.MySelf!=null && Current.sfsclient.smartfox.MySelf.ContainsVariable("PlayerId"))
                        {
                            myPlayerId = ((Variable)GlobalApp.Current.sfsclient.smartfox.MySelf.GetVariable("PlayerId")).GetIntValue();
                        }

                        if (myPlayerId > 0 && !webEngageFlag)
                        {
                            Com.Prideno.Sdk.Android.IUser mUser = Com.Prideno.Sdk.Android.PrideNo.Get().User();
                            webEngageFlag = true;
                            mUser.Login(myPlayerId.ToString());
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex,"GetMyPlayerId");
                    }
                    return myPlayerId;
                }
                return myPlayerId;
            }
        }

        public string bonusCodeTextMessage
        {
            get;
            set;
        }

        public List<SpadeUser> SpadeUsers { get; set; }

        public string bonusCodeType { get; set; } = "NA";

        public List<int> FilteredSpadeUser { get; set; }

        /// <summary>
        /// Keyed by a double and created with the instance, so it is never null at first use.
        /// </summary>
        public Dictionary<double, List<CardsArrayData>> ContestCardList = new Dictionary<double, List<CardsArrayData>>();

        public bool crateEnable { get; set; }
		public bool NewUiResolution
		{
			get
			{
				return this.NewUiResolutionFlag;
			}
			set
			{
				this.NewUiResolutionFlag = value;
			}
		}

		public string deeplinkingData { get; set; }
		public string deeplinkingCashierAmount { get; set; }
		public string deeplinkingCashierBonus { get; set; }

		/// <summary>
		/// Passes the screen name and data to the SDK's ScreenNavigated. Any exception, including
		/// Java ones, is logged and swallowed, so callers never see a failure.
		/// </summary>
		public void InAppMessagePlacement(string screenName,Dictionary<string,Java.Lang.Object> screenData)
		{
			try
			{
				Com.Prideno.Sdk.Android.PrideNo.Get().Analytics().ScreenNavigated(screenName, screenData);
            }
            catch (Exception ex)
            {
				LogManager.WriteToFile(LogManager.LogTags.GLOBAL_APP, ex, "InAppMessagePlacement");
            }
		}

		/// <summary>
		/// Wraps the name in a one-entry map under "screenName". The string converts to
		/// Java.Lang.Object implicitly, as the dictionary type requires.
		/// </summary>
		public void SetScreenName(string screenName)
		{
			try
			{
				Dictionary<string, Java.Lang.Object> screenData = new Dictionary<string, Java.Lang.Object>();
				screenData.Add("screenName", screenName);
				InAppMessagePlacement(screenName, screenData);
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GLOBAL_APP, ex, "SetScreenName");
			}
		}

        public bool UserAdminMessageFlag
        {
            get
            {
                return userAdminMsg;
            }
            set
            {
                userAdminMsg = value;
            }
        }

        public Timer AdminMsgTimer
        {
            get;
            set;
        }

        public string AdminMsg
        {
            get;
            set;
        }

        public bool isTokenRequestSent;
		public string act_nam
		{
			get;
			set;
		}
		public string act_val
		{
			get;
			set;
		}

		public List<string> waitingInfoList = new List<string>();
		public List<string> waitingConfigList { get; set; }

		internal HandChallengeStatusData handChallengeStatus { get; set; }

		internal string HandChallengeWinLeagueIdRoom { get; set; }

		internal bool ForcedJoin { get; set; }

		public bool IsNodeConnected
		{
			get
			{
				return isNodeConnected;
			}
			set
			{
				isNodeConnected = value;
			}
		}

		/// <summary>
		/// Backed by defaultTimeDifference, which starts at 2000.
		/// </summary>
		public int DefaultTimeDifference
		{
			get
			{
				return defaultTimeDifference;
			}
			set
			{
				defaultTimeDifference = value;
			}
		}

        public List<ClsListItem> privateTableConfigs { get; set; }

		public List<KeyValuePair<int, Elrorio52RecRespData>> elrorio52RecognizePlayerDetails = new List<KeyValuePair<int, Elrorio52RecRespData>>();
        public List<UserNoteEntity> notePlayerList = new List<UserNoteEntity>();
        // Player notes: base URL of the notes service and the session token its calls carry.
        public string URL { get { return TomcatUrl + "PokerService/"; } }
        public string SessionToken { get { return NodeSessionId; } }
        // Save-note request body; the {x…x} placeholders are filled in by the caller.
        public string GetPlayerNoteSaveBody() { return "{\"userId\":" + GetMyPlayerId + ",\"opponentId\":{xopponentxid},\"color\":{xucolorx},\"opponentName\":\"{xopponentxname}\"}"; }
        /// <summary>
        /// Builds the save-notes call: NodeAPI plus the lobby path plus "saveUserNotes", with
        /// NodeSessionId as the token header. NodeSessionId starts as an empty string, so a call
        /// made before it is set carries an empty token.
        /// </summary>
        public MonoPoker.Controllers.ApiCallParameters GetPlayerNoteSaveHeader()
        {
            return new MonoPoker.Controllers.ApiCallParameters() { Url = NodeAPI + MonoPoker.Network.ConstantsValue.nodeLobbyserve + "saveUserNotes", ApiName = MonoPoker.Network.ConstantsValue.saveUserNotes, CustomHeader = new KeyValuePair<string, object>(MonoPoker.Network.ConstantBetUrl.Token, NodeSessionId) };
        }

		public bool IsReconnecting
		{
			get
			{
				return isReconnecting;
			}
			set
			{
				isReconnecting = value;
			}
		}

		public string MediaSource { get; set; }

		public string ApplicationKey { get; set; }

		public string AppVersion { get; set; }

		public string DeviceId { get; set; }

		public string OldValueOfMobileNetwork { get; set; }

		public bool IsNetworkSwitch
		{
			get
			{
				return isNetworkSwitch;
			}
			set
			{
				isNetworkSwitch = value;
			}
		}

        /// <summary>
        /// Field defaults used by the properties above; each property getter returns the current
        /// value, so runtime assignments replace these defaults.
        /// </summary>
        public bool useEncryption = true;
        private int _SFSServerPort = 9933;
		private int _SFSHttpsServerPort = 443;
		public string pgReponse = string.Empty;
		private string chiptype = "cash";
		private string gametype = "HOLDEM";
		private string ringVariant = "HOLDEM";
		public List<string> currentBrowserTxn = new List<string>();
		public List<Priridor.entities.MultiRoom> selectedJoinedRooms = new List<Priridor.entities.MultiRoom>();
		public List<Priridor.entities.MultiRoom> exitRooms = new List<Priridor.entities.MultiRoom>();
		private string _SFSServerIP = "sfs.cardroom.example";
		private string _NodeSocketUrl = "https://analytics.cardroom.example/";
		private string _TomcarUrl = "https://application.cardroom.example/";
		/// <summary>
		/// Public field with no property wrapper; URL reads it and appends "PokerService/", so it
		/// must keep its trailing '/'.
		/// </summary>
		public string TomcatUrl = "https://application.cardroom.example/";
		private string _RAFTomcatUrl = "https://raf.cardroom.example/";
		private string _NodeAPI = "https://api.cardroom.example/";
		private string _WebPageUrl = "https://www.cardroom.example/";
		private string _UXCamKey = "YOUR_UXCAM_APP_KEY";
		private string _CdnUrl = "https://cdn.cardroom.example/";
		public string razorJsPath = "https://checkout.razorpay.com/v1/razorpay.js";
		public const string KhelJaaoCampaignUrl = "https://www.cardroom.example/promotions/KhelJaao?clientName=monopoker-cash";
		public string PrivacyPolicyUrl = "https://www.cardroom.example/privacy-policy";
		public string CertificationUrl = "https://www.cardroom.example/certification";
		public string TermsConditionUrl = "https://www.cardroom.example/terms-of-use";
		private bool showCardDealtWithTimestamp = true;
		public const string HowToPlayVideoUrl = "http://www.youtube.com/embed/7uL3XllfPnE?enablejsapi=1&amp;origin=https%3A%2F%2Fcardroom.example&amp;widgetid=1";
		public const string LearnHoldemPlusUrl = "videos/HoldemPP.mp4";
		public const string LearnOmaha5Url = "https://www.youtube.com/embed/hdNEEaCSQRA?enablejsapi=1&amp;origin=https%3A%2F%2Fsfs.cardroom.example&amp;widgetid=1";
		public const string TutorialVideoUrl = "interactive-tutorial";
		public const string DomainApi = "https://api.cardroom.example/";
		public bool IsPGSandboxEnvironment;
		/// <summary>
		/// Empty until assigned; both SessionToken and the save-notes header read it on each call.
		/// </summary>
		public string NodeSessionId = string.Empty;
		public bool IsBBStackEnabled = true;
		public bool isFirstDepositor;
		public RedeemCrownInfoDataEntity redeemCrownInfoEntity;
		public bool webEngageFlag;
		public bool showFreerolltab;
		public bool isjuspay;
		public SFSComm sfsclient;
		public bool isRegisterNow;
		public TermsandConditions _TermsandCondition;
		public List<RoomDataEntity> roomDataStored = new List<RoomDataEntity>();
		public bool isSavedInstanceCalled;
		public LobbyContestList multipleLeaderBoard;
		/// <summary>
		/// Neither the stopwatch nor the timer is created here. serverTimer_Elapsed reads the
		/// stopwatch, and Dispose releases the timer.
		/// </summary>
		public Stopwatch serverTimeStopWatch;
		public Timer serverTimer;
		public LobbyFilter lobbyfilter;
		public int noteColor;
		private bool userAdminMsg;
		public bool NewUiResolutionFlag;
		public bool isGameAreaOpenedAlready;
		private bool isNodeConnected;
		public CancellationTokenSource ctsToken;
		private bool isReconnecting;
		public List<int> elrorio52RecognizePlayers = new List<int>();
		public GamingDomainInfo domainData;
		public VersioninfoData versioninfoData;
		public long downloadId;
		private int defaultTimeDifference = 2000;
		public bool isNetworkSwitch;
		public int maxAttempCount = 3;
		public AppTrackingAPI appTrackingAPI = new AppTrackingAPI();
		/// <summary>
		/// -1 is the "not known" sentinel that GetMyPlayerId checks before reading the id from
		/// SmartFox.
		/// </summary>
		public int myPlayerId = -1;
		public List<OpenGameLayoutOnLobby> OpenGameTabs = new List<OpenGameLayoutOnLobby>();
		private bool IsDisposed;
		/// <summary>
		/// The static initializer creates the single instance once, and type initialization runs
		/// once per process. The field is private and assigned nowhere else in the class.
		/// </summary>
		private static GlobalApp current = new GlobalApp();
		public bool isPokerWalletPopupPending;
		public Square.Picasso.Picasso picassoPromotions;
		public int joinedRoomCount;
		public List<MultiRoom> listRoomNameGameType;
        public string tableMergeRoomName;
		public bool IsPasswordChanged;
		public string rsaKey;
		public string aesKey;
		public string ngAccVersion;
		public string decyptedAesKey;
        public bool redemptionFlag;
		public PokerWalletInfoEntity pokerWalletInfo;
        public bool isTransactionPending;
        /// <summary>
        /// Returns the same instance on every read, so all callers share one set of state.
        /// </summary>
        public static GlobalApp Current
		{
			get
			{
				return GlobalApp.current;
			}
		}
	}
}
