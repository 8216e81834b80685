/*
 * Exposes a Java configuration object and its nested Builder to C# through JNI, so managed code
 * can read settings and assemble a config, and Java code can call into managed subclasses. Each
 * Java method appears as a virtual C# property or method. That member looks the Java method up by
 * name and JNI signature in a static peer-member table and invokes it on the object's handle. For
 * calls coming from Java, each member pairs a lazily cached delegate with a static n_ callback:
 * the callback finds the managed wrapper for the incoming handle and calls the same virtual
 * member, so an override in a managed subclass is what runs. A Builder is created through its Java
 * constructor, adjusted through setters that each return a Builder, and turned into a config by
 * Build.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']"
	[global::Android.Runtime.Register ("com/webengage/sdk/android/WebEngageConfig", DoNotGenerateAcw=true)]
	public class WebEngageConfig : global::Java.Lang.Object {

		/// <summary>
		/// Holds the delegate handed to the runtime when getAccentColor is bound for a managed
		/// subclass; it is built on the first request and the same instance is returned afterwards.
		/// </summary>
		static Delegate cb_getAccentColor;
		#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the AccentColor getter names this method as its third
		/// argument; the runtime looks it up by that name when it binds the Java method to managed
		/// code.
		/// </summary>
		static Delegate GetGetAccentColorHandler ()
		{
			// The Func type fixes the native shape of the callback: the JNI environment pointer,
			// the Java object's handle, and an int result matching the "()I" signature below.
			if (cb_getAccentColor == null)
				cb_getAccentColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetAccentColor);
			return cb_getAccentColor;
		}

		/// <summary>
		/// Entry point taken when Java invokes getAccentColor on an object whose class is backed by
		/// a managed subclass; it returns whatever the managed property yields.
		/// </summary>
		static int n_GetAccentColor (IntPtr jnienv, IntPtr native__this)
		{
			// The incoming handle belongs to the caller's JNI frame, so DoNotTransfer lets the
			// lookup find or create the managed wrapper without deleting that reference.
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading the virtual property runs the subclass override. If the override calls base,
			// the base getter reaches Java non-virtually (see ThresholdType), so control does not
			// loop back into this callback.
			return __this.AccentColor;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getAccentColor' and count(parameter)=0]"
		public virtual unsafe int AccentColor {
			// Binds this getter to Java's getAccentColor with signature "()I", meaning no
			// parameters and an int result, and names the handler factory used for callbacks.
			[Register ("getAccentColor", "()I", "GetGetAccentColorHandler")]
			get {
				// The key joins the method name and the JNI signature. The peer-member table
				// resolves it to a Java method ID on first use, so a name or signature that does
				// not exist in the Java class fails at call time, not at compile time.
				const string __id = "getAccentColor.()I";
				// There are no arguments, so the argument pointer is null. The int comes back from
				// Java unchanged, and every read makes a fresh JNI call because nothing is cached
				// on the managed side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getAlternateInterfaceIdFlag, filled on the first request in the same
		/// way as the AccentColor cache.
		/// </summary>
		static Delegate cb_getAlternateInterfaceIdFlag;
		#pragma warning disable 0169
		static Delegate GetGetAlternateInterfaceIdFlagHandler ()
		{
			// Here the Func ends in bool to match the "()Z" boolean result.
			if (cb_getAlternateInterfaceIdFlag == null)
				cb_getAlternateInterfaceIdFlag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAlternateInterfaceIdFlag);
			return cb_getAlternateInterfaceIdFlag;
		}

		/// <summary>
		/// Java-to-managed path for getAlternateInterfaceIdFlag: it resolves the wrapper and
		/// returns the overridable property's value.
		/// </summary>
		static bool n_GetAlternateInterfaceIdFlag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AlternateInterfaceIdFlag;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getAlternateInterfaceIdFlag' and count(parameter)=0]"
		public virtual unsafe bool AlternateInterfaceIdFlag {
			// "()Z" marks a method with no parameters and a Java boolean result, which maps
			// directly to C# bool.
			[Register ("getAlternateInterfaceIdFlag", "()Z", "GetGetAlternateInterfaceIdFlagHandler")]
			get {
				const string __id = "getAlternateInterfaceIdFlag.()Z";
				// Boolean form of the virtual invoke. Whether the call is virtual or non-virtual
				// depends on the runtime type of this compared with the threshold type this class
				// reports.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getAutoGCMRegistrationFlag callbacks.
		/// </summary>
		static Delegate cb_getAutoGCMRegistrationFlag;
		#pragma warning disable 0169
		static Delegate GetGetAutoGCMRegistrationFlagHandler ()
		{
			if (cb_getAutoGCMRegistrationFlag == null)
				cb_getAutoGCMRegistrationFlag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetAutoGCMRegistrationFlag);
			return cb_getAutoGCMRegistrationFlag;
		}

		/// <summary>
		/// Callback for getAutoGCMRegistrationFlag. Apart from the environment and object handles
		/// it receives no arguments, matching the Java getter.
		/// </summary>
		static bool n_GetAutoGCMRegistrationFlag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AutoGCMRegistrationFlag;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getAutoGCMRegistrationFlag' and count(parameter)=0]"
		public virtual unsafe bool AutoGCMRegistrationFlag {
			// Ties the C# name AutoGCMRegistrationFlag to the Java getter
			// getAutoGCMRegistrationFlag; renaming either side breaks the lookup key below.
			[Register ("getAutoGCMRegistrationFlag", "()Z", "GetGetAutoGCMRegistrationFlagHandler")]
			get {
				const string __id = "getAutoGCMRegistrationFlag.()Z";
				// Each access reads the Java object afresh, so the result reflects the Java state
				// at the moment of the call.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getCurrentState. Its callback returns an IntPtr because the Java
		/// result is an object reference, not a primitive.
		/// </summary>
		static Delegate cb_getCurrentState;
		#pragma warning disable 0169
		static Delegate GetGetCurrentStateHandler ()
		{
			if (cb_getCurrentState == null)
				cb_getCurrentState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentState);
			return cb_getCurrentState;
		}

		/// <summary>
		/// Lets a managed subclass hand Java a Builder of its own choosing when Java asks this
		/// config for its current state.
		/// </summary>
		static IntPtr n_GetCurrentState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a new local reference to the Builder's Java object for Java
			// to receive as the return value; the managed wrapper keeps its own reference.
			return JNIEnv.ToLocalJniHandle (__this.CurrentState);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getCurrentState' and count(parameter)=0]"
		public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder CurrentState {
			// In the return signature the nested class is written with a dollar sign; it must
			// match the JNI name in the Register attribute on the Builder class below.
			[Register ("getCurrentState", "()Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetGetCurrentStateHandler")]
			get {
				const string __id = "getCurrentState.()Lcom/webengage/sdk/android/WebEngageConfig$Builder;";
				// The object invoke returns a JniObjectReference that holds a local reference to
				// the Java result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetObject take over and release that local reference. A
				// wrapper already registered for the same Java object is reused rather than
				// duplicated, and a Java null yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getDebugMode callbacks.
		/// </summary>
		static Delegate cb_getDebugMode;
		#pragma warning disable 0169
		static Delegate GetGetDebugModeHandler ()
		{
			if (cb_getDebugMode == null)
				cb_getDebugMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetDebugMode);
			return cb_getDebugMode;
		}

		/// <summary>
		/// Lets a managed subclass answer Java's getDebugMode calls.
		/// </summary>
		static bool n_GetDebugMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DebugMode;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getDebugMode' and count(parameter)=0]"
		public virtual unsafe bool DebugMode {
			[Register ("getDebugMode", "()Z", "GetGetDebugModeHandler")]
			get {
				const string __id = "getDebugMode.()Z";
				// Boolean read with no arguments. It queries the built config object, not the
				// Builder that produced it.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getDefaultPushChannelConfiguration; its callback returns an object
		/// reference.
		/// </summary>
		static Delegate cb_getDefaultPushChannelConfiguration;
		#pragma warning disable 0169
		static Delegate GetGetDefaultPushChannelConfigurationHandler ()
		{
			if (cb_getDefaultPushChannelConfiguration == null)
				cb_getDefaultPushChannelConfiguration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultPushChannelConfiguration);
			return cb_getDefaultPushChannelConfiguration;
		}

		/// <summary>
		/// Returns a push channel configuration chosen by a managed subclass to the Java caller.
		/// </summary>
		static IntPtr n_GetDefaultPushChannelConfiguration (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed object's Java peer is returned as a new local reference, and Java's
			// frame releases it.
			return JNIEnv.ToLocalJniHandle (__this.DefaultPushChannelConfiguration);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getDefaultPushChannelConfiguration' and count(parameter)=0]"
		public virtual unsafe global::Com.Prideno.Sdk.Android.PushChannelConfiguration DefaultPushChannelConfiguration {
			// The JNI signature names the Java class PushChannelConfiguration, which the C# type
			// PushChannelConfiguration binds in this namespace.
			[Register ("getDefaultPushChannelConfiguration", "()Lcom/webengage/sdk/android/PushChannelConfiguration;", "GetGetDefaultPushChannelConfigurationHandler")]
			get {
				const string __id = "getDefaultPushChannelConfiguration.()Lcom/webengage/sdk/android/PushChannelConfiguration;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The generic argument decides the wrapper type, so the Java object must be
				// compatible with PushChannelConfiguration for the wrap to succeed.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getEnvironment, whose Java result is a string.
		/// </summary>
		static Delegate cb_getEnvironment;
		#pragma warning disable 0169
		static Delegate GetGetEnvironmentHandler ()
		{
			if (cb_getEnvironment == null)
				cb_getEnvironment = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEnvironment);
			return cb_getEnvironment;
		}

		/// <summary>
		/// Callback for getEnvironment. It has to turn the managed string back into a Java string
		/// before returning.
		/// </summary>
		static IntPtr n_GetEnvironment (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the managed value and returns its local
			// reference for Java to receive.
			return JNIEnv.NewString (__this.Environment);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getEnvironment' and count(parameter)=0]"
		public virtual unsafe string Environment {
			// "Ljava/lang/String;" as the return type makes the property a C# string instead of a
			// wrapped object.
			[Register ("getEnvironment", "()Ljava/lang/String;", "GetGetEnvironmentHandler")]
			get {
				const string __id = "getEnvironment.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the Java characters into a managed string. TransferLocalRef
				// then deletes the local reference, so none leaks into the current frame.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getEventReportingStrategy.
		/// </summary>
		static Delegate cb_getEventReportingStrategy;
		#pragma warning disable 0169
		static Delegate GetGetEventReportingStrategyHandler ()
		{
			if (cb_getEventReportingStrategy == null)
				cb_getEventReportingStrategy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEventReportingStrategy);
			return cb_getEventReportingStrategy;
		}

		/// <summary>
		/// Callback for getEventReportingStrategy, which returns the subclass's ReportingStrategy
		/// to Java.
		/// </summary>
		static IntPtr n_GetEventReportingStrategy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EventReportingStrategy);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getEventReportingStrategy' and count(parameter)=0]"
		public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy EventReportingStrategy {
			// The strategy type lives in the actions/database Java package, which binds to the
			// Actions.Database namespace here.
			[Register ("getEventReportingStrategy", "()Lcom/webengage/sdk/android/actions/database/ReportingStrategy;", "GetGetEventReportingStrategyHandler")]
			get {
				const string __id = "getEventReportingStrategy.()Lcom/webengage/sdk/android/actions/database/ReportingStrategy;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The strategy is wrapped as ReportingStrategy and takes ownership of the returned
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getEveryActivityIsScreen.
		/// </summary>
		static Delegate cb_getEveryActivityIsScreen;
		#pragma warning disable 0169
		static Delegate GetGetEveryActivityIsScreenHandler ()
		{
			if (cb_getEveryActivityIsScreen == null)
				cb_getEveryActivityIsScreen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetEveryActivityIsScreen);
			return cb_getEveryActivityIsScreen;
		}

		/// <summary>
		/// Callback letting a managed subclass answer getEveryActivityIsScreen.
		/// </summary>
		static bool n_GetEveryActivityIsScreen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EveryActivityIsScreen;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getEveryActivityIsScreen' and count(parameter)=0]"
		public virtual unsafe bool EveryActivityIsScreen {
			[Register ("getEveryActivityIsScreen", "()Z", "GetGetEveryActivityIsScreenHandler")]
			get {
				const string __id = "getEveryActivityIsScreen.()Z";
				// Plain boolean read from the Java object, with no managed-side state involved.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getFilterCustomEvents.
		/// </summary>
		static Delegate cb_getFilterCustomEvents;
		#pragma warning disable 0169
		static Delegate GetGetFilterCustomEventsHandler ()
		{
			if (cb_getFilterCustomEvents == null)
				cb_getFilterCustomEvents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetFilterCustomEvents);
			return cb_getFilterCustomEvents;
		}

		/// <summary>
		/// Callback for getFilterCustomEvents; it relays the overridable property's value to Java.
		/// </summary>
		static bool n_GetFilterCustomEvents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FilterCustomEvents;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getFilterCustomEvents' and count(parameter)=0]"
		public virtual unsafe bool FilterCustomEvents {
			[Register ("getFilterCustomEvents", "()Z", "GetGetFilterCustomEventsHandler")]
			get {
				const string __id = "getFilterCustomEvents.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				// The result is returned unchanged; no defaulting happens on the managed side.
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getGcmProjectNumber, a string-returning getter.
		/// </summary>
		static Delegate cb_getGcmProjectNumber;
		#pragma warning disable 0169
		static Delegate GetGetGcmProjectNumberHandler ()
		{
			if (cb_getGcmProjectNumber == null)
				cb_getGcmProjectNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGcmProjectNumber);
			return cb_getGcmProjectNumber;
		}

		/// <summary>
		/// Returns the subclass's project number to Java as a newly created Java string.
		/// </summary>
		static IntPtr n_GetGcmProjectNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GcmProjectNumber);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getGcmProjectNumber' and count(parameter)=0]"
		public virtual unsafe string GcmProjectNumber {
			// The value is typed as a Java String even though the name says number, so no numeric
			// parsing or validation happens in this layer.
			[Register ("getGcmProjectNumber", "()Ljava/lang/String;", "GetGetGcmProjectNumberHandler")]
			get {
				const string __id = "getGcmProjectNumber.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converted to a managed string, and the local reference is released during
				// conversion.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for isAccentColorSet.
		/// </summary>
		static Delegate cb_isAccentColorSet;
		#pragma warning disable 0169
		static Delegate GetIsAccentColorSetHandler ()
		{
			if (cb_isAccentColorSet == null)
				cb_isAccentColorSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAccentColorSet);
			return cb_isAccentColorSet;
		}

		/// <summary>
		/// Callback for isAccentColorSet; Java can reach an override of this protected property
		/// through it.
		/// </summary>
		static bool n_IsAccentColorSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAccentColorSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isAccentColorSet' and count(parameter)=0]"
		protected virtual unsafe bool IsAccentColorSet {
			// A Java "is" getter becomes the property IsAccentColorSet. It is protected in C#, so
			// from managed code only subclasses can read it, while Java callers are not restricted
			// by that.
			[Register ("isAccentColorSet", "()Z", "GetIsAccentColorSetHandler")]
			get {
				const string __id = "isAccentColorSet.()Z";
				// Each read queries the Java object directly.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isAlternateInterfaceIdFlagSet.
		/// </summary>
		static Delegate cb_isAlternateInterfaceIdFlagSet;
		#pragma warning disable 0169
		static Delegate GetIsAlternateInterfaceIdFlagSetHandler ()
		{
			if (cb_isAlternateInterfaceIdFlagSet == null)
				cb_isAlternateInterfaceIdFlagSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAlternateInterfaceIdFlagSet);
			return cb_isAlternateInterfaceIdFlagSet;
		}

		/// <summary>
		/// Callback for isAlternateInterfaceIdFlagSet.
		/// </summary>
		static bool n_IsAlternateInterfaceIdFlagSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAlternateInterfaceIdFlagSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isAlternateInterfaceIdFlagSet' and count(parameter)=0]"
		protected virtual unsafe bool IsAlternateInterfaceIdFlagSet {
			// Protected boolean query; the Java name starts with "is", so the C# property keeps
			// the Is prefix.
			[Register ("isAlternateInterfaceIdFlagSet", "()Z", "GetIsAlternateInterfaceIdFlagSetHandler")]
			get {
				const string __id = "isAlternateInterfaceIdFlagSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isAutoGCMRegistrationSet.
		/// </summary>
		static Delegate cb_isAutoGCMRegistrationSet;
		#pragma warning disable 0169
		static Delegate GetIsAutoGCMRegistrationSetHandler ()
		{
			if (cb_isAutoGCMRegistrationSet == null)
				cb_isAutoGCMRegistrationSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoGCMRegistrationSet);
			return cb_isAutoGCMRegistrationSet;
		}

		/// <summary>
		/// Callback for isAutoGCMRegistrationSet.
		/// </summary>
		static bool n_IsAutoGCMRegistrationSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAutoGCMRegistrationSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isAutoGCMRegistrationSet' and count(parameter)=0]"
		protected virtual unsafe bool IsAutoGCMRegistrationSet {
			// The Java name here ends in "RegistrationSet", not "RegistrationFlagSet", so it does
			// not mirror the getter's name exactly; the key below must keep the Java spelling.
			[Register ("isAutoGCMRegistrationSet", "()Z", "GetIsAutoGCMRegistrationSetHandler")]
			get {
				const string __id = "isAutoGCMRegistrationSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isDebugModeSet.
		/// </summary>
		static Delegate cb_isDebugModeSet;
		#pragma warning disable 0169
		static Delegate GetIsDebugModeSetHandler ()
		{
			if (cb_isDebugModeSet == null)
				cb_isDebugModeSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDebugModeSet);
			return cb_isDebugModeSet;
		}

		/// <summary>
		/// Callback for isDebugModeSet.
		/// </summary>
		static bool n_IsDebugModeSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDebugModeSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isDebugModeSet' and count(parameter)=0]"
		protected virtual unsafe bool IsDebugModeSet {
			// Protected boolean query bound to Java's isDebugModeSet.
			[Register ("isDebugModeSet", "()Z", "GetIsDebugModeSetHandler")]
			get {
				const string __id = "isDebugModeSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isDefaultPushChannelConfigurationSet.
		/// </summary>
		static Delegate cb_isDefaultPushChannelConfigurationSet;
		#pragma warning disable 0169
		static Delegate GetIsDefaultPushChannelConfigurationSetHandler ()
		{
			if (cb_isDefaultPushChannelConfigurationSet == null)
				cb_isDefaultPushChannelConfigurationSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDefaultPushChannelConfigurationSet);
			return cb_isDefaultPushChannelConfigurationSet;
		}

		/// <summary>
		/// Callback for isDefaultPushChannelConfigurationSet.
		/// </summary>
		static bool n_IsDefaultPushChannelConfigurationSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDefaultPushChannelConfigurationSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isDefaultPushChannelConfigurationSet' and count(parameter)=0]"
		protected virtual unsafe bool IsDefaultPushChannelConfigurationSet {
			// Returns a boolean about the push channel configuration rather than the configuration
			// object itself, so reading it does not wrap any object.
			[Register ("isDefaultPushChannelConfigurationSet", "()Z", "GetIsDefaultPushChannelConfigurationSetHandler")]
			get {
				const string __id = "isDefaultPushChannelConfigurationSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isEnvironmentSet.
		/// </summary>
		static Delegate cb_isEnvironmentSet;
		#pragma warning disable 0169
		static Delegate GetIsEnvironmentSetHandler ()
		{
			if (cb_isEnvironmentSet == null)
				cb_isEnvironmentSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnvironmentSet);
			return cb_isEnvironmentSet;
		}

		/// <summary>
		/// Callback for isEnvironmentSet.
		/// </summary>
		static bool n_IsEnvironmentSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnvironmentSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isEnvironmentSet' and count(parameter)=0]"
		protected virtual unsafe bool IsEnvironmentSet {
			// Protected boolean query bound to Java's isEnvironmentSet.
			[Register ("isEnvironmentSet", "()Z", "GetIsEnvironmentSetHandler")]
			get {
				const string __id = "isEnvironmentSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isEveryActivityIsScreenSet.
		/// </summary>
		static Delegate cb_isEveryActivityIsScreenSet;
		#pragma warning disable 0169
		static Delegate GetIsEveryActivityIsScreenSetHandler ()
		{
			if (cb_isEveryActivityIsScreenSet == null)
				cb_isEveryActivityIsScreenSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEveryActivityIsScreenSet);
			return cb_isEveryActivityIsScreenSet;
		}

		/// <summary>
		/// Callback for isEveryActivityIsScreenSet.
		/// </summary>
		static bool n_IsEveryActivityIsScreenSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEveryActivityIsScreenSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isEveryActivityIsScreenSet' and count(parameter)=0]"
		protected virtual unsafe bool IsEveryActivityIsScreenSet {
			// The doubled "Is" comes from the Java name isEveryActivityIsScreenSet and is kept as
			// it stands.
			[Register ("isEveryActivityIsScreenSet", "()Z", "GetIsEveryActivityIsScreenSetHandler")]
			get {
				const string __id = "isEveryActivityIsScreenSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isFilterCustomEventsSet.
		/// </summary>
		static Delegate cb_isFilterCustomEventsSet;
		#pragma warning disable 0169
		static Delegate GetIsFilterCustomEventsSetHandler ()
		{
			if (cb_isFilterCustomEventsSet == null)
				cb_isFilterCustomEventsSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFilterCustomEventsSet);
			return cb_isFilterCustomEventsSet;
		}

		/// <summary>
		/// Callback for isFilterCustomEventsSet.
		/// </summary>
		static bool n_IsFilterCustomEventsSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFilterCustomEventsSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isFilterCustomEventsSet' and count(parameter)=0]"
		protected virtual unsafe bool IsFilterCustomEventsSet {
			// Protected boolean query bound to Java's isFilterCustomEventsSet.
			[Register ("isFilterCustomEventsSet", "()Z", "GetIsFilterCustomEventsSetHandler")]
			get {
				const string __id = "isFilterCustomEventsSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isGCMProjectNumberSet.
		/// </summary>
		static Delegate cb_isGCMProjectNumberSet;
		#pragma warning disable 0169
		static Delegate GetIsGCMProjectNumberSetHandler ()
		{
			if (cb_isGCMProjectNumberSet == null)
				cb_isGCMProjectNumberSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsGCMProjectNumberSet);
			return cb_isGCMProjectNumberSet;
		}

		/// <summary>
		/// Callback for isGCMProjectNumberSet.
		/// </summary>
		static bool n_IsGCMProjectNumberSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsGCMProjectNumberSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isGCMProjectNumberSet' and count(parameter)=0]"
		protected virtual unsafe bool IsGCMProjectNumberSet {
			// The casing here is "GCM", while the getter above uses "Gcm". Both follow their Java
			// method names exactly, which the JNI lookup needs.
			[Register ("isGCMProjectNumberSet", "()Z", "GetIsGCMProjectNumberSetHandler")]
			get {
				const string __id = "isGCMProjectNumberSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isLocationTrackingEnabled.
		/// </summary>
		static Delegate cb_isLocationTrackingEnabled;
		#pragma warning disable 0169
		static Delegate GetIsLocationTrackingEnabledHandler ()
		{
			if (cb_isLocationTrackingEnabled == null)
				cb_isLocationTrackingEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLocationTrackingEnabled);
			return cb_isLocationTrackingEnabled;
		}

		/// <summary>
		/// Callback for isLocationTrackingEnabled.
		/// </summary>
		static bool n_IsLocationTrackingEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLocationTrackingEnabled;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isLocationTrackingEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsLocationTrackingEnabled {
			// Unlike the neighbouring Is...Set queries, this property is public, so any caller can
			// read it.
			[Register ("isLocationTrackingEnabled", "()Z", "GetIsLocationTrackingEnabledHandler")]
			get {
				const string __id = "isLocationTrackingEnabled.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isLocationTrackingSet.
		/// </summary>
		static Delegate cb_isLocationTrackingSet;
		#pragma warning disable 0169
		static Delegate GetIsLocationTrackingSetHandler ()
		{
			if (cb_isLocationTrackingSet == null)
				cb_isLocationTrackingSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLocationTrackingSet);
			return cb_isLocationTrackingSet;
		}

		/// <summary>
		/// Callback for isLocationTrackingSet.
		/// </summary>
		static bool n_IsLocationTrackingSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLocationTrackingSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isLocationTrackingSet' and count(parameter)=0]"
		protected virtual unsafe bool IsLocationTrackingSet {
			// This is a separate Java method from isLocationTrackingEnabled above and from
			// getLocationTrackingFlag further down; each has its own lookup key.
			[Register ("isLocationTrackingSet", "()Z", "GetIsLocationTrackingSetHandler")]
			get {
				const string __id = "isLocationTrackingSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isLocationTrackingStrategySet.
		/// </summary>
		static Delegate cb_isLocationTrackingStrategySet;
		#pragma warning disable 0169
		static Delegate GetIsLocationTrackingStrategySetHandler ()
		{
			if (cb_isLocationTrackingStrategySet == null)
				cb_isLocationTrackingStrategySet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLocationTrackingStrategySet);
			return cb_isLocationTrackingStrategySet;
		}

		/// <summary>
		/// Callback for isLocationTrackingStrategySet.
		/// </summary>
		static bool n_IsLocationTrackingStrategySet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLocationTrackingStrategySet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isLocationTrackingStrategySet' and count(parameter)=0]"
		protected virtual unsafe bool IsLocationTrackingStrategySet {
			// Protected boolean query; it returns a flag and never wraps the strategy object.
			[Register ("isLocationTrackingStrategySet", "()Z", "GetIsLocationTrackingStrategySetHandler")]
			get {
				const string __id = "isLocationTrackingStrategySet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isPushLargeIconSet.
		/// </summary>
		static Delegate cb_isPushLargeIconSet;
		#pragma warning disable 0169
		static Delegate GetIsPushLargeIconSetHandler ()
		{
			if (cb_isPushLargeIconSet == null)
				cb_isPushLargeIconSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPushLargeIconSet);
			return cb_isPushLargeIconSet;
		}

		/// <summary>
		/// Callback for isPushLargeIconSet.
		/// </summary>
		static bool n_IsPushLargeIconSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPushLargeIconSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isPushLargeIconSet' and count(parameter)=0]"
		protected virtual unsafe bool IsPushLargeIconSet {
			// Protected boolean query bound to Java's isPushLargeIconSet.
			[Register ("isPushLargeIconSet", "()Z", "GetIsPushLargeIconSetHandler")]
			get {
				const string __id = "isPushLargeIconSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isPushSmallIconSet.
		/// </summary>
		static Delegate cb_isPushSmallIconSet;
		#pragma warning disable 0169
		static Delegate GetIsPushSmallIconSetHandler ()
		{
			if (cb_isPushSmallIconSet == null)
				cb_isPushSmallIconSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPushSmallIconSet);
			return cb_isPushSmallIconSet;
		}

		/// <summary>
		/// Callback for isPushSmallIconSet.
		/// </summary>
		static bool n_IsPushSmallIconSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPushSmallIconSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isPushSmallIconSet' and count(parameter)=0]"
		protected virtual unsafe bool IsPushSmallIconSet {
			// Protected boolean query bound to Java's isPushSmallIconSet.
			[Register ("isPushSmallIconSet", "()Z", "GetIsPushSmallIconSetHandler")]
			get {
				const string __id = "isPushSmallIconSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isReportingStrategySet.
		/// </summary>
		static Delegate cb_isReportingStrategySet;
		#pragma warning disable 0169
		static Delegate GetIsReportingStrategySetHandler ()
		{
			if (cb_isReportingStrategySet == null)
				cb_isReportingStrategySet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsReportingStrategySet);
			return cb_isReportingStrategySet;
		}

		/// <summary>
		/// Callback for isReportingStrategySet.
		/// </summary>
		static bool n_IsReportingStrategySet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsReportingStrategySet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isReportingStrategySet' and count(parameter)=0]"
		protected virtual unsafe bool IsReportingStrategySet {
			// The Java name omits the "Event" that appears in getEventReportingStrategy, so search
			// for both names when tracing this setting.
			[Register ("isReportingStrategySet", "()Z", "GetIsReportingStrategySetHandler")]
			get {
				const string __id = "isReportingStrategySet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isWebEngageKeySet.
		/// </summary>
		static Delegate cb_isWebEngageKeySet;
		#pragma warning disable 0169
		static Delegate GetIsWebEngageKeySetHandler ()
		{
			if (cb_isWebEngageKeySet == null)
				cb_isWebEngageKeySet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWebEngageKeySet);
			return cb_isWebEngageKeySet;
		}

		/// <summary>
		/// Callback for isWebEngageKeySet.
		/// </summary>
		static bool n_IsWebEngageKeySet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWebEngageKeySet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isWebEngageKeySet' and count(parameter)=0]"
		protected virtual unsafe bool IsWebEngageKeySet {
			// Protected boolean query bound to Java's isWebEngageKeySet.
			[Register ("isWebEngageKeySet", "()Z", "GetIsWebEngageKeySetHandler")]
			get {
				const string __id = "isWebEngageKeySet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for isWebEngageVersionSet.
		/// </summary>
		static Delegate cb_isWebEngageVersionSet;
		#pragma warning disable 0169
		static Delegate GetIsWebEngageVersionSetHandler ()
		{
			if (cb_isWebEngageVersionSet == null)
				cb_isWebEngageVersionSet = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWebEngageVersionSet);
			return cb_isWebEngageVersionSet;
		}

		/// <summary>
		/// Callback for isWebEngageVersionSet.
		/// </summary>
		static bool n_IsWebEngageVersionSet (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWebEngageVersionSet;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isWebEngageVersionSet' and count(parameter)=0]"
		protected virtual unsafe bool IsWebEngageVersionSet {
			// Protected boolean query bound to Java's isWebEngageVersionSet.
			[Register ("isWebEngageVersionSet", "()Z", "GetIsWebEngageVersionSetHandler")]
			get {
				const string __id = "isWebEngageVersionSet.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getLocationTrackingFlag.
		/// </summary>
		static Delegate cb_getLocationTrackingFlag;
		#pragma warning disable 0169
		static Delegate GetGetLocationTrackingFlagHandler ()
		{
			if (cb_getLocationTrackingFlag == null)
				cb_getLocationTrackingFlag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetLocationTrackingFlag);
			return cb_getLocationTrackingFlag;
		}

		/// <summary>
		/// Callback for getLocationTrackingFlag.
		/// </summary>
		static bool n_GetLocationTrackingFlag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LocationTrackingFlag;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getLocationTrackingFlag' and count(parameter)=0]"
		public virtual unsafe bool LocationTrackingFlag {
			// A Java getter named get...Flag becomes a C# property without the Get prefix, unlike
			// the is... methods above.
			[Register ("getLocationTrackingFlag", "()Z", "GetGetLocationTrackingFlagHandler")]
			get {
				const string __id = "getLocationTrackingFlag.()Z";
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getLocationTrackingStrategy; its callback returns an object
		/// reference.
		/// </summary>
		static Delegate cb_getLocationTrackingStrategy;
		#pragma warning disable 0169
		static Delegate GetGetLocationTrackingStrategyHandler ()
		{
			if (cb_getLocationTrackingStrategy == null)
				cb_getLocationTrackingStrategy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocationTrackingStrategy);
			return cb_getLocationTrackingStrategy;
		}

		/// <summary>
		/// Callback that returns the subclass's strategy object to Java.
		/// </summary>
		static IntPtr n_GetLocationTrackingStrategy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The strategy's Java peer goes back as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.LocationTrackingStrategy);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getLocationTrackingStrategy' and count(parameter)=0]"
		public virtual unsafe global::Com.Prideno.Sdk.Android.LocationTrackingStrategy LocationTrackingStrategy {
			[Register ("getLocationTrackingStrategy", "()Lcom/webengage/sdk/android/LocationTrackingStrategy;", "GetGetLocationTrackingStrategyHandler")]
			get {
				const string __id = "getLocationTrackingStrategy.()Lcom/webengage/sdk/android/LocationTrackingStrategy;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The result is wrapped as LocationTrackingStrategy, with ownership of the local
				// reference moved to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.LocationTrackingStrategy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getPushLargeIcon, an int getter.
		/// </summary>
		static Delegate cb_getPushLargeIcon;
		#pragma warning disable 0169
		static Delegate GetGetPushLargeIconHandler ()
		{
			if (cb_getPushLargeIcon == null)
				cb_getPushLargeIcon = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPushLargeIcon);
			return cb_getPushLargeIcon;
		}

		/// <summary>
		/// Callback for getPushLargeIcon; it returns the int from the managed property as it is.
		/// </summary>
		static int n_GetPushLargeIcon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PushLargeIcon;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getPushLargeIcon' and count(parameter)=0]"
		public virtual unsafe int PushLargeIcon {
			// "()I" gives an int result; this layer does not interpret the number.
			[Register ("getPushLargeIcon", "()I", "GetGetPushLargeIconHandler")]
			get {
				const string __id = "getPushLargeIcon.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getPushSmallIcon.
		/// </summary>
		static Delegate cb_getPushSmallIcon;
		#pragma warning disable 0169
		static Delegate GetGetPushSmallIconHandler ()
		{
			if (cb_getPushSmallIcon == null)
				cb_getPushSmallIcon = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPushSmallIcon);
			return cb_getPushSmallIcon;
		}

		/// <summary>
		/// Callback for getPushSmallIcon.
		/// </summary>
		static int n_GetPushSmallIcon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PushSmallIcon;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getPushSmallIcon' and count(parameter)=0]"
		public virtual unsafe int PushSmallIcon {
			[Register ("getPushSmallIcon", "()I", "GetGetPushSmallIconHandler")]
			get {
				const string __id = "getPushSmallIcon.()I";
				// Int read straight from Java, with the same marshaling as PushLargeIcon.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Delegate cache for getWebEngageKey, a string getter.
		/// </summary>
		static Delegate cb_getWebEngageKey;
		#pragma warning disable 0169
		static Delegate GetGetWebEngageKeyHandler ()
		{
			if (cb_getWebEngageKey == null)
				cb_getWebEngageKey = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWebEngageKey);
			return cb_getWebEngageKey;
		}

		/// <summary>
		/// Callback for getWebEngageKey.
		/// </summary>
		static IntPtr n_GetWebEngageKey (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The key string is copied into a new Java string before it is returned to the caller.
			return JNIEnv.NewString (__this.WebEngageKey);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getWebEngageKey' and count(parameter)=0]"
		public virtual unsafe string WebEngageKey {
			[Register ("getWebEngageKey", "()Ljava/lang/String;", "GetGetWebEngageKeyHandler")]
			get {
				const string __id = "getWebEngageKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// A fresh managed string is produced on every read.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for getWebEngageVersion.
		/// </summary>
		static Delegate cb_getWebEngageVersion;
		#pragma warning disable 0169
		static Delegate GetGetWebEngageVersionHandler ()
		{
			if (cb_getWebEngageVersion == null)
				cb_getWebEngageVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWebEngageVersion);
			return cb_getWebEngageVersion;
		}

		/// <summary>
		/// Callback for getWebEngageVersion.
		/// </summary>
		static IntPtr n_GetWebEngageVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.WebEngageVersion);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='getWebEngageVersion' and count(parameter)=0]"
		public virtual unsafe string WebEngageVersion {
			[Register ("getWebEngageVersion", "()Ljava/lang/String;", "GetGetWebEngageVersionHandler")]
			get {
				const string __id = "getWebEngageVersion.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Same string marshaling as WebEngageKey: copy, then release the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for isValid. It is the only callback on the config that carries an
		/// argument.
		/// </summary>
		static Delegate cb_isValid_Landroid_content_Context_;
		#pragma warning disable 0169
		static Delegate GetIsValid_Landroid_content_Context_Handler ()
		{
			if (cb_isValid_Landroid_content_Context_ == null)
				cb_isValid_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsValid_Landroid_content_Context_);
			return cb_isValid_Landroid_content_Context_;
		}

		/// <summary>
		/// Receives the object handle and the Context handle, both owned by the Java caller.
		/// </summary>
		static bool n_IsValid_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
		{
			global::Com.Prideno.Sdk.Android.WebEngageConfig __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Context is wrapped with DoNotTransfer because its reference belongs to the
			// caller's frame; a null handle gives a null context.
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual method, so a subclass's validation is what Java gets back.
			bool __ret = __this.IsValid (context);
			return __ret;
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("isValid", "(Landroid/content/Context;)Z", "GetIsValid_Landroid_content_Context_Handler")]
		public virtual unsafe bool IsValid (global::Android.Content.Context context)
		{
			// "(Landroid/content/Context;)Z" takes a Context and returns a boolean.
			const string __id = "isValid.(Landroid/content/Context;)Z";

			// One argument slot on the stack. It lives only for this call, so the pointer must not
			// be kept after the method returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null context becomes IntPtr.Zero, which Java sees as null. The cast to
			// Java.Lang.Object reaches the Handle of the Context wrapper.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// The context handle is only borrowed for the call; ownership stays with the wrapper.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Shared lookup table for this Java class. It pairs the JNI class name with the managed
		/// type and caches method IDs for every __id used above.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/webengage/sdk/android/WebEngageConfig", typeof (global::Com.Prideno.Sdk.Android.WebEngageConfig));

		/// <summary>
		/// Raw JNI class handle, taken from the peer table and not newly created on each read.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the runtime at this class's member table, so calls made through this wrapper
		/// resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class used as the threshold: non-virtual calls from a managed subclass into the
		/// base Java implementation are aimed at this class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// When the wrapper's runtime type is exactly this type, invokes are virtual. For a managed
		/// subclass they are non-virtual, which stops base calls from recursing back into
		/// overrides.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java object, as GetObject does for results; the
		/// transfer flag decides whether the reference passed in is taken over.
		/// </summary>
		protected WebEngageConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']"
		[global::Android.Runtime.Register ("com/webengage/sdk/android/WebEngageConfig$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {


			/// <summary>
			/// Delegate cache for Builder.build. Builder is a separate Java class with its own
			/// callbacks.
			/// </summary>
			static Delegate cb_build;
			#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Callback that lets a managed Builder subclass produce the config that Java receives.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The config's Java peer is returned as a new local reference.
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/webengage/sdk/android/WebEngageConfig;", "GetBuildHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig Build ()
			{
				// "()L...WebEngageConfig;" takes no arguments and returns the outer config class.
				const string __id = "build.()Lcom/webengage/sdk/android/WebEngageConfig;";
				// Invoked through the Builder's own member table, not the outer class's, because
				// the method belongs to the nested Java class.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The result is wrapped as WebEngageConfig; a Java null comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setAlternateInterfaceIdFlag, the first of the Builder setters
			/// that take one argument and return a Builder.
			/// </summary>
			static Delegate cb_setAlternateInterfaceIdFlag_Z;
			#pragma warning disable 0169
			static Delegate GetSetAlternateInterfaceIdFlag_ZHandler ()
			{
				if (cb_setAlternateInterfaceIdFlag_Z == null)
					cb_setAlternateInterfaceIdFlag_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetAlternateInterfaceIdFlag_Z);
				return cb_setAlternateInterfaceIdFlag_Z;
			}

			/// <summary>
			/// Receives the flag as a primitive bool, so no unwrapping is needed.
			/// </summary>
			static IntPtr n_SetAlternateInterfaceIdFlag_Z (IntPtr jnienv, IntPtr native__this, bool alternateInterfaceIdFlag)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calls the overridable setter and passes its Builder result back to Java as a
				// local reference.
				return JNIEnv.ToLocalJniHandle (__this.SetAlternateInterfaceIdFlag (alternateInterfaceIdFlag));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setAlternateInterfaceIdFlag' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAlternateInterfaceIdFlag", "(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetAlternateInterfaceIdFlag_ZHandler")]
			protected virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetAlternateInterfaceIdFlag (bool alternateInterfaceIdFlag)
			{
				// "(Z)" takes a boolean; the return type is the Builder, so calls can be chained.
				const string __id = "setAlternateInterfaceIdFlag.(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				// A single stack slot holds the one argument for the duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bool argument is stored by value; no reference is created or released.
				__args [0] = new JniArgumentValue (alternateInterfaceIdFlag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The Builder returned by Java is wrapped, and an existing wrapper is reused when
				// Java returns the same object.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setAutoGCMRegistrationFlag.
			/// </summary>
			static Delegate cb_setAutoGCMRegistrationFlag_Z;
			#pragma warning disable 0169
			static Delegate GetSetAutoGCMRegistrationFlag_ZHandler ()
			{
				if (cb_setAutoGCMRegistrationFlag_Z == null)
					cb_setAutoGCMRegistrationFlag_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetAutoGCMRegistrationFlag_Z);
				return cb_setAutoGCMRegistrationFlag_Z;
			}

			/// <summary>
			/// Callback for setAutoGCMRegistrationFlag, with the flag passed as a plain bool.
			/// </summary>
			static IntPtr n_SetAutoGCMRegistrationFlag_Z (IntPtr jnienv, IntPtr native__this, bool state)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetAutoGCMRegistrationFlag (state));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setAutoGCMRegistrationFlag' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAutoGCMRegistrationFlag", "(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetAutoGCMRegistrationFlag_ZHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetAutoGCMRegistrationFlag (bool state)
			{
				// The parameter is named state here, but the JNI signature "(Z)" is all the lookup
				// uses.
				const string __id = "setAutoGCMRegistrationFlag.(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (state);
				// Object invoke because the setter returns a Builder, not void.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setDebugMode.
			/// </summary>
			static Delegate cb_setDebugMode_Z;
			#pragma warning disable 0169
			static Delegate GetSetDebugMode_ZHandler ()
			{
				if (cb_setDebugMode_Z == null)
					cb_setDebugMode_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetDebugMode_Z);
				return cb_setDebugMode_Z;
			}

			/// <summary>
			/// Callback for setDebugMode.
			/// </summary>
			static IntPtr n_SetDebugMode_Z (IntPtr jnienv, IntPtr native__this, bool debugMode)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetDebugMode (debugMode));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setDebugMode' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setDebugMode", "(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetDebugMode_ZHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetDebugMode (bool debugMode)
			{
				const string __id = "setDebugMode.(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The debug flag is passed by value in the one argument slot.
				__args [0] = new JniArgumentValue (debugMode);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setDefaultPushChannelConfiguration, a setter that takes an
			/// object.
			/// </summary>
			static Delegate cb_setDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_;
			#pragma warning disable 0169
			static Delegate GetSetDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_Handler ()
			{
				if (cb_setDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_ == null)
					cb_setDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_);
				return cb_setDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_;
			}

			/// <summary>
			/// Receives the configuration as a handle owned by the Java caller.
			/// </summary>
			static IntPtr n_SetDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pushChannelConfiguration)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wrapped with DoNotTransfer so the caller's reference stays valid after this
				// returns.
				global::Com.Prideno.Sdk.Android.PushChannelConfiguration pushChannelConfiguration = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PushChannelConfiguration> (native_pushChannelConfiguration, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetDefaultPushChannelConfiguration (pushChannelConfiguration));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setDefaultPushChannelConfiguration' and count(parameter)=1 and parameter[1][@type='com.webengage.sdk.android.PushChannelConfiguration']]"
			[Register ("setDefaultPushChannelConfiguration", "(Lcom/webengage/sdk/android/PushChannelConfiguration;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetDefaultPushChannelConfiguration_Lcom_webengage_sdk_android_PushChannelConfiguration_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetDefaultPushChannelConfiguration (global::Com.Prideno.Sdk.Android.PushChannelConfiguration pushChannelConfiguration)
			{
				const string __id = "setDefaultPushChannelConfiguration.(Lcom/webengage/sdk/android/PushChannelConfiguration;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null configuration is sent to Java as null. Its Handle is read directly,
				// because the parameter type already exposes one.
				__args [0] = new JniArgumentValue ((pushChannelConfiguration == null) ? IntPtr.Zero : pushChannelConfiguration.Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned Builder takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setEnvironment, a setter that takes a string.
			/// </summary>
			static Delegate cb_setEnvironment_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetEnvironment_Ljava_lang_String_Handler ()
			{
				if (cb_setEnvironment_Ljava_lang_String_ == null)
					cb_setEnvironment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEnvironment_Ljava_lang_String_);
				return cb_setEnvironment_Ljava_lang_String_;
			}

			/// <summary>
			/// Receives the environment as a Java string handle.
			/// </summary>
			static IntPtr n_SetEnvironment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_environment)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetString copies the text; DoNotTransfer leaves the caller's reference alone.
				string environment = JNIEnv.GetString (native_environment, JniHandleOwnership.DoNotTransfer);
				// The protected setter is still reachable from Java through this callback.
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEnvironment (environment));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setEnvironment' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setEnvironment", "(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetEnvironment_Ljava_lang_String_Handler")]
			protected virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetEnvironment (string environment)
			{
				// "(Ljava/lang/String;)" takes one Java string.
				const string __id = "setEnvironment.(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";
				// A new local reference to a Java copy of the string is created here and must be
				// released below.
				IntPtr native_environment = JNIEnv.NewString (environment);
				// The try ensures the string reference is released even if the Java call throws.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The JNI reference is passed as the argument, not the managed string.
					__args [0] = new JniArgumentValue (native_environment);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the temporary string reference; the Builder result has already been
					// wrapped by this point.
					JNIEnv.DeleteLocalRef (native_environment);
				}
			}

			/// <summary>
			/// Delegate cache for setEventReportingStrategy.
			/// </summary>
			static Delegate cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_;
			#pragma warning disable 0169
			static Delegate GetSetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_Handler ()
			{
				if (cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_ == null)
					cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_);
				return cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_;
			}

			/// <summary>
			/// Receives the strategy handle from Java.
			/// </summary>
			static IntPtr n_SetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reportingStrategy)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wrapped as ReportingStrategy without taking over the caller's reference.
				global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy reportingStrategy = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (native_reportingStrategy, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEventReportingStrategy (reportingStrategy));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setEventReportingStrategy' and count(parameter)=1 and parameter[1][@type='com.webengage.sdk.android.actions.database.ReportingStrategy']]"
			[Register ("setEventReportingStrategy", "(Lcom/webengage/sdk/android/actions/database/ReportingStrategy;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetEventReportingStrategy (global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy reportingStrategy)
			{
				const string __id = "setEventReportingStrategy.(Lcom/webengage/sdk/android/actions/database/ReportingStrategy;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a Java null. The cast through Java.Lang.Object is how the Handle is
				// reached for this parameter type.
				__args [0] = new JniArgumentValue ((reportingStrategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reportingStrategy).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setEveryActivityIsScreen.
			/// </summary>
			static Delegate cb_setEveryActivityIsScreen_Z;
			#pragma warning disable 0169
			static Delegate GetSetEveryActivityIsScreen_ZHandler ()
			{
				if (cb_setEveryActivityIsScreen_Z == null)
					cb_setEveryActivityIsScreen_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetEveryActivityIsScreen_Z);
				return cb_setEveryActivityIsScreen_Z;
			}

			/// <summary>
			/// Callback for setEveryActivityIsScreen.
			/// </summary>
			static IntPtr n_SetEveryActivityIsScreen_Z (IntPtr jnienv, IntPtr native__this, bool everyActivityIsScreen)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetEveryActivityIsScreen (everyActivityIsScreen));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setEveryActivityIsScreen' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEveryActivityIsScreen", "(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetEveryActivityIsScreen_ZHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetEveryActivityIsScreen (bool everyActivityIsScreen)
			{
				const string __id = "setEveryActivityIsScreen.(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Boolean argument stored by value.
				__args [0] = new JniArgumentValue (everyActivityIsScreen);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setFilterCustomEvents.
			/// </summary>
			static Delegate cb_setFilterCustomEvents_Z;
			#pragma warning disable 0169
			static Delegate GetSetFilterCustomEvents_ZHandler ()
			{
				if (cb_setFilterCustomEvents_Z == null)
					cb_setFilterCustomEvents_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFilterCustomEvents_Z);
				return cb_setFilterCustomEvents_Z;
			}

			/// <summary>
			/// Callback for setFilterCustomEvents; it reaches the protected setter from Java.
			/// </summary>
			static IntPtr n_SetFilterCustomEvents_Z (IntPtr jnienv, IntPtr native__this, bool filterCustomEvents)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetFilterCustomEvents (filterCustomEvents));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setFilterCustomEvents' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setFilterCustomEvents", "(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetFilterCustomEvents_ZHandler")]
			protected virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetFilterCustomEvents (bool filterCustomEvents)
			{
				// This setter is protected in C#, so outside code cannot chain it directly.
				const string __id = "setFilterCustomEvents.(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (filterCustomEvents);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setGCMProjectNumber.
			/// </summary>
			static Delegate cb_setGCMProjectNumber_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetGCMProjectNumber_Ljava_lang_String_Handler ()
			{
				if (cb_setGCMProjectNumber_Ljava_lang_String_ == null)
					cb_setGCMProjectNumber_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetGCMProjectNumber_Ljava_lang_String_);
				return cb_setGCMProjectNumber_Ljava_lang_String_;
			}

			/// <summary>
			/// Receives the project number as a Java string handle.
			/// </summary>
			static IntPtr n_SetGCMProjectNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_projectNumber)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The text is copied without releasing the caller's reference.
				string projectNumber = JNIEnv.GetString (native_projectNumber, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetGCMProjectNumber (projectNumber));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setGCMProjectNumber' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setGCMProjectNumber", "(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetGCMProjectNumber_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetGCMProjectNumber (string projectNumber)
			{
				const string __id = "setGCMProjectNumber.(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";
				// Temporary Java string made from the managed value; it is released in the finally
				// below.
				IntPtr native_projectNumber = JNIEnv.NewString (projectNumber);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_projectNumber);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs on success and on exception alike, so the local reference table does
					// not grow on repeated calls.
					JNIEnv.DeleteLocalRef (native_projectNumber);
				}
			}

			/// <summary>
			/// Delegate cache for setLocationTracking.
			/// </summary>
			static Delegate cb_setLocationTracking_Z;
			#pragma warning disable 0169
			static Delegate GetSetLocationTracking_ZHandler ()
			{
				if (cb_setLocationTracking_Z == null)
					cb_setLocationTracking_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetLocationTracking_Z);
				return cb_setLocationTracking_Z;
			}

			/// <summary>
			/// Callback for setLocationTracking.
			/// </summary>
			static IntPtr n_SetLocationTracking_Z (IntPtr jnienv, IntPtr native__this, bool state)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetLocationTracking (state));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setLocationTracking' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setLocationTracking", "(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetLocationTracking_ZHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetLocationTracking (bool state)
			{
				const string __id = "setLocationTracking.(Z)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The state flag is passed by value.
				__args [0] = new JniArgumentValue (state);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setLocationTrackingStrategy.
			/// </summary>
			static Delegate cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_;
			#pragma warning disable 0169
			static Delegate GetSetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_Handler ()
			{
				if (cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_ == null)
					cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_);
				return cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_;
			}

			/// <summary>
			/// Receives the strategy handle from Java.
			/// </summary>
			static IntPtr n_SetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_strategy)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wrapped as LocationTrackingStrategy, leaving ownership with the caller.
				global::Com.Prideno.Sdk.Android.LocationTrackingStrategy strategy = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.LocationTrackingStrategy> (native_strategy, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetLocationTrackingStrategy (strategy));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setLocationTrackingStrategy' and count(parameter)=1 and parameter[1][@type='com.webengage.sdk.android.LocationTrackingStrategy']]"
			[Register ("setLocationTrackingStrategy", "(Lcom/webengage/sdk/android/LocationTrackingStrategy;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetLocationTrackingStrategy (global::Com.Prideno.Sdk.Android.LocationTrackingStrategy strategy)
			{
				const string __id = "setLocationTrackingStrategy.(Lcom/webengage/sdk/android/LocationTrackingStrategy;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null maps to a Java null; otherwise the wrapper's handle is passed and stays
				// owned by the wrapper.
				__args [0] = new JniArgumentValue ((strategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) strategy).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setPushAccentColor.
			/// </summary>
			static Delegate cb_setPushAccentColor_I;
			#pragma warning disable 0169
			static Delegate GetSetPushAccentColor_IHandler ()
			{
				if (cb_setPushAccentColor_I == null)
					cb_setPushAccentColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetPushAccentColor_I);
				return cb_setPushAccentColor_I;
			}

			/// <summary>
			/// Receives the colour as a primitive int.
			/// </summary>
			static IntPtr n_SetPushAccentColor_I (IntPtr jnienv, IntPtr native__this, int accentColor)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetPushAccentColor (accentColor));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setPushAccentColor' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPushAccentColor", "(I)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetPushAccentColor_IHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetPushAccentColor (int accentColor)
			{
				// The Java setter is named setPushAccentColor, while the config getter is
				// getAccentColor; each uses its own Java name.
				const string __id = "setPushAccentColor.(I)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int argument is stored by value.
				__args [0] = new JniArgumentValue (accentColor);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setPushLargeIcon.
			/// </summary>
			static Delegate cb_setPushLargeIcon_I;
			#pragma warning disable 0169
			static Delegate GetSetPushLargeIcon_IHandler ()
			{
				if (cb_setPushLargeIcon_I == null)
					cb_setPushLargeIcon_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetPushLargeIcon_I);
				return cb_setPushLargeIcon_I;
			}

			/// <summary>
			/// Callback for setPushLargeIcon.
			/// </summary>
			static IntPtr n_SetPushLargeIcon_I (IntPtr jnienv, IntPtr native__this, int pushLargeIcon)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetPushLargeIcon (pushLargeIcon));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setPushLargeIcon' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPushLargeIcon", "(I)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetPushLargeIcon_IHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetPushLargeIcon (int pushLargeIcon)
			{
				const string __id = "setPushLargeIcon.(I)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The icon int is passed as it is, with no validation in this layer.
				__args [0] = new JniArgumentValue (pushLargeIcon);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setPushSmallIcon.
			/// </summary>
			static Delegate cb_setPushSmallIcon_I;
			#pragma warning disable 0169
			static Delegate GetSetPushSmallIcon_IHandler ()
			{
				if (cb_setPushSmallIcon_I == null)
					cb_setPushSmallIcon_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetPushSmallIcon_I);
				return cb_setPushSmallIcon_I;
			}

			/// <summary>
			/// Callback for setPushSmallIcon.
			/// </summary>
			static IntPtr n_SetPushSmallIcon_I (IntPtr jnienv, IntPtr native__this, int pushSmallIcon)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetPushSmallIcon (pushSmallIcon));
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setPushSmallIcon' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setPushSmallIcon", "(I)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetPushSmallIcon_IHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetPushSmallIcon (int pushSmallIcon)
			{
				const string __id = "setPushSmallIcon.(I)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The icon int is passed as it is.
				__args [0] = new JniArgumentValue (pushSmallIcon);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate cache for setWebEngageKey.
			/// </summary>
			static Delegate cb_setWebEngageKey_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetWebEngageKey_Ljava_lang_String_Handler ()
			{
				if (cb_setWebEngageKey_Ljava_lang_String_ == null)
					cb_setWebEngageKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetWebEngageKey_Ljava_lang_String_);
				return cb_setWebEngageKey_Ljava_lang_String_;
			}

			/// <summary>
			/// Receives the key as a Java string handle.
			/// </summary>
			static IntPtr n_SetWebEngageKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The text is copied without taking the caller's reference.
				string key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetWebEngageKey (key));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setWebEngageKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setWebEngageKey", "(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetWebEngageKey_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetWebEngageKey (string key)
			{
				const string __id = "setWebEngageKey.(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";
				// Temporary Java string for the key; it is released in the finally below.
				IntPtr native_key = JNIEnv.NewString (key);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_key);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary key reference whether or not the call succeeded.
					JNIEnv.DeleteLocalRef (native_key);
				}
			}

			/// <summary>
			/// Delegate cache for setWebEngageVersion.
			/// </summary>
			static Delegate cb_setWebEngageVersion_Ljava_lang_String_;
			#pragma warning disable 0169
			static Delegate GetSetWebEngageVersion_Ljava_lang_String_Handler ()
			{
				if (cb_setWebEngageVersion_Ljava_lang_String_ == null)
					cb_setWebEngageVersion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetWebEngageVersion_Ljava_lang_String_);
				return cb_setWebEngageVersion_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setWebEngageVersion; it reaches the protected setter from Java.
			/// </summary>
			static IntPtr n_SetWebEngageVersion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_version)
			{
				global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The version string is copied without releasing the caller's reference.
				string version = JNIEnv.GetString (native_version, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetWebEngageVersion (version));
				return __ret;
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/method[@name='setWebEngageVersion' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setWebEngageVersion", "(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;", "GetSetWebEngageVersion_Ljava_lang_String_Handler")]
			protected virtual unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder SetWebEngageVersion (string version)
			{
				const string __id = "setWebEngageVersion.(Ljava/lang/String;)Lcom/webengage/sdk/android/WebEngageConfig$Builder;";
				// Temporary Java string for the version.
				IntPtr native_version = JNIEnv.NewString (version);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_version);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary version reference whether or not the call succeeded.
					JNIEnv.DeleteLocalRef (native_version);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/constructor[@name='WebEngageConfig.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call starts with no handle. If one is already attached, the Java object
				// exists and a second one is not created.
				if (Handle != IntPtr.Zero)
					return;

				// "()V" selects the Java constructor that takes no arguments.
				const string __id = "()V";
				// GetType passes the runtime type, so a managed subclass gets its own Java
				// counterpart class instead of the plain Builder.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The handle must be attached before FinishCreateInstance, so the Java constructor
				// can find this wrapper if it calls back into managed code.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the already allocated object.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='WebEngageConfig.Builder']/constructor[@name='WebEngageConfig.Builder' and count(parameter)=1 and parameter[1][@type='com.webengage.sdk.android.ConfigPreferenceManager']]"
			[Register (".ctor", "(Lcom/webengage/sdk/android/ConfigPreferenceManager;)V", "")]
			protected unsafe Builder (global::Com.Prideno.Sdk.Android.ConfigPreferenceManager configPreferenceManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the parameterless constructor: an attached handle means
				// construction is skipped.
				if (Handle != IntPtr.Zero)
					return;

				// Selects the Java constructor that takes a ConfigPreferenceManager.
				const string __id = "(Lcom/webengage/sdk/android/ConfigPreferenceManager;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null manager is passed to the Java constructor as null.
				__args [0] = new JniArgumentValue ((configPreferenceManager == null) ? IntPtr.Zero : configPreferenceManager.Handle);
				// The argument list is supplied both at the start and at the finish of creation,
				// so both steps see the same constructor arguments.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}

			/// <summary>
			/// The Builder's own member table, bound to the nested Java class name. It hides the
			/// outer class's table, so Builder calls resolve against the Builder class.
			/// </summary>
			internal new static readonly JniPeerMembers _members = new XAPeerMembers ("com/webengage/sdk/android/WebEngageConfig$Builder", typeof (global::Com.Prideno.Sdk.Android.WebEngageConfig.Builder));

			/// <summary>
			/// JNI class handle of the Builder, typed nint, which is the same width as IntPtr.
			/// </summary>
			internal static new nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes the Builder's invokes through its own table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			/// <summary>
			/// Threshold class for non-virtual base calls made from a managed Builder subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Invokes are virtual only when the runtime type is exactly Builder.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when wrapping an existing Java Builder, such as the one each setter or
			/// CurrentState returns.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
