/*
 * Lets managed code call a Java object that implements the render-callback interface, and lets
 * Java call back into a managed implementation of the same interface. The constructor first checks
 * the handle's Java type, then keeps a global reference to the object's own class. That reference
 * serves both the lookup of the method ID and the base class's threshold properties. Outgoing
 * calls go through OnRender, which finds the JNI method once and passes both arguments as raw
 * handles. Incoming calls enter through the static n_ method, whose delegate is built once and
 * then reused.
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
    [global::Android.Runtime.Register ("com/webengage/sdk/android/callbacks/CustomPushRender", DoNotGenerateAcw=true)]
    internal class ICustomPushRenderInvoker : global::Java.Lang.Object, global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRender {
        /// <summary>
        /// JNI class of the interface itself, read from _members; Validate tests every incoming
        /// handle against it, not against the concrete class.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Global reference to the concrete Java class of this one wrapped object; it is
        /// IntPtr.Zero before the constructor body runs and after Dispose.
        /// </summary>
        IntPtr class_ref;

        public static global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRender GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRender> (handle, transfer);
        }

        /// <summary>
        /// Runs inside the base-constructor argument list, so a handle of the wrong Java type
        /// throws InvalidCastException before any wrapper state is set up.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            JNIEnv.GetClassNameFromInstance (handle), "com.webengage.sdk.android.callbacks.CustomPushRender"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Resetting to zero after the delete means a second Dispose skips the delete instead
            // of freeing the same global reference twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ICustomPushRenderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that is only valid in the current native
            // frame, so it is promoted to a global reference that lives as long as this wrapper,
            // and the local slot is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }
        internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/webengage/sdk/android/callbacks/CustomPushRender", typeof (ICustomPushRenderInvoker));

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
        /// Holds the delegate that wraps the n_ method below; it stays null until the getter is
        /// first asked for it.
        /// </summary>
        static Delegate cb_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
#pragma warning disable 0169
        /// <summary>
        /// Nothing in this file calls this getter; each call after the first returns the same
        /// cached delegate.
        /// </summary>
        static Delegate GetOnRender_Landroid_content_Context_Lcom_prideno_sdk_android_actions_render_PushNotificationData_Handler ()
        {
            if (cb_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == null)
                cb_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_);
            return cb_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        }

        /// <summary>
        /// Java-to-managed entry: jnienv and native__this name the environment and the Java object,
        /// and native_p0 and native_p1 are the Context and the notification data. All three are
        /// mapped to managed peers with DoNotTransfer, because those references stay owned by the
        /// Java caller, and the managed boolean result is returned unchanged.
        /// </summary>
        static bool n_OnRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRender __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRender> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData> (native_p1, JniHandleOwnership.DoNotTransfer);
            bool __ret = __this.OnRender (p0, p1);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID cached per instance; IntPtr.Zero means it has not been looked up yet.
        /// </summary>
        IntPtr id_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_;
        public unsafe bool OnRender (global::Android.Content.Context p0, global::Com.Prideno.Sdk.Android.Actions.Render.PushNotificationData p1)
        {
            // The lookup uses class_ref, and the trailing Z in the signature requires the Java
            // method to return boolean.
            if (id_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ == IntPtr.Zero)
                id_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_ = JNIEnv.GetMethodID (class_ref, "onRender", "(Landroid/content/Context;Lcom/webengage/sdk/android/actions/render/PushNotificationData;)Z");
            JValue* __args = stackalloc JValue [2];
            // A null argument is passed as IntPtr.Zero, which Java sees as null; for example,
            // OnRender(ctx, null) puts ctx's handle in slot 0 and zero in slot 1.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_onRender_Landroid_content_Context_Lcom_webengage_sdk_android_actions_render_PushNotificationData_, __args);
            return __ret;
        }

    }

}
