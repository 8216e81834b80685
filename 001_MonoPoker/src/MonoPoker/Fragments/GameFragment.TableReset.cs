/*
 * Resets the poker table's views and view-model state between hands: seats, community cards, pots,
 * timers, auto-action checkboxes and the round-end footer. ResetAllAssets is the broad reset; it
 * calls ResetAutoActionPanel, ResetTableCards and finally ResetPlayerAssets.
 * RemoveAnimationOnGameStart clears cards at hand start and, unless the call came from a swipe,
 * also disposes the add-on timers. Seat views are found by building the resource name
 * "RLSeatHolder" plus the seat id, resolving it with GetIdentifier, and then looking up child
 * views inside that holder. Some methods post their work through RunOnUiThread; the rest change
 * views directly, so they rely on being called on the UI thread, as Android requires for view
 * changes.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MonoPoker.Utilities;
using poker;
using System.Linq;
using System.Timers;
using Android.Content;
using Android.Support.V4.App;
using MonoPoker.Global;
using Android.Support.V7.App;
using Fragment = Android.Support.V4.App.Fragment;
namespace MonoPoker.Fragments
{
	public partial class GameFragment
	{
		/// <summary>
		/// Clears everything shown for the last hand. fromRoundEnd is passed only to
		/// ResetPlayerAssets, where true keeps each seat's dealer button. Any exception is logged
		/// and swallowed, so a failure partway through leaves the later steps undone, including
		/// ResetPlayerAssets.
		/// </summary>
		private void ResetAllAssets(bool fromRoundEnd = false)
		{
			try
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetAllAssets", "Reset all seats, community card , animation , rank, rebuy timer left msg", CurrentViewModel.RoomName);
				ResetAutoActionPanel();
				txtRankName.Visibility = ViewStates.Invisible;
				txtRankName.Text = string.Empty;
				CurrentViewModel.RankName = string.Empty;
				// The false argument is passed the same way in RemoveAnimationOnGameStart, so both
				// resets clear card animations with the same setting.
				ClearCardAnimation(false);

				txtRebuyTimerLeft.Visibility = ViewStates.Gone;
				llGameDiscardedCard.Visibility = ViewStates.Gone;
				txtDiscardedCardFace.Text = string.Empty;
				txtDiscardedCardSuit.Text = string.Empty;
				txtDiscardedCardSuitBig.Text = string.Empty;
				ResetHiglightSeats();
				ResetLeaveSeat();

				if (CurrentViewModel != null && CurrentViewModel.Seats != null)
				{
					foreach (Seat seat in CurrentViewModel.Seats)
					{
						// Only seat ids 1 to 9 are handled. For example, seatId 3 resolves the
						// view named "RLSeatHolder3", while 0 or 10 is skipped.
						if (seat.seatId > 0 && seat.seatId <= 9)
						{
							string seatid = "RLSeatHolder" + seat.seatId.ToString();
							// GetIdentifier returns 0 when no resource has that name, and the
							// lookup then finds nothing; the rl null check skips such seats
							// instead of throwing.
							int id = mActivity.Resources.GetIdentifier(seatid, "id", mActivity.PackageName);
							RelativeLayout rl = v.FindViewById<RelativeLayout>(id);

							if (rl != null)
							{
								// WholeCards holds a view name, not a view. The same id exists in
								// every seat holder, so searching inside rl returns that seat's
								// own cards.
								var mWholeCards = mActivity.Resources.GetIdentifier(WholeCards, "id", mActivity.PackageName);
								rl.FindViewById<LinearLayout>(mWholeCards).Visibility = ViewStates.Invisible;

								var txtPlayerChips = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
								// txtUserChips is a shared field that gets overwritten on every
								// pass. After the loop it points at the chip label of the last
								// seat processed.
								txtUserChips = rl.FindViewById<TextView>(txtPlayerChips);
								txtUserChips.Visibility = ViewStates.Invisible;
								txtUserChips.Text = string.Empty;
							}
						}
					}
				}
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetAllAssets", "Reset ChipsInGame array", CurrentViewModel.RoomName);
				// The model lists are emptied after the chip labels are hidden, so the model
				// matches the now-empty table.
				CurrentViewModel.ChipsInGame.Clear();
				CurrentViewModel.FoldedPlayers.Clear();
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetAllAssets", "Removing table cards", CurrentViewModel.RoomName);
				ResetTableCards();
				myTurnTimeProgressGreen.Progress = 0;
				myTurnTimeProgressRed.Progress = 0;
				textviewStatus.Text = string.Empty;
				rlSelfTimer.Visibility = ViewStates.Gone;
				myTurnTimeProgressGreen.Visibility = ViewStates.Invisible;
				textviewStatus.Visibility = ViewStates.Invisible;
				LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ResetAllAssets", "Hide hand strength", CurrentViewModel.RoomName);
				txtHandStrength.Visibility = ViewStates.Invisible;
				LLTotalPotOuter.Visibility=ViewStates.Invisible;
				txtTotalPot.Text = string.Empty;
				// On a game restart the hand-strength text, the model's handStrength and the pot
				// child views are all kept. The strength label and total pot are still hidden
				// above; LLPotWrapper is left as it was.
				if (!CurrentViewModel.IsGameRestart)
				{
					txtHandStrength.Text = string.Empty;
					CurrentViewModel.handStrength = string.Empty;

					if (LLPotWrapper != null)
					{
						// The entry is logged under the PotInfoExecute name and the POTINFO tag,
						// not ResetAllAssets.
						LogManager.WriteToFile(LogManager.LogTags.POTINFO, nameof(PotInfoExecute), "Clear table pots.", CurrentViewModel.RoomName);
						LLPotWrapper.RemoveAllViews();
						LLPotWrapper.Visibility = ViewStates.Invisible;
					}

				}

				// Per-seat timers and timer banks are reset last. That step is not reached if
				// anything above throws.
				ResetPlayerAssets(fromRoundEnd);
			}
			catch (Exception exception)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, exception, nameof(ResetAllAssets));
			}
		}

		/// <summary>
		/// Clears both Selected and Checked on the five auto-action checkboxes and drops
		/// IsAutoAction, so none of those actions stays chosen for the next hand.
		/// </summary>
		private void ResetAutoActionPanel()
		{
			try
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetAutoActionPanel", "Reset auto action panel", CurrentViewModel.RoomName);
				CurrentViewModel.IsAutoAction = false;
				chkCall.Selected = false;
				chkCallAny.Selected = false;
				chkFold.Selected = false;
				chkCheck.Selected = false;
				chkCheckFold.Selected = false;
				chkCall.Checked = false;
				chkCallAny.Checked = false;
				chkFold.Checked = false;
				chkCheck.Checked = false;
				chkCheckFold.Checked = false;

			}
			catch (Exception e)
			{
				// The exception is turned into text and combined with the method name here, unlike
				// the other handlers, which pass the exception object to the logger.
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e + nameof(ResetAutoActionPanel), "Reset auto action panel", CurrentViewModel.RoomName);
			}
		}

		/// <summary>
		/// Does the chip-only part of ResetAllAssets: it hides each seat's chip label and empties
		/// ChipsInGame. ChipsInGame is cleared only when Seats is not null.
		/// </summary>
		private void ResetTableChips()
		{
			try
			{

				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetTableChips", "Reset all table chips", CurrentViewModel.RoomName);
				if (CurrentViewModel.Seats != null)
				{
					// ToList loops over a snapshot, so a change to Seats during the loop does not
					// break the enumeration.
					foreach (Seat seat in CurrentViewModel.Seats.ToList())
					{
						if (seat.seatId > 0 && seat.seatId <= 9)
						{
							string seatid = "RLSeatHolder" + seat.seatId.ToString();
							int id = mActivity.Resources.GetIdentifier(seatid, "id", mActivity.PackageName);
							RelativeLayout rl = v.FindViewById<RelativeLayout>(id);

							if (rl != null)
							{
								var txtPlayerChips = mActivity.Resources.GetIdentifier(SeatChips, "id", mActivity.PackageName);
								// Overwrites the shared txtUserChips field just as ResetAllAssets
								// does.
								txtUserChips = rl.FindViewById<TextView>(txtPlayerChips);
								txtUserChips.Visibility = ViewStates.Invisible;
								txtUserChips.Text = string.Empty;
							}
						}
					}
					LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetTableChips", "Reset ChipsInGame array", CurrentViewModel.RoomName);
					CurrentViewModel.ChipsInGame.Clear();
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, nameof(ResetTableChips));
			}
		}

		/// <summary>
		/// Resets three groups of card slots: five community cards, five multi-run cards and three
		/// HP cards. Each slot is hidden, its animation is stopped, and its face, suit and big-suit
		/// texts are emptied. This method has no try/catch, so an exception goes to the caller;
		/// both callers in this class catch and log it.
		/// </summary>
		private void ResetTableCards()
		{
			rlTableCard1.Visibility = ViewStates.Invisible;
			rlTableCard2.Visibility = ViewStates.Invisible;
			rlTableCard3.Visibility = ViewStates.Invisible;
			rlTableCard4.Visibility = ViewStates.Invisible;
			rlTableCard5.Visibility = ViewStates.Invisible;

			// Stopping the animations matters because an animation still running on a hidden card
			// could otherwise keep changing that view after the reset.
			rlTableCard1.ClearAnimation();
			rlTableCard2.ClearAnimation();
			rlTableCard3.ClearAnimation();
			rlTableCard4.ClearAnimation();
			rlTableCard5.ClearAnimation();

			tableCard1Face.Text = string.Empty;
			tableCard2Face.Text = string.Empty;
			tableCard3Face.Text = string.Empty;
			tableCard4Face.Text = string.Empty;
			tableCard5Face.Text = string.Empty;
			tableCard1Suit.Text = string.Empty;
			tableCard2Suit.Text = string.Empty;
			tableCard3Suit.Text = string.Empty;
			tableCard4Suit.Text = string.Empty;
			tableCard5Suit.Text = string.Empty;
			tableCard1SuitBig.Text = string.Empty;
			tableCard2SuitBig.Text = string.Empty;
			tableCard3SuitBig.Text = string.Empty;
			tableCard4SuitBig.Text = string.Empty;
			tableCard5SuitBig.Text = string.Empty;

			// The multi-run row has its own five slots, and each one must be cleared separately
			// from the main community cards.
			rlMultiRunCard1.Visibility = ViewStates.Invisible;
			rlMultiRunCard2.Visibility = ViewStates.Invisible;
			rlMultiRunCard3.Visibility = ViewStates.Invisible;
			rlMultiRunCard4.Visibility = ViewStates.Invisible;
			rlMultiRunCard5.Visibility = ViewStates.Invisible;

			rlMultiRunCard1.ClearAnimation();
			rlMultiRunCard2.ClearAnimation();
			rlMultiRunCard3.ClearAnimation();
			rlMultiRunCard4.ClearAnimation();
			rlMultiRunCard5.ClearAnimation();

			txtMultiRunCard1Face.Text = string.Empty; ;
			txtMultiRunCard2Face.Text = string.Empty;
			txtMultiRunCard3Face.Text = string.Empty;
			txtMultiRunCard4Face.Text = string.Empty;
			txtMultiRunCard5Face.Text = string.Empty;
			txtMultiRunCard1Suit.Text = string.Empty;
			txtMultiRunCard2Suit.Text = string.Empty;
			txtMultiRunCard3Suit.Text = string.Empty;
			txtMultiRunCard4Suit.Text = string.Empty;
			txtMultiRunCard5Suit.Text = string.Empty;
			txtMultiRunCard1SuitBig.Text = string.Empty;
			txtMultiRunCard2SuitBig.Text = string.Empty;
			txtMultiRunCard3SuitBig.Text = string.Empty;
			txtMultiRunCard4SuitBig.Text = string.Empty;
			txtMultiRunCard5SuitBig.Text = string.Empty;

			// The HP group has only three slots, so it is handled with three lines instead of
			// five.
			rlTableCardHP1.Visibility = ViewStates.Invisible;
			rlTableCardHP2.Visibility = ViewStates.Invisible;
			rlTableCardHP3.Visibility = ViewStates.Invisible;

			rlTableCardHP1.ClearAnimation();
			rlTableCardHP2.ClearAnimation();
			rlTableCardHP3.ClearAnimation();

			tableCardHP1Face.Text = string.Empty;
			tableCardHP2Face.Text = string.Empty;
			tableCardHP3Face.Text = string.Empty;
			tableCardHP1Suit.Text = string.Empty;
			tableCardHP2Suit.Text = string.Empty;
			tableCardHP3Suit.Text = string.Empty;
			tableCardHP1SuitBig.Text = string.Empty;
			tableCardHP2SuitBig.Text = string.Empty;
			tableCardHP3SuitBig.Text = string.Empty;
		}

		/// <summary>
		/// Posts its work to the UI thread and returns before that work runs. The card and bounty
		/// reset always happens; IsFromSwipe set to true skips the timer and add-on cleanup in the
		/// block below.
		/// </summary>
		private void RemoveAnimationOnGameStart(bool IsFromSwipe = false)
		{
			mActivity.RunOnUiThread(() =>
			{
				try
				{
					LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveAnimationOnGameStart", "Reset all pending animation on gamestart", CurrentViewModel.RoomName);
					OnBountyUpdate();// clear last bounty winner on gamestart
					ResetTableCards();
					ClearCardAnimation(false);
					RemoveHandCards(false);  //reset pocket cards at start of new hand,
					RemoveHoleCards();       // Reset Hole cards at start of new hand

					if (!IsFromSwipe)
					{
						// Clears the add-on popup request flag and drops the rebuy timer reference
						// before the add-on timers are stopped.
						CurrentViewModel.isAddOnPopupRequest = false;
						CurrentViewModel.MttRebuyTimer = null;

						if (CurrentViewModel.AddOnTimeLeft != null)
						{
							LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveAnimationOnGameStart", "Stoping older AddOnTimeLeft", CurrentViewModel.RoomName);
							// Each timer is disposed and then set to null. The null makes the
							// check above false next time, so a second call does not dispose the
							// same timer again.
							CurrentViewModel.AddOnTimeLeft.Dispose();
							CurrentViewModel.AddOnTimeLeft = null;
						}

						if (CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer != null)
						{
							LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveAnimationOnGameStart", "Stoping older FinalAddOnRunningOnAnotherTableTimer", CurrentViewModel.RoomName);
							CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer.Dispose();
							CurrentViewModel.FinalAddOnRunningOnAnotherTableTimer = null;
						}

						// Each add-on view is hidden only if its reference exists, so a missing
						// view does not stop the rest of the cleanup.
						if (btnFinalAddOn != null)
						{
							LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveAnimationOnGameStart", "Hide btnFinalAddOn", CurrentViewModel.RoomName);
							btnFinalAddOn.Visibility = ViewStates.Gone;
						}
						if (txtRebuyTimerLeft != null)
						{
							LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveAnimationOnGameStart", "Hide txtRebuyTimerLeft", CurrentViewModel.RoomName);
							txtRebuyTimerLeft.Visibility = ViewStates.Gone;
						}
						if (txtFinalAddOnRunningOnAnotherTableMsg != null)
						{
							LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveAnimationOnGameStart", "Hide txtFinalAddOnRunningOnAnotherTableMsg", CurrentViewModel.RoomName);
							txtFinalAddOnRunningOnAnotherTableMsg.Visibility = ViewStates.Gone;
						}
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, nameof(RemoveAnimationOnGameStart));
				}
			});
		}

		/// <summary>
		/// For seats 1 to 9 this hides the seat timer, sets the circular progress to 0, empties the
		/// countdown text and hides the timer-bank label. Unlike the other lookups here, the
		/// results of these FindViewById calls are used without null checks.
		/// </summary>
		private void ResetPlayerAssets(bool fromRoundEnd)
		{
			try
			{
				if (CurrentViewModel.Seats != null)
				{
					LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "ResetPlayerAssets", "Reset all seats player capcules", CurrentViewModel.RoomName);
					foreach (Seat seat in CurrentViewModel.Seats)
					{
						if (seat.seatId > 0 && seat.seatId <= 9)
						{
							string seatid = "RLSeatHolder" + seat.seatId.ToString();
							int id = mActivity.Resources.GetIdentifier(seatid, "id", mActivity.PackageName);
							RelativeLayout rl = v.FindViewById<RelativeLayout>(id);

							if (rl != null)
							{
								var mSeatTimer = mActivity.Resources.GetIdentifier(seatTimer, "id", mActivity.PackageName);
								rl.FindViewById<RelativeLayout>(mSeatTimer).Visibility = ViewStates.Invisible;

								var mPlayerTimerCircleProgress = mActivity.Resources.GetIdentifier(PlayerTimerCircleGreen, "id", mActivity.PackageName);
								var txtPlayerTimer = mActivity.Resources.GetIdentifier(txtPlayerTimerSeconds, "id", mActivity.PackageName);

								ProgressBar PlayerTimer = rl.FindViewById<ProgressBar>(mPlayerTimerCircleProgress);
								TextView txtTimer = rl.FindViewById<TextView>(txtPlayerTimer);
								PlayerTimer.Progress = 0;
								txtTimer.Text = string.Empty;

								// Clears the dealer button only when the reset is not a round end.
								// SetBackgroundResource(0) removes the background image, so
								// passing true keeps the button where it is.
								if (!fromRoundEnd)
								{
									var dealer = mActivity.Resources.GetIdentifier(dealerButton, "id", mActivity.PackageName);
									imageDealer = rl.FindViewById<ImageView>(dealer);
									imageDealer.SetBackgroundResource(0);
								}

								var txtPlayerTimerBank = mActivity.Resources.GetIdentifier(strTimerBank, "id", mActivity.PackageName);
								// Overwrites the shared txtTimerBank field. After the loop it
								// refers to the last seat's label.
								txtTimerBank = rl.FindViewById<TextView>(txtPlayerTimerBank);
								txtTimerBank.Text = string.Empty;
								txtTimerBank.Visibility = ViewStates.Gone;

							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, nameof(ResetPlayerAssets));
			}
		}

		#region RemoveCardsAndChips

		/// <summary>
		/// Stops the shared TimeBankTimer and then hides every seat's timer-bank label. Unlike
		/// ResetPlayerAssets, there is no upper limit of 9 on seat ids here, and the label lookup
		/// is null-checked.
		/// </summary>
		private void RemoveTimerBank()
		{
			try
			{
				if (CurrentViewModel.TimeBankTimer != null)
				{
					// Dispose is followed by setting the timer to null, so a repeated call skips
					// this block.
					LogManager.WriteToFile(LogManager.LogTags.TIME_BANK, "RemoveTimerBank", "Stopping older TimeBankTimer", CurrentViewModel.RoomName);
					CurrentViewModel.TimeBankTimer.Dispose();
					CurrentViewModel.TimeBankTimer = null;
				}
				LogManager.WriteToFile(LogManager.LogTags.TIME_BANK, "RemoveTimerBank", "Hide all seats timer bank timer", CurrentViewModel.RoomName);
				if (CurrentViewModel.Seats != null)
				{
					foreach (Seat seat in CurrentViewModel.Seats.ToList())
					{
						if (seat.seatId > 0)
						{
							string seatid = "RLSeatHolder" + seat.seatId.ToString();
							int id = mActivity.Resources.GetIdentifier(seatid, "id", mActivity.PackageName);
							RelativeLayout rl = v.FindViewById<RelativeLayout>(id);

							if (rl != null)
							{
								var txtPlayerTimerBank = mActivity.Resources.GetIdentifier(strTimerBank, "id", mActivity.PackageName);
								txtTimerBank = rl.FindViewById<TextView>(txtPlayerTimerBank);
								if (txtTimerBank != null)
								{
									txtTimerBank.Text = string.Empty;
									txtTimerBank.Visibility = ViewStates.Gone;
								}
								// GetSeatId is called again on each pass to find the local
								// player's seat. When the current seat matches, the player's own
								// time-bank view is also reset through RemoveSelfTimeBank.
								if (seat.seatId == GetSeatId(GlobalApp.Current.GetMyPlayerId))
								{
									RemoveSelfTimeBank();
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.TIME_BANK, ex, nameof(RemoveTimerBank));
			}
		}

		/// <summary>
		/// Works like RemoveHoleCards but keeps the local player's cards. It filters by playerId
		/// instead of seat id, so it has no seatId &gt; 0 check, and any seat whose holder is not
		/// found is skipped through the rl null check.
		/// </summary>
		private void RemoveOtherPlayersHoleCards()
		{
			mActivity.RunOnUiThread(() =>
			{
				try
				{
					if (CurrentViewModel.Seats != null)
					{
						LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveOtherPlayersHoleCards", "Hide all seat's hole cards", CurrentViewModel.RoomName);
						foreach (Seat seat in CurrentViewModel.Seats.ToList())
						{
							if (seat.playerId != GlobalApp.Current.GetMyPlayerId)
							{
								string seatid = "RLSeatHolder" + seat.seatId.ToString();
								int id = mActivity.Resources.GetIdentifier(seatid, "id", mActivity.PackageName);
								RelativeLayout rl = v.FindViewById<RelativeLayout>(id);

								if (rl != null)
								{
									// Ids that are not found come back as 0, and the > 0 checks
									// below skip them.
									var txtPlayerHoleCard1Player = mActivity.Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard2Player = mActivity.Resources.GetIdentifier("holeCard2Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard3Player = mActivity.Resources.GetIdentifier("holeCard3Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard4Player = mActivity.Resources.GetIdentifier("holeCard4Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard5Player = mActivity.Resources.GetIdentifier("holeCard5Player", "id", mActivity.PackageName);

									// Slots 1 and 2 become Invisible, which keeps their layout
									// space. Slots 3 to 5 become Gone, which removes them from the
									// layout.
									if (txtPlayerHoleCard1Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard1Player).Visibility = ViewStates.Invisible;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard1Player).ClearAnimation();
									}
									if (txtPlayerHoleCard2Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard2Player).Visibility = ViewStates.Invisible;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard2Player).ClearAnimation();
									}
									if (txtPlayerHoleCard3Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard3Player).Visibility = ViewStates.Gone;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard3Player).ClearAnimation();
									}
									if (txtPlayerHoleCard4Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard4Player).Visibility = ViewStates.Gone;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard4Player).ClearAnimation();
									}
									if (txtPlayerHoleCard5Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard5Player).Visibility = ViewStates.Gone;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard5Player).ClearAnimation();
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Errors here are logged under the RemoveHoleCards name.
					LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, nameof(RemoveHoleCards));
				}
			});
		}

		/// <summary>
		/// Hides hole-card slots 1 to 5 on every seat with a positive id, including the local
		/// player's seat. It runs on the UI thread and is used at the start of each new hand.
		/// </summary>
		private void RemoveHoleCards()
		{
			mActivity.RunOnUiThread(() =>
			{
				try
				{
					if (CurrentViewModel.Seats != null)
					{
						LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RemoveHoleCards", "Hide all seat's hole cards", CurrentViewModel.RoomName);
						foreach (Seat seat in CurrentViewModel.Seats.ToList())
						{
							if (seat.seatId > 0)
							{
								string seatid = "RLSeatHolder" + seat.seatId.ToString();
								int id = mActivity.Resources.GetIdentifier(seatid, "id", mActivity.PackageName);
								RelativeLayout rl = v.FindViewById<RelativeLayout>(id);

								if (rl != null)
								{
									var txtPlayerHoleCard1Player = mActivity.Resources.GetIdentifier("holeCard1Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard2Player = mActivity.Resources.GetIdentifier("holeCard2Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard3Player = mActivity.Resources.GetIdentifier("holeCard3Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard4Player = mActivity.Resources.GetIdentifier("holeCard4Player", "id", mActivity.PackageName);
									var txtPlayerHoleCard5Player = mActivity.Resources.GetIdentifier("holeCard5Player", "id", mActivity.PackageName);

									if (txtPlayerHoleCard1Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard1Player).Visibility = ViewStates.Invisible;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard1Player).ClearAnimation();
									}
									if (txtPlayerHoleCard2Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard2Player).Visibility = ViewStates.Invisible;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard2Player).ClearAnimation();
									}
									if (txtPlayerHoleCard3Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard3Player).Visibility = ViewStates.Gone;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard3Player).ClearAnimation();
									}
									if (txtPlayerHoleCard4Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard4Player).Visibility = ViewStates.Gone;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard4Player).ClearAnimation();
									}
									if (txtPlayerHoleCard5Player > 0)
									{
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard5Player).Visibility = ViewStates.Gone;
										rl.FindViewById<RelativeLayout>(txtPlayerHoleCard5Player).ClearAnimation();
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, ex, nameof(RemoveHoleCards));
				}
			});
		}

		/// <summary>
		/// Hides the show-card, muck/tease and discard views, and then picks a footer layout from
		/// the sit-out and wait-list flags. A player sitting out who has already posted the big
		/// blind, or one who is wait-listed but not sitting out, gets no footer change at all. For
		/// example, with IsSitOutModeActive false and JoinWaitList true, both conditions are false
		/// and nothing further happens.
		/// </summary>
		private void RoundEndActionPanelVisibility()
		{

			mActivity.RunOnUiThread(() =>
			{
				try
				{
					LogManager.WriteToFile(LogManager.LogTags.AUTO_ACTION_PANEL, "RoundEndActionPanelVisibility", "Display round end action panel", CurrentViewModel.RoomName);
					btnshowcard.Visibility = ViewStates.Gone;
					llMuckTeaseButton.Visibility = ViewStates.Gone;
					llGameDiscardedCard.Visibility = ViewStates.Gone;
					LLDiscardContainer.Visibility = ViewStates.Gone;
					// An active player who is not on the wait list gets only the outer footer. The
					// basic, turn and post-big-blind panels are all hidden.
					if (!CurrentViewModel.IsSitOutModeActive && !CurrentViewModel.JoinWaitList)
					{
						footerBasic.Visibility = ViewStates.Gone;
						footerBasicOuter.Visibility = ViewStates.Visible;
						footeruserturn.Visibility = ViewStates.Gone;
						llPostBB.Visibility = ViewStates.Gone;
						llPostBBContainer.Visibility = ViewStates.Gone;
					}
					else if (CurrentViewModel.IsSitOutModeActive && !CurrentViewModel.IsPostBB)
					{
						footerBasic.Visibility = ViewStates.Gone;
						footerBasicOuter.Visibility = ViewStates.Visible;
						footeruserturn.Visibility = ViewStates.Gone;
						llPostBB.Visibility = ViewStates.Visible;
						llPostBBContainer.Visibility = ViewStates.Gone;
						if (CurrentViewModel.myPlayingStatus == Priridor.models.PlayingStatus.STATUS_SITTING_OUT || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT")
						{
							btnImBack.Visibility = ViewStates.Visible;
						}
						btnshowcard.Visibility = ViewStates.Gone;
					}
				}
				catch (Exception exception)
				{
					LogManager.WriteToFile(LogManager.LogTags.GAME_ROUND_END, exception, nameof(RoundEndActionPanelVisibility));
				}
			});
		}
		#endregion

	}
}
