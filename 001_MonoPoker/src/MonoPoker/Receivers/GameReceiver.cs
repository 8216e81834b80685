/*
 * Passes game broadcasts, other than phone-state ones, to the current GameActivity by calling its
 * Testfn method through reflection with the room id from the BROADCAST_GAMEBUNDLE extra.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using System;
using System.Text;


namespace MonoPoker.Receivers
{
    public class GameReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {

            // Cast with "as", so gameActivity is null if no GameActivity is current, and the
            // bundle is then ignored.
            GameActivity gameActivity = GameApplication.Current.GameActivity as GameActivity;
            if (!intent.Action.Equals("android.intent.action.PHONE_STATE"))
            {
                Bundle bundle = intent.GetBundleExtra("BROADCAST_GAMEBUNDLE");
                string methodName = string.Empty;
                string roomId = string.Empty;
                // Nothing is done when the bundle is missing or empty, or when no GameActivity is
                // current.
                if (bundle != null && !bundle.IsEmpty && gameActivity != null)
                {
                    if (!string.IsNullOrEmpty(bundle.GetString("METHOD_TO_EXECUTE")))
                    {
                        methodName = bundle.GetString("METHOD_TO_EXECUTE");
                    }
                    // roomId stays an empty string when the key is absent or empty, and that empty
                    // string is still passed on.
                    if (!string.IsNullOrEmpty(bundle.GetString("ROOM_TO_BROADCAST")))
                    {
                        roomId = bundle.GetString("ROOM_TO_BROADCAST");
                    }
                    // Invoke with a null target works only if Testfn is static. GetMethod finds
                    // only public methods and returns null after a rename, so this Invoke would
                    // then throw, and nothing here catches it.
                    gameActivity.GetType().GetMethod("Testfn").Invoke(null, new object[] { roomId });
                }
            }
        }
    }
}
