/*
 * Bridges a Java push-notification callback interface of five methods in both directions: managed
 * callers invoke the Java object through the instance methods, and Java reaches a managed
 * implementation through the static n_ methods. Every method takes a Context and a
 * notification-data object. Two of them report a boolean, two are void, and one returns a
 * notification-data object. The action-click method also carries a string, which is copied into a
 * Java string for the outgoing call and read back into a managed string on the way in. Each
 * outgoing method looks up its JNI method ID on first use, against a global class reference that
 * the constructor creates and Dispose releases.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;

namespace Com.Prideno.Sdk.Android.Callbacks {
    [global::Android.Runtime.Register ("com/webengage/sdk/android/callbacks/PushNotificationCallbacks", DoNotGenerateAcw=true)]
    internal class IPushNotificationCallbacksInvoker : global::Java.Lang.Object, global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks {
        /// <summary>
        /// Interface class reference from _members; Validate tests handles against it, whereas
        /// class_ref below is the object's concrete class.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Global reference to the runtime class of the wrapped Java object; all five method-ID
        /// lookups use it, so it has to stay valid until Dispose.
        /// </summary>
        IntPtr class_ref;

        public static global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks> (handle, transfer);
        }

        /// <summary>
        /// Evaluated as the base-constructor argument, so a handle whose object does not implement
        /// the interface throws InvalidCastException before anything is stored.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.webengage.sdk.android.callbacks.PushNotificationCallbacks"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The reset to IntPtr.Zero after deletion prevents a double free if Dispose runs more
            // than once.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IPushNotificationCallbacksInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass hands back a frame-local reference; it is turned into a global
            // reference that outlives this call, and the local one is deleted straight away.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }
        internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/webengage/sdk/android/callbacks/PushNotificationCallbacks", typeof (IPushNotificationCallbacksInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return this.class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Delegate for the inbound action-click bridge, created when first requested and reused
        /// afterwards.
        /// </summary>
        static Delegate cb_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Not called in this file; the Func has five IntPtr inputs (environment, object, Context,
        /// data, action string) and a bool result.
        /// </summary>
        static Delegate GetOnPushNotificationActionClicked_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_Handler ()
        {
            if (cb_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_ == null)
                cb_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_);
            return cb_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_;
        }

        /// <summary>
        /// Inbound action-click call: object handles become managed peers, and the Java string
        /// becomes a managed string through JNIEnv.GetString. DoNotTransfer is used because the
        /// Java caller keeps ownership of every reference passed in.
        /// </summary>
        static bool n_OnPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnPushNotificationActionClicked (p0, p1, p2);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onPushNotificationActionClicked, cached per instance once looked up; zero
        /// means not yet resolved.
        /// </summary>
        IntPtr id_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_;
        public unsafe bool OnPushNotificationActionClicked (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1, string p2)
        {
            if (id_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_ == IntPtr.Zero)
                id_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onPushNotificationActionClicked", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;Ljava/lang/String;)Z");
            // The managed string must become a Java string before it can go into a JValue;
            // NewString creates a local reference that this method owns.
            IntPtr native_p2 = JNIEnv.NewString (p2);
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            // Unlike the object arguments, the string slot uses the handle just created rather
            // than an existing wrapper's Handle.
            __args [2] = new JValue (native_p2);
            bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_onPushNotificationActionClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Ljava_lang_String_, __args);
            // The local string reference is deleted once Java has returned, so repeated calls do
            // not build up entries in the local reference table.
            JNIEnv.DeleteLocalRef (native_p2);
            return __ret;
        }

        /// <summary>
        /// Cache for the inbound click delegate; it starts null and is filled by the getter below.
        /// </summary>
        static Delegate cb_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
#pragma warning disable 0169
        /// <summary>
        /// Not called in this file; it wraps a Func of four IntPtr values (environment, object,
        /// Context, data) that returns bool.
        /// </summary>
        static Delegate GetOnPushNotificationClicked_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler ()
        {
            if (cb_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == null)
                cb_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_);
            return cb_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        }

        /// <summary>
        /// Inbound click call: the Java object and both arguments are mapped to managed peers
        /// without taking ownership, and the managed boolean result is returned to Java.
        /// </summary>
        static bool n_OnPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnPushNotificationClicked (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for onPushNotificationClicked; zero until the first call resolves
        /// it.
        /// </summary>
        IntPtr id_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        public unsafe bool OnPushNotificationClicked (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1)
        {
            // The signature takes Context and notification data and ends in Z, so the Java method
            // returns boolean.
            if (id_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == IntPtr.Zero)
                id_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNIEnv.GetMethodID (class_ref, "onPushNotificationClicked", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;)Z");
            // Two slots in signature order; a null argument goes in as IntPtr.Zero and reaches
            // Java as null.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_onPushNotificationClicked_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_, __args);
            return __ret;
        }

        /// <summary>
        /// Holds the inbound dismiss delegate; it is built once and then reused.
        /// </summary>
        static Delegate cb_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
#pragma warning disable 0169
        /// <summary>
        /// Not called in this file; it uses an Action rather than a Func because
        /// onPushNotificationDismissed returns nothing.
        /// </summary>
        static Delegate GetOnPushNotificationDismissed_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler ()
        {
            if (cb_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == null)
                cb_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_);
            return cb_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        }

        /// <summary>
        /// Inbound dismiss call: it resolves the managed target and arguments without taking
        /// ownership, forwards them, and returns nothing to Java.
        /// </summary>
        static void n_OnPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnPushNotificationDismissed (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached method ID for onPushNotificationDismissed; zero until it is looked up.
        /// </summary>
        IntPtr id_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        public unsafe void OnPushNotificationDismissed (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1)
        {
            // The V at the end of the signature marks a void Java method, which is why
            // CallVoidMethod is used below.
            if (id_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == IntPtr.Zero)
                id_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNIEnv.GetMethodID (class_ref, "onPushNotificationDismissed", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            JNIEnv.CallVoidMethod  (Handle, id_onPushNotificationDismissed_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_, __args);
        }

        /// <summary>
        /// Delegate cache for the inbound received bridge; its Func returns an IntPtr because the
        /// method hands back an object.
        /// </summary>
        static Delegate cb_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
#pragma warning disable 0169
        static Delegate GetOnPushNotificationReceived_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler ()
        {
            if (cb_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == null)
                cb_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_);
            return cb_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        }

        /// <summary>
        /// Inbound received call: the managed result must reach Java as a JNI handle, so
        /// ToLocalJniHandle produces a local reference to it, and Java takes that reference as the
        /// return value.
        /// </summary>
        static IntPtr n_OnPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnPushNotificationReceived (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onPushNotificationReceived, resolved on the first outgoing call and kept
        /// for this instance.
        /// </summary>
        IntPtr id_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        public unsafe global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData OnPushNotificationReceived (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1)
        {
            // The signature ends in a notification-data object type instead of Z or V, so the call
            // must go through CallObjectMethod.
            if (id_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == IntPtr.Zero)
                id_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNIEnv.GetMethodID (class_ref, "onPushNotificationReceived", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;)Lcom/webengage/sdk/android/actions/render/PushNotificationData;");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            // CallObjectMethod returns a new local reference, and TransferLocalRef hands its
            // ownership to GetObject, so this method leaves no local reference behind.
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData __ret = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (JNIEnv.CallObjectMethod  (Handle, id_onPushNotificationReceived_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_, __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        }

        /// <summary>
        /// Inbound shown delegate, created on first request and reused.
        /// </summary>
        static Delegate cb_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
#pragma warning disable 0169
        /// <summary>
        /// Not called in this file; it wraps an Action over four IntPtr values because
        /// onPushNotificationShown is void.
        /// </summary>
        static Delegate GetOnPushNotificationShown_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler ()
        {
            if (cb_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == null)
                cb_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_);
            return cb_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        }

        /// <summary>
        /// Inbound shown call: the Java object, Context and data are looked up with DoNotTransfer
        /// and forwarded; no value goes back to Java.
        /// </summary>
        static void n_OnPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnPushNotificationShown (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID for onPushNotificationShown; zero means not yet resolved.
        /// </summary>
        IntPtr id_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        public unsafe void OnPushNotificationShown (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1)
        {
            // Like the dismiss method, this signature ends in V, so the call below is
            // CallVoidMethod and nothing comes back.
            if (id_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == IntPtr.Zero)
                id_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNIEnv.GetMethodID (class_ref, "onPushNotificationShown", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;)V");
            // The two argument slots follow the signature order of Context then data, and a null
            // argument becomes IntPtr.Zero.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            JNIEnv.CallVoidMethod  (Handle, id_onPushNotificationShown_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_, __args);
        }

    }

}
