/*
 * Builds the entry-fee text and the prize-structure panel of a tournament popup, all from the
 * shared currentTourneyModel. GetEntryFee turns the entry chips, date range and bounty into one
 * markup string, with one segment per chip joined by "OR". Clicking the prize-structure tab
 * inflates a new layout into llMTTPopUpRightContainer, fills in the pool, ticket and places-paid
 * fields, wires the paging arrows and asks the lobby controller for the current page.
 * RequestPrizeStructurteListPerPage turns PageNo and PageSize into a range for that request.
 * ShowPrizeStructure later redraws the rows and arrow states, but only while prevMTTPopupClick
 * still names this tab and gamemttprizestructureView holds the inflated layout.
 */
using System;
using System.Collections.Generic;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Controllers;
using MonoPoker.Utilities;
using System.Linq.Expressions;
using Sfs2X.Entities.Invitation;
using Android.Support.V4.Content.Res;
using Android.Util;
using Android.Support.V4.Widget;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Net;
using Android.Support.V7.Widget;
using Newtonsoft.Json;
using MonoPoker.Priridor;
using mtt;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Returns markup with font, b and br tags, so the caller must render it as HTML. Each
        /// entry chip adds " &lt;font…&gt;amount label [date] [+ bounty] [+ fee]
        /// &lt;b&gt;OR&lt;/b&gt;&lt;/font&gt;&lt;br/&gt;", and the trailing "OR" is cut at the end.
        /// </summary>
        private string GetEntryFee()
        {
            // Stays empty unless both ltyst and ltyet are set, so loyalty lines then carry no
            // date.
            string entryDate = string.Empty;
            if (currentTourneyModel.MttInfo.Mttinfo.ltyet != null && currentTourneyModel.MttInfo.Mttinfo.ltyst != null)
            {
                string fromDay = string.Empty;
                string toDay = string.Empty;
                int fromMonth = 1;
                int toMonth = 1;
                try
                {
                    // Each value is split on '/' and read as month then day. For example, ltyst
                    // "3/5" and ltyet "4/10" give "5Mar-10Apr".
                    var fromMonthDay = currentTourneyModel.MttInfo.Mttinfo.ltyst.Split('/');
                    var toMonthDay = currentTourneyModel.MttInfo.Mttinfo.ltyet.Split('/');
                    fromDay = fromMonthDay[1];
                    fromMonth = Convert.ToInt32(fromMonthDay[0]);
                    toDay = toMonthDay[1];
                    toMonth = Convert.ToInt32(toMonthDay[0]);
                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "BindRegistrationInfo");
                }

                // fromMonth and toMonth default to 1, so a failed parse shows "Jan". A month outside
                // 1..12 throws here, outside the try.
                string[] strMonths = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
                entryDate = fromDay + strMonths[fromMonth - 1] + "-" + toDay + strMonths[toMonth - 1];
            }

            // The bounty text is shared by every chip segment below. An empty string means no
            // bounty part is appended.
            string bounty = string.Empty;
            // In a specific-player bounty, the amount comes from the list entry for the local
            // player, not from the tourney-wide bountyAmount.
            if (currentTourneyModel.MttInfo.Mttinfo.isSpecificPlayerBounty)
            {
                List<MttSpecificBountyPlayers> lstMttBC = new List<MttSpecificBountyPlayers>();
                // This is read before the null checks on the next line, so a missing level
                // leaves it null here and the checks below skip it.
                lstMttBC = currentTourneyModel.MttSpecificBountyPlayersInfo?.MttSpecificBountyPlayerInfo?.mttSpecificBountyList;
                if (currentTourneyModel != null && currentTourneyModel.MttSpecificBountyPlayersInfo != null && currentTourneyModel.MttSpecificBountyPlayersInfo.MttSpecificBountyPlayerInfo != null && lstMttBC.Count > 0)
                {
                    int bountyOnPlayer = 0;
                    // The loop has no break, so if the player id appears more than once, the last
                    // matching entry wins. If it is absent, bountyOnPlayer stays 0 and no bounty
                    // is shown.
                    foreach (var bountyItem in lstMttBC)
                    {
                        if (bountyItem.playerId == Global.GlobalApp.Current.GetMyPlayerId)
                        {
                            bountyOnPlayer = bountyItem.bountyOnPlayer;
                        }
                    }
                    if (bountyOnPlayer > 0)
                    {
                        bounty = bountyOnPlayer.ToString() + " (Bounty)";
                    }
                    else
                    {
                        bounty = string.Empty;
                    }
                }
            }
            else
            {
                // Used for ordinary tourneys. For example, 50 gives "50 (Bounty)", and 0 or a
                // negative value gives no bounty text.
                float bountyAmount = (currentTourneyModel.MttInfo.Mttinfo.bountyAmount);
                if (bountyAmount > 0)
                {
                    bounty = bountyAmount.ToString() + " (Bounty)";
                }
                else
                {
                    bounty = string.Empty;
                }
            }

            string strEntryChips = string.Empty;
            for (int j = 0; j < currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips.Count; j++)
            {
                EntryChip model = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[j];

                string type = model.type;

                // The dummy caption replaces the raw type before the checks below, so it normally
                // falls into the final branch and is shown upper-cased.
                if (type == "dummy")
                    type = MsgConstant.DUMMY_CHIPS_CAPTION;

                // This comparison is exact and case-sensitive, while REAL, VIP and FREEROLL are
                // trimmed and upper-cased first. "Loyalty" with a capital L therefore lands in the
                // final branch.
                if (type == "loyalty")
                {
                    if (string.IsNullOrEmpty(bounty))
                    {
                        strEntryChips = strEntryChips + " <font color='#181818'>" + model.amt + "  " + Utility.FirstCharToUpper(type) + " " + entryDate + " <b>OR</b></font><br/>";
                    }
                    else
                    {
                        strEntryChips = strEntryChips + " <font color='#181818'>" + model.amt + "  " + Utility.FirstCharToUpper(type) + " " + entryDate + " + " + bounty + " <b>OR</b></font><br/>";
                    }
                }
                else if (type.Trim().ToUpper() == "REAL")
                {
                    string strNoofLifePanel = string.Empty;
                    // comissionRate is taken as a percentage of the chip amount, and Math.Round
                    // uses banker's rounding. For example, amt 100 at rate 10 gives a fee of 10
                    // and registration 90. Amt 55 at rate 5 gives 2.75, which rounds to 3, leaving
                    // 52. A result of exactly 2.5 would round to 2.
                    int fee = (int)Math.Round((((float)model.amt) * currentTourneyModel.MttInfo.Mttinfo.comissionRate) / 100);
                    float registrationFee = model.amt - fee;
                    // A zero fee leaves strNoofLifePanel empty, so the "+ fee" part is left out of
                    // the segment.
                    if (fee > 0)
                    {
                        strNoofLifePanel = "₹ " + fee + " (Fee)";
                    }
                    strEntryChips = strEntryChips + " <font color='#181818'>" + "₹ " + registrationFee + "  (Registration)";
                    // Four cases set the suffix: bounty and fee, bounty only, fee only, or
                    // neither. With amt 100, rate 10 and no bounty, the segment reads "₹ 90
                    // (Registration) + ₹ 10 (Fee) OR".
                    if (!string.IsNullOrEmpty(bounty) && !string.IsNullOrEmpty(strNoofLifePanel))
                    {
                        strEntryChips = strEntryChips + " + " + bounty + " + " + strNoofLifePanel + " <b>OR</b></font><br/>";
                    }
                    else if (!string.IsNullOrEmpty(bounty))
                    {
                        strEntryChips = strEntryChips + " + " + bounty + " <b>OR</b></font><br/>";
                    }
                    else if (!string.IsNullOrEmpty(strNoofLifePanel))
                    {
                        strEntryChips = strEntryChips + " + " + strNoofLifePanel + " <b>OR</b></font><br/>";
                    }
                    else
                    {
                        strEntryChips = strEntryChips + " <b>OR</b></font><br/>";
                    }
                }
                else if (type.Trim().ToUpper() == "VIP")
                {
                    // Same fee split as the REAL branch, but with no currency sign on either
                    // amount.
                    string strNoofLifePanel1 = string.Empty;

                    // Same rounding as the REAL branch, for example amt 200 at rate 5 gives fee 10
                    // and registration 190.
                    int fee1 = (int)Math.Round((((float)model.amt) * currentTourneyModel.MttInfo.Mttinfo.comissionRate) / 100);
                    float registrationFee1 = model.amt - fee1;
                    if (fee1 > 0)
                    {
                        strNoofLifePanel1 = fee1 + " (Fee)";
                    }

                    strEntryChips = strEntryChips + " <font color='#181818'>" + registrationFee1 + "  (Registration)";

                    if (!string.IsNullOrEmpty(bounty) && !string.IsNullOrEmpty(strNoofLifePanel1))
                    {
                        strEntryChips = strEntryChips + " + " + bounty + " + " + strNoofLifePanel1 + " <b>OR</b></font><br/>";
                    }
                    else if (!string.IsNullOrEmpty(bounty))
                    {
                        strEntryChips = strEntryChips + " + " + bounty + " <b>OR</b></font><br/>";
                    }
                    else if (!string.IsNullOrEmpty(strNoofLifePanel1))
                    {
                        strEntryChips = strEntryChips + " + " + strNoofLifePanel1 + " <b>OR</b></font><br/>";
                    }
                    else
                    {
                        strEntryChips = strEntryChips + " <b>OR</b></font><br/>";
                    }
                }
                else if (type.Trim().ToUpper() == "FREEROLL")
                {
                    // Freeroll entries show the amount and the upper-cased type with no fee split.
                    // The bounty is appended only when one was found.
                    strEntryChips = strEntryChips + " <font color='#181818'>" + model.amt + "  " + (!string.IsNullOrEmpty(type) ? type.ToUpper() : string.Empty);
                    if (!string.IsNullOrEmpty(bounty))
                    {
                        strEntryChips = strEntryChips + " + " + bounty + " <b>OR</b></font><br/>";
                    }
                    else
                    {
                        strEntryChips = strEntryChips + " <b>OR</b></font><br/>";
                    }
                }
                else
                {
                    // Any other chip type shows only its amount and upper-cased type. The bounty
                    // is never appended here.
                    strEntryChips = strEntryChips + " <font color='#181818'>" + model.amt + "  " + (!string.IsNullOrEmpty(type) ? type.ToUpper() : string.Empty);
                    strEntryChips = strEntryChips + " <b>OR</b></font><br/>";
                }
            }
            // Cutting at the last "<b>OR" drops the final separator along with its closing font
            // and br tags. An empty chip list leaves no marker, so LastIndexOf returns -1 and
            // Substring throws.
            strEntryChips = strEntryChips.Substring(0, strEntryChips.LastIndexOf("<b>OR"));
            return strEntryChips.Trim();
        }


        /// <summary>
        /// Handles taps on the prize-structure tab. The whole popup section is rebuilt from a
        /// freshly inflated layout, and the view fields that ShowPrizeStructure reads later are
        /// repointed at it.
        /// </summary>
        void txtMTTPopUpPrizeStructure_Click(object sender, EventArgs e)
        {
            try
            {
                HideCommonTourneyLoader();
                // A second tap on the tab that is already selected does nothing, so the panel is
                // not rebuilt and the page is not requested again.
                if (prevMTTPopupClick == ((TextView)sender).Text)
                {
                    return;
                }
                ResetMTTMenu();
                // ShowPrizeStructure checks this value before drawing. Results that arrive after
                // another tab is chosen are therefore not drawn into this layout.
                prevMTTPopupClick = txtMTTPopUpPrizeStructure.Text;
                SelectedMenuTab(txtMTTPopUpPrizeStructure);



                llMTTPopUpRightContainer.RemoveAllViews();
                // The same MatchParent params are applied to the container itself before the view
                // is added.
                LinearLayout.LayoutParams llInsideParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                View view = context.LayoutInflater.Inflate(Resource.Layout.llxmlMTTPopUpPrizeStructure, null);
                view.LayoutParameters = llInsideParams;
                view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureCnfmAlert).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtItmsNeeded).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureRegularPrice).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureBountyPrice).SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                llMTTPopUpPrizePool = view.FindViewById<LinearLayout>(Resource.Id.llPrizePool);
                txtMTTPopUpPrizePool = view.FindViewById<TextView>(Resource.Id.txtPrizePool);
                llMTTPopUpPrizePoolTicket = view.FindViewById<LinearLayout>(Resource.Id.llPrizePoolTicket);
                txtMTTPopUpPrizePoolTicketCount = view.FindViewById<TextView>(Resource.Id.txtPrizePoolTicketCount);
                imgMTTPopUpPrizePoolTicketCount = view.FindViewById<ImageView>(Resource.Id.imgPrizePoolTicketCount);
                txtMTTPopUpPlacesPaid = view.FindViewById<TextView>(Resource.Id.txtPlacesPaid);
                TableRow trPlacesPaid = view.FindViewById<TableRow>(Resource.Id.trPlacesPaid);
                TextView txtPlayerInfo1 = view.FindViewById<TextView>(Resource.Id.txtPlayerInfo1);

                // The player-info text starts hidden and the places-paid row visible. The showpd
                // branch below swaps them.
                txtPlayerInfo1.Visibility = ViewStates.Gone;
                txtPlayerInfo1.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                trPlacesPaid.Visibility = ViewStates.Visible;

                txtMTTPopUpPrizePool.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                txtMTTPopUpPrizePoolTicketCount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                txtMTTPopUpPlacesPaid.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                // These are fields, not locals, so the arrow handlers and ShowPrizeStructure work
                // on the views of the latest inflated layout.
                img_scroll_up_PlayerRegistered = view.FindViewById<TextView>(Resource.Id.img_scroll_up_PlayerRegistered1);
                img_scroll_down_PlayerRegistered = view.FindViewById<TextView>(Resource.Id.img_scroll_down_PlayerRegistered1);
                TableRow trRegularPrizeStructure = view.FindViewById<TableRow>(Resource.Id.trBounty);
                TableRow trBountyStructure = view.FindViewById<TableRow>(Resource.Id.trBountykkkk);
                TextView txtPlacesPaidDefinition = view.FindViewById<TextView>(Resource.Id.txtPlacesPaidDefinition);
                TextView txtItmsNeeded = view.FindViewById<TextView>(Resource.Id.txtItmsNeeded);
                TextView txtPlacesPaidPrize = view.FindViewById<TextView>(Resource.Id.txtPlacesPaidPrize);
                TextView txtPrizeStuctureRegularInfo = view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureRegularInfo);
                TextView txtPrizeStuctureBountyInfo = view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureBountyInfo);
                txtPlacesPaidDefinition.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                txtPrizeStuctureRegularInfo.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                txtPlacesPaidPrize.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                txtPrizeStuctureBountyInfo.SetTypeface(typefaceNunito, TypefaceStyle.Normal);


                txtMTTPopUpRegularPrizeStructure = view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureRegularCount);
                txtMTTPopUpBountyPrizeStructure = view.FindViewById<TextView>(Resource.Id.txtPrizeStuctureBountyCount);
                txtMTTPopUpRegularPrizeStructure.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                txtMTTPopUpBountyPrizeStructure.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                imgMTTPopUpPrizePoolTicketCount.SetBackgroundResource(Resource.Drawable.icon_MTT_Ticket_Icon);

                // Both flags stay false when the model or its info is missing, which sends the
                // panel down the non-bounty path.
                var isBountyTourney = false;
                var isSpecificPlayerBounty = false;
                if (currentTourneyModel != null && currentTourneyModel.MttInfo != null && currentTourneyModel.MttInfo.Mttinfo != null)
                {
                    isBountyTourney = currentTourneyModel.MttInfo.Mttinfo.isBountyTourney;
                    isSpecificPlayerBounty = currentTourneyModel.MttInfo.Mttinfo.isSpecificPlayerBounty;
                }


                // Ticket counts are split out of the prize pool. Known chip types go into the pool
                // text, and every other key counts as tickets.
                if (currentTourneyModel != null && currentTourneyModel.MttPrize != null && currentTourneyModel.MttPrize != null)
                {
                    llMTTPopUpPrizePoolTicket.Visibility = ViewStates.Gone;
                    string prizePoolDetails = string.Empty;
                    long ticketCount = 0;
                    string ticketDetails = string.Empty;
                    // The block runs only when PrizePool is a non-empty Dictionary<string, long>.
                    // Otherwise the pool text keeps its layout default.
                    if (currentTourneyModel.MttPrize.PrizePool is Dictionary<string, long> keyValuePairs && keyValuePairs.Count > 0)
                    {
                        foreach (var kvp in keyValuePairs)
                        {
                            var chipType = kvp.Key.ToLower();
                            // Keys are compared in lower case. For example, {"real": 500, "Gold":
                            // 2} gives pool text "500 real\n", ticketCount 2 and ticketDetails "2
                            // Gold".
                            if (chipType.Equals("freeroll") || chipType.Equals("real") || chipType.Equals("promo") || chipType.Equals("tb") || chipType.Equals("vip"))
                            {
                                // "promo" is shown as "IB". Every other known type keeps its
                                // original key spelling, because only promo is replaced.
                                var strType = chipType == "promo" ? "IB" : kvp.Key;
                                prizePoolDetails = prizePoolDetails + kvp.Value + " " + strType + "\n";
                            }
                            else
                            {
                                ticketCount += kvp.Value;
                                if (!string.IsNullOrEmpty(ticketDetails))
                                    ticketDetails = ticketDetails + " + " + kvp.Value + " " + kvp.Key;
                                else
                                    ticketDetails = ticketDetails + kvp.Value + " " + kvp.Key;
                            }
                        }
                        // Contains and Replace are case-sensitive, so only an upper-case "VIP" key
                        // loses its label. For example, "200 VIP\n" becomes "200".
                        if (prizePoolDetails.Contains("VIP"))
                        {
                            prizePoolDetails = prizePoolDetails.Replace("VIP", string.Empty);
                            prizePoolDetails = prizePoolDetails.TrimEnd();
                        }


                        // The lambda captures ticketDetails, so the popup shows the full joined
                        // list built above.
                        imgMTTPopUpPrizePoolTicketCount.Click += (a, b) =>
                        {
                            txtMultiPrizeInfoClick(imgMTTPopUpPrizePoolTicketCount, ticketDetails, false);
                        };

                        if (ticketCount > 0)
                        {
                            txtMTTPopUpPrizePool.Text = prizePoolDetails;
                            // Exactly one ticket gives " Ticket ", and any other count gives "
                            // Tickets ".
                            var strMulti = ticketCount == 1 ? " Ticket " : " Tickets ";
                            txtMTTPopUpPrizePoolTicketCount.Text = ticketCount + strMulti;
                            llMTTPopUpPrizePoolTicket.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            txtMTTPopUpPrizePool.Text = prizePoolDetails;
                        }

                        if (currentTourneyModel.MttPrize.MttPrizeinfo != null)
                        {
                            if (!isBountyTourney || isSpecificPlayerBounty)
                            {
                                if (!string.IsNullOrEmpty(currentTourneyModel.MttPrize.MttPrizeinfo.chipType))
                                {
                                    if (ticketCount > 0)
                                    {
                                        txtMTTPopUpPrizePool.Text = prizePoolDetails;
                                        var strMulti = ticketCount == 1 ? " Ticket " : " Tickets ";
                                        txtMTTPopUpPrizePoolTicketCount.Text = ticketCount + strMulti;
                                        llMTTPopUpPrizePoolTicket.Visibility = ViewStates.Visible;
                                    }
                                    else if (currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower().Contains("real"))
                                    {
                                        // A "real" chip type gets a leading currency sign on the
                                        // first line of the pool text.
                                        txtMTTPopUpPrizePool.Text = "₹ " + prizePoolDetails;
                                    }
                                    else if (currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower().Contains("vip"))
                                    {
                                        txtMTTPopUpPrizePool.Text = prizePoolDetails.ToString();
                                    }
                                    else
                                    {
                                        // Short codes are expanded for display. Because
                                        // prizePoolDetails ends with a newline, "300 tb\n" becomes
                                        // "300 tb" followed by " (Tourney Bonus)" on the next
                                        // line.
                                        var item = currentTourneyModel.MttPrize.MttPrizeinfo.chipType.ToLower();
                                        if (item.ToLower() == "promo")
                                            item = "Instant Bonus";
                                        else if (item.ToLower() == "tb")
                                            item = "Tourney Bonus";
                                        txtMTTPopUpPrizePool.Text = prizePoolDetails + " (" + item + ")";
                                    }
                                }
                                else
                                {
                                    // An empty chipType overrides the computed pool text with "0".
                                    txtMTTPopUpPrizePool.Text = "0";
                                }
                            }
                        }
                        else
                        {
                            // Without MttPrizeinfo, the pool text is forced to "0" even though the
                            // details above were built.
                            txtMTTPopUpPrizePool.Text = "0";
                        }
                    }

                    // When showpd is set, the paged places-paid table is replaced by the plmsg
                    // message and the arrows are hidden. No page is requested in that case.
                    if (currentTourneyModel.MttInfo.Mttinfo != null && currentTourneyModel.MttInfo.Mttinfo.showpd == true)
                    {
                        if (trPlacesPaid.Visibility == ViewStates.Visible)
                        {
                            trPlacesPaid.Visibility = ViewStates.Gone;
                        }
                        if (txtPlayerInfo1.Visibility == ViewStates.Gone)
                        {
                            txtPlayerInfo1.Visibility = ViewStates.Visible;
                        }
                        txtPlayerInfo1.Text = currentTourneyModel.MttInfo.Mttinfo.plmsg;
                        img_scroll_up_PlayerRegistered.Visibility = ViewStates.Gone;
                        img_scroll_down_PlayerRegistered.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // The arrows step PageNo and request the new range. The buttons' enabled
                        // state is set later by ShowPrizeStructure, which keeps PageNo from going
                        // below 1 through the up arrow.
                        img_scroll_down_PlayerRegistered.Click += (a, b) =>
                        {
                            PageNo = PageNo + 1;
                            RequestPrizeStructurteListPerPage();
                        };

                        img_scroll_up_PlayerRegistered.Click += (a, b) =>
                        {
                            PageNo = PageNo - 1;
                            RequestPrizeStructurteListPerPage();
                        };

                        // Requests the page that PageNo currently names. The rows are drawn when
                        // ShowPrizeStructure runs with the result.
                        RequestPrizeStructurteListPerPage();
                    }

                    // A winner count of zero leaves the layout's default places-paid text in
                    // place.
                    if (currentTourneyModel.MttPrize.winnerCount > 0)
                    {
                        txtMTTPopUpPlacesPaid.Text = currentTourneyModel.MttPrize.winnerCount.ToString();
                    }
                }

                // A classic bounty tourney without showpd shows the split totals. The pool text is
                // overwritten with totalPoolAmt, whatever the dictionary above produced.
                if (isBountyTourney && !isSpecificPlayerBounty && currentTourneyModel.MttInfo.Mttinfo != null && currentTourneyModel.MttInfo.Mttinfo.showpd == false)
                {
                    txtItmsNeeded.Text = "Places Paid";
                    trRegularPrizeStructure.Visibility = ViewStates.Visible;
                    trBountyStructure.Visibility = ViewStates.Visible;


                    if (currentTourneyModel != null && currentTourneyModel.MttPrize != null)
                    {
                        txtMTTPopUpPrizePool.Text = currentTourneyModel.MttPrize.totalPoolAmt.ToString();
                        txtMTTPopUpRegularPrizeStructure.Text = currentTourneyModel.MttPrize.totalRegAmt.ToString();
                        txtMTTPopUpBountyPrizeStructure.Text = currentTourneyModel.MttPrize.totalBountyAmt.ToString();
                    }
                    else
                    {
                        txtMTTPopUpPrizePool.Text = "0";
                        txtMTTPopUpRegularPrizeStructure.Text = "0";
                        txtMTTPopUpBountyPrizeStructure.Text = "0";
                    }


                }
                else
                {
                    // Every other case hides both split rows and uses the plain places-paid
                    // caption.
                    trRegularPrizeStructure.Visibility = ViewStates.Gone;
                    trBountyStructure.Visibility = ViewStates.Gone;
                    txtItmsNeeded.Text = "No of places Paid";
                }








                // The container is cleared again before adding, so only this layout is shown.
                // Storing the view lets ShowPrizeStructure find the tlPrizeStructure table in it.
                llMTTPopUpRightContainer.LayoutParameters = llInsideParams;
                llMTTPopUpRightContainer.RemoveAllViews();
                llMTTPopUpRightContainer.AddView(view);
                gamemttprizestructureView = view;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "txtMTTPopUpPrizeStructure_Click");
            }
        }

        /// <summary>
        /// Builds a 1-based inclusive range from PageNo and PageSize. For example, PageNo 2 and
        /// PageSize 10 give first 11 and last 20, and PageNo 1 gives 1 to 10.
        /// </summary>
        private void RequestPrizeStructurteListPerPage()
        {
            var last = (PageNo) * PageSize;
            var first = last - PageSize + 1;
            TourneyLobbyController.Current.RequestPrizeStructurteListPerPage(currentTourneyModel.RoomName, first, last);
        }

        /// <summary>
        /// Redraws the current page of prize rows when this tab is still selected and its layout
        /// has been built. Otherwise nothing happens.
        /// </summary>
        void ShowPrizeStructure()
        {
            try
            {
                if (prevMTTPopupClick == txtMTTPopUpPrizeStructure.Text)
                {
                    if (gamemttprizestructureView != null)
                    {
                        TableLayout tl = gamemttprizestructureView.FindViewById<TableLayout>(Resource.Id.tlPrizeStructure);
                        // The first four children of the table are kept, and only the rows of the
                        // previous page after them are removed.
                        if (tl != null && tl.ChildCount > 4)
                        {
                            tl.RemoveViews(4, tl.ChildCount - 4);
                        }

                        if (currentTourneyModel != null && currentTourneyModel.MttPrize.MttPrizeinfo != null)
                        {
                            // A full page suggests more rows may follow, so the down arrow is
                            // enabled and drawn in the active colour.
                            if (currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.Count == PageSize)
                            {
                                img_scroll_down_PlayerRegistered.Enabled = true;
                                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.btn_callpopupbottomarrow), null);
                                img_scroll_down_PlayerRegistered.SetTextColor(Color.ParseColor("#e41919"));
                            }
                            else if (currentTourneyModel.MttPrize.MttPrizeinfo.mttPrizes.Count == 0 && PageNo > 1)
                            {
                                img_scroll_down_PlayerRegistered.Enabled = false;
                                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.btn_callpopupbottomarrow_disabled), null);
                                img_scroll_down_PlayerRegistered.SetTextColor(Color.ParseColor("#808080"));
                                PageNo = PageNo - 1;
                                RequestPrizeStructurteListPerPage();
                                return;
                            }
                            else
                            {
                                img_scroll_down_PlayerRegistered.Enabled = false;
                                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.btn_callpopupbottomarrow_disabled), null);
                                img_scroll_down_PlayerRegistered.SetTextColor(Color.ParseColor("#808080"));
                            }

                            // The up arrow is usable only after page 1.
                            if (PageNo > 1)
                            {
                                img_scroll_up_PlayerRegistered.Enabled = true;
                                img_scroll_up_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(context.Resources.GetDrawable(Resource.Drawable.btn_callpopuptoparrow), null, null, null);
                                img_scroll_up_PlayerRegistered.SetTextColor(Color.ParseColor("#e41919"));
                            }
                            else
                            {
                                img_scroll_up_PlayerRegistered.Enabled = false;
                                img_scroll_up_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(context.Resources.GetDrawable(Resource.Drawable.btn_callpopuptoparrow_disabled), null, null, null);
                                img_scroll_up_PlayerRegistered.SetTextColor(Color.ParseColor("#808080"));
                            }

                            // Draws the fetched prize rows into the trimmed table.
                            PrizeStructureLobbyList(tl);
                        }
                        // Range data gets the same arrow logic. If both prize and range info are
                        // present, both blocks run, the range block's arrow states are the ones
                        // left, and PrizeStructureLobbyList is called twice.
                        if (currentTourneyModel != null && currentTourneyModel.MttPrize.MttRangeInfo != null)
                        {
                            if (currentTourneyModel.MttPrize.MttRangeInfo.mttRanges.Count == PageSize)
                            {
                                img_scroll_down_PlayerRegistered.Enabled = true;
                                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.btn_callpopupbottomarrow), null);
                                img_scroll_down_PlayerRegistered.SetTextColor(Color.ParseColor("#e41919"));
                            }
                            else if (currentTourneyModel.MttPrize.MttRangeInfo.mttRanges.Count == 0 && PageNo > 1)
                            {
                                img_scroll_down_PlayerRegistered.Enabled = false;
                                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.btn_callpopupbottomarrow_disabled), null);
                                img_scroll_down_PlayerRegistered.SetTextColor(Color.ParseColor("#808080"));
                                PageNo = PageNo - 1;
                                RequestPrizeStructurteListPerPage();
                                return;
                            }
                            else
                            {
                                img_scroll_down_PlayerRegistered.Enabled = false;
                                img_scroll_down_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(null, null, context.Resources.GetDrawable(Resource.Drawable.btn_callpopupbottomarrow_disabled), null);
                                img_scroll_down_PlayerRegistered.SetTextColor(Color.ParseColor("#808080"));
                            }

                            if (PageNo > 1)
                            {
                                img_scroll_up_PlayerRegistered.Enabled = true;
                                img_scroll_up_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(context.Resources.GetDrawable(Resource.Drawable.btn_callpopuptoparrow), null, null, null);
                                img_scroll_up_PlayerRegistered.SetTextColor(Color.ParseColor("#e41919"));
                            }
                            else
                            {
                                img_scroll_up_PlayerRegistered.Enabled = false;
                                img_scroll_up_PlayerRegistered.SetCompoundDrawablesRelativeWithIntrinsicBounds(context.Resources.GetDrawable(Resource.Drawable.btn_callpopuptoparrow_disabled), null, null, null);
                                img_scroll_up_PlayerRegistered.SetTextColor(Color.ParseColor("#808080"));
                            }

                            PrizeStructureLobbyList(tl);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "txtMTTPopUpPrizeStructure_Click");
            }

        }
    }
}
