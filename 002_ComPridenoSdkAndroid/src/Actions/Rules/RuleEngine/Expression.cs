/*
 * Wraps the SDK's Java Expression class, which can be built from a single expression string or
 * from a list of postfix tokens. It exposes the Java methods evaluate and getPostFixExpression.
 * Unlike the enum wrappers, this class can be created from .NET and subclassed. The constructors
 * create the Java object through _members, and the two virtual members carry registered handlers,
 * so a Java call on an instance of a managed subclass reaches the .NET override through the n_
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules.ruleEngine']/class[@name='Expression']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/ruleEngine/Expression", DoNotGenerateAcw=true)]
	public class Expression : global::Java.Lang.Object {

		/// <summary>
		/// Caches the delegate built by GetGetPostFixExpressionHandler.
		/// </summary>
		static Delegate cb_getPostFixExpression;
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Used by the runtime to wrap an Expression that already exists in Java.
		/// </summary>
		protected Expression (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules.ruleEngine']/class[@name='Expression']/constructor[@name='Expression' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Expression (string expression)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass instance activated from Java already has a handle here, so creating a
			// second Java object is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Local string reference passed as the single constructor argument. It is freed in the
			// finally block.
			IntPtr native_expression = JNIEnv.NewString (expression);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_expression);
				// For the exact type, the Java object is fully built here. For a managed subclass
				// it is only allocated here, and its constructor runs in FinishCreateInstance
				// after SetHandle has bound this wrapper, so constructor callbacks into overrides
				// can find it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_expression);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules.ruleEngine']/class[@name='Expression']/constructor[@name='Expression' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe Expression (global::System.Collections.Generic.IList<string> postFixExpression)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the string constructor, for objects created from Java.
			if (Handle != IntPtr.Zero)
				return;

			// Converts the .NET list of tokens into a java.util.List local reference. This
			// reference is released in the finally block once the Java constructor has run.
			IntPtr native_postFixExpression = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (postFixExpression);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_postFixExpression);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_postFixExpression);
			}
		}

		/// <summary>
		/// Caches the delegate built by GetEvaluateHandler.
		/// </summary>
		static Delegate cb_evaluate;
#pragma warning disable 0169
		static Delegate GetEvaluateHandler ()
		{
			// Built on first use, when the runtime binds evaluate for a managed subclass.
			if (cb_evaluate == null)
				cb_evaluate = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Evaluate);
			return cb_evaluate;
		}

		static IntPtr n_Evaluate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the managed Evaluate, which may be an override, and hands the result back to
			// Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Evaluate ());
		}
#pragma warning restore 0169

#pragma warning disable 0169
		static Delegate GetGetPostFixExpressionHandler ()
		{
			if (cb_getPostFixExpression == null)
				cb_getPostFixExpression = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPostFixExpression);
			return cb_getPostFixExpression;
		}

		static IntPtr n_GetPostFixExpression (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list, which may come from an override, back to a Java list
			// reference for the Java caller.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.PostFixExpression);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules.ruleEngine']/class[@name='Expression']/method[@name='getPostFixExpression' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<string> PostFixExpression {
			[Register ("getPostFixExpression", "()Ljava/util/List;", "GetGetPostFixExpressionHandler")]
			get {
				// Virtual dispatch on the Java side. The returned list is wrapped as a JavaList
				// view rather than copied, so its elements are read through JNI when accessed.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getPostFixExpression.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules.ruleEngine']/class[@name='Expression']/method[@name='evaluate' and count(parameter)=0]"
		[Register ("evaluate", "()Ljava/lang/Object;", "GetEvaluateHandler")]
		public virtual unsafe global::Java.Lang.Object Evaluate ()
		{
			// The result is a plain java.lang.Object that callers must convert to the concrete
			// type the expression yields. A Java null becomes null.
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeVirtualObjectMethod ("evaluate.()Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Member table for the Java Expression class. It is used by the constructors and both
		/// virtual members.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/ruleEngine/Expression", typeof (Expression));
	}
}
