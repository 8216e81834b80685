// Stand-in for the Java side of the UXCam session-recording binding (003_Com): the class
// Com.internals.CaldeTra.UXXam that 003's Com.CaldeTra.CaldeTra facade forwards to. A plain
// stand-in: calls are recorded (Libraries.AnalyticsCalls) and nothing is recorded or sent.
using Libraries;
using Org.Json;

namespace Com.internals.CaldeTra
{
    public class UXXam : Java.Lang.Object
    {
        public static void PluginType(string type, string version) => AnalyticsCalls.Record("UXCam", nameof(PluginType), type, version);

        public static void StartWithKey(string key) => AnalyticsCalls.Record("UXCam", nameof(StartWithKey), key);

        public static void OccludeAllTextFields(bool occlude) => AnalyticsCalls.Record("UXCam", nameof(OccludeAllTextFields), occlude);

        public static void LogEvent(string eventName, JSONObject properties) =>
            AnalyticsCalls.Record("UXCam", nameof(LogEvent), eventName, properties?.ToString());
    }
}
