/*
 * Handles tournament and in-game server traffic for one controller across several open tables.
 * Outgoing methods build an SFSObject and send it with SFSComm to the room found by name. Incoming
 * handlers check IsGameActive, look up the open game in GlobalApp.Current.OpenGames by room name,
 * write the payload into that game's model, and then call a GameActivity callback, so the UI reads
 * state that is already updated. Many handlers run their work through
 * Task.Factory.StartNew(...).Wait(), which blocks the caller until the work finishes. The rebuy
 * flow uses chip-info data held on the model: SendRebuyRequest reads GameRebuyChipsInfo, which
 * RebuyChipsInfo refreshes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using Newtonsoft.Json;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Invitation;
using Sfs2X.Entities.Match;
using Sfs2X.Requests;
using Button = Android.Widget.Button;
using AndroidApp = Android.App.Application;

namespace MonoPoker.Controllers
{
    public partial class GameController : IDisposable
    {
        /// <summary>
        /// Builds a "game.rebuyChipInfo" request whose rebuyType, isAddon and isFinalAddon flags
        /// depend on RequestType. When requestTypeflag is true, the method skips all of that and
        /// forwards to SendRebuyRequest as a cancellation with no chip index. RequestType is
        /// compared exactly, so "AddOn", "Rebuy" and "Final-AddOn" are the only values that set
        /// fields. Any other value, or a difference in case, sends the object without these keys.
        /// </summary>
        public void SendRebuyAddonRequests(string RequestType, string roomName, bool requestTypeflag = false)
        {
            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyRequest",
                                   "SendRebuyAddonRequests() Called.", roomName);
            SFSObject sfsrebuyRequest = SFSObject.NewInstance();
            // The flag is passed as SendRebuyRequest's requestTypeFlag, which becomes the
            // payload's isCancelled value. The empty chip number means no amt, type or initAmt is
            // added.
            if (requestTypeflag)
            {
                requestTypeflag = true;
                SendRebuyRequest(roomName, requestTypeflag, string.Empty);
                return;
            }

            // The three checks are separate ifs and not else-ifs. They still cannot overlap,
            // because each one tests a different exact string.
            if (RequestType == "AddOn")
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyAddonRequests",
                                       "Add-On Request Generate", roomName);
                sfsrebuyRequest.PutUtfString("rebuyType", "AddOn");
                sfsrebuyRequest.PutBool("isAddon", true);
                sfsrebuyRequest.PutBool("isFinalAddon", false);
            }

            if (RequestType == "Rebuy")
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyAddonRequests",
                                       "Rebuy Request Generate", roomName);
                sfsrebuyRequest.PutUtfString("rebuyType", "Rebuy");
                sfsrebuyRequest.PutBool("isAddon", false);
                sfsrebuyRequest.PutBool("isFinalAddon", false);
            }

            if (RequestType == "Final-AddOn")
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyAddonRequests",
                                       "Final-AddOn Request Generate", roomName);
                sfsrebuyRequest.PutUtfString("rebuyType", "Final-AddOn");
                sfsrebuyRequest.PutBool("isAddon", true);
                sfsrebuyRequest.PutBool("isFinalAddon", true);
            }

            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyAddonRequests",
                                   $"rebuyType:{sfsrebuyRequest.GetUtfString("rebuyType")} isAddon:{sfsrebuyRequest.GetBool("isAddon")} isFinalAddon:{sfsrebuyRequest.GetBool("isFinalAddon")}",
                                   roomName);
            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "game.rebuyChipInfo",
                                   "Sending rebuychipinfo request to server.", roomName);
            SFSComm.Instance.SendSFSCommand("game.rebuyChipInfo", sfsrebuyRequest,
                                            GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Sends "game.rebuy" for the local player. Its isAddon and isFinalAddon values are copied
        /// from the room model's GameRebuyChipsInfo, so chip info for this room must have been
        /// received first. requestTypeFlag is sent as isCancelled, and every call is marked
        /// isNewRequest. If the room is not in OpenGames, the body is skipped and the object is
        /// sent without those fields. Any exception, such as an out-of-range chip index, is logged,
        /// and nothing is sent.
        /// </summary>
        public void SendRebuyRequest(string roomName, bool requestTypeFlag, string requestChipNumber, bool rebuyNx = false)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyRequest",
                                       "SendRebuyRequest() Called.", roomName);
                int playerId = 0;
                playerId = GlobalApp.Current.GetMyPlayerId;
                SFSObject sfsrebuyRequest = SFSObject.NewInstance();
                // The null-conditional lookup gives a null model when the room is not open. The
                // null check below then skips filling the payload.
                using (var model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model)
                {
                    if (model != null)
                    {
                        // Each flag falls back to false when the model has no GameRebuyChipsInfo
                        // object.
                        sfsrebuyRequest.PutBool("isAddon",
                                                model.GameRebuyChipsInfo != null &&
                                                model.GameRebuyChipsInfo.GameRebuyChipsInfo.isAddon);
                        // requestChipNumber is a decimal index into the server-supplied entryChips
                        // list. For example, "2" selects entryChips[2], and that entry's amt, type
                        // and initAmt are copied into the request. A non-numeric string makes
                        // Convert.ToInt32 throw, and the outer catch handles it.
                        if (!string.IsNullOrEmpty(requestChipNumber))
                        {
                            var chips = model.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips[Convert.ToInt32(requestChipNumber)];
                            sfsrebuyRequest.PutInt("amt", chips.amt);
                            sfsrebuyRequest.PutUtfString("type", chips.type);
                            sfsrebuyRequest.PutInt("initAmt", chips.initAmt);
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyRequest",
                                                   $"amt:{sfsrebuyRequest.GetInt("amt")} type:{sfsrebuyRequest.GetUtfString("type")} initAmt:{sfsrebuyRequest.GetInt("initAmt")}",
                                                   roomName);
                        }
                        sfsrebuyRequest.PutInt("userId", playerId);
                        sfsrebuyRequest.PutBool("isFinalAddon",
                                                model.GameRebuyChipsInfo != null &&
                                                model.GameRebuyChipsInfo.GameRebuyChipsInfo.isFinalAddon);
                        sfsrebuyRequest.PutBool("isCancelled", requestTypeFlag);
                        sfsrebuyRequest.PutBool("isNewRequest", true);
                        sfsrebuyRequest.PutBool("isRebuyNx", rebuyNx);
                    }
                }

                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendRebuyRequest",
                                       $"isAddon:{sfsrebuyRequest.GetBool("isAddon")} userId:{sfsrebuyRequest.GetInt("userId")} isFinalAddon:{sfsrebuyRequest.GetBool("isFinalAddon")} isCancelled:{sfsrebuyRequest.GetBool("isCancelled")}",
                                       roomName);
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "game.rebuy",
                                       "Sending rebuy request to server.",
                                       roomName);
                SFSComm.Instance.SendSFSCommand("game.rebuy", sfsrebuyRequest,
                                                GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, e, "SendRebuyRequest");
            }
        }

        /// <summary>
        /// Asks for final add-on chip info. It sends the same "game.rebuyChipInfo" command as
        /// SendRebuyAddonRequests, but with only the two add-on flags set and no rebuyType.
        /// </summary>
        public void SendFinalAddOnRequest(string roomName)
        {
            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendFinalAddOnRequest",
                                   "SendFinalAddOnRequest() Called.", roomName);
            SFSObject sfsrebuyRequest = SFSObject.NewInstance();
            sfsrebuyRequest.PutBool("isAddon", true);
            sfsrebuyRequest.PutBool("isFinalAddon", true);
            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "SendFinalAddOnRequest",
                                   $"isAddon:{sfsrebuyRequest.GetBool("isAddon")} isFinalAddon:{sfsrebuyRequest.GetBool("isFinalAddon")}",
                                   roomName);
            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "game.rebuyChipInfo",
                                   "Sending rebuychipinfo request to server.", roomName);
            SFSComm.Instance.SendSFSCommand("game.rebuyChipInfo", sfsrebuyRequest,
                                            GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Sends a "game.rebuy" request for the auto rebuy and add-on settings. The autoRebuy
        /// argument is sent as isAddon and autoAddon as isFinalAddon. isCancelled is fixed to
        /// false, and the request does not depend on the room model.
        /// </summary>
        public void SendAutoAddOnRebuyRequest(string roomName, bool autoRebuy, bool autoAddon, bool rebuyNx = false)
        {
            LogManager.WriteToFile(LogManager.LogTags.AUTO_ADDON_REBUY, "SendAutoAddOnRebuyRequest",
                                   "SendAutoAddOnRebuyRequest() Called.", roomName);
            SFSObject sfsrebuyRequest = SFSObject.NewInstance();
            sfsrebuyRequest.PutBool("isAddon", autoRebuy);
            sfsrebuyRequest.PutBool("isFinalAddon", autoAddon);
            sfsrebuyRequest.PutInt("userId", GlobalApp.Current.GetMyPlayerId);
            sfsrebuyRequest.PutBool("isCancelled", false);
            sfsrebuyRequest.PutBool("isNewRequest", true);
            sfsrebuyRequest.PutBool("isRebuyNx", rebuyNx);
            LogManager.WriteToFile(LogManager.LogTags.AUTO_ADDON_REBUY, "SendAutoAddOnRebuyRequest",
                                $"isAddon:{autoRebuy} isFinalAddon:{autoAddon}",
                                roomName);
            SFSComm.Instance.SendSFSCommand("game.rebuy", sfsrebuyRequest,
                                            GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Applies an MTT update payload to the room's model. No try/catch wraps Wait, so a failure
        /// inside UpdateGameModel reaches the caller as an AggregateException.
        /// </summary>
        public void MttUpdate(string roomName, SFSObject sfsMttUpdate)
        {
            Task.Factory.StartNew(() =>
            {
                if (IsGameActive(roomName))
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)
                              .model.UpdateGameModel(sfsMttUpdate, SFSGameResponseTypes.MttUpdate);
                }
            }).Wait();
        }

        /// <summary>
        /// Parses the blind message, stores it in a new MttBlindInfo on the model, and also updates
        /// the room's current blinds. It then notifies the activity and starts the node socket if
        /// it is not connected. Only the first comma-separated segment is read.
        /// </summary>
        public void UpdateMttBlindInfo(string roomName, string Message)
        {
            Task.Factory.StartNew(() =>
            {
                if (IsGameActive(roomName))
                {
                    using (var model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                    {
                        model.MttBlindInfo = new MttBlindInfo();
                        model.MttBlindInfo.Message = Message;

                        // Example: "100/200/25#200/400/50#120,..." gives a first segment of
                        // "100/200/25#200/400/50#120". The '#' parts are the current blinds, the
                        // next blinds and a countdown of 120. Each blind group is split on '/'
                        // into small, big and ante. So the current values are 100, 200 and 25, and
                        // the next values are 200, 400 and 50.
                        var variations = Message.Split(',');

                        if (variations != null && variations[0] != null)
                        {
                            var variationmsg = variations[0].Split('#');
                            var CurrentBlind = variationmsg[0];
                            var nextblind = variationmsg[1];
                            var counterdown = Convert.ToInt32(variationmsg[2]);

                            var currentblinds = CurrentBlind.Split('/');
                            var nextblinds = nextblind.Split('/');

                            model.MttBlindInfo.Counter = counterdown;
                            model.MttBlindInfo.CurentSmallBlind = currentblinds[0];
                            model.MttBlindInfo.CurentBigBlind = currentblinds[1];
                            model.MttBlindInfo.CurentAnteBlind = currentblinds[2];

                            model.MttBlindInfo.NextSmallBlind = nextblinds[0];
                            model.MttBlindInfo.NextBigBlind = nextblinds[1];
                            model.MttBlindInfo.NextAnteBlind = nextblinds[2];

                            // Only the current small and big blinds are copied into roomInfo as
                            // integers, so with the example above they become 100 and 200. The
                            // ante and next-level values stay as strings on MttBlindInfo.
                            model.roomInfo.smallBlindDecimal = Convert.ToInt32(model.MttBlindInfo.CurentSmallBlind);
                            model.roomInfo.bigBlindDecimal = Convert.ToInt32(model.MttBlindInfo.CurentBigBlind);
                        }
                    }

                    // Called after the model block ends, so the activity reads the new
                    // MttBlindInfo.
                    GameApplication.Current.GameActivity.OnMttBlindResponse(roomName);

                    if (GlobalApp.Current != null && !GlobalApp.Current.IsNodeConnected)
                    {
                        NodeSocket.Instance.initSocket();
                    }
                }
            }).Wait();
        }

        /// <summary>
        /// A shorter blind update that changes only roomInfo's small and big blinds, then refreshes
        /// the big-blind stack display. It runs on the caller's thread. An empty message changes
        /// nothing.
        /// </summary>
        public void UpdateMttBlinds(string roomName, string Message)
        {
            if (IsGameActive(roomName))
            {
                using (var model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                {
                    if (!string.IsNullOrEmpty(Message))
                    {
                        // Reads only the text before the first '#'. For example, "50/100/10#..."
                        // sets the small blind to 50 and the big blind to 100, and the ante is
                        // ignored.
                        var variations = Message.Split('#');
                        var blinds = variations[0].Split('/');
                        model.roomInfo.smallBlindDecimal = Convert.ToInt32(blinds[0]);
                        model.roomInfo.bigBlindDecimal = Convert.ToInt32(blinds[1]);
                        GameApplication.Current.GameActivity.UpdateBBStack(roomName);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the message and its duration as a ToastEntity on the model, then asks the
        /// activity to show it. Exceptions, including those wrapped by Wait, are logged with their
        /// message only.
        /// </summary>
        public void ShowToastMsg(string roomName, string Message, string duration)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    if (IsGameActive(roomName))
                    {
                        using (var model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                        {
                            model.toastEntity = new ToastEntity();
                            model.toastEntity.msg = Message;
                            int dur = 3;
                            // The duration arrives as a string, and the parsed integer is what the
                            // toast entity stores.
                            int.TryParse(duration, out dur);
                            model.toastEntity.duration = dur;
                        }

                        GameApplication.Current.GameActivity.ShowToastMsg(roomName);
                    }
                }).Wait();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }
        }

        /// <summary>
        /// Applies the ante-taken payload to the model. It does not notify the activity here, and
        /// failures are logged under the ANTE tag.
        /// </summary>
        public void AnteTaken(string roomName, SFSObject sfsAntTaken)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    if (IsGameActive(roomName))
                    {
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)
                                  .model.UpdateGameModel(sfsAntTaken, SFSGameResponseTypes.AnteTaken);
                    }
                }).Wait();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ANTE, "AnteTaken", "Updating ante gamemodel", e.Message);
            }
        }

        /// <summary>
        /// Stores the rebuy chip info on the model, then tells the activity to show the rebuy
        /// options. When the stored info marks both add-on and final add-on, the method also closes
        /// out the round locally.
        /// </summary>
        public void RebuyChipsInfo(string roomName, SFSObject sfsRebuyInfo)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    if (IsGameActive(roomName))
                    {
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)
                                  .model.UpdateGameModel(sfsRebuyInfo, SFSGameResponseTypes.RebuyChipInfo);

                        GameApplication.Current.GameActivity.OnRebuyInfo(roomName);

                        // The model is fetched again after OnRebuyInfo, so this check sees the
                        // state that UpdateGameModel just wrote.
                        using (var model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                        {
                            if (model != null)
                            {
                                // GameRebuyChipsInfo is dereferenced without a null check here. An
                                // exception from it is caught through Wait by the outer catch and
                                // logged.
                                if (model.GameRebuyChipsInfo.GameRebuyChipsInfo.isAddon &&
                                    model.GameRebuyChipsInfo.GameRebuyChipsInfo.isFinalAddon)
                                {
                                    // The order of these steps matters: round flags are cleared
                                    // before the open-table view is refreshed, and only then does
                                    // the activity run its round-end routine with 0.
                                    ClearFlagsOnRoundEnd(roomName);
                                    UpdateOpenTable(roomName);
                                    GameApplication.Current.GameActivity.RoundEndExecute(0, roomName);
                                }
                            }
                        }
                    }
                }).Wait();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "RebuyChipsInfo",
                                       "Updating rebuychipinfo gamemodel",
                                       e.Message);
            }
        }

        /// <summary>
        /// Stores the rebuy timer state, then clears round flags, refreshes the open table, shows
        /// the rebuy timer and runs round-end with 0. The model is written first so that each UI
        /// call reads the new timer.
        /// </summary>
        public void MttRebuyTimer(string roomName, SFSObject sfsRebuyTimer)
        {
            try
            {
                Task.Factory.StartNew(() =>
                {
                    if (IsGameActive(roomName))
                    {
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)
                                  .model.UpdateGameModel(sfsRebuyTimer, SFSGameResponseTypes.MttRebuyTimer);
                        ClearFlagsOnRoundEnd(roomName);
                        UpdateOpenTable(roomName);
                        GameApplication.Current.GameActivity.OnRebuyTimer(roomName);
                        GameApplication.Current.GameActivity.RoundEndExecute(0, roomName);
                    }
                }).Wait();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer",
                                       "Updating rebuy timer gamemodel",
                                       e.Message);
            }
        }

        /// <summary>
        /// Stores the list of players whose rebuy succeeded, then asks the activity to show it. It
        /// has no try/catch, so failures reach the caller through Wait.
        /// </summary>
        public void MttRebuySuccessUsers(string roomName, SFSObject sfsRebuySuccessUsers)
        {
            Task.Factory.StartNew(() =>
            {
                if (IsGameActive(roomName))
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_SUCCESS_USERS, "MttRebuySuccessUsers",
                                           "Updating rebuy success users gamemodel",
                                           roomName);
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)
                              .model.UpdateGameModel(sfsRebuySuccessUsers, SFSGameResponseTypes.MttRebuySuccessUsers);

                    GameApplication.Current.GameActivity.OnRebuySuccessList(roomName);
                }
            }).Wait();
        }

        /// <summary>
        /// Passes the tournament payout details straight to the activity after clearing round
        /// flags. Nothing is written to the model, so the activity receives all values as
        /// arguments.
        /// </summary>
        public void MttWinningDetails(string roomName, List<int> winningAmount, List<string> winType, int bountyAmount, bool panReq, bool isForceEnd, string targetTourney, int mttRankwinner)
        {
            Task.Factory.StartNew(() =>
            {
                if (IsGameActive(roomName))
                {
                    ClearFlagsOnRoundEnd(roomName);
                    GameApplication.Current.GameActivity.MttWinningDetails(roomName, winningAmount, winType, bountyAmount, panReq, isForceEnd, targetTourney, mttRankwinner);
                }
            }).Wait();
        }

        /// <summary>
        /// Sends the PAN number in a "game.updatePan" command with a null room. The task is started
        /// but not awaited, so the method returns before the send happens, and send errors are not
        /// seen by the caller.
        /// </summary>
        public void UpdatePanCardMTT(string panCardNo)
        {
            Task.Run(() =>
            {
                SFSObject sfsrebuyRequest = SFSObject.NewInstance();
                sfsrebuyRequest.PutUtfString("pancard", panCardNo);
                LogManager.WriteToFile(LogManager.LogTags.MTT_WINNING_POPUP, "game.updatePan",
                                       "Sending pan update request", nameof(GameController));
                SFSComm.Instance.SendSFSCommand("game.updatePan", sfsrebuyRequest, null);
            });
        }

        /// <summary>
        /// Passes the break message straight to the activity. The log text says "Updating game
        /// model", but no model field is written here.
        /// </summary>
        public void ShowBreakTourneyMessage(string roomName, string Message)
        {
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TOURNEY_MSG, "ShowBreakTourneyMessage",
                                       "Updating game model",
                                       roomName);
                GameApplication.Current.GameActivity.OnBreakTimeMessage(roomName, Message);
            }
        }

        /// <summary>
        /// Records the break as running on the model, then shows the break timer and refreshes the
        /// open-table view.
        /// </summary>
        public void ShowTourneyBreakTimer(string roomName, int duration, SFSObject sfsBreakTime)
        {
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "ShowTourneyBreakTimer",
                                       "Updating game model",
                                       roomName);
                using (var gameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                {
                    gameModel.breakTimeEntity = new BreakTimeEntity();
                    // The stored time left is 2 less than the server duration. For example, a
                    // duration of 60 is stored as 58.
                    gameModel.breakTimeEntity.BreakTimeLeft = duration - 2;
                    gameModel.breakTimeEntity.IsBreakRunning = true;
                }

                GameApplication.Current.GameActivity.OnBreakTourneyTimer(roomName);
                UpdateOpenTable(roomName);
            }
        }

        /// <summary>
        /// Sends the discarded card for the given player in a background task that is not awaited.
        /// The room check runs on the caller's thread before the task starts.
        /// </summary>
        public void SendDiscardRequest(string roomName, int playerId, string discardedCard)
        {
            if (IsGameActive(roomName))
            {
                Task.Run(() =>
                {
                    SFSObject sfsrebuyRequest = SFSObject.NewInstance();
                    sfsrebuyRequest.PutInt("playerId", playerId);
                    sfsrebuyRequest.PutUtfString("discardedCard", discardedCard);
                    SFSComm.Instance.SendSFSCommand("game.discardedCard", sfsrebuyRequest,
                                                    GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                });
            }
        }

        /// <summary>
        /// Same pattern as SendDiscardRequest, but it sends "game.selectedCard" with the
        /// selectedCard key.
        /// </summary>
        public void SendSelectedRequest(string roomName, int playerId, string selectedCard)
        {
            if (IsGameActive(roomName))
            {
                Task.Run(() =>
                {
                    SFSObject selectedReq = SFSObject.NewInstance();
                    selectedReq.PutInt("playerId", playerId);
                    selectedReq.PutUtfString("selectedCard", selectedCard);
                    SFSComm.Instance.SendSFSCommand("game.selectedCard", selectedReq,
                                                    GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
                });
            }
        }

        /// <summary>
        /// The room name comes from the payload itself. The model lookup uses the null-conditional
        /// operator, so if the room disappears after IsGameActive, the model update is skipped, but
        /// OnCpTimer is still called.
        /// </summary>
        public void OnCrazyPTimer(SFSObject sfsData)
        {
            try
            {
                var roomName = sfsData.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model.UpdateGameModel(sfsData, SFSGameResponseTypes.CPTime);
                    GameApplication.Current.GameActivity.OnCpTimer(roomName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, e, "OnCrazyPTimer");
            }

        }

        /// <summary>
        /// Updates the model and waits for it to finish before notifying the UI, so
        /// OnCpDiscardedCard reads the discarded card. The notification is fire-and-forget, so this
        /// method can return before the activity handles it. Each step logs its own exceptions.
        /// </summary>
        public void OnDiscardedCard(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.CPDiscardCard);
                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.ERROR, e, "OnDiscardedCard");
                    }
                }).Wait();

                Task.Run(() =>
                {
                    try
                    {
                        if (GameApplication.Current != null)
                        {
                            GameApplication.Current.GameActivity.OnCpDiscardedCard(roomName);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.ERROR, e, "OnDiscardedCard");
                    }
                });
            }
        }
        /// <summary>
        /// Unlike OnDiscardedCard, this method calls the activity on the caller's thread after the
        /// model update. Exceptions are not caught and propagate to the caller.
        /// </summary>
        public void OnSelectedCard(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.CPSelecCard);
                }).Wait();
                GameApplication.Current.GameActivity.OnCpSelectedCard(roomName);
            }
        }

        /// <summary>
        /// Releases no resources and only suppresses finalization. Disposing the controller
        /// therefore leaves the open games and their models untouched.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #region Private methods

        /// <summary>
        /// This is the gate used by nearly every handler. It returns true only when: the local user
        /// is known, roomName is non-empty, OpenGames holds a game with that exact name, and the
        /// SmartFox client and its JoinedRooms list exist. It does not check that the room appears
        /// in JoinedRooms, only that the list is not null. Any exception is logged and gives false.
        /// </summary>
        private bool IsGameActive(string roomName)
        {
            bool retval = false;
            try
            {
                var openGames = GlobalApp.Current.OpenGames;
                if (!ConnectionState.IsMySelfNull &&
                    !string.IsNullOrEmpty(roomName) && openGames != null
                    && openGames.Exists(a => a.RoomName == roomName))
                {
                    if (GlobalApp.Current.sfsclient != null && GlobalApp.Current.sfsclient.smartfox != null &&
                        GlobalApp.Current.sfsclient.smartfox.JoinedRooms != null)
                    {
                        retval = true;
                    }
                    else
                    {
                        retval = false;
                    }
                }
                else
                {
                    retval = false;
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ISGAMEACTIVE, e, "IsGameActive");
            }

            return retval;
        }

        /// <summary>
        /// Stores the re-entry chip info from the payload on the room's model, then opens the
        /// re-entry form. The room name is read from the payload inside the task.
        /// </summary>
        public void OpenReEntryForm(SFSObject sfso)
        {
            Task.Factory.StartNew(() =>
            {
                string roomName = sfso.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OpenReEntryForm",
                                           "Updating RentryChipInfo game model",
                                           roomName);
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)
                              .model.UpdateGameModel(sfso, SFSGameResponseTypes.RentryChipInfo);

                    GameApplication.Current.GameActivity.OpenReEntryForm(roomName);
                }
            }).Wait();
        }

        #endregion

        /// <summary>
        /// Sets the post-big-blind flag and message on the model before calling the activity, which
        /// reads them when it shows the message in the next hand.
        /// </summary>
        public void ShowPostBBMsgInNextHand(string roomName, string message)
        {
            if (IsGameActive(roomName))
            {
                var gameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                gameModel.IsShowPostBBMsgInNextHand = true;
                gameModel.postBBMsgInNextHand = message;
                GameApplication.Current.GameActivity.ShowPostBBMsgInNextHand(roomName);
            }
        }

        /// <summary>
        /// Both the hand strength text and the room name come from the payload. The text is stored
        /// on the model as received, then shown.
        /// </summary>
        public void ShowOmahaHandStrength(SFSObject sfsOmahaHandStrength)
        {
            try
            {
                var handStrength = sfsOmahaHandStrength.GetUtfString("handStrength");
                var roomName = sfsOmahaHandStrength.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.handStrength = handStrength;
                    GameApplication.Current.GameActivity.ShowOmahaHandStrength(roomName);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, "ShowOmahaHandStrength");
            }
        }
        /// <summary>
        /// Sends the open-table refresh to whichever activity is in the foreground: the game
        /// activity's all-rooms view or the main activity's tab. If neither is in the foreground,
        /// or the matching activity is null, nothing is refreshed.
        /// </summary>
        public void UpdateOpenTable(string roomName)
        {
            if (GameApplication.Current.GameActivity != null &&
                GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
            {
                GameApplication.Current.GameActivity.UpdateOpenTableForAllRooms(roomName);
            }
            else if (GameApplication.Current.MainActivity != null &&
                     GlobalApp.Current.ForegroundActivity == CurrentActivity.MAIN_ACTIVITY)
            {
                GameApplication.Current.MainActivity.UpdateOpenTableTab(roomName);
            }
        }

        /// <summary>
        /// Sends an empty "game.previousHand" payload, so the server knows which table is meant
        /// only from the room it is sent to. The reply is handled by ShowPreviousHandDeatils.
        /// </summary>
        public void SendPreviousHandRequest(string roomName)
        {
            SFSObject previousHandRequest = SFSObject.NewInstance();
            SFSComm.Instance.SendSFSCommand("game.previousHand", previousHandRequest,
                                                  GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Stores the previous-hand data on the model, then tells the activity to display it. Both
        /// steps run on the caller's thread without a try/catch.
        /// </summary>
        public void ShowPreviousHandDeatils(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.PREVIOUSHANDDETAILS);
                GameApplication.Current.GameActivity.ShowPreviousHandDeatils(roomName);
            }

        }
    }
}
