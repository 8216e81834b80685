/*
 * Drives three parts of the game screen. The first highlights hole cards that complete a contest
 * combination for the room's big blind: HighLightCard_Contest checks eligibility, hasContestCard
 * tests the combination, and ContestCardAnimation loops frame animations kept in
 * CurrentViewModel._animDrawable. The second renders the dealer chat popup, where suit tokens such
 * as "##hK" in the accumulated DealerMessage become suit images. The third handles alert, top-up
 * and seat buttons, which share view-model flags (IsSttSitClicked, SttSeatClicked, IsTopUpDialog,
 * IsTakeSeat). Those flags decide whether a press takes an STT seat, exits or hides the room, or
 * opens a top-up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Controllers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.poker;
using MonoPoker.Priridor.entities;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Text.Method;
using Android.Text;
using MonoPoker.Utilities;
using Android.Text.Style;
using static MonoPoker.Utilities.Connection;
using MonoPoker.Controllers.Popups;
using common;

namespace MonoPoker.Fragments
{
	public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
	{
		#region contest
		/// <summary>
		/// Acts only in non-freeroll hold'em ring rooms whose game type is neither STT nor MTT,
		/// with contest entries looked up by the room's big blind. Any exception is logged, so a
		/// failed highlight never reaches the caller.
		/// </summary>
		public void HighLightCard_Contest()
		{
			try
			{
				if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() != "FREEROLL" && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEM && CurrentViewModel.roomInfo.gameType.ToUpper() != "STT" && CurrentViewModel.roomInfo.gameType.ToUpper() != "MTT")
				{
					// The ContainsKey and Count checks are required because hasContestCard indexes
					// the contest list by big blind with no guard of its own.
					if (CurrentViewModel.ActiveHoleCards != null && !CurrentViewModel.IsMeFolded && GlobalApp.Current.ContestCardList != null && GlobalApp.Current.ContestCardList.ContainsKey(CurrentViewModel.roomInfo.bigBlindDecimal) && GlobalApp.Current.ContestCardList[CurrentViewModel.roomInfo.bigBlindDecimal].Count > 0)
					{
						// hasContestCard must run before the loop below, because it creates
						// handStrengthOld on first use and the loop calls CardMap on it.
						if (hasContestCard())
						{
							List<AnimEntity> animEntityLst = new List<AnimEntity>();

							var contestMsg = string.Empty;
							int contestMsgDelay = 0;
							foreach (Card item in CurrentViewModel.ActiveHoleCards)
							{
								
								Card card = new Card();
								card = item;

								// A hole card gets one AnimEntity for every contest entry whose
								// cards contain its key, not only for the fully matched entry. The
								// message and delay shown come from the last matching entry.
								foreach (CardsArrayData lstCard in GlobalApp.Current.ContestCardList[CurrentViewModel.roomInfo.bigBlindDecimal])
								{
									if (lstCard.cards.Contains(item.suit.text + handStrengthOld.CardMap("face", item.face.value.ToString()).ToLower()))
									{
										// One-based position of the card among the hole cards,
										// used to build view ids such as "holeCard1Player" that
										// ContestCardAnimation resolves.
										int index = CurrentViewModel.ActiveHoleCards.ToList().IndexOf(card) + 1;

										System.Console.WriteLine("**** index" + index.ToString());
										AnimEntity animEntity = new AnimEntity
										{
											cardId = "holeCard" + index.ToString() + "Player",
											seatId = GetSeatId(MonoPoker.Global.GlobalApp.Current.GetMyPlayerId),
											suit = card.suit.text
										};
										animEntityLst.Add(animEntity);
										contestMsg = lstCard.msg;
										contestMsgDelay = lstCard.dd;
									}
								}

							}

							// The animation restarts on every call, but the toast below appears at
							// most once per round.
							ContestCardAnimation(animEntityLst);
							// contestRoundID records the round that already showed its toast, so
							// repeated calls in the same round stay silent.
							if (CurrentViewModel.RoundId != CurrentViewModel.contestRoundID)
							{
								CurrentViewModel.contestRoundID = CurrentViewModel.RoundId;
								if (CurrentViewModel.toastEntity == null)
								{
									CurrentViewModel.toastEntity = new ToastEntity();
								}

								CurrentViewModel.toastEntity.msg = contestMsg;
								CurrentViewModel.toastEntity.duration = contestMsgDelay;

								ShowToastMsg();

							}

						}
						else
						{
							// With no full combination held, the stored drawable list is dropped
							// so no highlight state carries over.
							if (CurrentViewModel._animDrawable != null)
							{
								CurrentViewModel._animDrawable.Clear();
								CurrentViewModel._animDrawable = null;
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.HANDCARDS, ex, "Game:HighLightCard_Contest");
			}

		}

		/// <summary>
		/// Maps each hole card to a key made of suit text plus the lower-cased CardMap face, then
		/// succeeds if any contest entry has no key outside that set. An entry needing two keys
		/// where one is not held leaves one key after Except and fails. An entry with an empty card
		/// list passes. The caller must ensure the big-blind key exists.
		/// </summary>
		private bool hasContestCard()
		{
			if (handStrengthOld == null)
				handStrengthOld = new Poker.Priridor.common.HandStrength();
			bool isSelectionAchieved = false;

			List<string> tempContestCardList = new List<string>();

			foreach (Card item in CurrentViewModel.ActiveHoleCards)
			{
				tempContestCardList.Add(item.suit.text + handStrengthOld.CardMap("face", item.face.value.ToString()).ToLower());

			}

			if (GlobalApp.Current.ContestCardList[CurrentViewModel.roomInfo.bigBlindDecimal].Any(x => x.cards.Except(tempContestCardList).Count() <= 0))
				isSelectionAchieved = true;

			return isSelectionAchieved;
		}

		/// <summary>
		/// Replaces _animDrawable with a fresh list on each call. For each entity it finds the seat
		/// holder "RLSeatHolder" plus seatId, then the card view inside it by cardId. Entities with
		/// seatId 0 or below, or with ids that do not resolve, are skipped.
		/// </summary>
		void ContestCardAnimation(List<AnimEntity> AnimEntityList)
		{
			try
			{
				CurrentViewModel._animDrawable = new List<AnimationDrawable>();
				if (AnimEntityList != null && AnimEntityList.Count > 0)
				{

					RelativeLayout layoutInvisible = null;
					foreach (AnimEntity anim in AnimEntityList)
					{
						LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, "ContestCardAnimation", "cardId:" + anim.cardId, CurrentViewModel.RoomName);
						string separateCard = anim.cardId;
						RelativeLayout SeatHolderRelativeView = null;

						layoutInvisible = null;
						if (anim.seatId > 0)
						{
							string nameSeatHolder = "RLSeatHolder" + anim.seatId.ToString();
							int IdSeatHolderView = mActivity.Resources.GetIdentifier(nameSeatHolder, "id", mActivity.PackageName);
							SeatHolderRelativeView = v.FindViewById<RelativeLayout>(IdSeatHolderView);
						}

						int IdView = mActivity.Resources.GetIdentifier(separateCard, "id", mActivity.PackageName);
						if (IdView > 0 && SeatHolderRelativeView != null)
						{

							layoutInvisible = SeatHolderRelativeView.FindViewById<RelativeLayout>(IdView);

							if (layoutInvisible != null)
							{
								// With the FullColorGloss theme, each suit has its own animated
								// background; a suit outside H, D, S, C keeps whatever background
								// the view already had.
								if (CardThemeColor.currentTheme.Equals(CardSettings.FullColorGloss))
								{
									switch (anim.suit.ToUpper())
									{
										case "H":
											layoutInvisible.SetBackgroundResource(Resource.Drawable.gdzz_50x75hearts);
											break;
										case "D":
											layoutInvisible.SetBackgroundResource(Resource.Drawable.gdzz_50x75diamond);
											break;
										case "S":
											layoutInvisible.SetBackgroundResource(Resource.Drawable.gdzz_50x75spades);
											break;
										case "C":
											layoutInvisible.SetBackgroundResource(Resource.Drawable.gdzz_50x75clubs);
											break;
									}
								}
								else
								{
									layoutInvisible.SetBackgroundResource(Resource.Drawable.card_highlight_anim);
								}

								
								AnimationDrawable frameDrawable = new AnimationDrawable();
								// The background must be an animation drawable; any other type
								// makes the cast throw, which is logged and ends the remaining
								// entities. OneShot false makes the frames loop until the
								// drawables are cleared.
								frameDrawable = (AnimationDrawable)layoutInvisible.Background;
								frameDrawable.OneShot = false;
								frameDrawable.Start();
								CurrentViewModel._animDrawable.Add(frameDrawable);
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "ContestCardAnimation() roomName:" + ROOMNAME);
			}
		}
		#endregion



		/// <summary>
		/// Runs on the UI thread. It marks the popup open, replaces whatever MttPopUpHolder held
		/// with the dealer chat layout and wires its close button. It then re-renders the stored
		/// history by calling DisplayDealerChat with an empty message.
		/// </summary>
		void ImgDealerChat_Click(object sender, EventArgs e)
		{
			mActivity.RunOnUiThread(() =>
			{
				try
				{
					CurrentViewModel.IsDealerChatPopUpOpened = true;

					LinearLayout.LayoutParams paramsInfo = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

					View rlLoading = mActivity.LayoutInflater.Inflate(Resource.Layout.lp_dealer_chat_layout, null);
					rlLoading.LayoutParameters = paramsInfo;
					MttPopUpHolder.RemoveAllViews();
					MttPopUpHolder.AddView(rlLoading);
					TextView lblHeader = rlLoading.FindViewById<TextView>(Resource.Id.lblHeader);
					lblHeader.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);

					ImageView imgInfoClose = rlLoading.FindViewById<ImageView>(Resource.Id.imgClose);
					imgInfoClose.Click += ImgCloseDealerChat_Click;

					txtDealerChat = rlLoading.FindViewById<TextView>(Resource.Id.txtDealerChat);
					txtDealerChat.Text = string.Empty;
					txtDealerChat.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);

					MttPopUpHolder.Visibility = ViewStates.Visible;
					// A scrolling movement method lets the text view itself scroll when the
					// history is longer than the popup.
					txtDealerChat.MovementMethod = new ScrollingMovementMethod();
					scrollViewDealer = rlLoading.FindViewById<ScrollView>(Resource.Id.scr_no_chat_scroll_view);
					DisplayDealerChat(string.Empty);

					// Posting to the scroll view queues the scroll until after layout, so
					// FullScroll sees the final content height.
					mActivity.RunOnUiThread(() =>
					{
						scrollViewDealer.Post(new Java.Lang.Runnable(scrollviewdown));
					});

					RemoveSeatOptionsPopup();

				}
				catch (System.Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ImgDealerChat_Click");
				}
			});
		}
		/// <summary>
		/// Does nothing until the popup has created txtDealerChat. A non-empty msg is appended
		/// permanently to DealerMessage, so every later render includes it; an empty msg only
		/// re-renders.
		/// </summary>
		public void DisplayDealerChat(string msg)
		{
			mActivity.RunOnUiThread(() =>
			{
				try
				{
					if (txtDealerChat != null && CurrentViewModel.DealerMessage != null)
					{
						// Splitting on "New game" yields one piece per hand, plus any text before
						// the first marker.
						string[] hands = CurrentViewModel.DealerMessage.ToString().Replace("New game", "|").Split('|');

						// Keeps only the last seven pieces. With 10 pieces, index is 3, pieces 3
						// to 9 are rejoined with " New game" and piece 3 gains the "HAND #" header
						// that its removed marker would have produced.
						if (hands.Length > 7)
						{
							int index = hands.Length - 7;
							hands[index] = "HAND #" + hands[index];
							CurrentViewModel.DealerMessage.Clear();
							CurrentViewModel.DealerMessage.Append(string.Join(" New game", hands, index, (hands.Length - index)));
						}

						string strScrollChat = CurrentViewModel.DealerMessage.ToString();
						if (!string.IsNullOrEmpty(msg))
							strScrollChat = CurrentViewModel.DealerMessage.AppendLine(msg).ToString();


						// Normalizes face characters after each suit prefix to upper case, with
						// "1" treated as an ace, so MatchChatPattern sees one spelling per card.
						strScrollChat = strScrollChat.Replace("##c1", "##cA");
						strScrollChat = strScrollChat.Replace("##cj", "##cJ");
						strScrollChat = strScrollChat.Replace("##cq", "##cQ");
						strScrollChat = strScrollChat.Replace("##ck", "##cK");
						strScrollChat = strScrollChat.Replace("##ca", "##cA");

						strScrollChat = strScrollChat.Replace("##s1", "##sA");
						strScrollChat = strScrollChat.Replace("##sj", "##sJ");
						strScrollChat = strScrollChat.Replace("##sq", "##sQ");
						strScrollChat = strScrollChat.Replace("##sk", "##sK");
						strScrollChat = strScrollChat.Replace("##sa", "##sA");

						strScrollChat = strScrollChat.Replace("##d1", "##dA");
						strScrollChat = strScrollChat.Replace("##dj", "##dJ");
						strScrollChat = strScrollChat.Replace("##dq", "##dQ");
						strScrollChat = strScrollChat.Replace("##dk", "##dK");
						strScrollChat = strScrollChat.Replace("##da", "##dA");

						strScrollChat = strScrollChat.Replace("##h1", "##hA");
						strScrollChat = strScrollChat.Replace("##hj", "##hJ");
						strScrollChat = strScrollChat.Replace("##hq", "##hQ");
						strScrollChat = strScrollChat.Replace("##hk", "##hK");
						strScrollChat = strScrollChat.Replace("##ha", "##hA");

						// The "1" rule also turns tens into "A0". For example, "##h10" becomes
						// "##hA0" above and is restored to "##h10" here.
						strScrollChat = strScrollChat.Replace("##cA0", "##c10");
						strScrollChat = strScrollChat.Replace("##sA0", "##s10");
						strScrollChat = strScrollChat.Replace("##dA0", "##d10");
						strScrollChat = strScrollChat.Replace("##hA0", "##h10");
						// Each hand marker becomes a separator line followed by a "HAND #" header.
						strScrollChat = strScrollChat.Replace("New game", "************************************************************\nHAND #");

						SpannableString ss = new SpannableString(strScrollChat);
						if (!string.IsNullOrEmpty(strScrollChat))
						{
							// The else branch runs only when the combined text is empty.
							txtDealerChat.TextFormatted = DealerChatImages(ss, MatchChatPattern(strScrollChat));
						}
						else
						{
							txtDealerChat.Text = CurrentViewModel.DealerMessage.Replace("##", " ").Replace("1", " A").ToString();
						}

					}
				}
				catch (System.Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.DEALER_INFO, ex, "DisplayDealerChat");
				}

			});
		}
		/// <summary>
		/// Posted as a runnable, so it rechecks the scroll view, which may not exist when it runs.
		/// </summary>
		private void scrollviewdown()
		{
			if (scrollViewDealer != null)
			{
				scrollViewDealer.FullScroll(FocusSearchDirection.Down);
			}
		}

		/// <summary>
		/// Builds 60 tokens, one per suit prefix and face. It records every start index of each
		/// token, searching again from one past the last hit, and keeps only tokens that occur. For
		/// "##hA ##hK" the result is {"##hA":[0], "##hK":[5]}. A ten is reported under both "##h1"
		/// and "##h10" at the same index.
		/// </summary>
		Dictionary<string, List<int>> MatchChatPattern(string chat)
		{
            string[] sampleCards = new string[] { "##c", "##s", "##h", "##d" };
            string[] sampleScale = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "A", "a", "K", "Q", "J" };
            string[] samplePossibileForeColorWords = new string[sampleCards.Length * sampleScale.Length];
            Dictionary<string, List<int>> dicMatches = new Dictionary<string, List<int>>();

            int index = 0;
            foreach (string foreColorWord in sampleCards)
            {
                foreach (string scale in sampleScale)
                {
                    samplePossibileForeColorWords[index++] = foreColorWord + scale;
                }
            }
            foreach (string result in samplePossibileForeColorWords)
            {
                int i = chat.IndexOf(result);
                List<int> match = new List<int>();

                while (i >= 0)
                {
                    match.Add(i);
                    i = chat.IndexOf(result, i + 1);
                }
                if(match.Count>0)
                    dicMatches.Add(result, match);
            }

			return dicMatches;
		}

		/// <summary>
		/// Covers the three-character "##x" prefix at each recorded index with a suit image,
		/// leaving the face character visible as text. Clubs and diamonds switch to four-colour
		/// drawables when that preference is on. Every key starts with one of the four prefixes, so
		/// a drawable is always chosen. A ten receives two spans over the same range.
		/// </summary>
		SpannableString DealerChatImages(SpannableString dealerChat, Dictionary<string, List<int>> map,bool fromPreviousHand=false)
		{
			SpannableString ss = new SpannableString(dealerChat);
			Drawable d = null;

			foreach (KeyValuePair<string, List<int>> kv in map)
			{
				foreach (int item in kv.Value)
				{
					string matchValue = kv.Key;
					ImageSpan span = null;
					if (matchValue.Contains("##c"))
					{
                        if (UserPrefrences.FourColorDeck)
                        {
                            d = mActivity.Resources.GetDrawable(Resource.Drawable.gdzz_club_four);
                        }
                        else
                        {
                            d = mActivity.Resources.GetDrawable(Resource.Drawable.gdzz_club);
                        }
					}
					else if (matchValue.Contains("##d"))
					{
                        if (UserPrefrences.FourColorDeck)
                        {
                            d = mActivity.Resources.GetDrawable(Resource.Drawable.gdzz_diamond_four);
                        }
                        else
                        {
                            d = mActivity.Resources.GetDrawable(Resource.Drawable.gdzz_diamond);
                        }
					}
					else if (matchValue.Contains("##s"))
					{
						d = mActivity.Resources.GetDrawable(Resource.Drawable.gdzz_spade);
					}
					else if (matchValue.Contains("##h"))
					{
						d = mActivity.Resources.GetDrawable(Resource.Drawable.gdzz_heart);
					}

					// The bounds give a 25-pixel icon for previous-hand text and 20 pixels
					// otherwise, both inset 5 pixels from the span origin.
					if (fromPreviousHand)
					{
						d.SetBounds(5, 5, 30, 30);
					}
					else
					{
						d.SetBounds(5, 5, 25, 25);
					}

					span = new ImageSpan(d, SpanAlign.Baseline);
					ss.SetSpan(span, item, item + 3, (SpanTypes)0);

				}
			}
			return ss;
		}

		/// <summary>
		/// Clears the flag set by ImgDealerChat_Click, so other code can tell the popup is gone.
		/// </summary>
		void ImgCloseDealerChat_Click(object sender, EventArgs e)
		{
			MttPopUpHolder.RemoveAllViews();
			MttPopUpHolder.Visibility = ViewStates.Gone;
			CurrentViewModel.IsDealerChatPopUpOpened = false;
		}

		/// <summary>
		/// When an STT seat was picked but not yet taken, declining cancels that pick, leaves the
		/// room and refreshes the joined-room list. In every case it clears the top-up dialog flag
		/// and dismisses the popups.
		/// </summary>
		void ImgAlertButtonNo_Click(object sender, EventArgs e)
		{

			if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT" && CurrentViewModel.IsSttSitClicked && !CurrentViewModel.IsTakeSeat && CurrentViewModel.SttSeatClicked > 0)
			{
				CurrentViewModel.IsSttSitClicked = false;
				CurrentViewModel.SttSeatClicked = 0;
				CurrentViewModel.SeatClicked = false;
				SendRoomExitRequest();
				LobbyController.Current.sendUserJoinedListRequest();
			}
			CurrentViewModel.IsTopUpDialog = false;

			SetFullPopUpContentHolder();
			if (SubPopUpHolder != null)
			{
				SubPopUpHolder.RemoveAllViews();
				SubPopUpHolder.Visibility = ViewStates.Gone;
			}

		}
		
		/// <summary>
		/// Order matters: it returns to the lobby, opens the chip purchase window, then reuses the
		/// decline handler to reset any pending STT seat and close the popups.
		/// </summary>
		void ImgAlertAddMoney_Click(object sender, EventArgs e)
		{
			btnLobby_Click(null, null);
			ClsCallToAction.OpenBuyChipsWindow("", "");
			ImgAlertButtonNo_Click(null, null);
		}

		/// <summary>
		/// Returns false only when a connected user exists, the name is non-empty and the
		/// joined-room list is known but lacks the room. Any unknown state counts as active.
		/// </summary>
		bool IsRoomActiveInServer(string roomName)
		{
			if (ConnectionState.IsMySelfNull == false && !string.IsNullOrEmpty(roomName))
			{
				if (GlobalApp.Current.sfsclient.smartfox.JoinedRooms != null)
				{
					if (!GlobalApp.Current.sfsclient.smartfox.JoinedRooms.Exists(room => { return room.Name == roomName; }))
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Shows the loader, resets per-room flags and closes popups before choosing an exit. A
		/// room missing on the server, or roomdestroyed set, is exited locally. Seated MTT players,
		/// and seated players in a running STT, only hide the room. Everyone else exits it. Audio
		/// is disabled even when the activity or view model is null.
		/// </summary>
		void SendRoomExitRequest(bool roomdestroyed = false)
		{
			try
			{
				if (GameApplication.Current.GameActivity != null && CurrentViewModel != null)
				{
					GameApplication.Current.GameActivity.ShowGameLoader();
					CurrentViewModel.IsTopUpDialog = false;
					CurrentViewModel.IsRebuy = false;
					CurrentViewModel.IsTopUp = false;
					CurrentViewModel.WentAllIn = false;
					CurrentViewModel.IsClientReady = false;
					CurrentViewModel.IsSoundMute = false;

					SetPopUpContentHolder();
					SetFullPopUpContentHolder();


					if (IsRoomActiveInServer(ROOMNAME) == false || roomdestroyed)
					{
						GameApplication.Current.GameActivity.RoomExitExecute(ROOMNAME);
					}
					else if (CurrentViewModel.roomInfo.gameType.Trim() == "MTT" && CurrentViewModel.IsTakeSeat)
					{
						GameController.Current.UserHideRoomModel(ROOMNAME);
					}
					else if (CurrentViewModel.roomInfo.gameType.Trim() == "STT" && CurrentViewModel.IsTakeSeat && CurrentViewModel.IsSttRunning)
					{
						GameController.Current.UserHideRoomModel(ROOMNAME);
					}
					else
					{
						GameController.Current.UserExitRoomModel(ROOMNAME);
					}
					LobbyController.Current.sendUserJoinedListRequest();
				}
				DisableAudio();
			}
			catch (System.Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "SendRoomExitRequest");
			}
		}

		/// <summary>
		/// Confirms one of three dialogs. A pending STT seat is taken with the selected entry
		/// option. Outside a top-up dialog, the player exits the room. In a top-up dialog, balances
		/// are checked before the buy-in form opens.
		/// </summary>
		void ImgAlertButtonYes_Click(object sender, EventArgs e)
		{
			try
			{
				SetPopUpContentHolder();

				// For STT the full popup is kept until a checkbox is confirmed, and is cleared
				// just before the seat request is sent.
				if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() != "STT")
				{
					SetFullPopUpContentHolder();
				}

				CurrentViewModel.SeatClicked = false;
				if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT" && CurrentViewModel.IsSttSitClicked && !CurrentViewModel.IsTakeSeat && CurrentViewModel.SttSeatClicked > 0)
				{
					GameEntryChipStatus gameEntryChipStatusData = new GameEntryChipStatus();
					int checkedId = -1;

					// The checked box's Tag is its index into STTGameEntryChipStatus. With none
					// checked, the alert returns and leaves the seat choice pending.
					if (chkEntryChipCheckBoxes.Where(box => box.Checked).Any())
						checkedId = (int)chkEntryChipCheckBoxes.Find(box => box.Checked).Tag;

					if (checkedId == -1)
					{
						ShowAlertBox("INFO", "Please select a checkbox", "entryFeeOk");
						return;
					}
					SetFullPopUpContentHolder();
					if (CurrentViewModel.roomInfo.STTGameEntryChipStatus[checkedId] != null)
					{
						gameEntryChipStatusData = CurrentViewModel.roomInfo.STTGameEntryChipStatus[checkedId];

						// A VIP entry option pays the room's minimum buy-in; any other option pays
						// its own amount.
						GameController.Current.SendTakeSeat(gameEntryChipStatusData.chipType.ToUpper().Equals("VIP") ? CurrentViewModel.roomInfo.buyInLowDecimal : gameEntryChipStatusData.amt, CurrentViewModel.SttSeatClicked,
															false, ROOMNAME, false, CurrentViewModel.roomInfo.gameType.Trim().ToUpper(), gameEntryChipStatusData.chipType);
						CurrentViewModel.IsSttSitClicked = false;
						CurrentViewModel.SttSeatClicked = 0;
						// The joined-room list refresh runs about one second later on a
						// continuation, not on the UI thread.
						Task.Delay(1000).ContinueWith(t =>
						{
							LobbyController.Current.sendUserJoinedListRequest();
						});
					}
				}
				else if (!CurrentViewModel.IsTopUpDialog)
				{

					SendRoomExitRequest();
				}
				else
				{
					// With buyInHigh 1000 and 1000 chips on the table, top-up is refused as
					// already at maximum. With 100 chips, a balance of 50 and buyInLow 200, the
					// 150 available is too little. IsTopUp is reset on each refusal.
					double myChipsLeft = GetMyChipsLeft();

					if (myChipsLeft >= CurrentViewModel.roomInfo.buyInHighDecimal)
					{
						ShowAlertBox("Top Up", MsgConstant.FeatureExcedMessage, "ok");
						CurrentViewModel.IsTopUp = false;
						return;
					}
					if ((myChipsLeft + CurrentViewModel.CurrentAccountBalance) < CurrentViewModel.roomInfo.buyInLowDecimal)
					{
						ShowAlertBox("Top Up", CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? topupMsgInsufficientChipsFreeroll : topupMsgInsufficientChipsCash, "ok");
						CurrentViewModel.IsTopUp = false;
						return;
					}
					

					// Inside this branch the chip type is VIP, so the freeroll test always picks
					// the cash message.
					if (CurrentViewModel.roomInfo.chipType.Trim().ToUpper() == "VIP")
					{
						if (CurrentViewModel.CurrentAccountBalance == 0 || (CurrentViewModel.ChipsInAccount + myChipsLeft) < CurrentViewModel.roomInfo.buyInLowDecimal)
						{
							ShowAlertBox("", CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? topupMsgInsufficientChipsFreeroll : topupMsgInsufficientChipsCash, "ok");
							CurrentViewModel.IsTopUp = false;
							return;
						}
						else
						{
							SendAccountRequest();
							ShowBuyInForm(true);
							CurrentViewModel.IsTopUpDialog = false;
						}
					}
					else
					{

						SendAccountRequest();
						ShowBuyInForm(true);
						CurrentViewModel.IsTopUpDialog = false;
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.SHOWALERT, ex, "ImgAlertButtonYes_Click");
			}
		}
		/// <summary>
		/// Takes the amount from the edit box when its checkbox is ticked, otherwise from the rebuy
		/// label. Input that is not an integer throws in Convert and is only logged, with no alert.
		/// </summary>
		void BtnHdReloadOk_Click(object sender, EventArgs e, View vwTopUp)
		{
			try
			{
				ImmersiveMode();
				double myLeftChips = GetMyChipsLeft();

				CheckBox chkBuyIn = vwTopUp.FindViewById<CheckBox>(Resource.Id.chkBuyIn);
				var edBuyInAmount = vwTopUp.FindViewById<EditText>(Resource.Id.edBuyInAmount);
				TextView txtReBuyAmt = vwTopUp.FindViewById<TextView>(Resource.Id.txtReBuyAmt);
				if (chkBuyIn.Checked)
				{
					// Accepts 1 to 6 characters that parse to a non-negative integer, and refuses
					// to continue when the account balance is zero.
					if (edBuyInAmount.Text.Length == 0 || edBuyInAmount.Text.Length > 6 || edBuyInAmount.Text == null || Convert.ToInt32(edBuyInAmount.Text) < 0)
					{
                        alertBoxForBuyInWarning = AlertBoxForBuyInWarning.GetInstance(mActivity, "Information", MsgConstant.amountBwtBuyINlowAndHighMsg);
                        return;
					}
					else if (CurrentViewModel.CurrentAccountBalance == 0)
					{
						ShowAlertBox("Top Up", MsgConstant.topUpFailedMiniMumMsg, "ok");
						return;
					}
				}
				if (chkBuyIn.Checked)
				{
					CurrentViewModel.TopUpAmount = Convert.ToInt32(edBuyInAmount.Text);
				}
				else if (!chkBuyIn.Checked)
				{
					CurrentViewModel.TopUpAmount = Convert.ToInt32(txtReBuyAmt.Text);
				}

				// Checks run in order. With low 100, high 1000, 150 chips and a balance of 300:
				// 120 fails the minimum of 150, 1200 exceeds the maximum, 500 needs 350 from the
				// account and fails, and 400 is sent.
				if (CurrentViewModel.TopUpAmount < (myLeftChips < CurrentViewModel.roomInfo.buyInLowDecimal ? CurrentViewModel.roomInfo.buyInLowDecimal : myLeftChips))
				{
					ShowAlertBox("Top up failed", MsgConstant.topUpFailedMiniMumMsg, "ok");
				}

				else if (CurrentViewModel.TopUpAmount > CurrentViewModel.roomInfo.buyInHighDecimal)
				{
					ShowAlertBox("Top up failed", MsgConstant.topUpFailedMsgBuyINHigh, "ok");
				}
				else if ((CurrentViewModel.TopUpAmount - myLeftChips) > CurrentViewModel.CurrentAccountBalance)
				{
					ShowAlertBox("Top up failed", CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL" ? topupMsgInsufficientChipsFreeroll : topupMsgInsufficientChipsCash, "ok");
				}
				else if ((GetMyChipsLeft() + CurrentViewModel.CurrentAccountBalance) < CurrentViewModel.roomInfo.buyInLowDecimal)
				{
					ShowAlertBox("Top up failed", MsgConstant.topUpFailedMiniMumMsg, "ok");
				}
				else if (CurrentViewModel.TopUpAmount <= myLeftChips)
				{
					ShowAlertBox("Top up failed", MsgConstant.topUpFailedLessThanTableMoneyMsg, "ok");
				}
				else
				{
					// Only a passing amount sends the request and closes the form. IsTopUp then
					// records a top-up in flight.
					int seatId = GetSeatId(GlobalApp.Current.GetMyPlayerId);
					GameController.Current.sendTopUpRequest(CurrentViewModel.RoomName, seatId, CurrentViewModel.TopUpAmount);
					CloseBuyInForm();
					CurrentViewModel.IsTopUp = true;
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.TOP_UP, ex, "BtnHdReloadOk_Click");
			}
		}
		/// <summary>
		/// Acts only while the buy-in popup and form exist. It leaves the wait list first, so the
		/// take-seat request below carries JoinWaitList as false. It then sends a take-seat request
		/// with false for the seat reserved for this player and closes the form.
		/// </summary>
		void RemoveReservSeatRequest()
		{
			if (CurrentViewModel.BuyInPopUp && buyInFormPopUp != null)
			{
				int myID = GlobalApp.Current.GetMyPlayerId;
				if (CurrentViewModel.Seats != null)
				{
					if (CurrentViewModel.TakeSeat != null)
						if (CurrentViewModel.TakeSeat.asWaiting)
						{
							GameController.Current.WaitListRequest(false, ROOMNAME);
							CurrentViewModel.JoinWaitList = false;
							CurrentViewModel.WaitListCount = 0;
						}
					if (CurrentViewModel.Seats.Where(seat => { return seat.playerId == myID && seat.reserved; }).Any())
					{
						GameController.Current.TakeSeatRequest(CurrentViewModel.Seats.Where(seat => { return seat.playerId == myID && seat.reserved; }).FirstOrDefault().seatId, false, CurrentViewModel.JoinWaitList, ROOMNAME);
						CurrentViewModel.IsTakeSeat = false;
						CurrentViewModel.BuyInPopUp = false;
						CloseBuyInFormView();
					}
				}
			}
			if (!CurrentViewModel.IsTakeSeat)
			{
				CurrentViewModel.SeatClicked = false;
			}
		}
		/// <summary>
		/// Dismisses the top-up state and releases any reservation before the popups close. A
		/// still-pending STT seat then triggers the same exit as the decline handler.
		/// </summary>
		void ImgAlertButtonOK_Click(object sender, EventArgs e)
		{
			ImmersiveMode();
			CurrentViewModel.IsTopUpOpened = false;
			RemoveReservSeatRequest();
			SetFullPopUpContentHolder();
			SetPopUpContentHolder();

			if (!CurrentViewModel.IsTakeSeat)
			{
				CurrentViewModel.SeatClicked = false;
			}

			if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "STT" && CurrentViewModel.IsSttSitClicked && !CurrentViewModel.IsTakeSeat && CurrentViewModel.SttSeatClicked > 0)
			{
				CurrentViewModel.IsSttSitClicked = false;
				CurrentViewModel.SttSeatClicked = 0;
				CurrentViewModel.SeatClicked = false;
				SendRoomExitRequest();
				LobbyController.Current.sendUserJoinedListRequest();
			}
		}
		/// <summary>
		/// The STT sit flag is cleared only when the sub popup holder exists.
		/// </summary>
		void ImgAddOnAlertButtonOK_Click(object sender, EventArgs e)
		{
			ImmersiveMode();
			if (SubPopUpHolder != null)
			{
				SubPopUpHolder.RemoveAllViews();
				SubPopUpHolder.Visibility = ViewStates.Gone;

				CurrentViewModel.IsSttSitClicked = false;
			}
		}
		
	}
}
