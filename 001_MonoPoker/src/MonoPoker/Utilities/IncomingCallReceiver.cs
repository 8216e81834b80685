/*
 * Reacts to phone-state broadcasts. When a call goes off-hook, the game activity's sound is
 * stopped and its audio disabled; when the line returns to idle, sound is started again. Ringing
 * and a missing game activity leave audio as it is.
 */
using Android.App;
using Android.Content;
using Android.Telephony;
using MonoPoker.Global;

namespace MonoPoker.Utilities
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "android.intent.action.PHONE_STATE" })]
    public class IncomingCallReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The state extra is compared against the TelephonyManager state constants; the three
            // checks are independent, and at most one can match.
            string phoneState = intent.GetStringExtra("state");

            if(phoneState.Equals(TelephonyManager.ExtraStateRinging))
            {
                /// Do nothing
            }

            if (phoneState.Equals(TelephonyManager.ExtraStateOffhook))
            {
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.StopSound();
                    GameApplication.Current.GameActivity.DisableAudio();
                }
            }

            if (phoneState.Equals(TelephonyManager.ExtraStateIdle))
            {
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.StartSound();
                }
            }
        }
    }
}
