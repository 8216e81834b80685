/*
 * Brings the Java class com.prideno.sdk.android.utils.PrideNoConstant into .NET. Four static
 * properties read its Java static fields, a public constructor creates a new Java instance, and
 * the nested types Entity, RuleCategory and STYLE wrap its inner Java enums. Each type has its own
 * _members table keyed by its JNI class name, and every field read or method call goes through
 * that table. Properties read the Java field on every access, so a Java-side change to a field
 * shows up on the next read.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Prideno.Sdk.Android.Utils {

	[global::Android.Runtime.Register ("com/prideno/sdk/android/utils/PrideNoConstant", DoNotGenerateAcw=true)]
	public class PrideNoConstant : global::Java.Lang.Object {


		[global::Android.Runtime.Register ("ScopeMetric")]
		public static global::System.Collections.Generic.IList<string> ScopeMetric {
			get {
				// "[Ljava/lang/String;" is the JNI signature of a Java String array. The local
				// reference from the read is handed to the JavaArray wrapper, which presents it as
				// an IList of strings.
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.StaticFields.GetObjectValue ("ScopeMetric.[Ljava/lang/String;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("THREAD_STATS_TAG")]
		public static int ThreadStatsTag {
			get {
				// "THREAD_STATS_TAG.I" names an int field, so it is read as a primitive and there
				// is no reference to release. The value is whatever Java holds at the moment of
				// the call.
				int __ret = _members.StaticFields.GetInt32Value ("THREAD_STATS_TAG.I");
				return __ret;
			}
		}

		[global::Android.Runtime.Register ("entityTypeIdentifierList")]
		public static global::System.Collections.IList EntityTypeIdentifierList {
			get {
				// The Java field is a raw java.util.List, so it surfaces as a non-generic IList
				// whose elements are the Java objects the list holds. The wrapper takes over the
				// local reference.
				return global::Android.Runtime.JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("entityTypeIdentifierList.Ljava/util/List;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("priorityMap")]
		public static global::System.Collections.IDictionary PriorityMap {
			get {
				// Same pattern for a java.util.Map: the result is a non-generic IDictionary, and
				// the key and value types are whatever the Java map holds.
				return global::Android.Runtime.JavaDictionary.FromJniHandle (_members.StaticFields.GetObjectValue ("priorityMap.Ljava/util/Map;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Hides Java.Lang.Object.class_ref so JNI lookups use PrideNoConstant's class.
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
			// ThresholdClass and ThresholdType give the Java.Lang.Object base this class's Java
			// class handle and managed type, both taken from _members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. It is protected, so subclasses of
		/// this unsealed class can chain to it.
		/// </summary>
		protected PrideNoConstant (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PrideNoConstant () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when this object is being made as the .NET peer of an
			// existing Java instance. In that case no second Java object may be created, so the
			// constructor stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing the runtime type rather than PrideNoConstant lets a .NET subclass get a Java
			// object of its own counterpart class. The "()V" signature selects the Java
			// no-argument constructor.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle is attached and owned before FinishCreateInstance runs the Java
			// constructor. As a result, this object already holds its Java counterpart when
			// construction completes.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Static, so every instance and static property of PrideNoConstant shares one set of JNI
		/// field and method lookups for this class.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/utils/PrideNoConstant", typeof (PrideNoConstant));

		/// <summary>
		/// Nested Java enum; the $ in the JNI name marks an inner class of PrideNoConstant.
		/// </summary>
		[global::Android.Runtime.Register ("com/prideno/sdk/android/utils/PrideNoConstant$Entity", DoNotGenerateAcw=true)]
		public sealed class Entity : global::Java.Lang.Enum {


			[global::Android.Runtime.Register ("NOTIFICATION")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity Notification {
				get {
					// Notification, Push and Survey each read a static field of the inner Java
					// enum, and the JNI type signature uses $ just like the class name. Every
					// access repeats the read and hands the local reference to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (_members.StaticFields.GetObjectValue ("NOTIFICATION.Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PUSH")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity Push {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (_members.StaticFields.GetObjectValue ("PUSH.Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SURVEY")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity Survey {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (_members.StaticFields.GetObjectValue ("SURVEY.Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Hides the inherited class_ref for the nested type and returns the Java Entity class,
			/// not the outer class.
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
			/// The constructor is internal and the type is sealed, so code outside this assembly
			/// gets Entity values only from the properties, ValueOf or Values.
			/// </summary>
			internal Entity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;", "")]
			public static unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity ValueOf (string name)
			{
				// The Java string made from name is released in finally even if valueOf throws.
				// "PUSH" returns Push, while "Push" or an undeclared name makes the Java call
				// throw, because valueOf matches exact constant names.
				var native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;", "")]
			public static unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity[] Values ()
			{
				const string __id = "values.()[Lcom/prideno/sdk/android/utils/PrideNoConstant$Entity;";
				try {
					// values() is called with no arguments. Its Java array becomes a managed
					// Entity array with one wrapper per Java constant, in declaration order.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.Entity));
				} finally {
				}
			}

			/// <summary>
			/// Keyed by the inner class name with $, so lookups find the nested Java enum and not
			/// PrideNoConstant.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/utils/PrideNoConstant$Entity", typeof (Entity));
		}

		/// <summary>
		/// Wraps the inner Java enum RuleCategory and exposes EVENT_RULE, PAGE_RULE and
		/// SESSION_RULE. Like Entity, it has its own _members table and its instances only wrap
		/// Java constants.
		/// </summary>
		[global::Android.Runtime.Register ("com/prideno/sdk/android/utils/PrideNoConstant$RuleCategory", DoNotGenerateAcw=true)]
		public sealed class RuleCategory : global::Java.Lang.Enum {


			[global::Android.Runtime.Register ("EVENT_RULE")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory EventRule {
				get {
					// The field id is the constant name, a dot, then the JNI signature of
					// PrideNoConstant$RuleCategory. Both parts must match the Java declaration
					// exactly for the JNI lookup to succeed.
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (_members.StaticFields.GetObjectValue ("EVENT_RULE.Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PAGE_RULE")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory PageRule {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (_members.StaticFields.GetObjectValue ("PAGE_RULE.Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("SESSION_RULE")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory SessionRule {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (_members.StaticFields.GetObjectValue ("SESSION_RULE.Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;").Handle, JniHandleOwnership.TransferLocalRef);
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

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal RuleCategory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;", "")]
			public static unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory ValueOf (string name)
			{
				// Same exact-name lookup as Entity.ValueOf: "PAGE_RULE" gives PageRule. The local
				// string reference is deleted in finally whatever the outcome.
				var native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;", "")]
			public static unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory[] Values ()
			{
				const string __id = "values.()[Lcom/prideno/sdk/android/utils/PrideNoConstant$RuleCategory;";
				try {
					// Returns every RuleCategory constant declared by the Java enum, wrapped in a
					// managed array in declaration order.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.RuleCategory));
				} finally {
				}
			}

			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/utils/PrideNoConstant$RuleCategory", typeof (RuleCategory));
		}

		/// <summary>
		/// Wraps the inner Java enum STYLE. Its .NET property names use Pascal case without
		/// underscores, while the Register attributes keep the Java constant names.
		/// </summary>
		[global::Android.Runtime.Register ("com/prideno/sdk/android/utils/PrideNoConstant$STYLE", DoNotGenerateAcw=true)]
		public sealed class STYLE : global::Java.Lang.Enum {


			[global::Android.Runtime.Register ("BIG_PICTURE")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE BigPicture {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE> (_members.StaticFields.GetObjectValue ("BIG_PICTURE.Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("BIG_TEXT")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE BigText {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE> (_members.StaticFields.GetObjectValue ("BIG_TEXT.Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("CAROUSEL_V1")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE CarouselV1 {
				get {
					// CAROUSEL_V1 becomes CarouselV1. The Register attribute and field id carry
					// the Java name, and the property name is only the .NET spelling.
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE> (_members.StaticFields.GetObjectValue ("CAROUSEL_V1.Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("INBOX")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE Inbox {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE> (_members.StaticFields.GetObjectValue ("INBOX.Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RATING_V1")]
			public static global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE RatingV1 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE> (_members.StaticFields.GetObjectValue ("RATING_V1.Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;").Handle, JniHandleOwnership.TransferLocalRef);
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

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal STYLE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;", "")]
			public static unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE ValueOf (string name)
			{
				// ValueOf needs the Java spelling, so pass "CAROUSEL_V1", not "CarouselV1", which
				// makes the Java lookup throw. The string's local reference is freed in finally.
				var native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;", "")]
			public static unsafe global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE[] Values ()
			{
				const string __id = "values.()[Lcom/prideno/sdk/android/utils/PrideNoConstant$STYLE;";
				try {
					// Gives every STYLE constant declared in Java as a managed array, in Java
					// declaration order.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Prideno.Sdk.Android.Utils.PrideNoConstant.STYLE));
				} finally {
				}
			}

			/// <summary>
			/// Keyed by PrideNoConstant$STYLE, so this nested type's lookups go to the inner Java
			/// enum.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/prideno/sdk/android/utils/PrideNoConstant$STYLE", typeof (STYLE));
		}
	}
}
