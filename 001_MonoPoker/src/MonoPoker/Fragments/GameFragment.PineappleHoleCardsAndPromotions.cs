/*
 * Partial of the game screen fragment that paints the local player's hole cards and shows
 * table-expiry, table-destroy and reconnection popups. It also drives the money-bag and bounty
 * promotion widgets and the contest button, and animates the dealer button between a seat and a
 * parking spot at the top of the table. Most methods post their view work through
 * mActivity.RunOnUiThread and catch and log their own exceptions instead of rethrowing them. Seat
 * layouts are found by building a resource name such as "RLSeatHolder3" and resolving it with
 * Resources.GetIdentifier. GetPromotionData fills CurrentViewModel.promotionData, which the
 * bounty, money-bag count and winner-popup methods then read. SetDealerButton and
 * ResetDealerButton share imageDealer, dealerSeatId, dealerReadyToAssign and the floating
 * imgDealerAnim view.
 */
using System;
using System.Linq;
using System.Threading;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Global;
using MonoPoker.Models;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Xamarin.Essentials;
using Timer = System.Timers.Timer;
using Java.Util;
using Android.Graphics.Drawables;
using Java.Net;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {

        /// <summary>
        /// Repaints the local player's first three hole cards in the footer buttons and, for cardId
        /// 1 to 3, in the seat's card slots as well. A cardId of n leaves the n-th card (1-based)
        /// untouched. For example, cardId 2 repaints indices 0 and 2 and skips index 1. A cardId of
        /// 0 repaints footer cards 1 to 3 without touching the seat. Any other cardId repaints
        /// nothing.
        /// </summary>
        private void BindCPHoleCards(int cardId = 0)
        {
            // All work is posted to the UI thread, so a caller on any thread can invoke this
            // method.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Seat ids are positive here, so a player who is not seated (id 0 or less) or
                    // an empty hand list skips all drawing.
                    int mySeatId = GetSeatId(Global.GlobalApp.Current.GetMyPlayerId);
                    if (CurrentViewModel.ActiveHoleCards != null && mySeatId > 0)
                    {
                        // Seat layouts are looked up by a composed name, for example seat 3
                        // becomes "RLSeatHolder3". An unknown name resolves to id 0 and holder
                        // ends up null, so the seat branches below throw into the catch.
                        string relativeSeatHolder = "RLSeatHolder" + mySeatId;

                        int resourceDefaultId;
                        resourceDefaultId = mActivity.Resources.GetIdentifier(relativeSeatHolder, "id", mActivity.PackageName);
                        RelativeLayout holder = v.FindViewById<RelativeLayout>(resourceDefaultId);

                        // Ids of the card slots inside a seat holder are resolved by name, once
                        // per call, and reused for every card in the loop.
                        int cc1 = mActivity.Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName);
                        int cc2 = mActivity.Resources.GetIdentifier("holeCard2Player", "id", mActivity.PackageName);
                        int cc3 = mActivity.Resources.GetIdentifier("holeCard3Player", "id", mActivity.PackageName);
                        int cc4 = mActivity.Resources.GetIdentifier("holeCard4Player", "id", mActivity.PackageName);
                        int cc5 = mActivity.Resources.GetIdentifier("holeCard5Player", "id", mActivity.PackageName);

                        // HandstrengthNew is used here only for CardMap, which turns the numeric
                        // suit and face values into the strings used below.
                        HandstrengthNew pokerEaluate = new HandstrengthNew();



                        // Only indices 0 to 2 have targets in the switch further down, so cards
                        // beyond the third are mapped but never drawn.
                        for (int i = 0; i < CurrentViewModel.ActiveHoleCards.Count; i++)
                        {
                            common.Card cc = CurrentViewModel.ActiveHoleCards.ElementAt(i);
                            // The mapped suit is compared upper-cased against H, D, S and C, so a
                            // lower-case letter from CardMap still matches.
                            string suit = pokerEaluate.CardMap("suit", cc.suit.value.ToString());
                            string face = pokerEaluate.CardMap("face", cc.face.value.ToString());


                            // This default background is kept unless the FullColorGloss theme
                            // picks a suit-specific drawable. Classic and four-color decks
                            // therefore share one background and differ only in text color.
                            int drawable = Resource.Drawable.xontainer_xolorz_xeart__5_;
                            string suite = string.Empty;
                            // Each case writes the shared static CardThemeColor.color, which the
                            // SetTextColor calls below read for this card. An unmatched suit
                            // leaves suite empty and keeps the previous card's color.
                            switch (suit.ToUpper())
                            {
                                case "H": suite = "heart";
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = HeartTheme.FullColorGloss;
                                        drawable = Resource.Drawable.HeartRed;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = HeartTheme.ClassicColor;
                                    }
                                    break;
                                // Diamonds and clubs test FourColorDeck first. Hearts and spades
                                // have no four-color branch, so under that theme they fall to
                                // ClassicColor.
                                case "D": suite = "diamond";
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    {
                                        CardThemeColor.color = DiamondTheme.FourColorDeck;
                                    }
                                    else
                                    {
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        {
                                            CardThemeColor.color = DiamondTheme.FullColorGloss;
                                            drawable = Resource.Drawable.DiamondBlue;
                                        }
                                        else
                                        {
                                            CardThemeColor.color = DiamondTheme.ClassicColor;
                                        }
                                    }
                                    break;
                                case "S": suite = "spade";
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = SpadeTheme.FullColorGloss;
                                        drawable = Resource.Drawable.SpadeBlack;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = SpadeTheme.ClassicColor;
                                    }
                                    break;
                                case "C": suite = "club";
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    {
                                        CardThemeColor.color = ClubTheme.FourColorDeck;
                                    }
                                    else
                                    {
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        {
                                            CardThemeColor.color = ClubTheme.FullColorGloss;
                                            drawable = Resource.Drawable.ClubGreen;
                                        }
                                        else
                                        {
                                            CardThemeColor.color = ClubTheme.ClassicColor;
                                        }
                                    }
                                    break;
                                default: break;
                            }

                            string faceDes;
                            if (drawable > 0)
                            {
                                // The switch chooses which card indices are repainted and whether
                                // the seat slot is painted too. Case 0 touches the footer only,
                                // while cases 1 to 3 also set the matching seat slot background.
                                switch (cardId)
                                {
                                    case 0:
                                        if (i == 0)
                                        {
                                            btnFooterCard1.SetBackgroundResource(drawable);
                                            btnFooterCard1Face.Text = face.ToUpper();
                                            btnFooterCard1Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            // The chained assignment gives the small and big suit
                                            // labels the same symbol text; faceDes receives that
                                            // value as well.
                                            btnFooterCard1Suit.Text = btnFooterCard1SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard1Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard1SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        }
                                        if (i == 1)
                                        {
                                            btnFooterCard2.SetBackgroundResource(drawable);
                                            btnFooterCard2Face.Text = face.ToUpper();
                                            btnFooterCard2Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard2Suit.Text = btnFooterCard2SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard2Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard2SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        }
                                        if (i == 2)
                                        {

                                            btnFooterCard3.SetBackgroundResource(drawable);
                                            btnFooterCard3Face.Text = face.ToUpper();
                                            btnFooterCard3Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard3Suit.Text = btnFooterCard3SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard3Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard3SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        }
                                        break;
                                    // Index 0 is skipped in this case, so the first footer card
                                    // and seat slot keep whatever they showed before.
                                    case 1:
                                        if (i == 1)
                                        {
                                            btnFooterCard2.SetBackgroundResource(drawable);
                                            btnFooterCard2Face.Text = face.ToUpper();
                                            btnFooterCard2Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard2Suit.Text = btnFooterCard2SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard2Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard2SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                            // The seat's card slot gets the same background
                                            // drawable as the footer button. A null holder throws
                                            // here and the remaining cards of this call are not
                                            // drawn.
                                            holder.FindViewById<Android.Widget.RelativeLayout>(cc2).SetBackgroundResource(drawable);
                                        }
                                        if (i == 2)
                                        {
                                            btnFooterCard3.SetBackgroundResource(drawable);
                                            btnFooterCard3Face.Text = face.ToUpper();
                                            btnFooterCard3Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard3Suit.Text = btnFooterCard3SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard3SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                            holder.FindViewById<Android.Widget.RelativeLayout>(cc3).SetBackgroundResource(drawable);
                                        }
                                        break;
                                    // Index 1 is skipped here, so the second card stays as it was
                                    // while the first and third are repainted.
                                    case 2:
                                        if (i == 0)
                                        {
                                            btnFooterCard1.SetBackgroundResource(drawable);
                                            btnFooterCard1Face.Text = face.ToUpper();
                                            btnFooterCard1Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard1Suit.Text = btnFooterCard1SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard1Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard1SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                            holder.FindViewById<Android.Widget.RelativeLayout>(cc1).SetBackgroundResource(drawable);
                                        }
                                        if (i == 2)
                                        {

                                            btnFooterCard3.SetBackgroundResource(drawable);
                                            btnFooterCard3Face.Text = face.ToUpper();
                                            btnFooterCard3Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard3Suit.Text = btnFooterCard3SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard3SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                            holder.FindViewById<Android.Widget.RelativeLayout>(cc3).SetBackgroundResource(drawable);
                                        }
                                        break;
                                    // Index 2 is skipped here, so only the first two cards are
                                    // repainted in both the footer and the seat.
                                    case 3:
                                        if (i == 0)
                                        {
                                            btnFooterCard1.SetBackgroundResource(drawable);
                                            btnFooterCard1Face.Text = face.ToUpper();
                                            btnFooterCard1Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard1Suit.Text = btnFooterCard1SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard1Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard1SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                            holder.FindViewById<Android.Widget.RelativeLayout>(cc1).SetBackgroundResource(drawable);
                                        }
                                        if (i == 1)
                                        {
                                            btnFooterCard2.SetBackgroundResource(drawable);
                                            btnFooterCard2Face.Text = face.ToUpper();
                                            btnFooterCard2Face.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard2Suit.Text = btnFooterCard2SuitBig.Text = faceDes = GetSuitSymbol(suite);
                                            btnFooterCard2Suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                            btnFooterCard2SuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));

                                            holder.FindViewById<Android.Widget.RelativeLayout>(cc2).SetBackgroundResource(drawable);
                                        }
                                        break;
                                    default:
                                        break;
                                }

                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Failures are logged under the CRAZY_PINEAPPLE tag and not rethrown, so cards
                    // drawn before the failing one stay updated.
                    LogManager.WriteToFile(LogManager.LogTags.CRAZY_PINEAPPLE, ex, "BindCPHoleCards");
                }
            });
        }

        /// <summary>
        /// Shows Message in an "Information" alert tagged "ExpirePopupOk", passing -1 as the timer
        /// argument; roomName does not affect what is shown.
        /// </summary>
        public void ShowExpirePopup(string roomName, string Message)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    ShowAlertBox("Information", Message, "ExpirePopupOk", -1);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowExpirePopup in GameFragment");
                }
            });

        }



        /// <summary>
        /// Two separate try blocks are used so that a failure while closing the other popups does
        /// not stop the destroy alert from being shown.
        /// </summary>
        public void ShowTableDestroyPopUp(string Message, int timer)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Full-screen popup content, the responsible-gaming popup and the buy-in form
                    // are cleared first, so the destroy alert is not shown on top of them.
                    SetFullPopUpContentHolder();
                    CloseResponsibleGamingPopup(false);
                    CloseBuyInFormView();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowTableDestroyPopUp in GameFragment");
                }
                //show room destroy alert
                try
                {
                    // RoomDestroyMessage is reset on every call, so a "-1" message leaves it empty
                    // rather than holding text from an earlier call.
                    CurrentViewModel.RoomDestroyMessage = string.Empty;
                    // A message equal to "-1" skips the alert and the control changes entirely.
                    if (Message != "-1")
                    {
                        CurrentViewModel.RoomDestroyMessage = Message;
                        ShowAlertBox("Info", Message, "close", timer);
                        // Only a negative timer also clears the hand-challenge flags and hides the
                        // hand count and join-table controls. A timer of 0 or more leaves them as
                        // they are.
                        if (timer < 0)
                        {
                            CurrentViewModel.IsHandChallengable = false;
                            CurrentViewModel.handChallengeJoinButtonVisibility = false;
                            handcountLL.Visibility = ViewStates.Gone;
                            RLJoinTablebtn.Visibility = ViewStates.Gone;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowTableDestroyPopUp in GameFragment");
                }
            });

        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see its exceptions; everything is
        /// caught and logged here. Each call stores a new CancellationTokenSource in tokenSource,
        /// and the request is made with that source's token.
        /// </summary>
        public async void GetPromotionData()
        {
            try
            {
                tokenSource = new System.Threading.CancellationTokenSource();
                // The response is stored on the view model before any check, so later readers of
                // promotionData see it even when money bag is disabled.
                CurrentViewModel.promotionData = await Global.NodeSocket.Instance.GetPromotionDataOnRoomJoin(tokenSource.Token, CurrentViewModel.gameConfigID.ToString(), CurrentViewModel.RoomName);

                // Every level of the response is null-checked; a missing level or a false isEnable
                // hides the money-bag icon.
                if ((CurrentViewModel.promotionData != null) && (CurrentViewModel.promotionData.respData != null) && (CurrentViewModel.promotionData.respData.moneyBagData != null) && (CurrentViewModel.promotionData.respData.moneyBagData.isEnable))
                {
                    ShowMoneyBagIcon(true);
                }
                else
                {
                    ShowMoneyBagIcon(false);
                }

                // The bounty widget is refreshed from the same response whatever the money-bag
                // outcome was.
                ShowCashGameBounty();

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GetPromotionData");
            }
        }

        /// <summary>
        /// With the flag set, msg is shown in the network alert box. Otherwise the reconnection
        /// banner is cleared and hidden, unless the disaster timer is still running, in which case
        /// the banner is kept.
        /// </summary>
        public void ShowOrHide_DisasterRecoveryPopup(string msg, bool isDisasterPopUpVisibile)
        {
            mActivity.RunOnUiThread(() =>
            {
                if ((isDisasterPopUpVisibile))
                {
                    ShowNetworkAlertBox("", msg, "msg");
                }
                else
                {
                    if ((ReconnectionHolderTop != null) && (!CurrentViewModel.IsDisasterTimerRunning))
                    {
                        ReconnectionHolderTop.RemoveAllViews();
                        ReconnectionHolderTop.Visibility = ViewStates.Gone;
                    }
                }
            });

        }

        /// <summary>
        /// Toggles the money-bag panel. Opening marks the button active, shows the popup holder
        /// with its other content hidden, and refreshes the counts. Closing only hides the panel
        /// and restores the button background.
        /// </summary>
        void btnMoneyBag_Click(object sender, EventArgs e)
        {
            try
            {
                if (llMoneyBag.Visibility == ViewStates.Visible)
                {
                    llMoneyBag.Visibility = ViewStates.Invisible;
                    btnMoneyBag.SetBackgroundResource(Resource.Drawable.ContestBtn);
                }
                else
                {
                    btnMoneyBag.SetBackgroundResource(Resource.Drawable.ContestBtn_Active);
                    llMoneyBag.Visibility = ViewStates.Visible;
                    HdPopUpContentHolder.Visibility = ViewStates.Visible;
                    llHdPopUpContent.Visibility = ViewStates.Invisible;
                    // This runs after the panel is made visible because UpdateMoneyBagCount writes
                    // the labels only while llMoneyBag is visible.
                    UpdateMoneyBagCount();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "btnMoneyBag_Click");
            }
        }

        /// <summary>
        /// Wraps btnContest_Click so an exception from it is logged instead of escaping the event
        /// handler.
        /// </summary>
        public void BtnContest_Click(object sender, EventArgs e)
        {
            try
            {
                btnContest_Click();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "BtnContest_Click");
            }
        }

        /// <summary>
        /// The enable check runs on the calling thread, and only the view changes are posted to the
        /// UI thread.
        /// </summary>
        public void ShowCashGameBounty()
        {
            try
            {
                if ((CurrentViewModel.promotionData != null) && (CurrentViewModel.promotionData.respData != null) && (CurrentViewModel.promotionData.respData.bountyData != null) && (CurrentViewModel.promotionData.respData.bountyData.isEnable)) // cash game with bounty
                {
                    mActivity.RunOnUiThread(() =>
                    {

                        try
                        {
                            // With bounty enabled, the counter is shown and the amount hidden. The
                            // counter text is MsgConstant.BOUNTY_COUNTER followed by bountyLevel.
                            if (layoutBountyCounter != null)
                            {
                                layoutBountyCounter.Visibility = ViewStates.Visible;
                                layoutBountyAmount.Visibility = ViewStates.Invisible;
                                txtBountyCount.Text = MsgConstant.BOUNTY_COUNTER + CurrentViewModel.promotionData.respData.bountyData.bountyLevel;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowCashGameBounty");
                        }
                    });
                }
                else
                {
                    mActivity.RunOnUiThread(() =>
                    {
                        try
                        {
                            // Without bounty data the counter is hidden except in rooms whose
                            // trimmed, upper-cased gameType is "MTT", so " mtt " also keeps it. A
                            // null roomInfo throws into the catch below.
                            if ((layoutBountyCounter != null) && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "MTT")
                                layoutBountyCounter.Visibility = ViewStates.Gone;
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowCashGameBounty");
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowCashGameBounty");
            }
        }

        /// <summary>
        /// Fills the money-bag labels only while the panel is visible. Hands show as count "/" tgt,
        /// so count 3 and tgt 10 give "3/10", and the time shows as sd "-" ed. promotionData and
        /// respData are used without their own null check, so a call before GetPromotionData stores
        /// a response ends in the catch.
        /// </summary>
        public void UpdateMoneyBagCount()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if ((CurrentViewModel.promotionData.respData.moneyBagData != null) && (llMoneyBag != null) && (llMoneyBag.Visibility == ViewStates.Visible))
                    {
                        txtMoneyBagHandslbl.Text = CurrentViewModel.promotionData.respData.moneyBagData.ct.ToUpper();
                        txtMoneyBagHands.Text = CurrentViewModel.promotionData.respData.moneyBagData.count + "/" + CurrentViewModel.promotionData.respData.moneyBagData.tgt;
                        txtMoneyBagTime.Text = CurrentViewModel.promotionData.respData.moneyBagData.sd + "-" + CurrentViewModel.promotionData.respData.moneyBagData.ed;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "UpdateMoneyBagCount");
                }
            });
        }

        public void ShowMoneyBagWinnerPopup()
        {
            try
            {
                // promotionData and respData are dereferenced without a check, so a missing
                // response lands in the catch below and no popup is shown.
                if ((CurrentViewModel != null) && (CurrentViewModel.promotionData.respData.moneyBagMessage != null))
                {
                    string msg = string.Empty;
                    if (CurrentViewModel.promotionData.respData.moneyBagMessage.win)
                    {
                        string playtype = CurrentViewModel.promotionData.respData.moneyBagMessage.pt;
                        // A play type containing "real" in any case shows the amount with a rupee
                        // sign. Any other play type shows the amount followed by that type, for
                        // example amt 500 and pt "Chips" gives "500 Chips".
                        if (playtype.ToLower().Contains("real"))
                        {
                            msg = string.Format("You have won <font color='#FF0000'><b>₹ {0} </b> </font> in <font color='#FF0000'><b>{1} @ {2}</b></font> on <font color='#FF0000'><b>{3}</b></font> contest !!!", CurrentViewModel.promotionData.respData.moneyBagMessage.amt, CurrentViewModel.promotionData.respData.moneyBagMessage.lnm, CurrentViewModel.promotionData.respData.moneyBagMessage.et, CurrentViewModel.promotionData.respData.moneyBagMessage.fed);
                        }
                        else
                        {
                            msg = string.Format("You have won <font color='#FF0000'><b>{0} {1}</b> </font> in <font color='#FF0000'><b>{2} @ {3}</b></font> on <font color='#FF0000'><b>{4}</b></font> contest !!!", CurrentViewModel.promotionData.respData.moneyBagMessage.amt, playtype, CurrentViewModel.promotionData.respData.moneyBagMessage.lnm, CurrentViewModel.promotionData.respData.moneyBagMessage.et, CurrentViewModel.promotionData.respData.moneyBagMessage.fed);
                        }
                        ShowAlertBox("WINNER", msg, "MoneyBagWinnerPopup");
                    }
                    else
                    {
                        // The losing message goes out with an empty title but the same
                        // "MoneyBagWinnerPopup" tag as the winning one.
                        msg = "<b>Thank you for your participation!</b> <br/> Unfortunately, you could not win the challenge !<br/> Better luck next time. Stay tuned! <i>for more information, please check the Leaderboard in lobby.</i>";
                        ShowAlertBox(string.Empty, msg, "MoneyBagWinnerPopup");
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowMoneyBagWinnerPopup");
            }
        }

        /// <summary>
        /// Gone rather than Invisible, so a hidden icon takes no layout space.
        /// </summary>
        public void ShowMoneyBagIcon(bool showIcon)
        {
            mActivity.RunOnUiThread(() =>
            {
                if (btnMoneyBag != null)
                {
                    btnMoneyBag.Visibility = showIcon ? ViewStates.Visible : ViewStates.Gone;
                }
            });

        }

        /// <summary>
        /// Closes the money-bag panel the same way the close branch of btnMoneyBag_Click does. The
        /// panel is Invisible, so it keeps its layout space, and the button returns to its inactive
        /// background.
        /// </summary>
        public void HideMoneyBagPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                if (llMoneyBag != null)
                {
                    llMoneyBag.Visibility = ViewStates.Invisible;
                }
                if (btnMoneyBag != null)
                {
                    btnMoneyBag.SetBackgroundResource(Resource.Drawable.ContestBtn);
                }
            });
        }

        /// <summary>
        /// The contest button is shown only in dynamic rooms that are neither freeroll nor STT or
        /// MTT. Views are changed without RunOnUiThread, so this must be called on the UI thread.
        /// </summary>
        public void HideShowbtnContest()
        {
            try
            {
                if (CurrentViewModel != null)
                {
                    // chipType is compared lower-cased and gameType upper-cased, so case
                    // differences in room info do not change the outcome. A null roomInfo throws
                    // into the catch.
                    if ((CurrentViewModel.roomInfo.chipType.ToLower() == "freeroll") || ((CurrentViewModel.roomInfo.gameType.ToUpper() == "STT") || (CurrentViewModel.roomInfo.gameType.ToUpper() == "MTT")) || !CurrentViewModel.roomInfo.isDynamic)
                    {
                        RLContestBtn.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        RLContestBtn.Visibility = ViewStates.Visible;
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "HideShowbtnContest");
            }
        }

        /// <summary>
        /// Moves the dealer button from the seat in dealerSeatId back to imgDealerTop.
        /// dealerReadyToAssign is cleared synchronously, before the UI work is posted. With no
        /// dealer seat stored, the top button is shown at once without animation.
        /// </summary>
        public void ResetDealerButton()
        {
            dealerReadyToAssign = false;
            mActivity.RunOnUiThread(() =>
            {
                if (dealerSeatId > 0)
                {
                    try
                    {
                        string relativeSeatHolder = "RLSeatHolder" + dealerSeatId;

                        int resourceDefaultId;
                        resourceDefaultId = mActivity.Resources.GetIdentifier(relativeSeatHolder, "id", mActivity.PackageName);

                        RelativeLayout seatHolder = v.FindViewById<RelativeLayout>(resourceDefaultId);

                        if (seatHolder != null)
                        {
                            // The dealerButton field holds the resource name of the dealer image
                            // inside a seat holder, resolved here to an id.
                            int resourceDealerId = mActivity.Resources.GetIdentifier(dealerButton, "id", mActivity.PackageName);
                            // imageDealer is reassigned to this seat's view, replacing whatever
                            // seat view SetDealerButton stored earlier.
                            imageDealer = seatHolder.FindViewById<ImageView>(resourceDealerId);
                            imgDealerAnim.Visibility = ViewStates.Visible;


                            int[] dealerLocationInView = new int[2];
                            int[] newDealerLocationInView = new int[2];

                            // Window coordinates of the seat's dealer image and of the top spot
                            // are passed as the from and to deltas. TranslateAnimation takes its
                            // arguments as fromX, toX, fromY, toY.
                            imageDealer.GetLocationInWindow(dealerLocationInView);
                            imgDealerTop.GetLocationInWindow(newDealerLocationInView);
                            TranslateAnimation dealerAnimation = new TranslateAnimation(dealerLocationInView[0], newDealerLocationInView[0], dealerLocationInView[1], (int)newDealerLocationInView[1]);
                            // The move lasts 190 ms. FillAfter false means the floating view
                            // returns to its own position at the end, and the end handler then
                            // hides it.
                            dealerAnimation.Duration = 190;
                            dealerAnimation.FillEnabled = true;
                            dealerAnimation.FillAfter = false;
                            // The seat's own button is hidden before the floating copy starts
                            // moving, so only one dealer button is visible during the move.
                            imageDealer.Visibility = ViewStates.Invisible;
                            imgDealerAnim.StartAnimation(dealerAnimation);

                            // event handler for animation completion
                            dealerAnimation.AnimationEnd += delegate (object ss, Android.Views.Animations.Animation.AnimationEndEventArgs ee)
                            {
                                try
                                {
                                    // dealerSeatId is cleared only when the animation ends, so a
                                    // second call before then still finds the old seat and repeats
                                    // the move.
                                    dealerSeatId = 0;
                                    imgDealerTop.Visibility = ViewStates.Visible;
                                    imgDealerAnim.Visibility = ViewStates.Invisible;
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, ex, "Game:ResetDealerButton");
                                }
                            };
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, ex, "Game:ResetDealerButton 2");
                    }
                }
                else
                {
                    // With no dealer seat stored, the top button is shown and the floating copy
                    // hidden with no animation.
                    imgDealerTop.Visibility = ViewStates.Visible;
                    imgDealerAnim.Visibility = ViewStates.Invisible;
                }
            });
        }

        /// <summary>
        /// Places the dealer button on CurrentViewModel.DealerSeatId. A timestamp of 0 or above 500
        /// shows it instantly; any other value, negative ones included, animates it from the top
        /// spot to the seat. For example 200 animates, while 800 or 0 does not.
        /// </summary>
        public void SetDealerButton(double timestamp)
        {
            int resourceDealerId;
            // A dealer seat id of 0 or less changes nothing. There is no RunOnUiThread and no
            // outer try, so callers must be on the UI thread and see any exception thrown outside
            // the end handler.
            if (CurrentViewModel.DealerSeatId > 0)
            {

                RelativeLayout seatHolder = GetSeatHolderbyId(CurrentViewModel.DealerSeatId);

                if (seatHolder != null)
                {
                    resourceDealerId = mActivity.Resources.GetIdentifier(dealerButton, "id", mActivity.PackageName);
                    imageDealer = seatHolder.FindViewById<ImageView>(resourceDealerId);
                    // The top button is hidden in both branches, since the dealer now belongs to a
                    // seat.
                    imgDealerTop.Visibility = ViewStates.Invisible;
                    if (timestamp > 500 || timestamp == 0)
                    {
                        imageDealer.Visibility = ViewStates.Visible;
                        dealerReadyToAssign = false;
                    }
                    else
                    {
                        imgDealerAnim.Visibility = ViewStates.Visible;
                        imageDealer.Visibility = ViewStates.Invisible;

                        int[] initialLocationInView = new int[2];
                        int[] newDealerLocationInView = new int[2];

                        imgDealerTop.GetLocationInWindow(initialLocationInView);
                        imageDealer.GetLocationInWindow(newDealerLocationInView);

                        TranslateAnimation animation = new TranslateAnimation(initialLocationInView[0], newDealerLocationInView[0], initialLocationInView[1], newDealerLocationInView[1]);
                        animation.Duration = 190;
                        animation.FillEnabled = true;
                        animation.FillAfter = false;
                        animation.Interpolator = new LinearInterpolator();
                        imgDealerAnim.StartAnimation(animation);
                        // At the end the seat is looked up again from
                        // CurrentViewModel.DealerSeatId, so a dealer change during the 190 ms
                        // shows the button on the new seat. If the id has dropped to 0, no seat
                        // button is shown.
                        animation.AnimationEnd += delegate (object ss, Android.Views.Animations.Animation.AnimationEndEventArgs ee)
                        {
                            try
                            {
                                imgDealerAnim.Visibility = ViewStates.Invisible;
                                dealerReadyToAssign = false;

                                if (CurrentViewModel.DealerSeatId > 0)
                                {
                                    ImageView imgDealer = GetSeatHolderbyId(CurrentViewModel.DealerSeatId).FindViewById<ImageView>(resourceDealerId);
                                    imgDealer.Visibility = ViewStates.Visible;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, ex, "Game:SetDealerButton");
                            }
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a seat layout by composed name, for example id 4 becomes "RLSeatHolder4". It
        /// returns null when no view with that name exists in the fragment's root view v.
        /// </summary>
        public RelativeLayout GetSeatHolderbyId(int id)
        {
            string relativeSeatHolder = "RLSeatHolder" + id;

            int resourceDefaultId;
            resourceDefaultId = mActivity.Resources.GetIdentifier(relativeSeatHolder, "id", mActivity.PackageName);

            RelativeLayout seatHolder = v.FindViewById<RelativeLayout>(resourceDefaultId);
            return seatHolder;
        }
    }
}
