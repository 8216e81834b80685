// Stand-in for Microsoft.AppCenter (+ .Analytics, .Crashes), the Visual Studio App Center SDK:
// AppCenter.Start / Configured / SetUserId, Analytics, Crashes.TrackError, ErrorAttachmentLog.
// A plain stand-in: calls are recorded (Libraries.AnalyticsCalls) and nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Libraries;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static bool configured;

        /// <summary>True once Start has been called with an app secret.</summary>
        public static bool Configured
        {
            get { lock (typeof(AppCenter)) return configured; }
        }

        public static void Start(string appSecret, params Type[] services)
        {
            lock (typeof(AppCenter)) configured = true;
            AnalyticsCalls.Record("AppCenter", nameof(Start), string.Join(",", (services ?? new Type[0]).Select(t => t.Name)));
        }

        public static void SetUserId(string userId) => AnalyticsCalls.Record("AppCenter", nameof(SetUserId), userId);
    }
}

namespace Microsoft.AppCenter.Analytics
{
    /// <summary>The App Center Analytics service (the code only names it in Start).</summary>
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            AnalyticsCalls.Record("AppCenter", "Analytics." + nameof(TrackEvent), name, properties == null ? null : new Dictionary<string, string>(properties));
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>A text or binary attachment sent with an error report.</summary>
    public class ErrorAttachmentLog
    {
        ErrorAttachmentLog(string fileName, string contentType, byte[] data)
        {
            FileName = fileName;
            ContentType = contentType;
            Data = data;
        }

        public string FileName { get; }
        public string ContentType { get; }
        public byte[] Data { get; }

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) =>
            new ErrorAttachmentLog(fileName, "text/plain", System.Text.Encoding.UTF8.GetBytes(text ?? ""));

        public static ErrorAttachmentLog AttachmentWithBinary(byte[] data, string fileName, string contentType) =>
            new ErrorAttachmentLog(fileName, contentType, data);

        public override string ToString() => FileName + " (" + ContentType + ", " + (Data?.Length ?? 0) + " bytes)";
    }

    /// <summary>The App Center Crashes service.</summary>
    public class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments) =>
            AnalyticsCalls.Record("AppCenter", "Crashes." + nameof(TrackError), exception?.GetType().Name + ": " + exception?.Message,
                properties == null ? null : new Dictionary<string, string>(properties),
                string.Join(";", (attachments ?? new ErrorAttachmentLog[0]).Select(a => a?.ToString())));
    }
}
