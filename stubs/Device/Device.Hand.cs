// Part of the device stand-in (the host's part): the home key.
using Android.App;

namespace DeviceHost
{
    public partial class Device
    {
        /// <summary>"home": the person presses the home key; the app's task goes to the back (a notification or the launcher brings it back).</summary>
        public string Home()
        {
            Host.Home();
            return null;
        }
    }
}
