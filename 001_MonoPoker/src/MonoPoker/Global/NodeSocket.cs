/*
 * Keeps one shared Socket.IO client connection to the Node server and turns its pushed events into
 * app state changes and controller calls. initSocket tears down any earlier socket, then builds
 * the auth query, cookie and headers. It creates the client with auto-connect off, attaches every
 * handler through initNodeListners, and only then connects. Most handlers read the payload's text
 * form, sometimes deserialize it with Json.NET, and forward it to GameController, LobbyController
 * or the cashier activity, or they set flags on GlobalApp.Current. close removes the same event
 * names before closing, and a separate HTTP POST to the same base URL fetches promotion data when
 * a room is joined.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using MonoPoker.Controllers;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.poker;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using System.Collections.Immutable;
using Quobject.SocketIoClientDotNet.Client;
using Android.Content;
using Android.App;
using Newtonsoft.Json.Linq;

namespace MonoPoker.Global
{

    /// <summary>
    /// Handlers return nothing; their only outputs are writes to GlobalApp.Current, calls into
    /// controller singletons and the NodeSocketEvent callback.
    /// </summary>
    public sealed class NodeSocket
    {

        /// <summary>
        /// Created lazily by Instance the first time it is read and never replaced afterwards.
        /// </summary>
        private static NodeSocket instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Replaced on each initSocket call and set to null by close(), so null here means no
        /// client object exists.
        /// </summary>
        public Socket socket;
        /// <summary>
        /// Application context captured once when the singleton is built; showTransactionStatus
        /// uses it to post notifications.
        /// </summary>
        Context context = global::Android.App.Application.Context;
        /// <summary>
        /// External subscribers attach here; in this class only KYC_STATUS payloads are passed
        /// through it.
        /// </summary>
        public Action<object> NodeSocketEvent;
        /// <summary>
        /// Reset to zero by initSocket and raised by onReconnecting; the value is only written to
        /// the log.
        /// </summary>
        private int currentReconnectionAttempts;
        public static NodeSocket Instance
        {
            get
            {
                // Holding the lock across the null check and the assignment stops two threads from
                // each building their own instance.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new NodeSocket();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Private so that every caller shares the one object returned by Instance.
        /// </summary>
        private NodeSocket()
        {

        }



        /// <summary>
        /// May be called repeatedly, and each call starts from a fresh client. Exceptions are
        /// logged and not rethrown, so a caller can only see failure through IsNodeConnected
        /// staying false.
        /// </summary>
        public void initSocket()
        {
            try
            {
                // Resetting the counter makes the logged attempt numbers count from 1 for each new
                // connection.
                currentReconnectionAttempts = 0;
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "NODE_SOCKET Player Id:", GlobalApp.Current.GetMyPlayerId.ToString() + "disconnection:" + GlobalApp.Current.IsReconnecting.ToString().ToLower(), "");

                if (socket != null)
                {
                    // For handle node server restart issue
                    socket.Close();
                }

                // Clear old event listeners
                close();

                // The session token goes in a cookie named "token" and also in the auth query
                // below.
                Dictionary<string, string> cookie = new Dictionary<string, string>();
                cookie.Add("token", GlobalApp.Current.NodeSessionId);

                // The auth value is JSON built by string concatenation. The reconnect flag is
                // lowercased because bool.ToString gives "True" or "False", which are not JSON
                // literals. For player 42 who is not reconnecting, it reads {
                // "id":"42",...,"disconnection":false }.
                string queryString = "auth={ \"id\":\"" + GlobalApp.Current.GetMyPlayerId.ToString() + "\",\"token\":\"" + GlobalApp.Current.NodeSessionId + "\",\"name\":\"" + GlobalApp.Current.Username + "\",\"disconnection\":" + GlobalApp.Current.IsReconnecting.ToString().ToLower() + " } ";

                // AutoConnect false lets listeners be attached before the handshake starts, and
                // ForceNew asks for a new manager instead of a cached one. Reconnection allows 10
                // tries spaced 5000 ms apart, about 50 seconds, before the reconnect-failed event
                // fires.
                IO.Options opts = new IO.Options
                {
                    IgnoreServerCertificateValidation = false,
                    QueryString = queryString,
                    AutoConnect = false,
                    Transports = ImmutableList.Create<string>("websocket"),
                    ForceNew = true,
                    Reconnection = true,
                    ReconnectionAttempts = 10,
                    ReconnectionDelay = 5000,
                };

                // A fixed browser user-agent string is sent with the websocket handshake.
                opts.ExtraHeaders.Add("User-Agent", "Mozilla/5.0 (Macintosh; Intel Mac OS X 10_15_3) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/84.0.4147.105 Safari/537.36");

                // The "al" audit header is added only when at least one of the four info flags is
                // set; GetPromotionDataOnRoomJoin applies the same rule.
                if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                {
                    
                    opts.ExtraHeaders.Add("al", Utility.GetAuditLog());
                }
                
                opts.Cookies = cookie;
                // Because AutoConnect is false, this only builds the client, and no events can
                // fire yet.
                socket = IO.Socket(GlobalApp.Current.NodeSocketUrl, opts);

                // Handlers must be attached before Connect, or an early connect or error event
                // would be missed.
                initNodeListners();

                socket.Connect();
            }
            catch (Exception ex)
            {
                // On failure the socket field may still point to a client that never connected.
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "InitSocket");
            }
        }

        /// <summary>
        /// Important for defining Node socket events
        /// </summary>
        private void initNodeListners()
        {
            // Every event name attached here also appears in close(), so a closed client keeps no
            // handlers from this class.
            try
            {
                // The library's generic error event goes to onConnectError, while its
                // connect-error event goes to onError further down.
                socket.On(Socket.EVENT_ERROR, onConnectError);
                socket.On(Socket.EVENT_RECONNECT, onReconnect);
                socket.On(Socket.EVENT_RECONNECTING, onReconnecting);
                socket.On(Socket.EVENT_RECONNECT_FAILED, onConnectFailed);
                // Reconnect errors share the reconnecting handler, so each one also raises the
                // attempt counter.
                socket.On(Socket.EVENT_RECONNECT_ERROR, onReconnecting);
                // A connect timeout is logged the same way as reconnection running out of tries.
                socket.On(Socket.EVENT_CONNECT_TIMEOUT, onConnectFailed);
                socket.On(Socket.EVENT_CONNECT_ERROR, onError);
                socket.On(Socket.EVENT_CONNECT, onConnect);
                socket.On(Socket.EVENT_DISCONNECT, onDisconnect);
                // For these server-defined events, the handlers use the payload's ToString text as
                // the JSON to forward or parse.
                socket.On("bountyMessage", onBountyMessage);
                socket.On("bountyLevel", onBountyLevel);
                socket.On("moneyBagStart", onMoneyBagStart);
                socket.On("moneyBagEnd", onMoneyBagEnd);
                socket.On("moneyBagCriteriaData", onMoneyBagCriteriaData);
                socket.On("moneyBagMessage", onMoneyBagMessage);
                socket.On("adminmessage", OnAdminMessage);
                socket.On("challangeCompletionMessage", OnChallangeCompletionMessage);
                socket.On("sessionHandCount", OnsessionHandCount);
                socket.On("crateEnableData", OnCrateEnable);
                socket.On("levelUpdate", OnLoyaltyLevelUpdate);
                socket.On("bonusCredit", OnBonusCredit);
                socket.On("contestsData", OnContestsData);
                socket.On("contestNotificationCount", OnContestNotificationCount);
                socket.On("rgUpdate", OnRGUpdate);
                socket.On("ADD_MONEY", OnAddMoney);
                socket.On("KYC_STATUS", OnKycResponse);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "initNodeListners in NodeSocket");
            }
        }
        /// <summary>
        /// Used to show hand challenge count in game action bar for only one room
        /// </summary>
        /// <param name="data"></param>
        private void OnsessionHandCount(object data)
        {
            // A null payload is ignored without logging.
            if (data != null)
            {
                try
                {
                    // The activity field picks one of three branches, and data is a nullable value
                    // whose fields are read through .Value.
                    HandCountUpdate sessionHandCountUpdate = JsonConvert.DeserializeObject<HandCountUpdate>(data.ToString());
                    switch (sessionHandCountUpdate.activity)
                    {
                        case "SESSION_HANDCOUNT":
                            // Every branch needs at least one open game, so updates that arrive
                            // with no tables open are dropped.
                            if (sessionHandCountUpdate != null && sessionHandCountUpdate.data != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                            {
                                // The status object is created only on the first update, so uid
                                // and the end time come from that first message and are not
                                // overwritten by later ones.
                                if (GlobalApp.Current.handChallengeStatus == null)
                                {
                                    GlobalApp.Current.handChallengeStatus = new HandChallengeStatusData();
                                    GlobalApp.Current.handChallengeStatus.ldata = new LeagueData();

                                    GlobalApp.Current.handChallengeStatus.uid = sessionHandCountUpdate.data.Value.uid;
                                    GlobalApp.Current.handChallengeStatus.ldata.pe = sessionHandCountUpdate.data.Value.endTime;
                                }
                                foreach (GameViews item in GlobalApp.Current.OpenGames)
                                {
                                    // Tables are matched on big blind and ring variant, so several
                                    // open tables with the same stakes and variant each get the
                                    // update.
                                    if (item.model.roomInfo.bigBlindDecimal == sessionHandCountUpdate.data.Value.bb && item.model.roomInfo.ringVariant.Equals(sessionHandCountUpdate.data.Value.gv))
                                    {
                                        int tableNo;
                                        // The table number is the text after the first '#' in
                                        // RoomName; for example "Table#7" gives 7. Non-numeric
                                        // text leaves tableNo at 0. A name with no '#' makes the
                                        // index throw, which the outer catch logs.
                                        int.TryParse(item.RoomName.Split("#", System.StringSplitOptions.None)[1], out tableNo);
                                        // ues, lid and target are overwritten on each match, so
                                        // they hold the values of the latest update.
                                        GlobalApp.Current.handChallengeStatus.ues = 1;
                                        GlobalApp.Current.handChallengeStatus.ldata.lid = sessionHandCountUpdate.data.Value.lid;
                                        GlobalApp.Current.handChallengeStatus.ldata.target = sessionHandCountUpdate.data.Value.tc.ToString();
                                        // The new count c and the parsed table number go to the
                                        // game screen so it can redraw that table's counter.
                                        GameApplication.Current.GameActivity.HandChallengeCountUpdate(sessionHandCountUpdate.data.Value.c, tableNo);
                                    }
                                }
                            }
                            break;

                        // A reset writes the count straight into each matching table's model and
                        // leaves handChallengeStatus and the game screen untouched.
                        case "SESSION_HANDCOUNT_RESET":
                            if (sessionHandCountUpdate != null && sessionHandCountUpdate.data != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                            {
                                foreach (GameViews item in GlobalApp.Current.OpenGames)
                                {
                                    if (item.model.roomInfo.bigBlindDecimal == sessionHandCountUpdate.data.Value.bb && item.model.roomInfo.ringVariant.Equals(sessionHandCountUpdate.data.Value.gv))
                                    {
                                        item.model.HandChallengeCount = sessionHandCountUpdate.data.Value.c;
                                    }
                                }
                            }
                            break;

                        // The contest-end message is handed over once with its blind and variant,
                        // not once per matching table.
                        case "SEC_CONTESTEND":
                            if (sessionHandCountUpdate != null && sessionHandCountUpdate.data != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                            {

                                GameController.Current.HandChallengeContestEnd(sessionHandCountUpdate.data.Value.msg, sessionHandCountUpdate.data.Value.dd, sessionHandCountUpdate.data.Value.bb, sessionHandCountUpdate.data.Value.gv, "", "");
                            }
                            break;
                        // Activity values other than the three listed cause no change.
                        default:

                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "OnsessionHandCount");
                }
            }
        }

        /// <summary>
        /// Used for challenge or quest completion
        /// </summary>
        /// <param name="data"></param>
        private void OnChallangeCompletionMessage(object data)
        {
            if (data != null)
            {
                try
                {
                    // The payload is read as a loose dictionary, and only the msg, rName and type
                    // keys are taken from it.
                    var results = JsonConvert.DeserializeObject<Dictionary<string, object>>(data.ToString());
                    string msg = results?.TryValueFromKeyString("msg");
                    string roomName = results?.TryValueFromKeyString("rName");
                    string type = results?.TryValueFromKeyString("type");

                    // The game controller receives the message only if the game activity exists
                    // and is in the foreground. Otherwise the lobby receives it only if the main
                    // activity is in the foreground, and in any other state the message is
                    // dropped.
                    if (GameApplication.Current.GameActivity != null && GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY))
                    {
                        // The last argument is true when type, lowercased, contains
                        // "challangeclaimmessage"; for example "ChallangeClaimMessage" gives true.
                        GameController.Current.OnChallangesCongrates(msg, roomName, type.ToLower().Contains("challangeclaimmessage"));
                    }
                    else if (GameApplication.Current.MainActivity != null)
                    {
                        if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                        {
                            LobbyController.Current.OnChallangesCongrates(msg, type.ToLower().Contains("challangeclaimmessage"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "OnChallangeCompletionMessage");
                }
            }
        }




        /// <summary>
        /// On errors while connecting to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onError(object data)
        {
            // Only logs. IsNodeConnected is not changed here, and retrying is left to the
            // reconnection settings chosen in initSocket.
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onError", data.ToString(), "");

        }

        /// <summary>
        /// On error while connecting to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onConnectError(object data)
        {
            // Bound to the library's generic error event; it logs the payload text and nothing
            // else.
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onConnectError", data.ToString(), "");
        }

        /// <summary>
        /// On reconnect to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onReconnect(object data)
        {
            // Only logs; the connection flags are set by onConnect and onDisconnect.
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onReconnect", data.ToString(), "");
        }

        /// <summary>
        /// On failed connect to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onConnectFailed(object data)
        {
            // The payload is ignored; this also runs on connect timeout.
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onConnectionFailed", " Failed.....", "");

        }

        /// <summary>
        /// On reconnecting to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onReconnecting(object data)
        {
            // The count increases before ReAttempt logs it, so the third call logs 3. Reconnect
            // errors also land here, so one failed try can raise the count more than once.
            currentReconnectionAttempts++;
            ReAttempt();
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onReconnecting", ".....", "");
        }

        void ReAttempt()
        {
            // Only writes the current attempt count; no reconnect is started from here.
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "currentReconnectionAttempts:" + currentReconnectionAttempts, ".....", "");
        }

        /// <summary>
        /// On successfully connect to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onConnect(object data)
        {
            try
            {
                // Clearing IsReconnecting means the next initSocket sends "disconnection":false in
                // its auth query.
                GlobalApp.Current.IsNodeConnected = true;

                GlobalApp.Current.IsReconnecting = false;

                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onConnect", "", "");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "onConnect");
            }
        }

        /// <summary>
        /// On successfully Disconnect to Node Server.
        /// </summary>
        /// <param name="data"></param>
        void onDisconnect(object data)
        {
            try
            {
                // Only the connected flag is cleared; IsReconnecting keeps whatever value it had.
                GlobalApp.Current.IsNodeConnected = false;

                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onDisconnect", "", "");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "onDisconnect");
            }
        }

        /// <summary>
        /// The raw JSON text goes to GameController, which parses it; a null payload is still
        /// logged but not forwarded.
        /// </summary>
        private void onBountyMessage(object data)
        {
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onBountyMessage", "", "");
            if (data != null)
            {
                GameController.Current.onBountyMessage(data.ToString());
            }
        }

        private void onBountyLevel(object data)
        {
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "onBountyLevel", "", "");
            if (data != null)
            {
                GameController.Current.onBountyLevelUpdate(data.ToString());
            }
        }

        /// <summary>
        /// The money bag handlers forward text the same way as the bounty ones but write no log
        /// entry.
        /// </summary>
        private void onMoneyBagStart(object data)
        {
            if (data != null)
            {
                GameController.Current.onMoneyBagStart(data.ToString());
            }
        }
        private void onMoneyBagEnd(object data)
        {
            if (data != null)
            {
                GameController.Current.onMoneyBagEnd(data.ToString());
            }
        }
        private void onMoneyBagCriteriaData(object data)
        {
            if (data != null)
            {
                // Criteria data is routed to the count-update method on GameController.
                GameController.Current.onMoneyBagCountUpdate(data.ToString());
            }
        }
        private void onMoneyBagMessage(object data)
        {
            if (data != null)
            {
                GameController.Current.onMoneyBagMessage(data.ToString());
            }
        }

        /// <summary>
        /// Public teardown. It detaches each event attached in initNodeListners, closes the client
        /// and drops it. When socket is already null, only the flag reset and the call after it
        /// run.
        /// </summary>
        public void close()
        {
            if (socket != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "NODE_SOCKET Close()", "Closing current socket connection...", "");
                socket.Off(Socket.EVENT_ERROR);
                socket.Off(Socket.EVENT_RECONNECT);
                socket.Off(Socket.EVENT_RECONNECTING);
                socket.Off(Socket.EVENT_RECONNECT_FAILED);
                socket.Off(Socket.EVENT_RECONNECT_ERROR);
                socket.Off(Socket.EVENT_CONNECT_TIMEOUT);
                socket.Off(Socket.EVENT_CONNECT_ERROR);
                socket.Off(Socket.EVENT_CONNECT);
                socket.Off(Socket.EVENT_DISCONNECT);
                socket.Off("bountyMessage");
                socket.Off("bountyLevel");
                socket.Off("moneyBagStart");
                socket.Off("moneyBagEnd");
                socket.Off("moneyBagCriteriaData");
                socket.Off("moneyBagMessage");
                socket.Off("adminmessage");
                socket.Off("challangeCompletionMessage");
                socket.Off("sessionHandCount");
                socket.Off("crateEnableData");
                socket.Off("levelUpdate");
                socket.Off("bonusCredit");
                socket.Off("contestsData");
                socket.Off("contestNotificationCount");
                socket.Off("rgUpdate");
                socket.Off("ADD_MONEY");
                socket.Off("KYC_STATUS");
                socket.Close();
                // Nulling the field makes the null check in initSocket skip closing a client a
                // second time.
                socket = null;
            }

            // The flag is cleared here because the disconnect handler was removed before Close, so
            // onDisconnect will not run to clear it.
            GlobalApp.Current.IsNodeConnected = false;
            GC.SuppressFinalize(instance);
        }

        /// <summary>
        /// Posts a form to the Node server's getPromotionData path and returns the parsed result.
        /// On any failure, including cancellation through token, it returns the newly built empty
        /// PromotionData.
        /// </summary>
        public async Task<PromotionData> GetPromotionDataOnRoomJoin(System.Threading.CancellationToken token, string gameconfigid, string roomName)

        {

            PromotionData objPromotionData = new PromotionData();
            string responseString = string.Empty;
            string objfreshChipStatusEntity = string.Empty;
            try
            {

                // A new HttpClient is built on each call, with the headers set just below.
                var httpclient = new System.Net.Http.HttpClient();

                httpclient.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                httpclient.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");//netcore httpclient needs an user agent

                if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                {
                    
                    httpclient.DefaultRequestHeaders.Add("al", Utility.GetAuditLog());

                }
                

                // The path is appended directly to NodeSocketUrl, so that value has to end with a
                // slash for the URL to be well formed.
                string url = string.Format("{0}getPromotionData", GlobalApp.Current.NodeSocketUrl);
                // The form carries the player id, the session token and the game config id.
                System.Net.Http.HttpContent content = new System.Net.Http.FormUrlEncodedContent(new List<System.Collections.Generic.KeyValuePair<string, string>>()
                    {
                    new System.Collections.Generic.KeyValuePair<string, string>("userId",GlobalApp.Current.GetMyPlayerId.ToString()),
                    new System.Collections.Generic.KeyValuePair<string, string>("token",GlobalApp.Current.NodeSessionId),
                    new System.Collections.Generic.KeyValuePair<string, string>("configId",gameconfigid),

                });

                var addResponse = await httpclient.PostAsync(new Uri(url), content,token);
                // A non-success status throws here; the outer catch logs it and the empty object
                // is returned.
                addResponse.EnsureSuccessStatusCode();
                if (addResponse != null)

                {

                    using (var responseContent = await addResponse.Content.ReadAsStreamAsync())
                    {
                        using (var reader = new StreamReader(responseContent))
                        {
                            // The whole body is read and logged before it is parsed.
                            responseString = reader.ReadToEnd();
                            var ser = new JsonSerializer();

                            // A parse error is caught here and logged, so the empty object from
                            // the start of the method is returned.
                            try
                            {
                                LogManager.WriteToFile("MoneyBagAPI Data : " + responseString);
                                if (responseString != null)
                                {

                                    objPromotionData = JsonConvert.DeserializeObject<PromotionData>(responseString);
                                }

                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "GetPromotionDataOnRoomJoin");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "GetPromotionDataOnRoomJoin");
            }


            return objPromotionData;
        }


        /// <summary>
        /// Get admin panel message event handler
        /// </summary>
        /// <param name="data"></param>
        private void OnAdminMessage(object data)
        {

            // A null payload is ignored.
            if (data != null)
            {
                try
                {
                    JsonConvert.SerializeObject(typeof(AdminMessageEntity));
                    var adminMsgEntity = JsonConvert.DeserializeObject<AdminMessageEntity>(data.ToString());
                    // The in-game path calls LobbyController.OnAdminMessage, and the lobby path
                    // calls UserAdminMessageOnLobby. If neither activity is in the foreground, the
                    // message is dropped.
                    if (GameApplication.Current.GameActivity != null && GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY))
                    {
                        LobbyController.Current.OnAdminMessage(adminMsgEntity);
                    }
                    else if (GameApplication.Current.MainActivity != null)
                    {
                        if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                        {
                            LobbyController.Current.UserAdminMessageOnLobby(adminMsgEntity);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures here go to the console, not to LogManager.
                    Console.WriteLine("Exception Admin Message:" + ex.ToString());

                }
            }

        }

        private void OnCrateEnable(object data)
        {

            try
            {
                JsonConvert.SerializeObject(typeof(CrateEnable));
                var cateEnbl = JsonConvert.DeserializeObject<CrateEnable>(data.ToString());
                // Only "Y", in either case, turns crates on; any other value leaves crateEnable as
                // it was, because it is never set back to false here.
                if (cateEnbl.msg.ToUpper() == "Y")
                {
                    GlobalApp.Current.crateEnable = true;
                    LobbyController.Current.crateEnable();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception crate Enable:" + ex.ToString());

            }

        }
        private void OnLoyaltyLevelUpdate(object data)
        {
            try
            {
                // The raw payload text goes to the lobby controller, which parses it.
                LobbyController.Current.ShowLevelUpdate(data.ToString());

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Level Update:" + ex.ToString());

            }


        }

        private void OnBonusCredit(object data)
        {

            try
            {
                // The payload is not read; a bonus credit only triggers a fresh account info
                // request.
                LobbyController.Current.GetAccountInfo();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Bonus Credit:" + ex.ToString());

            }


        }

        private void OnContestsData(object data)
        {
            try
            {
                LogManager.WriteToFile("OnContestData");
                // Contest data is forwarded as text to GameController for highlighting.
                GameController.Current.HighlightContest(data.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("OnContestsData:" + ex.ToString());
            }
        }

        private void OnContestNotificationCount(object data)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnContestNotificationCount", data.ToString(), "");
                if (data != null)
                {
                    // The raw count payload is forwarded as text for the lobby to parse.
                    LobbyController.Current.UpdateContestNotificationCount(data.ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception OnContestNotificationCount :" + ex.ToString());
            }
        }

        private void OnRGUpdate(object data)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnRGUpdate", data.ToString(), "");
                if (data != null)
                {
                    JObject rgResponse = JObject.Parse(data.ToString());
                    // Both values are reset before the payload is read, so a field missing from
                    // the update clears the old state. For example, {"flag":"true"} gives
                    // isRGExclusion true and an empty RGExclusionTime.
                    GlobalApp.Current.isRGExclusion = false;
                    GlobalApp.Current.RGExclusionTime = string.Empty;

                    if (rgResponse["flag"] != null && !string.IsNullOrEmpty(rgResponse["flag"].ToString()))
                    {
                        // Convert.ToBoolean accepts only "true" or "false" in any case. Other text
                        // throws, and the catch leaves the reset values in place.
                        GlobalApp.Current.isRGExclusion = Convert.ToBoolean(rgResponse["flag"].ToString());
                    }

                    if (rgResponse["vt"] != null && !string.IsNullOrEmpty(rgResponse["vt"].ToString()))
                    {
                        GlobalApp.Current.RGExclusionTime = rgResponse["vt"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "OnRGUpdate");
            }
        }



        private async void OnAddMoney(object data)
        {
            if (data != null)
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnAddMoney", "OnAddMoney called", "NODESOCKET");
                    var responseText = data.ToString();
                    var model = JsonConvert.DeserializeObject<commonPaymentStatus>(responseText);
                    // A txnId of 0 is treated as no transaction, and the event is ignored.
                    if (model != null && model.txnId != 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnAddMoney", "data:" + responseText, "NODE_SOCKET");



                        //check if current ongoing transaction is UPI then pass status to status screen
                        long? currentTransaction = GlobalApp.Current.CashierModel?.currentBuyChipModel?.data?.txnId;
                        // Matches when the pushed id equals the buy-chip transaction the cashier
                        // currently holds.
                        if (currentTransaction != null && model.txnId == currentTransaction)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnAddMoney", "Trying to update ongoing transaction", "NODE_SOCKET");
                            // The cashier screen is updated only when it is in the foreground and
                            // the id is not already listed in currentBrowserTxn.
                            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.CASHIER_ACTIVITY && !GlobalApp.Current.currentBrowserTxn.Contains(currentTransaction.ToString()))
                            {
                                // UPI is checked first, then web view, then pending; the first
                                // true check handles the id, and if none is true, nothing happens.
                                if (GameApplication.Current.CashierActivity.IsUpiPayment())
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnAddMoney", "Updating upi transaction txnId:" + currentTransaction.ToString(), "NODE_SOCKET");
                                    GameApplication.Current.CashierActivity.ProcessUpiPayment(model.txnId.ToString());
                                }
                                else if (GameApplication.Current.CashierActivity.IsWebViewPayment())
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnAddMoney", "Updating webview transaction txnId:" + currentTransaction.ToString(), "NODE_SOCKET");
                                    GameApplication.Current.CashierActivity.ProcessWebViewPayment(model.txnId.ToString());
                                }
                                else if (GameApplication.Current.CashierActivity.IsPendingPayment())
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnAddMoney", "Updating transaction pending screen txnId:" + currentTransaction.ToString(), "NODE_SOCKET");
                                    GameApplication.Current.CashierActivity.ProcessPendingPayment(model.txnId.ToString());
                                }
                            }
                        }
                        else
                        {
                            // An id that does not match the current transaction has its status
                            // fetched from the banking controller, and the result is shown as a
                            // notification.
                            checkStatusTransaction(model.txnId.ToString(), showTransactionStatus);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "OnAddMoney");
                }
            }
        }

        /// <summary>
        /// Passes the payment-status response to action on both the success and the failure path,
        /// so action has to accept a failed or null response.
        /// </summary>
        public void checkStatusTransaction(string txnId, Action<TransactionResponseEntity> action)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "checkStatusTransaction", "checking status txnId:" + txnId, "NODE_SOCKET");

                BankingController.Current.GetPaymentStatus(BankingController.Current.FormatPaymentStatusRequest(txnId),
                        (response) =>
                        {
                            action?.Invoke(response);
                        },
                        (response, msg) =>
                        {
                            action?.Invoke(response);
                        }); ;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "checkStatusTransaction");
            }
        }

        private void showTransactionStatus(TransactionResponseEntity transactionResponseEntity)
        {
            // A notification is posted only for code 200 with transaction info present; any other
            // response is silently dropped.
            if (transactionResponseEntity != null && transactionResponseEntity.code == 200 && transactionResponseEntity.data != null && transactionResponseEntity.data.transaction_info != null)
            {
                // With amount 500 and id 123 this reads "Last Txn Amt: ₹ 500/- & TnxId: 123".
                string message = "Last Txn Amt: ₹ " + transactionResponseEntity.data.transaction_info.amount + "/- & TnxId: " + transactionResponseEntity.data.transaction_info.id;
                // The lowercased transaction status is passed along with the message text.
                Utility.ShowUserNotification(context,message, transactionResponseEntity.data.transaction_info.status.ToLower());
            }
        }

        private void OnKycResponse(object data)
        {
            LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "OnKycResponse", "OnKycResponse called.", "NODE_SOCKET");
            // The payload is passed unparsed, and with no subscriber attached the event is only
            // logged.
            NodeSocketEvent?.Invoke(data);
        }
    }
}
