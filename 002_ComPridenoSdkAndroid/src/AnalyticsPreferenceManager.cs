/*
 * Lets managed code drive the Java class com/prideno/sdk/android/AnalyticsPreferenceManager, and
 * lets Java code reach managed overrides of its methods. Each Java method is paired with a public
 * virtual method and a static callback. The virtual method packs its arguments into JNI values and
 * invokes the Java method through the shared _members cache. The callback does the reverse: it
 * finds the managed peer of a Java object, converts the raw handles and calls that virtual method.
 * A Get…Handler method creates and caches each callback delegate the first time the runtime asks
 * for it, so every pair shares one static delegate field.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;
namespace Com.Prideno.Sdk.Android {
	/// <summary>
	/// DoNotGenerateAcw = true binds this type to the existing Java class named here instead of
	/// emitting a new Java wrapper class for it.
	/// </summary>
	[Register ("com/prideno/sdk/android/AnalyticsPreferenceManager", DoNotGenerateAcw = true)]
	public class AnalyticsPreferenceManager : BasePreferenceManager, Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListener {
		/// <summary>
		/// Holds the JNI class and caches method IDs by their "name.signature" strings; the
		/// constructor and every Invoke call below look members up through it.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/AnalyticsPreferenceManager", typeof (AnalyticsPreferenceManager));

		/// <summary>
		/// Raw JNI handle of the bound Java class, taken from the same cache as every other member.
		/// </summary>
		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override Java.Interop.JniPeerMembers JniPeerMembers => _members;


		/// <summary>
		/// Together with ThresholdType, lets the runtime tell an instance of exactly this class
		/// from a managed subclass when it picks how to dispatch a call.
		/// </summary>
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override global::System.Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used when the runtime wraps an existing Java object; transfer says whether this wrapper
		/// takes over the given reference or leaves it with the caller.
		/// </summary>
		protected AnalyticsPreferenceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Maps to the Java constructor taking an android.content.Context.
		/// </summary>
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe AnalyticsPreferenceManager (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already bound to this instance, so creating
			// another would leave two Java peers for one managed object.
			if (Handle != IntPtr.Zero)
				return;
			const string __id = "(Landroid/content/Context;)V";
			var __args = stackalloc Java.Interop.JniArgumentValue [1];
			// A null context is passed to Java as a null reference instead of failing on the cast.
			__args [0] = new Java.Interop.JniArgumentValue ((context == null) ? IntPtr.Zero : ((Java.Lang.Object) context).Handle);
			// GetType() rather than this class is passed so that a managed subclass gets a Java
			// object of its own peer type.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			// The handle is stored before FinishCreateInstance, so Java callbacks made during
			// construction can already resolve this managed instance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}

		/// <summary>
		/// Cached across all instances; stays null until the runtime first requests the onChange
		/// handler.
		/// </summary>
		static Delegate cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_;
		static Delegate GetOnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_Handler ()
		{
			// Built once, by wrapping the static callback below as the entry point the runtime
			// binds to the Java onChange method.
			if (cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ == null)
				cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_);
			return cb_onChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_;
		}

		/// <summary>
		/// Runs when Java calls onChange on an object whose managed type overrides OnChange; every
		/// handle is borrowed (DoNotTransfer) because the JNI caller still owns its local
		/// references.
		/// </summary>
		static void n_OnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, IntPtr native_userIdentifier, IntPtr native_operation)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java List arrives as a live JavaList wrapper, not as a managed copy of its
			// items.
			var key = global::Android.Runtime.JavaList<Java.Lang.Object>.FromJniHandle (native_key, JniHandleOwnership.DoNotTransfer);
			var value = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer);
			var operation = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.Actions.Database.Operation> (native_operation, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so a managed override receives the already converted
			// arguments.
			__this.OnChange (key, value, userIdentifier, operation);
		}

		/// <summary>
		/// Links the Java name and JNI signature to the connector method that supplies the callback
		/// delegate above.
		/// </summary>
		[Register ("onChange", "(Ljava/util/List;Ljava/lang/Object;Ljava/lang/String;Lcom/prideno/sdk/android/actions/database/Operation;)V", "GetOnChange_Ljava_util_List_Ljava_lang_Object_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_Operation_Handler")]
		public virtual unsafe void OnChange (global::System.Collections.Generic.IList<Java.Lang.Object> key, global::Java.Lang.Object value, string userIdentifier, global::Com.Prideno.Sdk.Android.Actions.Database.Operation operation)
		{
			// Creates a new local reference for the list, which the finally block must release.
			var native_key = global::Android.Runtime.JavaList<Java.Lang.Object>.ToLocalJniHandle (key);
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			try {
				var __args = stackalloc Java.Interop.JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_key);
				// A null value or operation is passed to Java as a null reference.
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((Java.Lang.Object) value).Handle);
				__args [2] = new JniArgumentValue (native_userIdentifier);
				__args [3] = new JniArgumentValue ((operation == null) ? IntPtr.Zero : ((Java.Lang.Object) operation).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onChange.(Ljava/util/List;Ljava/lang/Object;Ljava/lang/String;Lcom/prideno/sdk/android/actions/database/Operation;)V", this, __args);
			} finally {
				// Both local references are freed even when the Java call throws; otherwise
				// repeated calls would keep adding entries to the thread's local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_userIdentifier);
			}
		}

		/// <summary>
		/// Cached delegate for the saveAppCrashedFlag callback, created on first request.
		/// </summary>
		static Delegate cb_saveAppCrashedFlag_Z;
		static Delegate GetSaveAppCrashedFlag_ZHandler ()
		{
			if (cb_saveAppCrashedFlag_Z == null)
				cb_saveAppCrashedFlag_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SaveAppCrashedFlag_Z);
			return cb_saveAppCrashedFlag_Z;
		}

		/// <summary>
		/// Java calls this with the boolean already as a primitive, so no handle conversion is
		/// needed beyond finding the managed instance.
		/// </summary>
		static void n_SaveAppCrashedFlag_Z (IntPtr jnienv, IntPtr native__this, bool flag)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SaveAppCrashedFlag (flag);
		}

		[Register ("saveAppCrashedFlag", "(Z)V", "GetSaveAppCrashedFlag_ZHandler")]
		public virtual unsafe void SaveAppCrashedFlag (bool flag)
		{
			const string __id = "saveAppCrashedFlag.(Z)V";
			var __args = stackalloc Java.Interop.JniArgumentValue [1];
			// A primitive argument creates no JNI reference, so unlike the string methods this one
			// needs no try/finally cleanup.
			__args [0] = new JniArgumentValue (flag);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the saveCUID callback.
		/// </summary>
		static Delegate cb_saveCUID_Ljava_lang_String_;
		static Delegate GetSaveCUID_Ljava_lang_String_Handler ()
		{
			if (cb_saveCUID_Ljava_lang_String_ == null)
				cb_saveCUID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveCUID_Ljava_lang_String_);
			return cb_saveCUID_Ljava_lang_String_;
		}

		static void n_SaveCUID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cuid)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string before it is handed to the override.
			string cuid = JNIEnv.GetString (native_cuid, JniHandleOwnership.DoNotTransfer);
			__this.SaveCUID (cuid);
		}

		[Register ("saveCUID", "(Ljava/lang/String;)V", "GetSaveCUID_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveCUID (string cuid)
		{
			// The managed string becomes a new Java string local reference, released in the
			// finally block below.
			IntPtr native_cuid = JNIEnv.NewString (cuid);
			try {
				var __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cuid);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("saveCUID.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_cuid);
			}
		}

		/// <summary>
		/// Cached delegate for the saveInterfaceID callback.
		/// </summary>
		static Delegate cb_saveInterfaceID_Ljava_lang_String_;
		static Delegate GetSaveInterfaceID_Ljava_lang_String_Handler ()
		{
			if (cb_saveInterfaceID_Ljava_lang_String_ == null)
				cb_saveInterfaceID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveInterfaceID_Ljava_lang_String_);
			return cb_saveInterfaceID_Ljava_lang_String_;
		}

		static void n_SaveInterfaceID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_interfaceID)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string interfaceID = JNIEnv.GetString (native_interfaceID, JniHandleOwnership.DoNotTransfer);
			__this.SaveInterfaceID (interfaceID);
		}

		[Register ("saveInterfaceID", "(Ljava/lang/String;)V", "GetSaveInterfaceID_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveInterfaceID (string interfaceID)
		{
			// Same pattern as SaveCUID: a local Java string reference is created, passed and then
			// always deleted.
			IntPtr native_interfaceID = JNIEnv.NewString (interfaceID);
			try {
				var __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_interfaceID);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("saveInterfaceID.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_interfaceID);
			}
		}

		/// <summary>
		/// Cached delegate for the saveLUID callback.
		/// </summary>
		static Delegate cb_saveLUID_Ljava_lang_String_;
		static Delegate GetSaveLUID_Ljava_lang_String_Handler ()
		{
			if (cb_saveLUID_Ljava_lang_String_ == null)
				cb_saveLUID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveLUID_Ljava_lang_String_);
			return cb_saveLUID_Ljava_lang_String_;
		}

		static void n_SaveLUID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_luid)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string luid = JNIEnv.GetString (native_luid, JniHandleOwnership.DoNotTransfer);
			__this.SaveLUID (luid);
		}

		[Register ("saveLUID", "(Ljava/lang/String;)V", "GetSaveLUID_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveLUID (string luid)
		{
			// The Java string reference lives only for this call and is deleted in finally even if
			// Java throws.
			IntPtr native_luid = JNIEnv.NewString (luid);
			try {
				var __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_luid);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("saveLUID.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_luid);
			}
		}

		/// <summary>
		/// Cached delegate for the saveSUID callback.
		/// </summary>
		static Delegate cb_saveSUID_Ljava_lang_String_;
		static Delegate GetSaveSUID_Ljava_lang_String_Handler ()
		{
			if (cb_saveSUID_Ljava_lang_String_ == null)
				cb_saveSUID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveSUID_Ljava_lang_String_);
			return cb_saveSUID_Ljava_lang_String_;
		}

		static void n_SaveSUID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_suid)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string suid = JNIEnv.GetString (native_suid, JniHandleOwnership.DoNotTransfer);
			__this.SaveSUID (suid);
		}

		[Register ("saveSUID", "(Ljava/lang/String;)V", "GetSaveSUID_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveSUID (string suid)
		{
			// Same string marshalling as the other save methods: create a local reference, invoke,
			// then delete it.
			IntPtr native_suid = JNIEnv.NewString (suid);
			try {
				var __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_suid);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("saveSUID.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_suid);
			}
		}

		/// <summary>
		/// Cached delegate for the saveVersionCode callback.
		/// </summary>
		static Delegate cb_saveVersionCode_I;
		static Delegate GetSaveVersionCode_IHandler ()
		{
			if (cb_saveVersionCode_I == null)
				cb_saveVersionCode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SaveVersionCode_I);
			return cb_saveVersionCode_I;
		}

		/// <summary>
		/// The int argument arrives unchanged as a Java int, signature I.
		/// </summary>
		static void n_SaveVersionCode_I (IntPtr jnienv, IntPtr native__this, int versionCode)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.AnalyticsPreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SaveVersionCode (versionCode);
		}

		[Register ("saveVersionCode", "(I)V", "GetSaveVersionCode_IHandler")]
		public virtual unsafe void SaveVersionCode (int versionCode)
		{
			// The id string is "name.signature" and must match the Java method exactly, or the
			// method lookup fails when it is first called.
			const string __id = "saveVersionCode.(I)V";
			var __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (versionCode);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
