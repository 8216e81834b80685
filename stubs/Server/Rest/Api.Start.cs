// Stand-in for the game's REST API: start-up calls (appInitData, the version check and the
// geo-block check). Answers are shaped as the app's entity classes read them (GamingDomainInfo,
// VersionInfo/VersioninfoData, GeoData inside NodeCommonModel).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    /// <summary>The addresses appInitData hands out.</summary>
    public class Endpoints
    {
        public string RootUrl, NodeUrl, TomcatUrl, RafUrl, SocketUrl, SfsHost;
        public int SfsPort;
    }

    public partial class Api
    {
        readonly StandInState S;
        readonly Endpoints E;

        public Api(StandInState state, Endpoints endpoints)
        {
            S = state;
            E = endpoints;
        }

        /// <summary>Node API envelope: {code, message, data}.</summary>
        static Reply Node(int code, string message, JToken data = null)
        {
            var o = new JObject { ["code"] = code, ["message"] = message ?? "" };
            if (data != null) o["data"] = data;
            return Reply.Json(o);
        }

        static Reply Ok(JToken data = null, string message = "Success") { return Node(200, message, data); }

        /// <summary>Tomcat (PokerService / pokerrest) envelope: {respCode, message, respData}.</summary>
        static Reply Tomcat(int code, string message, JToken data = null)
        {
            var o = new JObject { ["respCode"] = code, ["message"] = message ?? "" };
            if (data != null) o["respData"] = data;
            return Reply.Json(o);
        }

        static Reply SessionExpired() { return Node(401, "Session ID invalid, Login again.."); }

        /// <summary>The logged-in account of a request's "token" header, or null.</summary>
        Account User(Req r) { return S.BySession(r.Token); }

        /// <summary>Runs a handler under the state lock.</summary>
        Func<Req, Reply> L(Func<Req, Reply> f) { return r => { lock (S.Sync) return f(r); }; }

        public void Register(RestServer http)
        {
            // start-up
            http.Add("GET", "root", "api/v1/website/appInitData/{app}", L(AppInitData));
            http.Add("GET", "node", "api/v1/website/deviceVersion/{app}/{version}", L(DeviceVersion));
            http.Add("GET", "node", "api/v1/website/geoIp/block", L(GeoBlock));
            http.Add("GET", "root", "downloads/{file}", L(Download));
            http.Add("GET", "root", "themes/{file}", r => BgImgs.Concat(TableImgs).Contains(r["file"]) ? new Reply { ContentType = "image/png", Bytes = BlankPng } : Reply.Code(404, "not found"));
            RegisterAccount(http);
            RegisterPromotions(http);
            RegisterLobby(http);
            RegisterPrefs(http);
            RegisterTomcat(http);
            RegisterCashier(http);
            RegisterKyc(http);
        }

        /// <summary>The table themes' images (backgrounds and tables, ids from 1): blank pictures.</summary>
        static readonly string[] BgImgs = { "bg1.png", "bg2.png" }, TableImgs = { "table1.png", "table2.png" };
        static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        static JArray Images(string[] names)
        {
            return new JArray(names.Select((n, i) => new JObject { ["id"] = i + 1, ["thumbImg"] = n, ["fullImg"] = n }));
        }

        Reply AppInitData(Req r)
        {
            var data = new JObject
            {
                ["id"] = r["app"],
                ["encryption"] = false,
                ["disableReconnection"] = false,
                ["ip"] = r.RemoteAddress,
                ["domainDetails"] = new JObject
                {
                    ["smartfoxserverip"] = E.SfsHost,
                    ["smartfoxserverport"] = E.SfsPort.ToString(),
                    ["HttpsPort"] = E.SfsPort.ToString(),
                    ["nodeUrl"] = E.NodeUrl,
                    ["tomcatUrl"] = E.TomcatUrl,
                    ["referEarnUrl"] = E.RafUrl,
                    ["nodeSocketUrl"] = E.SocketUrl,
                },
                ["defaultImgs"] = new JObject { ["bgImgId"] = 1, ["tableImgId"] = 1 },
                ["imagePath"] = E.RootUrl + "themes/",
                ["bgImgs"] = Images(BgImgs),
                ["tableImgs"] = Images(TableImgs),
                ["appInfoFlag"] = S.AppInfoFlag,
                ["deviceInfoFlag"] = S.DeviceInfoFlag,
                ["networkInfoFlag"] = S.NetworkInfoFlag,
                // the app then reports its shared location in the "al" header, which the geo check reads
                ["geoLocInfoFlag"] = S.GeoLocInfoFlag,
                ["showFreerollTab"] = true,
                ["isJuspay"] = false,
                ["cashierUrl"] = "cashierionic",
            };
            return Ok(data);
        }

        Reply DeviceVersion(Req r)
        {
            var client = r["version"];
            bool newer = StandInState.CompareVersions(client, S.LatestVersion) < 0;
            bool mandatory = StandInState.CompareVersions(client, S.MinVersion) < 0;
            var data = new JObject
            {
                ["isNewUpdate"] = newer || mandatory,
                ["isMandatory"] = mandatory,
                ["version"] = S.LatestVersion,
                ["appName"] = r["app"],
                ["releaseNote"] = S.ReleaseNote,
                ["url"] = newer || mandatory ? E.RootUrl + "downloads/" + r["app"] + "-" + S.LatestVersion + ".apk" : "",
                ["ngAccVersion"] = "1",
                ["timeDelay"] = 0,
                ["isTBVisible"] = false,
                ["isVipPartialEnable"] = false,
                ["isSingleWallet"] = false,
                ["redemptionFlag"] = true,
            };
            return Ok(data);
        }

        /// <summary>The APK that deviceVersion names (of the newest version): a blank file.</summary>
        Reply Download(Req r)
        {
            if (!r["file"].EndsWith("-" + S.LatestVersion + ".apk", StringComparison.Ordinal)) return Reply.Code(404, "not found");
            return new Reply { ContentType = "application/vnd.android.package-archive", Bytes = new byte[0] };
        }

        /// <summary>
        /// The state the request comes from: the location the app reports in its audit header
        /// (li.st), else where the stand-in's address table puts the caller's address.
        /// </summary>
        string RequestState(Req r)
        {
            var st = (string)r.Audit?["li"]?["st"];
            return !string.IsNullOrWhiteSpace(st) ? st : S.StateOf(r.RemoteAddress);
        }

        Reply GeoBlock(Req r)
        {
            var state = RequestState(r);
            var data = new JObject
            {
                ["isBlock"] = S.IsBlockedState(state),
                ["userState"] = state,
                ["blockedStateList"] = new JArray(S.BlockedStates.ToArray()),
            };
            return Ok(data);
        }
    }
}
