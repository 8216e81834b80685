/*
 * Wraps the Java enum com.prideno.sdk.android.utils.Gender for .NET code over JNI. Female, Male
 * and Other each read a Java static field, while ValueByString, ValueOf and Values call Java
 * static methods. All of them resolve through the _members table built from the JNI class name,
 * and they turn the returned local references into managed wrappers. The constructor is internal
 * and only wraps an existing handle, so instances stand for Java constants.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Utils {

	[global::Android.Runtime.Register ("com/prideno/sdk/android/utils/Gender", DoNotGenerateAcw=true)]
	public sealed class Gender : global::Java.Lang.Enum {


		[global::Android.Runtime.Register ("FEMALE")]
		public static global::Com.Prideno.Sdk.Android.Utils.Gender Female {
			get {
				// Reads the static field named FEMALE with the JNI signature of Gender. The
				// wrapper takes over the local reference, and every call repeats the read instead
				// of caching it.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.Gender> (_members.StaticFields.GetObjectValue ("FEMALE.Lcom/prideno/sdk/android/utils/Gender;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MALE")]
		public static global::Com.Prideno.Sdk.Android.Utils.Gender Male {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.Gender> (_members.StaticFields.GetObjectValue ("MALE.Lcom/prideno/sdk/android/utils/Gender;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("OTHER")]
		public static global::Com.Prideno.Sdk.Android.Utils.Gender Other {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.Gender> (_members.StaticFields.GetObjectValue ("OTHER.Lcom/prideno/sdk/android/utils/Gender;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class handle
		/// and managed type this wrapper binds. Both come from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Gender (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("valueByString", "(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/Gender;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Utils.Gender ValueByString (string gender)
		{
			// Calls Java's own valueByString, and the Java side decides how the text maps to a
			// constant. This differs from ValueOf, which uses the standard exact-name enum lookup.
			// The argument's local reference is released in finally even when the Java call
			// throws.
			var native_gender = JNIEnv.NewString (gender);
			try {
				const string __id = "valueByString.(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/Gender;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_gender);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.Gender> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_gender);
			}
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/Gender;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Utils.Gender ValueOf (string name)
		{
			// Standard Java enum lookup: "MALE" gives Male, while an unknown or differently cased
			// name makes the Java method throw. The local string reference is still deleted by the
			// finally block.
			var native_name = JNIEnv.NewString (name);
			try {
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/Gender;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.Gender> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/prideno/sdk/android/utils/Gender;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Utils.Gender[] Values ()
		{
			const string __id = "values.()[Lcom/prideno/sdk/android/utils/Gender;";
			try {
				// values() takes no arguments, so null is passed. The Java array becomes a managed
				// Gender array in Java declaration order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return (global::Com.Prideno.Sdk.Android.Utils.Gender[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Utils.Gender));
			} finally {
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/utils/Gender", typeof (Gender));
	}
}
