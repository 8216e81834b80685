/*
 * Updates the game table's view for four jobs: redrawing a seat's face-down hand after a restart,
 * reacting to a lost, resumed, retried or failed connection, resetting table state when a game
 * starts, and rebuilding the pot amount labels. Most public entry points wrap their work in
 * mActivity.RunOnUiThread, so network callbacks can call them from any thread. The methods share
 * CurrentViewModel as their state. GameTimerExecute sets IsGameRestart, and ShowCardsOnPlayerAway
 * draws only once that flag is set. Both pot methods clear LLPotWrapper and then refill it with
 * one or two rows of labels built by GetPotLabels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Speech;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Helpers;
using MonoPoker.Priridor.models;
using Newtonsoft.Json;
using Square.Picasso;
using static MonoPoker.Global.GameApplication;
using MonoPoker.Global;

using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Util;
using MonoPoker.Utilities;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.common;
using MonoPoker.Controllers.Popups;
using poker;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Game Timer Execute & Card Distributed to Players - (For Cards Away For Player Network Issue)

        /// <summary>
        /// Redraws the card-back image on one player's seat and makes it visible. It acts only when
        /// the player has a positive seat id and a seat entry whose playing value is 0 or 4, and
        /// only when the game has restarted and cards are dealt. The image depends on the back-card
        /// theme, the fold state, the ring variant and which side of the table the seat is on.
        /// </summary>
        private void ShowCardsOnPlayerAway(int playerId = -1)
        {
            int seatId = this.GetSeatId(playerId);
            // A seat id of zero or less means the player gets no seat lookup, so the method ends
            // without touching any view.
            if (seatId > 0)
            {
                // Stays -1 when Seats is null or holds no entry for this player, and -1 fails the
                // 0/4 test below, so such players are skipped.
                int playing = -1;
                if (CurrentViewModel.Seats != null && CurrentViewModel.Seats.Any(a => a.playerId == playerId))
                {
                    // The Any check above guarantees a match, so FirstOrDefault returns that seat
                    // and not a default.
                    playing = CurrentViewModel.Seats.Where(a => a.playerId == playerId).FirstOrDefault().playing;
                }
                if (playing == 0 || playing == 4)
                {
                    // IsGameRestart is set by GameTimerExecute in this file. Both flags must be
                    // true, so before a game start or before the deal nothing is redrawn.
                    if (CurrentViewModel.IsGameRestart && CurrentViewModel.IsCardDealt)
                    {
                        // Each seat's container is found through its resource name built from the
                        // seat number. For example, seat 3 resolves the id named "RLSeatHolder3"
                        // in the app package.
                        string relativeId = "RLSeatHolder" + seatId;
                        RelativeLayout seatLayout;
                        int id = mActivity.Resources.GetIdentifier(relativeId, "id", mActivity.PackageName);
                        // The null check below covers a seat number with no matching layout in the
                        // current table view.
                        seatLayout = v.FindViewById<RelativeLayout>(id);
                        if (seatLayout != null)
                        {
                            // The child views are looked up inside seatLayout, so the hand, name
                            // and money views come from this seat and not from another seat that
                            // shares the same child id names.
                            int idCard = mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                            TextView PlayerCards = seatLayout.FindViewById<TextView>(idCard);

                            int idTimer = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                            RelativeLayout TimerCircle = seatLayout.FindViewById<RelativeLayout>(idTimer);

                            int idName = mActivity.Resources.GetIdentifier(seatUserName, "id", mActivity.PackageName);
                            int idMoney = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                            TextView TVPlayerName = seatLayout.FindViewById<TextView>(idName);
                            TextView TVPlayerMoney = seatLayout.FindViewById<TextView>(idMoney);

                            #region Seat Card Images
                            // Picks the drawable name prefix for the active back-card theme, with
                            // "card_back_" as the default. A suffix is added below, so theme
                            // BCard3 with an unfolded Omaha hand on a high seat gives
                            // "card_type3_back_omaha_left".
                            string color = "card_back_";
                            if (CardThemeColor.currentBCTheme == BackCardSettings.BCard2)
                                color = "card_type2_back_";
                            else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard3)
                                color = "card_type3_back_";
                            else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard4)
                                color = "card_type4_back_";

                            // Three outcomes: an entry set to true draws the folded look, an entry
                            // set to false draws the normal look, and no entry at all also draws
                            // the normal look.
                            if (CurrentViewModel.FoldedPlayers.ContainsKey(seatId))
                            {
                                // A folded player's name and money are greyed with #696969, and
                                // each drawable name gets a "fold_" part after the theme prefix.
                                if (CurrentViewModel.FoldedPlayers[seatId])
                                {
                                    TVPlayerName.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                    TVPlayerMoney.SetTextColor(Android.Graphics.Color.ParseColor("#696969"));
                                    // A null or empty variant is handled as hold'em. This test
                                    // must come first because every later branch calls Trim on
                                    // ringVariant.
                                    if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                                    {
                                        // Seats numbered up to LeftCardDisplay take the "_right"
                                        // image and higher seats take the "_left" image. The same
                                        // split is used in every branch of this method.
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_holdem_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_holdem_left", "drawable", mActivity.PackageName));
                                    }
                                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                                    {
                                        // Under RING_CP, a player listed in disCardedPlayerIds is
                                        // drawn with the hold'em image, and any other player with
                                        // the pineapple image. The variant is compared after Trim
                                        // and ToUpper, so case and padding in the room value do
                                        // not matter.
                                        if (CurrentViewModel.disCardedPlayerIds.ContainsKey(playerId))
                                        {
                                            if (seatId <= LeftCardDisplay)
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_holdem_right", "drawable", mActivity.PackageName));
                                            else
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_holdem_left", "drawable", mActivity.PackageName));
                                        }
                                        else
                                        {
                                            if (seatId <= LeftCardDisplay)
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_pineapple_right", "drawable", mActivity.PackageName));
                                            else
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_pineapple_left", "drawable", mActivity.PackageName));
                                        }
                                    }
                                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA
                                    || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                                    {
                                        // OMAHA and OMAHA_HL rooms share the same omaha images.
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_omaha_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_omaha_left", "drawable", mActivity.PackageName));
                                    }
                                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                                    {
                                        // OMAHA_5 has its own omaha5 images.
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_omaha5_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_omaha5_left", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        // Any variant not matched above falls back to the hold'em
                                        // images.
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_holdem_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "fold_holdem_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else
                                {
                                    // Resets the name to white and the money to #FECB31, so a seat
                                    // greyed in an earlier hand returns to normal when its entry
                                    // is false.
                                    TVPlayerName.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                                    TVPlayerMoney.SetTextColor(Android.Graphics.Color.ParseColor("#FECB31"));
                                    if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                                    {
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_left", "drawable", mActivity.PackageName));
                                    }
                                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                                    {
                                        if (CurrentViewModel.disCardedPlayerIds.ContainsKey(playerId))
                                        {
                                            if (seatId <= LeftCardDisplay)
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_right", "drawable", mActivity.PackageName));
                                            else
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_left", "drawable", mActivity.PackageName));
                                        }
                                        else
                                        {
                                            if (seatId <= LeftCardDisplay)
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "pineapple_right", "drawable", mActivity.PackageName));
                                            else
                                                PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "pineapple_left", "drawable", mActivity.PackageName));
                                        }
                                    }
                                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA
                                    || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                                    {
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha_left", "drawable", mActivity.PackageName));
                                    }
                                    else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                                    {
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha5_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha5_left", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_left", "drawable", mActivity.PackageName));
                                    }
                                }
                            }
                            else
                            {
                                // A seat with no FoldedPlayers entry gets the same colours and
                                // images as one whose entry is false.
                                TVPlayerName.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                                TVPlayerMoney.SetTextColor(Android.Graphics.Color.ParseColor("#FECB31"));
                                if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                                {
                                    if (seatId <= LeftCardDisplay)
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_right", "drawable", mActivity.PackageName));
                                    else
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_left", "drawable", mActivity.PackageName));
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                                {
                                    if (CurrentViewModel.disCardedPlayerIds.ContainsKey(playerId))
                                    {
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_left", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        if (seatId <= LeftCardDisplay)
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "pineapple_right", "drawable", mActivity.PackageName));
                                        else
                                            PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "pineapple_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA
                                    || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                                {
                                    if (seatId <= LeftCardDisplay)
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha_right", "drawable", mActivity.PackageName));
                                    else
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha_left", "drawable", mActivity.PackageName));
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                                {
                                    if (seatId <= LeftCardDisplay)
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha5_right", "drawable", mActivity.PackageName));
                                    else
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "omaha5_left", "drawable", mActivity.PackageName));
                                }
                                else
                                {
                                    if (seatId <= LeftCardDisplay)
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_right", "drawable", mActivity.PackageName));
                                    else
                                        PlayerCards.SetBackgroundResource(mActivity.Resources.GetIdentifier(color + "holdem_left", "drawable", mActivity.PackageName));
                                }
                            }
                            // Set after every branch, so the hand becomes visible even if it was
                            // hidden before this call.
                            PlayerCards.Visibility = ViewStates.Visible;
                            #endregion
                        }
                    }
                }
            }
        }

        #endregion
        #region TOPUP Response

        /// <summary>
        /// Runs ShowTopUpStatus on the UI thread, so a top-up response arriving on a network thread
        /// can update the views.
        /// </summary>
        public void TopUpReponse()
        {
            mActivity.RunOnUiThread(() =>
            {
                ShowTopUpStatus();
            });
        }
        #endregion

        #region Connection Lost - GameFragment
        /// <summary>
        /// Shows the network alert in "msg" mode with the reason passed in, marshalled onto the UI
        /// thread.
        /// </summary>
        public void OnConnectionLost(string Reason)
        {
            mActivity.RunOnUiThread(() =>
            {
                ShowNetworkAlertBox("Connection", Reason, "msg");
            });
        }
        /// <summary>
        /// After the connection comes back, this removes the reconnection banner and closes the
        /// main menu. It replays a round end that was in progress, shows the disaster-recovery
        /// alert if its timer is running, and then calls HandChallengeConnection. Any exception is
        /// logged and not rethrown, so a failure here does not crash the UI thread.
        /// </summary>
        public void OnConnectionResume()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    ReconnectionHolderTop.RemoveAllViews();
                    ReconnectionHolderTop.Visibility = ViewStates.Gone;
                    CloseMainMenu();
                    //Round End Execute
                    if (CurrentViewModel != null && CurrentViewModel.IsWinnerExecuting)
                    {
                        // The round-end flags for this room are cleared before RoundEndExecute
                        // runs again, so the replay starts from a reset state.
                        GameController.Current.ClearFlagsOnRoundEnd(ROOMNAME);
                        RoundEndExecute(0, ROOMNAME);
                    }
                    // Checked after the round-end replay, so the disaster-recovery alert is shown
                    // last, above whatever RoundEndExecute puts on screen.
                    if (CurrentViewModel != null && CurrentViewModel.IsDisasterTimerRunning)
                    {
                        ShowNetworkAlertBox("", "", "disaster_recovery");
                    }
                    HandChallengeConnection();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GameFragment:OnConnectionResume");
                }
            });
        }
        /// <summary>
        /// Clears seat-click and top-up dialog state, empties the popup holders and dismisses the
        /// responsible-gaming popup. It touches views without RunOnUiThread, so the caller must
        /// already be on the UI thread.
        /// </summary>
        public void CloseResponsibleGamingPopup_InCaseOf_Reconnection()
        {
            // Only STT rooms reset the seat-click fields, so a seat chosen before the reconnect
            // does not stay selected.
            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
            {
                CurrentViewModel.IsSttSitClicked = false;
                CurrentViewModel.SttSeatClicked = 0;
                CurrentViewModel.SeatClicked = false;
            }
            CurrentViewModel.IsTopUpDialog = false;

            SetFullPopUpContentHolder();
            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.Visibility = ViewStates.Gone;
            }
            // The field is set to null after Dismiss, so later code that tests
            // responsibleGamingPopup sees that no popup is open.
            if (responsibleGamingPopup != null)
            {
                responsibleGamingPopup.Dismiss();
                responsibleGamingPopup = null;
            }
            RemoveImmersiveMode(null);
        }
        /// <summary>
        /// Hides the loader, the fold alert and the responsible-gaming popup, then shows a
        /// "Reconnecting" message.
        /// </summary>
        public void OnConnectionRetry()
        {
            GameApplication.Current.GameActivity.HideGameLoader();
            mActivity.RunOnUiThread(() =>
            {
                HideFoldAlert();
                CloseResponsibleGamingPopup(false);
                ShowNetworkAlertBox("Connection", "Reconnecting", "msg");
            });
            // This reset runs on the calling thread outside the posted lambda, so it can take
            // effect before the UI work above has run.
            if (CurrentViewModel.gameStart != null)
            {
                CurrentViewModel.gameStart.StartTime = 0;
            }
        }

        /// <summary>
        /// Unlike the retry message, this alert uses "ok" mode, and its text tells the user to log
        /// in again.
        /// </summary>
        public void OnReconnectionFailure()
        {
            GameApplication.Current.GameActivity.HideGameLoader();
            mActivity.RunOnUiThread(() =>
            {
                ShowNetworkAlertBox("Connection", "Reconnection attempt failed. Please login again.", "ok");
            });
        }
        #endregion

        #region Timer Execute- GameFragment
        /// <summary>
        /// Handles a game start on the UI thread. It cancels any pending token source, clears the
        /// card and seat animations left on the table, and sets IsGameRestart, which
        /// ShowCardsOnPlayerAway requires. It then clears the hand-for-hand message, increments
        /// RoundId, plays the start sound, and refreshes the active seats and seat popup.
        /// </summary>
        public void GameTimerExecute(GameStartEntity gameStartEntity)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Cancels only a source that is not already cancelled. Setting it to null
                    // afterwards means a second game start does not cancel it again.
                    if (tokenSource != null && !tokenSource.IsCancellationRequested)
                    {
                        tokenSource.Cancel();
                        tokenSource = null;
                    }
                    ClearCardAnimation(false); // Cards Animation on game start suppose if it available on tables.  
                    RemoveAnimationOnGameStart(false);
                    CurrentViewModel.IsGameRestart = true;
                    CurrentViewModel.handForHandMessage = string.Empty;

                    int startTime = gameStartEntity.StartTime;
                    string textTimeLeft = string.Concat(startTime.ToString(), " sec");
                    var gameModel = CurrentViewModel;
                    // Goes up by one on every game start, so each start counts as a new round
                    // number.
                    gameModel.RoundId += 1;
                    PlayAudio("GAMESTART");
                    SetActiveSeats();
                    RemoveSeatOptionsPopup();
                }
                catch (System.Exception ex)
                {
                    // Errors are logged under GAMEAREA and swallowed, so a failure partway through
                    // leaves any later steps in this block undone.
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GameTimerExecute in GameFragment");
                }
            });
        }
        #endregion

        #region Table Money Information
        /// <summary>
        /// Builds one pot label as a TextView. The amount is turned into a string with
        /// Convert.ToString and then formatted by ToIndianFormat, using the table's decimal
        /// setting. The text size is in pixels because callers pass a GetDimensionPixelSize value.
        /// Left padding comes from the caller, and right padding is fixed at 10 pixels.
        /// </summary>
        private View GetPotLabels(double amount, LinearLayout.LayoutParams TVParams, Android.Graphics.Drawables.Drawable dr, int TextSize, int paddingLeftPot)
        {
            TextView tv = new TextView(mActivity);
            tv.Text = MonoPoker.Helpers.Extensions.ToIndianFormat(Convert.ToString(amount).ToString(), CurrentViewModel.roomInfo.isDecimalTable);
            tv.Gravity = GravityFlags.Center;
            tv.LayoutParameters = TVParams;
            tv.SetBackgroundDrawable(dr);
            tv.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            tv.SetPadding(paddingLeftPot, 0, 10, 0);
            tv.SetTextColor(Color.ParseColor("#FFFFFF"));
            tv.SetTextSize(ComplexUnitType.Px, TextSize);
            tv.Visibility = ViewStates.Visible;
            return tv;
        }
        /// <summary>
        /// Rebuilds the pot display on the UI thread from PotList followed by SplitCasePotList.
        /// Labels go into one row, or into two rows when there are more than five entries.
        /// </summary>
        public void PotInfoExecute()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Pixel sizes are read from resources on each call, so they follow the current
                    // screen density.
                    int TextSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.font_small);
                    int paddingLeftPot = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.SmallPaddingLeft);
                    int potMarginBottom = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.pot_bottom_margin);
                    if (LLPotWrapper != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.POTINFO, "PotInfoExecute", "Clear table pots.", CurrentViewModel.RoomName);
                        // Removes the labels from the previous call, so repeated pot updates
                        // replace the rows instead of stacking new ones.
                        LLPotWrapper.RemoveAllViews();
                    }

                    // This one params object is assigned to both rows, so both rows are centred
                    // and share the same bottom margin.
                    LinearLayout.LayoutParams LayoutPotParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                             ViewGroup.LayoutParams.WrapContent)
                    {
                        Gravity = GravityFlags.Center,
                    };
                    LayoutPotParams.SetMargins(0, 0, 0, potMarginBottom);

                    LinearLayout PotLeftSide = new LinearLayout(mActivity);
                    PotLeftSide.LayoutParameters = LayoutPotParams;

                    LinearLayout PotRightSide = new LinearLayout(mActivity);
                    PotRightSide.LayoutParameters = LayoutPotParams;


                    LinearLayout.LayoutParams TVParams = new LinearLayout.LayoutParams(
                        ViewGroup.LayoutParams.WrapContent,
                        ViewGroup.LayoutParams.WrapContent);
                    // Each label gets 3-pixel left, top and bottom margins through the shared
                    // TVParams.
                    TVParams.LeftMargin = 3;
                    TVParams.BottomMargin = 3;
                    TVParams.TopMargin = 3;

                    //setting background
                    Android.Graphics.Drawables.Drawable LabelTextBackground = mActivity.Resources.GetDrawable(Resource.Drawable.pot_bg);

                    // ToList makes a new list, so appending the split pots below does not change
                    // PotList itself.
                    List<Pot> displayPot = new List<Pot>();

                    if (CurrentViewModel.PotList != null)
                    {
                        displayPot = CurrentViewModel.PotList.ToList();
                    }
                    if (CurrentViewModel.SplitCasePotList != null)
                    {
                        // Split pots are appended after the main pots. For example, 2 main pots
                        // and 4 split pots give 6 entries, which takes the two-row path.
                        foreach (var item in CurrentViewModel.SplitCasePotList)
                        {
                            displayPot.Add(item);
                        }
                    }

                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, "PotInfoExecute", "Displaying pots:" + displayPot.Count.ToString(), CurrentViewModel.RoomName);
                    if (displayPot != null && displayPot.Count > 0)
                    {
                        // The test counts list entries, not non-zero pots. With five or fewer
                        // entries, every non-zero amount, negative ones included, goes into a
                        // single row.
                        if (displayPot.Count <= 5)
                        {
                            // The loop counter is 1-based, so i - 1 is the list index.
                            for (int i = 1; i <= displayPot.Count; i++)
                            {
                                if (displayPot.ElementAt(i - 1) != null)
                                {
                                    var pot = displayPot.ElementAt(i - 1);
                                    if (pot != null)
                                    {
                                        if (pot.amountDecimal != 0)
                                            PotLeftSide.AddView(GetPotLabels(pot.amountDecimal, TVParams, LabelTextBackground, TextSize, paddingLeftPot));
                                    }
                                }
                            }
                            LLPotWrapper.AddView(PotLeftSide);
                        }
                        else
                        {
                            // Counts how many labels have gone into the left row, so it is capped
                            // at five.
                            int totalPotDisplay = 0;
                            for (int i = 1; i <= displayPot.Count; i++)
                            {
                                if (displayPot.ElementAt(i - 1) != null)
                                {
                                    var pot = displayPot.ElementAt(i - 1);
                                    if (pot != null)
                                    {
                                        if (pot.amountDecimal != 0)
                                        {
                                            // With more than five entries, only positive amounts
                                            // are shown: the first five go left and the rest go
                                            // right. For example, amounts 10, 0, 20, 30, 40, 50,
                                            // 60 put 10 to 50 on the left and 60 on the right.
                                            if (pot.amountDecimal > 0 && totalPotDisplay < 5)
                                            {
                                                totalPotDisplay++;
                                                PotLeftSide.AddView(GetPotLabels(pot.amountDecimal, TVParams, LabelTextBackground, TextSize, paddingLeftPot));
                                            }
                                            else if (pot.amountDecimal > 0)
                                                PotRightSide.AddView(GetPotLabels(pot.amountDecimal, TVParams, LabelTextBackground, TextSize, paddingLeftPot));
                                        }
                                    }
                                }
                            }
                            LLPotWrapper.AddView(PotLeftSide);
                            LLPotWrapper.AddView(PotRightSide);
                        }
                        // Made visible only when there were entries. With no pots, the wrapper
                        // stays empty and keeps its previous visibility.
                        LLPotWrapper.Visibility = ViewStates.Visible;
                    }// POT not null

                }
                catch (Exception ex)
                {
                    // Errors are logged under POTINFO and swallowed, so a failed rebuild can leave
                    // the wrapper cleared.
                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, ex, "PotInfoExecute");
                }
            });
        }
        #endregion

        #region Multi Run Pot

        /// <summary>
        /// Like PotInfoExecute, but it shows only SplitCasePotList, uses the smaller
        /// SmallestPaddingLeft padding, and does nothing while the fragment is in the background.
        /// The try block wraps the RunOnUiThread call itself. When the call comes from another
        /// thread the lambda is posted, so exceptions thrown later inside it are not caught here.
        /// </summary>
        public void PotInfoForMultiRunExecute()
        {
            if (CurrentViewModel.IsFragmentInBackGround)
                return;
            try
            {
                mActivity.RunOnUiThread(() =>
                {
                    int TextSize = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.font_small);
                    int paddingLeftPot = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.SmallestPaddingLeft);
                    int potMarginBottom = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.pot_bottom_margin);
                    if (LLPotWrapper != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.POTINFO, "PotInfoExecute", "Clear table pots.", CurrentViewModel.RoomName);
                        LLPotWrapper.RemoveAllViews();
                    }

                    LinearLayout.LayoutParams LayoutPotParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
                             ViewGroup.LayoutParams.WrapContent)
                    {
                        Gravity = GravityFlags.Center,
                    };
                    LayoutPotParams.SetMargins(0, 0, 0, potMarginBottom);

                    LinearLayout PotLeftSide = new LinearLayout(mActivity);
                    PotLeftSide.LayoutParameters = LayoutPotParams;

                    LinearLayout PotRightSide = new LinearLayout(mActivity);
                    PotRightSide.LayoutParameters = LayoutPotParams;


                    LinearLayout.LayoutParams TVParams = new LinearLayout.LayoutParams(
                        ViewGroup.LayoutParams.WrapContent,
                        ViewGroup.LayoutParams.WrapContent);
                    TVParams.LeftMargin = 3;
                    TVParams.BottomMargin = 3;
                    TVParams.TopMargin = 3;

                    //setting background
                    Android.Graphics.Drawables.Drawable LabelTextBackground = mActivity.Resources.GetDrawable(Resource.Drawable.pot_bg);

                    List<Pot> displayPot = new List<Pot>();
                    // displayPot now points at SplitCasePotList itself rather than a copy. The
                    // method only reads it, so the list is not changed.
                    displayPot = CurrentViewModel.SplitCasePotList;
                    // Logs a count of 0 when there is no split list.
                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, "PotInfoForMultiRunExecute", "Displaying pots:" + (displayPot != null ? displayPot.Count : 0).ToString(), CurrentViewModel.RoomName);
                    // Unlike PotInfoExecute, this test also checks LLPotWrapper, so a missing
                    // wrapper skips the rebuild instead of failing on AddView.
                    if (LLPotWrapper != null && displayPot != null && displayPot.Count > 0)
                    {
                        // Same rule as PotInfoExecute: five or fewer entries give one row, with
                        // zero amounts skipped and negative ones kept.
                        if (displayPot.Count <= 5)
                        {
                            for (int i = 1; i <= displayPot.Count; i++)
                            {
                                if (displayPot.ElementAt(i - 1) != null)
                                {
                                    var pot = displayPot.ElementAt(i - 1);
                                    if (pot != null)
                                    {
                                        if (pot.amountDecimal != 0)
                                            PotLeftSide.AddView(GetPotLabels(pot.amountDecimal, TVParams, LabelTextBackground, TextSize, paddingLeftPot));
                                    }
                                }
                            }
                            LLPotWrapper.AddView(PotLeftSide);
                        }
                        else
                        {
                            int totalPotDisplay = 0;
                            for (int i = 1; i <= displayPot.Count; i++)
                            {
                                if (displayPot.ElementAt(i - 1) != null)
                                {
                                    var pot = displayPot.ElementAt(i - 1);
                                    if (pot != null)
                                    {
                                        // There is no separate non-zero test here, but requiring
                                        // amounts above zero has the same effect: zero and
                                        // negative pots are skipped, and the first five positive
                                        // pots go into the left row.
                                        if (pot.amountDecimal > 0 && totalPotDisplay < 5)
                                        {
                                            totalPotDisplay++;
                                            PotLeftSide.AddView(GetPotLabels(pot.amountDecimal, TVParams, LabelTextBackground, TextSize, paddingLeftPot));
                                        }
                                        else if (pot.amountDecimal > 0)
                                            PotRightSide.AddView(GetPotLabels(pot.amountDecimal, TVParams, LabelTextBackground, TextSize, paddingLeftPot));
                                    }
                                }
                            }
                            LLPotWrapper.AddView(PotLeftSide);
                            LLPotWrapper.AddView(PotRightSide);
                        }
                        // As in PotInfoExecute, the wrapper is shown only when split pots exist.
                        LLPotWrapper.Visibility = ViewStates.Visible;
                    }// POT not null
                });
            }
            catch (Exception ex)
            {
                // Logged under POTINFO with this method's name, so its failures can be told apart
                // from those in PotInfoExecute.
                LogManager.WriteToFile(LogManager.LogTags.POTINFO, ex, "PotInfoForMultiRunExecute");
            }
        }


        #endregion

    }
}
