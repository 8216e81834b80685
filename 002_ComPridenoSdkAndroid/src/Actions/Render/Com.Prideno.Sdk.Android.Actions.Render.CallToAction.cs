/*
 * Exposes a Java call-to-action object to .NET through JNI. Each member looks up a Java
 * constructor, field or method by its name and JNI signature in the shared _members table, then
 * marshals strings, booleans and object handles across. Calls run in both directions: the getters
 * and SetAction invoke the Java side, while the static n_* callbacks, built lazily by the
 * Get*Handler methods named in the Register attributes, let Java reach overrides in .NET
 * subclasses. Strings are turned into Java local references before a call and deleted in finally
 * blocks, and returned local references are handed to GetString, GetObject or GetArray with
 * TransferLocalRef so those calls take ownership. The nested TYPE class wraps a Java enum with its
 * two constants and its lookup methods.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Render {
	/// <summary>
	/// <para>Call to action button information holder class.</para>
	/// </summary>
	/// <java-name>
	/// com/prideno/sdk/android/actions/render/CallToAction
	/// </java-name>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/render/CallToAction", DoNotGenerateAcw=true)]
	public partial class CallToAction : global::Java.Lang.Object {
		/// <summary>
		/// JNI handle of the Java class, resolved through _members, so other bindings can refer to
		/// this class without looking it up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this class's own table makes the inherited Java.Lang.Object machinery resolve
		/// members against CallToAction rather than a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and which managed
		/// type this binding level stands for, so it can tell calls on a plain CallToAction apart
		/// from calls on a .NET subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// One lookup table per binding class, keyed by the Java class name; every "name.signature"
		/// string in this class is resolved through it, so each string must match the Java member
		/// exactly or the lookup fails at run time.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =				new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/render/CallToAction", typeof (global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction));

		[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/render/CallToAction$TYPE", DoNotGenerateAcw=true)]
		public sealed partial class TYPE : global::Java.Lang.Enum {

			/// <summary>
			/// TYPE needs its own table because the nested enum is a separate Java class, named
			/// with the $ separator.
			/// </summary>
			internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/render/CallToAction$TYPE", typeof (global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE));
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
			/// Used by the runtime to wrap an existing Java enum constant; being internal, .NET
			/// code cannot make new constants, only obtain the Java ones.
			/// </summary>
			internal TYPE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			[global::Android.Runtime.Register ("LAUNCH_ACTIVITY")]
			public static Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE LaunchActivity {
				get {
					// Field id is the field name, a dot, then the field's JNI type descriptor; the
					// static field is read from Java on every access and the returned local
					// reference is given to GetObject to own.
					const string __id = "LAUNCH_ACTIVITY.Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup as LaunchActivity, differing only in the field name.
			/// </summary>
			[global::Android.Runtime.Register ("LINK")]
			public static Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE Link {
				get {
					const string __id = "LINK.Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction.TYPE']/method[@name='valueFromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueFromString", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;", "")]
			public static unsafe Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE ValueFromString (string s)
			{
				// The Java string is a local reference created for this call alone; the finally
				// block deletes it even when the Java method throws.
				IntPtr native_s = JNIEnv.NewString (s);
				try {
					// Argument block sized to the one parameter; it lives on the stack only for
					// the duration of this call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_s);
					// Differs from ValueOf only in which static Java method is called; the result
					// is wrapped as a TYPE.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueFromString.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;", __args);
					return global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_s);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction.TYPE']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;", "")]
			public static unsafe Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE ValueOf (string name)
			{
				// valueOf is the standard Java enum lookup: it matches a constant's declared name
				// exactly, so "LINK" yields Link, while any other name makes Java throw
				// IllegalArgumentException, which reaches the .NET caller as an exception.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;", __args);
					return global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction.TYPE']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;", "")]
			public static unsafe Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE[] Values ()
			{
				const string __id = "values.()[Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;";
				// Calls the enum's values() with no arguments and builds a .NET array of TYPE
				// wrappers from the returned Java array, taking ownership of its local reference.
				return (Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE));
			}

		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned by a Java method; the
		/// transfer flag says whether the wrapper takes over the given reference.
		/// </summary>
		protected CallToAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZZ)V", "")]
		public unsafe CallToAction (string id, string text, string action, bool isPrime, bool isNative) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached to this instance, creating another Java object
			// would replace it, so the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_text = JNIEnv.NewString (text);
			IntPtr native_action = JNIEnv.NewString (action);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_text);
				__args [2] = new JniArgumentValue (native_action);
				__args [3] = new JniArgumentValue (isPrime);
				__args [4] = new JniArgumentValue (isNative);
				// Passing GetType() lets a .NET subclass get an instance of its own Java class
				// instead of a plain CallToAction. The handle is set between the start and finish
				// steps so the Java constructor, run in the finish step, acts on the object now
				// bound to this wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZZ)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;ZZ)V", this, __args);
			} finally {
				// The Java constructor has finished with the strings, so their local references
				// are released here.
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_text);
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-.NET path of getAction; it is built on first request and
		/// reused afterwards.
		/// </summary>
		static Delegate cb_getAction;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the Action getter; the runtime asks for it when it
		/// registers native methods for a .NET subclass that overrides Action.
		/// </summary>
		static Delegate GetGetActionHandler ()
		{
			if (cb_getAction == null)
				cb_getAction = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetAction);
			return cb_getAction;
		}
#pragma warning restore 0169

		/// <summary>
		/// Finds the managed object with DoNotTransfer because the reference belongs to the calling
		/// Java frame, reads the possibly overridden Action, and returns a new Java string for Java
		/// to own.
		/// </summary>
		static IntPtr n_GetAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Action);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='getAction' and count(parameter)=0]"
		public virtual unsafe string Action {
			[Register ("getAction", "()Ljava/lang/String;", "GetGetActionHandler")]
			get {
				const string __id = "getAction.()Ljava/lang/String;";
				// A virtual call, so an override in a Java subclass is the one that runs;
				// GetString takes ownership of the returned local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getFullActionUri;
#pragma warning disable 0169
		/// <summary>
		/// Same handler pattern as GetGetActionHandler, serving overrides of the protected
		/// FullActionUri.
		/// </summary>
		static Delegate GetGetFullActionUriHandler ()
		{
			if (cb_getFullActionUri == null)
				cb_getFullActionUri = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetFullActionUri);
			return cb_getFullActionUri;
		}
#pragma warning restore 0169

		static IntPtr n_GetFullActionUri (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.FullActionUri);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='getFullActionUri' and count(parameter)=0]"
		protected virtual unsafe string FullActionUri {
			[Register ("getFullActionUri", "()Ljava/lang/String;", "GetGetFullActionUriHandler")]
			get {
				const string __id = "getFullActionUri.()Ljava/lang/String;";
				// Like Action, but protected, so it can only be read from this class and its
				// subclasses.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getId;
#pragma warning disable 0169
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}
#pragma warning restore 0169

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='getId' and count(parameter)=0]"
		public virtual unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isNative;
#pragma warning disable 0169
		static Delegate GetIsNativeHandler ()
		{
			if (cb_isNative == null)
				cb_isNative = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool>) n_IsNative);
			return cb_isNative;
		}
#pragma warning restore 0169

		/// <summary>
		/// Booleans cross JNI as plain values, so this callback and the IsNative getter have no
		/// references to create or release.
		/// </summary>
		static bool n_IsNative (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsNative;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='isNative' and count(parameter)=0]"
		public virtual unsafe bool IsNative {
			[Register ("isNative", "()Z", "GetIsNativeHandler")]
			get {
				const string __id = "isNative.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_isPrimeAction;
#pragma warning disable 0169
		static Delegate GetIsPrimeActionHandler ()
		{
			if (cb_isPrimeAction == null)
				cb_isPrimeAction = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool>) n_IsPrimeAction);
			return cb_isPrimeAction;
		}
#pragma warning restore 0169

		static bool n_IsPrimeAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPrimeAction;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='isPrimeAction' and count(parameter)=0]"
		public virtual unsafe bool IsPrimeAction {
			[Register ("isPrimeAction", "()Z", "GetIsPrimeActionHandler")]
			get {
				const string __id = "isPrimeAction.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getText;
#pragma warning disable 0169
		static Delegate GetGetTextHandler ()
		{
			if (cb_getText == null)
				cb_getText = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetText);
			return cb_getText;
		}
#pragma warning restore 0169

		static IntPtr n_GetText (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Text);
		}

		static Delegate cb_setText_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetText_Ljava_lang_String_Handler ()
		{
			if (cb_setText_Ljava_lang_String_ == null)
				cb_setText_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetText_Ljava_lang_String_);
			return cb_setText_Ljava_lang_String_;
		}
#pragma warning restore 0169

		static void n_SetText_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_text)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming string is read with DoNotTransfer because Java still owns that
			// reference.
			string text = JNIEnv.GetString (native_text, JniHandleOwnership.DoNotTransfer);
			__this.Text = text;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='getText' and count(parameter)=0]"
		public virtual unsafe string Text {
			[Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler")]
			get {
				const string __id = "getText.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setText", "(Ljava/lang/String;)V", "GetSetText_Ljava_lang_String_Handler")]
			set {
				const string __id = "setText.(Ljava/lang/String;)V";
				// The new text becomes a temporary Java string, passed to setText and then deleted
				// in the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}
#pragma warning restore 0169

		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enum wrapper is handed back to Java as a fresh local reference, which Java then
			// owns.
			return JNIEnv.ToLocalJniHandle (__this.Type);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='getType' and count(parameter)=0]"
		public virtual unsafe Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE Type {
			[Register ("getType", "()Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;", "GetGetTypeHandler")]
			get {
				const string __id = "getType.()Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;";
				// Returns the TYPE wrapper for whatever constant the Java object reports, for
				// example Link.
				return global::Java.Lang.Object.GetObject<Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The long name spells out the JNI parameter types of setAction, which keeps its cached
		/// delegate distinct from any other overload.
		/// </summary>
		static Delegate cb_setAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_;
#pragma warning disable 0169
		static Delegate GetSetAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_Handler ()
		{
			if (cb_setAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_ == null)
				cb_setAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_);
			return cb_setAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_;
		}
#pragma warning restore 0169

		static void n_SetAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_action, IntPtr native_type, IntPtr native_context)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string action = JNIEnv.GetString (native_action, JniHandleOwnership.DoNotTransfer);
			// Type and context are wrapped with DoNotTransfer because the Java caller still owns
			// those references.
			global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE type = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE> (native_type, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer);
			__this.SetAction (action, type, context);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CallToAction']/method[@name='setAction' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.prideno.sdk.android.actions.render.CallToAction$TYPE'] and parameter[3][@type='android.content.Context']]"
		[Register ("setAction", "(Ljava/lang/String;Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;Landroid/content/Context;)V", "GetSetAction_Ljava_lang_String_Lcom_prideno_sdk_android_actions_render_CallToAction_TYPE_Landroid_content_Context_Handler")]
		public virtual unsafe void SetAction (string action, global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction.TYPE type, global::Android.Content.Context context)
		{
			const string __id = "setAction.(Ljava/lang/String;Lcom/prideno/sdk/android/actions/render/CallToAction$TYPE;Landroid/content/Context;)V";
			IntPtr native_action = JNIEnv.NewString (action);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_action);
				// A null type or context is sent to Java as a zero handle. Only action gets a
				// fresh local reference, so only action is deleted in the finally block; the type
				// and context handles stay with their wrappers.
				__args [1] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [2] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_action);
			}
		}

	}
}
