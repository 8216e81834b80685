/*
 * Static helpers shared across the app: cached font loading, string, date and number formatting,
 * server clock sync, session teardown, theme and logo image files, notifications,
 * shared-preference access, audit payload building and document-picker path resolution. Server
 * time flows from GetServerTime through a timed request into OnServerTimeResponse. That method
 * stores a shifted clock on GlobalApp.Current and starts a 250 ms timer once;
 * DifferenceServerTimeNTimestamp reads that clock and DisposeServerTimer tears it down.
 * ClearGlobalData resets session state on GlobalApp.Current and calls DisposeServerTimer, then
 * RestoreUserSettings. Audit helpers cache their dictionaries in static fields that GetAuditLog
 * reuses and ClearAuditLog empties, while theme images live in a private directory written by
 * SaveThemeImage and read back by getThemeImage and MergeTwoImages.
 */
namespace MonoPoker.Utilities
{
    using global::Android.Content.PM;
    using global::Android.Graphics.Drawables;
    using global::Android.Support.V4.App;
    using global::Android.Support.V4.Content;
    using global::Android.Widget;
    using global::System.Net;
    using System.Text;
    using MonoPoker.Global;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Timers;
    using Android.App;
    using Android.Content;
    using Android.Content.Res;
    using Android.Database;
    using Android.Graphics;
    using Android.Net;
    using Android.Net.Wifi;
    using Android.OS;
    using Android.Preferences;
    using Android.Provider;
    using Android.Support.CustomTabs;
    using Android.Telephony;
    using Android.Text;
    using Android.Views;
    using Com.CaldeTra;
    using MonoPoker.Controllers;
    using MonoPoker.Helpers;
    using MonoPoker.Priridor.common;
    using MonoPoker.Priridor.entities;
    using MonoPoker.UploadDoc;
    using Newtonsoft.Json;
    using Org.Json;
    using Square.Picasso;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Threading;
    using System.Threading.Tasks;
    using View = Android.Views.View;

    /// <summary>
    /// All members are static, so the typeface fields, the slow-reply counter, the merge guard and
    /// the audit dictionaries are shared by every caller for the life of the process.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Each typeface field stays null until its getter first runs, then holds the loaded font
        /// for reuse on every later call.
        /// </summary>
        private static Typeface typeFaceCalibri = null;
        private static Typeface typefaceNunito = null;
        private static Typeface typefaceNunitoBold = null;
        private static Typeface typefaceNunitoSemibold = null;
        private static Typeface typeFaceOswald = null;
        private static Typeface typeFaceCard = null;
        private static Typeface typefacePaddington = null;
        /// <summary>
        /// Counts slow server-time replies in OnServerTimeResponse; it goes back to 0 only when it
        /// reaches 3.
        /// </summary>
        private static int count = 0;

        /// <summary>
        /// Palette indexed by GetNoteColor; entry 0, gray, is also the fallback for indexes past
        /// the end. Yellow appears at both index 3 and index 9.
        /// </summary>
        public static List<Color> colorList = new List<Android.Graphics.Color>
            () { Android.Graphics.Color.Gray, Android.Graphics.Color.Rgb(173, 249, 231), Android.Graphics.Color.Magenta,
                 Android.Graphics.Color.Yellow, Android.Graphics.Color.Rgb(98, 174, 246),Android.Graphics.Color.Rgb(235, 99, 79),
                 Android.Graphics.Color.Rgb(187, 245, 105),Android.Graphics.Color.Rgb(96, 91, 243),Android.Graphics.Color.Orange, 
                 Android.Graphics.Color.Yellow
            };


        public static void SetFont(Context context, View view, string fontType, string fontWeight)
        {
            // Ubuntu Regular is the default, and it is kept when fontType matches no case; each
            // call reads the asset anew instead of using the cached getters below.
            Typeface typeface = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/Ubuntu-Regular.ttf");
            TypefaceStyle style = TypefaceStyle.Normal;
            // The cast throws InvalidCastException when view is not a TextView or a subclass of
            // it, such as Button.
            TextView tv = (TextView)view;

            switch (fontType)
            {
                case "Ubuntu":
                    typeface = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/Ubuntu-Regular.ttf");
                    break;
                case "Oswald":
                    typeface = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/Oswald-Regular.ttf");
                    break;

                case "OswaldBook":
                    typeface = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/Oswald.ttf");
                    break;
            }

            // Any fontWeight other than "Bold", including null or an unknown word, leaves the
            // style Normal.
            switch (fontWeight)
            {
                case "Normal":
                    style = TypefaceStyle.Normal;
                    break;
                case "Bold":
                    style = TypefaceStyle.Bold;
                    break;
            }

            tv.SetTypeface(typeface, style);
        }

        /// <summary>
        /// Lazily loads the font once; on later calls the context argument is ignored because the
        /// cached Typeface is returned straight away.
        /// </summary>
        public static Typeface getCalibri(Context context)
        {
            if (typeFaceCalibri == null)
            {
                typeFaceCalibri = Typeface.CreateFromAsset(context.Assets, "fonts/Calibri.otf");
            }
            return typeFaceCalibri;
        }

        public static Typeface getNunito(Context context)
        {
            if (typefaceNunito == null)
            {
                typefaceNunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
            }
            return typefaceNunito;
        }
        public static Typeface getNunitoBold(Context context)
        {
            if (typefaceNunitoBold == null)
            {
                typefaceNunitoBold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Bold.ttf");
            }
            return typefaceNunitoBold;
        }
        public static Typeface getNunitoSemiBold(Context context)
        {
            if (typefaceNunitoSemibold == null)
            {
                typefaceNunitoSemibold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");
            }
            return typefaceNunitoSemibold;
        }

        public static Typeface getOswald(Context context)
        {
            if (typeFaceOswald == null)
            {
                typeFaceOswald = Typeface.CreateFromAsset(context.Assets, "fonts/Oswald-Light.ttf");
            }
            return typeFaceOswald;
        }

        public static Typeface getCardFont(Context context)
        {
            if (typeFaceCard == null)
            {
                typeFaceCard = Typeface.CreateFromAsset(context.Assets, "fonts/cards21.ttf");
            }
            return typeFaceCard;
        }


        public static Typeface gettypefacePaddington(Context context)
        {
            if (typefacePaddington == null)
            {
                typefacePaddington = Typeface.CreateFromAsset(context.Assets, "fonts/PaddingtonSC.ttf");
            }
            return typefacePaddington;
        }

        /// <summary>
        /// Returns the SHA-256 of the UTF-8 bytes as lowercase hex, two characters per byte, so the
        /// result is always 64 characters; a byte 0x0A appends "0a". A null value makes GetBytes
        /// throw, and nothing here catches it.
        /// </summary>
        public static string sha256_hash(string value)
        {
            StringBuilder Sb = new StringBuilder();
            using (SHA256 hash = SHA256Managed.Create())
            {
                Encoding enc = Encoding.UTF8;
                Byte[] result = hash.ComputeHash(enc.GetBytes(value));

                foreach (Byte b in result)
                {
                    Sb.Append(b.ToString("x2"));
                }
            }
            return Sb.ToString();
        }
        /// <summary>
        /// Drops the cached audit dictionaries so that the next GetAuditLog rebuilds them from
        /// fresh app, device and network data.
        /// </summary>
        public static void ClearAuditLog()
        {
            NetWorkLog = null;
            DeviceInfoLog = null;
            AppInfoLog = null;
        }

        /// <summary>
        /// Resets session state held on GlobalApp.Current under the login/logout log tag, in an
        /// order where objects are disposed, cancelled or finished before their references are
        /// dropped.
        /// </summary>
        public static void ClearGlobalData()
        {
            LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "ClearGlobalData", "Reset all data", "LOBBY");
            GlobalApp.Current.Username = string.Empty;
            GlobalApp.Current.Password = string.Empty;
            GlobalApp.Current.IsLogged = false;
            GlobalApp.Current.ChipType = "cash";
            GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;
            GlobalApp.Current.RingVariant = GlobalApp.Current.RING_HOLDEM;
            GlobalApp.Current.IsGameView = false;
            GlobalApp.Current.CurrentRoom = string.Empty;
            GlobalApp.Current.UPIaddress = string.Empty;
            GlobalApp.Current.tableMergeRoomName = string.Empty;
            GlobalApp.Current.NodeSessionId = string.Empty;
            // Timers on each open game are disposed while the list can still be reached; OpenGames
            // is set to null further down.
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
            {
                foreach (MonoPoker.Priridor.models.GameViews gameView in GlobalApp.Current.OpenGames)
                {
                    gameView.model.DisposeAllTimers();
                }
            }
            // Tourney timers are cleared through the controller before OpenTourneyGames is nulled
            // below.
            if (GlobalApp.Current.OpenTourneyGames != null && GlobalApp.Current.OpenTourneyGames.Count > 0)
            {
                MonoPoker.Tourney.TourneyRoomViewController.Instance.ClearTourneyTimers();
            }

            GlobalApp.Current.webEngageFlag = false;
            GlobalApp.Current.OpenGames = null;
            GlobalApp.Current.OpenTourneyGames = null;
            GlobalApp.Current.sfsclient = null;
            GlobalApp.Current.IslogOutRequestSent = false;
            GlobalApp.Current.gameJoinedList = null;
            GlobalApp.Current.tourneyJoinedList = null;
            GlobalApp.Current.tourneyStatusList = null;
            GlobalApp.Current.sngJoinedTableList = null;
            GlobalApp.Current.sngStatusList = null;
            GlobalApp.Current._TermsandCondition = null;
            GlobalApp.Current.myPlayerId = -1;
            // elrorio52RecognizePlayers and several other collections are cleared without a null
            // check. This relies on GlobalApp keeping them non-null.
            GlobalApp.Current.elrorio52RecognizePlayers.Clear();
            if(GlobalApp.Current.SpadeUsers != null)
            {
                GlobalApp.Current.SpadeUsers.Clear();
            }
            if(GlobalApp.Current.FilteredSpadeUser != null)
            {
                GlobalApp.Current.FilteredSpadeUser.Clear();
            }
            GlobalApp.Current.elrorio52RecognizePlayerDetails.Clear();
            if (GlobalApp.Current.lobbyfilter != null)
            {
                GlobalApp.Current.lobbyfilter.cashFilter.ResetToDefaultForConfigView();
                GlobalApp.Current.lobbyfilter.sngFilter.ResetToDefaultForRoomView();
                GlobalApp.Current.lobbyfilter.tourneyFilter.ResetToDefaultForRoomView();
            }
            // The Picasso instance is disposed before its reference is dropped, so nothing is left
            // holding it.
            if(GlobalApp.Current.picassoPromotions != null)
            {
                GlobalApp.Current.picassoPromotions.Dispose();
                GlobalApp.Current.picassoPromotions = null;
            }
            GlobalApp.Current.UploadDocEntity = null;
            GlobalApp.Current.roomDataStored.Clear();
            // Any document upload in progress is cancelled and an open file-explorer activity is
            // finished, since the upload entity was just cleared.
            UploadDocViewController.Instance.CancelUploadDocService();
            if(GameApplication.Current.FileExplorerActivity != null)
            {
                GameApplication.Current.FileExplorerActivity.Finish();
            }

            // DisposeServerTimer leaves serverTimer null, so the next default GetServerTime call
            // will request the time and start a fresh clock.
            DisposeServerTimer();
            // RestoreUserSettings sets IsFinalTabelChecked to true, but the assignment further
            // down runs later, so the flag is false after a full reset.
            RestoreUserSettings();
            GlobalApp.Current.crateEnable = false;
            GlobalApp.Current.isRGExclusion = false;
            GlobalApp.Current.RGExclusionTime = string.Empty;
            GlobalApp.Current.waitingConfigList = null;
            if (GlobalApp.Current.OpenGameTabs != null)
            {
                GlobalApp.Current.OpenGameTabs.Clear();
            }
            GlobalApp.Current.listRoomNameGameType = null;
            GlobalApp.Current.selectedJoinedRooms.Clear();
            GlobalApp.Current.exitRooms.Clear();
            GlobalApp.Current.HandChallengeWinLeagueIdRoom = string.Empty;
            GlobalApp.Current.ForcedJoin = false;
            GlobalApp.Current.handChallengeStatus = null;
            TableThemeSettings.selectedTableBG = string.Empty;
            TableThemeSettings.selectedTableOuterBG = string.Empty;
            UserPrefrences.IsFinalTabelChecked = false;
            GlobalApp.Current.waitingInfoList.Clear();
            GlobalApp.Current.currentBrowserTxn.Clear();
            GlobalApp.Current.privateTableConfigs = null;
        }

        // Restore default user settings
        public static void RestoreUserSettings()
        {
            // The toggle flags return to true, the remaining wallet limit goes back to 5, and any
            // pending wallet popup is cleared.
            UserPrefrences.IsEmoji = true;
            UserPrefrences.IsSendItem = true;
            UserPrefrences.remainingPokerWalletLimit = 5;
            UserPrefrences.IsFinalTabelChecked = true;
            GlobalApp.Current.isPokerWalletPopupPending = false;

            // The pre-flop presets map positions to fractions: key 0 is "1/2" and 0.5, key 1 is
            // "3/4" and 0.75, key 2 is "Pot" and 1, and key 3 is "Max", with 1 held separately in
            // Max. The dictionary keys match indexes in TextArray.
            UserPrefrences.customBetPreFlop = new CustomBetPreFlop();
            UserPrefrences.customBetPreFlop.Max = new Dictionary<int, double>();
            UserPrefrences.customBetPreFlop.Max.Add(3, 1);
            UserPrefrences.customBetPreFlop.Pot = new Dictionary<int, double>();
            UserPrefrences.customBetPreFlop.Pot.Add(0, 0.5);
            UserPrefrences.customBetPreFlop.Pot.Add(1, 0.75);
            UserPrefrences.customBetPreFlop.Pot.Add(2, 1);
            UserPrefrences.customBetPreFlop.TextArray = new string[] { "1/2", "3/4", "Pot", "Max" };
            UserPrefrences.customBetPreFlop.DispTextArray = new string[] { "1/2", "3/4", "Pot", "Max" };

            // The post-flop presets are built as separate objects with the same values, so a later
            // change to one street's presets leaves the other unchanged.
            UserPrefrences.customBetPostFlop = new CustomBetPostFlop();
            UserPrefrences.customBetPostFlop.Max = new Dictionary<int, double>();
            UserPrefrences.customBetPostFlop.Max.Add(3, 1);
            UserPrefrences.customBetPostFlop.Pot = new Dictionary<int, double>();
            UserPrefrences.customBetPostFlop.Pot.Add(0, 0.5);
            UserPrefrences.customBetPostFlop.Pot.Add(1, 0.75);
            UserPrefrences.customBetPostFlop.Pot.Add(2, 1);
            UserPrefrences.customBetPostFlop.TextArray = new string[] { "1/2", "3/4", "Pot", "Max" };
            UserPrefrences.customBetPostFlop.DispTextArray = new string[] { "1/2", "3/4", "Pot", "Max" };

            string button1Text = "1/2";
            // The chained assignment gives the pre-flop and post-flop action-panel buttons the
            // same label as the matching TextArray entry.
            UserPrefrences.ActionPanelPreFlopButton1 = UserPrefrences.ActionPanelPostFlopButton1 = button1Text;

            string button2Text = "3/4";
            UserPrefrences.ActionPanelPreFlopButton2 = UserPrefrences.ActionPanelPostFlopButton2 = button2Text;

            string button3Text = "Pot";
            UserPrefrences.ActionPanelPreFlopButton3 = UserPrefrences.ActionPanelPostFlopButton3 = button3Text;

            string button4Text = "Max";
            UserPrefrences.ActionPanelPreFlopButton4 = UserPrefrences.ActionPanelPostFlopButton4 = button4Text;

            UserPrefrences.isBigBlind = true;
        }

        /// <summary>
        /// Capitalizes only the first character and keeps the rest unchanged, so "hELLO" gives
        /// "HELLO". Null or empty input gives an empty string, never null.
        /// </summary>
        public static string UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return char.ToUpper(s[0]) + s.Substring(1);
        }
        /// <summary>
        /// Input and output share one pattern, so this only normalizes the text; the "d" output
        /// drops a leading zero on the day. The result uses the current culture, and a string that
        /// does not match the pattern makes ParseExact throw, uncaught here.
        /// </summary>
        public static string ParseTourneyDetailDate(string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return string.Empty;
            }
            return DateTime.ParseExact(date.Trim(), "d MMM hh:mm tt", CultureInfo.CreateSpecificCulture("en-US")).ToString("d MMM hh:mm tt");
        }

        public static string ParseTourneyDate(string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return string.Empty;
            }
            // Reads a 24-hour value that has year and seconds and writes a 12-hour value without
            // them; an input hour of 14 comes out as 02 with PM. Month names in the output follow
            // the current culture, and a mismatched input throws.
            return DateTime.ParseExact(date.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US")).ToString("MMM d, hh:mm tt");
        }

        /// <summary>
        /// Empty or null input falls back to the local current time. Other input must match the
        /// pattern, or ParseExact throws.
        /// </summary>
        public static DateTime GetDateFromString(string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return DateTime.Now;
            }
            DateTime dateTime = DateTime.ParseExact(date.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
            return dateTime;
        }

        /// <summary>
        /// Treats the string as milliseconds since the Unix epoch and returns a UTC-kind DateTime,
        /// so "1500" gives 1.5 seconds past the epoch. Non-numeric text makes double.Parse throw.
        /// </summary>
        public static DateTime miliSec2DateTime(string startdatetime)
        {
            TimeSpan ts = TimeSpan.FromMilliseconds(double.Parse(startdatetime));
            DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            d = d + ts; // add your js time
            return d;
        }

        /// <summary>
        /// Starts a server-time request whose round trip is timed and passed on to
        /// OnServerTimeResponse; an exception while starting the request is logged, not thrown.
        /// </summary>
        public static void GetServerTime(bool isServerTimeCheck = true)
        {
            try
            {
                // With the default argument, a request goes out only while no server timer exists;
                // passing false forces a new request even when the clock is already running.
                if (GlobalApp.Current.serverTimer == null || !isServerTimeCheck)
                    {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "GetServerTime", "Getting server timer", "Utility");
                    // The stopwatch times the full round trip. Both callbacks stop it and pass on
                    // the elapsed milliseconds, and the error path passes a null model, so no time
                    // is applied, although a slow failure still counts as slow.
                    Stopwatch responseTimer = new Stopwatch();
                    responseTimer.Start();
                    LobbyController.Current.getServerTimer(LobbyController.Current.FormatgetServerTimer(), (response) =>
                    {
                        responseTimer.Stop();
                        double responseTime = responseTimer.ElapsedMilliseconds;
                        responseTimer = null;
                        OnServerTimeResponse(response, responseTime);
                    },
                    (error, errorstring) =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, "getServerTimer api error ::", errorstring, "Utility");
                        responseTimer.Stop();
                        double responseTime = responseTimer.ElapsedMilliseconds;
                        responseTimer = null;
                        OnServerTimeResponse(null, responseTime);
                    });
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetServerTime");
            }
        }

        /// <summary>
        /// async void, so callers cannot await it; every exception, including any raised around the
        /// long delay, is caught and logged here.
        /// </summary>
        public async static void OnServerTimeResponse(ServerTimerModel serverTimerModel, double responsetime)
        {
            try
            {
                string serverDateTime = string.Empty;
                // A time is taken only from a model with code 200 and non-null data. Otherwise
                // serverDateTime stays empty and the apply step below is skipped.
                if (serverTimerModel != null && serverTimerModel.code == 200 && serverTimerModel.data != null)
                {
                    serverDateTime = serverTimerModel.data.serverTime.ToString();
                }

                // A round trip slower than 500 ms is treated as too slow to trust, so another sync
                // is requested. The time from this slow reply is still applied below, unless the
                // five-minute wait has made it stale.
                if (responsetime > 500)
                {
                    // count goes back to 0 only when it reaches 3, so the third slow reply since
                    // the last reset, consecutive or not, triggers the long wait.
                    count++;
                    if (count >= 3)
                    {
                        count = 0;
                        await Task.Delay(300000);
                        serverDateTime = string.Empty;
                    }
                    // GetServerTime(true) sends a request only while serverTimer is null, so once
                    // the clock is running a slow reply does not lead to another sync.
                    GetServerTime(true);
                }

                if (!string.IsNullOrEmpty(serverDateTime))
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "GetServerTime", "Got server timer :" + serverDateTime
                            , "Utility");
                    // The server's millisecond value is advanced by half the measured round trip;
                    // a server value of 1,000,000 ms and a 200 ms trip give 1,000,100 ms.
                    double nanoSecondsValue = (responsetime / 2) + double.Parse(serverDateTime);
                    DateTime serverTime = miliSec2DateTime(nanoSecondsValue.ToString());
                    // A fixed offset of five hours thirty minutes is added to the UTC result. The
                    // DateTime keeps Kind Utc, and every reader of ServerDateTime sees the shifted
                    // value.
                    serverTime = serverTime.AddHours(5).AddMinutes(30);
                    GlobalApp.Current.ServerDateTime = serverTime;

                    // The timer and stopwatch are set up only on the first successful sync; later
                    // syncs overwrite ServerDateTime alone.
                    if (GlobalApp.Current.serverTimer == null)
                    {
                        if (GlobalApp.Current.serverTimeStopWatch == null)
                        {
                            GlobalApp.Current.serverTimeStopWatch = new Stopwatch();
                        }
                        // The stopwatch is reset and oldTime is zeroed before either starts, so
                        // both begin from zero together as the 250 ms timer begins firing.
                        GlobalApp.Current.serverTimeStopWatch.Reset();
                        GlobalApp.Current.oldTime = 0;
                        GlobalApp.Current.serverTimeStopWatch.Start();
                        GlobalApp.Current.serverTimer = new System.Timers.Timer(250);
                        GlobalApp.Current.serverTimer.Elapsed -=
                            new System.Timers.ElapsedEventHandler(GlobalApp.Current.serverTimer_Elapsed);
                        GlobalApp.Current.serverTimer.Elapsed +=
                            new System.Timers.ElapsedEventHandler(GlobalApp.Current.serverTimer_Elapsed);
                        GlobalApp.Current.serverTimer.Enabled = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetServerTime");
            }
        }

        public static long DifferenceServerTimeNTimestamp(string timestampDateTime)
        {
            try
            {
                // Text after the last colon is read as milliseconds and the rest as yyyy-MM-dd
                // HH:mm:ss; a suffix of ":250" adds 250 ms, and an empty suffix adds none.
                int index = timestampDateTime.LastIndexOf(':');
                string nanoSec = timestampDateTime.Substring(index + 1);
                timestampDateTime = timestampDateTime.Substring(0, index);

                DateTime utcTestDate = DateTime.ParseExact(timestampDateTime.Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));

                int nanoMiliSeconndsValue = 0;
                if (!string.IsNullOrEmpty(nanoSec))
                {
                    nanoMiliSeconndsValue = System.Convert.ToInt32(nanoSec);
                }

                utcTestDate = utcTestDate.AddMilliseconds(nanoMiliSeconndsValue);

                // A positive result means the server clock is ahead of the stamp. The parsed stamp
                // gets no offset, so it is compared as-is with ServerDateTime, which already
                // carries the five-and-a-half-hour shift.
                long timeDifferenceInMilliSeconds = (long)(GlobalApp.Current.ServerDateTime - utcTestDate).TotalMilliseconds;

                // A stamp more than 300 ms ahead of the server clock prompts a sync, which
                // GetServerTime sends only while no server timer exists.
                if (timeDifferenceInMilliSeconds < -300)
                {
                    GetServerTime();
                }

                // Delays above DefaultTimeDifference are reported in seconds: 2,500 ms becomes
                // "2.5", appended to the report message.
                if (timeDifferenceInMilliSeconds > GlobalApp.Current.DefaultTimeDifference)
                {
                    string networkDelayLogMessage = Constant.NetworkDelayReportMessage + (timeDifferenceInMilliSeconds / 1000.0).ToString();
                    LobbyController.Current.SendLogsToServer(networkDelayLogMessage);
                }
                return timeDifferenceInMilliSeconds;
            }
            catch (Exception e)
            {
                // Any failure, including a stamp with no colon, makes the Substring calls throw,
                // and the method returns 0, the same value an exactly on-time stamp gives.
                LogManager.WriteToFile(LogManager.LogTags.ERROR, e, "Utility:DifferenceServerTimeNTimestamp");
            }
            return 0;
        }

        /// <summary>
        /// Stops and disposes the timer and nulls both references. Once serverTimer is null, the
        /// next default GetServerTime call starts a full sync again and OnServerTimeResponse builds
        /// a new timer.
        /// </summary>
        public static void DisposeServerTimer()
        {
            try
            {
                if (GlobalApp.Current.serverTimer != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "GetServerTime", "Stopping server timer", "Utility");
                    GlobalApp.Current.serverTimer.Enabled = false;
                    GlobalApp.Current.serverTimer.Stop();
                    GlobalApp.Current.serverTimer.Dispose();
                    GlobalApp.Current.serverTimer = null;
                }
                if (GlobalApp.Current.serverTimeStopWatch != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "GetServerTime", "Stopping server stopwatch", "Utility");
                    GlobalApp.Current.serverTimeStopWatch.Stop();
                    GlobalApp.Current.serverTimeStopWatch = null;
                }

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, e, "Utility:DisposeServerTimer");
            }
        }
        /// <summary>
        /// Returns HTML with a superscript suffix: 1 gives "1&lt;sup&gt;st&lt;/sup&gt;" and 3 gives
        /// "3&lt;sup&gt;rd&lt;/sup&gt;". Every rank from 4 upward takes "th", and anything below 2,
        /// including 0 and negatives, takes "st".
        /// </summary>
        public static string GetRank(int rank)
        {
            if (rank >= 4)
            {
                return rank.ToString() + "<sup>th</sup>";
            }
            else if (rank == 3)
            {
                return rank.ToString() + "<sup>rd</sup>";
            }
            else if (rank == 2)
            {
                return rank.ToString() + "<sup>nd</sup>";
            }
            else
            {
                return rank.ToString() + "<sup>st</sup>";
            }
        }

        /// <summary>
        /// Unlike UppercaseFirst, this lowercases everything after the first character, so "hELLO"
        /// gives "Hello". A single character is just uppercased, empty returns empty, and null
        /// returns null.
        /// </summary>
        public static string FirstCharToUpper(string str)
        {
            if (str == null)
            {
                return null;
            }
            if (str.Length > 1)
            {
                return char.ToUpper(str[0]) + str.Substring(1).ToLower();

            }
            return str.ToUpper();
        }

        //Get Notes color
        public static Color GetNoteColor(int color)
        {
            // Indexes at or past the end of colorList fall back to entry 0; 12 returns Gray.
            if (color < colorList.Count)
            {
                return colorList[color];
            }
            return colorList[0];
        }

        //Handle Null case
        public static bool BooleanNullToFalse(Object value)
        {
            if (value == null)
                return false;
            // Convert.ToBoolean accepts booleans and the strings "true" or "false" in any case,
            // and numbers give true when nonzero. Other non-empty strings, such as "yes", throw
            // FormatException, which this method does not catch.
            if (!String.IsNullOrEmpty(Convert.ToString(value)))
                return Convert.ToBoolean(value);
            return false;
        }

        /// <summary>
        /// Only checks that the value has a non-empty string form, never what it says, so "false"
        /// or 0 both yield true; null or an empty string yields false.
        /// </summary>
        public static bool ConfigNullToFalse(Object value)
        {
            if (value == null)
            {
                return false;
            }
            else if (!String.IsNullOrEmpty(Convert.ToString(value)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static int CountTotalOpenRooms()
        {
            int openRooms = 0;
            try
            {

                if (GlobalApp.Current != null)
                {
                    // When both lists have entries, their counts add: 2 open games and 1 tab give
                    // 3. Otherwise the one non-empty list is counted, and waitingConfigList is
                    // used only when both are empty or null.
                    if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0 && GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0)
                    {
                        openRooms = GlobalApp.Current.OpenGames.Count + GlobalApp.Current.OpenGameTabs.Count;
                    }
                    else if ((GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0) || (GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0))
                    {
                        if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                            openRooms = GlobalApp.Current.OpenGames.Count;
                        else if ((GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0))
                            openRooms = GlobalApp.Current.OpenGameTabs.Count;
                    }
                    else if ((GlobalApp.Current.waitingConfigList != null && GlobalApp.Current.waitingConfigList.Count > 0))
                    {
                        openRooms = GlobalApp.Current.waitingConfigList.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "CountTotalOpenRooms");
            }

            return openRooms;
        }

        /// <summary>
        /// Converts server date to indian data
        /// </summary>
        /// <param name="isoDateTime">Server date</param>
        /// <returns>Altered date</returns>
        public static DateTime GetIndianDateTimeFromIsoDateTime(string isoDateTime)
        {
            DateTime indianDateTime = GlobalApp.Current.ServerDateTime;
            try
            {
                // RoundtripKind keeps the Kind the text implies, such as Utc for a trailing Z. The
                // fixed five-hour-thirty offset is then added without converting to local time,
                // and unparseable or null input returns ServerDateTime instead, which already
                // carries that offset.
                indianDateTime = DateTime.Parse(isoDateTime, CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.RoundtripKind);
                indianDateTime = indianDateTime.AddHours(5).AddMinutes(30);
            }
            catch (Exception e)
            {
                indianDateTime = GlobalApp.Current.ServerDateTime;
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetIndianDateTimeFromIsoDateTime");
            }
            return indianDateTime;
        }
        //Get TourneyType Code
        public static string GameType(string type)
        {
            // Matching ignores case and runs in order, so "ring" wins over "mtt" and "stt", and
            // "RING_MTT" gives "R". Text containing none of the three also gives "R". A null type
            // throws inside the try and is logged, and the empty initial value is returned.
            string gametype = string.Empty;
            try
            {
                if (type.ToLower().Trim().Contains("ring"))
                {
                    gametype = "R";
                }
                else if (type.ToLower().Trim().Contains("mtt"))
                {
                    gametype = "T";
                }
                else if (type.ToLower().Trim().Contains("stt"))
                {
                    gametype = "S";
                }
                else
                {
                    gametype = "R";
                }

            }
            catch (Exception)
            {
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "GameType", "Calculate game type", type);
            }
            return gametype;
        }

        //Create smartfox caption
        public static string CreateJSON(List<KeyValuePair<string, string>> list)
        {
            // Builds an indented JSON object from the pairs. A duplicate key makes ToDictionary
            // throw, and so does a null list, so both cases return null.
            string caption;
            try
            {
                caption = JsonConvert.SerializeObject(list.ToDictionary(pair => pair.Key, pair => pair.Value), Formatting.Indented);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception Create Json Caption:" + e);
                return null;
            }
            return caption;
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions fromHtmlOptions)
        {
            ISpanned spanned = null;
            try
            {
                // API 24 and above use the overload that takes FromHtmlOptions; older versions
                // ignore fromHtmlOptions. Any failure is logged and null is returned, so callers
                // get null rather than an exception.
                if (((int)Build.VERSION.SdkInt) >= 24)
                {
                    spanned = Html.FromHtml(source, fromHtmlOptions);
                }
                else
                {
                    spanned = Html.FromHtml(source);
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, e, "FromHtml");
            }
            return spanned;
        }

        /// <summary>
        /// Math.Floor drops the fraction before formatting, so the "0.##" pattern never shows
        /// decimals: 1,250,000 gives "1M" and 2,999 gives "2K". Values below 1000, negatives
        /// included, are printed by float.ToString, so 999.5 gives "999.5".
        /// </summary>
        public static string NumberConverter(float number)
        {
            string retString = string.Empty;

            try
            {
                if (number >= 1000000)
                {
                    double value = Math.Floor((double)(number / 1000000));
                    retString = string.Format("{0:0.##}", value) + "M";
                }
                else if (number >= 1000)
                {
                    double value = Math.Floor((double)(number / 1000));
                    retString = string.Format("{0:0.##}", value) + "K";
                }
                else
                {
                    retString = number.ToString();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, "NumberConverter");
            }

            return retString;
        }

        public static String DecodeFrom64(String encodedData)
        {
            try
            {
                // The bytes are read as ASCII, so any byte above 127 becomes "?". Invalid Base64
                // or null input is logged and yields an empty string.
                byte[] postResult = System.Convert.FromBase64String(encodedData);
                return System.Text.Encoding.ASCII.GetString(postResult);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, e, "DecodeFrom64");
            }
            return "";
        }

        public static void SetSplashImage(View view,ISharedPreferences prefs)
        {
            // Nothing happens unless both the splash URL key and its local path key hold non-empty
            // strings; the bitmap is then read from the local path, never fetched from the URL.
            if (!prefs.GetString(Constants.SplashImageUrl, "").Equals("") && !prefs.GetString(Constants.SplashImageLocalPath, "").Equals(""))
            {
                try
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(prefs.GetString(Constants.SplashImageLocalPath, ""), FileMode.Open))
                    {
                        // The file's full length is locked for the decode and unlocked before the
                        // stream is disposed, the same pattern most file readers and writers in
                        // this class follow.
                        fs.Lock(0, fs.Length);
                        Bitmap bitmap = BitmapFactory.DecodeStream(fs);
                        fs.Unlock(0, fs.Length);
                        // An ImageView gets the bitmap as its image, and any other view gets it as
                        // a background drawable. A file that does not decode leaves the view
                        // unchanged.
                        if (bitmap != null && view is ImageView)
                        {
                            (view as ImageView).SetImageBitmap(bitmap);
                        }
                        else if (bitmap != null)
                        {
                            view.SetBackgroundDrawable(new BitmapDrawable(bitmap));
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WPT, e, "Splash OnBitmapLoad");
                }
            }

        }

        public static void SetLogoImage(ImageView view, ISharedPreferences prefs)
        {
            // Needs both "logo_image_name" and "logo_image_path" to be non-empty; SaveLogoImage
            // writes only the path key.
            if (!prefs.GetString("logo_image_name", "").Equals("") && !prefs.GetString("logo_image_path", "").Equals(""))
            {
                try
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(prefs.GetString("logo_image_path", ""), FileMode.Open))
                    {
                        fs.Lock(0, fs.Length);
                        Bitmap bitmap = BitmapFactory.DecodeStream(fs);
                        fs.Unlock(0, fs.Length);
                        if (bitmap != null && view != null)
                        {
                            view.SetImageBitmap(bitmap);
                        }
                        else if (bitmap != null)
                        {
                            view.SetBackgroundDrawable(new BitmapDrawable(bitmap));
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WPT, e, "Splash OnBitmapLoad");
                }
            }
        }

        /// <summary>
        /// Looks for the file inside the app-private "imageTheme" directory that SaveThemeImage
        /// writes to. GetDir creates that directory if it is absent, so only the file itself can be
        /// missing.
        /// </summary>
        public static bool IsImageAvailable(Context context, string imagePath)
        {
            try{
                ContextWrapper cw = new ContextWrapper(context);
                Java.IO.File directory = cw.GetDir("imageTheme", FileCreationMode.Private);
                Java.IO.File mypath = new Java.IO.File(directory, imagePath);
                if (mypath.Exists())
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, e, "Splash OnBitmapLoad");
            }

            return false;
        }

        /// <summary>
        /// Returns the decoded theme image, or null when the file is absent, cannot be decoded, or
        /// reading fails.
        /// </summary>
        public static Bitmap getThemeImage(Context context, string imagePath)
        {
            try
            {
                ContextWrapper cw = new ContextWrapper(context);
                Java.IO.File directory = cw.GetDir("imageTheme", FileCreationMode.Private);
                Java.IO.File mypath = new Java.IO.File(directory, imagePath);
                if (mypath.Exists())
                {
                    using (System.IO.FileStream fs = new System.IO.FileStream(mypath.AbsolutePath, FileMode.Open))
                    {
                        fs.Lock(0, fs.Length);
                        Bitmap bitmap = BitmapFactory.DecodeStream(fs);
                        fs.Unlock(0, fs.Length);
                        return bitmap;
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, e, "Splash OnBitmapLoad");
            }
            return null;
        }

        /// <summary>
        /// The name records which background and table images a merged file came from;
        /// MergeTwoImages stores it in prefs to skip a merge that was already done.
        /// </summary>
        public static string GetMergedImageName(ImgModel imgModelBg, ImgModel imgModelTable)
        {
            return string.Format("merged_{0}_{1}", SaveImage.GetImageName(false, imgModelBg), SaveImage.GetImageName(true, imgModelTable));
        }

        /// <summary>
        /// Uses only the last path segment of each URL: type "x", background ".../bg.png" and table
        /// ".../t.png" give "x_finalTable_bg.png_t.png".
        /// </summary>
        public static string GetFinalImageName(FinalTable ftModel)
        {
            string[] tableImgArray = ftModel.tableImg.Split("/");
            string[] bgImgArray = ftModel.bgImg.Split("/");

            return string.Format("{0}_finalTable_{1}_{2}", ftModel.type, bgImgArray[bgImgArray.Length - 1], tableImgArray[tableImgArray.Length - 1]);
        }

        /// <summary>
        /// Keeps only the file name after the last slash, so ".../a/logo.png" gives
        /// "logoImage_logo.png"; text without a slash is used whole.
        /// </summary>
        public static string GetLogoImageName(string img)
        {
            string[] tableImgArray = img.Split("/");
            return string.Format("logoImage_{0}", tableImgArray[tableImgArray.Length - 1]);
        }

        public static void MergeTwoImages(Context context, ImgModel imgModelBg, ImgModel imgModelTable)
        {
            // While a merge is in progress, writtingStarted makes any overlapping call return at
            // once.
            if (imgModelBg == null || imgModelTable == null || writtingStarted) return;

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            string preMergedImageName = Utility.GetMergedImageName(imgModelBg, imgModelTable);
            ISharedPreferencesEditor editor = prefs.Edit();
            // If prefs already name this exact background and table pair, merged_image.png is
            // taken as current and no work is done.
            if (prefs.GetString("merged_table_img_name", "").Equals(preMergedImageName) || imgModelBg == null || imgModelTable == null)
                return;

            // The stored name is cleared before merging, so a failed or interrupted merge is not
            // later taken for a finished one; the name is written again only after the save
            // succeeds.
            editor.PutString("merged_table_img_name", "");
            editor.Apply();

            writtingStarted = true;

            try
            {
                string tableImgName = SaveImage.GetImageName(true, imgModelTable);
                string bgImgName = SaveImage.GetImageName(false, imgModelBg);

                Bitmap bgImage = getThemeImage(context, bgImgName);

                Bitmap tableImage = getThemeImage(context, tableImgName);

                // The output takes the background's size and config. The table is drawn over it at
                // the top-left corner without scaling, so any part of it outside the background is
                // cut off.
                Bitmap mergedImage = Bitmap.CreateBitmap(bgImage.Width, bgImage.Height, bgImage.GetConfig());
                Canvas cs = new Canvas(mergedImage);
                cs.DrawBitmap(bgImage, 0f, 0f, null);
                cs.DrawBitmap(tableImage, 0f, 0f, null);

                // Every merge overwrites the same file, merged_image.png; the pref value is what
                // tells which pair of images it holds.
                if(SaveThemeImage(context, mergedImage, "merged_image.png"))
                {
                    editor.PutString("merged_table_img_name", preMergedImageName);
                    editor.Apply();
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, e, "MergeTwoImages");
            }
            // The flag is cleared after the try/catch, so a failed merge still lets later calls
            // run.
            writtingStarted = false;
        }

        /// <summary>
        /// Guard flag for MergeTwoImages, shared by every caller.
        /// </summary>
        static bool writtingStarted = false;

        /// <summary>
        /// Writes the bitmap as PNG into the private "imageTheme" directory that getThemeImage
        /// reads; the quality value of 100 has no effect on lossless PNG. Returns true only when
        /// compression completed without an exception, and the stream is closed in finally either
        /// way.
        /// </summary>
        public static bool SaveThemeImage(Context context, Bitmap image, string fileName)
        {
            bool success = false;
            ContextWrapper cw = new ContextWrapper(context);
            // path to /data/data/yourapp/app_data/imageTheme
            Java.IO.File directory = cw.GetDir("imageTheme", FileCreationMode.Private);
            Java.IO.File mypath = new Java.IO.File(directory, fileName);

            FileStream fos = null;
            try
            {
                fos = new FileStream(mypath.AbsolutePath, FileMode.OpenOrCreate);
                fos.Lock(0, fos.Length);
                image.Compress(Bitmap.CompressFormat.Png, 100, fos);
                fos.Unlock(0, fos.Length);
                success = true;
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, e, "OnBitmapLoaded");
            }
            finally
            {
                try
                {
                    if (fos != null)
                    {
                        fos.Close();
                    }
                }
                catch (IOException e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WPT, e, "OnBitmapLoaded2");
                }
            }
            return success;
        }

        /// <summary>
        /// Works like SaveThemeImage but writes into "imageLogo", and on success stores the
        /// absolute path under "logo_image_path", which SetLogoImage reads back.
        /// </summary>
        public static bool SaveLogoImage(Context context, Bitmap image, string fileName, ISharedPreferencesEditor editor)
        {
            bool success = false;
            ContextWrapper cw = new ContextWrapper(context);
            Java.IO.File directory = cw.GetDir("imageLogo", FileCreationMode.Private);
            Java.IO.File mypath = new Java.IO.File(directory, fileName);

            FileStream fos = null;
            try
            {
                fos = new FileStream(mypath.AbsolutePath, FileMode.OpenOrCreate);
                fos.Lock(0, fos.Length);
                image.Compress(Bitmap.CompressFormat.Png, 100, fos);
                fos.Unlock(0, fos.Length);
                success = true;
                editor.PutString("logo_image_path", mypath.AbsolutePath);
                editor.Apply();
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, e, "OnBitmapLoaded");
            }
            finally
            {
                try
                {
                    if (fos != null)
                    {
                        fos.Close();
                    }
                }
                catch (IOException e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WPT, e, "OnBitmapLoaded2");
                }
            }
            return success;
        }

        public static void ShowUserNotification(Context context, string text, string status)
        {
            try
            {
                // Empty or null text shows nothing at all, neither a notification nor a toast.
                if (!string.IsNullOrEmpty(text))
                {
                    if (NotificationManagerCompat.From(context).AreNotificationsEnabled())
                    {

                        Random rnd = new Random();
                        // Next(1, 100) picks an id from 1 to 99; a new notification that draws the
                        // id of one already showing replaces it.
                        int messageId = rnd.Next(1, 100);
                        string channelId = "talrodor_channel_id";
                        string channelName = "Talrodor Poker";

                        NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
                        NotificationCompat.Builder builder = new NotificationCompat.Builder(context);
                        builder.SetAutoCancel(false);
                        builder.SetContentTitle("Transaction " + status).SetContentText(text).SetSmallIcon(Resource.Drawable.ic_notification);
                        builder.SetColor((int)Android.Graphics.Color.ParseColor("#e21f26"));
                        builder.SetChannelId(channelId);
                        builder.SetPriority(NotificationCompat.PriorityHigh);
                        Android.App.Notification notification = builder.Build();
                        // Channels exist only from API 26 onward. The channel is registered before
                        // Notify so the builder's channel id resolves on those versions.
                        if ((int)Build.VERSION.SdkInt >= 26)
                        {
                            NotificationChannel notificationChannel = new NotificationChannel(channelId, channelName, NotificationImportance.High);
                            notificationManager.CreateNotificationChannel(notificationChannel);
                        }
                        notificationManager.Notify(messageId, notification);
                    }
                    else
                    {
                        // With notifications disabled, the text falls back to a short toast
                        // without the "Transaction" status title.
                        Toast.MakeText(context, text, ToastLength.Short).Show();
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, e, "ShowUserNotification");
            }
        }

        /// <summary>
        /// True when at least one activity matches the intent under MatchDefaultOnly, meaning one
        /// that accepts an implicit launch with the default category.
        /// </summary>
        public static bool isCallable(Context context, Intent intent)
        {
            IList<ResolveInfo> list = context.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly);
            return list != null && list.Count() > 0;
        }

        /// <summary>
        /// Writes to the default shared preferences. Apply saves to disk in the background, while
        /// reads in this process see the new value at once.
        /// </summary>
        public static void SetData(string key, string val, Context context)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutString(key, val);
                editor.Apply();
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "SetData");
            }
        }

        /// <summary>
        /// Returns defaultVal when the key is absent, but an empty string, not defaultVal, when an
        /// exception occurs.
        /// </summary>
        public static string GetData(string key, string defaultVal, Context context)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
                return prefs.GetString(key, defaultVal);
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetData");
                return string.Empty;
            }
        }

        /// <summary>
        /// Cached audit dictionaries: the Get...Log builders assign them, GetAuditLog reuses any
        /// that are non-null, and ClearAuditLog nulls all three.
        /// </summary>
        public static Dictionary<string, string> NetWorkLog = null;
        public static Dictionary<string, string> DeviceInfoLog = null;
        public static Dictionary<string, string> AppInfoLog = null;

        internal static Dictionary<string, string> GetNetworkLog()
        {
            NetWorkLog = new Dictionary<string, string>();
            // The entity only carries intermediate state; what leaves this method is the
            // dictionary, with at most two entries.
            NetworkEntity networkConnectionType = new NetworkEntity();
            networkConnectionType.IsNetworkAvailable = false;

            ConnectivityManager connectivity = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
            if (connectivity != null)
            {
                // Each connected network found marks the network as available; the class comes
                // from whichever connected entry comes last in the array, Wi-Fi or UNKNOWN.
                NetworkInfo[] info = connectivity.GetAllNetworkInfo();
                if (info != null)
                    for (int i = 0; i < info.Length; i++)
                        if (info[i].GetState() == NetworkInfo.State.Connected)
                        {
                            networkConnectionType.IsNetworkAvailable = true;

                            if (info[i].TypeName == "WIFI")
                            {
                                networkConnectionType.NetworkClass = NetworkClasses.WIFI;
                            }
                            else
                            {
                                networkConnectionType.NetworkClass = NetworkClasses.UNKNOWN;
                            }
                        }

                //For Wifi check
                NetworkInfo networkInfo = connectivity.GetNetworkInfo(ConnectivityType.Wifi);

                // The explicit Wi-Fi check overrides the loop's result. When Wi-Fi is connected,
                // the type and the SSID are recorded, the SSID passed through removeNonAlphaNumric
                // first.
                if (networkInfo.GetState() == NetworkInfo.State.Connected)
                {
                    networkConnectionType.IsNetworkAvailable = true;
                    networkConnectionType.NetworkClass = NetworkClasses.WIFI;
                    NetWorkLog.Add("nt", "WIFI");
                    WifiManager wifiManager = (WifiManager)Android.App.Application.Context.GetSystemService(Context.WifiService);
                    NetWorkLog.Add("np", Extensions.removeNonAlphaNumric(wifiManager.ConnectionInfo.SSID.ToString()));
                }
                else
                {
                    TelephonyManager telephonyManager = (TelephonyManager)Android.App.Application.Context.GetSystemService(Context.TelephonyService);
                    // Mobile data is examined only when Wi-Fi is not connected; if neither is
                    // connected, the dictionary stays empty.
                    if (telephonyManager.DataState == DataConnectionStatus.Connected)
                    {
                        networkConnectionType.IsNetworkAvailable = true;

                        // Radio types map to generations: Edge gives DATA2G, Hspa gives DATA3G,
                        // Lte gives DATA4G, and any unlisted type gives UNKNOWN.
                        switch (telephonyManager.NetworkType)
                        {
                            case NetworkType.Cdma:
                            case NetworkType.Edge:
                            case NetworkType.Gprs:
                            case NetworkType.Iden:
                            case NetworkType.OneXrtt:
                                networkConnectionType.NetworkClass = NetworkClasses.DATA2G;
                                break;

                            case NetworkType.Ehrpd:
                            case NetworkType.Evdo0:
                            case NetworkType.EvdoA:
                            case NetworkType.EvdoB:
                            case NetworkType.Hsdpa:
                            case NetworkType.Hsupa:
                            case NetworkType.Hspa:
                            case NetworkType.Hspap:
                            case NetworkType.Umts:
                                networkConnectionType.NetworkClass = NetworkClasses.DATA3G;
                                break;

                            case NetworkType.Lte:
                                networkConnectionType.NetworkClass = NetworkClasses.DATA4G;
                                break;
                            default:
                                networkConnectionType.NetworkClass = NetworkClasses.UNKNOWN;
                                break;
                        }
                        NetWorkLog.Add("nt", Extensions.removeNonAlphaNumric(networkConnectionType.NetworkClass.ToString()));
                        NetWorkLog.Add("np", Extensions.removeNonAlphaNumric(telephonyManager.SimOperatorName.ToString()));
                    }
                }
            }
            return NetWorkLog;
        }

        internal static Dictionary<string, string> GetDeviceInfoLog()
        {
            // Each call rebuilds both the dictionary and the cached field. A failed memory read
            // records "0" for the memory entry.
            DeviceInfoLog = new Dictionary<string, string>();

            DeviceInfoLog.Add("dm", Extensions.removeNonAlphaNumric(Xamarin.Essentials.DeviceInfo.Manufacturer));
            DeviceInfoLog.Add("did", GlobalApp.Current.DeviceId);
            DeviceInfoLog.Add("dos", Build.VERSION.Release);
            DeviceInfoLog.Add("dbno", Extensions.removeNonAlphaNumric(Android.OS.Build.Device));
            DeviceInfoLog.Add("dc", Extensions.removeNonAlphaNumric(Xamarin.Essentials.DeviceInfo.Model));
            DeviceInfoLog.Add("dt", Extensions.removeNonAlphaNumric(Xamarin.Essentials.DeviceInfo.Platform.ToString()));
            DeviceInfoLog.Add("dl", Extensions.removeNonAlphaNumric(Android.App.Application.Context.Resources.Configuration.Locale.DisplayLanguage));
            DeviceInfoLog.Add("dram",GetMemorySizeInBytes().ToString());
            
            return DeviceInfoLog;
        }

        internal static Dictionary<string, string> GetAppInfoLog()
        {
            AppInfoLog = new Dictionary<string, string>();
            // Package info is looked up for the app's own package; the version name comes from the
            // installed package and the key from GlobalApp.
            PackageInfo packageInfo = Android.App.Application.Context.PackageManager.GetPackageInfo(Android.App.Application.Context.PackageName, 0);

            AppInfoLog.Add("apn", GlobalApp.Current.ApplicationKey);
            AppInfoLog.Add("apv", packageInfo.VersionName);

            return AppInfoLog;
        }

        internal static Dictionary<string, string> GetGeoLocationLog()
        {
            // Unlike the other sections, geolocation is never cached and is rebuilt from
            // GlobalApp.Current.address on every call; a null address gives an empty dictionary.
            Dictionary<string, string> GeoLocationLog = new Dictionary<string, string>();
            try
            {
                if (GlobalApp.Current.address != null)
                {
                    GeoLocationLog.Add("st", Extensions.removeNonAlphaNumric(GlobalApp.Current.address.state));
                    GeoLocationLog.Add("lt", Extensions.removeNonAlphaNumric(GlobalApp.Current.address.lat));
                    GeoLocationLog.Add("ln", Extensions.removeNonAlphaNumric(GlobalApp.Current.address.lang));
                    GeoLocationLog.Add("cn", Extensions.removeNonAlphaNumric(GlobalApp.Current.address.country));
                    GeoLocationLog.Add("ct", Extensions.removeNonAlphaNumric(GlobalApp.Current.address.city));
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetGeoLocationLog()");
            }
            return GeoLocationLog;
        }

        internal static string GetAuditLog()
        {
            string auditInfo = "";
            Dictionary<string, object> auditLog = new Dictionary<string, object>();
            // Each section is included only when its GlobalApp flag is set. Cached sections are
            // reused, so repeat calls skip querying the system again until ClearAuditLog runs.
            if (GlobalApp.Current.appInfoFlag)
            {
                auditLog.Add("ai", AppInfoLog != null ? AppInfoLog : GetAppInfoLog());
            }
            if (GlobalApp.Current.deviceInfoFlag)
            {
                auditLog.Add("di", DeviceInfoLog != null ? DeviceInfoLog : GetDeviceInfoLog());
            }
            if (GlobalApp.Current.networkInfoFlag)
            {
                auditLog.Add("ni", NetWorkLog != null ? NetWorkLog : GetNetworkLog());
            }
            if (GlobalApp.Current.geoLocInfoFlag)
            {
                auditLog.Add("li", GetGeoLocationLog());
            }
            string jsonStringAuditLog = JsonConvert.SerializeObject(auditLog);
            // The whole payload is dropped once its ASCII byte count reaches 32,768. ASCII counts
            // one byte per character, so a 40,000-character JSON string returns an empty string,
            // never a truncated one.
            if (System.Text.Encoding.ASCII.GetByteCount(jsonStringAuditLog) < 32768)
            {
                auditInfo = jsonStringAuditLog.ToString();
            }
            return auditInfo;
        }

        /// <summary>
        /// Reads the device's total RAM in bytes from ActivityManager.MemoryInfo.TotalMem and
        /// returns 0 if the lookup fails.
        /// </summary>
        public static long GetMemorySizeInBytes()
        {
            long mom = 0;
            try
            {
                ActivityManager actManager = (ActivityManager)GameApplication.Current.ApplicationContext.GetSystemService(
            Context.ActivityService);
                ActivityManager.MemoryInfo memInfo = new ActivityManager.MemoryInfo();
                actManager.GetMemoryInfo(memInfo);
                mom = memInfo.TotalMem;
                LogManager.WriteToFile("Sam Example :" + mom);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ACCOUNTINFO, ex, "GetMemorySizeInBytes");
            }

            return mom;
        }

        /// <summary>
        /// Boolean counterpart of SetData, using the same default preferences file and the same
        /// background Apply.
        /// </summary>
        public static void PreservVariableInSharedPrefrence(Context context, string key, bool val)
        {
            try
            {
                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(context);
                ISharedPreferencesEditor editor = prefs.Edit();
                editor.PutBoolean(key, val);
                editor.Apply();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "PreservVariableInSharedPrefrence");
            }
        }
        /// <summary>
        /// Only counts dots: exactly one gives true, so "1.5" and "abc.def" return true while "15"
        /// and "1.2.3" return false. Null input throws inside the try and yields false.
        /// </summary>
        public static bool IsDouble(string val)
        {
            bool isDouble = false;
            try
            {
                if (val.Split('.').Length == 2)
                {
                    isDouble = true;
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "IsDouble");
            }

            return isDouble;
        }

        /// <summary>
        /// Clear temp folder which contain profile pic captured by camera
        /// </summary>
        public static void ClearTempFolder()
        {
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ClearTempFolder", "Cleared temp folder.",
                              "Utility");
            Java.IO.File temp = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath + Java.IO.File.Separator + "Adda52Poker");
            // Files directly inside the folder are deleted only when it exists as a directory, and
            // the folder itself is kept. Delete fails on a non-empty subdirectory, so nested
            // content stays.
            if (temp.IsDirectory)
            {
                foreach (var file in temp.ListFiles())
                {
                    file.Delete();
                }
            }
            if (temp.Exists() && temp.ListFiles().Count() > 0)
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ClearTempFolder", "Temp folder cleared.",
                                 "Utility");
            }
        }

        /// <summary>
        /// Returns both the target file and a content URI for it; the provider authority has to
        /// match a FileProvider declared in the manifest, or GetUriForFile throws.
        /// </summary>
        public static void GetFileUrl(Context context, out Java.IO.File photoFile, out Android.Net.Uri fileProvider)
        {
            // The name carries a timestamp down to the second, so two calls within the same second
            // produce the same file name.
            string photoFilename = "temp_" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".png";
            photoFile = GetPhotoFileUri(photoFilename);
            fileProvider = FileProvider.GetUriForFile(context, "com.talrodor.cashApp", photoFile);
        }

        //Get file path
        public static Java.IO.File GetPhotoFileUri(string fileName)
        {
            // Mkdir creates only the last folder of the path, and the returned File itself is not
            // created on disk.
            Java.IO.File mediaStorageDir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath + Java.IO.File.Separator + "Adda52Poker");
            if (!mediaStorageDir.Exists())
            {
                mediaStorageDir.Mkdir();
            }
            return new Java.IO.File(mediaStorageDir.Path + Java.IO.File.Separator + fileName);
        }

        public static void OpenDocument(Android.Support.V4.App.Fragment fragment, int requestcode, Action<string> errorCallback = null)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "OpenDocument", "Opening files to select file.", "Utility");
                // An UploadDocuments entity is made ready before the picker opens, so the
                // selection result has somewhere to go.
                if (GlobalApp.Current.UploadDocEntity == null)
                {
                    GlobalApp.Current.UploadDocEntity = new UploadDocuments();
                }
                string[] mimetypes = { "image/*", "application/pdf" };
                Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionOpenDocument);
                intent.AddCategory(Intent.CategoryOpenable);
                intent.SetFlags(Android.Content.ActivityFlags.NoHistory);
                intent.SetType("*/*");
                intent.PutExtra(Android.Content.Intent.ExtraMimeTypes, mimetypes);
                // When no activity can handle the intent, errorCallback, if supplied, receives a
                // message in place of the launch.
                if (intent.ResolveActivity(fragment.Activity.PackageManager) != null)
                {
                    fragment.StartActivityForResult(intent, requestcode);
                }
                else
                {
                    if (errorCallback != null)
                        errorCallback("You don't have file explorer.");
                    
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.KYC, ex, "OpenDocument");
            }
        }

        // Uri to file path 
        public static string getPathFromURI(Context context, Android.Net.Uri uri)
        {
            // DocumentProvider              

            if ((int)Build.VERSION.SdkInt >= 19 && Android.Provider.DocumentsContract.IsDocumentUri(context, uri))
            {
                // ExternalStorageProvider
                if (isExternalStorageDocument(uri))
                {
                    // Document ids here look like "primary:DCIM/a.jpg"; for the primary volume,
                    // the part after the colon is joined to the external storage root. Other
                    // volumes fall through and end as null.
                    string docId = Android.Provider.DocumentsContract.GetDocumentId(uri);
                    string[] split = docId.Split(':');
                    string type = split[0];

                    if ("primary".Equals(type, StringComparison.OrdinalIgnoreCase))
                    {
                        return Android.OS.Environment.ExternalStorageDirectory + "/" + split[1];
                    }
                }
                // DownloadsProvider
                else if (isDownloadsDocument(uri))
                {

                    if ((int)Build.VERSION.SdkInt >= 23)
                    {
                        // On API 23 and above, the display name is looked up first and the file is
                        // taken to be in the public Download folder. The built path is never
                        // empty, so any row found returns here.
                        var filename = string.Empty;
                        ICursor cursor = null;
                        try
                        {
                            cursor = context.ContentResolver.Query(uri, new string[] { Android.Provider.MediaStore.IMediaColumns.DisplayName }, null, null, null);
                            if (cursor != null && cursor.MoveToFirst())
                            {
                                string fileName = cursor.GetString(0);
                                string path = Android.OS.Environment.ExternalStorageDirectory.ToString() + "/Download/" + fileName;
                                if (!string.IsNullOrEmpty(path))
                                    return path;
                            }
                        }
                        finally
                        {
                            if (cursor != null)
                                cursor.Close();
                        }
                        // Without a name, a "raw:" id already holds a path; any other id is
                        // treated as a numeric download id.
                        filename = Android.Provider.DocumentsContract.GetDocumentId(uri);
                        if (!string.IsNullOrEmpty(filename))
                        {
                            if (filename.StartsWith("raw:"))
                            {
                                return filename.Replace("raw:", "");
                            }
                            string[] contentUriPrefixesToTry = new string[]{
                            "content://downloads/public_downloads",
                            "content://downloads/my_downloads"
                        };

                            // Only the first prefix is really tried, because both the success path
                            // and the FormatException path return.
                            foreach (string contentUriPrefix in contentUriPrefixesToTry)
                            {
                                try
                                {
                                    // A numeric id is appended to the content URI and resolved
                                    // through the _data column; a non-numeric id lands in the
                                    // FormatException handler.
                                    Android.Net.Uri contentUri = ContentUris.WithAppendedId(
                                            Android.Net.Uri.Parse(contentUriPrefix), long.Parse(filename));
                                    return getDataColumn(context, contentUri, null, null);
                                }
                                catch (System.FormatException)
                                {
                                    return uri.Path.Replace("^/document/raw:", "").Replace("^raw:", "");
                                }
                            }
                        }
                    }
                    else
                    {

                        string id;
                        // Same "raw:" handling as above. A non-numeric id leaves contentUri null,
                        // and the method ends by returning null.
                        id = Android.Provider.DocumentsContract.GetDocumentId(uri);

                        // filter non-decimal Id for DOWNLOADS
                        // all downloads - android/support app issue
                        if (id.StartsWith("raw:"))
                        {
                            return id.Replace("raw:", "");
                        }

                        Android.Net.Uri contentUri = null;
                        try
                        {
                            contentUri = ContentUris.WithAppendedId(
                                Android.Net.Uri.Parse("content://downloads/public_downloads"), long.Parse(id));
                        }
                        catch (System.FormatException)
                        {
                        }

                        if (contentUri != null)
                        {
                            return getDataColumn(context, contentUri, null, null);

                        }
                    }
                }
                // MediaProvider
                else if (isMediaDocument(uri))
                {

                    // Media document ids take the form "image:42": the prefix picks the images,
                    // video or audio table, and the number becomes the _id selection argument.
                    string docId = Android.Provider.DocumentsContract.GetDocumentId(uri);
                    string[] split = docId.Split(':');
                    string type = split[0];

                    Android.Net.Uri contentUri = null;
                    if ("image".Equals(type))
                    {
                        contentUri = Android.Provider.MediaStore.Images.Media.ExternalContentUri;
                    }
                    else if ("video".Equals(type))
                    {
                        contentUri = Android.Provider.MediaStore.Video.Media.ExternalContentUri;
                    }
                    else if ("audio".Equals(type))
                    {
                        contentUri = Android.Provider.MediaStore.Audio.Media.ExternalContentUri;
                    }

                    string selection = "_id=?";
                    string[] selectionArgs = new string[] {
                        split[1]
                };

                    return getDataColumn(context, contentUri, selection, selectionArgs);

                }
            }
            else if ("content".Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
            {

                // file based URIs on content - return the path
                return getDataColumn(context, uri, null, null);
            }
            else if ("file".Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
            {
                return uri.Path;
            }
            return null;
        }

        public static string getDataColumn(Context context, Android.Net.Uri uri, string selection, string[] selectionArgs)
        {

            // Queries the _data column for the first matching row and returns null when there is
            // no row or the query fails; any cursor opened is closed in finally.
            ICursor cursor = null;
            string column = "_data";
            string[] projection = {
                column
            };
            try
            {
                cursor = context.ContentResolver.Query(uri, projection, selection, selectionArgs, null);
                if (cursor != null && cursor.MoveToFirst())
                {
                    int index = cursor.GetColumnIndexOrThrow(column);
                    return cursor.GetString(index);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, e, "getDataColumn");
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
            }
            return null;
        }

        /**
        * @param uri The Uri to check.
        * @return Whether the Uri authority is ExternalStorageProvider.
        */
        public static bool isExternalStorageDocument(Android.Net.Uri uri)
        {
            // Exact, case-sensitive authority comparisons; getPathFromURI uses them to choose its
            // branch.
            return "com.android.externalstorage.documents".Equals(uri.Authority);
        }

        /**
        * @param uri The Uri to check.
        * @return Whether the Uri authority is DownloadsProvider.
        */
        public static bool isDownloadsDocument(Android.Net.Uri uri)
        {
            return "com.android.providers.downloads.documents".Equals(uri.Authority);
        }

        /**
        * @param uri The Uri to check.
        * @return Whether the Uri authority is MediaProvider.
        */
        public static bool isMediaDocument(Android.Net.Uri uri)
        {
            return "com.android.providers.media.documents".Equals(uri.Authority);
        }

        public static string CompressFileStream(string filepath)
        {
            string path = filepath;
            System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
            string newFilepath = string.Empty;
            Java.IO.File file = new Java.IO.File(filepath);
            // Only files longer than 5.1380224E+06 bytes whose names do not end in "pdf" are
            // resized; whether a file is a PDF is judged by that suffix alone.
            if (file.Length() > 5.1380224E+06 && !file.Name.EndsWith("pdf"))
            {
                Bitmap bitmap = BitmapFactory.DecodeStream(fs);
                newFilepath = file.Parent + "/temp_" + DateTime.Now.ToString("ddMMyyyyhhmmss") + ".png";
                fs.Close();
                fs = new System.IO.FileStream(newFilepath, FileMode.Create, FileAccess.ReadWrite);
                // Integer division sets the scale: a 6,000,000-byte file gives 6,000,000 /
                // 1,572,874 = 3, doubled to 6, so both sides shrink to one sixth. Any file past
                // the size check gives a quotient of at least 3, so the ratio is at least 6 and
                // never zero.
                int ratio = Convert.ToInt32((file.Length() / 1572874) * 2);
                int height = bitmap.Height / ratio;
                int width = bitmap.Width / ratio;
                // The scaled copy is written as PNG to a new temp_ file beside the original; the
                // original stays in place and the new path is returned.
                Bitmap.CreateScaledBitmap(bitmap, width, height, true).Compress(Bitmap.CompressFormat.Png, 100, fs);
                fs.Close();
            }
            // Files that were not resized return the original path unchanged.
            newFilepath = !string.IsNullOrEmpty(newFilepath) ? newFilepath : filepath;
            return newFilepath;
        }

        public static bool AppInstalledOrNot(Context context, string uri)
        {
            PackageManager pm = context.PackageManager;
            try
            {
                // GetPackageInfo throws NameNotFoundException for a package that is not installed,
                // and that maps to false; despite its name, uri is a package name.
                pm.GetPackageInfo(uri, PackageInfoFlags.Activities);
                return true;
            }
            catch (PackageManager.NameNotFoundException)
            {
            }

            return false;
        }
        
        public static void RegisterUxCamEvent(string eventName, JSONObject eventObject = null)
        {
            try
            {
                // An empty JSON object stands in when none is given, so CaldeTra.LogEvent always
                // receives one; failures are logged, never rethrown.
                eventObject = eventObject != null ? eventObject : new JSONObject();
                CaldeTra.LogEvent(eventName, eventObject);
            }
            catch(System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.APPCRASH, e, "RegisterUxCamEvent");
            }            
        }        
    }
}
