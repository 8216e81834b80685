/*
 * Builds the poker lobby screen and wires up its navigation. OnCreate inflates the layout,
 * registers the activity with the application, sets window flags, measures the display, loads
 * fonts and attaches click handlers to the cash, freeroll and tournament entries. Most game-list
 * handlers follow one pattern: a background task cancels the pending list request, resets the
 * outer and inner panel highlights and writes ChipType, gameType and RingVariant on
 * GlobalApp.Current, and then a continuation calls FillListWithRoomListData to reload rooms for
 * that selection. The public Open...Deeplink methods serve both as click handlers and as direct
 * entry points, and the tournament ones tell the two apart by a null sender. The remaining methods
 * scroll the navigation panel, clear lobby popups, and open or close the responsible gaming popup.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Java.Util;
using MonoPoker.Adapters;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Square.Picasso;
using static Com.Tomergoldst.Tooltips.ToolTipsManager;
using static Java.Util.Concurrent.CountDownLatch;
using static MonoPoker.Global.GlobalApp;
using static Xamarin.Essentials.Platform;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Text;
using Android.Text.Style;
using static Android.Support.V4.App.ActivityCompat;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Net;
using Android.Util;
using Newtonsoft.Json.Linq;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, ITipListener, View.IOnClickListener
    {

        /// <summary>
        /// Runs the whole lobby setup inside one try block. If any step throws, the remaining steps
        /// are skipped and the error is logged twice, once as its message and once as the full
        /// exception, so the activity stays open with whatever was set up before the failure.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);                
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnCreate", "Starting lobby", "LOBBY");
               
                // The layout must be set before FindControls and the FindViewById calls below,
                // because they look up views inside it.
                SetContentView(Resource.Layout.lobby_);

                // Registers this instance as the application's current main activity, so other
                // code that goes through GameApplication.Current can reach it.
                GameApplication.Current.MainActivity = this;                
                Window.SetFlags(Android.Views.WindowManagerFlags.Fullscreen, Android.Views.WindowManagerFlags.Fullscreen);                
                // The receiver and its filter for the "MarketingEventBroadcastFilter" action are
                // only created here; nothing in this method registers them.
                receiver = new AppflyerBroadcastReceiver();
                intentfilter = new IntentFilter("MarketingEventBroadcastFilter");
                ImmersiveMode();                               
                Window.SetFlags(Android.Views.WindowManagerFlags.KeepScreenOn, Android.Views.WindowManagerFlags.KeepScreenOn);
                var test = new DisplayMetrics();     
                // Real metrics give the full physical display size, including areas used by system
                // bars, not just the app window.
                WindowManager.DefaultDisplay.GetRealMetrics(test);               
                int dpi = test.DensityDpi;
                float fdpi = test.Density;
                int h = test.HeightPixels;
                int w = test.WidthPixels;
                // The float casts avoid integer division. A 2160 by 1080 display gives 2.0 and,
                // with a density of 2.75, sets the flag, while 1920 by 1080 gives about 1.78 and
                // leaves it unset. Because width is divided by height, a portrait reading never
                // reaches 2.
                if ((float)w / (float)h >= 2f && fdpi >= 2f)
                {
                    GlobalApp.Current.NewUiResolutionFlag = true;
                }
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnCreate", "FindControls called.", "LOBBY");
                // FindControls fills the view fields that the typeface calls and click handlers
                // below depend on, so it has to run before them.
                FindControls();
                //New FONT Size Changes Added
                prefs = PreferenceManager.GetDefaultSharedPreferences(this);
                txtCashOuter.Visibility = ViewStates.Visible;
                // These are pixel sizes resolved from dimension resources, so they already account
                // for the device density.
                font14 = this.Resources.GetDimensionPixelSize(Resource.Dimension.font_14);
                font12 = this.Resources.GetDimensionPixelSize(Resource.Dimension.font_12);
                font16 = this.Resources.GetDimensionPixelSize(Resource.Dimension.font_16);
                font18 = this.Resources.GetDimensionPixelSize(Resource.Dimension.font_18);
                font20 = this.Resources.GetDimensionPixelSize(Resource.Dimension.font_20);
                
                //Font Change 
                typefaceCalibri = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/Calibri.otf");//Font Change                
                typefaceOswald = Utility.getOswald(this.ApplicationContext);
                // Typefaces are loaded from the app's bundled font assets once here and kept in
                // fields, so later views can reuse them.
                typefaceAvantiBold = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");                
                typefacePaddington = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/PaddingtonSC.ttf");
                typefacePaddingtonBold = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/Paddington_Bold_0.ttf");
                //For Cards Font
                typefaceCards = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/cards21.ttf");
                typefacenunitosanssemibold = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/NunitoSans-SemiBold.ttf");
                typefacenunitosansregular = Android.Graphics.Typeface.CreateFromAsset(this.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");

                // The same regular typeface is applied to every lobby navigation label, both the
                // outer section headers and their inner game entries.
                txtFreeRollOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvFreeRollGame1.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvFreeRollGame2.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvFreeRollGameHoldem.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
 
                tvFreeRollCP.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);

                txtCashOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvCashGame2.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvCash5CardPLO.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvCashGameHoldem.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvCashlCP.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSNGOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtPrivateTable.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtTourneyOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvTourney.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvTourneyFeatured.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvTourneyFreeroll.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvTourneyGuaranteed.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvTourneySatellite.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                tvMyTicket.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txt_my_trophy_Inner.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtBankingOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtLeaderBoard.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSettings.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtPromotionsOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtAccountSummaryOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtMystatsOuter.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtContactUs.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtReferFriend.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtLogout.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtOuterUserName.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtRealChipsCount.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtHowToPlay.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                supportView = FindViewById<RelativeLayout>(Resource.Id.supportLayout);
                supportView.Visibility = ViewStates.Gone;
                FindViewById<TextView>(Resource.Id.tv_setting_version).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                // The adapters are created once per activity, and the tournament adapter is handed
                // the _TourneyRoomsList list when it is constructed.
                roomAdapter = new RoomsAdapter(this);
                configAdapter = new ConfigRoomAdapter(this);
                tourneyRoomAdapter = new TourneyRoomAdapter(this, _TourneyRoomsList);
                // Each named handler is removed before it is added, so the view keeps at most one
                // subscription to it even if this code runs again on the same view. The anonymous
                // delegates further down are only added, since writing a lambda again does not
                // match an existing subscription.
                tvFreeRollGame1.Click -= OpenFreeRollGameAllDeeplink;
                tvFreeRollGame1.Click += OpenFreeRollGameAllDeeplink;
                tvFreeRollGameHoldem.Click -= OpenFreeRollGameHoldemDeeplink;
                tvFreeRollGameHoldem.Click += OpenFreeRollGameHoldemDeeplink;
                tvFreeRollGame2.Click -= OpenFreeRollOmahaDeeplink;
                tvFreeRollGame2.Click += OpenFreeRollOmahaDeeplink;
                tvFreeRollCP.Click -= OpenFreeRollCPDeeplink;
                tvFreeRollCP.Click += OpenFreeRollCPDeeplink;
                tvCashGameHoldem.Click -= OpenCashGameHoldemDeeplink;
                tvCashGameHoldem.Click += OpenCashGameHoldemDeeplink;
                tvCashGame2.Click -= OpenCashGameOmahaDeeplink;
                tvCashGame2.Click += OpenCashGameOmahaDeeplink;
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnCreate", "tvCashGame2 clicked.", "LOBBY");

               
                // The fb view is hidden only when a lobby filter exists, it has a cash filter, and
                // that filter's lvs flag is true; a missing object at any level leaves the view
                // visible.
                if(GlobalApp.Current.lobbyfilter != null && GlobalApp.Current.lobbyfilter.cashFilter != null && GlobalApp.Current.lobbyfilter.cashFilter.lvs == true)
                {
                    fbView.Visibility = ViewStates.Gone;

                }
                else
                {
                    fbView.Visibility = ViewStates.Visible;
                }

                // This handler sets the same game type as OpenCashGameOMAHAFiveDeeplink but does
                // not reset the outer panel. Wait blocks the clicking thread until the
                // continuation has finished reloading the list.
                tvCash5CardPLO.Click += delegate
                {
                    Task.Factory.StartNew(() =>
                    {
                        CancelListRequest();
                        ResetInnerPanel("tvCash5CardPLO");
                        GlobalApp.Current.ChipType = "cash";
                        GlobalApp.Current.gameType = GlobalApp.Current.RING_OMAHA_5;
                        GlobalApp.Current.RingVariant = string.Empty;

                    }).ContinueWith((task) =>
                    {
                        FillListWithRoomListData(false, false);
                    }).Wait();
                }; 
                tvCashlCP.Click -= OpenCashGameCPDeeplink;
                tvCashlCP.Click += OpenCashGameCPDeeplink;
                
                // Works as a toggle for logged-in users only. With toggleFreeRoll at 0 it opens
                // the freeroll section with Hold'em selected and loads its rooms. Otherwise it
                // clears the outer highlight, hides the inner panel and sets the flag back to 0.
                txtFreeRollOuter.Click += delegate
                {
                    if (GlobalApp.Current.IsLogged)
                    {
                        if (toggleFreeRoll == 0)
                        {
                            Task.Factory.StartNew(() =>
                            {
                                CancelListRequest();
                                ResetAllInnerPanel();
                                currentPanelState = NavigationPanelState.NO_SELECTION;
                                // The click handler is blocking the UI thread in Wait, so this
                                // posted action cannot run until the handler returns, which is
                                // after the continuation has run.
                                RunOnUiThread(() =>
                                {
                                    llFreeRollinner.Visibility = ViewStates.Visible;
                                    // Like the check at startup, a missing filter at either level
                                    // shows the view.
                                    if (GlobalApp.Current.lobbyfilter != null && GlobalApp.Current.lobbyfilter.cashFilter != null && GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                                    {
                                        fbView.Visibility = ViewStates.Gone;
                                    }
                                    else
                                    {
                                        fbView.Visibility = ViewStates.Visible;
                                    }
                                    toggleFreeRoll = 1;
                                });
                                GlobalApp.Current.ChipType = "dummy";
                                GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;
                                GlobalApp.Current.RingVariant = GlobalApp.Current.RING_HOLDEM;           
                                ResetOuterPanel("txtFreeRollOuter");
                                ResetInnerPanel("tvFreeRollGameHoldem");
                            }).ContinueWith((task) =>
                            {
                                // The flag is set here as well so that it is already 1 when Wait
                                // returns, since the assignment inside the posted UI action only
                                // runs later.
                                toggleFreeRoll = 1;
                                FillListWithRoomListData(false, false);
                            }).Wait();
                        }
                        else
                        {
                            ResetOuterPanel("");
                            RunOnUiThread(() =>
                            {
                                llFreeRollinner.Visibility = ViewStates.Gone;
                            });
                            // Closing the section neither cancels a list request nor changes the
                            // global chip and game type, so the last selection stays in effect.
                            toggleFreeRoll = 0;
                        }
                    }
                }; 
                txtCashOuter.Click -= TxtCashOuter_Click;
                txtCashOuter.Click += TxtCashOuter_Click;
                txtAccountSummaryOuter.Click += delegate
                {
                    // Opens the cashier view keyed by "myprofile". Unlike the header click below,
                    // this handler does not check IsLogged itself.
                    ShowCashierOption("myprofile", false);
                };
                txtMystatsOuter.Click += delegate
                {
                    ShowCashierOption("mystats", false);
                };
                AccountInfoNewHeader.Click += delegate
                {
                    if (GlobalApp.Current.IsLogged)
                        AccountSummaryView("", false);
                };
                // The tournament entries go through SetTourneyTab via the Open...Mtt handlers,
                // which can also be called directly with a null sender.
                tvTourney.Click -= OpenAllMttDeeplink;
                tvTourney.Click += OpenAllMttDeeplink;                
                tvTourneyFeatured.Click -= OpenFeaturedMtt;
                tvTourneyFeatured.Click += OpenFeaturedMtt;
                tvTourneyFreeroll.Click -= OpenFreerollMttDeeplink;
                tvTourneyFreeroll.Click += OpenFreerollMttDeeplink;
                tvTourneyGuaranteed.Click -= OpenGuaranteedMttDeeplink;
                tvTourneyGuaranteed.Click += OpenGuaranteedMttDeeplink;
                tvTourneySatellite.Click -= OpenSatelliteMttDeeplink;
                tvTourneySatellite.Click += OpenSatelliteMttDeeplink;
                tvMyTicket.Click -= OpenMyTicketsMttDeeplink;
                tvMyTicket.Click += OpenMyTicketsMttDeeplink;
                // Sprint selections use the "ZOOM" game type, and this cash entry sets ChipType to
                // "REAL" where the other cash handlers use "cash". Its reload is posted to the UI
                // thread, and because Wait keeps that thread busy, the list fill only runs after
                // this click handler returns.
                tvCashGameSprint.Click += delegate
                {
                    Task.Factory.StartNew(() =>
                    {
                        CancelListRequest();
                        ResetInnerPanel("tvCashGameSprint");
                        GlobalApp.Current.ChipType = "REAL";
                        GlobalApp.Current.gameType = "ZOOM";
                        GlobalApp.Current.RingVariant = string.Empty;
                    }).ContinueWith((task) =>
                    {
                        RunOnUiThread(() =>
                        {
                            FillListWithRoomListData(false, false);
                        });
                    }).Wait();
                };
                // The freeroll sprint entry mirrors the cash one with ChipType "dummy", but it
                // reloads the list directly on the continuation thread instead of posting to the
                // UI thread.
                tvFreeRollGameSprint.Click += delegate
                {
                    Task.Factory.StartNew(() =>
                    {
                        CancelListRequest();
                        ResetInnerPanel("tvFreeRollGameSprint");
                        GlobalApp.Current.ChipType = "dummy";
                        GlobalApp.Current.gameType = "ZOOM";
                        GlobalApp.Current.RingVariant = string.Empty;
                    }).ContinueWith((task) =>
                    {
                        FillListWithRoomListData(false, false);
                    }).Wait();
                };
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnCreate", "Lobby View clicked.", "LOBBY");
                // Exceptions thrown inside Task.Run do not reach the outer catch, so the analytics
                // screen call has its own try block and logs its own failures.
                Task.Run(() =>
                {
                    try
                    {
                        global::MonoPoker.Global.GameApplication.Current.mFirebaseAnalytics.SetCurrentScreen(this, "Lobby View", "MainActivity");
                    }
                    catch (Exception error)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, error, "OnCreate:SetCurrentScreen");
                    }
                });

                // The bitmap downloader is bound to the application context rather than to the
                // activity.
                downloadBitmap = new Utilities.DownloadBitmap(this.ApplicationContext);
            }
            catch (Exception error)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnCreate", error.Message, "LOBBY");
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, error, "OnCreate");
            }
        }
        /// <summary>
        /// For scrolling to the particular control
        /// </summary>
        /// <param name="tv">TextView</param>
        public void SetControlScroll(TextView tv)
        {
            // GetLocationOnScreen fills in x first, then y. Subtracting the header height keeps
            // the control just below the header: a label at y 500 under a 120 pixel header scrolls
            // to 380, while a label at or above y 120 causes no scroll at all.
            int[] location = new int[2];
            tv.GetLocationOnScreen(location);            
            int headerHeight = AccountInfoNewHeader.Height;
            if (location[1] - headerHeight > 0)
            {
                NavigationScrollView.SmoothScrollTo(location[0], location[1] - headerHeight);
            }
        }

        /// <summary>
        /// This opener always passes true as the last SetTourneyTab argument. The other tab openers
        /// pass true only when sender is null, that is, when they are called from code rather than
        /// by a click.
        /// </summary>
        public void OpenAllMttDeeplink(object sender, EventArgs e)
        {
            SetTourneyTab("tvTourney", "", true);
        }

        public void OpenFeaturedMtt(object sender, EventArgs e)
        {
            SetTourneyTab("tvTourneyFeatured", "featured",sender==null);
        }
        public void OpenFreerollMttDeeplink(object sender, EventArgs e)
        {
            SetTourneyTab("tvTourneyFreeroll", "freeroll",sender==null);
        }
        public void OpenGuaranteedMttDeeplink(object sender, EventArgs e)
        {
            SetTourneyTab("tvTourneyGuaranteed", "guaranteed",sender==null);
        }
        public void OpenSatelliteMttDeeplink(object sender, EventArgs e)
        {
            SetTourneyTab("tvTourneySatellite", "satellite",sender==null);
        }
        /// <summary>
        /// Goes to the account tabs with the "myticketsmtt" key instead of switching a tournament
        /// tab.
        /// </summary>
        public void OpenMyTicketsMttDeeplink(object sender, EventArgs e)
        {
            ClsCallToAction.AccountTabs("myticketsmtt");
        }

        /// <summary>
        /// Shared pattern for the ring-game openers. The background task cancels the pending list
        /// request, highlights the outer and inner entries and writes the selection to
        /// GlobalApp.Current; the continuation then reloads the list. With default options the
        /// continuation runs even if the first task throws, and Wait blocks the caller until the
        /// reload finishes. Hold'em entries also set RingVariant to RING_HOLDEM, while the other
        /// variants clear it.
        /// </summary>
        public void OpenCashGameHoldemDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtCashOuter");
                ResetInnerPanel("tvCashGameHoldem");
                GlobalApp.Current.ChipType = "cash";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;
                GlobalApp.Current.RingVariant = GlobalApp.Current.RING_HOLDEM;
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }
        /// <summary>
        /// Makes the same selection as the 5 card PLO click handler in OnCreate, and also resets
        /// the outer cash panel.
        /// </summary>
        public void OpenCashGameOMAHAFiveDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtCashOuter");
                ResetInnerPanel("tvCash5CardPLO");
                GlobalApp.Current.ChipType = "cash";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_OMAHA_5;
                GlobalApp.Current.RingVariant = string.Empty;
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }
        public void OpenCashGameCPDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtCashOuter");
                ResetInnerPanel("tvCashlCP");
                GlobalApp.Current.ChipType = "cash";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_CP;
                GlobalApp.Current.RingVariant = string.Empty;
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }
        /// <summary>
        /// Besides selecting Omaha, this hides the fb view when the cash filter's lvs flag is true
        /// and shows it otherwise.
        /// </summary>
        public void OpenCashGameOmahaDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtCashOuter");
                ResetInnerPanel("tvCashGame2");
                GlobalApp.Current.ChipType = "cash";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_OMAHA;
                GlobalApp.Current.RingVariant = string.Empty;
                if (GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                {
                    fbView.Visibility = ViewStates.Gone;

                }
                else
                {
                    fbView.Visibility = ViewStates.Visible;
                }
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }
        /// <summary>
        /// Freeroll openers use ChipType "dummy". The all-games entry uses the Hold'em game type
        /// with an empty RingVariant, which sets it apart from the Hold'em-only opener below, where
        /// RingVariant is RING_HOLDEM.
        /// </summary>
        public void OpenFreeRollGameAllDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtFreeRollOuter");
                ResetInnerPanel("tvFreeRollGame1");
                GlobalApp.Current.ChipType = "dummy";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;
                GlobalApp.Current.RingVariant = string.Empty;
                if (GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                {
                    fbView.Visibility = ViewStates.Gone;

                }
                else
                {
                    fbView.Visibility = ViewStates.Visible;
                }
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }
        public void OpenFreeRollGameHoldemDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtFreeRollOuter");
                ResetInnerPanel("tvFreeRollGameHoldem");
                GlobalApp.Current.ChipType = "dummy";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;
                GlobalApp.Current.RingVariant = GlobalApp.Current.RING_HOLDEM;
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }
        public void OpenFreeRollCPDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtFreeRollOuter");
                ResetInnerPanel("tvFreeRollCP");
                GlobalApp.Current.ChipType = "dummy";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_CP;
                GlobalApp.Current.RingVariant = string.Empty;

            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }

        /// <summary>
        /// Selects freeroll Omaha; it matches the cash Omaha opener apart from the chip type and
        /// has no fb view update.
        /// </summary>
        public void OpenFreeRollOmahaDeeplink(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                CancelListRequest();
                ResetOuterPanel("txtFreeRollOuter");
                ResetInnerPanel("tvFreeRollGame2");
                GlobalApp.Current.ChipType = "dummy";
                GlobalApp.Current.gameType = GlobalApp.Current.RING_OMAHA;
                GlobalApp.Current.RingVariant = string.Empty;
            }).ContinueWith((task) =>
            {
                FillListWithRoomListData(false, false);
            }).Wait();
        }

        /// <summary>
        /// Posts the clean-up to the UI thread so it can be called from any thread. A
        /// LobbyPopUpHolder tagged "lobbychallenges" is only made invisible, so its content
        /// survives. In any other case the holder is emptied, its tag is cleared and it is
        /// collapsed.
        /// </summary>
        private void HideMTTAndLeaderBoard()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    HideLoaders();

                    if (LobbyPopUpHolder != null && LobbyPopUpHolder.Tag != null && LobbyPopUpHolder.Tag.ToString() == "lobbychallenges")
                    {
                        LobbyPopUpHolder.Visibility = ViewStates.Invisible;
                    }
                    else
                    {
                        LobbyPopUpHolder.RemoveAllViews();
                        LobbyPopUpHolder.Tag = string.Empty;
                        LobbyPopUpHolder.Visibility = ViewStates.Gone;
                    }

                    // The sub and top holders are emptied and collapsed, and the wallet and
                    // final-table popups are dismissed, each only if its field is set. The
                    // dismissed popups stay referenced by their fields.
                    if (SubPopUpHolder != null)
                    {
                        SubPopUpHolder.RemoveAllViews();
                        SubPopUpHolder.Visibility = ViewStates.Gone;
                    }

                    if (PopUpHolderTop != null)
                    {
                        PopUpHolderTop.RemoveAllViews();
                        PopUpHolderTop.Visibility = ViewStates.Gone;
                    }

                    if (popupWindowPokerWallet != null)
                    {
                        popupWindowPokerWallet.Dismiss();
                    }

                    if (popupFinalTablePreview != null)
                    {
                        popupFinalTablePreview.Dismiss();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "HideMTTAndLeaderBoard()");
                }
            });
        }

        private void TvResponsibleGaming_Click(object sender, EventArgs e)
        {
            ShowResponsibleGaming();
        }

        public void ShowResponsibleGaming()
        {
            try
            {
                // CloseAll runs before the popup is built. Any error on either step is logged here
                // and not rethrown.
                CloseAll();
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, "ShowResponsibleGaming", "Inside ShowResponsibleGaming() Method ", "LOBBY");
                ValidateResposibleGaming_SendRequest();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ShowResponsibleGaming()");
            }            
        }

        /// <summary>
        /// Builds and shows the popup directly. The default tab is the text "null", not a null
        /// reference, and it is passed unchanged to Initilize_ResponsibleGamingPopup.
        /// </summary>
        public void ValidateResposibleGaming_SendRequest(string tab = "null")
        {
            try
            {
                responsibleGamingPopup = ResponsibleGamingPopup.Instance();
                responsibleGamingPopup.Initilize_ResponsibleGamingPopup(this, tab);
                // The close callback lets the popup call back into CloseResponsibleGamingPopup,
                // which also clears the top holder and the registration popup.
                responsibleGamingPopup.CloseResponsibleGamingPopup = CloseResponsibleGamingPopup;
                // Focusable lets the popup window take input focus. Immersive flags are applied to
                // its content before ShowAtLocation centres it over the decor view.
                responsibleGamingPopup.Focusable = true;
                fullScreenImmersive(responsibleGamingPopup.ContentView);
                responsibleGamingPopup.ShowAtLocation(Window.DecorView, GravityFlags.Center, 0, 0);
                GlobalApp.Current.RegisterGoogleAnalyticsEvent("ResponsibleGaming", "RESPONSIBLE GAMING FROM LOBBY", "RESPONSIBLE GAMING FROM LOBBY");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ValidateResposibleGaming_SendRequest()");
            }
        }
        
        /// <summary>
        /// The field is checked and then set to null, so repeated calls do nothing more to the
        /// popup, and the next open gets a fresh popup from ResponsibleGamingPopup.Instance(). The
        /// top holder, the registration popup and immersive mode are reset on every call.
        /// </summary>
        public void CloseResponsibleGamingPopup(bool isExitRoomAndHideRoomSent = true)
        {
            if (responsibleGamingPopup != null)
            {
                responsibleGamingPopup.Dismiss();
                responsibleGamingPopup = null;
            }

            if (PopUpHolderTop != null)
            {
                PopUpHolderTop.RemoveAllViews();
                PopUpHolderTop.Visibility = ViewStates.Gone;
            }

            HideRegistrationPopup();

            RemoveImmersiveMode();
        }
    }
}
