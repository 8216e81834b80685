/*
 * Updates the poker table's views from the current view model and builds the previous-hand popup.
 * The three public Execute-style methods post their work to the UI thread and read
 * CurrentViewModel. They then change seat labels or the total-pot text, found through resource
 * names built at runtime. DisplayPreviousHandWinnerDetails and DisplayOmahaNoQualifiedHand append
 * rows to tbl_winnerLastHand without moving to the UI thread themselves. They share the static
 * CardThemeColor settings, which also decide card colours and backs. ReplaceSuit puts card tokens
 * in "##" text into one spelling before display and parsing. Every method catches exceptions and
 * logs them with a LogManager tag instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Util.Concurrent;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        public void ShowHideHandStrength()
        {
            // The work touches views, so it is posted to the UI thread. The try/catch sits inside
            // the lambda, so a failure is logged there and never raised on the UI thread.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    HandstrengthNew handStrengthBoard = new HandstrengthNew();
                    // The hand strength shown is always that of the local player, found through
                    // GetMyPlayerId, with the view model's active hole cards.
                    DisplayHandStrength(GlobalApp.Current.GetMyPlayerId, CurrentViewModel.ActiveHoleCards);
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, ex, "ShowHideHandStrength");
                }
            });
        }

        public void OnAllInResponse()
        {
            var AllIn = CurrentViewModel.allIn;
        }

        /// <summary>
        /// Handles money returned from the pot. It lowers the total-pot label by the returned
        /// amount. If the credited seat's label reads ALLIN, that label is replaced with the
        /// returned amount.
        /// </summary>
        public void PotMoneyReturnExecute()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Without a returnPotMoney payload the method does nothing, so the pot label
                    // is never changed on its own.
                    if (CurrentViewModel != null && CurrentViewModel.returnPotMoney != null)
                    {
                        double potAmount = 0, tempMoney = 0;
                        if (txtTotalPot != null && LLTotalPotOuter != null)
                        {
                            if (double.TryParse(txtTotalPot.Text, out tempMoney))
                            {
                                potAmount = Convert.ToDouble(txtTotalPot.Text);
                            }
                            // The pot only shrinks when the displayed amount is non-zero and
                            // strictly larger than the returned amount. For example, 500 shown and
                            // 200 returned gives 300. If 200 were shown and 200 returned, the
                            // label would stay at 200.
                            if (potAmount != 0 && potAmount > CurrentViewModel.returnPotMoney.PotAmount)
                            {
                                // The difference is formatted with ToIndianFormat, which takes the
                                // table's isDecimalTable flag. Both the label and its outer
                                // container are then forced visible.
                                txtTotalPot.Text = (potAmount - CurrentViewModel.returnPotMoney.PotAmount).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                txtTotalPot.Visibility = ViewStates.Visible;
                                LLTotalPotOuter.Visibility = ViewStates.Visible;
                            }
                        }

                        // Only a positive seat id that is marked to be credited can touch a seat
                        // label.
                        if (CurrentViewModel.returnPotMoney.ToBeCreddited && CurrentViewModel.returnPotMoney.SeatId > 0)
                        {
                            // Seat holders are found by name, so seat 3 looks up "RLSeatHolder3".
                            // Android's GetIdentifier returns 0 for a name it doesn't know, and
                            // the null check below then skips the seat.
                            string stringSeat = "RLSeatHolder" + CurrentViewModel.returnPotMoney.SeatId;
                            int seatId = mActivity.Resources.GetIdentifier(stringSeat, "id", mActivity.PackageName);
                            RelativeLayout rlSeatPlayer = v.FindViewById<RelativeLayout>(seatId);
                            if (rlSeatPlayer != null)
                            {
                                // seatMoney holds the resource name of the money TextView inside
                                // each seat holder. The lookup is scoped to rlSeatPlayer, so only
                                // that seat's label is found.
                                int seatMoneyTextId = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                TextView txtMoney = rlSeatPlayer.FindViewById<TextView>(seatMoneyTextId);
                                if (txtMoney != null)
                                {
                                    // The comparison ignores case. A label reading "disconnect" in
                                    // any casing is rewritten as "Disconnect". A label reading
                                    // ALLIN is replaced with the returned amount. Any other text,
                                    // such as a stack figure, is left alone.
                                    if (!txtMoney.Text.ToUpper().Equals("DISCONNECT"))
                                    {
                                        if (txtMoney.Text.ToUpper().Equals("ALLIN"))
                                        {
                                            // The label shows only the returned amount. It is not
                                            // added to any earlier stack value.
                                            txtMoney.Text = Convert.ToString(CurrentViewModel.returnPotMoney.PotAmount).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        }
                                    }
                                    else
                                    {
                                        txtMoney.Text = "Disconnect";
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.POTINFO, ex, "PotMoneyReturnExecute");
                }
            });
        }

        /// <summary>
        /// Reflects another player's away state on their seat label. An away player shows
        /// "Disconnect". A returning player shows ALLIN when their seat money is zero or below,
        /// "wait for BB" when SetWaitForBb returns true, and otherwise their formatted seat money.
        /// </summary>
        public void PlayerAwayExecute()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    int seatId = 0;
                    if (CurrentViewModel.playerAway != null)
                    {
                        // The seat is resolved from the player id through GetSeatId, not taken
                        // from the payload.
                        seatId = GetSeatId(CurrentViewModel.playerAway.PlayerId);
                        // Only seats 1 to 9 are handled, and the local player's own away events
                        // are ignored. In those cases the card display below is skipped as well.
                        if (seatId > 0 && seatId <= 9 && CurrentViewModel.playerAway.PlayerId != GlobalApp.Current.GetMyPlayerId)
                        {
                            // Same name-based lookup as in PotMoneyReturnExecute: seat 5 becomes
                            // "RLSeatHolder5", resolved inside the fragment's root view v.
                            string stringSeat = "RLSeatHolder" + seatId;
                            int seatRLId = mActivity.Resources.GetIdentifier(stringSeat, "id", mActivity.PackageName);
                            RelativeLayout rlSeatPlayer = v.FindViewById<RelativeLayout>(seatRLId);
                            if (rlSeatPlayer != null)
                            {
                                int seatMoneyId = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                TextView txtMoney = rlSeatPlayer.FindViewById<TextView>(seatMoneyId);
                                // While away, the label shows "Disconnect" no matter how much
                                // money the seat holds.
                                if (CurrentViewModel.playerAway.isAway)
                                {
                                    txtMoney.Text = "Disconnect";
                                }
                                else
                                {
                                    Double nMoney = 0;
                                    // The seat money and the wait-for-BB flag are both read before
                                    // the branch. The money test comes first, so a seat at 0 shows
                                    // ALLIN even if the flag is true.
                                    nMoney = GetUserSeatMoney(seatId);
                                    bool bWaitFor = SetWaitForBb(CurrentViewModel.playerAway.PlayerId);
                                    if (nMoney <= 0)
                                    {
                                        txtMoney.Text = "ALLIN";
                                    }
                                    else if (bWaitFor)
                                    {
                                        txtMoney.Text = "wait for BB";
                                    }
                                    else
                                    {
                                        // The money is turned to a string and formatted with
                                        // ToIndianFormat for the table's decimal setting.
                                        txtMoney.Text = Convert.ToString(nMoney).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                    }
                                }
                            }
                            // Runs for every valid seat, whether the player left or returned and
                            // even if the seat holder view was not found.
                            ShowCardsOnPlayerAway(CurrentViewModel.playerAway.PlayerId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "PlayerAwayExecute in GameFragment");
                }
            });
        }

        /// <summary>
        /// Appends previous-hand rows to tbl_winnerLastHand. First comes an optional red header,
        /// then one row per entry that has a player name, with winners first. Each row shows that
        /// player's hole cards and a result line. Rows are only added, never removed here. The
        /// method touches views directly, so it must be called on the UI thread.
        /// </summary>
        private void DisplayPreviousHandWinnerDetails(List<PreviousHandEntity> handDetails, string header = "")
        {
            // Declared outside the loops, so the gloss card image carries from one card to the
            // next. Only the FullColorGloss branches set it, and only that theme reads it. A suit
            // letter that matches no case leaves the previous card's image in place.
            int cardImageId = 0;
            try
            {
                if (tbl_winnerLastHand != null)
                {
                    // A single LayoutParams instance, full width and content height, is shared by
                    // the header and every inflated row.
                    TableRow.LayoutParams layoutParams = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    if (!string.IsNullOrEmpty(header))
                    {
                        // GetDimensionPixelSize returns pixels, so the size is set with
                        // ComplexUnitType.Px to avoid scaling it a second time.
                        int fontSize = this.Resources.GetDimensionPixelSize(Resource.Dimension.textSizePrevHandWinner);
                        TableRow row = new TableRow(mActivity);
                        TextView txtHeader = new TextView(mActivity)
                        {
                            Text = header,
                            LayoutParameters = layoutParams,
                            Gravity = GravityFlags.CenterHorizontal
                        };
                        txtHeader.SetSingleLine(true);
                        txtHeader.SetTextColor(Color.ParseColor("#FF0000"));
                        txtHeader.SetTextSize(ComplexUnitType.Px, fontSize);
                        txtHeader.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                        row.AddView(txtHeader);
                        tbl_winnerLastHand.AddView(row);
                    }

                    // Sorting descending on a bool puts true, the winners, ahead of false. LINQ's
                    // OrderBy is stable, so entries keep their original order within each group. A
                    // null list throws here, and the catch logs it with no rows added.
                    handDetails = handDetails.OrderByDescending(h => h.isWinner).ToList();

                    foreach (var handDetail in handDetails)
                    {
                        // Entries without a player name are skipped completely and produce no row.
                        if (!string.IsNullOrEmpty(handDetail.playerName))
                        {
                            // Inflated with a null root, so the view gets no layout params from a
                            // parent. That is why they are assigned on the next lines.
                            View itemCards = mActivity.LayoutInflater.Inflate(Resource.Layout.WinnerHoleCards, null);
                            TableRow row = new TableRow(mActivity);
                            itemCards.LayoutParameters = layoutParams;

                            TextView txtMsg = itemCards.FindViewById<TextView>(Resource.Id.txtMessage);
                            // Starting state: slots 1 and 2 are invisible but take up space, and
                            // slots 3 to 5 are gone. Parsed cards or the card-back branch below
                            // then make slots visible.
                            itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard1).Visibility = ViewStates.Invisible;
                            itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard2).Visibility = ViewStates.Invisible;
                            itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).Visibility = ViewStates.Gone;
                            itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).Visibility = ViewStates.Gone;
                            itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard5).Visibility = ViewStates.Gone;

                            // ReplaceSuit is applied only to a non-empty string. Null or empty
                            // passes through unchanged and leads to the card-back branch.
                            var holeCardStr = string.IsNullOrEmpty(handDetail.holeCardStr) ? handDetail.holeCardStr : ReplaceSuit(handDetail.holeCardStr);
                            if (!string.IsNullOrEmpty(holeCardStr))
                            {
                                // Tokens are split on single spaces. A double space yields an
                                // empty token, which is skipped, but the index i still advances,
                                // so later cards shift one slot to the right.
                                string[] cards = holeCardStr.Split(' ');
                                if (cards.Count() > 0)
                                {
                                    string suitText = string.Empty; string strColor = string.Empty;
                                    for (int i = 0; i < cards.Count(); i++)
                                    {
                                        if (!string.IsNullOrEmpty(cards[i]))
                                        {
                                            // Token layout: index 2 is the suit letter and
                                            // everything from index 3 is the rank. For example,
                                            // "##hA" gives "h" and "A", and "##s10" gives "s" and
                                            // "10". A token shorter than three characters throws,
                                            // and the outer catch then stops all remaining rows.
                                            var st = cards[i].Substring(2, 1);
                                            var nd = cards[i].Substring(3);
                                            if (!string.IsNullOrEmpty(st))
                                            {
                                                // The suit match ignores case. Each case sets
                                                // suitText for GetSuitSymbol and writes the shared
                                                // static CardThemeColor.color. FourColorDeck only
                                                // changes diamonds and clubs, so hearts and spades
                                                // keep the classic colour under that theme.
                                                switch (st.ToUpper())
                                                {
                                                    case "H":
                                                        suitText = "heart";
                                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                        {
                                                            CardThemeColor.color = HeartTheme.FullColorGloss;
                                                            cardImageId = Resource.Drawable.cards10;
                                                        }
                                                        else
                                                        {
                                                            CardThemeColor.color = HeartTheme.ClassicColor;
                                                        }
                                                        break;
                                                    case "D":
                                                        suitText = "diamond";
                                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                        {
                                                            CardThemeColor.color = DiamondTheme.FourColorDeck;
                                                        }
                                                        else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                        {
                                                            CardThemeColor.color = DiamondTheme.FullColorGloss;
                                                            cardImageId = Resource.Drawable.cards6;
                                                        }
                                                        else
                                                        {
                                                            CardThemeColor.color = DiamondTheme.ClassicColor;
                                                        }
                                                        break;
                                                    case "S":
                                                        suitText = "spade";
                                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                        {
                                                            CardThemeColor.color = SpadeTheme.FullColorGloss;
                                                            cardImageId = Resource.Drawable.cards8;
                                                        }
                                                        else
                                                        {
                                                            CardThemeColor.color = SpadeTheme.ClassicColor;
                                                        }
                                                        break;
                                                    case "C":
                                                        suitText = "club";
                                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                        {
                                                            CardThemeColor.color = ClubTheme.FourColorDeck;
                                                        }
                                                        else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                        {
                                                            CardThemeColor.color = ClubTheme.FullColorGloss;
                                                            cardImageId = Resource.Drawable.cards7;
                                                        }
                                                        else
                                                        {
                                                            CardThemeColor.color = ClubTheme.ClassicColor;
                                                        }
                                                        break;
                                                }
                                                // Slot views are found by name from the token
                                                // position: the first token uses "winnerCard1",
                                                // "winnerCard1_suit" and "winnerCard1_value". If any
                                                // of the three names is missing, GetIdentifier
                                                // returns 0 and that token is skipped.
                                                int holeCardRLId = mActivity.Resources.GetIdentifier("winnerCard" + (i + 1), "id", mActivity.PackageName);
                                                int rlSuitId = mActivity.Resources.GetIdentifier("winnerCard" + (i + 1) + "_suit", "id", mActivity.PackageName);
                                                int rlValueId = mActivity.Resources.GetIdentifier("winnerCard" + (i + 1) + "_value", "id", mActivity.PackageName);
                                                if (holeCardRLId > 0 && rlSuitId > 0 && rlValueId > 0)
                                                {
                                                    RelativeLayout rlWinnerCard = itemCards.FindViewById<RelativeLayout>(holeCardRLId);
                                                    TextView txtCardValue = itemCards.FindViewById<TextView>(rlValueId);
                                                    TextView txtCardSuit = itemCards.FindViewById<TextView>(rlSuitId);

                                                    // Under FullColorGloss the suit-specific background
                                                    // is applied before the face-down check. For a
                                                    // hidden card the card back set below then replaces
                                                    // it.
                                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    {
                                                        rlWinnerCard.SetBackgroundResource(cardImageId);
                                                    }
                                                    // A suit of "@" marks a face-down card. It matches
                                                    // no case, so suitText and the colour keep the
                                                    // previous card's values, but they are not used
                                                    // here. Only the back design chosen by
                                                    // currentBCTheme is shown.
                                                    if (!st.Equals("@"))
                                                    {
                                                        // The rank is upper-cased and drawn in the suit
                                                        // colour. The suit symbol uses the card typeface.
                                                        txtCardValue.Text = nd.ToUpper();
                                                        txtCardValue.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                                        txtCardSuit.Text = GetSuitSymbol(suitText);
                                                        txtCardSuit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                                        txtCardValue.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                                        txtCardSuit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                                                        txtCardValue.Visibility = ViewStates.Visible;
                                                        txtCardSuit.Visibility = ViewStates.Visible;
                                                    }
                                                    else
                                                    {
                                                        // BCard1 to BCard3 map to their own back drawables,
                                                        // and any other back setting falls through to
                                                        // ecard4.
                                                        if (CardThemeColor.currentBCTheme == BackCardSettings.BCard1)
                                                        {
                                                            rlWinnerCard.SetBackgroundResource(Resource.Drawable.ecard);
                                                        }
                                                        else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard2)
                                                        {
                                                            rlWinnerCard.SetBackgroundResource(Resource.Drawable.ecard2);
                                                        }
                                                        else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard3)
                                                        {
                                                            rlWinnerCard.SetBackgroundResource(Resource.Drawable.ecard3);
                                                        }
                                                        else
                                                        {
                                                            rlWinnerCard.SetBackgroundResource(Resource.Drawable.ecard4);
                                                        }
                                                    }
                                                    // The slot is made visible for face and face-down
                                                    // cards alike. Slots with no token keep their
                                                    // starting state.
                                                    rlWinnerCard.Visibility = ViewStates.Visible;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No hole cards for this entry: all five slots get the back design
                                // chosen the same way as for a single face-down card. How many are
                                // shown depends on the room's game variant.
                                if (CardThemeColor.currentBCTheme == BackCardSettings.BCard1)
                                {
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard1).SetBackgroundResource(Resource.Drawable.ecard);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard2).SetBackgroundResource(Resource.Drawable.ecard);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).SetBackgroundResource(Resource.Drawable.ecard);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).SetBackgroundResource(Resource.Drawable.ecard);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard5).SetBackgroundResource(Resource.Drawable.ecard);
                                }
                                else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard2)
                                {
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard1).SetBackgroundResource(Resource.Drawable.ecard2);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard2).SetBackgroundResource(Resource.Drawable.ecard2);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).SetBackgroundResource(Resource.Drawable.ecard2);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).SetBackgroundResource(Resource.Drawable.ecard2);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard5).SetBackgroundResource(Resource.Drawable.ecard2);
                                }
                                else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard3)
                                {
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard1).SetBackgroundResource(Resource.Drawable.ecard3);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard2).SetBackgroundResource(Resource.Drawable.ecard3);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).SetBackgroundResource(Resource.Drawable.ecard3);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).SetBackgroundResource(Resource.Drawable.ecard3);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard5).SetBackgroundResource(Resource.Drawable.ecard3);
                                }
                                else
                                {
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard1).SetBackgroundResource(Resource.Drawable.ecard4);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard2).SetBackgroundResource(Resource.Drawable.ecard4);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).SetBackgroundResource(Resource.Drawable.ecard4);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).SetBackgroundResource(Resource.Drawable.ecard4);
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard5).SetBackgroundResource(Resource.Drawable.ecard4);
                                }

                                // Two backs are always shown. Omaha and Omaha HL add slots 3 and
                                // 4, and the Omaha 5 variant adds slots 3 to 5. The variant is
                                // compared after trimming and upper-casing against the GlobalApp
                                // constants.
                                itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard1).Visibility = ViewStates.Visible;
                                itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard2).Visibility = ViewStates.Visible;
                                if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA ||
                                             CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL))
                                {
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).Visibility = ViewStates.Visible;
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).Visibility = ViewStates.Visible;
                                }
                                if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                                {
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard3).Visibility = ViewStates.Visible;
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard4).Visibility = ViewStates.Visible;
                                    itemCards.FindViewById<RelativeLayout>(Resource.Id.rlWinnerCard5).Visibility = ViewStates.Visible;
                                }
                            }

                            // Result text, in order of priority: a winning-rank string, rendered
                            // through DealerChatImages so card tokens become images, then a muck
                            // message, then a loss message. A winner without a rank string keeps
                            // whatever text the layout gave txtMessage.
                            if (!string.IsNullOrEmpty(handDetail.winningRankStr))
                            {
                                string msg = ReplaceSuit(handDetail.winningRankStr);
                                SpannableString spannableChat = new SpannableString(msg);
                                txtMsg.TextFormatted = DealerChatImages(spannableChat, MatchChatPattern(msg), true);
                            }
                            else if (handDetail.isMuck)
                            {
                                txtMsg.Text = string.Format("{0} mucks", handDetail.playerName);
                            }
                            else if (!handDetail.isWinner)
                            {
                                txtMsg.Text = string.Format("{0} lost", handDetail.playerName);
                            }
                            txtMsg.Visibility = ViewStates.Visible;

                            // Each entry gets its own TableRow, added in sorted order after any
                            // header.
                            row.AddView(itemCards);
                            tbl_winnerLastHand.AddView(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "DisplayPreviousHandWinnerDetails");
            }
        }

        /// <summary>
        /// Appends a red "LOW HAND" header and a black notice that no low hand qualified. It uses
        /// the same header style as DisplayPreviousHandWinnerDetails, with a separate result font
        /// size for the notice.
        /// </summary>
        private void DisplayOmahaNoQualifiedHand()
        {
            try
            {
                if (tbl_winnerLastHand != null)
                {
                    TableRow.LayoutParams layoutParams = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    int fontSize = this.Resources.GetDimensionPixelSize(Resource.Dimension.textSizePrevHandWinner);
                    int fontSizeResult = this.Resources.GetDimensionPixelSize(Resource.Dimension.textSizePrevHandResult);

                    TableRow row = new TableRow(mActivity);
                    TextView txtHeader = new TextView(mActivity)
                    {
                        Text = "LOW HAND",
                        LayoutParameters = layoutParams,
                        Gravity = GravityFlags.CenterHorizontal
                    };
                    txtHeader.SetSingleLine(true);
                    txtHeader.SetTextColor(Color.ParseColor("#FF0000"));
                    txtHeader.SetTextSize(ComplexUnitType.Px, fontSize);
                    txtHeader.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    row.AddView(txtHeader);
                    tbl_winnerLastHand.AddView(row);

                    // New row and TextView instances are needed for the second line. An Android
                    // view can have only one parent, and adding the same one again would throw.
                    row = null; txtHeader = null;
                    row = new TableRow(mActivity);
                    txtHeader = new TextView(mActivity)
                    {
                        Text = "There is no qualifying low hand.",
                        LayoutParameters = layoutParams,
                        Gravity = GravityFlags.CenterHorizontal
                    };
                    txtHeader.SetSingleLine(true);
                    txtHeader.SetTextColor(Color.ParseColor("#000000"));
                    txtHeader.SetTextSize(ComplexUnitType.Px, fontSizeResult);
                    txtHeader.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    row.AddView(txtHeader);
                    tbl_winnerLastHand.AddView(row);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "DisplayOmahaNoQualifiedHand");
            }
        }

        /// <summary>
        /// Only sends the previous-hand request for the current room. Nothing is drawn here.
        /// </summary>
        private void BtnPreviousHand_Click(object sender, EventArgs e)
        {
            try
            {
                GameController.Current.SendPreviousHandRequest(CurrentViewModel.RoomName);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "BtnPreviousHand_Click");
            }
        }
        /// <summary>
        /// Switches the previous-hand popup to the details tab. Clicking a tab that is already
        /// selected does nothing.
        /// </summary>
        private void BtnDetails_LastHand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!btnDetails_LastHand.Selected)
                {
                    // A null previousHandDetails throws here and is logged, and the tab then
                    // doesn't switch.
                    if (!string.IsNullOrEmpty(CurrentViewModel.previousHandDetails.dealerChat))
                    {
                        string chat = CurrentViewModel.previousHandDetails.dealerChat;

                        // The chat text is reshaped before it is shown. For example, "New game
                        // 12||Dealer deals" becomes a line break, "HAND # 12", a line break and
                        // "Dealer deals". Card tokens are normalised first so MatchChatPattern and
                        // DealerChatImages see one spelling.
                        chat = chat.Replace("New game", "\nHAND #");
                        chat = ReplaceSuit(chat);
                        chat = chat.Replace("||", System.Environment.NewLine);
                        SpannableString spannableChat = new SpannableString(chat);
                        if (!string.IsNullOrEmpty(chat))
                        {
                            txtDealerChat_LastHand.TextFormatted = DealerChatImages(spannableChat, MatchChatPattern(chat), true);
                        }
                    }
                    // The tab switches even when the dealer chat is empty. In that case the
                    // details panel keeps whatever text it held before.
                    btnDetails_LastHand.Selected = true;
                    btnSummary_LastHand.Selected = false;
                    llSummaryLastHand.Visibility = ViewStates.Gone;
                    llDetailsLastHand.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "BtnDetails_LastHand_Click");
            }
        }
        /// <summary>
        /// Switches to the summary tab by flipping the selection flags and panel visibility. No
        /// content is rebuilt.
        /// </summary>
        private void BtnSummary_LastHand_Click(object sender, EventArgs e)
        {
            try
            {
                if (!btnSummary_LastHand.Selected)
                {
                    btnSummary_LastHand.Selected = true;
                    btnDetails_LastHand.Selected = false;
                    llDetailsLastHand.Visibility = ViewStates.Gone;
                    llSummaryLastHand.Visibility = ViewStates.Visible;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "BtnSummary_LastHand_Click");
            }
        }
        private void BtnClose_LastHand_Click(object sender, EventArgs e)
        {
            RemovePreviousHandPopup();
        }
        /// <summary>
        /// Closes the popup on the UI thread. It empties and hides MttPopUpHolder, deselects the
        /// previous-hand button and turns paging back on for the game activity's pager.
        /// </summary>
        private void RemovePreviousHandPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // If the holder is null the clear step is skipped, but the button and pager
                    // are still reset.
                    if (MttPopUpHolder != null)
                    {
                        MttPopUpHolder.RemoveAllViews();
                        MttPopUpHolder.Visibility = ViewStates.Gone;
                    }
                    btnPreviousHand.Selected = false;

                    if (GameApplication.Current.GameActivity != null)
                    {
                        GameApplication.Current.GameActivity.mPager.SetPagingEnabled(true);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, ex, "RemovePreviousHandPopup");
                }
            });
        }

        /// <summary>
        /// Rewrites card tokens of the form "##", a lower-case suit letter and a rank, so that face
        /// ranks are upper case and ace is always "A". For example, "##hq" becomes "##hQ", and both
        /// "##h1" and "##ha" become "##hA". Suit letters in upper case are not matched.
        /// </summary>
        private static string ReplaceSuit(string chat)
        {
            // The rank-1 rules also catch the "1" of a ten, so "##c10" first becomes "##cA0". This
            // is why the ten rules must stay after every ace rule.
            chat = chat.Replace("##c1", "##cA");
            chat = chat.Replace("##cj", "##cJ");
            chat = chat.Replace("##cq", "##cQ");
            chat = chat.Replace("##ck", "##cK");
            chat = chat.Replace("##ca", "##cA");
            chat = chat.Replace("##s1", "##sA");
            chat = chat.Replace("##sj", "##sJ");
            chat = chat.Replace("##sq", "##sQ");
            chat = chat.Replace("##sk", "##sK");
            chat = chat.Replace("##sa", "##sA");
            chat = chat.Replace("##d1", "##dA");
            chat = chat.Replace("##dj", "##dJ");
            chat = chat.Replace("##dq", "##dQ");
            chat = chat.Replace("##dk", "##dK");
            chat = chat.Replace("##da", "##dA");
            chat = chat.Replace("##h1", "##hA");
            chat = chat.Replace("##hj", "##hJ");
            chat = chat.Replace("##hq", "##hQ");
            chat = chat.Replace("##hk", "##hK");
            chat = chat.Replace("##ha", "##hA");
            // Restores tens damaged by the ace rules: "##cA0" becomes "##c10", so "##c10" comes
            // out of the whole method unchanged.
            chat = chat.Replace("##cA0", "##c10");
            chat = chat.Replace("##sA0", "##s10");
            chat = chat.Replace("##dA0", "##d10");
            chat = chat.Replace("##hA0", "##h10");
            return chat;
        }
    }
}
