/*
 * Downloads one logo image from prePath plus logoImage, decodes it, scales it to a 16:9 box sized
 * from the screen's short side, saves it through Utility.SaveLogoImage and records its name in
 * shared preferences. The constructor starts the download. The completion handler decodes the
 * bytes on a continuation and then calls ImageCalulation, which scales and saves on a worker task
 * and finally disposes the object.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Preferences;
using MonoPoker.Priridor.entities;

namespace MonoPoker.Utilities
{
    class DownloadLogoImage : Java.Lang.Object
    {
        Context context;
        ISharedPreferences prefs;
        internal Bitmap rawBgBitmap;
        private string prePath;
        private string logoImage;

        internal DownloadLogoImage(Context context, string logoImage, string prePath)
        {
            this.context = context;
            this.logoImage = logoImage;
            this.prePath = prePath;
            prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            Start();
        }

        internal void Start()
        {
            using (var wc = new ImageDownloadWebClient())
            {
                wc.DownloadDataCompleted += BGDownloadDataCompleted;
                wc.DownloadDataAsync(new System.Uri(prePath + logoImage));
            }
        }
        void BGDownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            // On a download error the handler does nothing, so no logo is saved.
            if (e.Error == null)
            {
                var resdata = e.Result;
                BitmapFactory.DecodeByteArrayAsync(resdata, 0, resdata.Length).ContinueWith((arg) =>
                {
                    rawBgBitmap = arg.Result;
                    ImageCalulation();
                });
            }
        }

        void ImageCalulation()
        {
            // The bitmap is null when the bytes did not decode, and in that case nothing is scaled
            // or saved.
            if (rawBgBitmap != null)
            {
                Task.Run(() =>
               {
                    try
                    {
                        float screenHeight = Math.Min(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels);
                        screenHeight *= 0.45f;
                        // The width is 45% of the short side and the height is width*9/16 with
                        // integer division: a short side of 1080 gives 486 wide and 4374/16 = 273
                        // high.
                        rawBgBitmap = Bitmap.CreateScaledBitmap(rawBgBitmap, (int)(screenHeight), ((int)(screenHeight * 9)) / 16, false);
                       
                        ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(context).Edit();
                        string logoImgName = Utility.GetLogoImageName(logoImage);
                        // The same editor is handed to SaveLogoImage, and the logo name is put and
                        // applied only when that call returns true.
                        if (Utility.SaveLogoImage(context, rawBgBitmap, logoImgName,editor))
                        {
                            editor.PutString("logo_image_name", logoImgName);
                            editor.Apply();
                        }
                        Dispose();
                    }
                    catch (System.Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.WPT, e, "ImageCalulation");
                    }
                });
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            try
            {
                rawBgBitmap = null;
            }
            catch (System.IO.IOException ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "DownloadBitmap:Dispose");
            }
        }
    }
}
