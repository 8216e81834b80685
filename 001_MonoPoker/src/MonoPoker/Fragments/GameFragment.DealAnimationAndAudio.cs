/*
 * Animates the table (chips sliding to the pot, card backs flying from the pot to each seat),
 * drives the raise slider, plays sounds and vibration, and updates the bounty and sit-out UI for
 * the game fragment. AnimChipsToPot drains the per-seat CurrentViewModel.ChipsInGame amounts into
 * the pot. AnimCardDealt ends in PostCardDealt, either from the last seat's animation end or at
 * once when the animation is skipped. PostCardDealt marks the deal finished once and refreshes the
 * seats. PlayAudio swaps a single shared mediaPlayer field for each sound. OnSitOutResponse starts
 * InitiateSitOutTimer, whose one-second ticks count SitoutTimer down and report expiry to
 * GameController when it reaches zero.
 */
using System;
using System.Timers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Services;
using MonoPoker.Priridor.models;
using Color = Android.Graphics.Color;
using MonoPoker.Priridor.common.Enums;
using MonoPoker.Priridor.common;
using MonoPoker.Utilities;
using poker;
using CounterTextView;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
	{
        #region Animation
        /// <summary>
        /// Animate user(seats) chips to Center(Pot), occures when round ends and all the chips animte to pot.
        /// </summary>
        private void AnimChipsToPot()
        {
            //Update number of chips and pot
            if (!GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.GAME_ACTIVITY) || CurrentViewModel.IsFragmentInBackGround)
            {
                // When the game screen is not in front or the fragment is backgrounded, no
                // animation runs: chips are removed from the seats, the pot is shown and the
                // pending amounts are dropped, so nothing carries over into the next round.
                RemoveCurrentTableChips();
                LLPotWrapper.Visibility = ViewStates.Visible;
                CurrentViewModel.ChipsInGame.Clear();
                return;
            }
            // View lookups, measuring and animation must run on the UI thread, so the whole
            // animation is posted there; any exception is logged rather than thrown back to the
            // caller.
            mActivity.RunOnUiThread(delegate
            {
                try
                {
                    int[] potlocation = new int[2];
                    LLTotalPotOuter.GetLocationInWindow(potlocation);
                    // The horizontal target is one third of the way across the pot container,
                    // measured in window coordinates.
                    int potX = potlocation[0] + LLTotalPotOuter.Width / 3; ;
                    int potY;
                    // The vertical target sits below the pot's top edge: 160 pixels on 480-dpi
                    // devices and 80 pixels on all others.
                    if (DEVICEDPI == 480)
                    {
                        potY = potlocation[1] + 160;
                    }
                    else
                    {
                        potY = potlocation[1] + 80;
                    }
                    foreach (Seat seat in CurrentViewModel.Seats)
                    {
                        // Views are found by building resource names from the seat id, for example
                        // seat 3 gives "RLSeatHolder3" and "txtAnim3", and resolving them with
                        // GetIdentifier.
                        string llseatName = "RLSeatHolder" + seat.seatId.ToString();
                        RelativeLayout rlSeatHolder;
                        int[] Location = new int[2];
                        int intSeatWrapperID = mActivity.Resources.GetIdentifier(llseatName, "id", mActivity.PackageName);
                        int intCurrentChips = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
                        int intAnimTextView = mActivity.Resources.GetIdentifier("txtAnim" + seat.seatId.ToString(), "id",
                            mActivity.PackageName);
                        rlSeatHolder = v.FindViewById<RelativeLayout>(intSeatWrapperID);
                        txtUserChips = rlSeatHolder.FindViewById<TextView>(intCurrentChips);
                        var txtView = v.FindViewById<TextView>(intAnimTextView);
                        txtView.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                        // The seat's bet label is hidden and emptied before its location is read;
                        // the separate txtAnim view carries the amount on its way to the pot.
                        txtUserChips.Visibility = ViewStates.Invisible;
                        txtUserChips.Text = string.Empty;
                        txtUserChips.GetLocationInWindow(Location);

                        if (CurrentViewModel.ChipsInGame.ContainsKey(seat.seatId))
                        {
                            double oldvalue = 0;
                            double dblUserCurrentChips;
                            CurrentViewModel.ChipsInGame.TryGetValue(seat.seatId, out dblUserCurrentChips);
                            // Only a positive amount is animated; a seat with an entry of zero or
                            // less is still removed from ChipsInGame below, without any animation.
                            if (dblUserCurrentChips > 0)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.POTINFO, "AnimChipsToPot",
                                    "Start animation(chips to pot) for chips:" +
                                    CurrentViewModel.ChipsInGame[seat.seatId] + ",SID:" +
                                    seat.seatId, CurrentViewModel.RoomName);
                                txtView.Text = Convert.ToString(dblUserCurrentChips);
                                // Moves the amount label from the seat label's window position to
                                // the pot target over 100 ms.
                                var animationStyle = new TranslateAnimation(Location[0], potX, Location[1],
                                    potY) {Duration = 100};
                                txtView.StartAnimation(animationStyle);

                                if (CurrentViewModel.ChipsInGame.ContainsKey(seat.seatId))
                                {
                                    animationStyle.AnimationEnd += delegate { txtView.ClearAnimation(); };
                                }
                            }
                            // The entry is removed whether or not it was animated, so each seat's
                            // amount is consumed exactly once per call.
                            CurrentViewModel.ChipsInGame.TryRemove(seat.seatId, out oldvalue);
                        }
                        if (!string.IsNullOrEmpty(txtUserChips.Text))
                        {
                            txtUserChips.Text = string.Empty;
                        }
                    }

                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, "AnimChipsToPot",
                        "Reset ChipsInGame array", CurrentViewModel.RoomName);
                    // Clearing after the loop also drops any amounts stored for seat ids that are
                    // not in Seats.
                    CurrentViewModel.ChipsInGame.Clear();
                    LLPotWrapper.Visibility = ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, ex, "AnimateChipsToPot");
                }
            });
        }


        /// <summary>
        /// Animate cards distribution
        /// </summary>
        private void AnimCardDealt(int[] arrSeatId, int animduration, long localtimestamp)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "AnimCardDealt",
                    "Card distribute animation", CurrentViewModel.RoomName);
                var animList = new List<playerLocationXY>();
                // The pot container is looked up again here, and its centre, 150 pixels below its
                // top edge, becomes the starting point for every card.
                LLTotalPotOuter = v.FindViewById<LinearLayout>(Resource.Id.PotWrapper);
                int[] potlocation = new int[2];
                LLTotalPotOuter.GetLocationInWindow(potlocation);
                int potX = potlocation[0] + LLTotalPotOuter.Width / 2;
                int potY = potlocation[1] + 150;
                string txtSeatHolderID = string.Empty;
                if (arrSeatId != null)
                {
                    for (int i = 0; i < arrSeatId.Length; i++)
                    {
                        // Seat ids of zero or below are skipped. Seats whose holder layout cannot
                        // be found are skipped too and get no animation.
                        if (arrSeatId[i] > 0)
                        {
                            string llseatName = "RLSeatHolder" + arrSeatId[i].ToString();
                            RelativeLayout rlSeatHolder;
                            int totXLoc;
                            int totYLoc;
                            int[] Location = new int[2];
                            // The first hole-card view of each seat supplies the target position,
                            // read in window coordinates.
                            txtSeatHolderID = "holeCard1Player_value";
                            int intSeatWrapperID = mActivity.Resources.GetIdentifier(llseatName, "id", mActivity.PackageName);
                            rlSeatHolder = v.FindViewById<RelativeLayout>(intSeatWrapperID);
                            if (rlSeatHolder != null)
                            {
                                int intCurrentChips = mActivity.Resources.GetIdentifier(txtSeatHolderID, "id", mActivity.PackageName);
                                var txtCurrentChips = rlSeatHolder.FindViewById<TextView>(intCurrentChips);
                                txtCurrentChips.GetLocationInWindow(Location);
                                totXLoc = Location[0];
                                totYLoc = Location[1];
                                animList.Add(new playerLocationXY
                                {
                                    X = totXLoc,
                                    Y = totYLoc,
                                    seatPos = arrSeatId[i]
                                });
                            }
                        }
                    }
                }

                if (localtimestamp > 0)
                {
                    // The current time is taken as milliseconds since DateTime.MinValue in local
                    // time, so localtimestamp must be on the same scale for the difference to mean
                    // anything. Example: animduration 1000 with a timestamp 300 ms old gives 700.
                    long currentTimestampInMilSec = (long)(DateTime.Now - DateTime.MinValue).TotalMilliseconds;
                    var timestampDifference = currentTimestampInMilSec - localtimestamp;
                    if (timestampDifference > 0)
                    {
                        animduration = animduration - (int)timestampDifference;
                    }
                }

                var showCardTimestampThreshold = 800;
                var showCardTimestampGap = 0;
                if (!GlobalApp.Current.ShowCardDealtWithTimestamp)
                {
                    // When the setting is off, the duration becomes zero and PostCardDealt runs at
                    // once.
                    animduration = 0;
                }
                else
                {
                    // Trims a safety margin from the duration, 100 ms above 600 and 50 ms
                    // otherwise. Example: 700 becomes 600. It stays under the 800 cap and above
                    // 50, so the cards animate for 600 ms.
                    if (animduration > 600)
                    {
                        animduration = animduration - 100;
                    }
                    else
                    {
                        animduration = animduration - 50;
                    }
                    // Durations above 800 ms are capped at 800, and a third of the excess becomes
                    // a start delay. Example: 1200 becomes 1100 after the margin, so the gap is
                    // (1100 − 800) / 3 = 100 ms and the duration is 800.
                    if (animduration > showCardTimestampThreshold)
                    {
                        showCardTimestampGap = (animduration - showCardTimestampThreshold) / 3;
                        animduration = showCardTimestampThreshold;
                    }
                    // A remaining duration of 50 ms or less is treated as too short to show.
                    // Example: 90 becomes 40 and then 0.
                    if (animduration<=50)
                    {
                        animduration = 0;
                    }
                }

                var imgCardBackImgPath = "card_back_";
                // Picks the card-back image by table variant: an empty variant or one not listed
                // here falls back to "holdem". The comparison uses the trimmed, upper-cased
                // variant against the GlobalApp constants.
                if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                {
                    imgCardBackImgPath = imgCardBackImgPath + "holdem";
                }
                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                {
                    imgCardBackImgPath = imgCardBackImgPath + "pineapple";
                }
                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                {
                    imgCardBackImgPath = imgCardBackImgPath + "omaha";
                }
                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                {
                    imgCardBackImgPath = imgCardBackImgPath + "omaha5";
                }
                else
                {
                    imgCardBackImgPath = imgCardBackImgPath + "holdem";
                }

                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "AnimCardDealt",
                    "Card distribute animation duration:" + animduration.ToString(), CurrentViewModel.RoomName);

                if (animduration > 0)
                {
                    foreach (var animItem in animList)
                    {
                        string llseatName = "RLSeatHolder" + animItem.seatPos.ToString();
                        string txtAnam = "Anim_handCards" + animItem.seatPos.ToString();

                        int intSeatWrapperID = mActivity.Resources.GetIdentifier(llseatName, "id", mActivity.PackageName);
                        RelativeLayout rlSeatHolder = v.FindViewById<RelativeLayout>(intSeatWrapperID);

                        int intAnimTextView = mActivity.Resources.GetIdentifier(txtAnam, "id", mActivity.PackageName);
                        var handCards = v.FindViewById<ImageView>(intAnimTextView);
                        // Seats with ids up to middleSeatId use the "_right" image and later seats
                        // use "_left". Example: "card_back_omaha_right".
                        var imgCardBack = mActivity.Resources.GetIdentifier((animItem.seatPos <= CurrentViewModel.middleSeatId) ? imgCardBackImgPath + "_right" : imgCardBackImgPath + "_left", "drawable", mActivity.PackageName);
                        var setAnimation = new AnimationSet(true);

                        // Scale (from half size to full size, around the view's centre) and
                        // translation run together in one AnimationSet, so each card grows while
                        // it moves from the pot to the seat.
                        var scaleAnimation = new ScaleAnimation(0.5f, 1f, 0.5f, 1f,
                            Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f) { Duration = animduration, FillAfter=true };
                        setAnimation.AddAnimation(scaleAnimation);

                        // The start x is shifted left by half the card view's width so that the
                        // card's centre begins on the pot's centre.
                        var animationStyle = new TranslateAnimation(potX - handCards.Width / 2, animItem.X, potY, animItem.Y) { Duration = (animduration) };
                        setAnimation.AddAnimation(animationStyle);
                        setAnimation.StartTime = (animduration);
                        // StartOffset holds every card back by the same gap computed above before
                        // it starts moving.
                        setAnimation.StartOffset = showCardTimestampGap;
                        handCards.StartAnimation(setAnimation);
                        handCards.SetImageResource(imgCardBack);

                        // Only the card for the last seat in animList gets the handler that
                        // finishes the deal. Every seat shares the same duration and offset, so
                        // that card's end marks the end of the whole deal.
                        if (animItem.seatPos == (animList[animList.Count - 1]).seatPos)
                        {
                            animationStyle.AnimationEnd += delegate
                            {
                                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "AnimCardDealt",
                                    "Card distribute animation end.", CurrentViewModel.RoomName);
                                mActivity.RunOnUiThread(() =>
                                {
                                    // The last card is hidden once it lands and its animation is
                                    // cleared and disposed on the UI thread.
                                    handCards.Visibility = ViewStates.Invisible;
                                    handCards.ClearAnimation();
                                    animationStyle.Dispose();
                                });

                                PostCardDealt();
                            };
                        }
                        else
                        {
                            // The other cards only clear and dispose their animation, so their
                            // image stays visible at the seat.
                            animationStyle.AnimationEnd += (a, b) =>
                            {
                                handCards.ClearAnimation();
                                animationStyle.Dispose();
                            };
                        }
                    }
                }
                else
                {
                    PostCardDealt();
                }
                // The deal sound is played whether or not the cards were animated.
                PlayAudio("CARDDEALT");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, ex, "AnimCardDealt");
            }
        }

        /// <summary>
        /// Finishes a deal: the IsCardDealt guard lets only the first call per hand clear the
        /// dealing and new-game flags and redraw the seats, so a second call before the flag is
        /// reset does nothing.
        /// </summary>
        public void PostCardDealt()
        {
            LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "AnimCardDealt",
                        "Card distribute animation end.", CurrentViewModel.RoomName);
            if (!CurrentViewModel.IsCardDealt)
            {
                CurrentViewModel.IsCardDealt = true;
                CurrentViewModel.IsCardDealtAnimationGoing = false;
                CurrentViewModel.IsNewGameStart = false;
                DisplaySeatsState(false, false, true);
            }
        }

        /// <summary>
        /// Remove Hand Card when two players are playing in sitout mode.
        /// </summary>
        private void RemoveHandCardOnSitoutMode()
        {
            // Counts occupied seats with a real player id whose status is ACTIVE or
            // ACTIVE_POST_BB. With one such player or none, the hand cards are removed.
            int playerPlaying = CurrentViewModel.Seats.Count(a => a.occupied &&
                                                                    a.playerId > 0 &&
                                                                    (a.playing == (int)PlayingStatus.ACTIVE ||
                                                                    a.playing == (int)PlayingStatus.ACTIVE_POST_BB));
            if (playerPlaying <= 1)
            {
                RemoveHandCards(false);
            }
        }

        #region Bet SeekBar events

        /// <summary>
        /// Call when Bet SeekBar value changed
        /// </summary>
        /// <param name="seekBar">SeekBar</param>
        /// <param name="progress">progress in a seekbar</param>
        /// <param name="FromUser">Defines if seekbar is changed from code or by user action</param>
        public void OnProgressChanged(SeekBar seekBar, int progress, bool FromUser)
        {
            int seekBarId = seekBar.Id;
            // Only the all-in slider is handled; events from any other SeekBar are ignored.
            if (seekBarId != Resource.Id.seekbar_Game_Allin) return;
        
            {
                if (CurrentViewModel.playerActionChoice != null)
                {
                    var raiseTolabel = CurrentViewModel.raiseTo;
                    string RaiseButtonText = "";
                    // The label prefix keeps the current wording of the raise button: "BET" if its
                    // text already contains bet, otherwise "RAISE TO".
                    if (btnRaise.Text.Contains("BET") || btnRaise.Text.Contains("bet"))
                    {
                        RaiseButtonText = "BET \n";
                    }
                    else
                    {
                        RaiseButtonText = "RAISE TO \n";
                    }
                    // The slider position is stored on the view model so that the chosen amount is
                    // kept outside the widget.
                    CurrentViewModel.allinSeekbarPosition = seekBarAllin.Progress;
                    int intPos = seekBarAllin.Progress;
                    // Slider progress is an amount added on top of raiseTo, the minimum raise. A
                    // position of zero or below snaps the slider to zero and labels the button
                    // with raiseTo alone.
                    if (intPos <= 0)
                    {
                        seekBarAllin.Progress = 0;
                        btnRaise.Text = RaiseButtonText + raiseTolabel.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    else
                    {
                        if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            Console.WriteLine("RaiseButtonText:" + RaiseButtonText + " seekBarAllin.Progress:" + seekBarAllin.Progress.ToString() + " (f)raiseTolabel:" + ((float)raiseTolabel).ToString() + " raiseTolabel:" + raiseTolabel.ToString());
                            // On decimal tables the integer progress goes through
                            // getConvertedIntIntoFloatValue before being added to raiseTo as a
                            // float. On other tables, progress 50 with raiseTo 200 labels the
                            // button "RAISE TO" followed by 250.
                            btnRaise.Text = RaiseButtonText + ((seekBarAllin.Progress.getConvertedIntIntoFloatValue()) + (float)raiseTolabel).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                            Console.WriteLine("Answer1:" + RaiseButtonText + ((seekBarAllin.Progress.getConvertedIntIntoFloatValue()) + (float)raiseTolabel).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                        }
                        else
                        {
                            btnRaise.Text = RaiseButtonText + ((seekBarAllin.Progress) + raiseTolabel).ToString().ToIndianFormat();
                        }
                    }
                    // When raiseTo already equals raiseToHigh there is no room to raise further,
                    // so the label falls back to raiseTo whatever the slider shows.
                    if (CurrentViewModel.raiseTo == CurrentViewModel.raiseToHigh)
                    {
                        btnRaise.Text = RaiseButtonText + raiseTolabel.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    }
                    // While the manual keypad is hidden, manualKeypadEntry and its text field
                    // follow the slider using the same sum as the label, rounded to two decimals.
                    // At the high limit the entry is pinned to raiseTo.
                    if (llKeypad.Visibility == ViewStates.Gone)
                    {
                        if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            CurrentViewModel.manualKeypadEntry = Convert.ToDouble(Math.Round(Convert.ToDouble(seekBarAllin.Progress.getConvertedIntIntoFloatValue()), 2)) + CurrentViewModel.raiseTo;
                        }
                        else
                        {
                            CurrentViewModel.manualKeypadEntry = seekBarAllin.Progress + CurrentViewModel.raiseTo;
                        }
                        if (CurrentViewModel.raiseTo == CurrentViewModel.raiseToHigh)
                        {
                            CurrentViewModel.manualKeypadEntry = CurrentViewModel.raiseTo;
                        }
                        Console.WriteLine("CurrentViewModel.manualKeypadEntry:" + Math.Round(CurrentViewModel.manualKeypadEntry, 2).ToString());
                        txtKeypadEntry.Text = Math.Round(CurrentViewModel.manualKeypadEntry, 2).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        txtKeypadEntry.SetTextColor(Color.White);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the progress only for the seekBarAllin id; the value is not used afterwards.
        /// </summary>
        public void OnStartTrackingTouch(SeekBar seekBar)
        {
            int seekBarId = seekBar.Id;
            if (seekBarId != Resource.Id.seekBarAllin)
                return;
            {
                var seekBarPosition = seekBar.Progress;
            }
        }
        
        public void OnStopTrackingTouch(SeekBar seekBar)
        {
        }
        #endregion

        /// <summary>
        /// Disables audio on app close.
        /// </summary>
        public void DisableAudio()
        {
            // Stops and resets the shared player and drops the reference, so the next PlayAudio
            // call builds a new one.
            if (mediaPlayer != null)
            {
                mediaPlayer.Stop();
                mediaPlayer.Reset();
                mediaPlayer = null;
            }
        }

        /// <summary>
        /// Plays Table Audio on game start, read message, accept invite, etc.
        /// </summary>
        /// <param name="Action">Audio Type.</param>
        public void PlayAudio(string Action)
        {
            try
            {
                // No sound or vibration while the app or this fragment is in the background. The
                // one exception is "HURRYUP", which still plays when only the fragment is
                // backgrounded.
                if (GlobalApp.Current.IsAppInBackground || (CurrentViewModel.IsFragmentInBackGround && Action != "HURRYUP"))
                {
                    return;
                }

                // Vibration is checked before the mute setting, so it still happens on the
                // player's turn when sound is muted.
                if (UserPrefrences.ISVIBRATEENABLED && vibrator != null && CurrentViewModel.IsMyTurn)
                {
                    vibrator.Vibrate(500);
                }

                if (UserPrefrences.SOUNDMUTE || CurrentViewModel.IsSoundDisable)
                {
                    return;
                }

                // An existing player is stopped and reset; with none, a new one is made, so
                // previousPlayer below is never null.
                if (mediaPlayer != null)
                {
                    mediaPlayer.Stop();
                    mediaPlayer.Reset();
                }
                else
                {
                    mediaPlayer = new MediaPlayer();
                }

                if (mediaPlayer != null)
                {
                    var previousPlayer = mediaPlayer;
                    // Action is upper-cased, so the names match in any case. Each known name
                    // creates a new player for its raw resource; "RAISE", "BET" and "ALLIN" share
                    // the bet sound.
                    switch (Action.ToUpper())
                    {
                        case "GAMESTART":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.GameStart);
                            break;
                        case "CALL":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Call);
                            break;
                        case "RAISE":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Bet);
                            break;
                        case "CHECK":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Check);
                            break;
                        case "FOLD":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Fold);
                            break;
                        case "BET":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Bet);
                            break;
                        case "TURN":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.YourTurn);
                            // Records that the turn sound has been played.
                            IsTurnAudioPlayed = true;
                            break;
                        case "ALLIN":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Bet);
                            break;
                        case "CARDDEALT":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.CardDealt);
                            break;
                        case "WINNER":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Winner);
                            break;
                        case "LOSSER":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Loser);
                            break;
                        case "WINCHIPS":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.WinChips);
                            break;
                        case "HURRYUP":
                            mediaPlayer = MediaPlayer.Create(mActivity, Resource.Raw.Hurryup);
                            break;
                        default:
                            // An unknown action returns before the old player is released, leaving
                            // the reset player in the field.
                            return;
                    }
                    // The previous player is released only after its replacement is assigned.
                    // MediaPlayer.Create returns null when it fails, hence the check before Start.
                    previousPlayer.Release();
                    if (mediaPlayer != null)
                    {
                        mediaPlayer.Start();
                    }
                }

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SOUND, e, "PlayAudio");
            }

        }

        /// <summary>
        /// when app comes from background this function execute.
        /// </summary>
        public void FragmentInBackGround(bool val = false)
        {
            if (CurrentViewModel != null)
            {
                CurrentViewModel.IsFragmentInBackGround = val;
            }
        }

        /// <summary>
        /// when new Bounty event has been won
        /// </summary>
        public void OnBountyUpdate()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Tournament ("MTT") bounties show the count and amount. The counter appears
                    // only while the player is seated and at most one of the rebuy timer, final
                    // add-on message and admin message is visible. Example: rebuy timer and admin
                    // message both visible give Count 2, which hides it.
                    if (CurrentViewModel.BountyCount > 0 && CurrentViewModel.roomInfo.gameType == "MTT")
                    {
                        txtBountyCount.Text = MsgConstant.BOUNTY_COUNTER + CurrentViewModel.BountyCount.ToString();
                        txtBountyAmount.Text = MsgConstant.BOUNTY_AMOUNT_VIP + CurrentViewModel.BountyAmount.ToString().ToIndianFormat();

                        int Count = 0;

                        if (txtRebuyTimerLeft.Visibility == ViewStates.Visible)
                        {
                            Count = Count + 1;
                        }
                        if (txtFinalAddOnRunningOnAnotherTableMsg.Visibility == ViewStates.Visible)
                        {
                            Count = Count + 1;
                        }
                        if (txtAdminMsg.Visibility == ViewStates.Visible)
                        {
                            Count = Count + 1;
                        }
                        if (CurrentViewModel.IsTakeSeat && Count <= 1)
                        {
                            layoutBountyCounter.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            layoutBountyCounter.Visibility = ViewStates.Gone;
                        }
                    }
                    else if (CurrentViewModel.promotionData != null && CurrentViewModel.promotionData.respData != null && CurrentViewModel.promotionData.respData.bountyData.isEnable)
                    {
                        layoutBountyCounter.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        layoutBountyCounter.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BOUNTY, ex, "OnBountyUpdate");
                }
            });
        }

        /// <summary>
        /// User Sits out/Back response(success,failure)
        /// </summary>
        public void OnSitOutResponse()
        {
            mActivity.RunOnUiThread(() =>
            {
                // Tournament games ("MTT" or "STT") refresh the sit-out status first, whoever the
                // response is for.
                if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                {
                    UpdatePlayerSitoutStatus();
                }
                // Everything after this applies only when the response is for the local player.
                if (CurrentViewModel.sitOutEntity != null && CurrentViewModel.sitOutEntity.PlayerId == GlobalApp.Current.GetMyPlayerId)
                {
                    // Branch for a player who is sitting out or has asked to.
                    if (CurrentViewModel.IsSitOutModeActive || CurrentViewModel.IsSitoutRequested)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SITOUT, "OnSitOutResponse",
                                "Show sitout status", CurrentViewModel.RoomName);
                        if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                        {
                            RoundEndActionPanelVisibility();
                            if (CurrentViewModel.IsMyTurn)
                            {
                                // On the player's own turn in a tournament, sitting out acts
                                // automatically: fold when there is an amount to call, otherwise
                                // check.
                                if (CurrentViewModel.playerActionChoice.callAmountDecimal > 0)
                                {
                                    SendActionCall((int)PlayerActionCategory.FOLD, 0, CurrentViewModel.GameStateKey,
                                        CurrentViewModel.RoomName, false);
                                }
                                else
                                {
                                    SendActionCall((int)PlayerActionCategory.CHECK, CurrentViewModel.playerActionChoice.callAmountDecimal, CurrentViewModel.GameStateKey,
                                        CurrentViewModel.RoomName, false);
                                }
                            }
                        }
                        else
                        {
                            // Ring games enable the sit-out options from IsEnableSitoutButton and
                            // start the countdown when seconds remain.
                            sitoutSetting.isEnabled = CurrentViewModel.IsEnableSitoutButton;
                            sitoutNextHandSetting.isEnabled = CurrentViewModel.IsEnableSitoutButton;
                            if (CurrentViewModel.SitoutTimer > 0)
                            {
                                InitiateSitOutTimer(CurrentViewModel);
                            }
                            if (CurrentViewModel.IsSitOutModeActive)
                            {
                                ShowImBackButton();
                            }
                        }
                    }
                    else if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                    {
                        if (CurrentViewModel.IsMyTurn)
                        {
                            ManageUserTurnPanel(CurrentViewModel.playerActionChoice, GetMyChipsLeft());
                        }
                        else if (CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count > 0)
                        {
                            ShowAutoActionButtons();
                        }
                        ShowImBackButton();
                    }
                    else
                    {
                        if (CurrentViewModel.SitoutTimer > 0)
                        {
                            InitiateSitOutTimer(CurrentViewModel);
                        }
                        sitoutSetting.isEnabled = CurrentViewModel.IsEnableSitoutButton;
                        sitoutNextHandSetting.isEnabled = CurrentViewModel.IsEnableSitoutButton;
                        btnImBack.Visibility = ViewStates.Gone;

                        // A player who owes the big blind and has no hole cards yet gets the Post
                        // BB footer, unless auto-post is on. The message text follows the checkbox
                        // state.
                        if (CurrentViewModel.IsPostBB && CurrentViewModel.ActiveHoleCards == null)
                        {
                            if (!UserPrefrences.ISAUTOPOSTBB)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.POSTBB, "OnSitOutResponse", "llPostBBContainer show",
                                                CurrentViewModel.RoomName);
                                footerBasicOuter.Visibility = ViewStates.Visible;
                                footerBasic.Visibility = ViewStates.Gone;
                                llPostBB.Visibility = ViewStates.Visible;
                                footeruserturn.Visibility = ViewStates.Gone;
                                llPostBBContainer.Visibility = ViewStates.Visible;
                                HideJoinWaitlist();
                                btnshowcard.Visibility = ViewStates.Gone;
                                txtautopostbbmsg.Text = chkPostBB.Checked ? MsgConstant.PostBBUnCheckMsg : MsgConstant.PostBBCheckMsg;
                            }
                        }
                        else if (!CurrentViewModel.IsMyTurn && CurrentViewModel.IsGameRestart)
                        {
                            // When the game restarts and it is not the player's turn, an ACTIVE or
                            // ACTIVE_POST_BB player no longer owes the big blind and gets the
                            // auto-action buttons.
                            if (CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE || CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB)
                            {
                                CurrentViewModel.IsPostBB = false;
                                ShowAutoActionButtons();
                            }
                        }
                    }
                    // These last steps run for every response addressed to the local player,
                    // whichever branch was taken above.
                    if (CurrentViewModel.isTableSettingOpened)
                    {
                        ShowSitout();
                    }
                    UpdateSitoutTableForAllRingGames();
                    HidePostBBChk();
                }
            });
        }
        public void HidePostBBChk()
        {
            // The Post BB checkbox container is hidden in tournament games ("MTT" or "STT").
            if (CurrentViewModel.roomInfo.gameType.ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.ToUpper() == "STT")
            {
                llPostBBContainer.Visibility = ViewStates.Gone;
            }
        }
        private void InitiateSitOutTimer(GameModel gamemodel, double milliSecTimeStamp = 0)
        {
            // Any running countdown on the model is disposed first, so each model has only one
            // timer ticking.
            if (gamemodel.SitOutTimer != null)
            {
                LogManager.WriteToFile(LogManager.LogTags.SITOUT, "SitOutTimer",
                                        "Stopping older sit out timer", gamemodel.RoomName);
                gamemodel.SitOutTimer.Dispose();
                gamemodel.SitOutTimer = null;
            }

            // The deadline is the current time plus the seconds in CurrentViewModel.SitoutTimer.
            // Ticks show the time left to this deadline rather than the counter.
            gamemodel.sitoutTimeoutTime = DateTime.Now.AddSeconds(CurrentViewModel.SitoutTimer);
            // Setting Enabled starts a 1000 ms System.Timers.Timer, which repeats by default.
            // Elapsed runs on a thread-pool thread, not on the UI thread.
            gamemodel.SitOutTimer = new System.Timers.Timer(1000);
            gamemodel.SitOutTimer.Enabled = true;
            gamemodel.SitOutTimer.Elapsed += (objsender, erg) =>
            {
                sitOutTimer_Elapsed(objsender, erg, gamemodel);
            };
        }

        private void sitOutTimer_Elapsed(object sender, ElapsedEventArgs e, GameModel gamemodel)
        {
            // Each tick takes one second off the counter. While it is above zero, the time left is
            // shown as mm:ss. Example: 90 seconds left gives "01:30"; any whole hours are not
            // shown.
            CurrentViewModel.SitoutTimer--;
            if (CurrentViewModel.SitoutTimer > 0)
            {
                var timeDifference = gamemodel.sitoutTimeoutTime - DateTime.Now;
                string timer = timeDifference.Minutes.ToString("00") + ":" + timeDifference.Seconds.ToString("00");
                SitOutTimeProgress(timer, CurrentViewModel.SitoutTimer);
            }
            else
            {
                // At zero the timer is disposed and removed from the model, and the controller is
                // told that the room's sit-out time has expired.
                gamemodel.SitOutTimer.Dispose();
                gamemodel.SitOutTimer = null;
                GameController.Current.SendSitoutTimeExpiry(true, gamemodel.RoomName);
            }
        }
        #endregion Animation
    }
}
