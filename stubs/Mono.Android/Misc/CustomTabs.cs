// Stand-in for Android.Support.CustomTabs (Xamarin.Android.Support.CustomTabs): CustomTabsIntent
// and its Builder. A custom tab is a browser view over the app; LaunchUrl starts the VIEW intent
// for the URL from the given activity.
using Android.App;
using Android.Content;
using Uri = Android.Net.Uri;

namespace Android.Support.CustomTabs
{
    public sealed class CustomTabsIntent : Java.Lang.Object
    {
        public const string ExtraToolbarColor = "android.support.customtabs.extra.TOOLBAR_COLOR";
        public const string ExtraSession = "android.support.customtabs.extra.SESSION";

        CustomTabsIntent(Intent intent) { Intent = intent; }

        /// <summary>The VIEW intent that opens the tab; its data is set by LaunchUrl.</summary>
        public Intent Intent { get; }

        public void LaunchUrl(Context context, Uri url)
        {
            Intent.SetData(url);
            context.StartActivity(Intent);
        }

        public sealed class Builder : Java.Lang.Object
        {
            readonly Intent intent = new Intent(Intent.ActionView);

            public Builder()
            {
                intent.PutExtra(ExtraSession, (string)null);
            }

            public Builder SetToolbarColor(int color)
            {
                intent.PutExtra(ExtraToolbarColor, color);
                return this;
            }

            public CustomTabsIntent Build() => new CustomTabsIntent(intent);
        }
    }
}
