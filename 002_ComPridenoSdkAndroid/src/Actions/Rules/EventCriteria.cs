/*
 * Presents a Java rule-criteria object to managed code as a read-only view. Each property getter
 * calls the matching Java getter through JNI and turns the returned local reference into a managed
 * string or wrapper object. Values are filled in on the Java side, normally through the nested
 * Builder, whose Build result is wrapped by this type. The static _members table names the Java
 * class and caches method IDs under the __id strings. Each n_ callback and its cached delegate
 * lets Java reach a managed override of the same getter.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Rules
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/rules/EventCriteria", DoNotGenerateAcw=true)]
	public partial class EventCriteria : global::Java.Lang.Object
	{

		/// <summary>
		/// Cached delegate for n_GetAttribute. It stays null until the runtime asks for the handler
		/// named in the Register attribute, and is then reused for every later request.
		/// </summary>
		static Delegate cb_getAttribute;
#pragma warning disable 0169
		static Delegate GetGetAttributeHandler ()
		{
			// Lazy creation: the delegate is built once with the JNI shape (env, this) -> object
			// handle and kept in the static field.
			if (cb_getAttribute == null)
				cb_getAttribute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAttribute);
			return cb_getAttribute;
		}

		/// <summary>
		/// Called when Java invokes getAttribute on an object whose managed type overrides
		/// Attribute. The peer is looked up with DoNotTransfer because the JNI caller still owns
		/// native__this. The managed string goes back as a new Java string.
		/// </summary>
		static IntPtr n_GetAttribute (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Attribute);
		}
#pragma warning restore 0169

		public virtual unsafe string Attribute {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']/method[@name='getAttribute' and count(parameter)=0]"
			[Register ("getAttribute", "()Ljava/lang/String;", "GetGetAttributeHandler")]
			get {
				// Java method name and JNI signature joined by a dot. _members resolves and caches
				// the method ID under this key, so it must match the Java declaration exactly or
				// the lookup fails at the first call.
				const string __id = "getAttribute.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetString release the returned local reference after
				// copying the text, so repeated reads do not pile up local references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getAttributeCategory;
#pragma warning disable 0169
		static Delegate GetGetAttributeCategoryHandler ()
		{
			if (cb_getAttributeCategory == null)
				cb_getAttributeCategory = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAttributeCategory);
			return cb_getAttributeCategory;
		}

		/// <summary>
		/// Same callback pattern as n_GetAttribute, here returning the category string to Java.
		/// </summary>
		static IntPtr n_GetAttributeCategory (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AttributeCategory);
		}
#pragma warning restore 0169

		public virtual unsafe string AttributeCategory {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']/method[@name='getAttributeCategory' and count(parameter)=0]"
			[Register ("getAttributeCategory", "()Ljava/lang/String;", "GetGetAttributeCategoryHandler")]
			get {
				const string __id = "getAttributeCategory.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCurrentState;
#pragma warning disable 0169
		static Delegate GetGetCurrentStateHandler ()
		{
			if (cb_getCurrentState == null)
				cb_getCurrentState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentState);
			return cb_getCurrentState;
		}

		static IntPtr n_GetCurrentState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Unlike the string callbacks, this returns an object, so ToLocalJniHandle hands Java
			// a local reference to the Java object behind the returned Builder.
			return JNIEnv.ToLocalJniHandle (__this.CurrentState);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns whatever the Java getter reports as an EventCriteria$Builder, wrapped as a
		/// managed Builder. No managed copy is kept, so each read is a new JNI call.
		/// </summary>
		public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder CurrentState {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']/method[@name='getCurrentState' and count(parameter)=0]"
			[Register ("getCurrentState", "()Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;", "GetGetCurrentStateHandler")]
			get {
				const string __id = "getCurrentState.()Lcom/prideno/sdk/android/actions/rules/EventCriteria$Builder;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject takes over the local reference and reuses a managed peer already
				// registered for the same Java object when there is one.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getExpression;
#pragma warning disable 0169
		static Delegate GetGetExpressionHandler ()
		{
			if (cb_getExpression == null)
				cb_getExpression = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExpression);
			return cb_getExpression;
		}

		static IntPtr n_GetExpression (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Expression is an object, so it goes back to Java as a handle rather than through
			// NewString.
			return JNIEnv.ToLocalJniHandle (__this.Expression);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression Expression {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']/method[@name='getExpression' and count(parameter)=0]"
			[Register ("getExpression", "()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;", "GetGetExpressionHandler")]
			get {
				const string __id = "getExpression.()Lcom/prideno/sdk/android/actions/rules/ruleEngine/Expression;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.RuleEngine.Expression> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getFunction;
#pragma warning disable 0169
		static Delegate GetGetFunctionHandler ()
		{
			if (cb_getFunction == null)
				cb_getFunction = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFunction);
			return cb_getFunction;
		}

		static IntPtr n_GetFunction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Function);
		}
#pragma warning restore 0169

		public virtual unsafe string Function {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']/method[@name='getFunction' and count(parameter)=0]"
			[Register ("getFunction", "()Ljava/lang/String;", "GetGetFunctionHandler")]
			get {
				const string __id = "getFunction.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getId;
#pragma warning disable 0169
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		/// <summary>
		/// Like the other string getters, Id keeps no managed copy, and every read asks the Java
		/// object again.
		/// </summary>
		public virtual unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.rules']/class[@name='EventCriteria']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
				
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Shared by every getter here. It binds this managed type to the JNI class name and caches
		/// the class reference and method IDs. Because it is static readonly, the lookups happen
		/// once per process.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/actions/rules/EventCriteria", typeof (global::Com.Prideno.Sdk.Android.Actions.Rules.EventCriteria));

		/// <summary>
		/// new hides the class_ref of Java.Lang.Object, so class_ref within this type yields the
		/// EventCriteria class handle.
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
		/// These overrides give the base Java.Lang.Object the bound Java class handle and managed
		/// type, both taken from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java EventCriteria; transfer tells whether the new peer takes over the
		/// reference. GetObject takes this path, for example for the result of Builder.Build.
		/// </summary>
		protected EventCriteria (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
