/*
 * Receives broadcasts and ignores them, since OnReceive has an empty body.
 */
using Android.Content;
using MonoPoker.Global;

namespace MonoPoker.Receivers
{
    public class LobbyReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
