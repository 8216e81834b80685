// Stand-in for the SmartFoxServer 2X client's serializer entry points (Sfs2X.Protocol.Serialization), written from the app's calls.
using System.Reflection;
using Sfs2X.Entities.Data;

namespace Sfs2X.Protocol.Serialization
{
    /// <summary>Marker for classes meant to travel as SFS data (the app marks four DTOs with it).</summary>
    public interface SerializableSFSType
    {
    }

    /// <summary>
    /// The data serializer. The app keeps the instance and sets RunningAssembly; the byte form it
    /// offers is the one the stand-in wire uses.
    /// </summary>
    public class DefaultSFSDataSerializer
    {
        static readonly DefaultSFSDataSerializer instance = new DefaultSFSDataSerializer();

        public static DefaultSFSDataSerializer Instance => instance;
        public static Assembly RunningAssembly { get; set; }

        DefaultSFSDataSerializer()
        {
        }

        public byte[] Object2Binary(ISFSObject obj) => obj.ToBinary();
        public ISFSObject Binary2Object(byte[] data) => SFSObject.NewFromBinaryData(data);
    }
}
