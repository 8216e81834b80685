// Stand-in for the game server's tournament (MTT) lobby side: the answers to the app's mtt.*
// requests in an "MTTLobby#<id>" room, computed from StandInState's tournaments and accounts
// (details on clientready, entry options checked against the balance, registration that takes and
// refunds the buy-in, prizes and ranks from the entries) and the table's requests (re-entry, rebuy,
// deal and deal switch), plus a Sit & Go seat's entry. Wired into the SmartFox stand-in by
// ServerStandIns (Extra + FollowUps).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MonoPoker.Global;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities.Data;

namespace Server
{
    public class MttStandIn
    {
        readonly StandInState S;
        static readonly CultureInfo En = CultureInfo.CreateSpecificCulture("en-US");

        readonly SmartFoxServerStandIn smartFox;
        /// <summary>Tournament id → player id → answer to the deal on the table.</summary>
        readonly Dictionary<int, Dictionary<string, int>> deals = new Dictionary<int, Dictionary<string, int>>();
        /// <summary>Tournament id → the players whose deal switch is on.</summary>
        readonly Dictionary<int, HashSet<int>> dealSwitches = new Dictionary<int, HashSet<int>>();
        /// <summary>(tournament id, player id) → the rebuys, add-ons and re-entries the player made.</summary>
        readonly Dictionary<(int, int), int> rebuys = new Dictionary<(int, int), int>(), addons = new Dictionary<(int, int), int>(), reentries = new Dictionary<(int, int), int>();
        /// <summary>User → why the last rebuy was refused (sent to the table after the reply).</summary>
        readonly Dictionary<string, string> refused = new Dictionary<string, string>();

        public MttStandIn(StandInState state, SmartFoxServerStandIn smartFox = null)
        {
            S = state;
            this.smartFox = smartFox;
        }

        /// <summary>A started tournament seats its registered players at its table with the starting stack.</summary>
        public void SeatPlayers(Tournament t, DateTime now)
        {
            if (smartFox == null || now < t.Start)
                return;
            foreach (var id in t.Registered)
            {
                var a = S.FindById(id);
                if (a != null)
                    smartFox.Seat(TableName(t), a.UserName, a.UserId, StartingStack);
            }
        }

        public const int StartingStack = 10000;

        /// <summary>The tournament's (one) table room.</summary>
        public static string TableName(Tournament t) => "MTT#" + t.Id + "-1";

        /// <summary>The table room's data as the app's RoomInfo reads it (blinds of the first level).</summary>
        public static ISFSObject TableInfo(StandInState s, Tournament t)
        {
            s.BlindStructures.TryGetValue(t.BlindTypeId, out var levels);
            var first = levels != null && levels.Count > 0 ? levels[0] : null;
            var o = new SFSObject();
            o.PutUtfString("roomName", TableName(t));
            o.PutUtfString("prizeType", t.ChipType);
            o.PutUtfString("amount", t.Prize.ToString(CultureInfo.InvariantCulture));
            o.PutInt("minPlayers", 2);
            o.PutInt("players", t.MaxPlayers);
            o.PutDouble("buyInLowDecimal", 0);
            o.PutDouble("buyInHighDecimal", 0);
            o.PutDouble("smallBlindDecimal", first == null ? 0 : (double)first.SmallBlind);
            o.PutDouble("bigBlindDecimal", first == null ? 0 : (double)first.BigBlind);
            o.PutUtfString("turnTime", "20");
            o.PutUtfString("chipType", t.ChipType);
            o.PutUtfString("gameType", "MTT");
            o.PutUtfString("bettingRule", t.BettingRule);
            o.PutUtfString("ringVariant", t.Variant);
            return o;
        }

        Tournament Of(string roomName)
        {
            // the lobby "MTTLobby#<id>" or the table "MTT#<id>-1"
            if (roomName == null || !(roomName.StartsWith(Command.MTTLobbyRoom + "#") || roomName.StartsWith("MTT#")))
                return null;
            return S.Tournaments.FirstOrDefault(t => roomName == Command.MTTLobbyRoom + "#" + t.Id || roomName == TableName(t));
        }

        static string Time(DateTime d) => Tournament.ServerClock(d).ToString("MMM d, yyyy HH:mm:ss", En);

        /// <summary>The one way into a tournament: cash (real) or, for a free one, freeroll chips.</summary>
        static JObject EntryChip(Tournament t) => new JObject
        {
            ["type"] = t.BuyIn + t.Fee == 0 ? "freeroll" : "real",
            ["amt"] = (int)(t.BuyIn + t.Fee),
            ["initAmt"] = (int)t.BuyIn,
        };

        /// <summary>The bounty on each entry (a bounty tournament's, half the buy-in), taken with the entry.</summary>
        static int Bounty(Tournament t) => t.Bounty ? (int)(t.BuyIn / 2) : 0;

        /// <summary>What an entry takes from the balance: the entry chip's amount and the bounty the entry form adds to it.</summary>
        static decimal Cost(Tournament t) => t.BuyIn + t.Fee + Bounty(t);

        /// <summary>The prizes as MttPrize reads them: the pool (the guarantee, or the entries' buy-ins when more), one paid place per three entries (at least one) with shares falling by place, places first..last.</summary>
        static ISFSObject Prizes(Tournament t, int first, int last)
        {
            int entries = t.Registered.Count, paid = Math.Max(1, entries / 3);
            int pool = (int)Math.Max(t.Prize, entries * t.BuyIn), bounties = entries * Bounty(t);
            string type = (string)EntryChip(t)["type"];
            var places = new JArray();
            for (int rank = Math.Max(1, first); rank <= Math.Min(paid, last); rank++)
            {
                int prize = pool * (paid - rank + 1) * 2 / (paid * (paid + 1));
                places.Add(new JObject { ["rnk"] = rank, ["prize"] = prize, ["chipType"] = type, ["prizeList"] = new JArray(new JObject { ["prize"] = prize, ["chipType"] = type }) });
            }
            var o = new SFSObject();
            o.PutUtfString("MttPrizeInfo", new JObject { ["mttPrizes"] = places, ["chipType"] = type, ["gameDetail"] = t.Name }.ToString(Newtonsoft.Json.Formatting.None));
            o.PutUtfString("pzPoolType", new JObject { [type] = pool }.ToString(Newtonsoft.Json.Formatting.None));
            o.PutInt("pc", paid);
            o.PutInt("totalPoolAmt", pool);
            o.PutInt("totalRegAmt", pool - bounties);
            o.PutInt("totalBountyAmt", bounties);
            return o;
        }

        /// <summary>The entries ranked by their chips at the table (the starting stack before the start), as MttRank reads them.</summary>
        List<JObject> Ranks(Tournament t)
        {
            var list = new List<JObject>();
            foreach (var id in t.Registered)
            {
                var a = S.FindById(id);
                if (a == null)
                    continue;
                double chips = smartFox?.ChipsOf(TableName(t), a.UserName) ?? StartingStack;
                list.Add(new JObject { ["usr"] = a.UserName, ["uid"] = a.UserId, ["ch"] = chips, ["chipType"] = (string)EntryChip(t)["type"], ["reEntCount"] = reentries.TryGetValue((t.Id, a.UserId), out var n) ? n : 0 });
            }
            list = list.OrderByDescending(x => (double)x["ch"]).ThenBy(x => (int)x["uid"]).ToList();
            for (int i = 0; i < list.Count; i++)
                list[i]["rnk"] = i + 1;
            return list;
        }

        /// <summary>A message the table shows ("Message" INFO, or a TOAST).</summary>
        static ISFSObject Info(string roomName, string msg, string header = "INFO")
        {
            var o = new SFSObject();
            o.PutUtfStringArray("type", new[] { header, msg });
            o.PutUtfString("roomName", roomName);
            return o;
        }

        /// <summary>The account update the lobby's header reads after the balance changed.</summary>
        static ISFSObject AccountOf(Account a)
        {
            var o = new SFSObject();
            o.PutUtfString("chipType", "");
            o.PutUtfString("roomName", "");
            o.PutDouble("chips", (double)a.RealBalance);
            o.PutDouble("realChips", (double)a.RealBalance);
            o.PutDouble("withdarwal", (double)a.WithdrawableBalance);
            o.PutDouble("tbChips", (double)a.TournamentBalance);
            o.PutDouble("instantBonus", (double)a.BonusBalance);
            o.PutDouble("dummyChips", (double)a.PlayChips);
            o.PutDouble("vipChipsInPlay", 0);
            o.PutInt("points", (int)a.VipPoints);
            o.PutUtfString("level", a.LoyaltyLevel);
            return o;
        }

        bool LateRegOn(Tournament t, DateTime now) => now >= t.Start && now < t.Start.AddMinutes(t.LateRegMinutes);
        bool RegOpen(Tournament t, DateTime now) => now < t.Start.AddMinutes(t.LateRegMinutes);

        /// <summary>Values added to the reply of a request (user, command, request, room).</summary>
        public ISFSObject Extra(string user, string cmd, ISFSObject request, string roomName)
        {
            lock (S.Sync)
            {
                var t = Of(roomName);
                var a = S.Find(user);
                if (cmd == "game.takeseat" && a != null && roomName.StartsWith("STT#"))
                    return SitAndGoEntry(a, roomName);
                if (t == null || a == null)
                    return null;
                var now = DateTime.Now;
                var o = new SFSObject();
                switch (cmd)
                {
                    case "mtt.clientready":
                        {
                            var info = new JObject
                            {
                                ["rgp"] = t.Registered.Count,
                                ["mxp"] = t.MaxPlayers * 100,
                                ["mip"] = 2,
                                ["entryChipInfo"] = new JObject { ["entryChips"] = new JArray(EntryChip(t)) },
                                ["rgst"] = Time(t.Start.AddDays(-1)),
                                ["rget"] = Time(t.Start.AddMinutes(t.LateRegMinutes)),
                                ["mtst"] = Time(t.Start),
                                ["isLateReg"] = t.LateRegMinutes > 0,
                                ["lateregtime"] = t.LateRegMinutes,
                                ["isRebuy"] = t.Rebuy,
                                ["isPrizeStruc"] = true,
                                ["blindTypeId"] = t.BlindTypeId,
                                ["tourneyFormat"] = t.Reentry ? "RE" : t.Rebuy ? "R+A" : "FO",
                                ["isBountyTourney"] = t.Bounty,
                                ["bountyAmount"] = t.Bounty ? (int)(t.BuyIn / 2) : 0,
                                ["isReenterTourney"] = t.Reentry,
                                ["reenterCount"] = t.Reentry ? 1 : 0,
                            };
                            o.PutUtfString("MttInfo", info.ToString(Newtonsoft.Json.Formatting.None));
                            o.PutBool("isLateRegEnabled", LateRegOn(t, now));
                            o.PutBool("isRebuyEnabled", t.Rebuy && now >= t.Start);
                            o.PutBool("isAddonEnabled", false);
                            o.PutUtfString("tEnd", "");
                            o.PutBool("isDealMaking", false);
                            o.PutInt("blindIncTime", 10);
                            return o;
                        }
                    case "mtt.entryChipValidations":
                        {
                            var chip = EntryChip(t);
                            bool free = (string)chip["type"] == "freeroll";
                            decimal bal = free ? a.PlayChips : a.RealBalance;
                            var map = new JObject
                            {
                                [(string)chip["type"]] = new JObject
                                {
                                    ["entryChip"] = chip,
                                    ["valid"] = bal >= Cost(t),
                                    ["status"] = bal >= Cost(t) ? "" : "Insufficient balance",
                                    ["tourneyName"] = t.Name,
                                },
                            };
                            o.PutUtfString("entryChipValidationMap", new JObject { ["entryChipValidationMap"] = map }.ToString(Newtonsoft.Json.Formatting.None));
                            o.PutDouble("realBal", (double)a.RealBalance);
                            o.PutDouble("vipBal", 0);
                            if (free)
                                o.PutDouble("Freeroll", (double)a.PlayChips);
                            return o;
                        }
                    case "mtt.reg":
                    case "mtt.lateReg":
                        return Register(t, a, request, now);
                    case "mtt.prizes":
                        return Prizes(t, request.GetInt("stIndex"), request.GetInt("edIndex"));
                    case "mtt.rankListPerPage":
                        {
                            // ten entries a page
                            int page = Math.Max(1, request.GetInt("pageNo"));
                            o.PutUtfString("MttRankInfo", new JObject { ["mttRanks"] = new JArray(Ranks(t).Skip((page - 1) * 10).Take(10)) }.ToString(Newtonsoft.Json.Formatting.None));
                            return o;
                        }
                    case "mtt.myRank":
                        o.PutInt("rank", (int?)Ranks(t).FirstOrDefault(x => (int)x["uid"] == a.UserId)?["rnk"] ?? -1);
                        return o;
                    case "mtt.chipDetails":
                        {
                            // the entries' stacks: the smallest, the largest and the average
                            var chips = Ranks(t).Select(x => (double)x["ch"]).DefaultIfEmpty(0).ToList();
                            o.PutInt("mttMin", (int)chips.Min());
                            o.PutInt("mttMax", (int)chips.Max());
                            o.PutInt("avgChips", (int)chips.Average());
                            return o;
                        }
                    case "mtt.currentAndNextBlinds":
                        {
                            // the level played since the start (the first before it), the next one, and the seconds left of the level
                            if (!S.BlindStructures.TryGetValue(t.BlindTypeId, out var levels) || levels.Count == 0)
                                return null;
                            double played = Math.Max(0, (now - t.Start).TotalSeconds);
                            int i = 0;
                            while (i < levels.Count - 1 && played >= levels[i].Minutes * 60)
                                played -= levels[i++].Minutes * 60;
                            string Blind(BlindLevel l) => (int)l.SmallBlind + "/" + (int)l.BigBlind + "/" + (int)l.Ante;
                            o.PutUtfString("currentBlind", Blind(levels[i]));
                            o.PutUtfString("nextBlind", Blind(levels[Math.Min(i + 1, levels.Count - 1)]));
                            o.PutLong("countDown", (long)Math.Max(0, levels[i].Minutes * 60 - played));
                            return o;
                        }
                    case "mtt.reEnter":
                    case "game.reEnter":
                        {
                            // the lobby's answer (MTTResponse) or the table's message
                            string msg = ReEnter(t, a, now, out bool ok);
                            if (cmd == "game.reEnter")
                                return Info(roomName, msg);
                            o.PutBool("ret", ok);
                            o.PutInt("code", ok ? 200 : 400);
                            o.PutUtfString("msg", msg);
                            o.PutUtfString("amt", Cost(t).ToString(CultureInfo.InvariantCulture));
                            return o;
                        }
                    case "game.reentryInfo":
                        {
                            // the re-entry form: the entry chip, the bounty and the re-entries left
                            reentries.TryGetValue((t.Id, a.UserId), out int used);
                            var info = new JObject
                            {
                                ["entryChipInfo"] = new JObject { ["entryChips"] = new JArray(EntryChip(t)) },
                                ["bountyAmt"] = Bounty(t),
                                ["numReEntryLeft"] = t.Reentry ? Math.Max(0, MaxReentries - used) : 0,
                                ["countDown"] = 30,
                            };
                            o.PutUtfString("ReEntryChipInfo", info.ToString(Newtonsoft.Json.Formatting.None));
                            o.PutDouble("realBal", (double)a.RealBalance);
                            o.PutDouble("vipBal", 0);
                            return o;
                        }
                    case "game.rebuyChipInfo":
                        {
                            // the rebuy (or add-on) window: the tournament's entry chip for a starting stack
                            bool addon = request.GetBool("isAddon");
                            rebuys.TryGetValue((t.Id, a.UserId), out int rebought);
                            addons.TryGetValue((t.Id, a.UserId), out int added);
                            var info = new JObject
                            {
                                ["rebuyLeft"] = t.Rebuy ? Math.Max(0, MaxRebuys - rebought) : 0,
                                ["addonLeft"] = t.Addon ? Math.Max(0, 1 - added) : 0,
                                ["isAddon"] = addon,
                                ["isFinalAddon"] = request.GetBool("isFinalAddon"),
                                ["countDown"] = 30,
                                ["rebuyChipInfo"] = new JObject { ["entryChips"] = new JArray(EntryChip(t)) },
                                ["chipsToBeGranted"] = StartingStack,
                            };
                            o.PutUtfString("RebuyChipInfo", info.ToString(Newtonsoft.Json.Formatting.None));
                            o.PutBool("openPopup", true);
                            return o;
                        }
                    case "game.rebuy":
                        {
                            // a rebuy or add-on at the table is paid from the balance of its entry chip's type and adds a starting stack to the seat
                            if (request.GetBool("isCancelled") || !request.ContainsKey("amt"))
                                return null;
                            int amt = request.GetInt("amt");
                            bool free = request.GetUtfString("type") == "freeroll";
                            double? chips = smartFox?.ChipsOf(TableName(t), a.UserName);
                            bool ok = chips != null && a.Pay(free, amt);
                            if (ok)
                            {
                                var done = request.GetBool("isAddon") ? addons : rebuys;
                                done[(t.Id, a.UserId)] = (done.TryGetValue((t.Id, a.UserId), out int n) ? n : 0) + 1;
                                smartFox.SetChips(TableName(t), a.UserName, chips.Value + StartingStack);
                            }
                            string msg = ok ? "" : chips == null ? "You are not seated at this tournament's table." : "You don't have sufficient balance.";
                            if (ok) refused.Remove(user); else refused[user] = msg;
                            o.PutBool("ret", ok);
                            o.PutInt("code", ok ? 200 : 400);
                            o.PutUtfString("msg", msg);
                            return o;
                        }
                    case "game.dealAction":
                        {
                            if (request.GetBool("isSwitch"))
                            {
                                // the player's deal switch: the table hears who asks for a deal; all of them asking makes it
                                if (!dealSwitches.TryGetValue(t.Id, out var on))
                                    dealSwitches[t.Id] = on = new HashSet<int>();
                                if (request.GetBool("switchOn")) on.Add(a.UserId); else on.Remove(a.UserId);
                                var status = new SFSObject();
                                status.PutInt("total", t.Registered.Count);
                                status.PutIntArray("requestedPlayers", on.OrderBy(x => x).ToArray());
                                status.PutBool("dealSuccess", t.Registered.All(on.Contains));
                                smartFox?.PushToRoom(TableName(t), Command.DealSwitchStatus, status);
                                return null;
                            }
                            // a deal at the table: each player's answer is kept (1 accepted, 2 rejected; 0 the players yet to answer) and sent back with the others'
                            if (!request.GetBool("isAction"))
                                return null;
                            if (!deals.TryGetValue(t.Id, out var answers))
                                deals[t.Id] = answers = new Dictionary<string, int>();
                            foreach (var id in t.Registered)
                                if (!answers.ContainsKey(id.ToString()))
                                    answers[id.ToString()] = 0;
                            answers[a.UserId.ToString()] = request.GetBool("accepted") ? 1 : 2;
                            o.PutInt("dealStatus", 0);
                            o.PutUtfString("playerStatusMap", JObject.FromObject(answers).ToString(Newtonsoft.Json.Formatting.None));
                            return o;
                        }
                }
                return null;
            }
        }

        /// <summary>Registers (taking the entry chip's amount from the balance) or unregisters (refunding it, before the start only).</summary>
        ISFSObject Register(Tournament t, Account a, ISFSObject request, DateTime now)
        {
            var o = new SFSObject();
            bool want = request.GetBool("reg");
            bool mine = t.Registered.Contains(a.UserId);
            int code;
            string msg;
            bool free = t.BuyIn + t.Fee == 0;
            decimal amt = Cost(t);
            if (want && mine)
            {
                code = 400; msg = "You are already registered for this tournament.";
            }
            else if (want && !RegOpen(t, now))
            {
                code = 400; msg = "Registration for this tournament is closed.";
            }
            else if (want && (free ? a.PlayChips : a.RealBalance) < amt)
            {
                code = 400; msg = "You don't have sufficient balance to register.";
            }
            else if (want)
            {
                if (free) a.PlayChips -= amt; else a.RealBalance -= amt;
                t.Registered.Add(a.UserId);
                mine = true;
                SeatPlayers(t, now);
                // a table the player already watches sees them sit down
                if (now >= t.Start)
                    smartFox?.SendSeats(TableName(t));
                code = 200; msg = "You have successfully registered for " + t.Name + ".";
            }
            else if (!mine)
            {
                code = 400; msg = "You are not registered for this tournament.";
            }
            else if (now >= t.Start)
            {
                code = 400; msg = "You can't unregister after the tournament has started.";
            }
            else
            {
                if (free) a.PlayChips += amt; else a.RealBalance += amt;
                t.Registered.Remove(a.UserId);
                mine = false;
                code = 300; msg = "You have been unregistered from " + t.Name + ".";
            }
            o.PutBool("reg", mine);
            o.PutInt("code", code);
            o.PutUtfString("msg", msg);
            return o;
        }

        /// <summary>A seat at a sit &amp; go registers the player: its buy-in and fee are taken from the balance of the stake's chips, or the seat is let go with a message.</summary>
        ISFSObject SitAndGoEntry(Account a, string roomName)
        {
            var stake = S.Tables.FirstOrDefault(x => x.Rooms.Any(r => r.RoomName(x) == roomName));
            if (stake == null)
                return null;
            bool free = stake.ChipType.ToLower() != "real";
            decimal cost = stake.MinBuyIn + stake.Fee;
            if (!a.Pay(free, cost))
            {
                smartFox?.Unseat(roomName, a.UserName);
                refused[a.UserName] = "You don't have sufficient balance to register.";
            }
            return null;
        }

        public const int MaxRebuys = 2, MaxReentries = 1;

        /// <summary>A registered player's re-entry while registration is open: takes the entry from the balance and seats a new starting stack; returns the message.</summary>
        string ReEnter(Tournament t, Account a, DateTime now, out bool ok)
        {
            ok = false;
            reentries.TryGetValue((t.Id, a.UserId), out int used);
            bool free = t.BuyIn + t.Fee == 0;
            if (!t.Reentry)
                return "This tournament has no re-entry.";
            if (!t.Registered.Contains(a.UserId))
                return "You are not registered for this tournament.";
            if (now < t.Start || !RegOpen(t, now))
                return "Re-entry is not open for this tournament.";
            if (used >= MaxReentries)
                return "You have no re-entries left.";
            if (!a.Pay(free, Cost(t)))
                return "You don't have sufficient balance to re-enter.";
            reentries[(t.Id, a.UserId)] = used + 1;
            ok = true;
            if (smartFox != null && !smartFox.SetChips(TableName(t), a.UserName, StartingStack))
            {
                smartFox.Seat(TableName(t), a.UserName, a.UserId, StartingStack);
                smartFox.SendSeats(TableName(t));
            }
            return "You have re-entered " + t.Name + ".";
        }

        /// <summary>The responses a real lobby sends after the reply: status, account, tourney info and, last, the registered players (which opens the lobby).</summary>
        public IEnumerable<KeyValuePair<string, ISFSObject>> FollowUps(string user, string cmd, ISFSObject request, string roomName)
        {
            if (cmd != "mtt.clientready" && cmd != "mtt.reg" && cmd != "mtt.lateReg" && cmd != "mtt.reEnter" && cmd != "game.reEnter" && cmd != "game.rebuy" && cmd != "game.takeseat")
                return null;
            lock (S.Sync)
            {
                var t = Of(roomName);
                var a = S.Find(user);
                // a refused Sit & Go seat is told at the table as a toast (the INFO alert fails for a player with no seat)
                if (cmd == "game.takeseat" && a != null && roomName != null && roomName.StartsWith("STT#"))
                    return refused.Remove(user, out var no)
                        ? new[] { new KeyValuePair<string, ISFSObject>(Command.Message, Info(roomName, no, "TOAST")) }
                        : new[] { new KeyValuePair<string, ISFSObject>(Command.Account, AccountOf(a)) };
                if (t == null || a == null)
                    return null;
                var now = DateTime.Now;
                var list = new List<KeyValuePair<string, ISFSObject>>();
                // a refused rebuy is told at the table; a registration, re-entry or rebuy updates the header's balance
                if (cmd == "game.rebuy" && refused.Remove(user, out var why))
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.Message, Info(roomName, why)));
                if (cmd != "mtt.clientready")
                {
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.Account, AccountOf(a)));
                    if (cmd.StartsWith("game."))
                        return list;
                }
                var acc = new SFSObject();
                acc.PutBool("reg", t.Registered.Contains(a.UserId));
                if (cmd == "mtt.clientready")
                {
                    var status = new SFSObject();
                    status.PutBool("reg", RegOpen(t, now));
                    status.PutUtfString("status", t.Status(now));
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.MTTStatus, status));
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.MTTAcc, acc));
                    var ti = new SFSObject();
                    ti.PutInt("blindIncTime", 10);
                    ti.PutInt("breakTime", 5);
                    ti.PutBool("breakTourney", false);
                    ti.PutUtfString("gameType", t.Variant);
                    ti.PutInt("reentryCount", t.Reentry ? 1 : 0);
                    ti.PutBool("reentryTourney", t.Reentry);
                    ti.PutInt("stack", StartingStack);
                    ti.PutInt("tableSize", t.MaxPlayers);
                    ti.PutBool("timeBankEnabled", false);
                    ti.PutInt("timeBankHands", 0);
                    ti.PutInt("timeBankTime", 0);
                    ti.PutInt("turnTime", 20);
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.MTTTourneyInfo, ti));
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.MTTPrizes, Prizes(t, 1, 10)));
                }
                if (now >= t.Start)
                {
                    // the started tournament's table: its registered players sit there
                    var table = new JObject
                    {
                        ["tbl"] = TableName(t),
                        ["pl"] = t.Registered.Count,
                        ["st"] = 0,
                        ["lt"] = 0,
                        ["players"] = new JArray(t.Registered.ToArray()),
                    };
                    var tables = new SFSObject();
                    tables.PutUtfString("MttTableInfo", new JObject { ["mttTables"] = new JArray(table) }.ToString(Newtonsoft.Json.Formatting.None));
                    list.Add(new KeyValuePair<string, ISFSObject>(Command.MTTTables, tables));
                }
                var players = new SFSObject();
                players.PutBool("isSpadePlayerPresent", false);
                players.PutBool("isValidTourney", true);
                players.PutInt("noOfRegPlayers", t.Registered.Count);
                list.Add(new KeyValuePair<string, ISFSObject>(Command.MTTRegPlayersInfo, players));
                return list;
            }
        }
    }
}
