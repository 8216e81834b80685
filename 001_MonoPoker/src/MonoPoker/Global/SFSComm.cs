/*
 * Owns the app's single SmartFox client: it builds the client and its event handlers, connects,
 * logs in with the stored node session and routes server extension commands to the lobby, game or
 * tourney controller. Two timers keep the session alive. The keep-alive timer counts unanswered
 * pings and, past the limit, enters the reconnect path, whose timer rebuilds and reconnects the
 * client until login succeeds or the attempt cap is reached. Flags such as isReconnecting,
 * forcedLoggedOut and loginThroughReconnection, with GlobalApp state, choose the branch that
 * connection, login and room events take. After login, earlier rooms are restored from the
 * JoinedRooms queue one name at a time.
 */
using System;
using System.Timers;
using Android.Content;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Util;
using MonoPoker.Controllers;
using MonoPoker.Utilities;
using System.Collections.Generic;
using MonoPoker.Priridor.common;
using Sfs2X.Protocol.Serialization;
using System.Reflection;
using Android.OS;
using Android.Provider;
using MonoPoker.Tourney;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using System.Linq;

namespace MonoPoker.Global
{
    /// <summary>
    /// Reached only through Instance, since the constructor is private. The constructor builds the
    /// SmartFox client but does not connect it, so ConnectToSfsServer must run before any request
    /// is sent.
    /// </summary>
    public sealed class SFSComm : IDisposable
    {
        /// <summary>
        /// Created lazily by Instance under padlock. Dispose leaves it set, so Instance keeps
        /// returning the same object afterwards.
        /// </summary>
        static SFSComm instance = null;
        /// <summary>
        /// Serialises the null check and the construction in Instance, so two threads reading
        /// Instance for the first time cannot build two clients.
        /// </summary>
        static readonly object padlock = new object();
        /// <summary>
        /// Keep-alive tick period in milliseconds: 5000 means OnKeepAliveTimer runs every 5 s.
        /// </summary>
        int KEEPALIVE_INTERVAL = 5000;
        /// <summary>
        /// Number of ticks allowed without a KeepAlive reply. With 5000 ms ticks, the fourth
        /// unanswered tick, about 20 s after the last reply or restart, starts reconnection.
        /// </summary>
        private int repeatCount = 3;

        private bool IsDisposed = false;
        /// <summary>
        /// Passed to the SmartFox constructor as its debug flag; InitSFSListeners still lowers the
        /// logger to ERROR level.
        /// </summary>
        private const bool DEBUG_SFS = true;
        public SmartFox smartfox;
        /// <summary>
        /// Set from the CONNECTION_LOST reason. It is true for KICK, BAN and MANUAL, which makes
        /// ToReconnectOnConnectionLost show a failure instead of reconnecting. Reasons not listed
        /// in the switch keep the previous value.
        /// </summary>
        bool forcedLoggedOut = false;
        /// <summary>
        /// Keep-alive ticks since the last reset. ResetKeepAliveData sets it to zero and each
        /// connected tick adds one.
        /// </summary>
        private int currentCount = 0;
        /// <summary>
        /// Reconnect attempts made in the current cycle. ResetReconnectTimer sets it to zero and
        /// OnReconnectTimer adds one per call.
        /// </summary>
        private int reconnectTimerCounter = 0;
        /// <summary>
        /// Cap on reconnect attempts. With a 15000 ms interval and an immediate first attempt, 12
        /// attempts run at 0, 15 and so on up to 165 s, and the tick at 180 s gives up.
        /// </summary>
        private int MAX_RECONNECT_ATTEMPT = 12;
        /// <summary>
        /// True from StartReconnect until login succeeds, login fails or the cycle gives up. While
        /// it is set, connection and crypto failures leave the login form alone, and OnLogin and
        /// OnLoginError take their reconnect branches.
        /// </summary>
        public bool isReconnecting = false;
        /// <summary>
        /// Reconnect timer period in milliseconds, 15 s per attempt.
        /// </summary>
        private int RECONNECTION_INTERVAL = 15000;
        /// <summary>
        /// Snapshot of smartfox.JoinedRooms that JoinedRoom uses to drop rooms the client is
        /// already in.
        /// </summary>
        private List<Room> alreadyJoinedRoom = null;

        /// <summary>
        /// Set from the library's shared DefaultSFSDataSerializer instance and cleared in Dispose.
        /// </summary>
        private DefaultSFSDataSerializer serializer;


        /// <summary>
        /// Raises Elapsed on a thread pool thread, as System.Timers.Timer does without a
        /// synchronizing object. SendKeepAlive arms it and ResetKeepAliveTimer stops it.
        /// </summary>
        private System.Timers.Timer keepAliveTimer;
        /// <summary>
        /// Fires reconnect attempts every RECONNECTION_INTERVAL while a reconnect cycle runs.
        /// </summary>
        private System.Timers.Timer reconnectTimer;

        /// <summary>
        /// Queue of room names from the server's JoinedRooms command, without sprint rooms.
        /// RestoreJoinedRooms takes names from the front, and ExitRoomForMultiRoomJoin waits until
        /// it is empty. It stays null until that command first arrives.
        /// </summary>
        public List<String> JoinedRooms;
        /// <summary>
        /// True when the latest login finished a reconnect. The JoinedRooms and getUserSettings
        /// handlers read it to treat their data as a restore.
        /// </summary>
        private bool loginThroughReconnection = false;
        /// <summary>
        /// initSFSClient runs before the timers exist, which works because it does not touch them.
        /// Both timers start disabled and with no handler attached.
        /// </summary>
        private SFSComm()
        {
            initSFSClient();
            keepAliveTimer = new System.Timers.Timer();
            reconnectTimer = new System.Timers.Timer();
        }

        #region Singleton
        /// <summary>
        /// Takes the lock on every read, not only the first. The first read builds the client.
        /// </summary>
        public static SFSComm Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new SFSComm();
                    }
                    return instance;
                }
            }
        }

        #endregion
        #region InitiateSFS
        /// <summary>
        /// Handlers are removed before Disconnect, so the disconnect this method causes does not
        /// reach OnConnectionLost and start a reconnect. smartfox is null on every exit, so a
        /// caller that still needs a client must run InitSFSListeners first, as ConnectToSfsServer
        /// does.
        /// </summary>
        public void RemoveSFSListeners()
        {
            if (smartfox != null)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "RemoveSFSListeners", "Remove sfs listeners", "SFSCOMM");
                smartfox.RemoveEventListener(SFSEvent.CONNECTION, OnConnection);
                smartfox.RemoveEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
                smartfox.RemoveEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
                smartfox.RemoveEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
                smartfox.RemoveEventListener(SFSEvent.LOGIN, OnLogin);
                smartfox.RemoveEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
                smartfox.RemoveEventListener(SFSEvent.LOGOUT, OnLogout);
                smartfox.RemoveEventListener(SFSEvent.CRYPTO_INIT, OnCryptoInit);
                smartfox.RemoveEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
                smartfox.RemoveEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);
                smartfox.RemoveEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
                smartfox.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
                smartfox.RemoveEventListener(SFSEvent.SOCKET_ERROR, OnSocketError);
                smartfox.RemoveEventListener(SFSEvent.CONNECTION_ATTEMPT_HTTP, onHttpAttempt);
                smartfox.RemoveEventListener(SFSEvent.ROOM_REMOVE, OnRoomRemoved);
                smartfox.RemoveEventListener(SFSEvent.ROOM_ADD, OnRoomAdded);
                // Each AddEventListener or AddLogListener in InitSFSListeners has a matching
                // remove in this list.
                smartfox.RemoveLogListener(LogLevel.ERROR, OnSmartfoxError);
                try
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "RemoveSFSListeners", "disconnect sfs", "SFSCOMM");
                    // A throwing Disconnect is only logged; the reference is dropped below either
                    // way.
                    smartfox.Disconnect();
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ERROR,e, "RemoveSFSListeners");
                }
            }
            smartfox = null;
        }

        /// <summary>
        /// Runs once, from the constructor. It logs which port will be used, then creates the
        /// client and its listeners through InitSFSListeners, without connecting.
        /// </summary>
        void initSFSClient()
        {
            // The logged port is the configured HTTPS port when encryption is on, otherwise the
            // fixed 8080 HTTP port.
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "initSFSClient", string.Format("Initialize smartfox - useEncryption:{0} port:{1}", GlobalApp.Current.useEncryption, GlobalApp.Current.useEncryption ? GlobalApp.Current.HttpsPort.ToString() : "8080"), "SFSCOMM");

            ConfigData cfg = new ConfigData();
            cfg.Host = GlobalApp.Current.SFSServerIP;
            cfg.Port = GlobalApp.Current.SFSServerPort;
            cfg.Zone = GlobalApp.Current.ZoneName;
            if (GlobalApp.Current.useEncryption)
                cfg.HttpsPort = Convert.ToInt32(GlobalApp.Current.HttpsPort);
            else
                cfg.HttpPort = 8080;
            cfg.Debug = false;
            InitSFSListeners();
        }

        /// <summary>
        /// Builds a fresh SmartFox client and attaches every handler. It overwrites smartfox
        /// without disconnecting any earlier client, so RemoveSFSListeners must run first when a
        /// client already exists.
        /// </summary>
        public void InitSFSListeners()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "InitSFSListeners", "Initialize sfs listeners", "SFSCOMM");
            smartfox = new SmartFox(DEBUG_SFS);
            // With ThreadSafeMode off, the library dispatches events as they arrive instead of
            // queueing them for a ProcessEvents call, so the handlers here run on the library's
            // threads.
            smartfox.ThreadSafeMode = false;
            // Lets the ERROR-level log listener added below receive logger events.
            smartfox.Logger.EnableEventDispatching = true;
            smartfox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
            smartfox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnectionLost);
            smartfox.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnectionResume);
            smartfox.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnectionRetry);
            smartfox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLoginError);
            smartfox.AddEventListener(SFSEvent.LOGIN, OnLogin);
            smartfox.AddEventListener(SFSEvent.LOGOUT, OnLogout);
            smartfox.AddEventListener(SFSEvent.CRYPTO_INIT, OnCryptoInit);
            smartfox.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoomJoinError);
            smartfox.AddEventListener(SFSEvent.ROOM_JOIN, OnRoomJoin);
            smartfox.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUserExitRoom);
            smartfox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExtensionResponse);
            smartfox.AddEventListener(SFSEvent.SOCKET_ERROR, OnSocketError);
            smartfox.AddLogListener(LogLevel.ERROR, OnSmartfoxError);
            smartfox.AddEventListener(SFSEvent.CONNECTION_ATTEMPT_HTTP, onHttpAttempt);
            smartfox.AddEventListener(SFSEvent.ROOM_REMOVE, OnRoomRemoved);
            smartfox.AddEventListener(SFSEvent.ROOM_ADD, OnRoomAdded);
            smartfox.Logger.LoggingLevel = LogLevel.ERROR;
            serializer = DefaultSFSDataSerializer.Instance;
            // Points the serializer at this assembly so that class-typed data from the server can
            // be matched to types defined here.
            DefaultSFSDataSerializer.RunningAssembly = Assembly.GetExecutingAssembly();
        }
        #endregion

        #region ListernerCommands
        /// <summary>
        /// Takes no action. It is added and removed with the other listeners.
        /// </summary>
        void onHttpAttempt(BaseEvent evt)
        {
        }
        void OnSocketError(BaseEvent evt)
        {
        }

        /// <summary>
        /// On ROOM_REMOVE the room goes to the lobby with false, to drop it from the list.
        /// OnRoomAdded below passes true.
        /// </summary>
        void OnRoomRemoved(BaseEvent evt)
        {
            Room toberemovedRoom = (Room)evt.Params["room"];
            LobbyController.Current.UpdateListAfterRoomModified(toberemovedRoom, false);

        }

        void OnRoomAdded(BaseEvent evt)
        {
            Room roomAdded = (Room)evt.Params["room"];
            LobbyController.Current.UpdateListAfterRoomModified(roomAdded, true);
        }

        void OnSmartfoxWarning(BaseEvent evt)
        {
        }
        /// <summary>
        /// Receives library log events at ERROR level and writes their message to the app log.
        /// </summary>
        void OnSmartfoxError(BaseEvent evt)
        {
            string errorMessage = (string)evt.Params["message"];
            LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "OnSmartfoxError", errorMessage, "SFSCOMM");
        }
        /// <summary>
        /// Acts only when the exiting user is the local player. For a game room the table is closed
        /// and the lobby tabs refreshed; for a tourney lobby only the lobby is left. Both paths
        /// call ExitRoomsOnLogout, which asks to leave the next room while a logout is pending.
        /// Each exit event therefore leads to the next, until none remain and the logout request
        /// goes out.
        /// </summary>
        void OnUserExitRoom(BaseEvent evt)
        {
            User obUser = (User)evt.Params["user"];
            Room objRoom = (Room)evt.Params["room"];

            GameModel model = null;
            TourneyLobbyModel tourneyLobbyModel = null;
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count >= 0 && GlobalApp.Current.OpenGames.Any(a => a.RoomName == objRoom.Name))
            {
                // Find returns the first open game whose RoomName matches, and its model decides
                // the game branch below.
                model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == objRoom.Name).model;
            }
            if (GlobalApp.Current.OpenTourneyGames != null && GlobalApp.Current.OpenTourneyGames.Count >= 0 && GlobalApp.Current.OpenTourneyGames.Any(a =>a.Model.RoomName == objRoom.Name))
            {
                tourneyLobbyModel = GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == objRoom.Name).Model;
            }
            // A room found in both lists takes the game branch only.
            if (obUser.Name == GlobalApp.Current.sfsclient.smartfox.MySelf.Name && model != null)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_EXIT_ROOM, "OnUserExitRoom", "Got my player exit room. roomName:" + objRoom.Name, "SFSCOMM");
                GameController.Current.OnLeaveRoomRequest(objRoom.Name);
                ExitRoomsOnLogout();
                LobbyController.Current.UpdateOpenTabRoomsOnLobby();
            }
            else if (obUser.Name == GlobalApp.Current.sfsclient.smartfox.MySelf.Name && tourneyLobbyModel != null)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_EXIT_ROOM, "OnUserExitRoom", "Got my player exit mtt lobby. roomName:" + objRoom.Name, "SFSCOMM");
                GameController.Current.OnLeaveTounreyLobby(objRoom.Name);
                ExitRoomsOnLogout();
            }
            // Checked on every exit event, other players' included. The logout is sent once both
            // lists are empty while a logout request is pending.
            if (GlobalApp.Current.OpenGames.Count == 0 && GlobalApp.Current.OpenTourneyGames.Count == 0 && GlobalApp.Current.IslogOutRequestSent)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_EXIT_ROOM, "OnUserExitRoom", "All opened room are exit.Now send logout request.", "SFSCOMM");
                GameApplication.Current.MainActivity.SendLogoutRequestFromLobby();
            }
        }

        /// <summary>
        /// A failed join moves on to the next queued name, so one bad room does not stall the
        /// restore chain.
        /// </summary>
        void OnRoomJoinError(BaseEvent evt)
        {
            RestoreJoinedRooms();
        }
        /// <summary>
        /// Names are split on '#'. For "MTTLobby#42" the second part, 42, is the config id, and the
        /// tourney controller hears of the lobby only when no open tourney already has that id. Any
        /// other name counts as a game table join.
        /// </summary>
        void OnRoomJoin(BaseEvent evt)
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "OnRoomJoin", "Room join sfs listener", "SFSCOMM");
            Room objRoom = (Room)evt.Params["room"];
            string[] roomType = objRoom.Name.Split('#');
            if (roomType[0].Equals("MTTLobby"))
            {
                if (!(GlobalApp.Current.OpenTourneyGames.Exists(a => a.configId == Convert.ToInt32(roomType[1]))))
                    TourneyLobbyController.Current.joinIfNewSession(Convert.ToInt32(roomType[1]), objRoom.Name);
            }
            else
            {
                LobbyController.Current.OnJoinRoomEventReceived();

            }
        }



        /// <summary>
        /// The keep-alive timer is stopped before RemoveSFSListeners sets smartfox to null, because
        /// OnKeepAliveTimer reads smartfox without a null check. The node session id goes to
        /// OnLogoutResponse before it is cleared.
        /// </summary>
        void OnLogout(BaseEvent evt)
        {
            ResetKeepAliveData();
            ResetKeepAliveTimer();
            RemoveSFSListeners();
            NodeSocket.Instance.close();
            LobbyController.Current.OnLogoutResponse(true, "Logout Success", GlobalApp.Current.NodeSessionId);
            GlobalApp.Current.NodeSessionId = string.Empty;
            LobbyController.Current.RemoveNodeSessionIdFromPreference();
            GlobalApp.Current.handChallengeStatus = null;
        }

        /// <summary>
        /// Every call discards the current client, disconnecting it, and builds a new one, so this
        /// also serves as the reconnect step in OnReconnectTimer. Connect reports its result later
        /// through OnConnection; a throw here is only logged.
        /// </summary>
        public void ConnectToSfsServer()
        {
            RemoveSFSListeners();
            ConfigData cfg = new ConfigData();
            cfg.Host = GlobalApp.Current.SFSServerIP;
            cfg.Port = GlobalApp.Current.SFSServerPort;
            cfg.Zone = GlobalApp.Current.ZoneName;
            // With encryption on, the HTTPS port is set, which the crypto handshake started from
            // OnConnection uses. Otherwise the HTTP port is fixed at 8080.
            if (GlobalApp.Current.useEncryption)
                cfg.HttpsPort = Convert.ToInt32(GlobalApp.Current.HttpsPort);
            else
                cfg.HttpPort = 8080;
            cfg.Debug = false;
            InitSFSListeners();

            try
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "ConnectToSfsServer", "Connecting sfs server...", "SFSCOMM");
                smartfox.Connect(cfg);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR,e, "ConnectToSfsServer");
            }
        }

        /// <summary>
        /// On success, encrypted setups go through InitCrypto and log in from OnCryptoInit. Plain
        /// setups log in here, but only when a node session id exists; otherwise nothing more
        /// happens. A failure during a reconnect clears nothing and leaves the reconnect timer to
        /// try again. Outside a reconnect, it clears the global data and the login form.
        /// </summary>
        void OnConnection(BaseEvent evt)
        {
            bool success = Convert.ToBoolean(evt.Params["success"]);
            if (success)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "OnConnection", "Connection success..", "SFSCOMM");
                if (GlobalApp.Current.useEncryption)
                {
                    InitCrypto();
                }
                else
                {
                    if (!string.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
                            LoginUser();
                }
            }
            else
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "OnConnection", "Connection failed..", "SFSCOMM");
                if (!isReconnecting)
                {
                    Utility.ClearGlobalData();
                    GameApplication.Current.LoginActivity?.ClearLoginForm("");
                }
            }
        }

        /// <summary>
        /// Starts the library's crypto handshake; the result arrives as CRYPTO_INIT in
        /// OnCryptoInit.
        /// </summary>
        public void InitCrypto()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "InitCrypto", "Crypto init request sent.", "SFSCOMM");
            smartfox.InitCrypto();
        }

        /// <summary>
        /// Mirrors the success and failure rules of OnConnection: success logs in when a node
        /// session exists, and failure clears login state only when no reconnect is running.
        /// </summary>
        void OnCryptoInit(BaseEvent evt)
        {
            bool success = Convert.ToBoolean(evt.Params["success"]);
            if (success)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "OnCryptoInit", "Crypto connection success..", "SFSCOMM");
                if (!string.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
                            LoginUser();
            }
            else
            {
                string errorMessage = (string)evt.Params["errorMessage"];

                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, "OnCryptoInit", "Crypto connection failed..", "SFSCOMM");
                if (!isReconnecting)
                {
                    Utility.ClearGlobalData();
                    GameApplication.Current.LoginActivity?.ClearLoginForm("");
                }
            }
        }

        /// <summary>
        /// Maps the server's reason to forcedLoggedOut. IDLE and UNKNOWN allow a reconnect, while
        /// KICK, BAN and MANUAL block it. The match ignores case through ToUpper.
        /// </summary>
        void OnConnectionLost(BaseEvent evt)
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnConnectionLost", "Connection lost to sfs server", "SFSCOMM");
            string reason = (string)evt.Params["reason"];
            string strConnectLost = "You have been disconnected Reason is:";
            switch (reason.ToUpper())
            {
                case "IDLE":
                    strConnectLost += "You have exceeded the maximum user idle time";
                    forcedLoggedOut = false;
                    break;
                case "KICK":
                    strConnectLost += "You have been kicked";
                    forcedLoggedOut = true;
                    break;
                case "BAN":
                    strConnectLost += "You have been banned";
                    forcedLoggedOut = true;
                    break;
                case "MANUAL":
                    strConnectLost += "manual";
                    forcedLoggedOut = true;
                    break;
                case "UNKNOWN":
                    strConnectLost += "due to unknown reason";
                    forcedLoggedOut = false;
                    break;
            }
            // Runs for every reason, so the branch taken depends only on forcedLoggedOut as it now
            // stands.
            ToReconnectOnConnectionLost();

        }

        /// <summary>
        /// Chooses between reconnecting and giving up. When not forced out, the pending turn UI is
        /// cleared if credentials are stored and the game view is showing, then StartReconnect
        /// runs. When forced out, keep-alive and reconnect state is reset and the failure message
        /// is shown. OnKeepAliveTimer and ForceReconnect also enter here.
        /// </summary>
        void ToReconnectOnConnectionLost()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "ToReconnectOnConnectionLost", "Identify connection lost reason", "SFSCOMM");
            if (!forcedLoggedOut)
            {
                if (!string.IsNullOrEmpty(GlobalApp.Current.Username) && !string.IsNullOrEmpty(GlobalApp.Current.Password) && GlobalApp.Current.IsGameView && GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.RemoveAllUserTurn();
                }
                StartReconnect();
            }
            else
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "ToReconnectOnConnectionLost", "Forceful disconnect", "SFSCOMM");
                ResetReconnectionData();
                ResetKeepAliveTimer();
                ResetKeepAliveData();
                ResetReconnectTimer();
                ResetReconnectionData();
                LobbyController.Current.ShowReconnectionFailureMessage();
            }
        }

        /// <summary>
        /// Handles the server's userDisconnect command. The new device name is kept when the key is
        /// present and not null. Listeners are removed first, so the disconnect does not trigger a
        /// reconnect. IsLogged is cleared, so StartReconnect would also refuse.
        /// </summary>
        void OnUserDisconnect(ISFSObject sfsObject)
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, "OnUserDisconnect", "User are forcefully disconnect as he login from other device.", "SFSCOMM");
            if (sfsObject.ContainsKey("userNewDevice") && !sfsObject.IsNull("userNewDevice"))
                GlobalApp.Current.userNewDevice = sfsObject.GetUtfString("userNewDevice");
            RemoveSFSListeners();
            ResetKeepAliveTimer();
            ResetKeepAliveData();
            GlobalApp.Current.IsLogged = false;
            ResetReconnectTimer();
            ResetReconnectionData();
            LobbyController.Current.RemoveNodeSessionIdFromPreference();
            LobbyController.Current.ShowUserDisconnectMessage();
            NodeSocket.Instance.close() ;

        }

        /// <summary>
        /// Marks that a connection is in progress; OnConnectionResume or OnLogin clears the flag
        /// again.
        /// </summary>
        void OnConnectionRetry(BaseEvent evt)
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnConnectionRetry", "Show Reconnecting popup", "SFSCOMM");
            LobbyController.Current.OnConnectionRetry();
            GlobalApp.Current.ConnectingToSFSServer = true;

        }
        /// <summary>
        /// On resume the missed-tick count goes back to zero, so the gap is not counted as lost
        /// keep-alive replies; the timer itself keeps running. Exceptions from the lobby calls are
        /// logged and swallowed.
        /// </summary>
        void OnConnectionResume(BaseEvent evt)
        {
            try
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnConnectionResume", "Show reconnection success popup", "SFSCOMM");
                GlobalApp.Current.ConnectingToSFSServer = false;
                ResetKeepAliveData();
                LobbyController.Current.ShowReconnectionSuccessMessage();
                LobbyController.Current.SendNetworkSwitchVariableOnSFS();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, e, "OnConnectionResume");
            }
        }

        /// <summary>
        /// Applies the server flags from the login data, then branches on isReconnecting. A
        /// reconnect keeps the lobby filters, apart from lvs, and ends the reconnect cycle. A fresh
        /// login resets the filters and loads notes and pro user details. Both paths then start
        /// keep-alive, mark the user logged in and request settings, contest cards and the node
        /// socket. An exception is only logged, so later steps such as setting IsLogged do not run.
        /// </summary>
        void OnLogin(BaseEvent evt)
        {
            try
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "OnLogin", "Login success.", "SFSCOMM");
                GlobalApp.Current.ConnectingToSFSServer = false;
                ISFSObject dataObj = ((ISFSObject)evt.Params["data"]);
                SFSUser us = ((SFSUser)evt.Params["user"]);
                // Keeps the stored name when the server returns an empty one.
                if (!String.IsNullOrEmpty(us.Name))
                    GlobalApp.Current.Username = us.Name;
                if (dataObj.ContainsKey("crateEnableData"))
                    GlobalApp.Current.crateEnable = dataObj.GetBool("crateEnableData");
                if (dataObj.ContainsKey("isNewAnimation"))
                    GlobalApp.Current.ShowCardDealtWithTimestamp = dataObj.GetBool("isNewAnimation");
                if (dataObj.ContainsKey("isRabbitEnable"))
                    GlobalApp.Current.isRabbitEnable = dataObj.GetBool("isRabbitEnable");
                // Two separate flags change here: the local isReconnecting goes false, while
                // GlobalApp.Current.IsReconnecting goes true to mark this login as the end of a
                // reconnect.
                if (isReconnecting)
                {
                    GlobalApp.Current.lobbyfilter.cashFilter.lvs = dataObj.ContainsKey("lvs") ? dataObj.GetBool("lvs") : false;
                    loginThroughReconnection = true;
                    LobbyController.Current.ShowReconnectionSuccessMessage();
                    // Stops the reconnect timer so no further attempt fires after this login.
                    ResetReconnectTimer();
                    ResetReconnectionData();
                    isReconnecting = false;
                    GlobalApp.Current.IsReconnecting = true;
                    LobbyController.Current.SendNetworkSwitchVariableOnSFS();

                }
                else
                {
                    GlobalApp.Current.IsReconnecting = false;
                    loginThroughReconnection = false;
                    GlobalApp.Current.lobbyfilter.cashFilter.ResetToDefaultForConfigView();
                    GlobalApp.Current.lobbyfilter.cashFilter.lvs = dataObj.ContainsKey("lvs") ? dataObj.GetBool("lvs") : false;
                    GlobalApp.Current.lobbyfilter.sngFilter.ResetToDefaultForRoomView();
                    GlobalApp.Current.lobbyfilter.tourneyFilter.ResetToDefaultForRoomView();
                    // With lvs on, the lobby switches to config view; with it off, the preference
                    // is left as it was.
                    if (GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                        UserPrefrences.IsConfigView = true;
                    GameController.Current.GetAllNotes();
                    LobbyController.Current.GetProUserDetailsAsync();

                }
                // Zeroes the tick count and re-arms the keep-alive timer, so the first ping goes
                // out 5 s after login.
                SendKeepAlive();
                GlobalApp.Current.IsLogged = true;
                // Open game tabs survive login only when lvs is on.
                if (!GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                {
                    GlobalApp.Current.OpenGameTabs.Clear();
                }
                LobbyController.Current.GetUserSettings();
                LobbyController.Current.OnLoginResponse(true, "Login Success", loginThroughReconnection);
                LobbyController.Current.GetContestCards();
                NodeSocket.Instance.initSocket();

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, e, "onLogin");
            }
        }

        /// <summary>
        /// Error code 10 gets a generic message and first lets the lobby clear the session and log
        /// in afresh; if it does, nothing else here runs. Otherwise the stored credentials and
        /// session id are wiped. During a reconnect the cycle and keep-alive are ended and a
        /// reconnect failure is shown; otherwise a plain login failure is shown with the server's
        /// code.
        /// </summary>
        void OnLoginError(BaseEvent evt)
        {
            string errorMessage = (string)evt.Params["errorMessage"];
            Int32 errorCode = Convert.ToInt32(evt.Params["errorCode"]);
            if (errorCode == 10)
            {
                errorMessage = "Login failed. Please try again.";
                if (LobbyController.Current.ClearSessionAndFreshLoginIfNeeded())
                    return;
            }

            GlobalApp.Current.Username = string.Empty;
            GlobalApp.Current.Password = string.Empty;
            GlobalApp.Current.NodeSessionId = string.Empty;
            LobbyController.Current.RemoveNodeSessionIdFromPreference();
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "OnLoginError", "Login failed." + errorMessage, "SFSCOMM");
            if (isReconnecting)
            {
                OnReconnectFail();
                StopReconnect();
                ResetKeepAliveData();
                ResetKeepAliveTimer();
                LobbyController.Current.ShowReconnectionFailureMessage();
            }
            else
            {
                LobbyController.Current.LoginFailure(errorMessage, errorCode);
            }
        }

#endregion
#region commands

        /// <summary>
        /// Callback for AuthenticateUser. It reports the failure with code -1 and ignores its other
        /// arguments.
        /// </summary>
        private void OnSessionLoginError(string msg, bool b, string error)
        {
            LobbyController.Current.LoginFailure(msg, -1);
        }

        /// <summary>
        /// Chooses one of two routes. With a node session id, it sends a login request with an
        /// empty user name and password, and a data object carrying the session and app details.
        /// Without one, it asks the lobby to authenticate with the stored user name and password,
        /// reporting failure through OnSessionLoginError.
        /// </summary>
        public void LoginUser()
        {
            if (!string.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
            {
                ISFSObject dataObj = new SFSObject();
                dataObj.PutUtfString("appName", GlobalApp.Current.ApplicationKey);
                dataObj.PutBool("JApi", true);
                dataObj.PutUtfString("appVersion", GlobalApp.Current.AppVersion);
                // A null state name is stored back as empty, so stateName is always sent as a
                // string.
                if (GlobalApp.Current.StateName == null)
                    GlobalApp.Current.StateName = "";
                dataObj.PutUtfString("stateName", GlobalApp.Current.StateName);
                MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.LOGIN_LOGOUT, "LoginUser", "Sending login request userName:" + GlobalApp.Current.Username + ",AppVersion:" + GlobalApp.Current.AppVersion + ",ApplicationKey:" + GlobalApp.Current.ApplicationKey, "SFSCOMM");
                if (!string.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
                {
                    dataObj.PutUtfString("session", GlobalApp.Current.NodeSessionId);
                    // The audit log from Utility goes with the login, as it does with every
                    // SendSFSCommand.
                    dataObj.PutUtfString("al", Utility.GetAuditLog());
                    smartfox.Send(new LoginRequest(string.Empty, string.Empty, GlobalApp.Current.ZoneName, dataObj));
                }
            }
            else
                LobbyController.Current.AuthenticateUser(GlobalApp.Current.Username, GlobalApp.Current.Password, OnSessionLoginError);
        }

        #endregion

        #region KeepAlive
        /// <summary>
        /// Adds one Elapsed handler and starts the timer. ResetKeepAliveTimer must run first;
        /// otherwise the handler is attached twice and each tick counts twice.
        /// </summary>
        void InitKeepAliveTimer()
        {
            keepAliveTimer.Interval = Convert.ToInt32((KEEPALIVE_INTERVAL));
            keepAliveTimer.Elapsed += new ElapsedEventHandler(keepAliveTimer_Elapsed);
            keepAliveTimer.Enabled = true;
        }

        /// <summary>
        /// Removing a new delegate detaches the one added by InitKeepAliveTimer, because delegates
        /// compare equal by target and method.
        /// </summary>
        void ResetKeepAliveTimer()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.KEEP_ALIVE, "ResetKeepAliveTimer", "Reset keep alive timer", "SFSCOMM");
            keepAliveTimer.Elapsed -= new ElapsedEventHandler(keepAliveTimer_Elapsed);
            keepAliveTimer.Enabled = false;
            keepAliveTimer.Stop();
        }

        void ResetKeepAliveData()
        {
            currentCount = 0;
        }

        private void keepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            OnKeepAliveTimer();
        }

        /// <summary>
        /// Called after login and on every KeepAlive reply. The count goes to zero and the timer
        /// restarts, so the next tick comes a full interval after the reply.
        /// </summary>
        void SendKeepAlive()
        {
            ResetKeepAliveData();
            ResetKeepAliveTimer();
            InitKeepAliveTimer();
        }

        /// <summary>
        /// Each tick while connected and logged in adds one to currentCount. Up to repeatCount (3)
        /// it sends a KeepAlive request, and the replies keep the count near zero through
        /// SendKeepAlive. On the fourth tick without a reply, it marks a connection attempt, clears
        /// forcedLoggedOut and enters the reconnect path. During a reconnect the give-up branch is
        /// skipped and pings continue. While disconnected, or before MySelf is set, a tick does
        /// nothing.
        /// </summary>
        public void OnKeepAliveTimer()
        {
            if (smartfox.IsConnected && smartfox.MySelf != null)
            {
                currentCount++;
                if (currentCount > repeatCount && !isReconnecting)
                {
                    GlobalApp.Current.ConnectingToSFSServer = true;
                    LobbyController.Current.OnConnectionRetry();
                    forcedLoggedOut = false;
                    ToReconnectOnConnectionLost();
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.KEEP_ALIVE, "OnKeepAliveTimer", string.Format("keep.alive attempt failed at {0} & counter {1}", DateTime.Now.TimeOfDay.ToString(), currentCount), "SFSCOMM");
                }
                else
                {
                    ISFSObject dataObj = new SFSObject();
                    string KeepAliveTime = DateTime.Now.TimeOfDay.ToString();
                    // The tm field carries the server clock as HH:mm:ss only when a server time is
                    // known. Otherwise the request carries an empty object and the log shows the
                    // local time of day.
                    if (GlobalApp.Current.ServerDateTime != DateTime.MinValue)
                    {
                        KeepAliveTime = GlobalApp.Current.ServerDateTime.ToString("HH:mm:ss");
                        dataObj.PutUtfString("tm", KeepAliveTime);
                    }
                    smartfox.Send(new ExtensionRequest(Command.KeepAlive, dataObj));
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.KEEP_ALIVE, "OnKeepAliveTimer", string.Format("keep.alive send at {0} & counter {1} ", KeepAliveTime, currentCount), "SFSCOMM");
                }

            }
        }
        #endregion
        #region ReconnectTimer
        /// <summary>
        /// Attaches the handler, enables the timer and runs the first attempt at once instead of
        /// waiting 15 s. Like the keep-alive timer, it must follow ResetReconnectTimer so that only
        /// one handler is attached.
        /// </summary>
        void InitReconnectTimer()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "InitReconnectTimer", "Init reconnection timer", "SFSCOMM");
            if (reconnectTimer == null)
                reconnectTimer = new System.Timers.Timer(RECONNECTION_INTERVAL);
            reconnectTimer.Interval = Convert.ToInt32(RECONNECTION_INTERVAL);
            reconnectTimer.Elapsed += new ElapsedEventHandler(reconnectTimer_Elapsed);
            reconnectTimer.Enabled = true;
            reconnectTimer_Elapsed(null, null);
        }

        /// <summary>
        /// Stops the timer, detaches the handler and zeroes the attempt count; isReconnecting is
        /// left to ResetReconnectionData.
        /// </summary>
        void ResetReconnectTimer()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "ResetReconnectTimer", "Stop reconnection timer", "SFSCOMM");
            reconnectTimer.Elapsed -= new ElapsedEventHandler(reconnectTimer_Elapsed);
            reconnectTimer.Enabled = false;
            reconnectTimerCounter = 0;
        }

        /// <summary>
        /// Each tick under the cap makes one attempt. At the cap the client is discarded, the user
        /// marked logged out, the timer stopped and isReconnecting cleared before the failure
        /// message shows.
        /// </summary>
        private void reconnectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "ResetReconnectTimer", "Reconnection elapsed attmpets:" + reconnectTimerCounter.ToString(), "SFSCOMM");
            if (reconnectTimerCounter < MAX_RECONNECT_ATTEMPT)
                OnReconnectTimer();
            else
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "ResetReconnectTimer", "Reconnection 3 attmpets failed.", "SFSCOMM");
                RemoveSFSListeners();
                GlobalApp.Current.IsLogged = false;
                ResetReconnectTimer();
                ResetReconnectionData();
                LobbyController.Current.ShowReconnectionFailureMessage();
            }
        }

        /// <summary>
        /// Reconnects only when there is no client or it is not connected. If already connected and
        /// logged in, the cycle ends. If connected but not yet logged in, the pending login is left
        /// to finish. The count rises in every case, so waiting in the connected state still uses
        /// up attempts.
        /// </summary>
        private void OnReconnectTimer()
        {
            if (smartfox == null || ((smartfox != null) && !smartfox.IsConnected))
            {
                ConnectToSfsServer();
            }
            else
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnReconnectTimer", "Smartfox is already connected.", "SFSCOMM");
                if (GlobalApp.Current.IsLogged)
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnReconnectTimer", "Already Logged in So, Clearing reconnection flags", "SFSCOMM");
                    ResetReconnectTimer();
                    ResetReconnectionData();
                }
            }
            reconnectTimerCounter++;
        }
        #endregion
        #region reconnect
        /// <summary>
        /// Runs only for a logged-in user with no reconnect running. It closes the node socket and
        /// stops keep-alive and any earlier reconnect timer. It sets isReconnecting after the
        /// resets, which clear it, then discards the client and clears IsLogged. With IsLogged
        /// false, a second connection-lost event takes the else branch and does nothing but log,
        /// since isReconnecting is true.
        /// </summary>
        void StartReconnect()
        {
            try
            {
                if (GlobalApp.Current.IsLogged)
                {
                    if (!isReconnecting)
                    {
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "StartReconnect", "Starting reconnection...", "SFSCOMM");
                        NodeSocket.Instance.close();
                        ResetReconnectionData();
                        ResetKeepAliveTimer();
                        ResetKeepAliveData();
                        ResetReconnectTimer();
                        ResetReconnectionData();
                        isReconnecting = true;
                        RemoveSFSListeners();
                        GlobalApp.Current.IsLogged = false;
                        GlobalApp.Current.tableMergeRoomName = string.Empty;
                        Utility.ClearAuditLog();
                        LobbyController.Current.OnConnectionRetry();
                        InitReconnectTimer();
                    }
                }
                else
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "StartReconnect", "Reconnection is not needed as user is login.", "SFSCOMM");
                    // Outside a reconnect, a user who is not logged in has the login form cleared.
                    if (!isReconnecting)
                        GameApplication.Current.LoginActivity?.ClearLoginForm("");
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, e, "StartReconnect");
            }

        }

        /// <summary>
        /// Clears only the local flag; the timers are left to their own Reset methods.
        /// </summary>
        private void ResetReconnectionData()
        {
            isReconnecting = false;
        }

        /// <summary>
        /// Ends a reconnect cycle for good: the user is marked logged out and the reconnect timer
        /// stopped, with its count zeroed.
        /// </summary>
        void StopReconnect()
        {
            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "StopReconnect", "Stopping reconnection.", "SFSCOMM");
            if (isReconnecting)
            {
                isReconnecting = false;
            }
            GlobalApp.Current.IsLogged = false;
            ResetReconnectTimer();
            ResetReconnectionData();
        }

        void OnReconnectFail()
        {
            isReconnecting = false;
        }

        #endregion



        /// <summary>
        /// Poker Specific Command Callback
        /// </summary>
        void OnExtensionResponse(BaseEvent evt)
        {
            // Dispatches every server extension reply on its command string. Nearly every case
            // casts params to SFSObject and hands it to a controller. Replies are ignored while
            // smartfox is null.
            if (smartfox != null)
            {
                string strCmd = (string)evt.Params["cmd"];

                // KeepAlive replies skip this log line; they arrive about every 5 s.
                if (!strCmd.Equals(Command.KeepAlive))
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, strCmd, "received.", "SFSCOMM");
                }
                switch (strCmd)
                {
                    case Command.Seat:
                        {
                            SFSObject sfsoParams = (SFSObject)evt.Params["params"];
                            GameController.Current.onGameSeat(sfsoParams);
                            break;
                        }

                    case Command.JoinRoom:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            JoinedRoom(sfoData);
                            break;
                        }

                    case Command.JoinedRooms:
                        {

                            // Rebuilds the restore queue from the server's list, leaving out any
                            // name that contains SPRINT in any case.
                            JoinedRooms = new List<String>();
                            SFSObject joinRoomData = (SFSObject)evt.Params["params"];
                            string[] configNames = joinRoomData.GetUtfStringArray("configName");
                                List<string> rooms = joinRoomData.GetUtfStringArray("rooms").ToList<string>();
                            
                            foreach (var roomName in rooms)
                            {
                                if (!roomName.Trim().ToUpper().Contains("SPRINT"))
                                {
                                    JoinedRooms.Add(roomName);
                                }
                            }

                            if (GlobalApp.Current.listRoomNameGameType == null)
                                GlobalApp.Current.listRoomNameGameType = new List<MultiRoom>();
                            else
                                GlobalApp.Current.listRoomNameGameType.Clear();
                            // Counts game tables: names without mttlobby or sprint, in any case.
                            // joinedRoomCount first takes the queue size, which includes tourney
                            // lobbies.
                            int notMttLobbyRooms = rooms.Count(s => !s.ToLower().Contains("mttlobby") && !s.ToLower().Contains("sprint"));
                            LogManager.WriteToFile(LogManager.LogTags.RESTORE_JOINED_ROOMS, "OnExtensionResponse", "Non mttlobby & sng count from restore joined rooms :" + notMttLobbyRooms.ToString(), "SFSCOMM");
                            GlobalApp.Current.joinedRoomCount = JoinedRooms.Count;

                            // The MultiRoom list is built only when there are more game tables
                            // than RoomJoinLimit and config names were sent; joinedRoomCount then
                            // becomes that list's length.
                            if (notMttLobbyRooms > GlobalApp.Current.RoomJoinLimit && configNames != null)
                            {
                                List<string> alreadyjoinedConfigNames = configNames.ToList<string>();
                                rooms.RemoveAll(x => x.ToLower().Contains("mttlobby"));
                                for (int i = 0; i < rooms.Count; i++)
                                {
                                    if (!rooms[i].ToLower().Contains("mttlobby") && !rooms[i].ToLower().Contains("sprint"))
                                    {
                                        var room = rooms[i];
                                        var splitRoomName = room.Split("#");
                                        string configName = string.Empty;
                                        // Each config name is read at the same index as its room
                                        // in the list after MTTLobby names are removed. A missing
                                        // entry leaves the name empty.
                                        if (alreadyjoinedConfigNames != null && alreadyjoinedConfigNames.Count() > i)
                                            configName = alreadyjoinedConfigNames[i];
                                        MultiRoom multiRoom = new MultiRoom();
                                        multiRoom.GameType = Utility.GameType(splitRoomName[0]);
                                        multiRoom.RoomNameId = room;
                                        multiRoom.IsTakeSeat = false;
                                        multiRoom.roomname = configName;
                                        // A config name such as "abc #Active" is split on " #":
                                        // "abc" becomes the name, and IsTakeSeat is true because
                                        // the second part contains active.
                                        if (configName.Contains("#"))
                                        {
                                            string[] detail = configName.Split(" #");
                                            multiRoom.roomname = detail[0];

                                            multiRoom.IsTakeSeat = detail[1].ToLower().Contains("active");

                                        }

                                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, strCmd, "******* rooms" + rooms[i] + "*******  alreadyjoinedConfigNames" + configName, "SFSCOMM");
                                        GlobalApp.Current.listRoomNameGameType.Add(multiRoom);
                                    }
                                }
                                GlobalApp.Current.joinedRoomCount = GlobalApp.Current.listRoomNameGameType.Count;
                            }

                            // After a reconnect login, a non-empty MultiRoom list goes to the
                            // lobby's RestoreJoinedRoom. Otherwise JoinedRoom runs with this same
                            // data, which restores from the queue unless the data has watch set to
                            // false.
                            if (loginThroughReconnection)
                            {
                                if (GlobalApp.Current.listRoomNameGameType != null && GlobalApp.Current.listRoomNameGameType.Count > 0)
                                    LobbyController.Current.RestoreJoinedRoom();
                                else{
                                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.RESTORE_JOINED_ROOMS, "OnExtensionResponse", "Ignore sprint tables from restore joined rooms.", "SFSCOMM");
                                    JoinedRoom(joinRoomData);
                                }
                            }
                            break;
                        }
                    case Command.KeepAlive:
                        {
                            // A reply to a KeepAlive ping: the count is reset and the timer
                            // restarted.
                            SendKeepAlive();
                            break;
                        }
                    case Command.RoomData:
                        {
                            try
                            {
                                SFSObject sfoRoomdata = (SFSObject)evt.Params["params"];
                                string strResult = sfoRoomdata.GetUtfString("roomName");
                                // A name whose part before the first '#' is MTTLobby goes to the
                                // tourney lobby; any other name is a table join response. An
                                // exception is logged and the event dropped.
                                if (strResult.Split('#')[0].Equals("MTTLobby"))
                                    TourneyLobbyController.Current.MTTClientReady(strResult, true);
                                else
                                    LobbyController.Current.OnRoomJoinResponse(sfoRoomdata);
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, ex, Command.RoomData);
                            }
                            break;
                        }
                    case Command.SeatInfo:
                        {
                            SFSObject sfoSeatinfo = (SFSObject)evt.Params["params"];
                            GameController.Current.onSeatInfo(sfoSeatinfo);
                            break;
                        }
                    case Command.GameInfo:
                        {
                            SFSObject sfoGameinfo = (SFSObject)evt.Params["params"];
                            GameController.Current.GetGameInfo(sfoGameinfo);
                            break;
                        }
                    case Command.Account:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.OnAccountRequest(sfoData);
                            break;
                        }
                    case Command.UserCount:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            string strUsercount = sfoData.GetUtfString(Command.UserCountStr);
                            string usercountConfigTable = sfoData.GetUtfString(Command.UserCountConfigTableStr);
                            // The config-table count becomes null when the lobby is in config view
                            // or the chip type is tourney, unless the game type is SNG. An SNG
                            // game type always passes the table count.
                            if ((UserPrefrences.IsConfigView || GlobalApp.Current.ChipType.ToLower() == "tourney") && GlobalApp.Current.gameType.ToUpper() != "SNG")
                                LobbyController.Current.OnUserCount(strUsercount, null);
                            else
                                LobbyController.Current.OnUserCount(strUsercount, usercountConfigTable);
                            break;
                        }
                    case Command.TakeSeat:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            int chips = sfoData.GetInt("myChips");

                            GameController.Current.GameTakeSeatResponse(sfoData);
                            break;
                        }
                    case Command.GameStart:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnGameStart(sfoData);
                            break;
                        }
                    case Command.RoundEnd:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            string roomName = sfoData.GetUtfString("roomName");
                            int delay = sfoData.GetInt("delay");
                            GameController.Current.OnGameRounded(delay, roomName);
                            break;
                        }

                    case Command.HoleCard:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.GetHoleCard(true, sfsoData);
                            break;
                        }
                    case Command.Pot:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.GetPotInfo(true, sfsoData);
                            break;
                        }
                    case Command.CommunityCard:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.GetCommunityCard(true, sfsoData);
                            break;
                        }
                    case Command.ToVIP:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            // The conversion reaches the table only when ret and inGameConversion
                            // are both true and a current room is set; other replies are dropped.
                            bool success = sfsoData.GetBool("ret");
                            bool inGameConversion = sfsoData.GetBool("inGameConversion");
                            if (success && inGameConversion && !string.IsNullOrEmpty(GlobalApp.Current.CurrentRoom))
                            {
                                GameController.Current.OnRealToVip(GlobalApp.Current.CurrentRoom, sfsoData);
                            }

                            break;
                        }
                    case Command.TopUpResponse:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnTopUpResponse(true, sfsoData);
                            break;
                        }
                    case Command.UserTurn:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            int playerid = sfsoData.GetInt("playerid");
                            int gameStateKey = sfsoData.GetInt("gameStateKey");
                            bool isGameInfo = false;
                            // A playerid of -1 is dropped, and so is a game-info turn whose
                            // turnTime is -1. Only other turns reach the controller.
                            if (playerid == -1)
                            {
                                break;
                            }
                            if (sfsoData.ContainsKey("isGameInfo"))
                            {
                                isGameInfo = sfsoData.GetBool("isGameInfo");
                            }
                            if (isGameInfo)
                            {
                                if (sfsoData.GetInt("turnTime") == -1)
                                    break;
                            }
                            GameController.Current.OnUserTurn(true, playerid, sfsoData);

                            break;
                        }
                    case Command.RowClickData:
                        {
                            // Fields arrive as wrapped strings. Room entries are joined by ','
                            // with each entry shaped "name$vacant". The player, chip and wait-list
                            // fields hold one part per room joined by '#', each part a
                            // ','-separated list. A missing field leaves an empty array.
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];

                            string roomNameByPlayOptionsStr = string.Empty;
                            string playerNamesStr = string.Empty;
                            string playerChips = string.Empty;
                            string waitListCount = string.Empty;
                            int configId = -1;
                            if (sfsoData.ContainsKey(Command.RoombyPlayoptionStr))
                                roomNameByPlayOptionsStr = ((SFSDataWrapper)sfsoData.GetData(Command.RoombyPlayoptionStr)).Data.ToString();
                            if (sfsoData.ContainsKey(Command.PlayerNamesStr))
                                playerNamesStr = ((SFSDataWrapper)sfsoData.GetData(Command.PlayerNamesStr)).Data.ToString();
                            if (sfsoData.ContainsKey("playerChips"))
                                playerChips = ((SFSDataWrapper)sfsoData.GetData("playerChips")).Data.ToString();
                            if (sfsoData.ContainsKey("configId"))
                                configId = sfsoData.GetInt("configId");
                            if (sfsoData.ContainsKey("waitListCount"))
                                waitListCount = ((SFSDataWrapper)sfsoData.GetData("waitListCount")).Data.ToString();

                            RoomDetailEntityList roomListItemModels = new RoomDetailEntityList();
                            string[] roomNamesArray = new string[0];
                            string[] playerNamesArray = new string[0];
                            string[] stakesArray = new string[0];
                            string[] waitListArray = new string[0];
                            if (!string.IsNullOrEmpty(roomNameByPlayOptionsStr))
                                roomNamesArray = roomNameByPlayOptionsStr.Split(',');
                            if (!string.IsNullOrEmpty(playerChips))
                                stakesArray = playerChips.Split('#');
                            if (!string.IsNullOrEmpty(playerNamesStr))
                                playerNamesArray = playerNamesStr.Split('#');
                            if (!string.IsNullOrEmpty(waitListCount))
                                waitListArray = waitListCount.Split('#');

                            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.ROOMLIST, "OnExtensionResponse", string.Format("roomnamesarray:{0},stakesArray:{1},playernamesarray:{2}", String.Join("@", roomNamesArray), String.Join("@", stakesArray), String.Join("@", playerNamesArray)), "SFSComm");
                            int count = 0;
                            // Each per-room array is read at the room's index. A room with no
                            // matching '#' part gets an empty list.
                            foreach (string roomNameData in roomNamesArray)
                            {
                                // IsVacant is true only when the part after '$' is exactly "true".
                                string[] roomNameSplit = roomNameData.Split('$');
                                RoomDetailEntity roomListItemModel = new RoomDetailEntity
                                {
                                    RoomName = roomNameSplit[0],
                                    IsVacant = roomNameSplit[1] == "true" ? true : false,
                                    RoomUsers = count < playerNamesArray.Length ? playerNamesArray[count].Split(',').ToList() : new List<string>(),
                                    AvgStakes = count < stakesArray.Length ? stakesArray[count].Split(',').ToList() : new List<string>(),
                                    waitListCount = count < waitListArray.Length ? waitListArray[count].Split(',').ToList() : new List<string>()
                                };
                                roomListItemModels.Add(roomListItemModel);
                                count++;
                            }
                            // Order comes from three passes over the list sorted by ascending
                            // player count, then reversed. For X(vacant, 2 users), Y(not vacant,
                            // 6), Z(vacant, 0) and W(vacant, 4): sorted Z,X,W,Y; the passes give
                            // Y, then Z, then X,W; reversed W,X,Z,Y. Vacant tables with players
                            // come first, most players first, then empty tables, then non-vacant
                            // ones.
                            roomListItemModels.Sort((a, b) => a.RoomUsers.Count.CompareTo(b.RoomUsers.Count));
                            var temp = new List<RoomDetailEntity>();
                            foreach (var item in roomListItemModels.FindAll(a => a.IsVacant == false))
                            {
                                temp.Add(item);
                            }
                            foreach (var item in roomListItemModels.FindAll(a => a.RoomUsers.Count == 0))
                            {
                                temp.Add(item);
                            }
                            foreach (var item in roomListItemModels.FindAll(a => a.IsVacant == true && a.RoomUsers.Count != 0))
                            {
                                temp.Add(item);
                            }
                            temp.Reverse();
                            LobbyController.Current.OnRoomDetails(temp, configId);
                            break;
                        }
                    case Command.BuyInData:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            // A non-empty fRoom sends the buy-in data to the game view; otherwise
                            // it goes to the lobby.
                            if (sfoData.ContainsKey("fRoom") && !string.IsNullOrEmpty(sfoData.GetUtfString("fRoom")))
                            {
                                GameController.Current.OnBuyindata(sfoData);
                            }
                            else
                            {
                                LobbyController.Current.OnBuyindata(sfoData);
                            }
                            break;
                        }
                    case Command.UserAction:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnUserAction(sfsoData);
                            break;
                        }
                    case Command.Winner:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnWinner(true, sfsoData);
                            break;
                        }

                    case Command.PlayerAway:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnPlayerAway(true, sfsoData);
                            break;
                        }
                    case Command.Dealer:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnDealerInfo(true, sfsoData); //show the dealer
                            break;
                        }
                    case Command.Blinds:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.GetBlinds(true, sfsoData);
                            break;
                        }
                    case Command.BankingDeductionWarning:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            break;
                        }
                    case Command.AllIn:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnAllInResponse(true, sfsoData);
                            break;
                        }
                    case Command.SittingOut:
                        {
                            SFSObject sfoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnSitOutResponse(sfoData);
                            break;
                        }
                    case Command.WaitListUpdate:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnWaitListUpdate(sfsoData);
                            break;
                        }
                    case Command.AllowTakeSeat:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnTakeSeatRequest(true, sfsoData);
                            break;
                        }
                    case Command.MttUpdate:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            var roomName = sfsoData.GetUtfString("roomName");
                            GameController.Current.MttUpdate(roomName, sfsoData);
                            break;
                        }
                    case Command.ReturnPotMoney:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnReturnPotMoney(sfsoData);
                            break;
                        }
                    case Command.AnteTaken:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomName = sfsoData.GetUtfString("roomName");
                            GameController.Current.AnteTaken(roomName, sfsoData);
                            break;
                        }
                    case Command.RebuyChipInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomName = sfsoData.GetUtfString("roomName");
                            GameController.Current.RebuyChipsInfo(roomName, sfsoData);
                            break;
                        }
                    case Command.Rebuy:
                        {
                            break;
                        }
                    case Command.RebuyTimer:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomName = sfsoData.GetUtfString("roomName");
                            GameController.Current.MttRebuyTimer(roomName, sfsoData);
                            break;
                        }
                    case Command.RebuySuccessUserList:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomName = sfsoData.GetUtfString("roomName");
                            GameController.Current.MttRebuySuccessUsers(roomName, sfsoData);
                            break;
                        }
                    case Command.Ended:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.HideDealMakingSwitch(sfsoData);
                            break;
                        }
                    // The type array holds the header at 0, the body at 1 and, for toasts, an
                    // optional position at 2. Headers are compared trimmed and upper-cased, except
                    // rabbitmsg, which is compared lower-cased. An exception, such as a type array
                    // shorter than two items, is caught and only its text logged, so that message
                    // is dropped.
                    case Command.Message:
                        {
                            {
                                try
                                {
                                    SFSObject sfsoData = (SFSObject)evt.Params["params"];
                                    string[] str = sfsoData.GetUtfStringArray("type");
                                    string header = str[0];
                                    string body = str[1];
                                    string RoomName = sfsoData.GetUtfString("roomName");
                                    LogManager.WriteToFile("game.Message :  type= " + header + " message= " + body + " RoomName= " + RoomName);
                                    // The final add-on button is shown only when the flag is true
                                    // and a room is named; false does not hide it.
                                    if (!string.IsNullOrEmpty(RoomName) && sfsoData.ContainsKey("showFinalAddonButton"))
                                    {
                                        bool showFinalAddonButton = sfsoData.GetBool("showFinalAddonButton");
                                        if (showFinalAddonButton)
                                            GameController.Current.ShowFinalAddOnButton(RoomName, showFinalAddonButton);
                                    }
                                    if (header.Trim().ToUpper() == "DC")
                                    {
                                        if (str.Length >= 2)
                                            GameController.Current.OnDealerMessage(true, sfsoData);
                                    }
                                    else if (header.Trim().ToUpper() == "NON_FTD_ALERT_MSG")
                                    {
                                        if (sfsoData.ContainsKey("roomName") && !string.IsNullOrEmpty(RoomName))
                                            GameController.Current.GameInfoMessageExecute(RoomName, body, header);
                                        else
                                            LobbyController.Current.LobbyMessageExecute(body, header.Trim().ToUpper());
                                    }
                                    else if (header.Trim().ToUpper() == "ALERT" || header.Trim().ToUpper() == "INFO")
                                    {
                                        // A LIMIT_SETTY_REACHED code is handled only for tourney
                                        // lobby rooms. Other alert or info messages go to the room
                                        // whenever the roomName key is present, even when empty,
                                        // and to the lobby otherwise.
                                        if (sfsoData.GetUtfString("infoMsgCode") == "LIMIT_SETTY_REACHED")
                                        {
                                            if (RoomName.Contains("MTTLobby#"))
                                                TourneyLobbyController.Current.MttLobbyMessageExecute(RoomName, body);
                                        }
                                        else if (sfsoData.ContainsKey("roomName"))
                                            GameController.Current.GameInfoMessageExecute(RoomName, body, header);
                                        else
                                            LobbyController.Current.LobbyMessageExecute(body, header.Trim().ToUpper());
                                    }
                                    else if (header.Trim().ToUpper() == "ROOM UNAVAILABLE")
                                    {
                                        // Without a room name, or when the game view is not
                                        // showing, the notice goes to the lobby. Otherwise it is
                                        // shown at the table with an empty header.
                                        if (string.IsNullOrEmpty(RoomName) || !GlobalApp.Current.IsGameView)
                                            LobbyController.Current.LobbyMessageExecute(body, header.Trim().ToUpper());
                                        else
                                            GameController.Current.GameInfoMessageExecute(RoomName, body, "");
                                    }
                                    else if (header.Trim().ToUpper() == "BLIND_LEVEL")
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.MTT_BLIND_LEVEL, "game.message", "Updating mtt blind level", RoomName);
                                        GameController.Current.UpdateMttBlindInfo(RoomName, body);
                                    }
                                    else if (header.Trim().ToUpper() == "BLIND_LEVEL1")
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.MTT_BLIND_LEVEL, "game.message", "Updating mtt blind level1", RoomName);
                                        GameController.Current.UpdateMttBlinds(RoomName, body);
                                    }
                                    else if (header.Trim().ToUpper() == "SUCCESS")
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "game.message", "Daily bonus granted success.", "LOBBY");
                                    }
                                    else if (header.Trim().ToUpper() == "WINNING_DETAILS")
                                    {
                                        // winningAmount, winType, bountyAmount, panReq, isForceEnd
                                        // and mttRank are read without a key check; only
                                        // targetTourney is optional, defaulting to empty.
                                        var winningAmount = sfsoData.GetIntArray("winningAmount").ToList<int>();
                                        var winType = sfsoData.GetUtfStringArray("winType").ToList<string>();
                                        int bountyAmount = sfsoData.GetInt("bountyAmount");
                                        bool panReq = sfsoData.GetBool("panReq");
                                        bool isForceEnd = sfsoData.GetBool("isForceEnd");
                                        int mttRank = sfsoData.GetInt("mttRank");
                                        string targetTourney = string.Empty;
                                        if (sfsoData.ContainsKey("targetTourney"))
                                            targetTourney = sfsoData.GetUtfString("targetTourney");
                                        LogManager.WriteToFile(LogManager.LogTags.MTT_WINNING_POPUP, "game.message", string.Format("Show tourney winning popup winningAmount:{0},winType:{1},bountyAmount:{2},panReq:{3},mttRankwinner{4},targetTourney{5},winType{6}", winningAmount, winType, bountyAmount, panReq, mttRank, targetTourney, winType), RoomName);
                                        GameController.Current.MttWinningDetails(RoomName, winningAmount, winType, bountyAmount, panReq, isForceEnd, targetTourney, mttRank);
                                    }
                                    else if (header.Trim().ToUpper() == "MTT_BREAK")
                                    {
                                        if (!string.IsNullOrEmpty(RoomName))
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TOURNEY_MSG, "game.message", "Show tourney break message", RoomName);
                                            GameController.Current.ShowBreakTourneyMessage(RoomName, body);
                                        }
                                    }
                                    else if (header.Trim().ToUpper() == "INFORMATION")
                                    {
                                        if (!string.IsNullOrEmpty(RoomName))
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.POSTBB, "game.message", "Show post bb in next hand msg", RoomName);
                                            GameController.Current.ShowPostBBMsgInNextHand(RoomName, body);
                                        }
                                    }
                                    else if (header.Trim().ToUpper() == "TOAST" || header.Trim().ToLower() == "rabbitmsg")
                                    {
                                        // Toast position defaults to "3" when the type array has
                                        // no third item. A room name routes the toast to that
                                        // table, otherwise to the lobby.
                                        string position = "3";
                                        if (str.Length >= 3)
                                        {
                                            position = str[2];
                                        }
                                        LogManager.WriteToFile(LogManager.LogTags.CHECK_MESSAGE, "game.message", "Showing toast msg.", RoomName);
                                        if (!string.IsNullOrEmpty(RoomName))
                                            GameController.Current.ShowToastMsg(RoomName, body, position);
                                        else
                                            LobbyController.Current.ShowToastMsg(body);
                                    }
                                    else if (header.Trim().ToUpper() == "PVT_TABLE_CLOSURE")
                                    {
                                        if (!string.IsNullOrEmpty(RoomName))
                                        {
                                            GameController.Current.SendPvtTableExpire(RoomName, body);
                                        }
                                    }
                                    else if (header.Trim().ToUpper() == "TABLE_DESTROY")
                                    {
                                        // timer defaults to -1 when the server omits it.
                                        int timer = -1;
                                        if (sfsoData.ContainsKey("timer"))
                                        {
                                            timer = sfsoData.GetInt("timer");
                                        }
                                        if (!string.IsNullOrEmpty(RoomName))
                                        {
                                            GameController.Current.SendTableDestroy(RoomName, body, timer);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MonoPoker.Utilities.LogManager.WriteToFile(ex.Message);
                                }
                            }
                            break;
                        }
                    case Command.GameStartTime:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnGameStartTime(true, sfsoData);
                            break;
                        }
                    case Command.LeaveRoomReq:
                        {
                            // A server-side leave closes the table through the same controller
                            // call used in OnUserExitRoom for the player's own exit.
                            var roomName = ((SFSObject)evt.Params["params"]).GetUtfString("roomName");
                            GameController.Current.OnLeaveRoomRequest(roomName);
                            break;

                        }
                    case Command.MTTLeave:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttLeave(sfsoData);
                            break;
                        }
                    case Command.MTTTables:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttTables(sfsoData);
                            break;
                        }
                    case Command.MTTInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnInfo(sfsoData);
                            break;
                        }
                    case Command.MTTRank:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttRank(sfsoData);
                            break;
                        }
                    case Command.MTTRanks:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttRanks(sfsoData);
                            break;
                        }
                    case Command.MTTPrizes:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttPrize(sfsoData);
                            break;
                        }
                    case Command.MTTStatus:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttStatus(sfsoData);
                            break;
                        }
                    case Command.MTTTourneyEndTime:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttTourneyEndTime(sfsoData);
                            break;
                        }
                    case Command.MTTAcc:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttAccount(sfsoData);
                            break;
                        }
                    case Command.MTTRebuy:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttRebuy(sfsoData);
                            break;
                        }
                    case Command.MTTRebuyInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttRebuyInfo(sfsoData);
                            break;
                        }
                    case Command.MttInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttInfo(sfsoData);
                            break;
                        }

                    case Command.MTTDisable:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttDisable(sfsoData);
                            break;
                        }
                    case Command.MTTReg:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttReg(sfsoData);
                            break;
                        }
                    case Command.MTTResponse:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnMttResponse(sfsoData);
                            break;
                        }
                    case Command.MTTRankListPerPage:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnRankListPerPage(sfsoData);
                            break;
                        }
                    case Command.MTTTourneyInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnTourneyInfo(sfsoData);
                            break;
                        }

                    case Command.MTTRegPlayersInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnRegPlayersInfo(sfsoData);
                            break;
                        }
                    case Command.MTTCurrentAndNextBlinds:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnCurrentAndNextBlinds(sfsoData);
                            break;
                        }
                    case Command.MTTTargetTourney:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnTargetTourney(sfsoData);
                            break;
                        }
                    case Command.MTTEntryChipValidations:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnEntryChipValidations(sfsoData);
                            break;
                        }
                    case Command.STTWinner:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnSttWinner(sfsoData);
                            break;
                        }
                    case Command.STTLooser:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnSttLooser(sfsoData);
                            break;
                        }
                    case Command.Muck:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string startTime = "";
                            int duration = 0;
                            // Timestamp and duration are used only when both are present;
                            // otherwise the controller gets an empty start time and a duration of
                            // 0. Tease and Rabbit below follow the same rule.
                            if (sfsoData.ContainsKey("timestamp") && sfsoData.ContainsKey("duration"))
                            {
                                startTime = sfsoData.GetUtfString("timestamp");
                                duration = sfsoData.GetInt("duration");
                            }
                            GameController.Current.OnMuckResponse(sfsoData, startTime, duration);
                            break;
                        }
                    case Command.Tease:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string startTimeTease = "";
                            int durationTease = 0;
                            if (sfsoData.ContainsKey("timestamp") && sfsoData.ContainsKey("duration"))
                            {
                                startTimeTease = sfsoData.GetUtfString("timestamp");
                                durationTease = sfsoData.GetInt("duration");
                            }
                            GameController.Current.OnTeaseResponse(sfsoData, startTimeTease, durationTease);
                            break;
                        }
                    case Command.Rabbit:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string startTimeRabbit = "";
                            int durationRabbit = 0;
                            if (sfsoData.ContainsKey("timestamp") && sfsoData.ContainsKey("duration"))
                            {
                                startTimeRabbit = sfsoData.GetUtfString("timestamp");
                                durationRabbit = sfsoData.GetInt("duration");
                            }
                            GameController.Current.OnRabbitResponse(sfsoData, startTimeRabbit, durationRabbit);
                            break;
                        }
                    case Command.DailyBonus:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            break;
                        }

                    case Command.userJoinedList:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            List<int> joinedGameList = sfsoData.GetIntArray("joinedGameList").ToList<int>();
                            List<int> joinedTourneyList = sfsoData.GetIntArray("joinedTourneyList").ToList<int>();
                            // The SNG table and waiting-config lists are optional and reach the
                            // lobby as null when absent; the game and tourney lists are read
                            // without a check.
                            List<string> joinedRoomList = null;
                            if (sfsoData.ContainsKey("joinedSNGTableList"))
                                joinedRoomList = sfsoData.GetUtfStringArray("joinedSNGTableList").ToList<string>();
                            List<string> waitingConfigList = null;
                            if (sfsoData.ContainsKey("waitingConfigList"))
                                waitingConfigList = sfsoData.GetUtfStringArray("waitingConfigList").ToList<string>();
                            LobbyController.Current.getUserJoinedList(joinedGameList, joinedTourneyList, joinedRoomList, waitingConfigList);
                            break;
                        }

                    case Command.finalAddonStart:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnFinalAddonStart(sfsoData);
                            break;
                        }
                    case Command.bountyPlayerList:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnBountyPlayers(sfsoData);
                            break;
                        }
                    case Command.reEnterChip:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OpenReEntryForm(sfsoData);
                            break;
                        }
                    case Command.breakTimer:
                        {
                            try
                            {
                                SFSObject sfsoData = (SFSObject)evt.Params["params"];
                                string RoomName = sfsoData.GetUtfString("roomName");
                                int breakTimeLeft = sfsoData.GetInt("breakTimeLeft");
                                if (sfsoData.ContainsKey("timestamp"))
                                {
                                    // The timestamp's age, returned by Utility in milliseconds, is
                                    // turned into seconds and subtracted only when it is at least
                                    // 1 s. Convert.ToInt32 rounds to the nearest even number: an
                                    // age of 2500 ms gives 2.5, rounded to 2, so 60 s left becomes
                                    // 58.
                                    var differenceInTimeSeconds = Utility.DifferenceServerTimeNTimestamp(sfsoData.GetUtfString("timestamp")) / 1000.00;
                                    if (differenceInTimeSeconds >= 1)
                                        breakTimeLeft -= Convert.ToInt32(differenceInTimeSeconds);
                                }
                                GameController.Current.ShowTourneyBreakTimer(RoomName, breakTimeLeft,sfsoData);
                            }
                            catch (Exception ex)
                            {
                                MonoPoker.Utilities.LogManager.WriteToFile(ex.Message);
                            }
                            break;
                        }
                    case Command.ReEnterButton:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnReEnterButton(sfsoData);
                            break;
                        }
                    case Command.LateRegButton:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.OnLateRegDisable(sfsoData);
                            break;
                        }
                    case Command.crazyHostTimer:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnCrazyPTimer(sfsoData);
                            break;
                        }
                    case Command.discardedCard:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            int playerId = sfsoData.GetInt("playerId");
                            GameController.Current.OnDiscardedCard(sfsoData);
                            break;
                        }
                    case Command.selectedCard:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnSelectedCard(sfsoData);
                            break;
                        }
                    case Command.userDisconnect:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            // Hands off to OnUserDisconnect, which ends the session without
                            // reconnecting.
                            OnUserDisconnect(sfsoData);
                            break;
                        }
                    case Command.userStats:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnUserStatsData(sfsoData);
                            break;
                        }
                    case Command.userPreferences:
                        {
                            string prefData = ((SFSObject)evt.Params["params"]).GetUtfString("userPreferences");
                            LobbyController.Current.OnUserPrefrences(prefData);
                            break;
                        }
                    case Command.omahaStrength:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.ShowOmahaHandStrength(sfsoData);
                            break;
                        }
                    case Command.mttStatus:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            short status = sfsoData.GetShort("status");
                            int configId = sfsoData.GetInt("configId");
                            string rName = string.Empty;
                            // rName defaults to empty when the server leaves it out.
                            if (sfsoData.ContainsKey("rName"))
                                rName = sfsoData.GetUtfString("rName");
                            LobbyController.Current.updateTourneyLobby(status, configId, rName);
                            break;
                        }
                    case Command.myRank:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.UpdateMyRankOnTourneyLobby(sfsoData);
                            break;
                        }
                    case Command.entries:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.UpdateEntriesOnTourneyLobby(sfsoData);
                            break;
                        }
                    case Command.chipDetails:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            TourneyLobbyController.Current.UpdateChipInfoOnSummary(sfsoData);
                            break;
                        }
                    case Command.tableAutoMuck:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomName = sfsoData.GetUtfString("roomName");
                            bool isAutoMuckChecked = sfsoData.GetBool("isAutoMuckChecked");
                            GameController.Current.UpdateAutoMuck(roomName, isAutoMuckChecked);
                            break;
                        }
                    case Command.rebuyAddonShow:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomName = sfsoData.GetUtfString("roomName");
                            bool showRebuy = sfsoData.GetBool("showRebuy");
                            bool showAddon = sfsoData.GetBool("showAddon");
                            GameController.Current.ShowAutoAddonRebuy(roomName, showRebuy, showAddon);
                            break;
                        }
                    case Command.roomSwitch:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string fromRoom = sfsoData.GetUtfString("fromRoom");
                            string toRoom = sfsoData.GetUtfString("toRoom");
                            LogManager.WriteToFile(LogManager.LogTags.MTT_ACCOUNT, Command.roomSwitch, string.Format("fromRoom:{0} toRoom:{1}", fromRoom, toRoom), "SFSCommn");
                            GameController.Current.MttTableMerge(fromRoom, toRoom);
                            break;
                        }
                    case Command.previousHand:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.ShowPreviousHandDeatils(sfsoData);
                            break;
                        }
                    case Command.rebuyAddonDisable:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.RebuyAddonDisableDetails(sfsoData);
                            break;
                        }
                    case Command.tableMessage:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.ShowHandForHand(sfsoData);
                            break;
                        }
                    case Command.initITM:
                        {
                            var sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnmttRemoveReentryPopUpITM(sfsoData);
                            break;
                        }
                    case Command.userExp:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomname = sfsoData.GetUtfString("roomName");
                            int from = sfsoData.GetInt("from");
                            int Expid = sfsoData.GetInt("expId");
                            GameController.Current.OnEmoji(Expid, from, roomname);
                            break;
                        }
                    case Command.itemCount:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnSendItemCount(sfsoData);
                            break;
                        }
                    case Command.sendItem:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            string roomname = sfsoData.GetUtfString("roomName");
                            int from = sfsoData.GetInt("from");
                            int to = sfsoData.GetInt("to");
                            int itemId = sfsoData.GetInt("itemId");
                            GameController.Current.OnSendItem(from, to, itemId, roomname);
                            break;
                        }
                    case Command.bountyOnSeat:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnProgressiveBountyUpdate(sfsoData);
                            break;
                        }
                    case Command.bountyCount:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnBountyCountUpdate(sfsoData);
                            break;
                        }
                    case Command.tableSettings:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnSessionMultiRun(sfsoData);
                            break;
                        }
                    case Command.dealInfo:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.DealInfo(sfsoData);
                            break;
                        }
                    case Command.DealSwitchStatus:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.DealSwitchStatus(sfsoData);
                            break;
                        }
                    case Command.DealStatus:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.DealStatus(sfsoData);
                            break;
                        }
                    case Command.timer:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.GameTimer(sfsoData);
                            break;
                        }
                    case Command.getUserSettings:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            // Settings are applied only when the keys array is present.
                            // loginThroughReconnection tells the lobby whether they follow a
                            // reconnect login.
                            if (sfsoData.ContainsKey("keys"))
                            {
                                SFSArray data = (SFSArray)sfsoData.GetSFSArray("keys");
                                LobbyController.Current.UpdateUserSettings(data, loginThroughReconnection);
                            }
                            break;
                        }
                    case Command.ftTheme:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.OnFinalTheme(sfsoData);
                            break;
                        }
                    case Command.DisasterNotification:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.OnDisasterNotification(sfsoData);
                            break;
                        }
                    case Command.RGnotification:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.OnRGResponse(sfsoData);
                            break;
                        }
                    case Command.MTTUnregTourney:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            if (sfsoData.ContainsKey("unregTourneyList"))
                            {
                                List<int> unRegList = sfsoData.GetIntArray("unregTourneyList").ToList<int>();
                                LobbyController.Current.getUserUnRegisterMttList(unRegList);
                            }
                            break;
                        }
                    case Command.seatRequest:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.GetSeatRequestNunjoinResponse(sfsoData);

                            break;
                        }
                    case Command.unjoin:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.UnjoinResponse(sfsoData);
                            break;
                        }
                    case Command.respgame:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.OnResponsibleGaming(sfsoData);
                            break;
                        }
                    case Command.bdycreate:
                        {
                            break;
                        }
                    case Command.bdyCreateNew:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            // This reply is passed on as JSON text rather than as the SFSObject.
                            LobbyController.Current.OnCreatePrivateTableResponse(sfsoData.ToJson());
                            break;
                        }
                    case Command.bdylist:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            LobbyController.Current.GotListOfPrivateTable(sfsoData);
                            break;
                        }
                    case Command.bdyJoin:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            // ret defaults to false and msg to -1 when the server leaves them out.
                            bool ret = false;
                            int msg = -1;
                            if (sfsoData.ContainsKey("ret"))
                            {
                                ret = sfsoData.GetBool("ret");
                            }
                            if (sfsoData.ContainsKey("msg"))
                            {
                                msg = sfsoData.GetInt("msg");
                            }
                            LobbyController.Current.PrivateTableJoinResponse(ret, msg);
                            break;
                        }
                    case Command.report:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            break;
                        }
                    case Command.respondLeaveSeatNextHand:
                        {
                            SFSObject sfsoData = (SFSObject)evt.Params["params"];
                            GameController.Current.LeaveSeatNextHandResponse(sfsoData);
                            break;
                        }
                }
            }
        }


        void OnRestoreRoomFail(string roomName)
        {
        }

        /// <summary>
        /// Has two modes, chosen by the payload. When watch is present and false, it picks one room
        /// from the payload's rooms and joins it. Otherwise, including a null payload, it
        /// reconciles open games with the JoinedRooms queue and starts RestoreJoinedRooms. That
        /// path needs JoinedRooms to have been set by the server's JoinedRooms command. Exceptions
        /// are logged.
        /// </summary>
        public void JoinedRoom(SFSObject sfsoJoinroom = null)
        {
            try
            {
                if (sfsoJoinroom != null && sfsoJoinroom.ContainsKey("watch") && !sfsoJoinroom.GetBool("watch"))
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinedRoom", "Identify room to join", "SFSCOMM");
                    List<string> rooms = sfsoJoinroom.GetUtfStringArray("rooms").ToList<string>();
                    // Starts as three nulls, so an empty rooms list leaves roomType[0] null and
                    // ends in OnSFSError below.
                    string[] roomType = new string[3];
                    List<Room> roomList = new List<Room>();
                    if (rooms.Count > 0)
                        roomType = rooms[0].Split('#');
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinedRoom", "gameType:" + roomType?.ToString(), "SFSCOMM");

                    if (roomType != null && roomType[0] == null)
                    {
                        LobbyController.Current.OnSFSError();
                        return;
                    }

                    if (roomType != null && roomType[0].Equals(Command.MTTLobbyRoom))
                    {
                        var roomName = rooms[0];
                        string rowId = roomType[1];
                        if (!GlobalApp.Current.OpenTourneyGames.Exists(a => a.configId == Convert.ToInt32(rowId)))
                        {
                            MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinedRoom", "Send mtt lobby join request:" + roomName, "SFSCOMM");
                            // Joins the tourney lobby as a spectator with no password; a
                            // roomIdToLeave of -1 makes the library leave no room already joined.
                            smartfox.Send(new JoinRoomRequest(roomName, null, -1, true));
                        }
                    }
                    else
                    {
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinedRoom", "Not mtt lobby", "SFSCOMM");
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinedRoom", "Remove already joined room and sprint room", "SFSCOMM");
                        // Rooms the client is already in are dropped from the candidates, then
                        // sprint names, and each remaining name is resolved to a Room through the
                        // client's room list.
                        alreadyJoinedRoom = smartfox.JoinedRooms;
                        foreach (Room room in alreadyJoinedRoom)
                        {
                            if (rooms.Contains(room.Name))
                            {
                                rooms.Remove(room.Name);
                            }
                        }
                        foreach (string s in rooms)
                        {
                            if (!s.Trim().ToUpper().Contains("SPRINT"))
                            {
                                roomList.Add(smartfox.GetRoomByName(s));
                            }
                        }
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "JoinedRoom", "Sort room by players count", "SFSCOMM");
                        // Sorted by user count, highest first, so the busiest table is picked.
                        // With A at 3 users and B at 6 of 6, B is picked; being full, it joins
                        // waitingInfoList when auto buy-in applies and it is not listed yet.
                        roomList.Sort(delegate (Room a, Room b) { return b.UserCount.CompareTo(a.UserCount); });
                        if (roomList.Count > 0)
                        {
                            if (roomList[0].UserCount == roomList[0].MaxUsers &&
                                LobbyController.Current.IsAutoBuyIn(roomList[0].Name) &&
                                !GlobalApp.Current.waitingInfoList.Contains(roomList[0].Name))
                            {
                                GlobalApp.Current.waitingInfoList.Add(roomList[0].Name);
                            }
                            LobbyController.Current.joinRoom(roomList[0].Name);
                        }
                        else
                        {
                            // With no candidate left, the lobby is asked to join any open room.
                            LobbyController.Current.joinRoom("openAnyRoom");
                        }
                    }
                }
                else
                {

                    // The queue is put in descending name order before restore. Open games the
                    // server no longer lists are left. An empty list with the game activity open
                    // instead clears open games and closes that activity.
                    JoinedRooms.Sort();
                    JoinedRooms.Reverse();
                    ClearOutMttLobby();
                    if (JoinedRooms.Count > 0)
                    {
                        for (int i = 0; i <= GlobalApp.Current.OpenGames.Count - 1; i++)
                        {
                            if (!JoinedRooms.Contains(GlobalApp.Current.OpenGames[i].RoomName))
                            {
                                GameController.Current.OnLeaveRoomRequest(GlobalApp.Current.OpenGames[i].RoomName);
                            }
                        }
                    }
                    else if (GameApplication.Current.GameActivity != null)
                    {
                        GlobalApp.Current.OpenGames.Clear();
                        GameApplication.Current.GameActivity.Finish();
                    }
                    RestoreJoinedRooms();

                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, e, "JoinedRoom");
            }

        }

        /// <summary>
        /// Hides the tourney room view and empties OpenTourneyGames only when a tourney model, a
        /// non-zero config id and a room name are all set; otherwise nothing changes. Exceptions
        /// are logged.
        /// </summary>
        public void ClearOutMttLobby()
        {
            try
            {
                if (TourneyRoomViewController.Instance.currentTourneyModel != null &&
                          TourneyRoomViewController.Instance.currentTourneyConfigId != 0 &&
                          !string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) &&
                          GlobalApp.Current.OpenTourneyGames != null)
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "ClearOutMttLobby", "Clearout opened mtt lobby", "SFSCOMM");
                    TourneyRoomViewController.Instance.HideMTT();
                    GlobalApp.Current.OpenTourneyGames.Clear();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SFSCOMM, e, "ClearOutMttLobby");
            }
        }

        /// <summary>
        /// Takes one name from the front of the queue per step. A tourney lobby gets a leave
        /// request and the next name is taken at once. An open game is rejoined, and a new game is
        /// joined only while OpenGames is under RoomJoinLimit; otherwise it is skipped. The chain
        /// stops after a join request until a later call, such as from OnRoomJoinError. For
        /// ["MTTLobby#5", "T1"] at the limit with T1 not open: leave MTTLobby#5, skip T1, stop with
        /// the queue empty.
        /// </summary>
        public void RestoreJoinedRooms()
        {
            if (JoinedRooms != null)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "RestoreJoinedRooms", "Restore joined rooms count:" + JoinedRooms.Count.ToString(), "SFSCOMM");
                if (JoinedRooms.Count > 0)
                {
                    string roomName = JoinedRooms[0];
                    JoinedRooms.RemoveAt(0);

                    if (roomName.Contains("MTTLobby"))
                    {
                        TourneyLobbyController.Current.SendLeaveTourneyRoomRequest(roomName);

                        this.RestoreJoinedRooms();
                    }
                    else if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        LobbyController.Current.joinRoom(roomName);
                    }
                    else if (GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                    {
                        LobbyController.Current.joinRoom(roomName);
                    }
                    else
                    {
                        RestoreJoinedRooms();
                    }
                }

            }


        }

        /// <summary>
        /// Does nothing unless a logout was requested. It handles only the first open game, or if
        /// there is none the first tourney lobby. MTT and STT tables are hidden when seated and
        /// exited otherwise; other tables get a plain LeaveRoomRequest. The exit event that follows
        /// lands in OnUserExitRoom, which calls back here for the next room.
        /// </summary>
        public void ExitRoomsOnLogout()
        {
            if (GlobalApp.Current.IslogOutRequestSent)
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                {
                    string roomName = GlobalApp.Current.OpenGames[0].model.RoomName;
                    // The model is looked up again by the first entry's room name, so the first
                    // open game with that RoomName is used.
                    GameModel model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                    if (model.roomInfo.gameType.Trim() == "MTT" || model.roomInfo.gameType.Trim() == "STT")
                    {
                        if (model.IsTakeSeat)
                            GameController.Current.UserHideRoomModel(roomName, true);
                        else
                            GameController.Current.UserExitRoomModel(roomName, true);
                    }
                    else
                    {
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "ExitRoomsOnLogout", "Send leave room request", roomName);
                        smartfox.Send(new LeaveRoomRequest(smartfox.GetRoomByName(roomName)));
                    }
                }
                else if (GlobalApp.Current.OpenTourneyGames != null && GlobalApp.Current.OpenTourneyGames.Count > 0)
                {
                    GameController.Current.UserExitRoomModel(GlobalApp.Current.OpenTourneyGames[0].Model.RoomName, true);
                }
                if (GlobalApp.Current.OpenGameTabs != null)
                    GlobalApp.Current.OpenGameTabs.Clear();
            }
        }

        /// <summary>
        /// Runs only once the restore queue is empty; it then leaves every room in exitRooms and
        /// clears that list. Names containing MTT or STT are hidden or exited through the game
        /// controller with false, and other rooms get the LeaveRoomReq extension command.
        /// </summary>
        public void ExitRoomForMultiRoomJoin()
        {
            if (JoinedRooms.Count == 0)
            {
                if (GlobalApp.Current.exitRooms.Count > 0)
                {
                    for (int i = 0; i < GlobalApp.Current.exitRooms.Count; i++)
                    {
                        MultiRoom room = GlobalApp.Current.exitRooms[i];
                        MonoPoker.Utilities.LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "ExitRoomForMultiRoomJoin", "Send leave/hide room request", room.RoomNameId);
                        if (room.RoomNameId.ToUpper().Contains("MTT") || room.RoomNameId.ToUpper().Contains("STT"))
                        {
                            if (room.IsTakeSeat)
                                GameController.Current.UserHideRoomModel(room.RoomNameId, false);
                            else
                                GameController.Current.UserExitRoomModel(room.RoomNameId, false);
                        }
                        else
                        {
                            SFSObject data = SFSObject.NewInstance();
                            data.PutUtfString("roomName", room.RoomNameId);
                            this.SendSFSCommand(Command.LeaveRoomReq, data, null);
                        }
                    }
                    GlobalApp.Current.exitRooms.Clear();
                }
            }
        }

        /// <summary>
        /// Uses the current forcedLoggedOut, so after a kick, ban or manual disconnect it shows the
        /// failure message instead of reconnecting.
        /// </summary>
        public void ForceReconnect()
        {
            ToReconnectOnConnectionLost();
        }
        /// <summary>
        /// Adds the audit log under "al" to the caller's object before sending, so the object
        /// passed in is changed. With a room the request is scoped to that room; otherwise it goes
        /// to the zone.
        /// </summary>
        internal void SendSFSCommand(string command, ISFSObject obj, Room room = null)
        {
            MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.SFSCOMM, "Sending cmd ", command, "SFSCOMM");
            obj.PutUtfString("al", Utility.GetAuditLog());
            if (room != null)
                smartfox.Send(new ExtensionRequest(command, obj, room));
            else
                smartfox.Send(new ExtensionRequest(command, obj));
        }

        #region IDisposable Support
        /// <summary>
        /// Releases both timers and drops the client and serializer references; the static instance
        /// field is left set.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(instance);
        }

        /// <summary>
        /// The IsDisposed check makes repeat calls skip the release step. The flag is set on every
        /// path, including the finalizer's call with false, which releases nothing.
        /// </summary>
        private void Dispose(Boolean Disposing)
        {
            if (!this.IsDisposed)
            {
                if (Disposing)
                {
                    smartfox = null;
                    keepAliveTimer.Dispose();
                    reconnectTimer.Dispose();
                    serializer = null;


                }
            }
            this.IsDisposed = true;
        }

        /// <summary>
        /// Calls Dispose(false), which only sets IsDisposed and touches no other object.
        /// </summary>
        ~SFSComm()
        {
            Dispose(false);
        }

        #endregion
    }
}
