/*
 * Exposes a Java class to C# as a managed peer that holds app, session, screen, location,
 * user-profile and event data. In the C# to Java direction, properties and methods pack their
 * arguments into JNI values and call the Java method of the same name through the shared _members
 * table; Container instead reads and writes a Java field. Returned handles become managed strings,
 * boxed Java numbers, Dates, lists or dictionaries. In the Java to C# direction, each cb_ field
 * caches a delegate that its handler getter builds on first request, and the matching n_ callback
 * rewraps the Java handles and calls the C# virtual member, so a managed subclass's overrides run.
 * Local references this class creates for arguments are deleted in finally blocks, while wrappers
 * built from returned handles take those references over.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Database {

	/// <summary>
	/// <para>DataHolder is a essentially a wrapper around container (a map).
	/// The container may be simple or container with multi-level hierarchy.</para>
	/// </summary>
	/// <since version="0.1.0" />
	/// <java-name>
	/// com/prideno/sdk/android/actions/database/DataHolder
	/// </java-name>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/database/DataHolder", DoNotGenerateAcw=true)]
	public class DataHolder : global::Java.Lang.Object {
		/// <summary>
		/// <para>It'll return the complete data</para>
		/// </summary>
		/// <returns>
		/// <para>Complete data object</para>
		/// </returns>
		/// <java-name>
		/// container
		/// </java-name>
		[global::Android.Runtime.Register ("container")]
		public unsafe global::System.Collections.IDictionary Container {
			// Reads the Java instance field directly instead of calling a getter method. The key
			// pairs the field name with its JNI type descriptor, so the Java field must be
			// declared as a java.util.Map for the field lookup to succeed.
			get {	// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/field[@name='container']"
				// GetObjectValue returns a local reference. TransferLocalRef hands it to the
				// non-generic JavaDictionary wrapper, which becomes responsible for releasing it,
				// so this getter must not delete the handle itself. The dictionary is backed by
				// the Java map, so edits made through it reach the map the field points to.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (_members.InstanceFields.GetObjectValue ("container.Ljava/util/Map;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Writing replaces the Java field's reference with the given map. From then on the
			// Java object holds its own reference to that map, which is why the temporary local
			// handle can be deleted straight after the write.
			set {	// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/field[@name='container']"
				// Converts the managed dictionary into a Java map handle that this setter owns as
				// a local reference. The finally block below is the one place that releases it.
				IntPtr native_value = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (value);
				try {
					// JniObjectReference only wraps native_value for the duration of the call and
					// does not take ownership, so deleting the handle stays with the finally
					// block.
					_members.InstanceFields.SetValue ("container.Ljava/util/Map;", this, new JniObjectReference (native_value));
				} finally {
					// Runs even when SetValue throws, so a failed write does not leave the local
					// reference alive until control returns to Java. Too many live local
					// references in one native frame can exhaust the JNI local reference table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Gives other code in the same assembly the JNI class reference for the bound Java class.
		/// It is taken from _members, the same table the wrappers below use for their calls.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Callers receive the raw handle of a class reference held by _members. They do
				// not own it and must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this class's member table. The InvokeVirtual helpers use it, together
		/// with the instance's runtime type, to choose between a virtual Java call and a
		/// non-virtual call to this class's own Java method. This keeps a managed override that
		/// calls base from looping back into itself.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the boundary between this bound Java class and any
		/// managed subclass of it. Both are read from _members, so they stay consistent with the
		/// Java class name and the managed type passed to it at the bottom of the class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				// Returns the handle of the Java class reference resolved from the name given to
				// _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies the managed side of the boundary; this is typeof(DataHolder), the type passed
		/// to _members below.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				// ManagedPeerType comes straight from _members, so it changes only if the type
				// argument given to the XAPeerMembers constructor changes.
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object handle. transfer says whether the wrapper takes over that
		/// reference (TransferLocalRef or TransferGlobalRef) or leaves it with the caller
		/// (DoNotTransfer). The class declares no other constructor, so C# code obtains instances
		/// through Get() or through this constructor from a subclass or the runtime.
		/// </summary>
		protected DataHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the marshaling delegate for the isAppForeground callback. It starts null and is
		/// filled on the first request, so later requests reuse the same delegate.
		/// </summary>
		static Delegate cb_isAppForeground;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on the AppForeground getter. The
		/// runtime looks this method up by that name when it binds native methods for a managed
		/// subclass, so renaming it without updating the attribute breaks the link.
		/// </summary>
		static Delegate GetIsAppForegroundHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_IsAppForeground so that a managed exception
			// thrown during the callback is handed to Java as a Java exception instead of
			// unwinding through the JNI frame.
			if (cb_isAppForeground == null)
				cb_isAppForeground = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAppForeground);
			// Returns the cached delegate. Handler getters for the other callbacks below follow
			// this same null-check-then-create pattern.
			return cb_isAppForeground;
		}

		/// <summary>
		/// Java calls this entry point when isAppForeground runs on an instance of a managed
		/// subclass. The parameters are the JNIEnv pointer and the Java this-handle, matching a
		/// native method with signature ()Z, and the bool result becomes the Java boolean.
		/// </summary>
		static bool n_IsAppForeground (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this-handle belongs to the Java caller's frame. GetObject
			// finds or creates the managed peer without taking that reference over, so nothing
			// here deletes it.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads through the virtual property, so a subclass override runs. An override that
			// reads base.AppForeground reaches the Java implementation through the getter below.
			return __this.AppForeground;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setAppForeground callback. The _Z suffix mirrors the single
		/// boolean parameter of signature (Z)V and keeps this field name apart from the getter's.
		/// </summary>
		static Delegate cb_setAppForeground_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on the AppForeground setter. It builds the
		/// delegate on the first request and reuses it afterwards.
		/// </summary>
		static Delegate GetSetAppForeground_ZHandler ()
		{
			if (cb_setAppForeground_Z == null)
				cb_setAppForeground_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAppForeground_Z);
			return cb_setAppForeground_Z;
		}

		/// <summary>
		/// Receives the Java boolean directly as a C# bool. Primitive parameters need no handle
		/// conversion or cleanup, unlike the string and map callbacks further down.
		/// </summary>
		static void n_SetAppForeground_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			// Rewraps the Java this-handle without taking ownership, as in the getter callback
			// above.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigning the property dispatches to a managed override of the setter when the
			// subclass provides one.
			__this.AppForeground = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='isAppForeground' and count(parameter)=0]"
		public virtual unsafe bool AppForeground {
			// Binds the getter to Java isAppForeground with signature ()Z (no arguments, boolean
			// result) and names GetIsAppForegroundHandler as the connector used when a subclass
			// overrides it.
			[global::Android.Runtime.Register ("isAppForeground", "()Z", "GetIsAppForegroundHandler")]
			get {
				// The id joins the Java method name and its JNI signature with a dot. _members
				// resolves it to a method ID on first use and reuses that ID on later calls.
				const string __id = "isAppForeground.()Z";
				try {
					// Passes null for the argument pointer because the method takes no arguments.
					// The boolean comes back as a primitive, so there is no reference to release.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Binds the setter to Java setAppForeground, signature (Z)V: one boolean in, nothing
			// returned.
			[global::Android.Runtime.Register ("setAppForeground", "(Z)V", "GetSetAppForeground_ZHandler")]
			set {
				// Keyed separately from the getter's id because JNI looks up the getter and setter
				// as two distinct methods.
				const string __id = "setAppForeground.(Z)V";
				try {
					// Allocates one argument slot on the stack. The pointer is used only during
					// the call below, so its lifetime ends safely with this block.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Packs the bool as a JNI boolean in slot 0, matching the single Z in the
					// signature.
					__args [0] = new JniArgumentValue (value);
					// Void call. Whether it is dispatched virtually or non-virtually follows the
					// rule described at JniPeerMembers above.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getBackgroundSessionCount callback; it stays null until Java
		/// first needs the override.
		/// </summary>
		static Delegate cb_getBackgroundSessionCount;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on the BackgroundSessionCount getter. It returns a delegate of shape
		/// (JNIEnv, this) to IntPtr because the Java method returns an object, not a primitive.
		/// </summary>
		static Delegate GetGetBackgroundSessionCountHandler ()
		{
			if (cb_getBackgroundSessionCount == null)
				cb_getBackgroundSessionCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBackgroundSessionCount);
			return cb_getBackgroundSessionCount;
		}

		/// <summary>
		/// Java-facing entry for getBackgroundSessionCount. The IntPtr result must be a JNI
		/// reference to a java.lang.Long.
		/// </summary>
		static IntPtr n_GetBackgroundSessionCount (IntPtr jnienv, IntPtr native__this)
		{
			// Rewraps the Java this-handle without taking ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the managed Long wrapper into a new local reference for Java.
			// JNI releases that reference when the native frame returns, so the callback does not
			// delete it.
			return JNIEnv.ToLocalJniHandle (__this.BackgroundSessionCount);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getBaseUrl callback.
		/// </summary>
		static Delegate cb_getBaseUrl;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the BaseUrl getter. It creates the delegate on the first request and hands
		/// back the cached one afterwards.
		/// </summary>
		static Delegate GetGetBaseUrlHandler ()
		{
			if (cb_getBaseUrl == null)
				cb_getBaseUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBaseUrl);
			return cb_getBaseUrl;
		}

		/// <summary>
		/// Java-facing entry for getBaseUrl. The result handle must refer to a java.lang.String.
		/// </summary>
		static IntPtr n_GetBaseUrl (IntPtr jnienv, IntPtr native__this)
		{
			// The this-handle stays owned by the Java caller (DoNotTransfer).
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString builds a Java string from the managed value returned by the possibly
			// overridden BaseUrl. The resulting local reference goes back to Java as the method
			// result.
			return JNIEnv.NewString (__this.BaseUrl);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the isBootUpCalled callback.
		/// </summary>
		static Delegate cb_isBootUpCalled;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on the BootUpCalled getter.
		/// </summary>
		static Delegate GetIsBootUpCalledHandler ()
		{
			// The delegate is typed to return bool because the Java signature ()Z returns a
			// primitive boolean.
			if (cb_isBootUpCalled == null)
				cb_isBootUpCalled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBootUpCalled);
			return cb_isBootUpCalled;
		}

		/// <summary>
		/// Java-facing entry for isBootUpCalled on an instance of a managed subclass.
		/// </summary>
		static bool n_IsBootUpCalled (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the Java this-handle to find the managed peer.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads through the virtual property so an override takes effect.
			return __this.BootUpCalled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the setBootUpCalled callback; the _Z suffix stands for its boolean
		/// parameter.
		/// </summary>
		static Delegate cb_setBootUpCalled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on the BootUpCalled setter.
		/// </summary>
		static Delegate GetSetBootUpCalled_ZHandler ()
		{
			// The Action shape carries the Java boolean as the third parameter and returns
			// nothing, matching signature (Z)V.
			if (cb_setBootUpCalled_Z == null)
				cb_setBootUpCalled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBootUpCalled_Z);
			return cb_setBootUpCalled_Z;
		}

		/// <summary>
		/// Java-facing entry for setBootUpCalled. The boolean arrives by value and needs no
		/// cleanup.
		/// </summary>
		static void n_SetBootUpCalled_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			// Rewraps the Java this-handle without taking ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assignment goes through the virtual setter, so an override sees the value first.
			__this.BootUpCalled = value;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='isBootUpCalled' and count(parameter)=0]"
		public virtual unsafe bool BootUpCalled {
			// Binds the getter to Java isBootUpCalled, signature ()Z.
			[global::Android.Runtime.Register ("isBootUpCalled", "()Z", "GetIsBootUpCalledHandler")]
			get {
				// Method key used by _members to look up and reuse the JNI method ID.
				const string __id = "isBootUpCalled.()Z";
				try {
					// No arguments, so a null argument pointer is passed; the result is a
					// primitive boolean.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Binds the setter to Java setBootUpCalled, signature (Z)V.
			[global::Android.Runtime.Register ("setBootUpCalled", "(Z)V", "GetSetBootUpCalled_ZHandler")]
			set {
				// Key for the setter's method ID, separate from the getter's.
				const string __id = "setBootUpCalled.(Z)V";
				try {
					// One stack slot for the single boolean argument, valid only during the call
					// below.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Slot 0 carries the value, matching the Z in (Z)V.
					__args [0] = new JniArgumentValue (value);
					// Void call; a failure in Java surfaces here as a managed exception.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the getCity callback.
		/// </summary>
		static Delegate cb_getCity;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on the City getter.
		/// </summary>
		static Delegate GetGetCityHandler ()
		{
			// The Func returns IntPtr because getCity returns a Java string reference.
			if (cb_getCity == null)
				cb_getCity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCity);
			return cb_getCity;
		}

		/// <summary>
		/// Java-facing entry for getCity on a managed subclass instance.
		/// </summary>
		static IntPtr n_GetCity (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the Java this-handle without taking it over.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed City value into a new Java string local reference, which
			// becomes the return value seen by Java.
			return JNIEnv.NewString (__this.City);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getCountry callback.
		/// </summary>
		static Delegate cb_getCountry;
#pragma warning disable 0169
		static Delegate GetGetCountryHandler ()
		{
			// Creates the delegate only once the cache is found empty.
			if (cb_getCountry == null)
				cb_getCountry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCountry);
			return cb_getCountry;
		}

		/// <summary>
		/// Java-facing entry for getCountry; it returns a Java string reference.
		/// </summary>
		static IntPtr n_GetCountry (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString creates the Java string from whatever the possibly overridden Country
			// property returns.
			return JNIEnv.NewString (__this.Country);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getCustomScreenData callback.
		/// </summary>
		static Delegate cb_getCustomScreenData;
#pragma warning disable 0169
		static Delegate GetGetCustomScreenDataHandler ()
		{
			// The delegate returns IntPtr because the Java method returns a java.util.Map.
			if (cb_getCustomScreenData == null)
				cb_getCustomScreenData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomScreenData);
			return cb_getCustomScreenData;
		}

		/// <summary>
		/// Java-facing entry for getCustomScreenData.
		/// </summary>
		static IntPtr n_GetCustomScreenData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the managed IDictionary<string, Java.Lang.Object> into a Java
			// map local reference, which Java receives as the method result.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.CustomScreenData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getFirstActivityStartEpoch callback.
		/// </summary>
		static Delegate cb_getFirstActivityStartEpoch;
#pragma warning disable 0169
		static Delegate GetGetFirstActivityStartEpochHandler ()
		{
			// The delegate returns long because the JNI signature ()J returns a primitive 64-bit
			// integer.
			if (cb_getFirstActivityStartEpoch == null)
				cb_getFirstActivityStartEpoch = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetFirstActivityStartEpoch);
			return cb_getFirstActivityStartEpoch;
		}

		/// <summary>
		/// Java-facing entry for getFirstActivityStartEpoch. It returns the primitive directly, so
		/// no handle is created.
		/// </summary>
		static long n_GetFirstActivityStartEpoch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads through the virtual property so an override supplies the value.
			return __this.FirstActivityStartEpoch;
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getForegroundSessionCount callback.
		/// </summary>
		static Delegate cb_getForegroundSessionCount;
#pragma warning disable 0169
		static Delegate GetGetForegroundSessionCountHandler ()
		{
			// Built once the cache is found empty; the IntPtr result stands for a java.lang.Long
			// reference.
			if (cb_getForegroundSessionCount == null)
				cb_getForegroundSessionCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetForegroundSessionCount);
			return cb_getForegroundSessionCount;
		}

		/// <summary>
		/// Java-facing entry for getForegroundSessionCount.
		/// </summary>
		static IntPtr n_GetForegroundSessionCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the managed Java.Lang.Long wrapper into a local reference for Java to receive.
			return JNIEnv.ToLocalJniHandle (__this.ForegroundSessionCount);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getGeoFences callback.
		/// </summary>
		static Delegate cb_getGeoFences;
#pragma warning disable 0169
		static Delegate GetGetGeoFencesHandler ()
		{
			// The delegate returns a map handle, so its Func ends in IntPtr.
			if (cb_getGeoFences == null)
				cb_getGeoFences = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGeoFences);
			return cb_getGeoFences;
		}

		/// <summary>
		/// Java-facing entry for getGeoFences.
		/// </summary>
		static IntPtr n_GetGeoFences (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed dictionary into a Java map local reference that becomes Java's
			// return value.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.GeoFences);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getJCXInterval callback.
		/// </summary>
		static Delegate cb_getJCXInterval;
#pragma warning disable 0169
		static Delegate GetGetJCXIntervalHandler ()
		{
			// Built once the cache is found empty; the return is a java.lang.Long handle.
			if (cb_getJCXInterval == null)
				cb_getJCXInterval = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetJCXInterval);
			return cb_getJCXInterval;
		}

		/// <summary>
		/// Java-facing entry for getJCXInterval.
		/// </summary>
		static IntPtr n_GetJCXInterval (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands Java a local reference to the Long returned by the possibly overridden
			// JCXInterval.
			return JNIEnv.ToLocalJniHandle (__this.JCXInterval);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getLatestSessionType callback.
		/// </summary>
		static Delegate cb_getLatestSessionType;
#pragma warning disable 0169
		static Delegate GetGetLatestSessionTypeHandler ()
		{
			// The delegate's IntPtr result is a Java string reference.
			if (cb_getLatestSessionType == null)
				cb_getLatestSessionType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLatestSessionType);
			return cb_getLatestSessionType;
		}

		/// <summary>
		/// Java-facing entry for getLatestSessionType.
		/// </summary>
		static IntPtr n_GetLatestSessionType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed LatestSessionType value for Java to receive.
			return JNIEnv.NewString (__this.LatestSessionType);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getLatitude callback.
		/// </summary>
		static Delegate cb_getLatitude;
#pragma warning disable 0169
		static Delegate GetGetLatitudeHandler ()
		{
			// Built once the cache is found empty; the result is a java.lang.Double handle rather
			// than a primitive double.
			if (cb_getLatitude == null)
				cb_getLatitude = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLatitude);
			return cb_getLatitude;
		}

		/// <summary>
		/// Java-facing entry for getLatitude. It returns a boxed Double reference, matching
		/// signature ()Ljava/lang/Double;.
		/// </summary>
		static IntPtr n_GetLatitude (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Double wrapper into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.Latitude);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getLocality callback.
		/// </summary>
		static Delegate cb_getLocality;
#pragma warning disable 0169
		static Delegate GetGetLocalityHandler ()
		{
			// The IntPtr result is a Java string reference.
			if (cb_getLocality == null)
				cb_getLocality = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocality);
			return cb_getLocality;
		}

		/// <summary>
		/// Java-facing entry for getLocality.
		/// </summary>
		static IntPtr n_GetLocality (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed Locality value.
			return JNIEnv.NewString (__this.Locality);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getLongitude callback.
		/// </summary>
		static Delegate cb_getLongitude;
#pragma warning disable 0169
		static Delegate GetGetLongitudeHandler ()
		{
			// Built once the cache is found empty; the result is a java.lang.Double handle.
			if (cb_getLongitude == null)
				cb_getLongitude = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLongitude);
			return cb_getLongitude;
		}

		/// <summary>
		/// Java-facing entry for getLongitude.
		/// </summary>
		static IntPtr n_GetLongitude (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Double wrapper into a local reference returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.Longitude);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getPageDelayValues callback.
		/// </summary>
		static Delegate cb_getPageDelayValues;
#pragma warning disable 0169
		static Delegate GetGetPageDelayValuesHandler ()
		{
			// The delegate returns a java.util.List handle.
			if (cb_getPageDelayValues == null)
				cb_getPageDelayValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPageDelayValues);
			return cb_getPageDelayValues;
		}

		/// <summary>
		/// Java-facing entry for getPageDelayValues.
		/// </summary>
		static IntPtr n_GetPageDelayValues (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JavaList.ToLocalJniHandle turns the managed IList<Java.Lang.Object> into a Java list
			// local reference for Java to receive.
			return global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (__this.PageDelayValues);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getPostalCode callback.
		/// </summary>
		static Delegate cb_getPostalCode;
#pragma warning disable 0169
		static Delegate GetGetPostalCodeHandler ()
		{
			// Built once the cache is found empty; the result is a Java string handle.
			if (cb_getPostalCode == null)
				cb_getPostalCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPostalCode);
			return cb_getPostalCode;
		}

		/// <summary>
		/// Java-facing entry for getPostalCode.
		/// </summary>
		static IntPtr n_GetPostalCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed PostalCode value.
			return JNIEnv.NewString (__this.PostalCode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getRegion callback.
		/// </summary>
		static Delegate cb_getRegion;
#pragma warning disable 0169
		static Delegate GetGetRegionHandler ()
		{
			// The IntPtr result is a Java string reference.
			if (cb_getRegion == null)
				cb_getRegion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegion);
			return cb_getRegion;
		}

		/// <summary>
		/// Java-facing entry for getRegion.
		/// </summary>
		static IntPtr n_GetRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed Region value for Java to receive.
			return JNIEnv.NewString (__this.Region);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getSDKId callback.
		/// </summary>
		static Delegate cb_getSDKId;
#pragma warning disable 0169
		static Delegate GetGetSDKIdHandler ()
		{
			// Built once the cache is found empty; the result is a java.lang.Integer handle.
			if (cb_getSDKId == null)
				cb_getSDKId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSDKId);
			return cb_getSDKId;
		}

		/// <summary>
		/// Java-facing entry for getSDKId, returning a boxed Integer reference as signature
		/// ()Ljava/lang/Integer; requires.
		/// </summary>
		static IntPtr n_GetSDKId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Integer wrapper into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.SDKId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getSDKVersion callback.
		/// </summary>
		static Delegate cb_getSDKVersion;
#pragma warning disable 0169
		static Delegate GetGetSDKVersionHandler ()
		{
			// The delegate's result is a java.lang.Double handle.
			if (cb_getSDKVersion == null)
				cb_getSDKVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSDKVersion);
			return cb_getSDKVersion;
		}

		/// <summary>
		/// Java-facing entry for getSDKVersion.
		/// </summary>
		static IntPtr n_GetSDKVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Double wrapper into a local reference returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.SDKVersion);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getScreenName callback.
		/// </summary>
		static Delegate cb_getScreenName;
#pragma warning disable 0169
		static Delegate GetGetScreenNameHandler ()
		{
			// Built once the cache is found empty; the result is a Java string handle.
			if (cb_getScreenName == null)
				cb_getScreenName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScreenName);
			return cb_getScreenName;
		}

		/// <summary>
		/// Java-facing entry for getScreenName.
		/// </summary>
		static IntPtr n_GetScreenName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed ScreenName value.
			return JNIEnv.NewString (__this.ScreenName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getScreenPath callback.
		/// </summary>
		static Delegate cb_getScreenPath;
#pragma warning disable 0169
		static Delegate GetGetScreenPathHandler ()
		{
			// The IntPtr result is a Java string reference.
			if (cb_getScreenPath == null)
				cb_getScreenPath = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScreenPath);
			return cb_getScreenPath;
		}

		/// <summary>
		/// Java-facing entry for getScreenPath.
		/// </summary>
		static IntPtr n_GetScreenPath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed ScreenPath value for Java to receive.
			return JNIEnv.NewString (__this.ScreenPath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getScreenTitle callback.
		/// </summary>
		static Delegate cb_getScreenTitle;
#pragma warning disable 0169
		static Delegate GetGetScreenTitleHandler ()
		{
			// Built once the cache is found empty; the result is a Java string handle.
			if (cb_getScreenTitle == null)
				cb_getScreenTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScreenTitle);
			return cb_getScreenTitle;
		}

		/// <summary>
		/// Java-facing entry for getScreenTitle.
		/// </summary>
		static IntPtr n_GetScreenTitle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Creates a Java string from the managed ScreenTitle value.
			return JNIEnv.NewString (__this.ScreenTitle);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getSessionDelayValues callback.
		/// </summary>
		static Delegate cb_getSessionDelayValues;
#pragma warning disable 0169
		static Delegate GetGetSessionDelayValuesHandler ()
		{
			// The delegate returns a java.util.List handle.
			if (cb_getSessionDelayValues == null)
				cb_getSessionDelayValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionDelayValues);
			return cb_getSessionDelayValues;
		}

		/// <summary>
		/// Java-facing entry for getSessionDelayValues.
		/// </summary>
		static IntPtr n_GetSessionDelayValues (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the managed list into a Java list local reference, as the page-delay callback
			// above does.
			return global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (__this.SessionDelayValues);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getSessionPageViewCount callback.
		/// </summary>
		static Delegate cb_getSessionPageViewCount;
#pragma warning disable 0169
		static Delegate GetGetSessionPageViewCountHandler ()
		{
			// Built once the cache is found empty; the result is a java.lang.Long handle.
			if (cb_getSessionPageViewCount == null)
				cb_getSessionPageViewCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionPageViewCount);
			return cb_getSessionPageViewCount;
		}

		/// <summary>
		/// Java-facing entry for getSessionPageViewCount.
		/// </summary>
		static IntPtr n_GetSessionPageViewCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Long wrapper into a local reference returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.SessionPageViewCount);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getSystemScreenData callback.
		/// </summary>
		static Delegate cb_getSystemScreenData;
#pragma warning disable 0169
		static Delegate GetGetSystemScreenDataHandler ()
		{
			// The delegate returns a java.util.Map handle.
			if (cb_getSystemScreenData == null)
				cb_getSystemScreenData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSystemScreenData);
			return cb_getSystemScreenData;
		}

		/// <summary>
		/// Java-facing entry for getSystemScreenData.
		/// </summary>
		static IntPtr n_GetSystemScreenData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed dictionary into a Java map local reference for Java to receive.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.SystemScreenData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getTZO callback.
		/// </summary>
		static Delegate cb_getTZO;
#pragma warning disable 0169
		static Delegate GetGetTZOHandler ()
		{
			// Built once the cache is found empty; the result is a java.lang.Long handle.
			if (cb_getTZO == null)
				cb_getTZO = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTZO);
			return cb_getTZO;
		}

		/// <summary>
		/// Java-facing entry for getTZO.
		/// </summary>
		static IntPtr n_GetTZO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Long wrapper returned by TZO into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.TZO);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getTokens callback.
		/// </summary>
		static Delegate cb_getTokens;
#pragma warning disable 0169
		static Delegate GetGetTokensHandler ()
		{
			// The delegate returns a java.util.Map handle whose values are lists.
			if (cb_getTokens == null)
				cb_getTokens = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTokens);
			return cb_getTokens;
		}

		/// <summary>
		/// Java-facing entry for getTokens.
		/// </summary>
		static IntPtr n_GetTokens (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Uses the nested generic JavaDictionary<string, IList<Java.Lang.Object>> so that each
			// list value is also converted to a Java list when the map goes back to Java.
			return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Java.Lang.Object>>.ToLocalJniHandle (__this.Tokens);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getTotalPageViewCount callback.
		/// </summary>
		static Delegate cb_getTotalPageViewCount;
#pragma warning disable 0169
		static Delegate GetGetTotalPageViewCountHandler ()
		{
			// Built once the cache is found empty; the result is a java.lang.Long handle.
			if (cb_getTotalPageViewCount == null)
				cb_getTotalPageViewCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTotalPageViewCount);
			return cb_getTotalPageViewCount;
		}

		/// <summary>
		/// Java-facing entry for getTotalPageViewCount.
		/// </summary>
		static IntPtr n_GetTotalPageViewCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Long wrapper into a local reference returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.TotalPageViewCount);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getUpfc callback.
		/// </summary>
		static Delegate cb_getUpfc;
#pragma warning disable 0169
		static Delegate GetGetUpfcHandler ()
		{
			// The delegate returns a java.util.Map handle.
			if (cb_getUpfc == null)
				cb_getUpfc = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUpfc);
			return cb_getUpfc;
		}

		/// <summary>
		/// Java-facing entry for getUpfc.
		/// </summary>
		static IntPtr n_GetUpfc (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed dictionary returned by Upfc into a Java map local reference.
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.Upfc);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getUserLastLoggedIn callback.
		/// </summary>
		static Delegate cb_getUserLastLoggedIn;
#pragma warning disable 0169
		static Delegate GetGetUserLastLoggedInHandler ()
		{
			// Built once the cache is found empty; the result is a java.util.Date handle.
			if (cb_getUserLastLoggedIn == null)
				cb_getUserLastLoggedIn = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserLastLoggedIn);
			return cb_getUserLastLoggedIn;
		}

		/// <summary>
		/// Java-facing entry for getUserLastLoggedIn.
		/// </summary>
		static IntPtr n_GetUserLastLoggedIn (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Java.Util.Date wrapper into a local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.UserLastLoggedIn);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the getUserLastSeen callback.
		/// </summary>
		static Delegate cb_getUserLastSeen;
#pragma warning disable 0169
		static Delegate GetGetUserLastSeenHandler ()
		{
			// The delegate returns a java.util.Date handle.
			if (cb_getUserLastSeen == null)
				cb_getUserLastSeen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUserLastSeen);
			return cb_getUserLastSeen;
		}

		/// <summary>
		/// Java-facing entry for getUserLastSeen.
		/// </summary>
		static IntPtr n_GetUserLastSeen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed Date wrapper returned by UserLastSeen into a local reference
			// returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.UserLastSeen);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getBackgroundSessionCount' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Long BackgroundSessionCount {
			// Binds the getter to Java getBackgroundSessionCount, which returns a boxed
			// java.lang.Long rather than a primitive long, so the managed type is the
			// Java.Lang.Long wrapper.
			[global::Android.Runtime.Register ("getBackgroundSessionCount", "()Ljava/lang/Long;", "GetGetBackgroundSessionCountHandler")]
			get {
				// Method key combining the name with signature ()Ljava/lang/Long;.
				const string __id = "getBackgroundSessionCount.()Ljava/lang/Long;";
				try {
					// InvokeVirtualObjectMethod returns a local reference to the Long, or a null
					// reference when Java returns null.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the wrapper own the returned reference, so nothing
					// here deletes it. Call LongValue() on the result to get the numeric value.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getBaseUrl' and count(parameter)=0]"
		public virtual unsafe string? BaseUrl {
			// Binds the getter to Java getBaseUrl, signature ()Ljava/lang/String;.
			[global::Android.Runtime.Register ("getBaseUrl", "()Ljava/lang/String;", "GetGetBaseUrlHandler")]
			get {
				const string __id = "getBaseUrl.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java string into a managed string and, with
					// TransferLocalRef, releases the returned local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getCity' and count(parameter)=0]"
		public virtual unsafe string? City {
			// Binds the getter to Java getCity, which returns a Java string.
			[global::Android.Runtime.Register ("getCity", "()Ljava/lang/String;", "GetGetCityHandler")]
			get {
				const string __id = "getCity.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the returned Java string into a managed string and releases its
					// local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getCountry' and count(parameter)=0]"
		public virtual unsafe string? Country {
			// Binds the getter to Java getCountry, signature ()Ljava/lang/String;.
			[global::Android.Runtime.Register ("getCountry", "()Ljava/lang/String;", "GetGetCountryHandler")]
			get {
				const string __id = "getCountry.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Same string conversion and reference release as City above.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getCustomScreenData' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> CustomScreenData {
			// Binds the getter to Java getCustomScreenData, which returns a java.util.Map.
			[global::Android.Runtime.Register ("getCustomScreenData", "()Ljava/util/Map;", "GetGetCustomScreenDataHandler")]
			get {
				const string __id = "getCustomScreenData.()Ljava/util/Map;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned map as IDictionary<string, Java.Lang.Object>. The
					// dictionary is backed by the Java map, and TransferLocalRef gives the
					// returned reference to the wrapper.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getFirstActivityStartEpoch' and count(parameter)=0]"
		public virtual unsafe long FirstActivityStartEpoch {
			// Binds the getter to Java getFirstActivityStartEpoch, signature ()J, a primitive
			// 64-bit result.
			[global::Android.Runtime.Register ("getFirstActivityStartEpoch", "()J", "GetGetFirstActivityStartEpochHandler")]
			get {
				const string __id = "getFirstActivityStartEpoch.()J";
				try {
					// InvokeVirtualInt64Method returns the value directly; no reference is
					// involved.
					long __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getForegroundSessionCount' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Long ForegroundSessionCount {
			// Binds the getter to Java getForegroundSessionCount, which returns a boxed Long.
			[global::Android.Runtime.Register ("getForegroundSessionCount", "()Ljava/lang/Long;", "GetGetForegroundSessionCountHandler")]
			get {
				const string __id = "getForegroundSessionCount.()Ljava/lang/Long;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Long reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getGeoFences' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> GeoFences {
			// Binds the getter to Java getGeoFences, which returns a java.util.Map.
			[global::Android.Runtime.Register ("getGeoFences", "()Ljava/util/Map;", "GetGetGeoFencesHandler")]
			get {
				const string __id = "getGeoFences.()Ljava/util/Map;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the map as a string-keyed dictionary backed by the Java map.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getJCXInterval' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Long JCXInterval {
			// Binds the getter to Java getJCXInterval, signature ()Ljava/lang/Long;.
			[global::Android.Runtime.Register ("getJCXInterval", "()Ljava/lang/Long;", "GetGetJCXIntervalHandler")]
			get {
				const string __id = "getJCXInterval.()Ljava/lang/Long;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned boxed Long and takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getLatestSessionType' and count(parameter)=0]"
		public virtual unsafe string? LatestSessionType {
			// Binds the getter to Java getLatestSessionType, which returns a Java string.
			[global::Android.Runtime.Register ("getLatestSessionType", "()Ljava/lang/String;", "GetGetLatestSessionTypeHandler")]
			get {
				const string __id = "getLatestSessionType.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the result to a managed string and releases the Java reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getLatitude' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Double? Latitude {
			// Binds the getter to Java getLatitude, signature ()Ljava/lang/Double;. The boxed type
			// lets Java report no value as null.
			[global::Android.Runtime.Register ("getLatitude", "()Ljava/lang/Double;", "GetGetLatitudeHandler")]
			get {
				const string __id = "getLatitude.()Ljava/lang/Double;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Double reference. DoubleValue() on the wrapper gives the
					// primitive.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getLocality' and count(parameter)=0]"
		public virtual unsafe string? Locality {
			// Binds the getter to Java getLocality, which returns a Java string.
			[global::Android.Runtime.Register ("getLocality", "()Ljava/lang/String;", "GetGetLocalityHandler")]
			get {
				const string __id = "getLocality.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the result to a managed string and releases the returned local
					// reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getLongitude' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Double? Longitude {
			// Binds the getter to Java getLongitude, signature ()Ljava/lang/Double;.
			[global::Android.Runtime.Register ("getLongitude", "()Ljava/lang/Double;", "GetGetLongitudeHandler")]
			get {
				const string __id = "getLongitude.()Ljava/lang/Double;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Double reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getPageDelayValues' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Object>? PageDelayValues {
			// Binds the getter to Java getPageDelayValues, which returns a java.util.List.
			[global::Android.Runtime.Register ("getPageDelayValues", "()Ljava/util/List;", "GetGetPageDelayValuesHandler")]
			get {
				const string __id = "getPageDelayValues.()Ljava/util/List;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// JavaList.FromJniHandle wraps the Java list as IList<Java.Lang.Object>,
					// backed by the Java list, and takes over the returned local reference.
					return global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getPostalCode' and count(parameter)=0]"
		public virtual unsafe string? PostalCode {
			// Binds the getter to Java getPostalCode, which returns a Java string.
			[global::Android.Runtime.Register ("getPostalCode", "()Ljava/lang/String;", "GetGetPostalCodeHandler")]
			get {
				const string __id = "getPostalCode.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the result to a managed string and releases the returned local
					// reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getRegion' and count(parameter)=0]"
		public virtual unsafe string? Region {
			// Binds the getter to Java getRegion, signature ()Ljava/lang/String;.
			[global::Android.Runtime.Register ("getRegion", "()Ljava/lang/String;", "GetGetRegionHandler")]
			get {
				const string __id = "getRegion.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Same string conversion as the other string getters.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getSDKId' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer? SDKId {
			// Binds the getter to Java getSDKId, which returns a boxed java.lang.Integer.
			[global::Android.Runtime.Register ("getSDKId", "()Ljava/lang/Integer;", "GetGetSDKIdHandler")]
			get {
				const string __id = "getSDKId.()Ljava/lang/Integer;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Integer reference. IntValue() on the wrapper gives the
					// primitive.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getSDKVersion' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Double? SDKVersion {
			// Binds the getter to Java getSDKVersion, which returns a boxed java.lang.Double.
			[global::Android.Runtime.Register ("getSDKVersion", "()Ljava/lang/Double;", "GetGetSDKVersionHandler")]
			get {
				const string __id = "getSDKVersion.()Ljava/lang/Double;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Double reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getScreenName' and count(parameter)=0]"
		public virtual unsafe string? ScreenName {
			// Binds the getter to Java getScreenName, which returns a Java string.
			[global::Android.Runtime.Register ("getScreenName", "()Ljava/lang/String;", "GetGetScreenNameHandler")]
			get {
				const string __id = "getScreenName.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the result to a managed string and releases the returned local
					// reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getScreenPath' and count(parameter)=0]"
		public virtual unsafe string? ScreenPath {
			// Binds the getter to Java getScreenPath, signature ()Ljava/lang/String;.
			[global::Android.Runtime.Register ("getScreenPath", "()Ljava/lang/String;", "GetGetScreenPathHandler")]
			get {
				const string __id = "getScreenPath.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Same string conversion as ScreenName.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getScreenTitle' and count(parameter)=0]"
		public virtual unsafe string? ScreenTitle {
			// Binds the getter to Java getScreenTitle, which returns a Java string.
			[global::Android.Runtime.Register ("getScreenTitle", "()Ljava/lang/String;", "GetGetScreenTitleHandler")]
			get {
				const string __id = "getScreenTitle.()Ljava/lang/String;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the result to a managed string and releases the returned local
					// reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getSessionDelayValues' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Java.Lang.Object>? SessionDelayValues {
			// Binds the getter to Java getSessionDelayValues, which returns a java.util.List.
			[global::Android.Runtime.Register ("getSessionDelayValues", "()Ljava/util/List;", "GetGetSessionDelayValuesHandler")]
			get {
				const string __id = "getSessionDelayValues.()Ljava/util/List;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned list as IList<Java.Lang.Object> and takes over its
					// reference.
					return global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getSessionPageViewCount' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Long SessionPageViewCount {
			// Binds the getter to Java getSessionPageViewCount, which returns a boxed Long.
			[global::Android.Runtime.Register ("getSessionPageViewCount", "()Ljava/lang/Long;", "GetGetSessionPageViewCountHandler")]
			get {
				const string __id = "getSessionPageViewCount.()Ljava/lang/Long;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Long reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getSystemScreenData' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> SystemScreenData {
			// Binds the getter to Java getSystemScreenData, which returns a java.util.Map.
			[global::Android.Runtime.Register ("getSystemScreenData", "()Ljava/util/Map;", "GetGetSystemScreenDataHandler")]
			get {
				const string __id = "getSystemScreenData.()Ljava/util/Map;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned map as a string-keyed dictionary backed by the Java map.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getTZO' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Long TZO {
			// Binds the getter to Java getTZO, signature ()Ljava/lang/Long;.
			[global::Android.Runtime.Register ("getTZO", "()Ljava/lang/Long;", "GetGetTZOHandler")]
			get {
				const string __id = "getTZO.()Ljava/lang/Long;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned boxed Long and takes ownership of its local reference.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getTokens' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<global::Java.Lang.Object>> Tokens {
			// Binds the getter to Java getTokens. Its descriptor says only java.util.Map; the
			// string keys and list values come from the managed type chosen here.
			[global::Android.Runtime.Register ("getTokens", "()Ljava/util/Map;", "GetGetTokensHandler")]
			get {
				const string __id = "getTokens.()Ljava/util/Map;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned map so that each value read from it is presented as
					// IList<Java.Lang.Object>. Values that are not Java lists would fail that
					// conversion.
					return global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Java.Lang.Object>>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getTotalPageViewCount' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Long TotalPageViewCount {
			// Binds the getter to Java getTotalPageViewCount, which returns a boxed Long.
			[global::Android.Runtime.Register ("getTotalPageViewCount", "()Ljava/lang/Long;", "GetGetTotalPageViewCountHandler")]
			get {
				const string __id = "getTotalPageViewCount.()Ljava/lang/Long;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Long reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getUpfc' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> Upfc {
			// Binds the getter to Java getUpfc, which returns a java.util.Map.
			[global::Android.Runtime.Register ("getUpfc", "()Ljava/util/Map;", "GetGetUpfcHandler")]
			get {
				const string __id = "getUpfc.()Ljava/util/Map;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned map as a string-keyed dictionary backed by the Java map.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getUserLastLoggedIn' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Date? UserLastLoggedIn {
			// Binds the getter to Java getUserLastLoggedIn, which returns a java.util.Date.
			[global::Android.Runtime.Register ("getUserLastLoggedIn", "()Ljava/util/Date;", "GetGetUserLastLoggedInHandler")]
			get {
				const string __id = "getUserLastLoggedIn.()Ljava/util/Date;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Date reference as Java.Util.Date; its Time property gives
					// the milliseconds value Java holds.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getUserLastSeen' and count(parameter)=0]"
		public virtual unsafe global::Java.Util.Date? UserLastSeen {
			// Binds the getter to Java getUserLastSeen, signature ()Ljava/util/Date;.
			[global::Android.Runtime.Register ("getUserLastSeen", "()Ljava/util/Date;", "GetGetUserLastSeenHandler")]
			get {
				const string __id = "getUserLastSeen.()Ljava/util/Date;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Date reference and takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the clearAllEvents callback.
		/// </summary>
		static Delegate cb_clearAllEvents;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on ClearAllEvents.
		/// </summary>
		static Delegate GetClearAllEventsHandler ()
		{
			// Uses an Action because the Java method returns void and takes no arguments besides
			// the this-handle.
			if (cb_clearAllEvents == null)
				cb_clearAllEvents = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearAllEvents);
			return cb_clearAllEvents;
		}

		/// <summary>
		/// Java-facing entry for clearAllEvents when a managed subclass overrides ClearAllEvents.
		/// </summary>
		static void n_ClearAllEvents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method so the override runs. The override can call
			// base.ClearAllEvents() to reach the Java implementation.
			__this.ClearAllEvents ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='clearAllEvents' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearAllEvents", "()V", "GetClearAllEventsHandler")]
		public virtual unsafe void ClearAllEvents ()
		{
			// Method key for clearAllEvents with signature ()V.
			const string __id = "clearAllEvents.()V";
			try {
				// No arguments and no result; the call returns once the Java method has finished.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the clearScreenData callback.
		/// </summary>
		static Delegate cb_clearScreenData;
#pragma warning disable 0169
		static Delegate GetClearScreenDataHandler ()
		{
			if (cb_clearScreenData == null)
				cb_clearScreenData = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearScreenData);
			return cb_clearScreenData;
		}

		/// <summary>
		/// Java-facing entry for clearScreenData.
		/// </summary>
		static void n_ClearScreenData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the managed virtual method, so an override takes effect.
			__this.ClearScreenData ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='clearScreenData' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearScreenData", "()V", "GetClearScreenDataHandler")]
		public virtual unsafe void ClearScreenData ()
		{
			// Method key for clearScreenData with signature ()V.
			const string __id = "clearScreenData.()V";
			try {
				// Parameterless void call through the shared member table.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the clearScreenEvents callback.
		/// </summary>
		static Delegate cb_clearScreenEvents;
#pragma warning disable 0169
		static Delegate GetClearScreenEventsHandler ()
		{
			if (cb_clearScreenEvents == null)
				cb_clearScreenEvents = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearScreenEvents);
			return cb_clearScreenEvents;
		}

		/// <summary>
		/// Java-facing entry for clearScreenEvents.
		/// </summary>
		static void n_ClearScreenEvents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the managed virtual method.
			__this.ClearScreenEvents ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='clearScreenEvents' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearScreenEvents", "()V", "GetClearScreenEventsHandler")]
		public virtual unsafe void ClearScreenEvents ()
		{
			// Method key for clearScreenEvents with signature ()V.
			const string __id = "clearScreenEvents.()V";
			try {
				// Parameterless void call through the shared member table.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the clearSessionLevelData callback. The suffix spells out the
		/// parameter types String and DataContainer so the name stays unique among overloads.
		/// </summary>
		static Delegate cb_clearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on ClearSessionLevelData.
		/// </summary>
		static Delegate GetClearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_Handler ()
		{
			// The Action takes four IntPtrs: JNIEnv, this, the string handle and the DataContainer
			// handle.
			if (cb_clearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_ == null)
				cb_clearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ClearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_);
			return cb_clearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_;
		}

		/// <summary>
		/// Java-facing entry for clearSessionLevelData. Both object arguments arrive as handles
		/// owned by the Java caller.
		/// </summary>
		static void n_ClearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_dataContainer)
		{
			// Rewraps the Java this-handle without taking ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string. DoNotTransfer leaves the argument
			// reference with Java's frame.
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			// Finds or creates the managed DataContainer peer for the handle, again without taking
			// ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (native_dataContainer, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual method with the converted arguments so an override receives
			// managed types.
			__this.ClearSessionLevelData (userIdentifier, dataContainer);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate cache for the compareAndSetEntityRunningState callback. The ZZ suffix stands
		/// for its two boolean parameters.
		/// </summary>
		static Delegate cb_compareAndSetEntityRunningState_ZZ;
#pragma warning disable 0169
		/// <summary>
		/// Connector named on CompareAndSetEntityRunningState.
		/// </summary>
		static Delegate GetCompareAndSetEntityRunningState_ZZHandler ()
		{
			// The Func carries two bools in and a bool out, matching signature (ZZ)Z.
			if (cb_compareAndSetEntityRunningState_ZZ == null)
				cb_compareAndSetEntityRunningState_ZZ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, bool, bool>) n_CompareAndSetEntityRunningState_ZZ);
			return cb_compareAndSetEntityRunningState_ZZ;
		}

		/// <summary>
		/// Java-facing entry for compareAndSetEntityRunningState. Both booleans arrive by value, in
		/// Java's parameter order.
		/// </summary>
		static bool n_CompareAndSetEntityRunningState_ZZ (IntPtr jnienv, IntPtr native__this, bool expected, bool actual)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes expected and actual through unchanged, in the same order, to the virtual
			// method.
			return __this.CompareAndSetEntityRunningState (expected, actual);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='clearSessionLevelData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.prideno.sdk.android.actions.database.DataContainer']]"
		[global::Android.Runtime.Register ("clearSessionLevelData", "(Ljava/lang/String;Lcom/prideno/sdk/android/actions/database/DataContainer;)V", "GetClearSessionLevelData_Ljava_lang_String_Lcom_prideno_sdk_android_actions_database_DataContainer_Handler")]
		public virtual unsafe void ClearSessionLevelData (string? userIdentifier, global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer)
		{
			// Key for clearSessionLevelData, signature
			// (Ljava/lang/String;Lcom/.../DataContainer;)V shortened here: a string and a
			// DataContainer in, void out.
			const string __id = "clearSessionLevelData.(Ljava/lang/String;Lcom/prideno/sdk/android/actions/database/DataContainer;)V";
			// Creates a Java string local reference for the identifier. It is created before the
			// try, and the finally block deletes it.
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			try {
				// Two stack slots: slot 0 for the string, slot 1 for the container.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				// A managed peer is passed by its existing handle, which this method does not
				// create and so does not delete.
				__args [1] = new JniArgumentValue (dataContainer);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases only the string reference made above; the container's reference stays
				// with its wrapper.
				JNIEnv.DeleteLocalRef (native_userIdentifier);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='compareAndSetEntityRunningState' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("compareAndSetEntityRunningState", "(ZZ)Z", "GetCompareAndSetEntityRunningState_ZZHandler")]
		public virtual unsafe bool CompareAndSetEntityRunningState (bool expected, bool actual)
		{
			// Key for compareAndSetEntityRunningState, signature (ZZ)Z: two booleans in, one
			// boolean out.
			const string __id = "compareAndSetEntityRunningState.(ZZ)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// expected fills slot 0, the first Z in the signature.
				__args [0] = new JniArgumentValue (expected);
				// actual fills slot 1, the second Z; swapping the two slots would swap the meaning
				// of the arguments on the Java side.
				__args [1] = new JniArgumentValue (actual);
				// The Java boolean result is returned to the caller unchanged.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='get' and count(parameter)=0]"
		[global::Android.Runtime.Register ("get", "()Lcom/prideno/sdk/android/actions/database/DataHolder;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder? Get ()
		{
			// Key for the static Java method get, signature ()L…/DataHolder;: no arguments,
			// returns an instance of this class.
			const string __id = "get.()Lcom/prideno/sdk/android/actions/database/DataHolder;";
			try {
				// Static call, so there is no this argument and no virtual dispatch. The Register
				// attribute names an empty connector because a static method cannot be overridden.
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetObject reuses the managed peer already registered for that Java object, or
				// creates one through the protected handle constructor. TransferLocalRef hands
				// over the returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the getData(String) callback. The suffix separates it from the List
		/// overload below.
		/// </summary>
		static Delegate cb_getData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetData_Ljava_lang_String_Handler ()
		{
			if (cb_getData_Ljava_lang_String_ == null)
				cb_getData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetData_Ljava_lang_String_);
			return cb_getData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-facing entry for getData with a string key.
		/// </summary>
		static IntPtr n_GetData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the key into a managed string; the Java argument reference stays with the
			// caller.
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// The result of the virtual GetData(string) becomes a new local reference returned to
			// Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetData (key));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getData", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGetData_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object? GetData (string? key)
		{
			// Key for getData(String), which returns java.lang.Object. The parameter part of the
			// signature is what separates it from the List overload.
			const string __id = "getData.(Ljava/lang/String;)Ljava/lang/Object;";
			// Java string local reference for the key, created before the try and released in the
			// finally.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result arrives as a plain Java.Lang.Object wrapper. Callers cast it or use
				// JavaCast to reach the concrete Java type.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the key string; the returned object's reference is already owned by the
				// wrapper.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for the getData(List) callback.
		/// </summary>
		static Delegate cb_getData_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetGetData_Ljava_util_List_Handler ()
		{
			if (cb_getData_Ljava_util_List_ == null)
				cb_getData_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetData_Ljava_util_List_);
			return cb_getData_Ljava_util_List_;
		}

		/// <summary>
		/// Java-facing entry for getData with a list of keys.
		/// </summary>
		static IntPtr n_GetData_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_keys)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java list as IList<Java.Lang.Object> without taking ownership of the
			// caller's reference.
			global::System.Collections.Generic.IList<global::Java.Lang.Object> keys = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_keys, JniHandleOwnership.DoNotTransfer)!;
			// Calls the list overload of GetData, so C# overload resolution picks the same Java
			// overload Java called.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetData (keys));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getData' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("getData", "(Ljava/util/List;)Ljava/lang/Object;", "GetGetData_Ljava_util_List_Handler")]
		public virtual unsafe global::Java.Lang.Object? GetData (global::System.Collections.Generic.IList<global::Java.Lang.Object>? keys)
		{
			// Key for getData(List), signature (Ljava/util/List;)Ljava/lang/Object;.
			const string __id = "getData.(Ljava/util/List;)Ljava/lang/Object;";
			// Converts the managed key list into a Java list local reference that this method
			// owns.
			IntPtr native_keys = global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (keys);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_keys);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the result as a Java.Lang.Object and takes over the returned reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the key list reference, whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_keys);
			}
		}

		/// <summary>
		/// Delegate cache for the getDeviceData callback.
		/// </summary>
		static Delegate cb_getDeviceData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetDeviceData_Ljava_lang_String_Handler ()
		{
			if (cb_getDeviceData_Ljava_lang_String_ == null)
				cb_getDeviceData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetDeviceData_Ljava_lang_String_);
			return cb_getDeviceData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-facing entry for getDeviceData with a string key.
		/// </summary>
		static IntPtr n_GetDeviceData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed result to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetDeviceData (key));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getDeviceData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getDeviceData", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGetDeviceData_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object? GetDeviceData (string? key)
		{
			// Key for getDeviceData, signature (Ljava/lang/String;)Ljava/lang/Object;.
			const string __id = "getDeviceData.(Ljava/lang/String;)Ljava/lang/Object;";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object and takes ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the key string created for this call.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalClickCountPerScope callback. The suffix records a
		/// Map and an Entity parameter.
		/// </summary>
		static Delegate cb_getEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking a map handle and an Entity handle, both owned by the Java
		/// caller.
		/// </summary>
		static IntPtr n_GetEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java map as a string-keyed dictionary without taking ownership of
			// the caller's reference.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			// Rewraps the Entity argument as its managed peer; the $ in the Java descriptor marks
			// Entity as a nested Java class.
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer)!;
			// The Long returned by the virtual method goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalClickCountPerScope (entityObj, entity));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalClickCountPerScope' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getEntityTotalClickCountPerScope", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;", "GetGetEntityTotalClickCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalClickCountPerScope (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? entity)
		{
			// Key for getEntityTotalClickCountPerScope: a Map and an Entity in, a boxed Long out.
			const string __id = "getEntityTotalClickCountPerScope.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;";
			// Converts the managed dictionary into a Java map local reference owned by this
			// method.
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				// The Entity peer is passed by its existing handle and is not deleted here.
				__args [1] = new JniArgumentValue (entity);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long and takes ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the map reference made for the first argument.
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalCloseCountInSessionPerScope callback.
		/// </summary>
		static Delegate cb_getEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry; it converts the map and Entity handles the same way as the
		/// click-count callback above.
		/// </summary>
		static IntPtr n_GetEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed Long result to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalCloseCountInSessionPerScope (entityObj, entity));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalCloseCountInSessionPerScope' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getEntityTotalCloseCountInSessionPerScope", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;", "GetGetEntityTotalCloseCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalCloseCountInSessionPerScope (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? entity)
		{
			// Key for getEntityTotalCloseCountInSessionPerScope, with the same parameter and
			// return types as the click-count method.
			const string __id = "getEntityTotalCloseCountInSessionPerScope.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;";
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				__args [1] = new JniArgumentValue (entity);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long; the map reference is released in the finally block.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalCloseCountPerScope callback.
		/// </summary>
		static Delegate cb_getEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking a map and an Entity.
		/// </summary>
		static IntPtr n_GetEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer)!;
			// Converts the virtual method's Long result into a local reference for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalCloseCountPerScope (entityObj, entity));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalCloseCountPerScope' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getEntityTotalCloseCountPerScope", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;", "GetGetEntityTotalCloseCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalCloseCountPerScope (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? entity)
		{
			// Key for getEntityTotalCloseCountPerScope, which differs from the in-session variant
			// only in its name.
			const string __id = "getEntityTotalCloseCountPerScope.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;";
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				__args [1] = new JniArgumentValue (entity);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long and takes ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalHideCountInSessionPerScope callback.
		/// </summary>
		static Delegate cb_getEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking a map and an Entity.
		/// </summary>
		static IntPtr n_GetEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed Long result to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalHideCountInSessionPerScope (entityObj, entity));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalHideCountInSessionPerScope' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getEntityTotalHideCountInSessionPerScope", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;", "GetGetEntityTotalHideCountInSessionPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalHideCountInSessionPerScope (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? entity)
		{
			// Key for getEntityTotalHideCountInSessionPerScope: a Map and an Entity in, a boxed
			// Long out.
			const string __id = "getEntityTotalHideCountInSessionPerScope.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;";
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				__args [1] = new JniArgumentValue (entity);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long; the map argument's reference is deleted in the finally
				// block.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalHideCountPerScope callback.
		/// </summary>
		static Delegate cb_getEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking a map and an Entity.
		/// </summary>
		static IntPtr n_GetEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer)!;
			// Converts the virtual method's Long result into a local reference for Java.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalHideCountPerScope (entityObj, entity));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalHideCountPerScope' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getEntityTotalHideCountPerScope", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;", "GetGetEntityTotalHideCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalHideCountPerScope (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? entity)
		{
			// Key for getEntityTotalHideCountPerScope, with the same argument layout as the other
			// per-scope counters.
			const string __id = "getEntityTotalHideCountPerScope.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;";
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				__args [1] = new JniArgumentValue (entity);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long and takes ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalViewCountAcrossScopes callback. It takes one string
		/// rather than a map and an Entity.
		/// </summary>
		static Delegate cb_getEntityTotalViewCountAcrossScopes_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalViewCountAcrossScopes_Ljava_lang_String_Handler ()
		{
			if (cb_getEntityTotalViewCountAcrossScopes_Ljava_lang_String_ == null)
				cb_getEntityTotalViewCountAcrossScopes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalViewCountAcrossScopes_Ljava_lang_String_);
			return cb_getEntityTotalViewCountAcrossScopes_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-facing entry taking a single string handle.
		/// </summary>
		static IntPtr n_GetEntityTotalViewCountAcrossScopes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_experimentId)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string without taking the caller's reference.
			string experimentId = JNIEnv.GetString (native_experimentId, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed Long result to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalViewCountAcrossScopes (experimentId));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalViewCountAcrossScopes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getEntityTotalViewCountAcrossScopes", "(Ljava/lang/String;)Ljava/lang/Long;", "GetGetEntityTotalViewCountAcrossScopes_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalViewCountAcrossScopes (string? experimentId)
		{
			// Key for getEntityTotalViewCountAcrossScopes, signature
			// (Ljava/lang/String;)Ljava/lang/Long;.
			const string __id = "getEntityTotalViewCountAcrossScopes.(Ljava/lang/String;)Ljava/lang/Long;";
			// Java string local reference for the argument, released in the finally block.
			IntPtr native_experimentId = JNIEnv.NewString (experimentId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_experimentId);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long and takes ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument string whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_experimentId);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalViewCountInSessionAcrossScopes callback.
		/// </summary>
		static Delegate cb_getEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_Handler ()
		{
			if (cb_getEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_ == null)
				cb_getEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_);
			return cb_getEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-facing entry taking a single string handle; the parameter keeps its spelling
		/// expermimentId.
		/// </summary>
		static IntPtr n_GetEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_expermimentId)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string argument into a managed string.
			string expermimentId = JNIEnv.GetString (native_expermimentId, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalViewCountInSessionAcrossScopes (expermimentId));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalViewCountInSessionAcrossScopes' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getEntityTotalViewCountInSessionAcrossScopes", "(Ljava/lang/String;)Ljava/lang/Long;", "GetGetEntityTotalViewCountInSessionAcrossScopes_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalViewCountInSessionAcrossScopes (string? expermimentId)
		{
			const string __id = "getEntityTotalViewCountInSessionAcrossScopes.(Ljava/lang/String;)Ljava/lang/Long;";
			// Creates the Java string argument. Passing a different string changes which Java-side
			// count is requested, because the value goes through unchanged.
			IntPtr native_expermimentId = JNIEnv.NewString (expermimentId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_expermimentId);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_expermimentId);
			}
		}

		/// <summary>
		/// Delegate cache for the getEntityTotalViewCountPerScope callback.
		/// </summary>
		static Delegate cb_getEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking a map and an Entity, like the other per-scope counters.
		/// </summary>
		static IntPtr n_GetEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_entity)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity entity = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_entity, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed Long result to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetEntityTotalViewCountPerScope (entityObj, entity));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEntityTotalViewCountPerScope' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getEntityTotalViewCountPerScope", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;", "GetGetEntityTotalViewCountPerScope_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe global::Java.Lang.Long? GetEntityTotalViewCountPerScope (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? entity)
		{
			// Key for getEntityTotalViewCountPerScope: a Map and an Entity in, a boxed Long out.
			const string __id = "getEntityTotalViewCountPerScope.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/Long;";
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				__args [1] = new JniArgumentValue (entity);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Long and takes ownership of its reference.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getEventCriteria callback.
		/// </summary>
		static Delegate cb_getEventCriteria_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetEventCriteria_Ljava_lang_String_Handler ()
		{
			if (cb_getEventCriteria_Ljava_lang_String_ == null)
				cb_getEventCriteria_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEventCriteria_Ljava_lang_String_);
			return cb_getEventCriteria_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-facing entry taking a string id and returning a map handle.
		/// </summary>
		static IntPtr n_GetEventCriteria_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer)!;
			// Converts the dictionary returned by the virtual method into a Java map local
			// reference for Java.
			IntPtr __ret = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.GetEventCriteria (id));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getEventCriteria' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getEventCriteria", "(Ljava/lang/String;)Ljava/util/Map;", "GetGetEventCriteria_Ljava_lang_String_Handler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? GetEventCriteria (string? id)
		{
			// Key for getEventCriteria, signature (Ljava/lang/String;)Ljava/util/Map;.
			const string __id = "getEventCriteria.(Ljava/lang/String;)Ljava/util/Map;";
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_id);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java map as a string-keyed dictionary backed by that map.
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		/// <summary>
		/// Delegate cache for the getOptInValueForEntity callback.
		/// </summary>
		static Delegate cb_getOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_GetOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking an Entity handle and returning a primitive boolean.
		/// </summary>
		static bool n_GetOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity type = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_type, JniHandleOwnership.DoNotTransfer)!;
			// The bool from the virtual method goes back to Java as-is; no reference is created.
			bool __ret = __this.GetOptInValueForEntity (type);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getOptInValueForEntity' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getOptInValueForEntity", "(Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Z", "GetGetOptInValueForEntity_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe bool GetOptInValueForEntity (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? type)
		{
			// Key for getOptInValueForEntity: one Entity in, a boolean out (the trailing Z).
			const string __id = "getOptInValueForEntity.(Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Slot 0 carries the Entity peer's handle, which this method does not own.
				__args [0] = new JniArgumentValue (type);
				// Returns the primitive boolean result directly.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the getScopeStringForExperiment callback.
		/// </summary>
		static Delegate cb_getScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
#pragma warning disable 0169
		static Delegate GetGetScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler ()
		{
			if (cb_getScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ == null)
				cb_getScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_);
			return cb_getScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_;
		}

		/// <summary>
		/// Java-facing entry taking a map and an Entity and returning a string handle.
		/// </summary>
		static IntPtr n_GetScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_entityObj, IntPtr native_type)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_entityObj, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity type = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (native_type, JniHandleOwnership.DoNotTransfer)!;
			// NewString turns the managed string result into a Java string local reference for
			// Java.
			IntPtr __ret = JNIEnv.NewString (__this.GetScopeStringForExperiment (entityObj, type));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getScopeStringForExperiment' and count(parameter)=2 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.Entity']]"
		[global::Android.Runtime.Register ("getScopeStringForExperiment", "(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/String;", "GetGetScopeStringForExperiment_Ljava_util_Map_Lcom_prideno_sdk_android_utils_PrideNoConstant_Entity_Handler")]
		public virtual unsafe string? GetScopeStringForExperiment (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? entityObj, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity? type)
		{
			// Key for getScopeStringForExperiment: a Map and an Entity in, a Java string out.
			const string __id = "getScopeStringForExperiment.(Ljava/util/Map;Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;)Ljava/lang/String;";
			IntPtr native_entityObj = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (entityObj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_entityObj);
				__args [1] = new JniArgumentValue (type);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Copies the returned Java string into a managed string and releases its
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_entityObj);
			}
		}

		/// <summary>
		/// Delegate cache for the getUserSystemData callback.
		/// </summary>
		static Delegate cb_getUserSystemData_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetUserSystemData_Ljava_lang_String_Handler ()
		{
			if (cb_getUserSystemData_Ljava_lang_String_ == null)
				cb_getUserSystemData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetUserSystemData_Ljava_lang_String_);
			return cb_getUserSystemData_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-facing entry taking a string key.
		/// </summary>
		static IntPtr n_GetUserSystemData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed result to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetUserSystemData (key));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='getUserSystemData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getUserSystemData", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGetUserSystemData_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object? GetUserSystemData (string? key)
		{
			// Key for getUserSystemData, signature (Ljava/lang/String;)Ljava/lang/Object;.
			const string __id = "getUserSystemData.(Ljava/lang/String;)Ljava/lang/Object;";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object; callers cast it to the concrete type they
				// expect.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for the incrementUserProfile callback. The suffix lists String, String,
		/// Number and DataContainer.
		/// </summary>
		static Delegate cb_incrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_;
#pragma warning disable 0169
		static Delegate GetIncrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_Handler ()
		{
			if (cb_incrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_ == null)
				cb_incrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_IncrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_);
			return cb_incrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_;
		}

		/// <summary>
		/// Java-facing entry with four object handles after JNIEnv and this, all owned by the Java
		/// caller.
		/// </summary>
		static void n_IncrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributeKey, IntPtr native_v, IntPtr native_dataContainer)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			string attributeKey = JNIEnv.GetString (native_attributeKey, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the numeric argument as a Java.Lang.Number, which may be a boxed Integer,
			// Long, Double or another Number subclass.
			global::Java.Lang.Number v = global::Java.Lang.Object.GetObject<global::Java.Lang.Number> (native_v, JniHandleOwnership.DoNotTransfer)!;
			// Rewraps the container handle as its managed peer without taking ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (native_dataContainer, JniHandleOwnership.DoNotTransfer)!;
			// Calls the protected virtual method, so a subclass override receives managed
			// arguments.
			__this.IncrementUserProfile (userIdentifier, attributeKey, v, dataContainer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='incrementUserProfile' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Number'] and parameter[4][@type='com.prideno.sdk.android.actions.database.DataContainer']]"
		[global::Android.Runtime.Register ("incrementUserProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Number;Lcom/prideno/sdk/android/actions/database/DataContainer;)V", "GetIncrementUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Number_Lcom_prideno_sdk_android_actions_database_DataContainer_Handler")]
		protected virtual unsafe void IncrementUserProfile (string? userIdentifier, string? attributeKey, global::Java.Lang.Number? v, global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer)
		{
			// Key for incrementUserProfile: two strings, a Number and a DataContainer in, void
			// out.
			const string __id = "incrementUserProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Number;Lcom/prideno/sdk/android/actions/database/DataContainer;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributeKey = JNIEnv.NewString (attributeKey);
			try {
				// Four stack slots, in Java parameter order: user identifier, attribute key,
				// number and container.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributeKey);
				// The Number peer is passed by its existing handle; only the two strings created
				// above are released later.
				__args [2] = new JniArgumentValue (v);
				// The container goes in slot 3, matching its position in the signature.
				__args [3] = new JniArgumentValue (dataContainer);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes both string references created before the try, in creation order.
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributeKey);
			}
		}

		/// <summary>
		/// Delegate cache for the incrementUsersCustomAttributes callback.
		/// </summary>
		static Delegate cb_incrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetIncrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_incrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_incrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_IncrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_);
			return cb_incrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking a string identifier and a map of attributes.
		/// </summary>
		static void n_IncrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java map as a string-keyed dictionary without taking ownership of
			// the caller's reference.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			// Calls the protected virtual method so an override runs.
			__this.IncrementUsersCustomAttributes (userIdentifier, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='incrementUsersCustomAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("incrementUsersCustomAttributes", "(Ljava/lang/String;Ljava/util/Map;)V", "GetIncrementUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void IncrementUsersCustomAttributes (string? userIdentifier, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for incrementUsersCustomAttributes, signature
			// (Ljava/lang/String;Ljava/util/Map;)V.
			const string __id = "incrementUsersCustomAttributes.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			// Converts the managed attributes into a Java map local reference that this method
			// owns.
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases both the identifier string and the attributes map references.
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the incrementUsersSystemAttributes callback.
		/// </summary>
		static Delegate cb_incrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetIncrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_incrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_incrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_IncrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_);
			return cb_incrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking an identifier and an attribute map, like the custom-attributes
		/// variant.
		/// </summary>
		static void n_IncrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			// Calls the protected virtual method with the converted arguments.
			__this.IncrementUsersSystemAttributes (userIdentifier, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='incrementUsersSystemAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("incrementUsersSystemAttributes", "(Ljava/lang/String;Ljava/util/Map;)V", "GetIncrementUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void IncrementUsersSystemAttributes (string? userIdentifier, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for incrementUsersSystemAttributes, with the same signature as the
			// custom-attributes method but a different name.
			const string __id = "incrementUsersSystemAttributes.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributes);
				// Void call; both argument references are released in the finally block.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the registerChangeListener callback.
		/// </summary>
		static Delegate cb_registerChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_;
#pragma warning disable 0169
		static Delegate GetRegisterChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_Handler ()
		{
			if (cb_registerChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_ == null)
				cb_registerChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RegisterChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_);
			return cb_registerChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_;
		}

		/// <summary>
		/// Java-facing entry taking a listener handle.
		/// </summary>
		static void n_RegisterChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java listener handle as the managed interface type, finding an existing
			// peer where there is one.
			global::Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListener? listener = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Passes the wrapped listener to the virtual method.
			__this.RegisterChangeListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='registerChangeListener' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.actions.database.OnDataHolderChangeListener']]"
		[global::Android.Runtime.Register ("registerChangeListener", "(Lcom/prideno/sdk/android/actions/database/OnDataHolderChangeListener;)V", "GetRegisterChangeListener_Lcom_prideno_sdk_android_actions_database_OnDataHolderChangeListener_Handler")]
		public virtual unsafe void RegisterChangeListener (global::Com.Prideno.Sdk.Android.Actions.Database.IOnDataHolderChangeListener? listener)
		{
			// Key for registerChangeListener: one listener interface in, void out.
			const string __id = "registerChangeListener.(Lcom/prideno/sdk/android/actions/database/OnDataHolderChangeListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is sent as a null Java reference. Otherwise the listener must
				// derive from Java.Lang.Object, or the cast throws InvalidCastException; its
				// existing handle is borrowed, not created, so nothing needs deleting afterwards.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the setCustomScreenData callback.
		/// </summary>
		static Delegate cb_setCustomScreenData_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetCustomScreenData_Ljava_util_Map_Handler ()
		{
			if (cb_setCustomScreenData_Ljava_util_Map_ == null)
				cb_setCustomScreenData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomScreenData_Ljava_util_Map_);
			return cb_setCustomScreenData_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking a map handle.
		/// </summary>
		static void n_SetCustomScreenData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java map as a string-keyed dictionary without taking ownership of
			// it.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_data, JniHandleOwnership.DoNotTransfer)!;
			// Calls the protected virtual method so an override sees the data.
			__this.SetCustomScreenData (data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setCustomScreenData' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setCustomScreenData", "(Ljava/util/Map;)V", "GetSetCustomScreenData_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetCustomScreenData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? data)
		{
			// Key for setCustomScreenData, signature (Ljava/util/Map;)V.
			const string __id = "setCustomScreenData.(Ljava/util/Map;)V";
			// Converts the managed dictionary into a Java map local reference owned by this
			// method.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes that map reference after the call, whether or not it threw.
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		/// <summary>
		/// Delegate cache for the setData(String, Object) callback.
		/// </summary>
		static Delegate cb_setData_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetData_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_setData_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_setData_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetData_Ljava_lang_String_Ljava_lang_Object_);
			return cb_setData_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-facing entry taking a string key and an object value.
		/// </summary>
		static void n_SetData_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Rewraps the value handle as a Java.Lang.Object peer without taking ownership.
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SetData (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("setData", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetData_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe void SetData (string? key, global::Java.Lang.Object? value)
		{
			// Key for setData(String, Object). The List-keyed overload below shares the name but
			// has a different signature.
			const string __id = "setData.(Ljava/lang/String;Ljava/lang/Object;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				// The value goes in by its existing handle; only the key string is released
				// afterwards.
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for the setData(List, Object) callback.
		/// </summary>
		static Delegate cb_setData_Ljava_util_List_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSetData_Ljava_util_List_Ljava_lang_Object_Handler ()
		{
			if (cb_setData_Ljava_util_List_Ljava_lang_Object_ == null)
				cb_setData_Ljava_util_List_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetData_Ljava_util_List_Ljava_lang_Object_);
			return cb_setData_Ljava_util_List_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-facing entry taking a list of keys and a value.
		/// </summary>
		static void n_SetData_Ljava_util_List_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java key list as IList<Java.Lang.Object>; the caller keeps ownership of
			// the reference.
			global::System.Collections.Generic.IList<global::Java.Lang.Object> key = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_key, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SetData (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setData' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.Object&gt;'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("setData", "(Ljava/util/List;Ljava/lang/Object;)V", "GetSetData_Ljava_util_List_Ljava_lang_Object_Handler")]
		public virtual unsafe void SetData (global::System.Collections.Generic.IList<global::Java.Lang.Object>? key, global::Java.Lang.Object? value)
		{
			// Key for setData(List, Object), signature (Ljava/util/List;Ljava/lang/Object;)V.
			const string __id = "setData.(Ljava/util/List;Ljava/lang/Object;)V";
			// Converts the managed key list into a Java list local reference owned by this method.
			IntPtr native_key = global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the key list reference created above.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for the setEntityRunningState callback; the _Z suffix stands for its
		/// boolean parameter.
		/// </summary>
		static Delegate cb_setEntityRunningState_Z;
#pragma warning disable 0169
		static Delegate GetSetEntityRunningState_ZHandler ()
		{
			if (cb_setEntityRunningState_Z == null)
				cb_setEntityRunningState_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEntityRunningState_Z);
			return cb_setEntityRunningState_Z;
		}

		/// <summary>
		/// Java-facing entry receiving the boolean by value.
		/// </summary>
		static void n_SetEntityRunningState_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetEntityRunningState (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setEntityRunningState' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setEntityRunningState", "(Z)V", "GetSetEntityRunningState_ZHandler")]
		public virtual unsafe void SetEntityRunningState (bool value)
		{
			// Key for setEntityRunningState, signature (Z)V.
			const string __id = "setEntityRunningState.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Slot 0 holds the boolean; no reference is created, so the finally block has
				// nothing to release.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the setFirstActivityStartTime callback; the _J suffix stands for its
		/// long parameter.
		/// </summary>
		static Delegate cb_setFirstActivityStartTime_J;
#pragma warning disable 0169
		static Delegate GetSetFirstActivityStartTime_JHandler ()
		{
			if (cb_setFirstActivityStartTime_J == null)
				cb_setFirstActivityStartTime_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetFirstActivityStartTime_J);
			return cb_setFirstActivityStartTime_J;
		}

		/// <summary>
		/// Java-facing entry receiving a primitive 64-bit long.
		/// </summary>
		static void n_SetFirstActivityStartTime_J (IntPtr jnienv, IntPtr native__this, long epoch)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetFirstActivityStartTime (epoch);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setFirstActivityStartTime' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("setFirstActivityStartTime", "(J)V", "GetSetFirstActivityStartTime_JHandler")]
		public virtual unsafe void SetFirstActivityStartTime (long epoch)
		{
			// Key for setFirstActivityStartTime, signature (J)V. Note the Java getter is named
			// getFirstActivityStartEpoch, not a matching get…StartTime.
			const string __id = "setFirstActivityStartTime.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Packs the long as a JNI jlong in slot 0. The value passes through unchanged, so
				// the caller chooses its unit.
				__args [0] = new JniArgumentValue (epoch);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the setOrUpdateEventAttributes callback.
		/// </summary>
		static Delegate cb_setOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_setOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_setOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_);
			return cb_setOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking an event name and an attribute map.
		/// </summary>
		static void n_SetOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateEventAttributes (eventName, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateEventAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setOrUpdateEventAttributes", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSetOrUpdateEventAttributes_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetOrUpdateEventAttributes (string? eventName, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for setOrUpdateEventAttributes, signature (Ljava/lang/String;Ljava/util/Map;)V.
			const string __id = "setOrUpdateEventAttributes.(Ljava/lang/String;Ljava/util/Map;)V";
			// Java string local reference for the event name, released in the finally block.
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			// Java map local reference for the attributes, released after the name.
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_eventName);
				__args [1] = new JniArgumentValue (native_attributes);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases both references in creation order after the call.
				JNIEnv.DeleteLocalRef (native_eventName);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the setOrUpdateEventCriteriaValue callback.
		/// </summary>
		static Delegate cb_setOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_setOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_setOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_setOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking two strings and a map, all owned by the Java caller.
		/// </summary>
		static void n_SetOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_criteriaId, IntPtr native_value)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			string criteriaId = JNIEnv.GetString (native_criteriaId, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the map argument as a string-keyed dictionary without taking ownership.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> value = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateEventCriteriaValue (userIdentifier, criteriaId, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateEventCriteriaValue' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setOrUpdateEventCriteriaValue", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", "GetSetOrUpdateEventCriteriaValue_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public virtual unsafe void SetOrUpdateEventCriteriaValue (string? userIdentifier, string? criteriaId, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? value)
		{
			// Key for setOrUpdateEventCriteriaValue: two strings and a Map in, void out.
			const string __id = "setOrUpdateEventCriteriaValue.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_criteriaId = JNIEnv.NewString (criteriaId);
			// Third local reference made for this call; all three are released in the finally
			// block.
			IntPtr native_value = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (value);
			try {
				// Three stack slots in Java order: user identifier, criteria id, value map.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_criteriaId);
				__args [2] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_criteriaId);
				// Deletes the map reference last, after the two string references.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Delegate cache for the setOrUpdateLatestEventCache callback.
		/// </summary>
		static Delegate cb_setOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_setOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_setOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_);
			return cb_setOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking an event name and an attribute map.
		/// </summary>
		static void n_SetOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eventName, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string eventName = JNIEnv.GetString (native_eventName, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateLatestEventCache (eventName, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateLatestEventCache' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setOrUpdateLatestEventCache", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSetOrUpdateLatestEventCache_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetOrUpdateLatestEventCache (string? eventName, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for setOrUpdateLatestEventCache, signature (Ljava/lang/String;Ljava/util/Map;)V.
			const string __id = "setOrUpdateLatestEventCache.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_eventName = JNIEnv.NewString (eventName);
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_eventName);
				__args [1] = new JniArgumentValue (native_attributes);
				// Void call; the name and map references are both released afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_eventName);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the four-argument setOrUpdateUserProfile callback. The five-argument
		/// overload with an Operation has its own cache below.
		/// </summary>
		static Delegate cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Handler ()
		{
			if (cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_ == null)
				cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_);
			return cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_;
		}

		/// <summary>
		/// Java-facing entry taking an identifier, an attribute key, a value and a container.
		/// </summary>
		static void n_SetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributeKey, IntPtr native_value, IntPtr native_dataContainer)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			string attributeKey = JNIEnv.GetString (native_attributeKey, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			// Rewraps the container handle as its managed peer without taking ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (native_dataContainer, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateUserProfile (userIdentifier, attributeKey, value, dataContainer);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateUserProfile' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object'] and parameter[4][@type='com.prideno.sdk.android.actions.database.DataContainer']]"
		[global::Android.Runtime.Register ("setOrUpdateUserProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;Lcom/prideno/sdk/android/actions/database/DataContainer;)V", "GetSetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Handler")]
		public virtual unsafe void SetOrUpdateUserProfile (string? userIdentifier, string? attributeKey, global::Java.Lang.Object? value, global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer)
		{
			// Key for the four-argument setOrUpdateUserProfile, which is public, unlike the
			// protected five-argument overload.
			const string __id = "setOrUpdateUserProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;Lcom/prideno/sdk/android/actions/database/DataContainer;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributeKey = JNIEnv.NewString (attributeKey);
			try {
				// Four stack slots: identifier, attribute key, value and container.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributeKey);
				__args [2] = new JniArgumentValue (value);
				__args [3] = new JniArgumentValue (dataContainer);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases only the two strings created here; the value and container handles
				// belong to their wrappers.
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributeKey);
			}
		}

		/// <summary>
		/// Delegate cache for the five-argument setOrUpdateUserProfile callback, which adds an
		/// Operation parameter.
		/// </summary>
		static Delegate cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_Handler ()
		{
			if (cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_ == null)
				cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_);
			return cb_setOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_;
		}

		/// <summary>
		/// Java-facing entry with five object handles after JNIEnv and this.
		/// </summary>
		static void n_SetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributeKey, IntPtr native_value, IntPtr native_dataContainer, IntPtr native_operation)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			string attributeKey = JNIEnv.GetString (native_attributeKey, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (native_dataContainer, JniHandleOwnership.DoNotTransfer)!;
			// Rewraps the Operation argument as its managed peer without taking ownership.
			global::Com.Prideno.Sdk.Android.Actions.Database.Operation operation = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (native_operation, JniHandleOwnership.DoNotTransfer)!;
			// Calls the five-argument virtual overload, so Java's choice of overload is preserved
			// on the managed side.
			__this.SetOrUpdateUserProfile (userIdentifier, attributeKey, value, dataContainer, operation);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateUserProfile' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object'] and parameter[4][@type='com.prideno.sdk.android.actions.database.DataContainer'] and parameter[5][@type='com.prideno.sdk.android.actions.database.Operation']]"
		[global::Android.Runtime.Register ("setOrUpdateUserProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;Lcom/prideno/sdk/android/actions/database/DataContainer;Lcom/prideno/sdk/android/actions/database/Operation;)V", "GetSetOrUpdateUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Object_Lcom_prideno_sdk_android_actions_database_DataContainer_Lcom_prideno_sdk_android_actions_database_Operation_Handler")]
		protected virtual unsafe void SetOrUpdateUserProfile (string? userIdentifier, string? attributeKey, global::Java.Lang.Object? value, global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer? dataContainer, global::Com.Prideno.Sdk.Android.Actions.Database.Operation? operation)
		{
			// Key for the five-argument setOrUpdateUserProfile; only the trailing Operation
			// parameter separates its signature from the four-argument one.
			const string __id = "setOrUpdateUserProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Object;Lcom/prideno/sdk/android/actions/database/DataContainer;Lcom/prideno/sdk/android/actions/database/Operation;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributeKey = JNIEnv.NewString (attributeKey);
			try {
				// Five stack slots, one for each Java parameter in order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributeKey);
				__args [2] = new JniArgumentValue (value);
				__args [3] = new JniArgumentValue (dataContainer);
				// The Operation peer fills slot 4 by its existing handle.
				__args [4] = new JniArgumentValue (operation);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the two strings created before the try; the other three handles are
				// borrowed.
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributeKey);
			}
		}

		/// <summary>
		/// Delegate cache for the setOrUpdateUsersCustomAttributes callback.
		/// </summary>
		static Delegate cb_setOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_setOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_setOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_);
			return cb_setOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking an identifier and an attribute map.
		/// </summary>
		static void n_SetOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateUsersCustomAttributes (userIdentifier, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateUsersCustomAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setOrUpdateUsersCustomAttributes", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSetOrUpdateUsersCustomAttributes_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetOrUpdateUsersCustomAttributes (string? userIdentifier, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for setOrUpdateUsersCustomAttributes, signature
			// (Ljava/lang/String;Ljava/util/Map;)V.
			const string __id = "setOrUpdateUsersCustomAttributes.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributes);
				// Void call; both argument references are released in the finally block.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the setOrUpdateUsersDeviceAttributes callback.
		/// </summary>
		static Delegate cb_setOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_setOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_setOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_);
			return cb_setOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking an identifier and an attribute map.
		/// </summary>
		static void n_SetOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateUsersDeviceAttributes (userIdentifier, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateUsersDeviceAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setOrUpdateUsersDeviceAttributes", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSetOrUpdateUsersDeviceAttributes_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetOrUpdateUsersDeviceAttributes (string? userIdentifier, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for setOrUpdateUsersDeviceAttributes, which shares its signature with the custom
			// and system variants.
			const string __id = "setOrUpdateUsersDeviceAttributes.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributes);
				// Void call; both argument references are released afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the setOrUpdateUsersSystemAttributes callback.
		/// </summary>
		static Delegate cb_setOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_setOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_setOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_);
			return cb_setOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking an identifier and an attribute map.
		/// </summary>
		static void n_SetOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_userIdentifier, IntPtr native_attributes)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string userIdentifier = JNIEnv.GetString (native_userIdentifier, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_attributes, JniHandleOwnership.DoNotTransfer)!;
			__this.SetOrUpdateUsersSystemAttributes (userIdentifier, attributes);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setOrUpdateUsersSystemAttributes' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setOrUpdateUsersSystemAttributes", "(Ljava/lang/String;Ljava/util/Map;)V", "GetSetOrUpdateUsersSystemAttributes_Ljava_lang_String_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetOrUpdateUsersSystemAttributes (string? userIdentifier, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? attributes)
		{
			// Key for setOrUpdateUsersSystemAttributes, signature
			// (Ljava/lang/String;Ljava/util/Map;)V.
			const string __id = "setOrUpdateUsersSystemAttributes.(Ljava/lang/String;Ljava/util/Map;)V";
			IntPtr native_userIdentifier = JNIEnv.NewString (userIdentifier);
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userIdentifier);
				__args [1] = new JniArgumentValue (native_attributes);
				// Void call through the shared member table, followed by release of both
				// references.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userIdentifier);
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		/// <summary>
		/// Delegate cache for the setSystemScreenData callback.
		/// </summary>
		static Delegate cb_setSystemScreenData_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetSystemScreenData_Ljava_util_Map_Handler ()
		{
			if (cb_setSystemScreenData_Ljava_util_Map_ == null)
				cb_setSystemScreenData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSystemScreenData_Ljava_util_Map_);
			return cb_setSystemScreenData_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking a single map handle.
		/// </summary>
		static void n_SetSystemScreenData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming map without taking ownership of the caller's reference.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_data, JniHandleOwnership.DoNotTransfer);
			// Hands the dictionary to the protected virtual method so an override receives it.
			__this.SetSystemScreenData (data!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='setSystemScreenData' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("setSystemScreenData", "(Ljava/util/Map;)V", "GetSetSystemScreenData_Ljava_util_Map_Handler")]
		protected virtual unsafe void SetSystemScreenData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? data)
		{
			// Key for setSystemScreenData, signature (Ljava/util/Map;)V.
			const string __id = "setSystemScreenData.(Ljava/util/Map;)V";
			// Converts the managed dictionary into a Java map local reference owned by this
			// method.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		/// <summary>
		/// Delegate cache for the silentSetData(String, Object) callback.
		/// </summary>
		static Delegate cb_silentSetData_Ljava_lang_String_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSilentSetData_Ljava_lang_String_Ljava_lang_Object_Handler ()
		{
			if (cb_silentSetData_Ljava_lang_String_Ljava_lang_Object_ == null)
				cb_silentSetData_Ljava_lang_String_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SilentSetData_Ljava_lang_String_Ljava_lang_Object_);
			return cb_silentSetData_Ljava_lang_String_Ljava_lang_Object_;
		}

		/// <summary>
		/// Java-facing entry taking a key and a value.
		/// </summary>
		static void n_SilentSetData_Ljava_lang_String_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer)!;
			// Rewraps the value handle as a Java.Lang.Object peer without taking ownership.
			global::Java.Lang.Object value = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_value, JniHandleOwnership.DoNotTransfer)!;
			__this.SilentSetData (key, value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='silentSetData' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("silentSetData", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSilentSetData_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public virtual unsafe void SilentSetData (string? key, global::Java.Lang.Object? value)
		{
			// Key for silentSetData(String, Object). A Map-only overload with the same Java name
			// follows.
			const string __id = "silentSetData.(Ljava/lang/String;Ljava/lang/Object;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (value);
				// Void call; only the key string is released afterwards.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		/// <summary>
		/// Delegate cache for the silentSetData(Map) callback.
		/// </summary>
		static Delegate cb_silentSetData_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSilentSetData_Ljava_util_Map_Handler ()
		{
			if (cb_silentSetData_Ljava_util_Map_ == null)
				cb_silentSetData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SilentSetData_Ljava_util_Map_);
			return cb_silentSetData_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-facing entry taking a single map handle.
		/// </summary>
		static void n_SilentSetData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java map as a string-keyed dictionary.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_data, JniHandleOwnership.DoNotTransfer);
			// Calls the dictionary overload of SilentSetData, matching the Java overload that was
			// invoked.
			__this.SilentSetData (data!);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataHolder']/method[@name='silentSetData' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
		[global::Android.Runtime.Register ("silentSetData", "(Ljava/util/Map;)V", "GetSilentSetData_Ljava_util_Map_Handler")]
		public virtual unsafe void SilentSetData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? data)
		{
			// Key for silentSetData(Map), signature (Ljava/util/Map;)V.
			const string __id = "silentSetData.(Ljava/util/Map;)V";
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				// Void call with the map reference in slot 0; the finally block releases that
				// reference.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_data);
			}
		}

		/// <summary>
		/// Member table shared by all the wrappers in this class, built from the Java class name
		/// and typeof(DataHolder). It resolves and reuses the IDs named by each __id key. As a
		/// static field initializer, it runs before the first access to _members, so its place at
		/// the end of the class does not matter.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/actions/database/DataHolder", typeof (DataHolder));
	}
}
