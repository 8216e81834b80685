namespace MonoPoker.Utilities
{
    public static class StorageHelper
    {
        /// <summary>
        /// True when the shared external storage is mounted for reading and writing.
        /// </summary>
        public static bool isExternalStorageAvailableAndWriteable()
        {
            return Android.OS.Environment.MediaMounted.Equals(Android.OS.Environment.ExternalStorageState);
        }
    }
}
