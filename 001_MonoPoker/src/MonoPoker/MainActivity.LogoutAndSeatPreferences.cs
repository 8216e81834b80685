/*
 * Runs the lobby's exit dialog, teardown, logout flow, room-join entry points and seat-preference
 * picker. For logout, imgLobbyLogout_Click checks the SmartFox client's joined rooms. With rooms
 * open it shows a confirm alert. With none it calls SendLogoutRequest, which clears the open-game
 * tabs, shows a loader and sends a LogoutRequest. For seat preferences, the arrow clicks move
 * currentTableIndex around TableSizeList, then ShowSeatPerferences_SettingsTab inflates that table
 * size's seat layout and RegisterSeatPrefEvents wires each seat. A seat tap toggles the matching
 * seatIdNTable field, sends it as a user preference and updates the disable checkbox. The seat
 * methods share currentTableSize and vwSeatPrefPopUp, so the layout must be inflated before seats
 * are wired or cleared.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Com.Tomergoldst.Tooltips;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using Sfs2X.Entities;
using Sfs2X.Requests;
using Square.Picasso;
using static MonoPoker.Priridor.common.UserPrefrences;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, View.IOnClickListener
    {
        #region lifecycle methods
        /// <summary>
        /// Does not call base.OnBackPressed, so back never finishes the activity directly; it
        /// always opens a custom exit dialog built on the UI thread, and any failure while building
        /// it is only logged.
        /// </summary>
        public override void OnBackPressed()
        {
            HideMainLoader();
            RunOnUiThread(() =>
            {
                try
                {
                    Android.Support.V7.App.AlertDialog.Builder alertDialogBuilder = new Android.Support.V7.App.AlertDialog.Builder(this);
                    var view = LayoutInflater.Inflate(Resource.Layout.activity_exit, null);
                    TextView lblMessage = view.FindViewById<TextView>(Resource.Id.tvSeatsMessage);
                    // GetDimensionPixelSize already returns pixels, so the size is applied with
                    // the Px unit to keep Android from scaling it a second time.
                    int sizeInDp = Resources.GetDimensionPixelSize(Resource.Dimension.text_size_extralarge);
                    lblMessage.SetTextSize(Android.Util.ComplexUnitType.Px, sizeInDp);

                    var btnYes = view.FindViewById<Button>(Resource.Id.btnYes);
                    var btnNo = view.FindViewById<Button>(Resource.Id.btnNo);

                    // When the custom typeface is null, the label and both buttons keep the fonts
                    // from the layout.
                    if (typefaceCalibri != null)
                    {
                        lblMessage.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);

                        btnNo.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                        btnYes.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                    }
                    alertDialogBuilder.SetView(view);

                    btnYes.Click -= PositiveButton_Click;
                    btnNo.Click -= NegativeButton_Click;

                    btnYes.Click += PositiveButton_Click;
                    btnNo.Click += NegativeButton_Click;

                    // The dialog is kept in a field so it can still be reached after this lambda
                    // returns.
                    appClosingdialog = alertDialogBuilder.Create();

                    // Not cancelable, so back and outside taps leave the dialog open and only its
                    // buttons act on it.
                    appClosingdialog.SetCancelable(false);
                    appClosingdialog.Show();
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnBackPressed()");
                }
            });

        }
        /// <summary>
        /// Clears the application's reference to this activity, stops and disposes the jackpot
        /// timer, and cancels the two tagged Picasso loads so they don't complete into a destroyed
        /// activity; only Java exceptions are caught and logged.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                base.OnDestroy();
                System.GC.Collect();
                Java.Lang.Runtime.GetRuntime().Gc();
                GameApplication.Current.MainActivity = null;
                if (badBeatJackPotTimer != null)
                {
                    badBeatJackPotTimer.Stop();
                    badBeatJackPotTimer.Dispose();
                    badBeatJackPotTimer = null;
                }
                downloadBitmap?.Dispose();
                Picasso.Get().CancelTag("splash1");
                Picasso.Get().CancelTag("splash2");
                if (countDownTV != null)
                {
                    // The countdown's view model is kept in counterTextViewModel only while the
                    // countdown has not ended; an ended countdown stores null before the view is
                    // disposed.
                    counterTextViewModel = countDownTV.CounterTextViewModel.CounterEnd ? null : countDownTV.CounterTextViewModel;
                    countDownTV.Dispose();
                    countDownTV = null;
                }
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnDestroy()");
            }

        }

        public override void Recreate()
        {
            base.Recreate();
        }
        /// <summary>
        /// Unregisters the local broadcast receiver so lobby broadcasts stop reaching the activity
        /// while it is paused, and hides any loader left showing.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            LocalBroadcastManager.GetInstance(Android.App.Application.Context).UnregisterReceiver(receiver);
            HideMainLoader();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            LogManager.WriteToFile(LogManager.LogTags.LOBBY, nameof(OnSaveInstanceState), "OnSaveInstanceState called.", "LOBBY");
            // Records that instance state has been saved, before the base call runs.
            isSavedInstanceCalled = true;
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        #endregion
        #region Button events

        /// <summary>
        /// Refreshes account info only when the app exists and the user object is present. When a
        /// real-to-VIP chip conversion flag is set, it also closes the main popup and re-clicks the
        /// cash tab, then closes the top popup and the account wait indicators.
        /// </summary>
        private void imgAlertButtonOK_Click(object sender, EventArgs e, bool isClaim = false)
        {
            if (GlobalApp.Current != null && !ConnectionState.IsMySelfNull)
            {
                LobbyController.Current.GetAccountInfo(string.Empty, string.Empty);
            }
            if (chipConvertRealTovip || OffRealToVip)
            {
                if (MainPopUpHolder != null)
                {
                    MainPopUpHolder.RemoveAllViews();
                    MainPopUpHolder.Visibility = ViewStates.Gone;
                }
                txtCashOuter.PerformClick();
            }
            PopUpHolderTop.RemoveAllViews();
            PopUpHolderTop.Visibility = ViewStates.Gone;
            if (llPleaseWaitUserAccount != null && pcUserAccount != null)
            {
                llPleaseWaitUserAccount.Visibility = ViewStates.Gone;
                pcUserAccount.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Resets the reconnection-failure state, closes the top popup and finishes any open game
        /// activity; the login screen is shown only when the user is no longer logged in.
        /// </summary>
        private void imgRetryFailedAlertButtonOK_Click(object sender, EventArgs e)
        {
            GlobalApp.Current.ReconnectionFailed = ReconnectionFailure.NOANYACTIVITY;
            PopUpHolderTop.RemoveAllViews();
            PopUpHolderTop.Visibility = ViewStates.Gone;
            try
            {
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.FinishGameActivity();
                }
                if (!GlobalApp.Current.IsLogged)
                {
                    GoToLogin();
                }
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgRetryFailedAlertButtonOK_Click()");
            }


        }
        /// <summary>
        /// Hides the lobby list, cancels any pending list request and resets the inner and outer
        /// panels, with the contact tab as the selected one, before the contact popup opens.
        /// </summary>
        internal void contact_us_Click(object sender, EventArgs e)
        {
            isMyLobbyVisible = false;
            CancelListRequest();
            ResetAllInnerPanel();
            ResetOuterPanel(nameof(txtContactUs));
            ShowContactUsPopUp();
        }
        /// <summary>
        /// Does nothing when the user object is null. A null JoinedRooms leaves the empty list in
        /// place, so it is treated like zero rooms: two joined rooms show the "Game Running"
        /// confirm alert, zero sends the logout at once. The screen name is set in both cases.
        /// </summary>
        private void imgLobbyLogout_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ConnectionState.IsMySelfNull)
                {
                    CancelListRequest();
                    List<Room> openedRooms = new List<Room>();
                    if (GlobalApp.Current.sfsclient.smartfox.JoinedRooms != null)
                    {
                        openedRooms = GlobalApp.Current.sfsclient.smartfox.JoinedRooms;
                    }
                    if (openedRooms != null)
                    {
                        if (openedRooms.Count > 0)
                        {
                            RunOnUiThread(() =>
                            {
                                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, nameof(imgLobbyLogout_Click)
                                   , "Show alert for logout.", "LOBBY");
                                ShowAlertBox("Game Running", MsgConstant.logoutConf, "confirm");
                            });
                        }
                        else
                        {
                            SendLogoutRequest();
                        }
                    }
                    GlobalApp.Current.SetScreenName("lobbylogout");
                }
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgLobbyLogout_Click()");
            }
            catch (System.Exception ex)
            {

                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgLobbyLogout_Click()");
            }

        }

        /// <summary>
        /// All work is posted to the UI thread. The open-game tabs are cleared before
        /// BindOpenTables so the open-tables strip rebinds empty. The loader is shown before the
        /// LogoutRequest is sent. The outer catch only covers posting the work, and the inner catch
        /// covers the work itself.
        /// </summary>
        private void SendLogoutRequest()
        {
            try
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                        if (GlobalApp.Current.OpenGameTabs != null)
                        {
                            GlobalApp.Current.OpenGameTabs.Clear();
                        }

                        BindOpenTables();

                        ShowMainLoader("Logging out..");
                        LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, nameof(SendLogoutRequest), "Sending logout request.", "LOBBY");
                        GlobalApp.Current.sfsclient.smartfox.Send(new LogoutRequest());
                        if (MainPopUpHolder != null)
                        {
                            MainPopUpHolder.RemoveAllViews();
                            MainPopUpHolder.Visibility = ViewStates.Gone;
                        }

                        HideMTTAndLeaderBoard();
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, ex, "SendLogoutRequest()");
                    }
                });
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, ex, "SendLogoutRequest()");
            }

        }
        /// <summary>
        /// Closes the top popup without taking any action.
        /// </summary>
        private void imgAlertButtonNo_Click(object sender, EventArgs e)
        {
            PopUpHolderTop.RemoveAllViews();
            PopUpHolderTop.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Closes the top popup after the timeout alert is acknowledged.
        /// </summary>
        private void timeoutAlertButtonOK_Click(object sender, EventArgs e)
        {
            PopUpHolderTop.RemoveAllViews();
            PopUpHolderTop.Visibility = ViewStates.Gone;
        }
        /// <summary>
        /// Confirms logout while rooms are open: it shows the loader, then asks the client to exit
        /// every room before any logout request.
        /// </summary>
        private void imgAlertButtonYes_Click(object sender, EventArgs e)
        {
            try
            {
                ShowMainLoader("Logging out..");
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, nameof(imgAlertButtonYes_Click), "Sending exit room request for all opened rooms.", "LOBBY");
                // The flag is set before the exit request goes out, so it is already true by the
                // time any response to that request is handled.
                GlobalApp.Current.IslogOutRequestSent = true;
                GlobalApp.Current.sfsclient.ExitRoomsOnLogout();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgAlertButtonYes_Click()");
            }
        }
        /// <summary>
        /// Confirms logout directly through SendLogoutRequest, with no room-exit step.
        /// </summary>
        private void imgLogoutAlertButtonYes_Click(object sender, EventArgs e)
        {
            try
            {
                SendLogoutRequest();
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgLogoutAlertButtonYes_Click()");
            }
        }
        /// <summary>
        /// Public logout path. Unlike SendLogoutRequest it leaves OpenGameTabs as they are and
        /// shows no loader. It resets the hold'em cash panel and closes the top popup before the
        /// LogoutRequest is sent.
        /// </summary>
        public void SendLogoutRequestFromLobby()
        {
            RunOnUiThread(() =>
            {

                ResetInnerPanel(nameof(tvCashGameHoldem));
                PopUpHolderTop.RemoveAllViews();
                PopUpHolderTop.Visibility = ViewStates.Gone;
                BindOpenTables();
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, nameof(SendLogoutRequestFromLobby), "Sending logout request.", "LOBBY");
                GlobalApp.Current.sfsclient.smartfox.Send(new LogoutRequest());
            });
        }
        /// <summary>
        /// Export makes this method callable from Java by name, so a layout's onClick attribute can
        /// call it. Nothing happens when OpenGames is null. At or above RoomJoinLimit, only the
        /// max-join alert is shown.
        /// </summary>
        [Java.Interop.Export("btnPlay_Click")]
        public void btnPlay_Click(View btnPlay)
        {
            if (GlobalApp.Current.OpenGames != null)
            {
                if (GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                {
                    // The clicked TextView's Tag holds the room id as text.
                    string RoomId = Convert.ToString(((TextView)btnPlay).Tag);
                    Game gameInstance = null;
                    // SNG rooms join as a watcher; every other game type goes through PlayGame.
                    if (GlobalApp.Current.gameType == "SNG")
                    {
                        JoinWatchRoom(RoomId);
                    }
                    else
                    {
                        string roomName = "";
                        double stack = 0;

                        if (_RoomsList != null)
                        {
                            if (_RoomsList.Exists(game => game.Id == Convert.ToInt32(RoomId)))
                            {
                                gameInstance = _RoomsList.Find(game => game.Id == Convert.ToInt32(RoomId));
                                if (!string.IsNullOrEmpty(gameInstance.Fee))
                                {
                                    // The stack is the fee's first part with "k" expanded: a Fee
                                    // of "5k/10k" becomes "5000", which parses to 5000. A part
                                    // that fails to parse leaves stack at 0.
                                    string[] strStack = gameInstance.Fee.Split("/");
                                    strStack[0] = strStack[0].Replace("k", "000");
                                    double.TryParse(strStack[0], out stack);
                                }
                                roomName = gameInstance.Remarks;
                            }
                        }
                        PlayGame(btnPlay, RoomId, roomName);
                    }
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, nameof(btnPlay_Click),
                       "Show max room join alert", "LOBBY");
                        ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
                    });
                }
            }
        }

        /// <summary>
        /// Does nothing unless the room id is in _RoomsList. The room-join loader is shown before
        /// any branch, including the limit-alert branch. RowIdClicked is set whenever the room was
        /// found.
        /// </summary>
        internal void PlayGame(View btnPlay, string RoomId, string roomName)
        {
            try
            {
                Game gameInstance = null;
                if (_RoomsList != null)
                {
                    if (_RoomsList.Exists(game => game.Id == Convert.ToInt32(RoomId)))
                    {
                        ShowRoomJoinLoader();
                        gameInstance = _RoomsList.Find(game => game.Id == Convert.ToInt32(RoomId));


                        // Rooms without anti-bum-hunting, with the lvs cash filter off, join
                        // directly by row click. Rooms that miss this test fall to the button-text
                        // checks below.
                        if (gameInstance != null && gameInstance.antiBumHunting == false && !GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                        {
                            LobbyController.Current.onLobbyRowClick(Convert.ToInt32(RoomId));
                        }
                        else if (gameInstance != null && ((TextView)btnPlay).Text.ToLower().Contains("play"))
                        {

                            // Counts every open room through Utility rather than OpenGames, so
                            // this second limit check can refuse a join that btnPlay_Click
                            // allowed.
                            if (Utility.CountTotalOpenRooms() >= GlobalApp.Current.RoomJoinLimit)
                            {
                                RunOnUiThread(() =>
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, nameof(btnPlay_Click),
                                "Show max room join alert", "LOBBY");
                                    ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
                                });
                            }
                            else
                            {
                                rowClickEntity = new RowClickEntity();
                                // The variant is trimmed and upper-cased before it is compared
                                // with the GlobalApp constants; anything that matches neither
                                // Omaha constant is labelled as plain ring.
                                if (gameInstance.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                                {
                                    rowClickEntity.gameType = "Omaha Hi/Lo";
                                }
                                else if (gameInstance.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA)
                                {
                                    rowClickEntity.gameType = GlobalApp.Current.RING_OMAHA;
                                }
                                else
                                {
                                    rowClickEntity.gameType = GlobalApp.Current.RING;
                                }
                                rowClickEntity.blinds = gameInstance.Blinds;
                                rowClickEntity.buyIn = gameInstance.Fee;
                                // The stakes value is a fixed string, not read from the room.
                                rowClickEntity.stakes = "1000/3500";
                                rowClickEntity.roomName = gameInstance.Remarks;
                                LobbyController.Current.OnLobbyRowClickLVS(Convert.ToInt32(RoomId));
                            }


                        }
                        else if (((TextView)btnPlay).Text.ToLower().Contains("waiting"))
                        {
                            UnjoinWaitPoUp(Convert.ToInt32(RoomId), roomName);
                        }
                        GlobalApp.Current.RowIdClicked = Convert.ToInt32(RoomId);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "PlayGame");
            }
        }

        /// <summary>
        /// Joins a room opened from a challenge, checking the limit twice: OpenGames.Count before
        /// the loader appears, then the total open-room count.
        /// </summary>
        internal void JoinRoomFromChallenges(int cid)
        {
            if (GlobalApp.Current.OpenGames != null)
            {
                if (GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                {
                    ShowRoomJoinLoader();
                    if (Utility.CountTotalOpenRooms() < GlobalApp.Current.RoomJoinLimit)
                    {
                        // The challenge id is stored on GameController before the row click starts
                        // the join.
                        GameController.Current.CID_From_Challenges = cid.ToString();
                        LobbyController.Current.onLobbyRowClick(cid);
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, nameof(btnPlay_Click),
                           "Show max room join alert", "LOBBY");
                            ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
                        });
                    }
                    // RowIdClicked is set even when the limit alert is shown instead of a join.
                    GlobalApp.Current.RowIdClicked = cid;
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, nameof(btnPlay_Click),
                       "Show max room join alert", "LOBBY");
                        ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
                    });
                }
            }
        }

        /// <summary>
        /// Steps the picker forward one table size and redraws it.
        /// </summary>
        private void RightArrowClick(object sender, EventArgs e)
        {
            MoveForward = true;
            GetTableSize_SeatPreference();
            ShowSeatPerferences_SettingsTab();
        }

        /// <summary>
        /// Steps the picker back one table size and redraws it.
        /// </summary>
        private void LeftArrowClick(object sender, EventArgs e)
        {
            MoveForward = false;
            GetTableSize_SeatPreference();
            ShowSeatPerferences_SettingsTab();
        }

        /// <summary>
        /// Moves currentTableIndex one step in the MoveForward direction and wraps at both ends.
        /// With TableSizeList [2,4,6,8,9], forward from index 4 gives index 0 (size 2), and back
        /// from index 0 gives index 4 (size 9).
        /// </summary>
        private void GetTableSize_SeatPreference()
        {
            try
            {
                int index = currentTableIndex;
                if (MoveForward)
                {
                    if (currentTableIndex < TableSizeList.Count - 1)
                    {
                        currentTableIndex++;
                        index = currentTableIndex;
                    }
                    else
                    {
                        index = 0;
                    }
                }
                else
                {
                    if (currentTableIndex == 0)
                    {
                        index = TableSizeList.Count - 1;
                    }
                    else
                    {
                        currentTableIndex--;
                        index = currentTableIndex;
                    }
                }
                // Syncs the field with index, which matters in the wrap branches where only index
                // was changed.
                currentTableIndex = index;
                currentTableSize = TableSizeList[index];
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_SEATPREFERENCE, ex, "GetTableSize_SeatPreference()");
                // On any error the picker falls back to the list's first table size.
                currentTableSize = TableSizeList[0];
            }
        }
        /// <summary>
        /// Replaces the holder's content with the seat layout for currentTableSize. A size outside
        /// 2, 4, 6, 8 and 9 gets the 9-seat layout.
        /// </summary>
        private void ShowSeatPerferences_SettingsTab()
        {
            try
            {
                if (rlSeatPerferenceHolder != null)
                {
                    rlSeatPerferenceHolder.RemoveAllViews();
                }

                switch (currentTableSize)
                {
                    case 2:
                        vwSeatPrefPopUp = LayoutInflater.Inflate(Resource.Layout.activity_seat_2, null);
                        break;
                    case 4:
                        vwSeatPrefPopUp = LayoutInflater.Inflate(Resource.Layout.activity_seat_4, null);
                        break;
                    case 6:
                        vwSeatPrefPopUp = LayoutInflater.Inflate(Resource.Layout.activity_seat_6, null);
                        break;
                    case 8:
                        vwSeatPrefPopUp = LayoutInflater.Inflate(Resource.Layout.activity_seat_8, null);
                        break;
                    case 9:
                        vwSeatPrefPopUp = LayoutInflater.Inflate(Resource.Layout.activity_seat_9, null);
                        break;
                    default:
                        vwSeatPrefPopUp = LayoutInflater.Inflate(Resource.Layout.activity_seat_9, null);
                        break;
                }
                // Seats are wired and highlighted before the view is attached. If the holder is
                // null, AddView throws and the error is only logged.
                RegisterSeatPrefEvents();
                rlSeatPerferenceHolder.AddView(vwSeatPrefPopUp);
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_SEATPREFERENCE, ex, "ShowSeatPerferences_SettingsTab()");
            }
        }
        /// <summary>
        /// Chooses the stored seat for the current size, where 0 means no preference. Any size
        /// other than 9, 8, 6 or 4 reads seatId2Table.
        /// </summary>
        private void RegisterSeatPrefEvents()
        {
            try
            {
                //0 for any
                int seatId = 0;
                if (currentTableSize == 9)
                {
                    seatId = seatId9Table;
                }
                else if (currentTableSize == 8)
                {
                    seatId = seatId8Table;
                }
                else if (currentTableSize == 6)
                {
                    seatId = seatId6Table;
                }
                else if (currentTableSize == 4)
                {
                    seatId = seatId4Table;
                }
                else
                {
                    seatId = seatId2Table;
                }
                // Seat views are found by building the resource name txtSeat1 to txtSeatN for N
                // equal to the table size. Only the seat equal to the stored id gets the selected
                // background, so with seatId6Table = 3 on a 6-seat table, seat 3 is highlighted
                // and seats 1, 2, 4, 5 and 6 are hidden.
                for (int seatPostfix = 1; seatPostfix <= currentTableSize; seatPostfix++)
                {
                    string seatName = "txtSeat" + seatPostfix;
                    int resID = Resources.GetIdentifier(seatName, "id", PackageName);
                    TextView txtSeat = vwSeatPrefPopUp.FindViewById<TextView>(resID);
                    // A handler is added each time a layout is inflated. The handler reads the
                    // clicked seat from the view's Tag.
                    txtSeat.Click += delegate (object sender, EventArgs e)
                    {
                        SeatPrefLayout_Click(sender, e, seatPostfix);
                    };
                    if (seatId == seatPostfix)
                    {

                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_selected);
                    }
                    else
                    {
                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_hidden);

                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_SEATPREFERENCE, ex, "RegisterSeatPrefEvents()");
            }
        }
        /// <summary>
        /// Sets every seat in the current layout back to the hidden background; vwSeatPrefPopUp
        /// must already hold the layout for currentTableSize.
        /// </summary>
        private void ClearSeatPreferences()
        {
            for (int seatPostfix = 1; seatPostfix <= currentTableSize; seatPostfix++)
            {
                string seatName = "txtSeat" + seatPostfix;
                int resID = Resources.GetIdentifier(seatName, "id", PackageName);
                TextView txtSeat = vwSeatPrefPopUp.FindViewById<TextView>(resID);
                txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_hidden);

            }
        }

        /// <summary>
        /// Toggles the preference for the current size. Every seat is cleared first, so at most one
        /// is highlighted afterwards.
        /// </summary>
        private void SeatPrefLayout_Click(object sender, EventArgs e, int seatPostfix)
        {
            try
            {
                TextView txtSeat = (sender as TextView);
                ClearSeatPreferences();

                // The seat number comes from the view's Tag.
                int currentSeat = Convert.ToInt32(Convert.ToString(((TextView)sender).Tag));
                if (currentTableSize == 9)
                {
                    // Tapping the seat that is already chosen clears it to 0 and sends "0".
                    // Tapping any other seat stores and highlights it and sends its number. With
                    // seatId9Table = 4, tapping seat 4 stores 0, and tapping seat 7 stores 7.
                    if (currentSeat == seatId9Table)
                    {
                        seatId9Table = 0;
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId9Table, "0", "int");
                    }
                    else
                    {
                        seatId9Table = currentSeat;
                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_selected);
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId9Table, currentSeat.ToString(), "int");
                    }
                }
                else if (currentTableSize == 8)
                {
                    if (currentSeat == seatId8Table)
                    {
                        seatId8Table = 0;
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId8Table, "0", "int");
                    }
                    else
                    {
                        seatId8Table = currentSeat;
                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_selected);
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId8Table, currentSeat.ToString(), "int");
                    }
                }
                else if (currentTableSize == 6)
                {
                    if (currentSeat == seatId6Table)
                    {
                        seatId6Table = 0;
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId6Table, "0", "int");
                    }
                    else
                    {
                        seatId6Table = currentSeat;
                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_selected);
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId6Table, currentSeat.ToString(), "int");
                    }
                }
                else if (currentTableSize == 4)
                {
                    if (currentSeat == seatId4Table)
                    {
                        seatId4Table = 0;
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId4Table, "0", "int");
                    }
                    else
                    {
                        seatId4Table = currentSeat;
                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_selected);
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId4Table, currentSeat.ToString(), "int");
                    }
                }
                else
                {
                    // Any size other than 9, 8, 6 or 4 stores its choice in seatId2Table, the same
                    // fallback RegisterSeatPrefEvents reads from.
                    if (currentSeat == seatId2Table)
                    {
                        seatId2Table = 0;
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId2Table, "0", "int");
                    }
                    else
                    {
                        seatId2Table = currentSeat;
                        txtSeat.SetBackgroundResource(Resource.Drawable.bg_round_rect_seat_selected);
                        GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.seatId2Table, currentSeat.ToString(), "int");
                    }
                }
                // Syncs the disable checkbox, then passes the table size and tapped seat to every
                // open game when a game activity exists.
                SeatPreferenceDisableCheckbox();
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.UpdateSeatPreferenceInAllGames(currentTableSize, currentSeat);
                }

            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "SeatPrefLayout_Click()");
            }
        }

        /// <summary>
        /// The disable checkbox is checked only when all five table sizes have no preferred seat
        /// (every seat id is 0); one chosen seat on any size unchecks it.
        /// </summary>
        private void SeatPreferenceDisableCheckbox()
        {
            if (seatId2Table == 0 && seatId4Table == 0 && seatId6Table == 0 && seatId8Table == 0 && seatId9Table == 0)
            {
                chbDisableSeatPref.Checked = true;
            }
            else
            {
                chbDisableSeatPref.Checked = false;
            }
        }
        #endregion
    }
}
