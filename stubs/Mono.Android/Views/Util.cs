// Stand-in for Android.Util (IAttributeSet, DisplayMetrics, TypedValue, Log, SparseArray) of the Android platform (Mono.Android).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Util
{
    /// <summary>The XML attributes of one layout element.</summary>
    public interface IAttributeSet
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
        float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
        string IdAttribute { get; }
        string ClassAttribute { get; }
        int StyleAttribute { get; }
        string PositionDescription { get; }
    }

    /// <summary>The attribute set the inflater hands to view constructors: (namespace, name, value) triples.</summary>
    public class AttributeSet : IAttributeSet
    {
        public const string AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly List<Tuple<string, string, string>> attrs = new List<Tuple<string, string, string>>();
        public string ElementName { get; private set; }
        public string PositionDescription { get; private set; }

        public AttributeSet(string elementName, string position) { ElementName = elementName; PositionDescription = position; }
        public void Add(string ns, string name, string value) { attrs.Add(Tuple.Create(ns ?? "", name, value)); }

        public int AttributeCount { get { return attrs.Count; } }
        public string GetAttributeName(int index) { return attrs[index].Item2; }
        public string GetAttributeNamespace(int index) { return attrs[index].Item1; }
        public string GetAttributeValue(int index) { return attrs[index].Item3; }

        /// <summary>By namespace and name; a null namespace matches any non-android namespace first, then any.</summary>
        public string GetAttributeValue(string namespaceUri, string name)
        {
            Tuple<string, string, string> t;
            if (namespaceUri == null)
                t = attrs.FirstOrDefault(a => a.Item2 == name && a.Item1 != AndroidNs) ?? attrs.FirstOrDefault(a => a.Item2 == name);
            else
                t = attrs.FirstOrDefault(a => a.Item2 == name && a.Item1 == namespaceUri);
            return t?.Item3;
        }

        /// <summary>An android: attribute's value.</summary>
        public string AndroidValue(string name) { return GetAttributeValue(AndroidNs, name); }

        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue)
        {
            bool b;
            return bool.TryParse(GetAttributeValue(namespaceUri, attribute), out b) ? b : defaultValue;
        }
        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue)
        {
            int i;
            return int.TryParse(GetAttributeValue(namespaceUri, attribute), out i) ? i : defaultValue;
        }
        public float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue)
        {
            float f;
            return float.TryParse(GetAttributeValue(namespaceUri, attribute), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }
        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
        {
            int id = Content.Res.Resources.Current.ResolveReference(GetAttributeValue(namespaceUri, attribute));
            return id != 0 ? id : defaultValue;
        }
        public string IdAttribute { get { return AndroidValue("id"); } }
        public string ClassAttribute { get { return GetAttributeValue("", "class"); } }
        public int StyleAttribute { get { return Content.Res.Resources.Current.ResolveReference(GetAttributeValue("", "style")); } }
    }

    public enum DisplayMetricsDensity { Low = 120, Medium = 160, Tv = 213, High = 240, Xhigh = 320, Xxhigh = 480, Xxxhigh = 640, Default = 160 }

    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels, HeightPixels;
        public float Density, ScaledDensity, Xdpi, Ydpi;
        public int DensityDpi;
        public const int DensityDefault = 160;

        /// <summary>The stand-in device: a 1080x1920 phone at density 3 (480 dpi).</summary>
        internal static DisplayMetrics Phone()
        {
            return new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f, ScaledDensity = 3f, Xdpi = 480f, Ydpi = 480f, DensityDpi = (int)DisplayMetricsDensity.Xxhigh };
        }
        public void SetTo(DisplayMetrics o)
        {
            WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; Density = o.Density; ScaledDensity = o.ScaledDensity;
            Xdpi = o.Xdpi; Ydpi = o.Ydpi; DensityDpi = o.DensityDpi;
        }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public class TypedValue : Java.Lang.Object
    {
        public int Data, ResourceId, Type;
        public string String;
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    /// <summary>Logcat: lines go to the host's log (Android.App.Host.LogLines), and to standard error when <see cref="Echo"/> is on.</summary>
    public static class Log
    {
        public static bool Echo { get; set; }
        static int Write(LogPriority p, string tag, string msg, Exception tr = null)
        {
            string line = p.ToString()[0] + "/" + tag + ": " + msg + (tr != null ? "\n" + tr : "");
            Android.App.Host.Log(line);
            if (Echo) Console.Error.WriteLine(line);
            return line.Length;
        }
        public static int Debug(string tag, string msg) { return Write(LogPriority.Debug, tag, msg); }
        public static int Debug(string tag, string format, params object[] args) { return Write(LogPriority.Debug, tag, string.Format(format, args)); }
        public static int Info(string tag, string msg) { return Write(LogPriority.Info, tag, msg); }
        public static int Info(string tag, string format, params object[] args) { return Write(LogPriority.Info, tag, string.Format(format, args)); }
        public static int Warn(string tag, string msg) { return Write(LogPriority.Warn, tag, msg); }
        public static int Error(string tag, string msg) { return Write(LogPriority.Error, tag, msg); }
        public static int Error(string tag, string format, params object[] args) { return Write(LogPriority.Error, tag, string.Format(format, args)); }
        public static int Error(string tag, Java.Lang.Throwable tr, string msg) { return Write(LogPriority.Error, tag, msg + " " + tr); }
        public static int Verbose(string tag, string msg) { return Write(LogPriority.Verbose, tag, msg); }
        public static int Wtf(string tag, string msg) { return Write(LogPriority.Assert, tag, msg); }
        public static string GetStackTraceString(Java.Lang.Throwable tr) { return tr?.ToString() ?? ""; }
        /// <summary>
        /// Always true in this stub. On Android the answer depends on the tag's configured level,
        /// which defaults to Info, so Debug and Verbose give false unless that level is changed.
        /// </summary>
        public static bool IsLoggable(string tag, LogPriority level) { return true; }
    }

    public class SparseArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, Java.Lang.Object> map = new SortedDictionary<int, Java.Lang.Object>();
        public void Put(int key, Java.Lang.Object value) { map[key] = value; }
        public void Append(int key, Java.Lang.Object value) { map[key] = value; }
        public Java.Lang.Object Get(int key) { Java.Lang.Object v; return map.TryGetValue(key, out v) ? v : null; }
        public void Remove(int key) { map.Remove(key); }
        public void Delete(int key) { map.Remove(key); }
        public int Size() { return map.Count; }
        public int KeyAt(int i) { return map.Keys.ElementAt(i); }
        public Java.Lang.Object ValueAt(int i) { return map.Values.ElementAt(i); }
        public void Clear() { map.Clear(); }
    }
}
