/*
 * Exposes the Java class com/prideno/sdk/android/PrideNo to managed code by forwarding each member
 * across JNI through the shared _members table. Static members such as Engage, Get, MergeConfig,
 * StartService and the callback register and unregister methods call Java statics directly. Each
 * overridable instance member comes as a set: a cached delegate field, a Get...Handler that builds
 * it, an n_ method that Java calls into, and the managed method that calls Java virtually. Object
 * arguments travel as JNI handles, with null sent as a zero handle. Strings and maps become
 * temporary local references that are deleted once the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/PrideNo", DoNotGenerateAcw=true)]
	public class PrideNo : AbstractWebEngage {

		/// <summary>
		/// Hides the inherited class_ref with this class's own Java class handle. The handle is
		/// read from _members on every access rather than stored, so it is valid as soon as the
		/// static table exists.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Calls made through this instance resolve against this class's member table, so the
		/// method ids below are looked up on the PrideNo Java class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				// Returning the static table rather than a per-instance one means every PrideNo
				// wrapper shares the same cached class handle and method ids.
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report PrideNo's Java class and managed type to the
		/// Java.Lang.Object base, which uses them to tell a plain PrideNo from a managed subclass
		/// of it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is typeof(PrideNo), taken from the table's second constructor argument.
		/// It is never the runtime type of a subclass instance, so the threshold stays fixed at
		/// this class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. transfer
		/// says whether the wrapper takes over the incoming reference. It must stay, even though
		/// nothing here calls it. Without it, objects handed back from Java could not be turned
		/// into PrideNo instances.
		/// </summary>
		protected PrideNo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='getApplicationContext' and count(parameter)=0]"
		public static unsafe global::Android.Content.Context ApplicationContext {
			// The third Register argument is empty because a static getter cannot be overridden,
			// so no handler exists for Java to call back into.
			[Register ("getApplicationContext", "()Landroid/content/Context;", "")]
			get {
				// Member ids have the form name.signature. Here the text before the dot is the
				// Java method getApplicationContext, and "()Landroid/content/Context;" means no
				// parameters and an android.content.Context result.
				const string __id = "getApplicationContext.()Landroid/content/Context;";
			// Null is passed for the argument pointer because the method takes no parameters.
			// TransferLocalRef gives the returned local reference to the wrapper, which frees it.
			// If Java returns null, the handle is zero and GetObject yields null.
			return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='isEngaged' and count(parameter)=0]"
		public static unsafe bool IsEngaged {
			// Signature ()Z means no parameters and a JNI boolean result, which arrives already
			// converted to a C# bool.
			[Register ("isEngaged", "()Z", "")]
			get {
				// Unlike the instance members, this id is resolved against the class's static
				// methods, so no object is involved in the call.
				const string __id = "isEngaged.()Z";
				try {
					// The value is read from Java on every access and nothing is cached here, so
					// two reads can differ if Java's state changes between them.
					bool __rm = _members.StaticMethods.InvokeBooleanMethod (__id, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Caches the delegate that Java uses to reach a managed override of getPrideNoConfig. It
		/// stays null until the runtime first asks for the handler while registering native methods
		/// for a managed subclass.
		/// </summary>
		static Delegate cb_getPrideNoConfig;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the WebEngageConfig getter names this method as a string, so
		/// renaming it breaks the link between the Java method and the managed callback.
		/// </summary>
		static Delegate GetGetPrideNoConfigHandler ()
		{
			// Lazy creation: the first call builds the delegate and later calls reuse it.
			// JNINativeWrapper.CreateDelegate wraps n_GetPrideNoConfig so the runtime handles a
			// managed exception thrown inside it instead of letting it unwind through the JNI
			// frame.
			if (cb_getPrideNoConfig == null)
				cb_getPrideNoConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrideNoConfig);
			return cb_getPrideNoConfig;
		}

		/// <summary>
		/// Java calls this entry point when it invokes getPrideNoConfig on an object that has a
		/// managed subclass override. The incoming handles belong to the calling JNI frame, so they
		/// are wrapped with DoNotTransfer and never freed here.
		/// </summary>
		static IntPtr n_GetPrideNoConfig (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer for the Java object. For a managed subclass this is the
			// subclass instance, so the property read on the next line goes to its override.
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed result into a handle for Java. A null result
			// becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.WebEngageConfig);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='getPrideNoConfig' and count(parameter)=0]"
		public override unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig WebEngageConfig {
			// The JNI signature returns the Java PrideNoConfig class, but the managed property is
			// typed as WebEngageConfig, and the result's wrapper is created as that managed type.
			[Register ("getPrideNoConfig", "()Lcom/prideno/sdk/android/PrideNoConfig;", "GetGetPrideNoConfigHandler")]
			get {
				// The id must match the Java method exactly. A mismatch is not caught at build
				// time; it shows up as a failed method lookup at the first call.
				const string __id = "getPrideNoConfig.()Lcom/prideno/sdk/android/PrideNoConfig;";
			// InvokeVirtualObjectMethod uses virtual dispatch, so a Java subclass's override of
			// getPrideNoConfig runs rather than the base method.
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Plays the same caching role as cb_getPrideNoConfig, for analytics(). It is built once,
		/// on demand, when the handler is first requested.
		/// </summary>
		static Delegate cb_analytics;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on Analytics refers to this method by name, so the two names must
		/// stay in step.
		/// </summary>
		static Delegate GetAnalyticsHandler ()
		{
			// The same null check as the other handlers: the delegate is created on the first
			// request and then reused.
			if (cb_analytics == null)
				cb_analytics = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Analytics);
			return cb_analytics;
		}

		/// <summary>
		/// The same pattern as n_GetPrideNoConfig, for analytics(). The result is handed to Java as
		/// a new local reference that the caller owns.
		/// </summary>
		static IntPtr n_Analytics (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed Analytics method. On a managed subclass that may be its override
			// rather than the Java-forwarding method below.
			return JNIEnv.ToLocalJniHandle (__this.Analytics ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='analytics' and count(parameter)=0]"
		[Register ("analytics", "()Lcom/prideno/sdk/android/Analytics;", "GetAnalyticsHandler")]
		public override unsafe global::Com.Prideno.Sdk.Android.Analytics Analytics ()
		{
			// Signature ()Lcom/prideno/sdk/android/Analytics; means no parameters and an object
			// result. The leading L and trailing semicolon bracket the Java class name.
			const string __id = "analytics.()Lcom/prideno/sdk/android/Analytics;";
			// Null arguments suit a zero-parameter method. The returned local reference passes to
			// the Analytics wrapper, which releases it, and a null result comes back as null.
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Holds the delegate through which Java calls of dispatchAmplify reach a managed override.
		/// The suffix spells out the parameter type so that overloads would get distinct fields.
		/// </summary>
		static Delegate cb_dispatchAmplify_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on DispatchAmplify names this method, so the string and the
		/// method name have to match.
		/// </summary>
		static Delegate GetDispatchAmplify_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchAmplify_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchAmplify_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchAmplify_Landroid_content_BroadcastReceiver_);
			return cb_dispatchAmplify_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Java calls this with three handles: the JNI environment, the Java object, and its one
		/// BroadcastReceiver argument, in that order.
		/// </summary>
		static void n_DispatchAmplify_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastReceiver)
		{
			// The first lookup passes jnienv to find the peer and the second uses the bare handle.
			// Both use DoNotTransfer because the references belong to the Java frame.
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A zero receiver handle gives a null BroadcastReceiver, which is passed on unchanged
			// with no check here.
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			// The call goes through the protected virtual member, so a managed subclass's
			// DispatchAmplify override is the one that runs.
			__this.DispatchAmplify (broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchAmplify' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchAmplify", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchAmplify_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchAmplify (global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// Signature (Landroid/content/BroadcastReceiver;)V means one object argument and a
			// void result.
			const string __id = "dispatchAmplify.(Landroid/content/BroadcastReceiver;)V";
			// stackalloc puts the one-slot argument array on the stack, so it is gone when the
			// method returns and needs no heap allocation. It is also why the method is marked
			// unsafe.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null receiver is sent as IntPtr.Zero, which Java receives as null. Otherwise the
			// cast to Java.Lang.Object exposes Handle, the raw JNI reference that Java reads.
			__args [0] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			// The call uses virtual dispatch so that Java subclasses of PrideNo still get their
			// own dispatchAmplify. The dispatch methods are protected, so they can be reached only
			// from this class hierarchy.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchConfigRefreshPing, created on the first request like the
		/// other handler caches.
		/// </summary>
		static Delegate cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// This name appears in the Register attribute on DispatchConfigRefreshPing and must stay
		/// identical to it.
		/// </summary>
		static Delegate GetDispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_);
			return cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Receives the Java object and one receiver handle. Both are wrapped without taking
		/// ownership, since the Java caller releases them.
		/// </summary>
		static void n_DispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			// Forwards to the protected virtual method, which a managed subclass may override.
			__this.DispatchConfigRefreshPing (broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchConfigRefreshPing' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchConfigRefreshPing", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchConfigRefreshPing (global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// Same single BroadcastReceiver parameter as dispatchAmplify. Only the Java method
			// name in the id differs.
			const string __id = "dispatchConfigRefreshPing.(Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			// A void call on this object with the one prepared argument. A Java exception thrown
			// by the method is raised again as a managed exception after the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the two-argument dispatchDeeplinkIntent. Its Action takes four
		/// handles: environment, object, intent and receiver.
		/// </summary>
		static Delegate cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from the Register attribute on DispatchDeeplinkIntent.
		/// </summary>
		static Delegate GetDispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_);
			return cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Java passes the intent before the receiver, and the managed call below keeps that order.
		/// </summary>
		static void n_DispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			// Either argument may be null. Both are forwarded to the virtual method without
			// checks.
			__this.DispatchDeeplinkIntent (intent, broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchDeeplinkIntent' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchDeeplinkIntent", "(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V", "GetDispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchDeeplinkIntent (global::Android.Content.Intent intent, global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// The signature lists Intent before BroadcastReceiver, so argument slot 0 must hold
			// the intent and slot 1 the receiver. Swapping them would send each object where Java
			// expects the other type.
			const string __id = "dispatchDeeplinkIntent.(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V";
			// Two slots, one per Java parameter. The count must match the number of parameters in
			// the signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			__args [1] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			// The virtual call reads both prepared slots, and nothing needs freeing afterwards
			// because the handles belong to the wrappers.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchFlushAction, filled on the first handler request.
		/// </summary>
		static Delegate cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on DispatchFlushAction names this method as its connector.
		/// </summary>
		static Delegate GetDispatchFlushAction_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchFlushAction_Landroid_content_BroadcastReceiver_);
			return cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Wraps the Java object and its receiver argument and then calls the managed virtual
		/// method.
		/// </summary>
		static void n_DispatchFlushAction_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			// Reaches a managed override of DispatchFlushAction when the peer's type has one.
			__this.DispatchFlushAction (broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchFlushAction' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchFlushAction", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchFlushAction_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchFlushAction (global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// One receiver argument and a void result, the same shape as dispatchAmplify.
			const string __id = "dispatchFlushAction.(Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchGCMMessage. The only parameter is an Intent, so the Action
		/// has three handle parameters.
		/// </summary>
		static Delegate cb_dispatchGCMMessage_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchGCMMessage.
		/// </summary>
		static Delegate GetDispatchGCMMessage_Landroid_content_Intent_Handler ()
		{
			if (cb_dispatchGCMMessage_Landroid_content_Intent_ == null)
				cb_dispatchGCMMessage_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchGCMMessage_Landroid_content_Intent_);
			return cb_dispatchGCMMessage_Landroid_content_Intent_;
		}

		/// <summary>
		/// Java hands over the object and an Intent handle; this method takes no receiver.
		/// </summary>
		static void n_DispatchGCMMessage_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			// Runs a managed override of DispatchGCMMessage when the peer is a managed subclass
			// that has one.
			__this.DispatchGCMMessage (intent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchGCMMessage' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("dispatchGCMMessage", "(Landroid/content/Intent;)V", "GetDispatchGCMMessage_Landroid_content_Intent_Handler")]
		protected override unsafe void DispatchGCMMessage (global::Android.Content.Intent intent)
		{
			// Signature (Landroid/content/Intent;)V means one Intent argument and a void result.
			const string __id = "dispatchGCMMessage.(Landroid/content/Intent;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null intent is sent as a zero handle and Java sees null.
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchJourneyContext, created lazily.
		/// </summary>
		static Delegate cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchJourneyContext.
		/// </summary>
		static Delegate GetDispatchJourneyContext_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchJourneyContext_Landroid_content_BroadcastReceiver_);
			return cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Wraps the Java object and receiver handle without ownership, then calls the managed
		/// virtual method.
		/// </summary>
		static void n_DispatchJourneyContext_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			__this.DispatchJourneyContext (broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchJourneyContext' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchJourneyContext", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchJourneyContext_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchJourneyContext (global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// Single receiver argument, the same layout as the other receiver-only dispatch
			// methods.
			const string __id = "dispatchJourneyContext.(Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchLeaveIntent, which takes one Intent.
		/// </summary>
		static Delegate cb_dispatchLeaveIntent_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchLeaveIntent.
		/// </summary>
		static Delegate GetDispatchLeaveIntent_Landroid_content_Intent_Handler ()
		{
			if (cb_dispatchLeaveIntent_Landroid_content_Intent_ == null)
				cb_dispatchLeaveIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchLeaveIntent_Landroid_content_Intent_);
			return cb_dispatchLeaveIntent_Landroid_content_Intent_;
		}

		/// <summary>
		/// Java passes the object and one Intent handle, and both are wrapped without ownership.
		/// </summary>
		static void n_DispatchLeaveIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			__this.DispatchLeaveIntent (intent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchLeaveIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("dispatchLeaveIntent", "(Landroid/content/Intent;)V", "GetDispatchLeaveIntent_Landroid_content_Intent_Handler")]
		protected override unsafe void DispatchLeaveIntent (global::Android.Content.Intent intent)
		{
			// Intent-only signature, the same shape as dispatchGCMMessage.
			const string __id = "dispatchLeaveIntent.(Landroid/content/Intent;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchLocation, whose first parameter is an
		/// android.location.Location rather than an Intent.
		/// </summary>
		static Delegate cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchLocation.
		/// </summary>
		static Delegate GetDispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_);
			return cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Four handles arrive: environment, object, location and receiver.
		/// </summary>
		static void n_DispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_location, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Location wrapper is built without owning the reference, so the Java caller still
			// frees it.
			global::Android.Locations.Location location = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_location, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			__this.DispatchLocation (location, broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchLocation' and count(parameter)=2 and parameter[1][@type='android.location.Location'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchLocation", "(Landroid/location/Location;Landroid/content/BroadcastReceiver;)V", "GetDispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchLocation (global::Android.Locations.Location location, global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// The signature orders Location before BroadcastReceiver, and the slot indices below
			// follow that order.
			const string __id = "dispatchLocation.(Landroid/location/Location;Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((location == null) ? IntPtr.Zero : ((global::Java.Lang.Object) location).Handle);
			__args [1] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchPageDelay, built on first request.
		/// </summary>
		static Delegate cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchPageDelay.
		/// </summary>
		static Delegate GetDispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_);
			return cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Receives intent and receiver handles, in the signature's order, along with the object.
		/// </summary>
		static void n_DispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			__this.DispatchPageDelay (intent, broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchPageDelay' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchPageDelay", "(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V", "GetDispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchPageDelay (global::Android.Content.Intent intent, global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// Intent followed by receiver, the same layout as dispatchDeeplinkIntent and
			// dispatchSessionDelay.
			const string __id = "dispatchPageDelay.(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			__args [1] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchPushNotificationRerender, which takes one Intent.
		/// </summary>
		static Delegate cb_dispatchPushNotificationRerender_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchPushNotificationRerender.
		/// </summary>
		static Delegate GetDispatchPushNotificationRerender_Landroid_content_Intent_Handler ()
		{
			if (cb_dispatchPushNotificationRerender_Landroid_content_Intent_ == null)
				cb_dispatchPushNotificationRerender_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchPushNotificationRerender_Landroid_content_Intent_);
			return cb_dispatchPushNotificationRerender_Landroid_content_Intent_;
		}

		/// <summary>
		/// Wraps the Java object and the Intent handle, then calls the managed virtual method.
		/// </summary>
		static void n_DispatchPushNotificationRerender_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			__this.DispatchPushNotificationRerender (intent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchPushNotificationRerender' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("dispatchPushNotificationRerender", "(Landroid/content/Intent;)V", "GetDispatchPushNotificationRerender_Landroid_content_Intent_Handler")]
		protected override unsafe void DispatchPushNotificationRerender (global::Android.Content.Intent intent)
		{
			// Signature takes one Intent and returns void, like dispatchGCMMessage.
			const string __id = "dispatchPushNotificationRerender.(Landroid/content/Intent;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchSessionDelay.
		/// </summary>
		static Delegate cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchSessionDelay.
		/// </summary>
		static Delegate GetDispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_);
			return cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Java supplies the intent and then the receiver, and the managed call keeps that order.
		/// </summary>
		static void n_DispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			__this.DispatchSessionDelay (intent, broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchSessionDelay' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchSessionDelay", "(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V", "GetDispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchSessionDelay (global::Android.Content.Intent intent, global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// Intent in slot 0 and receiver in slot 1, matching the signature.
			const string __id = "dispatchSessionDelay.(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			__args [1] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchSessionDestroy, a receiver-only method.
		/// </summary>
		static Delegate cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchSessionDestroy.
		/// </summary>
		static Delegate GetDispatchSessionDestroy_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchSessionDestroy_Landroid_content_BroadcastReceiver_);
			return cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Wraps the object and the receiver without ownership before calling the managed virtual
		/// method.
		/// </summary>
		static void n_DispatchSessionDestroy_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			__this.DispatchSessionDestroy (broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchSessionDestroy' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchSessionDestroy", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchSessionDestroy_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchSessionDestroy (global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// One BroadcastReceiver argument and a void result.
			const string __id = "dispatchSessionDestroy.(Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for dispatchUserProfileFetchCall.
		/// </summary>
		static Delegate cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on DispatchUserProfileFetchCall.
		/// </summary>
		static Delegate GetDispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_);
			return cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_;
		}

		/// <summary>
		/// Last of the dispatch callbacks. It follows the same wrap-then-forward steps as
		/// dispatchAmplify.
		/// </summary>
		static void n_DispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastReceiver)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver broadcastReceiver = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_broadcastReceiver, JniHandleOwnership.DoNotTransfer);
			__this.DispatchUserProfileFetchCall (broadcastReceiver);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='dispatchUserProfileFetchCall' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchUserProfileFetchCall", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_Handler")]
		protected override unsafe void DispatchUserProfileFetchCall (global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// Receiver-only signature, the same as dispatchSessionDestroy.
			const string __id = "dispatchUserProfileFetchCall.(Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='engage' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("engage", "(Landroid/content/Context;)V", "")]
		public static unsafe void Engage (global::Android.Content.Context context)
		{
			// engage has two static overloads that differ only by signature. This one takes just a
			// Context.
			const string __id = "engage.(Landroid/content/Context;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A static call has no instance, so the context is the whole argument array.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			try {
				// A static, non-virtual call resolved on the PrideNo Java class. A managed
				// subclass cannot intercept it, which is why no handler is registered.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='engage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.prideno.sdk.android.PrideNoConfig']]"
		[Register ("engage", "(Landroid/content/Context;Lcom/prideno/sdk/android/PrideNoConfig;)V", "")]
		public static unsafe void Engage (global::Android.Content.Context context, global::Com.Prideno.Sdk.Android.WebEngageConfig dynamicConfig)
		{
			// The second overload's signature adds the Java PrideNoConfig class, which the managed
			// parameter types as WebEngageConfig.
			const string __id = "engage.(Landroid/content/Context;Lcom/prideno/sdk/android/PrideNoConfig;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// A null dynamicConfig is sent as a zero handle and reaches Java as null. How that is
			// treated is decided on the Java side.
			__args [1] = new JniArgumentValue ((dynamicConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dynamicConfig).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for filterCustomEvents. The Action's third parameter is a bool because
		/// JNI booleans travel by value rather than as handles.
		/// </summary>
		static Delegate cb_filterCustomEvents_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on FilterCustomEvents.
		/// </summary>
		static Delegate GetFilterCustomEvents_ZHandler ()
		{
			if (cb_filterCustomEvents_Z == null)
				cb_filterCustomEvents_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_FilterCustomEvents_Z);
			return cb_filterCustomEvents_Z;
		}

		/// <summary>
		/// The flag arrives by value, so only the object handle needs wrapping.
		/// </summary>
		static void n_FilterCustomEvents_Z (IntPtr jnienv, IntPtr native__this, bool filterCustomEvents)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FilterCustomEvents (filterCustomEvents);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='filterCustomEvents' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("filterCustomEvents", "(Z)V", "GetFilterCustomEvents_ZHandler")]
		public override unsafe void FilterCustomEvents (bool filterCustomEvents)
		{
			// Signature (Z)V means one JNI boolean argument and a void result.
			const string __id = "filterCustomEvents.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool goes straight into the argument slot. No handle is created, so no cleanup
			// is needed.
			__args [0] = new JniArgumentValue (filterCustomEvents);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='get' and count(parameter)=0]"
		[Register ("get", "()Lcom/prideno/sdk/android/AbstractPrideNo;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.AbstractWebEngage Get ()
		{
			// get() is declared to return AbstractPrideNo. The result is wrapped as that base
			// type, so callers must cast it to reach PrideNo-only members. The cast fails if Java
			// returns a different subclass. The local reference passes to the wrapper.
			const string __id = "get.()Lcom/prideno/sdk/android/AbstractPrideNo;";
			// Nothing is stored on the managed side; each call asks Java again through the static
			// method.
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='mergeConfig' and count(parameter)=3 and parameter[1][@type='com.prideno.sdk.android.PrideNoConfig'] and parameter[2][@type='com.prideno.sdk.android.PrideNoConfig'] and parameter[3][@type='com.prideno.sdk.android.ConfigPreferenceManager']]"
		[Register ("mergeConfig", "(Lcom/prideno/sdk/android/PrideNoConfig;Lcom/prideno/sdk/android/PrideNoConfig;Lcom/prideno/sdk/android/ConfigPreferenceManager;)Lcom/prideno/sdk/android/PrideNoConfig;", "")]
		protected static unsafe global::Com.Prideno.Sdk.Android.WebEngageConfig MergeConfig (global::Com.Prideno.Sdk.Android.WebEngageConfig staticConfig, global::Com.Prideno.Sdk.Android.WebEngageConfig dynamicConfig, global::Com.Prideno.Sdk.Android.ConfigPreferenceManager configPreferenceManager)
		{
			// MergeConfig is a protected static method. It is reachable only from PrideNo and its
			// subclasses and has no managed override hook.
			const string __id = "mergeConfig.(Lcom/prideno/sdk/android/PrideNoConfig;Lcom/prideno/sdk/android/PrideNoConfig;Lcom/prideno/sdk/android/ConfigPreferenceManager;)Lcom/prideno/sdk/android/PrideNoConfig;";
			// Three slots, for staticConfig, dynamicConfig and configPreferenceManager, in the
			// signature's order.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			// Each of the three may be null and is then sent as a zero handle.
			__args [0] = new JniArgumentValue ((staticConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) staticConfig).Handle);
			__args [1] = new JniArgumentValue ((dynamicConfig == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dynamicConfig).Handle);
			__args [2] = new JniArgumentValue ((configPreferenceManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) configPreferenceManager).Handle);
			// The merged result is wrapped as the managed config type and takes over the returned
			// local reference. A null result from Java gives null.
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.WebEngageConfig> (_members.StaticMethods.InvokeObjectMethod (__id, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for receive(Intent). receive has three overloads, so each one has its own
		/// field and handler named after its parameter type.
		/// </summary>
		static Delegate cb_receive_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Receive(Intent).
		/// </summary>
		static Delegate GetReceive_Landroid_content_Intent_Handler ()
		{
			if (cb_receive_Landroid_content_Intent_ == null)
				cb_receive_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Receive_Landroid_content_Intent_);
			return cb_receive_Landroid_content_Intent_;
		}

		/// <summary>
		/// Java passes the object and one Intent handle.
		/// </summary>
		static void n_Receive_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			// Overload resolution picks Receive(Intent) from the static type of intent.
			__this.Receive (intent);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='receive' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("receive", "(Landroid/content/Intent;)V", "GetReceive_Landroid_content_Intent_Handler")]
		public override unsafe void Receive (global::Android.Content.Intent intent)
		{
			// Signature (Landroid/content/Intent;)V keeps this overload apart from the Bundle and
			// Map forms.
			const string __id = "receive.(Landroid/content/Intent;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for receive(Bundle).
		/// </summary>
		static Delegate cb_receive_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Receive(Bundle).
		/// </summary>
		static Delegate GetReceive_Landroid_os_Bundle_Handler ()
		{
			if (cb_receive_Landroid_os_Bundle_ == null)
				cb_receive_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Receive_Landroid_os_Bundle_);
			return cb_receive_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Wraps the incoming Bundle without taking ownership.
		/// </summary>
		static void n_Receive_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle data = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_data, JniHandleOwnership.DoNotTransfer);
			// The Bundle overload is chosen from the static type of data.
			__this.Receive (data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='receive' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("receive", "(Landroid/os/Bundle;)V", "GetReceive_Landroid_os_Bundle_Handler")]
		public override unsafe void Receive (global::Android.OS.Bundle data)
		{
			// Signature (Landroid/os/Bundle;)V: one Bundle and a void result.
			const string __id = "receive.(Landroid/os/Bundle;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for receive(Map).
		/// </summary>
		static Delegate cb_receive_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on Receive(IDictionary).
		/// </summary>
		static Delegate GetReceive_Ljava_util_Map_Handler ()
		{
			if (cb_receive_Ljava_util_Map_ == null)
				cb_receive_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Receive_Ljava_util_Map_);
			return cb_receive_Ljava_util_Map_;
		}

		/// <summary>
		/// The map arrives as a plain object handle, and its contents are not converted until the
		/// next line.
		/// </summary>
		static void n_Receive_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.FromJniHandle turns the incoming java.util.Map into an
			// IDictionary<string,string>. DoNotTransfer leaves the reference with Java.
			global::System.Collections.Generic.IDictionary<string, string> data = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_data, JniHandleOwnership.DoNotTransfer);
			// The IDictionary overload is chosen from the static type of data.
			__this.Receive (data);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='receive' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("receive", "(Ljava/util/Map;)V", "GetReceive_Ljava_util_Map_Handler")]
		public override unsafe void Receive (global::System.Collections.Generic.IDictionary<string, string> data)
		{
			// The signature names only java.util.Map because Java erases the String type
			// arguments. The managed parameter type is what carries them.
			const string __id = "receive.(Ljava/util/Map;)V";
			// Turns the dictionary into a Java Map local reference. Unlike a wrapped object's
			// handle, this reference is created here, so this method must free it.
			IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_data);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Runs even when the Java call throws, so the temporary Map reference never
				// outlives the call. Deleting it before the call would hand Java a dead reference.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='registerCustomPushRenderCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.CustomPushRender']]"
		[Register ("registerCustomPushRenderCallback", "(Lcom/prideno/sdk/android/callbacks/CustomPushRender;)V", "")]
		public static unsafe void RegisterCustomPushRenderCallback (global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRender customPushRender)
		{
			// The register and unregister callback methods are all static. Each passes one
			// callback object to Java and returns nothing.
			const string __id = "registerCustomPushRenderCallback.(Lcom/prideno/sdk/android/callbacks/CustomPushRender;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The interface value is cast to Java.Lang.Object to reach its handle. An
			// implementation that does not derive from Java.Lang.Object makes this cast throw
			// InvalidCastException.
			__args [0] = new JniArgumentValue (customPushRender == null ? IntPtr.Zero : ((global::Java.Lang.Object) customPushRender).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='registerCustomPushRerenderCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.CustomPushRerender']]"
		[Register ("registerCustomPushRerenderCallback", "(Lcom/prideno/sdk/android/callbacks/CustomPushRerender;)V", "")]
		public static unsafe void RegisterCustomPushRerenderCallback (global::Com.Prideno.Sdk.Android.Callbacks.ICustomPushRerender customPushRerender)
		{
			// Same shape as RegisterCustomPushRenderCallback, with the CustomPushRerender callback
			// type.
			const string __id = "registerCustomPushRerenderCallback.(Lcom/prideno/sdk/android/callbacks/CustomPushRerender;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The same cast to Java.Lang.Object applies, so the callback must be a Java-backed
			// object.
			__args [0] = new JniArgumentValue (customPushRerender == null ? IntPtr.Zero : ((global::Java.Lang.Object) customPushRerender).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='registerInAppNotificationCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.InAppNotificationCallbacks']]"
		[Register ("registerInAppNotificationCallback", "(Lcom/prideno/sdk/android/callbacks/InAppNotificationCallbacks;)V", "")]
		public static unsafe void RegisterInAppNotificationCallback (global::Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacks inAppNotificationCallbacks)
		{
			// Registers an in-app notification callback object with Java.
			// UnregisterInAppNotificationCallback takes the same type.
			const string __id = "registerInAppNotificationCallback.(Lcom/prideno/sdk/android/callbacks/InAppNotificationCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null callback is sent as a zero handle.
			__args [0] = new JniArgumentValue ((inAppNotificationCallbacks == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inAppNotificationCallbacks).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='registerLifeCycleCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.LifeCycleCallbacks']]"
		[Register ("registerLifeCycleCallback", "(Lcom/prideno/sdk/android/callbacks/LifeCycleCallbacks;)V", "")]
		public static unsafe void RegisterLifeCycleCallback (global::Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacks lifeCycleCallbacks)
		{
			// Registers a lifecycle callback object. UnregisterLifeCycleCallback takes the same
			// type.
			const string __id = "registerLifeCycleCallback.(Lcom/prideno/sdk/android/callbacks/LifeCycleCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The interface is cast to Java.Lang.Object to get its handle, as in the other
			// register methods.
			__args [0] = new JniArgumentValue ((lifeCycleCallbacks == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifeCycleCallbacks).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='registerPushNotificationCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.PushNotificationCallbacks']]"
		[Register ("registerPushNotificationCallback", "(Lcom/prideno/sdk/android/callbacks/PushNotificationCallbacks;)V", "")]
		public static unsafe void RegisterPushNotificationCallback (global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks pushNotificationCallbacks)
		{
			// Registers a push notification callback object. UnregisterPushNotificationCallback
			// takes the same type.
			const string __id = "registerPushNotificationCallback.(Lcom/prideno/sdk/android/callbacks/PushNotificationCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null callback becomes a zero handle, and a non-Java implementation fails at the
			// cast.
			__args [0] = new JniArgumentValue ((pushNotificationCallbacks == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pushNotificationCallbacks).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='registerStateChangeCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.StateChangeCallbacks']]"
		[Register ("registerStateChangeCallback", "(Lcom/prideno/sdk/android/callbacks/StateChangeCallbacks;)V", "")]
		public static unsafe void RegisterStateChangeCallback (global::Com.Prideno.Sdk.Android.Callbacks.StateChangeCallbacks stateChangeCallbacks)
		{
			// StateChangeCallbacks is a class here, not an interface.
			const string __id = "registerStateChangeCallback.(Lcom/prideno/sdk/android/callbacks/StateChangeCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Because the parameter is already a class type, Handle is read directly with no cast,
			// so the InvalidCastException case of the interface-typed methods cannot arise.
			__args [0] = new JniArgumentValue ((stateChangeCallbacks == null) ? IntPtr.Zero : stateChangeCallbacks.Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for ruleExecutor.
		/// </summary>
		static Delegate cb_ruleExecutor;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on RuleExecutor.
		/// </summary>
		static Delegate GetRuleExecutorHandler ()
		{
			if (cb_ruleExecutor == null)
				cb_ruleExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RuleExecutor);
			return cb_ruleExecutor;
		}

		/// <summary>
		/// Wraps the Java object, then returns the managed result to Java.
		/// </summary>
		static IntPtr n_RuleExecutor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed RuleExecutor as a new local reference. A null result becomes a
			// zero handle.
			return JNIEnv.ToLocalJniHandle (__this.RuleExecutor ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='ruleExecutor' and count(parameter)=0]"
		[Register ("ruleExecutor", "()Lcom/prideno/sdk/android/actions/rules/RuleExecutor;", "GetRuleExecutorHandler")]
		public override unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor RuleExecutor ()
		{
			// The signature's package path actions/rules corresponds to the managed namespace
			// Actions.Rules.
			const string __id = "ruleExecutor.()Lcom/prideno/sdk/android/actions/rules/RuleExecutor;";
			// A virtual object call with no arguments. The wrapper takes over the returned local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for setEventReportingStrategy.
		/// </summary>
		static Delegate cb_setEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetEventReportingStrategy.
		/// </summary>
		static Delegate GetSetEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_Handler ()
		{
			if (cb_setEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_ == null)
				cb_setEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_);
			return cb_setEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_;
		}

		/// <summary>
		/// Receives the object and one ReportingStrategy handle.
		/// </summary>
		static void n_SetEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_reportingStrategy)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the strategy without ownership before forwarding it to the managed virtual
			// method.
			global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy reportingStrategy = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (native_reportingStrategy, JniHandleOwnership.DoNotTransfer);
			__this.SetEventReportingStrategy (reportingStrategy);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setEventReportingStrategy' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.actions.database.ReportingStrategy']]"
		[Register ("setEventReportingStrategy", "(Lcom/prideno/sdk/android/actions/database/ReportingStrategy;)V", "GetSetEventReportingStrategy_Lcom_prideno_sdk_android_actions_database_ReportingStrategy_Handler")]
		public override unsafe void SetEventReportingStrategy (global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy reportingStrategy)
		{
			// One ReportingStrategy object argument and a void result.
			const string __id = "setEventReportingStrategy.(Lcom/prideno/sdk/android/actions/database/ReportingStrategy;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null strategy is sent as a zero handle.
			__args [0] = new JniArgumentValue ((reportingStrategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) reportingStrategy).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for setEveryActivityIsScreen, which takes a boolean by value.
		/// </summary>
		static Delegate cb_setEveryActivityIsScreen_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetEveryActivityIsScreen.
		/// </summary>
		static Delegate GetSetEveryActivityIsScreen_ZHandler ()
		{
			if (cb_setEveryActivityIsScreen_Z == null)
				cb_setEveryActivityIsScreen_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEveryActivityIsScreen_Z);
			return cb_setEveryActivityIsScreen_Z;
		}

		/// <summary>
		/// Only the object handle is wrapped; the flag arrives as a C# bool.
		/// </summary>
		static void n_SetEveryActivityIsScreen_Z (IntPtr jnienv, IntPtr native__this, bool everyActivityIsScreen)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEveryActivityIsScreen (everyActivityIsScreen);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setEveryActivityIsScreen' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEveryActivityIsScreen", "(Z)V", "GetSetEveryActivityIsScreen_ZHandler")]
		public override unsafe void SetEveryActivityIsScreen (bool everyActivityIsScreen)
		{
			// Signature (Z)V: one boolean argument and a void result.
			const string __id = "setEveryActivityIsScreen.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The flag goes straight into the argument slot, with nothing to free afterwards.
			__args [0] = new JniArgumentValue (everyActivityIsScreen);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for setLocationTracking.
		/// </summary>
		static Delegate cb_setLocationTracking_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetLocationTracking.
		/// </summary>
		static Delegate GetSetLocationTracking_ZHandler ()
		{
			if (cb_setLocationTracking_Z == null)
				cb_setLocationTracking_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLocationTracking_Z);
			return cb_setLocationTracking_Z;
		}

		/// <summary>
		/// The state flag arrives by value, so only the object handle needs wrapping.
		/// </summary>
		static void n_SetLocationTracking_Z (IntPtr jnienv, IntPtr native__this, bool state)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLocationTracking (state);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setLocationTracking' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setLocationTracking", "(Z)V", "GetSetLocationTracking_ZHandler")]
		public override unsafe void SetLocationTracking (bool state)
		{
			// Another (Z)V method, so the argument layout matches setEveryActivityIsScreen.
			const string __id = "setLocationTracking.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The boolean is passed by value.
			__args [0] = new JniArgumentValue (state);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for setLocationTrackingStrategy.
		/// </summary>
		static Delegate cb_setLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetLocationTrackingStrategy.
		/// </summary>
		static Delegate GetSetLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_Handler ()
		{
			if (cb_setLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_ == null)
				cb_setLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_);
			return cb_setLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_;
		}

		/// <summary>
		/// Receives the object and one LocationTrackingStrategy handle.
		/// </summary>
		static void n_SetLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locationTrackingStrategy)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The strategy wrapper does not own the incoming reference.
			global::Com.Prideno.Sdk.Android.LocationTrackingStrategy locationTrackingStrategy = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.LocationTrackingStrategy> (native_locationTrackingStrategy, JniHandleOwnership.DoNotTransfer);
			__this.SetLocationTrackingStrategy (locationTrackingStrategy);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setLocationTrackingStrategy' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.LocationTrackingStrategy']]"
		[Register ("setLocationTrackingStrategy", "(Lcom/prideno/sdk/android/LocationTrackingStrategy;)V", "GetSetLocationTrackingStrategy_Lcom_prideno_sdk_android_LocationTrackingStrategy_Handler")]
		public override unsafe void SetLocationTrackingStrategy (global::Com.Prideno.Sdk.Android.LocationTrackingStrategy locationTrackingStrategy)
		{
			// One LocationTrackingStrategy argument and a void result.
			const string __id = "setLocationTrackingStrategy.(Lcom/prideno/sdk/android/LocationTrackingStrategy;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null strategy reaches Java as null.
			__args [0] = new JniArgumentValue ((locationTrackingStrategy == null) ? IntPtr.Zero : ((global::Java.Lang.Object) locationTrackingStrategy).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for setLogLevel. Its Action takes an int because JNI ints travel by
		/// value.
		/// </summary>
		static Delegate cb_setLogLevel_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetLogLevel.
		/// </summary>
		static Delegate GetSetLogLevel_IHandler ()
		{
			if (cb_setLogLevel_I == null)
				cb_setLogLevel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLogLevel_I);
			return cb_setLogLevel_I;
		}

		/// <summary>
		/// The int arrives by value with no range check, so any value reaches a managed override
		/// unchanged.
		/// </summary>
		static void n_SetLogLevel_I (IntPtr jnienv, IntPtr native__this, int logLevel)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLogLevel (logLevel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setLogLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLogLevel", "(I)V", "GetSetLogLevel_IHandler")]
		public override unsafe void SetLogLevel (int logLevel)
		{
			// Signature (I)V: one JNI int and a void result.
			const string __id = "setLogLevel.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Any int, negative ones included, is passed through as is; its meaning is decided by
			// the Java method.
			__args [0] = new JniArgumentValue (logLevel);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Delegate cache for the one-string setRegistrationID overload.
		/// </summary>
		static Delegate cb_setRegistrationID_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetRegistrationID(string).
		/// </summary>
		static Delegate GetSetRegistrationID_Ljava_lang_String_Handler ()
		{
			if (cb_setRegistrationID_Ljava_lang_String_ == null)
				cb_setRegistrationID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRegistrationID_Ljava_lang_String_);
			return cb_setRegistrationID_Ljava_lang_String_;
		}

		/// <summary>
		/// Receives the object and one Java string handle.
		/// </summary>
		static void n_SetRegistrationID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_registrationID)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString builds a managed string from the Java string. With DoNotTransfer
			// the Java reference is left for the caller to release.
			string registrationID = JNIEnv.GetString (native_registrationID, JniHandleOwnership.DoNotTransfer);
			__this.SetRegistrationID (registrationID);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setRegistrationID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setRegistrationID", "(Ljava/lang/String;)V", "GetSetRegistrationID_Ljava_lang_String_Handler")]
		public override unsafe void SetRegistrationID (string registrationID)
		{
			// This one-string form and the two-string form below differ only by signature.
			const string __id = "setRegistrationID.(Ljava/lang/String;)V";
			// NewString creates a Java string local reference from the managed text. It belongs to
			// this method until the finally block deletes it.
			IntPtr native_registrationID = JNIEnv.NewString (registrationID);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_registrationID);
				// The string handle is the only argument, so the call needs one slot.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted even when the Java call throws, so repeated calls do not pile up entries
				// in the local reference table.
				JNIEnv.DeleteLocalRef (native_registrationID);
			}
		}

		/// <summary>
		/// Delegate cache for the two-string setRegistrationID overload. Its Action takes four
		/// handles.
		/// </summary>
		static Delegate cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetRegistrationID(string, string).
		/// </summary>
		static Delegate GetSetRegistrationID_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRegistrationID_Ljava_lang_String_Ljava_lang_String_);
			return cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Two string handles arrive in order: registrationID first, then gcmProjectNumber.
		/// </summary>
		static void n_SetRegistrationID_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_registrationID, IntPtr native_gcmProjectNumber)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string registrationID = JNIEnv.GetString (native_registrationID, JniHandleOwnership.DoNotTransfer);
			// Each string is converted separately, and neither Java reference is taken over.
			string gcmProjectNumber = JNIEnv.GetString (native_gcmProjectNumber, JniHandleOwnership.DoNotTransfer);
			// The arguments are passed in the order the signature declares them.
			__this.SetRegistrationID (registrationID, gcmProjectNumber);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='setRegistrationID' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setRegistrationID", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetRegistrationID_Ljava_lang_String_Ljava_lang_String_Handler")]
		public override unsafe void SetRegistrationID (string registrationID, string gcmProjectNumber)
		{
			// Signature (Ljava/lang/String;Ljava/lang/String;)V: two strings and a void result.
			const string __id = "setRegistrationID.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_registrationID = JNIEnv.NewString (registrationID);
			IntPtr native_gcmProjectNumber = JNIEnv.NewString (gcmProjectNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_registrationID);
				// Slot 1 holds gcmProjectNumber, the second parameter in the signature.
				__args [1] = new JniArgumentValue (native_gcmProjectNumber);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both temporary string references are deleted in the finally block, whether or
				// not Java threw.
				JNIEnv.DeleteLocalRef (native_registrationID);
				JNIEnv.DeleteLocalRef (native_gcmProjectNumber);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='startService' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.Context']]"
		[Register ("startService", "(Landroid/content/Intent;Landroid/content/Context;)V", "")]
		public static unsafe void StartService (global::Android.Content.Intent intent, global::Android.Content.Context context)
		{
			// startService has two static overloads. The three-argument form below adds a
			// BroadcastReceiver.
			const string __id = "startService.(Landroid/content/Intent;Landroid/content/Context;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Intent goes first and Context second, matching the signature's order.
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			try {
				// A static call on the PrideNo class with the two prepared handles.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='startService' and count(parameter)=3 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.Context'] and parameter[3][@type='android.content.BroadcastReceiver']]"
		[Register ("startService", "(Landroid/content/Intent;Landroid/content/Context;Landroid/content/BroadcastReceiver;)V", "")]
		public static unsafe void StartService (global::Android.Content.Intent intent, global::Android.Content.Context context, global::Android.Content.BroadcastReceiver broadcastReceiver)
		{
			// The longer overload appends a BroadcastReceiver as the third parameter.
			const string __id = "startService.(Landroid/content/Intent;Landroid/content/Context;Landroid/content/BroadcastReceiver;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
			__args [1] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			// The receiver goes in slot 2; a null receiver is sent as a zero handle.
			__args [2] = new JniArgumentValue ((broadcastReceiver == null) ? IntPtr.Zero : ((global::Java.Lang.Object) broadcastReceiver).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='unregisterInAppNotificationCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.InAppNotificationCallbacks']]"
		[Register ("unregisterInAppNotificationCallback", "(Lcom/prideno/sdk/android/callbacks/InAppNotificationCallbacks;)V", "")]
		public static unsafe void UnregisterInAppNotificationCallback (global::Com.Prideno.Sdk.Android.Callbacks.IInAppNotificationCallbacks inAppNotificationCallbacks)
		{
			// Takes the same callback type as RegisterInAppNotificationCallback and calls the
			// matching unregister method.
			const string __id = "unregisterInAppNotificationCallback.(Lcom/prideno/sdk/android/callbacks/InAppNotificationCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The interface is cast to Java.Lang.Object for its handle, as in the register
			// methods.
			__args [0] = new JniArgumentValue (inAppNotificationCallbacks == null ? IntPtr.Zero : ((global::Java.Lang.Object) inAppNotificationCallbacks).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='unregisterLifeCycleCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.LifeCycleCallbacks']]"
		[Register ("unregisterLifeCycleCallback", "(Lcom/prideno/sdk/android/callbacks/LifeCycleCallbacks;)V", "")]
		public static unsafe void UnregisterLifeCycleCallback (global::Com.Prideno.Sdk.Android.Callbacks.ILifeCycleCallbacks lifeCycleCallbacks)
		{
			// Counterpart of RegisterLifeCycleCallback, with the same parameter type.
			const string __id = "unregisterLifeCycleCallback.(Lcom/prideno/sdk/android/callbacks/LifeCycleCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null callback is sent as a zero handle.
			__args [0] = new JniArgumentValue ((lifeCycleCallbacks == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lifeCycleCallbacks).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='unregisterPushNotificationCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.PushNotificationCallbacks']]"
		[Register ("unregisterPushNotificationCallback", "(Lcom/prideno/sdk/android/callbacks/PushNotificationCallbacks;)V", "")]
		public static unsafe void UnregisterPushNotificationCallback (global::Com.Prideno.Sdk.Android.Callbacks.IPushNotificationCallbacks pushNotificationCallbacks)
		{
			// Counterpart of RegisterPushNotificationCallback, with the same parameter type.
			const string __id = "unregisterPushNotificationCallback.(Lcom/prideno/sdk/android/callbacks/PushNotificationCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Handle lookup through the Java.Lang.Object cast, as in the register form.
			__args [0] = new JniArgumentValue ((pushNotificationCallbacks == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pushNotificationCallbacks).Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='unregisterStateChangeCallback' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.callbacks.StateChangeCallbacks']]"
		[Register ("unregisterStateChangeCallback", "(Lcom/prideno/sdk/android/callbacks/StateChangeCallbacks;)V", "")]
		public static unsafe void UnregisterStateChangeCallback (global::Com.Prideno.Sdk.Android.Callbacks.StateChangeCallbacks stateChangeCallbacks)
		{
			// Counterpart of RegisterStateChangeCallback. Like that method, it takes the class
			// type.
			const string __id = "unregisterStateChangeCallback.(Lcom/prideno/sdk/android/callbacks/StateChangeCallbacks;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Reads Handle directly because the parameter is already a class type.
			__args [0] = new JniArgumentValue ((stateChangeCallbacks == null) ? IntPtr.Zero : stateChangeCallbacks.Handle);
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for user(), the last overridable member in the class.
		/// </summary>
		static Delegate cb_user;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on User.
		/// </summary>
		static Delegate GetUserHandler ()
		{
			if (cb_user == null)
				cb_user = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_User);
			return cb_user;
		}

		/// <summary>
		/// Wraps the Java object, calls the managed User method, and returns its result to Java.
		/// </summary>
		static IntPtr n_User (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.PrideNo __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.PrideNo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The IUser result is turned into a new local reference, and a null result becomes a
			// zero handle.
			return JNIEnv.ToLocalJniHandle (__this.User ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='PrideNo']/method[@name='user' and count(parameter)=0]"
		[Register ("user", "()Lcom/prideno/sdk/android/User;", "GetUserHandler")]
		public override unsafe global::Com.Prideno.Sdk.Android.IUser User ()
		{
			// The JNI signature returns the Java class User, while the managed method returns the
			// IUser interface.
			const string __id = "user.()Lcom/prideno/sdk/android/User;";
			// GetObject<IUser> wraps the returned reference so it can be used through the
			// interface. The wrapper takes over the local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.IUser> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Every member of this class finds its Java class and methods through this table. The JNI
		/// name "com/prideno/sdk/android/PrideNo" must match the Java class exactly. If it does
		/// not, the lookup fails the first time the class is used, so no call into Java ever works.
		/// It is a static initializer, so every property and method above depends on it already
		/// being set. That is why class_ref, ThresholdClass and ThresholdType all read from it
		/// rather than caching their own values.
		/// </summary>
		internal static new readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/PrideNo", typeof (PrideNo));
	}
}
