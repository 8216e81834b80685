/*
 * Drives the tournament rebuy flow on the game screen. A rebuy-chip-info notice decides whether a
 * popup opens and which kind, and ShowRebuyPopup builds the rebuy dialog into BuyInPopUpHolder.
 * That dialog caches its text views in fragment fields. DisplayRebuyEntryChips fills them with the
 * 1x and Nx amounts and tags them with an entry chip index, which the OK handler reads back with
 * isRebuyNxChecked to send the request. A one-second timer kept in CurrentViewModel.RebuyTimer
 * counts FinalAddOnSeconds down and closes the popup at zero; OK, Cancel and that timeout each
 * dispose the timer and reset the popup flags.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Utilities;
using MonoPoker.Priridor.models;

#endregion

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment,
                                SeekBar.IOnSeekBarChangeListener

    {
        #region Methods

        /// <summary>
        /// Handles a buy-in form reply: it sets the play button flag from the reply, refreshes the
        /// play and cancel buttons, and passes the reply on to ShowBuyInForm.
        /// </summary>
        internal void OnBuyinResponse(BuyInFormModel response)
        {
            // Show play and cancle button
            CurrentViewModel.isHidePlayButton = response.ispb != 0 ? false : true;
            ShowPlayAndCancleButtons(null);
            ShowBuyInForm(false, response);
        }
        public void OnAnteTaken()
        {
        }

        /// <summary>
        /// Chooses which popup to open when rebuy chip info arrives. The work runs on the UI
        /// thread, and any exception is logged and swallowed, so the caller never sees a failure.
        /// </summary>
        public void OnRebuyChipInfo()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "OnRebuyChipInfo called()", CurrentViewModel.RoomName);
                    // With no rebuy info stored nothing happens, since ShowRebuyPopup reads every
                    // amount it shows from this object.
                    if (CurrentViewModel.GameRebuyChipsInfo != null)
                    {
                        #region We don't have to show the rebuy/add on popup again , if it is already opened
                        // When OpenPopUp is false, the method logs and stops here without touching
                        // any popup.
                        if (CurrentViewModel.GameRebuyChipsInfo.OpenPopUp == false)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Don't show addon popup as it already open", CurrentViewModel.RoomName);
                            return;
                        }
                        #endregion

                        if (CurrentViewModel.GameRebuyChipsInfo.OpenPopUp == true)
                        {
                            // Any open notes popup is dismissed before the rebuy or add-on popup
                            // is chosen and shown.
                            DismissNotesPopup();
                            // A plain rebuy popup is shown only when the info is neither an add-on
                            // nor a final add-on; either add-on flag routes to the final add-on
                            // popup instead.
                            if (!CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.isAddon && !CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.isFinalAddon)
                            {
                                ShowRebuyPopup();
                            }
                            else
                            {
                                ShowFinalAddonPopup();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "OnRebuyChipInfo");
                }
            });
        }

        /// <summary>
        /// Builds the rebuy dialog on the UI thread, wires its radio buttons and OK and Cancel
        /// buttons, and starts the countdown that closes it. Exceptions are logged rather than
        /// thrown, so a failure part way can leave the holder empty or half built.
        /// </summary>
        private void ShowRebuyPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Showing rebuy popup", CurrentViewModel.RoomName);

                    // Marks the popup countdown as running; OK, Cancel and the timeout each set
                    // this back to false when the popup closes.
                    CurrentViewModel.IsAddOnPopTimerRunning = true;
                    CloseMainMenu();
                    CloseBountyAmountCallOut();

                    // The holder is emptied so that it holds only this popup; the same holder is
                    // cleared again whenever the popup closes.
                    BuyInPopUpHolder.RemoveAllViews();

                    LinearLayout.LayoutParams _params = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    View RebuyPop = mActivity.LayoutInflater.Inflate(Resource.Layout.game_rebuy_pop_v2, null);
                    RebuyPop.LayoutParameters = _params;

                    RebuyPop.FindViewById<TextView>(Resource.Id.txtStack).SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Bold);
                    RebuyPop.FindViewById<TextView>(Resource.Id.txtStack1).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyStack).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                    RebuyPop.FindViewById<TextView>(Resource.Id.txtStack2).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyStack1).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                    RebuyPop.FindViewById<TextView>(Resource.Id.lblRebuyAmount).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    RebuyPop.FindViewById<TextView>(Resource.Id.lblRebuyAmountHeader).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    RebuyPop.FindViewById<TextView>(Resource.Id.txtTimerAddonRebuy).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    ((TextView)RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtn1x)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    ((TextView)RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtnNx)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    ((TextView)RebuyPop.FindViewById<Button>(Resource.Id.btnRebuyOK)).SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                    ((TextView)RebuyPop.FindViewById<Button>(Resource.Id.btnRebuyCancel)).SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);

                    // These fields outlive this method. DisplayRebuyEntryChips writes amounts and
                    // tags into them, and the OK handler and the countdown read them later. So
                    // they must be assigned before the first DisplayRebuyEntryChips call below.
                    txtRebuyHeaderAmount = RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyAmountHeader);
                    txtRebuy1XAmount = RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyAmount);
                    txtRebuyNXAmount = RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyAmountNx);
                    txtRebuyHeaderAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal); ;
                    txtRebuy1XAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal); ;
                    txtRebuyNXAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal); ;
                    // The countdown lambda updates this field on every tick, so it must point at
                    // this popup's timer label.
                    txtTimerAddonRebuy = RebuyPop.FindViewById<TextView>(Resource.Id.txtTimerAddonRebuy);

                    Button btnRebuyOk = RebuyPop.FindViewById<Button>(Resource.Id.btnRebuyOK);
                    Button btnRebuyCancel = RebuyPop.FindViewById<Button>(Resource.Id.btnRebuyCancel);
                    // Must be assigned before DisplayRebuyEntryChips runs, because that method
                    // writes the chip stack to be granted into this view.
                    txtRebuyStack = RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyStack);

                    // A rebuyLeft of 50 or more is shown as "Unlimited"; for example, 3 shows "3"
                    // and 50 shows "Unlimited".
                    RebuyPop.FindViewById<TextView>(Resource.Id.txtRebuyStack1).Text = CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyLeft >= 50 ? "Unlimited" : CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyLeft.ToString();

                    ((CompoundButton)RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtn1x)).Checked = true;
                    // Each radio button re-renders the amounts for its mode when clicked while
                    // checked. That call also records the mode in isRebuyNxChecked, which the OK
                    // handler reads.
                    RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtn1x).Click += (object sender, EventArgs args) =>
                    {
                        var rb = sender as RadioButton;
                        if (rb != null && rb.Checked)
                        {
                            DisplayRebuyEntryChips(false);
                        }
                    };
                    RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtnNx).Click += (object sender, EventArgs args) =>
                    {
                        var rb = sender as RadioButton;
                        if (rb != null && rb.Checked)
                        {
                            DisplayRebuyEntryChips(true);
                        }
                    };
                    // The Nx option appears only when a multiplier is set and this popup was not
                    // opened for an instant rebuy; for example, rebuyNx 3 with no instant request
                    // shows "Re-Buy(3X):".
                    if (CurrentViewModel.rebuyNx != 0 && !CurrentViewModel.isInstantRebuyRequest)
                    {
                        RebuyPop.FindViewById<LinearLayout>(Resource.Id.llRebuynX).Visibility = ViewStates.Visible;
                        ((TextView)RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtnNx)).Text = String.Format("Re-Buy({0}X):", CurrentViewModel.rebuyNx);
                        // The Nx choice is disabled and greyed out when fewer rebuys remain than
                        // the multiplier needs, for example rebuyLeft 2 with rebuyNx 3.
                        if (CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyLeft < CurrentViewModel.rebuyNx)
                        {
                            RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtnNx).Enabled = false;
                            ((TextView)RebuyPop.FindViewById<RadioButton>(Resource.Id.radioBtnNx)).SetTextColor(Color.ParseColor("#60000000"));
                        }
                    }
                    else
                    {
                        RebuyPop.FindViewById<LinearLayout>(Resource.Id.llRebuynX).Visibility = ViewStates.Gone;
                    }
                    // The instant-rebuy flag is consumed here, so it hides the Nx option for this
                    // one popup only.
                    CurrentViewModel.isInstantRebuyRequest = false;

                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "rebuyChipInfo.entryChips.Count :" + CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips.Count.ToString(), CurrentViewModel.RoomName);
                    // Starts in 1x mode to match the 1x radio button checked above. This also sets
                    // isRebuyNxChecked to false before OK can be pressed.
                    DisplayRebuyEntryChips(false);
                    BuyInPopUpHolder.AddView(RebuyPop);
                    BuyInPopUpHolder.Visibility = ViewStates.Visible;

                    // Stays false while the popup is open; OK sets it back to true, and Cancel and
                    // the timeout leave it false.
                    CurrentViewModel.isAddOnPopupRequest = false;//To get Arraning issue fix on sit out sit in 

                    // OK reads the entry chip index that DisplayRebuyEntryChips stored as the Tag
                    // of the amount view for the selected mode. It sends the rebuy request with
                    // that index and the Nx flag, then closes the popup.
                    btnRebuyOk.Click += (object a, EventArgs b) =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "btnRebuyOK_Click", CurrentViewModel.RoomName);
                        mtt.EntryChip entryChip = new mtt.EntryChip();
                        int index = -1;
                        if (isRebuyNxChecked)
                        {
                            index = (int)txtRebuyNXAmount.Tag;
                        }
                        else
                        {
                            index = (int)txtRebuy1XAmount.Tag;
                        }

                        // An index below zero sends nothing and leaves the popup and its countdown
                        // running.
                        if (index >= 0)
                        {
                            GameController.Current.SendRebuyRequest(ROOMNAME, false, index.ToString(), isRebuyNxChecked);
                            // The countdown is disposed first. Otherwise a later tick reaching
                            // zero would run the timeout path, clear the holder again and reset
                            // isAddOnPopupRequest to false, undoing the true set below.
                            if (CurrentViewModel.RebuyTimer != null)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping addon popup timer", CurrentViewModel.RoomName);
                                CurrentViewModel.RebuyTimer.Dispose();
                                CurrentViewModel.RebuyTimer = null;
                            }
                            this.BuyInPopUpHolder.RemoveAllViews();
                            this.BuyInPopUpHolder.Visibility = ViewStates.Gone;
                            // Unlike Cancel and the timeout, OK leaves isAddOnPopupRequest true
                            // and marks an instant rebuy as pending.
                            CurrentViewModel.isAddOnPopupRequest = true;
                            CurrentViewModel.isInstantRebuyPending = true;
                            CurrentViewModel.IsAddOnPopTimerRunning = false;
                        }
                    };
                    // Cancel stops the countdown and closes the popup without sending any request,
                    // leaving both popup flags false.
                    btnRebuyCancel.Click += (object a, EventArgs b) =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "btnRebuyCancel_Click", CurrentViewModel.RoomName);

                        if (CurrentViewModel.RebuyTimer != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping addon popup timer", CurrentViewModel.RoomName);
                            CurrentViewModel.RebuyTimer.Dispose();
                            CurrentViewModel.RebuyTimer = null;
                        }
                        BuyInPopUpHolder.RemoveAllViews();
                        BuyInPopUpHolder.Visibility = ViewStates.Gone;
                        CurrentViewModel.isAddOnPopupRequest = false;
                        CurrentViewModel.IsAddOnPopTimerRunning = false;
                    };

                    // The countdown starts from the current FinalAddOnSeconds, which this method
                    // shows but does not reset.
                    txtTimerAddonRebuy.Text = CurrentViewModel.FinalAddOnSeconds.ToString();
                    // Dispose existing timer, if any
                    if (CurrentViewModel.RebuyTimer != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping older rebuy popup timer", CurrentViewModel.RoomName);
                        CurrentViewModel.RebuyTimer.Dispose();
                        CurrentViewModel.RebuyTimer = null;
                    }
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Starting new rebuy popup timer", CurrentViewModel.RoomName);
                    // Any older timer was disposed just above, because two live timers would both
                    // decrement the shared FinalAddOnSeconds. The new timer fires every 1000 ms.
                    CurrentViewModel.RebuyTimer = new System.Timers.Timer(1000);
                    CurrentViewModel.RebuyTimer.Enabled = true;
                    // Elapsed is raised off the UI thread, so each tick is posted back to it
                    // before it touches views or the shared counter.
                    CurrentViewModel.RebuyTimer.Elapsed += (object a, System.Timers.ElapsedEventArgs b) =>
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "RebuyTimer elapsed", CurrentViewModel.RoomName);
                            // For example, starting at 3, the ticks show 2 and then 1, and the
                            // third tick reaches 0. That is below 1, so the popup closes after
                            // about three seconds.
                            CurrentViewModel.FinalAddOnSeconds--;
                            if (CurrentViewModel.FinalAddOnSeconds < 1)
                            {
                                // Dispose existing timer, if any
                                if (CurrentViewModel.RebuyTimer != null)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping running rebuy popup timer", CurrentViewModel.RoomName);
                                    CurrentViewModel.RebuyTimer.Dispose();
                                    CurrentViewModel.RebuyTimer = null;
                                }
                                // The timeout closes the popup like Cancel does, but it also calls
                                // SetPopUpContentHolder and clears IsAddOnCancelled.
                                SetPopUpContentHolder();
                                BuyInPopUpHolder.RemoveAllViews();
                                BuyInPopUpHolder.Visibility = ViewStates.Gone;
                                CurrentViewModel.isAddOnPopupRequest = false;
                                CurrentViewModel.IsAddOnPopTimerRunning = false;
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Set IsAddOnCancelled:false", CurrentViewModel.RoomName);
                                CurrentViewModel.IsAddOnCancelled = false;
                            }
                            else
                            {
                                txtTimerAddonRebuy.Text = CurrentViewModel.FinalAddOnSeconds.ToString();
                            }
                        });
                    };
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "OnRebuyChipInfo");
                }
            });
        }

        /// <summary>
        /// Builds a table version of the entry choices: one row per non-null entry chip, each with
        /// a checkbox label, a grey divider view and a balance cell. It also sets the stack text
        /// and the Nx mode flag the same way the compact overload does.
        /// </summary>
        private void DisplayRebuyEntryChips(TableLayout tblPrizeStructure, bool rebuyNx)
        {
            try
            {
                isRebuyNxChecked = rebuyNx;
                // In Nx mode the granted stack is multiplied; for example, chipsToBeGranted 1000
                // with rebuyNx 3 shows 3000.
                txtRebuyStack.Text = rebuyNx ? (CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.chipsToBeGranted * CurrentViewModel.rebuyNx).ToString() : CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.chipsToBeGranted.ToString();
                // Rows are rebuilt from scratch on every call, so switching modes replaces them
                // rather than appending more.
                tblPrizeStructure.RemoveAllViews();
                if (CurrentViewModel.GameRebuyChipsInfo != null)
                {
                    float scale = mActivity.Resources.DisplayMetrics.Density;
                    int radiox = Resources.GetDimensionPixelSize(Resource.Dimension.radiox1);
                    int tblRowMarginBottom = Resources.GetDimensionPixelSize(Resource.Dimension.tbl_row_marginbottom_3);
                    int imgMarginRight = Resources.GetDimensionPixelSize(Resource.Dimension.imgmarginright5);
                    int paddingleft = (int)(mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.paddingleft11) * (scale) + 0.5f);
                    int cbTextSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.textsizes8);
                    int line_marginTop = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.line_marginTop_3);
                    TableLayout.LayoutParams prizeTableRowParams = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    prizeTableRowParams.BottomMargin = tblRowMarginBottom;
                    // A fresh list on every call, holding one checkbox per non-null chip in
                    // entryChips order.
                    chkEntryChipCheckBoxes = new List<CheckBox>();
                    TableRow.LayoutParams checkboxTextParam = new TableRow.LayoutParams(imgMarginRight, ViewGroup.LayoutParams.WrapContent);
                    checkboxTextParam.LeftMargin = tblRowMarginBottom;
                    TableRow.LayoutParams imgLayoutParams = new TableRow.LayoutParams(radiox, ViewGroup.LayoutParams.WrapContent);
                    TableRow.LayoutParams amountTextLayoutParams = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    amountTextLayoutParams.Weight = 1;
                    amountTextLayoutParams.RightMargin = tblRowMarginBottom;
                    amountTextLayoutParams.BottomMargin = line_marginTop;
                    mtt.EntryChip entryChip = new mtt.EntryChip();
                    for (int i = 0; i < CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips.Count; i++)
                    {
                        entryChip = CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips[i];
                        if (entryChip != null)
                        {
                            TableRow tr = new TableRow((Context)mActivity);
                            tr.LayoutParameters = prizeTableRowParams;
                            CheckBox cBtn = new CheckBox((Context)mActivity);
                            // Nx mode scales each entry amount; for example, amt 50 with rebuyNx 3
                            // is shown as 150.
                            double entryAmt = rebuyNx ? entryChip.amt * CurrentViewModel.rebuyNx : entryChip.amt;
                            // The type is compared trimmed and upper-cased. REAL gets a ₹ prefix
                            // plus the capitalised type, VIP shows only the amount, and any other
                            // type shows the amount followed by the capitalised type.
                            if (entryChip.type.Trim().ToUpper() == "REAL")
                            {
                                cBtn.Text = "₹ " + entryAmt.ToString() + " " + Utility.FirstCharToUpper(entryChip.type);
                            }
                            else if (entryChip.type.Trim().ToUpper() == "VIP")
                            {
                                cBtn.Text = entryAmt.ToString();
                            }
                            else
                            {
                                cBtn.Text = entryAmt.ToString() + " " + Utility.FirstCharToUpper(entryChip.type);
                            }
                            cBtn.SetButtonDrawable(Resource.Drawable.redbtt);
                            cBtn.SetPadding(paddingleft, 0, 0, 0);
                            cBtn.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            cBtn.SetTextSize(ComplexUnitType.Px, cbTextSize);
                            // The tag is the index in entryChips, not the row position, because
                            // null chips are skipped while i still advances.
                            cBtn.Tag = i;
                            cBtn.SetTextColor(Color.ParseColor("#000000"));
                            cBtn.LayoutParameters = checkboxTextParam;

                            // Only index 0 is preselected, so if the first chip is null no
                            // checkbox starts checked.
                            if (i == 0)
                                cBtn.Checked = true;
                            else
                                cBtn.Checked = false;

                            // Each checkbox gets its own CheckedChangeListener bound to this
                            // fragment.
                            cBtn.SetOnCheckedChangeListener(new CheckedChangeListener(this));
                            chkEntryChipCheckBoxes.Add(cBtn);

                            View view = new View((Context)mActivity);
                            view.LayoutParameters = imgLayoutParams;
                            view.SetBackgroundColor(Color.ParseColor("#d7d7d7"));

                            TextView cost = new TextView((Context)mActivity);
                            // The cell shows chipBalance[i] plus the last chipBalance entry. For
                            // example, with [100, 20, 5], row 0 shows 105 and row 2 shows 10. The
                            // cell stays empty when chipBalance is null or has no element at i.
                            if (CurrentViewModel.GameRebuyChipsInfo.chipBalance != null && CurrentViewModel.GameRebuyChipsInfo.chipBalance.Count > i)
                            {
                                int lstindex = CurrentViewModel.GameRebuyChipsInfo.chipBalance.Count - 1;
                                double GetVal = CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetDouble(i);
                                double GetLastVal = 0.0;
                                // When the last element is null, only chipBalance[i] is shown.
                                if (CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetElementAt(lstindex) != null)
                                {
                                    GetLastVal = CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetDouble(lstindex);
                                }
                                cost.Text = Convert.ToString(GetLastVal + GetVal);
                            }
                            cost.LayoutParameters = amountTextLayoutParams;
                            cost.SetTextColor(Color.ParseColor("#000000"));
                            cost.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            cost.SetTextSize(ComplexUnitType.Px, cbTextSize);
                            cost.Gravity = GravityFlags.Center;

                            tr.AddView(cBtn);
                            tr.AddView(view);
                            tr.AddView(cost);
                            tblPrizeStructure.AddView(tr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "DisplayRebuyEntryChips");
            }
        }
        /// <summary>
        /// Compact version used by the popup: it fills the single 1x and Nx amount labels instead
        /// of building a table. It also records the chosen mode for the OK handler.
        /// </summary>
        private void DisplayRebuyEntryChips(bool rebuyNx)
        {
            try
            {
                // Read by the OK handler to decide which label's tag to send and whether to
                // request an Nx rebuy.
                isRebuyNxChecked = rebuyNx;
                // For example, chipsToBeGranted 1000 shows 1000 in 1x mode and 3000 in Nx mode
                // with rebuyNx 3.
                txtRebuyStack.Text = rebuyNx ? (CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.chipsToBeGranted * CurrentViewModel.rebuyNx).ToString() : CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.chipsToBeGranted.ToString();
                if (CurrentViewModel.GameRebuyChipsInfo != null)
                {
                    // Each non-null chip overwrites both amount labels and their tags. After the
                    // loop they hold the last non-null chip and its index; an empty list leaves
                    // them unchanged.
                    mtt.EntryChip entryChip = new mtt.EntryChip();
                    // Loop Chips
                    for (int i = 0; i < CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips.Count; i++)
                    {
                        entryChip = CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips[i];
                        if (entryChip != null)
                        {
                            // Both texts are always computed. The mode only changes the stack text
                            // and isRebuyNxChecked, not which label is written.
                            double entryAmt = entryChip.amt;
                            double entryAmtNx = entryChip.amt * CurrentViewModel.rebuyNx;
                            string _1Xtext = String.Empty;
                            string _Nxtext = String.Empty;
                            // Same labelling as the table version: REAL gets a ₹ prefix and the
                            // type, VIP shows only the number, and other types show the number and
                            // the capitalised type.
                            if (entryChip.type.Trim().ToUpper() == "REAL")
                            {
                                _1Xtext = "₹ " + entryAmt.ToString() + " " + Utility.FirstCharToUpper(entryChip.type);
                                _Nxtext = "₹ " + entryAmtNx.ToString() + " " + Utility.FirstCharToUpper(entryChip.type);
                            }
                            else if (entryChip.type.Trim().ToUpper() == "VIP")
                            {
                                _1Xtext = entryAmt.ToString();
                                _Nxtext = entryAmtNx.ToString();
                            }
                            else
                            {
                                _1Xtext = entryAmt.ToString() + " " + Utility.FirstCharToUpper(entryChip.type);
                                _Nxtext = entryAmtNx.ToString() + " " + Utility.FirstCharToUpper(entryChip.type);
                            }

                            txtRebuyNXAmount.Text = _Nxtext;
                            txtRebuyNXAmount.Tag = i;
                            txtRebuy1XAmount.Text = _1Xtext;
                            txtRebuy1XAmount.Tag = i;

                            // The header shows chipBalance[i] plus the last chipBalance entry and
                            // is overwritten on each pass. For example, with [100, 20, 5] and
                            // three chips, the final value is 5 + 5 = 10.
                            if (CurrentViewModel.GameRebuyChipsInfo.chipBalance != null && CurrentViewModel.GameRebuyChipsInfo.chipBalance.Count > i)
                            {
                                int lstindex = CurrentViewModel.GameRebuyChipsInfo.chipBalance.Count - 1;
                                double GetVal = CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetDouble(i);
                                double GetLastVal = 0.0;
                                if (CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetElementAt(lstindex) != null)
                                {
                                    GetLastVal = CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetDouble(lstindex);
                                }
                                txtRebuyHeaderAmount.Text = Convert.ToString(GetLastVal + GetVal);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "DisplayRebuyEntryChips");
            }
        }

        #endregion

    }
}
