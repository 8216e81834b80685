/*
 * Binds the Java LifeCycleCallbacks interface so C# code can be told about an app install, an app
 * upgrade, a received GCM message and a completed GCM registration; every method returns void and
 * receives an Android Context first.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Callbacks
{
	[Register("com/prideno/sdk/android/callbacks/LifeCycleCallbacks", "", "Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacksInvoker")]
	public interface ILifeCycleCallbacks : IJavaObject, IDisposable, IJavaPeerable
	{
		/// <summary>
		/// The install and GCM-message callbacks both get the raw Android Intent, so any extras
		/// have to be read from it.
		/// </summary>
		[Register("onAppInstalled", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnAppInstalled_Landroid_content_Context_Landroid_content_Intent_Handler:Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacksInvoker, SelvaTor")]
		void OnAppInstalled(global::Android.Content.Context context, global::Android.Content.Intent intent);

		/// <summary>
		/// Both versions are primitive ints, II in the signature, so neither can be null.
		/// </summary>
		[Register("onAppUpgraded", "(Landroid/content/Context;II)V", "GetOnAppUpgraded_Landroid_content_Context_IIHandler:Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacksInvoker, SelvaTor")]
		void OnAppUpgraded(global::Android.Content.Context context, int oldVersion, int newVersion);

		[Register("onGCMMessageReceived", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnGCMMessageReceived_Landroid_content_Context_Landroid_content_Intent_Handler:Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacksInvoker, SelvaTor")]
		void OnGCMMessageReceived(global::Android.Content.Context context, global::Android.Content.Intent intent);

		/// <summary>
		/// registrationId comes as a Java String mapped to a C# string.
		/// </summary>
		[Register("onGCMRegistered", "(Landroid/content/Context;Ljava/lang/String;)V", "GetOnGCMRegistered_Landroid_content_Context_Ljava_lang_String_Handler:Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacksInvoker, SelvaTor")]
		void OnGCMRegistered(global::Android.Content.Context context, string registrationId);
	}
}
