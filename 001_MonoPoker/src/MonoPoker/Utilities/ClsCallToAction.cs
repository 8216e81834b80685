/*
 * Turns deeplink requests into navigation inside the app's main (lobby) activity, game activity or
 * cashier activity. PerformPushDeeplinking, PerformAdminMsgDeeplinking and TabClick take a string
 * action and dispatch it to the Open* helpers. Each helper checks GlobalApp.Current.IsLogged and
 * that the target activity exists before calling into it. Most helpers wrap their work in
 * try/catch and log failures under the Deeplinking tag instead of rethrowing. Several helpers
 * choose their target from GlobalApp.Current.ForegroundActivity, and in the game activity they act
 * only when a room name is given. When the user is logged out, PerformPushDeeplinking saves the
 * request as JSON instead of acting, and SendDeeplinkingBroadcast and AccountTabs can defer work
 * through an Android Handler.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Java.Security;
using MonoPoker.Controllers;
using MonoPoker.Global;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MonoPoker.Utilities
{
    /// <summary>
    /// Every member is static, so the class keeps no state of its own; the shared state it reads
    /// and writes lives on GlobalApp.Current and GameApplication.Current.
    /// </summary>
    public class ClsCallToAction
    {
        #region FunctionalityOpening
        /// <summary>
        /// Opens the contest identified by LeagueId in whichever of the main or game activity is in
        /// front; for any other foreground value nothing happens. The default empty roomName makes
        /// the call a no-op in the game activity.
        /// </summary>
        public static void OpenContestWindow(string LeagueId,string roomName="")
        {
            try

            {
                if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                {
                    // This guard recurs in every helper: if the activity is missing or the user is
                    // logged out, the request is silently dropped.
                    if(GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                    {
                       GameApplication.Current.MainActivity.OpenWebViewNew(LeagueId);
                    }
                }
                else if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY))
                {
                    // An empty or null roomName skips the game-side call entirely. Callers that
                    // omit it, such as the "contest" case in PerformPushDeeplinking, therefore
                    // have no effect while a game is in front.
                    if (!string.IsNullOrEmpty(roomName))
                    { 
                        if(GameApplication.Current.GameActivity != null && GlobalApp.Current.IsLogged)
                        {
                            GameApplication.Current.GameActivity.OpenContestWindowCTA(LeagueId, roomName);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception is logged with the method name as context and not rethrown, so a
                // failing deeplink never propagates to the caller.
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenContestWindow");
            } 
        }

        /// <summary>
        /// Opens the cashier's add-money view preset with an amount and a bonus code. Unlike the
        /// foreground-aware helpers, it needs only MainActivity to exist, whichever activity is in
        /// front.
        /// </summary>
        public static void OpenBuyChipsWindow(string buyChipsAmount, string bonuscode)
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    // Both values are written to GlobalApp before CashierView runs, so anything
                    // that reads these fields while the view opens already sees them. Reversing
                    // the order would open the view before the values are set.
                    GlobalApp.Current.deeplinkingCashierAmount = buyChipsAmount;
                    GlobalApp.Current.deeplinkingCashierBonus = bonuscode;
                    GameApplication.Current.MainActivity.CashierView("add-money");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenBuyChipsWindow");
            } 
        }
        /// <summary>
        /// Follows the same dispatch as OpenContestWindow, but for an arbitrary URL. The main
        /// activity shows it through AdvantageandWebengageWebView; the game activity uses
        /// OpenExternalUrlCTA, and only with a non-empty roomName.
        /// </summary>
        public static void OpenExternalUrl( string externalUrl,string roomName="")
        {
            try

            {

                if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                {
                    if(GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                    {
                        GameApplication.Current.MainActivity.AdvantageandWebengageWebView(externalUrl);
                    }
                }
                else if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY))
                {
                    if (!string.IsNullOrEmpty(roomName))
                    {
                        if(GameApplication.Current.GameActivity != null && GlobalApp.Current.IsLogged)
                        {
                            GameApplication.Current.GameActivity.OpenExternalUrlCTA(externalUrl, roomName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenExternalUrl");
            } 
        }

        /// <summary>
        /// Acts only while the main activity is in front; in the game activity the URL is dropped.
        /// The "cta" case of PerformPushDeeplinking calls this after appending session query
        /// parameters.
        /// </summary>
        public static void OpenCTAExternalUrl(string externalUrl)
        {
            try
            {
                if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                {
                    if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                    {
                        GameApplication.Current.MainActivity.CTAWebViewCall(externalUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenCTAExternalUrl");
            }
        }

        /// <summary>
        /// Hands the URL to the system with ACTION_VIEW, so another app opens it rather than an
        /// in-app web view. It needs neither a login nor a live activity.
        /// </summary>
        public static void OpenUrl(string browserURL)
        {
            try
            {
                Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(browserURL));
                // Android requires FLAG_ACTIVITY_NEW_TASK when an activity is started from the
                // application context rather than from an Activity; without it StartActivity
                // throws.
                intent.SetFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
            catch (Exception ex)
            {
                // A URL that no installed app can handle raises ActivityNotFoundException, which
                // is logged here instead of crashing.
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenUrl");
            }
        }
        #endregion
        /// <summary>
        /// Opens an MTT lobby by config id. In the main activity configId is converted to an int
        /// here; in the game activity it is forwarded as the raw string together with the room
        /// name, which must be non-empty.
        /// </summary>
        public static void OpenMttLobbyWindow(string configId,string roomName = "")
        {
            try

            {
                if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                {
                    if(GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                    {
                        // Convert.ToInt32 turns "1024" into 1024 and a null string into 0. It
                        // throws FormatException for non-numeric text and OverflowException beyond
                        // the Int32 range; both are caught and logged below.
                        var configIdMtt = Convert.ToInt32(configId);
                        GameApplication.Current.MainActivity.JoinMTTLobby(configIdMtt);
                    }
                }
                else if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY))
                {
                    if (!string.IsNullOrEmpty(roomName))
                    { 
                        if (GameApplication.Current.GameActivity != null && GlobalApp.Current.IsLogged)
                        {
                            GameApplication.Current.GameActivity.OpenMttLobbyCTA(configId, roomName);
                        }
                    }
                } 
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenMttLobbyWindow");
            }
        }

        #region MttConfig
        /// <summary>
        /// Each of the six MTT filter helpers in this region has the same shape: guard on
        /// MainActivity and login, then call the matching MainActivity deeplink method with null
        /// for both arguments.
        /// </summary>
        public static void OpenFreerollMtt()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    // Whatever OpenFreerollMttDeeplink does with its two arguments must tolerate
                    // the nulls passed here.
                    GameApplication.Current.MainActivity.OpenFreerollMttDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreerollMtt");
            }
        }

        public static void OpenGuaranteedMtt()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenGuaranteedMttDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenGuaranteedMtt");
            }
        }

        public static void OpenSatelliteMtt()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenSatelliteMttDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenSatelliteMtt");
            }
        }

        public static void OpenFeaturedMtt()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenFeaturedMtt(null,null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFeaturedMtt");
            }
        }

        public static void OpenMyTicketsMtt()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenMyTicketsMttDeeplink(null,null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenMyTicketsMtt");
            }
        }
       
        public static void OpenAllMtt()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenAllMttDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenAllMtt");
            }
        }

        #endregion


        #region OpenTabs
        /// <summary>
        /// The tab helpers below call MainActivity methods named like click handlers directly,
        /// passing null for both arguments, so those methods must not depend on a real sender or
        /// event data.
        /// </summary>
        public static void OpenRAF()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.Refer_friend_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreerollMtt");
            }
        }

        public static void OpenContactUs()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.contact_us_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreerollMtt");
            }
        }

        public static void OpenLeaderBoard()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.txtLeaderBoard_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenLeaderBoard");
            }
        }
        /// <summary>
        /// Opens a specific leaderboard through the same OpenWebViewNew method used for contests,
        /// passing true as the second argument. Only leaderboardId is passed on.
        /// </summary>
        public static void SpecificOpenLeaderBoard(string leaderboardTag,string leaderboardId)
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenWebViewNew(leaderboardId, true);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenLeaderBoard");
            }
        }

        public static void OpenAdvantage()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.BtnTalrodor_Advantage_click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenAdvantage"); }
        }

        public static void OpenMyTrophy()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.btnMyTrouphy_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenMyTrophy"); 
            }
        }

        public static void OpenSNG()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.btnSNG_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenSNG"); 
            }
        }

        /// <summary>
        /// Runs the private-table handler on a thread-pool task and blocks the calling thread with
        /// Wait until it finishes. An exception inside the task comes out of Wait as an
        /// AggregateException, which the catch below logs.
        /// </summary>
        public static void OpenPrivateTableTab()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    Task.Factory.StartNew(() =>
                    {
                        GameApplication.Current.MainActivity.txtPrivateTable_Click(null, null);

                    }).Wait();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenSNG");
            }
        }


        public static void OpenHowToPlay()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.TxtHowToPlay_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenHowToPlay");
            }
        }
        /// <summary>
        /// The freeroll lobby helpers follow the same guard-then-call pattern; TabClick reaches
        /// each of them through a "freeroll__" key.
        /// </summary>
        public static void OpenFreeRollGameAll()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenFreeRollGameAllDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreeRollGameAll");
            }
        }

        public static void OpenFreeRollGameHoldem()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenFreeRollGameHoldemDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreeRollGameHoldem"); 
            }
        }

        public static void OpenFreeRollCP()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenFreeRollCPDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreeRollGameCP");
            }
        }

        public static void OpenFreeRollOmaha()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenFreeRollOmahaDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenFreeRollGameOmaha"); 
            }
        }

        /// <summary>
        /// Calls the same MainActivity handler as OpenCashGameHoldem, so the "ring__all" and
        /// "ring__holdem" keys in TabClick land on the same screen.
        /// </summary>
        public static void OpenCashGameAll()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenCashGameHoldemDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenCashGameAll"); ;
            }
        }

        public static void OpenCashGameHoldem()
        {
            try
            {
                if(GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenCashGameHoldemDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenCashGameHoldem"); ;
            }
        }
        #endregion

        /// <summary>
        /// Chooses between a specific and a generic leaderboard. Both tag and id must be non-empty
        /// for the specific one; for example, a tag with an empty id falls back to OpenLeaderBoard.
        /// There is no try block here, but both callees catch their own exceptions.
        /// </summary>
        public static void leaderboard(string leaderboardTag="", string leaderboardId = "")
        {
            if(!string.IsNullOrEmpty(leaderboardTag) && !string.IsNullOrEmpty(leaderboardId))
            {
                MonoPoker.Utilities.ClsCallToAction.SpecificOpenLeaderBoard(leaderboardTag, leaderboardId);
            }
            else
            {
                MonoPoker.Utilities.ClsCallToAction.OpenLeaderBoard();
            }
        }
        #region TabClick

        /// <summary>
        /// Maps a moveToScreen key to a helper. Keys must match exactly and case-sensitively, and
        /// an unknown or null key matches no case and does nothing. The leaderboard arguments are
        /// used only by the "openleaderboard" key.
        /// </summary>
        public static void TabClick(string param, string leaderboardTag = "", string leaderboardId = "")
        {
            switch(param)
            {
                #region Lobby
                // Keys starting with "ring__" open cash-game lobbies, and keys starting with
                // "freeroll__" open freeroll lobbies.
                case "ring__all":
                    MonoPoker.Utilities.ClsCallToAction.OpenCashGameAll();
                    break;
                case "ring__holdem":
                    MonoPoker.Utilities.ClsCallToAction.OpenCashGameHoldem();
                    break;
                case "ring__pineapple_cz":
                    MonoPoker.Utilities.ClsCallToAction.OpenCashGameCP();
                    break;
                case "ring__omaha":
                    MonoPoker.Utilities.ClsCallToAction.OpenCashGameOmaha();
                    break;
                case "raf":
                    MonoPoker.Utilities.ClsCallToAction.OpenRAF();
                    break;
                case "contactus":
                    MonoPoker.Utilities.ClsCallToAction.OpenContactUs();
                    break;
                case "openleaderboard":
                    // This is the only case that forwards leaderboardTag and leaderboardId.
                    MonoPoker.Utilities.ClsCallToAction.leaderboard(leaderboardTag, leaderboardId);
                    break;
                case "advantage":
                    MonoPoker.Utilities.ClsCallToAction.OpenAdvantage();
                    break;
                case "ring__omaha_5":
                    MonoPoker.Utilities.ClsCallToAction.OpenCashGameOmahaFive();
                    break;
                case "freeroll__all":
                    MonoPoker.Utilities.ClsCallToAction.OpenFreeRollGameAll();
                    break;
                case "freeroll__holdem":
                    MonoPoker.Utilities.ClsCallToAction.OpenFreeRollGameHoldem();
                    break;
                case "freeroll__cp":
                    MonoPoker.Utilities.ClsCallToAction.OpenFreeRollCP();
                    break;
                case "freeroll__ohama":
                    MonoPoker.Utilities.ClsCallToAction.OpenFreeRollOmaha();
                    break;
                case "howtoplay":
                    MonoPoker.Utilities.ClsCallToAction.OpenHowToPlay();
                    break;
                case "mytrophy":
                    MonoPoker.Utilities.ClsCallToAction.OpenMyTrophy();
                    break;
                case "sng":
                    MonoPoker.Utilities.ClsCallToAction.OpenSNG();
                    break;
                case "private_table":
                    MonoPoker.Utilities.ClsCallToAction.OpenPrivateTableTab();
                    break;
                #endregion
                #region MTT
                // The MTT keys below open filtered MTT lists through the MttConfig helpers, except
                // my-tickets.
                case "allmtt":
                    MonoPoker.Utilities.ClsCallToAction.OpenAllMtt();
                    break;
                case "freerollmtt":
                    MonoPoker.Utilities.ClsCallToAction.OpenFreerollMtt();
                    break;
                case "guaranteedmtt":
                    MonoPoker.Utilities.ClsCallToAction.OpenGuaranteedMtt();
                    break;
                case "satellitemtt":
                    MonoPoker.Utilities.ClsCallToAction.OpenSatelliteMtt();
                    break;
                case "myticketsmtt":
                    // My-tickets goes through AccountTabs rather than OpenMyTicketsMtt, so it
                    // follows the account-summary flow with its cashier delay.
                    MonoPoker.Utilities.ClsCallToAction.AccountTabs("myticketsmtt");
                    break;
                case "featuredmtt":
                    MonoPoker.Utilities.ClsCallToAction.OpenFeaturedMtt();
                    break;
                #endregion
            }
        }
        #endregion
        #region Player history open tabs

        /// <summary>
        /// Cash-game variants reached from TabClick's "ring__" keys; they use the same guard and
        /// logging pattern as the lobby tabs.
        /// </summary>
        public static void OpenCashGameCP()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenCashGameCPDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenCashGameCP"); ;
            }
        }

        public static void OpenCashGameOmahaFive()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenCashGameOMAHAFiveDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenCashGameOmaha5"); 
            }
        }

        public static void OpenCashGameOmaha()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                {
                    GameApplication.Current.MainActivity.OpenCashGameOmahaDeeplink(null, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenCashGameOmaha"); 
            }
        }
        #endregion
        #region CashGame

        /// <summary>
        /// Joins a cash-game room by config id, from the main activity only. It first asks
        /// LobbyController for the room's anti-bump-hunting flag, then either routes through
        /// MainActivity.AntiBumHuntingFlow or joins directly via onLobbyRowClick.
        /// </summary>
        public static void CashGameRoomJoin(string configId)
        {
            try
            {
                // An empty or null configId is ignored before any parsing.
                if (!string.IsNullOrEmpty(configId))
                {
                    if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                    {
                        if (GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                        {
                            // A non-numeric or out-of-range id throws here and is logged by the
                            // outer catch; the lobby is never contacted.
                            int configIdCashGame = Convert.ToInt32(configId);

                            // The callback receives the flag plus the room name, blinds and
                            // buy-in. The surrounding try catches exceptions thrown inside the
                            // callback only if it runs before GetAntiBumHuntingFlagValue returns.
                            LobbyController.Current.GetAntiBumHuntingFlagValue(configIdCashGame, (isAntiBumpHunting, roomnName, blinds, buyin) => 
                            {
                                // The special flow is taken when the room is flagged or when the
                                // lobby cash filter's lvs setting is on. A null lobbyfilter counts
                                // as off, and the && stops cashFilter from being read in that
                                // case.
                                if (isAntiBumpHunting || (GlobalApp.Current.lobbyfilter != null && GlobalApp.Current.lobbyfilter.cashFilter.lvs))
                                {
                                    // Foreground is checked again because the callback can run
                                    // after the first check; if the main activity is no longer in
                                    // front, the join is dropped rather than falling through to
                                    // the direct path.
                                    if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                                    {
                                        // Packs the callback's room details into a RowClickEntity,
                                        // which AntiBumHuntingFlow takes together with the id
                                        // converted back to a string.
                                        var e = new MonoPoker.Priridor.entities.RowClickEntity();
                                        e.roomName = roomnName;
                                        e.buyIn = buyin;
                                        e.blinds = blinds;
                                        GameApplication.Current.MainActivity.AntiBumHuntingFlow(configIdCashGame.ToString(), e);
                                    }
                                }
                                else
                                {
                                    // Direct join path when neither condition holds, passing an
                                    // empty string as the second argument.
                                    LobbyController.Current.onLobbyRowClick(configIdCashGame, string.Empty);
                                }
                            }); 
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "CashGameRoomJoin");
            }
        }
        #endregion
        #region INTERAKT DATAFETCH


        /// <summary>
        /// Opens the cashier section named by selectedTab, from the main activity only.
        /// </summary>
        public static void OpenRedeemHistoryWebView(string selectedTab = "")
        { 
            try

            {
                if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                {
                    if(GameApplication.Current.MainActivity != null && GlobalApp.Current.IsLogged)
                    {
                        // The steps run in this order: cancel the pending list request, mark the
                        // lobby list as not visible, and only then show the cashier option.
                        GameApplication.Current.MainActivity.CancelListRequest();
                        GameApplication.Current.MainActivity.isMyLobbyVisible = false;
                        GameApplication.Current.MainActivity.ShowCashierOption(selectedTab);
                    }
                } 

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "OpenRedeemHistoryWebView");
            }
        }

        #endregion
        /// <summary>
        /// SEND NEW PUSH DEEPLINKING BROADCAST
        /// </summary>
        /// <param name="bonuscode"></param>
        /// <param name="amount"></param>
        /// <param name="configId"></param>
        /// <param name="roomName"></param>
        /// <param name="actionType"></param>
        /// <param name="url"></param>
        /// <param name="contestId"></param>
        public static void SendDeeplinkingBroadcast(string bonuscode, string amount, string configId, string roomName, string actionType, string url, string contestId,string moveToScreen,string leaderboardTag,string leaderboardId,int delay=0)
        {
            // The whole build-and-send, including scheduling, sits in one try so that any failure
            // is logged instead of reaching the caller.
            try
            {
                // An empty or null actionType sends nothing and logs nothing.
                if (!string.IsNullOrEmpty(actionType))
                {
                    // The broadcast is built inside an Action so it can either run now or be
                    // posted later with the same captured arguments.
                    Action action = new Action(() =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "SendDeeplinkingBroadcast", "SendDeeplinkingBroadcast called actionType:" + actionType, "ClsCallToAction");
                        // Receivers must register for this exact action string. The extras use the
                        // same keys that PerformPushDeeplinking stores in its JSON; note that
                        // leaderboardtag and leaderboardid are lower-case while moveToScreen is
                        // camel-case.
                        Intent intent = new Intent("MarketingEventBroadcastFilter");
                        intent.PutExtra("bonuscode", bonuscode);
                        intent.PutExtra("amount", amount);
                        intent.PutExtra("configId", configId);
                        intent.PutExtra("roomName", roomName);
                        intent.PutExtra("actionType", actionType);
                        intent.PutExtra("url", url);
                        intent.PutExtra("contestId", contestId);
                        intent.PutExtra("moveToScreen", moveToScreen);
                        intent.PutExtra("leaderboardtag", leaderboardTag);
                        intent.PutExtra("leaderboardid", leaderboardId);
                        // LocalBroadcastManager delivers only to receivers registered with it
                        // inside this process, never to other apps.
                        Android.Support.V4.Content.LocalBroadcastManager.GetInstance(Android.App.Application.Context).SendBroadcast(intent);
                    });
                    if(delay > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "SendDeeplinkingBroadcast", "Schedule broadcast actionType:" + actionType + "delay:" + delay, "ClsCallToAction");
                        // A Handler created without a Looper binds to the calling thread's Looper,
                        // so the delayed path needs a thread that has one, such as the UI thread.
                        // Otherwise the constructor throws and the catch below logs it.
                        Handler handler = new Handler();
                        // delay is in milliseconds; for example, a delay of 1500 sends the
                        // broadcast about 1.5 s later on that thread, after this method has
                        // already returned.
                        handler.PostDelayed(action, delay);
                    }
                    else
                    {
                        // With no delay the broadcast is sent synchronously, before this method
                        // returns.
                        action.Invoke();
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, e, "SendDeeplinkingBroadcast");
            }
        }

        /// <summary>
        /// adminmessage deeplinking
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="act_nam"></param>
        /// <param name="act_val"></param>
        /// <param name="roomName"></param>
        public static void PerformAdminMsgDeeplinking(Activity activity, string act_nam, string act_val, string roomName)
        {
            // Nothing happens unless Connection.ConnectionState.IsSfsCommNull is false and the
            // user is logged in; in that case no analytics event is sent either.
            if (!Connection.ConnectionState.IsSfsCommNull && MonoPoker.Global.GlobalApp.Current.IsLogged)
            {
                // The try/catch sits inside the lambda because an exception thrown on the UI
                // thread would not reach a catch placed around the RunOnUiThread call.
                activity.RunOnUiThread(() =>
                {
                    try
                    {
                        string action = string.Empty;
                        string action1 = string.Empty;
                        string action2 = string.Empty;
                        // act_nam must match exactly and case-sensitively; an unknown name does
                        // nothing and sends no analytics event.
                        switch (act_nam)
                        {
                            case "MTT_Lobby":
                                MonoPoker.Utilities.ClsCallToAction.OpenMttLobbyWindow(act_val, roomName);
                                action = "ADMIN MSG CLICK#";
                                action1 = "Open MTT lobby";
                                // The analytics label records where the click came from: an empty
                                // roomName is labelled Lobby, otherwise Game. For example, act_val
                                // "77" from a table gives "Game , ConfigId = 77".
                                if(string.IsNullOrEmpty(roomName))
                                    action2= "Lobby , ConfigId = " + act_val;
                                else
                                    action2 = "Game , ConfigId = " + act_val;
                                GlobalApp.Current.RegisterGoogleAnalyticsEvent(action, action1, action2);
                                break;
                            case "Contest":
                                // Double quotes and surrounding whitespace are stripped before
                                // opening, so "\"42\" " becomes 42. The analytics label below
                                // keeps the raw act_val.
                                MonoPoker.Utilities.ClsCallToAction.OpenContestWindow(act_val.Replace("\"", "").Trim(), roomName);
                                action = "ADMIN MSG CLICK#";
                                action1 = "Open Contest window";
                                if (string.IsNullOrEmpty(roomName))
                                    action2 = "Lobby , LeagueId = " + act_val;
                                else
                                    action2 = "Game , LeagueId = " + act_val;
                                GlobalApp.Current.RegisterGoogleAnalyticsEvent(action, action1, action2);
                                break;
                            case "Landing_Url":
                                // Landing URLs go through OpenExternalUrl, so in the game activity
                                // the room name decides whether anything opens.
                                MonoPoker.Utilities.ClsCallToAction.OpenExternalUrl(act_val, roomName);
                                action = "ADMIN MSG CLICK#";
                                action1 = "Open URL in new Tab";
                                if (string.IsNullOrEmpty(roomName))
                                    action2 = "Lobby , LandingUrl = " + act_val;
                                else
                                    action2 = "Game , LandingUrl = " + act_val;
                                GlobalApp.Current.RegisterGoogleAnalyticsEvent(action, action1, action2);
                                break;
                        }

                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "PerformAdminMsgDeeplinking");
                    }
                });
            }
        }

        /// <summary>
        /// pushnotification deeplinking
        /// </summary>
        /// <param name="bonuscode"></param>
        /// <param name="amount"></param>
        /// <param name="configId"></param>
        /// <param name="roomName"></param>
        /// <param name="actionType"></param>
        /// <param name="url"></param>
        /// <param name="contestId"></param>
        public static void PerformPushDeeplinking(string bonuscode, string amount, string configId, string roomName, string actionType, string url = "", string contestId = "",string moveToScreen="",string leaderboardTag="",string leaderboardId="")
        {
            // Any previously saved deeplink is cleared first, so only the latest request is kept,
            // and a call made while logged in also discards an older pending one.
            GlobalApp.Current.deeplinkingData = String.Empty;
            // A logged-out user cannot be navigated, so the request is serialized for later
            // instead of being run.
            if (!GlobalApp.Current.IsLogged)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "PerformPushDeeplinking", "Store deeplink data", "ClsCallToAction");
                // Every argument, including nulls, is stored under the same keys used for the
                // broadcast extras. JsonConvert then writes them as one flat JSON object into
                // deeplinkingData.
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("bonuscode", bonuscode);
                dict.Add("amount", amount);
                dict.Add("configId", configId);
                dict.Add("roomName", roomName);
                dict.Add("actionType", actionType);
                dict.Add("url", url);
                dict.Add("contestId", contestId);
                dict.Add("leaderboardtag", leaderboardTag);
                dict.Add("leaderboardid", leaderboardId);
                dict.Add("moveToScreen", moveToScreen);
                GlobalApp.Current.deeplinkingData = JsonConvert.SerializeObject(dict);
            }
            else
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "PerformPushDeeplinking", "Perform deeplink action", "ClsCallToAction");
                    // actionType is trimmed and lower-cased, so " Cashier " matches "cashier". A
                    // null actionType throws here and is logged by the catch; an unknown value
                    // does nothing.
                    switch (actionType.Trim().ToLower())
                    {
                        case "cashier":
                            MonoPoker.Utilities.ClsCallToAction.OpenBuyChipsWindow(amount, bonuscode);
                            break;
                        case "promotion":
                        // "promotion" and "url" share a case and pass no room name, so they open
                        // only while the main activity is in front.
                        case "url":
                            MonoPoker.Utilities.ClsCallToAction.OpenExternalUrl(url);
                            break;
                        case "cta":
                            // Appends session details as a query string. For example, a url of
                            // "page" becomes "page?clientName=K&userId=U&token=T", using
                            // CommonApplicationKey, UserId and NodeSessionId.
                            url = url + "?clientName=" + GlobalApp.Current.CommonApplicationKey + "&userId=" + GlobalApp.Current.UserId + "&token=" + GlobalApp.Current.NodeSessionId;
                            MonoPoker.Utilities.ClsCallToAction.OpenCTAExternalUrl(url);
                            break;
                        case "contest":
                            // Only contestId is used here; with no room name, this opens only from
                            // the main activity.
                            MonoPoker.Utilities.ClsCallToAction.OpenContestWindow(contestId);
                            break;
                        case "mtt":
                        case "mttlobby":
                            // Both "mtt" and "mttlobby" open the lobby by configId without a room
                            // name, so they act only from the main activity.
                            MonoPoker.Utilities.ClsCallToAction.OpenMttLobbyWindow(configId);
                            break;
                        case "browser":
                            MonoPoker.Utilities.ClsCallToAction.OpenUrl(url);
                            break;
                        case "tabclick":
                            // Routes moveToScreen through TabClick, which uses the leaderboard
                            // values only for its "openleaderboard" key.
                            MonoPoker.Utilities.ClsCallToAction.TabClick(moveToScreen, leaderboardTag, leaderboardId);
                            break;
                        case "ring":
                            MonoPoker.Utilities.ClsCallToAction.CashGameRoomJoin(configId);
                            break;
                        // "history" and "account" both hand moveToScreen to AccountTabs, which
                        // decides between the summary and the profile sub-screens.
                        case "history":
                             MonoPoker.Utilities.ClsCallToAction.AccountTabs(moveToScreen);
                            break;
                        case "account":
                            MonoPoker.Utilities.ClsCallToAction.AccountTabs(moveToScreen);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "PerformPushDeeplinking");
                }
            }
        }

        #region NEW DEEPLINKING MOVESCREEN
        /// <summary>
        /// Moves to an account or cashier sub-screen named by cases. If the cashier activity is not
        /// open, it first opens the account summary from MainActivity and waits 500 ms before
        /// trying to pick the profile sub-screen; if the cashier is already open, the sub-screen is
        /// chosen at once. cases must be non-null because it is lower-cased without a check.
        /// </summary>
        public static void AccountTabs(string cases)
        {            
            if(!GlobalApp.Current.IsLogged || GameApplication.Current.MainActivity==null)
            {
                // Logged out or no main activity: return without opening anything or scheduling
                // the action.
                return;
            }

            // A delay of 0 means the cashier activity already exists and the switch below runs
            // immediately.
            int delay = 0;

            //Moving to deeplink from GLA or Game
            if (GameApplication.Current.CashierActivity==null && GameApplication.Current.MainActivity!=null)
            {
                // The 500 ms delay gives the cashier activity opened by AccountSummaryView time to
                // exist before the action looks it up. MainActivity is known to be non-null here
                // because of the early return.
                delay = 500;
                // Profile-related keys open the summary with false as the second argument. For
                // example, "MyProfile" is lower-cased to "myprofile" and matches; the comparisons
                // are made on lower-cased text, so any casing works.
                if (!string.IsNullOrEmpty(cases.ToLower()) && (cases.ToLower().Equals("myprofile") || cases.ToLower().Equals("redeem_method") || cases.ToLower().Equals("profile_pan") || cases.ToLower().Equals("profile_kyc") || cases.ToLower().Equals("profile_selfie") || cases.ToLower().Equals("personaldetails") || cases.ToLower().Equals("docverify") || cases.ToLower().Equals("kyc")))
                {
                    GameApplication.Current.MainActivity.AccountSummaryView(cases.ToLower(), false);
                }
                else
                {
                    if(cases.ToLower().Equals("purchase") || cases.ToLower().Equals("tds") || cases.ToLower().Equals("withdraw"))
                    {
                        // "purchase", "tds" and "withdraw" are all rewritten to
                        // "openwithdrawhistory" before the summary opens with true; for example,
                        // "TDS" becomes "openwithdrawhistory".
                        cases = "openwithdrawhistory";
                    }
                    GameApplication.Current.MainActivity.AccountSummaryView(cases.ToLower(), true);
                }
            }

            // The action does anything only if CashierActivity exists when it runs. Keys such as
            // "personaldetails", "kyc" and "openwithdrawhistory" have no case below, so for them
            // only the summary call above takes effect.
            Action action = new Action(() =>
            {
                if (GameApplication.Current.CashierActivity != null)
                {
                    switch (cases.ToLower())
                    {
                        // Some keys map to a different profile screen name: myprofile goes to
                        // personalDetails, docverify to kyc and redeem_method to bank. The three
                        // profile_ keys pass through unchanged.
                        case "myprofile":
                            GameApplication.Current.CashierActivity.goToProfileScreen("personalDetails");
                            break;
                        case "docverify":
                            GameApplication.Current.CashierActivity.goToProfileScreen("kyc");
                            break;
                        case "redeem_method":
                            GameApplication.Current.CashierActivity.goToProfileScreen("bank");
                            break;
                        case "profile_pan":
                            GameApplication.Current.CashierActivity.goToProfileScreen("profile_pan");
                            break;
                        case "profile_kyc":
                            GameApplication.Current.CashierActivity.goToProfileScreen("profile_kyc");
                            break;
                        case "profile_selfie":
                            GameApplication.Current.CashierActivity.goToProfileScreen("profile_selfie");
                            break;                       
                    }
                }
            });
            if(delay > 0)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "SendDeeplinkingBroadcast", "Schedule broadcast actionType:" + cases + "delay:" + delay, "ClsCallToAction");
                // As in SendDeeplinkingBroadcast, the Handler binds to the calling thread's
                // Looper, so this delayed path needs a thread that has one.
                Android.OS.Handler handler = new Android.OS.Handler();
                handler.PostDelayed(action, delay);
            }
            else 
            {
                // With the cashier already open, the sub-screen switch runs synchronously, before
                // this method returns.
                action.Invoke();
            }            
        }
        #endregion
    }

}
