// Stand-in for Android.Graphics, Android.Graphics.Drawables(.Shapes) of the Android platform (Mono.Android).
// Nothing is drawn: colours, bitmaps, paints and drawables keep their values so views can report them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        int argb;
        public Color(int argb) { this.argb = argb; }
        public Color(long argb) { this.argb = unchecked((int)argb); }
        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
        public Color(byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff); }

        public byte A { get { return (byte)(argb >> 24); } set { argb = (argb & 0x00ffffff) | (value << 24); } }
        public byte R { get { return (byte)(argb >> 16); } set { argb = (int)(argb & 0xff00ffff) | (value << 16); } }
        public byte G { get { return (byte)(argb >> 8); } set { argb = (int)(argb & 0xffff00ff) | (value << 8); } }
        public byte B { get { return (byte)argb; } set { argb = (int)(argb & 0xffffff00) | value; } }

        public int ToArgb() { return argb; }
        public static implicit operator int(Color c) { return c.argb; }
        public static explicit operator Color(int argb) { return new Color(argb); }
        public static bool operator ==(Color a, Color b) { return a.argb == b.argb; }
        public static bool operator !=(Color a, Color b) { return a.argb != b.argb; }
        public override bool Equals(object obj) { return obj is Color c && c.argb == argb; }
        public override int GetHashCode() { return argb; }
        public override string ToString() { return "#" + ((uint)argb).ToString("x8"); }

        public static Color Argb(int a, int r, int g, int b) { return new Color(r, g, b, a); }
        public static Color Rgb(int r, int g, int b) { return new Color(r, g, b, 255); }
        public static int GetAlphaComponent(int color) { return (color >> 24) & 0xff; }
        public static int GetRedComponent(int color) { return (color >> 16) & 0xff; }
        public static int GetGreenComponent(int color) { return (color >> 8) & 0xff; }
        public static int GetBlueComponent(int color) { return color & 0xff; }

        static readonly Dictionary<string, int> named = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "black", unchecked((int)0xff000000) }, { "darkgray", unchecked((int)0xff444444) }, { "gray", unchecked((int)0xff888888) },
            { "lightgray", unchecked((int)0xffcccccc) }, { "white", unchecked((int)0xffffffff) }, { "red", unchecked((int)0xffff0000) },
            { "green", unchecked((int)0xff00ff00) }, { "blue", unchecked((int)0xff0000ff) }, { "yellow", unchecked((int)0xffffff00) },
            { "cyan", unchecked((int)0xff00ffff) }, { "magenta", unchecked((int)0xffff00ff) }, { "transparent", 0 },
        };

        /// <summary>Parses #RRGGBB, #AARRGGBB (and #RGB/#ARGB as resource files allow) or a colour name.</summary>
        public static Color ParseColor(string colorString)
        {
            int v;
            // Unlike Android's parseColor, this also accepts #RGB and #ARGB and trims surrounding
            // spaces.
            if (TryParse(colorString, out v)) return new Color(v);
            throw new ArgumentException("Unknown color");
        }

        internal static bool TryParse(string s, out int argb)
        {
            argb = 0;
            if (string.IsNullOrEmpty(s)) return false;
            s = s.Trim();
            if (s[0] == '#')
            {
                string h = s.Substring(1);
                uint u;
                if (!uint.TryParse(h, System.Globalization.NumberStyles.HexNumber, null, out u)) return false;
                switch (h.Length)
                {
                    case 3: h = "ff" + new string(new[] { h[0], h[0], h[1], h[1], h[2], h[2] }); break;
                    case 4: h = new string(new[] { h[0], h[0], h[1], h[1], h[2], h[2], h[3], h[3] }); break;
                    case 6: h = "ff" + h; break;
                    case 8: break;
                    default: return false;
                }
                argb = unchecked((int)uint.Parse(h, System.Globalization.NumberStyles.HexNumber));
                return true;
            }
            return named.TryGetValue(s, out argb);
        }

        public static Color Black { get { return new Color(unchecked((int)0xff000000)); } }
        public static Color DarkGray { get { return new Color(unchecked((int)0xff444444)); } }
        public static Color Gray { get { return new Color(unchecked((int)0xff888888)); } }
        public static Color LightGray { get { return new Color(unchecked((int)0xffcccccc)); } }
        public static Color White { get { return new Color(unchecked((int)0xffffffff)); } }
        public static Color Red { get { return new Color(unchecked((int)0xffff0000)); } }
        public static Color Green { get { return new Color(unchecked((int)0xff00ff00)); } }
        public static Color Blue { get { return new Color(unchecked((int)0xff0000ff)); } }
        public static Color Yellow { get { return new Color(unchecked((int)0xffffff00)); } }
        public static Color Cyan { get { return new Color(unchecked((int)0xff00ffff)); } }
        public static Color Magenta { get { return new Color(unchecked((int)0xffff00ff)); } }
        public static Color Orange { get { return new Color(unchecked((int)0xffffa500)); } }
        public static Color Transparent { get { return new Color(0); } }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object
    {
        public string FamilyName { get; private set; }
        public string AssetPath { get; private set; }
        public TypefaceStyle Style { get; private set; }
        public bool IsBold { get { return (Style & TypefaceStyle.Bold) != 0; } }
        public bool IsItalic { get { return (Style & TypefaceStyle.Italic) != 0; } }

        Typeface(string family, string asset, TypefaceStyle style) { FamilyName = family; AssetPath = asset; Style = style; }

        public static readonly Typeface Default = new Typeface("sans-serif", null, TypefaceStyle.Normal);
        public static readonly Typeface DefaultBold = new Typeface("sans-serif", null, TypefaceStyle.Bold);
        public static readonly Typeface SansSerif = new Typeface("sans-serif", null, TypefaceStyle.Normal);
        public static readonly Typeface Serif = new Typeface("serif", null, TypefaceStyle.Normal);
        public static readonly Typeface Monospace = new Typeface("monospace", null, TypefaceStyle.Normal);

        public static Typeface Create(string familyName, TypefaceStyle style) { return new Typeface(familyName, null, style); }
        public static Typeface Create(Typeface family, TypefaceStyle style) { return new Typeface(family == null ? "sans-serif" : family.FamilyName, family?.AssetPath, style); }
        public static Typeface DefaultFromStyle(TypefaceStyle style) { return new Typeface("sans-serif", null, style); }

        /// <summary>Loads a font from the app's assets; a missing asset fails as on a device.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            if (mgr == null) throw new ArgumentNullException(nameof(mgr));
            if (!mgr.Exists(path)) throw new Java.Lang.RuntimeException("native typeface cannot be made");
            return new Typeface(System.IO.Path.GetFileNameWithoutExtension(path), path, TypefaceStyle.Normal);
        }
        public static Typeface CreateFromFile(string path) { return new Typeface(System.IO.Path.GetFileNameWithoutExtension(path), path, TypefaceStyle.Normal); }
    }

    public class Point : Java.Lang.Object
    {
        public int X, Y;
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        public void Set(int x, int y) { X = x; Y = y; }
    }

    public class PointF : Java.Lang.Object
    {
        public float X, Y;
        public PointF() { }
        public PointF(float x, float y) { X = x; Y = y; }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
        public Rect(Rect r) { if (r != null) Set(r.Left, r.Top, r.Right, r.Bottom); }
        public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Width() { return Right - Left; }
        public int Height() { return Bottom - Top; }
        public int CenterX() { return (Left + Right) / 2; }
        public int CenterY() { return (Top + Bottom) / 2; }
        public bool Contains(int x, int y) { return x >= Left && x < Right && y >= Top && y < Bottom; }
        public bool IsEmpty { get { return Left >= Right || Top >= Bottom; } }
        public void Offset(int dx, int dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
    }

    public class RectF : Java.Lang.Object
    {
        public float Left, Top, Right, Bottom;
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public RectF(Rect r) { Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom; }
        public float Width() { return Right - Left; }
        public float Height() { return Bottom - Top; }
        public float CenterX() { return (Left + Right) / 2; }
        public float CenterY() { return (Top + Bottom) / 2; }
        public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class Bitmap : Java.Lang.Object
    {
        public enum CompressFormat { Jpeg, Png, Webp }
        public enum Config { Alpha8, Rgb565, Argb4444, Argb8888 }

        int width, height;
        int[] pixels;
        public Config BitmapConfig { get; private set; }
        public bool IsRecycled { get; private set; }
        /// <summary>The bytes it was decoded from, if any (compressed back unchanged).</summary>
        internal byte[] Source { get; set; }
        internal int ResourceId { get; set; }

        /// <summary>
        /// A width or height of 0 or less becomes 1 here, where Android's createBitmap throws.
        /// </summary>
        internal Bitmap(int w, int h, Config config) { width = Math.Max(1, w); height = Math.Max(1, h); BitmapConfig = config; pixels = new int[width * height]; }

        public int Width { get { return width; } }
        public int Height { get { return height; } }
        public int ByteCount { get { return width * height * 4; } }
        public int RowBytes { get { return width * 4; } }
        public int Density { get; set; } = 480;
        public bool HasAlpha { get { return true; } }

        public int GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void SetPixel(int x, int y, int color) { pixels[y * width + x] = color; }
        public void GetPixels(int[] dst, int offset, int stride, int x, int y, int w, int h)
        {
            for (int r = 0; r < h; r++) for (int c = 0; c < w; c++) dst[offset + r * stride + c] = pixels[(y + r) * width + x + c];
        }
        public void EraseColor(int c) { for (int i = 0; i < pixels.Length; i++) pixels[i] = c; }
        /// <summary>
        /// Only a flag is set, and pixels stay readable; Android throws when a recycled bitmap's
        /// pixels are read.
        /// </summary>
        public void Recycle() { IsRecycled = true; }
        public Config GetConfig() { return BitmapConfig; }
        /// <summary>The alpha channel as a new bitmap (same size; a blur in the paint does not grow it here).</summary>
        public Bitmap ExtractAlpha() { return ExtractAlpha(null, null); }
        public Bitmap ExtractAlpha(Paint paint, int[] offsetXY)
        {
            var b = new Bitmap(width, height, Config.Alpha8);
            for (int i = 0; i < pixels.Length; i++) b.pixels[i] = pixels[i] & unchecked((int)0xff000000);
            if (offsetXY != null && offsetXY.Length >= 2) { offsetXY[0] = 0; offsetXY[1] = 0; }
            return b;
        }
        public Bitmap Copy(Config config, bool isMutable) { var b = new Bitmap(width, height, config) { Source = Source, ResourceId = ResourceId }; Array.Copy(pixels, b.pixels, pixels.Length); return b; }

        public static Bitmap CreateBitmap(int width, int height, Config config) { return new Bitmap(width, height, config); }
        public static Bitmap CreateBitmap(Bitmap src) { return src.Copy(src.BitmapConfig, true); }
        public static Bitmap CreateBitmap(Bitmap src, int x, int y, int width, int height)
        {
            var b = new Bitmap(width, height, src.BitmapConfig);
            for (int r = 0; r < height && y + r < src.height; r++) for (int c = 0; c < width && x + c < src.width; c++) b.pixels[r * width + c] = src.pixels[(y + r) * src.width + x + c];
            return b;
        }
        /// <summary>
        /// The matrix and filter are ignored, so the result is an unscaled, unrotated crop.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap src, int x, int y, int width, int height, Matrix m, bool filter) { return CreateBitmap(src, x, y, width, height); }
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var b = new Bitmap(dstWidth, dstHeight, src.BitmapConfig) { Source = src.Source, ResourceId = src.ResourceId };
            for (int r = 0; r < b.height; r++) for (int c = 0; c < b.width; c++) b.pixels[r * b.width + c] = src.pixels[(r * src.height / b.height) * src.width + c * src.width / b.width];
            return b;
        }

        /// <summary>Writes the bitmap: the bytes it came from when it was decoded, else a small header with its size.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (stream == null) return false;
            byte[] data = Source ?? BitmapFactory.Encode(this);
            stream.Write(data, 0, data.Length);
            return true;
        }
        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) { return Task.FromResult(Compress(format, quality, stream)); }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds;
            public int InSampleSize;
            public int OutWidth, OutHeight;
            public string OutMimeType;
            public Bitmap.Config InPreferredConfig;
            public bool InMutable, InScaled, InPurgeable;
            public int InDensity, InTargetDensity;
        }

        const string Magic = "SBMP";

        internal static byte[] Encode(Bitmap b)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(System.Text.Encoding.ASCII.GetBytes(Magic)); w.Write(b.Width); w.Write(b.Height);
            return ms.ToArray();
        }

        /// <summary>Reads the image size from PNG/JPEG/GIF headers (or our own header); other bytes are no image.</summary>
        static bool Measure(byte[] d, out int w, out int h, out string mime)
        {
            w = h = 0; mime = null;
            if (d == null || d.Length < 10) return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            { w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19]; h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23]; mime = "image/png"; return true; }
            if (d[0] == 'G' && d[1] == 'I' && d[2] == 'F') { w = d[6] | (d[7] << 8); h = d[8] | (d[9] << 8); mime = "image/gif"; return true; }
            if (d[0] == 'S' && d[1] == 'B' && d[2] == 'M' && d[3] == 'P') { w = BitConverter.ToInt32(d, 4); h = BitConverter.ToInt32(d, 8); mime = "image/x-stand-in"; return true; }
            if (d[0] == 0xff && d[1] == 0xd8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xff) { i++; continue; }
                    int marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
                    { h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8]; mime = "image/jpeg"; return true; }
                    i += 2 + len;
                }
                mime = "image/jpeg"; w = h = 1; return true;
            }
            if (d[0] == 'B' && d[1] == 'M') { w = BitConverter.ToInt32(d, 18); h = Math.Abs(BitConverter.ToInt32(d, 22)); mime = "image/bmp"; return true; }
            return false;
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) { return DecodeByteArray(data, offset, length, null); }
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            if (data == null) return null;
            var d = new byte[length];
            Array.Copy(data, offset, d, 0, length);
            int w, h; string mime;
            if (!Measure(d, out w, out h, out mime)) return null;
            int s = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            if (opts != null) { opts.OutWidth = w / s; opts.OutHeight = h / s; opts.OutMimeType = mime; if (opts.InJustDecodeBounds) return null; }
            // Each side is capped at 2048 here; Android decodes the full size.
            return new Bitmap(Math.Min(w / s, 2048), Math.Min(h / s, 2048), Bitmap.Config.Argb8888) { Source = d };
        }
        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) { return Task.FromResult(DecodeByteArray(data, offset, length)); }
        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts) { return Task.FromResult(DecodeByteArray(data, offset, length, opts)); }
        public static Bitmap DecodeStream(Stream s) { return DecodeStream(s, null, null); }
        public static Bitmap DecodeStream(Stream s, Rect outPadding, Options opts)
        {
            if (s == null) return null;
            var ms = new MemoryStream();
            s.CopyTo(ms);
            var d = ms.ToArray();
            return DecodeByteArray(d, 0, d.Length, opts);
        }
        public static Task<Bitmap> DecodeStreamAsync(Stream s) { return Task.FromResult(DecodeStream(s)); }
        public static Bitmap DecodeFile(string path) { return DecodeFile(path, null); }
        public static Bitmap DecodeFile(string path, Options opts)
        {
            if (path == null || !File.Exists(path)) return null;
            var d = File.ReadAllBytes(path);
            return DecodeByteArray(d, 0, d.Length, opts);
        }
        public static Task<Bitmap> DecodeFileAsync(string path) { return Task.FromResult(DecodeFile(path)); }
        /// <summary>A drawable resource decodes to a bitmap of the placeholder art's size that remembers its id.</summary>
        public static Bitmap DecodeResource(Resources res, int id) { return DecodeResource(res, id, null); }
        public static Bitmap DecodeResource(Resources res, int id, Options opts)
        {
            if (res == null || !res.HasResource(id)) return null;
            var d = res.OpenRawBytes(id);
            Bitmap b = d != null ? DecodeByteArray(d, 0, d.Length, opts) : null;
            if (opts != null && opts.InJustDecodeBounds) return null;
            if (b == null) b = new Bitmap(1, 1, Bitmap.Config.Argb8888);
            b.ResourceId = id;
            return b;
        }
    }

    public class Matrix : Java.Lang.Object
    {
        public float[] Values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        /// <summary>
        /// Rotation is ignored here, unlike Android.
        /// </summary>
        public bool PostRotate(float degrees) { return true; }
        public bool PostRotate(float degrees, float px, float py) { return true; }
        public bool PreRotate(float degrees) { return true; }
        public void SetRotate(float degrees) { }
        /// <summary>
        /// Only the two scale entries are multiplied; on Android the translation is scaled too.
        /// </summary>
        public bool PostScale(float sx, float sy) { Values[0] *= sx; Values[4] *= sy; return true; }
        public bool PreScale(float sx, float sy) { Values[0] *= sx; Values[4] *= sy; return true; }
        public void SetScale(float sx, float sy) { Values[0] = sx; Values[4] = sy; }
        public bool PostTranslate(float dx, float dy) { Values[2] += dx; Values[5] += dy; return true; }
        public void Reset() { Values = new float[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }; }
    }

    public class Path : Java.Lang.Object
    {
        public void MoveTo(float x, float y) { }
        public void LineTo(float x, float y) { }
        public void Close() { }
        public void Reset() { }
        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) { }
        public void AddCircle(float x, float y, float radius, Direction dir) { }
        public enum Direction { Cw, Ccw }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { Clear, Src, Dst, SrcOver, DstOver, SrcIn, DstIn, SrcOut, DstOut, SrcAtop, DstAtop, Xor, Darken, Lighten, Multiply, Screen, Add, Overlay }
    }

    public class ColorFilter : Java.Lang.Object { }
    public class Xfermode : Java.Lang.Object { }
    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuff.Mode Mode { get; }
        public PorterDuffXfermode(PorterDuff.Mode mode) { Mode = mode; }
    }
    public class MaskFilter : Java.Lang.Object { }
    public class BlurMaskFilter : MaskFilter
    {
        public enum Blur { Normal = 0, Solid = 1, Outer = 2, Inner = 3 }
        public float Radius { get; }
        public Blur Style { get; }
        public BlurMaskFilter(float radius, Blur style) { Radius = radius; Style = style; }
    }
    public class PorterDuffColorFilter : ColorFilter
    {
        public int Color { get; private set; }
        public PorterDuff.Mode Mode { get; private set; }
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
    }
    public class LightingColorFilter : ColorFilter { public LightingColorFilter(int mul, int add) { } }
    public class ColorMatrix : Java.Lang.Object
    {
        public float Saturation { get; private set; } = 1;
        public void SetSaturation(float sat) { Saturation = sat; }
    }
    public class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrix Matrix { get; private set; }
        public ColorMatrixColorFilter(ColorMatrix m) { Matrix = m; }
    }
    public class Shader : Java.Lang.Object
    {
        public enum TileMode { Clamp, Repeat, Mirror }
    }
    public class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, int color0, int color1, TileMode tile) { }
        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile) { }
    }

    [Flags] public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32, LinearText = 64, SubpixelText = 128 }

    public class Paint : Java.Lang.Object
    {
        public enum Style { Fill, Stroke, FillAndStroke }
        public enum Align { Left, Center, Right }
        public enum Cap { Butt, Round, Square }

        public Paint() { }
        public Paint(PaintFlags flags) { Flags = flags; }
        public Color Color { get; set; } = Color.Black;
        public int Alpha { get { return Color.A; } set { var c = Color; c.A = (byte)value; Color = c; } }
        public float TextSize { get; set; } = 12;
        public float StrokeWidth { get; set; }
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }
        public bool FakeBoldText { get; set; }
        public bool UnderlineText { get; set; }
        public PaintFlags Flags { get; set; }
        public Style StyleValue { get; private set; } = Style.Fill;
        public Align TextAlign { get; set; }
        public Cap StrokeCap { get; set; }
        public Typeface Typeface { get; private set; }
        public ColorFilter ColorFilter { get; private set; }
        public Shader Shader { get; private set; }

        public void SetStyle(Style style) { StyleValue = style; }
        public void SetARGB(int a, int r, int g, int b) { Color = new Color(r, g, b, a); }
        public Typeface SetTypeface(Typeface t) { Typeface = t; return t; }
        public ColorFilter SetColorFilter(ColorFilter f) { ColorFilter = f; return f; }
        public Shader SetShader(Shader s) { Shader = s; return s; }
        public Xfermode Xfermode { get; private set; }
        public Xfermode SetXfermode(Xfermode x) { Xfermode = x; return x; }
        public MaskFilter MaskFilter { get; private set; }
        public MaskFilter SetMaskFilter(MaskFilter m) { MaskFilter = m; return m; }
        /// <summary>
        /// The shadow is dropped, unlike Android.
        /// </summary>
        public void SetShadowLayer(float radius, float dx, float dy, Color color) { }
        public float MeasureText(string text) { return text == null ? 0 : text.Length * TextSize * 0.55f; }
        /// <summary>Bounds of the text in a simple fixed-advance font model (0.55 em per char, ascent 0.75 em).</summary>
        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            bounds.Set(0, (int)-(TextSize * 0.75f), (int)((end - start) * TextSize * 0.55f), (int)(TextSize * 0.25f));
        }
        public float Ascent() { return -TextSize * 0.75f; }
        public float Descent() { return TextSize * 0.25f; }
    }

    /// <summary>A canvas that records nothing: custom views draw into it and the device shows their state instead.</summary>
    public class Canvas : Java.Lang.Object
    {
        public Bitmap Bitmap { get; private set; }
        public Canvas() { }
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        /// <summary>
        /// Without a bitmap this reports 1080 by 1920; Android's bitmap-less canvas reports 0.
        /// </summary>
        public int Width { get { return Bitmap != null ? Bitmap.Width : 1080; } }
        public int Height { get { return Bitmap != null ? Bitmap.Height : 1920; } }
        public void SetBitmap(Bitmap b) { Bitmap = b; }
        public void DrawColor(Color color) { Bitmap?.EraseColor(color); }
        public void DrawColor(Color color, PorterDuff.Mode mode) { Bitmap?.EraseColor(color); }
        public void DrawRect(Rect r, Paint p) { }
        public void DrawRect(RectF r, Paint p) { }
        public void DrawRect(float l, float t, float r, float b, Paint p) { }
        public void DrawRoundRect(RectF r, float rx, float ry, Paint p) { }
        public void DrawCircle(float cx, float cy, float radius, Paint p) { }
        public void DrawLine(float x0, float y0, float x1, float y1, Paint p) { }
        public void DrawText(string text, float x, float y, Paint p) { }
        public void DrawPath(Path path, Paint p) { }
        public void DrawArc(RectF oval, float start, float sweep, bool useCenter, Paint p) { }
        public void DrawBitmap(Bitmap b, float left, float top, Paint p) { }
        public void DrawBitmap(Bitmap b, Rect src, Rect dst, Paint p) { }
        public void DrawBitmap(Bitmap b, Rect src, RectF dst, Paint p) { }
        public void DrawBitmap(Bitmap b, Matrix m, Paint p) { }
        public int Save() { return 1; }
        public void Restore() { }
        public void Translate(float dx, float dy) { }
        public void Rotate(float degrees) { }
        public void Rotate(float degrees, float px, float py) { }
        public void Scale(float sx, float sy) { }
        public bool ClipRect(Rect r) { return true; }
        public bool ClipRect(RectF r) { return true; }
        public bool ClipPath(Path p) { return true; }
    }

    public enum Format { Opaque = -1, Translucent = -3, Transparent = -2, Unknown = 0 }
    public class ColorSpace : Java.Lang.Object
    {
        public enum Named { Srgb }
    }
}

namespace Android.Graphics.Drawables
{
    using Android.Graphics;

    public abstract class Drawable : Java.Lang.Object
    {
        public interface ICallback { }
        /// <summary>The resource it was loaded from, 0 if made in code.</summary>
        public int ResourceId { get; internal set; }
        public int Alpha { get; set; } = 255;
        public ColorFilter ColorFilter { get; private set; }
        public int? TintColor { get; internal set; }
        public Rect Bounds { get; set; } = new Rect();
        public int Level { get; private set; }
        public virtual int IntrinsicWidth { get { return -1; } }
        public virtual int IntrinsicHeight { get { return -1; } }
        public virtual int Opacity { get { return (int)Format.Translucent; } }
        public bool IsVisible { get; private set; } = true;
        public int[] State { get; private set; } = new int[0];

        public void SetBounds(int l, int t, int r, int b) { Bounds = new Rect(l, t, r, b); }
        public ICallback Callback { get; private set; }
        public void SetCallback(ICallback cb) { Callback = cb; }
        public virtual Drawable Current { get { return this; } }
        public virtual void SetColorFilter(ColorFilter f) { ColorFilter = f; }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilter = new PorterDuffColorFilter(color, mode); }
        public void SetColorFilter(int color, PorterDuff.Mode mode) { ColorFilter = new PorterDuffColorFilter(new Color(color), mode); }
        public void ClearColorFilter() { ColorFilter = null; }
        public void SetTint(int color) { TintColor = color; }
        public void SetAlpha(int alpha) { Alpha = alpha; }
        public bool SetLevel(int level) { Level = level; return true; }
        public bool SetVisible(bool visible, bool restart) { bool c = IsVisible != visible; IsVisible = visible; return c; }
        public bool SetState(int[] state) { State = state ?? new int[0]; return true; }
        public virtual Drawable Mutate() { return this; }
        public virtual void Draw(Canvas canvas) { }
        public Drawable.ConstantState GetConstantState() { return new ConstantState(this); }
        public class ConstantState : Java.Lang.Object
        {
            readonly Drawable d;
            internal ConstantState(Drawable d) { this.d = d; }
            /// <summary>
            /// The same instance is returned; Android gives a new drawable that shares the state.
            /// </summary>
            public Drawable NewDrawable() { return d; }
        }
        public static Drawable CreateFromPath(string path) { return System.IO.File.Exists(path) ? new BitmapDrawable(BitmapFactory.DecodeFile(path)) : null; }
        public static Drawable CreateFromStream(System.IO.Stream s, string name) { var b = BitmapFactory.DecodeStream(s); return b == null ? null : new BitmapDrawable(b); }
        public override string ToString() { return GetType().Name + (ResourceId != 0 ? "(" + Android.Content.Res.Resources.NameOf(ResourceId) + ")" : ""); }
    }

    /// <summary>A drawable loaded from a resource (its id kept).</summary>
    public class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int id) { ResourceId = id; }
    }

    public class ColorDrawable : Drawable
    {
        public Color Color { get; set; }
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
    }

    public class BitmapDrawable : Drawable
    {
        public Bitmap Bitmap { get; private set; }
        public BitmapDrawable() { }
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; if (bitmap != null) ResourceId = bitmap.ResourceId; }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) : this(bitmap) { }
        public override int IntrinsicWidth { get { return Bitmap != null ? Bitmap.Width : -1; } }
        public override int IntrinsicHeight { get { return Bitmap != null ? Bitmap.Height : -1; } }
    }

    public class GradientDrawable : Drawable
    {
        public enum Orientation { TopBottom, TrBl, RightLeft, BrTl, BottomTop, BlTr, LeftRight, TlBr }
        public GradientDrawable() { }
        public GradientDrawable(Orientation orientation, int[] colors) { GradientOrientation = orientation; Colors = colors; }
        public Orientation GradientOrientation { get; set; }
        public int[] Colors { get; private set; }
        public int Color { get; private set; }
        public float CornerRadius { get; private set; }
        public float[] CornerRadii { get; private set; }
        public int Shape { get; private set; }
        public int StrokeWidth { get; private set; }
        public int StrokeColor { get; private set; }
        public void SetColor(int argb) { Color = argb; }
        public void SetColor(Color argb) { Color = argb; }
        public void SetColors(int[] colors) { Colors = colors; }
        public void SetCornerRadius(float r) { CornerRadius = r; }
        public void SetCornerRadii(float[] r) { CornerRadii = r; }
        public void SetShape(int shape) { Shape = shape; }
        public void SetShape(ShapeType shape) { Shape = (int)shape; }
        public void SetStroke(int width, int color) { StrokeWidth = width; StrokeColor = color; }
        public void SetStroke(int width, Color color) { StrokeWidth = width; StrokeColor = color; }
        public void SetOrientation(Orientation o) { GradientOrientation = o; }
        public void SetGradientType(int type) { }
        public const int Rectangle = 0, Oval = 1, Line = 2, Ring = 3, LinearGradient = 0, RadialGradient = 1, SweepGradient = 2;
    }
    public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

    public class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;
        public LayerDrawable(Drawable[] layers) { this.layers = layers ?? new Drawable[0]; }
        public int NumberOfLayers { get { return layers.Length; } }
        public Drawable GetDrawable(int index) { return layers[index]; }
        /// <summary>
        /// Layer ids are not kept, so this always gives null.
        /// </summary>
        public Drawable FindDrawableByLayerId(int id) { return null; }
    }

    public class StateListDrawable : Drawable
    {
        readonly List<KeyValuePair<int[], Drawable>> states = new List<KeyValuePair<int[], Drawable>>();
        public void AddState(int[] stateSet, Drawable drawable) { states.Add(new KeyValuePair<int[], Drawable>(stateSet, drawable)); }
    }

    public class ShapeDrawable : Drawable
    {
        public Android.Graphics.Drawables.Shapes.Shape Shape { get; set; }
        public Paint Paint { get; } = new Paint();
        public ShapeDrawable() { }
        public ShapeDrawable(Android.Graphics.Drawables.Shapes.Shape s) { Shape = s; }
        public int IntrinsicWidthValue { get; set; } = -1;
        public int IntrinsicHeightValue { get; set; } = -1;
        public void SetIntrinsicWidth(int w) { IntrinsicWidthValue = w; }
        public void SetIntrinsicHeight(int h) { IntrinsicHeightValue = h; }
        public override int IntrinsicWidth { get { return IntrinsicWidthValue; } }
        public override int IntrinsicHeight { get { return IntrinsicHeightValue; } }
    }

    public interface IAnimatable { void Start(); void Stop(); bool IsRunning { get; } }

    /// <summary>A frame animation: Start/Stop keep the running state; the current frame stays the first.</summary>
    public class AnimationDrawable : Drawable, IAnimatable
    {
        readonly List<Drawable> frames = new List<Drawable>();
        readonly List<int> durations = new List<int>();
        int current, generation;
        public bool IsRunning { get; private set; }
        public bool OneShot { get; set; }
        public int NumberOfFrames { get { return frames.Count; } }
        public Drawable GetFrame(int i) { return frames[i]; }
        public int GetDuration(int i) { return durations[i]; }
        public void AddFrame(Drawable frame, int duration) { frames.Add(frame); durations.Add(duration); }
        /// <summary>The frame shown: the first while running or looping; a one-shot run ends on its last frame.</summary>
        public override Drawable Current { get { return frames.Count == 0 ? this : frames[current]; } }
        public void Start()
        {
            if (IsRunning) return;
            IsRunning = true;
            current = 0;
            int gen = ++generation;
            if (!OneShot || frames.Count == 0) return;
            long total = 0;
            foreach (var d in durations) total += d;
            var h = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            h.PostDelayed(() => { if (gen != generation) return; current = frames.Count - 1; IsRunning = false; }, Math.Max(1, total));
        }
        public void Stop() { IsRunning = false; generation++; }
    }

    public class TransitionDrawable : LayerDrawable
    {
        public TransitionDrawable(Drawable[] layers) : base(layers) { }
        public void StartTransition(int ms) { }
        public void ReverseTransition(int ms) { }
        public void ResetTransition() { }
    }

    public class InsetDrawable : Drawable
    {
        public InsetDrawable(Drawable d, int inset) { }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    using Android.Graphics;
    public abstract class Shape : Java.Lang.Object
    {
        public float Width { get; private set; }
        public float Height { get; private set; }
        public void Resize(float w, float h) { Width = w; Height = h; }
        public virtual void Draw(Canvas canvas, Paint paint) { }
    }
    public class RectShape : Shape { }
    public class OvalShape : RectShape { }
    public class RoundRectShape : RectShape
    {
        public float[] OuterRadii { get; private set; }
        public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii) { OuterRadii = outerRadii; }
    }
    public class ArcShape : RectShape { public ArcShape(float start, float sweep) { } }
}
