/*
 * Fills the tourney details panel of the MTT popup and keeps its late-registration and rebuy
 * blind-level lines current. ShowTourneyDetails runs on the UI thread: it inflates the details
 * layout, stores several rows and text views in fields, fills them from currentTourneyModel, swaps
 * the view into llMTTPopUpRightContainer, and then picks timers and extra rows by tourney state
 * using isMttEnded and isMttRunning. UpdateTourneyRegEndTime and UpdateTourneyRebuytime turn the
 * minutes a window lasts into a blind-level number, calling GetBlindLevelForLateReg or
 * GetBlindLevelForRebuy when breaks are taken into account. GetPostFix then turns that number into
 * an ordinal suffix. The two updaters null-check the rows that ShowTourneyDetails assigns to
 * fields.
 */
using Android.Graphics;
using Android.Widget;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using System;
using System.Globalization;
using Android.Text;
using static MonoPoker.Utilities.LogManager;
using static Android.Views.View;
using static Android.Widget.RadioGroup;
using Android.Views;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController: ITourneyRoomViewController
	{
        private void ShowTourneyDetails()
        {
            // All view work is posted to the UI thread, and any exception inside the lambda is
            // logged under the TOURNEY tag instead of reaching the caller, so a partly filled
            // panel can be left on screen.
            context.RunOnUiThread(()=> {
                    try
                    {
                        this.ResetMTTMenu();
                        this.HideCommonTourneyLoader();
                    this.llMTTPopUpTourneyRunningInfo.Visibility = ViewStates.Visible;
                        // The caption of the details tab is stored in prevMTTPopupClick before
                        // SelectedMenuTab highlights that tab.
                        this.prevMTTPopupClick = this.txtMTTPopUpTourneyDetails.Text;
                        this.SelectedMenuTab(this.txtMTTPopUpTourneyDetails);
                        Android.Widget.LinearLayout.LayoutParams parms = new Android.Widget.LinearLayout.LayoutParams(Android.Widget.LinearLayout.LayoutParams.MatchParent, Android.Widget.LinearLayout.LayoutParams.MatchParent);
                        parms.Weight = 1f; ;
                        Android.Views.View view = context.LayoutInflater.Inflate(Resource.Layout.MTTTourneyDetails, null);
                        // One LayoutParams instance (match parent both ways, weight 1) is assigned
                        // to both the container and the freshly inflated view by the chained
                        // assignment.
                        this.llMTTPopUpRightContainer.LayoutParameters = view.LayoutParameters = parms;

                        // These two rows and their text views are kept in fields because
                        // UpdateTourneyRegEndTime and UpdateTourneyRebuytime write to them later,
                        // including from timer paths outside this method.
                        trBlingLevel_LateReg = (TableRow)view.FindViewById(Resource.Id.trBlingLevel_LateReg);
                        this.txtMTTPopUpBlindLevel_LateReg = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpBlindLevel_LateReg);
                        trBlingLevel_Rebuy = (TableRow)view.FindViewById(Resource.Id.trBlingLevel_Rebuy);
                        this.txtMTTPopUpBlindLevel_Rebuy = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpBlindLevel_Rebuy);
                        txtMTTPopUpBlindLevel_LateReg.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpBlindLevel_Rebuy.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                        // The late-registration blind-level row starts hidden.
                        // UpdateTourneyRegEndTime, called further down, shows it again only when
                        // it computes a non-zero level.
                        trBlingLevel_LateReg.Visibility = ViewStates.Gone;

                        txtMTTPopUpRegisteredPlayersOnRegistering = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpRegisteredPlayersOnRegistering);
                        lblMTTPopUpEntries =(TextView)view.FindViewById(Resource.Id.lblMTTPopUpEntries);
                        lblMTTPopUpTourneyStart = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpTourneyStart);
                        lblMTTPopUpRegistrationEnd = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpRegistrationEnd);
                        lblMTTPopUpRegistrationEndSep = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpRegistrationEndSep);
                        txtMTTPopUpRegistrationEnd = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpRegistrationEnd);
                        txtMTTPopUpReEntriesCount = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpReEntriesCount);
                        txtMTTPopUpTourneyStartingStack = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpTourneyStartingStack);
                        lblMTTPopUpTourneyStartingStack = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpTourneyStartingStack);
                        txtMTTPopUpMinPlayer = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpMinPlayer);

                        txtMTTPopUpRegistrationEnd.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        lblMTTPopUpRegistrationEndSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        lblMTTPopUpRegistrationEnd.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                        ((TextView)view.FindViewById(Resource.Id.MTTPopUpRegistrationStartSep)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.MTTPopUpRegistrationStartCol)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpTourneyEndSep)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpTourneyEnd)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpEntryFee)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpGuaranteedPrize)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpRegisteredPlayers)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpTourneyStart)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpTourneyStartSep)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.txtMTTPopUpTourneyStart)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpMinPlayer)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpLateRegistration)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.txtMTTPopUpIsBreakTourney)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        TextView txtMTTPopUpRegistrationStart = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpRegistrationStart);
                        this.txtMTTPopUpTourneyStart = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpTourneyStart);
                        TextView txtMTTPopUpEntryFeeValue = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpEntryFeeValue);
                        TextView txtMTTPopUpReBuyCount = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpReBuyCount);
                        TextView txtMTTPopUpAddonAllowed = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpAddonAllowed);
                        txtMTTPopUpLateRegistration = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpLateRegistration);

                        TextView txtMTTPopUpIsBreakTourney = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpIsBreakTourney);
                        TextView txtMTTPopUpMinPlayerCol = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpMinPlayerCol);
                        TextView txtMTTPopUpMinPlayerSep = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpMinPlayerSep);
                        TextView txtMTTPopUpIsReentryTourney = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpIsReentryTourney);
                        TableRow trMTTPopUpReEntryInfo = (TableRow)view.FindViewById(Resource.Id.trMTTPopUpReEntryInfo);
                        this.tblMTTPopUpRegistrationStart = (TableRow)view.FindViewById(Resource.Id.tblMTTPopUpRegistrationStart);
                        this.tblMTTPopUpLateRegistration = (TableRow)view.FindViewById(Resource.Id.tblMTTPopUpLateRegistration);
                        this.tblMTTPopUpMinPlayer = (TableRow)view.FindViewById(Resource.Id.tblMTTPopUpMinPlayer);
                        this.tblMTTPopUpTourneyStart = (TableRow)view.FindViewById(Resource.Id.tblMTTPopUpTourneyStart);
                        TextView txtMTTPopUpReBuyCountLbl = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpRebuyAllowed);
                        TextView txtMTTPopUpFoldAllowedLbl = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpFoldAllowed);

                        txtMTTPopUpReEntriesCount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        ((TextView)view.FindViewById(Resource.Id.lblMTTPopUpEntriesSep)).SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpRegisteredPlayersOnRegistering.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        lblMTTPopUpEntries.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpRegistrationStart.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpEntryFeeValue.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpReBuyCount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpAddonAllowed.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpLateRegistration.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpIsBreakTourney.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpMinPlayerCol.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpMinPlayerSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpIsReentryTourney.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpReBuyCountLbl.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpFoldAllowedLbl.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        txtMTTPopUpTourneyStartingStack.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        lblMTTPopUpTourneyStartingStack.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        // The withdrawal row stays as the layout defines it unless isDealMaking is
                        // set; in that case it is made visible and its three labels get the Nunito
                        // typeface.
                        if (currentTourneyModel != null && currentTourneyModel.isDealMaking)
                        {
                            ((TableRow)view.FindViewById(Resource.Id.trMTTPopUpWithdrawalAllowed)).Visibility = ViewStates.Visible;
                            TextView txtMTTPopUpWithdrawalAllowedText = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpWithdrawalAllowedText);
                            TextView txtMTTPopUpWithdrawalAllowedCol = (TextView)view.FindViewById(Resource.Id.txtMTTPopUpWithdrawalAllowedCol);
                            TextView txtMTTPopUpWithdrawalAllowedSep = (TextView)view.FindViewById(Resource.Id.lblMTTPopUpWithdrawalAllowedSep);
                            txtMTTPopUpWithdrawalAllowedText.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtMTTPopUpWithdrawalAllowedCol.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtMTTPopUpWithdrawalAllowedSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        }

                        // From this line on currentTourneyModel is dereferenced without a null
                        // check, unlike the check just above.
                        this.txtMTTPopUpTourneyStart.Text = Utility.ParseTourneyDate(currentTourneyModel.MttInfo.Mttinfo.mtst);
                        txtMTTPopUpRegistrationStart.Text = Utility.ParseTourneyDate(currentTourneyModel.MttInfo.Mttinfo.rgst);

                        // Any earlier subscription is removed first, so repeated calls keep a
                        // single txtRegisterNow_Click subscription.
                        this.txtRegisterNow.Click -= this.txtRegisterNow_Click;
                        this.txtRegisterNow.Click += this.txtRegisterNow_Click;

                        // Minimum-player, re-entry count and re-entry info rows start hidden. The
                        // branches below show each one only when its condition holds.
                        tblMTTPopUpMinPlayer.Visibility = ViewStates.Gone;
                        this.txtMTTPopUpReEntriesCount.Visibility = ViewStates.Gone;
                        trMTTPopUpReEntryInfo.Visibility = ViewStates.Gone;
                        // Stays empty unless a re-entry tourney is running or ended. It prefixes
                        // the registered-player text built further down.
                        string playerLblText = string.Empty;
                        // With late registration, the end row is filled by UpdateTourneyRegEndTime
                        // and the timers below. Without it, the fixed registration end time rget
                        // is shown. Example: lateregtime 30 gives "Allowed for 30 Minutes".
                        if (currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                        {
                            this.UpdateTourneyRegEndTime();
                            this.UpdateLateRegBlindLevel();
                            txtMTTPopUpLateRegistration.Text = string.Format("Allowed for {0} Minutes", currentTourneyModel.MttInfo.Mttinfo.lateregtime);
                        }
                        else
                        {
                            txtMTTPopUpLateRegistration.Text = "Not Allowed";
                            txtMTTPopUpRegistrationEnd.Text =  Utility.ParseTourneyDate(currentTourneyModel.MttInfo.Mttinfo.rget);
                        }
                        if (currentTourneyModel.MttInfo.Mttinfo.isBreakTourney)
                        {
                            txtMTTPopUpIsBreakTourney.Text = "Yes";
                        }
                        else
                        {
                            txtMTTPopUpIsBreakTourney.Text = "No";
                        }

                        // Re-entry tourneys always show the allowance row. The running re-entry
                        // total is added only once the tourney is running or over, when the count
                        // has meaning.
                        if (currentTourneyModel.MttInfo.Mttinfo.isReenterTourney)
                        {
                            if (this.isMttRunning() || this.isMttEnded())
                            {
                                playerLblText = "Registered Players- ";
                                this.txtMTTPopUpReEntriesCount.Text = " | Re-Entries- " + this.currentTourneyModel.reEnterCount.ToString();
                                this.txtMTTPopUpReEntriesCount.Visibility = ViewStates.Visible;
                            }
                            string count = this.setRenterCount(this.currentTourneyModel.MttInfo.Mttinfo.reenterCount);
                            // With reenterCount 3 this renders "Yes (3 times, till late
                            // registration)". A count of 50 or more renders "Yes (Unlimited, till
                            // late registration)".
                            txtMTTPopUpIsReentryTourney.SetText(Html.FromHtml("Yes (" + count + ", till late registration)"), TextView.BufferType.Normal);
                            trMTTPopUpReEntryInfo.Visibility = ViewStates.Visible;
                        }

                        // While the tourney runs, the registration-start and late-registration
                        // rows no longer apply, so they are hidden and the start label is renamed.
                        if (isMttRunning())
                        {
                            this.tblMTTPopUpRegistrationStart.Visibility = ViewStates.Gone;
                            this.tblMTTPopUpLateRegistration.Visibility = ViewStates.Gone;
                            this.lblMTTPopUpTourneyStart.Text = "Tourney Started";
                        }
                        // A positive mxp adds the cap. For example, regCount 45 and mxp 100 for a
                        // running re-entry tourney give "Registered Players- 45 of Max 100". With
                        // mxp 0 the text is just the prefix plus the count.
                        if (currentTourneyModel.MttInfo.Mttinfo.mxp > 0)
                        {
                            this.txtMTTPopUpRegisteredPlayersOnRegistering.Text = playerLblText + currentTourneyModel.regCount.ToString() + " of Max " + currentTourneyModel.MttInfo.Mttinfo.mxp.ToString();
                        }
                        else
                        {
                            this.txtMTTPopUpRegisteredPlayersOnRegistering.Text = playerLblText + currentTourneyModel.regCount.ToString();
                        }
                        SetStatusOfUser(this.currentTourneyModel.MttStatus.Status, this.currentTourneyModel.MttStatus.Reg);
                        OnMttAccountResponse();

                        // The rebuy row shows actual counts once play has begun and allowances
                        // before it. When MttRebuyInfo is null the row keeps the layout's default
                        // texts.
                        if (currentTourneyModel.MttInfo.Mttinfo.isRebuy && currentTourneyModel.MttRebuyInfo != null)
                        {
                            if (this.isMttEnded() || this.isMttRunning())
                            {
                                txtMTTPopUpReBuyCountLbl.Text = "Re-Buy Count";
                                txtMTTPopUpFoldAllowedLbl.Text = "Add-On Count";
                                if (currentTourneyModel.MttRebuyInfo != null)
                                {
                                    txtMTTPopUpAddonAllowed.Text = currentTourneyModel.MttRebuyInfo.AddOnDone.ToString();
                                    txtMTTPopUpReBuyCount.Text = currentTourneyModel.MttRebuyInfo.RebuyDone.ToString();
                                }
                            }
                            else
                            {
                                // A maxRebuys of 50 or more is shown as unlimited. For example, 3
                                // shows "Allowed (3 Times)" and 60 shows "Allowed (Unlimited)".
                                txtMTTPopUpReBuyCount.Text = (currentTourneyModel.MttInfo.Mttinfo.maxRebuys >= 50 ? "Allowed (Unlimited)" : string.Format("Allowed ({0} Times)", currentTourneyModel.MttInfo.Mttinfo.maxRebuys.ToString()));
                                if (currentTourneyModel.MttInfo.Mttinfo.finalAddon)
                                {
                                    txtMTTPopUpAddonAllowed.Text = "Allowed";
                                }
                            }
                        }
                        // Cleared first, so the fee text never keeps an earlier value when
                        // entryChips is empty and the view is hidden.
                        txtMTTPopUpEntryFeeValue.Text = string.Empty;
                        if (currentTourneyModel.MttInfo.Mttinfo.entryChipInfo.entryChips.Count > 0)
                        {
                            txtMTTPopUpEntryFeeValue.SetText(Html.FromHtml(this.GetEntryFee()), TextView.BufferType.Normal);
                        }
                        else
                        {
                            txtMTTPopUpEntryFeeValue.Visibility = ViewStates.Gone;
                        }

                        if (currentTourneyModel.TourneyInfo != null)
                        {
                            // For example, a stack of 10000 shows as "10000 Chips". With no
                            // TourneyInfo the layout's default text stays.
                            txtMTTPopUpTourneyStartingStack.Text = currentTourneyModel.TourneyInfo.stack.ToString() + " Chips";
                        }

                        // ITM counts as running in isMttRunning. While late registration is still
                        // open in that state, the registration-end label, separator and value are
                        // all hidden.
                        if (currentTourneyModel.MttStatus.Status.Trim().Equals("ITM") && currentTourneyModel.IsLateRegGoingOn)
                        {
                            lblMTTPopUpRegistrationEnd.Visibility = ViewStates.Gone;
                            lblMTTPopUpRegistrationEndSep.Visibility = ViewStates.Gone;
                            txtMTTPopUpRegistrationEnd.Visibility = ViewStates.Gone;
                        }

                        // Any earlier content of the right-hand container is removed, so repeated
                        // calls replace the panel instead of stacking copies.
                        this.llMTTPopUpRightContainer.RemoveAllViews();
                        this.llMTTPopUpRightContainer.AddView(view);
                        this.llMTTPopUpRightContainer.Visibility = ViewStates.Visible;


                        // isMttEnded and isMttRunning test disjoint status sets, so exactly one
                        // branch runs. Ended tourneys stop timers and show the end time. Running
                        // ones restart the start timer and refresh the late-registration level.
                        // Tourneys not yet started also show the minimum players and refresh the
                        // rebuy level.
                        if (this.isMttEnded())
                        {
                            ClearTourneyTimers();
                            this.tblMTTPopUpMinPlayer.Visibility = ViewStates.Gone;
                            this.tblMTTPopUpRegistrationStart.Visibility = ViewStates.Gone;
                            this.tblMTTPopUpLateRegistration.Visibility = ViewStates.Gone;
                            this.lblMTTPopUpTourneyStart.Text = "Tourney Started";
                            lblMTTPopUpRegistrationEnd.Text = "Tourney Ended";

                            this.UpdateTourneyEndTime();
                        }
                        else if (this.isMttRunning())
                        {
                            this.InitiateMttToruneystartTimer();
                            this.UpdateTourneyRegEndTime();
                        }
                        else
                        {
                            // Minimum players are shown only before the tourney starts, and only
                            // when mip is positive.
                            if (currentTourneyModel.MttInfo.Mttinfo.mip > 0)
                            {
                                this.txtMTTPopUpMinPlayer.Text = currentTourneyModel.MttInfo.Mttinfo.mip.ToString();
                                this.tblMTTPopUpMinPlayer.Visibility = ViewStates.Visible;
                            }
                            if (currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                            {
                                this.txtMTTPopUpLateRegistration.Text = string.Format("Allowed for {0} Minutes", currentTourneyModel.MttInfo.Mttinfo.lateregtime);
                            }
                            else
                            {
                                this.txtMTTPopUpLateRegistration.Text = "Not Allowed";
                            }
                            // Timers are cleared before the start timer is started again, so a
                            // repeated call does not leave two timers running.
                            this.ClearTourneyTimers();
                            this.InitiateMttToruneystartTimer();
                            this.UpdateTourneyRegEndTime();
                            this.UpdateTourneyRebuytime();
                        }



                    }
                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.TOURNEY, e, "ShowTourneyDetails");
                    }
                });
        }
		
		/// <summary>
		/// True for Active, Started, Break or ITM. The status is trimmed and compared
		/// case-sensitively, and a null model or MttStatus gives false.
		/// </summary>
		bool isMttRunning()
        {
            return currentTourneyModel != null && currentTourneyModel.MttStatus != null && (currentTourneyModel.MttStatus.Status.Trim().Equals("Active") || currentTourneyModel.MttStatus.Status.Trim().Equals("Started") || 
                currentTourneyModel.MttStatus.Status.Trim().Equals("Break") || currentTourneyModel.MttStatus.Status.Trim().Equals("ITM"));
        }

        /// <summary>
        /// True only for Completed or Cancelled, with the same trimming and null handling as
        /// isMttRunning.
        /// </summary>
        bool isMttEnded()
        {
            return (currentTourneyModel!=null && currentTourneyModel.MttStatus!=null && (currentTourneyModel.MttStatus.Status.Trim().Equals("Completed") || 
                currentTourneyModel.MttStatus.Status.Trim().Equals("Cancelled")));
        }

        /// <summary>
        /// Turns a re-entry allowance into display text: 50 or more gives "Unlimited" and 3 gives
        /// "3 times". "N/A" is returned only if the conversion throws.
        /// </summary>
        private string setRenterCount(int reentercount)
        {
            try
            {
                string renterCount = "";
                if (reentercount >= 50)
                {
                    renterCount = "Unlimited";
                }
                else
                {
                    renterCount = reentercount.ToString() + " times";
                }
                return renterCount;
            }
            catch (Exception e)
            {
                
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, e, "setRenterCount");
            }
            return "N/A";
        }

        //_______________________________________________________Late Reg, Blind Update____________________________________________________________

        public int GetBlindLevelForLateReg(int timeDuration)
        {
            // Counts the breaks between the tourney start and the end of late registration, then
            // converts the remaining minutes into a number of blind levels.
            int noOfBlindLevel = 0;
            DateTime regstartTime;
            DateTime? regendTime;
            DateTime dummy;
            int levels; 

            // A positive ust is read as milliseconds since the Unix epoch and shifted by a fixed 5
            // h 30 min. Otherwise the start comes from mtst in "MMM d, yyyy HH:mm:ss" form, parsed
            // with en-US month names.
            if (currentTourneyModel.ust > 0)
            {
                DateTime date2 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(currentTourneyModel.ust);
                var Fromdate2 = date2.AddHours(5).AddMinutes(30);
                regstartTime = Fromdate2;
            }
            else
                regstartTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
            regendTime = GetMttLateRegEndTime();
            // Seconds are dropped from both ends so the comparisons work on whole minutes.
            regstartTime = regstartTime.AddSeconds(-regstartTime.Second);
            regendTime = regendTime.Value.AddSeconds(-regendTime.Value.Second);
            // dummy moves back to the top of the start hour and then forward by breakTime minutes.
            // It marks the first candidate break in that hour.
            dummy = regstartTime.AddMinutes(-regstartTime.Minute);

            dummy = dummy.AddMinutes(currentTourneyModel.TourneyInfo.breakTime);

            // Steps one hour at a time up to the end time. It counts each candidate at or after
            // the start. Example: start 14:20, breakTime 55, end 16:10 checks 14:55 and 15:55
            // (both counted) and stops at 16:55, giving 2.
            while (dummy.CompareTo(regendTime) <= 0)
            {
                if (dummy.Minute <= currentTourneyModel.TourneyInfo.breakTime)
                {
                    if (dummy.CompareTo(regstartTime) >= 0)
                    {
                        noOfBlindLevel++;
                    }
                }
                dummy = dummy.AddHours(1);
            }

            // Break minutes are removed before dividing by blindIncTime. With 2 breaks of
            // breakTimeDuration 5, timeDuration 120 and blindIncTime 10: (120 - 10) / 10 = 11. A
            // negative remainder floors downward, so -5 / 10 gives -1.
            levels = noOfBlindLevel * currentTourneyModel.TourneyInfo.breakTimeDuration;
            return Convert.ToInt32(System.Math.Floor((decimal)(timeDuration - levels) / (decimal)(currentTourneyModel.blindIncTime)));
        }

        public int GetBlindLevelForRebuy(int timeDuration)
        {
            // Same counting as GetBlindLevelForLateReg, except the window ends at
            // GetMttRebuyEndTime instead of the late-registration end.
            int noOfBlindLevel = 0;
            DateTime regstartTime;
            DateTime? rebuyEndTime;
            DateTime dummy;
            int levels; 
            if (currentTourneyModel.ust > 0)
            {
                DateTime date2 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(currentTourneyModel.ust);
                var Fromdate2 = date2.AddHours(5).AddMinutes(30);
                regstartTime = Fromdate2;
            }
            else
                regstartTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));

            // Seconds are trimmed here too, so the hourly candidates line up with the
            // minute-precision start and end.
            rebuyEndTime = GetMttRebuyEndTime();
            regstartTime = regstartTime.AddSeconds(-regstartTime.Second);
            rebuyEndTime = rebuyEndTime.Value.AddSeconds(-rebuyEndTime.Value.Second);
            dummy = regstartTime.AddMinutes(-regstartTime.Minute);

            dummy = dummy.AddMinutes(currentTourneyModel.TourneyInfo.breakTime);

            // Counts hourly break candidates from the start hour through the rebuy end, skipping
            // any before the start. Example: start 10:05, breakTime 50, end 12:00 counts 10:50 and
            // 11:50, giving 2.
            while (dummy.CompareTo(rebuyEndTime) <= 0)
            {
                if (dummy.Minute <= currentTourneyModel.TourneyInfo.breakTime)
                {
                    if (dummy.CompareTo(regstartTime) >= 0)
                    {
                        noOfBlindLevel++;
                    }
                }
                dummy = dummy.AddHours(1);
            }

            levels = noOfBlindLevel * currentTourneyModel.TourneyInfo.breakTimeDuration;
            // Example: 2 breaks of 10 minutes, timeDuration 90, blindIncTime 15 gives floor(70 /
            // 15) = 4.
            return Convert.ToInt32(System.Math.Floor((decimal)(timeDuration - levels) / (decimal)(currentTourneyModel.blindIncTime)));
        }

        /// <summary>
        /// Shows the blind level at which late registration closes, as "Till (4th level)". The row
        /// is hidden when the level works out to 0. Nothing changes when TourneyInfo is null or
        /// late registration is off.
        /// </summary>
        public void UpdateTourneyRegEndTime()
        {
            try
            {
                if (currentTourneyModel.TourneyInfo != null)
                {
                    if (currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                    {
                        int lateReg = -1;
                        int lateRegTme = currentTourneyModel.MttInfo.Mttinfo.lateregtime;

                        // When ust is set, the minutes already passed since the scheduled start
                        // mtst are subtracted, rounded up. Example: mtst 14:00:00 and ust 14:12:30
                        // give 12.5, rounded to 13, so lateregtime 60 becomes 47.
                        if(currentTourneyModel.ust > 0)
                        {
                            DateTime date2 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                            date2 = date2.AddMilliseconds(currentTourneyModel.ust);
                            var Fromdate2 = date2.AddHours(5).AddMinutes(30);
                            DateTime MttStartDate = Fromdate2;
                            DateTime mttStartTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            int minspassed = (int)Math.Ceiling((MttStartDate - mttStartTime).TotalMinutes);
                            lateRegTme -= minspassed;
                        }
                        
                        // Breaks are counted only for break tourneys with a positive breakTime.
                        // Otherwise integer division truncates toward zero: 47 / 10 = 4, and -5 /
                        // 10 = 0, which hides the row.
                        if (currentTourneyModel.MttInfo.Mttinfo.isBreakTourney && currentTourneyModel.TourneyInfo.breakTime > 0)
                        {
                            lateReg = this.GetBlindLevelForLateReg(lateRegTme);
                        }
                        else
                        {
                            lateReg = lateRegTme / currentTourneyModel.blindIncTime;
                        }

                        if (lateReg != 0)
                        {
                            string postFix = GetPostFix(lateReg);
                            txtMTTPopUpBlindLevel_LateReg.Text = "Till (" + lateReg + postFix + " level)";
                            if (this.trBlingLevel_LateReg != null)
                            {
                                this.trBlingLevel_LateReg.Visibility = ViewStates.Visible;
                            }
                        }
                        else
                        {
                            if (this.trBlingLevel_LateReg != null)
                            {
                                this.trBlingLevel_LateReg.Visibility = ViewStates.Gone;
                            }
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateTourneyRegEndTime");
            }
        }

        /// <summary>
        /// Mirrors UpdateTourneyRegEndTime for the rebuy window. It also writes the level into
        /// txtRebuyTimeMttRebuyInfo_BlindLevel when that view exists, and it hides the rebuy row
        /// when the tourney has no rebuys.
        /// </summary>
        public void UpdateTourneyRebuytime()
        {
            try
            {
                if (currentTourneyModel.TourneyInfo != null)
                {
                    if (currentTourneyModel.MttInfo.Mttinfo.isRebuy)
                    {
                        int rebuy = -1;
                        int rebuyTme = currentTourneyModel.MttInfo.Mttinfo.rebuyTime;

                        // As with late registration, minutes elapsed since mtst are rounded up and
                        // taken off rebuyTime. Example: 25.2 minutes gives 26, so 60 becomes 34.
                        if (currentTourneyModel.ust > 0)
                        {
                            DateTime date2 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                            date2 = date2.AddMilliseconds(currentTourneyModel.ust);
                            var Fromdate2 = date2.AddHours(5).AddMinutes(30);
                            DateTime MttStartDate = Fromdate2;
                            DateTime mttStartTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"));
                            int minspassed = (int)Math.Ceiling((MttStartDate - mttStartTime).TotalMinutes);
                            rebuyTme -= minspassed;
                        }

                        if (currentTourneyModel.MttInfo.Mttinfo.isBreakTourney && currentTourneyModel.TourneyInfo.breakTime > 0)
                        {
                            rebuy = this.GetBlindLevelForRebuy(rebuyTme);
                        }
                        else
                        {
                            // Without breaks the level is whole minutes divided by blindIncTime,
                            // truncated. Example: 34 / 10 = 3, shown as "Till (3rd level)".
                            rebuy = rebuyTme / currentTourneyModel.blindIncTime;
                        }

                        if (rebuy != 0)
                        {
                            string postFix = this.GetPostFix(rebuy);
                            // Each target view is null-checked separately because either one may
                            // not exist yet when this runs.
                            if (this.txtRebuyTimeMttRebuyInfo_BlindLevel != null)
                            {
                                this.txtRebuyTimeMttRebuyInfo_BlindLevel.Text = "Till (" + rebuy + postFix +
                                                                                " level)";
                            }

                            if (this.txtMTTPopUpBlindLevel_Rebuy != null)
                            {
                                this.txtMTTPopUpBlindLevel_Rebuy.Text = "Till (" + rebuy + postFix + " level)";
                            }

                            if (this.trBlingLevel_Rebuy != null)
                            {
                                this.trBlingLevel_Rebuy.Visibility = ViewStates.Visible;
                            }
                        }
                        else
                        {
                            if (this.trBlingLevel_Rebuy != null)
                            {
                                this.trBlingLevel_Rebuy.Visibility = ViewStates.Gone;
                            }
                        }
                    }
                    else
                    {
                        if (this.trBlingLevel_Rebuy != null)
                        {
                            this.trBlingLevel_Rebuy.Visibility = ViewStates.Gone;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateTourneyRebuytime");
            }
        }

        /// <summary>
        /// Returns the English ordinal suffix of number.
        /// </summary>
        string GetPostFix(int number)
        {
            string postfix = string.Empty;
            // dummy holds the last digit and tensDigit the digit before it. Example: 112 gives
            // dummy 2 and tensDigit 1, so "th". 23 gives 3 and 2, so "rd". 11 gives "th" through
            // the tens rule.
            int dummy = number % 10;
            int tensDigit = ((int)(Math.Floor((decimal)number / 10) % 10));

            // Numbers ending in 11, 12 or 13 take "th". A negative number always gets "th" too,
            // because its remainders are never 1, 2 or 3.
            if (tensDigit == 1)
            {
                postfix = "th";
            }
            else
            {
                switch (dummy)
                {
                    case 1:
                        postfix = "st";
                        break;
                    case 2:
                        postfix = "nd";
                        break;
                    case 3:
                        postfix = "rd";
                        break;
                    default:
                        postfix = "th";
                        break;
                }
            }
            return postfix;
        }
    }
}
