// Stand-in for the SmartFoxServer 2X client's ISFSObject/ISFSArray (Sfs2X.Entities.Data), written from the app's calls.
using System.Collections;

namespace Sfs2X.Entities.Data
{
    /// <summary>A map of string keys to typed values.</summary>
    public interface ISFSObject
    {
        bool IsNull(string key);
        bool ContainsKey(string key);
        string[] GetKeys();
        int Size();
        void RemoveElement(string key);
        SFSDataWrapper GetData(string key);
        void Put(string key, SFSDataWrapper val);
        void PutNull(string key);

        bool GetBool(string key);
        byte GetByte(string key);
        short GetShort(string key);
        int GetInt(string key);
        long GetLong(string key);
        float GetFloat(string key);
        double GetDouble(string key);
        string GetUtfString(string key);
        bool[] GetBoolArray(string key);
        byte[] GetByteArray(string key);
        short[] GetShortArray(string key);
        int[] GetIntArray(string key);
        long[] GetLongArray(string key);
        float[] GetFloatArray(string key);
        double[] GetDoubleArray(string key);
        string[] GetUtfStringArray(string key);
        ISFSArray GetSFSArray(string key);
        ISFSObject GetSFSObject(string key);

        void PutBool(string key, bool val);
        void PutByte(string key, byte val);
        void PutShort(string key, short val);
        void PutInt(string key, int val);
        void PutLong(string key, long val);
        void PutFloat(string key, float val);
        void PutDouble(string key, double val);
        void PutUtfString(string key, string val);
        void PutBoolArray(string key, bool[] val);
        void PutByteArray(string key, byte[] val);
        void PutShortArray(string key, short[] val);
        void PutIntArray(string key, int[] val);
        void PutLongArray(string key, long[] val);
        void PutFloatArray(string key, float[] val);
        void PutDoubleArray(string key, double[] val);
        void PutUtfStringArray(string key, string[] val);
        void PutSFSArray(string key, ISFSArray val);
        void PutSFSObject(string key, ISFSObject val);

        /// <summary>
        /// Unlike the SmartFoxServer client's ISFSObject, this one has no GetDump, GetHexDump,
        /// GetClass or PutClass.
        /// </summary>
        string ToJson();
        byte[] ToBinary();
    }

    /// <summary>An ordered list of typed values.</summary>
    public interface ISFSArray : IEnumerable
    {
        int Count { get; }
        int Size();
        bool Contains(object obj);
        object GetElementAt(int index);
        SFSDataWrapper GetWrappedElementAt(int index);
        void RemoveElementAt(int index);
        bool IsNull(int index);
        void Add(SFSDataWrapper val);
        void AddNull();

        void AddBool(bool val);
        void AddByte(byte val);
        void AddShort(short val);
        void AddInt(int val);
        void AddLong(long val);
        void AddFloat(float val);
        void AddDouble(double val);
        void AddUtfString(string val);
        /// <summary>
        /// The SmartFoxServer client's ISFSArray also adds and reads bool, byte, short, long, float
        /// and double arrays by index. Here, only int and string arrays are offered.
        /// </summary>
        void AddIntArray(int[] val);
        void AddUtfStringArray(string[] val);
        void AddSFSArray(ISFSArray val);
        void AddSFSObject(ISFSObject val);

        bool GetBool(int index);
        byte GetByte(int index);
        short GetShort(int index);
        int GetInt(int index);
        long GetLong(int index);
        float GetFloat(int index);
        double GetDouble(int index);
        string GetUtfString(int index);
        int[] GetIntArray(int index);
        string[] GetUtfStringArray(int index);
        ISFSArray GetSFSArray(int index);
        ISFSObject GetSFSObject(int index);

        string ToJson();
        byte[] ToBinary();
    }
}
