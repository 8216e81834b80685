/*
 * Sends a player's table actions to the SmartFoxServer extension and applies the server's game
 * events to per-room game state, all through one lazily created shared instance. Outgoing methods
 * build an SFSObject payload, log it and pass it to SFSComm with the Room found by name. Most of
 * them act only when IsGameActive returns true for that room. Incoming handlers read "roomName"
 * from the event and find the matching entry in GlobalApp.Current.OpenGames. They update that
 * entry's model and then ask GameApplication.Current.GameActivity to redraw the table. Several
 * handlers do this work on a pool task and block on Wait, so the caller still returns only after
 * the model and UI calls finish.
 */
using Android.OS;
using common;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MonoPoker.Controllers
{
    public partial class GameController : IDisposable
    {

        /// <summary>
        /// The constructor is private, so Current is the only way to get an instance.
        /// </summary>
        private GameController() { }
        private GameFragment gameFragment;
       
        public string CID_From_Challenges = string.Empty;
        private static GameController current = null;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access,
        /// so every caller shares its state.
        /// </summary>
        public static GameController Current
        {
            get
            {
                if (current == null)
                {
                    current = new GameController();
                }
                return current;
            }
        }

        /// <summary>
        /// Only code in the same assembly can change this flag; readers elsewhere see it as
        /// read-only.
        /// </summary>
        public bool NoAutoBuyPopUp { get; internal set; }

        /// <summary>
        /// Tells the server that this client is ready in the room, then sends any pending waitlist
        /// join for it. Passing roomcheck false sends "game.clientready" even when IsGameActive is
        /// false. seatMe is passed through to the server unchanged.
        /// </summary>
        public void ClientReady(string roomName, bool roomcheck, bool seatMe = false)
        {
            if (IsGameActive(roomName) || !roomcheck)
            {
                ISFSObject data = SFSObject.NewInstance();
                Room room = GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName);
                // The reconnect flag is always false on this path.
                data.PutBool("reCon", false);
                data.PutBool("seatMe", seatMe);
                LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "game.clientready", "Sending client ready", roomName);
                SFSComm.Instance.SendSFSCommand("game.clientready", data, room);
            }

            // This block runs whether or not client-ready was sent. Removing the name after the
            // join makes the waitlist request go out once per entry in waitingInfoList.
            if (GlobalApp.Current.waitingInfoList.Count > 0 && GlobalApp.Current.waitingInfoList.Contains(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinWait", $"Auto join waitlist request sent", roomName);
                LobbyController.Current.JoinWaitList(roomName);
                GlobalApp.Current.waitingInfoList.Remove(roomName);
            }
        }

        /// <summary>
        /// Send post bb request to server
        /// </summary>
        /// <param name="isPostBB"></param>
        public void SendPostBB(string roomName, bool isPostBB)
        {
            if (IsGameActive(roomName))
            {
                ISFSObject data = SFSObject.NewInstance();
                data.PutBool("requestPostBB", isPostBB);
                LogManager.WriteToFile(LogManager.LogTags.POSTBB, "game.postBB", "Sending post big blind request isPostBB:" + isPostBB, roomName);
                SFSComm.Instance.SendSFSCommand("game.postBB", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }

        }

        /// <summary>
        /// Sends a top-up of the given amount for a seat. The amount goes out as sent, with no
        /// rounding, unlike the take-seat and user-action amounts.
        /// </summary>
        public void sendTopUpRequest(string roomName, int SeatId, double Amount)
        {
            if (IsGameActive(roomName))
            {
                ISFSObject isfsObj = SFSObject.NewInstance();
                isfsObj.PutInt("seatid", SeatId);
                isfsObj.PutDouble("topupAmount", Amount);
                LogManager.WriteToFile(LogManager.LogTags.TOP_UP, "game.buyinTopup", $"Sending topup request seatid:{SeatId},topupAmount:{Amount}", roomName);
                SFSComm.Instance.SendSFSCommand("game.buyinTopup", isfsObj, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }

        }
        /// <summary>
        /// Send take sit request to server
        /// </summary>
        /// <param name="chips"></param>
        public void SendTakeSeat(double chips, int seatId, bool AutoreBuy, string roomName, bool isFreeRoll, string gameType, string chiptype = "")
        {
            if (IsGameActive(roomName))
            {
                ISFSObject isfsObj = SFSObject.NewInstance();
                isfsObj.PutInt("seatid", seatId);
                // Rounds the buy-in to two decimals, so 10.257 goes out as 10.26.
                isfsObj.PutDouble("amt", Math.Round(chips, 2));

                // chipType is added only when a value is given, so the default empty string leaves
                // the key out of the payload.
                if (!string.IsNullOrEmpty(chiptype))
                {
                    isfsObj.PutUtfString("chipType", chiptype);
                }

                // autoRebuy goes into the payload only when it is true. When it is false the key
                // is left out and not sent as false.
                if (AutoreBuy)
                {
                    isfsObj.PutBool("autoRebuy", AutoreBuy);
                    LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "game.takeseat", $"Sending takeseat request seatid:{seatId},amt:{chips},autoRebuy:{AutoreBuy}", roomName);
                }
                else
                {
                    LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "game.takeseat", $"Sending takeseat request seatid:{seatId},amt:{chips}", roomName);
                }
                SFSComm.Instance.SendSFSCommand("game.takeseat", isfsObj, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        /// <summary>
        /// Call User Exit Room Model
        /// </summary>
        public void UserExitRoomModel(string roomName, bool roomcheck = true)
        {
            // With an active room, or with roomcheck false, this asks the server to leave the
            // room. Otherwise it logs the user out of the server entirely.
            if (IsGameActive(roomName) || !roomcheck)
            {
                ISFSObject isfsObj = SFSObject.NewInstance();
                isfsObj.PutUtfString("roomName", roomName);
                LogManager.WriteToFile(LogManager.LogTags.USER_EXIT_ROOM, "game.leaveRoomReq", "Sending leave room request.", roomName);
                // No Room target is passed, so the command goes out at zone level. The room is
                // named only inside the payload.
                SFSComm.Instance.SendSFSCommand("game.leaveRoomReq", isfsObj, null);
            }
            else
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_EXIT_ROOM, "UserExitRoomModel", "Sending logout request.", roomName);
                GlobalApp.Current.sfsclient.smartfox.Send(new LogoutRequest());
            }
        }

        /// <summary>
        /// Call User Hide Room Model
        /// </summary>
        public void UserHideRoomModel(string roomName, bool roomcheck = true)
        {
            // Sends an empty payload; the target room alone tells the server which tournament
            // table to hide.
            if (IsGameActive(roomName) || !roomcheck)
            {
                ISFSObject isfsObj = SFSObject.NewInstance();
                LogManager.WriteToFile(LogManager.LogTags.USER_HIDE_ROOM, "game.hideMttGame", "Sending hide mtt game area request.", roomName);
                SFSComm.Instance.SendSFSCommand("game.hideMttGame", isfsObj, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        /// <summary>
        /// On Challenges Congrats
        /// </summary>
        /// <param name="output"></param>
        internal void OnChallangesCongrates(string output, string roomname, bool isMoney = false)
        {
            // Forwards the message only for a room that is both active and present in OpenGames.
            if (IsGameActive(roomname) && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomname))
            {
                GameApplication.Current.GameActivity.OnChallangesCongrates(output, roomname, isMoney);
            }
        }

        /// <summary>
        /// Send User Action to Server
        /// </summary>
        /// <param name="action"></param>
        public void UserActionCall(int action, double amount, int gameStateKey, string roomName, bool isAutoAction = false)
        {
            // Sends one betting action for the current turn, then marks locally that it is no
            // longer this user's turn.
            if (IsGameActive(roomName))
            {
                ISFSObject data = SFSObject.NewInstance();
                data.PutInt("action", action);
                // The amount is rounded to two decimals before sending, for example 4.999 becomes
                // 5.0.
                data.PutDouble("amount", Math.Round(amount, 2));
                // The isAA flag is sent only for automatic actions; manual actions leave it out.
                if (isAutoAction)
                {
                    data.PutBool("isAA", true);
                }
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "game.userturn", string.Format("Sending user action to server. action:{0},amount:{1}", action, amount), roomName);
                // A gameStateKey of 0 means no key, so nothing is added under that name.
                if (gameStateKey != 0)
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "game.userturn", $"gameStateKey:{gameStateKey}", roomName);
                    data.PutInt("gameStateKey", gameStateKey);
                }

                SFSComm.Instance.SendSFSCommand("game.userturn", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                // The room must be in OpenGames here, because .model is read from Find's result
                // without a null check. IsMyTurn is cleared right after the send, without waiting
                // for a server reply.
                var gameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                gameModel.IsMyTurn = false;
            }
        }
        /// <summary>
        /// Asks the server to reserve a seat, or to wait for one, in the room.
        /// </summary>
        public void TakeSeatRequest(int seatId, bool reserved, bool isWaiting, string roomName)
        {
            if (IsGameActive(roomName))
            {
                //init node socket if not connected
                if (GlobalApp.Current != null && !GlobalApp.Current.IsNodeConnected)
                {
                    NodeSocket.Instance.initSocket();
                }

                //prepare take seat req data
                ISFSObject data = SFSObject.NewInstance();
                data.PutInt("seatId", seatId);
                data.PutBool("reserve", reserved);
                data.PutBool("isWaiting", isWaiting);
                LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "game.reserveSeat", $"Sending reserver seat request seatId:{seatId},reserve:{reserved},isWaiting:{isWaiting}", roomName);
                SFSComm.Instance.SendSFSCommand("game.reserveSeat", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        public void WaitListRequest(bool IsWait, string roomName)
        {
            if (IsGameActive(roomName))
            {
                ISFSObject data = SFSObject.NewInstance();
                data.PutBool("waitlist", IsWait);
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "WaitListRequest", $"Sending waitlist room request waitlist:{IsWait}", roomName);
                SFSComm.Instance.SendSFSCommand("game.waitlist", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        /// <summary>
        /// Sends the sit-out choice. The isSitoutNextBB flag lets the user ask to sit out from the
        /// next big blind.
        /// </summary>
        public void PostSitOut(bool isSitOut, bool isSitoutNextBB, string roomName)
        {
            if (IsGameActive(roomName))
            {
                ISFSObject data = SFSObject.NewInstance();
                data.PutBool("isSitout", isSitOut);
                data.PutBool("isSitoutNextBB", isSitoutNextBB);
                LogManager.WriteToFile(LogManager.LogTags.SITOUT, "game.sittingOut", $"Sending sit out request isSitout:{isSitOut},isSitoutNextBB:{isSitoutNextBB}", roomName);
                SFSComm.Instance.SendSFSCommand("game.sittingOut", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        /// <summary>
        /// Uses the same "game.sittingOut" command as PostSitOut, but sends only timerExpired. The
        /// server can tell the two apart only by the keys in the payload.
        /// </summary>
        public void SendSitoutTimeExpiry(bool timerExpired, string roomName)
        {
            if (IsGameActive(roomName))
            {
                ISFSObject data = SFSObject.NewInstance();
                data.PutBool("timerExpired", timerExpired);
                LogManager.WriteToFile(LogManager.LogTags.SITOUT, "game.sittingOut", $"Sending sit out request timerExpired:{timerExpired}", roomName);
                SFSComm.Instance.SendSFSCommand("game.sittingOut", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        /// <summary>
        /// Send info to server for save user setting
        /// </summary>
        public void UserPrefrencesRequest(string roomName, UserPrefrencesKey key, string val, string type)
        {
            Task.Run(() =>
            {
                ISFSObject isfsObj = SFSObject.NewInstance();
                string keyString = key.ToString();

                // The type name is compared case-insensitively: "Bool", "BOOL" and "bool" all take
                // the bool branch.
                if (type.ToLower().Equals("string"))//For string
                {
                    isfsObj.PutUtfString(keyString, val);
                }
                else if (type.ToLower().Equals("bool"))//For bool
                {
                    // A value that does not parse becomes false. For example "yes" or "1" is sent
                    // as false, while "True" is sent as true.
                    bool boolVal = false;
                    bool.TryParse(val, out boolVal);
                    isfsObj.PutBool(keyString, boolVal);
                }
                else if (type.ToLower().Equals("int"))//For int
                {
                    // A value that does not parse as Int32, such as "12.5" or "abc", is sent as 0.
                    var intVal = 0;
                    Int32.TryParse(val, out intVal);
                    isfsObj.PutInt(keyString, intVal);
                }

                // If type matches none of the three names, no key is added and an empty payload is
                // still logged and sent.
                LogManager.WriteToFile(LogManager.LogTags.USER_PREFERENCES, "game.userPreferencesJSON", $"Sending user preferences update request. {key.ToString()}:{val}", roomName);

                if (IsGameActive(roomName))//send room extension command
                {
                    SFSComm.Instance.SendSFSCommand("game.userPreferencesJSON", isfsObj, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                }
                else//send zone extension command
                {
                    SFSComm.Instance.SendSFSCommand("game.userPreferencesJSON", isfsObj, null);
                }
            });
        }

        /// <summary>
        /// Send muck tease decision
        /// </summary>
        /// <param name="action"></param>
        public void SendMuckTeaseToServer(string command, int muckTeasAction, string roomName)
        {
            ISFSObject data = SFSObject.NewInstance();
            bool muckActioin = false;
            if (command == "game.muck")
            {
                // Only action 1 means muck. Any other number, including 0 or 2, is sent as false.
                muckActioin = muckTeasAction == 1 ? true : false;
                data.PutBool("muckAction", muckActioin);
                LogManager.WriteToFile(LogManager.LogTags.MUCK_TEASE, "game.muck", $"Sending muck option to server. muckAction:{muckActioin}", roomName);
            }
            else if (command == "game.tease")
            {
                // Tease sends the action number unchanged as an int, with no mapping.
                data.PutInt("teaseAction", muckTeasAction);
                LogManager.WriteToFile(LogManager.LogTags.MUCK_TEASE, "game.tease", $"Sending tease option to server. teaseAction:{muckTeasAction}", roomName);
            }

            // For a command other than "game.muck" or "game.tease", an empty payload is still sent
            // under that command name.
            SFSComm.Instance.SendSFSCommand(command, data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Send rabbit use event to server
        /// </summary>
        public void SendUseRabbitToServer(string roomName)
        {
            // A failure while sending or while recording the "Rabbit_Used" event is logged and
            // swallowed. The caller gets no error.
            try
            {
                ISFSObject data = SFSObject.NewInstance();
                SFSComm.Instance.SendSFSCommand("game.userabbit", data, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                GlobalApp.Current.RegisterAppsFlyerEvent("Rabbit_Used", GameApplication.Current.ApplicationContext);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAME_INFO, e, "SendUseRabbitToServer");
            }
        }
        /// <summary>
        /// Applies a seat-info event to the room's model and redraws the seats when it is safe to
        /// do so.
        /// </summary>
        public void onSeatInfo(SFSObject sfsoData)
        {
            string roomName = sfsoData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                //run this in different task 
                Task task = Task.Factory.StartNew(() =>
                {
                    // The room is expected to be in OpenGames; this Find has no null-conditional,
                    // unlike the community-card and pot handlers.
                    var currentGam = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                    try
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "onSeatInfo", $"Updating GameModel.SeatInfo IsWinnerExecuting:{currentGam.IsWinnerExecuting}", roomName);
                        // While a winner result exists and the hand has several winners or
                        // multiple runs, the seat update is dropped entirely, as the log line
                        // says, so multi-winner handling is not disturbed.
                        if (currentGam.winnerInfo != null)
                        {
                            if (IsMultipleWinnerCase(currentGam) || currentGam.winnerInfo.notifyMultiRun)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "onSeatInfo", "Stop game.seatinfo due to multiple winner execute.", roomName);
                                return;
                            }
                        }
                        currentGam.UpdateGameModel(sfsoData, SFSGameResponseTypes.SeatInfo);
                        //run this when new game is not started yet
                        if (!currentGam.IsWinnerExecuting && !currentGam.IsNewGameStart)
                        {
                            GameApplication.Current.GameActivity.DisplaySeatsState(roomName);
                        }
                    }
                    finally
                    {
                        if (currentGam != null)
                        {
                            currentGam.Dispose();
                        }
                    }

                });
                // Wait blocks the calling thread until the task ends. If the task throws, Wait
                // rethrows the error wrapped in an AggregateException.
                task.Wait(); //wait to finish the seat info
            }
        }

        /// <summary>
        /// Returns true only when the room has a non-empty ring variant and either multi-run is
        /// allowed or the variant equals RING_OMAHA_HL. An empty ringVariant always gives false,
        /// even when isMultiRunAllowed is true.
        /// </summary>
        public bool IsMultipleWinnerCase(GameModel model)
        {
            bool isMultipleWinnerCase = false;
            if (!string.IsNullOrEmpty(model.roomInfo.ringVariant))
            {
                if (model.isMultiRunAllowed || model.roomInfo.ringVariant.Equals(GlobalApp.Current.RING_OMAHA_HL))
                {
                    isMultipleWinnerCase = true;
                }
            }

            return isMultipleWinnerCase;
        }

        /// <summary>
        /// Handles a game-seat event only when it carries "roomName" and that room is active. The
        /// work is done by the two-argument onGameSeat overload, on a pool task that is waited on.
        /// </summary>
        public void onGameSeat(SFSObject sfsoData)
        {
            // run this in different task
            if (sfsoData.ContainsKey("roomName"))
            {
                string roomName = sfsoData.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    string seatsJson = string.Empty;
                    string respGamingSetting = string.Empty;
                    string vt = string.Empty;
                    string tab = string.Empty;
                    string ctab = string.Empty;
                    Task task = Task.Factory.StartNew(() =>
                    {
                        onGameSeat(sfsoData, roomName);
                    });
                    task.Wait(); //wait to finish the game seat
                }
            }


        }

        /// <summary>
        /// Checks only that the room is in OpenGames, not IsGameActive. It updates the model's
        /// sit-out state and then calls SitOutExecute for that room.
        /// </summary>
        public void OnSitOutResponse(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            // Update game model
            if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.SITOUT, "OnSitOutResponse", "Updating GameModel  SFSGameResponseTypes.SitOut", roomName);
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.SitOut);
                GameApplication.Current.GameActivity.SitOutExecute(roomName);
            }
        }

        /// <summary>
        /// get Hole Card from SFS event
        /// </summary>
        /// <param name="IsExecute"></param>
        /// <param name="sfsoHoleCard"></param>
        public void GetHoleCard(bool IsExecute, SFSObject sfsoHoleCard)
        {
            // Any failure here, including bad JSON or a missing room, is logged under HANDCARDS
            // and swallowed.
            try
            {
                string roomName = sfsoHoleCard.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    //load hole card
                    var objholecard = sfsoHoleCard.GetUtfString("HoleCard");
                    // "HoleCard" holds a JSON string, which is deserialized into poker.HoleCard.
                    var jsonObj = JsonConvert.DeserializeObject<poker.HoleCard>(objholecard);
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "GetHoleCard", "Updating ActiveHoleCards", roomName);
                    // Replaces the active hole cards with a new list and enables fold-to-bet for
                    // the new hand.
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.ActiveHoleCards = jsonObj.holeCards.ToConcurrentListNew();
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.isFoldToBetEnabled = true;

                    if (GameApplication.Current.GameActivity != null)
                    {
                        // Computes the time left on the turn timer. Without "duration" it stays 0.
                        // With a duration of 15 and a positive difference of 3 it becomes 12. A
                        // difference of zero or less leaves the server duration as it is.
                        long diff = 0;
                        int dur = 0;
                        if (sfsoHoleCard.ContainsKey("timestamp"))
                        {
                            diff = MonoPoker.Utilities.Utility.DifferenceServerTimeNTimestamp(sfsoHoleCard.GetUtfString("timestamp")); //get server time differences with timestamp
                        }
                        if (sfsoHoleCard.ContainsKey("duration"))
                        {
                            dur = sfsoHoleCard.GetInt("duration");
                        }
                        if (diff > 0)
                        {
                            dur = dur - (int)diff;    //timestamp will be in past time so always subtracted
                        }
                        // Local time in milliseconds since DateTime.MinValue, passed along so the
                        // UI knows when the remaining duration was measured.
                        long timestamp = (long)((DateTime.Now - DateTime.MinValue).TotalMilliseconds);

                        GameApplication.Current.GameActivity.HoleCardExecute(roomName, dur, timestamp);
                    }

                    // The open-table update runs even when GameActivity is null, so it does not
                    // depend on the table screen being present.
                    UpdateOpenTable(roomName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "GetHoleCard");
            }
        }

        /// <summary>
        /// Stores the community cards, including any multi-run boards, in the room's model and
        /// redraws them. The calling thread is blocked until this is done.
        /// </summary>
        public void GetCommunityCard(bool IsExecute, SFSObject sfsoCommunityCard)
        {
            string roomName = sfsoCommunityCard.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                //run this in different task
                Task task = Task.Factory.StartNew(() =>
                {
                    //load community card
                    string strSfsCommunityCards = sfsoCommunityCard.GetUtfString("CommunityCard");
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", $"response = {strSfsCommunityCards}", roomName);
                    // The JSON is deserialized before the room lookup, and this method has no
                    // catch. Bad JSON therefore surfaces from task.Wait as an AggregateException.
                    var objCommunityCard = JsonConvert.DeserializeObject<poker.CommunityCard>(strSfsCommunityCards);
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", "Updating game model for community cards", roomName);
                    // The null-conditional lets a room missing from OpenGames skip the update
                    // instead of throwing.
                    var cGame = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model;
                    try
                    {
                        if (cGame != null)
                        {
                            // ToList replaces each stored list with a new copy rather than adding
                            // to the old one.
                            cGame.CommunityCards = objCommunityCard.communityCards.ToList();
                            cGame.MultiRunCommunityCards = objCommunityCard.multiRunCommCards.ToList();
                            cGame.IsMultiRun = objCommunityCard.isMultiRun;
                            GameApplication.Current.GameActivity.CommunityCardExecute(roomName, true);
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", "Community Cards Count " + cGame.CommunityCards.Count, roomName);
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", "MultiRun Cards Count " + cGame.MultiRunCommunityCards.Count, roomName);
                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", "Is MultiRun " + cGame.IsMultiRun, roomName);

                            // Logs every card of the main board and then every multi-run card, one
                            // line per card.
                            foreach (var item in cGame.CommunityCards)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", $"Card Suit:{item.suit.text}, Card Value:{ item.face.text}", roomName);
                            }
                            foreach (var item in cGame.MultiRunCommunityCards)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetCommunityCard", $"Card Suit:{item.suit.text}, Card Value:{ item.face.text} Multirun", roomName);
                            }
                        }
                    }
                    finally
                    {
                        if (cGame != null)
                        {
                            cGame.Dispose();
                        }
                    }

                });
                task.Wait(); //wait to finish the community cards
            }
        }

        /// <summary>
        /// Stores the pot lists and the split flag from the "potinfo" JSON in the room's model.
        /// </summary>
        public void GetPotInfo(bool IsExecute, SFSObject sfsoPotInfo)
        {
            string roomName = sfsoPotInfo.GetUtfString("roomName");
            // isAntePot is read on the calling thread before the task starts and is captured by
            // the lambda.
            bool isAntePot = sfsoPotInfo.GetBool("isAntePot");
            if (IsGameActive(roomName))
            {
                Task task = Task.Factory.StartNew(() =>
                {
                    //save potinfo
                    string strSfsPotInfo = sfsoPotInfo.GetUtfString("potinfo");
                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, "GetPotInfo", "Updating potinfo gamemodel", roomName);
                    var cGame = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model;
                    try
                    {
                        if (cGame != null)
                        {
                            var objPotInfo = JsonConvert.DeserializeObject<poker.PotInfo>(strSfsPotInfo);
                            cGame.PotList = objPotInfo.potList.ToList();
                            cGame.SplitCasePotList = objPotInfo.splitCasePotList.ToList();
                            cGame.IsSplitCase = objPotInfo.isSplitCase;
                            LogManager.WriteToFile(LogManager.LogTags.POTINFO, "GetPotInfo", $"PotList:{cGame.PotList.Count},SplitCasePotList:{cGame.SplitCasePotList.Count},IsSplitCase:{cGame.IsSplitCase}", roomName);
                            // The ante pot is shown only for an ante event that has at least one
                            // pot. An empty pot list shows nothing.
                            if (isAntePot && cGame.PotList.Count > 0)//Show pot if game is running with ante type tbl
                            {
                                if (GameApplication.Current.GameActivity != null)
                                {
                                    GameApplication.Current.GameActivity.ShowAntePot(roomName);
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (cGame != null)
                        {
                            cGame.Dispose();
                        }
                    }

                });
                task.Wait(); //wait to finish the pot info
            }
        }

        /// <summary>
        /// Stores the server's allow-take-seat data in the model, then lets GameActivity show the
        /// seat options.
        /// </summary>
        public void OnTakeSeatRequest(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                //run this in different task
                Task task = Task.Factory.StartNew(() =>
                {
                    //save allow take seat data
                    LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "OnTakeSeatRequest", "Updating AllowTakeSeat gamemodel", roomName);
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.AllowTakeSeat);
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.AllowTakeSeatExecute(roomName);
                    }
                });
                task.Wait();
            }
        }

        /// <summary>
        /// Only sets the model flag that makes "sit here" visible; nothing is redrawn here.
        /// </summary>
        public void GameTakeSeatResponse(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "GameTakeSeatResponse", "Updating sit here in gamemodel", roomName);
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.IsSitHereVisible = true;

            }
        }

        /// <summary>
        /// Applies another player's action to the room's model and restarts the turn timer display.
        /// The same duration and timestamp math as GetHoleCard is used, so a duration of 20 with a
        /// positive difference of 5 leaves 15.
        /// </summary>
        public void OnUserAction(SFSObject sfsoUserAction)
        {
            string roomName = sfsoUserAction.GetUtfString("roomName");
            // Run this in different task
            if (IsGameActive(roomName))
            {
                Task task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Errors are caught inside the task, so task.Wait below does not rethrow
                        // them; they are only logged.
                        LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, "OnUserAction", "Updating GameModel.UserAction", roomName);
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsoUserAction, SFSGameResponseTypes.UserAction);


                        if (GameApplication.Current.GameActivity != null)
                        {
                            long diff = 0;
                            int dur = 0;
                            if (sfsoUserAction.ContainsKey("timestamp"))
                            {
                                diff = MonoPoker.Utilities.Utility.DifferenceServerTimeNTimestamp(sfsoUserAction.GetUtfString("timestamp")); //get server time differences with timestamp
                            }
                            if (sfsoUserAction.ContainsKey("duration"))
                            {
                                dur = sfsoUserAction.GetInt("duration");
                            }
                            if (diff > 0)
                            {
                                dur = dur - (int)diff;    //timestamp will be in past time so always subtracted
                            }
                            long timestamp = (long)((DateTime.Now - DateTime.MinValue).TotalMilliseconds);

                            GameApplication.Current.GameActivity.UserActionExecute(roomName, dur, timestamp);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USER_ACTION, e, "OnUserAction");
                    }
                });
                task.Wait();
            }
        }

        /// <summary>
        /// Updates the model for the new hand and, when the table screen exists, calls
        /// GameStartedExecute. The work runs directly on the calling thread, without a task.
        /// </summary>
        public void OnGameStart(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.GAME_START_TIMER, "OnGameStart", "Updating GameModel", roomName);
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.GameStarted);
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.GameStartedExecute(roomName);
                }
            }
        }
    }
}
