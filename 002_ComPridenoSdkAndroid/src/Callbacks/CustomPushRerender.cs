/*
 * Wraps a Java re-render callback so that managed code can invoke it, and so that Java can reach a
 * managed implementation of it. It follows the same steps as the render wrapper, but its one
 * method takes a third argument, an Android Bundle. Construction validates the handle and keeps a
 * global reference to the object's class. OnRerender uses that reference to find the JNI method on
 * first use and then makes the call. The static n_ method is the inbound path: it converts three
 * argument handles to managed objects and forwards them. Disposing releases the global class
 * reference.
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
    [global::Android.Runtime.Register ("com/webengage/sdk/android/callbacks/CustomPushRerender", DoNotGenerateAcw=true)]
    internal class ICustomPushRerenderInvoker : global::Java.Lang.Object, global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerender {
        /// <summary>
        /// Class reference for the interface type, taken from the shared _members table; it is what
        /// Validate checks handles against.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Per-instance global reference to the wrapped object's runtime class; OnRerender's method
        /// lookup and ThresholdClass both depend on it staying valid until Dispose.
        /// </summary>
        IntPtr class_ref;

        public static global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerender GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerender> (handle, transfer);
        }

        /// <summary>
        /// Called while the base constructor's argument is still being computed, so an object that
        /// does not implement the interface is rejected with InvalidCastException and never
        /// wrapped.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.webengage.sdk.android.callbacks.CustomPushRerender"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The zero check plus the reset make Dispose idempotent for this field: only the first
            // call deletes the global reference.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ICustomPushRerenderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The class handle from GetObjectClass is local, so it would be invalid once this
            // native frame ends; a global copy is kept and the local one is dropped right away so
            // it does not fill the local reference table.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }
        internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/webengage/sdk/android/callbacks/CustomPushRerender", typeof (ICustomPushRerenderInvoker));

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
        /// Lazily filled with the inbound delegate, then shared by every later request.
        /// </summary>
        static Delegate cb_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_;
#pragma warning disable 0169
        /// <summary>
        /// Not called within this file; it builds the delegate over a Func of five IntPtr values
        /// (environment, target object, Context, data, Bundle) returning bool.
        /// </summary>
        static Delegate GetOnRerender_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_Handler ()
        {
            if (cb_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_ == null)
                cb_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_);
            return cb_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_;
        }

        /// <summary>
        /// Inbound bridge: the Java object, the Context, the notification data and the Bundle are
        /// each looked up as managed peers with DoNotTransfer, since the caller still owns those
        /// references. The managed OnRerender result is handed straight back to Java.
        /// </summary>
        static bool n_OnRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerender __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Bundle p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p2, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnRerender (p0, p1, p2);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// JNI method ID for onRerender, fetched on the first call and kept for this instance; zero
        /// marks it as not yet resolved.
        /// </summary>
        IntPtr id_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_;
        public unsafe bool OnRerender (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1, global::Android.OS.Bundle p2)
        {
            // The signature lists Context, notification data and Bundle in that order and ends in
            // Z, so the Java method must take exactly these three types and return boolean.
            if (id_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_ == IntPtr.Zero)
                id_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onRerender", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;Landroid/os/Bundle;)Z");
            // Three stack slots, one per Java parameter, in signature order; they last only until
            // this method returns, which covers the synchronous call.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            // As with the first two slots, a null Bundle becomes IntPtr.Zero and reaches Java as
            // null.
            __args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
            bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_onRerender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_Landroid_os_Bundle_, __args);
            return __ret;
        }

    }

}
