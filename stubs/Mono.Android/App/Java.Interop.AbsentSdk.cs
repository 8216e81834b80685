// Stand-in for the Java side of the two SDK bindings (002, 003) as a device without those Java
// SDKs would answer through Java.Interop: every call runs and returns nothing. An object-returning
// call or a constructor hands out a fresh placeholder handle; GetObject<T>/JavaCast for such a
// handle make a managed peer of T through its (IntPtr, JniHandleOwnership) constructor (T itself,
// its Invoker, or its one concrete subclass in the binding); where the binding has none (an
// interface or abstract class whose invoker is absent), a peer type is made here whose members
// answer the same way. Each call is kept, in order, with its decoded arguments (JavaSdkCalls), as
// the Java SDK keeps what the app hands it (e.g. a registered callback).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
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

	/// <summary>Public only so the peer types made at run time can call Answer.</summary>
	public static class AbsentSdk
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
			try {
				return Emit (type);
			} catch (Exception) {
				return null;
			}
		}

		// Peer types made here for interfaces/abstract classes whose binding has no invoker.

		static ModuleBuilder module;
		static readonly List<MethodInfo> slots = new List<MethodInfo> ();

		static Type Emit (Type type)
		{
			if (module == null)
				module = AssemblyBuilder.DefineDynamicAssembly (new AssemblyName ("AbsentJavaSdkPeers"), AssemblyBuilderAccess.Run).DefineDynamicModule ("AbsentJavaSdkPeers");
			var parent = type.IsInterface ? typeof (Java.Lang.Object) : type;
			var tb = module.DefineType (type.FullName.Replace ('+', '_') + "AbsentPeer", TypeAttributes.Public | TypeAttributes.Class | TypeAttributes.Sealed, parent, type.IsInterface ? new [] { type } : Type.EmptyTypes);

			var baseCtor = parent.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null);
			var ctor = tb.DefineConstructor (MethodAttributes.Public, CallingConventions.Standard, new [] { typeof (IntPtr), typeof (JniHandleOwnership) });
			var il = ctor.GetILGenerator ();
			il.Emit (OpCodes.Ldarg_0);
			il.Emit (OpCodes.Ldarg_1);
			il.Emit (OpCodes.Ldarg_2);
			il.Emit (OpCodes.Call, baseCtor);
			il.Emit (OpCodes.Ret);

			IEnumerable<MethodInfo> members = type.IsInterface
				? new [] { type }.Concat (type.GetInterfaces ()).Where (i => !i.IsAssignableFrom (typeof (Java.Lang.Object))).SelectMany (i => i.GetMethods ()).Where (m => m.IsAbstract)
				: AbstractMembers (type);
			var answer = typeof (AbsentSdk).GetMethod (nameof (Answer), BindingFlags.Static | BindingFlags.Public);
			foreach (var m in members) {
				var ps = m.GetParameters ();
				var access = type.IsInterface ? MethodAttributes.Public | MethodAttributes.Final | MethodAttributes.NewSlot : (m.Attributes & MethodAttributes.MemberAccessMask);
				var mb = tb.DefineMethod (m.Name, access | MethodAttributes.Virtual | MethodAttributes.HideBySig, m.ReturnType, ps.Select (p => p.ParameterType).ToArray ());
				int slot;
				lock (slots) {
					slot = slots.Count;
					slots.Add (m);
				}
				il = mb.GetILGenerator ();
				il.Emit (OpCodes.Ldarg_0);
				il.Emit (OpCodes.Ldc_I4, slot);
				il.Emit (OpCodes.Ldc_I4, ps.Length);
				il.Emit (OpCodes.Newarr, typeof (object));
				for (int i = 0; i < ps.Length; i++) {
					il.Emit (OpCodes.Dup);
					il.Emit (OpCodes.Ldc_I4, i);
					il.Emit (OpCodes.Ldarg, (short) (i + 1));
					if (ps [i].ParameterType.IsValueType)
						il.Emit (OpCodes.Box, ps [i].ParameterType);
					il.Emit (OpCodes.Stelem_Ref);
				}
				il.Emit (OpCodes.Call, answer);
				if (m.ReturnType == typeof (void))
					il.Emit (OpCodes.Pop);
				else if (m.ReturnType.IsValueType)
					il.Emit (OpCodes.Unbox_Any, m.ReturnType);
				il.Emit (OpCodes.Ret);
				tb.DefineMethodOverride (mb, m);
			}
			return tb.CreateType ();
		}

		static IEnumerable<MethodInfo> AbstractMembers (Type type)
		{
			var done = new HashSet<MethodInfo> ();
			for (var t = type; t != null && t.IsAbstract; t = t.BaseType)
				foreach (var m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.IsAbstract && !done.Contains (m.GetBaseDefinition ()) && IsStillAbstract (type, m)) {
						done.Add (m.GetBaseDefinition ());
						yield return m;
					}
		}

		static bool IsStillAbstract (Type type, MethodInfo m)
		{
			var b = m.GetBaseDefinition ();
			return !type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Any (o => !o.IsAbstract && o.GetBaseDefinition () == b);
		}

		/// <summary>Called by a made peer's members: keeps the call and answers nothing.</summary>
		public static object Answer (object self, int slot, object [] arguments)
		{
			MethodInfo m;
			lock (slots)
				m = slots [slot];
			var cls = m.DeclaringType.GetCustomAttribute<RegisterAttribute> (false)?.Name ?? m.DeclaringType.FullName;
			var reg = m.GetCustomAttribute<RegisterAttribute> (false);
			JavaSdkCalls.Record (cls, reg != null ? reg.Name + "." + reg.Signature : m.Name, arguments);
			return Nothing (m.ReturnType);
		}

		/// <summary>What an absent Java method returns: default for values, null for strings, a placeholder peer for objects.</summary>
		static object Nothing (Type type)
		{
			if (type == typeof (void) || type == typeof (string))
				return null;
			if (type.IsValueType)
				return Activator.CreateInstance (type);
			return Peer (NewPlaceholder ().Handle, type);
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
