/*
 * Downloads a background image and a table image from URLs formed by prefixing prePath, decodes
 * each into a Bitmap, and once both exist merges them into one screen-sized landscape image saved
 * as the final table theme. The constructor starts both downloads at once. Each completion handler
 * decodes its bytes on a continuation, stores the result in its own field, then calls
 * ImageCalulation, so the handler that finishes second finds both fields set and does the merge.
 * The saved file name and the preference key that records it depend on whether finalTable.type is
 * "default". After saving, the object disposes itself.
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
    class DownloadFinalTable : Java.Lang.Object
    {
        Context context;
        ISharedPreferences prefs;
        /// <summary>
        /// These hold the decoded images until both have arrived; ImageCalulation replaces them
        /// with scaled copies and Dispose clears them.
        /// </summary>
        internal Bitmap rawBgBitmap;
        internal Bitmap rawFgBitmap;
        private string prePath;
        private FinalTable finalTable;

        internal DownloadFinalTable(Context context, FinalTable finalTable,string prePath)
        {
            this.context = context;
            this.finalTable = finalTable;
            this.prePath = prePath;
            prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            Start();
        }

        internal void Start()
        {
            using (var wc = new ImageDownloadWebClient())
            {
                wc.DownloadDataCompleted += BGDownloadDataCompleted;
                wc.DownloadDataAsync(new System.Uri(prePath + finalTable.bgImg));
            }
            using (var wc = new ImageDownloadWebClient())
            {
                wc.DownloadDataCompleted += FGDownloadDataCompleted;
                wc.DownloadDataAsync(new System.Uri(prePath + finalTable.tableImg));
            }
        }
        /// <summary>
        /// Runs when the background download ends; on an error nothing is decoded, so no merge
        /// happens and nothing is saved.
        /// </summary>
        void BGDownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                var resdata = e.Result;
                // Decoding runs outside the completion callback; if the bytes do not decode, the
                // field is set to null and the null check in ImageCalulation stops the merge.
                BitmapFactory.DecodeByteArrayAsync(resdata, 0, resdata.Length).ContinueWith((arg) =>
                   {
                      rawBgBitmap = arg.Result;
                      ImageCalulation();
                   });
            }
        }
        void FGDownloadDataCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                var resdata = e.Result;
                BitmapFactory.DecodeByteArrayAsync(resdata, 0, resdata.Length).ContinueWith((arg) => 
                {
                    rawFgBitmap = arg.Result;
                    ImageCalulation();
                });
            }
        }

        void ImageCalulation()
        {
            // Both layers must be present, so the first handler to finish returns here without
            // doing anything.
            if (rawBgBitmap != null && rawFgBitmap != null)
            {
                Task.Run(() =>
                {
                    try
                    {
                        // count Bitmap Image
                        int screenHeight = Math.Min(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels);
                        // The short side becomes the height and the long side the width, forcing
                        // landscape: a 1080x1920 portrait display gives a 1920x1080 target.
                        int screenWidth = Math.Max(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels);
                        // Both layers are stretched to the same size regardless of their aspect
                        // ratio, so they line up when drawn at the origin.
                        rawBgBitmap = Bitmap.CreateScaledBitmap(rawBgBitmap, screenWidth, screenHeight, false);
                        rawFgBitmap = Bitmap.CreateScaledBitmap(rawFgBitmap, screenWidth, screenHeight, false);
                       
                        // The result copies the scaled background's size and pixel config.
                        Bitmap resultBitmap = Bitmap.CreateBitmap(rawBgBitmap.Width, rawBgBitmap.Height, rawBgBitmap.GetConfig());

                        // paint bitmap on canvas
                        Canvas canvas = new Canvas(resultBitmap);
                        canvas.DrawBitmap(rawBgBitmap, 0, 0, null);
                        // The foreground is drawn second so it covers the background wherever it
                        // is opaque.
                        canvas.DrawBitmap(rawFgBitmap, 0, 0, null);

                        // The name is stored only when the save succeeds, under the key that pairs
                        // with the file name chosen here.
                        if(Utility.SaveThemeImage(context, resultBitmap, finalTable.type == "default" ? "final_table_def_image.png" : "final_table_spe_image.png"))
                        {
                            string finalImgName = Utility.GetFinalImageName(finalTable);
                            ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(context).Edit();
                            editor.PutString(finalTable.type == "default" ? "final_table_def_image_name" : "final_table_spe_image_name", finalImgName);
                            editor.Apply();
                        }
                        // Reached only if no step above threw; an exception skips disposal and is
                        // only logged.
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
                rawFgBitmap = null;
                rawBgBitmap = null;
            }
            catch (System.IO.IOException ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "DownloadBitmap:Dispose");
            }
        }
    }
}
