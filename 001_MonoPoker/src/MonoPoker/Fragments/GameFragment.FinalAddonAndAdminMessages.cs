/*
 * Runs two tournament screen flows for the game table: a timed popup that offers a final add-on
 * purchase, and short-lived banners that share space with the bounty counter. The banners are the
 * hand-for-hand notice, the add-on pending notice and admin messages with a call-to-action. The
 * shared state lives on CurrentViewModel: three System.Timers.Timer fields, tick counters, the
 * stored message texts and several add-on flags. Each timer ticks once a second on a pool thread
 * and posts its work back through mActivity.RunOnUiThread. Each start first disposes and nulls any
 * earlier timer in the same field. Showing a banner calls HideBountyCounter, and hiding one calls
 * OnBountyUpdate to bring the counter back.
 */
using System;
using System.Linq;
using System.Threading;
using System.Timers;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.Appsflyer;
using Com.Prideno.Sdk.Android;
using Java.Security;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json.Linq;
using Square.Picasso;
using Sfs2X.Entities.Variables;
using Android.Media;
using Android.Util;
using Android.Text;
using static Android.Graphics.ColorSpace;
using Microsoft.AppCenter.Crashes;
using Android.Support.V4.Content.Res;
using mtt;
using Android.Support.V4.Graphics.Drawable;
using Android.Graphics.Drawables;
using static Android.Content.Res.Resources;
using Xamarin.Essentials;
using Android.Net;
using Android.Support.V4.App;

namespace MonoPoker.Fragments
{
    using Sfs2X.Entities.Data;
    using Sfs2X.Requests.Buddylist;
    using System.Timers;
    using Android.Text.Style;
    using Android.Text;
    using Android.Util;
    using Android.Widget;
    using static Android.Media.Audiofx.DynamicsProcessing;
    using static Android.Graphics.ColorSpace;
    using Android.Support.V4.App;
    using Android.Graphics;
    using Android.Content;
    using Android.Net.Wifi.Aware;
    using Android.Preferences;

    public partial class GameFragment
    {

        /// <summary>
        /// Reuses the buy-in popup layout for the add-on offer and fills it from
        /// GameRebuyChipsInfo. It wires OK and Cancel, then starts a countdown from
        /// FinalAddOnSeconds. The whole body runs on the UI thread, and any exception is logged and
        /// swallowed.
        /// </summary>
        private void ShowFinalAddonPopup()
        {
            mActivity.RunOnUiThread((Action)(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Showing addon popup", CurrentViewModel.RoomName);

                    // This flag stays true while the popup is open. OK, Cancel and the countdown
                    // reaching zero each set it back to false.
                    CurrentViewModel.IsAddOnPopTimerRunning = true;

                    CloseMainMenu();
                    CloseBountyAmountCallOut();


                    // The add-on button is hidden while the popup is up. Cancel shows it again so
                    // the player can reopen the offer, but expiry hides it.
                    if (btnFinalAddOn != null)
                        btnFinalAddOn.Visibility = ViewStates.Gone;

                    // Clearing the holder first leaves this popup as its only child.
                    BuyInPopUpHolder.RemoveAllViews();

                    var Params = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    View view = mActivity.LayoutInflater.Inflate(Resource.Layout.layout_buyinpopup, null);
                    view.LayoutParameters = Params;

                    TextView lblTitleText = view.FindViewById<TextView>(Resource.Id.lblTitleText);
                    lblTitleText.SetTypeface(typefaceNunitoSemibold, (TypefaceStyle)TypefaceStyle.Bold);

                    TextView blindtxt = (TextView)view.FindViewById(Resource.Id.blindtxt);
                    blindtxt.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Normal);
                    TextView minbuytxt = (TextView)view.FindViewById(Resource.Id.minbuytxt);
                    minbuytxt.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Normal);

                    TextView bStackMsg = (TextView)view.FindViewById(Resource.Id.tblBStack);
                    bStackMsg.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Normal);

                    TextView txtPlayerBalance = (TextView)view.FindViewById(Resource.Id.txtPlayerBalance);
                    txtPlayerBalance.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Normal);

                    TextView txtTimer = view.FindViewById<TextView>(Resource.Id.txtTimer);
                    txtTimer.SetTypeface(typefaceNunitoSemibold, (TypefaceStyle)TypefaceStyle.Normal);


                    Button setBuyinButton = (Button)view.FindViewById<Button>(Resource.Id.btnOk);
                    setBuyinButton.SetTypeface(typefaceNunitoSemibold, (TypefaceStyle)TypefaceStyle.Normal);
                    Button btnCancelBuyinButton = (Button)view.FindViewById<Button>(Resource.Id.btnCancel);
                    btnCancelBuyinButton.SetTypeface(typefaceNunitoSemibold, (TypefaceStyle)TypefaceStyle.Normal);

                    // The minimum field stays "0" unless a real or VIP entry chip is found below,
                    // in which case it shows that chip's amt.
                    view.FindViewById<TextView>(Resource.Id.minbuytxt).Text = "0";

                    txtTimerAddonRebuy = view.FindViewById<TextView>(Resource.Id.txtTimer);
                    Button btnAddonOK = view.FindViewById<Button>(Resource.Id.btnOk);
                    Button btnAddonCancel = view.FindViewById<Button>(Resource.Id.btnCancel);
                    // The first value shows chipsToBeGranted, the chip count the add-on grants.
                    view.FindViewById<TextView>(Resource.Id.blindtxt).Text = CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.chipsToBeGranted.ToString();

                    LinearLayout buyinLayout = (LinearLayout)view.FindViewById(Resource.Id.buyinLayout);

                    TextView lblReamTk = (TextView)view.FindViewById(Resource.Id.lblReamTk);
                    TextView lblVIPTk = (TextView)view.FindViewById(Resource.Id.lblVIPTk);
                    TextView lblYourBalTk = (TextView)view.FindViewById(Resource.Id.lblYourBalTk);

                    lblReamTk.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Bold);
                    lblVIPTk.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Bold);
                    lblYourBalTk.SetTypeface(typefaceNunito, (TypefaceStyle)TypefaceStyle.Bold);
                    // The shown balance is RealChips + VipChips − PromoChips − VipIB. For example,
                    // 500 + 200 − 50 − 100 gives "550".
                    lblYourBalTk.Text = Convert.ToString(CurrentViewModel.userAccount.RealChips + CurrentViewModel.userAccount.VipChips - CurrentViewModel.userAccount.PromoChips - CurrentViewModel.userAccount.VipIB);

                    // A realEntryChipIndex of -1 means no eligible chip was found. In that case
                    // the OK button shows a warning instead of sending a request.
                    mtt.EntryChip rebuyChip = null;
                    int realEntryChipIndex = -1;

                    if (CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips.Count > 0)
                    {
                        var entryChips = CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.rebuyChipInfo.entryChips.Cast<EntryChip>().ToList();
                        // Types are compared after ToLower, and "real" is preferred over "vip".
                        // For example, [promo, vip, real] picks real at index 2, and [promo, vip]
                        // picks vip at index 1. A list with neither type leaves the index at -1.
                        if (entryChips.Any(entry => entry.type.ToLower() == "real" || entry.type.ToLower() == "vip"))
                        {
                            rebuyChip = entryChips.Where(entry => entry.type.ToLower() == "real").FirstOrDefault();

                            if (rebuyChip == null)
                            {
                                rebuyChip = entryChips.Where(entry => entry.type.ToLower() == "vip").FirstOrDefault();
                            }
                            if (rebuyChip != null)
                            {

                                // What SendRebuyRequest receives is the chip's position in
                                // entryChips, not its amount.
                                realEntryChipIndex = entryChips.IndexOf(rebuyChip);

                                view.FindViewById<TextView>(Resource.Id.minbuytxt).Text = rebuyChip.amt.ToString();

                                if (realEntryChipIndex > -1 && CurrentViewModel.GameRebuyChipsInfo.chipBalance != null && CurrentViewModel.GameRebuyChipsInfo.chipBalance.Count > realEntryChipIndex)
                                {
                                    var chipData = CurrentViewModel.GameRebuyChipsInfo.chipBalance.Count;
                                    var abc = CurrentViewModel.GameRebuyChipsInfo.chipBalance.GetDouble(realEntryChipIndex);
                                }
                            }
                        }
                    }

                    // OK sends the add-on request for the chosen chip index, stops the countdown
                    // and closes the popup.
                    btnAddonOK.Click += (a, b) =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "btnAddonOK_Click", CurrentViewModel.RoomName);

                        // On this path the popup stays open and the countdown keeps running.
                        if (realEntryChipIndex == -1)
                        {
                            alertBoxForBuyInWarning = AlertBoxForBuyInWarning.GetInstance(mActivity, "INFO", "Please select an chip");
                            alertBoxForBuyInWarning.SetMessages("INFO", "Please select an chip");
                        }
                        else
                        {
                            GameController.Current.SendRebuyRequest(ROOMNAME, false, realEntryChipIndex.ToString(), false);
                            if (CurrentViewModel.RebuyTimer != null)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping addon popup timer", CurrentViewModel.RoomName);

                                CurrentViewModel.RebuyTimer.Dispose();
                                CurrentViewModel.RebuyTimer = null;
                            }

                            BuyInPopUpHolder.RemoveAllViews();
                            BuyInPopUpHolder.Visibility = ViewStates.Gone;
                            // isAddOnPopupRequest ends up true only after OK. Opening the popup,
                            // Cancel and expiry all set it to false.
                            CurrentViewModel.isAddOnPopupRequest = true;

                            // When AddOnTimeLeft is null, the pending banner is shown. It polls
                            // until MttRebuyTimer reports an add-on.
                            if (CurrentViewModel.AddOnTimeLeft == null)
                            {
                                ShowFinalAddonRunningOnAnotherTableMsg();
                            }

                            CurrentViewModel.IsAddOnPopTimerRunning = false;

                        }
                    };

                    // Cancel restores btnFinalAddOn and llPostBB, records IsAddOnCancelled, stops
                    // the countdown and closes the popup.
                    btnAddonCancel.Click += (a, b) =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "btnAddonCancel_Click", CurrentViewModel.RoomName);
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Show final addon button", CurrentViewModel.RoomName);
                        btnFinalAddOn.Visibility = ViewStates.Visible;
                        llPostBB.Visibility = ViewStates.Visible;
                        if (CurrentViewModel.AddOnTimeLeft == null)
                        {
                            ShowFinalAddonRunningOnAnotherTableMsg();
                        }

                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Set IsAddOnCancelled:true", CurrentViewModel.RoomName);

                        CurrentViewModel.IsAddOnCancelled = true;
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

                    // The popup is attached and made visible before the countdown starts.
                    BuyInPopUpHolder.AddView(view);
                    BuyInPopUpHolder.Visibility = ViewStates.Visible;
                    CurrentViewModel.isAddOnPopupRequest = false;

                    // The countdown shows and decrements the shared FinalAddOnSeconds, which is
                    // not reset here. Reopening the popup after Cancel therefore continues from
                    // the seconds already left.
                    txtTimerAddonRebuy.Text = CurrentViewModel.FinalAddOnSeconds.ToString();

                    // Disposing an earlier timer first stops two timers from decrementing
                    // FinalAddOnSeconds at once.
                    if (CurrentViewModel.RebuyTimer != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping older addon popup timer", CurrentViewModel.RoomName);
                        CurrentViewModel.RebuyTimer.Dispose();
                        CurrentViewModel.RebuyTimer = null;
                    }

                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Starting new addon popup timer", CurrentViewModel.RoomName);
                    // Elapsed fires on a thread-pool thread, so each tick posts its view work back
                    // to the UI thread.
                    CurrentViewModel.RebuyTimer = new System.Timers.Timer(1000);
                    CurrentViewModel.RebuyTimer.Enabled = true;
                    CurrentViewModel.RebuyTimer.Elapsed += (a, b) =>
                    {
                        mActivity.RunOnUiThread((Action)(() =>
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "RebuyTimer elapsed", CurrentViewModel.RoomName);
                            // Example: with 3 seconds left the popup shows "3". The first tick
                            // shows "2" and the second shows "1". On the third tick the value
                            // drops below 1 and the popup closes.
                            CurrentViewModel.FinalAddOnSeconds--;
                            if (CurrentViewModel.FinalAddOnSeconds < 1)
                            {
                                if (CurrentViewModel.RebuyTimer != null)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping running addon popup timer", CurrentViewModel.RoomName);
                                    CurrentViewModel.RebuyTimer.Dispose();
                                    CurrentViewModel.RebuyTimer = null;
                                }

                                SetPopUpContentHolder();

                                BuyInPopUpHolder.RemoveAllViews();
                                BuyInPopUpHolder.Visibility = ViewStates.Gone;
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Set IsAddOnCancelled:false", CurrentViewModel.RoomName);
                                CurrentViewModel.isAddOnPopupRequest = false;
                                CurrentViewModel.IsAddOnPopTimerRunning = false;
                                // Expiry clears IsAddOnCancelled and hides btnFinalAddOn. Unlike
                                // after Cancel, the button is not shown again.
                                CurrentViewModel.IsAddOnCancelled = false;

                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Hide final addon button", CurrentViewModel.RoomName);
                                btnFinalAddOn.Visibility = ViewStates.Gone;
                            }
                            else
                            {
                                txtTimerAddonRebuy.Text = CurrentViewModel.FinalAddOnSeconds.ToString();
                            }
                        }));
                    };

                }
                catch (Exception ex)
                {
                    // Failures while building the popup are logged under the rebuy-chip tag, and
                    // no popup is left half-shown by a rethrow.
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "ShowFinalAddonPopup");
                }
            }));
        }

        /// <summary>
        /// Reuses the add-on pending banner to show handForHandMessage. When the message is empty
        /// or IsGameRestart is set, it instead clears the message, hides the banner and restores
        /// the bounty counter.
        /// </summary>
        public void ShowHandForHandMessage()
        {
            mActivity.RunOnUiThread((Action)(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(CurrentViewModel.handForHandMessage) && !CurrentViewModel.IsGameRestart)
                    {
                        txtFinalAddOnRunningOnAnotherTableMsg.Selected = true;
                        txtFinalAddOnRunningOnAnotherTableMsg.Text = CurrentViewModel.handForHandMessage;
                        txtFinalAddOnRunningOnAnotherTableMsg.Visibility = ViewStates.Visible;
                        HideBountyCounter();
                    }
                    else
                    {
                        // Clearing the stored text means a restart also discards the message.
                        // Later calls keep the banner hidden until a new message is set.
                        CurrentViewModel.handForHandMessage = string.Empty;
                        txtFinalAddOnRunningOnAnotherTableMsg.Visibility = ViewStates.Gone;
                        OnBountyUpdate();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "ShowFinalAddonRunningOnAnotherTableMsg");
                }
            }));
        }

        /// <summary>
        /// Shows a fixed notice that the add-on period waits for hands on all tables, then polls
        /// once a second. It touches views directly, so it must be called on the UI thread, as both
        /// popup button handlers do. Once MttRebuyTimer exists with IsAddOn set, the poll hides the
        /// banner, restores the bounty counter, stops itself and, unless isFromGameState is true,
        /// calls OnRebuyTimer.
        /// </summary>
        public void ShowFinalAddonRunningOnAnotherTableMsg(bool isFromGameState = false)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Show final addon running on another table msg as addon timer is not declare yet", CurrentViewModel.RoomName);
                // An earlier poll is disposed so that only the newest call's poll can act on the
                // banner.
                if (CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stop older final addon running on another table msg as addon timer", CurrentViewModel.RoomName);
                    CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer.Dispose();
                    CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer = null;
                }

                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Repositioing FinalAddonRunningOnAnotherTableMsg", CurrentViewModel.RoomName);
                txtFinalAddOnRunningOnAnotherTableMsg.Selected = true;
                txtFinalAddOnRunningOnAnotherTableMsg.Text = "Add-On Period will start once hand finishes on all tables";
                txtFinalAddOnRunningOnAnotherTableMsg.Visibility = ViewStates.Visible;

                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Starting new FinalAddonRunningOnAnotherTableMsg timer", CurrentViewModel.RoomName);
                CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer = new System.Timers.Timer(1000);
                // The banner is set Visible before this call, so HideBountyCounter counts it among
                // the visible messages.
                HideBountyCounter();
                CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer.Enabled = true;
                CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer.Elapsed += delegate
                {
                    mActivity.RunOnUiThread((Action)(() =>
                    {
                        try
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "FinalAddonRunningOnAnotherTableMsg timer elapsed", CurrentViewModel.RoomName);
                            // Until this condition holds, each tick only logs. The timer keeps
                            // firing until the condition is met or a later call replaces it.
                            if (CurrentViewModel.MttRebuyTimer != null && CurrentViewModel.MttRebuyTimer.IsAddOn)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "MttRebuyTimer declared.", CurrentViewModel.RoomName);
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Hide finalAddonRunningOnAnotherTableMsg", CurrentViewModel.RoomName);
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Repostioning txtFinalAddOnRunningOnAnotherTableMsg", CurrentViewModel.RoomName);
                                txtFinalAddOnRunningOnAnotherTableMsg.Selected = false;
                                txtFinalAddOnRunningOnAnotherTableMsg.Visibility = ViewStates.Gone;
                                OnBountyUpdate();
                                if (CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer != null)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "Stoping finalAddonRunningOnAnotherTableMsg timer", CurrentViewModel.RoomName);
                                    CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer.Dispose();
                                    CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer = null;
                                }
                                // isFromGameState is captured by the closure, so this uses the
                                // value passed when this poll was started.
                                if (!isFromGameState)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, "OnRebuyChipInfo", "OnRebuyTimer() called.", CurrentViewModel.RoomName);
                                    OnRebuyTimer();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "FinalAddOnRunningOnAnotherTableTimer_Tick");
                        }
                    }));
                };
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_CHIP_INFO, ex, "ShowFinalAddonRunningOnAnotherTableMsg");
            }
        }

        /// <summary>
        /// Counts how many of txtRebuyTimerLeft, txtFinalAddOnRunningOnAnotherTableMsg and
        /// txtAdminMsg are visible. With two or more, the whole bounty counter becomes Gone, which
        /// frees its space. With exactly one, only the amount becomes Invisible, which keeps its
        /// space, and with none both are left as they are. In every case the bounty counter's click
        /// overlay is hidden. Example: rebuy timer and admin text both visible gives a count of 2,
        /// so layoutBountyCounter is hidden.
        /// </summary>
        public void HideBountyCounter()
        {
            mActivity.RunOnUiThread((Action)(() =>
            {
                //Checking if any visible message is there to show o UI
                int countVisibleMsgs = 0;
                if (txtRebuyTimerLeft.Visibility == ViewStates.Visible)
                    countVisibleMsgs++;
                if (txtFinalAddOnRunningOnAnotherTableMsg.Visibility == ViewStates.Visible)
                    countVisibleMsgs++;
                if (txtAdminMsg.Visibility == ViewStates.Visible)
                    countVisibleMsgs++;


                if (countVisibleMsgs > 1)
                {
                    layoutBountyCounter.Visibility = ViewStates.Gone;
                }
                else if (countVisibleMsgs == 1)
                {
                    layoutBountyAmount.Visibility = ViewStates.Invisible;
                }

                BountCounterVirtualClickListner.Visibility = ViewStates.Gone;
            }));
        }

        /// <summary>
        /// Replaces any running admin message. The old timer is disposed first because
        /// DisposeAdminMsgTimer clears AdminMsg, act_nam and act_val. Storing the new values before
        /// that call would wipe them.
        /// </summary>
        public void UserAdminMessage(string msg, string ctaName, string ctaValue)
        {
            mActivity.RunOnUiThread((Action)(() =>
            {
                try
                {
                    DisposeAdminMsgTimer();
                    CurrentViewModel.AdminMsg = msg;
                    CurrentViewModel.act_nam = ctaName;
                    CurrentViewModel.act_val = ctaValue;
                    // This call already runs on the UI thread, so the popup's own RunOnUiThread
                    // post runs at once.
                    UserAdminMessagePopup(msg);
                    // BBJ is hidden while the admin popup is up. CloseUserAdminMessagePopup shows
                    // it again.
                    if (BBJ != null)
                        BBJ.Visibility = ViewStates.Gone;

                    // The one-second ticks are counted by AdminMsgTimer_Elapsed, which closes the
                    // popup after 20 of them, matching the 20-second fade animation.
                    CurrentViewModel.AdminMsgTimer = new System.Timers.Timer(1000);
                    HideBountyCounter();
                    CurrentViewModel.AdminMsgTimer.Enabled = true;
                    CurrentViewModel.AdminMsgTimer.Elapsed += AdminMsgTimer_Elapsed;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, ex, "UserAdminMessage");
                }
            }));
        }

        /// <summary>
        /// Does nothing when no admin timer exists. Otherwise it stops and releases the timer and
        /// clears the stored message and call-to-action. The tick counter is reset separately, in
        /// CloseUserAdminMessagePopup.
        /// </summary>
        private void DisposeAdminMsgTimer()
        {
            try
            {
                if (CurrentViewModel.AdminMsgTimer != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, "OnAdminMessage", "Stoping currently running admin msg", CurrentViewModel.RoomName);

                    CurrentViewModel.AdminMsgTimer.Enabled = false;

                    // Detaching the handler means later Elapsed events from this instance no
                    // longer reach AdminMsgTimer_Elapsed.
                    CurrentViewModel.AdminMsgTimer.Elapsed -= AdminMsgTimer_Elapsed;
                    CurrentViewModel.AdminMsgTimer.Stop();
                    CurrentViewModel.AdminMsgTimer.Dispose();
                    CurrentViewModel.AdminMsgTimer = null;
                    CurrentViewModel.AdminMsg = string.Empty;
                    CurrentViewModel.act_nam = string.Empty;
                    CurrentViewModel.act_val = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, ex, "DisposeAdminMsgTimer");
            }
        }
        /// <summary>
        /// Each tick adds one to GameAreaUserAdminTimerCounter and closes the popup when the
        /// counter reaches exactly 20. Starting from 0, the 20th tick closes it, about 20 seconds
        /// after it was shown.
        /// </summary>
        private void AdminMsgTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            mActivity.RunOnUiThread((Action)(() =>
            {
                try
                {
                    CurrentViewModel.GameAreaUserAdminTimerCounter++;
                    if ((20 - CurrentViewModel.GameAreaUserAdminTimerCounter) == 0)
                    {
                        DisposeAdminMsgTimer();
                        CloseUserAdminMessagePopup();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, ex, "AdminMsgTimer_Elapsed");
                }
            }));

        }
        /// <summary>
        /// If the popup is already visible, only its text is replaced, with no new layout or
        /// animation. Otherwise it inflates the popup, renders msg as HTML, wires the text and
        /// close taps, and plays a fade-in then fade-out.
        /// </summary>
        public void UserAdminMessagePopup(string msg)
        {

            mActivity.RunOnUiThread((Action)(() =>
            {
                try
                {
                    if ((textAdminMessage != null) && (UserAdminmsgPopUpHolder.Visibility == ViewStates.Visible))
                    {
                        AddTextAdminMsg(msg);
                    }
                    else
                    {
                        View layoutAdminmessage = mActivity.LayoutInflater.Inflate(Resource.Layout.layout_admin_message_popup, null);
                        textAdminMessage = layoutAdminmessage.FindViewById<TextView>(Resource.Id.lblAdminMsg);
                        ImageView imgClose = layoutAdminmessage.FindViewById<ImageView>(Resource.Id.imgClose);
                        textAdminMessage.Text = string.Empty;
                        // The Html.FromHtml overload that takes flags exists from API 24, so older
                        // devices use the single-argument form. ModeCompact separates block
                        // elements with single line breaks.
                        if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                        {
                            textAdminMessage.SetText(Html.FromHtml(msg, FromHtmlOptions.ModeCompact), TextView.BufferType.Normal);
                        }
                        else
                        {
                            textAdminMessage.SetText(Html.FromHtml(msg), TextView.BufferType.Normal);
                        }
                        // Removing each handler before adding it keeps one subscription per
                        // handler on these views.
                        textAdminMessage.Click -= TxtAdminMsg_Click;
                        textAdminMessage.Click += TxtAdminMsg_Click;
                        imgClose.Click -= ImgUserAdminClose_Click;
                        imgClose.Click += ImgUserAdminClose_Click;
                        // Emptying the holder leaves the new popup layout as its only child.
                        if (UserAdminmsgPopUpHolder.ChildCount > 0)
                        {
                            UserAdminmsgPopUpHolder.RemoveAllViews();
                        }

                        UserAdminmsgPopUpHolder.AddView(layoutAdminmessage);

                        // fade-in animation
                        Android.Views.Animations.Animation fadeIn = new Android.Views.Animations.AlphaAnimation(0, 1);
                        fadeIn.Interpolator = new Android.Views.Animations.DecelerateInterpolator();
                        fadeIn.Duration = 1000;

                        // fade-out animation
                        Android.Views.Animations.Animation fadeOut = new Android.Views.Animations.AlphaAnimation(1, 0);
                        fadeOut.Interpolator = new Android.Views.Animations.AccelerateInterpolator();
                        // With the fade-out offset by 19000 ms and lasting 1000 ms, the set fades
                        // in over the first second and fades out over the twentieth.
                        fadeOut.StartOffset = 19000;
                        fadeOut.Duration = 1000;

                        // Passing false lets each child animation keep its own interpolator
                        // instead of sharing one.
                        Android.Views.Animations.AnimationSet animation = new Android.Views.Animations.AnimationSet(false);
                        animation.AddAnimation(fadeIn);
                        animation.AddAnimation(fadeOut);
                        // The animation only changes how the holder is drawn. Its Visibility is
                        // changed by CloseUserAdminMessagePopup, which the 20-tick timer calls.
                        UserAdminmsgPopUpHolder.StartAnimation(animation);
                        UserAdminmsgPopUpHolder.Visibility = ViewStates.Visible;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "UserAdminMessagePopup");
                }
            }));

        }

        /// <summary>
        /// Updates the text of the popup already on screen, using the same API 24 split as when the
        /// popup is built. It assumes textAdminMessage is set, which its caller checks.
        /// </summary>
        private void AddTextAdminMsg(string msg)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
            {
                textAdminMessage.SetText(Html.FromHtml(msg, FromHtmlOptions.ModeCompact), TextView.BufferType.Normal);
            }
            else
            {
                textAdminMessage.SetText(Html.FromHtml(msg), TextView.BufferType.Normal);
            }
        }
        private void ImgUserAdminClose_Click(object sender, EventArgs e)
        {
            // Closing from the X stops the timer and restores the bounty counter and BBJ like any
            // other close.
            CloseUserAdminMessagePopup();
        }

        /// <summary>
        /// Runs the deep link with the stored call-to-action, then closes the popup. The order
        /// matters, because closing disposes the timer and clears act_nam and act_val.
        /// </summary>
        private void TxtAdminMsg_Click(object sender, EventArgs e)
        {
            ClsCallToAction.PerformAdminMsgDeeplinking(mActivity, CurrentViewModel.act_nam, CurrentViewModel.act_val, CurrentViewModel.RoomName);
            CloseUserAdminMessagePopup();
        }

        /// <summary>
        /// Ends the admin message by stopping the timer and resetting the tick counter to 0. It
        /// then removes the popup, restores the bounty counter and shows BBJ again. Timer expiry,
        /// the close icon and a tap on the text all end here.
        /// </summary>
        public void CloseUserAdminMessagePopup()
        {
            mActivity.RunOnUiThread((Action)(() =>
            {
                try
                {
                    DisposeAdminMsgTimer();
                    CurrentViewModel.GameAreaUserAdminTimerCounter = 0;
                    if (UserAdminmsgPopUpHolder != null)
                    {
                        UserAdminmsgPopUpHolder.RemoveAllViews();
                        UserAdminmsgPopUpHolder.Visibility = ViewStates.Gone;
                    }

                    OnBountyUpdate();

                    if (this.BBJ != null)
                        this.BBJ.Visibility = ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "CloseUserAdminMessagePopup");

                }
            }));
        }

    }
}
