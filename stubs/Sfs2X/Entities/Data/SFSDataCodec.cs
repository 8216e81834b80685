// Stand-in for the SmartFoxServer 2X client's data layer (Sfs2X.Entities.Data): value conversion, the
// byte form used on the stand-in's wire, and JSON. The byte layout is this stand-in's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace Sfs2X.Entities.Data
{
    internal static class SFSDataCodec
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // ---- typed reads (numbers convert between widths; JSON-made objects carry int/double only) ----

        internal static bool ToBool(object o)
        {
            if (o == null) return false;
            if (o is bool b) return b;
            if (o is string s) return s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1";
            return Convert.ToDouble(o, Inv) != 0;
        }

        internal static byte ToByte(object o) => o == null ? (byte)0 : o is bool b ? (byte)(b ? 1 : 0) : Convert.ToByte(o, Inv);
        internal static short ToShort(object o) => o == null ? (short)0 : o is bool b ? (short)(b ? 1 : 0) : Convert.ToInt16(o, Inv);
        internal static int ToInt(object o) => o == null ? 0 : o is bool b ? (b ? 1 : 0) : Convert.ToInt32(o, Inv);
        internal static long ToLong(object o) => o == null ? 0L : o is bool b ? (b ? 1L : 0L) : Convert.ToInt64(o, Inv);
        internal static float ToFloat(object o) => o == null ? 0f : Convert.ToSingle(o, Inv);
        internal static double ToDouble(object o) => o == null ? 0d : Convert.ToDouble(o, Inv);

        internal static string ToStr(object o)
        {
            if (o == null) return null;
            if (o is string s) return s;
            if (o is bool b) return b ? "true" : "false";
            if (o is ISFSObject so) return so.ToJson();
            if (o is ISFSArray sa) return sa.ToJson();
            if (o is IFormattable f) return f.ToString(null, Inv);
            return o.ToString();
        }

        internal static T[] ToArray<T>(object o, Func<object, T> conv)
        {
            if (o == null) return null;
            if (o is T[] same) return same;
            var list = new List<T>();
            if (o is ISFSArray sa)
            {
                for (int i = 0; i < sa.Count; i++) list.Add(conv(sa.GetElementAt(i)));
            }
            else if (o is IEnumerable e && !(o is string))
            {
                foreach (var x in e) list.Add(conv(x));
            }
            else
            {
                list.Add(conv(o));
            }
            return list.ToArray();
        }

        /// <summary>An SFSArray as is; a typed array (JSON gives those for plain lists) as an SFSArray of its items.</summary>
        internal static ISFSArray ToSFSArray(object o)
        {
            if (o is ISFSArray a) return a;
            if (!(o is Array items) || o is byte[]) return null;
            var result = new SFSArray();
            foreach (var x in items) result.Add(new SFSDataWrapper(TypeOf(x), x));
            return result;
        }

        internal static SFSDataType TypeOf(object o)
        {
            switch (o)
            {
                case null: return SFSDataType.NULL;
                case bool _: return SFSDataType.BOOL;
                case byte _: return SFSDataType.BYTE;
                case short _: return SFSDataType.SHORT;
                case int _: return SFSDataType.INT;
                case long _: return SFSDataType.LONG;
                case float _: return SFSDataType.FLOAT;
                case double _: return SFSDataType.DOUBLE;
                case string _: return SFSDataType.UTF_STRING;
                case bool[] _: return SFSDataType.BOOL_ARRAY;
                case byte[] _: return SFSDataType.BYTE_ARRAY;
                case short[] _: return SFSDataType.SHORT_ARRAY;
                case int[] _: return SFSDataType.INT_ARRAY;
                case long[] _: return SFSDataType.LONG_ARRAY;
                case float[] _: return SFSDataType.FLOAT_ARRAY;
                case double[] _: return SFSDataType.DOUBLE_ARRAY;
                case string[] _: return SFSDataType.UTF_STRING_ARRAY;
                case ISFSArray _: return SFSDataType.SFS_ARRAY;
                case ISFSObject _: return SFSDataType.SFS_OBJECT;
            }
            throw new ArgumentException("Unsupported SFS value type: " + o.GetType().FullName);
        }

        // ---- byte form: [type byte][payload]; strings are int32 length (-1 = null) + UTF-8 ----

        internal static void WriteValue(BinaryWriter w, SFSDataWrapper v)
        {
            var type = (SFSDataType)v.Type;
            object d = v.Data;
            if (d == null && type != SFSDataType.UTF_STRING) type = SFSDataType.NULL;
            w.Write((byte)type);
            switch (type)
            {
                case SFSDataType.NULL: break;
                case SFSDataType.BOOL: w.Write((bool)d); break;
                case SFSDataType.BYTE: w.Write((byte)d); break;
                case SFSDataType.SHORT: w.Write((short)d); break;
                case SFSDataType.INT: w.Write((int)d); break;
                case SFSDataType.LONG: w.Write((long)d); break;
                case SFSDataType.FLOAT: w.Write((float)d); break;
                case SFSDataType.DOUBLE: w.Write((double)d); break;
                case SFSDataType.UTF_STRING: WriteString(w, (string)d); break;
                case SFSDataType.BOOL_ARRAY: { var a = (bool[])d; w.Write(a.Length); foreach (var x in a) w.Write(x); break; }
                case SFSDataType.BYTE_ARRAY: { var a = (byte[])d; w.Write(a.Length); w.Write(a); break; }
                case SFSDataType.SHORT_ARRAY: { var a = (short[])d; w.Write(a.Length); foreach (var x in a) w.Write(x); break; }
                case SFSDataType.INT_ARRAY: { var a = (int[])d; w.Write(a.Length); foreach (var x in a) w.Write(x); break; }
                case SFSDataType.LONG_ARRAY: { var a = (long[])d; w.Write(a.Length); foreach (var x in a) w.Write(x); break; }
                case SFSDataType.FLOAT_ARRAY: { var a = (float[])d; w.Write(a.Length); foreach (var x in a) w.Write(x); break; }
                case SFSDataType.DOUBLE_ARRAY: { var a = (double[])d; w.Write(a.Length); foreach (var x in a) w.Write(x); break; }
                case SFSDataType.UTF_STRING_ARRAY: { var a = (string[])d; w.Write(a.Length); foreach (var x in a) WriteString(w, x); break; }
                case SFSDataType.SFS_ARRAY:
                    {
                        var a = (ISFSArray)d;
                        w.Write(a.Count);
                        for (int i = 0; i < a.Count; i++) WriteValue(w, a.GetWrappedElementAt(i));
                        break;
                    }
                case SFSDataType.SFS_OBJECT: WriteObject(w, (ISFSObject)d); break;
                default: throw new InvalidDataException("Unknown SFS type " + v.Type);
            }
        }

        internal static void WriteObject(BinaryWriter w, ISFSObject o)
        {
            var keys = o.GetKeys();
            w.Write(keys.Length);
            foreach (var k in keys)
            {
                WriteString(w, k);
                WriteValue(w, o.GetData(k));
            }
        }

        static void WriteString(BinaryWriter w, string s)
        {
            if (s == null) { w.Write(-1); return; }
            var b = Encoding.UTF8.GetBytes(s);
            w.Write(b.Length);
            w.Write(b);
        }

        static int ReadCount(BinaryReader r)
        {
            int n = r.ReadInt32();
            if (n < 0 || n > r.BaseStream.Length - r.BaseStream.Position)
                throw new InvalidDataException("Bad SFS element count " + n);
            return n;
        }

        static string ReadString(BinaryReader r)
        {
            int n = r.ReadInt32();
            if (n == -1) return null;
            if (n < 0 || n > r.BaseStream.Length - r.BaseStream.Position)
                throw new InvalidDataException("Bad SFS string length " + n);
            return Encoding.UTF8.GetString(r.ReadBytes(n));
        }

        internal static SFSDataWrapper ReadValue(BinaryReader r)
        {
            var type = (SFSDataType)r.ReadByte();
            object d;
            switch (type)
            {
                case SFSDataType.NULL: d = null; break;
                case SFSDataType.BOOL: d = r.ReadBoolean(); break;
                case SFSDataType.BYTE: d = r.ReadByte(); break;
                case SFSDataType.SHORT: d = r.ReadInt16(); break;
                case SFSDataType.INT: d = r.ReadInt32(); break;
                case SFSDataType.LONG: d = r.ReadInt64(); break;
                case SFSDataType.FLOAT: d = r.ReadSingle(); break;
                case SFSDataType.DOUBLE: d = r.ReadDouble(); break;
                case SFSDataType.UTF_STRING: d = ReadString(r); break;
                case SFSDataType.BOOL_ARRAY: { var a = new bool[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadBoolean(); d = a; break; }
                case SFSDataType.BYTE_ARRAY: d = r.ReadBytes(ReadCount(r)); break;
                case SFSDataType.SHORT_ARRAY: { var a = new short[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadInt16(); d = a; break; }
                case SFSDataType.INT_ARRAY: { var a = new int[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadInt32(); d = a; break; }
                case SFSDataType.LONG_ARRAY: { var a = new long[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadInt64(); d = a; break; }
                case SFSDataType.FLOAT_ARRAY: { var a = new float[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadSingle(); d = a; break; }
                case SFSDataType.DOUBLE_ARRAY: { var a = new double[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = r.ReadDouble(); d = a; break; }
                case SFSDataType.UTF_STRING_ARRAY: { var a = new string[ReadCount(r)]; for (int i = 0; i < a.Length; i++) a[i] = ReadString(r); d = a; break; }
                case SFSDataType.SFS_ARRAY:
                    {
                        int n = ReadCount(r);
                        var a = new SFSArray();
                        for (int i = 0; i < n; i++) a.Add(ReadValue(r));
                        d = a;
                        break;
                    }
                case SFSDataType.SFS_OBJECT: d = ReadObject(r); break;
                default: throw new InvalidDataException("Unknown SFS type " + (int)type);
            }
            return new SFSDataWrapper(type, d);
        }

        internal static SFSObject ReadObject(BinaryReader r)
        {
            int n = ReadCount(r);
            var o = new SFSObject();
            for (int i = 0; i < n; i++)
            {
                string k = ReadString(r);
                o.Put(k, ReadValue(r));
            }
            return o;
        }

        // ---- JSON ----

        internal static string Json(Action<Utf8JsonWriter> write)
        {
            using (var ms = new MemoryStream())
            {
                using (var jw = new Utf8JsonWriter(ms))
                    write(jw);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        internal static void WriteJson(Utf8JsonWriter j, object d)
        {
            switch (d)
            {
                case null: j.WriteNullValue(); break;
                case bool b: j.WriteBooleanValue(b); break;
                case string s: j.WriteStringValue(s); break;
                case byte[] bytes: j.WriteBase64StringValue(bytes); break;
                case byte x: j.WriteNumberValue(x); break;
                case short x: j.WriteNumberValue(x); break;
                case int x: j.WriteNumberValue(x); break;
                case long x: j.WriteNumberValue(x); break;
                case float x: j.WriteNumberValue(x); break;
                case double x: j.WriteNumberValue(x); break;
                case ISFSObject o:
                    j.WriteStartObject();
                    foreach (var k in o.GetKeys())
                    {
                        j.WritePropertyName(k);
                        WriteJson(j, o.GetData(k).Data);
                    }
                    j.WriteEndObject();
                    break;
                case ISFSArray a:
                    j.WriteStartArray();
                    for (int i = 0; i < a.Count; i++) WriteJson(j, a.GetElementAt(i));
                    j.WriteEndArray();
                    break;
                case IEnumerable e:
                    j.WriteStartArray();
                    foreach (var x in e) WriteJson(j, x);
                    j.WriteEndArray();
                    break;
                default: j.WriteStringValue(ToStr(d)); break;
            }
        }

        internal static SFSDataWrapper FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    {
                        var o = new SFSObject();
                        foreach (var p in e.EnumerateObject()) o.Put(p.Name, FromJson(p.Value));
                        return new SFSDataWrapper(SFSDataType.SFS_OBJECT, o);
                    }
                case JsonValueKind.Array:
                    {
                        var items = new List<SFSDataWrapper>();
                        foreach (var x in e.EnumerateArray()) items.Add(FromJson(x));
                        // A non-empty array of one plain kind becomes the matching typed array.
                        if (items.Count > 0)
                        {
                            if (items.TrueForAll(x => x.Type == (int)SFSDataType.UTF_STRING))
                                return new SFSDataWrapper(SFSDataType.UTF_STRING_ARRAY, items.ConvertAll(x => (string)x.Data).ToArray());
                            if (items.TrueForAll(x => x.Type == (int)SFSDataType.BOOL))
                                return new SFSDataWrapper(SFSDataType.BOOL_ARRAY, items.ConvertAll(x => (bool)x.Data).ToArray());
                            if (items.TrueForAll(x => x.Type == (int)SFSDataType.INT))
                                return new SFSDataWrapper(SFSDataType.INT_ARRAY, items.ConvertAll(x => (int)x.Data).ToArray());
                            if (items.TrueForAll(x => x.Type == (int)SFSDataType.INT || x.Type == (int)SFSDataType.LONG || x.Type == (int)SFSDataType.DOUBLE))
                                return new SFSDataWrapper(SFSDataType.DOUBLE_ARRAY, items.ConvertAll(x => ToDouble(x.Data)).ToArray());
                        }
                        var a = new SFSArray();
                        foreach (var x in items) a.Add(x);
                        return new SFSDataWrapper(SFSDataType.SFS_ARRAY, a);
                    }
                case JsonValueKind.String: return new SFSDataWrapper(SFSDataType.UTF_STRING, e.GetString());
                case JsonValueKind.True: return new SFSDataWrapper(SFSDataType.BOOL, true);
                case JsonValueKind.False: return new SFSDataWrapper(SFSDataType.BOOL, false);
                case JsonValueKind.Number:
                    if (e.TryGetInt32(out int i)) return new SFSDataWrapper(SFSDataType.INT, i);
                    if (e.TryGetInt64(out long l)) return new SFSDataWrapper(SFSDataType.LONG, l);
                    return new SFSDataWrapper(SFSDataType.DOUBLE, e.GetDouble());
                default: return new SFSDataWrapper(SFSDataType.NULL, null);
            }
        }
    }
}
