/*
 * Exposes a Java enum from the SDK to .NET through JNI. Each static property reads one named
 * constant of the Java class and wraps it as a managed peer. The instance members forward calls to
 * the methods of that Java constant. All lookups go through the shared _members table, which
 * resolves fields and methods by their name and JNI signature strings, so those strings must match
 * the Java class exactly. Static ValueOf, ValueByString and Values turn strings into constants on
 * the Java side, and the managed class keeps no constant values of its own.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.Nio;

namespace Com.Prideno.Sdk.Android.Actions.Database {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']"
	[global::Android.Runtime.Register ("com/prideno/sdk/android/actions/database/DataContainer", DoNotGenerateAcw=true)]
	public sealed class DataContainer : global::Java.Lang.Enum {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='ANDROID']"
		[Register ("ANDROID")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Android {
			// Each read does a new JNI static-field lookup rather than returning a cached managed
			// value.
			get {
				// The key joins the Java field name and its JNI type descriptor with a dot. If the
				// Java constant is renamed and this string is not, the lookup fails at run time.
				// TransferLocalRef hands the returned local reference to the wrapper, so the
				// caller must not delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("ANDROID.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='ATTR']"
		[Register ("ATTR")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Attr {
			get {
				// Same lookup as Android with a different field name. A typo in the key part
				// before the dot breaks only this property.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("ATTR.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='EVENT']"
		[Register ("EVENT")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Event {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("EVENT.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='EVENT_CRITERIA']"
		[Register ("EVENT_CRITERIA")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer EventCriteria {
			get {
				// The Java field name keeps its underscore (EVENT_CRITERIA) even though the .NET
				// property is EventCriteria. The key must use the Java spelling.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("EVENT_CRITERIA.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='IOS']"
		[Register ("IOS")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Ios {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("IOS.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='JOURNEY']"
		[Register ("JOURNEY")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Journey {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("JOURNEY.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='LATEST_EVENT']"
		[Register ("LATEST_EVENT")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer LatestEvent {
			get {
				// As with EventCriteria, the key uses the Java name LATEST_EVENT, not the .NET
				// property name.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("LATEST_EVENT.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='PAGE']"
		[Register ("PAGE")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Page {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("PAGE.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='SCOPES']"
		[Register ("SCOPES")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Scopes {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("SCOPES.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='USER']"
		[Register ("USER")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer User {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("USER.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/field[@name='WEB']"
		[Register ("WEB")]
		public static global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer Web {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (_members.StaticFields.GetObjectValue ("WEB.Lcom/prideno/sdk/android/actions/database/DataContainer;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// JNI class handle of the Java enum. It belongs to _members' peer type, so it must not be
		/// deleted here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the table that the base Java.Lang.Object uses to resolve this type's members.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper binds, so calls resolved through _members target this enum.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java constant, with transfer saying whether the
		/// wrapper takes over the passed reference. The constructor is internal, so outside code
		/// gets instances only from the static properties and lookups.
		/// </summary>
		internal DataContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='isAnonymousUserContainer' and count(parameter)=0]"
		public unsafe bool IsAnonymousUserContainer {
			[Register ("isAnonymousUserContainer", "()Z", "")]
			get {
				// The call is dispatched on the Java object itself, so a constant whose Java body
				// overrides this method gives its own answer. The signature ()Z means no arguments
				// and a boolean return.
				bool __ret = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isAnonymousUserContainer.()Z", this, null);
				return __ret;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='isKnownUsersContainer' and count(parameter)=0]"
		public unsafe bool IsKnownUsersContainer {
			[Register ("isKnownUsersContainer", "()Z", "")]
			get {
				// Same dispatch as IsAnonymousUserContainer, so each constant may answer
				// differently.
				bool __ret = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isKnownUsersContainer.()Z", this, null);
				return __ret;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='getSDKID' and count(parameter)=0]"
		public unsafe string SDKID {
			[Register ("getSDKID", "()Ljava/lang/String;", "")]
			get {
				// The Java string's local reference is converted to a .NET string and released
				// because of TransferLocalRef. A Java null comes back as null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getSDKID.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='canBeStored' and count(parameter)=0]"
		[Register ("canBeStored", "()Z", "")]
		public unsafe bool CanBeStored ()
		{
			// Dispatched per constant like the properties above. The result comes entirely from
			// the Java side.
			bool __ret = _members.InstanceMethods.InvokeAbstractBooleanMethod ("canBeStored.()Z", this, null);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='valueByString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueByString", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/DataContainer;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer ValueByString (string e)
		{
			// Creates a Java string local reference for e, which has to live until the call
			// returns. The finally block frees it even if the Java method throws.
			IntPtr native_e = JNIEnv.NewString (e);
			try {
				// One stack slot, matching the single String parameter in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_e);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueByString.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/DataContainer;", __args);
				// The returned local reference becomes owned by the wrapper through
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_e);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/DataContainer;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer ValueOf (string name)
		{
			// Java enum valueOf matches constant names exactly. For example, ValueOf("USER")
			// yields the User constant, while ValueOf("user") raises Java's
			// IllegalArgumentException, which surfaces in .NET as a Java exception. The finally
			// block still releases native_name.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/actions/database/DataContainer;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.prideno.sdk.android.actions.database']/class[@name='DataContainer']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/prideno/sdk/android/actions/database/DataContainer;", "")]
		public static unsafe global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer[] Values ()
		{
			// Java's values() returns a new array in the enum's declaration order. GetArray copies
			// it into a managed array of wrappers and takes over the local reference.
			return (global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/prideno/sdk/android/actions/database/DataContainer;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Actions.Database.DataContainer));
		}

		/// <summary>
		/// Shared JNI member table for the Java class. Every property and method above resolves its
		/// field or method through it by name.signature keys, and it must match the Register name
		/// on the class.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/prideno/sdk/android/actions/database/DataContainer", typeof (DataContainer));
	}
}
