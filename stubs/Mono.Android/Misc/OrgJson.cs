// Stand-in for the org.json classes of the Android platform (Mono.Android's Org.Json namespace):
// JSONObject, JSONArray and JSONException, real JSON read and written with System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Android.Runtime;

namespace Org.Json
{
    /// <summary>org.json.JSONException.</summary>
    public class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }

    /// <summary>
    /// org.json.JSONObject: an ordered map of names to values (string, bool, int, long, double,
    /// JSONObject, JSONArray or JSONObject.Null).
    /// </summary>
    public class JSONObject : Java.Lang.Object
    {
        /// <summary>The JSON null value (org.json's NULL sentinel).</summary>
        public static readonly Java.Lang.Object Null = new JsonNull();

        sealed class JsonNull : Java.Lang.Object
        {
            public override string ToString() => "null";
            public override bool Equals(object o) => o == null || o is JsonNull;
            public override int GetHashCode() => 0;
        }

        readonly List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();

        public JSONObject() { }

        public JSONObject(string json)
        {
            JsonDocument doc;
            try
            {
                // JsonDocument accepts only strict JSON. Input that Android's lenient org.json
                // parser takes, such as comments, single quotes or unquoted names, throws
                // JSONException here.
                doc = JsonDocument.Parse(json ?? throw new JSONException("null"));
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    throw new JSONException("Value " + json + " cannot be converted to JSONObject");
                Fill(this, doc.RootElement);
            }
        }

        public JSONObject(IDictionary<string, object> copyFrom)
        {
            foreach (var kv in copyFrom)
                Put(kv.Key, Json.Wrap(kv.Value));
        }

        protected JSONObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static void Fill(JSONObject o, JsonElement e)
        {
            foreach (var p in e.EnumerateObject())
                o.Set(p.Name, Json.FromElement(p.Value));
        }

        int IndexOf(string name)
        {
            for (int i = 0; i < entries.Count; i++)
                if (entries[i].Key == name) return i;
            return -1;
        }

        void Set(string name, object value)
        {
            if (name == null) throw new JSONException("Names must be non-null");
            int i = IndexOf(name);
            if (value == null)
            {
                if (i >= 0) entries.RemoveAt(i);
                return;
            }
            Json.CheckNumber(value);
            if (i >= 0) entries[i] = new KeyValuePair<string, object>(name, value);
            else entries.Add(new KeyValuePair<string, object>(name, value));
        }

        public virtual JSONObject Put(string name, bool value) { Set(name, value); return this; }
        public virtual JSONObject Put(string name, int value) { Set(name, value); return this; }
        public virtual JSONObject Put(string name, long value) { Set(name, value); return this; }
        public virtual JSONObject Put(string name, double value) { Set(name, value); return this; }
        public virtual JSONObject Put(string name, string value) { Set(name, value); return this; }
        public virtual JSONObject Put(string name, Java.Lang.Object value) { Set(name, Json.Unwrap(value)); return this; }

        public virtual bool Has(string name) => IndexOf(name) >= 0;
        public virtual bool IsNull(string name) { int i = IndexOf(name); return i < 0 || entries[i].Value is JsonNull; }
        public virtual int Length() => entries.Count;

        public virtual Java.Lang.Object Remove(string name)
        {
            int i = IndexOf(name);
            if (i < 0) return null;
            var v = entries[i].Value;
            entries.RemoveAt(i);
            return Json.Wrap(v);
        }

        internal object RawGet(string name)
        {
            int i = IndexOf(name);
            return i < 0 ? null : entries[i].Value;
        }

        object Require(string name)
        {
            var v = RawGet(name);
            if (v == null) throw new JSONException("No value for " + name);
            return v;
        }

        public virtual Java.Lang.Object Get(string name) => Json.Wrap(Require(name));
        public virtual Java.Lang.Object Opt(string name) => Json.Wrap(RawGet(name));

        public virtual string GetString(string name) => Json.AsString(Require(name), name);
        public virtual string OptString(string name) => OptString(name, "");
        public virtual string OptString(string name, string fallback)
        {
            var v = RawGet(name);
            // A JSON null gives the fallback here, while Android's optString gives the text "null"
            // for it.
            return v == null || v is JsonNull ? fallback : Json.Text(v);
        }

        public virtual bool GetBoolean(string name) => Json.AsBool(Require(name), name);
        public virtual bool OptBoolean(string name, bool fallback = false) { var v = RawGet(name); try { return v == null ? fallback : Json.AsBool(v, name); } catch (JSONException) { return fallback; } }
        public virtual int GetInt(string name) => (int)Json.AsDouble(Require(name), name);
        public virtual int OptInt(string name, int fallback = 0) { var v = RawGet(name); try { return v == null ? fallback : (int)Json.AsDouble(v, name); } catch (JSONException) { return fallback; } }
        public virtual long GetLong(string name) => Json.AsLong(Require(name), name);
        public virtual long OptLong(string name, long fallback = 0) { var v = RawGet(name); try { return v == null ? fallback : Json.AsLong(v, name); } catch (JSONException) { return fallback; } }
        public virtual double GetDouble(string name) => Json.AsDouble(Require(name), name);
        public virtual double OptDouble(string name, double fallback = double.NaN) { var v = RawGet(name); try { return v == null ? fallback : Json.AsDouble(v, name); } catch (JSONException) { return fallback; } }

        public virtual JSONObject GetJSONObject(string name) => Require(name) as JSONObject ?? throw Json.Mismatch(name, RawGet(name), "JSONObject");
        public virtual JSONObject OptJSONObject(string name) => RawGet(name) as JSONObject;
        public virtual JSONArray GetJSONArray(string name) => Require(name) as JSONArray ?? throw Json.Mismatch(name, RawGet(name), "JSONArray");
        public virtual JSONArray OptJSONArray(string name) => RawGet(name) as JSONArray;

        /// <summary>The names, in insertion order.</summary>
        public virtual IEnumerable<string> Keys() => entries.Select(e => e.Key).ToList();

        public virtual JSONArray Names()
        {
            if (entries.Count == 0) return null;
            var a = new JSONArray();
            foreach (var e in entries) a.Put(e.Key);
            return a;
        }

        public override string ToString() => Json.Write(this, false);

        /// <summary>
        /// indentSpaces only turns indentation on here, and the writer's own fixed indent is used.
        /// Android indents each level by indentSpaces.
        /// </summary>
        public virtual string ToString(int indentSpaces) => Json.Write(this, indentSpaces > 0);

        internal IEnumerable<KeyValuePair<string, object>> Entries => entries;

        /// <summary>The value as JSON text: a quoted, escaped string.</summary>
        public static string Quote(string data) => data == null ? "\"\"" : JsonSerializer.Serialize(data);
    }

    /// <summary>org.json.JSONArray: an ordered list of values.</summary>
    public class JSONArray : Java.Lang.Object
    {
        readonly List<object> values = new List<object>();

        public JSONArray() { }

        public JSONArray(string json)
        {
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json ?? throw new JSONException("null"));
            }
            catch (JsonException e)
            {
                throw new JSONException(e.Message);
            }
            using (doc)
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Array)
                    throw new JSONException("Value " + json + " cannot be converted to JSONArray");
                Fill(this, doc.RootElement);
            }
        }

        protected JSONArray(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal static void Fill(JSONArray a, JsonElement e)
        {
            foreach (var item in e.EnumerateArray())
                a.values.Add(Json.FromElement(item) ?? JSONObject.Null);
        }

        public virtual int Length() => values.Count;

        public virtual JSONArray Put(bool value) { values.Add(value); return this; }
        public virtual JSONArray Put(int value) { values.Add(value); return this; }
        public virtual JSONArray Put(long value) { values.Add(value); return this; }
        public virtual JSONArray Put(double value) { Json.CheckNumber(value); values.Add(value); return this; }
        public virtual JSONArray Put(string value) { values.Add((object)value ?? JSONObject.Null); return this; }
        public virtual JSONArray Put(Java.Lang.Object value) { values.Add(Json.Unwrap(value) ?? JSONObject.Null); return this; }

        object Require(int index)
        {
            if (index < 0 || index >= values.Count)
                throw new JSONException("Index " + index + " out of range [0.." + values.Count + ")");
            return values[index];
        }

        public virtual Java.Lang.Object Get(int index) => Json.Wrap(Require(index));
        public virtual Java.Lang.Object Opt(int index) => index < 0 || index >= values.Count ? null : Json.Wrap(values[index]);
        public virtual bool IsNull(int index) => index < 0 || index >= values.Count || values[index] is Java.Lang.Object o && o == JSONObject.Null;
        public virtual string GetString(int index) => Json.AsString(Require(index), index.ToString(CultureInfo.InvariantCulture));
        public virtual int GetInt(int index) => (int)Json.AsDouble(Require(index), index.ToString(CultureInfo.InvariantCulture));
        public virtual long GetLong(int index) => Json.AsLong(Require(index), index.ToString(CultureInfo.InvariantCulture));
        public virtual double GetDouble(int index) => Json.AsDouble(Require(index), index.ToString(CultureInfo.InvariantCulture));
        public virtual bool GetBoolean(int index) => Json.AsBool(Require(index), index.ToString(CultureInfo.InvariantCulture));
        public virtual JSONObject GetJSONObject(int index) => Require(index) as JSONObject ?? throw new JSONException("Value at " + index + " is not a JSONObject");
        public virtual JSONArray GetJSONArray(int index) => Require(index) as JSONArray ?? throw new JSONException("Value at " + index + " is not a JSONArray");
        public virtual JSONObject OptJSONObject(int index) => index < 0 || index >= values.Count ? null : values[index] as JSONObject;

        public virtual Java.Lang.Object Remove(int index)
        {
            if (index < 0 || index >= values.Count) return null;
            var v = values[index];
            values.RemoveAt(index);
            return Json.Wrap(v);
        }

        public override string ToString() => Json.Write(this, false);

        public virtual string ToString(int indentSpaces) => Json.Write(this, indentSpaces > 0);

        internal IEnumerable<object> Values => values;
    }

    /// <summary>Conversions shared by JSONObject and JSONArray.</summary>
    static class Json
    {
        internal static object FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: { var o = new JSONObject(); JSONObject.Fill(o, e); return o; }
                case JsonValueKind.Array: { var a = new JSONArray(); JSONArray.Fill(a, e); return a; }
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                case JsonValueKind.Null: return JSONObject.Null;
                case JsonValueKind.Number:
                    if (e.TryGetInt32(out int i)) return i;
                    if (e.TryGetInt64(out long l)) return l;
                    return e.GetDouble();
                default: return null;
            }
        }

        internal static void CheckNumber(object value)
        {
            if (value is double d && (double.IsNaN(d) || double.IsInfinity(d)))
                throw new JSONException("Forbidden numeric value: " + d);
        }

        /// <summary>A Java-side value to its stored form.</summary>
        internal static object Unwrap(Java.Lang.Object value)
        {
            switch (value)
            {
                case null: return null;
                case Java.Lang.String s: return s.ToString();
                case Java.Lang.Boolean b: return b.BooleanValue();
                case Java.Lang.Integer i: return i.IntValue();
                case Java.Lang.Long l: return l.LongValue();
                case Java.Lang.Double d: return d.DoubleValue();
                case Java.Lang.Float f: return (double)f.FloatValue();
                default: return value;
            }
        }

        /// <summary>A stored value (or a .NET value) to its Java-side form.</summary>
        internal static Java.Lang.Object Wrap(object value)
        {
            switch (value)
            {
                case null: return null;
                case Java.Lang.Object o: return o;
                case string s: return new Java.Lang.String(s);
                case bool b: return Java.Lang.Boolean.ValueOf(b);
                case int i: return Java.Lang.Integer.ValueOf(i);
                case long l: return Java.Lang.Long.ValueOf(l);
                case double d: return Java.Lang.Double.ValueOf(d);
                case float f: return Java.Lang.Double.ValueOf(f);
                default: return new Java.Lang.String(value.ToString());
            }
        }

        internal static JSONException Mismatch(string name, object value, string type) =>
            new JSONException("Value " + Text(value) + " at " + name + " of type " + value?.GetType().Name + " cannot be converted to " + type);

        internal static string Text(object v)
        {
            switch (v)
            {
                case string s: return s;
                case bool b: return b ? "true" : "false";
                case double d: return d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return v?.ToString();
            }
        }

        internal static string AsString(object v, string name) => Text(v);

        internal static bool AsBool(object v, string name)
        {
            if (v is bool b) return b;
            if (v is string s)
            {
                if (string.Equals(s, "true", StringComparison.OrdinalIgnoreCase)) return true;
                if (string.Equals(s, "false", StringComparison.OrdinalIgnoreCase)) return false;
            }
            throw Mismatch(name, v, "boolean");
        }

        internal static double AsDouble(object v, string name)
        {
            switch (v)
            {
                case int i: return i;
                case long l: return l;
                case double d: return d;
                case string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double p): return p;
            }
            throw Mismatch(name, v, "double");
        }

        internal static long AsLong(object v, string name)
        {
            switch (v)
            {
                case int i: return i;
                case long l: return l;
                case string s when long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long p): return p;
            }
            return (long)AsDouble(v, name);
        }

        internal static string Write(object root, bool indented)
        {
            using (var ms = new MemoryStream())
            {
                // With this encoder "/" is written as is, while Android's org.json writes it as
                // "\/".
                using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = indented, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    WriteValue(w, root);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        static void WriteValue(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case JSONObject o:
                    w.WriteStartObject();
                    foreach (var e in o.Entries) { w.WritePropertyName(e.Key); WriteValue(w, e.Value); }
                    w.WriteEndObject();
                    break;
                case JSONArray a:
                    w.WriteStartArray();
                    foreach (var e in a.Values) WriteValue(w, e);
                    w.WriteEndArray();
                    break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case int i: w.WriteNumberValue(i); break;
                case long l: w.WriteNumberValue(l); break;
                case double d: w.WriteNumberValue(d); break;
                case null: w.WriteNullValue(); break;
                default:
                    if (ReferenceEquals(v, JSONObject.Null)) w.WriteNullValue();
                    else w.WriteStringValue(v.ToString());
                    break;
            }
        }
    }
}
