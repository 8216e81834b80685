// Stand-in for the SmartFoxServer 2X client's logger (Sfs2X.Logging), written from the app's calls.
using System.Collections.Generic;
using Sfs2X.Core;

namespace Sfs2X.Logging
{
    public enum LogLevel
    {
        DEBUG = 100,
        INFO = 200,
        WARN = 300,
        ERROR = 400,
    }

    /// <summary>
    /// The client's log. Messages at or above LoggingLevel go to standard error when the client was
    /// made with debug on; with EnableEventDispatching they also reach the log listeners of their
    /// level as events carrying "message".
    /// </summary>
    public class Logger
    {
        readonly SmartFox owner;

        internal Logger(SmartFox owner)
        {
            this.owner = owner;
        }

        public bool EnableEventDispatching { get; set; }
        public bool EnableConsoleTrace { get; set; }
        public LogLevel LoggingLevel { get; set; } = LogLevel.INFO;

        public void Debug(params string[] messages) => Log(LogLevel.DEBUG, string.Join(" ", messages));
        public void Info(params string[] messages) => Log(LogLevel.INFO, string.Join(" ", messages));
        public void Warn(params string[] messages) => Log(LogLevel.WARN, string.Join(" ", messages));
        public void Error(params string[] messages) => Log(LogLevel.ERROR, string.Join(" ", messages));

        void Log(LogLevel level, string message)
        {
            if (level < LoggingLevel)
                return;
            if (EnableConsoleTrace)
                System.Console.Error.WriteLine("[SFS - " + level + "] " + message);
            if (EnableEventDispatching)
                owner.DispatchLogEvent(level, new Dictionary<string, object> { { "message", message } });
        }
    }
}
