/*
 * Exposes a Java scheduler object to managed code through JNI. Each Java method schedules or
 * cancels something and takes a long, a list, a ConfigurationManager or nothing. Each has a
 * protected virtual wrapper that packs its argument and calls Java through the shared _members
 * table. Each also has a static n_ callback and a getter that builds and caches the callback
 * delegate. The Register attribute names that getter, so when a managed subclass overrides a
 * method, Java is routed to the callback, which finds the managed peer and calls the virtual
 * method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/Scheduler", DoNotGenerateAcw=true)]
	public class Scheduler : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every member of the class. It binds the JNI class name to this managed type,
		/// resolves the Java class, and looks up each method by the name-and-signature key held in
		/// the __id constants. InvokeVirtualVoidMethod also uses the managed type recorded here to
		/// choose between virtual and non-virtual dispatch in Java.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/Scheduler", typeof (Scheduler));

		/// <summary>
		/// Exposes the raw JNI class handle resolved by _members, for code that needs the jclass
		/// directly rather than going through the typed member lookups.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared static table means instances, and subclass instances that do not
		/// override this property, resolve Java methods against this one Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class this
		/// binding stops at; the handle is the same one class_ref returns.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// A managed object whose runtime type differs from this type is treated as a managed
		/// subclass, which changes how the wrapper methods below dispatch into Java.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object reference; transfer states whether this wrapper takes over
		/// that reference or leaves it with the caller. No other constructor is declared, so
		/// managed code cannot create a new Java object through this type.
		/// </summary>
		protected Scheduler (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Holds the delegate built by the handler below so later requests reuse it instead of
		/// building another.
		/// </summary>
		static Delegate cb_cancelAllPageDelayEvents_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on CancelAllPageDelayEvents. The
		/// runtime asks for it when a managed subclass overrides that method, to get the native
		/// entry point Java should call. JNINativeWrapper.CreateDelegate wraps the callback so a
		/// managed exception is passed back across the JNI boundary rather than escaping into
		/// native code.
		/// </summary>
		static Delegate GetCancelAllPageDelayEvents_Ljava_util_List_Handler ()
		{
			// The first call builds the delegate and later calls return the cached one.
			if (cb_cancelAllPageDelayEvents_Ljava_util_List_ == null)
				cb_cancelAllPageDelayEvents_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CancelAllPageDelayEvents_Ljava_util_List_);
			return cb_cancelAllPageDelayEvents_Ljava_util_List_;
		}

		/// <summary>
		/// Java calls this with the JNI environment pointer, the receiving Java object and the list
		/// handle. Its shape must match the Action&lt;IntPtr, IntPtr, IntPtr&gt; cast used when the
		/// delegate is built.
		/// </summary>
		static void n_CancelAllPageDelayEvents_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageDelayValues)
		{
			// Finds or creates the managed peer for the Java receiver; DoNotTransfer leaves the
			// JNI reference owned by the calling Java frame, so nothing here deletes it.
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Presents the incoming java.util.List handle as an IList<Java.Lang.Object> for the
			// managed override, again without taking ownership of the handle.
			global::System.Collections.Generic.IList<Java.Lang.Object>? pageDelayValues = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_pageDelayValues, JniHandleOwnership.DoNotTransfer)!;
			// A virtual call, so the subclass override runs; if that override calls base, the base
			// method below goes back into Java without re-entering this callback.
			__this.CancelAllPageDelayEvents (pageDelayValues);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelAllPageDelayEvents' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("cancelAllPageDelayEvents", "(Ljava/util/List;)V", "GetCancelAllPageDelayEvents_Ljava_util_List_Handler")]
		protected virtual unsafe void CancelAllPageDelayEvents (global::System.Collections.Generic.IList<Java.Lang.Object>? pageDelayValues)
		{
			// Lookup key for _members: the Java method name, a dot, then the JNI signature. Here
			// (Ljava/util/List;)V reads as one java.util.List parameter and a void return.
			const string __id = "cancelAllPageDelayEvents.(Ljava/util/List;)V";
			// Produces a local JNI reference to a Java list built from the managed one; this
			// method owns that reference and must delete it.
			IntPtr native_pageDelayValues = global::Android.Runtime.JavaList<Java.Lang.Object>.ToLocalJniHandle (pageDelayValues);
			// The try/finally frees the local reference even when the Java call throws. JNI local
			// reference tables are limited, so a reference kept on every call could exhaust them.
			try {
				// One argument slot on the stack, with no heap allocation; the pointer is why the
				// method is marked unsafe, and it lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pageDelayValues);
				// Dispatches on this: virtually when the object is exactly a Scheduler,
				// non-virtually to the Java implementation when it is a managed subclass. That is
				// what keeps a base call from an override from looping back through the n_
				// callback.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted only after the call has returned, because Java reads the list during the
				// call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pageDelayValues);
			}
		}
		/// <summary>
		/// Same cached-callback pattern as the page-delay method, here for the session-delay list
		/// method.
		/// </summary>
		static Delegate cb_cancelAllSessionDelayEvents_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetCancelAllSessionDelayEvents_Ljava_util_List_Handler ()
		{
			if (cb_cancelAllSessionDelayEvents_Ljava_util_List_ == null)
				cb_cancelAllSessionDelayEvents_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CancelAllSessionDelayEvents_Ljava_util_List_);
			return cb_cancelAllSessionDelayEvents_Ljava_util_List_;
		}

		/// <summary>
		/// The receiver and list arrive exactly as in the page-delay callback, and neither
		/// reference is released here.
		/// </summary>
		static void n_CancelAllSessionDelayEvents_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sessionDelayValues)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<Java.Lang.Object>? sessionDelayValues = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_sessionDelayValues, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelAllSessionDelayEvents (sessionDelayValues);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelAllSessionDelayEvents' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("cancelAllSessionDelayEvents", "(Ljava/util/List;)V", "GetCancelAllSessionDelayEvents_Ljava_util_List_Handler")]
		protected virtual unsafe void CancelAllSessionDelayEvents (global::System.Collections.Generic.IList<Java.Lang.Object>? sessionDelayValues)
		{
			const string __id = "cancelAllSessionDelayEvents.(Ljava/util/List;)V";
			// Same ownership as the page-delay wrapper: a new local reference made from
			// sessionDelayValues, released in the finally below.
			IntPtr native_sessionDelayValues = global::Android.Runtime.JavaList<Java.Lang.Object>.ToLocalJniHandle (sessionDelayValues);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sessionDelayValues);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs on both normal return and exception, so each call leaves no local reference
				// behind.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sessionDelayValues);
			}
		}
		/// <summary>
		/// The parameterless methods use Action&lt;IntPtr, IntPtr&gt;, since only the JNI
		/// environment and the receiver arrive from Java.
		/// </summary>
		static Delegate cb_cancelJourneyContext;
#pragma warning disable 0169
		static Delegate GetCancelJourneyContextHandler ()
		{
			if (cb_cancelJourneyContext == null)
				cb_cancelJourneyContext = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelJourneyContext);
			return cb_cancelJourneyContext;
		}

		/// <summary>
		/// Only the receiver needs resolving; there is no argument to convert.
		/// </summary>
		static void n_CancelJourneyContext (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelJourneyContext ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelJourneyContext' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelJourneyContext", "()V", "GetCancelJourneyContextHandler")]
		protected virtual unsafe void CancelJourneyContext ()
		{
			// Signature ()V means no parameters and a void return.
			const string __id = "cancelJourneyContext.()V";
			// Passing null as the argument pointer is how a no-argument call is made, so there is
			// nothing to allocate or release.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// Callback cache for the method that takes a single ConfigurationManager object rather
		/// than a list or a long.
		/// </summary>
		static Delegate cb_cancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_;
#pragma warning disable 0169
		static Delegate GetCancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_Handler ()
		{
			if (cb_cancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_ == null)
				cb_cancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_);
			return cb_cancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_;
		}

		/// <summary>
		/// The third pointer is a handle to the Java ConfigurationManager object, not a list.
		/// </summary>
		static void n_CancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_configurationManager)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming handle as its managed ConfigurationManager peer without taking
			// ownership of the reference.
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager? configurationManager = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (native_configurationManager, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelLeaveIntentEvent (configurationManager);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelLeaveIntentEvent' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.actions.rules.ConfigurationManager']]"
		[global::Android.Runtime.Register ("cancelLeaveIntentEvent", "(Lcom/prideno/sdk/android/actions/rules/ConfigurationManager;)V", "GetCancelLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_Handler")]
		protected virtual unsafe void CancelLeaveIntentEvent (global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager? configurationManager)
		{
			// The signature spells out the full JNI class name of the parameter type, and it must
			// match the Java declaration exactly or the method lookup fails.
			const string __id = "cancelLeaveIntentEvent.(Lcom/prideno/sdk/android/actions/rules/ConfigurationManager;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Unlike the list methods, this passes the object's existing handle as it is, so no
			// local reference is created and no finally block is needed. A null argument becomes
			// IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue ((configurationManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configurationManager).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// Callback cache for another no-argument cancel method with the same shape as
		/// cancelJourneyContext.
		/// </summary>
		static Delegate cb_cancelNextSync;
#pragma warning disable 0169
		static Delegate GetCancelNextSyncHandler ()
		{
			if (cb_cancelNextSync == null)
				cb_cancelNextSync = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelNextSync);
			return cb_cancelNextSync;
		}

		/// <summary>
		/// Resolves the receiver and forwards to the virtual method, so an override of
		/// CancelNextSync receives the call.
		/// </summary>
		static void n_CancelNextSync (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelNextSync ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelNextSync' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelNextSync", "()V", "GetCancelNextSyncHandler")]
		protected virtual unsafe void CancelNextSync ()
		{
			// Empty parameter list and void return, so no argument block is built.
			const string __id = "cancelNextSync.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// The cancelSessionDestroy callback follows the same no-argument shape as cancelNextSync.
		/// </summary>
		static Delegate cb_cancelSessionDestroy;
#pragma warning disable 0169
		static Delegate GetCancelSessionDestroyHandler ()
		{
			if (cb_cancelSessionDestroy == null)
				cb_cancelSessionDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelSessionDestroy);
			return cb_cancelSessionDestroy;
		}

		/// <summary>
		/// The peer lookup borrows the receiver reference and does not delete it.
		/// </summary>
		static void n_CancelSessionDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelSessionDestroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelSessionDestroy' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelSessionDestroy", "()V", "GetCancelSessionDestroyHandler")]
		protected virtual unsafe void CancelSessionDestroy ()
		{
			const string __id = "cancelSessionDestroy.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// This no-argument cancel method is wired the same way as the other cancel methods without
		/// parameters.
		/// </summary>
		static Delegate cb_cancelUserProfileCall;
#pragma warning disable 0169
		static Delegate GetCancelUserProfileCallHandler ()
		{
			if (cb_cancelUserProfileCall == null)
				cb_cancelUserProfileCall = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelUserProfileCall);
			return cb_cancelUserProfileCall;
		}

		/// <summary>
		/// Forwards straight to the virtual method, since there is nothing else to convert.
		/// </summary>
		static void n_CancelUserProfileCall (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CancelUserProfileCall ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='cancelUserProfileCall' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelUserProfileCall", "()V", "GetCancelUserProfileCallHandler")]
		protected virtual unsafe void CancelUserProfileCall ()
		{
			const string __id = "cancelUserProfileCall.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
		/// <summary>
		/// The methods that take a long use Action&lt;IntPtr, IntPtr, long&gt;, because the Java
		/// long arrives as a 64-bit value, not as a handle.
		/// </summary>
		static Delegate cb_scheduleConfigRefresh_J;
#pragma warning disable 0169
		static Delegate GetScheduleConfigRefresh_JHandler ()
		{
			if (cb_scheduleConfigRefresh_J == null)
				cb_scheduleConfigRefresh_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ScheduleConfigRefresh_J);
			return cb_scheduleConfigRefresh_J;
		}

		/// <summary>
		/// nextTime reaches the override unchanged; nothing on this side converts units or checks
		/// the range.
		/// </summary>
		static void n_ScheduleConfigRefresh_J (IntPtr jnienv, IntPtr native__this, long nextTime)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleConfigRefresh (nextTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleConfigRefresh' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("scheduleConfigRefresh", "(J)V", "GetScheduleConfigRefresh_JHandler")]
		protected virtual unsafe void ScheduleConfigRefresh (long nextTime)
		{
			// (J)V means one Java long parameter and a void return; J is the JNI code for long.
			const string __id = "scheduleConfigRefresh.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A primitive is stored by value, so no JNI reference is involved and nothing needs
			// freeing afterwards.
			__args [0] = new JniArgumentValue (nextTime);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// Same long-argument callback shape as scheduleConfigRefresh.
		/// </summary>
		static Delegate cb_scheduleJourneyContext_J;
#pragma warning disable 0169
		static Delegate GetScheduleJourneyContext_JHandler ()
		{
			if (cb_scheduleJourneyContext_J == null)
				cb_scheduleJourneyContext_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ScheduleJourneyContext_J);
			return cb_scheduleJourneyContext_J;
		}

		/// <summary>
		/// nextTime is passed on as received, just as in the config-refresh callback.
		/// </summary>
		static void n_ScheduleJourneyContext_J (IntPtr jnienv, IntPtr native__this, long nextTime)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleJourneyContext (nextTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleJourneyContext' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("scheduleJourneyContext", "(J)V", "GetScheduleJourneyContext_JHandler")]
		protected virtual unsafe void ScheduleJourneyContext (long nextTime)
		{
			// The key differs from the config-refresh key only in the method name; the (J)V
			// signature is the same.
			const string __id = "scheduleJourneyContext.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (nextTime);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// The scheduling counterpart of cancelLeaveIntentEvent, with the same ConfigurationManager
		/// parameter and callback shape.
		/// </summary>
		static Delegate cb_scheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_;
#pragma warning disable 0169
		static Delegate GetScheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_Handler ()
		{
			if (cb_scheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_ == null)
				cb_scheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ScheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_);
			return cb_scheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_;
		}

		/// <summary>
		/// The receiver and the ConfigurationManager handle are both borrowed from the Java caller.
		/// </summary>
		static void n_ScheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_configurationManager)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager? configurationManager = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager> (native_configurationManager, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleLeaveIntentEvent (configurationManager);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleLeaveIntentEvent' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.actions.rules.ConfigurationManager']]"
		[global::Android.Runtime.Register ("scheduleLeaveIntentEvent", "(Lcom/prideno/sdk/android/actions/rules/ConfigurationManager;)V", "GetScheduleLeaveIntentEvent_Lcom_prideno_sdk_android_actions_rules_ConfigurationManager_Handler")]
		protected virtual unsafe void ScheduleLeaveIntentEvent (global::Com.Prideno.Sdk.Android.Actions.Rules.ConfigurationManager? configurationManager)
		{
			// This signature must stay identical to the Java declaration, as with the cancel
			// variant.
			const string __id = "scheduleLeaveIntentEvent.(Lcom/prideno/sdk/android/actions/rules/ConfigurationManager;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The existing handle is passed directly, with null mapped to IntPtr.Zero, so there is
			// no cleanup step.
			__args [0] = new JniArgumentValue ((configurationManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configurationManager).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// Another long-argument scheduling method, cached the same way.
		/// </summary>
		static Delegate cb_scheduleNextSync_J;
#pragma warning disable 0169
		static Delegate GetScheduleNextSync_JHandler ()
		{
			if (cb_scheduleNextSync_J == null)
				cb_scheduleNextSync_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ScheduleNextSync_J);
			return cb_scheduleNextSync_J;
		}

		/// <summary>
		/// Forwards the received long value unchanged to the virtual ScheduleNextSync.
		/// </summary>
		static void n_ScheduleNextSync_J (IntPtr jnienv, IntPtr native__this, long nextTime)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleNextSync (nextTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleNextSync' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("scheduleNextSync", "(J)V", "GetScheduleNextSync_JHandler")]
		protected virtual unsafe void ScheduleNextSync (long nextTime)
		{
			// The (J)V key pairs with the no-argument cancelNextSync.()V key; each is looked up on
			// its own.
			const string __id = "scheduleNextSync.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The value goes into the single argument slot by value.
			__args [0] = new JniArgumentValue (nextTime);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// Callback cache for the list-taking scheduler counterpart of cancelAllPageDelayEvents.
		/// </summary>
		static Delegate cb_schedulePageDelayEvents_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSchedulePageDelayEvents_Ljava_util_List_Handler ()
		{
			if (cb_schedulePageDelayEvents_Ljava_util_List_ == null)
				cb_schedulePageDelayEvents_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SchedulePageDelayEvents_Ljava_util_List_);
			return cb_schedulePageDelayEvents_Ljava_util_List_;
		}

		/// <summary>
		/// The list handle is wrapped without taking ownership, as in the cancel variant.
		/// </summary>
		static void n_SchedulePageDelayEvents_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pageDelayValues)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<Java.Lang.Object>? pageDelayValues = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_pageDelayValues, JniHandleOwnership.DoNotTransfer)!;
			__this.SchedulePageDelayEvents (pageDelayValues);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='schedulePageDelayEvents' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("schedulePageDelayEvents", "(Ljava/util/List;)V", "GetSchedulePageDelayEvents_Ljava_util_List_Handler")]
		protected virtual unsafe void SchedulePageDelayEvents (global::System.Collections.Generic.IList<Java.Lang.Object>? pageDelayValues)
		{
			const string __id = "schedulePageDelayEvents.(Ljava/util/List;)V";
			// Creates a local reference owned here, which the finally below deletes.
			IntPtr native_pageDelayValues = global::Android.Runtime.JavaList<Java.Lang.Object>.ToLocalJniHandle (pageDelayValues);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pageDelayValues);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the local reference count flat across repeated calls, whether or not Java
				// throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_pageDelayValues);
			}
		}
		/// <summary>
		/// Callback cache for the session-delay list scheduling method.
		/// </summary>
		static Delegate cb_scheduleSessionDelayEvents_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetScheduleSessionDelayEvents_Ljava_util_List_Handler ()
		{
			if (cb_scheduleSessionDelayEvents_Ljava_util_List_ == null)
				cb_scheduleSessionDelayEvents_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ScheduleSessionDelayEvents_Ljava_util_List_);
			return cb_scheduleSessionDelayEvents_Ljava_util_List_;
		}

		/// <summary>
		/// Both references stay owned by the Java caller and are only read here.
		/// </summary>
		static void n_ScheduleSessionDelayEvents_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_sessionDelayValues)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<Java.Lang.Object>? sessionDelayValues = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_sessionDelayValues, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleSessionDelayEvents (sessionDelayValues);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleSessionDelayEvents' and count(parameter)=1 and parameter[1][@type='java.util.List']]"
		[global::Android.Runtime.Register ("scheduleSessionDelayEvents", "(Ljava/util/List;)V", "GetScheduleSessionDelayEvents_Ljava_util_List_Handler")]
		protected virtual unsafe void ScheduleSessionDelayEvents (global::System.Collections.Generic.IList<Java.Lang.Object>? sessionDelayValues)
		{
			const string __id = "scheduleSessionDelayEvents.(Ljava/util/List;)V";
			// A new local reference, released in the finally below like the other list wrappers.
			IntPtr native_sessionDelayValues = global::Android.Runtime.JavaList<Java.Lang.Object>.ToLocalJniHandle (sessionDelayValues);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_sessionDelayValues);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted after the Java call, whatever its outcome.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sessionDelayValues);
			}
		}
		/// <summary>
		/// Long-argument callback cache, the scheduling pair of cancelSessionDestroy.
		/// </summary>
		static Delegate cb_scheduleSessionDestroy_J;
#pragma warning disable 0169
		static Delegate GetScheduleSessionDestroy_JHandler ()
		{
			if (cb_scheduleSessionDestroy_J == null)
				cb_scheduleSessionDestroy_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ScheduleSessionDestroy_J);
			return cb_scheduleSessionDestroy_J;
		}

		/// <summary>
		/// Forwards nextTime as received.
		/// </summary>
		static void n_ScheduleSessionDestroy_J (IntPtr jnienv, IntPtr native__this, long nextTime)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleSessionDestroy (nextTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleSessionDestroy' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("scheduleSessionDestroy", "(J)V", "GetScheduleSessionDestroy_JHandler")]
		protected virtual unsafe void ScheduleSessionDestroy (long nextTime)
		{
			// One long parameter and a void return, the same shape as the other schedule methods
			// that take a long.
			const string __id = "scheduleSessionDestroy.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (nextTime);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
		/// <summary>
		/// The final long-argument method, paired with cancelUserProfileCall.
		/// </summary>
		static Delegate cb_scheduleUserProfileCall_J;
#pragma warning disable 0169
		static Delegate GetScheduleUserProfileCall_JHandler ()
		{
			if (cb_scheduleUserProfileCall_J == null)
				cb_scheduleUserProfileCall_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_ScheduleUserProfileCall_J);
			return cb_scheduleUserProfileCall_J;
		}

		/// <summary>
		/// Resolves the receiver without taking ownership and forwards nextTime to the virtual
		/// method.
		/// </summary>
		static void n_ScheduleUserProfileCall_J (IntPtr jnienv, IntPtr native__this, long nextTime)
		{
			global::Com.Prideno.Sdk.Android.Scheduler __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Scheduler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ScheduleUserProfileCall (nextTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Scheduler']/method[@name='scheduleUserProfileCall' and count(parameter)=1 and parameter[1][@type='long']]"
		[global::Android.Runtime.Register ("scheduleUserProfileCall", "(J)V", "GetScheduleUserProfileCall_JHandler")]
		protected virtual unsafe void ScheduleUserProfileCall (long nextTime)
		{
			// Lookup key for scheduleUserProfileCall taking a long, resolved through the shared
			// _members table.
			const string __id = "scheduleUserProfileCall.(J)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The long is stored by value in the stack slot, so nothing is released after the
			// call.
			__args [0] = new JniArgumentValue (nextTime);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
