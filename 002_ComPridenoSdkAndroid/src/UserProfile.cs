/*
 * Managed peer for the Java class UserProfile, whose class handle, peer members and threshold type
 * all come from the one static _members table.
 */
using System;
using Android.Runtime;

namespace Com.Prideno.Sdk.Android {


	[global::Android.Runtime.Register ("com/prideno/sdk/android/UserProfile", DoNotGenerateAcw=true)]
	public class UserProfile : global::Java.Lang.Object {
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
		/// The only constructor adopts an existing JNI reference, so instances only wrap Java
		/// objects that already exist.
		/// </summary>
		protected UserProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		internal static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/prideno/sdk/android/UserProfile", typeof (UserProfile));

	}
}
