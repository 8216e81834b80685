// Stand-in for Android.Content.Res (Resources, AssetManager, TypedArray, ColorStateList, Configuration) and the
// framework's Android.Resource ids, of the Android platform (Mono.Android).
// The resource table comes from the app assembly: its generated `Resource` class (nested Id, Layout, Drawable, String,
// Color, Dimension, Style, Raw, Mipmap, Animation, Attribute, Styleable ... with the int fields) and the XML shipped as
// embedded resources named res/<folder>/<file>.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        static Resources current;
        static Assembly appAssembly;
        static readonly object gate = new object();

        /// <summary>The app's resources (what Context.Resources returns).</summary>
        public static Resources Current
        {
            get { lock (gate) { return current ?? (current = new Resources()); } }
        }

        /// <summary>The app's assembly (set by the host): the resource table and XML come from it.</summary>
        public static Assembly AppAssembly
        {
            get { return appAssembly; }
            set { lock (gate) { appAssembly = value; current = null; } }
        }

        public static Resources System { get { return Current; } }

        // kind ("id", "layout", ...) -> name -> id; id -> (kind, name)
        readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<int, KeyValuePair<string, string>> byId = new Dictionary<int, KeyValuePair<string, string>>();
        readonly Dictionary<string, int[]> styleables = new Dictionary<string, int[]>();
        // "string/name" -> raw XML value text
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
        readonly Dictionary<string, string[]> arrays = new Dictionary<string, string[]>(StringComparer.Ordinal);
        readonly Dictionary<string, string> embedded = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string PackageName { get; private set; }
        public DisplayMetrics DisplayMetrics { get; } = DisplayMetrics.Phone();
        public Configuration Configuration { get; } = new Configuration();
        public AssetManager Assets { get; }
        internal Type ResourceClass { get; private set; }

        static readonly Dictionary<string, string> kindOfNested = new Dictionary<string, string>
        {
            { "Id", "id" }, { "Layout", "layout" }, { "Drawable", "drawable" }, { "String", "string" }, { "Color", "color" },
            { "Dimension", "dimen" }, { "Style", "style" }, { "Raw", "raw" }, { "Mipmap", "mipmap" }, { "Animation", "anim" },
            { "Animator", "animator" }, { "Attribute", "attr" }, { "Styleable", "styleable" }, { "Boolean", "bool" },
            { "Integer", "integer" }, { "Array", "array" }, { "Xml", "xml" }, { "Font", "font" }, { "Menu", "menu" },
            { "Plurals", "plurals" }, { "Interpolator", "interpolator" }, { "Transition", "transition" }, { "Fraction", "fraction" },
        };

        Resources()
        {
            Assets = new AssetManager(appAssembly);
            LoadTable(typeof(Android.Resource), "android");
            AddFrameworkValues();
            if (appAssembly == null) return;
            foreach (var n in appAssembly.GetManifestResourceNames())
                embedded[n.Replace('\\', '/')] = n;
            var rc = FindResourceClass(appAssembly);
            if (rc != null)
            {
                ResourceClass = rc;
                PackageName = rc.Namespace;
                LoadTable(rc, null);
            }
            foreach (var n in embedded.Keys.Where(k => k.StartsWith("res/values/", StringComparison.OrdinalIgnoreCase) && k.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).OrderBy(k => k))
                LoadValues(n);
        }

        internal static Type FindResourceClass(Assembly asm)
        {
            Type[] types;
            try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            return types.FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("Id") != null)
                ?? types.FirstOrDefault(t => t.Name == "Resource" && !t.IsNested && t.GetNestedType("Layout") != null);
        }

        void LoadTable(Type rc, string package)
        {
            foreach (var nested in rc.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                string kind;
                if (!kindOfNested.TryGetValue(nested.Name, out kind)) kind = nested.Name.ToLowerInvariant();
                Dictionary<string, int> map;
                if (!byName.TryGetValue(kind, out map)) byName[kind] = map = new Dictionary<string, int>(StringComparer.Ordinal);
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    object v = f.GetValue(null);
                    if (v is int id)
                    {
                        if (kind == "styleable") continue;   // index fields
                        if (!map.ContainsKey(f.Name)) map[f.Name] = id;
                        if (!byId.ContainsKey(id)) byId[id] = new KeyValuePair<string, string>(kind, f.Name);
                    }
                    else if (v is int[] arr) styleables[f.Name] = arr;
                }
            }
        }

        void AddFrameworkValues()
        {
            values["string/" + "ok"] = "OK"; values["string/" + "cancel"] = "Cancel";
            values["string/" + "yes"] = "Yes"; values["string/" + "no"] = "No";
            values["color/" + "transparent"] = "#00000000"; values["color/" + "white"] = "#ffffffff"; values["color/" + "black"] = "#ff000000";
        }

        void LoadValues(string key)
        {
            XDocument doc;
            try
            {
                using (var s = appAssembly.GetManifestResourceStream(embedded[key])) doc = XDocument.Load(s);
            }
            catch (Exception) { return; }
            if (doc.Root == null) return;
            foreach (var e in doc.Root.Elements())
            {
                string name = (string)e.Attribute("name");
                if (name == null) continue;
                string kind = e.Name.LocalName;
                if (kind == "item") kind = (string)e.Attribute("type") ?? "item";
                switch (kind)
                {
                    case "string-array": case "integer-array": case "array":
                        arrays[name] = e.Elements("item").Select(i => Unescape(i.Value)).ToArray(); continue;
                    case "declare-styleable": case "public": case "style": case "plurals": continue;
                }
                values[kind + "/" + name] = kind == "string" ? Unescape(InnerText(e)) : e.Value.Trim();
            }
        }

        static string InnerText(XElement e)
        {
            // <string> may hold markup such as <b>; keep it as text.
            var sb = new StringBuilder();
            foreach (var n in e.Nodes()) sb.Append(n is XText t ? t.Value : n.ToString());
            return sb.ToString();
        }

        static string Unescape(string s)
        {
            if (s == null) return null;
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // ---- table look-ups ----

        internal bool HasResource(int id) { return byId.ContainsKey(id); }

        internal bool TryName(int id, out string kind, out string name)
        {
            KeyValuePair<string, string> kv;
            if (byId.TryGetValue(id, out kv)) { kind = kv.Key; name = kv.Value; return true; }
            kind = name = null;
            return false;
        }

        /// <summary>"kind/name" of an id, or its hex value: for printing.</summary>
        public static string NameOf(int id)
        {
            string k, n;
            return Current.TryName(id, out k, out n) ? k + "/" + n : "0x" + id.ToString("x8");
        }

        internal int Lookup(string kind, string name)
        {
            Dictionary<string, int> map;
            if (name == null || !byName.TryGetValue(kind, out map)) return 0;
            int id;
            if (map.TryGetValue(name, out id)) return id;
            // file-based resources are lower-cased on disk; the table keeps the code's spelling
            foreach (var kv in map) if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            // aapt turns '.' in names into '_' in the generated fields
            if (name.IndexOf('.') >= 0) return Lookup(kind, name.Replace('.', '_'));
            return 0;
        }

        internal int[] Styleable(string name) { int[] a; return styleables.TryGetValue(name, out a) ? a : null; }

        /// <summary>Resolves "@kind/name", "@+id/name", "@android:kind/name", "?attr/..." to an id (0 if none).</summary>
        internal int ResolveReference(string reference)
        {
            if (string.IsNullOrEmpty(reference) || (reference[0] != '@' && reference[0] != '?')) return 0;
            string r = reference.Substring(1);
            if (r.StartsWith("+")) r = r.Substring(1);
            bool framework = false;
            int colon = r.IndexOf(':');
            if (colon >= 0) { framework = r.Substring(0, colon) == "android"; r = r.Substring(colon + 1); }
            int slash = r.IndexOf('/');
            if (slash < 0) return 0;
            string kind = r.Substring(0, slash), name = r.Substring(slash + 1);
            if (framework)
            {
                var t = typeof(Android.Resource).GetNestedTypes().FirstOrDefault(n => kindOfNested.TryGetValue(n.Name, out var k) && k == kind);
                var f = t?.GetFields().FirstOrDefault(x => string.Equals(x.Name.Replace("_", ""), name.Replace("_", ""), StringComparison.OrdinalIgnoreCase));
                return f != null ? (int)f.GetValue(null) : 0;
            }
            return Lookup(kind, name);
        }

        string RawValue(int id, string expectKind)
        {
            string kind, name;
            if (!TryName(id, out kind, out name)) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            string v;
            if (values.TryGetValue(kind + "/" + name, out v) || values.TryGetValue(kind + "/" + name.ToLowerInvariant(), out v))
                return Deref(v, expectKind, 0);
            // framework names are PascalCase in the nested classes
            foreach (var kv in values)
                if (kv.Key.StartsWith(kind + "/") && string.Equals(kv.Key.Substring(kind.Length + 1).Replace("_", ""), name.Replace("_", ""), StringComparison.OrdinalIgnoreCase))
                    return Deref(kv.Value, expectKind, 0);
            return null;
        }

        string Deref(string v, string expectKind, int depth)
        {
            if (v != null && v.StartsWith("@") && depth < 10)
            {
                int id = ResolveReference(v);
                if (id != 0)
                {
                    string k, n;
                    TryName(id, out k, out n);
                    string inner;
                    if (values.TryGetValue(k + "/" + n, out inner)) return Deref(inner, expectKind, depth + 1);
                }
            }
            return v;
        }

        // ---- values ----

        public string GetString(int id)
        {
            string v = RawValue(id, "string");
            if (v == null) throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            return v;
        }

        public string GetString(int id, params Java.Lang.Object[] formatArgs) { return JavaFormat.Format(GetString(id), formatArgs); }
        public string GetString(int id, params object[] formatArgs) { return JavaFormat.Format(GetString(id), formatArgs); }
        /// <summary>
        /// This stub returns the plain string, with any markup such as &lt;b&gt; left in as text.
        /// Android returns styled text with the markup turned into spans.
        /// </summary>
        public Java.Lang.ICharSequence GetTextFormatted(int id) { return new Java.Lang.String(GetString(id)); }
        public Java.Lang.ICharSequence GetText(int id) { return new Java.Lang.String(GetString(id)); }

        public string[] GetStringArray(int id)
        {
            string kind, name;
            string[] a;
            if (TryName(id, out kind, out name) && arrays.TryGetValue(name, out a)) return a;
            throw new NotFoundException("Array resource ID #0x" + id.ToString("x"));
        }

        public Color GetColor(int id) { return new Color(GetColorArgb(id)); }
        /// <summary>
        /// The theme is ignored in this stub, unlike Android, where a theme can resolve theme
        /// attributes inside a color resource.
        /// </summary>
        public Color GetColor(int id, Theme theme) { return GetColor(id); }

        internal int GetColorArgb(int id)
        {
            string v = RawValue(id, "color");
            int argb;
            if (v != null && Color.TryParse(v, out argb)) return argb;
            throw new NotFoundException("Color resource ID #0x" + id.ToString("x"));
        }

        /// <summary>
        /// This stub always gives a single color from a color value and never reads a
        /// &lt;selector&gt; color file. Android inflates such a file into a list that changes with
        /// state.
        /// </summary>
        public ColorStateList GetColorStateList(int id) { return ColorStateList.ValueOf(GetColor(id)); }

        public float GetDimension(int id)
        {
            string v = RawValue(id, "dimen");
            float px;
            if (v != null && TryParseDimension(v, DisplayMetrics, out px)) return px;
            throw new NotFoundException("Dimension resource ID #0x" + id.ToString("x"));
        }
        public int GetDimensionPixelSize(int id) { float f = GetDimension(id); int r = (int)(f + 0.5f); return r == 0 && f > 0 ? 1 : r; }
        public int GetDimensionPixelOffset(int id) { return (int)GetDimension(id); }

        public int GetInteger(int id)
        {
            string v = RawValue(id, "integer");
            int i;
            if (v != null && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            throw new NotFoundException("Integer resource ID #0x" + id.ToString("x"));
        }
        public bool GetBoolean(int id)
        {
            string v = RawValue(id, "bool");
            bool b;
            if (v != null && bool.TryParse(v, out b)) return b;
            throw new NotFoundException("Boolean resource ID #0x" + id.ToString("x"));
        }

        internal static bool TryParseDimension(string v, DisplayMetrics dm, out float px)
        {
            px = 0;
            if (string.IsNullOrEmpty(v)) return false;
            v = v.Trim();
            string[] units = { "dip", "dp", "sp", "px", "pt", "in", "mm" };
            foreach (var u in units)
            {
                if (!v.EndsWith(u, StringComparison.Ordinal)) continue;
                float n;
                if (!float.TryParse(v.Substring(0, v.Length - u.Length), NumberStyles.Float, CultureInfo.InvariantCulture, out n)) return false;
                switch (u)
                {
                    case "dip": case "dp": px = n * dm.Density; break;
                    case "sp": px = n * dm.ScaledDensity; break;
                    case "px": px = n; break;
                    case "pt": px = n * dm.Xdpi / 72f; break;
                    case "in": px = n * dm.Xdpi; break;
                    case "mm": px = n * dm.Xdpi / 25.4f; break;
                }
                return true;
            }
            return float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out px);
        }

        /// <summary>A drawable for the id: from the drawable's XML when shipped (animation-list, shape, selector, layer-list), else a bitmap of the art.</summary>
        public Drawable GetDrawable(int id)
        {
            string kind, name;
            if (!TryName(id, out kind, out name)) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            Drawable d;
            if (kind == "color") d = new ColorDrawable(GetColor(id));
            else
            {
                XDocument x = OpenXml(kind, name);
                string root = x?.Root?.Name.LocalName;
                switch (root)
                {
                    case "animation-list":
                        var ad = new AnimationDrawable();
                        ad.OneShot = (string)x.Root.Attributes().FirstOrDefault(a => a.Name.LocalName == "oneshot") == "true";
                        foreach (var item in x.Root.Elements().Where(e => e.Name.LocalName == "item"))
                        {
                            int fid = ResolveReference(Attr(item, "drawable"));
                            int dur;
                            int.TryParse(Attr(item, "duration"), out dur);
                            ad.AddFrame(fid != 0 && fid != id ? GetDrawable(fid) : new ResourceDrawable(fid), dur);
                        }
                        d = ad; break;
                    case "shape":
                        // an empty <shape/> is the project's blank placeholder for missing art (a picture): a blank bitmap
                        if (!x.Root.HasElements && !x.Root.Attributes().Any(at => !at.IsNamespaceDeclaration))
                            d = new BitmapDrawable(new Bitmap(1, 1, Bitmap.Config.Argb8888) { ResourceId = id });
                        else d = new GradientDrawable();
                        break;
                    // Here <selector>, <layer-list> and a non-empty <shape> give empty drawables
                    // with none of their items or attributes read. Android inflates the items, the
                    // layers and the shape's fill and stroke.
                    case "selector": d = new StateListDrawable(); break;
                    case "layer-list": d = new LayerDrawable(new Drawable[0]); break;
                    default:
                        var bytes = OpenRawBytes(id);
                        var bmp = bytes != null ? BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length) : null;
                        d = bmp != null ? (Drawable)new BitmapDrawable(bmp) : new ResourceDrawable(id);
                        break;
                }
            }
            d.ResourceId = id;
            return d;
        }
        public Drawable GetDrawable(int id, Theme theme) { return GetDrawable(id); }

        static string Attr(XElement e, string local) { return e.Attributes().FirstOrDefault(a => a.Name.LocalName == local)?.Value; }

        // ---- names ----

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name)) return 0;
            string kind = defType;
            int colon = name.IndexOf(':');
            if (colon >= 0) name = name.Substring(colon + 1);
            int slash = name.IndexOf('/');
            if (slash >= 0) { kind = name.Substring(0, slash); name = name.Substring(slash + 1); }
            if (kind == null) return 0;
            Dictionary<string, int> map;
            int id;
            if (!byName.TryGetValue(kind, out map)) return 0;
            // identifiers are case-sensitive on a device; file-based resources are known there by their lower-cased file name
            if (!FileKinds.Contains(kind)) return map.TryGetValue(name, out id) ? id : 0;
            foreach (var kv in map) if (kv.Key.ToLowerInvariant() == name) return kv.Value;
            return 0;
        }

        /// <summary>Kinds whose names come from file names (aapt wants them lower-case, so the device knows them so).</summary>
        static readonly HashSet<string> FileKinds = new HashSet<string> { "drawable", "layout", "mipmap", "raw", "anim", "animator", "xml", "menu", "font", "interpolator", "transition" };
        static string DeviceName(string kind, string name) { return FileKinds.Contains(kind) ? name.ToLowerInvariant() : name; }

        public string GetResourceEntryName(int resid)
        {
            string k, n;
            if (TryName(resid, out k, out n)) return (uint)resid >> 24 == 1 ? n : DeviceName(k, n);
            throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
        }
        public string GetResourceTypeName(int resid)
        {
            string k, n;
            if (TryName(resid, out k, out n)) return k;
            throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
        }
        public string GetResourcePackageName(int resid)
        {
            GetResourceEntryName(resid);
            return (uint)resid >> 24 == 1 ? "android" : (PackageName ?? "app").ToLowerInvariant();
        }
        public string GetResourceName(int resid) { return GetResourcePackageName(resid) + ":" + GetResourceTypeName(resid) + "/" + GetResourceEntryName(resid); }

        // ---- files ----

        /// <summary>The embedded res/&lt;kind&gt;/&lt;name&gt;.xml, or null.</summary>
        internal XDocument OpenXml(string kind, string name)
        {
            string key = "res/" + kind + "/" + name.ToLowerInvariant() + ".xml";
            string real;
            if (appAssembly == null || !embedded.TryGetValue(key, out real)) return null;
            using (var s = appAssembly.GetManifestResourceStream(real)) return XDocument.Load(s, LoadOptions.SetLineInfo);
        }

        internal XDocument OpenLayout(int id)
        {
            string kind, name;
            if (!TryName(id, out kind, out name)) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            var x = OpenXml(kind, name);
            if (x == null) throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " (" + kind + "/" + name + ") has no XML");
            return x;
        }

        /// <summary>The bytes of a file resource (res/&lt;kind&gt;/&lt;name&gt;.*) if the app ships it, else null.</summary>
        internal byte[] OpenRawBytes(int id)
        {
            string kind, name;
            if (appAssembly == null || !TryName(id, out kind, out name)) return null;
            string prefix = "res/" + kind + "/" + name.ToLowerInvariant() + ".";
            var key = embedded.Keys.FirstOrDefault(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && k.IndexOf('/', prefix.Length) < 0);
            if (key == null) return null;
            using (var s = appAssembly.GetManifestResourceStream(embedded[key]))
            {
                var ms = new MemoryStream();
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public Stream OpenRawResource(int id)
        {
            var b = OpenRawBytes(id);
            if (b == null)
            {
                if (!HasResource(id)) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
                b = new byte[0];
            }
            return new MemoryStream(b, false);
        }

        /// <summary>Reads a view's XML attributes against a styleable (attr ids) array, as Context.ObtainStyledAttributes does.</summary>
        public TypedArray ObtainAttributes(IAttributeSet set, int[] attrs)
        {
            var vals = new string[attrs == null ? 0 : attrs.Length];
            if (set != null)
                for (int i = 0; i < vals.Length; i++)
                {
                    string k, n;
                    if (!TryName(attrs[i], out k, out n)) continue;
                    vals[i] = set.GetAttributeValue(null, n) ?? set.GetAttributeValue(AttributeSet.AndroidNs, n);
                }
            return new TypedArray(this, vals);
        }

        /// <summary>
        /// This stub's body is empty, so nothing changes. On Android this applies the new
        /// configuration and display metrics to these resources.
        /// </summary>
        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics) { }

        /// <summary>For the host: turns the stand-in phone (a landscape-locked activity in front gives 1920x1080 and
        /// Orientation.Landscape, a portrait one 1080x1920).</summary>
        internal void SetOrientation(Orientation o)
        {
            if (o != Orientation.Landscape && o != Orientation.Portrait) return;
            bool landscape = o == Orientation.Landscape;
            int longSide = Math.Max(DisplayMetrics.WidthPixels, DisplayMetrics.HeightPixels), shortSide = Math.Min(DisplayMetrics.WidthPixels, DisplayMetrics.HeightPixels);
            DisplayMetrics.WidthPixels = landscape ? longSide : shortSide;
            DisplayMetrics.HeightPixels = landscape ? shortSide : longSide;
            Configuration.Orientation = o;
            int w = (int)(DisplayMetrics.WidthPixels / DisplayMetrics.Density), h = (int)(DisplayMetrics.HeightPixels / DisplayMetrics.Density);
            Configuration.ScreenWidthDp = w;
            Configuration.ScreenHeightDp = h;
        }

        public Theme NewTheme() { return new Theme(this); }

        public class Theme : Java.Lang.Object
        {
            readonly Resources res;
            internal Theme(Resources r) { res = r; }
            public Resources Resources { get { return res; } }
            /// <summary>
            /// This stub ignores defStyleAttr, defStyleRes and the theme, and returns only what the
            /// attribute set itself holds. Android falls back to the style and the theme for
            /// attributes the set leaves out.
            /// </summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) { return res.ObtainAttributes(set, attrs); }
            public TypedArray ObtainStyledAttributes(int[] attrs) { return res.ObtainAttributes(null, attrs); }
            /// <summary>
            /// The style resid is ignored in this stub, and since no set is passed, every slot
            /// comes back empty. Android reads the values from that style.
            /// </summary>
            public TypedArray ObtainStyledAttributes(int resid, int[] attrs) { return res.ObtainAttributes(null, attrs); }
            /// <summary>
            /// This stub's body is empty. Android merges the style into the theme.
            /// </summary>
            public void ApplyStyle(int resId, bool force) { }
            /// <summary>
            /// This stub always returns false and leaves outValue untouched. Android looks the
            /// attribute up in the theme and fills outValue when it is found.
            /// </summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs) { return false; }
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException() { }
            public NotFoundException(string message) : base(message) { }
        }
    }

    /// <summary>The attribute values read for one view (by index into the styleable array).</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Resources res;
        readonly string[] vals;
        internal TypedArray(Resources res, string[] vals) { this.res = res; this.vals = vals; }

        public int Length() { return vals.Length; }
        public int IndexCount { get { return vals.Count(v => v != null); } }
        public bool HasValue(int index) { return index >= 0 && index < vals.Length && vals[index] != null; }

        string Val(int index) { return HasValue(index) ? vals[index] : null; }

        public string GetString(int index)
        {
            string v = Val(index);
            if (v == null) return null;
            if (v.StartsWith("@")) { int id = res.ResolveReference(v); return id != 0 ? res.GetString(id) : v; }
            return v;
        }
        public Java.Lang.ICharSequence GetText(int index) { var s = GetString(index); return s == null ? null : new Java.Lang.String(s); }
        public Color GetColor(int index, int defValue)
        {
            string v = Val(index);
            if (v == null) return new Color(defValue);
            if (v.StartsWith("@")) { int id = res.ResolveReference(v); return id != 0 ? res.GetColor(id) : new Color(defValue); }
            int argb;
            return Color.TryParse(v, out argb) ? new Color(argb) : new Color(defValue);
        }
        public int GetResourceId(int index, int defValue)
        {
            string v = Val(index);
            if (v == null) return defValue;
            int id = res.ResolveReference(v);
            return id != 0 ? id : defValue;
        }
        public int GetInt(int index, int defValue)
        {
            string v = Val(index);
            int i;
            if (v != null && v.StartsWith("@")) { int id = res.ResolveReference(v); return id != 0 ? res.GetInteger(id) : defValue; }
            return v != null && int.TryParse(v, out i) ? i : defValue;
        }
        public int GetInteger(int index, int defValue) { return GetInt(index, defValue); }
        public bool GetBoolean(int index, bool defValue)
        {
            string v = Val(index);
            bool b;
            if (v != null && v.StartsWith("@")) { int id = res.ResolveReference(v); return id != 0 ? res.GetBoolean(id) : defValue; }
            return v != null && bool.TryParse(v, out b) ? b : defValue;
        }
        public float GetFloat(int index, float defValue)
        {
            string v = Val(index);
            float f;
            return v != null && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defValue;
        }
        public float GetDimension(int index, float defValue)
        {
            string v = Val(index);
            if (v == null) return defValue;
            if (v.StartsWith("@")) { int id = res.ResolveReference(v); return id != 0 ? res.GetDimension(id) : defValue; }
            float px;
            return Resources.TryParseDimension(v, res.DisplayMetrics, out px) ? px : defValue;
        }
        public int GetDimensionPixelSize(int index, int defValue) { return (int)(GetDimension(index, defValue) + 0.5f); }
        public int GetDimensionPixelOffset(int index, int defValue) { return (int)GetDimension(index, defValue); }
        public int GetLayoutDimension(int index, int defValue)
        {
            string v = Val(index);
            if (v == "match_parent" || v == "fill_parent") return -1;
            if (v == "wrap_content") return -2;
            return GetDimensionPixelSize(index, defValue);
        }
        public Drawable GetDrawable(int index)
        {
            string v = Val(index);
            if (v == null) return null;
            int id = res.ResolveReference(v);
            if (id != 0) return res.GetDrawable(id);
            int argb;
            return Color.TryParse(v, out argb) ? new ColorDrawable(new Color(argb)) : null;
        }
        public void Recycle() { }
    }

    public class ColorStateList : Java.Lang.Object
    {
        readonly int[][] states;
        readonly int[] colors;
        public ColorStateList(int[][] states, int[] colors) { this.states = states; this.colors = colors ?? new int[0]; }
        public int DefaultColor { get { return colors.Length > 0 ? colors[colors.Length - 1] : 0; } }
        public static ColorStateList ValueOf(Color color) { return new ColorStateList(new[] { new int[0] }, new int[] { color }); }
        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            for (int i = 0; i < states.Length && i < colors.Length; i++)
                if (states[i].All(s => s < 0 ? !stateSet.Contains(-s) : stateSet.Contains(s))) return colors[i];
            return defaultColor;
        }
        public override string ToString() { return new Color(DefaultColor).ToString(); }
    }

    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2, Square = 3 }
    [Flags] public enum UiMode { TypeNormal = 1, NightNo = 16, NightYes = 32 }
    [Flags] public enum ScreenLayout { SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation = Orientation.Portrait;
        public float FontScale = 1f;
        public Java.Util.Locale Locale = Java.Util.Locale.Default;
        public UiMode UiMode = UiMode.TypeNormal | UiMode.NightNo;
        public ScreenLayout ScreenLayout = ScreenLayout.SizeNormal;
        public int ScreenWidthDp = 360, ScreenHeightDp = 640, SmallestScreenWidthDp = 360, DensityDpi = 480;
        public Configuration() { }
        /// <summary>
        /// This stub copies only Orientation, FontScale and Locale, and every other field keeps its
        /// default. Android's copy constructor copies every field.
        /// </summary>
        public Configuration(Configuration o) { if (o != null) { Orientation = o.Orientation; FontScale = o.FontScale; Locale = o.Locale; } }
        /// <summary>
        /// This stub resets only FontScale. Android resets every field to its default.
        /// </summary>
        public void SetToDefaults() { FontScale = 1f; }
        public void SetLocale(Java.Util.Locale l) { Locale = l; }
    }

    /// <summary>The app's assets: embedded resources named assets/&lt;path&gt; in the app assembly, or files under <see cref="Root"/>.</summary>
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>A directory holding the app's Assets tree (the host may set it).</summary>
        public static string Root { get; set; }
        readonly Assembly asm;
        internal AssetManager(Assembly asm) { this.asm = asm; }

        string EmbeddedName(string path)
        {
            if (asm == null || path == null) return null;
            string want = "assets/" + path.TrimStart('/').Replace('\\', '/');
            return asm.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n.Replace('\\', '/'), want, StringComparison.OrdinalIgnoreCase));
        }

        internal bool Exists(string path)
        {
            if (EmbeddedName(path) != null) return true;
            return Root != null && File.Exists(global::System.IO.Path.Combine(Root, path));
        }

        public Stream Open(string fileName)
        {
            var n = EmbeddedName(fileName);
            if (n != null) return asm.GetManifestResourceStream(n);
            if (Root != null && File.Exists(global::System.IO.Path.Combine(Root, fileName))) return File.OpenRead(global::System.IO.Path.Combine(Root, fileName));
            throw new Java.IO.FileNotFoundException(fileName);
        }
        public Stream Open(string fileName, Access mode) { return Open(fileName); }

        public string[] List(string path)
        {
            string prefix = "assets/" + (path ?? "").Trim('/');
            if (!prefix.EndsWith("/")) prefix += "/";
            var r = new SortedSet<string>();
            if (asm != null)
                foreach (var n in asm.GetManifestResourceNames().Select(x => x.Replace('\\', '/')))
                    if (n.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)) r.Add(n.Substring(prefix.Length).Split('/')[0]);
            string dir = Root == null ? null : global::System.IO.Path.Combine(Root, path ?? "");
            if (dir != null && Directory.Exists(dir))
                foreach (var e in Directory.EnumerateFileSystemEntries(dir)) r.Add(global::System.IO.Path.GetFileName(e));
            return r.ToArray();
        }

        public enum Access { Unknown = 0, Random = 1, Streaming = 2, Buffer = 3 }
    }

    /// <summary>Formats Java format strings (%s, %d, %1$s, %.2f, %%) as Resources.GetString(id, args) does.</summary>
    internal static class JavaFormat
    {
        public static string Format(string fmt, object[] args)
        {
            if (fmt == null) return null;
            args = args ?? new object[0];
            var sb = new StringBuilder();
            int next = 0;
            for (int i = 0; i < fmt.Length; i++)
            {
                char c = fmt[i];
                if (c != '%' || i + 1 >= fmt.Length) { sb.Append(c); continue; }
                int j = i + 1;
                if (fmt[j] == '%') { sb.Append('%'); i = j; continue; }
                if (fmt[j] == 'n') { sb.Append('\n'); i = j; continue; }
                int argIndex = -1;
                int k = j;
                while (k < fmt.Length && char.IsDigit(fmt[k])) k++;
                if (k < fmt.Length && fmt[k] == '$' && k > j) { argIndex = int.Parse(fmt.Substring(j, k - j)) - 1; j = k + 1; }
                int specStart = j;
                while (j < fmt.Length && "-#+ 0,(.0123456789".IndexOf(fmt[j]) >= 0) j++;
                if (j >= fmt.Length) { sb.Append(fmt, i, fmt.Length - i); break; }
                string flags = fmt.Substring(specStart, j - specStart);
                char conv = fmt[j];
                object a = argIndex >= 0 ? (argIndex < args.Length ? args[argIndex] : null) : (next < args.Length ? args[next++] : null);
                if (a is Java.Lang.Object jo && !(a is Java.Lang.ICharSequence)) a = jo.ToString();
                string s;
                int prec = -1;
                int dot = flags.IndexOf('.');
                if (dot >= 0) int.TryParse(flags.Substring(dot + 1), out prec);
                switch (char.ToLowerInvariant(conv))
                {
                    case 'd': s = Convert.ToInt64(a, CultureInfo.InvariantCulture).ToString(flags.Contains(",") ? "N0" : "D", CultureInfo.InvariantCulture); break;
                    case 'f': s = Convert.ToDouble(a, CultureInfo.InvariantCulture).ToString((flags.Contains(",") ? "N" : "F") + (prec < 0 ? 6 : prec), CultureInfo.InvariantCulture); break;
                    case 'x': s = Convert.ToInt64(a, CultureInfo.InvariantCulture).ToString("x"); break;
                    default: s = a == null ? "null" : a.ToString(); break;
                }
                if (char.IsUpper(conv)) s = s.ToUpperInvariant();
                string width = new string(flags.Split('.')[0].Where(char.IsDigit).ToArray()).TrimStart('0');
                int w;
                if (int.TryParse(width, out w) && s.Length < w) s = flags.Contains("-") ? s.PadRight(w) : s.PadLeft(w, flags.StartsWith("0") ? '0' : ' ');
                sb.Append(s);
                i = j;
            }
            return sb.ToString();
        }
    }
}

namespace Android
{
    /// <summary>Framework resource ids (the ones the app names), in the 0x01xxxxxx range as on a device.</summary>
    public sealed partial class Resource
    {
        public sealed class Color
        {
            public const int Black = 0x0106000c, Transparent = 0x0106000d, White = 0x0106000b;
        }
        public sealed class String
        {
            public const int Cancel = 0x01040000, Ok = 0x0104000a, Yes = 0x01040013, No = 0x01040009;
        }
        public sealed class Layout
        {
            public const int SimpleListItem1 = 0x01090003, SimpleSpinnerItem = 0x01090008, SimpleSpinnerDropDownItem = 0x01090009, SimpleListItemSingleChoice = 0x01090010;
        }
        public sealed class Id
        {
            public const int Text1 = 0x01020014, Content = 0x01020002, Message = 0x0102000b, Title = 0x01020016;
        }
        public sealed class Drawable
        {
            public const int IcDialogAlert = 0x01080027, IcDialogInfo = 0x01080029;
        }
        public sealed class Style
        {
            public const int ThemeTranslucentNoTitleBar = 0x0103000f, ThemeBlackNoTitleBarFullscreen = 0x0103000a, ThemeHoloLightDialog = 0x0103006f;
        }
        public sealed class Attribute
        {
            public const int StateChecked = 0x010100a0, StatePressed = 0x010100a7, StateEnabled = 0x0101009e, StateSelected = 0x010100a1, StateFocused = 0x0101009c, SelectableItemBackground = 0x0101030e;
        }
        public sealed class Animation
        {
            public const int FadeIn = 0x010a0000, FadeOut = 0x010a0001, SlideInLeft = 0x010a0002, SlideOutRight = 0x010a0003;
        }
        public sealed class Dimension
        {
            public const int AppIconSize = 0x01050000;
        }
    }
}
