/*
 * Exposes a Java analytics class and its nested options class to managed code through JNI.
 * Analytics is abstract on both sides. Each abstract member is registered against a Java method
 * signature, and a static n_ callback turns the raw handles Java passes in into managed objects
 * before calling the managed override, so Java calls to track, start, screenNavigated and the rest
 * land in a C# subclass. Options works the other way round: its members call into the Java object
 * through its shared _members table. Each callback delegate is built the first time its
 * Get...Handler method runs and is reused after that.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.Runtime;
using Android.App;
using Android.Content;

namespace Com.Prideno.Sdk.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']"
	[global::Android.Runtime.Register("com/prideno/sdk/android/Analytics", DoNotGenerateAcw=true)]
	public abstract class Analytics : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics.Options']"
		[Register ("com/prideno/sdk/android/Analytics$Options", DoNotGenerateAcw=true)]
		public class Options : global::Java.Lang.Object, global::Com.Prideno.Sdk.Android.Utils.IMap, global::Java.IO.ISerializable {

			/// <summary>
			/// Binds the JNI name Analytics$Options, where $ marks a nested class, to this managed
			/// type. Every Options member looks up and caches its Java method IDs through this one
			/// table, keyed by the __id strings used below.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/Analytics$Options", typeof (Options));

			/// <summary>
			/// Raw JNI handle of the Java class, read from the shared peer table instead of being
			/// looked up again on each access.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the same table, so the base Java.Lang.Object machinery resolves members
			/// against Analytics$Options and not against a subclass.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime compares this class and ThresholdType with the instance's actual type to
			/// decide how to dispatch calls into Java for a managed subclass.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed side of the threshold: the type registered with _members, which is Options
			/// itself.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java object that already exists. The transfer flag says whether this wrapper
			/// takes over the given reference or leaves it with the caller; for example, GetObject
			/// in SetHighReportingPriority ends up wrapping the returned Java object.
			/// </summary>
			protected Options (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics.Options']/constructor[@name='Analytics.Options' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Options () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A constructor's JNI identifier is only its signature, here no arguments and a
				// void result.
				const string __id = "()V";

				// A non-zero handle means the Java object already exists, for instance when Java
				// created it and is activating its managed peer, so no second Java object is
				// allocated.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					// Allocates the Java object for the runtime type of this. For a managed
					// subclass, that is the subclass's registered Java class rather than
					// Analytics$Options.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
					// Takes over the local reference from the allocation. The handle must be set
					// before FinishCreateInstance so that the Java constructor runs against this
					// peer.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java no-argument constructor on the object that was just allocated.
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				} finally {
				}
			}

			/// <summary>
			/// Cached callback delegate for Java calls to getHighReportingPriority; it stays null
			/// until the handler below first runs.
			/// </summary>
			static Delegate cb_getHighReportingPriority;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute of HighReportingPriority, so the runtime calls it
			/// while binding the Java native method. The first call builds the delegate; later
			/// calls return the cached one.
			/// </summary>
			static Delegate GetGetHighReportingPriorityHandler ()
			{
				// JNINativeWrapper wraps the static callback so that a managed exception thrown
				// inside it is handled at the native boundary instead of unwinding through Java
				// frames.
				if (cb_getHighReportingPriority == null)
					cb_getHighReportingPriority = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetHighReportingPriority);
				return cb_getHighReportingPriority;
			}

			/// <summary>
			/// Entry point from Java. It finds the managed peer of the calling object without
			/// owning its reference, which stays with the JNI caller, and returns whatever the
			/// managed property yields, so a subclass override is what Java sees.
			/// </summary>
			static bool n_GetHighReportingPriority (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Prideno.Sdk.Android.Analytics.Options __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics.Options> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.HighReportingPriority;
			}
#pragma warning restore 0169

			/// <summary>
			/// Reads the flag by calling the Java getHighReportingPriority on this object.
			/// </summary>
			public virtual unsafe bool HighReportingPriority {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics.Options']/method[@name='getHighReportingPriority' and count(parameter)=0]"
				[Register ("getHighReportingPriority", "()Z", "GetGetHighReportingPriorityHandler")]
				get {
					// Instance method IDs are keyed by name plus signature; ()Z means no arguments
					// and a boolean result.
					const string __id = "getHighReportingPriority.()Z";
					try {
						// Goes through the peer table. When a managed subclass overrides this
						// property and calls base, the call reaches the Java implementation here
						// and does not loop back through the callback.
						var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
						return __rm;
					} finally {
					}
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to setHighReportingPriority(boolean).
			/// </summary>
			static Delegate cb_setHighReportingPriority_Z;
#pragma warning disable 0169
			static Delegate GetSetHighReportingPriority_ZHandler ()
			{
				if (cb_setHighReportingPriority_Z == null)
					cb_setHighReportingPriority_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHighReportingPriority_Z);
				return cb_setHighReportingPriority_Z;
			}

			/// <summary>
			/// Callback for the setter. It applies the flag through the managed method and hands
			/// the resulting Options back to Java as a new local reference, or as a zero handle
			/// when the result is null.
			/// </summary>
			static IntPtr n_SetHighReportingPriority_Z (IntPtr jnienv, IntPtr native__this, bool highReportingPriority)
			{
				global::Com.Prideno.Sdk.Android.Analytics.Options __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics.Options> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetHighReportingPriority (highReportingPriority));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics.Options']/method[@name='setHighReportingPriority' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setHighReportingPriority", "(Z)Lcom/prideno/sdk/android/Analytics$Options;", "GetSetHighReportingPriority_ZHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Analytics.Options SetHighReportingPriority (bool highReportingPriority)
			{
				// The signature takes a boolean and returns an Analytics$Options, which is what
				// lets setter calls be chained.
				const string __id = "setHighReportingPriority.(Z)Lcom/prideno/sdk/android/Analytics$Options;";
				try {
					// A single argument slot on the stack avoids a heap allocation. The slot only
					// has to live for the synchronous JNI call below.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (highReportingPriority);
					// The Java boolean is passed through the slot; the result comes back as a
					// local object reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// TransferLocalRef lets the wrapper take over the returned reference. If Java
					// returns this same object, GetObject finds the existing managed peer; a null
					// result gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics.Options> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for Java calls to toMap.
			/// </summary>
			static Delegate cb_toMap;
#pragma warning disable 0169
			static Delegate GetToMapHandler ()
			{
				if (cb_toMap == null)
					cb_toMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToMap);
				return cb_toMap;
			}

			/// <summary>
			/// Callback for toMap. It builds the managed dictionary through ToMap and converts it
			/// into a Java map handle for the caller.
			/// </summary>
			static IntPtr n_ToMap (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Prideno.Sdk.Android.Analytics.Options __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics.Options> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.ToMap ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics.Options']/method[@name='toMap' and count(parameter)=0]"
			[Register ("toMap", "()Ljava/util/Map;", "GetToMapHandler")]
			public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> ToMap ()
			{
				// Takes no arguments and returns a java.util.Map.
				const string __id = "toMap.()Ljava/util/Map;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Java map as a string-keyed JavaDictionary and takes over
					// its local reference. Reads and writes on the dictionary go through JNI to
					// that Java map.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Peer table for the outer Analytics class. It is separate from the Options table, so
		/// method IDs of the two classes never mix.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/Analytics", typeof (Analytics));

		/// <summary>
		/// Analytics counterpart of the Options class_ref: the raw Java class handle held by
		/// _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the base machinery at the Analytics table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Threshold class for Analytics. Every managed instance is a subclass, because the type is
		/// abstract.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed threshold type, which is Analytics itself.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected because Analytics is abstract: only a subclass can pass an existing Java
		/// handle through to the base wrapper.
		/// </summary>
		protected Analytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/constructor[@name='Analytics' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Analytics () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// No-argument constructor signature, the same as for Options.
			const string __id = "()V";

			// Skips allocation when Java has already created the object and is activating its
			// managed peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// GetType returns the concrete subclass, so the object allocated is that
				// subclass's registered Java class. The abstract Java Analytics cannot be
				// instantiated directly.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The handle is set before the Java constructor runs, so any callback made during
				// construction can find this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction by running the Java no-argument constructor.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getActivity.
		/// </summary>
		static Delegate cb_getActivity;
#pragma warning disable 0169
		static Delegate GetGetActivityHandler ()
		{
			if (cb_getActivity == null)
				cb_getActivity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActivity);
			return cb_getActivity;
		}

		/// <summary>
		/// Callback for getActivity. It reads the managed Activity property and returns it to Java
		/// as a new local reference, or as zero when the property is null.
		/// </summary>
		static IntPtr n_GetActivity (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Activity);
		}
#pragma warning restore 0169

		/// <summary>
		/// Implementations return a java.lang.ref.WeakReference. Holding it does not keep its
		/// referent alive, and its get can return null once the referent has been collected.
		/// </summary>
		public abstract global::Java.Lang.Ref.WeakReference Activity {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='getActivity' and count(parameter)=0]"
			[Register ("getActivity", "()Ljava/lang/ref/WeakReference;", "GetGetActivityHandler")]
			get;
		}

		/// <summary>
		/// Cached delegate for Java calls to getPreferenceManager.
		/// </summary>
		static Delegate cb_getPreferenceManager;
#pragma warning disable 0169
		static Delegate GetGetPreferenceManagerHandler ()
		{
			if (cb_getPreferenceManager == null)
				cb_getPreferenceManager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPreferenceManager);
			return cb_getPreferenceManager;
		}

		/// <summary>
		/// Although the property is protected, Java still reaches it through this static callback,
		/// which can read protected members of the class.
		/// </summary>
		static IntPtr n_GetPreferenceManager (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PreferenceManager);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected and abstract: only subclasses, plus Java calls arriving through the registered
		/// callback, read the preference manager.
		/// </summary>
		protected abstract global::Com.Prideno.Sdk.Android.AnalyticsPreferenceManager PreferenceManager {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='getPreferenceManager' and count(parameter)=0]"
			[Register ("getPreferenceManager", "()Lcom/prideno/sdk/android/AnalyticsPreferenceManager;", "GetGetPreferenceManagerHandler")]
			get;
		}

		/// <summary>
		/// Cached delegate for Java calls to getScheduler.
		/// </summary>
		static Delegate cb_getScheduler;
#pragma warning disable 0169
		static Delegate GetGetSchedulerHandler ()
		{
			if (cb_getScheduler == null)
				cb_getScheduler = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScheduler);
			return cb_getScheduler;
		}

		/// <summary>
		/// Callback for getScheduler. It returns the subclass's scheduler to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetScheduler (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Scheduler);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each subclass supplies the scheduler; Java obtains it through GetGetSchedulerHandler.
		/// </summary>
		protected abstract global::Com.Prideno.Sdk.Android.Scheduler Scheduler {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='getScheduler' and count(parameter)=0]"
			[Register ("getScheduler", "()Lcom/prideno/sdk/android/Scheduler;", "GetGetSchedulerHandler")]
			get;
		}

		/// <summary>
		/// Cached delegate for Java calls to getSessionManager.
		/// </summary>
		static Delegate cb_getSessionManager;
#pragma warning disable 0169
		static Delegate GetGetSessionManagerHandler ()
		{
			if (cb_getSessionManager == null)
				cb_getSessionManager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionManager);
			return cb_getSessionManager;
		}

		/// <summary>
		/// Callback for getSessionManager. It follows the same pattern as the other getters: find
		/// the peer without ownership, read the property, return a new local reference.
		/// </summary>
		static IntPtr n_GetSessionManager (IntPtr jnienv, IntPtr native__this)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SessionManager);
		}
#pragma warning restore 0169

		/// <summary>
		/// Abstract session manager getter, reached from Java through the registered handler.
		/// </summary>
		protected abstract global::Com.Prideno.Sdk.Android.SessionManager SessionManager {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='getSessionManager' and count(parameter)=0]"
			[Register ("getSessionManager", "()Lcom/prideno/sdk/android/SessionManager;", "GetGetSessionManagerHandler")]
			get;
		}

		/// <summary>
		/// Cached delegate for Java calls to dispatchEventTopic(Object).
		/// </summary>
		static Delegate cb_dispatchEventTopic_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetDispatchEventTopic_Ljava_lang_Object_Handler ()
		{
			if (cb_dispatchEventTopic_Ljava_lang_Object_ == null)
				cb_dispatchEventTopic_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchEventTopic_Ljava_lang_Object_);
			return cb_dispatchEventTopic_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps both the instance and the argument without taking over their references. A null
		/// Java argument arrives as null.
		/// </summary>
		static void n_DispatchEventTopic_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is typed only as Java.Lang.Object, so an implementation has to check
			// its actual type before using it.
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchEventTopic (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='dispatchEventTopic' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("dispatchEventTopic", "(Ljava/lang/Object;)V", "GetDispatchEventTopic_Ljava_lang_Object_Handler")]
		protected abstract void DispatchEventTopic (global::Java.Lang.Object p0);

		/// <summary>
		/// Cached delegate for Java calls to dispatchExceptionTopic(Object).
		/// </summary>
		static Delegate cb_dispatchExceptionTopic_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetDispatchExceptionTopic_Ljava_lang_Object_Handler ()
		{
			if (cb_dispatchExceptionTopic_Ljava_lang_Object_ == null)
				cb_dispatchExceptionTopic_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchExceptionTopic_Ljava_lang_Object_);
			return cb_dispatchExceptionTopic_Ljava_lang_Object_;
		}

		/// <summary>
		/// Same marshalling as the event callback: an untyped Java object is passed through to the
		/// managed override.
		/// </summary>
		static void n_DispatchExceptionTopic_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchExceptionTopic (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='dispatchExceptionTopic' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("dispatchExceptionTopic", "(Ljava/lang/Object;)V", "GetDispatchExceptionTopic_Ljava_lang_Object_Handler")]
		protected abstract void DispatchExceptionTopic (global::Java.Lang.Object p0);

		/// <summary>
		/// Cached delegate for Java calls to installed(Intent).
		/// </summary>
		static Delegate cb_installed_Landroid_content_Intent_;
#pragma warning disable 0169
		static Delegate GetInstalled_Landroid_content_Intent_Handler ()
		{
			if (cb_installed_Landroid_content_Intent_ == null)
				cb_installed_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Installed_Landroid_content_Intent_);
			return cb_installed_Landroid_content_Intent_;
		}

		/// <summary>
		/// Wraps the incoming Intent as a managed Android.Content.Intent peer before calling
		/// Installed; a null intent arrives as null.
		/// </summary>
		static void n_Installed_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Installed (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='installed' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("installed", "(Landroid/content/Intent;)V", "GetInstalled_Landroid_content_Intent_Handler")]
		public abstract void Installed (global::Android.Content.Intent p0);

		/// <summary>
		/// Cached delegate for the one-argument screenNavigated(String). Its field name encodes the
		/// parameter types, so it does not clash with the two-argument overload.
		/// </summary>
		static Delegate cb_screenNavigated_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetScreenNavigated_Ljava_lang_String_Handler ()
		{
			if (cb_screenNavigated_Ljava_lang_String_ == null)
				cb_screenNavigated_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ScreenNavigated_Ljava_lang_String_);
			return cb_screenNavigated_Ljava_lang_String_;
		}

		/// <summary>
		/// JNIEnv.GetString copies the Java string into a managed string, leaving the caller's
		/// reference untouched; a null handle gives null.
		/// </summary>
		static void n_ScreenNavigated_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ScreenNavigated (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='screenNavigated' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("screenNavigated", "(Ljava/lang/String;)V", "GetScreenNavigated_Ljava_lang_String_Handler")]
		public abstract void ScreenNavigated (string p0);

		/// <summary>
		/// Cached delegate for screenNavigated(String, Map), the second overload of the same Java
		/// method name.
		/// </summary>
		static Delegate cb_screenNavigated_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetScreenNavigated_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_screenNavigated_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_screenNavigated_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_ScreenNavigated_Ljava_lang_String_Ljava_util_Map_);
			return cb_screenNavigated_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Marshals the screen name as a managed string and the Java map as a dictionary before
		/// calling the two-argument override.
		/// </summary>
		static void n_ScreenNavigated_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The map is wrapped without taking over the caller's local reference. Changes through
			// the dictionary therefore affect the Java map that was passed in.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ScreenNavigated (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='screenNavigated' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map']]"
		[Register ("screenNavigated", "(Ljava/lang/String;Ljava/util/Map;)V", "GetScreenNavigated_Ljava_lang_String_Ljava_util_Map_Handler")]
		public abstract void ScreenNavigated (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1);

		/// <summary>
		/// Cached delegate for Java calls to setScreenData(Map).
		/// </summary>
		static Delegate cb_setScreenData_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetScreenData_Ljava_util_Map_Handler ()
		{
			if (cb_setScreenData_Ljava_util_Map_ == null)
				cb_setScreenData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScreenData_Ljava_util_Map_);
			return cb_setScreenData_Ljava_util_Map_;
		}

		/// <summary>
		/// Wraps the incoming Java map as a string-keyed dictionary and passes it to SetScreenData.
		/// </summary>
		static void n_SetScreenData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScreenData (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='setScreenData' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("setScreenData", "(Ljava/util/Map;)V", "GetSetScreenData_Ljava_util_Map_Handler")]
		public abstract void SetScreenData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0);

		/// <summary>
		/// Cached delegate for Java calls to start(Activity).
		/// </summary>
		static Delegate cb_start_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetStart_Landroid_app_Activity_Handler ()
		{
			if (cb_start_Landroid_app_Activity_ == null)
				cb_start_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Start_Landroid_app_Activity_);
			return cb_start_Landroid_app_Activity_;
		}

		/// <summary>
		/// Wraps the Java activity as its managed Android.App.Activity peer and calls Start with
		/// it.
		/// </summary>
		static void n_Start_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Start (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='start' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("start", "(Landroid/app/Activity;)V", "GetStart_Landroid_app_Activity_Handler")]
		public abstract void Start (global::Android.App.Activity p0);

		/// <summary>
		/// Cached delegate for Java calls to stop(Activity), paired with start.
		/// </summary>
		static Delegate cb_stop_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetStop_Landroid_app_Activity_Handler ()
		{
			if (cb_stop_Landroid_app_Activity_ == null)
				cb_stop_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Stop_Landroid_app_Activity_);
			return cb_stop_Landroid_app_Activity_;
		}

		/// <summary>
		/// Same activity marshalling as the start callback, ending in Stop.
		/// </summary>
		static void n_Stop_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Stop (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='stop' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("stop", "(Landroid/app/Activity;)V", "GetStop_Landroid_app_Activity_Handler")]
		public abstract void Stop (global::Android.App.Activity p0);

		/// <summary>
		/// Cached delegate for track(String), the first of four track overloads. Each overload has
		/// its own JNI signature, so each needs its own delegate and callback.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetTrack_Ljava_lang_String_Handler ()
		{
			if (cb_track_Ljava_lang_String_ == null)
				cb_track_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_);
			return cb_track_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the event name into a managed string and calls the one-argument Track.
		/// </summary>
		static void n_Track_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Track (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='track' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("track", "(Ljava/lang/String;)V", "GetTrack_Ljava_lang_String_Handler")]
		public abstract void Track (string p0);

		/// <summary>
		/// Cached delegate for track(String, Options).
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_;
#pragma warning disable 0169
		static Delegate GetTrack_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_Handler ()
		{
			if (cb_track_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_ == null)
				cb_track_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_);
			return cb_track_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_;
		}

		/// <summary>
		/// Gets the Options argument through GetObject. An Options object created in managed code
		/// comes back as the same peer, while one created in Java gets a new wrapper.
		/// </summary>
		static void n_Track_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Analytics.Options p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics.Options> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='track' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.prideno.sdk.android.Analytics.Options']]"
		[Register ("track", "(Ljava/lang/String;Lcom/prideno/sdk/android/Analytics$Options;)V", "GetTrack_Ljava_lang_String_Lcom_prideno_sdk_android_Analytics_Options_Handler")]
		public abstract void Track (string p0, global::Com.Prideno.Sdk.Android.Analytics.Options p1);

		/// <summary>
		/// Cached delegate for track(String, Map).
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetTrack_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			if (cb_track_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_track_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_Ljava_util_Map_);
			return cb_track_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Marshals the name and wraps the property map without owning its reference, then calls
		/// the two-argument Track.
		/// </summary>
		static void n_Track_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='track' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map']]"
		[Register ("track", "(Ljava/lang/String;Ljava/util/Map;)V", "GetTrack_Ljava_lang_String_Ljava_util_Map_Handler")]
		public abstract void Track (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1);

		/// <summary>
		/// Cached delegate for the three-argument track(String, Map, Options), which carries both
		/// properties and options.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_;
#pragma warning disable 0169
		static Delegate GetTrack_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_Handler ()
		{
			if (cb_track_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_ == null)
				cb_track_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Track_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_);
			return cb_track_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_;
		}

		/// <summary>
		/// Converts all three arguments in order, string, map and options; any of them may arrive
		/// as null if Java passed null.
		/// </summary>
		static void n_Track_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			Analytics __this = global::Java.Lang.Object.GetObject<Analytics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Analytics.Options p2 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Analytics.Options> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Analytics']/method[@name='track' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map'] and parameter[3][@type='com.prideno.sdk.android.Analytics.Options']]"
		[Register ("track", "(Ljava/lang/String;Ljava/util/Map;Lcom/prideno/sdk/android/Analytics$Options;)V", "GetTrack_Ljava_lang_String_Ljava_util_Map_Lcom_prideno_sdk_android_Analytics_Options_Handler")]
		public abstract void Track (string p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1, global::Com.Prideno.Sdk.Android.Analytics.Options p2);
	}
}
