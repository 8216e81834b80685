// Stand-in for namespaces of the SmartFoxServer 2X client that the app names in `using` lines only
// (GameController.TourneyEvents.cs and others); no type from them is used, but C# needs each namespace to exist.
namespace Sfs2X.Entities.Invitation
{
    internal static class NamespacePlaceholder { }
}

namespace Sfs2X.Entities.Match
{
    internal static class NamespacePlaceholder { }
}

namespace Sfs2X.Requests.Buddylist
{
    internal static class NamespacePlaceholder { }
}
