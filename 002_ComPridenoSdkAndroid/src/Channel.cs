/*
 * Exposes a Java enum of delivery channels to C# through JNI. Each static property reads the
 * matching static field of the Java class and wraps the returned reference as a managed Channel,
 * while the instance and static methods forward to Java methods looked up by name and JNI
 * signature. Every lookup goes through the shared _members table, which is bound to the Java class
 * name and to this managed type, so class_ref, ThresholdClass and ThresholdType all describe the
 * same Java class. Results come back as local references whose ownership passes to the wrapping
 * call.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android {
	/// <summary>
	/// Register ties this type to the existing Java class, and DoNotGenerateAcw means no Java
	/// wrapper class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/Channel", DoNotGenerateAcw=true)]
	public sealed class Channel : global::Java.Lang.Enum {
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
		/// Static initialisers run before the first static access, so every property and method
		/// below can rely on this table being ready.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/Channel", typeof (Channel));

		[global::Android.Runtime.Register ("EMAIL")]
		public static global::Com.Prideno.Sdk.Android.Channel Email {
			get {
				// The field key joins the Java field name with its JNI type descriptor.
				// TransferLocalRef hands the local reference to GetObject, so it is not deleted
				// here, and each read repeats the field lookup.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Channel> (_members.StaticFields.GetObjectValue ("EMAIL.Lcom/prideno/sdk/android/Channel;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("IN_APP")]
		public static global::Com.Prideno.Sdk.Android.Channel InApp {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Channel> (_members.StaticFields.GetObjectValue ("IN_APP.Lcom/prideno/sdk/android/Channel;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PUSH")]
		public static global::Com.Prideno.Sdk.Android.Channel Push {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Channel> (_members.StaticFields.GetObjectValue ("PUSH.Lcom/prideno/sdk/android/Channel;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("SMS")]
		public static global::Com.Prideno.Sdk.Android.Channel Sms {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Channel> (_members.StaticFields.GetObjectValue ("SMS.Lcom/prideno/sdk/android/Channel;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("WHATSAPP")]
		public static global::Com.Prideno.Sdk.Android.Channel Whatsapp {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Channel> (_members.StaticFields.GetObjectValue ("WHATSAPP.Lcom/prideno/sdk/android/Channel;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The runtime uses this to wrap a Java reference it already holds, and transfer says
		/// whether the wrapper takes that reference over.
		/// </summary>
		internal Channel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Channel']/method[@name='getUserAttributeKey' and count(parameter)=0]"
		public unsafe string UserAttributeKey {
			[global::Android.Runtime.Register ("getUserAttributeKey", "()Ljava/lang/String;", "")]
			get {
			const string __id = "getUserAttributeKey.()Ljava/lang/String;";
				// InvokeAbstractObjectMethod dispatches virtually, so a method body that a single
				// Java constant overrides is still reached. GetString converts the returned
				// java.lang.String and takes over its local reference.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Channel']/method[@name='getChannel' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getChannel", "()Ljava/lang/String;", "")]
		public unsafe string GetChannel ()
		{
			const string __id = "getChannel.()Ljava/lang/String;";
			// This uses the same virtual dispatch as UserAttributeKey, but calls a different Java
			// method.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Channel']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/Channel;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Channel ValueOf (string name)
		{
			// The Java copy of name is a local reference that this method owns, which is why the
			// call below sits in try/finally.
			var native_name = JNIEnv.NewString (name);
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/Channel;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// valueOf("SMS") returns the same Java constant that the Sms property reads. An
				// unknown name makes Java throw, and that exception reaches the caller after the
				// finally block has run.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Without this delete, each call would leak one local reference until the JNI
				// frame ends.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android']/class[@name='Channel']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/prideno/sdk/android/Channel;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Channel[] Values ()
		{
			const string __id = "values.()[Lcom/prideno/sdk/android/Channel;";
			// values() returns a new Java array on each call. GetArray builds a managed Channel
			// array from it and takes over the array's local reference.
			return (global::Com.Prideno.Sdk.Android.Channel[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Channel));
		}

	}
}
