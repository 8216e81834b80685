// Part of the device stand-in: a device in a fresh app process, for tests. Android runs an app in
// a process of its own, so the app's and the platform's static state start empty at every launch;
// inside one test run that is an AssemblyLoadContext of its own holding a new copy of the device,
// the platform stand-in, the app and the server stand-ins. It is driven through the same text
// commands as the console program.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace DeviceHost
{
    public sealed class DeviceProcess : IDisposable
    {
        readonly object device;
        readonly MethodInfo start, command, screen, dispose;

        /// <summary>A device with the program's options (--data DIR, --state NAME, --no-socket), not started yet.</summary>
        public DeviceProcess(params string[] args)
        {
            var context = new ProcessContext(Path.GetDirectoryName(typeof(Device).Assembly.Location));
            var asm = context.LoadFromAssemblyPath(typeof(Device).Assembly.Location);
            var type = asm.GetType(typeof(Device).FullName, true);
            device = type.GetMethod("FromArgs").Invoke(null, new object[] { args });
            start = type.GetMethod("Start");
            command = type.GetMethod("Command");
            screen = type.GetMethod("Screen");
            dispose = type.GetMethod("Dispose");
        }

        /// <summary>Starts the servers, the app and its launcher activity; returns the first screen.</summary>
        public string Start() { return (string)Call(start, new object[] { null }); }

        public string Command(string line) { return (string)Call(command, line); }

        public string Screen() { return (string)Call(screen); }

        public void Dispose() { Call(dispose); }

        object Call(MethodInfo m, params object[] args)
        {
            try
            {
                return m.Invoke(device, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Loads every assembly found next to the device (the app, the stand-ins, their packages) anew; the framework is shared.</summary>
        sealed class ProcessContext : AssemblyLoadContext
        {
            readonly string dir;

            public ProcessContext(string dir) : base("app process " + Guid.NewGuid().ToString("N").Substring(0, 8)) { this.dir = dir; }

            protected override Assembly Load(AssemblyName name)
            {
                var n = name.Name;
                if (n.StartsWith("System.") || n.StartsWith("Microsoft.") || n == "netstandard" || n == "mscorlib" || n.StartsWith("xunit"))
                    return null;
                var path = Path.Combine(dir, n + ".dll");
                return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }
    }
}
