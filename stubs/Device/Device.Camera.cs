// Stand-in for the device's camera app (part of the Android device the app runs on): an
// IMAGE_CAPTURE intent the app started for a result leaves the app for the camera; "camera shoot"
// takes the photo (a blank placeholder JPEG) into the place the app gave as EXTRA_OUTPUT (a
// FileProvider or file URI) and returns RESULT_OK, "camera cancel" closes the camera (RESULT_CANCELED).
using System.IO;
using Android.App;
using Android.Content;
using Android.StandIn;

namespace DeviceHost
{
    public partial class Device
    {
        /// <summary>A blank 8x8 grey baseline JPEG: one block, every coefficient zero.</summary>
        static readonly byte[] BlankJpeg = BuildBlankJpeg();

        static byte[] BuildBlankJpeg()
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 0xFF, 0xD8 }, 0, 2);                                  // SOI
            ms.Write(new byte[] { 0xFF, 0xDB, 0x00, 0x43, 0x00 }, 0, 5);                // DQT, table 0
            for (int i = 0; i < 64; i++) ms.WriteByte(1);
            ms.Write(new byte[] { 0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x08, 0x00, 0x08, 0x01, 0x01, 0x11, 0x00 }, 0, 13); // SOF0 8x8, 1 component
            foreach (byte tableClass in new byte[] { 0x00, 0x10 })                      // DHT DC 0, AC 0: one 1-bit code for symbol 0
            {
                ms.Write(new byte[] { 0xFF, 0xC4, 0x00, 0x14, tableClass, 0x01 }, 0, 6);
                ms.Write(new byte[15], 0, 15);
                ms.WriteByte(0x00);
            }
            ms.Write(new byte[] { 0xFF, 0xDA, 0x00, 0x08, 0x01, 0x01, 0x00, 0x00, 0x3F, 0x00 }, 0, 10); // SOS
            ms.WriteByte(0x3F);                                                         // DC diff 0, EOB, padded with ones
            ms.Write(new byte[] { 0xFF, 0xD9 }, 0, 2);                                  // EOI
            return ms.ToArray();
        }

        /// <summary>"camera shoot": the open camera takes a photo for the app; "camera cancel": the person closes it.</summary>
        public string Camera(string rest)
        {
            var top = Host.TopExternal;
            if (top == null || top.Intent.Action != Android.Provider.MediaStore.ActionImageCapture) return "no camera is open";
            switch (rest)
            {
                case "cancel":
                    Host.AnswerExternal(top, Result.Canceled, null);
                    return null;
                case "shoot":
                    // the camera writes through the content resolver, as the app's URI grant allows
                    if (top.Intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) is Android.Net.Uri output)
                        using (var s = Host.Application.ContentResolver.OpenOutputStream(output))
                            s.Write(BlankJpeg, 0, BlankJpeg.Length);
                    Host.AnswerExternal(top, Result.Ok, new Intent());
                    return null;
                default:
                    return "usage: camera shoot|cancel";
            }
        }
    }
}
