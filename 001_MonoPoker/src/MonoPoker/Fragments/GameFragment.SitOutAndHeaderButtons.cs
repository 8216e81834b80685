/*
 * Handles the table header's controls: the sit-out and leave-seat toggles, the stats popup, top-up
 * checks, exit, next room, back to lobby, and sit-out on all ring tables. Most handlers read flags
 * on CurrentViewModel and send a request through GameController or LobbyController rather than
 * changing the table themselves. The header popup holders (HdPopUpContentHolder with its inner
 * HdPopUpRightContentHolder) are shared: the stats handler fills them, and the close methods empty
 * and hide them. Top-up runs in two steps: a handler sets IsTopUpRequest and TopUp_Clicked and
 * calls SendAccountRequest, and ShowTopUp later reads TopUp_Clicked to choose which alert to show.
 * Methods that may run off the UI thread wrap their view work in mActivity.RunOnUiThread.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Microsoft.AppCenter.Analytics;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Tourney;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using Newtonsoft.Json;
using Square.Picasso;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Logging;
using Sfs2X.Util;
using System;
using System.Collections.Concurrent;
using System.Runtime;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Header Toggle Switch buttons Methods
        /// <summary>
        /// Sets the sit-out setting checked and the next-big-blind setting unchecked, so the two
        /// behave as exclusive options. The first PostSitOut argument is the opposite of
        /// IsSitoutRequested, so each click flips the request. An eliminated player starts a top-up
        /// instead.
        /// </summary>
        public void chkSitOut_Click()
        {
            try
            {
                // Does nothing at all while ConnectionState reports IsMySelfNull, so neither
                // setting changes.
                if (!ConnectionState.IsMySelfNull)
                {
                    HidePreviousToastMsg();
                    // Both flags change before any request goes out, and they are not rolled back
                    // if the request or the catch below runs.
                    sitoutSetting.isChecked = true;
                    sitoutNextHandSetting.isChecked = false;

                    if (!CurrentViewModel.IsSitoutEliminated)
                    {
                        // Not yet requested sends true to ask for sit-out; already requested sends
                        // false to cancel it. The second argument, false, marks this as the plain
                        // sit-out and not the next-big-blind variant.
                        if (!CurrentViewModel.IsSitoutRequested)
                        {
                            GameController.Current.PostSitOut(true, false, CurrentViewModel.RoomName);
                        }
                        else
                        {
                            GameController.Current.PostSitOut(false, false, CurrentViewModel.RoomName);
                        }
                    }
                    else //TOPUP
                    {
                        // TopUp_Clicked is false here, unlike the header top-up button. In a VIP
                        // room without enough balance, ShowTopUp then shows the "insufficientchip"
                        // alert instead of the plain "ok" one.
                        CurrentViewModel.IsTopUpRequest = true;
                        CurrentViewModel.TopUp_Clicked = false;
                        SendAccountRequest();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under GAMEAREA and swallowed, so a failed click leaves the
                // checkbox flags as already set above.
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "chkSitOut_Click");
            }
        }

        /// <summary>
        /// Mirror of chkSitOut_Click for sitting out at the next big blind. It checks only this
        /// setting and flips IsSitoutSitoutNextBB through PostSitOut with true as the second
        /// argument. It has no eliminated or top-up branch.
        /// </summary>
        public void chkSitOutNextBB_Click()
        {
            try
            {
                if (!ConnectionState.IsMySelfNull)
                {
                    HidePreviousToastMsg();
                    sitoutSetting.isChecked = false;
                    sitoutNextHandSetting.isChecked = true;

                    // Not yet set sends true to request it; already set sends false to withdraw
                    // it.
                    if (!CurrentViewModel.IsSitoutSitoutNextBB)
                    {
                        GameController.Current.PostSitOut(true, true, CurrentViewModel.RoomName);
                    }
                    else
                    {
                        GameController.Current.PostSitOut(false, true, CurrentViewModel.RoomName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "chkSitOutNextBB_Click");
            }
        }

        /// <summary>
        /// Works in two modes. With a null or empty msg it handles the user's click. With a message
        /// it syncs the checkbox to CurrentViewModel.lsnh and then shows that message as a toast,
        /// or rebinds the settings grid when the message is "NA".
        /// </summary>
        public void chkLeaveSeatNextHand_Click(string msg = null)
        {
            try
            {
                if (string.IsNullOrEmpty(msg))
                {
                    if (!ConnectionState.IsMySelfNull)
                    {
                        // Stays 0 unless every hand-challenge condition below holds, so any
                        // missing challenge data skips the warning and sends the request directly.
                        int remainingHands = 0;

                        // The !lsnh test means the warning appears only when turning leave-seat
                        // on. Turning it off is never blocked. The challenge also needs a
                        // non-empty ln, because ln is placed into the message.
                        if (!CurrentViewModel.lsnh && GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ldata != null && CurrentViewModel.IsHandChallengable && handcountLL.Visibility == ViewStates.Visible && !string.IsNullOrEmpty(GlobalApp.Current.handChallengeStatus.ldata.ln))
                        {
                            int playedHands = CurrentViewModel.HandChallengeCount;
                            // target is converted with Convert.ToInt32. A value that cannot be
                            // converted throws, and the catch below logs it, so no request is
                            // sent.
                            int handChallengeTarget = Convert.ToInt32(GlobalApp.Current.handChallengeStatus.ldata.target);
                            // Example: target 20 with 14 hands played gives 6 remaining, so the
                            // warning is shown. With 20 or more played the result is 0 or
                            // negative, and the request goes straight out.
                            remainingHands = handChallengeTarget - playedHands;
                        }

                        if (remainingHands > 0)
                        {
                            // "X" in the template becomes the remaining count and "CN" becomes ln,
                            // so a 6-hand shortfall shows 6 where X was.
                            msg = MsgConstant.handchallengeExitRoomMessage.Replace("X", remainingHands.ToString()).Replace("CN", GlobalApp.Current.handChallengeStatus.ldata.ln);
                            // The player only gets a confirm alert here; no leave-seat request is
                            // sent from this branch.
                            ShowAlertBox("Exit Room HandChallenges", msg, "confirm", 100);
                        }
                        else
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                HidePreviousToastMsg();
                            });
                            // Sends the opposite of the current lsnh, so the click toggles
                            // leave-seat-next-hand. The checkbox is updated later, when the
                            // message mode of this method runs.
                            GameController.Current.SendLeaveSeatNextHand(!CurrentViewModel.lsnh, CurrentViewModel.RoomName);
                        }
                    }
                }
                else
                {
                    // The checkbox follows lsnh from the view model, not the click, so it shows
                    // the state the view model holds.
                    leaveSeatNexthandSetting.isChecked = CurrentViewModel.lsnh;

                    // "NA" means no toast. Only the settings grid is rebound on the UI thread so
                    // it reflects the new state.
                    if (msg != "NA")
                    {
                        // A fresh ToastEntity is built each time with duration 3, shown, and the
                        // settings popup is closed.
                        CurrentViewModel.toastEntity = new ToastEntity();
                        CurrentViewModel.toastEntity.duration = 3;
                        CurrentViewModel.toastEntity.msg = msg;
                        ShowToastMsg();
                        CloseSettingPopup();
                    }
                    else
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            BindSettingsGridview();
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "chkLeaveSeatNextHand_Click");
            }
        }

        /// <summary>
        /// Clears and hides the header popup and resets btnContest, unless a child tagged
        /// "11110000" is present while HandChallengeAnimLock is set. It returns false when the
        /// popup was kept and true otherwise, including when either holder is null.
        /// </summary>
        private bool PopUpRightContentHolderSetter(bool tobegone)
        {
            bool status = false;

            if (HdPopUpRightContentHolder != null)
            {
                if (HdPopUpContentHolder != null)
                {
                    View childV_ = null;
                    int childC_ = HdPopUpRightContentHolder.ChildCount;

                    for (int i = 0; i < childC_; ++i)
                    {
                        childV_ = HdPopUpRightContentHolder.GetChildAt(i);

                        // Children are compared by the string form of Tag. The lock is tested only
                        // for a matching child, and the loop stops at the first match found while
                        // the lock is on.
                        if (childV_ != null && childV_.Tag != null && childV_.Tag.ToString() == "11110000")
                        {
                            if (HandChallengeAnimLock)
                            {
                                status = true;
                                break;
                            }
                        }
                    }

                    if (!status)
                    {
                        // Clearing empties the inner holder before hiding the outer one, so the
                        // next popup starts from an empty container.
                        HdPopUpRightContentHolder.RemoveAllViews();
                        HdPopUpContentHolder.Visibility = ViewStates.Gone;

                        if (btnContest != null)
                        {
                            // Tag 0, not selected, enabled and fully opaque put btnContest back in
                            // its default state whenever the popup is cleared.
                            btnContest.Tag = 0;
                            btnContest.Selected = false;
                            btnContest.Enabled = true;
                            btnContest.Alpha = 1f;
                        }
                    }
                }
            }
            return !status;
        }

        /// <summary>
        /// Puts btnMenu back to unselected with Tag 0, then closes the header popup. The return
        /// value of PopUpRightContentHolderSetter is ignored, so a popup kept by the animation lock
        /// stays open while the other popups below still close.
        /// </summary>
        public void CloseMainMenu()
        {
            LogManager.WriteToFile(LogManager.LogTags.MAIN_MENU, "CloseMainMenu", "Closing header main menu", CurrentViewModel.RoomName);
            if (btnMenu != null)
            {
                btnMenu.Tag = 0;
                btnMenu.Selected = false;
            }

            PopUpRightContentHolderSetter(true);

            // The settings, seat options and money bag popups are closed on every call, whether or
            // not the header popup was cleared.
            CloseSettingPopup();
            RemoveSeatOptionsPopup();

            HideMoneyBagPopup();
        }

        /// <summary>
        /// Unlike CloseMainMenu, this skips the hand-challenge animation lock check. It always
        /// clears the header popup and also restores the popup's right margin.
        /// </summary>
        public void CloseAchievementMenu()
        {
            LogManager.WriteToFile(LogManager.LogTags.MAIN_MENU, "CloseAchievementMenu", "Closing header achievement menu", CurrentViewModel.RoomName);
            if (btnAchievement != null)
            {
                btnAchievement.Tag = 0;
                btnAchievement.Selected = false;
            }
            if (HdPopUpRightContentHolder != null)
            {
                if (HdPopUpContentHolder != null)
                {
                    ((RelativeLayout.LayoutParams)HdPopUpContentHolder.LayoutParameters).RightMargin = (int)Resources.GetDimension(Resource.Dimension.hdpopupmargin_right);
                    // The margin is changed on the existing LayoutParameters object, so
                    // RequestLayout is needed for the new margin to take effect.
                    HdPopUpContentHolder.RequestLayout();

                    HdPopUpRightContentHolder.RemoveAllViews();
                    HdPopUpContentHolder.Visibility = ViewStates.Gone;
                }
            }

            CloseSettingPopup();
            RemoveSeatOptionsPopup();

            HideMoneyBagPopup();
        }
        #endregion

        #region Header Popup Menu Methods

        /// <summary>
        /// If Tournament,then call rebuy api
        /// </summary>
        private void txtHdStats_Click(object sender, EventArgs e)
        {
            // The room type must be exactly "MTT" after trimming; unlike the STT check below, no
            // upper-casing is done. This path returns before any menu is closed.
            if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
            {
                CurrentViewModel.isInstantRebuyRequest = true;
                GameController.Current.SendRebuyAddonRequests("Rebuy", ROOMNAME);
                return;
            }

            // Any open header popup is closed first, so the stats view replaces it rather than
            // sitting on top.
            CloseMainMenu();
            // The stats layout fills the header popup holder in both directions.
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            View _view = mActivity.LayoutInflater.Inflate(Resource.Layout.layout_my_stats, null);
            _view.LayoutParameters = param;

            _view.FindViewById<TextView>(Resource.Id.txtNoofHandsValue).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenValue).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenPerSB).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenPerBB).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenPerOtherPlayers).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtPotsWon).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            _view.FindViewById<TextView>(Resource.Id.txtPotsWonShow).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtPotsWonNotShow).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtFinalBalance).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtTotalBuyIn).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtTotalWinLose).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            //for mtt stats
            _view.FindViewById<TextView>(Resource.Id.txtRankReward).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtFinalRank).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtRebuyCountAmt).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtTotalAddonsAmt).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            _view.FindViewById<TextView>(Resource.Id.txtFlopSeen).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            _view.FindViewById<TextView>(Resource.Id.txtPotsWonLable).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            // The two section labels are underlined by passing HTML through Html.FromHtml into a
            // spannable buffer.
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeen).SetText(Html.FromHtml("<u>Flop Seen</u>"), TextView.BufferType.Spannable);
            _view.FindViewById<TextView>(Resource.Id.txtPotsWonLable).SetText(Html.FromHtml("<u>Pots Won</u>"), TextView.BufferType.Spannable);
            _view.FindViewById<TextView>(Resource.Id.txtNoofHandsValue).Text = CurrentViewModel.Stats.numHandsDealt.ToString();
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenValue).Text = CurrentViewModel.Stats.totalFlopsSeen.ToString();
            // Counts such as hands dealt are shown as plain integers. Some amounts go through
            // ToIndianFormat with the table's isDecimalTable flag.
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenPerSB).Text = CurrentViewModel.Stats.flopsSeenSB.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenPerBB).Text = CurrentViewModel.Stats.flopsSeenBB.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            _view.FindViewById<TextView>(Resource.Id.txtFlopSeenPerOtherPlayers).Text = CurrentViewModel.Stats.flopsSeenOthers.ToString();
            _view.FindViewById<TextView>(Resource.Id.txtPotsWon).Text = CurrentViewModel.Stats.totalPotsWon.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            // Reads as "shown out of total (percent%)", for example "3 out of 10 (30%)". The total
            // goes through ToIndianFormat and the percent is printed as stored.
            _view.FindViewById<TextView>(Resource.Id.txtPotsWonShow).Text = CurrentViewModel.Stats.potsWonShow.ToString() + " out of " + CurrentViewModel.Stats.totalPotsWon.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) + " (" + CurrentViewModel.Stats.potsWonShowPercent.ToString() + "%)";
            _view.FindViewById<TextView>(Resource.Id.txtPotsWonNotShow).Text = CurrentViewModel.Stats.potsWonNoShow.ToString() + " out of " + CurrentViewModel.Stats.totalPotsWon.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) + " (" + CurrentViewModel.Stats.potsWonNoShowPercent.ToString() + "%)";

            // STT tables hide the final balance and win/lose rows; every other game type shows and
            // fills them.
            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "STT")
            {
                _view.FindViewById<TableRow>(Resource.Id.trFinalBalance).Visibility = ViewStates.Visible;
                _view.FindViewById<TableRow>(Resource.Id.trTotalWinLose).Visibility = ViewStates.Visible;
                _view.FindViewById<TextView>(Resource.Id.txtFinalBalance).Text = CurrentViewModel.Stats.currentChipStackDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                _view.FindViewById<TextView>(Resource.Id.txtTotalWinLose).Text = "₹ " + CurrentViewModel.Stats.totalBuyInDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                _view.FindViewById<TableRow>(Resource.Id.trFinalBalance).Visibility = ViewStates.Gone;
                _view.FindViewById<TableRow>(Resource.Id.trTotalWinLose).Visibility = ViewStates.Gone;
            }

            // The menu button is marked selected and the holder's previous content is replaced
            // with the stats view before the popup is made visible.
            btnMenu.Selected = true;
            HdPopUpRightContentHolder.RemoveAllViews();
            HdPopUpRightContentHolder.AddView(_view);

            HdPopUpContentHolder.Visibility = ViewStates.Visible;

            LinearLayout opentablearrow = v.FindViewById<LinearLayout>(Resource.Id.opentablearrow);

            // Posted so SetToolTip runs after the newly added view has been measured and placed,
            // using btnMenu and the arrow view as anchors.
            HdPopUpRightContentHolder.Post(() =>
            {
                SetToolTip(HdPopUpRightContentHolder, btnMenu, opentablearrow);
            });
        }

        /// <summary>
        /// Same top-up start as the eliminated sit-out path, but TopUp_Clicked is true. In VIP
        /// rooms ShowTopUp then shows the plain "ok" insufficient alert and resets the flag.
        /// </summary>
        private void btnHdTopUp_Click(object sender, EventArgs e)
        {
            try
            {
                CurrentViewModel.IsTopUpRequest = true;
                CurrentViewModel.TopUp_Clicked = true;//this flag is to show Top up click insufficient pop up to player for VIP chips(Cash/GC/Gems)
                SendAccountRequest();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "btnHdTopUp_Click");
            }
        }

        /// <summary>
        /// Decides on the UI thread whether a seated player may top up. It checks, in order: a
        /// pending top-up, a stack already at the maximum buy-in, balance plus stack below the
        /// required amount, a VIP-specific balance check, and zero chips in the account for other
        /// chip types. Only if all of these pass does it open the buy-in form in top-up mode.
        /// </summary>
        private void ShowTopUp()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // The main menu and bounty callout are closed first, so the alert or buy-in
                    // form is not shown under them.
                    CloseMainMenu();
                    CloseBountyAmountCallOut();

                    if (CurrentViewModel.IsTakeSeat)
                    {
                        double chipStack = GetMyChipsLeft();
                        if (CurrentViewModel != null)
                        {
                            // Both insufficient-balance messages include CurrentAccountBalance
                            // formatted with ToIndianFormat.
                            topupMsgInsufficientChipsFreeroll = String.Format(MsgConstant.topNotAllowedInsufficientChipsFreeroll, CurrentViewModel.CurrentAccountBalance.ToString().ToIndianFormat());
                            topupMsgInsufficientChipsCash = String.Format(MsgConstant.topNotAllowedInsufficientChipsCash, CurrentViewModel.CurrentAccountBalance.ToString().ToIndianFormat());

                            // On private static tables with this restriction, the cash message is
                            // replaced with the "Real Balance" template and a note about bonus is
                            // appended.
                            if (CurrentViewModel.roomInfo.isDynamic == false && CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable) //static IB table private
                            {
                                topupMsgInsufficientChipsCash = String.Format(MsgConstant.topNotAllowedInsufficientChipsCash_ib, CurrentViewModel.CurrentAccountBalance.ToString().ToIndianFormat(), "Real Balance");
                                topupMsgInsufficientChipsCash += "<br> Note : Bonus cannot be used on Private Tables.";
                            }
                        }
                        // A top-up already in progress asks for confirmation again, and
                        // IsTopUpDialog marks that this dialog is open.
                        if (CurrentViewModel.IsTopUp)
                        {
                            CurrentViewModel.IsTopUpDialog = true;
                            this.ShowAlertBox("Topup BuyIn Amount", MsgConstant.topRequstAgainMsg, "confirm");
                        }
                        else if (chipStack >= CurrentViewModel.roomInfo.buyInHighDecimal)//MAX BalanceCheck
                        {
                            // Reached when the current stack is at or above buyInHighDecimal, so
                            // no top-up is possible.
                            this.ShowAlertBox("Top Up", MsgConstant.FeatureExcedMessage, "ok");
                            CurrentViewModel.IsTopUp = false;
                        }
                        else if (chipStack + CurrentViewModel.CurrentAccountBalance < ((chipStack <= CurrentViewModel.roomInfo.buyInLowDecimal) ? CurrentViewModel.roomInfo.buyInLowDecimal : chipStack + 1))
                        {
                            // Reached when stack plus balance is below the needed total:
                            // buyInLowDecimal if the stack is at or below it, otherwise stack + 1.
                            // Example: low 100, stack 40, balance 50 gives 90 < 100, which fails.
                            // Stack 300 with balance 0 gives 300 < 301, which also fails.
                            if (CurrentViewModel.roomInfo.chipType.ToUpper() == "VIP" && !CurrentViewModel.TopUp_Clicked)
                            {
                                this.ShowAlertBox("Top Up", topupMsgInsufficientChipsCash, "insufficientchip");
                            }
                            else if (CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL")
                            {
                                this.ShowAlertBox("Top Up", topupMsgInsufficientChipsFreeroll, "ok");
                            }
                            else
                            {
                                CurrentViewModel.TopUp_Clicked = false;
                                this.ShowAlertBox("Top Up", topupMsgInsufficientChipsCash, "ok");
                            }

                            // Every insufficient branch clears IsTopUp, so the next attempt starts
                            // as a new top-up.
                            CurrentViewModel.IsTopUp = false;
                        }
                        else if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                        {
                            // With a zero balance, the earlier test misses only when the stack
                            // equals buyInLowDecimal exactly. For example, low 100 and stack 100
                            // gives 100 < 100, which is false. The zero-balance clause catches
                            // that case here.
                            if (CurrentViewModel.CurrentAccountBalance == 0 || (CurrentViewModel.CurrentAccountBalance + chipStack) < ((chipStack <= CurrentViewModel.roomInfo.buyInLowDecimal) ? CurrentViewModel.roomInfo.buyInLowDecimal : chipStack + 1))
                            {
                                if (CurrentViewModel.roomInfo.chipType.ToUpper() == "VIP" && !CurrentViewModel.TopUp_Clicked)
                                {
                                    this.ShowAlertBox("", topupMsgInsufficientChipsCash, "insufficientchip");
                                }
                                else if (CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL")
                                {
                                    this.ShowAlertBox("Top Up", topupMsgInsufficientChipsFreeroll, "ok");
                                }
                                else
                                {
                                    CurrentViewModel.TopUp_Clicked = false;
                                    this.ShowAlertBox("", topupMsgInsufficientChipsCash, "ok");
                                }

                                CurrentViewModel.IsTopUp = false;
                            }
                            else
                            {
                                // true opens the buy-in form in top-up mode.
                                ShowBuyInForm(true);
                            }
                        }
                        else if (CurrentViewModel.ChipsInAccount == 0)
                        {
                            if (CurrentViewModel.roomInfo.chipType.ToUpper() == "VIP" && !CurrentViewModel.TopUp_Clicked)
                            {
                                this.ShowAlertBox("", topupMsgInsufficientChipsCash, "insufficientchip");
                            }
                            else if (CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL")
                            {
                                this.ShowAlertBox("Top Up", topupMsgInsufficientChipsFreeroll, "ok");
                            }
                            else
                            {
                                CurrentViewModel.TopUp_Clicked = false;
                                this.ShowAlertBox("", topupMsgInsufficientChipsCash, "ok");
                            }

                            CurrentViewModel.IsTopUp = false;
                        }
                        else
                        {
                            ShowBuyInForm(true);
                        }
                    }
                    else
                    {
                        // A player who is not seated only gets an informational alert; nothing is
                        // sent.
                        this.ShowAlertBox("Top UP", MsgConstant.msgForTopUp, "ok");
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowTopUp");
                }

            });
        }

        /// <summary>
        /// A seated player gets a confirm alert whose text is chosen by priority: an unfinished
        /// hand challenge, then MTT or a running STT, then the default exit message. A player who
        /// is not seated leaves at once. Both paths then request the user's joined-room list.
        /// </summary>
        private void btnHdExitRoom_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    string strexitMessage = string.Empty;
                    string strexittitleMessage = "Exit Room";
                    if (CurrentViewModel.IsTakeSeat)
                    {
                        // Unlike the leave-seat check, this one does not require a non-empty ln.
                        // It does not check lsnh either.
                        if (GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ldata != null && CurrentViewModel.IsHandChallengable && handcountLL.Visibility == ViewStates.Visible)
                        {
                            int playedHands = CurrentViewModel.HandChallengeCount;
                            int handChallengeTarget = Convert.ToInt32(GlobalApp.Current.handChallengeStatus.ldata.target);

                            if (playedHands < handChallengeTarget)
                            {
                                // Example: target 20 with 14 played gives 6 in the message and
                                // switches the title to "Exit Room HandChallenges".
                                int target = handChallengeTarget - playedHands;

                                strexitMessage = MsgConstant.handchallengeExitRoomMessage.Replace("X", target.ToString()).Replace("CN", GlobalApp.Current.handChallengeStatus.ldata.ln);
                                strexittitleMessage = "Exit Room HandChallenges";
                            }
                            else
                            {
                                // Once the challenge target is met, the MTT exit message is used
                                // even at non-tournament tables.
                                strexitMessage = MsgConstant.mttExitRoomMsg;
                            }
                        }
                        else if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT" || (CurrentViewModel.roomInfo.gameType.Trim() == "STT" && CurrentViewModel.IsSttRunning)) //Show MTT msg for stt running
                        {
                            strexitMessage = MsgConstant.mttExitRoomMsg;
                        }
                        else
                        {
                            strexitMessage = MsgConstant.exitRoomMsg;
                        }
                        ShowAlertBox(strexittitleMessage, strexitMessage, "confirm");
                        // The joined-list request goes out right after the alert is shown, before
                        // the player answers it.
                        LobbyController.Current.sendUserJoinedListRequest();
                    }
                    else
                    {
                        SendRoomExitRequest();
                        LobbyController.Current.sendUserJoinedListRequest();
                    }
                }
                catch (Exception exp)
                {
                    LogManager.WriteToFile(exp + "btnHdExitRoom_Click in HeaderView");
                }
            });
        }

        /// <summary>
        /// Clears the player's own chip and time-bank labels on their seat and drops their entry
        /// from ChipsInGame. It does nothing when GetSeatId returns 0 or less.
        /// </summary>
        private void RemoveMyChips()
        {
            mActivity.RunOnUiThread(() =>
            {
                int SeatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
                if (SeatId > 0)
                {
                    RelativeLayout rlSeatHolder;
                    // Seat views are found by resource name; seat 3 resolves "RLSeatHolder3"
                    // through GetIdentifier.
                    string seatHolder = "RLSeatHolder" + SeatId.ToString();
                    int resID = mActivity.Resources.GetIdentifier(seatHolder, "id", mActivity.PackageName);
                    rlSeatHolder = v.FindViewById<RelativeLayout>(resID);

                    resID = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                    // SeatChips and strTimerBank hold the resource names of the child views. The
                    // looked-up views are stored in the shared txtUserChips and txtTimerBank
                    // fields.
                    txtUserChips = rlSeatHolder.FindViewById<TextView>(resID);
                    txtUserChips.Text = string.Empty;
                    // Invisible, not Gone, keeps the labels' space in the seat layout.
                    txtUserChips.Visibility = ViewStates.Invisible;

                    resID = mActivity.Resources.GetIdentifier(strTimerBank, "id", mActivity.PackageName);
                    txtTimerBank = rlSeatHolder.FindViewById<TextView>(resID);
                    txtTimerBank.Text = string.Empty;
                    txtTimerBank.Visibility = ViewStates.Invisible;

                    RemoveSelfTimeBank();

                    if (CurrentViewModel.ChipsInGame.Count > 0)
                    {
                        if (CurrentViewModel.ChipsInGame.ContainsKey(SeatId))
                        {
                            double removeChips = 0;
                            // TryRemove on the concurrent dictionary removes the seat's chips; the
                            // removed value itself is not used.
                            CurrentViewModel.ChipsInGame.TryRemove(SeatId, out removeChips);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Moves to another table with the same configId as the current room, but only while the
        /// number of open rooms is below RoomJoinLimit.
        /// </summary>
        private void btnHdNextRoom_Click(object sender, EventArgs e)
        {
            try
            {
                if (Utility.CountTotalOpenRooms() < GlobalApp.Current.RoomJoinLimit)
                {
                    int configId_ = -1;
                    if (!ConnectionState.IsMySelfNull)
                    {
                        Room prevRoom_ = null;
                        int roomcon_ = 0;
                        // Each room lookup is wrapped in its own try. A missing room or missing
                        // configId variable leaves roomcon_ at 0, which only closes the menu.
                        try { prevRoom_ = GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME); } catch { prevRoom_ = null; }
                        try { if (prevRoom_ != null) roomcon_ = GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME).GetVariable("configId").GetIntValue(); } catch { roomcon_ = 0; }

                        if (roomcon_ > 0 && prevRoom_ != null)
                        {
                            configId_ = GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME).GetVariable("configId").GetIntValue();

                            // When the lobby's low-variance preference or the room's
                            // anti-bum-hunting flag is set, non-STT rooms send a play request
                            // directly. STT rooms, and all rooms without these flags, go through
                            // the lobby row handler.
                            if (GlobalApp.Current.lobbyfilter.cashFilter.lvs || CurrentViewModel.roomInfo.isAntiBumHunting) //This special code for anti bumhunting and player preference low variance Table
                            {
                                if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "STT")
                                {
                                    GameController.Current.SendPlayRequest(ROOMNAME, configId_);
                                }
                                else
                                {
                                    LobbyController.Current.onLobbyRowClick(configId_, ROOMNAME);
                                }
                            }
                            else
                            {
                                LobbyController.Current.onLobbyRowClick(configId_, ROOMNAME);
                            }
                            CloseMainMenu();
                        }
                        else
                        {
                            CloseMainMenu();
                        }
                    }
                }
                else
                {
                    this.ShowAlertBox("INFO", MsgConstant.maxRoomJoinMsg, "ok");
                }
            }
            catch (Java.Lang.Exception exp)
            {
                LogManager.WriteToFile(exp + "my next room error");
            }
        }

        /// <summary>
        /// Leaves the table view for the lobby without leaving the room. The keypad and seat
        /// options popups are closed first.
        /// </summary>
        private void btnLobby_Click(object sender, EventArgs e)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "btnLobby_Click", "Going to lobby", CurrentViewModel.RoomName);
                CloseKeyPadPopup();
                RemoveSeatOptionsPopup();

                // The tourney view is hidden and OpenTourneyGames is cleared only when a tourney
                // model, a non-zero config id and a room name are all present.
                if (TourneyRoomViewController.Instance.currentTourneyModel != null && TourneyRoomViewController.Instance.currentTourneyConfigId != 0 && !string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName))
                {
                    TourneyRoomViewController.Instance.HideMTT();
                    GlobalApp.Current.OpenTourneyGames.Clear();
                }

                // The global view flags are switched to the main activity before it starts, so
                // code that reads them sees the lobby as the foreground.
                GlobalApp.Current.IsGameView = false;
                GlobalApp.Current.ForegroundActivity = CurrentActivity.MAIN_ACTIVITY;

                if (GameApplication.Current.MainActivity != null)
                {
                    // An existing MainActivity refreshes its open-tables list before it is started
                    // again.
                    GameApplication.Current.MainActivity.BindOpenTables();
                }

                mActivity.StartActivity(typeof(MainActivity));
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "btnLobby_Click roomName:" + CurrentViewModel.RoomName);
            }
        }

        private void btnSitoutAllTable_Click(object sender, EventArgs e)
        {
            // Sends the opposite of the button's Selected state: selected sends false, unselected
            // sends true. Selected is not changed here. The seat options popup is closed either
            // way.
            if (btnSitoutAllTable.Selected)
            {
                GameController.Current.SendSitoutAllRingTableRequest(false);
            }
            else
            {
                GameController.Current.SendSitoutAllRingTableRequest(true);
            }
            RemoveSeatOptionsPopup();
        }
        #endregion
    }
}
