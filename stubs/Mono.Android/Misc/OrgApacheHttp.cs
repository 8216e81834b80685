// Stand-in for the org.apache.http classes of the Android platform (Mono.Android's Org.Apache.Http
// namespaces): HttpException, which the code catches; and one member-less type in each of
// Org.Apache.Http.Entity, .Client and .Impl.Client, which the code only imports.
namespace Org.Apache.Http
{
    /// <summary>org.apache.http.HttpException.</summary>
    public class HttpException : Java.Lang.Exception
    {
        public HttpException() { }
        public HttpException(string message) : base(message) { }
        public HttpException(string message, Java.Lang.Throwable cause) : base(message, cause) { }
    }
}

namespace Org.Apache.Http.Entity
{
    /// <summary>org.apache.http.entity.ByteArrayEntity (no member is called).</summary>
    public class ByteArrayEntity : Java.Lang.Object
    {
        ByteArrayEntity() { }
    }
}

namespace Org.Apache.Http.Client
{
    /// <summary>org.apache.http.client.ClientProtocolException (no member is called).</summary>
    public class ClientProtocolException : Java.IO.IOException
    {
        ClientProtocolException() { }
    }
}

namespace Org.Apache.Http.Impl.Client
{
    /// <summary>org.apache.http.impl.client.DefaultHttpClient (no member is called).</summary>
    public class DefaultHttpClient : Java.Lang.Object
    {
        DefaultHttpClient() { }
    }
}
