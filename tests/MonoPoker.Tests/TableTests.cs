// The table's jobs, through the app's own code on the device stand-in: one device logs in
// once and opens the empty NL Hold'em 1/2 table from the cash lobby; each test goes on from the table
// as a person would. The game's own events (a turn) are pushed as the server would send them
// ("push sfs COMMAND JSON"); with --log the screen carries the requests the server got
// ("** sfs: USER COMMAND {…}"), which the tests check besides the screen.
using System;
using System.Linq;
using common;
using DeviceHost;
using MonoPoker.Priridor.common;
using Server;
using Xunit;

namespace MonoPoker.Tests
{
    public sealed class PhoneAtTable : IDisposable
    {
        public const string Room = "RING#5002";
        public DeviceProcess Phone { get; } = new DeviceProcess("--log", "--no-socket");
        /// <summary>player1's id in the stand-in's default data (the SmartFox user variable PlayerId).</summary>
        public int MyId { get; } = StandInState.CreateDefault().Find("player1").UserId;
        string seating;

        public PhoneAtTable()
        {
            Phone.StartAtLogin();
            Phone.LogIn("Balance:  2500");
            Phone.Command("tap Skip");
            AtTable();
        }

        /// <summary>Lets the app run until the screen shows <paramref name="text"/> (or the time is up); returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15) => Phone.Until(text, seconds);

        /// <summary>Opens the table from the cash lobby unless it is open; returns the screen.</summary>
        public string AtTable()
        {
            var s = Phone.Screen();
            if (s.Contains("== GameActivity =="))
                return s;
            Phone.Command("item lvCashFreerollRooms 1");
            return Until("RLSeatHolder1");
        }

        /// <summary>Sits on seat 1 with the buy-in form's proposed amount unless seated; returns what the screens showed on the way the first time.</summary>
        public string Seated()
        {
            if (!AtTable().Contains("txtUser  TextView  \"player1\""))
            {
                var s = Phone.Command("tap rlSitHere");
                s += Phone.Command("tap btnBuyOK");
                s += Until("txtUser  TextView  \"player1\"");
                seating = seating ?? s;
            }
            return seating;
        }

        /// <summary>The server gives me the turn: call 2, raise 4 to 140.</summary>
        public string MyTurn(int gameStateKey = 7)
        {
            return Phone.Command("push sfs UserTurn {\"roomName\":\"" + Room + "\",\"playerid\":" + MyId + ",\"gameStateKey\":" + gameStateKey + ",\"raiseToDecimal\":4.0,\"raiseToHighDecimal\":140.0," +
                "\"PlayerActionChoices\":\"{\\\"raiseAllowed\\\":true,\\\"raiseLowDecimal\\\":4.0,\\\"raiseHighDecimal\\\":140.0,\\\"raiseStepDecimal\\\":1.0,\\\"callAllowed\\\":true," +
                "\\\"callAmountDecimal\\\":2.0,\\\"foldAllowed\\\":true,\\\"turnTime\\\":20,\\\"totalPotAmountDecimal\\\":3.0}\"}");
        }

        static string Card(string face, int value, string suit, int suitValue) =>
            "{\\\"face\\\":{\\\"text\\\":\\\"" + face + "\\\",\\\"value\\\":" + value + "},\\\"suit\\\":{\\\"text\\\":\\\"" + suit + "\\\",\\\"value\\\":" + suitValue + "}}";

        /// <summary>The server deals me K♥ 10♠.</summary>
        public string Deal()
        {
            return Phone.Command("push sfs HoleCard {\"roomName\":\"" + Room + "\",\"HoleCard\":\"{\\\"holeCards\\\":[" + Card("K", 13, "H", 2) + "," + Card("10", 10, "S", 3) + "]}\"}");
        }

        /// <summary>The server deals the flop: a new betting round, nothing of mine in its pot yet.</summary>
        public string Flop()
        {
            return Phone.Command("push sfs CommunityCard {\"roomName\":\"" + Room + "\",\"CommunityCard\":\"{\\\"isMultiRun\\\":false,\\\"communityCards\\\":[" +
                Card("2", 2, "C", 0) + "," + Card("7", 7, "D", 1) + "," + Card("A", 14, "H", 2) + "],\\\"multiRunCommCards\\\":[]}\"}");
        }

        public void Dispose() => Phone.Dispose();
    }

    [Collection("Device")]
    public partial class TableTests : IClassFixture<PhoneAtTable>
    {
        readonly PhoneAtTable fx;
        DeviceProcess Phone => fx.Phone;

        public TableTests(PhoneAtTable fx)
        {
            this.fx = fx;
        }

        static Card C(int face, int suit) => new Card { face = new Face { value = face }, suit = new Suit { value = suit } };
        static Card C(int face, string suit) => new Card { face = new Face { value = face }, suit = new Suit { text = suit } };

        [Fact]
        public void HandStrengthNamesAPocketPairAndAFlushOnTheBoard()
        {
            Assert.StartsWith("Pair of", new HandstrengthNew().CalculateHandStrength(new[] { C(13, 1), C(13, 2) }, new Card[0]));
            var flush = new HandstrengthNew().CalculateHandStrength(new[] { C(2, 3), C(9, 3) },
                new[] { C(4, 3), C(11, 3), C(6, 3), C(13, 1), C(5, 2) });
            Assert.Contains("lush", flush);
            // two sets of three make a full house, a suited A-2-3-4-5 is a straight flush, and an ace
            // counted low for a straight is an ace again afterwards
            Assert.Equal("Full House", new HandstrengthNew().CalculateHandStrength(new[] { C(9, "H"), C(9, "S") },
                new[] { C(9, "D"), C(4, "C"), C(4, "H"), C(4, "S"), C(13, "D") }));
            Assert.Equal("Straight Flush", new HandstrengthNew().CalculateHandStrength(new[] { C(14, "H"), C(2, "H") },
                new[] { C(3, "H"), C(4, "H"), C(5, "H"), C(9, "S"), C(13, "D") }));
            var ace = C(14, "H");
            Assert.Equal("Straight", new HandstrengthNew().CalculateHandStrength(new[] { ace, C(2, "S") },
                new[] { C(3, "D"), C(4, "C"), C(5, "H"), C(9, "S"), C(8, "D") }));
            Assert.Equal(14, ace.face.value);
        }

        [Fact]
        public void G1_SitHereOpensTheBuyInFormAndTheSeatShowsMyNameAndStack()
        {
            var s = fx.Seated();
            // the form offers the table's limits and the account's balance
            Assert.Contains("lblsblimit  TextView  \"80\"", s);
            Assert.Contains("lblbblimit  TextView  \"200\"", s);
            Assert.Contains("txtCashAmount  TextView  \"2500\"", s);
            Assert.Contains("sfs: player1 game.reserveSeat {\"seatId\":1,\"reserve\":true,\"isWaiting\":false", s);
            Assert.Contains("sfs: player1 game.takeseat {\"seatid\":1,\"amt\":140", s);
            s = Phone.Screen();
            Assert.Contains("txtUser  TextView  \"player1\"", s);
            Assert.Contains("txtCurrentMoney  TextView  \"140\"", s);
        }

        [Fact]
        public void G1_L4_TheBuyInLeavesTheBalanceAndTheLobbyCountsMeAtTheTable()
        {
            fx.Seated();
            var m = System.Text.RegularExpressions.Regex.Match(Phone.Screen(), "txtUser  TextView  \"player1\"\\s+txtCurrentMoney  TextView  \"([0-9]+)\"");
            Assert.True(m.Success);
            Phone.Command("tap button_Lobby");
            // the lobby lists the tables anew: I sit at the second NL Hold'em 1/2 table
            Phone.Command("tap tvCashGame2");
            var s = Phone.Command("tap tvCashGameHoldem") + fx.Until("\"1/6\"", 5);
            Assert.Contains("txtTotalRoomPlayer  TextView  \"1/6\"", s);
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  " + (2500 - int.Parse(m.Groups[1].Value)) + "\"", s);
            // the table's data comes again: the server is down for an hour and 10 s more; back at the
            // table its countdown goes on past the hour mark
            Phone.Command("push sfs RoomData {\"roomName\":\"" + PhoneAtTable.Room + "\",\"prizeType\":\"cash\",\"amount\":\"0\",\"minPlayers\":2,\"players\":6," +
                "\"buyInLowDecimal\":80.0,\"buyInHighDecimal\":200.0,\"smallBlindDecimal\":1.0,\"bigBlindDecimal\":2.0,\"turnTime\":\"20\",\"chipType\":\"cash\"," +
                "\"gameType\":\"RING\",\"bettingRule\":\"NL\",\"ringVariant\":\"HOLDEM\",\"isDynamic\":true,\"isMR\":1,\"siLimit\":10,\"rTime\":3610,\"timestamp\":\"" +
                DateTime.UtcNow.AddHours(5).AddMinutes(30).ToString("yyyy-MM-dd HH:mm:ss:fff", System.Globalization.CultureInfo.InvariantCulture) + "\"}");
            fx.AtTable();
            s = fx.Until("txtDisasterMin2  TextView  \"9\"");
            Assert.Matches("txtDisasterMin1  TextView  \"5\"\n\\s+txtDisasterMin2  TextView  \"9\"", s);
            // leave the table, so the next test opens it anew without the countdown
            Phone.Command("tap button_Menu");
            Phone.Command("tap hdCgExitTable");
            Phone.Command("tap imgCloseRoom");
        }

        [Fact]
        public void G3_SitOutAllTablesSitsMeOutAndASecondTapBringsMeBack()
        {
            fx.Seated();
            var s = Phone.Command("tap btn_SitOutAllTable");
            Assert.Contains("sfs: player1 game.sittingOut {\"isSitout\":true", s);
            Assert.Contains("button_Footer_Imback  Button", Phone.Command("wait 1"));
            s = Phone.Command("tap btn_SitOutAllTable");
            Assert.Contains("sfs: player1 game.sittingOut {\"isSitout\":false", s);
            Assert.DoesNotContain("button_Footer_Imback  Button", Phone.Command("wait 1"));
        }

        [Fact]
        public void G1_G8_LeavingATableOpenedFromTheLobbyLeavesMyOtherTableOnScreen()
        {
            fx.Seated();
            // the lobby opens the other NL Hold'em 1/2 table, watched, on a game screen of its own
            Phone.Command("tap button_Lobby");
            Phone.Command("item lvCashFreerollRooms 0");
            fx.Until("txtUser  TextView  \"p5001_1\"");
            // the first INFO pushed to the watched table shows its alert; no hand count shows there
            var s = Phone.Command("push sfs Message {\"type\":[\"INFO\",\"Table will close in 5 minutes.\"],\"roomName\":\"RING#5001\"}");
            Assert.Contains("errorMsg  TextView  \"Table will close in 5 minutes.\"", s);
            Assert.DoesNotContain("handcountLL", s);
            Phone.Command("tap imgOkButton");
            Phone.Command("tap button_Menu");
            s = Phone.Command("tap hdCgExitTable") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.leaveRoomReq {\"roomName\":\"RING#5001\"", s);
            Assert.Contains("txtUser  TextView  \"player1\"", Phone.Screen());
        }

        [Fact]
        public void PM2_TheTablesHandChallengeCountsMyHandsAndItsRewardIsClaimedAtTheTable()
        {
            fx.Seated();
            // the table asks for its hand challenge when it comes back from a lost connection
            Phone.Command("drop sfs");
            fx.Until("btnEnroll", 10);
            Phone.Command("tap btnEnroll");
            fx.Until("Enrolled successfully", 5);
            for (int i = 0; i < 5; i++)
                Phone.Command("push sfs RoundEnd {\"roomName\":\"" + PhoneAtTable.Room + "\",\"delay\":0}");
            var s = Phone.Command("tap contest") + fx.Until("txvJoinContest  TextView  \"CLAIM\"", 5);
            Assert.Contains("contestTxvName  TextView  \"Daily Hand Challenge\"", s);
            Assert.Contains("txvProgressBarStatus  TextView  \"5/5\"", s);
            s = Phone.Command("tap txvJoinContest") + fx.Until("\"CLAIMED\"", 5);
            Assert.Contains("rest: POST node api/v1/gamification/contest/claim -> 200", s);
            Assert.Contains("txvJoinContest  TextView  \"CLAIMED\"", s);
            Phone.Command("tap contest");
        }

        [Fact]
        public void G2_OnMyTurnCallSendsTheCallAndTheActionPanelOffersCallAndRaise()
        {
            fx.Seated();
            fx.Deal();
            var s = fx.MyTurn();
            Assert.Contains("button_Footer_Call  Button  \"CALL  / 2\"", s);
            Assert.Contains("button_Footer_Raise  Button  \"RAISE TO  / 4\"", s);
            s = Phone.Command("tap button_Footer_Call");
            Assert.Contains("sfs: player1 game.userturn {\"action\":0,\"amount\":2,\"gameStateKey\":7", s);
            // the turn panel gives way to the auto-action boxes; CALL ANY ticked answers my next turn
            Assert.DoesNotContain("button_Footer_Call", s);
            Assert.Contains("checkbox_Game_CallAny  CheckBox  \"CALL ANY\"", s);
            Phone.Command("tap checkbox_Game_CallAny");
            s = fx.MyTurn(8);
            if (!s.Contains("\"gameStateKey\":8"))
                s += fx.Until("\"gameStateKey\":8", 5);
            Assert.Contains("sfs: player1 game.userturn {\"action\":0,\"amount\":2,\"isAA\":true,\"gameStateKey\":8", s);
        }

        [Fact]
        public void G2_ATurnOnAFreshSeatWithoutMyCardsMakesTheAppFetchTheTableAgain()
        {
            fx.Seated();
            // sit anew, so the table's hand holds no cards of mine yet
            Phone.Command("tap button_Menu");
            Phone.Command("tap hdCgExitTable");
            Phone.Command("tap imgCloseRoom");
            fx.Until("== MainActivity ==", 5);
            fx.AtTable();
            Phone.Command("tap rlSitHere");
            Phone.Command("tap btnBuyOK");
            Assert.Contains("txtUser  TextView  \"player1\"", fx.Until("txtUser  TextView  \"player1\""));
            // my turn comes but my cards never did: the app logs in again and rejoins the table
            var s = fx.MyTurn() + fx.Until("sfs: player1 user.getUserSettings", 10);
            Assert.Contains("sfs: player1 user.getUserSettings", s);
            fx.Until("game.clientready", 10);
            fx.Until("txtUser  TextView  \"player1\"", 5);
        }

        [Fact]
        public void G2_AnAmountTypedOnTheKeypadIsTheRaiseSent()
        {
            fx.Seated();
            fx.Deal();
            fx.Flop();
            fx.MyTurn();
            Phone.Command("tap textview_Game_KeyPad_Entry");
            Phone.Command("tap textview_Keypad_Three");
            var s = Phone.Command("tap textview_Keypad_Five");
            Assert.Contains("textview_Game_KeyPad_Entry  TextView  \"35\"", s);
            Phone.Command("tap textview_Keypad_Ok");
            s = Phone.Command("tap button_Footer_Raise");
            Assert.Contains("sfs: player1 game.userturn {\"action\":2,\"amount\":35,\"gameStateKey\":7", s);
        }

        [Fact]
        public void G2_MaxMovesTheBetSliderAndRaiseSendsTheWholeStack()
        {
            fx.Seated();
            fx.Deal();
            fx.MyTurn();
            var s = Phone.Command("tap textview_Footer_AllIn");
            Assert.Contains("textview_Game_KeyPad_Entry  TextView  \"140\"", s);
            s = Phone.Command("tap button_Footer_Raise");
            Assert.Contains("sfs: player1 game.userturn {\"action\":2,\"amount\":140,\"gameStateKey\":7", s);
        }

        [Fact]
        public void G3_SitOutStartsTheCountdownAndImBackReturns()
        {
            fx.Seated();
            var s = Phone.Command("tap button_Setting");
            s = Phone.Command("tap SITOUT");
            Assert.Contains("sfs: player1 game.sittingOut {\"isSitout\":true,\"isSitoutNextBB\":false", s);
            s = Phone.Command("wait 1");
            Assert.Contains("button_Footer_Imback  Button", s);
            Assert.Matches("txvRemainingTime  TextView  \"0[45]:[0-9][0-9]\"", s);
            s = Phone.Command("tap button_Footer_Imback");
            Assert.Contains("sfs: player1 game.sittingOut {\"isSitout\":false", s);
            Assert.DoesNotContain("button_Footer_Imback  Button", Phone.Command("wait 1"));
        }

        [Fact]
        public void G4_TopUpAsksForMoreThanTheStackAndTheSeatShowsTheNewStack()
        {
            fx.Seated();
            Phone.Command("tap button_Menu");
            var s = Phone.Command("tap hdCgTopUp") + Phone.Command("wait 1");
            Assert.Contains("lblbblimit  TextView  \"200\"", s);
            var m = System.Text.RegularExpressions.Regex.Match(s, "txttotableamt  TextView  \"([0-9]+)\"");
            Assert.True(m.Success, s);
            s = Phone.Command("tap btnBuyOK") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.buyinTopup {\"seatid\":1,\"topupAmount\":" + m.Groups[1].Value, s);
            Assert.Contains("txtCurrentMoney  TextView  \"" + m.Groups[1].Value + "\"", s);
        }

        [Fact]
        public void G5_ExitRoomAsksAndLeavesTheTableForTheLobby()
        {
            fx.Seated();
            Phone.Command("tap button_Menu");
            // NL Hold'em 1/2 is a dynamic stake: the menu offers its next table
            var s = Phone.Screen();
            Assert.Contains("hdCgNextTable  TextView", s);
            Assert.DoesNotContain("hdCgNextTable  TextView  [disabled]", s);
            s = Phone.Command("tap hdCgExitTable");
            Assert.Contains("errorMsg  TextView  \"Are you sure you want to exit currently joined room?\"", s);
            s = Phone.Command("tap imgCloseRoom") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.leaveRoomReq {\"roomName\":\"" + PhoneAtTable.Room + "\"", s);
            Assert.Contains("== MainActivity ==", s);
            // my stack went back to the account
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2500\"", s + fx.Until("Balance:  2500", 5));
        }

        [Fact]
        public void G5_NextTableOpensTheStakesOtherTable()
        {
            fx.AtTable();
            Phone.Command("tap button_Menu");
            var s = Phone.Command("tap hdCgNextTable") + fx.Until("txtUser  TextView  \"p5001_1\"", 5);
            Assert.Contains("sfs: player1 game.joinRoom {\"Id\":101,\"watch\":false,\"roomName\":\"" + PhoneAtTable.Room + "\"", s);
            Assert.Contains("txtTableName2  TextView  \"1/2\"", s);
            // leaving it goes back to the table I came from
            Phone.Command("tap button_Menu");
            Assert.DoesNotContain("flOpenTable2", Phone.Command("tap hdCgExitTable"));
        }

        // G6: a rabbit hunt costs one of player1's 5 rabbits; the lobby's settings show the balance
        // (checked here, on one table: HandTests keeps two tables open, whose tabs a trip to the lobby upsets)
        [Fact]
        public void G6_TheRabbitHuntCostsARabbit()
        {
            fx.Seated();
            var s = Phone.Command("push sfs Tease {\"roomName\":\"" + PhoneAtTable.Room + "\",\"timeLeft\":10,\"israbbit\":true,\"timestamp\":\"\",\"duration\":10}");
            s = Phone.Command("tap button_Footer_RabbitHunt") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.userabbit {", s);
            Phone.Command("push sfs RoundEnd {\"roomName\":\"" + PhoneAtTable.Room + "\",\"delay\":0}");
            Phone.Command("tap button_Lobby");
            s = Phone.Command("tap txtSettings") + fx.Until("Rabbit balance: 4", 5);
            Assert.Contains("txtRabbitBalance  TextView  \"Rabbit balance: 4\"", s);
        }

        [Fact]
        public void I1_AutoMuckAndRunItTwiceAreSentForTheTable()
        {
            fx.Seated();
            var s = Phone.Command("tap button_Setting");
            if (!s.Contains("settings_Gridview"))
                s = Phone.Command("tap button_Setting");
            s = Phone.Command("tap checkBox");
            Assert.Contains("sfs: player1 game.tableAutoMuck {\"isAutoMuckChecked\":true", s);
            // the stake offers run it twice (isMR 1): the player's choice goes to the table
            Assert.Matches("checkBox  CheckBox\n\\s+txtCheckbox  TextView  \"RUN IT TWICE\"", s);
            s = Phone.Command("tap checkBox#2");
            Assert.Contains("sfs: player1 game.tableSettings {\"isMRChecked\":true", s);
            Phone.Command("tap button_Setting");
        }

        [Fact]
        public void I6_AnExpressionFromMyAvatarGoesToTheTableAndPlaysOnMySeat()
        {
            fx.Seated();
            var s = Phone.Command("tap rlSitHere");
            Assert.Contains("btnExpressionTopLeft  Button", s);
            s = Phone.Command("tap btnExpressionTopLeft");
            Assert.Contains("sfs: player1 game.userExp {\"roomName\":\"" + PhoneAtTable.Room + "\",\"expId\":1", s);
            var seat1 = s.Substring(s.IndexOf("RLSeatHolder1 "));
            seat1 = seat1.Substring(0, seat1.IndexOf("RLSeatHolder2 "));
            Assert.Contains("flAnimSeat  FrameLayout", seat1);
        }

        [Fact]
        public void I5_ANoteOnAnOpponentIsSavedAndComesBackWhenReopened()
        {
            fx.AtTable();
            // the server seats player2 on seat 1 (the whole table as the game sends it)
            var free = string.Concat(Enumerable.Range(2, 5).Select(i => ",{\\\"seatId\\\":" + i + ",\\\"occupied\\\":false}"));
            Phone.Command("push sfs SeatInfo {\"roomName\":\"" + PhoneAtTable.Room + "\",\"seatinfo\":\"{\\\"seats\\\":[{\\\"seatId\\\":1,\\\"occupied\\\":true,\\\"playerId\\\":" +
                StandInState.CreateDefault().Find("player2").UserId + ",\\\"playerName\\\":\\\"player2\\\",\\\"chipsLeftDecimal\\\":100.0}" + free + "]}\"}");
            Phone.Command("tap rlSitHere");
            var s = Phone.Command("tap btnNotes");
            Assert.Contains("lblNotesUserName  TextView  \"player2\"", s);
            Phone.Command("type txtNotes bluffs on the river");
            Phone.Command("tap rlNotesColor3");
            s = Phone.Command("tap btnNotesSave");
            Assert.Contains("rest: POST tomcat PokerService/notes/save -> 200", s);
            Phone.Command("tap rlSitHere");
            s = Phone.Command("tap btnNotes");
            Assert.Contains("txtNotes  EditText  \"bluffs on the river\"", s);
            // leave the table, so the next test opens it anew with the server's own seats
            Phone.Command("tap btnNotesCancel");
            Phone.Command("tap button_Menu");
            Phone.Command("tap hdCgExitTable");
            Phone.Command("tap imgCloseRoom");
        }

        [Fact]
        public void I9_GameInfoShowsTheTablesVariantBlindsAndBuyIn()
        {
            fx.AtTable();
            Phone.Command("tap button_Menu");
            var s = Phone.Command("tap hdCgGameInfo");
            Assert.Contains("txtGameType  TextView  \"RING (HOLDEM)\"", s);
            Assert.Contains("txtBlinds  TextView  \"1/2\"", s);
            Assert.Contains("txtBuyIn  TextView  \"80/200\"", s);
            Phone.Command("back");
        }
    }
}
