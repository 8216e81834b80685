/*
 * Backs the lobby activity with an embedded web popup, a pulsing highlight on the advantage
 * button, multi-table room selection, the billing-to-cashier hand-off and the Android lifecycle
 * hooks that rebuild lobby state. Billing runs as a chain: SendBillingInfoRequest fetches billing
 * info, ShowBonusCode merges bonus-code data into it, and ShowBuyInOption passes the result as
 * JSON to CashierActivity. OnStop starts a disconnection timer stored on GlobalApp.Current when
 * the app goes to the background while connected, and OnStart disposes that timer if the user
 * returns first. Most methods read and write shared flags on GlobalApp.Current, and the highlight
 * methods share the anim field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Timers;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Tomergoldst.Tooltips;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;

using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.poker;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using Newtonsoft.Json;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, View.IOnClickListener
    {
        /// <summary>
        /// Shows the page at url in a full-size web view inside LobbyPopUpHolder, replacing
        /// whatever that holder showed before. The body is posted to the UI thread because it
        /// inflates and attaches views. Any exception is logged and not rethrown, so a failed popup
        /// leaves the holder visible but possibly empty.
        /// </summary>
        public void AdvantageandWebengageWebView(string url)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.VIP, "AdvantageandWebengageWebView", "url:" + url, LogManager.LogType.LOBBY);
                    // Inflated with no parent, so the root's XML layout params are not applied;
                    // the MatchParent params set further down are attached just before AddView.
                    var view = LayoutInflater.Inflate(Resource.Layout.LeaderBoardAndContestLayout, null);
                    var viewLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    
                    // Clearing the holder first keeps exactly one popup in it at a time.
                    LobbyPopUpHolder.RemoveAllViews();
                    LobbyPopUpHolder.Visibility = ViewStates.Visible;

                    // These fields are reassigned on every call, so they always point at the most
                    // recently inflated popup.
                    LeaderBoard_webview = view.FindViewById<Android.Webkit.WebView>(Resource.Id.contest_webview);
                    imgLeaderBoardClose = view.FindViewById<ImageView>(Resource.Id.imgcontest_close);

                    LLPleaseWaitLobbyLeaderBoardAndContest = view.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);

                    // Each call inflates a fresh close button, so this handler is attached once
                    // per button instance.
                    imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;
                    LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
                    LeaderBoard_webview.LoadUrl(url);
                    // JavaScript and DOM storage let the page's scripts run, and NoCache makes
                    // every load fetch the page again instead of serving a cached copy.
                    LeaderBoard_webview.Settings.UseWideViewPort = true;
                    LeaderBoard_webview.Settings.JavaScriptEnabled = true;
                    LeaderBoard_webview.Settings.CacheMode = Android.Webkit.CacheModes.NoCache;
                    LeaderBoard_webview.Settings.DomStorageEnabled = true;
                    LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);

                    // Exposes an AdvantageJsInterface object to the page's scripts under the name
                    // "txn", so page JavaScript reaches its exported methods as
                    // txn.methodName(...).
                    LeaderBoard_webview.AddJavascriptInterface(new AdvantageJsInterface(this, null, null), "txn");

                    view.LayoutParameters = viewLayoutParams;
                    LobbyPopUpHolder.AddView(view);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LEADERBOARD, ex, "AdvantageandWebengageWebView()");
                }
            });
        }

        /// <summary>
        /// Restarts the pulsing fade on the advantage button. Any running animation is ended and
        /// alpha reset to 1 first, so repeated calls never stack two animators on the button. A new
        /// animation starts only when crateEnable is true.
        /// </summary>
        public void highlightAdvantage()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (anim != null)
                    {
                        anim.End();
                        anim = null;
                        btnadda52_advantage.Alpha = 1f;
                    }
                    if (GlobalApp.Current.crateEnable)
                    {
                        // Alpha runs from 0.2 to 1 over 700 ms, then Reverse plays it back from 1
                        // to 0.2. One full fade cycle therefore takes 1400 ms, and it repeats
                        // until End is called.
                        anim = ObjectAnimator.OfFloat(btnadda52_advantage, "alpha", 0.2f, 1);
                        anim.SetDuration(700);                       
                        anim.RepeatMode = ValueAnimatorRepeatMode.Reverse;
                        anim.RepeatCount = ObjectAnimator.Infinite;
                        anim.Start();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CAREER_STATS, ex, "highlightAdvantage");
                }
            });
        }

        /// <summary>
        /// Stops the pulse and clears crateEnable. A later highlightAdvantage call will not restart
        /// the animation until that flag is set true again.
        /// </summary>
        public void highlightAdvantageRemove()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (anim != null)
                    {
                        anim.End();
                        anim = null;
                        btnadda52_advantage.Alpha = 1f;
                    }
                    GlobalApp.Current.crateEnable = false;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CAREER_STATS, ex, "highlightAdvantageRemove()");
                }
            });
        }

        public void ShowPopUpLoyaltyLevelUpdate(LoyaltyLevelUpdate objLoyaltyLevelUpdate) 
		{
            // The popup is shown on the calling thread, and only ShowLoyalty with the level name
            // is posted to the UI thread.
            LoyaltyUpdatePopup.ShowLoyaltyUpdatePopup(this, objLoyaltyLevelUpdate, SubPopUpHolder, typefaceCalibri);
            RunOnUiThread(() => ShowLoyalty(objLoyaltyLevelUpdate.levelName));
        }

        public void OpenAdvantageLink(String url)
        {
            // An ACTION_VIEW intent lets the system choose an app that can open the link, such as
            // a browser.
            var i = new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(url));
            StartActivity(i);
        }

        /// <summary>
        /// Commits the multi-run selection. It rebuilds JoinedRooms from selectedJoinedRooms,
        /// records every other listed room in exitRooms, closes the dialog and then calls
        /// JoinedRoom. With an empty selection nothing happens and the dialog stays open.
        /// </summary>
        private void btnGoMultiRun_Click(object sender, EventArgs eve)
        {           
                try
                {                  
                    if (GlobalApp.Current.selectedJoinedRooms.Count() > 0)
                    {
                        // Both lists are emptied before refilling so no room from an earlier
                        // selection lingers.
                        GlobalApp.Current.exitRooms.Clear();
                        SFSComm.Instance.JoinedRooms.Clear();

                        foreach (var item in GlobalApp.Current.selectedJoinedRooms)
                        {
                            SFSComm.Instance.JoinedRooms.Add(item.RoomNameId);
                        }
                        // The exit list is every listed room whose RoomNameId is not among the
                        // selected IDs. For example, listed rooms A, B and C with A and C selected
                        // give [B]. Except also drops duplicate entries from the result.
                        var listRoomToExit = GlobalApp.Current.listRoomNameGameType
                           .Except(GlobalApp.Current.listRoomNameGameType
                           .Where(o => GlobalApp.Current.selectedJoinedRooms.Select(s => s.RoomNameId).ToList().Contains(o.RoomNameId))).ToList();

                        GlobalApp.Current.exitRooms = listRoomToExit;
                        DialogMultiRunPopup.Dismiss();
                        GlobalApp.Current.IsmultiRoomPopUpShow = false;

                        // JoinedRoom is called last so it sees the new JoinedRooms, the new
                        // exitRooms and the cleared popup flag.
                        SFSComm.Instance.JoinedRoom();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "btnGoMultiRun_Click()");
                }           
        }

        /// <summary>
        /// Starts the buy-in flow. On success, codes 200 and 1013 continue to ShowBonusCode, and
        /// code 1014 with isExcluded set opens the responsible-gaming popup with the stored
        /// exclusion time. Any other code shows the server message, or a fallback text when the
        /// message is empty. Both callbacks hide the room-join loader before acting.
        /// </summary>
        public void SendBillingInfoRequest(ApiCallParameters apiCallParameters)
        {
            BankingController.Current.GetBillingInfo(apiCallParameters, (response) =>
            {
                try
                {
                    HideRoomJoinLoader();
                    if (response.code == 200 || response.code == 1013)
                    {
                        ShowBonusCode(response);
                    }
                    else if (response.code == 1014 && response.data.responsibleGaming.isExcluded)
                    {
                        ShowResponsibleGamingPopUp(null, GlobalApp.Current.RGExclusionTime, null, "se");
                    }
                    else
                    {
                        // Reached for any other code, including 1014 when isExcluded is false.
                        ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "ok");
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "SendBillingInfoRequest()");
                }

            }, (response, msg) =>
            {
                // On failure, a parsed response takes priority and its message is shown. Without
                // one, msg is checked for an unauthorized status. Otherwise msg itself is shown,
                // or the fallback when msg is empty.
                try
                {
                    HideRoomJoinLoader();
                    if (response != null)
                    {
                        ShowAlertBox("", !string.IsNullOrEmpty(response.message) ? response.message : "Please try again .", "ok");
                    }
                    else if (!string.IsNullOrEmpty(msg) && msg.Equals(((int)System.Net.HttpStatusCode.Unauthorized).ToString()))
                    {
                        // The status is compared as text, so only a msg of exactly "401"
                        // (HttpStatusCode.Unauthorized cast to int) gives the login-again message.
                        ShowAlertBox("", "Some error occured. Please login again.", "ok");
                    }
                    else
                    {
                        ShowAlertBox("", !string.IsNullOrEmpty(msg) ? msg : "Please try again .", "ok");
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "SendBillingInfoRequest()");
                }
            });
        }

        /// <summary>
        /// Shows the loader, requests bonus codes and merges them into billingInfo before opening
        /// the buy-in screen. Both the success and failure callbacks end in ShowBuyInOption, so a
        /// failed bonus request only loses the bonus data, not the cashier.
        /// </summary>
        public void ShowBonusCode(BillingInfo billingInfo)
        {
            ShowRoomJoinLoader();
            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "ShowBonusCode", "Sending request to get bonus code ", LogManager.LogType.LOBBY);
            BankingController.Current.GetBonusCode(BankingController.Current.FormatGetBonusCodeRequest(), (response) =>
              {
                  try
                  {
                      
                      if (response.code == 200)
                      {
                          // Amount options are sorted in place by their default ordering and
                          // replace defaultButtonData only when the list is non-empty. A null or
                          // empty list keeps the defaults that came with billing info.
                          if (response.data.amountOption != null && response.data.amountOption.Count > 0)
                          {
                              response.data.amountOption.Sort();
                              billingInfo.data.defaultButtonData = response.data.amountOption;
                          }
                          // For any 200 response these two fields are overwritten, even when the
                          // response holds nulls for them.
                          billingInfo.data.bonus_codes = response.data.bonus_codes;
                          billingInfo.data.promotion_text = response.data.promotion_text;

                      }
                      // This call sits outside the code check, so non-200 codes still open the
                      // cashier with the unmodified billing info.
                      ShowBuyInOption(billingInfo);
                  }
                  catch (System.Exception ex)
                  {
                      LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowBonusCode()");
                  }
              }, (response, msg) =>
              {
                  try
                  {
                     
                      ShowBuyInOption(billingInfo);
                  }
                  catch (System.Exception ex)
                  {
                      LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowBonusCode()");
                  }
              });
        }

        /// <summary>
        /// Hides the loader, stores the first-depositor flag globally and opens CashierActivity
        /// with ShowBuyInOption set to true. The whole BillingInfo goes along as a JSON string
        /// under "data", so the receiving side must deserialize that same shape. response.data must
        /// not be null; both callers wrap this call in a catch that logs failures.
        /// </summary>
        private void ShowBuyInOption(BillingInfo response)
        {
            HideRoomJoinLoader();
            GlobalApp.Current.isFirstDepositor = response.data.ftd;
            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "ShowBuyInOption", "Going to BuyInPage", LogManager.LogType.LOBBY);
            ImmersiveMode();
            var intent = new Android.Content.Intent(this, typeof(CashierActivity));
            Bundle bundle = new Bundle();
            bundle.PutBoolean("ShowBuyInOption", true);
            bundle.PutString("data", JsonConvert.SerializeObject(response));
            intent.PutExtras(bundle);
            StartActivity(intent);
        }

        /// <summary>
        /// Opens the cashier on the tab named by selectedTab, passed as "ctaData", and marks
        /// whether the entry came from a deeplink. The work is posted to the UI thread.
        /// </summary>
        internal void ShowCashierOption(string selectedTab, bool isdeeplink = false)
        {
            RunOnUiThread(() => {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "ShowCashierOption", "Going to cashier", LogManager.LogType.LOBBY);
                ImmersiveMode();
                HideLoaders();
                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(CashierActivity));
                Bundle bundle = new Bundle();
                bundle.PutString("ctaData", selectedTab);
                bundle.PutBoolean("isdeeplink", isdeeplink);
                intent.PutExtras(bundle);
                StartActivity(intent);
            });
        }

        internal void RefreshAdhaarView(string selectedTab)
        {
            RunOnUiThread(() => {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "ShowCashierOption", "Going to cashier", LogManager.LogType.LOBBY);
                ImmersiveMode();
                HideLoaders();
                Android.Content.Intent intent = new Android.Content.Intent(this, typeof(CashierActivity));
                // ClearTop with SingleTop makes an existing CashierActivity in the task receive
                // this intent through OnNewIntent, after removing any activities above it, instead
                // of creating a new instance. If no cashier exists, a new one starts. SetFlags
                // replaces any earlier flags, and AddFlags then adds SingleTop.
                intent.SetFlags(ActivityFlags.ClearTop);
                intent.AddFlags(ActivityFlags.SingleTop);
                Bundle bundle = new Bundle();
                bundle.PutString("ctaData", selectedTab);
                intent.PutExtras(bundle);
                StartActivity(intent);
            });
        }

        /// <summary>
        /// Marks the app as in the foreground on every resume. When logged in, it re-registers the
        /// local broadcast receiver, reapplies immersive mode to the window and to the refer
        /// popup's own content view, and asks LobbyController for the hand-challenge win popup.
        /// When not logged in, it sends the user to login unless a reconnection is in progress.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnResume", "OnResume called.", LogManager.LogType.LOBBY);
            GlobalApp.Current.IsAppInBackground = false;
            // StateAlwaysHidden keeps the soft keyboard closed when the window comes back.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            if (GlobalApp.Current.IsLogged)
            {
                LocalBroadcastManager.GetInstance(Android.App.Application.Context).RegisterReceiver(receiver, intentfilter);
                ImmersiveMode();
                if (referpopwindow!=null )
                {
                    fullScreenImmersive(referpopwindow.ContentView);
                }
                LobbyController.Current.ShowHandchallengeWinPopUp();
            }
            else
            {
                try
                {
                    // Skipping GoToLogin while the reconnection popup is up or SFSComm is
                    // reconnecting leaves the lobby in place during that attempt.
                    if (!isReconnectionPopup && !SFSComm.Instance.isReconnecting)
                    {
                        GoToLogin();
                    }
                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnResume()");
                }
            }
        }

        /// <summary>
        /// If GameApplication reports the app is in the background and a tourney room name is set,
        /// this closes the responsible-gaming popup and hides the MTT view. If it reports the
        /// background state while connected and no timer exists yet, it starts the disconnection
        /// timer. The null check stops a second stop from replacing a timer that is already
        /// running.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnStop", "App going into background", LogManager.LogType.LOBBY);
            if (GameApplication.Current.IsAppInBackground && !string.IsNullOrEmpty(Tourney.TourneyRoomViewController.Instance.currentTourneyRoomName))
            {
                CloseResponsibleGamingPopup(true);
                Tourney.TourneyRoomViewController.Instance.HideMTT();
            }
            if (GameApplication.Current.IsAppInBackground && ConnectionState.IsSmartFoxConnected && GlobalApp.Current.DisconnectionTimer == null)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnStop", "Start disconnection timer", LogManager.LogType.LOBBY);
                // The interval is in milliseconds, and Enabled = true starts the timer. With the
                // default AutoReset, Elapsed fires at every interval until the timer is disposed,
                // which OnStart does.
                GlobalApp.Current.DisconnectionTimer = new System.Timers.Timer(GlobalApp.Current.DisconnectInterval);
                GlobalApp.Current.DisconnectionTimer.Elapsed += GlobalApp.Current.DisconnectionTimer_Elapsed;
                GlobalApp.Current.DisconnectionTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the lobby each time the activity becomes visible. Steps run in order: record
        /// the lobby as foreground, cancel any pending background disconnection, bind the views,
        /// then handle either a live session or a lost one. After that it restores the previously
        /// open panel and shows a pending wallet popup. Any exception is caught and logged, so a
        /// failure partway leaves the later steps undone.
        /// </summary>
        protected override void OnStart()
        {
            try
            {
                base.OnStart();
                isSavedInstanceCalled = false;
                CloseContestPopup();
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnStart", "Displaying lobby", LogManager.LogType.LOBBY);

                GlobalApp.Current.ForegroundActivity = CurrentActivity.MAIN_ACTIVITY;
                GlobalApp.Current.IsGameView = false;
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnStart", "Reset values for setting current activity as lobby", LogManager.LogType.LOBBY);
                // Coming back before the timer fires cancels the pending background disconnection;
                // Dispose stops the timer and nulling it lets OnStop create a new one next time.
                if (GlobalApp.Current.DisconnectionTimer != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "OnStart", "Stop disconnection timer", LogManager.LogType.LOBBY);
                    GlobalApp.Current.DisconnectionTimer.Dispose();
                    GlobalApp.Current.DisconnectionTimer = null;
                }

                // FindControls must run before the view fields used below, such as txtCashOuter
                // and LLOpenTableWrapper.
                FindControls();

                if (!ConnectionState.IsSfsCommNull)
                {
                    txtCashOuter.Visibility = Android.Views.ViewStates.Visible;
                    // Open tables are bound only with a live connection, but account info is
                    // requested whenever the comm object exists.
                    if (ConnectionState.IsSmartFoxConnected)
                        BindOpenTables();
                    LobbyController.Current.GetAccountInfo("", "");

                    var data = Intent.GetBundleExtra("data");
                    if (data != null)
                    {
                        // The login hand-off reads the token (an empty string when it is missing),
                        // clears the bundle, and then sets the default game type, restores joined
                        // rooms and runs PostLoginAction, in that order.
                        if (data.GetBoolean("isLogin"))
                        {
                            token = !string.IsNullOrEmpty(data.GetString("token")) ? data.GetString("token") : string.Empty;
                            data.Clear();
                            SetDefaultGameType();
                            LobbyController.Current.RestoreJoinedRoom();
                            PostLoginAction(true);
                        }
                    }
                }
                else
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "OnStart", "User are not login", LogManager.LogType.LOBBY);
                    // A reconnection failure takes precedence over a user disconnect, and NONE and
                    // NOANYACTIVITY both count as no failure. Either case hides loaders and the
                    // MTT and leaderboard views, shows a network alert tagged "retryfailed" and
                    // hides the open-tables area.
                    if (GlobalApp.Current.ReconnectionFailed != ReconnectionFailure.NONE && GlobalApp.Current.ReconnectionFailed != ReconnectionFailure.NOANYACTIVITY)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnStart", "Reconnection attempt failed. Please login again.", LogManager.LogType.LOBBY);
                        HideMainLoader();
                        HideMTTAndLeaderBoard();
                        ShowNetworkAlertBox("Connection", "Reconnection attempt failed. Please login again.", "retryfailed");
                        LLOpenTableWrapper.Visibility = ViewStates.Gone;
                    }
                    else if (GlobalApp.Current.userDisconnect != UserDisconnect.NONE && GlobalApp.Current.userDisconnect != UserDisconnect.NOANYACTIVITY)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, "OnStart", "User are disconnect as login from other device.", LogManager.LogType.LOBBY);
                        HideMainLoader();
                        HideMTTAndLeaderBoard();
                        // The device text falls back to "some other device" when userNewDevice is
                        // empty or "unknown". A value such as "Phone A" gives "Since, you have
                        // logged in on Phone A, you are being disconnected from this device".
                        ShowNetworkAlertBox("Connection", "Since, you have logged in on " + (string.IsNullOrEmpty(GlobalApp.Current.userNewDevice) ? "some other device" : (GlobalApp.Current.userNewDevice != "unknown") ? GlobalApp.Current.userNewDevice : "some other device") + ", you are being disconnected from this device", "retryfailed");
                        LLOpenTableWrapper.Visibility = ViewStates.Gone;
                    }
                }

                // Checked on every start, independent of the session branch above.
                if (GlobalApp.Current.ConnectingToSFSServer)
                {
                    LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, "OnStart", "Showing reconnecting panel", LogManager.LogType.LOBBY);
                    ShowAlertBox("CONNECTION", "Reconnecting", "msg");
                }

                // Runs only on a return to the lobby, not on the first start after login. Leaving
                // any panel other than the lobby manager cancels a pending list request before
                // that panel is shown again.
                if (GlobalApp.Current.IsFreshLogin == false && GlobalApp.Current.IsLogged == true)
                {
                    GlobalApp.Current.SetScreenName("lobby");
                    if (currentPanelState != NavigationPanelState.LOBBYMANAGER)
                    {
                        CancelListRequest();
                    }
                    if (currentPanelState == NavigationPanelState.LOBBYMANAGER)
                    {
                        if (!string.IsNullOrEmpty(GlobalApp.Current.gameType))
                        {
                            // A tourney type with no cached tourney list sets toggleTourney to 1
                            // and refetches with the tourney flag.
                            if (GlobalApp.Current.gameType == "tourney" && (_TourneyRoomsList == null || _TourneyRoomsList.Count == 0))
                            {
                                toggleTourney = 1;
                                FillListWithRoomListData(true);
                            }
                            else
                            {
                                if (_RoomsList == null || _RoomsList.Count == 0)
                                {
                                    // ChipType is compared case-insensitively: "cash" gives
                                    // toggleCash 1 and toggleFreeRoll 0, "dummy" gives 0 and 1,
                                    // and any other value gives 0 and 0.
                                    toggleCash = (GlobalApp.Current.ChipType.ToUpper() == "CASH") ? 1 : 0;
                                    toggleFreeRoll = (GlobalApp.Current.ChipType.ToUpper() == "DUMMY") ? 1 : 0;
                                    FillListWithRoomListData();
                                }
                                else
                                {
                                    RenderLobbyList();
                                }
                            }
                        }
                        else
                        {
                            // With no game type set, the current list is rendered without
                            // refetching.
                            RenderLobbyList();
                        }
                    }
                    else if (currentPanelState == NavigationPanelState.CONTACT_US)
                    {
                        contact_us_Click(null, null);
                    }
                    else if (currentPanelState == NavigationPanelState.SETTINGS)
                    {
                        ShowSettingsPanel();
                    }
                    else if (currentPanelState == NavigationPanelState.PROMOTIONS)
                    {
                        ShowPromotions();
                    }

                    if (GlobalApp.Current != null)
                        Utility.GetServerTime(true);
                }

                // Cleared on every start, so only the first OnStart after a fresh login skips the
                // panel restore above.
                GlobalApp.Current.IsFreshLogin = false;

                // The wallet popup needs a logged-in user, the pending flag and a positive
                // remaining limit. The flag is cleared before showing so the popup appears once.
                if (GlobalApp.Current.IsLogged && GlobalApp.Current.isPokerWalletPopupPending && UserPrefrences.remainingPokerWalletLimit  > 0)
                {
                    GlobalApp.Current.isPokerWalletPopupPending = false;
                    ShowPokerWalletInfoPopup();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "onStart()");
            }
        }

        /// <summary>
        /// Replays stored deeplink data. The JSON is read as string-to-string pairs, and any
        /// missing key becomes an empty string before the values go to PerformPushDeeplinking. JSON
        /// that does not map to string pairs throws, and the exception is logged.
        /// </summary>
        public void WebEngageConditions()
        {
            try
            {
                if (!string.IsNullOrEmpty(GlobalApp.Current.deeplinkingData))
                {
                    Dictionary<string, string> deeplinkingData = JsonConvert.DeserializeObject<Dictionary<string, string>>(GlobalApp.Current.deeplinkingData);

                    if (deeplinkingData != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.Deeplinking, "WebEngageConditions", "Restore deeplink data and perform action", LogManager.LogType.LOBBY);

                        var bonuscode = deeplinkingData.ContainsKey("bonuscode") ? deeplinkingData["bonuscode"] : string.Empty;
                        var amount = deeplinkingData.ContainsKey("amount") ? deeplinkingData["amount"] : string.Empty;
                        var configId = deeplinkingData.ContainsKey("configId") ? deeplinkingData["configId"] : string.Empty;
                        var url = deeplinkingData.ContainsKey("url") ? deeplinkingData["url"] : string.Empty;
                        var contestId = deeplinkingData.ContainsKey("contestId") ? deeplinkingData["contestId"] : string.Empty;
                        var actionType = deeplinkingData.ContainsKey("actionType") ? deeplinkingData["actionType"] : string.Empty;
                        var roomName = deeplinkingData.ContainsKey("roomName") ? deeplinkingData["roomName"] : string.Empty;
                        var moveToScreen = deeplinkingData.ContainsKey("moveToScreen") ? deeplinkingData["moveToScreen"] : string.Empty;
                        var leaderboardtag = deeplinkingData.ContainsKey("leaderboardtag") ? deeplinkingData["leaderboardtag"] : string.Empty;
                        var leaderboardid = deeplinkingData.ContainsKey("leaderboardid") ? deeplinkingData["leaderboardid"] : string.Empty;

                        // Arguments follow the callee's parameter order, which differs from the
                        // order they are read above: roomName is passed before actionType and url.
                        ClsCallToAction.PerformPushDeeplinking(bonuscode, amount, configId, roomName, actionType, url, contestId, moveToScreen, leaderboardtag, leaderboardid);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.Deeplinking, ex, "WebEngageConditions()");
            }
        }

        /// <summary>
        /// Stops and disposes the bad-beat jackpot timer and nulls the field, so calling this again
        /// is a no-op.
        /// </summary>
        public void DisposeServerTime()
        {
            if (badBeatJackPotTimer != null)
            {
                badBeatJackPotTimer.Stop();
                badBeatJackPotTimer.Dispose();
                badBeatJackPotTimer = null;
            }
        }

        /// <summary>
        /// Resets the selected lobby tabs from the current game type, ring variant and chip type.
        /// The first matching branch picks at most one inner tab, then the chip type picks the
        /// outer tab. For example, gameType "tourney" with ChipType "CASH" resets txtTourneyOuter,
        /// tvTourney and then txtCashOuter. The string comparisons with "tourney" and "SNG" are
        /// case-sensitive.
        /// </summary>
        private void ResetTab()
        {
            if (GlobalApp.Current.gameType == "tourney")
            {
                ResetOuterPanel("txtTourneyOuter");
                ResetInnerPanel("tvTourney");
            }
            else if (GlobalApp.Current.gameType == "SNG")
            {
                ResetOuterPanel("txtSNGOuter");
            }
            else if (GlobalApp.Current.RingVariant == GlobalApp.Current.RING_OMAHA)
            {
                // Omaha with ChipType "dummy" resets tvFreeRollGame2 and then txtFreeRollOuter.
                if (GlobalApp.Current.ChipType.ToUpper() == "CASH")
                {
                    ResetInnerPanel("tvCashGame2");
                }
                else
                {
                    ResetInnerPanel("tvFreeRollGame2");
                }
            }
            else if (GlobalApp.Current.RingVariant == GlobalApp.Current.RING_HOLDEM)
            {
                if (GlobalApp.Current.ChipType.ToUpper() == "CASH")
                {
                    ResetInnerPanel("tvCashGameHoldem");
                }
                else
                {
                    ResetInnerPanel("tvFreeRollGameHoldem");
                }
            }
            else if (GlobalApp.Current.RingVariant == GlobalApp.Current.RING_OMAHA_5)
            {
                // The five-card variant has only a cash tab, so a non-cash chip type resets no
                // inner tab here.
                if (GlobalApp.Current.ChipType.ToUpper() == "CASH")
                {
                    ResetInnerPanel("tvCash5CardPLO");
                }
            }
            else if (string.IsNullOrEmpty(GlobalApp.Current.RingVariant))
            {
                // With no ring variant, a CP game type picks the CP tab, and any other type falls
                // back to the Hold'em cash tab or tvFreeRollGame1.
                if (GlobalApp.Current.ChipType.ToUpper() == "CASH")
                {
                    if (GlobalApp.Current.gameType == GlobalApp.Current.RING_CP)
                    {
                        ResetInnerPanel("tvCashlCP");
                    }
                    else
                    {
                        ResetInnerPanel("tvCashGameHoldem");
                    }
                }
                else
                {
                    if (GlobalApp.Current.gameType == GlobalApp.Current.RING_CP)
                    {
                        ResetInnerPanel("tvFreeRollCP");
                    }
                    else
                    {
                        ResetInnerPanel("tvFreeRollGame1");
                    }
                }
            }
            else
            {
                ResetInnerPanel("tvFreeRollGame1");
            }

            // A chip type that is neither CASH nor DUMMY resets no outer chip tab.
            if (GlobalApp.Current.ChipType.ToUpper() == "CASH")
            {
                ResetOuterPanel("txtCashOuter");
            }
            else if (GlobalApp.Current.ChipType.ToUpper() == "DUMMY")
            {
                ResetOuterPanel("txtFreeRollOuter");
            }
        }


        public override void OnWindowFocusChanged(bool hasFocus)
        {
            // Immersive mode is reapplied on every focus change, whether focus is gained or lost.
            base.OnWindowFocusChanged(hasFocus);
            ImmersiveMode();
        }

        /// <summary>
        /// Exits the app. It finishes the game activity, detaches SFS listeners, clears global
        /// data, stops the jackpot timer and drops the stored activity references. It then requests
        /// garbage collection, starts SplashActivity with an "Exit" extra and finishes itself.
        /// Exceptions are logged, so a failure partway stops the remaining steps.
        /// </summary>
        private void PositiveButton_Click(object sender, EventArgs e)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "PositiveButton_Click", "Attemping to close the app.", LogManager.LogType.LOBBY);
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.Finish();
                }
                // Each level of the chain is checked, so listener removal is skipped when no
                // client or connection object exists.
                if (GlobalApp.Current != null && GlobalApp.Current.sfsclient != null && GlobalApp.Current.sfsclient.smartfox != null)
                {
                    GlobalApp.Current.sfsclient.RemoveSFSListeners();
                }
                Utility.ClearGlobalData();
                GlobalApp.Current.SetScreenName("lobbylogout");
                DisposeServerTime();
                GameApplication.Current.MainActivity = null;
                GameApplication.Current.GameActivity = null;
                GameApplication.Current.CashierActivity = null;
                // Collection is requested on both the managed heap and the Java runtime; the Java
                // call is only a request.
                GC.Collect(GC.MaxGeneration);
                Java.Lang.Runtime.GetRuntime().Gc();
                Intent newIntent = new Intent();
                newIntent.SetClass(this, typeof(SplashActivity));
                // The extra is the string "true", not a boolean, so the splash side must read it
                // as a string.
                newIntent.PutExtra("Exit", "true");
                StartActivity(newIntent);
                Finish();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.APP_CLOSING_ALERT, ex,
                    "PositiveButton_Click()");
            }
        }

        /// <summary>
        /// Dismisses the closing dialog and leaves the app running; with no dialog this does
        /// nothing.
        /// </summary>
        private void NegativeButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (appClosingdialog != null)
                    appClosingdialog.Dismiss();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.APP_CLOSING_ALERT, ex,
                    "NegativeButton_Click()");
            }
        }
    }
}
