/*
 * Helpers that map screen density to a bucket name, which names a per-density asset zip in the
 * app's internal files directory. They also delete that zip or a named APK when it exists, report
 * whether any network is connected and its class, and map file extensions to MIME types. APK paths
 * come from GetFilePath, which uses external storage when StorageHelper reports it writable and
 * internal storage otherwise. FileInfo, NetworkEntity and AppInfo are plain property holders.
 */
using System.IO;
using Android.App;
using Android.Content;
using MonoPoker.Global;
using Android.Net;
using Android.OS;
using Java.IO;
using Android.Graphics;
using Android.Hardware.Fingerprints;
using Org.Json;
using Application = Android.App.Application;

namespace MonoPoker.Utilities
{
	public class AppManager
	{
		public string DeviceDPI
		{
			get
			{
                float density = GameApplication.Current.ApplicationContext.Resources.DisplayMetrics.Density;
                return ReturnDPI(density);
			}
		}

		public bool IsAssestsAvailableLocally
		{
			get
			{
				// Must build the same path as DeleteIncompleteAssets so that both point to the
				// same zip file.
				string filePath = "/data/data/" + Application.Context.PackageName + "/files/";
				string fileName = DeviceDPI + ".zip";
				if (System.IO.File.Exists(System.IO.Path.Combine(filePath, fileName)))
				{
					return true;
				}
				return false;
			}
		}

		public void DeleteIncompleteAssets()
		{
			string filePath = "/data/data/" + Application.Context.PackageName + "/files/";
			string fileName = DeviceDPI + ".zip";
			string fullpath = System.IO.Path.Combine(filePath, fileName);
			// A missing file is not an error here; the method just does nothing.
			if (System.IO.File.Exists(fullpath))
			{
				System.IO.File.Delete(fullpath);
			}
		}

        string GetFilePath()
        {
            string filePath;

            if (StorageHelper.isExternalStorageAvailableAndWriteable())
            {
                filePath = Android.OS.Environment.ExternalStorageDirectory.Path + "/";
            }
            else
            {
                filePath = "/data/data/" + Application.Context.PackageName + "/files/";
            }
            return filePath;
        }

		public void DeleteIncompleteUpdatedApk(string fileName)
		{
			// Uses whichever storage root GetFilePath picks now, so a change in external storage
			// state between download and delete points to a different directory.
			string filePath = GetFilePath();
			string fullpath = System.IO.Path.Combine(filePath, fileName);
			if (System.IO.File.Exists(fullpath)) {
				System.IO.File.Delete(fullpath);
			}
		}

        /// <summary>
        /// Uses exact float equality, so only the listed densities match, and any other value falls
        /// through to xxxhdpi; a density of 2.625, for example, returns xxxhdpi.
        /// </summary>
        string ReturnDPI(float dpiValue)
        {
            if(dpiValue==0.75){
                return "ldpi";
            }else if(dpiValue==1.0){
                return "mdpi";
            }else if(dpiValue==1.5){
                return "hdpi";
            }else if(dpiValue==2.0){
                return "xhdpi";
            }else if(dpiValue==3.0){
                return "xxhdpi";
            }else{
                return "xxxhdpi";
            }
        }

        public string DeviceInfo
        {
            get
            {
                return GameApplication.Current.ApplicationContext.Resources.GetString(Resource.String.s_DeviceInfo);
            }
        }

		public static NetworkEntity GetDeviceNetwork(Context context)
		{
			NetworkEntity networkEntity = new NetworkEntity();
			networkEntity.IsNetworkAvailable = false;

			networkEntity.IsNetworkAvailable = false;
			var connectivityManager = (ConnectivityManager)context.GetSystemService("connectivity");
			if (connectivityManager != null)
			{
				NetworkInfo[] allNetworkInfo = connectivityManager.GetAllNetworkInfo();

				if (allNetworkInfo != null)
				{
					// Every entry is checked, so the last connected entry decides NetworkClass.
					// When nothing is connected, IsNetworkAvailable stays false and NetworkClass
					// keeps its default.
					for (int i = 0; i < allNetworkInfo.Length; i++)
					{
						if (allNetworkInfo[i].GetState() == NetworkInfo.State.Connected)
						{
							networkEntity.IsNetworkAvailable = true;
							// Only a type name exactly equal to "WIFI" counts as WiFi; every other
							// connected type is reported as UNKNOWN.
							if (allNetworkInfo[i].TypeName == "WIFI")
							{
								networkEntity.NetworkClass = NetworkClasses.WIFI;
							}
							else
							{
								networkEntity.NetworkClass = NetworkClasses.UNKNOWN;
							}
						}
					}
				}
			}

			return networkEntity;
		}

        public static string GetMimeType(string extension)
        {
            // Matches substrings of the lowercased input, so "photo.PNG" and ".png" both give
            // image/png. A null extension throws.
            if (extension.ToLower().Contains("png"))
            {
                return "image/png";
            }
            if (extension.ToLower().Contains("jpg") || extension.ToLower().Contains("jpeg"))
            {
                return "image/jpeg";
			}
			else if(extension.ToLower().Contains("pdf")){
				return "application/pdf";
			}
			else{
				// Any extension other than png, jpg or jpeg falls back to application/pdf.
				return "application/pdf";
			}

        }
	}

	public class FileInfo
	{
		public long TotalBytes
		{
			get;
			set;
		}

		public long ReceivedBytes
		{
			get;
			set;
		}

		public bool IsFileDownloadSucces
		{
			get;
			set;
		}
	}

	public class NetworkEntity
	{
		public NetworkClasses NetworkClass
		{
			get;
			set;
		}

		public bool IsNetworkAvailable
		{
			get;
			set;
		}
	}

    public class AppInfo
    {
        public string AppVersion { get; set; }
        public string AppName { get; set; }
    }
}
