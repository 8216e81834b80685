using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android {
	/// <summary>
	/// Wraps a Java object that implements User (what PrideNo.User() hands back), so .NET code can
	/// call it through IUser. Each call goes to the Java method through this type's peer members.
	/// </summary>
	[global::Android.Runtime.Register ("com/prideno/sdk/android/User", DoNotGenerateAcw=true)]
	internal class IUserInvoker : global::Java.Lang.Object, IUser {
		/// <summary>
		/// Global reference to the wrapped object's own runtime class, used as ThresholdClass. This
		/// instance owns it and releases it in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The class of the User interface itself, taken from _members. Validate only checks
		/// handles against this class, never uses it for calls.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This is the concrete Java class of the wrapped object, not the interface, so method
		/// lookups resolve against the real implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Gives back the existing managed peer for the handle when there is one, instead of always
		/// building a new invoker.
		/// </summary>
		public static new IUser GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUser> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle that does not implement User throws
		/// InvalidCastException before any peer is registered for it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.prideno.sdk.android.User"));
			return handle;
		}

		/// <summary>
		/// The global class reference is deleted before the base dispose. Zeroing it makes a second
		/// Dispose skip the delete instead of freeing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUserInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid for the current JNI
			// frame. It is promoted to a global one so it lives as long as this wrapper, and the
			// local is then dropped to free its slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		public unsafe void DeleteAttribute (string key)
		{
			// The JNI id is name, dot, then the Java signature. It must match the Java declaration
			// exactly, or the method lookup fails when the call is made.
			const string __id = "deleteAttribute.(Ljava/lang/String;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_key);
				// Invoked as an abstract (interface) method, so Java dispatches to whatever class
				// implements User.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// The local string reference is freed even when the Java method throws, so
				// repeated calls do not fill the local reference table.
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public unsafe void DeleteAttributes (global::System.Collections.Generic.IList<string> keys)
		{
			const string __id = "deleteAttributes.(Ljava/util/List;)V";
			// Gives a local reference to a java.util.List for the keys, which the finally block
			// must release.
			IntPtr native_keys = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (keys);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_keys);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_keys);
			}
		}

		public unsafe void LoggedIn (string userId)
		{
			const string __id = "loggedIn.(Ljava/lang/String;)V";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		public unsafe void LoggedOut ()
		{
			const string __id = "loggedOut.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		public unsafe void Login (string userId)
		{
			const string __id = "login.(Ljava/lang/String;)V";
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		public unsafe void Logout ()
		{
			const string __id = "logout.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		public unsafe void SetAttribute (string key, global::Java.Lang.Boolean value)
		{
			const string __id = "setAttribute.(Ljava/lang/String;Ljava/lang/Boolean;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				// A null managed value is passed as a JNI null. The handle of a non-null value is
				// borrowed from its wrapper and is not freed here.
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public unsafe void SetAttribute (string key, global::Java.Lang.Number value)
		{
			const string __id = "setAttribute.(Ljava/lang/String;Ljava/lang/Number;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public unsafe void SetAttribute (string key, string value)
		{
			const string __id = "setAttribute.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Both strings were created as local references, so both are released.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		public unsafe void SetAttribute (string key, global::Java.Util.Date value)
		{
			const string __id = "setAttribute.(Ljava/lang/String;Ljava/util/Date;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
			}
		}

		public unsafe void SetAttribute (string key, global::System.Collections.Generic.IList<global::Java.Lang.Object> values)
		{
			const string __id = "setAttribute.(Ljava/lang/String;Ljava/util/List;)V";
			IntPtr native_key = JNIEnv.NewString (key);
			// The list is turned into a local java.util.List reference, released in finally
			// together with the key.
			IntPtr native_values = global::Android.Runtime.JavaList<global::Java.Lang.Object>.ToLocalJniHandle (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_key);
				__args [1] = new JniArgumentValue (native_values);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_values);
			}
		}

		public unsafe void SetAttributes (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> attributes)
		{
			const string __id = "setAttributes.(Ljava/util/Map;)V";
			// The dictionary is passed as a java.util.Map local reference, owned and released by
			// this call.
			IntPtr native_attributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (attributes);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_attributes);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_attributes);
			}
		}

		public unsafe void SetBirthDate (global::Java.Lang.Integer year, global::Java.Lang.Integer month, global::Java.Lang.Integer day)
		{
			const string __id = "setBirthDate.(Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/Integer;)V";
			// No try/finally is needed: no local references are made here, and each argument is
			// either a borrowed wrapper handle or JNI null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((year == null) ? IntPtr.Zero : ((global::Java.Lang.Object) year).Handle);
			__args [1] = new JniArgumentValue ((month == null) ? IntPtr.Zero : ((global::Java.Lang.Object) month).Handle);
			__args [2] = new JniArgumentValue ((day == null) ? IntPtr.Zero : ((global::Java.Lang.Object) day).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		public unsafe void SetBirthDate (string birthDate)
		{
			const string __id = "setBirthDate.(Ljava/lang/String;)V";
			IntPtr native_birthDate = JNIEnv.NewString (birthDate);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_birthDate);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_birthDate);
			}
		}

		public unsafe void SetCompany (string company)
		{
			const string __id = "setCompany.(Ljava/lang/String;)V";
			IntPtr native_company = JNIEnv.NewString (company);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_company);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_company);
			}
		}

		public unsafe void SetEmail (string email)
		{
			const string __id = "setEmail.(Ljava/lang/String;)V";
			IntPtr native_email = JNIEnv.NewString (email);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_email);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_email);
			}
		}

		public unsafe void SetFirstName (string firstName)
		{
			const string __id = "setFirstName.(Ljava/lang/String;)V";
			IntPtr native_firstName = JNIEnv.NewString (firstName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_firstName);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_firstName);
			}
		}

		public unsafe void SetGender (global::Com.Prideno.Sdk.Android.Utils.Gender gender)
		{
			const string __id = "setGender.(Lcom/prideno/sdk/android/utils/Gender;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((gender == null) ? IntPtr.Zero : ((global::Java.Lang.Object) gender).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		public unsafe void SetHashedEmail (string hashedEmail)
		{
			const string __id = "setHashedEmail.(Ljava/lang/String;)V";
			IntPtr native_hashedEmail = JNIEnv.NewString (hashedEmail);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_hashedEmail);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_hashedEmail);
			}
		}

		public unsafe void SetHashedPhoneNumber (string hashedPhoneNumber)
		{
			const string __id = "setHashedPhoneNumber.(Ljava/lang/String;)V";
			IntPtr native_hashedPhoneNumber = JNIEnv.NewString (hashedPhoneNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_hashedPhoneNumber);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_hashedPhoneNumber);
			}
		}

		public unsafe void SetLastName (string lastName)
		{
			const string __id = "setLastName.(Ljava/lang/String;)V";
			IntPtr native_lastName = JNIEnv.NewString (lastName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_lastName);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_lastName);
			}
		}

		public unsafe void SetLocation (double latitude, double longitude)
		{
			// "DD" means two Java doubles, passed by value. No references are created, so nothing
			// has to be released.
			const string __id = "setLocation.(DD)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (latitude);
			__args [1] = new JniArgumentValue (longitude);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		public unsafe void SetOptIn (global::Com.Prideno.Sdk.Android.Channel channel, bool optIn)
		{
			// "Z" is the Java boolean, passed by value after the borrowed Channel handle.
			const string __id = "setOptIn.(Lcom/prideno/sdk/android/Channel;Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
			__args [1] = new JniArgumentValue (optIn);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		public unsafe void SetPhoneNumber (string phoneNumber)
		{
			const string __id = "setPhoneNumber.(Ljava/lang/String;)V";
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_phoneNumber);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_phoneNumber);
			}
		}

		public unsafe void SetUserProfile (global::Com.Prideno.Sdk.Android.UserProfile userProfile)
		{
			const string __id = "setUserProfile.(Lcom/prideno/sdk/android/UserProfile;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((userProfile == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userProfile).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Binds this type to the Java interface by its JNI name. It is static, so it is set before
		/// any instance calls java_class_ref or Validate.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/User", typeof (IUserInvoker));
	}
}
