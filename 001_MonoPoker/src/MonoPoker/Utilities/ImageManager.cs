/*
 * Caches drawables decoded from app resources, keyed by resource id, and downloads bitmaps from
 * URLs. getBitmap decodes each id once and then serves the cached drawable; recycleBitmaps frees
 * them all and empties the cache, so the next request decodes again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

using Java.Net;
using Java.IO;

namespace MonoPoker.Utilities
{
    public class ImageManager
    {
        Dictionary<int, BitmapDrawable> mBitmaps;
        Context mContext;
        bool mActive = true;

        public ImageManager(Context c)
        {
            mBitmaps = new Dictionary<int, BitmapDrawable>();
            mContext = c;
        }

        /// <summary>
        /// Returns the same drawable instance on every call for a resource id, so all callers share
        /// one bitmap.
        /// </summary>
        public BitmapDrawable getBitmap(int resource)
        {
            if (mActive)
            {
                if (!mBitmaps.ContainsKey(resource))
                {
                    BitmapDrawable d = new BitmapDrawable(mContext.Resources, BitmapFactory.DecodeResource(mContext.Resources, resource));
                    mBitmaps.Add(resource, d);
                }

                return mBitmaps[resource];
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Recycles each cached bitmap, so drawables returned earlier must not be drawn afterwards.
        /// </summary>
        public void recycleBitmaps()
        {
            foreach (KeyValuePair<int, BitmapDrawable> mapEnt in mBitmaps)
            {
                mapEnt.Value.Bitmap.Recycle();
            }
            mBitmaps.Clear();
        }

        /// <summary>
        /// The network call runs on a background task. A malformed URL or a Java I/O error is
        /// printed and yields null, as does a stream that does not decode to an image; other
        /// exceptions reach the caller.
        /// </summary>
        public async Task<Bitmap> GetImageFromUrl(string url)
        {
            try
            {
                Bitmap myBitmap = null;
                System.IO.Stream objIS;
                await Task.Run(() =>
                {
                    HttpURLConnection objURLCont = (HttpURLConnection)(new URL(url).OpenConnection());
                    objURLCont.DoInput = true;
                    objURLCont.Connect();
                    objIS = objURLCont.InputStream;
                    myBitmap = BitmapFactory.DecodeStream(objIS);
                });
                return myBitmap;
            }
            catch (MalformedURLException mue)
            {
                mue.PrintStackTrace();
            }
            catch (Java.IO.IOException ioe)
            {
                ioe.PrintStackTrace();
            }
            return null;
        }
    }
}
