/*
 * Drives the game screen's tournament lobby popups, contest claim and enrol actions, seat taps and
 * the chip check that follows a seat tap, as one part of the GameFragment partial class. A
 * tournament is found by reading the configId variable of the current SmartFox room. The fragment
 * then either asks TourneyLobbyController to join that tournament room, or, when OpenTourneyGames
 * already holds a lobby model, hands the room to the TourneyRoomViewController singleton along
 * with callbacks into this fragment's popup holders. Seat taps record the wanted seat in
 * CurrentViewModel and request account info. AccountInfoExecute then derives ChipsInAccount and
 * CurrentAccountBalance from CurrentViewModel.userAccount and either seats the player or shows an
 * insufficient-chips alert.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Android.Graphics;
using Android.Telecom;
using Android.Provider;
using Android.Text;
using Android.Text.Style;
using Microsoft.AppCenter.Analytics;
using MonoPoker.Priridor.entities;
using poker;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Helpers;
using Square.Picasso;
using Android.Support.Constraints;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, Android.Widget.SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Opens the tournament lobby tied to the current table. If a lobby model for this configId
        /// is already cached, the lobby is shown directly. Otherwise the client asks the server to
        /// join the tournament room.
        /// </summary>
        void btnMTT_Click(object sender, EventArgs e)
        {
            try
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, "btnMTT_Click", "MTT clicked.", CurrentViewModel.RoomName);
                CloseMainMenu();
                CloseKeyPadPopup();
                // GetConfigId returns 0 when the room or its variable is missing, so for a table
                // without a tournament only the menus are closed.
                int configId = GetConfigId();

                if (configId > 0)
                {
                    TourneyLobbyModel lobbyModel = null;
                    // An entry can exist with a null Model. That case counts as not joined and
                    // falls through to JoinTourneyRoom below.
                    if (Global.GlobalApp.Current.OpenTourneyGames != null && Global.GlobalApp.Current.OpenTourneyGames.Count > 0 && Global.GlobalApp.Current.OpenTourneyGames.Exists(a => a.configId == configId))
                    {
                        lobbyModel = Global.GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == configId).Model;
                    }
                    if (lobbyModel == null)
                    {
                        Controllers.TourneyLobbyController.Current.JoinTourneyRoom(configId);
                    }
                    else
                    {
                        try
                        {
                            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, "btnMTT_Click", "Mtt lobby already joined." + lobbyModel.RoomName, CurrentViewModel.RoomName);
                            // An empty remarks string is passed because this path reuses an
                            // existing lobby rather than a newly created one.
                            InitiateNewTourney(lobbyModel.RoomName, configId, string.Empty);
                        }
                        catch (Exception ex)
                        {
                            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, ex, "InitiateNewTourney");
                        }
                    }
                    // Swiping is switched off whenever a lobby is requested. OnMTTClose and the
                    // completed/cancelled branch of InitiateNewTourney switch it back on.
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.mPager.SetPagingEnabled(false);
                    }
                }

                
            }
            catch (Java.Lang.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, ex, "InitiateNewTourney");
            }
        }

        /// <summary>
        /// Same entry point as the MTT button, but for a configId supplied by the caller. It skips
        /// the cached-lobby lookup and always sends a join request; a configId of 0 or less does
        /// nothing beyond closing the menus.
        /// </summary>
        public void UserAdminMttLobby(int configId)
        {
            try
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, "btnMTT_Click", "MTT clicked.", CurrentViewModel.RoomName);
                CloseMainMenu();
                CloseKeyPadPopup();

                if (configId > 0)
                {
                    Controllers.TourneyLobbyController.Current.JoinTourneyRoom(configId);
                }
            }
            catch (Java.Lang.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, ex, "InitiateNewTourney");
            }
        }
        /// <summary>
        /// Reads the configId room variable of ROOMNAME from the SmartFox client. Each stage has
        /// its own catch, so an unknown room, a missing variable or a non-integer value all yield 0
        /// instead of throwing. Callers treat 0 as "no tournament".
        /// </summary>
        int GetConfigId()
        {
            Sfs2X.Entities.Room room = null;
            int configId = 0;
            try
            {
                room = Global.GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME);
            }
            catch
            {
                room = null;
            }
            try
            {
                if (room != null)
                {
                    // The room is looked up by name again here instead of reusing the room from
                    // the first try. A missing variable makes the cast or the GetIntValue call
                    // fail, and the catch turns that into 0.
                    configId = ((Sfs2X.Entities.Variables.Variable)Global.GlobalApp.Current.sfsclient.smartfox.GetRoomByName(ROOMNAME).GetVariable("configId")).GetIntValue();
                }
            }
            catch
            {
                configId = 0;
            }

            return configId;
        }

        /// <summary>
        /// Runs on the UI thread. Nothing happens unless OpenTourneyGames has an entry for
        /// configId. A finished tournament tears the lobby state down. Any other status wires the
        /// lobby controller to this fragment and initialises it with the given room.
        /// </summary>
        public void InitiateNewTourney(string roomName, int configId, string roomNameRemarks)
        {

            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (Global.GlobalApp.Current.OpenTourneyGames != null && Global.GlobalApp.Current.OpenTourneyGames.Exists(s => s.configId == configId))
                    {
                        var model = Global.GlobalApp.Current.OpenTourneyGames.Find(a => a.configId == configId).Model;
                        if(model.MttStatus != null)
                        {
                            // The status is trimmed and upper-cased before comparing, so "
                            // completed " becomes "COMPLETED" and matches. A null Status throws
                            // here, and the outer catch logs it.
                            if (model.MttStatus.Status.Trim().ToUpper() == "COMPLETED" || model.MttStatus.Status.Trim().ToUpper() == "CANCELLED")
                            {
                                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, "InitiateNewTourney", "mtt lobby status:" + model.MttStatus.Status, model.TourneyName);
                                btnMTT.Enabled = false;
                                Controllers.TourneyLobbyController.Current.SendLeaveTourneyRoomRequest(model.RoomName);
                                // The whole OpenTourneyGames list is emptied, not only this
                                // configId's entry. After this, the next button tap sends a fresh
                                // join request.
                                Global.GlobalApp.Current.OpenTourneyGames.Clear();
                                if (Global.GameApplication.Current.GameActivity != null && Global.GameApplication.Current.GameActivity.mPager != null)
                                {
                                    Global.GameApplication.Current.GameActivity.mPager.SetPagingEnabled(true);
                                }
                                return;
                            }
                        }
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, "InitiateNewTourney", "Display running mtt lobby", roomName);
                        // Each callback on the shared singleton is pointed at this fragment's
                        // handlers before Initialize runs. Alerts, the lobby view, the
                        // registration sub-popup, hiding that sub-popup and closing all route back
                        // to this instance.
                        Tourney.TourneyRoomViewController.Instance.errorDialog = new Tourney.TourneyRoomViewController.ShowAlertBox(ShowMTTAlertBox);
                        Tourney.TourneyRoomViewController.Instance.lobbyPopupContainer = new Tourney.TourneyRoomViewController.ShowLobbyPopupContainer(ShowMTTPopup);
                        Tourney.TourneyRoomViewController.Instance.subPopUpContainer = new Tourney.TourneyRoomViewController.ShowSubPopUpContainer(ShowRegistrationPopup);
                        Tourney.TourneyRoomViewController.Instance.hideRegistrationPopup = new Tourney.TourneyRoomViewController.HideRegistrationPopup(HideRegistrationPopup);
                        Tourney.TourneyRoomViewController.Instance.onClose = new Tourney.TourneyRoomViewController.OnClose(OnMTTClose);

                        Tourney.TourneyRoomViewController.Instance.Initialize(mActivity, roomName, configId, roomNameRemarks);
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ROOMJOIN, ex, "InitiateNewTourney");
                }
            });

        }

        /// <summary>
        /// Swaps in a single registration view and shows the holder. It does not post to the UI
        /// thread itself, so callers must already be on it. A null holder makes the call a no-op.
        /// </summary>
        public void ShowRegistrationPopup(View vwPopUp)
        {
            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.AddView(vwPopUp);
                SubPopUpHolder.Visibility = ViewStates.Visible;
            }
        }
        /// <summary>
        /// Posting variant of HideRegistrationPopup for callers that may be off the UI thread.
        /// </summary>
        public void HideRegistrationPopupITM()
        {
            mActivity.RunOnUiThread(() =>
            {
                if (SubPopUpHolder != null)
                {
                    SubPopUpHolder.RemoveAllViews();
                    SubPopUpHolder.Visibility = ViewStates.Gone;
                }
            });
        }
        /// <summary>
        /// Synchronous version used as the singleton's hideRegistrationPopup callback. It empties
        /// the sub-popup holder and collapses it with Gone, so it takes no layout space.
        /// </summary>
        protected void HideRegistrationPopup()
        {
            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Replaces the lobby holder's content with the given view. It also removes the
        /// seat-options popup so the two do not overlap. MttPopUpHolder is not null-checked here.
        /// </summary>
        public void ShowMTTPopup(View vwPopUp)
        {
            MttPopUpHolder.RemoveAllViews();
            MttPopUpHolder.AddView(vwPopUp);
            MttPopUpHolder.Visibility = ViewStates.Visible;
            RemoveSeatOptionsPopup();
        }

        /// <summary>
        /// Close callback given to the lobby controller. It restores pager swiping, which
        /// btnMTT_Click turned off, and empties and collapses the lobby holder on the UI thread.
        /// </summary>
        void OnMTTClose()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.mPager.SetPagingEnabled(true);
                    }
                    if (MttPopUpHolder != null)
                    {
                        MttPopUpHolder.RemoveAllViews();
                        MttPopUpHolder.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnMTTClose");
                }
            });
        }
      
        /// <summary>
        /// Confirm button of the "registerconfirm" alert. It sends a registration for the room and
        /// model currently held by the lobby singleton, with a default EntryChip and false as the
        /// last flag. It then resets the popup holder the same way the plain OK button does.
        /// </summary>
        protected void imgTourneyAlertButtonYes_Click(object sender, EventArgs e)
        {
            mtt.EntryChip chip = new mtt.EntryChip();

            Controllers.TourneyLobbyController.Current.SendRegistrationRequest(Tourney.TourneyRoomViewController.Instance.currentTourneyRoomName, Tourney.TourneyRoomViewController.Instance.currentTourneyModel.IsAlreadyRegistered, chip, false);
            SetPopUpContentHolder();
        }

        /// <summary>
        /// OK button of the "invalidtourney" alert. It hides the lobby through the singleton before
        /// resetting the popup holder.
        /// </summary>
        protected void imgInvalidTourneyAlertButtonOK_Click(object sender, EventArgs e)
        {
            Tourney.TourneyRoomViewController.Instance.HideMTT();
            SetPopUpContentHolder();
        }
       
        /// <summary>
        /// Builds a tournament alert inside PopUpContentHolder on the UI thread. The layout and the
        /// handlers on its buttons depend on alertType. The title parameter is not used by this
        /// method.
        /// </summary>
        public void ShowMTTAlertBox(string title, string message, string alertType)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    CloseMainMenu();
                    CloseBountyAmountCallOut();
                    Android.Widget.LinearLayout.LayoutParams glp = new Android.Widget.LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);
                    View alertView = null;

                    // "ok" only dismisses. "registerconfirm" pairs a register button with a cancel
                    // that dismisses. "invalidtourney" dismisses and also hides the lobby.
                    switch (alertType)
                    {
                        case "ok":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.OkMessageBoxMTT, null);
                            TextView okbtn = alertView.FindViewById<TextView>(Resource.Id.imgMTTAlertButtonOK);
                            okbtn.Click += imgMTTAlertButtonOK_Click;
                            okbtn.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            break;
                        case "registerconfirm":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.OkCancelMessageBoxMTT, null);
                            TextView okrrbtn = alertView.FindViewById<TextView>(Resource.Id.imgMTTRegisterOk);
                            okrrbtn.Click += imgTourneyAlertButtonYes_Click;
                            TextView cancelrrbtn = alertView.FindViewById<TextView>(Resource.Id.imgMTTAlertButtonCancel);
                            cancelrrbtn.Click += imgMTTAlertButtonOK_Click;
                            okrrbtn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            cancelrrbtn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            break;
                        case "invalidtourney":
                            alertView = mActivity.LayoutInflater.Inflate(Resource.Layout.OkMessageBoxMTT, null);
                            TextView invalidokbtn = alertView.FindViewById<TextView>(Resource.Id.imgMTTAlertButtonOK);
                            invalidokbtn.Click += imgInvalidTourneyAlertButtonOK_Click;
                            invalidokbtn.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                            break;
                    }
                    // For any alertType other than the three cases, alertView is still null here.
                    // This line then throws, the catch logs it and no alert appears.
                    alertView.LayoutParameters = glp;
                    txtAlertMessage = alertView.FindViewById<TextView>(Resource.Id.txtMTTMessageBox);
                    if (txtAlertMessage != null)
                    {
                        // Turns literal backslash-n pairs in the text into HTML breaks before HTML
                        // parsing. For example, the characters A\nB become A<br>B and render on
                        // two lines. A null message throws and is logged.
                        message = message.Replace("\\n", "<br>");
                        txtAlertMessage.SetText(Android.Text.Html.FromHtml(message), TextView.BufferType.Normal);
                        txtAlertMessage.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    }
                    if (PopUpContentHolder != null)
                    {
                        // The holder keeps only one alert at a time, so a new alert replaces any
                        // earlier one.
                        PopUpContentHolder.RemoveAllViews();
                        PopUpContentHolder.AddView(alertView);
                        PopUpContentHolder.Visibility = ViewStates.Visible;
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.MTTALERT, ex, "ShowAlertBox");
                }
            });
        }

        void imgMTTAlertButtonOK_Click(object sender, EventArgs e)
        {
            SetPopUpContentHolder();
        }

        /// <summary>
        /// Starts an endless pulse on the contest button to draw attention to it.
        /// </summary>
        public void HighlighContest()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Any earlier animator is stopped first and alpha is set back to 1.0. This
                    // prevents two animators from driving the same property at once.
                    if (animContest != null)
                    {
                        animContest.End();
                        animContest = null;
                        btnContest.Alpha = 1.0f;
                    }
                    // Alpha runs from 0.2 to 1.0 over 700 ms and then back in reverse, so one full
                    // fade cycle lasts 1400 ms and repeats until ClearHighlighContest or the next
                    // HighlighContest ends it.
                    animContest = Android.Animation.ObjectAnimator.OfFloat(btnContest, "alpha", 0.2f, 1.0f);
                    animContest.SetDuration(700);
                    animContest.RepeatMode = Android.Animation.ValueAnimatorRepeatMode.Reverse;
                    animContest.RepeatCount = Android.Animation.ObjectAnimator.Infinite;
                    animContest.Start();
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.CAREER_STATS, ex, "HighlighContest");
                }
            });
        }

        /// <summary>
        /// Stops the pulse started by HighlighContest and leaves the button fully opaque. When no
        /// pulse is running it does nothing.
        /// </summary>
        public void ClearHighlighContest()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (animContest != null)
                    {
                        animContest.End();
                        animContest = null;
                        btnContest.Alpha = 1.0f;
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.CAREER_STATS, ex, "ClearHighlighContest");
                }
            });
        }

        /// <summary>
        /// Claims a contest reward from a list row. The row's Tag holds the league id as text. It
        /// is both the claim key sent to the server and the key used to find the adapter entry.
        /// location is passed on to the claim animation.
        /// </summary>
        void OnCliamSEC(TextView button, int[] location)
        {
            // The button is disabled while the request is in flight so repeated taps cannot send
            // duplicate claims. Both callbacks enable it again.
            button.Clickable = false;

            Controllers.GameController.Current.HandChallengeClaimApi(button.Tag.ToString(), (ClaimApiResponse res) =>
             {
                 try
                 {
                     // On code 200, the matching row's Claim is set to -1 and the list is redrawn.
                     // The animation is then played, analytics events are logged with the league
                     // id, and the activity's contest highlight is cleared.
                     if (res.code == 200)
                     {
                         contestAdapterGameArea.GetAdaptorList().Find(x => x.LeagueId == button.Tag.ToString()).Claim = -1;
                         contestAdapterGameArea.NotifyDataSetChanged();
                         SetHandSessionAnimView(location, res);
                         Global.GlobalApp.Current.RegisterAppsFlyerEvent("Contest_Claim_Game_Area_" + button.Tag.ToString(), Global.GameApplication.Current.ApplicationContext);
                         Global.GlobalApp.Current.RegisterGoogleAnalyticsEvent("Contest Claim", "Game Area", button.Tag.ToString());

                         if (Global.GameApplication.Current.GameActivity != null)
                         {
                             Global.GameApplication.Current.GameActivity.ClearHighlightContest();
                         }
                     }
                     else
                     {
                         // Any non-200 code shows the server's message, or a default text when
                         // that message is empty.
                         Toast.MakeText(mActivity, string.IsNullOrEmpty(res.message) ? "Claim process failed, please try again" : res.message, ToastLength.Long).Show();
                     }
                     button.Clickable = true;
                 }
                 catch (Exception ex)
                 {
                     Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.TABLE_THEME, ex, "OnCliamSEC");
                 }
             }, (ClaimApiResponse res, string error) =>
             {
                 Toast.MakeText(mActivity, "Some error occured, please try again.", ToastLength.Long).Show();
                 button.Clickable = true;
             });
        }

        /// <summary>
        /// Enrols the player in the contest whose league id is in the button's Tag. The config id
        /// sent comes from CurrentViewModel.GetConfigId(), not from this fragment's room-variable
        /// lookup.
        /// </summary>
        void EnrollSEC(TextView button)
        {
            button.Clickable = false;
            Controllers.GameController.Current.EnrollHandChallengeApi((HandChallengeStatus response) =>
            {
                try
                {
                    if (response != null)
                    {
                        // Codes 200 and 1005 both mark the matching row as registered. A missing
                        // row throws and is logged.
                        if (response.code == 200 || response.code == 1005)
                        {
                            var leagueData = contestAdapterGameArea.GetAdaptorList().Find(x => x.LeagueId == button.Tag.ToString());
                            leagueData.isRegistered = true;
                            var chalange = leagueData.Chalange[0];
                            contestAdapterGameArea.NotifyDataSetChanged();
                            // For 1005, only status on the existing global handChallengeStatus is
                            // changed. For 200, the whole status object is replaced with
                            // response.data, and the analytics events read the league id from that
                            // new object.
                            if (response.code == 1005)
                            {
                                Global.GlobalApp.Current.handChallengeStatus.status = 1;
                            }
                            else
                            {
                                Global.GlobalApp.Current.handChallengeStatus = response.data;
                                response.message = "Sucessfully Enrolled";
                                Global.GlobalApp.Current.RegisterAppsFlyerEvent("Contest_Enroll_Contest_List_GA _Toast_" + Global.GlobalApp.Current.handChallengeStatus.ldata.lid, Global.GameApplication.Current.ApplicationContext);
                                Global.GlobalApp.Current.RegisterGoogleAnalyticsEvent("Contest Enroll", "Contest List, GA Toast", Global.GlobalApp.Current.handChallengeStatus.ldata.lid);
                            }
                        }
                    }
                    // These steps run for every response, whether the code matched or not. The
                    // response code is copied into the global status, the message is shown, the
                    // right-hand popup holder is updated and the "ENROLL" close event is fired. A
                    // null response throws at this point instead.
                    Global.GlobalApp.Current.handChallengeStatus.code = response.code;
                    Toast.MakeText(mActivity, response.message, ToastLength.Long).Show();
                    PopUpRightContentHolderSetter(true);
                    OnCloseEvent("ENROLL");
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.TABLE_THEME, ex, "EnrollHandChallengeApi");
                }
                // Placed after the try/catch so the button becomes clickable again even when the
                // steps above threw.
                button.Clickable = true;
            }, (HandChallengeStatus error, string errorMsg) =>
            {
                button.Clickable = true;
                Toast.MakeText(mActivity, "Enrollment Failed.", ToastLength.Long).Show();
            }, CurrentViewModel.GetConfigId());
        }

        /// <summary>
        /// Refreshes open-table registration when the fragment becomes visible again.
        /// </summary>
        internal void UpdateViewOnVisibility()
        {
            RegisterOpenTables();
        }

        /// <summary>
        /// Handles a tap on an empty seat. It releases other reservations, then asks for account
        /// info so that AccountInfoExecute can decide whether the player has enough chips. The seat
        /// to use is left in CurrentViewModel.
        /// </summary>
        protected void SitHereLayoutClick(int seatPos)
        {
            try
            {
                // Cancels any pending operation tied to tokenSourceCard before the seat flow
                // starts. The source is then dropped so a new one can be created later.
                if (tokenSourceCard != null && !tokenSourceCard.IsCancellationRequested)
                {
                    tokenSourceCard.Cancel();
                    tokenSourceCard = null;
                }
                if (seatPos > 0)
                {
                    if (CurrentViewModel != null && CurrentViewModel.Seats != null)
                    {
                        // For each seat still reserved by this player other than the tapped one, a
                        // take-seat request with false is sent, unless the player is already
                        // seated.
                        var reservedseat = CurrentViewModel.Seats.Where(a => a.playerId == Global.GlobalApp.Current.GetMyPlayerId && a.reserved && a.seatId != seatPos);
                        foreach (var seat in reservedseat)
                        {
                            if (!CurrentViewModel.IsTakeSeat)
                            {
                                Controllers.GameController.Current.TakeSeatRequest(seat.seatId, false, CurrentViewModel.JoinWaitList, ROOMNAME);
                            }
                        }
                    }
                }
                Utilities.LogManager.WriteToFile("SitHereLayoutClick seatPos= " + seatPos + " CurrentViewModel.SeatClicked=  " + CurrentViewModel.SeatClicked + " CurrentViewModel.IsTakeSeat= " + CurrentViewModel.IsTakeSeat);
                // SeatClicked stops repeated taps from sending more account requests. It is not
                // cleared in this method.
                if (!CurrentViewModel.SeatClicked && seatPos > 0)
                {
                    CurrentViewModel.SeatClicked = true;
                    Controllers.LobbyController.Current.GetAccountInfo(CurrentViewModel.roomInfo.chipType, ROOMNAME);
                    Global.GameApplication.Current.GameActivity.ShowGameLoader();
                    // The two game-type tests exclude each other. Non-STT tables store the seat in
                    // RingSeatClicked. STT tables set IsSttSitClicked and SttSeatClicked.
                    // AccountInfoExecute reads these fields.
                    if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "STT")
                    {
                        CurrentViewModel.RingSeatClicked = seatPos;
                    }
                    if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                    {
                        CurrentViewModel.IsSttSitClicked = true;
                        CurrentViewModel.SttSeatClicked = Convert.ToInt32(seatPos);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "SitHereLayoutClick");
            }
        }
        /// <summary>
        /// Requests account info only when a room name and a chip type are known. roomInfo itself
        /// is not null-checked.
        /// </summary>
        internal void SendAccountRequest()
        {
            if (!string.IsNullOrEmpty(ROOMNAME) && CurrentViewModel.roomInfo.chipType != null)
            {
                Controllers.LobbyController.Current.GetAccountInfo(CurrentViewModel.roomInfo.chipType, ROOMNAME);
            }
        }
        /// <summary>
        /// Runs on the UI thread after CurrentViewModel.userAccount has been filled. It computes
        /// ChipsInAccount and CurrentAccountBalance for the room's chip type. It then finishes any
        /// pending seat action recorded by SitHereLayoutClick, or a pending top-up.
        /// </summary>
        public void AccountInfoExecute()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    UserAccount userAccountView = new UserAccount();
                    // Nothing is computed unless both the account and roomInfo are present.
                    if (CurrentViewModel.userAccount != null && CurrentViewModel.roomInfo != null)
                    {
                        userAccountView = CurrentViewModel.userAccount;
                        if (userAccountView != null)
                        {
                            {// Getting My ChipsInAccount
                                Utilities.LogManager.WriteToFile("CurrentViewModel.RingSeatClicked= " + CurrentViewModel.RingSeatClicked + " CurrentViewModel.IsTakeSeat = " + CurrentViewModel.IsTakeSeat);

                                {// Get User AccountInfo from UserAcccount
                                    int realChips = 0, vipChips = 0;
                                    realChips = Convert.ToInt32(userAccountView.RealChips);
                                    vipChips = Convert.ToInt32(userAccountView.VipChips);

                                    // These chip-type tests are exact and case-sensitive, unlike
                                    // the trimmed upper-case tests further down. "Practice" takes
                                    // DummyChips and "real" takes RealChips. Any type matched by
                                    // neither of those two takes Chips.
                                    if (CurrentViewModel.roomInfo.chipType == "VIP")
                                    {
                                        CurrentViewModel.ChipsInAccount = userAccountView.VipChips;
                                    }
                                    if (CurrentViewModel.roomInfo.chipType == "Practice")
                                    {
                                        CurrentViewModel.ChipsInAccount = Convert.ToInt32(userAccountView.DummyChips);
                                    }
                                    else if (CurrentViewModel.roomInfo.chipType == "real")
                                    {
                                        CurrentViewModel.ChipsInAccount = userAccountView.RealChips;
                                    }
                                    else
                                    {
                                        var chips = CurrentViewModel.userAccount.Chips;
                                        CurrentViewModel.ChipsInAccount = userAccountView.Chips;
                                    }
                                    int vipCurrentBalance = 0;
                                    if (CurrentViewModel.roomInfo.chipType == "VIP")
                                    {
                                        vipCurrentBalance = vipChips;
                                    }
                                    // "real" uses RealChips truncated by the int conversion. "VIP"
                                    // adds RealChips to ChipsInAccount. Every other type ends with
                                    // the balance equal to ChipsInAccount.
                                    if (CurrentViewModel.roomInfo.chipType == "real")
                                    {
                                        CurrentViewModel.CurrentAccountBalance = realChips;
                                    }
                                    else if (CurrentViewModel.roomInfo.chipType == "VIP")
                                    {
                                        CurrentViewModel.CurrentAccountBalance = (CurrentViewModel.ChipsInAccount + CurrentViewModel.userAccount.RealChips);
                                    }
                                    else
                                    {
                                        CurrentViewModel.CurrentAccountBalance = (CurrentViewModel.ChipsInAccount + vipCurrentBalance);
                                    }

                                    // For ring games the balance above is replaced with the pooled
                                    // figure. For VIP and REAL this is real plus VIP chips, minus
                                    // both TB amounts.
                                    if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == Global.GlobalApp.Current.RING)
                                    {
                                        double chips = 0.0;
                                        if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                                        {
                                            chips = (userAccountView.RealChips + userAccountView.VipChips) - userAccountView.TbChips - userAccountView.VipTB;
                                            if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                                            {
                                                // The subtraction removes VipIB and adds PromoChips
                                                // back. Example: Real 1000 + Vip 500 − Tb 200 −
                                                // VipTB 100 = 1200. With VipIB 300 and Promo 50,
                                                // this gives 1200 − 250 = 950.
                                                chips -= CurrentViewModel.userAccount.VipIB - CurrentViewModel.userAccount.PromoChips;
                                            }
                                        }
                                        else if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "REAL")
                                        {
                                            chips = (userAccountView.RealChips + userAccountView.VipChips) - userAccountView.TbChips - userAccountView.VipTB;
                                            if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                                            {
                                                chips -= CurrentViewModel.userAccount.VipIB - CurrentViewModel.userAccount.PromoChips;
                                            }
                                        }
                                        else
                                        {
                                            chips = CurrentViewModel.ChipsInAccount;
                                        }
                                        CurrentViewModel.CurrentAccountBalance = chips;
                                    }
                                }
                            }

                            // A pending STT seat tap opens the confirmation alert. IsSttSitClicked
                            // is not cleared here.
                            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT" && !CurrentViewModel.IsTakeSeat)
                            {
                                if (CurrentViewModel.IsSttSitClicked)
                                {
                                    ShowAlertBox("SNG", string.Empty, "confirm", -1);
                                }
                            }
                            // Handles a pending ring seat. The else-if below only runs when this
                            // condition is false, so a top-up never runs in the same pass as a
                            // seat attempt.
                            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == Global.GlobalApp.Current.RING && !CurrentViewModel.IsTakeSeat && CurrentViewModel.RingSeatClicked > 0)
                            {
                                double chips = CurrentViewModel.ChipsInAccount;
                                if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
                                {
                                    // Convert.ToInt32 on a double rounds to the nearest integer,
                                    // with ties to even. Example for a REAL table: ChipsInAccount
                                    // 1000 + (Vip 500 − Tb 200 − VipTB 100) = 1200.
                                    chips += Convert.ToInt32(CurrentViewModel.userAccount.RealChips - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.VipTB);
                                    if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                                    {
                                        chips -= CurrentViewModel.userAccount.VipIB - CurrentViewModel.userAccount.PromoChips;
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "REAL")
                                {
                                    chips += Convert.ToInt32(CurrentViewModel.userAccount.VipChips - CurrentViewModel.userAccount.TbChips - CurrentViewModel.userAccount.VipTB);
                                    if (CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable && !CurrentViewModel.roomInfo.isDynamic)
                                    {
                                        chips -= CurrentViewModel.userAccount.VipIB - CurrentViewModel.userAccount.PromoChips;
                                    }
                                }

                                // With a low buy-in of 1500, the 1200 from the example falls short
                                // and leads to the insufficient-chips alert.
                                if (chips >= CurrentViewModel.roomInfo.buyInLowDecimal)
                                {
                                    // When isTakeSeatAllowed is set, the flag is consumed and
                                    // AllowTakeSeatExecute is called. Otherwise a take-seat
                                    // request with true is sent for the stored seat.
                                    if (CurrentViewModel.isTakeSeatAllowed)
                                    {
                                        CurrentViewModel.isTakeSeatAllowed = false;
                                        AllowTakeSeatExecute();
                                    }
                                    else
                                    {
                                        Controllers.GameController.Current.TakeSeatRequest(CurrentViewModel.RingSeatClicked, true, CurrentViewModel.JoinWaitList, CurrentViewModel.RoomName);
                                    }
                                    // Resetting the seat to 0 keeps a later account response from
                                    // repeating the seat attempt.
                                    CurrentViewModel.RingSeatClicked = 0;
                                }
                                else
                                {
                                    CurrentViewModel.isTakeSeatAllowed = false;
                                    CurrentViewModel.RingSeatClicked = 0;

                                    // Restricted private tables that are not dynamic report the
                                    // required buy-in. The other messages report the chips the
                                    // player has.
                                    if (!CurrentViewModel.roomInfo.isDynamic && CurrentViewModel.roomInfo.ibRestrictionOnPrivateTable)
                                    {
                                        var msg = string.Format(MsgConstant.InsufficientChipsPrivateTableMsg, CurrentViewModel.roomInfo.buyInLowDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                                        ShowAlertBox("Information", msg, "ok", -1);
                                    }
                                    else
                                    {
                                        var msg = MsgConstant.InsufficientChipsMsg;
                                        // Freeroll is matched case-insensitively and uses the
                                        // table's decimal setting. The cash message always formats
                                        // without decimals and uses the "insufficientchip" alert
                                        // type.
                                        if (CurrentViewModel.roomInfo.chipType.ToLower() == "freeroll")
                                        {
                                            msg = string.Format(msg, "Freeroll", chips.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                                            ShowAlertBox("Information", msg, "ok", -1);
                                        }
                                        else
                                        {
                                            msg = string.Format(msg, "Cash", chips.ToString().ToIndianFormat(false));
                                            ShowAlertBox("Information", msg, "insufficientchip", -1);
                                        }
                                    }
                                }
                            }
                            else if (CurrentViewModel.IsTopUpRequest)
                            {
                                // Consumes the top-up flag before showing the top-up screen, so it
                                // opens once per request.
                                CurrentViewModel.IsTopUpRequest = false;
                                ShowTopUp();
                            }
                        }
                    }
                }
                catch (System.Exception ex1)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMESEAT, ex1, "AccountInfoExecute");
                }
            });
        }
        /// <summary>
        /// Shows the ante and pot display by calling PotInfoExecute. Any failure is logged under
        /// the ANTEPOT tag instead of being rethrown.
        /// </summary>
        public void ShowAntePot()
        {
            try
            {
                PotInfoExecute();
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ANTEPOT, ex, "ShowAntePot");
            }
        }
    }
}
