/*
 * Wraps the Java class com/prideno/sdk/android/PushChannelConfiguration as a managed type with
 * read-only boolean checks, string and int getters, and an IsValid method that takes an Android
 * Context. Each managed member reads its value by calling the matching Java method through JNI,
 * found by name and JNI signature in the shared _members table, so nothing is cached on the
 * managed side. Calls from Java into a managed subclass go the other way: a connector hands the
 * runtime a delegate for an n_ callback, and that callback finds the managed peer and calls the
 * override.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Java.Interop;
using Android.Graphics;
using Java.Lang;

namespace Com.Prideno.Sdk.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/PushChannelConfiguration", DoNotGenerateAcw=true)]
	public class PushChannelConfiguration : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI handle of the Java class from the shared _members table. The table is
		/// resolved once per type, so every caller gets the same class reference and none of them
		/// owns or frees it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the per-type member table, so the InvokeVirtual* calls
		/// below resolve method IDs against this Java class and not against a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The Java class handle used as the threshold for virtual dispatch. When the runtime type
		/// of the instance is a managed subclass, calls are made non-virtually against this class.
		/// A base call from an override then reaches the Java implementation and does not loop back
		/// into the managed override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass. The invoke helpers compare the instance's
		/// runtime type against it to choose between a virtual and a non-virtual JNI call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance given by its JNI handle. The transfer argument tells the
		/// base class whether to take ownership of that reference (and release it later) or to
		/// leave it to the caller. The runtime uses this when a Java object of this class first
		/// reaches managed code.
		/// </summary>
		protected PushChannelConfiguration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegates for the Java-to-managed callbacks, one per overridable member, each
		/// created lazily by its Get...Handler connector. They are static, so one delegate serves
		/// every instance and every managed subclass.
		/// </summary>
		static Delegate cb_isNotificationChannelDescriptionSet;
		static Delegate cb_isNotificationChannelGroupSet;
		static Delegate cb_isNotificationChannelIdSet;
		static Delegate cb_isNotificationChannelImportanceSet;
		static Delegate cb_isNotificationChannelNameSet;
		static Delegate cb_isNotificationChannelShowBadge;
		static Delegate cb_isNotificationChannelShowBadgeSet;
		static Delegate cb_isNotificationChannelSoundSet;
		static Delegate cb_isNotificationChannelVibration;
		static Delegate cb_isNotificationChannelVibrationSet;
		static Delegate cb_isNotificationLightColorSet;
		static Delegate cb_isNotificationLockScreenVisibilitySet;
		static Delegate cb_getNotificationChannelDescription;
		static Delegate cb_getNotificationChannelGroup;
		static Delegate cb_getNotificationChannelId;
		static Delegate cb_getNotificationChannelImportance;
		static Delegate cb_getNotificationChannelLightColor;
		static Delegate cb_getNotificationChannelLockScreenVisibility;
		static Delegate cb_getNotificationChannelName;
		static Delegate cb_getNotificationChannelSound;
		static Delegate cb_isValid_Landroid_content_Context_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of IsNotificationChannelDescriptionSet. When a
		/// managed subclass overrides that property, the runtime calls this method to get the
		/// delegate it binds to the Java native method. The delegate is built on first request and
		/// reused after that.
		/// </summary>
		static Delegate GetIsNotificationChannelDescriptionSetHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the callback so that a managed exception
			// thrown by an override is handed back to Java and does not unwind through native
			// frames. The null check is not locked, so two threads racing here could each build a
			// delegate, and either result works.
			if (cb_isNotificationChannelDescriptionSet == null)
				cb_isNotificationChannelDescriptionSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelDescriptionSet);
			return cb_isNotificationChannelDescriptionSet;
		}

		/// <summary>
		/// Runs when Java calls isNotificationChannelDescriptionSet on an object whose managed type
		/// overrides the property. jnienv is the calling thread's JNI environment, and native__this
		/// is the Java object that received the call.
		/// </summary>
		static bool n_IsNotificationChannelDescriptionSet (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI reference belongs to the calling Java frame.
			// This finds the existing managed peer for that handle, or wraps it, without taking
			// over the reference.
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so the subclass override runs and its bool goes back to
			// Java as a jboolean.
			return __this.IsNotificationChannelDescriptionSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read crosses into Java and calls isNotificationChannelDescriptionSet, so the result
		/// always reflects the Java object's current state. A managed subclass can override it, and
		/// Java callers then reach the override through the connector above.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelDescriptionSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelDescriptionSet' and count(parameter)=0]"
			[Register ("isNotificationChannelDescriptionSet", "()Z", "GetIsNotificationChannelDescriptionSetHandler")]
			get {
				// The key is the Java method name and its JNI signature joined by a dot. "()Z"
				// means no arguments and a boolean result. The name and signature must both match
				// the Java method, or the lookup fails at run time.
				const string __id = "isNotificationChannelDescriptionSet.()Z";
				// The method ID is resolved on first use and cached in _members under this key.
				// Passing null as the argument pointer is correct because the Java method takes no
				// parameters.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the isNotificationChannelGroupSet callback. It works like the other
		/// connectors: a lazy build and reuse of one static delegate.
		/// </summary>
		static Delegate GetIsNotificationChannelGroupSetHandler ()
		{
			if (cb_isNotificationChannelGroupSet == null)
				cb_isNotificationChannelGroupSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelGroupSet);
			return cb_isNotificationChannelGroupSet;
		}

		/// <summary>
		/// Java-to-managed entry for isNotificationChannelGroupSet. It looks up the peer without
		/// taking ownership and returns the override's result.
		/// </summary>
		static bool n_IsNotificationChannelGroupSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelGroupSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks the Java object through JNI for isNotificationChannelGroupSet. It is separate from
		/// the NotificationChannelGroup getter: reading one does not read the other.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelGroupSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelGroupSet' and count(parameter)=0]"
			[Register ("isNotificationChannelGroupSet", "()Z", "GetIsNotificationChannelGroupSetHandler")]
			get {
				const string __id = "isNotificationChannelGroupSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Lazily creates and caches the delegate Java uses to reach an overriding
		/// IsNotificationChannelIdSet.
		/// </summary>
		static Delegate GetIsNotificationChannelIdSetHandler ()
		{
			if (cb_isNotificationChannelIdSet == null)
				cb_isNotificationChannelIdSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelIdSet);
			return cb_isNotificationChannelIdSet;
		}

		static bool n_IsNotificationChannelIdSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelIdSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean read of isNotificationChannelIdSet on the Java instance. It is a fresh JNI call
		/// on every access, so a caller that checks this and then reads NotificationChannelId makes
		/// two separate crossings.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelIdSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelIdSet' and count(parameter)=0]"
			[Register ("isNotificationChannelIdSet", "()Z", "GetIsNotificationChannelIdSetHandler")]
			get {
				const string __id = "isNotificationChannelIdSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the importance flag callback. It builds its delegate from a Func with two
		/// IntPtr arguments and a bool result, matching the "()Z" signature.
		/// </summary>
		static Delegate GetIsNotificationChannelImportanceSetHandler ()
		{
			if (cb_isNotificationChannelImportanceSet == null)
				cb_isNotificationChannelImportanceSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelImportanceSet);
			return cb_isNotificationChannelImportanceSet;
		}

		static bool n_IsNotificationChannelImportanceSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelImportanceSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java isNotificationChannelImportanceSet, separate from the int getter
		/// NotificationChannelImportance further down.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelImportanceSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelImportanceSet' and count(parameter)=0]"
			[Register ("isNotificationChannelImportanceSet", "()Z", "GetIsNotificationChannelImportanceSetHandler")]
			get {
				const string __id = "isNotificationChannelImportanceSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsNotificationChannelNameSet. The Func type must match
		/// n_IsNotificationChannelNameSet exactly, or the cast fails.
		/// </summary>
		static Delegate GetIsNotificationChannelNameSetHandler ()
		{
			if (cb_isNotificationChannelNameSet == null)
				cb_isNotificationChannelNameSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelNameSet);
			return cb_isNotificationChannelNameSet;
		}

		static bool n_IsNotificationChannelNameSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelNameSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean read of isNotificationChannelNameSet through the cached method ID. It is
		/// virtual, so a managed subclass may replace it.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelNameSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelNameSet' and count(parameter)=0]"
			[Register ("isNotificationChannelNameSet", "()Z", "GetIsNotificationChannelNameSetHandler")]
			get {
				const string __id = "isNotificationChannelNameSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsNotificationChannelShowBadge. Note that this member returns a value
		/// itself, and whether it was set is asked through IsNotificationChannelShowBadgeSet.
		/// </summary>
		static Delegate GetIsNotificationChannelShowBadgeHandler ()
		{
			if (cb_isNotificationChannelShowBadge == null)
				cb_isNotificationChannelShowBadge = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelShowBadge);
			return cb_isNotificationChannelShowBadge;
		}

		static bool n_IsNotificationChannelShowBadge (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelShowBadge;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the boolean from Java isNotificationChannelShowBadge as is. The result means
		/// nothing about whether a value was set.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelShowBadge {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelShowBadge' and count(parameter)=0]"
			[Register ("isNotificationChannelShowBadge", "()Z", "GetIsNotificationChannelShowBadgeHandler")]
			get {
				const string __id = "isNotificationChannelShowBadge.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the show-badge "set" flag callback. Like the other connectors, it caches
		/// one static delegate.
		/// </summary>
		static Delegate GetIsNotificationChannelShowBadgeSetHandler ()
		{
			if (cb_isNotificationChannelShowBadgeSet == null)
				cb_isNotificationChannelShowBadgeSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelShowBadgeSet);
			return cb_isNotificationChannelShowBadgeSet;
		}

		static bool n_IsNotificationChannelShowBadgeSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelShowBadgeSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isNotificationChannelShowBadgeSet. It pairs with
		/// IsNotificationChannelShowBadge, but each is a separate JNI call.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelShowBadgeSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelShowBadgeSet' and count(parameter)=0]"
			[Register ("isNotificationChannelShowBadgeSet", "()Z", "GetIsNotificationChannelShowBadgeSetHandler")]
			get {
				const string __id = "isNotificationChannelShowBadgeSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsNotificationChannelSoundSet, built lazily and then reused.
		/// </summary>
		static Delegate GetIsNotificationChannelSoundSetHandler ()
		{
			if (cb_isNotificationChannelSoundSet == null)
				cb_isNotificationChannelSoundSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelSoundSet);
			return cb_isNotificationChannelSoundSet;
		}

		static bool n_IsNotificationChannelSoundSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelSoundSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean read of isNotificationChannelSoundSet. The sound itself is read as a string
		/// through NotificationChannelSound.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelSoundSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelSoundSet' and count(parameter)=0]"
			[Register ("isNotificationChannelSoundSet", "()Z", "GetIsNotificationChannelSoundSetHandler")]
			get {
				const string __id = "isNotificationChannelSoundSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsNotificationChannelVibration, which returns the value. It is paired with
		/// a separate "set" flag below.
		/// </summary>
		static Delegate GetIsNotificationChannelVibrationHandler ()
		{
			if (cb_isNotificationChannelVibration == null)
				cb_isNotificationChannelVibration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelVibration);
			return cb_isNotificationChannelVibration;
		}

		static bool n_IsNotificationChannelVibration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelVibration;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns Java isNotificationChannelVibration directly. It is independent of
		/// IsNotificationChannelVibrationSet.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelVibration {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelVibration' and count(parameter)=0]"
			[Register ("isNotificationChannelVibration", "()Z", "GetIsNotificationChannelVibrationHandler")]
			get {
				const string __id = "isNotificationChannelVibration.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the vibration "set" flag callback.
		/// </summary>
		static Delegate GetIsNotificationChannelVibrationSetHandler ()
		{
			if (cb_isNotificationChannelVibrationSet == null)
				cb_isNotificationChannelVibrationSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationChannelVibrationSet);
			return cb_isNotificationChannelVibrationSet;
		}

		static bool n_IsNotificationChannelVibrationSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationChannelVibrationSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isNotificationChannelVibrationSet through a cached method ID, with no
		/// arguments.
		/// </summary>
		public virtual unsafe bool IsNotificationChannelVibrationSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationChannelVibrationSet' and count(parameter)=0]"
			[Register ("isNotificationChannelVibrationSet", "()Z", "GetIsNotificationChannelVibrationSetHandler")]
			get {
				const string __id = "isNotificationChannelVibrationSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsNotificationLightColorSet. Its Java name has no "Channel" in it, unlike
		/// most members here, and the Register string has to keep that exact spelling.
		/// </summary>
		static Delegate GetIsNotificationLightColorSetHandler ()
		{
			if (cb_isNotificationLightColorSet == null)
				cb_isNotificationLightColorSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationLightColorSet);
			return cb_isNotificationLightColorSet;
		}

		static bool n_IsNotificationLightColorSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationLightColorSet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Boolean read of isNotificationLightColorSet. The colour value comes from
		/// NotificationChannelLightColor, whose Java name does include "Channel".
		/// </summary>
		public virtual unsafe bool IsNotificationLightColorSet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationLightColorSet' and count(parameter)=0]"
			[Register ("isNotificationLightColorSet", "()Z", "GetIsNotificationLightColorSetHandler")]
			get {
				const string __id = "isNotificationLightColorSet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsNotificationLockScreenVisibilitySet, built and cached like the others.
		/// </summary>
		static Delegate GetIsNotificationLockScreenVisibilitySetHandler ()
		{
			if (cb_isNotificationLockScreenVisibilitySet == null)
				cb_isNotificationLockScreenVisibilitySet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNotificationLockScreenVisibilitySet);
			return cb_isNotificationLockScreenVisibilitySet;
		}

		static bool n_IsNotificationLockScreenVisibilitySet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNotificationLockScreenVisibilitySet;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java isNotificationLockScreenVisibilitySet. The matching int value is
		/// NotificationChannelLockScreenVisibility.
		/// </summary>
		public virtual unsafe bool IsNotificationLockScreenVisibilitySet {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isNotificationLockScreenVisibilitySet' and count(parameter)=0]"
			[Register ("isNotificationLockScreenVisibilitySet", "()Z", "GetIsNotificationLockScreenVisibilitySetHandler")]
			get {
				const string __id = "isNotificationLockScreenVisibilitySet.()Z";
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the string getter. Its delegate returns IntPtr, because a Java String
		/// comes back across JNI as an object reference.
		/// </summary>
		static Delegate GetGetNotificationChannelDescriptionHandler ()
		{
			if (cb_getNotificationChannelDescription == null)
				cb_getNotificationChannelDescription = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationChannelDescription);
			return cb_getNotificationChannelDescription;
		}

		/// <summary>
		/// Java-to-managed entry for getNotificationChannelDescription on an overriding subclass.
		/// The managed string is turned into a new Java string reference that the Java caller
		/// receives.
		/// </summary>
		static IntPtr n_GetNotificationChannelDescription (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString makes a Java String from the override's result. Ownership of that
			// new reference passes to the Java side as the return value.
			return JNIEnv.NewString (__this.NotificationChannelDescription);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getNotificationChannelDescription and turns the returned java.lang.String
		/// into a managed string on each read.
		/// </summary>
		public virtual unsafe string NotificationChannelDescription {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelDescription' and count(parameter)=0]"
			[Register ("getNotificationChannelDescription", "()Ljava/lang/String;", "GetGetNotificationChannelDescriptionHandler")]
			get {
				// In "()Ljava/lang/String;", the L...; part names the object type returned. It
				// must match the Java method's return type exactly.
				const string __id = "getNotificationChannelDescription.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef tells GetString to delete the local JNI reference once the
				// string is copied. Many reads in a loop therefore do not pile up local
				// references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the group name getter. It returns a delegate producing a Java string
		/// handle.
		/// </summary>
		static Delegate GetGetNotificationChannelGroupHandler ()
		{
			if (cb_getNotificationChannelGroup == null)
				cb_getNotificationChannelGroup = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationChannelGroup);
			return cb_getNotificationChannelGroup;
		}

		/// <summary>
		/// Calls the overriding NotificationChannelGroup and returns its value to Java as a new
		/// Java string.
		/// </summary>
		static IntPtr n_GetNotificationChannelGroup (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.NotificationChannelGroup);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getNotificationChannelGroup and converts the result to a managed string. The
		/// conversion and reference cleanup are the same as in NotificationChannelDescription.
		/// </summary>
		public virtual unsafe string NotificationChannelGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelGroup' and count(parameter)=0]"
			[Register ("getNotificationChannelGroup", "()Ljava/lang/String;", "GetGetNotificationChannelGroupHandler")]
			get {
				const string __id = "getNotificationChannelGroup.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the channel id getter callback.
		/// </summary>
		static Delegate GetGetNotificationChannelIdHandler ()
		{
			if (cb_getNotificationChannelId == null)
				cb_getNotificationChannelId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationChannelId);
			return cb_getNotificationChannelId;
		}

		/// <summary>
		/// Java-to-managed entry for getNotificationChannelId. It converts the override's string
		/// into a Java string reference.
		/// </summary>
		static IntPtr n_GetNotificationChannelId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.NotificationChannelId);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read calls Java getNotificationChannelId and copies the result into a new managed
		/// string.
		/// </summary>
		public virtual unsafe string NotificationChannelId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelId' and count(parameter)=0]"
			[Register ("getNotificationChannelId", "()Ljava/lang/String;", "GetGetNotificationChannelIdHandler")]
			get {
				const string __id = "getNotificationChannelId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for an int getter. The Func returns int because "()I" maps to a 32-bit jint.
		/// </summary>
		static Delegate GetGetNotificationChannelImportanceHandler ()
		{
			if (cb_getNotificationChannelImportance == null)
				cb_getNotificationChannelImportance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNotificationChannelImportance);
			return cb_getNotificationChannelImportance;
		}

		/// <summary>
		/// Returns the override's int to Java unchanged. No range checks or mapping are done on the
		/// way.
		/// </summary>
		static int n_GetNotificationChannelImportance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NotificationChannelImportance;
		}
#pragma warning restore 0169

		/// <summary>
		/// The raw int from Java getNotificationChannelImportance. It is not mapped to any managed
		/// enum, so callers compare it against the integer constants they expect.
		/// </summary>
		public virtual unsafe int NotificationChannelImportance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelImportance' and count(parameter)=0]"
			[Register ("getNotificationChannelImportance", "()I", "GetGetNotificationChannelImportanceHandler")]
			get {
				const string __id = "getNotificationChannelImportance.()I";
				// InvokeVirtualInt32Method matches the "I" return in the signature. Using the
				// wrong Invoke*Method variant for a signature would read the result as the wrong
				// type.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the light colour getter callback, with an int result.
		/// </summary>
		static Delegate GetGetNotificationChannelLightColorHandler ()
		{
			if (cb_getNotificationChannelLightColor == null)
				cb_getNotificationChannelLightColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNotificationChannelLightColor);
			return cb_getNotificationChannelLightColor;
		}

		/// <summary>
		/// Passes the overriding NotificationChannelLightColor value back to Java as a jint.
		/// </summary>
		static int n_GetNotificationChannelLightColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NotificationChannelLightColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java getNotificationChannelLightColor as a raw 32-bit int. Any packing of colour
		/// channels in that int is left as Java returns it.
		/// </summary>
		public virtual unsafe int NotificationChannelLightColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelLightColor' and count(parameter)=0]"
			[Register ("getNotificationChannelLightColor", "()I", "GetGetNotificationChannelLightColorHandler")]
			get {
				const string __id = "getNotificationChannelLightColor.()I";
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the lock screen visibility getter callback.
		/// </summary>
		static Delegate GetGetNotificationChannelLockScreenVisibilityHandler ()
		{
			if (cb_getNotificationChannelLockScreenVisibility == null)
				cb_getNotificationChannelLockScreenVisibility = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetNotificationChannelLockScreenVisibility);
			return cb_getNotificationChannelLockScreenVisibility;
		}

		/// <summary>
		/// Returns the override's lock screen visibility int to the Java caller unchanged.
		/// </summary>
		static int n_GetNotificationChannelLockScreenVisibility (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NotificationChannelLockScreenVisibility;
		}
#pragma warning restore 0169

		/// <summary>
		/// Raw int from Java getNotificationChannelLockScreenVisibility, read fresh on each access.
		/// </summary>
		public virtual unsafe int NotificationChannelLockScreenVisibility {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelLockScreenVisibility' and count(parameter)=0]"
			[Register ("getNotificationChannelLockScreenVisibility", "()I", "GetGetNotificationChannelLockScreenVisibilityHandler")]
			get {
				const string __id = "getNotificationChannelLockScreenVisibility.()I";
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the channel name getter callback.
		/// </summary>
		static Delegate GetGetNotificationChannelNameHandler ()
		{
			if (cb_getNotificationChannelName == null)
				cb_getNotificationChannelName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationChannelName);
			return cb_getNotificationChannelName;
		}

		/// <summary>
		/// Java-to-managed entry for getNotificationChannelName. The override's string goes back as
		/// a new Java string reference.
		/// </summary>
		static IntPtr n_GetNotificationChannelName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.NotificationChannelName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java getNotificationChannelName and copies the returned Java string into a managed
		/// string, freeing the local reference.
		/// </summary>
		public virtual unsafe string NotificationChannelName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelName' and count(parameter)=0]"
			[Register ("getNotificationChannelName", "()Ljava/lang/String;", "GetGetNotificationChannelNameHandler")]
			get {
				const string __id = "getNotificationChannelName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for the sound getter callback, with an IntPtr result for the returned Java
		/// string.
		/// </summary>
		static Delegate GetGetNotificationChannelSoundHandler ()
		{
			if (cb_getNotificationChannelSound == null)
				cb_getNotificationChannelSound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetNotificationChannelSound);
			return cb_getNotificationChannelSound;
		}

		/// <summary>
		/// Converts the overriding NotificationChannelSound value into a Java string for the
		/// caller.
		/// </summary>
		static IntPtr n_GetNotificationChannelSound (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.NotificationChannelSound);
		}
#pragma warning restore 0169

		/// <summary>
		/// The sound is exposed as a plain string from Java getNotificationChannelSound. It is not
		/// turned into a Uri or any other type here.
		/// </summary>
		public virtual unsafe string NotificationChannelSound {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='getNotificationChannelSound' and count(parameter)=0]"
			[Register ("getNotificationChannelSound", "()Ljava/lang/String;", "GetGetNotificationChannelSoundHandler")]
			get {
				const string __id = "getNotificationChannelSound.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Connector for IsValid. Its delegate takes a third IntPtr for the Context argument. The
		/// member name carries the JNI parameter type, so an overload with other parameters would
		/// get its own connector.
		/// </summary>
		static Delegate GetIsValid_Landroid_content_Context_Handler ()
		{
			if (cb_isValid_Landroid_content_Context_ == null)
				cb_isValid_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsValid_Landroid_content_Context_);
			return cb_isValid_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-to-managed entry for isValid(Context). native_context is a JNI reference to the
		/// Context argument, owned by the calling Java frame.
		/// </summary>
		static bool n_IsValid_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Com.Prideno.Sdk.Android.PushChannelConfiguration __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument without taking its reference, since the Java caller still
			// owns it. This overload of GetObject takes no jnienv, unlike the lookup of __this
			// above.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual IsValid, so a subclass override decides the result
			// returned to Java.
			bool __ret = __this.IsValid (context);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PushChannelConfiguration']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isValid", "(Landroid/content/Context;)Z", "GetIsValid_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsValid (global::Android.Content.Context context)
		{
			// "(Landroid/content/Context;)Z" means one Context parameter and a boolean result. The
			// parameter list inside the parentheses must match __args in count and order.
			const string __id = "isValid.(Landroid/content/Context;)Z";
			// Space for the single JNI argument is taken from the stack, so the call makes no heap
			// allocation. The pointer is only valid until this method returns, which is why it is
			// used at once.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context is sent as IntPtr.Zero, which Java receives as null. Otherwise the
			// handle of the wrapped Java object is passed, and its reference stays owned by that
			// object.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// Virtual or non-virtual dispatch depends on the instance's runtime type, as for the
			// properties. The result is the boolean returned by Java isValid.
			bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Holds the JNI class name and managed type that every member above uses to resolve the
		/// class and cache its method IDs. It is a static readonly field set when the type
		/// initialises, so all instances share one table and all lookups go through it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/PushChannelConfiguration", typeof (PushChannelConfiguration));
	}
}
