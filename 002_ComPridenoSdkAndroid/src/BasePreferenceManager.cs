/*
 * Exposes a Java preference-manager object to managed code over JNI and lets a managed subclass
 * override its methods. Every wrapper member reaches the Java side through the shared `_members`
 * cache, using the Java method name plus its JNI signature. Calls flow in two directions. A
 * managed caller uses a property or method, which marshals its arguments and calls the Java
 * method. A Java caller of an overridden method enters through a static `n_` callback, which finds
 * the managed peer and calls the virtual member. Each `n_` callback is reached through a handler
 * getter that caches one delegate. Local JNI references made for arguments are freed in `finally`
 * blocks so they do not pile up.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;


namespace Com.Prideno.Sdk.Android
{
	/// <summary>
	/// Ties this managed type to the Java class named in the attribute. `DoNotGenerateAcw=true`
	/// tells the build that the Java class already exists, so no Java-side wrapper class is emitted
	/// for this type itself.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/BasePreferenceManager", DoNotGenerateAcw=true)]
	public class BasePreferenceManager : global::Java.Lang.Object
	{

		/// <summary>
		/// Unlike the other members, this property reads and writes a Java instance field directly
		/// instead of calling a getter or setter method.
		/// </summary>
		[Register ("applicationContext")]
		public global::Android.Content.Context ApplicationContext {
			get {
				// The field id is the Java field name, a dot, then the field's JNI type. Both the
				// getter and the setter must use this exact string to resolve the same field.
				const string __id = "applicationContext.Landroid/content/Context;";

				// `GetObjectValue` returns a local reference to the field's current value.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// `TransferLocalRef` hands that local reference to `GetObject`, which takes care
				// of releasing it. The caller does not delete it.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "applicationContext.Landroid/content/Context;";

				// Makes a new local reference for the value. A null value gives a zero handle, so
				// the Java field is set to null.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java field keeps its own reference to the object. The temporary local
					// reference below can therefore be released once the value is stored.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs even if the set throws, so a failed assignment does not leak a local
					// reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Per-class JNI lookup cache, keyed by the Java class name. Every field access,
		/// constructor call and method call in this class resolves its ids through it. It is
		/// declared `new` so it hides the base class's cache, and lookups then resolve against this
		/// Java class.
		/// </summary>
		internal new static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/BasePreferenceManager", typeof (BasePreferenceManager));

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same peer type that `_members` resolved.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's cache lets the base `Java.Lang.Object` machinery resolve members
		/// against this Java class rather than the base one.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// `ThresholdClass` and `ThresholdType` are the Java class and the managed type that the
		/// base class compares against when it decides how to dispatch calls for instances of this
		/// type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java instance that already exists. The `n_`
		/// callbacks below reach it through `GetObject` when no managed peer exists yet. `transfer`
		/// says whether this wrapper takes ownership of `javaReference`.
		/// </summary>
		protected BasePreferenceManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java object by calling its `(Context)` constructor and binds it to this
		/// managed instance.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		protected unsafe BasePreferenceManager (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists and is bound to this peer,
			// which happens when construction started on the Java side. Returning here avoids
			// creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// One-slot argument buffer on the stack, valid only for the duration of this
			// constructor call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is passed to Java as a null reference (zero handle). Otherwise the
			// context's existing handle is passed without creating a new reference.
			__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// `GetType()` is the runtime type, not `BasePreferenceManager`. A managed subclass
			// therefore gets an instance of its own Java class rather than the base Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
			// The handle must be set before `FinishCreateInstance` runs the Java constructor. If
			// it were not, callbacks made during Java construction could not find this managed
			// peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
		}
		/// <summary>
		/// Holds the delegate for the `getAmplifyInterval` callback after its first use. Each `cb_`
		/// field in this class follows the same pattern for its own Java method.
		/// </summary>
		static Delegate cb_getAmplifyInterval;
#pragma warning disable 0169
		/// <summary>
		/// The `Register` attribute on `AmplifyInterval` names this method. The runtime calls it
		/// when it binds native methods for a managed subclass. Creating the delegate lazily means
		/// a class that never overrides the member never builds it.
		/// </summary>
		static Delegate GetGetAmplifyIntervalHandler ()
		{
			if (cb_getAmplifyInterval == null)
				cb_getAmplifyInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetAmplifyInterval);
			return cb_getAmplifyInterval;
		}

		/// <summary>
		/// Entry point when Java calls `getAmplifyInterval` on an object whose managed class
		/// overrides it. It finds the managed peer and reads the virtual property, so the override
		/// runs.
		/// </summary>
		static long n_GetAmplifyInterval (IntPtr jnienv, IntPtr native__this)
		{
			// `DoNotTransfer` is used because the `this` reference belongs to the JNI caller. The
			// managed peer must not release it.
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AmplifyInterval;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected and virtual: subclasses may override it, and Java calls then reach the
		/// override through `n_GetAmplifyInterval`. The result is a Java `long` (`J`).
		/// </summary>
		protected virtual unsafe long AmplifyInterval {
			[global::Android.Runtime.Register ("getAmplifyInterval", "()J", "GetGetAmplifyIntervalHandler")]
			get {
				const string __id = "getAmplifyInterval.()J";
				// Virtual dispatch is used when the runtime type is this class. For a managed
				// subclass the call is made non-virtually, so an override that calls `base`
				// reaches the Java implementation instead of looping back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				// A primitive result carries no JNI reference, so nothing needs releasing.
				return __rm;
			}
		}

		static Delegate cb_getAppCrashedFlag;
#pragma warning disable 0169
		static Delegate GetGetAppCrashedFlagHandler ()
		{
			if (cb_getAppCrashedFlag == null)
				cb_getAppCrashedFlag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAppCrashedFlag);
			return cb_getAppCrashedFlag;
		}

		/// <summary>
		/// Same callback shape as `n_GetAmplifyInterval`, but it returns a Java `boolean`.
		/// </summary>
		static bool n_GetAppCrashedFlag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AppCrashedFlag;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean read through the Java `getAppCrashedFlag()` method. Nothing here writes the
		/// value.
		/// </summary>
		public virtual unsafe bool AppCrashedFlag {
			[global::Android.Runtime.Register ("getAppCrashedFlag", "()Z", "GetGetAppCrashedFlagHandler")]
			get {
				const string __id = "getAppCrashedFlag.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getCUID;
#pragma warning disable 0169
		static Delegate GetGetCUIDHandler ()
		{
			if (cb_getCUID == null)
				cb_getCUID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCUID);
			return cb_getCUID;
		}

		/// <summary>
		/// Java expects a Java string back. `NewString` turns the managed result into a new local
		/// reference. A null managed string becomes a zero handle, which Java sees as null.
		/// </summary>
		static IntPtr n_GetCUID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CUID);
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter calls Java's `getCUID()` and converts the returned Java string to a managed
		/// string.
		/// </summary>
		public virtual unsafe string CUID {
			[global::Android.Runtime.Register ("getCUID", "()Ljava/lang/String;", "GetGetCUIDHandler")]
			get {
				const string __id = "getCUID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// `GetString` copies the characters into a managed string and, because of
				// `TransferLocalRef`, releases the Java local reference. A null Java string yields
				// null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getDeviceType;
#pragma warning disable 0169
		static Delegate GetGetDeviceTypeHandler ()
		{
			if (cb_getDeviceType == null)
				cb_getDeviceType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDeviceType);
			return cb_getDeviceType;
		}

		static IntPtr n_GetDeviceType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same string return path as `n_GetCUID`: the managed value becomes a fresh local
			// reference for the Java caller.
			return JNIEnv.NewString (__this.DeviceType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the value written through `SaveDeviceType`. Both calls go to Java methods,
		/// so the Java class decides what is stored and returned.
		/// </summary>
		public virtual unsafe string DeviceType {
			[global::Android.Runtime.Register ("getDeviceType", "()Ljava/lang/String;", "GetGetDeviceTypeHandler")]
			get {
				const string __id = "getDeviceType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getInterfaceID;
#pragma warning disable 0169
		static Delegate GetGetInterfaceIDHandler ()
		{
			if (cb_getInterfaceID == null)
				cb_getInterfaceID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInterfaceID);
			return cb_getInterfaceID;
		}

		static IntPtr n_GetInterfaceID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.InterfaceID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only string obtained from Java's `getInterfaceID()`. No save counterpart is exposed
		/// in this class.
		/// </summary>
		public virtual unsafe string InterfaceID {
			[global::Android.Runtime.Register ("getInterfaceID", "()Ljava/lang/String;", "GetGetInterfaceIDHandler")]
			get {
				const string __id = "getInterfaceID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getLUID;
#pragma warning disable 0169
		static Delegate GetGetLUIDHandler ()
		{
			if (cb_getLUID == null)
				cb_getLUID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLUID);
			return cb_getLUID;
		}

		static IntPtr n_GetLUID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.LUID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only string from Java's `getLUID()`, converted with the same ownership handling as
		/// `CUID`.
		/// </summary>
		public virtual unsafe string LUID {
			[global::Android.Runtime.Register ("getLUID", "()Ljava/lang/String;", "GetGetLUIDHandler")]
			get {
				const string __id = "getLUID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getRegistrationID;
#pragma warning disable 0169
		static Delegate GetGetRegistrationIDHandler ()
		{
			if (cb_getRegistrationID == null)
				cb_getRegistrationID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegistrationID);
			return cb_getRegistrationID;
		}

		static IntPtr n_GetRegistrationID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RegistrationID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the value passed to `SaveRegistrationID`. Both call the corresponding Java
		/// methods.
		/// </summary>
		public virtual unsafe string RegistrationID {
			[global::Android.Runtime.Register ("getRegistrationID", "()Ljava/lang/String;", "GetGetRegistrationIDHandler")]
			get {
				const string __id = "getRegistrationID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSUID;
#pragma warning disable 0169
		static Delegate GetGetSUIDHandler ()
		{
			if (cb_getSUID == null)
				cb_getSUID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSUID);
			return cb_getSUID;
		}

		static IntPtr n_GetSUID (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SUID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only string from Java's `getSUID()`. A null result from Java comes back as null.
		/// </summary>
		public virtual unsafe string SUID {
			[global::Android.Runtime.Register ("getSUID", "()Ljava/lang/String;", "GetGetSUIDHandler")]
			get {
				const string __id = "getSUID.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSessionEvaluatedIds;
#pragma warning disable 0169
		static Delegate GetGetSessionEvaluatedIdsHandler ()
		{
			if (cb_getSessionEvaluatedIds == null)
				cb_getSessionEvaluatedIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionEvaluatedIds);
			return cb_getSessionEvaluatedIds;
		}

		static IntPtr n_GetSessionEvaluatedIds (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// `JavaList<string>.ToLocalJniHandle` turns the managed list into a Java `List` local
			// reference that is returned to the Java caller.
			return JavaList<string>.ToLocalJniHandle (__this.SessionEvaluatedIds);
		}
#pragma warning restore 0169

		/// <summary>
		/// Exposes the Java `java.util.List` result as `IList&lt;string&gt;`. It pairs with
		/// `SaveSessionEvaluatedIds`.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<string> SessionEvaluatedIds {
			[global::Android.Runtime.Register ("getSessionEvaluatedIds", "()Ljava/util/List;", "GetGetSessionEvaluatedIdsHandler")]
			get {
				const string __id = "getSessionEvaluatedIds.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java list for managed use and takes ownership of the local
				// reference through `TransferLocalRef`.
				return JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getShutDownState;
#pragma warning disable 0169
		static Delegate GetGetShutDownStateHandler ()
		{
			if (cb_getShutDownState == null)
				cb_getShutDownState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetShutDownState);
			return cb_getShutDownState;
		}

		static bool n_GetShutDownState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShutDownState;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean from Java's `getShutDownState()`, the read counterpart of `SaveShutDownState`.
		/// </summary>
		public virtual unsafe bool ShutDownState {
			[global::Android.Runtime.Register ("getShutDownState", "()Z", "GetGetShutDownStateHandler")]
			get {
				const string __id = "getShutDownState.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_getVariationMap;
#pragma warning disable 0169
		static Delegate GetGetVariationMapHandler ()
		{
			if (cb_getVariationMap == null)
				cb_getVariationMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetVariationMap);
			return cb_getVariationMap;
		}

		static IntPtr n_GetVariationMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed nested map, `string` keys to `string`-to-`string` maps, is converted
			// into a Java `Map` local reference for the Java caller.
			return JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, string>>.ToLocalJniHandle (__this.VariationMap);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java returns a raw `java.util.Map`. Here it is typed as a map from string to an inner
		/// string-to-string map, and the inner maps are converted as `IDictionary&lt;string,
		/// string&gt;` when read.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, string>> VariationMap {
			[global::Android.Runtime.Register ("getVariationMap", "()Ljava/util/Map;", "GetGetVariationMapHandler")]
			get {
				const string __id = "getVariationMap.()Ljava/util/Map;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the Java map and takes ownership of the returned local reference.
				return JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, string>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getVersionCode;
#pragma warning disable 0169
		static Delegate GetGetVersionCodeHandler ()
		{
			if (cb_getVersionCode == null)
				cb_getVersionCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetVersionCode);
			return cb_getVersionCode;
		}

		static int n_GetVersionCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.VersionCode;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java `int` (`I`) result, returned directly as a managed `int`.
		/// </summary>
		public virtual unsafe int VersionCode {
			[global::Android.Runtime.Register ("getVersionCode", "()I", "GetGetVersionCodeHandler")]
			get {
				const string __id = "getVersionCode.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate cb_clear_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetClear_Ljava_lang_String_Handler ()
		{
			if (cb_clear_Ljava_lang_String_ == null)
				cb_clear_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Clear_Ljava_lang_String_);
			return cb_clear_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for `clear(String)`. The Java string argument is copied to a
		/// managed string before the virtual `Clear` is called.
		/// </summary>
		static bool n_Clear_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filename)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// `DoNotTransfer`: the argument reference belongs to the Java caller, so it is only
			// read here and not deleted.
			var filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Clear (filename);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("clear", "(Ljava/lang/String;)Z", "GetClear_Ljava_lang_String_Handler")]
		public virtual unsafe bool Clear (string filename)
		{
			// A null `filename` gives a zero handle, so Java receives null.
			IntPtr native_filename = JNIEnv.NewString (filename);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filename);
				const string __id = "clear.(Ljava/lang/String;)Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deleted in `finally` so the local reference is freed even when the Java call
				// throws and the exception propagates to the managed caller.
				JNIEnv.DeleteLocalRef (native_filename);
			}
		}

		static Delegate cb_getVolatileData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetVolatileData_Ljava_lang_String_Handler ()
		{
			if (cb_getVolatileData_Ljava_lang_String_ == null)
				cb_getVolatileData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetVolatileData_Ljava_lang_String_);
			return cb_getVolatileData_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java key to a managed string, calls the virtual `GetVolatileData`, then
		/// turns its managed result back into a new Java string local reference.
		/// </summary>
		static IntPtr n_GetVolatileData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetVolatileData (key));
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("getVolatileData", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetVolatileData_Ljava_lang_String_Handler")]
		public virtual unsafe string GetVolatileData (string key)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				const string __id = "getVolatileData.(Ljava/lang/String;)Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// `TransferLocalRef` frees the result reference after copying. The key reference
				// is freed separately in `finally`.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_removeVolatileData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemoveVolatileData_Ljava_lang_String_Handler ()
		{
			if (cb_removeVolatileData_Ljava_lang_String_ == null)
				cb_removeVolatileData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveVolatileData_Ljava_lang_String_);
			return cb_removeVolatileData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's `removeVolatileData` returns `void` (`V`), so this callback is an `Action` and
		/// returns nothing to Java.
		/// </summary>
		static void n_RemoveVolatileData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			__this.RemoveVolatileData (key);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("removeVolatileData", "(Ljava/lang/String;)V", "GetRemoveVolatileData_Ljava_lang_String_Handler")]
		public virtual unsafe void RemoveVolatileData (string key)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				const string __id = "removeVolatileData.(Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_saveAmplifyInterval_J;
#pragma warning disable 0169
		static Delegate GetSaveAmplifyInterval_JHandler ()
		{
			if (cb_saveAmplifyInterval_J == null)
				cb_saveAmplifyInterval_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SaveAmplifyInterval_J);
			return cb_saveAmplifyInterval_J;
		}

		/// <summary>
		/// The `long` argument arrives by value, so it needs no reference handling before the
		/// override is called.
		/// </summary>
		static void n_SaveAmplifyInterval_J (IntPtr jnienv, IntPtr native__this, long interval)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SaveAmplifyInterval (interval);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveAmplifyInterval", "(J)V", "GetSaveAmplifyInterval_JHandler")]
		protected virtual unsafe void SaveAmplifyInterval (long interval)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A primitive argument needs no local reference and no cleanup, so there is no
			// `try`/`finally`.
			__args [0] = new JniArgumentValue (interval);
			const string __id = "saveAmplifyInterval.(J)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_saveControlMessages_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSaveControlMessages_Lorg_json_JSONObject_Handler ()
		{
			if (cb_saveControlMessages_Lorg_json_JSONObject_ == null)
				cb_saveControlMessages_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveControlMessages_Lorg_json_JSONObject_);
			return cb_saveControlMessages_Lorg_json_JSONObject_;
		}

		static void n_SaveControlMessages_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_jsonObject)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gets or creates the managed wrapper for the Java `JSONObject` argument without
			// taking ownership of the caller's reference.
			var jsonObject = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_jsonObject, JniHandleOwnership.DoNotTransfer);
			__this.SaveControlMessages (jsonObject);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveControlMessages", "(Lorg/json/JSONObject;)V", "GetSaveControlMessages_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void SaveControlMessages (global::Org.Json.JSONObject jsonObject)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The object's existing handle is passed directly and no new local reference is
			// created, so nothing is deleted afterwards. A null object is passed as a Java null.
			__args [0] = new JniArgumentValue (jsonObject == null ? IntPtr.Zero : ((global::Java.Lang.Object) jsonObject).Handle);
			const string __id = "saveControlMessages.(Lorg/json/JSONObject;)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_saveDeviceType_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSaveDeviceType_Ljava_lang_String_Handler ()
		{
			if (cb_saveDeviceType_Ljava_lang_String_ == null)
				cb_saveDeviceType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveDeviceType_Ljava_lang_String_);
			return cb_saveDeviceType_Ljava_lang_String_;
		}

		static void n_SaveDeviceType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_deviceType)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The device type string is copied out of the caller-owned reference.
			var deviceType = JNIEnv.GetString (native_deviceType, JniHandleOwnership.DoNotTransfer);
			__this.SaveDeviceType (deviceType);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveDeviceType", "(Ljava/lang/String;)V", "GetSaveDeviceType_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveDeviceType (string deviceType)
		{
			// A new local reference is needed because a managed string has no Java handle of its
			// own.
			IntPtr native_deviceType = JNIEnv.NewString (deviceType);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_deviceType);
				const string __id = "saveDeviceType.(Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_deviceType);
			}
		}

		static Delegate cb_saveRegistrationID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSaveRegistrationID_Ljava_lang_String_Handler ()
		{
			if (cb_saveRegistrationID_Ljava_lang_String_ == null)
				cb_saveRegistrationID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveRegistrationID_Ljava_lang_String_);
			return cb_saveRegistrationID_Ljava_lang_String_;
		}

		static void n_SaveRegistrationID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_regID)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The registration id string is copied from the Java argument before
			// `SaveRegistrationID` is called.
			var regID = JNIEnv.GetString (native_regID, JniHandleOwnership.DoNotTransfer);
			__this.SaveRegistrationID (regID);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveRegistrationID", "(Ljava/lang/String;)V", "GetSaveRegistrationID_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveRegistrationID (string regID)
		{
			IntPtr native_regID = JNIEnv.NewString (regID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_regID);
				const string __id = "saveRegistrationID.(Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_regID);
			}
		}

		static Delegate cb_saveSessionEvaluatedIds_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSaveSessionEvaluatedIds_Ljava_util_List_Handler ()
		{
			if (cb_saveSessionEvaluatedIds_Ljava_util_List_ == null)
				cb_saveSessionEvaluatedIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveSessionEvaluatedIds_Ljava_util_List_);
			return cb_saveSessionEvaluatedIds_Ljava_util_List_;
		}

		static void n_SaveSessionEvaluatedIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_evaluatedIds)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the caller's Java list with `DoNotTransfer`, so the Java caller keeps
			// ownership of its reference.
			var evaluatedIds = JavaList<string>.FromJniHandle (native_evaluatedIds, JniHandleOwnership.DoNotTransfer);
			__this.SaveSessionEvaluatedIds (evaluatedIds);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveSessionEvaluatedIds", "(Ljava/util/List;)V", "GetSaveSessionEvaluatedIds_Ljava_util_List_Handler")]
		public virtual unsafe void SaveSessionEvaluatedIds (global::System.Collections.Generic.IList<string> evaluatedIds)
		{
			// Converts the managed list into a Java `List` local reference for the call. That
			// reference is released in `finally`.
			IntPtr native_evaluatedIds = JavaList<string>.ToLocalJniHandle (evaluatedIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_evaluatedIds);
				const string __id = "saveSessionEvaluatedIds.(Ljava/util/List;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_evaluatedIds);
			}
		}

		static Delegate cb_saveShutDownState_Z;
#pragma warning disable 0169
		static Delegate GetSaveShutDownState_ZHandler ()
		{
			if (cb_saveShutDownState_Z == null)
				cb_saveShutDownState_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SaveShutDownState_Z);
			return cb_saveShutDownState_Z;
		}

		static void n_SaveShutDownState_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The `boolean` argument is passed through unchanged to the virtual
			// `SaveShutDownState`.
			__this.SaveShutDownState (state);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveShutDownState", "(Z)V", "GetSaveShutDownState_ZHandler")]
		public virtual unsafe void SaveShutDownState (bool state)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (state);
			const string __id = "saveShutDownState.(Z)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// The four `SaveToPreferences` overloads map to four Java overloads with different JNI
		/// signatures. Each has its own `cb_` field, handler getter and `n_` callback, and the
		/// signature suffix in each name keeps them apart.
		/// </summary>
		static Delegate cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSaveToPreferences_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SaveToPreferences_Ljava_lang_String_Ljava_lang_Object_);
			return cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_;
		}

		static bool n_SaveToPreferences_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			// The value is typed only as `Java.Lang.Object`. Whatever Java object was passed gets
			// wrapped without conversion to a specific managed type.
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SaveToPreferences (key, value);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveToPreferences", "(Ljava/lang/String;Ljava/lang/Object;)Z", "GetSaveToPreferences_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe bool SaveToPreferences (string key, global::Java.Lang.Object value)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				// The value's existing handle is passed and only the key gets a new local
				// reference, so only the key is deleted in `finally`.
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				const string __id = "saveToPreferences.(Ljava/lang/String;Ljava/lang/Object;)Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_Z;
#pragma warning disable 0169
		static Delegate GetSaveToPreferences_Ljava_lang_String_Ljava_lang_Object_ZHandler ()
		{
			if (cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_Z == null)
				cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool, bool>) n_SaveToPreferences_Ljava_lang_String_Ljava_lang_Object_Z);
			return cb_saveToPreferences_Ljava_lang_String_Ljava_lang_Object_Z;
		}

		/// <summary>
		/// Same as the two-argument callback, plus the Java `boolean` `shouldOverride`, which
		/// arrives by value.
		/// </summary>
		static bool n_SaveToPreferences_Ljava_lang_String_Ljava_lang_Object_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value, bool shouldOverride)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SaveToPreferences (key, value, shouldOverride);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveToPreferences", "(Ljava/lang/String;Ljava/lang/Object;Z)Z", "GetSaveToPreferences_Ljava_lang_String_Ljava_lang_Object_ZHandler")]
		public virtual unsafe bool SaveToPreferences (string key, global::Java.Lang.Object value, bool shouldOverride)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// The boolean is the third JNI argument, matching the `Z` at the end of the
				// parameter list in the signature.
				__args [2] = new JniArgumentValue (shouldOverride);
				const string __id = "saveToPreferences.(Ljava/lang/String;Ljava/lang/Object;Z)Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_);
			return cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Callback for the overload that also names a file. Both strings are copied from
		/// caller-owned references before the override is called.
		/// </summary>
		static bool n_SaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_fileName, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var fileName = JNIEnv.GetString (native_fileName, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SaveToPreferences (fileName, key, value);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveToPreferences", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;)Z", "GetSaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe bool SaveToPreferences (string fileName, string key, global::Java.Lang.Object value)
		{
			// Both strings get their own local references. They are freed together in the
			// `finally` below.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_fileName);
				__args [1] = new JniArgumentValue (native_key);
				// For the file-name overloads the value is the third argument, so this slot index
				// follows the JNI signature order.
				__args [2] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				const string __id = "saveToPreferences.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;)Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Each local reference created above is deleted, whether the call returned or
				// threw.
				JNIEnv.DeleteLocalRef (native_fileName);
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Z;
#pragma warning disable 0169
		static Delegate GetSaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_ZHandler ()
		{
			if (cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Z == null)
				cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool, bool>) n_SaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Z);
			return cb_saveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Z;
		}

		static bool n_SaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_fileName, IntPtr native_key, IntPtr native_value, bool shouldOverride)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var fileName = JNIEnv.GetString (native_fileName, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			var value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.SaveToPreferences (fileName, key, value, shouldOverride);
			return __ret;
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveToPreferences", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;Z)Z", "GetSaveToPreferences_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_ZHandler")]
		public virtual unsafe bool SaveToPreferences (string fileName, string key, global::Java.Lang.Object value, bool shouldOverride)
		{
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_fileName);
				__args [1] = new JniArgumentValue (native_key);
				__args [2] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				// `shouldOverride` goes in the fourth slot, after file name, key and value.
				__args [3] = new JniArgumentValue (shouldOverride);
				const string __id = "saveToPreferences.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;Z)Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_fileName);
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		static Delegate cb_saveVariationMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSaveVariationMap_Ljava_util_Map_Handler ()
		{
			if (cb_saveVariationMap_Ljava_util_Map_ == null)
				cb_saveVariationMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SaveVariationMap_Ljava_util_Map_);
			return cb_saveVariationMap_Ljava_util_Map_;
		}

		static void n_SaveVariationMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_variationMap)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the caller's Java map as a nested dictionary without taking ownership of its
			// reference.
			var variationMap = JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, string>>.FromJniHandle (native_variationMap, JniHandleOwnership.DoNotTransfer);
			__this.SaveVariationMap (variationMap);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveVariationMap", "(Ljava/util/Map;)V", "GetSaveVariationMap_Ljava_util_Map_Handler")]
		public virtual unsafe void SaveVariationMap (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, string>> variationMap)
		{
			// Converts the managed nested dictionary into a Java `Map` local reference for the
			// call.
			IntPtr native_variationMap = JavaDictionary<string, global::System.Collections.Generic.IDictionary<string, string>>.ToLocalJniHandle (variationMap);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_variationMap);
				const string __id = "saveVariationMap.(Ljava/util/Map;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_variationMap);
			}
		}

		static Delegate cb_saveVolatileData_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSaveVolatileData_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_saveVolatileData_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_saveVolatileData_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SaveVolatileData_Ljava_lang_String_Ljava_lang_String_);
			return cb_saveVolatileData_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both Java string arguments are copied into managed strings before the virtual
		/// `SaveVolatileData` is called.
		/// </summary>
		static void n_SaveVolatileData_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_data)
		{
			global::Com.Prideno.Sdk.Android.BasePreferenceManager __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.BasePreferenceManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			var data = JNIEnv.GetString (native_data, JniHandleOwnership.DoNotTransfer);
			__this.SaveVolatileData (key, data);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("saveVolatileData", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSaveVolatileData_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void SaveVolatileData (string key, string data)
		{
			IntPtr native_key = JNIEnv.NewString (key);
			// A null `data` gives a zero handle, so Java receives a null value for that key.
			IntPtr native_data = JNIEnv.NewString (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_data);
				const string __id = "saveVolatileData.(Ljava/lang/String;Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both temporary string references are freed after the call, including when Java
				// throws.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

	}
}
