// Engagement pushes (N1, X4) and the phone-call half of B1, through the app's
// own code on the device stand-in. "sdk push-clicked JSON" has the engagement SDK hand the app's
// push callbacks a payload backed with the JSON's values (message, custom data, calls to action);
// "grant PERMISSION" is the person granting a permission in the system settings.
using System;
using System.Diagnostics;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    /// <summary>
    /// One device for the class: past the permission prompt, a push tapped on the log-in screen
    /// (its cashier action replayed after the log-in as player1), then back at the lobby.
    /// </summary>
    public sealed class MessagePhone : IDisposable
    {
        public const string CashierPush = "{\"title\":\"Top up\",\"message\":\"Add chips now\",\"customData\":{\"amount\":\"AMOUNT\",\"bonuscode\":\"WELCOME\"}," +
            "\"actions\":[{\"id\":\"c1\",\"text\":\"Add\",\"action\":\"cashier\",\"type\":\"LAUNCH_ACTIVITY\",\"isPrime\":true}]}";

        public readonly DeviceProcess Phone = new DeviceProcess("--no-socket", "--log");
        /// <summary>What the device showed after the push on the log-in screen / after the log-in until the cashier.</summary>
        public readonly string BeforeLogIn, AfterLogIn;

        public MessagePhone()
        {
            Phone.StartAtLogin();
            BeforeLogIn = Phone.Command("sdk push-clicked " + CashierPush.Replace("AMOUNT", "300")) + Phone.Command("wait 2");
            AfterLogIn = Phone.LogIn("txtChooseAnotherAmount");
            LeaveCashier();
        }

        /// <summary>Lets the app run until what it shows contains <paramref name="text"/>; returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15) => Phone.Until(text, seconds);

        /// <summary>The cashier's back-to-lobby button, if the cashier is up.</summary>
        public void LeaveCashier()
        {
            if (!Phone.Screen().Contains("== CashierActivity =="))
                return;
            Phone.Command("tap imgBuyChipBankingLobby");
            var clock = Stopwatch.StartNew();
            while (Phone.Screen().Contains("== CashierActivity ==") && clock.Elapsed.TotalSeconds < 10)
                Phone.Command("wait 1");
        }

        /// <summary>Back at the lobby from the cashier or a table (the tables stay open).</summary>
        public void ToLobby()
        {
            LeaveCashier();
            if (Phone.Screen().Contains("== GameActivity =="))
            {
                Phone.Command("tap button_Lobby");
                Until("== MainActivity ==");
            }
        }

        public void Dispose() => Phone.Dispose();
    }

    public class MessageTests : IClassFixture<MessagePhone>
    {
        readonly MessagePhone device;

        public MessageTests(MessagePhone device) { this.device = device; }

        // N1: a push tapped while logged out is kept and carried out once the lobby is up after the log-in.
        [Fact]
        public void APushTappedBeforeTheLogInOpensTheCashierAfterIt()
        {
            Assert.Contains("== LoginActivity ==", device.BeforeLogIn);
            Assert.DoesNotContain("== CashierActivity ==", device.BeforeLogIn);
            Assert.Contains("txtChooseAnotherAmount  EditText  \"300\"", device.AfterLogIn);
        }

        // N1, X4: a tap on a push whose prime action is the cashier opens it with the push's amount.
        [Fact]
        public void ATapOnACashierPushOpensTheCashierWithItsAmount()
        {
            device.ToLobby();
            device.Phone.Command("sdk push-clicked " + MessagePhone.CashierPush.Replace("AMOUNT", "750"));
            var s = device.Until("txtChooseAnotherAmount");
            Assert.Contains("== CashierActivity ==", s);
            Assert.Contains("txtChooseAnotherAmount  EditText  \"750\"", s);
            device.LeaveCashier();
        }

        // B1: a call at the table silences it only once the person has granted READ_PHONE_STATE in
        // the settings (the app never asks for it); when the call ends the sound is back.
        [Fact]
        public void ACallSilencesTheTableOnlyWithThePhoneStatePermissionGrantedInTheSettings()
        {
            device.ToLobby();
            device.Phone.Command("tap Skip");
            device.Phone.Command("item lvCashFreerollRooms 1");
            device.Until("button_Lobby");
            device.Phone.Command("wait 1");
            if (!device.Phone.Screen().Contains("txtUser  TextView  \"player1\""))
            {
                device.Phone.Command("tap rlSitHere");
                device.Phone.Command("tap btnBuyOK");
                Assert.Contains("txtUser  TextView  \"player1\"", device.Until("txtUser  TextView  \"player1\""));
            }
            // my cards come before my turn (a turn without them makes the app reconnect)
            device.Phone.Command("push sfs HoleCard {\"roomName\":\"RING#5002\",\"HoleCard\":\"{\\\"holeCards\\\":[{\\\"face\\\":{\\\"text\\\":\\\"K\\\",\\\"value\\\":13},\\\"suit\\\":{\\\"text\\\":\\\"H\\\",\\\"value\\\":2}}," +
                "{\\\"face\\\":{\\\"text\\\":\\\"10\\\",\\\"value\\\":10},\\\"suit\\\":{\\\"text\\\":\\\"S\\\",\\\"value\\\":3}}]}\"}");
            // without the grant the call reaches no receiver: my turn plays its sound
            device.Phone.Command("broadcast call-offhook");
            Assert.Contains("-- sound: raw/YourTurn", MyTurn(21));
            device.Phone.Command("tap button_Footer_Call");
            device.Phone.Command("broadcast call-idle");

            Assert.DoesNotContain("!! ", device.Phone.Command("grant READ_PHONE_STATE"));
            device.Phone.Command("broadcast call-offhook");
            var s = MyTurn(22);
            Assert.Contains("button_Footer_Call", s);
            Assert.DoesNotContain("-- sound:", s);
            device.Phone.Command("broadcast call-idle");
            Assert.Contains("-- sound: raw/YourTurn", MyTurn(23));
            device.Phone.Command("tap button_Footer_Call");
        }

        // B4: after a lost connection the server lists more ring tables than may be open at once (5 > 4):
        // the app asks which to keep, rejoins the ticked one (the first) and leaves the others.
        [Fact]
        public void AfterAReconnectionWithFiveTablesThePlayerPicksTheOnesToRestore()
        {
            device.ToLobby();
            device.Phone.Command("drop sfs");
            device.Until("sfs: player1 user.getUserSettings");
            device.ToLobby();
            var s = device.Phone.Command("push sfs JoinedRooms {\"rooms\":[\"RING#5001\",\"RING#5002\",\"RING#5003\",\"RING#5004\",\"RING#5005\"]," +
                "\"configName\":[\"Table A #Active\",\"Table B #Active\",\"Table C\",\"Table D\",\"Table E #Watch\"]}");
            Assert.Contains("lvMultiRoom  ListView  [rows: 5]", s);
            Assert.Contains("txtRoomNameMultiRoomPopup  TextView  \"Table E\"", s);
            Assert.Contains("btnGoMultiRun  Button  [disabled]", s);
            device.Phone.Command("tap CheckBoxMultiroom");
            s = device.Phone.Command("tap btnGoMultiRun") + device.Until("game.clientready");
            Assert.Contains("== GameActivity ==", s);
            Assert.Contains("sfs: player1 game.leaveRoomReq {\"roomName\":\"RING#5005\"", s);
            Assert.DoesNotContain("leaveRoomReq {\"roomName\":\"RING#5001\"", s);
            Assert.DoesNotContain("lvMultiRoom", device.Phone.Screen());
            // leave the table again, so the other tests find no second table open
            device.Phone.Command("tap button_Menu");
            device.Phone.Command("tap hdCgExitTable");
            device.Phone.Command("tap imgCloseRoom");
            device.Until("== MainActivity ==");
        }

        string MyTurn(int key) => device.Phone.Command("push sfs UserTurn {\"roomName\":\"RING#5002\",\"playerid\":1001,\"gameStateKey\":" + key +
            ",\"raiseToDecimal\":4.0,\"raiseToHighDecimal\":140.0,\"PlayerActionChoices\":\"{\\\"raiseAllowed\\\":true,\\\"raiseLowDecimal\\\":4.0,\\\"raiseHighDecimal\\\":140.0," +
            "\\\"raiseStepDecimal\\\":1.0,\\\"callAllowed\\\":true,\\\"callAmountDecimal\\\":2.0,\\\"foldAllowed\\\":true,\\\"turnTime\\\":20,\\\"totalPotAmountDecimal\\\":3.0}\"}");
    }
}
