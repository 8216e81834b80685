// Stand-in for the SmartFoxServer 2X client's SmartFox class (Sfs2X), written from the app's calls.
// It talks to the game-server stand-in over TCP with the stand-in's own framing (Sfs2X.Protocol.Wire).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Protocol;
using Sfs2X.Requests;
using Sfs2X.Util;

namespace Sfs2X
{
    /// <summary>
    /// The client. Connect opens a TCP connection on a background thread; one reader thread then
    /// turns server messages into events. With ThreadSafeMode off, listeners run on that thread as
    /// each message arrives; with it on (the default), events wait in a queue until ProcessEvents.
    /// </summary>
    public class SmartFox
    {
        readonly object sync = new object();
        readonly object sendLock = new object();
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        readonly Dictionary<LogLevel, List<EventListenerDelegate>> logListeners = new Dictionary<LogLevel, List<EventListenerDelegate>>();
        readonly Queue<(BaseEvent evt, EventListenerDelegate[] handlers)> queue = new Queue<(BaseEvent, EventListenerDelegate[])>();
        readonly Dictionary<int, SFSRoom> rooms = new Dictionary<int, SFSRoom>();
        readonly List<Room> joinedRooms = new List<Room>();

        TcpClient client;
        NetworkStream stream;
        bool connected;
        bool connecting;
        volatile bool manualDisconnect;
        string pendingLostReason;

        public SmartFox() : this(false)
        {
        }

        public SmartFox(bool debug)
        {
            Debug = debug;
            Logger = new Logger(this);
            Logger.EnableConsoleTrace = false;
        }

        public bool Debug { get; set; }
        public bool ThreadSafeMode { get; set; } = true;
        public Logger Logger { get; private set; }
        public ConfigData Config { get; private set; }
        public string CurrentZone { get; private set; }
        public User MySelf { get; private set; }
        public Room LastJoinedRoom { get; private set; }

        public bool IsConnected
        {
            get { lock (sync) return connected; }
        }

        public bool IsConnecting
        {
            get { lock (sync) return connecting; }
        }

        /// <summary>A snapshot of the rooms this user is in.</summary>
        public List<Room> JoinedRooms
        {
            get { lock (sync) return new List<Room>(joinedRooms); }
        }

        /// <summary>A snapshot of every room the server has told this client about.</summary>
        public List<Room> RoomList
        {
            get { lock (sync) return rooms.Values.Cast<Room>().ToList(); }
        }

        public Room GetRoomByName(string name)
        {
            lock (sync)
                return rooms.Values.FirstOrDefault(r => r.Name == name);
        }

        public Room GetRoomById(int id)
        {
            lock (sync)
                return rooms.TryGetValue(id, out var r) ? r : null;
        }

        // ---- listeners ----

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            lock (sync)
            {
                if (!listeners.TryGetValue(eventType, out var list))
                    listeners[eventType] = list = new List<EventListenerDelegate>();
                if (!list.Contains(listener))
                    list.Add(listener);
            }
        }

        public void RemoveEventListener(string eventType, EventListenerDelegate listener)
        {
            lock (sync)
                if (listeners.TryGetValue(eventType, out var list))
                    list.Remove(listener);
        }

        public void RemoveAllEventListeners()
        {
            lock (sync)
                listeners.Clear();
        }

        public void AddLogListener(LogLevel logLevel, EventListenerDelegate listener)
        {
            lock (sync)
            {
                if (!logListeners.TryGetValue(logLevel, out var list))
                    logListeners[logLevel] = list = new List<EventListenerDelegate>();
                if (!list.Contains(listener))
                    list.Add(listener);
            }
        }

        public void RemoveLogListener(LogLevel logLevel, EventListenerDelegate listener)
        {
            lock (sync)
                if (logListeners.TryGetValue(logLevel, out var list))
                    list.Remove(listener);
        }

        /// <summary>Runs the events queued while ThreadSafeMode is on, on the caller's thread.</summary>
        public void ProcessEvents()
        {
            while (true)
            {
                (BaseEvent evt, EventListenerDelegate[] handlers) item;
                lock (sync)
                {
                    if (queue.Count == 0)
                        return;
                    item = queue.Dequeue();
                }
                Invoke(item.evt, item.handlers);
            }
        }

        void Dispatch(string type, Dictionary<string, object> args)
        {
            EventListenerDelegate[] handlers;
            lock (sync)
                handlers = listeners.TryGetValue(type, out var list) ? list.ToArray() : new EventListenerDelegate[0];
            Deliver(new SFSEvent(type, args), handlers);
        }

        internal void DispatchLogEvent(LogLevel level, Dictionary<string, object> args)
        {
            EventListenerDelegate[] handlers;
            lock (sync)
                handlers = logListeners.TryGetValue(level, out var list) ? list.ToArray() : new EventListenerDelegate[0];
            Deliver(new BaseEvent("log" + level, args), handlers);
        }

        void Deliver(BaseEvent evt, EventListenerDelegate[] handlers)
        {
            if (handlers.Length == 0)
                return;
            evt.Target = this;
            if (ThreadSafeMode)
            {
                lock (sync)
                    queue.Enqueue((evt, handlers));
            }
            else
            {
                Invoke(evt, handlers);
            }
        }

        void Invoke(BaseEvent evt, EventListenerDelegate[] handlers)
        {
            foreach (var h in handlers)
            {
                try
                {
                    h(evt);
                }
                catch (Exception e)
                {
                    // A listener's fault must not stop the reader thread; it is reported as a log
                    // error, except while reporting a log event (that would loop).
                    if (evt is SFSEvent)
                        Logger.Error("Error in " + evt.Type + " listener: " + e);
                }
            }
        }

        // ---- connection ----

        public void Connect(ConfigData cfg)
        {
            if (cfg == null)
                throw new ArgumentNullException(nameof(cfg));
            lock (sync)
            {
                if (connected || connecting)
                {
                    Logger.Warn("Already connected or connecting");
                    return;
                }
                connecting = true;
                Config = cfg;
                manualDisconnect = false;
                pendingLostReason = null;
            }
            var t = new Thread(() => Run(cfg)) { IsBackground = true, Name = "SmartFox reader" };
            t.Start();
        }

        public void Connect(string host, int port) => Connect(new ConfigData { Host = host, Port = port });

        void Run(ConfigData cfg)
        {
            var tcp = new TcpClient { NoDelay = true };
            try
            {
                if (!tcp.ConnectAsync(cfg.Host, cfg.Port).Wait(TimeSpan.FromSeconds(10)))
                    throw new IOException("Connection timed out");
            }
            catch (Exception e)
            {
                tcp.Dispose();
                lock (sync)
                    connecting = false;
                Logger.Error("Connection to " + cfg.Host + ":" + cfg.Port + " failed: " + (e.InnerException ?? e).Message);
                Dispatch(SFSEvent.CONNECTION, new Dictionary<string, object> { { "success", false }, { "errorMessage", (e.InnerException ?? e).Message } });
                return;
            }

            lock (sync)
            {
                client = tcp;
                stream = tcp.GetStream();
                connecting = false;
                connected = !manualDisconnect;
            }
            if (manualDisconnect)
            {
                tcp.Dispose();
                return;
            }
            Dispatch(SFSEvent.CONNECTION, new Dictionary<string, object> { { "success", true } });

            string reason = "unknown";
            try
            {
                while (true)
                {
                    var msg = Wire.ReadFrame(stream);
                    if (msg == null)
                        break;
                    Handle(msg);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException || e is InvalidDataException)
            {
                if (!manualDisconnect)
                    Logger.Error("Connection error: " + e.Message);
            }
            if (manualDisconnect)
                reason = "manual";
            else if (pendingLostReason != null)
                reason = pendingLostReason;

            lock (sync)
            {
                connected = false;
                stream = null;
                client = null;
                MySelf = null;
                LastJoinedRoom = null;
                joinedRooms.Clear();
                rooms.Clear();
            }
            tcp.Dispose();
            Dispatch(SFSEvent.CONNECTION_LOST, new Dictionary<string, object> { { "reason", reason } });
        }

        public void Disconnect()
        {
            TcpClient c;
            lock (sync)
            {
                manualDisconnect = true;
                c = client;
            }
            c?.Close();
        }

        /// <summary>Asks the server to set up the encrypted session; the answer arrives as CRYPTO_INIT.</summary>
        public void InitCrypto()
        {
            if (!IsConnected)
            {
                Dispatch(SFSEvent.CRYPTO_INIT, new Dictionary<string, object> { { "success", false }, { "errorMessage", "Not connected" } });
                return;
            }
            Write(Wire.Message(Wire.Crypto));
        }

        public void Send(IRequest request)
        {
            var req = request as BaseRequest;
            if (req == null)
                throw new ArgumentException("Unknown request type");
            if (!IsConnected)
            {
                Logger.Warn("You are not connected. Request cannot be sent: " + req.GetType().Name);
                return;
            }
            Write(req.ToMessage(this));
        }

        void Write(ISFSObject message)
        {
            NetworkStream s;
            lock (sync)
                s = stream;
            if (s == null)
                return;
            try
            {
                lock (sendLock)
                    Wire.WriteFrame(s, message);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                Logger.Error("Send failed: " + e.Message);
            }
        }

        // ---- server messages ----

        SFSRoom StoreRoom(ISFSObject o)
        {
            lock (sync)
            {
                int id = o.GetInt("id");
                if (rooms.TryGetValue(id, out var known))
                {
                    known.Update(o);
                    return known;
                }
                var room = SFSRoom.FromSFSObject(o);
                rooms[id] = room;
                return room;
            }
        }

        void Handle(ISFSObject msg)
        {
            string kind = msg.GetUtfString("t");
            switch (kind)
            {
                case Wire.LoginOk:
                    {
                        var me = SFSUser.FromSFSObject(msg.GetSFSObject("user"), true);
                        var list = msg.GetSFSArray("rooms");
                        lock (sync)
                        {
                            MySelf = me;
                            CurrentZone = msg.GetUtfString("zone");
                        }
                        if (list != null)
                            foreach (var r in list)
                                StoreRoom((ISFSObject)r);
                        Dispatch(SFSEvent.LOGIN, new Dictionary<string, object>
                        {
                            { "user", me }, { "zone", msg.GetUtfString("zone") }, { "data", msg.GetSFSObject("data") ?? new SFSObject() }
                        });
                        break;
                    }
                case Wire.LoginError:
                    Dispatch(SFSEvent.LOGIN_ERROR, new Dictionary<string, object>
                    {
                        { "errorMessage", msg.GetUtfString("message") }, { "errorCode", msg.GetShort("code") }
                    });
                    break;
                case Wire.LogoutOk:
                    lock (sync)
                    {
                        MySelf = null;
                        LastJoinedRoom = null;
                        joinedRooms.Clear();
                        rooms.Clear();
                    }
                    Dispatch(SFSEvent.LOGOUT, new Dictionary<string, object> { { "zoneName", CurrentZone } });
                    break;
                case Wire.RoomJoin:
                    {
                        var room = StoreRoom(msg.GetSFSObject("room"));
                        lock (sync)
                        {
                            room.IsJoined = true;
                            if (!joinedRooms.Contains(room))
                                joinedRooms.Add(room);
                            LastJoinedRoom = room;
                        }
                        Dispatch(SFSEvent.ROOM_JOIN, new Dictionary<string, object> { { "room", room } });
                        break;
                    }
                case Wire.RoomJoinError:
                    Dispatch(SFSEvent.ROOM_JOIN_ERROR, new Dictionary<string, object>
                    {
                        { "errorMessage", msg.GetUtfString("message") }, { "errorCode", msg.GetShort("code") }
                    });
                    break;
                case Wire.UserExitRoom:
                    {
                        var userData = msg.GetSFSObject("user");
                        var user = userData.GetInt("id") == MySelf?.Id ? MySelf : SFSUser.FromSFSObject(userData, false);
                        var room = (SFSRoom)GetRoomById(msg.GetInt("room"));
                        if (room == null)
                            break;
                        if (user == MySelf)
                        {
                            lock (sync)
                            {
                                room.IsJoined = false;
                                joinedRooms.Remove(room);
                                if (LastJoinedRoom == room)
                                    LastJoinedRoom = joinedRooms.LastOrDefault();
                            }
                        }
                        Dispatch(SFSEvent.USER_EXIT_ROOM, new Dictionary<string, object> { { "user", user }, { "room", room } });
                        break;
                    }
                case Wire.RoomAdd:
                    Dispatch(SFSEvent.ROOM_ADD, new Dictionary<string, object> { { "room", StoreRoom(msg.GetSFSObject("room")) } });
                    break;
                case Wire.RoomUpdate:
                    StoreRoom(msg.GetSFSObject("room"));
                    break;
                case Wire.RoomRemove:
                    {
                        Room room;
                        lock (sync)
                        {
                            rooms.TryGetValue(msg.GetInt("room"), out var r);
                            room = r;
                            if (r != null)
                            {
                                rooms.Remove(r.Id);
                                joinedRooms.Remove(r);
                            }
                        }
                        if (room != null)
                            Dispatch(SFSEvent.ROOM_REMOVE, new Dictionary<string, object> { { "room", room } });
                        break;
                    }
                case Wire.ExtensionResponse:
                    {
                        var args = new Dictionary<string, object>
                        {
                            { "cmd", msg.GetUtfString("cmd") }, { "params", msg.GetSFSObject("params") ?? new SFSObject() }
                        };
                        var src = GetRoomById(msg.GetInt("room"));
                        if (src != null)
                            args["room"] = src;
                        Dispatch(SFSEvent.EXTENSION_RESPONSE, args);
                        break;
                    }
                case Wire.CryptoOk:
                    Dispatch(SFSEvent.CRYPTO_INIT, new Dictionary<string, object>
                    {
                        { "success", msg.GetBool("success") }, { "errorMessage", msg.GetUtfString("message") }
                    });
                    break;
                case Wire.Goodbye:
                    pendingLostReason = msg.GetUtfString("reason");
                    break;
                default:
                    Logger.Warn("Unknown message from server: " + kind);
                    break;
            }
        }
    }
}
