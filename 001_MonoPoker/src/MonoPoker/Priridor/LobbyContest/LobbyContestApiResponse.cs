/*
 * Shapes the lobby contest API reply: a status flag, an error string and a list of entries, each
 * holding a code, a message and a list of contest records. The web-view variant keeps its data as
 * untyped objects.
 */
using System.Collections.Generic;

namespace MonoPoker.Priridor.LobbyContest
{
    public class LobbyContestApiResponse
    {
        public bool status { get; set; }
        public string error { get; set; }
        public List<LobbyContestList> data { get; set; }
    }

    /// <summary>
    /// A struct, so items read from the list are copies; a property cannot be set through the list
    /// indexer, so an element must be copied out, changed and stored back.
    /// </summary>
    public struct LobbyContestList
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<LobbyContestData> data { get; set; }

    }

    public struct LobbyContestData
    {
        public string tag { get; set; }
        public string name { get; set; }
        public string leagueId { get;set; }
        public int template { get; set; }
        public int notificationCount { get; set; }
        public string leagueType { get; set; }
        public string contestType { get; set; }
    }

    public class LobbyContestWebViewApiResponse
    {
        public bool status { get; set; }
        public string error { get; set; }
        public List<object> data { get; set; }
    }
}
