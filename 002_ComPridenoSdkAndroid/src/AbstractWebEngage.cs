using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Prideno.Sdk.Android {

	/// <summary>
	/// <para>The SDK approaches implementing a singleton pattern while implementing methods. WebEngage API enables tracking, user profiling, and differently behaving screens. Users management is done through the <c><a href="../../../../com/webengage/sdk/android/User.html" title="interface in com.webengage.sdk.android">com.webengage.sdk.android.User</a></c> API. Custom events, page views, screen views etc are available under <c><a href="../../../../com/webengage/sdk/android/Analytics.html" title="class in com.webengage.sdk.android">com.webengage.sdk.android.Analytics</a></c> API.</para>
	/// <para></para>
	/// <para>Requirements <br></br>
	/// The SDK requires a valid WebEngage account. Once ready, note down your license ID. Add a java class named <c>WebEngage</c> to the root source folder of your app, in the same subtree as that of <c>R.class</c>. Copy paste the below class into the class you just created. Replace PLACEHOLDER_LICENSE_ID with your license ID.</para>
	/// <para><para></para><pre class="prettyprint">
	/// import   com.webengage.sdk.android.AbstractWebEngage;
	/// import   com.webengage.sdk.android.WebEngageConfig;
	///  
	/// class WebEngage extends AbstractWebEngage {
	/// WebEngage() {
	/// super();
	/// webengageconfig = new WebEngageConfig.Builder()
	/// .setWebEngageKey("PLACEHOLDER_LICENSE_ID")
	/// .setGCMSenderId("PLACEHOLDER_PROJECT_NO")
	/// .setDebugMode(true) // only in development mode
	/// .build();
	/// }
	/// }
	/// </pre><para></para></para></summary>
	/// <altmember cref="T:Com.Webengage.Sdk.Android.WebEngageConfig"></altmember>
	/// <altmember cref="T:Com.Webengage.Sdk.Android.IUser"></altmember>
	/// <altmember cref="T:Com.Webengage.Sdk.Android.Analytics"></altmember>
	[global::Android.Runtime.Register ("com/webengage/sdk/android/AbstractWebEngage", DoNotGenerateAcw=true)]
	public abstract class AbstractWebEngage : Java.Lang.Object {

		/// <summary>
		/// This single table resolves every Java member of
		/// com/webengage/sdk/android/AbstractWebEngage for this binding. The JNI class name string
		/// must match the Java class exactly, or every lookup fails at runtime.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/webengage/sdk/android/AbstractWebEngage", typeof (AbstractWebEngage));

		/// <summary>
		/// The class handle is read through _members on each call rather than cached here, so it
		/// always reflects the one reference held by the peer table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base object uses ThresholdClass and ThresholdType to decide whether a call on a
		/// subclass instance should dispatch virtually into Java or directly to this class's
		/// implementation. Both must name this class for that split to be correct.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Java calls this constructor when it hands an existing Java object to managed code. The
		/// transfer value decides whether the new peer takes ownership of javaReference or only
		/// borrows it.
		/// </summary>
		protected AbstractWebEngage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every cb_ field caches the JNI-callable delegate for one Java method. The string of the
		/// handler method in the matching Register attribute is looked up by name at registration,
		/// so renaming a Get...Handler method without updating its Register attribute breaks the
		/// override silently.
		/// </summary>
		static Delegate cb_getWebEngageConfig;
		/// <summary>
		/// Java reads the config through getWebEngageConfig on the subclass. A subclass that
		/// returns null hands Java a null reference, because ToLocalJniHandle passes null through
		/// as a zero handle.
		/// </summary>
		public abstract global::Com.Prideno.Sdk.Android.WebEngageConfig WebEngageConfig {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='getWebEngageConfig' and count(parameter)=0]"
			[Register ("getWebEngageConfig", "()Lcom/webengage/sdk/android/WebEngageConfig;", "GetGetWebEngageConfigHandler")]
			get;
		}

		/// <summary>
		/// Register ties the managed name to the Java name "analytics" and its JNI signature. The
		/// signature string must stay byte-for-byte identical to the Java declaration, or Java
		/// calls will not reach the override.
		/// </summary>
		static Delegate cb_analytics;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='analytics' and count(parameter)=0]"
		[Register ("analytics", "()Lcom/webengage/sdk/android/Analytics;", "GetAnalyticsHandler")]
		public abstract global::Com.Prideno.Sdk.Android.Analytics Analytics ();

		/// <summary>
		/// The dispatch members are protected here yet still reachable from Java. Java invokes them
		/// through the native callbacks below, which bypass C# accessibility.
		/// </summary>
		static Delegate cb_dispatchAmplify_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchAmplify' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchAmplify", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchAmplify_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchAmplify (global::Android.Content.BroadcastReceiver p0);

		static Delegate cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchConfigRefreshPing' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchConfigRefreshPing", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchConfigRefreshPing (global::Android.Content.BroadcastReceiver p0);

		static Delegate cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchDeeplinkIntent' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchDeeplinkIntent", "(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V", "GetDispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchDeeplinkIntent (global::Android.Content.Intent p0, global::Android.Content.BroadcastReceiver p1);

		static Delegate cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchFlushAction' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchFlushAction", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchFlushAction_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchFlushAction (global::Android.Content.BroadcastReceiver p0);

		static Delegate cb_dispatchGCMMessage_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchGCMMessage' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("dispatchGCMMessage", "(Landroid/content/Intent;)V", "GetDispatchGCMMessage_Landroid_content_Intent_Handler")]
		protected abstract void DispatchGCMMessage (global::Android.Content.Intent p0);

		static Delegate cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchJourneyContext' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchJourneyContext", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchJourneyContext_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchJourneyContext (global::Android.Content.BroadcastReceiver p0);

		static Delegate cb_dispatchLeaveIntent_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchLeaveIntent' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("dispatchLeaveIntent", "(Landroid/content/Intent;)V", "GetDispatchLeaveIntent_Landroid_content_Intent_Handler")]
		protected abstract void DispatchLeaveIntent (global::Android.Content.Intent p0);

		static Delegate cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchLocation' and count(parameter)=2 and parameter[1][@type='android.location.Location'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchLocation", "(Landroid/location/Location;Landroid/content/BroadcastReceiver;)V", "GetDispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchLocation (global::Android.Locations.Location p0, global::Android.Content.BroadcastReceiver p1);

		static Delegate cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchPageDelay' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchPageDelay", "(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V", "GetDispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchPageDelay (global::Android.Content.Intent p0, global::Android.Content.BroadcastReceiver p1);

		static Delegate cb_dispatchPushNotificationRerender_Landroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchPushNotificationRerender' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("dispatchPushNotificationRerender", "(Landroid/content/Intent;)V", "GetDispatchPushNotificationRerender_Landroid_content_Intent_Handler")]
		protected abstract void DispatchPushNotificationRerender (global::Android.Content.Intent p0);

		static Delegate cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchSessionDelay' and count(parameter)=2 and parameter[1][@type='android.content.Intent'] and parameter[2][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchSessionDelay", "(Landroid/content/Intent;Landroid/content/BroadcastReceiver;)V", "GetDispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchSessionDelay (global::Android.Content.Intent p0, global::Android.Content.BroadcastReceiver p1);

		static Delegate cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchSessionDestroy' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchSessionDestroy", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchSessionDestroy_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchSessionDestroy (global::Android.Content.BroadcastReceiver p0);

		static Delegate cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='dispatchUserProfileFetchCall' and count(parameter)=1 and parameter[1][@type='android.content.BroadcastReceiver']]"
		[Register ("dispatchUserProfileFetchCall", "(Landroid/content/BroadcastReceiver;)V", "GetDispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_Handler")]
		protected abstract void DispatchUserProfileFetchCall (global::Android.Content.BroadcastReceiver p0);

		/// <summary>
		/// The "Z" in the signature is JNI's boolean. The marshalled delegate takes a C# bool for
		/// it, so a change of parameter type must be made in the Register signature, the abstract
		/// method and the handler's delegate type together.
		/// </summary>
		static Delegate cb_filterCustomEvents_Z;
		/// <summary>
		/// <para>This API exists for WebEngage internal listeners, available to you, with documentation in case you want to extend deep into our SDK, but this means your code will get in charge of messing the data beyond what we expect. Get in touch with us so that we can help you achieve your requirement, with as less coding as possible on your app side. This method is usually called by custom broadcasts received by developers to notify WebEngage SDK to validate/autopopulate the details.</para>
		/// </summary>
		/// <java-name>
		/// filterCustomEvents
		/// </java-name>
		[Register ("filterCustomEvents", "(Z)V", "GetFilterCustomEvents_ZHandler")]
		public abstract void FilterCustomEvents (bool p0);

		static Delegate cb_receive_Landroid_content_Intent_;
		/// <summary>
		/// <para>This API exists for WebEngage internal listeners, available to you, with documentation in case you want to extend deep into our SDK, but this means your code will get in charge of messing the data beyond what we expect. Get in touch with us so that we can help you achieve your requirement, with as less coding as possible on your app side. This API will be normally called by notification actions aftermath activities, and needs developer attention to check accurate callback of the notification message. These are also available through SDK provided activities.</para>
		/// </summary>
		/// <java-name>
		/// receive
		/// </java-name>
		[Register ("receive", "(Landroid/content/Intent;)V", "GetReceive_Landroid_content_Intent_Handler")]
		public abstract void Receive (global::Android.Content.Intent p0);

		/// <summary>
		/// This is one of three receive overloads that share one Java name. Only the JNI signature
		/// in Register tells them apart, so each needs its own cb_ field and handler.
		/// </summary>
		static Delegate cb_receive_Landroid_os_Bundle_;
		/// <summary>
		/// <para>This API exists for WebEngage internal listeners, available to you, with documentation in case you want to extend deep into our SDK, but this means your code will get in charge of messing the data beyond what we expect. Get in touch with us so that we can help you achieve your requirement, with as less coding as possible on your app side. This API will be normally called by notification actions aftermath activities, and needs developer attention to check accurate callback of the notification message. These are also available through SDK provided activities.</para>
		/// </summary>
		/// <java-name>
		/// receive
		/// </java-name>
		[Register ("receive", "(Landroid/os/Bundle;)V", "GetReceive_Landroid_os_Bundle_Handler")]
		public abstract void Receive (global::Android.OS.Bundle p0);

		/// <summary>
		/// The Java parameter is java.util.Map, but the managed side sees IDictionary&lt;string,
		/// string&gt;. Entries whose Java values are not strings cannot be represented by this
		/// signature.
		/// </summary>
		static Delegate cb_receive_Ljava_util_Map_;
		/// <summary>
		/// <para>This API exists for WebEngage internal listeners, available to you, with documentation in case you want to extend deep into our SDK, but this means your code will get in charge of messing the data beyond what we expect. Get in touch with us so that we can help you achieve your requirement, with as less coding as possible on your app side. This API will be normally called by notification actions aftermath activities, and needs developer attention to check accurate callback of the notification message. These are also available through SDK provided activities.</para>
		/// </summary>
		/// <java-name>
		/// receive
		/// </java-name>
		[Register ("receive", "(Ljava/util/Map;)V", "GetReceive_Ljava_util_Map_Handler")]
		public abstract void Receive (global::System.Collections.Generic.IDictionary<string, string> p0);

		static Delegate cb_ruleExecutor;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='ruleExecutor' and count(parameter)=0]"
		[Register ("ruleExecutor", "()Lcom/webengage/sdk/android/actions/rules/RuleExecutor;", "GetRuleExecutorHandler")]
		public abstract global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor RuleExecutor ();

		static Delegate cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='setEventReportingStrategy' and count(parameter)=1 and parameter[1][@type='com.webengage.sdk.android.actions.database.ReportingStrategy']]"
		[Register ("setEventReportingStrategy", "(Lcom/webengage/sdk/android/actions/database/ReportingStrategy;)V", "GetSetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_Handler")]
		public abstract void SetEventReportingStrategy (global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy p0);

		static Delegate cb_setEveryActivityIsScreen_Z;
		/// <summary>
		/// <para>When invoked, every activity in the application will be auto tracked as a screen in WebEngage, will show up in the analytics and user journey reports.</para>
		/// </summary>
		/// <java-name>
		/// setEveryActivityIsScreen
		/// </java-name>
		[Register ("setEveryActivityIsScreen", "(Z)V", "GetSetEveryActivityIsScreen_ZHandler")]
		public abstract void SetEveryActivityIsScreen (bool p0);

		static Delegate cb_setLocationTracking_Z;
		/// <summary>
		/// <para>Invoking this method overrides the default location tracking behaviour in WebEngage's SDK to turn it on/off. Starting to track locations with WebEngage requires proper integration with Google Play Services, Google Maps integration and location permission from the user. Calling this method explicitly doesn't pretend to follow these steps, and will only set a flag. This method is routed through the internal plumbing logic in WebEngage to track user location, and send to WebEngage servers.</para>
		/// </summary>
		/// <java-name>
		/// setLocationTracking
		/// </java-name>
		[Register ("setLocationTracking", "(Z)V", "GetSetLocationTracking_ZHandler")]
		public abstract void SetLocationTracking (bool p0);

		static Delegate cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='setLocationTrackingStrategy' and count(parameter)=1 and parameter[1][@type='com.webengage.sdk.android.LocationTrackingStrategy']]"
		[Register ("setLocationTrackingStrategy", "(Lcom/webengage/sdk/android/LocationTrackingStrategy;)V", "GetSetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_Handler")]
		public abstract void SetLocationTrackingStrategy (global::Com.Prideno.Sdk.Android.LocationTrackingStrategy p0);

		/// <summary>
		/// The int is passed to Java unchanged as JNI "I". This binding defines no range for it.
		/// </summary>
		static Delegate cb_setLogLevel_I;
		/// <summary>
		/// <para>Increase the log verbosity of the WebEngage SDK.</para>
		/// </summary>
		/// <java-name>
		/// setLogLevel
		/// </java-name>
		[Register ("setLogLevel", "(I)V", "GetSetLogLevel_IHandler")]
		public abstract void SetLogLevel (int p0);

		/// <summary>
		/// The single-argument and two-argument setRegistrationID overloads are distinct Java
		/// methods with separate callbacks. A subclass must implement both.
		/// </summary>
		static Delegate cb_setRegistrationID_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='setRegistrationID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setRegistrationID", "(Ljava/lang/String;)V", "GetSetRegistrationID_Ljava_lang_String_Handler")]
		public abstract void SetRegistrationID (string p0);

		static Delegate cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// <para>Use this method to set up push notification registration ID. A syntactically invalid ID will throw an invalid argument exception and will not be entertained by the SDK. For GCM/FCM specific message and payload formats, please refer the appropriate documentation.</para>
		/// </summary>
		/// <java-name>
		/// setRegistrationID
		/// </java-name>
		[Register ("setRegistrationID", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetRegistrationID_Ljava_lang_String_Ljava_lang_String_Handler")]
		public abstract void SetRegistrationID (string p0, string p1);

		static Delegate cb_user;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.webengage.sdk.android']/class[@name='AbstractWebEngage']/method[@name='user' and count(parameter)=0]"
		[Register ("user", "()Lcom/webengage/sdk/android/User;", "GetUserHandler")]
		public abstract global::Com.Prideno.Sdk.Android.IUser User ();

		/// <summary>
		/// The empty connector string marks this constructor as one Java never calls back into. It
		/// only creates the Java object from managed code.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AbstractWebEngage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer may already exist when Java itself created the object and then built this
			// managed instance for it. Creating a second Java object here would orphan that peer,
			// so the constructor stops at once.
			if (Handle != IntPtr.Zero)
				return;

			// The empty finally holds no cleanup. If creation throws after SetHandle, the handle
			// stays attached to this half-built instance.
			try {
				global::Java.Interop.JniObjectReference o;

				// Passing this.GetType() rather than the bound class makes JNI instantiate the
				// Java type generated for the concrete subclass. A managed subclass's overrides
				// are reachable from Java only through that type. The call fails if the subclass
				// has no generated Java type.
				o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The handle must be attached before FinishCreateInstance runs the Java
				// constructor. Any overridden method the Java constructor calls back into must
				// resolve this managed instance. TransferLocalRef hands the local reference to the
				// peer, which then owns and releases it.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// This runs the Java "()V" constructor on the object allocated above. Swapping it
				// with SetHandle would let constructor callbacks land on an instance that has no
				// handle yet.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// The delegate is built lazily on the first registration and reused afterward. Two threads
		/// racing on first use can each build one; either delegate forwards to the same static
		/// method.
		/// </summary>
		static Delegate GetGetWebEngageConfigHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the target so that a managed exception thrown
			// in the override is routed to the runtime's unhandled-exception handling rather than
			// unwinding through native JNI frames.
			if (cb_getWebEngageConfig == null)
				cb_getWebEngageConfig = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWebEngageConfig);
			return cb_getWebEngageConfig;
		}

		/// <summary>
		/// The first two arguments of every n_ callback are the JNI environment and the Java
		/// "this". Parameters of the Java method follow after them, in declaration order.
		/// </summary>
		static IntPtr n_GetWebEngageConfig (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the Java "this" is a local reference owned by the JNI
			// caller for the length of the call. Taking ownership would release a reference Java
			// still expects to use.
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle creates a fresh local reference for Java to receive as the return
			// value. Returning the peer's own handle would hand out a reference the managed peer
			// still owns.
			return JNIEnv.ToLocalJniHandle (__this.WebEngageConfig);
		}

		static Delegate GetAnalyticsHandler ()
		{
			if (cb_analytics == null)
				cb_analytics = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Analytics);
			return cb_analytics;
		}

		static IntPtr n_Analytics (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Analytics ());
		}

		static Delegate GetDispatchAmplify_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchAmplify_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchAmplify_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchAmplify_Landroid_content_BroadcastReceiver_);
			return cb_dispatchAmplify_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchAmplify_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Arguments are borrowed with DoNotTransfer for the same reason as "this". A null Java
			// receiver arrives as null, and the override is called with it unchecked.
			global::Android.Content.BroadcastReceiver p0 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchAmplify (p0);
		}

		static Delegate GetDispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_);
			return cb_dispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchConfigRefreshPing_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p0 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchConfigRefreshPing (p0);
		}

		static Delegate GetDispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_);
			return cb_dispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchDeeplinkIntent_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Both arguments are wrapped before the override is called. Their order must match the
			// JNI signature, Intent first and then BroadcastReceiver.
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p1 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DispatchDeeplinkIntent (p0, p1);
		}

		static Delegate GetDispatchFlushAction_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchFlushAction_Landroid_content_BroadcastReceiver_);
			return cb_dispatchFlushAction_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchFlushAction_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p0 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchFlushAction (p0);
		}

		static Delegate GetDispatchGCMMessage_Landroid_content_Intent_Handler ()
		{
			if (cb_dispatchGCMMessage_Landroid_content_Intent_ == null)
				cb_dispatchGCMMessage_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchGCMMessage_Landroid_content_Intent_);
			return cb_dispatchGCMMessage_Landroid_content_Intent_;
		}

		static void n_DispatchGCMMessage_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchGCMMessage (p0);
		}

		static Delegate GetDispatchJourneyContext_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchJourneyContext_Landroid_content_BroadcastReceiver_);
			return cb_dispatchJourneyContext_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchJourneyContext_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p0 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchJourneyContext (p0);
		}

		static Delegate GetDispatchLeaveIntent_Landroid_content_Intent_Handler ()
		{
			if (cb_dispatchLeaveIntent_Landroid_content_Intent_ == null)
				cb_dispatchLeaveIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchLeaveIntent_Landroid_content_Intent_);
			return cb_dispatchLeaveIntent_Landroid_content_Intent_;
		}

		static void n_DispatchLeaveIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchLeaveIntent (p0);
		}

		static Delegate GetDispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_);
			return cb_dispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchLocation_Landroid_location_Location_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Locations.Location p0 = global::Java.Lang.Object.GetObject<global::Android.Locations.Location> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p1 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DispatchLocation (p0, p1);
		}

		static Delegate GetDispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_);
			return cb_dispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchPageDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p1 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DispatchPageDelay (p0, p1);
		}

		static Delegate GetDispatchPushNotificationRerender_Landroid_content_Intent_Handler ()
		{
			if (cb_dispatchPushNotificationRerender_Landroid_content_Intent_ == null)
				cb_dispatchPushNotificationRerender_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchPushNotificationRerender_Landroid_content_Intent_);
			return cb_dispatchPushNotificationRerender_Landroid_content_Intent_;
		}

		static void n_DispatchPushNotificationRerender_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchPushNotificationRerender (p0);
		}

		static Delegate GetDispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_DispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_);
			return cb_dispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchSessionDelay_Landroid_content_Intent_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p1 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.DispatchSessionDelay (p0, p1);
		}

		static Delegate GetDispatchSessionDestroy_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchSessionDestroy_Landroid_content_BroadcastReceiver_);
			return cb_dispatchSessionDestroy_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchSessionDestroy_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p0 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchSessionDestroy (p0);
		}

		static Delegate GetDispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_Handler ()
		{
			if (cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_ == null)
				cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_DispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_);
			return cb_dispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_;
		}

		static void n_DispatchUserProfileFetchCall_Landroid_content_BroadcastReceiver_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.BroadcastReceiver p0 = global::Java.Lang.Object.GetObject<global::Android.Content.BroadcastReceiver> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DispatchUserProfileFetchCall (p0);
		}

		static Delegate GetFilterCustomEvents_ZHandler ()
		{
			if (cb_filterCustomEvents_Z == null)
				cb_filterCustomEvents_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_FilterCustomEvents_Z);
			return cb_filterCustomEvents_Z;
		}

		/// <summary>
		/// The bool reaches this method already marshalled from jboolean, so no conversion is
		/// needed before the call.
		/// </summary>
		static void n_FilterCustomEvents_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FilterCustomEvents (p0);
		}

		static Delegate GetReceive_Landroid_content_Intent_Handler ()
		{
			if (cb_receive_Landroid_content_Intent_ == null)
				cb_receive_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Receive_Landroid_content_Intent_);
			return cb_receive_Landroid_content_Intent_;
		}

		static void n_Receive_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Receive (p0);
		}

		static Delegate GetReceive_Landroid_os_Bundle_Handler ()
		{
			if (cb_receive_Landroid_os_Bundle_ == null)
				cb_receive_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Receive_Landroid_os_Bundle_);
			return cb_receive_Landroid_os_Bundle_;
		}

		static void n_Receive_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Receive (p0);
		}

		static Delegate GetReceive_Ljava_util_Map_Handler ()
		{
			if (cb_receive_Ljava_util_Map_ == null)
				cb_receive_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Receive_Ljava_util_Map_);
			return cb_receive_Ljava_util_Map_;
		}

		static void n_Receive_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The map is read through JavaDictionary.FromJniHandle rather than GetObject.
			// IDictionary is a managed interface with no Java peer type to look up. A null map
			// arrives as null.
			global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Receive (p0);
		}

		static Delegate GetRuleExecutorHandler ()
		{
			if (cb_ruleExecutor == null)
				cb_ruleExecutor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_RuleExecutor);
			return cb_ruleExecutor;
		}

		/// <summary>
		/// The rule executor goes back to Java as a new local reference, just like the other
		/// getters. A null result reaches Java as null.
		/// </summary>
		static IntPtr n_RuleExecutor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.RuleExecutor ());
		}

		static Delegate GetSetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_Handler ()
		{
			if (cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_ == null)
				cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_);
			return cb_setEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_;
		}

		static void n_SetEventReportingStrategy_Lcom_webengage_sdk_android_actions_database_ReportingStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy p0 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEventReportingStrategy (p0);
		}

		static Delegate GetSetEveryActivityIsScreen_ZHandler ()
		{
			if (cb_setEveryActivityIsScreen_Z == null)
				cb_setEveryActivityIsScreen_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEveryActivityIsScreen_Z);
			return cb_setEveryActivityIsScreen_Z;
		}

		static void n_SetEveryActivityIsScreen_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEveryActivityIsScreen (p0);
		}

		static Delegate GetSetLocationTracking_ZHandler ()
		{
			if (cb_setLocationTracking_Z == null)
				cb_setLocationTracking_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetLocationTracking_Z);
			return cb_setLocationTracking_Z;
		}

		static void n_SetLocationTracking_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLocationTracking (p0);
		}

		static Delegate GetSetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_Handler ()
		{
			if (cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_ == null)
				cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_);
			return cb_setLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_;
		}

		static void n_SetLocationTrackingStrategy_Lcom_webengage_sdk_android_LocationTrackingStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Prideno.Sdk.Android.LocationTrackingStrategy p0 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.LocationTrackingStrategy> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLocationTrackingStrategy (p0);
		}

		static Delegate GetSetLogLevel_IHandler ()
		{
			if (cb_setLogLevel_I == null)
				cb_setLogLevel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetLogLevel_I);
			return cb_setLogLevel_I;
		}

		static void n_SetLogLevel_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLogLevel (p0);
		}

		static Delegate GetSetRegistrationID_Ljava_lang_String_Handler ()
		{
			if (cb_setRegistrationID_Ljava_lang_String_ == null)
				cb_setRegistrationID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRegistrationID_Ljava_lang_String_);
			return cb_setRegistrationID_Ljava_lang_String_;
		}

		static void n_SetRegistrationID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString builds a managed string from the borrowed jstring. A null Java
			// string becomes a null C# string, which then reaches the override unchanged.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRegistrationID (p0);
		}

		static Delegate GetSetRegistrationID_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRegistrationID_Ljava_lang_String_Ljava_lang_String_);
			return cb_setRegistrationID_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_SetRegistrationID_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both strings are converted independently, so either one may be null when it reaches
			// the override.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetRegistrationID (p0, p1);
		}

		static Delegate GetUserHandler ()
		{
			if (cb_user == null)
				cb_user = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_User);
			return cb_user;
		}

		/// <summary>
		/// The returned IUser is converted with ToLocalJniHandle like the class-typed getters. This
		/// works only if the object behind the interface is a Java peer.
		/// </summary>
		static IntPtr n_User (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.AbstractWebEngage __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.AbstractWebEngage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.User ());
		}

	}
}
