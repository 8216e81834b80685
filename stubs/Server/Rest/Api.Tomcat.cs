// Stand-in for the game's Tomcat services (PokerService, pokerrest) and the refer-a-friend
// service: opponent notes, device reports, rabbit-hunt chips and
// referral figures, kept per account in the stand-in's state.
// (Player categories, recognitions and the hand-history mail: Api.Prefs.cs.)
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    public partial class Api
    {
        class Note { public int Color; public string Text; }
        readonly Dictionary<(int user, int opp), Note> notes = new Dictionary<(int, int), Note>();
        /// <summary>Device reports the app sends (language, installed apps), kept as sent.</summary>
        public readonly List<JObject> DeviceReports = new List<JObject>();

        void RegisterTomcat(RestServer http)
        {
            http.Add("GET", "tomcat", "PokerService/notes/getall", L(NotesAll));
            http.Add("GET", "tomcat", "PokerService/notes/get", L(NoteGet));
            http.Add("POST", "tomcat", "PokerService/notes/save", L(NoteSave));
            http.Add("DELETE", "tomcat", "PokerService/notes/delete", L(NoteDelete));
            http.Add("*", "tomcat", "pokerrest/apistatus", L(ApiStatus));
            http.Add("POST", "tomcat", "pokerrest/appuser/v1/deviceinfo", L(DeviceReport));
            http.Add("POST", "tomcat", "pokerrest/appuser/v1/appnames", L(DeviceReport));
            http.Add("POST", "tomcat", "pokerrest/userlanguage", L(DeviceReport));
            http.Add("POST", "tomcat", "pokerrest/userapps", L(DeviceReport));
            http.Add("*", "tomcat", "pokerrest/rabbithunt/v1/getdata", L(RabbitGet));
            http.Add("*", "tomcat", "pokerrest/rabbithunt/v1/transferchips", L(RabbitTransfer));
            http.Add("GET", "raf", "RAFService/RAFBonus", L(RafBonus));
            http.Add("GET", "raf", "RAFService/RAFHistory", L(RafHistory));
            http.Add("GET", "raf", "RAFService/RAFPolicy", L(r => new Reply { ContentType = "text/html", Body = "<p>Refer a friend: you earn a bonus when a friend you referred makes a first deposit.</p>" }));
        }

        static Reply TomcatExpired() { return Tomcat(401, "Session ID invalid, Login again.."); }

        JObject NoteJson(int opp, Note n)
        {
            return new JObject { ["opponentId"] = opp, ["userName"] = S.FindById(opp)?.UserName ?? "", ["color"] = n.Color, ["note"] = n.Text };
        }

        Reply NotesAll(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            return Tomcat(200, "Success", new JArray(notes.Where(kv => kv.Key.user == a.UserId).Select(kv => NoteJson(kv.Key.opp, kv.Value))));
        }

        Reply NoteGet(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            int opp = r.Int("oppId");
            return notes.TryGetValue((a.UserId, opp), out var n) ? Tomcat(200, "Success", NoteJson(opp, n)) : Tomcat(200, "No note", null);
        }

        Reply NoteSave(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            int opp = r.Int("opponentId");
            if (opp <= 0) return Tomcat(400, "Opponent missing.", false);
            notes[(a.UserId, opp)] = new Note { Color = r.Int("color"), Text = r["note"] ?? "" };
            return Tomcat(200, "Note saved.", true);
        }

        Reply NoteDelete(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            return Tomcat(200, "Note deleted.", notes.Remove((a.UserId, r.Int("oppId"))));
        }

        Reply DeviceReport(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            var report = (JObject)r.Body.DeepClone();
            report["path"] = r.Path;
            report["sessionUserId"] = a.UserId;
            DeviceReports.Add(report);
            return Tomcat(200, "Success", new JObject { ["status"] = true });
        }

        /// <summary>The device data the server wants: the phone's language and its app list, until the user's have come.</summary>
        Reply ApiStatus(Req r)
        {
            var a = User(r);
            bool Wants(string path) { return a != null && !DeviceReports.Any(x => (string)x["path"] == path && (int)x["sessionUserId"] == a.UserId); }
            return Reply.Json(new JObject { ["respCode"] = 200, ["message"] = "", ["data"] = new JObject { ["lang"] = Wants("pokerrest/userlanguage"), ["apps"] = Wants("pokerrest/userapps"), ["location"] = false, ["sms"] = false, ["encryption"] = false }.ToString(Newtonsoft.Json.Formatting.None) });
        }

        JObject RabbitJson(Account a)
        {
            return new JObject
            {
                ["rabbitBalance"] = a.RabbitBalance,
                ["configData"] = new JArray(
                    new JObject { ["numOfRabbits"] = 1, ["count"] = 50, ["type"] = "HANDS", ["status"] = "active" },
                    new JObject { ["numOfRabbits"] = 1, ["count"] = 60, ["type"] = "MINUTES", ["status"] = "active" },
                    new JObject { ["numOfRabbits"] = 2, ["count"] = 5, ["type"] = "MTT", ["status"] = "active" },
                    new JObject { ["numOfRabbits"] = 1, ["count"] = 10, ["type"] = "STT", ["status"] = "active" }),
            };
        }

        Reply RabbitGet(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            return Reply.Json(new JObject { ["respCode"] = 200, ["message"] = "Success", ["data"] = RabbitJson(a) });
        }

        Reply RabbitTransfer(Req r)
        {
            var a = User(r);
            if (a == null) return TomcatExpired();
            var to = S.Find(r["toUserName"]);
            if (to == null || to == a) return Tomcat(402, "Invalid user name.");
            int n = r.Int("numOfChips");
            if (n <= 0 || n > a.RabbitBalance) return Tomcat(200, "Insufficient rabbit balance.");
            a.RabbitBalance -= n;
            to.RabbitBalance += n;
            return Reply.Json(new JObject { ["respCode"] = 200, ["message"] = "Rabbit transferred successfully", ["data"] = RabbitJson(a) });
        }

        Reply RafBonus(Req r)
        {
            var a = User(r);
            if (a == null) return Reply.Json(new JObject { ["errorCode"] = 401, ["errorMsg"] = "Session ID invalid, Login again.." });
            return Reply.Json(new JObject
            {
                ["amount"] = "500",
                ["Content"] = "Invite your friends. You get a bonus of 500 when a friend you referred makes a first deposit.",
                ["link"] = E.RootUrl + "refer/" + a.UserName,
                ["errorMsg"] = "",
                ["errorCode"] = 0,
                ["disableHistory"] = false,
            });
        }

        Reply RafHistory(Req r)
        {
            var a = User(r);
            if (a == null) return Reply.Json(new JObject { ["errorCode"] = 401 });
            int referred = S.Accounts.Count(x => string.Equals(x.SignupCode, a.UserName, StringComparison.OrdinalIgnoreCase));
            return Reply.Json(new JObject { ["bonus"] = 0, ["noOfRef"] = referred, ["crown"] = 0, ["errorCode"] = 0, ["boosterBonus"] = 0, ["ticket"] = 0 });
        }
    }
}
