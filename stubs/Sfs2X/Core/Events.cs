// Stand-in for the SmartFoxServer 2X client's events (Sfs2X.Core), written from the app's calls.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary<string, object> args = null)
        {
            Type = type;
            Params = args ?? new Dictionary<string, object>();
        }

        public string Type { get; private set; }
        public IDictionary<string, object> Params { get; private set; }
        public object Target { get; set; }

        public override string ToString() => Type;
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string CONNECTION_ATTEMPT_HTTP = "connectionAttemptHttp";
        public const string SOCKET_ERROR = "socketError";
        public const string CRYPTO_INIT = "cryptoInit";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string ROOM_ADD = "roomAdd";
        public const string ROOM_REMOVE = "roomRemove";
        public const string EXTENSION_RESPONSE = "extensionResponse";

        public SFSEvent(string type, IDictionary<string, object> args = null) : base(type, args)
        {
        }
    }

    /// <summary>Named by the app only as an alias target (GameFragment.ActivatePlayerSeats.cs); it has no members.</summary>
    public static class StatusCode
    {
    }
}
