/*
 * Shows the player's virtual trophies in a list that is loaded from a poker REST endpoint each
 * time the fragment starts, and lets a tapped trophy lead to a camera screen once camera and
 * storage permissions are in place. OnCreateView inflates the layout and wires the click handlers.
 * OnStart calls Update, which shows the wait panel and goes through GetMarqueTorneyListAsync to
 * GetTorneyListAsync, whose callback either binds the adapter or shows the empty message. A
 * know-more link shows a tooltip of bulleted lines, taken from the static knowMoreData when it
 * holds lines and otherwise fetched through LobbyController. The host activity is held only
 * through a weak reference, so code that needs it resolves it first and skips its work when the
 * activity is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MonoPoker;
using Resource = MonoPoker.Resource;
using MonoPoker.Controllers;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using AlertDialog = Android.App.AlertDialog;
using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;
using Android.Util;
using Android;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Content.PM;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using Com.Tomergoldst.Tooltips;
using Xamarin.Essentials;
using System.Threading;

namespace MTTrophy
{
    public class TrophyList : Android.Support.V4.App.Fragment, ToolTipsManager.ITipListener
    {
        /// <summary>
        /// Trophies from the last successful load. Item clicks index into this list by position, so
        /// it must stay the same list the adapter was built from.
        /// </summary>
        List<MyTrophyItem> TrophyAdapterList;
        /// <summary>
        /// Text the tooltip shows when the know-more request reports an error. It is static, so all
        /// instances share it.
        /// </summary>
        public static string nodatafound = "No data found";
        /// <summary>
        /// Wait panel. Update shows it, and the load callback and the load's error paths hide it
        /// again.
        /// </summary>
        public LinearLayout LLPleaseWaitLobby;
        public LinearLayout llknowmorecontent;
        /// <summary>
        /// Container the know-more tooltip is drawn inside.
        /// </summary>
        RelativeLayout RLTrouphy;
        ProgressBar progresstxvknowmore;
        ListView trophyList;
        RecyclerView recyclerViewknowmoredata;
        TextView no_list_msg, txvlearnhowearntrophy, txvknowmore;
        Typeface typefaceAvantiBold;
        MyTrophiesAdaptor trophyAdapter;
        RecyclerView.LayoutManager mLayoutManager;
        /// <summary>
        /// Set in OnCreate and cleared in KillAll. Because the reference is weak, the fragment does
        /// not keep the activity alive, so callers must check TryGetTarget before using it.
        /// </summary>
        WeakReference<MainActivity> mainActivity;
        /// <summary>
        /// GetWritePermission checks each entry and asks only for the ones that are not yet
        /// granted. The camera screen opens directly only when none are missing.
        /// </summary>
        readonly string[] permissions = {
            Manifest.Permission.WriteExternalStorage,
            Manifest.Permission.Camera
        };
        /// <summary>
        /// Checked before any network request in txvknowmore_Click. When it holds at least one
        /// line, the tooltip is built from it without a request.
        /// </summary>
        private static KnowMoreData knowMoreData;
        /// <summary>
        /// Created again on every tooltip show. CloseKnowMorePopUp uses it to dismiss the tooltip
        /// anchored on vknowmore.
        /// </summary>
        ToolTipsManager _toolTipsManager;
        ToolTip.Builder builder;
        View vwPopUp;
        /// <summary>
        /// Anchor for the know-more tooltip. Dismissal finds the tooltip by this view, so it must
        /// be the same view that was passed to the builder.
        /// </summary>
        View vknowmore;
        Typeface typefaceNunito, typefaceNunitoBold, typefaceNunitoSemibold;

        /// <summary>
        /// Loads the three Nunito faces from the app's assets. A failure is logged and leaves the
        /// typeface fields null.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            try
            {
                typefaceNunito = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/" + "NunitoSans-Regular.ttf");
                typefaceNunitoBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/" + "NunitoSans-Bold.ttf");
                typefaceNunitoSemibold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/" + "NunitoSans-SemiBold.ttf");
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.MY_TROPPHYIES, e, "TrophyList");
            }
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses to wrap an existing Java instance. The
        /// parameterless one below is used for normal creation.
        /// </summary>
        public TrophyList(IntPtr intPtr, Android.Runtime.JniHandleOwnership jniHandle) : base(intPtr, jniHandle)
        {
        }
        public TrophyList()
        {

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // If the host is not a MainActivity, the reference wraps null. Every later
            // TryGetTarget then fails, so loads and tooltip dismissals are skipped.
            mainActivity = new WeakReference<MainActivity>(Activity as MainActivity);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated without a parent, so the root's XML layout params are not
            // applied. Match-parent params are set by hand instead.
            vwPopUp = inflater.Inflate(Resource.Layout.MTTrouphyPopUp, null);
            var layoutParams = new LinearLayout.LayoutParams(Android.Widget.LinearLayout.LayoutParams.MatchParent, Android.Widget.LinearLayout.LayoutParams.MatchParent)
            {
            };
            vwPopUp.LayoutParameters = layoutParams;

            RLTrouphy = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.rl_trouphy);

            vknowmore = vwPopUp.FindViewById<View>(Resource.Id.vknowmore);
            progresstxvknowmore = vwPopUp.FindViewById<ProgressBar>(Resource.Id.progresstxvknowmore);
            txvlearnhowearntrophy = vwPopUp.FindViewById<TextView>(Resource.Id.txvlearnhowearntrophy);
            txvknowmore = vwPopUp.FindViewById<TextView>(Resource.Id.txvknowmore);



            trophyList = vwPopUp.FindViewById<ListView>(Resource.Id.trouphyplist_dialog);

            no_list_msg = vwPopUp.FindViewById<TextView>(Resource.Id.no_list_msg);
            typefaceAvantiBold = Typeface.CreateFromAsset(Activity.ApplicationContext.Assets, "fonts/" + "AvantiProB_0.otf");

            LLPleaseWaitLobby = vwPopUp.FindViewById<LinearLayout>(Resource.Id.LL_SwipRefresh_Lobby);

            // OnTrouphyListItemClick unsubscribes and later resubscribes this handler to throttle
            // taps.
            trophyList.ItemClick += OnTrouphyListItemClick;
            txvknowmore.Click += txvknowmore_Click;
            trophyList.ChoiceMode = ChoiceMode.Single;
            txvlearnhowearntrophy.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
            txvknowmore.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
            // Sets underline as the only paint flag, so the link text draws underlined.
            txvknowmore.PaintFlags = PaintFlags.UnderlineText;
            no_list_msg.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
            no_list_msg.SetTextColor(Color.ParseColor("#000000"));
            return vwPopUp;
        }


        private void txvknowmore_Click(object sender, EventArgs e)
        {
            // Kept disabled until the tooltip is shown or the request returns, so repeated taps do
            // not start overlapping requests.
            txvknowmore.Enabled = false;
            // Any tooltip already showing is dismissed first, so the new one replaces it.
            CloseKnowMorePopUp();
            progresstxvknowmore.Visibility = ViewStates.Visible;
            string lobbyType = "TrophyKnowMore#";
            string option = "Lobby";
            string action = "Virtual Trophy Know More";
            // The analytics event is logged on every tap, whether the lines come from knowMoreData
            // or from a fetch.
            GlobalApp.Current.RegisterGoogleAnalyticsEvent(lobbyType, option, action);
            // On this path the link is re-enabled at once. On the fetch path the callbacks
            // re-enable it.
            if (knowMoreData != null && knowMoreData.VirutalTrophyKnowMoreData != null && knowMoreData.VirutalTrophyKnowMoreData.Count > 0)
            {
                showknowmorepopup(knowMoreData);
                txvknowmore.Enabled = true;
            }else
            LobbyController.Current.GetKnowMoreData((obj) =>
            {
                showknowmorepopup(obj);
                progresstxvknowmore.Visibility = ViewStates.Gone;
                txvknowmore.Enabled = true;
            }, (obj, errormsg) =>
             {
                progresstxvknowmore.Visibility = ViewStates.Gone;
                showknowmorepopup(obj, true);
                txvknowmore.Enabled = true;
            }); ;
        }

        /// <summary>
        /// Joins the lines into one spannable and shows it in a white tooltip below vknowmore,
        /// inside RLTrouphy. When the data is null or has no lines, it only hides the spinner and
        /// re-enables the link.
        /// </summary>
        private void showknowmorepopup(KnowMoreData _knowMoreData, bool error = false)
        {
            progresstxvknowmore.Visibility = ViewStates.Gone;
            txvknowmore.Enabled = true;
            if (_knowMoreData != null && _knowMoreData.VirutalTrophyKnowMoreData != null && _knowMoreData.VirutalTrophyKnowMoreData.Count > 0)
            {
                SpannableStringBuilder builder2 = new SpannableStringBuilder();
                var _index = 0;
                foreach (var line in _knowMoreData.VirutalTrophyKnowMoreData)
                {
                    // Every line except the last gets two newlines, so the bullets are separated
                    // by a blank line. For example, lines A and B become "A\n\n" and then "B".
                    var myline = _index != _knowMoreData.VirutalTrophyKnowMoreData.Count - 1 ? line + "\n\n" : line ?? "";
                    SpannableString text = new SpannableString(myline);
                    // Draws a black bullet with a 15 px gap over the whole piece.
                    text.SetSpan(new BulletSpan(15, Color.Black), 0, text.Length(), SpanTypes.InclusiveExclusive);
                    // Triples the text size. For every piece but the last, the span stops one
                    // character short, so the final newline keeps its normal size. For "A\n\n"
                    // (length 3) the span covers positions 0 to 2, that is "A\n".
                    text.SetSpan(new RelativeSizeSpan(3.0f), 0, _index == _knowMoreData.VirutalTrophyKnowMoreData.Count - 1 ? text.Length() : text.Length() - 1, SpanTypes.InclusiveExclusive);
                    text.SetSpan(Typeface.CreateFromAsset(RequireContext().Assets, "fonts/" + "NunitoSans-Bold.ttf"), 0, text.Length(), SpanTypes.InclusiveExclusive);
                    builder2.Append(text);
                    _index += 1;
                }
                // A new manager is made for each show, and any tooltip still attached to vknowmore
                // is dismissed before the new one is built.
                _toolTipsManager = new ToolTipsManager(this);
                _toolTipsManager.FindAndDismiss(vknowmore);

                SpannableString nodata = new SpannableString(nodatafound);
                nodata.SetSpan(Typeface.CreateFromAsset(RequireContext().Assets, "fonts/" + "NunitoSans-Bold.ttf"), 0, nodatafound.Length, SpanTypes.ExclusiveExclusive);
                builder = new ToolTip.Builder(RequireContext(), vknowmore, RLTrouphy, error ? (ISpannable)nodata : builder2, ToolTip.PositionBelow);
                builder.SetBackgroundColor((int)Color.ParseColor("#ffffff"));
                builder.SetTextColor((int)Color.ParseColor("#000000"));
                builder.SetGravity(ToolTip.GravityLeft);
                // Converts dimen_52dp from pixels back to dp and adds 1. For example, at density
                // 3.0, 156 px gives 52, plus 1 is 53.
                builder.SetTextSize((int)(RequireContext().Resources.GetDimensionPixelSize(Resource.Dimension.dimen_52dp) / Resources.DisplayMetrics.Density) + 1);
                builder.SetAlign(ToolTip.AlignCenter);

                _toolTipsManager.Show(builder.Build());
            }
        }
        /// <summary>
        /// Reloads the trophy list each time the fragment starts.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            Update();
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnStop()
        {
            base.OnStop();
        }
        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        /// <summary>
        /// Dismisses the tooltip so it does not stay on screen after the fragment detaches.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            CloseKnowMorePopUp();
        }

        /// <summary>
        /// Posts the dismissal to the live activity's UI thread, so it can be called from any
        /// thread. Without a live activity it does nothing. Exceptions from the dismissal are
        /// caught and written to the console.
        /// </summary>
        public void CloseKnowMorePopUp()
        {
            MainActivity aliveActivity = null;
            if (mainActivity != null)
            {
                mainActivity.TryGetTarget(out aliveActivity);
            }
            if (aliveActivity != null)
            {
                aliveActivity?.RunOnUiThread(() =>
                {
                    try
                    {
                        if (_toolTipsManager != null || builder != null)
                            _toolTipsManager.FindAndDismiss(vknowmore);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("On Destroy Exception:" + e.StackTrace);
                    }
                });
            }
        }

        private void OnTrouphyListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            CloseKnowMorePopUp();
            // With the handler removed for 750 ms, further taps in that window are ignored, so a
            // rapid double tap starts only one permission check.
            trophyList.ItemClick -= OnTrouphyListItemClick;
            new Handler().PostDelayed(() =>
            {
                trophyList.ItemClick += OnTrouphyListItemClick;
            }, 750);
            // After 50 ms, the tapped trophy is stored in model for CallCameraActivity and the
            // permission check runs.
            new Handler().PostDelayed(() =>
            {
                model = TrophyAdapterList[e.Position];
                GetWritePermission();
            }, 50);
        }
        /// <summary>
        /// Trophy chosen by the last tap. CallCameraActivity reads its TourneyName, so this field
        /// must be set before that call.
        /// </summary>
        MyTrophyItem model;
        /// <summary>
        /// Gathers the permissions that are still missing. Below Android M, which has no runtime
        /// permissions, or when nothing is missing, it opens the camera at once. Otherwise it shows
        /// a non-cancelable rationale dialog. Continue requests just the missing permissions with
        /// request code 21, and Cancel closes the dialog without doing anything.
        /// </summary>
        private void GetWritePermission()
        {
            try
            {
                string rationale = "App requires additional permissions to use device camera and its functions. Kindly click on ‘Allow’ in next screen to give permissions. Photos with Trophy can not be taken if permission is denied.";
                var      listPermissionsNeeded = new List<string>();
                var      permissions = this.permissions;
                foreach (var permission in permissions)
                {
                    if (ContextCompat.CheckSelfPermission(Activity, permission) != Android.Content.PM.Permission.Granted)
                        listPermissionsNeeded.Add(permission);
                }
                if (Build.VERSION.SdkInt < BuildVersionCodes.M || listPermissionsNeeded.Count <= 0)
                {
                    CallCameraActivity();
                }
                else
                {
                    var builder = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogStyleDial);
                    builder.SetCancelable(false);
                    builder.SetMessage(rationale);
                    builder.SetPositiveButton("Continue", (senderAlert, args) =>
                    {
                        // The request is made through the activity, so the grant result goes to
                        // the activity's permission callback. Nothing on this path opens the
                        // camera from here.
                        ActivityCompat.RequestPermissions(Activity, listPermissionsNeeded.ToArray(), 21);
                    });
                    builder.SetNegativeButton("Cancel", (senderAlert, args) =>
                    {
                        return;

                    });
                    var dialog = builder.Create();
                    dialog.SetOnShowListener(new OnShowDialogListner(RequireContext()));
                    dialog.Show();
                }

            }
            catch (Exception ex)
            {
                // A failure while checking permissions or showing the dialog is written to the
                // console, and the tap then has no effect.
                Console.WriteLine("GetWritePermission:" + ex.ToString());
            }


        }

        /// <summary>
        /// Started from the activity rather than the fragment, so the result for request code 21
        /// goes to the activity's OnActivityResult. model must not be null here.
        /// </summary>
        internal void CallCameraActivity()
        {
            var intent = new Intent(Activity, typeof(TrophyCameraActivity));
            intent.PutExtra("TrophyName", model.TourneyName);
            Activity.StartActivityForResult(intent, 21);
        }
        /// <summary>
        /// Gives the live activity a new CancellationTokenSource and starts the load. Without a
        /// live activity nothing is requested, and the wait panel stays as Update left it. If this
        /// throws, the list is replaced by the empty message on the UI thread.
        /// </summary>
        internal void GetMarqueTorneyListAsync()
        {
            try
            {
                MainActivity aliveActivity = null;
                if (mainActivity != null)
                {
                    mainActivity.TryGetTarget(out aliveActivity);
                }
                if (aliveActivity != null)
                {
                    // GetTorneyListAsync replaces this source with the one returned by the
                    // request.
                    aliveActivity.TrophyListTokenSource = new CancellationTokenSource();
                    GetTorneyListAsync();
                }
            }
            catch (Exception e)
            {
                MainActivity aliveActivity;
                mainActivity.TryGetTarget(out aliveActivity);
                aliveActivity?.RunOnUiThread(() =>
                {
                    trophyList.Visibility = ViewStates.Gone;
                    no_list_msg.Visibility = ViewStates.Visible;
                    LLPleaseWaitLobby.Visibility = ViewStates.Gone;
                });
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e.InnerException, "CallPendingAchievement");
            }
        }
        /// <summary>
        /// Requests this player's trophies, using the id from GlobalApp and an empty data
        /// dictionary. The callback always hides the wait panel. It binds a new MyTrophiesAdaptor
        /// when the response code is 200 or 0 and the list has entries. Otherwise it hides the list
        /// and shows the empty message. The activity's TrophyListTokenSource is set to the source
        /// the call returns.
        /// </summary>
        void GetTorneyListAsync()
        {

            MainActivity aliveActivity = null;
            if (mainActivity != null)
            {
                // Returns early if the activity has been collected. If mainActivity itself is
                // null, aliveActivity stays null and the next check returns instead.
                if (!mainActivity.TryGetTarget(out aliveActivity))
                {
                    return;
                }
            }
            if (aliveActivity == null)
            {
                return;
            }
            try
            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                mainActivity.TryGetTarget(out aliveActivity);
                if (aliveActivity != null)
                {
                    aliveActivity.TrophyListTokenSource = LobbyController.Current.CommonPokerServiceApiCall<RespData>(string.Format("pokerrest/userreports/v1/myVirtualTrophy?userId={0}", GlobalApp.Current.GetMyPlayerId), (objCount) =>
                    {
                        LLPleaseWaitLobby.Visibility = ViewStates.Gone;
                        if (objCount != null)
                        {

                            // Both 200 and 0 count as success. Any other code, or a null response,
                            // ends with the empty message.
                            if (objCount.respCode == 200 || objCount.respCode == 0)
                            {
                                try
                                {
                                    if (objCount.respData != null && objCount.respData.TrophyList != null && objCount.respData.TrophyList.Count > 0)
                                    {
                                        // These view checks stop the callback from touching views
                                        // after KillAll has cleared trophyList.
                                        if (trophyList != null && no_list_msg != null)
                                        {
                                            TrophyAdapterList = objCount.respData.TrophyList;
                                            trophyAdapter = new MyTrophiesAdaptor(Activity, TrophyAdapterList);
                                            trophyList.Adapter = trophyAdapter;
                                            trophyList.Visibility = ViewStates.Visible;
                                        }
                                    }
                                    else
                                    {
                                        if (trophyList != null && no_list_msg != null)
                                        {
                                            trophyList.Visibility = ViewStates.Gone;
                                            no_list_msg.Visibility = ViewStates.Visible;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {

                                    if (trophyList != null && no_list_msg != null)
                                    {
                                        trophyList.Visibility = ViewStates.Gone;
                                        no_list_msg.Visibility = ViewStates.Visible;
                                    }
                                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetTorneyListAsync");
                                }
                            }
                            else
                            {
                                try
                                {
                                    if (trophyList != null && no_list_msg != null)
                                    {
                                        trophyList.Visibility = ViewStates.Gone;
                                        no_list_msg.Visibility = ViewStates.Visible;
                                    }
                                }
                                catch (Exception e)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetTorneyListAsync");
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                if (trophyList != null && no_list_msg != null)
                                {
                                    trophyList.Visibility = ViewStates.Gone;
                                    no_list_msg.Visibility = ViewStates.Visible;
                                }
                            }
                            catch (Exception e)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetTorneyListAsync");
                            }
                        }
                    }, data, TOKENTYPE.NODESESSION, true, "token", false).cancellationToken;

                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetTorneyListAsync");
                // If the request was cancelled, the error is logged and the views are left as they
                // are. Otherwise the list is swapped for the empty message on the UI thread,
                // provided an activity is still alive.
                if (aliveActivity != null && aliveActivity.TrophyListTokenSource.IsCancellationRequested)
                {
                    return;
                }
                else
                {
                    aliveActivity?.RunOnUiThread(() =>
                    {
                        try
                        {
                            trophyList.Visibility = ViewStates.Gone;
                            no_list_msg.Visibility = ViewStates.Visible;
                            LLPleaseWaitLobby.Visibility = ViewStates.Gone;
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetTorneyListAsync");
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Resets to the loading state by hiding the empty message and showing the wait panel. The
        /// load's callback or its error path hides the panel again.
        /// </summary>
        internal void Update()
        {
            no_list_msg.Visibility = ViewStates.Gone;
            LLPleaseWaitLobby.Visibility = ViewStates.Visible;
            GetMarqueTorneyListAsync();
        }

        /// <summary>
        /// Runs KillAll each time the managed wrapper is disposed, after the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            KillAll();
        }

        /// <summary>
        /// Dismisses the tooltip while mainActivity is still set, because CloseKnowMorePopUp needs
        /// it. Then it drops the list and the activity reference and disposes the adapter and the
        /// ListView wrapper. Each disposal sits in its own try, so one failure does not skip the
        /// other.
        /// </summary>
        private void KillAll()
        {
            CloseKnowMorePopUp();
            TrophyAdapterList = null;
            mainActivity = null;
            try
            {
                if (trophyAdapter != null)
                {
                    trophyAdapter.Dispose();
                    trophyAdapter = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("On Destroy Exception:" + e.StackTrace);
            }
            try
            {
                if (trophyList != null)
                {
                    trophyList.Dispose();
                    trophyList = null;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("On Destroy Exception:" + e.StackTrace);
            }
        }

        /// <summary>
        /// Required by ToolTipsManager.ITipListener. Nothing happens when a tip is dismissed.
        /// </summary>
        public void OnTipDismissed(View p0, int p1, bool p2)
        {
        }
    }
}
