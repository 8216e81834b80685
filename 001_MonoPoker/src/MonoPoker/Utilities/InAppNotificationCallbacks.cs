/*
 * Handles in-app notification events from the Prideno SDK. Only a click does real work: the
 * notification data is parsed as JSON into InAppNotificationModel, the clicked action is looked up
 * by id, and for CTA or CTA1 actions its link is broken into deep-link fields and sent with
 * ClsCallToAction.SendDeeplinkingBroadcast. The other callbacks only write to the debug log, and
 * the prepared callback returns its data unchanged. The parsed values live in instance fields
 * shared across clicks.
 */
using System;
using System.Net;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Content;
using MonoPoker.Global;
using Android.OS;
using Android.Webkit;
using MonoPoker.Priridor;
using Com.Prideno.Sdk.Android.Actions.Render;
using Com.Prideno.Sdk.Android.Callbacks;
using MonoPoker.Priridor.InAppMessage;
using MonoPoker.Priridor.entities;
using Newtonsoft.Json;

namespace MonoPoker.Utilities
{
    public class InAppNotificationCallbacks : Java.Lang.Object,IInAppNotificationCallbacks
    {
        /// <summary>
        /// Each switch case sets only its own fields and the broadcast receives all of them, so a
        /// field not set by the current click still holds whatever an earlier click on this
        /// instance stored.
        /// </summary>
        string bonuscode;
        string amount;
        string configId;
        string contestId;
        string roomName;
        string actionType;
        string url;
        string moveToScreen;
        string leaderboardId;
        string leaderboardTag;
        string formatedString;

        /// <summary>
        /// Returns InAppMessageClick's result, which is false on every path, including when parsing
        /// throws and the error is logged.
        /// </summary>
        public bool OnInAppNotificationClicked(Context context, InAppNotificationData inAppNotificationData, string actionId)
        {
            try
            {
                var data = inAppNotificationData.ToString();
                var inAppmodel = JsonConvert.DeserializeObject<InAppNotificationModel>(inAppNotificationData.Data.ToString());
                return InAppMessageClick(context,inAppmodel, actionId);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.InAppMessage, ex, "OnInAppNotificationClicked");
            }
            return false;
        }

        public void OnInAppNotificationDismissed(Context context, InAppNotificationData inAppNotificationData)
        {
            try
            {
                Android.Util.Log.Debug("inAppNotificationDismissedTest", "In App notification action dismissed");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.InAppMessage, ex, "OnInAppNotificationDismissed");
            }
        }


        public InAppNotificationData OnInAppNotificationPrepared(Context context, InAppNotificationData inAppNotificationData)
        {
            try
            {
                Android.Util.Log.Debug("inAppNotificationPreparedTest", "In App notification action prepared");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.InAppMessage, ex, "OnInAppNotificationPrepared");
            }
            return inAppNotificationData;
        }


        public void OnInAppNotificationShown(Context context, InAppNotificationData inAppNotificationData)
        {
            try
            {
                Android.Util.Log.Debug("inAppNotificationDismissedTest", "In App notification action dismissed");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.InAppMessage, ex, "OnInAppNotificationShown");
            }
        }

        private bool InAppMessageClick(Context context,InAppNotificationModel inAppmodel, string actionId)
        {
            try
            {
                var actions = inAppmodel.actions;
                if (actions != null && actions.Count > 0)
                {
                    var action = actions.Where(p => p.actionEId.Equals(actionId))
                     .Select(p => new MonoPoker.Priridor.InAppMessage.Action
                     {
                         actionEId = p.actionEId,
                         actionText = p.actionText,
                         actionTarget = p.actionTarget,
                         actionLink = p.actionLink,
                         actionCategory = p.actionCategory,
                         type = p.type,
                         isPrime = p.isPrime
                     })
                         .FirstOrDefault();
                    // The category check ignores case; actions in any other category produce no
                    // broadcast.
                    if (action.actionCategory.ToUpper().Equals("CTA") || action.actionCategory.ToUpper().Equals("CTA1"))
                    {
                        if (!string.IsNullOrEmpty(action.actionLink))
                        {
                            var RawUrl = WebUtility.UrlDecode(action.actionLink);
                            // Replace removes the prefix only if it is present; a link without it
                            // is parsed as is.
                            formatedString = RawUrl.Replace("w://p/open_url_in_browser/", "").Trim();
                            var arrString = formatedString.Split('#');
                            if (arrString != null && arrString.Count() > 0)
                            {
                                var actionType_ = arrString[0];
                                // Split(':')[1] keeps only the text between the first and second
                                // colon, and the key in front of it is never checked.
                                actionType = actionType_.Split(':')[1].ToLower();
                                switch (actionType)
                                {
                                    // The cashier case reads segments 1 and 2, each of which may
                                    // carry either amount or bonuscode in either order; both
                                    // segments must exist.
                                    case "cashier":
                                        var amountStr_ = arrString[1];
                                        if (amountStr_.ToLower().Contains("amount"))
                                        {
                                            amount = amountStr_.Split(':')[1];
                                        }
                                        else if (amountStr_.ToLower().Contains("bonuscode"))
                                        {
                                            bonuscode = amountStr_.Split(':')[1];
                                        }
                                        var amountStr = arrString[2];
                                        if (amountStr.ToLower().Contains("amount"))
                                        {
                                            amount = amountStr.Split(':')[1];
                                        }
                                        else if (amountStr.ToLower().Contains("bonuscode"))
                                        {
                                            bonuscode = amountStr.Split(':')[1];
                                        }
                                        break;
                                    case "contest":
                                        var contestId_ = arrString[1];
                                        contestId = contestId_.Split(':')[1];
                                        contestId = contestId.Replace("\"", "").Trim(); ;
                                        break;

                                    case "url":
                                    case "cta":
                                        // URLs contain colons, so this case strips the "url:" key
                                        // with Replace instead of splitting on ':', which would
                                        // cut the URL at its scheme.
                                        var url_ = arrString[1];
                                        url = url_.Replace("url:", "").Trim(); ;
                                        url = url.Replace("\"", "").Trim();
                                        break;
                                    case "mttlobby":
                                        var configId_ = arrString[1];
                                        configId = configId_.Split(':')[1];
                                        break;
                                    case "tabclick":
                                        var tabName = arrString[1];
                                        moveToScreen = tabName.Split(':')[1];
                                        // For the leaderboard tab the tag and id are optional and
                                        // are read from segments 2 and 3 only when those exist.
                                        if (moveToScreen.Equals("openleaderboard"))
                                        {
                                            if (arrString.Length >= 3)
                                            {
                                                leaderboardTag = arrString[2].Split(':')[1];
                                            }
                                            if (arrString.Length >= 4)
                                            {
                                                leaderboardId = arrString[3].Split(':')[1];
                                            }
                                        }
                                        break;
                                    // A ring id goes into configId, the same field mttlobby uses;
                                    // actionType tells the receiver which one it is.
                                    case "ring":
                                        var ring_id = arrString[1];
                                        configId = ring_id.Split(':')[1];
                                        break;
                                    case "history":
                                        var tabHistory = arrString[1];
                                        moveToScreen = tabHistory.Split(':')[1];
                                        break;
                                    case "account":
                                        var tabAccount = arrString[1];
                                        moveToScreen = tabAccount.Split(':')[1];
                                        break;
                                }
                                // Sent for every actionType, including ones with no matching case,
                                // which change no field.
                                ClsCallToAction.SendDeeplinkingBroadcast(bonuscode, amount, configId, roomName, actionType, url, contestId, moveToScreen, leaderboardTag, leaderboardId);
                            }
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry includes the decoded link, when one was set, to show which input
                // failed to parse.
                string DebugInfo = "In App  notification:" + (!string.IsNullOrEmpty(formatedString) ? formatedString : "");
                LogManager.WriteToFile(LogManager.LogTags.InAppMessage, ex, DebugInfo);
            }
            return false;
        }
    }
}
