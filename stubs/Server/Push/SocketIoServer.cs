// Stand-in for the game's socket.io push server: runs stubs/Server/socket/server.js (npm
// socket.io@2) as a child process on 127.0.0.1 and pushes events to the connected app through
// that script's local control port.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server.Push
{
    public class SocketIoServer : IDisposable
    {
        Process process;
        readonly ManualResetEventSlim ready = new ManualResetEventSlim();
        readonly HttpClient http = new HttpClient();
        public int Port { get; private set; }
        public int ControlPort { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
        /// <summary>Lines the script prints (CONNECT id, DISCONNECT id, REJECT ...).</summary>
        public event Action<string> Log;
        /// <summary>Player ids with a connected socket.</summary>
        public readonly HashSet<string> Connected = new HashSet<string>();

        /// <summary>The folder holding server.js: MONOPOKER_SOCKET_DIR, else stubs/Server/socket found above the running assembly.</summary>
        public static string FindScriptDir()
        {
            var env = Environment.GetEnvironmentVariable("MONOPOKER_SOCKET_DIR");
            if (!string.IsNullOrEmpty(env) && File.Exists(Path.Combine(env, "server.js"))) return env;
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    var p = Path.Combine(d.FullName, "stubs", "Server", "socket");
                    if (File.Exists(Path.Combine(p, "server.js"))) return p;
                }
            }
            throw new FileNotFoundException("stubs/Server/socket/server.js not found (set MONOPOKER_SOCKET_DIR)");
        }

        static void Run(string dir, string file, string args)
        {
            var psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                var err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(file + " " + args + " failed: " + err);
            }
        }

        public void Start(string restBaseUrl, int port = 0, int controlPort = 0)
        {
            var dir = FindScriptDir();
            if (!Directory.Exists(Path.Combine(dir, "node_modules", "socket.io")))
                Run(dir, "npm", "install --no-audit --no-fund");
            Port = port == 0 ? Rest.RestServer.FreePort() : port;
            ControlPort = controlPort == 0 ? Rest.RestServer.FreePort() : controlPort;
            var psi = new ProcessStartInfo("node", "server.js " + Port + " " + ControlPort + " " + restBaseUrl)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                // the script exits when this pipe closes, so it never outlives this process
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => OnLine(e.Data);
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) Log?.Invoke("socket.io: " + e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            if (!ready.Wait(TimeSpan.FromSeconds(20)))
                throw new TimeoutException("the socket.io stand-in did not start");
        }

        void OnLine(string line)
        {
            if (line == null) return;
            if (line == "READY") { ready.Set(); return; }
            lock (Connected)
            {
                if (line.StartsWith("CONNECT ")) Connected.Add(line.Substring(8));
                else if (line.StartsWith("DISCONNECT ")) Connected.Remove(line.Substring(11));
            }
            Log?.Invoke("socket.io: " + line);
        }

        /// <summary>
        /// Emits EVENT with the JSON value (object, array, string ...; text that is not JSON goes as
        /// a string) to every connected client, or to one player's. Returns how many got it.
        /// </summary>
        public int Push(string eventName, string json, int? userId = null)
        {
            JToken data;
            try { data = string.IsNullOrWhiteSpace(json) ? JValue.CreateNull() : JToken.Parse(json); }
            catch (JsonReaderException) { data = new JValue(json); }
            var msg = new JObject { ["event"] = eventName, ["data"] = data };
            if (userId.HasValue) msg["userId"] = userId.Value.ToString();
            var resp = http.PostAsync("http://127.0.0.1:" + ControlPort + "/emit", new StringContent(msg.ToString(Formatting.None), Encoding.UTF8, "application/json")).Result;
            var body = resp.Content.ReadAsStringAsync().Result;
            try { return (int)JObject.Parse(body)["sent"]; } catch { return 0; }
        }

        public void Dispose()
        {
            try
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(3000);
                }
            }
            catch { }
            process = null;
        }
    }
}
