/*
 * Wraps the Java rule-engine Function class so managed code can both call it and subclass it.
 * Managed calls go out through the shared _members table, which finds each Java method by its
 * name-plus-signature string and invokes it on the Java peer. Java calls come back in through the
 * static n_ callbacks, which the runtime gets from the handler methods named in each Register
 * attribute. Each callback finds the managed object behind the Java handle and calls the matching
 * virtual member, so a managed override of OnEvaluation, FunctionIdentifier or Precedence is what
 * Java sees. FunctionInvoker gives Java Function objects without a managed subclass a concrete
 * managed type.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine;
using Java.Interop;
using Java.Lang;

namespace Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine
{
    /// <summary>
    /// <para>Functions are abstract class that could be implemented to introduce new functions</para>
    /// </summary>
    /// <java-name>
    /// com/prideno/sdk/android/actions/rules/ruleEngine/Function
    /// </java-name>
    [global::Android.Runtime.Register("com/prideno/sdk/android/actions/rules/ruleEngine/Function", DoNotGenerateAcw = true)]
    public abstract class Function : global::Java.Lang.Object
    {
        /// <summary>
        /// Lookup table for the Java Function class that caches method IDs by their id strings; new
        /// hides the base table so calls resolve against this Java class and not java.lang.Object.
        /// </summary>
        internal new static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/ruleEngine/Function", typeof (global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function));

        /// <summary>
        /// <para>Override this method to to perform the method calculation based on the inputs passed</para>
        /// </summary>
        /// <returns>
        /// <para>This should return a single entity object based on the method values passed</para>
        /// </returns>
        /// <java-name>
        /// public abstract java.lang.Object onEvaluation(java.util.List<java.lang.Object> params)
        /// </java-name>
        [global::Android.Runtime.Register ("onEvaluation", "(Ljava/util/List;)Ljava/lang/Object;", "GetOnEvaluation_Ljava_util_List_Handler")]
        public abstract global::Java.Lang.Object OnEvaluation (global::System.Collections.Generic.IList<global::Java.Lang.Object> p0);

        /// <summary>
        /// Raw JNI class reference for the Java Function class, read from the same table that
        /// ThresholdClass uses.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returning this class's table makes the inherited invoke machinery look methods up on
        /// Function rather than on its base class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType let the base class tell this bound class apart from
        /// managed subclasses when it dispatches calls.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says whether the wrapper takes over, copies or
        /// leaves alone the given JNI reference.
        /// </summary>
        protected Function (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// <para>The function identifier is used to find the function from the expression , This cannot be a special word like and,or or keywords</para>
        /// </summary>
        /// <returns>
        /// <para>The call back originally has a return type of String</para>
        /// </returns>
        /// <java-name>
        /// public java.lang.String getFunctionIdentifier()
        /// </java-name>
        public virtual unsafe string FunctionIdentifier {
            // The third argument names the static handler that supplies the callback Java uses
            // when a managed subclass overrides this getter.
            [global::Android.Runtime.Register ("getFunctionIdentifier", "()Ljava/lang/String;", "GetGetFunctionIdentifierHandler")]
            get {
                // The id pairs the Java method name with its JNI signature, here no arguments and
                // a String result.
                const string __id = "getFunctionIdentifier.()Ljava/lang/String;";
        		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
        		// TransferLocalRef lets GetString release the returned local reference after
        		// copying the text into a managed string, so no JNI local reference is left
        		// behind.
        		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// <para>The precedence is used to determine to decide the level of priority that should be followed while evaluating the expression, the higher the precedence the high priority</para>
        /// </summary>
        /// <returns>
        /// <para>Returning the precedence</para>
        /// </returns>
        /// <java-name>
        /// public int getPrecedence()
        /// </java-name>
        public virtual unsafe int Precedence {
            [global::Android.Runtime.Register ("getPrecedence", "()I", "GetGetPrecedenceHandler")]
            get {
                const string __id = "getPrecedence.()I";
                // A JNI int comes back as a plain value, so there is no handle to convert or
                // release.
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __rm;
            }
        }

#pragma warning disable android
        /// <summary>
        /// Cached delegate for the Java-to-managed getFunctionIdentifier callback; it is built on
        /// first request and then reused.
        /// </summary>
        static Delegate cb_getFunctionIdentifier;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetGetFunctionIdentifierHandler ()
        {
            // CreateDelegate wraps n_GetFunctionIdentifier so that a managed exception thrown
            // inside it is handled at the JNI boundary instead of unwinding through native frames.
            if (cb_getFunctionIdentifier == null)
                cb_getFunctionIdentifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFunctionIdentifier);
            return cb_getFunctionIdentifier;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_GetFunctionIdentifier (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because native__this is borrowed from the Java caller and must not be
            // deleted by the wrapper.
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString makes a fresh local Java string from the managed value, and the JNI caller
            // receives it as the getter's result.
            return JNIEnv.NewString (__this.FunctionIdentifier);
        }
#pragma warning restore android
#pragma warning disable android
        /// <summary>
        /// Cached delegate for the getPrecedence callback, built on first request like the one
        /// above.
        /// </summary>
        static Delegate cb_getPrecedence;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetGetPrecedenceHandler ()
        {
            if (cb_getPrecedence == null)
                cb_getPrecedence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPrecedence);
            return cb_getPrecedence;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static int n_GetPrecedence (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The int goes back to Java unchanged, so a managed override of Precedence is the
            // value Java reads.
            return __this.Precedence;
        }
#pragma warning restore android

        /// <summary>
        /// <para>Constructs a function of specified name</para>
        /// </summary>
        /// <java-name>
        /// public Function(java.lang.String funcIdentifier)
        /// </java-name>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe Function (string funcIdentifier)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means the object is already tied to a Java instance, as when Java
            // created it and the runtime is building its managed peer, so a second Java object
            // must not be made.
            if (Handle != IntPtr.Zero)
                return;

            // Local Java string for the identifier, needed only while the constructor call runs.
            IntPtr native_funcIdentifier = JNIEnv.NewString (funcIdentifier);
            try {
                // The argument array lives on the stack and is valid only until this constructor
                // returns.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_funcIdentifier);
                // Passing the runtime type means that, for a managed subclass, the Java class
                // created is the one registered for that subclass and not the abstract Function.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
                // StartCreateInstance allocates the Java object without running its constructor;
                // attaching the handle here lets Java virtual calls made during that constructor
                // find this managed object, and FinishCreateInstance then runs it.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
            } finally {
                // Runs even when construction throws, so the temporary string reference is always
                // released.
                JNIEnv.DeleteLocalRef (native_funcIdentifier);
            }
        }
#pragma warning disable android
        /// <summary>
        /// Cached delegate for the onEvaluation callback that Java uses to reach a managed
        /// override.
        /// </summary>
        static Delegate cb_onEvaluation_Ljava_util_List_;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetOnEvaluation_Ljava_util_List_Handler ()
        {
            if (cb_onEvaluation_Ljava_util_List_ == null)
                cb_onEvaluation_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEvaluation_Ljava_util_List_);
            return cb_onEvaluation_Ljava_util_List_;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_OnEvaluation_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Java list is wrapped without taking ownership, so the managed view reads the
            // caller's list directly and writes through to it.
            global::System.Collections.Generic.IList<global::Java.Lang.Object> p0 = global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            // The result is handed back as a new local reference for the Java caller.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnEvaluation (p0));
            return __ret;
        }
#pragma warning restore android

    }

    /// <summary>
    /// Concrete class the runtime can create when a Java Function object with no managed subclass
    /// reaches managed code, since the abstract Function cannot be created.
    /// </summary>
    [global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/ruleEngine/Function", DoNotGenerateAcw=true)]
    internal class FunctionInvoker : Function {

        /// <summary>
        /// Used only to wrap an existing Java object, never to create a new one.
        /// </summary>
        public FunctionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        /// <summary>
        /// Own table for the same Java class, so OnEvaluation below resolves against the Java
        /// implementation.
        /// </summary>
        internal new static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/ruleEngine/Function", typeof (FunctionInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// <para>Override this method to to perform the method calculation based on the inputs passed</para>
        /// </summary>
        /// <returns>
        /// <para>This should return a single entity object based on the method values passed</para>
        /// </returns>
        /// <java-name>
        /// public abstract java.lang.Object onEvaluation(java.util.List<java.lang.Object> params)
        /// </java-name>
        [global::Android.Runtime.Register ("onEvaluation", "(Ljava/util/List;)Ljava/lang/Object;", "GetOnEvaluation_Ljava_util_List_Handler")]
        public override unsafe global::Java.Lang.Object OnEvaluation (global::System.Collections.Generic.IList<global::Java.Lang.Object> p0)
        {
            // Gives a Java list handle for p0, building a new Java list when p0 is not already
            // backed by one.
            IntPtr native_p0 = global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                // InvokeAbstractObjectMethod always dispatches virtually because the Java method
                // has no body of its own in Function, so the Java object's own onEvaluation runs.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("onEvaluation.(Ljava/util/List;)Ljava/lang/Object;", this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Releases the list reference made above whether or not the Java call throws.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }
    }
}
