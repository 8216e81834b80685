/*
 * Builds the tournament prize table inside a caller-supplied TableLayout, shows a small ticket
 * popup for a row's info icon, and handles the bounty-info and blind-structure menu taps of the
 * tournament popup. PrizeStructureLobbyList adds a header row, then one row per individual rank
 * from MttPrizeinfo, then one row per rank range from MttRangeInfo. Each row's info icon passes
 * the ticket text collected for that row to txtMultiPrizeInfoClick. The menu handlers share
 * prevMTTPopupClick to skip repeat taps on the same tab, and each replaces the content of
 * llMTTPopUpRightContainer. All of this reads shared instance state: currentTourneyModel, context,
 * the typefaces and popupFinalTablePreview.
 */
using System;
using Android.Widget;
using Android.App;
using Android.Views;
using MonoPoker.Priridor.models;
using System.Collections.Generic;
using MonoPoker.Helpers;
using MonoPoker.Utilities;
using Android.Text;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using System.Linq;
using Android.Views.Animations;
using MonoPoker.Priridor.common;
using Android.Content;
using MonoPoker.Global;
using MonoPoker.Controllers;
using MonoPoker.Adapters;
namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        #region PRIZE STRUCTURE LOBBY LIST

        /// <summary>
        /// Appends rows to the given table and never clears it, so calling it twice on the same
        /// table duplicates every row. The per-rank rows and the per-range rows use the same cell
        /// layout: a rank label, a blank spacer cell, and a vertical container. That container
        /// holds the chip prize text and, beneath it, a ticket count with an info icon.
        /// </summary>
        void PrizeStructureLobbyList(TableLayout tblMTTPopUpPrizeStruture)
        {
            // The font size is read as a pixel dimension, so every SetTextSize call below uses
            // ComplexUnitType.Px to avoid scaling it a second time.
            int textSize = context.Resources.GetDimensionPixelSize(Resource.Dimension.font_13);
            int vip_tick_size = context.Resources.GetDimensionPixelSize(Resource.Dimension.vip_tick_size);
            // These LayoutParams objects are created once and shared by the views of every row, so
            // changing one here changes all rows.
            TableLayout.LayoutParams rowParams = new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            TableRow.LayoutParams rangeLayoutParams = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
            TableRow.LayoutParams textParam = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);

            // The weight of 1 lets the prize column take the remaining row width, and the bottom
            // margin of 10 separates stacked prize lines.
            TableRow.LayoutParams iconInfoPrizeParam = new TableRow.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, 1);
            iconInfoPrizeParam.SetMargins(0, 0, 0, 10);

            // The info icon is a square whose side is the vip_tick_size dimension, nudged down 2
            // pixels to line up with the ticket text.
            TableRow.LayoutParams iconInfoParam = new TableRow.LayoutParams(vip_tick_size, vip_tick_size, 1);
            iconInfoParam.SetMargins(0, 2, 0, 0);

            textParam.SetMargins(10, 0, 10, 0);
            rangeLayoutParams.SetMargins(0, 10, 0, 10);
            rowParams.Height = 40;

            // This is only a starting value; the loop below replaces it with each entry of
            // mttPrizes.
            mtt.MttPrize prizeModel = new mtt.MttPrize();
            TableRow tl1 = new TableRow(context);

            TextView tvRank = new TextView(context);
            TextView tvPrizeHeader = new TextView(context);
            TextView tv3 = new TextView(context);

            tvRank.Gravity = GravityFlags.Left;
            tvRank.SetSingleLine(true);
            tvRank.Text = "Rank";
            tvRank.SetTextColor(Color.ParseColor("#000000"));
            tvRank.SetTypeface(typefaceNunitoBold, TypefaceStyle.Bold);
            tvRank.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);


            tvPrizeHeader.Gravity = GravityFlags.Left;
            tvPrizeHeader.SetSingleLine(true);
            tvPrizeHeader.Text = "Prize";
            tvPrizeHeader.SetTextColor(Color.ParseColor("#000000"));
            tvPrizeHeader.SetTypeface(typefaceNunitoBold, TypefaceStyle.Bold);
            tvPrizeHeader.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);

            tv3.LayoutParameters = textParam;
            tv3.Gravity = GravityFlags.Center;
            tv3.SetSingleLine(true);
            tv3.Text = " ";
            tv3.SetTextColor(Color.ParseColor("#000000"));
            tv3.SetTypeface(typefaceNunitoBold, TypefaceStyle.Bold);
            tv3.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);
            tv3.LayoutParameters = textParam;
            tl1.LayoutParameters = rowParams;
            tl1.AddView(tvRank);
            tl1.AddView(tv3);
            tl1.AddView(tvPrizeHeader);
            // The header row is added even when both prize lists turn out to be null, so the table
            // is never left fully empty.
            tblMTTPopUpPrizeStruture.AddView(tl1);

            if (currentTourneyModel.MttPrize.MttPrizeinfo != null)
            {
                // Row backgrounds alternate by index: odd indexes get 240 grey and even indexes
                // get 247 grey. For example, i = 0 is the lighter shade and i = 1 the darker one.
                for (int i = 0; i < currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.Count; i++)
                {
                    TableRow tl = new TableRow(context);
                    // This is declared inside the loop so each row's click lambda captures its own
                    // variable. The lambda reads the variable when clicked, not when attached, so
                    // it sees the ticket text accumulated later in the same iteration.
                    string toolTipTicketText = string.Empty;
                    prizeModel = currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes[i];
                    string txt = "th";
                    tl.SetMinimumHeight(40);
                    if (i % 2 != 0)
                    {
                        tl.SetBackgroundColor(Color.Rgb(240, 240, 240));
                    }
                    else
                    {
                        tl.SetBackgroundColor(Color.Rgb(247, 247, 247));
                    }

                    // Rows for individual ranks are only built when Mttinfo exists and showpd is
                    // false. Otherwise the loop runs but adds nothing for these entries.
                    if (currentTourneyModel.MttInfo.Mttinfo != null && !currentTourneyModel.MttInfo.Mttinfo.showpd)//showpd == false for normal Prize structure
                    {
                        // The ordinal suffix defaults to "th". The mod-100 checks keep the teens
                        // on "th": rnk 1 gives "1st", 11 gives "11th", 21 gives "21st", 112 gives
                        // "112th" and 23 gives "23rd".
                        if (prizeModel.rnk % 10 == 1 && prizeModel.rnk % 100 != 11)
                        {
                            txt = "st";
                        }
                        else if (prizeModel.rnk % 10 == 2 && prizeModel.rnk % 100 != 12)
                        {
                            txt = "nd";
                        }
                        else if (prizeModel.rnk % 10 == 3 && prizeModel.rnk % 100 != 13)
                        {
                            txt = "rd";
                        }


                        TextView tv1 = new TextView(context);
                        tv1.LayoutParameters = rangeLayoutParams;
                        tv1.Gravity = GravityFlags.Left;
                        tv1.SetSingleLine(true);
                        tv1.Text = prizeModel.rnk.ToString() + txt;
                        tv1.SetTextColor(Color.ParseColor("#808080"));
                        tv1.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        tv1.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);

                        TextView tv3Tab = new TextView(context);
                        tv3Tab.LayoutParameters = textParam;
                        tv3Tab.Gravity = GravityFlags.Center;
                        tv3Tab.SetSingleLine(true);
                        tv3Tab.Text = " ";
                        tv3Tab.SetTextColor(Color.ParseColor("#181818"));
                        tv3Tab.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        tv3Tab.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);
                        tv3Tab.LayoutParameters = textParam;
                        TextView tv2 = new TextView(context);
                        tv2.LayoutParameters = rangeLayoutParams;
                        tv2.Gravity = GravityFlags.Left;
                        tv2.SetSingleLine(false);
                        tv2.SetTextColor(Color.ParseColor("#181818"));
                        tv2.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        tv2.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);

                        TextView tv_ticket = new TextView(context);
                        tv_ticket.Gravity = GravityFlags.Left;
                        tv_ticket.SetTextColor(Color.Black);                        
                        tv_ticket.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        tv_ticket.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);
                        tv_ticket.SetSingleLine(true);

                        // A TextView is used as the icon by giving it the info drawable as its
                        // background. Its Tag stores the row index.
                        TextView infoImage = new TextView(context)
                        {
                            LayoutParameters = iconInfoParam,
                            Gravity = GravityFlags.Center
                        };
                        infoImage.SetBackgroundResource(Resource.Drawable.ic_info_icon);
                        infoImage.Tag = i;
                        // The handler is attached before toolTipTicketText is filled in below.
                        // This works because the lambda reads the captured variable at click time.
                        infoImage.Click += (sender, e) => { txtMultiPrizeInfoClick(infoImage, toolTipTicketText); };

                        // The ticket label and the info icon sit side by side in this container,
                        // which is then stacked under the chip prize text.
                        LinearLayout ticketPrizeContainer = new LinearLayout(context);                        
                        ticketPrizeContainer.SetGravity(GravityFlags.Center);
                        ticketPrizeContainer.Orientation = Orientation.Horizontal;
                        ticketPrizeContainer.AddView(tv_ticket);
                        ticketPrizeContainer.AddView(infoImage);

                        LinearLayout prizeStructureContainer = new LinearLayout(context)
                        {
                            LayoutParameters = iconInfoPrizeParam,                               
                            Orientation = Orientation.Vertical, 
                        };
                        prizeStructureContainer.SetGravity(GravityFlags.Left);
                        prizeStructureContainer.AddView(tv2);
                        prizeStructureContainer.AddView(ticketPrizeContainer);

                        // With more than one prize entry, the entries are split into two groups.
                        // The first group is chip prizes, written one per line into tv2. The
                        // second group is anything else, which is treated as tickets, summed into
                        // one count and joined into the tooltip text.
                        if (prizeModel.prizeList.Count > 1)
                        {
                            toolTipTicketText = string.Empty;
                            string prizeStr = string.Empty;
                            int ticketCount = 0;
                            foreach (var model in prizeModel.prizeList)
                            {
                                string lowerChipType = model.chipType.ToLower();
                                // These are substring tests on the lowercased chip type, so any
                                // type containing one of these words counts as a chip prize here.
                                // The range loop below matches whole words instead.
                                if (lowerChipType.Contains("freeroll") || lowerChipType.Contains("real")|| lowerChipType.Contains("promo")|| lowerChipType.Contains("tb") || lowerChipType.Contains("vip"))


                                {
                                    // Only an exact lowercase "promo" is shown as "IB"; other
                                    // matching types keep their original spelling. For example,
                                    // prize 100 with type "promo" gives the line "100 IB".
                                    string chipType = (lowerChipType == "promo" ? "IB" : model.chipType);
                                    prizeStr += model.prize.ToString() + " " + chipType + "\n";
                                }
                                else
                                {
                                    // Ticket prizes are summed by value, not by entry. For
                                    // example, entries (2, "T1") and (1, "T2") give ticketCount 3
                                    // and the tooltip "2 T1 + 1 T2".
                                    ticketCount += model.prize;
                                    if (!string.IsNullOrEmpty(toolTipTicketText))
                                    {
                                        toolTipTicketText += " + " + model.prize.ToString() + " " + model.chipType;
                                    }
                                    else
                                    {
                                        toolTipTicketText += model.prize.ToString() + " " + model.chipType;
                                    }
                                }
                            }


                            // If there are no chip lines, tv2 is hidden and the ticket container
                            // takes the range layout params, so the ticket line stands alone in
                            // the cell.
                            if (!string.IsNullOrEmpty(prizeStr))
                            {
                                ticketPrizeContainer.LayoutParameters = iconInfoPrizeParam;
                                tv2.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                ticketPrizeContainer.LayoutParameters = rangeLayoutParams;
                                tv2.Visibility = ViewStates.Gone;
                            }
                            // Replace is case-sensitive and acts on the whole string. For example,
                            // "100 real\n50 VIP\n" becomes "100 real\n50 \n" and then, after
                            // trimming the end, "100 real\n50". The amount is kept and the "VIP"
                            // word is removed.
                            if (prizeStr.Contains("VIP"))
                            {
                                prizeStr = prizeStr.Replace("VIP", string.Empty).TrimEnd();
                            }
                            tv2.Text = prizeStr.TrimEnd();
                            // The label is singular only for a count of exactly 1. For example, 3
                            // tickets show "Tickets : 3 " and 1 ticket shows "Ticket : 1 ".
                            if (ticketCount > 0)
                            {
                                infoImage.Visibility = ViewStates.Visible;
                                ticketPrizeContainer.Visibility = ViewStates.Visible;
                                tv_ticket.Visibility = ViewStates.Visible;
                                string ticketSting = string.Empty;
                                if (ticketCount > 1)
                                {
                                    ticketSting = "Tickets : " + ticketCount.ToString() + " ";
                                }
                                else
                                {
                                    ticketSting = "Ticket : " + ticketCount.ToString() + " ";
                                }
                                tv_ticket.Text = ticketSting;
                            }
                            else
                            {
                                infoImage.Visibility = ViewStates.Gone;
                                tv_ticket.Visibility = ViewStates.Gone;
                                ticketPrizeContainer.Visibility = ViewStates.Gone;
                            }
                        }
                        else
                        {
                            // With a single prize entry, SetSingleChipType formats the text and
                            // the whole ticket area is hidden. This branch reads prizeList[0], so
                            // it relies on the list having at least one entry.
                            string chipType = prizeModel.prizeList[0].chipType;
                            int prize = prizeModel.prizeList[0].prize;
                            tv2.Text = SetSingleChipType(chipType, prize);
                            infoImage.Visibility = ViewStates.Gone;
                            tv_ticket.Visibility = ViewStates.Gone;
                            ticketPrizeContainer.Visibility = ViewStates.Gone;
                        }
                        // Cells are added in the same order as the header: rank, spacer, prize
                        // container.
                        tl.LayoutParameters = rowParams;
                        tl.AddView(tv1);
                        tl.AddView(tv3Tab);
                        tl.AddView(prizeStructureContainer);
                        tblMTTPopUpPrizeStruture.AddView(tl);
                    }
                }
            }

            // Range rows are built independently of showpd and of the per-rank rows above. Both
            // sets can appear in the same table, and each set restarts its own background striping
            // at index 0.
            if (currentTourneyModel.MttPrize.MttRangeInfo != null)
            {
                for (int j = 0; j < currentTourneyModel.MttPrize.MttRangeInfo.mttRanges.Count; j++)
                {

                    mtt.MttRange range = currentTourneyModel.MttPrize.MttRangeInfo.mttRanges[j];
                    // As in the per-rank loop, this is declared per iteration so each row's info
                    // icon shows only that row's tickets.
                    string toolTipTicketText = string.Empty;
                    TableRow tl = new TableRow(context);
                    tl.SetMinimumHeight(40);
                    if (j % 2 != 0)
                    {
                        tl.SetBackgroundColor(Color.Rgb(240, 240, 240));
                    }
                    else
                    {
                        tl.SetBackgroundColor(Color.Rgb(247, 247, 247));
                    }
                    TextView tv1 = new TextView(context);
                    tv1.LayoutParameters = rangeLayoutParams;
                    tv1.Gravity = GravityFlags.Left;
                    tv1.SetSingleLine(true);
                    tv1.SetTextColor(Color.ParseColor("#808080"));
                    tv1.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    tv1.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);
                    // This reuses the header's tv3 variable for a new spacer view, so the header's
                    // spacer cell is not affected.
                    tv3 = new TextView(context);
                    tv3.LayoutParameters = textParam;
                    tv3.Gravity = GravityFlags.Center;
                    tv3.SetSingleLine(true);
                    tv3.Text = " ";
                    tv3.SetTextColor(Color.ParseColor("#181818"));
                    tv3.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    tv3.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);
                    tv3.LayoutParameters = textParam;
                    TextView tv2 = new TextView(context);
                    tv2.LayoutParameters = rangeLayoutParams;
                    tv2.Gravity = GravityFlags.Left;
                    tv2.SetSingleLine(false);
                    TextView tv_ticket = new TextView(context);
                    tv_ticket.Gravity = GravityFlags.Center;
                    tv_ticket.SetTextColor(Color.Black);                    
                    tv_ticket.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    tv_ticket.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);
                    tv_ticket.SetSingleLine(true);

                    TextView infoImage = new TextView(context)
                    {
                        LayoutParameters = iconInfoParam,
                        Gravity = GravityFlags.Center
                    };
                    infoImage.SetBackgroundResource(Resource.Drawable.ic_info_icon);
                    infoImage.Tag = j;
                    // The lambda reads toolTipTicketText when tapped, after the pcMap loop below
                    // has filled it in.
                    infoImage.Click += (sender, e) => { txtMultiPrizeInfoClick(infoImage, toolTipTicketText); };


                    LinearLayout ticketPrizeContainer = new LinearLayout(context);
                    ticketPrizeContainer.SetGravity(GravityFlags.Center);
                    ticketPrizeContainer.Orientation = Orientation.Horizontal;
                    ticketPrizeContainer.AddView(tv_ticket);
                    ticketPrizeContainer.AddView(infoImage);

                    LinearLayout prizeStructureContainer = new LinearLayout(context)
                    {
                        LayoutParameters = iconInfoPrizeParam,                        
                        Orientation = Orientation.Vertical,
                    };
                    prizeStructureContainer.SetGravity(GravityFlags.Left);
                    prizeStructureContainer.AddView(tv2);
                    prizeStructureContainer.AddView(ticketPrizeContainer);



                    // The rank label is a single value when start and end match, and a range
                    // otherwise. For example, sR "3" and eR "3" give "3", while sR "4" and eR "10"
                    // give "4-10".
                    string sR = range.sR;
                    string eR = range.eR;
                    if (sR == eR)
                    {
                        tv1.Text = sR;
                    }
                    else
                    {
                        tv1.Text = sR + "-" + eR;
                    }

                    int ticketCount = 0;
                    string prizeStr = string.Empty;
                    // A null pcMap leaves both the chip text and the ticket count empty, so the
                    // prize cell is hidden by the checks below.
                    if (range.pcMap != null)
                    {
                        foreach (KeyValuePair<string, int> info in range.pcMap)
                        {
                            string lowerChipType = info.Key.ToLower();
                            // These are exact word matches on the lowercased key. Any other key is
                            // counted as a ticket, and its value is added to ticketCount and to
                            // the tooltip in the form "value key".
                            if (lowerChipType.Equals("freeroll") || lowerChipType.Equals("real")|| lowerChipType.Equals("promo") || lowerChipType.Equals("tb")|| lowerChipType.Equals("vip"))


                            {
                                string chipType = (lowerChipType == "promo" ? "IB" : info.Key);
                                prizeStr += info.Value.ToString() + " " + chipType + "\n";
                            }
                            else
                            {
                                ticketCount += info.Value;
                                if (!string.IsNullOrEmpty(toolTipTicketText))
                                {
                                    toolTipTicketText += " + " + info.Value.ToString() + " " + info.Key;

                                }
                                else
                                {
                                    toolTipTicketText += info.Value.ToString() + " " + info.Key;

                                }
                            }
                        }
                    }
                    // The ticket container's layout params are set here and may be overwritten by
                    // the chip-text check that follows. That check therefore decides the final
                    // params when there is no chip text.
                    if (ticketCount > 0)
                    {
                        ticketPrizeContainer.LayoutParameters = iconInfoPrizeParam;
                        infoImage.Visibility = ViewStates.Visible;
                        ticketPrizeContainer.Visibility = ViewStates.Visible;
                        tv_ticket.Visibility = ViewStates.Visible;
                        string ticketSting = string.Empty;
                        if (ticketCount > 1)
                        {
                            ticketSting = "Tickets : " + ticketCount.ToString() +" ";
                        }
                        else
                        {
                            ticketSting = "Ticket : " + ticketCount.ToString() + " ";
                        }
                        tv_ticket.Text = ticketSting;
                    }
                    else
                    {
                        infoImage.Visibility = ViewStates.Gone;
                        tv_ticket.Visibility = ViewStates.Visible;
                        ticketPrizeContainer.Visibility = ViewStates.Gone;
                    }
                    // If there is no chip text, the ticket line takes the range layout params and
                    // tv2 is hidden.
                    if (!string.IsNullOrEmpty(prizeStr))
                    {
                        tv2.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        ticketPrizeContainer.LayoutParameters = rangeLayoutParams;                        
                        tv2.Visibility = ViewStates.Gone;
                    }                    
                    // This is the same case-sensitive "VIP" removal as for the per-rank rows. For
                    // example, "20 VIP\n" becomes "20".
                    if (prizeStr.Contains("VIP"))
                    {
                        prizeStr = prizeStr.Replace("VIP", string.Empty).TrimEnd();
                    }
                    // Text, colour, typeface and size are applied to tv2 after its visibility is
                    // decided. This order has no effect on the result, because the text is set
                    // either way.
                    tv2.Text = prizeStr.TrimEnd();
                    tv2.SetTextColor(Color.ParseColor("#181818"));
                    tv2.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    tv2.SetTextSize(Android.Util.ComplexUnitType.Px, (float)textSize);

                    tl.LayoutParameters = rowParams;
                    tl.AddView(tv1);
                    tl.AddView(tv3);
                    tl.AddView(prizeStructureContainer);
                    tblMTTPopUpPrizeStruture.AddView(tl);
                }
            }
        }

        /// <summary>
        /// Formats one prize amount with a display name for its chip type. For example, ("real",
        /// 500) gives the rupee sign followed by " 500", ("promo", 100) gives "100 IB", ("tb", 2)
        /// gives "2 TB" and ("vip", 5) gives "5".
        /// </summary>
        string SetSingleChipType(string chipType, int prize)
        {
            string prizeVal, chipTypeToDisplay;
            // This test is case-sensitive, while the "tb" test below lowercases first.
            if (chipType.Contains("promo"))
            {
                chipTypeToDisplay = "IB";
            }
            else if (chipType.ToLower() == "tb")
            {
                chipTypeToDisplay = "TB";
            }
            else
            {
                chipTypeToDisplay = chipType;
            }


            // A freeroll keeps the chip type's original spelling. For example, ("freeroll", 10)
            // gives "10 freeroll".
            if (chipTypeToDisplay.ToLower() == "freeroll")
            {
                prizeVal = Convert.ToString(prize) + " " + chipTypeToDisplay;
            }
            else if (chipTypeToDisplay.ToLower() == "real")
            {
                // Real-money prizes show the rupee sign before the amount instead of a type name
                // after it.
                prizeVal = "₹ " + Convert.ToString(prize);
            }
            else if (chipTypeToDisplay.ToLower() == "vip")
            {
                prizeVal = Convert.ToString(prize);
            }
            else
            {
                // Any other type is upper-cased. For example, ("gold", 3) gives "3 GOLD", and "IB"
                // and "TB" pass through unchanged.
                prizeVal = Convert.ToString(prize) + " " + chipTypeToDisplay.ToUpper();
            }
            // This catches types that become "VIP" only after upper-casing. For example,
            // ("abcvip", 3) becomes "3 ABCVIP" and then "3 ABC".
            if (prizeVal.Contains("VIP"))
            {
                prizeVal = prizeVal.Replace("VIP", string.Empty);
            }
            return prizeVal;
        }

        /// <summary>
        /// Shows the ticket tooltip in a popup just below the tapped view. Only one popup is kept
        /// in popupFinalTablePreview: any earlier one is dismissed before the new one is created.
        /// showForPool only changes the vertical gap.
        /// </summary>
        void txtMultiPrizeInfoClick(View view, String toolTipTicketText, bool showForPool = false)
        {
            try
            {
                int textSize = context.Resources.GetDimensionPixelSize(Resource.Dimension.font_13);
                // Dismissing the previous popup stops repeated taps on info icons from stacking
                // popups on screen.
                if (popupFinalTablePreview != null)
                {
                    popupFinalTablePreview.Dismiss();
                }
                popupFinalTablePreview = new PopupWindow
                {
                    ContentView = View.Inflate(context, Resource.Layout.CustomTourneyMultiTicketPopUp, null),
                    Width = ViewGroup.LayoutParams.WrapContent,
                    Height = ViewGroup.LayoutParams.WrapContent,
                };
                // The PopupWindow is given a background drawable so that, with OutsideTouchable
                // set, a touch outside it can dismiss it.
                popupFinalTablePreview.SetBackgroundDrawable(new BitmapDrawable());
                // A non-focusable popup leaves key and touch focus with the screen underneath.
                popupFinalTablePreview.Focusable = false;
                popupFinalTablePreview.OutsideTouchable = true;                
                TextView txtPopUpTicket = popupFinalTablePreview.ContentView.FindViewById<TextView>(Resource.Id.txtPopUpTicket);
                txtPopUpTicket.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));
                txtPopUpTicket.SetTypeface(typefaceNunito, Android.Graphics.TypefaceStyle.Normal);
                txtPopUpTicket.SetTextSize(Android.Util.ComplexUnitType.Px, textSize);
                txtPopUpTicket.Text = toolTipTicketText;

                // Screen coordinates are used because ShowAtLocation with NoGravity places the
                // popup by absolute x and y.
                int[] location = new int[2];
                view.GetLocationOnScreen(location);
                int x = location[0];
                int y = location[1];

                int[] locationInWindow = new int[2];
                view.GetLocationInWindow(locationInWindow);

                // The popup's top edge is placed 30 pixels below the view's bottom edge, or 10
                // pixels when showForPool is true. For example, a view at y 400 with height 40
                // puts the popup at y 470, or at 450 for pool.
                if (!showForPool)
                {
                    popupFinalTablePreview.ShowAtLocation(view, GravityFlags.NoGravity, x, y + view.Height + 30);
                }
                else
                {
                    popupFinalTablePreview.ShowAtLocation(view, GravityFlags.NoGravity, x, y + view.Height + 10);
                }
            }
            catch (Exception e)
            {
                // Any failure in building or placing the popup is only logged, so a tap that fails
                // shows nothing.
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, e, "ShowFinalTablePopUP");
            }
        }

        #endregion

        #region MTT CLICK EVENTS
        /// <summary>
        /// Replaces the right-hand panel with the bounty layout. That layout shows either one
        /// bounty amount for all players, with an extra progressive-bounty block when that flag is
        /// set, or a list of per-player bounties through the MTTPopUpBountyPlayers adapter.
        /// </summary>
        void txtMTTPopUpBountyInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // The loader is hidden first so that a loader left by another tab, such as the
                // blind structure tab, does not stay over the bounty view.
                HideCommonTourneyLoader();
                // A tap on the tab already shown does nothing. The comparison is by the tab's
                // text, which is stored in prevMTTPopupClick.
                if (prevMTTPopupClick == ((TextView)sender).Text)
                {
                    return;
                }
                ResetMTTMenu();
                prevMTTPopupClick = txtMTTPopUpBountyInfo.Text;
                List<mtt.MttSpecificBountyPlayers> specificPlayerInfoTemp = new List<mtt.MttSpecificBountyPlayers>();
                SelectedMenuTab(txtMTTPopUpBountyInfo);
                LinearLayout.LayoutParams layout1 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                View adminLoadedLayout = context.LayoutInflater.Inflate(Resource.Layout.LayoutMTTPopUpBountyInfo, null);
                // The chained assignment gives the same match-parent params to both the container
                // and the inflated layout.
                llMTTPopUpRightContainer.LayoutParameters = adminLoadedLayout.LayoutParameters = layout1;
                TextView txtMTTBountyMsg = adminLoadedLayout.FindViewById<TextView>(Resource.Id.txtMTTBountyMsg);
                adminLoadedLayout.FindViewById<TextView>(Resource.Id.txtMTTBountyTestYourSkill).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                adminLoadedLayout.FindViewById<TextView>(Resource.Id.AvatarColmTitle).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                txtMTTBountyMsg.SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                adminLoadedLayout.FindViewById<TextView>(Resource.Id.mttBountyDescriptionNote).SetTypeface(typefaceNunito, TypefaceStyle.Bold);
                FrameLayout flPlayerBountyHeader = adminLoadedLayout.FindViewById<FrameLayout>(Resource.Id.flPlayerBountyHeader);
                LinearLayout llMttBountyAmount = adminLoadedLayout.FindViewById<LinearLayout>(Resource.Id.llMttBountyAmount);
                LinearLayout llPrgBountyAmount = adminLoadedLayout.FindViewById<LinearLayout>(Resource.Id.llPrgBountyAmount);
                llPrgBountyAmount.Visibility = ViewStates.Gone;
                // This reads Mttinfo without a null check before the null checks in the else
                // branch. The flat-bounty path therefore depends on Mttinfo being present.
                if (!currentTourneyModel.MttInfo.Mttinfo.isSpecificPlayerBounty)
                {
                    adminLoadedLayout.FindViewById<LinearLayout>(Resource.Id.llMTTSpecificBountyUser).Visibility = ViewStates.Gone;
                    adminLoadedLayout.FindViewById<LinearLayout>(Resource.Id.llMTTSpecificBountyUserHeader).Visibility = ViewStates.Gone;
                    flPlayerBountyHeader.Visibility = ViewStates.Gone;
                    llMttBountyAmount.Visibility = ViewStates.Visible;
                    // The flat-bounty message formats bountyAmount with ToIndianFormat. The
                    // progressive block below hides this message and shows its own amount text
                    // instead.
                    txtMTTBountyMsg.Text = string.Format("BOUNTY AMOUNT IS {0} FOR ALL PLAYERS.", currentTourneyModel.MttInfo.Mttinfo.bountyAmount.ToString().ToIndianFormat());
                    if (currentTourneyModel.isProgressiveBounty)
                    {
                        llPrgBountyAmount.Visibility = ViewStates.Visible;
                        txtMTTBountyMsg.Visibility = ViewStates.Gone;
                        TextView txtPrgMTTBountyAmount = adminLoadedLayout.FindViewById<TextView>(Resource.Id.txtPrgMTTBountyAmount);
                        TextView txtPrgMTTBondyMsg = adminLoadedLayout.FindViewById<TextView>(Resource.Id.txtPrgMTTBondyMsg);
                        txtPrgMTTBountyAmount.Text = string.Format(MsgConstant.PROGRESSIVE_BOUNTY_AMOUNT_VIP, currentTourneyModel.MttInfo.Mttinfo.bountyAmount.ToString().ToIndianFormat());
                        // The two percentages always add up to 100. For example, a
                        // bountyCreditPercent of 30 fills the message with 30 and 70.
                        var text = new SpannableStringBuilder(string.Format(MsgConstant.PROGRESSIVE_BOUNTY_INFO, currentTourneyModel.bountyCreditPercent, 100 - currentTourneyModel.bountyCreditPercent));
                        // Only the first five characters of the formatted message are made bold.
                        // This relies on the message being at least five characters long.
                        text.SetSpan(new Android.Text.Style.StyleSpan(TypefaceStyle.Bold), 0, 5, SpanTypes.ExclusiveExclusive);
                        txtPrgMTTBondyMsg.TextFormatted = text;
                    }
                }
                else
                {
                    ListView listViewBlockCol = adminLoadedLayout.FindViewById<ListView>(Resource.Id.listviewMTTbounyDetail);
                    adminLoadedLayout.FindViewById<LinearLayout>(Resource.Id.llMTTSpecificBountyUser).Visibility = ViewStates.Visible;
                    adminLoadedLayout.FindViewById<LinearLayout>(Resource.Id.llMTTSpecificBountyUserHeader).Visibility = ViewStates.Visible;
                    flPlayerBountyHeader.Visibility = ViewStates.Visible;
                    llMttBountyAmount.Visibility = ViewStates.Gone;
                    if ((currentTourneyModel != null) && (currentTourneyModel.MttInfo.Mttinfo != null))
                    {
                        if (currentTourneyModel.MttInfo.Mttinfo.isSpecificPlayerBounty)
                        {
                            // The adapter is set only when the specific-player list is non-empty.
                            // An empty or missing list leaves the ListView without an adapter,
                            // while the header stays visible.
                            if ((currentTourneyModel != null) && (currentTourneyModel.MttSpecificBountyPlayersInfo != null) && (currentTourneyModel.MttSpecificBountyPlayersInfo.MttSpecificBountyPlayerInfo != null) && (currentTourneyModel.MttSpecificBountyPlayersInfo.MttSpecificBountyPlayerInfo.mttSpecificBountyList.Count > 0))
                            {
                                specificPlayerInfoTemp = currentTourneyModel.MttSpecificBountyPlayersInfo.MttSpecificBountyPlayerInfo.mttSpecificBountyList; //set specific player Bounty model class list from global list into below list class temporarily
                                if ((specificPlayerInfoTemp != null) && (specificPlayerInfoTemp.Count > 0))
                                {
                                    listViewBlockCol.Adapter = new MTTPopUpBountyPlayers(context, specificPlayerInfoTemp);
                                }
                            }
                        }
                    }
                }
                // The old panel content is removed before the new layout is added, so the
                // container never holds two tab views at once.
                llMTTPopUpRightContainer.RemoveAllViews();
                llMTTPopUpRightContainer.AddView(adminLoadedLayout);
            }
            catch (Exception e2)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e2, "txtMTTPopUpPrizeStructure_Click");
            }
        }

        /// <summary>
        /// This handler has no try/catch, unlike the bounty handler. A failure in the model lookup
        /// or the request below propagates to the caller.
        /// </summary>
        void txtMTTPopUpBlindStructure_Click(object sender, EventArgs e)
        {
            if (prevMTTPopupClick == ((TextView)sender).Text)
            {
                return;
            }
            ResetMTTMenu();
            prevMTTPopupClick = txtMTTPopUpBlindStructure.Text;
            SelectedMenuTab(txtMTTPopUpBlindStructure);
            // When no model is loaded, it is looked up among the open tournaments by
            // currentTourneyConfigId. If that lookup fails, currentTourneyModel stays null.
            if (currentTourneyModel == null && GlobalApp.Current.OpenTourneyGames.Exists(a => a.configId == this.currentTourneyConfigId))
            {
                currentTourneyModel = GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == this.currentTourneyConfigId).Model;
            }
            // The panel is cleared and the loader shown before the blind data is built or
            // requested. The new content appears later, from ShowCurrentNextBlind or from the
            // lobby controller's request.
            llMTTPopUpRightContainer.RemoveAllViews();
            ShowCommonTourneyLoader();
            // A tournament that has neither ended nor started is handled locally by
            // ShowCurrentNextBlind. A running or ended one asks TourneyLobbyController for the
            // current and next blinds by room name.
            if (!isMttEnded() && !isMttRunning())
            {
                ShowCurrentNextBlind();
            }
            else
            {
                TourneyLobbyController.Current.RequestCurrentNextBlind(currentTourneyModel.RoomName);
            }
        }

        #endregion

    }

}
