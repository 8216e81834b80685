// The background part (issue 15), through the app's own code on the device stand-in: the SDKs the
// application starts and the data it hands them (analytics, attribution, session recording, the
// engagement binding and its callbacks), and the game-server session kept over a network switch
// and a lost connection. "sdk calls" lists what the app handed the analytics stand-ins and the
// bindings' absent Java SDKs; "--log" shows the requests the game-server stand-in received.
using System;
using System.Diagnostics;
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
            var log = Phone.Start();
            log += Phone.Command("tap Continue");
            log += Phone.Command("tap allow");
            log += Until("== LoginActivity ==");
            log += Phone.Command("tap btnToLogin");
            log += Phone.Command("type txtLoginUserName player1");
            log += Phone.Command("type txtLoginPassword Secret#123");
            log += Phone.Command("tap btnLogin");
            log += Until("game.userJoinedList");
            StartLog = log;
        }

        /// <summary>Lets the app run until what it shows (with the server log) contains <paramref name="text"/>; returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15)
        {
            var clock = Stopwatch.StartNew();
            var all = Phone.Screen();
            if (all.Contains(text))
                return all;
            while (!all.Contains(text) && clock.Elapsed.TotalSeconds < seconds)
                all += Phone.Command("wait 1");
            return all;
        }

        /// <summary>The lines "sdk calls WORD" lists.</summary>
        public string[] Calls(string word) =>
            Phone.Command("sdk calls " + word).Split('\n').Where(l => l.StartsWith("** call ")).Select(l => l.Substring(8)).ToArray();

        public void Dispose() => Phone.Dispose();
    }

    public class BackgroundTests : IClassFixture<BackgroundPhone>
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

        // AN1, AN2, X3: after the log-in the events carry the player's id and name, and the lobby is the screen.
        [Fact]
        public void TheLogInIsReportedWithThePlayersIdAndTheLobbyScreen()
        {
            Assert.Contains(device.Calls("Firebase.LogEvent(UX"), c => c.Contains("user_id=1001") && c.Contains("user_name=player1"));
            Assert.Contains(device.Calls("Firebase.SetCurrentScreen"), c => c.StartsWith("Firebase.SetCurrentScreen(Lobby View, MainActivity"));
            Assert.Contains(device.Calls("Analytics.screenNavigated"), c => c.EndsWith("(lobby, System.Collections.Generic.Dictionary`2[System.String,Java.Lang.Object])"));
            Assert.Contains("AppsFlyer.TrackEvent(First_Install, {af_customer_user_id=, player_id=-1})", device.Calls("First_Install"));
        }

        // B2, B3: a switch from Wi-Fi to mobile data, then the game server loses the connection: the
        // app logs in again by itself and tells the server the network switched.
        [Fact]
        public void AfterANetworkSwitchAndALostConnectionTheAppReconnectsAndReportsTheSwitch()
        {
            var s = device.Phone.Command("broadcast network-mobile");
            s += device.Phone.Command("drop sfs");
            s += device.Until("game.onBackground");
            Assert.Contains("sfs: player1 game.onBackground {\"IsNetworkSwitch\":true}", s);
            Assert.Contains("sfs: player1 user.getUserSettings", s.Substring(s.IndexOf("game.onBackground", StringComparison.Ordinal)));
            s = device.Until("KeepAlive", 10);
            Assert.Contains("sfs: player1 KeepAlive", s);
            device.Phone.Command("broadcast network-wifi");
        }

        // X5, N2: the engagement SDK reports a tap on an in-app message's button; its link opens the cashier.
        [Fact]
        public void ATapOnAnInAppMessagesCashierButtonOpensTheCashier()
        {
            var s = device.Phone.Command("sdk inapp-clicked b1 {\"actions\":[{\"actionEId\":\"b1\",\"actionText\":\"Add\",\"actionLink\":\"w%3A%2F%2Fp%2Fopen_url_in_browser%2Ftype%3Acashier%23amount%3A100%23bonuscode%3AX\",\"actionCategory\":\"CTA\",\"type\":\"DEEP_LINK\",\"isPrime\":true}]}");
            Assert.Contains("== CashierActivity ==", s);
            device.Phone.Command("back");
        }
    }
}
