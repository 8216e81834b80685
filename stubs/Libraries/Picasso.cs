// Stand-in for Square.Picasso (the Xamarin binding of Square's Picasso image loader), both forms
// the code uses (Picasso.With(context) and Picasso.Get()). It does the work: fetches the image
// over HTTP (or reads a file), decodes it with the platform stand-in's BitmapFactory, keeps a
// memory cache, and on the main looper sets the bitmap on the ImageView or hands it to the
// ITarget, with placeholder / error images and the success / error callbacks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Square.Picasso
{
    /// <summary>Picasso's memory cache policy for one request.</summary>
    public sealed class MemoryPolicy : Java.Lang.Object
    {
        MemoryPolicy(string name) { this.name = name; }
        readonly string name;

        /// <summary>Skip the memory cache lookup.</summary>
        public static readonly MemoryPolicy NoCache = new MemoryPolicy("NO_CACHE");
        /// <summary>Do not store the result in the memory cache.</summary>
        public static readonly MemoryPolicy NoStore = new MemoryPolicy("NO_STORE");

        public override string ToString() => name;
    }

    /// <summary>Picasso's network / disk cache policy for one request.</summary>
    public sealed class NetworkPolicy : Java.Lang.Object
    {
        NetworkPolicy(string name) { this.name = name; }
        readonly string name;

        /// <summary>Skip any cached response and go to the network.</summary>
        public static readonly NetworkPolicy NoCache = new NetworkPolicy("NO_CACHE");
        /// <summary>Do not store the response.</summary>
        public static readonly NetworkPolicy NoStore = new NetworkPolicy("NO_STORE");
        /// <summary>Only answer from the cache.</summary>
        public static readonly NetworkPolicy Offline = new NetworkPolicy("OFFLINE");

        public override string ToString() => name;
    }

    /// <summary>Picasso's Target: receives the bitmap instead of an ImageView.</summary>
    public interface ITarget : IJavaObject, IDisposable
    {
        void OnBitmapFailed(Java.Lang.Exception e, Drawable errorDrawable);
        void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom from);
        void OnPrepareLoad(Drawable placeHolderDrawable);
    }

    /// <summary>Picasso's Callback for Into(ImageView, Callback).</summary>
    public interface ICallback : IJavaObject, IDisposable
    {
        void OnSuccess();
        void OnError(Java.Lang.Exception e);
    }

    /// <summary>The image loader; one shared instance (Get / With).</summary>
    public class Picasso : Java.Lang.Object
    {
        static Picasso singleton;
        static readonly object gate = new object();
        static readonly HttpClient http = new HttpClient();

        readonly Context context;
        readonly Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();
        readonly LinkedList<string> cacheOrder = new LinkedList<string>();
        readonly Dictionary<object, Request> pendingByTarget = new Dictionary<object, Request>();
        bool shutdown;
        /// <summary>
        /// The stub caps its memory cache at 64 entries of undecoded bytes, unlike Picasso, which
        /// sizes its cache of decoded bitmaps by available memory.
        /// </summary>
        const int CacheEntries = 64;

        Picasso(Context context) { this.context = context; }

        /// <summary>Where a bitmap came from.</summary>
        public sealed class LoadedFrom : Java.Lang.Object
        {
            LoadedFrom(string name) { this.name = name; }
            readonly string name;
            public static readonly LoadedFrom Memory = new LoadedFrom("MEMORY");
            public static readonly LoadedFrom Disk = new LoadedFrom("DISK");
            public static readonly LoadedFrom Network = new LoadedFrom("NETWORK");
            public override string ToString() => name;
        }

        /// <summary>The shared instance (Picasso 2.71828 form), on the application context.</summary>
        public static Picasso Get()
        {
            lock (gate)
            {
                if (singleton == null || singleton.shutdown)
                    singleton = new Picasso(Android.App.Application.Context);
                return singleton;
            }
        }

        /// <summary>The shared instance (Picasso 2.5 form).</summary>
        public static Picasso With(Context context)
        {
            if (context == null) throw new Java.Lang.IllegalArgumentException("Context must not be null.");
            return Get();
        }

        public virtual RequestCreator Load(string path)
        {
            if (path != null && path.Trim().Length == 0)
                throw new Java.Lang.IllegalArgumentException("Path must not be empty.");
            return new RequestCreator(this, path, 0);
        }

        public virtual RequestCreator Load(int resourceId)
        {
            if (resourceId == 0) throw new Java.Lang.IllegalArgumentException("Resource ID must not be zero.");
            return new RequestCreator(this, null, resourceId);
        }

        public virtual RequestCreator Load(Java.IO.File file) => Load(file == null ? null : "file://" + file.AbsolutePath);

        public virtual RequestCreator Load(Android.Net.Uri uri) => Load(uri?.ToString());

        /// <summary>Cancels every pending request made with this tag; none of them delivers.</summary>
        public virtual void CancelTag(Java.Lang.Object tag)
        {
            lock (gate)
                foreach (var kv in pendingByTarget.Where(kv => Equals(kv.Value.Tag, tag)).ToList())
                    Cancel(kv.Key);
        }

        public virtual void CancelRequest(ImageView view) { lock (gate) Cancel(view); }

        public virtual void CancelRequest(ITarget target) { lock (gate) Cancel(target); }

        void Cancel(object target)
        {
            if (pendingByTarget.TryGetValue(target, out var r))
            {
                r.Cancelled = true;
                pendingByTarget.Remove(target);
            }
        }

        /// <summary>Drops the memory-cached image of that path.</summary>
        public virtual void Invalidate(string path)
        {
            lock (gate)
            {
                cache.Remove(path);
                cacheOrder.Remove(path);
            }
        }

        /// <summary>Stops this instance: pending requests are dropped and the cache cleared.</summary>
        public virtual void Shutdown()
        {
            lock (gate)
            {
                if (this == singleton) throw new Java.Lang.IllegalStateException("Default singleton instance cannot be shutdown.");
                StopLocked();
            }
        }

        void StopLocked()
        {
            shutdown = true;
            foreach (var r in pendingByTarget.Values) r.Cancelled = true;
            pendingByTarget.Clear();
            cache.Clear();
            cacheOrder.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                lock (gate)
                {
                    StopLocked();
                    if (singleton == this) singleton = null;
                }
            base.Dispose(disposing);
        }

        internal sealed class Request
        {
            public string Path;
            public int ResourceId;
            public int PlaceholderId, ErrorId;
            public int TargetWidth, TargetHeight;
            public bool Fit, NoCacheRead, NoCacheStore, NoNetworkCache, OfflineOnly;
            public Java.Lang.Object Tag;
            public volatile bool Cancelled;
        }

        byte[] FromCache(string key)
        {
            lock (gate)
            {
                if (!cache.TryGetValue(key, out var d)) return null;
                cacheOrder.Remove(key);
                cacheOrder.AddFirst(key);
                return d;
            }
        }

        void ToCache(string key, byte[] data)
        {
            lock (gate)
            {
                if (shutdown) return;
                cache[key] = data;
                cacheOrder.Remove(key);
                cacheOrder.AddFirst(key);
                while (cacheOrder.Count > CacheEntries)
                {
                    cache.Remove(cacheOrder.Last.Value);
                    cacheOrder.RemoveLast();
                }
            }
        }

        internal void Submit(Request r, object target, Action<Bitmap, LoadedFrom> ok, Action<Java.Lang.Exception> fail)
        {
            lock (gate)
            {
                if (shutdown) throw new Java.Lang.IllegalStateException("Picasso instance already shut down. Cannot submit requests.");
                Cancel(target);
                // The stub keeps the target strongly until delivery, unlike Picasso, which holds a
                // Target only through a weak reference.
                pendingByTarget[target] = r;
            }

            void Finish(Action deliver)
            {
                new Handler(Looper.MainLooper).Post(() =>
                {
                    lock (gate)
                    {
                        if (r.Cancelled) return;
                        if (pendingByTarget.TryGetValue(target, out var cur) && cur == r) pendingByTarget.Remove(target);
                    }
                    deliver();
                });
            }

            if (r.ResourceId != 0)
            {
                var b = BitmapFactory.DecodeResource(context.Resources, r.ResourceId);
                Finish(() => { if (b != null) ok(Shape(b, r, target), LoadedFrom.Disk); else fail(new Java.Lang.Exception("Failed to decode resource " + r.ResourceId)); });
                return;
            }

            // Even a memory hit is delivered later through the main looper, unlike Picasso, which
            // sets a cached bitmap at once, inside Into.
            byte[] cached = r.NoCacheRead ? null : FromCache(r.Path);
            if (cached != null)
            {
                var b = BitmapFactory.DecodeByteArray(cached, 0, cached.Length);
                Finish(() => ok(Shape(b, r, target), LoadedFrom.Memory));
                return;
            }

            Task.Run(async () =>
            {
                byte[] data;
                LoadedFrom from;
                try
                {
                    (data, from) = await Fetch(r);
                }
                catch (System.Exception e)
                {
                    var ex = e as Java.Lang.Exception ?? new Java.Lang.Exception(e.Message);
                    Finish(() => fail(ex));
                    return;
                }
                var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length);
                if (bitmap == null)
                {
                    Finish(() => fail(new Java.Lang.Exception("Failed to decode stream.")));
                    return;
                }
                if (!r.NoCacheStore) ToCache(r.Path, data);
                Finish(() => ok(Shape(bitmap, r, target), from));
            });
        }

        static async Task<(byte[], LoadedFrom)> Fetch(Request r)
        {
            var uri = new System.Uri(r.Path.StartsWith("/") ? "file://" + r.Path : r.Path, UriKind.Absolute);
            if (uri.IsFile)
            {
                if (!System.IO.File.Exists(uri.LocalPath)) throw new Java.IO.FileNotFoundException(uri.LocalPath);
                return (System.IO.File.ReadAllBytes(uri.LocalPath), LoadedFrom.Disk);
            }
            // With Offline the stub fails every network path, since it has no disk cache, unlike
            // Picasso, which can answer from its HTTP cache.
            if (r.OfflineOnly) throw new Java.IO.IOException("Request is offline-only and the image is not cached: " + r.Path);
            if (uri.Scheme != "http" && uri.Scheme != "https")
                throw new Java.Lang.IllegalStateException("Unrecognized type of request: " + r.Path);
            using (var req = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                if (r.NoNetworkCache) req.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
                using (var resp = await http.SendAsync(req).ConfigureAwait(false))
                {
                    if (!resp.IsSuccessStatusCode)
                        throw new Java.IO.IOException("HTTP " + (int)resp.StatusCode + " " + resp.ReasonPhrase);
                    return (await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false), LoadedFrom.Network);
                }
            }
        }

        static Bitmap Shape(Bitmap b, Request r, object target)
        {
            int w = r.TargetWidth, h = r.TargetHeight;
            // When the view has no size yet, the stub ignores Fit, unlike Picasso, which waits for
            // layout. It also never rejects Fit combined with Resize, as Picasso does.
            if (r.Fit && target is ImageView v && v.Width > 0 && v.Height > 0) { w = v.Width; h = v.Height; }
            if (w > 0 && h > 0 && (w != b.Width || h != b.Height)) return Bitmap.CreateScaledBitmap(b, w, h, true);
            if (w > 0 && h == 0) return Bitmap.CreateScaledBitmap(b, w, Math.Max(1, b.Height * w / b.Width), true);
            if (h > 0 && w == 0) return Bitmap.CreateScaledBitmap(b, Math.Max(1, b.Width * h / b.Height), h, true);
            return b;
        }

        internal Context Context => context;
    }

    /// <summary>Builds one image request; Into starts it.</summary>
    public class RequestCreator : Java.Lang.Object
    {
        readonly Picasso picasso;
        readonly Picasso.Request r;

        internal RequestCreator(Picasso picasso, string path, int resourceId)
        {
            this.picasso = picasso;
            r = new Picasso.Request { Path = path, ResourceId = resourceId };
        }

        public virtual RequestCreator Placeholder(int placeholderResId)
        {
            if (placeholderResId == 0) throw new Java.Lang.IllegalArgumentException("Placeholder image resource invalid.");
            r.PlaceholderId = placeholderResId;
            return this;
        }

        public virtual RequestCreator Error(int errorResId)
        {
            if (errorResId == 0) throw new Java.Lang.IllegalArgumentException("Error image resource invalid.");
            r.ErrorId = errorResId;
            return this;
        }

        public virtual RequestCreator Resize(int targetWidth, int targetHeight)
        {
            if (targetWidth < 0 || targetHeight < 0) throw new Java.Lang.IllegalArgumentException("Width and height must be positive number.");
            if (targetWidth == 0 && targetHeight == 0) throw new Java.Lang.IllegalArgumentException("At least one dimension has to be positive number.");
            r.TargetWidth = targetWidth;
            r.TargetHeight = targetHeight;
            return this;
        }

        /// <summary>Resizes the image to the ImageView's size.</summary>
        public virtual RequestCreator Fit()
        {
            r.Fit = true;
            return this;
        }

        public virtual RequestCreator Tag(Java.Lang.Object tag)
        {
            r.Tag = tag ?? throw new Java.Lang.IllegalArgumentException("Tag invalid.");
            return this;
        }

        public virtual RequestCreator MemoryPolicy(MemoryPolicy policy, params MemoryPolicy[] additional)
        {
            foreach (var p in new[] { policy }.Concat(additional ?? new MemoryPolicy[0]))
            {
                if (p == Square.Picasso.MemoryPolicy.NoCache) r.NoCacheRead = true;
                if (p == Square.Picasso.MemoryPolicy.NoStore) r.NoCacheStore = true;
            }
            return this;
        }

        public virtual RequestCreator NetworkPolicy(NetworkPolicy policy, params NetworkPolicy[] additional)
        {
            // NetworkPolicy.NoStore sets nothing in this stub, unlike Picasso, which passes it on
            // to its HTTP layer.
            foreach (var p in new[] { policy }.Concat(additional ?? new NetworkPolicy[0]))
            {
                if (p == Square.Picasso.NetworkPolicy.NoCache) r.NoNetworkCache = true;
                if (p == Square.Picasso.NetworkPolicy.Offline) r.OfflineOnly = true;
            }
            return this;
        }

        public virtual void Into(ImageView target) => Into(target, null, null);

        public virtual void Into(ImageView target, ICallback callback) =>
            Into(target, callback == null ? (Action)null : callback.OnSuccess, callback == null ? (Action<Java.Lang.Exception>)null : callback.OnError);

        /// <summary>Into(ImageView) with success / error callbacks (the binding's Action form).</summary>
        public virtual void Into(ImageView target, Action onSuccess, Action<Java.Lang.Exception> onError)
        {
            if (target == null) throw new Java.Lang.IllegalArgumentException("Target must not be null.");
            if (r.Path == null && r.ResourceId == 0)
            {
                picasso.CancelRequest(target);
                if (r.PlaceholderId != 0) target.SetImageResource(r.PlaceholderId);
                else target.SetImageDrawable(null);
                return;
            }
            if (r.PlaceholderId != 0) target.SetImageResource(r.PlaceholderId);
            picasso.Submit(r, target,
                (bitmap, from) =>
                {
                    target.SetImageBitmap(bitmap);
                    onSuccess?.Invoke();
                },
                e =>
                {
                    if (r.ErrorId != 0) target.SetImageResource(r.ErrorId);
                    onError?.Invoke(e);
                });
        }

        public virtual void Into(ITarget target)
        {
            if (target == null) throw new Java.Lang.IllegalArgumentException("Target must not be null.");
            if (r.Fit) throw new Java.Lang.IllegalStateException("Fit cannot be used with a Target.");
            Drawable placeholder = r.PlaceholderId != 0 ? picasso.Context.Resources.GetDrawable(r.PlaceholderId) : null;
            if (r.Path == null && r.ResourceId == 0)
            {
                picasso.CancelRequest(target);
                target.OnPrepareLoad(placeholder);
                return;
            }
            target.OnPrepareLoad(placeholder);
            picasso.Submit(r, target,
                (bitmap, from) => target.OnBitmapLoaded(bitmap, from),
                e => target.OnBitmapFailed(e, r.ErrorId != 0 ? picasso.Context.Resources.GetDrawable(r.ErrorId) : null));
        }
    }
}
