/*
 * Reads deep-link fields from a broadcast intent's string extras and passes them to
 * ClsCallToAction.PerformPushDeeplinking. The receiver is enabled but not exported, so other apps
 * cannot target it directly. Any exception is logged and swallowed instead of propagating out of
 * OnReceive.
 */
using System;
using Android.App;
using Android.Content;
using MonoPoker.Utilities;
using AndroidApp = Android.App.Application;

namespace MonoPoker
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class AppflyerBroadcastReceiver : BroadcastReceiver
    {
        /// <summary>
        /// These fields are overwritten on each broadcast. An extra the sender did not set comes
        /// back from GetStringExtra as null.
        /// </summary>
        string bonuscode, amount, configId, contestId, roomName,actionType,moveToScreen,leaderboardId,leaderboardTag,url;
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                Console.WriteLine("P11 - Onreceived :: AppflyerBroadcastReceiver received ");
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "AppflyerBroadcastReceiver", "BroadcastReceiver called", "AppflyerBroadcastReceiver");

                // A null intent only produces the log lines above, and no deep link runs.
                if (intent != null)
                {
                    actionType = intent.GetStringExtra("actionType");
                    bonuscode = intent.GetStringExtra("bonuscode");
                    amount = intent.GetStringExtra("amount");
                    configId = intent.GetStringExtra("configId");
                    contestId = intent.GetStringExtra("contestId");
                    roomName = intent.GetStringExtra("roomName");
                    url = intent.GetStringExtra("url");
                    moveToScreen = intent.GetStringExtra("moveToScreen");
                    // These keys are all lowercase, so senders must use exactly "leaderboardtag"
                    // and "leaderboardid".
                    leaderboardTag = intent.GetStringExtra("leaderboardtag");
                    leaderboardId = intent.GetStringExtra("leaderboardid");

                    Console.WriteLine("P13 - Onreceived :: AppflyerBroadcastReceiver parsed :: parsed data : bonuscode:" + bonuscode + " amount:" + amount + " configId:" + configId + " roomName:"
                                  + roomName + " actionType:" + actionType + " url:" + url + " contestId:" + contestId);
                    // Arguments are passed positionally, so this order must match the method's
                    // parameter list rather than the field order.
                    ClsCallToAction.PerformPushDeeplinking(bonuscode, amount, configId, roomName, actionType,url,contestId,moveToScreen, leaderboardTag, leaderboardId);

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("P12 - Onreceived :: AppflyerBroadcastReceiver exception onreceived ");
                // Exceptions from parsing or from the deep-link call end here, logged under the
                // MarketingData tag.
                LogManager.WriteToFile(LogManager.LogTags.MarketingData, e, "MarketingData");
            }
        }

    }

}
