// Part of the device stand-in: the console program. Starts the device (servers, app, launcher
// activity), prints the screen, then reads commands from standard input and prints the screen
// after each. Options: --data DIR (keep the app's data there), --log (show server requests).
using System;

namespace DeviceHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataDir = null;
            bool log = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length) dataDir = args[++i];
                else if (args[i] == "--log") log = true;
            }
            using (var device = new Device(dataDir) { ShowServerLog = log })
            {
                Console.WriteLine("Starting the servers and the app ...");
                device.Start();
                Console.WriteLine("servers: appInitData " + device.Servers.AppInitUrl + ", socket.io " + device.Servers.SocketUrl + ", SmartFox 127.0.0.1:" + device.Servers.SfsPort);
                Console.WriteLine("commands: tap ID | type ID TEXT | item ID N | back | push socket EVENT JSON | push sfs COMMAND JSON | broadcast ACTION | open URI | screen | wait SECONDS | quit");
                Console.Write(device.Screen());
                string line;
                while (true)
                {
                    Console.Write("> ");
                    line = Console.ReadLine();
                    if (line == null || line.Trim() == "quit") break;
                    Console.Write(device.Run(line));
                }
            }
            return 0;
        }
    }
}
