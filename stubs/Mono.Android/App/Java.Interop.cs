// Stand-in for Java.Interop (JniPeerMembers and the member invokers the generated bindings call,
// JniObjectReference, JniArgumentValue, IJavaPeerable, JavaCast). No Java VM: a device without the
// bound Java SDK; every invoke runs and answers 0/false, an object-returning one a placeholder
// handle (see Java.Interop.AbsentSdk.cs), a created instance gets a fresh managed-only handle; an
// object the device backed with values answers those (Java.Interop.SdkObjects.cs).
using System;
using Android.Runtime;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public enum JniObjectReferenceType
	{
		Invalid = 0,
		Local = 1,
		Global = 2,
		WeakGlobal = 3,
	}

	public enum JniObjectReferenceOptions
	{
		None = 0,
		Copy = 1,
		CopyAndDispose = 3,
		CopyAndDoNotRegister = 5,
	}

	public struct JniObjectReference
	{
		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }

		public JniObjectReference (IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Invalid)
		{
			Handle = handle;
			Type = type;
		}

		public bool IsValid => Handle != IntPtr.Zero;

		/// <summary>
		/// Only clears the struct here; Java.Interop's Dispose also deletes the JNI local or global
		/// reference, so nothing is freed and the options are ignored.
		/// </summary>
		public static void Dispose (ref JniObjectReference reference)
		{
			reference = default (JniObjectReference);
		}

		public static void Dispose (ref JniObjectReference reference, JniObjectReferenceOptions options)
		{
			reference = default (JniObjectReference);
		}

		public override string ToString () => "0x" + Handle.ToString ("x");
	}

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JniArgumentValue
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

		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (sbyte value) : this () { b = value; }
		public JniArgumentValue (char value) : this () { c = value; }
		public JniArgumentValue (short value) : this () { s = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }
		public JniArgumentValue (IJavaPeerable value) : this () { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }

		internal bool Z => z;
		internal sbyte B => b;
		internal char C => c;
		internal short S => s;
		internal int I => i;
		internal long J => j;
		internal float F => f;
		internal double D => d;
		internal IntPtr L => l;
	}

	public sealed class JniType
	{
		public JniType (string name)
		{
			Name = name;
		}

		public string Name { get; }

		/// <summary>
		/// Always an invalid reference here, where the real JniType holds a reference to the Java
		/// class.
		/// </summary>
		public JniObjectReference PeerReference => default (JniObjectReference);
	}

	public class JniPeerMembers
	{
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: this (jniPeerTypeName, managedPeerType, false)
		{
		}

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields ();
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		public sealed unsafe class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

			// An object the device backed with values (JavaSdkObjects) answers with them.
			T Call<T> (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var args = AbsentSdk.Record (members, encodedMember, parameters);
				return JavaSdkObjects.Answer (self, encodedMember, args, out var v) && v != null ? (T) Convert.ChangeType (v, typeof (T)) : default (T);
			}

			JniObjectReference CallObject (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var args = AbsentSdk.Record (members, encodedMember, parameters);
				if (JavaSdkObjects.Answer (self, encodedMember, args, out var v))
					return new JniObjectReference ((v as IJavaObject)?.Handle ?? IntPtr.Zero, JniObjectReferenceType.Local);
				return AbsentSdk.NewPlaceholder ();
			}

			/// <summary>The Java constructor is absent: the new peer gets a managed-only handle.</summary>
			public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				AbsentSdk.Record (members, "<init>." + constructorSignature, parameters);
				return new JniObjectReference (Java.Lang.Object.NewHandle (), JniObjectReferenceType.Local);
			}

			/// <summary>
			/// Empty here; in Java.Interop this is the step that runs the Java constructor on the
			/// new instance.
			/// </summary>
			public void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

			public void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<bool> (encodedMember, self, parameters);
			public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<bool> (encodedMember, self, parameters);
			public sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<sbyte> (encodedMember, self, parameters);
			public char InvokeVirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<char> (encodedMember, self, parameters);
			public short InvokeVirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<short> (encodedMember, self, parameters);
			public int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<int> (encodedMember, self, parameters);
			public long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<long> (encodedMember, self, parameters);
			public float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<float> (encodedMember, self, parameters);
			public double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<double> (encodedMember, self, parameters);
			public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => CallObject (encodedMember, self, parameters);

			public void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<bool> (encodedMember, self, parameters);
			public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<bool> (encodedMember, self, parameters);
			public int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<int> (encodedMember, self, parameters);
			public long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<long> (encodedMember, self, parameters);
			public double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<double> (encodedMember, self, parameters);
			public JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => CallObject (encodedMember, self, parameters);

			public void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<bool> (encodedMember, self, parameters);
			public bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<bool> (encodedMember, self, parameters);
			public int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<int> (encodedMember, self, parameters);
			public long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call<long> (encodedMember, self, parameters);
			public JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => CallObject (encodedMember, self, parameters);
		}

		public sealed unsafe class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members) { this.members = members; }

			T Call<T> (string encodedMember, JniArgumentValue* parameters)
			{
				AbsentSdk.Record (members, encodedMember, parameters);
				return default (T);
			}

			public void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => Call<bool> (encodedMember, parameters);
			public bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => Call<bool> (encodedMember, parameters);
			public sbyte InvokeSByteMethod (string encodedMember, JniArgumentValue* parameters) => Call<sbyte> (encodedMember, parameters);
			public char InvokeCharMethod (string encodedMember, JniArgumentValue* parameters) => Call<char> (encodedMember, parameters);
			public short InvokeInt16Method (string encodedMember, JniArgumentValue* parameters) => Call<short> (encodedMember, parameters);
			public int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => Call<int> (encodedMember, parameters);
			public long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => Call<long> (encodedMember, parameters);
			public float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters) => Call<float> (encodedMember, parameters);
			public double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters) => Call<double> (encodedMember, parameters);
			public JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				AbsentSdk.Record (members, encodedMember, parameters);
				return AbsentSdk.NewPlaceholder ();
			}
		}

		public sealed class JniInstanceFields
		{
			/// <summary>
			/// Reads give null, false, 0 or an invalid reference and writes are dropped, whatever
			/// the member or object; Java.Interop reads and writes the Java field.
			/// </summary>
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => default (JniObjectReference);
			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => false;
			public int GetInt32Value (string encodedMember, IJavaPeerable self) => 0;
			public long GetInt64Value (string encodedMember, IJavaPeerable self) => 0;
			public double GetDoubleValue (string encodedMember, IJavaPeerable self) => 0;
			public string GetStringValue (string encodedMember, IJavaPeerable self) => null;
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, int value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, long value) { }
			public void SetValue (string encodedMember, IJavaPeerable self, double value) { }
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers members;

			internal JniStaticFields (JniPeerMembers members) { this.members = members; }

			/// <summary>A Java enum's constant is there (one object per constant); other static fields hold nothing.</summary>
			public JniObjectReference GetObjectValue (string encodedMember) => JavaSdkObjects.EnumConstant (members, encodedMember);
			/// <summary>
			/// Non-object static fields likewise always read false or 0, and writes are dropped.
			/// </summary>
			public bool GetBooleanValue (string encodedMember) => false;
			public int GetInt32Value (string encodedMember) => 0;
			public long GetInt64Value (string encodedMember) => 0;
			public double GetDoubleValue (string encodedMember) => 0;
			public void SetValue (string encodedMember, JniObjectReference value) { }
			public void SetValue (string encodedMember, bool value) { }
			public void SetValue (string encodedMember, int value) { }
			public void SetValue (string encodedMember, long value) { }
		}
	}

	/// <summary>Java-type to managed-type registrations of the bindings (kept; nothing asks Java for types here).</summary>
	public static class TypeManager
	{
		static readonly System.Collections.Generic.Dictionary<string, Converter<string, Type>> packages = new System.Collections.Generic.Dictionary<string, Converter<string, Type>> ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length && i < lookups.Length; i++)
					TypeManager.packages [packages [i]] = lookups [i];
		}

		/// <summary>Finds "javaType:Managed.Name" in <paramref name="mappings"/> and returns the managed name (nested types joined with '+').</summary>
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			if (mappings == null || javaType == null)
				return null;
			foreach (var m in mappings) {
				int i = m.IndexOf (':');
				if (i > 0 && string.CompareOrdinal (m, 0, javaType, 0, Math.Max (i, javaType.Length)) == 0 && i == javaType.Length)
					return m.Substring (i + 1).Replace ('/', '+');
			}
			return null;
		}

		public static void RegisterType (string java_class, Type t) { }
	}

	public static class JavaObjectExtensions
	{
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			if (instance is TResult r)
				return r;
			if (AbsentSdk.Peer (instance.Handle, typeof (TResult)) is TResult peer)
				return peer;
			throw new InvalidCastException ($"Unable to convert instance of type '{instance.GetType ().FullName}' to type '{typeof (TResult).FullName}'.");
		}
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute () { }
		public ExportAttribute (string name) { Name = name; }
		public string Name { get; set; }
		public string SuperArgumentsString { get; set; }
		public Type [] Throws { get; set; }
	}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class ExportFieldAttribute : Attribute
	{
		public ExportFieldAttribute (string name) { Name = name; }
		public string Name { get; set; }
	}
}
