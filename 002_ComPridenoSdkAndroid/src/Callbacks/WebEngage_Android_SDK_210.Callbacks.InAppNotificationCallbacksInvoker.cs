/*
 * Wraps a Java object that implements the in-app notification callback interface so managed code
 * can call it, and lets Java call back into managed implementations. In the managed-to-Java
 * direction, each public method looks up its Java method ID once per invoker, packs the arguments
 * as JNI values and calls through the object's handle. In the Java-to-managed direction, each
 * static n_ method turns raw JNI handles into managed wrappers and forwards to the managed
 * interface object. The constructor must validate the handle and pin the object's runtime class as
 * a global reference, because every method-ID lookup uses that class reference until Dispose
 * releases it.
 */
using System;
using Android.Runtime;

namespace Com.Prideno.Sdk.Android.Callbacks {
	/// <summary>
	/// Binds this managed type to the JNI name of the Java interface; DoNotGenerateAcw=true keeps
	/// any Java wrapper class from being emitted for it, since it only wraps existing Java objects.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/webengage/sdk/android/callbacks/InAppNotificationCallbacks", DoNotGenerateAcw=true)]
	internal class IInAppNotificationCallbacksInvoker : Java.Lang.Object, IInAppNotificationCallbacks {
		/// <summary>
		/// Global reference to the wrapped object's actual runtime class; it is set in the
		/// constructor, cleared in Dispose, and used for every GetMethodID lookup.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Handle of the interface's own Java class, taken from _members; Validate uses it to test
		/// the incoming object.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the member table built from the interface's JNI name.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the runtime class captured in the constructor rather than the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type recorded in _members, which is this invoker type.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets callers obtain the managed wrapper for a raw handle; the transfer argument says
		/// whether the wrapper takes over the reference.
		/// </summary>
		public static new IInAppNotificationCallbacks GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IInAppNotificationCallbacks> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor because it is evaluated inside the base(...) argument,
		/// so a bad handle is rejected before any wrapper state is created.
		/// </summary>
		private static IntPtr Validate (IntPtr handle)
		{
			// If the object does not implement the Java interface, this throws
			// InvalidCastException, naming the object's actual Java class and the expected
			// interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.webengage.sdk.android.callbacks.InAppNotificationCallbacks"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference taken in the constructor before the base class releases the
		/// object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check skips deletion when no class reference is held.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field means a second Dispose finds nothing to delete and does not delete
			// the same global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle has already passed Validate when this body runs, so Handle below refers to an
		/// object known to implement the interface.
		/// </summary>
		public IInAppNotificationCallbacksInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid within the current JNI
			// call frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			// Promoting the class to a global reference lets the method-ID lookups in later calls
			// use it.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists, so it is
			// released right away instead of waiting for the frame to end.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cached for the whole type; it is built on first request and reused afterwards.
		/// </summary>
		static Delegate cb_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_;
		/// <summary>
		/// Returns the delegate that lets Java invoke n_OnInAppNotificationClicked; its Func
		/// signature matches JNI's (env, this, three object args) and returns bool for the Java
		/// boolean result.
		/// </summary>
		static Delegate GetOnInAppNotificationClicked_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_Handler ()
		{
			if (cb_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_ == null)
				cb_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_);
			return cb_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for calls that come from Java; every pointer is a JNI handle owned by the
		/// caller.
		/// </summary>
		static bool n_OnInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// DoNotTransfer is used for this handle and the arguments because Java still owns
			// these references and will release them itself.
			IInAppNotificationCallbacks __this = global::Java.Lang.Object.GetObject<IInAppNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string, so the result does not depend on
			// the JNI handle after this line.
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// The managed implementation's bool is returned directly as the JNI boolean result.
			bool __ret = __this.OnInAppNotificationClicked (p0, p1, p2);
			return __ret;
		}

		/// <summary>
		/// Per-instance cache of the Java method ID, looked up against class_ref on the first call;
		/// zero means not yet looked up.
		/// </summary>
		IntPtr id_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android.callbacks']/interface[@name='InAppNotificationCallbacks']/method[@name='onInAppNotificationClicked' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.webengage.sdk.android.actions.render.InAppNotificationData'] and parameter[3][@type='java.lang.String']]"
		public unsafe bool OnInAppNotificationClicked (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1, string p2)
		{
			// The JNI signature string must match the Java method exactly (three object
			// parameters, returning Z for boolean), otherwise GetMethodID cannot resolve the
			// method.
			if (id_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_ == IntPtr.Zero)
				id_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onInAppNotificationClicked", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/InAppNotificationData;Ljava/lang/String;)Z");
			// The managed string needs a new Java string as a local reference, which is released
			// after the call.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Space for the three JNI arguments sits on the stack only for this call.
			JValue* __args = stackalloc JValue [3];
			// A null managed argument is passed as a zero handle, which Java receives as null; the
			// same rule applies to every argument slot below.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (native_p2);
			// Invokes the Java method on the wrapped object and receives its boolean result.
			bool __ret = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_onInAppNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_Ljava_lang_String_, __args);
			// Frees the temporary Java string now that Java has finished with the argument.
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the dismissed callback; the Action signature has no return value,
		/// matching the Java void method.
		/// </summary>
		static Delegate cb_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		static Delegate GetOnInAppNotificationDismissed_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Handler ()
		{
			if (cb_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ == null)
				cb_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_);
			return cb_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		}

		/// <summary>
		/// Forwards the Java dismissed call to the managed implementation, wrapping the context and
		/// notification data without taking ownership.
		/// </summary>
		static void n_OnInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IInAppNotificationCallbacks __this = global::Java.Lang.Object.GetObject<IInAppNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
			// There is no result to marshal back, since the Java method returns void.
			__this.OnInAppNotificationDismissed (p0, p1);
		}

		/// <summary>
		/// Method-ID cache for the dismissed call, filled on first use.
		/// </summary>
		IntPtr id_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android.callbacks']/interface[@name='InAppNotificationCallbacks']/method[@name='onInAppNotificationDismissed' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.webengage.sdk.android.actions.render.InAppNotificationData']]"
		public unsafe void OnInAppNotificationDismissed (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1)
		{
			// V at the end of the signature marks the Java method as void.
			if (id_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ == IntPtr.Zero)
				id_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ = JNIEnv.GetMethodID (class_ref, "onInAppNotificationDismissed", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/InAppNotificationData;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Both arguments are existing object handles, so no temporary references need
			// releasing afterwards.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onInAppNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_, __args);
		}

		/// <summary>
		/// Cached delegate for the prepared callback; the final IntPtr in the Func is the JNI
		/// handle of the returned notification data.
		/// </summary>
		static Delegate cb_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		static Delegate GetOnInAppNotificationPrepared_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Handler ()
		{
			if (cb_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ == null)
				cb_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_);
			return cb_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		}

		/// <summary>
		/// Forwards the prepared call and must hand back a Java object reference as its result.
		/// </summary>
		static IntPtr n_OnInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IInAppNotificationCallbacks __this = global::Java.Lang.Object.GetObject<IInAppNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference for Java to receive; a null managed
			// result comes back to Java as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnInAppNotificationPrepared (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Method-ID cache for the prepared call, filled on first use.
		/// </summary>
		IntPtr id_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android.callbacks']/interface[@name='InAppNotificationCallbacks']/method[@name='onInAppNotificationPrepared' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.webengage.sdk.android.actions.render.InAppNotificationData']]"
		public unsafe global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData OnInAppNotificationPrepared (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1)
		{
			// This signature returns the same notification data class that it takes as its second
			// parameter.
			if (id_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ == IntPtr.Zero)
				id_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ = JNIEnv.GetMethodID (class_ref, "onInAppNotificationPrepared", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/InAppNotificationData;)Lcom/webengage/sdk/android/actions/render/InAppNotificationData;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// TransferLocalRef makes the managed wrapper take over the local reference that
			// CallObjectMethod returned, so it is not released separately here.
			global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData __ret = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_onInAppNotificationPrepared_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the shown callback, with the same void, two-argument shape as the
		/// dismissed callback.
		/// </summary>
		static Delegate cb_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		static Delegate GetOnInAppNotificationShown_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_InAppNotificationData_Handler ()
		{
			if (cb_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ == null)
				cb_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_);
			return cb_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		}

		/// <summary>
		/// Forwards the Java shown call to the managed implementation without taking ownership of
		/// the incoming handles.
		/// </summary>
		static void n_OnInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IInAppNotificationCallbacks __this = global::Java.Lang.Object.GetObject<IInAppNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnInAppNotificationShown (p0, p1);
		}

		/// <summary>
		/// Method-ID cache for the shown call, filled on first use.
		/// </summary>
		IntPtr id_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android.callbacks']/interface[@name='InAppNotificationCallbacks']/method[@name='onInAppNotificationShown' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.webengage.sdk.android.actions.render.InAppNotificationData']]"
		public unsafe void OnInAppNotificationShown (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.InAppNotificationData p1)
		{
			// Lookup uses the class_ref captured in the constructor, so the ID is resolved on the
			// wrapped object's actual class.
			if (id_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ == IntPtr.Zero)
				id_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_ = JNIEnv.GetMethodID (class_ref, "onInAppNotificationShown", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/InAppNotificationData;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// Calls the void Java method; nothing is returned and no temporary references were
			// created.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onInAppNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_InAppNotificationData_, __args);
		}

		/// <summary>
		/// Member table keyed by the interface's JNI name; java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/webengage/sdk/android/callbacks/InAppNotificationCallbacks", typeof (IInAppNotificationCallbacksInvoker));
	}
}
