/*
 * Runs the end-of-hand winner display and the tournament countdowns for the game screen. The
 * winner steps come in two copies, one run directly and one as a System.Timers tick pushed onto
 * the UI thread. Those steps sweep pot chips to seats, clear the pot views, refresh seats, play a
 * win sound for the local player and run the card and rank animations, and both copies end by
 * disposing the view model's winner timer. A factory builds the animation-end handler that floats
 * a bonus amount toward a claim position and clears HandChallengeAnimLock when done. Two more
 * factories return Elapsed handlers whose closures hold a seconds count that each tick splits into
 * digits, draws and decrements: one for the rebuy/add-on label, one for the break popup. Each of
 * these tears down its own timer and views when the count runs out.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Utilities;
using poker;
using System;
using System.Linq;
using System.Timers;
using View = Android.Views.View;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Runs the same steps as WinnerTimer_Elapsed, but on the calling thread; because it
        /// touches views, callers must already be on the UI thread. arrSeats is passed straight to
        /// AnimChipsToPlayers.
        /// </summary>
        private void WinnerExecute(int[] arrSeats)
        {
            try
            {
                if (CurrentViewModel != null)
                {
                    // The chip sweep and pot clearing happen only when there is at least one pot;
                    // the card and rank steps below run whether or not there were pots.
                    if (CurrentViewModel.PotList != null && CurrentViewModel.PotList.Count > 0)
                    {
                        AnimChipsToPlayers(arrSeats);
                        if (LLPotWrapper != null)
                        {
                            LLPotWrapper.RemoveAllViews();
                            LLPotWrapper.Visibility = ViewStates.Invisible;
                        }
                        LLTotalPotOuter.Visibility = ViewStates.Invisible;
                        txtTotalPot.Text = string.Empty;
                        DisplaySeatsState();

                        // The win sound needs two checks: the local player's seat must be all-in
                        // or marked winner, and winnerList must also hold the local player id. A
                        // null winnerList skips the sound.
                        if (CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId && (a.playing == (int)Player.PlayerState.ALLIN || a.playing == (int)Player.PlayerState.WINNER)) && CurrentViewModel.winnerList != null)
                        {
                            if (CurrentViewModel.winnerList.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                            {
                                PlayAudio("WINNER");
                            }
                        }

                    }

                    // Card highlighting and the rank label need both board lists to be non-null;
                    // an empty or null animateCardsList skips the card animation but still shows
                    // the rank.
                    if (CurrentViewModel.CommunityCards != null && CurrentViewModel.MultiRunCommunityCards != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Start winner animations", CurrentViewModel.RoomName);
                        if (CurrentViewModel.animateCardsList != null && CurrentViewModel.animateCardsList.Count > 0)
                        {
                            WinnerCardAnimation(CurrentViewModel.animateCardsList);

                        }
                        ShowRank("RANKNAME");
                    }
                    // The winner timer is released at the end of the normal path; an exception
                    // earlier skips this call because the catch only logs.
                    CurrentViewModel.DisposeWinnerTimer();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "WinnerExecute roomName: " + CurrentViewModel.RoomName + " MultiRun WinnerTimer.Elapsed");
            }
        }

        /// <summary>
        /// Elapsed handler with an extra arrSeats argument, so it is subscribed through a lambda
        /// that supplies the seats. System.Timers raises Elapsed on a pool thread, so the whole
        /// body is marshalled with RunOnUiThread; the steps match WinnerExecute and only the
        /// catch's log text differs.
        /// </summary>
        private void WinnerTimer_Elapsed(object sender, ElapsedEventArgs e, int[] arrSeats)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null)
                    {
                        if (CurrentViewModel.PotList != null && CurrentViewModel.PotList.Count > 0)
                        {
                            AnimChipsToPlayers(arrSeats);
                            if (LLPotWrapper != null)
                            {
                                LLPotWrapper.RemoveAllViews();
                                LLPotWrapper.Visibility = ViewStates.Invisible;
                            }
                            LLTotalPotOuter.Visibility = ViewStates.Invisible;
                            txtTotalPot.Text = string.Empty;
                            DisplaySeatsState();
                            if (CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId && (a.playing == (int)Player.PlayerState.ALLIN || a.playing == (int)Player.PlayerState.WINNER)) && CurrentViewModel.winnerList != null)
                            {
                                if (CurrentViewModel.winnerList.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                                {
                                    PlayAudio("WINNER");
                                }
                            }
                        }
                        if (CurrentViewModel.CommunityCards != null && CurrentViewModel.MultiRunCommunityCards != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerExecute", "Start winner animations", CurrentViewModel.RoomName);
                            if (CurrentViewModel.animateCardsList != null && CurrentViewModel.animateCardsList.Count > 0)
                            {
                                WinnerCardAnimation(CurrentViewModel.animateCardsList);

                            }
                            ShowRank("RANKNAME");
                        }
                        CurrentViewModel.DisposeWinnerTimer();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "WinnerExecute roomName: " + CurrentViewModel.RoomName + " winnerNormal.Elapsed");
                }
            });
        }

        /// <summary>
        /// Builds, rather than runs, the handler for the end of a hand-session animation.
        /// claimPosition is indexed 0 to 3: [0] and [1] are compared with the chip's screen x and
        /// y, [2] is halved into the width and [3] is added to the height.
        /// </summary>
        private EventHandler<MonoPoker.Helpers.AnimatorEventArgs> HandSessionAnimationEnd(int[] claimPosition, View bonusView, ImageView imageView, int totalbounus, int bonus, RelativeLayout holder)
        {
            return (object senderl, MonoPoker.Helpers.AnimatorEventArgs el) =>
            {
                int[] chipPosition = new int[2];
                int[] parentViewLocation = new int[2];
                // Created when the handler runs, so it posts to the looper of the thread raising
                // the animation end; it carries the later slide-out.
                Handler handler = new Handler();
                // Positions are read inside this 100 ms delayed post, not at the moment the
                // animation ends.
                bonusView.PostDelayed(() =>
                {
                    try
                    {
                        v.GetLocationOnScreen(parentViewLocation);
                        imageView.GetLocationOnScreen(chipPosition);
                        int extraHeight = 100;
                        // Width spans from the chip to the horizontal middle of the claim area,
                        // height from the chip to the claim's bottom plus 100 px. Example: claim
                        // {500, 800, 120, 60} and chip {200, 300} give 500 - 200 + 60 = 360 wide
                        // and 800 - 300 + 60 + 100 = 660 tall.
                        RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(claimPosition[0] - chipPosition[0] + claimPosition[2] / 2, claimPosition[1] - chipPosition[1] + claimPosition[3] + extraHeight);
                        // The left margin is the chip's x relative to v's screen x, while the top
                        // margin uses the chip's raw screen y.
                        lp.SetMargins(chipPosition[0] - parentViewLocation[0], chipPosition[1], 0, 0);

                        // Passes the vertical travel without the 100 px extra (560 in the example)
                        // and the amount pair {totalbounus - bonus, totalbounus}; totalbounus 150
                        // and bonus 50 give {100, 150}.
                        AnimationView animview = new AnimationView(Context, claimPosition[1] - chipPosition[1] + claimPosition[3], new Handler(), bonusView.FindViewById<LinearLayout>(Resource.Id.liiAnimationContainer), bonusView.FindViewById<TextView>(Resource.Id.txtBonusAmount), new int[] { totalbounus - bonus, totalbounus });

                        animview.OnComplete += () =>
                        {
                            // The lock is cleared as soon as the view's run completes, before the
                            // bonus view slides away; the catch below clears it too, so a failure
                            // during setup does not leave it set.
                            HandChallengeAnimLock = false;
                            // Clearing the delegate means this block runs at most once for this
                            // view, even if OnComplete is raised again.
                            animview.OnComplete = null;

                            // After 2100 ms the bonus view slides 50 px up over 300 ms and only
                            // then becomes Gone; holder is emptied as soon as the slide starts.
                            handler.PostDelayed(() =>
                            {
                                try
                                {
                                    System.Console.WriteLine("hanlder called");
                                    MonoPoker.Helpers.AnimatorListener listenerEnd = new MonoPoker.Helpers.AnimatorListener(Context);
                                    listenerEnd.AnimationEnd += (object sender, MonoPoker.Helpers.AnimatorEventArgs e) =>
                                    {
                                        bonusView.Visibility = ViewStates.Gone;
                                        // The listener is disposed inside its own end callback,
                                        // after the bonus view is hidden.
                                        listenerEnd.Dispose();
                                    };
                                    bonusView.Animate().TranslationY(-50).SetDuration(300).SetListener(listenerEnd);
                                    holder?.RemoveAllViews();
                                }
                                catch (Exception ex)
                                {
                                    MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.GAMEAREA, ex, "SetHandSessionAnimView2");
                                }
                            }, 2000 + 100);

                            // animview is disposed while the delayed slide-out is still pending;
                            // that later step uses only bonusView and holder.
                            animview.DisposeOff();
                            animview = null;
                        };

                        // Added to holder with the computed size and margins, then started; the
                        // delayed slide-out empties holder again.
                        holder.AddView(animview, lp);

                        animview.RunAnim(Resource.Animation.session_animation);
                    }
                    catch (Exception ex)
                    {
                        HandChallengeAnimLock = false;
                        MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.GAMEAREA, ex, "SetHandSessionAnimView3");
                    }
                }, 100);
            };
        }

        /// <summary>
        /// Returns an Elapsed handler for the rebuy/add-on countdown. seconds_left and Heading are
        /// captured, so each timer needs its own handler from this method. Heading is joined into
        /// HTML, so any markup in it is rendered.
        /// </summary>
        private ElapsedEventHandler MttRebuyTimer(int seconds_left, string Heading)
        {
            int day_1 = 0, day_2 = 0, hours_1 = 0, hours_2 = 0, minutes_1 = 0, minutes_2 = 0, seconds_1 = 0, seconds_2 = 0;
            return (object sender, ElapsedEventArgs e) =>
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        // A tick already on its way when this countdown was replaced or stopped draws nothing.
                        if (sender != CurrentViewModel.AddOnTimeLeft) return;
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Rebuy/addon timer elapsed", CurrentViewModel.RoomName);
                        int minTextSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.mtt_timer_txt_size_minseh);
                        int minTextSizeSmall = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.tourney_break_timer_txt_size_minsmall);

                        if (seconds_left != 0)
                        {
                            // The counter parts live in the closure, so they and seconds_left
                            // carry over from tick to tick. Example: 3725 gives day 0, hours 1,
                            // minutes 2 and seconds 5, shown as "01 : 02 : 05".
                            int day = seconds_left / (24 * 60 * 60);
                            day_1 = day / 10;
                            day_2 = day % 10;
                        }
                        if (seconds_left != 0)
                        {
                            int hours = seconds_left % (24 * 60 * 60) / (60 * 60);
                            hours_1 = hours / 10;
                            hours_2 = hours % 10;
                        }

                        if (seconds_left != 0)
                        {
                            int minutes = seconds_left % (60 * 60) / 60;
                            minutes_1 = minutes / 10;
                            minutes_2 = minutes % 10;
                        }
                        if (seconds_left != 0)
                        {
                            int seconds = seconds_left % 60;
                            seconds_1 = seconds / 10;
                            seconds_2 = seconds % 10;
                        }
                        // Every part counts; the label shows the hours (days included) only when
                        // there are some.
                        if (day_1 > 0 || day_2 > 0 || hours_1 > 0 || hours_2 > 0 || minutes_1 > 0 || minutes_2 > 0 || seconds_1 > 0 || seconds_2 > 0)
                        {
                            // The final add-on button is offered only to a seated player during an
                            // add-on countdown, and only while neither a popup request nor the
                            // popup timer is active. Once both views are visible, later ticks skip
                            // this step.
                            if (CurrentViewModel.IsTakeSeat && CurrentViewModel.MttRebuyTimer.IsAddOn)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", $"isAddOnPopupRequest:{CurrentViewModel.isAddOnPopupRequest},IsAddOnPopTimerRunning:{CurrentViewModel.IsAddOnPopTimerRunning}", CurrentViewModel.RoomName);
                                if (btnFinalAddOn != null)
                                {
                                    if (btnFinalAddOn.Visibility == ViewStates.Gone || llPostBB.Visibility == ViewStates.Gone || llPostBB.Visibility == ViewStates.Invisible)
                                    {
                                        if (!CurrentViewModel.isAddOnPopupRequest && !CurrentViewModel.IsAddOnPopTimerRunning)
                                        {
                                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Show finalAddon button", CurrentViewModel.RoomName);
                                            btnFinalAddOn.Visibility = ViewStates.Visible;
                                            llPostBB.Visibility = ViewStates.Visible;
                                            CurrentViewModel.IsAddOnCancelled = true;
                                        }
                                    }
                                }
                            }

                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Updating Rebuy/addon timer", CurrentViewModel.RoomName);
                            // Minutes and seconds come from the digits computed above, while the
                            // hour part is recomputed from seconds_left with format "00".
                            // Html.FromHtml renders Heading's markup and the font tag that colours
                            // the time.
                            txtRebuyTimerLeft.SetText(Html.FromHtml(Heading +
                            "<font color='#F7CA56'>" + (seconds_left >= 60 * 60 ? (seconds_left / (60 * 60)).ToString("00") + " : " : "") + minutes_1.ToString() + minutes_2.ToString() + " : " + seconds_1.ToString() + seconds_2.ToString() + "</font>"), TextView.BufferType.Normal);
                            txtRebuyTimerLeft.Visibility = ViewStates.Visible;
                            // The bounty counter stays hidden while the countdown shows;
                            // OnBountyUpdate is called when the countdown ends.
                            HideBountyCounter();
                            // Decrementing the captured count makes the next tick show one second
                            // less; the timer itself holds no count.
                            seconds_left--;
                        }
                        else
                        {
                            // Disposing and nulling AddOnTimeLeft stops further ticks, and any
                            // tick already queued then fails the sender check above.
                            if (CurrentViewModel.AddOnTimeLeft != null)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Stoping Rebuy/addon timer", CurrentViewModel.RoomName);
                                CurrentViewModel.AddOnTimeLeft.Dispose();
                                CurrentViewModel.AddOnTimeLeft = null;
                            }
                            txtRebuyTimerLeft.Visibility = ViewStates.Gone;

                            OnBountyUpdate();

                            LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", "Reset position of timer", CurrentViewModel.RoomName);
                            seconds_2 = seconds_1 = minutes_2 = minutes_1 = hours_2 = hours_1 = day_2 = day_1 = 0;

                            // For an add-on countdown, the end also withdraws the final add-on
                            // button and empties the buy-in popup holder. Clearing
                            // isAddOnPopupRequest lets a later countdown offer the button again,
                            // since the show step above requires it to be false.
                            if (CurrentViewModel.MttRebuyTimer.IsAddOn)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, "MttRebuyTimer", $"Hide final addon button as well as final addon popup", CurrentViewModel.RoomName);
                                if (btnFinalAddOn != null)
                                {
                                    btnFinalAddOn.Visibility = ViewStates.Gone;
                                }

                                BuyInPopUpHolder.RemoveAllViews();
                                BuyInPopUpHolder.Visibility = ViewStates.Gone;
                                CurrentViewModel.isAddOnPopupRequest = false;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY_TIMER, ex, "OnRebuyTimer");
                    }
                });
            };
        }

        /// <summary>
        /// Returns an Elapsed handler for the tournament break countdown that writes minute and
        /// second digits into the four given text views. Unlike the rebuy handler it has no sender
        /// check. Hours and days are computed but not displayed, so 3725 seconds fills the views
        /// with 0, 2, 0 and 5.
        /// </summary>
        private ElapsedEventHandler OnTourneyBreakTimer(int seconds_left, TextView txtMinute1, TextView txtMinute2, TextView txtSecond1, TextView txtSecond2)
        {
            int day_1 = 0, day_2 = 0, hours_1 = 0, hours_2 = 0, minutes_1 = 0, minutes_2 = 0, seconds_1 = 0, seconds_2 = 0;
            return (object sender, ElapsedEventArgs e) =>
            {
                // This log runs on the timer thread, before the work moves to the UI thread.
                LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "OnTourneyBreakTimer", "AddOnTimeLeft timer elapsed seconds_left:" + seconds_left.ToString(), CurrentViewModel.RoomName);
                mActivity.RunOnUiThread(() =>
                {
                    int minTextSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.mtt_timer_txt_size_minseh);
                    int minTextSizeSmall = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.tourney_break_timer_txt_size_minsmall);
                    if (seconds_left != 0)
                    {
                        int day = seconds_left / (24 * 60 * 60);
                        day_1 = day / 10;
                        day_2 = day % 10;
                    }
                    if (seconds_left != 0)
                    {
                        int hours = seconds_left % (24 * 60 * 60) / (60 * 60);
                        hours_1 = hours / 10;
                        hours_2 = hours % 10;
                    }

                    if (seconds_left != 0)
                    {
                        int minutes = seconds_left % (60 * 60) / 60;
                        minutes_1 = minutes / 10;
                        minutes_2 = minutes % 10;
                    }
                    if (seconds_left != 0)
                    {
                        int seconds = seconds_left % 60;
                        seconds_1 = seconds / 10;
                        seconds_2 = seconds % 10;
                    }
                    // Unlike the rebuy handler, the branch here is chosen by the count itself: any
                    // positive value updates the digits, and zero or below ends the break.
                    if (seconds_left > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MTT_BREAK_TIMER, "OnTourneyBreakTimer", "Updating timer values", CurrentViewModel.RoomName);
                        txtMinute1.Text = minutes_1.ToString();
                        txtMinute2.Text = minutes_2.ToString();
                        txtSecond1.Text = seconds_1.ToString();
                        txtSecond2.Text = seconds_2.ToString();
                        seconds_left--;
                        // BreakTimeLeft is decremented along with the local count, so the model
                        // matches the display. A missing breakTimeEntity ends the popup early,
                        // after this tick's digits were already written.
                        if (CurrentViewModel.breakTimeEntity == null)
                        {
                            RemoveBreakTimerPopup();
                            CurrentViewModel.DisposeBreakTimer();
                            return;
                        }
                        else
                            CurrentViewModel.breakTimeEntity.BreakTimeLeft--;
                    }
                    else
                    {
                        // The end of a break also hides the rebuy label and calls OnBountyUpdate,
                        // then closes the popup and disposes the break timer.
                        txtRebuyTimerLeft.Visibility = ViewStates.Gone;
                        OnBountyUpdate();
                        seconds_2 = seconds_1 = minutes_2 = minutes_1 = hours_2 = hours_1 = day_2 = day_1 = 0;
                        RemoveBreakTimerPopup();
                        CurrentViewModel.DisposeBreakTimer();
                    }
                });
            };
        }
    }
}
