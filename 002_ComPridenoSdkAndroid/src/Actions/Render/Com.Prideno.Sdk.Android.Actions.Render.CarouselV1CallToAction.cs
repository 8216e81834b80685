/*
 * Binds a Java subclass of CallToAction that adds a readable and writable image URL and is built
 * from four strings, with no flags. Its own _members and class_ref hide the base ones, so the new
 * constructor and ImageURL resolve against the subclass's Java class. Inherited members such as
 * Text and Action still resolve through CallToAction's table, but they make virtual calls on this
 * instance, so Java overrides in the subclass take effect. Strings follow the same local-reference
 * rules as the base: they are created per call and deleted in finally.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Render {
	/// <java-name>
	/// com/prideno/sdk/android/actions/render/CarouselV1CallToAction
	/// </java-name>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/render/CarouselV1CallToAction", DoNotGenerateAcw=true)]
	public partial class CarouselV1CallToAction : global::Com.Prideno.Sdk.Android.Actions.Render.CallToAction {
		/// <summary>
		/// The new modifier hides the base class_ref so this class reports its own Java class
		/// handle.
		/// </summary>
		internal static new IntPtr class_ref {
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
		/// Separate table for the subclass; the base class's code keeps using
		/// CallToAction._members, because a static field reference is fixed to the class that
		/// declares it.
		/// </summary>
		internal static new readonly global::Java.Interop.JniPeerMembers _members =				new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/render/CarouselV1CallToAction", typeof (global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction));

		protected CarouselV1CallToAction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe CarouselV1CallToAction (string id, string text, string action, string imageURL) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the base constructor: an existing Java peer is kept and no
			// second object is made.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_text = JNIEnv.NewString (text);
			IntPtr native_action = JNIEnv.NewString (action);
			IntPtr native_imageURL = JNIEnv.NewString (imageURL);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_text);
				__args [2] = new JniArgumentValue (native_action);
				__args [3] = new JniArgumentValue (native_imageURL);
				// Uses this class's four-string constructor signature. The base's five-argument
				// constructor is bypassed, because base(IntPtr.Zero, ...) only sets up an empty
				// wrapper.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_text);
				JNIEnv.DeleteLocalRef (native_action);
				// Deletes all four string references once the Java constructor has run, including
				// on failure.
				JNIEnv.DeleteLocalRef (native_imageURL);
			}
		}

		static Delegate cb_getImageURL;
#pragma warning disable 0169
		static Delegate GetGetImageURLHandler ()
		{
			if (cb_getImageURL == null)
				cb_getImageURL = JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetImageURL);
			return cb_getImageURL;
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-.NET path for getImageURL, used when a .NET subclass overrides ImageURL; the
		/// result goes back as a new Java string.
		/// </summary>
		static IntPtr n_GetImageURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ImageURL);
		}

		static Delegate cb_setImageURL_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetImageURL_Ljava_lang_String_Handler ()
		{
			if (cb_setImageURL_Ljava_lang_String_ == null)
				cb_setImageURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetImageURL_Ljava_lang_String_);
			return cb_setImageURL_Ljava_lang_String_;
		}
#pragma warning restore 0169

		static void n_SetImageURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imageURL)
		{
			global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Render.CarouselV1CallToAction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming URL string is read with DoNotTransfer because the Java caller still
			// owns that reference.
			string imageURL = JNIEnv.GetString (native_imageURL, JniHandleOwnership.DoNotTransfer);
			__this.ImageURL = imageURL;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.render']/class[@name='CarouselV1CallToAction']/method[@name='getImageURL' and count(parameter)=0]"
		public virtual unsafe string ImageURL {
			[Register ("getImageURL", "()Ljava/lang/String;", "GetGetImageURLHandler")]
			get {
				const string __id = "getImageURL.()Ljava/lang/String;";
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setImageURL", "(Ljava/lang/String;)V", "GetSetImageURL_Ljava_lang_String_Handler")]
			set {
				const string __id = "setImageURL.(Ljava/lang/String;)V";
				// The value becomes a temporary Java string that is deleted after setImageURL
				// returns or throws.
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

	}
}
