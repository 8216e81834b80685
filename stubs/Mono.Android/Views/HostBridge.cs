// Part of the Android platform stand-in (Mono.Android): the one place the view half talks to the host's overlays.
namespace Android.Views
{
    internal static class HostBridge
    {
        public static void Show(object overlay) { Android.App.Host.AddOverlay(overlay); }
        public static void Hide(object overlay) { Android.App.Host.RemoveOverlay(overlay); }
    }
}
