/*
 * Runs the Crazy Pineapple discard phase on the table screen: a countdown during which each
 * seated, active player discards one hole card. OnCpTime sets up the discard footer and starts a
 * one-second System.Timers.Timer kept in CurrentViewModel.CPTimer. Each tick lowers CpTime, and
 * when it reaches zero the player's selected card, or else the third hole card, is sent as the
 * discard. OnCpSelecedCard highlights the chosen card and enables the discard button.
 * OnCpDiscardedCard reacts to any player's discard, ends the phase once the discard count matches
 * the active seat count, and for this player calls ShowDiscardedCard, which parses the card string
 * and passes suit and face to BindDiscardedCard. The methods share state through CurrentViewModel
 * (CpTime, CPTimer, IsMyCardDiscarded, IsCpTimerRunning), and all view work runs on the UI thread.
 */
using System;
using Android.OS;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using Android.Media;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Global;
using Java.Lang;
using Android.Views.InputMethods;
using Android.Content;
using Android.Graphics;
using MonoPoker.Controllers;
using System.Linq;
using Android.Database.Sqlite;
using Org.Json;
using Newtonsoft.Json;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.common;
using MonoPoker.Utilities;
using Android.Animation;
using Android.Text;
using poker;
using System.Timers;


namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Starts or restarts the discard countdown from CurrentViewModel.cpTimeEntity. It does
        /// nothing when the view model or the entity is null, and it replaces any timer already
        /// running.
        /// </summary>
        public void OnCpTime()
        {
            // Every step touches views, so the body runs on the UI thread; any exception inside it
            // is logged by the outer catch and otherwise swallowed.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null && CurrentViewModel.cpTimeEntity != null)
                    {
                        // The discard phase is not a normal turn, so no player is marked as acting
                        // and the other player's turn timer is removed.
                        CurrentViewModel.CurrentTurnPlayerId = 0;
                        RemoveOtherPlayerTimer();
                        // Max comes from the entity's full phase length, while later ticks set
                        // Progress from CurrentViewModel.CpTime, so the yellow bar drains from
                        // full. For example, CPTime 10 shows 10/10, and if CpTime starts at the
                        // same value it shows 7/10 after three ticks.
                        pbPlayerTimerYellow.Max = CurrentViewModel.cpTimeEntity.CPTime;
                        pbPlayerTimerYellow.Progress = CurrentViewModel.cpTimeEntity.CPTime;
                        txtDiscardTimer.Text = CurrentViewModel.cpTimeEntity.CPTime.ToString();

                        // The discard UI is built only when the server says the button is visible,
                        // this player has not discarded or folded, time remains and at least two
                        // hole cards are known.
                        if (CurrentViewModel.cpTimeEntity.IsDiscardButtonVisible && !CurrentViewModel.IsMyCardDiscarded && CurrentViewModel.CpTime > 0 && CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count >= 2 && !CurrentViewModel.IsMeFolded)
                        {
                            // The button starts greyed out and disabled; OnCpSelecedCard enables
                            // it and turns it white once a card has been chosen.
                            btnDiscard.Enabled = false;
                            btnDiscard.SetTextColor(Android.Graphics.Color.ParseColor("#666666"));
                            // The three footer card buttons are how the player picks which card to
                            // discard.
                            btnFooterCard1.Enabled = true;
                            btnFooterCard2.Enabled = true;
                            btnFooterCard3.Enabled = true;
                            // Alpha goes from 0 to 1 over 700 ms and then reverses, repeating
                            // forever, so the discard button pulses until its animation is
                            // replaced or cleared.
                            discardFadeIn = new AlphaAnimation(0, 1);
                            discardFadeIn.Duration = 700;
                            discardFadeIn.Interpolator = new Android.Views.Animations.DecelerateInterpolator();
                            discardFadeIn.RepeatMode = RepeatMode.Reverse;
                            discardFadeIn.RepeatCount = Android.Views.Animations.Animation.Infinite;
                            btnDiscard.StartAnimation(discardFadeIn);
                            RLDiscardTimerCircle.Visibility = ViewStates.Visible;
                            LLDiscardContainer.Visibility = ViewStates.Visible;
                            // The discard container takes the place of the normal action footer,
                            // the post big blind control and the basic footer for the length of
                            // the phase.
                            footeruserturn.Visibility = ViewStates.Gone;
                            llPostBB.Visibility = ViewStates.Invisible;
                            //hide default foooter
                            footerBasic.Visibility = ViewStates.Gone;
                            BindCPHoleCards(0);
                            // Check table is open in the first page and blink
                            if (GameApplication.Current.GameActivity != null)
                            {
                                // The open-tables list is asked to blink this room so the player
                                // notices the discard prompt while viewing another page.
                                GameApplication.Current.GameActivity.BlinkOpenTables(CurrentViewModel.RoomName);
                            }

                        }
                        // The old timer is disposed before a new one is created. Without this, a
                        // repeated OnCpTime call would leave two timers each lowering CpTime, and
                        // the countdown would run twice as fast.
                        if (CurrentViewModel.CPTimer != null)
                        {
                            CurrentViewModel.CPTimer.Dispose();
                            CurrentViewModel.CPTimer = null;
                        }

                        // With no time left no timer is started, and the else branch at the end
                        // hides the countdown circle.
                        if (CurrentViewModel.CpTime > 0)
                        {
                            UpdateSeatOptions();
                            //show discard timer
                            if (!CurrentViewModel.IsMyCardDiscarded && CurrentViewModel.CpTime > 0 && CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count >= 2 && !CurrentViewModel.IsMeFolded)
                            {
                                // The circle is shown only to a player who can still discard;
                                // seated players who have folded or already discarded see the
                                // phase without a countdown.
                                RLDiscardTimerCircle.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                RLDiscardTimerCircle.Visibility = ViewStates.Gone;
                            }
                            // The timer fires every 1000 ms. Elapsed runs on a thread-pool thread,
                            // not the UI thread. The handler is attached right after Enabled is
                            // set, which still catches the first tick because that tick comes one
                            // interval later.
                            CurrentViewModel.CPTimer = new System.Timers.Timer();
                            CurrentViewModel.CPTimer.Interval = 1000;
                            CurrentViewModel.CPTimer.Enabled = true;
                            CurrentViewModel.CPTimer.Elapsed += (sender, args) =>
                                {
                                    try
                                    {
                                        // Ticks are ignored once cpTimeEntity is cleared, so a
                                        // timer outliving the phase data cannot keep counting.
                                        if (CurrentViewModel.cpTimeEntity != null)
                                        {
                                            // CpTime is lowered on the timer thread, and the
                                            // UI-thread block below reads the already-decremented
                                            // value. For example, 1 becomes 0 and takes the expiry
                                            // path.
                                            CurrentViewModel.CpTime--;
                                            if (txtDiscardTimer != null)
                                            {
                                                // All view changes and the discard request are
                                                // marshalled back to the UI thread. No view is
                                                // touched if txtDiscardTimer has already been
                                                // released.
                                                mActivity.RunOnUiThread(() =>
                                                {
                                                    try
                                                    {
                                                    // Using <= rather than == also ends the phase if
                                                    // CpTime was already at or below zero before the
                                                    // tick.
                                                    if (CurrentViewModel.CpTime <= 0)
                                                    {
                                                        LLDiscardContainer.Visibility = ViewStates.Gone;
                                                        RLDiscardTimerCircle.Visibility = ViewStates.Gone;
                                                        // Both the entity value and the view model value are
                                                        // zeroed, so checks such as OnCpDiscardedCard's
                                                        // CpTime > 0 see that the phase is over.
                                                        CurrentViewModel.cpTimeEntity.CPTime = 0;
                                                        CurrentViewModel.CpTime = 0;

                                                        // An automatic discard is sent only for a seated
                                                        // player whose status is ACTIVE or ACTIVE_POST_BB
                                                        // and who has not discarded yet, whether by button
                                                        // or by an earlier tick.
                                                        if (CurrentViewModel.IsTakeSeat)
                                                        {
                                                            if (CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE || CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB)
                                                            {

                                                                if (!CurrentViewModel.IsMyCardDiscarded)
                                                                {
                                                                    // Both parts start empty; if neither a selected card
                                                                    // nor a third hole card is available, the request
                                                                    // carries an empty card string.
                                                                    string disfaceText = string.Empty;
                                                                    string dissuitText = string.Empty;
                                                                    if (CurrentViewModel.selectedCardEntity != null && !string.IsNullOrEmpty(CurrentViewModel.selectedCardEntity.SelectedCard))
                                                                    {

                                                                        // The selected card string is the suit letter
                                                                        // followed by a one- or two-character face. "H10"
                                                                        // gives suit 'H' and face "10". "SK" gives 'S' and
                                                                        // "K", because the second face slot keeps its
                                                                        // apostrophe placeholder, which is removed below.
                                                                        char[] suitandFace = CurrentViewModel.selectedCardEntity.SelectedCard.ToCharArray();
                                                                        char suitText = '\'';
                                                                        char faceSymbol1 = '\'';
                                                                        char faceSymbol2 = '\'';
                                                                        if (suitandFace.Length >= 3)
                                                                        {
                                                                            suitText = suitandFace[0];
                                                                            faceSymbol1 = suitandFace[1];
                                                                            faceSymbol2 = suitandFace[2];
                                                                        }
                                                                        else
                                                                        {
                                                                            suitText = suitandFace[0];
                                                                            faceSymbol1 = suitandFace[1];
                                                                        }

                                                                        // The two face characters are joined, and the
                                                                        // apostrophe placeholder and spaces are removed, so
                                                                        // "K'" becomes "K".
                                                                        string faceText = Convert.ToString(faceSymbol1) + Convert.ToString(faceSymbol2);
                                                                        faceText = faceText.Replace("'", "").Trim();

                                                                        // As named, disfaceText receives the suit and
                                                                        // dissuitText the face. The request string is
                                                                        // therefore suit then face, for example "H10", the
                                                                        // same order as the fallback branch below.
                                                                        disfaceText = Convert.ToString(suitText);
                                                                        dissuitText = faceText;
                                                                    }
                                                                    else if (CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.ElementAt(2) != null)
                                                                    {
                                                                        common.Card cp_card = CurrentViewModel.ActiveHoleCards.ElementAt(2);
                                                                        disfaceText = cp_card.suit.text;
                                                                        dissuitText = cp_card.face.text;
                                                                    }
                                                                    // Once the request is sent, IsMyCardDiscarded is
                                                                    // set, which stops OnCpTime from rebuilding the
                                                                    // discard UI and stops later expiry paths from
                                                                    // sending a second request.
                                                                    GameController.Current.SendDiscardRequest(ROOMNAME, GlobalApp.Current.GetMyPlayerId, disfaceText + dissuitText);
                                                                    CurrentViewModel.IsMyCardDiscarded = true;

                                                                }
                                                            }
                                                        }
                                                        // After expiry, the seat options are refreshed, the
                                                        // phase is marked as not running, and the timer
                                                        // disposes itself from inside its own callback;
                                                        // clearing the reference lets the next OnCpTime
                                                        // start fresh.
                                                        UpdateSeatOptions();
                                                        CurrentViewModel.IsCpTimerRunning = false;

                                                        if (CurrentViewModel.CPTimer != null)
                                                        {
                                                            CurrentViewModel.CPTimer.Dispose();
                                                            CurrentViewModel.CPTimer = null;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // While time remains, each tick re-shows the circle
                                                        // and updates both the number and the yellow bar to
                                                        // the new CpTime.
                                                        RLDiscardTimerCircle.Visibility = ViewStates.Visible;
                                                        txtDiscardTimer.Text = CurrentViewModel.CpTime.ToString();
                                                        pbPlayerTimerYellow.Progress = CurrentViewModel.CpTime;
                                                    }
                                                    }
                                                    catch (System.Exception ex)
                                                    {
                                                        // Failures in the UI-thread part of a tick are
                                                        // logged under the Crazy Pineapple tag, so the timer
                                                        // keeps ticking.
                                                        LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "OnCpTime");
                                                    }

                                                });
                                            }
                                        }
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // Failures on the timer thread are logged as well, so an
                                        // exception cannot escape the Elapsed handler.
                                        LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "OnCpTime");
                                    }
                                };
                        }
                        else
                        {
                            RLDiscardTimerCircle.Visibility = ViewStates.Gone;
                        }

                    }
                }
                catch (System.Exception ex)
                {
                    // Setup failures are logged; any part of the UI already changed stays as it
                    // is.
                    LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "OnCpTime");
                }
            });
        }

        /// <summary>
        /// Reacts to this player's card choice: it enables the discard button and highlights the
        /// chosen card both in the footer and on the player's own seat. Nothing happens unless a
        /// selection exists and the player has a seat.
        /// </summary>
        public void OnCpSelecedCard()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    try
                    {
                        // A seat id of 0 or less is treated as not seated.
                        int seat = GetSeatId(GlobalApp.Current.GetMyPlayerId);
                        if (CurrentViewModel.selectedCardEntity != null && seat > 0)
                        {
                            btnDiscard.Enabled = true;
                            btnDiscard.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                            RelativeLayout RLseatId;

                            // Seat views are found by resource name at run time. For example, seat
                            // 4 resolves to the view with id "RLSeatHolder4" inside the fragment
                            // view.
                            string seatCnt = "RLSeatHolder" + seat.ToString();
                            int id = mActivity.Resources.GetIdentifier(seatCnt, "id", mActivity.PackageName);
                            RLseatId = v.FindViewById<RelativeLayout>(id);

                            // These ids name the hole card frames inside a seat holder. Only the
                            // first three are used by the switch below.
                            int holeCard1PlayerId = mActivity.Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName);
                            int holeCard2PlayerId = mActivity.Resources.GetIdentifier("holeCard2Player", "id", mActivity.PackageName);
                            int holeCard3PlayerId = mActivity.Resources.GetIdentifier("holeCard3Player", "id", mActivity.PackageName);

                            int holeCard4PlayerId = mActivity.Resources.GetIdentifier("holeCard4Player", "id", mActivity.PackageName);
                            int holeCard5PlayerId = mActivity.Resources.GetIdentifier("holeCard5Player", "id", mActivity.PackageName);

                            // The selection uses the same suit-then-face format as the timer
                            // expiry, for example "C9" or "D10".
                            char[] suitandFace = CurrentViewModel.selectedCardEntity.SelectedCard.ToCharArray();
                            char suitText = '\'';
                            char faceSymbol1 = '\'';
                            char faceSymbol2 = '\'';
                            if (suitandFace.Length >= 3)
                            {
                                suitText = suitandFace[0];
                                faceSymbol1 = suitandFace[1];
                                faceSymbol2 = suitandFace[2];
                            }
                            else
                            {
                                suitText = suitandFace[0];
                                faceSymbol1 = suitandFace[1];
                            }


                            // The active hole cards are copied to a list so FindIndex can report
                            // the position of the chosen card.
                            List<common.Card> myHandCards = CurrentViewModel.ActiveHoleCards.ToList();
                            string faceText = Convert.ToString(faceSymbol1) + Convert.ToString(faceSymbol2);
                            faceText = faceText.Replace("'", "").Trim();
                            // A card matches when both its face text and its suit text equal the
                            // parsed parts. For "D10", the card with face "10" and suit "D"
                            // matches. If nothing matches, index is -1.
                            int index = myHandCards.FindIndex(card => card.face.text == faceText && card.suit.text == Convert.ToString(suitText));
                            // Index 0 to 2 selects the footer button and the seat card frame to
                            // outline. Any other index, including -1, highlights nothing. Earlier
                            // highlights are not cleared here.
                            switch (index)
                            {
                                case 0:
                                    btnFooterCard1.SetBackgroundResource(Resource.Drawable.FrameHighlight);
                                    RLseatId.FindViewById<RelativeLayout>(holeCard1PlayerId).SetBackgroundResource(Resource.Drawable.FrameHighlight);
                                    break;
                                case 1:
                                    btnFooterCard2.SetBackgroundResource(Resource.Drawable.FrameHighlight);
                                    RLseatId.FindViewById<RelativeLayout>(holeCard2PlayerId).SetBackgroundResource(Resource.Drawable.FrameHighlight);
                                    break;
                                case 2:
                                    btnFooterCard3.SetBackgroundResource(Resource.Drawable.FrameHighlight);
                                    RLseatId.FindViewById<RelativeLayout>(holeCard3PlayerId).SetBackgroundResource(Resource.Drawable.FrameHighlight);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Failures in the lookup or parsing are logged and leave the button and
                        // highlights as they were.
                        LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "OnCpSelecedCard");
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "OnCpSelecedCard");
                }
            });

        }

        /// <summary>
        /// Handles a discard announced for any player in CurrentViewModel.disCardedEntity. It
        /// labels the seat, ends the phase once every active seat has discarded, and then draws
        /// either a card back for another player or the discarded card for this player.
        /// </summary>
        public void OnCpDiscardedCard()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel.disCardedEntity != null)
                    {
                        // Each discard event is logged with the player id and room name.
                        LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, "OnCpDiscardedCard", "OnCpDiscardedCard playerId:" + CurrentViewModel.disCardedEntity.PlayerId, CurrentViewModel.RoomName);

                        RelativeLayout RLseatId;

                        // Players without a seat (seat 0 or less) get no update at all.
                        int seat = GetSeatId(CurrentViewModel.disCardedEntity.PlayerId);
                        if (seat > 0)
                        {
                            string seatCnt = "RLSeatHolder" + seat.ToString();
                            int id = mActivity.Resources.GetIdentifier(seatCnt, "id", mActivity.PackageName);
                            RLseatId = v.FindViewById<RelativeLayout>(id);
                            if (RLseatId != null)
                            {
                                int userActionId = mActivity.Resources.GetIdentifier(seatUserAction, "id", mActivity.PackageName);
                                TextView userAction = RLseatId.FindViewById<TextView>(userActionId);
                                // The "DISCARD" label is shown only while the countdown is still
                                // running; after it ends, the seat label is left as it was.
                                if (userAction != null && CurrentViewModel.CpTime > 0)
                                {
                                    userAction.Text = "DISCARD";
                                    userAction.Visibility = ViewStates.Visible;
                                    UserActionSeatUpdate(CurrentViewModel.disCardedEntity.PlayerId, GetUserSeatMoney(seat));
                                }
                                // The phase ends when the number of discarded player ids equals
                                // the number of occupied seats that are ACTIVE or ACTIVE_POST_BB.
                                // For example, three active seats and three ids set CpTime to 0
                                // and stop the timer without waiting for it to run out.
                                if (CurrentViewModel.disCardedPlayerIds.Count == CurrentViewModel.Seats.Where(s => s.occupied && (s.playing == (int)CardPlayingStatus.ACTIVE || s.playing == (int)CardPlayingStatus.ACTIVE_POST_BB)).Count())
                                {
                                    CurrentViewModel.CpTime = 0;
                                    CurrentViewModel.IsCpTimerRunning = false;
                                    if (CurrentViewModel.CPTimer != null)
                                    {
                                        CurrentViewModel.CPTimer.Dispose();
                                        CurrentViewModel.CPTimer = null;
                                    }
                                    UpdateSeatOptions();
                                }
                                // Another player's discard only changes how that seat's hand is
                                // drawn; this player's discard goes to ShowDiscardedCard instead.
                                if (CurrentViewModel.disCardedEntity.PlayerId != GlobalApp.Current.GetMyPlayerId)
                                {
                                    CurrentViewModel.IsOtherPlayerCardDiscard = true;
                                    // The seat's hand-card view is made visible, and its
                                    // background is chosen from fold state and table side.
                                    int userCard = mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                                    TextView userCardBack = RLseatId.FindViewById<TextView>(userCard);
                                    if (seat > 0 && userCardBack != null)
                                    {
                                        userCardBack.Visibility = ViewStates.Visible;
                                        // A seat in FoldedPlayers with true gets the side card
                                        // back, and a seat absent from the dictionary gets the
                                        // normal seat card back. A seat present with false keeps
                                        // whatever background it already had.
                                        if (CurrentViewModel.FoldedPlayers.ContainsKey(seat))
                                        {
                                            if (CurrentViewModel.FoldedPlayers[seat])
                                            {

                                                // Seats numbered up to LeftCardDisplay use the "_l"
                                                // drawables; higher seats use the plain ones.
                                                if (seat <= LeftCardDisplay)
                                                {
                                                    userCardBack.SetBackgroundResource(Resource.Drawable.side_card_back_small_l);
                                                }
                                                else
                                                {
                                                    userCardBack.SetBackgroundResource(Resource.Drawable.side_card_back_small);
                                                }
                                            }
                                        }
                                        else
                                        {

                                            if (seat <= LeftCardDisplay)
                                            {
                                                userCardBack.SetBackgroundResource(Resource.Drawable.seat_card_back_small_l);
                                            }
                                            else
                                            {
                                                userCardBack.SetBackgroundResource(Resource.Drawable.seat_card_back_small);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // This player's own discard card is drawn only when the player
                                    // has an id, holds a seat and is ACTIVE or ACTIVE_POST_BB.
                                    if (GlobalApp.Current.GetMyPlayerId > 0 && CurrentViewModel.disCardedEntity.PlayerId == GlobalApp.Current.GetMyPlayerId && CurrentViewModel.IsTakeSeat)
                                    {
                                        if (CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE || CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB)
                                        {
                                            ShowDiscardedCard();
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure in seat lookup or drawing is logged, and the remaining steps for
                    // that event are skipped.
                    LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "OnCpDiscardedCard");
                }
            });
        }

        /// <summary>
        /// Shows this player's discarded card from CurrentViewModel.MyDiscardedString in place of
        /// the discard controls. Nothing happens unless that string is non-empty and the player
        /// holds a seat.
        /// </summary>
        private void ShowDiscardedCard()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(CurrentViewModel.MyDiscardedString) && CurrentViewModel.IsTakeSeat)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, "ShowDiscardedCard", "ShowDiscardedCard MyDiscardedString:" + CurrentViewModel.MyDiscardedString, CurrentViewModel.RoomName);
                        // The card is marked as discarded before it is drawn, so OnCpTime and the
                        // timer's expiry path will not send another discard.
                        CurrentViewModel.IsMyCardDiscarded = true;
                        // MyDiscardedString is parsed like the selection: a suit letter, then a
                        // face of one or two characters, with the apostrophe placeholder removed.
                        char[] suitandFace = CurrentViewModel.MyDiscardedString.ToCharArray();
                        char suitText = '\'';
                        char faceSymbol1 = '\'';
                        char faceSymbol2 = '\'';
                        if (suitandFace.Length >= 3)
                        {
                            suitText = suitandFace[0];
                            faceSymbol1 = suitandFace[1];
                            faceSymbol2 = suitandFace[2];
                        }
                        else
                        {
                            suitText = suitandFace[0];
                            faceSymbol1 = suitandFace[1];
                        }

                        // The discard controls are hidden, and the discarded-card layout is shown
                        // in their place.
                        LLDiscardContainer.Visibility = ViewStates.Gone;
                        List<common.Card> myHandCards = CurrentViewModel.ActiveHoleCards.ToList();
                        //UI to display my discarded card 
                        llGameDiscardedCard.Visibility = ViewStates.Visible;

                        string faceText = Convert.ToString(faceSymbol1) + Convert.ToString(faceSymbol2);
                        faceText = faceText.Replace("'", "").Trim();

                        // The call is already on the UI thread, so BindDiscardedCard's own
                        // RunOnUiThread runs its work straight away rather than queuing it.
                        BindDiscardedCard(Convert.ToString(suitText), faceText);
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "ShowDiscardedCard");
                }
            });
        }

        /// <summary>
        /// Draws one card into the discarded-card views. The suit letter picks the text colour and
        /// background for the current card theme, and the face text is written with aces shown as
        /// "A".
        /// </summary>
        private void BindDiscardedCard(string suitText, string faceText)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    string suit = string.Empty;
                    // The background starts as the classic diamond drawable and changes only when
                    // the theme is full-colour gloss.
                    int theme_color = Resource.Drawable.diamond_fbtn_classic;

                    // The suit letter is compared in upper case, so "h" and "H" both mean hearts.
                    // An unrecognised letter leaves suit empty and keeps the colour already stored
                    // in CardThemeColor.color from an earlier call.
                    switch (suitText.ToUpper())
                    {
                        case "H"://Heart  
                            // Hearts and spades have only gloss and classic colours, so under the
                            // four-colour deck they use the classic colour.
                            if (CardThemeColor.currentTheme.Equals(Priridor.common.CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = Priridor.common.HeartTheme.FullColorGloss;
                                theme_color = Resource.Drawable.heart_fbtn_gloss;
                            }
                            else
                                CardThemeColor.color = Priridor.common.HeartTheme.ClassicColor;
                            suit = "heart";
                            break;
                        case "D":
                            // Diamonds and clubs have their own four-colour-deck colour, which is
                            // checked before the gloss theme.
                            if (CardThemeColor.currentTheme.Equals(Priridor.common.CardSettings.FourColorDeck))
                            {
                                CardThemeColor.color = Priridor.common.DiamondTheme.FourColorDeck;
                            }
                            else if (CardThemeColor.currentTheme.Equals(Priridor.common.CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = Priridor.common.DiamondTheme.FullColorGloss;
                                theme_color = Resource.Drawable.diamond_fbtn_gloss;
                            }
                            else
                                CardThemeColor.color = Priridor.common.DiamondTheme.ClassicColor;
                            suit = "diamond";
                            break;
                        case "S"://Spade
                            if (CardThemeColor.currentTheme.Equals(Priridor.common.CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = Priridor.common.SpadeTheme.FullColorGloss;
                                theme_color = Resource.Drawable.spade_fbtn_gloss;
                            }
                            else
                                CardThemeColor.color = Priridor.common.SpadeTheme.ClassicColor;
                            suit = "spade";
                            break;
                        case "C":
                            if (CardThemeColor.currentTheme.Equals(Priridor.common.CardSettings.FourColorDeck))
                            {
                                CardThemeColor.color = Priridor.common.ClubTheme.FourColorDeck;
                            }

                            else if (CardThemeColor.currentTheme.Equals(Priridor.common.CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = Priridor.common.ClubTheme.FullColorGloss;
                                theme_color = Resource.Drawable.club_fbtn_gloss;
                            }
                            else
                                CardThemeColor.color = Priridor.common.ClubTheme.ClassicColor;
                            suit = "club";
                            break;
                    }
                    // Drawing the discarded card also marks the countdown as not running.
                    CurrentViewModel.IsCpTimerRunning = false;

                    // The background drawable chosen above is applied, using the classic diamond
                    // one for every theme except gloss.
                    rl_DiscardedCardBg.SetBackgroundResource(theme_color);
                    string fText = string.Empty;
                    // Face "1" and face "14" are both shown as "A". Every other face is shown in
                    // upper case as given, for example "10" or "K".
                    if (faceText.ToUpper() == "1" || faceText.ToUpper() == "14")
                    {
                        fText = "A";

                    }
                    else
                        fText = faceText.ToUpper();
                    txtDiscardedCardFace.Text = fText;
                    txtDiscardedCardFace.SetTextColor(Android.Graphics.Color.ParseColor(CardThemeColor.color));
                    // The small and the large suit views get the same symbol for the suit name,
                    // and the same colour as the face text.
                    txtDiscardedCardSuit.Text = txtDiscardedCardSuitBig.Text = GetSuitSymbol(suit);
                    txtDiscardedCardSuit.SetTextColor(Android.Graphics.Color.ParseColor(CardThemeColor.color));
                    txtDiscardedCardSuitBig.SetTextColor(Android.Graphics.Color.ParseColor(CardThemeColor.color));

                }
                catch (System.Exception ex)
                {
                    // Failures while binding are logged, and views already updated keep their new
                    // values.
                    LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "BindDiscardedCard");
                }
            });
        }

    }
}
