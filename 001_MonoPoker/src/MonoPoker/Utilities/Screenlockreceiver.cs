/*
 * Silences or resumes game audio as the screen turns off or on, but only while the app is in the
 * foreground and a game activity exists.
 */
using Android.Content;
using MonoPoker.Global;

namespace MonoPoker.Utilities
{
    [BroadcastReceiver]
    public class ScreenLockReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {

            string action = intent.Action;
            // Any action other than screen off or screen on falls through both branches and does
            // nothing.
            if (action.Equals(Intent.ActionScreenOff))
            {
                // Condition added to check whether app is running in background.
                if (!GameApplication.Current.IsAppInBackground)
                {
                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.StopSound();
                        // Disable audio
                        GameApplication.Current.GameActivity.DisableAudio();
                    }
                }
            }
            else if (action.Equals(Intent.ActionScreenOn))
            {
                // Condition added to check whether app is running in background. 
                if (!GameApplication.Current.IsAppInBackground)
                {
                    // Screen on calls StartSound only; the DisableAudio call made at screen off
                    // has no matching call in this receiver.
                    if (GameApplication.Current.GameActivity != null)
                    {
                        // Enable audio.
                        GameApplication.Current.GameActivity.StartSound();
                    }
                }
            }
        }
    }
}
