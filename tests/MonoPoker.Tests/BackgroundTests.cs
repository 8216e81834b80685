// The background part, through the app's own code on the device stand-in: the SDKs the
// application starts and the data it hands them (analytics, attribution, session recording, the
// engagement binding and its callbacks), and the game-server session kept over a network switch
// and a lost connection. "sdk calls" lists what the app handed the analytics stand-ins and the
// bindings' absent Java SDKs; "--log" shows the requests the game-server stand-in received.
using System;
using System.Linq;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    /// <summary>One device, past the permission prompt and logged in as player1 (id 1001), for the whole class.</summary>
    public sealed class BackgroundPhone : IDisposable
    {
        public readonly DeviceProcess Phone = new DeviceProcess("--no-socket", "--log");
        /// <summary>Everything the device showed during the start and the log-in.</summary>
        public readonly string StartLog;

        public BackgroundPhone()
        {
            StartLog = Phone.StartAtLogin() + Phone.LogIn("game.userJoinedList");
        }

        /// <summary>Lets the app run until what it shows (with the server log) contains <paramref name="text"/>; returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15) => Phone.Until(text, seconds);

        /// <summary>The lines "sdk calls WORD" lists.</summary>
        public string[] Calls(string word) =>
            Phone.Command("sdk calls " + word).Split('\n').Where(l => l.StartsWith("** call ")).Select(l => l.Substring(8)).ToArray();

        public void Dispose() => Phone.Dispose();
    }

    public partial class BackgroundTests : IClassFixture<BackgroundPhone>
    {
        readonly BackgroundPhone device;

        public BackgroundTests(BackgroundPhone device) { this.device = device; }

        // AN1, AN3, X1, X4, X5, Y1, Y2: GameApplication.OnCreate starts the SDKs with its keys and the device id.
        [Fact]
        public void TheApplicationStartsTheSdksWithItsKeysAndRegistersTheCallbacks()
        {
            Assert.DoesNotContain("!! the app crashed", device.StartLog);
            var flyer = device.Calls("AppsFlyer.");
            Assert.Contains("AppsFlyer.Init(YOUR_APPSFLYER_DEV_KEY)", flyer);
            Assert.Contains("AppsFlyer.SetAndroidIdData(5f3c2a1b9e8d7c60)", flyer);
            Assert.Contains("AppsFlyer.RegisterConversionListener(MonoPoker.AppsFlyerConversionDelegate)", flyer);
            var uxcam = device.Calls("UXCam.");
            Assert.Contains("UXCam.StartWithKey(YOUR_UXCAM_APP_KEY)", uxcam);
            Assert.Contains("UXCam.OccludeAllTextFields(True)", uxcam);
            var engage = device.Calls("com/");
            Assert.Contains(engage, c => c.Contains("Builder.setWebEngageKey.") && c.EndsWith("(YOUR_WEBENGAGE_LICENSE_CODE)"));
            Assert.Contains(engage, c => c.Contains("Builder.setDebugMode.") && c.EndsWith("(True)"));
            Assert.Contains(engage, c => c.Contains("PrideNo.registerPushNotificationCallback.") && c.EndsWith("(MonoPoker.MyPushNotificationCallbacks)"));
            Assert.Contains(engage, c => c.Contains("PrideNo.registerInAppNotificationCallback.") && c.EndsWith("(MonoPoker.Utilities.InAppNotificationCallbacks)"));
            Assert.Contains("WebEngage.OnActivityResumed(SplashActivity)", device.Calls("WebEngage.On"));
        }

        // AN1, AN2, AN4, X2, X3: after the log-in the events carry the player's id and name, and the lobby is the screen.
        [Fact]
        public void TheLogInIsReportedWithThePlayersIdAndTheLobbyScreen()
        {
            Assert.Contains(device.Calls("Firebase.LogEvent(UX"), c => c.Contains("user_id=1001") && c.Contains("user_name=player1"));
            Assert.Contains(device.Calls("Firebase.SetCurrentScreen"), c => c.StartsWith("Firebase.SetCurrentScreen(Lobby View, MainActivity"));
            Assert.Contains("com/prideno/sdk/android/User.login.(Ljava/lang/String;)V(1001)", device.Calls("User.login"));
            // X2, X3: through the binding's invokers (the screen data crosses as a Java map)
            Assert.Contains(device.Calls("Analytics.screenNavigated"), c => c.EndsWith("(lobby, Android.Runtime.JavaDictionary`2[System.String,Java.Lang.Object])"));
            Assert.Contains("AppsFlyer.TrackEvent(First_Install, {af_customer_user_id=, player_id=-1})", device.Calls("First_Install"));
            // AN4: the audit log goes with the game-server commands, holding the parts appInitData asks for (app, device, network, location)
            Assert.Contains("sfs: player1 game.account {\"chipType\":\"\",\"roomName\":\"\",\"al\":\"ai,di,ni,li\"}", device.StartLog);
        }

        // B2, B3: a switch from Wi-Fi to mobile data, then the game server loses the connection: the
        // app logs in again by itself and tells the server the network switched.
        [Fact]
        public void AfterANetworkSwitchAndALostConnectionTheAppReconnectsAndReportsTheSwitch()
        {
            var s = device.Phone.Command("broadcast network-mobile");
            s += device.Phone.Command("drop sfs");
            s += device.Until("game.onBackground");
            Assert.Contains("sfs: player1 game.onBackground {\"IsNetworkSwitch\":true,", s);
            Assert.Contains("sfs: player1 user.getUserSettings", s.Substring(s.IndexOf("game.onBackground", StringComparison.Ordinal)));
            // AN4: the log-in after it posts the phone's language and app list, which the server's apistatus still asks for
            s += device.Until("pokerrest/userapps -> 200");
            Assert.Contains("rest: POST tomcat pokerrest/userlanguage -> 200", s);
            Assert.Contains("rest: POST tomcat pokerrest/userapps -> 200", s);
            device.Phone.Command("broadcast network-wifi");
        }

        // X5, N2: the engagement SDK reports a tap on an in-app message's button; its link opens the cashier with the amount.
        [Fact]
        public void ATapOnAnInAppMessagesCashierButtonOpensTheCashierWithItsAmount()
        {
            var s = device.Phone.Command("sdk inapp-clicked b1 {\"actions\":[{\"actionEId\":\"b1\",\"actionText\":\"Add\",\"actionLink\":\"w%3A%2F%2Fp%2Fopen_url_in_browser%2Ftype%3Acashier%23amount%3A100%23bonuscode%3AX\",\"actionCategory\":\"CTA\",\"type\":\"DEEP_LINK\",\"isPrime\":true}]}");
            Assert.Contains("== CashierActivity ==", s);
            Assert.Contains("txtChooseAnotherAmount  EditText  \"100\"", s);
            BackToLobby();
        }

        // AN1: AppsFlyer's conversion data of a first launch; its cashier action opens the cashier with the amount.
        [Fact]
        public void AFirstLaunchConversionWithACashierActionOpensTheCashierWithItsAmount()
        {
            var s = device.Phone.Command("sdk conversion {\"is_first_launch\":\"true\",\"media_source\":\"campaignA\",\"actiontype\":\"cashier\",\"amount\":\"500\"}");
            Assert.Contains("== CashierActivity ==", s);
            Assert.Contains("txtChooseAnotherAmount  EditText  \"500\"", s);
            BackToLobby();
        }

        void BackToLobby()
        {
            device.Phone.Command("tap imgBuyChipBankingLobby");
            Assert.Contains("== MainActivity ==", device.Until("== MainActivity =="));
        }
    }

    // B3: the game server says this account logged in on another device; the session ends with the code's message.
    public class ForcedLogOutTests : IClassFixture<BackgroundPhone>
    {
        readonly BackgroundPhone device;

        public ForcedLogOutTests(BackgroundPhone device) { this.device = device; }

        [Fact]
        public void ALogInOnAnotherDeviceDisconnectsThisOne()
        {
            var s = device.Phone.Command("push sfs userDisconnect {\"userNewDevice\":\"Pixel 7\"}");
            Assert.Contains("alertMessage  TextView  \"Since, you have logged in on Pixel 7, you are being disconnected from this device\"", s);
            s = device.Phone.Command("wait 6");
            Assert.DoesNotContain("KeepAlive", s);
        }
    }

    // At the table RING#5002 (NL Hold'em 1/2), opened from the cash lobby.
    public class AtTableTests : IClassFixture<BackgroundPhone>
    {
        readonly BackgroundPhone device;

        public AtTableTests(BackgroundPhone device) { this.device = device; }

        /// <summary>Opens the table unless it is open; returns what the device showed.</summary>
        string AtTable()
        {
            var s = device.Phone.Screen();
            if (s.Contains("== GameActivity =="))
                return s;
            device.Phone.Command("tap Skip");
            device.Phone.Command("item lvCashFreerollRooms 1");
            return s + device.Until("game.clientready");
        }

        string MyTurn(int key) => device.Phone.Command("push sfs UserTurn {\"roomName\":\"RING#5002\",\"playerid\":1001,\"gameStateKey\":" + key +
            ",\"raiseToDecimal\":4.0,\"raiseToHighDecimal\":140.0,\"PlayerActionChoices\":\"{\\\"raiseAllowed\\\":true,\\\"raiseLowDecimal\\\":4.0,\\\"raiseHighDecimal\\\":140.0," +
            "\\\"raiseStepDecimal\\\":1.0,\\\"callAllowed\\\":true,\\\"callAmountDecimal\\\":2.0,\\\"foldAllowed\\\":true,\\\"turnTime\\\":20,\\\"totalPotAmountDecimal\\\":3.0}\"}");

        // B4: the game server loses the connection while the table is open; after the app logs in
        // again the server lists the rooms the player still sits in and the app rejoins the table.
        [Fact]
        public void AfterALostConnectionTheOpenTableIsRestored()
        {
            Assert.Contains("== GameActivity ==", AtTable());
            var s = device.Phone.Command("drop sfs");
            s += device.Until("game.clientready");
            var again = s.Substring(s.IndexOf("sfs: player1 user.getUserSettings", StringComparison.Ordinal));
            Assert.Contains("sfs: player1 game.clientready {\"reCon\":false", again);
            Assert.Contains("== GameActivity ==", device.Phone.Screen());
        }

        // B1: with the screen off the game is silent (my turn plays no sound) until it comes on again.
        [Fact]
        public void WithTheScreenOffMyTurnPlaysNoSoundAndWithItOnAgainItDoes()
        {
            if (!AtTable().Contains("txtUser  TextView  \"player1\""))
            {
                device.Phone.Command("tap rlSitHere");
                device.Phone.Command("tap btnBuyOK");
                Assert.Contains("txtUser  TextView  \"player1\"", device.Until("txtUser  TextView  \"player1\""));
            }
            // my cards come before my turn (a turn without them makes the app reconnect)
            device.Phone.Command("push sfs HoleCard {\"roomName\":\"RING#5002\",\"HoleCard\":\"{\\\"holeCards\\\":[{\\\"face\\\":{\\\"text\\\":\\\"K\\\",\\\"value\\\":13},\\\"suit\\\":{\\\"text\\\":\\\"H\\\",\\\"value\\\":2}}," +
                "{\\\"face\\\":{\\\"text\\\":\\\"10\\\",\\\"value\\\":10},\\\"suit\\\":{\\\"text\\\":\\\"S\\\",\\\"value\\\":3}}]}\"}");
            device.Phone.Command("broadcast screen-off");
            var s = MyTurn(7);
            Assert.Contains("button_Footer_Call", s);
            Assert.DoesNotContain("-- sound:", s);
            device.Phone.Command("broadcast screen-on");
            s = MyTurn(8);
            Assert.Contains("-- sound: raw/YourTurn", s);
        }
    }
}
