// Stand-in for the java.io classes of the Android platform (Mono.Android's Java.IO namespace):
// File over the host file system, IOException, ISerializable.
using System;
using System.Linq;
using Android.Runtime;

namespace Java.IO
{
    /// <summary>A path name on the host file system, as java.io.File.</summary>
    public class File : Java.Lang.Object
    {
        public static readonly string Separator = "/";
        public static readonly char SeparatorChar = '/';

        readonly string path;

        public File(string pathname)
        {
            if (pathname == null)
                throw new Java.Lang.NullPointerException();
            path = Normalize(pathname);
        }

        public File(string parent, string child)
        {
            if (child == null)
                throw new Java.Lang.NullPointerException();
            path = Normalize(string.IsNullOrEmpty(parent) ? child : parent.TrimEnd('/') + "/" + child.TrimStart('/'));
        }

        public File(File parent, string child) : this(parent?.Path, child)
        {
        }

        protected File(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        static string Normalize(string p)
        {
            p = p.Replace('\\', '/');
            while (p.Length > 1 && p.EndsWith("/"))
                p = p.Substring(0, p.Length - 1);
            return p;
        }

        public string Path => path;
        public string AbsolutePath => System.IO.Path.GetFullPath(path.Length == 0 ? "." : path);
        /// <summary>
        /// Symbolic links are not resolved here, unlike java.io.File.getCanonicalPath.
        /// </summary>
        public string CanonicalPath => AbsolutePath;
        public File AbsoluteFile => new File(AbsolutePath);
        public string Name
        {
            get
            {
                int i = path.LastIndexOf('/');
                return i < 0 ? path : path.Substring(i + 1);
            }
        }
        public string Parent
        {
            get
            {
                int i = path.LastIndexOf('/');
                if (i < 0) return null;
                return i == 0 ? "/" : path.Substring(0, i);
            }
        }
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsDirectory => System.IO.Directory.Exists(path);
        public bool IsFile => System.IO.File.Exists(path);

        public bool Exists() => System.IO.File.Exists(path) || System.IO.Directory.Exists(path);
        /// <summary>
        /// Any existing path counts as readable and writable in this stub, while java.io.File
        /// checks the access rights.
        /// </summary>
        public bool CanRead() => Exists();
        public bool CanWrite() => Exists();

        public long Length() => System.IO.File.Exists(path) ? new System.IO.FileInfo(path).Length : 0L;

        public long LastModified()
        {
            if (!Exists()) return 0L;
            return new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(path)).ToUnixTimeMilliseconds();
        }

        public bool Delete()
        {
            try
            {
                if (System.IO.File.Exists(path)) { System.IO.File.Delete(path); return true; }
                if (System.IO.Directory.Exists(path))
                {
                    if (System.IO.Directory.EnumerateFileSystemEntries(path).Any()) return false;
                    System.IO.Directory.Delete(path);
                    return true;
                }
            }
            catch (System.IO.IOException) { }
            catch (UnauthorizedAccessException) { }
            return false;
        }

        public bool Mkdir()
        {
            if (Exists()) return false;
            var parent = Parent;
            if (parent != null && !System.IO.Directory.Exists(parent)) return false;
            try { System.IO.Directory.CreateDirectory(path); return true; }
            catch (System.IO.IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        public bool Mkdirs()
        {
            if (Exists()) return false;
            try { System.IO.Directory.CreateDirectory(path); return true; }
            catch (System.IO.IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        public bool CreateNewFile()
        {
            if (Exists()) return false;
            try { using (System.IO.File.Create(path)) { } return true; }
            catch (System.IO.DirectoryNotFoundException) { throw new IOException("No such file or directory: " + path); }
        }

        public File[] ListFiles()
        {
            if (!System.IO.Directory.Exists(path)) return null;
            return System.IO.Directory.EnumerateFileSystemEntries(path).OrderBy(e => e, StringComparer.Ordinal)
                .Select(e => new File(e)).ToArray();
        }

        public string[] List()
        {
            return ListFiles()?.Select(f => f.Name).ToArray();
        }

        public override string ToString() => path;

        public override bool Equals(object obj) => obj is File f && f.path == path;

        public override int GetHashCode() => path.GetHashCode();
    }

    /// <summary>java.io.IOException.</summary>
    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, Java.Lang.Throwable cause) : base(message, cause) { }
    }

    /// <summary>java.io.FileNotFoundException.</summary>
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }

    /// <summary>java.io.Serializable, a marker interface.</summary>
    public interface ISerializable : Android.Runtime.IJavaObject
    {
    }
}
