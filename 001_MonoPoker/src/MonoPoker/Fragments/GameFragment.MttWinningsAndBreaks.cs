/*
 * Drives the multi-table tournament screens of GameFragment that appear outside normal hand play:
 * the end-of-tournament winnings popup with its optional PAN entry, the rebuy/add-on countdown,
 * the break countdown and break message, and the blink on seats that rebought. Public entry points
 * post their work to the UI thread through mActivity.RunOnUiThread and log any exception instead
 * of rethrowing it. The winnings popup goes into FullPopUpContentHolder and is closed by one of
 * two click handlers, chosen by whether a PAN is required. Break popups go into
 * BreakTimePopUpContentHolder, which RemoveBreakTimerPopup empties. The rebuy and break countdowns
 * share the single CurrentViewModel.AddOnTimeLeft timer, so starting either disposes whichever one
 * is running.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Print;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Net;
using Java.Util;
using MonoPoker.Animations;
using MonoPoker.Controllers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Helpers;
using MonoPoker.Resources;
using MonoPoker.Utilities;
using String = Java.Lang.String;
using Object = Java.Lang.Object;
using Newtonsoft.Json;
using Android.Runtime;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Builds and shows the winnings popup for the finished tournament. Rank 0 or 1 uses
        /// layout_mtt_winning_pop_up; any other rank uses one of the "_new" layouts, chosen by
        /// panReq. winningAmount and winType are parallel lists handed to GetMultiplePrizes.
        /// winType[0] is also read to pick the bounty currency, so winType needs at least one entry
        /// whenever bountyAmount is positive.
        /// </summary>
        public void MttWinningDetails(string roomName, List<int> winningAmount, List<string> winType, int bountyAmount, bool panReq, bool isForceEnd, string targetTourney, int mttRankwinner)
        {
            // Views may only be touched on the UI thread, so the whole build runs inside
            // RunOnUiThread and this method returns before the popup exists.
            mActivity.RunOnUiThread(() =>
            {
                // Any failure, such as a missing view id, is logged and swallowed. The holder is
                // only replaced at the end, so a failure leaves its previous content untouched.
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_WINNING_POPUP, "MttWinningDetails", "Showing mtt winning popup", CurrentViewModel.RoomName);
                    LinearLayout.LayoutParams lparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    View v = null;
                    LinearLayout btnHolder = null;
                    // Rank 0 and rank 1 share the full layout; rank 0 is later shown as a plain
                    // congratulation without a position line.
                    if (mttRankwinner == 1 || mttRankwinner == 0)
                    {
                        // The deal-making popup and switch and the next-blind message are hidden
                        // so they do not sit over the result.
                        HideDealMakingPopUp();
                        HideDealMakingSwitch();
                        HideNextBlindMsg();
                        v = mActivity.LayoutInflater.Inflate(Resource.Layout.layout_mtt_winning_pop_up, null);
                        var winningSpadeCard = v.FindViewById<TextView>(Resource.Id.txt_winning_spade);
                        var winningHeartCard = v.FindViewById<TextView>(Resource.Id.txt_winning_heart);
                        var winningDiamondCard = v.FindViewById<TextView>(Resource.Id.txt_winning_diamond);
                        var winningClubCard = v.FindViewById<TextView>(Resource.Id.txt_winning_club);
                        var winningSpadeTxt = v.FindViewById<TextView>(Resource.Id.txt_mtt_winning_spade);
                        var winningHeartTxt = v.FindViewById<TextView>(Resource.Id.txt_mtt_winning_heart);
                        var winningDiamondTxt = v.FindViewById<TextView>(Resource.Id.txt_mtt_winning_diamond);
                        btnHolder = v.FindViewById<LinearLayout>(Resource.Id.winning_pop_up_close_btn_holder);
                        // The suit TextViews and their labels take typefaceCards; the message
                        // texts below take typefaceNunito.
                        winningSpadeCard.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        winningHeartCard.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        winningDiamondCard.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        winningClubCard.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        winningSpadeTxt.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        winningHeartTxt.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        winningDiamondTxt.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_end_title).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_mtt_winning_msg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_mtt_bounty_msg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.LayoutParameters = lparams;
                        // txtWinningHeader, txtTourneyPosition and txtMessagePrize are fields, so
                        // each call repoints them at the newly inflated views.
                        txtWinningHeader = v.FindViewById<TextView>(Resource.Id.txt_winning_pop_up_heading);
                        txtWinningHeader.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                        v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_close_winning_pop_up).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                        var btnClose = v.FindViewById<TextView>(Resource.Id.txt_close_winning_pop_up);
                        txtTourneyPosition = v.FindViewById<TextView>(Resource.Id.txt_tourney_position);
                        txtMessagePrize = v.FindViewById<TextView>(Resource.Id.txt_winning_prize_amount);
                        txtTourneyPosition.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMessagePrize.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        // With no target tournament, the prize line lists every won amount, e.g.
                        // "500 Real+100 IB"; otherwise it names the ticket's tournament.
                        if (string.IsNullOrEmpty(targetTourney))
                        {
                            var multiplePrizes = GetMultiplePrizes(winType, winningAmount);
                            v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).Text = multiplePrizes;
                            v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).Text = "Ticket to \"" + targetTourney + "\"";
                        }
                        // bountyAmount is an int, so its string is never empty and the parse round
                        // trip gives the same value back. The bounty row therefore shows only when
                        // bountyAmount is above zero: 250 shows it, 0 hides it.
                        if (Convert.ToInt32(string.IsNullOrEmpty(bountyAmount.ToString()) || string.IsNullOrWhiteSpace(bountyAmount.ToString()) ? "0" : double.Parse(bountyAmount.ToString()).ToString()) > 0)
                        {
                            // A "vip" first win type drops the rupee sign: the amount follows a
                            // single space instead of "₹ ".
                            if ((winType[0].Trim().ToLower() == "vip"))
                            {
                                v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).Text = string.Format(" {0}", bountyAmount.ToString().ToIndianFormat());
                            }
                            else
                            {
                                v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).Text = string.Format("₹ {0}", bountyAmount.ToString().ToIndianFormat());
                            }
                            v.FindViewById<LinearLayout>(Resource.Id.ll_bounty_holder).Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            v.FindViewById<LinearLayout>(Resource.Id.ll_bounty_holder).Visibility = ViewStates.Gone;
                        }
                        // When a PAN is required, the entry field and error label are stored in
                        // txtPanCard and txtPanCardError, and the close button is wired to
                        // imgOkWinningPopup_Click, which reads them. That handler is attached only
                        // on this path, so those fields are set whenever it runs. A fresh view is
                        // inflated on every call, so each button gets exactly one handler.
                        if (panReq)
                        {
                            v.FindViewById<TextView>(Resource.Id.txt_panc_number_label).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_panc_number_msg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_panc_number_guide).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_pancard_num).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_pan_validation_error).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtPanCard = v.FindViewById<EditText>(Resource.Id.txt_pancard_num);
                            txtPanCard.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtPanCardError = v.FindViewById<TextView>(Resource.Id.txt_pan_validation_error);
                            btnClose.Click += imgOkWinningPopup_Click;
                            // The button holder is shown only when PAN entry is needed; otherwise
                            // it is gone.
                            btnHolder.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            btnClose.Click += imgCloseWinningPopup_Click;
                            btnHolder.Visibility = ViewStates.Gone;
                        }
                        // In this branch a positive rank can only be 1, which gives "1st place".
                        if (mttRankwinner > 0)
                        {
                            var settings = "";
                            // The suffix follows the last digit, with 11, 12 and 13 as exceptions:
                            // 1 gives "st", 22 gives "nd", 13 gives "th" and 104 gives "th".
                            settings = (mttRankwinner % 10 == 1 && mttRankwinner != 11) ? "st" : ((mttRankwinner % 10 == 2 && mttRankwinner != 12) ? "nd" : ((mttRankwinner % 10 == 3 && mttRankwinner != 13) ? "rd" : "th"));
                            txtTourneyPosition.Text = mttRankwinner.ToString() + settings + " place";
                        }
                        else
                        {
                            // Rank 0 gets a congratulation header and hides both the position line
                            // and the bounty message.
                            txtWinningHeader.Text = "CONGRATULATIONS !!!";
                            txtTourneyPosition.Visibility = ViewStates.Gone;
                            v.FindViewById<TextView>(Resource.Id.txt_mtt_bounty_msg).Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        // Ranks other than 0 and 1 get the PAN layout or the plain layout; only
                        // the plain one also hides the deal-making popup and switch.
                        if (panReq)
                        {
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.layout_mtt_winning_pop_up_new, null);
                        }
                        else
                        {
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.layout_mtt_winning_pop_up_new_1, null);
                            HideDealMakingPopUp();
                            HideDealMakingSwitch();
                        }
                        v.LayoutParameters = lparams;
                        HideNextBlindMsg();

                        txtWinningHeader = v.FindViewById<TextView>(Resource.Id.txt_winning_pop_up_heading);
                        txtWinningHeader.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                        v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txt_close_winning_pop_up).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                        var btnClose = v.FindViewById<TextView>(Resource.Id.txt_close_winning_pop_up);

                        txtTourneyPosition = v.FindViewById<TextView>(Resource.Id.txt_tourney_position);
                        txtMessagePrize = v.FindViewById<TextView>(Resource.Id.txt_winning_prize_amount);
                        txtMessagePrize.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtTourneyPosition.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        if (string.IsNullOrEmpty(targetTourney))
                        {
                            var multiplePrizes = GetMultiplePrizes(winType, winningAmount);
                            // This layout prefixes the prize, e.g. "TOURNEY PRIZE : 500 Real".
                            var amount = string.Format("TOURNEY PRIZE : {0}", multiplePrizes);
                            v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).Text = amount;
                            v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            v.FindViewById<TextView>(Resource.Id.txt_ticket_to_msg).Text = "TOURNEY PRIZE : Ticket to \"" + targetTourney + "\"";
                        }
                        // This is the same positive-bounty test as above. Here only the bounty
                        // TextView is toggled, and its text carries a "BOUNTY WINNINGS : " prefix.
                        if (Convert.ToInt32(string.IsNullOrEmpty(bountyAmount.ToString()) || string.IsNullOrWhiteSpace(bountyAmount.ToString()) ? "0" : double.Parse(bountyAmount.ToString()).ToString()) > 0)
                        {
                            if ((winType[0].Trim().ToLower() == "vip"))
                            {
                                v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).Text = string.Format("BOUNTY WINNINGS : {0}", bountyAmount.ToString().ToIndianFormat());
                            }
                            else
                            {
                                v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).Text = string.Format("BOUNTY WINNINGS : ₹ {0}", bountyAmount.ToString().ToIndianFormat());
                            }

                            v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            v.FindViewById<TextView>(Resource.Id.txt_bounty_amount).Visibility = ViewStates.Gone;
                        }
                        // PAN wiring mirrors the first layout, but there is no button holder to
                        // toggle here.
                        if (panReq)
                        {
                            v.FindViewById<TextView>(Resource.Id.txt_panc_number_label).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_panc_number_msg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_panc_number_guide).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_pancard_num).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            v.FindViewById<TextView>(Resource.Id.txt_pan_validation_error).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtPanCard = v.FindViewById<EditText>(Resource.Id.txt_pancard_num);
                            txtPanCard.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtPanCardError = v.FindViewById<TextView>(Resource.Id.txt_pan_validation_error);
                            btnClose.Click += imgOkWinningPopup_Click;
                        }
                        else
                        {
                            btnClose.Click += imgCloseWinningPopup_Click;
                        }
                        // Positive ranks here get the thank-you header unless the rank is 1, plus
                        // a line such as "Rank : 5th place". A negative rank falls to the else and
                        // gets the congratulation header with no position line.
                        if (mttRankwinner > 0)
                        {
                            if (mttRankwinner == 1)
                            {
                                txtWinningHeader.Text = "CONGRATULATIONS !!!";
                            }
                            else
                            {
                                txtWinningHeader.Text = "THANK YOU FOR PLAYING.";
                            }
                            var settings = "";
                            settings = (mttRankwinner % 10 == 1 && mttRankwinner != 11) ? "st" : ((mttRankwinner % 10 == 2 && mttRankwinner != 12) ? "nd" : ((mttRankwinner % 10 == 3 && mttRankwinner != 13) ? "rd" : "th"));
                            txtTourneyPosition.Text = "Rank : " + mttRankwinner.ToString() + settings + " place";
                        }
                        else
                        {
                            txtWinningHeader.Text = "CONGRATULATIONS !!!";
                            txtTourneyPosition.Visibility = ViewStates.Gone;
                        }
                    }
                    // Any earlier popup in FullPopUpContentHolder is removed before the new view
                    // is added, so only one winnings popup shows at a time.
                    FullPopUpContentHolder.RemoveAllViews();
                    FullPopUpContentHolder.AddView(v);
                    FullPopUpContentHolder.Visibility = ViewStates.Visible;
                }
                catch (Exception o)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_WINNING_POPUP, o, "MttWinningDetails");
                }
            });
        }

        /// <summary>
        /// Joins each prize as its amount plus a label mapped from its chip type, separated by "+".
        /// Type matching trims the text and ignores case: "promo" becomes "IB", "tb" becomes "TB",
        /// "real" becomes "Real", "vip" gets no label, and anything else gets its upper-cased name.
        /// For example, ["Real", "promo"] with [500, 100] gives "500 Real+100 IB". Null lists or an
        /// empty chipType give an empty string. amount is indexed by chipType's position, so it
        /// must be at least as long.
        /// </summary>
        private string GetMultiplePrizes(List<string> chipType, List<int> amount)
        {
            string prize = string.Empty;
            if (chipType != null && amount != null && chipType.Count > 0)
            {
                for (int l = 0; l < chipType.Count; l++)
                {
                    string t = chipType[l];
                    int a = amount[l];
                    // The separator is added only once something has been written, so the result
                    // never starts with "+".
                    if (!string.IsNullOrEmpty(prize))
                    {
                        prize += "+";
                    }
                    if (t.Trim().ToLower() == "promo")
                    {
                        prize += a.ToString() + " IB";
                    }
                    else if (t.Trim().ToLower() == "tb")
                    {
                        prize += a.ToString() + " TB";
                    }
                    else if (t.Trim().ToLower() == "real")
                    {
                        prize += a.ToString() + " Real";
                    }
                    else if (t.Trim().ToLower() == "vip")
                    {
                        // The "vip" entry keeps a trailing space after the amount, e.g. "300 ".
                        prize += a.ToString() +" ";
                    }
                    else
                    {
                        prize += a.ToString() + " " + t.ToUpper();
                    }
                }
            }
            return prize;
        }

        /// <summary>
        /// Close handler used when no PAN is needed; it just closes the popup through
        /// SetFullPopUpContentHolder.
        /// </summary>
        protected void imgCloseWinningPopup_Click(object sender, EventArgs e)
        {
            SetFullPopUpContentHolder();
        }
        /// <summary>
        /// Close handler for the PAN popup. An empty field is sent as it is through
        /// UpdatePanCardMTT. A non-empty field must match the PAN pattern first; if it does not,
        /// the error label is shown and the popup stays open.
        /// </summary>
        protected void imgOkWinningPopup_Click(object sender, EventArgs e)
        {
            try
            {
                // The soft keyboard is dismissed only if the PAN field has focus; ImmersiveMode is
                // then called.
                if (txtPanCard != null && txtPanCard.IsFocused)
                {
                    Android.Views.InputMethods.InputMethodManager inputMethodManager = (Android.Views.InputMethods.InputMethodManager)mActivity.GetSystemService(Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(txtPanCard.WindowToken, 0);
                }
                ImmersiveMode();
                // The error from a previous failed attempt is cleared before validating again.
                txtPanCardError.Visibility = ViewStates.Gone;
                string pancard = txtPanCard.Text;
                if (string.IsNullOrEmpty(txtPanCard.Text))
                {
                    // An empty PAN still goes to UpdatePanCardMTT as an empty string, and the
                    // popup then closes without a number.
                    GameController.Current.UpdatePanCardMTT(txtPanCard.Text.Trim());
                }
                else
                {
                    // The pattern requires five letters, four digits and one letter, e.g.
                    // "ABCDE1234F". The trailing "?" only makes the one-letter count lazy, so that
                    // letter is still required. The regex checks the untrimmed text, so
                    // surrounding spaces fail the check even though the trimmed value is what gets
                    // sent.
                    Regex regx = new Regex("^([a-zA-Z]){5}([0-9]){4}([a-zA-Z]){1}?$");
                    if (!regx.IsMatch(txtPanCard.Text))
                    {
                        txtPanCardError.Text = "Please enter a valid pancard number and try again.";
                        txtPanCardError.Visibility = ViewStates.Visible;
                        return;
                    }
                    GameController.Current.UpdatePanCardMTT(txtPanCard.Text.Trim());
                }
                // Reached after either submission path; a failed validation has already returned
                // and skips this.
                SetFullPopUpContentHolder();
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_WINNING_POPUP, ex, "imgOkWinningPopup_Click");
            }
        }

        /// <summary>
        /// Starts the rebuy or add-on countdown from CurrentViewModel.MttRebuyTimer. It first
        /// clears table assets and disposes any timer in AddOnTimeLeft, the same field the break
        /// countdown uses. It then starts a new one-second timer whose tick handler comes from
        /// MttRebuyTimer(seconds_left, headingTitle).
        /// </summary>
        public void OnRebuyTimer()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "OnRebuyTimer() called.", CurrentViewModel.RoomName);
                    RemoveAssetsOnBreakTimer();
                    if (CurrentViewModel.AddOnTimeLeft != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Stoping previously running addon timer", CurrentViewModel.RoomName);
                        CurrentViewModel.AddOnTimeLeft.Dispose();
                        CurrentViewModel.AddOnTimeLeft = null;
                        txtRebuyTimerLeft.Visibility = ViewStates.Gone;
                    }
                    string headingTitle = string.Empty;
                    // TimeLeft is passed unchanged to the tick handler as the countdown's starting
                    // value.
                    int seconds_left = CurrentViewModel.MttRebuyTimer.TimeLeft;
                    // With no time left it stops here, after the old timer has been stopped and
                    // its label hidden, so no countdown is shown.
                    if (seconds_left <= 0) return;
                    // The heading is an HTML fragment handed to the tick handler; IsAddOn picks
                    // "Add-On" over "Rebuy".
                    if (CurrentViewModel.MttRebuyTimer.IsAddOn)
                    {
                        headingTitle = "<span>Add-On time left</span><br/>";
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "decide addon timer", CurrentViewModel.RoomName);
                    }
                    else
                    {
                        headingTitle = "<span>Rebuy time left</span><br/>";
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "decide rebuy timer", CurrentViewModel.RoomName);
                    }

                    int day_1 = 0;
                    int day_2 = 0;
                    int hours_1 = 0;
                    int hours_2 = 0;
                    int minutes_1 = 0;
                    int minutes_2 = 0;
                    int seconds_1 = 0;
                    int seconds_2 = 0;

                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Display rebuy/addon timer", CurrentViewModel.RoomName);

                    // The timer for the final-add-on-on-another-table message is stopped only when
                    // an add-on countdown starts. The message itself is hidden and its Selected
                    // state cleared in both cases.
                    if (CurrentViewModel.MttRebuyTimer.IsAddOn && CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Stoping final addon running on another table msg timer", CurrentViewModel.RoomName);
                        if (CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer != null)
                        {
                            CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer.Dispose();
                            CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer = null;
                        }
                    }
                    txtFinalAddOnRunningOnAnotherTableMsg.Visibility = ViewStates.Gone;
                    txtFinalAddOnRunningOnAnotherTableMsg.Selected = false;
                    // OnBountyUpdate runs after the rebuy label has been hidden and before the new
                    // timer starts.
                    OnBountyUpdate();
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Starting rebuy/addon timer", CurrentViewModel.RoomName);
                    // System.Timers.Timer raises Elapsed on a thread-pool thread every 1000 ms.
                    // The first tick comes a second after enabling, so subscribing just after
                    // Enabled is set still catches it.
                    CurrentViewModel.AddOnTimeLeft = new System.Timers.Timer(1000);
                    CurrentViewModel.AddOnTimeLeft.Enabled = true;
                    CurrentViewModel.AddOnTimeLeft.Elapsed += MttRebuyTimer(seconds_left, headingTitle);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, ex, "OnRebuyTimer");
                }
            });
        }

        /// <summary>
        /// Shows the max-room-join message from MsgConstant through ShowAlertBox, tagged
        /// "maxroomjoin".
        /// </summary>
        public void ShowMaxRoomJoinExitMsg(string roomname)
        {
            ShowAlertBox(roomname, MsgConstant.MaxRoomJoinTourney, "maxroomjoin", -1);
        }
        /// <summary>
        /// Replaces any break popup with a plain text message. If BreakTimePopUpContentHolder is
        /// null, the old popup is not removed and nothing is shown.
        /// </summary>
        public void OnBreakTourneyMessage(string message)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TOURNEY_MSG, "ShowBreakTourneyMessage", "Show break tourney message", CurrentViewModel.RoomName);
                    // The main menu is closed first so it does not cover the message.
                    CloseMainMenu();
                    RemoveBreakTimerPopup();
                    if (BreakTimePopUpContentHolder != null)
                    {
                        LinearLayout.LayoutParams lparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                        View v = null;
                        v = mActivity.LayoutInflater.Inflate(Resource.Layout.pop_up_mtt_tourney_break_msg, null);

                        v.LayoutParameters = lparams;
                        var txtMessage = v.FindViewById<TextView>(Resource.Id.txtBreakTourneyMsg);
                        txtMessage.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMessage.Text = message;
                        BreakTimePopUpContentHolder.AddView(v);
                        BreakTimePopUpContentHolder.Visibility = ViewStates.Visible;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TOURNEY_MSG, ex, "OnBreakTourneyMessage");
                }
            });
        }

        /// <summary>
        /// Clears cards, other table assets and the dealer button; called when a break countdown or
        /// a rebuy/add-on countdown starts.
        /// </summary>
        public void RemoveAssetsOnBreakTimer()
        {
            ResetAllAssets(false);
            RemoveHandCards(false);
            ResetDealerButton();
        }

        /// <summary>
        /// Shows the break countdown only when breakTimeEntity exists, has time left and reports a
        /// running break. Otherwise the call only closes the menu, removes any break popup and
        /// clears dealInfoResponse.
        /// </summary>
        public void OnTourneyBreakTimer()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "OnTourneyBreakTimer", "Show mtt break timer", CurrentViewModel.RoomName);
                    CloseMainMenu();
                    RemoveBreakTimerPopup();
                    // Stored deal info is dropped at the start of a break, whether or not the
                    // countdown is then shown.
                    CurrentViewModel.dealInfoResponse = null;
                    if (CurrentViewModel.breakTimeEntity != null && CurrentViewModel.breakTimeEntity.BreakTimeLeft > 0 && CurrentViewModel.breakTimeEntity.IsBreakRunning)
                    {
                        var txtMinute1 = default(TextView);
                        var txtMinute2 = default(TextView);
                        var txtSecond1 = default(TextView);
                        var txtSecond2 = default(TextView);
                        LinearLayout.LayoutParams lparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                        View v = null;
                        v = mActivity.LayoutInflater.Inflate(Resource.Layout.pop_up_mtt_tourney_break, null);

                        v.LayoutParameters = lparams;
                        // cartTimer0/1 and cartTimer3/4 are the two minute-digit and two
                        // second-digit views handed to the tick handler; cartTimer2 is only
                        // styled.
                        txtMinute1 = v.FindViewById<TextView>(Resource.Id.cartTimer0);
                        txtMinute2 = v.FindViewById<TextView>(Resource.Id.cartTimer1);
                        txtSecond1 = v.FindViewById<TextView>(Resource.Id.cartTimer3);
                        txtSecond2 = v.FindViewById<TextView>(Resource.Id.cartTimer4);
                        txtMinute1.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMinute2.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtSecond1.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtSecond2.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.txtBreakTourneyMsg).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.cartTimer2).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.timer_info_1).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        v.FindViewById<TextView>(Resource.Id.timer_info_2).SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                        BreakTimePopUpContentHolder.AddView(v);
                        BreakTimePopUpContentHolder.Visibility = ViewStates.Visible;

                        // The break countdown takes over AddOnTimeLeft. Any running rebuy or
                        // add-on countdown is stopped, its label hidden and OnBountyUpdate called.
                        if (CurrentViewModel.AddOnTimeLeft != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "OnTourneyBreakTimer", "Stopping older AddOnTimeLeft timer", CurrentViewModel.RoomName);
                            CurrentViewModel.AddOnTimeLeft.Dispose();
                            CurrentViewModel.AddOnTimeLeft = null;
                            txtRebuyTimerLeft.Visibility = ViewStates.Gone;
                            OnBountyUpdate();
                        }
                        // BreakTimeLeft, already checked above to be positive, is the countdown's
                        // starting value.
                        int defaultSecondsLeft = CurrentViewModel.breakTimeEntity.BreakTimeLeft;
                        int day_1 = 0;
                        int day_2 = 0;
                        int hours_1 = 0;
                        int hours_2 = 0;
                        int minutes_1 = 0;
                        int minutes_2 = 0;
                        int seconds_1 = 0;
                        int seconds_2 = 0;

                        LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "OnTourneyBreakTimer", "Starting new AddOnTimeLeft timer", CurrentViewModel.RoomName);
                        // One-second timer. The handler from
                        // OnTourneyBreakTimer(defaultSecondsLeft, ...) gets the four digit views
                        // and the starting seconds, e.g. 300 for a five-minute break.
                        CurrentViewModel.AddOnTimeLeft = new System.Timers.Timer(1000);
                        CurrentViewModel.AddOnTimeLeft.Enabled = true;
                        CurrentViewModel.AddOnTimeLeft.Elapsed += OnTourneyBreakTimer(defaultSecondsLeft, txtMinute1, txtMinute2, txtSecond1, txtSecond2);
                        // Table assets are cleared only after the new timer is running.
                        RemoveAssetsOnBreakTimer();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, ex, "OnTourneyBreakTimer");
                }
            });
        }

        /// <summary>
        /// Empties and hides the break popup holder; it does nothing when the holder is null.
        /// </summary>
        private void RemoveBreakTimerPopup()
        {
            if (BreakTimePopUpContentHolder != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "RemoveBreakTimerPopup", "Hide break timer popup", CurrentViewModel.RoomName);
                BreakTimePopUpContentHolder.RemoveAllViews();
                BreakTimePopUpContentHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Walks the two parallel arrays of RebuySucessUsers, RebuySeatId and AddOnFlags, by the
        /// same index and starts the notice for each seat. AddOnFlags must be at least as long as
        /// RebuySeatId.
        /// </summary>
        public void OnRebuySuccessUserList()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_SUCCESS_USERS, "OnRebuySuccessUserList", "Rebuy success users count:" + CurrentViewModel.RebuySucessUsers.RebuySeatId.Length.ToString(), CurrentViewModel.RoomName);
                    for (int j = 0; j < CurrentViewModel.RebuySucessUsers.RebuySeatId.Length; j++)
                    {
                        int seatId = CurrentViewModel.RebuySucessUsers.RebuySeatId[j];
                        bool isAddOn = CurrentViewModel.RebuySucessUsers.AddOnFlags[j];
                        AnimationRebuyInit(seatId, isAddOn);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_SUCCESS_USERS, ex, "OnRebuySuccessUserList");
                }
            });
        }

        /// <summary>
        /// Shows the rebuy or add-on notice on one seat; seat ids of 0 or less are ignored. The
        /// seat holder id is looked up by name at runtime, e.g. seat 3 resolves "RLSeatHolder3".
        /// The "imgRebuy" image is then searched inside that holder, so each seat has its own
        /// notice view.
        /// </summary>
        private void AnimationRebuyInit(int seatId, bool isAddOn)
        {
            if (seatId > 0)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_SUCCESS_USERS, "AnimationRebuyInit", string.Format("seatId:{0} , isAddOn:{1}", seatId, isAddOn), CurrentViewModel.RoomName);
                string IDName = "imgRebuy";
                ImageView imgRebuy;
                string seatHolderId = "RLSeatHolder" + seatId;
                int resIDUserHolder = mActivity.Resources.GetIdentifier(seatHolderId, "id", mActivity.PackageName);
                var seatHolder = v.FindViewById<RelativeLayout>(resIDUserHolder);
                int RESOURCEID = base.Resources.GetIdentifier(IDName, "id", mActivity.PackageName);
                imgRebuy = seatHolder.FindViewById<ImageView>(RESOURCEID);
                imgRebuy.Visibility = ViewStates.Visible;
                // The static notice background set here is replaced straight away by the animated
                // one in BlinkEffect.
                if (!isAddOn)
                {
                    imgRebuy.SetBackgroundResource(Resource.Drawable.rebuy_notice);
                }
                else
                {
                    imgRebuy.SetBackgroundResource(Resource.Drawable.add_on_notice);
                }
                BlinkEffect(imgRebuy, isAddOn);
            }
        }

        /// <summary>
        /// Plays the blink frame animation once on the notice image; OneShot makes it stop on its
        /// last frame. The background is cleared so that the animation, set as the image drawable,
        /// is what shows. checkIfAnimationDone then receives both the animation and the view.
        /// </summary>
        private void BlinkEffect(ImageView imgRebuy, bool isAddOn)
        {
            AnimationDrawable animation = null;
            if (!isAddOn)
            {
                animation = (AnimationDrawable)mActivity.Resources.GetDrawable(Resource.Drawable.rebuy_blink_animation);

            }
            else
            {
                animation = (AnimationDrawable)mActivity.Resources.GetDrawable(Resource.Drawable.addon_blink_animation);
            }

            animation.OneShot = true;
            animation.Start();
            imgRebuy.SetBackgroundResource(0);
            imgRebuy.SetImageDrawable(animation);
            checkIfAnimationDone(animation, imgRebuy);
        }

    }
}
