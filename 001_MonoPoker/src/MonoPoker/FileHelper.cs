using System.IO;
using Android.Content;
using Android.Views;

namespace MonoPoker
{
    /// <summary>
    /// File-system and inflater helpers for the file explorer and the popups.
    /// </summary>
    public static class FileHelper
    {
        public static LayoutInflater GetLayoutInflater(Context context)
        {
            return (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        }

        public static bool IsDirectory(FileSystemInfo fsi)
        {
            if (fsi == null || !fsi.Exists)
            {
                return false;
            }
            return (fsi.Attributes & FileAttributes.Directory) == FileAttributes.Directory;
        }

        public static bool IsFile(FileSystemInfo fsi)
        {
            if (fsi == null || !fsi.Exists)
            {
                return false;
            }
            return !IsDirectory(fsi);
        }

        /// <summary>
        /// Hidden entries (hidden attribute or a name starting with '.') are not listed.
        /// </summary>
        public static bool IsVisible(FileSystemInfo fsi)
        {
            if (fsi == null || !fsi.Exists)
            {
                return false;
            }
            bool isHidden = (fsi.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden || fsi.Name.StartsWith(".");
            return !isHidden;
        }
    }
}
