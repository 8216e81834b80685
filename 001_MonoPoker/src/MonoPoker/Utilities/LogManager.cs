/*
 * Formats log lines and reports errors for the app. The WriteToFile overloads build tagged text
 * lines with the thread id and local time, and hand them to the single-string overload only when
 * StorageHelper reports that external storage is available and writeable. The exception overload
 * also reports the error to App Center Crashes, with the method name and, when set, the user name,
 * and it sets the App Center user id from the player id. RemoveOldLogFiles prunes the log folder
 * on external storage, and the nested LogTags enum supplies the bracketed tag names.
 * ResultCallback handles the result of a location-settings check for the splash screen.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Java.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MonoPoker.Global;

namespace MonoPoker.Utilities
{
    /// <summary>
    /// A static helper: every member is static or a nested type, so no instance is needed.
    /// </summary>
    public class LogManager
    {
        public static void WriteToFile(string logMsg)
        {
        }



        /// <summary>
        /// Reports an exception. The line text uses the stack trace when there is one and the
        /// message otherwise. Only the file line depends on storage being writeable; the App Center
        /// report goes out either way.
        /// </summary>
        public static void WriteToFile(LogTags tag, Exception ex, string methodName)
        {
            System.Diagnostics.StackTrace obj = new System.Diagnostics.StackTrace(ex, true);
            string time = System.DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
            if (StorageHelper.isExternalStorageAvailableAndWriteable())
            {
                string msg = string.IsNullOrEmpty(ex.StackTrace) ? ex.Message : ex.StackTrace;
                WriteToFile(string.Format("[ERROR] Thread:{0} {1} [{2}] {3} : {4}", System.Threading.Thread.CurrentThread.ManagedThreadId, time, System.Enum.GetName(typeof(LogTags), tag), methodName, msg));
            }

            // A player id of zero or below is treated as not logged in, so the App Center user id
            // is left as it was.
            if (GlobalApp.Current.GetMyPlayerId > 0)
            {
                AppCenter.SetUserId(GlobalApp.Current.GetMyPlayerId.ToString());
            }

            // Both branches track the same error and differ only in whether the UserName property
            // is included, so an empty user name is never sent.
            if (!string.IsNullOrEmpty(GlobalApp.Current.Username))
            {
                var crashProperties = new Dictionary<string, string>
                    {
                        { "UserName", GlobalApp.Current.Username},
                        { "Method Name",  methodName }
                };
                Crashes.TrackError(ex, crashProperties);
            }
            else
            {
                var crashProperties = new Dictionary<string, string>
                    {
                        { "Method Name",  methodName }
                };
                Crashes.TrackError(ex, crashProperties);
            }

        }

        /// <summary>
        /// Sends msg as a text attachment on a newly created exception report, with no properties.
        /// </summary>
        public static void SendToAppCenter(LogTags tag, string msg)
        {
            var textLogs = Microsoft.AppCenter.Crashes.ErrorAttachmentLog.AttachmentWithText(msg, "hello.txt");
            ErrorAttachmentLog[] attachmentLogs = { textLogs };
            Crashes.TrackError(new Exception(), null, attachmentLogs);
        }
        /// <summary>
        /// An exception type with an optional message; it adds no members of its own.
        /// </summary>
        public class CustomException : Exception
        {
            public CustomException()
            {
            }
            public CustomException(string msg) : base(msg)
            {

            }
        }

        /// <summary>
        /// Info line layout. For example, tag LOBBY, room TABLE1, method Join and message ok give
        /// "[INFO] Thread:7 &lt;time&gt; [LOBBY],TABLE1,Join ok". An empty room or method leaves
        /// its comma slot empty.
        /// </summary>
        public static void WriteToFile(LogTags tag, string methodName, string message, string RoomName)
        {
            if (StorageHelper.isExternalStorageAvailableAndWriteable())
            {
                string time = System.DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
                WriteToFile(string.Format("[INFO] Thread:{0} {1} [{2}],{3},{4} {5}", System.Threading.Thread.CurrentThread.ManagedThreadId, time, System.Enum.GetName(typeof(LogTags), tag), RoomName, methodName, message));
            }
        }

        /// <summary>
        /// Info line without a room name (and without a method name in the two-argument form).
        /// </summary>
        public static void WriteToFile(LogTags tag, string methodName, string message)
        {
            WriteToFile(tag, methodName, message, string.Empty);
        }

        /// <summary>
        /// The shortest form leaves both the method and room slots empty, so a line reads like
        /// "[INFO] Thread:3 &lt;time&gt; [SPLASH],, message".
        /// </summary>
        public static void WriteToFile(LogTags tag, string message)
        {
            WriteToFile(tag, string.Empty, message, string.Empty);
        }

        /// <summary>
        /// Room-name values for lines that belong to no table.
        /// </summary>
        public static class LogType
        {
            public const string LOBBY = "LOBBY";
        }

        /// <summary>
        /// Sub-areas written in the room-name place of a line.
        /// </summary>
        public enum LogSubtags
        {
            CASHIER
        }

        /// <summary>
        /// Deletes files in MonoPokerLog on external storage whose last write is more than six
        /// whole days ago. Any failure is reported through the exception overload rather than
        /// thrown.
        /// </summary>
        public static void RemoveOldLogFiles()
        {
            try
            {
                WriteToFile(LogTags.SPLASH, "RemoveOldLogFiles", "Removing old log files", "SPLASH");
                string logDirectory = "";
                Java.IO.File file;
                logDirectory = Android.OS.Environment.ExternalStorageDirectory.Path + "/MonoPokerLog/";

                file = new Java.IO.File(logDirectory);
                // Existence is checked through Java.IO.File before System.IO lists the directory,
                // so a missing folder is skipped quietly instead of reaching the catch and being
                // reported as an error.
                if (file.Exists())
                {
                    string[] files = System.IO.Directory.GetFiles(logDirectory);
                    foreach (string f in files)
                    {
                        // TimeSpan.Days truncates, so a file written 6 days 23 hours ago gives 6
                        // and is kept, while one written 7 days ago gives 7 and is deleted.
                        if ((System.DateTime.Now - System.IO.File.GetLastWriteTime(f)).Days > 6)
                        {
                            System.IO.File.Delete(f);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.SPLASH, ex, "RemoveOldLogFiles");
            }
        }

        /// <summary>
        /// Enum.GetName writes these member names into the bracketed tag of each line, so log text
        /// depends on the names, not on their order or numeric values.
        /// </summary>
        public enum LogTags
        {
            NODE_SOCKET
            , SPLASH
            , ERROR
            , GUIDE
            , WEBENGAGE
            , LOBBY
            , LOGIN_LOGOUT
            , LEADERBOARD, GLOBAL_APP
            , FORGOT_PASSWORD, MAT, VIP, CASHIER, JOIN_ROOM, ROOMLIST, MTT_LOBBY
            , CLAIM_CHIP, LOYALITY, SFSCOMM, KEEP_ALIVE, MYTICKET, POSTBB, CHIPCONVERSION, ACCOUNTSTATUS, SFSREQUEST, SFSRESPONSE, RECONNECTION
            , SEATINFO, POTINFO, CHIPSINFO, USERTURN, HANDCARDS, COMMUNITYCARDS, WINNERINFO, ALLIN, RECONNECTIONBUG, APPMEMORY, ROOMJOIN, APPCRASH
            , SITOUT, SEATPREFERENCES, BANKING_HOME, BANKING_MYPROFILE, BANKING_BUY_CHIPS_BILLING, BANKING_BUY_CHIPS, BANKING_CREDIT_DEBIT, BANKING_PAYMENT_METHOD
            , BANKING_TRANSACTION_PAGE, REDEEM_HOME,REDEEM_ONLINE, BONUS_CODE_INFO, CRAZY_PINEAPPLE, SCRATCH_CARD_HOME, SCRATCH_CARD_CONFIRM, SCRATCH_CARD_SUCCESS
            , RECIEVERS, MY_ACCOUNT, TOURNEY, BANKING_PURCHASE_HISTORY, BANKING_TDS_HISTORY, BANKING_REDEEM_HISTORY, BANKING_BONUS_HISTORY,
            USER_DISCONNECT, SIGNUP, GAMEAREA, PASSWORD, ACCOUNTINFO, LOBBY_CONTROLLER, AUTO_ACTION_PANEL, USER_JOINED_LIST, ADMIN_MSG
            , USER_EXIT_ROOM, USER_HIDE_ROOM, RESTORE_JOINED_ROOMS, MYPROFILE, FACEBOOK, GUEST_USER, CHANGE_PASSWORD
            , DAILY_BONUS, ANTE, ANTEPOT, MTT_WINNING_POPUP, MTT_TOURNEY_RULES, MTT_TOURNEY_INFO, MTT_UPDATE,
            MTT_REBUY_TIMER, MTT_REBUY_SUCCESS_USERS, MTT_REBUY_CHIP_INFO, MTT_BREAK_TIMER,
            MTT_BREAK_TOURNEY_MSG, MTT_BLIND_LEVEL, MTT_LEAVE, MTT_TABLES, MTT_INFO, MTT_RANKS, MTT_PRIZES, MTT_REENTER, MTT_REGISTER_NOW,
            MTT_ACCOUNT, MTT_REBUY, MTT_DISABLE, MTT_REG, MTT_RESPONSE, MTT_FINAL_ADDON_START, MTT_BOUNTY_PLAYERS, CITRUS_GATEWAY,
            FOOTER_VIEW,BUY_IN, CHIPS_ANIMATION, TOP_UP, TAKE_SEAT, LEAVE_SEAT, USER_PREFERENCES, MUCK_TEASE, MAIN_MENU, TIME_BANK, GAME_START_TIMER
            ,USER_ACTION, WAIT_LIST, BLINK_OPEN_TABLES, SOUND, GAME_ROUND_END, DEALER_INFO, GAME_INFO,PROMOTIONS , UPLOAD_DOC,
            PLAYERINFOTIMER, CHECK_MESSAGE, SETACTIVATESEAT, PREFERENCE, REFRESHTORUNEYROOMVIEW, MTTALERT, ISGAMEACTIVE,
            PREVIOUS_HAND, AUTO_ADDON_REBUY, STORE_PREF, TABLE_MERGE, TOAST_MSG, EpirePvtTablePopup, GAMESEAT , Transaction_Response
            , ACCOUNT_BLOCKER, API_RESPONSE, BOUNTY, DealAction, SEATOPTION_POPUP, LOBBY_SEATPREFERENCE, EMOJI, SEND_ITEM, API, SETTINGS, CAREER_STATS
            , NOTES, NEWTWORKALERT, SHOWALERT , LEAVESEAT, SETTINGSADAPTER, DISASTER_RECOVERY
            , HAND_CHALLENGE, ONLINEWALLET, TABLE_THEME,RABBIT,CLAIM_CROWN, TRACKING, InAppMessage, APP_CLOSING_ALERT, PAN_UPLOAD, LOGIN
            , ReferFriend,RESPONSIBLE_GAMING, MY_TROPPHYIES, DEPOSITEBONUSHISTORY, OTHERBONUSHISTORY, TDSHISTORYADAPTER, PENDINGREDEEM, FRAMESSEQUENCEANIMATION,
            SEATOPTIONPOPUP, TOKEN_HANDLER, OtpLogin, API_CALL, MarketingData, Deeplinking , CTA, PRIVATETABLE, POKERLIST,
            CONSTANT, BLIND_STRUCTURE, SNG_WINNERS, MYTICKETINFO, SERVER_TIMER_MS, WPT, DefaultTimeDifference, PG_CAPTURE, HOLDAMT,
            SINGLEWALLET, KYC ,SELFIE,CUSTOMSORT
            , CASINO_SOCKET, TABLEINFO, REMOVE_ME_TIMER, WINNER, ERROR_SOCKET, HandChalengeRoundId
        }
    }

    /// <summary>
    /// Receives the outcome of a location settings check. It either tells the splash activity that
    /// location is on or starts the system dialog that asks the user to turn location on.
    /// </summary>
    class ResultCallback : Java.Lang.Object, Android.Gms.Common.Apis.IResultCallback
    {
        private GeoLocation geoLocation;
        /// <summary>
        /// The request code passed to StartResolutionForResult; the activity receives the dialog's
        /// reply with this value, 199.
        /// </summary>
        int REQUEST_LOCATION = 199;
        public ResultCallback(GeoLocation geoLocation)
        {
            this.geoLocation = geoLocation;
        }

        public void OnResult(Java.Lang.Object result)
        {
            // The result is cast to LocationSettingsResult before its Status is read. Status codes
            // other than the two handled cases fall through with no action.
            var status = (result as Android.Gms.Location.LocationSettingsResult).Status;
            switch (status.StatusCode)
            {

                case Android.Gms.Common.Apis.CommonStatusCodes.Success:
                    (geoLocation.parentActivity as SplashActivity).OnLocationServiceEnabled();
                    break;
                 
                case Android.Gms.Common.Apis.CommonStatusCodes.ResolutionRequired:
                    // Any exception while launching the dialog is caught and ignored.
                    try
                    {
                        // Show the dialog by calling startResolutionForResult(),
                        // and check the result in onActivityResult().
                        status.StartResolutionForResult(this.geoLocation.parentActivity, REQUEST_LOCATION);
                    }
                    catch (Exception)
                    {

                    }
                    break;
            }
        }

        /// <summary>
        /// The explicit IJavaObject and IDisposable members forward to the Java.Lang.Object base,
        /// so the Android runtime sees the base handle and disposal.
        /// </summary>
        IntPtr IJavaObject.Handle
        {
            get
            {
                return base.Handle;
            }
        }

        void IDisposable.Dispose()
        {
            this.Dispose();
        }
    }
}
