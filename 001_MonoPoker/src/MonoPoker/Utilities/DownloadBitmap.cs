/*
 * Fetches a splash background and foreground through Picasso, combines them into one PNG in the
 * app's private storage, and records the file path in shared preferences. The constructor runs
 * Start. Start fetches only when preferences flag a changed splash, or when both URLs are set but
 * no local path is stored. Each PicassoTarget hands its bitmap to a callback, and whichever of the
 * two arrives second triggers ImageCalulation. That method composites the pair on a background
 * task, saves it, clears the flag and drops the bitmap references.
 */
using Android.Content;
using Android.Graphics;
using MonoPoker.Priridor.common;
using Square.Picasso;
using System;
using System.IO;
using System.Threading.Tasks;

namespace MonoPoker.Utilities
{
    class DownloadBitmap : Java.Lang.Object
    {
        private Context context;
        private ISharedPreferences prefs;
        /// <summary>
        /// Filled by the two load callbacks and set back to null after compositing. Compositing
        /// runs only once both are non-null.
        /// </summary>
        internal Bitmap rawBgBitmap = null, rawFgBitmap = null;
        private PicassoTarget picassoTarget, picassoTarget2;
        internal DownloadBitmap(Context context)
        {
            this.context = context;
            prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(context);
            Start();
        }

        internal void Start()
        {
            // Example: with the flag false, both URLs set and no stored path, the images are
            // fetched. With the flag false and a path already stored, nothing happens.
            if (prefs.GetBoolean(Constants.SplashImageChanged, false) || (!prefs.GetString(Constants.SplashFgImageUrl, "").Equals("") && !prefs.GetString(Constants.SplashImageUrl, "").Equals("") && prefs.GetString(Constants.SplashImageLocalPath, "").Equals("")))
            {
                // The background is requested at portrait screen size, with the short side as
                // width, whatever the current rotation.
                int longSide = (Math.Max(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels));
                int shortSide = (Math.Min(context.Resources.DisplayMetrics.WidthPixels, context.Resources.DisplayMetrics.HeightPixels));
                picassoTarget = new PicassoTarget("splash1", new int[] { shortSide, longSide }, prefs.GetString(Constants.SplashImageUrl, ""), (bitmap) =>
                {
                    rawBgBitmap = bitmap;
                    if (rawFgBitmap != null)
                        ImageCalulation();

                    // The target is disposed after delivery or failure. A failure leaves its
                    // bitmap null, so compositing does not run in that round.
                    picassoTarget?.Dispose();
                }, () =>
                {
                    picassoTarget?.Dispose();
                });

                // The foreground is sized to a 9:16 portrait frame on the short side: 1080 wide
                // gives 1920 tall.
                float width = shortSide;
                float height = (shortSide * 16) / 9f;

                picassoTarget2 = new PicassoTarget("splash2", new int[] { (int)width, (int)height }, prefs.GetString(Constants.SplashFgImageUrl, ""), (bitmap) =>
                {
                    rawFgBitmap = bitmap;
                    if (rawBgBitmap != null)
                        ImageCalulation();

                    picassoTarget2?.Dispose();
                }, () =>
                {
                    picassoTarget2?.Dispose();
                });
            }
        }

        /// <summary>
        /// The canvas takes the background's width and the taller image's height.
        /// </summary>
        void ImageCalulation()
        {
            Task.Run(() =>
            {
                try
                {
                    var height = Math.Max(rawBgBitmap.Height, rawFgBitmap.Height);
                    // The bitmap config comes from the taller image, or from the foreground on a
                    // tie.
                    Bitmap bitmap = Bitmap.CreateBitmap(rawBgBitmap.Width, height, rawBgBitmap.Height > rawFgBitmap.Height ? rawBgBitmap.GetConfig() : rawFgBitmap.GetConfig());
                    Canvas canvas = new Canvas(bitmap);
                    //draw bg into 
                    canvas.DrawBitmap(rawBgBitmap, 0, 0, null);
                    // The foreground is bottom-aligned. Its top offset is the height difference,
                    // which is 0 when the foreground is the taller image.
                    canvas.DrawBitmap(rawFgBitmap, 0, height - rawFgBitmap.Height > 0 ? height - rawFgBitmap.Height : 0, null);
                    var cw = new ContextWrapper(context);
                    // GetDir creates the private directory when it does not exist yet.
                    var directory = cw.GetDir("imageDir", FileCreationMode.Private);
                    // Create imageDir
                    var mypath = new Java.IO.File(directory, "splash.png");

                    FileStream fos = null;
                    try
                    {
                        fos = new FileStream(mypath.AbsolutePath, FileMode.OpenOrCreate);
                        bitmap.Compress(Bitmap.CompressFormat.Png, 100, fos);
                        var editor = prefs.Edit();
                        editor.PutString(Constants.SplashImageLocalPath, mypath.AbsolutePath);
                        // Storing the path and clearing SplashImageChanged together makes Start
                        // skip the fetch from then on, until the flag is set again or the path is
                        // cleared.
                        editor.PutBoolean(Constants.SplashImageChanged, false).Apply();
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "OnBitmapLoaded");
                    }
                    finally
                    {
                        try
                        {
                            fos.Close();
                        }
                        catch (IOException ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "OnBitmapLoaded2");
                        }
                        try
                        {
                            rawFgBitmap = null;
                            rawBgBitmap = null;
                        }
                        catch (IOException ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "OnBitmapLoaded2");
                        }
                        // Disposes this object once the save attempt has ended, whether or not it
                        // succeeded.
                        base.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "ImageCalulation");
                }
            });
        }

        /// <summary>
        /// Disposes both Picasso targets and drops the bitmap references. The targets may already
        /// have been disposed by their own callbacks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            picassoTarget?.Dispose();
            picassoTarget2?.Dispose();
            try
            {
                rawFgBitmap = null;
                rawBgBitmap = null;
            }
            catch (IOException ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "DownloadBitmap:Dispose");
            }
        }
    }

    /// <summary>
    /// Starts a Picasso load in its constructor, with itself as the target, and forwards the
    /// outcome to the done or failed callback.
    /// </summary>
    class PicassoTarget : Java.Lang.Object, ITarget
    {
        Action<Bitmap> done;
        Action failed;

        public PicassoTarget(String tag, int[] size, string imageBgurl, Action<Bitmap> done, Action failed)
        {
            this.done = done;
            this.failed = failed;
            // Into(this) starts the load at once. On a memory-cache hit Picasso can call back
            // before this constructor returns, while the caller's field for this target is still
            // null; the ?. in those callbacks tolerates that.
            Picasso.Get().Load(imageBgurl).Resize(size[0], size[1]).Tag(tag).Into(this);
        }

        public void OnBitmapFailed(Java.Lang.Exception errorDrawable, Android.Graphics.Drawables.Drawable p1)
        {
            failed?.Invoke();
        }

        public void OnBitmapLoaded(Bitmap response, Picasso.LoadedFrom p1)
        {
            done?.Invoke(response);
        }

        public void OnPrepareLoad(Android.Graphics.Drawables.Drawable p0)
        {
        }

        ~PicassoTarget()
        {
            done = null;
        }
    }
}
