/*
 * Resets and presents the end-of-hand and end-of-tournament state of the poker table on the
 * fragment's view. It recolours winning cards, highlights the winners' seats, shows hand-rank
 * captions in a timed sequence, and shows either the tournament result table or a message. View
 * work is posted to the UI thread through mActivity.RunOnUiThread. Views are found by building
 * resource names, such as "RLSeatHolder" plus a seat number, and resolving them with
 * Resources.GetIdentifier. Shared state sits on CurrentViewModel: animateCardsList and
 * _animDrawable hold the current winner animation, winnerList and Ranks drive highlights and
 * captions, and the animCount field indexes Ranks across timer callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using poker;
using Square.Picasso;
using static Android.Views.ViewGroup;
using static Android.Widget.SeekBar;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, IOnSeekBarChangeListener
    {
        /// <summary>
        /// Resets each card entry in CurrentViewModel.animateCardsList, then discards that list and
        /// the _animDrawable list so the next hand starts empty. Seat backgrounds are returned to
        /// their default. When isMultiRun is true, every card it touches stays Visible instead of
        /// being hidden.
        /// </summary>
        public void ClearCardAnimation(bool isMultiRun = false)
        {
            // Called off the UI thread, this posts the work and returns before the reset runs.
            // Called on the UI thread, as SttWinnerExecute does, Android runs the action at once.
            mActivity.RunOnUiThread(() =>
            {
                // Any exception is logged and recorded in IsCreaCardAnimationHaveException. A pass
                // that reaches the end sets that flag back to false.
                try
                {
                    if (CurrentViewModel.animateCardsList != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "ClearCardAnimation", "animateCardsList count:" + CurrentViewModel.animateCardsList.Count.ToString(), CurrentViewModel.RoomName);
                        foreach (AnimEntity card in CurrentViewModel.animateCardsList)
                        {
                            if (card != null)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "ClearCardAnimation", "cardId:" + card.cardId, CurrentViewModel.RoomName);
                                // Seat containers are named "RLSeatHolder" followed by the seat
                                // number. For example, seat 3 resolves the id named RLSeatHolder3.
                                // GetIdentifier returns 0 when no resource has that name.
                                string seatId = "RLSeatHolder" + card.seatId.ToString();
                                string cardId = card.cardId;
                                int m_seat_playerid = mActivity.Resources.GetIdentifier(seatId, "id", mActivity.PackageName);
                                RelativeLayout rlseatHolder = v.FindViewById<RelativeLayout>(m_seat_playerid);
                                // The entry's cardId string is itself the resource name. An entry
                                // whose name resolves to 0 is skipped with no view change.
                                int m_card_resid = mActivity.Resources.GetIdentifier(card.cardId, "id", mActivity.PackageName);
                                if (m_card_resid > 0)
                                {
                                    RelativeLayout rlholeOrCommunityCard = null;
                                    RelativeLayout rlcard = null;
                                    // Community cards are looked up in the whole fragment view.
                                    // Hole cards are looked up only inside their seat container,
                                    // so the same card name in different seats resolves to that
                                    // seat's view.
                                    if (card.isCommunityCard)
                                    {
                                        rlholeOrCommunityCard = v.FindViewById<RelativeLayout>(m_card_resid);
                                    }
                                    else
                                    {
                                        // If the seat container was not found, the
                                        // null-conditional leaves rlcard null and the hole-card
                                        // branch below changes nothing.
                                        rlcard = rlseatHolder?.FindViewById<RelativeLayout>(m_card_resid);
                                    }
                                    // Default background resource. Under the FullColorGloss theme
                                    // it is replaced by a resource chosen from the suit letter,
                                    // compared after upper-casing: "d" becomes "D" and takes the
                                    // second branch, and any letter other than H, D or C takes the
                                    // last branch.
                                    int cardBackId = 2131231006;
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        if (card.suit.ToUpper().Equals("H"))
                                        {
                                            cardBackId = 2131231342;
                                        }
                                        else if (card.suit.ToUpper().Equals("D"))
                                        {
                                            cardBackId = 2131231336;
                                        }
                                        else if (card.suit.ToUpper().Equals("C"))
                                        {
                                            cardBackId = 2131231338;
                                        }
                                        else
                                        {
                                            cardBackId = 2131231340;
                                        }
                                    }
                                    if (!card.isCommunityCard)
                                    {
                                        if (rlcard != null)
                                        {
                                            rlcard.Animation = null;
                                            rlcard.ClearAnimation();
                                            rlcard.SetBackgroundResource(cardBackId);
                                            // Outside multi-run, hole cards whose name contains
                                            // holeCard1 or holeCard2 become Invisible, which keeps
                                            // their layout space. Any other hole-card view becomes
                                            // Gone and gives up its space. In multi-run every one
                                            // stays Visible.
                                            if (!isMultiRun)
                                            {
                                                if (!((card.cardId.Contains("holeCard1") || card.cardId.Contains("holeCard2"))))
                                                {
                                                    rlcard.Visibility = ViewStates.Gone;
                                                }
                                                else
                                                {
                                                    rlcard.Visibility = ViewStates.Invisible;
                                                }
                                            }
                                            else
                                            {
                                                rlcard.Visibility = ViewStates.Visible;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (rlholeOrCommunityCard != null)
                                        {
                                            rlholeOrCommunityCard.Animation = null;
                                            rlholeOrCommunityCard.ClearAnimation();
                                            rlholeOrCommunityCard.SetBackgroundResource(cardBackId);
                                            // Each card view has three text labels named after it
                                            // with the suffixes _value, _suit and _suit_big. They
                                            // are recoloured only when all three names resolve to
                                            // a nonzero id.
                                            int valId = mActivity.Resources.GetIdentifier(cardId + "_value", "id", mActivity.PackageName);
                                            int suitId = mActivity.Resources.GetIdentifier(cardId + "_suit", "id", mActivity.PackageName);
                                            int suitBigId = mActivity.Resources.GetIdentifier(cardId + "_suit_big", "id", mActivity.PackageName);
                                            if (valId > 0 && suitId > 0 && suitBigId > 0)
                                            {
                                                // The colour from SuitColor is stored back on the
                                                // entry as origCardColor and parsed with
                                                // Color.ParseColor. It therefore has to be a string
                                                // ParseColor accepts, such as "#RRGGBB", or the
                                                // catch below records an exception.
                                                card.origCardColor = SuitColor(card.suit);
                                                v.FindViewById<TextView>(valId).SetTextColor(Android.Graphics.Color.ParseColor(card.origCardColor));
                                                v.FindViewById<TextView>(suitId).SetTextColor(Android.Graphics.Color.ParseColor(card.origCardColor));
                                                v.FindViewById<TextView>(suitBigId).SetTextColor(Android.Graphics.Color.ParseColor(card.origCardColor));
                                            }

                                            // Community cards are hidden but keep their layout
                                            // space outside multi-run, and stay shown during
                                            // multi-run.
                                            if (!isMultiRun)
                                            {
                                                rlholeOrCommunityCard.Visibility = ViewStates.Invisible;
                                            }
                                            else
                                            {
                                                rlholeOrCommunityCard.Visibility = ViewStates.Visible;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // After clearing, the list is set to null. The enclosing null check then
                        // makes a second call skip the card loop and go straight to the drawable
                        // cleanup.
                        if (CurrentViewModel.animateCardsList != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "ClearCardAnimation", "Clear animateCardsList", CurrentViewModel.RoomName);
                            CurrentViewModel.animateCardsList.Clear();
                            CurrentViewModel.animateCardsList = null;
                        }
                    }

                    // Each stored AnimationDrawable is disposed before the list is cleared and set
                    // to null. WinnerCardAnimation creates a new list when it next runs.
                    if (CurrentViewModel._animDrawable != null)
                    {
                        foreach (AnimationDrawable aDrawable in CurrentViewModel._animDrawable)
                        {
                            if (aDrawable != null)
                            {
                                aDrawable.Dispose();
                            }
                        }
                        if (CurrentViewModel._animDrawable != null)
                        {
                            CurrentViewModel._animDrawable.Clear();
                            CurrentViewModel._animDrawable = null;
                        }
                    }
                    // Hides the rank caption that ShowRank or ShowMultiRunFlash may have left
                    // showing.
                    if (txtRankName != null)
                    {
                        txtRankName.Visibility = Android.Views.ViewStates.Invisible;
                    }
                    // This code already runs on the UI thread, so the RunOnUiThread inside
                    // SetSeatBgDefault runs its action immediately, before the exception flag is
                    // reset.
                    SetSeatBgDefault();
                    CurrentViewModel.IsCreaCardAnimationHaveException = false;
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "ClearCardAnimation");
                    CurrentViewModel.IsCreaCardAnimationHaveException = true;
                }
            });
        }

        /// <summary>
        /// Ends a sit-and-go tournament on screen. It resets seats, card animations and the
        /// next-blind label. If sttMsg is empty and winnerList exists, it builds a result table
        /// inside FullPopUpContentHolder; otherwise it shows sttMsg as an alert. In either case it
        /// then marks the tournament as ended.
        /// </summary>
        public void SttWinnerExecute()
        {
            try
            {
                mActivity.RunOnUiThread(() =>
                {
                    SetActiveSeats();
                    // ClearCardAnimation is called from inside this UI callback, so its own posted
                    // work runs here at once. The card reset is therefore finished before
                    // DisplaySeatsState redraws the seats.
                    ClearCardAnimation();
                    DisplaySeatsState(true, false, false);
                    HideNextBlindMsg();
                    // When sttMsg is empty and winnerList is also null, the else branch runs with
                    // an empty message and no alert appears, so nothing is shown.
                    if (string.IsNullOrEmpty(CurrentViewModel.sttMsg) && CurrentViewModel.winnerList != null)
                    {
                        // The value -1 is MATCH_PARENT, so the inflated popup fills its holder in
                        // both directions.
                        LinearLayout.LayoutParams rlp = new LinearLayout.LayoutParams(-1, -1);
                        View winnerListView = null;
                        winnerListView = mActivity.LayoutInflater.Inflate(2131558707, null);
                        winnerListView.LayoutParameters = rlp;

                        TextView txtOk = winnerListView.FindViewById<TextView>(2131364617);
                        txtOk.Click += txtOkButton_Click;
                        // The dimension in pixels is divided by the screen density to give a dp
                        // value, which is then applied as an sp text size. For example, 48 px at
                        // density 3.0 gives 16, set as 16 sp for both text cells.
                        float calulatedHeigh = mActivity.Resources.GetDimensionPixelSize(2131165511) / Resources.DisplayMetrics.Density;
                        TableLayout TableMustPlayerCoinsResult = winnerListView.FindViewById<TableLayout>(2131363748);
                        TableLayout.LayoutParams tlp = new TableLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

                        // The icon column gets layout weight 0.5. The name and amount columns have
                        // no weight and are left-aligned and vertically centred.
                        TableRow.LayoutParams trp = new TableRow.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, 0.5f);
                        trp.Gravity = Android.Views.GravityFlags.Center;

                        TableRow.LayoutParams trpName = new TableRow.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
                        trpName.Gravity = Android.Views.GravityFlags.Left | Android.Views.GravityFlags.CenterVertical;

                        TableRow.LayoutParams trpCoin = new TableRow.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
                        trpCoin.Gravity = Android.Views.GravityFlags.Left | Android.Views.GravityFlags.CenterVertical;


                        // i advances with winnerList so that ChipTypeList[i] gives the chip type
                        // for the i-th winner.
                        int i = 0;
                        foreach (Winner winner in CurrentViewModel.winnerList)
                        {

                            TableRow tr = new TableRow(mActivity);
                            tr.LayoutParameters = tlp;
                            tr.SetPadding(2, 2, 2, 2);

                            ImageView firstCell = new ImageView(mActivity);
                            firstCell.SetImageResource(2131232644);
                            firstCell.LayoutParameters = trp;

                            TextView SecondCell = new TextView(mActivity);
                            SecondCell.LayoutParameters = trpName;
                            SecondCell.SetTextSize(ComplexUnitType.Sp, calulatedHeigh);

                            TextView ThirdCell = new TextView(mActivity);
                            ThirdCell.LayoutParameters = trpCoin;
                            ThirdCell.SetTextSize(ComplexUnitType.Sp, calulatedHeigh);

                            // The name is found by matching playerId in SttJoinedUsers. If no user
                            // matches, the name cell stays empty. If SttJoinedUsers is null or
                            // empty, the name cell also keeps the default typeface.
                            if (CurrentViewModel.SttJoinedUsers != null && CurrentViewModel.SttJoinedUsers.Count > 0)
                            {
                                bool isExists = CurrentViewModel.SttJoinedUsers.Any(a => a.playerId == winner.playerId);
                                if (isExists)
                                {
                                    SecondCell.Text = CurrentViewModel.SttJoinedUsers.Where(a => a.playerId == winner.playerId).FirstOrDefault().playerName;
                                }
                                SecondCell.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            }
                            // Chip types are compared in lower case. Empty or whitespace, anything
                            // containing "real", or exactly "promo" or "freeroll" gets the rupee
                            // sign. Anything else containing "vip" shows the bare amount, and all
                            // other types add " Ticket". Examples: "realvip" gives "₹ 250", "VIP"
                            // gives "250", "gold" gives "250 Ticket".
                            if (CurrentViewModel.ChipTypeList != null && CurrentViewModel.ChipTypeList.Length > i)
                            {
                                var chiptype = CurrentViewModel.ChipTypeList[i];
                                if (string.IsNullOrEmpty(chiptype) || string.IsNullOrWhiteSpace(chiptype) || chiptype.ToLower().Contains("real") || (chiptype.ToLower() == "promo" || chiptype.ToLower() == "freeroll"))
                                {
                                    ThirdCell.Text = "₹ " + winner.amountDecimal.ToString();
                                }
                                else if (chiptype.ToLower().Contains("vip"))
                                {
                                    ThirdCell.Text = winner.amountDecimal.ToString();
                                }
                                else
                                {
                                    ThirdCell.Text = winner.amountDecimal.ToString() + " Ticket";
                                }
                            }
                            else
                            {
                                // Without a chip type at this index, because the list is null or
                                // shorter than winnerList, the amount is shown with no unit.
                                ThirdCell.Text = winner.amountDecimal.ToString();
                            }

                            ThirdCell.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                            // set styles
                            SecondCell.SetTextColor(Color.ParseColor("#000000"));
                            ThirdCell.SetTextColor(Color.ParseColor("#000000"));

                            // GetDimension returns a pixel value as a float, which is truncated to
                            // int for the column width.
                            firstCell.SetMaxWidth((int)mActivity.Resources.GetDimension(2131165402));
                            SecondCell.SetWidth((int)mActivity.Resources.GetDimension(2131165345));
                            ThirdCell.SetWidth((int)mActivity.Resources.GetDimension(2131165455));

                            // Each row gets icon, name and amount in that order. Rows are appended
                            // to the table in winnerList order.
                            tr.AddView(firstCell, trp);
                            tr.AddView(SecondCell, trpName);
                            tr.AddView(ThirdCell, trpCoin);

                            TableMustPlayerCoinsResult.AddView(tr, tlp);
                            i++;
                        }

                        // Earlier popup content is removed so that the holder shows only this
                        // result list.
                        if (FullPopUpContentHolder != null)
                        {
                            FullPopUpContentHolder.RemoveAllViews();
                        }

                        FullPopUpContentHolder.AddView(winnerListView);

                        FullPopUpContentHolder.Visibility = ViewStates.Visible;

                    }

                    else
                    {
                        // The server sends literal backslash-n sequences; these become <br> tags
                        // for the alert's HTML text. A null sttMsg is treated as empty, so no
                        // alert is shown.
                        string Msg = CurrentViewModel.sttMsg ?? string.Empty;
                        Msg = Msg.Replace("\\n", "<br>");
                        if (!string.IsNullOrEmpty(Msg))
                        {
                            ShowAlertBox("INFO", Msg, "sngok", -1);
                        }

                    }
                    // These flags are set after either branch, even when no table or alert
                    // appeared. Because SttJoinedUsers is nulled, a later table built before the
                    // list is refilled shows empty name cells.
                    CurrentViewModel.IsSttRunning = false;
                    CurrentViewModel.IsSttEnded = true;
                    CurrentViewModel.IsSttSitClicked = false;
                    CurrentViewModel.SttJoinedUsers = null;

                });
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "SttWinnerExecute roomName:" + ROOMNAME);
            }

        }

        /// <summary>
        /// Shows sttMsg as an INFO alert, with literal backslash-n sequences replaced by
        /// &lt;br&gt;. It shows no table and changes no tournament flags. It does not post to the
        /// UI thread itself. An empty message shows nothing, and any exception is logged under
        /// WINNERINFO.
        /// </summary>
        public void SttLooserExecute()
        {
            try
            {

                string Msg = CurrentViewModel.sttMsg;
                Msg = Msg.Replace("\\n", "<br>");
                if (!string.IsNullOrEmpty(Msg))
                {
                    ShowAlertBox("INFO", Msg, "sngok", -1);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "SttLooserExecute roomName:" + ROOMNAME);

            }
        }

        /// <summary>
        /// Empties the stored next-blind message and the on-screen label together, so that the two
        /// match. The label is also hidden with Gone, so it takes no layout space.
        /// </summary>
        private void HideNextBlindMsg()
        {
            CurrentViewModel.nextBlindMsg = string.Empty;
            if (txtNextBlind != null)
            {
                txtNextBlind.Visibility = ViewStates.Gone;
                txtNextBlind.Text = "";
            }
        }

        /// <summary>
        /// Handler for the result popup's OK text. SetFullPopUpContentHolder runs first, and then
        /// the request to leave the room is sent.
        /// </summary>
        private void txtOkButton_Click(object sender, EventArgs e)
        {
            SetFullPopUpContentHolder();
            SendRoomExitRequest();
        }

        /// <summary>
        /// Returns true when multi-run is allowed, or when ringVariant equals RING_OMAHA_HL or
        /// RING_OMAHA using exact, case-sensitive Equals. When ringVariant is null or empty, only
        /// isMultiRunAllowed decides the result.
        /// </summary>
        private bool IsSplitCaseTypes()
        {
            bool isAccept = false;

            if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
            {

                if (CurrentViewModel.isMultiRunAllowed || CurrentViewModel.roomInfo.ringVariant.Equals(GlobalApp.Current.RING_OMAHA_HL) || CurrentViewModel.roomInfo.ringVariant.Equals(GlobalApp.Current.RING_OMAHA))
                {
                    isAccept = true;
                }

            }
            else
            {
                if (CurrentViewModel.isMultiRunAllowed)
                {
                    isAccept = true;
                }

            }
            return isAccept;
        }
        /// <summary>
        /// For each listed seat, finds the seat container, then the timer layout, progress bar and
        /// seconds label inside it. These are found by the resource names held in seatTimer,
        /// PlayerTimerCircleGreen and txtPlayerTimerSeconds. It hides the timer, sets progress to 0
        /// and empties the label.
        /// </summary>
        private void ClearPlayerTimerOnWinner()
        {
            if (CurrentViewModel.Seats != null)
            {

                // ToList takes a snapshot, so changes made to Seats during the loop do not break
                // the enumeration.
                foreach (Seat seat in CurrentViewModel.Seats.ToList())
                {
                    // Null entries and seats with seatId 0 or below are skipped.
                    if (seat != null && seat.seatId > 0)
                    {
                        string RLSeatHolderID = "RLSeatHolder" + seat.seatId.ToString();
                        int m_seat;
                        RelativeLayout rlSeatHolder_Seat;
                        ProgressBar pbar_progress_bar;
                        m_seat = mActivity.Resources.GetIdentifier(RLSeatHolderID, "id", mActivity.PackageName);
                        rlSeatHolder_Seat = v.FindViewById<RelativeLayout>(m_seat);
                        if (rlSeatHolder_Seat != null)
                        {

                            int rlTimerID = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                            RelativeLayout rlTimer = rlSeatHolder_Seat.FindViewById<RelativeLayout>(rlTimerID);
                            int m_progress_bar_green;

                            int txt_pbTimer;

                            m_progress_bar_green = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", mActivity.PackageName);
                            txt_pbTimer = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", mActivity.PackageName);


                            pbar_progress_bar = rlSeatHolder_Seat.FindViewById<ProgressBar>(m_progress_bar_green);
                            TextView txtTimerSeconds = rlSeatHolder_Seat.FindViewById<TextView>(txt_pbTimer);

                            rlTimer.Visibility = Android.Views.ViewStates.Invisible;
                            pbar_progress_bar.Progress = 0;
                            txtTimerSeconds.Text = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows Ranks[animCount] upper-cased in txtRankName, then 1400 ms later advances animCount
        /// and calls itself for the next entry. After the last entry it resets animCount to 0 and
        /// starts one more 1400 ms timer for the Omaha Hi-Lo no-low line. Example with two ranks:
        /// Ranks[0] at 0 ms, Ranks[1] at 1400, reset at 2800, low-hand check at 4200.
        /// </summary>
        private void ShowRank(string RankName)
        {
            System.Timers.Timer showRankTimer;
            try
            {
                // While the fragment is in the background it returns without showing a rank or
                // advancing animCount, so the chain stops at that point.
                if (CurrentViewModel.IsFragmentInBackGround)
                {
                    return;
                }
                int showRankTime = 1400;
                // A null entry, or one reading "NONE" in any case, stops the chain. Nothing is
                // shown, no timer starts, and animCount stays on that index.
                if (CurrentViewModel.Ranks != null && CurrentViewModel.Ranks.Length > animCount && CurrentViewModel.Ranks[animCount] != null
                    && CurrentViewModel.Ranks[animCount].ToString().ToUpper() != "NONE")
                {
                    txtRankName.Text = string.Empty;
                    txtRankName.Visibility = ViewStates.Visible;
                    txtRankName.Text = CurrentViewModel.Ranks[animCount].ToString().ToUpper();
                    // A System.Timers.Timer raises Elapsed on a thread-pool thread, so every view
                    // change below is posted back with RunOnUiThread. AutoReset is true by
                    // default, so the timer is disposed inside its first tick to make it fire only
                    // once.
                    showRankTimer = new System.Timers.Timer(showRankTime);
                    showRankTimer.Enabled = true;
                    showRankTimer.Elapsed += delegate
                    {
                        mActivity.RunOnUiThread(() =>
                        {
                            // animCount is the fragment-wide index into Ranks. It is changed here
                            // only inside the UI-thread callback, so it never advances while the
                            // caption is being set.
                            animCount++;
                            if (CurrentViewModel.Ranks != null)
                            {
                                // Recursion continues until animCount equals Ranks.Length. Each
                                // call then rechecks its own index against the guard above.
                                if (CurrentViewModel.Ranks.Length != animCount)
                                {
                                    ShowRank("aa");
                                }
                                else
                                {
                                    animCount = 0;
                                    System.Timers.Timer showLowRankTimer = new System.Timers.Timer(showRankTime);
                                    showLowRankTimer.Enabled = true;
                                    showLowRankTimer.Elapsed += delegate
                                    {
                                        mActivity.RunOnUiThread(() =>
                                        {
                                            // The trimmed, upper-cased ringVariant is compared
                                            // with RING_OMAHA_HL. IsSplitCaseTypes compares the
                                            // same value without trimming or case folding.
                                            if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL
                                                && CurrentViewModel.winnerInfo != null && CurrentViewModel.winnerInfo.toShowLowPotWinnerNotExits && txtRankName != null)
                                            {
                                                txtRankName.Text = "There is no qualifying low hand";
                                                txtRankName.Visibility = ViewStates.Visible;
                                            }
                                            if (showLowRankTimer != null)
                                            {
                                                showLowRankTimer.Dispose();
                                                showLowRankTimer = null;
                                            }

                                        });

                                    };

                                }
                            }

                            // Disposing the timer stops any further ticks. Setting the captured
                            // local to null affects only this closure.
                            if (showRankTimer != null)
                            {
                                showRankTimer.Dispose();
                                showRankTimer = null;
                            }


                        });
                    };
                }
            }


            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "ShowRank() roomName:" + ROOMNAME);
            }
        }

        /// <summary>
        /// After a delay, hides the total-pot box, clears its text and shows "RUNNING IT TWICE" in
        /// the rank caption. The delay is 2500 ms when CardsCountOnTable is 0 and 1000 ms
        /// otherwise. The background check happens only at call time, so the timer still fires if
        /// the fragment goes to the background during the delay.
        /// </summary>
        private void ShowMultiRunFlash()
        {
            if (CurrentViewModel.IsFragmentInBackGround)
            {
                return;
            }
            System.Timers.Timer showRankTimer = new System.Timers.Timer(CurrentViewModel.CardsCountOnTable == 0 ? 2500 : 1000);
            showRankTimer.Enabled = true;
            showRankTimer.Elapsed += delegate
            {
                mActivity.RunOnUiThread(() =>
                {
                    if (LLTotalPotOuter != null && txtTotalPot != null)
                    {
                        LLTotalPotOuter.Visibility = ViewStates.Invisible;
                        txtTotalPot.Text = string.Empty;
                    }
                    txtRankName.Visibility = ViewStates.Visible;
                    txtRankName.Text = "RUNNING IT TWICE";
                    if (showRankTimer != null)
                    {
                        showRankTimer.Dispose();
                        showRankTimer = null;
                    }

                });
            };
        }

        /// <summary>
        /// Sets the active-seat background of each occupied seat with a positive seatId to
        /// seat_bg_folded, replacing the highlight SetSeatBgYellow applies. The work is posted to
        /// the UI thread, and an exception is logged under COMMUNITYCARDS.
        /// </summary>
        private void SetSeatBgDefault()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (CurrentViewModel.Seats != null)
                    {
                        // Only occupied seats are reset. The ToList snapshot is taken before
                        // filtering, so later changes to Seats do not affect this loop.
                        foreach (poker.Seat seat in CurrentViewModel.Seats.ToList().Where(a => a.occupied))
                        {
                            if (seat.seatId > 0)
                            {
                                string RLSeatHolderID = "RLSeatHolder" + seat.seatId.ToString();
                                int m_seat;
                                RelativeLayout rlSeatHolder_Seat;

                                m_seat = mActivity.Resources.GetIdentifier(RLSeatHolderID, "id", mActivity.PackageName);
                                rlSeatHolder_Seat = v.FindViewById<RelativeLayout>(m_seat);
                                if (rlSeatHolder_Seat != null)
                                {
                                    int seatId;
                                    LinearLayout LLActiveSeatBG;

                                    seatId = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                                    LLActiveSeatBG = rlSeatHolder_Seat.FindViewById<LinearLayout>(seatId);

                                    if (LLActiveSeatBG != null)
                                    {

                                        LLActiveSeatBG.SetBackgroundResource(Resource.Drawable.seat_bg_folded);

                                    }

                                }

                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.COMMUNITYCARDS, ex, "SetSeatBgDefault() roomName:" + ROOMNAME);
                }
            });
        }

        /// <summary>
        /// Maps each winner's playerId to a seat number with GetSeatId and highlights that seat's
        /// active background with a fixed resource. A result of 0 or below skips that winner. Two
        /// winners in the same seat set the same background twice. It runs on the caller's thread,
        /// and WinnerCardAnimation calls it before recolouring cards.
        /// </summary>
        private void SetSeatBgYellow()
        {
            try
            {
                if (CurrentViewModel.winnerList != null && CurrentViewModel.winnerList.Count > 0)
                {
                    int m_seat;
                    foreach (Winner winner in CurrentViewModel.winnerList.ToList())
                    {
                        m_seat = GetSeatId(winner.playerId);
                        if (m_seat > 0)
                        {
                            string RLSeatHolderID = "RLSeatHolder" + m_seat;
                            int m_seatid;
                            RelativeLayout rlSeatHolder_Seat;

                            m_seatid = mActivity.Resources.GetIdentifier(RLSeatHolderID, "id", mActivity.PackageName);
                            // The null-conditionals let a missing fragment view or seat container
                            // reach the continue below instead of stopping the loop.
                            rlSeatHolder_Seat = v?.FindViewById<RelativeLayout>(m_seatid);
                            int seatId;
                            LinearLayout LLActiveSeatBG;

                            seatId = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                            LLActiveSeatBG = rlSeatHolder_Seat?.FindViewById<LinearLayout>(seatId);

                            if (LLActiveSeatBG == null)
                            {
                                continue;
                            }

                            LLActiveSeatBG.SetBackgroundResource(2131230920);
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "SetSeatBgYellow() roomName:" + ROOMNAME);
            }
        }

        /// <summary>
        /// For each entry, finds the card view and sets one of two backgrounds, depending on
        /// whether FullColorGloss is the current theme. It sets the value and suit labels to
        /// #4f4f4f. Community cards are looked up in the whole view and hole cards in their seat's
        /// container. ClearCardAnimation resets the entries held in animateCardsList.
        /// </summary>
        private void WinnerCardAnimation(List<AnimEntity> AnimEntityList)
        {

            // Nothing changes while the fragment is in the background, not even the rank caption
            // or the seat highlights.
            if (CurrentViewModel.IsFragmentInBackGround)
            {
                return;
            }
            try
            {
                if (txtRankName != null)
                {
                    txtRankName.Visibility = ViewStates.Invisible;
                }
                // Makes sure _animDrawable exists and is empty before this animation starts.
                if (CurrentViewModel._animDrawable != null)
                {
                    CurrentViewModel._animDrawable.Clear();
                }
                else
                {
                    CurrentViewModel._animDrawable = new List<AnimationDrawable>();
                }

                if (AnimEntityList != null && AnimEntityList.Count > 0)
                {
                    // Seats are highlighted once before the card loop, and only when at least one
                    // entry exists.
                    SetSeatBgYellow();
                    RelativeLayout rlholeOrCommunityCard = null;
                    RelativeLayout rlcard = null;
                    foreach (AnimEntity card in AnimEntityList)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "WinnerCardAnimation", "cardId:" + card.cardId, CurrentViewModel.RoomName);
                        string cardId = card.cardId;
                        RelativeLayout rlseatHolder = null;
                        // Both references are reset for each entry, so a failed lookup cannot
                        // reuse the previous card's views.
                        rlholeOrCommunityCard = null;
                        rlcard = null;

                        // A seatId of 0 or below leaves rlseatHolder null, so a hole card for it
                        // is skipped. Community cards do not need a seat.
                        if (card.seatId > 0)
                        {
                            string seatId = "RLSeatHolder" + card.seatId.ToString();
                            int m_seat_playerid = mActivity.Resources.GetIdentifier(seatId, "id", mActivity.PackageName);
                            rlseatHolder = v.FindViewById<RelativeLayout>(m_seat_playerid);
                        }

                        int m_card_resid = mActivity.Resources.GetIdentifier(cardId, "id", mActivity.PackageName);
                        if (m_card_resid > 0)
                        {
                            if (card.isCommunityCard)
                            {
                                rlholeOrCommunityCard = v.FindViewById<RelativeLayout>(m_card_resid);
                                if (rlholeOrCommunityCard != null)
                                {
                                    if (!CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        rlholeOrCommunityCard.SetBackgroundResource(2131231004);
                                    }
                                    else
                                    {
                                        rlholeOrCommunityCard.SetBackgroundResource(2131231003);
                                    }
                                    int valId = mActivity.Resources.GetIdentifier(cardId + "_value", "id", mActivity.PackageName);
                                    int suitId = mActivity.Resources.GetIdentifier(cardId + "_suit", "id", mActivity.PackageName);
                                    int suitBigId = mActivity.Resources.GetIdentifier(cardId + "_suit_big", "id", mActivity.PackageName);
                                    string textColorAfterShow = "#4f4f4f";
                                    if (valId > 0 && suitId > 0 && suitBigId > 0)
                                    {
                                        // For community cards, the suit colour is stored as
                                        // origCardColor before the labels are greyed. Hole cards
                                        // skip this step, and ClearCardAnimation recalculates the
                                        // colour for community cards on reset.
                                        card.origCardColor = SuitColor(card.suit);
                                        v.FindViewById<TextView>(valId).SetTextColor(Android.Graphics.Color.ParseColor(textColorAfterShow));
                                        v.FindViewById<TextView>(suitId).SetTextColor(Android.Graphics.Color.ParseColor(textColorAfterShow));
                                        v.FindViewById<TextView>(suitBigId).SetTextColor(Android.Graphics.Color.ParseColor(textColorAfterShow));
                                    }
                                }
                            }
                            else if (rlseatHolder != null)
                            {
                                rlcard = rlseatHolder.FindViewById<RelativeLayout>(m_card_resid);
                                if (rlcard != null)
                                {
                                    if (!CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        rlcard.SetBackgroundResource(2131231004);
                                    }
                                    else
                                    {
                                        rlcard.SetBackgroundResource(2131231003);
                                    }
                                    int valId = mActivity.Resources.GetIdentifier(cardId + "_value", "id", mActivity.PackageName);
                                    int suitId = mActivity.Resources.GetIdentifier(cardId + "_suit", "id", mActivity.PackageName);
                                    int suitBigId = mActivity.Resources.GetIdentifier(cardId + "_suit_big", "id", mActivity.PackageName);
                                    string textColorAfterShow = "#4f4f4f";
                                    if (valId > 0 && suitId > 0 && suitBigId > 0)
                                    {
                                        // Hole-card labels are looked up inside the seat
                                        // container, so labels with the same name in other seats
                                        // are left unchanged.
                                        rlseatHolder.FindViewById<TextView>(valId).SetTextColor(Android.Graphics.Color.ParseColor(textColorAfterShow));
                                        rlseatHolder.FindViewById<TextView>(suitId).SetTextColor(Android.Graphics.Color.ParseColor(textColorAfterShow));
                                        rlseatHolder.FindViewById<TextView>(suitBigId).SetTextColor(Android.Graphics.Color.ParseColor(textColorAfterShow));
                                    }
                                }
                            }


                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "WinnerCardAnimation() roomName:" + ROOMNAME);
            }
        }
    }
}
