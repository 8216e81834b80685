// Stand-in for the Java side of the two SDK bindings (002, 003) as a device without those Java
// SDKs would answer through Java.Interop: every call runs and returns nothing. An object-returning
// call or a constructor hands out a fresh placeholder handle; GetObject<T>/JavaCast for such a
// handle make a managed peer of T through its (IntPtr, JniHandleOwnership) constructor (T itself,
// its Invoker, or its one concrete subclass in the binding); where the binding has none, there is
// no peer (null). Each call is kept, in order, with its decoded arguments (JavaSdkCalls), as the
// Java SDK keeps what the app hands it (e.g. a registered callback).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>One call a binding made into the absent Java SDK.</summary>
	public sealed class JavaSdkCall
	{
		internal JavaSdkCall (string javaClass, string member, object [] arguments)
		{
			JavaClass = javaClass;
			Member = member;
			Arguments = arguments;
		}

		/// <summary>The Java class as the binding names it, e.g. "com/prideno/sdk/android/PrideNo".</summary>
		public string JavaClass { get; }
		/// <summary>Java name and signature, e.g. "login.(Ljava/lang/String;)V".</summary>
		public string Member { get; }
		/// <summary>Java method name alone.</summary>
		public string Name => Member.Split ('.') [0];
		/// <summary>Strings as strings, primitives boxed, objects as their managed peers.</summary>
		public IReadOnlyList<object> Arguments { get; }

		public override string ToString () => JavaClass + "." + Member + "(" + string.Join (", ", Arguments.Select (a => a?.ToString () ?? "null")) + ")";
	}

	/// <summary>The calls made so far into the absent Java SDKs, in order.</summary>
	public static class JavaSdkCalls
	{
		static readonly List<JavaSdkCall> calls = new List<JavaSdkCall> ();

		internal static void Record (string javaClass, string member, object [] arguments)
		{
			lock (calls)
				calls.Add (new JavaSdkCall (javaClass, member, arguments ?? new object [0]));
		}

		public static IReadOnlyList<JavaSdkCall> Snapshot ()
		{
			lock (calls)
				return calls.ToList ();
		}

		/// <summary>The last call of the Java method <paramref name="name"/>, or null.</summary>
		public static JavaSdkCall Last (string name)
		{
			lock (calls)
				return calls.LastOrDefault (c => c.Name == name);
		}
	}

	internal static class AbsentSdk
	{
		static readonly HashSet<IntPtr> placeholders = new HashSet<IntPtr> ();
		static readonly Dictionary<Type, Func<IntPtr, object>> factories = new Dictionary<Type, Func<IntPtr, object>> ();

		/// <summary>A fresh handle standing for a Java object the absent SDK would have returned.</summary>
		internal static JniObjectReference NewPlaceholder ()
		{
			var h = Java.Lang.Object.NewHandle ();
			lock (placeholders)
				placeholders.Add (h);
			return new JniObjectReference (h, JniObjectReferenceType.Local);
		}

		internal static bool IsPlaceholder (IntPtr handle)
		{
			lock (placeholders)
				return placeholders.Contains (handle);
		}

		/// <summary>The peer of a placeholder handle as <paramref name="type"/> (null for any other handle or a type with no peer).</summary>
		internal static object Peer (IntPtr handle, Type type)
		{
			if (type == null || !IsPlaceholder (handle))
				return null;
			Func<IntPtr, object> make;
			lock (factories) {
				if (!factories.TryGetValue (type, out make))
					factories [type] = make = Factory (type);
			}
			return make?.Invoke (handle);
		}

		static Func<IntPtr, object> Factory (Type type)
		{
			if (!typeof (IJavaObject).IsAssignableFrom (type) || type.ContainsGenericParameters)
				return null;
			var peer = PeerType (type);
			var ctor = peer?.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			if (ctor == null)
				return null;
			return h => ctor.Invoke (new object [] { h, JniHandleOwnership.DoNotTransfer });
		}

		static Type PeerType (Type type)
		{
			if (!type.IsInterface && !type.IsAbstract)
				return type;
			var invoker = type.Assembly.GetType (type.FullName + "Invoker");
			if (invoker == null && type.IsInterface) {
				var reg = type.GetCustomAttribute<RegisterAttribute> (false);
				if (!string.IsNullOrEmpty (reg?.Connector))
					invoker = type.Assembly.GetType (reg.Connector);
			}
			if (invoker != null && !invoker.IsAbstract && type.IsAssignableFrom (invoker))
				return invoker;
			if (!type.IsInterface) {
				var concrete = type.Assembly.GetTypes ().Where (t => !t.IsAbstract && type.IsAssignableFrom (t) && !t.ContainsGenericParameters).ToList ();
				if (concrete.Count == 1)
					return concrete [0];
			}
			return null;
		}

		/// <summary>Keeps a call made through JniPeerMembers, decoding the arguments from the JNI signature; returns them.</summary>
		internal static unsafe object [] Record (JniPeerMembers members, string encodedMember, JniArgumentValue* parameters)
		{
			var args = new List<object> ();
			int open = encodedMember.IndexOf ('(');
			int close = encodedMember.IndexOf (')');
			if (open >= 0 && close > open) {
				var sig = encodedMember.Substring (open + 1, close - open - 1);
				for (int i = 0, n = 0; i < sig.Length; n++) {
					int start = i;
					while (sig [i] == '[')
						i++;
					if (sig [i] == 'L')
						i = sig.IndexOf (';', i);
					i++;
					var p = parameters == null ? default (JniArgumentValue) : parameters [n];
					args.Add (Decode (sig.Substring (start, i - start), p));
				}
			}
			Record (members?.JniPeerTypeName, encodedMember, args.ToArray ());
			return args.ToArray ();
		}

		internal static void Record (string javaClass, string member, object [] args) => JavaSdkCalls.Record (javaClass, member, args);

		static object Decode (string type, JniArgumentValue v)
		{
			switch (type) {
			case "Z": return v.Z;
			case "B": return v.B;
			case "C": return v.C;
			case "S": return v.S;
			case "I": return v.I;
			case "J": return v.J;
			case "F": return v.F;
			case "D": return v.D;
			}
			var o = Java.Lang.Object.Lookup (v.L);
			return o is Java.Lang.String s ? s.ToString () : o;
		}
	}
}
