/*
 * Handles the player's betting controls and the table-settings popup for the game screen, with all
 * shared state read from and written to CurrentViewModel. The preset amount buttons load the seek
 * bar and keypad text. The raise, fold and fold-to-bet handlers turn that state into
 * SendActionCall requests, and the muck, tease and rabbit buttons send one-shot requests through
 * GameController. For the settings popup, ExpandSettingPopup sets the hidden, enabled and checked
 * flags on each setting object, then ShowSitout adjusts the sit-out entries and calls
 * BindSettingsGridview, which rebuilds the grid from whichever objects are not hidden. The public
 * entry points wrap their work in RunOnUiThread so they can be called off the UI thread.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Shows the fold confirmation inside the break-timer popup holder, which is why any
        /// break-timer view is removed first; the alert and the break popup share one container, so
        /// only one can be on screen.
        /// </summary>
        private void ShowFoldAlert()
        {
            //To Show the Alert Popup
            View customView = ((Android.App.Activity)mActivity).LayoutInflater.Inflate(Resource.Layout.TRE_Custom_Fold_Alert, null);
            LinearLayout.LayoutParams customViewparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            customView.LayoutParameters = customViewparams;

            txtCancel = customView.FindViewById<TextView>(Resource.Id.txt_Cancel);
            txtMessageAlert = customView.FindViewById<TextView>(Resource.Id.txt_message_alert);
            txtFold = customView.FindViewById<TextView>(Resource.Id.txt_Fold);
            txtAlertTimer = customView.FindViewById<TextView>(Resource.Id.txt_alert_timer);

            // Removing before adding keeps each button at exactly one handler, even if the same
            // view is wired more than once.
            txtCancel.Click -= TxtCancel_Click;
            txtCancel.Click += TxtCancel_Click;
            txtFold.Click -= TxtFold_Click;
            txtFold.Click += TxtFold_Click;

            txtMessageAlert.Text = ((Android.App.Activity)mActivity).Resources.GetString(Resource.String.alert_message);
            txtCancel.Text = "CANCEL";
            txtFold.Text = "FOLD";
            // The timer starts from the full TurnTime; this method only writes the starting value
            // and does not count it down.
            txtAlertTimer.Text = CurrentViewModel.TurnTime.ToString();

            RemoveBreakTimerPopup();
            BreakTimePopUpContentHolder.AddView(customView);
            BreakTimePopUpContentHolder.Visibility = ViewStates.Visible;

            txtMessageAlert.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            txtFold.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
            txtCancel.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
        }

        /// <summary>
        /// Confirming the alert sends the same action code 1 with amount 0 that btnFold_Click sends
        /// directly.
        /// </summary>
        private void TxtFold_Click(object sender, System.EventArgs e)
        {
            SendActionCall(1, 0, CurrentViewModel.GameStateKey, CurrentViewModel.RoomName, false);
        }

        private void TxtCancel_Click(object sender, System.EventArgs e)
        {
            HideFoldAlert();
        }

        /// <summary>
        /// The alert only appears when callAmountDecimal is zero or less. If there is a positive
        /// amount to call, the fold is sent at once with no confirmation.
        /// </summary>
        private void btnFold_Click(object sender, System.EventArgs e)
        {
            if (CurrentViewModel.playerActionChoice.callAmountDecimal > 0)
            {
                SendActionCall(1, 0, CurrentViewModel.GameStateKey, CurrentViewModel.RoomName, false);
            }
            else
            {
                ShowFoldAlert();
            }
        }

        /// <summary>
        /// The preset buttons differ only in the index they read from ActionPanelButtonAmount: 0
        /// here, 1, 2 and 3 in the next three handlers. The seek bar holds the amount above
        /// raiseTo, so the keypad shows progress plus raiseTo. For example, raiseTo 100 and a
        /// preset of 50 give progress 50 and a keypad entry of 150.
        /// </summary>
        private void txtFtHalf_Click(object sender, EventArgs e)
        {
            // Any open keypad is closed first so that the preset value is not overwritten by a
            // pending keypad entry.
            CloseKeyPadPopup();
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                // On decimal tables the preset passes through getConvertedFloatIntoIntValue before
                // it becomes progress. The keypad text converts it back with
                // getConvertedIntIntoFloatValue and rounds to two places before adding raiseTo.
                seekBarAllin.Progress = ((float)ActionPanelButtonAmount[0]).getConvertedFloatIntoIntValue();
                txtKeypadEntry.Text = ((Math.Round(Convert.ToDouble(((int)seekBarAllin.Progress).getConvertedIntIntoFloatValue()), 2) + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                seekBarAllin.Progress = (int)ActionPanelButtonAmount[0];
                // The text is built from seekBarAllin.Progress after it has been assigned, not
                // from the preset. A value the SeekBar clamps to its range is therefore what the
                // player sees.
                txtKeypadEntry.Text = ((seekBarAllin.Progress + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(false);
            }
        }

        /// <summary>
        /// Same flow as txtFtHalf_Click, using preset index 1.
        /// </summary>
        private void txtFtQtr_Click(object sender, EventArgs e)
        {
            CloseKeyPadPopup();
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                seekBarAllin.Progress = ((float)ActionPanelButtonAmount[1]).getConvertedFloatIntoIntValue();
                txtKeypadEntry.Text = ((Math.Round(Convert.ToDouble(((int)seekBarAllin.Progress).getConvertedIntIntoFloatValue()), 2) + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                seekBarAllin.Progress = (int)ActionPanelButtonAmount[1];
                txtKeypadEntry.Text = ((seekBarAllin.Progress + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(false);
            }
        }

        /// <summary>
        /// Same flow as txtFtHalf_Click, using preset index 2.
        /// </summary>
        private void txtFtPot_Click(object sender, EventArgs e)
        {
            CloseKeyPadPopup();
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                seekBarAllin.Progress = ((float)ActionPanelButtonAmount[2]).getConvertedFloatIntoIntValue();
                txtKeypadEntry.Text = ((Math.Round(Convert.ToDouble(((int)seekBarAllin.Progress).getConvertedIntIntoFloatValue()), 2) + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                seekBarAllin.Progress = (int)ActionPanelButtonAmount[2];
                txtKeypadEntry.Text = ((seekBarAllin.Progress + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(false);
            }
        }

        /// <summary>
        /// Same flow as the other presets, using index 3, with one extra case at the end.
        /// </summary>
        private void imgAllin_Click(object sender, EventArgs e)
        {
            CloseKeyPadPopup();
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                seekBarAllin.Progress = ((float)ActionPanelButtonAmount[3]).getConvertedFloatIntoIntValue();
                txtKeypadEntry.Text = ((Math.Round(Convert.ToDouble(((int)seekBarAllin.Progress).getConvertedIntIntoFloatValue()), 2) + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
            else
            {
                seekBarAllin.Progress = (int)ActionPanelButtonAmount[3];
                txtKeypadEntry.Text = ((seekBarAllin.Progress + CurrentViewModel.raiseTo).ToString()).ToIndianFormat(false);
            }
            // When raiseTo already equals raiseToHigh, no amount can be added above it, so the
            // keypad shows raiseTo alone.
            if (CurrentViewModel.raiseTo == CurrentViewModel.raiseToHigh)
            {
                txtKeypadEntry.Text = CurrentViewModel.raiseTo.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
        }

        /// <summary>
        /// Works out the extra chips to put in this round: raiseTo plus seek-bar progress, minus
        /// what the player has already committed (myCurrentRoundPotAmount). The result is clamped
        /// between raiseTo and raiseToHigh, each less that committed amount.
        /// </summary>
        private void btnRaise_Click(object sender, EventArgs e)
        {
            double amt = 0;
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
            {
                // Example: raiseTo 200, progress 300, committed 50 gives 450. The lower bound is
                // 150. With raiseToHigh 400 the upper bound is 350, so 350 is sent. The decimal
                // branch only differs in converting the progress through
                // getConvertedIntIntoFloatValue and rounding to two places.
                amt = CurrentViewModel.raiseTo + Math.Round(Convert.ToDouble(((int)seekBarAllin.Progress).getConvertedIntIntoFloatValue()), 2) - CurrentViewModel.myCurrentRoundPotAmount;
                if (amt < (CurrentViewModel.raiseTo - CurrentViewModel.myCurrentRoundPotAmount))
                {
                    amt = (CurrentViewModel.raiseTo - CurrentViewModel.myCurrentRoundPotAmount);
                }
                if (amt > (CurrentViewModel.raiseToHigh - CurrentViewModel.myCurrentRoundPotAmount))
                {
                    amt = (CurrentViewModel.raiseToHigh - CurrentViewModel.myCurrentRoundPotAmount);
                }
            }
            else
            {
                amt = CurrentViewModel.raiseTo + seekBarAllin.Progress - CurrentViewModel.myCurrentRoundPotAmount;
                if (amt < (CurrentViewModel.raiseTo - CurrentViewModel.myCurrentRoundPotAmount))
                {
                    amt = (CurrentViewModel.raiseTo - CurrentViewModel.myCurrentRoundPotAmount);
                }
                if (amt > (CurrentViewModel.raiseToHigh - CurrentViewModel.myCurrentRoundPotAmount))
                {
                    amt = (CurrentViewModel.raiseToHigh - CurrentViewModel.myCurrentRoundPotAmount);
                }
            }

            // The logged "Raise Amount" value is myCurrentRoundPotAmount, not amt.
            LogManager.WriteToFile(LogManager.LogTags.USERTURN, "btnRaise_Click", string.Format("amt: {0}, Raise Amount:{1} , SeekbarProgress :{2} , raiseTo:{3}", amt, CurrentViewModel.myCurrentRoundPotAmount, seekBarAllin.Progress, CurrentViewModel.raiseTo), CurrentViewModel.RoomName);

            // The raise goes out as action code 2 with the clamped amount. IsBetFlag is cleared
            // only after the request has been handed to SendActionCall.
            SendActionCall(2, amt, CurrentViewModel.GameStateKey, CurrentViewModel.RoomName, false);
            CurrentViewModel.IsBetFlag = false;
        }

        /// <summary>
        /// Sends a "game.tease" request with value 3, then hides the button so the same request
        /// cannot be sent twice from it.
        /// </summary>
        private void btnWinnerShowBothCard_Click(object sender, EventArgs e)
        {
            GameController.Current.SendMuckTeaseToServer("game.tease", 3, ROOMNAME);

            btnWinnerShowBothCard.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Asks the server for the rabbit hunt and hides the button so it is used only once.
        /// </summary>
        private void btnRabbitHunt_Click(object sender, EventArgs e)
        {
            GameController.Current.SendUseRabbitToServer(ROOMNAME);

            btnRabbitHunt.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Sends a "game.muck" request with value 1 and hides the button so it cannot be pressed
        /// again.
        /// </summary>
        private void btnshowcard_Click(object sender, EventArgs e)
        {
            GameController.Current.SendMuckTeaseToServer("game.muck", 1, ROOMNAME);

            btnshowcard.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Syncs the sit-out, sit-out-next-big-blind and fold-to-bet setting objects with the view
        /// model, then rebuilds the settings grid. Exceptions are logged under SITOUT and skip the
        /// BindSettingsGridview call at the end.
        /// </summary>
        private void ShowSitout()
        {
            try
            {
                // The sit-out and fold-to-bet entries are only updated for a seated player. The
                // sit-out-next-BB visibility below is decided for every player.
                if (CurrentViewModel.IsTakeSeat)
                {
                    //Set sitout play current player
                    if (CurrentViewModel.IsSitoutRequested)
                    {

                        LogManager.WriteToFile(LogManager.LogTags.SITOUT, "ShowSitout", "Show enable & checked sitout button", CurrentViewModel.RoomName);

                        sitoutSetting.isChecked = true;

                    }
                    else
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SITOUT, "ShowSitout", "Show enable & unchecked sitout button", CurrentViewModel.RoomName);

                        sitoutSetting.isChecked = false;
                    }

                    //check player folded & all in then only fold to bet enable
                    if (CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count > 0 && CurrentViewModel.IsMeFolded == false && CurrentViewModel.WentAllIn == false)
                    {
                        CurrentViewModel.isFoldToBetEnabled = true;
                        foldToBetSetting.isEnabled = true;
                    }

                    EnableAndDisableFoldToBet();
                    if (CurrentViewModel.SitoutTimer > 0)
                    {
                        //set Timer value & text
                        sitoutSetting.isSitoutTimerActive = true;
                        // The remaining sit-out seconds become a TimeSpan shown as mm:ss, so a
                        // timer of about 95 seconds reads as 01:35. Hours are not part of the
                        // text.
                        TimeSpan time = System.DateTime.Now.AddSeconds(CurrentViewModel.SitoutTimer) - System.DateTime.Now;
                        string text = time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
                        sitoutSetting.RemainingTime = text;
                    }
                    else
                    {
                        sitoutSetting.isSitoutTimerActive = false;
                        sitoutSetting.RemainingTime = "";
                    }
                }

                // Only ring games can show sit-out-next-big-blind; every other gameType hides it.
                if (CurrentViewModel.roomInfo.gameType.Trim() == GlobalApp.Current.RING)
                {
                    //Visible sitout next blind
                    if (((CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB || (int)CurrentViewModel.myPlayingStatus == 0) && CurrentViewModel.IsSitoutRequested == false) || CurrentViewModel.IsSitoutSitoutNextBB == true)
                    {
                        sitoutNextHandSetting.isHidden = false;
                        if (CurrentViewModel.IsSitoutSitoutNextBB)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.SITOUT, "ShowSitout", "Show checked sitout next bb button", CurrentViewModel.RoomName);

                            sitoutNextHandSetting.isChecked = true;
                        }
                        else
                        {
                            LogManager.WriteToFile(LogManager.LogTags.SITOUT, "ShowSitout", "Show checked sitout next bb button", CurrentViewModel.RoomName);

                            sitoutNextHandSetting.isChecked = false;
                        }
                    }
                    else
                    {
                        sitoutNextHandSetting.isHidden = true;
                    }
                }
                else
                {
                    sitoutNextHandSetting.isHidden = true;
                }
                // The grid is rebuilt here because the isHidden flags set above decide which
                // entries appear.
                BindSettingsGridview();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SITOUT, ex, "ShowSitout");
            }
        }

        private void ShowImBackButton()
        {
            int seatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
            if (seatId > 0)
            {
                // The seat container is looked up by resource name, "RLSeatHolder" followed by the
                // seat number. An unmatched name yields id 0, so the null check below guards the
                // lookup.
                string relativeLayoutSeat = "RLSeatHolder" + seatId;
                RelativeLayout seatHolder;
                int viewId = ((Android.App.Activity)mActivity).Resources.GetIdentifier(relativeLayoutSeat, "id", ((Android.App.Activity)mActivity).PackageName);
                // SeatChips holds the resource name of the bet text inside a seat container and is
                // resolved the same way as the seat.
                int textId = ((Android.App.Activity)mActivity).Resources.GetIdentifier(SeatChips, "id", ((Android.App.Activity)mActivity).PackageName);
                seatHolder = v.FindViewById<RelativeLayout>(viewId);

                if (seatHolder != null)
                {
                    TextView txtBet = seatHolder.FindViewById<TextView>(textId);
                    // In ring games the player's bet text is cleared and hidden while sitting out.
                    if (CurrentViewModel.roomInfo.gameType.Trim() == GlobalApp.Current.RING)
                    {
                        txtBet.Text = string.Empty;
                        txtBet.Visibility = ViewStates.Invisible;
                        footerBasic.Visibility = ViewStates.Gone;
                    }
                }
                // The post-BB area is made visible and the show-card, muck/tease and discard views
                // are hidden, whether or not the seat container was found.
                llPostBB.Visibility = ViewStates.Visible;
                btnshowcard.Visibility = ViewStates.Gone;
                llMuckTeaseButton.Visibility = ViewStates.Gone;
                llGameDiscardedCard.Visibility = ViewStates.Gone;
                LLDiscardContainer.Visibility = ViewStates.Gone;

                if (CurrentViewModel.IsSitOutModeActive)
                {
                    HidePostBB();
                    footerBasic.Visibility = ViewStates.Gone;
                    btnImBack.Visibility = ViewStates.Visible;
                }
                else
                {
                    btnImBack.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Show and hide the muck teast and rabbit hunt button
        /// </summary>
        public void OnMuckTeaseResponse()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                // MuckTeaseValue picks the layout. 1 shows the show-card button, 2 shows the tease
                // buttons plus an optional rabbit button, and 3 shows only the rabbit button. Any
                // other value, or a null MuckTease, changes nothing.
                if (CurrentViewModel.MuckTease != null)
                {
                    if (CurrentViewModel.MuckTease.MuckTeaseValue == 1) //for show mcuk cards
                    {
                        // The show-card button is offered only to a player who neither folded nor
                        // went all-in.
                        if (CurrentViewModel.IsMeFolded == false && CurrentViewModel.WentAllIn == false)
                        {
                            if (footerBasic != null
                                && llPostBB != null
                                && chkPostBB != null
                                && btnImBack != null
                                && btnJoinWaitlist != null
                                && btnshowcard != null)
                            {
                                footerBasic.Visibility = ViewStates.Gone;
                                llPostBB.Visibility = ViewStates.Visible;
                                llPostBBContainer.Visibility = ViewStates.Gone;
                                btnImBack.Visibility = ViewStates.Gone;
                                btnJoinWaitlist.Visibility = ViewStates.Gone;
                                btnRabbitHunt.Visibility = ViewStates.Gone;
                                btnshowcard.Visibility = ViewStates.Visible;
                            }
                        }
                    }
                    else if (CurrentViewModel.MuckTease.MuckTeaseValue == 2)//for tease
                    {
                        if (footerBasic != null
                                    && llPostBB != null
                                    && llMuckTeaseButton != null
                                    && btnWinnerShowBothCard != null)
                        {
                            footerBasic.Visibility = ViewStates.Gone;
                            llPostBB.Visibility = ViewStates.Invisible;
                            llMuckTeaseButton.Visibility = ViewStates.Visible;

                            // Omaha Hi-Lo tables get only the show-cards button. Every other
                            // variant also gets the rabbit button, shaped by the flags below.
                            if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                            {
                                //Rabbit hunt button only for Hold'em
                                btnRabbitHunt.Visibility = ViewStates.Gone;

                                ((TextView)btnWinnerShowBothCard).Text = "SHOW CARDS";
                                btnWinnerShowBothCard.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                btnRabbitHunt.Visibility = ViewStates.Visible;

                                ((TextView)btnWinnerShowBothCard).Text = "SHOW CARDS";
                                btnWinnerShowBothCard.Visibility = ViewStates.Visible;
                                // The rabbit button stays visible only when the server sent an
                                // IsRabbit value and rabbit hunting is enabled app-wide. It is
                                // then fully active for true and greyed out and unclickable for
                                // false.
                                if (CurrentViewModel.MuckTease.IsRabbit != null && GlobalApp.Current.isRabbitEnable == true)
                                {
                                    rabbitModeOn = true;

                                    if (CurrentViewModel.MuckTease.IsRabbit != null && CurrentViewModel.MuckTease.IsRabbit == true)
                                    {
                                        btnRabbitHunt.Enabled = true;
                                        ((TextView)btnRabbitHunt).SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                                        btnRabbitHunt.Clickable = true;
                                        btnRabbitHunt.Alpha = 1f;
                                    }
                                    else
                                    {
                                        btnRabbitHunt.Enabled = false;
                                        ((TextView)btnRabbitHunt).SetTextColor(Android.Graphics.Color.ParseColor("#666666"));
                                        btnRabbitHunt.Clickable = false;
                                        btnRabbitHunt.Alpha = 0.5f;
                                    }
                                }
                                else
                                {
                                    btnRabbitHunt.Visibility = ViewStates.Gone;
                                }
                            }
                        }
                    }
                    else if (CurrentViewModel.MuckTease.MuckTeaseValue == 3 && GlobalApp.Current.isRabbitEnable == true)//for rabbit hunt button
                    {
                        rabbitModeOn = true;
                        footerBasic.Visibility = ViewStates.Gone;
                        llPostBB.Visibility = ViewStates.Invisible;
                        llMuckTeaseButton.Visibility = ViewStates.Visible;
                        btnRabbitHunt.Visibility = ViewStates.Visible;
                        btnWinnerShowBothCard.Visibility = ViewStates.Gone;

                        // A missing IsRabbit is treated like false: the button is shown greyed
                        // out, at half alpha and unclickable.
                        if (CurrentViewModel.MuckTease.IsRabbit != null)
                        {
                            if (CurrentViewModel.MuckTease.IsRabbit == true)
                            {
                                btnRabbitHunt.Enabled = true;
                                ((TextView)btnRabbitHunt).SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                                btnRabbitHunt.Clickable = true;
                                btnRabbitHunt.Alpha = 1f;
                            }
                            else
                            {
                                btnRabbitHunt.Enabled = false;
                                ((TextView)btnRabbitHunt).SetTextColor(Android.Graphics.Color.ParseColor("#666666"));
                                btnRabbitHunt.Clickable = false;
                                btnRabbitHunt.Alpha = 0.5f;
                            }
                        }
                        else
                        {
                            btnRabbitHunt.Enabled = false;
                            ((TextView)btnRabbitHunt).SetTextColor(Android.Graphics.Color.ParseColor("#666666"));
                            btnRabbitHunt.Clickable = false;
                            btnRabbitHunt.Alpha = 0.5f;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Method for showing table preference popup when performing operations on it
        /// </summary>
        public void ShowTablePreference()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel.IsTakeSeat == true)
                    {
                        imgDealerChat.Visibility = ViewStates.Visible;

                        btnSetting.Visibility = ViewStates.Visible;

                        if (CurrentViewModel.isTableSettingOpened == true)
                        {
                            // isTableSettingOpened is set by ExpandSettingPopup, so an open popup
                            // is rebuilt with fresh values after each refresh. The nested
                            // RunOnUiThread runs inline because this code is already on the UI
                            // thread.
                            ExpandSettingPopup();
                        }

                        if (CurrentViewModel.isShowAddonRunningOnAnotherTableMsg == true)
                        {
                            // The flag is cleared before the message is shown, so the message
                            // appears once per time the flag is set.
                            CurrentViewModel.isShowAddonRunningOnAnotherTableMsg = false;

                            ShowFinalAddonRunningOnAnotherTableMsg(false);
                        }
                    }
                    else
                    {
                        CloseSettingPopup();

                        btnSetting.Visibility = ViewStates.Gone;

                        imgDealerChat.Visibility = ViewStates.Gone;
                    }
                    // Runs for seated and unseated players alike, after the branch above.
                    EnableDisablePreviousHand();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowTablePreference");
                }
            });
        }

        /// <summary>
        /// Method for expanding the setting popup
        /// </summary>
        private void ExpandSettingPopup()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                try
                {
                    CurrentViewModel.isTableSettingOpened = true;

                    btnSetting.SetBackgroundResource(Resource.Drawable.x_orange_btn_bg);
                    btnSetting.Selected = true;
                    // The rebuy multiple label always reflects the current rebuyNx, for example
                    // "REBUY 3X" when rebuyNx is 3.
                    rebuyNXSetting.NameOnCheckBox = string.Format("REBUY {0}X", CurrentViewModel.rebuyNx);

                    //Show hide auto muck / rebuy / addon / rebuy nx
                    if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                    {
                        autoMuckSetting.isHidden = true;
                        autoMuckSetting.isEnabled = false;
                    }
                    if (!CurrentViewModel.isRebuyAllowed) //case when rebuy is not allowed
                    {
                        autoRebuySetting.isHidden = true;
                    }
                    else
                    {
                        autoRebuySetting.isHidden = false;
                    }
                    // Rebuy-Nx needs both rebuys allowed and a positive rebuyNx, so a value of 0
                    // or less hides it.
                    if (!CurrentViewModel.isRebuyAllowed || CurrentViewModel.rebuyNx <= 0) //case when rebuyNx is not allowed
                    {
                        rebuyNXSetting.isHidden = true;
                    }
                    else
                    {
                        rebuyNXSetting.isHidden = false;
                    }
                    if (!CurrentViewModel.isAddonAllowed)
                    {
                        autoAddonSetting.isHidden = true;
                    }
                    else
                    {
                        autoAddonSetting.isHidden = false;
                    }

                    autoMuckSetting.isChecked = CurrentViewModel.autoMuckChecked;
                    autoAddonSetting.isChecked = CurrentViewModel.autoAddonChecked;
                    autoRebuySetting.isChecked = CurrentViewModel.autoRebuyChecked;
                    rebuyNXSetting.isChecked = CurrentViewModel.autoRebuyNxChecked;

                    // Leave-seat-next-hand can only be checked and enabled while the player holds
                    // a seat; an unseated player sees it unchecked and disabled.
                    leaveSeatNexthandSetting.isChecked = CurrentViewModel.lsnh && CurrentViewModel.IsTakeSeat;
                    leaveSeatNexthandSetting.isEnabled = CurrentViewModel.IsTakeSeat;
                    if (CurrentViewModel.isLeaveSeatRequested == true)
                    {
                        leaveSeatSetting.isChecked = true;
                    }
                    else
                    {
                        leaveSeatSetting.isChecked = false;
                    }

                    //Enabled checked UI
                    if (CurrentViewModel.isRebuyEnabled == false)
                    {
                        autoRebuySetting.isEnabled = false;
                        rebuyNXSetting.isEnabled = false;
                    }
                    else
                    {
                        autoRebuySetting.isEnabled = true;
                        rebuyNXSetting.isEnabled = true;
                    }
                    if (CurrentViewModel.isAddonEnabled == false)
                    {
                        autoAddonSetting.isEnabled = false;
                    }
                    else
                    {
                        autoAddonSetting.isEnabled = true;
                    }

                    UpdateMultirunSettings();
                    ShowSitout();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ImgDealerChat_Click");
                }
            });
        }

        /// <summary>
        /// Clears every setting check and the sit-out flags after a leave-seat request has been
        /// handled. It does nothing unless a leave-seat was requested and the leave-seat setting
        /// exists.
        /// </summary>
        public void ResetLeaveSeat()
        {
            if (CurrentViewModel != null && CurrentViewModel.isLeaveSeatRequested == true && leaveSeatSetting != null)
            {
                CurrentViewModel.isLeaveSeatRequested = false;

                leaveSeatSetting.isChecked = false;

                sitoutSetting.isChecked = false;

                sitoutNextHandSetting.isChecked = false;

                autoMuckSetting.isChecked = false;

                rebuyNXSetting.isChecked = false;

                autoAddonSetting.isChecked = false;

                autoRebuySetting.isChecked = false;

                foldToBetSetting.isChecked = false;

                runItTwiceSetting.isChecked = false;

                CurrentViewModel.IsSitOutModeActive = false;

                CurrentViewModel.IsSitoutRequested = false;

                CurrentViewModel.IsSitoutSitoutNextBB = false;

                // Multi-run permission is reset to false for every isMR value except 2.
                if (CurrentViewModel.roomInfo.isMR != 2)
                {
                    CurrentViewModel.isMultiRunAllowed = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the settings grid from scratch: it inflates a new layout, clears menuList and
        /// adds each setting whose isHidden is false. The order of the checks below is the order
        /// the entries appear in.
        /// </summary>
        private void BindSettingsGridview()
        {
            try
            {
                View settingsView = ((Android.App.Activity)mActivity).LayoutInflater.Inflate(Resource.Layout.layout_gameview_settings, null);
                settings_Gridview = settingsView.FindViewById<GridView>(Resource.Id.settings_Gridview);

                // The holder is emptied first so that repeated calls do not stack copies of the
                // grid.
                llSettingHolder.RemoveAllViews();

                if (menuList != null)
                {
                    menuList.Clear();
                }

                settings_Gridview.Adapter = null;

                if (autoMuckSetting.isHidden == false)
                {
                    menuList.Add(autoMuckSetting);
                }

                if (autoAddonSetting.isHidden == false)
                {
                    menuList.Add(autoAddonSetting);
                }

                if (autoRebuySetting.isHidden == false)
                {
                    menuList.Add(autoRebuySetting);
                }

                if (rebuyNXSetting.isHidden == false)
                {
                    menuList.Add(rebuyNXSetting);
                }

                if (runItTwiceSetting.isHidden == false)
                {
                    menuList.Add(runItTwiceSetting);
                }

                if (sitoutSetting.isHidden == false)
                {
                    menuList.Add(sitoutSetting);
                }

                if (sitoutNextHandSetting.isHidden == false)
                {
                    menuList.Add(sitoutNextHandSetting);
                }

                if (foldToBetSetting.isHidden == false)
                {
                    menuList.Add(foldToBetSetting);
                }

                // Leave-seat entries are never listed in STT or MTT games, whatever their own
                // isHidden flags say.
                if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "STT" && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "MTT")
                {
                    if (leaveSeatSetting.isHidden == false)
                    {
                        menuList.Add(leaveSeatSetting);
                    }

                    if (leaveSeatNexthandSetting.isHidden == false)
                    {
                        menuList.Add(leaveSeatNexthandSetting);
                    }
                }

                // Up to four entries use a single narrow column; five or more switch to two
                // columns on a wider grid. For example, six visible settings give two columns of
                // three.
                if (menuList.Count <= 4)
                {
                    var settings_LayoutParam1 = new LinearLayout.LayoutParams(Resources.GetDimensionPixelSize(Resource.Dimension.LLvw350), ViewGroup.LayoutParams.WrapContent);
                    settings_Gridview.LayoutParameters = settings_LayoutParam1;

                    settings_Gridview.SetNumColumns(1);
                }
                else
                {
                    var settings_LayoutParam2 = new LinearLayout.LayoutParams(Resources.GetDimensionPixelSize(Resource.Dimension.LLvw434), ViewGroup.LayoutParams.WrapContent);
                    settings_Gridview.LayoutParameters = settings_LayoutParam2;

                    settings_Gridview.SetNumColumns(2);
                }


                llSettingHolder.AddView(settingsView);
                // A new adapter is built over the same menuList object filled above, so the
                // adapter reads whatever that list holds.
                settingsAdapter = new SettingsAdapter(mActivity, menuList);
                settings_Gridview.SetAdapter(settingsAdapter);
                llSettingHolder.Visibility = ViewStates.Visible;

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER, ex, "Inside BindSettingsGridView");
            }
        }

        /// <summary>
        /// Applies the fold-to-bet setting. When checked on the player's own turn it acts at once;
        /// when unchecked off-turn it brings back the auto-action buttons. ResetAutoActionPanel
        /// runs first in both cases, and the popup is always closed at the end.
        /// </summary>
        public void ChbFoldToBet_Click(bool isChecked)
        {
            LogManager.WriteToFile(LogManager.LogTags.USERTURN, "ChbFoldToBet_Click", "ChbFoldToBet clicked.", CurrentViewModel.RoomName);
            ResetAutoActionPanel();
            if (isChecked)
            {
                CurrentViewModel.isFoldToBetChecked = true;
                // Nothing further happens while IsCpTimerRunning is true, beyond recording the
                // checked flag.
                if (!CurrentViewModel.IsCpTimerRunning)
                {
                    RoundEndActionPanelVisibility();
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "ChbFoldToBet_Click", "IsMyTurn:" + CurrentViewModel.IsMyTurn.ToString(), CurrentViewModel.RoomName);
                    if (CurrentViewModel.IsMyTurn)//sending userturn action fold
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, "ChbFoldToBet_Click", "Sending game.userturn command from fold to any bet", CurrentViewModel.RoomName);
                        // With a positive amount to call, the player folds with action code 1.
                        // With nothing to call, action code 0 is sent with the call amount, so an
                        // unopposed player does not fold.
                        if (CurrentViewModel.playerActionChoice.callAmountDecimal > 0)
                        {
                            SendActionCall(1, 0, CurrentViewModel.GameStateKey, CurrentViewModel.RoomName, false);
                        }
                        else
                        {
                            SendActionCall(0, CurrentViewModel.playerActionChoice.callAmountDecimal, CurrentViewModel.GameStateKey, CurrentViewModel.RoomName, false);
                        }
                    }
                }
            }
            else
            {
                CurrentViewModel.isFoldToBetChecked = false;
                // The auto-action buttons only return when it is not the player's turn; on their
                // own turn the regular action panel is already in use.
                if (!CurrentViewModel.IsMyTurn)
                {
                    ShowAutoActionButtons();
                }
            }
            CloseSettingPopup();
        }
    }
}
