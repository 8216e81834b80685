/*
 * Builds a hand-challenge notice inside a supplied RelativeLayout, placed by rect as left margin,
 * top margin and width, and added invisible so the caller must make it visible. The text is the
 * challenge's ldata.tm followed by a clickable "ENROLL" or "JOIN" in underlined bold black, chosen
 * from ues. Tapping that word or the enroll button runs TextClicked. For ENROLL it calls
 * EnrollHandChallengeApi with config, updates the global challenge status from the response and
 * then raises CloseAction. For JOIN it only raises CloseAction, and the close area raises it with
 * an empty string.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Views;
using MonoPoker.Priridor.entities;
using MonoPoker.Fragments.Cashier;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Text.Style;

namespace MonoPoker.Controllers.Popups
{
    public class HandChallengeToastPopUp : Java.Lang.Object
    {
        private readonly HandChallengeStatusData handChallengeStatus;
        public View ContentView { get; }
        private string status = "";
        /// <summary>
        /// The owner sets this; its string tells which path ended the popup: "ENROLL", "JOIN", or
        /// "" for the close area.
        /// </summary>
        internal Action<string> CloseAction;
        private int config;
        /// <summary>
        /// Blocks repeated taps while an enrollment request is pending. Every enrollment outcome
        /// clears it, but the JOIN path never does, so only the first JOIN tap reaches CloseAction.
        /// </summary>
        private bool clicked;

        public HandChallengeToastPopUp()
        {

        }
        public HandChallengeToastPopUp(Context activity, int[] rect, RelativeLayout parent, int config)
        {
            // Captured once at construction, so TextClicked works with the status object that was
            // global when the popup was built.
            this.handChallengeStatus = Global.GlobalApp.Current.handChallengeStatus;
            this.config = config;
            ContentView = View.Inflate(activity, Resource.Layout.inflate_handchallengetoast, null);
            MyClickableSpan clickableSpan = new MyClickableSpan(activity)
            {
                Click = new Action(() =>
                {
                    TextClicked(activity);
                })
            };

            status = Global.GlobalApp.Current.handChallengeStatus.ues == 0 ? "ENROLL" : "JOIN";

            // The span bounds cover exactly the status word: for tm "Abc", str1 is "Abc: " with
            // length 5, so with "JOIN" the spans run from 5 to 9.
            var str1 = this.handChallengeStatus.ldata.tm +": ";
            var start = str1.Length;
            var end = start + status.Length;
            SpannableStringBuilder text = new SpannableStringBuilder(str1 + status);
            text.SetSpan(clickableSpan, start, end, SpanTypes.ExclusiveExclusive);
            text.SetSpan(new UnderlineSpan(), start, end, SpanTypes.ExclusiveExclusive);//underline
            text.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Black), start, end, SpanTypes.ExclusiveExclusive); //color
            text.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), start, end, SpanTypes.ExclusiveExclusive); //Bold

            TextView txtMessage = ContentView.FindViewById<TextView>(Resource.Id.txtMessage);
            Button btnEnroll = ContentView.FindViewById<Button>(Resource.Id.btnEnroll);
            // LinkMovementMethod lets the ClickableSpan receive taps; without it the word would be
            // styled but would not respond.
            txtMessage.MovementMethod = LinkMovementMethod.Instance;
            txtMessage.TextFormatted = text;
            txtMessage.SetBackgroundResource(Resource.Drawable.bg_handchallenge_toast);
            RelativeLayout llClose = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlClose);
            llClose.Click += closeToastClick;
            RelativeLayout.LayoutParams layout = new RelativeLayout.LayoutParams(rect[2], ViewGroup.LayoutParams.WrapContent);
            layout.LeftMargin = rect[0];
            layout.TopMargin = rect[1];
            ContentView.Visibility = ViewStates.Invisible;
            parent.AddView(ContentView, layout);
            btnEnroll.Click += (sender, e) =>
            {
                TextClicked(activity);
            };
        }

        private void TextClicked(Context activity)
        {
            if (!clicked)
            {
                clicked = true;
                if (status != "JOIN")
                {
                    // The callback's parameter shares the field's name but is the API response. On
                    // code 200 its data replaces the global status before the analytics events
                    // read ldata.lid from it.
                    GameController.Current.EnrollHandChallengeApi(handChallengeStatus =>
                    {
                        if (handChallengeStatus != null && handChallengeStatus.code == 200)
                        {
                            Global.GlobalApp.Current.handChallengeStatus = handChallengeStatus.data;
                            // Replaces the server's message, so on success the toast shown below
                            // reads this text.
                            handChallengeStatus.message = "Enrolled successfully";
                            Global.GlobalApp.Current.RegisterAppsFlyerEvent($"Contest_Enroll_Contest_List_GA _Toast_{Global.GlobalApp.Current.handChallengeStatus.ldata.lid}", Global.GameApplication.Current.ApplicationContext);
                            Global.GlobalApp.Current.RegisterGoogleAnalyticsEvent("Contest Enroll", "Contest List, GA Toast", Global.GlobalApp.Current.handChallengeStatus.ldata.lid);
                        }
                        else if (handChallengeStatus != null && handChallengeStatus.code == 1005)
                        {
                            Global.GlobalApp.Current.handChallengeStatus.status = 1;
                        }
                        if (handChallengeStatus == null)
                        {
                            clicked = false;
                            Toast.MakeText(activity, "Enrollment Failed.", ToastLength.Long).Show();
                            return;
                        }
                        // This runs for every non-null response, not only 200 or 1005, and reads
                        // code from the response.
                        Global.GlobalApp.Current.handChallengeStatus.code = handChallengeStatus.code;
                        clicked = false;
                        CloseAction?.Invoke("ENROLL");
                        Toast.MakeText(activity, handChallengeStatus.message, ToastLength.Long).Show();
                    }, (handChallengeStatus, errorMsg) =>
                    {
                        // The error callback only re-enables taps and shows a failure toast; it
                        // neither closes the popup nor changes the global status.
                        clicked = false;
                        Toast.MakeText(activity, "Enrollment Failed.", ToastLength.Long).Show();
                    }, config);
                }
                else
                {
                    CloseAction?.Invoke("JOIN");
                }
            }
        }
        private void closeToastClick(object sender, EventArgs e)
        {
            CloseAction?.Invoke("");
        }
        /// <summary>
        /// Clears CloseAction after the base disposal, so the popup no longer calls back into its
        /// owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            CloseAction = null;
        }
    }
}
