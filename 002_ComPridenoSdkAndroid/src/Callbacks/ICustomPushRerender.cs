/*
 * Binds the Java CustomPushRerender callback, which takes the same Context and
 * PushNotificationData as CustomPushRender plus an Android Bundle of extras, and returns a
 * boolean.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Prideno.Sdk.Android.Actions.Render;

namespace Com.Prideno.Sdk.Android.Callbacks
{
	[Register("com/prideno/sdk/android/callbacks/CustomPushRerender", "", "Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerenderInvoker")]
	public interface ICustomPushRerender : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The Bundle is passed through as the extras argument, and the Z return carries the
		/// boolean answer back to Java.
		/// </summary>
		[Register("onRerender", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;Landroid/os/Bundle;)Z", "GetOnRerender_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_Handler:Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerenderInvoker, SelvaTor")]
		bool OnRerender(global::Android.Content.Context context, PushNotificationData pushNotificationData, global::Android.OS.Bundle extras);
	}
}
