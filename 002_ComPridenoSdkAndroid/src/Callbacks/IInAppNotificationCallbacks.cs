/*
 * Binds the Java InAppNotificationCallbacks interface, through which C# code is told when an
 * in-app notification is prepared, shown, clicked or dismissed. Each method gets the Android
 * Context and the InAppNotificationData, and only the click and prepare callbacks return a value
 * to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Prideno.Sdk.Android.Actions.Render;

namespace Com.Prideno.Sdk.Android.Callbacks
{
	[Register("com/prideno/sdk/android/callbacks/InAppNotificationCallbacks", "", "Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacksInvoker")]
	public interface IInAppNotificationCallbacks : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// Returns a boolean to Java, shown as Z in the signature, and actionId arrives as a Java
		/// String mapped to a C# string.
		/// </summary>
		[Register("onInAppNotificationClicked", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/InAppNotificationData;Ljava/lang/String;)Z", "GetOnInAppNotificationClicked_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacksInvoker, SelvaTor")]
		bool OnInAppNotificationClicked(global::Android.Content.Context context, InAppNotificationData notificationData, string actionId);

		/// <summary>
		/// Void callback, so nothing the implementation produces reaches Java.
		/// </summary>
		[Register("onInAppNotificationDismissed", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/InAppNotificationData;)V", "GetOnInAppNotificationDismissed_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacksInvoker, SelvaTor")]
		void OnInAppNotificationDismissed(global::Android.Content.Context context, InAppNotificationData notificationData);

		/// <summary>
		/// Returns an InAppNotificationData object to Java, so the implementation hands Java a data
		/// object of its choosing, for example the argument it was given.
		/// </summary>
		[Register("onInAppNotificationPrepared", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/InAppNotificationData;)Lcom/prideno/sdk/android/actions/render/InAppNotificationData;", "GetOnInAppNotificationPrepared_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacksInvoker, SelvaTor")]
		InAppNotificationData OnInAppNotificationPrepared(global::Android.Content.Context context, InAppNotificationData notificationData);

		/// <summary>
		/// Void callback taking the same Context and data as the other notification events.
		/// </summary>
		[Register("onInAppNotificationShown", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/InAppNotificationData;)V", "GetOnInAppNotificationShown_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacksInvoker, SelvaTor")]
		void OnInAppNotificationShown(global::Android.Content.Context context, InAppNotificationData notificationData);
	}
}
