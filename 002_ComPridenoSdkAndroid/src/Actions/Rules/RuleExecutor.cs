/*
 * Lets a managed subclass supply the bodies of a Java abstract rule evaluator. Each abstract
 * member here mirrors one Java method, and its Register attribute names a handler getter. When
 * Java calls that method on an object whose class is a managed subclass, the runtime gets the
 * cached delegate from the getter. The delegate's n_ method turns the raw JNI handles into managed
 * objects, calls the override, and turns the result back into a JNI handle. All instances share
 * the static _members table, which ties the Java class name to this type and is used both for
 * construction and for type queries.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Rules
{
	/// <summary>
	/// <para>Abstract class that defines methods for evaluating rules of pre defined category. </para>
	/// </summary>
	/// <java-name>
	/// com/prideno/sdk/android/actions/rules/RuleExecutor
	/// </java-name>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/RuleExecutor", DoNotGenerateAcw=true)]
	public abstract class RuleExecutor : global::Java.Lang.Object {
		/// <summary>
		/// Gives the JNI handle of the Java class that _members resolved, so other bindings can
		/// refer to this class without looking up its name again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to Java.Lang.Object, which uses it to find and invoke Java
		/// methods and constructors for this instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class that the runtime treats as this binding's boundary. It comes from
		/// the same _members table as class_ref, so both always name the same class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type registered in _members, which is
		/// RuleExecutor itself and not the runtime type of a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists. transfer says whether this peer
		/// now owns the given reference or only borrows it; with DoNotTransfer the caller keeps
		/// ownership.
		/// </summary>
		protected RuleExecutor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Created once per type and shared by every instance. The class name string must match the
		/// Java class exactly, because each JNI lookup for constructors and methods goes through
		/// this table.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/prideno/sdk/android/actions/rules/RuleExecutor", typeof (RuleExecutor));

		/// <summary>
		/// Builds a new Java object for a managed instance. The base call starts with no handle,
		/// and the body then creates and attaches the Java side unless something already did.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe RuleExecutor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle can already be set when Java created the object first and the runtime
			// then built this managed peer for it. Creating a second Java object here would leave
			// two Java objects for one managed instance.
			if (Handle != IntPtr.Zero)
				return;

			// Passes GetType() instead of RuleExecutor, so for a managed subclass the Java object
			// is made from that subclass's Java counterpart. Java calls can then reach the
			// overrides.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The new reference is a local one. TransferLocalRef lets the peer take it over, so
			// the reference is not left to expire when the current JNI frame ends.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor, signature ()V, on the object attached above.
			// This has to follow SetHandle, because the constructor call needs this instance's
			// handle.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Holds the delegate once it is built, so that registering the native method again reuses
		/// it instead of wrapping the callback anew.
		/// </summary>
		static Delegate cb_evaluateInfixRule_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Its name is the connector string in the Register attribute on EvaluateInfixRule. The
		/// runtime calls it by that name when it binds the Java method to managed code for a
		/// subclass.
		/// </summary>
		static Delegate GetEvaluateInfixRule_Ljava_lang_String_Handler ()
		{
			// Builds the delegate lazily on first request. The Func shape follows the JNI
			// signature (Ljava/lang/String;)Ljava/lang/Object;: the environment, this, one string
			// handle, and an object handle returned.
			if (cb_evaluateInfixRule_Ljava_lang_String_ == null)
				cb_evaluateInfixRule_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EvaluateInfixRule_Ljava_lang_String_);
			return cb_evaluateInfixRule_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point Java reaches. All three pointers are borrowed from the current JNI call, and
		/// the returned pointer becomes the Java method's Object result.
		/// </summary>
		static IntPtr n_EvaluateInfixRule_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed peer of the Java receiver. DoNotTransfer is used because the
			// receiver reference belongs to the JNI call frame, not to this method.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the Java string handle into a managed string. A null Java string arrives as a
			// zero handle.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the override's result to a fresh local reference for Java to receive. A
			// null result goes back as a zero handle, which Java sees as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EvaluateInfixRule (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for evaluatePostfixRule, on the same pattern as the infix callback
		/// above.
		/// </summary>
		static Delegate cb_evaluatePostfixRule_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the connector string on EvaluatePostfixRule. The delegate has the same shape as
		/// the infix one, since a List argument is also passed as a single handle.
		/// </summary>
		static Delegate GetEvaluatePostfixRule_Ljava_util_List_Handler ()
		{
			if (cb_evaluatePostfixRule_Ljava_util_List_ == null)
				cb_evaluatePostfixRule_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EvaluatePostfixRule_Ljava_util_List_);
			return cb_evaluatePostfixRule_Ljava_util_List_;
		}

		/// <summary>
		/// Lets Java call EvaluatePostfixRule and get back an Object handle, with the List argument
		/// given as one JNI handle.
		/// </summary>
		static IntPtr n_EvaluatePostfixRule_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Presents the borrowed java.util.List handle as a managed list of strings, so the
			// override can index it like any IList.
			var p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			// The returned Java object is passed back as a new local reference. Java frees local
			// references when the native call returns.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EvaluatePostfixRule (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for evaluateRule. That is the only callback here with two arguments
		/// and a primitive result.
		/// </summary>
		static Delegate cb_evaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_;
#pragma warning disable 0169
		/// <summary>
		/// The Func gains one IntPtr for the second argument and ends in bool, not IntPtr. For the
		/// signature (String, RuleCategory)Z that gives env, this, string handle, category handle
		/// and a boolean result.
		/// </summary>
		static Delegate GetEvaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler ()
		{
			if (cb_evaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ == null)
				cb_evaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_EvaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_);
			return cb_evaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_;
		}

		/// <summary>
		/// Returns a plain bool because JNI passes a Java boolean by value. No handle conversion is
		/// needed on the way back.
		/// </summary>
		static bool n_EvaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the category argument as its managed binding type, again borrowing the
			// reference from the JNI frame.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The override's answer goes straight back to Java as the boolean result of
			// evaluateRule.
			bool __ret = __this.EvaluateRule (p0, p1);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for evaluateRulesByCategory. The override behind it is protected,
		/// yet it can still be called from Java through this delegate.
		/// </summary>
		static Delegate cb_evaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_;
#pragma warning disable 0169
		static Delegate GetEvaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler ()
		{
			if (cb_evaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ == null)
				cb_evaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EvaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_);
			return cb_evaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_;
		}

		/// <summary>
		/// Takes one category handle and returns a handle to a Java list of strings.
		/// </summary>
		static IntPtr n_EvaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Turns the managed IList<string> from the override into a Java list handle, so Java
			// gets a java.util.List.
			IntPtr __ret = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.EvaluateRulesByCategory (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for filterRenderingIds, which takes a list and a category.
		/// </summary>
		static Delegate cb_filterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_;
#pragma warning disable 0169
		static Delegate GetFilterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler ()
		{
			if (cb_filterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ == null)
				cb_filterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_FilterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_);
			return cb_filterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_;
		}

		/// <summary>
		/// Combines the two argument styles used above: a Java List arrives as a borrowed handle,
		/// and so does the category object.
		/// </summary>
		static IntPtr n_FilterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming ID list so the override sees it as an IList<string>.
			var p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The filtered list from the override is turned back into a Java list handle. The Java
			// caller gets a list result, not an array.
			IntPtr __ret = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.FilterRenderingIds (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for getEventCriteriasForEvent.
		/// </summary>
		static Delegate cb_getEventCriteriasForEvent_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetEventCriteriasForEvent_Ljava_lang_String_Handler ()
		{
			if (cb_getEventCriteriasForEvent_Ljava_lang_String_ == null)
				cb_getEventCriteriasForEvent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetEventCriteriasForEvent_Ljava_lang_String_);
			return cb_getEventCriteriasForEvent_Ljava_lang_String_;
		}

		/// <summary>
		/// Takes a string key and returns a Java list whose elements are EventCriteria objects, not
		/// strings.
		/// </summary>
		static IntPtr n_GetEventCriteriasForEvent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Uses the EventCriteria form of JavaList so that each element is passed to Java as
			// that Java object type.
			IntPtr __ret = global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria>.ToLocalJniHandle (__this.GetEventCriteriasForEvent (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for getFunction. Its result is a single object, not a list.
		/// </summary>
		static Delegate cb_getFunction_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFunction_Ljava_lang_String_Handler ()
		{
			if (cb_getFunction_Ljava_lang_String_ == null)
				cb_getFunction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetFunction_Ljava_lang_String_);
			return cb_getFunction_Ljava_lang_String_;
		}

		/// <summary>
		/// Looks up a RuleEngine Function through the override using the name it is given, and
		/// returns that object's handle to Java.
		/// </summary>
		static IntPtr n_GetFunction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// A null Function from the override is sent back as a zero handle, which Java sees as
			// null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetFunction (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for getOperator, which has the same shape as getFunction.
		/// </summary>
		static Delegate cb_getOperator_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetOperator_Ljava_lang_String_Handler ()
		{
			if (cb_getOperator_Ljava_lang_String_ == null)
				cb_getOperator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetOperator_Ljava_lang_String_);
			return cb_getOperator_Ljava_lang_String_;
		}

		/// <summary>
		/// Takes a string handle and returns the handle of the Operator that the override picks.
		/// </summary>
		static IntPtr n_GetOperator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetOperator (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for reset. It uses Action instead of Func because the Java method
		/// returns void.
		/// </summary>
		static Delegate cb_reset;
#pragma warning disable 0169
		static Delegate GetResetHandler ()
		{
			if (cb_reset == null)
				cb_reset = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Reset);
			return cb_reset;
		}

		/// <summary>
		/// Takes only the environment and the receiver, because reset has no arguments and returns
		/// nothing.
		/// </summary>
		static void n_Reset (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Reset ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for setCompetingIds. It is an Action with one extra handle for the
		/// list argument.
		/// </summary>
		static Delegate cb_setCompetingIds_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetCompetingIds_Ljava_util_List_Handler ()
		{
			if (cb_setCompetingIds_Ljava_util_List_ == null)
				cb_setCompetingIds_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCompetingIds_Ljava_util_List_);
			return cb_setCompetingIds_Ljava_util_List_;
		}

		/// <summary>
		/// Passes the Java list of IDs to the override as an IList&lt;string&gt;. Nothing is
		/// returned to Java.
		/// </summary>
		static void n_SetCompetingIds_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCompetingIds (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for setEventCriteriaMap, whose map values are themselves lists.
		/// </summary>
		static Delegate cb_setEventCriteriaMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetEventCriteriaMap_Ljava_util_Map_Handler ()
		{
			if (cb_setEventCriteriaMap_Ljava_util_Map_ == null)
				cb_setEventCriteriaMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetEventCriteriaMap_Ljava_util_Map_);
			return cb_setEventCriteriaMap_Ljava_util_Map_;
		}

		/// <summary>
		/// Receives a java.util.Map that links string keys to lists of EventCriteria, and passes it
		/// on to the override.
		/// </summary>
		static void n_SetEventCriteriaMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Presents the Java map as a managed dictionary, with each value typed as an IList of
			// EventCriteria, so the override can read both levels.
			var p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria>>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetEventCriteriaMap (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Caches the delegate for setRuleMap, the last of the Java-callable methods.
		/// </summary>
		static Delegate cb_setRuleMap_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetRuleMap_Ljava_util_Map_Handler ()
		{
			if (cb_setRuleMap_Ljava_util_Map_ == null)
				cb_setRuleMap_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRuleMap_Ljava_util_Map_);
			return cb_setRuleMap_Ljava_util_Map_;
		}

		/// <summary>
		/// Receives a Java map from string keys to Rule objects and passes it on. Nothing is
		/// returned to Java.
		/// </summary>
		static void n_SetRuleMap_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleExecutor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the borrowed map as a managed dictionary of Rule values for the override.
			var p0 = global::Android.Runtime.JavaDictionary<string, global::Com.Prideno.Sdk.Android.Actions.Rules.Rule>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRuleMap (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='evaluateInfixRule' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("evaluateInfixRule", "(Ljava/lang/String;)Ljava/lang/Object;", "GetEvaluateInfixRule_Ljava_lang_String_Handler")]
		public abstract global::Java.Lang.Object EvaluateInfixRule (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='evaluatePostfixRule' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String>']]"
		[Register ("evaluatePostfixRule", "(Ljava/util/List;)Ljava/lang/Object;", "GetEvaluatePostfixRule_Ljava_util_List_Handler")]
		public abstract global::Java.Lang.Object EvaluatePostfixRule (global::System.Collections.Generic.IList<string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='evaluateRule' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.RuleCategory']]"
		[Register ("evaluateRule", "(Ljava/lang/String;Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Z", "GetEvaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler")]
		public abstract bool EvaluateRule (string p0, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='evaluateRulesByCategory' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.utils.PrideNoConstant.RuleCategory']]"
		[Register ("evaluateRulesByCategory", "(Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Ljava/util/List;", "GetEvaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler")]
		protected abstract global::System.Collections.Generic.IList<string> EvaluateRulesByCategory (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='filterRenderingIds' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;java.lang.String>'] and parameter[2][@type='com.prideno.sdk.android.utils.PrideNoConstant.RuleCategory']]"
		[Register ("filterRenderingIds", "(Ljava/util/List;Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Ljava/util/List;", "GetFilterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler")]
		protected abstract global::System.Collections.Generic.IList<string> FilterRenderingIds (global::System.Collections.Generic.IList<string> p0, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='getEventCriteriasForEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getEventCriteriasForEvent", "(Ljava/lang/String;)Ljava/util/List;", "GetGetEventCriteriasForEvent_Ljava_lang_String_Handler")]
		protected abstract global::System.Collections.Generic.IList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> GetEventCriteriasForEvent (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='getFunction' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFunction", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/ruleEngine/Function;", "GetGetFunction_Ljava_lang_String_Handler")]
		public abstract global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function GetFunction (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='getOperator' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getOperator", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/ruleEngine/Operator;", "GetGetOperator_Ljava_lang_String_Handler")]
		public abstract global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator GetOperator (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='reset' and count(parameter)=0]"
		[Register ("reset", "()V", "GetResetHandler")]
		protected abstract void Reset ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='setCompetingIds' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String>']]"
		[Register ("setCompetingIds", "(Ljava/util/List;)V", "GetSetCompetingIds_Ljava_util_List_Handler")]
		protected abstract void SetCompetingIds (global::System.Collections.Generic.IList<string> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='setEventCriteriaMap' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.util.List&lt;com.prideno.sdk.android.actions.rules.EventCriteria>>']]"
		[Register ("setEventCriteriaMap", "(Ljava/util/Map;)V", "GetSetEventCriteriaMap_Ljava_util_Map_Handler")]
		protected abstract void SetEventCriteriaMap (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria>> p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='RuleExecutor']/method[@name='setRuleMap' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, com.prideno.sdk.android.actions.rules.Rule>']]"
		[Register ("setRuleMap", "(Ljava/util/Map;)V", "GetSetRuleMap_Ljava_util_Map_Handler")]
		protected abstract void SetRuleMap (global::System.Collections.Generic.IDictionary<string, global::Com.Prideno.Sdk.Android.Actions.Rules.Rule> p0);

	}
}
