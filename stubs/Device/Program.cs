// Part of the device stand-in: the console program. Starts the device (servers, app, launcher
// activity), prints the screen, then reads commands from standard input and prints the screen
// after each. What the app writes to the console goes to the device log (logcat.txt in the data
// dir; also to standard error with --log). Options: --data DIR, --state NAME, --latest VERSION, --min VERSION, --log, --no-socket.
using System;
using System.IO;

namespace DeviceHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Device device;
            try
            {
                device = Device.FromArgs(args);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            var screen = Console.Out;
            Directory.CreateDirectory(device.DataDir);
            var logcat = new StreamWriter(Path.Combine(device.DataDir, "logcat.txt"), true) { AutoFlush = true };
            TextWriter log = device.ShowServerLog ? new Tee(logcat, Console.Error) : (TextWriter)logcat;
            Console.SetOut(TextWriter.Synchronized(log));
            Console.SetError(TextWriter.Synchronized(log));
            using (device)
            {
                screen.WriteLine("Starting the servers and the app (data dir " + device.DataDir + ") ...");
                var first = device.Start();
                screen.WriteLine("servers: appInitData " + device.Servers.AppInitUrl + ", socket.io " + device.Servers.SocketUrl + ", SmartFox 127.0.0.1:" + device.Servers.SfsPort);
                screen.Write(Device.Usage);
                screen.Write(first);
                bool piped = Console.IsInputRedirected;
                while (true)
                {
                    screen.Write("> ");
                    screen.Flush();
                    var line = Console.In.ReadLine();
                    if (piped) screen.WriteLine(line ?? "");
                    if (line == null || line.Trim() == "quit") break;
                    screen.Write(device.Command(line));
                }
            }
            screen.Flush();
            // the app's own threads (sockets, timers) end with the process, as on a device
            Environment.Exit(0);
            return 0;
        }

        /// <summary>Writes to two writers.</summary>
        sealed class Tee : TextWriter
        {
            readonly TextWriter a, b;
            public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
            public override System.Text.Encoding Encoding { get { return a.Encoding; } }
            public override void Write(char value) { a.Write(value); b.Write(value); }
            public override void Write(string value) { a.Write(value); b.Write(value); }
            public override void WriteLine(string value) { a.WriteLine(value); b.WriteLine(value); }
            public override void Flush() { a.Flush(); b.Flush(); }
        }
    }
}
