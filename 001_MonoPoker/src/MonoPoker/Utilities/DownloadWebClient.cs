/*
 * Two WebClient subclasses that differ only in request timeout: 100 seconds for general downloads,
 * 180 seconds for image downloads.
 */
using System;
using System.Net;
using System.Threading;

namespace MonoPoker.Utilities
{
    public class DownloadWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = 100 * 1000;
            return w;
        }
    }
    public class ImageDownloadWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = 180 * 1000;
            return w;
        }
    }
}
