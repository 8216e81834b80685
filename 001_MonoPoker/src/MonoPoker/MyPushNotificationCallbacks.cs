/*
 * Handles push-notification callbacks from the push SDK: a click on the notification or on one of
 * its action buttons goes to buildNavigation, which reads deep-link values from the notification's
 * CustomData, lowercases and trims them, and sends the same broadcast used by the attribution
 * path. Received notifications are passed back unchanged, and dismissal and display are only
 * logged. Every click path returns false.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Com.Prideno.Sdk.Android.Actions.Render;
using Com.Prideno.Sdk.Android.Callbacks;
using MonoPoker.Utilities;
using System;

namespace MonoPoker
{
	public class MyPushNotificationCallbacks : Java.Lang.Object, IPushNotificationCallbacks
	{
		/// <summary>
		/// Scratch fields written by buildNavigation just before the broadcast; roomName is not
		/// assigned anywhere in this class.
		/// </summary>
		private string bonuscode;
		private string amount;
		private string configId;
		private string contestId;
		private string roomName;
		private string actionType;
		private string url;
		private string moveToScreen;
		private string leaderboardTag;
		private string leaderboardId;



		public bool OnPushNotificationActionClicked(Context p0, PushNotificationData p1, string p2)
		{
			Log.Debug("WebEngageTest", "Push notification action clicked");
			// The action button is resolved by id, but buildNavigation only acts on prime actions,
			// so a button tied to a non-prime action sends no broadcast.
			return buildNavigation(p0, p1.GetCallToActionById(p2), p1);
		}

		public bool OnPushNotificationClicked(Context p0, PushNotificationData p1)
		{
			LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnPushNotificationClicked", "OnPushNotificationClicked called", nameof(MyPushNotificationCallbacks));
			return buildNavigation(p0, p1.PrimeCallToAction, p1);
		}

		public void OnPushNotificationDismissed(Context p0, PushNotificationData p1)
		{
			LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnPushNotificationDismissed", "OnPushNotificationDismissed called", nameof(MyPushNotificationCallbacks));
		}

		public PushNotificationData OnPushNotificationReceived(Context p0, PushNotificationData p1)
		{
			LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "OnPushNotificationReceived", "OnPushNotificationReceived called", nameof(MyPushNotificationCallbacks));

			// The data is returned unmodified, so the notification is shown as the SDK received
			// it.
			return p1;
		}

		private bool buildNavigation(Context context, CallToAction callToAction, PushNotificationData pushNotificationData)
		{
			try
			{
				// A null or non-prime action falls through to the final return false without a
				// broadcast.
				if (callToAction != null && callToAction.IsPrimeAction)
				{
					// An empty action text means there is nothing to navigate to, so it exits
					// before touching CustomData.
					if (string.IsNullOrEmpty(callToAction.Action))
						return false;

					if (callToAction.Type != null)
					{
						if (CallToAction.TYPE.LaunchActivity != null && pushNotificationData.ContentText != null)
						{
							// The action text is normalised, e.g. " Lobby " becomes "lobby", and
							// the CustomData values below get the same treatment.
							actionType = callToAction.Action.ToLower().Trim();
							LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "buildNavigation", $"Send broardcast actionType:{ actionType}", nameof(MyPushNotificationCallbacks));
							// Each key is read twice; a null or empty value becomes an empty
							// string. The contest id comes from the "leagueid" key here, not from
							// "contestid" as in the attribution path.
							amount = !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("amount")) ? pushNotificationData.CustomData.GetString("amount").ToLower().Trim() : string.Empty;
							bonuscode = !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("bonuscode")) ? pushNotificationData.CustomData.GetString("bonuscode").ToLower().Trim() : "";
							url = !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("url")) ? pushNotificationData.CustomData.GetString("url").ToLower().Trim() : "";
							configId = !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("configid")) ? pushNotificationData.CustomData.GetString("configid").ToLower().Trim() : "";
							moveToScreen = !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("moveToScreen")) ? pushNotificationData.CustomData.GetString("moveToScreen").ToLower().Trim() : "";
							contestId = !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("leagueid")) ? pushNotificationData.CustomData.GetString("leagueid").ToLower().Trim() : "";
							leaderboardTag= !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("leaderboardtag")) ? pushNotificationData.CustomData.GetString("leaderboardtag").ToLower().Trim() : "";
							leaderboardId= !String.IsNullOrEmpty(pushNotificationData.CustomData.GetString("leaderboardid")) ? pushNotificationData.CustomData.GetString("leaderboardid").ToLower().Trim() : "";
							ClsCallToAction.SendDeeplinkingBroadcast(bonuscode, amount, configId, roomName, actionType, url, contestId, moveToScreen, leaderboardTag, leaderboardId, 1000);

							// Returns false even after a successful broadcast, the same value
							// returned on every other path.
							return false;
						}
						else if (CallToAction.TYPE.Link != null)
						{
							return false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions, such as a null CustomData when it is dereferenced, are logged and
				// the method then returns false.
				LogManager.WriteToFile(LogManager.LogTags.WEBENGAGE, ex, "Push notification");
			}
			return false;
		}

		public void OnPushNotificationShown(Context p0, PushNotificationData p1)
		{
			Log.Debug("WebEngageTest", "Push notification shown");
		}
	}
}
