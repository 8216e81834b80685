using System;

namespace MonoPoker.Models
{
    /// <summary>
    /// Reply of a GetDataService request: Type is the request type given to the service, and
    /// JsonResponse the body the server returned (empty when the request failed).
    /// </summary>
    public class ResponseEvent : EventArgs
    {
        public string Type { get; set; }
        public string JsonResponse { get; set; }

        public ResponseEvent(string type, string jsonResponse)
        {
            Type = type;
            JsonResponse = jsonResponse;
        }
    }
}
