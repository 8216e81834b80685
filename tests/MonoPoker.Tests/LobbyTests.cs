// The lobby's jobs, through the app's own code on the device stand-in: one device logs in
// once (splash → login → MainActivity, SmartFox log-in by session token) and each test goes from the
// cash lobby as a person would. With --log the screen carries the requests the servers got
// ("** sfs: USER COMMAND {…}", "** rest: …"), which is what the tests check besides the screen.
using System;
using System.Diagnostics;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    [Collection("device")]
    public partial class LobbyTests : IClassFixture<LoggedInPhone>
    {
        readonly LoggedInPhone fx;
        DeviceProcess Phone => fx.Phone;

        public LobbyTests(LoggedInPhone fx)
        {
            this.fx = fx;
            // every test starts in the cash lobby's Hold'em tables, in table view
            var s = Phone.Command("screen");
            // The fixture and its device are shared by the whole class, so a test starts wherever
            // the one before it left off, which may be a table.
            if (s.Contains("== GameActivity =="))
                s = Phone.Command("tap button_Lobby");
            s = Phone.Command("tap tvCashGameHoldem");
            // the private-table panel hides the view switch; the CASH header (opened, not folded) shows it again
            for (int i = 0; i < 2 && !s.Contains("fbView  FloatingActionButton"); i++)
                s = Phone.Command("tap txtCashOuter");
            // The stake view is saved for the player on the server, so it outlasts the test that
            // picked it and has to be switched back here.
            if (s.Contains("lvCash  ListView"))
                Phone.Command("tap fbView");
        }

        /// <summary>Asserts the server got <paramref name="line"/>; its log line may come with a later screen.</summary>
        void Sent(ref string s, string line)
        {
            // The ref lets the later screen text join the caller's string, so the asserts after
            // this call see it too.
            if (!s.Contains(line))
                s += fx.Until(line, 5);
            Assert.Contains(line, s);
        }

        [Fact]
        public void L1_LogInFillsTheCashLobbyAndEachVariantListsItsTables()
        {
            // This is the screen from the fixture's single log-in, not the current one.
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
            // The play-chip section replaces the cash list, so a cash stake must be gone.
            Assert.DoesNotContain("NL Hold'em 1/2", s);
            // Folds the play-chip section again so the next constructor finds the cash lobby.
            Phone.Command("tap txtFreeRollOuter");
        }

        [Fact]
        public void L2_FilterBySeatsNeedsOneSeatCountAndTheViewSwitchIsSaved()
        {
            var s = Phone.Command("tap fbFilter");
            Assert.Contains("txt_LobbyFilterInfo  TextView  \"Sort & Filter\"", s);
            // All five seat counts start checked, so tapping each one clears them all.
            foreach (var seats in new[] { 2, 4, 6, 8, 9 })
                Phone.Command("tap chk" + seats + "Max");
            s = Phone.Command("tap btnApply");
            Assert.Contains("txtLobbyFilterErrorText  TextView", s);
            // Checking one count again is enough for Apply to pass, and only one table has 9
            // seats.
            Phone.Command("tap chk9Max");
            s = Phone.Command("tap btnApply");
            Assert.DoesNotContain("btnApply", s);
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 1]", s);
            Assert.Contains("txtRoomName  TextView  \"NL Hold'em 5/10\"", s);

            Phone.Command("tap fbFilter");
            // Checks the other counts again so the tests after this one see all four tables.
            foreach (var seats in new[] { 2, 4, 6, 8 })
                Phone.Command("tap chk" + seats + "Max");
            s = Phone.Command("tap btnApply");
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 4]", s);

            s = Phone.Command("tap fbView");
            // This saved preference is why the constructor has to check for the stake view.
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"isConfigView\":true");
            // The four tables fall into three stakes, so the stake view shows one row fewer than
            // the table view.
            Assert.Contains("lvCash  ListView  [rows: 3]", s);
            Assert.Contains("btnPlay  TextView  \"Play\"", s);
            // Switching back leaves table view as the saved preference for the tests after this
            // one.
            s = Phone.Command("tap fbView");
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 4]", s);
        }

        [Fact]
        public void L3_AStakeShowsItsTablesAndPlayOpensTheTable()
        {
            // The constructor leaves table view, and this test needs the stake view.
            Phone.Command("tap fbView");
            fx.Until("lvCash  ListView", 5);
            var s = Phone.Command("item lvCash 0");
            Sent(ref s, "sfs: player1 game.rowclickdata {\"gameConfigId\":101");
            Assert.Contains("tvTableNumber  TextView  \"NL Hold'em 1/2\"", s);
            Assert.Contains("btnWatch  TextView  \"play\"", s);
            s = Phone.Command("tap btnWatch");
            s += fx.Until("== GameActivity ==");
            Assert.Contains("== GameActivity ==", s);
            Sent(ref s, "sfs: player1 game.clientready");
        }

        [Fact]
        public void L4_APlayChipTableTakesMySeatFromMyPlayChips()
        {
            // PL Omaha 50/100 plays for play chips: its buy-in (4000 to 10,000) is more than my real balance
            Phone.Command("tap txtFreeRollOuter");
            // The play-chip list can show after the tap's screen, so both are joined.
            var s = Phone.Command("tap tvFreeRollGame2") + fx.Until("PL Omaha 50/100", 5);
            Phone.Command("item lvCashFreerollRooms 0");
            // Taking a seat waits longer than the other steps.
            fx.Until("rlSitHere", 10);
            s = Phone.Command("tap rlSitHere") + fx.Until("btnBuyOK", 5);
            Assert.Contains("sfs: player1 game.account {\"chipType\":\"dummy\"", s);
            // The buy-in offered is the top of the 4000 to 10,000 range.
            Assert.Contains("txtCashAmount  TextView  \"10,000\"", s);
            s = Phone.Command("tap btnBuyOK") + fx.Until("txtUser  TextView  \"player1\"");
            Assert.Contains("txtUser  TextView  \"player1\"", s);
            Assert.Contains("txtCurrentMoney  TextView  \"7000\"", s);
            // Leaves the table and folds the play-chip section so the lobby is back where the
            // constructor expects it.
            Phone.Command("tap button_Menu");
            Phone.Command("tap hdCgExitTable");
            Phone.Command("tap imgCloseRoom");
            fx.Until("== MainActivity ==", 5);
            Phone.Command("tap txtFreeRollOuter");
        }

        [Fact]
        public void L5_SortingByBuyInOrdersTheTablesByTheirBuyIn()
        {
            // Hold'em's buy-ins: 10/20 from 800, 5/10 from 400, 1/2 from 80; highest first when descending
            Phone.Command("tap fbFilter");
            Phone.Command("tap radioButton_SortByBuyIn");
            Phone.Command("tap chkDes_cash");
            var s = Phone.Command("tap btnApply");
            Assert.Contains("lvCashFreerollRooms  ListView  [rows: 4]", s);
            int high = s.IndexOf("txtRoomName  TextView  \"NL Hold'em 10/20\""), mid = s.IndexOf("txtRoomName  TextView  \"NL Hold'em 5/10\""), low = s.IndexOf("txtRoomName  TextView  \"NL Hold'em 1/2\"");
            // Rows are dumped top to bottom, so text offsets give their order. A missing row gives
            // -1 and breaks the chain. The screen is the failure message.
            Assert.True(high >= 0 && high < mid && mid < low, s);

            // back to the default sort (blinds, ascending) for the tests after this one
            Phone.Command("tap fbFilter");
            Phone.Command("tap radioButton_SortByBlinds");
            s = Phone.Command("tap btnApply");
            Assert.True(s.IndexOf("\"NL Hold'em 1/2\"") < s.IndexOf("\"NL Hold'em 10/20\""), s);
        }

        /// <summary>Creates a private table (after a look at another variant's stakes) with 6 seats picked (the offered stake; Omaha's 2/5 if <paramref name="omaha"/>) and returns the lobby's private-table list after it.</summary>
        string CreatePrivateTable(bool omaha = false)
        {
            Phone.Command("tap txtPrivateTable");
            var s = Phone.Command("tap imgAlertButtonCreate");
            // The create request goes out before the form opens.
            Sent(ref s, "sfs: player1 bdy.createNew");
            // The form opens on Hold'em's smallest size, 2 seats, so its stake 10/20 shows first.
            s += fx.Until("item  TextView  \"10/20\"", 5);
            Assert.Contains("ctoBtn  AppCompatButton", s);
            // P2: the variant picked sets the stakes offered (OMAHA: 2/5), and so does going back to the first (HOLDEM: 10/20)
            s = Phone.Command("item spinnerGameVariant 1");
            Assert.Contains("item  TextView  \"2/5\"", s);
            Assert.Contains("buyInTV  AppCompatTextView  \"200/500\"", s);
            s = Phone.Command("item spinnerGameVariant 0");
            Assert.Contains("buyInTV  AppCompatTextView  \"800/2000\"", s);
            // Hold'em comes with 2 (10/20), 6 (1/2) and 9 seats: the smallest is offered first, the picked size offers its stake
            s = Phone.Command("tap size6RB");
            Assert.Matches("spinnerBlinds  Spinner  \\[rows: 1, selected: 0\\]\n\\s+item  TextView  \"1/2\"", s);
            // The variant changes only after the seat count is picked, so the stake checked above
            // stays Hold'em's and the table is created as Omaha.
            if (omaha)
                Phone.Command("item spinnerGameVariant 1");
            s = Phone.Command("tap ctoBtn") + fx.Until("Table created successfully.", 5);
            Assert.Contains("\"Table created successfully.\"", s);
            Sent(ref s, "sfs: player1 bdy.createNew {\"_id\":\"pt" + (omaha ? "104" : "101") + "\"");
            // Opens the list again so it shows the new table.
            return Phone.Command("tap txtPrivateTable") + fx.Until("privateTableListView", 5);
        }

        /// <summary>The lobby's list of my private tables, after creating one if there is none.</summary>
        string MyPrivateTables()
        {
            var s = Phone.Command("tap txtPrivateTable") + fx.Until("privateTableListView  ListView", 3);
            // If the list doesn't show within the wait, there are taken to be no private tables,
            // and one is created.
            return s.Contains("privateTableListView  ListView") ? s : CreatePrivateTable();
        }

        [Fact]
        public void P1_MyPrivateTablesAreListedAndOneOpensFromItsRow()
        {
            var s = MyPrivateTables();
            Assert.Contains("txtTableNamePrivateTable  TextView  \"Owner: me\"", s);
            Assert.Contains("txtBlindsPrivateTable  TextView  \"Blinds: ", s);
            s = Phone.Command("item privateTableListView 0") + fx.Until("txtJoinPrivateTable", 5);
            Sent(ref s, "sfs: player1 game.rowclickdata {\"gameConfigId\":8000");
            s = Phone.Command("tap txtJoinPrivateTable");
            s += fx.Until("== GameActivity ==");
            Assert.Contains("== GameActivity ==", s);
            Sent(ref s, "sfs: player1 game.clientready");
        }

        [Fact]
        public void P2_P3_APrivateTablesPinIsSharedAndJoiningByPinNamesTheOwnerOrAnUnknownPin()
        {
            MyPrivateTables();
            var s = Phone.Command("item privateTableListView 0") + fx.Until("txtPinPrivateTable", 5);
            // An absent PIN gives an empty group, and the next assert catches that.
            var pin = System.Text.RegularExpressions.Regex.Match(s, "txtPinPrivateTable  TextView  \"(\\d{6})\"").Groups[1].Value;
            Assert.NotEqual("", pin);
            s = Phone.Command("tap txtSharePrivateTable");
            // The tap's own screen already holds the chooser line, so going back first loses
            // nothing.
            Phone.Command("back");
            Assert.Contains("-- left the app: Intent { act=android.intent.action.CHOOSER", s);
            Phone.Command("tap imgSharePopUpClosePrivateTable");

            // With no PIN typed, joining only prompts for one.
            s = Phone.Command("tap imgAlertButtonJoin");
            Assert.Contains("alertMessage  TextView  \"Please enter PIN number.\"", s);
            Phone.Command("tap btnAlertOkSecond");
            Phone.Command("type txtPrivateTablePin " + pin);
            s = Phone.Command("tap imgAlertButtonJoin");
            Sent(ref s, "sfs: player1 bdy.join {\"pnr\":\"" + pin + "\"");
            Assert.Contains("You are the owner of this table. Table is already available for you to play.", s);
            Phone.Command("tap btnAlertOkSecond");
            // Six digits, like a real PIN, but no table has it.
            Phone.Command("type txtPrivateTablePin 000000");
            s = Phone.Command("tap imgAlertButtonJoin");
            Assert.Contains("alertMessage  TextView  \"This table does not exist.\"", s);
            Phone.Command("tap btnAlertOkSecond");
        }

        [Fact]
        public void P2_APlayerCreatesPrivateTablesUpToThreeAndNoMore()
        {
            var s = Phone.Command("tap txtPrivateTable") + fx.Until("LLPleaseWaitLobbyPrivateTable", 2);
            // Creates only as many tables as are missing, because earlier tests may already have
            // made one through MyPrivateTables.
            for (int i = 0; i < 3 && !s.Contains("privateTableListView  ListView  [rows: 3]"); i++)
                s = CreatePrivateTable(omaha: true);
            Assert.Contains("privateTableListView  ListView  [rows: 3]", s);
            Assert.Contains("txtGameTypePrivateTable  TextView  \"PL Omaha\"", s);
            s = Phone.Command("tap imgAlertButtonCreate");
            Assert.Contains("alertMessage  TextView  \"You already have created maximum number of allowed tables.\"", s);
            // At the limit the create form never opens.
            Assert.DoesNotContain("ctoBtn", s);
            Phone.Command("tap btnAlertOkSecond");
        }

        [Fact]
        public void R1_TheLimitsPageOpensFromSettingsAndAServerLimitNoticeShowsTheLimit()
        {
            Phone.Command("tap txtSettings");
            fx.Until("tvResponsibleGaming", 5);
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
            // the device's mail app takes the support address
            s = Phone.Command("tap txvEmailEquery");
            Assert.Contains("left the app: Intent { act=android.intent.action.VIEW dat=mailto:info@company.example?subject=ISSUE", s);
            Phone.Command("back");
            s = Phone.Command("tap txvTerms");
            Assert.Contains("left the app: Intent { act=android.intent.action.VIEW dat=https://www.cardroom.example/terms-of-use }", s);
            Phone.Command("back");
            s = Phone.Command("tap txvPrivacy");
            Assert.Contains("dat=https://www.cardroom.example/privacy-policy", s);
            Phone.Command("back");
        }

        [Fact]
        public void N3_AnAdminMessageFromThePushSocketShowsInTheLobby()
        {
            var s = Phone.Command("push socket adminmessage {\"showLobby\":true,\"adminMsg\":\"Server maintenance at 18:00\",\"act_nam\":\"\",\"act_val\":\"\"}");
            // The notice may come with a later screen than the push.
            s += fx.Until("lblAdminMsg");
            Assert.Contains("lblAdminMsg  TextView  \"Server maintenance at 18:00\"", s);
            s = Phone.Command("tap imgClose");
            Assert.DoesNotContain("lblAdminMsg", s);
        }
    }
}
