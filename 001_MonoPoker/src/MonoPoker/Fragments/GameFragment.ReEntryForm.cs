/*
 * Builds and runs the tournament re-entry popup on the game screen. OpenReEntryForm reads
 * CurrentViewModel.ReentryChipinfo, lays out one checkbox row for each entry chip, and starts a
 * one-second countdown whose ticks run ReEntryBuyInTimer_Elapsed. GetEntryChipValidation decides
 * for each chip type whether its row can be selected, and ListSortingDisableItem applies the same
 * check to size the list. The form, its register and cancel handlers and the timer share
 * ReentryChipinfo, buyInTimer, SubPopUpHolder and the checkbox list. Register, cancel and the
 * timer's expiry each stop the timer and clear the re-entry info. The file also holds immersive
 * full-screen helpers, a previous-hand data record and a WebViewClient that shows and hides a
 * please-wait view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Service.Voice;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Services;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using mtt;
using Newtonsoft.Json;
using poker;
using static Android.Provider.Settings;
using static MonoPoker.Global.GlobalApp;
using static Newtonsoft.Json.Formatting;
using Exception = System.Exception;
using ImageView = Android.Widget.ImageView;
using TextView = Android.Widget.TextView;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// All work is posted to the UI thread, so callers on any thread can use this. Nothing is
        /// shown when either the re-entry info or its chip info is null. Any exception is logged
        /// under MTT_REENTER, and the popup is left in whatever state it had reached.
        /// </summary>
        public void OpenReEntryForm()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {

                    if (CurrentViewModel.ReentryChipinfo != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OpenReEntryForm", "Showing re-enter popup", CurrentViewModel.RoomName);
                        ReEntryChipInfo reEntryChips = CurrentViewModel.ReentryChipinfo.reEntryChipInfo;

                        if (reEntryChips != null)
                        {

                            // Removes any earlier popup so the new form becomes the only child of
                            // the holder once it is added at the end.
                            if (SubPopUpHolder != null)
                                SubPopUpHolder.RemoveAllViews();

                            // Full-size params are given to the inflated form just before it is
                            // added to SubPopUpHolder, so the form fills the holder.
                            LinearLayout.LayoutParams innerParmZero = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                            View view = null;
                            view = mActivity.LayoutInflater.Inflate(Resource.Layout.ActivitytourneyEntryLayout, null);
                            btnTourneyRegister = view.FindViewById<TextView>(Resource.Id.btnTourneyRegister);
                            TextView btnTourneyCancel = view.FindViewById<TextView>(Resource.Id.btnTourneyCancel);
                            btnTourneyRegister.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                            btnTourneyCancel.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);

                            // Re-Entry Opt
                            LinearLayout ll = view.FindViewById<LinearLayout>(Resource.Id.testRL);
                            TextView txtSubHeaderFront = view.FindViewById<TextView>(Resource.Id.tv_sub_header_lobby);
                            txtSubHeaderFront.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            TextView txttxtRemainingChanceFront = view.FindViewById<TextView>(Resource.Id.txtRemainingChanceFront);
                            txttxtRemainingChanceFront.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                            // Kept in a field because ReEntryBuyInTimer_Elapsed writes the
                            // countdown into this view on every tick.
                            txtReEntryTimer = view.FindViewById<TextView>(Resource.Id.txtReEntryTimer);
                            txtReEntryTimer.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);

                            txtSubHeaderFront.Visibility = ViewStates.Visible;
                            txttxtRemainingChanceFront.Visibility = ViewStates.Visible;
                            ll.Visibility = ViewStates.Visible;

                            txtReEntryTimer.Visibility = ViewStates.Visible;
                            btnTourneyRegister.Text = "RE-ENTER";

                            // For example, numReEntryLeft of 2 reads "Re-Entries Left:    2".
                            txttxtRemainingChanceFront.Text = "Re-Entries Left:    " + reEntryChips.numReEntryLeft;

                                TextView txtBalance = view.FindViewById<TextView>(Resource.Id.txtBalance);
                            txtBalance.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                TextView txtHeader = view.FindViewById<TextView>(Resource.Id.txtTourneyEntery);
                                TextView txtSub = view.FindViewById<TextView>(Resource.Id.txtSubheading);
                                txtHeader.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                txtSub.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                // Freeroll picks both the header and the balance shown. A value of
                                // -1 shows the unlimited-balance header with real plus VIP
                                // balance, so 500 and 200 show 700. Any other value is shown as it
                                // is under the buy-in header. With no value, the else branch runs
                                // and GetValueOrDefault gives 0.
                                double balance = 0;
                                if (CurrentViewModel.ReentryChipinfo.Freeroll.HasValue)
                                {
                                    if (CurrentViewModel.ReentryChipinfo.Freeroll == -1)
                                    {

                                        txtHeader.Text = mActivity.Resources.GetString(Resource.String.UnlimitedBal);
                                        balance = CurrentViewModel.ReentryChipinfo.realBal + CurrentViewModel.ReentryChipinfo.vipBal;
                                    }
                                    else
                                    {

                                        txtHeader.Text = mActivity.Resources.GetString(Resource.String.BuyInBal);
                                        balance = CurrentViewModel.ReentryChipinfo.Freeroll.Value;
                                    }
                                }
                                else
                                {
                                    txtHeader.Text = mActivity.Resources.GetString(Resource.String.BuyInBal);
                                    balance = CurrentViewModel.ReentryChipinfo.Freeroll.GetValueOrDefault();
                                }
                                txtBalance.SetText(balance.ToString().ToIndianFormat(), TextView.BufferType.Spannable);



                                // The handler reads chkEntryChipCheckBoxes at click time, not when
                                // it is attached, so it sees the list that is rebuilt further
                                // down. The first checked box wins. Its Tag is the row's index
                                // into entryChips, and that index picks the chip sent to the lobby
                                // controller.
                                btnTourneyRegister.Click += (a, b) =>
                                {

                                    HideInfoPopupContent();
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OpenReEntryForm", "btnTourneyRegister_Click", CurrentViewModel.RoomName);
                                EntryChip obj = new EntryChip();
                                int selectedEntryChip = -1;
                                if (chkEntryChipCheckBoxes.Where(e => e.Checked).Any())
                                {
                                    selectedEntryChip = (int)((chkEntryChipCheckBoxes.Find(f => f.Checked)).Tag);
                                }

                                    // -1 means no enabled checkbox is checked. The alert is shown
                                    // and nothing is sent.
                                    if (selectedEntryChip == -1)
                                    {
                                        ShowMTTAlertBox("INFO", "Please select a checkbox", "ok");
                                    }
                                    else
                                    {
                                        // The Tag index maps straight back into entryChips because
                                        // rows are built in that list's own order, not in the
                                        // order of the sorted list.
                                        obj = reEntryChips.entryChipInfo.entryChips[selectedEntryChip];
                                   

                                        TourneyLobbyController.Current.SendTourneyReEntryRequest(obj, CurrentViewModel.RoomName);
                                        SubPopUpHolder.RemoveAllViews();
                                        SubPopUpHolder.Visibility = ViewStates.Gone;
                                    }
                                    // Disposing the timer here stops later
                                    // ReEntryBuyInTimer_Elapsed ticks from closing the popup or
                                    // releasing the seat.
                                    CurrentViewModel.DisposeBuyInTimer();
                                    CurrentViewModel.ReentryChipinfo = null;
                                };

                                // Cancel releases a seat still held for this player. If a seat is
                                // reserved for the local player id, TakeSeatRequest is sent for it
                                // with false, which is logged as a cancel-reserve request. Then
                                // the form is removed and the timer and re-entry info are cleared,
                                // the same way expiry does it.
                                btnTourneyCancel.Click += (a, b) =>
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OpenReEntryForm", "btnTourneyCancel_Click", CurrentViewModel.RoomName);

                                    if (CurrentViewModel.Seats.Any(d => d.playerId == GlobalApp.Current.GetMyPlayerId && d.reserved == true))
                                    {
                                        LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OpenReEntryForm", "Send cancel reserve seat request", CurrentViewModel.RoomName);
                                        // The Any check just above guards this FirstOrDefault with
                                        // the same player-and-reserved condition.
                                        var seatId = CurrentViewModel.Seats.Where(e => e.playerId.Equals(GlobalApp.Current.GetMyPlayerId) && e.reserved == true).FirstOrDefault().seatId;

                                        GameController.Current.TakeSeatRequest(seatId, false, CurrentViewModel.JoinWaitList, CurrentViewModel.RoomName);
                                    }
                                  SubPopUpHolder.RemoveAllViews();
                                  SubPopUpHolder.Visibility = ViewStates.Gone;
                                    HideInfoPopupContent();
                                    CurrentViewModel.DisposeBuyInTimer();
                                    CurrentViewModel.ReentryChipinfo = null;
                                   
                                };
                                // Shows rank over players left: rank 12 with 80 remaining reads
                                // "Current Position:   12/80". Without an MTT update the line is
                                // hidden.
                                if (CurrentViewModel.MttUpdate != null)
                                {
                                    txtSubHeaderFront.Text = "Current Position:   " + CurrentViewModel.MttUpdate.Rank + "/" + CurrentViewModel.MttUpdate.PlayersRemain;
                                }
                                else
                                {
                                    txtSubHeaderFront.Visibility = ViewStates.Gone;
                                }

                                EntryChip entryChipInfo = new EntryChip();
                                // Pixel sizes from dimension resources. The rows below use them as
                                // px values for margins, padding and text size.
                                var marginPaddingSize = Resources.GetDimensionPixelSize(Resource.Dimension.commonMargin);
                                int radioSize = Resources.GetDimensionPixelSize(Resource.Dimension.tourneyBtnWidth);
                                int textSize = Resources.GetDimensionPixelSize(Resource.Dimension.tourneyBtnWidth);
                                int textPadding = Resources.GetDimensionPixelSize(Resource.Dimension.tourneyprizeMargin);
                                int textSizeRadio = Resources.GetDimensionPixelSize(Resource.Dimension.tourneyBalSize);
                                int textSizeNotes = Resources.GetDimensionPixelSize(Resource.Dimension.components_basepadding);
                                int textSizeWinNotes = Resources.GetDimensionPixelSize(Resource.Dimension.horizontalLineHeight);
                                 int marginLe = Resources.GetDimensionPixelSize(Resource.Dimension.Margin100dp);
                                // Rebuilt on every open. It ends up holding only the enabled
                                // checkboxes, and those are the only ones the register handler
                                // checks.
                                chkEntryChipCheckBoxes = new List<CheckBox>();

                                LinearLayout chkTourneyLayout = view.FindViewById<LinearLayout>(Resource.Id.chkTourneyLayout);
                                // This one LayoutParams instance is assigned to every row. The
                                // SetMargins calls inside the loop therefore change the margins of
                                // every row that holds it, not just the current row.
                                LinearLayout.LayoutParams outerParm = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                                outerParm.SetMargins(marginPaddingSize, marginPaddingSize, marginPaddingSize, marginPaddingSize);
                                LinearLayout.LayoutParams innerParmtxt = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                                innerParmtxt.SetMargins(marginPaddingSize, 0, marginPaddingSize, 0);
                                LinearLayout.LayoutParams innerParm = new LinearLayout.LayoutParams(radioSize, LinearLayout.LayoutParams.WrapContent);
                                innerParm.SetMargins(textPadding, 0, 0, 0);
                                LinearLayout.LayoutParams radioParam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                                radioParam.SetMargins(marginPaddingSize, 0, 0, 0);
                                radioParam.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
                                string bountyValues = string.Empty;
                                string commissionvalue = string.Empty;
                                int disableRadioCount = 0;
                                double balanceReal = CurrentViewModel.ReentryChipinfo.realBal;
                                double balanceVip = CurrentViewModel.ReentryChipinfo.vipBal;
                                // A positive bounty builds a suffix such as "500(Bounty)". It is
                                // added to REAL, VIP and FREEROLL row text, and other types do not
                                // show it.
                                if (reEntryChips.bountyAmt > 0)
                                {
                                    double bval = reEntryChips.bountyAmt;
                                    bountyValues = reEntryChips.bountyAmt.ToString() + "(Bounty)";
                                }
                                bool disableCheckboxFlag = false;
                                // Only the out flag and the returned count are used. The flag
                                // starts true when at least one chip passes validation. The count
                                // (the passing chips, or 1 when none pass) decides below whether
                                // the list gets a fixed scroll height.
                                var sortedList = ListSortingDisableItem(reEntryChips.entryChipInfo.entryChips, out disableCheckboxFlag);
                                for (int i = 0; i < reEntryChips.entryChipInfo.entryChips.Count; i++)
                                {

                                    entryChipInfo = reEntryChips.entryChipInfo.entryChips[i];

                                    if (entryChipInfo != null)
                                    {
                                        LinearLayout ll1 = new LinearLayout(mActivity);
                                        // An empty string means the chip can be selected.
                                        // Otherwise it is the message shown under a disabled row.
                                        string errormsg = GetEntryChipValidation(entryChipInfo.type);
                                        ll1.Orientation = Orientation.Horizontal;
                                        ll1.LayoutParameters = outerParm;
                                        TextView txt = new TextView(mActivity);
                                        txt.LayoutParameters = innerParm;
                                        txt.SetPadding(textSizeNotes, textSizeNotes, textSizeNotes, textSizeNotes);
                                        txt.SetBackgroundResource(Resource.Drawable.EntryOptionsBg);

                                        txt.Gravity = GravityFlags.Left;
                                        txt.SetSingleLine(true);



                                        // The fee is amt × commissionRate / 100, cut to an int,
                                        // and the registration part is amt minus that fee. Amt
                                        // 1000 at rate 10 gives registration 900 and fee 100. Amt
                                        // 999 at rate 10 gives fee 99 and registration 900. Parts
                                        // appear in the order registration, bounty, fee, joined by
                                        // " + ".
                                        if (entryChipInfo.type.Trim().ToUpper() == "REAL")
                                        {
                                            int commission = (int)((entryChipInfo.amt * reEntryChips.commissionRate) / 100);
                                            float correctAmount = (float)(entryChipInfo.amt) - (float)commission;
                                            if (commission > 0)
                                            {
                                                commissionvalue = "₹ " + commission.ToString().ToIndianFormat() + "(Fee)";

                                            }

                                            string Buyamt = "₹ " + correctAmount.ToString().ToIndianFormat() + " (Registration)";
                                            if (!string.IsNullOrEmpty(bountyValues) && !string.IsNullOrEmpty(commissionvalue))
                                            {
                                                Buyamt = Buyamt + " + " + bountyValues + " + " + commissionvalue;

                                            }
                                            else if (!string.IsNullOrEmpty(bountyValues))
                                            {
                                                Buyamt = Buyamt + " + " + bountyValues;

                                            }
                                            else if (!string.IsNullOrEmpty(commissionvalue))
                                            {
                                                Buyamt = Buyamt + " + " + commissionvalue;

                                            }
                                            txt.Text = Buyamt;


                                        }

                                        else if (entryChipInfo.type.Trim().ToUpper() == "VIP")
                                        {
                                            // Same split as REAL, but the amounts use plain
                                            // ToString with no rupee sign and no Indian grouping,
                                            // for example "900(Registration) + 100(Fee)".
                                            int commission = (int)((entryChipInfo.amt * reEntryChips.commissionRate) / 100);
                                            float correctAmount = (float)(entryChipInfo.amt) - (float)commission;
                                            if (commission > 0)
                                            {
                                                commissionvalue = commission.ToString() + "(Fee)";

                                            }

                                            string Buyamt = correctAmount.ToString() + "(Registration)";
                                            if (!string.IsNullOrEmpty(bountyValues) && !string.IsNullOrEmpty(commissionvalue))
                                            {
                                                Buyamt = Buyamt + " + " + bountyValues + " + " + commissionvalue;

                                            }
                                            else if (!string.IsNullOrEmpty(bountyValues))
                                            {
                                                Buyamt = Buyamt + " + " + bountyValues;

                                            }
                                            else if (!string.IsNullOrEmpty(commissionvalue))
                                            {
                                                Buyamt = Buyamt + " + " + commissionvalue;

                                            }
                                            txt.Text = Buyamt;

                                        }
                                        else if (entryChipInfo.type.Trim().ToUpper() == "FREEROLL")
                                        {
                                            // Shows the amount followed by "FREEROLL", plus the
                                            // bounty suffix when there is one. No fee is taken
                                            // from it.
                                            string Buyamt = string.Empty;
                                            Buyamt = entryChipInfo.amt.ToString().ToIndianFormat() + " " + entryChipInfo.type.ToUpper();
                                            if (!string.IsNullOrEmpty(bountyValues))
                                            {
                                                Buyamt = Buyamt + " + " + bountyValues;

                                            }
                                            txt.Text = Buyamt;
                                            if (!(string.IsNullOrEmpty(bountyValues)) && CurrentViewModel.ReentryChipinfo.balList != null && CurrentViewModel.ReentryChipinfo.balList.Count > 0)
                                            {

                                                double totalbounty = 0;
                                                CurrentViewModel.ReentryChipinfo.balList.TryGetValue(entryChipInfo.type, out totalbounty);

                                            }
                                        }
                                        else
                                        {
                                            // Any other chip type, including loyalty, shows its
                                            // amount and upper-cased type with no fee or bounty.
                                            string Buyamt = string.Empty;
                                            Buyamt = entryChipInfo.amt.ToString().ToIndianFormat() + " " + entryChipInfo.type.ToUpper();
                                            txt.Text = Buyamt;
                                        }

                                        txt.SetTextColor(Color.ParseColor("#181818"));
                                        txt.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                        txt.SetTextSize(Android.Util.ComplexUnitType.Px, textSizeWinNotes);
                                        // Tag = i links the checkbox to its index in entryChips
                                        // for the register handler.
                                        CheckBox rb = new CheckBox(mActivity);
                                        rb.SetButtonDrawable(Resource.Drawable.ticket_selector);
                                        rb.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                                        rb.SetTextSize(Android.Util.ComplexUnitType.Px, textSizeRadio);
                                        rb.Gravity = GravityFlags.CenterVertical;
                                        rb.Tag = i;
                                        rb.LayoutParameters = radioParam;
                                        // A failing chip is drawn only when it is the first
                                        // failing one and disableCheckboxFlag is still false. That
                                        // happens only when no chip passes validation, and then
                                        // just that one greyed, disabled row appears, with its
                                        // message beneath. When any chip passes, no failing chip
                                        // is drawn at all.
                                        if (!string.IsNullOrEmpty(errormsg))
                                        {
                                            disableRadioCount = disableRadioCount + 1;
                                            if (disableRadioCount == 1 && !disableCheckboxFlag)
                                            {
                                                // Bottom margin 0 so the error text added next sits
                                                // directly under the greyed row.
                                                outerParm.SetMargins(marginPaddingSize, marginPaddingSize, marginPaddingSize, 0);
                                                ll1.LayoutParameters = outerParm;
                                                txt.SetTextColor(Color.ParseColor("#b3b3b3"));
                                                txt.SetBackgroundResource(Resource.Drawable.EntryOptionsBgDisable);

                                                rb.SetButtonDrawable(Resource.Drawable.ticket_selector_disable);
                                                rb.Enabled = false;
                                                ll1.AddView(rb);
                                                ll1.AddView(txt);
                                                chkTourneyLayout.AddView(ll1);

                                                // Error line drawn beneath the disabled row,
                                                // single-line and centred, in italic Calibri.
                                                TextView txtErrorMsg = new TextView(mActivity);
                                                txtErrorMsg.SetSingleLine(true);
                                                txtErrorMsg.LayoutParameters = innerParmtxt;
                                                txtErrorMsg.SetTypeface(typefaceCalibri, TypefaceStyle.Italic);
                                                txtErrorMsg.SetTextSize(Android.Util.ComplexUnitType.Px, textSizeWinNotes);
                                                txtErrorMsg.SetTextColor(Color.ParseColor("#404040"));
                                                txtErrorMsg.SetPadding(textSizeNotes, 0, textSizeNotes, 0);
                                                txtErrorMsg.Gravity = GravityFlags.Center;
                                                txtErrorMsg.Text = errormsg;
                                                chkTourneyLayout.AddView(txtErrorMsg);
                                            }
                                        }
                                        else
                                        {
                                            // A passing row restores the full margins on the
                                            // shared params, is enabled, and joins
                                            // chkEntryChipCheckBoxes.
                                            outerParm.SetMargins(marginPaddingSize, marginPaddingSize, marginPaddingSize, marginPaddingSize);
                                            ll1.LayoutParameters = outerParm;
                                            txt.SetTextColor(Color.ParseColor("#181818"));

                                            rb.SetButtonDrawable(Resource.Drawable.ticket_selector);
                                            rb.SetOnCheckedChangeListener(new CheckedChangeListener(this));

                                            chkEntryChipCheckBoxes.Add(rb);
                                            rb.Enabled = true;
                                            ll1.AddView(rb);
                                            ll1.AddView(txt);
                                            chkTourneyLayout.AddView(ll1);

                                            // Setting the flag here also keeps any later failing
                                            // chip from being drawn.
                                            disableCheckboxFlag = true;
                                        }
                                    }
                                }
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OpenReEntryForm", "Starting re-Enter timer.", CurrentViewModel.RoomName);

                                // The countdown lives in its own state object, which the Elapsed
                                // lambda captures, so each opened form counts down its own value.
                                ReEntryTimerState reEntryTimerState = new ReEntryTimerState();
                                reEntryTimerState.TimeRemaining = reEntryChips.countDown;

                                txtReEntryTimer.Text = reEntryChips.countDown.ToString();
                                // Any earlier buy-in timer is disposed first so only this one
                                // ticks. System.Timers.Timer raises Elapsed on a thread-pool
                                // thread every 1000 ms, which is why the tick handler moves to the
                                // UI thread.
                                CurrentViewModel.DisposeBuyInTimer();
                                CurrentViewModel.buyInTimer = new System.Timers.Timer(1000);
                                CurrentViewModel.buyInTimer.Enabled = true;
                                CurrentViewModel.buyInTimer.Elapsed += (o, l) => ReEntryBuyInTimer_Elapsed(o, l, reEntryTimerState);
                                // The form is attached and made visible only after all rows are
                                // built and the timer is started. DismissNotesPopup is called
                                // before it is shown.
                                view.LayoutParameters = innerParmZero;
                                SubPopUpHolder.AddView(view);
                                DismissNotesPopup();
                                SubPopUpHolder.Visibility = ViewStates.Visible;
                                // When every chip failed validation, for example 3 chips with 3
                                // failures, the register button is greyed and made unclickable.
                                // Cancel or the timer's expiry then closes the form.
                                if (disableRadioCount == reEntryChips.entryChipInfo.entryChips.Count)
                                {
                                    btnTourneyRegister.Enabled = false;
                                    btnTourneyRegister.Clickable = false;
                                    btnTourneyRegister.SetBackgroundResource(Resource.Drawable.EntryOptionsBgDisable);
                                    btnTourneyRegister.SetTextColor(Color.ParseColor("#b3b3b3"));
                                }
                                // More than four listed chips cap the ScrollView at the
                                // tourneync_list_height dimension, so the list scrolls instead of
                                // growing.
                                if (sortedList.Count > 4)
                                {
                                    var heightSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.tourneync_list_height);
                                    LinearLayout.LayoutParams innerParm1 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, heightSize);
                                    ScrollView testScroll = view.FindViewById<ScrollView>(Resource.Id.test);

                                    testScroll.LayoutParameters = innerParm1;
                                }
                            }
                         }
                } catch (System.Exception ex) {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, ex, "OpenReEntryForm");
                }
            });
        }

        /// <summary>
        /// Despite the names, disableli collects chips that pass GetEntryChipValidation and
        /// Enabledli collects those that fail. If any chip passes, the passing chips are returned
        /// with flag true. If none pass but some fail, only the first failing chip is returned,
        /// with flag false. Empty input returns an empty list with flag false. For [ticket ok, real
        /// blocked, vip ok] it returns two chips and true.
        /// </summary>
        private List<EntryChip> ListSortingDisableItem(List<EntryChip> entryChipslist, out bool flag)
        {
           

            List<EntryChip> Enabledli = new List<EntryChip>();
            List<EntryChip> disableli = new List<EntryChip>();
            flag = false;
            try
            {
                foreach (var item in entryChipslist)
                {
                    string errormsg = GetEntryChipValidation(item.type);
                    if (string.IsNullOrEmpty(errormsg))
                    {
                        disableli.Add(item);
                    }
                    else
                    {
                        Enabledli.Add(item);
                    }
                }
                if (disableli.Count > 0)
                {
                    flag = true;
                    return disableli;
                }
                else
                {
                    if (Enabledli.Count > 0)
                    {
                        var first = Enabledli[0];
                        disableli.Add(first);
                        return disableli;
                    }

                }
            }
            catch (Exception ex)
            {
                // An exception can only come from the loop, before flag is set. The chips
                // collected so far are then returned with flag false.
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "ListSortingDisableItem");
            }

            return disableli;

        }
        /// <summary>
        /// Matches the chip type against MttEntryChipAndStatus ignoring case and takes the first
        /// match. Only a match whose valid is false produces a message. A missing or empty status
        /// list, no match, or a valid match all return an empty string, which callers read as
        /// selectable.
        /// </summary>
        private string GetEntryChipValidation(string entryChipType)
        {
            string errormsg = string.Empty;
            entryChipType = entryChipType.ToLower();
            if (!string.IsNullOrEmpty(entryChipType))
            {
                if (CurrentViewModel.ReentryChipinfo.MttEntryChipAndStatus != null && CurrentViewModel.ReentryChipinfo.MttEntryChipAndStatus.Count > 0)
                {
                    var reEntryRestrictions = CurrentViewModel.ReentryChipinfo.MttEntryChipAndStatus.Where(e => e.entryChip.type.ToLower().Equals(entryChipType)).FirstOrDefault();
                    if (reEntryRestrictions != null && !reEntryRestrictions.valid)
                    {
                        // vip and freeroll share the freeroll message. loyalty and every other
                        // type (the default case) use a bounty-specific message when bountyAmt is
                        // positive.
                        switch (entryChipType)
                        {
                            case "real":
                                errormsg = MsgConstant.buyInErrorRealMsg;
                                break;
                            case "vip":
                                errormsg = MsgConstant.buyInErrorFreerollMsg;
                                break;
                            case "freeroll":
                                errormsg = MsgConstant.buyInErrorFreerollMsg;
                                break;
                            case "loyalty":
                                if (CurrentViewModel.ReentryChipinfo.reEntryChipInfo.bountyAmt > 0)
                                {
                                    errormsg = MsgConstant.buyInErrorLoyaltyBountyMsg;
                                }
                                else
                                {
                                    errormsg = MsgConstant.buyInErrorLoyaltyMsg;
                                }
                                break;
                            default:
                                if (CurrentViewModel.ReentryChipinfo.reEntryChipInfo.bountyAmt > 0)
                                {
                                    errormsg = MsgConstant.buyInErrorTicketBountyMsg;
                                }
                                else
                                {
                                    errormsg = MsgConstant.buyInErrorTicketMsg;
                                }
                                break;

                        }


                    }

                }

            }
            return errormsg;
        }
        /// <summary>
        /// Clears the right-hand info content and hides its container, and does nothing unless both
        /// views exist. Errors are logged under GAMEAREA.
        /// </summary>
        void HideInfoPopupContent()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (InfoPopUpRightContentHolder != null && rlInfoPopUpContent != null)
                    {
                        InfoPopUpRightContentHolder.RemoveAllViews();
                        rlInfoPopUpContent.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "HideInfoPopupContent");
                }
            });
        }
        /// <summary>
        /// These three click handlers all close the info popup the same way.
        /// </summary>
        private void RlInfoPopUpContent_Click(object sender, EventArgs e)
        {
            HideInfoPopupContent();
        }
        private void InnerLayout_Click(object sender, EventArgs e)
        {
            HideInfoPopupContent();
        }
        private void LLPopUpOuter_Click(object sender, EventArgs e)
        {
            HideInfoPopupContent();
        }

       
        /// <summary>
        /// Each tick shows TimeRemaining and then lowers it by one. A countDown of 3 shows 3, 2 and
        /// 1 on the first three ticks. The fourth tick, about four seconds after opening, sees 0
        /// and closes the form.
        /// </summary>
        private void ReEntryBuyInTimer_Elapsed(object sender, ElapsedEventArgs e, ReEntryTimerState reEntryTimer)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (reEntryTimer != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "ReEntryBuyInTimer_Elapsed", "ReEntryBuyInTimer_Elapsed called:" + reEntryTimer.TimeRemaining, CurrentViewModel.RoomName);
                        // Closing clears ReentryChipinfo and disposes the timer. It releases a
                        // seat still reserved for the player with TakeSeatRequest(false), as
                        // cancel does, and empties SubPopUpHolder.
                        if (reEntryTimer.TimeRemaining <= 0)
                        {
                            CurrentViewModel.ReentryChipinfo = null;
                            if (CurrentViewModel.buyInTimer != null)
                            {
                                CurrentViewModel.buyInTimer.Enabled = false;
                                CurrentViewModel.buyInTimer.Dispose();
                                CurrentViewModel.buyInTimer = null;
                            }
                            if (CurrentViewModel.Seats != null)
                            {
                                if (CurrentViewModel.Seats.Any(d => d.playerId == GlobalApp.Current.GetMyPlayerId && d.reserved == true))
                                {
                                    var seatId = CurrentViewModel.Seats.Where(d => d.playerId.Equals(GlobalApp.Current.GetMyPlayerId) && d.reserved == true).FirstOrDefault().seatId;
                                    GameController.Current.TakeSeatRequest(seatId, false, CurrentViewModel.JoinWaitList, CurrentViewModel.RoomName);
                                }
                            }

                            if (SubPopUpHolder != null)
                            {
                                SubPopUpHolder.RemoveAllViews();
                                SubPopUpHolder.Visibility = ViewStates.Gone;
                            }
                        }
                        // This still runs on the closing tick and writes "0" into the text view
                        // that was just removed from the holder.
                        txtReEntryTimer.Text = reEntryTimer.TimeRemaining.ToString();
                        reEntryTimer.TimeRemaining -= 1;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ReEntryBuyInTimer_Elapsed");
                }
            });

        }


        /// <summary>
        /// Applies the immersive flags to the window's decor view. A null window is ignored.
        /// </summary>
        public void fullScreenImmersive(Window window)
        {
            if (window != null)
                fullScreenImmersive(window.DecorView);
        }
        /// <summary>
        /// Below API 19, where ImmersiveSticky does not exist, nothing changes. Flags are ORed onto
        /// the view's current ones, so flags already set are kept.
        /// </summary>
        public void fullScreenImmersive(View view)
        {
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                int uiOptions = (int)view.SystemUiVisibility;
                // Fullscreen and HideNavigation hide the status and navigation bars.
                // ImmersiveSticky lets a swipe show them briefly before they hide again. The three
                // Layout flags lay content out as if the bars were hidden, so it does not shift
                // when they appear.
                uiOptions |= (int)SystemUiFlags.Fullscreen;

                uiOptions |= (int)SystemUiFlags.HideNavigation;

                uiOptions |= (int)SystemUiFlags.ImmersiveSticky;

                uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;

                uiOptions |= (int)SystemUiFlags.LayoutFullscreen;

                uiOptions |= (int)SystemUiFlags.LayoutStable;


                view.SystemUiVisibility = (StatusBarVisibility)uiOptions;
            }
        }

        #region PreviousHandPopup

        /// <summary>
        /// Plain data record with no logic. It holds a player name, hole-card and winning-rank
        /// text, muck, winner and tease flags, and a teaseCard number.
        /// </summary>
        private class PreviousHandEntity
        {
            public string playerName { get; set; }
            public string holeCardStr { get; set; }
            public string winningRankStr { get; set; }
            public bool isMuck { get; set; }
            public bool isWinner { get; set; }
            public bool isTease { get; set; }
            public int teaseCard { get; set; }
        }
        #endregion PreviousHandPopup


        public partial class LeaderBoardAndContestWebViewClient : WebViewClient
        {
            /// <summary>
            /// Fragment whose please-wait view this client shows and hides. If it is null, the
            /// callbacks only call base.
            /// </summary>
            private GameFragment fragment;

            public LeaderBoardAndContestWebViewClient(GameFragment context)
            {
                this.fragment = context;
            }

            /// <summary>
            /// Shows the please-wait view each time a page starts loading, on the fragment
            /// activity's UI thread. Errors are logged under WINNERINFO.
            /// </summary>
            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)

            {
                base.OnPageStarted(view, url, favicon);
                if ((fragment != null) && fragment.LLPleaseWaitLobbyLeaderBoardAndContest != null)
                {
                    fragment.Activity.RunOnUiThread(() =>
                    {
                        try
                        {
                            fragment.LLPleaseWaitLobbyLeaderBoardAndContest.Visibility = ViewStates.Visible;
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "GameArea() OnPageStarted:");
                        }
                    });
                }
            }

            /// <summary>
            /// Only calls base. The please-wait view is not changed here.
            /// </summary>
            public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
            {
                base.OnReceivedHttpError(view, request, errorResponse);

            }

            /// <summary>
            /// Only calls base. The platform's base version of this overload forwards main-frame
            /// errors to the older overload below, which hides the please-wait view.
            /// </summary>
            public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
            {
                base.OnReceivedError(view, request, error);
            }

            /// <summary>
            /// Hides the please-wait view after a load error, on the UI thread. Errors raised while
            /// doing so are logged under WINNERINFO.
            /// </summary>
            public override void OnReceivedError(WebView view, [Android.Runtime.GeneratedEnum] ClientError errorCode, string description, string failingUrl)
            {
                base.OnReceivedError(view, errorCode, description, failingUrl);

                if ((fragment != null) && fragment.LLPleaseWaitLobbyLeaderBoardAndContest != null)
                {
                    fragment.Activity.RunOnUiThread(() =>
                    {
                        try
                        {
                            fragment.LLPleaseWaitLobbyLeaderBoardAndContest.Visibility = ViewStates.Gone;
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "GameArea() OnReceivedError:");
                        }
                    });
                }
            }

        }
    }

}
