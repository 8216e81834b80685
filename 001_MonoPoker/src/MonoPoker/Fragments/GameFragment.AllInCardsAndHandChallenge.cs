/*
 * Draws the all-in multi-run board and drives the hand challenge prompt for the game screen.
 * AllInMultiRunCardExecute maps each multi-run card to a themed slot, then either animates the
 * cards in or, when rebuilding from game state, shows the slots directly. The hand challenge path
 * starts in ShowHandChallengeToast. It checks GlobalApp.Current.handChallengeStatus through
 * HandChallengeCondition and the related checks, then shows a positioned toast. Closing the toast
 * runs OnCloseEvent, which may fly a JOIN NOW button to the join button, open the buy form or show
 * the hand count. State is shared through handChallengeStatus, the view model flags
 * IsHandChallengable, handChallengeJoinButtonVisibility and showTime, and the single
 * handChallengeToastPopUp.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Media;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using Android.Animation;
using poker = MonoPoker.Priridor.entities;
using static MonoPoker.Utilities.LogManager;
using MonoPoker.Global;
using Android.Views.Animations;
using Android.OS;
using Android.Graphics;
using System.Linq;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using MonoPoker.Fragments;
using Android.Support.Constraints;
using static Android.Provider.Telephony;
using MonoPoker.Priridor.common;
using Android.Support.V4.App;
using static Android.Icu.Text.CaseMap;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using static MonoPoker.Utilities.LogManager;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// this will update the multi run cards on showing allin
        /// </summary>
        public void AllInMultiRunCardExecute(bool IsFromGameState = false)
        {
            // Marshals all view work onto the UI thread, so callers on any thread can use this;
            // the method returns before the cards are drawn.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // With no multi-run board there is nothing to draw, and the pot reset and the
                    // deal sound below are skipped as well.
                    if (CurrentViewModel.MultiRunCommunityCards == null)
                        return;
                    WriteToFile(LogTags.COMMUNITYCARDS, nameof(AllInMultiRunCardExecute), $"Card:{CurrentViewModel.MultiRunCommunityCards.Count}",CurrentViewModel.RoomName);
                    // HandstrengthNew is used here only for its CardMap lookup.
                    var obj = new HandstrengthNew();
                    CurrentViewModel.myCurrentRoundPotAmount = 0;

                    // ToArray takes a snapshot, so the loop indexes a fixed copy rather than the
                    // live list.
                    var cards = CurrentViewModel.MultiRunCommunityCards.ToArray();
                    string suit = string.Empty;

                    var listAllInEntity = new List<AllInEntity>();
                    // resId is declared outside the loop because the game-state branch below reads
                    // the value it holds after the last card.
                    int resId = 0;
                    for (int i = 0; i < cards.Length; i++)
                    {
                        // Each card starts from the plain table background; only the
                        // FullColorGloss theme swaps in a suit-specific background below.
                        resId = Resource.Drawable.TABLE_CARD_BG;
                        // CardMap converts the numeric suit and face values into the text codes
                        // used below: the suit code is matched upper-cased against H, D, S and C,
                        // and the face code is shown upper-cased on the card.
                        string sz_Suit = obj.CardMap("suit", cards[i].suit.value.ToString());
                        string sz_Card = obj.CardMap("face", cards[i].face.value.ToString());
                        // Picks the suit name for the symbol and writes the text colour into
                        // CardThemeColor.color, which the slot code and the animation entity read
                        // right after. Hearts and spades only tell FullColorGloss apart from
                        // everything else, so under FourColorDeck they use their classic colours,
                        // while diamonds and clubs have their own FourColorDeck colour.
                        switch (sz_Suit.ToUpper())
                        {
                            case "H":
                                suit = "heart";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                    resId = Resource.Drawable.card_heart_bg;
                                }
                                else
                                {
                                    CardThemeColor.color = HeartTheme.ClassicColor;
                                }
                                break;
                            case "D":
                                suit = "diamond";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                {
                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                }
                                else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = DiamondTheme.FullColorGloss;
                                    resId = Resource.Drawable.card_diamond_bg;
                                }
                                else
                                {
                                    CardThemeColor.color = DiamondTheme.ClassicColor;
                                }
                                break;
                            case "S":
                                suit = "spade";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    resId = Resource.Drawable.card_spade_bg;
                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                }
                                else
                                {
                                    CardThemeColor.color = SpadeTheme.ClassicColor;
                                }
                                break;
                            case "C":
                                suit = "club";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                {
                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                }
                                else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = ClubTheme.FullColorGloss;
                                    resId = Resource.Drawable.card_club_bg;
                                }
                                else
                                {
                                    CardThemeColor.color = ClubTheme.ClassicColor;
                                }
                                break;
                            default:
                                break;
                        }
                        // Slots are filled in reverse: card index 0 goes to slot 5 and index 4 to
                        // slot 1, so a five-card board c0..c4 shows c4 in rlMultiRunCard1. Only
                        // indices 0 to 4 map to a slot.
                        switch (i)
                        {
                            case 4:
                                txtMultiRunCard1Face.Text = sz_Card.ToUpper();
                                txtMultiRunCard1Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard1Suit.Text = txtMultiRunCard1SuitBig.Text = GetSuitSymbol(suit);
                                txtMultiRunCard1Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard1SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                rlMultiRunCard1.SetBackgroundResource(resId);
                                break;
                            case 3:
                                txtMultiRunCard2Face.Text = sz_Card.ToUpper();
                                txtMultiRunCard2Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard2Suit.Text = txtMultiRunCard2SuitBig.Text = GetSuitSymbol(suit);
                                txtMultiRunCard2Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard2SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                rlMultiRunCard2.SetBackgroundResource(resId);
                                break;
                            case 2:
                                txtMultiRunCard3Face.Text = sz_Card.ToUpper();
                                txtMultiRunCard3Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard3Suit.Text = txtMultiRunCard3SuitBig.Text = GetSuitSymbol(suit);
                                txtMultiRunCard3Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard3SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                rlMultiRunCard3.SetBackgroundResource(resId);
                                break;
                            case 1:
                                txtMultiRunCard4Face.Text = sz_Card.ToUpper();
                                txtMultiRunCard4Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard4Suit.Text = txtMultiRunCard4SuitBig.Text = GetSuitSymbol(suit);
                                txtMultiRunCard4Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard4SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                rlMultiRunCard4.SetBackgroundResource(resId);
                                break;
                            case 0:
                                txtMultiRunCard5Face.Text = sz_Card.ToUpper();
                                txtMultiRunCard5Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard5Suit.Text = txtMultiRunCard5SuitBig.Text = GetSuitSymbol(suit);
                                txtMultiRunCard5Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                txtMultiRunCard5SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                rlMultiRunCard5.SetBackgroundResource(resId);
                                break;
                            default:
                                break;
                        }
                        // The entity name uses the same reversed numbering, e.g. i = 0 gives
                        // tableCardMR5, matching the slot the card was drawn into; every entry
                        // gets the same openingDelay duration.
                        listAllInEntity.Add(new AllInEntity { cardName = "tableCardMR" + (5 - i).ToString(), cardText = sz_Card.ToUpper(), cardColor = CardThemeColor.color, duration = openingDelay });
                    }

                    // A live deal animates the cards in; a rebuild from saved game state shows
                    // them at once instead.
                    if (!IsFromGameState)
                    {
                        AnimAllInMultiRun(listAllInEntity);
                    }
                    else
                    {
                        // Only the number of cards flagged isMultiRunCard decides which slots
                        // appear: 5 shows all slots, 2 shows slots 1 and 2, 1 shows slot 1, and
                        // any other count leaves visibility unchanged. Every slot shown here gets
                        // resId as it stood after the loop, the background computed for the last
                        // card processed.
                        int visibleCount = CurrentViewModel.MultiRunCommunityCards.Count(a => a.isMultiRunCard);
                        if (visibleCount == 5)
                        {
                            if (rlMultiRunCard1 != null) { rlMultiRunCard1.Visibility = ViewStates.Visible; rlMultiRunCard1.SetBackgroundResource(resId); }
                            if (rlMultiRunCard2 != null) { rlMultiRunCard2.Visibility = ViewStates.Visible; rlMultiRunCard2.SetBackgroundResource(resId); }
                            if (rlMultiRunCard3 != null) { rlMultiRunCard3.Visibility = ViewStates.Visible; rlMultiRunCard3.SetBackgroundResource(resId); }
                            if (rlMultiRunCard4 != null) { rlMultiRunCard4.Visibility = ViewStates.Visible; rlMultiRunCard4.SetBackgroundResource(resId); }
                            if (rlMultiRunCard5 != null) { rlMultiRunCard5.Visibility = ViewStates.Visible; rlMultiRunCard5.SetBackgroundResource(resId); }
                        }
                        else if (visibleCount == 2)
                        {
                            if (rlMultiRunCard1 != null) { rlMultiRunCard1.Visibility = ViewStates.Visible; rlMultiRunCard1.SetBackgroundResource(resId); }
                            if (rlMultiRunCard2 != null) { rlMultiRunCard2.Visibility = ViewStates.Visible; rlMultiRunCard2.SetBackgroundResource(resId); }
                        }
                        else if (visibleCount == 1)
                        {
                            if (rlMultiRunCard1 != null) { rlMultiRunCard1.Visibility = ViewStates.Visible; rlMultiRunCard1.SetBackgroundResource(resId); }
                        }
                    }

                    // The deal sound plays in both paths, after the views are set.
                    PlayAudio("CARDDEALT");
                }
                catch (Exception e)
                {
                    // Failures are logged and swallowed, so an exception mid-loop can leave the
                    // board partly drawn instead of reaching the UI thread.
                    WriteToFile(LogTags.COMMUNITYCARDS, e, nameof(AllInMultiRunCardExecute));
                }
            });
        }

        /// <summary>
        /// Reports whether the local player's hole cards are on screen. When there is no view
        /// model, or no seat holds this player with playing 0 or 4, it returns true at once.
        /// Otherwise it returns true only when both hole card views in that seat's holder are
        /// visible and ActiveHoleCards is set. Any other case, including an exception during
        /// lookup, yields false.
        /// </summary>
        public bool IsHoleCardShowing()
        {
            bool isHoleCardShowing = false;
            try
            {
                int myPlayerId = GlobalApp.Current.GetMyPlayerId;
                if (CurrentViewModel != null && CurrentViewModel.Seats.Any(a => a.playerId == myPlayerId && (a.playing == 0 || a.playing == 4)))
                {
                    // Prefers the seat from IsSeatPreferred and falls back to GetSeatId when that
                    // gives zero or less; a seat number still at zero or below fails the check
                    // below.
                    int seatNumber = CurrentViewModel.IsSeatPreferred();
                    if (seatNumber <= 0)
                    {
                        seatNumber = GetSeatId(myPlayerId);
                    }

                    // Seat holders are found by building the resource name at run time, e.g. seat
                    // 3 gives RLSeatHolder3; a holder that cannot be found fails the null check
                    // below.
                    var rlSeatHolder = "RLSeatHolder" + seatNumber;
                    var rlSeatHolderID = Resources.GetIdentifier(rlSeatHolder, "id", mActivity.PackageName);
                    RelativeLayout rlCurrentVisibleSeatHolder = v.FindViewById<RelativeLayout>(rlSeatHolderID);
                    if (seatNumber > 0 && rlCurrentVisibleSeatHolder != null)
                    {
                        WriteToFile(LogTags.HANDCARDS, nameof(ShowHoleCards), "Showing hole cards", CurrentViewModel.RoomName);
                        var holeCard1PlayerID = Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName);
                        var WholeCardsId = Resources.GetIdentifier(WholeCards, "id", mActivity.PackageName);
                        // Both views are looked up inside the seat holder, so a holder lacking
                        // either one throws on the Visibility read and the catch returns false.
                        RelativeLayout rlholeCard1Layout = rlCurrentVisibleSeatHolder.FindViewById<RelativeLayout>(holeCard1PlayerID);
                        LinearLayout llholeCard1Layout = rlCurrentVisibleSeatHolder.FindViewById<LinearLayout>(WholeCardsId);
                        if (rlholeCard1Layout.Visibility == ViewStates.Visible && llholeCard1Layout.Visibility == ViewStates.Visible && CurrentViewModel.ActiveHoleCards != null)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true; //If player is not playing the hand, it will call api for new data
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, nameof(IsHoleCardShowing));
            }
            return isHoleCardShowing;
        }

        #region HandChallenge
        /// <summary>
        /// Central validity check for hand challenge data, called repeatedly by the methods below.
        /// It needs a view model, a status with ldata, and ues other than -1. When that fails it
        /// also clears the hand count on the view model and on screen, so every failed call has
        /// that side effect. Valid data is still refused for an MTT or STT room (compared trimmed
        /// and upper-cased) unless ldata.mtt is 1, and that refusal does not reset the count.
        /// </summary>
        private bool HandChallengeCondition()
        {
            bool isValidData = CurrentViewModel != null && GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ldata != null &&
                                GlobalApp.Current.handChallengeStatus.ues != -1;
            if (!isValidData)
            {
                CurrentViewModel?.ResetHandCountData();
                ResetHandCount();
            }
            if (isValidData && GlobalApp.Current.handChallengeStatus.ldata.mtt != 1)
            {
                if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                {
                    return false;
                }
            }
            return isValidData;
        }

        /// <summary>
        /// Decides whether a hand-challengeable table is already open, in which case the toast and
        /// join button are suppressed. A table counts as open when its model is hand-challengeable
        /// and its join button flag is off.
        /// </summary>
        private bool HandChallengeConfigOpenCondition()
        {
            var isValidData = HandChallengeCondition();

            bool isAnyTableOpen = false;
            foreach (var game in GlobalApp.Current.OpenGames)
            {
                if (game.model != null && game.model.IsHandChallengable && !game.model.handChallengeJoinButtonVisibility)
                {
                    isAnyTableOpen = true;
                    break;
                }
            }

            //scenario:User join have 2 table Table1 cash Table2 contest and user try to move from Table2 to Table1
            //previous nority of change contest are getting wrong on callback of Table1
            if (isAnyTableOpen)
            {
                // Once one is found, the join button flag is cleared on every open table model,
                // including the current one.
                foreach (var game in GlobalApp.Current.OpenGames)
                {
                    if (game.model != null)
                    {
                        game.model.handChallengeJoinButtonVisibility = false;
                    }
                }
            }

            // The result also needs ues equal to 1 and is false while a forced buy-in form is
            // pending with ForcedJoin set, leaving that case to HandChallengeForceBuyCondition. A
            // seated, hand-challengeable player gets the count view, which also hides the join
            // button.
            var valid = isValidData && isAnyTableOpen && GlobalApp.Current.handChallengeStatus.ues == 1 && !(CurrentViewModel.ForcedBuyInForm && GlobalApp.Current.ForcedJoin);
            if (valid && CurrentViewModel.IsTakeSeat && CurrentViewModel.IsHandChallengable)
            {
                SetHandChallengeCountView(true);
            }
            return valid;
        }

        /// <summary>
        /// True only when the data is valid, this table's config id equals ldata.cid as a string,
        /// ues is 1 and a forced buy-in form is pending; the result is then the global ForcedJoin
        /// flag.
        /// </summary>
        private bool HandChallengeForceBuyCondition()
        {
            if (HandChallengeCondition())
            {
                if (CurrentViewModel.GetConfigId().ToString() == GlobalApp.Current.handChallengeStatus.ldata.cid &&
                GlobalApp.Current.handChallengeStatus.ues == 1 && CurrentViewModel.ForcedBuyInForm)
                {
                    return GlobalApp.Current.ForcedJoin;
                }
            }
            return false;
        }

        /// <summary>
        /// Main entry for the hand challenge prompt. In order it refreshes IsHandChallengable from
        /// new data and may hand off to HandChallengeConnection for a matching dynamic table. It
        /// then re-applies the stored join button state, stops if a challengeable table is already
        /// open, opens the forced buy form when required, and otherwise posts a positioned toast
        /// whose close goes to OnCloseEvent. withAnimation is passed to the toast, and at most one
        /// toast is kept in handChallengeToastPopUp.
        /// </summary>
        private void ShowHandChallengeToast(bool withAnimation, bool newData = false)
        {            
            if (!HandChallengeCondition())
                return;
            // With fresh data, a table whose config id matches ldata.cid while ues is 1 becomes
            // hand-challengeable.
            if (newData && HandChallengeCondition())
            {
                if (CurrentViewModel.GetConfigId().ToString() == GlobalApp.Current.handChallengeStatus.ldata.cid && GlobalApp.Current.handChallengeStatus.ues == 1)
                {
                    CurrentViewModel.IsHandChallengable = true;
                }
            }
            //-Hack For AdvanceConfig, Profile mismatch will occur from callback
            if (HandChallengeCondition() && !CurrentViewModel.IsHandChallengable && CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDynamic)
            {
                // A dynamic room not yet marked challengeable is matched by big blind text against
                // ldata.bb and by ring variant, case-insensitively, against tableData.gameVariant.
                // A match clears calledHandChallengeApi before calling HandChallengeConnection,
                // and this pass shows nothing.
                if (CurrentViewModel.roomInfo.bigBlindDecimal.ToString() == GlobalApp.Current.handChallengeStatus.ldata.bb &&
                    GlobalApp.Current.handChallengeStatus.tableData != null && !string.IsNullOrEmpty(GlobalApp.Current.handChallengeStatus.tableData.gameVariant) &&
                    CurrentViewModel.roomInfo.ringVariant.ToLower() == GlobalApp.Current.handChallengeStatus.tableData.gameVariant.ToLower())
                {
                    CurrentViewModel.calledHandChallengeApi = false;
                    HandChallengeConnection();
                    return;
                }
            }
            // Re-applies the join button state stored on the view model before any early return
            // below.
            SetJoinTableButton(CurrentViewModel.handChallengeJoinButtonVisibility);//to set the join table button visibility
            if (HandChallengeConfigOpenCondition())//To check any config table is open or not
            {
                SetJoinTableButton(false, false);
                return;
            }
            // Unix seconds, compared with showTime and ldata.tmt below.
            var now = DateTimeOffset.Now.ToUnixTimeSeconds();
            var isValidData = HandChallengeCondition();

            var forceBuyCondition = HandChallengeForceBuyCondition();

            // Always called, but ShowBuyFormHandChallenge only acts when passed true, after first
            // clearing OnSeatInfoReceived.
            ShowBuyFormHandChallenge(forceBuyCondition);

            // The toast is shown when no forced buy applies and either showTime is unset or now -
            // showTime is below tmt. Because showing the join button sets showTime to now + 1000,
            // the difference starts near -1000; with tmt = 30 it stays below for about 1030
            // seconds.
            if (!forceBuyCondition && isValidData && ((CurrentViewModel.showTime != null && (now - CurrentViewModel.showTime) < GlobalApp.Current.handChallengeStatus.ldata.tmt) || CurrentViewModel.showTime == null))
            {
                if (GlobalApp.Current.handChallengeStatus.ues != -1 && !string.IsNullOrEmpty(GlobalApp.Current.handChallengeStatus.ldata.tm))
                {
                    // No toast appears while the join button is visible, while one is already held
                    // in handChallengeToastPopUp, or when RLSeatHolder1 is missing.
                    if (RLJoinTablebtn.Visibility != ViewStates.Visible)
                    {
                        // Clears the flag that OnCloseEvent sets while the JOIN NOW button flies
                        // in.
                        isAnimationRunning = false;
                        // extraHeight is the 10dp dimension and extraWidth the 5dp one, in pixels;
                        // padding below is extraWidth / 2 with integer division.
                        var extraHeight = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.dimen10dp);
                        var extraWidth = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.dimen5dp);
                        var RLSeatHolder1 = v.FindViewById<RelativeLayout>(Resource.Id.RLSeatHolder1);
                        if (RLSeatHolder1 != null && handChallengeToastPopUp == null)
                        {
                            int[] loc = new int[4];
                            var width = 0;
                            // Posted so the seat holder has been laid out and its window location
                            // and width are real.
                            RLSeatHolder1.Post(() => {
                                RLSeatHolder1.GetLocationInWindow(loc);
                                if (width != 0)
                                {
                                    loc[0] = width;
                                }
                                int seatWidth = RLSeatHolder1 != null ? RLSeatHolder1.Width - extraWidth : 0;
                                // The status callback fires on toast state changes; on any status
                                // other than Start, a seated player with valid data and no join
                                // button gets the count view and a reset hand count.
                                var myToast = ToastHelper.MakeCustomToast(mActivity, GlobalApp.Current.handChallengeStatus.ldata.tm, withAnimation, status =>
                                {
                                    var isOpen = status == ToastStatus.Start;
                                    if (CurrentViewModel != null && !isOpen && CurrentViewModel.IsTakeSeat && isValidData && !CurrentViewModel.handChallengeJoinButtonVisibility)
                                    {
                                        SetHandChallengeCountView(true);
                                        CurrentViewModel.ResetHandCountData();
                                    }
                                });
                                // Measure(0, 0) passes unspecified size specs, so MeasuredWidth is
                                // the text's natural width, used to offset the toast horizontally.
                                myToast.Text.Measure(0, 0);
                                var measuredWidth = myToast.Text.MeasuredWidth;
                                var padding = extraWidth / 2;
                                // Default vertical position is the holder's top plus 1.5 × 23dp;
                                // the landscape branches replace it.
                                int positionY = loc[1] + (int)(Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen23dp) * 1.5);
                                GameRoomScreen gamescreen;
                                // gamescreen is used without a null check, so this path requires
                                // the fragment to be hosted in GameRoomScreen.
                                gamescreen = mActivity as GameRoomScreen;
                                bool istopMoved = false;
                                PokerPlayer swipeSeat = new PokerPlayer();
                                // When tableTypeImageRoomMTT is visible, the toast is placed
                                // relative to the hand challenge swipe area instead of seat 1.
                                if (gamescreen.tableTypeImageRoomMTT.Visibility == ViewStates.Visible)
                                {
                                    int sliderPosition = 0;
                                    //for getting current swipe player seat info
                                    for (int i = 0; i < HandChallengeUserlist.Count; i++)
                                    {
                                        if (HandChallengeUserlist[i].id.ToString() == CurrentViewModel.GetConfigId().ToString())
                                        {
                                            sliderPosition = i + 1;
                                        }
                                    }
                                    foreach (PokerPlayer player in gamescreen.handChallengePlayerList)
                                    {
                                        if (player.position == sliderPosition)
                                        {
                                            swipeSeat = player;
                                        }
                                    }
                                    // In landscape the toast sits beside the swipe area: x comes
                                    // from RLHandchallengeSwipe's screen position less 5dp, and
                                    // width grows by the holder width less 12dp.
                                    if (Context.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                                    {
                                        loc[1] = loc[1] + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen7dp);
                                        positionY = loc[1] + (int)(Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen20dp));
                                        var originalPos = new int[2];
                                        RLHandchallengeSwipe.GetLocationOnScreen(originalPos);
                                        loc[0] = originalPos[0] - Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen5dp);
                                        width = width + RLSeatHolder1.Width - Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen12dp);
                                        // The orange table theme uses a fixed 124 × 47dp content
                                        // size and a top padding of 15dp/2 + extraHeight -
                                        // extraWidth.
                                        if (CurrentViewModel.profileData.tableBgTheme == "hc-poker-theme-orange")
                                        {
                                            var height = Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen15dp);
                                            myToast.AnchorView.SetPadding(0, (height / 2) + extraHeight - extraWidth, padding, 0);
                                            myToast.ContentView.LayoutParameters = new RelativeLayout.LayoutParams(Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen124dp), Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen47dp));//added a custom layout param
                                        }
                                        else
                                        {
                                            // posy is the toast's top padding. With the pot hidden
                                            // it is 1.5 × extraHeight above loc[1]. With the pot
                                            // shown it is measured up from the bottom of
                                            // RLGameAreaBg by twice the pot height plus
                                            // extraHeight, then 10dp added. Example: area height
                                            // 800, pot height 60 and extraHeight 20 give 800 - 160
                                            // + 20 = 660.
                                            var posy = gamescreen.LLPotLayout.Visibility == ViewStates.Gone ? loc[1] - (int)(extraHeight * 1.5) : RLGameAreaBg.Height - ((gamescreen.LLPotLayout.Height + extraHeight) * 2) + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen10dp);
                                            // A spectator's toast moves down 25dp and drops the
                                            // extra 10dp.
                                            if (!CurrentViewModel.IsTakeSeat)
                                            {
                                                loc[1] = loc[1] + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen25dp);
                                                posy = gamescreen.LLPotLayout.Visibility == ViewStates.Gone ? loc[1] - (int)(extraHeight / 1.5) : RLGameAreaBg.Height - ((gamescreen.LLPotLayout.Height + extraHeight) * 2);
                                            }
                                            // With the pot shown, swipe seats at position 5 or
                                            // above move loc down by extraHeight and use twice the
                                            // pot height plus 10dp instead; position 6 rises a
                                            // further extraHeight.
                                            if (swipeSeat.position >= 5 && gamescreen.LLPotLayout.Visibility == ViewStates.Visible)
                                            {
                                                loc[1] = loc[1] + extraHeight;
                                                posy = gamescreen.LLPotLayout.Visibility == ViewStates.Gone ? loc[1] - (int)(extraHeight * 1.5) : RLGameAreaBg.Height - ((gamescreen.LLPotLayout.Height * 2) + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen10dp));
                                            }
                                            if (swipeSeat.position == 6 && gamescreen.LLPotLayout.Visibility == ViewStates.Visible)
                                            {
                                                posy = posy - extraHeight;
                                            }
                                            myToast.AnchorView.SetPadding(0, posy + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen10dp), padding, 0);
                                            myToast.ContentView.SetBackgroundResource(Resource.Drawable.dt_join_message_bg_horizontal);
                                        }
                                    }
                                    else
                                    {
                                        // In portrait the toast goes above positionY by 3 ×
                                        // extraHeight + 3dp. swipewidth is a fifth of new_width
                                        // and x is new_width/2 - swipewidth, e.g. new_width 1000
                                        // gives swipewidth 200 and x 300. The width offset is the
                                        // larger of swipewidth and the text width, divided by 1.5,
                                        // so 200 against a 150 text gives 133.
                                        loc[1] = positionY - 3 * extraHeight - Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen3dp);
                                        uint swipewidth = gamescreen.new_width / 5;
                                        loc[0] = (int)((gamescreen.new_width / 2) - swipewidth);                                        
                                        if (swipewidth > measuredWidth)
                                        {
                                            width = (int)(width + swipewidth / 1.5);
                                        }
                                        else
                                        {
                                            width = (int)(width + measuredWidth / 1.5);
                                        }                                        
                                        myToast.ContentView.SetBackgroundResource(Resource.Drawable.dt_join_message_bg);
                                    }
                                    // istopMoved is set only in this branch and later makes the
                                    // landscape anchor x ignore loc[0].
                                    istopMoved = swipeSeat.position >= 5;
                                }
                                else {
                                    // Without the swipe area, landscape uses the same offsets
                                    // measured from seat 1, with no seat-position adjustments.
                                    if (Context.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                                    {
                                        loc[1] = loc[1] + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen7dp);
                                        positionY = loc[1] + (int)(Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen20dp));
                                        width = width + RLSeatHolder1.Width - Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen12dp);
                                        if (CurrentViewModel.profileData.tableBgTheme == "hc-poker-theme-orange")
                                        {
                                            var height = Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen15dp);
                                            myToast.AnchorView.SetPadding(0, (height / 2) + extraHeight - extraWidth, padding, 0);
                                            myToast.ContentView.LayoutParameters = new RelativeLayout.LayoutParams(Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen124dp), Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen47dp));//added a custom layout param
                                        }
                                        else
                                        {
                                            var posy = gamescreen.LLPotLayout.Visibility == ViewStates.Gone ? loc[1] - (int)(extraHeight * 1.5) : RLGameAreaBg.Height - ((gamescreen.LLPotLayout.Height + extraHeight) * 2) + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen10dp);
                                            if (!CurrentViewModel.IsTakeSeat)
                                            {
                                                loc[1] = loc[1] + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen25dp);
                                                posy = gamescreen.LLPotLayout.Visibility == ViewStates.Gone ? loc[1] - (int)(extraHeight / 1.5) : RLGameAreaBg.Height - ((gamescreen.LLPotLayout.Height + extraHeight) * 2);
                                            }
                                            myToast.AnchorView.SetPadding(0, posy + Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen10dp), padding, 0);
                                            myToast.ContentView.SetBackgroundResource(Resource.Drawable.dt_join_message_bg_horizontal);
                                        }
                                    }
                                    else
                                    {
                                        // In portrait x is the middle of seat 1 less 3dp and the
                                        // offset is half the text width, e.g. a holder at 100 with
                                        // seatWidth 200 and a 120 text gives loc[0] = 200 - 3dp
                                        // and width 60.
                                        loc[1] = positionY - 3 * extraHeight - Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen3dp);
                                        loc[0] = loc[0] + (seatWidth / 2) - Context.Resources.GetDimensionPixelSize(Resource.Dimension.dimen3dp);
                                        width = (width + measuredWidth / 2);
                                        myToast.ContentView.SetBackgroundResource(Resource.Drawable.dt_join_message_bg);
                                    }
                                }
                                myToast.Anchor = new Point();
                                int[] location = new int[2];
                                RLGameAreaBg.GetLocationInWindow(location);
                                if (Context.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                                {
                                    // In landscape the anchor y is positionY lifted by the game
                                    // area's window top and extraHeight; portrait uses loc
                                    // directly.
                                    myToast.Anchor.X = istopMoved == true ? width : loc[0] + width;
                                    myToast.Anchor.Y = positionY - (location[1] + extraHeight);
                                }
                                else
                                {
                                    myToast.Anchor.X = loc[0] + width;
                                    myToast.Anchor.Y = loc[1];
                                }
                                // Closing routes through OnCloseEvent; ShowUI receives the current
                                // ues, and the toast is stored so a later call will not create
                                // another.
                                myToast.CloseAction = OnCloseEvent;
                                myToast.ShowUI(GlobalApp.Current.handChallengeStatus.ues);
                                handChallengeToastPopUp = myToast;
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the toast closing with the string s it reports. When the status code is 200 or
        /// 1005, s is non-empty and ues is 0, it sets ues to 1 and marks matching tables
        /// challengeable. It then either finishes on this table (buy form or count view) or flies a
        /// JOIN NOW button from the toast to the join button. This branch is checked first, so a
        /// JOIN with ues 0 lands here; otherwise JOIN joins, and anything else hides the join
        /// button and closes the toast.
        /// </summary>
        private void OnCloseEvent(string s)
        {
            if ((GlobalApp.Current.handChallengeStatus.code == 200 || GlobalApp.Current.handChallengeStatus.code == 1005)
                && !string.IsNullOrEmpty(s) && GlobalApp.Current.handChallengeStatus.ues == 0)
            {
                // After this, checks that require ues == 1, such as
                // HandChallengeConfigOpenCondition and OnJoinTable, can pass.
                GlobalApp.Current.handChallengeStatus.ues = 1;
                // Only open tables whose big blind equals tableData.bigBlind and whose ring
                // variant equals gameVariant, compared case-sensitively here, are marked.
                foreach (var game in GlobalApp.Current.OpenGames)
                {
                    // Here closing toast may callback opened table for HandChallengable property, so it is necessary to set only for same blind & variant
                    if (game.model != null && GlobalApp.Current.handChallengeStatus.tableData != null && game.model.roomInfo.bigBlindDecimal == GlobalApp.Current.handChallengeStatus.tableData.bigBlind && game.model.roomInfo.ringVariant.Equals(GlobalApp.Current.handChallengeStatus.tableData.gameVariant))
                    {
                        game.model.IsHandChallengable = true;
                    }
                }
                if (CurrentViewModel != null)
                {
                    // On the table named by ldata.cid, a spectator gets the buy form and a seated
                    // player gets the count view plus analytics events; no fly-in animation runs.
                    if (CurrentViewModel.GetConfigId().ToString() == GlobalApp.Current.handChallengeStatus.ldata.cid)
                    {
                        SetJoinTableButton(false, false);
                        if (!CurrentViewModel.IsTakeSeat)
                        {
                            ShowBuyFormHandChallenge(true);
                        }
                        else
                        {
                            SetHandChallengeCountView(true);
                            GlobalApp.Current.RegisterAppsFlyerEvent("Contest_Join_Contest_List_GA _Toast_" + GlobalApp.Current.handChallengeStatus.ldata.lid, GameApplication.Current.ApplicationContext);
                            GlobalApp.Current.RegisterGoogleAnalyticsEvent(" Contest Join", "Contest List, GA Toast", GlobalApp.Current.handChallengeStatus.ldata.lid);
                        }
                        return;
                    }
                }
                // The animation starts at the centre of the toast's content view in screen
                // coordinates, e.g. a 200 × 80 view at (40, 300) starts at (140, 340).
                var msgCoordinates = new int[2];
                handChallengeToastPopUp.ContentView.GetLocationOnScreen(msgCoordinates);

                msgCoordinates[0] = msgCoordinates[0] + handChallengeToastPopUp.ContentView.Width / 2;
                msgCoordinates[1] = msgCoordinates[1] + handChallengeToastPopUp.ContentView.Height / 2;

                // Invisible rather than Gone keeps the join button laid out, so its screen
                // location can be read in the posted block.
                RLJoinTablebtn.Visibility = ViewStates.Invisible;
                var locJoinBtn = new int[2];
                RLJoinTablebtn.Post(() =>
                {
                    RLJoinTablebtn.GetLocationOnScreen(locJoinBtn);
                    var ctw = new ContextThemeWrapper(mActivity, Resource.Style.CustomTextViewStyle);
                    // A temporary button stands in for the join button during the flight; it is
                    // sized like RLJoinTablebtn and placed by margins at the toast centre.
                    var imageView = new Button(ctw)
                    {
                        Visibility = ViewStates.Invisible,

                    };
                    imageView.SetBackgroundResource(Resource.Drawable.join_ch_btn);


                    imageView.Text = "JOIN NOW";

                    RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(RLJoinTablebtn.Width, RLJoinTablebtn.Height);
                    lp.LeftMargin = msgCoordinates[0];
                    lp.TopMargin = msgCoordinates[1];

                    RLGameAreaBg.AddView(imageView, lp);


                    // After layout it is scaled to zero, then 50 ms later shown and animated over
                    // 800 ms to full size while translating by the gap to the join button's
                    // location; isAnimationRunning is set for the flight.
                    imageView.Post(() =>
                    {
                        imageView.ScaleY = 0.0f;
                        imageView.ScaleX = 0.0f;

                        imageView.PostDelayed(() =>
                        {
                            imageView.Visibility = ViewStates.Visible;
                            AnimatorListener listener = new AnimatorListener(Context);
                            // When the flight ends, the temporary button is removed, the real join
                            // button shown and the toast closed with animation.
                            listener.AnimationEnd += (sender, e) =>
                            {
                                SetJoinTableButton(true, true, imageView);
                            };
                            isAnimationRunning = true;
                            imageView.Animate().ScaleX(1f).ScaleY(1f).TranslationX(locJoinBtn[0] - msgCoordinates[0]).TranslationY(locJoinBtn[1] - msgCoordinates[1]).SetDuration(800).SetListener(listener);
                        }, 50);
                    });
                });
            }
            else if (!string.IsNullOrEmpty(s) && s == "JOIN")
            {
                OnJoinTable();
            }
            else
            {
                // Any other close hides the join button and closes the toast with animation.
                SetJoinTableButton(false, true);
            }
        }

        /// <summary>
        /// Removes the temporary fly-in button if one is given, sets the join button and its stored
        /// flag, clears isAnimationRunning and closes the toast, animating when animation is true.
        /// Exceptions are logged.
        /// </summary>
        private void SetJoinTableButton(bool isvisible, bool animation, Button imageView = null)
        {
            try
            {
                if (imageView != null)
                {
                    RLGameAreaBg.RemoveView(imageView);
                }
                SetJoinTableButton(isvisible);
                isAnimationRunning = false;
                CloseHandChallengeToast(animation);
            }
            catch (Exception e)
            {
                WriteToFile(LogTags.HAND_CHALLENGE, e, nameof(SetJoinTableButton));
            }
        }

        /// <summary>
        /// Shows or removes (Gone) the join button and mirrors the state on the view model, which
        /// ShowHandChallengeToast re-applies later.
        /// </summary>
        private void SetJoinTableButton(bool isvisible)
        {
            RLJoinTablebtn.Visibility = isvisible ? ViewStates.Visible : ViewStates.Gone;
            CurrentViewModel.handChallengeJoinButtonVisibility = isvisible;
            // Showing it pushes showTime 1000 seconds into the future, keeping now - showTime
            // negative for that long so the tmt check in ShowHandChallengeToast still passes.
            if (isvisible) { CurrentViewModel.showTime = DateTimeOffset.Now.ToUnixTimeSeconds() + 1000; }
        }

        /// <summary>
        /// Acts on a join request. If the join button is not showing and this table is already
        /// challengeable or is the config in ldata.cid, it hides the button, closes the toast and
        /// opens the buy form here. Otherwise it hides and closes, then joins the config table by
        /// id when ues is 1.
        /// </summary>
        private void OnJoinTable()
        {
            try
            {
                if (CurrentViewModel.handChallengeJoinButtonVisibility == false)
                {
                    if (CurrentViewModel.IsHandChallengable || CurrentViewModel.GetConfigId().ToString() == GlobalApp.Current.handChallengeStatus.ldata.cid)
                    {
                        SetJoinTableButton(false, true);
                        ShowBuyFormHandChallenge(true);
                        return;
                    }
                }
                SetJoinTableButton(false, true); // When press join btn without confirmation this flow will call.

                int ConfigID = -1;
                // TryParse sets ConfigID to 0 on failure, replacing the -1 start value, so both 0
                // and -1 are rejected; e.g. a cid of "abc" gives 0 and no join.
                int.TryParse(GlobalApp.Current.handChallengeStatus.ldata.cid, out ConfigID);
                if (ConfigID != 0 && ConfigID != -1 && GlobalApp.Current.handChallengeStatus.ues == 1)
                {
                    JoinTableHandChallenge(ConfigID);
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, nameof(SetJoinTableButton));
            }
        }

        /// <summary>
        /// Opens the buy-in flow for a spectator. OnSeatInfoReceived is cleared on every call, even
        /// when toShow is false, which drops any retry registered earlier. When the view model
        /// exists, the player is not seated and toShow is true, it marks the table challengeable
        /// and clears ForcedJoin before picking a seat.
        /// </summary>
        private void ShowBuyFormHandChallenge(bool toShow)
        {
            try
            {
                OnSeatInfoReceived = null;
                if (CurrentViewModel != null && !CurrentViewModel.IsTakeSeat && toShow)
                {
                    CurrentViewModel.IsHandChallengable = toShow;
                    GlobalApp.Current.ForcedJoin = false;
                    // Free seats are those neither occupied nor reserved; the first in list order
                    // is used.
                    List<global::poker.Seat> activeSeat = CurrentViewModel.Seats.Where(a => a.occupied == false && a.reserved == false).ToList();
                    if (CurrentViewModel.Seats.Count > 0 && activeSeat != null && activeSeat.Count > 0)
                    {
                        // The analytics events are sent before the seat click, and only when a
                        // free seat exists.
                        GlobalApp.Current.RegisterAppsFlyerEvent("Contest_Join_Contest_List_GA _Toast_" + GlobalApp.Current.handChallengeStatus.ldata.lid, GameApplication.Current.ApplicationContext);
                        GlobalApp.Current.RegisterGoogleAnalyticsEvent(" Contest Join", "Contest List, GA Toast", GlobalApp.Current.handChallengeStatus.ldata.lid);
                        
                        SitHereLayoutClick(activeSeat[0].seatId);

                    }
                    else
                    {
                        // With no seat data yet, a retry is registered: when seat info arrives,
                        // the handler re-checks the challenge data, hides the join button and
                        // calls this method again, which clears the handler first. When no seat
                        // can be taken now the join button is shown, so a full table leaves only
                        // the button.
                        if (CurrentViewModel.Seats.Count == 0)
                        {
                            OnSeatInfoReceived += () =>
                            {
                                if (HandChallengeCondition())
                                {
                                    if (CurrentViewModel.GetConfigId().ToString() == GlobalApp.Current.handChallengeStatus.ldata.cid && GlobalApp.Current.handChallengeStatus.ues == 1)
                                    {
                                        CurrentViewModel.IsHandChallengable = true;
                                    }
                                }
                                SetJoinTableButton(false);
                                ShowBuyFormHandChallenge(true);
                            };
                        }
                        SetJoinTableButton(true);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.HAND_CHALLENGE, e, nameof(ShowBuyFormHandChallenge));
            }
        }

        //Checking the condition if relative view needs to Visible or not
        private bool ShowHandChallengeCountCondition()
        {
            if (CurrentViewModel.IsHandChallengable
                && CurrentViewModel.IsTakeSeat)//Next hand member
            {
                return true;
            }
            return false;
        }

        //toShow: can use to hide hand count when user is not eligible for mega contest
        internal void SetHandChallengeCountView(bool toShow)
        {
            LogManager.WriteToFile(LogTags.HAND_CHALLENGE, "SetHandChallengeCountView", $"change handchallenge visibility:{toShow.ToString()},currentCount:{CurrentViewModel.HandChallengeCount.ToString()}", CurrentViewModel.gameStart?.RoundId.ToString());
            this.handcountLL.Visibility = toShow ? ViewStates.Visible : ViewStates.Gone;

            // When shown with ldata present, the text reads count/target, e.g. 3 hands toward a
            // target of 20 gives 3/20, and the join button is hidden without closing the toast.
            if (toShow)
            {
                if (GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ldata != null)
                {
                    txthandcount.Text = CurrentViewModel.HandChallengeCount.ToString() + "/" + GlobalApp.Current.handChallengeStatus.ldata.target;
                    SetJoinTableButton(false);
                }
            }
        }

        /// <summary>
        /// Touch handler for the join button; it follows the same path as a JOIN close of the
        /// toast.
        /// </summary>
        private void BtnJoinTable_TouchUpInside(object sender, EventArgs e)
        {
            OnJoinTable();
        }

        #endregion
    }
}
