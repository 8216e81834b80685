/*
 * Routes lobby server events, join requests and reconnection states to whichever screen is in the
 * foreground. It keeps the joined-room, tourney, sit-and-go and waiting-table lists on
 * GlobalApp.Current in step with what the server sends. Join requests go out either as a
 * "game.joinRoom" extension command on a background task, or as a SmartFox JoinRoomRequest after
 * the client's joined rooms are checked. Retry, resume, failure and disconnect each branch on
 * GlobalApp.Current.ForegroundActivity to call the lobby, game or cashier activity.
 * checkIsInternetWorking adds status lines to the "gameReportData" preference set, and
 * SendReconnectionReport later sends that set as one "game.report" and then empties it.
 */
using Newtonsoft.Json;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Timer = System.Timers.Timer;

namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {
        /// <summary>
        /// To update lobby list on join tourney status changed
        /// </summary>
        /// <param name="gameJoinedList">Joined room list</param>
        /// <param name="tourneyJoinedList">Joined tourney list</param>

        public void getUserJoinedList(List<int> gameJoinedList, List<int> tourneyJoinedList,
            List<string> sngJoinedTableList, List<string> waitingConfigList)
        {
            // Every step sits inside this try, so a malformed entry or a missing UI object is only
            // logged. Lists assigned before the failure keep their new values, and the steps after
            // it are skipped.
            try
            {
                if (GlobalApp.Current != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.USER_JOINED_LIST, "getUserJoinedList",
                        "Get user joined room and tourney list", "LobbyController");
                    
                    // The incoming lists replace the global ones outright rather than being
                    // merged, so the globals hold exactly what the caller passed, null included.
                    GlobalApp.Current.gameJoinedList = gameJoinedList;
                    GlobalApp.Current.tourneyJoinedList = tourneyJoinedList;
                    GlobalApp.Current.sngJoinedTableList = sngJoinedTableList;
                    
                    // sngJoinedTableList must be non-null here. If it is null, control jumps to
                    // the catch, so the waiting-table rebuild and the lobby refresh below never
                    // run.
                    LogManager.WriteToFile(LogManager.LogTags.USER_JOINED_LIST, "getUserJoinedList",
                        "Joined sng list:" + string.Join(",", sngJoinedTableList.ToArray()), "LobbyController");
                    
                    GlobalApp.Current.waitingConfigList = waitingConfigList;
                    
                    // Need to bind the configList only if it is not null & should have at least one record.
                    if (waitingConfigList != null && GlobalApp.Current.waitingConfigList.Count > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, "waitingConfigList", waitingConfigList.Count.ToString(),
                            "waitingConfigList");
                        // A snapshot of the current OpenGameTabs is taken before the Clear below,
                        // so room names already bound to a config survive the rebuild.
                        var tempConfigGameLobby = new List<OpenGameLayoutOnLobby>();

                        //Create a separate list which will store previous updates names
                        tempConfigGameLobby =
                            new List<OpenGameLayoutOnLobby>(GlobalApp.Current.OpenGameTabs);

                        //Clear the lobby list to prepare new updates list
                        GlobalApp.Current.OpenGameTabs.Clear();
                        
                        // Each entry is read as "configId#smallBlind#bigBlind"; for example
                        // "12#0.5#1" yields Configid 12, SmallBlind 0.5 and BigBlind 1. An entry
                        // with fewer than three parts throws, which leaves OpenGameTabs holding
                        // only the entries built before it.
                        foreach (var GameDetails in waitingConfigList)
                        {
                            var detailVal = GameDetails.Split('#');
                            int configid = Convert.ToInt32(detailVal[0]);
                            var sb = Convert.ToDouble(detailVal[1]);
                            var bb = Convert.ToDouble(detailVal[2]);
                            // Find returns the first snapshot tab with the same Configid, so if
                            // the old list held duplicates, the earliest one decides which room
                            // name is carried over.
                            var prevData = tempConfigGameLobby.Find(a => a.Configid == configid);
                            
                            OpenGameLayoutOnLobby newWatingConfig;
                            // A previous room name is reused only when it is non-null, and
                            // otherwise the tab gets an empty string. Rebuilt tabs therefore never
                            // carry a null roomName.
                            if (prevData != null && prevData.roomName != null)
                            {
                                newWatingConfig = new OpenGameLayoutOnLobby
                                {
                                    Configid = configid,
                                    BigBlind = bb,
                                    SmallBlind = sb,
                                    roomName = prevData.roomName
                                };
                            }
                            else
                            {
                                newWatingConfig = new OpenGameLayoutOnLobby
                                {
                                    Configid = configid,
                                    BigBlind = bb,
                                    SmallBlind = sb,
                                    roomName = ""
                                };
                            }
                            GlobalApp.Current.OpenGameTabs.Add(newWatingConfig);
                        }
                    }
                    else
                    {
                        // A null or empty waiting list clears every open tab, so the lobby shows
                        // none after the refresh.
                        GlobalApp.Current.OpenGameTabs.Clear();
                    }

                    //Check page is on lobby(Home) or not
                    if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
                    {
                        // The refresh calls are made only while the lobby is in front. Other
                        // screens get no call here; the updated globals are simply left in place
                        // for later reads.
                        GameApplication.Current.MainActivity.RefreshJoinedTourneyRoomList();
                        GameApplication.Current.MainActivity.BindOpenTables();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "getUserJoinedList");
            }
        }

        /// <summary>
        /// The open tables are rebound only when all three hold: a main activity exists, the lobby
        /// is in front, and the cash filter's lvs flag is set. If any is false, nothing happens.
        /// </summary>
        public void UpdateOpenTabRoomsOnLobby()
        {
            try
            {
                if (GameApplication.Current.MainActivity != null &&
                    GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY &&
                    GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                {
                    GameApplication.Current.MainActivity.BindOpenTables();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "UpdateOpenTabRoomsOnLobby");
            }
        }
        /// <summary>
        /// To remove unregistered tourneys from the joined tourney list
        /// </summary>
        /// <param name="userUnRegMttList">Unregistered tourney list</param>
        public void getUserUnRegisterMttList(List<int> userUnRegMttList)
        {
            try
            {
                if (GlobalApp.Current != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.USER_JOINED_LIST, "getUserUnRegisterMttList-RG",
                        "Get user unregister room and tourney list", "LobbyController");
                    // Except is a set difference and also drops duplicates from what remains; for
                    // example [5,7,7,9] minus [7] gives [5,9]. A null tourneyJoinedList throws,
                    // and the catch below logs it.
                    GlobalApp.Current.tourneyJoinedList = GlobalApp.Current.tourneyJoinedList.Except(userUnRegMttList).ToList();
                   
                    //Check page is on lobby(Home) or not
                    if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
                    {
                        GameApplication.Current.MainActivity.RefreshJoinedTourneyRoomList();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "getUserUnRegisterMttList");
            }
        }

        /// <summary>
        /// To update tourney lobby
        /// </summary>
        /// <param name="configId">ConfigId</param>
        public void updateTourneyLobby(short status, int configId, string roomName)
        {
            // This method has no try, and roomName must be non-null because ToUpper is called on
            // it, so any exception goes back to the caller.
            if (GlobalApp.Current != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, "updateTourneyLobby", 
                    string.Format("Updating tourney list status:{0},configId:{1}", status, configId),
                    "LobbyController");
                // The test is a case-insensitive substring match. A name such as "Stt_10" is
                // stored in the sit-and-go map keyed by room name; every other name is stored in
                // the tourney map keyed by configId.
                if (roomName.ToUpper().Contains("STT"))
                {
                    // Both status maps are created on first use. The AddOrUpdate calls then store
                    // the newest status whatever value was there before.
                    if (GlobalApp.Current.sngStatusList == null)
                    {
                        GlobalApp.Current.sngStatusList = new ConcurrentDictionary<string, short>();
                    }
                    GlobalApp.Current.sngStatusList.AddOrUpdate(roomName, status, (key, oldValue) => status);

                    UpdateSngstatus(roomName, status);

                }
                else
                {
                    if (GlobalApp.Current.tourneyStatusList == null)
                    {
                        GlobalApp.Current.tourneyStatusList = new ConcurrentDictionary<int, short>();
                    }
                    GlobalApp.Current.tourneyStatusList.AddOrUpdate(configId, status, (key, oldValue) => status);
                }
                //Check page is on lobby(Home) or not
                if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
                {
                    GameApplication.Current.MainActivity.RefreshJoinedTourneyRoomList();
                }
            }
        }
        /// <summary>
        /// To join the room on row click of lobby
        /// </summary>
        /// <param name="rowId">Id</param>
        public void onLobbyRowClick(int rowId, string roomName = "")
        {
            // The command is built and sent on a pool thread, so this method returns before
            // anything goes out, and an exception from the send stays on the unobserved task.
            Task.Run(() =>
            {
                var param = SFSObject.NewInstance();
                param.PutInt("Id", rowId);
                param.PutBool("watch", false);
                // When a caller passes only rowId, roomName goes out as an empty string.
                param.PutUtfString("roomName", roomName);
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "game.joinRoom",
                    string.Format("Sending room join request Id:{0},watch:{1},roomName:{2}", rowId, false, roomName), 
                    "LobbyController");
                SFSComm.Instance.SendSFSCommand("game.joinRoom", param);
            });
        }
        /// <summary>
        /// This sends the same join command as onLobbyRowClick but targets a config: configid goes
        /// out both as the int "Id" and as the string "gameConfigId", and no roomName is included.
        /// </summary>
        internal void SendJoinRequestonConfig(int configid)
        {
            Task.Run(() =>
            {
                var param = SFSObject.NewInstance();
                param.PutInt("Id", configid);
                param.PutBool("watch", false);
                param.PutUtfString("gameConfigId", configid.ToString());
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "game.joinRoom",
                    string.Format("Sending room join request Id:{0},watch:{1},gameConfigId:{2}", configid, false, configid),
                    "LobbyController");
                SFSComm.Instance.SendSFSCommand("game.joinRoom", param);
            });
        }
        /// <summary>
        /// To join room
        /// </summary>
        /// <param name="roomName">Room Name</param>
        public void joinRoom(string roomName)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "joinRoom", "Join room:" + roomName, 
                    "LobbyController");
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "joinRoom", 
                    "SmartFox Joined rooms:" + GlobalApp.Current.sfsclient.smartfox.JoinedRooms.Count.ToString(),
                    "LobbyController");

                // The joined rooms are copied into a list, and the loop below marks a match only
                // on an exact, case-sensitive name comparison.
                List<Room> joinedRoomList = GlobalApp.Current.sfsclient.smartfox.JoinedRooms.ToList();
                bool inJoinedRoomList = false;
                int joinLimit = GlobalApp.Current.RoomJoinLimit;

                foreach (var whereEle in joinedRoomList.ToList())
                {
                    if (whereEle.Name.Equals(roomName))
                    {
                        inJoinedRoomList = true;
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "joinRoom", "Room already join on server" + roomName, "LobbyController");
                    }
                }

                // There are three outcomes. If the name is not "openAnyRoom" and not already
                // joined, a JoinRoomRequest is sent, but only when the join limit is positive and
                // the name lacks "MTTLobby"; otherwise nothing is sent or opened. If the name is
                // "openAnyRoom" or already joined, the screen opens it through AlreadyJoinRoom.
                if ((!roomName.Equals("openAnyRoom")) && (!inJoinedRoomList))
                {
                    if (joinLimit > 0 && !roomName.Contains("MTTLobby"))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "joinRoom", "Room join request send:" + roomName, 
                            "LobbyController");
                        GlobalApp.Current.sfsclient.smartfox.Send(new JoinRoomRequest(roomName));
                    }
                }
                else
                {
                    LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "joinRoom", "Open already joined room" + roomName,
                       "LobbyController");
                    GameApplication.Current.MainActivity.AlreadyJoinRoom(roomName);
                }
                // The joined-list request goes out after every branch above, as long as none of
                // them threw.
                sendUserJoinedListRequest();
            }
            catch(Exception)
            {
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "joinRoom", "Open already joined room" + roomName,
                   "LobbyController");
            }
    }

        public void OnJoinRoomEventReceived()
        {
            // The null-conditional makes this a no-op when the main activity is gone.
            GameApplication.Current.MainActivity?.HideRoomJoinLoader();
        }

        /// <summary>
        /// On connection retry
        /// </summary>
        public void OnConnectionRetry()
        {
            try
            {
                // Closing the camera has its own try, so a failure there is logged and the retry
                // notification below still runs.
                if (GameApplication.Current.Trophycameraactivity != null)
                {
                    GameApplication.Current.Trophycameraactivity.CloseCamera();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, "ShowUserDisconnectMessage", e.StackTrace, "LobbyController");
            }

            // Parallel.Invoke blocks until its single action finishes, so the lobby's
            // OnConnectionRetry completes before the connectivity check starts. This check stands
            // apart from the game/cashier chain below, but ForegroundActivity holds one value, so
            // normally only one branch runs.
            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
            {
                Parallel.Invoke(() =>
                {
                    GameApplication.Current.MainActivity.OnConnectionRetry();
                });
                checkIsInternetWorking(GameApplication.Current.MainActivity.ApplicationContext);
            }
            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.OnConnectionRetry();
                checkIsInternetWorking(GameApplication.Current.GameActivity.ApplicationContext);
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.CASHIER_ACTIVITY)
            {
                GameApplication.Current.CashierActivity.OnConnectionRetry();
                checkIsInternetWorking(GameApplication.Current.CashierActivity.ApplicationContext);
            }
        }
        /// <summary>
        /// Being async void, this cannot be awaited by callers, and its own catch handles every
        /// failure. It probes a fixed public URL and then appends one line to the stored report
        /// set, such as "isInternetWorking = False, PlayerName = name" plus the server time in
        /// dd/MM/yyyy HH:mm:ss form.
        /// </summary>
        public async void checkIsInternetWorking(Android.Content.Context context)
        {
            try
            {
                var reportDataSrt = new List<string>();
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
                string url = string.Empty;
                url = "https://www.google.com";
                bool isInternetWorking = await TokenHandler.Current.CallApiIsInternetWorking(url);
                string internetStatus = "isInternetWorking = " + isInternetWorking.ToString() + ", PlayerName = " + GlobalApp.Current.Username;
                var serverTime = GlobalApp.Current.ServerDateTime;
                // A ServerDateTime equal to DateTime.MinValue is treated as unset and left out of
                // the line.
                if (GlobalApp.Current.ServerDateTime != DateTime.MinValue)
                {
                    internetStatus += ", ServerDateTime = " + GlobalApp.Current.ServerDateTime.ToString("dd/MM/yyyy HH:mm:ss");
                }

                // The stored value is an Android string set, so writing it back collapses
                // identical lines and does not keep insertion order.
                reportDataSrt = prefs.GetStringSet("gameReportData", new List<string>()).ToList();
                var editor = prefs.Edit();
                reportDataSrt.Add(internetStatus);
                editor.PutStringSet("gameReportData", reportDataSrt);
                // Apply commits the edit in memory at once and writes it to disk in the
                // background.
                editor.Apply();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, ex, "checkIsInternetWorking");
            }

        }
        public void SendReconnectionReport(Android.Content.Context context)
        {
            try
            {
                // All the work runs inside Task.Run, so the surrounding catch sees only failures
                // to start the task, not exceptions raised inside it.
                Task.Run(() =>
               {
                   var reportDataSrt = new List<string>();
                   //Sending data to server
                   SFSObject data = SFSObject.NewInstance();
                   var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
                   reportDataSrt = prefs.GetStringSet("gameReportData", new List<string>()).ToList();
                   if (reportDataSrt.Count > 0)
                   {
                       // The stored lines are joined with '#' after a fixed prefix; two entries A
                       // and B give "Network Delay sent to server : -1 : A#B".
                       data.PutUtfString("error", "Network Delay sent to server : -1 : " + String.Join("#", reportDataSrt.ToArray()));
                       LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, String.Join("#", reportDataSrt.ToArray()), "userlist", " PlayerId " + GlobalApp.Current.GetMyPlayerId.ToString());
                       SFSComm.Instance.SendSFSCommand("game.report", data);
                       LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "game.report", "PostLoginAction", "");
                       var editor = prefs.Edit();
                       // The stored set is emptied only after the send call returns, so if
                       // SendSFSCommand throws, the entries stay for the next report.
                       reportDataSrt.Clear();
                       editor.PutStringSet("gameReportData", reportDataSrt);
                       editor.Apply();
                   }
               });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, ex, "sendReconnectionReport");
            }
        }



        /// <summary>
        /// On connection retry success
        /// </summary>
        public void ShowReconnectionSuccessMessage()
        {
            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count != 0)
                {
                    // Before the lobby resumes, the first open game's room name is recorded in
                    // LandToDefaultGameFromLobby; with no open games, the field is left unchanged.
                    GlobalApp.Current.LandToDefaultGameFromLobby = GlobalApp.Current.OpenGames[0].RoomName;
                }
                Parallel.Invoke(() =>
               {
                   GameApplication.Current.MainActivity.OnConnectionResume();
               });

            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.OnConnectionResume();
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.CASHIER_ACTIVITY)
            {
                GameApplication.Current.CashierActivity.OnConnectionResume();
            }
        }

        /// <summary>
        /// On connection retry failure
        /// </summary>
        public void ShowReconnectionFailureMessage()
        {
            // The connecting flag is cleared before any screen is told. A foreground other than
            // the three checked below gets no callback.
            GlobalApp.Current.ConnectingToSFSServer = false;

            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
            {
                GameApplication.Current.MainActivity.OnReconnectionFailure();
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.OnReconnectionFailure();
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.CASHIER_ACTIVITY)
            {
                GameApplication.Current.CashierActivity.OnReconnectionFailure();
            }
        }
        /// <summary>
        /// Show user disconnect message
        /// </summary>
        public void ShowUserDisconnectMessage()
        {
            // As in the failure path, the flag is cleared first, so it is reset even if the camera
            // or a screen callback fails.
            GlobalApp.Current.ConnectingToSFSServer = false;
            try
            {
                if (GameApplication.Current.Trophycameraactivity != null)
                {
                    GameApplication.Current.Trophycameraactivity.CloseCamera();
                }
            }
            catch(Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, "ShowUserDisconnectMessage", e.StackTrace, "LobbyController");
            }

            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
            {
                GameApplication.Current.MainActivity.OnUserDisconnect();
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.OnUserDisconnect();
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.CASHIER_ACTIVITY)
            {
                GameApplication.Current.CashierActivity.OnUserDisconnect();
            }
        }

        /// <summary>
        /// Lobby message
        /// </summary>
        public void LobbyMessageExecute(string infoMessage, string msgType = "")
        {
            // Only an exact "NON_FTD_ALERT_MSG" shows the restricted alert tagged "ibrestrict".
            // Every other type, including the default empty string, goes to the plain info
            // message.
            if (msgType == "NON_FTD_ALERT_MSG")
            {
                GameApplication.Current.MainActivity.ShowIBLobbyAlert("Alert", infoMessage, "ibrestrict");
            }
            else
            {
                GameApplication.Current.MainActivity.LobbyMessageInfoExecute(infoMessage);
            }
        }
        /// <summary>
        /// To get lobby model instance
        /// </summary>
        private LobbyModel GetLobbyModel()
        {
            return LobbyModel.Instance;
        }
        /// <summary>
        /// To handle foreground and background for notification
        /// </summary>
        public bool IsAppInBackground()
        {
            return GameApplication.Current.IsAppInBackground;
        }

        /// <summary>
        /// Dispose only suppresses finalization and releases nothing else.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #region Methods
        /// <summary>
        /// To get Async tournament room list
        /// </summary>
        public void GetAsyncTourneyRoomList(bool isUIAssistance, Action<List<TourneyTableEntityList.Game>, bool> getListAction)
        {
            string requestUrlString = string.Empty;

            // NodeAPI is joined directly to "api/v1/...", so it must end with a slash. mttType
            // must be non-null because ToLower runs outside any try.
            requestUrlString = string.Format("{0}api/v1/game/mttList?mttType={1}",
                    GlobalApp.Current.NodeAPI, GlobalApp.Current.mttType.ToLower());
            var result1 = new TourneyTableEntityList.TourneyLobbyEntity();
            var apiCallParameters = new ApiCallParameters
            {
                Url = requestUrlString,
                ApiName = "POKERLIST"
            };
            TokenHandler.Current.MakeGetCallJson(result1, apiCallParameters, obj =>
            {
                if (obj.code == 200 && obj.data != null && obj.data.Count > 0)
                {
                    DateTime dateTimeA, dateTimeB;
                    // The list is sorted by Rank ascending, with ties broken by start time; rank 1
                    // comes before rank 2, and two rank-3 games are ordered earliest first. Both
                    // StartDate values are parsed on every comparison with the en-US 12-hour "dd
                    // MMM yyyy hh:mm tt" format, so one unparsable date fails the whole sort even
                    // when ranks differ.
                    obj.data.Sort((a, b) =>
                    {
                        dateTimeA = DateTime.ParseExact(a.StartDate.Trim(), "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"));
                        dateTimeB = DateTime.ParseExact(b.StartDate.Trim(), "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"));
                        var comparision = a.Rank.CompareTo(b.Rank);
                        if (comparision == 0)
                        {
                            comparision = DateTime.Compare(dateTimeA, dateTimeB);
                        }
                        return comparision;

                    });
                    getListAction(obj.data, isUIAssistance);
                }
                else
                {
                    // A non-200 code, null data or an empty list all yield an empty list, as does
                    // the error callback below. The action therefore never receives null.
                    getListAction(new List<TourneyTableEntityList.Game>(), isUIAssistance);
                }
            }, (obj, error) =>
             {
                 getListAction(new List<TourneyTableEntityList.Game>(), isUIAssistance);
             }, "GetAsyncTourneyRoomList");
        }

        /// <summary>
        /// GetFeatured Tourney Data from API
        /// </summary>
        /// <param name="token">Cancel Token</param>
        /// <param name="action">Action </param>
        public void GetFeaturedTourneyDetails(CancellationToken token, Action<string> action)
        {
            try
            {
                // Only the first featured entry is passed on, and only when featuredTab is true
                // and the list is non-empty. Every other outcome, including exceptions in the
                // success handler or while starting the call, invokes action(null).
                var result = new TourneyTableEntityList.FeaturedTourney();
                ApiCallParameters apiCallParameters = new ApiCallParameters
                {
                    Url = string.Format("{0}api/v1/game/featuredTourney/list", GlobalApp.Current.NodeAPI),
                    ApiName = "LOBBY_CONTROLLER",
                    Timeoutsec = Constant.apiTimeOut
                };
                TokenHandler.Current.MakeGetCallJson(result, apiCallParameters, obj =>
                {
                    try
                    {
                        if (obj != null && obj.data != null && obj.data.featuredTab && obj.data.featuredTourneyList != null &&
                            obj.data.featuredTourneyList.Count > 0)
                        {
                            action(obj.data.featuredTourneyList[0]);
                        }
                        else
                        {
                            action(null);
                        }
                    }
                    catch (Exception exp)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, exp, "GetFeaturedTourneyDetails");
                        action(null);
                    }
                }, (obj, error) =>
                {
                    action(null);
                }, "GetFeaturedTourneyDetails");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetFeaturedTourneyDetails");
                action(null);
            }
        }

        /// <summary>
        /// This only builds the request parameters. Callers hand the result to getServerTimer,
        /// which makes the call with the shared API timeout.
        /// </summary>
        public ApiCallParameters FormatgetServerTimer()
        {
            string url = string.Format("{0}api/v1/game/serverTimeinMs", GlobalApp.Current.NodeAPI);

            return new ApiCallParameters()
            {
                Url = url,
                ApiName = "SERVER_TIMER_MS",
                Timeoutsec = Constant.apiTimeOut
            };
        }

        public void getServerTimer(ApiCallParameters apiCallParameters, Action<ServerTimerModel> onSuccess, Action<ServerTimerModel, string> onError)
        {
            // The empty model tells MakeGetCallJson the target type, and both callbacks are passed
            // through without wrapping, so callers handle success and error themselves.
            var result = new ServerTimerModel();
            TokenHandler.Current.MakeGetCallJson(result, apiCallParameters,
                onSuccess,
                onError, "getServerTimer");
        }
        /// <summary>
        /// To handle admin message on game screen
        /// </summary>
        public void OnAdminMessage(AdminMessageEntity adminMessageEntity)
        {
            try
            {
                if (adminMessageEntity != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, "OnAdminMessage", "Displaying admin msg", "LobbyController");
                    // Admin messages for the game screen are shown only while it is in front;
                    // otherwise they are logged and dropped.
                    if (GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
                    {
                        GameApplication.Current.GameActivity.OnAdminMessage(adminMessageEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, ex, "OnAdminMessage");
            }
        }
        public void UserAdminMessageOnLobby(AdminMessageEntity adminMessageEntity)
        {
            try
            {
                if (adminMessageEntity != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, "UserAdminMessageOnLobby", "Displaying admin msg", "LobbyController");
                    // The lobby counterpart shows the message only while the lobby is in front and
                    // drops it otherwise.
                    if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
                    {
                        GameApplication.Current.MainActivity.UserAdminMessageOnLobby(adminMessageEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, ex, "OnUserAdminMessage");
            }
        }

        public void OnSFSError()
        {
            // On an SFS error, the lobby hides both its main and room-join loaders and the game
            // screen hides its loader. Cashier or any other foreground gets nothing.
            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY)
            {
                GameApplication.Current.MainActivity.HideMainLoader();
                GameApplication.Current.MainActivity.HideRoomJoinLoader();
            }
            else if (GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.HideGameLoader();
            }
            
        }

        /// <summary>
        /// The out string starts empty and stays empty when there is no session id or when building
        /// it throws, so callers must check for an empty result.
        /// </summary>
        public void FormatLobbyHeaderContestInfoRequest(string league_id, out string requestUrlString, bool isLeaderboard = false)
        {
            requestUrlString = string.Empty;
            try
            {

                if (GlobalApp.Current != null && GlobalApp.Current.NodeSessionId != null)
                {
                    // isLeaderboard picks the "contest" path over "challenges", and a null league
                    // id becomes empty. For example, with WebPageUrl "W/", league "7" and false,
                    // the URL is "W/challenges?leagueId=7&platform=K&token=T".
                    if (isLeaderboard == true)
                    {
                        requestUrlString = string.Format("{0}contest?leagueId={1}&platform={2}&token={3}",
                            GlobalApp.Current.WebPageUrl, league_id == null ? "" : league_id, GlobalApp.Current.CommonApplicationKey, GlobalApp.Current.NodeSessionId);
                    }
                    else
                    {
                        requestUrlString = string.Format("{0}challenges?leagueId={1}&platform={2}&token={3}",
                            GlobalApp.Current.WebPageUrl, league_id == null ? "" : league_id, GlobalApp.Current.CommonApplicationKey, GlobalApp.Current.NodeSessionId);
                    }
                    // The audit-log parameter is added whenever at least one of the four info
                    // flags is set.
                    if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                    {
                        requestUrlString += "&al=" + Utility.GetAuditLog();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "FormatLobbyHeaderContestInfoRequest", "", ex.Message);
            }
        }
        #endregion Methods

    }
}
