/*
 * Keeps the lobby room lists and the strip of open-table tiles in step with the shared state on
 * GlobalApp.Current. Room add and remove events go through UpdateListAfterRoomModified, which
 * edits RoomsList and calls RenderLobbyList to re-filter and rebind the cash, config or tournament
 * list view while keeping its scroll position. BindOpenTables redraws every open-table tile from
 * OpenGames, and UpdateOpenTableTab refreshes one tile by room name. Both find their views by
 * building resource ids from numbered names, and both use DisplayHoleCard and GetSuitSymbol to
 * draw the player's cards. View work is posted with RunOnUiThread, and exceptions are written to
 * the LOBBY log instead of being thrown.
 */
using Android.Graphics;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;
using System.ComponentModel;
using System.Reflection;
using MonoPoker.Controllers;
using System.Linq;
using MonoPoker.Global;
using Sfs2X.Entities;
using Com.Tomergoldst.Tooltips;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener
    {
        /// <summary>
        /// Applies one room add or remove event to GlobalApp.Current.RoomsList and redraws the
        /// lobby list when the list changed. The event is acted on only under four conditions:
        /// RoomsList already holds rooms, the center panel is showing, the game type is not
        /// "tourney" and the chip type is "dummy" or "cash" (both compared case-insensitively). The
        /// config view must also be off. In every other state the event is dropped without touching
        /// the list.
        /// </summary>
        public void UpdateListAfterRoomModified(Room roomEntity, bool added)
        {
            try
            {
                // A null room gives nothing to find or add, so the event is ignored.
                if (roomEntity == null)
                    return;
              
                if (GlobalApp.Current.RoomsList != null && GlobalApp.Current.RoomsList.Count > 0 && currentPanelState == NavigationPanelState.Center && GlobalApp.Current.gameType.ToLower().Equals("tourney") != true)
                {
                    if (GlobalApp.Current.ChipType.ToLower() == "dummy" || GlobalApp.Current.ChipType.ToLower() == "cash")
                    {

                        if (UserPrefrences.IsConfigView == false)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "UpdateListAfterRoomModified", string.Format("name:{0} added:{1}", roomEntity.Name,added), "LOBBY");
                            #region deleting room
                            // Removal matches the room's Name against each row's roomname. Find
                            // returns the first match only, so at most one row is removed per
                            // event. When no row matches, nothing is redrawn.
                            if (added == false)
                            {
                                Game rooms = GlobalApp.Current.RoomsList.Find(a => a.roomname == roomEntity.Name);
                                if (rooms != null)
                                {
                                    GlobalApp.Current.RoomsList.Remove(rooms);
                                    RenderLobbyList();
                                }
                            }
                            #endregion
                            #region Adding Rooms
                            if (added)
                            {
                                // While the cash filter's lvs flag is set, added rooms are neither
                                // inserted nor rendered.
                                if (GlobalApp.Current.lobbyfilter.cashFilter.lvs == true)
                                    return;

                                // CreateListRowFromRoom works on the shared RoomsList and reports
                                // whether it changed it. The list is redrawn only on true, so an
                                // event that changes nothing leaves the adapters alone.
                                bool roomModified = LobbyController.Current.CreateListRowFromRoom(roomEntity, GlobalApp.Current.RoomsList);
                                if (roomModified)
                                    RenderLobbyList();
                            }
                            #endregion
                        }
                    }
                }
            }
            
            catch (Exception ex)
            {
                // Failures are logged under the method name and swallowed, so the caller of this
                // event never sees an exception.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateListAfterRoomModified()");
            }
        }
        /// <summary>
        /// Pushes the current room data into whichever list view is showing. For cash and free-roll
        /// chips, RoomsList is filtered into _RoomsList, and the result is bound either to the
        /// config list or to the normal room list. For tournament chips, _TourneyRoomsList is
        /// rebound as it stands, with no filtering. All view changes run inside RunOnUiThread.
        /// </summary>
        private void RenderLobbyList()
        {
           
            // A chip type of "tourney", in any letter case, takes the tournament branch; every
            // other value uses the cash or free-roll branch.
            if (GlobalApp.Current.ChipType.ToLower() != "tourney")
            {
                // Each toggle is 1 or 0. For example, ChipType "Cash" gives toggleCash 1 and
                // toggleFreeRoll 0, while "dummy" gives 0 and 1.
                toggleCash = GlobalApp.Current.ChipType.ToUpper() == "CASH" ? 1 : 0;

                toggleFreeRoll = GlobalApp.Current.ChipType.ToUpper() == "DUMMY" ? 1 : 0;



                // The filtered list is rebuilt only when _RoomsList is already non-null. While the
                // field is null, this branch leaves both list views as they were.
                if (_RoomsList != null)
                {
                    // Filtering happens before the UI work is posted, so the posted action binds
                    // the freshly filtered list.
                    _RoomsList = LobbyController.Current.FilterOnGames(GlobalApp.Current.RoomsList);
                    RunOnUiThread(() =>
                    {
                        try
                        {
                            // Either the config layout or the SNG game type sends the data to
                            // ConfigListView and configAdapter; every other case uses
                            // RoomsListView and roomAdapter.
                            if (UserPrefrences.IsConfigView == true || GlobalApp.Current.gameType == "SNG")
                            {
                                // The first visible row and the pixel offset of its top edge are
                                // saved before rebinding and restored with SetSelectionFromTop
                                // afterwards, so the user's place in the list is kept. For
                                // example, with row 5 first and its top at -20, the list comes
                                // back showing row 5 shifted 20 pixels up.
                                var index = ConfigListView.FirstVisiblePosition;
                                View v = ConfigListView.GetChildAt(0);
                                // When the list has no child views, for instance because it is
                                // empty, the offset falls back to 0.
                                var top = (v == null) ? 0 : v.Top;
                                configAdapter.SetValues(_RoomsList);
                                ConfigListView.Adapter = configAdapter;
                                configAdapter.NotifyDataSetChanged();
                                ConfigListView.SetSelectionFromTop(index, top);

                            }
                            else
                            {
                                // Same save, rebind and restore sequence as the config branch,
                                // applied to the normal room list.
                                var index = RoomsListView.FirstVisiblePosition;
                                View v = RoomsListView.GetChildAt(0);
                                var top = (v == null) ? 0 : v.Top;
                                roomAdapter.SetValues(_RoomsList);
                                RoomsListView.Adapter = roomAdapter;
                                roomAdapter.NotifyDataSetChanged();
                                RoomsListView.SetSelectionFromTop(index, top);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RenderLobbyList()");
                        }

                    });
                }
            }
            else
            {
                //New tournament table
                if (_TourneyRoomsList != null)
                {
                    // Tournament rows are rebound without any filtering step.
                    RunOnUiThread(() =>
                    {
                        try
                        {
                            // The field is checked again inside the posted action because that
                            // action runs later, on the UI thread.
                            if (_TourneyRoomsList != null)
                            {
                                // The scroll position is kept in the same way as for the cash
                                // lists.
                                var index = tourneyRoomsListView.FirstVisiblePosition;
                                View v = tourneyRoomsListView.GetChildAt(0);
                                var top = (v == null) ? 0 : v.Top;
                                tourneyRoomAdapter.SetValues(_TourneyRoomsList);
                                tourneyRoomsListView.Adapter = tourneyRoomAdapter;
                                tourneyRoomAdapter.NotifyDataSetChanged();
                                tourneyRoomsListView.SetSelectionFromTop(index, top);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RenderLobbyList()");
                        }

                    });
                }
            }
        }
        /// <summary>
        /// Detaches every Click handler from a FrameLayout. It looks for a non-public static
        /// EventClick key on FrameLayout through reflection. When that key exists, it reads the
        /// instance's non-public Events list and removes whatever is stored under the key.
        /// </summary>
        private void RemoveClickEvent(FrameLayout b)
        {
            var f = typeof(FrameLayout).GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
            if (f == null)
            {
                // Android views keep no such key, so the click listener is cleared on the view
                // itself, which detaches every Click handler at once.
                b.SetOnClickListener(null);
                return;
            }
            // FieldInfo.GetValue ignores its instance argument for a static field, so this reads
            // the shared key object.
            object eventClickObject = f.GetValue(b);

            var eventsInfo = b.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            var list = (EventHandlerList)eventsInfo.GetValue(b, null);
            // Indexing the EventHandlerList by the key returns the combined delegate. Removing
            // that delegate drops all handlers stored under the key in one call.
            list.RemoveHandler(eventClickObject, list[eventClickObject]);
        }
        /// <summary>
        /// Rebuilds the open-table strip in two passes. The first pass resets slots 1 through
        /// RoomJoinLimit: it stops any animation, makes the tile invisible and detaches both click
        /// handlers. The second pass fills slot i from OpenGames[i-1]. LVS tabs are then drawn
        /// after these tiles, continuing the cash numbering.
        /// </summary>
        public void BindOpenTables()
        {
            if (GlobalApp.Current != null)
            {
                RunOnUiThread(() =>
                {
                    try
                    {
                      
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, "BindOpenTables", "Showing all opened rooms", "LOBBY");
                        // The whole strip starts hidden and is shown again only when there is at
                        // least one open game.
                        LLOpenTableWrapper.Visibility = ViewStates.Gone;
                        // Tiles are looked up by building ids from the names flOpenTable1,
                        // flOpenTable2 and so on. A slot whose view is not found is skipped.
                        for (int i = 1; i <= GlobalApp.Current.RoomJoinLimit; i++)
                        {
                            //hide
                            string flOpenTable = "flOpenTable" + i.ToString();
                            int flOpentableResID = Resources.GetIdentifier(flOpenTable, "id", PackageName);
                            FrameLayout flOpentable = FindViewById<FrameLayout>(flOpentableResID);
                            if (flOpentable != null)
                            {
                                flOpentable.ClearAnimation();
                                flOpentable.Visibility = ViewStates.Invisible;
                                // Both handlers are removed here so that rebinding never stacks a
                                // second subscription. Removing a handler that is not attached
                                // does nothing.
                                flOpentable.Click -= openTablesLayoutClick;
                                flOpentable.Click -= OpenTablesFrameLayoutClick; ;
                            }
                        }

                        // Cash tables and tournament tables have separate counters, so their
                        // labels run R1, R2 and T1, T2 in order of appearance. For example,
                        // OpenGames of [cash, MTT, cash] shows R1, T1, R2. The final cash counter
                        // is handed to BindOpenTablesLVS so its tabs continue the R numbering.
                        int lastCashIndex = 1;
                        int lastTourneyIndex = 1;
                        if (GlobalApp.Current != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                        {



                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "BindOpenTables", "Opened Room Counts :" + GlobalApp.Current.OpenGames.Count.ToString(), "LOBBY");
                            LLOpenTableWrapper.Visibility = ViewStates.Visible;
                            // If OpenGames holds more entries than the layout has numbered slots,
                            // the extra entries find no views and get no tile.
                            for (int i = 1; i <= GlobalApp.Current.OpenGames.Count; i++)
                            {
                                GameModel room = GlobalApp.Current.OpenGames[i - 1].model;
                                string flOpenTable = "flOpenTable" + i.ToString();
                                string txtTableName = "txtTableName" + i.ToString();
                                string txtTableNumber = "txtTableNo" + i.ToString();
                                string timer = "imgTimer" + i.ToString();

                                int resIdTableName = Resources.GetIdentifier(txtTableName, "id", PackageName);
                                int resIdTableNumber = Resources.GetIdentifier(txtTableNumber, "id", PackageName);
                                int flOpentableResID = Resources.GetIdentifier(flOpenTable, "id", PackageName);
                                int timerResID = Resources.GetIdentifier(timer, "id", PackageName);

                                TextView txtTableNumberView = FindViewById<TextView>(resIdTableNumber);
                                TextView txtTableNameview = FindViewById<TextView>(resIdTableName);
                                FrameLayout flOpentable = FindViewById<FrameLayout>(flOpentableResID);
                                ImageView timerImv = FindViewById<ImageView>(timerResID);

                                // A slot is filled only when its name text, frame and number text
                                // are all found. A table that fails this check gets no tile and
                                // does not advance either counter.
                                if (txtTableNameview != null && flOpentable != null && txtTableNumberView != null)
                                {
                                    // The timer image is hidden and the plain table-card
                                    // background is restored. DisplayHoleCard may later replace
                                    // that background with the glow version.
                                    timerImv.Visibility = ViewStates.Gone;
                                    flOpentable.Visibility = ViewStates.Visible;
                                    flOpentable.SetBackgroundResource(Resource.Drawable.ic_table_card);

                                    // MTT tables show their room name, cut to 8 characters plus
                                    // ".." when longer. For example, "SundayMillion" becomes
                                    // "SundayMi..". Every other game type shows its blinds as
                                    // "small/big".
                                    if (room.roomInfo.gameType.Trim().ToUpper() == "MTT")
                                    {
                                        String _RoomNameText = room.roomInfo.roomName.Length > 8 ? room.roomInfo.roomName.Substring(0, 8) + ".." : room.roomInfo.roomName;
                                        txtTableNameview.Text = _RoomNameText;
                                        txtTableNumberView.Text = string.Format("T{0}", lastTourneyIndex);
                                        lastTourneyIndex++;
                                    }
                                    else
                                    {
                                        txtTableNameview.Text = room.roomInfo.smallBlindDecimal.ToString() + "/" + room.roomInfo.bigBlindDecimal.ToString();
                                        txtTableNumberView.Text = string.Format("R{0}", lastCashIndex);
                                        lastCashIndex++;
                                    }

                                    // The room name is stored as the tag on both the name text and
                                    // the frame, identifying which table the tile belongs to.
                                    txtTableNameview.Tag = room.RoomName;
                                    flOpentable.Tag = room.RoomName;
                                    txtTableNameview.Visibility = ViewStates.Visible;
                                    // Removing the handler and then adding it leaves exactly one
                                    // subscription, even if this slot was already bound.
                                    flOpentable.Click -= openTablesLayoutClick;
                                    flOpentable.Click += openTablesLayoutClick;

                                    txtTableNameview.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                    txtTableNumberView.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                    txtTableNameview.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));

                                    // The tile blinks when it is the player's turn, unless sit-out
                                    // mode is active in an MTT or STT game. When it is not the
                                    // player's turn, the tile blinks if IsCpTimerRunning is set.
                                    // For example, sitting out on the player's turn in a cash game
                                    // still blinks.
                                    bool turnIndicator = false;
                                    if (room.IsMyTurn)
                                    {
                                        if (room.IsSitOutModeActive && (room.roomInfo.gameType.Trim().ToUpper() == "MTT" || room.roomInfo.gameType.Trim().ToUpper() == "STT"))
                                        {
                                            turnIndicator = false;
                                        }
                                        else
                                        {
                                            turnIndicator = true;
                                        }

                                    }
                                    else if (room.IsCpTimerRunning)
                                    {
                                        turnIndicator = true;
                                    }

                                    // The card holder id is built from the slot number and
                                    // searched within this tile. When the player has hole cards,
                                    // the holder replaces the name text and DisplayHoleCard draws
                                    // the cards into it.
                                    int resIdCardHolder = Resources.GetIdentifier("llCardHolder" + i.ToString(), "id", PackageName);
                                    LinearLayout _llCardHolder = flOpentable.FindViewById<LinearLayout>(resIdCardHolder);
                                    if (room.ActiveHoleCards != null && room.ActiveHoleCards.Count > 0)
                                    {
                                        _llCardHolder.Visibility = ViewStates.Visible;
                                        txtTableNameview.Visibility = ViewStates.Gone;
                                        DisplayHoleCard(flOpentable, room);
                                    }
                                    else
                                    {
                                        _llCardHolder.Visibility = ViewStates.Gone;
                                    }
                                    if (turnIndicator)
                                    {
                                        // The animation fades from transparent to opaque over 500
                                        // ms, reverses and repeats without end. It keeps running
                                        // until ClearAnimation is called, which happens in the
                                        // first pass of BindOpenTables or in UpdateOpenTableTab.
                                        Android.Views.Animations.Animation animation1 = new AlphaAnimation(0.0f, 1.0f)
                                        {
                                            Interpolator = new DecelerateInterpolator(),
                                            Duration = 500,
                                            RepeatMode = Android.Views.Animations.RepeatMode.Reverse,
                                            RepeatCount = Animation.Infinite
                                        };
                                        flOpentable.StartAnimation(animation1);
                                    }
                                }
                            }
                        }

                        //Show open tables
                        if (GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0)
                        {
                            // LVS tabs are drawn only when OpenGameTabs has entries, and their
                            // numbering starts from the current cash counter.
                            BindOpenTablesLVS(lastCashIndex);
                        }


                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex,"BindOpenTables()");
                    }
                });
            }
        }

        /// <summary>
        /// Refreshes the tile of one named room. The room's slot number is its position in
        /// OpenGames plus one, which matches the numbering BindOpenTables uses; for example, the
        /// third open game maps to flOpenTable3. Unlike a full rebind, this leaves the number
        /// label, the tags and the click handlers as they are. It also stops the blink when the
        /// turn indicator is off.
        /// </summary>
        public void UpdateOpenTableTab(string roomName)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                    {
                        // Room names must match exactly, including case. A name not found among
                        // the open games leaves the strip unchanged.
                        if (GlobalApp.Current.OpenGames.Any(r => r.RoomName.Equals(roomName)))
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, "UpdateOpenTableTab", "Updating open table for roomName" + roomName, "LOBBY");
                            GameViews room = GlobalApp.Current.OpenGames.Where(r => r.RoomName.Equals(roomName)).FirstOrDefault();
                            if (room != null)
                            {
                                GameModel gm = room.model;
                                // IndexOf returns a 0-based position, so adding 1 gives the slot
                                // number used in the view ids.
                                int index = GlobalApp.Current.OpenGames.IndexOf(room) + 1;
                                string flOpenTable = "flOpenTable" + index.ToString();

                                string txtTableName = "txtTableName" + index.ToString();
                                string timer = "imgTimer" + index.ToString();
                                int resIdTableName = Resources.GetIdentifier(txtTableName, "id", PackageName);
                                int flOpentableResID = Resources.GetIdentifier(flOpenTable, "id", PackageName);
                                int timerResID = Resources.GetIdentifier(timer, "id", PackageName);
                                TextView txtTableNameview = FindViewById<TextView>(resIdTableName);
                                FrameLayout flOpentable = FindViewById<FrameLayout>(flOpentableResID);
                                ImageView timerImv = FindViewById<ImageView>(timerResID);

                                if (txtTableNameview != null && flOpentable != null)
                                {
                                    timerImv.Visibility = ViewStates.Gone;
                                    int resIdCardHolder = Resources.GetIdentifier("llCardHolder" + index.ToString(), "id", PackageName);
                                    LinearLayout _llCardHolder = flOpentable.FindViewById<LinearLayout>(resIdCardHolder);

                                    // With hole cards present, the cards are shown and the name
                                    // text is hidden. Without them, the name or blinds text is
                                    // restored, using the same MTT truncation rule as
                                    // BindOpenTables.
                                    if (gm != null && gm.ActiveHoleCards != null && gm.ActiveHoleCards.Count > 0)
                                    {
                                        _llCardHolder.Visibility = ViewStates.Visible;
                                        txtTableNameview.Visibility = ViewStates.Gone;
                                        DisplayHoleCard(flOpentable, gm);
                                    }
                                    else
                                    {
                                        _llCardHolder.Visibility = ViewStates.Gone;
                                        txtTableNameview.Visibility = ViewStates.Visible;
                                        if (gm.roomInfo.gameType.Trim().ToUpper() == "MTT")
                                        {
                                            txtTableNameview.Text = gm.roomInfo.roomName.Length > 8 ? gm.roomInfo.roomName.Substring(0, 8) + ".." : gm.roomInfo.roomName;
                                        }
                                        else
                                        {
                                            txtTableNameview.Text = gm.roomInfo.smallBlindDecimal.ToString() + "/" + gm.roomInfo.bigBlindDecimal.ToString();
                                        }
                                    }

                                    // The same turn-indicator rule as in BindOpenTables decides
                                    // the blinking.
                                    bool turnIndicator = false;
                                    if (gm.IsMyTurn)
                                    {
                                        if (gm.IsSitOutModeActive && (gm.roomInfo.gameType.Trim().ToUpper() == "MTT" || gm.roomInfo.gameType.Trim().ToUpper() == "STT"))
                                        {
                                            turnIndicator = false;
                                        }
                                        else
                                        {
                                            turnIndicator = true;
                                        }

                                    }
                                    else if (gm.IsCpTimerRunning)
                                    {
                                        turnIndicator = true;
                                    }

                                    if (turnIndicator)
                                    {
                                        Android.Views.Animations.Animation animation1 = new AlphaAnimation(0.0f, 1.0f)
                                        {
                                            Interpolator = new DecelerateInterpolator(),
                                            Duration = 500,
                                            RepeatMode = Android.Views.Animations.RepeatMode.Reverse,
                                            RepeatCount = Animation.Infinite
                                        };
                                        flOpentable.StartAnimation(animation1);
                                    }
                                    else
                                    {
                                        // Clearing the animation stops a blink that was started
                                        // earlier, once the turn indicator turns off.
                                        flOpentable.ClearAnimation();
                                    }


                                }
                            }
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateOpenTableTab()");
                }
            });
        }

        /// <summary>
        /// Draws the player's hole cards into the up to five card views inside one tile. Card slots
        /// 1 and 2 are made invisible, which keeps their layout space, while slots 3 to 5 are set
        /// to gone, which frees their space. Fonts are set on all slots. Then each card is mapped
        /// to a suit and face string, a text color and a front drawable are chosen, and the card is
        /// written into slot i+1. The tile background is reset for each card and switched to the
        /// glow version on the player's turn.
        /// </summary>
        private void DisplayHoleCard(FrameLayout frameLayout, GameModel model)
        {
            HandstrengthNew handstrengthNew = new HandstrengthNew();
            var suitName = string.Empty;
            // The card front starts as the plain drawable. It is changed to a glossy suit front
            // under the FullColorGloss theme, and to the black front when the player has folded.
            var fc = Resource.Drawable.card_front;

            int iCard1 = this.Resources.GetIdentifier("rlHoleCard1", "id", this.PackageName);
            int iCard2 = this.Resources.GetIdentifier("rlHoleCard2", "id", this.PackageName);
            int iCard3 = this.Resources.GetIdentifier("rlHoleCard3", "id", this.PackageName);
            int iCard4 = this.Resources.GetIdentifier("rlHoleCard4", "id", this.PackageName);
            int iCard5 = this.Resources.GetIdentifier("rlHoleCard5", "id", this.PackageName);

            int iCard1Value = this.Resources.GetIdentifier("txtHoleCard1Value", "id", this.PackageName);
            int iCard2Value = this.Resources.GetIdentifier("txtHoleCard2Value", "id", this.PackageName);
            int iCard3Value = this.Resources.GetIdentifier("txtHoleCard3Value", "id", this.PackageName);
            int iCard4Value = this.Resources.GetIdentifier("txtHoleCard4Value", "id", this.PackageName);
            int iCard5Value = this.Resources.GetIdentifier("txtHoleCard5Value", "id", this.PackageName);

            int iCard1Suit = this.Resources.GetIdentifier("txtHoleCard1Suit", "id", this.PackageName);
            int iCard2Suit = this.Resources.GetIdentifier("txtHoleCard2Suit", "id", this.PackageName);
            int iCard3Suit = this.Resources.GetIdentifier("txtHoleCard3Suit", "id", this.PackageName);
            int iCard4Suit = this.Resources.GetIdentifier("txtHoleCard4Suit", "id", this.PackageName);
            int iCard5Suit = this.Resources.GetIdentifier("txtHoleCard5Suit", "id", this.PackageName);

            int iCard1SuitBig = this.Resources.GetIdentifier("txtHoleCard1SuitBig", "id", this.PackageName);
            int iCard2SuitBig = this.Resources.GetIdentifier("txtHoleCard2SuitBig", "id", this.PackageName);
            int iCard3SuitBig = this.Resources.GetIdentifier("txtHoleCard3SuitBig", "id", this.PackageName);
            int iCard4SuitBig = this.Resources.GetIdentifier("txtHoleCard4SuitBig", "id", this.PackageName);
            int iCard5SuitBig = this.Resources.GetIdentifier("txtHoleCard5SuitBig", "id", this.PackageName);
            
            frameLayout.FindViewById<RelativeLayout>(iCard1).Visibility = ViewStates.Invisible;
            frameLayout.FindViewById<RelativeLayout>(iCard2).Visibility = ViewStates.Invisible;
            frameLayout.FindViewById<RelativeLayout>(iCard3).Visibility = ViewStates.Gone;
            frameLayout.FindViewById<RelativeLayout>(iCard4).Visibility = ViewStates.Gone;
            frameLayout.FindViewById<RelativeLayout>(iCard5).Visibility = ViewStates.Gone;

            frameLayout.FindViewById<TextView>(iCard1Value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            frameLayout.FindViewById<TextView>(iCard2Value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            frameLayout.FindViewById<TextView>(iCard3Value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            frameLayout.FindViewById<TextView>(iCard4Value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            frameLayout.FindViewById<TextView>(iCard5Value).SetTypeface(typefaceOswald, TypefaceStyle.Bold);

            frameLayout.FindViewById<TextView>(iCard1Suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(iCard2Suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(iCard3Suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(iCard4Suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(iCard5Suit).SetTypeface(typefaceCards, TypefaceStyle.Normal);

            frameLayout.FindViewById<TextView>(iCard1SuitBig).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(iCard2SuitBig).SetTypeface(typefaceCards, TypefaceStyle.Normal); 
            frameLayout.FindViewById<TextView>(iCard3SuitBig).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            frameLayout.FindViewById<TextView>(iCard4SuitBig).SetTypeface(typefaceCards, TypefaceStyle.Normal); 
            frameLayout.FindViewById<TextView>(iCard5SuitBig).SetTypeface(typefaceCards, TypefaceStyle.Normal);
            
            // Card i goes into the views numbered i+1, so the first card fills rlHoleCard1.
            for (int i = 0; i < model.ActiveHoleCards.Count; i++)
            {
                common.Card card = model.ActiveHoleCards.ElementAt(i);
                

                // CardMap turns each card's suit and face values into short strings. The
                // upper-cased suit letter selects the switch case below, and the upper-cased face
                // is shown as the card's value text.
                var suitstr = handstrengthNew.CardMap("suit", card.suit.value.ToString());
                var facestr = handstrengthNew.CardMap("face", card.face.value.ToString());
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowHoleCards", string.Format("Suit:{0},Face:{1}", suitstr.ToUpper(), facestr.ToUpper()), "SFSCOMM");

                // Suit letters other than H, D, S and C match no case.
                switch (suitstr.ToUpper())
                {
                    case "H":
                        suitName = "heart";

                        // A folded hand always takes the suit's folded color, whatever the theme.
                        // Hearts and spades choose only between gloss and classic colors.
                        if (model.IsMeFolded)
                        {
                            CardThemeColor.color = HeartTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = HeartTheme.FullColorGloss;
                                fc = Resource.Drawable.card_front_shiny_heart;
                            }
                            else
                            {
                                CardThemeColor.color = HeartTheme.ClassicColor;
                            }

                        }


                        break;
                    // Diamonds and clubs, unlike hearts and spades, also have a FourColorDeck
                    // color, which is checked before the gloss theme.
                    case "D":
                        suitName = "diamond";
                        if (model.IsMeFolded)
                        {

                            CardThemeColor.color = DiamondTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                            {
                                CardThemeColor.color = DiamondTheme.FourColorDeck;
                            }
                            else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = DiamondTheme.FullColorGloss;
                                fc = Resource.Drawable.card_front_shiny_diamond;
                            }

                            else
                            {
                                CardThemeColor.color = DiamondTheme.ClassicColor;
                            }
                        }



                        break;
                    case "S":
                        suitName = "spade";
                        if (model.IsMeFolded)
                        {

                            CardThemeColor.color = SpadeTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {
                                CardThemeColor.color = SpadeTheme.FullColorGloss;
                                fc = Resource.Drawable.card_front_shiny_spade;
                            }

                            else
                            {
                                CardThemeColor.color = SpadeTheme.ClassicColor;
                            }
                        }


                        break;
                    case "C":
                        suitName = "club";
                        if (model.IsMeFolded)
                        {

                            CardThemeColor.color = ClubTheme.FoldedColor;
                        }
                        else
                        {
                            if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                            {


                                CardThemeColor.color = ClubTheme.FourColorDeck;

                            }
                            else if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                            {


                                CardThemeColor.color = ClubTheme.FullColorGloss;
                                fc = Resource.Drawable.card_front_shiny_club;
                            }
                            else
                            {


                                CardThemeColor.color = ClubTheme.ClassicColor;

                            }
                        }


                        break;
                }

                // Folding overrides any front chosen above with the black card front.
                if (model.IsMeFolded)
                {
                    fc = Resource.Drawable.final_card_front_black;
                }
                // The ids for this card's slot are built by name. GetIdentifier returns 0 for a
                // name the app does not define, so the check below skips any card whose slot does
                // not exist.
                int resIdHoleCard = this.Resources.GetIdentifier("rlHoleCard" + (i + 1), "id", this.PackageName);
                int resIdHoleCardValue = this.Resources.GetIdentifier("txtHoleCard" + (i + 1) + "Value", "id", this.PackageName);
                int resIdHoleSuit = this.Resources.GetIdentifier("txtHoleCard" + (i + 1) + "Suit", "id", this.PackageName);
                int resIdHoleSuitBig = this.Resources.GetIdentifier("txtHoleCard" + (i + 1) + "SuitBig", "id", this.PackageName);

                if (resIdHoleCard > 0 && resIdHoleCardValue > 0 && resIdHoleSuit > 0 && resIdHoleSuitBig > 0)
                {
                    frameLayout.FindViewById<RelativeLayout>(resIdHoleCard).Visibility = ViewStates.Visible;
                    frameLayout.FindViewById<RelativeLayout>(resIdHoleCard).SetBackgroundResource(fc);

                    frameLayout.FindViewById<TextView>(resIdHoleCardValue).Text = facestr.ToUpper();
                    // The color chosen in the switch is written to CardThemeColor.color, read back
                    // here and applied to the value text and both suit texts.
                    frameLayout.FindViewById<TextView>(resIdHoleCardValue).SetTextColor(Color.ParseColor(CardThemeColor.color));

                    frameLayout.FindViewById<TextView>(resIdHoleSuit).Text = GetSuitSymbol(suitName);
                    frameLayout.FindViewById<TextView>(resIdHoleSuit).SetTextColor(Color.ParseColor(CardThemeColor.color));

                    frameLayout.FindViewById<TextView>(resIdHoleSuitBig).Text = GetSuitSymbol(suitName);
                    frameLayout.FindViewById<TextView>(resIdHoleSuitBig).SetTextColor(Color.ParseColor(CardThemeColor.color));
                }
                // The background is reset to the plain table card and then set to the glow version
                // when IsMyTurn is true.
                frameLayout.SetBackgroundResource(Resource.Drawable.ic_table_card);
                if (model.IsMyTurn)
                {
                    frameLayout.SetBackgroundResource(Resource.Drawable.ic_table_card_glow);
                }
            }
        }
        /// <summary>
        /// Maps a suit name to the character that is drawn with the typefaceCards font. The name is
        /// lowercased and trimmed first, so "Heart " matches heart. Heart gives "3", diamond gives
        /// "2" and spade gives "S". Any other name, including "club", gives "C".
        /// </summary>
        public String GetSuitSymbol(string suitName)
        {
            suitName = suitName.ToLower().Trim();
            string descriptor = "C";
            if (suitName.Equals("heart"))
            {

                descriptor = "3";
            }
            else if (suitName.Equals("diamond"))
            {
                descriptor = "2";
            }
            else if (suitName.Equals("spade"))
            {
                descriptor = "S";
            }
            return descriptor;
        }
    }
}
