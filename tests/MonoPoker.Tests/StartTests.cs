// The first job, through the app's own code on the device stand-in: the splash screen asks
// for the storage permission (a refusal brings the code's own prompt back), fetches appInitData and
// the version and geo checks from the server stand-ins and opens the login screen; a device the
// geo check places in a blocked state stays on the block panel unless the location it shares is in an
// allowed state. A marketing link opened while the app
// runs takes the person to its target after the log-in.
using System.Diagnostics;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    // devices share the process's MONOPOKER_APPINIT_URL: one at a time
    [Collection("Device")]
    public class StartTests
    {
        /// <summary>Lets the app run ("wait 1") until the screen shows <paramref name="text"/> or the time is up; returns the last screen.</summary>
        static string Until(DeviceProcess phone, string text, int seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            var s = phone.Screen();
            while (!s.Contains(text) && clock.Elapsed.TotalSeconds < seconds)
                s = phone.Command("wait 1");
            return s;
        }

        /// <summary>"click here" on the geo panel, allows the location, and the device gets a fix at "LAT LON STATE".</summary>
        static void ShareLocation(DeviceProcess phone, string place)
        {
            Assert.Contains("ACCESS_FINE_LOCATION?", phone.Command("tap geoShareClickHere"));
            phone.Command("tap allow");
            phone.Command("location " + place);
        }

        [Fact]
        public void SplashAsksForStorageAndOpensLoginUnlessTheStateIsBlocked()
        {
            using (var phone = new DeviceProcess("--no-socket"))
            {
                var s = phone.Start();
                Assert.Contains("== SplashActivity ==", s);
                Assert.Contains("buttons: [Continue] [Exit]", s);
                Assert.Matches("permission prompt: allow .* to use WRITE_EXTERNAL_STORAGE\\?", phone.Command("tap Continue"));
                s = phone.Command("tap deny");
                Assert.Contains("App can not proceed until the requisite permissions are given", s);
                Assert.DoesNotContain("LoginActivity", s);
                phone.Command("tap Continue");
                phone.Command("tap allow");
                s = Until(phone, "== LoginActivity ==");
                Assert.Contains("== LoginActivity ==", s);
                s = phone.Command("tap btnToLogin");
                Assert.Contains("txtLoginUserName  EditText", s);
                Assert.Contains("txtLoginPassword  EditText", s);
                Assert.Contains("btnLogin  Button", s);
                // S4: a marketing link opened at the login screen; its target (the cashier with the amount) opens after the log-in
                s = phone.Command("open https://talrodor.onelink.me/paLO/offer?actiontype=cashier&amount=500");
                Assert.DoesNotContain("!!", s);
                Assert.Contains("== LoginActivity ==", s);
                phone.Command("type txtLoginUserName player1");
                phone.Command("type txtLoginPassword Secret#123");
                phone.Command("tap btnLogin");
                s = Until(phone, "== CashierActivity ==");
                Assert.Contains("txtChooseAnotherAmount  EditText  \"500\"", s);
            }
            using (var phone = new DeviceProcess("--no-socket", "--state", "Assam"))
            {
                phone.Start();
                phone.Command("tap Continue");
                phone.Command("tap allow");
                var s = Until(phone, "geoMsg1");
                Assert.Contains("== SplashActivity ==", s);
                Assert.Contains("suspended our services and support in state of Assam", s);
                s = phone.Command("wait 5");
                Assert.Contains("== SplashActivity ==", s);
                Assert.Contains("geoMsg1", s);
                Assert.DoesNotContain("LoginActivity", s);
                // S3: the person shares the location, and it is in a blocked state
                ShareLocation(phone, "26.14 91.74 Assam");
                s = Until(phone, "Access Denied");
                Assert.Contains("geoMsg2  TextView  \"Sorry! Access Denied. The location shared is Assam.\"", s);
                Assert.DoesNotContain("LoginActivity", phone.Command("wait 2"));
            }
            // S3: the address places the device in Assam, but the location it shares is in Delhi
            using (var phone = new DeviceProcess("--no-socket", "--state", "Assam"))
            {
                phone.Start();
                phone.Command("tap Continue");
                phone.Command("tap allow");
                Until(phone, "geoShareClickHere");
                ShareLocation(phone, "28.61 77.21 Delhi");
                Assert.Contains("== LoginActivity ==", Until(phone, "== LoginActivity =="));
            }
        }

        // S2: below the oldest allowed version the update is mandatory (Exit ends the app); below the newest it is offered and installs
        [Fact]
        public void S2_AnUpdateIsDownloadedAndInstalledAndAMandatoryOneExits()
        {
            using (var phone = new DeviceProcess("--no-socket", "--latest", "1.2", "--min", "1.1"))
            {
                phone.Start();
                phone.Command("tap Continue");
                phone.Command("tap allow");
                var s = Until(phone, "buttons: [OK] [Exit]");
                Assert.Contains("Newer version of this app is available", s);
                s = phone.Command("tap Exit");
                Assert.Contains("the app ended its process", s);
            }
            using (var phone = new DeviceProcess("--no-socket", "--log", "--latest", "1.2"))
            {
                phone.Start();
                phone.Command("tap Continue");
                phone.Command("tap allow");
                Assert.Contains("buttons: [OK] [Remind Later]", Until(phone, "Remind Later"));
                var s = phone.Command("tap OK") + Until(phone, "package-archive");
                Assert.Contains("GET root downloads/monopoker-cash-phone-1.2.apk -> 200", s);
                Assert.Contains("-- left the app: Intent { act=android.intent.action.VIEW dat=content://com.talrodor.cashApp/files/sdcard/monopoker-update-1.2.apk typ=application/vnd.android.package-archive", s);
            }
        }
    }
}
