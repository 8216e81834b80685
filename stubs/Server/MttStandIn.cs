// Stand-in for the game server's tournament (MTT) lobby side: the answers to the app's mtt.*
// requests in an "MTTLobby#<id>" room, computed from StandInState's tournaments and accounts
// (details on clientready, entry options checked against the balance, registration that takes and
// refunds the buy-in). Wired into the SmartFox stand-in by ServerStandIns (Extra + FollowUps).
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

        bool LateRegOn(Tournament t, DateTime now) => now >= t.Start && now < t.Start.AddMinutes(t.LateRegMinutes);
        bool RegOpen(Tournament t, DateTime now) => now < t.Start.AddMinutes(t.LateRegMinutes);

        /// <summary>Values added to the reply of a request (user, command, request, room).</summary>
        public ISFSObject Extra(string user, string cmd, ISFSObject request, string roomName)
        {
            lock (S.Sync)
            {
                var t = Of(roomName);
                var a = S.Find(user);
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
                                    ["valid"] = bal >= (int)chip["amt"],
                                    ["status"] = bal >= (int)chip["amt"] ? "" : "Insufficient balance",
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
                    case "game.rebuy":
                        {
                            // a rebuy or add-on at the table is paid from the balance of its entry chip's type
                            if (request.GetBool("isCancelled"))
                                return null;
                            int amt = request.GetInt("amt");
                            bool free = request.GetUtfString("type") == "freeroll";
                            bool ok = (free ? a.PlayChips : a.RealBalance) >= amt;
                            if (ok && free) a.PlayChips -= amt;
                            else if (ok) a.RealBalance -= amt;
                            o.PutBool("ret", ok);
                            o.PutInt("code", ok ? 200 : 400);
                            o.PutUtfString("msg", ok ? "" : "You don't have sufficient balance.");
                            return o;
                        }
                    case "game.dealAction":
                        {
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
            decimal amt = t.BuyIn + t.Fee;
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

        /// <summary>The responses a real lobby sends after the reply: status, account, tourney info and, last, the registered players (which opens the lobby).</summary>
        public IEnumerable<KeyValuePair<string, ISFSObject>> FollowUps(string user, string cmd, ISFSObject request, string roomName)
        {
            if (cmd != "mtt.clientready" && cmd != "mtt.reg" && cmd != "mtt.lateReg")
                return null;
            lock (S.Sync)
            {
                var t = Of(roomName);
                var a = S.Find(user);
                if (t == null || a == null)
                    return null;
                var now = DateTime.Now;
                var list = new List<KeyValuePair<string, ISFSObject>>();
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
