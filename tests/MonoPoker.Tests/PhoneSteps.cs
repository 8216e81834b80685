// The steps every device fixture takes: the app runs until it shows a text; the start from the splash
// screen past the storage permission to the login screen; player1's log-in; logging out and in as another.
using System.Diagnostics;
using DeviceHost;

namespace MonoPoker.Tests
{
    static class PhoneSteps
    {
        /// <summary>Lets the app run until what it shows contains <paramref name="text"/> (or the time is up); returns all it showed meanwhile.</summary>
        public static string Until(this DeviceProcess phone, string text, int seconds = 15)
        {
            var clock = Stopwatch.StartNew();
            var all = phone.Screen();
            while (!all.Contains(text) && clock.Elapsed.TotalSeconds < seconds)
                all += phone.Command("wait 1");
            return all;
        }

        /// <summary>Starts the app and goes past the storage permission to the login screen; returns all it showed.</summary>
        public static string StartAtLogin(this DeviceProcess phone)
        {
            var log = phone.Start();
            log += phone.Command("tap Continue");
            log += phone.Command("tap allow");
            return log + phone.Until("== LoginActivity ==");
        }

        /// <summary>From the login screen, logs in as player1 and lets the app run until it shows <paramref name="until"/>; returns all it showed.</summary>
        public static string LogIn(this DeviceProcess phone, string until)
        {
            var log = phone.Command("tap btnToLogin");
            log += phone.Command("type txtLoginUserName player1");
            log += phone.Command("type txtLoginPassword Secret#123");
            return log + phone.Command("tap btnLogin") + phone.Until(until);
        }

        /// <summary>Logs out (confirming it when a table is open) and, from the login screen, logs in as <paramref name="user"/>.</summary>
        public static void LogOutAndIn(this DeviceProcess phone, string user)
        {
            if (phone.Command("tap txtLogout").Contains("btnAlertYes  "))
                phone.Command("tap btnAlertYes");
            phone.Until("txtLoginUserName");
            phone.Command("type txtLoginUserName " + user);
            phone.Command("type txtLoginPassword Secret#123");
            phone.Command("tap btnLogin");
        }
    }
}
