/*
 * Wraps the Java rule-engine Operator class so managed code can call it and subclass it, with the
 * same two-way bridge as Function. Managed reads of OperatorIdentifier, Precedence and
 * IsLeftToRightAssociative go to Java through the shared _members table, keyed by
 * name-and-signature strings. Java reaches managed overrides through the static n_ callbacks,
 * whose delegates are built on first request by the handlers named in the Register attributes. The
 * two constructors differ only in whether an associativity flag is also passed to the Java
 * constructor. OperatorInvoker covers Java Operator objects with no managed subclass and forwards
 * the two-operand OnEvaluation to Java.
 */
using System;
using Android.Runtime;
using Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine;
using Java.Interop;
using Java.Lang;

namespace Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine
{
    /// <summary>
    /// <para>Operator classes are abstract class that could be implemented to add new operators to the existing operators</para>
    /// </summary>
    /// <java-name>
    /// com/prideno/sdk/android/actions/rules/ruleEngine/Operator
    /// </java-name>
    [global::Android.Runtime.Register("com/prideno/sdk/android/actions/rules/ruleEngine/Operator", DoNotGenerateAcw = true)]
    public abstract class Operator : global::Java.Lang.Object
    {
        /// <summary>
        /// Lookup table for the Java Operator class; new hides the base table so method IDs are
        /// found on Operator rather than java.lang.Object.
        /// </summary>
        internal new static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/ruleEngine/Operator", typeof (global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator));

        /// <java-name>
        /// public abstract java.lang.Object onEvaluation(java.lang.Object firstOperand, java.lang.Object secondOperand)
        /// </java-name>
        [global::Android.Runtime.Register ("onEvaluation", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetOnEvaluation_Ljava_lang_Object_Ljava_lang_Object_Handler")]
        public abstract global::Java.Lang.Object OnEvaluation (global::Java.Lang.Object p0, global::Java.Lang.Object p1);

        /// <summary>
        /// Raw JNI class reference for the Java Operator class, read from the same table as
        /// ThresholdClass.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Returning this class's table makes inherited invoke logic resolve methods on Operator.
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
        /// Wraps an existing Java object; transfer sets whether the wrapper takes over, copies or
        /// leaves alone the reference.
        /// </summary>
        protected Operator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable android
        /// <summary>
        /// Cached delegate for the isLeftToRightAssociative callback, built once on first request
        /// and reused afterwards.
        /// </summary>
        static Delegate cb_isLeftToRightAssociative;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetIsLeftToRightAssociativeHandler ()
        {
            // CreateDelegate wraps the callback so a managed exception inside it is handled at the
            // JNI boundary.
            if (cb_isLeftToRightAssociative == null)
                cb_isLeftToRightAssociative = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLeftToRightAssociative);
            return cb_isLeftToRightAssociative;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static bool n_IsLeftToRightAssociative (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because native__this is borrowed from the Java caller and must stay
            // valid after the callback returns.
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The bool goes back to Java as a JNI boolean, so a managed override decides the
            // associativity Java reads.
            return __this.IsLeftToRightAssociative;
        }
#pragma warning restore android

        /// <java-name>
        /// public boolean isLeftToRightAssociative()
        /// </java-name>
        public virtual unsafe bool IsLeftToRightAssociative {
            [global::Android.Runtime.Register ("isLeftToRightAssociative", "()Z", "GetIsLeftToRightAssociativeHandler")]
            get {
                // Signature ()Z means no arguments and a Java boolean result.
                const string __id = "isLeftToRightAssociative.()Z";
        		// A boolean result is a plain value, so nothing needs releasing afterwards.
        		var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
        		return __rm;
            }
        }

#pragma warning disable android
        /// <summary>
        /// Cached delegate for the getOperatorIdentifier callback.
        /// </summary>
        static Delegate cb_getOperatorIdentifier;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetGetOperatorIdentifierHandler ()
        {
            if (cb_getOperatorIdentifier == null)
                cb_getOperatorIdentifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOperatorIdentifier);
            return cb_getOperatorIdentifier;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_GetOperatorIdentifier (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString makes a fresh local Java string from the managed identifier for the Java
            // caller.
            return JNIEnv.NewString (__this.OperatorIdentifier);
        }
#pragma warning restore android

        /// <java-name>
        /// public java.lang.String getOperatorIdentifier()
        /// </java-name>
        public virtual unsafe string OperatorIdentifier {
            [global::Android.Runtime.Register ("getOperatorIdentifier", "()Ljava/lang/String;", "GetGetOperatorIdentifierHandler")]
            get {
                const string __id = "getOperatorIdentifier.()Ljava/lang/String;";
        		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
        		// TransferLocalRef lets GetString free the returned local string reference once it
        		// is copied into a managed string.
        		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

#pragma warning disable android
        /// <summary>
        /// Cached delegate for the getPrecedence callback; it is separate from the one in Function
        /// because each class keeps its own static field.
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
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed Precedence value is returned to Java unchanged.
            return __this.Precedence;
        }
#pragma warning restore android

        /// <java-name>
        /// public int getPrecedence()
        /// </java-name>
        public virtual unsafe int Precedence {
            [global::Android.Runtime.Register ("getPrecedence", "()I", "GetGetPrecedenceHandler")]
            get {
                const string __id = "getPrecedence.()I";
        		// An int result comes back directly with no handle to convert.
        		var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
        		return __rm;
            }
        }

        /// <java-name>
        /// public Operator(java.lang.String operIdentifier, int precedence)
        /// </java-name>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;I)V", "")]
        public unsafe Operator (string operIdentifier, int precedence)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java object already exists for this instance, as when Java
            // created it first, so no second one is made.
            if (Handle != IntPtr.Zero)
                return;

            // Only the string needs a JNI reference; precedence is passed below as a plain int
            // value.
            IntPtr native_operIdentifier = JNIEnv.NewString (operIdentifier);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_operIdentifier);
                __args [1] = new JniArgumentValue (precedence);
                // Passing the runtime type makes a managed subclass create its own registered Java
                // class rather than the abstract Operator.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;I)V", ((object) this).GetType (), __args);
                // The Java object is allocated first and attached here so that Java virtual calls
                // made while its constructor runs can reach this managed object;
                // FinishCreateInstance then runs that constructor.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;I)V", this, __args);
            } finally {
                // Releases the temporary identifier string even if construction throws.
                JNIEnv.DeleteLocalRef (native_operIdentifier);
            }
        }

        /// <java-name>
        /// public Operator(java.lang.String operIdentifier, int precedence, boolean isLeftToRight)
        /// </java-name>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;IZ)V", "")]
        public unsafe Operator (string operIdentifier, int precedence, bool isLeftToRight)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the two-argument constructor: skip creation when a Java peer already
            // exists.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_operIdentifier = JNIEnv.NewString (operIdentifier);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_operIdentifier);
                __args [1] = new JniArgumentValue (precedence);
                // The flag is passed as a JNI boolean, matching the Z at the end of the signature.
                __args [2] = new JniArgumentValue (isLeftToRight);
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;IZ)V", ((object) this).GetType (), __args);
                // Same order as the other constructor: allocate, attach the handle, then run the
                // Java constructor with the three arguments.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;IZ)V", this, __args);
            } finally {
                // Only the string argument holds a JNI reference, so it is the only one released.
                JNIEnv.DeleteLocalRef (native_operIdentifier);
            }
        }
#pragma warning disable android
        /// <summary>
        /// Cached delegate for the two-operand onEvaluation callback.
        /// </summary>
        static Delegate cb_onEvaluation_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning restore android
#pragma warning disable android
        [global::System.Diagnostics.DebuggerHidden]
        static Delegate GetOnEvaluation_Ljava_lang_Object_Ljava_lang_Object_Handler ()
        {
            // The delegate type takes the JNI environment, the target object and two operand
            // handles, and returns one handle.
            if (cb_onEvaluation_Ljava_lang_Object_Ljava_lang_Object_ == null)
                cb_onEvaluation_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnEvaluation_Ljava_lang_Object_Ljava_lang_Object_);
            return cb_onEvaluation_Ljava_lang_Object_Ljava_lang_Object_;
        }

        [global::System.Diagnostics.DebuggerDisableUserUnhandledExceptions]
        static IntPtr n_OnEvaluation_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Each operand is wrapped without taking ownership, since the Java caller still owns
            // these references; a null handle gives a null operand.
            global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
            // The managed result goes back as a new local reference, and a null result gives a
            // null handle.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.OnEvaluation (p0, p1));
            return __ret;
        }
#pragma warning restore android

    }

    /// <summary>
    /// Concrete class the runtime can create for a Java Operator object with no managed subclass,
    /// since the abstract Operator cannot be created.
    /// </summary>
    [global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/ruleEngine/Operator", DoNotGenerateAcw=true)]
    internal class OperatorInvoker : Operator {

        /// <summary>
        /// Used only to wrap an existing Java object.
        /// </summary>
        public OperatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        /// <summary>
        /// Own table for the same Java class, so OnEvaluation below resolves against the Java
        /// implementation.
        /// </summary>
        internal new static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/ruleEngine/Operator", typeof (OperatorInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <java-name>
        /// public abstract java.lang.Object onEvaluation(java.lang.Object firstOperand, java.lang.Object secondOperand)
        /// </java-name>
        [global::Android.Runtime.Register ("onEvaluation", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetOnEvaluation_Ljava_lang_Object_Ljava_lang_Object_Handler")]
        public override unsafe global::Java.Lang.Object OnEvaluation (global::Java.Lang.Object p0, global::Java.Lang.Object p1)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null operand is passed as a null JNI reference; otherwise the existing handle is
            // passed without making a new reference, so there is nothing to release afterwards.
            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            // InvokeAbstractObjectMethod always dispatches virtually, so the Java object's own
            // onEvaluation runs.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("onEvaluation.(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
            // TransferLocalRef lets the returned wrapper take over the local reference to the
            // result.
            return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
