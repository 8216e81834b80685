/*
 * Decorates seat views with player badges and note-coloured borders, and plays emoji and
 * thrown-item ("send item") animations between seats. DisplayPlayerProIcons decides the badges and
 * border for one seat and draws the border through SetNoteColorOnSeat; UpdateNotes reruns it on
 * the UI thread when one player's notes change. OnEmoji and OnSendItem move to the UI thread,
 * record the animation in CurrentViewModel's seat-keyed maps, and play frame animations through
 * ShowSeatAnimation; a thrown item first flies between two seats and hands off to
 * ShowSeatAnimation on the target when the flight ends. The Stop methods undo this by clearing
 * view animations, hiding containers and disposing view-model entries, and BB_Stack(seat, false)
 * reverses the BB_Stack(seat, true) calls made for other players' seats. Seat views are found by
 * building names such as "RLSeatHolder" plus the seat number and resolving them with
 * Resources.GetIdentifier.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Animations;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.SpadeIcons;
using MonoPoker.Utilities;
using System;
using System.Linq;
using System.Timers;
using poker;
using SupportFragment = Android.Support.V4.App.Fragment;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : SupportFragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Draws badges and the note border for one seat. The local PlayerProDetailEntiry only
        /// gathers flags; of these, only isNotes and noteColor are read back later in this method.
        /// Any exception is logged by message only, so one bad seat does not stop the caller.
        /// </summary>
        public void DisplayPlayerProIcons(Seat seat, RelativeLayout RLSeatHolder_View)
        {
            try
            {
                // This reset runs before the anonymous-table check, so on an anonymous table the
                // method stops after it and sets no badges or border.
                ResetPlayerProIcons(RLSeatHolder_View);

                if (!CurrentViewModel.roomInfo.isAnonynounsTable)
                {
                    PlayerProDetailEntiry pro = new PlayerProDetailEntiry();
                    pro.playerId = seat.playerId;

                    //SpadeUsers
                    if (GlobalApp.Current != null && GlobalApp.Current.SpadeUsers != null && GlobalApp.Current.SpadeUsers.Count > 0)
                    {
                        // This sets only the local flag. Whether the spade badge is shown is
                        // decided separately by IsSpadeUser on the next check.
                        if (GlobalApp.Current.SpadeUsers.Any(x => x.UserId == seat.playerId))
                        {
                            pro.isSpadePlayer = true;
                        }
                        if (IsSpadeUser(seat.playerId))
                        {
                            RLSeatHolder_View.FindViewById<ImageView>(Resource.Id.imgSpade).Visibility = ViewStates.Visible;
                        }
                    }

                    // Same pattern as the spade block: Contains sets the local flag, and
                    // IsElrorioRecognizedUser alone decides the visibility of imgElrorio52.
                    if (GlobalApp.Current != null && GlobalApp.Current.elrorio52RecognizePlayers != null && GlobalApp.Current.elrorio52RecognizePlayers.Count > 0)
                    {
                        if (GlobalApp.Current.elrorio52RecognizePlayers.Contains(seat.playerId))
                        {
                            pro.isElrorio52Recognition = true;
                        }
                        if (IsElrorioRecognizedUser(seat.playerId))
                        {
                            RLSeatHolder_View.FindViewById<ImageView>(Resource.Id.imgElrorio52).Visibility = ViewStates.Visible;
                        }
                    }


                    //Notes Players
                    if (GlobalApp.Current != null && GlobalApp.Current.notePlayerList != null && GlobalApp.Current.notePlayerList.Count > 0)
                    {
                        // seatActive holds a resource name, not an id. It is resolved inside this
                        // seat holder, so llActiveSeat can be null if that holder has no such
                        // view; SetNoteColorOnSeat skips the assignment in that case.
                        int resource_id = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                        LinearLayout llActiveSeat = RLSeatHolder_View.FindViewById<LinearLayout>(resource_id);

                        // There are three outcomes. A noted player gets the colour of the first
                        // matching note, with the turn outline if it is their turn. An un-noted
                        // player on turn gets a purple turn outline. Anyone else gets white.
                        if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == seat.playerId))
                        {
                            pro.isNotes = true;
                            // FirstOrDefault cannot be null here because the Any check above
                            // already found a matching entry.
                            pro.noteColor = GlobalApp.Current.notePlayerList.Where(u => u.opponentId == seat.playerId).FirstOrDefault().color;
                        }
                        else if (seat.playerId == CurrentViewModel.CurrentTurnPlayerId)
                        {
                            SetNoteColorOnSeat(llActiveSeat, (int)NoteEnum.Purple, true);
                        }
                        else
                        {
                            SetNoteColorOnSeat(llActiveSeat, (int)NoteEnum.White);
                        }
                        // The noted case is drawn after the if/else chain so it overrides it and
                        // also shows the imgNoted badge.
                        if (pro.isNotes)
                        {
                            SetNoteColorOnSeat(llActiveSeat, pro.noteColor, seat.playerId == CurrentViewModel.CurrentTurnPlayerId);
                            RLSeatHolder_View.FindViewById<ImageView>(Resource.Id.imgNoted).Visibility = ViewStates.Visible;
                        }


                    }
                    else
                    {
                        // With no note list, or an empty one, the border is always plain white,
                        // even on the current player's turn.
                        int resource_id = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
                        LinearLayout llActiveSeat = RLSeatHolder_View.FindViewById<LinearLayout>(resource_id);
                        SetNoteColorOnSeat(llActiveSeat, (int)NoteEnum.White);
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }

        }
        /// <summary>
        /// Builds the seat border. A new shapeSeatHighlight with a 4px stroke in the note colour is
        /// assigned on every call. When isTurn is set, the shared fields fromDrawable and
        /// toDrawable are also prepared. Errors are logged and swallowed.
        /// </summary>
        public void SetNoteColorOnSeat(LinearLayout llActiveSeat, int noteColor, bool isTurn = false)
        {
            try
            {
                // Anonymous tables hide note colours, so whatever colour was passed is replaced by
                // white.
                if (CurrentViewModel.roomInfo.isAnonynounsTable)
                {
                    noteColor = (int)NoteEnum.White;
                }
                if (isTurn)
                {
                    // fromDrawable is created only once, but its stroke is set again on every turn
                    // call so it follows the current note colour.
                    if (fromDrawable == null)
                    {
                        fromDrawable = new GradientDrawable();
                        fromDrawable.SetShape(ShapeType.Rectangle);
                        fromDrawable.SetColor(Color.Black);
                        fromDrawable.SetCornerRadius(10);
                    }
                    // The comparison works on the enum's integer values. For example, noteColor
                    // equal to White falls through to Purple, while any colour above White is kept
                    // as the stroke.
                    fromDrawable.SetStroke(5, Utility.GetNoteColor(noteColor > (int)NoteEnum.White ? noteColor : (int)NoteEnum.Purple));


                    // toDrawable is built once with a fixed white 4px stroke and is never restyled
                    // here.
                    if (toDrawable == null)
                    {
                        toDrawable = new GradientDrawable();
                        toDrawable.SetShape(ShapeType.Rectangle);
                        toDrawable.SetColor(Color.Black);
                        toDrawable.SetStroke(4, Utility.GetNoteColor((int)NoteEnum.White));
                        toDrawable.SetCornerRadius(10);
                    }

                }
                // A fresh drawable is made every time and replaces the previous one in the field,
                // so an earlier border is never mutated in place.
                shapeSeatHighlight = new GradientDrawable();
                shapeSeatHighlight.SetShape(ShapeType.Rectangle);
                shapeSeatHighlight.SetColor(Color.Black);
                shapeSeatHighlight.SetStroke(4, Utility.GetNoteColor(noteColor));
                shapeSeatHighlight.SetCornerRadius(10);

                if (llActiveSeat != null)
                {
                    llActiveSeat.Background = shapeSeatHighlight;
                }
            }

            catch (Exception e)
            {
                LogManager.WriteToFile(e.Message);
            }
        }

        /// <summary>
        /// Only positive ids do anything, so the default of 0 is a no-op. The id is kept in
        /// userPlayerIdNotes before the notes request for this room is sent, and a "Notes_Clicked"
        /// AppsFlyer event is logged.
        /// </summary>
        internal void SendNotePopupRequest(int playerId = 0)
        {
            if (playerId > 0)
            {
                 userPlayerIdNotes = playerId;

                GameController.Current.GetNotesByUser(playerId, CurrentViewModel.RoomName);
                GlobalApp.Current.RegisterAppsFlyerEvent("Notes_Clicked", GameApplication.Current.ApplicationContext);
            }
        }

        /// <summary>
        /// Runs on the UI thread because view lookups and visibility changes must happen there.
        /// </summary>
        internal void UpdateNotes(int playerId)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Only occupied seats match. If the player appears more than once, the first
                    // matching seat is used.
                    Seat seat = CurrentViewModel.Seats.Where(s => s.playerId == playerId && s.occupied).FirstOrDefault();

                    // Nothing is redrawn while the winner sequence is running (IsWinnerExecuting),
                    // or when no valid seat (seatId > 0) was found.
                    if (seat != null && seat.seatId > 0 && !CurrentViewModel.IsWinnerExecuting)
                    {
                        string RLSeatHolder = "RLSeatHolder" + seat.seatId.ToString();
                        int resource_id = mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);

                        RelativeLayout RLSeatHolder_View = v.FindViewById<RelativeLayout>(resource_id);

                        DisplayPlayerProIcons(seat, RLSeatHolder_View);
                    }
                }
                catch (Exception ex)
                { LogManager.WriteToFile(LogManager.LogTags.NOTES, ex, "UpdateNotes"); }
            });
        }

        /// <summary>
        /// Both ids must be positive, otherwise the call is ignored. The emoji is recorded in the
        /// view model before its frames are loaded and played, and the seat popup is refreshed
        /// afterwards so its buttons match the new state.
        /// </summary>
        public void OnEmoji(int emojiId, int localSeatId)
        {

            if (localSeatId > 0 && emojiId > 0)
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        CurrentViewModel.UpdateEmojiMap(localSeatId, false);
                        AnimationType currentAnim = AnimationCollection.GetAnimType(emojiId);
                        AnimationsContainer.getInstance().LoadAnimation(currentAnim, mActivity);
                        // Cancels any thrown item still flying toward this seat before the emoji
                        // takes over the seat's animation area.
                        StopMoveAnim(localSeatId);
                        ShowSeatAnimation(localSeatId, currentAnim);
                        UpdateSeatOptions(localSeatId);
                    }

                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.EMOJI, e, "OnEmoji");
                    }
                });
            }

        }
        /// <summary>
        /// Plays a frame animation on one seat. If the seat holder is not found, nothing happens.
        /// There is no try/catch here, so exceptions reach the callers, OnEmoji and the flight-end
        /// handler in OnSendItem, which both catch and log.
        /// </summary>
        void ShowSeatAnimation(int localSeatId, AnimationType currentAnim, bool isFlipAnimation = false)
        {

            {
                string RLSeatHolder = "RLSeatHolder" + localSeatId.ToString();
                int resource_id = mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);
                RelativeLayout RLSeatHolder_View = v.FindViewById<RelativeLayout>(resource_id);
                if (RLSeatHolder_View != null)
                {
                    // The child view names (llSeatEmoji, flAnimSeat, flAnimElrorio, imgAnimSeat,
                    // imgAnimElrorio) are fields holding resource names and are resolved within
                    // this seat's holder.
                    int llId = mActivity.Resources.GetIdentifier(llSeatEmoji, "id", mActivity.PackageName);
                    int flSeatId = mActivity.Resources.GetIdentifier(flAnimSeat, "id", mActivity.PackageName);
                    int flElrorioId = mActivity.Resources.GetIdentifier(flAnimElrorio, "id", mActivity.PackageName);
                    int imgAnimSeatId = mActivity.Resources.GetIdentifier(imgAnimSeat, "id", mActivity.PackageName);
                    int imgAnimElrorioId = mActivity.Resources.GetIdentifier(imgAnimElrorio, "id", mActivity.PackageName);

                    LinearLayout seatEmojiContainer = RLSeatHolder_View.FindViewById<LinearLayout>(llId);
                    FrameLayout animSeatContainer = RLSeatHolder_View.FindViewById<FrameLayout>(flSeatId);
                    FrameLayout animElrorioContainer = RLSeatHolder_View.FindViewById<FrameLayout>(flElrorioId);
                    ImageView imgAnimSeatContainer = RLSeatHolder_View.FindViewById<ImageView>(imgAnimSeatId);
                    ImageView imgAnimElrorioContainer = RLSeatHolder_View.FindViewById<ImageView>(imgAnimElrorioId);
                    // The emoji container is shown and both animation frames are hidden, so only
                    // the frame chosen below becomes visible.
                    seatEmojiContainer.Visibility = ViewStates.Visible;
                    animSeatContainer.Visibility = ViewStates.Invisible;
                    animElrorioContainer.Visibility = ViewStates.Invisible;
                    // The seat's previous frame animation is disposed and both image views are
                    // cleared first, so a new emoji or item replaces rather than overlaps the old
                    // one.
                    CurrentViewModel.DisposeRunningAnim(localSeatId);
                    imgAnimSeatContainer.ClearAnimation();
                    imgAnimElrorioContainer.ClearAnimation();
                    FramesSequenceAnimation run_anim;
                    // FPS and duration come from AnimationCollection per animation type, so every
                    // type keeps its own timing.
                    int FPS = AnimationCollection.GetAnimFPS(currentAnim);
                    int Duration = AnimationCollection.GetAnimDuration(currentAnim);
                    // Your own seat plays in the seat frame; any other seat plays in the Elrorio
                    // frame and calls BB_Stack(true), which the stop listener undoes with
                    // BB_Stack(false).
                    if (localSeatId == GetSeatId(GlobalApp.Current.GetMyPlayerId))
                    {
                        animSeatContainer.Visibility = ViewStates.Visible;
                        run_anim = AnimationsContainer.getInstance().createAnimation(imgAnimSeatContainer, currentAnim, FPS, Duration);
                        run_anim.isFlipAnimation = isFlipAnimation;
                        run_anim.start();

                    }
                    else
                    {

                        animElrorioContainer.Visibility = ViewStates.Visible;
                        BB_Stack(localSeatId, true);
                        run_anim = AnimationsContainer.getInstance().createAnimation(imgAnimElrorioContainer, currentAnim, FPS, Duration);
                        run_anim.isFlipAnimation = isFlipAnimation;
                        run_anim.start();
                    }
                    // The animation is registered under the seat id, the same key
                    // DisposeRunningAnim and StopSeatAnim use to end it early.
                    CurrentViewModel.AddSeatRunningAnim(run_anim, localSeatId);
                    // Runs when the frame sequence stops. It disposes the registration, refreshes
                    // the popup, hides all three containers and calls BB_Stack(false); that call
                    // happens for both branches, including your own seat.
                    run_anim.OnAnimationStoppedListener = delegate
                       {
                           CurrentViewModel.DisposeRunningAnim(localSeatId);
                           UpdateSeatOptions(localSeatId);
                           imgAnimSeatContainer.ClearAnimation();
                           imgAnimElrorioContainer.ClearAnimation();
                           seatEmojiContainer.Visibility = ViewStates.Invisible;
                           animSeatContainer.Visibility = ViewStates.Invisible;
                           animElrorioContainer.Visibility = ViewStates.Invisible;
                           BB_Stack(localSeatId, false);
                       };

                }


            }



        }

        /// <summary>
        /// Starts only if all ids are positive, the target seat currently allows emojis, and
        /// sendItemMap holds fewer than 9 entries. The flying image is picked by number: with 2
        /// entries already present, count is 3 and view imgSendItemEmojiAnim3 is used, so numbers
        /// run from 1 to 9.
        /// </summary>
        public void OnSendItem(int fromSeatId, int toSeatId, int sendItemId)
        {
            if (fromSeatId > 0 && toSeatId > 0 && sendItemId > 0 && CurrentViewModel.sendItemMap.Count() < 9 && CurrentViewModel.IsEmojiEnable(toSeatId))
            {
                mActivity.RunOnUiThread(() =>
                {

                    try
                    {
                        string sendItemEmojiImgView = "imgSendItemEmojiAnim";
                        int count = CurrentViewModel.sendItemMap.Count() + 1;
                        string imgSendItemId = sendItemEmojiImgView + count.ToString();
                        string refRLSeatHolderFrom = "RLSeatHolder" + fromSeatId.ToString();
                        string refRLSeatHolderTo = "RLSeatHolder" + toSeatId.ToString();
                        int refRLSeatHolderFromId = mActivity.Resources.GetIdentifier(refRLSeatHolderFrom, "id", mActivity.PackageName);
                        int refRLSeatHolderToId = mActivity.Resources.GetIdentifier(refRLSeatHolderTo, "id", mActivity.PackageName);
                        RelativeLayout RLSeatHolderFrom = v.FindViewById<RelativeLayout>(refRLSeatHolderFromId);
                        RelativeLayout RLSeatHolderTo = v.FindViewById<RelativeLayout>(refRLSeatHolderToId);
                        int imgSendItemIden = mActivity.Resources.GetIdentifier(imgSendItemId, "id", mActivity.PackageName);
                        ImageView imgSendItem = v.FindViewById<ImageView>(imgSendItemIden);
                        // If either seat holder is missing, the call ends here silently with no
                        // state changed.
                        if (RLSeatHolderFrom != null && RLSeatHolderTo != null)
                        {
                            // GetLocationInWindow fills each array with window x at [0] and y at
                            // [1].
                            int[] locationFrom = new int[2];
                            int[] locationTo = new int[2];
                            int localSeatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
                            int imgAnimSeatId = mActivity.Resources.GetIdentifier(imgAnimSeat, "id", mActivity.PackageName);
                            int imgAnimElrorioId = mActivity.Resources.GetIdentifier(imgAnimElrorio, "id", mActivity.PackageName);
                            // Your own seat uses the imgAnimSeat view and other seats use
                            // imgAnimElrorio; start and end points are read from whichever of
                            // those the seat shows. Only throws from your own seat reduce
                            // sendItemLeftCount.
                            if (fromSeatId == localSeatId)
                            {
                                RLSeatHolderFrom.FindViewById<ImageView>(imgAnimSeatId).GetLocationInWindow(locationFrom);
                                CurrentViewModel.sendItemLeftCount--;
                            }
                            else
                            {
                                RLSeatHolderFrom.FindViewById<ImageView>(imgAnimElrorioId).GetLocationInWindow(locationFrom);
                            }
                            if (toSeatId == localSeatId)
                            {
                                RLSeatHolderTo.FindViewById<ImageView>(imgAnimSeatId).GetLocationInWindow(locationTo);
                            }
                            else
                            {
                                RLSeatHolderTo.FindViewById<ImageView>(imgAnimElrorioId).GetLocationInWindow(locationTo);
                                // BB_Stack(true) is applied only when the target is another
                                // player's seat. StopMoveAnim or the seat animation's stop
                                // listener later reverses it with BB_Stack(false).
                                BB_Stack(toSeatId, true);
                            }
                            imgSendItem.Visibility = ViewStates.Visible;
                            /// stop previous anm
                            CurrentViewModel.DisposeRunningAnim(toSeatId);
                            // Any earlier flight toward this seat is disposed as well, so one seat
                            // never has two flights registered.
                            CurrentViewModel.DisposeMoveAnim(toSeatId);
                            imgSendItem.ClearAnimation();
                            // The target seat is recorded in sendItemMap. The flight-end handler
                            // checks this entry, so clearing the map cancels the hand-off.
                            CurrentViewModel.UpdateSendItemMap(toSeatId, false);
                            AnimationType currentAnim = AnimationCollection.GetSendItemAnimType(sendItemId);
                            AnimationEffectType animEffect = AnimationCollection.GetAnimEffect(currentAnim);
                            AnimationsContainer.getInstance().LoadAnimation(currentAnim, mActivity);
                            UpdateSeatOptions(toSeatId);
                            // Rotation is reset because the ANGLE case below sets it on these
                            // reused image views.
                            imgSendItem.Rotation = 0;
                            imgSendItem.SetImageResource(AnimationCollection.GetAnimMoveImage(currentAnim, mActivity));
                            // The view's name is stored for the target seat. StopMoveAnim reads a
                            // name from moveAnimList by seat id to find and cancel a flight.
                            CurrentViewModel.AddMoveRunningAnim(imgSendItemId, toSeatId);

                            bool isFlipAnimation = false;
                            var animationSet = new AnimationSet(true);
                            // The window coordinates are passed as X and Y deltas. The flight
                            // takes 800 ms at constant speed, and FillAfter keeps the image at the
                            // end point until the animation is cleared.
                            var animation = new TranslateAnimation(locationFrom[0], locationTo[0], locationFrom[1], locationTo[1]);
                            animation.Duration = 800;
                            animation.FillEnabled = true;
                            animation.FillAfter = true;
                            animation.Interpolator = new LinearInterpolator();
                            animationSet.FillEnabled = true;
                            animationSet.FillAfter = true;
                            animationSet.Duration = 800;
                            animationSet.Interpolator = new LinearInterpolator();
                            // For FLIP items, a target further right (larger window x) mirrors the
                            // bitmap horizontally. isFlipAnimation is then set and passed on to
                            // the seat animation.
                            if (animEffect == AnimationEffectType.FLIP)
                            {
                                if (locationTo[0] > locationFrom[0])
                                {
                                    isFlipAnimation = true;
                                    var drawable = (BitmapDrawable)imgSendItem.Drawable;
                                    imgSendItem.SetImageBitmap(flipImage(drawable.Bitmap));
                                }

                            }
                            else if (animEffect == AnimationEffectType.SPIN)
                            {
                                // A spin runs 360 to 0 degrees by default. For a target to the
                                // right it runs 0 to 360 and the image is mirrored, for example
                                // when flying from x=100 to x=600.
                                float fromDegree = 360;
                                float toDegree = 0;
                                if (locationTo[0] > locationFrom[0])
                                {
                                    fromDegree = 0;
                                    toDegree = 360;
                                    isFlipAnimation = true;
                                    var drawable = (BitmapDrawable)imgSendItem.Drawable;
                                    imgSendItem.SetImageBitmap(flipImage(drawable.Bitmap));
                                }
                                var rotateAnim = new RotateAnimation(fromDegree, toDegree, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
                                rotateAnim.Duration = 700;
                                rotateAnim.Interpolator = new LinearInterpolator();
                                // Each turn takes 700 ms and repeats without end. The spin stops
                                // only when the image's animation is cleared, either by the end
                                // handler or by StopMoveAnim.
                                rotateAnim.RepeatCount = Animation.Infinite;
                                rotateAnim.FillEnabled = true;
                                rotateAnim.FillAfter = true;
                                animationSet.AddAnimation(rotateAnim);
                            }
                            else if (animEffect == AnimationEffectType.ANGLE)
                            {
                                // The image is tilted along the flight line: atan2(dy, dx) in
                                // degrees plus 38. For example, from (100,500) to (400,500) gives
                                // 0 + 38 = 38 degrees, and straight down gives 90 + 38 = 128
                                // degrees.
                                float degree = (float)((Math.Atan2(locationTo[1] - locationFrom[1], locationTo[0] - locationFrom[0]) * 180 / Math.PI) + 38f);
                                imgSendItem.Rotation = degree;
                            }

                            // The translation is added last, and the end handler is attached to it
                            // rather than to the set, so the hand-off fires when the 800 ms flight
                            // ends.
                            animationSet.AddAnimation(animation);
                            imgSendItem.StartAnimation(animationSet);
                            animation.AnimationEnd += (object a, Animation.AnimationEndEventArgs b) =>
                            {
                                 try
                                {
                                    // If StopSendItemEmoji has cleared sendItemMap in the
                                    // meantime, the seat animation is not started.
                                    if (CurrentViewModel.sendItemMap.ContainsKey(toSeatId))
                                    {
                                        CurrentViewModel.DisposeMoveAnim(toSeatId);
                                        imgSendItem.ClearAnimation();
                                        imgSendItem.Visibility = ViewStates.Invisible;
                                        // The flight image is hidden and the same animation type
                                        // plays on the target seat, carrying the mirror flag from
                                        // the flight.
                                        ShowSeatAnimation(toSeatId, currentAnim, isFlipAnimation);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, ex, "OnSendItem:AnimationEnd");
                                }
                            };
                        }
                    }

                    catch (Exception e)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "OnSendItem");
                    }
                });
            }
        }

        /// <summary>
        /// Refreshes the popup only when it is open for this seat. Both toggles are re-read from
        /// the view model and then applied.
        /// </summary>
        private void UpdateSeatOptions(int seatId)
        {

            try
            {
                if (popwindow != null && popwindow.seatId == seatId)
                {
                    popwindow.IsSendItemEnable = CurrentViewModel.IsSendItemEnable(seatId);
                    popwindow.IsExpressionsEnable = CurrentViewModel.IsEmojiEnable(seatId);
                    popwindow.EnableDisbaleSendItem();
                    popwindow.EnableDisbaleExpression();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "UpdateSeatOptions");
            }
        }
        /// <summary>
        /// This overload refreshes whichever seat the popup currently shows.
        /// </summary>
        private void UpdateSeatOptions()
        {
            try
            {
                if (popwindow != null)
                {
                    popwindow.IsSendItemEnable = CurrentViewModel.IsSendItemEnable(popwindow.seatId);
                    popwindow.IsExpressionsEnable = CurrentViewModel.IsEmojiEnable(popwindow.seatId);
                    popwindow.EnableDisbaleSendItem();
                    popwindow.EnableDisbaleExpression();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "UpdateSeatOptions");
            }

        }
        /// <summary>
        /// PreScale(-1, 1) mirrors the bitmap horizontally into a new bitmap of the same size, with
        /// filtering on. If that fails, the original bitmap is returned unchanged.
        /// </summary>
        Bitmap flipImage(Bitmap image_bitmap)
        {
            try
            {
                Matrix matrix = new Matrix();
                matrix.PreScale(-1, 1);
                return Bitmap.CreateBitmap(image_bitmap, 0, 0, image_bitmap.Width, image_bitmap.Height, matrix, true);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "flipImage");
                return image_bitmap;
            }
        }
        /// <summary>
        /// The flags choose what to stop. Each recorded seat is stopped by index, and the map is
        /// cleared only after the loop. Items stop both the flight and the seat frames; emojis stop
        /// only the seat frames.
        /// </summary>
        public void StopSendItemEmoji(bool isSendItemStop = true, bool isEmojiStop = true)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {

                    if (isSendItemStop && CurrentViewModel.sendItemMap.Count > 0)
                    {
                        for (int i = 0; i < CurrentViewModel.sendItemMap.Count; i++)
                        {
                            int seatId = CurrentViewModel.sendItemMap.Keys.ElementAt(i);
                            StopMoveAnim(seatId);
                            StopSeatAnim(seatId);
                        }
                        CurrentViewModel.sendItemMap.Clear();

                    }

                    if (isEmojiStop && CurrentViewModel.emojiMap.Count > 0)
                    {
                        for (int i = 0; i < CurrentViewModel.emojiMap.Count; i++)
                        {
                            int seatId = CurrentViewModel.emojiMap.Keys.ElementAt(i);
                            StopSeatAnim(seatId);
                        }
                        CurrentViewModel.emojiMap.Clear();
                    }

                }

                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "StopSendItemEmoji");
                }
            });
        }

        /// <summary>
        /// Hides all three animation containers and clears both image views for the seat.
        /// DisposeRunningAnim still runs when the seat holder cannot be found.
        /// </summary>
        public void StopSeatAnim(int seatId)
        {
            try
            {
                string RLSeatHolder = "RLSeatHolder" + seatId.ToString();
                int resource_id = mActivity.Resources.GetIdentifier(RLSeatHolder, "id", mActivity.PackageName);
                RelativeLayout RLSeatHolder_View = v.FindViewById<RelativeLayout>(resource_id);
                if (RLSeatHolder_View != null)
                {
                    int llId = mActivity.Resources.GetIdentifier(llSeatEmoji, "id", mActivity.PackageName);
                    int flSeatId = mActivity.Resources.GetIdentifier(flAnimSeat, "id", mActivity.PackageName);
                    int flElrorioId = mActivity.Resources.GetIdentifier(flAnimElrorio, "id", mActivity.PackageName);
                    int imgAnimSeatId = mActivity.Resources.GetIdentifier(imgAnimSeat, "id", mActivity.PackageName);
                    int imgAnimElrorioId = mActivity.Resources.GetIdentifier(imgAnimElrorio, "id", mActivity.PackageName);

                    LinearLayout seatEmojiContainer = RLSeatHolder_View.FindViewById<LinearLayout>(llId);
                    FrameLayout animSeatContainer = RLSeatHolder_View.FindViewById<FrameLayout>(flSeatId);
                    FrameLayout animElrorioContainer = RLSeatHolder_View.FindViewById<FrameLayout>(flElrorioId);
                    ImageView imgAnimSeatContainer = RLSeatHolder_View.FindViewById<ImageView>(imgAnimSeatId);
                    ImageView imgAnimElrorioContainer = RLSeatHolder_View.FindViewById<ImageView>(imgAnimElrorioId);
                    imgAnimSeatContainer.ClearAnimation();
                    imgAnimElrorioContainer.ClearAnimation();
                    seatEmojiContainer.Visibility = ViewStates.Invisible;
                    animSeatContainer.Visibility = ViewStates.Invisible;
                    animElrorioContainer.Visibility = ViewStates.Invisible;
                }
                CurrentViewModel.DisposeRunningAnim(seatId);

            }

            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "StopSeatAnim");
            }

        }

        /// <summary>
        /// Acts only when moveAnimList has an entry for the seat and that view exists. Setting
        /// Animation to null and calling ClearAnimation drops the FillAfter end state, and
        /// BB_Stack(false) reverses the flight's stack change.
        /// </summary>
        public void StopMoveAnim(int localSeatId)
        {
            try
            {
                if (CurrentViewModel.moveAnimList.ContainsKey(localSeatId))
                {
                    string refmoveAnim = CurrentViewModel.moveAnimList[localSeatId];
                    int refmoveAnimResource_id = mActivity.Resources.GetIdentifier(refmoveAnim, "id", mActivity.PackageName);
                    ImageView move_anim = v.FindViewById<ImageView>(refmoveAnimResource_id);
                    if (move_anim != null)
                    {
                        CurrentViewModel.DisposeMoveAnim(localSeatId);
                        CurrentViewModel.UpdateSendItemMap(localSeatId, true);
                        move_anim.Animation = null;
                        move_anim.ClearAnimation();
                        move_anim.Visibility = ViewStates.Invisible;
                        BB_Stack(localSeatId, false);
                    }

                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "StopRunningAnim");
            }
        }

        /// <summary>
        /// Stops both kinds of animation on one seat, then closes the popup if it belongs to that
        /// seat.
        /// </summary>
        public void StopSendEmojiAnim(int localSeatId)
        {
            StopSeatAnim(localSeatId);
            StopMoveAnim(localSeatId);
            if (popwindow != null && popwindow.seatId == localSeatId)
            {
                popwindow.Dismiss();
            }
        }

        /// <summary>
        /// Hides footerListViewModification. Gone also removes it from the layout.
        /// </summary>
        public void ShowPlayAndCancleButtons(TextView txtSeatStatus)
        {
            try
            {
                footerListViewModification.Visibility = ViewStates.Gone;
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, e, "Room:ShowPlayAndCancleButtons");
            }
        }

        /// <summary>
        /// Delegates to the room-exit handler with null sender and arguments; errors are logged
        /// under the game-area tag.
        /// </summary>
        public void BtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                btnHdExitRoom_Click(null, null);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "BtnClose_Click");
            }
        }

        /// <summary>
        /// Asks the server to play in ROOMNAME with the view model's gameConfigID.
        /// </summary>
        public void BtnPlay_Click(object sender, EventArgs e)
        {
            try
            {
                GameController.Current.SendPlayRequest(ROOMNAME, CurrentViewModel.gameConfigID);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "BtnPlay_Click");
            }
        }

        /// <summary>
        /// Shows the footer used while watching a table.
        /// </summary>
        public void MakeFooterModificationForWatch()
        {
            footerListViewModification.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Hides that footer again when the watcher takes a seat.
        /// </summary>
        internal void MakeFooterModificationFromWatchtoTakeSeat()
        {
            footerListViewModification.Visibility = ViewStates.Gone;
        }
    }
}
