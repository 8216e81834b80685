/*
 * Runs the lobby side of login, the tournament, sit-and-go and trophy tabs, joins into tournament
 * lobbies and game rooms, and the loading overlays around them. The login callback resets the
 * lobby UI and may open a landing game; it then hands off to PostLoginAction, which loads joined
 * lists and sends tracking data based on flags fetched after login. The tab handlers write the
 * chosen chip type and game type into GlobalApp.Current before refilling the room list, and
 * CancelListRequest cancels the outstanding request tokens first. Tournament lobby joins check
 * GlobalApp's open lists against join limits. They then either send a join through
 * TourneyLobbyController or reopen the lobby through TourneyRoomViewController, whose popup
 * callbacks are wired to this activity's holders. Most view changes are posted with RunOnUiThread,
 * so these methods can be called from network callbacks.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Tourney;
using MonoPoker.Utilities;
using MTTrophy;
using mtt;
using Newtonsoft.Json;
using Org.Json;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using static Android.Content.PM.PackageManager;
using static Com.Tomergoldst.Tooltips.ToolTipsManager;
using MonoPoker.Priridor.common;
using static MonoPoker.Priridor.common.UserPrefrences;
using MonoPoker.Priridor.models;
using static MonoPoker.Tourney.TourneyRoomViewController;
using static Org.Json.JSONObject;
using Action = Android.Views.Accessibility.Action;

namespace MonoPoker
{
    #region Lobby Activity
    public partial class MainActivity : AppCompatActivity, View.IOnClickListener
    {
        #region Variables  

        public void LoginSuccessfullCallBack(bool isLoggedIn, string responseMessage, bool isReconnection, bool isLobby)
        {
            // Server time is requested before any UI work, and only when the global app object
            // exists, because GlobalApp.Current is dereferenced further down.
            if (GlobalApp.Current != null)
                Utility.GetServerTime();
            RunOnUiThread(() =>
            {
                try
                {
                    // Every login result, successful or not, first clears pending list requests,
                    // loaders and the top popup, so the failure path still leaves no overlay on
                    // screen.
                    ImmersiveMode();
                    CancelListRequest();
                    HideLoaders();
                    if (PopUpHolderTop != null)
                    {
                        PopUpHolderTop.RemoveAllViews();
                        PopUpHolderTop.Visibility = ViewStates.Gone;
                    }
                    if (isLoggedIn)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "LoginSuccessfullCallBack", "Login success userName:" + GlobalApp.Current.Username, "LOBBY");
                        if (MainPopUpHolder != null)
                        {
                            MainPopUpHolder.RemoveAllViews();
                            MainPopUpHolder.Visibility = ViewStates.Gone;
                        }
                        GlobalApp.Current.RegisterGoogleAnalyticsEvent("UX", "User-Name " + GlobalApp.Current.Username, string.Empty);
                        BindOpenTables();
                        // A pending landing room launches GameActivity directly. The field is
                        // cleared before StartActivity, so a later login or reconnection does not
                        // open the same room again.
                        if (!string.IsNullOrEmpty(GlobalApp.Current.LandToDefaultGameFromLobby))
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "LoginSuccessfullCallBack", "Showing first available game" + GlobalApp.Current.LandToDefaultGameFromLobby, "LOBBY");
                            // This is already on the UI thread, so Activity.RunOnUiThread runs the
                            // block at once rather than queuing it.
                            RunOnUiThread(() =>
                            {
                                Intent intent = new Intent(this, typeof(GameActivity));
                                Bundle bundle = new Bundle();
                                bundle.PutString("LANDING_GAME_ROOM", GlobalApp.Current.LandToDefaultGameFromLobby);
                                GlobalApp.Current.LandToDefaultGameFromLobby = string.Empty;
                                intent.PutExtra("GAME_BUNDLE", bundle);
                                StartActivity(intent);
                            });
                        }
                        // The default game type is restored only when both flags are set, that is,
                        // a reconnection that returns to the lobby.
                        if (isLobby & isReconnection)
                        {
                            SetDefaultGameType();
                        }
                        // PostLoginAction receives isLobby so that the lobby-only popups and
                        // screen name are skipped when login happens elsewhere.
                        PostLoginAction(isLobby);
                    }
                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "LoginSuccessfullCallBack");
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "LoginSuccessfullCallBack");
                }
            });
        }

        /// <summary>
        /// Only turns IsConfigView on, when the cash filter's lvs flag is set. A false or missing
        /// filter leaves the stored preference as it was.
        /// </summary>
        private void SetFilterView()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (GlobalApp.Current.lobbyfilter != null && GlobalApp.Current.lobbyfilter.cashFilter != null && GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                    {
                        UserPrefrences.IsConfigView = true;
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "SetFilterView");
                }
            });
        }

        /// <summary>
        /// The joined list, filter view and reconnection report are requested on the calling
        /// thread, before the UI block is posted.
        /// </summary>
        private void PostLoginAction(bool isLobby)
        {
            GetUserJoinedList();
            SetFilterView();
            LobbyController.Current.SendReconnectionReport(this);
            RunOnUiThread(() =>
            {
                try
                {

                    if (isLobby)
                    {
                        // The registration greeting is shown once, because the flag is cleared
                        // right after. The wallet popup is queued as pending only while the
                        // remaining wallet limit is above zero.
                        if (GlobalApp.Current.isRegisterNow)
                        {
                            ShowAlertBox("Congrats!", "Registration Successful! A verification link has been sent to your registered e-mail ID. Welcome to talrodor. Happy playing!", "ok");
                            GlobalApp.Current.isRegisterNow = false;
                            if (UserPrefrences.remainingPokerWalletLimit > 0)
                            {
                                GlobalApp.Current.isPokerWalletPopupPending = true;
                            }
                        }

                        GlobalApp.Current.SetScreenName("lobby");
                        Handler handler = new Handler();
                        // WebEngageConditions runs 2000 ms after lobby entry, on the Handler
                        // created here on the UI thread.
                        handler.PostDelayed(this.WebEngageConditions, 2000);

                        if (!string.IsNullOrEmpty(GlobalApp.Current.AdminMsg))
                        {
                            UserAdminMessage(GlobalApp.Current.AdminMsg, GlobalApp.Current.act_nam, GlobalApp.Current.act_val);
                        }
                        if (GlobalApp.Current.crateEnable)
                        {
                            highlightAdvantage();
                        }
                    }

                    // The tracking flags come from GetAppTrackingAPI. The continuation reads them
                    // only after that call returns, and it runs later on a pool thread, outside
                    // the surrounding try.
                    Task.Run(async () =>
                    {
                        LobbyController.Current.GetAppTrackingAPI();
                    }).ContinueWith((task) =>
                    {
                        if (GlobalApp.Current.IsLogged)
                        {
                            if (GlobalApp.Current.appTrackingAPI.lang)
                            {
                                // Each Wait is bounded: after 3 s (language) or 3.5 s (app names)
                                // the continuation moves on, and any send still running carries on
                                // in the background. The language is sent before the app names.
                                Task.Run(() => { Send_PhoneLanguage(); }).Wait(TimeSpan.FromSeconds(3));
                            }
                            if (GlobalApp.Current.appTrackingAPI.apps)
                            {
                                Task.Run(() => { SendAppNames(); }).Wait(TimeSpan.FromSeconds(3.5));
                            }
                        }
                    });
                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "PostLoginAction");
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "PostLoginAction");
                }
            });
        }
        /// <summary>
        /// Any request code other than 10000 with an Ok result marks the guide as shown. Apply
        /// writes the preference asynchronously. This includes 11001100, which also runs the block
        /// below.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode != 10000)
            {
                if (resultCode == Result.Ok)
                {
                    ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
                    editor.PutBoolean("IsGuideShown", true);
                    editor.Apply();
                }
            }

            if (requestCode == 11001100 && resultCode == Result.Ok)
            {
                try
                {

                    // Dropping the stored camera activity reference lets it be collected once it
                    // has returned Ok.
                    if (GameApplication.Current.Trophycameraactivity != null)
                        GameApplication.Current.Trophycameraactivity = null;
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine("On Destroy Exception:" + ex.StackTrace);

                }
            }
        }
        /// <summary>
        /// An open GameActivity is finished before the login screen is shown, so no game screen
        /// stays on the stack after logout. Only Java exceptions are caught here.
        /// </summary>
        public void LogOutResponse(bool isLoggedOut, string responseMessage)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "LogOutResponse", "Successfull logout", "LOBBY");
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.FinishGameActivity();
                }
                GoToLogin();
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, ex, "LogOutResponse");
            }
        }

        /// <summary>
        /// RemoveFragment cancels this source and null-checks it first, so it may be unset when the
        /// panel closes.
        /// </summary>
        internal CancellationTokenSource TrophyListTokenSource { get; set; }
        private void ShowTrouphyPanel()
        {

            RunOnUiThread(() =>
            {
                try
                {
                    // The panel is built only while no trophy fragment exists, so repeated taps do
                    // not stack fragments. RemoveFragment clears the field so it can be built
                    // again.
                    if (trophyListFragment == null)
                    {
                        var transaction = SupportFragmentManager.BeginTransaction();

                        // The right holder is emptied but forced visible, and made non-focusable
                        // while the trophy list shows.
                        SetPopUpHolderRight(null, true);
                        PopUpHolderRight.Focusable = false;
                        currentPanelState = NavigationPanelState.MY_TROUPHIES;

                        trophyListFragment = new TrophyList();
                        transaction.Replace(Resource.Id.fragment_tourney_inner, trophyListFragment);

                        // Adding to the back stack lets the back button pop the trophy list.
                        transaction.AddToBackStack(null);
                        transaction.Commit();
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MY_TROPPHYIES, ex, "ShowTrouphyPanel()");
                }
            });
        }
        private void RemoveFragment()
        {
            TrophyListTokenSource?.Cancel();
            try
            {
                // After the activity state has been saved, a fragment transaction commit throws
                // IllegalStateException, so removal is skipped then. The reference is still
                // cleared below.
                if (!isSavedInstanceCalled)
                {
                    var transaction = SupportFragmentManager.BeginTransaction();
                    if (transaction != null)
                    {
                        if (trophyListFragment != null)
                        {
                            transaction.Remove(trophyListFragment);
                        }
                    }
                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RemoveFragment()");
            }
            try
            {
                if (trophyListFragment != null)
                {
                    // The fragment is disposed and the VIP conversion request is cancelled in a
                    // separate try, so a failed transaction does not keep them alive.
                    trophyListFragment.Dispose();
                    trophyListFragment = null;
                }
                cancellationTokenVIPtoRealConv?.Cancel();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RemoveFragment()");
            }
            finally
            {
                // The finally block guarantees the field is null even if Dispose throws, so
                // ShowTrouphyPanel can rebuild the panel.
                trophyListFragment = null;
            }
        }
        /// <summary>
        /// The holder keeps at most one child. A null view empties it and hides it (Invisible keeps
        /// its layout space), unless visible is true. For example, ShowTrouphyPanel passes (null,
        /// true), which gives an empty but visible holder.
        /// </summary>
        private void SetPopUpHolderRight(View view, bool visible = false)
        {
            try
            {
                if (PopUpHolderRight != null)
                {
                    PopUpHolderRight.RemoveAllViews();
                    if (view != null)
                    {
                        PopUpHolderRight.AddView(view);
                        PopUpHolderRight.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        PopUpHolderRight.Visibility = ViewStates.Invisible;
                    }
                    if (visible)
                    {
                        PopUpHolderRight.Visibility = ViewStates.Visible;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("On SetPopUpHolderRight Exception:" + e.StackTrace);

            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Acts as a toggle on toggleTourney. When it is 0 the tourney tab opens and
        /// SetTourneyTabSubSection sets it to 1; otherwise the panels are reset, the inner tourney
        /// list is hidden and it goes back to 0.
        /// </summary>
        public void btnTourney_Click(object sender, EventArgs e)
        {
            {
                if (GlobalApp.Current.IsLogged)
                {
                    fbView.Visibility = ViewStates.Gone;
                    if (toggleTourney == 0)
                    {
                        GlobalApp.Current.RingVariant = string.Empty;
                        // A real tap (sender not null) passes true, which takes the path that
                        // first fetches the featured tourney label. A programmatic call with null
                        // sender sets the tab directly.
                        SetTourneyTab("tvTourney", string.Empty, sender != null ? true : false);
                    }
                    else
                    {
                        ResetOuterPanel(string.Empty);

                        RunOnUiThread(() => llTourneyInner.Visibility = ViewStates.Gone);
                        toggleTourney = 0;
                    }
                }
            }
        }
        /// <summary>
        /// With noApiCall false the sub-section is set straight away. With true, the featured label
        /// is fetched first and the sub-section is set in the callback. Both paths touch views only
        /// on the UI thread.
        /// </summary>
        private void SetTourneyTab(string innerPanel, string mttType, bool noApiCall)
        {
            if (!noApiCall)
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        SetTourneyTabSubSection(innerPanel, mttType);
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "SetTourneyTab");
                    }
                });
                return;
            }
            // A new source is created for each fetch. CancelListRequest cancels and disposes it,
            // which drops the callback when the user switches away.
            featuredTabSource = new CancellationTokenSource();
            LobbyController.Current.GetFeaturedTourneyDetails(featuredTabSource.Token, new Action<string>((obj) =>
            {

                RunOnUiThread(() =>
                {
                    try
                    {
                        // A non-empty label shows the featured tab in title case under the current
                        // culture, for example "sunday special" becomes "Sunday Special".
                        if (!string.IsNullOrEmpty(obj))
                        {
                            tvTourneyFeatured.Visibility = ViewStates.Visible;
                            System.Globalization.TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
                            tvTourneyFeatured.Text = textInfo.ToTitleCase(obj);
                        }
                        else
                        {
                            tvTourneyFeatured.Visibility = ViewStates.Gone;
                            // If "featured" was requested but the server returned no featured
                            // label, the request falls back to the plain tourney list with no mtt
                            // type, because the featured tab is now hidden.
                            if (!string.IsNullOrEmpty(mttType) && mttType == "featured")
                            {
                                innerPanel = "tvTourney";
                                mttType = string.Empty;
                            }
                        }
                        SetTourneyTabSubSection(innerPanel, mttType);
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "SetTourneyTab()");
                    }
                });
            }));
        }
        /// <summary>
        /// Must run on the UI thread, because it changes views directly. Pending requests are
        /// cancelled and panels are reset before the new global chip type, game type and mtt type
        /// are written, so the list fill at the end reads the new values.
        /// </summary>
        private void SetTourneyTabSubSection(string innerPanel, string mttType)
        {
            trophyListFragment?.CloseKnowMorePopUp();
            currentPanelState = NavigationPanelState.NO_SELECTION;
            CancelListRequest();
            ResetAllInnerPanel();
            llTourneyInner.Visibility = ViewStates.Visible;
            GlobalApp.Current.ChipType = MonoPoker.Priridor.common.ChipType.tourney.ToString();
            GlobalApp.Current.gameType = GameType.tourney.ToString();
            GlobalApp.Current.mttType = mttType;
            ResetOuterPanel("txtTourneyOuter");
            ResetInnerPanel(innerPanel);
            toggleTourney = 1;
            // Only the featured tab is marked selected when it is the target. Any other inner
            // panel clears that selection.
            if (innerPanel == "tvTourneyFeatured")
            {
                tvTourneyFeatured.Selected = true;
            }
            else
            {
                tvTourneyFeatured.Selected = false;
            }
            // The trophy panel has its own fragment list, so the room list is refilled only for
            // the other inner panels.
            if (innerPanel != "txt_my_trophy_inner")
            {
                FillListWithRoomListData(true, false);
            }
        }
        /// <summary>
        /// StartNew runs the switch on a pool thread, and Wait blocks the caller until it finishes.
        /// The SNG tab always uses the REAL chip type and clears the ring variant.
        /// </summary>
        public void btnSNG_Click(object sender, EventArgs e)
        {
            {
                fbView.Visibility = ViewStates.Gone;
                if (GlobalApp.Current.IsLogged)
                {
                    Task.Factory.StartNew(() =>
                    {
                        CancelListRequest();
                        ResetAllInnerPanel();
                        GlobalApp.Current.ChipType = "REAL";
                        GlobalApp.Current.gameType = GameType.SNG.ToString();
                        GlobalApp.Current.RingVariant = string.Empty;
                        ResetOuterPanel("txtSNGOuter");
                        SetFilterView();
                        FillListWithRoomListData(false, false);
                    }).Wait();
                }
            }
        }
        public void btnMyTrouphy_Click(object sender, EventArgs e)
        {
            // The trophy button is disabled for 500 ms to absorb repeated taps while the panel is
            // built.
            txt_my_trophy_Inner.Enabled = false;
            Handler handler = new Handler();
            handler.PostDelayed(() =>
            {
                txt_my_trophy_Inner.Enabled = true;
            }, 500);

            try
            {
                // The inner panel "txt_my_trophy_inner" tells SetTourneyTabSubSection to skip
                // refilling the room list. A null sender turns on the featured-label fetch.
                SetTourneyTab("txt_my_trophy_inner", string.Empty, sender == null);
                GlobalApp.Current.IsGameView = false;
                ImmersiveMode();

                ShowTrouphyPanel();
                fbView.Visibility = ViewStates.Gone;
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MY_TROPPHYIES, ex, "btnMyTrouphy_Click");

            }
        }
        #endregion

        #region LobbyRoomList part

        /// <summary>
        /// The contest popup is closed on the caller's thread. The token work runs on the UI thread
        /// so it does not interleave with UI code that reads these fields.
        /// </summary>
        public void CancelListRequest()
        {
            CloseContestPopup();
            RunOnUiThread(() =>
            {
                // Only sources not yet cancelled are cancelled and dropped. The room-list and
                // featured sources are also disposed, while tokenSource and leaderboardSource are
                // only set to null. A source that is already cancelled stays referenced.
                if (roomListTokenSource != null && !roomListTokenSource.IsCancellationRequested)
                {
                    roomListTokenSource.Cancel();
                    roomListTokenSource.Dispose();
                    roomListTokenSource = null;
                }
                if (tokenSource != null && !tokenSource.IsCancellationRequested)
                {
                    tokenSource.Cancel();
                    tokenSource = null;
                }
                if (leaderboardSource != null && !leaderboardSource.IsCancellationRequested)
                {
                    leaderboardSource.Cancel();
                    leaderboardSource = null;
                }
                if (featuredTabSource != null && !featuredTabSource.IsCancellationRequested)
                {
                    featuredTabSource.Cancel();
                    featuredTabSource.Dispose();
                    featuredTabSource = null;
                }
                // After the tokens, the cached tourney lobby data held by the communication layer
                // is cleared, along with the keyboard and the tourney and leaderboard views.
                SFSComm.Instance.ClearOutMttLobby();
                HideKeyboardAll();
                HideMTTAndLeaderBoard();
            });
        }

        /// <summary>
        /// The tourney adapter is refreshed only when both the game type and the chip type are
        /// tourney. SNG checks the game type alone, and any other type refreshes nothing.
        /// </summary>
        public void RefreshJoinedTourneyRoomList()
        {
            if (GlobalApp.Current.gameType == GameType.tourney.ToString() && GlobalApp.Current.ChipType == ChipType.tourney.ToString())
            {
                RunOnUiThread(() =>
                {
                    tourneyRoomAdapter.SetValues(_TourneyRoomsList);
                    tourneyRoomAdapter.NotifyDataSetChanged();
                });
            }
            else if (GlobalApp.Current.gameType == GameType.SNG.ToString())
            {
                RunOnUiThread(() =>
                {
                    configAdapter.SetValues(_RoomsList);
                    configAdapter.NotifyDataSetChanged();
                });
            }
        }

        private void OnTourneyRoomListView_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                if (_TourneyRoomsList != null)
                {
                    CloseContestPopup();
                    // The row position indexes _TourneyRoomsList directly, so the list must match
                    // what the adapter shows. Config ids of 0 or less, or a missing own-player
                    // connection state, are ignored.
                    int configId = _TourneyRoomsList[e.Position].Id;
                    if (configId > 0 && !Utilities.Connection.ConnectionState.IsMySelfNull)
                    {
                        JoinMTTLobby(configId);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnTourneyRoomListView_Click");
            }
        }
        /// <summary>
        /// Returns before showing the loader when logged out. Otherwise the loader, which also
        /// hides any open tourney lobby, stays up until a reply or the limit alert hides it.
        /// </summary>
        public void JoinMTTLobby(int configId)
        {
            if (!GlobalApp.Current.IsLogged)
            {
                return;
            }
            ShowRoomJoinLoader();
            // A config not yet open is joined through TourneyLobbyController. A config already in
            // OpenTourneyGames is reopened locally from its stored room name, with no new join
            // request.
            if (!GlobalApp.Current.OpenTourneyGames.Exists(a => a.configId == configId))
            {
                // The comparison is at most the limit. With a limit of 3 and three lobbies open,
                // the join is still sent; the alert appears only from four open lobbies upward.
                if (GlobalApp.Current.OpenTourneyGames.Count <= GlobalApp.Current.TourneyRoomJoinLimit)
                {
                    TourneyLobbyController.Current.JoinTourneyRoom(configId);
                }
                else
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "JoinMTTLobby", "Show max room join limit", "LOBBY");

                    HideLoaders();
                    ShowAlertBox(string.Empty, MsgConstant.maxRoomJoinMsg, "ok");
                }
            }
            else
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "JoinMTTLobby", "Opening aleady join mtt lobby roomName:" + GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == configId).Model.RoomName, "LOBBY");

                var name = GameApplication.Current.MainActivity.GetTourneyNameFromConfig(GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == configId).configId);
                InitiateNewTourney(GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == configId).Model.RoomName, configId, name);
            }
        }
        /// <summary>
        /// The controller is a shared instance, so each call rewires its alert, popup, registration
        /// and close callbacks to this activity before Initialize. The lobby popups then land in
        /// this activity's holders.
        /// </summary>
        public void InitiateNewTourney(string roomName, int configId, string roomNameRemarks)
        {

            RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "InitiateNewTourney", "Displaying mtt lobby", roomName);
                    HideLoaders();
                    TourneyRoomViewController.Instance.errorDialog = new TourneyRoomViewController.ShowAlertBox(this.ShowAlertBox);
                    TourneyRoomViewController.Instance.lobbyPopupContainer = new TourneyRoomViewController.ShowLobbyPopupContainer(this.ShowMTTPopup);
                    TourneyRoomViewController.Instance.subPopUpContainer = new TourneyRoomViewController.ShowSubPopUpContainer(this.ShowRegistrationPopup);
                    TourneyRoomViewController.Instance.hideRegistrationPopup = new TourneyRoomViewController.HideRegistrationPopup(this.HideRegistrationPopup);
                    TourneyRoomViewController.Instance.onClose = new TourneyRoomViewController.OnClose(this.OnMTTClose);
                    TourneyRoomViewController.Instance.Initialize(this, roomName, configId, roomNameRemarks);

                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "InitiateNewTourney");
                }
            });
        }
        /// <summary>
        /// The registration popup replaces whatever the sub holder contained; HideRegistrationPopup
        /// empties it and collapses it.
        /// </summary>
        public void ShowRegistrationPopup(View vwPopUp)
        {
            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.AddView(vwPopUp);
                SubPopUpHolder.Visibility = ViewStates.Visible;
            }
        }
        protected void HideRegistrationPopup()
        {
            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }
        protected void OnMTTClose()
        {
            try
            {
                HideMTTAndLeaderBoard();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnMTTClose");
            }
        }

        /// <summary>
        /// The main popup is cleared and the admin message popup closed, so the tourney lobby view
        /// is the only lobby popup left showing.
        /// </summary>
        public void ShowMTTPopup(View vwPopUp)
        {
            if (MainPopUpHolder != null)
            {
                MainPopUpHolder.RemoveAllViews();
                MainPopUpHolder.Visibility = ViewStates.Gone;
            }

            LobbyPopUpHolder.RemoveAllViews();
            LobbyPopUpHolder.AddView(vwPopUp);
            LobbyPopUpHolder.Visibility = ViewStates.Visible;
            CloseUserAdminMessagePopup();
        }

        /// <summary>
        /// Sends a registration for the room currently open in the controller, passing its
        /// already-registered flag and a new EntryChip, then dismisses the confirmation popup.
        /// </summary>
        protected void imgTourneyAlertButtonYes_Click(object sender, EventArgs e)
        {
            EntryChip entryChip = new EntryChip();
            TourneyLobbyController.Current.SendRegistrationRequest(TourneyRoomViewController.Instance.currentTourneyRoomName, TourneyRoomViewController.Instance.currentTourneyModel.IsAlreadyRegistered, entryChip, false);

            PopUpHolderTop.RemoveAllViews();
            PopUpHolderTop.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// An invalid tourney is dismissed by hiding the tourney lobby as well as the top
        /// confirmation popup.
        /// </summary>
        protected void imgInvalidTourneyAlertButtonOK_Click(object sender, EventArgs e)
        {
            TourneyRoomViewController.Instance.HideMTT();

            PopUpHolderTop.RemoveAllViews();
            PopUpHolderTop.Visibility = ViewStates.Gone;
        }


        /// <summary>
        /// Export exposes the method to Java under this name, so a layout can bind it as a click
        /// handler. The room name is taken from the TextView's Tag.
        /// </summary>
        [Export("txtWatchMttListGameRoom_Click")]
        public void txtWatchMttListGameRoom_Click(View txtWatchMttListGameRoom)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "txtWatchMttListGameRoom_Click", "Sending mtt game room join request.", "LOBBY");
                var roomName = Convert.ToString(((TextView)txtWatchMttListGameRoom).Tag);
                ShowRoomJoinLoader();

                // Below the room limit the room is joined and the tourney lobby is closed. At or
                // above the limit, a room already in OpenGames is still joined, with the lobby
                // left open; otherwise the limit alert shows. For example, with a limit of 4 and 4
                // open, only a room that is already open can be joined.
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                {
                    LobbyController.Current.joinRoom(roomName);
                    TourneyRoomViewController.Instance.HideMTT();
                }
                else if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    LobbyController.Current.joinRoom(roomName);
                }
                else
                {
                    HideLoaders();
                    ShowAlertBox(string.Empty, MsgConstant.maxRoomJoinMsg, "ok");
                }
            }
            catch (System.Exception ex)
            {
                // On failure the loader is hidden so the lobby stays usable.
                HideLoaders();
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "txtWatchMttListGameRoom_Click");
            }
        }

        public void ShowMaxRoomJoinExitMsg(string roomname)
        {
            // The room name becomes the alert title, and "maxroomjoin" is passed where other
            // alerts in this file pass "ok".
            ShowAlertBox(roomname, MsgConstant.MaxRoomJoinTourney, "maxroomjoin");
        }
        public void ShowTourneyStartMsg()
        {
            // Posted to the UI thread, since Toast must be shown from there and callers may be on
            // network threads.
            RunOnUiThread(() =>
            {
                Toast.MakeText(this, MsgConstant.CashierJoinTourney, ToastLength.Long).Show();
            });
        }
        #endregion

        /// <summary>
        /// Hiding the tourney lobby and leaderboard first leaves the please-wait overlay as the
        /// only thing shown over the lobby.
        /// </summary>
        internal void ShowRoomJoinLoader()
        {
            HideMTTAndLeaderBoard();
            RunOnUiThread(() =>
            {
                try
                {
                    LLPleaseWaitLobby.Visibility = ViewStates.Visible;
                    ProgressBarWait.Visibility = ViewStates.Visible;
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnUserDisconnect");
                }
            });
        }
        /// <summary>
        /// Shows the same overlay as ShowRoomJoinLoader, but leaves the tourney lobby and
        /// leaderboard as they are.
        /// </summary>
        internal void ShowLobbyLoader()
        {
            RunOnUiThread(() =>
            {
                LLPleaseWaitLobby.Visibility = ViewStates.Visible;
                ProgressBarWait.Visibility = ViewStates.Visible;
            });
        }
        /// <summary>
        /// The null checks let this run before the views are bound or after they are released.
        /// </summary>
        public void HideRoomJoinLoader()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (LLPleaseWaitLobby != null)
                    {
                        LLPleaseWaitLobby.Visibility = ViewStates.Gone;
                    }
                    if (ProgressBarWait != null)
                    {
                        ProgressBarWait.Visibility = ViewStates.Gone;
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "HideRoomJoinLoader");
                }
            });
        }
        /// <summary>
        /// The room-join loader is hidden through a posted UI call, but the right-panel and account
        /// indicators are changed on the caller's thread. Any exception is swallowed, so a missing
        /// view never stops the caller.
        /// </summary>
        public void HideLoaders()
        {
            try
            {
                CloseContestPopup();
                HideRoomJoinLoader();
                if (LLRightPleaseWaitLobby != null)
                {
                    LLRightPleaseWaitLobby.Visibility = ViewStates.Gone;
                }

                if (pcAccount != null)
                {
                    pcAccount.Visibility = ViewStates.Gone;
                }
                if (llPleaseWaitAccount != null)
                {
                    llPleaseWaitAccount.Visibility = ViewStates.Gone;
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
    #endregion
}
