// Stand-in for the game's SmartFox game server (part of SmartFoxServerStandIn): how the server seats
// players on a stake whose tables it picks itself (anti-bump-hunting / the lvs view), and the
// tables' waiting lists.
//  - lobby.play: the buy-in data (BuyInData "bid") from the player's balances and the stake, with
//    the table and seat the server would give now.
//  - lobby.seatRequest: the amount must lie within the stake's buy-in and the balance; the player
//    sits at that seat (or another free one) and the server joins them to the table, or, with every
//    table of the stake full, waits in the stake's queue ("bbd": the lobby's waiting tab).
//  - lobby.unjoin / lobby.cancelseat: leaves the stake's queue; lobby.watch: watches a table of it.
//  - game.waitlist: a full table's waiting list ("waitlistStatus": the place, -1 list full, -2 left).
//  A seat that frees is held for the table's first waiting player (AllowTakeSeat, asWaiting) or
//  given to the first player in the stake's queue.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MonoPoker.Global;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities.Data;

namespace Server
{
    public sealed partial class SmartFoxServerStandIn
    {
        sealed class Queued
        {
            public string User;
            public int PlayerId;
            public double Bid;
        }

        const string NoEnforcedBuyIn = "{\"enforceBuyIn\":false,\"enableSlider\":true,\"lastBuyInAmountDecimal\":0}";

        /// <summary>Stake (config id) → the players waiting for a seat at one of its tables, in order.</summary>
        readonly Dictionary<int, List<Queued>> queues = new Dictionary<int, List<Queued>>();
        /// <summary>Room name → the watchers waiting for a seat there, in order.</summary>
        readonly Dictionary<string, List<string>> waitlists = new Dictionary<string, List<string>>();

        /// <summary>The tables of a stake (not its tournament lobby).</summary>
        List<Room> TablesOf(int configId)
        {
            lock (sync)
                return rooms.Values.Where(r => r.ConfigId == configId && (r.Name.StartsWith("RING#") || r.Name.StartsWith("STT#"))).ToList();
        }

        /// <summary>The room's first seat nobody sits on or holds; 0 when it is full.</summary>
        int FreeSeat(Room room)
        {
            lock (sync)
                for (int i = 1; i <= (room.MaxUsers > 0 ? room.MaxUsers : 9); i++)
                    if (!room.Seats.ContainsKey(i))
                        return i;
            return 0;
        }

        /// <summary>Who sits at the table, then who watches it.</summary>
        List<string> PlayersAt(Room room)
        {
            lock (sync)
                return room.Seats.OrderBy(x => x.Key).Select(x => x.Value.Name).Concat(room.Members).Distinct().ToList();
        }

        /// <summary>The table's waiting list, without those who left the room or sit there now.</summary>
        List<string> Waiting(Room room)
        {
            lock (sync)
            {
                if (!waitlists.TryGetValue(room.Name, out var list))
                    waitlists[room.Name] = list = new List<string>();
                list.RemoveAll(u => !room.Members.Contains(u) || room.Seats.Values.Any(x => x.Name == u));
                return list;
            }
        }

        /// <summary>The stakes whose queue the user waits in, as "configId#smallBlind#bigBlind".</summary>
        string[] WaitingConfigs(string user)
        {
            lock (sync)
                return queues.Where(q => q.Value.Any(x => x.User == user)).Select(q => Blinds(q.Key)).Where(b => b != null).ToArray();
        }

        string Blinds(int configId)
        {
            var info = TablesOf(configId).Select(r => r.Info).FirstOrDefault();
            return info == null ? null : configId + "#" + Amount(info, "smallBlindDecimal") + "#" + Amount(info, "bigBlindDecimal");
        }

        static string Amount(ISFSObject o, string key) => Value(o, key).ToString("0.##", CultureInfo.InvariantCulture);

        static double Value(ISFSObject o, string key) => o != null && o.ContainsKey(key) ? o.GetDouble(key) : 0;

        Client ClientOf(string user)
        {
            lock (sync)
                return clients.FirstOrDefault(x => x.Account != null && x.Account.Name == user);
        }

        bool InQueue(int configId, string user)
        {
            lock (sync)
                return queues.TryGetValue(configId, out var q) && q.Any(x => x.User == user);
        }

        /// <summary>How many sit at the stake's tables (the lobby row's count).</summary>
        int SeatedAt(List<Room> tables)
        {
            lock (sync)
                return tables.Sum(r => r.Seats.Values.Count(x => x.Occupied));
        }

        /// <summary>How many sit at the room now (the lobby's player count); 0 for no such room.</summary>
        public int SeatedAt(string roomName)
        {
            lock (sync)
                return rooms.TryGetValue(roomName, out var room) ? SeatedAt(new List<Room> { room }) : 0;
        }

        /// <summary>What a buy-in may spend, from the account reply's values: play chips at a freeroll stake, else real chips less the tournament bonus (as the buy-in form counts them).</summary>
        static double Spendable(ISFSObject account, string chipType)
        {
            return chipType == "FREEROLL" ? (int)Value(account, "dummyChips") : Value(account, "realChips") - Value(account, "tbChips");
        }

        /// <summary>The stake's chip type as the buy-in form reads it (REAL, VIP or FREEROLL).</summary>
        static string FormChipType(ISFSObject info)
        {
            string chip = (info.GetUtfString("chipType") ?? "").ToLowerInvariant();
            return chip == "dummy" ? "FREEROLL" : chip == "cash" ? "REAL" : chip.ToUpperInvariant();
        }

        /// <summary>Fills the reply to a seating request; false sends none.</summary>
        bool Seating(Client c, string user, Act act, ISFSObject request, Room room, ISFSObject p)
        {
            if (act == Act.WaitList)
                return WaitList(c, user, request, room, p);

            int gcId = request.GetInt("gcId");
            var tables = TablesOf(gcId);
            if (tables.Count == 0)
                return false;
            var info = tables[0].Info;
            string ct = FormChipType(info);
            switch (act)
            {
                case Act.Play:
                    {
                        // the player's balances as the account reply gives them
                        var account = Extra?.Invoke(user, "game.account", new SFSObject());
                        double sb = Value(info, "smallBlindDecimal"), bb = Value(info, "bigBlindDecimal");
                        var bid = new JObject
                        {
                            ["ct"] = ct,
                            ["rcd"] = Value(account, "realChips"),
                            ["tb"] = Value(account, "tbChips"),
                            ["vcd"] = 0.0,
                            ["vtb"] = 0.0,
                            ["vib"] = 0.0,
                            ["fc"] = (int)Value(account, "dummyChips"),
                            ["idt"] = sb % 1 != 0 || bb % 1 != 0,
                            ["ebd"] = JObject.Parse(NoEnforcedBuyIn),
                        };
                        p.PutUtfString("bid", bid.ToString(Newtonsoft.Json.Formatting.None));
                        p.PutBool("iswd", false);
                        // the seat the server would give now: the fullest table's first free seat
                        Room at;
                        lock (sync)
                            at = tables.Where(r => FreeSeat(r) > 0).OrderByDescending(r => r.Seats.Count).FirstOrDefault();
                        p.PutInt("sid", at == null ? -1 : FreeSeat(at));
                        if (at != null)
                            p.PutUtfString("srName", at.Name);
                        return true;
                    }
                case Act.SeatQueue:
                    {
                        double amount = request.ContainsKey("bid") ? request.GetDouble("bid") : 0;
                        double balance = Spendable(Extra?.Invoke(user, "game.account", new SFSObject()), ct);
                        bool allowed = amount >= Value(info, "buyInLowDecimal") && amount <= Value(info, "buyInHighDecimal") && amount <= balance;
                        Room seated = null;
                        lock (sync)
                        {
                            bool there = tables.Any(r => r.Seats.Values.Any(x => x.Name == user)) || InQueue(gcId, user);
                            if (allowed && !there)
                            {
                                // the seat offered with the form if it is still free, else the fullest table's first free seat
                                string named = request.ContainsKey("srName") ? request.GetUtfString("srName") : null;
                                var at = tables.FirstOrDefault(r => r.Name == named);
                                int seat = request.ContainsKey("sid") ? request.GetInt("sid") : 0;
                                if (at == null || seat < 1 || seat > (at.MaxUsers > 0 ? at.MaxUsers : 9) || at.Seats.ContainsKey(seat))
                                {
                                    at = tables.Where(r => FreeSeat(r) > 0).OrderByDescending(r => r.Seats.Count).FirstOrDefault();
                                    seat = at == null ? 0 : FreeSeat(at);
                                }
                                if (at != null)
                                    (seated = at).Seats[seat] = new SeatState { Name = user, PlayerId = c.Account.PlayerId, Chips = amount, Occupied = true };
                                else
                                {
                                    if (!queues.TryGetValue(gcId, out var queue))
                                        queues[gcId] = queue = new List<Queued>();
                                    queue.Add(new Queued { User = user, PlayerId = c.Account.PlayerId, Bid = amount });
                                }
                            }
                        }
                        // the buy-in (checked against the balance above) leaves the account
                        if (seated != null)
                            Pay(seated, user, amount);
                        break;
                    }
                case Act.Unjoin:
                    lock (sync)
                        if (queues.TryGetValue(gcId, out var queue))
                            queue.RemoveAll(x => x.User == user);
                    break;
            }
            // what the lobby row shows: players seated at the stake, and whether I wait in its queue
            bool waiting = InQueue(gcId, user);
            p.PutInt("uc", SeatedAt(tables));
            p.PutBool("wls", waiting);
            if (waiting && act == Act.SeatQueue)
                p.PutUtfString("bbd", Blinds(gcId));
            return true;
        }

        /// <summary>After the reply: the server joins a seated player to their table, and a watcher to the fullest one.</summary>
        void AfterSeating(Client c, string user, Act act, ISFSObject request)
        {
            var tables = TablesOf(request.GetInt("gcId"));
            string target;
            lock (sync)
                target = act == Act.SeatQueue
                    ? tables.Where(r => !r.Members.Contains(user) && r.Seats.Values.Any(x => x.Name == user && x.Occupied)).Select(r => r.Name).FirstOrDefault()
                    : tables.Any(r => r.Members.Contains(user)) ? null : tables.OrderByDescending(r => r.Seats.Count).Select(r => r.Name).FirstOrDefault();
            if (target != null)
                Join(c, target, -1, act == Act.Watch);
            // a seat the server gave gets its sit-out state, as one taken at the table (game.takeseat) does
            if (target != null && act == Act.SeatQueue)
                SendNewSeatState(c, tables.First(r => r.Name == target));
        }

        /// <summary>A new seat's sit-out state: playing, and the sit-out buttons on.</summary>
        void SendNewSeatState(Client c, Room room)
        {
            var state = new SFSObject();
            state.PutUtfString("roomName", room.Name);
            Send(c, ExtensionMessage(Command.SittingOut, SitOutOf(state, c, false, false), room.Id));
        }

        bool WaitList(Client c, string user, ISFSObject request, Room room, ISFSObject p)
        {
            if (room == null)
                return false;
            int status;
            List<string> movedUp = null;
            lock (sync)
            {
                var list = Waiting(room);
                if (request.GetBool("waitlist"))
                {
                    // only a watcher of a full table waits; the list holds as many as the table has seats
                    if (!room.Members.Contains(user) || room.Seats.Values.Any(x => x.Name == user) || FreeSeat(room) > 0)
                        status = 0;
                    else
                    {
                        if (!list.Contains(user) && list.Count < (room.MaxUsers > 0 ? room.MaxUsers : 9))
                            list.Add(user);
                        status = list.IndexOf(user) + 1;
                        if (status == 0)
                            status = -1;
                    }
                }
                else
                {
                    int at = list.IndexOf(user);
                    if (at >= 0)
                    {
                        list.RemoveAt(at);
                        movedUp = list.Skip(at).ToList();
                    }
                    status = -2;
                }
            }
            p.PutInt("waitlistStatus", status);
            if (movedUp != null)
                TellPlaces(room, movedUp);
            return true;
        }

        /// <summary>Tells waiting players their new place on the room's list.</summary>
        void TellPlaces(Room room, IEnumerable<string> users)
        {
            foreach (var u in users)
            {
                var other = ClientOf(u);
                int place;
                lock (sync)
                    place = Waiting(room).IndexOf(u) + 1;
                if (other == null || place == 0)
                    continue;
                var o = new SFSObject();
                o.PutUtfString("roomName", room.Name);
                o.PutInt("waitlistStatus", place);
                Send(other, ExtensionMessage(Command.WaitListUpdate, o, room.Id));
            }
        }

        /// <summary>A seat freed at the room: it is held for the first waiting player, or the stake's first queued player sits there.</summary>
        void OfferSeats(Room room)
        {
            string offered = null;
            Queued next = null;
            int seat;
            List<string> rest = null;
            lock (sync)
            {
                seat = FreeSeat(room);
                if (seat == 0)
                    return;
                var list = Waiting(room);
                if (list.Count > 0)
                {
                    offered = list[0];
                    list.RemoveAt(0);
                    rest = list.ToList();
                    room.Seats[seat] = new SeatState { Name = offered, PlayerId = ClientOf(offered)?.Account.PlayerId ?? 0 };
                }
                else if (queues.TryGetValue(room.ConfigId, out var queue) && queue.Count > 0)
                {
                    next = queue[0];
                    queue.RemoveAt(0);
                    room.Seats[seat] = new SeatState { Name = next.User, PlayerId = next.PlayerId, Chips = next.Bid, Occupied = true };
                }
            }
            if (offered != null)
            {
                var to = ClientOf(offered);
                if (to != null)
                {
                    var o = new SFSObject();
                    o.PutUtfString("roomName", room.Name);
                    o.PutInt("seatId", seat);
                    o.PutBool("asWaiting", true);
                    o.PutUtfString("EnforceBuyInData", NoEnforcedBuyIn);
                    Send(to, ExtensionMessage(Command.AllowTakeSeat, o, room.Id));
                }
                TellPlaces(room, rest);
            }
            if (next != null)
            {
                Pay(room, next.User, next.Bid);
                var to = ClientOf(next.User);
                if (to != null)
                {
                    // the lobby row stops waiting, and the server joins the player to the table
                    var o = new SFSObject();
                    o.PutInt("gcId", room.ConfigId);
                    o.PutInt("uc", SeatedAt(TablesOf(room.ConfigId)));
                    o.PutBool("wls", false);
                    Send(to, ExtensionMessage(Command.seatRequest, o, -1));
                    Join(to, room.Name, -1, false);
                    SendNewSeatState(to, room);
                }
            }
        }
    }
}
