// Stand-in for the game server's side of the player's preferences (game.userPreferencesJSON): the
// lobby's settings send their values under the UP_* key names, and the server keeps them in the
// player's preference object under that object's own field names, which is what it answers with
// (the app reads the answer, the game info's copy of it at a table, and the copy that follows the
// settings after the log-in, as its GlobalUserPrefrences entity).
using System.Collections.Generic;
using Sfs2X.Entities.Data;

namespace Server
{
    public sealed partial class SmartFoxServerStandIn
    {
        static readonly Dictionary<string, string> PreferenceFields = new Dictionary<string, string>
        {
            ["UP_SHOW_HAND_STRENGTH"] = "showHandStrength",
            ["UP_MUTE_SOUND"] = "soundMute",
            ["UP_VIBRATE_ENABLED"] = "vibrateMode",
            ["UP_AUTO_POST_BLIND"] = "autoPostBB",
            ["UP_AUTO_MUCK"] = "autoMuck",
            ["UP_HIDE_EMPTY_TABLES"] = "hideEmptyTables",
            ["UP_HIDE_FULL_TABLES"] = "hideFullTables",
            ["UP_FOUR_COLOR_DECK"] = "fourColorDeck",
        };

        /// <summary>The preference object's field a request key is kept under (other keys, e.g. seatId9Table, are field names already).</summary>
        static string PreferenceField(string key) => PreferenceFields.TryGetValue(key, out var field) ? field : key;

        /// <summary>The player's saved preferences as the lobby gets them after the log-in (with its settings).</summary>
        ISFSObject PreferencesOf(string user)
        {
            var o = new SFSObject();
            o.PutUtfString("userPreferences", PreferencesJson(user));
            return o;
        }

        /// <summary>The player's preference object as the game info brings it to a table.</summary>
        string PreferencesJson(string user)
        {
            lock (sync)
                return (preferences.TryGetValue(user, out var prefs) ? prefs : new SFSObject()).ToJson();
        }
    }
}
