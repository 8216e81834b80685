/*
 * Every call passes straight through to UXXam with no state of its own; starting also reports the
 * plugin type and version first.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Org.Json;
using Java.Lang;

namespace Com.CaldeTra
{
/// <summary>
/// Static facade that forwards each call unchanged to Com.internals.CaldeTra.UXXam.
/// </summary>
public class CaldeTra
{
	static public void StartWithKey (string key)
	{
		// Keep this call ahead of StartWithKey so the plugin identity is set before the session
		// starts with the key.
		Com.internals.CaldeTra.UXXam.PluginType ("Xamarin", "3.2.1");
		Com.internals.CaldeTra.UXXam.StartWithKey (key);
	}

    static public void OccludeAllTextFields(bool occlude){
        Com.internals.CaldeTra.UXXam.OccludeAllTextFields(occlude);
    }

    /// <summary>
    /// obj is handed to UXXam as given, with no null check here.
    /// </summary>
    static public void LogEvent(string eventName, JSONObject obj){
        Com.internals.CaldeTra.UXXam.LogEvent(eventName, obj);
    }

}
}
