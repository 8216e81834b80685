// Stand-in for the java.nio, java.security and java.time packages of the Android platform
// (Mono.Android's Java.Nio, Java.Security and Java.Time namespaces). The code only imports these
// namespaces (`using` lines) and calls nothing in them, so each holds one type, with no members,
// that gives the namespace.
namespace Java.Nio
{
    /// <summary>java.nio.ByteBuffer (no member is called).</summary>
    public abstract class ByteBuffer : Java.Lang.Object
    {
    }
}

namespace Java.Security
{
    /// <summary>java.security.MessageDigest (no member is called).</summary>
    public abstract class MessageDigest : Java.Lang.Object
    {
    }
}

namespace Java.Time
{
    /// <summary>java.time.ZoneId (no member is called).</summary>
    public abstract class ZoneId : Java.Lang.Object
    {
    }
}
