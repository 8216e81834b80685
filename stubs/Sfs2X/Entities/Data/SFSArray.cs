// Stand-in for the SmartFoxServer 2X client's SFSArray (Sfs2X.Entities.Data), written from the app's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Sfs2X.Entities.Data
{
    /// <summary>A typed list. Enumerating it yields the plain values (an SFSObject element comes out as SFSObject).</summary>
    public class SFSArray : ISFSArray
    {
        readonly List<SFSDataWrapper> items = new List<SFSDataWrapper>();

        public static SFSArray NewInstance() => new SFSArray();

        public static ISFSArray NewFromJsonData(string json)
        {
            using (var doc = JsonDocument.Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Array)
                    throw new ArgumentException("JSON data is not an array");
                var a = new SFSArray();
                foreach (var e in doc.RootElement.EnumerateArray()) a.Add(SFSDataCodec.FromJson(e));
                return a;
            }
        }

        object Raw(int index) => items[index].Data;

        public int Count => items.Count;
        public int Size() => items.Count;

        public bool Contains(object obj)
        {
            foreach (var w in items)
                if (Equals(w.Data, obj)) return true;
            return false;
        }

        public object GetElementAt(int index) => index >= 0 && index < items.Count ? items[index].Data : null;
        public SFSDataWrapper GetWrappedElementAt(int index) => index >= 0 && index < items.Count ? items[index] : null;
        public void RemoveElementAt(int index) => items.RemoveAt(index);
        public bool IsNull(int index) => GetElementAt(index) == null;

        public void Add(SFSDataWrapper val) => items.Add(val ?? new SFSDataWrapper(SFSDataType.NULL, null));
        void AddTyped(SFSDataType type, object val) => Add(new SFSDataWrapper(val == null ? SFSDataType.NULL : type, val));
        public void AddNull() => AddTyped(SFSDataType.NULL, null);

        public void AddBool(bool val) => AddTyped(SFSDataType.BOOL, val);
        public void AddByte(byte val) => AddTyped(SFSDataType.BYTE, val);
        public void AddShort(short val) => AddTyped(SFSDataType.SHORT, val);
        public void AddInt(int val) => AddTyped(SFSDataType.INT, val);
        public void AddLong(long val) => AddTyped(SFSDataType.LONG, val);
        public void AddFloat(float val) => AddTyped(SFSDataType.FLOAT, val);
        public void AddDouble(double val) => AddTyped(SFSDataType.DOUBLE, val);
        public void AddUtfString(string val) => Add(new SFSDataWrapper(SFSDataType.UTF_STRING, val));
        public void AddIntArray(int[] val) => AddTyped(SFSDataType.INT_ARRAY, val);
        public void AddUtfStringArray(string[] val) => AddTyped(SFSDataType.UTF_STRING_ARRAY, val);
        public void AddSFSArray(ISFSArray val) => AddTyped(SFSDataType.SFS_ARRAY, val);
        public void AddSFSObject(ISFSObject val) => AddTyped(SFSDataType.SFS_OBJECT, val);

        public bool GetBool(int index) => SFSDataCodec.ToBool(Raw(index));
        public byte GetByte(int index) => SFSDataCodec.ToByte(Raw(index));
        public short GetShort(int index) => SFSDataCodec.ToShort(Raw(index));
        public int GetInt(int index) => SFSDataCodec.ToInt(Raw(index));
        public long GetLong(int index) => SFSDataCodec.ToLong(Raw(index));
        public float GetFloat(int index) => SFSDataCodec.ToFloat(Raw(index));
        public double GetDouble(int index) => SFSDataCodec.ToDouble(Raw(index));
        public string GetUtfString(int index) => SFSDataCodec.ToStr(Raw(index));
        public int[] GetIntArray(int index) => SFSDataCodec.ToArray(Raw(index), SFSDataCodec.ToInt);
        public string[] GetUtfStringArray(int index) => SFSDataCodec.ToArray(Raw(index), SFSDataCodec.ToStr);
        public ISFSArray GetSFSArray(int index) => SFSDataCodec.ToSFSArray(Raw(index));
        public ISFSObject GetSFSObject(int index) => Raw(index) as ISFSObject;

        public IEnumerator GetEnumerator()
        {
            foreach (var w in items) yield return w.Data;
        }

        public string ToJson() => SFSDataCodec.Json(j => SFSDataCodec.WriteJson(j, this));

        public byte[] ToBinary()
        {
            using (var ms = new MemoryStream())
            {
                using (var w = new BinaryWriter(ms))
                    SFSDataCodec.WriteValue(w, new SFSDataWrapper(SFSDataType.SFS_ARRAY, this));
                return ms.ToArray();
            }
        }

        public override string ToString() => ToJson();
    }
}
