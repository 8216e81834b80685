/*
 * Singleton lobby coordinator for an Android poker client. It fetches and flattens room lists,
 * keeps auto-buy flags and hand-challenge progress in step with the open tables, and routes
 * SmartFox login, logout and room-join responses to whichever activity is showing. Most shared
 * state lives on GlobalApp.Current (OpenGames, AutoBuyConfigs, handChallengeStatus,
 * NodeSessionId), and these methods read and rewrite it from REST callbacks, background tasks and
 * the UI thread. SmartFox requests are posted from Task.Run and return at once, while UI work goes
 * through RunOnUiThread or activity methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Sfs2X.Entities.Variables;
using Sfs2X.Entities.Data;

namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {
        /// <summary>
        /// Backing field for Current; it is created on first access and then shared by every
        /// caller.
        /// </summary>
        private static LobbyController current;
        public CancellationTokenSource tokenSource = null;
        public readonly int BufferSize = 4096;
        CustomBetPreFlop customBetPreFlop = new CustomBetPreFlop();
        CustomBetPostFlop customBetPostFlop = new CustomBetPostFlop();
        Dictionary<int, double> Max = new Dictionary<int, double>();
        Dictionary<int, double> Min = new Dictionary<int, double>();
        Dictionary<int, double> Pot = new Dictionary<int, double>();
        Dictionary<int, double> PotPercenatge = new Dictionary<int, double>();
        Dictionary<int, double> BB = new Dictionary<int, double>();
        Dictionary<int, double> SB = new Dictionary<int, double>();
        Dictionary<int, double> customPotPercenatgeEnabled = new Dictionary<int, double>();

        /// <summary>
        /// Private, so the only instance is the one handed out by Current.
        /// </summary>
        private LobbyController()
        {
        }

        /// <summary>
        /// Lazily creates the controller on the first read; later reads return the same object.
        /// </summary>
        public static LobbyController Current
        {
            get
            {
                if (current == null)
                {
                    current = new LobbyController();
                }
                return current;
            }
        }

        /// <summary>
        /// Shows the challenge congratulation popup on the UI thread. Nothing happens if
        /// MainActivity is null or already destroyed. Any popup held in buyInFormPopUps is closed
        /// first, so the field references only the newest one. The new popup's CloseAction routes
        /// back through BuyInFormPopUpsClose to release it. Failures are logged rather than thrown,
        /// because the lambda runs outside any caller's try block.
        /// </summary>
        internal void OnChallangesCongrates(string output, bool isMoney, string handChallengeMsg = null)
        {
            GameApplication.Current.MainActivity?.RunOnUiThread(() =>
            {
                try
                {
                    if (!GameApplication.Current.MainActivity.IsDestroyed)
                    {
                        // Closing first keeps an older popup from staying on screen after its
                        // reference is overwritten below.
                        GameApplication.Current.MainActivity.BuyInFormPopUpsClose();
                        GameApplication.Current.MainActivity.buyInFormPopUps = new Popups.CommonPopupWindow(GameApplication.Current.MainActivity, output, isMoney, handChallengeMsg);
                        GameApplication.Current.MainActivity.buyInFormPopUps.CloseAction += () => { GameApplication.Current.MainActivity.BuyInFormPopUpsClose(); };
                        // Anchored to the window's decor view and centred, so it shows over the
                        // whole activity whatever screen is in front.
                        GameApplication.Current.MainActivity.buyInFormPopUps.ShowAtLocation(GameApplication.Current.MainActivity.Window.DecorView, GravityFlags.Center, 0, 0);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetAsyncPageInfo");
                }
            });
        }

        /// <summary>
        /// Claims a pending hand-challenge win. The stored value holds three '#'-separated parts:
        /// league id, big blind text and game variant. For example, "17#0.5#NLH" gives leagueId
        /// "17", bb "0.5" and gv "NLH". The claim goes out only when no open table matches both
        /// that big blind and that variant. The pending value is cleared before the request, so a
        /// repeated call cannot claim twice. On code 200 the server's claim and challenge messages
        /// are shown as a money popup; failures are dropped silently.
        /// </summary>
        internal void ShowHandchallengeWinPopUp()
        {
            if (!string.IsNullOrEmpty(GlobalApp.Current.HandChallengeWinLeagueIdRoom))
            {
                var arr = GlobalApp.Current.HandChallengeWinLeagueIdRoom.Split('#');
                var leagueId = arr[0];
                var bb = arr[1];
                var gv = arr[2];
                // The big blind is compared as the text form of bigBlindDecimal, so it matches
                // only when that text is identical to the stored part. The variant comparison is
                // case-sensitive.
                if (GlobalApp.Current.OpenGames == null || GlobalApp.Current.OpenGames.Count == 0 || (GlobalApp.Current.OpenGames.Count > 0 && !GlobalApp.Current.OpenGames.Any(g => g.model.roomInfo.bigBlindDecimal.ToString().Equals(bb) && g.model.roomInfo.ringVariant.Equals(gv))))
                {
                    GlobalApp.Current.HandChallengeWinLeagueIdRoom = string.Empty;
                    GameController.Current.HandChallengeClaimApi(leagueId, (res) =>
                    {
                        if (res.code == 200)
                        {
                            OnChallangesCongrates(res.data.claimMessage, true, res.data.challengeMessage);

                        }
                    }, (res, error) =>
                    {

                    });
                }



            }
        }




        /// <summary>
        /// Loads the lobby room list and hands it to getListAction together with the isUIAssistance
        /// flag. Ring-list URLs pass the server's configs through unchanged; any other URL is
        /// expanded into one row per table by GenerateListViewList. A non-200 code, null or empty
        /// data, or a transport error each yield an empty list, so callers never receive null from
        /// this method. Auto-buy flags are refreshed from the raw configs after a successful list
        /// is delivered.
        /// </summary>
        public void Roomlist(bool isUIAssistance, Action<List<Game>, bool> getListAction, string url)
        {
            PokerListModel pokerListModel = new PokerListModel();
            ApiCallParameters apiCallParameters = new ApiCallParameters
            {
                Url = url,
                ApiName = "POKERLIST",
            };
            TokenHandler.Current.MakeGetCallJson<PokerListModel>(pokerListModel, apiCallParameters, (obj) =>
            {
                if (obj.code == 200 && obj.data != null && obj.data.Count > 0)
                {
                    // Matched by substring, so any URL containing this path, with or without a
                    // query string, takes the unflattened branch.
                    if (url.Contains("api/v1/game/ringList"))
                    {
                        getListAction(obj.data, isUIAssistance);
                    }
                    else
                    {
                        getListAction(GenerateListViewList(obj.data), isUIAssistance);
                    }
                    // Runs on the unflattened configs, so auto-buy ids come from the config level
                    // whichever branch delivered the list.
                    CheckAutoBuyConfig(obj.data);

                }
                else
                {
                    getListAction(new List<Game>(), isUIAssistance);

                }

            }, (obj, error) =>
            {
                getListAction(new List<Game>(), isUIAssistance);
            }, "Roomlist");
        }

        /// <summary>
        /// Records every config the server marks auto_buyin in the app-wide AutoBuyConfigs set,
        /// then flags matching open tables to show the auto-buy option. Does nothing when
        /// NoAutoBuyPopUp is set. The set persists across refreshes and this method only adds to
        /// it. Duplicates are absorbed by the HashSet and no id is removed here, so a config seen
        /// once stays in the set.
        /// </summary>
        public void CheckAutoBuyConfig(List<Game> obj)
        {
            if (!GameController.Current.NoAutoBuyPopUp)
            {
                //first time app opening or even killed and again fresh app opening.
                if (GlobalApp.Current.AutoBuyConfigs == null)
                {
                    GlobalApp.Current.AutoBuyConfigs = new HashSet<int>();
                }


                //currently loaded configs from api refresh or auto refresh
                var autoBuyConfigs = obj.Where(x => x != null && x.auto_buyin == true).ToList();
                if (autoBuyConfigs != null && autoBuyConfigs.Count > 0)
                {
                    foreach (Game game in autoBuyConfigs)
                    {
                        GlobalApp.Current.AutoBuyConfigs.Add(game.Id);
                    }
                }


                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                {
                    foreach (int configid in GlobalApp.Current.AutoBuyConfigs)
                    {
                        // Config ids are compared as strings against GameConfigId; for example, id
                        // 5 matches "5" but not "05".
                        if (GlobalApp.Current.OpenGames.Exists(a => a.GameConfigId == configid.ToString()))
                        {
                            // Only the first open game with that config id is flagged. With two
                            // tables of config 5 open, the second keeps its previous ShowAutoBuy
                            // value.
                            var gameViewToFind = GlobalApp.Current.OpenGames.Where(a => a.GameConfigId == configid.ToString()).First();
                            gameViewToFind.model.ShowAutoBuy = true;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Flattens config entries into lobby rows. A config with tables produces one row per
        /// table: the config's shared fields are copied, and roomname, avgStack, UserCount,
        /// twinners and Status come from the table, so three tables give three rows with the same
        /// Id. A config without tables becomes a single row only when antiBumHunting is set;
        /// otherwise it is dropped. Null configs are skipped and input order is kept.
        /// </summary>
        private List<Game> GenerateListViewList(List<MonoPoker.Priridor.entities.Game> games)
        {
            List<MonoPoker.Priridor.entities.Game> currentList = new List<MonoPoker.Priridor.entities.Game>();

            foreach (var item in games)
            {
                if (item != null)
                {
                    if (item.table != null && item.table.Count != 0)
                    {
                        foreach (var te in item.table)
                        {
                            var tempGame = new MonoPoker.Priridor.entities.Game();

                            tempGame.roomname = te.Id;
                            tempGame.Remarks = item.Remarks;
                            // The table's average stack is stored as text in the row.
                            tempGame.avgStack = te.avgStack.ToString();

                            tempGame.UserCount = te.UserCount;
                            tempGame.twinners = te.twinners;
                            tempGame.Status = te.Status;
                            tempGame.BettingRule = item.BettingRule;
                            tempGame.Blinds = item.Blinds;
                            tempGame.Fee = item.Fee;
                            tempGame.GameType = item.GameType;
                            tempGame.Id = item.Id;
                            tempGame.IsZoom = item.IsZoom;
                            tempGame.MaxPlayers = item.MaxPlayers;
                            tempGame.Prize = item.Prize;
                            tempGame.RankId = item.RankId;
                            tempGame.RingVariant = item.RingVariant;
                            tempGame.Type = item.Type;
                            tempGame.roomname = te.Id;
                            tempGame.IS_ANONYNOUMS_TABLE = item.IS_ANONYNOUMS_TABLE;
                            tempGame.isMR = item.isMR;
                            tempGame.JACKPOT_ID = item.JACKPOT_ID;
                            tempGame.rv = item.rv;
                            tempGame.winners = item.winners;
                            tempGame.PrizeType = item.PrizeType;
                            tempGame.btime = item.btime;
                            tempGame.bTypeId = item.bTypeId;
                            tempGame.isVipMtt = item.isVipMtt;
                            tempGame.auto_buyin = item.auto_buyin;
                            tempGame.buyInText = item.buyInText;
                            tempGame.buyInArr = item.buyInArr;

                            currentList.Add(tempGame);
                        }
                    }
                    else
                    {
                        // Configs with no tables and no anti-bum-hunting flag get no row, so they
                        // never appear in the flattened lobby.
                        if (item.antiBumHunting)
                        {
                            var tempGame = new MonoPoker.Priridor.entities.Game();
                            tempGame.Remarks = item.Remarks;
                            tempGame.avgStack = item.avgStack;
                            tempGame.BettingRule = item.BettingRule;
                            tempGame.Blinds = item.Blinds;
                            tempGame.Fee = item.Fee;
                            tempGame.GameType = item.GameType;
                            tempGame.Id = item.Id;
                            tempGame.IsZoom = item.IsZoom;
                            tempGame.MaxPlayers = item.MaxPlayers;
                            tempGame.Prize = item.Prize;
                            tempGame.RankId = item.RankId;
                            tempGame.RingVariant = item.RingVariant;
                            tempGame.Type = item.Type;
                            tempGame.UserCount = item.totalUserCount;
                            // With no table id available, the config id in text form serves as the
                            // room name, and totalUserCount stands in for the per-table count.
                            tempGame.roomname = item.Id.ToString();
                            tempGame.IS_ANONYNOUMS_TABLE = item.IS_ANONYNOUMS_TABLE;
                            tempGame.isMR = item.isMR;
                            tempGame.JACKPOT_ID = item.JACKPOT_ID;
                            tempGame.rv = item.rv;
                            tempGame.winners = item.winners;
                            tempGame.twinners = item.twinners;
                            tempGame.PrizeType = item.PrizeType;
                            tempGame.btime = item.btime;
                            tempGame.bTypeId = item.bTypeId;
                            tempGame.Status = item.Status;
                            tempGame.isVipMtt = item.isVipMtt;
                            tempGame.antiBumHunting = item.antiBumHunting;
                            tempGame.buyInText = item.buyInText;
                            tempGame.buyInArr = item.buyInArr;

                            currentList.Add(tempGame);
                        }

                    }
                }
            }
            return currentList;
        }





        //To login to the sfs server.
        public void LoginToSfsServer(string sessionid)
        {
            // The session id is stored in NodeSessionId before either branch runs;
            // HandChallengeApi later sends it as its token header. When no SmartFox client exists
            // or it is disconnected, a fresh connection is started; otherwise the user is logged
            // in on the existing connection. Exceptions are logged and swallowed.
            try
            {
                var sfsComm = SFSComm.Instance;
                if (sfsComm.smartfox == null || !sfsComm.smartfox.IsConnected)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN, "LoginToSfsServer", "smartfox is null", "LOGIN");
                }
                GlobalApp.Current.NodeSessionId = sessionid;
                if (sfsComm.smartfox == null || !sfsComm.smartfox.IsConnected)
                {
                    //Connect to sfs server
                    sfsComm.ConnectToSfsServer();
                }
                else
                {
                    //Login to sfsServer
                    sfsComm.LoginUser();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "LoginToSfsServer");
            }

        }

        /// <summary>
        /// Queries the player's enrollment status for hand-challenge contests and applies the reply
        /// to the open tables. Optional body fields are omitted rather than sent empty: configId
        /// when config is -1, tableId when roomName is empty, gameVariant when empty, and bigBlind
        /// when 0. On a 200 reply with data, a change of league id resets hand counts on every open
        /// game, the reply is stored unless its ues is -1, and the matching table receives the
        /// current count.
        /// </summary>
        public void HandChallengeApi(Action action, string roomName, string gameVariant, double bigBlind, int config = -1)
        {
            var param = new Dictionary<string, object>();

            var internalId = GlobalApp.Current.GetMyPlayerId;
            // A player id of -1 falls back to UserId.
            param.Add("userId", internalId == -1 ? GlobalApp.Current.UserId : internalId);
            param.Add("clientName", GlobalApp.Current.ApplicationKey);
            if (config != -1)
            {
                param.Add("configId", config);
            }
            int tableId = 0;
            if (!string.IsNullOrEmpty(roomName))
            {
                // The table id is the second '#'-separated part of the room name; "ring#42#x"
                // gives 42. A non-numeric part leaves tableId at 0, and that 0 is still sent.
                int.TryParse(roomName.Split('#')[1], out tableId);
                param.Add("tableId", tableId);
            }
            if (!string.IsNullOrEmpty(gameVariant))
            {
                param.Add("gameVariant", gameVariant);
            }
            // A bigBlind of exactly 0 is treated as not given and left out of the body.
            if (bigBlind != 0)
            {
                param.Add("bigBlind", bigBlind);
            }
            param.Add("userName", GlobalApp.Current.Username);

            #region New Api
            ApiCallParameters apiCallParameters = new ApiCallParameters
            {
                Url = $"{GlobalApp.Current.NodeAPI}api/v1/gamification/lobby/contests/enrollStatus",
                ApiName = "GAMEAREA",
                Timeoutsec = Constant.apiTimeOut,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token",
                ContentKeyValues = param
            };
            LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, "HandChallengeApi", "Api calling tableId:" + tableId, "LOBBYCONTROLLER");
            TokenHandler.Current.MakePostCallJson(new HandChallengeStatus(),
                                                  apiCallParameters, (res) =>
                                                  {
                                                      try
                                                      {
                                                          if (res != null && res.code == 200 && res.data != null)
                                                          {
                                                              // Compared against the previously stored status
                                                              // before it is overwritten below. A different league
                                                              // id means the earlier per-table hand counts belong
                                                              // to another challenge, so all open games are reset.
                                                              // With no previous status, nothing is reset.
                                                              if (GlobalApp.Current.handChallengeStatus != null &&
                                                                   GlobalApp.Current.handChallengeStatus.ldata.lid != res.data.ldata.lid)
                                                              {
                                                                  //we've new handchallenge

                                                                  foreach (var item in GlobalApp.Current.OpenGames)
                                                                  {
                                                                      item?.model?.ResetHandCountData();
                                                                  }
                                                              }

                                                              // A ues of -1 clears the stored status, which also
                                                              // skips the table update that follows.
                                                              if (res != null && res.data != null && res.data.ues != -1)
                                                              {
                                                                  GlobalApp.Current.handChallengeStatus = res.data;
                                                              }
                                                              else
                                                              {
                                                                  GlobalApp.Current.handChallengeStatus = null;
                                                              }



                                                              if (GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.tableData != null&& GlobalApp.Current.handChallengeStatus.ldata != null
                                                              &&!string.IsNullOrEmpty(GlobalApp.Current.handChallengeStatus.tableData.tid)
                                                              && !string.IsNullOrEmpty(GlobalApp.Current.handChallengeStatus.ldata.gv))
                                                              {
                                                                  // Tables are matched by the tid as a whole number within
                                                                  // the room name, so tid 1 does not match a room named
                                                                  // with 12; the first such open game receives the count.
                                                                  var tidPattern = "(?<!\\d)" + Regex.Escape(GlobalApp.Current.handChallengeStatus.tableData.tid) + "(?!\\d)";
                                                                  if (GlobalApp.Current.OpenGames.Exists(a=>Regex.IsMatch(a.RoomName, tidPattern)))
                                                                  {
                                                                      var gameview = GlobalApp.Current.OpenGames.Find(a => Regex.IsMatch(a.RoomName, tidPattern));
                                                                        // The league big blind arrives as text and is parsed
                                                                        // as a decimal; an unreadable value
                                                                        // becomes 0 and then matches only a table whose big
                                                                        // blind is 0.
                                                                        decimal.TryParse(GlobalApp.Current.handChallengeStatus.ldata.bb, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal ldatabb);
                                                                        // The table must also agree on big blind, converted
                                                                        // to decimal, and on game variant, compared
                                                                        // case-sensitively. Only then is it marked
                                                                        // challengeable and given the server's count.
                                                                        if (gameview != null&&Convert.ToDecimal(gameview.model.roomInfo.bigBlindDecimal)== ldatabb &&gameview.model.roomInfo.ringVariant.Equals( GlobalApp.Current.handChallengeStatus.ldata.gv))
                                                                      {
                                                                          LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, "HandChallengeApi", "updating hand count:" + GlobalApp.Current.handChallengeStatus.tableData.count, GlobalApp.Current.handChallengeStatus.tableData.tid);
                                                                          gameview.model.IsHandChallengable = true;
                                                                          gameview.model.HandChallengeCount = GlobalApp.Current.handChallengeStatus.tableData.count;
                                                                      }
                                                                  }
                                                              }

                                                              // Reached only on a 200 reply with data and when
                                                              // nothing above threw; other replies never run
                                                              // action.
                                                              action?.Invoke();

                                                          }
                                                      }
                                                      catch (Exception ex)
                                                      {
                                                          // Only the exception message is logged, and action
                                                          // is not run when the exception occurs before it.
                                                          LogManager.WriteToFile(LogManager.LogTags.LOBBY, "HandChallengeApi", "", ex.Message);
                                                      }
                                                  }, (res, error) =>
                                                  {
                                                      // Clearing on failure keeps a stale status from
                                                      // driving the league comparison or hand-count
                                                      // updates on a later reply.
                                                      GlobalApp.Current.handChallengeStatus = null;
                                                      LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "HandChallengeApi error:", "", error);
                                                  },
                                       "HandChallengeApi");
            #endregion
        }

        // triggered by onloginsucesses of sfs login
        public void OnLoginResponse(bool isLoggedIn, string responseMessage, bool isReconnecting)
        {
            // Ignored while a game view is showing. Otherwise the result goes to the login
            // activity when it is in front, and to the main activity in every other case. The main
            // activity is also told whether it is itself the foreground activity.
            if (!GlobalApp.Current.IsGameView)
            {
                if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOGIN_ACTIVITY)
                {
                    GameApplication.Current.LoginActivity.LoginSuccessfullCallBack(isLoggedIn);
                }
                else
                {
                    GameApplication.Current.MainActivity.LoginSuccessfullCallBack(isLoggedIn, responseMessage, isReconnecting, GlobalApp.Current.ForegroundActivity == CurrentActivity.MAIN_ACTIVITY);
                }
            }
        }

        /// <summary>
        /// Notifies the main activity first, then posts the logout to the node API with the given
        /// session id as token. The server's reply and any error are ignored, so the UI outcome
        /// does not depend on this request.
        /// </summary>
        public void OnLogoutResponse(bool isloggedOut, string responseMessage, string sessionid)
        {
            GameApplication.Current.MainActivity.LogOutResponse(isloggedOut, responseMessage);
            ApiCallParameters apiCallParameters = new ApiCallParameters
            {
                Url = $"{GlobalApp.Current.NodeAPI}api/v1/user/logout",
                TokenKey = "token",
                CustomHeader = new KeyValuePair<string, object>("token", (object)sessionid),
                ApiName = "LOBBY",
                ContentKeyValues = new Dictionary<string, object>()
            };
            TokenHandler.Current.MakePostCallForm(new Dictionary<string, object>(), apiCallParameters, (obj) =>
            {

            }, (obj, error) =>
            {

            }, "OnLogoutResponse");
        }

        /// <summary>
        /// Requests account information over SmartFox on a worker thread and returns at once.
        /// chiptype and roomName default to empty strings and are sent as given. Without a SmartFox
        /// client the request is silently skipped after the log line; exceptions are logged.
        /// </summary>
        public void GetAccountInfo(string chiptype = "", string roomName = "")
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject sfsData = new SFSObject();
                    sfsData.PutUtfString("chipType", chiptype);
                    sfsData.PutUtfString("roomName", roomName);
                    LogManager.WriteToFile(LogManager.LogTags.ACCOUNTINFO, "game.account", "Getting account information", "LOBBY");
                    if (GlobalApp.Current.sfsclient != null && GlobalApp.Current.sfsclient.smartfox != null)
                    {
                        SFSComm.Instance.SendSFSCommand("game.account", sfsData);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ACCOUNTINFO, ex, "GetAccountInfo");
                }
            });

        }

        /// <summary>
        /// Sends a chip reload request tagged with the device id on a worker thread and returns at
        /// once. It is skipped when no SmartFox client exists, and exceptions are logged under the
        /// VIP tag.
        /// </summary>
        public void ClaimChipsRequest()
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject sfsData = new SFSObject();
                    sfsData.PutUtfString("deviceId", GlobalApp.Current.DeviceId);
                    if (GlobalApp.Current.sfsclient != null && GlobalApp.Current.sfsclient.smartfox != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, "game.reloadchips", "Sending claim chip request for deviceID:" + GlobalApp.Current.DeviceId, "LobbyController");
                        SFSComm.Instance.SendSFSCommand("game.reloadchips", sfsData);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.VIP, ex, "ClaimChipsRequest");
                }
            });

        }

        /// <summary>
        /// Sends a real-to-VIP chip conversion on a worker thread, returning before it is sent. The
        /// amount is rounded to two decimals first, so 10.456 is sent as 10.46, while the log line
        /// shows the value as passed in.
        /// </summary>
        public void ConvertRealToVipChips(double Amount, int configId, bool inGameConversion)
        {
            Task.Run(() =>
            {
                ISFSObject sfsData = new SFSObject();
                sfsData.PutDouble("chips", Math.Round(Amount, 2));
                sfsData.PutInt("configId", configId);
                sfsData.PutBool("inGameConversion", inGameConversion);
                LogManager.WriteToFile(LogManager.LogTags.CHIPCONVERSION, "vip.toVIP", "Sending chip convert request for amount " + Amount.ToString(), "LobbyController");
                SFSComm.Instance.SendSFSCommand("vip.toVIP", sfsData);
            });
        }


        /// <summary>
        /// Handles the server's room-join reply. While the multi-room popup is showing, replies for
        /// rooms whose name contains "MTT" are ignored. A room already in OpenGames is treated as a
        /// rejoin: its model is refreshed and the client is announced ready again. For a new room,
        /// its config's open tab is removed. The join is refused with a warning when the open-room
        /// count equals RoomJoinLimit, unless it is the pending table-merge room. Otherwise a
        /// GameModel is added to OpenGames before the game screen opens it.
        /// </summary>
        public void OnRoomJoinResponse(SFSObject sfsData)
        {
            string roomName;
            try
            {
                roomName = sfsData.GetUtfString("roomName");
                // Uppercasing makes the check case-insensitive, so "mtt_12" is caught as well.
                if (!GlobalApp.Current.IsmultiRoomPopUpShow || !roomName.ToUpper().Contains("MTT"))
                {
                    if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "OnRoomJoinResponse", "Room already joined", roomName);
                        var CurrentViewModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                        CurrentViewModel.UpdateGameModel(sfsData, SFSGameResponseTypes.RoomInfo);
                        // Runs off the calling thread. The ready call, the two flags and the
                        // restore of other joined rooms happen in that order in the background.
                        Task.Factory.StartNew(() =>
                        {
                            GameController.Current.ClientReady(roomName, true, false);
                            CurrentViewModel.IsClientReady = true;
                            CurrentViewModel.IsJoinedFromReconnection = true;
                            SFSComm.Instance.RestoreJoinedRooms();
                        });

                    }
                    else
                    {
                        SFSComm.Instance.ExitRoomForMultiRoomJoin();
                        LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "OnRoomJoinResponse", "Room not found in OpenGames()", roomName);
                        // The config id is read from the joined room's "configId" variable on the
                        // SmartFox client.
                        int configid = Convert.ToInt32(((SFSRoomVariable)GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName).GetVariable("configId")).GetIntValue());

                        if (GlobalApp.Current != null && GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0)
                        {
                            var cg = GlobalApp.Current.OpenGameTabs.Find(a => a.Configid == configid);
                            // The tab with that config id is removed. If none matches, Remove
                            // receives null and the list is left unchanged.
                            GlobalApp.Current.OpenGameTabs.Remove(cg);
                        }
                        var totalOpenRooms = Utility.CountTotalOpenRooms();
                        // Equality with the limit triggers the refusal, and the room named in
                        // tableMergeRoomName is exempt so a table merge can still open. For
                        // example, with RoomJoinLimit 4 and a count of 4, the room is refused
                        // unless it is the merge target.
                        if (GlobalApp.Current != null && totalOpenRooms == GlobalApp.Current.RoomJoinLimit && !GlobalApp.Current.tableMergeRoomName.Equals(roomName))
                        {
                            if (GlobalApp.Current.IsGameView == false)
                                GameApplication.Current.MainActivity.ShowMaxRoomJoinExitMsg(roomName);
                            else if (GameApplication.Current.GameActivity != null)
                                GameApplication.Current.GameActivity.ShowExitRoomWarning(roomName);
                            // Sends ClientReady with false for the refused room after the warning
                            // is shown.
                            GameController.Current.ClientReady(roomName, false, false);
                        }
                        else
                        {
                            LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "OnRoomJoinResponse", "Adding new gamemodel in OpenGames", roomName);
                            // The merge exemption is used once; clearing it means the next join is
                            // counted against the limit normally.
                            GlobalApp.Current.tableMergeRoomName = string.Empty;
                            // Wait() blocks until the model is in OpenGames, so the
                            // InitiateNewGame call and the Any check below find the new room.
                            Task.Factory.StartNew(() =>
                            {
                                var gameModel = new GameModel();
                                {
                                    gameModel.UpdateGameModel(sfsData, SFSGameResponseTypes.RoomInfo);
                                    gameModel.RoomName = roomName;

                                    gameModel.gameConfigID = Convert.ToInt32(((SFSRoomVariable)GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName).GetVariable("configId")).GetIntValue());
                                    // Rooms whose config was recorded by CheckAutoBuyConfig show
                                    // the auto-buy option from the start.
                                    if (GlobalApp.Current.AutoBuyConfigs != null && GlobalApp.Current.AutoBuyConfigs.Contains(gameModel.gameConfigID))
                                    {
                                        gameModel.ShowAutoBuy = true;
                                    }
                                    GameViews gameView = new GameViews() { model = gameModel, RoomName = roomName, GameConfigId = gameModel.GetConfigId().ToString() };
                                    // The room type is compared after trimming whitespace, so "
                                    // MTT " also marks a new tournament room.
                                    if (gameModel.roomInfo.gameType.Trim() == "MTT")
                                    {
                                        gameModel.isNewMTTRoomOpened = true;
                                    }
                                    GlobalApp.Current.OpenGames.Add(gameView);
                                }

                            }).Wait();
                            // Records whether the game area was already showing when this room was
                            // added.
                            GlobalApp.Current.isGameAreaOpenedAlready = GlobalApp.Current.IsGameView;
                            if (GlobalApp.Current.IsGameView == false)
                            {
                                GameApplication.Current.MainActivity.InitiateNewGame(roomName);
                            }
                            else
                            {
                                // When the cashier is in front, the player is not moved into the
                                // game; the main activity shows a tournament-start message
                                // instead.
                                if (GlobalApp.Current.ForegroundActivity == CurrentActivity.CASHIER_ACTIVITY)
                                {
                                    if (GlobalApp.Current.OpenGames.Any(a => a.RoomName == roomName))
                                    {
                                        GameApplication.Current.MainActivity.ShowTourneyStartMsg();
                                    }
                                }
                                else
                                    GameApplication.Current.GameActivity.InitiateNewGame(roomName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnRoomJoinResponse");
            }
        }
    }
}
