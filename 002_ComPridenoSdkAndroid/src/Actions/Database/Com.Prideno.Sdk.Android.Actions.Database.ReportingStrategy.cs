/*
 * Exposes the Java enum com.prideno.sdk.android.actions.database.ReportingStrategy to .NET through
 * JNI. Buffer and ForceSync read the Java constants BUFFER and FORCE_SYNC, and ValueOf and Values
 * call the enum's standard static methods. Every lookup goes through the shared _members table,
 * which is keyed by the JNI class name. Each instance wraps a handle to an existing Java enum
 * constant.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Actions.Database {

	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/database/ReportingStrategy", DoNotGenerateAcw=true)]
	public sealed class ReportingStrategy : global::Java.Lang.Enum {


		[global::Android.Runtime.Register ("BUFFER")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy Buffer {
			get {
				// The field id is the Java field name, a dot, then its JNI type signature. The
				// read returns a local reference that TransferLocalRef hands over to the wrapper,
				// so nothing is left to release here. Each access repeats the JNI read.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (_members.StaticFields.GetObjectValue ("BUFFER.Lcom/prideno/sdk/android/actions/database/ReportingStrategy;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("FORCE_SYNC")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy ForceSync {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (_members.StaticFields.GetObjectValue ("FORCE_SYNC.Lcom/prideno/sdk/android/actions/database/ReportingStrategy;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides the inherited class_ref, so code in this assembly gets the Java ReportingStrategy
		/// class handle held by _members.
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

		internal ReportingStrategy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/ReportingStrategy;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy ValueOf (string name)
		{
			// The Java string is a local reference, and the finally block deletes it whether
			// valueOf returns or throws. Java's valueOf matches exact constant names: "BUFFER"
			// gives Buffer, while "buffer" makes the Java call throw.
			var native_name = JNIEnv.NewString (name);
			try {
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/ReportingStrategy;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/prideno/sdk/android/actions/database/ReportingStrategy;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy[] Values ()
		{
			const string __id = "values.()[Lcom/prideno/sdk/android/actions/database/ReportingStrategy;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// values() takes no arguments, so null is passed. The Java array is turned into a
				// managed array with one wrapper per constant, in Java declaration order.
				return (global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Actions.Database.ReportingStrategy));
			} finally {
			}
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/actions/database/ReportingStrategy", typeof (ReportingStrategy));
	}
}
