// Stand-in for the SmartFoxServer 2X client's data types (Sfs2X.Entities.Data), written from the app's calls.
namespace Sfs2X.Entities.Data
{
    /// <summary>The kinds of value an SFSObject/SFSArray holds; the numbers are this stand-in's own wire codes.</summary>
    public enum SFSDataType
    {
        NULL = 0,
        BOOL = 1,
        BYTE = 2,
        SHORT = 3,
        INT = 4,
        LONG = 5,
        FLOAT = 6,
        DOUBLE = 7,
        UTF_STRING = 8,
        BOOL_ARRAY = 9,
        BYTE_ARRAY = 10,
        SHORT_ARRAY = 11,
        INT_ARRAY = 12,
        LONG_ARRAY = 13,
        FLOAT_ARRAY = 14,
        DOUBLE_ARRAY = 15,
        UTF_STRING_ARRAY = 16,
        SFS_ARRAY = 17,
        SFS_OBJECT = 18,
    }

    /// <summary>A value together with its type, as held inside SFSObject and SFSArray.</summary>
    public class SFSDataWrapper
    {
        public SFSDataWrapper(int type, object data)
        {
            Type = type;
            Data = data;
        }

        public SFSDataWrapper(SFSDataType type, object data) : this((int)type, data)
        {
        }

        public int Type { get; private set; }
        public object Data { get; private set; }
    }

    /// <summary>Named by the app only as an alias target (LobbyController.SessionAndBuyIn.cs); it has no members.</summary>
    public sealed class AttributeFilter
    {
    }
}
