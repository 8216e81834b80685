// Stand-in for Mono.Android's Android.Runtime namespace (Register attribute, handle ownership,
// JNIEnv, JavaList/JavaDictionary). There is no Java VM: JNIEnv answers as a
// device without the called Java class would, letting the call run and returning null/0/false;
// handles of managed objects (fake, see Java.Lang.Object) map back to their objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Enum | AttributeTargets.Struct, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; set; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	[AttributeUsage (AttributeTargets.All, AllowMultiple = true)]
	public sealed class IntDefinitionAttribute : Attribute
	{
		public IntDefinitionAttribute (string constantMember)
		{
			ConstantMember = constantMember;
		}

		public string ConstantMember { get; set; }
		public string JniField { get; set; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers;
		public bool Conditional;
	}

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true)]
	public sealed class NamespaceMappingAttribute : Attribute
	{
		public string Java { get; set; }
		public string Managed { get; set; }
	}

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JValue
	{
		[System.Runtime.InteropServices.FieldOffset (0)] bool z;
		[System.Runtime.InteropServices.FieldOffset (0)] sbyte b;
		[System.Runtime.InteropServices.FieldOffset (0)] char c;
		[System.Runtime.InteropServices.FieldOffset (0)] short s;
		[System.Runtime.InteropServices.FieldOffset (0)] int i;
		[System.Runtime.InteropServices.FieldOffset (0)] long j;
		[System.Runtime.InteropServices.FieldOffset (0)] float f;
		[System.Runtime.InteropServices.FieldOffset (0)] double d;
		[System.Runtime.InteropServices.FieldOffset (0)] IntPtr l;

		public static JValue Zero = new JValue (IntPtr.Zero);

		public JValue (bool value) : this () { z = value; }
		public JValue (sbyte value) : this () { b = value; }
		public JValue (char value) : this () { c = value; }
		public JValue (short value) : this () { s = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	/// <summary>The peer members Xamarin.Android's bindings create (same no-VM behaviour as JniPeerMembers).</summary>
	public sealed class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }

		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType, isInterface) { }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// This hands the delegate back unchanged, whereas Mono.Android wraps it so an exception
		/// thrown in managed code is passed on to Java instead of escaping.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	/// <summary>JNI entry points the bindings call. No Java VM: nothing is found, calls return default.</summary>
	public static class JNIEnv
	{
		public static IntPtr Handle => IntPtr.Zero;

		// A new string is a local reference: held until DeleteLocalRef, as JNI holds it.
		static readonly Dictionary<IntPtr, object> localRefs = new Dictionary<IntPtr, object> ();

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			var s = new Java.Lang.String (text);
			lock (localRefs)
				localRefs [s.Handle] = s;
			return s.Handle;
		}

		public static IntPtr NewString (Java.Lang.ICharSequence text) => NewString (text?.ToString ());

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			// The transfer argument is ignored here; Mono.Android deletes the reference when
			// ownership is transferred.
			var o = Java.Lang.Object.Lookup (value);
			return o?.ToString ();
		}

		public static void DeleteLocalRef (IntPtr handle)
		{
			lock (localRefs)
				localRefs.Remove (handle);
		}

		public static void DeleteGlobalRef (IntPtr handle) { }

		public static void DeleteWeakGlobalRef (IntPtr handle) { }

		/// <summary>
		/// This returns the same handle, and DeleteGlobalRef does nothing; in Mono.Android each
		/// call makes a new reference that must be deleted.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;

		public static IntPtr NewLocalRef (IntPtr handle) => handle;

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr ToJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;

		public static string GetClassNameFromInstance (IntPtr jobject) => Java.Lang.Object.Lookup (jobject)?.GetType ().FullName;

		/// <summary>
		/// This is always true here, so every type check passes; Mono.Android asks the VM.
		/// </summary>
		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass) => true;

		public static IntPtr FindClass (string classname) => IntPtr.Zero;

		public static IntPtr FindClass (Type type) => IntPtr.Zero;

		public static string GetJniName (Type type)
		{
			foreach (RegisterAttribute a in type.GetCustomAttributes (typeof (RegisterAttribute), false))
				return a.Name;
			return type.FullName?.Replace ('.', '/');
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => IntPtr.Zero;

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => false;
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => false;
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static unsafe float CallFloatMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static unsafe double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) { }
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => false;

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var o = Java.Lang.Object.Lookup (array_ptr) as Array;
			return o;
		}

		public static T [] GetArray<T> (IntPtr array_ptr) => Java.Lang.Object.Lookup (array_ptr) as T [];

		public static IntPtr NewArray<T> (T [] array) => IntPtr.Zero;

		public static IntPtr NewArray (Array array, Type elementType) => IntPtr.Zero;

		public static void CopyArray<T> (IntPtr src, T [] dest) { }

		public static void CopyArray<T> (T [] src, IntPtr dest) { }

		public static int GetArrayLength (IntPtr array_ptr) => (Java.Lang.Object.Lookup (array_ptr) as Array)?.Length ?? 0;
	}

	/// <summary>A java.util.List peer: a managed list with a handle.</summary>
	public class JavaList : Java.Lang.Object, IList
	{
		protected readonly List<object> items = new List<object> ();

		public JavaList () { }

		public JavaList (IEnumerable items)
		{
			if (items != null)
				foreach (var i in items)
					this.items.Add (i);
		}

		public object this [int index] { get => items [index]; set => items [index] = value; }
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public int Count => items.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => items;
		public int Add (object value) { items.Add (value); return items.Count - 1; }
		public void Clear () => items.Clear ();
		public bool Contains (object value) => items.Contains (value);
		public void CopyTo (Array array, int index) => ((ICollection) items).CopyTo (array, index);
		public IEnumerator GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (object value) => items.IndexOf (value);
		public void Insert (int index, object value) => items.Insert (index, value);
		public void Remove (object value) => items.Remove (value);
		public void RemoveAt (int index) => items.RemoveAt (index);
		public int Size () => items.Count;
		public object Get (int index) => items [index];

		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.Lookup (handle) as IList;

		public static IntPtr ToLocalJniHandle (IList items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (items is Java.Lang.Object o)
				return o.Handle;
			return new JavaList (items).Handle;
		}
	}

	public class JavaList<T> : Java.Lang.Object, IList<T>
	{
		readonly List<T> items;

		public JavaList () { items = new List<T> (); }

		public JavaList (IEnumerable<T> items) { this.items = items == null ? new List<T> () : new List<T> (items); }

		public T this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (T item) => items.IndexOf (item);
		public void Insert (int index, T item) => items.Insert (index, item);
		public bool Remove (T item) => items.Remove (item);
		public void RemoveAt (int index) => items.RemoveAt (index);
		public int Size () => items.Count;

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.Lookup (handle) as IList<T>;

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (items is Java.Lang.Object o)
				return o.Handle;
			return new JavaList<T> (items).Handle;
		}
	}

	/// <summary>A java.util.Map peer: a managed dictionary with a handle.</summary>
	public class JavaDictionary : Java.Lang.Object, IDictionary
	{
		protected readonly Dictionary<object, object> items = new Dictionary<object, object> ();

		public JavaDictionary () { }

		public JavaDictionary (IDictionary items)
		{
			if (items != null)
				foreach (DictionaryEntry e in items)
					this.items [e.Key] = e.Value;
		}

		public object this [object key] { get => items.TryGetValue (key, out var v) ? v : null; set => items [key] = value; }
		public bool IsFixedSize => false;
		public bool IsReadOnly => false;
		public ICollection Keys => items.Keys;
		public ICollection Values => items.Values;
		public int Count => items.Count;
		public bool IsSynchronized => false;
		public object SyncRoot => items;
		public void Add (object key, object value) => items.Add (key, value);
		public void Clear () => items.Clear ();
		public bool Contains (object key) => items.ContainsKey (key);
		public void CopyTo (Array array, int index) => ((ICollection) items).CopyTo (array, index);
		public IDictionaryEnumerator GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public void Remove (object key) => items.Remove (key);

		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.Lookup (handle) as IDictionary;

		public static IntPtr ToLocalJniHandle (IDictionary dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is Java.Lang.Object o)
				return o.Handle;
			return new JavaDictionary (dictionary).Handle;
		}
	}

	public class JavaDictionary<K, V> : Java.Lang.Object, IDictionary<K, V>
	{
		readonly Dictionary<K, V> items;

		public JavaDictionary () { items = new Dictionary<K, V> (); }

		public JavaDictionary (IDictionary<K, V> items) { this.items = items == null ? new Dictionary<K, V> () : new Dictionary<K, V> (items); }

		public V this [K key] { get => items.TryGetValue (key, out var v) ? v : default (V); set => items [key] = value; }
		public ICollection<K> Keys => items.Keys;
		public ICollection<V> Values => items.Values;
		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (K key, V value) => items.Add (key, value);
		public void Add (KeyValuePair<K, V> item) => items.Add (item.Key, item.Value);
		public void Clear () => items.Clear ();
		public bool Contains (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Contains (item);
		public bool ContainsKey (K key) => items.ContainsKey (key);
		public void CopyTo (KeyValuePair<K, V> [] array, int arrayIndex) => ((ICollection<KeyValuePair<K, V>>) items).CopyTo (array, arrayIndex);
		public IEnumerator<KeyValuePair<K, V>> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public bool Remove (K key) => items.Remove (key);
		public bool Remove (KeyValuePair<K, V> item) => ((ICollection<KeyValuePair<K, V>>) items).Remove (item);
		public bool TryGetValue (K key, out V value) => items.TryGetValue (key, out value);

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.Lookup (handle) as IDictionary<K, V>;

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			if (dictionary is Java.Lang.Object o)
				return o.Handle;
			return new JavaDictionary<K, V> (dictionary).Handle;
		}
	}
}

namespace Android.Runtime
{
	public class RaiseThrowableEventArgs : EventArgs
	{
		public RaiseThrowableEventArgs (Exception e)
		{
			Exception = e;
		}

		public bool Handled { get; set; }

		public Exception Exception { get; }
	}

	public static class AndroidEnvironment
	{
		/// <summary>Raised for an exception no app code caught on the UI thread (Android.App.Host reports it).</summary>
		public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

		/// <summary>Returns true when a handler marked the exception handled.</summary>
		internal static bool Raise (Exception e)
		{
			var h = UnhandledExceptionRaiser;
			if (h == null)
				return false;
			var args = new RaiseThrowableEventArgs (e);
			h (null, args);
			return args.Handled;
		}

		/// <summary>
		/// This throws the Throwable as a managed exception at once, unlike Mono.Android, which
		/// leaves it pending on the Java side and returns.
		/// </summary>
		public static void RaiseThrowable (Java.Lang.Throwable throwable) => throw throwable;

		public static string AndroidLogAppName => Android.App.Host.PackageName;
	}
}

namespace Android.Runtime
{
	/// <summary>A java.util.Set peer: a managed set with a handle.</summary>
	public class JavaSet<T> : Java.Lang.Object, ICollection<T>
	{
		readonly HashSet<T> items;

		public JavaSet () { items = new HashSet<T> (); }

		public JavaSet (IEnumerable<T> items) { this.items = items == null ? new HashSet<T> () : new HashSet<T> (items); }

		public int Count => items.Count;
		public bool IsReadOnly => false;
		public void Add (T item) => items.Add (item);
		public void Clear () => items.Clear ();
		public bool Contains (T item) => items.Contains (item);
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public bool Remove (T item) => items.Remove (item);
		public IEnumerator<T> GetEnumerator () => items.GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();

		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.Lookup (handle) as ICollection<T>;

		public static IntPtr ToLocalJniHandle (ICollection<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			if (items is Java.Lang.Object o)
				return o.Handle;
			return new JavaSet<T> (items).Handle;
		}
	}

	/// <summary>A Java array peer: a managed list with a handle.</summary>
	public sealed class JavaArray<T> : Java.Lang.Object, IList<T>
	{
		readonly T [] items;

		public JavaArray (IList<T> items)
		{
			this.items = items == null ? new T [0] : new List<T> (items).ToArray ();
		}

		public T this [int index] { get => items [index]; set => items [index] = value; }
		public int Count => items.Length;
		public bool IsReadOnly => false;
		public void Add (T item) => throw new NotSupportedException ();
		public void Clear () => throw new NotSupportedException ();
		public bool Contains (T item) => Array.IndexOf (items, item) >= 0;
		public void CopyTo (T [] array, int arrayIndex) => items.CopyTo (array, arrayIndex);
		public IEnumerator<T> GetEnumerator () => ((IEnumerable<T>) items).GetEnumerator ();
		IEnumerator IEnumerable.GetEnumerator () => items.GetEnumerator ();
		public int IndexOf (T item) => Array.IndexOf (items, item);
		public void Insert (int index, T item) => throw new NotSupportedException ();
		public bool Remove (T item) => throw new NotSupportedException ();
		public void RemoveAt (int index) => throw new NotSupportedException ();

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => Java.Lang.Object.Lookup (handle) as IList<T>;

		public static IntPtr ToLocalJniHandle (IList<T> value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is Java.Lang.Object o)
				return o.Handle;
			return new JavaArray<T> (value).Handle;
		}
	}
}
