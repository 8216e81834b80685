// Stand-in for the game servers' data: the small in-memory state that the REST, SmartFox and
// socket.io stand-ins answer from (accounts with passwords and one-time codes, sessions, cash
// tables, tournaments, private tables, balances, KYC and profile data, the geo-block list and the
// app versions). Everything is computed from this state and the requests; nothing is canned per
// request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Server
{
    public class Account
    {
        public int UserId;
        public string UserName;
        /// <summary>sha256 hex of the password, as the app sends it.</summary>
        public string PasswordHash;
        public string Mobile;
        public string Email;
        public string FirstName, LastName, Dob, Gender, City, State;
        public string SignupCode;
        /// <summary>"" (none), "temp", "blocked" or "fixed" (until BlockValidity).</summary>
        public string BlockType = "";
        public string BlockValidity = "";
        public int ShowDisputeOption;
        public int DisputeRaised;
        /// <summary>Moved to the new app: login answers 1083.</summary>
        public bool Restricted;
        public decimal RealBalance, BonusBalance, TournamentBalance, VipPoints, WithdrawableBalance;
        /// <summary>Play-money chips for the freeroll tables.</summary>
        public decimal PlayChips = 10000;

        /// <summary>Takes the amount from the play chips or the real balance, if they cover it (a negative amount gives it back); false when short.</summary>
        public bool Pay(bool playChips, decimal amount)
        {
            if (amount > (playChips ? PlayChips : RealBalance)) return false;
            if (playChips) PlayChips -= amount; else RealBalance -= amount;
            return true;
        }
        /// <summary>The loyalty level, by the name the app's header badge knows.</summary>
        public string LoyaltyLevel = "Rookie Club";
        public bool FirstDepositDone;
        /// <summary>Responsible gaming: self-excluded accounts can't deposit.</summary>
        public bool RgExcluded;
        public string RgValidity = "";
        // KYC: "" (not uploaded), "pending", "verified", "rejected"
        public string PanNumber = "", PanName = "", PanStatus = "";
        public string KycDocType = "", KycDocNumber = "", KycStatus = "";
        public string SelfieStatus = "";
        public double RabbitBalance;
        /// <summary>Tournaments this account won (its virtual trophies).</summary>
        public List<Trophy> Trophies = new List<Trophy>();
    }

    public class CashTable
    {
        public int ConfigId;
        /// <summary>RING for cash tables, STT for sit and go.</summary>
        public string GameType = "RING";
        /// <summary>HOLDEM, OMAHA, OMAHA_5, PINEAPPLE_CZ, OMAHA_HL ...</summary>
        public string Variant = "HOLDEM";
        /// <summary>cash, dummy (play money / freeroll) or REAL (sit and go).</summary>
        public string ChipType = "cash";
        public string BettingRule = "NL";
        public int MaxPlayers = 6;
        public decimal SmallBlind, BigBlind, MinBuyIn, MaxBuyIn, Fee, Prize;
        public bool IsZoom, Anonymous, AntiBumHunting, AutoBuyIn;
        /// <summary>The server opens more tables of the stake as they fill (isDynamic: next table, in-game contests).</summary>
        public bool Dynamic;
        /// <summary>Run it twice (isMR): 0 not offered, 1 the player's choice, 2 always on.</summary>
        public int MultiRun;
        /// <summary>Items a player may send at one of its tables (siLimit).</summary>
        public int SendItemLimit = 10;
        public int BlindTypeId;
        public string Status = "Registering";
        /// <summary>Table ids of the rooms of this stake; the SmartFox room is "RING#id" / "STT#id".</summary>
        public List<TableRoom> Rooms = new List<TableRoom>();
    }

    public class TableRoom
    {
        public int TableId;
        public int UserCount;
        public double AvgStack;
        public string RoomName(CashTable cfg) { return (cfg.GameType == "STT" ? "STT#" : "RING#") + TableId; }
    }

    public class Tournament
    {
        public int Id;
        public string Name;
        /// <summary>featured, freeroll, guaranteed, satellite (all lists every one).</summary>
        public List<string> Categories = new List<string>();
        public string Variant = "HOLDEM";
        public string BettingRule = "NL";
        public int MaxPlayers = 9;
        public decimal BuyIn, Fee, Prize;
        public string ChipType = "cash";
        public DateTime Start;
        public int LateRegMinutes;
        public bool Rebuy, Addon, Reentry, Bounty;
        public int BlindTypeId = 1;
        public HashSet<int> Registered = new HashSet<int>();
        public int Rank = 1;
        /// <summary>The status the server last pushed to the tournament's lobby (null: none).</summary>
        public string Announced;
        /// <summary>A time as the game servers write it: India time (the app's clock is the server's UTC + 5:30).</summary>
        public static DateTime ServerClock(DateTime d) { return d.ToUniversalTime().AddHours(5).AddMinutes(30); }
        public string Status(DateTime now)
        {
            // the server's words: registering until the start, then active (the app works out the late-registration window), unless it pushed another
            return Announced ?? (now < Start ? "Registering" : "Active");
        }
    }

    public class BlindLevel
    {
        public int Level;
        public decimal SmallBlind, BigBlind, Ante;
        public int Minutes;
    }

    public class PrivateTableRow
    {
        public string Pin;
        public int OwnerId;
        public int ConfigId;
        public string Variant = "HOLDEM";
        public string ChipType = "cash";
        public int MaxPlayers = 6, MinPlayers = 2;
        public int SmallBlind, BigBlind, MinBuyIn, MaxBuyIn;
        public DateTime Start, End;
        public string TableId;
        public HashSet<int> Joined = new HashSet<int>();
    }

    public class OneTimeCode
    {
        public string Code;
        public DateTime Expires;
        public int AttemptsLeft;
        public int ResendsLeft;
        public string Channel;
        public string Mobile, SignupCode;
    }

    public class SentMessage
    {
        public string Channel;   // "sms" or "email"
        public string To;
        public string Text;
        public DateTime At;
    }

    /// <summary>
    /// The stand-in's data. All members are guarded by <see cref="Sync"/>; the REST handlers lock
    /// it per request, so a test may change the data between steps.
    /// </summary>
    public class StandInState
    {
        public readonly object Sync = new object();

        public readonly List<Account> Accounts = new List<Account>();
        public readonly Dictionary<string, int> Sessions = new Dictionary<string, int>();
        public readonly Dictionary<string, OneTimeCode> Codes = new Dictionary<string, OneTimeCode>();
        public readonly List<SentMessage> Outbox = new List<SentMessage>();
        /// <summary>Raised for each SMS or e-mail the stand-in "sends" (the device shows it).</summary>
        public event Action<SentMessage> MessageSent;

        public readonly List<CashTable> Tables = new List<CashTable>();
        public readonly List<Tournament> Tournaments = new List<Tournament>();
        public readonly Dictionary<int, List<BlindLevel>> BlindStructures = new Dictionary<int, List<BlindLevel>>();
        public readonly List<PrivateTableRow> PrivateTables = new List<PrivateTableRow>();
        /// <summary>CMS banners (promotions), contests/leagues and the trophy rules (see Rest/Api.Promotions.cs).</summary>
        public readonly List<Banner> Banners = new List<Banner>();
        public readonly List<Contest> Contests = new List<Contest>();
        public readonly List<CashPromotion> CashPromotions = new List<CashPromotion>();
        public readonly List<string> TrophyCriteria = new List<string>();

        /// <summary>States where the service is suspended (the geo-block).</summary>
        public readonly List<string> BlockedStates = new List<string> { "Assam", "Odisha", "Telangana", "Andhra Pradesh", "Sikkim", "Nagaland" };
        /// <summary>
        /// Where a client address is located (what an IP-location lookup would give). A request
        /// that reports its own location (the audit header's li.st) is judged by that instead.
        /// </summary>
        public readonly Dictionary<string, string> AddressStates = new Dictionary<string, string> { { "127.0.0.1", "Maharashtra" } };
        public string DefaultState = "Maharashtra";

        /// <summary>Newest app version and the oldest one still allowed (older ones must update).</summary>
        public string LatestVersion = "1.0";
        public string MinVersion = "1.0";
        public string ReleaseNote = "";
        /// <summary>The parts of the audit log appInitData asks the app for: app, device, network info and location.</summary>
        public bool AppInfoFlag = true, DeviceInfoFlag = true, NetworkInfoFlag = true, GeoLocInfoFlag = true;

        public int OtpMinutes = 4;
        public int OtpAttempts = 3;
        public int OtpResends = 3;

        int nextUserId = 1000;
        readonly Random random = new Random();

        public void Notify(string channel, string to, string text)
        {
            var msg = new SentMessage { Channel = channel, To = to, Text = text, At = DateTime.Now };
            Outbox.Add(msg);
            MessageSent?.Invoke(msg);
        }

        public static string Sha256(string value)
        {
            using (var sha = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(value))) sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public string NewCode(int digits = 6)
        {
            lock (random) return random.Next((int)Math.Pow(10, digits - 1), (int)Math.Pow(10, digits)).ToString();
        }

        public string NewToken() { return Guid.NewGuid().ToString("N"); }

        public Account AddAccount(string userName, string password, string mobile, string email)
        {
            var a = new Account
            {
                UserId = ++nextUserId,
                UserName = userName,
                PasswordHash = password == null ? null : Sha256(password),
                Mobile = mobile,
                Email = email,
            };
            Accounts.Add(a);
            return a;
        }

        /// <summary>Finds an account by user name, e-mail or mobile number (the login field accepts all three).</summary>
        public Account Find(string user)
        {
            if (string.IsNullOrWhiteSpace(user)) return null;
            user = user.Trim();
            return Accounts.FirstOrDefault(a => string.Equals(a.UserName, user, StringComparison.OrdinalIgnoreCase)
                || string.Equals(a.Email, user, StringComparison.OrdinalIgnoreCase)
                || a.Mobile == user);
        }

        public Account FindById(int id) { return Accounts.FirstOrDefault(a => a.UserId == id); }

        public Account BySession(string token)
        {
            if (string.IsNullOrEmpty(token)) return null;
            return Sessions.TryGetValue(token, out int id) ? FindById(id) : null;
        }

        public string OpenSession(Account a)
        {
            var token = NewToken();
            Sessions[token] = a.UserId;
            return token;
        }

        public string StateOf(string address)
        {
            return address != null && AddressStates.TryGetValue(address, out var s) ? s : DefaultState;
        }

        public bool IsBlockedState(string state)
        {
            // the app strips non-alphanumerics from the state it reports ("AndhraPradesh")
            string Key(string v) { return new string((v ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant(); }
            return !string.IsNullOrWhiteSpace(state) && BlockedStates.Any(s => Key(s) == Key(state));
        }

        /// <summary>Compares dotted versions ("M1.2.3" or "1.2"); the "M" prefix the app adds is ignored.</summary>
        public static int CompareVersions(string a, string b)
        {
            int[] pa = Parts(a), pb = Parts(b);
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                int x = i < pa.Length ? pa[i] : 0, y = i < pb.Length ? pb[i] : 0;
                if (x != y) return x.CompareTo(y);
            }
            return 0;
        }

        static int[] Parts(string v)
        {
            v = (v ?? "").Trim().TrimStart('M', 'm', 'v', 'V');
            return v.Split('.').Select(p => int.TryParse(new string(p.TakeWhile(char.IsDigit).ToArray()), out int n) ? n : 0).ToArray();
        }

        /// <summary>The data the stand-in starts with: a few accounts, stakes, tournaments and blind levels.</summary>
        public static StandInState CreateDefault()
        {
            var s = new StandInState();
            var p1 = s.AddAccount("player1", "Secret#123", "9876543210", "player1@mail.example");
            p1.FirstName = "Asha"; p1.LastName = "Rao"; p1.City = "Pune"; p1.State = "Maharashtra"; p1.Gender = "F"; p1.Dob = "1990-04-12";
            p1.RealBalance = 2500; p1.BonusBalance = 150; p1.WithdrawableBalance = 1200; p1.FirstDepositDone = true; p1.RabbitBalance = 5;
            var p2 = s.AddAccount("player2", "Secret#123", "9876543211", "player2@mail.example");
            p2.RealBalance = 0; p2.BonusBalance = 0;
            p2.PanNumber = "PQRST5678K"; p2.PanStatus = "verified";
            var blocked = s.AddAccount("blocked1", "Secret#123", "9876543212", "blocked1@mail.example");
            blocked.BlockType = "blocked"; blocked.ShowDisputeOption = 1;
            var restricted = s.AddAccount("restricted1", "Secret#123", "9876543213", "restricted1@mail.example");
            restricted.Restricted = true;
            s.AddAccount("player3", "Secret#123", "9876543214", "player3@mail.example");

            int cfg = 100, table = 5000;
            void Stake(string variant, string chip, int max, decimal sb, decimal bb, int rooms, params int[] users)
            {
                var t = new CashTable { ConfigId = ++cfg, Variant = variant, ChipType = chip, MaxPlayers = max, SmallBlind = sb, BigBlind = bb, MinBuyIn = bb * 40, MaxBuyIn = bb * 100 };
                if (variant.StartsWith("OMAHA")) t.BettingRule = "PL";
                for (int i = 0; i < rooms; i++) t.Rooms.Add(new TableRoom { TableId = ++table, UserCount = i < users.Length ? users[i] : 0, AvgStack = (double)(bb * 80) });
                s.Tables.Add(t);
            }
            Stake("HOLDEM", "cash", 6, 1, 2, 2, 3, 0);
            Stake("HOLDEM", "cash", 9, 5, 10, 1, 9);
            Stake("HOLDEM", "cash", 2, 10, 20, 1, 1);
            Stake("OMAHA", "cash", 6, 2, 5, 1, 4);
            Stake("OMAHA_5", "cash", 6, 5, 10, 1, 2);
            Stake("PINEAPPLE_CZ", "cash", 6, 1, 2, 1, 0);
            Stake("HOLDEM", "dummy", 9, 50, 100, 1, 5);
            Stake("OMAHA", "dummy", 6, 50, 100, 1, 0);
            var sng = new CashTable { ConfigId = ++cfg, GameType = "STT", Variant = "HOLDEM", ChipType = "REAL", MaxPlayers = 6, SmallBlind = 10, BigBlind = 20, MinBuyIn = 100, MaxBuyIn = 100, Fee = 10, Prize = 600, BlindTypeId = 1, Status = "Registering" };
            sng.Rooms.Add(new TableRoom { TableId = ++table, UserCount = 2, AvgStack = 1500 });
            s.Tables.Add(sng);
            // anti-bump-hunting stakes: the server picks the table and the seat (lobby.play → buy-in form → lobby.seatRequest);
            // the second one's only table is full, so a player waits in its queue for a seat
            Stake("OMAHA_5", "cash", 6, 10, 20, 1, 3);
            Stake("OMAHA_5", "cash", 6, 25, 50, 1, 6);
            foreach (var t in s.Tables.Skip(s.Tables.Count - 2)) t.AntiBumHunting = true;
            // NL Hold'em 1/2 is a dynamic stake
            s.Tables[0].Dynamic = true;
            // ... and offers run it twice
            s.Tables[0].MultiRun = 1;

            var now = DateTime.Now;
            s.Tournaments.Add(new Tournament { Id = 9001, Name = "Daily Guaranteed", Categories = { "featured", "guaranteed" }, BuyIn = 100, Fee = 10, Prize = 10000, Start = now.AddHours(2), LateRegMinutes = 60, Rebuy = true, Addon = true, Rank = 1 });
            s.Tournaments.Add(new Tournament { Id = 9002, Name = "Freeroll Hour", Categories = { "freeroll" }, BuyIn = 0, Fee = 0, Prize = 500, ChipType = "dummy", Start = now.AddMinutes(45), LateRegMinutes = 30, Rank = 2 });
            s.Tournaments.Add(new Tournament { Id = 9003, Name = "Satellite Step 1", Categories = { "satellite" }, BuyIn = 20, Fee = 2, Prize = 1000, Start = now.AddHours(5), LateRegMinutes = 20, Reentry = true, Rank = 3 });
            s.Tournaments.Add(new Tournament { Id = 9004, Name = "Bounty Builder", Categories = { "guaranteed" }, BuyIn = 50, Fee = 5, Prize = 5000, Start = now.AddMinutes(-10), LateRegMinutes = 60, Bounty = true, Reentry = true, Rank = 4, Registered = { p2.UserId } });

            var levels = new List<BlindLevel>();
            decimal sbv = 10;
            for (int i = 1; i <= 12; i++) { levels.Add(new BlindLevel { Level = i, SmallBlind = sbv, BigBlind = sbv * 2, Ante = i > 4 ? sbv / 5 : 0, Minutes = 10 }); sbv = Math.Round(sbv * 1.5m); }
            s.BlindStructures[1] = levels;

            s.Banners.Add(new Banner { Id = "b1", Name = "Welcome Bonus", Places = { "promotions", "lobby" }, Url = "https://www.cardroom.example/promotions/welcome-bonus", Start = now.AddDays(-5), End = now.AddDays(30) });
            s.Banners.Add(new Banner { Id = "b2", Name = "Weekend Freeroll", Places = { "promotions" }, Url = "https://www.cardroom.example/promotions/weekend-freeroll", Start = now.AddDays(-1), End = now.AddDays(2) });
            s.Banners.Add(new Banner { Id = "b3", Name = "Diwali Leaderboard", Places = { "promotions" }, Url = "https://www.cardroom.example/promotions/diwali", Start = now.AddDays(-40), End = now.AddDays(-10) });
            s.Contests.Add(new Contest { LeagueId = "701", Name = "Daily Hand Challenge", LeagueType = "sec", ContestType = "challenge", Variant = "HOLDEM", BigBlind = 2, Hands = 5, Reward = "100 Bonus", Start = now.AddHours(-3), End = now.AddHours(21) });
            s.Contests.Add(new Contest { LeagueId = "702", Name = "Weekly Leaderboard", LeagueType = "weekly", ContestType = "leaderboard", LeaderBoard = true, Start = now.AddDays(-2), End = now.AddDays(5) });
            // a bounty and a money bag (10 hands) run on the NL Hold'em 1/2 stake all day
            s.CashPromotions.Add(new CashPromotion { ConfigId = 101, BountyLevel = 3, MoneyBagHands = 10, CampaignId = "bounty-101", Start = now.Date, End = now.Date.AddDays(1).AddMinutes(-1) });
            p1.Trophies.Add(new Trophy { TourneyName = "Sunday Special", Date = now.AddDays(-6) });
            s.TrophyCriteria.Add("Win a tournament to earn its trophy.");
            s.TrophyCriteria.Add("Trophies of the last 12 months are shown.");
            return s;
        }
    }
}
