// Stand-in for Android.Views.LayoutInflater of the Android platform (Mono.Android): builds view trees from the app's
// layout XML (embedded as res/layout/<name>.xml in the app assembly).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Content.Res;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        protected LayoutInflater(Context context) { this.context = context; }
        public Context Context { get { return context; } }

        public static LayoutInflater From(Context context)
        {
            if (context == null) throw new ArgumentNullException(nameof(context));
            return new LayoutInflater(context);
        }
        /// <summary>
        /// The clone does not keep Factory, unlike Android, which copies the factories into the
        /// clone.
        /// </summary>
        public LayoutInflater CloneInContext(Context newContext) { return new LayoutInflater(newContext); }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        /// <summary>Builds the layout's views; attached to root if asked (root returned), else given root's layout params.</summary>
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var res = Resources.Current;
            View built;
            if ((uint)resource >> 24 == 1)
                built = Framework(resource, root);
            else
            {
                var doc = res.OpenLayout(resource);
                var el = doc.Root;
                if (el.Name.LocalName == "merge")
                {
                    if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    InflateChildren(el, root);
                    return root;
                }
                built = CreateView(el, root);
            }
            if (root != null && attachToRoot) { root.AddView(built); return root; }
            return built;
        }

        /// <summary>
        /// Every framework layout (id package byte 1) gives a bare TextView with id text1, or a
        /// CheckedTextView for SimpleListItemSingleChoice. Android inflates the real framework
        /// layout, with its padding, styling and other ids.
        /// </summary>
        View Framework(int resource, ViewGroup root)
        {
            var tv = new Android.Widget.TextView(context) { Id = Android.Resource.Id.Text1 };
            var lp = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            if (root != null) tv.LayoutParameters = root.GenerateLayoutParams(AttrsFor(new XElement("TextView", new XAttribute(XName.Get("layout_width", AttributeSet.AndroidNs), "match_parent"))));
            else tv.LayoutParameters = lp;
            if (resource == Android.Resource.Layout.SimpleListItemSingleChoice) return new Android.Widget.CheckedTextView(context) { Id = Android.Resource.Id.Text1, LayoutParameters = tv.LayoutParameters };
            return tv;
        }

        static AttributeSet AttrsFor(XElement el)
        {
            var li = (System.Xml.IXmlLineInfo)el;
            var a = new AttributeSet(el.Name.LocalName, li.HasLineInfo() ? "line " + li.LineNumber : null);
            foreach (var x in el.Attributes())
                if (!x.IsNamespaceDeclaration) a.Add(x.Name.NamespaceName, x.Name.LocalName, x.Value);
            return a;
        }

        View CreateView(XElement el, ViewGroup parent)
        {
            var attrs = AttrsFor(el);
            string name = el.Name.LocalName;
            if (name == "view") name = (string)el.Attribute("class") ?? name;
            View v;
            if (name == "include") return null;   // handled by InflateChildren
            if (name == "fragment")
            {
                v = new Android.Widget.FrameLayout(context, attrs);
                AddFragment(v, attrs);
            }
            else
            {
                var type = ResolveType(name);
                if (type == null) throw new InflateException("Binary XML file " + attrs.PositionDescription + ": Error inflating class " + name);
                v = Construct(type, attrs, name);
            }
            // with no parent the XML layout_* attributes are dropped, as on a device
            if (parent != null) v.LayoutParameters = parent.GenerateLayoutParams(attrs);
            // android:onClick names a public method (View) of the context, looked up when clicked
            string onClick = attrs.AndroidValue("onClick");
            if (onClick != null) v.Click += (sender, e) => InvokeOnClick(v, onClick);
            if (v is ViewGroup g) InflateChildren(el, g);
            v.OnFinishInflateInternal();
            return v;
        }

        void InvokeOnClick(View v, string method)
        {
            for (object target = context; target != null; target = (target as ContextWrapper)?.BaseContext)
            {
                // the method's Java name: its [Export] name, else its own
                var m = target.GetType().GetMethods().FirstOrDefault(x => (Attribute.GetCustomAttribute(x, typeof(Java.Interop.ExportAttribute)) as Java.Interop.ExportAttribute)?.Name == method)
                    ?? target.GetType().GetMethod(method, new[] { typeof(View) });
                if (m != null)
                {
                    m.Invoke(target, new object[] { v });
                    return;
                }
            }
            throw new Java.Lang.IllegalStateException("Could not find method " + method + "(View) in a parent or ancestor Context for android:onClick attribute defined on view class " + v.GetType().Name);
        }

        /// <summary>
        /// A &lt;fragment android:name="..."&gt; in an activity's layout: the fragment is created and added to
        /// the activity's fragment manager with the element's frame (its id) as container.
        /// </summary>
        void AddFragment(View frame, AttributeSet attrs)
        {
            var cls = attrs.AndroidValue("name") ?? attrs.GetAttributeValue("", "class");
            var host = context as Android.Support.V4.App.FragmentActivity;
            // In a context that is not a FragmentActivity, the <fragment> stays an empty frame. On
            // Android such a layout fails to inflate.
            if (cls == null || host == null) return;
            var app = Resources.AppAssembly ?? host.GetType().Assembly;
            Type[] types;
            try { types = app.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
            var type = types.FirstOrDefault(t => string.Equals(t.FullName, cls, StringComparison.OrdinalIgnoreCase) && typeof(Android.Support.V4.App.Fragment).IsAssignableFrom(t));
            if (type == null || frame.Id <= 0) throw new InflateException("Binary XML file " + attrs.PositionDescription + ": Error inflating class fragment " + cls);
            host.SupportFragmentManager.BeginTransaction().Add(frame.Id, (Android.Support.V4.App.Fragment)Activator.CreateInstance(type)).Commit();
        }

        View Construct(Type type, AttributeSet attrs, string name)
        {
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            object[] args = { context, attrs };
            if (ctor == null)
            {
                ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet), typeof(int) });
                args = new object[] { context, attrs, 0 };
            }
            if (ctor == null) throw new InflateException("Binary XML file " + attrs.PositionDescription + ": Error inflating class " + name + " (no (Context, IAttributeSet) constructor)");
            try { return (View)ctor.Invoke(args); }
            catch (TargetInvocationException e) { throw new InflateException("Binary XML file " + attrs.PositionDescription + ": Error inflating class " + name, e.InnerException); }
        }

        void InflateChildren(XElement el, ViewGroup parent)
        {
            foreach (var c in el.Elements())
            {
                string n = c.Name.LocalName;
                // This only makes the parent focusable. On Android, <requestFocus/> also asks for
                // focus on that parent.
                if (n == "requestFocus") { parent.Focusable = true; continue; }
                if (n == "tag")
                {
                    var a = AttrsFor(c);
                    int key = Resources.Current.ResolveReference(a.AndroidValue("id"));
                    if (key != 0) parent.SetTag(key, a.AndroidValue("value"));
                    continue;
                }
                if (n == "include") { Include(c, parent); continue; }
                if (n == "merge") { InflateChildren(c, parent); continue; }
                var v = CreateView(c, parent);
                parent.AddView(v, v.LayoutParameters);
            }
        }

        void Include(XElement el, ViewGroup parent)
        {
            var attrs = AttrsFor(el);
            int layout = Resources.Current.ResolveReference(attrs.GetAttributeValue("", "layout"));
            if (layout == 0) throw new InflateException("You must specify a valid layout reference. The layout ID " + attrs.GetAttributeValue("", "layout") + " is not valid.");
            var doc = Resources.Current.OpenLayout(layout);
            if (doc.Root.Name.LocalName == "merge") { InflateChildren(doc.Root, parent); return; }
            var v = CreateView(doc.Root, parent);
            string s;
            if ((s = attrs.AndroidValue("id")) != null) v.Id = Resources.Current.ResolveReference(s);
            if ((s = attrs.AndroidValue("visibility")) != null) v.Visibility = s == "gone" ? ViewStates.Gone : s == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (attrs.AndroidValue("layout_width") != null && attrs.AndroidValue("layout_height") != null)
                v.LayoutParameters = parent.GenerateLayoutParams(attrs);
            parent.AddView(v, v.LayoutParameters);
        }

        // ---- element name -> type ----
        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        static readonly string[] plainNamespaces = { "Android.Widget", "Android.Views", "Android.Webkit" };

        internal static Type ResolveType(string name)
        {
            lock (typeCache)
            {
                Type t;
                if (typeCache.TryGetValue(name, out t)) return t;
                t = FindType(name);
                typeCache[name] = t;
                return t;
            }
        }

        static IEnumerable<Type> Candidates()
        {
            var own = typeof(View).Assembly;
            var asms = new List<Assembly> { own };
            if (Resources.AppAssembly != null)
            {
                asms.Insert(0, Resources.AppAssembly);
                // libraries the app references (custom views in them), loaded if not yet
                foreach (var r in Resources.AppAssembly.GetReferencedAssemblies())
                {
                    Assembly a;
                    try { a = Assembly.Load(r); } catch (Exception) { continue; }
                    if (!asms.Contains(a) && a.GetReferencedAssemblies().Any(x => x.Name == own.GetName().Name)) asms.Add(a);
                }
            }
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                if (!asms.Contains(a) && a.GetReferencedAssemblies().Any(r => r.Name == own.GetName().Name)) asms.Add(a);
            foreach (var a in asms)
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                foreach (var t in ts) if (typeof(View).IsAssignableFrom(t) && !t.IsAbstract) yield return t;
            }
        }

        static Type FindType(string name)
        {
            var own = typeof(View).Assembly;
            if (name.IndexOf('.') < 0)
            {
                foreach (var ns in plainNamespaces)
                {
                    var t = own.GetType(ns + "." + name);
                    if (t != null && typeof(View).IsAssignableFrom(t)) return t;
                }
                return null;
            }
            var all = Candidates().ToList();
            // a [Register("java/name")] on the class
            foreach (var t in all)
            {
                var reg = t.GetCustomAttributes(false).FirstOrDefault(a => a.GetType().Name == "RegisterAttribute");
                var rn = reg?.GetType().GetProperty("Name")?.GetValue(reg) as string;
                if (rn != null && string.Equals(rn.Replace('/', '.').Replace('$', '.'), name, StringComparison.OrdinalIgnoreCase)) return t;
            }
            // Xamarin's mapping: namespace is the Java package case-folded, nested classes joined by '.'
            foreach (var t in all)
                if (string.Equals(t.FullName.Replace('+', '.'), name.Replace('$', '.'), StringComparison.OrdinalIgnoreCase)) return t;
            // md5-style or renamed namespaces: same class name and a package that matches once dots and case are ignored
            string simple = name.Substring(name.LastIndexOf('.') + 1);
            var same = all.Where(t => t.Name == simple).ToList();
            if (same.Count == 1) return same[0];
            return same.FirstOrDefault(t => string.Equals((t.Namespace ?? "").Replace(".", ""), name.Substring(0, name.LastIndexOf('.')).Replace(".", ""), StringComparison.OrdinalIgnoreCase));
        }

        public interface IFactory { View OnCreateView(string name, Context context, IAttributeSet attrs); }
        /// <summary>
        /// Inflate never consults this factory, and setting it twice does not throw. Android tries
        /// the factory first for every element and throws IllegalStateException on a second set.
        /// </summary>
        public IFactory Factory { get; set; }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
        public InflateException(string message, Exception inner) : base(message + (inner != null ? ": " + inner.Message : "")) { Inner = inner; }
        public Exception Inner { get; }
    }

    public partial class View
    {
        internal void OnFinishInflateInternal() { OnFinishInflate(); }
        protected virtual void OnFinishInflate() { }
    }
}
