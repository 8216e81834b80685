/*
 * Builds the lobby card for each cash-game room and drives the lobby's tab and side-panel layout.
 * GetCashRoomChildView inflates a fixed-width card and fills it from the room, the shared
 * rowClickEntity and the current user's name. It picks which of its two buttons to show from the
 * game type, vacancy and auto-buy settings, and wires their clicks to room joins that are capped
 * by GlobalApp.Current.RoomJoinLimit. Every card's player panel goes into the shared rlPlayerList,
 * so a tap on any card hides all of them. The Reset* methods keep the lobby panels consistent
 * through the toggle counters and gameTypeList, SetDefaultGameType restores the panel recorded in
 * currentPanelState, and most of the UI work is posted through RunOnUiThread.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Runtime;
using Android.Graphics.Drawables;
using System.Text.RegularExpressions;
using static Android.Views.View;
using Android.Gms.Common;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Text;
using System.Text;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.entities;
using MonoPoker.Global;
using MonoPoker.Utilities;
using MonoPoker.Controllers;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using MonoPoker.Priridor.common;
using Com.Tomergoldst.Tooltips;
using Android.Support.V7.App;
using Color = Android.Graphics.Color;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Uri = Android.Net.Uri;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, IOnClickListener, ToolTipsManager.ITipListener
    {
        /// <summary>
        /// Returns the card view even when filling it throws: the exception is logged and the card
        /// comes back partly filled. configId is used only for the auto-buy check, and tableNo only
        /// when rowClickEntity is non-null.
        /// </summary>
        View GetCashRoomChildView(RoomDetailEntity room, int configId, int tableNo)
        {
            float scale = Resources.DisplayMetrics.Density;
            // GetDimension returns pixels as a float, so the width is truncated to whole pixels
            // before it replaces the WrapContent width below.
            int pixels = (int)(Resources.GetDimension(Resource.Dimension.fiveHundredDp));
            LinearLayout.LayoutParams lparams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
            // The view is inflated with no parent, so it has no layout params of its own; the ones
            // built above are attached explicitly, with a fixed 20-pixel right margin.
            View view = LayoutInflater.Inflate(Resource.Layout.lobby_child_games, null);
            lparams.Width = pixels;
            lparams.SetMargins(0, 0, 20, 0);
            view.LayoutParameters = lparams;
            try
            {
                RelativeLayout main_relative = view.FindViewById<RelativeLayout>(Resource.Id.main_relative);
                TextView txtTableNo = view.FindViewById<TextView>(Resource.Id.txtTableNo);
                TextView txtSmallBlind = view.FindViewById<TextView>(Resource.Id.txtSmallBlind);
                TextView txtBigBlind = view.FindViewById<TextView>(Resource.Id.txtBigBlind);
                TextView txtMinBuyIn = view.FindViewById<TextView>(Resource.Id.txtMinBuyIn);
                TextView txtPlayerCount = view.FindViewById<TextView>(Resource.Id.tvPlayerCount);
                TextView txtCount = view.FindViewById<TextView>(Resource.Id.txtCount);
                TextView txtReqPlayers = view.FindViewById<TextView>(Resource.Id.txtReqPlayers);
                ImageView imgBtnOpen = view.FindViewById<ImageView>(Resource.Id.imgBtnOpen);
                LinearLayout RLPlayersView = view.FindViewById<LinearLayout>(Resource.Id.RLPlayersView);
                // rlPlayerList is shared by all cards and only grows here. Tapping any card body
                // hides every registered player panel, not just this card's.
                rlPlayerList.Add(RLPlayersView);
                main_relative.Click += (a, b) =>
                {
                    if (rlPlayerList != null && rlPlayerList.Count > 0)
                    {
                        foreach (var list in rlPlayerList)
                        {
                            list.Visibility = ViewStates.Invisible;
                        }
                    }
                };

                view.FindViewById<TextView>(Resource.Id.txtTableNo).SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                view.FindViewById<TextView>(Resource.Id.txtSmallBlindLabel).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtSmallBlind).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtBigBlindLabel).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtBigBlind).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtGameStatusLabel).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtMinBuyIn).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.tvPlayerCount).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                view.FindViewById<TextView>(Resource.Id.txtCount).SetTypeface(typefacenunitosansregular, TypefaceStyle.Bold);
                view.FindViewById<TextView>(Resource.Id.txtReqPlayers).SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);


                // The small blind shows the third entry of AvgStakes. ElementAt throws when there
                // are fewer than three entries, which lands in the catch and leaves the rest of
                // the card unfilled.
                txtSmallBlind.Text = room.AvgStakes.ElementAt(2).ToString();
                // Table number, big blind and buy-in come from the shared rowClickEntity rather
                // than from the room. When it is null, these fields keep whatever the layout
                // defines.
                if (rowClickEntity != null)
                {
                    txtTableNo.Text = "Table - " + tableNo.ToString();
                    txtBigBlind.Text = rowClickEntity.blinds;
                    txtMinBuyIn.Text = rowClickEntity.buyIn;
                }
                TextView joinPopUp = view.FindViewById<TextView>(Resource.Id.btnRowJoin);
                TextView btnWatch = view.FindViewById<TextView>(Resource.Id.btnWatch);
                LinearLayout llWaitingPlayerContainer = view.FindViewById<LinearLayout>(Resource.Id.llWaitingPlayerContainer);
                TextView txtWaitingPlayer = view.FindViewById<TextView>(Resource.Id.txtWaitingPlayer);

                joinPopUp.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);

                btnWatch.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                // The count is shown only when the first wait-list entry is neither empty nor "0".
                // Otherwise the whole container becomes Invisible, which still takes up space,
                // unlike Gone.
                if (!string.IsNullOrEmpty(room.waitListCount[0]) && !room.waitListCount[0].Equals("0"))
                {
                    txtWaitingPlayer.Text = "Waiting player : " + room.waitListCount[0];
                    txtWaitingPlayer.Visibility = ViewStates.Visible;
                }
                else
                {
                    llWaitingPlayerContainer.Visibility = ViewStates.Invisible;
                }

                // The game type comes from the lobby row whose Id matches
                // GlobalApp.Current.RowIdClicked. If no row matches, it stays empty and the card
                // takes the non-ring branch below.
                string gameType = string.Empty;
                if (_RoomsList.Exists(a => a.Id == GlobalApp.Current.RowIdClicked))
                {
                    gameType = _RoomsList.Find(a => a.Id == GlobalApp.Current.RowIdClicked).GameType;
                }
                // The value is trimmed and upper-cased before it is compared, so RING must hold
                // the upper-case form to match. For a ring game, a vacant room offers only "play"
                // on btnWatch, while a full room offers joinPopUp plus, usually, "watch".
                if (gameType.Trim().ToUpper() == GlobalApp.Current.RING)
                {
                    if (room.IsVacant)
                    {
                        btnWatch.Visibility = ViewStates.Visible;
                        btnWatch.Text = "play";
                        joinPopUp.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // While the auto-buy popup is enabled and this configId is in
                        // AutoBuyConfigs, the watch button is hidden and joinPopUp is the only
                        // action left.
                        if (!GameController.Current.NoAutoBuyPopUp && GlobalApp.Current.AutoBuyConfigs != null &&
                            GlobalApp.Current.AutoBuyConfigs.Contains(configId))
                        {
                            btnWatch.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            btnWatch.Visibility = ViewStates.Visible;
                            btnWatch.Text = "watch";
                        }
                        joinPopUp.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    // For any game type other than ring, a single "join" button is shown, and it
                    // uses the btnWatch handler.
                    btnWatch.Text = "join";
                    btnWatch.Visibility = ViewStates.Visible;
                    joinPopUp.Visibility = ViewStates.Gone;
                }

                // Whatever its label says ("play", "watch", "join" or "joined"), this button
                // always goes through JoinWatchRoom with iswaiting false.
                btnWatch.Click += (o, e) =>
                {
                    JoinWatchRoom(room.RoomName);
                };

                // The limit check counts GlobalApp.Current.OpenGames directly and runs before the
                // already-open check. For example, with a limit of 4 and 4 open games, the alert
                // is shown even if this room is one of the four.
                joinPopUp.Click += (o, e) =>
                {
                    if (GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                    {
                        // If the room is already open, it is joined again, the popup is cleared
                        // and the user is put on the room's wait list.
                        if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == room.RoomName))
                        {
                            ShowRoomJoinLoader();
                            LobbyController.Current.joinRoom(room.RoomName);
                            RunOnUiThread(() =>
                            {
                                if (MainPopUpHolder != null)
                                {
                                    MainPopUpHolder.RemoveAllViews();
                                    MainPopUpHolder.Visibility = ViewStates.Gone;
                                }
                            });
                            LobbyController.Current.JoinWaitList(room.RoomName);
                            return;
                        }
                        ShowRoomJoinLoader();
                        LobbyController.Current.joinRoom(room.RoomName);

                        RunOnUiThread(() =>
                        {
                            if (MainPopUpHolder != null)
                            {
                                MainPopUpHolder.RemoveAllViews();
                                MainPopUpHolder.Visibility = ViewStates.Gone;
                            }
                        });

                        // If the room is new, its name is recorded once in waitingInfoList; the
                        // Contains check keeps repeated taps from adding duplicates.
                        if (!GlobalApp.Current.waitingInfoList.Contains(room.RoomName))
                        {
                            GlobalApp.Current.waitingInfoList.Add(room.RoomName);
                        }
                        return;
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "txtBtnJoinWait", "Showing max room alert", "LOBBY");
                            ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
                        });
                    }
                };

                // Builds an HTML list of players with one name per <br/>. The current user's
                // entry, matched after trimming and case-folding against the SmartFox self name,
                // is wrapped in bold and dark colour. The newlines added by AppendLine are ignored
                // when the HTML is rendered.
                StringBuilder RoomUsers = new StringBuilder();
                foreach (string player in room.RoomUsers)
                {
                    if (player.Trim().ToUpper() == GlobalApp.Current.sfsclient.smartfox.MySelf.Name.Trim().ToUpper())
                    {
                        RoomUsers.AppendLine("<font color='#181818' ><b>" + player + "</b></font><br/>");
                    }
                    else
                    {
                        RoomUsers.AppendLine(player + "<br/>");
                    }
                }

                txtReqPlayers.SetText(Html.FromHtml(RoomUsers.ToString()), TextView.BufferType.Normal);

                // In a vacant room, a single entry of "0 Players" is a placeholder for an empty
                // table. It shows 0 and disables the expand button. Otherwise the count is the
                // number of names, for example 2 for two names.
                if (room.IsVacant)
                {
                    if (room.RoomUsers.Count == 1 && room.RoomUsers.ElementAt(0) == "0 Players")
                    {
                        txtPlayerCount.Text = "0";
                        imgBtnOpen.Enabled = false;
                    }
                    else { txtPlayerCount.Text = room.RoomUsers.Count.ToString(); }
                    // This check is an exact, case-sensitive match on GlobalApp.Current.Username,
                    // unlike the highlight above. It relabels the button "joined" but leaves it
                    // clickable.
                    if (room.RoomUsers.Contains(GlobalApp.Current.Username))
                    {
                        btnWatch.Text = "joined";
                    }
                    txtCount.Visibility = ViewStates.Visible;
                    txtPlayerCount.Visibility = ViewStates.Visible;
                }
                else
                {
                    // A room that is not vacant shows "Full" in place of a number.
                    txtPlayerCount.Text = "Full";
                    txtCount.Visibility = ViewStates.Visible;
                    txtPlayerCount.Visibility = ViewStates.Visible;
                }

                // The "0 Players" placeholder still counts as one entry, so the toggle is attached
                // for an empty table too, but that button was disabled above. Each tap switches
                // this card's panel between Visible and Invisible.
                if (room.RoomUsers.Count != 0)
                {
                    imgBtnOpen.Click += (a, b) =>
                    {
                        if (RLPlayersView.Visibility != ViewStates.Visible)
                        {
                            RLPlayersView.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            RLPlayersView.Visibility = ViewStates.Invisible;
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetCashRoomChildView()");
            }

            return view;
        }

        /// <summary>
        /// Nothing happens while OpenGames is null. A room that is already open is rejoined with no
        /// limit check. A new room is joined only while Utility.CountTotalOpenRooms() is below
        /// RoomJoinLimit; otherwise the max-room alert is shown.
        /// </summary>
        private void JoinWatchRoom(string roomName, bool iswaiting = false)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null)
                {
                    if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        ShowRoomJoinLoader();
                        LobbyController.Current.joinRoom(roomName);
                        RunOnUiThread(() =>
                        {
                            if (MainPopUpHolder != null)
                            {
                                MainPopUpHolder.RemoveAllViews();
                                MainPopUpHolder.Visibility = ViewStates.Gone;
                            }
                        });
                    }
                    else
                    {
                        if (Utility.CountTotalOpenRooms() < GlobalApp.Current.RoomJoinLimit)
                        {
                            ShowRoomJoinLoader();
                            LobbyController.Current.joinRoom(roomName);
                            // The wait-list request goes out only after the join request, and only
                            // when the caller asked for waiting and the room is set up for auto
                            // buy-in.
                            if (iswaiting && LobbyController.Current.IsAutoBuyIn(roomName))
                            {
                                LobbyController.Current.JoinWaitList(roomName);
                            }
                            RunOnUiThread(() =>
                            {
                                if (MainPopUpHolder != null)
                                {
                                    MainPopUpHolder.RemoveAllViews();
                                    MainPopUpHolder.Visibility = ViewStates.Gone;
                                }
                            });
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "txtBtnWatch", "Showing max room alert", "LOBBY");
                                ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
                            });
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "JoinWatchRoom()");
            }
        }

        /// <summary>
        /// Walks the view tree depth-first. For the four listed drawable types it disposes the
        /// background's managed wrapper, and for any background it clears the drawable callback. It
        /// is called recursively for each child.
        /// </summary>
        private void unbindDrawables(View view)
        {
            try
            {
                if (view.Background != null)
                {
                    if (view.Background is BitmapDrawable)
                        ((BitmapDrawable)view.Background).Dispose();
                    else if (view.Background is ColorDrawable)
                        ((ColorDrawable)view.Background).Dispose();
                    else if (view.Background is AnimationDrawable)
                        ((AnimationDrawable)view.Background).Dispose();
                    else if (view.Background is TransitionDrawable)
                        ((TransitionDrawable)view.Background).Dispose();
                    view.Background.SetCallback(null);
                }
                // AdapterView is skipped because Android's AdapterView does not support
                // RemoveAllViews. The children are unbound before they are removed, since
                // GetChildAt cannot reach them afterwards.
                if ((view is ViewGroup) && !(view is AdapterView))
                {
                    for (int index = 0; index < ((ViewGroup)view).ChildCount; ++index)
                    {
                        unbindDrawables(((ViewGroup)view).GetChildAt(index));
                    }
                    ((ViewGroup)view).RemoveAllViews();
                    ((ViewGroup)view).SetBackgroundResource(0);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "unbindDrawables()");
            }


        }

        /// <summary>
        /// First reopens whichever side panel currentPanelState records; a state not listed here
        /// leaves the panels alone. Only in the NONE state with a known game type is the room list
        /// refilled: "tourney" loads the tournament list, and any other value loads the
        /// non-tournament one.
        /// </summary>
        public void SetDefaultGameType()
        {
            RunOnUiThread(() =>
            {
                if (currentPanelState == NavigationPanelState.NONE)
                {
                    ResetTab();
                }
                else if (currentPanelState == NavigationPanelState.CONTACT_US)
                {
                    contact_us_Click(null, null);
                }
                else if (currentPanelState == NavigationPanelState.SETTINGS)
                {
                    ShowSettingsPanel();
                }
                else if (currentPanelState == NavigationPanelState.PROMOTIONS)
                {
                    ShowPromotions();
                }
                if (currentPanelState == NavigationPanelState.NONE && !string.IsNullOrEmpty(GlobalApp.Current.gameType))
                {
                    if (GlobalApp.Current.gameType == "tourney")
                    {
                        FillListWithRoomListData(true, false);
                    }
                    else
                    {
                        FillListWithRoomListData(false, false);
                    }
                }
            });
        }

        /// <summary>
        /// Closes the fragment, the right-hand popup holder and the wallet and final-table popups.
        /// It then hides the free-roll, cash and tourney lists before showing the one that matches
        /// panelId. llLeaderBoardInner is not hidden here; it is only shown when the leaderboard is
        /// chosen.
        /// </summary>
        void ResetOuterPanel(string panelId)
        {
            RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, "ResetOuterPanel", "panelId:" + panelId, "LOBBY");
                RemoveFragment();
                txtLeaderBoard.Enabled = true;
                PopUpHolderRight.Visibility = ViewStates.Gone;
                PopUpHolderRight.RemoveAllViews();
                if (popupWindowPokerWallet != null)
                {
                    popupWindowPokerWallet.Dismiss();
                }
                if (popupFinalTablePreview != null)
                {
                    popupFinalTablePreview.Dismiss();
                }
                ImmersiveMode();
                txtFreeRollOuter.Visibility = GlobalApp.Current.showFreerolltab ? ViewStates.Visible : ViewStates.Gone;
                llFreeRollinner.Visibility = ViewStates.Gone;
                llCashinner.Visibility = ViewStates.Gone;
                llTourneyInner.Visibility = ViewStates.Gone;
                // When free-roll is chosen but showFreerolltab is false, this and every later test
                // fail, so the final else just shows the lobby with no inner list open.
                if (panelId.Equals("txtFreeRollOuter") && GlobalApp.Current.showFreerolltab)
                {
                    llFreeRollinner.Visibility = ViewStates.Visible;
                    llLobby.Visibility = ViewStates.Visible;
                }
                else if (panelId.Equals("txtCashOuter"))
                {
                    llCashinner.Visibility = ViewStates.Visible;
                    llLobby.Visibility = ViewStates.Visible;
                }
                else if (panelId.Equals("txtTourneyOuter"))
                {
                    llTourneyInner.Visibility = ViewStates.Visible;
                    llLobby.Visibility = ViewStates.Visible;
                }
                else if (panelId.Equals("txtLeaderBoard"))
                {
                    llLeaderBoardInner.Visibility = ViewStates.Visible;
                    llLobby.Visibility = ViewStates.Visible;
                }
                else if (panelId.Equals("txtSNGOuter"))
                {
                    llLobby.Visibility = ViewStates.Visible;
                }
                else if (panelId.Equals("txtPrivateTable"))
                {
                    llLobby.Visibility = ViewStates.Gone;
                }
                else if (panelId.Equals("txtSettings") || panelId.Equals("txtContactUs") || panelId.Equals("txtPromotionsOuter"))
                {
                    llLobby.Visibility = ViewStates.Gone;
                }

                else
                {
                    llLobby.Visibility = ViewStates.Visible;
                }

                // SetCompoundDrawables draws drawables at the bounds they already have, so both
                // icons are given explicit 25x25-pixel bounds first.
                Drawable right = Resources.GetDrawable(Resource.Mipmap.PlayRedIcon);
                Drawable play = Resources.GetDrawable(Resource.Drawable.playYellowArrowRightInvisiblebackground);
                right.SetBounds(0, 0, 25, 25);
                play.SetBounds(0, 0, 25, 25);

                // Each key of gameTypeList must be the resource id name of a TextView in this
                // activity, because it is resolved with GetIdentifier. Its value says whether the
                // tab carries an arrow icon.
                foreach (var pair in gameTypeList)
                {
                    int resId = Resources.GetIdentifier(pair.Key, "id", PackageName);
                    var tv = FindViewById<TextView>(resId);
                    // The selected tab is drawn white on #262626. If it carries an arrow, it gets
                    // the yellow arrow; if not, it gets red bold text on the rbtn_passive
                    // background.
                    if (pair.Key == panelId)
                    {
                        tv.SetTextColor(Color.ParseColor("#ffffff"));
                        tv.SetBackgroundColor(Color.ParseColor("#262626"));
                        if (pair.Value)
                        {
                            tv.SetTextColor(Color.ParseColor("#ffffff"));
                            tv.SetBackgroundColor(Color.ParseColor("#262626"));
                            tv.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                            tv.SetCompoundDrawables(null, null, play, null);
                        }
                        else
                        {
                            tv.SetTextColor(Color.ParseColor("#e41919"));
                            tv.SetTypeface(typefacenunitosansregular, TypefaceStyle.Bold);
                            tv.SetBackgroundResource(Resource.Drawable.rbtn_passive);
                        }
                    }
                    else
                    {
                        // Each tab that is not selected is drawn in normal white on #181818, with
                        // the red arrow only if its flag is set.
                        tv.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                        tv.SetTextColor(Color.ParseColor("#ffffff"));
                        tv.SetBackgroundColor(Color.ParseColor("#181818"));

                        if (pair.Value)
                        {
                            tv.SetCompoundDrawables(null, null, right, null);
                        }
                    }
                }

                // The filter view is refreshed only for the four room-list tabs; the leaderboard,
                // private table and side panels skip it.
                if (panelId.Equals("txtFreeRollOuter") || panelId.Equals("txtCashOuter") || panelId.Equals("txtTourneyOuter") || panelId.Equals("txtSNGOuter"))
                {
                    SetFilterView();
                }

            });
        }

        /// <summary>
        /// Hides all four inner lists and sets every toggle counter back to 0, so the next
        /// ResetInnerPanel call for any tab opens that tab instead of closing it.
        /// </summary>
        void ResetAllInnerPanel()
        {
            RunOnUiThread(() =>
            {
                llFreeRollinner.Visibility = ViewStates.Gone;
                toggleFreeRoll = 0;
                llCashinner.Visibility = ViewStates.Gone;
                toggleCash = 0;
                llTourneyInner.Visibility = ViewStates.Gone;
                toggleTourney = 0;
                llLeaderBoardInner.Visibility = ViewStates.Gone;
                toggleLeaderBoard = 0;
            });

        }

        /// <summary>
        /// Each tab's counter acts as an open or closed switch. For example, if toggleCash is 0, a
        /// tap resets every panel, shows cash and sets toggleCash to 1; the next tap hides cash and
        /// sets it back to 0. Opening another tab clears toggleCash through ResetAllInnerPanel, so
        /// a later cash tap opens it again.
        /// </summary>
        void ResetInnerPanel(string CurrentGameTypeId)
        {
            RunOnUiThread(() =>
            {
                // The lobby is made visible for every id except txtSNGOuter; the private-table
                // branch below hides it again.
                if (CurrentGameTypeId != "txtSNGOuter")
                {
                    llLobby.Visibility = ViewStates.Visible;
                }

                if (CurrentGameTypeId == "txtFreeRollOuter" && GlobalApp.Current.showFreerolltab)
                {
                    if (toggleFreeRoll == 0)
                    {
                        // ResetAllInnerPanel is called from code already on the UI thread, and
                        // Android runs RunOnUiThread work at once on that thread. So the reset
                        // finishes before this panel is shown, and the show is not undone.
                        ResetAllInnerPanel();
                        llFreeRollinner.Visibility = ViewStates.Visible;
                        toggleFreeRoll = 1;
                    }
                    else
                    {
                        llFreeRollinner.Visibility = ViewStates.Gone;
                        toggleFreeRoll = 0;
                    }
                }
                if (CurrentGameTypeId == "txtCashOuter")
                {
                    if (toggleCash == 0)
                    {
                        ResetAllInnerPanel();
                        llCashinner.Visibility = ViewStates.Visible;
                        toggleCash = 1;
                    }
                    else
                    {
                        llCashinner.Visibility = ViewStates.Gone;
                        toggleCash = 0;
                    }
                }
                if (CurrentGameTypeId == "txtTourneyOuter")
                {
                    if (toggleTourney == 0)
                    {
                        ResetAllInnerPanel();
                        llTourneyInner.Visibility = ViewStates.Visible;
                        toggleTourney = 1;
                    }
                    else
                    {
                        llTourneyInner.Visibility = ViewStates.Gone;
                        toggleTourney = 0;
                    }
                }

                if (CurrentGameTypeId == "txtPrivateTable")
                {
                    llLobby.Visibility = ViewStates.Gone;
                }

                if (CurrentGameTypeId == "txtLeaderBoard")
                {
                    llLobby.Visibility = ViewStates.Visible;
                    if (toggleLeaderBoard == 0)
                    {
                        ResetAllInnerPanel();
                        llLeaderBoardInner.Visibility = ViewStates.Visible;
                        toggleLeaderBoard = 1;


                    }
                    else
                    {
                        llLeaderBoardInner.Visibility = ViewStates.Gone;
                        toggleLeaderBoard = 0;
                    }

                }
            });

        }

        /// <summary>
        /// The match succeeds if the message contains any digit. In that case the main popup holder
        /// is cleared before the alert; a message with no digits leaves the holder in place. Either
        /// way, the game-view flag is cleared first.
        /// </summary>
        public void LobbyMessageInfoExecute(string infoMessage)
        {
            GlobalApp.Current.IsGameView = false;
            var match = new Regex(@"\d+").Match(infoMessage);
            bool isMatchKicked = match.Success ? true : false;
            if (isMatchKicked)
            {
                RunOnUiThread(() =>
                {
                    MainPopUpHolder.RemoveAllViews();
                    MainPopUpHolder.Visibility = ViewStates.Gone;
                    ShowAlertBox("", infoMessage, "ok");
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    ShowAlertBox("", infoMessage, "ok");
                });
            }
        }

    }


}
