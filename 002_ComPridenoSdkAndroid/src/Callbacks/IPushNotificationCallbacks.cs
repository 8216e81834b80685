/*
 * Binds the Java PushNotificationCallbacks interface, giving C# code hooks for a push notification
 * being received, shown, clicked, having an action button clicked, or dismissed. Each method gets
 * an Android Context and the PushNotificationData; the two click hooks return a boolean, the
 * received hook returns a PushNotificationData, and the shown and dismissed hooks return nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Prideno.Sdk.Android.Actions.Render;

namespace Com.Prideno.Sdk.Android.Callbacks
{
	[Register("com/prideno/sdk/android/callbacks/PushNotificationCallbacks", "", "Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacksInvoker")]
	public interface IPushNotificationCallbacks : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// buttonId names the clicked action button, and the boolean return, Z in the signature,
		/// goes back to Java.
		/// </summary>
		[Register("onPushNotificationActionClicked", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;Ljava/lang/String;)Z", "GetOnPushNotificationActionClicked_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacksInvoker, SelvaTor")]
		bool OnPushNotificationActionClicked(global::Android.Content.Context context, PushNotificationData notificationData, string buttonId);

		/// <summary>
		/// Same boolean return as the action-click hook, but without a button id.
		/// </summary>
		[Register("onPushNotificationClicked", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;)Z", "GetOnPushNotificationClicked_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacksInvoker, SelvaTor")]
		bool OnPushNotificationClicked(global::Android.Content.Context context, PushNotificationData notificationData);

		/// <summary>
		/// Void callback, like OnPushNotificationShown.
		/// </summary>
		[Register("onPushNotificationDismissed", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;)V", "GetOnPushNotificationDismissed_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacksInvoker, SelvaTor")]
		void OnPushNotificationDismissed(global::Android.Content.Context context, PushNotificationData notificationData);

		/// <summary>
		/// Returns a PushNotificationData object, as the return type in the signature shows, so the
		/// implementation hands Java the data to go on with, for example the argument it was given.
		/// </summary>
		[Register("onPushNotificationReceived", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;)Lcom/prideno/sdk/android/actions/render/PushNotificationData;", "GetOnPushNotificationReceived_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacksInvoker, SelvaTor")]
		PushNotificationData OnPushNotificationReceived(global::Android.Content.Context context, PushNotificationData notificationData);

		/// <summary>
		/// Takes the same two arguments as the received hook but returns nothing.
		/// </summary>
		[Register("onPushNotificationShown", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;)V", "GetOnPushNotificationShown_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacksInvoker, SelvaTor")]
		void OnPushNotificationShown(global::Android.Content.Context context, PushNotificationData notificationData);
	}
}
