/*
 * Drives the strip of open-table slots on the game screen and re-sends a seat request for the
 * player's current room. RegisterOpenTables rebuilds every slot from GlobalApp.Current.OpenGames,
 * with slot i showing entry i-1. UpdateOpenTableTab refreshes one slot, found by room name, using
 * that same index mapping. Both methods pick a blinking or plain look from the room's turn and
 * timer flags, and both call DisplayHoleCard to draw the room's hole cards into the slot's own
 * views. VipToRealConvert sends a top-up or take-seat request on a background task, and
 * GetFullRoomName resolves a display name through the room's SmartFox configId variable.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Firebase.Analytics;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using models = MonoPoker.Priridor.models;
using System;
using System.Linq;
using Android.Runtime;
using System.Threading.Tasks;
using Java.Lang;
using Android.Telecom;
using MonoPoker.Fragments;
using Java.Time;
using Sfs2X.Entities.Variables;
using Android.Support.V4.Content;
using MonoPoker.Priridor;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {

        /// <summary>
        /// Re-requests the player's seat in the current room when the model's ViptoRealEntity marks
        /// an in-game conversion being returned. It sends either a top-up or a take-seat request
        /// for the seat the player already holds. It does nothing if the player holds no seat in
        /// CurrentViewModel.Seats.
        /// </summary>
        public void VipToRealConvert()
        {
           
            // The work runs on a thread-pool task, so the method returns at once and the server
            // requests go out off the calling thread.
            Task.Factory.StartNew(() =>
            {

                var my_id = GlobalApp.Current.GetMyPlayerId;

                // A seat counts as held when it carries the player's id and is either occupied or
                // reserved, so a reservation alone is enough.
                bool SeatOcupied = CurrentViewModel.Seats.Any(a => a.playerId == my_id && (a.occupied || a.reserved));

                if (SeatOcupied)
                {

                    // Any has just matched, so FirstOrDefault finds the same seat here; its seatId
                    // is the seat sent in both requests below.
                    var CurrentSeat = CurrentViewModel.Seats.Where(a => a.playerId == my_id && (a.occupied || a.reserved)).FirstOrDefault().seatId;

                    // All three checks must pass: the entity must exist, IsReturn must be set and
                    // InGameConversion must be set. Otherwise neither request is sent.
                    if (CurrentViewModel.ViptoRealEntity != null && CurrentViewModel.ViptoRealEntity.IsReturn && CurrentViewModel.ViptoRealEntity.InGameConversion)
                    {
                        // A pending top-up takes precedence, and the return skips the take-seat
                        // request entirely.
                        if (CurrentViewModel.IsTopUp)
                        {
                            GameController.Current.sendTopUpRequest(ROOMNAME, CurrentSeat, CurrentViewModel.TopUpAmount);
                            CurrentViewModel.IsTopUp = true;
                            return;
                        }

                        // The chip type is upper-cased before the comparison, so "Freeroll" and
                        // "FREEROLL" both give true and any other value gives false.
                        isFreeRoll = CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? isFreeRoll = true : isFreeRoll = false;

                        // The take-seat request reuses the amount and rebuy flag stored on the
                        // view model. The game type is trimmed and upper-cased first, so " mtt "
                        // is sent as "MTT". The last argument is an empty string.
                        GameController.Current.SendTakeSeat(CurrentViewModel.AmountOnTakeSeat, CurrentSeat, CurrentViewModel.IsRebuy, ROOMNAME, isFreeRoll, CurrentViewModel.roomInfo.gameType.Trim().ToUpper(), "");
                    }

                }
            });

        }


        /// <summary>
        /// Rebuilds every open-table slot on the UI thread. It first hides and unhooks every slot
        /// up to RoomJoinLimit, then binds one slot per entry in OpenGames: label, stakes or room
        /// name, click handler, hole cards, and a blinking or colored background. Any extra tabs
        /// are then handed to RegisterOpenTablesLVS.
        /// </summary>
        public void RegisterOpenTables()
        {
            if (this != null)
            {
                // When the fragment is detached, Activity is null and the whole rebuild is
                // skipped.
                this.Activity?.RunOnUiThread(() =>
                {
                    try
                    {
                        LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RegisterOpenTables", "Showing all opened rooms", CurrentViewModel.RoomName);
                        int raCounter = 1;
                        int mttCounter = 1;
                        // The reset covers every slot up to RoomJoinLimit, not just the ones in
                        // use. For example, with a limit of 4 and 2 open games, slots 3 and 4 end
                        // up invisible, so slots of rooms that were closed do not linger.
                        for (int i = 1; i <= GlobalApp.Current.RoomJoinLimit; i++)
                        {
                            // View ids are resolved by name at runtime. GetIdentifier returns 0
                            // for an unknown name, FindViewById then returns null, and the null
                            // check skips that slot.
                            string TableFrameLayoutId = "flOpenTable" + i.ToString();
                            var Id = this.mActivity.Resources.GetIdentifier(TableFrameLayoutId, "id", this.mActivity.PackageName);
                            FrameLayout flOpenTable = v.FindViewById<FrameLayout>(Id);
                            if (flOpenTable != null)
                            {
                                // Stopping any blink from the previous pass means blinking below
                                // is restarted only where it still applies. The binding loop
                                // therefore never has to clear animations itself.
                                flOpenTable.ClearAnimation();
                                flOpenTable.Visibility = ViewStates.Invisible;

                                // Detaches the delegates currently held in the framehandler and
                                // fragmenthandler fields before the slots are rebound below.
                                flOpenTable.Click -= framehandler;
                                flOpenTable.Click -= fragmenthandler;
                            }
                        }

                        if (GlobalApp.Current != null)
                        {
                            if (GlobalApp.Current.OpenGames != null)
                            {
                                if (GlobalApp.Current.OpenGames.Count > 0)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RegisterOpenTables", "Opened Room Counts :" + GlobalApp.Current.OpenGames.Count.ToString(), CurrentViewModel.RoomName);
                                    // Slot numbers are 1-based, while OpenGames is 0-based, so
                                    // slot i shows OpenGames[i - 1]. UpdateOpenTableTab relies on
                                    // the same mapping.
                                    for (int i = 1; i <= GlobalApp.Current.OpenGames.Count; i++)
                                    {
                                        var data = GlobalApp.Current.OpenGames[i - 1].model;
                                       
                                        string TableTxtNameTextViewId = "txtTableName" + i.ToString();
                                        string TableCountTextViewId = "txtTableNo" + i.ToString();
                                        string TableFrameLayoutId = "flOpenTable" + i.ToString();
                                        string TableTimerId = "imgTimer" + i.ToString();

                                        int textViewResId = this.mActivity.Resources.GetIdentifier(TableTxtNameTextViewId, "id", this.mActivity.PackageName);
                                        int textViewResIdCount = this.mActivity.Resources.GetIdentifier(TableCountTextViewId, "id", this.mActivity.PackageName);
                                        var Id = this.mActivity.Resources.GetIdentifier(TableFrameLayoutId, "id", this.mActivity.PackageName);
                                        var IdTimer = this.mActivity.Resources.GetIdentifier(TableTimerId, "id", this.mActivity.PackageName);

                                        // The layout's txtTableNo{i} view is held in txtTableName
                                        // and receives the R/T label. The layout's txtTableName{i}
                                        // view is held in txtTableNo and receives the stakes or
                                        // room name. UpdateOpenTableTab resolves txtTableName{i}
                                        // to update that same text.
                                        TextView txtTableName = v.FindViewById<TextView>(textViewResIdCount);
                                        TextView txtTableNo = v.FindViewById<TextView>(textViewResId);
                                        ImageView timer = v.FindViewById<ImageView>(IdTimer);
                                        FrameLayout flOpenTable = v.FindViewById<FrameLayout>(Id);

                                        // The timer image is not part of this check, and neither
                                        // is the card holder looked up further down.
                                        if (txtTableNo != null && flOpenTable != null && txtTableName != null)
                                        {
                                            flOpenTable.Visibility = ViewStates.Visible;
                                            // The timer image is hidden on every slot this pass
                                            // binds.
                                            timer.Visibility = ViewStates.Gone;
                                            // MTT rooms show a shortened room name, and every
                                            // other game type shows its blinds. Each kind is
                                            // numbered with its own counter, so the open games
                                            // ring, MTT, ring are labelled R1, T1, R2.
                                            if (data.roomInfo.gameType.Trim().ToUpper() == "MTT")
                                            {
                                                // Names longer than 8 characters keep their first 8
                                                // and gain "..", so "SundayMillion" becomes
                                                // "SundayMi..". A name of exactly 8 characters is
                                                // shown whole.
                                                string roomname = data.roomInfo.roomName.Length > 8 ? data.roomInfo.roomName.Substring(0, 8) + ".." : data.roomInfo.roomName;
                                                txtTableNo.Text = roomname;
                                                txtTableName.Text = string.Format("T{0}", mttCounter);
                                                mttCounter++;
                                            }
                                            else
                                            {
                                                // The stakes text is small blind, a slash, then big
                                                // blind, for example "0.5/1".
                                                txtTableNo.Text = data.roomInfo.smallBlindDecimal.ToString() + "/" + data.roomInfo.bigBlindDecimal.ToString();
                                                txtTableName.Text = string.Format("R{0}", raCounter);
                                                raCounter++;
                                            }

                                            // Both the slot and its text view carry the room name
                                            // in Tag. openTablesLayoutClick receives the slot
                                            // itself as sender.
                                            flOpenTable.Tag = data.RoomName;
                                            txtTableNo.Tag = data.RoomName;
                                            txtTableNo.Visibility = ViewStates.Visible;


                                            // The new lambda is stored in framehandler as well as
                                            // attached, which lets the next reset pass detach it
                                            // with -=.
                                            flOpenTable.Click += framehandler = (sender, e) =>
                                            {
                                                openTablesLayoutClick(sender, e);
                                            };

                                            txtTableNo.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                            txtTableName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                            txtTableNo.SetTextColor(Color.ParseColor("#FFFFFF"));

                                            // Blinking flags a room needing attention. It blinks
                                            // on the player's turn unless the player is sitting
                                            // out of an MTT or STT room, and it also blinks when
                                            // IsCpTimerRunning is set. Examples: my turn and
                                            // sitting out in a ring game blinks; my turn and
                                            // sitting out in MTT does not; not my turn with the
                                            // timer running blinks.
                                            bool enableBlinking = false;
                                            if (data.IsMyTurn)
                                            {
                                                if (data.IsSitOutModeActive)
                                                {
                                                    if (data.roomInfo.gameType.Trim().ToUpper() == "MTT" || data.roomInfo.gameType.Trim().ToUpper() == "STT")
                                                        enableBlinking = false;
                                                    else
                                                        enableBlinking = true;
                                                }
                                                else
                                                    enableBlinking = true;
                                            }
                                            else if (data.IsCpTimerRunning)
                                                enableBlinking = true;

                                            // The card holder is searched inside this slot's
                                            // FrameLayout, so each slot shows its own room's
                                            // cards.
                                            var CardHolderResId = this.mActivity.Resources.GetIdentifier("llCardHolder" + i.ToString(), "id", this.mActivity.PackageName);
                                            LinearLayout llCardHolder = flOpenTable.FindViewById<LinearLayout>(CardHolderResId);
                                            // With at least one hole card, the card row replaces
                                            // the stakes text. With an empty or null list, the
                                            // card row is hidden and the text set above stays
                                            // visible.
                                            if (data.ActiveHoleCards != null)
                                            {
                                                if (data.ActiveHoleCards.Count > 0)
                                                {
                                                    llCardHolder.Visibility = ViewStates.Visible;
                                                    txtTableNo.Visibility = ViewStates.Gone;
                                                    DisplayHoleCard(flOpenTable, data);
                                                }
                                                else
                                                {
                                                    llCardHolder.Visibility = ViewStates.Gone;
                                                }
                                            }
                                            else
                                            {
                                                llCardHolder.Visibility = ViewStates.Gone;
                                            }

                                            // Only rooms other than the one on screen (ROOMNAME)
                                            // can blink. The current room never blinks and instead
                                            // gets the orange background in the next branch.
                                            if (data.RoomName != ROOMNAME && enableBlinking)
                                            {
                                                // Alpha goes from 0 to 1 over 500 ms and then
                                                // reverses, repeating without end. The slot fades in
                                                // and out once per second until ClearAnimation is
                                                // called.
                                                Animation animation1 = new AlphaAnimation(0.0f, 1.0f);
                                                animation1.Interpolator = new DecelerateInterpolator();
                                                animation1.Duration = 500; //You can manage the blinking time with this parameter
                                                animation1.RepeatMode = RepeatMode.Reverse;
                                                animation1.RepeatCount = -1; // -1 = infinite repeated
                                                flOpenTable.StartAnimation(animation1);
                                            }
                                            else if (GlobalApp.Current.OpenGames.Count >= i && data.RoomName == ROOMNAME)
                                            {
                                                txtTableNo.SetTextColor(Color.ParseColor("#FFFFFF"));
                                                flOpenTable.SetBackgroundResource(Resource.Drawable.bg_btn_orange_round);
                                            }
                                            else
                                            {
                                                txtTableNo.SetTextColor(Color.ParseColor("#FFFFFF"));
                                                // A room that is not current and not blinking gets
                                                // the plain open-room background.
                                                flOpenTable.SetBackgroundResource(Resource.Drawable.bg_btn_openroom);
                                            }
                                        }
                                    }
                                }
                            }

                            // Extra tabs are bound only when OpenGameTabs is non-empty.
                            if (GlobalApp.Current.OpenGameTabs != null)
                            {
                                if (GlobalApp.Current.OpenGameTabs.Count > 0)
                                {
                                    // After the loop, raCounter is one more than the number of
                                    // non-MTT slots labelled above. With two ring tables it is 3.
                                    RegisterOpenTablesLVS(raCounter);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Any exception ends the pass and is only logged. Slots bound before the
                        // failure keep their new state, and the rest stay hidden from the reset
                        // loop.
                        LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "RegisterOpenTables");
                    }
                });
            }
        }

        /// <summary>
        /// Refreshes the single slot of roomName on the UI thread: its hole cards or stakes text,
        /// its blinking, and its background. The R/T label and the click handler are left as
        /// RegisterOpenTables set them. If the room is not in OpenGames, nothing changes.
        /// </summary>
        public void UpdateOpenTableTab(string roomName)
        {

            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (GlobalApp.Current.OpenGames != null)
                    {
                        if (GlobalApp.Current.OpenGames.Count > 0)
                        {
                            // String.Equals compares case-sensitively, so the name must match
                            // OpenGames exactly.
                            if (GlobalApp.Current.OpenGames.Any(r => r.RoomName.Equals(roomName)))
                            {
                                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "UpdateOpenTableTab", "Updating open table for roomName" + roomName, CurrentViewModel.RoomName);
                                var openGame = GlobalApp.Current.OpenGames.Where(r => r.RoomName.Equals(roomName)).FirstOrDefault();
                                GameModel data = openGame.model;
                                
                                // The slot number is the room's position in OpenGames plus one,
                                // which matches only while that order is unchanged since
                                // RegisterOpenTables last ran. For example, the third open game
                                // updates the flOpenTable3 slot.
                                var i = GlobalApp.Current.OpenGames.IndexOf(openGame) + 1;
                                string TableFrameLayoutId = "flOpenTable" + i.ToString();
                                // Only txtTableName{i} is resolved. That is the view
                                // RegisterOpenTables fills with stakes or room name, not the R/T
                                // label.
                                string TableTxtNameTextViewId = "txtTableName" + i.ToString();

                                int textViewResId = this.mActivity.Resources.GetIdentifier(TableTxtNameTextViewId, "id", this.mActivity.PackageName);
                                var Id = this.mActivity.Resources.GetIdentifier(TableFrameLayoutId, "id", this.mActivity.PackageName);
                                TextView txtTableNo = v.FindViewById<TextView>(textViewResId);
                                FrameLayout flOpenTable = v.FindViewById<FrameLayout>(Id);
                                if (txtTableNo != null && flOpenTable != null)
                                {
                                    var CardHolderResId = this.mActivity.Resources.GetIdentifier("llCardHolder" + i.ToString(), "id", this.mActivity.PackageName);
                                    LinearLayout llCardHolder = flOpenTable.FindViewById<LinearLayout>(CardHolderResId);
                                    // With cards, the card row replaces the text, as in
                                    // RegisterOpenTables.
                                    if (data.ActiveHoleCards != null && data.ActiveHoleCards.Count > 0)
                                    {
                                        llCardHolder.Visibility = ViewStates.Visible;
                                        txtTableNo.Visibility = ViewStates.Gone;
                                        DisplayHoleCard(flOpenTable, data);
                                    }
                                    else
                                    {
                                        // Without cards, the text is made visible again and
                                        // rewritten, since an earlier update may have hidden it
                                        // while cards were shown. MTT names use the same
                                        // 8-character cut.
                                        llCardHolder.Visibility = ViewStates.Gone;
                                        txtTableNo.Visibility = ViewStates.Visible;

                                        if (data.roomInfo.gameType.Trim().ToUpper() == "MTT")
                                        {
                                            txtTableNo.Text = data.roomInfo.roomName.Length > 8 ? data.roomInfo.roomName.Substring(0, 8) + ".." : data.roomInfo.roomName;
                                        }
                                        else
                                        {
                                            txtTableNo.Text = data.roomInfo.smallBlindDecimal.ToString() + "/" + data.roomInfo.bigBlindDecimal.ToString();
                                        }
                                    }

                                    // Same blink rule as RegisterOpenTables: the player's turn,
                                    // except when sitting out of an MTT or STT room, or a running
                                    // IsCpTimerRunning timer.
                                    bool enableBlinking = false;
                                    if (data.IsMyTurn)
                                    {
                                        if (data.IsSitOutModeActive)
                                        {
                                            if (data.roomInfo.gameType.Trim().ToUpper() == "MTT" || data.roomInfo.gameType.Trim().ToUpper() == "STT")
                                                enableBlinking = false;
                                            else
                                                enableBlinking = true;
                                        }
                                        else
                                            enableBlinking = true;
                                    }
                                    else if (data.IsCpTimerRunning)
                                        enableBlinking = true;

                                    if (data.RoomName != ROOMNAME && enableBlinking)
                                    {
                                        using (Animation animation1 = new AlphaAnimation(0.0f, 1.0f))
                                        {
                                            animation1.Interpolator = new DecelerateInterpolator();
                                            animation1.Duration = 500; //You can manage the blinking time with this parameter
                                            animation1.RepeatMode = RepeatMode.Reverse;
                                            animation1.RepeatCount = -1; // -1 = infinite repeated
                                            flOpenTable.StartAnimation(animation1);
                                        }
                                    }
                                    else
                                    {
                                        // This slot may still be blinking from an earlier update.
                                        // The full rebuild clears blinking in its reset loop, but
                                        // a single-slot update has to clear it here.
                                        flOpenTable.ClearAnimation();
                                        if (GlobalApp.Current.OpenGames.Count >= i && data.RoomName == ROOMNAME)
                                        {
                                            txtTableNo.SetTextColor(Color.ParseColor("#FFFFFF"));
                                            flOpenTable.SetBackgroundResource(Resource.Drawable.bg_btn_orange_round);
                                        }
                                        else
                                        {
                                            txtTableNo.SetTextColor(Color.ParseColor("#FFFFFF"));
                                            flOpenTable.SetBackgroundResource(Resource.Drawable.bg_btn_openroom);
                                        }  
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are only logged and leave the slot partly updated.
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "BindOpenTables");
                }
            });
        }

        /// <summary>
        /// Draws a room's hole cards into the card views inside frameLayout. It resets all five
        /// card positions, then fills position i+1 for each card i with the face text, the suit
        /// symbol, a text color and a background chosen by suit, card theme and fold state.
        /// </summary>
        private void DisplayHoleCard(FrameLayout frameLayout, GameModel model)
        {

            // score is used only for its CardMap lookups below.
            HandstrengthNew score = new HandstrengthNew();
            string color = string.Empty;
            // Cards start on the white background. Only the full-color-gloss theme switches to a
            // suit drawable, and only a fold switches to the folded drawable.
            int drawableId = Resource.Drawable.cardWhite;
            // Ids are resolved by name against the app package and searched within frameLayout, so
            // the views belong to the slot that was passed in.
            var HoleCardId = frameLayout.Resources.GetIdentifier("rlHoleCard1", "id", this.mActivity.PackageName);
            var HoleCardId1 = frameLayout.Resources.GetIdentifier("rlHoleCard2", "id", this.mActivity.PackageName);
            var HoleCardId2 = frameLayout.Resources.GetIdentifier("rlHoleCard3", "id", this.mActivity.PackageName);
            var HoleCardId3 = frameLayout.Resources.GetIdentifier("rlHoleCard4", "id", this.mActivity.PackageName);
            var HoleCardId4 = frameLayout.Resources.GetIdentifier("rlHoleCard5", "id", this.mActivity.PackageName);

            var HoleCardValueId = frameLayout.Resources.GetIdentifier("txtHoleCard1Value", "id", this.mActivity.PackageName);
            var HoleCardValueId1 = frameLayout.Resources.GetIdentifier("txtHoleCard2Value", "id", this.mActivity.PackageName);
            var HoleCardValueId2 = frameLayout.Resources.GetIdentifier("txtHoleCard3Value", "id", this.mActivity.PackageName);
            var HoleCardValueId3 = frameLayout.Resources.GetIdentifier("txtHoleCard4Value", "id", this.mActivity.PackageName);
            var HoleCardValueId4 = frameLayout.Resources.GetIdentifier("txtHoleCard5Value", "id", this.mActivity.PackageName);

            var HoleCardSuitId = frameLayout.Resources.GetIdentifier("txtHoleCard1Suit", "id", this.mActivity.PackageName);
            var HoleCardSuitId1 = frameLayout.Resources.GetIdentifier("txtHoleCard2Suit", "id", this.mActivity.PackageName);
            var HoleCardSuitId2 = frameLayout.Resources.GetIdentifier("txtHoleCard3Suit", "id", this.mActivity.PackageName);
            var HoleCardSuitId3 = frameLayout.Resources.GetIdentifier("txtHoleCard4Suit", "id", this.mActivity.PackageName);
            var HoleCardSuitId4 = frameLayout.Resources.GetIdentifier("txtHoleCard5Suit", "id", this.mActivity.PackageName);

            var HoleCardSuitIdBig = frameLayout.Resources.GetIdentifier("txtHoleCard1SuitBig", "id", this.mActivity.PackageName);
            var HoleCardSuitIdBig1 = frameLayout.Resources.GetIdentifier("txtHoleCard2SuitBig", "id", this.mActivity.PackageName);
            var HoleCardSuitIdBig2 = frameLayout.Resources.GetIdentifier("txtHoleCard3SuitBig", "id", this.mActivity.PackageName);
            var HoleCardSuitIdBig3 = frameLayout.Resources.GetIdentifier("txtHoleCard4SuitBig", "id", this.mActivity.PackageName);
            var HoleCardSuitIdBig4 = frameLayout.Resources.GetIdentifier("txtHoleCard5SuitBig", "id", this.mActivity.PackageName);

            // The first two positions become invisible and keep their layout space, while
            // positions 3 to 5 collapse. The loop then re-shows one position per card: two cards
            // show positions 1 and 2, four cards show 1 to 4.
            RelativeLayout rlHoleCard = frameLayout.FindViewById<RelativeLayout>(HoleCardId);
            rlHoleCard.Visibility = ViewStates.Invisible;

            RelativeLayout rlHoleCard1 = frameLayout.FindViewById<RelativeLayout>(HoleCardId1);
            rlHoleCard1.Visibility = ViewStates.Invisible;

            RelativeLayout rlHoleCard2 = frameLayout.FindViewById<RelativeLayout>(HoleCardId2);
            rlHoleCard2.Visibility = ViewStates.Gone;

            RelativeLayout rlHoleCard3 = frameLayout.FindViewById<RelativeLayout>(HoleCardId3);
            rlHoleCard3.Visibility = ViewStates.Gone;

            RelativeLayout rlHoleCard4 = frameLayout.FindViewById<RelativeLayout>(HoleCardId4);
            rlHoleCard4.Visibility = ViewStates.Gone;

            TextView txtHoleCardValue = frameLayout.FindViewById<TextView>(HoleCardValueId);
            TextView txtHoleCardValue1 = frameLayout.FindViewById<TextView>(HoleCardValueId1);
            TextView txtHoleCardValue2 = frameLayout.FindViewById<TextView>(HoleCardValueId2);
            TextView txtHoleCardValue3 = frameLayout.FindViewById<TextView>(HoleCardValueId3);
            TextView txtHoleCardValue4 = frameLayout.FindViewById<TextView>(HoleCardValueId4);

            TextView txtHoleCardSuit = frameLayout.FindViewById<TextView>(HoleCardSuitId);
            TextView txtHoleCardSuit1 = frameLayout.FindViewById<TextView>(HoleCardSuitId1);
            TextView txtHoleCardSuit2 = frameLayout.FindViewById<TextView>(HoleCardSuitId2);
            TextView txtHoleCardSuit3 = frameLayout.FindViewById<TextView>(HoleCardSuitId3);
            TextView txtHoleCardSuit4 = frameLayout.FindViewById<TextView>(HoleCardSuitId4);

            TextView txtHoleCardSuitBig = frameLayout.FindViewById<TextView>(HoleCardSuitIdBig);
            TextView txtHoleCardSuitBig1 = frameLayout.FindViewById<TextView>(HoleCardSuitIdBig1);
            TextView txtHoleCardSuitBig2 = frameLayout.FindViewById<TextView>(HoleCardSuitIdBig2);
            TextView txtHoleCardSuitBig3 = frameLayout.FindViewById<TextView>(HoleCardSuitIdBig3);
            TextView txtHoleCardSuitBig4 = frameLayout.FindViewById<TextView>(HoleCardSuitIdBig4);

            // Face values use the bold Oswald typeface, and both suit views use the card typeface
            // so the suit symbols render.
            txtHoleCardValue.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            txtHoleCardValue1.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            txtHoleCardValue2.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            txtHoleCardValue3.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
            txtHoleCardValue4.SetTypeface(typefaceOswald, TypefaceStyle.Bold);

            txtHoleCardSuit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuit1.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuit2.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuit3.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuit4.SetTypeface(typefaceCards, TypefaceStyle.Normal);

            txtHoleCardSuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuitBig1.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuitBig2.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuitBig3.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            txtHoleCardSuitBig4.SetTypeface(typefaceCards, TypefaceStyle.Normal);
            if (model.ActiveHoleCards != null)
            {
                for (int i = 0; i < model.ActiveHoleCards.Count; i++)
                {
                    var objCard = model.ActiveHoleCards.ElementAt(i);

                    // CardMap turns the raw suit and face values into strings. The suit string is
                    // upper-cased and matched against H, D, S and C, and the face string is shown
                    // upper-cased as the card value.
                    var cd = score.CardMap("suit", objCard.suit.value.ToString());
                    var cdf = score.CardMap("face", objCard.face.value.ToString());

                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "DisplayHoleCard", string.Format("Suit:{0},Face:{1}", cd.ToUpper(), cdf.ToUpper()), "SFSCOMM");

                    // Each case sets two things: color, the suit name later passed to
                    // GetSuitSymbol, and the shared CardThemeColor.color, read back for the text
                    // color below. If the suit letter matches no case, both keep whatever they
                    // held before.
                    switch (cd.ToUpper())
                    {
                        // Hearts (and spades below) have no four-color case. Full-color gloss
                        // gives the gloss color and a heart drawable, any other theme gives the
                        // classic color, and a folded hand gives the folded color.
                        case "H":
                            color = "heart";

                            if (!model.IsMeFolded)
                            {
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = HeartTheme.FullColorGloss;

                                    drawableId = Resource.Drawable.cardHeart3;
                                }
                                else
                                {

                                    CardThemeColor.color = HeartTheme.ClassicColor;
                                }
                            }
                            else
                            {
                                CardThemeColor.color = HeartTheme.FoldedColor;
                            }

                            break;
                        // Diamonds check the four-color deck first, then full-color gloss with its
                        // diamond drawable, and fall back to the classic color. A folded hand
                        // gives the folded color.
                        case "D":
                            color = "diamond";

                            if (!model.IsMeFolded)
                            {
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                {
                                    CardThemeColor.color = DiamondTheme.FourColorDeck;
                                }
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = DiamondTheme.FullColorGloss;

                                        drawableId = Resource.Drawable.cardDiamond3;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = DiamondTheme.ClassicColor;
                                    }
                                }
                            }
                            else
                            {
                                CardThemeColor.color = DiamondTheme.FoldedColor;
                            }

                            break;
                        // Spades follow the same rule as hearts: the gloss color and spade
                        // drawable for full-color gloss, otherwise the classic color, and the
                        // folded color when folded.
                        case "S":
                            color = "spade";

                            if (!model.IsMeFolded)
                            {
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                {
                                    CardThemeColor.color = SpadeTheme.FullColorGloss;

                                    drawableId = Resource.Drawable.cardSpade3;
                                }
                                else
                                {
                                    CardThemeColor.color = SpadeTheme.ClassicColor;
                                }
                            }
                            else
                            {
                                CardThemeColor.color = SpadeTheme.FoldedColor;
                            }

                            break;
                        // Clubs follow the same order as diamonds: four-color deck, then
                        // full-color gloss with its club drawable, then classic color, and the
                        // folded color when folded.
                        case "C":
                            color = "club";

                            if (!model.IsMeFolded)
                            {
                                if (CardThemeColor.currentTheme.Equals(CardSettings.FourColorDeck))
                                {
                                    CardThemeColor.color = ClubTheme.FourColorDeck;
                                }
                                else
                                {
                                    if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
                                    {
                                        CardThemeColor.color = ClubTheme.FullColorGloss;

                                        drawableId = Resource.Drawable.cardClub3;
                                    }
                                    else
                                    {
                                        CardThemeColor.color = ClubTheme.ClassicColor;
                                    }
                                }
                            }
                            else
                            {
                                CardThemeColor.color = ClubTheme.FoldedColor;
                            }

                            break;
                    }

                    // Folding overrides the background for every suit and theme, replacing any
                    // gloss drawable chosen above.
                    if (model.IsMeFolded)
                    {
                        drawableId = Resource.Drawable.cardWhiteFolded;
                    }

                    // Card i uses the position numbered i + 1, so i = 2 fills rlHoleCard3,
                    // txtHoleCard3Value, txtHoleCard3Suit and txtHoleCard3SuitBig.
                    var HoleCardResId = frameLayout.Resources.GetIdentifier("rlHoleCard" + (i + 1).ToString(), "id", this.mActivity.PackageName);
                    var HoleCardValueResId = frameLayout.Resources.GetIdentifier("txtHoleCard" + (i + 1).ToString() + "Value", "id", this.mActivity.PackageName);
                    var HoleCardSuitResId = frameLayout.Resources.GetIdentifier("txtHoleCard" + (i + 1).ToString() + "Suit", "id", this.mActivity.PackageName);
                    var HoleCardSuitBigResId = frameLayout.Resources.GetIdentifier("txtHoleCard" + (i + 1).ToString() + "SuitBig", "id", this.mActivity.PackageName);

                    // GetIdentifier returns 0 for an unknown name. A card is drawn only when all
                    // four of its views exist, so cards with no matching position, such as a sixth
                    // card, are skipped.
                    if (HoleCardResId > 0 && HoleCardValueResId > 0 && HoleCardSuitResId > 0 && HoleCardSuitBigResId > 0)
                    {
                        RelativeLayout HoleCurrentCard = frameLayout.FindViewById<RelativeLayout>(HoleCardResId);
                        HoleCurrentCard.Visibility = ViewStates.Visible;
                        HoleCurrentCard.SetBackgroundResource(drawableId);

                        TextView txtCurrenHoleCardValue2 = frameLayout.FindViewById<TextView>(HoleCardValueResId);
                        txtCurrenHoleCardValue2.Text = cdf.ToUpper();
                        // The text color comes from CardThemeColor.color as set by the switch for
                        // this card, so that assignment must happen before these reads.
                        txtCurrenHoleCardValue2.SetTextColor(Color.ParseColor(CardThemeColor.color));

                        TextView txtCurrenHoleCardSuit2 = frameLayout.FindViewById<TextView>(HoleCardSuitResId);
                        // The small and big suit views both show the symbol for the same suit
                        // name.
                        txtCurrenHoleCardSuit2.Text = GetSuitSymbol(color);
                        txtCurrenHoleCardSuit2.SetTextColor(Color.ParseColor(CardThemeColor.color));

                        TextView txtCurrenHoleCardSuitBig = frameLayout.FindViewById<TextView>(HoleCardSuitBigResId);
                        txtCurrenHoleCardSuitBig.Text = GetSuitSymbol(color);
                        txtCurrenHoleCardSuitBig.SetTextColor(Color.ParseColor(CardThemeColor.color));
                    }
                }
            }
        }

        /// <summary>
        /// Returns a display name for a room. The configId variable of the SmartFox room named
        /// roomName is looked up in the ring-game or tournament list, and that entry's Remarks is
        /// returned; otherwise the current room's own name is used. The result is an empty string
        /// when CurrentViewModel is null or its game type is neither ring nor MTT.
        /// </summary>
        string GetFullRoomName(string roomName)
        {
            int configId = -1;
            string roomNameFull = string.Empty;
            if (CurrentViewModel != null)
            {
                // The named room's "configId" room variable replaces the initial -1.
                configId = Convert.ToInt32(GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName).GetVariable("configId").GetIntValue());
                // The branch follows the current view model's game type, not the named room's. The
                // comparison trims but does not change case, so the value must match
                // GlobalApp.Current.RING or "MTT" exactly.
                if (CurrentViewModel.roomInfo.gameType.Trim() == GlobalApp.Current.RING)
                {
                    if ((GlobalApp.Current.RingGamesList != null) && (configId != -1))
                    {
                        // An entry whose Id equals configId supplies its Remarks. With no such
                        // entry, the current room's roomName is used.
                        if (GlobalApp.Current.RingGamesList.Exists(a => a.Id == configId))
                        {
                            roomNameFull = GlobalApp.Current.RingGamesList.Find(a => a.Id == configId).Remarks;
                        }
                        else
                        {
                            roomNameFull = CurrentViewModel.roomInfo.roomName;
                        }
                    }
                    else
                    {
                        roomNameFull = CurrentViewModel.roomInfo.roomName;
                    }
                }
                else if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT")
                {

                    // Tournament rooms resolve the same way against TourneyList, falling back to
                    // the current room's roomName.
                    if ((GlobalApp.Current.TourneyList != null) && (configId != -1))
                    {
                        if (GlobalApp.Current.TourneyList.Exists(a => a.Id == configId))
                        {
                            roomNameFull = GlobalApp.Current.TourneyList.Find(a => a.Id == configId).Remarks;
                        }
                        else
                        {
                            roomNameFull = CurrentViewModel.roomInfo.roomName;
                        }
                    }
                    else
                    {
                        roomNameFull = CurrentViewModel.roomInfo.roomName;
                    }
                }

            }
            // Stays empty unless one of the two game-type branches above ran.
            return roomNameFull;
        }

    }
}
