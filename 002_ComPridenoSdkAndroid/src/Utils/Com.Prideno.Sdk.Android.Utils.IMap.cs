/*
 * Lets .NET call toMap on a Java object implementing the Java interface
 * com.prideno.sdk.android.utils.IMap, and lets Java call toMap on a .NET implementation. The
 * constructor checks the handle's type and keeps a global reference to the object's runtime class.
 * ToMap looks up the method id on that class once and then reuses it, and Dispose releases the
 * class reference. n_ToMap, reached through the delegate from GetToMapHandler, handles the
 * opposite direction.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Utils {

	[global::Android.Runtime.Register ("com/prideno/sdk/android/utils/IMap", DoNotGenerateAcw=true)]
	internal class IMapInvoker : global::Java.Lang.Object, global::Com.Prideno.Sdk.Android.Utils.IMap {
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Com.Prideno.Sdk.Android.Utils.IMap GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.IMap> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate is static because it runs inside the base constructor argument, before the
			// instance exists. A handle whose Java class does not implement IMap is rejected with
			// InvalidCastException before any wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.prideno.sdk.android.utils.IMap"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting only a nonzero reference and then zeroing it makes a second Dispose do
			// nothing.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMapInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes from the actual Java object, so GetMethodID in ToMap resolves toMap
			// on the concrete class. The local class reference is freed as soon as the global one
			// is taken.
			var type = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (type);
			JNIEnv.DeleteLocalRef (type);
		}

		static Delegate cb_toMap;
#pragma warning disable 0169
		static Delegate GetToMapHandler ()
		{
			if (cb_toMap == null)
				cb_toMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToMap);
			return cb_toMap;
		}

		static IntPtr n_ToMap (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because this handle belongs to the Java caller, so the wrapper
			// must not release it. The returned dictionary is converted to a new local handle for
			// Java.
			global::Com.Prideno.Sdk.Android.Utils.IMap __this = global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.IMap> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.ToMap ());
		}
#pragma warning restore 0169

		IntPtr id_toMap;
		public global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> ToMap ()
		{
			// The method id is cached per instance on the first call. The resulting Java map's
			// local reference is handed to the JavaDictionary wrapper.
			if (id_toMap == IntPtr.Zero)
				id_toMap = JNIEnv.GetMethodID (class_ref, "toMap", "()Ljava/util/Map;");
			return JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_toMap), JniHandleOwnership.TransferLocalRef);
		}

		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/utils/IMap", typeof (IMapInvoker));
	}
}
