/*
 * Runs the tournament blind countdown, the short message banner and the final add-on controls on
 * the game screen. OnBlindInfo replaces any running one-second timer on the view model, shows the
 * remaining minutes and seconds, and decrements the shared counter each tick. When the counter
 * reaches zero it announces the next blind levels in txtNextBlind for three seconds. ShowToastMsg
 * uses the same txtNextBlind view for messages, and the countdown leaves the text alone while a
 * toast message is set. Timer callbacks run on a thread-pool thread, so view changes go through
 * mActivity.RunOnUiThread.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Appsflyer;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Helpers;
using MonoPoker.Models;
using MonoPoker.Priridor.models;
using Newtonsoft.Json;
using Square.Picasso;
using SupportFragment = Android.Support.V4.App.Fragment;
using Object = Java.Lang.Object;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : SupportFragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Polls every 300 ms to see whether the animation has reached its last frame; once it has,
        /// the animation is stopped and the image is removed from the layout.
        /// </summary>
        private void checkIfAnimationDone(AnimationDrawable anim, ImageView imgRebuy)
        {
            var animationDrawable = anim;
            var delayMillis = 300;

            // A Handler built with no arguments attaches to the calling thread's Looper, so this
            // method must be called from a thread that has one, usually the UI thread.
            var handler = new Android.OS.Handler();
            handler.PostDelayed(() =>
            {
                // Compares the current drawable with the final frame by reference; until they
                // match, the method schedules itself again instead of blocking.
                if (animationDrawable.Current != animationDrawable.GetFrame(animationDrawable.NumberOfFrames - 1))
                {
                    checkIfAnimationDone(anim, imgRebuy);
                }
                else
                {
                    anim.Stop();
                    imgRebuy.Visibility = ViewStates.Gone;
                    imgRebuy.ClearAnimation();
                }
            }, delayMillis);
        }

        /// <summary>
        /// Needs MttBlindInfo to be non-null; any exception, including a null one, is only logged.
        /// </summary>
        public void OnBlindInfo()
        {
            try
            {
                // The old timer is stopped and disposed first so that two timers never decrement
                // the same Counter at once.
                if (CurrentViewModel.BlindInfoTimer != null)
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "Stopping older blindinfotimer ", CurrentViewModel.RoomName);
                    CurrentViewModel.BlindInfoTimer.Stop();
                    CurrentViewModel.BlindInfoTimer.Dispose();
                    CurrentViewModel.BlindInfoTimer = null;
                }

                // For example, Counter 125 gives min 2 and sec 5, shown as "02" and "05"; a
                // Counter of zero or less shows 00:00 and starts no timer.
                var min = 0;
                var sec = 0;
                if (CurrentViewModel.MttBlindInfo.Counter > 0)
                {
                    min = CurrentViewModel.MttBlindInfo.Counter / 60;
                    sec = CurrentViewModel.MttBlindInfo.Counter % 60;
                }
                UpdateBBStack();

                // The lambda captures min and sec as variables, not values, so a queued update
                // shows whatever the tick handler last assigned to them.
                mActivity.RunOnUiThread(() =>
                {
                    if (txtBlindMinLeft != null && txtBlindSecLeft != null)
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "update time on UI", CurrentViewModel.RoomName);
                        txtBlindMinLeft.Text = string.Format("{0:00}", min);
                        txtBlindSecLeft.Text = string.Format("{0:00}", sec);
                    }
                });

                if (CurrentViewModel.MttBlindInfo.Counter > 0)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "Starting new BlindInfoTimer", CurrentViewModel.RoomName);
                    // AutoReset keeps its default of true, so Elapsed fires every second until the
                    // timer is disposed.
                    CurrentViewModel.BlindInfoTimer = new System.Timers.Timer(1000);
                    CurrentViewModel.BlindInfoTimer.Enabled = true;
                    CurrentViewModel.BlindInfoTimer.Elapsed += delegate
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "BlindInfoTimer elapsed", CurrentViewModel.RoomName);
                        // Counter is decremented in place on the view model, so it always holds
                        // the seconds left; from 61 it becomes 60, giving min 1 and sec 0.
                        CurrentViewModel.MttBlindInfo.Counter--;
                        min = CurrentViewModel.MttBlindInfo.Counter / 60;
                        sec = CurrentViewModel.MttBlindInfo.Counter % 60;
                        mActivity.RunOnUiThread(() =>
                                {
                                    if (txtBlindMinLeft != null && txtBlindSecLeft != null)
                                    {
                                        // Any next-blind text still showing is hidden on each
                                        // tick unless a toast is showing. This is why the
                                        // announcement below uses its own 3-second hide.
                                        if (CurrentViewModel.toastEntity == null || string.IsNullOrEmpty(CurrentViewModel.toastEntity.msg))
                                        {
                                            HideNextBlindMsg();
                                        }
                                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "update time on UI", CurrentViewModel.RoomName);
                                        txtBlindMinLeft.Text = string.Format("{0:00}", min);
                                        txtBlindSecLeft.Text = string.Format("{0:00}", sec);
                                    }
                                });

                        // The timer null check means only a timer that has not yet been cleared
                        // can run the announcement and disposal once.
                        if (CurrentViewModel.MttBlindInfo.Counter <= 0 && CurrentViewModel.BlindInfoTimer != null)
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                if (!string.IsNullOrEmpty(CurrentViewModel.MttBlindInfo.NextSmallBlind) && !string.IsNullOrEmpty(CurrentViewModel.MttBlindInfo.NextBigBlind))
                                {
                                    // An ante of "0" counts as no ante, so only the blinds appear;
                                    // small "50", big "100" and ante "0" give "Limits going up:
                                    // Blinds 50/100", with each amount passed through
                                    // ToIndianFormat.
                                    if (!string.IsNullOrEmpty(CurrentViewModel.MttBlindInfo.NextAnteBlind) && CurrentViewModel.MttBlindInfo.NextAnteBlind != "0")
                                    {
                                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "Blinds going up to " + CurrentViewModel.MttBlindInfo.NextSmallBlind + "/" + CurrentViewModel.MttBlindInfo.NextBigBlind + " Ante " + CurrentViewModel.MttBlindInfo.NextAnteBlind, CurrentViewModel.RoomName);
                                        CurrentViewModel.nextBlindMsg = "Limits going up: Blinds " + CurrentViewModel.MttBlindInfo.NextSmallBlind.ToString().ToIndianFormat(false)
                                                                      + "/" + CurrentViewModel.MttBlindInfo.NextBigBlind.ToIndianFormat(false)
                                                                      + " Ante " + CurrentViewModel.MttBlindInfo.NextAnteBlind.ToIndianFormat(false);
                                    }
                                    else
                                    {
                                        CurrentViewModel.nextBlindMsg = "Limits going up: Blinds " + CurrentViewModel.MttBlindInfo.NextSmallBlind.ToIndianFormat(false) + "/" + CurrentViewModel.MttBlindInfo.NextBigBlind.ToIndianFormat(false);
                                    }
                                    if (txtNextBlind != null)
                                    {
                                        txtNextBlind.Text = CurrentViewModel.nextBlindMsg;
                                        txtNextBlind.Visibility = ViewStates.Visible;
                                        // This hide is posted to a new Handler on the UI looper,
                                        // not to toastMsgHandler, so HidePreviousToastMsg does not
                                        // cancel it.
                                        new Handler().PostDelayed(() =>
                                        {
                                            HideNextBlindMsg();
                                        }, 3000);
                                    }
                                }
                            });
                            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, "OnBlindInfo", "Stopping BlindInfoTimer", CurrentViewModel.RoomName);
                            // Disposing the timer stops further Elapsed events; clearing the field
                            // makes the next OnBlindInfo skip its stop step.
                            CurrentViewModel.BlindInfoTimer.Dispose();
                            CurrentViewModel.BlindInfoTimer = null;
                        }

                    };
                }
            }
            catch (Exception ex)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, ex, "OnBlindInfo");
            }
        }

        /////// <summary>
        /////// Updates the BB stack.
        /////// </summary>
        public void UpdateBBStack()
        {
            // Recomputes the big-blind stack display on the UI thread for each seat that is
            // occupied and not reserved; errors are logged under the blind-level tag.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    foreach (var seat in CurrentViewModel.Seats)
                    {
                        if (seat.occupied && !seat.reserved)
                        {
                            BB_Stack(seat.seatId, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTT_BLIND_LEVEL, ex, "OnBlindInfo");
                }
            });
        }

        /// <summary>
        /// Shows the toast only when txtNextBlind exists and toastEntity has a non-empty msg;
        /// duration is in seconds, so 5 becomes a 5000 ms hide delay.
        /// </summary>
        public void ShowToastMsg()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (txtNextBlind != null && CurrentViewModel.toastEntity != null && !string.IsNullOrEmpty(CurrentViewModel.toastEntity.msg))
                    {
                        // Cancels the hide still pending from an earlier toast so that it cannot
                        // cut the new toast short.
                        HidePreviousToastMsg();

                        txtNextBlind.Text = CurrentViewModel.toastEntity.msg;
                        txtNextBlind.Visibility = ViewStates.Visible;
                        // The delay is read from toastEntity now, before the callback sets it to
                        // null.
                        toastMsgHandler.PostDelayed(() =>
                        {
                            // Clearing toastEntity lets the countdown ticks hide the banner again.
                            CurrentViewModel.toastEntity = null;
                            HideNextBlindMsg();
                        }, CurrentViewModel.toastEntity.duration * 1000);
                    }
                }
                catch (Exception ex)
                {
                    MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.TOAST_MSG, ex, "ShowToastMsg");
                }
            });
        }

        void HidePreviousToastMsg()
        {
            try
            {
                // Passing null removes every pending callback and message on toastMsgHandler, not
                // only toast hides.
                toastMsgHandler.RemoveCallbacksAndMessages(null);
                HideNextBlindMsg();
            }
            catch (Exception ex)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.TOAST_MSG, ex, "HidePreviousToastMsg");
            }
        }

        // Tournament Add ons
        public void ShowFinalAddOn(bool IsFromGameState = false)
        {
            // The background task only posts the work back to the UI thread, so all checks and
            // view changes run there.
            Task.Run(() =>
            {
                mActivity.RunOnUiThread(() =>
                {
                    // The button is shown only after the add-on was cancelled and the rebuy info
                    // marks it as a final add-on.
                    if (CurrentViewModel.IsAddOnCancelled)
                    {
                        if (CurrentViewModel.GameRebuyChipsInfo != null && CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo != null && CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.isAddon)
                        {
                            if (CurrentViewModel.GameRebuyChipsInfo.GameRebuyChipsInfo.isFinalAddon)
                            {
                                if (btnFinalAddOn != null)
                                {
                                    btnFinalAddOn.Visibility = ViewStates.Visible;
                                    llPostBB.Visibility = ViewStates.Visible;
                                }
                                // With no AddOnTimeLeft, a message says that the final add-on is
                                // running on another table; IsFromGameState is passed through to
                                // it.
                                if (CurrentViewModel.AddOnTimeLeft == null)
                                {
                                    ShowFinalAddonRunningOnAnotherTableMsg(IsFromGameState);
                                }
                            }
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Shows the final add-on button without checking the add-on flags and clears the pending
        /// popup request.
        /// </summary>
        public void ShowFinalAddOnButton()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (btnFinalAddOn != null)
                    {
                        CurrentViewModel.isAddOnPopupRequest = false;
                        btnFinalAddOn.Visibility = ViewStates.Visible;
                        llPostBB.Visibility = ViewStates.Visible;
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "ShowProgressBountyOnSeat");
                }
            });
        }

        public void ShowProgressBountyOnSeat()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // The bounty map is copied into the popup only while it is showing; if it is
                    // closed, nothing is updated.
                    if (popwindow != null && popwindow.IsShowing)
                    {
                        popwindow.ProgressiveBountyAmountMap = CurrentViewModel.ProgressiveBountyAmountMap;
                        popwindow.UpdateProgressiveBounty();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "ShowProgressBountyOnSeat");
                }
            });
        }
    }
}
