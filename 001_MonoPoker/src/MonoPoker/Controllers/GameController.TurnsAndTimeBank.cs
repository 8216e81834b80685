/*
 * Client-side turn clock and round lifecycle for poker tables: server packets for round end,
 * dealer changes, player turns and buy-in data are matched to an open game by room name. The game
 * model is updated and the game activity is told to refresh. A player's turn runs as a repeating
 * one-second timer that counts the model's TurnTime down to zero. After it, a second timer may
 * count down the player's time bank. Both timers shorten their tick by the server-to-client delay,
 * and expiry on the local player's turn sends an all-in action. Lobby play requests go out on a
 * background task.
 */
#region Reference
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using MonoPoker.Global;
using poker.enums;
using poker;
using static MonoPoker.Utilities.Connection;
using Sfs2X.Entities.Data;
using Newtonsoft.Json;
using Sfs2X.Core;
#endregion

namespace MonoPoker.Controllers
{
    public partial class GameController : System.IDisposable
    {
        /// <summary>
        /// called when game round ends and all player cards collected.
        /// </summary>
        /// <param name="delay"></param>
        /// <param name="roomName"></param>
        public void OnGameRounded(int delay, string roomName)
        {
            // The model is looked up by room name; a missing room yields null and the whole method
            // does nothing.
            using (var model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model)
            {
                // Round-end cleanup is skipped while IsNewGameStart is set on the model.
                if (model != null && !model.IsNewGameStart)
                {
                    // Flags are reset before the open-table refresh and the activity's round-end
                    // callback run.
                    ClearFlagsOnRoundEnd(roomName);
                    UpdateOpenTable(roomName);
                    if (GameApplication.Current.GameActivity != null)
                        GameApplication.Current.GameActivity.RoundEndExecute(delay, roomName);
                }
            }
        }

        /// <summary>
        /// Resets the per-round state of one room's model so the next deal starts from zero turn,
        /// no cards, no pots and no discard selection. It does nothing when the room is not open.
        /// </summary>
        public void ClearFlagsOnRoundEnd(string roomName)
        {
            LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, "ClearFlagsOnRoundEnd", "Clearning all flags on round end.", roomName);
            using (var gamemodel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model)
            {
                if (gamemodel != null)
                {
                    // Zero means no player currently holds the turn.
                    gamemodel.CurrentTurnPlayerId = 0;
                    gamemodel.IsAutoAction = false;
                    gamemodel.IsAllInforPlayers = false;
                    gamemodel.IsTopUpDialog = false;
                    gamemodel.IsMyTurn = false;
                    gamemodel.IsMeFolded = false;
                    gamemodel.IsGameRestart = false;
                    gamemodel.IsPostBB = false;

                    LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, "ClearFlagsOnRoundEnd", "Clearning all card arrays.", roomName);
                    // Card arrays are set to null rather than emptied, so later readers must treat
                    // null as "no cards yet".
                    gamemodel.CommunityCards = null;
                    gamemodel.MultiRunCommunityCards = null;
                    gamemodel.IsMultiRun = false;
                    gamemodel.ActiveHoleCards = null;
                    gamemodel.IsCardDealt = false;
                    gamemodel.IsCardDealtAnimationGoing = false;
                    gamemodel.WentAllIn = false;
                    gamemodel.myCurrentRoundPotAmount = 0;
                    gamemodel.winnerInfo = null;
                    gamemodel.IsWinnerExecuting = false;
                    // Stops any pending winner display timer so it cannot fire into the next
                    // round.
                    gamemodel.DisposeWinnerTimer();

                    LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, "ClearFlagsOnRoundEnd", "Clearning all collections(ChipsInGame/PotList) on round end.", roomName);
                    gamemodel.ServerDealerSeatId = 0;
                    gamemodel.PotList = null;
                    // These collections are cleared in place, so they are expected to exist.
                    // disCardedPlayerIds below is the only one guarded with a null check.
                    gamemodel.BackupFoldedPlayers.Clear();
                    gamemodel.FoldedPlayers.Clear();
                    gamemodel.ChipsInGame.Clear();
                    gamemodel.BackupChips.Clear();
                    gamemodel.enableDisablePreferenceTab = true;

                    LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, "ClearFlagsOnRoundEnd", "Clearning CP related flags on round end.", roomName);
                    gamemodel.IsMyCardDiscarded = false;
                    gamemodel.IsOtherPlayerCardDiscard = false;
                    gamemodel.MyDiscardedString = string.Empty;
                    gamemodel.disCardedPlayerIds?.Clear();
                    gamemodel.disCardedEntity = null;
                    gamemodel.selectedCardEntity = null;
                    gamemodel.CpTime = 0;
                    gamemodel.handStrength = string.Empty;
                }
            }
        }

        /// <summary>
        /// called when new dealer send.
        /// </summary>
        public void OnDealerInfo(bool IsExecute, SFSObject sfsData)
        {
            // Room name comes from the packet; if that room is not an active game the packet is
            // ignored.
            var roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                // The work runs on a task but Wait() blocks the caller until it finishes, so the
                // update is complete before this method returns.
                Task.Factory.StartNew(() =>
                {
                    // -1 marks a packet with no "dealer" key. Only positive seat ids are applied
                    // below, so zero or missing values leave the current dealer unchanged.
                    int serverDealerSeatId = -1;
                    if (sfsData.ContainsKey("dealer"))
                    {
                        serverDealerSeatId = sfsData.GetInt("dealer");
                    }

                    if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        using (var gamemodel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model)
                        {
                            if (gamemodel != null)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, "DealerInfoExecute", "Updating GameModel", roomName);
                                if (serverDealerSeatId > 0)
                                {
                                    gamemodel.ServerDealerSeatId = serverDealerSeatId;
                                    gamemodel.SetDealerSeatId();
                                }
                            }
                        }
                        // diffServerTime is the server-to-client delay in seconds. For example, a
                        // difference of 2500 ms becomes 2.5, and a missing or empty timestamp
                        // leaves it at 0.
                        double diffServerTime = 0;
                        if (sfsData.ContainsKey("timestamp"))
                        {
                            var strTimestamp = sfsData.GetUtfString("timestamp");
                            var milliSecTimeStamp = string.IsNullOrEmpty(strTimestamp) ? 0 : Utility.DifferenceServerTimeNTimestamp(strTimestamp);
                            diffServerTime = ((double)milliSecTimeStamp / 1000);
                        }
                        GameApplication.Current.GameActivity.DealerInfoExecute(roomName, diffServerTime);
                    }
                }).Wait();
            }
        }

        /// <summary>
        /// called when new player turn arrive.
        /// </summary>
        public void OnUserTurn(bool IsExecute, int playerId, SFSObject sfsTurnData)
        {

            // The room name, the isGameInfo flag and the optional action choices are read before
            // the model is touched. isGameInfo marks a turn sent as table information rather than
            // a live turn for the local player.
            var roomName = sfsTurnData.GetUtfString("roomName");
            bool isGameInfo = false;
            if (sfsTurnData.ContainsKey("isGameInfo"))
            {
                isGameInfo = sfsTurnData.GetBool("isGameInfo");
            }

            if (IsGameActive(roomName))
            {
                try
                {
                    // Parsed first so that the choice object is ready for UpdateGameModel.
                    var playerActionChoice1 = sfsTurnData.ContainsKey("PlayerActionChoices") ? JsonConvert.DeserializeObject<PlayerActionChoices>(sfsTurnData.GetUtfString("PlayerActionChoices")) : null;
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "OnUserTurn", "Updating GameModel.", roomName);
                    // All model changes for the turn happen inside this block. Any exception in
                    // it, or in the parsing above, is caught below and logged, and then
                    // UserTurnExecute is not called.
                    using (var gamemodel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                    {
                        // Raise bounds are read from the decimal fields on every turn packet.
                        gamemodel.raiseTo = sfsTurnData.GetDouble("raiseToDecimal");
                        gamemodel.raiseToHigh = sfsTurnData.GetDouble("raiseToHighDecimal");

                        // TurnTime is taken from the packet only for game-info turns; otherwise
                        // the value already on the model drives the timer.
                        if (isGameInfo)
                        {
                            gamemodel.TurnTime = sfsTurnData.GetInt("TurnTime");
                        }

                        // IsMyTurn is true only for a live turn whose player id matches the local
                        // player.
                        if (!isGameInfo && playerId == GlobalApp.Current.GetMyPlayerId)
                            gamemodel.IsMyTurn = true;
                        else
                            gamemodel.IsMyTurn = false;

                        // With action choices present, the full packet is applied to the model
                        // through UpdateGameModel. Both branches then record the turn holder and
                        // GameStateKey, with -1 when the packet has no key.
                        if (playerActionChoice1 != null)
                        {
                            //isGameInfo send only call actions with playerActionChoice object so don't check IsExecute flag. 
                            //also in case of isGameInfo there is no isTimeBank flag.
                            gamemodel.UpdateGameModel(sfsTurnData, SFSGameResponseTypes.PlayerActionChoice);

                            gamemodel.CurrentTurnPlayerId = playerId;
                            if (sfsTurnData.ContainsKey("gameStateKey"))
                                gamemodel.GameStateKey = sfsTurnData.GetInt("gameStateKey");
                            else
                                gamemodel.GameStateKey = -1;
                        }
                        else
                        {
                            gamemodel.CurrentTurnPlayerId = playerId;
                            if (sfsTurnData.ContainsKey("gameStateKey"))
                                gamemodel.GameStateKey = sfsTurnData.GetInt("gameStateKey");
                            else
                                gamemodel.GameStateKey = -1;
                        }

                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, "OnUserTurn", $" gamemodel.playerActionChoice.isTimeBank= {gamemodel.playerActionChoice?.isTimeBank} gamemodel.playerActionChoice.timeBankLeft= {gamemodel.playerActionChoice?.timeBankLeft} playerId:{playerId}", gamemodel.RoomName);

                        // Any turn timer still running from the previous turn is disposed first,
                        // so only one turn countdown ticks per model.
                        if (gamemodel.GameTimer != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.USERTURN, "OnUserTurn", "Stoping older gametimer.", roomName);
                            gamemodel.GameTimer.Dispose();
                            gamemodel.GameTimer = null;
                        }

                        // milliSecTimeStamp is the delay in milliseconds between the server
                        // timestamp and the client, and it stays 0 when the packet carries none.
                        double milliSecTimeStamp = 0;
                        if (sfsTurnData.ContainsKey("timestamp"))
                        {
                            milliSecTimeStamp = Utility.DifferenceServerTimeNTimestamp(sfsTurnData.GetUtfString("timestamp"));
                        }

                        // A positive TurnTime starts the turn countdown. Otherwise, if the player
                        // is already on time bank with seconds left, the time-bank countdown
                        // starts directly.
                        if (gamemodel.TurnTime > 0)
                        {
                            double diffServerTime = 0;
                            double normaltime = 0;
                            // Delays of 500 ms or less are treated as none, and the timer ticks
                            // once per second.
                            if (milliSecTimeStamp > 500)
                            {
                                diffServerTime = ((double)milliSecTimeStamp / 1000);
                                // Delays under 1.5 s are also ignored, which gives a full 1000 ms
                                // tick.
                                if (1.5 > diffServerTime)
                                    diffServerTime = 0;

                                // The tick is shortened so that TurnTime ticks fit in the time
                                // really left. For example, TurnTime 20 with a 3000 ms delay gives
                                // (20 - 3) / 20 * 1000 = 850 ms, and 20 ticks last 17 s.
                                normaltime = (((double)gamemodel.TurnTime - diffServerTime) / (double)gamemodel.TurnTime);
                                normaltime = normaltime * 1000;
                                // If the delay is at least TurnTime the turn is already over. The
                                // return leaves the whole method, so no timer starts and
                                // UserTurnExecute is not called.
                                if (normaltime <= 0)
                                    return;
                            }
                            else
                            {
                                normaltime = 1000;
                            }

                            LogManager.WriteToFile(LogManager.LogTags.USERTURN, "OnUserTurn", "Starting new user turn timer.", roomName);
                            // The break timer is disposed before the turn clock starts, so the two
                            // never run together.
                            gamemodel.DisposeBreakTimer();
                            // System.Timers.Timer repeats by default, so turnTimer_Elapsed runs
                            // every tick until it disables the timer.
                            gamemodel.GameTimer =
                                new System.Timers.Timer(normaltime);
                            gamemodel.GameTimer.Elapsed +=
                                new System.Timers.ElapsedEventHandler(
                                    (object sender, System.Timers.ElapsedEventArgs e) => turnTimer_Elapsed(sender, e, gamemodel));
                            gamemodel.GameTimer.Enabled = true;
                        }
                        else if (gamemodel.playerActionChoice != null)
                        {
                            // Time bank starts here only when the server marks the turn as time
                            // bank and reports seconds left. The measured delay is passed on so
                            // that countdown is shortened the same way.
                            if (gamemodel.playerActionChoice.isTimeBank && gamemodel.playerActionChoice.timeBankLeft > 0)
                            {
                                TimeBankTimer(gamemodel, milliSecTimeStamp);
                            }
                        }
                    }
                    // The activity is told about the new turn after the model and timers are set.
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.UserTurnExecute(playerId, roomName);
                    }
                }
                catch (Exception e)
                {

                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, e, "OnUserTurn");
                }
            }
        }

        /// <summary>
        /// Runs on a timer thread once per tick of the turn countdown. Each tick decrements
        /// TurnTime. At zero the countdown stops, the turn's expiry is handled, and the time-bank
        /// countdown may take over.
        /// </summary>
        private void turnTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e, GameModel gamemodel)
        {
            // The decrement of TurnTime happens inside this log call's argument, so the log line
            // is also what moves the countdown. Removing or moving it would stop the turn from
            // ever expiring.
            LogManager.WriteToFile(LogManager.LogTags.REMOVE_ME_TIMER, "turnTimer_Elapsed", "turn timer elapsed called. TurnTime:" + --gamemodel.TurnTime, gamemodel.RoomName);

            // At zero the timer is disabled first so no further tick arrives while expiry is
            // handled.
            if (gamemodel.TurnTime <= 0)
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "turnTimer_Elapsed", "Stopping turn timer", gamemodel.RoomName);
                var stimer = gamemodel.GameTimer;
                stimer.Enabled = false;
                // On the local player's turn, an expired turn without time bank sends an all-in
                // action tagged with the turn's GameStateKey. The local timer display is removed
                // in either case.
                if (gamemodel.IsMyTurn)
                {
                    LogManager.WriteToFile(LogManager.LogTags.REMOVE_ME_TIMER, "SENDING ALLIN turnTimer_Elapsed", " gamemodel.playerActionChoice.isTimeBank= " + gamemodel.playerActionChoice.isTimeBank + " gamemodel.playerActionChoice.timeBankLeft= " + gamemodel.playerActionChoice.timeBankLeft + " turn timer elapsed called. TurnTime:" + gamemodel.TurnTime, gamemodel.RoomName);
                    if (gamemodel.playerActionChoice != null)

                    if (!gamemodel.playerActionChoice.isTimeBank)
                    {
                        UserActionCall((int)UserActionTypes.AllIn, 0, gamemodel.GameStateKey, gamemodel.RoomName);
                    }

                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.RemoveSelfTimer(gamemodel.RoomName);
                    }
                }
                else
                {
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.RemovePlayerTimer(gamemodel.RoomName);
                    }
                }

                // When time bank applies, the bank countdown starts with no delay value, so it
                // ticks every full second. Otherwise, on the local player's turn, the pending
                // notification is cleared.
                if (gamemodel.playerActionChoice != null && gamemodel.playerActionChoice.isTimeBank)
                {
                    TimeBankTimer(gamemodel);
                }
                else if (gamemodel.IsMyTurn)
                {
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.ClearNotification(gamemodel.RoomName);
                    }
                }
                // Only the local reference is cleared; gamemodel.GameTimer still points at the
                // disposed timer until OnUserTurn or a time-bank tick sets it to null.
                stimer.Dispose();
                stimer = null;
            }
            else
            {
                // Before zero, each tick only asks the activity to redraw the turn progress.
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.UpdateProgress(gamemodel.RoomName, gamemodel.IsMyTurn);
                }
            }
        }

        /// <summary>
        /// Starts the time-bank countdown for the model's current turn. It replaces any running
        /// bank timer, copies the seconds left from the server's action choices, and shortens the
        /// tick by the server delay like the turn timer does.
        /// </summary>
        private void TimeBankTimer(GameModel gamemodel, double milliSecTimeStamp = 0)
        {
            // The countdown always restarts from the server's timeBankLeft, not from what was left
            // on the model.
            gamemodel.TimeBankLeft = gamemodel.playerActionChoice.timeBankLeft;
            // An older bank timer is disposed so only one bank countdown runs per model.
            if (gamemodel.TimeBankTimer != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "TimeBankTimer", "Stopping older time bank timer", gamemodel.RoomName);
                gamemodel.TimeBankTimer.Dispose();
                gamemodel.TimeBankTimer = null;
            }

            LogManager.WriteToFile(LogManager.LogTags.USERTURN, "TimeBankTimer", "Starting new time bank timer", gamemodel.RoomName);
            double normaltime = 0;
            // Same rule as the turn timer: delays of 500 ms or less, or under 1.5 s, give full
            // 1000 ms ticks.
            if (milliSecTimeStamp > 500)
            {
                double diffServerTime = ((double)milliSecTimeStamp / 1000);
                if (1.5 > diffServerTime)
                    diffServerTime = 0;

                // For example, TimeBankLeft 30 with a 3000 ms delay gives (30 - 3) / 30 * 1000 =
                // 900 ms per tick. A delay of 30 s or more returns without starting any bank
                // timer.
                normaltime = (((double)gamemodel.TimeBankLeft - diffServerTime) / (double)gamemodel.TimeBankLeft);
                normaltime = normaltime * 1000;
                if (normaltime <= 0)
                    return;
            }
            else
            {
                normaltime = 1000;
            }

            gamemodel.DisposeBreakTimer();
            gamemodel.TimeBankTimer =
                new System.Timers.Timer(normaltime);
            gamemodel.TimeBankTimer.Enabled = true;
            gamemodel.TimeBankTimer.Elapsed +=
                new System.Timers.ElapsedEventHandler(
                    (object objsender, System.Timers.ElapsedEventArgs erg) =>
                        timeBankTimer_Elapsed(objsender, erg, gamemodel));
            // The final argument marks this progress update as the start of the time bank.
            if (GameApplication.Current.GameActivity != null)
            {
                GameApplication.Current.GameActivity.UpdateTimeBankProgress(gamemodel.RoomName, gamemodel.IsMyTurn, true);
            }
        }

        /// <summary>
        /// Runs on a timer thread once per tick of the time bank. Each tick decrements
        /// TimeBankLeft. At zero the timer stops, all-in is sent for the local player, and the bank
        /// and turn displays are removed.
        /// </summary>
        private void timeBankTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e, GameModel gamemodel)
        {
            // As in turnTimer_Elapsed, the decrement of TimeBankLeft sits inside the log argument,
            // and that decrement drives the countdown.
            LogManager.WriteToFile(LogManager.LogTags.REMOVE_ME_TIMER, "timeBankTimer_Elapsed", "time bank timer elapsed called. TimeBankLeft:" + --gamemodel.TimeBankLeft, gamemodel.RoomName);
            // Any turn timer still held by the model is disposed on each bank tick, so only the
            // bank countdown remains.
            if (gamemodel.GameTimer != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "timeBankTimer_Elapsed", "Starting older player turn timer", gamemodel.RoomName);
                gamemodel.GameTimer.Dispose();
                gamemodel.GameTimer = null;
            }
            // At zero the ticking timer, taken from the event sender, is disabled, stopped and
            // disposed. gamemodel.TimeBankTimer itself is left unchanged.
            if (gamemodel.TimeBankLeft <= 0)
            {
                LogManager.WriteToFile(LogManager.LogTags.USERTURN, "timeBankTimer_Elapsed", "Stopping running time bank timer", gamemodel.RoomName);

                var stimer = (System.Timers.Timer)sender;
                stimer.Enabled = false;
                stimer.Stop();
                stimer.Dispose();

                LogManager.WriteToFile(LogManager.LogTags.REMOVE_ME_TIMER, " SENDING ALLIN turnTimer_Elapsed", " gamemodel.playerActionChoice.isTimeBank= " + gamemodel.playerActionChoice.isTimeBank + " gamemodel.playerActionChoice.timeBankLeft= " + gamemodel.playerActionChoice.timeBankLeft + " turn timer elapsed called. TurnTime:" + gamemodel.TurnTime, gamemodel.RoomName);
                // When the bank runs out on the local player's turn, an all-in action is sent with
                // the current GameStateKey, and the notification, bank display and turn display
                // are removed.
                if (gamemodel.IsMyTurn)
                {

                    UserActionCall((int)UserActionTypes.AllIn, 0, gamemodel.GameStateKey, gamemodel.RoomName);
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.ClearNotification(gamemodel.RoomName);
                        GameApplication.Current.GameActivity.RemoveSelfTimeBank(gamemodel.RoomName);
                        GameApplication.Current.GameActivity.RemoveSelfTimer(gamemodel.RoomName);
                    }
                }
                else
                {
                    // For another player only the displays are removed, and the bank display is
                    // found by the current turn holder's id.
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.RemoveTimeBank(gamemodel.RoomName, gamemodel.CurrentTurnPlayerId);
                        GameApplication.Current.GameActivity.RemovePlayerTimer(gamemodel.RoomName);
                    }
                }
            }
            else
            {
                // Before zero, each tick only redraws the time-bank progress.
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.UpdateTimeBankProgress(gamemodel.RoomName, gamemodel.IsMyTurn);
                }
            }
        }
        /// <summary>
        /// Called when the response is coming of the bid list request from the server
        /// </summary>
        /// <param name="objrowclicklvs">  SmartFox Protocol Object</param>
        internal void OnBuyindata(SFSObject objrowclicklvs)
        {

            try
            {
                // Nothing is done unless the packet carries a "bid" JSON payload, which is
                // deserialized into the bid model.
                if (objrowclicklvs.ContainsKey("bid"))
                {
                    BidModel bidModel = JsonConvert.DeserializeObject<BidModel>(objrowclicklvs.GetUtfString("bid"));
                    // Optional fields get fallback values: sid -1, empty room names, abt 0 and bft
                    // -1. gcId and iswd below are read without a presence check.
                    int sid = -1;
                    if (objrowclicklvs.ContainsKey("sid"))
                    {
                        sid = objrowclicklvs.GetInt("sid");
                    }
                    string srName = string.Empty;
                    if (objrowclicklvs.ContainsKey("srName"))
                    {
                        srName = objrowclicklvs.GetUtfString("srName");
                    }

                    string fRoom = string.Empty;
                    if (objrowclicklvs.ContainsKey("fRoom"))
                    {
                        fRoom = objrowclicklvs.GetUtfString("fRoom");
                    }

                    int gcId = objrowclicklvs.GetInt("gcId");
                    long abt = 0;
                    if (objrowclicklvs.ContainsKey("abt"))
                    {
                        abt = objrowclicklvs.GetLong("abt");
                    }

                    // ispb is kept as three states: -1 when the key is absent, 1 for true and 0
                    // for false.
                    int ispb = -1;
                    if (objrowclicklvs.ContainsKey("ispb"))
                    {
                        ispb = (objrowclicklvs.GetBool("ispb")) ? 1 : 0;
                    }

                    long bft = -1;
                    if (objrowclicklvs.ContainsKey("bft"))
                    {
                        bft = objrowclicklvs.GetLong("bft");
                    }

                    bool iswd = objrowclicklvs.GetBool("iswd");

                    BuyInFormModel bd = null;
                    bd = new BuyInFormModel { bidModel = bidModel, sid = sid, srName = srName, fRoom = fRoom, gcId = gcId, abt = abt, iswd = iswd, ispb = ispb, bft = bft };
                    // The buy-in form goes to the activity only when the room named by fRoom is an
                    // active game. Parse failures are logged under the lobby tag and dropped.
                    if (IsGameActive(fRoom))
                        GameApplication.Current.GameActivity.OnBuyinResponse(bd);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnBuyindata");
            }
        }

        /// <summary>
        /// Sends the lobby "play" command with the game config id and room name. The call returns
        /// at once, because the work runs on a thread-pool task.
        /// </summary>
        public void SendPlayRequest(string RoomName, int gameConfigID)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    SFSObject obj = new SFSObject();

                    obj.PutInt("gcId", gameConfigID);
                    obj.PutUtfString("fRoom", RoomName);
                    // With no server connection object the request is dropped. Send errors are
                    // logged and not passed back to the caller.
                    if (!ConnectionState.IsSfsCommNull)
                        SFSComm.Instance.SendSFSCommand("lobby.play", obj);
                }
                catch (System.Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, e, "SendPlayRequest");
                }
            });
        }
    }
}
