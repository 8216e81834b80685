/*
 * Builds the right-hand panel of a tournament lobby popup for each menu tab: blind structure,
 * current ranking, game room list, target tournament, and rebuy rules. Each tab click compares its
 * label with prevMTTPopupClick, which holds the label of the last opened tab, so tapping the open
 * tab again does nothing. The tab's layout is inflated into llMTTPopUpRightContainer, and any data
 * the panel needs is requested through TourneyLobbyController. Callbacks such as
 * ShowCurrentNextBlind, ShowCurrentRanking and ShowTargetTourney fill the panel when the data
 * arrives. A one-second timer counts down currentTourneyModel.CurrentAndNextBlinds.countDown and
 * writes it into the next-level label.
 */
#region Imports

using System;

using System.Linq;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using MonoPoker.Global;
using MonoPoker.Utilities;

using MonoPoker.Models;

using MonoPoker.Adapters;
using MonoPoker.Controllers;

using MonoPoker.Priridor.models;

using System.Collections.Generic;


#endregion

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Builds the blind-structure panel from data held on currentTourneyModel; all view work is
        /// posted to the UI thread.
        /// </summary>
        public void ShowCurrentNextBlind()
        {
            context.RunOnUiThread(() => 
            {
                HideCommonTourneyLoader();

                // Builds the panel only while the blind-structure tab is still the selected one,
                // so data that arrives after the user has switched tabs is dropped.
                if (txtMTTPopUpBlindStructure != null && prevMTTPopupClick == txtMTTPopUpBlindStructure.Text)
                {
                    // Stops any earlier countdown before this panel is built, so at most one timer
                    // at a time decrements countDown through this path.
                    ClearMttBlindStructureTimer();

                    LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    View vwBlindStructure = context.LayoutInflater.Inflate(Resource.Layout.OpenTourneyBlindStructure, null);

                    // The container and the new view both get match-parent parameters, so the
                    // panel fills the right side.
                    llMTTPopUpRightContainer.LayoutParameters = vwBlindStructure.LayoutParameters = layoutParam;

                    txtMTTPopUpBlindCurrentLevel = vwBlindStructure.FindViewById<TextView>(Resource.Id.txtMTTPopUpBlindCurrentLevel);
                    txtMTTPopUpBlindNextLevelTime = vwBlindStructure.FindViewById<TextView>(Resource.Id.txtMTTPopUpBlindNextLevelTime);

                    txtMTTPopUpBlindCurrentLevel.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpBlindNextLevelTime.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    vwBlindStructure.FindViewById<TextView>(Resource.Id.txtMTTPopUpBlindLevel).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    vwBlindStructure.FindViewById<TextView>(Resource.Id.txtMTTPopUpBlindLevelName).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    pbMTTPopUpBlindStructure = vwBlindStructure.FindViewById<ProgressBar>(Resource.Id.pbMTTPopUpBlindStructure);

                    // The blind list is only requested when tournament info is present; the
                    // progress bar stays visible until BindBlindStructureList finishes.
                    if (currentTourneyModel != null && currentTourneyModel.MttInfo.Mttinfo != null)
                    {
                        pbMTTPopUpBlindStructure.Visibility = ViewStates.Visible;

                        // Drops any blind list request still in flight before starting a new one
                        // for this view.
                        CancelBlindStructureRequest();
                        BindBlindStructureList(pbMTTPopUpBlindStructure, vwBlindStructure, currentTourneyModel.MttInfo.Mttinfo.blindTypeId);
                    }

                    // The countdown runs only while the tournament is running.
                    if (isMttRunning())
                    {
                        InitiateMttTourneyBlindStructureTimer();
                    }
                    // For a tournament that is neither running nor ended, the blind section of the
                    // layout is hidden.
                    if (!(isMttEnded() || isMttRunning()))
                    {
                        vwBlindStructure.FindViewById<LinearLayout>(Resource.Id.ll_blind_structure).Visibility = ViewStates.Gone;
                    }

                    // The old panel is removed before the new one is added, so only one tab's view
                    // is in the container.
                    llMTTPopUpRightContainer.RemoveAllViews();
                    llMTTPopUpRightContainer.AddView(vwBlindStructure);
                }
            });
         }


        /// <summary>
        /// Starts a one-second countdown, but only when there is time left; with zero or less, no
        /// timer is created. Callers clear an existing timer first, as ShowCurrentNextBlind does.
        /// </summary>
        public void InitiateMttTourneyBlindStructureTimer()
        {
            if (currentTourneyModel.CurrentAndNextBlinds.countDown > 0)
            {
                currentTourneyModel.MttTourneyBlindStructureTimer = new System.Timers.Timer(1000);
                currentTourneyModel.MttTourneyBlindStructureTimer.Elapsed += MttBlindStructureTimer_Elapsed;
                currentTourneyModel.MttTourneyBlindStructureTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Detaches the handler, disposes the timer and sets the field to null, so
        /// InitiateMttTourneyBlindStructureTimer can create a fresh one. When no model or no timer
        /// is present it does nothing, so calling it twice is harmless.
        /// </summary>
        public void ClearMttBlindStructureTimer()
        {
            if (currentTourneyModel != null && currentTourneyModel.MttTourneyBlindStructureTimer != null)
            {
                currentTourneyModel.MttTourneyBlindStructureTimer.Elapsed -= MttBlindStructureTimer_Elapsed;
                currentTourneyModel.MttTourneyBlindStructureTimer.Dispose();
                currentTourneyModel.MttTourneyBlindStructureTimer = null;
            }
        }

        /// <summary>
        /// Runs once per timer tick on a thread-pool thread; the work is posted to the UI thread
        /// because it writes a TextView and the shared countDown.
        /// </summary>
        void MttBlindStructureTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            context.RunOnUiThread(() => 
            {
                try
                {
                    if (currentTourneyModel != null && currentTourneyModel.CurrentAndNextBlinds != null)
                    {
                        // Turns the remaining seconds into a TimeSpan. For example, a countDown of
                        // 3725 gives 1 hour, 2 minutes and 5 seconds.
                        TimeSpan t = new TimeSpan(0, 0, int.Parse(currentTourneyModel.CurrentAndNextBlinds.countDown.ToString()));

                        // While time is left, shows it and then decrements countDown by one. Once
                        // countDown has gone below zero, the label stays at zero.
                        if (t.TotalSeconds >= 0)
                        {
                            // Each two-digit field is split into a tens digit and a units digit,
                            // which pads it with a leading zero. For the example above, the label
                            // reads 01:02:05.
                            string hrs1 = ((t.Hours) / 10).ToString();
                            string hrs2 = ((t.Hours) % 10).ToString();
                            string mins1 = ((t.Minutes) / 10).ToString();
                            string mins2 = ((t.Minutes) % 10).ToString();
                            string secs1 = ((t.Seconds) / 10).ToString();
                            string secs2 = ((t.Seconds) % 10).ToString();

                            if (txtMTTPopUpBlindNextLevelTime != null)
                            {
                                txtMTTPopUpBlindNextLevelTime.Text = hrs1 + hrs2 + ":" + mins1 + mins2 + ":" + secs1 + secs2;
                            }

                            currentTourneyModel.CurrentAndNextBlinds.countDown--;
                        }
                        else
                        {
                            if (txtMTTPopUpBlindNextLevelTime != null)
                            {
                                txtMTTPopUpBlindNextLevelTime.Text = "00:00:00";
                            }
                        }
                    }
                }
                catch (Exception ex_)
                {
                    // Errors are logged and swallowed, so one bad tick does not stop later ticks.
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex_, "MttBlindStructureTimer_Elapsed");
                }
            });
        }


        /// <summary>
        /// The tab is highlighted before the same-tab check, so tapping the open tab still keeps it
        /// marked as selected.
        /// </summary>
        void txtMTTPopUpCurrentRanking_Click(object sender, EventArgs e)
        {
            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpCurrentRanking);

            if (prevMTTPopupClick == ((TextView)sender).Text)
            {
                return;
            }

            prevMTTPopupClick = txtMTTPopUpCurrentRanking.Text;

            // Opening the tab always restarts at page 1 and clears the panel. A loader shows until
            // ShowCurrentRanking replaces it.
            currentTourneyModel.CurrentPageIndex = 1;
            llMTTPopUpRightContainer.RemoveAllViews();

            ShowCommonTourneyLoader();

            // Once the tournament has ended, the prize summary is shown instead of asking for
            // ranks.
            if (isMttEnded())
            {
                isPrizeSummary = true;
                MTTEndedPrizeSummary();

                return;
            }

            // Asks for the player's own rank and for the first page of the rank list.
            TourneyLobbyController.Current.RequestMyRank(currentTourneyModel.RoomName);
            TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);
        }

        /// <summary>
        /// Draws the ranking panel from the rank data on the model, but only if the ranking tab is
        /// still the open one.
        /// </summary>
        void ShowCurrentRanking()
        {
            if (prevMTTPopupClick != txtMTTPopUpCurrentRanking.Text)
            {
                return;
            }

            HideCommonTourneyLoader();

            // If the model is not set, it is looked up in the open tournament list by config id;
            // if no game matches, the model stays null.
            if (currentTourneyModel == null && GlobalApp.Current.OpenTourneyGames.Exists(x => x.configId == currentTourneyConfigId))
            {
                currentTourneyModel = GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == currentTourneyConfigId).Model;
            }

            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpCurrentRanking);
            LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            View vwShowCurrentRanking = context.LayoutInflater.Inflate(Resource.Layout.OpenTourneyRanking, null);

            vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtMTTPopUpCurrentRankingRank).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtMTTPopUpCurrentRankingPlayerName).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtSlabName).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtMTTPofUpCurrentRankingBounty).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            txtmyrank = vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtMyRank);
            txtmyrank.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

            llMTTPopUpRightContainer.LayoutParameters = vwShowCurrentRanking.LayoutParameters = layoutParam;

            img_scroll_up_PlayerRegistered = vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.img_scroll_up_PlayerRegistered);
            img_scroll_down_PlayerRegistered = vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.img_scroll_down_PlayerRegistered);

            // The bounty column is shown only for bounty tournaments.
            if (currentTourneyModel.MttInfo != null && currentTourneyModel.MttInfo.Mttinfo.isBountyTourney)
            {
                vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtMTTPofUpCurrentRankingBounty).Visibility = Android.Views.ViewStates.Visible;
            }

            // While registration is open, the rank column header is relabelled.
            if (currentTourneyModel.MttStatus.Status.Trim().Equals("Registering"))
            {
                vwShowCurrentRanking.FindViewById<TextView>(Resource.Id.txtMTTPopUpCurrentRankingRank).Text = "Sn no.";
            }

            // Go to the next page (if any)
            img_scroll_down_PlayerRegistered.Click += (a, b) =>
            {
                currentTourneyModel.CurrentPageIndex++;

                TourneyLobbyController.Current.RequestMyRank(currentTourneyModel.RoomName);
                TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);
            };

            // Go to the prev page (if any)
            img_scroll_up_PlayerRegistered.Click += (a, b) =>
            {
                currentTourneyModel.CurrentPageIndex--;

                TourneyLobbyController.Current.RequestMyRank(currentTourneyModel.RoomName);
                TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);
            };

            // Pages hold 10 players. Next is enabled while more players exist past this page: with
            // 25 players, page 2 allows next (25 > 20) but page 3 does not (25 > 30 is false).
            if (currentTourneyModel.MttRegPlayerInfo.noOfRegPlayers > currentTourneyModel.CurrentPageIndex * 10)
            {
                img_scroll_down_PlayerRegistered.Enabled = true;
                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.open_tourney_right_arrow_enabled), null);
                img_scroll_down_PlayerRegistered.SetTextColor(Android.Graphics.Color.ParseColor("#e41919"));
            }
            else
            {
                img_scroll_down_PlayerRegistered.Enabled = false;
                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.open_tourney_right_arrow_disabled), null);
                img_scroll_down_PlayerRegistered.SetTextColor(Android.Graphics.Color.ParseColor("#808080"));
            }

            // Previous is enabled past page 1. Otherwise the index is clamped back to 1, which
            // also corrects a value that was decremented to zero or below.
            if (currentTourneyModel.CurrentPageIndex > 1)
            {
                img_scroll_up_PlayerRegistered.Enabled = true;
                img_scroll_up_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(context.Resources.GetDrawable(Resource.Drawable.open_tourney_left_arrow_enabled), null, null, null);
                img_scroll_up_PlayerRegistered.SetTextColor(Android.Graphics.Color.ParseColor("#e41919"));
            }
            else
            {
                currentTourneyModel.CurrentPageIndex = 1;

                img_scroll_up_PlayerRegistered.Enabled = false;
                img_scroll_up_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(context.Resources.GetDrawable(Resource.Drawable.open_tourney_left_arrow_disabled), null, null, null);
                img_scroll_up_PlayerRegistered.SetTextColor(Android.Graphics.Color.ParseColor("#808080"));
            }

            llMTTPopUpRightContainer.RemoveAllViews();
            llMTTPopUpRightContainer.AddView(vwShowCurrentRanking);

            // Rows are filled only when a rank list exists; the player's own rank is shown either
            // way.
            if (currentTourneyModel != null && currentTourneyModel.MttRanks.MttRankinfo.mttRanks != null)
            {
                GetAllPlayers(vwShowCurrentRanking);
            }
            ShowMyRankOnMttLobby();
        }


        /// <summary>
        /// Shows the tables of the tournament, using table data already held on the model; no
        /// request is sent here.
        /// </summary>
        void txtMTTPopUpGameRoomList_Click(object sender, EventArgs e)
        {
            try
            {
                HideCommonTourneyLoader();

                // Unlike the ranking tab, this check returns before the menu is reset, so tapping
                // the open tab leaves the highlight as it is.
                if (prevMTTPopupClick == ((TextView)sender).Text)
                {
                    return;
                }

                // The model is looked up by config id in the same way as in ShowCurrentRanking.
                if (currentTourneyModel == null && GlobalApp.Current.OpenTourneyGames.Exists(x => x.configId == currentTourneyConfigId))
                {
                    currentTourneyModel = GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == currentTourneyConfigId).Model;
                }

                ResetMTTMenu();

                prevMTTPopupClick = txtMTTPopUpGameRoomList.Text;

                SelectedMenuTab(txtMTTPopUpGameRoomList);
                LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                View vwGameRoomList = context.LayoutInflater.Inflate(Resource.Layout.OpenTourneyMTTGameRoomListPopup, null);

                ListView lstvwGameRoom = vwGameRoomList.FindViewById<ListView>(Resource.Id.lstvwGRL);

                llMTTPopUpRightContainer.LayoutParameters = vwGameRoomList.LayoutParameters = layoutParam;

                TextView txtMTTPopUpGameRoomListTotalTables = vwGameRoomList.FindViewById<TextView>(Resource.Id.txtMTTPopUpGameRoomListTotalTables);

                vwGameRoomList.FindViewById<TextView>(Resource.Id.ll_col_lbl_tableno).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                vwGameRoomList.FindViewById<TextView>(Resource.Id.ll_col_lbl_playerno).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                vwGameRoomList.FindViewById<TextView>(Resource.Id.ll_col_lbl_handno).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                vwGameRoomList.FindViewById<TextView>(Resource.Id.ll_col_lbl_status).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                vwGameRoomList.FindViewById<TextView>(Resource.Id.ll_col_lbl_target).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                txtMTTPopUpGameRoomListTotalTables.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                vwGameRoomList.FindViewById<TextView>(Resource.Id.txtMTTPopUpGameRoomListTotalTables).SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                llMTTPopUpRightContainer.RemoveAllViews();
                llMTTPopUpRightContainer.AddView(vwGameRoomList);

                // The list is filled only when every level of the table data is present; otherwise
                // the panel stays empty and the count label keeps its layout text.
                if (currentTourneyModel != null && currentTourneyModel.MttTables != null && currentTourneyModel.MttTables.MttTablesinfo != null
                    && currentTourneyModel.MttTables.MttTablesinfo.mttTables != null)
                {
                    // The click handler already runs on the UI thread; Activity.RunOnUiThread then
                    // runs this block at once rather than later.
                    context.RunOnUiThread(() =>
                    {
                        try
                        {
                            List<mtt.MttTable> _lstGameRoomList = currentTourneyModel.MttTables.MttTablesinfo.mttTables.ToList();

                            int? totalTableCount = _lstGameRoomList?.Count;

                            // The adapter is set only when there is at least one table, but the
                            // count label is always written. With no tables it reads "Total Tables
                            // Running: 0".
                            if (_lstGameRoomList != null && _lstGameRoomList.Count > 0)
                            {
                                MTTPopUpGRLAdapter _objRoomListAdapter = new MTTPopUpGRLAdapter(context, _lstGameRoomList);
                                lstvwGameRoom.Adapter = _objRoomListAdapter;
                            }

                            txtMTTPopUpGameRoomListTotalTables.Text = " Total Tables Running: " + (totalTableCount != null ? totalTableCount : 0).ToString();
                        }
                        catch(Exception ex_)
                        {
                            MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.MTT_LOBBY, ex_, "txtMTTPopUpGameRoomList_Click Thread");
                        }
                    });
                }
            }
            catch(Exception ex)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.MTT_LOBBY, ex, "txtMTTPopUpGameRoomList_Click");
            }
        }


        /// <summary>
        /// Opens the target-tournament tab with a progress bar in place of the details, then
        /// requests them. ShowTargetTourney swaps the bar for the details when the data arrives.
        /// </summary>
        void txtMTTPopUpTargetTourney_Click (object sender, EventArgs e)
        {
            try
            {
                if (prevMTTPopupClick == ((TextView)sender).Text)
                {
                    return;
                }

                ResetMTTMenu();

                prevMTTPopupClick = txtMTTPopUpTargetTourney.Text;

                SelectedMenuTab(txtMTTPopUpTargetTourney);
                LinearLayout.LayoutParams layoutParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

                // The inflated view and its bar and scroll view are kept in fields, because
                // ShowTargetTourney fills them later.
                vwTargetTourneyInfoPopup = context.LayoutInflater.Inflate(Resource.Layout.OpenTourneyMTTTargetTourneyInfoPopup, null);

                pbMTTTargetTourney = vwTargetTourneyInfoPopup.FindViewById<ProgressBar>(Resource.Id.pbMTTTargetTourney);
                svMTTTargetTourney = vwTargetTourneyInfoPopup.FindViewById<ScrollView>(Resource.Id.svMTTTargetTourney);

                pbMTTTargetTourney.Visibility = ViewStates.Visible;
                svMTTTargetTourney.Visibility = ViewStates.Gone;

                llMTTPopUpRightContainer.LayoutParameters = vwTargetTourneyInfoPopup.LayoutParameters = layoutParam;

                llMTTPopUpRightContainer.RemoveAllViews();
                llMTTPopUpRightContainer.AddView(vwTargetTourneyInfoPopup);

                // The request uses the room name and the ticket name of the current tournament.
                TourneyLobbyController.Current.RequestTargetTourney(currentTourneyModel.RoomName , currentTourneyModel.ticketname);
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "txtMTTPopUpTargetTourney_Click");
            }
        }

        /// <summary>
        /// Marks the tab as the selected one (the other tabs are reset by ResetMTTMenu).
        /// </summary>
        private void SelectedMenuTab(TextView tab)
        {
            // A null tab is ignored.
            if (tab == null)
                return;
            tab.SetBackgroundColor(Color.ParseColor("#ffffff"));
            tab.SetTextColor(Color.ParseColor("#181818"));
        }

        /// <summary>
        /// Like the ranking tab, the highlight is applied before the same-tab check. The info panel
        /// is then shown through ShowTourneyInfoPopup.
        /// </summary>
        void txtMTTPopUpTourneyInfo_Click(object sender, EventArgs e)
        {
            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpTourneyInfo);
            if (prevMTTPopupClick == ((TextView)sender).Text) return;
            prevMTTPopupClick = txtMTTPopUpTourneyInfo.Text;
            ShowTourneyInfoPopup();
        }

        /// <summary>
        /// Rebuy and add-on rules of the tournament, from its info.
        /// </summary>
        void txtMTTPopUpRebuyInfo_Click(object sender, EventArgs e)
        {
            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpRebuyInfo);
            if (prevMTTPopupClick == ((TextView)sender).Text) return;
            prevMTTPopupClick = txtMTTPopUpRebuyInfo.Text;
            // With no info, or a tournament that has no rebuys, a single fixed sentence is shown.
            var info = currentTourneyModel?.MttInfo?.Mttinfo;
            // A negative maximum is shown as Unlimited. For example, maxRebuys -1 and rebuyTime 60
            // give "Rebuys allowed: Unlimited" and "Rebuy period: 60 min". A final add-on line is
            // added only when finalAddon is set.
            string text = info == null || !info.isRebuy
                ? "Rebuy is not available in this tournament."
                : string.Format("Rebuys allowed: {0}\nRebuy period: {1} min\nAdd-ons allowed: {2}\nAdd-on period: {3} min{4}",
                    info.maxRebuys < 0 ? "Unlimited" : info.maxRebuys.ToString(), info.rebuyTime,
                    info.maxAddons < 0 ? "Unlimited" : info.maxAddons.ToString(), info.addonTime,
                    info.finalAddon ? "\nFinal add-on: " + info.finalAddonAmt : string.Empty);
            ShowTextInRightContainer(text);
        }

        /// <summary>
        /// The target tournament's details, once its info has come (RequestTargetTourney).
        /// </summary>
        public void ShowTargetTourney()
        {
            // Returns quietly if the target tab's views were never built, for instance if the data
            // arrives before that tab was opened.
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (vwTargetTourneyInfoPopup == null || pbMTTTargetTourney == null || svMTTTargetTourney == null)
                        return;
                    var info = currentTourneyModel?.MttTargetTourneyInfo?.Mttinfo;
                    TextView txtTarget = new TextView(context);
                    txtTarget.SetTextColor(Color.White);
                    // The fields rgst, rget, mtst, rgp and mxp are put into the template in that
                    // order.
                    txtTarget.Text = info == null ? "No target tournament found."
                        : string.Format("Registration: {0} - {1}\nStarts: {2}\nPlayers: {3} (max {4})", info.rgst, info.rget, info.mtst, info.rgp, info.mxp);
                    // The scroll view's content is replaced, so repeat responses do not stack text
                    // views.
                    svMTTTargetTourney.RemoveAllViews();
                    svMTTTargetTourney.AddView(txtTarget);
                    pbMTTTargetTourney.Visibility = ViewStates.Gone;
                    svMTTTargetTourney.Visibility = ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "ShowTargetTourney");
                }
            });
        }

        /// <summary>
        /// Replaces the panel with a scrollable, padded white text view that fills the container;
        /// the rebuy tab uses it.
        /// </summary>
        private void ShowTextInRightContainer(string text)
        {
            ScrollView scroll = new ScrollView(context);
            TextView txtInfo = new TextView(context);
            txtInfo.SetTextColor(Color.White);
            txtInfo.SetPadding(20, 20, 20, 20);
            txtInfo.Text = text;
            scroll.AddView(txtInfo);
            scroll.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            llMTTPopUpRightContainer.RemoveAllViews();
            llMTTPopUpRightContainer.AddView(scroll);
        }
    }
}
