// Stand-in for Mono.Android's Java.Lang namespace (java.lang classes as Xamarin.Android binds them).
// No Java VM runs here: a Java.Lang.Object made in managed code gets a fake, unique handle that maps
// back to the object, so handle round trips (GetObject) work; a placeholder handle from the
// bindings' JNI calls gets a peer of the asked type (Java.Interop.AbsentSdk.cs).
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Object : IDisposable, IJavaObject, IJavaPeerable
	{
		static long lastHandle = 0x1000;
		static readonly Dictionary<IntPtr, WeakReference<object>> peers = new Dictionary<IntPtr, WeakReference<object>> ();

		IntPtr handle;

		internal static IntPtr NewHandle ()
		{
			return new IntPtr (Interlocked.Add (ref lastHandle, 8));
		}

		static int registrations;

		internal static void Register (IntPtr handle, object peer)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (peers) {
				peers [handle] = new WeakReference<object> (peer);
				// Drop the entries of collected peers now and then, so the table does not grow without bound.
				if (++registrations % 65536 == 0) {
					var dead = new List<IntPtr> ();
					foreach (var kv in peers)
						if (!kv.Value.TryGetTarget (out _))
							dead.Add (kv.Key);
					foreach (var h in dead)
						peers.Remove (h);
				}
			}
		}

		internal static void Unregister (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (peers)
				peers.Remove (handle);
		}

		internal static object Lookup (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (peers) {
				if (peers.TryGetValue (handle, out var w) && w.TryGetTarget (out var o))
					return o;
			}
			return null;
		}

		public Object ()
		{
			SetHandle (NewHandle (), JniHandleOwnership.DoNotTransfer);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => null;

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => GetType ();

		public bool IsDisposed { get; private set; }

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero && handle != value)
				Unregister (handle);
			handle = value;
			Register (handle, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (IsDisposed)
				return;
			IsDisposed = true;
			Unregister (handle);
			handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (Lookup (handle) ?? AbsentSdk.Peer (handle, typeof (T))) as T;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (Lookup (handle) ?? AbsentSdk.Peer (handle, typeof (T))) as T;
		}

		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			return Lookup (handle) ?? AbsentSdk.Peer (handle, type);
		}

		public static object GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Lookup (handle);
		}

		public Java.Lang.Class Class => Java.Lang.Class.FromType (GetType ());

		/// <summary>
		/// Reference identity here, with the managed hash code and type name below; in
		/// Xamarin.Android these call Java's equals, hashCode and toString.
		/// </summary>
		public virtual bool Equals (Java.Lang.Object obj) => ReferenceEquals (this, obj);

		public override bool Equals (object obj) => ReferenceEquals (this, obj);

		public override int GetHashCode () => base.GetHashCode ();

		public override string ToString () => base.ToString ();

		/// <summary>
		/// Takes the lock itself, so calling without holding the monitor works here; Java throws
		/// IllegalMonitorStateException.
		/// </summary>
		public void Notify () { lock (this) Monitor.Pulse (this); }

		public void NotifyAll () { lock (this) Monitor.PulseAll (this); }

		public void Wait () { lock (this) Monitor.Wait (this); }

		/// <summary>
		/// Wait(0) returns at once here, where Java waits with no limit.
		/// </summary>
		public void Wait (long millis) { lock (this) Monitor.Wait (this, TimeSpan.FromMilliseconds (millis)); }

		// Boxing conversions Xamarin gives Java.Lang.Object.
		public static implicit operator Object (bool value) => new Java.Lang.Boolean (value);
		public static implicit operator Object (int value) => new Java.Lang.Integer (value);
		public static implicit operator Object (long value) => new Java.Lang.Long (value);
		public static implicit operator Object (float value) => new Java.Lang.Float (value);
		public static implicit operator Object (double value) => new Java.Lang.Double (value);
		public static implicit operator Object (string value) => value == null ? null : new Java.Lang.String (value);

		public static explicit operator bool (Object value) => ((Java.Lang.Boolean) value).BooleanValue ();
		public static explicit operator int (Object value) => ((Java.Lang.Number) value).IntValue ();
		public static explicit operator long (Object value) => ((Java.Lang.Number) value).LongValue ();
		public static explicit operator float (Object value) => ((Java.Lang.Number) value).FloatValue ();
		public static explicit operator double (Object value) => ((Java.Lang.Number) value).DoubleValue ();
		public static explicit operator string (Object value) => value?.ToString ();
	}

	public interface ICharSequence : IJavaObject, IDisposable, IEnumerable<char>
	{
		char CharAt (int index);
		int Length ();
		ICharSequence SubSequenceFormatted (int start, int end);
		string ToString ();
	}

	public sealed class String : Object, ICharSequence, IComparable
	{
		readonly string value;

		public String () : this ("") { }

		public String (string value)
		{
			this.value = value ?? "";
		}

		public String (char [] value) : this (new string (value)) { }

		public char CharAt (int index) => value [index];

		public int Length () => value.Length;

		public ICharSequence SubSequenceFormatted (int start, int end) => new String (value.Substring (start, end - start));

		public override string ToString () => value;

		public override bool Equals (object obj) => obj is String s ? s.value == value : (obj is string str && str == value);

		public override int GetHashCode () => value.GetHashCode ();

		/// <summary>
		/// A null argument gives a positive result here instead of the exception Java throws.
		/// </summary>
		public int CompareTo (Java.Lang.Object obj) => string.CompareOrdinal (value, obj?.ToString ());

		public IEnumerator<char> GetEnumerator () => value.GetEnumerator ();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => value.GetEnumerator ();

		public static implicit operator String (string value) => value == null ? null : new String (value);

		public static string ValueOf (object obj) => obj == null ? "null" : obj is bool b ? (b ? "true" : "false") : Convert.ToString (obj, System.Globalization.CultureInfo.InvariantCulture);
		public static string ValueOf (bool b) => b ? "true" : "false";
		public static string ValueOf (int i) => i.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public static string ValueOf (long l) => l.ToString (System.Globalization.CultureInfo.InvariantCulture);
		/// <summary>
		/// Whole numbers print without ".0" (1 gives "1"), unlike Java's "1.0".
		/// </summary>
		public static string ValueOf (double d) => d.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public static string ValueOf (char [] data) => new string (data);
		public static string Format (string format, params Java.Lang.Object [] args) => string.Format (format, args);
	}

	public static class ICharSequenceExtensions
	{
		public static ICharSequence [] ToArray (this IEnumerable<ICharSequence> source) => new List<ICharSequence> (source).ToArray ();

		public static string [] ToArray (this ICharSequence [] sequence)
		{
			if (sequence == null)
				return null;
			var r = new string [sequence.Length];
			for (int i = 0; i < r.Length; i++)
				r [i] = sequence [i]?.ToString ();
			return r;
		}
	}

	public static class StringExtensions
	{
		public static ICharSequence [] ToCharSequenceArray (this string [] values)
		{
			if (values == null)
				return null;
			var r = new ICharSequence [values.Length];
			for (int i = 0; i < r.Length; i++)
				r [i] = values [i] == null ? null : new String (values [i]);
			return r;
		}
	}

	public interface IRunnable : IJavaObject, IDisposable
	{
		void Run ();
	}

	public sealed class Runnable : Object, IRunnable
	{
		readonly Action handler;

		public Runnable (Action handler)
		{
			this.handler = handler;
		}

		public void Run () => handler?.Invoke ();
	}

	public interface IComparable : IJavaObject, IDisposable
	{
		int CompareTo (Java.Lang.Object o);
	}

	public interface ICloneable : IJavaObject, IDisposable { }

	public interface IIterable : IJavaObject, IDisposable { }

	public interface IAppendable : IJavaObject, IDisposable { }

	public interface IAutoCloseable : IJavaObject, IDisposable
	{
		void Close ();
	}

	public class Class : Object
	{
		static readonly Dictionary<Type, Class> classes = new Dictionary<Type, Class> ();

		public Type Type { get; }

		Class (Type type)
		{
			Type = type;
		}

		public static Class FromType (Type type)
		{
			lock (classes) {
				if (!classes.TryGetValue (type, out var c))
					classes [type] = c = new Class (type);
				return c;
			}
		}

		/// <summary>
		/// Managed type names here, not Java class names.
		/// </summary>
		public string Name => Type.FullName;

		public string SimpleName => Type.Name;

		public string CanonicalName => Type.FullName;

		public override string ToString () => "class " + Type.FullName;
	}

	public abstract class Number : Object
	{
		protected Number () { }

		protected Number (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract double DoubleValue ();
		public abstract float FloatValue ();
		public abstract int IntValue ();
		public abstract long LongValue ();
		public virtual short ShortValue () => (short) IntValue ();
		public virtual sbyte ByteValue () => (sbyte) IntValue ();
	}

	public sealed class Boolean : Object, IComparable
	{
		readonly bool value;
		public static readonly Boolean True = new Boolean (true);
		public static readonly Boolean False = new Boolean (false);

		public Boolean (bool value) { this.value = value; }
		public bool BooleanValue () => value;
		public static Boolean ValueOf (bool b) => b ? True : False;
		public static bool ParseBoolean (string s) => string.Equals (s, "true", StringComparison.OrdinalIgnoreCase);
		public override string ToString () => value ? "true" : "false";
		public override bool Equals (object obj) => obj is Boolean b && b.value == value;
		public override int GetHashCode () => value.GetHashCode ();
		public int CompareTo (Java.Lang.Object o) => value.CompareTo (((Boolean) o).value);
		public static explicit operator bool (Boolean value) => value.value;
	}

	// IConvertible: the app reads an int put in a view's Tag back with Convert.ToInt32 (SettingsAdapter).
	public sealed class Integer : Number, IComparable, IConvertible
	{
		readonly int value;
		public const int MaxValue = int.MaxValue;
		public const int MinValue = int.MinValue;

		public Integer (int value) { this.value = value; }
		public override double DoubleValue () => value;
		public override float FloatValue () => value;
		public override int IntValue () => value;
		public override long LongValue () => value;
		public static Integer ValueOf (int i) => new Integer (i);
		public static Integer ValueOf (string s) => new Integer (ParseInt (s));
		/// <summary>
		/// Trims surrounding whitespace first, which Java's parseInt rejects.
		/// </summary>
		public static int ParseInt (string s) => int.TryParse (s?.Trim (), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : throw new NumberFormatException ("For input string: \"" + s + "\"");
		/// <summary>
		/// Convert.ToInt32 takes only radix 2, 8, 10 or 16, reads "ffffffff" as -1 and throws
		/// FormatException or ArgumentException; Java takes radix 2 to 36, rejects out-of-range
		/// values and throws NumberFormatException.
		/// </summary>
		public static int ParseInt (string s, int radix) => Convert.ToInt32 (s, radix);
		public static string ToString (int i) => i.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public static string ToHexString (int i) => i.ToString ("x");
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Integer i && i.value == value;
		public override int GetHashCode () => value;
		public int CompareTo (Java.Lang.Object o) => value.CompareTo (((Integer) o).value);
		public static explicit operator int (Integer value) => value.value;
		TypeCode IConvertible.GetTypeCode () => TypeCode.Int32;
		bool IConvertible.ToBoolean (IFormatProvider p) => ((IConvertible) value).ToBoolean (p);
		byte IConvertible.ToByte (IFormatProvider p) => ((IConvertible) value).ToByte (p);
		char IConvertible.ToChar (IFormatProvider p) => ((IConvertible) value).ToChar (p);
		DateTime IConvertible.ToDateTime (IFormatProvider p) => ((IConvertible) value).ToDateTime (p);
		decimal IConvertible.ToDecimal (IFormatProvider p) => value;
		double IConvertible.ToDouble (IFormatProvider p) => value;
		short IConvertible.ToInt16 (IFormatProvider p) => ((IConvertible) value).ToInt16 (p);
		int IConvertible.ToInt32 (IFormatProvider p) => value;
		long IConvertible.ToInt64 (IFormatProvider p) => value;
		sbyte IConvertible.ToSByte (IFormatProvider p) => ((IConvertible) value).ToSByte (p);
		float IConvertible.ToSingle (IFormatProvider p) => value;
		string IConvertible.ToString (IFormatProvider p) => value.ToString (p);
		object IConvertible.ToType (Type t, IFormatProvider p) => ((IConvertible) value).ToType (t, p);
		ushort IConvertible.ToUInt16 (IFormatProvider p) => ((IConvertible) value).ToUInt16 (p);
		uint IConvertible.ToUInt32 (IFormatProvider p) => ((IConvertible) value).ToUInt32 (p);
		ulong IConvertible.ToUInt64 (IFormatProvider p) => ((IConvertible) value).ToUInt64 (p);
	}

	public sealed class Long : Number, IComparable
	{
		readonly long value;
		public Long (long value) { this.value = value; }
		public override double DoubleValue () => value;
		public override float FloatValue () => value;
		public override int IntValue () => (int) value;
		public override long LongValue () => value;
		public static Long ValueOf (long l) => new Long (l);
		public static long ParseLong (string s) => long.TryParse (s?.Trim (), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : throw new NumberFormatException ("For input string: \"" + s + "\"");
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Long l && l.value == value;
		public override int GetHashCode () => value.GetHashCode ();
		public int CompareTo (Java.Lang.Object o) => value.CompareTo (((Long) o).value);
		public static explicit operator long (Long value) => value.value;
	}

	public sealed class Float : Number, IComparable
	{
		readonly float value;
		public Float (float value) { this.value = value; }
		public Float (double value) { this.value = (float) value; }
		public override double DoubleValue () => value;
		public override float FloatValue () => value;
		/// <summary>
		/// The C# cast does not clamp out-of-range values or turn NaN into 0 as Java does; the same
		/// holds for Double.
		/// </summary>
		public override int IntValue () => (int) value;
		public override long LongValue () => (long) value;
		public static Float ValueOf (float f) => new Float (f);
		/// <summary>
		/// Bad input throws FormatException here, not NumberFormatException.
		/// </summary>
		public static float ParseFloat (string s) => float.Parse (s.Trim (), System.Globalization.CultureInfo.InvariantCulture);
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Float f && f.value.Equals (value);
		public override int GetHashCode () => value.GetHashCode ();
		public int CompareTo (Java.Lang.Object o) => value.CompareTo (((Float) o).value);
	}

	public sealed class Double : Number, IComparable
	{
		readonly double value;
		public Double (double value) { this.value = value; }
		public override double DoubleValue () => value;
		public override float FloatValue () => (float) value;
		public override int IntValue () => (int) value;
		public override long LongValue () => (long) value;
		public static Double ValueOf (double d) => new Double (d);
		public static double ParseDouble (string s) => double.Parse (s.Trim (), System.Globalization.CultureInfo.InvariantCulture);
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
		public override bool Equals (object obj) => obj is Double d && d.value.Equals (value);
		public override int GetHashCode () => value.GetHashCode ();
		public int CompareTo (Java.Lang.Object o) => value.CompareTo (((Double) o).value);
	}

	public abstract class Enum : Object, IComparable
	{
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected Enum (string name, int ordinal)
		{
			this.name = name;
			this.ordinal = ordinal;
		}

		readonly string name;
		readonly int ordinal;

		public string Name () => name;
		public int Ordinal () => ordinal;
		public override string ToString () => name ?? base.ToString ();
		public int CompareTo (Java.Lang.Object o) => ordinal.CompareTo (((Enum) o).ordinal);
	}

	public class Throwable : System.Exception, IJavaObject, IJavaPeerable, IDisposable
	{
		IntPtr handle;

		public Throwable () : this ((string) null) { }

		public Throwable (string message) : base (message)
		{
			handle = Object.NewHandle ();
			Object.Register (handle, this);
		}

		public Throwable (string message, Throwable cause) : base (message, cause)
		{
			handle = Object.NewHandle ();
			Object.Register (handle, this);
		}

		public Throwable (Throwable cause) : this (cause?.ToString (), cause) { }

		public Throwable (IntPtr handle, JniHandleOwnership transfer) : base ()
		{
			this.handle = handle;
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => null;

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => GetType ();

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			Object.Register (handle, this);
		}

		public virtual Throwable Cause => InnerException as Throwable;

		public virtual string LocalizedMessage => Message;

		public virtual void PrintStackTrace ()
		{
			Console.Error.WriteLine (ToString ());
		}

		public static Throwable FromException (System.Exception e)
		{
			if (e == null)
				return null;
			if (e is Throwable t)
				return t;
			return new Throwable (e.Message, (Throwable) null);
		}

		public static System.Exception ToException (Throwable e) => e;

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			Object.Unregister (handle);
		}
	}

	public class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, Throwable cause) : base (message, cause) { }
		public Exception (Throwable cause) : base (cause) { }
		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
		public RuntimeException (string message, Throwable cause) : base (message, cause) { }
		public RuntimeException (Throwable cause) : base (cause) { }
		public RuntimeException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException () { }
		public IllegalArgumentException (string message) : base (message) { }
		public IllegalArgumentException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException () { }
		public NumberFormatException (string message) : base (message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException () { }
		public IllegalStateException (string message) : base (message) { }
		public IllegalStateException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException () { }
		public NullPointerException (string message) : base (message) { }
	}

	public class ClassCastException : RuntimeException
	{
		public ClassCastException () { }
		public ClassCastException (string message) : base (message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException () { }
		public IndexOutOfBoundsException (string message) : base (message) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException () { }
		public UnsupportedOperationException (string message) : base (message) { }
	}

	public class SecurityException : RuntimeException
	{
		public SecurityException () { }
		public SecurityException (string message) : base (message) { }
	}

	public class ClassLoader : Object
	{
	}

	public class InterruptedException : Exception
	{
		public InterruptedException () { }
		public InterruptedException (string message) : base (message) { }
	}

	public class Thread : Object, IRunnable
	{
		readonly IRunnable target;
		readonly Action action;
		System.Threading.Thread thread;

		public Thread () { }

		public Thread (IRunnable runnable)
		{
			target = runnable;
		}

		public Thread (Action action)
		{
			this.action = action;
		}

		public virtual void Run ()
		{
			if (action != null)
				action ();
			else
				target?.Run ();
		}

		public void Start ()
		{
			thread = new System.Threading.Thread (Run) { IsBackground = true };
			thread.Start ();
		}

		public void Join () => thread?.Join ();

		public void Interrupt () => thread?.Interrupt ();

		public bool IsAlive => thread != null && thread.IsAlive;

		public static void Sleep (long millis) => System.Threading.Thread.Sleep ((int) millis);

		/// <summary>
		/// A new object on each call; Java returns the same Thread for the running thread.
		/// </summary>
		public static Thread CurrentThread () => new Thread ();
	}

	/// <summary>java.lang.Runtime of this process.</summary>
	public class Runtime : Object
	{
		static readonly Runtime current = new Runtime ();

		public static Runtime GetRuntime () => current;

		public void Gc () => GC.Collect ();

		public int AvailableProcessors () => System.Environment.ProcessorCount;

		public long FreeMemory () => Math.Max (0, MaxMemory () - GC.GetTotalMemory (false));

		public long TotalMemory () => GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes;

		/// <summary>
		/// Fixed 512 MiB here; the real value is the VM's heap limit.
		/// </summary>
		public long MaxMemory () => 512L * 1024 * 1024;
	}

	public static class JavaSystem
	{
		public static long CurrentTimeMillis () => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ();

		public static long NanoTime () => System.Diagnostics.Stopwatch.GetTimestamp () * (1000000000L / System.Diagnostics.Stopwatch.Frequency);

		public static void Gc () => GC.Collect ();

		/// <summary>
		/// Always null here; Java returns system properties such as line.separator.
		/// </summary>
		public static string GetProperty (string key) => null;

		public static void Exit (int status) => Environment.Exit (status);
	}
}

namespace Java.Lang.Ref
{
	public abstract class Reference : Java.Lang.Object
	{
		protected Reference () { }

		protected Reference (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public abstract Java.Lang.Object Get ();

		public abstract void Clear ();
	}

	/// <summary>A weak reference to a Java object (here: to the managed peer).</summary>
	public class WeakReference : Reference
	{
		readonly System.WeakReference<Java.Lang.Object> target;

		public WeakReference (Java.Lang.Object referent)
		{
			target = new System.WeakReference<Java.Lang.Object> (referent);
		}

		public WeakReference (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
			target = new System.WeakReference<Java.Lang.Object> (null);
		}

		public override Java.Lang.Object Get () => target.TryGetTarget (out var o) ? o : null;

		public override void Clear () => target.SetTarget (null);
	}
}
