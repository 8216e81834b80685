/*
 * Builds and drives the multi-table tournament entry popup for a partial
 * TourneyRoomViewController, plus its rules, registered-players, summary and rank displays.
 * ShowEntryChipsPopUp lists one row per buy-in option from currentTourneyModel. It uses
 * GetEntryChipValidation and ListSortingDisableItem to decide which rows are selectable, hidden or
 * shown disabled. Each selectable checkbox's Tag holds its index into entryChips, and the register
 * button's handler uses that index to pick the chip it sends. The text of txtRegisterNow picks the
 * request the handler sends: register, late register, unregister or re-entry. GetTourneyRules
 * fetches rule text asynchronously and hands it, or a default, to DisplayTourneyRules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using mtt;
using Android.Views;
using Android.App;
using Android.OS;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using Android.Graphics;
using Android.Util;
using MonoPoker.Helpers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using static MonoPoker.Utilities.LogManager;
using MonoPoker.Controllers;
using Android.Text.Style;
using Android.Text;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        /// <summary>
        /// Builds the buy-in popup on the UI thread and shows it through subPopUpContainer. In
        /// unregister mode it asks for confirmation instead and builds nothing. Any exception while
        /// building is logged under the MTT lobby tag, and no popup is shown.
        /// </summary>
        public void ShowEntryChipsPopUp()
        {
            // The null-conditional call means nothing is built or shown when context is null.
            context?.RunOnUiThread(() =>
            {
                try
                {
                    // Unregister mode is detected from the label text alone. The confirmation
                    // dialog replaces the popup, and the method returns before any view is
                    // inflated.
                    if (txtRegisterNow.Text == UNREGISTER_NOW)
                    {
                        errorDialog("INFO", "Are you sure you want to unregister?", "registerconfirm");
                        return;
                    }
                    // Closes any popup already open before inflating a new one, so two entry
                    // popups are not stacked.
                    if (hideRegistrationPopup != null)
                    {
                        hideRegistrationPopup();
                    }

                    //Show  entry chip popup
                    LinearLayout.LayoutParams lpViewContainer = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                    View view = null;
                    view = context.LayoutInflater.Inflate(Resource.Layout.mtt_lb_popup_entry, null);
                    btnTourneyRegister = view.FindViewById<TextView>(Resource.Id.btnEntryRegisterNow);
                    TextView TxtClose = view.FindViewById<TextView>(Resource.Id.TxtClose_l);
                    // set entry chip popup content style
                    btnTourneyRegister.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                    TxtClose.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                    TextView txtAvailableChipsValue = view.FindViewById<TextView>(Resource.Id.txtAvailableChipsValue);
                    txtAvailableChipsValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    // Add chip type values
                    TextView txCurrentTourneyEntryChip = view.FindViewById<TextView>(Resource.Id.txCurrentTourneyEntryChip_l);
                    TextView txCurrentEntryChip = view.FindViewById<TextView>(Resource.Id.txCurrentEntryChip_l);
                    txCurrentTourneyEntryChip.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txCurrentEntryChip.SetTypeface(typefaceNunito, TypefaceStyle.Normal);


                    // The balance shown depends on the tournament type. A freeroll balance is
                    // shown when one is present; otherwise the real and VIP balances are summed.
                    // For example, realBal 500 and vipBal 200 display as 700 in Indian digit
                    // grouping.
                    double currentBalance = 0;
                    // Freeroll is nullable, and -1 is treated the same as null. Either value falls
                    // through to the chip wallet sum.
                    if (currentTourneyModel.Freeroll != null && currentTourneyModel.Freeroll != -1)
                    {
                        txCurrentTourneyEntryChip.Text = context.Resources.GetString(Resource.String.FreeRoll);
                        currentBalance = currentTourneyModel.Freeroll.Value;
                    }
                    else
                    {
                        txCurrentTourneyEntryChip.Text = context.Resources.GetString(Resource.String.ChipWallet);
                        currentBalance = currentTourneyModel.realBal + currentTourneyModel.vipBal;
                    }
                    txtAvailableChipsValue.SetText(currentBalance.ToString().ToIndianFormat(), TextView.BufferType.Spannable);

                    // Close only hides the popup and sends no request.
                    TxtClose.Click += (a, b) =>
                    {
                        if (hideRegistrationPopup != null)
                        {
                            hideRegistrationPopup();
                        }
                    };

                    // The handler reads txtRegisterNow and chkEntryChipCheckBoxes when tapped, not
                    // when attached. It therefore sees the checkbox list rebuilt further down in
                    // this method.
                    btnTourneyRegister.Click += (a, b) =>
                    {
                        try
                        {
                            // Disables the button as soon as it is tapped, so repeated taps cannot
                            // send duplicate requests. Only the no-selection paths below turn it
                            // back on.
                            btnTourneyRegister.Enabled = false;
                            List<EntryChip> entryChipList = new List<EntryChip>();
                            // Copies entryChips into a separate list when it is non-null. Both
                            // lists share the same order, so one index selects the same chip in
                            // either.
                            if (currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips != null)
                            {
                                entryChipList = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips.ToList();
                            }
                            // The request type is chosen by comparing the label text with the
                            // register, late register, unregister and re-entry constants, checked
                            // in that order.
                            if (txtRegisterNow.Text == REGISTER_NOW)
                            {
                                mtt.EntryChip entryChip = new mtt.EntryChip();
                                int tag = -1;
                                // Only selectable rows are in chkEntryChipCheckBoxes, so a
                                // disabled row can never supply the tag. If several boxes are
                                // checked, Find returns the first in list order.
                                if (chkEntryChipCheckBoxes.Where(o => o.Checked == true).Any())
                                {
                                    // The tag is the loop index i stored at row creation, so it
                                    // indexes entryChips directly rather than the filtered
                                    // checkbox list.
                                    tag = (int)chkEntryChipCheckBoxes.Find(p => p.Checked == true).Tag;
                                }


                                // No box is checked, so an info dialog asks for a selection and
                                // the button is re-enabled for another try.
                                if (tag == -1)
                                {
                                    errorDialog("INFO", "Please select a checkbox", "entryFeeOk");
                                    btnTourneyRegister.Enabled = true;
                                }
                                else if (currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[tag] != null)
                                {
                                    entryChip = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[tag];
                                    entryChip = entryChipList.ElementAt(tag);
                                    // Sends a plain registration for the chosen chip, together
                                    // with the model's IsAlreadyRegistered flag, then closes the
                                    // popup.
                                    TourneyLobbyController.Current.SendRegistrationRequest(currentTourneyRoomName, currentTourneyModel.IsAlreadyRegistered, entryChip);

                                    if (hideRegistrationPopup != null)
                                    {
                                        hideRegistrationPopup();
                                    }
                                }

                            }
                            else if (txtRegisterNow.Text == LATEREGISTER || txtRegisterNow.Text.Contains("LATE REGISTRATION"))
                            {//your gameroom player registration
                                // The late-registration branch also matches any label that
                                // contains the words "LATE REGISTRATION", so extra text around
                                // them still selects it. The chip selection works the same way as
                                // in the register branch.
                                mtt.EntryChip entryChip = new mtt.EntryChip();
                                int tag = -1;
                                if (chkEntryChipCheckBoxes.Where(r => r.Checked == true).Any())
                                {
                                    tag = (int)chkEntryChipCheckBoxes.Find(s => s.Checked == true).Tag;
                                }

                                if (tag == -1)
                                {
                                    errorDialog("INFO", "Please select a checkbox", "entryFeeOk");
                                    btnTourneyRegister.Enabled = true;
                                }
                                else if (currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[tag] != null)
                                {
                                    entryChip = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[tag];
                                    entryChip = entryChipList.ElementAt(tag);


                                    // Same request as normal registration, but marked with
                                    // isLateRegister so the controller can tell the two apart.
                                    TourneyLobbyController.Current.SendRegistrationRequest(currentTourneyRoomName, currentTourneyModel.IsAlreadyRegistered, entryChip, isLateRegister: true);


                                    if (hideRegistrationPopup != null)
                                    {
                                        hideRegistrationPopup();
                                    }
                                }
                            }
                            else if (txtRegisterNow.Text == UNREGISTER_NOW)
                            {//MTTReigister
                                // Unregistering needs no selection. A newly created EntryChip is
                                // sent with the request.
                                EntryChip entryChip = new EntryChip();
                                TourneyLobbyController.Current.SendRegistrationRequest(currentTourneyRoomName, currentTourneyModel.IsAlreadyRegistered, entryChip);
                                if (hideRegistrationPopup != null)
                                {
                                    hideRegistrationPopup();
                                }
                            }
                            else if (txtRegisterNow.Text == REENTRY)
                            {//MTTReigister
                                // Re-entry uses the same checkbox selection, but sends
                                // SendReEntryRequest with a true final argument instead of a
                                // registration request.
                                EntryChip entryChip = new EntryChip();
                                int tag = -1;
                                if (chkEntryChipCheckBoxes.Where(t => t.Checked == true).Any())
                                {
                                    tag = (int)chkEntryChipCheckBoxes.Find(u => u.Checked == true).Tag;
                                }

                                if (tag == -1)
                                {
                                    errorDialog("INFO", "Please select a checkbox", "entryFeeOk");
                                    btnTourneyRegister.Enabled = true;
                                }
                                else if (currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[tag] != null)
                                {
                                    entryChip = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[tag];
                                    entryChip = entryChipList.ElementAt(tag);

                                    TourneyLobbyController.Current.SendReEntryRequest(currentTourneyRoomName, currentTourneyModel.IsAlreadyRegistered, entryChip, true);

                                    if (hideRegistrationPopup != null)
                                    {
                                        hideRegistrationPopup();
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            WriteToFile(LogTags.MTT_LOBBY, e, "btnTourneyRegister");
                        }
                    };




                    // Reassigned on each loop pass below to the chip whose row is being built.
                    mtt.EntryChip entryChipInfo = new EntryChip();
                    // Dimension resources are converted to pixel sizes once, then reused for
                    // padding, margins and text sizes of every row.
                    int font16 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font16);
                    int font18 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font18);
                    int margin10 = context.Resources.GetDimensionPixelSize(Resource.Dimension.margin10);
                    int margin8 = context.Resources.GetDimensionPixelSize(Resource.Dimension.margin8);
                    int margin20 = context.Resources.GetDimensionPixelSize(Resource.Dimension.margin20);
                    int font14 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font14);
                    int font15 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font15);
                    int margin17 = context.Resources.GetDimensionPixelSize(Resource.Dimension.margin16);
                    // A new list is created on each popup build. The register handler reads this
                    // field, so only the checkboxes of the current popup are searched.
                    chkEntryChipCheckBoxes = new List<CheckBox>();
                    LinearLayout llEntryChipContainer = view.FindViewById<LinearLayout>(Resource.Id.llEntryChipContainer);
                    // Layout params for the validation message row, with horizontal margins only.
                    LinearLayout.LayoutParams layoutParamsEntryChipRow = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                    layoutParamsEntryChipRow.SetMargins(margin10, 0, margin10, 0);
                    LinearLayout.LayoutParams layoutParamsEntryChipInfo = new LinearLayout.LayoutParams(margin17, LinearLayout.LayoutParams.WrapContent);
                    layoutParamsEntryChipInfo.SetMargins(margin8, 0, 0, 0);
                    // One layout params instance is shared by every row's checkbox.
                    LinearLayout.LayoutParams LpChkBox = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                    LpChkBox.SetMargins(margin10, 0, 0, 0);
                    LpChkBox.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
                    // Bounty text shared by every row's description. It stays empty when there is
                    // no positive bounty.
                    string bountyAt = string.Empty;
                    var realBalance = currentTourneyModel.realBal;
                    var vipBalance = currentTourneyModel.vipBal;
                    float tourneyBounty = 0;
                    int compensationBase = 0;
                    // Specific-player bounty tournaments show the bounty placed on this player,
                    // taken from the specific-bounty player list, instead of the tournament-wide
                    // bountyAmount.
                    if (currentTourneyModel.MttInfo.Mttinfo.isSpecificPlayerBounty)
                    {
                        List<MttSpecificBountyPlayers> mttSpecificBountyList = new List<MttSpecificBountyPlayers>();
                        // This list is read before the null checks on the next line, so a null
                        // info object leaves it null and the checks skip the bounty lookup.
                        mttSpecificBountyList = currentTourneyModel.MttSpecificBountyPlayersInfo?.MttSpecificBountyPlayerInfo?.mttSpecificBountyList;
                        if (currentTourneyModel != null && currentTourneyModel.MttSpecificBountyPlayersInfo != null && currentTourneyModel.MttSpecificBountyPlayersInfo.MttSpecificBountyPlayerInfo != null && mttSpecificBountyList != null && mttSpecificBountyList.Count > 0)
                        {
                            // The loop does not stop at the first match, so if the player id
                            // appears more than once, the last entry's bounty is used.
                            foreach (var mttSpecificBounty in mttSpecificBountyList)
                            {
                                if (mttSpecificBounty.playerId == GlobalApp.Current.GetMyPlayerId)
                                {
                                    tourneyBounty = mttSpecificBounty.bountyOnPlayer;
                                }
                            }
                            if (tourneyBounty > 0)
                            {
                                // For example, a bounty of 50 gives "50(Bounty)", which is
                                // appended to each row's description.
                                bountyAt = tourneyBounty.ToString() + "(Bounty)";
                            }
                            else
                            {
                                bountyAt = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        tourneyBounty = currentTourneyModel.MttInfo.Mttinfo.bountyAmount;
                        if (tourneyBounty > 0)
                        {
                            bountyAt = tourneyBounty.ToString() + "(Bounty)";
                        }
                        else
                        {
                            bountyAt = string.Empty;
                        }
                    }
                    // Clears rows left from an earlier build before adding new ones.
                    llEntryChipContainer.RemoveAllViews();
                    bool chipSortingFlag = false;
                    // The returned list is used only for its count, which matches the number of
                    // rows the loop below shows. chipSortingFlag comes back true when at least one
                    // chip passes validation.
                    var entryChiplist = ListSortingDisableItem(currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips, out chipSortingFlag);

                    // Iterates the original list, not the sorted one, so i stays a valid index for
                    // the register handler.
                    for (int i = 0; i < currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips.Count; i++)
                    {

                        entryChipInfo = currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips[i];

                        // Null entries get no row and are not counted in compensationBase.
                        if (entryChipInfo != null)
                        {
                            LinearLayout.LayoutParams layoutParamsEntryChipMainRow = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);

                            // An empty message means the player may buy in with this chip type; a
                            // non-empty message means they may not.
                            string validationEntryChip = GetEntryChipValidation(entryChipInfo.type);

                            LinearLayout llViewContainer = new LinearLayout(context);
                            llViewContainer.Orientation = Android.Widget.Orientation.Horizontal;


                            TextView txtEntryChipValue = new TextView(context);
                            txtEntryChipValue.LayoutParameters = layoutParamsEntryChipInfo;
                            txtEntryChipValue.SetPadding(font16, font16, font16, font16);
                            txtEntryChipValue.SetBackgroundResource(Resource.Drawable.popup_section_bg_black_enable);
                            txtEntryChipValue.Gravity = GravityFlags.Left;
                            txtEntryChipValue.SetSingleLine(true);

                            // Real money rows are shown with a rupee prefix, and the commission is
                            // split out of the amount. With amt 1100, a 10 percent rate and a
                            // bounty of 50, the fee is 110 and the registration 990. The text
                            // reads "₹ 990(Registration) + 50(Bounty) + ₹ 110(Fee)".
                            if (entryChipInfo.type.Trim().ToUpper() == "REAL")
                            {
                                string comission = string.Empty;
                                // Math.Round defaults to rounding halves to even, so a fee of 12.5
                                // becomes 12 and 13.5 becomes 14. A fee that rounds to 0 is left
                                // out of the text.
                                int comissionValue = (int)Math.Round(entryChipInfo.amt * currentTourneyModel.MttInfo.Mttinfo.comissionRate / 100f);
                                var registration = (float)entryChipInfo.amt - comissionValue;
                                if (comissionValue > 0)
                                {
                                    comission = "₹ " + comissionValue.ToString() + "(Fee)";
                                }
                                string Strregistration = "₹ " + registration.ToString() + "(Registration)";
                                if (!string.IsNullOrEmpty(bountyAt) && (!string.IsNullOrEmpty(comission)))
                                {
                                    Strregistration = Strregistration + " + " + bountyAt + " + " + comission;
                                }
                                else if (!string.IsNullOrEmpty(bountyAt))
                                {
                                    Strregistration = Strregistration + " + " + bountyAt;
                                }
                                else if (!string.IsNullOrEmpty(comission))
                                {
                                    Strregistration = Strregistration + " + " + comission;
                                }
                                txtEntryChipValue.Text = Strregistration;
                            }
                            else if (entryChipInfo.type.Trim().ToUpper() == "VIP")
                            {
                                // Same split as the real money rows, but without the rupee prefix
                                // on the registration or fee.
                                string comission = string.Empty;
                                int comissionValue = (int)Math.Round(entryChipInfo.amt * currentTourneyModel.MttInfo.Mttinfo.comissionRate / 100f);
                                var registration = (float)entryChipInfo.amt - comissionValue;
                                if (comissionValue > 0)
                                {
                                    comission = comissionValue.ToString() + "(Fee)";
                                }
                                string Strregistration = registration.ToString() + "(Registration)";
                                if (!string.IsNullOrEmpty(bountyAt) && (!string.IsNullOrEmpty(comission)))
                                {
                                    Strregistration = Strregistration + " + " + bountyAt + " + " + comission;
                                }
                                else if (!string.IsNullOrEmpty(bountyAt))
                                {
                                    Strregistration = Strregistration + " + " + bountyAt;
                                }
                                else if (!string.IsNullOrEmpty(comission))
                                {
                                    Strregistration = Strregistration + " + " + comission;
                                }
                                txtEntryChipValue.Text = Strregistration;
                            }
                            else if (entryChipInfo.type.Trim().ToUpper() == "FREEROLL")
                            {
                                // Freeroll rows show the amount followed by the type in capitals,
                                // e.g. "100 FREEROLL", plus the bounty text if there is one.
                                string Streentrychiptext = string.Empty;
                                Streentrychiptext = entryChipInfo.amt.ToString() + " " + ((!string.IsNullOrEmpty(entryChipInfo.type)) ? entryChipInfo.type.ToUpper() : string.Empty);
                                if (!string.IsNullOrEmpty(bountyAt))
                                {
                                    Streentrychiptext = Streentrychiptext + " + " + bountyAt;
                                }
                                txtEntryChipValue.Text = Streentrychiptext;
                                if (!string.IsNullOrEmpty(bountyAt) && currentTourneyModel.balList != null && currentTourneyModel.balList.Count > 0)
                                {
                                    double currentbal = 0;
                                    currentTourneyModel.balList.TryGetValue(entryChipInfo.type, out currentbal);
                                }
                            }
                            else
                            {
                                // Any other type, such as loyalty or ticket, shows the amount and
                                // the type in capitals, without fee or bounty.
                                string Streentrychiptext = string.Empty;
                                Streentrychiptext = entryChipInfo.amt.ToString() + " " + ((!string.IsNullOrEmpty(entryChipInfo.type)) ? entryChipInfo.type.ToUpper() : string.Empty);
                                txtEntryChipValue.Text = Streentrychiptext;
                            }


                            txtEntryChipValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtEntryChipValue.SetTextSize(ComplexUnitType.Px, font14);
                            CheckBox chkEntryChipCheckbox = new CheckBox(context);
                            chkEntryChipCheckbox.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            chkEntryChipCheckbox.SetTextSize(ComplexUnitType.Px, font18);
                            chkEntryChipCheckbox.Gravity = GravityFlags.CenterVertical;
                            // The row index stored here is what the register handler casts back to
                            // pick the chip.
                            chkEntryChipCheckbox.Tag = i;
                            chkEntryChipCheckbox.LayoutParameters = LpChkBox;

                            // Invalid chips are counted but usually hidden. Only the first invalid
                            // chip is drawn, and only when no chip passed validation. It is drawn
                            // greyed out with its validation message underneath.
                            if (!string.IsNullOrEmpty(validationEntryChip))
                            {
                                ++compensationBase;
                                // compensationBase is 1 only for the first invalid chip.
                                // chipSortingFlag is already true whenever any valid chip exists,
                                // so invalid rows never appear beside selectable ones.
                                if (compensationBase == 1 && !chipSortingFlag)
                                {
                                    layoutParamsEntryChipMainRow.SetMargins(margin10, margin10, margin10, 0);
                                    llViewContainer.LayoutParameters = layoutParamsEntryChipMainRow;

                                    txtEntryChipValue.SetTextColor(Android.Graphics.Color.ParseColor("#b3b3b3"));
                                    txtEntryChipValue.SetBackgroundResource(Resource.Drawable.popup_section_bg_black_disable);
                                    chkEntryChipCheckbox.SetButtonDrawable(Resource.Drawable.popup_checkbox_disable);
                                    // The disabled checkbox is not added to
                                    // chkEntryChipCheckBoxes, so it can never supply a tag.
                                    chkEntryChipCheckbox.Enabled = false;

                                    llViewContainer.AddView(chkEntryChipCheckbox);
                                    llViewContainer.AddView(txtEntryChipValue);
                                    llEntryChipContainer.AddView(llViewContainer);

                                    // The validation message is placed as its own row directly
                                    // below the disabled chip row.
                                    TextView txtvalidationEntryChip = new TextView(context);
                                    txtvalidationEntryChip.SetSingleLine(true);
                                    txtvalidationEntryChip.LayoutParameters = layoutParamsEntryChipRow;
                                    txtvalidationEntryChip.SetTypeface(typefaceNunito, TypefaceStyle.Italic);
                                    txtvalidationEntryChip.SetTextSize(ComplexUnitType.Px, font14);
                                    txtvalidationEntryChip.SetTextColor(Android.Graphics.Color.ParseColor("#e41919"));
                                    txtvalidationEntryChip.SetPadding(font16, 0, font16, 0);
                                    txtvalidationEntryChip.Gravity = GravityFlags.Center;
                                    txtvalidationEntryChip.Text = validationEntryChip;
                                    llEntryChipContainer.AddView(txtvalidationEntryChip);
                                }
                            }
                            else
                            {
                                // Valid chips get full margins, the selectable checkbox drawable
                                // and the shared change handler. They are the only boxes the
                                // register handler can read.
                                layoutParamsEntryChipMainRow.SetMargins(margin10, margin10, margin10, margin10);
                                llViewContainer.LayoutParameters = layoutParamsEntryChipMainRow;

                                txtEntryChipValue.SetTextColor(Android.Graphics.Color.ParseColor("#181818"));
                                chkEntryChipCheckbox.SetButtonDrawable(Resource.Drawable.selector_checkbox);
                                chkEntryChipCheckbox.CheckedChange += chkEntryChip_CheckedChange;

                                chkEntryChipCheckBoxes.Add(chkEntryChipCheckbox);
                                chkEntryChipCheckbox.Enabled = true;
                                llViewContainer.AddView(chkEntryChipCheckbox);
                                llViewContainer.AddView(txtEntryChipValue);
                                llEntryChipContainer.AddView(llViewContainer);
                                // Marks that a selectable row exists. Any invalid chip that comes
                                // later in the list is then kept hidden.
                                chipSortingFlag = true;
                            }
                        }
                    }

                    // Compares against the full list count, so the button is greyed out and made
                    // unclickable only when every entry is non-null and fails validation.
                    if (compensationBase == currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips.Count)
                    {
                        btnTourneyRegister.Enabled = false;
                        btnTourneyRegister.Clickable = false;
                        btnTourneyRegister.SetBackgroundResource(Resource.Drawable.popup_section_bg_black_disable);
                        btnTourneyRegister.SetTextColor(Android.Graphics.Color.ParseColor("#b3b3b3"));
                    }
                    // scroll max height
                    if (entryChiplist.Count > 3)
                    {
                        // More than three visible rows switch the scroll view to a fixed height
                        // from the height180 dimension, so the list scrolls instead of growing the
                        // popup.
                        int height = context.Resources.GetDimensionPixelSize(Resource.Dimension.height180);
                        LinearLayout.LayoutParams LpChkBoxMain = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, height);
                        view.FindViewById<ScrollView>(Resource.Id.scrlView).LayoutParameters = LpChkBoxMain;
                    }

                    view.LayoutParameters = lpViewContainer;
                    subPopUpContainer(view);
                }
                catch (Exception e)
                {
                    WriteToFile(LogTags.MTT_LOBBY, e, "ShowEntryChipsPopUp");
                }
            });
        }

        /// <summary>
        /// Splits chips by validation result. Despite the local names, newdisableentryChipArrayList
        /// collects the chips that pass and newenentryChipArrayList the ones that fail. It returns
        /// all passing chips with flag true, or else a one-item list with the first failing chip
        /// and flag false. An empty input returns an empty list.
        /// </summary>
        List<EntryChip> ListSortingDisableItem(List<EntryChip> entryChipslist, out bool flag)
        {

            List<EntryChip> newenentryChipArrayList = new List<EntryChip>();
            List<EntryChip> newdisableentryChipArrayList = new List<EntryChip>();
            flag = false;
            foreach (EntryChip entryChip in entryChipslist)
            {
                if (string.IsNullOrEmpty(GetEntryChipValidation(entryChip.type)))
                {
                    newdisableentryChipArrayList.Add(entryChip);
                }
                else
                {
                    newenentryChipArrayList.Add(entryChip);
                }
            }
            // With chips A valid, B invalid and C valid, the result is [A, C] and flag is true.
            // With only B and D, both invalid, the result is [B] and flag is false.
            if (newdisableentryChipArrayList.Count > 0)
            {
                flag = true;
                return newdisableentryChipArrayList;
            }
            else if (newenentryChipArrayList.Count > 0)
            {
                EntryChip entry = newenentryChipArrayList[0];
                newdisableentryChipArrayList.Add(entry);
            }
            return newdisableentryChipArrayList;
        }

        /// <summary>
        /// Looks up the server status for a chip type and returns a buy-in error message only when
        /// that status is marked not valid. It returns an empty string when there is no status
        /// list, the list is empty, or no entry matches the type.
        /// </summary>
        string GetEntryChipValidation(string entryChipType)
        {
            string strValidationMsg = string.Empty;
            entryChipType = entryChipType.ToLower();
            if (!string.IsNullOrEmpty(entryChipType))
            {
                if (currentTourneyModel.MttEntryChipAndStatus != null && currentTourneyModel.MttEntryChipAndStatus.Count > 0)
                {
                    // Types are compared in lower case on both sides, so "REAL" and "real" match.
                    // The first matching status entry decides the result.
                    var oEntryChipAndStatus = currentTourneyModel.MttEntryChipAndStatus.Where(e => e.entryChip.type.ToLower().Equals(entryChipType)).FirstOrDefault();
                    if (oEntryChipAndStatus != null && !oEntryChipAndStatus.valid)
                    {
                        // Real money gets its own message. VIP and freeroll share the freeroll
                        // message. Loyalty and every other type, such as tickets, get a bounty or
                        // plain variant depending on isBountyTourney.
                        switch (entryChipType)
                        {
                            case "real":
                                {
                                    strValidationMsg = MonoPoker.Priridor.common.MsgConstant.buyInErrorRealMsg;
                                    break;
                                }

                            case "vip":
                                {
                                    strValidationMsg = MonoPoker.Priridor.common.MsgConstant.buyInErrorFreerollMsg;
                                    break;
                                }

                            case "freeroll":
                                {
                                    strValidationMsg = MonoPoker.Priridor.common.MsgConstant.buyInErrorFreerollMsg;
                                    break;
                                }

                            case "loyalty":
                                {
                                    strValidationMsg = currentTourneyModel.MttInfo.Mttinfo.isBountyTourney ? MonoPoker.Priridor.common.MsgConstant.buyInErrorLoyaltyBountyMsg : MonoPoker.Priridor.common.MsgConstant.buyInErrorLoyaltyMsg;
                                    break;
                                }

                            default:
                                {
                                    strValidationMsg = currentTourneyModel.MttInfo.Mttinfo.isBountyTourney ? MonoPoker.Priridor.common.MsgConstant.buyInErrorTicketBountyMsg : MonoPoker.Priridor.common.MsgConstant.buyInErrorTicketMsg;
                                    break;
                                }
                        }
                    }
                }
            }
            return strValidationMsg;
        }

        /// <summary>
        /// Shows the loading indicator and then fetches the rules for this tournament by trimmed
        /// name and config id. The request is made only when prize info is loaded; otherwise it
        /// falls back to the default rules. Exceptions, including those thrown by the awaited call,
        /// are logged rather than propagated, which matters because an async void method has no
        /// caller to catch them.
        /// </summary>
        public async void GetTourneyRules()
        {
            try
            {
                // DisplayTourneyRules hides this indicator again when it is called.
                pbMTTPopUpTourneyInfo.Visibility = ViewStates.Visible;
                if (currentTourneyModel.MttPrize != null && currentTourneyModel.MttPrize.MttPrizeinfo != null)
                {
                    var oTourneyRules = await TourneyLobbyController.Current.GetAsyncTourneyRule(currentTourneyModel.TourneyName.Trim(), currentTourneyConfigId);
                    if (oTourneyRules != null)
                    {
                        if (!string.IsNullOrEmpty(oTourneyRules.tourneyRule))
                        {
                            // Newlines become <br/> because DisplayTourneyRules renders the text
                            // as HTML, where plain line breaks would collapse.
                            DisplayTourneyRules(oTourneyRules.tourneyRule.Trim().Replace("\n", "<br/>"));
                        }
                    }
                    else
                    {
                        // A null response from the controller falls back to the bounty or standard
                        // default rules.
                        DisplayTourneyRules(GetDefaultTourneyRules());
                    }
                }
                else
                {
                    DisplayTourneyRules(GetDefaultTourneyRules());
                }
            }
            catch (Exception e)
            {
                WriteToFile(LogTags.MTT_LOBBY, e, "GetTourneyRules");
            }
        }

        /// <summary>
        /// Chooses the bounty rules text for bounty tournaments and the standard text otherwise. A
        /// null model or null MttInfo also gets the standard text.
        /// </summary>
        public string GetDefaultTourneyRules()
        {
            string rulesdescription = string.Empty;
            if (currentTourneyModel != null && currentTourneyModel.MttInfo != null && currentTourneyModel.MttInfo.Mttinfo.isBountyTourney)
            {
                rulesdescription = GlobalApp.Current.GetBountryTourneyRules();
            }
            else
            {
                rulesdescription = GlobalApp.Current.GetDefaultTourneyRules();
            }
            return rulesdescription;
        }

        /// <summary>
        /// Hides the loading indicator first, so it disappears even when rules is empty. A
        /// non-empty string is parsed as HTML and appended as a new row of tlMTTPopUpGameType.
        /// Existing rows are not removed, so each call adds another row.
        /// </summary>
        public void DisplayTourneyRules(string rules)
        {
            pbMTTPopUpTourneyInfo.Visibility = ViewStates.Gone;
            // set rule value
            int font14 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font14);
            if (!string.IsNullOrEmpty(rules))
            {
                TableLayout.LayoutParams LpRow = new TableLayout.LayoutParams(TableLayout.LayoutParams.MatchParent, TableLayout.LayoutParams.WrapContent);
                // Weight 1 and a span of three columns let the single text view stretch across the
                // table's full width.
                TableRow.LayoutParams LpTextView = new TableRow.LayoutParams(TableRow.LayoutParams.MatchParent, TableRow.LayoutParams.WrapContent, 1);
                LpTextView.Span = 3;
                TableRow oTableRow = new TableRow(context);
                oTableRow.LayoutParameters = LpRow;
                TextView textView = new TextView(context);
                textView.LayoutParameters = LpTextView;
                textView.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                textView.SetTextSize(ComplexUnitType.Px, font14);
                textView.SetTextColor(Android.Graphics.Color.ParseColor("#181818"));
                textView.SetText(Android.Text.Html.FromHtml(rules), TextView.BufferType.Spannable);

                oTableRow.AddView(textView);
                tlMTTPopUpGameType.AddView(oTableRow);
            }
        }

        /// <summary>
        /// Picks which players view to show on the UI thread, and does nothing until MttRanks has
        /// arrived. An ended tournament shows the prize summary when its status is Completed, and
        /// the cancelled-tournament list otherwise. A running tournament shows live rankings.
        /// Otherwise the registered list is paged, ten players per page.
        /// </summary>
        public void showRegisteredPlayersPopup()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (currentTourneyModel.MttRanks != null)
                    {
                        // The ended views are used only when isPrizeSummary is also set. An ended
                        // tournament without that flag falls through to the running check and then
                        // to the paged registered list.
                        if (isMttEnded() && isPrizeSummary)
                        {
                            if (currentTourneyModel.MttStatus.Status.Trim().Equals("Completed"))
                            {
                                ShowMTTEndedPrizeSummary();
                            }
                            else
                            {
                                BindRegisteredPlayer_cancelledTourney();
                            }
                        }
                        else if (isMttRunning())
                        {
                            ShowCurrentRanking();
                        }
                        else
                        {
                            tblMTTPopUpPlayerRegistered.RemoveAllViews();
                            // The down arrow is enabled when more players exist beyond the current
                            // page. With 25 players, page 2 enables it because 25 > 20, while page
                            // 3 disables it because 25 > 30 is false.
                            if (currentTourneyModel.MttRegPlayerInfo.noOfRegPlayers > (currentTourneyModel.CurrentPageIndex * 10))
                            {
                                img_scroll_down_PlayerRegistered_r.Enabled = true;
                                img_scroll_down_PlayerRegistered_r.SetImageResource(Resource.Drawable.circle_arrow_down_enable);
                            }
                            else
                            {
                                img_scroll_down_PlayerRegistered_r.SetImageResource(Resource.Drawable.circle_arrow_down_disable);
                                img_scroll_down_PlayerRegistered_r.Enabled = false;
                            }
                            // The up arrow is enabled only past page 1. Any page index of 1 or
                            // less is reset to 1 before binding the list.
                            if (currentTourneyModel.CurrentPageIndex > 1)
                            {
                                img_scroll_up_PlayerRegistered_r.Enabled = true;
                                img_scroll_up_PlayerRegistered_r.SetImageResource(Resource.Drawable.circle_arrow_up_enable);
                            }
                            else
                            {
                                img_scroll_up_PlayerRegistered_r.Enabled = false;
                                img_scroll_up_PlayerRegistered_r.SetImageResource(Resource.Drawable.circle_arrow_up_disable);
                                // set default value
                                currentTourneyModel.CurrentPageIndex = 1;
                            }
                            bindRegistedPlayers();
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteToFile(LogTags.MTT_LOBBY, e, "showRegisteredPlayersPopup");
                }
            });
        }

        /// <summary>
        /// Shows the summary and hides the shared loader only after all three responses are flagged
        /// on Instance: my rank, current blind and chip details. This lets each response handler
        /// call it, with the last one to arrive triggering the display.
        /// </summary>
        public void HideLoaderAndShowSummaryDetails()
        {
            if (Instance.myRankResponseForSumary && Instance.currentBlindResponseForSumary && Instance.chipaDetialsResponseForSumary)
            {
                Instance.OnSummaryResponse();
                Instance.HideCommonTourneyLoader();
            }
        }

        /// <summary>
        /// Updates the rank label on the UI thread. It does nothing while the summary popup was the
        /// previous one, or when prevMTTPopupClick is null.
        /// </summary>
        public void ShowMyRankOnMttLobby()
        {
            context.RunOnUiThread(() =>
            {
                try
                {
                    // The popup name is compared in upper case, so "summary" and "Summary" also
                    // suppress the label.
                    if (prevMTTPopupClick != null && !(prevMTTPopupClick.ToUpper().Equals("SUMMARY")))
                    {
                        if (currentTourneyModel != null && currentTourneyModel.myRank > 0 && txtmyrank != null)
                        {
                            // With myRank 7 and regCount 120, the label reads "MY RANK : 7/120". A
                            // rank of 0 or less leaves the label unchanged.
                            txtmyrank.Text = "MY RANK : " + currentTourneyModel.myRank.ToString() + "/" + currentTourneyModel.regCount.ToString();
                            txtmyrank.Visibility = ViewStates.Visible;
                        }
                    }
                }
                catch (Exception e)
                {
                    WriteToFile(LogTags.MTT_LOBBY, e, "ShowMyRankOnMttLobby");
                }
            });
        }
    }
}
