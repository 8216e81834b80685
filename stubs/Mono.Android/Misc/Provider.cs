// Stand-in for the Android.Provider namespace of the Android platform: Settings.Secure (the
// stand-in device's ANDROID_ID), MediaStore, DocumentsContract, Telephony.Sms.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.StandIn;
using Uri = Android.Net.Uri;

namespace Android.Provider
{
    /// <summary>android.provider.Settings.</summary>
    public sealed class Settings : Java.Lang.Object
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";

        /// <summary>android.provider.Settings.Secure.</summary>
        public sealed class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";
            public const string LocationMode = "location_mode";

            /// <summary>The device's secure setting of that name, or null when it has none.</summary>
            public static string GetString(ContentResolver resolver, string name)
            {
                // The resolver is ignored and only these two names answer. Location mode is only 3
                // or 0 here, where Android can also give 1 or 2.
                switch (name)
                {
                    case AndroidId: return DeviceState.AndroidId;
                    case LocationMode: return DeviceState.LocationEnabled ? "3" : "0";
                    default: return null;
                }
            }
        }
    }

    /// <summary>android.provider.MediaStore.</summary>
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        /// <summary>android.provider.MediaStore.MediaColumns.</summary>
        public interface IMediaColumns
        {
            public const string Data = "_data";
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string Size = "_size";
        }

        public sealed class Images : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static Uri ExternalContentUri { get; } = Uri.Parse("content://media/external/images/media");

                /// <summary>Decodes the image the Uri names (a file: path, or a content: stream).</summary>
                public static Bitmap GetBitmap(ContentResolver cr, Uri url)
                {
                    if (url == null) return null;
                    if (url.Scheme == "file" || url.Scheme == null)
                    {
                        if (!System.IO.File.Exists(url.Path)) throw new Java.IO.FileNotFoundException(url.Path);
                        return BitmapFactory.DecodeFile(url.Path);
                    }
                    using (var s = cr.OpenInputStream(url))
                        return BitmapFactory.DecodeStream(s);
                }
            }
        }

        public sealed class Video : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static Uri ExternalContentUri { get; } = Uri.Parse("content://media/external/video/media");
            }
        }

        public sealed class Audio : Java.Lang.Object
        {
            public sealed class Media : Java.Lang.Object
            {
                public static Uri ExternalContentUri { get; } = Uri.Parse("content://media/external/audio/media");
            }
        }
    }

    /// <summary>android.provider.DocumentsContract: document Uris are content://AUTHORITY/document/ID.</summary>
    public sealed class DocumentsContract : Java.Lang.Object
    {
        public static bool IsDocumentUri(Context context, Uri uri)
        {
            // The context is ignored, so any content Uri of this path shape counts. Android also
            // requires the authority to belong to a documents provider.
            if (uri == null || uri.Scheme != "content") return false;
            var seg = uri.PathSegments;
            return (seg.Count == 2 && seg[0] == "document") || (seg.Count == 4 && seg[0] == "tree" && seg[2] == "document");
        }

        public static string GetDocumentId(Uri documentUri)
        {
            var seg = documentUri.PathSegments;
            if (seg.Count >= 2 && seg[0] == "document") return seg[1];
            if (seg.Count >= 4 && seg[0] == "tree" && seg[2] == "document") return seg[3];
            throw new Java.Lang.IllegalArgumentException("Invalid URI: " + documentUri);
        }
    }

    /// <summary>android.provider.Telephony.</summary>
    public sealed class Telephony : Java.Lang.Object
    {
        public sealed class Sms : Java.Lang.Object
        {
            /// <summary>The device's default SMS app; the stand-in device has none (null).</summary>
            public static string GetDefaultSmsPackage(Context context) => null;

            public sealed class Intents : Java.Lang.Object
            {
                public const string SmsReceivedAction = "android.provider.Telephony.SMS_RECEIVED";

                /// <summary>The messages of an SMS_RECEIVED intent (its "pdus" extra).</summary>
                public static Android.Telephony.SmsMessage[] GetMessagesFromIntent(Intent intent)
                {
                    var pdus = DeviceState.ReadPdus(intent);
                    var list = new List<Android.Telephony.SmsMessage>();
                    foreach (var pdu in pdus)
                        list.Add(Android.Telephony.SmsMessage.CreateFromPdu(pdu, intent.GetStringExtra("format")));
                    return list.ToArray();
                }
            }
        }
    }
}
