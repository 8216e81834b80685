/*
 * Wraps a Java object that implements the OnDataHolderChangeListener interface so .NET code can
 * call it. It also provides the entry point through which Java calls onChange on a .NET
 * implementation. Outbound, OnChange turns the list and string arguments into JNI local
 * references, calls the Java method through a method ID looked up once on the object's concrete
 * class, then frees those references. Inbound, n_OnChange wraps each raw argument without taking
 * ownership and forwards to the managed listener. The constructor sets class_ref, which both
 * OnChange and Dispose depend on.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Android.OS;

namespace Com.Prideno.Sdk.Android.Actions.Database {
	/// <summary>
	/// The runtime builds this wrapper when a Java listener object has to be seen through the
	/// IOnDataHolderChangeListener interface. It never creates Java objects itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/database/OnDataHolderChangeListener", DoNotGenerateAcw=true)]
	internal class IOnDataHolderChangeListenerInvoker : global::Java.Lang.Object, IOnDataHolderChangeListener {

		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/database/OnDataHolderChangeListener", typeof (IOnDataHolderChangeListenerInvoker));

		/// <summary>
		/// The interface's class handle, used only by Validate for type checks. It is distinct from
		/// the per-instance class_ref.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the wrapped object's concrete class, not the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class. It is created in the
		/// constructor, released in Dispose, and zero after disposal.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the runtime's wrapper for the handle, typed as the interface. The new modifier
		/// hides the base GetObject.
		/// </summary>
		public static new IOnDataHolderChangeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IOnDataHolderChangeListener> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, so a handle whose object does not implement
		/// the interface is rejected before the wrapper takes it over. The exception names the
		/// object's actual class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.prideno.sdk.android.actions.database.OnDataHolderChangeListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference before the base releases the object handle. Resetting it
			// to zero makes a second Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnDataHolderChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid during this call. It is
			// promoted to a global reference, and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Caches the delegate so the native callback is wrapped only once per process.
		/// </summary>
		static Delegate cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime looks this handler up by name when binding onChange, and it creates the
		/// delegate on first use.
		/// </summary>
		static Delegate GetOnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_Handler ()
		{
			if (cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ == null)
				cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_);
			return cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_;
		}

		static void n_OnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// Every argument uses DoNotTransfer because JNI owns these references for the duration
			// of the callback.
			global::Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java list is wrapped as a JavaList view, not copied.
			global::System.Collections.Generic.IList<global::Java.Lang.Object> p0 = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Database.Operation p3 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.OnChange (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is cached per wrapper after the first call and is resolved against this
		/// object's class_ref.
		/// </summary>
		IntPtr id_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_;
		public unsafe void OnChange (global::System.Collections.Generic.IList<global::Java.Lang.Object> p0, global::Java.Lang.Object p1, string p2, global::Com.Prideno.Sdk.Android.Actions.Database.Operation p3)
		{
			// The signature must match the Java interface method exactly: a List, an Object, a
			// String and an Operation, returning void.
			if (id_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ == IntPtr.Zero)
				id_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ = JNIEnv.GetMethodID (class_ref, "onChange", "(Ljava/util/List;Ljava/lang/Object;Ljava/lang/String;Lcom/prideno/sdk/android/actions/database/Operation;)V");
			// p1 and p3 are already Java peers and are passed by their handles. Only the list and
			// the string need new local references.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			__args [3] = new JValue (p3);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_, __args);
			// These local references are freed after the call returns, which keeps repeated calls
			// from filling the JNI local reference table.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p2);
		}

	}
}
