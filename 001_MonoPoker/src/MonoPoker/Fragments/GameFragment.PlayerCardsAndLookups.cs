/*
 * Draws the local player's hole cards into a seat, decides the wait-for-big-blind and
 * minimum-player states, and answers lookups about seats, chip stacks, names, sit-out flags and
 * player badges for the game screen. Seat lookups read CurrentViewModel.Seats or SeatMoney, keyed
 * by player id or seat id. Non-positive player ids are mapped to -1 before matching. Several
 * lookups catch exceptions, log them and return a default value. ShowPlayerHoleCard queues its
 * work on the UI thread and finds its views by building resource names from the seat and card
 * number. ShowMiniumPlayerAlert, ShowActivePostBB and HidePostBB all switch the same footer views,
 * so the last call decides what the footer shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Adapters;
using Android.Animation;
using Android.Text;
using Android.Views.Animations;
using Firebase.Analytics;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.SpadeIcons;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using static Android.Support.V7.Widget.RecyclerView;
using common;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Draws one of the local player's hole cards into the card slot of seat seatid.
        /// cardDealtRound is 1-based: round 2 reads ActiveHoleCards[1] and targets the views named
        /// holeCard2Player, holeCard2Player_value, holeCard2Player_suit and
        /// holeCard2Player_suit_big inside that seat's layout.
        /// </summary>
        public void ShowPlayerHoleCard(int seatid, int cardDealtRound)
        {
            // Views may only be changed on the UI thread, so the whole body is queued there and
            // the method returns before the card is drawn.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel != null)
                    {
                        // Nothing is drawn unless the local player's seat has a playing status of
                        // 0 or 4.
                        if (CurrentViewModel.Seats.Any(a => a.playerId == GlobalApp.Current.GetMyPlayerId && (a.playing == 0 || a.playing == 4)))
                        {
                            if (seatid > 0)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowPlayerHoleCard", string.Format("Showing player hole cards cardDealtRound:{0} seatid:{1}", cardDealtRound, seatid), CurrentViewModel.RoomName);

                                // The count check keeps ElementAt(cardDealtRound - 1) in range;
                                // for example, with only one card known, a call for round 2 draws
                                // nothing.
                                if (CurrentViewModel.ActiveHoleCards != null &&
                                    CurrentViewModel.ActiveHoleCards.Count >= cardDealtRound)
                                {
                                    // The seat container id is found by name, so seat 3 looks up
                                    // "RLSeatHolder3". GetIdentifier returns 0 for an unknown
                                    // name, and the null check below then skips the seat.
                                    string RLSeatHolder = "RLSeatHolder" + seatid.ToString();
                                    int RLSeatHolderID = mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);

                                    RelativeLayout RLSeatHolder_View = v.FindViewById<RelativeLayout>(RLSeatHolderID);

                                    if (RLSeatHolder_View != null)
                                    {
                                        // CardMap turns the card's suit and face values into short
                                        // codes. The switch below expects the suit code to be H,
                                        // D, S or C once it is uppercased.
                                        HandstrengthNew hs = new HandstrengthNew();
                                        string suit = string.Empty, valueColorCode = string.Empty;

                                        Card card = CurrentViewModel.ActiveHoleCards.ElementAt(cardDealtRound - 1);

                                        string suitCode = hs.CardMap("suit", card.suit.value.ToString());
                                        string faceCode = hs.CardMap("face", card.face.value.ToString());
                                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowPlayerHoleCard", string.Format("Suit:{0},Face:{1}", suitCode.ToUpper(), faceCode.ToUpper()), CurrentViewModel.RoomName);

                                        // Each suit takes its text color from the current card
                                        // theme. The color is written into the static
                                        // CardThemeColor.color and read back below. Hearts and
                                        // spades have no four-color variant, so they use classic
                                        // unless the theme is full-color gloss. An unmatched code
                                        // leaves suit empty and keeps the color left by an earlier
                                        // call.
                                        switch (suitCode.ToUpper())
                                        {
                                            case "H":
                                                suit = "heart";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    CardThemeColor.color = HeartTheme.FullColorGloss;
                                                else
                                                    CardThemeColor.color = HeartTheme.ClassicColor;

                                                break;
                                            case "D":
                                                suit = "diamond";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                                else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    CardThemeColor.color = DiamondTheme.FullColorGloss;
                                                else
                                                    CardThemeColor.color = DiamondTheme.ClassicColor;

                                                break;
                                            case "S":
                                                suit = "spade";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    CardThemeColor.color = SpadeTheme.FullColorGloss;
                                                else
                                                    CardThemeColor.color = SpadeTheme.ClassicColor;

                                                break;
                                            case "C":
                                                suit = "club";

                                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                                else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                                    CardThemeColor.color = ClubTheme.FullColorGloss;
                                                else
                                                    CardThemeColor.color = ClubTheme.ClassicColor;

                                                break;
                                        }

                                        // The color is kept as a string and parsed with
                                        // Color.ParseColor for all three text views, so the theme
                                        // values must format as strings that ParseColor accepts.
                                        valueColorCode = CardThemeColor.color.ToString();

                                        // WholeCards names the layout that wraps the hole cards.
                                        // It is made visible before the individual card slot.
                                        int RLWholeCardID = mActivity.Resources.GetIdentifier(WholeCards, "id", mActivity.PackageName);
                                        RLSeatHolder_View.FindViewById<LinearLayout>(RLWholeCardID).Visibility = ViewStates.Visible;

                                        // The card face background comes from a fixed numeric
                                        // resource id rather than a name lookup.
                                        int cardBackgroundID = 2131231006;

                                        // All four ids must resolve to non-zero values, or this
                                        // card is not drawn at all.
                                        int cardContainerID = mActivity.Resources.GetIdentifier("holeCard" + cardDealtRound.ToString() + "Player", "id", mActivity.PackageName);
                                        int cardValueID = mActivity.Resources.GetIdentifier("holeCard" + cardDealtRound.ToString() + "Player_value", "id", mActivity.PackageName);
                                        int cardSuitID = mActivity.Resources.GetIdentifier("holeCard" + cardDealtRound.ToString() + "Player_suit", "id", mActivity.PackageName);
                                        int cardSuitBigID = mActivity.Resources.GetIdentifier("holeCard" + cardDealtRound.ToString() + "Player_suit_big", "id", mActivity.PackageName);

                                        if (cardContainerID > 0 && cardValueID > 0 && cardSuitID > 0 && cardSuitBigID > 0)
                                        {
                                            RLSeatHolder_View.FindViewById<RelativeLayout>(cardContainerID).Visibility = ViewStates.Visible;

                                            RLSeatHolder_View.FindViewById<RelativeLayout>(cardContainerID).SetBackgroundResource(cardBackgroundID);

                                            // The face code is shown uppercased in the Oswald
                                            // typeface. The suit glyph from GetSuitSymbol is set
                                            // twice in the card typeface, once in the small view
                                            // and once in the big one.
                                            RLSeatHolder_View.FindViewById<TextView>(cardValueID).Text = faceCode.ToUpper();
                                            RLSeatHolder_View.FindViewById<TextView>(cardValueID).SetTextColor(Color.ParseColor(valueColorCode));
                                            RLSeatHolder_View.FindViewById<TextView>(cardValueID).SetTypeface(typefaceOswald, TypefaceStyle.Bold);

                                            RLSeatHolder_View.FindViewById<TextView>(cardSuitID).Text = GetSuitSymbol(suit);
                                            RLSeatHolder_View.FindViewById<TextView>(cardSuitID).SetTextColor(Color.ParseColor(valueColorCode));
                                            RLSeatHolder_View.FindViewById<TextView>(cardSuitID).SetTypeface(typefaceCards, TypefaceStyle.Normal);

                                            RLSeatHolder_View.FindViewById<TextView>(cardSuitBigID).Text = GetSuitSymbol(suit);
                                            RLSeatHolder_View.FindViewById<TextView>(cardSuitBigID).SetTextColor(Color.ParseColor(valueColorCode));
                                            RLSeatHolder_View.FindViewById<TextView>(cardSuitBigID).SetTypeface(typefaceCards, TypefaceStyle.Normal);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception, such as a missing child view in the seat layout, is logged
                    // under HANDCARDS instead of escaping the UI-thread callback.
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "ShowPlayerHoleCard");
                }
            });
        }

        /// <summary>
        /// Returns true only when PlayerId sits in an occupied seat, at least two occupied seats
        /// have playing status 0 or 4, and IsPlayerPostBB agrees. A null seat list or a PlayerId of
        /// 0 or below returns false.
        /// </summary>
        bool SetWaitForBb(int PlayerId)
        {
            if (CurrentViewModel.Seats != null && PlayerId > 0 && CurrentViewModel.Seats.Any(a => a.occupied && a.playerId == PlayerId))
            {
                // Uses the same playing statuses (0 or 4) as the hole-card check. For example,
                // three occupied seats with two of them at status 0 gives 2, which is enough.
                int activeUsers = CurrentViewModel.Seats.Count(a => a.occupied && (a.playing == 0 || a.playing == 4));
                int MyPlayerId = GlobalApp.Current.GetMyPlayerId;

                LogManager.WriteToFile(LogManager.LogTags.POSTBB, "SetWaitForBb", string.Format("Getting wait for bb playerId:{0} activeUsers:{1}", PlayerId, activeUsers), CurrentViewModel.RoomName);

                // The local player in sit-out mode without IsPostBB set gets false before the
                // active-user test runs.
                if (PlayerId == MyPlayerId && CurrentViewModel.IsSitOutModeActive && !CurrentViewModel.IsPostBB)
                {
                    return false;
                }


                if (activeUsers >= 2 && IsPlayerPostBB(PlayerId))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only when roomInfo exists and rTime is zero or less. If a seat was taken, an alert
        /// is shown in two cases: STT tables while at most one seat is occupied and the tournament
        /// is not running, and non-tournament tables while occupied seats number fewer than
        /// minPlayers. MTT tables do nothing. The alert clears ShowMinPlayerMsg, so it shows once
        /// until that flag is set again.
        /// </summary>
        void ShowMiniumPlayerAlert()
        {
            if (CurrentViewModel.roomInfo != null)
            {
                if (CurrentViewModel.roomInfo.rTime <= 0)
                {
                    if (CurrentViewModel.IsTakeSeat)
                    {
                        if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                        {
                            //Game is of MTT type
                        }
                        else if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                        {
                            // The occupied count must be positive, so an empty table never
                            // triggers the alert.
                            if (CurrentViewModel.Seats.Count(a => a.occupied) > 0)
                            {
                                if (CurrentViewModel.Seats.Count(a => a.occupied) <= 1 && CurrentViewModel.ShowMinPlayerMsg && !CurrentViewModel.IsSttRunning)
                                {
                                    // The {minPlayers} placeholder in the message is replaced with
                                    // the room's minimum player count.
                                    ShowAlertBox("INFO", MsgConstant.WaitingForFulltableMsg.Replace("{minPlayers}", CurrentViewModel.roomInfo.minPlayers.ToString()), "ok", -1);

                                    // IsMyTurn is set to false before the footer test below, so
                                    // that test's IsMyTurn check always passes. Only a sitting-out
                                    // status can stop the footer from switching to the basic outer
                                    // footer.
                                    ClearCardAnimation(false);
                                    CurrentViewModel.ShowMinPlayerMsg = false;
                                    CurrentViewModel.IsMyTurn = false;
                                    CurrentViewModel.IsMiniPlayerVisible = true;
                                    RemoveHandCards(false);
                                    RemoveHoleCards();

                                    if (!CurrentViewModel.IsMyTurn && CurrentViewModel.myPlayingStatus != PlayingStatus.STATUS_SITTING_OUT)
                                    {
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        llPostBB.Visibility = ViewStates.Invisible;
                                        footeruserturn.Visibility = ViewStates.Gone;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (CurrentViewModel.Seats.Count(a => a.occupied) > 0)
                            {
                                // The alert is also suppressed while RoomDestroyMessage holds
                                // text.
                                if (CurrentViewModel.Seats.Count(a => a.occupied) < CurrentViewModel.roomInfo.minPlayers && CurrentViewModel.ShowMinPlayerMsg && string.IsNullOrEmpty(CurrentViewModel.RoomDestroyMessage))
                                {
                                    // When the lobby cash filter's lvs flag is set, or the room is
                                    // anti-bum-hunting, the message shown omits the player count.
                                    if (GlobalApp.Current.lobbyfilter.cashFilter.lvs || CurrentViewModel.roomInfo.isAntiBumHunting)
                                    {
                                        ShowAlertBox("INFO", MsgConstant.WaitingForMinimumMsgLvs, "ok", -1);
                                    }
                                    else
                                    {
                                        ShowAlertBox("INFO", MsgConstant.WaitingForMinimumMsg.Replace("{minPlayers}", CurrentViewModel.roomInfo.minPlayers.ToString()), "ok", -1);
                                    }

                                    ClearCardAnimation(false);
                                    CurrentViewModel.ShowMinPlayerMsg = false;
                                    CurrentViewModel.IsMyTurn = false;
                                    CurrentViewModel.IsMiniPlayerVisible = true;
                                    RemoveHandCards(false);
                                    RemoveHoleCards();
                                    // This non-tournament path also resets seat money; the STT
                                    // path above does not.
                                    ResetSeatMoney();

                                    if (!CurrentViewModel.IsMyTurn && CurrentViewModel.myPlayingStatus != PlayingStatus.STATUS_SITTING_OUT)
                                    {
                                        footerBasicOuter.Visibility = ViewStates.Visible;
                                        footerBasic.Visibility = ViewStates.Gone;
                                        llPostBB.Visibility = ViewStates.Invisible;
                                        footeruserturn.Visibility = ViewStates.Gone;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // If no seat was taken, tournaments do nothing. Cash tables below the
                        // minimum only get their seat money reset, with no alert.
                        if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                        {
                            //Game is of MTT type or STT
                        }
                        else
                        {
                            if (CurrentViewModel.Seats.Count(a => a.occupied) > 0)
                            {
                                if (CurrentViewModel.Seats.Count(a => a.occupied) < CurrentViewModel.roomInfo.minPlayers)
                                {
                                    ResetSeatMoney();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the local player's stack from SeatMoney, keyed by the seat id that GetSeatId
        /// finds. The result is 0 when the player holds no seat, the seat has no entry, or the
        /// stored amount is negative.
        /// </summary>
        public double GetMyChipsLeft()
        {
            double result = 0;
            // GetSeatId returns 0 when the player has no occupied or reserved seat, so any
            // positive value counts as seated.
            if (GetSeatId(GlobalApp.Current.GetMyPlayerId) > 0)
            {
                if (CurrentViewModel.SeatMoney.ContainsKey(GetSeatId(GlobalApp.Current.GetMyPlayerId)))
                    if (CurrentViewModel.SeatMoney[GetSeatId(GlobalApp.Current.GetMyPlayerId)] >= 0)
                        result = CurrentViewModel.SeatMoney[GetSeatId(GlobalApp.Current.GetMyPlayerId)];
                    else
                        result = 0;
            }
            else
            {
                result = 0;
            }

            // Final clamp, so the result is never below 0.
            if (result < 0)
                return 0;
            else
                return result;
        }

        /// <summary>
        /// Returns the chips stored for any seat id. Seat ids of 0 or below, and seats with no
        /// entry, give 0; a stored -5 also comes back as 0.
        /// </summary>
        double GetUserSeatMoney(int SeatId)
        {
            double result = 0;
            if (SeatId > 0)
            {
                if (CurrentViewModel.SeatMoney.ContainsKey(SeatId))
                    result = CurrentViewModel.SeatMoney[SeatId];
                else
                    result = 0;
            }
            if (result < 0)
                return 0;
            else
                return result;
        }

        /// <summary>
        /// Returns the name of the player in an occupied seat, cut to its first 10 characters; a
        /// 14-character name keeps 10. At an anonymous table the local player gets their own
        /// Username, uncut. The result is an empty string when the player is not seated, Seats is
        /// null, or an exception is caught and logged.
        /// </summary>
        public string GetPlayerName(int PlayerId = -1)
        {
            List<poker.Seat> ListSeats = new List<poker.Seat>();
            if (PlayerId <= 0) PlayerId = -1;
            string strBuyIn = string.Empty;
            try
            {
                if (CurrentViewModel.Seats != null)
                {
                    // The lookups run on a list snapshot of the seats.
                    ListSeats = CurrentViewModel.Seats.ToList();

                    if (ListSeats != null && ListSeats.Any(a => a.playerId == PlayerId && a.occupied) && ListSeats.Any(a => a.playerId == PlayerId && a.occupied))
                    {
                        try
                        {
                            if (CurrentViewModel.roomInfo.isAnonynounsTable && GlobalApp.Current.myPlayerId == PlayerId)
                            {
                                strBuyIn = GlobalApp.Current.Username;
                            }
                            else
                            {
                                strBuyIn = ListSeats.Where(a => a.playerId == PlayerId && a.occupied).FirstOrDefault().playerName;

                                if (strBuyIn.Length > 10)
                                {
                                    strBuyIn = strBuyIn.Substring(0, 10);
                                }
                            }
                        }
                        catch (System.Exception e)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, "GetPlayerName");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, "GetPlayerName");
            }

            return strBuyIn;
        }

        /// <summary>
        /// Returns the seat id of the first seat held by the player that is occupied or reserved.
        /// Unlike GetPlayerName, a reserved seat counts here. Returns 0 when no seat matches, Seats
        /// is null, or an exception is logged.
        /// </summary>
        public int GetSeatId(int playerId = -1)
        {
            int result = 0;
            try
            {
                if (CurrentViewModel.Seats != null)
                {
                    List<poker.Seat> ListSeats = CurrentViewModel.Seats.ToList();

                    if (playerId <= 0) playerId = -1;

                    if (ListSeats.Any(a => a.playerId == playerId && (a.occupied || a.reserved)))
                    {
                        result = ListSeats.Where(a => a.playerId == playerId && (a.occupied || a.reserved)).FirstOrDefault().seatId;
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, "GetSeatId");
            }
            return result;
        }

        /// <summary>
        /// Maps a seat id to the side of the table it sits on, based on roomInfo.players. Layouts
        /// exist for 9, 8, 6, 4 and 2 players. Any other player count, and any seat not listed,
        /// gives Top: seat 1 at 9, 8 or 6 players, and seats 1 and 4 at 4 players. For example,
        /// seat 4 of 6 is Bottom, and seat 2 of 2 is Left.
        /// </summary>
        public SeatPosition GetSeatPosition(int seatId)
        {
            int players = CurrentViewModel.roomInfo.players;

            SeatPosition position = SeatPosition.Top;
            switch (players)
            {
                case 9:
                    if (seatId == 2 || seatId == 3)
                        position = SeatPosition.Right;
                    else if (seatId == 4 || seatId == 5 || seatId == 6)
                        position = SeatPosition.Bottom;
                    else if (seatId == 7 || seatId == 8)
                        position = SeatPosition.Left;
                    break;
                case 8:
                    if (seatId == 2 || seatId == 3)
                        position = SeatPosition.Right;
                    else if (seatId == 4 || seatId == 5)
                        position = SeatPosition.Bottom;
                    else if (seatId == 6 || seatId == 7)
                        position = SeatPosition.Left;
                    break;
                case 6:
                    if (seatId == 2)
                        position = SeatPosition.Right;
                    else if (seatId == 3 || seatId == 4)
                        position = SeatPosition.Bottom;
                    else if (seatId == 5)
                        position = SeatPosition.Left;
                    break;
                case 4:
                    if (seatId == 2 || seatId == 3)
                        position = SeatPosition.Bottom;
                    break;
                case 2:
                    if (seatId == 1)
                        position = SeatPosition.Right;
                    else
                        position = SeatPosition.Left;
                    break;
            }
            return position;
        }

        /// <summary>
        /// Returns the isOnSitout flag of the player's first occupied or reserved seat, matched the
        /// same way as GetSeatId. Returns false when there is no match, Seats is null, or an
        /// exception is logged.
        /// </summary>
        public bool GetSitout(int playerId = -1)
        {
            bool result = false;
            try
            {
                if (CurrentViewModel.Seats != null)
                {
                    List<poker.Seat> ListSeats = CurrentViewModel.Seats.ToList();
                    if (playerId <= 0) playerId = -1;

                    if (ListSeats.Any(a => a.playerId == playerId && (a.occupied || a.reserved)))
                    {
                        result = ListSeats.Where(a => a.playerId == playerId && (a.occupied || a.reserved)).FirstOrDefault().isOnSitout;
                    }
                }

            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, "GetSitout");
            }

            return result;
        }

        void ShowActivePostBB()
        {         
            LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ShowActivePostBB", "llPostBBContainer show", CurrentViewModel.RoomName);
            footeruserturn.Visibility = ViewStates.Gone;
            footerBasicOuter.Visibility = ViewStates.Visible;
            footerBasic.Visibility = ViewStates.Gone;
            llPostBB.Visibility = ViewStates.Visible;
            llPostBBContainer.Visibility = ViewStates.Visible;
            chkPostBB.Checked = true;
            txtautopostbbmsg.Text = MsgConstant.PostBBUnCheckMsg;
            btnImBack.Visibility = ViewStates.Gone;
            btnshowcard.Visibility = ViewStates.Gone;
            HideJoinWaitlist();

            // The next-hand message is shown only when its flag is set and its text is non-empty;
            // otherwise the text view keeps its earlier state.
            if (CurrentViewModel.IsShowPostBBMsgInNextHand && !string.IsNullOrEmpty(CurrentViewModel.postBBMsgInNextHand))
            {
                LogManager.WriteToFile(LogManager.LogTags.POSTBB, "ShowActivePostBB", "Show postbb next hand msg", CurrentViewModel.RoomName);
                txtPostBBMessageInNextHand.Text = CurrentViewModel.postBBMsgInNextHand;
                txtPostBBMessageInNextHand.Visibility = ViewStates.Visible;
            }
            HidePostBBChk();
        }

        /// <summary>
        /// Hides the post-BB container, clears the next-hand text and unticks the checkbox.
        /// llPostBB and the footer views, which ShowActivePostBB sets, are left as they are. The
        /// text view is made Invisible rather than Gone, so it keeps its space in the layout.
        /// </summary>
        void HidePostBB()
        {
            llPostBBContainer.Visibility = ViewStates.Gone;
            txtPostBBMessageInNextHand.Visibility = ViewStates.Invisible;
            txtPostBBMessageInNextHand.Text = "";
            chkPostBB.Checked = false;
        }
        /// <summary>
        /// Returns true when PlayerId is already in FilteredSpadeUser, or when it appears in
        /// SpadeUsers. In the second case the id is added to FilteredSpadeUser, which is created if
        /// null, so later calls find it directly. This method only ever adds to that app-wide list.
        /// Exceptions are logged, and the result stays false.
        /// </summary>
        public bool IsSpadeUser(int PlayerId)
        {
            bool isSpadeUser = false;
            try
            {
                // Counts the SpadeUsers entries whose UserId equals PlayerId; any positive count
                // marks the player as a spade user below.
                int count = GlobalApp.Current.SpadeUsers.Where(p => p.UserId == PlayerId).Select(p => p.UserId).ToList().Count();
                if (GlobalApp.Current != null && GlobalApp.Current.FilteredSpadeUser != null && GlobalApp.Current.FilteredSpadeUser.Count > 0)
                {
                    if (GlobalApp.Current.FilteredSpadeUser.Contains(PlayerId))
                    {
                        isSpadeUser = true;
                    }
                    else if (count > 0)
                    {
                        GlobalApp.Current.FilteredSpadeUser.Add(PlayerId);
                        isSpadeUser = true;
                    }
                }
                else if (count > 0)
                {
                    if (GlobalApp.Current.FilteredSpadeUser == null)
                        GlobalApp.Current.FilteredSpadeUser = new List<int>();

                    GlobalApp.Current.FilteredSpadeUser.Add(PlayerId);
                    isSpadeUser = true;
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }

            return isSpadeUser;
        }

        /// <summary>
        /// Returns true only for positive ids listed in
        /// GlobalApp.Current.elrorio52RecognizePlayers.
        /// </summary>
        public bool IsElrorioRecognizedUser(int playerId)
        {
            if (playerId > 0 && GlobalApp.Current.elrorio52RecognizePlayers.Contains(playerId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Hides three image views in the given seat layout, each found by a fixed numeric view id
        /// rather than a name lookup.
        /// </summary>
        void ResetPlayerProIcons(RelativeLayout RLSeatHolder_View)
        {
            RLSeatHolder_View.FindViewById<ImageView>(2131362620).Visibility = ViewStates.Gone;
            RLSeatHolder_View.FindViewById<ImageView>(2131362529).Visibility = ViewStates.Gone;
            RLSeatHolder_View.FindViewById<ImageView>(2131362662).Visibility = ViewStates.Gone;
        }
    }
}
