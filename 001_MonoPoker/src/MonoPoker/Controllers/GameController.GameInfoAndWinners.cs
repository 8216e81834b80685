/*
 * Applies server messages for a poker table to the client's per-room game state and then asks the
 * current game screen to redraw the affected part. Most handlers read "roomName" from the
 * SFSObject, check IsGameActive, find the matching entry in GlobalApp.Current.OpenGames, pass the
 * payload to its model's UpdateGameModel with a response type, and then call the matching
 * GameActivity method. Many of them run that work on a Task and block on Wait, so the caller
 * continues only after both the model update and the screen call have finished. GetGameInfo
 * rebuilds a whole table from one JSON snapshot, while OnDealerMessage returns at once and works
 * in the background. The muck, tease and rabbit handlers drop responses that are older than their
 * display duration.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using common;
using Newtonsoft.Json;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Sfs2X.Entities.Data;
using poker;

namespace MonoPoker.Controllers
{
    public partial class GameController : IDisposable
    {
        /// <summary>
        /// Rebuilds table state from a "gameinfo" JSON snapshot. It covers the STT running state,
        /// the start timer, pots, players, the dealer seat, the current turn, hole and community
        /// cards, dealer chat history and the round id, and each section refreshes the screen right
        /// after it updates the model. The optional rebuy, add-on and variant keys come from the
        /// raw SFSObject and are read whether or not gameInfo deserialized to a non-null object.
        /// </summary>
        public void GetGameInfo(SFSObject sfsData)
        {
            string roomName;
            try
            {
                roomName = sfsData.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    // The snapshot is applied on a background task that is waited on. Failures
                    // inside it are logged by the inner catch and never reach the caller.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            using (GameModel _gameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                            {
                                if (_gameModel.DealerMessage == null)
                                    _gameModel.DealerMessage = new StringBuilder();
                                // Clears the post-big-blind message flag when a snapshot arrives.
                                _gameModel.IsShowPostBBMsgInNextHand = false;
                                _gameModel.UpdateGameModel(sfsData, SFSGameResponseTypes.GameInfo, null);
                                GameApplication.Current.GameActivity.EnableDisablePreviousHand(roomName);
                                GameInfo gameInfo = JsonConvert.DeserializeObject<GameInfo>(sfsData.GetUtfString("gameinfo"));
                                // IsWinnerExecuting is set by OnWinner, so a snapshot that arrives
                                // during a winner sequence first hands that sequence to
                                // OnGameRounded.
                                if (_gameModel.IsWinnerExecuting)
                                {
                                    OnGameRounded(5, roomName);
                                }
                                if (gameInfo != null)
                                {
                                    _gameModel.UpdateGameModel(sfsData, SFSGameResponseTypes.GameInfo, null);
                                    if (_gameModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                                    {
                                        string[] isSttRunningStates = new string[]{ GameStateKey.GAMESTART.ToString(), GameStateKey.ANTEUPDATE.ToString(), GameStateKey.PREFLOP.ToString(),
                                            GameStateKey.FLOP.ToString(), GameStateKey.TURN.ToString(), GameStateKey.RIVER.ToString(),
                                            GameStateKey.SHOW.ToString(), GameStateKey.SHOW2.ToString() };
                                        // A table counts as running either when it was not already
                                        // marked running and the uppercased state is in the list
                                        // above, or whenever roundId is above zero. For example,
                                        // "flop" becomes "FLOP", which is in the list, so the
                                        // table is marked running. A state outside the list with
                                        // roundId 0 takes the else branch and clears the blind
                                        // info. If IsSttRunning is already true, only roundId > 0
                                        // keeps this branch.
                                        if ((!_gameModel.IsSttRunning && !string.IsNullOrEmpty(gameInfo.gameState) && Array.IndexOf(isSttRunningStates, gameInfo.gameState.ToUpper()) > -1) || gameInfo.roundId > 0)
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetGameInfo", string.Format("gameInfo.gameState:{0}", gameInfo.gameState), roomName);
                                            _gameModel.IsSttRunning = true;
                                            _gameModel.IsSttEnded = false;
                                            if (_gameModel.Seats != null)
                                            {
                                                _gameModel.SttJoinedUsers = new BlockingCollection<poker.Seat>();
                                                _gameModel.SttJoinedUsers = _gameModel.Seats;
                                            }
                                        }
                                        else
                                        {
                                            _gameModel.DisposeBlindInfo();
                                            _gameModel.MttBlindInfo = null;
                                        }
                                    }

                                    // -1 means the snapshot has no start countdown. Otherwise the
                                    // timer and round id are packed into a small payload under the
                                    // keys the GameStart path reads, so the countdown is set up
                                    // the same way OnGameStartTime sets it up.
                                    if (gameInfo.gameTimer != -1)
                                    {
                                        SFSObject sfsobj = SFSObject.NewInstance();
                                        sfsobj.PutInt("gamestart_timer", gameInfo.gameTimer);
                                        sfsobj.PutInt("roundId", gameInfo.roundId);
                                        _gameModel.UpdateGameModel(sfsobj, SFSGameResponseTypes.GameStart, null);
                                        _gameModel.IsGameRestart = true;
                                        GameApplication.Current.GameActivity.GameTimerExecute(GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.gameStart, roomName);
                                    }

                                    if (gameInfo.potInfo != null)
                                    {
                                        // Replaces the model's pot lists with the snapshot's lists
                                        // instead of merging them.
                                        _gameModel.PotList = gameInfo.potInfo.potList.ToList();
                                        _gameModel.SplitCasePotList = gameInfo.potInfo.splitCasePotList.ToList();
                                        _gameModel.IsSplitCase = gameInfo.potInfo.isSplitCase;
                                        LogManager.WriteToFile(LogManager.LogTags.GAME_INFO, "GetGameInfo", string.Format("PotList:{0},SplitCasePotList:{1},IsSplitCase:{2}", _gameModel.PotList.Count, _gameModel.SplitCasePotList.Count, _gameModel.IsSplitCase), roomName);
                                        GameApplication.Current.GameActivity.PotInfoExecute(roomName);
                                    }
                                    if (gameInfo.playersInfo != null)
                                    {
                                        // The players' data is serialized back to JSON and wrapped
                                        // under "playersInfo", so the PlayerInfo branch of
                                        // UpdateGameModel parses it the same way it parses a live
                                        // player-info message.
                                        SFSObject sfsDataPlayersInfo = new SFSObject();
                                        sfsDataPlayersInfo.PutUtfString("playersInfo", JsonConvert.SerializeObject(gameInfo.playersInfo));
                                        _gameModel.UpdateGameModel(sfsDataPlayersInfo, SFSGameResponseTypes.PlayerInfo, null);
                                        GameApplication.Current.GameActivity.PlayersInfoExecute(roomName);
                                    }
                                    // -1 means no dealer seat is given. The server's seat id is
                                    // stored, and SetDealerSeatId derives DealerSeatId from it;
                                    // both values are logged for comparison.
                                    if (gameInfo.dealerSeatId != -1)
                                    {
                                        _gameModel.ServerDealerSeatId = gameInfo.dealerSeatId;
                                        _gameModel.SetDealerSeatId();
                                        LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, "GetGameInfo", string.Format("ServerDealerSeatId:{0},DealerSeatId:{1}", _gameModel.ServerDealerSeatId, _gameModel.DealerSeatId), roomName);
                                        if (GameApplication.Current.GameActivity != null)
                                        {
                                            GameApplication.Current.GameActivity.DealerInfoExecute(roomName);
                                        }
                                    }
                                    if (_gameModel.BountyCount > 0)
                                    {
                                        if (GameApplication.Current.GameActivity != null)
                                        {
                                            GameApplication.Current.GameActivity.OnBountyUpdate(roomName);
                                        }
                                    }
                                    // Rebuilds the turn only when it belongs to another player,
                                    // with -1 meaning no one. The local player's own turn is not
                                    // restored from the snapshot.
                                    if (gameInfo.whoseTurnId != -1 && gameInfo.whoseTurnId != GlobalApp.Current.GetMyPlayerId)
                                    {
                                        PlayerActionChoices pac = new PlayerActionChoices();
                                        // Both the action choices and the model take the server
                                        // turn time minus 3, while the payload below keeps the raw
                                        // value. For example, a server turnTime of 20 stores 17
                                        // here and sends "TurnTime" 20.
                                        pac.turnTime = _gameModel.TurnTime = gameInfo.turnTime - 3;
                                        pac.totalPotAmountDecimal = gameInfo.totalPotDecimal;
                                        pac.isTimeBank = gameInfo.isTimeBank;
                                        pac.timeBankLeft = gameInfo.timeBankLeft;
                                        _gameModel.CurrentTurnPlayerId = gameInfo.whoseTurnId;
                                        _gameModel.IsMyTurn = false;
                                        SFSObject sd = new SFSObject();
                                        sd.PutUtfString("roomName", roomName);
                                        sd.PutBool("isGameInfo", true);
                                        sd.PutInt("TurnTime", gameInfo.turnTime);
                                        sd.PutUtfString("PlayerActionChoices", JsonConvert.SerializeObject(pac));
                                        // The "isGameInfo" flag in the payload marks this turn as
                                        // rebuilt from a snapshot rather than received live.
                                        OnUserTurn(true, gameInfo.whoseTurnId, sd);
                                    }
                                    if (gameInfo.holeCard != null)
                                    {
                                        _gameModel.ActiveHoleCards = gameInfo.holeCard.holeCards.ToConcurrentListNew();
                                        GameApplication.Current.GameActivity.HoleCardExecute(roomName);
                                    }
                                    if (gameInfo.communityCard != null)
                                    {
                                        _gameModel.CommunityCards = gameInfo.communityCard.communityCards.ToList();
                                        _gameModel.MultiRunCommunityCards = gameInfo.communityCard.multiRunCommCards.ToList();
                                        _gameModel.IsMultiRun = gameInfo.communityCard.isMultiRun;
                                        LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, "GetGameInfo", string.Format("communityCard:{0},multiRunCommCards:{1},IsMultiRun:{2}", _gameModel.CommunityCards.Count, _gameModel.MultiRunCommunityCards.Count, _gameModel.IsMultiRun), roomName);
                                        GameApplication.Current.GameActivity.CommunityCardExecute(roomName);
                                    }
                                    UpdateOpenTable(roomName);
                                    if (gameInfo.dealerPastChat != null)
                                    {
                                        // Past dealer chat lines are appended after any text
                                        // already in DealerMessage, which the earlier null check
                                        // guarantees exists.
                                        string[] chat = gameInfo.dealerPastChat.ToArray();
                                        for (int i = 0; i < chat.Length; i++)
                                        {
                                            string item = chat[i];

                                            Android.Util.Log.Info("game info dealer chat", "dealer past chat " + item);
                                            _gameModel.DealerMessage.AppendLine(item);
                                        }
                                    }

                                    // This must run before RoundId is overwritten below, or the
                                    // comparison would never see a new round. On a new round,
                                    // fold-to-bet is enabled only for a seated player who is not
                                    // inactive, and its checkbox is always cleared.
                                    if (_gameModel.RoundId != gameInfo.roundId)
                                    {
                                        if (_gameModel.myPlayingStatus == PlayingStatus.STATUS_PLAYING_INACTIVE || !_gameModel.IsTakeSeat)
                                        {
                                            _gameModel.isFoldToBetEnabled = false;
                                        }
                                        else
                                        {
                                            _gameModel.isFoldToBetEnabled = true;
                                        }
                                        _gameModel.isFoldToBetChecked = false;
                                        GameApplication.Current.GameActivity.EnableAndDisableFoldToBet(roomName);
                                    }
                                    _gameModel.RoundId = gameInfo.roundId;
                                    _gameModel.IsTopUp = gameInfo.requestedTopup;

                                }
                                if (sfsData.ContainsKey("rebuyThreshold"))
                                {
                                    _gameModel.rebuyThreshold = sfsData.GetInt("rebuyThreshold");
                                }
                                if (sfsData.ContainsKey("rebuyAmount"))
                                {
                                    _gameModel.rebuyAmount = sfsData.GetInt("rebuyAmount");
                                }
                                if (sfsData.ContainsKey("addonAmount"))
                                {
                                    _gameModel.addonAmount = sfsData.GetInt("addonAmount");
                                }
                                if (sfsData.ContainsKey("iRebuy"))
                                {
                                    _gameModel.isInstantRebuyPending = sfsData.GetBool("iRebuy");
                                }
                                // The checks run in order on the uppercased value, so "Omaha
                                // Hi/Lo" becomes "OMAHA HI/LO" and matches "HI/LO" before the
                                // Omaha check. The Omaha constant is compared as-is, so it matches
                                // only in its uppercase form. A variant that matches none of the
                                // checks keeps the raw server string.
                                if (sfsData.ContainsKey("ringVariant"))
                                {
                                    _gameModel.ringVariant = sfsData.GetUtfString("ringVariant");
                                    if (_gameModel.ringVariant.ToUpper().Contains("HI/LO"))
                                    {
                                        _gameModel.ringVariant = "Hi/Lo";
                                    }
                                    else if (_gameModel.ringVariant.ToUpper().Contains(GlobalApp.Current.RING_OMAHA))
                                    {
                                        _gameModel.ringVariant = GlobalApp.Current.RING_OMAHA;
                                    }
                                    else if (_gameModel.ringVariant.ToUpper().Contains("HOLD'EM"))
                                    {
                                        _gameModel.ringVariant = GlobalApp.Current.RING_HOLDEM;
                                    }
                                    else if (_gameModel.ringVariant.ToUpper().Contains("CRAZY"))
                                    {
                                        _gameModel.ringVariant = "CP";
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors inside the task are logged here, so Wait returns normally and
                            // the outer catch sees only failures from reading roomName or from
                            // IsGameActive.
                            LogManager.WriteToFile(LogManager.LogTags.GAME_INFO, ex, "GetGameInfo");
                        }
                    }).Wait();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAME_INFO, ex, "GetGameInfo");
            }
        }
        /// <summary>
        /// Applies a bounty count change and refreshes the bounty display. There is no try/catch
        /// here, so any failure reaches the caller.
        /// </summary>
        public void OnBountyCountUpdate(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.BOUNTY, "OnBountyCountUpdate", "Updating GameModel.bountyCount", roomName);
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.BountyUpdate, null);
                GameApplication.Current.GameActivity.OnBountyUpdate(roomName);
            }
        }
        /// <summary>
        /// Replaces the table's Stats with the deserialized "stats" JSON, and logs any parse or
        /// lookup failure.
        /// </summary>
        public void OnUserStatsData(SFSObject sfsData)
        {
            try
            {
                string roomName = sfsData.GetUtfString("roomName");
                string stats = sfsData.GetUtfString("stats");
                if (IsGameActive(roomName))
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.Stats = JsonConvert.DeserializeObject<UserStatsEntity>(stats);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "OnUserStatsData");
            }
        }
        /// <summary>
        /// Applies blinds data to the model only; no screen refresh is triggered here.
        /// </summary>
        public void GetBlinds(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.BlindsResponse, null);
            }
        }
        /// <summary>
        /// Applies a game-start countdown and starts the timer display from the model's gameStart
        /// value. An exception in the task reaches the caller as an AggregateException from Wait.
        /// </summary>
        public void OnGameStartTime(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.GameStart, null);
                    GameApplication.Current.GameActivity.GameTimerExecute(GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.gameStart, roomName);
                }).Wait();
            }
        }
        /// <summary>
        /// Applies returned pot money and then refreshes the display of the returned amount.
        /// </summary>
        public void OnReturnPotMoney(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.ReturnPotMoney, null);
                    GameApplication.Current.GameActivity.PotMoneyReturnExecute(roomName);
                }).Wait();
            }
        }
        /// <summary>
        /// Unlike most handlers, this one does not check IsGameActive first. A failed lookup or
        /// update surfaces through Wait and is logged as a message only.
        /// </summary>
        public void OnSttWinner(SFSObject sfsData)
        {
            string roomName;
            try
            {
                roomName = sfsData.GetUtfString("roomName");
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.SttWinner, null);
                    GameApplication.Current.GameActivity.SttWinnerExecute(roomName);
                }).Wait();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(ex.Message);
            }
        }
        /// <summary>
        /// Runs on the caller's thread with no task, and logs any failure.
        /// </summary>
        public void OnSttLooser(SFSObject sfsData)
        {
            try
            {
                string roomName = sfsData.GetUtfString("roomName");
                GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.SttLooser, null);
                GameApplication.Current.GameActivity.SttLooserExecute(roomName);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(ex.Message);
            }

        }
        /// <summary>
        /// Marks the model as running a winner sequence, which GetGameInfo checks, and zeroes the
        /// turn timer and turn owner before it applies the winner info and shows the result.
        /// </summary>
        public void OnWinner(bool IsExecute, SFSObject sfsData)
        {
            string roomName;
            try
            {

                roomName = sfsData.GetUtfString("roomName");
                if (IsGameActive(roomName))
                {
                    using (GameModel gameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model)
                    {
                        gameModel.IsWinnerExecuting = true;
                        //Bcoz of server response issue force changig in winner response
                        gameModel.TurnTime = 0;
                        gameModel.CurrentTurnPlayerId = 0;

                        Task.Factory.StartNew(() =>
                        {
                            gameModel.UpdateGameModel(sfsData, SFSGameResponseTypes.WinnerInfo, null);
                            GameApplication.Current.GameActivity.WinnerExecute(roomName);
                        }).Wait();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(ex.Message);
            }
        }
        /// <summary>
        /// Applies the top-up result and notifies the screen through OnTopUpResponse, which is
        /// called both inside the task and after Wait returns.
        /// </summary>
        public void OnTopUpResponse(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.TopUpResponse, null);
                    GameApplication.Current.GameActivity.OnTopUpResponse(roomName);
                }).Wait();
                GameApplication.Current.GameActivity.OnTopUpResponse(roomName);
            }
        }
        /// <summary>
        /// Applies a player's away status and refreshes that player's display.
        /// </summary>
        public void OnPlayerAway(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.PlayerAway, null);
                    GameApplication.Current.GameActivity.PlayerAwayExecute(roomName);
                }).Wait();
            }
        }
        /// <summary>
        /// Handled on a background task that is not waited on, so the caller returns before the
        /// message is processed, and any error is logged inside the task.
        /// </summary>
        public void OnDealerMessage(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            Task.Run(() =>
            {
                try
                {
                    if (IsGameActive(roomName))
                    {
                        string[] DealerChat = sfsData.GetUtfStringArray("type");
                        // The "type" array holds a kind code at index 0 and the text at index 1.
                        // An array with fewer than two elements throws, and the outer catch logs
                        // it.
                        if (DealerChat != null && DealerChat[0] != null && DealerChat[1] != null)
                        {
                            GameModel gameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                            try
                            {
                                string Newmessage = DealerChat[1];
                                // On anonymous tables, the player's table name in the message is
                                // replaced with the account username before the message is stored
                                // or shown.
                                if (gameModel.roomInfo.isAnonynounsTable && gameModel.MyPlayerName != null)
                                {
                                    Newmessage = DealerChat[1].Replace(gameModel.MyPlayerName, GlobalApp.Current.Username);
                                }
                                // While the dealer pop-up is closed, only "DC" messages are kept
                                // by appending them to DealerMessage. While it is open, any
                                // message is shown at once. Other kinds that arrive while the
                                // pop-up is closed are only logged.
                                if (DealerChat[0].Equals("DC") && gameModel.IsDealerChatPopUpOpened == false)
                                {
                                    if (gameModel != null && gameModel.DealerMessage != null)
                                        gameModel.DealerMessage.AppendLine(Newmessage);
                                }
                                else if (gameModel.IsDealerChatPopUpOpened && GameApplication.Current.GameActivity != null) // If Dealer pop-up is openned
                                {
                                    GameApplication.Current.GameActivity.displayDealerChat(Newmessage, roomName);
                                }
                                LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, "OnDealerMessage " + GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.IsDealerChatPopUpOpened, DealerChat[1], roomName);
                            }
                            finally
                            {
                                if (gameModel != null) gameModel.Dispose();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, ex, "OnDealerMessage");
                }
            });
        }
        /// <summary>
        /// Passes an info message straight to the game screen; type defaults to an empty string.
        /// </summary>
        public void GameInfoMessageExecute(string roomName, string infoMessage, string type = "")
        {
            GameApplication.Current.GameActivity.GameMessageInfoExecute(infoMessage, roomName, type);
        }
        /// <summary>
        /// Removes the tourney lobby entry whose model has this room name, and does nothing if no
        /// entry matches.
        /// </summary>
        public void OnLeaveTounreyLobby(string roomName)
        {
            LogManager.WriteToFile(LogManager.LogTags.USER_EXIT_ROOM, "OnLeaveTounreyLobby", "Removing mtt lobby from OpenTourneyGames", roomName);

            if (GlobalApp.Current.OpenTourneyGames.Exists(a => a.Model.RoomName == roomName))
            {
                GlobalApp.Current.OpenTourneyGames.Remove(GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName));
                LogManager.WriteToFile("Remove roomname from open tourneygames " + roomName + "# count" + GlobalApp.Current.OpenTourneyGames.Count);
            }

        }
        /// <summary>
        /// When a game screen exists, it handles the exit itself. Otherwise the table's timers are
        /// disposed before the table is removed from OpenGames, so no timer keeps running for a
        /// removed table.
        /// </summary>
        public void OnLeaveRoomRequest(string roomName)
        {
            if (GameApplication.Current.GameActivity != null)
            {
                GameApplication.Current.GameActivity.RoomExitExecute(roomName);
            }
            else if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var tableview = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName);
                tableview.model.DisposeAllTimers();
                GlobalApp.Current.OpenGames.Remove(tableview);
            }
        }
        /// <summary>
        /// Takes the room name as an argument instead of from the payload, and applies it with the
        /// ViptToRealEntity response type.
        /// </summary>
        public void OnRealToVip(string roomName, SFSObject sfsData)
        {
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.ViptToRealEntity, null);
                    GameApplication.Current.GameActivity.OnVipToRealConvertExecute(roomName);
                }).Wait();
            }
        }
        /// <summary>
        /// Applies an all-in response and then refreshes the all-in display.
        /// </summary>
        public void OnAllInResponse(bool IsExecute, SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.AllIn, null);
                    GameApplication.Current.GameActivity.OnAllin(roomName);
                }).Wait();
            }
        }
        /// <summary>
        /// The wait-list position is read before the active check and stored directly in
        /// WaitListCount, without going through UpdateGameModel.
        /// </summary>
        public void OnWaitListUpdate(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
            int WaitListNumber = sfsData.GetInt("waitlistStatus");
            if (IsGameActive(roomName))
            {
                Task.Factory.StartNew(() =>
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.WaitListCount = WaitListNumber;
                    GameApplication.Current.GameActivity.WaitListUpdateExecute(roomName);
                }).Wait();
            }
        }
        /// <summary>
        /// Runs without a task. The server-time difference is divided by 1000 and compared with
        /// duration. For example, a difference of 2500 gives 2.5, so a duration of 3 shows the muck
        /// and a duration of 2 drops it. An empty timestamp counts as 0, so any positive duration
        /// passes, and a duration of 0 never does.
        /// </summary>
        public void OnMuckResponse(SFSObject sfsData, string timestampdiffMuck, int duration)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                double differenceTimeMuck = ((!string.IsNullOrEmpty(timestampdiffMuck) ? Utility.DifferenceServerTimeNTimestamp(timestampdiffMuck) : 0) / 1000d);
                if (duration > differenceTimeMuck)
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.Muck, null);
                    GameApplication.Current.GameActivity.OnMuckTeaseResponse(roomName);
                }
            }
        }
        /// <summary>
        /// Uses the same age check as OnMuckResponse, applies the payload as Tease, and then shares
        /// the muck/tease screen refresh.
        /// </summary>
        public void OnTeaseResponse(SFSObject sfsData, string timestampdiffTease, int duration)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                double differenceTimeTease = ((!string.IsNullOrEmpty(timestampdiffTease) ? Utility.DifferenceServerTimeNTimestamp(timestampdiffTease) : 0) / 1000d);
                if (duration > differenceTimeTease)
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.Tease, null);
                    GameApplication.Current.GameActivity.OnMuckTeaseResponse(roomName);
                }
            }
        }
        /// <summary>
        /// Uses the same age check as the muck and tease handlers, applies the payload as Rabbit,
        /// and then uses the same OnMuckTeaseResponse refresh.
        /// </summary>
        public void OnRabbitResponse(SFSObject sfsData, string timestampdiffTease, int duration)
        {
            string roomName = sfsData.GetUtfString("roomName");
            if (IsGameActive(roomName))
            {
                double differenceTimeTease = ((!string.IsNullOrEmpty(timestampdiffTease) ? Utility.DifferenceServerTimeNTimestamp(timestampdiffTease) : 0) / 1000d);
                if (duration > differenceTimeTease)
                {
                    GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.Rabbit, null);
                    GameApplication.Current.GameActivity.OnMuckTeaseResponse(roomName);
                }
            }
        }



    }
}
