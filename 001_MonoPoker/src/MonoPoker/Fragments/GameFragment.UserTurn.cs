/*
 * Handles a turn notification for one player on the UI thread. It first cancels any running
 * card-deal animation and the other-player timer, and flags whether the turn is the local
 * player's. It may then redraw the local hole cards or force a reconnection. Last, it draws the
 * turn UI: the pot total, the seat highlight, either a turn-timer circle or a time-bank counter,
 * and either the action panel or the auto-action buttons. The chosen timer is recorded in
 * turnTimerState or timeBankState, and both are reset to null on every call that gets that far.
 */
using System;
using System.Linq;
using System.Timers;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.Constraints;
using Android.Support.V4.App;
using Android.Support.V7.CardView;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using MonoPoker.Controllers;
using MonoPoker.Global;
using Org.Json;
using Square.Picasso;
using Newtonsoft.Json;
using MonoPoker.Helpers;
using static Android.Provider.MediaStore;
using MonoPoker.Adapters;
using Android.Graphics.Drawables.Shapes;
using Android.Text.Style;
using static MonoPoker.Controllers.GameController;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;

namespace MonoPoker.Fragments
{
	public partial class GameFragment : Android.Support.V4.App.Fragment, Android.Widget.SeekBar.IOnSeekBarChangeListener
	{
		/// <summary>
		/// The body runs inside RunOnUiThread, so the caller does not wait for it. The reconnection
		/// branch can run only when isFromCommand is true, which is its default.
		/// </summary>
		public void UserTurnExecute(int playerId, bool isFromCommand = true)
		{
			mActivity.RunOnUiThread(() =>
		   {
				try
			   {
				   // These cleanups run before the playerId check, so even a call with an id of 0
				   // or less ends the deal animation and removes the other player's timer.
				   ClearCardDealtAnimation();
				   RemoveOtherPlayerTimer();
				   // When playerChoices is null, the whole turn-UI block below is skipped and only
				   // the cleanup and flag steps above it take effect.
				   var playerChoices = CurrentViewModel != null ? CurrentViewModel.playerActionChoice : null;
				   if (playerId <= 0)
						return;
				   // This line can only set IsMyTurn to true. Setting it back to false happens
				   // further down, and only when playerChoices is present.
				   if (GlobalApp.Current != null && (playerId == GlobalApp.Current.GetMyPlayerId && GlobalApp.Current.GetMyPlayerId > 0))
					   CurrentViewModel.IsMyTurn = true;
				   // The single & is a non-short-circuit AND; with bool operands it gives the same
				   // result as &&. This branch needs reconnection enabled, a command call, a taken
				   // seat, no sit-out, no pending post-BB message, and hole cards not already
				   // showing.
				   if (GlobalApp.Current != null && !GlobalApp.Current.DisableReconnection & (isFromCommand) && CurrentViewModel.IsTakeSeat && !CurrentViewModel.IsSitOutModeActive && !CurrentViewModel.IsShowPostBBMsgInNextHand && !IsHoleCardShowing())
				   {
					   Utilities.LogManager.WriteToFile("ForceReconnection = true");
					   // This branch runs only when ActiveHoleCards is non-null and holds at
					   // least one card.
					   if (CurrentViewModel != null && CurrentViewModel.ActiveHoleCards != null && CurrentViewModel.ActiveHoleCards.Count > 0)
					   {
						   // Other players' hole cards are cleared first, then the cached local
						   // cards are drawn again with ShowHoleCards(false, true).
						   RemoveOtherPlayersHoleCards();
						   ShowHoleCards(false, true);
						   Utilities.LogManager.WriteToFile("ForceReconnection = show exist card");
					   }
					   else
					   {
						   Utilities.LogManager.WriteToFile("ForceReconnection = attempt");
						   // No cached hole cards are available to redraw, so the controller is
						   // asked to reconnect instead.
						   GameController.Current.ForceReconnection();
					   }
				   }

				   if (playerChoices != null)
				   {
					   RemoveBreakTimerPopup();
					   // Stops when there is no time bank and no turn time left. For example,
					   // isTimeBank false with TurnTime 0 draws nothing, and the discard views
					   // stay as they were.
					   if (!playerChoices.isTimeBank && CurrentViewModel.TurnTime <= 0)
						   return;
					   if (RLDiscardTimerCircle != null)
					   {
						   RLDiscardTimerCircle.Visibility = ViewStates.Gone;
					   }
					   if (LLDiscardContainer != null)
					   {
						   LLDiscardContainer.Visibility = ViewStates.Gone;
					   }
					   // A pot of zero leaves the previous pot text and its visibility unchanged.
					   if (playerChoices.totalPotAmountDecimal != 0)
					   {
						   txtTotalPot.Text = playerChoices.totalPotAmountDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);

						   txtTotalPot.Visibility = ViewStates.Visible;
						   LLTotalPotOuter.Visibility = ViewStates.Visible;
					   }
					   var seatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
					   // When the turn belongs to another player, the local all-in seekbar
					   // position and keypad entry are also reset to 0.
					   if (playerId == GlobalApp.Current.GetMyPlayerId)
					   {
						   CurrentViewModel.IsMyTurn = true;
					   }
					   else
					   {
						   CurrentViewModel.IsMyTurn = false;
						   CurrentViewModel.allinSeekbarPosition = 0;
						   CurrentViewModel.manualKeypadEntry = 0;
					   }
					   // At most one of these two states is set again below, depending on
					   // playerChoices.isTimeBank.
					   timeBankState = null;
					   turnTimerState = null;
					   bool haveAutoAction = false;
					   bool processAutoAction = false;
					   // For the local player, an MTT or STT sit-out sends a call with the call
					   // amount. Otherwise, if auto action or fold-to-bet is set,
					   // SendAutoactionRequest runs. processAutoAction records that it was
					   // attempted and haveAutoAction records its result.
					   if (CurrentViewModel.IsMyTurn)
					   {
						   txtTimerBank = null;
						   bool sentSitOutCall = false;
						   if (CurrentViewModel.IsSitOutModeActive)
						   {
							   // The game type is trimmed before the case-sensitive comparison, so
							   // spaces around "MTT" or "STT" still match.
							   if ((CurrentViewModel.roomInfo.gameType.Trim() == "MTT") || (CurrentViewModel.roomInfo.gameType.Trim() == "STT"))
							   {
								   SendActionCallOnMttSitOutMode(playerChoices.callAmountDecimal);
								   sentSitOutCall = true;
							   }
						   }
						   if (!sentSitOutCall && (CurrentViewModel.IsAutoAction || CurrentViewModel.isFoldToBetChecked))
						   {
							   haveAutoAction = SendAutoactionRequest();
							   processAutoAction = true;
						   }
						   RemoveElrorioRecognitionPopup();
						   RemoveNotesPopup();
					   }
					   // The seat view name is built from the seat id, so seat 3 gives
					   // "RLSeatHolder3", which is resolved at runtime. If no view is found,
					   // seatHolder is null and everything below is skipped.
					   var holder = "RLSeatHolder" + GetSeatId(playerId).ToString();
					   int resIdHolder = mActivity.Resources.GetIdentifier(holder, "id", mActivity.PackageName);
					   RelativeLayout seatHolder = v.FindViewById<RelativeLayout>(resIdHolder);
					   if (seatHolder != null)
					   {
						   int seatActiveId = mActivity.Resources.GetIdentifier(seatActive, "id", mActivity.PackageName);
						   LinearLayout llActiveSeatBG = seatHolder.FindViewById<LinearLayout>(seatActiveId);
						   if (llActiveSeatBG != null)
						   {
							   // The colour comes from the first note entry for this opponent;
							   // when there is none, the value 9 is passed instead.
							   if (GlobalApp.Current.notePlayerList.Any(u => u.opponentId == playerId))
							   {
								   SetNoteColorOnSeat(llActiveSeatBG, GlobalApp.Current.notePlayerList.Where(u => u.opponentId == playerId).FirstOrDefault().color, true);
							   }
							   else
							   {
								   SetNoteColorOnSeat(llActiveSeatBG, 9, true);
							   }
						   }
						   // For the local player, the time-bank text is looked up in the whole
						   // fragment view v, not inside the seat holder.
						   if (CurrentViewModel.IsMyTurn)
						   {
							   txtTimerBank = null;
							   int resIdtxtTimerBank = mActivity.Resources.GetIdentifier(strSelfTimerBank, "id", mActivity.PackageName);
							   txtTimerBank = v.FindViewById<TextView>(resIdtxtTimerBank);
							   txtTimerBank.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
							   // This is false only when sit-out is active at an MTT or STT table.
							   // In that case the call was already sent, so no timer or panel is
							   // set up.
							   if (!CurrentViewModel.IsSitOutModeActive || !((CurrentViewModel.roomInfo.gameType.Trim() == "MTT") || (CurrentViewModel.roomInfo.gameType.Trim() == "STT")))
							   {
								   // A successful auto action only shows the auto-action buttons.
								   // A failed one falls through to the normal timer and panel
								   // setup.
								   if (processAutoAction)
								   {
									   if (haveAutoAction)
									   {
										   ShowAutoActionButtons();
									   }
									   else
									   {
										   // In time-bank mode the counter replaces the timer
										   // circle, and only when timeBankLeft is above 0. The
										   // text shows playerChoices.timeBankLeft, but the state
										   // counter starts from CurrentViewModel.TimeBankLeft.
										   if (playerChoices.isTimeBank)
										   {
											   if (txtTimerBank != null && playerChoices.timeBankLeft > 0)
											   {
												   txtTimerBank.Visibility = ViewStates.Visible;
												   rlSelfTimer.Visibility = ViewStates.Gone;
												   txtTimerBank.Text = playerChoices.timeBankLeft.ToString();
												   timeBankState = new TimeBankState { counter = CurrentViewModel.TimeBankLeft, displayTimeBank = txtTimerBank, seatHolder = llActiveSeatBG };
											   }
										   }
										   else
										   {
											   // When not in time-bank mode this is always true,
											   // because the earlier return already handled a
											   // TurnTime of 0 or less.
											   if (CurrentViewModel.TurnTime > 0)
											   {
												   rlSelfTimer.Visibility = ViewStates.Visible;
												   textviewStatus.Visibility = ViewStates.Visible;
												   txtTimerBank.Visibility = ViewStates.Gone;
											   }
											   imgMinus.Click -= imgMinus_Click;
											   imgPlus.Click -= imgPlus_Click;
											   myTurnTimeProgressGreen.Enabled = true;
											   // Both bars share the same maximum and progress. For
											   // example, a maximum of 20 with TurnTime 15 fills
											   // them to 75%; the green bar is shown and the red
											   // one hidden.
											   myTurnTimeProgressGreen.Max = GetPlayerTurnTime();
											   myTurnTimeProgressGreen.Progress = CurrentViewModel.TurnTime;
											   textviewStatus.Text = CurrentViewModel.TurnTime.ToString();
											   myTurnTimeProgressGreen.Visibility = ViewStates.Visible;
											   myTurnTimeProgressRed.Visibility = ViewStates.Gone;
											   myTurnTimeProgressRed.Enabled = true;
											   myTurnTimeProgressRed.Max = GetPlayerTurnTime();
											   myTurnTimeProgressRed.Progress = CurrentViewModel.TurnTime;
											   // The TURN sound plays only while IsTurnAudioPlayed
											   // is false; this method does not set that flag.
											   if (!IsTurnAudioPlayed)
											   {
												   PlayAudio("TURN");
											   }
											   turnTimerState = new TurnTimerState { counter = CurrentViewModel.TurnTime, dispalyTextview = textviewStatus, progressBarGreen = myTurnTimeProgressGreen, progressBarRed = myTurnTimeProgressRed, seatHolder = llActiveSeatBG };
										   }
										   // The action panel is built from the choices and the
										   // chips left, whether the time bank or the turn timer
										   // was set up.
										   ManageUserTurnPanel(playerChoices, GetMyChipsLeft());
									   }
								   }
								   else
								   {
									   // This is the path with no auto action. It runs the same
									   // setup as above, except that the circle is shown and the
									   // time-bank text hidden without testing TurnTime again.
									   imgMinus.Click -= imgMinus_Click;
									   imgPlus.Click -= imgPlus_Click;
									   myTurnTimeProgressGreen.Enabled = true;
									   if (playerChoices.isTimeBank)
									   {
										   if (txtTimerBank != null && playerChoices.timeBankLeft > 0)
										   {
											   txtTimerBank.Visibility = ViewStates.Visible;
											   rlSelfTimer.Visibility = ViewStates.Gone;
											   txtTimerBank.Text = playerChoices.timeBankLeft.ToString();
											   timeBankState = new TimeBankState { counter = CurrentViewModel.TimeBankLeft, displayTimeBank = txtTimerBank, seatHolder = llActiveSeatBG };
										   }
									   }
									   else
									   {
										   txtTimerBank.Visibility = ViewStates.Gone;
										   rlSelfTimer.Visibility = ViewStates.Visible;
										   myTurnTimeProgressGreen.Max = GetPlayerTurnTime();
										   myTurnTimeProgressGreen.Progress = CurrentViewModel.TurnTime;
										   textviewStatus.Text = CurrentViewModel.TurnTime.ToString();
										   myTurnTimeProgressGreen.Visibility = ViewStates.Visible;
										   textviewStatus.Visibility = ViewStates.Visible;
										   myTurnTimeProgressRed.Visibility = ViewStates.Gone;
										   myTurnTimeProgressRed.Enabled = true;
										   myTurnTimeProgressRed.Max = GetPlayerTurnTime();
										   myTurnTimeProgressRed.Progress = CurrentViewModel.TurnTime;
										   turnTimerState = new TurnTimerState { counter = CurrentViewModel.TurnTime, dispalyTextview = textviewStatus, progressBarGreen = myTurnTimeProgressGreen, progressBarRed = myTurnTimeProgressRed, seatHolder = llActiveSeatBG };
										   if (!IsTurnAudioPlayed)
										   {
											   PlayAudio("TURN");
										   }
									   }
									   ManageUserTurnPanel(playerChoices, GetMyChipsLeft());
								   }
							   }
						   }
						   else
						   {
							   // For another player's turn, the timer views are looked up inside
							   // that player's seat holder, and only for a seat id above 0.
							   if (GetSeatId(playerId) > 0)
							   {
								   int resIdtxtTimerBank = mActivity.Resources.GetIdentifier(strTimerBank, "id", mActivity.PackageName);
								   int resIdplayerTurnTimeProgressGreen = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", mActivity.PackageName);
								   int resIdplayerTurnTimeProgressRed = mActivity.Resources.GetIdentifier(PlayerTimerCircleRed, "id", mActivity.PackageName);
								   int resIdtxtSeconds = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", mActivity.PackageName);
								   int resIdPlayerTimerRL = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
								   txtTimerBank = seatHolder.FindViewById<TextView>(resIdtxtTimerBank);
								   playerTurnTimerGreen = seatHolder.FindViewById<ProgressBar>(resIdplayerTurnTimeProgressGreen);
								   playerTurnTimerRed = seatHolder.FindViewById<ProgressBar>(resIdplayerTurnTimeProgressRed);
								   var playerTurnTimerSeconds = seatHolder.FindViewById<TextView>(resIdtxtSeconds);
								   var rlTimerCircle = seatHolder.FindViewById<RelativeLayout>(resIdPlayerTimerRL);
								   txtTimerBank.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
								   playerTurnTimerSeconds.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
								   if (playerChoices.isTimeBank)
								   {
									   if (txtTimerBank != null && playerChoices.timeBankLeft > 0)
									   {
										   txtTimerBank.Visibility = ViewStates.Visible;
										   rlTimerCircle.Visibility = ViewStates.Gone;
										   txtTimerBank.Text = playerChoices.timeBankLeft.ToString();
										   timeBankState = new TimeBankState { counter = CurrentViewModel.TimeBankLeft, displayTimeBank = txtTimerBank, seatHolder = llActiveSeatBG };
									   }
								   }
								   else
								   {
									   // As in the local case, this condition is already
									   // guaranteed by the earlier return when isTimeBank is
									   // false.
									   if (CurrentViewModel.TurnTime > 0)
									   {
										   txtTimerBank.Visibility = ViewStates.Gone;
										   playerTurnTimerRed.Visibility = ViewStates.Gone;
										   playerTurnTimerGreen.Visibility = ViewStates.Visible;
										   rlTimerCircle.Visibility = ViewStates.Visible;
										   playerTurnTimerGreen.Max = GetPlayerTurnTime();
										   playerTurnTimerGreen.Progress = CurrentViewModel.TurnTime;
										   playerTurnTimerRed.Max = GetPlayerTurnTime();
										   playerTurnTimerRed.Progress = CurrentViewModel.TurnTime;
										   playerTurnTimerSeconds.Text = CurrentViewModel.TurnTime.ToString();
										   playerTurnTimerSeconds.Visibility = ViewStates.Visible;
										   turnTimerState = new TurnTimerState { counter = CurrentViewModel.TurnTime, dispalyTextview = playerTurnTimerSeconds, progressBarGreen = playerTurnTimerGreen, progressBarRed = playerTurnTimerRed, seatHolder = llActiveSeatBG };
									   }
								   }
								   // These two calls run for another player's turn whichever timer
								   // was set, or if neither was.
								   ShowCardsOnPlayerAway(playerId);
								   ShowAutoActionButtons();
							   }
						   }
					   }
				   }
				}
				catch (Exception ex)
				{
					// Any exception is logged with the room name and swallowed, so a failure
					// partway through leaves the UI only partly updated.
					Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USERTURN, ex, "UserTurnExecute() roomName:" + ROOMNAME);
				}
		   });
		}

		/// <summary>
		/// IsCardDealt and IsNewGameStart are always updated. The cleanup runs only when Seats is
		/// non-null and an animation is marked as running, and the flag is cleared first so a
		/// repeated call does nothing more.
		/// </summary>
		public void ClearCardDealtAnimation()
		{
			CurrentViewModel.IsCardDealt = true;
			CurrentViewModel.IsNewGameStart = false;
			if (CurrentViewModel.Seats != null && CurrentViewModel.IsCardDealtAnimationGoing)
			{
				Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USERTURN, "ClearCardDealtAnimation", "Clear card dealt running animation", CurrentViewModel.RoomName);
				CurrentViewModel.IsCardDealtAnimationGoing = false;
				// Only occupied seats are handled. Each "Anim_handCards" plus seat id view is
				// stopped and made Invisible, which keeps its layout space.
				foreach (var seat in CurrentViewModel.Seats.Where(a => a.occupied))
				{
					var holder = "RLSeatHolder" + seat.seatId.ToString();
					var animName = "Anim_handCards" + seat.seatId.ToString();
					int resIdHolder = mActivity.Resources.GetIdentifier(holder, "id", mActivity.PackageName);
					if (v.FindViewById<RelativeLayout>(resIdHolder) != null)
					{
						int resAnimHolder = mActivity.Resources.GetIdentifier(animName, "id", mActivity.PackageName);
						var imgAnimation = v.FindViewById<ImageView>(resAnimHolder);
						if (imgAnimation != null)
						{
							imgAnimation.ClearAnimation();
							imgAnimation.Visibility = ViewStates.Invisible;
						}
					}
				}
				// The hole cards and the arriving players' back cards are shown only after a
				// running animation has been stopped here.
				ShowHoleCards(true);
				ShowArrivalPlayerBackCard();
			}
		}
	}
}
