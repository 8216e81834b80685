// Stand-ins for the game's servers, all on 127.0.0.1 with free ports: the REST hosts
// (appInitData, Node API, Tomcat, refer-a-friend; RestServer + Api), the SmartFox game server
// (SmartFox/SmartFoxServerStandIn) and the socket.io push server (Push/SocketIoServer running
// socket/server.js). One shared StandInState holds their data. The app finds them through
// appInitData, whose address it reads from the MONOPOKER_APPINIT_URL setting (AppInitUrl here).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Server.Push;
using Server.Rest;
using Sfs2X.Entities.Data;

namespace Server
{
    public class ServerStandIns : IDisposable
    {
        /// <summary>The environment variable the app reads its appInitData address from.</summary>
        public const string AppInitSetting = "MONOPOKER_APPINIT_URL";

        public StandInState State { get; private set; }
        public RestServer Rest { get; private set; }
        public Api Api { get; private set; }
        public SocketIoServer Socket { get; private set; }
        public SmartFoxServerStandIn SmartFox { get; private set; }
        public MttStandIn Mtt { get; private set; }
        public Endpoints Endpoints { get; private set; }

        /// <summary>Each line of server activity (REST requests, socket connections).</summary>
        public event Action<string> Log;

        /// <summary>Base address of the appInitData host (the value of MONOPOKER_APPINIT_URL).</summary>
        public string AppInitUrl { get { return Endpoints.RootUrl; } }
        public string NodeUrl { get { return Endpoints.NodeUrl; } }
        public string TomcatUrl { get { return Endpoints.TomcatUrl; } }
        public string RafUrl { get { return Endpoints.RafUrl; } }
        public string SocketUrl { get { return Endpoints.SocketUrl; } }
        public string SfsHost { get { return Endpoints.SfsHost; } }
        public int SfsPort { get { return Endpoints.SfsPort; } }

        public ServerStandIns(StandInState state = null)
        {
            State = state ?? StandInState.CreateDefault();
        }

        /// <summary>Starts all three; withSocket false leaves out the Node process (then no push events).</summary>
        public ServerStandIns Start(bool withSocket = true)
        {
            Rest = new RestServer();
            SmartFox = new SmartFoxServerStandIn();
            SmartFox.Start(0);
            Endpoints = new Endpoints
            {
                RootUrl = Rest.BaseUrl,
                NodeUrl = Rest.BaseUrl + "node/",
                TomcatUrl = Rest.BaseUrl + "tomcat/",
                RafUrl = Rest.BaseUrl + "raf/",
                SfsHost = "127.0.0.1",
                SfsPort = SmartFox.Port,
            };
            Socket = new SocketIoServer();
            Socket.Log += l => Log?.Invoke(l);
            int socketPort = RestServer.FreePort();
            Endpoints.SocketUrl = "http://127.0.0.1:" + socketPort + "/";

            Api = new Api(State, Endpoints);
            Api.Register(Rest);
            RegisterSocketHelpers();
            Rest.RequestLogged += l => Log?.Invoke("rest: " + l);
            SmartFox.ExtensionReceived += (user, cmd, p) => Log?.Invoke("sfs: " + user + " " + cmd + " " + SfsParams(p));
            Rest.Start();

            SmartFox.Sessions = GameSession;
            SmartFox.Extra = SmartFoxExtra;
            SmartFox.Charge = Charge;
            Api.SeatedAt = SmartFox.SeatedAt;
            SmartFox.HandPlayed += Api.HandPlayed;
            Mtt = new MttStandIn(State, SmartFox);
            SmartFox.RoomExtra = Mtt.Extra;
            SmartFox.FollowUps = Mtt.FollowUps;
            // the login flags the app reads: rabbit hunt on (the Tomcat stand-in keeps rabbit balances), table view, no crates
            var flags = new SFSObject();
            flags.PutBool("isRabbitEnable", true);
            flags.PutBool("lvs", false);
            flags.PutBool("crateEnableData", false);
            flags.PutBool("isNewAnimation", false);
            SmartFox.LoginData = flags;
            SmartFox.SpendRabbit = user =>
            {
                lock (State.Sync)
                {
                    var a = State.Find(user);
                    if (a == null || a.RabbitBalance < 1) return false;
                    a.RabbitBalance--;
                    return true;
                }
            };
            AddRooms();

            Api.KycDecided += (userId, payload) => PushSocket("KYC_STATUS", payload.ToString(Newtonsoft.Json.Formatting.None), userId);
            if (withSocket)
                Api.SocketPush += (userId, name, data) => PushSocket(name, data.ToString(Newtonsoft.Json.Formatting.None), userId);
            if (withSocket)
                Socket.Start(Rest.BaseUrl, socketPort);
            return this;
        }

        /// <summary>A request's params for the log; of the audit log ("al") every command carries, only its parts' names.</summary>
        static string SfsParams(ISFSObject p)
        {
            var copy = SFSObject.NewFromJsonData(p.ToJson());
            if (copy.ContainsKey("al"))
            {
                string parts;
                try { parts = string.Join(",", JObject.Parse(copy.GetUtfString("al")).Properties().Select(x => x.Name)); }
                catch (Exception) { parts = "?"; }
                copy.PutUtfString("al", parts);
            }
            return copy.ToJson();
        }

        /// <summary>Who may log in to the game server: an open session of an account that is neither blocked nor moved to the new app.</summary>
        SmartFoxAccount GameSession(string token)
        {
            lock (State.Sync)
            {
                var a = State.BySession(token);
                if (a == null || a.Restricted || !string.IsNullOrEmpty(a.BlockType)) return null;
                return new SmartFoxAccount(a.UserName, a.UserId);
            }
        }

        /// <summary>Balances for the account reply, from the state.</summary>
        ISFSObject SmartFoxExtra(string userName, string command, ISFSObject request)
        {
            if (command == "bdy.createNew" && !request.ContainsKey("_id"))
            {
                // the private-table create check: a self-excluded player (responsible gaming) may not create one
                lock (State.Sync)
                {
                    var a = State.Find(userName);
                    if (a == null) return null;
                    var rg = new SFSObject();
                    rg.PutBool("se", a.RgExcluded);
                    if (a.RgExcluded) rg.PutUtfString("vt", a.RgValidity ?? "");
                    return rg;
                }
            }
            if (command == "game.userJoinedList")
                lock (State.Sync)
                {
                    // the tournaments the user is registered for (the lobby marks them "Registered")
                    var a = State.Find(userName);
                    var o = new SFSObject();
                    o.PutIntArray("joinedTourneyList", a == null ? new int[0] : State.Tournaments.Where(t => t.Registered.Contains(a.UserId)).Select(t => t.Id).ToArray());
                    return o;
                }
            if (command != "game.account" && command != "game.reloadchips") return null;
            lock (State.Sync)
            {
                var a = State.Find(userName);
                if (a == null) return null;
                var o = new SFSObject();
                // the chips of the asked chip type: play chips for a play-chip ("dummy") table
                o.PutDouble("chips", (double)(request.GetUtfString("chipType") == "dummy" ? a.PlayChips : a.RealBalance));
                // LobbyModel.userAccount reads the header balance from realChips (+ vipChips)
                o.PutDouble("realChips", (double)a.RealBalance);
                o.PutDouble("withdarwal", (double)a.WithdrawableBalance);
                o.PutDouble("tbChips", (double)a.TournamentBalance);
                o.PutDouble("instantBonus", (double)a.BonusBalance);
                o.PutDouble("dummyChips", (double)a.PlayChips);
                o.PutInt("points", (int)a.VipPoints);
                o.PutUtfString("level", a.LoyaltyLevel);
                return o;
            }
        }

        /// <summary>Takes a cash table's buy-in from the balance of its chip type (play chips at a "dummy" table); a negative amount gives a stack back.</summary>
        bool Charge(string userName, string chipType, double amount)
        {
            lock (State.Sync)
            {
                var a = State.Find(userName);
                return a != null && a.Pay(chipType == "dummy", (decimal)amount);
            }
        }

        void AddRooms()
        {
            lock (State.Sync)
            {
                foreach (var t in State.Tables)
                    foreach (var r in t.Rooms)
                    {
                        SmartFox.AddRoom(r.RoomName(t), t.ConfigId, t.MaxPlayers, RoomInfo(t, r));
                        // the players the state has at a cash table hold their seats there
                        for (int i = 1; t.GameType == "RING" && i <= r.UserCount; i++)
                            SmartFox.Seat(r.RoomName(t), "p" + r.TableId + "_" + i, 900000 + r.TableId * 10 + i, r.AvgStack);
                    }
                foreach (var m in State.Tournaments)
                {
                    SmartFox.AddRoom("MTTLobby#" + m.Id, m.Id);
                    SmartFox.AddRoom(MttStandIn.TableName(m), m.Id, m.MaxPlayers, MttStandIn.TableInfo(State, m));
                    Mtt.SeatPlayers(m, DateTime.Now);
                }
            }
        }

        /// <summary>The room's data as the app's RoomInfo reads it.</summary>
        static ISFSObject RoomInfo(CashTable t, TableRoom r)
        {
            var o = new SFSObject();
            o.PutUtfString("roomName", r.RoomName(t));
            o.PutUtfString("prizeType", t.ChipType);
            o.PutUtfString("amount", t.Prize.ToString(System.Globalization.CultureInfo.InvariantCulture));
            o.PutInt("minPlayers", 2);
            o.PutInt("players", t.MaxPlayers);
            o.PutDouble("buyInLowDecimal", (double)t.MinBuyIn);
            o.PutDouble("buyInHighDecimal", (double)t.MaxBuyIn);
            o.PutDouble("smallBlindDecimal", (double)t.SmallBlind);
            o.PutDouble("bigBlindDecimal", (double)t.BigBlind);
            o.PutUtfString("turnTime", "20");
            o.PutUtfString("chipType", t.ChipType);
            o.PutUtfString("gameType", t.GameType);
            o.PutUtfString("bettingRule", t.BettingRule);
            o.PutUtfString("ringVariant", t.Variant);
            o.PutBool("isAnonynounsTable", t.Anonymous);
            o.PutBool("isAntiBumHunting", t.AntiBumHunting);
            o.PutBool("isDynamic", t.Dynamic);
            o.PutInt("isMR", t.MultiRun);
            o.PutInt("siLimit", t.SendItemLimit);
            // a sit & go's one way in: its buy-in and fee, in the stake's chips
            if (t.GameType == "STT")
                o.PutUtfString("entryChipValidationMap", new JObject { [t.ChipType.ToLower()] = new JObject { ["chipType"] = t.ChipType.ToLower(), ["amt"] = (int)t.MinBuyIn, ["valid"] = true, ["fees"] = (int)t.Fee } }.ToString(Newtonsoft.Json.Formatting.None));
            return o;
        }

        /// <summary>The socket.io stand-in's calls back into the state: session check and promotion data.</summary>
        void RegisterSocketHelpers()
        {
            Rest.Add("GET", "root", "socketio/session", r =>
            {
                lock (State.Sync)
                {
                    var a = State.BySession(r["token"]);
                    return a == null ? Reply.Code(401, "") : Reply.Json(new JObject { ["userId"] = a.UserId });
                }
            });
            // the bounty and money-bag promotions of the table's stake (StandInState.CashPromotions)
            Rest.Add("POST", "root", "socketio/getPromotionData", r =>
            {
                lock (State.Sync)
                {
                    var a = State.BySession(r["token"]);
                    if (a == null) return Reply.Json(new JObject { ["respCode"] = 401, ["message"] = "Session ID invalid, Login again.." });
                    var p = State.CashPromotions.FirstOrDefault(x => x.ConfigId.ToString() == r["configId"]);
                    if (p == null) return Reply.Json(new JObject { ["respCode"] = 200, ["message"] = "No promotion running", ["respData"] = null });
                    string cid = p.ConfigId.ToString();
                    return Reply.Json(new JObject
                    {
                        ["respCode"] = 200,
                        ["message"] = "Success",
                        ["respData"] = new JObject
                        {
                            ["configId"] = p.ConfigId,
                            ["bountyData"] = new JObject { ["isEnable"] = p.BountyLevel > 0, ["configId"] = cid, ["bountyLevel"] = p.BountyLevel, ["isBountyTable"] = p.BountyLevel > 0, ["campaignId"] = p.CampaignId },
                            ["moneyBagData"] = new JObject { ["isEnable"] = p.MoneyBagHands > 0, ["cid"] = p.ConfigId, ["ct"] = "cash", ["tgt"] = p.MoneyBagHands, ["sd"] = p.Start.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture), ["ed"] = p.End.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture), ["count"] = p.Played.TryGetValue(a.UserId, out int n) ? n : 0, ["campaignId"] = p.CampaignId, ["configId"] = cid },
                        },
                    });
                }
            });
        }

        /// <summary>Emits a socket.io event (JSON payload) to the connected app, or to one player. Returns how many clients got it.</summary>
        public int PushSocket(string eventName, string json, int? userId = null)
        {
            // a level-up the server pushes is the account's level from then on (its account updates send it)
            if (eventName == "levelUpdate")
                lock (State.Sync)
                {
                    var up = JObject.Parse(json);
                    var a = State.FindById(userId ?? (int?)up["userId"] ?? 0);
                    if (a != null) a.LoyaltyLevel = (string)up["levelName"];
                }
            return Socket == null ? 0 : Socket.Push(eventName, json, userId);
        }

        /// <summary>Sends a SmartFox extension response (JSON parameters) to every logged-in client.</summary>
        public void PushSfs(string command, string json)
        {
            var p = string.IsNullOrWhiteSpace(json) ? new SFSObject() : SFSObject.NewFromJsonData(json);
            // a status the server pushes to a tournament's lobby (e.g. Completed) is the tournament's status from then on
            if (command == MonoPoker.Global.Command.MTTStatus && p.ContainsKey("status"))
                lock (State.Sync)
                {
                    var t = State.Tournaments.FirstOrDefault(x => p.GetUtfString("roomName") == MonoPoker.Global.Command.MTTLobbyRoom + "#" + x.Id);
                    if (t != null) t.Announced = p.GetUtfString("status");
                }
            SmartFox.Push(command, p);
        }

        public void Stop()
        {
            try { Socket?.Dispose(); } catch { }
            try { SmartFox?.Stop(); } catch { }
            try { Rest?.Dispose(); } catch { }
        }

        public void Dispose() { Stop(); }
    }
}
