// The table's jobs (issue 12), through the app's own code on the device stand-in: one device logs in
// once and opens the empty NL Hold'em 1/2 table from the cash lobby; each test goes on from the table
// as a person would. The game's own events (a turn) are pushed as the server would send them
// ("push sfs COMMAND JSON"); with --log the screen carries the requests the server got
// ("** sfs: USER COMMAND {…}"), which the tests check besides the screen.
using System;
using System.Diagnostics;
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
            Phone.Start();
            Phone.Command("tap Continue");
            Phone.Command("tap allow");
            Until("== LoginActivity ==");
            Phone.Command("tap btnToLogin");
            Phone.Command("type txtLoginUserName player1");
            Phone.Command("type txtLoginPassword Secret#123");
            Phone.Command("tap btnLogin");
            Until("Balance:  2500");
            Phone.Command("tap Skip");
            Phone.Command("item lvCashFreerollRooms 1");
            Until("RLSeatHolder1");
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

        /// <summary>Takes seat 1 with the buy-in form's proposed amount (once); returns what the screens showed on the way.</summary>
        public string Seated()
        {
            if (seating == null)
            {
                seating = Phone.Command("tap rlSitHere");
                seating += Phone.Command("tap btnBuyOK");
                seating += Until("txtUser  TextView  \"player1\"");
            }
            return seating;
        }

        /// <summary>The server gives me the turn: call 2, raise 4 to 140.</summary>
        public string MyTurn()
        {
            return Phone.Command("push sfs UserTurn {\"roomName\":\"" + Room + "\",\"playerid\":" + MyId + ",\"gameStateKey\":7,\"raiseToDecimal\":4.0,\"raiseToHighDecimal\":140.0," +
                "\"PlayerActionChoices\":\"{\\\"raiseAllowed\\\":true,\\\"raiseLowDecimal\\\":4.0,\\\"raiseHighDecimal\\\":140.0,\\\"raiseStepDecimal\\\":1.0,\\\"callAllowed\\\":true," +
                "\\\"callAmountDecimal\\\":2.0,\\\"foldAllowed\\\":true,\\\"turnTime\\\":20,\\\"totalPotAmountDecimal\\\":3.0}\"}");
        }

        public void Dispose() => Phone.Dispose();
    }

    [Collection("Device")]
    public class TableTests : IClassFixture<PhoneAtTable>
    {
        readonly PhoneAtTable fx;
        DeviceProcess Phone => fx.Phone;

        public TableTests(PhoneAtTable fx)
        {
            this.fx = fx;
        }

        static Card C(int face, int suit) => new Card { face = new Face { value = face }, suit = new Suit { value = suit } };

        [Fact]
        public void HandStrengthNamesAPocketPairAndAFlushOnTheBoard()
        {
            Assert.StartsWith("Pair of", new HandstrengthNew().CalculateHandStrength(new[] { C(13, 1), C(13, 2) }, new Card[0]));
            var flush = new HandstrengthNew().CalculateHandStrength(new[] { C(2, 3), C(9, 3) },
                new[] { C(4, 3), C(11, 3), C(6, 3), C(13, 1), C(5, 2) });
            Assert.Contains("lush", flush);
        }

        [Fact]
        public void G1_SitHereOpensTheBuyInFormAndTheSeatShowsMyNameAndStack()
        {
            var s = fx.Seated();
            // the form offers the table's limits and the account's balance
            Assert.Contains("lblsblimit  TextView  \"80\"", s);
            Assert.Contains("lblbblimit  TextView  \"200\"", s);
            Assert.Contains("txtCashAmount  TextView  \"2500\"", s);
            Assert.Contains("sfs: player1 game.reserveSeat {\"seatId\":1,\"reserve\":true,\"isWaiting\":false}", s);
            Assert.Contains("sfs: player1 game.takeseat {\"seatid\":1,\"amt\":140}", s);
            s = Phone.Screen();
            Assert.Contains("txtUser  TextView  \"player1\"", s);
            Assert.Contains("txtCurrentMoney  TextView  \"140\"", s);
        }

        [Fact]
        public void G2_OnMyTurnCallSendsTheCallAndTheActionPanelOffersCallAndRaise()
        {
            fx.Seated();
            var s = fx.MyTurn();
            Assert.Contains("button_Footer_Call  Button  \"CALL  / 2\"", s);
            Assert.Contains("button_Footer_Raise  Button  \"RAISE TO  / 4\"", s);
            s = Phone.Command("tap button_Footer_Call");
            Assert.Contains("sfs: player1 game.userturn {\"action\":0,\"amount\":2,\"gameStateKey\":7}", s);
        }
    }
}
