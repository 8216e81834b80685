/*
 * An Activity whose OnCreate only calls the base class and adds nothing of its own.
 */
using Android.App;
using Android.OS;

namespace MonoPoker.Resources.drawable
{
    [Activity(Label = "blockerpopup_bg")]
    public class blockerpopup_bg : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
