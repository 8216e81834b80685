/*
 * Builds the tournament lobby's prize-summary table and tournament-info popup as Android views
 * created in code. When a tournament ends, ShowMTTEndedPrizeSummary merges per-player bounty
 * strings into the prize entries and then calls BindPrizeSummary, which clears
 * tblMTTPopUpPrizeSummary and adds one TableRow per entry in currentTourneyModel's prize list. In
 * bounty tournaments, tapping a row's underlined bounty count inserts a flagged placeholder entry
 * into that shared list and rebinds, and tapping again or tapping a row removes it, so the table
 * is always a redraw of the list's current contents. The remaining handlers fill the info popup
 * and route the register button by its current label.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Text;
using Android.Views;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.models;
using mtt;
using MonoPoker.Utilities;
using static MonoPoker.Controllers.TourneyLobbyController;
using String = System.String;
using AlertDialog = Android.App.AlertDialog;
using Color = Android.Graphics.Color;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Called when the tournament has ended. It hides the loader first so the spinner goes away
        /// even when the guard below fails and nothing is drawn.
        /// </summary>
        public void ShowMTTEndedPrizeSummary()
        {
            try
            {
                HideCommonTourneyLoader();
                // Drawing needs the table view plus prize data and rank data. If any of these is
                // missing, the method returns without drawing and leaves the table as it was.
                if (tblMTTPopUpPrizeSummary != null && currentTourneyModel.MttPrize != null && currentTourneyModel.MttPrize.MttPrizeinfo != null && currentTourneyModel.MttRanks != null)
                {
                    // Each bounty string holds three colon-separated integers: user id, bounty
                    // count and bounty amount.
                    List<string> bountyData = currentTourneyModel.MttPrize.BountyDataInfo;

                    if (currentTourneyModel.MttInfo.Mttinfo.isBountyTourney && bountyData != null)
                    {
                        // Each prize entry is matched against the bounty strings by user id.
                        // Entries with no match keep whatever bounty values they already held.
                        foreach (var item in currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes)
                        {
                            foreach (var i in bountyData)
                            {
                                // For example, "42:3:1500" gives uid 42, cnt 3 and amt 1500. A
                                // string with fewer than three parts or a non-numeric part throws
                                // here, and the catch below logs it before any row is drawn.
                                int uid = Convert.ToInt32(i.Split(':')[0]);
                                int cnt = Convert.ToInt32(i.Split(':')[1]);
                                int amt = Convert.ToInt32(i.Split(':')[2]);

                                // The first bounty string whose uid matches wins, and the break
                                // stops the search for this prize entry.
                                if (item.uid == uid)
                                {
                                    item.bountyCount = cnt;
                                    item.bountyAmtWon = amt;
                                    break;
                                }
                            }
                        }
                        // The bounty column header is shown only when the tournament is a bounty
                        // one and bounty data is present. BindPrizeSummary adds the matching count
                        // cell only from the bounty flag.
                        txtMTTPopUpPrizeSummaryBountyHeader.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        txtMTTPopUpPrizeSummaryBountyHeader.Visibility = ViewStates.Gone;
                    }
                    // This rebuild happens only after the bounty values have been copied onto the
                    // entries, so the count cells show the merged numbers.
                    if (currentTourneyModel.MttPrize != null && currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes != null)
                    {
                        BindPrizeSummary();
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the MTT lobby tag and not thrown again, so a bad
                // payload leaves the popup partly drawn or empty.
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "ShowMTTEndedPrizeSummary");
                return;
            }
        }

        /// <summary>
        /// Fills the same table with the registered players of a cancelled tournament, one row per
        /// rank entry. It shows a position and a user name, and the prize column is left blank.
        /// </summary>
        public void BindRegisteredPlayer_cancelledTourney()
        {
            try
            {
                HideCommonTourneyLoader();
                bool isBounty = currentTourneyModel.MttInfo.Mttinfo.isBountyTourney;

                // Clears the rows left by any earlier bind before the new player rows are added.
                tblMTTPopUpPrizeSummary.RemoveAllViews();
                if (tblMTTPopUpPrizeSummary != null && currentTourneyModel.MttRanks != null)
                {
                    // These dimensions are pixel sizes read from resources. They set the cell
                    // widths: the position cell uses cellEndHorizontalMargin and the user and
                    // prize cells use tableLayoutMargin, each with weight 1.
                    int tableLayoutMargin = context.Resources.GetDimensionPixelSize(Resource.Dimension.medium_quarter_text);
                    int cellEndHorizontalMargin = context.Resources.GetDimensionPixelSize(Resource.Dimension.large_X_text);
                    TableLayout.LayoutParams tlp = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                    // The user and prize cells share this single LayoutParams object.
                    TableRow.LayoutParams rltp = new TableRow.LayoutParams(tableLayoutMargin, ViewGroup.LayoutParams.WrapContent, 1f);
                    rltp.SetMargins(-4, 0, 4, 0);
                    TableRow.LayoutParams trltp = new TableRow.LayoutParams(cellEndHorizontalMargin, ViewGroup.LayoutParams.WrapContent, 1f);
                    trltp.SetMargins(4, 0, 4, 0);
                    int margin = context.Resources.GetDimensionPixelSize(Resource.Dimension.medium_text);
                    int textsize = context.Resources.GetDimensionPixelSize(Resource.Dimension.standard_small_text);
                    tlp.SetMargins(margin, 0, margin, margin);
                    int top_head = context.Resources.GetDimensionPixelSize(Resource.Dimension.small_text);

                    MttPrize prize = new MttPrize();
                    int mtt_imageheight = context.Resources.GetDimensionPixelSize(Resource.Dimension.borders_text);

                    // Rows follow the order of the rank list, and the shown position comes from
                    // the loop index, not from a field of the entry.
                    for (int i = 0; i < currentTourneyModel.MttRanks.MttRankinfo.mttRanks.Count; i++)
                    {
                        MttRank reward = currentTourneyModel.MttRanks.MttRankinfo.mttRanks[i];
                        TableRow trs = new TableRow(context);

                        TextView tvpos = new TextView(context);
                        tvpos.LayoutParameters = trltp;
                        tvpos.Gravity = GravityFlags.Center;
                        tvpos.SetSingleLine(true);
                        // The position is 1-based, so the first rank entry shows "1".
                        tvpos.Text = (i + 1).ToString();
                        tvpos.SetTextSize(ComplexUnitType.Px, textsize);
                        tvpos.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                        TextView tvusr = new TextView(context);
                        tvusr.LayoutParameters = rltp;
                        tvusr.Gravity = GravityFlags.Center;
                        tvusr.SetSingleLine(true);
                        tvusr.Ellipsize = TextUtils.TruncateAt.End;
                        tvusr.Text = reward.usr;
                        tvusr.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        tvusr.SetTextSize(ComplexUnitType.Px, textsize);

                        // This cell is styled like the others, but its text is never set, so the
                        // third column stays empty for cancelled tournaments.
                        TextView tvprize = new TextView(context);
                        tvprize.LayoutParameters = rltp;
                        tvprize.Gravity = GravityFlags.Center;
                        tvprize.Ellipsize = TextUtils.TruncateAt.End;
                        tvprize.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        tvprize.SetTextSize(ComplexUnitType.Px, textsize);

                        tvprize.SetSingleLine(true);

                        // Even and odd rows switch between two background colours, so rows 0, 2,
                        // 4… get the first one.
                        if (i % 2 == 0)
                            trs.SetBackgroundResource(Resource.Color.table_cell_trans_bg_lite);
                        else
                            trs.SetBackgroundResource(Resource.Color.table_cell_trans_bg_light);
                        // The comparison ignores case. The signed-in user's row is drawn in a dark
                        // bold style, and every other row in gray.
                        if (tvusr.Text.ToLower() != GlobalApp.Current.Username.ToLower())
                        {
                            tvpos.SetTextColor(Color.ParseColor("#808080"));
                            tvusr.SetTextColor(Color.ParseColor("#808080"));
                            tvprize.SetTextColor(Color.ParseColor("#808080"));
                        }
                        else
                        {
                            tvpos.SetTextColor(Color.ParseColor("#181818"));
                            tvpos.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                            tvusr.SetTextColor(Color.ParseColor("#181818"));
                            tvusr.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                            tvprize.SetTextColor(Color.ParseColor("#181818"));
                            tvprize.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                        }

                        trs.LayoutParameters = tlp;
                        trs.AddView(tvpos);
                        trs.AddView(tvusr);
                        trs.AddView(tvprize);
                        tblMTTPopUpPrizeSummary.AddView(trs);
                    }

                }
                return;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "BindRegisteredPlayer_cancelledTourney");
                return;
            }
        }
        /// <summary>
        /// Clears the table and builds one row per entry in the prize list, in list order. The
        /// columns are rank, user, a stacked prize/ticket cell and, for bounty tournaments, a
        /// bounty-count cell. Placeholder entries inserted by BountyAmountCallout become blank rows
        /// that show only the bounty amount. Every call rebuilds the whole table from the list, so
        /// changing the list and then calling this is how the view is refreshed.
        /// </summary>
        private void BindPrizeSummary()
        {
            int tableRowMargin = context.Resources.GetDimensionPixelSize(Resource.Dimension.medium_quarter_text);
            int coachLayoutHeight = context.Resources.GetDimensionPixelSize(Resource.Dimension.coach_height);
            int mtt_startingdate_width = context.Resources.GetDimensionPixelSize(Resource.Dimension.large_X_text);
            int imageSize = context.Resources.GetDimensionPixelSize(Resource.Dimension.small_X_text);
            int bountyCoachMarginStart = context.Resources.GetDimensionPixelSize(Resource.Dimension.bounty_coach_margin_start);

            int mtt_imageheight = context.Resources.GetDimensionPixelSize(Resource.Dimension.mtt_image_height);
            // Rank, user, ticket line and (later) placeholder-reset layouts share this one params
            // object, with top and bottom margins from the bounty coach dimension.
            TableRow.LayoutParams rankcellActiveplayersHorizontalMargin = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
            rankcellActiveplayersHorizontalMargin.SetMargins(0, bountyCoachMarginStart, 0, bountyCoachMarginStart);

            LinearLayout.LayoutParams layoutParams2 = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            layoutParams2.SetMargins(0, 0, 0, 6);


            TableLayout.LayoutParams tlp = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            TableRow.LayoutParams rltp = new TableRow.LayoutParams(tableRowMargin, ViewGroup.LayoutParams.WrapContent, 1f);
            rltp.SetMargins(-4, 0, 4, 0);
            TableRow.LayoutParams rltpRank = new TableRow.LayoutParams(tableRowMargin, ViewGroup.LayoutParams.WrapContent, 1f);
            rltpRank.SetMargins(-4, 0, 4, 0);
            TableRow.LayoutParams trltp = new TableRow.LayoutParams(mtt_startingdate_width, ViewGroup.LayoutParams.WrapContent, 1f);
            trltp.SetMargins(4, 0, 4, 0);

            // ticlayoutParams and cpmlayoutParams are shared by every row this loop builds. The
            // SetMargins calls further down therefore change the margins of views in rows already
            // built as well as the current one.
            TableRow.LayoutParams ticlayoutParams = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, 1f);
            ticlayoutParams.SetMargins(0, 0, 0, 10);
            TableRow.LayoutParams cpmlayoutParams = new TableRow.LayoutParams(imageSize, imageSize, 1f);
            cpmlayoutParams.SetMargins(0, 0, 0, 8);

            int margin = context.Resources.GetDimensionPixelSize(Resource.Dimension.medium_text);
            int textsize = context.Resources.GetDimensionPixelSize(Resource.Dimension.standard_small_text);

            tlp.SetMargins(margin, 0, margin, margin);

            bool isBounty = currentTourneyModel.MttInfo.Mttinfo.isBountyTourney;
            // The table is cleared so that repeated rebinds, such as each bounty toggle, do not
            // stack duplicate rows.
            tblMTTPopUpPrizeSummary.RemoveAllViews();

            for (int i = 0; i < currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.Count; i++)
            {
                // Declared inside the loop, so each row's info-icon handler captures its own
                // variable.
                string ticketString = string.Empty;
                MttPrize mttPrize = currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes[i];
                TableRow trs = new TableRow(context);

                TextView tvrank = new TextView(context);
                tvrank.LayoutParameters = rankcellActiveplayersHorizontalMargin;
                tvrank.Gravity = GravityFlags.Center;
                tvrank.SetSingleLine(true);
                tvrank.Text = mttPrize.rnk.ToString();
                tvrank.SetTextSize(ComplexUnitType.Px, textsize);
                tvrank.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                TextView tvusr = new TextView(context);
                tvusr.LayoutParameters = rankcellActiveplayersHorizontalMargin;
                tvusr.Gravity = GravityFlags.Center;
                tvusr.SetSingleLine(true);
                tvusr.Ellipsize = TextUtils.TruncateAt.End;
                tvusr.Text = mttPrize.usr;
                tvusr.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                tvusr.SetTextSize(ComplexUnitType.Px, textsize);

                TextView tvprize = new TextView(context);
                tvprize.LayoutParameters = rankcellActiveplayersHorizontalMargin;
                tvprize.Gravity = GravityFlags.Center;
                tvprize.Ellipsize = TextUtils.TruncateAt.End;
                tvprize.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                tvprize.SetTextSize(ComplexUnitType.Px, textsize);
                tvprize.SetSingleLine(false);

                TextView tvCount = null;
                TextView tvticket = new TextView(context);
                tvticket.LayoutParameters = ticlayoutParams;
                tvticket.Gravity = GravityFlags.Right;
                tvticket.Ellipsize = TextUtils.TruncateAt.End;
                tvticket.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                tvticket.SetTextSize(ComplexUnitType.Px, textsize);
                tvticket.SetSingleLine(true);

                // A TextView with the pop_up drawable as background serves as the ticket info
                // icon. Its Tag holds the row's list index.
                TextView infoImage = new TextView(context);
                infoImage.LayoutParameters = cpmlayoutParams;
                infoImage.Gravity = GravityFlags.Center;
                infoImage.SetBackgroundResource(Resource.Drawable.pop_up);
                infoImage.Tag = i;
                // The handler reads ticketString only when tapped, so it sees the ticket text
                // built further down in this same iteration, not the empty starting value.
                infoImage.Click += delegate
                {
                    txtMultiPrizeInfoClick(infoImage, ticketString, false);
                };

                LinearLayout llTicket = new LinearLayout(context);
                llTicket.LayoutParameters = rankcellActiveplayersHorizontalMargin;
                llTicket.SetGravity(GravityFlags.Center);
                llTicket.Orientation = Android.Widget.Orientation.Horizontal;
                llTicket.AddView(tvticket);
                llTicket.AddView(infoImage);

                // Stacks the prize text above the horizontal ticket line (ticket count plus info
                // icon) inside the third column.
                LinearLayout multiCoins = new LinearLayout(context);
                multiCoins.SetGravity(GravityFlags.Center);
                multiCoins.LayoutParameters = ticlayoutParams;
                multiCoins.Orientation = Android.Widget.Orientation.Vertical;
                multiCoins.AddView(tvprize);
                multiCoins.AddView(llTicket);

                // The count cell exists only for bounty tournaments. Later code checks tvCount for
                // null rather than checking the flag again.
                if (isBounty)
                {
                    tvCount = new TextView(context);
                    tvCount.LayoutParameters = rltp;
                    tvCount.Gravity = GravityFlags.Center;
                    tvCount.Text = mttPrize.bountyCount.ToString();
                    tvCount.Ellipsize = TextUtils.TruncateAt.End;
                    tvCount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    tvCount.SetTextSize(ComplexUnitType.Px, textsize);
                    tvCount.SetSingleLine(true);
                    // The Tag holds the rank as text. BountyAmountCallout parses it and uses it as
                    // the list insertion index, so for rank r the placeholder goes in at position
                    // r. That lands right below the row when the entry with rank r sits at index
                    // r-1.
                    tvCount.Tag = tvrank.Text;


                    // Only a non-zero bounty count is underlined and tappable. The handler passes
                    // that entry's bounty amount to the callout.
                    if (mttPrize.bountyCount > 0)
                    {
                        tvCount.Click += (obj, s) =>
                        {
                            BountyAmountCallout(obj, mttPrize.bountyAmtWon);
                        };
                        tvCount.PaintFlags = Android.Graphics.PaintFlags.UnderlineText;
                    }
                    else
                    {
                        tvCount.PaintFlags = Android.Graphics.PaintFlags.LinearText;
                    }
                }

                if (i % 2 == 0)
                    trs.SetBackgroundResource(Resource.Color.table_cell_trans_bg_lite);
                else
                    trs.SetBackgroundResource(Resource.Color.table_cell_trans_bg_light);

                // A prize can arrive as a list of parts (chips and tickets) or, when prizeList is
                // null, as a single prize with one chip type. An empty non-null list sets none of
                // the prize text.
                if (mttPrize.prizeList != null)
                {
                    if (mttPrize.prizeList.Count > 0)
                    {
                        int displayTicket = 0;
                        ticketString = string.Empty;
                        string prizevalue = string.Empty;

                        // Chip types freeroll, real, promo, tb and vip (compared in lower case)
                        // become lines of prize text. Any other chip type counts as a ticket.
                        foreach (PrizeList prizeInfo in mttPrize.prizeList)
                        {
                            string chiptype = prizeInfo.chipType.ToLower();
                            if (chiptype.Equals("freeroll") || chiptype.Equals("real")
                                || chiptype.Equals("promo") || chiptype.Equals("tb") || chiptype.Equals("vip"))
                            {
                                // Promo chips are labelled "IB". The other chip types keep their
                                // label in its original case.
                                var chipName = chiptype == "promo" ? "IB" : prizeInfo.chipType;
                                prizevalue += prizeInfo.prize.ToString() + " " + chipName + "\n";
                            }
                            else
                            {
                                // The ticket count is the sum of the prize values of ticket parts.
                                // For example, parts of 1 and 2 with chip types A and B give
                                // displayTicket 3 and ticketString "1 A + 2 B".
                                displayTicket += prizeInfo.prize;

                                if (!string.IsNullOrEmpty(ticketString))
                                    ticketString = ticketString + " + " + prizeInfo.prize.ToString() + " " + prizeInfo.chipType;
                                else
                                    ticketString = ticketString + prizeInfo.prize.ToString() + " " + prizeInfo.chipType;
                            }
                        }

                        // The ticket line and info icon show only when at least one ticket was
                        // counted. Their margins are reset here because an earlier row may have
                        // zeroed them.
                        if (displayTicket > 0)
                        {
                            cpmlayoutParams.SetMargins(0, 0, 0, 8);
                            ticlayoutParams.SetMargins(0, 0, 0, 10);
                            llTicket.LayoutParameters = ticlayoutParams;
                            infoImage.Visibility = ViewStates.Visible;
                            llTicket.Visibility = ViewStates.Visible;
                            tvticket.Visibility = ViewStates.Visible;
                            // Singular or plural depends on the total: 1 gives " Ticket : 1 " and
                            // 3 gives " Tickets : 3 ".
                            var ticketCount = (displayTicket == 1 ? " Ticket : " : " Tickets : ") + displayTicket.ToString() + " ";
                            tvticket.Text = ticketCount;
                        }
                        else
                        {
                            infoImage.Visibility = ViewStates.Gone;
                            tvticket.Visibility = ViewStates.Gone;
                            llTicket.Visibility = ViewStates.Gone;
                        }


                        // Every upper-case "VIP" substring is removed, so a part with chip type
                        // "VIP" and prize 100 shows as just "100". This match is case-sensitive,
                        // and a "vip" label in another case stays.
                        if (prizevalue.Contains("VIP"))
                            prizevalue = prizevalue.Replace("VIP", string.Empty).TrimEnd();


                        // When no chip text is left, the prize line is hidden and the ticket line
                        // takes the rank-cell params. The shared ticket and icon margins are
                        // zeroed.
                        if (!string.IsNullOrEmpty(prizevalue))
                        {
                            tvprize.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            llTicket.LayoutParameters = rankcellActiveplayersHorizontalMargin;
                            cpmlayoutParams.SetMargins(0, 0, 0, 0);
                            ticlayoutParams.SetMargins(0, 0, 0, 0);
                            tvprize.Visibility = ViewStates.Gone;
                        }
                        // TrimEnd drops the trailing newline added after the last prize line.
                        tvprize.Text = prizevalue.TrimEnd();
                    }
                }
                else
                {
                    // For a single prize, values that parse as int are formatted with group
                    // separators ("n0"), and other values are shown with a plain ToString.
                    int x;
                    if (int.TryParse(mttPrize.prize.ToString(), out x))
                    {
                        if (mttPrize.chipType.ToLower().Contains("real"))
                        {
                            // A chip type containing "real" gets a rupee prefix. For example,
                            // 10000 shows as "₹ 10,000" under a culture that groups with commas.
                            tvprize.Text = "₹ " + mttPrize.prize.ToString("n0");
                        }
                        else if (mttPrize.chipType.ToLower().Contains("vip"))
                        {
                            tvprize.Text = mttPrize.prize.ToString("n0");
                        }
                        else
                        {
                            // A chip type containing "vip" shows just the number. Any other type
                            // adds its name in brackets, and an exact "promo" match shows "(IB)".
                            tvprize.Text = mttPrize.prize.ToString("n0") + " " + (mttPrize.chipType.ToLower() == "promo" ? "(IB)" : "(" + mttPrize.chipType + ")");
                        }
                    }
                    else
                    {
                        if (mttPrize.chipType.ToLower().Contains("real"))
                        {
                            tvprize.Text = "₹ " + mttPrize.prize.ToString();
                        }
                        else if (mttPrize.chipType.ToLower().Contains("vip"))
                        {
                            tvprize.Text = mttPrize.prize.ToString();
                        }
                        else
                        {
                            tvprize.Text = mttPrize.prize.ToString() + " " + (mttPrize.chipType.ToLower() == "promo" ? "(IB)" : "(" + mttPrize.chipType + ")");
                        }
                    }
                }

                // Same case-insensitive highlight as the cancelled-tournament table, extended to
                // the ticket and bounty-count cells.
                if (tvusr.Text.ToLower() != GlobalApp.Current.Username.ToLower())
                {
                    tvrank.SetTextColor(Color.ParseColor("#808080"));
                    tvusr.SetTextColor(Color.ParseColor("#808080"));
                    tvprize.SetTextColor(Color.ParseColor("#808080"));
                    tvticket.SetTextColor(Color.ParseColor("#808080"));
                    if (tvCount != null)
                        tvCount.SetTextColor(Color.ParseColor("#808080"));
                }
                else
                {
                    tvrank.SetTextColor(Color.ParseColor("#181818"));
                    tvrank.SetTypeface(typefaceNunito, TypefaceStyle.Bold);

                    tvusr.SetTextColor(Color.ParseColor("#181818"));
                    tvusr.SetTypeface(typefaceNunito, TypefaceStyle.Bold);

                    tvprize.SetTextColor(Color.ParseColor("#181818"));
                    tvprize.SetTypeface(typefaceNunito, TypefaceStyle.Bold);

                    tvticket.SetTextColor(Color.ParseColor("#181818"));
                    tvticket.SetTypeface(typefaceNunito, TypefaceStyle.Bold);

                    if (tvCount != null)
                    {
                        tvCount.SetTextColor(Color.ParseColor("#181818"));
                        tvCount.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                    }
                }

                // A placeholder entry made by BountyAmountCallout (rank -1 with the flag set)
                // becomes a blank row that shows only the bounty amount, formatted by
                // ToIndianFormat, in the count column on a white background.
                if (mttPrize.rnk == -1 && mttPrize.isBountAmountFlag)
                {
                    tvrank.Text = "";
                    tvusr.Text = "";
                    tvprize.Text = "";
                    if(tvCount != null)
                    {
                        tvCount.Text = mttPrize.bountyAmtWon.ToString().ToIndianFormat(false);
                        tvCount.SetBackgroundColor(Color.White);
                        tvCount.SetTextColor(Color.ParseColor("#808080"));
                    }
                   
                }
                // Column order is rank, user, prize/ticket stack and then the optional bounty
                // count, which lines up with the header shown for bounty tournaments.
                trs.LayoutParameters = tlp;
                trs.AddView(tvrank);
                trs.AddView(tvusr);
                trs.AddView(multiCoins);
                if (tvCount != null)
                    trs.AddView(tvCount);

                // In bounty tournaments, tapping a row removes any open bounty placeholder through
                // ResetTableView.
                if (isBounty)
                {
                    trs.Click += delegate
                    {
                        ResetTableView();
                    };
                }
                tblMTTPopUpPrizeSummary.AddView(trs);
            }
        }
        /// <summary>
        /// Shows or hides the bounty-amount placeholder row under the tapped count cell by editing
        /// the prize list and rebinding. At most one flagged placeholder is kept. Tapping the count
        /// that opened it closes it, and tapping another count moves it there.
        /// </summary>
        private void BountyAmountCallout(object txtBounty, int bountyAmount)
        {
            var tv = txtBounty as TextView;

            // The Tag is the rank text set in BindPrizeSummary. With no tag, there is no row
            // position to insert at.
            if (tv.Tag == null)
            {
                return;
            }

            // A failed parse leaves index at 0, not -1, so only a tag that really reads "-1" stops
            // here.
            int index = -1;
            int.TryParse(tv.Tag.ToString(), out index);

            if (index == -1)
            {
                return;
            }
            
            // needToAddRow is an instance field that this method reuses as a local toggle flag.
            // True means the placeholder being removed already belonged to the tapped row.
            needToAddRow = false;

            // When a placeholder already exists, it is removed and the table is redrawn. If it sat
            // at the tapped index, the method then stops, which makes the second tap a close.
            if (currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.Exists(item => item.isBountAmountFlag))
            {
                var idx = currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.FindIndex(item => item.isBountAmountFlag.Equals(true));
                if (idx >= 0)
                {
                    // For example, a placeholder at index 3 and a tap on the rank-3 count give
                    // true. A placeholder at 3 and a tap on rank 5 give false, so the placeholder
                    // moves to index 5.
                    needToAddRow = idx.Equals(index);
                    currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.RemoveAt(idx);
                    BindPrizeSummary();
                }
            }
            if (!needToAddRow)
            {
                // The placeholder is inserted at the rank index. Its rank is -1 and its flag is
                // set so BindPrizeSummary draws it as a bounty-only row. Its bounty count stays 0,
                // so its own cell is not tappable.
                currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.Insert(index, new MttPrize()
                {
                    rnk = -1,
                    chipType = string.Empty,
                    usr = "",
                    bountyAmtWon = bountyAmount,
                    isBountAmountFlag = true
                });
                // When an old placeholder was removed first, the table is rebuilt twice in a
                // single tap.
                BindPrizeSummary();
            }
        }
        /// <summary>
        /// Removes the first flagged placeholder, if there is one, and redraws. If there is none,
        /// the table is left untouched.
        /// </summary>
        private void ResetTableView()
        {
            var idx = currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.FindIndex(item => item.isBountAmountFlag.Equals(true));
            if (idx >= 0)
            {
                currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.RemoveAt(idx);
                BindPrizeSummary();
            }
        }
        /// <summary>
        /// Inflates the tournament-info layout, applies the Nunito typeface to its labels, fills in
        /// values from the current tournament, and puts it in the popup's right container. Then it
        /// shows a progress bar and requests the tournament rules.
        /// </summary>
        private void ShowTourneyInfoPopup()
        {
            View v;
            LinearLayout.LayoutParams itemsLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // The view is inflated with no parent, so layout params are set on it directly before
            // it is added to the container below.
            v = context.LayoutInflater.Inflate(Resource.Layout.PopUpMTTTourneyInfo, null);
            v.LayoutParameters = itemsLayoutParams;

            TextView PopUpMTTTourneyInfoGameTypeValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoGameType);
            TextView PopUpMTTTourneyInfoMaxPlayersValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoMaxPlayers);
            TextView PopUpMTTTourneyInfoStartingChipsValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoStartingChips);
            TextView PopUpMTTTourneyInfoTimePerPlayerValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoTimePerPlayer);
            TextView PopUpMTTTourneyInfoTimeBankValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoTimeBank);
            TextView PopUpMTTTourneyInfoBreakValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoBreak);
            TextView PopUpMTTTourneyInfoReentryValue = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoReentry);

            TextView PopUpMTTTourneyInfoGameTypeTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoGameTypeTitle);
            TextView PopUpMTTTourneyInfoMaxPlayerTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoMaxPlayerTitle);
            TextView PopUpMTTTourneyInfoStartingChipsTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoStartingChipsTitle);
            TextView PopUpMTTTourneyInfoTimePerPlayerTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoTimePerPlayerTitle);
            TextView PopUpMTTTourneyInfoTimeBankTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoTimeBankTitle);
            TextView PopUpMTTTourneyInfoBreakTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoBreakTitle);
            TextView PopUpMTTTourneyInfoReentryTitle = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoReentryTitle);

            TextView PopUpMTTTourneyInfoHeader = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoHeader);
            TextView PopUpMTTTourneyInfoSubHeader = v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoSubHeader);

            // These two views are kept in fields and not in locals. Each call replaces them with
            // the views of the newly inflated layout.
            this.pbMTTPopUpTourneyInfo = v.FindViewById<ProgressBar>(Resource.Id.pbMTTPopUpTourneyInfo);
            this.tlMTTPopUpGameType = v.FindViewById<TableLayout>(Resource.Id.tlMTTPopUpGameType);

            PopUpMTTTourneyInfoGameTypeValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoMaxPlayersValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoStartingChipsValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoTimePerPlayerValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoTimeBankValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoBreakValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoReentryValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

            PopUpMTTTourneyInfoGameTypeTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoMaxPlayerTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoStartingChipsTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoTimePerPlayerTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoTimeBankTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoBreakTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            PopUpMTTTourneyInfoReentryTitle.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoGameTypeColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoMaxPlayerColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoStartingChipsColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoTimePerPlayerColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoTimeBankColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoBreakColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
            v.FindViewById<TextView>(Resource.Id.txtMTTTourneyInfoReentryColon).SetTypeface(typefaceNunito, TypefaceStyle.Normal);

            // Values are built from tournament info with fixed suffixes. For example, tableSize 9
            // gives "9 Players" and stack 10000 gives "10000 Chips".
            PopUpMTTTourneyInfoGameTypeValue.Text = currentTourneyModel.TourneyInfo.gameType;
            PopUpMTTTourneyInfoMaxPlayersValue.Text = currentTourneyModel.TourneyInfo.tableSize.ToString()+" Players";
            PopUpMTTTourneyInfoStartingChipsValue.Text = currentTourneyModel.TourneyInfo.stack.ToString()+" Chips";
            PopUpMTTTourneyInfoTimePerPlayerValue.Text = currentTourneyModel.TourneyInfo.turnTime.ToString()+" Seconds";

            // "No" is the default and is overwritten only when the time bank is enabled, with its
            // seconds and refresh rate.
            PopUpMTTTourneyInfoTimeBankValue.Text = "No";
            if (currentTourneyModel.TourneyInfo.timeBankEnabled)
            {
                PopUpMTTTourneyInfoTimeBankValue.Text = "Yes (" + currentTourneyModel.TourneyInfo.timeBankTime + " seconds, Refresh Rate : " + currentTourneyModel.TourneyInfo.timeBankHands + " Min)";
            }

            PopUpMTTTourneyInfoBreakValue.Text = "No";
            if (currentTourneyModel.TourneyInfo.breakTourney)
            {
                // breakTime is shown as an ordinal with a fixed "th". For example, 55 gives "Yes
                // (Every 55th Minute past the hour)".
                PopUpMTTTourneyInfoBreakValue.Text = "Yes (Every "+currentTourneyModel.TourneyInfo.breakTime+"th Minute past the hour)";
            }

            PopUpMTTTourneyInfoReentryValue.Text = "Not Allowed";
            if (currentTourneyModel.TourneyInfo.reentryTourney)
            {
                // The allowed re-entry count is formatted by setRenterCount and placed in a string
                // passed through Html.FromHtml, so any markup in it is rendered and not shown as
                // text.
                string allowedRenterCount = setRenterCount(currentTourneyModel.MttInfo.Mttinfo.reenterCount);

                PopUpMTTTourneyInfoReentryValue.SetText(
                    Android.Text.Html.FromHtml(string.Format("Yes ({0} , till late registration)", allowedRenterCount)),
                    TextView.BufferType.Normal
               );
            }

            // The container's earlier content (for example, another tab's view) is removed, so
            // only this info view is shown.
            llMTTPopUpRightContainer.LayoutParameters = itemsLayoutParams;
            llMTTPopUpRightContainer.RemoveAllViews();
            llMTTPopUpRightContainer.AddView(v);

            // The progress bar is shown just before GetTourneyRules is requested.
            if (currentTourneyModel != null)
            {
                pbMTTPopUpTourneyInfo.Visibility = ViewStates.Visible;
                GetTourneyRules();
            }
        }

        /// <summary>
        /// The close icon dismisses the popup through hideRegistrationPopup.
        /// </summary>
        private void ImgMTTPopUpTourneyClose_Click(object sender, EventArgs e)
        {
            hideRegistrationPopup();
        }

        /// <summary>
        /// The register button does three jobs depending on its current label: join the running
        /// table, confirm an unregister, or start entry validation for register or re-entry.
        /// </summary>
        protected void txtRegisterNow_Click(object sender, EventArgs e)
        {
            try
            {
                // Labels are compared exactly with the JOINTABLE and UNREGISTER_NOW constants, so
                // any other label, including the re-entry one, falls through to entry validation.
                if (txtRegisterNow.Text == JOINTABLE)
                {
                    JoinYourTable(MttPlayingRoomName());
                }
                else if (txtRegisterNow.Text == UNREGISTER_NOW)
                {
                    // Unregistering only asks for confirmation here. The "registerconfirm" tag
                    // identifies this dialog to errorDialog.
                    errorDialog("INFO", "Are you sure you want to unregister?", "registerconfirm");
                }
                else
                {
                    // Sends the entry chip validation request.
                    SendEntryChipValidationRequest();
                }
                return;
            }
            catch (Exception ex)
            {
                // Failures are logged under the MTT lobby tag and not shown to the user.
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "txtRegisterNow_Click");
                return;
            }
        }

        /// <summary>
        /// Requests entry chip validation for the current room through the lobby controller's
        /// shared instance.
        /// </summary>
        public void SendEntryChipValidationRequest()
        {
            // The label is trimmed before it is compared, so padding around the REENTRY text still
            // marks the request as a re-entry.
            bool isReentry = txtRegisterNow.Text.Trim().Equals(REENTRY);
            TourneyLobbyController.Current.RequestEntryChipValidation(currentTourneyModel.RoomName, false, isReentry);
        }
    }
}
