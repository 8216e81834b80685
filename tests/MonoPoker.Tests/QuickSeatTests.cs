// The lobby's quick-seat and waiting-list jobs (L4 and L5), through the app's own code on the
// device stand-in: one device logs in once (LoggedInPhone) and each test starts in the cash lobby's
// stake view. The stand-in's anti-bump-hunting stakes (the server picks table and seat): 5 Card PLO
// 10/20 (110, a table with 3 of 6 seats taken) and 25/50 (111, its only table full); NL Hold'em 5/10
// (102) is a plain stake whose only table is full. With --log the screen carries the requests the
// game server got ("** sfs: USER COMMAND {…}").
using System;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    [Collection("device")]
    public class QuickSeatTests : IClassFixture<LoggedInPhone>
    {
        readonly LoggedInPhone fx;
        DeviceProcess Phone => fx.Phone;

        public QuickSeatTests(LoggedInPhone fx)
        {
            this.fx = fx;
            var s = Phone.Screen();
            if (s.Contains("== GameActivity =="))
                LeaveTable();
        }

        /// <summary>Asserts the server got <paramref name="line"/>; its log line may come with a later screen.</summary>
        void Sent(ref string s, string line)
        {
            if (!s.Contains(line))
                s += fx.Until(line, 5);
            Assert.Contains(line, s);
        }

        /// <summary>The stake view (one row per stake) of a cash lobby tab.</summary>
        string Stakes(string tab)
        {
            var s = Phone.Command("tap " + tab);
            if (!s.Contains("lvCash  ListView"))
                s = Phone.Command("tap fbView") + fx.Until("lvCash  ListView", 5);
            return s;
        }

        void LeaveTable()
        {
            Phone.Command("tap button_Menu");
            Phone.Command("tap hdCgExitTable");
            Phone.Command("tap imgCloseRoom");
            fx.Until("== MainActivity ==", 5);
        }

        [Fact]
        public void L4_PlayOnAnAntiBumHuntingStakeAsksTheBuyInAndTheServerSeatsMeAtItsTable()
        {
            Stakes("tvCash5CardPLO");
            var s = Phone.Command("item lvCash 1");
            Sent(ref s, "sfs: player1 lobby.play {\"gcId\":110");
            Assert.Contains("tableName_tv  TextView  \"PL 5 Card PLO 10/20\"", s);
            Assert.Contains("lblsblimit  TextView  \"800\"", s);
            Assert.Contains("lblbblimit  TextView  \"2000\"", s);
            Assert.Contains("txtCashAmount  TextView  \"2500\"", s);
            Assert.Contains("txttotableamt  TextView  \"1400\"", s);

            s = Phone.Command("tap btnBuyOK") + fx.Until("txtUser  TextView  \"player1\"");
            Sent(ref s, "sfs: player1 lobby.seatRequest {\"gcId\":110,\"sid\":4,\"bid\":1400");
            Assert.Contains("== GameActivity ==", s);
            Assert.Contains("txtUser  TextView  \"player1\"", s);
            // the table's item limit (siLimit) lets me send an item to another player: the row is not covered
            s = Phone.Command("tap rlSitHere");
            Assert.Contains("rlSendItem  RelativeLayout", s);
            Assert.DoesNotContain("btnSentItemDisable", s);
            s = Phone.Command("tap btnSendItemLeft");
            Sent(ref s, "sfs: player1 game.sendItem {\"roomName\":\"RING#5011\"");
            // the buy-in left my balance; leaving gives the stack back
            s = Phone.Command("tap button_Lobby") + fx.Until("Balance:  1100", 5);
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  1100\"", s);
            Phone.Command("tap flOpenTable1");
            fx.Until("== GameActivity ==", 5);
            LeaveTable();
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2500\"", fx.Until("Balance:  2500", 5));
        }

        [Fact]
        public void G3_SitOutAllTablesReachesTheTableTheServerSeatedMeAt()
        {
            Stakes("tvCash5CardPLO");
            Phone.Command("item lvCash 1");
            fx.Until("btnBuyOK", 5);
            Phone.Command("tap btnBuyOK");
            fx.Until("txtUser  TextView  \"player1\"");
            var s = Phone.Command("tap btn_SitOutAllTable");
            Sent(ref s, "sfs: player1 game.sittingOut {\"isSitout\":true");
            LeaveTable();
        }

        [Fact]
        public void L4_FromTheBuyInFormWatchOpensTheTableWithoutASeatAndCancelStaysInTheLobby()
        {
            Stakes("tvCash5CardPLO");
            Phone.Command("item lvCash 1");
            fx.Until("watch_table_btn", 5);
            var s = Phone.Command("tap watch_table_btn") + fx.Until("txtUser  TextView  \"p5011_1\"");
            Sent(ref s, "sfs: player1 lobby.watch {\"gcId\":110");
            Sent(ref s, "sfs: player1 lobby.cancelseat {\"gcId\":110");
            Assert.Contains("== GameActivity ==", s);
            Assert.DoesNotContain("txtUser  TextView  \"player1\"", s);
            LeaveTable();

            Stakes("tvCash5CardPLO");
            Phone.Command("item lvCash 1");
            fx.Until("btnBuyCancel", 5);
            s = Phone.Command("tap btnBuyCancel");
            Sent(ref s, "sfs: player1 lobby.cancelseat {\"gcId\":110,\"sid\":4");
            s += fx.Until("== GameActivity ==", 2);
            Assert.DoesNotContain("== GameActivity ==", s);
            Assert.DoesNotContain("btnBuyCancel", Phone.Screen());
        }

        [Fact]
        public void L5_OnAFullAntiBumHuntingStakeIWaitInItsQueueUntilIUnjoin()
        {
            Stakes("tvCash5CardPLO");
            Phone.Command("item lvCash 2");
            fx.Until("btnBuyOK", 5);
            var s = Phone.Command("tap btnBuyOK");
            Sent(ref s, "sfs: player1 lobby.seatRequest {\"gcId\":111");
            s += fx.Until("\"Waiting | X\"", 5);
            Assert.Contains("btnPlay  TextView  \"Waiting | X\"", s);
            Assert.DoesNotContain("== GameActivity ==", s);

            s = Phone.Command("tap Waiting | X");
            Assert.Contains("txtUnjoinWaitlist  TextView  \"Do you want to unjoin 'PL 5 Card PLO 25/50' waiting list ?\"", s);
            s = Phone.Command("tap btnUnjoinOK");
            Sent(ref s, "sfs: player1 lobby.unjoin {\"gcId\":111");
            s += fx.Until("game.userJoinedList", 5) + Phone.Command("wait 1");
            Assert.DoesNotContain("Waiting | X", Phone.Screen());
        }

        [Fact]
        public void L5_AtAFullTableIJoinItsWaitingListAndLeaveIt()
        {
            Stakes("tvCashGameHoldem");
            var s = Phone.Command("item lvCash 1");
            Sent(ref s, "sfs: player1 game.rowclickdata {\"gameConfigId\":102");
            Assert.Contains("btnWatch  TextView  \"watch\"", s);

            s = Phone.Command("tap btnRowJoin") + fx.Until("UnJoin WaitList(1)", 5);
            Sent(ref s, "sfs: player1 game.waitlist {\"waitlist\":true");
            Assert.Contains("button_Footer_JoinWaitlist  Button  \"UnJoin WaitList(1)\"", s);

            s = Phone.Command("tap button_Footer_JoinWaitlist");
            Sent(ref s, "sfs: player1 game.waitlist {\"waitlist\":false");
            Assert.Contains("button_Footer_JoinWaitlist  Button  \"Join WaitList\"", s);
            LeaveTable();
        }
    }

    /// <summary>The room limit on the quick-seat path, on a device of its own (it keeps four rooms open).</summary>
    [Collection("device")]
    public class QuickSeatLimitTests : IClassFixture<LoggedInPhone>
    {
        readonly LoggedInPhone fx;
        DeviceProcess Phone => fx.Phone;

        public QuickSeatLimitTests(LoggedInPhone fx) => this.fx = fx;

        [Fact]
        public void L4_AStakesQueueCountsAsAnOpenRoomAndAtFourTheLobbyRefusesTheQuickSeat()
        {
            // three tables open (NL Hold'em 1/2 twice, 10/20), then the queue of the full 5 Card PLO 25/50
            foreach (var row in new[] { 0, 1, 3 })
            {
                Phone.Command("item lvCashFreerollRooms " + row);
                fx.Until("== GameActivity ==", 5);
                Phone.Command("tap button_Lobby");
            }
            Phone.Command("tap tvCash5CardPLO");
            Phone.Command("tap fbView");
            fx.Until("lvCash  ListView", 5);
            Phone.Command("item lvCash 2");
            fx.Until("btnBuyOK", 5);
            var s = Phone.Command("tap btnBuyOK") + fx.Until("\"Waiting | X\"", 5);
            Assert.Contains("btnPlay  TextView  \"Waiting | X\"", s);

            s = Phone.Command("item lvCash 1") + Phone.Command("wait 1");
            Assert.Contains("alertMessage  TextView  \"You have already joined maximum allowed rooms. Leave other rooms and try again.\"", s);
            Assert.DoesNotContain("lobby.play {\"gcId\":110", s);
            Assert.DoesNotContain("btnBuyOK", s);
        }
    }
}
