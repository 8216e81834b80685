/*
 * Builds and runs the tournament lobby popup. ShowMTTCommonPopup inflates the popup on the UI
 * thread, stores its views in shared fields and wires each tab's click handler. It then chooses
 * the visible tabs and the status badge according to whether the tourney has ended, is running or
 * has not started. The registered-players tab inflates its own container, resets paging to page 1
 * and requests rank pages from TourneyLobbyController; the rank data is drawn either as table rows
 * by bindRegistedPlayers or as an accumulated, rank-sorted list by
 * BindListViewWithRegisteredPlayer. Fields such as pbMTTCommonTourney and llMTTPopUpRightContainer
 * exist only after the popup has been built, which is why the loader helpers check them for null.
 * ClearTourneyTimers detaches and disposes the model's timers before a popup state starts new
 * ones, and MttTourneyStartTimer_Elapsed redraws the registration countdown on each tick.
 */
using Android.Widget;
using Android.Text;
using MonoPoker.Global;
using System;
using Android.Content;
using System.Collections.Generic;
using Android.Views;
using MonoPoker.Utilities;
using MonoPoker.Models;
using Android.Content.Res;
using Android.Graphics;
using MonoPoker.Controllers;
using Android.Util;
using Android.Graphics.Drawables;
using MonoPoker.Tourney;
using mtt;
using Android.Text.Method;
using MonoPoker.Adapters.Tourney;
using System.Linq;
using System.Timers;
using System.Globalization;
using Xamarin.Essentials;
using System.Collections.Concurrent;

using Newtonsoft.Json;

using Android.OS;
using Java.Lang;
using Exception = System.Exception;
using String = System.String;
using Object = Java.Lang.Object;
using Android.App;
using Android.Support.V4.Widget;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Draws the current rank page into tblMTTPopUpPlayerRegistered as a bold header row
        /// followed by one row per MttRank. The rows are appended after whatever the table already
        /// holds, so the caller controls what the table contains before this runs.
        /// </summary>
        public void bindRegistedPlayers()
        {
            // The common loader is hidden first, and the popup loader is hidden only once every
            // row has been added (see the end of the method).
            HideCommonTourneyLoader();
            // All three sizes are read in raw pixels, which is why the text sizes below use
            // ComplexUnitType.Px and are not converted a second time.
            int serialNoSize     = context.Resources.GetDimensionPixelSize(Resource.Dimension.TourneyRegisteredPlayerHeaderTotalSize);
            int topBottomPadding = context.Resources.GetDimensionPixelSize(Resource.Dimension.tour_50);
            int paddingSize      = context.Resources.GetDimensionPixelSize(Resource.Dimension.tour_6);

            TableLayout.LayoutParams layoutParamTitles = new       TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // The list variant adds a top gap of paddingSize, and only the first data row uses it.
            // This separates the header from the first player row.
            TableLayout.LayoutParams layoutParamList   = new       TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layoutParamList.SetMargins(0, paddingSize, 0, 0);

            // These two LayoutParams objects are shared by every serial-number cell and every name
            // cell in the table, so changing one of them after this point changes all the cells
            // that use it.
            TableRow.LayoutParams paramLayout1 = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            TableRow.LayoutParams paramLayout2 = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            // The serial column is indented by the tour_50 dimension and the name column starts 2
            // × paddingSize after it. The header and the data rows line up because both use these
            // same objects.
            paramLayout2.SetMargins(paddingSize * 2, 0, 0, 0);
            paramLayout1.SetMargins(topBottomPadding, 0, 0, 0);

            TableRow TRTitles = new TableRow(context);

            TextView txtSerialNo = new TextView(context);
            txtSerialNo.LayoutParameters = paramLayout1;
            txtSerialNo.SetSingleLine(true);
            txtSerialNo.Text             = "S. No.";
            txtSerialNo.SetPadding(0, paddingSize, 0, paddingSize);
            txtSerialNo.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
            txtSerialNo.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            txtSerialNo.SetTextSize(ComplexUnitType.Px, serialNoSize);

            TextView txtPlayers = new TextView(context);
            txtPlayers.LayoutParameters = paramLayout2;
            txtPlayers.Gravity          = GravityFlags.Left;
            txtPlayers.SetSingleLine(true);
            txtPlayers.Text             = "Players";
            txtPlayers.SetPadding(0, paddingSize, 0, paddingSize);
            txtPlayers.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
            txtPlayers.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
            txtPlayers.SetTextSize(ComplexUnitType.Px, serialNoSize);

            TRTitles.SetBackgroundColor(Android.Graphics.Color.ParseColor("#ffffff"));
            TRTitles.LayoutParameters = layoutParamTitles;

            TRTitles.AddView(txtSerialNo);
            TRTitles.AddView(txtPlayers);

            tblMTTPopUpPlayerRegistered.AddView(TRTitles);

            // Iterates the rank list of the current model by index because the index decides both
            // the row shading and the first-row margin.
            for (int i = 0; i < currentTourneyModel.MttRanks.MttRankinfo.mttRanks.Count; i++)
            {
                MttRank x       = currentTourneyModel.MttRanks.MttRankinfo.mttRanks[i];

                TableRow tableRow  = new TableRow(context);

                TextView  txtRNo   = new TextView(context);
                txtRNo.LayoutParameters = paramLayout1;
                txtRNo.Gravity     = GravityFlags.Center;
                txtRNo.SetSingleLine(true);
                txtRNo.Text        = x.rnk.ToString();
                txtRNo.SetTextSize(ComplexUnitType.Px,serialNoSize);

                TextView  txtName  = new TextView(context);
                txtName.LayoutParameters  = paramLayout2;
                txtName.Gravity    = GravityFlags.Left;
                txtName.SetSingleLine(true);
                txtName.Text       = x.usr;
                txtName.SetTextSize(ComplexUnitType.Px,serialNoSize);


                // The row colours alternate by index: rows 0, 2 and 4 get colordarkBackground, and
                // rows 1, 3 and 5 get colorprimaryDark.
                if (i % 2 == 0)
                    tableRow.SetBackgroundResource(Resource.Color.colordarkBackground);
                else
                    tableRow.SetBackgroundResource(Resource.Color.colorprimaryDark);

                // Bottom padding of the same tour_50 size spaces the rows apart vertically.
                tableRow.SetPadding(0, 0, 0, topBottomPadding);

                // The names are compared case-insensitively through ToLower, so a rank entry
                // "Alice" matches a logged-in username "alice". Both branches use the same colour,
                // and only the typeface weight marks the current user's row.
                if(x.usr.ToString().ToLower() != GlobalApp.Current.Username.ToLower())
                {
                    txtRNo.SetTextColor(Android.Graphics.Color.ParseColor("#181818"));
                    txtName.SetTextColor(Android.Graphics.Color.ParseColor("#181818"));
                    txtRNo.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtName.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                }
                else
                {
                    txtRNo.SetTextColor(Android.Graphics.Color.ParseColor("#181818"));
                    txtName.SetTextColor(Android.Graphics.Color.ParseColor("#181818"));
                    txtRNo.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                    txtName.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                }

                // With i == 0 the row gets the top-margin parameters. Every other row shares the
                // plain title parameters with the header row.
                tableRow.LayoutParameters = i == 0 ? layoutParamList : layoutParamTitles;

                tableRow.AddView(txtRNo);
                tableRow.AddView(txtName);

                tblMTTPopUpPlayerRegistered.AddView(tableRow);
            }

            HideMttlobbyPopupLoader();
        }

        /// <summary>
        /// Merges the newly received rank page into previousListData and shows the result in
        /// lvRegisteredPlayer. The list keeps growing as pages arrive until ShowRegisteredPlayers
        /// replaces it with a new empty list. Any exception is logged and the view is left as it
        /// was.
        /// </summary>
        public void BindListViewWithRegisteredPlayer()
        {
            try
            {
                SerialNo.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                PlayerName.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                List<MttRank> tourneyRankList = new List<MttRank>();
                // A null previousListData skips both the merge and the display. The list is
                // non-null only after the registered-players tab has been opened.
                if (previousListData != null)
                {
                    // The older data and the current page pass through RemoveDuplicates. Distinct
                    // then drops entries that MttRank equality treats as the same, and OrderBy
                    // sorts the result by rank, lowest first.
                    tourneyRankList =
                        RemoveDuplicates(previousListData, currentTourneyModel.MttRanks.MttRankinfo.mttRanks)
                        .Select(p => p)
                        .Distinct()
                        .OrderBy(x => x.rnk)
                        .ToList();
                    // The same list instance is refilled rather than replaced, so any code that
                    // holds previousListData sees the merged contents.
                    previousListData.Clear();
                    previousListData.AddRange(tourneyRankList);
                }

                // An empty merge leaves the previous adapter and the list visibility unchanged,
                // but the loader is still hidden below.
                if (previousListData != null && previousListData.Count > 0)
                {
                    TourneyRegisteredPlayerAdapter adapter = new TourneyRegisteredPlayerAdapter(context, previousListData, GlobalApp.Current.Username.ToLower());
                    lvRegisteredPlayer.Adapter             = adapter;
                    lvRegisteredPlayer.Visibility          = ViewStates.Visible;
                    // Scrolls to the middle of the newest page, assuming 10 rows per page. For
                    // CurrentPageIndex 3 this gives (3 − 1) × 10 + 5 = 25, and for page 1 it gives
                    // 5.
                    int currentposition                    = ((currentTourneyModel.CurrentPageIndex - 1) * 10)+5;
                    // Post defers the scroll until the list view has processed the new adapter,
                    // because scrolling straight away could act on the old item count.
                    lvRegisteredPlayer.Post(() => { lvRegisteredPlayer.SmoothScrollToPosition(currentposition); });
                }

                HideMttlobbyPopupLoader();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "BindListViewWithRegisteredPlayer");
            }
        }

        /// <summary>
        /// Lets the right-hand content fill the whole popup by hiding the running-info bar under
        /// it.
        /// </summary>
        protected void hideTourneyRegisterInfoBottomLayout()
        {
            try
            {
                LinearLayout.LayoutParams paramTourneyStatus = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                // Both views are assigned only in ShowMTTCommonPopup, so calling this before the
                // popup exists does nothing.
                if (llMTTPopUpRightContainer != null && llMTTPopUpTourneyRunningInfo != null)
                {
                    llMTTPopUpRightContainer.LayoutParameters = paramTourneyStatus;
                    llMTTPopUpTourneyRunningInfo.Visibility   = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "hideTourneyRegisterInfoBottomLayout");
            }
        }

        /// <summary>
        /// Builds the whole lobby popup on the UI thread and hands it to lobbyPopupContainer. Any
        /// exception inside is logged, and the popup is then not handed over, because the Invoke
        /// call is the last step.
        /// </summary>
        public void ShowMTTCommonPopup()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "ShowMTTRunningPopup", "Display running mtt lobby", currentTourneyRoomName);

                    LinearLayout.LayoutParams paramTourneyStatus = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    // A fresh view tree is inflated on each call, so the fields below always point
                    // at the newest popup and the click handlers are attached only to these new
                    // views.
                    View view              = context.LayoutInflater.Inflate(Resource.Layout.activityMTTDetailsPopUpContainer, null);
                    view.LayoutParameters  = paramTourneyStatus;
                    llMTTPopUpTourneyStatusContainer   = view.FindViewById<LinearLayout>(Resource.Id.llMTTPopUpTourneyStatusContainer);
                    llMTTPopUpTourneyStatusContainertop   = view.FindViewById<LinearLayout>(Resource.Id.llMTTPopUpTourneyStatusContainerTop);
                    llMTTPopUpTourneyRunningInfo   = view.FindViewById<LinearLayout>(Resource.Id.llMTTPopUpTourneyRunningInfo);

                    llMTTPopUpRightContainer       = view.FindViewById<LinearLayout>(Resource.Id.llMTTPopUpRightContainer);

                    txtRegisterNow                       = view.FindViewById<TextView>(Resource.Id.txtRegisterNow);

                    txtMTTPopUpTournyRunningForTime     = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTournyRunningForTime);
                    txtMTTPopUpTournyRunningFor         = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTournyRunningFor);

                    txtMTTPopUpTourneyDetails       = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTourneyDetails);
                    txtMTTPopUpSummaryDetails       = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpSummaryDetails);
                    txtMTTPopUpPlayerRegistered     = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpPlayerRegistered);
                    llsubHeaderMttTimer             = view.FindViewById<LinearLayout>(Resource.Id.llsubHeaderMttTimer);
                    txtMTTPopUpCurrentRanking       = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpCurrentRanking);
                    txtMTTPopUpGameRoomList         = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpGameRoomList);
                    txtMTTPopUpBlindStructure       = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpBlindStructure);
                    txtMTTPopUpPrizeStructure       = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpPrizeStructure);
                    txtMTTPopUpBountyInfo           = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpBountyInfo);
                    txtMTTPopUpTourneyInfo          = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTourneyInfo);
                    txtMTTPopUpRebuyInfo            = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpRebuyInfo);
                    txtMTTPopUpTargetTourney        = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTargetTourney);
                    btnTourneyTimer                 = view.FindViewById<TextView>(Resource.Id.btnTourneyTimer);
                    pbMTTCommonTourney              = view.FindViewById<ProgressBar>(Resource.Id.pbMTTCommonTourney);
                    txtMTTPopUpTourneyStatus        = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTourneyStatus);
                    var btnClose                    = view.FindViewById<ImageView>(Resource.Id.btnClose);

                    // Closing goes through HideMTT, which this method does not otherwise call.
                    btnClose.Click += (a, b) =>
                    {
                        HideMTT();
                    };

                    var txtMTTPopUpTourneyItemDetails      = view.FindViewById<TextView>(Resource.Id.txtMTTPopUpTourneyItemDetails);
                    txtMTTPopUpTourneyItemDetails.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                    txtMTTPopUpTourneyItemDetails.Text     = currentTourneyModel.TourneyName;

                    txtMTTPopUpTournyRunningFor.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpTournyRunningForTime.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpSummaryDetails.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpPlayerRegistered.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpTourneyDetails.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpCurrentRanking.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpGameRoomList.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpBlindStructure.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpPrizeStructure.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpBountyInfo.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpTourneyInfo.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpRebuyInfo.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpTargetTourney.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    txtRegisterNow.SetTypeface(typefaceNunitoBold, TypefaceStyle.Normal);
                    // The menu is reset before handlers and visibility are set, so the popup
                    // starts with no tab highlighted until a state branch below picks content.
                    ResetMTTMenu();

                    // Each tab click goes to a handler that highlights the tab and loads that
                    // tab's content into the right-hand container.
                    txtMTTPopUpTourneyDetails.Click   += (objDetail, eDetail) =>
                    {
                        txtMTTPopUpTourneyDetails_Click(objDetail, eDetail);
                    };
                    txtMTTPopUpSummaryDetails.Click   += TxtMTTPopUpSummaryDetails_Click;
                    txtMTTPopUpPlayerRegistered.Click += txtMTTPopUpPlayerRegistered_Click;
                    txtMTTPopUpCurrentRanking.Click   += (objRank, eRank) =>
                    {
                        txtMTTPopUpCurrentRanking_Click(objRank, eRank);
                    };
                    txtMTTPopUpGameRoomList.Click += (objRoom, eRoom) =>
                    {
                        txtMTTPopUpGameRoomList_Click(objRoom, eRoom);
                    };
                    txtMTTPopUpBlindStructure.Click += (objBlind, eBlind) =>
                    {
                        txtMTTPopUpBlindStructure_Click(objBlind, eBlind);
                    };
                    txtMTTPopUpPrizeStructure.Click += (objPrize, ePrize) =>
                    {
                        txtMTTPopUpPrizeStructure_Click(objPrize, ePrize);
                    };
                    txtMTTPopUpBountyInfo.Click += (objBounty, eBounty) =>
                    {
                        txtMTTPopUpBountyInfo_Click(objBounty, eBounty);
                    };
                    txtMTTPopUpTargetTourney.Click += txtMTTPopUpTargetTourney_Click;
                    txtMTTPopUpRebuyInfo.Click     += txtMTTPopUpRebuyInfo_Click;
                    txtMTTPopUpTourneyInfo.Click   += txtMTTPopUpTourneyInfo_Click;

                    // Like the rebuy check below, a missing MttInfo hides the bounty tab.
                    if (currentTourneyModel.MttInfo != null && currentTourneyModel.MttInfo.Mttinfo.isBountyTourney)
                    {
                        txtMTTPopUpBountyInfo.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        txtMTTPopUpBountyInfo.Visibility = ViewStates.Gone;
                    }

                    // The rebuy tab has the same rule as the bounty tab: it is visible only when
                    // the model has MttInfo and the tourney is flagged for rebuys.
                    if (currentTourneyModel != null && currentTourneyModel.MttInfo != null
                        && currentTourneyModel.MttInfo.Mttinfo.isRebuy)
                    {
                        txtMTTPopUpRebuyInfo.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        txtMTTPopUpRebuyInfo.Visibility = ViewStates.Gone;
                    }

                    // When MttPrize is null, the target-tourney tab keeps whatever visibility the
                    // inflated layout gives it.
                    if (currentTourneyModel != null && currentTourneyModel.MttPrize != null)
                    {
                        // The chip type is compared case-insensitively against four standard
                        // types. Any other value, such as "Satellite", is treated as a ticket
                        // prize.
                        if (currentTourneyModel.MttPrize.MttPrizeinfo != null
                            && currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower() != "freeroll"
                            && currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower() != "real"
                            && currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower() != "promo"
                            && currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower() != "vip")
                        {
                            // The ticket name is stored upper-cased on the shared model, so
                            // "Satellite" becomes "SATELLITE" for the code that reads ticketname.
                            currentTourneyModel.ticketname     = currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToUpper();
                            txtMTTPopUpTargetTourney.Visibility = ViewStates.Visible;
                        }
                        else if (currentTourneyModel.MttPrize.MttRangeInfo != null)
                        {
                            // With a standard chip type, the tab still appears when range prize
                            // info exists.
                            txtMTTPopUpTargetTourney.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            txtMTTPopUpTargetTourney.Visibility = ViewStates.Gone;
                        }
                    }

                    // Timers from an earlier popup are detached before any branch below can start
                    // new ones, so two running-timer handlers never tick against the same labels.
                    ClearTourneyTimers();

                    // The three branches are checked in order. The ended check comes first, so a
                    // tourney that is both ended and marked running is shown as ended.
                    if (isMttEnded()) // if tourney is ended
                    {
                        txtMTTPopUpSummaryDetails.Visibility = ViewStates.Gone;
                        txtMTTPopUpGameRoomList.Visibility   = ViewStates.Gone;
                        txtMTTPopUpBlindStructure.Visibility = ViewStates.Gone;
                        txtMTTPopUpPrizeStructure.Visibility = ViewStates.Gone;
                        llsubHeaderMttTimer.Visibility       = ViewStates.Gone;
                        btnTourneyTimer.Visibility           = ViewStates.Gone;
                        txtMTTPopUpRebuyInfo.Visibility      = ViewStates.Gone;
                        txtMTTPopUpBountyInfo.Visibility     = ViewStates.Gone;
                        txtMTTPopUpTourneyInfo.Visibility    = ViewStates.Gone;

                        // In the ended state the ranking tab is relabelled and reused to show the
                        // prize summary.
                        txtMTTPopUpCurrentRanking.Text = "Prize Summary";
                        SetTourneyRunningInfoBottomBtn(false);

                        GradientDrawable drawable = new GradientDrawable();
                        drawable.SetShape(ShapeType.Rectangle);
                        drawable.SetColor(Color.ParseColor("#d5d5d5"));
                        float cornerRadius   = context.Resources.GetDimension(Resource.Dimension.tour_5);
                        drawable.SetCornerRadius(cornerRadius);

                        // The grey rounded background and grey text mark the status badge as
                        // closed. The corner radius comes from the tour_5 dimension in pixels.
                        txtMTTPopUpTourneyStatus.Background = drawable;
                        txtMTTPopUpTourneyStatus.SetTextColor(Android.Graphics.Color.ParseColor("#b3b3b3"));
                        txtMTTPopUpTourneyStatus.Text       = "Closed";

                        // The status text is trimmed and then compared case-sensitively, so only
                        // an exact "Cancelled" hides the prize summary tab as well.
                        if (currentTourneyModel.MttStatus.Status.Trim().Equals("Cancelled"))
                        {
                            txtMTTPopUpCurrentRanking.Visibility = ViewStates.Gone;
                        }

                        // Every branch ends by choosing the first content panel: details in two
                        // branches, and the summary request for registered players in the running
                        // state.
                        ShowTourneyDetails();
                    }
                    else if (isMttRunning()) // if tourney is already started
                    {
                        txtMTTPopUpTourneyStatus.Text = "RUNNING";
                        SetTourneyRunningInfoBottomBtn(false);
                        // This starts the running timer, which ClearTourneyTimers removes again on
                        // the next popup build.
                        InitiateMttTourneyRunningTimer();
                        ShowJoinTableEnabled();
                        // The registered-players tab is hidden once the tourney runs, because the
                        // ranking tab takes its place.
                        txtMTTPopUpPlayerRegistered.Visibility = ViewStates.Gone;

                        // Only registered players see the summary. The loader stays visible until
                        // the summary response hides it.
                        if (currentTourneyModel.IsAlreadyRegistered)
                        {
                            ShowCommonTourneyLoader();
                            txtMTTPopUpSummaryDetails.Visibility = ViewStates.Visible;
                            CommandSendToShowSummaryDetails();
                        }
                        else
                        {
                            txtMTTPopUpSummaryDetails.Visibility = ViewStates.Gone;
                            ShowTourneyDetails();
                        }
                    }
                    else // if tourney is not started and not over yet.
                    {
                        // Before the start there are no rankings, room list or running timer, so
                        // those views are hidden and the bottom bar is switched to its register
                        // mode with true.
                        txtMTTPopUpSummaryDetails.Visibility    = ViewStates.Gone;
                        txtMTTPopUpCurrentRanking.Visibility    = ViewStates.Gone;
                        txtMTTPopUpGameRoomList.Visibility      = ViewStates.Gone;
                        llsubHeaderMttTimer.Visibility          = ViewStates.Gone;
                        btnTourneyTimer.Visibility              = ViewStates.Gone;
                        SetTourneyRunningInfoBottomBtn(true);
                        ShowTourneyDetails();
                    }

                    // The finished view is passed out only after all setup has succeeded.
                    lobbyPopupContainer.Invoke(view);

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "ShowMTTRunningPopup");
                }

            });
        }

        /// <summary>
        /// Shows the popup's progress bar from any thread. If the popup has not been built yet, the
        /// null check makes this a no-op.
        /// </summary>
        private void ShowCommonTourneyLoader()
        {
            context.RunOnUiThread(() =>
            {
                if (pbMTTCommonTourney != null)
                {
                    pbMTTCommonTourney.Visibility = ViewStates.Visible;
                }
            });
        }

        /// <summary>
        /// Public counterpart of ShowCommonTourneyLoader, with the same UI-thread marshalling and
        /// the same null check.
        /// </summary>
        public void HideCommonTourneyLoader()
        {
            context.RunOnUiThread(() =>
            {
                if (pbMTTCommonTourney != null)
                {
                    pbMTTCommonTourney.Visibility = ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// A tap always re-highlights the tab, but the summary request is sent only when the tapped
        /// tab differs from the last one, so repeated taps do not send duplicate requests.
        /// </summary>
        private void TxtMTTPopUpSummaryDetails_Click(object sender, EventArgs e)
        {
            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpSummaryDetails);
            // The sender's label is compared with the last tapped label. Two tabs that show the
            // same text would therefore count as the same tab.
            if (prevMTTPopupClick == ((TextView)sender).Text) return;
            prevMTTPopupClick      = txtMTTPopUpSummaryDetails.Text;
            CommandSendToShowSummaryDetails();
        }

        private void txtMTTPopUpPlayerRegistered_Click(object sender, EventArgs e)
        {
            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpPlayerRegistered);
            if (prevMTTPopupClick == ((TextView)sender).Text) return;
            prevMTTPopupClick       = txtMTTPopUpPlayerRegistered.Text;
            ShowRegisteredPlayers();
        }

        /// <summary>
        /// Swaps the right-hand container for the registered-players view, wires the page arrows
        /// and requests page 1. Calling it again discards the accumulated list and starts again
        /// from the first page.
        /// </summary>
        private void ShowRegisteredPlayers()
        {
            ShowCommonTourneyLoader();
            // Clearing this flag tells the rest of the partial class that the right-hand panel no
            // longer shows the prize summary.
            isPrizeSummary = false;
            ResetMTTMenu();
            SelectedMenuTab(txtMTTPopUpPlayerRegistered);
            LinearLayout.LayoutParams rightConatinerParam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            View rankingContainerView              = context.LayoutInflater.Inflate(Resource.Layout.activityMTTRegisteredPlayersDetailsContainer, null);
            // The container and the inflated view share one LayoutParams instance, so both fill
            // the popup.
            llMTTPopUpRightContainer.LayoutParameters = rankingContainerView.LayoutParameters = rightConatinerParam;
            tblMTTPopUpPlayerRegistered               = rankingContainerView.FindViewById<TableLayout>(Resource.Id.tblMTTPopUpPlayerRegistered);
            img_scroll_up_PlayerRegistered_r          = rankingContainerView.FindViewById<ImageView>(Resource.Id.img_scroll_up_PlayerRegistered_r);
            img_scroll_down_PlayerRegistered_r        = rankingContainerView.FindViewById<ImageView>(Resource.Id.img_scroll_down_PlayerRegistered_r);
            LLPleaseWaitMttPopup                      = rankingContainerView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitMttPopup);
            ProgressBarLoader                         = rankingContainerView.FindViewById<ProgressBar>(Resource.Id.ProgressBarLoader);

            img_scroll_down_PlayerRegistered_r.Click += (a, b) =>
            {
                ShowMttlobbyPopupLoader();
                // The page index is changed before the request is sent, and there is no upper
                // bound here. Scrolling up stops at page 1.
                currentTourneyModel.CurrentPageIndex++;
                TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);
            };

            // Together with the guard, the page index never drops below 1, so the scroll math in
            // BindListViewWithRegisteredPlayer never gives a negative position.
            img_scroll_up_PlayerRegistered_r.Click += (a, b) =>
            {
                if (currentTourneyModel.CurrentPageIndex <= 1) return;
                ShowMttlobbyPopupLoader();
                currentTourneyModel.CurrentPageIndex--;
                TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);
            };

            // A new empty list makes the next BindListViewWithRegisteredPlayer call start the
            // merge from scratch rather than keep rows from an earlier visit.
            previousListData = new List<MttRank>();
            currentTourneyModel.isregisterplayerclick = true;
            // The page is reset to 1 before the request, so the request and the later scroll
            // position both refer to page 1.
            currentTourneyModel.CurrentPageIndex   = 1;
            TourneyLobbyController.Current.RequestRankListPerPage(currentTourneyModel.RoomName, currentTourneyModel.CurrentPageIndex);
            // The previous tab content is removed only now, after the request has been sent, and
            // is replaced with the new container.
            llMTTPopUpRightContainer.RemoveAllViews();
            llMTTPopUpRightContainer.Visibility = ViewStates.Visible;
            llMTTPopUpRightContainer.AddView(rankingContainerView);
        }

        /// <summary>
        /// Stops the blind-structure timer, then the running timer and the start timer on the
        /// current model. A null model or a missing timer is skipped, so this can run on every
        /// popup build.
        /// </summary>
        public void ClearTourneyTimers()
        {
            ClearMttBlindStructureTimer();
            if (currentTourneyModel != null && currentTourneyModel.MttTourneyRunningTimer != null)
            {
                // The handler is detached before Dispose because a System.Timers.Timer can still
                // raise Elapsed once after disposal if a tick was already queued.
                currentTourneyModel.MttTourneyRunningTimer.Elapsed -= MttRunningTimer_Elapsed;
                currentTourneyModel.MttTourneyRunningTimer.Dispose();
                // Setting the field to null lets later null checks treat the timer as stopped.
                currentTourneyModel.MttTourneyRunningTimer          = null;
            }
            if (currentTourneyModel != null && currentTourneyModel.MttTourneyStartTimer != null)
            {
                currentTourneyModel.MttTourneyStartTimer.Elapsed -= MttTourneyStartTimer_Elapsed;
                currentTourneyModel.MttTourneyStartTimer.Dispose();
                currentTourneyModel.MttTourneyStartTimer          = null;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread for each tick of the start timer and marshals to the UI
        /// thread, where it updates the registration-end countdown or finishes it. All exceptions
        /// are logged and the tick is dropped.
        /// </summary>
        private void MttTourneyStartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (currentTourneyModel != null && currentTourneyModel.MttInfo != null)
                    {
                        DateTime? mttStartDate = null;
                        // With late registration the remaining time is recalculated on each tick
                        // from the late-registration end time and the server clock, so the
                        // countdown corrects any drift.
                        if (GetMttLateRegEndTime() != null && currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                        {
                            mttStartDate          = GetMttLateRegEndTime();
                            tstourneyStartTimer   = mttStartDate.Value - GlobalApp.Current.ServerDateTime;
                        }
                        else
                        {
                            // The registration-end text is parsed with a fixed en-US pattern, for
                            // example "Mar 5, 2024 18:30:00". A string in any other format throws,
                            // and the catch below logs it. On this path tstourneyStartTimer is not
                            // recalculated, so the countdown continues from the value it already
                            // holds.
                            mttStartDate          = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.rget.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        
                        // One second is taken off on every tick, including right after the
                        // late-registration recalculation.
                        tstourneyStartTimer = tstourneyStartTimer.Subtract(TimeSpan.FromSeconds(1));
                        LogManager.WriteToFile($"mttStartDate = {mttStartDate} GlobalApp.Current.ServerDateTime = {GlobalApp.Current.ServerDateTime}");
                        // Zero still counts as running, so the last tick before expiry shows "00
                        // seconds".
                        if (tstourneyStartTimer.TotalSeconds >= 0)
                        {
                            // Each unit is split into its tens digit and its ones digit so it
                            // always shows at least two digits. For 1 day 5 hours the result is
                            // "0","1" and "0","5", which reads "01 days 05 hours". For 103 days
                            // the tens part is "10", which gives "103".
                            var currentDay      = (tstourneyStartTimer.Days / 10).ToString();
                            var currentDay1     = (tstourneyStartTimer.Days % 10).ToString();
                            var currentHrs      = (tstourneyStartTimer.Hours / 10).ToString();
                            var currentHrs1     = (tstourneyStartTimer.Hours % 10).ToString();
                            var currentMin      = (tstourneyStartTimer.Minutes / 10).ToString();
                            var currentMin1     = (tstourneyStartTimer.Minutes % 10).ToString();
                            var currentS        = (tstourneyStartTimer.Seconds / 10).ToString();
                            var currentS1       = (tstourneyStartTimer.Seconds % 10).ToString();

                            if (txtMTTPopUpRegistrationEnd != null)
                            {
                                LogManager.WriteToFile(currentHrs + currentHrs1 + " hours " + currentMin + currentMin1 + " min");
                                // The three OR clauses together mean "not both digits are zero".
                                // The label shows the largest non-zero unit together with the next
                                // smaller one. For example, 0 days, 2 hours and 7 minutes skips
                                // the days and reads "02 hours 07 min".
                                if (currentDay != "0" && currentDay1 != "0" || currentDay == "0" && currentDay1 != "0" || currentDay != "0" && currentDay1 == "0")
                                {
                                    txtMTTPopUpRegistrationEnd.Text   = currentDay + currentDay1 + " days " + currentHrs + currentHrs1 + " hours";
                                }
                                else if (currentHrs != "0" && currentHrs1 != "0" || currentHrs == "0" && currentHrs1 != "0" || currentHrs != "0" && currentHrs1 == "0")
                                {
                                    txtMTTPopUpRegistrationEnd.Text   = currentHrs + currentHrs1 + " hours " + currentMin + currentMin1 + " min";
                                }
                                else if (currentMin != "0" && currentMin1 != "0" || currentMin == "0" && currentMin1 != "0" || currentMin != "0" && currentMin1 == "0")
                                {
                                    txtMTTPopUpRegistrationEnd.Text   = currentMin + currentMin1 + " min " + currentS + currentS1 + " sec";
                                }
                                else
                                {
                                    // Less than a minute left shows only seconds, for example 45 s
                                    // gives "45 seconds".
                                    txtMTTPopUpRegistrationEnd.Text   = currentS + currentS1 + " seconds";
                                }
                            }
                        }
                        else if (currentTourneyModel.MttTourneyStartTimer != null)
                        {
                            // After expiry the start timer is stopped and disposed from inside its
                            // own tick. The late-registration row is then hidden, and the label
                            // shows the formatted registration-end date instead of a countdown.
                            currentTourneyModel.MttTourneyStartTimer.Stop();
                            currentTourneyModel.MttTourneyStartTimer.Enabled = false;
                            currentTourneyModel.MttTourneyStartTimer.Dispose();
                            trBlingLevel_LateReg.Visibility                  = ViewStates.Gone;
                            txtMTTPopUpRegistrationEnd.Text                  = Utility.ParseTourneyDate(currentTourneyModel.MttInfo.Mttinfo.rget);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "MttTourneyStartTimer_Elapsed");
                }
            });
        }
    }
}
