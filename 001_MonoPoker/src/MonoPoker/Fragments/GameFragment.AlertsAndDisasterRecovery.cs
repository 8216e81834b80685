/*
 * Shows and dismisses the table's alert overlays and clears the hand-card and turn-timer views of
 * seats in the game fragment. Each alert is inflated into one of three containers
 * (PopUpContentHolder, FullPopUpContentHolder or ReconnectionHolderTop), replacing what that
 * container held, and the click handlers here close those containers and, for some, send a
 * room-exit or leave-seat request. A disaster-recovery alert starts a one-second
 * System.Timers.Timer kept on CurrentViewModel; it counts down roomInfo.rTime and writes digits
 * into TextView fields that FindDisasterControlsAndInitiateTimer binds. Most entry points post
 * their work through mActivity.RunOnUiThread, so callers need not be on the UI thread. Seat views
 * are found by building names such as "RLSeatHolder3" and resolving them with GetIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using poker;
using Android.Graphics;
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using System.Threading;
using Android.Support.V4.View;
using Android.Views.Animations;
using Android.Media;
using Android.Text;
using Android.Support.V4.OS;
using Newtonsoft.Json;
using Android.Annotation;
using Android.Runtime;
using CounterTextView;
using System.Timers;
using Java.Util.Zip;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Splits entry chips by whether GetSTTEntryChipValidation returns text for their chipType.
        /// If any chip gets null or empty text, flag is true and only those chips are returned.
        /// Otherwise flag stays false and a one-item list holding the first chip is returned. An
        /// empty input list gives an empty list. On an exception, for example a null list, the
        /// error is logged and the chips gathered so far are returned with flag false.
        /// </summary>
        private List<GameEntryChipStatus> ListSTTEntrySortingDisableItem(List<GameEntryChipStatus> entryChipslist, out bool flag)
        {
            var availableEntryList = new List<GameEntryChipStatus>();
            var notAvailableEntryList = new List<GameEntryChipStatus>();
            // The out parameter must be set before the try block, so that the catch path also
            // returns with a defined value.
            flag = false;
            try
            {
                foreach (var item in entryChipslist)
                {
                    if (string.IsNullOrEmpty(GetSTTEntryChipValidation(item.chipType)))
                    {
                        notAvailableEntryList.Add(item);
                    }
                    else
                    {
                        availableEntryList.Add(item);
                    }
                }

                // Not-available chips take priority. Any single one of them makes the method
                // ignore the available chips entirely.
                if (notAvailableEntryList.Count > 0)
                {
                    flag = true;
                    return notAvailableEntryList;
                }
                else
                {
                    // With no unavailable chips, only the first available chip is put into the
                    // returned list. The name notAvailableEntryList is reused here even though
                    // that chip passed validation.
                    if (availableEntryList.Count > 0)
                    {
                        var x = availableEntryList[0];
                        notAvailableEntryList.Add(x);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "ListSTTEntrySortingDisableItem");
            }
            return notAvailableEntryList;
        }

        /// <summary>
        /// Every box in chkEntryChipCheckBoxes is unchecked first. The sender is then checked again
        /// only if the event reports it as checked and it belongs to that list, so the boxes act as
        /// a single-choice group.
        /// </summary>
        private void chkEntryChip_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            var chk = (CheckBox)sender;
            for (int i = 0; i < chkEntryChipCheckBoxes.Count; i++)
            {
                chkEntryChipCheckBoxes[i].Checked = false;
            }

            // IndexOf returns -1 for a sender outside the list, so such a box stays unchecked
            // after the loop has cleared it.
            if (e.IsChecked == true && chkEntryChipCheckBoxes.IndexOf(chk) > -1)
            {
                chkEntryChipCheckBoxes.ElementAt(chkEntryChipCheckBoxes.IndexOf(chk)).Checked = true;
            }
        }

        /// <summary>
        /// The tag on the tapped TextView decides the action. The value 100 toggles
        /// leave-seat-next-hand by sending the negation of lsnh. Any other tag, including a missing
        /// or non-numeric one, which TryParse turns into 0, sends a room exit request with false.
        /// </summary>
        private void ImgAlertHandChallengeYes_Click(object sender, EventArgs e)
        {
            SetPopUpContentHolder();
            short timerId;
            short.TryParse((sender as TextView).Tag?.ToString(), out timerId);
            if (timerId == 100)
            {
                // An earlier toast is hidden before the leave-seat request goes out, so that a
                // stale message does not stay on screen.
                HidePreviousToastMsg();
                GameController.Current.SendLeaveSeatNextHand(!CurrentViewModel.lsnh, CurrentViewModel.RoomName);
            }
            else
            {
                SendRoomExitRequest(false);
            }
            // The top-up dialog flag is cleared on both paths, since either choice closes the
            // popup that set it.
            CurrentViewModel.IsTopUpDialog = false;
            SetFullPopUpContentHolder();

            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Builds a full-screen SNG alert on the UI thread after closing menus, callouts, seat
        /// options, the game loader and any pending seat reservation. The view is inflated only
        /// when alertType is "ok". Its single button reads "CANCEL", and its handler depends on the
        /// title and on whether an add-on popup request is pending.
        /// </summary>
        public void ShowAlertBoxSNG(string title, string message, string alertType)
        {
            mActivity.RunOnUiThread(() =>
            {
                RemoveSeatOptionsPopup();
                RemoveElrorioRecognitionPopup();

                if (GameApplication.Current.GameActivity != null)
                    GameApplication.Current.GameActivity.HideGameLoader();

                CloseMainMenu();
                CloseBountyAmountCallOut();
                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                View PopUpAlertView = null;
                RemoveReservSeatRequest();

                if (alertType == "ok")
                {
                    PopUpAlertView = mActivity.LayoutInflater.Inflate(Resource.Layout.popup_message_alert, null);
                    View vwDiscExitGreen = PopUpAlertView.FindViewById<LinearLayout>(Resource.Id.llAlertButton);
                    vwDiscExitGreen.Visibility = ViewStates.Gone;
                    TextView imgAlertButtonCancel = PopUpAlertView.FindViewById<TextView>(Resource.Id.TextCancelAlert);
                    TextView alertTitle = PopUpAlertView.FindViewById<TextView>(Resource.Id.tvAlertHead);
                    imgAlertButtonCancel.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                    imgAlertButtonCancel.Text = "CANCEL";
                    // The title "AUTOEXIT" routes the button to a handler that closes the MTT,
                    // full and regular popup holders without sending an exit request.
                    if (title == "AUTOEXIT")
                    {
                        // Each call inflates a new view, so the handlers added with += here are
                        // attached to a fresh button and do not pile up across alerts.
                        imgAlertButtonCancel.Click += ImgAlertButtonOKAutoExit_Click;
                    }
                    else
                    {
                        if (CurrentViewModel.isAddOnPopupRequest)
                        {
                            imgAlertButtonCancel.Click += ImgAddOnAlertButtonOK_Click;
                        }
                        else
                        {
                            imgAlertButtonCancel.Click += ImgAlertButtonOK_Click;
                        }
                    }
                }

                PopUpAlertView.LayoutParameters = layoutParams;

                txtAlertMessage = PopUpAlertView.FindViewById<TextView>(Resource.Id.tvAlertMsg);
                // A literal backslash-n sequence in the server text becomes an HTML line break
                // before Html.FromHtml renders it. For example, "Seat lost\nRejoin" shows as two
                // lines.
                message = message.Replace("\\n", "<br>");
                txtAlertMessage.SetText(Html.FromHtml(message), TextView.BufferType.Normal);
                txtAlertMessage.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                // Whatever alert the full-screen holder showed before is dropped, so at most one
                // alert is visible there at a time.
                FullPopUpContentHolder.RemoveAllViews();
                FullPopUpContentHolder.AddView(PopUpAlertView);
                FullPopUpContentHolder.Visibility = ViewStates.Visible;

                // Seat options and the buy-in form are closed again, and the smaller popup holder
                // is cleared, after the alert is added. This leaves the full-screen alert as the
                // only popup.
                RemoveSeatOptionsPopup();
                CloseBuyInFormView();
                SetPopUpContentHolder();
            });
        }

        /// <summary>
        /// Closes the full-screen alert and then asks to leave the room with false.
        /// </summary>
        private void ImgAlertOk_Click(object sender, EventArgs e)
        {
            SetFullPopUpContentHolder();
            SendRoomExitRequest(false);
        }

        /// <summary>
        /// Dismisses the table-destroyed alert. The exit request with true is sent only when no
        /// countdown is still running. The countdown is checked before SetFullPopUpContentHolder
        /// runs, because that call disposes countDownTV and sets it to null.
        /// </summary>
        private void TableDestroyAlert_Click(object sender, EventArgs e)
        {
            CurrentViewModel.RoomDestroyMessage = string.Empty;
            if (countDownTV != null && countDownTV.Start > 0)
            {
                SetFullPopUpContentHolder();
            }
            else
            {
                SetFullPopUpContentHolder();
                SendRoomExitRequest(true);
            }
        }

        /// <summary>
        /// Clears and hides the regular popup container. It returns without doing anything if the
        /// container has not been created.
        /// </summary>
        private void SetPopUpContentHolder()
        {
            if (PopUpContentHolder != null)
            {
                PopUpContentHolder.RemoveAllViews();
                PopUpContentHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Disposes the countdown view and clears the view model's reference to it before the
        /// full-screen holder is emptied. This way nothing keeps pointing at a disposed counter
        /// once its alert is gone.
        /// </summary>
        private void SetFullPopUpContentHolder()
        {
            if (countDownTV != null)
            {
                countDownTV.Dispose();
                countDownTV = null;
                CurrentViewModel.counterTextViewModel = null;
            }
            if (FullPopUpContentHolder != null)
            {
                FullPopUpContentHolder.RemoveAllViews();
                FullPopUpContentHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Closes every popup layer the auto-exit alert may sit on and sends no room request. The
        /// room-exit decision is left to code outside this handler.
        /// </summary>
        private void ImgAlertButtonOKAutoExit_Click(object sender, EventArgs e)
        {
            if (MttPopUpHolder != null)
            {
                MttPopUpHolder.RemoveAllViews();
                MttPopUpHolder.Visibility = ViewStates.Gone;
            }
            SetFullPopUpContentHolder();
            SetPopUpContentHolder();
        }

        /// <summary>
        /// Shows a connection-related alert in ReconnectionHolderTop on the UI thread, replacing
        /// its previous content. "ok" adds a dismiss button, "msg" shows only text, and
        /// "disaster_recovery" shows the countdown popup. Any other alertType leaves the view null,
        /// and the exception that follows is caught and logged, so nothing is shown.
        /// </summary>
        public void ShowNetworkAlertBox(string title, string message, string alertType)
        {
            mActivity.RunOnUiThread(() => {
                try
                {
                    CloseMainMenu();
                    CloseBountyAmountCallOut();
                    RemoveElrorioRecognitionPopup();
                    RemoveNotesPopup();
                    
                    LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    View PopUpAlertView = null;
                    switch (alertType)
                    {
                        case "ok":
                            PopUpAlertView = mActivity.LayoutInflater.Inflate(Resource.Layout.popup_message_alert, null);
                            TextView imgAlertButtonCancel = PopUpAlertView.FindViewById<TextView>(Resource.Id.TextCancelAlert);
                            imgAlertButtonCancel.Click += imgNetworkAlertButtonOK_Click;
                            imgAlertButtonCancel.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            break;
                        case "msg":
                            PopUpAlertView = mActivity.LayoutInflater.Inflate(Resource.Layout.popup_alert_with_text, null);
                            break;
                        case "disaster_recovery":
                            PopUpAlertView = mActivity.LayoutInflater.Inflate(Resource.Layout.popup_disaster_notification, null);
                            // The countdown popup has no tvAlertMessage text. Its digit views are
                            // bound, and the shared timer is started if it is not already running.
                            FindDisasterControlsAndInitiateTimer(PopUpAlertView);
                            break;
                    }

                    PopUpAlertView.LayoutParameters = layoutParams;
                    // The message is skipped for disaster recovery, because that layout shows the
                    // countdown in place of text.
                    if (alertType != "disaster_recovery")
                    {
                        TextView txtNetworkAlertMessage = PopUpAlertView.FindViewById<TextView>(Resource.Id.tvAlertMsg);
                        txtNetworkAlertMessage.Text = message;

                        txtNetworkAlertMessage.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    }

                    ReconnectionHolderTop.RemoveAllViews();
                    ReconnectionHolderTop.AddView(PopUpAlertView);
                    ReconnectionHolderTop.Visibility = ViewStates.Visible;
                }
                catch (System.Exception ex)
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.GAMEAREA, ex, "ShowNetworkAlertBox in GameFragment");
                }
            });
        }

        /// <summary>
        /// Replaces any existing disaster timer with a new one-second System.Timers.Timer that
        /// counts down from roomInfo.rTime. The Elapsed event fires on a pool thread, so each tick
        /// marshals its work to the UI thread. Each tick decrements both the captured seconds_left
        /// and the shared roomInfo.rTime, so a later restart resumes from the remaining time.
        /// </summary>
        private void InitiateDisasterRecoveryTimer()
        {
            // Disposing the old timer first prevents two timers from decrementing rTime twice per
            // second.
            if (CurrentViewModel.DisasterRecoveryTimer != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.DISASTER_RECOVERY, "FindDisasterControlsAndInitiateTimer", "Stopping older DisasterRecoveryTimer timer", CurrentViewModel.RoomName);
                CurrentViewModel.DisasterRecoveryTimer.Dispose();
                CurrentViewModel.DisasterRecoveryTimer = null;
            }

            // The starting value is copied once. After that, seconds_left and rTime are
            // decremented side by side by each tick.
            var seconds_left = CurrentViewModel.roomInfo.rTime;
            int day_1 = 0;
            int day_2 = 0;
            int hours_1 = 0;
            int hours_2 = 0;
            int minutes_1 = 0;
            int minutes_2 = 0;
            int seconds_1 = 0;
            int seconds_2 = 0;

            // Setting Enabled starts the timer. The first Elapsed event arrives about one second
            // later, so the digits keep their layout defaults until then.
            CurrentViewModel.DisasterRecoveryTimer = new System.Timers.Timer(1000);
            CurrentViewModel.DisasterRecoveryTimer.Enabled = true;

            CurrentViewModel.DisasterRecoveryTimer.Elapsed += delegate (object send, ElapsedEventArgs eE)
            {
                // IsDisasterTimerRunning becomes true only when the first tick fires. Before that,
                // FindDisasterControlsAndInitiateTimer still sees false.
                CurrentViewModel.IsDisasterTimerRunning = true;
                mActivity.RunOnUiThread(() =>
                {
                    // Splits the remaining seconds into two-digit groups. For example, 3725
                    // seconds gives days 00, hours 01 (3725 / 3600), minutes 02 (125 / 60) and
                    // seconds 05 (3725 % 60). When seconds_left is 0, the digits keep their values
                    // from the previous tick.
                    if (seconds_left != 0)
                    {
                        // Day and hour digits are computed only for the end check below. Only the
                        // minute and second digits are written to the popup.
                        var days = seconds_left / 86400;
                        day_1 = days / 10;
                        day_2 = days % 10;
                    }
                    if (seconds_left != 0)
                    {
                        var hrs = seconds_left % 86400 / 3600;
                        hours_1 = hrs / 10;
                        hours_2 = hrs % 10;
                    }
                    if (seconds_left != 0)
                    {
                        var mins = (seconds_left % 3600 / 60);
                        minutes_1 = mins / 10;
                        minutes_2 = mins % 10;
                    }

                    if (seconds_left != 0)
                    {
                        var rem_secs = seconds_left % 60;
                        seconds_1 = rem_secs / 10;
                        seconds_2 = rem_secs % 10;
                    }

                    // The countdown ends when all digits, days and hours too, are zero or below.
                    if (day_1 <= 0 && day_2 <= 0 && hours_1 <= 0 && hours_2 <= 0 && minutes_1 <= 0 && minutes_2 <= 0 && seconds_1 <= 0 && seconds_2 <= 0)
                    {
                        // The timer is stopped once no time is left.
                        if (CurrentViewModel.roomInfo.rTime <= 0)
                        {
                            // Clearing the running flag together with disposing the timer lets the
                            // next disaster alert start a new countdown.
                            if (CurrentViewModel.DisasterRecoveryTimer != null)
                            {
                                CurrentViewModel.DisasterRecoveryTimer.Dispose();
                                CurrentViewModel.DisasterRecoveryTimer = null;
                                CurrentViewModel.IsDisasterTimerRunning = false;
                            }
                        }
                        seconds_1 = seconds_2 = minutes_1 = minutes_2 = hours_1 = hours_2 = day_1 = day_2 = 0;
                        // Once the countdown ends, the disaster popup is removed from the
                        // reconnection container, even when the timer itself is left running
                        // because rTime is still positive.
                        if (ReconnectionHolderTop != null)
                        {
                            ReconnectionHolderTop.RemoveAllViews();
                            ReconnectionHolderTop.Visibility = ViewStates.Gone;
                        }
                    }
                    else
                    {
                        // These TextView fields are read on every tick. If the popup is inflated
                        // again and its controls are rebound, the running timer writes into the
                        // new views.
                        txtDisasterMin1.Text = minutes_1.ToString();
                        txtDisasterMin2.Text = minutes_2.ToString();
                        txtDisasterSec1.Text = seconds_1.ToString();
                        txtDisasterSec2.Text = seconds_2.ToString();
                        seconds_left--;
                        CurrentViewModel.roomInfo.rTime--;
                    }
                });
            };

        }


        /// <summary>
        /// Binds the countdown TextViews of a newly inflated disaster popup to fragment fields and
        /// applies the Calibri typeface. The timer is started only if the view model says none is
        /// running. The caller is already on the UI thread, where RunOnUiThread runs the action at
        /// once.
        /// </summary>
        private void FindDisasterControlsAndInitiateTimer(View vwPopUp)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    txtHeaderDisasterTimer = vwPopUp.FindViewById<TextView>(Resource.Id.txtTitleDisaster);
                    txtDisasterMin1 = vwPopUp.FindViewById<TextView>(Resource.Id.txtDisasterMin1);
                    txtDisasterMin2 = vwPopUp.FindViewById<TextView>(Resource.Id.txtDisasterMin2);
                    txtDisasterSec1 = vwPopUp.FindViewById<TextView>(Resource.Id.txtDisasterSec1);
                    txtDisasterSec2 = vwPopUp.FindViewById<TextView>(Resource.Id.txtDisasterSec2);
                    txtDisasterMinHeading = vwPopUp.FindViewById<TextView>(Resource.Id.txtDisasterMinHeading);
                    txtDisasterSecHeading = vwPopUp.FindViewById<TextView>(Resource.Id.txtDisasterSecHeading);

                    txtHeaderDisasterTimer.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    txtDisasterMin1.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    txtDisasterMin2.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    txtDisasterSec1.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    txtDisasterSec2.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    txtDisasterMinHeading.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    txtDisasterSecHeading.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                    // Skipping the restart keeps an active countdown going. Only its target views
                    // change through the field assignments above.
                    if (!CurrentViewModel.IsDisasterTimerRunning)
                    {
                        InitiateDisasterRecoveryTimer();
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.DISASTER_RECOVERY, ex, "FindDisasterControlsAndInitiateTimer");
                }
            });
        }
        /// <summary>
        /// Dismisses any alert shown in the reconnection container.
        /// </summary>
        private void imgNetworkAlertButtonOK_Click(object sender, EventArgs e)
        {
            if (ReconnectionHolderTop != null)
            {
                ReconnectionHolderTop.RemoveAllViews();
                ReconnectionHolderTop.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// Clears the local player's hole cards and hand-strength label on the UI thread. It does
        /// this only when the player holds a seat whose id resolves above 0. Seat 3, for example,
        /// is found through the resource name "RLSeatHolder3" in the root view v.
        /// </summary>
        private void RemoveMyHoleCards(bool isFromWinner = false, int muckTeaseAction = -1)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    int MyId = GlobalApp.Current.GetMyPlayerId;

                    if (CurrentViewModel.Seats.Any(a => a.playerId == MyId))
                    {
                        int serverSeatId = GetSeatId(MyId);
                        if (serverSeatId > 0)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "RemoveMyHoleCards", "Removing my hole cards", CurrentViewModel.RoomName);

                            RelativeLayout rlHolder;

                            string Seat = "RLSeatHolder" + serverSeatId.ToString();
                            int resIdSeat = mActivity.Resources.GetIdentifier(Seat, "id", mActivity.PackageName);
                            rlHolder = v.FindViewById<RelativeLayout>(resIdSeat);

                            ResetHoleCard(rlHolder);


                            // The chip label is found inside the seat's holder layout, so the
                            // shared SeatChips id name resolves to that seat's own label.
                            string seatChipsId = SeatChips;
                            int resIdUser = mActivity.Resources.GetIdentifier(seatChipsId, "id", mActivity.PackageName);
                            txtUserChips = rlHolder.FindViewById<TextView>(resIdUser);

                            // A chip label that still has text stays visible. An empty one is
                            // cleared and made Invisible, so it keeps its layout space.
                            if (!string.IsNullOrEmpty(txtUserChips.Text))
                            {
                                txtUserChips.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                txtUserChips.Text = string.Empty;
                                txtUserChips.Visibility = ViewStates.Invisible;
                            }

                            // The hand-strength text is cleared in both the view and the view
                            // model, so a redraw from the model does not bring back the old value.
                            txtHandStrength.Visibility = ViewStates.Invisible;
                            CurrentViewModel.handStrength = string.Empty;
                            txtHandStrength.Text = string.Empty;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, "RemoveMyHoleCards");
                }
            });
        }
        /// <summary>
        /// Hides the time-bank label of the given player's seat. If the player is the local one, it
        /// also clears the self time bank and its sound. A player with no seat id above 0 is only
        /// logged.
        /// </summary>
        public void RemoveTimeBank(int PlayerId)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "RemoveTimeBank", "Remove time timer playerID:" + PlayerId.ToString(), CurrentViewModel.RoomName);
                    int serverSeatId = GetSeatId(PlayerId);

                    if (serverSeatId > 0)
                    {
                        RelativeLayout rlHolder;

                        string Seat = "RLSeatHolder" + serverSeatId.ToString();
                        int resIdSeat = mActivity.Resources.GetIdentifier(Seat, "id", mActivity.PackageName);
                        rlHolder = v.FindViewById<RelativeLayout>(resIdSeat);

                        string seatTimerBankId = strTimerBank;
                        int resIdTimerBank = mActivity.Resources.GetIdentifier(seatTimerBankId, "id", mActivity.PackageName);
                        txtTimerBank = rlHolder.FindViewById<TextView>(resIdTimerBank);
                        if (txtTimerBank != null)
                        {
                            txtTimerBank.Visibility = ViewStates.Gone;
                        }

                        // The local player has a second, separate time-bank view outside the seat
                        // holder, which RemoveSelfTimeBank clears.
                        if (PlayerId == GlobalApp.Current.GetMyPlayerId)
                        {
                            RemoveSelfTimeBank();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex, "RemoveTimeBank");
                }
            });
        }

        /// <summary>
        /// Resets the shared media player, empties and hides the local time-bank view, and closes
        /// the popup that HideFoldAlert removes.
        /// </summary>
        public void RemoveSelfTimeBank()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, "RemoveTimeBank", "Remove my time bank timer ", CurrentViewModel.RoomName);

                    if (mediaPlayer != null)
                    {
                        mediaPlayer.Reset();
                    }

                    string seatTimerBankId = strSelfTimerBank;
                    int resIdTimerBank = mActivity.Resources.GetIdentifier(seatTimerBankId, "id", mActivity.PackageName);
                    TextView myTimeBank = v.FindViewById<TextView>(resIdTimerBank);

                    if (myTimeBank != null)
                    {
                        myTimeBank.Text = string.Empty;
                        myTimeBank.Visibility = ViewStates.Gone;
                    }

                    HideFoldAlert();
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex, "RemoveSelfTimeBank");
                }
            });
        }

        /// <summary>
        /// Delegates to RemoveBreakTimerPopup.
        /// </summary>
        private void HideFoldAlert()
        {
            RemoveBreakTimerPopup();
        }

        /// <summary>
        /// Resets the table for a new hand on the UI thread. It marks an STT as running the first
        /// time, clears the queued JSON array, resets per-hand flags and assets, cancels the
        /// pending token source and stops the add-on popup flow. For a final add-on, it also hides
        /// the add-on button and buy-in form.
        /// </summary>
        public void OnGameStartedExecute()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAME_START_TIMER, "OnGameStartedExecute", "New game starting...", CurrentViewModel.RoomName);
                    // IsSttRunning guards this branch, so the joined-user list is taken from the
                    // seats only at the first game of an STT.
                    if (CurrentViewModel.roomInfo.gameType.Trim() == "STT" && !CurrentViewModel.IsSttRunning)
                    {
                        CurrentViewModel.IsSttRunning = true;
                        CurrentViewModel.IsSttEnded = false;
                        CurrentViewModel.SttJoinedUsers = new BlockingCollection<Seat>();
                        CurrentViewModel.SttJoinedUsers = CurrentViewModel.Seats;
                    }
                    if (CurrentViewModel.JarrayList != null && CurrentViewModel.JarrayList.Count > 0)
                        CurrentViewModel.JarrayList.Clear();

                    dealerReadyToAssign = true;
                    rabbitModeOn = false;
                    CurrentViewModel.isInstantRebuyPending = false;
                    CurrentViewModel.myCurrentRoundPotAmount= 0;
                    SetActiveSeats();
                    ResetAllAssets(false);
                    ExtractFont();
                    CurrentViewModel.isFoldToBetChecked = false;
                    EnableAndDisableFoldToBet();
                    // The token source is cancelled and set to null only when it is not already
                    // cancelled. One that was already cancelled stays referenced.
                    if (tokenSource != null)
                    {
                        if (!tokenSource.IsCancellationRequested)
                        {
                            tokenSource.Cancel();
                            tokenSource = null;
                        }
                    }

                    if (CurrentViewModel != null)
                    {
                        RemoveBreakTimerPopup();

                        // A running add-on popup timer is switched off, and its popup is cleared,
                        // because the new hand ends the add-on window.
                        if (CurrentViewModel.IsAddOnPopTimerRunning)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.GAME_START_TIMER, "OnGameStartedExecute", "Stop AddOnPopTimerRunning and reset all things", CurrentViewModel.RoomName);
                            CurrentViewModel.IsAddOnPopTimerRunning = false;
                            CurrentViewModel.isAddOnPopupRequest = false;
                            SetPopUpContentHolder();

                            if (CurrentViewModel.GameRebuyChipsInfo != null && CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo != null &&
                                CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.isAddon && CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.isFinalAddon)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.GAME_START_TIMER, "OnGameStartedExecute", "Hide btnFinalAddOn", CurrentViewModel.RoomName);
                                btnFinalAddOn.Visibility = ViewStates.Gone;

                                // The post-BB option is hidden only when sit-out mode is not
                                // active, since sit-out may still need it.
                                if (!CurrentViewModel.IsSitOutModeActive)
                                {
                                    llPostBB.Visibility = ViewStates.Gone;
                                }

                                CloseBuyInFormView();
                            }
                        }

                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAME_START_TIMER, ex, "GetMyPlayerId");
                }
            });
        }

        /// <summary>
        /// Hides the hand-card view of every seat with an id above 0 and removes its background.
        /// With isFromWinner, it also resets the local turn timer and each seat's turn-timer views,
        /// countdown label and time bank. If the seat is the local player's, it also clears the
        /// self time bank.
        /// </summary>
        void RemoveHandCards(bool isFromWinner = false)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel.Seats != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "RemoveHandCards", "Remove all players hand cards and turn timer", CurrentViewModel.RoomName);

                        foreach (var seat in CurrentViewModel.Seats)
                        {
                            if (seat.seatId > 0)
                            {
                                RelativeLayout rlHolder;

                                string Seat = "RLSeatHolder" + seat.seatId.ToString();
                                int resIdSeat = mActivity.Resources.GetIdentifier(Seat, "id", mActivity.PackageName);
                                rlHolder = v.FindViewById<RelativeLayout>(resIdSeat);
                                // Seats whose holder layout cannot be resolved are skipped, so a
                                // missing seat view does not stop the loop.
                                if (rlHolder != null)
                                {
                                    string seatTimerCardId = seatHandCard;
                                    int resIdCardId = mActivity.Resources.GetIdentifier(seatTimerCardId, "id", mActivity.PackageName);
                                    TextView txtCard = rlHolder.FindViewById<TextView>(resIdCardId);

                                    if (txtCard != null)
                                    {
                                        txtCard.Visibility = ViewStates.Gone;
                                        txtCard.SetBackgroundResource(0);
                                    }

                                    // Turn timers are cleared only on the winner path. The
                                    // self-timer views are hidden on every iteration, which gives
                                    // the same result each time.
                                    if (isFromWinner)
                                    {
                                        rlSelfTimer.Visibility = ViewStates.Gone;
                                        myTurnTimeProgressGreen.Visibility = ViewStates.Invisible;
                                        myTurnTimeProgressRed.Visibility = ViewStates.Gone;
                                        textviewStatus.Visibility = ViewStates.Gone;

                                        string seatTimerId = seatTimer;
                                        int resIdTimerId = mActivity.Resources.GetIdentifier(seatTimerId, "id", mActivity.PackageName);
                                        View myTimer = rlHolder.FindViewById<RelativeLayout>(resIdTimerId);
                                        myTimer.Visibility = ViewStates.Invisible;

                                        string seatTimerCountId = txtPlayerTimerSeconds;
                                        int resIdTimerCountId = mActivity.Resources.GetIdentifier(seatTimerCountId, "id", mActivity.PackageName);
                                        TextView txtPlayerTimer = rlHolder.FindViewById<TextView>(resIdTimerCountId);

                                        string seatTimerProgressId = PlayerTimerCircleGreen;
                                        int resIdTimerProgressId = mActivity.Resources.GetIdentifier(seatTimerProgressId, "id", mActivity.PackageName);

                                        string seatTimerRedProgressId = PlayerTimerCircleRed;
                                        int resIdTimerRedProgressId = mActivity.Resources.GetIdentifier(seatTimerRedProgressId, "id", mActivity.PackageName);

                                        string seatTimerBankId = strTimerBank;
                                        int resIdTimerBank = mActivity.Resources.GetIdentifier(seatTimerBankId, "id", mActivity.PackageName);

                                        playerTurnTimerGreen = rlHolder.FindViewById<ProgressBar>(resIdTimerProgressId);
                                        playerTurnTimerRed = rlHolder.FindViewById<ProgressBar>(resIdTimerRedProgressId);

                                        playerTurnTimerRed.Visibility = ViewStates.Gone;
                                        playerTurnTimerGreen.Visibility = ViewStates.Invisible;
                                        myTimer.Visibility = ViewStates.Invisible;

                                        // Max and Progress are both set to 0, so a later turn
                                        // starts its progress bars from an empty state rather than
                                        // from a leftover value.
                                        playerTurnTimerGreen.Max = 0;
                                        playerTurnTimerGreen.Progress = 0;

                                        playerTurnTimerRed.Max = 0;
                                        playerTurnTimerRed.Progress = 0;

                                        txtPlayerTimer.Text = "0";
                                        txtPlayerTimer.Visibility = ViewStates.Invisible;

                                        txtTimerBank = rlHolder.FindViewById<TextView>(resIdTimerBank);
                                        txtTimerBank.Text = string.Empty;
                                        txtTimerBank.Visibility = ViewStates.Gone;
                                        // GetSeatId is evaluated per seat. The local time bank is
                                        // cleared only when this seat is the local player's.
                                        if (seat.seatId == GetSeatId(GlobalApp.Current.GetMyPlayerId))
                                        {
                                            RemoveSelfTimeBank();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, "RemoveHandCards");
                }
            });
        }
    }
}
