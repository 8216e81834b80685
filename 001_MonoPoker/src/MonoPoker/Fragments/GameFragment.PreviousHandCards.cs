/*
 * Fills the previous-hand popup of the game screen. ShowPreviousHandDeatils inflates the popup
 * layout into MttPopUpHolder and binds its controls and tab handlers. It then draws the player's
 * hole cards, the board (through a separate Hold'em-plus path when the room variant matches) and
 * the winners text, and sets the total pot. The card-drawing methods share one pattern: each
 * card's suit key and the current card theme pick a text color, stored in CardThemeColor.color,
 * plus a background drawable for the gloss theme, and the card's position picks the view that
 * receives them. EnableDisablePreviousHand shows or hides the button that opens the popup. The
 * public entry points post their work to the UI thread, and exceptions are logged rather than
 * rethrown, so a bad card string leaves the popup partly filled.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using CounterTextView;
using Java.IO;
using Java.Lang;
using Java.Net;
using MonoPoker.Adapters;
using MonoPoker.Fragments;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Models;
using MonoPoker.Priridor.common;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.Json;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Timers;
using Xamarin.Essentials;
using Application = Android.App.Application;
using Debug = System.Diagnostics.Debug;
using Color = Android.Graphics.Color;
using Exception = System.Exception;
using Java.Util;
using Java.Util.Concurrent;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Builds a fresh popup on every call rather than reusing one. It does nothing when there
        /// is no view model or no previous-hand data, and in that case the button's state is left
        /// unchanged.
        /// </summary>
        public void ShowPreviousHandDeatils()
        {
            // The whole body runs on the UI thread because it inflates and changes views, so this
            // method can be called from a non-UI thread.
            mActivity.RunOnUiThread(delegate
            {
                try
                {
                    if (CurrentViewModel != null && CurrentViewModel.previousHandDetails != null)
                    {
                        // Marks the button that opens this popup as selected.
                        btnPreviousHand.Selected = true;

                        // Match-parent params make the inflated popup fill MttPopUpHolder.
                        LinearLayout.LayoutParams _RltParamRPB = new LinearLayout.LayoutParams(
                               ViewGroup.LayoutParams.MatchParent,
                               ViewGroup.LayoutParams.MatchParent);

                        // The layout is inflated with no parent, so the root's own layout params
                        // from XML are not applied; they are set by hand on the next line.
                        var myView5 = mActivity.LayoutInflater.Inflate(Resource.Layout.RatholePreviousHandPopUp, null);
                        myView5.LayoutParameters = _RltParamRPB;

                        // Runs before any of the popup's controls are used below, and is given the
                        // newly inflated view.
                        FindPreviousHandControls(myView5);
                        // The popup opens on the summary tab: summary is selected and details is
                        // not.
                        btnDetails_LastHand.Selected = false;
                        btnSummary_LastHand.Selected = true;

                        // Handlers are added on every call. Because a new popup is inflated each
                        // time, they attach to whatever buttons FindPreviousHandControls has just
                        // bound.
                        btnSummary_LastHand.Click += BtnSummary_LastHand_Click;
                        btnClose_LastHand.Click += BtnClose_LastHand_Click;
                        btnDetails_LastHand.Click += BtnDetails_LastHand_Click;

                        // The holder is cleared first, so after AddView it contains only this
                        // popup; the seat options popup is then removed as well.
                        MttPopUpHolder.RemoveAllViews();
                        MttPopUpHolder.AddView(myView5);
                        MttPopUpHolder.Visibility = ViewStates.Visible;
                        RemoveSeatOptionsPopup();

                        //Anonymous changes
                        if (CurrentViewModel.previousHandDetails != null
                            && CurrentViewModel.roomInfo.isAnonynounsTable
                            && !string.IsNullOrEmpty(CurrentViewModel.previousHandDetails.dealerChat)
                            && !string.IsNullOrEmpty(CurrentViewModel.previousHandDetails.myAnonymousName))
                        {
                            // On anonymous tables the hand text carries the player's anonymous
                            // name, and this step swaps it for the real username in the dealer
                            // chat and the muck list. The result is written back into the view
                            // model, so it persists, and a later call finds nothing left to
                            // replace. It must run before ShowPreviousHandWinners, which reads
                            // dealerChat.
                            CurrentViewModel.previousHandDetails.dealerChat = CurrentViewModel.previousHandDetails.dealerChat.Replace(CurrentViewModel.previousHandDetails.myAnonymousName, GlobalApp.Current.Username);
                            CurrentViewModel.previousHandDetails.muckPlayers = CurrentViewModel.previousHandDetails.muckPlayers.Replace(CurrentViewModel.previousHandDetails.myAnonymousName, GlobalApp.Current.Username);
                        }

                        // Hole cards are drawn the same way for every variant; only the board
                        // drawing depends on the variant.
                        ShowPreviousHandHoleCard();

                        // The variant is upper-cased before it is compared with RING_HOLDEMPP. An
                        // empty or missing variant takes the standard board path.
                        if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant)
                                    && CurrentViewModel.roomInfo.ringVariant.ToUpper() == GlobalApp.Current.RING_HOLDEMPP)
                        {
                            // Hold'em-plus boards are drawn by a separate method, which decides
                            // which board views to use.
                            ShowHoldemPlusPreviousHandCommunityCard();
                        }
                        else
                        {
                            // Every other variant, including an empty one, uses the standard
                            // five-plus-extras board layout.
                            ShowPreviousHandCommunityCard();
                        }

                        // Winners are built from dealerChat after the anonymous-name swap above,
                        // so they show the player's username.
                        ShowPreviousHandWinners(CurrentViewModel.previousHandDetails.dealerChat);
                        // Turns off paging on the game activity's pager, but only when a game
                        // activity is present.
                        if (GameApplication.Current.GameActivity != null)
                            GameApplication.Current.GameActivity.mPager.SetPagingEnabled(false);

                        // The pot text is set only for a positive total; for zero or a negative
                        // value the layout's own text stays. Formatting goes through
                        // ToIndianFormat and receives the table's isDecimalTable flag.
                        if (CurrentViewModel.previousHandDetails.totalPotDecimal > 0)
                        {
                            txtTotalPot_LastHand.Text = CurrentViewModel.previousHandDetails.totalPotDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure is logged under the previous-hand tag and swallowed. The popup
                    // stays in the holder, drawn up to the step that failed.
                    LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, e, nameof(ShowPreviousHandDeatils));
                }
            });
        }

        /// <summary>
        /// Draws up to five of the player's hole cards into myCard1 to myCard5 and marks the
        /// discarded card, if any. It reads previousHandDetails without a null check, so the caller
        /// must have checked it, as ShowPreviousHandDeatils does.
        /// </summary>
        private void ShowPreviousHandHoleCard()
        {
            try
            {
                // If the hole-card string is blank or whitespace, the card views are left as they
                // are.
                if (!string.IsNullOrWhiteSpace(CurrentViewModel.previousHandDetails.myHolecards))
                {
                    var suit = string.Empty;
                    var value = string.Empty;
                    var cardBGResource = 0;
                    // ReplaceSuit returns tokens separated by "##". Each "##" becomes a space, the
                    // ends are trimmed, and the result is split on spaces. For instance, if
                    // ReplaceSuit returned "##HA##SK", this gives "HA SK" and then the tokens HA
                    // and SK.
                    var cardsArray = ReplaceSuit(CurrentViewModel.previousHandDetails.myHolecards).Replace("##", " ").Trim().Split(' ');

                    var cardList = new List<KeyValuePair<string, string>>();

                    // Each non-empty token is split into a suit key (its first character,
                    // upper-cased) and a rank (the rest), so HA becomes (H, A) and S10 becomes (S,
                    // 10). Empty tokens from repeated spaces are skipped.
                    for (var iL = 0; iL < cardsArray.Length; iL++)
                    {
                        if (!string.IsNullOrEmpty(cardsArray[iL]))
                        {
                            var s = cardsArray[iL].Substring(0, 1).ToUpper();
                            var k = cardsArray[iL].Substring(1);

                            cardList.Add(new KeyValuePair<string, string>(s, k));
                        }
                    }

                    // A value of -1 means no discard. It matches none of the positions below, so
                    // no card gets the discard background.
                    var discarIndex1 = -1;

                    if (!string.IsNullOrEmpty(CurrentViewModel.previousHandDetails.discardedCard))
                    {
                        // The discarded card gets the same ReplaceSuit and "##" clean-up as the
                        // hand, with "##" put in front so it is shaped like one hand token and can
                        // be compared exactly with the entries of cardsArray. Array.IndexOf
                        // returns the first equal token's index, or -1. That index counts
                        // cardsArray entries, and it matches the card positions j below only when
                        // the split produced no empty tokens.
                        var discardedCardString = ReplaceSuit("##" + CurrentViewModel.previousHandDetails.discardedCard);
                        discardedCardString = discardedCardString.Replace("##", " ").Trim();
                        discarIndex1 = Array.IndexOf(cardsArray, discardedCardString);
                    }

                    // suit, CardThemeColor.color and cardBGResource keep their values across
                    // iterations. A key other than H, D, S or C therefore reuses the previous
                    // card's suit and colors; for the first card that means an empty suit, the
                    // color already stored, and resource 0.
                    for (var j = 0; j < cardList.Count; j++)
                    {
                        // Hearts and spades only tell gloss from classic, so under the four-color
                        // deck they get their classic color, while diamonds and clubs get their
                        // own four-color value. A background resource is chosen only in the gloss
                        // theme.
                        switch (cardList[j].Key.ToUpper())
                        {
                            case "H":
                                suit = "heart";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                    cardBGResource = Resource.Drawable.card_gloss_jbg_hover;
                                }
                                else
                                {
                                    CardThemeColor.color = HeartTheme.ClassicColor;
                                }
                                break;
                            case "D":
                                suit = "diamond";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = DiamondTheme.FullColorGloss;
                                        cardBGResource = Resource.Drawable.card_gloss_tbg_hover;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = DiamondTheme.ClassicColor;
                                    }
                                }
                                break;
                            case "S":
                                suit = "spade";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                    cardBGResource = Resource.Drawable.card_gloss_sbg_hover;
                                }
                                else
                                {
                                    CardThemeColor.color = SpadeTheme.ClassicColor;
                                }
                                break;
                            case "C":
                                suit = "club";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = ClubTheme.FullColorGloss;
                                        cardBGResource = Resource.Drawable.card_gloss_cbg_hover;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = ClubTheme.ClassicColor;
                                    }
                                }
                                break;
                        }
                        // Position j picks the view: 0 to 4 go to myCard1 to myCard5, and any card
                        // after the fifth is not drawn.
                        switch (j)
                        {
                            case 0:
                                if (myCard1_value != null && myCard1_suit != null)
                                {
                                    myCard1_value.Text = cardList[j].Value.ToUpper();
                                    // The gloss background is applied only in the gloss theme, the
                                    // only theme in which the suit switch set cardBGResource.
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        myCard1.SetBackgroundResource(cardBGResource);
                                    // Color.ParseColor throws on a string it cannot parse. That
                                    // exception is caught below, so the remaining cards stay
                                    // undrawn.
                                    myCard1_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    // GetSuitSymbol turns the suit name chosen above into the text
                                    // shown in the suit view.
                                    myCard1_suit.Text = GetSuitSymbol(suit);
                                    myCard1_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                }
                                // This runs after the gloss background, so on the discarded card
                                // the discard background replaces it. The card view itself is
                                // null-checked here, separately from its text views.
                                if (myCard1 != null && discarIndex1 == 0)
                                    myCard1.SetBackgroundResource(Resource.Drawable.card_discard_hover);
                                break;
                            case 1:
                                if (myCard2_value != null && myCard2_suit != null)
                                {
                                    myCard2_value.Text = cardList[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        myCard2.SetBackgroundResource(cardBGResource);
                                    myCard2_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    myCard2_suit.Text = GetSuitSymbol(suit);
                                    myCard2_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                }
                                if (myCard2 != null && discarIndex1 == 1)
                                    myCard2.SetBackgroundResource(Resource.Drawable.card_discard_hover);
                                break;
                            case 2:
                                if (myCard3_value != null && myCard3_suit != null)
                                {
                                    myCard3_value.Text = cardList[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        myCard3.SetBackgroundResource(cardBGResource);
                                    myCard3_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    myCard3_suit.Text = GetSuitSymbol(suit);
                                    myCard3_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                }
                                if (myCard3 != null && discarIndex1 == 2)
                                    myCard3.SetBackgroundResource(Resource.Drawable.card_discard_hover);
                                break;
                            case 3:
                                if (myCard4_value != null && myCard4_suit != null)
                                {
                                    myCard4_value.Text = cardList[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        myCard4.SetBackgroundResource(cardBGResource);
                                    myCard4_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    myCard4_suit.Text = GetSuitSymbol(suit);
                                    myCard4_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                }
                                if (myCard4 != null && discarIndex1 == 3)
                                    myCard4.SetBackgroundResource(Resource.Drawable.card_discard_hover);
                                break;
                            // Only positions 0 to 3 can receive the discard background; the fifth
                            // card is drawn without that check.
                            case 4:
                                if (myCard5_value != null && myCard5_suit != null)
                                {
                                    myCard5_value.Text = cardList[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        myCard5.SetBackgroundResource(cardBGResource);
                                    myCard5_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    myCard5_suit.Text = GetSuitSymbol(suit);
                                    myCard5_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                }
                                break;

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged under the previous-hand tag. Cards drawn before the failure
                // keep their new text and colors.
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, e, nameof(ShowPreviousHandHoleCard));
            }
        }

        /// <summary>
        /// Shows the previous-hand button only when the view model allows previous hands and the
        /// player has taken a seat. Otherwise the button is set to Gone, so it takes no layout
        /// space. The null-conditional call makes this a no-op when the fragment has no activity.
        /// </summary>
        public void EnableDisablePreviousHand()
        {
            mActivity?.RunOnUiThread(delegate
            {
                try
                {
                    if (btnPreviousHand != null && CurrentViewModel != null && (CurrentViewModel.isPreviousHandEnabled) && CurrentViewModel.IsTakeSeat)
                    {
                        btnPreviousHand.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        if (btnPreviousHand != null)
                            btnPreviousHand.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception e)
                {
                    // Unlike the other handlers in this class, this one logs only the exception
                    // message, with no tag and no method name.
                    LogManager.WriteToFile(e.Message);
                }
            });
        }

        /// <summary>
        /// Draws the previous hand's board for every variant except Hold'em plus. The first five
        /// cards fill tableCard1 to tableCard5. Cards after the fifth go to the extra slots 6 to
        /// 10, placed according to the total card count. Each slot that is filled is made visible.
        /// </summary>
        private void ShowPreviousHandCommunityCard()
        {
            try
            {
                var suit = string.Empty;
                var value = string.Empty;
                var cardBGResource = 0;
                // A blank board string leaves every board view untouched.
                if (!string.IsNullOrWhiteSpace(CurrentViewModel.previousHandDetails.communityCards))
                {
                    var str = CurrentViewModel.previousHandDetails.communityCards;
                    // MapStringToListOfCommunityCard yields pairs whose key is the suit letter and
                    // whose value is the rank. They are read here the same way as the hole cards.
                    var lstCommunityCards = MapStringToListOfCommunityCard(str);

                    for (var j = 0; j < lstCommunityCards.Count; j++)
                    {
                        // The same suit-and-theme choice as for the hole cards. Because suit,
                        // color and background are declared outside the loop, an unknown key
                        // reuses the previous card's values.
                        switch (lstCommunityCards[j].Key.ToUpper())
                        {
                            case "H":
                                suit = "heart";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                    cardBGResource = Resource.Drawable.card_gloss_jbg_hover;
                                }
                                else
                                {
                                    CardThemeColor.color = HeartTheme.ClassicColor;
                                }
                                break;
                            case "D":
                                suit = "diamond";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = DiamondTheme.FullColorGloss;
                                        cardBGResource = Resource.Drawable.card_gloss_tbg_hover;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = DiamondTheme.ClassicColor;
                                    }
                                }
                                break;
                            case "S":
                                suit = "spade";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                    cardBGResource = Resource.Drawable.card_gloss_sbg_hover;
                                }
                                else
                                {
                                    CardThemeColor.color = SpadeTheme.ClassicColor;
                                }
                                break;
                            case "C":
                                suit = "club";
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = ClubTheme.FullColorGloss;
                                        cardBGResource = Resource.Drawable.card_gloss_cbg_hover;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = ClubTheme.ClassicColor;
                                    }
                                }
                                break;
                        }
                        // Positions 0 to 4 always map to tableCard1 to tableCard5; only the
                        // default branch looks at the total count.
                        switch (j)
                        {
                            case 0:
                                if (tableCard1_LastHand_value != null && tableCard1_LastHand_suit != null)
                                {
                                    // The rank is upper-cased before it is shown, so a lower-case
                                    // rank from the mapped list displays in capitals.
                                    tableCard1_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard1_LastHand.SetBackgroundResource(cardBGResource);
                                    tableCard1_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard1_LastHand_suit.Text = GetSuitSymbol(suit);
                                    tableCard1_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    // A slot is made visible only when a card is drawn into it, so
                                    // slots for cards that were not dealt keep the visibility set
                                    // by the layout.
                                    tableCard1_LastHand.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 1:
                                if (tableCard2_LastHand_value != null && tableCard2_LastHand_suit != null)
                                {
                                    tableCard2_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard2_LastHand.SetBackgroundResource(cardBGResource);
                                    tableCard2_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard2_LastHand_suit.Text = GetSuitSymbol(suit);
                                    tableCard2_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard2_LastHand.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 2:
                                if (tableCard3_LastHand_value != null && tableCard3_LastHand_suit != null)
                                {
                                    tableCard3_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard3_LastHand.SetBackgroundResource(cardBGResource);
                                    tableCard3_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard3_LastHand_suit.Text = GetSuitSymbol(suit);
                                    tableCard3_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard3_LastHand.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 3:
                                if (tableCard4_LastHand_value != null && tableCard4_LastHand_suit != null)
                                {
                                    tableCard4_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard4_LastHand.SetBackgroundResource(cardBGResource);
                                    tableCard4_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard4_LastHand_suit.Text = GetSuitSymbol(suit);
                                    tableCard4_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard4_LastHand.Visibility = ViewStates.Visible;
                                }
                                break;
                            case 4:
                                if (tableCard5_LastHand_value != null && tableCard5_LastHand_suit != null)
                                {
                                    tableCard5_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                        tableCard5_LastHand.SetBackgroundResource(cardBGResource);
                                    tableCard5_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard5_LastHand_suit.Text = GetSuitSymbol(suit);
                                    tableCard5_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                    tableCard5_LastHand.Visibility = ViewStates.Visible;
                                }
                                break;
                            // Cards from the sixth on are placed by total count. With 6 cards, the
                            // sixth goes to slot 10. With 7, the sixth goes to slot 9 and the
                            // seventh to slot 10. With 10, the sixth to tenth go to slots 6 to 10.
                            // With any other count above five, no extra card is drawn.
                            default:
                                if (lstCommunityCards.Count == 6)
                                {
                                    if (tableCard10_LastHand_value != null && tableCard10_LastHand_suit != null)
                                    {
                                        tableCard10_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard10_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard10_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard10_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard10_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard10_LastHand.Visibility = ViewStates.Visible;
                                    }
                                }
                                else if (lstCommunityCards.Count == 7)
                                {
                                    // With 7 cards, j is 5 or 6 here. j == Count - 1 = 6 picks
                                    // slot 10, and j = 5 falls through to slot 9.
                                    if (tableCard10_LastHand_value != null && tableCard10_LastHand_suit != null && j == lstCommunityCards.Count - 1)
                                    {
                                        tableCard10_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard10_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard10_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard10_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard10_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard10_LastHand.Visibility = ViewStates.Visible;
                                    }
                                    else if (tableCard9_LastHand_value != null && tableCard9_LastHand_suit != null)
                                    {
                                        tableCard9_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard9_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard9_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard9_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard9_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard9_LastHand.Visibility = ViewStates.Visible;
                                    }
                                }
                                else if (lstCommunityCards.Count == 10)
                                {
                                    // With 10 cards, each extra position is matched by its
                                    // distance from the end. j = 5 is Count - 5 and goes to slot
                                    // 6, j = 6 to slot 7, j = 7 to slot 8, j = 8 to slot 9, and j
                                    // = 9 (Count - 1) to slot 10.
                                    if (tableCard6_LastHand_value != null && tableCard6_LastHand_suit != null && j == lstCommunityCards.Count - 5)
                                    {
                                        tableCard6_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard6_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard6_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard6_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard6_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard6_LastHand.Visibility = ViewStates.Visible;
                                    }
                                    else if (tableCard7_LastHand_value != null && tableCard7_LastHand_suit != null && j == lstCommunityCards.Count - 4)
                                    {
                                        tableCard7_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard7_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard7_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard7_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard7_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard7_LastHand.Visibility = ViewStates.Visible;
                                    }
                                    else if (tableCard8_LastHand_value != null && tableCard8_LastHand_suit != null && j == lstCommunityCards.Count - 3)
                                    {
                                        tableCard8_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard8_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard8_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard8_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard8_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard8_LastHand.Visibility = ViewStates.Visible;
                                    }
                                    else if (tableCard9_LastHand_value != null && tableCard9_LastHand_suit != null && j == lstCommunityCards.Count - 2)
                                    {
                                        tableCard9_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard9_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard9_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard9_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard9_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard9_LastHand.Visibility = ViewStates.Visible;
                                    }
                                    else if (tableCard6_LastHand_value != null && tableCard6_LastHand_suit != null && j == lstCommunityCards.Count - 1)
                                    {
                                        tableCard10_LastHand_value.Text = lstCommunityCards[j].Value.ToUpper();
                                        if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                            tableCard10_LastHand.SetBackgroundResource(cardBGResource);
                                        tableCard10_LastHand_value.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard10_LastHand_suit.Text = GetSuitSymbol(suit);
                                        tableCard10_LastHand_suit.SetTextColor(Color.ParseColor(CardThemeColor.color));
                                        tableCard10_LastHand.Visibility = ViewStates.Visible;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged under the previous-hand tag. Board cards drawn before the
                // failure stay visible with their new values.
                LogManager.WriteToFile(LogManager.LogTags.PREVIOUS_HAND, e, nameof(ShowPreviousHandCommunityCard));
            }
        }
    }
}
