using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Rules
{
    /// <summary>
    /// <para>Rule class that is defined to contain the exact behaviour and filters that are required to qualify an event , a action should be listed against accompanying Rule with which it is defined to support the filter behaviour</para>
    /// </summary>
    /// <java-name>
    /// com/prideno/sdk/android/actions/rules/Rule
    /// </java-name>
    [global::Android.Runtime.Register("com/prideno/sdk/android/actions/rules/Rule", DoNotGenerateAcw = true)]
    public class Rule : global::Java.Lang.Object
    {
        /// <summary>
        /// One JNI peer table per Java class, shared by every instance; the type argument lets the
        /// runtime map a returned Java object back to this managed class.
        /// </summary>
        internal new static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/Rule", typeof (global::Com.Prideno.Sdk.Android.Actions.Rules.Rule));

        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; the transfer value decides whether
        /// this wrapper takes over the incoming reference or leaves it with the caller.
        /// </summary>
        protected Rule (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <java-name>
        /// public com.prideno.sdk.android.utils.PrideNoConstant.RuleCategory getQualifyingCategory()
        /// </java-name>
        public virtual unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory QualifyingCategory {
            [global::Android.Runtime.Register ("getQualifyingCategory", "()Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;", "GetGetQualifyingCategoryHandler")]
            get {
                const string __id = "getQualifyingCategory.()Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;";
        		// The call is virtual, so a managed subclass that overrides QualifyingCategory is
        		// reached through the Java side and then the n_ callback below.
        		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
        		// TransferLocalRef hands the returned local reference to the wrapper, so it must
        		// not be deleted here; a null Java result gives a null managed value.
        		return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// <para>The method should contain the rule expressions that defines the event behaviour , Please refer example docs for more details on how to configure complex event behaviours</para>
        /// </summary>
        /// <returns>
        /// <para>This returns the Expression object which contains the rule filters that has to passed for event to qualify</para>
        /// </returns>
        /// <java-name>
        /// public Expression eventRule()
        /// </java-name>
        [global::Android.Runtime.Register ("eventRule", "()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;", "GetEventRuleHandler")]
        public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression EventRule ()
        {
            const string __id = "eventRule.()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;";
            // Passing no arguments matches the "()" part of the signature in __id; the id string
            // must match the Java name and descriptor exactly or the method lookup fails.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// <para>The method should contain the rule expressions that defines the page behaviour , Please refer example docs for more details on how to configure page load behaviours</para>
        /// </summary>
        /// <returns>
        /// <para>This returns the Expression object which contains the rule filters that has to passed for action to qualify for page load</para>
        /// </returns>
        /// <java-name>
        /// public Expression pageRule()
        /// </java-name>
        [global::Android.Runtime.Register ("pageRule", "()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;", "GetPageRuleHandler")]
        public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression PageRule ()
        {
            const string __id = "pageRule.()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// <para>The method should contain the rule expressions that defines the session behaviour , Please refer example docs for more details on how to configure session behaviours</para>
        /// </summary>
        /// <returns>
        /// <para>This returns the Expression object which contains the rule filters that has to passed for event to qualify</para>
        /// </returns>
        /// <java-name>
        /// public Expression sessionRule()
        /// </java-name>
        [global::Android.Runtime.Register ("sessionRule", "()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;", "GetSessionRuleHandler")]
        public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression SessionRule ()
        {
            const string __id = "sessionRule.()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable android
        static Delegate cb_getQualifyingCategory;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetGetQualifyingCategoryHandler ()
        {
            // The delegate is cached in a static field so the same instance stays alive for as
            // long as Java can call it; a delegate that was only local could be collected while
            // still registered.
            if (cb_getQualifyingCategory == null)
                cb_getQualifyingCategory = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetQualifyingCategory);
            return cb_getQualifyingCategory;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_GetQualifyingCategory (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the incoming this reference belongs to the JNI frame of the
            // Java caller and is freed by it.
            global::Com.Prideno.Sdk.Android.Actions.Rules.Rule __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.Rule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle returns a new local reference for Java to own; a null managed
            // result becomes a null Java reference.
            return JNIEnv.ToLocalJniHandle (__this.QualifyingCategory);
        }
#pragma warning restore android
#pragma warning disable android
        static Delegate cb_eventRule;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetEventRuleHandler ()
        {
            if (cb_eventRule == null)
                cb_eventRule = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EventRule);
            return cb_eventRule;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_EventRule (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.Rule __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.Rule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.EventRule ());
        }
#pragma warning restore android
#pragma warning disable android
        static Delegate cb_pageRule;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetPageRuleHandler ()
        {
            if (cb_pageRule == null)
                cb_pageRule = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_PageRule);
            return cb_pageRule;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_PageRule (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.Rule __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.Rule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.PageRule ());
        }
#pragma warning restore android
#pragma warning disable android
        static Delegate cb_sessionRule;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetSessionRuleHandler ()
        {
            if (cb_sessionRule == null)
                cb_sessionRule = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_SessionRule);
            return cb_sessionRule;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_SessionRule (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.Rule __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.Rule> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SessionRule ());
        }
#pragma warning restore android

        /// <java-name>
        /// public Rule(java.lang.String sessionRule, java.lang.String pageRule, java.lang.String eventRule)
        /// </java-name>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe Rule (string sessionRule, string pageRule, string eventRule)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the runtime is creating this object for an existing Java
            // instance, so no second Java object may be made.
            if (Handle != IntPtr.Zero)
                return;

            // All three strings become JNI local references before the try block; a null managed
            // string gives a null reference, which the Java constructor receives unchanged.
            IntPtr native_sessionRule = JNIEnv.NewString (sessionRule);
            IntPtr native_pageRule = JNIEnv.NewString (pageRule);
            IntPtr native_eventRule = JNIEnv.NewString (eventRule);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_sessionRule);
                __args [1] = new JniArgumentValue (native_pageRule);
                __args [2] = new JniArgumentValue (native_eventRule);
                // Passing the runtime type lets a managed subclass get its own Java peer class
                // instead of plain Rule, so its overrides are reached from Java.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
                // The handle must be set before FinishCreateInstance so the Java constructor's
                // calls back into overridden members find this managed object.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // The string references are local to this call and freed even if construction
                // throws; the Java object holds its own references to the strings.
                JNIEnv.DeleteLocalRef (native_sessionRule);
                JNIEnv.DeleteLocalRef (native_pageRule);
                JNIEnv.DeleteLocalRef (native_eventRule);
            }
        }
    }
}
