// The tournaments' jobs, through the app's own code on the device stand-in: one device
// logs in once (LoggedInPhone, as the lobby's tests) and each test starts from the TOURNAMENTS tab.
// The stand-in's tournaments: Daily Guaranteed (9001, featured, 100+10, starts in 2 h), Freeroll
// Hour (9002), Satellite Step 1 (9003) and Bounty Builder (9004, started 10 min ago, 60 min of late
// registration). The screen carries the requests the game server got ("** sfs: USER COMMAND {…}").
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceHost;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace MonoPoker.Tests
{
    /// <summary>Runs a class's tests in the order of their names (the tournament's jobs build on each other: T3 seats player1 at the running tournament that T6 deals at).</summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
            => testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }

    [Collection("device")]
    [TestCaseOrderer("MonoPoker.Tests.ByName", "MonoPoker.Tests")]
    public class TournamentTests : IClassFixture<LoggedInPhone>
    {
        readonly LoggedInPhone fx;
        DeviceProcess Phone => fx.Phone;

        public TournamentTests(LoggedInPhone fx)
        {
            this.fx = fx;
            // every test starts on the tournaments tab (All), with no tournament lobby or alert open
            var s = Phone.Screen();
            if (s.Contains("== GameActivity =="))
                s = Phone.Command("tap button_Lobby");
            if (s.Contains("btnAlertOkSecond"))
                s = Phone.Command("tap btnAlertOkSecond");
            if (s.Contains("txtMTTPopUpTourneyItemDetails"))
                s = Phone.Command("tap btnClose");
            if (!s.Contains("lvTourneyRooms"))
                Phone.Command("tap txtTourneyOuter");
            Phone.Command("tap tvTourney");
        }

        static string Row(string name, string state) => "txtTourneyRoomName  TextView  \"" + name + "\"\n    txtTourneyState  TextView  \"" + state + "\"";

        [Fact]
        public void T1_TheTournamentsTabListsEachCategoryWithItsState()
        {
            var s = Phone.Screen().Replace("\r", "");
            Assert.Contains("lvTourneyRooms  ListView  [rows: 4]", s);
            Assert.Contains("tvTourneyFeatured  TextView  \"Daily Guaranteed\"", s);
            Assert.Contains(Row("Daily Guaranteed", "Register"), s);
            Assert.Contains(Row("Satellite Step 1", "Register"), s);
            // started 10 minutes ago with an hour of late registration (Playing once the late-registration test joined it)
            Assert.Matches("Bounty Builder\"\n    txtTourneyState  TextView  \"(Late Reg\\.|Playing)\"", s);
            Assert.Contains("txtTourneyEntryFee  TextView  \"Buy In: 100+10\"", s);

            s = Phone.Command("tap tvTourneyFreeroll");
            Assert.Contains("lvTourneyRooms  ListView  [rows: 1]", s);
            Assert.Contains("txtTourneyRoomName  TextView  \"Freeroll Hour\"", s);
            s = Phone.Command("tap tvTourneySatellite");
            Assert.Contains("lvTourneyRooms  ListView  [rows: 1]", s);
            Assert.Contains("txtTourneyRoomName  TextView  \"Satellite Step 1\"", s);
        }

        [Fact]
        public void T2_ATournamentOpensItsLobbyWithItsDetailsAndCloseLeavesIt()
        {
            var s = Phone.Command("item lvTourneyRooms 0") + fx.Until("txtRegisterNow");
            Assert.Contains("sfs: player1 game.joinRoom {\"Id\":9001", s);
            Assert.Contains("sfs: player1 mtt.clientready", s);
            Assert.Contains("txtMTTPopUpTourneyItemDetails  TextView  \"Daily Guaranteed\"", s);
            Assert.Contains("txtMTTPopUpEntryFeeValue  TextView  \"₹ 110 (Registration)\"", s);
            Assert.Contains("txtMTTPopUpLateRegistration  TextView  \"Allowed for 60 Minutes\"", s);
            Assert.Contains("txtMTTPopUpTourneyStartingStack  TextView  \"10000 Chips\"", s);
            Assert.Contains("txtRegisterNow  TextView  \"REGISTER\"", s);

            s = Phone.Command("tap btnClose");
            Assert.Contains("sfs: player1 game.leaveRoomReq {\"roomName\":\"MTTLobby#9001\"", s);
            Assert.DoesNotContain("txtMTTPopUpTourneyItemDetails", s);
        }

        [Fact]
        public void T2_ARunningTournamentsLobbyShowsItsPrizesAndRanking()
        {
            // Bounty Builder: 5000 guaranteed, player2's entry (player1 registers late in T3)
            Phone.Command("item lvTourneyRooms 3");
            fx.Until("txtRegisterNow");
            var s = Phone.Command("tap txtMTTPopUpPrizeStructure") + fx.Until("TextView  \"1st\"");
            Assert.Contains("sfs: player1 mtt.prizes {\"stIndex\":1", s);
            Assert.Contains("txtPrizePool  TextView  \"₹ 5000", s);
            Assert.Contains("txtPlacesPaid  TextView  \"1\"", s);
            Assert.Contains("txtPrizeStuctureBountyCount  TextView  \"25\"", s);
            s = Phone.Command("tap txtMTTPopUpCurrentRanking") + fx.Until("tvPlayerName");
            Assert.Contains("sfs: player1 mtt.myRank", s);
            Assert.Contains("sfs: player1 mtt.rankListPerPage {\"pageNo\":1", s);
            Assert.Contains("tvPlayerChips  TextView  \"10000\"\n        tvPlayerName  TextView  \"player2\"", s.Replace("\r", ""));
            Assert.Contains("txtPlayerRank  TextView  \"1\"", s);
        }

        [Fact]
        public void T3_RegisterNeedsAnEntryOptionTakesTheBuyInAndUnregisterGivesItBack()
        {
            Phone.Command("item lvTourneyRooms 0");
            fx.Until("txtRegisterNow");
            // the details tab opened again after another tab: one tap on REGISTER still asks once
            Phone.Command("tap txtMTTPopUpPrizeStructure");
            Phone.Command("tap txtMTTPopUpTourneyDetails");
            var s = Phone.Command("tap txtRegisterNow") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 mtt.entryChipValidations", s);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(s, "sfs: player1 mtt\\.entryChipValidations"));
            // 2500 less the 55 + 25 (bounty) the late registration took
            Assert.Contains("txtAvailableChipsValue  TextView  \"2420\"", s);
            s = Phone.Command("tap btnEntryRegisterNow");
            Assert.Contains("alertMessage  TextView  \"Please select a checkbox\"", s);
            Phone.Command("tap btnAlertOkSecond");

            Phone.Command("tap CheckBox");
            s = Phone.Command("tap btnEntryRegisterNow");
            Assert.Contains("sfs: player1 mtt.reg {\"reg\":true,\"type\":\"real\",\"amt\":110,\"initAmt\":100", s);
            Assert.Contains("alertMessage  TextView  \"You have successfully registered for Daily Guaranteed.\"", s);
            Assert.Contains("txtRegisterNow  TextView  \"UNREGISTER\"", s);
            Assert.Contains("txtMTTPopUpRegisteredPlayersOnRegistering  TextView  \"1 of Max 900\"", s);
            s = Phone.Command("tap btnAlertOkSecond");
            Assert.Contains(Row("Daily Guaranteed", "Joined"), s.Replace("\r", ""));
            s = Phone.Command("tap txtMTTPopUpPlayerRegistered") + fx.Until("TextView  \"player1\"");
            Assert.Contains("sfs: player1 mtt.rankListPerPage {\"pageNo\":1", s);
            Assert.Contains("TextView  \"1\"\n        TextView  \"player1\"", s.Replace("\r", ""));

            s = Phone.Command("tap txtRegisterNow");
            Assert.Contains("alertMessage  TextView  \"Are you sure you want to unregister?\"", s);
            s = Phone.Command("tap btnAlertYes");
            Assert.Contains("sfs: player1 mtt.reg {\"reg\":false", s);
            Assert.Contains("alertMessage  TextView  \"You have been unregistered from Daily Guaranteed.\"", s);
            Assert.Contains("txtRegisterNow  TextView  \"REGISTER\"", s);
            Phone.Command("tap btnAlertOkSecond");
            s = Phone.Command("tap txtRegisterNow");
            Assert.Contains("txtAvailableChipsValue  TextView  \"2420\"", s);
            Phone.Command("tap TxtClose_l");
        }

        [Fact]
        public void T3_LateRegistrationRunsAfterTheStart()
        {
            // player1 watches the running table first, then registers late from the lobby
            ToTheBountyBuilderTable();
            Phone.Command("tap button_Lobby");
            Phone.Command("tap txtTourneyOuter");
            Phone.Command("tap tvTourney");
            Phone.Command("item lvTourneyRooms 3");
            var s = fx.Until("txtRegisterNow");
            Assert.Contains("txtRegisterNow  TextView  \"LATE REGISTRATION\"", s);
            Assert.Contains("txtMTTPopUpEntryFeeValue  TextView  \"₹ 55 (Registration) + 25 (Bounty)\"", s);
            s = Phone.Command("tap txtRegisterNow");
            Assert.Contains("txtAvailableChipsValue  TextView  \"2500\"", s);
            Phone.Command("tap CheckBox");
            s = Phone.Command("tap btnEntryRegisterNow");
            Assert.Contains("sfs: player1 mtt.lateReg {\"reg\":true,\"type\":\"real\",\"amt\":55", s);
            Assert.Contains("alertMessage  TextView  \"You have successfully registered for Bounty Builder.\"", s);
            Assert.Contains("txtRegisterNow  TextView  \"JOIN YOUR TABLE\"", s);
            // the entry and its bounty are taken, and the header hears of it
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2420\"", s);
            // the table player1 watched shows them seated
            Phone.Command("tap btnAlertOkSecond");
            s = Phone.Command("tap txtRegisterNow") + fx.Until("txtUser  TextView  \"player1\"");
            Assert.Contains("== GameActivity ==", s);
            Assert.Contains("txtUser  TextView  \"player1\"", s);
        }

        [Fact]
        public void T3_OnceRegisteredTheLobbyOpensOnItsSummaryAndTheRankingStays()
        {
            // T2's Summary, which only a registered player sees (T3's late registration made player1 one)
            var s = Phone.Command("item lvTourneyRooms 3") + fx.Until("txtMTTPopUpAverageAmount");
            Assert.Contains("sfs: player1 mtt.chipDetails", s);
            Assert.Contains("txtMTTPopUpLargestAmount  TextView  \"10000\"", s);
            Assert.Contains("txtMTTPopUpMyRank  TextView  \"1\"", s);
            Assert.Matches("txtMTTPopUpCurrentBlindLevel  TextView  \"[0-9]+/[0-9]+, Ante - [0-9]+\"", s);
            s = Phone.Command("tap txtMTTPopUpCurrentRanking") + Phone.Command("wait 1");
            Assert.Contains("txtMyRank  TextView  \"MY RANK : 1/2\"", s);
            Assert.DoesNotContain("txtMTTPopUpAverageAmount", Phone.Screen());
            Phone.Command("tap btnClose");
        }

        [Fact]
        public void T3_TheLobbyOffersAReEntryThatTakesTheEntryOnce()
        {
            // the server offers player1 a re-entry in the lobby: RE-ENTER takes the entry and its bounty
            Phone.Command("item lvTourneyRooms 3");
            fx.Until("txtRegisterNow");
            var s = Phone.Command("push sfs ReEnterButton {\"roomName\":\"MTTLobby#9004\",\"showReEnterButton\":true}");
            Assert.Contains("txtRegisterNow  TextView  \"RE-ENTER\"", s);
            Phone.Command("tap txtRegisterNow");
            Phone.Command("tap CheckBox");
            s = Phone.Command("tap btnEntryRegisterNow") + fx.Until("Balance:  2340");
            Assert.Contains("sfs: player1 mtt.reEnter {\"type\":\"real\",\"amt\":55", s);
            Assert.Contains("alertMessage  TextView  \"You have re-entered Bounty Builder.\"", s);
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2340\"", s);
            Phone.Command("tap btnAlertOkSecond");

            // one re-entry each: the table's offer is refused
            Phone.Command("tap txtMTTPopUpGameRoomList");
            Phone.Command("tap btnPlayWatch");
            fx.Until("txtTableName1  TextView  \"MTT#9004..\"");
            s = Phone.Command("push sfs reEnterChip {\"roomName\":\"MTT#9004-1\",\"ReEntryChipInfo\":\"{\\\"entryChipInfo\\\":{\\\"entryChips\\\":[{\\\"type\\\":\\\"real\\\",\\\"amt\\\":55,\\\"initAmt\\\":50}]},\\\"bountyAmt\\\":25,\\\"numReEntryLeft\\\":1,\\\"countDown\\\":30}\",\"realBal\":2340.0}");
            Assert.Contains("btnTourneyRegister  TextView  \"RE-ENTER\"", s);
            Phone.Command("tap CheckBox");
            s = Phone.Command("tap btnTourneyRegister") + fx.Until("errorMsg  TextView  \"You have no re-entries left.\"");
            Assert.Contains("sfs: player1 game.reEnter {\"type\":\"real\",\"amt\":55", s);
            Assert.Contains("errorMsg  TextView  \"You have no re-entries left.\"", s);
        }

        [Fact]
        public void T4_ARunningTournamentsTableOpensFromItsLobby()
        {
            Phone.Command("item lvTourneyRooms 3");
            fx.Until("txtRegisterNow");
            var s = Phone.Command("tap txtMTTPopUpGameRoomList");
            Assert.Contains("txtMTTPopUpGameRoomListTotalTables  TextView  \"Total Tables Running: 1\"", s);
            Assert.Contains("txtTableName  TextView  \"9004-1\"", s);
            // player2 sits there; player1 watches (or plays, once the late-registration test seated them)
            Assert.Matches("btnPlayWatch  TextView  \"(Watch|Play)\"", s);
            s = Phone.Command("tap btnPlayWatch") + fx.Until("== GameActivity ==");
            Assert.Contains("sfs: player1 game.leaveRoomReq {\"roomName\":\"MTTLobby#9004\"", s);
            Assert.Contains("== GameActivity ==", s);
            Assert.Contains("txtTableName1  TextView  \"MTT#9004..\"", s);
        }

        [Fact]
        public void T8_TheSitAndGoTabListsItsTablesAndARowSeatsThePlayer()
        {
            var s = Phone.Command("tap txtSNGouter");
            Assert.Contains("rest: GET node api/v1/game/tableList", s);
            Assert.Contains("txtRoomName  TextView  \"Hold'em Sit & Go 100+10\"", s);
            Assert.Contains("txtBuyIn  TextView  \"Buy-In: 100+10\"", s);
            s = Phone.Command("item lvCashFreerollRooms 0") + fx.Until("== GameActivity ==");
            Assert.Contains("sfs: player1 game.clientready {\"reCon\":false,\"seatMe\":true", s);
            Assert.Contains("sfs: player1 game.account {\"chipType\":\"REAL\",\"roomName\":\"STT#", s);
            Assert.Contains("== GameActivity ==", s);
            // a seat opens the entry form with the sit & go's one entry option; REGISTER seats player1 and takes 100 + 10
            s = Phone.Command("tap rlSitHere");
            Assert.Contains("imgCloseRoom  TextView  \"REGISTER\"", s);
            Phone.Command("tap CheckBox");
            s = Phone.Command("tap imgCloseRoom") + fx.Until("txtUser  TextView  \"player1\"");
            Assert.Contains("sfs: player1 game.takeseat {\"seatid\":1,\"amt\":100,\"chipType\":\"real\"", s);
            Assert.Contains("txtUser  TextView  \"player1\"", s);
            s = Phone.Command("tap button_Lobby") + fx.Until("Balance:  2175");
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2175\"", s);

            // the entry keeps its seat and chips while player1 is logged out, and stays spent: the table shows player1 in seat 1 with 100
            Phone.LogOutAndIn("player1");
            s = fx.Until("Balance:  2175");
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2175\"", s);
            Phone.Command("tap txtSNGouter");
            s = Phone.Command("item lvCashFreerollRooms 0") + fx.Until("txtUser  TextView  \"player1\"");
            Assert.Matches("RLSeatHolder1  RelativeLayout\n(      .*\n)*?      txtUser  TextView  \"player1\"\n      txtCurrentMoney  TextView  \"100\"", s.Replace("\r", ""));
        }

        [Fact]
        public void T8_WithoutTheBalanceASitAndGoSeatIsLetGoWithTheServersWord()
        {
            // the class's last test: player3, who has no balance, logs in on this device
            Phone.LogOutAndIn("player3");
            fx.Until("Balance:  0");
            Phone.Command("tap txtSNGouter");
            Phone.Command("item lvCashFreerollRooms 0");
            fx.Until("== GameActivity ==");
            // player1 keeps seat 1 (the first test's entry); player3 asks for seat 2
            Phone.Command("tap rlSitHere#2");
            Phone.Command("tap CheckBox");
            var s = Phone.Command("tap imgCloseRoom");
            Assert.Contains("textview_Game_NextBlind  TextView  \"You don't have sufficient balance to register.\"", s);
            Assert.DoesNotContain("txtUser  TextView  \"player3\"", s + Phone.Command("wait 1"));

            // the server reports Bounty Builder completed (it stays so, hence last): the MTT button at its table shows no lobby and leaves the lobby room
            Phone.Command("tap button_Lobby");
            Phone.Command("tap txtTourneyOuter");
            Phone.Command("tap tvTourney");
            ToTheBountyBuilderTable();
            Phone.Command("push sfs MTTStatus {\"roomName\":\"MTTLobby#9004\",\"reg\":false,\"status\":\"Completed\"}");
            s = Phone.Command("tap button_MTTDetails") + fx.Until("game.leaveRoomReq {\"roomName\":\"MTTLobby#9004\"", 5);
            Assert.Matches("mtt\\.clientready[\\s\\S]*game\\.leaveRoomReq \\{\"roomName\":\"MTTLobby#9004\"", s);
            Assert.DoesNotContain("txtMTTPopUpTourneyItemDetails", s + Phone.Command("wait 1"));
        }

        /// <summary>From the lobby to the running tournament's table, as in T4 (watching until player1 registers).</summary>
        void ToTheBountyBuilderTable()
        {
            Phone.Command("item lvTourneyRooms 3");
            fx.Until("txtRegisterNow");
            Phone.Command("tap txtMTTPopUpGameRoomList");
            Phone.Command("tap btnPlayWatch");
            fx.Until("txtTableName1  TextView  \"MTT#9004..\"");
        }

        [Fact]
        public void T5_TheRebuyWindowOffersARebuyAndOkSendsIt()
        {
            // player1 sits at Bounty Builder's table since the late registration (T3)
            Phone.Command("item lvTourneyRooms 3");
            fx.Until("txtRegisterNow");
            Phone.Command("tap txtRegisterNow");
            fx.Until("txtTableName1  TextView  \"MTT#9004..\"");
            var s = Phone.Command("push sfs RebuyChipInfo {\"roomName\":\"MTT#9004-1\",\"openPopup\":true,\"RebuyChipInfo\":\"{\\\"rebuyLeft\\\":2,\\\"isAddon\\\":false,\\\"countDown\\\":30,\\\"rebuyChipInfo\\\":{\\\"entryChips\\\":[{\\\"type\\\":\\\"real\\\",\\\"amt\\\":55,\\\"initAmt\\\":50}]},\\\"chipsToBeGranted\\\":10000}\"}");
            Assert.Contains("txtRebuyAmount  TextView  \"₹ 55 Real\"", s);
            Assert.Contains("txtRebuyStack  TextView  \"10000\"", s);
            Assert.Contains("radioBtn1x  RadioButton  [checked]", s);
            // the rebuy window counts down at the table and goes at its end
            Phone.Command("push sfs RebuyTimer {\"roomName\":\"MTT#9004-1\",\"timeLeft\":5,\"isAddon\":false}");
            s = fx.Until("00 : 03");
            Assert.Contains("textview_Game_RebuyTimerLeft  TextView  \"Rebuy time left / 00 : 03\"", s);
            Assert.DoesNotContain("textview_Game_RebuyTimerLeft", Phone.Command("wait 6"));
            s = Phone.Command("tap btnRebuyOK") + fx.Until("txtCurrentMoney  TextView  \"20,000\"");
            Assert.Contains("sfs: player1 game.rebuy {\"isAddon\":false,\"amt\":55,\"type\":\"real\",\"initAmt\":50", s);
            Assert.DoesNotContain("btnRebuyOK", s);
            // the seat gets the new stack
            Assert.Contains("txtUser  TextView  \"player1\"\n      txtCurrentMoney  TextView  \"20,000\"", s.Replace("\r", ""));
            // a window of an hour or more keeps its hours: it counts on and shows them
            Phone.Command("push sfs RebuyTimer {\"roomName\":\"MTT#9004-1\",\"timeLeft\":3600,\"isAddon\":false}");
            Assert.Contains("textview_Game_RebuyTimerLeft  TextView  \"Rebuy time left / 59 : 5", fx.Until("59 : 5"));
            Phone.Command("push sfs RebuyTimer {\"roomName\":\"MTT#9004-1\",\"timeLeft\":3725,\"isAddon\":false}");
            Assert.Contains("textview_Game_RebuyTimerLeft  TextView  \"Rebuy time left / 01 : 02 : 0", fx.Until("01 : 02 : 0"));
            Phone.Command("push sfs RebuyTimer {\"roomName\":\"MTT#9004-1\",\"timeLeft\":0,\"isAddon\":false}");
            Assert.DoesNotContain("textview_Game_RebuyTimerLeft", Phone.Command("wait 1"));
            // a rebuy the balance can't pay is refused at the table
            Phone.Command("push sfs RebuyChipInfo {\"roomName\":\"MTT#9004-1\",\"openPopup\":true,\"RebuyChipInfo\":\"{\\\"rebuyLeft\\\":1,\\\"isAddon\\\":false,\\\"countDown\\\":30,\\\"rebuyChipInfo\\\":{\\\"entryChips\\\":[{\\\"type\\\":\\\"real\\\",\\\"amt\\\":5000,\\\"initAmt\\\":5000}]},\\\"chipsToBeGranted\\\":10000}\"}");
            s = Phone.Command("tap btnRebuyOK") + fx.Until("errorMsg  TextView  \"You don't have sufficient balance.\"");
            Assert.Contains("errorMsg  TextView  \"You don't have sufficient balance.\"", s);

            // the entry keeps its seat and stack while player1 is logged out: the Summary, the Ranking and the table show it
            Phone.Command("tap button_Lobby");
            Phone.LogOutAndIn("player1");
            fx.Until("Balance:  2285");
            Phone.Command("tap txtTourneyOuter");
            Phone.Command("tap tvTourney");
            s = Phone.Command("item lvTourneyRooms 3") + fx.Until("txtMTTPopUpLargestAmount");
            Assert.Contains("txtMTTPopUpLargestAmount  TextView  \"20000\"", s);
            s = Phone.Command("tap txtMTTPopUpCurrentRanking") + fx.Until("tvPlayerName");
            Assert.Contains("tvPlayerChips  TextView  \"20000\"\n        tvPlayerName  TextView  \"player1\"", s.Replace("\r", ""));
            s = Phone.Command("tap txtRegisterNow") + fx.Until("txtUser  TextView  \"player1\"");
            Assert.Contains("txtUser  TextView  \"player1\"\n      txtCurrentMoney  TextView  \"20,000\"", s.Replace("\r", ""));
        }

        [Fact]
        public void T6_ASeatedPlayerAcceptsTheDealAtTheTable()
        {
            // player1 sits at Bounty Builder's table since the late registration (T3)
            Phone.Command("item lvTourneyRooms 3");
            var s = fx.Until("txtRegisterNow");
            Assert.Contains("txtRegisterNow  TextView  \"JOIN YOUR TABLE\"", s);
            Phone.Command("tap txtRegisterNow");
            fx.Until("txtTableName1  TextView  \"MTT#9004..\"");
            // the server offers the deal: 5000 split between player1 (1001) and player2 (1002)
            s = Phone.Command("push sfs dealInfo {\"roomName\":\"MTT#9004-1\",\"dealInfo\":\"{\\\"playerStatusMap\\\":{\\\"1001\\\":0,\\\"1002\\\":0},\\\"playerPrizeMap\\\":{\\\"1001\\\":3000,\\\"1002\\\":2000},\\\"totalPrize\\\":5000,\\\"timeLeft\\\":30,\\\"dealStatus\\\":0,\\\"acceptedCount\\\":0}\"}");
            Assert.Contains("txtChipAmount  TextView  \"5000\"", s);
            Assert.Contains("txtFooterSuggestion  TextView  \"0/2 players have accepted the deal\"", s);
            s = Phone.Command("tap btnAccept1");
            Assert.Contains("sfs: player1 game.dealAction {\"isSwitch\":false,\"switchOn\":false,\"isAction\":true,\"accepted\":true", s);
            Assert.Contains("txtFooterSuggestion  TextView  \"1/2 players have accepted the deal\"", s);

            // player2 asks for a deal: the switch shows; player1 turns it on and the table hears the switch status
            s = Phone.Command("push sfs DealSwitchStatus {\"roomName\":\"MTT#9004-1\",\"total\":2,\"requestedPlayers\":[1002],\"dealSuccess\":false}");
            Assert.Contains("DealMakingSwitch  LinearLayout", s);
            Assert.Contains("imgSwitchOff  ImageView", s);
            s = Phone.Command("tap DealMakingSwitch") + fx.Until("imgSwitchOn  ImageView");
            Assert.Contains("sfs: player1 game.dealAction {\"isSwitch\":true,\"switchOn\":true,\"isAction\":false", s);
            Assert.Contains("imgSwitchOn  ImageView", s);
            // the game's timer ends the offer: the popup goes and its countdown stops (it would close a later break's popup)
            Assert.DoesNotContain("txtChipAmount", Phone.Command("push sfs timer {\"roomName\":\"MTT#9004-1\"}"));
        }

        [Fact]
        public void T7_ABreakCountsDownThePrizePopupAsksForAValidPanAndAnSngLossIsShown()
        {
            ToTheBountyBuilderTable();
            // a break of an hour (3602 s less the app's 2) counts on; its digits show minutes and seconds
            Phone.Command("push sfs breakTimer {\"roomName\":\"MTT#9004-1\",\"breakTimeLeft\":3602}");
            Assert.Contains("cartTimer1  TextView  \"9\"", fx.Until("cartTimer1  TextView  \"9\""));
            // a break of 6 s (the app takes 2 off): its popup counts down and goes at zero
            // (each value shows for one second: the screen is read four times a second so none is missed)
            var s = Phone.Command("push sfs breakTimer {\"roomName\":\"MTT#9004-1\",\"breakTimeLeft\":6}");
            for (int i = 0; i < 40 && !s.Contains("cartTimer4  TextView  \"1\""); i++)
                s += Phone.Command("wait 0.25");
            Assert.Contains("cartTimer4  TextView  \"1\"", s);
            Assert.DoesNotContain("cartTimer4", Phone.Command("wait 3"));

            s = Phone.Command("push sfs Message {\"type\":[\"WINNING_DETAILS\",\"\"],\"roomName\":\"MTT#9004-1\",\"winningAmount\":[500],\"winType\":[\"real\"],\"bountyAmount\":25,\"panReq\":true,\"isForceEnd\":false,\"mttRank\":2}");
            Assert.Contains("txt_tourney_position  TextView  \"Rank : 2nd place\"", s);
            Assert.Contains("txt_ticket_to_msg  TextView  \"TOURNEY PRIZE : 500 Real\"", s);
            Assert.Contains("txt_bounty_amount  TextView  \"BOUNTY WINNINGS : ₹ 25\"", s);
            Phone.Command("type txt_pancard_num ABCD1234F");
            s = Phone.Command("tap txt_close_winning_pop_up");
            Assert.Contains("txt_pan_validation_error  TextView  \"Please enter a valid pancard number and try again.\"", s);
            Phone.Command("type txt_pancard_num ABCDE1234F");
            s = Phone.Command("tap txt_close_winning_pop_up");
            Assert.Contains("sfs: player1 game.updatePan", s);
            Assert.DoesNotContain("txt_tourney_position", s);

            s = Phone.Command("push sfs STTLooser {\"roomName\":\"MTT#9004-1\",\"SttEndingInfo\":\"You finished 2nd in Bounty Builder.\"}");
            Assert.Contains("errorMsg  TextView  \"You finished 2nd in Bounty Builder.\"", s);
        }
    }
}
