// Stand-in for the game's REST API: lobby lists (cash and sit-and-go stakes with their tables,
// tournaments, blind structures, private-table options), the server clock and CMS texts (banners,
// contest lists, hand-challenge enrolment, progress and claim are in Api.Promotions.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    public partial class Api
    {
        static readonly CultureInfo En = CultureInfo.CreateSpecificCulture("en-US");

        void RegisterLobby(RestServer http)
        {
            http.Add("GET", "node", "api/v1/game/tableList", L(TableList));
            http.Add("GET", "node", "api/v1/game/ringList", L(RingList));
            http.Add("GET", "node", "api/v1/game/pokerlist", L(TableList));
            http.Add("GET", "node", "api/v1/game/mttList", L(MttList));
            http.Add("GET", "node", "api/v1/game/featuredTourney/list", L(FeaturedTourneys));
            http.Add("GET", "node", "api/v1/game/serverTimeinMs", r => Reply.Json(new JObject { ["code"] = 200, ["message"] = "", ["data"] = new JObject { ["serverTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() } }));
            http.Add("GET", "node", "api/v1/game/blindStructure", L(BlindStructure));
            http.Add("GET", "node", "api/v1/game/gameData", L(GameData));
            http.Add("GET", "node", "api/v1/game/winnerDetails", L(WinnerDetails));
            http.Add("GET", "node", "api/v1/game/privateTable/user/getAll", L(PrivateTableOptions));
            http.Add("GET", "node", "api/v1/cms/pageInfo/{page}", L(CmsPage));
            http.Add("GET", "node", "api/v1/cms/cmsInfo", L(CmsPage));
            http.Add("GET", "node", "api/v1/cms/vip_terms_api", L(VipTerms));
            http.Add("GET", "node", "api/v1/gamification/hitTheCard/user/challenge/cards", L(r => User(r) == null ? SessionExpired() : Ok(new JObject())));
            http.Add("*", "node", "api/v1/bonus/scratchcode/checkscratchcode", L(r => User(r) == null ? SessionExpired() : Node(1045, "Invalid scratch code.")));
            http.Add("*", "node", "api/v1/bonus/scratchcode/scratchcodeapply", L(r => User(r) == null ? SessionExpired() : Node(1045, "Invalid scratch code.")));
        }

        /// <summary>Room name → how many sit there now (the game server's seats); unset: the state's UserCount.</summary>
        public Func<string, int> SeatedAt { get; set; }

        /// <summary>A table's player count: who sits at a cash table, else the state's count.</summary>
        int Users(CashTable t, TableRoom r) { return t.GameType == "RING" && SeatedAt != null ? SeatedAt(r.RoomName(t)) : r.UserCount; }

        static string Num(decimal v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

        static string VariantName(string v)
        {
            switch ((v ?? "").ToUpperInvariant())
            {
                case "HOLDEM": return "Hold'em";
                case "OMAHA": return "Omaha";
                case "OMAHA_5": return "5 Card PLO";
                case "OMAHA_HL": return "Omaha Hi/Lo";
                case "PINEAPPLE_CZ": return "Crazy Pineapple";
                default: return v;
            }
        }

        static string Remarks(CashTable t)
        {
            return t.GameType == "STT" ? VariantName(t.Variant) + " Sit & Go " + Num(t.MinBuyIn) + "+" + Num(t.Fee)
                : t.BettingRule + " " + VariantName(t.Variant) + " " + Num(t.SmallBlind) + "/" + Num(t.BigBlind);
        }

        JObject GameRow(CashTable t)
        {
            var tables = new JArray(t.Rooms.Select(r => new JObject
            {
                ["Id"] = r.RoomName(t),
                ["UserCount"] = Users(t, r),
                ["avgStack"] = r.AvgStack,
                ["Status"] = t.GameType == "STT" ? t.Status : (Users(t, r) >= t.MaxPlayers ? "Full" : "Open"),
            }));
            int users = t.Rooms.Sum(r => Users(t, r));
            return new JObject
            {
                ["Id"] = t.ConfigId,
                ["RankId"] = t.ConfigId,
                ["Remarks"] = Remarks(t),
                ["UserCount"] = users,
                ["totalUserCount"] = users,
                ["avgStack"] = t.Rooms.Count > 0 ? t.Rooms.Average(r => r.AvgStack).ToString("0", CultureInfo.InvariantCulture) : "0",
                ["GameType"] = t.GameType,
                ["MaxPlayers"] = t.MaxPlayers,
                ["BettingRule"] = t.BettingRule,
                ["Blinds"] = Num(t.SmallBlind) + "/" + Num(t.BigBlind),
                ["RingVariant"] = t.Variant,
                ["rv"] = t.Variant,
                ["Prize"] = Num(t.Prize),
                ["PrizeType"] = t.ChipType,
                ["Type"] = t.ChipType,
                ["Fee"] = t.GameType == "STT" ? Num(t.MinBuyIn) + "+" + Num(t.Fee) : Num(t.MinBuyIn) + "/" + Num(t.MaxBuyIn),   // the app splits a cash row's buy-in at "/" (BuyInFormPopUp, PlayGame)
                ["buyInText"] = t.GameType == "STT" ? Num(t.MinBuyIn) + "+" + Num(t.Fee) : Num(t.MinBuyIn) + " - " + Num(t.MaxBuyIn),
                ["IsZoom"] = t.IsZoom,
                ["IS_ANONYNOUMS_TABLE"] = t.Anonymous ? "true" : "false",
                ["isMR"] = t.MultiRun > 0,
                ["isVipMtt"] = false,
                ["auto_buyin"] = t.AutoBuyIn,
                ["antiBumHunting"] = t.AntiBumHunting,
                ["bTypeId"] = t.BlindTypeId.ToString(),
                ["Status"] = t.Status,
                ["wls"] = false,
                ["roomname"] = t.Rooms.Count > 0 ? t.Rooms[0].RoomName(t) : "",
                ["table"] = tables,
            };
        }

        /// <summary>Stakes for a chip type and game type ("SNG", "ZOOM" or a variant).</summary>
        IEnumerable<CashTable> Stakes(string chipType, string gameType)
        {
            gameType = (gameType ?? "").ToUpperInvariant();
            chipType = chipType ?? "";
            if (gameType == "SNG" || gameType == "STT")
                return S.Tables.Where(t => t.GameType == "STT");
            if (gameType == "ZOOM")
                return S.Tables.Where(t => t.IsZoom && string.Equals(t.ChipType, chipType, StringComparison.OrdinalIgnoreCase));
            return S.Tables.Where(t => t.GameType == "RING" && !t.IsZoom
                && string.Equals(t.ChipType, chipType, StringComparison.OrdinalIgnoreCase)
                && (gameType == "" || string.Equals(t.Variant, gameType, StringComparison.OrdinalIgnoreCase)));
        }

        Reply TableList(Req r)
        {
            var gameType = !string.IsNullOrEmpty(r["ringvariant"]) ? r["ringvariant"] : r["gametype"];
            var list = Stakes(r["chiptype"], gameType);
            if (r["includeCZ"] == "false") list = list.Where(t => t.Variant != "PINEAPPLE_CZ");
            if (r["include5CardPlo"] == "false") list = list.Where(t => t.Variant != "OMAHA_5");
            return Ok(new JArray(list.Select(GameRow)));
        }

        /// <summary>One row per table (the ring list is not expanded by the app).</summary>
        Reply RingList(Req r)
        {
            var rows = new JArray();
            foreach (var t in Stakes(r["chipType"], r["ringVariant"]))
            {
                var row = GameRow(t);
                rows.Add(row);
            }
            return Ok(rows);
        }

        static string When(DateTime d) { return Tournament.ServerClock(d).ToString("dd MMM yyyy hh:mm tt", En); }

        JObject TourneyRow(Tournament t)
        {
            var now = DateTime.Now;
            var status = t.Status(now);
            return new JObject
            {
                ["Id"] = t.Id,
                ["Remarks"] = t.Name,
                ["UserCount"] = t.Registered.Count,
                ["GameType"] = "MTT",
                ["MaxPlayers"] = t.MaxPlayers,
                ["MaxPlayer"] = t.MaxPlayers,
                ["BettingRule"] = t.BettingRule,
                ["RingVariant"] = t.Variant,
                ["Blinds"] = S.BlindStructures.TryGetValue(t.BlindTypeId, out var lv) && lv.Count > 0 ? Num(lv[0].SmallBlind) + "/" + Num(lv[0].BigBlind) : "",
                ["Type"] = t.ChipType,
                ["Fee"] = t.BuyIn == 0 && t.Fee == 0 ? "Free" : Num(t.BuyIn) + "+" + Num(t.Fee),
                ["Rank"] = t.Rank,
                ["Prize"] = Num(t.Prize),
                ["MttStatus"] = status,
                ["StartDate"] = When(t.Start),
                ["RegStartDate"] = Tournament.ServerClock(t.Start.AddDays(-1)).ToString("MM/dd/yyyy HH:mm:ss", En),
                ["RegEndDate"] = When(t.Start.AddMinutes(t.LateRegMinutes)),
                ["LateReg"] = t.LateRegMinutes > 0 ? "true" : "false",
                ["LateRegPeriod"] = t.LateRegMinutes.ToString(),
                ["LateRegCount"] = "0",
                ["IsRebuy"] = t.Rebuy ? "true" : "false",
                ["IsBountyMTT"] = t.Bounty ? "true" : "false",
                ["BountyAmount"] = t.Bounty ? (int)(t.BuyIn / 2) : 0,
                ["EntryList"] = "",
                ["PrizeArr"] = new JArray(new JObject { ["chipType"] = t.ChipType, ["amount"] = t.Prize }),
                ["IS_PROGRESSIVE_BOUNTY_TOURNEY"] = false,
                ["AddonAllowed"] = t.Addon,
                ["IsReentry"] = t.Reentry,
                ["IS_WIN_THE_BUTTON"] = false,
            };
        }

        Reply MttList(Req r)
        {
            var type = (r["mttType"] ?? "all").ToLowerInvariant();
            var list = S.Tournaments.Where(t => type == "all" || type == "" || t.Categories.Contains(type));
            return Ok(new JArray(list.Select(TourneyRow)));
        }

        Reply FeaturedTourneys(Req r)
        {
            var featured = S.Tournaments.Where(t => t.Categories.Contains("featured")).Select(t => t.Name).ToArray();
            return Ok(new JObject { ["featuredTab"] = featured.Length > 0, ["featuredTourneyList"] = new JArray(featured) });
        }

        Reply BlindStructure(Req r)
        {
            if (!S.BlindStructures.TryGetValue(r.Int("blindTypeId", -1), out var levels))
                return Node(1030, "Blind structure not found.");
            var arr = new JArray(levels.Select(l => new JObject
            {
                ["level"] = l.Level,
                ["sb"] = (int)l.SmallBlind,
                ["bb"] = (int)l.BigBlind,
                ["ante"] = (int)l.Ante,
                ["bn"] = l.Minutes + " min",
                ["highlight"] = false,
            }));
            return Ok(new JObject { ["blindType"] = "Regular", ["blindStructure"] = arr });
        }

        Reply GameData(Req r)
        {
            var t = S.Tables.FirstOrDefault(x => x.ConfigId == r.Int("configId"));
            if (t == null) return Node(1031, "Game not found.");
            return Ok(new JObject
            {
                ["isAntiBumHunting"] = t.AntiBumHunting,
                ["remarks"] = Remarks(t),
                ["blinds"] = Num(t.SmallBlind) + "/" + Num(t.BigBlind),
                ["buyIn"] = Num(t.MinBuyIn) + " - " + Num(t.MaxBuyIn),
            });
        }

        /// <summary>Sit-and-go winners: none are recorded, since the stand-in plays no hands.</summary>
        Reply WinnerDetails(Req r)
        {
            if (User(r) == null) return SessionExpired();
            return Ok(new JObject { ["tableId"] = r.Int("tableId"), ["winnerIds"] = "", ["winningAmounts"] = "", ["ranks"] = "", ["userNames"] = "", ["chipType"] = "" }, "No winners yet");
        }

        /// <summary>The private-table options: per variant the seat counts and blind levels of the cash stakes.</summary>
        Reply PrivateTableOptions(Req r)
        {
            if (User(r) == null) return SessionExpired();
            var list = new JArray();
            foreach (var g in S.Tables.Where(t => t.GameType == "RING" && t.ChipType == "cash").GroupBy(t => t.Variant))
            {
                list.Add(new JObject
                {
                    ["rvText"] = g.Key,
                    ["tableSize"] = new JArray(g.Select(t => t.MaxPlayers).Distinct().OrderBy(x => x)),
                    ["tables"] = new JArray(g.Select(t => new JObject
                    {
                        ["_id"] = "pt" + t.ConfigId,
                        ["sbText"] = Num(t.SmallBlind),
                        ["bbText"] = Num(t.BigBlind),
                        ["buyloText"] = Num(t.MinBuyIn),
                        ["buyhiText"] = Num(t.MaxBuyIn),
                        ["expiryText"] = "24 Hours",
                        ["maxp"] = t.MaxPlayers.ToString(),
                    })),
                });
            }
            return Ok(new JObject { ["list"] = list });
        }

        /// <summary>CMS pages: the stand-in's own short texts.</summary>
        Reply CmsPage(Req r)
        {
            var name = r["page"] ?? r["urlName"] ?? "";
            string text;
            switch (name)
            {
                case "terms-of-use": text = "<h1>Terms of use</h1><p>Stand-in terms: play responsibly; accounts are for players of legal age in permitted states.</p>"; break;
                case "terms-purchase": text = "<p>Deposits are subject to the responsible gaming limits set on your account.</p>"; break;
                default: return Node(1032, "Page not found.");
            }
            return Ok(new JObject { ["page_name"] = name, ["url"] = name, ["page_heading"] = name, ["page_description"] = text, ["status"] = "active" });
        }

        Reply VipTerms(Req r)
        {
            var data = new JObject
            {
                ["pageData"] = new JObject
                {
                    ["realToVip"] = new JArray("Real chips can be moved to VIP chips at the table."),
                    ["vipToReal"] = new JArray("VIP chips go back to real chips when you leave the table."),
                    ["pokerWalletInfo"] = new JArray("Your wallet holds deposit, winnings and bonus balances."),
                    ["vipChipsInfo"] = new JArray("VIP chips are used only on VIP tables."),
                    ["boosterBonusInfo"] = new JArray(),
                    ["tdsInfo"] = new JArray("Tax is deducted on net winnings as the law requires."),
                    ["ibInfo"] = new JArray("Instant bonus is released as you play cash tables."),
                    ["tbInfo"] = new JArray("Tournament bonus can be used for tournament entries."),
                    ["isVipPartialEnable"] = "false",
                    ["isTBVisible"] = "false",
                    ["investmentConsideredCallout"] = "",
                    ["nonTaxedWinningsCallout"] = "",
                    ["tdsLiabilitiesCallout"] = "",
                }
            };
            return Ok(data);
        }
    }
}
