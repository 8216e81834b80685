/*
 * Drives tournament deal-making, the settings popup, the ring-game waitlist, the card-discard flow
 * and a full rebuild of the table from the view model, all inside the GameFragment partial class.
 * CurrentViewModel holds the state every method reads and writes, and GameController.Current
 * carries each request to the server. View changes are posted through mActivity.RunOnUiThread,
 * while DisplayGameState also starts many Task.Run blocks that run side by side in no fixed order.
 * The discard flow needs a set order: a footer card click sends the selection and enables the
 * discard button, and a discard click then matches that selection against the hole cards and sends
 * it.
 */
#region Using Directives

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using common;
using MonoPoker.Priridor.models;
using MonoPoker.Adapters.Tourney;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using poker;
using Sfs2X.Entities;
using static Android.Views.View;
using Org.Json;



#endregion

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment,
        SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Posts a deal-making action for the current room using the fixed flag pattern (false,
        /// false, true, true). UpdateDealMakingPopUpStatus attaches this handler to btnAccept and
        /// removes it again.
        /// </summary>
        private void Accept_Click (object sender, EventArgs e)
        {
            // The request is sent from inside a UI-thread post, so it runs after any UI work
            // already queued.
            mActivity.RunOnUiThread (() =>
            {
                GameController.Current.SendMttDealMakingAction (CurrentViewModel.roomInfo.roomName, false, false, true, true);
            });
        }

        /// <summary>
        /// Refreshes the deal switch strip from CurrentViewModel.DealSwitchStatus. For a seated
        /// player with total 5 and requestedPlayers [12, 40], where MyPlayerID is 40, the strip
        /// shows 5 and 2 and the switch shows "on". For a player who is not seated, the strip is
        /// hidden and the popup closes once the deal has succeeded.
        /// </summary>
        public void ShowDealMakingSwitchBox ()
        {
            if (CurrentViewModel.IsTakeSeat)
            {
                mActivity.RunOnUiThread (() =>
                {
                    try
                    {
                        // When the status is null or total is 0, nothing changes, so whatever
                        // visibility was set before stays in place.
                        if (CurrentViewModel.DealSwitchStatus != null && CurrentViewModel.DealSwitchStatus.total > 0)
                        {
                            if (CurrentViewModel.DealSwitchStatus.dealSuccess)
                            {
                                // A successful deal hides the strip and resets the switch to its
                                // "off" image.
                                LLDealMakingSwitch.Visibility = ViewStates.Gone;
                                imgSwitchOff.Visibility = ViewStates.Visible;
                                imgSwitchOn.Visibility = ViewStates.Gone;
                                // Clearing dealInfoResponse makes later calls to
                                // UpdateDealMakingPopUpStatus skip their whole body, because that
                                // method requires a non-null response.
                                CurrentViewModel.dealInfoResponse = null;
                            }
                            else
                            {
                                LLDealMakingSwitch.Visibility = ViewStates.Visible;
                                lblToalPlayer.Text = CurrentViewModel.DealSwitchStatus.total.ToString ();
                                // The accepted count shown is the length of requestedPlayers, not
                                // a separate field.
                                lblAcceptedPlayer.Text = CurrentViewModel.DealSwitchStatus.requestedPlayers.Length.ToString ();
                                var myPlayerId = CurrentViewModel.MyPlayerID;
                                // ImageOnOffFlag is kept in step with the visible image, so other
                                // code can read the switch state without touching the views.
                                if (CurrentViewModel.DealSwitchStatus.requestedPlayers.ToList ().Contains (myPlayerId))
                                {
                                    imgSwitchOff.Visibility = ViewStates.Gone;
                                    imgSwitchOn.Visibility = ViewStates.Visible;
                                    CurrentViewModel.ImageOnOffFlag = true;
                                }
                                else
                                {
                                    imgSwitchOff.Visibility = ViewStates.Visible;
                                    imgSwitchOn.Visibility = ViewStates.Gone;
                                    CurrentViewModel.ImageOnOffFlag = false;
                                }
                                
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is logged. Any view updates made before the
                        // failure stay as they are.
                        LogManager.WriteToFile (ex.Message);
                    }
                });
            }
            else
            {
                mActivity.RunOnUiThread (() =>
                {
                    // This branch checks the strip view for null before hiding it, so it still
                    // works before the layout has been bound.
                    if (LLDealMakingSwitch != null)
                    {
                        LLDealMakingSwitch.Visibility = ViewStates.Gone;
                    }

                    if (CurrentViewModel.DealSwitchStatus != null && CurrentViewModel.DealSwitchStatus.dealSuccess)
                    {
                        HideDealMakingPopUp ();
                    }

                });
            }
        }

        /// <summary>
        /// Rebuilds the deal-making popup from dealInfoResponse: it builds a new adapter from
        /// DealInfoDataMapping, writes the footer count line, and then sets up the accept and
        /// reject buttons. The buttons depend on whether the player is seated, on the overall
        /// dealStatus, and on this player's own entry in playerStatusMap. If the response or its
        /// playerPrizeMap is null, nothing changes.
        /// </summary>
        public void UpdateDealMakingPopUpStatus ()
        {
            mActivity.RunOnUiThread (() =>
            {
                try
                {
                    if (CurrentViewModel.dealInfoResponse != null && CurrentViewModel.dealInfoResponse.playerPrizeMap != null)
                    {
                        List<DealMakingModel> DealMakinglist = CurrentViewModel.DealInfoDataMapping();
                        List<DealMakingModel> DealMakinglist1 = new List<DealMakingModel>();

                        // The adapter receives the same list instance that DealInfoDataMapping
                        // returned.
                        DealMakinglist1 = DealMakinglist;

                        DealMakingAdapter dealmakingadapter = new DealMakingAdapter(base.Activity, DealMakinglist1);
                        dealMakingListView.Adapter = dealmakingadapter;

                        // Constant.DealMakingStatus is filled with acceptedCount and the number of
                        // entries in playerStatusMap, for example 3 and 6.
                        footerText.Text = string.Format (Constant.DealMakingStatus, CurrentViewModel.dealInfoResponse.acceptedCount, (CurrentViewModel.dealInfoResponse != null ? CurrentViewModel.dealInfoResponse.playerStatusMap.Count () : 0));

                        if (CurrentViewModel.IsTakeSeat)
                        {
                            if (CurrentViewModel.dealInfoResponse.dealStatus == (int)DealStatus.ACTIVE)
                            {
                                // Removing the handlers before adding them keeps one subscription
                                // per button however often this method runs. In C#, removing a
                                // handler that is not attached does nothing.
                                btnAccept.Click -= Accept_Click;
                                btnReject.Click -= BtnReject_Click;

                                btnAccept.Click += Accept_Click;
                                btnReject.Click += BtnReject_Click;

                                // playerStatus stays 0 when the map is empty or has no key for
                                // this player. TryGetValue also writes 0 on a miss, and the key is
                                // MyPlayerID as a string.
                                int playerStatus = 0;
                                if (CurrentViewModel.dealInfoResponse != null && CurrentViewModel.dealInfoResponse.playerStatusMap.Count > 0)
                                {
                                    CurrentViewModel.dealInfoResponse.playerStatusMap.TryGetValue (CurrentViewModel.MyPlayerID.ToString (), out playerStatus);
                                }

                                // Status 0 leaves both handlers attached once. Status 1 or 2
                                // detaches them and sets the same two backgrounds. Any other value
                                // keeps the handlers that were attached just above.
                                if (playerStatus == 0)
                                {
                                    btnAccept.Click -= Accept_Click;
                                    btnReject.Click -= BtnReject_Click;
                                    btnAccept.Click += Accept_Click;
                                    btnReject.Click += BtnReject_Click;
                                }
                                else if (playerStatus == 1)
                                {
                                    LLAcceptButton.SetBackgroundResource (Resource.Mipmap.Tournament_Accept_btn);
                                    LLRejectButton.SetBackgroundResource (Resource.Mipmap.Tournament_Reject_btn);
                                    btnAccept.Click -= Accept_Click;
                                    btnReject.Click -= BtnReject_Click;
                                }
                                else if (playerStatus == 2)
                                {
                                    LLAcceptButton.SetBackgroundResource (Resource.Mipmap.Tournament_Accept_btn);
                                    LLRejectButton.SetBackgroundResource (Resource.Mipmap.Tournament_Reject_btn);
                                    btnAccept.Click -= Accept_Click;
                                    btnReject.Click -= BtnReject_Click;
                                }
                            }
                            else
                            {
                                // For any deal status other than ACTIVE, the buttons lose their
                                // handlers and the view model's DealMakingTimer is stopped.
                                LLAcceptButton.SetBackgroundResource (Resource.Mipmap.Tournament_Accept_btn);
                                LLRejectButton.SetBackgroundResource (Resource.Mipmap.Tournament_Reject_btn);

                                btnAccept.Click -= Accept_Click;
                                btnReject.Click -= BtnReject_Click;
                                CurrentViewModel.DealMakingTimer.Stop();
                            }
                        }
                        else
                        {
                            // A player who is not seated cannot act, so the popup only closes when
                            // the deal becomes REJECTED or INACTIVE. Any other status leaves it
                            // open.
                            int AcceptRejectStatus = CurrentViewModel.dealInfoResponse.dealStatus;

                            if (AcceptRejectStatus == (int)DealStatus.REJECTED || AcceptRejectStatus == (int)DealStatus.INACTIVE)
                            {
                                //Close dealmaking popup
                                HideDealMakingPopUp ();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(ex.Message);
                }
            });
        }

        private void LlSettingHolder_Click (object sender, EventArgs e)
        {
            CloseSettingPopup ();
        }

        /// <summary>
        /// The button's Selected state decides which way the popup goes: not selected expands it,
        /// selected closes it.
        /// </summary>
        private void BtnSetting_Click (object sender, EventArgs e)
        {
            if (!btnSetting.Selected)
            {
                ExpandSettingPopup ();
            }
            else
            {
                CloseSettingPopup ();
            }
        }
        /// <summary>
        /// Toggles the waitlist, but only when the room's trimmed gameType equals
        /// GlobalApp.Current.RING. Otherwise the click does nothing.
        /// </summary>
        private void btnJoinWaitlist_Click (object sender, EventArgs e)
        {
            if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.gameType.Trim () == GlobalApp.Current.RING)
            {
                mActivity.RunOnUiThread (() =>
                {
                    if (!CurrentViewModel.JoinWaitList)
                    {
                        // JoinWaitList flips as soon as the request is sent, without waiting for a
                        // server reply, so the next click sends the opposite request.
                        GameController.Current.WaitListRequest (true, ROOMNAME);
                        CurrentViewModel.JoinWaitList = true;
                    }
                    else
                    {
                        GameController.Current.WaitListRequest (false, ROOMNAME);
                        CurrentViewModel.JoinWaitList = false;
                        // Only the leave path resets the button label. The join path leaves the
                        // label to other code.
                        btnJoinWaitlist.Text = "Join WaitList";

                        // When ShowAutoBuy is set, leaving the waitlist also runs the exit-room
                        // handler, with null sender and args.
                        if (CurrentViewModel.ShowAutoBuy)
                            btnHdExitRoom_Click (null, null);
                    }
                });
            }
        }

        #region Discarded Card Actions
        /// <summary>
        /// Sends a discard for the card named by selectedCardEntity.SelectedCard. The string is
        /// read as a suit character followed by one or two face characters, so "H10" gives suit "H"
        /// and face "10", and "SK" gives suit "S" and face "K". Afterwards the fade animation is
        /// stopped, the footer cards are disabled and the discard container is hidden.
        /// </summary>
        private void BtnDiscard_Click (object sender, EventArgs e)
        {
            try
            {
                if (CurrentViewModel.ActiveHoleCards != null)
                {
                    // selectedCard starts as a fresh Card, so the request below is sent only when
                    // a matching hole card replaced it with non-null suit and face.
                    Card selectedCard = new Card ();
                    if (CurrentViewModel.selectedCardEntity != null)
                    {
                        if (!string.IsNullOrEmpty (CurrentViewModel.selectedCardEntity.SelectedCard))
                        {
                            char[] selectCardChar = CurrentViewModel.selectedCardEntity.SelectedCard.ToCharArray ();
                            // The apostrophe is a placeholder that the Replace step removes, so a
                            // two-character selection gives a one-character face.
                            char suitText = '\'';
                            char firstFaceChar = '\'';
                            char secondFaceChar = '\'';
                            // Characters after the third are ignored. A one-character string
                            // throws when index 1 is read, the catch logs it, and none of the
                            // cleanup steps below run.
                            if (selectCardChar.Length >= 3)
                            {
                                suitText = selectCardChar[0];
                                firstFaceChar = selectCardChar[1];
                                secondFaceChar = selectCardChar[2];
                            }
                            else
                            {
                                suitText = selectCardChar[0];
                                firstFaceChar = selectCardChar[1];
                            }

                            string MyFaceText = (Convert.ToString (firstFaceChar) + Convert.ToString (secondFaceChar)).Replace ("'", "").Trim ();

                            // A match needs both the face text and the suit text to agree. Because
                            // Any has already succeeded, FirstOrDefault below always finds a card.
                            if (CurrentViewModel.ActiveHoleCards.Any (a => a.face.text == MyFaceText && a.suit.text == Convert.ToString (suitText)))
                            {
                                selectedCard = CurrentViewModel.ActiveHoleCards.Where (a => a.face.text == MyFaceText && a.suit.text == Convert.ToString (suitText)).FirstOrDefault ();
                            }
                        }
                    }

                    if (selectedCard.suit != null && selectedCard.face != null)
                    {
                        // The payload is suit text followed by face text, the same order as the
                        // parsed selection string.
                        GameController.Current.SendDiscardRequest (this.ROOMNAME, GlobalApp.Current.GetMyPlayerId, selectedCard.suit.text + selectedCard.face.text);
                    }
                }

                // The animation is cancelled, disposed and set to null, so later code will not
                // reuse a disposed object.
                if (discardFadeIn != null)
                {
                    discardFadeIn.Cancel ();
                    discardFadeIn.Dispose ();
                    discardFadeIn = null;
                }

                btnDiscard.ClearAnimation ();

                // These steps run even when no matching card was found and nothing was sent,
                // provided nothing threw earlier.
                btnFooterCard1.Enabled = false;
                btnFooterCard2.Enabled = false;
                btnFooterCard3.Enabled = false;

                LLDiscardContainer.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "BtnDiscard_Click");
            }
        }

        /// <summary>
        /// Selects the third hole card: it enables discarding, sends the selection, and redraws the
        /// hole cards with position 3 marked.
        /// </summary>
        private void BtnFooterCard3_Click (object sender, EventArgs e)
        {
            try
            {
                // The discard button is enabled first. If ElementAt(2) then throws because the
                // player holds fewer than three cards, the catch logs it and the button stays
                // enabled.
                btnDiscard.Enabled = true;
                Card card = new Card ();
                if (CurrentViewModel.ActiveHoleCards != null)
                {
                    // If ActiveHoleCards is null, card stays a fresh Card and the request below
                    // reads its suit and face as they are.
                    card = CurrentViewModel.ActiveHoleCards.ElementAt (2);
                }

                GameController.Current.SendSelectedRequest (this.ROOMNAME, GlobalApp.Current.GetMyPlayerId, card.suit.text + card.face.text);

                // BindCPHoleCards takes a 1-based position, while ElementAt above is 0-based.
                BindCPHoleCards (3);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "BtnFooterCard3_Click");
            }
        }

        /// <summary>
        /// Same flow for the second hole card: index 1 is sent and position 2 is redrawn.
        /// </summary>
        private void BtnFooterCard2_Click (object sender, EventArgs e)
        {
            try
            {
                btnDiscard.Enabled = true;
                Card card = new Card ();
                if (CurrentViewModel.ActiveHoleCards != null)
                {
                    card = CurrentViewModel.ActiveHoleCards.ElementAt (1);
                }

                GameController.Current.SendSelectedRequest (this.ROOMNAME, GlobalApp.Current.GetMyPlayerId, card.suit.text + card.face.text);

                BindCPHoleCards (2);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "BtnFooterCard2_Click");
            }
        }

        /// <summary>
        /// Same flow for the first hole card: index 0 is sent and position 1 is redrawn.
        /// </summary>
        private void BtnFooterCard1_Click (object sender, EventArgs e)
        {
            try
            {
                btnDiscard.Enabled = true;
                Card card = new Card ();
                if (CurrentViewModel.ActiveHoleCards != null)
                {
                    card = CurrentViewModel.ActiveHoleCards.ElementAt (0);
                }

                GameController.Current.SendSelectedRequest (this.ROOMNAME, GlobalApp.Current.GetMyPlayerId, card.suit.text + card.face.text);

                BindCPHoleCards (1);


            }
            catch (Exception ex)
            {
                LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "BtnFooterCard1_Click");
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the table UI from CurrentViewModel. Deal making, winner replay, break timer,
        /// admin message, next-blind text, sit-out state and the two action toggles are refreshed
        /// on every call. Hole cards, pots, chips, turn, rebuy, CP timer and discarded card are
        /// restored only when Seats exists, no winner animation is running and IsGameRestart is
        /// set. Most sections run inside their own Task.Run, so they finish in no fixed order, and
        /// an exception in one is logged without stopping the others.
        /// </summary>
        private void DisplayGameState ()
        {
            try
            {
                LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "DisplayGameState called.", CurrentViewModel.RoomName);

                if (CurrentViewModel != null)
                {

                    // v is the root view that seat layouts are looked up in further down. Its
                    // pending animations are cancelled before anything is redrawn.
                    if (v != null)
                    {
                        v.ClearAnimation ();
                        v.Animate ().Cancel ();
                    }
                    #region === HandForHand and ArrivalPlayer Back Card ====
                    ShowHandForHandMessage ();
                    ShowArrivalPlayerBackCard ();
                    #endregion

                    ShowDealMakingSwitchBox ();
                    ShowDealMakingPopup ();
                    HideShowbtnContest ();

                    #region == Winner UI Update when Game is Restart ==
                    // The winner replay is posted to the UI thread. It runs only when a winner
                    // sequence is active, no CP timer is counting (CpTime is 0 or less), and
                    // animateCardsList has entries.
                    Task.Run (() =>
                    {
                        mActivity.RunOnUiThread (() =>
                        {
                            try
                            {
                                if (CurrentViewModel.IsWinnerExecuting && CurrentViewModel.CpTime <= 0)
                                {
                                    if (CurrentViewModel.animateCardsList != null && CurrentViewModel.animateCardsList.Count > 0)
                                    {
                                        LogManager.WriteToFile (LogManager.LogTags.COMMUNITYCARDS, nameof (DisplayGameState), string.Format ("animateCardsList:{0}", CurrentViewModel.animateCardsList.Count), CurrentViewModel.RoomName);

                                        // Community and multi-run boards are laid out in all-in
                                        // mode before WinnerCardAnimation, so the replay runs over
                                        // a complete board.
                                        if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
                                        {
                                            AllInCommunityCardExecute(true);
                                        }

                                        if (CurrentViewModel.MultiRunCommunityCards != null && CurrentViewModel.MultiRunCommunityCards.Count > 0)
                                        {
                                            AllInMultiRunCardExecute(true);
                                        }

                                        WinnerCardAnimation (CurrentViewModel.animateCardsList);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                            }
                        });
                    });
                    #endregion

                    #region === Normal Behavior ==
                    if (CurrentViewModel.Seats != null)
                    {
                        if (!CurrentViewModel.IsWinnerExecuting && CurrentViewModel.IsGameRestart)
                        {
                            #region === Show Auto Action Buttons ==

                            Task.Run (() =>
                            {
                                try
                                {
                                    if (CurrentViewModel.Seats != null)
                                    {
                                        // Auto-action buttons need at least two occupied seats.
                                        // The player must also be seated, it must not be their
                                        // turn, and their seat must have playing 0 or 4, the same
                                        // two values the chip section uses.
                                        int totalActiveCount = CurrentViewModel.Seats.Where (a => a.occupied == true).Count ();
                                        if (totalActiveCount > 1)
                                        {
                                            if (CurrentViewModel.IsTakeSeat && !CurrentViewModel.IsMyTurn)
                                            {
                                                if (CurrentViewModel.Seats.Any (a => a.playerId == GlobalApp.Current.GetMyPlayerId))
                                                {
                                                    // Any has already confirmed the seat exists, so
                                                    // FirstOrDefault here never returns null.
                                                    if (CurrentViewModel.Seats.Where (a => a.playerId == GlobalApp.Current.GetMyPlayerId).FirstOrDefault ().playing == 0 || CurrentViewModel.Seats.Where (a => a.playerId == GlobalApp.Current.GetMyPlayerId).FirstOrDefault ().playing == 4)
                                                    {
                                                        LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "ShowAutoActionButtons called.", CurrentViewModel.RoomName);
                                                        ShowAutoActionButtons ();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });


                            #endregion

                            #region === Show Hand and HandStrength ==
                            ShowHideHandStrength ();
                            // The card wrapper becomes visible at once, while the hole cards
                            // themselves are drawn in a background task.
                            llCardWrapper.Visibility = ViewStates.Visible;



                            Task.Run (() =>
                            {
                                try
                                {
                                    if (CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count > 0)
                                    {
                                        LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "ShowHoleCards called.", CurrentViewModel.RoomName);
                                        ShowHoleCards (false, false);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });
                            #endregion

                            int myPlayerId = GlobalApp.Current.GetMyPlayerId;

                            #region Buy In Popup
                            // The buy-in form is shown again only if the view model asks for it
                            // and the popup object already exists.
                            if (CurrentViewModel.ShowBuyInPopUp && buyInFormPopUp != null)
                            {
                                ShowBuyInForm (false, null);
                            }
                            #endregion

                            #region  Community Cards
                            Task.Run (() =>
                            {
                                try
                                {
                                    if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
                                    {
                                        LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "CommunityCardExecute called.", CurrentViewModel.RoomName);

                                        // When ringVariant is non-empty and, after trimming and
                                        // upper-casing, is not RING_CP, the board is laid out in
                                        // all-in mode if IsAllInforPlayers is set and normally
                                        // otherwise. An empty ringVariant or the RING_CP variant
                                        // always uses the normal layout.
                                        if (!string.IsNullOrEmpty (CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() != GlobalApp.Current.RING_CP)
                                        {
                                            if (!CurrentViewModel.IsAllInforPlayers)
                                            {
                                                CommunityCardExecute(false);
                                            }
                                            else
                                            {
                                                AllInCommunityCardExecute(true);
                                            }
                                        }
                                        else
                                        {
                                            CommunityCardExecute(false);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });
                            #endregion

                            #region Pot List
                            Task.Run (() =>
                            {
                                try
                                {
                                    if (CurrentViewModel.PotList != null && CurrentViewModel.PotList.Count > 0)
                                    {
                                        LogManager.WriteToFile (LogManager.LogTags.POTINFO, nameof (DisplayGameState), string.Format ("PotList:{0}", CurrentViewModel.PotList.Count) , CurrentViewModel.RoomName);
                                        PotInfoExecute ();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });
                            #endregion

                            #region Player Chips Bet Update
                            Task.Run (() =>
                            {
                                mActivity.RunOnUiThread (() =>
                                {
                                    try
                                    {
                                        if (CurrentViewModel.Seats != null)
                                        {
                                            // Loops over seats that are occupied with playing 0 or
                                            // 4. Each seat's layout is found by resource name, so
                                            // seatId 3 looks up "RLSeatHolder3" through
                                            // GetIdentifier.
                                            foreach (Seat seat in CurrentViewModel.Seats.Where(a => a.occupied == true && (a.playing == 0 || a.playing == 4)))
                                            {
                                                string layoutResName = "RLSeatHolder" + seat.seatId.ToString();

                                                RelativeLayout rLSeatHolder;
                                                int resLayoutID = mActivity.Resources.GetIdentifier (layoutResName, "id", mActivity.PackageName);
                                                rLSeatHolder = v.FindViewById<RelativeLayout>(resLayoutID);

                                                int resID = mActivity.Resources.GetIdentifier (SeatChips, "id", mActivity.PackageName);
                                                // txtUserChips is a shared field that is reassigned
                                                // on every pass, so after the loop it points to the
                                                // last seat's chip view. A missing identifier gives
                                                // a null layout, the catch logs the exception, and
                                                // the remaining seats are skipped.
                                                txtUserChips = rLSeatHolder.FindViewById<TextView> (resID);
                                                txtUserChips.SetTypeface (typefaceCalibri, TypefaceStyle.Normal);

                                                // A chip amount is shown only when ChipsInGame has
                                                // an entry for the seat and the value is non-zero.
                                                // It is formatted with ToIndianFormat using the
                                                // room's isDecimalTable flag.
                                                if (CurrentViewModel.ChipsInGame.Count > 0 && CurrentViewModel.ChipsInGame.ContainsKey (seat.seatId))
                                                {
                                                    if (CurrentViewModel.ChipsInGame[seat.seatId] != 0)
                                                    {
                                                        LogManager.WriteToFile (LogManager.LogTags.CHIPSINFO, nameof (DisplayGameState), "Showing player chips SID:" + seat.seatId.ToString() + ",ChipsInGame:" + CurrentViewModel.ChipsInGame[seat.seatId].ToString(), CurrentViewModel.RoomName);

                                                        //If Player is Playing
                                                        txtUserChips.Visibility = ViewStates.Visible;
                                                        txtUserChips.Text = Convert.ToString (CurrentViewModel.ChipsInGame[seat.seatId]).ToIndianFormat (CurrentViewModel.roomInfo.isDecimalTable);

                                                        Android.Util.Log.Debug ("chipsonmytable **** DisplayGameState", txtUserChips.Text);
                                                    }
                                                    else
                                                    {
                                                        //Hide Bet Amt
                                                        txtUserChips.Visibility = ViewStates.Invisible;
                                                        txtUserChips.Text = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    //Hide Bet Amt
                                                    txtUserChips.Visibility = ViewStates.Invisible;
                                                    txtUserChips.Text = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                    }
                                });
                            });
                            #endregion

                            #region Player Turn
                            Task.Run (() =>
                            {
                                try
                                {
                                    // The turn timer is restored only while turn time or time bank
                                    // remains, and only when no CP timer is counting.
                                    if (CurrentViewModel.TurnTime > 0 || CurrentViewModel.TimeBankLeft > 0)
                                    {
                                        if (CurrentViewModel.CpTime <= 0)
                                        {
                                            UserTurnExecute(CurrentViewModel.CurrentTurnPlayerId, false);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });
                            #endregion

                            #region Player rebuy state
                            Task.Run (() =>
                            {
                                try
                                {
                                    if (CurrentViewModel.IsAddOnPopTimerRunning)
                                    {
                                        // Each call that finds the add-on timer running takes one
                                        // second off FinalAddOnSeconds before OnRebuyChipInfo
                                        // reads it.
                                        CurrentViewModel.FinalAddOnSeconds = CurrentViewModel.FinalAddOnSeconds - 1;
                                        OnRebuyChipInfo ();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });


                            // ShowFinalAddOn runs on the calling thread and may run before the
                            // background decrement above.
                            ShowFinalAddOn (true);
                            #endregion

                            #region Show CPl Card timer
                            if (CurrentViewModel.IsCpTimerRunning)
                            {
                                Task.Run (() =>
                                {
                                    try
                                    {
                                        // OnCpTime runs only while cpTimeEntity exists and CpTime
                                        // is positive. A stored selection is shown again only if
                                        // the player's card has not yet been discarded.
                                        if (CurrentViewModel.cpTimeEntity != null && CurrentViewModel.CpTime > 0)
                                        {
                                            LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "OnCpTime called.", CurrentViewModel.RoomName);
                                            OnCpTime ();
                                        }

                                        if (CurrentViewModel.selectedCardEntity != null && !CurrentViewModel.IsMyCardDiscarded)
                                        {
                                            LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "OnCpSelecedCard called.", CurrentViewModel.RoomName);
                                            OnCpSelecedCard ();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                    }
                                });

                            }
                            #endregion

                            #region === Discarded Card PL-Only ==
                            Task.Run (() =>
                            {
                                try
                                {
                                    // The discarded card is shown only when a discard entity
                                    // exists, this player's card is marked discarded, the player
                                    // is seated and active (ACTIVE or ACTIVE_POST_BB), and the
                                    // discarded-card view has been bound.
                                    if (CurrentViewModel.disCardedEntity != null && CurrentViewModel.IsMyCardDiscarded && CurrentViewModel.IsTakeSeat)
                                    {
                                        // Enter Only For PL 
                                        if (CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE || CurrentViewModel.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB)
                                        {
                                            if (llGameDiscardedCard != null)
                                            {
                                                LogManager.WriteToFile (LogManager.LogTags.GAME_INFO, nameof (DisplayGameState), "ShowDiscardedCard called.", CurrentViewModel.RoomName);
                                                ShowDiscardedCard ();
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                                }
                            });
                            #endregion
                        }
                    }
                    #endregion

                    #region === Show Tournament Break Timer ==
                    Task.Run (() =>
                    {
                        try
                        {
                            if (CurrentViewModel.breakTimeEntity != null && CurrentViewModel.breakTimeEntity.IsBreakRunning)
                            {
                                // Like the add-on timer, each call that finds a break running
                                // takes one unit off BreakTimeLeft before OnTourneyBreakTimer
                                // reads it.
                                CurrentViewModel.breakTimeEntity.BreakTimeLeft--;
                                OnTourneyBreakTimer ();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                        }
                    });
                    #endregion


                    #region === Show Admin Message ==
                    try
                    {
                        // Any non-empty AdminMsg is passed on with act_nam and act_val each time
                        // this method runs.
                        if (!string.IsNullOrEmpty (CurrentViewModel.AdminMsg))
                        {
                            UserAdminMessage (CurrentViewModel.AdminMsg, CurrentViewModel.act_nam, CurrentViewModel.act_val);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
                    }
                    #endregion

                    #region === Show NextBlind Message === 
                    // The next-blind text is only ever shown here, never hidden. An empty message
                    // leaves the previous text and visibility as they were.
                    if (CurrentViewModel.nextBlindMsg != null && !string.IsNullOrEmpty (CurrentViewModel.nextBlindMsg) && txtNextBlind != null)
                    {
                        txtNextBlind.Text = CurrentViewModel.nextBlindMsg;
                        txtNextBlind.Visibility = ViewStates.Visible;
                    }
                    #endregion

                    #region === When RB is Updated From Server, Hand is Restarting and We Have Sit Out/In Requests Pending ==
                    // A pending or active sit-out is replayed through OnSitOutResponse so that the
                    // controls match the restored state.
                    if (CurrentViewModel.IsSitOutModeActive || CurrentViewModel.IsSitoutRequested)
                    {
                        OnSitOutResponse ();
                    }
                    #endregion

                    // The previous-hand and fold-to-bet controls are updated last, after the
                    // restore steps that run on the calling thread.
                    EnableDisablePreviousHand ();
                    EnableAndDisableFoldToBet ();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile (LogManager.LogTags.GAMEAREA, ex, "DisplayGameState() roomName:" + ROOMNAME);
            }
        }

        /// <summary>
        /// Cancels the buy-in for seatId: it resets the view model's Stats, sends a take-seat
        /// request for that seat with false as the second argument along with the current waitlist
        /// flag, and then closes the form.
        /// </summary>
        public void btnBuyCancel_Click (object sender, EventArgs e, int seatId)
        {
            LogManager.WriteToFile (LogManager.LogTags.BUY_IN, nameof (btnBuyCancel_Click), "Cancel buy in popup", CurrentViewModel.RoomName);

            CurrentViewModel.Stats.Reset ();
            // The request is sent before the form closes, so it goes out even if closing the form
            // fails.
            GameController.Current.TakeSeatRequest (seatId, false, CurrentViewModel.JoinWaitList,CurrentViewModel.RoomName);

            CloseBuyInForm ();
        }



    }
}
