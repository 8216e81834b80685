// Shared by the analytics and attribution stand-ins in this project (AppsFlyer, Firebase,
// App Center, UXCam): they record each call here, in memory, and do nothing else. Tests read
// AnalyticsCalls.Snapshot().
using System.Collections.Generic;
using System.Linq;

namespace Libraries
{
    /// <summary>One recorded call to an analytics stand-in.</summary>
    public sealed class AnalyticsCall
    {
        internal AnalyticsCall(string library, string member, object[] arguments)
        {
            Library = library;
            Member = member;
            Arguments = arguments;
        }

        /// <summary>"AppsFlyer", "Firebase", "AppCenter" or "UXCam".</summary>
        public string Library { get; }
        public string Member { get; }
        public IReadOnlyList<object> Arguments { get; }

        public override string ToString() =>
            Library + "." + Member + "(" + string.Join(", ", Arguments.Select(a => a is System.Collections.IDictionary d
                ? "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + d[k])) + "}" : a?.ToString() ?? "null")) + ")";
    }

    /// <summary>The calls made so far to the analytics stand-ins, in order.</summary>
    public static class AnalyticsCalls
    {
        static readonly List<AnalyticsCall> calls = new List<AnalyticsCall>();

        internal static void Record(string library, string member, params object[] arguments)
        {
            lock (calls) calls.Add(new AnalyticsCall(library, member, arguments ?? new object[0]));
        }

        public static IReadOnlyList<AnalyticsCall> Snapshot()
        {
            lock (calls) return calls.ToList();
        }

        public static void Clear()
        {
            lock (calls) calls.Clear();
        }
    }
}
