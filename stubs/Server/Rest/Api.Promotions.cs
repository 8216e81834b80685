// Stand-in for the game's promotion services: the CMS banners (get-banners-v2), the gamification
// contests/leagues (the lobby's contest list and leaderboards, a table's hand challenge, the
// enrolment in it, its progress and the claim of its reward), the cash stakes' bounty and money bag
// (StandInState.CashPromotions) and the pokerrest virtual trophies, answered from the stand-in's
// state (StandInState.Banners, Contests, Account.Trophies, TrophyCriteria).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>A CMS banner: shown in its places while it runs; its page opens in the app's web view.</summary>
    public class Banner
    {
        public string Id, Name, Url;
        /// <summary>Where it shows ("promotions", "lobby", ...).</summary>
        public List<string> Places = new List<string>();
        public DateTime Start, End;
    }

    /// <summary>A contest (league) of the gamification service; its page is the web site's.</summary>
    public class Contest
    {
        public string LeagueId, Name, LeagueType, ContestType, Tag = "";
        public int Template = 1;
        /// <summary>Listed under the lobby's Leaderboard.</summary>
        public bool LeaderBoard;
        public DateTime Start, End;
        public HashSet<int> Enrolled = new HashSet<int>();
        /// <summary>A hand challenge (ContestType "challenge"): its tables (variant, big blind), the hands to play and the reward.</summary>
        public string Variant, Reward;
        public int BigBlind, Hands;
        /// <summary>Hands each enrolled player has played in it.</summary>
        public Dictionary<int, int> Played = new Dictionary<int, int>();
        /// <summary>Players who claimed the reward.</summary>
        public HashSet<int> Claimed = new HashSet<int>();
    }

    /// <summary>A cash stake's promotions (socket.io getPromotionData): its bounty level and the hands to its money bag (0: none).</summary>
    public class CashPromotion
    {
        public int ConfigId, BountyLevel, MoneyBagHands;
        public string CampaignId;
        /// <summary>The campaign's window (the money bag shows its times).</summary>
        public DateTime Start, End;
        /// <summary>Hands each player has played at the stake (the money bag's count).</summary>
        public Dictionary<int, int> Played = new Dictionary<int, int>();
    }

    /// <summary>A tournament an account won.</summary>
    public class Trophy
    {
        public string TourneyName;
        public DateTime Date;
    }
}

namespace Server.Rest
{
    public partial class Api
    {
        void RegisterPromotions(RestServer http)
        {
            http.Add("GET", "node", "api/v1/cms/banner/get-banners-v2", L(Banners));
            http.Add("GET", "node", "api/v1/gamification/contests/challenges/notification/count", L(ContestList));
            http.Add("POST", "node", "api/v1/gamification/lobby/contests/enrollStatus", L(HandChallengeStatus));
            http.Add("*", "node", "api/v1/gamification/league/register", L(LeagueRegister));
            http.Add("*", "node", "api/v1/gamification/cgc/progressBar", L(ContestProgress));
            http.Add("*", "node", "api/v1/gamification/contest/claim", L(ContestClaim));
            http.Add("*", "tomcat", "pokerrest/userreports/v1/myVirtualTrophy", L(MyTrophies));
            http.Add("*", "tomcat", "pokerrest/userreports/v1/virtualTrophyCriteria", L(r => Reply.Json(new JObject { ["VirutalTrophyKnowMoreData"] = new JArray(S.TrophyCriteria) })));
        }

        /// <summary>The banners running now in the asked places (comma separated), with the images for the asked client type.</summary>
        Reply Banners(Req r)
        {
            var places = (r["places"] ?? "").Split(',').Select(p => p.Trim()).Where(p => p != "").ToList();
            var now = DateTime.Now;
            var list = S.Banners.Where(b => b.Start <= now && now < b.End && b.Places.Any(places.Contains)).Select(b =>
            {
                // no images are served by the stand-in: the app shows the banner's name while its image fails
                var image = new JObject { ["url"] = E.RootUrl + "cms/images/" + b.Id + "-" + (r["ctype"] ?? "") + ".png" };
                return new JObject
                {
                    ["id"] = b.Id,
                    ["name"] = b.Name,
                    ["url"] = b.Url,
                    ["featureName"] = string.Join(",", b.Places),
                    ["fields"] = new JObject { ["android_mobile"] = image, ["android_tab"] = image.DeepClone() },
                };
            });
            return Ok(new JObject { ["promotions"] = new JArray(list) });
        }

        /// <summary>The running contests (with showLeaderBoard=1 those with a leaderboard); each counts 1 for a player not yet enrolled.</summary>
        Reply ContestList(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var now = DateTime.Now;
            bool board = r["showLeaderBoard"] == "1";
            return Ok(new JArray(S.Contests.Where(c => c.Start <= now && now < c.End && (!board || c.LeaderBoard)).Select(c => new JObject
            {
                ["tag"] = c.Tag,
                ["name"] = c.Name,
                ["leagueId"] = c.LeagueId,
                ["template"] = c.Template,
                ["notificationCount"] = c.Enrolled.Contains(a.UserId) ? 0 : 1,
                ["leagueType"] = c.LeagueType,
                ["contestType"] = c.ContestType,
            })));
        }

        /// <summary>The running hand challenge of a table's variant and big blind, if any.</summary>
        Contest HandChallengeFor(string variant, decimal bigBlind)
        {
            var now = DateTime.Now;
            return S.Contests.FirstOrDefault(c => c.ContestType == "challenge" && c.Start <= now && now < c.End
                && string.Equals(c.Variant, variant, StringComparison.OrdinalIgnoreCase) && c.BigBlind == bigBlind);
        }

        /// <summary>The hand-challenge status as the app reads it (ues: 1 enrolled, 0 may enrol).</summary>
        JObject HandChallengeJson(Contest c, Account a, int configId, int tableId)
        {
            bool enrolled = c.Enrolled.Contains(a.UserId);
            c.Played.TryGetValue(a.UserId, out int played);
            return new JObject
            {
                ["ldata"] = new JObject
                {
                    ["lid"] = c.LeagueId, ["ln"] = c.Name, ["gv"] = c.Variant, ["bb"] = c.BigBlind.ToString(), ["cid"] = configId.ToString(),
                    ["tm"] = "Play " + c.Hands + " hands, win " + c.Reward, ["tmt"] = c.Hands, ["target"] = c.Hands.ToString(), ["mtt"] = 0,
                },
                ["ues"] = enrolled ? 1 : 0,
                ["uid"] = a.UserId,
                ["status"] = enrolled ? 1 : 0,
                ["bb"] = c.BigBlind,
                ["tableData"] = new JObject { ["tid"] = tableId.ToString(), ["count"] = played, ["gameVariant"] = c.Variant, ["bigBlind"] = c.BigBlind },
            };
        }

        /// <summary>enrollStatus: the hand challenge of the table the player opened (ues -1: none runs there).</summary>
        Reply HandChallengeStatus(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var c = HandChallengeFor(r["gameVariant"], r.Dec("bigBlind"));
            if (c == null) return Ok(new JObject { ["ues"] = -1, ["uid"] = a.UserId }, "No contest running");
            return Ok(HandChallengeJson(c, a, r.Int("configId", -1), r.Int("tableId")));
        }

        /// <summary>league/register: enrols the player in a running contest (1005 when already enrolled).</summary>
        Reply LeagueRegister(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var now = DateTime.Now;
            var c = S.Contests.FirstOrDefault(x => x.LeagueId == r["leagueId"] && x.Start <= now && now < x.End);
            if (c == null) return Node(1060, "No contest running");
            if (!c.Enrolled.Add(a.UserId)) return Node(1005, "You are already enrolled.");
            return Ok(HandChallengeJson(c, a, r.Int("configId", -1), 0), "Enrolled");
        }

        /// <summary>(user id, event, data): an event for the player's push socket.</summary>
        public event Action<int, string, JObject> SocketPush;

        /// <summary>A hand ended at a table where the user sat: it counts for the stake's money bag and for the hand challenges of the table's stake the user is enrolled in (each count is pushed to him).</summary>
        public void HandPlayed(string roomName, string userName)
        {
            Account a;
            JObject bag = null, count = null;
            lock (S.Sync)
            {
                a = S.Find(userName);
                var t = S.Tables.FirstOrDefault(x => x.Rooms.Any(r => r.RoomName(x) == roomName));
                var m = t == null ? null : S.CashPromotions.FirstOrDefault(x => x.ConfigId == t.ConfigId && x.MoneyBagHands > 0);
                if (a != null && m != null)
                {
                    m.Played.TryGetValue(a.UserId, out int n);
                    m.Played[a.UserId] = ++n;
                    bag = new JObject { ["configId"] = m.ConfigId.ToString(), ["criteriaData"] = n.ToString() };
                }
                var c = t == null ? null : HandChallengeFor(t.Variant, t.BigBlind);
                if (a != null && c != null && c.Enrolled.Contains(a.UserId))
                {
                    c.Played.TryGetValue(a.UserId, out int played);
                    c.Played[a.UserId] = ++played;
                    count = new JObject { ["activity"] = "SESSION_HANDCOUNT", ["data"] = new JObject { ["lid"] = c.LeagueId, ["uid"] = a.UserId, ["tc"] = c.Hands, ["c"] = played, ["gv"] = c.Variant, ["bb"] = c.BigBlind } };
                }
            }
            if (bag != null) SocketPush?.Invoke(a.UserId, "moneyBagCriteriaData", bag);
            if (count != null) SocketPush?.Invoke(a.UserId, "sessionHandCount", count);
        }

        /// <summary>cgc/progressBar: the hand challenge of the table's stake with the player's progress (claim 1: the reward waits, -1: claimed).</summary>
        Reply ContestProgress(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var c = HandChallengeFor(r["gv"], r.Dec("bb"));
            if (c == null) return Node(1060, "No contest running");
            c.Played.TryGetValue(a.UserId, out int played);
            var step = new JObject { ["target"] = c.Hands.ToString(), ["bonus"] = c.Reward, ["index"] = 1, ["gameVariant"] = c.Variant, ["bigBlind"] = c.BigBlind, ["priceType"] = "bonus" };
            return Ok(new JArray(new JObject
            {
                ["leagueId"] = c.LeagueId, ["leagueType"] = c.LeagueType, ["displayName"] = c.Name, ["type"] = c.ContestType,
                ["challenges"] = new JArray(step),
                ["claim"] = c.Claimed.Contains(a.UserId) ? -1 : played >= c.Hands ? 1 : 0,
                ["userInfo"] = new JObject
                {
                    ["registered"] = c.Enrolled.Contains(a.UserId), ["isTpt"] = false, ["points"] = played.ToString(),
                    ["currentChallenge"] = new JObject { ["target"] = c.Hands.ToString(), ["bonus"] = c.Reward, ["index"] = 1, ["ori_target"] = c.Hands },
                },
            }));
        }

        /// <summary>contest/claim: an enrolled player who played the challenge's hands gets its reward (as bonus) once.</summary>
        Reply ContestClaim(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var now = DateTime.Now;
            var c = S.Contests.FirstOrDefault(x => x.LeagueId == r["leagueId"] && x.Start <= now && now < x.End);
            if (c == null) return Node(1060, "No contest running");
            c.Played.TryGetValue(a.UserId, out int played);
            if (!c.Enrolled.Contains(a.UserId) || played < c.Hands) return Node(1061, "Play " + (c.Hands - played) + " more hands to claim the reward.");
            if (!c.Claimed.Add(a.UserId)) return Node(1062, "The reward is already claimed.");
            decimal.TryParse(new string((c.Reward ?? "").TakeWhile(char.IsDigit).ToArray()), out decimal bonus);
            a.BonusBalance += bonus;
            return Ok(new JObject
            {
                ["claimMessage"] = "You won " + c.Reward + "!", ["challengeMessage"] = c.Name + ": " + played + " hands played",
                ["bonus"] = bonus.ToString(), ["prizeType"] = "bonus", ["userBalance"] = a.BonusBalance.ToString(),
            });
        }

        /// <summary>The asking player's trophies, newest first.</summary>
        Reply MyTrophies(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            return Tomcat(200, "Success", new JObject
            {
                ["trophyList"] = new JArray(a.Trophies.OrderByDescending(t => t.Date).Select(t => new JObject { ["tourneyName"] = t.TourneyName, ["tourneyDate"] = t.Date.ToString("yyyy-MM-ddTHH:mm:ss") })),
            });
        }
    }
}
