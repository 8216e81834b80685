using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android {
	/// <summary>
	/// Concrete wrapper for a Java Analytics (what PrideNo.Analytics() hands back): each abstract
	/// member calls the Java method through this type's peer members.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/Analytics", DoNotGenerateAcw=true)]
	internal class AnalyticsInvoker : Analytics {
		/// <summary>
		/// The runtime calls this to wrap a Java Analytics it already holds. transfer says whether
		/// this wrapper takes over the reference behind handle.
		/// </summary>
		public AnalyticsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Declared new so every call below resolves against the Java Analytics class and this
		/// invoker type, not the members of the abstract base.
		/// </summary>
		internal new static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/Analytics", typeof (AnalyticsInvoker));

		/// <summary>
		/// Hands the runtime this type's member table so lookups through InstanceMethods use the
		/// Java class named above.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public override unsafe global::Java.Lang.Ref.WeakReference Activity {
			[Register ("getActivity", "()Ljava/lang/ref/WeakReference;", "GetGetActivityHandler")]
			get {
				// Lookup key is the Java method name, a dot, then its JNI signature. It must match
				// the Register attribute above exactly, or the method is not found.
				const string __id = "getActivity.()Ljava/lang/ref/WeakReference;";
				// No parameters, so the argument pointer is null. The result is a JNI local
				// reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef makes the returned wrapper own the local reference from the
				// call, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Ref.WeakReference> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		protected override unsafe global::Com.Prideno.Sdk.Android.AnalyticsPreferenceManager PreferenceManager {
			[Register ("getPreferenceManager", "()Lcom/prideno/sdk/android/AnalyticsPreferenceManager;", "GetGetPreferenceManagerHandler")]
			get {
				const string __id = "getPreferenceManager.()Lcom/prideno/sdk/android/AnalyticsPreferenceManager;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		protected override unsafe global::Com.Prideno.Sdk.Android.Scheduler Scheduler {
			[Register ("getScheduler", "()Lcom/prideno/sdk/android/Scheduler;", "GetGetSchedulerHandler")]
			get {
				const string __id = "getScheduler.()Lcom/prideno/sdk/android/Scheduler;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		protected override unsafe global::Com.Prideno.Sdk.Android.SessionManager SessionManager {
			[Register ("getSessionManager", "()Lcom/prideno/sdk/android/SessionManager;", "GetGetSessionManagerHandler")]
			get {
				const string __id = "getSessionManager.()Lcom/prideno/sdk/android/SessionManager;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.SessionManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("dispatchEventTopic", "(Ljava/lang/Object;)V", "GetDispatchEventTopic_Ljava_lang_Object_Handler")]
		protected override unsafe void DispatchEventTopic (global::Java.Lang.Object p0)
		{
			const string __id = "dispatchEventTopic.(Ljava/lang/Object;)V";
			// One slot per parameter in the JNI signature. Count and order must match the
			// signature in __id.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null argument is passed to Java as IntPtr.Zero. A non-null one lends the wrapper's
			// own handle, which this method must not delete.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[Register ("dispatchExceptionTopic", "(Ljava/lang/Object;)V", "GetDispatchExceptionTopic_Ljava_lang_Object_Handler")]
		protected override unsafe void DispatchExceptionTopic (global::Java.Lang.Object p0)
		{
			const string __id = "dispatchExceptionTopic.(Ljava/lang/Object;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[Register ("installed", "(Landroid/content/Intent;)V", "GetInstalled_Landroid_content_Intent_Handler")]
		public override unsafe void Installed (global::Android.Content.Intent p0)
		{
			const string __id = "installed.(Landroid/content/Intent;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[Register ("screenNavigated", "(Ljava/lang/String;)V", "GetScreenNavigated_Ljava_lang_String_Handler")]
		public override unsafe void ScreenNavigated (string p0)
		{
			const string __id = "screenNavigated.(Ljava/lang/String;)V";
			// NewString creates a local reference that this method owns, so it is released in the
			// finally block even when the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Overloads share the Java name screenNavigated and differ only in the signature part of
		/// __id.
		/// </summary>
		[Register ("screenNavigated", "(Ljava/lang/String;Ljava/util/Map;)V", "GetScreenNavigated_Ljava_lang_String_Ljava_util_Map_Handler")]
		public override unsafe void ScreenNavigated (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1)
		{
			const string __id = "screenNavigated.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// ToLocalJniHandle builds a new Java map as a local reference owned by this call, so
			// both handles are deleted in the finally block.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		[Register ("setScreenData", "(Ljava/util/Map;)V", "GetSetScreenData_Ljava_util_Map_Handler")]
		public override unsafe void SetScreenData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0)
		{
			const string __id = "setScreenData.(Ljava/util/Map;)V";
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("start", "(Landroid/app/Activity;)V", "GetStart_Landroid_app_Activity_Handler")]
		public override unsafe void Start (global::Android.App.Activity p0)
		{
			const string __id = "start.(Landroid/app/Activity;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[Register ("stop", "(Landroid/app/Activity;)V", "GetStop_Landroid_app_Activity_Handler")]
		public override unsafe void Stop (global::Android.App.Activity p0)
		{
			const string __id = "stop.(Landroid/app/Activity;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		[Register ("track", "(Ljava/lang/String;)V", "GetTrack_Ljava_lang_String_Handler")]
		public override unsafe void Track (string p0)
		{
			const string __id = "track.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("track", "(Ljava/lang/String;Lcom/prideno/sdk/android/Analytics$Options;)V", "GetTrack_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_Handler")]
		public override unsafe void Track (string p0, global::Com.Prideno.Sdk.Android.Analytics.Options p1)
		{
			const string __id = "track.(Ljava/lang/String;Lcom/prideno/sdk/android/Analytics$Options;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// Options is lent from its wrapper like the other object arguments. Only the
				// string reference is deleted afterwards.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("track", "(Ljava/lang/String;Ljava/util/Map;)V", "GetTrack_Ljava_lang_String_Ljava_util_Map_Handler")]
		public override unsafe void Track (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1)
		{
			const string __id = "track.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Three-argument form: the string and the map are converted here and freed afterwards,
		/// while the Options handle is only lent.
		/// </summary>
		[Register ("track", "(Ljava/lang/String;Ljava/util/Map;Lcom/prideno/sdk/android/Analytics$Options;)V", "GetTrack_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_Handler")]
		public override unsafe void Track (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1, global::Com.Prideno.Sdk.Android.Analytics.Options p2)
		{
			const string __id = "track.(Ljava/lang/String;Ljava/util/Map;Lcom/prideno/sdk/android/Analytics$Options;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	}
}
