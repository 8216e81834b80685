/*
 * Mirrors the SDK's Java enum of update operations. Each of the three static properties fetches
 * one Java constant by field name and JNI descriptor and wraps it. The static lookups convert
 * strings to constants on the Java side. Every access goes through the shared _members table, and
 * no constant is cached in managed code. These are the values the change-listener invoker passes
 * as the fourth onChange argument.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace Com.Prideno.Sdk.Android.Actions.Database {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/database/Operation", DoNotGenerateAcw=true)]
	public sealed class Operation : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']/field[@name='FORCE_UPDATE']"
		[Register ("FORCE_UPDATE")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.Operation ForceUpdate {
			get {
				// The key joins the Java field name FORCE_UPDATE with its JNI descriptor. The
				// returned local reference is owned by the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (_members.StaticFields.GetObjectValue ("FORCE_UPDATE.Lcom/prideno/sdk/android/actions/database/Operation;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']/field[@name='INCREMENT']"
		[Register ("INCREMENT")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.Operation Increment {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (_members.StaticFields.GetObjectValue ("INCREMENT.Lcom/prideno/sdk/android/actions/database/Operation;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']/field[@name='OPT_UPDATE']"
		[Register ("OPT_UPDATE")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.Operation OptUpdate {
			get {
				// The key uses the Java spelling OPT_UPDATE rather than the property name
				// OptUpdate.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (_members.StaticFields.GetObjectValue ("OPT_UPDATE.Lcom/prideno/sdk/android/actions/database/Operation;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// JNI class handle owned by _members' peer type. It must not be deleted here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members point the base class at this enum's Java class and managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap existing constants. Because it is internal, outside code
		/// cannot create instances.
		/// </summary>
		internal Operation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']/method[@name='valueByString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueByString", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/Operation;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.Operation ValueByString (string operation)
		{
			// The Java string local reference must outlive the call. The finally block releases it
			// whether the lookup returns or throws.
			IntPtr native_operation = JNIEnv.NewString (operation);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_operation);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueByString.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/Operation;", __args);
				// What the Java method returns for an unrecognised string is decided by the Java
				// method itself. The wrapper only takes ownership of the result.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_operation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/Operation;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.Operation ValueOf (string name)
		{
			// Exact-name match. For example, ValueOf("INCREMENT") yields Increment, but
			// ValueOf("Increment") makes Java throw IllegalArgumentException, which reaches .NET
			// as a Java exception.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/Operation;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.Operation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs on both the success path and the exception path.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='Operation']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/prideno/sdk/android/actions/database/Operation;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.Operation[] Values ()
		{
			// Copies the Java array returned by values(), in declaration order, into a managed
			// array of wrappers.
			return (global::Com.Prideno.Sdk.Android.Actions.Database.Operation[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/prideno/sdk/android/actions/database/Operation;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Actions.Database.Operation));
		}

		/// <summary>
		/// Member table for the Java Operation class, shared by every member above.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/database/Operation", typeof (Operation));
	}
}
