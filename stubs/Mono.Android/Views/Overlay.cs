// Part of the Android platform stand-in (Mono.Android): the bridge from toasts, popups and window-manager views
// to the host's overlay list (Android.App.Host).
using System;
using System.Collections.Generic;

namespace Android.Views
{
    /// <summary>Views shown above the activity (toasts, popup windows, window-manager views), in show order.</summary>
    internal static class Overlay
    {
        public static void Show(object overlay)
        {
            if (overlay is View v) View.SetAttached(v, true);
            HostBridge.Show(overlay);
        }
        public static void Hide(object overlay)
        {
            HostBridge.Hide(overlay);
            if (overlay is View v) View.SetAttached(v, false);
        }
    }
}
