/*
 * Receives install-conversion and app-open attribution callbacks from the AppsFlyer SDK, logs
 * every key/value pair it is given, and turns a fixed set of keys into one deep-link broadcast
 * through ClsCallToAction.SendDeeplinkingBroadcast. App-open data arrives as a string dictionary
 * and is copied into a Java.Lang.Object dictionary so both callbacks can share ParseData.
 * Install-conversion data also records media_source globally and in stored settings, and reaches
 * ParseData only when is_first_launch parses as true. Failure callbacks only log, and exceptions
 * in the parsing paths are caught and logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using Android.Util;
using Com.Appsflyer;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MonoPoker
{
    public class AppsFlyerConversionDelegate : Java.Lang.Object, IAppsFlyerConversionListener
    {
        /// <summary>
        /// Scratch fields shared by every ParseData call; each call overwrites all ten, so they
        /// only hold the values of the latest payload between parsing and the broadcast.
        /// </summary>
        private string bonuscode;
        private string amount;
        private string configId;
        private string contestId;
        private string roomName;
        private string actionType;
        private string moveToScreen;
        private string url;
        private string leaderboardTag;
        private string leaderboardId;

        public void OnAppOpenAttribution(IDictionary<string, string> p0)
        {
            Log.Debug("P1", "OnAppOpenAttribution :: OnAppOpenAttribution called :: AppsFlyerConversionDelegate");
            LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnAppOpenAttribution", "OnAppOpenAttribution called",
                nameof(AppsFlyerConversionDelegate));
            try
            {
                // A null payload is skipped silently, with only the entry logs written.
                if (p0 != null)
                {
                    Log.Debug("P14", " OnAppOpenAttribution :: OnAppOpenAttribution called :: Dictonary filled");
                    foreach (var key in p0)
                    {
                        Log.Debug("P15",
                            " OnAppOpenAttribution :: OnAppOpenAttribution called :: key: " + key.Key + "value: " +
                            key.Value);
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnAppOpenAttribution",
                            "key:" + key.Key + "value:" + key.Value, nameof(AppsFlyerConversionDelegate));
                    }

                    // Copying into a Java.Lang.Object dictionary gives ParseData the same shape
                    // that OnConversionDataSuccess receives; each string converts implicitly, and
                    // keys stay unique because they come from a dictionary.
                    IDictionary<string, Java.Lang.Object> data = new Dictionary<string, Java.Lang.Object>();

                    foreach (var key in p0) data.Add(key.Key, key.Value);

                    ParseData(data);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnAppOpenAttribution");
            }
        }

        public void OnAttributionFailure(string p0)
        {
            Log.Debug("P2", " OnAttributionFailure :: OnAttributionFailure called :: AppsFlyerConversionDelegate");
            LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnAttributionFailure", "OnAttributionFailure called",
                nameof(AppsFlyerConversionDelegate));
        }

        /// <summary>
        /// Reads ten known keys into the fields and fires one broadcast, so keys outside this set
        /// are logged but otherwise ignored.
        /// </summary>
        private void ParseData(IDictionary<string, Java.Lang.Object> p0)
        {
            if (p0 != null)
                try
                {
                    foreach (var key in p0)
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "ConversionData",
                            "key:" + key.Key + "value:" + key.Value, nameof(AppsFlyerConversionDelegate));
                    Log.Debug("P9",
                        "OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: Dictonary parse started");

                    // Lookups are exact and case-sensitive: every key is lowercase except
                    // moveToScreen. A missing key yields an empty string, while a present key with
                    // a null Java value yields "null" from String.valueOf rather than an empty
                    // string.
                    bonuscode = p0.ContainsKey("bonuscode") ? Java.Lang.String.ValueOf(p0["bonuscode"]) : string.Empty;
                    amount = p0.ContainsKey("amount") ? Java.Lang.String.ValueOf(p0["amount"]) : string.Empty;
                    configId = p0.ContainsKey("configid") ? Java.Lang.String.ValueOf(p0["configid"]) : string.Empty;
                    roomName = p0.ContainsKey("roomname") ? Java.Lang.String.ValueOf(p0["roomname"]) : string.Empty;
                    url = p0.ContainsKey("url") ? Java.Lang.String.ValueOf(p0["url"]) : string.Empty;
                    contestId = p0.ContainsKey("contestid") ? Java.Lang.String.ValueOf(p0["contestid"]) : string.Empty;
                    actionType = p0.ContainsKey("actiontype") ? Java.Lang.String.ValueOf(p0["actiontype"]) : string.Empty;
                    moveToScreen = p0.ContainsKey("moveToScreen") ? Java.Lang.String.ValueOf(p0["moveToScreen"]) : string.Empty;
                    leaderboardTag= p0.ContainsKey("leaderboardtag") ? Java.Lang.String.ValueOf(p0["leaderboardtag"]) : string.Empty;
                    leaderboardId= p0.ContainsKey("leaderboardid") ? Java.Lang.String.ValueOf(p0["leaderboardid"]) : string.Empty;
                    Log.Debug("P10",
                        " OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: parsed data : bonuscode:" +
                        bonuscode + " amount:" + amount + " configId:" + configId + " roomName:" + roomName +
                        " actionType:" + actionType + " url:" + url + " contestId:" + contestId + " moveToScreen:" +
                        moveToScreen);


                    // The broadcast is sent even when every field is empty; the last argument is 0
                    // here, while the push path passes 1000.
                    ClsCallToAction.SendDeeplinkingBroadcast(bonuscode, amount, configId, roomName, actionType, url, contestId, moveToScreen, leaderboardTag, leaderboardId, 0);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnAppOpenAttribution");
                }
        }

        public void OnConversionDataFail(string p0)
        {
            LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnInstallConversionFailure",
                "OnInstallConversionFailure called", nameof(AppsFlyerConversionDelegate));
        }

        public void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> p0)
        {
            Log.Debug("P3",
                " OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: AppsFlyerConversionDelegate");
            LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnInstallConversionDataLoaded",
                "OnInstallConversionDataLoaded called", nameof(AppsFlyerConversionDelegate));
            if (p0 != null)
            {
                Log.Debug("P4",
                    " OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: Dictonary filled");
                try
                {
                    foreach (var key in p0)
                    {
                        Log.Debug("P5",
                            " OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: key: " +
                            key.Key + "value: " + key.Value);
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnInstallConversionDataLoaded",
                            "key:" + key.Key + "value:" + key.Value, nameof(AppsFlyerConversionDelegate));
                    }

                    // Stays false unless TryParse succeeds with a true value, so a missing key,
                    // "false", or any unparseable text blocks the deep-link parse below.
                    var isFresh = false;
                    var freshInstall = p0.ContainsKey("is_first_launch") ? Java.Lang.String.ValueOf(p0["is_first_launch"]) : string.Empty;
                    Log.Debug("P6",
                        "OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: freshInstall:" +
                        freshInstall);
                    // TryParse ignores case, so both "true" and "True" set isFresh; the ignored
                    // return value is harmless because isFresh is already false on failure.
                    bool.TryParse(freshInstall, out isFresh);
                    // media_source is stored on every conversion callback, first launch or not,
                    // and becomes an empty string when the key is absent, overwriting any earlier
                    // value.
                    GlobalApp.Current.MediaSource = p0.ContainsKey("media_source") ? Java.Lang.String.ValueOf(p0["media_source"]) : string.Empty;
                    Utility.SetData("media-source", GlobalApp.Current.MediaSource, Android.App.Application.Context);

                    if (isFresh)
                    {
                        Log.Debug("P7",
                            " OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: isFresh called:" +
                            isFresh);

                        // Passes the whole conversion payload, so deep-link keys carried in
                        // install data are parsed only on first launch, e.g. is_first_launch
                        // "true" triggers a broadcast while "false" does not.
                        ParseData(p0);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnAppOpenAttribution");
                }
            }
            else
            {
                Log.Debug("P8", " OnInstallConversionDataLoaded :: OnInstallConversionDataLoaded called :: Dictonary empty");
            }
        }
    }
}
