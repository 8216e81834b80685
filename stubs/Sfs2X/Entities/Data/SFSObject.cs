// Stand-in for the SmartFoxServer 2X client's SFSObject (Sfs2X.Entities.Data), written from the app's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Sfs2X.Entities.Data
{
    /// <summary>
    /// A typed key/value map. Getters convert between number widths; a missing key reads as the
    /// type's default (null for strings, arrays and nested data).
    /// </summary>
    public class SFSObject : ISFSObject
    {
        readonly Dictionary<string, SFSDataWrapper> data = new Dictionary<string, SFSDataWrapper>();
        readonly List<string> order = new List<string>();

        public static SFSObject NewInstance() => new SFSObject();

        /// <summary>Builds an object from JSON; arrays of one plain kind become typed arrays.</summary>
        public static ISFSObject NewFromJsonData(string json)
        {
            using (var doc = JsonDocument.Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    throw new ArgumentException("JSON data is not an object");
                return (ISFSObject)SFSDataCodec.FromJson(doc.RootElement).Data;
            }
        }

        /// <summary>Reads the byte form made by ToBinary.</summary>
        public static ISFSObject NewFromBinaryData(byte[] bytes)
        {
            using (var r = new BinaryReader(new MemoryStream(bytes)))
            {
                var o = SFSDataCodec.ReadObject(r);
                if (r.BaseStream.Position != r.BaseStream.Length)
                    throw new InvalidDataException("Trailing bytes after SFSObject");
                return o;
            }
        }

        object Raw(string key) => key != null && data.TryGetValue(key, out var w) ? w.Data : null;

        public bool IsNull(string key) => key == null || !data.TryGetValue(key, out var w) || w.Data == null;
        public bool ContainsKey(string key) => key != null && data.ContainsKey(key);
        public string[] GetKeys() => order.ToArray();
        public int Size() => data.Count;

        public void RemoveElement(string key)
        {
            if (data.Remove(key)) order.Remove(key);
        }

        public SFSDataWrapper GetData(string key) => key != null && data.TryGetValue(key, out var w) ? w : null;

        public void Put(string key, SFSDataWrapper val)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            if (!data.ContainsKey(key)) order.Add(key);
            data[key] = val ?? new SFSDataWrapper(SFSDataType.NULL, null);
        }

        void PutTyped(string key, SFSDataType type, object val) => Put(key, new SFSDataWrapper(val == null ? SFSDataType.NULL : type, val));

        public void PutNull(string key) => PutTyped(key, SFSDataType.NULL, null);

        public bool GetBool(string key) => SFSDataCodec.ToBool(Raw(key));
        public byte GetByte(string key) => SFSDataCodec.ToByte(Raw(key));
        public short GetShort(string key) => SFSDataCodec.ToShort(Raw(key));
        public int GetInt(string key) => SFSDataCodec.ToInt(Raw(key));
        public long GetLong(string key) => SFSDataCodec.ToLong(Raw(key));
        public float GetFloat(string key) => SFSDataCodec.ToFloat(Raw(key));
        public double GetDouble(string key) => SFSDataCodec.ToDouble(Raw(key));
        public string GetUtfString(string key) => SFSDataCodec.ToStr(Raw(key));
        public bool[] GetBoolArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToBool);
        public byte[] GetByteArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToByte);
        public short[] GetShortArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToShort);
        public int[] GetIntArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToInt);
        public long[] GetLongArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToLong);
        public float[] GetFloatArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToFloat);
        public double[] GetDoubleArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToDouble);
        public string[] GetUtfStringArray(string key) => SFSDataCodec.ToArray(Raw(key), SFSDataCodec.ToStr);
        public ISFSArray GetSFSArray(string key) => SFSDataCodec.ToSFSArray(Raw(key));
        public ISFSObject GetSFSObject(string key) => Raw(key) as ISFSObject;

        public void PutBool(string key, bool val) => PutTyped(key, SFSDataType.BOOL, val);
        public void PutByte(string key, byte val) => PutTyped(key, SFSDataType.BYTE, val);
        public void PutShort(string key, short val) => PutTyped(key, SFSDataType.SHORT, val);
        public void PutInt(string key, int val) => PutTyped(key, SFSDataType.INT, val);
        public void PutLong(string key, long val) => PutTyped(key, SFSDataType.LONG, val);
        public void PutFloat(string key, float val) => PutTyped(key, SFSDataType.FLOAT, val);
        public void PutDouble(string key, double val) => PutTyped(key, SFSDataType.DOUBLE, val);
        public void PutUtfString(string key, string val) => Put(key, new SFSDataWrapper(SFSDataType.UTF_STRING, val));
        public void PutBoolArray(string key, bool[] val) => PutTyped(key, SFSDataType.BOOL_ARRAY, val);
        public void PutByteArray(string key, byte[] val) => PutTyped(key, SFSDataType.BYTE_ARRAY, val);
        public void PutShortArray(string key, short[] val) => PutTyped(key, SFSDataType.SHORT_ARRAY, val);
        public void PutIntArray(string key, int[] val) => PutTyped(key, SFSDataType.INT_ARRAY, val);
        public void PutLongArray(string key, long[] val) => PutTyped(key, SFSDataType.LONG_ARRAY, val);
        public void PutFloatArray(string key, float[] val) => PutTyped(key, SFSDataType.FLOAT_ARRAY, val);
        public void PutDoubleArray(string key, double[] val) => PutTyped(key, SFSDataType.DOUBLE_ARRAY, val);
        public void PutUtfStringArray(string key, string[] val) => PutTyped(key, SFSDataType.UTF_STRING_ARRAY, val);
        public void PutSFSArray(string key, ISFSArray val) => PutTyped(key, SFSDataType.SFS_ARRAY, val);
        public void PutSFSObject(string key, ISFSObject val) => PutTyped(key, SFSDataType.SFS_OBJECT, val);

        /// <summary>Puts an int[] from any sequence (a convenience the stand-in server uses).</summary>
        public void PutIntArray(string key, IEnumerable<int> val) => PutIntArray(key, val?.ToArray());

        public string ToJson() => SFSDataCodec.Json(j => SFSDataCodec.WriteJson(j, this));

        public byte[] ToBinary()
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new BinaryWriter(ms))
                    SFSDataCodec.WriteObject(w, this);
                return ms.ToArray();
            }
        }

        public override string ToString() => ToJson();
    }
}
