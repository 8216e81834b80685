/*
 * Drives the lobby's overlays and embedded web pages. These are the refer-a-friend and terms
 * popups, the how-to-play, tutorial, campaign and contest web views, the contest dropdown, the
 * contest badge, the promotions panel, and the cashier and advantage entry points. Network results
 * come back through callbacks from TokenHandler and LobbyController and are moved onto the UI
 * thread with RunOnUiThread before views are touched. Activity fields tie the calls together:
 * referpopwindow and termAndConditionPopup hold the open popups, and LobbyPopUpHolder hosts one
 * inflated web layout at a time. flag and contestList track whether the contest dropdown is
 * showing.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Opengl;
using Android.OS;
using Android.Support.Graphics.Drawable;
using Android.Support.Graphics.Drawable.Animated;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Appsflyer;
using Com.Tomergoldst.Tooltips;
using Java.IO;
using Java.Lang;
using MonoPoker.Adapters;
using MonoPoker.Controllers.Popups;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Priridor;
using MonoPoker.Priridor.Contest;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.LobbyContest;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Square.Picasso;
using Xamarin.Essentials;
using Com.Prideno.Sdk.Android;
using MonoPoker.Controllers;
using System.Net.Http;
using System.Resources;

using Object = Java.Lang.Object;
using Exception = System.Exception;
using Environment = System.Environment;
using Android.Net.Wifi;
using Android.Telephony;
using Android.Content;
using Android.Icu.Text;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using System.Text;
using Android.Graphics.Drawables.Shapes;

using static MonoPoker.Controllers.Popups.ReferFriendPopup;
using static MonoPoker.Controllers.Popups.TermAndConditionPopup;
using Android.Media;
using Android.Provider;
using Newtonsoft.Json.Linq;
using Android.Support.CustomTabs;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using static Android.OS.Build;
using System.Runtime;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using static Android.App.AlarmManager;
using static MonoPoker.Global.GlobalApp;
using Firebase.Analytics;

namespace MonoPoker
{
    [global::Android.App.IntentFilterAttribute(
                new[] { "com.talrodor.cashApp.MESSAGE" },
                Categories = new[] { "android.intent.category.DEFAULT" }),
        ]
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, View.IOnClickListener
    {

        // Fetches the refer-a-friend bonus data with a GET that carries the node session id in a
        // "token" header. On success it opens ReferFriendPopup filled with the returned entity. On
        // failure it hides loaders and shows a retry toast. A null result in the success callback
        // does nothing further.
        public void GetReferFriendInfoRequest()
        {
            try
            {
                // The base URL is joined to the path by plain concatenation, so RAFTomcatUrl must
                // end with a separator. For example, base B and player 42 give B +
                // "RAFService/RAFBonus?userId=42".
                string ReferockPIUrl = GlobalApp.Current.RAFTomcatUrl + "RAFService/RAFBonus?userId=" + MonoPoker.Global.GlobalApp.Current.GetMyPlayerId;
                RAFEntity objReferFriend = new RAFEntity();
                ApiCallParameters apiCallParameters = new ApiCallParameters
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    ContentKeyValues = null,
                    Url = ReferockPIUrl,
                    ApiName = "LOBBYCONTROLLER",
                    TokenKey = "token",
                    TokenType = TOKENTYPE.NODESESSION
                };

                // The first argument is a fresh RAFEntity passed as the result type. The closing
                // string names the call for the handler. The success path switches to the UI
                // thread before touching any view.
                TokenHandler.Current.MakeGetCallJson(new RAFEntity(), apiCallParameters, bonus =>
                {
                    if (bonus != null)
                    {
                        objReferFriend = bonus;
                        
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(objReferFriend.link))
                                {
                                    objReferFriend.link = objReferFriend.link;
                                }
                                HideLoaders();
                                // Closes the trophy list's know-more popup so it does not stay
                                // under the new popup.
                                if (trophyListFragment != null)
                                {
                                    trophyListFragment.CloseKnowMorePopUp();
                                }
                                // Marks the lobby list as hidden and stops its pending request
                                // while the popup covers the lobby.
                                isMyLobbyVisible = false;
                                CancelListRequest();
                                // The popup is shown centred over LLPleaseWaitLobby first.
                                // RAFEntityData is then assigned before Initialize is called, so
                                // Initialize sees the fetched data.
                                referpopwindow = ReferFriendPopup.Instance(this);
                                referpopwindow.ShowAtLocation(LLPleaseWaitLobby, GravityFlags.Center, 0, 0);
                                referpopwindow.RAFEntityData = objReferFriend;
                                referpopwindow.Initialize();
                                fullScreenImmersive(referpopwindow.ContentView);
                                // Focusable is changed after ShowAtLocation. An Android
                                // PopupWindow applies that change only on the next Update call.
                                referpopwindow.Focusable = true;
                                referpopwindow.Update();
                                // Lets the popup open the terms popup through
                                // OpenReferFriendWebView.
                                referpopwindow.termsandCondition = OpenReferFriendWebView;
                            }
                            catch (Exception ex)
                            {
                                // A failure while building the popup still hides the loaders
                                // before the exception is logged.
                                HideLoaders();
                                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetReferFriendInfoRequest()");
                            }
                        });
                    }
                }, (bonus, error) =>
                {
                    // Any error from the call ends here. The loader is removed and a short toast
                    // asks the user to retry.
                    HideLoaders();
                    Toast.MakeText(this, "Please try again after some time.", ToastLength.Short).Show();
                }, "GetReferFriendInfoRequest");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetReferFriendInfoRequest()");
            }
        }

        // Asks the open refer-a-friend popup to show its bonus history, on the UI thread. If no
        // popup has been created yet, nothing happens.
        public void GetReferFriendBonusHistory()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (referpopwindow != null)
                    {
                        referpopwindow.ShowBonusHistory();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetReferFriendBonusHistory()");
                }
            });
        }

        // Dismisses the refer-a-friend popup if one exists. The field is not cleared, so it still
        // points at the dismissed instance afterwards.
        void CloseReferFriendPopup()
        {

            if (referpopwindow != null)
            {
                referpopwindow.Dismiss();
            }
        }

        // Opens the terms popup over the lobby in immersive mode. The three trailing arguments are
        // fixed at false, false and an empty string.
        public void OpenReferFriendWebView()
        {
            try
            {
                RunOnUiThread(() =>
                {
                    termAndConditionPopup = TermAndConditionPopup.Instance(this, false,false,"");
                    termAndConditionPopup.ShowAtLocation(LLPleaseWaitLobby, GravityFlags.Center, 0, 0);
                    fullScreenImmersive(termAndConditionPopup.ContentView);
                    termAndConditionPopup.Focusable = true;
                    termAndConditionPopup.Update();
                    // When the user accepts the terms, FullScreenImmersiveModeOnReferFriend
                    // reapplies immersive flags to the refer-a-friend popup underneath.
                    termAndConditionPopup.termsoK = FullScreenImmersiveModeOnReferFriend;
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OpenReferFriendWebView()");
            }
        }

        // Dismisses the terms popup if one exists, leaving the field set.
        void CloseTermAndConditionPopup()
        {

            if (termAndConditionPopup != null)
            {
                termAndConditionPopup.Dismiss();
            }
        }

        // Fetches the refer-a-friend popup again via Instance(this) and reapplies immersive flags
        // to its content view. referpopwindow is reassigned to whatever Instance returns.
        public void FullScreenImmersiveModeOnReferFriend()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    referpopwindow = ReferFriendPopup.Instance(this);
                    fullScreenImmersive(referpopwindow.ContentView);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ReferFriend, ex, "FullScreenImmersiveModeOnReferFriend()");
                }
            });
        }

        // Window overload: forwards the window's decor view to the View overload. A null window is
        // ignored.
        public void fullScreenImmersive(Window window)
        {
            if (window != null)
            {
                fullScreenImmersive(window.DecorView);
            }
        }

        // ORs the immersive flags into the view's existing system UI visibility, so bits already
        // set are kept. The three Layout flags lay content out as if the bars were absent.
        // HideNavigation and Fullscreen hide the bars, and ImmersiveSticky lets a swipe show them
        // briefly. Below API 19 the view is left unchanged, because ImmersiveSticky does not exist
        // there.
        public void fullScreenImmersive(View view)
        {
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                var systemUiVisibility = (int)view.SystemUiVisibility;
                systemUiVisibility |= (int)SystemUiFlags.LayoutStable;
                systemUiVisibility |= (int)SystemUiFlags.LayoutFullscreen;
                systemUiVisibility |= (int)SystemUiFlags.LayoutHideNavigation;
                systemUiVisibility |= (int)SystemUiFlags.HideNavigation;
                systemUiVisibility |= (int)SystemUiFlags.Fullscreen;
                systemUiVisibility |= (int)SystemUiFlags.ImmersiveSticky;
                view.SystemUiVisibility = (StatusBarVisibility)systemUiVisibility;
            }
        }

        // Closes the wallet and know-more popups and opens a fixed embedded video page. The footer
        // stays visible, then an analytics event is logged.
        public void TxtHowToPlay_Click(object sender, EventArgs e)
        {
            try
            {
                if (popupWindowPokerWallet != null)
                {
                    popupWindowPokerWallet.Dismiss();
                }
                if (trophyListFragment != null)
                {
                    trophyListFragment.CloseKnowMorePopUp();
                }
                string urlToload = "https://www.youtube.com/embed/7uL3XllfPnE?enablejsapi=1&amp;origin=https%3A%2F%2Fcardroom.example&amp;widgetid=1";
                string text = Resources.GetString(Resource.String.lblHowToPlay);
                // isTutorial false keeps the footer visible, and the footer holds the tutorial
                // link.
                OpenHowToPlayWebView(text, urlToload, false);
                GlobalApp.Current.RegisterGoogleAnalyticsEvent("HowToPlay", string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TxtHowToPlay_Click()");
            }
        }
        

        // Opens the interactive tutorial page in the lobby web view on the UI thread. CloseWebView
        // is called first, then the analytics event is logged before loading.
        public void TxvTutorial_Click(object sender, EventArgs e)
        {
            try
            {
                RunOnUiThread(() => {
                    CloseWebView();
                    string urlToload = GlobalApp.Current.WebPageUrl + "interactive-tutorial";
                    GlobalApp.Current.RegisterGoogleAnalyticsEvent("TakeTutorial", string.Empty, string.Empty);
                    // Appends the player and platform as query parameters. For example, WebPageUrl
                    // W, player 123 and key K give W +
                    // "interactive-tutorial?user_id=123&platform=K".
                    urlToload = urlToload + "?user_id=" + GlobalApp.Current.GetMyPlayerId.ToString() + "&platform=" + GlobalApp.Current.CommonApplicationKey;
                    string text = this.Resources.GetString(Resource.String.lblTutorial);
                    // isTutorial true hides the footer that holds the tutorial link.
                    OpenHowToPlayWebView(text, urlToload, true);
                });
               

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY,ex, "TxvTutorial_Click(");
            }
        }

        // Inflates a fresh FSLeaderBoard layout and replaces whatever LobbyPopUpHolder held. It
        // rebinds the shared fields LeaderBoard_webview, imgLeaderBoardClose,
        // LLPleaseWaitLobbyLeaderBoardAndContest and llFooter to the new children. Other methods
        // that read these fields then act on the newest page. isTutorial only controls the footer.
        public void OpenHowToPlayWebView(string text,string url, bool isTutorial)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    // Inflated with a null root, so its layout params are assigned explicitly
                    // before it is added.
                    var webView = LayoutInflater.Inflate(Resource.Layout.FSLeaderBoard, null);
                    var linearLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    LobbyPopUpHolder.RemoveAllViews();
                    LobbyPopUpHolder.Visibility = ViewStates.Visible;
                   
                    
                    LeaderBoard_webview = webView.FindViewById<WebView>(Resource.Id.LeaderBoard_webview);
                    imgLeaderBoardClose = webView.FindViewById<ImageView>(Resource.Id.imgLeaderBoardClose);
                    LLPleaseWaitLobbyLeaderBoardAndContest = webView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);
                    llFooter= webView.FindViewById<LinearLayout>(Resource.Id.llFooter);
                    if (isTutorial) {
                        llFooter.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        llFooter.Visibility = ViewStates.Visible;
                    }
                    txvTutorial = webView.FindViewById<TextView>(Resource.Id.txvTutorial);
                    // Removing before adding keeps at most one subscription of each handler on the
                    // control.
                    txvTutorial.Click -= TxvTutorial_Click;
                    txvTutorial.Click += TxvTutorial_Click;
                    // The caller's title text is shown on the footer's tutorial control.
                    txvTutorial.Text = text;

                    


                    imgLeaderBoardClose.Click -= ImgLeaderBoardClose_Click;
                    imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;
                    // JavaScript and DOM storage are on, and CacheModes.NoCache makes every load
                    // fetch from the network. Pages may open extra windows, including from script.
                    LeaderBoard_webview.Settings.SetPluginState(WebSettings.PluginState.On);
                    LeaderBoard_webview.Settings.UseWideViewPort = true;
                    LeaderBoard_webview.Settings.JavaScriptEnabled = true;
                    LeaderBoard_webview.Settings.CacheMode = CacheModes.NoCache;
                    LeaderBoard_webview.Settings.DomStorageEnabled = true;
                    LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);
                    LeaderBoard_webview.Settings.AllowFileAccess = true;
                    LeaderBoard_webview.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                    // Pages see this fixed user-agent string instead of the WebView default.
                    LeaderBoard_webview.Settings.UserAgentString = "LeaderBoard_webview";
                    // Exposes an AdvantageJsInterface to page script as the global object "txn".
                    LeaderBoard_webview.AddJavascriptInterface(new AdvantageJsInterface(this, null,null), "txn");
                    LeaderBoard_webview.SetWebChromeClient(new WebChromeClient());

                    // Navigation inside the page is handled by LeaderBoardAndContestWebViewClient,
                    // which receives this activity.
                    LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
                    // Loading starts after all settings and clients are in place.
                    LeaderBoard_webview.LoadUrl(url);

                    // The layout fills the holder because it was inflated without a parent.
                    webView.LayoutParameters = linearLayoutParams;
                    LobbyPopUpHolder.AddView(webView);
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OpenHowToPlayWebView()");
            }
        }
		
		

        // Closes the wallet and know-more popups, then opens a fixed campaign page through
        // OpenCampaignWebView.
        public void TxtKhelJaao_Click(object sender, EventArgs e)
        {
            try
            {
                if (popupWindowPokerWallet != null)
                {
                    popupWindowPokerWallet.Dismiss();
                }
                if (trophyListFragment != null)
                {
                    trophyListFragment.CloseKnowMorePopUp();
                }

                string urlToload = "https://www.cardroom.example/promotions/KhelJaao?clientName=monopoker-cash";

                OpenCampaignWebView(urlToload);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TxtHowToPlay_Click()");
            }
        }

        // Same build as OpenHowToPlayWebView: a fresh FSLeaderBoard layout, rebinding of the
        // shared fields, the same settings, then the load. The differences are that the footer is
        // always hidden and no tutorial click handler is attached.
        public void OpenCampaignWebView(string url)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    var webView = LayoutInflater.Inflate(Resource.Layout.FSLeaderBoard, null);
                    var linearLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    LobbyPopUpHolder.RemoveAllViews();
                    LobbyPopUpHolder.Visibility = ViewStates.Visible;
                    LeaderBoard_webview = webView.FindViewById<WebView>(Resource.Id.LeaderBoard_webview);
                    imgLeaderBoardClose = webView.FindViewById<ImageView>(Resource.Id.imgLeaderBoardClose);
                    LLPleaseWaitLobbyLeaderBoardAndContest = webView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);
                    llFooter = webView.FindViewById<LinearLayout>(Resource.Id.llFooter);
                    llFooter.Visibility = ViewStates.Gone;
                    
                    imgLeaderBoardClose.Click -= ImgLeaderBoardClose_Click;
                    imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;
                    LeaderBoard_webview.Settings.SetPluginState(WebSettings.PluginState.On);
                    LeaderBoard_webview.Settings.UseWideViewPort = true;
                    LeaderBoard_webview.Settings.JavaScriptEnabled = true;
                    LeaderBoard_webview.Settings.CacheMode=CacheModes.NoCache;
                    LeaderBoard_webview.Settings.DomStorageEnabled = true;
                    LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);
                    LeaderBoard_webview.Settings.AllowFileAccess = true;
                    LeaderBoard_webview.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                    LeaderBoard_webview.Settings.UserAgentString = "LeaderBoard_webview";
                    LeaderBoard_webview.AddJavascriptInterface(new AdvantageJsInterface(this, null,null), "txn");
                    LeaderBoard_webview.SetWebChromeClient(new WebChromeClient());

                    LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
                    LeaderBoard_webview.LoadUrl(url);

                    webView.LayoutParameters = linearLayoutParams;
                    LobbyPopUpHolder.AddView(webView);
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OpenHowToPlayWebView()");
            }
        }

        // Toggles the contest dropdown. flag false means it is closed: the spinner is shown, an
        // analytics event is logged and the list is fetched. flag true means it is open: the
        // spinner is hidden and the dropdown is closed.
        void Imgcontest_Click(object sender, EventArgs e)
        {
            try
            {
                if (trophyListFragment != null)
                {
                    trophyListFragment.CloseKnowMorePopUp();
                }
                // The spinner is shown on both branches. The closing branch hides it again
                // straight away.
                progressContestBtn.Visibility = ViewStates.Visible;
                if (!flag)
                {
                    //For Game Analytics
                    string gCategory = "CONTESTS#";
                    string gActions = "OPEN CONTEST SUBMENU";
                    string gLabels = "CONTEST SUBMENU";
                    GlobalApp.Current.RegisterGoogleAnalyticsEvent(gCategory, gActions, gLabels);
                    GetContestList();
                }
                else
                {
                    HideContestLoader();

                    CloseContestPopup();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY,ex, "Imgcontest_Click()");
            }
        }

        // Loads lobby contests and always ends in ShowContestList. A non-empty mapped response
        // replaces contestList; otherwise the old value is kept. CloseContestPopup nulls
        // contestList, so a reopened dropdown normally starts from null. An empty or null result,
        // or any error, yields a single "No Contest Available" row.
        void GetContestList()
        {
            LobbyController.Current.GetLobbyContest(res =>
            {
                if (res.data != null && res.data.Count > 0)
                {
                    List<Priridor.models.ContestLobbyHeaderModel> contestlist = LobbyController.Current.MappingLobbyContestApiResponse(res.data);
                    if (contestlist != null && contestlist.Count > 0)
                    {
                        contestList = contestlist;
                    }
                }
                // Equivalent to null or empty. It catches both a failed mapping and an empty
                // response.
                if (contestList == null || (contestList != null && contestList.Count == 0))
                {
                    contestList = new List<Priridor.models.ContestLobbyHeaderModel>()
                    {
                        new Priridor.models.ContestLobbyHeaderModel()
                        {
                            ContestName = "No Contest Available"
                        }
                    };
                }
                ShowContestList();
            }, (res, error) =>
            {
                // The error callback ignores the response and always shows the placeholder row.
                contestList = new List<Priridor.models.ContestLobbyHeaderModel>()
                    {
                        new Priridor.models.ContestLobbyHeaderModel()
                        {
                            ContestName = "No Contest Available"
                        }
                    };
                ShowContestList();
            }, false);
        }

        // Builds the contest dropdown on the UI thread. The list is sized to its widest row plus
        // 8dp, and its height is capped at six 56dp rows. The dropdown sits just below imgcontest
        // with its right edge at the icon's left edge. flag is set only after everything is built.
        void ShowContestList()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    HideContestLoader();
                    rlContestPopupContent.Visibility = ViewStates.Visible;

                    int[] location = new int[2];
                    // Screen coordinates of the contest icon. Index 0 is x and index 1 is y.
                    imgcontest.GetLocationOnScreen(location);
                    LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

                    View popupView = LayoutInflater.Inflate(Resource.Layout.ContestListPopUp, null);

                    ListView listview = popupView.FindViewById<ListView>(Resource.Id.lvContestList);

                    // Creating an array adapter for list view
                    ContestLobbyHeaderAdapter adapter = new ContestLobbyHeaderAdapter(this, contestList);

                    listview.Adapter = adapter;

                    listview.ItemClick -= Listview_ItemClick;
                    listview.ItemClick += Listview_ItemClick;

                    // Returns the widest measured row width and the summed row heights.
                    int[] mesured = GetWidestView(this, adapter);

                    int WidthWithPadding = mesured[0] + Resources.GetDimensionPixelSize(Resource.Dimension.height8dp);

                    LinearLayout.LayoutParams listViewLayoutParams = null;

                    int pointInPxForOccupyHeight = Resources.GetDimensionPixelSize(Resource.Dimension.height56dp);

                    // For example, at density 2, 56dp is 112px and the cap is 672px. Three rows of
                    // 112px total 336px, so the list wraps. Eight rows total 896px, so the list is
                    // fixed at 672px and scrolls.
                    if (mesured[1] < 6 * pointInPxForOccupyHeight)
                    {
                       listViewLayoutParams = new LinearLayout.LayoutParams(WidthWithPadding, ViewGroup.LayoutParams.WrapContent);
                    }
                    else
                    {
                        listViewLayoutParams = new LinearLayout.LayoutParams(WidthWithPadding,  6* pointInPxForOccupyHeight);
                    }

                    listview.LayoutParameters = listViewLayoutParams;
                    listview.RequestLayout();

                    // Drops any earlier dropdown content before adding the new one.
                    ContestPopUpRCH.RemoveAllViews();
                    ContestPopUpRCH.AddView(popupView, layoutParams);

                    DisplayMetrics displaymetrics = new DisplayMetrics();
                    this.WindowManager.DefaultDisplay.GetMetrics(displaymetrics);

                    RelativeLayout.LayoutParams relativeLayoutParams = (RelativeLayout.LayoutParams)rlContestPopupContent.LayoutParameters;
                    relativeLayoutParams.AddRule(LayoutRules.AlignParentRight);
                    // Right-aligned with right margin screen width minus icon x. With a 1920px
                    // screen and the icon at x 1700, the margin is 220px. The top margin of icon y
                    // plus icon height places it directly under the icon.
                    relativeLayoutParams.RightMargin = displaymetrics.WidthPixels - location[0];
                    relativeLayoutParams.TopMargin = location[1] + imgcontest.Height;
                    rlContestPopupContent.LayoutParameters = relativeLayoutParams;
                    // Marks the dropdown as open, so the next icon tap closes it.
                    flag = true;


                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY,ex, "ShowContestList()");
                }
            });
        }



        // Hides the contest spinner on the UI thread if it exists.
        void HideContestLoader()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (progressContestBtn != null)
                    {
                        progressContestBtn.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY,ex, "HideContestLoader()");
                }
            });
        }



        // Measures every adapter row with spec 0, which is MeasureSpec UNSPECIFIED, so each row
        // reports its natural size. It keeps the largest width and the sum of heights. An empty
        // adapter returns [0, 0].
        public static int[] GetWidestView(Context context, BaseAdapter adapter)
        {
            int widestWidthSoFar = 0;
            int totlaHeightSoFar = 0;
            int[] mesured = new int[2];
            View view = null;
            FrameLayout layout = new FrameLayout(context);
            for (int i = 0, count = adapter.Count; i < count; i++)
            {
                // The previous row is passed back as the recycled view. An adapter that reuses it
                // avoids inflating one view per row, and a throwaway FrameLayout acts as the
                // parent.
                view = adapter.GetView(i, view, layout);
                view.Measure(0, 0);
                int width = view.MeasuredWidth;
                if (width > widestWidthSoFar)
                {
                    widestWidthSoFar = width;
                }
                totlaHeightSoFar = totlaHeightSoFar + view.MeasuredHeight;
            }
            mesured[0] = widestWidthSoFar;
            mesured[1] = totlaHeightSoFar;
            return mesured;
        }
        // Reads the contest id from the Tag of the row's name text view, logs an analytics event
        // and opens that contest's page. A missing Tag throws and is caught and logged.
        void Listview_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                TextView listViewContestId = e.View.FindViewById<TextView>(Resource.Id.contestTxvName);
                contestIdTag = listViewContestId.Tag.ToString();
                //For Game Analytics
                string gCategory = "CONTESTS#";
                string gActions = "OPEN WINOW FROM LOBBY";
                string gLabels = "CONTEST WINDOW";
                GlobalApp.Current.RegisterGoogleAnalyticsEvent(gCategory, gActions, gLabels);
                OpenWebViewNew(contestIdTag);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY,ex, "Listview_ItemClick()");
            }
        }
        // Records the contest id, then asks LobbyController for the page URL, passing
        // isLeaderboard through. It inflates the ContestWebView layout into LobbyPopUpHolder and
        // rebinds the shared web view fields to its children. Unlike the other openers, it does
        // not post to the UI thread, so callers must already be on it. Listview_ItemClick is one
        // such caller.
        public void OpenWebViewNew(string contestId = "", bool isLeaderboard = false)
        {
            try
            {
                contestIdTag = contestId;
                // The URL comes back through the out parameter. An empty contestId is passed on to
                // the formatter as is.
                LobbyController.Current.FormatLobbyHeaderContestInfoRequest(contestId, out string url, isLeaderboard);
                var webView = LayoutInflater.Inflate(Resource.Layout.ContestWebView, null);
                var linearLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                LobbyPopUpHolder.RemoveAllViews();
                LobbyPopUpHolder.Visibility = ViewStates.Visible;
                LeaderBoard_webview = webView.FindViewById<WebView>(Resource.Id.ContestWebview);
                imgLeaderBoardClose = webView.FindViewById<ImageView>(Resource.Id.imgContestWebClose);
                LLPleaseWaitLobbyLeaderBoardAndContest = webView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);
                imgLeaderBoardClose.Click -= ImgLeaderBoardClose_Click;
                imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;

                LeaderBoard_webview.SetWebChromeClient(new MyWebChromeClient());

                LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
                LeaderBoard_webview.LoadUrl(url);
                LeaderBoard_webview.Settings.UseWideViewPort = true;
                LeaderBoard_webview.Settings.JavaScriptEnabled = true;
                LeaderBoard_webview.Settings.CacheMode = CacheModes.NoCache;
                LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);
                LeaderBoard_webview.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                LeaderBoard_webview.Settings.DomStorageEnabled = true;
                LeaderBoard_webview.AddJavascriptInterface(new AdvantageJsInterface(this, null,null), "txn");
                webView.LayoutParameters = linearLayoutParams;
                LobbyPopUpHolder.AddView(webView);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY,ex, "OpenWebView()");
            }
        }

        // On the UI thread, dismisses the wallet popup and clears the dropdown views. It nulls
        // contestList and resets flag so the next icon tap fetches again. The reset happens only
        // when both dropdown views exist.
        public void CloseContestPopup()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (popupWindowPokerWallet != null)
                    {
                        popupWindowPokerWallet.Dismiss();
                    }
                    if (ContestPopUpRCH != null && rlContestPopupContent != null)
                    {
                        // close popup and clear the data...
                        ContestPopUpRCH.RemoveAllViews();
                        rlContestPopupContent.Visibility = ViewStates.Gone;
                        contestList = null;
                        flag = false;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "CloseContestPopup()");
                }
            });
        }

        // Tapping the dropdown's backdrop closes it.
        void RlContestPopupContent_Click(object sender, EventArgs e)
        {
            CloseContestPopup();
        }

        // Shows the contest badge with the raw count string when it parses above zero, and hides
        // it otherwise. Invisible still reserves the badge's space. A null count converts to 0 and
        // hides it.
        public void UpdateContestNotificationCount(ContestNotificationCount modal)
        {
            try
            {
                RunOnUiThread(() =>
                {
                    if (btnContestCount != null)
                    {
                        if (Convert.ToInt32(modal.count) > 0)
                        {
                            btnContestCount.Visibility = ViewStates.Visible;
                            btnContestCount.Text = modal.count;
                        }
                        else
                        {
                            btnContestCount.Visibility = ViewStates.Invisible;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateContestNotificationCount");
            }
        }

        // Opens the promotions panel only when it is not already the current panel. It hides the
        // floating views, stops the list request, shows a loader and fetches promotions, keeping
        // the returned value in tokenSource.
        void TxtPromotionsOuter_Click(object sender, EventArgs e)
        {
            if (currentPanelState != MonoPoker.Priridor.models.NavigationPanelState.PROMOTIONS)
            {
                fbView.Visibility = ViewStates.Gone;
                
                fbFilter.Visibility = ViewStates.Gone;

                CancelListRequest();
                ShowRoomJoinLoader();
                this.tokenSource = LobbyController.Current.GetPromotionInfo(GlobalApp.Current.GetMyPlayerId, (List<Promotion> obj) =>
                {
                    try
                    {
                        HideRoomJoinLoader();
                        // A non-empty result is stored and the panels are reset to the promotions
                        // tab, with both room lists hidden before ShowPromotions. A null or empty
                        // result shows an alert instead.
                        if (obj != null && obj.Count != 0)
                        {
                            promotions = obj;
                            ResetAllInnerPanel();
                            ResetOuterPanel("txtPromotionsOuter");                          
                            RoomsListView.Visibility = ViewStates.Gone;
                            tourneyRoomsListView.Visibility = ViewStates.Gone;
                            ShowPromotions();
                        }
                        else
                        {
                            ShowAlertBox("", "Promotions not found please try after sometime!", "ok");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.PROMOTIONS, ex, "GetPromotionInfo");
                    }
                });

            }
        }

        // Logs the action, then sends the user-joined room list request. This method returns
        // nothing and handles no response.
        public void GetUserJoinedList()
        {
           LogManager.WriteToFile(LogManager.LogTags.LOBBY,"GetUserJoinedList", "Getting user joined room list", "LOBBY");
            LobbyController.Current.sendUserJoinedListRequest();
        }

        // Opens the account summary with a null tab and no deep link.
        public void imageViewBanking_Click(object sender, EventArgs e)
        {
            AccountSummaryView(null, false);
        }

        // For a logged-in user, hides the right-hand popup holder and shows its loader. In every
        // case it stops the list request, marks the lobby hidden and hands the tab and deep-link
        // flag to ShowCashierOption.
        public void AccountSummaryView(string tab="",bool isdeeplink=false)
        {
            if (GlobalApp.Current.IsLogged)
            {
                PopUpHolderRight.Visibility = ViewStates.Gone;
                LLRightPleaseWaitLobby.Visibility = ViewStates.Visible;
            }
            CancelListRequest();
            isMyLobbyVisible = false;
            ShowCashierOption(tab,isdeeplink);
        }


        // Chooses the cashier tab by payment mode. An empty tab is used when isjuspay is false,
        // and "add-money" when it is true.
        private void imgCashier_Click(object sender, EventArgs e)
        {
            if (!GlobalApp.Current.isjuspay)
            {
                CashierView(string.Empty);
            }
            else
            {
                CashierView("add-money");
            }
        }
        // Stops the list request, shows the loader and logs an AppsFlyer event. Without isjuspay
        // it sends a billing info request built by BankingController. With isjuspay it goes
        // straight to ShowCashierOption with the given tab.
        public void CashierView(string selectedTab)
        {
            CancelListRequest();
            ShowRoomJoinLoader();
            GlobalApp.Current.RegisterAppsFlyerEvent("Lobby_Cashier", GameApplication.Current.ApplicationContext);
            if (!GlobalApp.Current.isjuspay)
            {
                SendBillingInfoRequest(BankingController.Current.FormatBillingInfoRequest());
            }
            else {
                ShowCashierOption(selectedTab,false);        // for load gateway

            }
        }

        // Stops the list request, closes the know-more popup, removes the advantage highlight and
        // logs an AppsFlyer event before opening the advantage page.
        public void BtnTalrodor_Advantage_click(object sender, EventArgs e)
        {
            CancelListRequest();


            if (trophyListFragment != null)
            {
                trophyListFragment.CloseKnowMorePopUp();
            }
            highlightAdvantageRemove();
            GlobalApp.Current.RegisterAppsFlyerEvent("loyalty_clicked", GameApplication.Current.ApplicationContext);
            SendAdda52AdvantageInfoRequest();

        }
        // Gets the advantage page URL from LobbyController through an out parameter and opens it.
        // No request is sent from this method itself.
        public void SendAdda52AdvantageInfoRequest()
        {
            LobbyController.Current.FormatAdda52AdvantageInfoRequest(out string url);

            AdvantageandWebengageWebView(url);

        }

        // Routes a call-to-action URL by its source. An exact "promotions" match goes to
        // LoadPromotionWebView with two empty extra arguments, and anything else goes to
        // AdvantageandWebengageWebView. A null callSource throws on Equals and is caught and
        // logged.
        public void CTAWebViewCall(string ctaurl, string callSource = "")
        {
            try
            {
                if (callSource.Equals("promotions"))
                {

                    LoadPromotionWebView(ctaurl, "","");

                }
                else
                {

                    AdvantageandWebengageWebView(ctaurl);
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CTA, ex, "CTAWebViewCall()");
            }
        }

      
    }
    }
