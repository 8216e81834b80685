/*
 * Handles table options, tournament events, promotions, deal making and emoji traffic for the game
 * tables held in GlobalApp.Current.OpenGames. Most incoming handlers read a room name from the
 * server data, check IsGameActive, update that room's GameModel, and then notify
 * GameApplication.Current.GameActivity by room name. Outgoing requests build an SFSObject and send
 * it with SFSComm.Instance.SendSFSCommand to the SmartFox room found by name. Promotion handlers
 * take JSON and match tables by campaignId or configId rather than by room name, so one message
 * can update several tables. GlobalApp.Current.tableMergeRoomName is also written here as shared
 * state.
 */
using System;
using System.Threading.Tasks;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using MonoPoker.Global;
using MonoPoker.Priridor.poker;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using MonoPoker.Priridor.models;

namespace MonoPoker.Controllers
{
    public partial class GameController : IDisposable
    {
        /// <summary>
        /// Passes the payload to the room's model as a TableMessage and then asks the activity to
        /// show the hand-for-hand notice; nothing happens for a room where IsGameActive is false.
        /// </summary>
        public void ShowHandForHand(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.TableMessage, null);
                GameApplication.Current.GameActivity.ShowHandForHandMessage(roomName);
            }
        }
        /// <summary>
        /// Only the activity is told, by room name; the model is left unchanged.
        /// </summary>
        public void OnmttRemoveReentryPopUpITM(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GameApplication.Current.GameActivity.RemoveReenterPopUpITM(roomName);
            }
        }
        /// <summary>
        /// The payload goes into the model as RebuyAddonDisable, and no activity call is made here.
        /// </summary>
        public void RebuyAddonDisableDetails(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.RebuyAddonDisable, null);
            }
        }
        /// <summary>
        /// Changes only the local model flag; the server is told separately through
        /// SendSessionAutoMuckRequest.
        /// </summary>
        public void UpdateAutoMuck(string roomName, bool autoMuckChecked)
        {
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MUCK_TEASE, "UpdateAutoMuck", "Updating game model", roomName);
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.autoMuckChecked = autoMuckChecked;
            }
        }
        /// <summary>
        /// Sends the choice under "isAutoMuckChecked" without checking IsGameActive first, unlike
        /// UpdateAutoMuck.
        /// </summary>
        public void SendSessionAutoMuckRequest(string roomName, bool autoMuckChecked)
        {
            LogManager.WriteToFile(LogManager.LogTags.MUCK_TEASE, "SendSessionAutoMuckRequest", "SendSessionAutoMuckRequest() Called.", roomName);
            SFSObject sfsData = SFSObject.NewInstance();
            sfsData.PutBool("isAutoMuckChecked", autoMuckChecked);
            SFSComm.Instance.SendSFSCommand("game.tableAutoMuck", sfsData, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }
        /// <summary>
        /// The isLeaveSeatRequest value travels as "isLeaveFromNextHand"; nothing is sent for an
        /// inactive room.
        /// </summary>
        public void SendLeaveSeatRequest(string roomName, bool isLeaveSeatRequest)
        {
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.LEAVE_SEAT, "SendLeaveSeatRequest", "Updating game model", roomName);
                SFSObject sfsData = SFSObject.NewInstance();
                sfsData.PutBool("isLeaveFromNextHand", isLeaveSeatRequest);
                SFSComm.Instance.SendSFSCommand("game.leaveseat", sfsData, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }

        /// <summary>
        /// Both allow flags are written to the model before the activity is notified.
        /// </summary>
        public void ShowAutoAddonRebuy(string roomName, bool autoRebuyShow, bool autoAddonShow)
        {
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.AUTO_ADDON_REBUY, "ShowAutoAddonRebuy", "Updating game model", roomName);
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.isRebuyAllowed = autoRebuyShow;
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.isAddonAllowed = autoAddonShow;
                GameApplication.Current.GameActivity.ShowAutoAddonRebuy(roomName);
            }
        }
        /// <summary>
        /// Three cases: with both rooms open, the destination model gets isNewMTTRoomOpened; if the
        /// destination is not open, its name is kept in tableMergeRoomName; if only the source is
        /// missing, nothing happens. A null or empty name on either side also does nothing.
        /// </summary>
        public void MttTableMerge(string fromRoomName, string toRoomName)
        {
            if (!string.IsNullOrEmpty(fromRoomName) && !string.IsNullOrEmpty(toRoomName))
            {
                if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == fromRoomName) && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == toRoomName))
                {
                    LogManager.WriteToFile(LogManager.LogTags.TABLE_MERGE, "MttTableMerge", "Updating game model " + fromRoomName + "=>" + toRoomName, "GameController");
                    GameModel model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == toRoomName).model;
                    {
                        model.isNewMTTRoomOpened = true;
                    }
                }
                else if (!GlobalApp.Current.OpenGames.Exists(a => a.RoomName == toRoomName))
                {
                    // No model exists for the destination room yet, so its name is held in shared
                    // app state instead of in a GameModel.
                    GlobalApp.Current.tableMergeRoomName = toRoomName;
                }
            }
        }
        /// <summary>
        /// The bool parameter has the same name as the method. The Exists check makes the following
        /// Find return an entry, and any exception is logged under AUTO_ADDON_REBUY and not
        /// rethrown.
        /// </summary>
        public void ShowFinalAddOnButton(string roomName, bool ShowFinalAddOnButton)
        {
            try
            {
                if (IsGameActive(roomName) && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    LogManager.WriteToFile(LogManager.LogTags.AUTO_ADDON_REBUY, "ShowFinalAddOnButton", "Updating game model", roomName);
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.ShowFinalAddOnButton = ShowFinalAddOnButton;
                    GameApplication.Current.GameActivity.ShowFinalAddOnButton(roomName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.AUTO_ADDON_REBUY, e, "ShowFinalAddOnButton");
            }
        }
        public void UpdateSitoutAllTable()
        {
            // The refresh is dropped unless a game activity exists and it is the foreground
            // activity.
            if (GameApplication.Current.GameActivity != null && GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.UpdateSitoutAllTable();
            }
        }
        /// <summary>
        /// Goes through every open table but acts only on seated ring tables. A sit-out request
        /// posts a sit-out, while a sit-in request undoes whichever sit-out state the table is in.
        /// </summary>
        public void SendSitoutAllRingTableRequest(bool isSitoutRequest)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
            {
                foreach (GameViews gameViews in GlobalApp.Current.OpenGames)
                {
                    // gameType is trimmed and upper-cased before the comparison, so its case and
                    // any surrounding spaces do not matter.
                    if ((gameViews.model.IsTakeSeat) && (gameViews.model.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING))
                    {
                        // Sitting out needs the sit-out button to be enabled. If isSitoutRequest
                        // is true but the button is disabled, control falls to the else-if
                        // branches below, the same as for a sit-in request.
                        if (isSitoutRequest && gameViews.model.IsEnableSitoutButton)
                        {
                            // Tables already sitting out in any of the three ways are skipped, so
                            // no duplicate sit-out is posted.
                            if (!gameViews.model.IsSitoutRequested && !gameViews.model.IsSitoutSitoutNextBB && !gameViews.model.IsSitoutEliminated)
                            {
                                Current.PostSitOut(true, false, gameViews.model.RoomName);
                            }
                        }
                        else if (gameViews.model.IsSitoutSitoutNextBB)
                        {
                            // The branch order sets precedence: a table flagged for the next big
                            // blind is handled here even if it is also flagged as eliminated or
                            // requested.
                            Current.PostSitOut(false, true, gameViews.model.RoomName);
                        }
                        else if (gameViews.model.IsSitoutEliminated)
                        {
                            if (!String.IsNullOrEmpty(gameViews.model.RoomName) && (gameViews.model.roomInfo.chipType != null))
                            {
                                // An eliminated player is brought back through a top-up. The flag
                                // is set first, then account info is fetched for the table's chip
                                // type, and both steps need a room name and a chip type.
                                gameViews.model.IsTopUpRequest = true;
                                LobbyController.Current.GetAccountInfo(gameViews.model.roomInfo.chipType, gameViews.model.RoomName);
                            }
                        }
                        else if (gameViews.model.IsSitoutRequested)
                        {
                            // A plain sit-out is cleared with both PostSitOut flags false.
                            Current.PostSitOut(false, false, gameViews.model.RoomName);
                        }
                    }
                }
            }
        }
        public void SendPvtTableExpire(string roomName, string Message)
        {
            // StartNew runs the check and the popup on a thread-pool task, and Wait blocks the
            // caller until it finishes. An exception inside comes back from Wait wrapped in an
            // AggregateException and is not caught here.
            Task.Factory.StartNew(() =>
            {
                if (IsGameActive(roomName))
                {
                    GameApplication.Current.GameActivity.ShowPvtTableExpirePopUp(roomName, Message);
                }

            }).Wait();
        }
        public void SendTableDestroy(string roomName, string Message, int timer)
        {
            // Uses the same blocking task pattern as SendPvtTableExpire; timer is passed to the
            // popup unchanged.
            Task.Factory.StartNew(() =>
            {
                if (IsGameActive(roomName))
                {
                    GameApplication.Current.GameActivity.ShowTableDestroyPopUp(roomName, Message, timer);
                }

            }).Wait();
        }
        /// <summary>
        /// Sends the multi-run preference as "isMRChecked" through "game.tableSettings", with no
        /// IsGameActive check.
        /// </summary>
        public void SendSessionMultiRunRequest(string roomName, bool multiRunChecked)
        {
            LogManager.WriteToFile(LogManager.LogTags.PREFERENCE, "SendSessionMultiRunRequest", "SendSessionMultiRunRequest() Called.", roomName);
            SFSObject sfsData = SFSObject.NewInstance();
            sfsData.PutBool("isMRChecked", multiRunChecked);
            SFSComm.Instance.SendSFSCommand("game.tableSettings", sfsData, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Reads the same "isMRChecked" key back from the server and stores it as
        /// isMultiRunAllowed.
        /// </summary>
        public void OnSessionMultiRun(SFSObject sfsData)
        {
            var multiRunChecked = sfsData.GetBool("isMRChecked");
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.isMultiRunAllowed = multiRunChecked;
            }
        }
        /// <summary>
        /// Replaces the whole bountyData on every open table whose current bountyData has the same
        /// campaignId. For example, with two tables on campaign A and one on B, a message for A
        /// updates both A tables and leaves B alone. Bad JSON, or a null result that fails at
        /// isEnable, is caught and logged under BOUNTY.
        /// </summary>
        public void onBountyLevelUpdate(string json)
        {
            try
            {
                BountyInfo objBounty = JsonConvert.DeserializeObject<BountyInfo>(json);
                // The new object replaces the stored one entirely, so it is marked enabled before
                // it is assigned.
                objBounty.isEnable = true;
                if (GlobalApp.Current.OpenGames != null)
                {
                    // Tables with a null anywhere along promotionData, respData or bountyData are
                    // skipped rather than throwing.
                    var result = GlobalApp.Current.OpenGames.FindAll(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.bountyData != null && a.model.promotionData.respData.bountyData.campaignId == objBounty.campaignId);
                    foreach (var gameView in result)
                    {
                        string roomName = gameView.RoomName;
                        LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onBountyLevelUpdate", "", roomName);
                        if (IsGameActive(roomName))
                        {
                            GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.bountyData = objBounty;
                            GameApplication.Current.GameActivity.UpdateBountyCashGame(roomName);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.BOUNTY, e, "onBountyLevelUpdate");
            }
        }
        /// <summary>
        /// Changes only bountyLevel on the matching tables' existing bountyData and keeps all its
        /// other fields. Failures are logged under GAMEAREA.
        /// </summary>
        public void onBountyMessage(string json)
        {
            try
            {
                BountyMessage objBountyMessage = JsonConvert.DeserializeObject<BountyMessage>(json);

                if (GlobalApp.Current.OpenGames != null)
                {

                    // This Find only tests whether any table matches; when none does, the FindAll
                    // and the loop are skipped.
                    var result = GlobalApp.Current.OpenGames.Find(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.bountyData != null && a.model.promotionData.respData.bountyData.campaignId == objBountyMessage.campaignId);
                    if (result != null)
                    {
                        var findResult = GlobalApp.Current.OpenGames.FindAll(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.bountyData != null && a.model.promotionData.respData.bountyData.campaignId == objBountyMessage.campaignId);
                        foreach (var gameView in findResult)
                        {
                            string roomName = gameView.RoomName;
                            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onBountyMessage", "", roomName);
                            if (IsGameActive(roomName))
                            {
                                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.bountyData.bountyLevel = objBountyMessage.bountyLevel;
                                GameApplication.Current.GameActivity.UpdateBountyCashGame(roomName);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "onBountyMessage", e.ToString(), "");
            }
        }
        /// <summary>
        /// Delegates to the activity, and only when both the open-game list and the activity exist.
        /// </summary>
        public void GetPromotionData()
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.GetPromotionData();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "GetPromotionData", "", e.Message);
            }
        }

        /// <summary>
        /// Follows the same campaignId matching as onBountyLevelUpdate but for money bag data.
        /// There is no try/catch, so bad JSON or a null result throws to the caller.
        /// </summary>
        public void onMoneyBagStart(string json)
        {
            MoneyBagInfo objMoneyBagInfo = JsonConvert.DeserializeObject<MoneyBagInfo>(json);
            objMoneyBagInfo.isEnable = true;
            if (GlobalApp.Current.OpenGames != null)
            {
                var result = GlobalApp.Current.OpenGames.FindAll(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.moneyBagData != null && a.model.promotionData.respData.moneyBagData.campaignId == objMoneyBagInfo.campaignId);
                foreach (GameViews gameViews in result)
                {
                    string roomName = gameViews.RoomName;
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onMoneyBagStart", "", roomName);
                    if (IsGameActive(roomName))
                    {
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.moneyBagData = objMoneyBagInfo;
                        GameApplication.Current.GameActivity.ShowMoneyBagIcon(roomName);
                    }
                }
            }
        }
        public void onMoneyBagEnd(string json)
        {
            // The JSON is read as a flat string dictionary, and the trimmed "cid" value is matched
            // against moneyBagData.configId, not campaignId. A missing "cid" key throws
            // KeyNotFoundException to the caller.
            Dictionary<string, string> dictionatyJsonData = JsonConvert.DeserializeObject<Dictionary<string, string>>(json.ToString());
            string configid = dictionatyJsonData["cid"].Trim();
            if (GlobalApp.Current.OpenGames != null)
            {
                var result = GlobalApp.Current.OpenGames.FindAll(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.moneyBagData != null && a.model.promotionData.respData.moneyBagData.configId == configid);
                foreach (GameViews gameViews in
        result)
                {
                    string roomName = gameViews.RoomName;
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onMoneyBagEnd", "", roomName);
                    if (IsGameActive(roomName))
                    {
                        // Both the money bag data and its message are cleared. After this, the
                        // table no longer matches later end or count messages, because those
                        // filters need a non-null moneyBagData.
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.moneyBagData = null;
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.moneyBagMessage = null;
                        GameApplication.Current.GameActivity.MoneyBagEnd(roomName);
                    }
                }
            }
        }
        public void onMoneyBagCountUpdate(string json)
        {
            // Unlike onMoneyBagEnd, the config id here comes from the "configId" key. For example,
            // {"configId":" c1 ","criteriaData":" 7 "} matches tables whose configId is "c1" and
            // sets their count to 7.
            Dictionary<string, string> dictionatyJsonData = JsonConvert.DeserializeObject<Dictionary<string, string>>(json.ToString());
            string configid = dictionatyJsonData["configId"].Trim();
            if (GlobalApp.Current.OpenGames != null)
            {
                var result = GlobalApp.Current.OpenGames.FindAll(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.moneyBagData != null && a.model.promotionData.respData.moneyBagData.configId == configid);
                foreach (GameViews gameViews in
        result)
                {
                    string roomName = gameViews.RoomName;
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onMoneyBagCountUpdate", "", roomName);
                    if (IsGameActive(roomName) && GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.moneyBagData != null)
                    {
                        // A non-numeric criteriaData makes Convert.ToInt32 throw FormatException,
                        // which is not caught in this method.
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.moneyBagData.count = Convert.ToInt32(dictionatyJsonData["criteriaData"].Trim()) ;
                        GameApplication.Current.GameActivity.MoneyBagCountUpdate(roomName);
                    }
                }
            }

        }
        /// <summary>
        /// Matches by campaignId, stores the message on each matching active table, and asks the
        /// activity to show it.
        /// </summary>
        public void onMoneyBagMessage(string json)
        {
            MoneyBagMessage objMoneyBagMessage = JsonConvert.DeserializeObject<MoneyBagMessage>(json);
            if (GlobalApp.Current.OpenGames != null)
            {
                var result = GlobalApp.Current.OpenGames.FindAll(a => a.model.promotionData != null && a.model.promotionData.respData != null && a.model.promotionData.respData.moneyBagData != null && a.model.promotionData.respData.moneyBagData.campaignId == objMoneyBagMessage.campaignId);
                foreach (GameViews gameViews in result)
                {
                    string roomName = gameViews.RoomName;
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onMoneyBagMessage", "", roomName);
                    if (IsGameActive(roomName))
                    {
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.promotionData.respData.moneyBagMessage = objMoneyBagMessage;
                        GameApplication.Current.GameActivity.ShowMoneyBagMessage(roomName);
                    }
                }
            }
        }

        //MTT Deal Making Handlers Here.
        public void DealInfo(SFSObject sfsData)
        {
            // Loads deal details into the model as DealInfo, then opens the deal-making popup. The
            // model is updated before the activity is notified by room name.
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.DealInfo, null);
                GameApplication.Current.GameActivity.ShowDealMakingPopup(roomName);
            }
        }

        /// <summary>
        /// Stores the switch status through UpdateGameModel as DealSwitchStatus before the activity
        /// shows the switch.
        /// </summary>
        public void DealSwitchStatus(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.DealSwitchStatus, null);
                GameApplication.Current.GameActivity.ShowDealMakingSwitch(roomName);
            }
        }

        public void DealStatus(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                //Update Deal Model and Show Making Pop Up.
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.DealStatus, null);
                GameApplication.Current.GameActivity.UpdateDealMakingPopUp(roomName);
            }

        }
        /// <summary>
        /// Only notifies the activity; an exception is logged by its message alone.
        /// </summary>
        public void GameTimer(SFSObject sfsData)
        {
            try
            {
                var roomName = sfsData.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    GameApplication.Current.GameActivity.GameTimer(roomName);
                }
            }catch (Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }
        }

        /// <summary>
        /// Only tells the activity to hide the switch, with no model change.
        /// </summary>
        public void HideDealMakingSwitch(SFSObject sfsData)
        {
            try
            {
                var roomName = sfsData.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    GameApplication.Current.GameActivity.HideDealMakingSwitch(roomName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }
        }

        /// <summary>
        /// All four booleans are sent as given, with no check of how they combine; nothing is sent
        /// for an inactive room.
        /// </summary>
        public void SendMttDealMakingAction(string roomName, bool isSwitch, bool switchOn, bool isAction, bool accepted)
        {
            try
            {
                if (IsGameActive(roomName))
                {
                    LogManager.WriteToFile(LogManager.LogTags.DealAction, "game.dealAction", "Sending deal action request.", roomName);
                    SFSObject sfsData = SFSObject.NewInstance();
                    sfsData.PutBool("isSwitch", isSwitch);
                    sfsData.PutBool("switchOn", switchOn);
                    sfsData.PutBool("isAction", isAction);
                    sfsData.PutBool("accepted", accepted);
                    SFSComm.Instance.SendSFSCommand("game.dealAction", sfsData, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                }
            }

            catch (Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }

        }

        //Emoji Related Handlers.
        public void SendEmojiRequest(int emojiId, string roomName)
        {
            // The expression id goes out as "expId". The room name is both put in the payload and
            // used to pick the target room.
            try
            {
                if (IsGameActive(roomName))
                {
                    SFSObject sfsData = SFSObject.NewInstance();
                    sfsData.PutUtfString("roomName", roomName);
                    sfsData.PutInt("expId", emojiId);
                    LogManager.WriteToFile(LogManager.LogTags.EMOJI, "game.userExp", "Sending user expression request.", roomName);
                    SFSComm.Instance.SendSFSCommand("game.userExp", sfsData, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.EMOJI, e, "SendEmojiRequest");
            }
        }
        /// <summary>
        /// The emoji is shown only when the room is active, the app is not in the background, the
        /// game activity is in the foreground, and the table's fragment is not in the background.
        /// The server seat is mapped through GetLocalSeatId, and a negative local seat or emoji id
        /// drops the emoji.
        /// </summary>
        public void OnEmoji(int emojiId, int serverSeatId, string roomName)
        {
            try
            {
                if (IsGameActive(roomName) && !GlobalApp.Current.IsAppInBackground && GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
                {
                    LogManager.WriteToFile(LogManager.LogTags.EMOJI, "OnEmoji", "Updating game model for emoji", roomName);
                    if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        GameModel model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                        {
                            if (!model.IsFragmentInBackGround)
                            {
                                int localSeatId = model.GetLocalSeatId(serverSeatId);
                                if (localSeatId >= 0 && emojiId >= 0)
                                {
                                    GameApplication.Current.GameActivity.OnEmoji(emojiId, localSeatId, roomName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.EMOJI, e, "OnEmoji");
            }
        }

        /// <summary>
        /// The seat ids are sent exactly as passed, with no server-to-local mapping here, unlike
        /// OnEmoji.
        /// </summary>
        public void SendAnimatedObjRequest(int fromSeatId, int toSeatId, int sendItemId, string roomName)
        {
            try
            {
                if (IsGameActive(roomName))
                {
                    SFSObject sfsData = SFSObject.NewInstance();
                    sfsData.PutUtfString("roomName", roomName);
                    sfsData.PutInt("from", fromSeatId);
                    sfsData.PutInt("to", toSeatId);
                    sfsData.PutInt("itemId", sendItemId);
                    LogManager.WriteToFile(LogManager.LogTags.EMOJI, "game.sendItem", "Sending user animated object request.", roomName);
                    SFSComm.Instance.SendSFSCommand("game.sendItem", sfsData, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.EMOJI, e, "SendAnimatedObjRequest");
            }
        }

        public void OnSendItemCount(SFSObject sfsObj)
        {
            try
            {
                String roomName = sfsObj.GetUtfString("roomName");
                // The model's remaining send-item count changes only when the payload has a
                // "count" key.
                if (IsGameActive(roomName) && sfsObj.ContainsKey("count"))
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, "OnSendItemCount", "Updating game model for send item count", roomName);
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.sendItemLeftCount = sfsObj.GetInt("count");
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "OnSendItemCount");
            }
        }

        /// <summary>
        /// Each list entry has the form position#amount; for example, "2#500" sets
        /// ProgressiveBountyAmountMap[2] to "500". An entry without '#' throws when its second part
        /// is read, and the catch logs it, skipping the remaining entries and the table refresh.
        /// </summary>
        public void OnProgressiveBountyUpdate(SFSObject sfsObj)
        {
            try
            {
                String roomName = sfsObj.GetUtfString("roomName");

                if (IsGameActive(roomName) && sfsObj.ContainsKey("bountyAmtList"))
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, "OnProgressiveBountyUpdate", "Updating game model for progreesive bounty amount list", roomName);
                    GameModel model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                    {
                        // The flag is set before parsing, so it stays true even if an entry fails
                        // partway through.
                        model.IsProgressiveBounty = true;
                        string[] bountyAmtList = sfsObj.GetUtfStringArray("bountyAmtList");
                        foreach (var item in bountyAmtList)
                        {
                            var splits = item.Split('#');
                            int position;
                            // If parsing fails, TryParse leaves position as 0, so that amount is
                            // stored under key 0.
                            Int32.TryParse(splits[0], out position);

                            // Positions already in the map are overwritten and new ones are added;
                            // positions absent from this message keep their old amounts.
                            if (model.ProgressiveBountyAmountMap.Keys.Contains(position))
                            {
                                model.ProgressiveBountyAmountMap[position] = splits[1];
                            }
                            else
                            {
                                model.ProgressiveBountyAmountMap.TryAdd(position, splits[1]);
                            }
                        }
                    }
                    // The table refresh runs only after every entry has been applied to the map.
                    GameApplication.Current.GameActivity.ShowProgressiveBountyOnTable(roomName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "OnSendItemCount");
            }
        }
    }
}
