// The hand's jobs at the table (show or muck and the rabbit hunt, the Crazy Pineapple
// discard, switching tables and the turn alert, the previous hand), through the app's own code on
// the device stand-in. One device (PhoneAtTable: player1 at the NL Hold'em 1/2 table) for the class.
// The hand's events are pushed as the server sends them ("push sfs COMMAND JSON"); the game server
// stand-in keeps the hand they tell of and answers the player's requests from it. A second table
// (NL Crazy Pineapple 1/2) is opened in the game area by the server's JoinRoom, as when it seats
// the player at another table.
using System.Text.RegularExpressions;
using DeviceHost;
using Server;
using Xunit;

namespace MonoPoker.Tests
{
    [Collection("Device")]
    public class HandTests : IClassFixture<PhoneAtTable>
    {
        const string Pineapple = "RING#5007";
        static readonly int Player2 = StandInState.CreateDefault().Find("player2").UserId;
        readonly PhoneAtTable fx;
        DeviceProcess Phone => fx.Phone;

        public HandTests(PhoneAtTable fx)
        {
            this.fx = fx;
        }

        static string Card(string face, int value, string suit, int suitValue, bool secondRun = false) =>
            "{\\\"face\\\":{\\\"text\\\":\\\"" + face + "\\\",\\\"value\\\":" + value + "},\\\"suit\\\":{\\\"text\\\":\\\"" + suit + "\\\",\\\"value\\\":" + suitValue + "}" +
            (secondRun ? ",\\\"isMultiRunCard\\\":true}" : "}");

        string Push(string cmd, string room, string rest) => Phone.Command("push sfs " + cmd + " {\"roomName\":\"" + room + "\"," + rest + "}");

        /// <summary>Deals me K♥ 10♠ and the flop 2♣ 7♦ A♥ at the Hold'em table.</summary>
        void HoldemHand()
        {
            Push("HoleCard", PhoneAtTable.Room, "\"HoleCard\":\"{\\\"holeCards\\\":[" + Card("K", 13, "H", 2) + "," + Card("10", 10, "S", 3) + "]}\"");
            Push("CommunityCard", PhoneAtTable.Room, "\"CommunityCard\":\"{\\\"isMultiRun\\\":false,\\\"communityCards\\\":[" + Card("2", 2, "C", 0) + "," + Card("7", 7, "D", 1) + "," +
                Card("A", 14, "H", 2) + "],\\\"multiRunCommCards\\\":[]}\"");
        }

        /// <summary>player2 sits on seat 2 and we both go all in on the flop of HoldemHand; the server runs out the board.</summary>
        void AllInOnTheFlop()
        {
            Push("SeatInfo", PhoneAtTable.Room, "\"seatinfo\":\"{\\\"seats\\\":[{\\\"seatId\\\":1,\\\"occupied\\\":true,\\\"playerId\\\":" + fx.MyId + ",\\\"playerName\\\":\\\"player1\\\",\\\"chipsLeftDecimal\\\":140.0}," +
                "{\\\"seatId\\\":2,\\\"occupied\\\":true,\\\"playerId\\\":" + Player2 + ",\\\"playerName\\\":\\\"player2\\\",\\\"chipsLeftDecimal\\\":140.0}]}\"");
            HoldemHand();
            Push("AllIn", PhoneAtTable.Room, "\"states\":1");
            RunOut(false);
        }

        /// <summary>The board: the flop, the turn K♠ and the river 3♦; run twice, the second board's turn 5♥ and river Q♠ too.</summary>
        void RunOut(bool twice)
        {
            var flop = Card("2", 2, "C", 0) + "," + Card("7", 7, "D", 1) + "," + Card("A", 14, "H", 2);
            Push("CommunityCard", PhoneAtTable.Room, "\"CommunityCard\":\"{\\\"isMultiRun\\\":" + (twice ? "true" : "false") + ",\\\"communityCards\\\":[" + flop + "," + Card("K", 13, "S", 3) + "," + Card("3", 3, "D", 1) +
                "],\\\"multiRunCommCards\\\":[" + (twice ? flop + "," + Card("5", 5, "H", 2, true) + "," + Card("Q", 12, "S", 3, true) : "") + "]}\"");
        }

        /// <summary>The server's Winner: both hands are shown, <paramref name="winner"/>'s pair takes the pot (<paramref name="runTwice"/>: a second run follows).</summary>
        string Winner(int winner, bool runTwice) => Push("Winner", PhoneAtTable.Room, "\"WinnerInfo\":\"{\\\"notifyMultiRun\\\":" + (runTwice ? "true" : "false") + ",\\\"winnerList\\\":[{\\\"amountDecimal\\\":140.0,\\\"playerId\\\":" + winner + "}]," +
            "\\\"playerRankingList\\\":[" + Ranking(fx.MyId, Card("K", 13, "H", 2), Card("10", 10, "S", 3)) + "," + Ranking(Player2, Card("Q", 12, "C", 0), Card("J", 11, "C", 0)) + "]}\"");

        static string Ranking(int id, string paired, string other) =>
            "{\\\"playerId\\\":" + id + ",\\\"rank\\\":{\\\"name\\\":\\\"Pair\\\"},\\\"rankCards\\\":[" + paired + "],\\\"kickerCards\\\":[],\\\"holeCards\\\":{\\\"holeCards\\\":[" + paired + "," + other + "]},\\\"muckTeaseAction\\\":3}";

        /// <summary>The game area shows the Hold'em table with me seated.</summary>
        void AtHoldem()
        {
            if (fx.AtTable().Contains("txtTableNo2  TextView  \"R2\""))
                Phone.Command("tap flOpenTable1");
            fx.Seated();
        }

        /// <summary>The Pineapple table is open in the game area too (the server joined me to it).</summary>
        string TwoTables()
        {
            var s = fx.AtTable();
            if (!s.Contains("txtTableNo2  TextView  \"R2\""))
            {
                Phone.Command("push sfs JoinRoom {\"watch\":false,\"rooms\":[\"" + Pineapple + "\"]}");
                s = fx.Until("txtTableNo2  TextView  \"R2\"");
            }
            return s;
        }

        [Fact]
        public void G6_AfterAnUncontestedWinShowCardsIsSentAndTheRabbitHuntRunsOutTheBoard()
        {
            AtHoldem();
            HoldemHand();
            var s = Push("Tease", PhoneAtTable.Room, "\"timeLeft\":10,\"israbbit\":true,\"timestamp\":\"\",\"duration\":10");
            Assert.Contains("button_Footer_showBothCard  Button  \"SHOW CARDS\"", s);
            Assert.Contains("button_Footer_RabbitHunt  Button", s);
            s = Phone.Command("tap button_Footer_showBothCard");
            Assert.Contains("sfs: player1 game.tease {\"teaseAction\":3", s);
            Assert.DoesNotContain("button_Footer_showBothCard  Button", s);
            s = Phone.Command("tap button_Footer_RabbitHunt") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.userabbit {", s);
            // the flop stays, turn and river are dealt from the cards nobody holds
            Assert.Contains("txt_TableCard3Face  TextView  \"A\"", s);
            Assert.Matches("txt_TableCard5Face  TextView  \"(10|[2-9JQKA])\"", s);
            // each hunt costs one of my 5 rabbits: with none left the server refuses it with a message the table shows
            for (int i = 0; i < 5 && !s.Contains("no rabbits left"); i++)
            {
                Push("RoundEnd", PhoneAtTable.Room, "\"delay\":0");
                HoldemHand();
                Push("Tease", PhoneAtTable.Room, "\"timeLeft\":10,\"israbbit\":true,\"timestamp\":\"\",\"duration\":10");
                s = Phone.Command("tap button_Footer_RabbitHunt") + Phone.Command("wait 1");
            }
            Assert.Contains("textview_Game_NextBlind  TextView  \"You have no rabbits left for a rabbit hunt.\"", s);
            Push("RoundEnd", PhoneAtTable.Room, "\"delay\":0");
        }

        [Fact]
        public void G2_AnAllInOnTheFlopShowsTheTurnTheRiverAndTheShowdown()
        {
            AtHoldem();
            AllInOnTheFlop();
            var s = Winner(fx.MyId, false) + fx.Until("txtRankName  TextView  \"PAIR\"", 10);
            Assert.Contains("txt_TableCard4Face  TextView  \"K\"", s);
            Assert.Contains("txt_TableCard5Face  TextView  \"3\"", s);
            Assert.Contains("holeCard2Player_value  TextView  \"J\"", s);
            Assert.Contains("txtRankName  TextView  \"PAIR\"", s);
            Push("RoundEnd", PhoneAtTable.Room, "\"delay\":0");
        }

        [Fact]
        public void I1_RunItTwiceShowsRunningItTwiceAndTheSecondBoard()
        {
            AtHoldem();
            Phone.Command("tap button_Setting");
            Phone.Command("tap checkBox#2");
            Phone.Command("tap button_Setting");
            AllInOnTheFlop();
            Assert.Contains("txtRankName  TextView  \"RUNNING IT TWICE\"", Winner(fx.MyId, true) + fx.Until("RUNNING IT TWICE", 5));
            RunOut(true);
            var s = Winner(Player2, false);
            Assert.Contains("txt_MultiRunCard2Face  TextView  \"5\"", s);
            Assert.Contains("txt_MultiRunCard1Face  TextView  \"Q\"", s);
            Push("RoundEnd", PhoneAtTable.Room, "\"delay\":0");
        }

        [Fact]
        public void I8_PreviousHandShowsMyCardsTheBoardAndThePot()
        {
            AtHoldem();
            HoldemHand();
            Push("Pot", PhoneAtTable.Room, "\"potinfo\":\"{\\\"isSplitCase\\\":false,\\\"potList\\\":[{\\\"amountDecimal\\\":12.0,\\\"playerIdList\\\":[" + fx.MyId + "]}],\\\"splitCasePotList\\\":[]}\"");
            Push("RoundEnd", PhoneAtTable.Room, "\"delay\":0");
            fx.Until("button_PreviousHand  LinearLayout", 5);
            var s = Phone.Command("tap button_PreviousHand") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.previousHand {", s);
            Assert.Contains("myCard1_value  TextView  \"K\"", s);
            Assert.Contains("myCard2_value  TextView  \"10\"", s);
            Assert.Contains("tableCard3_value  TextView  \"A\"", s);
            Assert.Contains("txtTotalPot  TextView  \"12\"", s);
            Phone.Command("tap btnClose");
        }

        [Fact]
        public void G7_InCrazyPineappleThePickedCardIsDiscardedAndShownAsMyDiscard()
        {
            TwoTables();
            Phone.Command("tap flOpenTable2");
            if (!Phone.Screen().Contains("txtUser  TextView  \"player1\""))
            {
                Phone.Command("tap rlSitHere");
                Phone.Command("tap btnBuyOK");
                fx.Until("txtUser  TextView  \"player1\"");
            }
            Push("HoleCard", Pineapple, "\"HoleCard\":\"{\\\"holeCards\\\":[" + Card("Q", 12, "D", 1) + "," + Card("9", 9, "C", 0) + "," + Card("4", 4, "S", 3) + "]}\"");
            var s = Push("crazyHostTimer", Pineapple, "\"cpTime\":15,\"showDiscardButton\":true");
            Assert.Contains("textview_FooterDiscard_Card3Face  TextView  \"4\"", s);
            s = Phone.Command("tap relativelayout_FooterDiscard_Card3");
            Assert.Contains("sfs: player1 game.selectedCard {\"playerId\":" + fx.MyId + ",\"selectedCard\":\"S4\"", s);
            s = Phone.Command("tap button_FooterDiscard_Discard") + Phone.Command("wait 1");
            Assert.Contains("sfs: player1 game.discardedCard {\"playerId\":" + fx.MyId + ",\"discardedCard\":\"S4\"", s);
            Assert.Contains("textview_Game_DiscardedCardFace  TextView  \"4\"", s);
            Assert.Contains("relativelayout_FooterDiscard_Card1  RelativeLayout  [disabled]", s);
            Push("RoundEnd", Pineapple, "\"delay\":0");
            Phone.Command("tap flOpenTable1");
        }

        [Fact]
        public void G8_TabsSwitchTablesAndTheTurnAlertBringsBackTheTableOfTheTurn()
        {
            AtHoldem();
            TwoTables();
            Phone.Command("tap flOpenTable1");
            // a hand at the Hold'em table (a turn without my cards makes the app reconnect), my turn there
            HoldemHand();
            const string call = "button_Footer_Call  Button  \"CALL  / 2\"";
            Assert.Contains(call, fx.MyTurn());
            var other = Phone.Command("tap flOpenTable2");
            Assert.DoesNotContain(call, other);
            Assert.DoesNotMatch("textview_SelfStatus  TextView  \"[0-9]+\"", other);
            Assert.Contains(call, Phone.Command("tap flOpenTable1"));
            // away from the app, my next turn at the Hold'em table comes as a notification that opens it
            Phone.Command("tap flOpenTable2");
            Phone.Command("home");
            var s = fx.MyTurn();
            var alert = Regex.Match(s, "-- notification ([0-9]+): Notification\\(User Turn: Turn Received in " + Regex.Escape(PhoneAtTable.Room) + "\\)");
            Assert.True(alert.Success, s);
            // (the table shown is the one of the turn: my turn's countdown runs on my seat there)
            s = Phone.Command("open notification " + alert.Groups[1].Value);
            Assert.Contains("== GameActivity ==", s);
            Assert.Matches("textview_SelfStatus  TextView  \"[0-9]+\"", s);
            Push("RoundEnd", PhoneAtTable.Room, "\"delay\":0");
        }
    }
}
