// Stand-in for the SmartFoxServer 2X client's ConfigData (Sfs2X.Util), written from the app's calls.
namespace Sfs2X.Util
{
    /// <summary>Where to connect: the stand-in client uses Host and Port (TCP); the rest is kept as given.</summary>
    public class ConfigData
    {
        public string Host { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 9933;
        public string Zone { get; set; }
        public int HttpPort { get; set; } = 8080;
        public int HttpsPort { get; set; } = 8443;
        public bool Debug { get; set; }
    }
}
