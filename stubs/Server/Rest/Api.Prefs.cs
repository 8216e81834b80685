// Stand-in for the game's Tomcat services behind the player's tools and settings: the players the
// room recognises for their achievements (the badge lists and a recognised player's profile,
// Elrorio52RecRespData) and the hand-history mail (EmailHandHistoryApiResponse), which is "sent" to
// the account's e-mail address through the stand-in's outbox.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    public partial class Api
    {
        /// <summary>A recognised achievement: its kind (the medal's image name), the title and the months it was won.</summary>
        public class Recognition { public string Type, Name, Remarks; public List<string> Dates = new List<string>(); }

        /// <summary>The room's recognised players by user name, with what they are recognised for.</summary>
        public readonly Dictionary<string, List<Recognition>> Recognitions = new Dictionary<string, List<Recognition>>(StringComparer.OrdinalIgnoreCase)
        {
            ["player2"] = new List<Recognition>
            {
                new Recognition { Type = "gold", Name = "Sunday Special winner", Remarks = "1st place", Dates = { "Mar 2026", "Sep 2026" } },
                new Recognition { Type = "silver", Name = "Bounty Builder runner-up", Remarks = "2nd place", Dates = { "Jul 2026" } },
            },
        };

        /// <summary>How far back the hand history can be mailed (the app's date pickers offer six months).</summary>
        const int HandHistoryMonths = 6;

        void RegisterPrefs(RestServer http)
        {
            http.Add("*", "tomcat", "PokerService/user/getCategorizedUsers", L(CategorizedUsers));
            http.Add("*", "tomcat", "PokerService/user/getRecognizedUserData", L(RecognizedUserData));
            http.Add("GET", "tomcat", "pokerrest/emailHandHistory/v1/handHistoryData", L(EmailHandHistory));
        }

        string MediaDomain => E.RootUrl + "media/recognition/";

        Reply CategorizedUsers(Req r)
        {
            var recognised = new JArray(Recognitions.Where(kv => kv.Value.Count > 0).Select(kv => S.Find(kv.Key)).Where(a => a != null).Select(a => a.UserId));
            return Tomcat(200, "Success", new JObject { ["SpadeUsers"] = new JArray(), ["RecognizeUsers"] = recognised, ["domain"] = MediaDomain, ["statsData"] = "" });
        }

        Reply RecognizedUserData(Req r)
        {
            var player = S.FindById(r.Int("userId"));
            if (player == null)
                return Tomcat(404, "User not found.");
            if (!Recognitions.TryGetValue(player.UserName, out var list) || list.Count == 0)
                return Tomcat(200, "No recognition", new JObject { ["userId"] = player.UserId, ["username"] = player.UserName, ["domain"] = MediaDomain, ["types"] = new JArray() });
            var types = new JArray(list.Select(x => new JObject { ["type"] = x.Type, ["name"] = x.Name, ["remarks"] = x.Remarks, ["dates"] = new JArray(x.Dates) }));
            return Tomcat(200, "Success", new JObject { ["userId"] = player.UserId, ["username"] = player.UserName, ["domain"] = MediaDomain, ["types"] = types });
        }

        static Reply HandHistory(int code, string message) => Reply.Json(new JObject { ["responseCode"] = code, ["responseMsg"] = message });

        /// <summary>
        /// searchBy hand|MTT|STT with count (the last N cash hands, tournaments or sit &amp; go's), or
        /// searchBy=date with sDt/eDt (dd/MM/yyyy, at most six months back, start not after end).
        /// </summary>
        Reply EmailHandHistory(Req r)
        {
            var a = User(r);
            if (a == null)
                return HandHistory(401, "Session ID invalid, Login again..");
            if (string.IsNullOrEmpty(a.Email))
                return HandHistory(400, "Please add your e-mail address in your profile first.");
            string searchBy = r["searchBy"] ?? "", what;
            switch (searchBy)
            {
                case "hand":
                case "MTT":
                case "STT":
                    {
                        int count = r.Int("count");
                        if (count <= 0 || count > 99)
                            return HandHistory(400, "Please enter a number from 1 to 99.");
                        string unit = searchBy == "hand" ? "cash game hand" : searchBy == "MTT" ? "tournament" : "sit & go";
                        what = "your last " + count + " " + unit + (count == 1 ? "" : "s");
                        break;
                    }
                case "date":
                    {
                        const string format = "dd/MM/yyyy";
                        if (!DateTime.TryParseExact(r["sDt"] ?? "", format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var from) ||
                            !DateTime.TryParseExact(r["eDt"] ?? "", format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var to))
                            return HandHistory(400, "Please select both dates.");
                        if (from > to)
                            return HandHistory(400, "The start date must not be after the end date.");
                        if (from < DateTime.Today.AddMonths(-HandHistoryMonths) || to > DateTime.Today)
                            return HandHistory(400, "Hand history is kept for the last " + HandHistoryMonths + " months only.");
                        what = "your hands from " + r["sDt"] + " to " + r["eDt"];
                        break;
                    }
                default:
                    return HandHistory(400, "Unknown search.");
            }
            S.Notify("email", a.Email, "Hand history of " + what + ".");
            return HandHistory(200, "The hand history of " + what + " will be mailed to " + a.Email + ".");
        }
    }
}
