/*
 * Shows a full-screen Android popup where a player picks how many chips to bring to a poker table
 * with a slider, then sends a seat, buy-in or top-up request. The constructor inflates the layout
 * and wires the controls. The caller then fills either buyInFormModel (the lobby path, drawn by
 * ViewUpdateFromLobby) or CurrentViewModel (the in-game path, drawn by ViewUpdateOnModel, which
 * hands off to ViewUpdateForTopUp when IsTopUp is set). Each of these works out a chip range from
 * balances and table limits, sizes the slider to it and, except for top-up, starts a one-second
 * countdown. OnProgressChanged turns slider progress into the amount label, and btnBuyOK_Click
 * parses that label and routes it to OnCurrentViewModel, OnBuyInModel or the top-up checks. Cancel
 * and countdown expiry release the seat or leave the room, then dismiss through
 * commonPopupWindow.CloseAction.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker;
using Exception = System.Exception;
using System.Timers;
using MonoPoker.Global;
using MonoPoker.Utilities;
using MonoPoker.Priridor.entities;
using MonoPoker.Helpers;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.common;
using MonoPoker.Fragments;
using System.Linq;

namespace MonoPoker.Controllers.Popups
{
    public class BuyInFormPopUp : Java.Lang.Object, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Host window of the popup; its CloseAction is invoked to dismiss on OK, cancel, watch and
        /// countdown expiry.
        /// </summary>
        private CommonPopupWindow commonPopupWindow;
        Typeface typefaceCalibri;

        /// <summary>
        /// Activity used for string resources and to run timer and slider work on the UI thread
        /// through RunOnUiThread.
        /// </summary>
        Activity context;
        SeekBar seekBar;
        /// <summary>
        /// Amount label; btnBuyOK_Click parses its text with removecomma into AmountOnTakeSeat, so
        /// whatever this label shows is the amount that gets submitted.
        /// </summary>
        TextView txtChipBringToTable;
        /// <summary>
        /// In-game state; when it is non-null it takes precedence over buyInFormModel in the OK,
        /// timer and slider handlers.
        /// </summary>
        internal GameModel CurrentViewModel;
        internal GameFragment gameFragment;
        /// <summary>
        /// On the lobby path, a null value shows the watch-table row and lets OnBuyInModel show the
        /// room-join loader; a non-null value hides the table name and supplies the limits when
        /// rowClickEntity is null.
        /// </summary>
        internal RoomInfo roomInfo;
        /// <summary>
        /// Room name shown in the title and written into every log entry of this class.
        /// </summary>
        internal string ROOMNAME;
        /// <summary>
        /// Selects the top-up flow: ViewUpdateOnModel hides auto-rebuy and the countdown, and OK
        /// runs the top-up checks instead of a seat request.
        /// </summary>
        internal bool IsTopUp;
        /// <summary>
        /// Recomputed from the room's chip type just before each request; passed as the freeroll
        /// flag of SendTakeSeat.
        /// </summary>
        bool isFreeRoll;
        LinearLayout watch_table_ll;
        TextView txtMinbuyIn;
        TextView table_name_tv;
        TextView txtMaxBuyIn;
        CheckBox chkAutoRebuy;
        Button watch_table_btn;
        /// <summary>
        /// Top-up failure texts, formatted with CurrentAccountBalance when OK is pressed; the
        /// freeroll text is chosen when the room's chip type is FREEROLL.
        /// </summary>
        string topupMsgInsufficientChipsCash = string.Empty;
        string topupMsgInsufficientChipsFreeroll;
        /// <summary>
        /// Lobby row; its buyIn string, a low/high pair that may use "k", supplies buyInLow and
        /// buyInHigh in ViewUpdateFromLobby.
        /// </summary>
        internal RowClickEntity rowClickEntity;
        /// <summary>
        /// Lobby request model; its bidModel holds the balances and flags read throughout, and
        /// SeatAmount and isReBuy are written before SendBuyInRequest.
        /// </summary>
        internal BuyInFormModel buyInFormModel;
        TextView txtibRestrictMsg;
        LinearLayout llBuyInFormCashHeader;
        TextView lblBuyInFormCashTitle;
        TextView txtCashAmount;
        TextView lblBuyInFormCashTitleSep;

        public View ContentView { get; }
        /// <summary>
        /// Chosen amount on the lobby path; written by OnProgressChanged and btnBuyOK_Click and
        /// copied into buyInFormModel.SeatAmount.
        /// </summary>
        double AmountOnTakeSeat;

        /// <summary>
        /// Table limits on the lobby path, set in ViewUpdateFromLobby; OnProgressChanged also uses
        /// buyInLow as the slider floor.
        /// </summary>
        double buyInLow;
        double buyInHigh;

        /// <summary>
        /// Countdown of the lobby path; the in-game path keeps its timer on
        /// CurrentViewModel.buyInTimer. Dispose stops only this one.
        /// </summary>
        public Timer buyInTimer { get; set; }

        /// <summary>
        /// Hides the inherited Handle with one that returns the same base value.
        /// </summary>
        public new nint Handle => base.Handle;

        /// <summary>
        /// Leaves every view field null; the view-updating methods rely on ContentView, which only
        /// the other constructor sets.
        /// </summary>
        public BuyInFormPopUp()
        {

        }

        /// <summary>
        /// Must run before any ViewUpdate method, because those methods look up their views on
        /// ContentView created here.
        /// </summary>
        public BuyInFormPopUp(Activity mActivity, CommonPopupWindow commonPopupWindow)
        {
            this.commonPopupWindow = commonPopupWindow;
            // -1 is the Android match-parent size, so the popup fills the window in both
            // directions.
            commonPopupWindow.Width = -1;
            commonPopupWindow.Height = -1;
            this.context = mActivity;
            ContentView = View.Inflate(mActivity, Resource.Layout.BuyInForm, null);
            commonPopupWindow.ContentView = ContentView;

            // API level 19 is where immersive-sticky mode appeared; the combined flags hide the
            // status and navigation bars while the layout stays full-screen.
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                int uiOption = (int)ContentView.SystemUiVisibility;
                uiOption |= (int)SystemUiFlags.HideNavigation;
                uiOption |= (int)SystemUiFlags.ImmersiveSticky;
                uiOption |= (int)SystemUiFlags.LayoutStable;
                uiOption |= (int)SystemUiFlags.Fullscreen;
                uiOption |= (int)SystemUiFlags.LayoutHideNavigation;
                uiOption |= (int)SystemUiFlags.LayoutFullscreen;
                ContentView.SystemUiVisibility = (StatusBarVisibility)uiOption;
            }

            typefaceCalibri = MonoPoker.Utilities.Utility.getCalibri(mActivity.ApplicationContext);

            txtChipBringToTable = ContentView.FindViewById<TextView>(Resource.Id.txttotableamt);
            table_name_tv = ContentView.FindViewById<TextView>(Resource.Id.tableName_tv);

            seekBar = ContentView.FindViewById<SeekBar>(Resource.Id.seekbarbuyin);
            // The popup is its own listener, so every progress change, including ones set from
            // code, reaches OnProgressChanged.
            seekBar.SetOnSeekBarChangeListener(this);
            ContentView.FindViewById<TextView>(Resource.Id.tableName_tv).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.lblsb).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.lblsblimit).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.lblbb).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.lblbblimit).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.txttotableamt).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.btnBuyOK).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.btnBuyCancel).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.lblAutoRebuy).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            ContentView.FindViewById<TextView>(Resource.Id.txtCounter).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            ContentView.FindViewById<TextView>(Resource.Id.lblsheart).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            ((View) ContentView.FindViewById<CheckBox>(Resource.Id.chkAutoRebuy)).Visibility = ViewStates.Visible;
            ((View) ContentView.FindViewById<TextView>(Resource.Id.lblAutoRebuy)).Visibility = ViewStates.Visible;

            txtMinbuyIn = ContentView.FindViewById<TextView>(Resource.Id.lblsblimit);
            txtMaxBuyIn = ContentView.FindViewById<TextView>(Resource.Id.lblbblimit);
            chkAutoRebuy = ContentView.FindViewById<CheckBox>(Resource.Id.chkAutoRebuy);
            this.watch_table_ll = ContentView.FindViewById<LinearLayout>(Resource.Id.watch_table_ll);
            this.watch_table_btn = ContentView.FindViewById<Button>(Resource.Id.watch_table_btn);
            txtibRestrictMsg = ContentView.FindViewById<TextView>(Resource.Id.txtibRestrictMsg);

            // The watch row stays hidden unless ViewUpdateFromLobby finds iswd false and roomInfo
            // null.
            this.watch_table_ll.Visibility = ViewStates.Gone;
            this.watch_table_btn.Click += Watch_Table_Btn_Click;
            chkAutoRebuy.Click += ChkAutoRebuy_Click;

            llBuyInFormCashHeader = ContentView.FindViewById<LinearLayout>(Resource.Id.llBuyInFormCashHeader);
            lblBuyInFormCashTitle = ContentView.FindViewById<TextView>(Resource.Id.lblBuyInFormCashTitle);
            txtCashAmount = ContentView.FindViewById<TextView>(Resource.Id.txtCashAmount);
            lblBuyInFormCashTitleSep = ContentView.FindViewById<TextView>(Resource.Id.lblBuyInFormCashTitleSep);
            lblBuyInFormCashTitle.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            lblBuyInFormCashTitleSep.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            txtCashAmount.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
        }

        /// <summary>
        /// Sends a lobby watch request with buyInFormModel's srName, sid and gcId, then dismisses;
        /// does nothing when buyInFormModel is unset.
        /// </summary>
        private void Watch_Table_Btn_Click(object sender, EventArgs e)
        {
            if (buyInFormModel != null)
            {
                LobbyController.Current.SendWatchRequest(buyInFormModel.srName, buyInFormModel.sid, buyInFormModel.gcId);
                commonPopupWindow.CloseAction?.Invoke();
            }
        }

        /// <summary>
        /// Draws the lobby path from buyInFormModel, which must be set first, together with
        /// rowClickEntity or roomInfo for the limits. Any exception, for example from a non-numeric
        /// buyIn part, is logged and leaves the form partly drawn.
        /// </summary>
        internal void ViewUpdateFromLobby()
        {
            if (buyInFormModel != null)
            {
                try
                {
                    // The seat id rides on the OK button's Tag; btnBuyOK_Click reads it back from
                    // the sender.
                    var btnBuyOK = (View)ContentView.FindViewById<Button>(Resource.Id.btnBuyOK);
                    btnBuyOK.Tag = buyInFormModel.sid;
                    btnBuyOK.Click += (o, args) => { btnBuyOK_Click(o, args, ContentView); };
                    ContentView.FindViewById<Button>(Resource.Id.btnBuyCancel).Click += (oCan, argsCan) => { btnBuyCancel_Click(oCan, argsCan, buyInFormModel.sid); };

                    // The watch option is offered only when iswd is false and the popup was not
                    // opened from inside a game.
                    if (buyInFormModel.iswd == false && roomInfo == null)
                    {
                        watch_table_ll.Visibility = ViewStates.Visible;
                    }

                    // The title is shown here and hidden again just below when roomInfo exists.
                    table_name_tv.Visibility = ViewStates.Visible;
                    table_name_tv.Text = ROOMNAME;

                    if (roomInfo != null)
                    {
                        table_name_tv.Visibility = ViewStates.Gone;
                    }

                    if (rowClickEntity != null)
                    {
                        // Example: "5k/50k" becomes "5000/50000", giving buyInLow 5000 and
                        // buyInHigh 50000; a single value such as "2k" sets both limits to 2000.
                        string[] arrBuyInSplit = rowClickEntity.buyIn.Replace("k", "000").Split('/');
                        if (arrBuyInSplit.Length > 0)
                        {
                            buyInLow = Convert.ToDouble(arrBuyInSplit[0]);
                            if (arrBuyInSplit.Length > 1)
                            {
                                buyInHigh = Convert.ToDouble(arrBuyInSplit[1]);
                            }
                            else
                            {
                                buyInHigh = buyInLow;
                            }
                        }
                    }
                    else if (roomInfo != null)
                    {
                        // Used only when no rowClickEntity is set; if neither is set the limits
                        // keep their earlier values, zero on a fresh popup.
                        buyInLow = roomInfo.buyInLowDecimal;
                        buyInHigh = roomInfo.buyInHighDecimal;
                    }

                    // Balance defaults to vcd; REAL and VIP use (rcd - tb) + (vcd - vtb), e.g. rcd
                    // 1000, tb 200, vcd 500, vtb 100 gives 1200; FREEROLL uses fc.
                    double myBalance = buyInFormModel.bidModel.vcd;
                    if (buyInFormModel.bidModel.ct.Trim().ToUpper() == "REAL" || buyInFormModel.bidModel.ct.Trim().ToUpper() == "VIP")
                    {
                        myBalance = (buyInFormModel.bidModel.rcd - buyInFormModel.bidModel.tb) + (buyInFormModel.bidModel.vcd - buyInFormModel.bidModel.vtb);
                    }
                    else if (buyInFormModel.bidModel.ct.ToUpper() == "FREEROLL")
                    {
                        myBalance = buyInFormModel.bidModel.fc;
                    }

                    // A balance below buyInLow skips everything below, so no range, countdown or
                    // timer is set up.
                    if (myBalance >= buyInLow)
                    {
                        double endLimit = 0;
                        double startLimit = 0;
                        double currBal = myBalance;

                        // The range runs from buyInLow to the smaller of balance and buyInHigh;
                        // e.g. balance 1200 with limits 500/2000 gives 500 to 1200.
                        if (currBal < buyInHigh)
                        {
                            endLimit = currBal;
                        }
                        else
                        {
                            endLimit = buyInHigh;
                        }
                        startLimit = buyInLow;

                        // For an enforced buy-in the last amount is preloaded as the seat amount,
                        // before the slider moves.
                        if (buyInFormModel.bidModel.ebd != null && buyInFormModel.bidModel.ebd.enforceBuyIn)
                        {
                            AmountOnTakeSeat = buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal;
                        }

                        // The header repeats the balance formula used above for REAL and VIP;
                        // other chip types show fc under the cash label.
                        if (buyInFormModel.bidModel.ct.Trim().ToUpper() == "REAL" || buyInFormModel.bidModel.ct.Trim().ToUpper() == "VIP")
                        {
                            lblBuyInFormCashTitle.Text = context.Resources.GetString(Resource.String.lblReal);
                            txtCashAmount.Text = Convert.ToString((buyInFormModel.bidModel.rcd - buyInFormModel.bidModel.tb) + (buyInFormModel.bidModel.vcd - buyInFormModel.bidModel.vtb)).ToString().ToIndianFormat(true);
                        }
                        else
                        {
                            lblBuyInFormCashTitle.Text = context.Resources.GetString(Resource.String.lblCash);
                            txtCashAmount.Text = Convert.ToString(buyInFormModel.bidModel.fc).ToString().ToIndianFormat(true);
                        }
                        // The countdown is 30 seconds unless bft is not -1; bft is parsed through
                        // its string form, and a failed parse yields 0, which makes the first tick
                        // end the popup.
                        var counter = 30;
                        if (buyInFormModel.bft != -1)
                        {
                            int.TryParse(buyInFormModel.bft.ToString(), out int buyInTime);
                            counter = buyInTime;
                        }
                        ContentView.FindViewById<TextView>(Resource.Id.txtCounter).Text = Convert.ToString(counter);
                        ((View)ContentView.FindViewById<LinearLayout>(Resource.Id.llCounter)).Visibility = ViewStates.Visible;
                        // Shared by every tick of this popup's timer; BuyInTimerElapsed decrements
                        // its counter in place.
                        BuyInTimerState timerState = new BuyInTimerState
                        {
                            counter = counter,
                            seatID = buyInFormModel.sid,
                            dispalyTextview = ContentView.FindViewById<TextView>(Resource.Id.txtCounter)
                        };

                        // Slider units are whole chips on non-idt tables, e.g. 1200 - 500 gives
                        // Max 700; idt tables convert the span through
                        // getConvertedFloatIntoIntValue.
                        seekBar.Max = -1;
                        if (buyInFormModel.bidModel.idt)
                        {
                            seekBar.Max = Extensions.getConvertedFloatIntoIntValue((float)(endLimit - startLimit));
                        }
                        else
                        {
                            seekBar.Max = (int)(endLimit - startLimit);
                        }
                        // Starts halfway, e.g. Max 700 gives 350 and a label of 850 through
                        // OnProgressChanged; when Max is 0 or 1 the half is 0, so progress moves
                        // to Max instead.
                        seekBar.Progress = seekBar.Max / 2;

                        if (seekBar.Progress == 0)
                            seekBar.Progress = seekBar.Max;


                        // Enforced buy-in: shows the same-amount message, enables the slider only
                        // when enableSlider is set, and may raise the floor to the last amount.
                        if (buyInFormModel.bidModel.ebd != null && buyInFormModel.bidModel.ebd.enforceBuyIn)
                        {
                            string strMessage = "Since you got up with " + buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal.ToString().ToIndianFormat(buyInFormModel.bidModel.idt) + " chips, please sit with the same amount of chips.";
                            ((View)ContentView.FindViewById<LinearLayout>(Resource.Id.llenfcMsgBox)).Visibility = ViewStates.Visible;
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfcmsg).Text = strMessage;
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfcmsg).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfclink).SetText(Android.Text.Html.FromHtml("Anti Banking"), TextView.BufferType.Normal);
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfclink).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                            if (buyInFormModel.bidModel.ebd != null && buyInFormModel.bidModel.ebd.enableSlider)
                            {
                                seekBar.Enabled = true;
                            }
                            else
                            {
                                seekBar.Enabled = false;
                            }

                            // Example: limits 500/2000, balance 1500, last amount 800 gives floor
                            // 800, progress 0 and Max 700; a last amount of 300 keeps floor 500
                            // and the earlier Max.
                            if (buyInFormModel.bidModel.ebd != null)
                            {
                                if (buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal < buyInLow)
                                {
                                    startLimit = buyInLow;
                                }
                                else
                                {
                                    startLimit = buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal;
                                    seekBar.Progress = 0;

                                    if (buyInFormModel.bidModel.idt)
                                    {
                                        seekBar.Max = Extensions.getConvertedFloatIntoIntValue((float)(endLimit - buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal));
                                    }
                                    else
                                    {
                                        seekBar.Max = (int)(endLimit - buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal);
                                    }
                                }
                            }

                            // The label starts at the floor, since progress has been reset to 0
                            // when the floor was raised.
                            txtChipBringToTable.Text = Extensions.ToIndianFormat(startLimit.ToString(), buyInFormModel.bidModel.idt);
                        }
                        else
                        {
                            seekBar.Enabled = true;
                        }


                        // A last amount at or above buyInHigh pins the slider to 1 of 1, disables
                        // it, shows that amount, hides the countdown and reports the table limits.
                        if (buyInFormModel.bidModel.ebd != null)
                        {
                            if (buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal >= buyInHigh)
                            {
                                seekBar.Enabled = true;
                                seekBar.Max = 1;
                                seekBar.Progress = 1;
                                seekBar.Enabled = false;
                                txtChipBringToTable.Text = buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal.ToString().ToIndianFormat(buyInFormModel.bidModel.idt);
                                startLimit = buyInLow;
                                endLimit = buyInHigh;
                                ((View)ContentView.FindViewById<LinearLayout>(Resource.Id.llCounter)).Visibility = ViewStates.Invisible;
                            }

                            // A collapsed range, e.g. a balance equal to buyInLow, fixes the
                            // slider at 1 of 1 and shows endLimit; this check runs only when ebd
                            // is present.
                            if (endLimit == startLimit)
                            {
                                seekBar.Max = 1;
                                seekBar.Progress = 1;
                                seekBar.Enabled = false;
                                txtChipBringToTable.Text = Convert.ToString(endLimit).ToString().ToIndianFormat(buyInFormModel.bidModel.idt);
                            }
                        }

                        string minbuyin = Convert.ToString(startLimit);
                        string maxbuyin = Convert.ToString(endLimit);

                        // On non-idt tables the maximum is truncated to an integer before
                        // formatting, e.g. 1234.56 shows as 1234; the minimum is formatted as it
                        // is.
                        if (buyInFormModel.bidModel.idt)
                        {
                            txtMaxBuyIn.Text = maxbuyin.ToString().ToIndianFormat(buyInFormModel.bidModel.idt);
                        }
                        else
                        {
                            int iConvMaxBuyIn = (int)(Convert.ToDouble(maxbuyin));
                            txtMaxBuyIn.Text = iConvMaxBuyIn.ToString().ToIndianFormat(buyInFormModel.bidModel.idt);
                        }
                        txtMinbuyIn.Text = minbuyin.ToString().ToIndianFormat(buyInFormModel.bidModel.idt);

                        // Falls back to roomInfo.roomName when no row was clicked.
                        LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "AllowTakeSeatExecute", "Starting buyin popup timer", rowClickEntity != null ? rowClickEntity.roomName : roomInfo.roomName);
                        // System.Timers.Timer raises Elapsed on a pool thread, which is why
                        // BuyInTimerElapsed posts its work to the UI thread.
                        buyInTimer = new Timer(1000);
                        buyInTimer.Enabled = true;
                        buyInTimer.Elapsed += (o, l) => { BuyInTimerElapsed(o, l, timerState); };
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, $"ViewUpdateFromLobby() roomName:{ROOMNAME}");
                }
            }
        }

        /// <summary>
        /// Draws the in-game path from CurrentViewModel, whose TakeSeat and roomInfo the non-top-up
        /// branch reads. Top-up hands off to ViewUpdateForTopUp; otherwise the range and countdown
        /// are set up, or an insufficient-chips alert is shown. Exceptions are logged.
        /// </summary>
        internal void ViewUpdateOnModel()
        {
            try
            {
                table_name_tv.Text = ROOMNAME;
                table_name_tv.Visibility = ViewStates.Gone;
                var takeSeat = CurrentViewModel.TakeSeat;
                var btnBuyOK = ContentView.FindViewById<Button>(Resource.Id.btnBuyOK);
                btnBuyOK.Click += (o, args) => { btnBuyOK_Click(o, args, ContentView); };
                // Cancel sends seat id 0 when TakeSeat is missing.
                ContentView.FindViewById<Button>(Resource.Id.btnBuyCancel).Click += (oCan, argsCan) => { btnBuyCancel_Click(oCan, argsCan, takeSeat != null ? takeSeat.seatId : 0); };
                txtibRestrictMsg.Visibility = ViewStates.Gone;
                // Top-up hides auto-rebuy and the countdown, and no timer is started on that path.
                if (IsTopUp)
                {
                    chkAutoRebuy.Visibility = ViewStates.Gone;
                    ((View)ContentView.FindViewById<TextView>(Resource.Id.lblAutoRebuy)).Visibility = ViewStates.Gone;
                    ((View)ContentView.FindViewById<TextView>(Resource.Id.txtCounter)).Visibility = ViewStates.Invisible;
                    ((View)ContentView.FindViewById<TextView>(Resource.Id.lblsheart)).Visibility = ViewStates.Invisible;
                    ViewUpdateForTopUp();
                }
                else
                {
                    btnBuyOK.Tag = takeSeat.seatId;

                    // The checkbox starts from the model's rebuy flag; ChkAutoRebuy_Click copies
                    // it back when OK is pressed.
                    if (CurrentViewModel.IsRebuy)
                    {
                        chkAutoRebuy.Checked = true;
                    }
                    else
                    {
                        chkAutoRebuy.Checked = false;
                    }

                    // Adds the other chip pool to ChipsInAccount: VIP rooms add RealChips -
                    // TbChips - VipTB, REAL rooms add VipChips - TbChips. Restricted non-dynamic
                    // rooms also subtract VipIB + PromoChips (VIP) or PromoChips (REAL). E.g.
                    // REAL, 1000 + 300 - 100 - 50 = 1150.
                    double chipsInPocket = CurrentViewModel.ChipsInAccount;

                    if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                    {
                        if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                        {
                            chipsInPocket += (CurrentViewModel.userAccount.RealChips - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.VipTB) - (CurrentViewModel.userAccount.VipIB + CurrentViewModel.userAccount.PromoChips);
                        }
                        else
                        {
                            chipsInPocket += (CurrentViewModel.userAccount.RealChips - CurrentViewModel.userAccount.TbChips) - CurrentViewModel.userAccount.VipTB;
                        }
                    }
                    else if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "REAL")
                    {
                        if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                        {
                            chipsInPocket += (CurrentViewModel.userAccount.VipChips) - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.PromoChips;
                        }
                        else
                        {
                            chipsInPocket += (CurrentViewModel.userAccount.VipChips) - CurrentViewModel.userAccount.TbChips;
                        }
                    }

                    // This total only gates the popup; the upper limit below uses
                    // CurrentAccountBalance instead.
                    if (chipsInPocket >= CurrentViewModel.roomInfo.buyInLowDecimal)
                    {
                        double endLimit = 0, startLimit = 0;

                        // endLimit is the smaller of CurrentAccountBalance and buyInHighDecimal;
                        // startLimit is buyInLowDecimal.
                        if (CurrentViewModel.CurrentAccountBalance < CurrentViewModel.roomInfo.buyInHighDecimal)
                        {
                            endLimit = CurrentViewModel.CurrentAccountBalance;
                        }
                        else
                        {
                            endLimit = CurrentViewModel.roomInfo.buyInHighDecimal;
                        }
                        startLimit = CurrentViewModel.roomInfo.buyInLowDecimal;

                        CurrentViewModel.ShowBuyInPopUp = true;
                        if (CurrentViewModel.TakeSeat.enforceBuyInData.enforceBuyIn)
                        {
                            CurrentViewModel.AmountOnTakeSeat = CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal;
                        }

                        if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "REAL" || CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                        {
                            lblBuyInFormCashTitle.Text = context.Resources.GetString(Resource.String.lblReal);

                            // The header shows RealChips + VipChips - TbChips - VipTB; restricted
                            // private tables also subtract VipIB and PromoChips, add "*" to the
                            // title and show the restriction note.
                            var totalAvailableChips = CurrentViewModel.userAccount.RealChips + CurrentViewModel.userAccount.VipChips - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.VipTB;

                            if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                            {
                                txtCashAmount.Text = Convert.ToString(totalAvailableChips - CurrentViewModel.userAccount.VipIB - CurrentViewModel.userAccount.PromoChips).ToString().ToIndianFormat(true);
                                lblBuyInFormCashTitle.Text += "*";
                                txtibRestrictMsg.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                txtCashAmount.Text = Convert.ToString(totalAvailableChips).ToString().ToIndianFormat(true);
                            }
                        }
                        else
                        {
                            lblBuyInFormCashTitle.Text = context.Resources.GetString(Resource.String.lblCash);
                            txtCashAmount.Text = Convert.ToString(CurrentViewModel.userAccount.Chips).ToString().ToIndianFormat(true);
                        }
                        // Players taken from the waiting list get 40 seconds; all others get 30.
                        var counter = 0;
                        if (takeSeat.asWaiting == true)
                        {
                            ContentView.FindViewById<TextView>(Resource.Id.txtCounter).Text = Convert.ToString(40);
                            counter = 40;
                        }
                        else
                        {
                            ContentView.FindViewById<TextView>(Resource.Id.txtCounter).Text = Convert.ToString(30);
                            counter = 30;
                        }
                        ((View)ContentView.FindViewById<LinearLayout>(Resource.Id.llCounter)).Visibility = ViewStates.Visible;

                        // Captures the seat id now so the expiry tick releases the same seat even
                        // if TakeSeat later changes.
                        BuyInTimerState timerState = new BuyInTimerState
                        {
                            counter = counter,
                            seatID = takeSeat.seatId,
                            dispalyTextview = ContentView.FindViewById<TextView>(Resource.Id.txtCounter)
                        };

                        // Same slider sizing as the lobby path, with isDecimalTable choosing the
                        // conversion.
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            seekBar.Max = Extensions.getConvertedFloatIntoIntValue((float)(endLimit - startLimit));
                        }
                        else
                        {
                            seekBar.Max = (int)(endLimit - startLimit);
                        }

                        seekBar.Progress = 0;

                        // Starts halfway, or at Max when half is 0; each change reaches
                        // OnProgressChanged, which also writes CurrentViewModel.AmountOnTakeSeat.
                        seekBar.Progress = seekBar.Max / 2;
                        if (seekBar.Progress == 0)
                            seekBar.Progress = seekBar.Max;


                        // Enforced buy-in on the in-game path; the floor and Max logic matches the
                        // lobby path, e.g. last 800, low 500, end 1500 gives floor 800 and Max
                        // 700.
                        if (takeSeat.enforceBuyInData != null && takeSeat.enforceBuyInData.enforceBuyIn)
                        {
                            string strMessage = "Since you got up with " + takeSeat.enforceBuyInData.lastBuyInAmountDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) + " chips, please sit with the same amount of chips.";
                            ((View)ContentView.FindViewById<LinearLayout>(Resource.Id.llenfcMsgBox)).Visibility = ViewStates.Visible;
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfcmsg).Text = strMessage;
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfcmsg).SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfclink).SetText(Android.Text.Html.FromHtml("Anti Banking"), TextView.BufferType.Normal);
                            ContentView.FindViewById<TextView>(Resource.Id.lblenfclink).SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                            if (takeSeat.enforceBuyInData.enableSlider)
                            {
                                seekBar.Enabled = true;
                            }
                            else
                            {
                                seekBar.Enabled = false;
                            }

                            if (takeSeat.enforceBuyInData.lastBuyInAmountDecimal < CurrentViewModel.roomInfo.buyInLowDecimal)
                            {
                                startLimit = CurrentViewModel.roomInfo.buyInLowDecimal;
                            }
                            else
                            {
                                startLimit = takeSeat.enforceBuyInData.lastBuyInAmountDecimal;
                                seekBar.Progress = 0;
                                if (CurrentViewModel.roomInfo.isDecimalTable)
                                {
                                    seekBar.Max = Extensions.getConvertedFloatIntoIntValue((float)(endLimit - takeSeat.enforceBuyInData.lastBuyInAmountDecimal));
                                }
                                else
                                {
                                    seekBar.Max = (int)(endLimit - takeSeat.enforceBuyInData.lastBuyInAmountDecimal);
                                }
                            }

                            txtChipBringToTable.Text = Extensions.ToIndianFormat(startLimit.ToString(), CurrentViewModel.roomInfo.isDecimalTable);
                        }
                        else
                        {
                            seekBar.Enabled = true;
                        }


                        if (takeSeat.enforceBuyInData != null)
                        {
                            // Last amount at or above the table maximum: the slider is pinned and
                            // disabled, the last amount is shown and the countdown hidden; a
                            // collapsed range is pinned the same way.
                            if (takeSeat.enforceBuyInData.lastBuyInAmountDecimal >= CurrentViewModel.roomInfo.buyInHighDecimal)
                            {
                                seekBar.Enabled = true;
                                seekBar.Max = 1;
                                seekBar.Progress = 1;
                                seekBar.Enabled = false;
                                txtChipBringToTable.Text = takeSeat.enforceBuyInData.lastBuyInAmountDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                startLimit = CurrentViewModel.roomInfo.buyInLowDecimal;
                                endLimit = CurrentViewModel.roomInfo.buyInHighDecimal;
                                ((View)ContentView.FindViewById<LinearLayout>(Resource.Id.llCounter)).Visibility = ViewStates.Invisible;
                            }

                            if (endLimit == startLimit)
                            {
                                seekBar.Max = 1;
                                seekBar.Progress = 1;
                                seekBar.Enabled = false;
                                txtChipBringToTable.Text = Convert.ToString(endLimit).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                            }
                        }

                        LogManager.WriteToFile(LogManager.LogTags.TAKE_SEAT, "AllowTakeSeatExecute", "Starting buyin popup timer", CurrentViewModel.RoomName);
                        // Kept on CurrentViewModel rather than in buyInTimer, so this class's
                        // Dispose does not stop it.
                        CurrentViewModel.buyInTimer = new Timer(1000);
                        if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() != "FREEROLL")
                        {
                            txtMinbuyIn.Text = startLimit.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                            txtMaxBuyIn.Text = endLimit.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        }
                        else
                        {
                            txtMinbuyIn.Text = startLimit.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                            txtMaxBuyIn.Text = endLimit.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        }
                        // SeatClicked is cleared on both the success and the insufficient-chips
                        // branch.
                        CurrentViewModel.SeatClicked = false;
                        CurrentViewModel.buyInTimer.Enabled = true;
                        CurrentViewModel.buyInTimer.Elapsed += (o, l) => { BuyInTimerElapsed(o, l, timerState); };
                    }
                    else
                    {
                        // Not enough chips: flags BuyInPopUp and shows an alert instead of the
                        // slider.
                        CurrentViewModel.BuyInPopUp = true;
                        CurrentViewModel.SeatClicked = false;

                        // The fixed 10000 is formatted into the generic insufficient-chips text.
                        var limit = 10000d;

                        // Restricted private tables report buyInLowDecimal in their own message;
                        // other rooms get Freeroll or Cash wording, and Cash passes
                        // "insufficientchip" as the alert's button tag instead of "ok".
                        if (!CurrentViewModel.roomInfo.isDynamic && CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable)
                        {
                            var strMessage = MsgConstant.InsufficientChips;
                            strMessage = string.Format(MsgConstant.InsufficientChipsPrivateTableMsg, CurrentViewModel.roomInfo.buyInLowDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                            gameFragment?.ShowAlertBox("Information", strMessage, "ok", -1);
                        }
                        else
                        {
                            var strMessage = MsgConstant.InsufficientChipsMsg;
                            if (CurrentViewModel.roomInfo.chipType.ToLower() == "freeroll")
                            {
                                strMessage = string.Format(strMessage, "Freeroll", limit.ToString().ToIndianFormat(false));
                                gameFragment?.ShowAlertBox("Information", strMessage, "ok", -1);
                            }
                            else
                            {
                                strMessage = string.Format(strMessage, "Cash", limit.ToString().ToIndianFormat(false));
                                gameFragment?.ShowAlertBox("Information", strMessage, "insufficientchip", -1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, $"ViewUpdateOnModel() roomName:{ROOMNAME}");
            }
        }

        /// <summary>
        /// Sets up a top-up range that starts from the chips already on the table. Setting
        /// IsTopUpOpened makes OnProgressChanged use the top-up floor, and cancel clears it.
        /// </summary>
        private void ViewUpdateForTopUp()
        {
            try
            {
                table_name_tv.Visibility = ViewStates.Gone;
                CurrentViewModel.IsTopUpOpened = true;
                double MyChipsLeft = 0, endLimit = 0, startLimit = 0;
                if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "REAL" || CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                {
                    lblBuyInFormCashTitle.Text = context.Resources.GetString(Resource.String.lblReal);

                    var totalAvailableChips = CurrentViewModel.userAccount.RealChips + CurrentViewModel.userAccount.VipChips - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.VipTB;

                    if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                    {
                        txtCashAmount.Text = Convert.ToString(totalAvailableChips - CurrentViewModel.userAccount.VipIB - CurrentViewModel.userAccount.PromoChips).ToString().ToIndianFormat(true);
                        lblBuyInFormCashTitle.Text += "*";
                        txtibRestrictMsg.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        txtCashAmount.Text = Convert.ToString(totalAvailableChips).ToString().ToIndianFormat(true);
                    }
                }
                else
                {
                    lblBuyInFormCashTitle.Text = context.Resources.GetString(Resource.String.lblCash);
                    txtCashAmount.Text = Convert.ToString(CurrentViewModel.userAccount.Chips).ToString().ToIndianFormat(true);
                }

                // Chips below the table minimum are used as they are; otherwise one step is added
                // (0.01 on decimal tables, 1 otherwise), e.g. 800 chips becomes 801.
                if (CurrentViewModel.roomInfo.isDecimalTable)
                {
                    MyChipsLeft = gameFragment?.GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInLowDecimal ? gameFragment.GetMyChipsLeft() : gameFragment.GetMyChipsLeft() + 0.01;
                }
                else
                {
                    MyChipsLeft = gameFragment?.GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInLowDecimal ? gameFragment.GetMyChipsLeft() : gameFragment.GetMyChipsLeft() + 1;
                }

                startLimit = 0;
                endLimit = 0;
                // endLimit is the smaller of chips left plus balance and buyInHighDecimal, e.g.
                // 800 + 600 with a 2000 maximum gives 1400.
                if (gameFragment?.GetMyChipsLeft() + CurrentViewModel.CurrentAccountBalance < CurrentViewModel.roomInfo.buyInHighDecimal)
                {//If account balance plus chips left is less than highest buyin
                    endLimit = CurrentViewModel.CurrentAccountBalance + gameFragment.GetMyChipsLeft();
                }
                else
                {
                    endLimit = CurrentViewModel.roomInfo.buyInHighDecimal;
                }

                // The slider starts at MyChipsLeft when it lies in [low, high); otherwise at
                // buyInLow when chips are below it, or buyInLow + 1, e.g. 300 chips with a 500
                // minimum starts at 500.
                if (MyChipsLeft >= CurrentViewModel.roomInfo.buyInLowDecimal && MyChipsLeft < CurrentViewModel.roomInfo.buyInHighDecimal)
                {
                    startLimit = MyChipsLeft;
                    txtChipBringToTable.Text = Convert.ToString(MyChipsLeft).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    seekBar.Enabled = true;
                }
                else
                {
                    startLimit = gameFragment?.GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInLowDecimal ? CurrentViewModel.roomInfo.buyInLowDecimal : CurrentViewModel.roomInfo.buyInLowDecimal + 1;
                    txtChipBringToTable.Text = Convert.ToString(startLimit).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    seekBar.Enabled = true;
                }
                // A collapsed range fixes the slider at 1 of 1 and shows endLimit; otherwise Max
                // is the span, e.g. 1400 - 801 = 599.
                if (endLimit == startLimit)
                {
                    seekBar.Max = 1;
                    seekBar.Progress = 1;
                    seekBar.Enabled = false;
                    txtChipBringToTable.Text = Convert.ToString(endLimit).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                }
                else if (CurrentViewModel.roomInfo.isDecimalTable)
                {
                    seekBar.Max = Extensions.getConvertedFloatIntoIntValue((float)(endLimit - startLimit));
                }
                else
                {
                    seekBar.Max = (int)(endLimit - startLimit);
                }

                // Progress 0 corresponds to startLimit, which the label already shows.
                seekBar.Progress = 0;

                txtMinbuyIn.Text = Convert.ToString(startLimit).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                txtMaxBuyIn.Text = Convert.ToString(endLimit).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, $"ViewUpdateForTopUp() roomName:{ROOMNAME}");
            }
        }


        /// <summary>
        /// OK handler; sender must be the OK Button carrying the seat Tag. On the UI thread it
        /// dismisses the popup, syncs auto-rebuy, reads the amount from the label and routes to the
        /// in-game seat, lobby buy-in or top-up logic. Exceptions are logged with their message.
        /// </summary>
        public void btnBuyOK_Click(object sender, EventArgs e, View vBuyInPop)
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "btnBuyOK_Click", "Buyin popup ok button click.", ROOMNAME);
                    View FormView = vBuyInPop;
                    // Re-reads the checkbox from the passed view so that ChkAutoRebuy_Click copies
                    // its current state into the models.
                    chkAutoRebuy = FormView.FindViewById<CheckBox>(Resource.Id.chkAutoRebuy);
                    gameFragment?.CloseBuyInForm();
                    commonPopupWindow.CloseAction?.Invoke();
                    ChkAutoRebuy_Click(null, null);
                    // The submitted amount is the label text without commas, so it is exactly what
                    // the slider last displayed.
                    AmountOnTakeSeat = vBuyInPop.FindViewById<TextView>(Resource.Id.txttotableamt).Text.removecomma();

                    if (CurrentViewModel != null && !IsTopUp)
                    {
                        string seatID = (sender as Button).Tag.ToString();
                        CurrentViewModel.AmountOnTakeSeat = AmountOnTakeSeat;
                        OnCurrentViewModel(seatID);
                    }
                    else if (buyInFormModel != null && !IsTopUp)
                    {
                        // Clears isHidePlayButton on the open game whose room matches fRoom before
                        // the buy-in is sent.
                        if (buyInFormModel != null && !string.IsNullOrEmpty(buyInFormModel.fRoom))
                        {
                            if (GlobalApp.Current.OpenGames != null)
                            {
                                if (GlobalApp.Current.OpenGames.Any(a => a.RoomName == buyInFormModel.fRoom))
                                {
                                    var dd = GlobalApp.Current.OpenGames.Find(a => a.RoomName == buyInFormModel.fRoom);
                                    dd.model.isHidePlayButton = false;
                                }
                            }
                        }
                        string seatID = (sender as Button).Tag.ToString();

                        OnBuyInModel(seatID);
                    }
                    else if (IsTopUp)
                    {
                        // Checks in order: below max(chips left, minimum), above maximum, added
                        // chips exceeding balance, total below minimum, not above chips left; only
                        // then is the request sent. E.g. chips 800, balance 600: 1500 fails
                        // because 700 exceeds 600, while 1300 is sent.
                        CurrentViewModel.TopUpAmount = AmountOnTakeSeat;
                        var chipsLeft = gameFragment.GetMyChipsLeft();

                        if (CurrentViewModel != null)
                        {
                            topupMsgInsufficientChipsFreeroll = string.Format(MsgConstant.topNotAllowedInsufficientChipsFreeroll, Extensions.ToIndianFormat(CurrentViewModel.CurrentAccountBalance.ToString(), false));
                            topupMsgInsufficientChipsCash = string.Format(MsgConstant.topNotAllowedInsufficientChipsCash, Extensions.ToIndianFormat(CurrentViewModel.CurrentAccountBalance.ToString(), false));


                            // Restricted private tables replace the cash text with the _ib variant
                            // naming Real Balance and append a note that bonus cannot be used.
                            if (!CurrentViewModel.roomInfo.isDynamic && CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable)
                            {
                                topupMsgInsufficientChipsCash = string.Format(MsgConstant.topNotAllowedInsufficientChipsCash_ib, Extensions.ToIndianFormat(CurrentViewModel.CurrentAccountBalance.ToString(), false), "Real Balance");
                                topupMsgInsufficientChipsCash += "<br> Note : Bonus cannot be used on Private Tables.";
                            }
                        }

                        if (CurrentViewModel.TopUpAmount < (chipsLeft < CurrentViewModel.roomInfo.buyInLowDecimal ? CurrentViewModel.roomInfo.buyInLowDecimal : chipsLeft))
                        {
                            gameFragment?.ShowAlertBox("Top up failed", MsgConstant.topUpFailedMiniMumMsg, "ok", -1);
                        }
                        else if (CurrentViewModel.TopUpAmount > CurrentViewModel.roomInfo.buyInHighDecimal)
                        {
                            gameFragment?.ShowAlertBox("Top up failed", MsgConstant.topUpFailedMsgBuyINHigh, "ok", -1);
                        }
                        else if (CurrentViewModel.TopUpAmount - chipsLeft > CurrentViewModel.CurrentAccountBalance)
                        {
                            gameFragment?.ShowAlertBox("Top up failed", CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? topupMsgInsufficientChipsFreeroll : topupMsgInsufficientChipsCash, "ok", -1);
                        }
                        else if (gameFragment?.GetMyChipsLeft() + CurrentViewModel.CurrentAccountBalance < CurrentViewModel.roomInfo.buyInLowDecimal)
                        {
                            gameFragment?.ShowAlertBox("Top up failed", MsgConstant.topUpFailedMiniMumMsg, "ok", -1);
                        }
                        else if (CurrentViewModel.TopUpAmount <= chipsLeft)
                        {
                            gameFragment?.ShowAlertBox("Top up failed", MsgConstant.topUpFailedLessThanTableMoneyMsg, "ok", -1);
                        }
                        else
                        {
                            // Looks up the player's own seat from the global player id before
                            // sending the top-up.
                            var MySeatId = gameFragment.GetSeatId(GlobalApp.Current.GetMyPlayerId);
                            GameController.Current.sendTopUpRequest(CurrentViewModel.RoomName, MySeatId, CurrentViewModel.TopUpAmount);
                            CurrentViewModel.IsTopUp = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "btnBuyOK_Click", "Buyin popup ok button click." + ex.Message, ROOMNAME);
                }
            });
        }

        /// <summary>
        /// Sends the lobby buy-in with SeatAmount set to AmountOnTakeSeat when one branch matches:
        /// an enforced buy-in (amount raised to the last amount if that exceeds buyInHigh), rcd +
        /// vcd at or above buyInLow, or a freeroll whose fc, converted to int, reaches buyInLow. If
        /// none matches, nothing is sent or shown.
        /// </summary>
        private void OnBuyInModel(string requestedSeatId)
        {
            isFreeRoll = buyInFormModel.bidModel.ct.ToUpper() == "FREEROLL" ? isFreeRoll = true : isFreeRoll = false;

            var IsJoined = false;

            if (buyInFormModel.bidModel != null && buyInFormModel.bidModel.ebd != null && buyInFormModel.bidModel.ebd.enforceBuyIn)
            {
                if (buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal > buyInHigh)
                {
                    AmountOnTakeSeat = buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal;
                }
                buyInFormModel.SeatAmount = AmountOnTakeSeat;
                IsJoined = true;
                LobbyController.Current.SendBuyInRequest(buyInFormModel);
            }
            else if (buyInFormModel != null && buyInFormModel.bidModel != null && (buyInFormModel.bidModel.rcd + buyInFormModel.bidModel.vcd) >= buyInLow)
            {
                buyInFormModel.SeatAmount = AmountOnTakeSeat;
                IsJoined = true;
                LobbyController.Current.SendBuyInRequest(buyInFormModel);
            }
            else if (isFreeRoll && buyInFormModel != null && buyInFormModel.bidModel != null && Convert.ToInt32(buyInFormModel.bidModel.fc) >= buyInLow)
            {
                buyInFormModel.SeatAmount = AmountOnTakeSeat;
                IsJoined = true;
                LobbyController.Current.SendBuyInRequest(buyInFormModel);
            }
            // The join loader appears only outside a game, after a request was sent, and when the
            // context is a MainActivity.
            if (roomInfo == null) // if not in game
            {
                var activity = this.context as MainActivity;
                if (activity != null && IsJoined)
                {
                    activity.ShowRoomJoinLoader();
                }
            }
        }

        /// <summary>
        /// Decides the in-game OK outcome: converting real chips to VIP chips, sending an enforced
        /// seat, sending a range-checked seat, or showing an insufficient-balance alert.
        /// </summary>
        private void OnCurrentViewModel(string requestedSeatId)
        {
            // VIP room where ChipsInAccount - VipTB is short of the amount but RealChips - TbChips
            // makes up the gap; e.g. 1000 - 200 = 800 against 1000, with 500 real chips, converts
            // 200 instead of sitting.
            if (CurrentViewModel != null && CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP" && (CurrentViewModel.ChipsInAccount - CurrentViewModel.userAccount.VipTB) < CurrentViewModel.AmountOnTakeSeat && (CurrentViewModel.ChipsInAccount + CurrentViewModel.userAccount.RealChips - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.VipTB >= CurrentViewModel.AmountOnTakeSeat))
            {
                int roomConfigId = -1;
                GlobalApp.Current.CurrentRoom = ROOMNAME;
                double convertAmount = CurrentViewModel.AmountOnTakeSeat - Convert.ToDouble(CurrentViewModel.ChipsInAccount - CurrentViewModel.userAccount.VipTB);

                if (GlobalApp.Current.sfsclient.smartfox != null)
                {
                    // The configId room variable is read from the SmartFox room; it stays -1 when
                    // no SmartFox client exists.
                    roomConfigId = Convert.ToInt32(GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME).GetVariable("configId").GetIntValue());
                }
                // The shortfall is rounded to two places, halves away from zero, before the
                // conversion request.
                LobbyController.Current.ConvertRealToVipChips(Math.Round(convertAmount, 2, MidpointRounding.AwayFromZero), roomConfigId, true);
            }
            else if (CurrentViewModel != null && CurrentViewModel.TakeSeat != null && CurrentViewModel.TakeSeat.enforceBuyInData.enforceBuyIn)
            {
                if (CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal > CurrentViewModel.roomInfo.buyInHighDecimal)
                {
                    CurrentViewModel.AmountOnTakeSeat = CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal;
                }

                isFreeRoll = CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? isFreeRoll = true : isFreeRoll = false;

                GameController.Current.SendTakeSeat(CurrentViewModel.AmountOnTakeSeat, Convert.ToInt32(requestedSeatId), CurrentViewModel.IsRebuy, CurrentViewModel.RoomName, isFreeRoll, CurrentViewModel.roomInfo.gameType.Trim().ToUpper(), "");
                CurrentViewModel.IsTakeSeat = true;
                gameFragment?.SendAccountRequest();
            }
            else if (CurrentViewModel != null && CurrentViewModel.roomInfo != null && CurrentViewModel.ChipsInAccount >= CurrentViewModel.roomInfo.buyInLowDecimal)
            {
                LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "btnBuyOK_Click", "Checking account balance for take seat", CurrentViewModel.RoomName);
                if (CurrentViewModel.AmountOnTakeSeat < CurrentViewModel.roomInfo.buyInLowDecimal)
                {
                    CurrentViewModel.BuyInPopUp = true;
                    gameFragment?.ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                }
                else if (CurrentViewModel.AmountOnTakeSeat < CurrentViewModel.roomInfo.buyInLowDecimal && CurrentViewModel.AmountOnTakeSeat > CurrentViewModel.roomInfo.buyInHighDecimal)
                {
                    CurrentViewModel.BuyInPopUp = true;
                    gameFragment?.ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                }
                else if (CurrentViewModel.AmountOnTakeSeat > CurrentViewModel.roomInfo.buyInHighDecimal)
                {
                    CurrentViewModel.BuyInPopUp = true;
                    gameFragment?.ShowAlertBox("Information", MsgConstant.amountBwtBuyINlowAndHighMsg, "ok", -1);
                }
                else if (CurrentViewModel != null)
                {
                    isFreeRoll = CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? isFreeRoll = true : isFreeRoll = false;
                    GameController.Current.SendTakeSeat(CurrentViewModel.AmountOnTakeSeat, Convert.ToInt32(requestedSeatId), CurrentViewModel.IsRebuy, CurrentViewModel.RoomName, isFreeRoll, CurrentViewModel.roomInfo.gameType.Trim().ToUpper(), "");
                    CurrentViewModel.IsTakeSeat = true;
                    gameFragment?.SendAccountRequest();
                }
            }
            else
            {
                // No branch matched: flags BuyInPopUp and shows the insufficient-balance alert.
                if (CurrentViewModel != null)
                {
                    CurrentViewModel.BuyInPopUp = true;
                }
                gameFragment?.ShowAlertBox("Information", MsgConstant.insufficientbalance, "ok", -1);
            }
        }

        /// <summary>
        /// Copies the checkbox state into whichever models are set; btnBuyOK_Click also calls it
        /// with null arguments.
        /// </summary>
        private void ChkAutoRebuy_Click(object sender, EventArgs e)
        {
            if (chkAutoRebuy.Checked)
            {
                if (CurrentViewModel != null)
                {
                    CurrentViewModel.IsRebuy = true;
                }
                if (buyInFormModel != null)
                {
                    buyInFormModel.isReBuy = true;
                }
            }
            else
            {
                if (CurrentViewModel != null)
                {
                    CurrentViewModel.IsRebuy = false;
                }
                if (buyInFormModel != null)
                {
                    buyInFormModel.isReBuy = false;
                }
            }
        }

        /// <summary>
        /// Countdown tick, run on the UI thread. The counter is shown and then decremented, and the
        /// zero check comes first, so a counter of 30 expires on the 31st tick. On expiry the
        /// in-game path resets Stats, sends TakeSeatRequest with false for the seat and closes; the
        /// lobby path exits the room and closes.
        /// </summary>
        private void BuyInTimerElapsed(object sender, ElapsedEventArgs e, BuyInTimerState timersState)
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null)
                    {
                        if (timersState.counter == 0)
                        {
                            CurrentViewModel.Stats.Reset();
                            GameController.Current.TakeSeatRequest(timersState.seatID, false, CurrentViewModel.JoinWaitList, CurrentViewModel.RoomName);
                            gameFragment.CloseBuyInForm();
                            commonPopupWindow.CloseAction?.Invoke();
                        }

                    }
                    else if (buyInFormModel != null)
                    {
                        if (timersState.counter == 0)
                        {
                            SendExitRoom(buyInFormModel.fRoom);

                            commonPopupWindow.CloseAction?.Invoke();
                        }
                    }

                    // Post-decrement: the label shows the current value and the state keeps one
                    // less for the next tick.
                    timersState.dispalyTextview.Text = timersState.counter--.ToString();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, $"BuyInTimerElapsed() roomName:{ROOMNAME}");
                }
            });
        }

        /// <summary>
        /// Shows the play button again for the matching open game, then exits the room only when
        /// ispb is 0; buyInFormModel must be set because ispb is read from it. Exit failures are
        /// logged.
        /// </summary>
        private void SendExitRoom(string roomName)
        {
            if (!string.IsNullOrEmpty(roomName) && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Any(a => a.RoomName == roomName))
            {
                var dd = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName);
                dd.model.isHidePlayButton = false;
            }

            if (buyInFormModel.ispb == 0)
            {
                try
                {
                    GameController.Current.UserExitRoomModel(roomName, true);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "SendExitRoom");
                }
            }
        }

        /// <summary>
        /// Cancel: the in-game seat path resets Stats, sends TakeSeatRequest with false and closes
        /// the form; the lobby path exits the room and cancels the buy-in request; top-up only
        /// clears IsTopUpOpened. The popup is then dismissed in every case.
        /// </summary>
        public void btnBuyCancel_Click(object sender, EventArgs e, int seatId)
        {
            LogManager.WriteToFile(LogManager.LogTags.BUY_IN, "btnBuyCancel_Click", "Cancel buy in popup", ROOMNAME);
            if (CurrentViewModel != null && !IsTopUp)
            {
                CurrentViewModel.Stats.Reset();
                GameController.Current.TakeSeatRequest(seatId, false, CurrentViewModel.JoinWaitList, CurrentViewModel.RoomName);
                gameFragment?.CloseBuyInForm();
            }

            if (buyInFormModel != null && !IsTopUp)
            {
                SendExitRoom(buyInFormModel.fRoom);
                LobbyController.Current.CancelBuyInRequest(buyInFormModel.srName, seatId, buyInFormModel.gcId);
            }
            else if (IsTopUp)
            {
                CurrentViewModel.IsTopUpOpened = false;
            }

            commonPopupWindow.CloseAction?.Invoke();
        }

        /// <summary>
        /// Turns slider progress into the displayed amount as floor + progress. The floor depends
        /// on the path: lobby buyInLow or the enforced amount, in-game minimum or enforced amount,
        /// or top-up chips plus one step. CurrentViewModel's decimal flag overrides
        /// buyInFormModel's.
        /// </summary>
        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            var isDecimalTableFlag = false;
            if (buyInFormModel != null)
            {
                isDecimalTableFlag = buyInFormModel.bidModel.idt;
            }

            if (CurrentViewModel != null && CurrentViewModel.roomInfo != null)
            {
                isDecimalTableFlag = CurrentViewModel.roomInfo.isDecimalTable;
            }

            // On the UI thread RunOnUiThread runs at once, so the later in-game writes below
            // replace this buyInLow-based text.
            context.RunOnUiThread(() =>
            {
                if (CurrentViewModel != null)
                {
                    if (isDecimalTableFlag)
                    {
                        txtChipBringToTable.Text = Convert.ToString(progress.getConvertedIntIntoFloatValue() + (float)buyInLow).ToString().ToIndianFormat(isDecimalTableFlag);
                    }
                    else
                    {
                        txtChipBringToTable.Text = Convert.ToString(progress + buyInLow).ToString().ToIndianFormat(false);
                    }
                }
            });

            // The seat label is the progress plus the floor, which is the enforced last amount when
            // not below the table minimum, or else the table minimum. This must match the
            // startLimit used to size the slider.
            if (CurrentViewModel != null && !CurrentViewModel.IsTopUpOpened)
            {
                var StartLimit = 0d;
                // Reads TakeSeat.enforceBuyInData directly, so TakeSeat and its enforce data must
                // exist while the in-game slider moves.
                if (!CurrentViewModel.TakeSeat.enforceBuyInData.enforceBuyIn)
                {
                    StartLimit = CurrentViewModel.roomInfo.buyInLowDecimal;
                }
                else
                {
                    // Example: last 800 and minimum 500 give a floor of 800; progress 300 shows
                    // 1100.
                    StartLimit = Math.Max(CurrentViewModel.TakeSeat.enforceBuyInData.lastBuyInAmountDecimal, CurrentViewModel.roomInfo.buyInLowDecimal);
                }

                context.RunOnUiThread(() =>
                {
                    if (CurrentViewModel.roomInfo.isDecimalTable)
                    {
                        txtChipBringToTable.Text = Convert.ToString(progress.getConvertedIntIntoFloatValue() + (float)StartLimit).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    else
                    {
                        txtChipBringToTable.Text = Convert.ToString(progress + StartLimit).ToString().ToIndianFormat(false);
                    }

                    // The in-game amount is stored on the model as the parsed label text, e.g.
                    // 1100.
                    CurrentViewModel.AmountOnTakeSeat = Extensions.removecomma(txtChipBringToTable.Text);
                    if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() != "FREEROLL")
                    {
                        txtChipBringToTable.Text = txtChipBringToTable.Text;
                    }
                    else
                    {
                        txtChipBringToTable.Text = txtChipBringToTable.Text;
                    }
                });
            }
            else if (CurrentViewModel != null && CurrentViewModel.IsTopUpOpened)
            {
                // Top-up floor: the table minimum when chips are below it, else chips plus one
                // step, which agrees with ViewUpdateForTopUp's start in those cases. E.g. 800
                // chips and progress 200 show 1001.
                double MyChipsLeft = 0;
                if (CurrentViewModel.roomInfo.isDecimalTable)
                {
                    MyChipsLeft = gameFragment.GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInLowDecimal ? CurrentViewModel.roomInfo.buyInLowDecimal : gameFragment.GetMyChipsLeft() + 0.01;
                }
                else
                {
                    MyChipsLeft = gameFragment.GetMyChipsLeft() < CurrentViewModel.roomInfo.buyInLowDecimal ? CurrentViewModel.roomInfo.buyInLowDecimal : gameFragment.GetMyChipsLeft() + 1;
                }

                // The top-up branch writes only the label; btnBuyOK_Click parses it into
                // TopUpAmount.
                context.RunOnUiThread(() =>
                {
                    if (CurrentViewModel.roomInfo.isDecimalTable)
                    {
                        txtChipBringToTable.Text = Convert.ToString(progress.getConvertedIntIntoFloatValue() + (float)MyChipsLeft).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    else
                    {
                        txtChipBringToTable.Text = Convert.ToString(progress + MyChipsLeft).ToString().ToIndianFormat(false);
                    }
                });

            }
            else if (buyInFormModel != null)
            {
                // Lobby floor is buyInLow, or the larger of the last amount and buyInLow under an
                // enforced buy-in; with ebd null it stays buyInLow.
                var StartLimit = buyInLow;
                if (buyInFormModel.bidModel.ebd != null)
                {
                    if (!buyInFormModel.bidModel.ebd.enforceBuyIn)
                    {
                        StartLimit = buyInLow;
                    }
                    else
                    {
                        StartLimit = Math.Max(buyInFormModel.bidModel.ebd.lastBuyInAmountDecimal, buyInLow);
                    }
                }

                context.RunOnUiThread(() =>
                {
                    if (isDecimalTableFlag)
                    {
                        // This branch writes the raw number without ToIndianFormat, e.g. 500 + 350
                        // shows 850.
                        txtChipBringToTable.Text = Convert.ToString(progress.getConvertedIntIntoFloatValue() + (float)StartLimit);
                    }
                    else
                    {
                        txtChipBringToTable.Text = Convert.ToString((progress) + (StartLimit));
                    }

                    // Stores the parsed amount that OnBuyInModel later copies into SeatAmount.
                    AmountOnTakeSeat = Extensions.removecomma(txtChipBringToTable.Text);
                    if (buyInFormModel.bidModel.ct.Trim().ToUpper() != "FREEROLL")
                    {
                        txtChipBringToTable.Text = txtChipBringToTable.Text;
                    }
                    else
                    {
                        txtChipBringToTable.Text = txtChipBringToTable.Text;
                    }
                });
            }
        }

        /// <summary>
        /// Required by the listener interface; touch start needs no handling.
        /// </summary>
        public void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        /// <summary>
        /// Required by the listener interface; the amount is already updated on each progress
        /// change.
        /// </summary>
        public void OnStopTrackingTouch(SeekBar seekBar)
        {
        }

        /// <summary>
        /// Stops and releases the lobby countdown after the Java peer is disposed;
        /// CurrentViewModel.buyInTimer is left running.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (buyInTimer != null)
            {
                buyInTimer.Enabled = false;
                buyInTimer?.Dispose();
                buyInTimer = null;
            }
        }
    }
}
