/*
 * Sizes the game screen's buttons, table background, seat holders and dealer-chat icon from
 * dimension resources. It also attaches and detaches the fragment's click handlers in matching
 * pairs, and runs the deal-making switch and popup. The switch and the reject button report
 * choices through GameController.Current.SendMttDealMakingAction, passing the room name held in
 * CurrentViewModel. ShowDealMakingPopup reads CurrentViewModel.dealInfoResponse, inflates a popup
 * into BreakTimePopUpContentHolder and starts a one-second countdown timer kept on the view model.
 * HideDealMakingPopUp clears that response, and the next timer tick takes this as the signal to
 * dispose the timer. Each deal-making method posts its work through mActivity.RunOnUiThread, while
 * the layout, wiring and popup methods catch and log their failures.
 */
using Android.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using MonoPoker.Adapters;
using MonoPoker.Adapters.Tourney;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using static MonoPoker.Global.Constant;
using static Android.Media.Session.MediaSession;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region "GameArea Compatible"
        /// <summary>
        /// Applies fixed pixel sizes to the header buttons, table background, seat holders,
        /// dealer-chat icon and footer buttons. Resources.GetDimensionPixelSize turns each
        /// dimension resource into whole pixels for the current screen density, so the layout
        /// scales with density rather than with measured view sizes. If any step throws, the
        /// assignments made before it stay in place and the rest are skipped.
        /// </summary>
        public void ScreenCompiatableWithAspectRatio()
        {
            try
            {
                // The six header views below are all given this one LayoutParams instance, so they
                // share a width, full parent height and equal left and right margins; changing
                // this object later changes all six at once.
                LinearLayout.LayoutParams LeftRightLLParam = new LinearLayout.LayoutParams(mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit47_5), LinearLayout.LayoutParams.MatchParent);
                LeftRightLLParam.LeftMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit7_5);
                LeftRightLLParam.RightMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit7_5);




                ///btn scalling
                btnLobby.LayoutParameters = LeftRightLLParam;
                btnMenu.LayoutParameters = LeftRightLLParam;
                btnMTT.LayoutParameters = LeftRightLLParam;
                btnSitoutAllTable.LayoutParameters = LeftRightLLParam;
                btnAchievement.LayoutParameters = LeftRightLLParam;
                RLContestBtn.LayoutParameters = LeftRightLLParam;



                ///NewUI Changes
                int conatainerWidth = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit858_75);
                int containerHeight = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit858_75);

                // Width and height both come from the same dimension resource, so the game-area
                // background is laid out as a square.
                RelativeLayout.LayoutParams RLGameAreaBgParams = new RelativeLayout.LayoutParams(conatainerWidth, containerHeight);
                RLGameAreaBg.LayoutParameters = RLGameAreaBgParams;
                RLGameAreaBg.RequestLayout();
                RLGameAreaBg.SetBackgroundResource(Resource.Drawable.UpdateBg);

                // Seat holders are repositioned only when isTableFlag is false; otherwise they
                // keep the layout they already had.
                if (!isTableFlag)
                {
                    ///LeftSeatholder and RightSeatHolder Scalling
                    RelativeLayout.LayoutParams LeftSeatHolderParam = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent)
                    {
                        LeftMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit25)

                    };
                    // The same bottom padding and side margin are applied to both holders, so the
                    // left and right columns mirror each other while each is pinned to its own
                    // side and centred vertically.
                    int seatHolderPadding = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit35_5);
                    LeftSeatHolderLL.SetPadding(0, 0, 0, seatHolderPadding);
                    LeftSeatHolderParam.AddRule(LayoutRules.AlignParentLeft);
                    LeftSeatHolderParam.AddRule(LayoutRules.CenterVertical);

                    // LayoutParameters are assigned before RequestLayout so the new margins and
                    // rules are used in the next measure pass.
                    LeftSeatHolderLL.LayoutParameters = LeftSeatHolderParam;
                    LeftSeatHolderLL.RequestLayout();

                    RelativeLayout.LayoutParams RightSeatHolderParam = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent)
                    {
                        RightMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit25)

                    };
                    RightSeatHolderLL.SetPadding(0, 0, 0, seatHolderPadding);
                    RightSeatHolderParam.AddRule(LayoutRules.AlignParentRight);
                    RightSeatHolderParam.AddRule(LayoutRules.CenterVertical);

                    RightSeatHolderLL.LayoutParameters = RightSeatHolderParam;
                    RightSeatHolderLL.RequestLayout();
                }
                ////dealers chat
                int dealerChatWidth = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit56);
                int dealerChatHeight = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit56);
                // The dealer-chat icon is a fixed square anchored to the bottom of its parent with
                // small left and bottom margins; the AlignParentBottom rule only takes effect
                // because these are RelativeLayout parameters.
                RelativeLayout.LayoutParams DealerChatParam = new RelativeLayout.LayoutParams(dealerChatWidth, dealerChatHeight);
                DealerChatParam.AddRule(LayoutRules.AlignParentBottom);
                DealerChatParam.LeftMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit3_2);
                DealerChatParam.BottomMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit7_5);

                imgDealerChat.LayoutParameters = DealerChatParam;
                imgDealerChat.RequestLayout();


                int PreviousHandBtnWidth = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit56);
                int PreviousHandBtnHeight = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit40_5);
                // btnPreviousHand and btnSetting are both given this one object, so they share the
                // same size and bottom margin.
                LinearLayout.LayoutParams PreviousHandBtnLLParam = new LinearLayout.LayoutParams(PreviousHandBtnWidth, PreviousHandBtnHeight);
                PreviousHandBtnLLParam.BottomMargin = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit35_5);


                btnPreviousHand.LayoutParameters = PreviousHandBtnLLParam;
                btnPreviousHand.RequestLayout();


                btnSetting.LayoutParameters = PreviousHandBtnLLParam;
                btnSetting.RequestLayout();



            }
            catch (Exception ex)
            {
                // The room name is logged with the exception so a layout failure can be matched to
                // its table.
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ScreenCompiatableWithAspectRatio roomName:" + ROOMNAME);
            }
        }


        #endregion


        /// <summary>
        /// Detaches the handlers that RegisterDelegate attaches. Removing a handler that was never
        /// attached is a no-op for C# events, so this can run even when only some handlers were
        /// attached.
        /// </summary>
        private void UnregisterDelegate()
        {
            try
            {
                btnshowcard.Click -= btnshowcard_Click;
                btnRabbitHunt.Click -= btnRabbitHunt_Click; ;

                btnWinnerShowBothCard.Click -= btnWinnerShowBothCard_Click; ;
                imgAllin.Click -= imgAllin_Click;
                txtFtHalf.Click -= txtFtHalf_Click;
                txtFtQtr.Click -= txtFtQtr_Click;
                txtFtPot.Click -= txtFtPot_Click;

                btnFold.Click -= btnFold_Click;
                btnRaise.Click -= btnRaise_Click;
                btnImBack.Click -= btnImBack_Click;
                btnFinalAddOn.Click -= btnFinalAddOn_Click;
                btnJoinWaitlist.Click -= btnJoinWaitlist_Click;
                btnCall.Click -= btnCall_Click;
                chkPostBB.Click -= chkPostBB_Click;
                chkCheck.Click -= chkCheck_Click;
                chkCallAny.Click -= chkCallAny_Click;
                chkCheckFold.Click -= chkCheckFold_Click;
                chkFold.Click -= ChkFold_Click;
                chkCall.Click -= ChkCall_Click;


                btnLobby.Click -= btnLobby_Click;
                btnMenu.Click -= btnMenu_Click;
                btnMTT.Click -= btnMTT_Click;
                btnSitoutAllTable.Click -= btnSitoutAllTable_Click;


                HdPopUpContentHolder.Click -= HdPopUpContentHolder_Click;
                BountCounterVirtualClickListner.Click -= BountCounterVirtualClickListner_Click;
                llSettingHolder.Click -= LlSettingHolder_Click;

                imgDealerChat.Click -= ImgDealerChat_Click;
                btnFooterCard1.Click -= BtnFooterCard1_Click;
                btnFooterCard2.Click -= BtnFooterCard2_Click;
                btnFooterCard3.Click -= BtnFooterCard3_Click;
                btnDiscard.Click -= BtnDiscard_Click;

                btnPreviousHand.Click -= BtnPreviousHand_Click;
                btnSetting.Click -= BtnSetting_Click;

                llKeypad.Click -= llKeypad_Click;

                txtKeypadEntry.Click -= txtKeypadEntry_Click;
                txtKeypadEntry.Click -= txtKeypadEntry_Click;
                txtKeypadOne.Click -= txtKeypadButton_Click;
                txtKeypadTwo.Click -= txtKeypadButton_Click;
                txtKeypadThree.Click -= txtKeypadButton_Click;
                txtKeypadFour.Click -= txtKeypadButton_Click;
                txtKeypadFive.Click -= txtKeypadButton_Click;
                txtKeypadSix.Click -= txtKeypadButton_Click;
                txtKeypadSeven.Click -= txtKeypadButton_Click;
                txtKeypadEight.Click -= txtKeypadButton_Click;
                txtKeypadNine.Click -= txtKeypadButton_Click;
                txtKeypadZero.Click -= txtKeypadButton_Click;
                imgKeypadBack.Click -= imgKeypadBack_Click;


                // Removed whatever the game type, although RegisterDelegate attaches it only for
                // MTT rooms; in other rooms the removal does nothing.
                txtBountyCount.Click -= showBountyAmountCallOut;

                btnMoneyBag.Click -= btnMoneyBag_Click;
                btnClose.Click -= BtnClose_Click;
                btnPlay.Click -= BtnPlay_Click;
                LLDealMakingSwitch.Click -= LLDealMakingSwitch_Click;
                
                btnContest.Click -= BtnContest_Click;
                btnJoinTable.Click -= BtnJoinTable_TouchUpInside;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "UnregisterDelegate");
            }
        }
        /// <summary>
        /// Forwards to updatePreferences so callers can refresh the table after lobby settings
        /// change.
        /// </summary>
        public void onUpdateLobbySettingPrefrences()
        {
            updatePreferences();
        }
        /// <summary>
        /// Attaches the fragment's click handlers to its views. C# events keep duplicate
        /// subscriptions, so calling this twice without UnregisterDelegate in between makes each
        /// click run its handler twice. An exception part-way through leaves the later handlers
        /// unattached and is only logged.
        /// </summary>
        private void RegisterDelegate()
        {
            try
            {
                btnshowcard.Click += btnshowcard_Click;
                btnRabbitHunt.Click += btnRabbitHunt_Click; ;

                btnWinnerShowBothCard.Click += btnWinnerShowBothCard_Click; ;
                imgAllin.Click += imgAllin_Click;
                txtFtHalf.Click += txtFtHalf_Click;
                txtFtQtr.Click += txtFtQtr_Click;
                txtFtPot.Click += txtFtPot_Click;

                btnFold.Click += btnFold_Click;
                btnRaise.Click += btnRaise_Click;
                btnImBack.Click += btnImBack_Click;
                btnFinalAddOn.Click += btnFinalAddOn_Click;
                btnJoinWaitlist.Click += btnJoinWaitlist_Click;
                btnCall.Click += btnCall_Click;
                chkPostBB.Click += chkPostBB_Click;
                chkCheck.Click += chkCheck_Click;
                chkCallAny.Click += chkCallAny_Click;
                chkCheckFold.Click += chkCheckFold_Click;
                chkFold.Click += ChkFold_Click;
                chkCall.Click += ChkCall_Click;


                btnLobby.Click += btnLobby_Click;
                btnMenu.Click += btnMenu_Click;
                btnMTT.Click += btnMTT_Click;
                btnSitoutAllTable.Click += btnSitoutAllTable_Click;

               
                HdPopUpContentHolder.Click += HdPopUpContentHolder_Click;
                BountCounterVirtualClickListner.Click += BountCounterVirtualClickListner_Click;

                llSettingHolder.Click += LlSettingHolder_Click;
                imgDealerChat.Click += ImgDealerChat_Click;
                btnSetting.Click += BtnSetting_Click;
                btnPreviousHand.Click += BtnPreviousHand_Click;
                btnFooterCard1.Click += BtnFooterCard1_Click;
                btnFooterCard2.Click += BtnFooterCard2_Click;
                btnFooterCard3.Click += BtnFooterCard3_Click;
                btnDiscard.Click += BtnDiscard_Click;

                llKeypad.Click += llKeypad_Click;

                txtKeypadEntry.Click += txtKeypadEntry_Click;


                txtKeypadOne.Click += txtKeypadButton_Click;
                txtKeypadTwo.Click += txtKeypadButton_Click;
                txtKeypadThree.Click += txtKeypadButton_Click;
                txtKeypadFour.Click += txtKeypadButton_Click;
                txtKeypadFive.Click += txtKeypadButton_Click;
                txtKeypadSix.Click += txtKeypadButton_Click;
                txtKeypadSeven.Click += txtKeypadButton_Click;
                txtKeypadEight.Click += txtKeypadButton_Click;
                txtKeypadNine.Click += txtKeypadButton_Click;
                txtKeypadZero.Click += txtKeypadButton_Click;
                imgKeypadBack.Click += imgKeypadBack_Click;


                // The bounty callout is wired only when the room's game type, trimmed and
                // upper-cased, equals "MTT", so a value such as " mtt" also matches.
                if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
                {
                    txtBountyCount.Click += showBountyAmountCallOut;
                }

                btnMoneyBag.Click += btnMoneyBag_Click;
                btnClose.Click += BtnClose_Click;
                btnPlay.Click += BtnPlay_Click;
                // EnableDealMakingSwitchBox and DisableDealMakingSwitchBox also attach and detach
                // this handler, so whether the switch responds depends on which of these ran last.
                LLDealMakingSwitch.Click += LLDealMakingSwitch_Click;
               
                btnContest.Click += BtnContest_Click;
                btnJoinTable.Click += BtnJoinTable_TouchUpInside;



            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "RegisterDelegate");
            }
        }
        /// <summary>
        /// Toggles the deal-making switch. It sends the action with the second flag set to the
        /// opposite of ImageOnOffFlag, then flips the flag, so the flag tracks the last state sent
        /// and not any server reply. Example: with the flag true it sends (true, false, false,
        /// false) and sets the flag false; the next click sends (true, true, false, false) and sets
        /// it true.
        /// </summary>
        private void LLDealMakingSwitch_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                if (CurrentViewModel.ImageOnOffFlag == true)
                {
                    GameController.Current.SendMttDealMakingAction(CurrentViewModel.roomInfo.roomName, true, false, false, false);
                    CurrentViewModel.ImageOnOffFlag = false;
                }
                else
                {
                    GameController.Current.SendMttDealMakingAction(CurrentViewModel.roomInfo.roomName, true, true, false, false);
                    CurrentViewModel.ImageOnOffFlag = true;
                }
               
            });
        }
        /// <summary>
        /// Sends the same action the switch sends when the flag is false, with the second flag
        /// true, but leaves ImageOnOffFlag unchanged.
        /// </summary>
        private void ImgSwitchOff_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                GameController.Current.SendMttDealMakingAction(CurrentViewModel.roomInfo.roomName, true, true, false, false);
            });
        }
        /// <summary>
        /// Counterpart of ImgSwitchOff_Click, sending the second flag as false; ImageOnOffFlag is
        /// likewise left unchanged.
        /// </summary>
        private void ImgSwitchOn_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                GameController.Current.SendMttDealMakingAction(CurrentViewModel.roomInfo.roomName, true, false, false, false);
            });
        }
        /// <summary>
        /// Builds and shows the deal-making popup from CurrentViewModel.dealInfoResponse, and does
        /// nothing when that response or its playerPrizeMap is null. Each call inflates a fresh
        /// copy of the BreakTimePopUp layout and stores its views in fields. The timer callback
        /// below therefore always writes to the latest copy.
        /// </summary>
        public void ShowDealMakingPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel.dealInfoResponse != null && CurrentViewModel.dealInfoResponse.playerPrizeMap != null)
                    {
                        LinearLayout.LayoutParams PopupParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                        popupView = mActivity.LayoutInflater.Inflate(Resource.Layout.BreakTimePopUp, null);
                        btnReject = (TextView)popupView.FindViewById(Resource.Id.btnReject1);
                        btnAccept = (TextView)popupView.FindViewById(Resource.Id.btnAccept1);
                        btnReject.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        btnAccept.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        hourTextView = (TextView)popupView.FindViewById(Resource.Id.txtDeskName);
                        minuteTextView = (TextView)popupView.FindViewById(Resource.Id.txtMinutes);
                        hourTextView.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        minuteTextView.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        footerText = (TextView)popupView.FindViewById(Resource.Id.txtFooterSuggestion);
                        totalAmount = (TextView)popupView.FindViewById(Resource.Id.txtChipAmount);
                        totalAmount.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                        dealMakingListView = popupView.FindViewById<ListView>(Resource.Id.LVPlayers);
                        LLAcceptButton = popupView.FindViewById<LinearLayout>(Resource.Id.LLAcceptButton);
                        LLRejectButton = popupView.FindViewById<LinearLayout>(Resource.Id.LLRejectButton);
                        PlayersLV = popupView.FindViewById<ListView>(Resource.Id.LVPlayers);
                        // Players without a seat get both buttons made Invisible, which keeps
                        // their space in the layout, and have their click handlers detached.
                        if (CurrentViewModel.IsTakeSeat == true)
                        {
                            LLAcceptButton.Visibility = ViewStates.Visible;
                            LLRejectButton.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            btnAccept.Click -= Accept_Click;
                            btnReject.Click -= BtnReject_Click;
                            LLAcceptButton.Visibility = ViewStates.Invisible;
                            LLRejectButton.Visibility = ViewStates.Invisible;
                        }
                        // Rows come from the view model's DealInfoDataMapping, and that same list
                        // object is handed to the adapter.
                        var lstTemp = CurrentViewModel.DealInfoDataMapping();
                        List<DealMakingModel> dealInfoObjTemp = new List<DealMakingModel>();
                        dealInfoObjTemp = lstTemp;


                        var ObjDapter = new DealMakingAdapter(Activity, dealInfoObjTemp);

                        dealMakingListView.Adapter = ObjDapter;
                        // The list is sized to show at most four rows and scroll past that. With a
                        // row height r, three players give 3r, six players give 4r and zero
                        // players give a height of 0.
                        int height = lstTemp.Count * mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit37);
                        int rowHeight = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.Unit37);
                        if (height < 4 * rowHeight)
                        {
                            height = lstTemp.Count * rowHeight;
                        }
                        else
                        {
                            height = 4 * rowHeight;
                        }
                        var lay = PlayersLV.LayoutParameters;
                        lay.Height = height;
                        lay.Width = LinearLayout.LayoutParams.MatchParent;
                        PlayersLV.LayoutParameters = lay;
                        PlayersLV.RequestLayout();
                        totalAmount.Text = CurrentViewModel.dealInfoResponse.totalPrize.ToString();
                        // timeLeft plus serverTime is shown and written back into timeLeft, so the
                        // countdown starts from the sum; each call of this method adds serverTime
                        // to the stored value again.
                        minuteTextView.Text = (CurrentViewModel.dealInfoResponse.timeLeft + CurrentViewModel.dealInfoResponse.serverTime).ToString();
                        CurrentViewModel.dealInfoResponse.timeLeft = (CurrentViewModel.dealInfoResponse.timeLeft + CurrentViewModel.dealInfoResponse.serverTime);
                        // The footer fills Constant.DealMakingStatus with the accepted count and
                        // the number of rows, using 0 rows if the list is null.
                        footerText.Text = string.Format(Constant.DealMakingStatus, CurrentViewModel.dealInfoResponse.acceptedCount, lstTemp?.Count() ?? 0);

                        // Only a dealStatus of 0 enables the buttons and the countdown; any other
                        // value shows the popup with its handlers detached.
                        if (CurrentViewModel.dealInfoResponse.dealStatus == 0)
                        {
                            // Removing before adding keeps exactly one subscription per button
                            // however often the popup is rebuilt, since -= on a handler that is
                            // not attached does nothing.
                            btnAccept.Click -= Accept_Click;
                            btnReject.Click -= BtnReject_Click;
                            btnAccept.Click += Accept_Click;
                            btnReject.Click += BtnReject_Click;
                            // The flag is set only when time remains; the tick that finds the time
                            // used up is what clears it.
                            if (CurrentViewModel.dealInfoResponse.timeLeft > 0)
                            {
                                DealMakingTimmerFlag = true;
                            }
                            // Disposing the previous timer first stops its Elapsed callbacks, so
                            // only one countdown writes to the shared text views.
                            if (CurrentViewModel.DealMakingTimer != null)
                            {
                                CurrentViewModel.DealMakingTimer.Dispose();
                            }
                            if (DealMakingTimmerFlag)
                            {
                                // System.Timers.Timer raises Elapsed on a thread-pool thread every
                                // 1000 ms, which is why each tick hops to the UI thread before
                                // touching any view.
                                CurrentViewModel.DealMakingTimer = new System.Timers.Timer(1000d);
                                CurrentViewModel.DealMakingTimer.Enabled = true;
                                CurrentViewModel.DealMakingTimer.Elapsed += new System.Timers.ElapsedEventHandler((a, s) =>
                                {

                                    mActivity.RunOnUiThread(() =>
                                    {
                                        if (CurrentViewModel.dealInfoResponse != null)
                                        {
                                            // Each tick adds one to DealMakingTimerCounter and
                                            // shows timeLeft minus that count; this method does
                                            // not reset the counter, so the display counts down
                                            // from its current value. Example: timeLeft 30 and a
                                            // counter at 0 show 29, 28 and so on, and on the 31st
                                            // tick temp is -1, so both labels show "--" and the
                                            // popup is hidden.
                                            CurrentViewModel.DealMakingTimerCounter++;
                                            int temp = CurrentViewModel.dealInfoResponse.timeLeft - CurrentViewModel.DealMakingTimerCounter;
                                            try
                                            {
                                                if (temp < 0)
                                                {
                                                    DealMakingTimmerFlag = false;
                                                    minuteTextView.Text = "--";
                                                    hourTextView.Text = "--";
                                                    // HideDealMakingPopUp sets dealInfoResponse to null,
                                                    // so the next tick takes the else branch below and
                                                    // disposes the timer.
                                                    HideDealMakingPopUp();
                                                }
                                                else
                                                {
                                                    // Single digits get a leading zero, so 7 is shown as
                                                    // "07".
                                                    if (temp < 10)
                                                    {
                                                        minuteTextView.Text = "0" + temp;
                                                    }
                                                    else
                                                    {
                                                        minuteTextView.Text = temp.ToString();
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                LogManager.WriteToFile(ex.Message);
                                            }
                                        }
                                        else
                                        {
                                            // The timer is disposed on the UI thread one tick
                                            // after the response was cleared.
                                            CurrentViewModel.DealMakingTimer.Dispose();
                                        }
                                    });
                                });
                            }
                            else
                            {
                                // With no time left, any existing timer is stopped and disposed
                                // rather than replaced; the null-conditional calls cover a view
                                // model that has no timer yet.
                                CurrentViewModel.DealMakingTimer?.Stop();
                                CurrentViewModel.DealMakingTimer?.Dispose();
                            }
                            // The player's own entry in playerStatusMap is looked up by MyPlayerID
                            // as a string. When there is no entry, TryGetValue leaves dealStatus
                            // at 0, and the player is treated the same as one with status 0.
                            int dealStatus = 0;

                            if (CurrentViewModel.dealInfoResponse != null && CurrentViewModel.dealInfoResponse.playerStatusMap.Count > 0)
                            {
                                CurrentViewModel.dealInfoResponse.playerStatusMap.TryGetValue(CurrentViewModel.MyPlayerID.ToString(), out dealStatus);
                            }
                            if (dealStatus == 0)
                            {
                                btnAccept.Click -= Accept_Click;
                                btnReject.Click -= BtnReject_Click;
                                btnAccept.Click += Accept_Click;
                                btnReject.Click += BtnReject_Click;
                            }
                            else if (dealStatus == 1)
                            {
                                // Statuses 1 and 2 are handled the same way: both buttons switch
                                // to other background drawables and lose their handlers, so
                                // further taps do nothing.
                                LLAcceptButton.SetBackgroundResource(Resource.Drawable.ActiveChip);
                                LLRejectButton.SetBackgroundResource(Resource.Drawable.RebuyBet);
                                btnAccept.Click -= Accept_Click;
                                btnReject.Click -= BtnReject_Click;

                            }
                            else if (dealStatus == 2)
                            {
                                LLAcceptButton.SetBackgroundResource(Resource.Drawable.ActiveChip);
                                LLRejectButton.SetBackgroundResource(Resource.Drawable.RebuyBet);
                                btnAccept.Click -= Accept_Click;
                                btnReject.Click -= BtnReject_Click;

                            }
                        }
                        else
                        {
                            // When the deal's status is not 0, the popup is shown with neither
                            // button wired.
                            btnAccept.Click -= Accept_Click;
                            btnReject.Click -= BtnReject_Click;
                        }
                        popupView.LayoutParameters = PopupParams;

                        // Without a holder the popup is built but never shown; otherwise it
                        // replaces whatever the holder contained.
                        if (BreakTimePopUpContentHolder != null)
                        {
                            BreakTimePopUpContentHolder.RemoveAllViews();
                            BreakTimePopUpContentHolder.AddView(popupView);
                            BreakTimePopUpContentHolder.Visibility = ViewStates.Visible;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowDealMakingPopup");
                    // This return only leaves the posted lambda; nothing reaches the caller, which
                    // has already returned.
                    return;
                }
            });
        }
        /// <summary>
        /// Removes the popup through RemoveBreakTimerPopup and clears dealInfoResponse on the UI
        /// thread. Clearing the response also makes the countdown timer dispose itself on its next
        /// tick. A later ShowDealMakingPopup then does nothing until a new response is stored.
        /// </summary>
        public void HideDealMakingPopUp()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    RemoveBreakTimerPopup();
                    CurrentViewModel.dealInfoResponse = null;
                }
                catch (Exception ex)
                {
                    Log.Info("error", ex.Message.ToString());
                }
            });
        }
        /// <summary>
        /// Hides the switch with Gone, so it no longer takes layout space, and clears
        /// DealSwitchStatus.
        /// </summary>
        public void HideDealMakingSwitch()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LLDealMakingSwitch.Visibility = ViewStates.Gone;
                    CurrentViewModel.DealSwitchStatus = null;
                }
                catch (Exception ex)
                {
                    Log.Info("error", ex.Message.ToString());
                }
            });
        }
        /// <summary>
        /// Leaves the switch visible but detaches its handler, so taps on it do nothing.
        /// </summary>
        public void DisableDealMakingSwitchBox()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LLDealMakingSwitch.Click -= LLDealMakingSwitch_Click;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "DisableDealMakingSwitchBox");
                }
            });
        }
        /// <summary>
        /// Removing before adding keeps a single subscription even if this runs several times or
        /// after RegisterDelegate has already attached the handler.
        /// </summary>
        public void EnableDealMakingSwitchBox()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LLDealMakingSwitch.Click -= LLDealMakingSwitch_Click;
                   
                    LLDealMakingSwitch.Click += LLDealMakingSwitch_Click;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "EnableDealMakingSwitchBox");
                }
            });
        }
        #region Reject  button operation
        /// <summary>
        /// Sends the deal-making action with only the third flag true and the other three false.
        /// </summary>
        private void BtnReject_Click(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                GameController.Current.SendMttDealMakingAction(CurrentViewModel.roomInfo.roomName, false, false, true, false);
            });
        }

        #endregion
    }
}
