/*
 * Wraps a Java object of the abstract RuleExecutor class so that each overridden member forwards
 * to that object's Java implementation through JNI. Every method follows the same path. It turns
 * managed arguments into JNI handles, packs them into a stack-allocated argument array and invokes
 * the Java method by its name and JNI signature through the shared static _members. It then wraps
 * any returned reference as a managed object. Local references made for arguments are released in
 * a finally block, so they are freed even when the Java call throws.
 */
using System;
using Android.Runtime;

namespace Com.Prideno.Sdk.Android.Actions.Rules {
	/// <summary>
	/// Binds this type to the Java class name. DoNotGenerateAcw=true means no Java callable wrapper
	/// is produced for it, so calls land on the existing Java class rather than on a new Java
	/// subclass.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/RuleExecutor", DoNotGenerateAcw=true)]
	internal class RuleExecutorInvoker : RuleExecutor {
		/// <summary>
		/// Wraps an existing Java instance. The transfer value tells the base how to treat the
		/// handle, for example whether it takes over a local reference or only borrows it.
		/// </summary>
		public RuleExecutorInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Points every instance at the single static _members table, so method lookups resolve
		/// against the Java RuleExecutor class.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

		/// <summary>
		/// Taken from _members, so it always agrees with the peer type registered at the bottom of
		/// the class.
		/// </summary>
		protected override Type ThresholdType => _members.ManagedPeerType;
		/// <summary>
		/// The attribute maps this override to the Java method and JNI signature. In
		/// "(Ljava/lang/String;)Ljava/lang/Object;", one String argument produces an Object. The
		/// handler name links the Java-to-managed direction.
		/// </summary>
		[global::Android.Runtime.Register ("evaluateInfixRule", "(Ljava/lang/String;)Ljava/lang/Object;", "GetEvaluateInfixRule_Ljava_lang_String_Handler")]
		public unsafe override Java.Lang.Object? EvaluateInfixRule (string? p0)
		{
			// Creates a JNI local reference holding the Java string. This method owns it and must
			// delete it.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// Space for a single argument on the stack. It is valid only for the duration of
				// this call, and nothing is allocated on the heap.
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				// The "name.signature" key must exactly match the Java method. The abstract invoke
				// always dispatches virtually to the Java object's own implementation.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("evaluateInfixRule.(Ljava/lang/String;)Ljava/lang/Object;", this, __args);
				// TransferLocalRef hands the returned local reference to the managed wrapper, so
				// it is not deleted here.
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the Java call throws. Without this, each call would leave a local
				// reference behind until the thread returns to Java.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		[global::Android.Runtime.Register ("evaluatePostfixRule", "(Ljava/util/List;)Ljava/lang/Object;", "GetEvaluatePostfixRule_Ljava_util_List_Handler")]
		public unsafe override Java.Lang.Object? EvaluatePostfixRule (global::System.Collections.Generic.IList<string?>? p0)
		{
			// Produces a local reference to a java.util.List for the managed list. That reference
			// is deleted in the finally block below.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("evaluatePostfixRule.(Ljava/util/List;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// The trailing "Z" in the signature is a Java boolean, so the result needs no wrapping and
		/// no reference cleanup.
		/// </summary>
		[global::Android.Runtime.Register ("evaluateRule", "(Ljava/lang/String;Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Z", "GetEvaluateRule_Ljava_lang_String_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler")]
		public unsafe override bool EvaluateRule (string? p0, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory? p1)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				// The category is passed through its existing handle without creating a new
				// reference, so only the string needs deleting. A null category becomes a JNI null
				// (IntPtr.Zero).
				__args [1] = new Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("evaluateRule.(Ljava/lang/String;Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Z", this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		/// <summary>
		/// No try/finally is needed here, because the only argument reuses an existing handle and
		/// no local reference is created.
		/// </summary>
		[global::Android.Runtime.Register ("evaluateRulesByCategory", "(Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Ljava/util/List;", "GetEvaluateRulesByCategory_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler")]
		protected unsafe override global::System.Collections.Generic.IList<string?>? EvaluateRulesByCategory (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory? p0)
		{
			Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
			__args [0] = new Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("evaluateRulesByCategory.(Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Ljava/util/List;", this, __args);
			// Wraps the returned java.util.List as an IList of strings. The wrapper takes over the
			// returned local reference.
			return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		[global::Android.Runtime.Register ("filterRenderingIds", "(Ljava/util/List;Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Ljava/util/List;", "GetFilterRenderingIds_Ljava_util_List_Lcom_prideno_sdk_android_utils_PrideNoConstant_RuleCategory_Handler")]
		protected unsafe override global::System.Collections.Generic.IList<string?>? FilterRenderingIds (global::System.Collections.Generic.IList<string?>? p0, global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory? p1)
		{
			// The list becomes a local reference, while the category in slot 1 reuses its handle.
			// This is why the finally block deletes only native_p0.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [2];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("filterRenderingIds.(Ljava/util/List;Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;)Ljava/util/List;", this, __args);
				return global::Android.Runtime.JavaList<string?>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		[global::Android.Runtime.Register ("getEventCriteriasForEvent", "(Ljava/lang/String;)Ljava/util/List;", "GetGetEventCriteriasForEvent_Ljava_lang_String_Handler")]
		protected unsafe override global::System.Collections.Generic.IList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria?>? GetEventCriteriasForEvent (string? p0)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getEventCriteriasForEvent.(Ljava/lang/String;)Ljava/util/List;", this, __args);
				// Each element of the returned Java list is exposed as an EventCriteria wrapper.
				return global::Android.Runtime.JavaList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		[global::Android.Runtime.Register ("getFunction", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/ruleEngine/Function;", "GetGetFunction_Ljava_lang_String_Handler")]
		public unsafe override global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function? GetFunction (string? p0)
		{
			// The name is passed as a Java string. The returned Function is wrapped below, taking
			// over the returned local reference.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getFunction.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/ruleEngine/Function;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Function> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		[global::Android.Runtime.Register ("getOperator", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/ruleEngine/Operator;", "GetGetOperator_Ljava_lang_String_Handler")]
		public unsafe override global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator? GetOperator (string? p0)
		{
			// Follows the same steps as GetFunction, but resolves an Operator from the given
			// string.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getOperator.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/rules/ruleEngine/Operator;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Operator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("reset", "()V", "GetResetHandler")]
		protected unsafe override void Reset ()
		{
			// The method takes no parameters, so null is passed instead of an argument array,
			// matching the "()V" signature.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("reset.()V", this, null);
		}
		[global::Android.Runtime.Register ("setCompetingIds", "(Ljava/util/List;)V", "GetSetCompetingIds_Ljava_util_List_Handler")]
		protected unsafe override void SetCompetingIds (global::System.Collections.Generic.IList<string?>? p0)
		{
			// Converts the managed list to a Java list reference for the void call. The reference
			// is released in the finally block.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string?>.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setCompetingIds.(Ljava/util/List;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		[global::Android.Runtime.Register ("setEventCriteriaMap", "(Ljava/util/Map;)V", "GetSetEventCriteriaMap_Ljava_util_Map_Handler")]
		protected unsafe override void SetEventCriteriaMap (global::System.Collections.Generic.IDictionary<string?, global::System.Collections.Generic.IList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria?>?>? p0)
		{
			// Converts the managed map, whose values are lists of EventCriteria, into a
			// java.util.Map local reference. The "(Ljava/util/Map;)V" signature expects exactly
			// this type.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria?>?>.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setEventCriteriaMap.(Ljava/util/Map;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}
		[global::Android.Runtime.Register ("setRuleMap", "(Ljava/util/Map;)V", "GetSetRuleMap_Ljava_util_Map_Handler")]
		protected unsafe override void SetRuleMap (global::System.Collections.Generic.IDictionary<string?, global::Com.Prideno.Sdk.Android.Actions.Rules.Rule?>? p0)
		{
			// Converts the string-to-Rule map into a java.util.Map local reference. Rule values
			// must be Java-backed objects so they can be carried across JNI.
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Com.Prideno.Sdk.Android.Actions.Rules.Rule>.ToLocalJniHandle (p0);
			try {
				Java.Interop.JniArgumentValue* __args = stackalloc Java.Interop.JniArgumentValue [1];
				__args [0] = new Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setRuleMap.(Ljava/util/Map;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// A single static table shared by every instance. It ties the Java class name to this
		/// managed type and caches method lookups keyed by the "name.signature" strings used above.
		/// If a key and its Register attribute disagree, that method cannot be resolved.
		/// </summary>
		internal static readonly Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/rules/RuleExecutor", typeof (RuleExecutorInvoker));
	}
}
