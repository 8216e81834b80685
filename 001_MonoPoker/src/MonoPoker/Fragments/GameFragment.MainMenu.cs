/*
 * Drives the in-game main menu popup of the poker table fragment. The menu button toggles the
 * popup, and its Selected state records whether the menu is open. Opening it inflates a new header
 * view, greys out or enables each item from the current view-model state (tournament type, dynamic
 * room, winner in progress, rebuy eligibility) and attaches click handlers. It then positions a
 * tooltip arrow under the menu button once layout has run. Most UI changes are posted through
 * RunOnUiThread, and failures are written to LogManager under a tag per area instead of
 * propagating.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Utilities;
using MonoPoker.Helpers;
using Exception = System.Exception;
using Color = Android.Graphics.Color;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Hides the soft keyboard for whichever view currently holds focus in the activity; any
        /// exception is logged under the LOBBY tag and swallowed.
        /// </summary>
        private void HideKeyboardAll()
        {
            try
            {
                var imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                // With no focused view there is no window token to pass, so nothing is hidden in
                // that case.
                if (imm != null && ((Android.App.Activity)Activity).CurrentFocus != null)
                    imm.HideSoftInputFromWindow(((Android.App.Activity)Activity).CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "HideKeyboardAll");
            }
        }

        /// <summary>
        /// Shows the contest popup's wait overlay and spinner on the UI thread; if either view is
        /// still null, the call does nothing.
        /// </summary>
        private void ShowContestPopupLoader()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (LLPleaseWaitContestPopup != null && ContestProgressBarLoader != null)
                    {
                        LLPleaseWaitContestPopup.Visibility = ViewStates.Visible;
                        ContestProgressBarLoader.Visibility = ViewStates.Visible;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "ShowContestPopupLoader");
                }
            });
        }

        /// <summary>
        /// Reverses ShowContestPopupLoader using Gone, so the overlay and spinner also stop taking
        /// layout space.
        /// </summary>
        private void HideContestPopupLoader()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (LLPleaseWaitContestPopup != null && ContestProgressBarLoader != null)
                    {
                        LLPleaseWaitContestPopup.Visibility = ViewStates.Gone;
                        ContestProgressBarLoader.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "HideContestPopupLoader");
                }
            });
        }
        /// <summary>
        /// Uses btnMenu.Selected as the open flag, which ExpandMainMenu sets to true. Opening first
        /// closes the achievement menu. Either way the seat options and key pad popups are
        /// dismissed afterwards.
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            if (!btnMenu.Selected)
            {
                CloseAchievementMenu();
                ExpandMainMenu();
            }
            else
            {
                CloseMainMenu();
            }
            RemoveSeatOptionsPopup();
            CloseKeyPadPopup();
        }
        /// <summary>
        /// Refreshes the menu items that depend on live game state and can be called repeatedly;
        /// ExpandMainMenu calls it right after rebuilding the header.
        /// </summary>
        private void UpdateMainMenu()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (btnHdExitRoom != null)
                    {
                        // Exit is blocked only while a winner is being processed and the player is
                        // seated, so a spectator can always leave.
                        if (CurrentViewModel.IsWinnerExecuting && CurrentViewModel.IsTakeSeat)
                        {
                            btnHdExitRoom.SetTextColor(Color.ParseColor("#666666"));
                            btnHdExitRoom.Enabled = false;
                            btnHdExitRoom.Clickable = false;
                        }
                        else
                        {
                            btnHdExitRoom.SetTextColor(Color.ParseColor("#ffffff"));
                            btnHdExitRoom.Enabled = true;
                            btnHdExitRoom.Clickable = true;
                        }
                    }
                    // When the contest button is selected, the right-hand content holder setter is
                    // run again with true.
                    if (btnContest != null && btnContest.Selected)
                    {
                        PopUpRightContentHolderSetter(true);
                    }
                    // The sit-out view is shown again whenever the table settings flag is set.
                    if (CurrentViewModel.isTableSettingOpened == true)
                    {
                        ShowSitout();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MAIN_MENU, ex, "UpdateMainMenu");
                }
            });
        }
        /// <summary>
        /// Proceeds only when PopUpRightContentHolderSetter(false) returns true. Each opening
        /// inflates a new header, so the btnHd* fields and txtHdStats are reassigned to the new
        /// views.
        /// </summary>
        private void ExpandMainMenu()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                if (PopUpRightContentHolderSetter(false))
                {
                    llHdPopUpContent.Visibility = ViewStates.Visible;
                    // Closes the money bag and settings popups so they do not overlap the menu.
                    HideMoneyBagPopup();
                    CloseSettingPopup();

                    var param = new LinearLayout.LayoutParams(
                            LinearLayout.LayoutParams.MatchParent,
                            LinearLayout.LayoutParams.MatchParent);
                    // Inflated with a null parent, so MatchParent layout parameters are assigned
                    // explicitly on the next line.
                    View opentableheader = ((Android.App.Activity)mActivity).LayoutInflater.Inflate(Resource.Layout.gameboardhdcgopenedtabmain, null);
                    opentableheader.LayoutParameters = param;
                    // The arrow is looked up on the fragment's root view v, not in the header. Its
                    // margin is reset to zero and it stays hidden until SetToolTip places it.
                    LinearLayout opentablearrow = v.FindViewById<LinearLayout>(Resource.Id.llHdCgBackshowOpenedTableHolder);
                    LinearLayout.LayoutParams opentablearrowparams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                    opentablearrowparams.LeftMargin = 0;
                    opentablearrow.LayoutParameters = opentablearrowparams;
                    opentablearrow.Visibility = ViewStates.Gone;

                    txtHdStats = opentableheader.FindViewById<TextView>(Resource.Id.hdCgStatus);
                    btnHdNextRoom = opentableheader.FindViewById<TextView>(Resource.Id.hdCgNextTable);
                    btnHdPreferences = opentableheader.FindViewById<TextView>(Resource.Id.hdCgPreferences);
                    btnHdGameInfo = opentableheader.FindViewById<TextView>(Resource.Id.hdCgGameInfo);
                    btnHdExitRoom = opentableheader.FindViewById<TextView>(Resource.Id.hdCgExitTable);
                    btnHdTopUp = opentableheader.FindViewById<TextView>(Resource.Id.hdCgTopUp);
                    imgTopUpNotification = opentableheader.FindViewById<ImageView>(Resource.Id.imgTopUpNotification);

                    btnHdNextRoom.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    btnHdPreferences.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    btnHdGameInfo.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    btnHdExitRoom.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    btnHdTopUp.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                    txtHdStats.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);

                    // The game type is trimmed before comparison. For MTT and STT the top-up item
                    // is made Invisible, which keeps its space, and the game info label becomes
                    // INFO.
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim() == "STT")
                    {
                        btnHdTopUp.Visibility = ViewStates.Invisible;
                        btnHdGameInfo.Text = "INFO";
                    }
                    // In MTT, next-table is disabled and the status item becomes REBUY, whose
                    // enabled state then comes from the rebuy rules in UpdateInstantRebuy.
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                    {
                        btnHdNextRoom.SetTextColor(Color.ParseColor("#666666"));
                        btnHdNextRoom.Enabled = false;
                        btnHdNextRoom.Clickable = false;
                        txtHdStats.Text = "REBUY";
                        UpdateInstantRebuy();
                    }
                    // In STT, the status item is greyed out and cannot be clicked.
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "STT")
                    {
                        txtHdStats.SetTextColor(Color.ParseColor("#666666"));
                        txtHdStats.Enabled = false;
                        txtHdStats.Clickable = false;
                    }
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim() == "STT")
                    {
                        btnHdTopUp.Visibility = ViewStates.Invisible;
                        btnHdGameInfo.Text = "INFO";
                    }
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                    {
                        btnHdNextRoom.SetTextColor(Color.ParseColor("#666666"));
                        btnHdNextRoom.Enabled = false;
                        btnHdNextRoom.Clickable = false;
                        txtHdStats.Text = "REBUY";
                        UpdateInstantRebuy();
                    }
                    // A non-dynamic room disables next-table whatever the game type is.
                    if (!CurrentViewModel.roomInfo.isDynamic)
                    {
                        btnHdNextRoom.SetTextColor(Color.ParseColor("#666666"));
                        btnHdNextRoom.Enabled = false;
                        btnHdNextRoom.Clickable = false;
                    }
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "STT")
                    {
                        txtHdStats.SetTextColor(Color.ParseColor("#666666"));
                        txtHdStats.Enabled = false;
                        txtHdStats.Clickable = false;
                    }

                    // This lambda already runs on the UI thread, so RunOnUiThread inside
                    // UpdateMainMenu executes at once and applies the exit rule to the newly found
                    // btnHdExitRoom.
                    UpdateMainMenu();

                    // Handlers go onto views that were just inflated, so they never stack on views
                    // that already had them.
                    btnHdNextRoom.Click += btnHdNextRoom_Click;
                    btnHdExitRoom.Click += btnHdExitRoom_Click;
                    btnHdTopUp.Click += btnHdTopUp_Click;
                    btnHdPreferences.Click += btnHdPreferences_Click;
                    btnHdGameInfo.Click += btnHdGameInfo_Click;
                    txtHdStats.Click += txtHdStats_Click;
                    EnableDisablePreferenceTab();

                    // Marks the menu as open, so the next btnMenu_Click closes it.
                    btnMenu.Selected = true;
                    // Clears any previous popup content before the new header is added.
                    HdPopUpRightContentHolder.RemoveAllViews();
                    HdPopUpRightContentHolder.AddView(opentableheader);
                    HdPopUpContentHolder.Visibility = ViewStates.Visible;
                    // Post defers positioning until after layout, when widths and on-screen
                    // locations are no longer zero.
                    HdPopUpRightContentHolder.Post(() =>
                    {
                        SetToolTip(HdPopUpRightContentHolder, btnMenu, opentablearrow);
                    });
                }
            });
        }

        /// <summary>
        /// Sets the arrow's left margin, and in one case the popup's right margin, so the arrow
        /// points at the container view. If neither branch applies, the margin stays 0. An
        /// exception, for example when the popup's parameters are not RelativeLayout ones, is
        /// logged.
        /// </summary>
        private void SetToolTip(View popup, View container, View tooltip)
        {
            try
            {
                DisplayMetrics displayMetrics = new DisplayMetrics();
                ((Android.App.Activity)mActivity).WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
                int[] containerLocation = new int[2];
                container.GetLocationOnScreen(containerLocation);
                int containerWidth = container.Width;
                int containerHeight = container.Height;
                int popupWidth = popup.Width;
                int popupHeight = popup.Height;
                int[] popupLocation = new int[2];
                popup.GetLocationOnScreen(popupLocation);
                int tooltipWidth = tooltip.Width;
                int tooltipHeight = tooltip.Height;
                int[] tooltipLocation = new int[2];
                tooltip.GetLocationOnScreen(tooltipLocation);

                LinearLayout.LayoutParams tooltipLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                if (containerLocation[0] >= popupLocation[0])
                {
                    // For example, with the container at x=900 and the popup at x=600, the arrow's
                    // LeftMargin becomes 300.
                    tooltipLayoutParams.LeftMargin = containerLocation[0] - popupLocation[0];
                }
                else if (containerLocation[0] < popupLocation[0] && (containerLocation[0] - (popupWidth / 2)) > 0)
                {
                    // Requires the popup to sit in a RelativeLayout; otherwise the cast throws and
                    // the catch below handles it.
                    RelativeLayout.LayoutParams popupLayoutParams = (RelativeLayout.LayoutParams)popup.LayoutParameters;
                    // This value is the screen width to the right of the container's right edge.
                    int spaceOnLeft = displayMetrics.WidthPixels - (containerLocation[0] + containerWidth);
                    int distanceBetweenMidPoints = (popupWidth / 2) - (tooltipWidth / 2);
                    int rightMargin = spaceOnLeft - (distanceBetweenMidPoints);
                    popupLayoutParams.RightMargin = rightMargin;
                    popup.LayoutParameters = popupLayoutParams;
                    int sizeContainerToolTipDiffernece = (containerWidth - tooltipWidth);
                    int containerleftmargiandpopupmargindiff = containerLocation[0] - popupLocation[0];
                    // Worked case: screen 1920, container x=400 and width 100, popup x=600 and
                    // width 800, tooltip width 40. That gives spaceOnLeft=1420, midpoint
                    // distance=380, rightMargin=1040, size difference=60, offset=-200, so
                    // LeftMargin=-200+30+1040=870.
                    tooltipLayoutParams.LeftMargin = containerleftmargiandpopupmargindiff + (sizeContainerToolTipDiffernece / 2) + rightMargin;
                }
                tooltip.LayoutParameters = tooltipLayoutParams;
                tooltip.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "SetToolTip");
            }
        }

        /// <summary>
        /// Mirrors enableDisablePreferenceTab onto the preferences item as white and clickable or
        /// grey and disabled; it is skipped before the header exists.
        /// </summary>
        private void EnableDisablePreferenceTab()
        {
            if (btnHdPreferences != null)
            {
                if (CurrentViewModel.enableDisablePreferenceTab)
                {
                    btnHdPreferences.SetTextColor(Color.ParseColor("#ffffff"));
                    btnHdPreferences.Enabled = true;
                    btnHdPreferences.Clickable = true;
                }
                else
                {
                    btnHdPreferences.SetTextColor(Color.ParseColor("#666666"));
                    btnHdPreferences.Enabled = false;
                    btnHdPreferences.Clickable = false;
                }
            }
        }
        /// <summary>
        /// REBUY is enabled only when rebuy is on, no instant rebuy is pending, the player is
        /// seated and chips left are at or below rebuyThreshold. With a threshold of 1000, 800
        /// chips enables it and 1200 disables it.
        /// </summary>
        private void UpdateInstantRebuy()
        {
            // txtHdStats is null until ExpandMainMenu has run at least once.
            if (txtHdStats == null)
            {
                return;
            }
            if (CurrentViewModel.isRebuyEnabled && !CurrentViewModel.isInstantRebuyPending && GetMyChipsLeft() <= CurrentViewModel.rebuyThreshold && CurrentViewModel.IsTakeSeat)
            {
                txtHdStats.SetTextColor(Color.ParseColor("#ffffff"));
                txtHdStats.Enabled = true;
                txtHdStats.Clickable = true;
            }
            else
            {
                txtHdStats.SetTextColor(Color.ParseColor("#666666"));
                txtHdStats.Enabled = false;
                txtHdStats.Clickable = false;
            }
        }

        /// <summary>
        /// Derives IsTopUp and an alert message from topUpResponse, comparing the status
        /// case-insensitively after trimming.
        /// </summary>
        private void ShowTopUpStatus()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                string info = string.Empty;
                if (CurrentViewModel.topUpResponse != null)
                {
                    // With empty info, PENDING sets IsTopUp, SUCCESS clears it and any other
                    // status leaves it unchanged. With non-empty info, IsTopUp is always cleared.
                    if (string.IsNullOrEmpty(CurrentViewModel.topUpResponse.info) || CurrentViewModel.topUpResponse.info == "")
                    {
                        if (CurrentViewModel.topUpResponse.status.Trim().ToUpper() == "PENDING")
                        {
                            CurrentViewModel.IsTopUp = true;
                        }
                        else if (CurrentViewModel.topUpResponse.status.Trim().ToUpper() == "SUCCESS")
                        {
                            CurrentViewModel.IsTopUp = false;
                        }
                    }
                    else if (!string.IsNullOrEmpty(CurrentViewModel.topUpResponse.info) && CurrentViewModel.topUpResponse.status.Trim().ToUpper() == "FAILED")
                    {
                        CurrentViewModel.IsTopUp = false;
                    }
                    else
                    {
                        CurrentViewModel.IsTopUp = false;
                    }

                    // PENDING and SUCCESS use fixed texts, FAILED shows the response's info text
                    // and clears IsTopUp, and any other status falls back to a pending message.
                    if (CurrentViewModel.topUpResponse.status.Trim().ToUpper() == "PENDING")
                    {
                        info = "Top up pending";
                    }
                    else if (CurrentViewModel.topUpResponse.status.Trim().ToUpper() == "SUCCESS")
                    {
                        info = "Top up added successfully";
                    }
                    else if (CurrentViewModel.topUpResponse.status.Trim().ToUpper() == "FAILED")
                    {
                        info = CurrentViewModel.topUpResponse.info;
                        CurrentViewModel.IsTopUp = false;
                    }
                    else
                    {
                        info = "Top Up Pending";
                    }

                    // When chipsAdded is nonzero, the added and total chip lines are appended with
                    // br tags, both formatted by ToIndianFormat using the table's decimal flag.
                    if (CurrentViewModel.topUpResponse.chipsAdded != 0)
                    {
                        info += "<br/>Chips Added : " + CurrentViewModel.topUpResponse.chipsAdded.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        info += "<br/>Total Chips : " + CurrentViewModel.topUpResponse.totalChips.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    }
                }
                else if (CurrentViewModel.topUpResponse == null)
                {
                    info = "Top Up Pending";
                }
                else
                {
                    info = "Top Up Pending";
                }
                // Shows the message in an alert titled Top Up with an ok button.
                ShowAlertBox("Top Up", info, "ok", -1);
            });
        }
    }
}
