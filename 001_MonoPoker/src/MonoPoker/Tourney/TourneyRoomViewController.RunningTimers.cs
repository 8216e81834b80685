/*
 * Drives the time-based parts of a multi-table tournament room and builds its Summary tab. Start,
 * late-registration end and rebuy end times are parsed from the model's mtst and rget strings in
 * the "MMM d, yyyy HH:mm:ss" en-US format, and each is turned into a TimeSpan against
 * GlobalApp.Current.ServerDateTime. One-second System.Timers.Timer ticks are sent to the UI
 * thread. Each running-timer tick adds a second to tsRunningTimer, then calls
 * UpdateLateRegBlindLevel to take a second off tsLateRegistrationTimer, then calls
 * EnableDisableLateReg to swap the bottom containers. Those TimeSpans are fields shared by the
 * whole partial class, set once by InitiateMttTourneyRunningTimer and afterwards moved only by
 * ticks, so the late-registration countdown advances only after that method has started the
 * running timer. OnSummaryResponse inflates a new Summary layout, rebinds its view fields and
 * fills them from the model.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Utilities;
using EventHandler = System.EventHandler;
using Utility = MonoPoker.Utilities.Utility;
using System.Timers;
using Exception = System.Exception;
using System.Globalization;

namespace MonoPoker.Tourney
{
    public partial class TourneyRoomViewController : ITourneyRoomViewController
    {
        public void InitiateMttTourneyRunningTimer()
        {
            // Whitespace-only mtst passes this check, but Trim then leaves an empty string,
            // ParseExact fails and the getters return null, so neither countdown is set.
            if (!string.IsNullOrEmpty(currentTourneyModel.MttInfo.Mttinfo.mtst))
            {

                // The late-registration countdown is seeded only when the tourney has late
                // registration and its end time parses. Otherwise tsLateRegistrationTimer keeps
                // whatever value it already held.
                if (currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                {
                    if (GetMttLateRegEndTime() != null)
                    {
                        // Late-reg end minus server now. For example, a start of 18:00:00 with
                        // lateregtime 30 and server time 18:10:00 gives 00:20:00. A result that is
                        // already negative makes UpdateLateRegBlindLevel take its "period over"
                        // branch on the first tick.
                        tsLateRegistrationTimer = GetMttLateRegEndTime().Value - GlobalApp.Current.ServerDateTime;
                    }
                }

                // GetMttRunningTime returns null when parsing fails, and then no running timer is
                // started. The outer IsNullOrEmpty check only rules out the empty case.
                DateTime? mttRunXTime = null;
                // mttRunXTime was just set to null, so this block runs on every call, and mtst is
                // parsed again by GetMttRunningTime.
                if (mttRunXTime == null)
                {
                    // This is the same parse as GetMttLateRegEndTime but without adding
                    // lateregtime, so it yields the start moment itself.
                    mttRunXTime = GetMttRunningTime();
                    if (mttRunXTime != null)
                    {
                        // timer between current date and actual date to get the running tourney total running time
                        tsRunningTimer = GlobalApp.Current.ServerDateTime - mttRunXTime.Value;

                        // if the game's time has started, start the timer of running time.
                        if (DateTime.Compare(GlobalApp.Current.ServerDateTime, mttRunXTime.Value) > 0)
                        {
                            // A new timer is assigned to the model field on each call that reaches
                            // here, replacing the reference held there. Its 1000 ms interval
                            // matches the one second that MttRunningTimer_Elapsed adds per tick.
                            currentTourneyModel.MttTourneyRunningTimer = new System.Timers.Timer();
                            currentTourneyModel.MttTourneyRunningTimer.Interval = 1000;
                            currentTourneyModel.MttTourneyRunningTimer.Elapsed += MttRunningTimer_Elapsed;
                            // Setting Enabled starts the ticks. Elapsed is raised on a thread-pool
                            // thread, which is why the handler posts its work through
                            // RunOnUiThread.
                            currentTourneyModel.MttTourneyRunningTimer.Enabled = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Counts down to late-reg end when late registration is on and mtst parses. Otherwise it
        /// counts down to rget, which must be in "MMM d, yyyy HH:mm:ss" format, or the failure is
        /// logged and no timer is started.
        /// </summary>
        public void InitiateMttToruneystartTimer()
        {
            // An empty or null rget skips everything, including the late-registration branch, so
            // no start timer is created even when mtst is valid.
            if (!string.IsNullOrEmpty(currentTourneyModel.MttInfo.Mttinfo.rget))
            {
                DateTime? mttStartDate = null;
                // Late registration that is on and has a parseable mtst takes priority, so the
                // countdown targets mtst plus lateregtime minutes instead of rget.
                if (GetMttLateRegEndTime() != null && currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                {
                    mttStartDate = GetMttLateRegEndTime().Value;
                    // This value is overwritten with the same result at the shared assignment
                    // after the if/else.
                    tstourneyStartTimer = mttStartDate.Value - GlobalApp.Current.ServerDateTime;
                }
                else
                {
                    DateTime rgetDate;
                    // The en-US culture means the month must be an English three-letter
                    // abbreviation. The pattern accepts a day with or without a leading zero and
                    // uses a 24-hour clock. Surrounding spaces are removed by Trim, but any other
                    // deviation makes TryParseExact return false.
                    if (!DateTime.TryParseExact(currentTourneyModel.MttInfo.Mttinfo.rget.Trim(), "MMM d, yyyy HH:mm:ss", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out rgetDate))
                    {
                        LogManager.WriteToFile("InitiateMttToruneystartTimer ==== rget could not be parsed: " + currentTourneyModel.MttInfo.Mttinfo.rget);
                        // Returning here leaves tstourneyStartTimer at its previous value and
                        // MttTourneyStartTimer unset.
                        return;
                    }
                    mttStartDate = rgetDate;
                }

                // The difference can be negative when the target is already in the past, and the
                // timer below is still started in that case.
                tstourneyStartTimer = mttStartDate.Value - GlobalApp.Current.ServerDateTime;
                LogManager.WriteToFile("InitiateMttToruneystartTimer ====  mttStartDate = " + mttStartDate.ToString() + " GlobalApp.Current.ServerDateTime = " + GlobalApp.Current.ServerDateTime.ToString());

                // A new one-second timer replaces whatever reference the model held, and
                // MttTourneyStartTimer_Elapsed is attached to it.
                currentTourneyModel.MttTourneyStartTimer = new System.Timers.Timer();
                currentTourneyModel.MttTourneyStartTimer.Interval = 1000;
                currentTourneyModel.MttTourneyStartTimer.Elapsed += MttTourneyStartTimer_Elapsed;
                currentTourneyModel.MttTourneyStartTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Returns mtst plus lateregtime minutes, or null. A null mtst (NullReferenceException from
        /// Trim) or a format mismatch (FormatException) is caught and logged, and null is returned.
        /// </summary>
        public DateTime? GetMttLateRegEndTime()
        {
            DateTime? mttLateRegEndTime = null;
            try
            {
                // ParseExact uses the same pattern and culture as the other parsers in this class,
                // so all of them agree on which strings are valid.
                mttLateRegEndTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(),
                    "MMM d, yyyy HH:mm:ss"
                    , CultureInfo.CreateSpecificCulture("en-US"));

                // ParseExact either returns a DateTime or throws, so once it returns, this branch
                // is always taken.
                if (mttLateRegEndTime != null)
                {
                    // Adding a TimeSpan to a nullable DateTime keeps the nullable type. For
                    // example, 20:00:00 plus lateregtime 45 gives 20:45:00 on the same day, and a
                    // sum past midnight rolls into the next day.
                    mttLateRegEndTime = mttLateRegEndTime + TimeSpan.FromMinutes(currentTourneyModel.MttInfo.Mttinfo.lateregtime);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "GetMttLateRegEndTime");
            }
            return mttLateRegEndTime;
        }


        /// <summary>
        /// Follows the same parse-then-add steps as GetMttLateRegEndTime but adds rebuyTime
        /// minutes. On any exception it logs and returns null.
        /// </summary>
        public DateTime? GetMttRebuyEndTime()
        {
            DateTime? mttrebuyEndTime = null;
            try
            {
                mttrebuyEndTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(),
                    "MMM d, yyyy HH:mm:ss",
                    CultureInfo.CreateSpecificCulture("en-US"));
                if (mttrebuyEndTime != null)
                {
                    mttrebuyEndTime = mttrebuyEndTime + TimeSpan.FromMinutes(currentTourneyModel.MttInfo.Mttinfo.rebuyTime);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "GetMttLateRegEndTime");
            }
            return mttrebuyEndTime;
        }

        // It will check the timer while the game will be on.
       // It is called from MttRunningTimer_Elapsed method.
        private void EnableDisableLateReg()
        {
            // When late registration is disabled, the tab shows the disabled state and the status
            // container. Otherwise it shows the registration container and the join-table state.
            // Since this runs every second, each toggle of IsLateRegDisable takes effect within
            // one tick.
            if (currentTourneyModel.IsLateRegDisable)
            {
                ShowLateRegDisabled();
                if (txtMTTPopUpLateRegistration != null)
                {
                    // The text comes from the configured lateregtime, not from the remaining
                    // countdown. For example, lateregtime 30 gives "Allowed for 30 Minutes".
                    txtMTTPopUpLateRegistration.Text = string.Format("Allowed for {0} Minutes", currentTourneyModel.MttInfo.Mttinfo.lateregtime);
                }
                SetTourneyRunningInfoBottomBtn(false);
            }
            else
            {
                SetTourneyRunningInfoBottomBtn(true);
                ShowJoinTableEnabled();
            }
        }

        private void SetTourneyRunningInfoBottomBtn(bool showRegisterOption)
        {
            // The two containers are always set to opposite states, so exactly one of them is
            // visible after each call.
            llMTTPopUpTourneyStatusContainertop.Visibility = showRegisterOption ? ViewStates.Visible : ViewStates.Gone;
            llMTTPopUpTourneyStatusContainer.Visibility = !showRegisterOption ? ViewStates.Visible : ViewStates.Gone;
        }

        // It is the timer which will be started when tourney is runnig. 
        // It is started in InitiateMttTourneyRunningTimer
        private void MttRunningTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Everything below touches Android views, which must only be changed on the UI thread,
            // so the whole tick is posted there.
            context.RunOnUiThread(() =>
            {
                try
                {
                    if (currentTourneyModel != null && currentTourneyModel.MttInfo!=null)
                    {
                        // Only a non-negative elapsed time counts up. If the start is still in the
                        // future the display is left untouched, but the late-reg update and button
                        // refresh below still run on each tick.
                        if (tsRunningTimer != null && tsRunningTimer.TotalSeconds >= 0)
                        {
                            // The elapsed time advances by one second per tick instead of being
                            // recomputed from ServerDateTime, so the display follows the number of
                            // ticks received.
                            tsRunningTimer += TimeSpan.FromSeconds(1);

                            string Days, Hour, LowMin, HighMin, LowSec, HighSec;

                            // Days are folded into the hour count so the display never rolls over
                            // at 24 hours. For example, 1 day 3 h 5 min 9 s gives hours 27 and the
                            // text "27:05:09".
                            int days = tsRunningTimer.Days;
                            int hours = tsRunningTimer.Hours;
                            if (days > 0)
                                hours = hours + (days * 24);

                            // Despite its name, Days holds the total hours, padded to two digits
                            // when the value has one digit. For example, 3 becomes "03" and 125
                            // stays "125".
                            Days = hours.ToString().Length > 1 ? hours.ToString() : "0" + hours.ToString();
                            // LowMin receives the tens digit and HighMin the ones digit, so 7
                            // minutes gives "0" and "7", shown as "07". The seconds use the same
                            // split.
                            LowMin = ((tsRunningTimer.Minutes) / 10).ToString();
                            HighMin = ((tsRunningTimer.Minutes) % 10).ToString();
                            LowSec = ((tsRunningTimer.Seconds) / 10).ToString(); ;
                            HighSec = ((tsRunningTimer.Seconds) % 10).ToString(); ;

                            if (txtMTTPopUpTournyRunningForTime != null)
                                txtMTTPopUpTournyRunningForTime.Text = Days + ":" + LowMin + HighMin + ":" + LowSec + HighSec;
                        }

                        // This call order matters: late-reg flags such as IsLateRegGoingOn are
                        // refreshed before EnableDisableLateReg reads model state to pick the
                        // bottom container.
                        UpdateLateRegBlindLevel();
                        EnableDisableLateReg();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "MttLateRegTimer_Elapsed");
                }
            });
        }


        private void UpdateLateRegBlindLevel()
        {
            // When called from the running-timer tick this is already on the UI thread, and
            // Android's Activity.RunOnUiThread then runs the action immediately rather than
            // queuing it.
            context.RunOnUiThread(() =>
            {
                try
                {
                    // Tourneys without late registration skip both branches, so none of the
                    // late-reg views are changed here.
                    if (currentTourneyModel.MttInfo != null
                        && currentTourneyModel.MttInfo.Mttinfo != null
                        && currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                    {
                        // The countdown runs only while the remaining time is non-negative and the
                        // model's isLateRegEnabled flag is set. The check comes before the
                        // decrement, so a remaining time of zero is still decremented once and the
                        // next tick takes the "period over" branch.
                        if (tsLateRegistrationTimer != null && tsLateRegistrationTimer.TotalSeconds >=0 && currentTourneyModel.isLateRegEnabled)
                        {
                            tsLateRegistrationTimer += TimeSpan.FromSeconds(-1);
                            // IsLateRegGoingOn stays true on each tick while counting and is
                            // cleared in the else branch.
                            currentTourneyModel.IsLateRegGoingOn = true;
                            // Only the Hours component is split into digits, and each pair of
                            // strings becomes a zero-padded two-digit field, as in the
                            // running-time display.
                            String LowHour = ((tsLateRegistrationTimer.Hours) / 10).ToString();
                            String HighHour = ((tsLateRegistrationTimer.Hours) % 10).ToString();
                            String LowMin = ((tsLateRegistrationTimer.Minutes) / 10).ToString();
                            String HighMin = ((tsLateRegistrationTimer.Minutes) % 10).ToString();
                            String LowSec = ((tsLateRegistrationTimer.Seconds) / 10).ToString();
                            String HighSec = ((tsLateRegistrationTimer.Seconds) % 10).ToString();

                            // Players who are already registered do not get the "LATE
                            // REGISTRATION" button text or the header timer. The shared late-reg
                            // labels below are still updated for them.
                            if (!currentTourneyModel.IsAlreadyRegistered)
                            {
                                if (txtRegisterNow != null)
                                {
                                    txtRegisterNow.Text = "LATE REGISTRATION";
                                    // The header countdown is shown only while isMttRunning()
                                    // returns true, and it is hidden otherwise, so it can appear
                                    // or disappear from one tick to the next.
                                    if (isMttRunning())
                                    {
                                        btnTourneyTimer.Visibility = ViewStates.Visible;
                                        llsubHeaderMttTimer.Visibility = ViewStates.Visible;
                                        btnTourneyTimer.Text = LowHour + HighHour + ":" + LowMin + HighMin + ":" + LowSec + HighSec;
                                    }
                                    else
                                    {
                                        btnTourneyTimer.Visibility = ViewStates.Gone;
                                        llsubHeaderMttTimer.Visibility = ViewStates.Gone;
                                    }
                                }
                            }


                            if (txtMTTLateReg != null)
                            {
                                // txtMTTLateReg is rebound each time OnSummaryResponse inflates a
                                // new Summary layout, so this write goes to the Summary tab
                                // currently on screen.
                                txtMTTLateReg.Text = LowHour + HighHour + ":" + LowMin + HighMin + ":" + LowSec + HighSec;
                            }

                            if (txtMTTPopUpRegistrationEnd != null)
                            {
                                // The three clauses together are true whenever at least one hour
                                // digit is non-zero, and the next test does the same for minutes.
                                // For example, 01:20:05 shows "01 hours 20 min", 00:20:05 shows
                                // "20 min 05 sec", and 00:00:45 shows "45 seconds".
                                if ((LowHour != "0" && HighHour != "0") || (LowHour == "0" && HighHour != "0") || (LowHour != "0" && HighHour == "0"))
                                    txtMTTPopUpRegistrationEnd.Text = LowHour + HighHour + " hours " + LowMin + HighMin + " min";
                                else if ((LowMin != "0" && HighMin != "0") || (LowMin == "0" && HighMin != "0") || (LowMin != "0" && HighMin == "0"))
                                    txtMTTPopUpRegistrationEnd.Text = LowMin + HighMin + " min " + LowSec + HighSec + " sec";
                                else
                                    txtMTTPopUpRegistrationEnd.Text = LowSec + HighSec + " seconds";
                            }

                            if (trBlingLevel_LateReg != null)
                            {
                                trBlingLevel_LateReg.Visibility = ViewStates.Visible;
                            }
                        }
                        else // Diseable LateRegistation.
                        {
                            // This branch also runs when isLateRegEnabled is false, even if time
                            // remains, so the model flag alone can end the late-reg display.
                            currentTourneyModel.IsLateRegGoingOn = false;
                            if (txtMTTLateReg != null)
                            {
                                txtMTTLateReg.Text = "Late Reg. period over";
                            }

                            if (txtMTTPopUpRegistrationEnd != null)
                            {
                                // Once late registration is over, the registration-end label shows
                                // rget as formatted by Utility.ParseTourneyDate.
                                txtMTTPopUpRegistrationEnd.Text = Utility.ParseTourneyDate(currentTourneyModel.MttInfo.Mttinfo.rget);
                            }

                            if (trBlingLevel_LateReg != null)
                            {
                                trBlingLevel_LateReg.Visibility = ViewStates.Gone;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "UpdateLateRegBlindLevel");
                }
            });
        }

        /// <summary>
        /// Returns the parsed mtst with nothing added, which is used as the moment the tourney
        /// started running. A null or unparseable value is logged and null is returned.
        /// </summary>
        public DateTime? GetMttRunningTime()
        {
            DateTime? mttRunningTime = null;
            try
            {
                mttRunningTime = DateTime.ParseExact(currentTourneyModel.MttInfo.Mttinfo.mtst.Trim(),
                        "MMM d, yyyy HH:mm:ss"
                        , CultureInfo.CreateSpecificCulture("en-US"));
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "GetMttRunningTime");
            }
            return mttRunningTime;
        }

        private void txtMTTPopUpTourneyDetails_Click(object sender, EventArgs e)
        {
            // A tap whose text matches prevMTTPopupClick is ignored. OnSummaryResponse sets that
            // value to the Summary tab's text, so a tab that matches the currently selected one
            // does not rebuild its content.
            if (prevMTTPopupClick == ((TextView)sender).Text)
                return;
            else
                ShowTourneyDetails();
        }
        // it will send commmand to the server to get the SUMMARY details
        private void CommandSendToShowSummaryDetails()
        {
            // The three requests for this room are sent one after another, and nothing here waits
            // for their replies.
            TourneyLobbyController.Current.RequestMyRank(currentTourneyModel.RoomName);
            TourneyLobbyController.Current.RequestCurrentNextBlind(currentTourneyModel.RoomName);
            TourneyLobbyController.Current.RequestStackDetails(currentTourneyModel.RoomName);
        }

        public void OnSummaryResponse()
        {
            // The view is rebuilt on the UI thread. An exception anywhere in the block is only
            // logged, and because the new layout is attached at the end, the previous right-hand
            // content then stays on screen.
            context.RunOnUiThread(() =>
            {
                try
                {
                    // The menu is reset before the Summary tab is marked selected, so only one tab
                    // ends up highlighted.
                    ResetMTTMenu();
                    llMTTPopUpTourneyRunningInfo.Visibility = ViewStates.Visible;
                    prevMTTPopupClick = txtMTTPopUpSummaryDetails.Text;
                    SelectedMenuTab(txtMTTPopUpSummaryDetails);
                    // The same LayoutParams instance, with MatchParent in both directions and
                    // weight 1, is applied to both the right container and the inflated summary
                    // view.
                    LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent);
                    param.Weight = 1;
                    llMTTPopUpRightContainer.LayoutParameters = param;
                    // Inflating with a null root leaves out the layout attributes of the XML root
                    // element, which is why LayoutParameters is set explicitly just below.
                    var llSummaryContainer = context.LayoutInflater.Inflate(
                        Resource.Layout.mtt_tourneyRunningInfo_Summary,
                        null); //Container for Summary Tab
                    llSummaryContainer.LayoutParameters = param;


                    // These fields are reassigned on each call, so they always point at the most
                    // recently inflated summary. Views from an earlier summary are no longer
                    // referenced through them.
                    lblMTTPopUpMyRank = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpMyRank);
                    lblMTTPopUpMyRankSep = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpMyRankSep);
                    txtMTTPopUpMyRank = llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpMyRank);
                    lblMTTPopUpRemainingPlayers =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpRemainingPlayers);
                    lblMTTPopUpRemainingPlayersSep =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpRemainingPlayersSep);
                    txtMTTPopUpRemainingPlayers =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpRemainingPlayers);
                    lblMTTPopUpCurrentBlindLevel =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpCurrentBlindLevel);
                    lblMTTPopUpCurrentBlindLevelSep =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpCurrentBlindLevelSep);
                    txtMTTPopUpCurrentBlindLevel =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpCurrentBlindLevel);
                    lblMTTPopUpNextBlindLevel =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpNextBlindLevel);
                    lblMTTPopUpNextBlindLevelSep =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpNextBlindLevelSep);
                    txtMTTPopUpNextBlindLevel =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpNextBlindLevel);
                    lblMTTPopUpStacks = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpStacks);
                    lblMTTPopUpStacksSep = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpStacksSep);
                    lblMTTPopUpLargestAmount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpLargestAmount);
                    lblMTTPopUpAverageAmount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpAverageAmount);
                    lblMTTPopUpSmallestAmount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpSmallestAmount);
                    txtMTTPopUpLargestAmount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpLargestAmount);
                    txtMTTPopUpAverageAmount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpAverageAmount);
                    txtMTTPopUpSmallestAmount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpSmallestAmount);
                    lblMTTPopUpRebuy = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpRebuy);
                    lblMTTPopUpRebuySep = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpRebuySep);
                    txtMTTPopUpRebuy = llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpRebuy);
                    lblMTTPopUpAddOn = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpAddOn);
                    lblMTTPopUpAddOnSep = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpAddOnSep);
                    txtMTTPopUpAddOn = llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpAddOn);
                    lblMTTReEntry = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTReEntry);
                    lblMTTReEntrySep = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTReEntrySep);
                    txtMTTReEntry = llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTReEntry);
                    lblMTTPopUpNextBreak = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpNextBreak);
                    lblMTTPopUpNextBreakSep =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpNextBreakSep);
                    txtMTTPopUpNextBreak = llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpNextBreak);
                    lblMTTPopUpTablesRunning =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpTablesRunning);
                    lblMTTPopUpTablesRunningSep =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpTablesRunningSep);
                    txtMTTPopUpTablesRunning =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpTablesRunning);
                    txtMTTPopUpReEntriesCount =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpReEntriesCount);
                    txtMTTPopUpTourneyStartingStack =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTPopUpTourneyStartingStack);
                    lblMTTPopUpTourneyStartingStack =
                        llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTPopUpTourneyStartingStack);

                    lblMTTLateReg = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTLateReg);
                    lblMTTLateRegSep = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblMTTLateRegSep);
                    txtMTTLateReg = llSummaryContainer.FindViewById<TextView>(Resource.Id.txtMTTLateReg);

                    // Typefaces
                    lblMTTLateReg.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTLateRegSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTLateReg.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpMyRank.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpMyRankSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpMyRank.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpRemainingPlayers.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpRemainingPlayersSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpRemainingPlayers.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpCurrentBlindLevel.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpCurrentBlindLevelSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpCurrentBlindLevel.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpNextBlindLevel.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpNextBlindLevelSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpNextBlindLevel.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpStacks.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpStacksSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpLargestAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpAverageAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpSmallestAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpLargestAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpAverageAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpSmallestAmount.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpRebuy.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpRebuySep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpRebuy.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpAddOn.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpAddOnSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpAddOn.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTReEntry.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTReEntrySep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTReEntry.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpNextBreak.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpNextBreakSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpNextBreak.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    lblMTTPopUpTablesRunning.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpTablesRunningSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    txtMTTPopUpTablesRunning.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    // Removes any earlier Click handler before adding it, so
                    // txtRegisterNow_Click runs once per tap.
                    txtRegisterNow.Click -= txtRegisterNow_Click;
                    txtRegisterNow.Click += txtRegisterNow_Click;
                    // These two views get their typeface here, after the click handler is rewired,
                    // rather than in the block above.
                    txtMTTPopUpTourneyStartingStack.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                    lblMTTPopUpTourneyStartingStack.SetTypeface(typefaceNunito, TypefaceStyle.Normal);

                    if (currentTourneyModel != null)
                    {
                        // A myRank of -1 is shown as "N/A", and any other value is shown as its
                        // number.
                        if (currentTourneyModel.myRank != -1)
                        {
                            txtMTTPopUpMyRank.Text = currentTourneyModel.myRank.ToString();
                        }
                        else
                        {
                            txtMTTPopUpMyRank.Text = "N/A";
                        }

                        txtMTTPopUpAverageAmount.Text = currentTourneyModel.avgChips.ToString();
                        txtMTTPopUpLargestAmount.Text = currentTourneyModel.maxChips.ToString();
                        txtMTTPopUpSmallestAmount.Text = currentTourneyModel.minChips.ToString();

                        // Counts are shown only when rebuy is enabled and rebuy info has arrived.
                        // Otherwise the labels keep their plain names and the values show "N/A".
                        if (currentTourneyModel.MttInfo.Mttinfo.isRebuy && currentTourneyModel.MttRebuyInfo != null)
                        {
                            lblMTTPopUpRebuy.Text = "Rebuy Count";
                            lblMTTPopUpAddOn.Text = "Add-On Count";
                            txtMTTPopUpAddOn.Text = currentTourneyModel.MttRebuyInfo.AddOnDone.ToString();
                            txtMTTPopUpRebuy.Text = currentTourneyModel.MttRebuyInfo.RebuyDone.ToString();
                        }
                        else
                        {
                            lblMTTPopUpRebuy.Text = "Rebuy";
                            lblMTTPopUpAddOn.Text = "Add-On";
                            txtMTTPopUpAddOn.Text = "N/A";
                            txtMTTPopUpRebuy.Text = "N/A";
                        }

                        // A break line is shown only for break tourneys with a positive breakTime.
                        // A zero or negative value falls through to "N/A".
                        if (currentTourneyModel.MttInfo.Mttinfo.isBreakTourney &&
                            currentTourneyModel.TourneyInfo.breakTime > 0)
                        {
                            // The suffix is chosen from the last digit of breakTime. For example,
                            // 21 gives "21st", 32 gives "32nd", 43 gives "43rd" and 45 gives
                            // "45th".
                            switch (currentTourneyModel.TourneyInfo.breakTime % 10)
                            {
                                case 1:
                                    txtMTTPopUpNextBreak.Text = "Yes(Every " +
                                                                currentTourneyModel.TourneyInfo.breakTime.ToString() +
                                                                "st minute past the hour).";
                                    break;
                                case 2:
                                    txtMTTPopUpNextBreak.Text = "Yes(Every " +
                                                                currentTourneyModel.TourneyInfo.breakTime.ToString() +
                                                                "nd minute past the hour).";
                                    break;
                                case 3:
                                    txtMTTPopUpNextBreak.Text = "Yes(Every " +
                                                                currentTourneyModel.TourneyInfo.breakTime.ToString() +
                                                                "rd minute past the hour).";
                                    break;
                                default:
                                    txtMTTPopUpNextBreak.Text = "Yes(Every " +
                                                                currentTourneyModel.TourneyInfo.breakTime.ToString() +
                                                                "th minute past the hour).";
                                    break;
                            }
                        }
                        else
                        {
                            txtMTTPopUpNextBreak.Text = "N/A";
                        }

                        // Both the tables count and the player count are skipped when any level of
                        // the table data is missing, and those views then keep the text from the
                        // layout.
                        if (currentTourneyModel.MttTables != null &&
                            currentTourneyModel.MttTables.MttTablesinfo != null
                            && currentTourneyModel.MttTables.MttTablesinfo.mttTables != null)
                        {
                            txtMTTPopUpTablesRunning.Text = currentTourneyModel.MttTables.MttTablesinfo.mttTables.Count
                                .ToString();
                            // The remaining players are the sum of pl across all tables over the
                            // registration count. For example, tables with pl 6 and 4 and a
                            // regCount of 20 show "10/20".
                            txtMTTPopUpRemainingPlayers.Text =
                                currentTourneyModel.MttTables.MttTablesinfo.mttTables.ToList()
                                    .Sum(p => p.pl) + "/" + currentTourneyModel.regCount.ToString();
                        }

                        // The label switches to "Re-Entry Count" only for re-entry tourneys, and
                        // in all other cases the value shows "N/A".
                        if (!currentTourneyModel.MttInfo.Mttinfo.isReenterTourney)
                        {
                            txtMTTReEntry.Text = "N/A";
                        }
                        else
                        {
                            lblMTTReEntry.Text = "Re-Entry Count";
                            txtMTTReEntry.Text = currentTourneyModel.reEnterCount.ToString();
                        }

                        if (currentTourneyModel.TourneyInfo != null)
                        {
                            txtMTTPopUpTourneyStartingStack.Text =
                                currentTourneyModel.TourneyInfo.stack.ToString() + " Chips";
                        }

                        // For deal-making tourneys, the row is made visible and its three views
                        // get the typeface, but no text is assigned to them here.
                        if (currentTourneyModel.isDealMaking)
                        {
                            llSummaryContainer.FindViewById<TableRow>(Resource.Id.DealMakingLayout).Visibility =
                                ViewStates.Visible;
                            TextView lblDealMaker = llSummaryContainer.FindViewById<TextView>(Resource.Id.lblDealMaker);
                            TextView lblDealMakerSep =
                                llSummaryContainer.FindViewById<TextView>(Resource.Id.lblDealMakerSep);
                            TextView txtDealMaker =
                                llSummaryContainer.FindViewById<TextView>(Resource.Id.txtfDealMaker);

                            lblDealMaker.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            lblDealMakerSep.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                            txtDealMaker.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        }
                    }

                    if (currentTourneyModel.CurrentAndNextBlinds != null)
                    {
                        string currentBlind = string.Empty, nextBlind = string.Empty, current = string.Empty;
                        current = currentTourneyModel.CurrentAndNextBlinds.currentBlind;
                        nextBlind = currentTourneyModel.CurrentAndNextBlinds.nextBlind;

                        int currentSBlind, currentBBlind, currentAnte, nextSBlind, nextBBlind, nextAnte;
                        // Each blind string is split on '/' into small blind, big blind and ante.
                        // For example, "100/200/25" is shown as "100/200, Ante - 25". Fewer than
                        // three parts or non-numeric parts throw, and the catch block then stops
                        // the summary from being attached.
                        currentSBlind = Convert.ToInt32(current.Split('/')[0]);
                        currentBBlind = Convert.ToInt32(current.Split('/')[1]);
                        currentAnte = Convert.ToInt32(current.Split('/')[2]);

                        nextSBlind = Convert.ToInt32(nextBlind.Split('/')[0]);
                        nextBBlind = Convert.ToInt32(nextBlind.Split('/')[1]);
                        nextAnte = Convert.ToInt32(nextBlind.Split('/')[2]);

                        txtMTTPopUpCurrentBlindLevel.Text = currentSBlind.ToString() + "/" + currentBBlind.ToString() +
                                                            ", Ante - " + currentAnte.ToString();
                        txtMTTPopUpNextBlindLevel.Text = nextSBlind.ToString() + "/" + nextBBlind.ToString() +
                                                         ", Ante - " + nextAnte.ToString();
                    }

                    // When late registration is off the value shows "N/A". When it is on, the
                    // field keeps its layout text until the next UpdateLateRegBlindLevel tick
                    // writes the countdown.
                    if (currentTourneyModel.MttInfo.Mttinfo != null && !currentTourneyModel.MttInfo.Mttinfo.isLateReg)
                    {
                        txtMTTLateReg.Text = "N/A";
                    }

                    // The three flags on Instance are cleared once the summary has been built from
                    // the current model data.
                    Instance.myRankResponseForSumary = false;
                    Instance.currentBlindResponseForSumary = false;
                    Instance.chipaDetialsResponseForSumary = false;

                    // The container is emptied before the new summary is added, so only one
                    // summary view is ever attached.
                    llMTTPopUpRightContainer.RemoveAllViews();
                    llMTTPopUpRightContainer.AddView(llSummaryContainer);

                    llMTTPopUpRightContainer.Visibility = ViewStates.Visible;
                }
                catch (Exception ex)
                {
                    // Failures are logged under the MTT lobby tag with this method's name, and the
                    // UI is left as it was before the attach step.
                    LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "OnSummaryResponse");
                }
            });
        }
    }
}
