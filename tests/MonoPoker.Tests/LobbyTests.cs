// The lobby's jobs (issue 11), through the app's own code on the device stand-in: one device logs in
// once (splash → login → MainActivity, SmartFox log-in by session token) and each test goes from the
// cash lobby as a person would. With --log the screen carries the requests the servers got
// ("** sfs: USER COMMAND {…}", "** rest: …"), which is what the tests check besides the screen.
using System;
using System.Diagnostics;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    public sealed class LoggedInPhone : IDisposable
    {
        public DeviceProcess Phone { get; } = new DeviceProcess("--log");
        /// <summary>The lobby as it first showed after the log-in.</summary>
        public string FirstLobby { get; }

        public LoggedInPhone()
        {
            Phone.Start();
            Phone.Command("tap Continue");
            Phone.Command("tap allow");
            Until("== LoginActivity ==");
            Phone.Command("tap btnToLogin");
            Phone.Command("type txtLoginUserName player1");
            Phone.Command("type txtLoginPassword Secret#123");
            FirstLobby = Phone.Command("tap btnLogin") + Until("Balance:  2500");
            // the push socket connects after the game server's log-in
            FirstLobby += Until("socket.io: CONNECT");
        }

        /// <summary>Lets the app run until the screen shows <paramref name="text"/> (or the time is up); returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15)
        {
            var clock = Stopwatch.StartNew();
            var all = Phone.Screen();
            while (!all.Contains(text) && clock.Elapsed.TotalSeconds < seconds)
                all += Phone.Command("wait 1");
            return all;
        }

        public void Dispose() => Phone.Dispose();
    }

    [Collection("device")]
    public class LobbyTests : IClassFixture<LoggedInPhone>
    {
        readonly LoggedInPhone fx;
        DeviceProcess Phone => fx.Phone;

        public LobbyTests(LoggedInPhone fx)
        {
            this.fx = fx;
            // every test starts in the cash lobby's Hold'em tables, in table view
            var s = Phone.Screen();
            if (s.Contains("== GameActivity =="))
                s = Phone.Command("tap button_Lobby");
            if (s.Contains("lvCash  ListView"))
                Phone.Command("tap fbView");
            Phone.Command("tap tvCashGameHoldem");
        }

        [Fact]
        public void L1_LogInFillsTheCashLobbyAndEachVariantListsItsTables()
        {
            var s = fx.FirstLobby;
            Assert.Contains("== MainActivity ==", s);
            Assert.Contains("sfs: player1 game.account", s);
            Assert.Contains("txtOuterUserName  TextView  \"player1\"", s);
            Assert.Contains("rest: GET node api/v1/game/tableList", s);
            Assert.Contains("txtRoomName  TextView  \"NL Hold'em 1/2\"", s);
            Assert.Contains("txtTotalRoomPlayer  TextView  \"9/9\"", s);

            s = Phone.Command("tap tvCashGame2");
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 1]", s);
            Assert.Contains("txtRoomName  TextView  \"PL Omaha 2/5\"", s);

            s = Phone.Command("tap txtFreeRollOuter");
            Assert.Contains("txtRoomName  TextView  \"NL Hold'em 50/100\"", s);
            Assert.DoesNotContain("NL Hold'em 1/2", s);
            Phone.Command("tap txtFreeRollOuter");
        }

        [Fact]
        public void L2_FilterBySeatsNeedsOneSeatCountAndTheViewSwitchIsSaved()
        {
            var s = Phone.Command("tap fbFilter");
            Assert.Contains("txt_LobbyFilterInfo  TextView  \"Sort & Filter\"", s);
            foreach (var seats in new[] { 2, 4, 6, 8, 9 })
                Phone.Command("tap chk" + seats + "Max");
            s = Phone.Command("tap btnApply");
            Assert.Contains("txtLobbyFilterErrorText  TextView", s);
            Phone.Command("tap chk9Max");
            s = Phone.Command("tap btnApply");
            Assert.DoesNotContain("btnApply", s);
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 1]", s);
            Assert.Contains("txtRoomName  TextView  \"NL Hold'em 5/10\"", s);

            Phone.Command("tap fbFilter");
            foreach (var seats in new[] { 2, 4, 6, 8 })
                Phone.Command("tap chk" + seats + "Max");
            s = Phone.Command("tap btnApply");
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 4]", s);

            s = Phone.Command("tap fbView");
            Assert.Contains("sfs: player1 game.userPreferencesJSON {\"isConfigView\":true}", s);
            Assert.Contains("lvCash  ListView  [rows: 3]", s);
            Assert.Contains("btnPlay  TextView  \"Play\"", s);
            s = Phone.Command("tap fbView");
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 4]", s);
        }

        [Fact]
        public void L3_AStakeShowsItsTablesAndPlayOpensTheTable()
        {
            Phone.Command("tap fbView");
            var s = Phone.Command("item lvCash 0");
            Assert.Contains("sfs: player1 game.rowclickdata {\"gameConfigId\":101}", s);
            Assert.Contains("tvTableNumber  TextView  \"NL Hold'em 1/2\"", s);
            Assert.Contains("btnWatch  TextView  \"play\"", s);
            s = Phone.Command("tap btnWatch");
            s += fx.Until("== GameActivity ==");
            Assert.Contains("== GameActivity ==", s);
            Assert.Contains("sfs: player1 game.clientready", s);
        }

        [Fact]
        public void R1_TheLimitsPageOpensFromSettingsAndAServerLimitNoticeShowsTheLimit()
        {
            Phone.Command("tap txtSettings");
            var s = Phone.Command("tap tvResponsibleGaming");
            Assert.Contains("webview_responsible_gaming  WebView  [url: https://www.cardroom.example/responsibleGaming?token=", s);
            Assert.Contains("&platform=monopoker-cash&", s);
            s = Phone.Command("tap imgResponsibleGamingClose");
            Assert.DoesNotContain("webview_responsible_gaming", s);

            s = Phone.Command("push sfs respgame {\"respGamingSetting\":\"10/20\",\"vt\":\"05-03-2031 10:30:00\",\"cTab\":\"bl\"}");
            Assert.Contains("You have imposed a table limit of 10/20 on Ring game play.", s);
            Assert.Contains("You can change your settings after", s);
            Assert.Contains("05-03-2031 10:30:00", s);
            Phone.Command("tap btnProceedToSitPopUp");
        }

        [Fact]
        public void R2_ContactUsListsTheSupportAddressesAndOpensTheLegalPages()
        {
            var s = Phone.Command("tap txtContactUs");
            Assert.Contains("txvEmailEquery  TextView  \"info@company.example\"", s);
            Assert.Contains("txvCall  TextView  \"1800-000-0000\"", s);
            s = Phone.Command("tap txvTerms");
            Assert.Contains("left the app: Intent { act=android.intent.action.VIEW dat=https://www.cardroom.example/terms-of-use }", s);
            s = Phone.Command("tap txvPrivacy");
            Assert.Contains("dat=https://www.cardroom.example/privacy-policy", s);
        }

        [Fact]
        public void N3_AnAdminMessageFromThePushSocketShowsInTheLobby()
        {
            var s = Phone.Command("push socket adminmessage {\"showLobby\":true,\"adminMsg\":\"Server maintenance at 18:00\",\"act_nam\":\"\",\"act_val\":\"\"}");
            s += fx.Until("lblAdminMsg");
            Assert.Contains("lblAdminMsg  TextView  \"Server maintenance at 18:00\"", s);
            s = Phone.Command("tap imgClose");
            Assert.DoesNotContain("lblAdminMsg", s);
        }
    }
}
