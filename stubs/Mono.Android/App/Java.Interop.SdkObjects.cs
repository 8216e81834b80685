// Stand-in piece of Java.Interop for the two SDK bindings (002, 003): Java objects of the absent SDK
// that hold values. Where the Java SDK would build an object from what it received (a push's
// payload, say), the device stand-in backs the binding's peer with the values it was given: the
// peer's Java getters then answer them through the JNI calls (Java.Interop.cs), the other calls
// answer nothing as before. Also the constants of a bound Java enum: one object per constant.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
	public static class JavaSdkObjects
	{
		// Handle of the backed peer → Java method name → answer (the method's decoded arguments → value).
		static readonly Dictionary<IntPtr, Dictionary<string, Func<object [], object>>> backed = new Dictionary<IntPtr, Dictionary<string, Func<object [], object>>> ();
		// What the answers handed out, kept alive while the peers are (the handles map back through weak references).
		static readonly List<object> kept = new List<object> ();
		static readonly Dictionary<string, object> constants = new Dictionary<string, object> ();

		/// <summary>The Java method <paramref name="javaMethod"/> (e.g. "getContentText") of <paramref name="peer"/> answers <paramref name="value"/> (a string, a primitive, a Java object or null).</summary>
		public static void Set (IJavaPeerable peer, string javaMethod, object value) => Set (peer, javaMethod, args => value);

		/// <summary>The Java method answers what <paramref name="answer"/> computes from the call's arguments.</summary>
		public static void Set (IJavaPeerable peer, string javaMethod, Func<object [], object> answer)
		{
			var h = peer.PeerReference.Handle;
			lock (backed) {
				if (!backed.TryGetValue (h, out var methods))
					backed [h] = methods = new Dictionary<string, Func<object [], object>> ();
				methods [javaMethod] = answer;
				kept.Add (peer);
			}
		}

		internal static bool Answer (IJavaPeerable self, string encodedMember, object [] args, out object value)
		{
			value = null;
			Func<object [], object> answer = null;
			lock (backed) {
				if (self == null || !backed.TryGetValue (self.PeerReference.Handle, out var methods) || !methods.TryGetValue (encodedMember.Split ('.') [0], out answer))
					return false;
			}
			value = answer (args);
			if (value is string s)
				value = new Java.Lang.String (s);
			if (value is IJavaObject)
				lock (backed)
					kept.Add (value);
			return true;
		}

		/// <summary>The constant <paramref name="encodedMember"/> ("NAME.Lpkg/Type;") of a Java enum; nothing for a static field of another class.</summary>
		internal static JniObjectReference EnumConstant (JniPeerMembers members, string encodedMember)
		{
			if (members?.ManagedPeerType == null || !typeof (Java.Lang.Enum).IsAssignableFrom (members.ManagedPeerType))
				return default (JniObjectReference);
			var key = members.JniPeerTypeName + "." + encodedMember;
			lock (constants) {
				if (!constants.TryGetValue (key, out var c)) {
					c = AbsentSdk.Peer (AbsentSdk.NewPlaceholder ().Handle, members.ManagedPeerType);
					if (c == null)
						return default (JniObjectReference);
					constants [key] = c;
				}
				return new JniObjectReference (((IJavaObject) c).Handle, JniObjectReferenceType.Local);
			}
		}
	}
}
