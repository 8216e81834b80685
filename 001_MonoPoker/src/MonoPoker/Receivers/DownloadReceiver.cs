/*
 * Runs a stored callback when a download-finished broadcast carries the id held in
 * GlobalApp.Current.downloadId, and ignores other ids.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MonoPoker.Receivers
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class DownloadReceiver : BroadcastReceiver
    {
        private System.Action onCallback;

       

        /// <summary>
        /// This constructor leaves onCallback null, so an instance built this way only logs.
        /// </summary>
        public DownloadReceiver()
        {
        }

        public DownloadReceiver(System.Action OnCallback)
        {
            onCallback = OnCallback;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, "DownloadReceiver", "DownloadReceiver OnReceive called", "DownloadReceiver");
                if (intent != null)
                {
                    // When the extra is missing, -1 is returned and matches only if downloadId is
                    // also -1.
                    long id = intent.GetLongExtra("extra_download_id", -1);

                    if (GlobalApp.Current.downloadId == id)
                    {
                        if (onCallback != null)
                        {
                            onCallback();
                        }

                    }
                }
            }
            catch (Exception ex) {
                LogManager.WriteToFile(LogManager.LogTags.SPLASH, ex, "OnReceive");
            }
        }
    }
}
