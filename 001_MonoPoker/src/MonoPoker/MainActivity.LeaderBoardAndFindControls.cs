/*
 * Builds the lobby's leaderboard menu and its web-view popup, and binds the lobby navigation views
 * to their click handlers. A leaderboard tap disables the button and calls ShowNewLeaderBoard,
 * which expands or collapses the menu according to toggleLeaderBoard. Expanding fetches contests
 * through LobbyController, caches them in GlobalApp and adds one TextView per contest, tagged
 * "leagueType#leagueId". Tapping a row passes the id to OpenWebViewNew.
 * CommonLeaderBoardAndContest inflates and configures the popup WebView that ShowLeaderboardForm
 * fills and CloseWebView tears down. FindControls must run first, because every handler here reads
 * fields it assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Gms.Location;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Com.Tomergoldst.Tooltips;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Services;
using MonoPoker.Priridor.LobbyContest;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MonoPoker.Priridor.models;
using Android.Support.V4.App;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener
    {

        /// <summary>
        /// Fetches the contest list and rebuilds the leaderboard submenu from the cached list in
        /// GlobalApp.Current.multipleLeaderBoard. The success callback, the error callback and the
        /// catch block each re-enable txtLeaderBoard, which txtLeaderBoard_Click disabled before
        /// calling in.
        /// </summary>
        public void BindMultipleLeaderBoardAndContest()
        {
            try
            {
                LogManager.WriteToFile("Leaderboard click count");
                

                ImmersiveMode();

                // Stops any pending room-list request, so its result cannot land on the lobby
                // while the leaderboard panel replaces it.
                CancelListRequest();

                ShowLobbyLoader();

                LobbyController.Current.GetLobbyContest((res) =>
                {
                    HideLoaders();

                    txtLeaderBoard.Enabled = true;

                    // An empty or null response leaves the cache untouched. The menu is then built
                    // from the last good list, and the "not found" alert appears only when nothing
                    // was ever cached.
                    if (res.data != null && res.data.Count > 0)
                    {
                        GlobalApp.Current.multipleLeaderBoard.data = res.data;
                    }

                    if (GlobalApp.Current.multipleLeaderBoard.data != null && GlobalApp.Current.multipleLeaderBoard.data.Count > 0)
                    {
                        // Clearing first keeps a repeated bind from stacking duplicate rows. The
                        // list of dynamic TextViews is replaced for the same reason, so it mirrors
                        // exactly the rows now shown.
                        llLeaderBoardInner.RemoveAllViews();
                        listOfDynamicTvLeaderBoardAndContest = new List<TextView>();

                        // Each contest adds two children, its TextView and a 1dp separator. Three
                        // contests therefore give six views in llLeaderBoardInner, but only three
                        // entries in the list.
                        foreach (var item in GlobalApp.Current.multipleLeaderBoard.data)
                        {
                            TextView currentDynamicTextView = CreateDynamicTextView(item);
                            llLeaderBoardInner.AddView(currentDynamicTextView);
                            llLeaderBoardInner.AddView(CreateSeparator());
                            listOfDynamicTvLeaderBoardAndContest.Add(currentDynamicTextView);
                        }

                        // Both floating buttons serve the room lists, so they are hidden while the
                        // leaderboard panel is open.
                        fbView.Visibility = ViewStates.Gone;
                        fbFilter.Visibility = ViewStates.Gone;

                        ResetOuterPanel("txtLeaderBoard");

                        ResetAllInnerPanel();

                        llLeaderBoardInner.Visibility = ViewStates.Visible;
                        // Marks the panel as expanded, so the next ShowNewLeaderBoard call takes
                        // its collapse branch.
                        toggleLeaderBoard = 1;

                    }
                    else
                    {
                        ShowAlertBox("", "LeaderBoard not found please try after sometime!", "ok");
                    }
                }, (res, error) =>
                {
                    HideLoaders();
                    txtLeaderBoard.Enabled = true;
                    ShowAlertBox("", "LeaderBoard not found please try after sometime!", "ok");
                },true);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "BindMultipleLeaderBoardAndContest()");
                txtLeaderBoard.Enabled = true;
            }

        }
        
        /// <summary>
        /// Toggles the cash-games submenu; toggleCash is 0 when it is closed and 1 when it is open.
        /// Opening selects Hold'em cash as the current game and then loads its room list. A null
        /// sender marks a call made from code, as imghelp_Click does, and it loads the list through
        /// FillListWithRoomListData(false, true) in place of the default arguments.
        /// </summary>
        private void TxtCashOuter_Click(object sender, EventArgs e)
        {
            if (GlobalApp.Current.IsLogged)
            {
                if (toggleCash == 0)
                {
                    // The reset and state changes run on a pool thread, and the view changes are
                    // posted back with RunOnUiThread. Wait() makes this handler return only after
                    // the background step and its continuation have both finished.
                    Task.Factory.StartNew(() =>
                    {
                        CancelListRequest();
                        ResetAllInnerPanel();
                        currentPanelState = NavigationPanelState.NO_SELECTION;

                        RunOnUiThread(() =>
                        {

                            llCashinner.Visibility = ViewStates.Visible;
                            // The lvs flag in the cash filter hides the fbView button; otherwise
                            // it is shown.
                            if (GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                            {
                                fbView.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                fbView.Visibility = ViewStates.Visible;
                            }

                            toggleCash = 1;
                        });
                        // These globals decide which list the continuation loads, so they must be
                        // set before FillListWithRoomListData runs.
                        GlobalApp.Current.ChipType = "cash";
                        GlobalApp.Current.gameType = GlobalApp.Current.RING_HOLDEM;
                        GlobalApp.Current.RingVariant = GlobalApp.Current.RING_HOLDEM;

                        ResetOuterPanel("txtCashOuter");

                        ResetInnerPanel("tvCashGameHoldem");

                    }).ContinueWith(task =>
                    {
                        // Set here as well as inside the posted UI block, because that block may
                        // not have run yet when the continuation executes.
                        toggleCash = 1;
                        if (sender != null)
                        {
                            FillListWithRoomListData();
                        }
                        else
                        {
                            FillListWithRoomListData(false, true);
                        }
                    }).Wait();
                }
                else
                {
                    // Passing an empty name to ResetOuterPanel clears the outer highlight while
                    // the submenu is collapsed.
                    ResetOuterPanel(string.Empty);

                    RunOnUiThread(() =>
                    {
                        llCashinner.Visibility = ViewStates.Gone;
                    });
                    toggleCash = 0;
                }
            }
        }
     

        /// <summary>
        /// Returns a full-width, 1dp-high black line used to divide leaderboard rows.
        /// </summary>
        private View CreateSeparator()
        {
            View view = new View(this);
            int height = Resources.GetDimensionPixelSize(Resource.Dimension.dimen1dp);
            LinearLayout.LayoutParams separatorlayoutparams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, height);
            view.LayoutParameters = separatorlayoutparams;
            view.SetBackgroundColor(Color.ParseColor("#000000"));
            return view;
        }
        /// <summary>
        /// Builds one leaderboard row for a contest. The Tag is written as leagueType + "#" +
        /// leagueId, and DynamicTextView_Click depends on that format; for example, type "2" with
        /// id "145" gives "2#145".
        /// </summary>
        internal TextView CreateDynamicTextView(MonoPoker.Priridor.LobbyContest.LobbyContestData item)
        {

            TextView tvDynamic = new TextView(this);

            var height = Resources.GetDimensionPixelSize(Resource.Dimension.dimen30dp);

            LinearLayout.LayoutParams linearparams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, height);
            tvDynamic.SetPadding(this.Resources.GetDimensionPixelSize(Resource.Dimension.dimen5dp), 0, 0, 0);
            tvDynamic.Text = item.name;
            tvDynamic.Tag = item.leagueType + "#" + item.leagueId;
            tvDynamic.SetTextColor(Color.ParseColor("#FFFFFFFF"));
            tvDynamic.Gravity = GravityFlags.CenterVertical;
            tvDynamic.SetBackgroundColor(Color.ParseColor("#222222"));
            tvDynamic.SetAllCaps(true);
            tvDynamic.SetSingleLine(true);
            tvDynamic.SetTypeface(typefaceAvantiBold, TypefaceStyle.Normal);
            tvDynamic.LayoutParameters = linearparams;
            // Removing the handler before adding it guarantees at most one subscription, even if
            // this view is ever passed through the wiring twice.
            tvDynamic.Click -= DynamicTextView_Click;
            tvDynamic.Click += DynamicTextView_Click;
            tvDynamic.Ellipsize = TextUtils.TruncateAt.End;
            tvDynamic.SetTextSize(ComplexUnitType.Px, font16);
            return tvDynamic;
        }

        /// <summary>
        /// Entry point for the leaderboard toggle, and it does nothing unless the user is logged
        /// in. When the menu is collapsed it rebuilds the rows through
        /// BindMultipleLeaderBoardAndContest; when expanded it hides the panel and resets
        /// toggleLeaderBoard to 0.
        /// </summary>
        public void ShowNewLeaderBoard()
        {
            if (GlobalApp.Current.IsLogged)
            {
                if (toggleLeaderBoard == 0)
                {
                    Task.Factory.StartNew(() =>
                    {
                        // The pool task only posts back to the UI thread, so the clear, the loader
                        // hide and the bind all run on the UI thread in that order.
                        RunOnUiThread(() =>
                        {
                            if (llLeaderBoardInner != null)
                                llLeaderBoardInner.RemoveAllViews();
                            HideLoaders();
                            BindMultipleLeaderBoardAndContest();
                        });
                    });
                }
                else
                {
                    // On the collapse path the button disabled in txtLeaderBoard_Click is
                    // re-enabled here.
                    txtLeaderBoard.Enabled = true;
                    ResetOuterPanel(string.Empty);

                    RunOnUiThread(() =>
                    {
                        llLeaderBoardInner.Visibility = ViewStates.Gone;
                    });
                    toggleLeaderBoard = 0;
                }
            }
        }
        /// <summary>
        /// Opens the web view for the tapped contest. With the tag "2#145", Split gives ["2",
        /// "145"] and OpenWebViewNew receives "145". A tag with no '#' falls back to the row's
        /// visible text.
        /// </summary>
        public void DynamicTextView_Click(object sender, EventArgs e)
        {
            try
            {
                CloseContestPopup();
                // Any open contest popup is closed first, so only one overlay is on screen. A row
                // with a null Tag throws here and is only logged.
                string t = ((TextView)sender).Tag.ToString();
                if (!string.IsNullOrEmpty(t) && t.Contains("#"))
                {
                    String[] leaguetype = t.Split("#");
                    OpenWebViewNew(leaguetype[1]);
                }
                else
                {
                    OpenWebViewNew(((TextView)sender).Text.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "DynamicTextView_Click");
            }
        }


        /// <summary>
        /// Loads an auto-submitting HTML form into the leaderboard WebView, so the page at url is
        /// fetched with a POST carrying the given pairs. It does nothing if
        /// CommonLeaderBoardAndContest has not yet created the WebView.
        /// </summary>
        private void ShowLeaderboardForm(string url,
                  List<KeyValuePair<string, string>> contentKeyValues)
        {
            var myHtmlData = PrepareLeaderboardPOSTForm(url, contentKeyValues);

            if (LeaderBoard_webview != null)
            {

                LeaderBoard_webview.LoadData(myHtmlData, "text/html", "UTF-8");
            }
        }

        /// <summary>
        /// Builds a form named "PostForm" with one hidden input per key/value pair, followed by a
        /// script that submits it on load. For url "U" and the pair (a, 1) it produces a form with
        /// action "U", one input a=1, and the script "var vPostForm = document.PostForm;
        /// vPostForm.submit();". The script finds the form through its name attribute on document.
        /// </summary>
        private string PrepareLeaderboardPOSTForm(string url,
              List<KeyValuePair<string, string>> contentKeyValues)
        {
            string formID = "PostForm";

            var strForm = new StringBuilder();
            strForm.Append("<form id=\"" + formID + "\" name=\"" + formID + "\" action=\"" + url + "\" method=\"POST\">");

            foreach (KeyValuePair<string, string> keyValue in contentKeyValues)
            {
                strForm.Append("<input type=\"hidden\" name=\"" + keyValue.Key + "\" value=\"" + keyValue.Value + "\">");
            }

            strForm.Append("</form>");

            var strScript = new StringBuilder();
            strScript.Append("<script language='javascript'>");
            strScript.Append("var v" + formID + " = document." + formID + ";");
            strScript.Append("v" + formID + ".submit();");
            strScript.Append("</script>");

            return strForm.ToString() + strScript.ToString();
        }

        /// <summary>
        /// Inflates lobby_popups into LobbyPopUpHolder, replacing whatever the holder showed, and
        /// stores that layout's WebView, close icon and loader in fields. It must run before
        /// ShowLeaderboardForm or CloseWebView use LeaderBoard_webview. Each call inflates new
        /// views, so the single += on the close icon does not stack handlers.
        /// </summary>
        private void CommonLeaderBoardAndContest()
        {
            View v = LayoutInflater.Inflate(Resource.Layout.lobby_popups, null);
            LinearLayout.LayoutParams _lp_LP_LOBBY_LEADERBOARD = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

            LobbyPopUpHolder.RemoveAllViews();
            LobbyPopUpHolder.AddView(v);

            LeaderBoard_webview = v.FindViewById<WebView>(Resource.Id.LeaderBoard_webview);
            imgLeaderBoardClose = v.FindViewById<ImageView>(Resource.Id.imgLeaderBoardClose);
            LLPleaseWaitLobbyLeaderBoardAndContest = v.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);

            imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;
            // The custom client receives this activity, so page events can reach back into the
            // lobby.
            LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
            LeaderBoard_webview.Settings.UseWideViewPort = true;
            // Enable JavaScript; we need it.
            LeaderBoard_webview.Settings.JavaScriptEnabled = true;
            // Caching is disabled, so each open loads fresh leaderboard content.
            LeaderBoard_webview.Settings.CacheMode = CacheModes.NoCache;
            LeaderBoard_webview.Settings.DomStorageEnabled = true;
            LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);

            v.LayoutParameters = _lp_LP_LOBBY_LEADERBOARD;
        }

        /// <summary>
        /// Tears down the leaderboard popup on the UI thread, and does nothing if LobbyPopUpHolder
        /// was never found. The holder is emptied before WebView.Destroy, because a WebView has to
        /// be detached from the view hierarchy before it is destroyed. After this,
        /// LeaderBoard_webview refers to a disposed object until CommonLeaderBoardAndContest
        /// assigns it again.
        /// </summary>
        public void CloseWebView()
        {

            RunOnUiThread(() =>
            {

                try
                {
                    if (LobbyPopUpHolder != null)
                    {
                        HideKeyboardAll();
                        LobbyPopUpHolder.Visibility = ViewStates.Gone;
                        LobbyPopUpHolder.RemoveAllViews();
                        CloseContestPopup();
                        LeaderBoard_webview.Destroy();
                        LeaderBoard_webview.Dispose();
                    }
                    
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "CloseWebView()");
                }
            });


        }


        private void ImgLeaderBoardClose_Click(object sender, EventArgs e)
        {
            CloseWebView();
        }

        /// <summary>
        /// Click handler for the Leaderboard menu item. Logged-out users are ignored. Otherwise it
        /// disables PAN-card input, hides the keyboard if that field has focus, and closes the
        /// contest popup before toggling the leaderboard.
        /// </summary>
        public void txtLeaderBoard_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GlobalApp.Current.IsLogged)
                    return;
                if (edtPanCardNumber != null)
                    edtPanCardNumber.Enabled = false;
                if (edtPanCardNumber != null && edtPanCardNumber.IsFocused)
                {
                    InputMethodManager imm = (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                    imm.HideSoftInputFromWindow(edtPanCardNumber.WindowToken, 0);
                }
                CloseContestPopup();

                // Disabling the button stops repeated taps from starting overlapping fetches. Each
                // completion path of the bind, and the collapse branch of ShowNewLeaderBoard,
                // enables it again.
                txtLeaderBoard.Enabled = false;
                ShowNewLeaderBoard();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "txtLeaderBoard_Click()");
            }

        }
        /// <summary>
        /// Switches the lobby to the Settings panel. Any pending list request is cancelled and all
        /// submenus are collapsed first, so no late list result or open panel remains behind
        /// Settings.
        /// </summary>
        private void txtSettings_Click(object sender, EventArgs e)
        {
            try
            {
                isMyLobbyVisible = false;
                CancelListRequest();
                ResetAllInnerPanel();
                ResetOuterPanel("txtSettings");
                ShowSettingsPanel();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "txtSettings_Click()");
            }
        }
        /// <summary>
        /// Resolves the lobby's views into fields and attaches their handlers; it must run before
        /// any handler in this class. Every handler is removed before it is added, so calling this
        /// again leaves each event with exactly one subscription. Everything sits in one try block,
        /// so if a lookup returns null and a later access throws, the remaining views stay unbound
        /// and the exception is only logged.
        /// </summary>
        public void FindControls()
        {
            try
            {
                NavigationScrollView = FindViewById<ScrollView>(Resource.Id.svNavigation);
                txtFreeRollOuter = FindViewById<TextView>(Resource.Id.txtFreeRollOuter);
                llFreeRollinner = FindViewById<LinearLayout>(Resource.Id.llFreeRollinner);
                txtCashOuter = FindViewById<TextView>(Resource.Id.txtCashOuter);
                llCashinner = FindViewById<LinearLayout>(Resource.Id.llCashinner);
                llTourneyInner = FindViewById<LinearLayout>(Resource.Id.llTourneyInner);
                txtAccountSummaryOuter = FindViewById<TextView>(Resource.Id.txtAccountSummaryOuter);
                txtMystatsOuter = FindViewById<TextView>(Resource.Id.txtMystatsOuter);
                txt_my_trophy_Inner = FindViewById<TextView>(Resource.Id.txt_my_trophy_inner);
                txtSNGOuter = FindViewById<TextView>(Resource.Id.txtSNGouter);
                txtPrivateTable = FindViewById<TextView>(Resource.Id.txtPrivateTable);
                txtTourneyOuter = FindViewById<TextView>(Resource.Id.txtTourneyOuter);
                txtBankingOuter = FindViewById<TextView>(Resource.Id.txtBankingOuter);
                txtLeaderBoard = FindViewById<TextView>(Resource.Id.txtLeaderBoard);
                txtSettings = FindViewById<TextView>(Resource.Id.txtSettings);
                txtContactUs = FindViewById<TextView>(Resource.Id.txtContactUs);
                txtLogout = FindViewById<TextView>(Resource.Id.txtLogout);
                tvFreeRollGame1 = FindViewById<TextView>(Resource.Id.tvFreeRollGame1);
                tvFreeRollGame2 = FindViewById<TextView>(Resource.Id.tvFreeRollGame2);
                tvFreeRollGameHoldem = FindViewById<TextView>(Resource.Id.tvFreeRollGameHoldem);
                tvFreeRollCP = FindViewById<TextView>(Resource.Id.tvFreeRollCP);
                tvCashGame2 = FindViewById<TextView>(Resource.Id.tvCashGame2);
                tvCashGameHoldem = FindViewById<TextView>(Resource.Id.tvCashGameHoldem);
                tvCash5CardPLO = FindViewById<TextView>(Resource.Id.tvCash5CardPLO);
                tvTourney = FindViewById<TextView>(Resource.Id.tvTourney);
                tvTourneyFeatured = FindViewById<TextView>(Resource.Id.tvTourneyFeatured);
                // The featured-tourney label scrolls as a marquee, which needs the single-line
                // setting that follows.
                tvTourneyFeatured.Ellipsize = TextUtils.TruncateAt.Marquee;
                tvTourneyFeatured.SetSingleLine(true);
                tvTourneyFreeroll = FindViewById<TextView>(Resource.Id.tvTourneyFreeroll);
                tvTourneyGuaranteed = FindViewById<TextView>(Resource.Id.tvTourneyGuaranteed);
                tvTourneySatellite = FindViewById<TextView>(Resource.Id.tvTourneySatellite);
                tvMyTicket = FindViewById<TextView>(Resource.Id.tvMyTicket);
                tvCashlCP = FindViewById<TextView>(Resource.Id.tvCashlCP);
                MainPopUpHolder = FindViewById<LinearLayout>(Resource.Id.popup_holder);
                LobbyPopUpHolder = FindViewById<LinearLayout>(Resource.Id.popup_holder_lobby);
                PopUpHolderTop = FindViewById<LinearLayout>(Resource.Id.popup_holder_top);
                SubPopUpHolder = FindViewById<LinearLayout>(Resource.Id.sub_popup_holder);
                ReconnectionHolderTop = FindViewById<LinearLayout>(Resource.Id.reconnection_holder_top);
                ConfigListView = FindViewById<ListView>(Resource.Id.lvCash);
                RoomsListView = FindViewById<ListView>(Resource.Id.lvCashFreerollRooms);
                tourneyRoomsListView = FindViewById<ListView>(Resource.Id.lvTourneyRooms);
                LLRightPleaseWaitLobby = FindViewById<LinearLayout>(Resource.Id.LLRightPleaseWaitLobby);
                llNoTableMessage = FindViewById<LinearLayout>(Resource.Id.llNoTableMessage);
                llLobby = FindViewById<LinearLayout>(Resource.Id.llLobby);
                PopUpHolderRight = FindViewById<LinearLayout>(Resource.Id.popup_holder_right);
                LLOpenTableWrapper = FindViewById<LinearLayout>(Resource.Id.LLOpenTableWrapper);
                llLeaderBoardInner = FindViewById<LinearLayout>(Resource.Id.llLeaderBoardInner);
                tvCashGameSprint = FindViewById<TextView>(Resource.Id.tvCashGameSprint);
                tvFreeRollGameSprint = FindViewById<TextView>(Resource.Id.tvFreeRollGameSprint);
                fbFilter = FindViewById<FloatingActionButton>(Resource.Id.fbFilter);
                fbView = FindViewById<FloatingActionButton>(Resource.Id.fbView);
                txtPromotionsOuter = FindViewById<TextView>(Resource.Id.txtPromotionsOuter);
                LLPleaseWaitLobby = FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobby);
                LLPleaseWaitLobbyGeoLocation = FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyGeoLocation);
                ProgressBarWait = FindViewById<ProgressBar>(Resource.Id.progress_bar_wait);
                btnadda52_advantage = FindViewById<ImageView>(Resource.Id.imgadvantage52);
                lladvantage = FindViewById<LinearLayout>(Resource.Id.advantage);
                imgCashier = FindViewById<ImageView>(Resource.Id.imgCashier);
                AccountInfoNewHeader = FindViewById<LinearLayout>(Resource.Id.lobby_account_info_new);
                txtOuterUserName = FindViewById<TextView>(Resource.Id.txtOuterUserName);
                txtRealChipsCount = FindViewById<TextView>(Resource.Id.txtRealChipsCount);
                // The advantage star starts with its disabled image.
                btnadda52_advantage.SetBackgroundResource(Resource.Drawable.talrodor_star_disable);
                lladvantage.Click -= BtnTalrodor_Advantage_click;
                txtKhelJaao = FindViewById<TextView>(Resource.Id.txtKhelJaao);
                txtHowToPlay = FindViewById<TextView>(Resource.Id.txtHowToPlay);
                ExitPopupHolderTop = FindViewById<LinearLayout>(Resource.Id.exit_popup_holder_top);

                // The removals in this block are paired with the additions further down, which is
                // what keeps the subscriptions unique.
                txtTourneyOuter.Click -= btnTourney_Click;
                txtSNGOuter.Click -= btnSNG_Click;
                txtPrivateTable.Click -= txtPrivateTable_Click;
                txtBankingOuter.Click -= imageViewBanking_Click;
                txtLogout.Click -= imgLobbyLogout_Click;
                txtContactUs.Click -= contact_us_Click;
                ConfigListView.ItemClick -= OnConfigListView_Click;
                RoomsListView.ItemClick -= OnRoomListView_Click;
                tourneyRoomsListView.ItemClick -= OnTourneyRoomListView_Click;
                txtLeaderBoard.Click -= txtLeaderBoard_Click;
                fbFilter.Click -= MainFilter_Click;
                fbView.Click -= ConfigListView_Click;
                txt_my_trophy_Inner.Click -= btnMyTrouphy_Click;
                imgCashier.Click -= imgCashier_Click;

                imghelp = FindViewById<Button>(Resource.Id.imghelp);
                imghelp.Click -= imghelp_Click;
                imghelp.Click += imghelp_Click;


                imgcontest = FindViewById<ImageView>(Resource.Id.imgcontest);
                rlContest = FindViewById<RelativeLayout>(Resource.Id.rlContest);
                imgcontest.Click -= Imgcontest_Click;

                imgcontest.Click += Imgcontest_Click;
                ContestPopUpRCH = FindViewById<LinearLayout>(Resource.Id.ContestPopUpRCH);
                contestopenarrow = FindViewById<LinearLayout>(Resource.Id.contestopenarrow);
                rlContestPopupContent = FindViewById<RelativeLayout>(Resource.Id.rlContestpopupcontent);
                rlContestPopupContent.Click -= RlContestPopupContent_Click;

                rlContestPopupContent.Click += RlContestPopupContent_Click;
                btnContestCount = FindViewById<Button>(Resource.Id.btnContestCount);

                lladvantage.Click -= BtnTalrodor_Advantage_click;
                txtSettings.Click -= txtSettings_Click;
                txtPromotionsOuter.Click -= TxtPromotionsOuter_Click;
                txtTourneyOuter.Click += btnTourney_Click;
                txtSNGOuter.Click += btnSNG_Click;
                txtPrivateTable.Click += txtPrivateTable_Click;
                txtBankingOuter.Click += imageViewBanking_Click;
                txtLogout.Click += imgLobbyLogout_Click;
                txtContactUs.Click += contact_us_Click;
                ConfigListView.ItemClick += OnConfigListView_Click;
                RoomsListView.ItemClick += OnRoomListView_Click;
                tourneyRoomsListView.ItemClick += OnTourneyRoomListView_Click;
                txtLeaderBoard.Click += txtLeaderBoard_Click;
                fbFilter.Click += MainFilter_Click;
                fbView.Click += ConfigListView_Click;
                txt_my_trophy_Inner.Click += btnMyTrouphy_Click;
                txtSettings.Click += txtSettings_Click;
                txtPromotionsOuter.Click += TxtPromotionsOuter_Click;

                imgCashier.Click += imgCashier_Click;
                lladvantage.Click += BtnTalrodor_Advantage_click;

                txtReferFriend = FindViewById<TextView>(Resource.Id.txtReferFriend);
                txtReferFriend.Click -= Refer_friend_Click;
                txtReferFriend.Click += Refer_friend_Click;
                // SetFilterView runs only after fbFilter and fbView have been found and wired.
                SetFilterView();

                txtHowToPlay.Click -= TxtHowToPlay_Click;
                txtHowToPlay.Click += TxtHowToPlay_Click;

                txtKhelJaao.Click -= TxtKhelJaao_Click;
                txtKhelJaao.Click += TxtKhelJaao_Click;

                UserAdminmsgPopUpHolder = FindViewById<RelativeLayout>(Resource.Id.user_adminmsg_popup_holder);

                holdemplushowtoplayLL = FindViewById<LinearLayout>(Resource.Id.holdemplushowtoplayLL);
                txvWatchHoldemPlus = FindViewById<TextView>(Resource.Id.txvWatchHoldemPlus);
                txvlearnholdemplus = FindViewById<TextView>(Resource.Id.txvlearnholdemplus);
                txvWatchHoldemPlus.Click -=TxvWatchHoldemPlus_Click;
                txvWatchHoldemPlus.Click += TxvWatchHoldemPlus_Click;

                progressContestBtn = FindViewById<ProgressBar>(Resource.Id.progressContestBtn);
                // The contest icon is always made visible once the controls are bound.
                imgcontest.Visibility = ViewStates.Visible;

                lobbytourneyfooter = FindViewById<LinearLayout>(Resource.Id.lobbytourneyfooter);
                lltourneylobbysubheader = FindViewById<LinearLayout>(Resource.Id.lltourneylobbysubheader);
                tvshowmore = FindViewById<TextView>(Resource.Id.tv_showmore);
                // Underlines the "show more" link text.
                tvshowmore.PaintFlags = PaintFlags.UnderlineText;
                tvshowmore.Click -= Tvshowmore_Click;
                tvshowmore.Click += Tvshowmore_Click;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "FindControls()");
            }
        }

        /// <summary>
        /// Expands or collapses the tourney sub-header. The branch depends only on the text
        /// currently displayed: exactly "Show More" expands, and any other text collapses. The
        /// label is swapped between the show_less and show_more resources, rendered as HTML.
        /// </summary>
        private void Tvshowmore_Click(object sender, EventArgs e)
        {
            try
            {
                if ((sender as TextView).Text == "Show More")
                {
                    tvshowmore.SetText(Html.FromHtml(this.Resources.GetString(Resource.String.show_less)), TextView.BufferType.Spannable);
                    lltourneylobbysubheader.Visibility = ViewStates.Visible;
                }
                else
                {
                    tvshowmore.SetText(Html.FromHtml(this.Resources.GetString(Resource.String.show_more)), TextView.BufferType.Spannable);
                    lltourneylobbysubheader.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "Tvshowmore_Click");
            }
        }

        /// <summary>
        /// Opens a tutorial video in the advantage web view and logs an analytics event. The
        /// current game type picks which one: the RING_OMAHA_5 variant gets a fixed embedded-video
        /// address and five-card event names. Every other type gets the HoldemPP.mp4 video under
        /// GlobalApp.Current.WebPageUrl and Hold'em Plus event names.
        /// </summary>
        private void TxvWatchHoldemPlus_Click(object sender, EventArgs e)
        {
            try
            {
                string url;
                if (GlobalApp.Current.gameType == GlobalApp.Current.RING_OMAHA_5)
                {
                    url = "https://www.youtube.com/embed/hdNEEaCSQRA?enablejsapi=1&amp;origin=https%3A%2F%2Fsfs.talrodor.example&amp;widgetid=1";

                    string eventCategory = "Five Card Plo Tutorial#";
                    string eventAction = "Lobby Five Card Watch Tutorial";
                    string eventLabel = "Five Card Watch Tutorial";
                    GlobalApp.Current.RegisterGoogleAnalyticsEvent(eventCategory, eventAction, eventLabel);
                }
                else
                {
                    url = GlobalApp.Current.WebPageUrl + "videos/HoldemPP.mp4";
                    string eventCategory = "Holdemplus Tutorial#";
                    string eventAction = "Lobby";
                    string eventLabel = "Hplus Video Tutorial";
                    GlobalApp.Current.RegisterGoogleAnalyticsEvent(eventCategory, eventAction, eventLabel);
                }
                AdvantageandWebengageWebView(url);
            }
            
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TxvWatchHoldemPlus_Click()");
            }
        }

        /// <summary>
        /// Starts the help tour. The help button is disabled to block repeat taps, and the
        /// analytics event name is suffixed with the application key.
        /// </summary>
        private void imghelp_Click(object sender, EventArgs e)
        {
            try
            {
                imghelp.Enabled = false;

                GlobalApp.Current.RegisterGoogleAnalyticsEvent("UIAssistanceTour" + GlobalApp.Current.ApplicationKey, string.Empty, string.Empty);

                // Three scroll calls bring the navigation list to the top: an instant jump, a
                // page-up, then a smooth scroll to (0, 0).
                NavigationScrollView.ScrollTo(0, 0);

                NavigationScrollView.PageScroll(FocusSearchDirection.Up);


                NavigationScrollView.SmoothScrollTo(0, 0);

                CancelListRequest();

                // The intro runs only when no panel is selected and the game type is neither "SNG"
                // nor "tourney". In every other case the cash submenu is toggled through
                // TxtCashOuter_Click with a null sender, which loads the Hold'em list in code
                // mode, or collapses the submenu if it is already open.
                if (currentPanelState == NavigationPanelState.NO_SELECTION && GlobalApp.Current.gameType != "SNG" && GlobalApp.Current.gameType != "tourney")
                {
                    IntroductionMaker();
                }
                else
                {
                    TxtCashOuter_Click(null, null);
                }
            }

            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imghelp_Click()");
            }


        }

        /// <summary>
        /// Logs the refer-and-earn event, shows the room-join loader, and then requests the
        /// referral info.
        /// </summary>
        public void Refer_friend_Click(object sender, EventArgs e)
        {
            GlobalApp.Current.RegisterGoogleAnalyticsEvent("Refer&EarnLobby", string.Empty, string.Empty);
            ShowRoomJoinLoader();
            GetReferFriendInfoRequest();
        }
    }
}
