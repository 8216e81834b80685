// Stand-in for the game's SmartFox game server, on 127.0.0.1. It speaks the wire of the Sfs2X stand-in
// (stubs/Sfs2X, Sfs2X.Protocol.Wire): log-in by session token, rooms (join, leave, room list) and,
// for each extension request, the response command the app's handler waits for, built from the
// request (see Replies). It deals no cards and runs no poker rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MonoPoker.Global;
using Sfs2X.Entities.Data;
using Sfs2X.Protocol;

namespace Server
{
    /// <summary>Who a session token belongs to.</summary>
    public sealed class SmartFoxAccount
    {
        public SmartFoxAccount(string name, int playerId)
        {
            Name = name;
            PlayerId = playerId;
        }

        public string Name { get; private set; }
        public int PlayerId { get; private set; }
    }

    public sealed partial class SmartFoxServerStandIn : IDisposable
    {
        // Error codes of this stand-in. 10 is the one the app answers with a fresh credential login.
        public const short ErrorZone = 2, ErrorAlreadyLogged = 6, ErrorSession = 10, ErrorNoRoom = 19, ErrorRoomFull = 20;

        // What a request does besides answering.
        enum Act { Echo, Rooms, RowClick, JoinedList, Leave, SaveSettings, Settings, Preferences, PrivateCreate, PrivateJoin, PrivateList, Broadcast, ClientReady, Reserve, TakeSeat, LeaveSeat, TopUp, SitOut, Play, SeatQueue, Watch, Unjoin, WaitList, Hand, None }

        sealed class Reply
        {
            public string Response;
            public Act Act;
            public string Defaults;
        }

        static Reply R(string response, Act act = Act.Echo, string defaults = null) => new Reply { Response = response, Act = act, Defaults = defaults };

        /// <summary>Request command → response command, what else happens, and default values (JSON) that the request's own values override.</summary>
        static readonly Dictionary<string, Reply> Replies = new Dictionary<string, Reply>
        {
            [Command.KeepAlive] = R(Command.KeepAlive),
            ["game.account"] = R(Command.Account, Act.Echo, "{\"chipType\":\"\",\"roomName\":\"\",\"chips\":0,\"dummyChips\":0,\"instantBonus\":0,\"vipChipsInPlay\":0,\"points\":0,\"level\":\"\"}"),
            ["game.reloadchips"] = R(Command.Account, Act.Echo, "{\"chipType\":\"dummy\",\"roomName\":\"\",\"chips\":0,\"dummyChips\":0,\"instantBonus\":0,\"vipChipsInPlay\":0,\"points\":0,\"level\":\"\"}"),
            ["vip.toVIP"] = R(Command.ToVIP, Act.Echo, "{\"ret\":true,\"inGameConversion\":false}"),
            ["game.joinRoom"] = R(Command.JoinRoom, Act.Rooms),
            ["game.rowclickdata"] = R(Command.RowClickData, Act.RowClick),
            ["lobby.play"] = R(Command.BuyInData, Act.Play),
            ["lobby.seatRequest"] = R(Command.seatRequest, Act.SeatQueue),
            ["lobby.watch"] = R(Command.seatRequest, Act.Watch),
            ["lobby.unjoin"] = R(Command.unjoin, Act.Unjoin),
            ["lobby.cancelseat"] = R(Command.unjoin, Act.Unjoin),
            ["game.userJoinedList"] = R(Command.userJoinedList, Act.JoinedList),
            [Command.LeaveRoomReq] = R(Command.LeaveRoomReq, Act.Leave),
            ["game.hideMttGame"] = R(Command.LeaveRoomReq, Act.Leave),
            ["user.saveUserSettings"] = R(null, Act.SaveSettings),
            ["user.getUserSettings"] = R(Command.getUserSettings, Act.Settings),
            ["game.userPreferencesJSON"] = R(Command.userPreferences, Act.Preferences),
            ["game.clientready"] = R(Command.SeatInfo, Act.ClientReady),
            ["game.takeseat"] = R(Command.TakeSeat, Act.TakeSeat, "{\"myChips\":0}"),
            ["game.reserveSeat"] = R(Command.AllowTakeSeat, Act.Reserve, "{\"asWaiting\":false}"),
            ["game.buyinTopup"] = R(Command.TopUpResponse, Act.TopUp),
            ["game.waitlist"] = R(Command.WaitListUpdate, Act.WaitList),
            ["game.sittingOut"] = R(Command.SittingOut, Act.SitOut),
            ["game.userturn"] = R(Command.UserAction, Act.Broadcast),
            ["game.leaveSeatNextHand"] = R(Command.respondLeaveSeatNextHand),
            ["game.tableAutoMuck"] = R(Command.tableAutoMuck, Act.Echo, "{\"isAutoMuckChecked\":false}"),
            ["game.tableSettings"] = R(Command.tableSettings),
            ["game.dealAction"] = R(Command.DealStatus),
            ["game.userExp"] = R(Command.userExp, Act.Broadcast, "{\"expId\":0}"),
            ["game.sendItem"] = R(Command.sendItem, Act.Broadcast, "{\"to\":0,\"itemId\":0}"),
            ["game.previousHand"] = R(Command.previousHand, Act.Hand),
            ["game.rebuyChipInfo"] = R(Command.RebuyChipInfo),
            ["game.rebuy"] = R(Command.Rebuy),
            ["game.discardedCard"] = R(Command.discardedCard, Act.Hand),
            ["game.selectedCard"] = R(Command.selectedCard, Act.Hand),
            ["game.muck"] = R(Command.Rabbit, Act.Hand),
            ["game.tease"] = R(Command.Rabbit, Act.Hand),
            ["game.userabbit"] = R(Command.CommunityCard, Act.Hand),
            ["game.reEnter"] = R(Command.Message),
            ["game.reentryInfo"] = R(Command.reEnterChip),
            ["game.report"] = R(Command.report),
            ["mtt.reg"] = R(Command.MTTReg),
            ["mtt.lateReg"] = R(Command.MTTReg),
            ["mtt.reEnter"] = R(Command.MTTResponse),
            ["mtt.clientready"] = R(Command.MTTInfo),
            ["mtt.prizes"] = R(Command.MTTPrizes),
            ["mtt.rankListPerPage"] = R(Command.MTTRankListPerPage),
            ["mtt.myRank"] = R(Command.myRank),
            ["mtt.chipDetails"] = R(Command.chipDetails),
            ["mtt.currentAndNextBlinds"] = R(Command.MTTCurrentAndNextBlinds),
            ["mtt.targetTourney"] = R(Command.MTTTargetTourney),
            ["mtt.entryChipValidations"] = R(Command.MTTEntryChipValidations),
            ["bdy.list"] = R(Command.bdylist, Act.PrivateList),
            ["bdy.createNew"] = R(Command.bdyCreateNew, Act.PrivateCreate),
            ["bdy.join"] = R(Command.bdyJoin, Act.PrivateJoin),
            // Sent without a reply: the server only takes note.
            ["game.onBackground"] = R(null, Act.None),
            ["game.postBB"] = R(null, Act.None),
            ["game.updatePan"] = R(null, Act.None),
            ["game.leaveseat"] = R(null, Act.LeaveSeat),
        };

        sealed class Room
        {
            public int Id;
            public string Name;
            public int ConfigId;
            public int MaxUsers;
            public ISFSObject Info;
            public readonly HashSet<string> Members = new HashSet<string>();
            /// <summary>Seat id → who sits (or has reserved) there.</summary>
            public readonly Dictionary<int, SeatState> Seats = new Dictionary<int, SeatState>();
        }

        sealed class SeatState
        {
            public string Name;
            public int PlayerId;
            public double Chips;
            public bool Occupied;
        }

        sealed class Client
        {
            public TcpClient Tcp;
            public Stream Stream;
            public readonly object SendLock = new object();
            public SmartFoxAccount Account;
            public int UserId;
        }

        readonly object sync = new object();
        readonly List<Client> clients = new List<Client>();
        readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
        readonly Dictionary<string, ISFSArray> settings = new Dictionary<string, ISFSArray>();
        readonly Dictionary<string, ISFSObject> preferences = new Dictionary<string, ISFSObject>();
        /// <summary>"room#user" → items the user sent at that table.</summary>
        readonly Dictionary<string, int> itemsSent = new Dictionary<string, int>();
        /// <summary>A private table: its PIN, owner, its own config and room (cut from a cash stake), and who joined it by PIN.</summary>
        sealed class PrivateTable
        {
            public string Pin, Owner, RoomName;
            public int ConfigId;
            public ISFSObject Info;
            public DateTime Expires;
            public readonly HashSet<string> Joined = new HashSet<string>();
        }

        readonly Dictionary<string, PrivateTable> privateTables = new Dictionary<string, PrivateTable>();
        readonly Dictionary<string, SmartFoxAccount> guests = new Dictionary<string, SmartFoxAccount>();
        TcpListener listener;
        int nextRoomId = 1, nextUserId = 1, nextGuest = 1;
        readonly Random random = new Random();

        public SmartFoxServerStandIn(string zone = null)
        {
            Zone = zone;
        }

        /// <summary>The zone logins must name; null accepts any.</summary>
        public string Zone { get; set; }
        /// <summary>The port listened on (the one Start chose when given 0).</summary>
        public int Port { get; private set; }
        /// <summary>Session token → account, or null for an unknown token. Unset: any non-empty token logs in as a guest.</summary>
        public Func<string, SmartFoxAccount> Sessions { get; set; }
        /// <summary>The "data" object sent with every successful login (flags such as lvs, isRabbitEnable).</summary>
        public ISFSObject LoginData { get; set; } = new SFSObject();
        /// <summary>(user name, request command, request params) → values to add to the response (balances and the like); may be null.</summary>
        public Func<string, string, ISFSObject, ISFSObject> Extra { get; set; }
        /// <summary>Each extension request a logged-in user sends: (user name, command, params).</summary>
        public event Action<string, string, ISFSObject> ExtensionReceived;
        /// <summary>(user name, request command, request params, room name) → more responses (command, params) sent after the reply, in order; may be null.</summary>
        public Func<string, string, ISFSObject, string, IEnumerable<KeyValuePair<string, ISFSObject>>> FollowUps { get; set; }
        /// <summary>Like Extra, for requests made in a room: (user name, command, params, room name) → values to add to the response; may be null.</summary>
        public Func<string, string, ISFSObject, string, ISFSObject> RoomExtra { get; set; }
        /// <summary>(user name, chip type, amount) → takes a cash table's buy-in from the account (a negative amount gives a stack back); false when the balance lacks it; may be null.</summary>
        public Func<string, string, double, bool> Charge { get; set; }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "SmartFox stand-in" }.Start();
        }

        public void Stop()
        {
            listener?.Stop();
            listener = null;
            DropConnections();
        }

        public void Dispose() => Stop();

        /// <summary>Closes every client connection without a goodbye (the link is lost); rooms keep their members, as after a dropped connection.</summary>
        public void DropConnections()
        {
            Client[] all;
            lock (sync)
            {
                all = clients.ToArray();
                clients.Clear();
            }
            foreach (var c in all)
                c.Tcp.Close();
        }

        /// <summary>A room the lobby can list and join, e.g. "RING#101" with its config id, or "MTTLobby#7". Info goes out as the room's RoomData.</summary>
        public void AddRoom(string name, int configId, int maxUsers = 0, ISFSObject info = null)
        {
            Room room;
            lock (sync)
            {
                if (rooms.ContainsKey(name))
                    return;
                room = new Room { Id = nextRoomId++, Name = name, ConfigId = configId, MaxUsers = maxUsers, Info = info ?? new SFSObject() };
                rooms[name] = room;
            }
            var m = Wire.Message(Wire.RoomAdd);
            m.PutSFSObject("room", Describe(room));
            SendToLoggedIn(m);
        }

        /// <summary>Seats a player at a room's first free seat, as the server does at a tournament's table; returns the seat id (0: full or no such room).</summary>
        public int Seat(string roomName, string name, int playerId, double chips)
        {
            lock (sync)
            {
                if (!rooms.TryGetValue(roomName, out var room))
                    return 0;
                var mine = room.Seats.FirstOrDefault(x => x.Value.Name == name);
                if (mine.Value != null)
                    return mine.Key;
                for (int i = 1; i <= (room.MaxUsers > 0 ? room.MaxUsers : 9); i++)
                    if (!room.Seats.ContainsKey(i))
                    {
                        room.Seats[i] = new SeatState { Name = name, PlayerId = playerId, Chips = chips, Occupied = true };
                        return i;
                    }
                return 0;
            }
        }

        public void RemoveRoom(string name)
        {
            Room room;
            lock (sync)
            {
                if (!rooms.TryGetValue(name, out room))
                    return;
                rooms.Remove(name);
            }
            var m = Wire.Message(Wire.RoomRemove);
            m.PutInt("room", room.Id);
            SendToLoggedIn(m);
        }

        /// <summary>Sends an extension response to every logged-in client.</summary>
        public void Push(string cmd, ISFSObject parameters)
        {
            NoteHand(cmd, parameters);
            SendToLoggedIn(ExtensionMessage(cmd, parameters ?? new SFSObject(), -1));
        }

        // ---- connections ----

        void AcceptLoop()
        {
            var l = listener;
            while (true)
            {
                TcpClient tcp;
                try
                {
                    tcp = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                tcp.NoDelay = true;
                var c = new Client { Tcp = tcp, Stream = tcp.GetStream() };
                lock (sync)
                    clients.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true, Name = "SmartFox stand-in client" }.Start();
            }
        }

        void Serve(Client c)
        {
            try
            {
                while (true)
                {
                    var msg = Wire.ReadFrame(c.Stream);
                    if (msg == null)
                        break;
                    Handle(c, msg);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidDataException || e is SocketException)
            {
            }
            lock (sync)
                clients.Remove(c);
            c.Tcp.Close();
        }

        void Send(Client c, ISFSObject msg)
        {
            try
            {
                lock (c.SendLock)
                    Wire.WriteFrame(c.Stream, msg);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }

        void SendToLoggedIn(ISFSObject msg)
        {
            Client[] all;
            lock (sync)
                all = clients.Where(x => x.Account != null).ToArray();
            foreach (var c in all)
                Send(c, msg);
        }

        void SendToRoom(Room room, ISFSObject msg)
        {
            Client[] all;
            lock (sync)
                all = clients.Where(x => x.Account != null && room.Members.Contains(x.Account.Name)).ToArray();
            foreach (var c in all)
                Send(c, msg);
        }

        static ISFSObject Error(string kind, short code, string message)
        {
            var m = Wire.Message(kind);
            m.PutShort("code", code);
            m.PutUtfString("message", message);
            return m;
        }

        ISFSObject Describe(Room r)
        {
            var o = new SFSObject();
            o.PutInt("id", r.Id);
            o.PutUtfString("name", r.Name);
            o.PutUtfString("group", "default");
            o.PutInt("max", r.MaxUsers);
            lock (sync)
                o.PutInt("count", r.Members.Count);
            var vars = new SFSObject();
            vars.PutInt("configId", r.ConfigId);
            o.PutSFSObject("vars", vars);
            return o;
        }

        ISFSObject DescribeUser(Client c)
        {
            var o = new SFSObject();
            o.PutInt("id", c.UserId);
            o.PutUtfString("name", c.Account.Name);
            var vars = new SFSObject();
            vars.PutInt("PlayerId", c.Account.PlayerId);
            o.PutSFSObject("vars", vars);
            return o;
        }

        static ISFSObject ExtensionMessage(string cmd, ISFSObject parameters, int roomId)
        {
            var m = Wire.Message(Wire.ExtensionResponse);
            m.PutUtfString("cmd", cmd);
            m.PutSFSObject("params", parameters);
            m.PutInt("room", roomId);
            return m;
        }

        void Handle(Client c, ISFSObject msg)
        {
            string kind = msg.GetUtfString("t");
            if (kind == Wire.Login)
            {
                Login(c, msg);
                return;
            }
            if (kind == Wire.Crypto)
            {
                var m = Wire.Message(Wire.CryptoOk);
                m.PutBool("success", true);
                Send(c, m);
                return;
            }
            if (c.Account == null)
                return;
            switch (kind)
            {
                case Wire.Logout:
                    foreach (var r in RoomsOf(c.Account.Name))
                        Leave(c, r);
                    c.Account = null;
                    Send(c, Wire.Message(Wire.LogoutOk));
                    break;
                case Wire.Join:
                    Join(c, msg.GetUtfString("room"), msg.GetInt("leave"), msg.GetBool("spectator"));
                    break;
                case Wire.Leave:
                    {
                        Room r;
                        lock (sync)
                            r = rooms.Values.FirstOrDefault(x => x.Id == msg.GetInt("room"));
                        if (r != null)
                            Leave(c, r);
                        break;
                    }
                case Wire.Extension:
                    Extension(c, msg.GetUtfString("cmd"), msg.GetSFSObject("params") ?? new SFSObject(), msg.GetInt("room"));
                    break;
            }
        }

        void Login(Client c, ISFSObject msg)
        {
            string zone = msg.GetUtfString("zone");
            if (Zone != null && zone != Zone)
            {
                Send(c, Error(Wire.LoginError, ErrorZone, "Zone " + zone + " does not exist"));
                return;
            }
            if (c.Account != null)
            {
                Send(c, Error(Wire.LoginError, ErrorAlreadyLogged, "Already logged in"));
                return;
            }
            var prms = msg.GetSFSObject("params") ?? new SFSObject();
            string session = prms.GetUtfString("session");
            string userName = msg.GetUtfString("user");
            SmartFoxAccount account = null;
            if (Sessions != null)
                account = string.IsNullOrEmpty(session) ? null : Sessions(session);
            else if (!string.IsNullOrEmpty(session) || !string.IsNullOrEmpty(userName))
            {
                // Without a session source, one token (or user name) is one guest account.
                string key = string.IsNullOrEmpty(session) ? "user:" + userName : session;
                lock (sync)
                    if (!guests.TryGetValue(key, out account))
                        guests[key] = account = new SmartFoxAccount(string.IsNullOrEmpty(userName) ? "Guest" + nextGuest : userName, nextGuest++);
            }
            if (account == null)
            {
                Send(c, Error(Wire.LoginError, ErrorSession, "Session expired"));
                return;
            }

            // The same account on another connection is told it logged in elsewhere and is closed.
            Client[] previous;
            lock (sync)
            {
                previous = clients.Where(x => x != c && x.Account != null && x.Account.Name == account.Name).ToArray();
                foreach (var p in previous)
                    p.Account = null;
                c.Account = account;
                c.UserId = nextUserId++;
            }
            foreach (var p in previous)
            {
                Send(p, ExtensionMessage(Command.userDisconnect, new SFSObject(), -1));
                var bye = Wire.Message(Wire.Goodbye);
                bye.PutUtfString("reason", "kick");
                Send(p, bye);
                p.Tcp.Close();
            }

            var ok = Wire.Message(Wire.LoginOk);
            ok.PutSFSObject("user", DescribeUser(c));
            ok.PutUtfString("zone", zone);
            ok.PutSFSObject("data", SFSObject.NewFromJsonData(LoginData.ToJson()));
            var list = new SFSArray();
            lock (sync)
                foreach (var r in rooms.Values.ToList())
                    list.AddSFSObject(Describe(r));
            ok.PutSFSArray("rooms", list);
            Send(c, ok);

            // The rooms this account still sits in (kept over a lost connection), for the app to restore.
            var mine = RoomsOf(account.Name);
            var joined = new SFSObject();
            joined.PutUtfStringArray("rooms", mine.Select(r => r.Name).ToArray());
            joined.PutUtfStringArray("configName", mine.Select(r => r.Info.GetUtfString("configName") ?? "").ToArray());
            Send(c, ExtensionMessage(Command.JoinedRooms, joined, -1));
        }

        List<Room> RoomsOf(string name)
        {
            lock (sync)
                return rooms.Values.Where(r => r.Members.Contains(name)).ToList();
        }

        void Join(Client c, string name, int leaveId, bool spectator)
        {
            Room room, toLeave;
            lock (sync)
            {
                rooms.TryGetValue(name ?? "", out room);
                toLeave = rooms.Values.FirstOrDefault(r => r.Id == leaveId);
            }
            if (room == null)
            {
                Send(c, Error(Wire.RoomJoinError, ErrorNoRoom, "Room " + name + " does not exist"));
                return;
            }
            lock (sync)
            {
                if (!room.Members.Contains(c.Account.Name) && room.MaxUsers > 0 && room.Members.Count >= room.MaxUsers && !spectator)
                {
                    Send(c, Error(Wire.RoomJoinError, ErrorRoomFull, "Room " + name + " is full"));
                    return;
                }
            }
            if (toLeave != null && toLeave != room)
                Leave(c, toLeave);
            lock (sync)
                room.Members.Add(c.Account.Name);
            var m = Wire.Message(Wire.RoomJoin);
            m.PutSFSObject("room", Describe(room));
            Send(c, m);
            var update = Wire.Message(Wire.RoomUpdate);
            update.PutSFSObject("room", Describe(room));
            SendToLoggedIn(update);

            // The room's data follows every join; the app opens the table (or tourney lobby) from it.
            var data = SFSObject.NewFromJsonData(room.Info.ToJson());
            data.PutUtfString("roomName", room.Name);
            Send(c, ExtensionMessage(Command.RoomData, data, room.Id));
        }

        /// <summary>The room's seats as the app's SeatInfo reads them (seat ids from 1 to the table's size).</summary>
        string SeatInfoJson(Room room)
        {
            var seats = new Newtonsoft.Json.Linq.JArray();
            lock (sync)
                for (int i = 1; i <= (room.MaxUsers > 0 ? room.MaxUsers : 9); i++)
                {
                    room.Seats.TryGetValue(i, out var s);
                    seats.Add(new Newtonsoft.Json.Linq.JObject
                    {
                        ["seatId"] = i,
                        ["occupied"] = s != null && s.Occupied,
                        ["reserved"] = s != null && !s.Occupied,
                        ["playerId"] = s?.PlayerId ?? 0,
                        ["playerName"] = s?.Name ?? "",
                        ["chipsDecimal"] = s?.Chips ?? 0,
                        ["chipsLeftDecimal"] = s?.Chips ?? 0,
                        ["chipsType"] = room.Info.GetUtfString("chipType") ?? "",
                    });
                }
            return new Newtonsoft.Json.Linq.JObject { ["seats"] = seats }.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>The table's state for a newcomer: no hand running (the stand-in deals none), the player's seat if any, the variant.</summary>
        ISFSObject GameInfoOf(Room room, string user)
        {
            int mySeat;
            lock (sync)
                mySeat = room.Seats.Where(x => x.Value.Name == user && x.Value.Occupied).Select(x => x.Key).DefaultIfEmpty(-1).First();
            var o = new SFSObject();
            o.PutUtfString("roomName", room.Name);
            o.PutUtfString("gameinfo", new Newtonsoft.Json.Linq.JObject { ["roundId"] = 0, ["gameState"] = "", ["whoseTurnId"] = -1, ["turnTime"] = -1, ["dealerSeatId"] = -1, ["gameTimer"] = -1, ["mySeatId"] = mySeat }.ToString(Newtonsoft.Json.Formatting.None));
            o.PutUtfString("ringVariant", room.Info.GetUtfString("ringVariant") ?? "");
            o.PutUtfString("userPreferences", PreferencesJson(user));
            // the items the player may still send here
            if (room.Info.ContainsKey("siLimit"))
                o.PutInt("siLimit", ItemsLeft(room, user, 0));
            return o;
        }

        /// <summary>Counts <paramref name="sent"/> more items of the user at the room; returns how many the table's siLimit leaves.</summary>
        int ItemsLeft(Room room, string user, int sent)
        {
            lock (sync)
            {
                itemsSent.TryGetValue(room.Name + "#" + user, out int count);
                itemsSent[room.Name + "#" + user] = count += sent;
                return Math.Max(0, room.Info.GetInt("siLimit") - count);
            }
        }

        ISFSObject SeatInfoOf(Room room)
        {
            var o = new SFSObject();
            o.PutUtfString("roomName", room.Name);
            o.PutUtfString("seatinfo", SeatInfoJson(room));
            return o;
        }

        /// <summary>Frees the seats the user sits on or holds in the room; true when there were any.</summary>
        bool FreeSeats(Room room, string user)
        {
            int freed;
            double stack;
            lock (sync)
            {
                var ids = room.Seats.Where(x => x.Value.Name == user).Select(x => x.Key).ToList();
                stack = ids.Where(id => room.Seats[id].Occupied).Sum(id => room.Seats[id].Chips);
                foreach (var id in ids)
                    room.Seats.Remove(id);
                freed = ids.Count;
            }
            // the stack goes back to the account
            if (stack > 0)
                Pay(room, user, -stack);
            // a freed seat goes to the table's waiting list or the stake's queue (SmartFoxServerStandIn.Seat.cs)
            if (freed > 0)
                OfferSeats(room);
            return freed > 0;
        }

        /// <summary>The player's sit-out state as the app reads it: a sit-out asked for is in effect (requested) for 300 s.</summary>
        static ISFSObject SitOutOf(ISFSObject p, Client c, bool sitOut, bool nextBB)
        {
            p.PutInt("playerId", c.Account.PlayerId);
            p.PutBool("isSitout", sitOut);
            p.PutBool("isSitoutNextBB", nextBB);
            p.PutBool("isRequested", sitOut);
            p.PutBool("isEliminated", false);
            p.PutBool("enableSitoutButton", true);
            p.PutInt("timer", sitOut || nextBB ? 300 : 0);
            return p;
        }

        /// <summary>Takes an amount for a cash table's seat from the user's account (negative: gives it back); true when taken.</summary>
        bool Pay(Room room, string user, double amount)
        {
            return !room.Name.StartsWith("RING#") || Charge == null || Charge(user, room.Info.GetUtfString("chipType") ?? "", amount);
        }

        void Leave(Client c, Room room)
        {
            var m = Wire.Message(Wire.UserExitRoom);
            m.PutSFSObject("user", DescribeUser(c));
            m.PutInt("room", room.Id);
            SendToRoom(room, m);
            lock (sync)
                room.Members.Remove(c.Account.Name);
            // only a cash seat is freed (and paid back, as Pay charges it); a tournament's or Sit & Go's seat and its chips stay while the player is away
            if (room.Name.StartsWith("RING#") && FreeSeats(room, c.Account.Name))
                SendToRoom(room, ExtensionMessage(Command.SeatInfo, SeatInfoOf(room), room.Id));
            var update = Wire.Message(Wire.RoomUpdate);
            update.PutSFSObject("room", Describe(room));
            SendToLoggedIn(update);
        }

        void Extension(Client c, string cmd, ISFSObject request, int roomId)
        {
            ExtensionReceived?.Invoke(c.Account.Name, cmd, request);
            if (cmd == null || !Replies.TryGetValue(cmd, out var reply))
                return;
            string user = c.Account.Name;
            Room room;
            lock (sync)
                room = rooms.Values.FirstOrDefault(r => r.Id == roomId);

            // The response starts from the defaults, takes the request's values, and the room's name.
            var p = reply.Defaults != null ? SFSObject.NewFromJsonData(reply.Defaults) : new SFSObject();
            foreach (var k in request.GetKeys())
                if (k != "al")
                    p.Put(k, request.GetData(k));
            if (room != null && !request.ContainsKey("roomName"))
                p.PutUtfString("roomName", room.Name);
            if (room == null && p.ContainsKey("roomName"))
                lock (sync)
                    rooms.TryGetValue(p.GetUtfString("roomName") ?? "", out room);

            switch (reply.Act)
            {
                case Act.Rooms:
                    {
                        // Rooms of the asked config ("Id"), or the named room; fullest first is the app's choice.
                        // A tournament's tables ("MTT#…") share its config id but are joined by name only.
                        // Naming a room the player is in asks for the next table: the config's other rooms.
                        int id = request.GetInt("Id");
                        string named = request.GetUtfString("roomName");
                        string[] names;
                        lock (sync)
                        {
                            bool next = !string.IsNullOrEmpty(named) && rooms.TryGetValue(named, out var at) && at.Members.Contains(user);
                            names = rooms.Values.Where(r => string.IsNullOrEmpty(named) || next ? r.ConfigId == id && !r.Name.StartsWith("MTT#") && r.Name != named : r.Name == named).Select(r => r.Name).ToArray();
                        }
                        p.PutUtfStringArray("rooms", names);
                        break;
                    }
                case Act.RowClick:
                    {
                        int id = request.GetInt("gameConfigId");
                        List<Room> list;
                        lock (sync)
                            list = rooms.Values.Where(r => r.ConfigId == id).ToList();
                        p.PutInt("configId", id);
                        lock (sync)
                        {
                            p.PutUtfString(Command.RoombyPlayoptionStr, string.Join(",", list.Select(r => r.Name + "$" + (FreeSeat(r) > 0 ? "true" : "false"))));
                            // who sits or watches there; an empty room is named "0 Players", the placeholder the lobby's table card looks for
                            p.PutUtfString(Command.PlayerNamesStr, string.Join("#", list.Select(r => PlayersAt(r).Count == 0 ? "0 Players" : string.Join(",", PlayersAt(r)))));
                            // per room its stakes: buy-in low, buy-in high, small blind, big blind (the lobby's table card reads the small blind at index 2)
                            p.PutUtfString("playerChips", string.Join("#", list.Select(r => string.Join(",", new[] { "buyInLowDecimal", "buyInHighDecimal", "smallBlindDecimal", "bigBlindDecimal" }.Select(k => r.Info.ContainsKey(k) ? r.Info.GetDouble(k).ToString(System.Globalization.CultureInfo.InvariantCulture) : "0")))));
                            p.PutUtfString("waitListCount", string.Join("#", list.Select(r => Waiting(r).Count.ToString())));
                        }
                        break;
                    }
                case Act.Play:
                case Act.SeatQueue:
                case Act.Watch:
                case Act.Unjoin:
                case Act.WaitList:
                    // the lobby's quick-seat and the waiting lists (SmartFoxServerStandIn.Seat.cs)
                    if (!Seating(c, user, reply.Act, request, room, p))
                        return;
                    break;
                case Act.JoinedList:
                    {
                        var mine = RoomsOf(user);
                        p.PutIntArray("joinedGameList", mine.Where(r => !r.Name.StartsWith(Command.MTTLobbyRoom)).Select(r => r.ConfigId).Distinct().ToArray());
                        p.PutIntArray("joinedTourneyList", mine.Where(r => r.Name.StartsWith(Command.MTTLobbyRoom)).Select(r => r.ConfigId).Distinct().ToArray());
                        // the sit & go tables the user sits in (LobbyController.getUserJoinedList reads the list unchecked)
                        p.PutUtfStringArray("joinedSNGTableList", mine.Where(r => r.Name.StartsWith("STT#")).Select(r => r.Name).ToArray());
                        // the stakes whose queue the user waits in, as "configId#smallBlind#bigBlind"
                        p.PutUtfStringArray("waitingConfigList", WaitingConfigs(user));
                        break;
                    }
                case Act.Leave:
                    if (room != null && RoomsOf(user).Contains(room))
                        Leave(c, room);
                    break;
                case Act.SaveSettings:
                    {
                        // Saved keys replace earlier values of the same keyName.
                        var keys = request.GetSFSArray("keys");
                        if (keys == null)
                            return;
                        lock (sync)
                        {
                            settings.TryGetValue(user, out var old);
                            var merged = new SFSArray();
                            var incoming = keys.Cast<object>().OfType<ISFSObject>().ToList();
                            if (old != null)
                                foreach (var o in old.Cast<object>().OfType<ISFSObject>())
                                    if (!incoming.Any(n => n.GetUtfString("keyName") == o.GetUtfString("keyName")))
                                        merged.AddSFSObject(o);
                            foreach (var o in incoming)
                                merged.AddSFSObject(o);
                            settings[user] = merged;
                        }
                        break;
                    }
                case Act.Settings:
                    lock (sync)
                        p.PutSFSArray("keys", settings.TryGetValue(user, out var saved) ? saved : new SFSArray());
                    break;
                case Act.Preferences:
                    {
                        string json;
                        lock (sync)
                        {
                            if (!preferences.TryGetValue(user, out var prefs))
                                preferences[user] = prefs = new SFSObject();
                            foreach (var k in request.GetKeys())
                                if (k != "al")
                                    prefs.Put(PreferenceField(k), request.GetData(k));
                            json = prefs.ToJson();
                        }
                        p = new SFSObject();
                        p.PutUtfString("userPreferences", json);
                        break;
                    }
                case Act.PrivateCreate:
                    {
                        // Without a table id the request only asks whether the player may create one
                        // (se: self-excluded, filled in by Extra); with the id of a stake
                        // ("pt<configId>", the REST private-table options) the table is created.
                        string stake = request.GetUtfString("_id");
                        if (string.IsNullOrEmpty(stake))
                        {
                            p.PutBool("se", false);
                            break;
                        }
                        Room from;
                        lock (sync)
                            from = int.TryParse(new string(stake.Where(char.IsDigit).ToArray()), out int stakeId)
                                ? rooms.Values.FirstOrDefault(x => x.ConfigId == stakeId && !x.Name.StartsWith(Command.MTTLobbyRoom)) : null;
                        if (from == null)
                        {
                            p.PutBool("ret", false);
                            p.PutUtfString("reason", "This table does not exist.");
                            break;
                        }
                        var table = new PrivateTable { Owner = user, Info = SFSObject.NewFromJsonData(from.Info.ToJson()), Expires = DateTime.Now.AddHours(24) };
                        lock (sync)
                        {
                            do table.Pin = random.Next(100000, 1000000).ToString(); while (privateTables.ContainsKey(table.Pin));
                            table.ConfigId = 800000 + privateTables.Count + 1;
                            table.RoomName = "RING#" + (900000 + privateTables.Count + 1);
                            privateTables[table.Pin] = table;
                        }
                        table.Info.PutUtfString("roomName", table.RoomName);
                        AddRoom(table.RoomName, table.ConfigId, from.MaxUsers, table.Info);
                        p.PutBool("ret", true);
                        p.PutUtfString("pnr", table.Pin);
                        p.PutInt("id", table.ConfigId);
                        break;
                    }
                case Act.PrivateJoin:
                    {
                        // msg: 0 joined, 1 no such table, 2 the player owns it, 3 already joined
                        int msg;
                        lock (sync)
                        {
                            privateTables.TryGetValue(request.GetUtfString("pnr") ?? "", out var table);
                            msg = table == null ? 1 : table.Owner == user ? 2 : !table.Joined.Add(user) ? 3 : 0;
                        }
                        p.PutBool("ret", msg == 0);
                        p.PutInt("msg", msg);
                        break;
                    }
                case Act.PrivateList:
                    {
                        // the player's private tables (owned or joined by PIN), as the lobby's PrivateTableList reads them
                        var list = new Newtonsoft.Json.Linq.JArray();
                        lock (sync)
                            foreach (var t in privateTables.Values.Where(x => x.Owner == user || x.Joined.Contains(user)))
                            {
                                int sb = (int)t.Info.GetDouble("smallBlindDecimal"), bb = (int)t.Info.GetDouble("bigBlindDecimal");
                                int bl = (int)t.Info.GetDouble("buyInLowDecimal"), bh = (int)t.Info.GetDouble("buyInHighDecimal");
                                // the list names plain Omaha with its betting rule ("PL OMAHA"); the other variants by their code
                                string rv = t.Info.GetUtfString("ringVariant") ?? "";
                                if (rv == "OMAHA") rv = t.Info.GetUtfString("bettingRule") + " " + rv;
                                list.Add(new Newtonsoft.Json.Linq.JObject
                                {
                                    ["configId"] = t.ConfigId, ["pnr"] = t.Pin, ["tbl"] = t.RoomName,
                                    ["own"] = t.Owner == user ? "me" : t.Owner, ["jnd"] = t.Owner == user ? "" : "yes",
                                    ["rv"] = rv, ["gv"] = t.Info.GetUtfString("ringVariant") ?? "",
                                    ["ct"] = t.Info.GetUtfString("chipType") ?? "", ["mxp"] = t.Info.GetInt("players"), ["mip"] = 2,
                                    ["sb"] = sb, ["bb"] = bb, ["bl"] = bl, ["bh"] = bh, ["sbbb"] = sb + "/" + bb, ["blbh"] = bl + "/" + bh,
                                    ["sts"] = "active", ["ed"] = t.Expires.ToString("dd-MM-yyyy|HH:mm", System.Globalization.CultureInfo.InvariantCulture),
                                });
                            }
                        p.PutUtfString("BuddyTableList", new Newtonsoft.Json.Linq.JObject { ["tables"] = list }.ToString(Newtonsoft.Json.Formatting.None));
                        break;
                    }
                case Act.ClientReady:
                    if (room == null)
                        return;
                    p.PutUtfString("seatinfo", SeatInfoJson(room));
                    break;
                case Act.Reserve:
                    {
                        // A free seat is held for the player until the buy-in (reserve false lets it go).
                        int seatId = request.GetInt("seatId");
                        if (room == null)
                            return;
                        lock (sync)
                        {
                            room.Seats.TryGetValue(seatId, out var held);
                            if (held != null && held.Name != user)
                                return;
                            if (request.GetBool("reserve") && held == null)
                                room.Seats[seatId] = new SeatState { Name = user, PlayerId = c.Account.PlayerId };
                            else if (!request.GetBool("reserve") && held != null && !held.Occupied)
                                room.Seats.Remove(seatId);
                        }
                        // a seat let go goes to the next waiting player (SmartFoxServerStandIn.Seat.cs)
                        if (!request.GetBool("reserve"))
                            OfferSeats(room);
                        p.PutBool("asWaiting", request.GetBool("isWaiting"));
                        p.PutUtfString("EnforceBuyInData", "{\"enforceBuyIn\":false,\"enableSlider\":true,\"lastBuyInAmountDecimal\":0}");
                        break;
                    }
                case Act.TakeSeat:
                    {
                        // The player sits down with the amount asked for, on a free seat or the one held for them.
                        int seatId = request.GetInt("seatid");
                        double amt = request.GetDouble("amt");
                        if (room == null)
                            return;
                        lock (sync)
                        {
                            room.Seats.TryGetValue(seatId, out var held);
                            if ((held != null && held.Name != user) || room.Seats.Values.Any(x => x.Name == user && x.Occupied))
                                return;
                        }
                        // the buy-in leaves the account
                        if (!Pay(room, user, amt))
                            return;
                        lock (sync)
                            room.Seats[seatId] = new SeatState { Name = user, PlayerId = c.Account.PlayerId, Chips = amt, Occupied = true };
                        p.PutInt("myChips", (int)amt);
                        break;
                    }
                case Act.SitOut:
                    // no hand runs at the stand-in's tables, so a sit-out (or coming back) takes effect at once; a sit-out lasts 300 s
                    SitOutOf(p, c, request.GetBool("isSitout"), request.GetBool("isSitoutNextBB"));
                    break;
                case Act.LeaveSeat:
                    if (room != null && FreeSeats(room, user))
                        SendToRoom(room, ExtensionMessage(Command.SeatInfo, SeatInfoOf(room), room.Id));
                    break;
                case Act.TopUp:
                    {
                        // the amount asked for is the stack to have at the table (the app checks it lies above the stack, within the buy-in)
                        double total = request.GetDouble("topupAmount"), add = 0;
                        SeatState mine;
                        lock (sync)
                            mine = room?.Seats.Values.FirstOrDefault(x => x.Name == user && x.Occupied);
                        // what is added leaves the account
                        bool paid = mine != null && Pay(room, user, total - mine.Chips);
                        if (paid)
                            lock (sync)
                            {
                                add = total - mine.Chips;
                                mine.Chips = total;
                            }
                        p.PutUtfString("status", paid ? "SUCCESS" : "FAILED");
                        p.PutUtfString("info", paid ? "" : mine == null ? "Not seated" : "Insufficient balance");
                        p.PutDouble("chipsAddedDecimal", paid ? add : 0);
                        p.PutDouble("totalChipsDecimal", mine?.Chips ?? 0);
                        break;
                    }
                case Act.Hand:
                    HandRequest(c, cmd, request, room, p);
                    return;
                case Act.Broadcast:
                    // "from" is the sender's seat at the table (an item names it in the request)
                    if (!request.ContainsKey("from"))
                        lock (sync)
                            p.PutInt("from", room == null ? 0 : room.Seats.Where(x => x.Value.Name == user && x.Value.Occupied).Select(x => x.Key).DefaultIfEmpty(0).First());
                    p.PutInt("playerid", c.Account.PlayerId);
                    if (request.ContainsKey("amount"))
                    {
                        // a turn's amount as the table shows it: what was put in now and the player's total this round
                        p.PutDouble("amtDecimal", request.GetDouble("amount"));
                        p.PutDouble("totAmtDecimal", request.GetDouble("amount"));
                    }
                    break;
            }
            if (reply.Response == null)
                return;

            var extra = Extra?.Invoke(user, cmd, request);
            if (extra != null)
                foreach (var k in extra.GetKeys())
                    p.Put(k, extra.GetData(k));
            var roomExtra = room == null ? null : RoomExtra?.Invoke(user, cmd, request, room.Name);
            if (roomExtra != null)
                foreach (var k in roomExtra.GetKeys())
                    p.Put(k, roomExtra.GetData(k));

            var message = ExtensionMessage(reply.Response, p, room?.Id ?? -1);
            if ((reply.Act == Act.Broadcast || reply.Act == Act.SitOut) && room != null)
                SendToRoom(room, message);
            else
                Send(c, message);
            if (reply.Act == Act.ClientReady)
                Send(c, ExtensionMessage(Command.GameInfo, GameInfoOf(room, user), room.Id));
            if (reply.Act == Act.Settings)
                Send(c, ExtensionMessage(Command.userPreferences, PreferencesOf(user), -1));
            // a sent item counts against the table's limit: the sender hears how many are left
            if (cmd == "game.sendItem" && room != null && room.Info.ContainsKey("siLimit"))
            {
                var left = new SFSObject();
                left.PutUtfString("roomName", room.Name);
                left.PutInt("count", ItemsLeft(room, user, 1));
                Send(c, ExtensionMessage(Command.itemCount, left, room.Id));
            }
            var more = FollowUps?.Invoke(user, cmd, request, room?.Name);
            if (more != null)
                foreach (var f in more)
                {
                    if (room != null && !f.Value.ContainsKey("roomName"))
                        f.Value.PutUtfString("roomName", room.Name);
                    Send(c, ExtensionMessage(f.Key, f.Value, room?.Id ?? -1));
                }
            if (reply.Act == Act.TakeSeat || reply.Act == Act.TopUp)
                SendToRoom(room, ExtensionMessage(Command.SeatInfo, SeatInfoOf(room), room.Id));
            // a new seat's sit-out state: playing, and the sit-out buttons on
            if (reply.Act == Act.TakeSeat)
            {
                var state = new SFSObject();
                state.PutUtfString("roomName", room.Name);
                Send(c, ExtensionMessage(Command.SittingOut, SitOutOf(state, c, false, false), room.Id));
            }

            if (reply.Act == Act.SeatQueue || reply.Act == Act.Watch)
                AfterSeating(c, user, reply.Act, request);
        }
    }
}
