/*
 * Shows a restriction screen built from user_restrict_layout and styles its texts and button with
 * the bundled Poppins fonts. When the screen is created it records a named event through
 * GlobalApp. The download button opens a fixed web address through the system's view-intent
 * handling.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using MonoPoker.Global;
using MonoPoker.Utilities;
using Android.Widget;


namespace MonoPoker
{
    /// <summary>
    /// Lets an implicit intent that carries this action with the default category start this
    /// activity.
    /// </summary>
    [IntentFilter(new[] { "com.talrodor.poker.free.MESSAGE" }, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class UserRestrictActivity : AppCompatActivity
    {
        internal Typeface typefacePoppinsBold;
        internal Typeface typefacePoppinsMedium;
        private TextView content1, content2;
        private Button btnDownload;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.user_restrict_layout);

            // Both fonts are loaded once per creation, from the app's asset folder.
            typefacePoppinsBold = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/poppins_bold.ttf");
            typefacePoppinsMedium = Typeface.CreateFromAsset(ApplicationContext.Assets, "fonts/poppins_medium.ttf");

            content1 = FindViewById<TextView>(Resource.Id.txtContent1);
            content2 = FindViewById<TextView>(Resource.Id.txtContent2);
            btnDownload = FindViewById<Button>(Resource.Id.btnDownloadNow);

            content1.SetTypeface(typefacePoppinsBold, TypefaceStyle.Bold);
            content2.SetTypeface(typefacePoppinsMedium, TypefaceStyle.Normal);
            btnDownload.SetTypeface(typefacePoppinsBold, TypefaceStyle.Bold);

            btnDownload.Click += (sender, e) =>
            {
                DownloadNowClick();
            };

            GlobalApp.Current.RegisterAppsFlyerEvent("ionic_download_screen", GameApplication.Current.ApplicationContext);
        }

        private void DownloadNowClick()
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("https://talrodor.onelink.me/gdWi/xamarintoionic");
            // The system picks the installed app that handles the address, such as a browser.
            Intent intent = new(Intent.ActionView, uri);
            StartActivity(intent);
        }
    }
}
