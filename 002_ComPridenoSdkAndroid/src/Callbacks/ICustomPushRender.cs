/*
 * Lets C# code supply the Java CustomPushRender callback, which gets an Android Context and
 * PushNotificationData and answers with a boolean.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Prideno.Sdk.Android.Actions.Render;

namespace Com.Prideno.Sdk.Android.Callbacks
{
	[Register("com/prideno/sdk/android/callbacks/CustomPushRender", "", "Com.Prideno.Sdk.Android.Callbacks.ICustomPushRenderInvoker")]
	public interface ICustomPushRender : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The trailing Z in the JNI signature is the Java boolean that OnRender returns to the
		/// caller.
		/// </summary>
		[Register("onRender", "(Landroid/content/Context;Lcom/prideno/sdk/android/actions/render/PushNotificationData;)Z", "GetOnRender_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler:Com.Prideno.Sdk.Android.Callbacks.ICustomPushRenderInvoker, SelvaTor")]
		bool OnRender(global::Android.Content.Context context, PushNotificationData pushNotificationData);
	}
}
