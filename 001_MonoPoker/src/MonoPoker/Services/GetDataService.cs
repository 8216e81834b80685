using MonoPoker.Models;
using MonoPoker.Utilities;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace MonoPoker.Services
{
    /// <summary>
    /// Sends one GET request to url once the first Result handler is added, and raises Result
    /// with the reply on a worker thread.
    /// </summary>
    public class GetDataService
    {
        /// <summary>
        /// One client serves every instance. After 30 seconds a hung request is cancelled, logged
        /// by the catch below, and handlers get an empty reply.
        /// </summary>
        private static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };
        private readonly string url;
        private readonly string type;

        private readonly object sync = new object();
        private EventHandler<ResponseEvent> result;
        private bool started;

        public event EventHandler<ResponseEvent> Result
        {
            add
            {
                lock (sync)
                {
                    result += value;
                    // Only the first subscriber starts the request. Handlers added after Result
                    // has fired are never called.
                    if (started)
                        return;
                    started = true;
                }
                Task.Run(LoadAsync);
            }
            remove
            {
                lock (sync)
                {
                    result -= value;
                }
            }
        }

        public GetDataService(string url, string type)
        {
            this.url = url;
            this.type = type;
        }

        private async Task LoadAsync()
        {
            // Stays empty on a non-success status or an exception, so handlers still run, with an
            // empty string.
            string json = string.Empty;
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    }
                    else
                    {
                        LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "GetDataService", type + " failed: " + (int)response.StatusCode, "");
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, ex, "GetDataService " + type);
            }
            EventHandler<ResponseEvent> handler;
            lock (sync)
            {
                // Copied under the lock so a concurrent remove cannot change the list mid-call. A
                // handler removed after this copy may still be called once.
                handler = result;
            }
            handler?.Invoke(this, new ResponseEvent(type, json));
        }
    }
}
