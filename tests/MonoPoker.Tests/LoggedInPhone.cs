// The logged-in device the lobby's and the tournaments' tests share: one device logs in once (splash →
// login → MainActivity, SmartFox log-in by session token). With --log the screen carries the requests
// the servers got ("** sfs: USER COMMAND {…}", "** rest: …").
using System;
using DeviceHost;

namespace MonoPoker.Tests
{
    public sealed class LoggedInPhone : IDisposable
    {
        public DeviceProcess Phone { get; } = new DeviceProcess("--log");
        /// <summary>The lobby as it first showed after the log-in.</summary>
        public string FirstLobby { get; }

        public LoggedInPhone()
        {
            Phone.StartAtLogin();
            FirstLobby = Phone.LogIn("Balance:  2500");
            // the push socket connects after the game server's log-in
            FirstLobby += Until("socket.io: CONNECT");
        }

        /// <summary>Lets the app run until the screen shows <paramref name="text"/> (or the time is up); returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15) => Phone.Until(text, seconds);

        public void Dispose() => Phone.Dispose();
    }
}
