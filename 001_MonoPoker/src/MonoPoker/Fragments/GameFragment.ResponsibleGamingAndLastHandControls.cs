/*
 * Shows and closes the responsible-gaming popups, refreshes one seat's sit-out or balance label,
 * hides the player's turn controls, and binds the last-hand popup views. The responsible-gaming
 * flow has two stages. ShowResponsibleGamingPopUp puts an RgPopup view into the full-screen
 * content holder and saves the requested tab in responsibleGamingTab. A click on its span then
 * calls ShowResposibleGaming, which opens a ResponsibleGamingPopup window on that saved tab and
 * stores it in the responsibleGamingPopup field. CloseResponsibleGamingPopup undoes both stages
 * and, for STT rooms, also resets seat state. Methods that touch seat views wrap that work in
 * RunOnUiThread and log any exception instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using MonoPoker.Controllers;
using MonoPoker.Utilities;
using MonoPoker.Global;
using Newtonsoft.Json;
using poker;
using MonoPoker.Controllers.Popups;
using MonoPoker.Helpers;
using Android.Graphics.Drawables.Shapes;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using Android.Support.CustomTabs;
using AndroidX.VectorDrawable.Graphics.Drawable;
using Android.Support.Constraints;
using String = System.String;
using Uri = Android.Net.Uri;
using Object = Java.Lang.Object;


namespace MonoPoker.Fragments
{
    // Fragment for room/game area
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
/// <summary>
/// Builds the inline responsible-gaming view on the UI thread and places it centered in
/// FullPopUpContentHolder, replacing whatever the holder showed before. Any exception is logged
/// under the RESPONSIBLE_GAMING tag. SeatClicked is reset on both the success path and the failure
/// path.
/// </summary>
public void ShowResponsibleGamingPopUp(string roomName, string blinds, string validationTime, string tab, string ctab)
        {
            // All the work runs inside RunOnUiThread, so callers on any thread can use this method
            // safely for view changes; the method itself returns before the popup appears.
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // The game loader is hidden only when a GameActivity exists; otherwise that
                    // step is skipped and the popup is still shown.
                    if (Global.GameApplication.Current.GameActivity != null)
                        Global.GameApplication.Current.GameActivity.HideGameLoader();

                    CloseMainMenu();

                    // This local RgPopup shadows the responsibleGamingPopup field inside the
                    // lambda, so the field is not set here. Only ShowResposibleGaming assigns the
                    // field.
                    RgPopup responsibleGamingPopup = new RgPopup();
                    // Closing the inline popup goes through CloseResponsibleGamingPopup, and a
                    // span click goes through ResponsebileGmaingClickableSpan_Click. Both handlers
                    // are attached before the view is built.
                    responsibleGamingPopup.BtnCloseClick += CloseResponsibleGamingPopup;
                    responsibleGamingPopup.ResponsebileGmaingClickableSpan += ResponsebileGmaingClickableSpan_Click;

                    // SetPopUpContentHolder runs before the null check below. If
                    // FullPopUpContentHolder is still null afterwards, the RgPopup view is never
                    // built and nothing is shown, but the SeatClicked reset still runs.
                    SetPopUpContentHolder();
                    // The tab is kept in a field so a later span click can open the full popup on
                    // this same tab.
                    responsibleGamingTab = tab;

                    if (FullPopUpContentHolder != null)
                    {
                        // Clearing the holder first makes this popup the holder's only child, so
                        // an earlier popup cannot stay stacked underneath it.
                        FullPopUpContentHolder.RemoveAllViews();
                        FullPopUpContentHolder.AddView(responsibleGamingPopup.ShowResponsibleGamingPopUp(mActivity, typefaceCalibri, roomName, blinds, validationTime, tab, ctab, false));
                        FullPopUpContentHolder.SetGravity(GravityFlags.Center);
                        FullPopUpContentHolder.Visibility = ViewStates.Visible;
                    }
                    // SeatClicked is cleared only when IsTakeSeat is false. The catch block below
                    // repeats this, so an exception during setup does not leave the flag set.
                    if(!CurrentViewModel.IsTakeSeat)
                    CurrentViewModel.SeatClicked = false;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ShowResponsibleGamingPopUp()");
                    if (!CurrentViewModel.IsTakeSeat)
                        CurrentViewModel.SeatClicked = false;

                }
            });
        }

        /// <summary>
        /// Handles a tap on the clickable span inside the inline popup. It clears the tapped view's
        /// background, then opens the full responsible-gaming popup on the tab saved by
        /// ShowResponsibleGamingPopUp. If that method has not run yet, the saved tab is null and
        /// null is passed on.
        /// </summary>
        public void ResponsebileGmaingClickableSpan_Click(View obj)
        {
            try
            {
                obj.SetBackgroundColor(Color.Transparent);
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, "ShowResponsibleGaming", "Inside ShowResponsibleGaming() Method ", "LOBBY");
                var obj1 = responsibleGamingTab;
                ShowResposibleGaming(obj1);
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, e, "ShowResponsibleGaming");
            }
        }
        /// <summary>
        /// Gets the popup from ResponsibleGamingPopup.Instance(), initialises it for the given tab,
        /// and wires its close callback to CloseResponsibleGamingPopup. It then shows the popup
        /// centered over the window's decor view with no offset. The instance is kept in the
        /// responsibleGamingPopup field, which CloseResponsibleGamingPopup later dismisses.
        /// </summary>
        public void ShowResposibleGaming(string tab)
        {
            try
            {
                responsibleGamingPopup = ResponsibleGamingPopup.Instance();
                responsibleGamingPopup.Initilize_ResponsibleGamingPopup(mActivity, tab);
                responsibleGamingPopup.CloseResponsibleGamingPopup = CloseResponsibleGamingPopup;
                // Focusable is set before ShowAtLocation so the window takes input focus as soon
                // as it appears.
                responsibleGamingPopup.Focusable = true;
                responsibleGamingPopup.ShowAtLocation(mActivity.Window.DecorView, GravityFlags.Center, 0, 0);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ValidateResposibleGaming_SendRequest");
            }
        }

        /// <summary>
        /// Resets popup state and dismisses any open responsible-gaming UI. Nothing here catches
        /// exceptions, so roomInfo and gameType must be non-null before the Trim call. The STT
        /// check is case- and space-insensitive: a gameType of " stt " becomes "STT" and matches.
        /// The default of true means callers that omit the argument also send a room-exit request.
        /// </summary>
        public void CloseResponsibleGamingPopup(bool isExitRoomAndHideRoomSent = true)
        {
            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
            {
                // For STT rooms, the sit-click flags and the chosen STT seat are reset to "nothing
                // picked" (false, 0, false) before the exit and joined-list requests go out.
                CurrentViewModel.IsSttSitClicked = false;
                CurrentViewModel.SttSeatClicked = 0;
                CurrentViewModel.SeatClicked = false;
                // Passing false skips the exit request but still refreshes the joined-user list on
                // the next line.
                if (isExitRoomAndHideRoomSent)
                    SendRoomExitRequest(false);
                LobbyController.Current.sendUserJoinedListRequest();
            }
            // From here on, every room type takes the same steps: the top-up flag is cleared, the
            // full content holder is reset, and the sub-popup holder is emptied and collapsed to
            // Gone.
            CurrentViewModel.IsTopUpDialog = false;
            SetFullPopUpContentHolder();
            if (SubPopUpHolder != null)
            {
                SubPopUpHolder.RemoveAllViews();
                SubPopUpHolder.Visibility = ViewStates.Gone;
            }
            // The field is set to null after Dismiss, so a second close call skips this block
            // instead of dismissing again. The next ShowResposibleGaming call will fetch a fresh
            // instance.
            if (responsibleGamingPopup != null)
            {
                responsibleGamingPopup.Dismiss();
                responsibleGamingPopup = null;
            }
            // Immersive mode is removed as the last step, after every popup has been cleared.
            RemoveImmersiveMode(null);
        }

        /// <summary>
        /// Refreshes the balance label of the player named in sitOutEntity. It maps PlayerId to a
        /// seat with GetSeatId and finds that seat's holder by building the resource name
        /// "RLSeatHolder" plus the seat number; for seat 3 that is "RLSeatHolder3". Inside the
        /// holder it looks up the balance TextView by the id name in seatMoney and writes the
        /// sit-out text, "ALLIN", or the formatted balance.
        /// </summary>
        public void UpdatePlayerSitoutStatus()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // A null entity or a PlayerId of 0 or less means there is nothing to update,
                    // and the method does nothing.
                    if (CurrentViewModel.sitOutEntity != null && CurrentViewModel.sitOutEntity.PlayerId > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SITOUT, "UpdatePlayerSitoutStatus", "Update sitout status playerId:" + CurrentViewModel.sitOutEntity.PlayerId.ToString(), CurrentViewModel.RoomName);
                        int seatId = GetSeatId(CurrentViewModel.sitOutEntity.PlayerId);
                        // A seatId of 0 or less is treated as "player not seated", and no view is
                        // changed.
                        if (seatId > 0)
                        {
                            var seatm = CurrentViewModel.Seats.Where(s => s.seatId == seatId).FirstOrDefault();
                            // Seats marked away are skipped, so their label keeps whatever text it
                            // already shows.
                            if (seatm != null && !seatm.away)
                            {
                                string seatHolderIdName = "RLSeatHolder" + seatId.ToString();
                                int resId = mActivity.Resources.GetIdentifier(seatHolderIdName, "id", mActivity.PackageName);
                                RelativeLayout rlSeatHolder = this.v.FindViewById<RelativeLayout>(resId);
                                if (rlSeatHolder != null)
                                {
                                    int resId1 = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                                    // txtPlayerBalance is not null-checked. If the seatMoney id is
                                    // missing from the holder, the next assignment throws and the
                                    // catch below logs it.
                                    TextView txtPlayerBalance = rlSeatHolder.FindViewById<TextView>(resId1);
                                    if (CurrentViewModel.sitOutEntity.IsSitOut)
                                    {
                                        txtPlayerBalance.Text = PlayerStatus.Sitout.ToString();
                                    }
                                    else
                                    {
                                        // SeatMoney is indexed by seatId. A balance of 0 or less
                                        // is shown as "ALLIN" rather than as a number; for
                                        // example, 0 shows "ALLIN" and 1500 shows the
                                        // ToIndianFormat text of "1500".
                                        var pBal = CurrentViewModel.SeatMoney[seatId];
                                        if (pBal <= 0)
                                        {
                                            txtPlayerBalance.Text = "ALLIN";
                                        }
                                        else
                                        {
                                            // ToIndianFormat receives the table's isDecimalTable
                                            // flag, so the same balance can render differently on
                                            // decimal and non-decimal tables.
                                            txtPlayerBalance.Text = pBal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SITOUT, ex, "OtherPlayerSitOutExecute");
                }
            });
        }

        /// <summary>
        /// Hides the local player's turn controls and every seat's turn timer, then switches the
        /// footer back to its idle layout. It does nothing if mActivity is null, and everything
        /// inside is skipped when Seats is null. Errors are logged under the USERTURN tag.
        /// </summary>
        public void RemoveUserTurnPanel()
        {
            if (mActivity != null)
            {
                mActivity.RunOnUiThread(() =>
                {
                    try
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, "RemoveUserTurnPanel", "Hide user turn & auto action panel", CurrentViewModel.RoomName);
                        if (CurrentViewModel.Seats != null)
                        {
                            //display imBack button if playing=6
                            if (CurrentViewModel.Seats.Any(a => a.occupied && a.playerId == CurrentViewModel.MyPlayerID) && CurrentViewModel.Seats.Where(a => a.occupied && a.playerId == CurrentViewModel.MyPlayerID).FirstOrDefault().playing == (int)GameStatus.Sitout)
                            {
                                btnImBack.Visibility = ViewStates.Visible;
                                btnshowcard.Visibility = ViewStates.Gone;
                            }
                           
                            // Only occupied seats are visited; empty seats keep their timer views
                            // unchanged.
                            foreach (Seat seatm in CurrentViewModel.Seats)
                            {
                                if (seatm.occupied)
                                {
                                    string seatHolderIdName = "RLSeatHolder" + seatm.seatId.ToString();
                                    int resId = mActivity.Resources.GetIdentifier(seatHolderIdName, "id", mActivity.PackageName);
                                    // The holder and its timer views are not null-checked. If any
                                    // occupied seat lacks them, the exception jumps to the catch,
                                    // which skips both the later seats and the footer changes
                                    // below.
                                    View rlSeatHolder = (View)this.v.FindViewById<RelativeLayout>(resId);

                                    // The timer view ids are looked up by name from the fields
                                    // PlayerTimerCircleGreen, txtPlayerTimerSeconds and seatTimer.
                                    // These lookups are repeated for every occupied seat.
                                    int progressResId = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", mActivity.PackageName);
                                    int txtProgressResId = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", mActivity.PackageName);
                                    int RLProgressResId = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
                                    ProgressBar PlayerTimerCircleProgressGreen = rlSeatHolder.FindViewById<ProgressBar>(progressResId);
                                    TextView txtTimerSeconds = rlSeatHolder.FindViewById<TextView>(txtProgressResId);
                                    RelativeLayout PlayerTimerProgressRL = rlSeatHolder.FindViewById<RelativeLayout>(RLProgressResId);
                                    // Invisible is used instead of Gone so the timer keeps its
                                    // space and the seat layout does not shift. The seconds text
                                    // is also cleared, so a stale countdown cannot show when the
                                    // timer becomes visible again.
                                    PlayerTimerProgressRL.Visibility = ViewStates.Invisible;
                                    txtTimerSeconds.Text = string.Empty;
                                }
                            }

                            // These footer changes run after the seat loop. They show the outer
                            // footer and the post-BB row, and hide the basic footer, the turn
                            // footer, the post-BB container, the muck/tease row and the show-card
                            // button. btnshowcard is hidden here even when the Sitout branch above
                            // already hid it.
                            footerBasicOuter.Visibility = ViewStates.Visible;
                            footerBasic.Visibility = ViewStates.Gone;
                            llPostBB.Visibility = ViewStates.Visible;
                            footeruserturn.Visibility = ViewStates.Gone;
                            llPostBBContainer.Visibility = ViewStates.Gone;
                            llMuckTeaseButton.Visibility = ViewStates.Gone;
                            btnshowcard.Visibility = ViewStates.Gone;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.USERTURN, ex, "RemoveUserTurnPanel");
                    }
                });
            }
        }

        public void GetBlinds()
        {
            Blinds blinds = CurrentViewModel.blindsResponse;
        }

        /// <summary>
        /// Binds every view of an inflated last-hand popup to fragment fields so other members can
        /// fill them. It sets the Calibri typeface on values and labels and the card typeface on
        /// suit glyphs. It also shows as many hole-card slots as the ring variant uses and picks
        /// the community-card layout. vwPopUp must already contain all of these ids. A missing view
        /// throws at its first SetTypeface call, and the catch then logs under the GAMEAREA tag.
        /// </summary>
        void FindPreviousHandControls(View vwPopUp)
        {
            try
            {
                btnSummary_LastHand = vwPopUp.FindViewById<Button>(Resource.Id.btnSummary);
                btnDetails_LastHand = vwPopUp.FindViewById<Button>(Resource.Id.btnDetails);
                btnClose_LastHand = vwPopUp.FindViewById<Button>(Resource.Id.btnClose);
                lblMycards_LastHand = vwPopUp.FindViewById<TextView>(Resource.Id.lblMycards);
                lblCommunityCard_LastHand = vwPopUp.FindViewById<TextView>(Resource.Id.lblCommunityCard);
                lblTotalPot_LastHand = vwPopUp.FindViewById<TextView>(Resource.Id.lblTotalPot);
                txtTotalPot_LastHand = vwPopUp.FindViewById<TextView>(Resource.Id.txtTotalPot);
                llMiddleContainer_lasthand = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llMiddleContainer);
                llSummaryLastHand = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llSummary);
                llDetailsLastHand = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llDetails);
                txtDealerChat_LastHand = vwPopUp.FindViewById<TextView>(Resource.Id.txtDealerChat);

                // The standard community-card area has ten card slots, each a RelativeLayout
                // holding separate value and suit TextViews.
                tableCard1_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard1_value);
                tableCard1_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard1_suit);
                tableCard2_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard2_value);
                tableCard2_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard2_suit);
                tableCard3_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard3_value);
                tableCard3_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard3_suit);
                tableCard4_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard4_value);
                tableCard4_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard4_suit);
                tableCard5_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard5_value);
                tableCard5_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard5_suit);
                tableCard6_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard6_value);
                tableCard6_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard6_suit);
                tableCard7_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard7_value);
                tableCard7_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard7_suit);
                tableCard8_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard8_value);
                tableCard8_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard8_suit);
                tableCard9_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard9_value);
                tableCard9_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard9_suit);
                tableCard10_LastHand_value = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard10_value);
                tableCard10_LastHand_suit = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard10_suit);

                tbl_winnerLastHand = vwPopUp.FindViewById<TableLayout>(Resource.Id.tbl_winner);

                // There are five hole-card slots. The variant check below toggles only slots 3 to
                // 5, so slots 1 and 2 keep the visibility they have in the layout.
                myCard1 = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.myCard1);
                myCard2 = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.myCard2);
                myCard3 = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.myCard3);
                myCard4 = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.myCard4);
                myCard5 = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.myCard5);

                tableCard1_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard1);
                tableCard2_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard2);
                tableCard3_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard3);
                tableCard4_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard4);
                tableCard5_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard5);
                tableCard6_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard6);
                tableCard7_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard7);
                tableCard8_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard8);
                tableCard9_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard9);
                tableCard10_LastHand = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard10);

                myCard1_value = vwPopUp.FindViewById<TextView>(Resource.Id.myCard1_value);
                myCard2_value = vwPopUp.FindViewById<TextView>(Resource.Id.myCard2_value);
                myCard3_value = vwPopUp.FindViewById<TextView>(Resource.Id.myCard3_value);
                myCard4_value = vwPopUp.FindViewById<TextView>(Resource.Id.myCard4_value);
                myCard5_value = vwPopUp.FindViewById<TextView>(Resource.Id.myCard5_value);
                myCard1_suit = vwPopUp.FindViewById<TextView>(Resource.Id.myCard1_suit);
                myCard2_suit = vwPopUp.FindViewById<TextView>(Resource.Id.myCard2_suit);
                myCard3_suit = vwPopUp.FindViewById<TextView>(Resource.Id.myCard3_suit);
                myCard4_suit = vwPopUp.FindViewById<TextView>(Resource.Id.myCard4_suit);
                myCard5_suit = vwPopUp.FindViewById<TextView>(Resource.Id.myCard5_suit);

                // Card values use Calibri, while the suit TextViews below use typefaceCards, so
                // suit symbols are drawn with the card font.
                tableCard1_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard2_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard3_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard4_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard5_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard6_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard7_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard8_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard9_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard10_LastHand_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                tableCard1_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard2_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard3_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard4_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard5_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard6_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard7_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard8_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard9_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard10_LastHand_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);

                myCard1_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                myCard2_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                myCard3_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                myCard4_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                myCard5_suit.SetTypeface(typefaceCards, TypefaceStyle.Bold);

                myCard1_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                myCard2_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                myCard3_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                myCard5_value.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                btnSummary_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnDetails_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnClose_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                lblMycards_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                lblCommunityCard_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                lblTotalPot_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtTotalPot_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                txtDealerChat_LastHand.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                // Each variant is trimmed and uppercased before being compared with the GlobalApp
                // constants. Omaha and Omaha HL show slots 3 and 4. CP shows slot 3. OMAHA_5 shows
                // slots 3 to 5. Any other or empty variant hides all three. For example, a variant
                // that normalises to RING_CP leaves slots 1 to 3 visible. Invisible is used
                // instead of Gone so the visible cards keep their positions.
                if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL))
                {
                    myCard3.Visibility = ViewStates.Visible;
                    myCard4.Visibility = ViewStates.Visible;
                    myCard5.Visibility = ViewStates.Invisible;
                }
                else if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                {
                    myCard3.Visibility = ViewStates.Visible;
                    myCard4.Visibility = ViewStates.Invisible;
                    myCard5.Visibility = ViewStates.Invisible;
                }
                else if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                {
                    myCard3.Visibility = ViewStates.Visible;
                    myCard4.Visibility = ViewStates.Visible;
                    myCard5.Visibility = ViewStates.Visible;
                }
                else
                {
                    myCard3.Visibility = ViewStates.Invisible;
                    myCard4.Visibility = ViewStates.Invisible;
                    myCard5.Visibility = ViewStates.Invisible;
                }

                //Show community cards layout in last hand popup
                llFirst5CommunityCard = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llFirst5Communitycards);
                // These are the community-card containers: two five-card rows, a separate
                // Hold'em-plus layout, and two smaller groups for cards 4–5 and 6–7.
                llLast5communitycard = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llLast5Communitycards);
                llHoldempluscommunitycard = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llHoldempluscommunitycards);
                ll4and5communitycard = vwPopUp.FindViewById<LinearLayout>(Resource.Id.ll4and5Communitycards);
                ll6and7communitycard = vwPopUp.FindViewById<LinearLayout>(Resource.Id.ll6and7Communitycards);

                // The Hold'em-plus layout has its own seven card slots, with value and suit views
                // separate from the ten standard slots above.
                tableCard1_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard1_value_holdemplus);
                tableCard1_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard1_suit_holdemplus);
                tableCard2_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard2_value_holdemplus);
                tableCard2_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard2_suit_holdemplus);
                tableCard3_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard3_value_holdemplus);
                tableCard3_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard3_suit_holdemplus);
                tableCard4_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard4_value_holdemplus);
                tableCard4_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard4_suit_holdemplus);
                tableCard5_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard5_value_holdemplus);
                tableCard5_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard5_suit_holdemplus);
                tableCard6_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard6_value_holdemplus);
                tableCard6_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard6_suit_holdemplus);
                tableCard7_LastHand_value_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard7_value_holdemplus);
                tableCard7_LastHand_suit_holdemplus = vwPopUp.FindViewById<TextView>(Resource.Id.tableCard7_suit_holdemplus);

                tableCard1_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard2_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard3_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard4_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard5_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard6_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard7_LastHand_value_holdemplus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                tableCard1_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard2_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard3_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard4_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard5_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard6_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);
                tableCard7_LastHand_suit_holdemplus.SetTypeface(typefaceCards, TypefaceStyle.Bold);

                tableCard1_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard1_holdemplus);
                tableCard2_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard2_holdemplus);
                tableCard3_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard3_holdemplus);
                tableCard4_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard4_holdemplus);
                tableCard5_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard5_holdemplus);
                tableCard6_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard6_holdemplus);
                tableCard7_LastHand_holdemplus = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.tableCard7_holdemplus);

                // Unlike the hole-card checks above, this comparison uppercases without trimming,
                // so a variant with surrounding spaces falls to the else branch. A match with
                // RING_HOLDEMPP shows only the Hold'em-plus layout. Any other variant shows both
                // five-card rows and hides it.
                if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.ToUpper() == GlobalApp.Current.RING_HOLDEMPP)
                {
                    llFirst5CommunityCard.Visibility = ViewStates.Gone;
                    llLast5communitycard.Visibility = ViewStates.Gone;
                    llHoldempluscommunitycard.Visibility = ViewStates.Visible;
                }
                else
                {
                    llFirst5CommunityCard.Visibility = ViewStates.Visible;
                    llLast5communitycard.Visibility = ViewStates.Visible;
                    llHoldempluscommunitycard.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before a failure keep their new values, but the visibility steps
                // after the failing line are skipped.
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "FindPreviousHandControls");
            }
        }
    }
}
