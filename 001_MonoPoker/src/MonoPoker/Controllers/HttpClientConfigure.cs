/*
 * Flags read during client setup: ISZIPed asks for gzip and ISForm adds a form content type.
 */
namespace MonoPoker.Controllers
{
    public class HttpClientConfigure
    {
        public bool ISZIPed { get; set; }
        public bool ISForm { get; set; }
    }
}
