/*
 * Wraps the Java builder that assembles an EventCriteria, so managed code can configure the
 * criteria fluently and then create it. The parameterless constructor creates the Java builder.
 * Each Set method converts its argument to a JNI value, calls the Java setter through this class's
 * _members table and wraps the returned builder, so calls chain as new
 * Builder().SetId(...).SetFunction(...).Build(). Build asks the Java side for the finished object
 * and returns it as an EventCriteria peer. The n_ callbacks and their cached delegates let Java
 * invoke managed overrides of these methods.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Rules
{

	public partial class EventCriteria
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']"
		[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/EventCriteria$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object
		{

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/constructor[@name='EventCriteria.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// JNI signature of the no-argument Java constructor. It also serves as the key for
				// the cached constructor ID.
				const string __id = "()V";

				// A non-zero handle here means the Java object already exists and this peer is
				// being attached to it. Returning avoids creating a second Java builder.
				if (Handle != IntPtr.Zero)
					return;

				// StartCreateInstance allocates the Java object for the actual runtime type, so a
				// managed subclass gets its own Java class rather than the plain builder. The
				// constructor body has not run yet at this point.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The handle must be set before FinishCreateInstance, because that step runs the
				// ()V constructor on this very object. SetHandle takes over the local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}

			/// <summary>
			/// Cached delegate for n_Build. It is created on first request and reused afterwards.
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
			/// Java-to-managed path for build(). The peer is found without taking ownership of
			/// native__this, and the managed Build result goes back to Java as a local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/prideno/sdk/android/actions/rules/EventCriteria;", "GetBuildHandler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria Build ()
			{
				const string __id = "build.()Lcom/prideno/sdk/android/actions/rules/EventCriteria;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject turns the returned local reference into an EventCriteria peer. If no
				// peer is registered, it creates one through the protected EventCriteria(IntPtr,
				// JniHandleOwnership) constructor, and it takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cached delegate for the setAttribute callback; the name encodes the Java parameter
			/// type.
			/// </summary>
			static Delegate cb_setAttribute_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetAttribute_Ljava_lang_String_Handler ()
			{
				if (cb_setAttribute_Ljava_lang_String_ == null)
					cb_setAttribute_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAttribute_Ljava_lang_String_);
				return cb_setAttribute_Ljava_lang_String_;
			}

			/// <summary>
			/// Called when Java invokes setAttribute on an overriding managed type. The Java string
			/// is copied into a managed string without taking ownership, since the caller still
			/// owns native_attribute. The builder returned by the managed override goes back as a
			/// local reference.
			/// </summary>
			static IntPtr n_SetAttribute_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_attribute)
			{
				global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string attribute = JNIEnv.GetString (native_attribute, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttribute (attribute));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/method[@name='setAttribute' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAttribute", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;", "GetSetAttribute_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder SetAttribute (string attribute)
			{
				const string __id = "setAttribute.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;";
				// NewString creates a Java string as a local reference owned by this method. The
				// finally block deletes it on every exit.
				IntPtr native_attribute = JNIEnv.NewString (attribute);
				try {
					// A one-element stack array matches the single String parameter in the
					// signature. Stack memory ends with the method, so only the Java string needs
					// freeing.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_attribute);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// If the Java setter returns the same builder, GetObject hands back this peer
					// instead of a new wrapper, so chained calls keep working on one managed
					// object.
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even when the Java call throws, so failed setter calls do not leak
					// local references. The Java builder may still hold its own reference to the
					// string.
					JNIEnv.DeleteLocalRef (native_attribute);
				}
			}

			static Delegate cb_setAttributeCategory_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetAttributeCategory_Ljava_lang_String_Handler ()
			{
				if (cb_setAttributeCategory_Ljava_lang_String_ == null)
					cb_setAttributeCategory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAttributeCategory_Ljava_lang_String_);
				return cb_setAttributeCategory_Ljava_lang_String_;
			}

			/// <summary>
			/// Same callback pattern as n_SetAttribute, for the attribute category.
			/// </summary>
			static IntPtr n_SetAttributeCategory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_attributeCategory)
			{
				global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string attributeCategory = JNIEnv.GetString (native_attributeCategory, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAttributeCategory (attributeCategory));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/method[@name='setAttributeCategory' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setAttributeCategory", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;", "GetSetAttributeCategory_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder SetAttributeCategory (string attributeCategory)
			{
				const string __id = "setAttributeCategory.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;";
				// Same ownership rule as SetAttribute: this method creates the local string
				// reference and frees it in finally.
				IntPtr native_attributeCategory = JNIEnv.NewString (attributeCategory);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_attributeCategory);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_attributeCategory);
				}
			}

			static Delegate cb_setExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_;
#pragma warning disable 0169
			static Delegate GetSetExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_Handler ()
			{
				if (cb_setExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_ == null)
					cb_setExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_);
				return cb_setExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_;
			}

			static IntPtr n_SetExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_ (IntPtr jnienv, IntPtr native__this, IntPtr native_expression)
			{
				global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The incoming Expression handle is wrapped without taking ownership, because the
				// Java caller keeps its reference.
				global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression expression = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression> (native_expression, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetExpression (expression));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/method[@name='setExpression' and count(parameter)=1 and parameter[1][@type='com.prideno.sdk.android.actions.rules.ruleEngine.Expression']]"
			[Register ("setExpression", "(Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;", "GetSetExpression_Lcom_prideno_sdk_android_actions_rules_ruleEngine_Expression_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder SetExpression (global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression expression)
			{
				const string __id = "setExpression.(Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null expression is passed as a zero handle, which Java receives as null.
				// Otherwise the existing Java handle is passed as is, so no new reference is
				// created and no try/finally cleanup is needed, unlike the string setters.
				__args [0] = new JniArgumentValue ((expression == null) ? IntPtr.Zero : ((global::Java.Lang.Object) expression).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned builder is wrapped the same way as in the string setters.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_setFunction_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetFunction_Ljava_lang_String_Handler ()
			{
				if (cb_setFunction_Ljava_lang_String_ == null)
					cb_setFunction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFunction_Ljava_lang_String_);
				return cb_setFunction_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setFunction, with the same DoNotTransfer string handling as the other
			/// string setters.
			/// </summary>
			static IntPtr n_SetFunction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_function)
			{
				global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string function = JNIEnv.GetString (native_function, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetFunction (function));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/method[@name='setFunction' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setFunction", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;", "GetSetFunction_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder SetFunction (string function)
			{
				const string __id = "setFunction.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;";
				// Local Java string for the function argument, deleted in the finally block below.
				IntPtr native_function = JNIEnv.NewString (function);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_function);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_function);
				}
			}

			static Delegate cb_setId_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetId_Ljava_lang_String_Handler ()
			{
				if (cb_setId_Ljava_lang_String_ == null)
					cb_setId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetId_Ljava_lang_String_);
				return cb_setId_Ljava_lang_String_;
			}

			static IntPtr n_SetId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
			{
				global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string id = JNIEnv.GetString (native_id, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetId (id));
				return __ret;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria.Builder']/method[@name='setId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setId", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;", "GetSetId_Ljava_lang_String_Handler")]
			public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder SetId (string id)
			{
				// Name and signature joined by a dot, for example setId plus (Ljava/lang/String;)
				// returning EventCriteria$Builder. A mismatch only shows up at the first call, as
				// a failed method lookup.
				const string __id = "setId.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;";
				IntPtr native_id = JNIEnv.NewString (id);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_id);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the id string's local reference whether or not the Java call
					// succeeded.
					JNIEnv.DeleteLocalRef (native_id);
				}
			}

			/// <summary>
			/// Member table for the nested Java class; the $ is the JNI spelling of the nested
			/// class EventCriteria.Builder. Inside Builder this field shadows the outer
			/// EventCriteria._members, so an unqualified _members here always means the builder's
			/// table.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/actions/rules/EventCriteria$Builder", typeof (global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder));

			/// <summary>
			/// Hides the base class_ref so that, inside Builder, it yields the builder's own Java
			/// class handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// This override and ThresholdType give Java.Lang.Object the builder's class handle and
			/// managed type from _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Attaches a peer to an existing Java builder, for example when GetObject wraps the
			/// builder returned by a setter or by EventCriteria.CurrentState.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

	}
}
