/*
 * Handles lobby room clicks in the main activity and drives the room-join, buy-in and
 * open-table-tab UI that follows them. A row click builds the shared rowClickEntity, then either
 * hands off to LobbyController, goes through the room-limit check in AntiBumHuntingFlow, or opens
 * the SNG popup. Server responses come back through OnBuyInResponse, OnSeatRequestResponse,
 * GetRoomDetails and ShowPrivateTableRowPlayersData, which read that same rowClickEntity, so a row
 * click has to happen before them. Only one CommonPopupWindow is kept in buyInFormPopUps, and
 * BuyInFormPopUpsClose is always called before a new one is created. Most UI work is marshalled
 * with RunOnUiThread, and exceptions are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.OS;
using Android.Support.V7.App;
using Android.Telephony;
using Android.Telephony.Euicc;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Com.Tomergoldst.Tooltips;
using Java.Interop;
using MonoPoker.Controllers;
using MonoPoker.Controllers.Popups;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;

namespace MonoPoker
{
	public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, IJavaObject, IDisposable, IJavaPeerable, View.IOnClickListener
	{
		/// <summary>
		/// Click handler for an open-table slot whose Tag holds a room name. It opens GameActivity
		/// for that room only when GlobalApp.Current.OpenGames already contains a game with that
		/// RoomName; otherwise the click does nothing.
		/// </summary>
		private void openTablesLayoutClick(object sender, EventArgs e)
		{
			RunOnUiThread(delegate
			{
				try
				{
					string roomName = (sender as FrameLayout).Tag.ToString();
					// The Count check makes Exists run only on a non-empty list, so an empty or
					// null OpenGames list means no navigation.
					if (global::MonoPoker.Global.GlobalApp.Current.OpenGames != null && global::MonoPoker.Global.GlobalApp.Current.OpenGames.Count > 0 && global::MonoPoker.Global.GlobalApp.Current.OpenGames.Exists((GameViews a) => a.RoomName == roomName))
					{
						LogManager.WriteToFile(LogManager.LogTags.LOBBY, "openTablesLayoutClick", "Redirect to Room Name : " + roomName, "LOBBY");
						Intent intent = new Intent(this, typeof(GameActivity));
						// GameActivity reads the room name and the notification flag from a nested
						// bundle stored under GAME_BUNDLE, not from top-level intent extras.
						Bundle extras = new Bundle();
						extras.PutString("LANDING_GAME_ROOM", roomName);
						extras.PutBoolean("IS_FROM_NOTIFICATION", false);
						intent.PutExtra("GAME_BUNDLE", extras);
						StartActivity(intent);
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, ex, "openTablesLayoutClick()");
				}
			});
		}

		/// <summary>
		/// The flag change runs on a fresh Handler and is posted 500 ms later on the UI thread, so
		/// it applies after the window has had time to settle. The handler field is overwritten on
		/// every call.
		/// </summary>
		public void ImmersiveMode()
		{
			RunOnUiThread(delegate
			{
				handler = new Handler();
				handler.PostDelayed(delegate
				{
					View decorView2 = base.Window.DecorView;
					int systemUiVisibility2 = (int)decorView2.SystemUiVisibility;
					// The Android system-UI visibility flag bits are ORed onto the current value,
					// so any flags that are already set stay set.
					systemUiVisibility2 = ((systemUiVisibility2 | 0x100) | 0x200) | 0x400;
					systemUiVisibility2 = (systemUiVisibility2 | 2) | 4;
					systemUiVisibility2 |= 0x1000;
					decorView2.SystemUiVisibility = (StatusBarVisibility)systemUiVisibility2;
				}, 500L);
			});
		}

		/// <summary>
		/// Unlike ImmersiveMode, this runs synchronously on the calling thread, with no delay. It
		/// rewrites the decor view's flags with a different set of bits, again ORed onto the
		/// current value.
		/// </summary>
		public void RemoveImmersiveMode()
		{
			View decorView = base.Window.DecorView;
			int systemUiVisibility = (int)decorView.SystemUiVisibility;
			systemUiVisibility = ((systemUiVisibility | 0x100) | 0x200) | 0x400;
			systemUiVisibility = systemUiVisibility | 2 | 0x800;
			decorView.SystemUiVisibility = (StatusBarVisibility)systemUiVisibility;
		}

		/// <summary>
		/// Redraws the numbered flOpenTableN slots in the lobby. The first num slots are left
		/// alone, where num is the OpenGames count. Every slot after them up to RoomJoinLimit is
		/// cleared first, then OpenGameTabs fill the slots starting at num+1. Example: 2 open
		/// games, 3 tabs, a limit of 6 and countofRings 1 clear slots 3–6, then fill slots 3, 4 and
		/// 5 with tabs 0, 1 and 2, labelled R1, R2 and R3.
		/// </summary>
		public void BindOpenTablesLVS(int countofRings = 1)
		{
			if (global::MonoPoker.Global.GlobalApp.Current != null)
			{
				RunOnUiThread(delegate
				{
					try
					{
						LogManager.WriteToFile(LogManager.LogTags.LOBBY, "BindOpenTables", "Showing all opened rooms", "LOBBY");
						// The wrapper starts hidden and is made visible again only when there is
						// at least one tab to show.
						LLOpenTableWrapper.Visibility = ViewStates.Gone;
						int num = 0;
						if (global::MonoPoker.Global.GlobalApp.Current.OpenGames != null && global::MonoPoker.Global.GlobalApp.Current.OpenGames.Count > 0)
						{
							num = global::MonoPoker.Global.GlobalApp.Current.OpenGames.Count;
						}
						// Both click handlers are detached here, so a cleared slot cannot trigger
						// navigation or the unjoin popup. A slot id that does not resolve gives a
						// null view, and that slot is skipped.
						for (int i = 1 + num; i <= global::MonoPoker.Global.GlobalApp.Current.RoomJoinLimit; i++)
						{
							string name = "flOpenTable" + i;
							int identifier = base.Resources.GetIdentifier(name, "id", base.PackageName);
							FrameLayout frameLayout = FindViewById<FrameLayout>(identifier);
							if (frameLayout != null)
							{
								frameLayout.ClearAnimation();
								frameLayout.Visibility = ViewStates.Invisible;
								frameLayout.Click -= OpenTablesFrameLayoutClick;
								frameLayout.Click -= openTablesLayoutClick;
							}
						}
						if (global::MonoPoker.Global.GlobalApp.Current != null && global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs != null && global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs.Count > 0)
						{
							LogManager.WriteToFile(LogManager.LogTags.LOBBY, "BindOpenTables", "Opened Room Counts :" + global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs.Count, "LOBBY");
							LLOpenTableWrapper.Visibility = ViewStates.Visible;
							int num2 = countofRings;
							// j runs over slot numbers, and j - 1 - num turns a slot number back
							// into a zero-based OpenGameTabs index.
							for (int j = 1 + num; j <= global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs.Count + num; j++)
							{
								string name2 = "flOpenTable" + j;
								string name3 = "txtTableName" + j;
								string name4 = "txtTableNo" + j;
								string name5 = "imgTimer" + j;
								int identifier2 = base.Resources.GetIdentifier(name3, "id", base.PackageName);
								int identifier3 = base.Resources.GetIdentifier(name4, "id", base.PackageName);
								int identifier4 = base.Resources.GetIdentifier(name2, "id", base.PackageName);
								int identifier5 = base.Resources.GetIdentifier(name5, "id", base.PackageName);
								TextView textView2 = FindViewById<TextView>(identifier3);
								TextView textView3 = FindViewById<TextView>(identifier2);
								ImageView imageView = FindViewById<ImageView>(identifier5);
								FrameLayout frameLayout2 = FindViewById<FrameLayout>(identifier4);
								if (textView3 != null && frameLayout2 != null && textView2 != null)
								{
									frameLayout2.Visibility = ViewStates.Visible;
									textView3.Text = global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs[j - 1 - num].SmallBlind + "/" + global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs[j - 1 - num].BigBlind;
									imageView.Visibility = ViewStates.Visible;
									textView2.Text = $"R{num2}";
									num2++;
									frameLayout2.SetBackgroundResource(Resource.Drawable.joinroom_red);
									textView3.Visibility = ViewStates.Visible;
									// The Tag stores the tab's Configid.
									// OpenTablesFrameLayoutClick later parses it back to an int.
									frameLayout2.Tag = global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs[j - 1 - num].Configid;
									// The handler is removed before it is added, so repeated
									// rebinds leave exactly one subscription on each slot.
									frameLayout2.Click -= OpenTablesFrameLayoutClick;
									frameLayout2.Click += OpenTablesFrameLayoutClick;
									textView3.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
									textView2.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
									textView3.SetTextColor(Color.ParseColor("#626262"));
									int identifier6 = base.Resources.GetIdentifier("llCardHolder" + j, "id", base.PackageName);
									((ViewGroup)frameLayout2.FindViewById<LinearLayout>(identifier6)).Visibility = ViewStates.Gone;
								}
							}
						}
					}
					catch (Exception ex)
					{
						LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "BindOpenTables()");
					}
				});
			}
		}

		/// <summary>
		/// Handler for a tab slot bound by BindOpenTablesLVS. It parses the Configid from the Tag
		/// and opens the unjoin/waitlist popup. When _RoomsList has a Game with that Id, that
		/// game's Remarks becomes the popup's room name; otherwise the name is empty. A Tag that
		/// does not parse throws inside the try and is logged.
		/// </summary>
		private void OpenTablesFrameLayoutClick(object sender, EventArgs e)
		{
			RunOnUiThread(delegate
			{
				try
				{
					string text = (sender as FrameLayout).Tag.ToString();
					if (_RoomsList != null && _RoomsList.Exists((Game a) => a.Id == Convert.ToInt32(text)))
					{
						Game game2 = _RoomsList.Find((Game a) => a.Id == Convert.ToInt32(text));
						UnjoinWaitPoUp(Convert.ToInt32(text), game2.Remarks);
					}
					else
					{
						UnjoinWaitPoUp(Convert.ToInt32(text), "");
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, ex, "OpenTablesFrameLayoutClick()");
				}
			});
		}

		/// <summary>
		/// Lobby list row click. Zoom rows and certain anonymous-table rows are ignored. STT rows
		/// open the SNG popup; all other rows fill rowClickEntity for the later buy-in and detail
		/// popups. The row id is then sent either straight to LobbyController or through
		/// AntiBumHuntingFlow, and it is recorded as RowIdClicked.
		/// </summary>
		private void OnConfigListView_Click(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				if (_RoomsList == null || _RoomsList[e.Position] == null)
				{
					return;
				}
				CloseContestPopup();
				Game cItem = _RoomsList[e.Position];
				// The entity is replaced before the early returns, so an ignored row still resets
				// the data from the previous click.
				rowClickEntity = new RowClickEntity();
				// A row is skipped when it is a zoom row; when it is an anonymous table, the lvs
				// cash filter is off and the row has no anti-bum-hunting; or when it is a zoom or
				// anonymous STT row.
				if (cItem.IsZoom || (Convert.ToBoolean(cItem.IS_ANONYNOUMS_TABLE) && !global::MonoPoker.Global.GlobalApp.Current.lobbyfilter.cashFilter.lvs && !cItem.antiBumHunting) || ((cItem.IsZoom || Convert.ToBoolean(cItem.IS_ANONYNOUMS_TABLE)) && cItem.GameType == "STT"))
				{
					return;
				}
				if (cItem.GameType == "STT")
				{
					RunOnUiThread(delegate
					{
						try
						{
							HideLoaders();
							// All SNGLobbyPopup callbacks are wired before Initialize, so the
							// popup can report errors, show its sub-popups and join rooms from the
							// start.
							SNGLobbyPopup.Instance.errorDialog = ShowAlertBox;
							SNGLobbyPopup.Instance.lobbyPopupContainer = ShowSNGPopup;
							SNGLobbyPopup.Instance.subPopUpContainer = ShowRegistrationPopup;
							SNGLobbyPopup.Instance.hideRegistrationPopup = HideRegistrationPopup;
							SNGLobbyPopup.Instance.onClose = OnCloseSNG;
							SNGLobbyPopup.Instance.onRoomJoin = OnSNGRoomJoin;
							SNGLobbyPopup.Instance.Initialize(this, cItem);
						}
						catch (Exception ex)
						{
							LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnConfigListView_Click()");
						}
					});
				}
				else
				{
					// This branch is reached only when GameType is not exactly "STT". The SNG
					// label is therefore set only for a case or whitespace variant of STT that
					// also has an empty RingVariant.
					if (string.IsNullOrEmpty(cItem.RingVariant) && cItem.GameType.Trim().ToUpper() == "STT")
					{
						rowClickEntity.gameType = "SNG";
					}
					else if (cItem.RingVariant.Trim().ToUpper() == global::MonoPoker.Global.GlobalApp.Current.RING_OMAHA_HL)
					{
						rowClickEntity.gameType = "Omaha Hi/Lo";
					}
					else if (cItem.RingVariant.Trim().ToUpper() == global::MonoPoker.Global.GlobalApp.Current.RING_OMAHA)
					{
						rowClickEntity.gameType = global::MonoPoker.Global.GlobalApp.Current.RING_OMAHA_TEXT;
					}
					else
					{
						rowClickEntity.gameType = global::MonoPoker.Global.GlobalApp.Current.RING;
					}
					rowClickEntity.blinds = cItem.Blinds;
					rowClickEntity.buyIn = cItem.Fee;
					// A fixed stakes string, set the same way in OnRoomListView_Click.
					rowClickEntity.stakes = "1000/3500";
					rowClickEntity.roomName = cItem.Remarks;
				}
				// An ended STT refreshes the SNG registered-player view and stops there, so no row
				// request is sent and RowIdClicked is not updated.
				if (cItem.GameType == "STT" && cItem.Status.ToUpper() == "ENDED")
				{
					SNGLobbyPopup.Instance.UpdateRegisterdPlayers();
					return;
				}
				string text = Convert.ToString(cItem.Id);
				if (!string.IsNullOrEmpty(text))
				{
					LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "OnConfigListView_Click", "Sending request to get room click data Remarks:" + rowClickEntity.roomName, "LOBBY");
					// With the lvs filter off, or for any STT row, a row without anti-bum-hunting
					// goes straight to LobbyController; every other case goes through the
					// room-limit check in AntiBumHuntingFlow.
					if (!global::MonoPoker.Global.GlobalApp.Current.lobbyfilter.cashFilter.lvs || cItem.GameType == "STT")
					{
						if (!cItem.antiBumHunting)
						{
							LobbyController.Current.onLobbyRowClickData(Convert.ToInt32(text));
						}
						else
						{
							AntiBumHuntingFlow(text);
						}
					}
					else
					{
						AntiBumHuntingFlow(text);
					}
					global::MonoPoker.Global.GlobalApp.Current.RowIdClicked = Convert.ToInt32(text);
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnConfigListView_Click()");
			}
		}

		/// <summary>
		/// Lets a room be joined only when the user is under RoomJoinLimit, or already has a tab
		/// for this config id. Example: with a limit of 4, 4 open rooms and a tab for config 17,
		/// row 17 goes on to OnLobbyRowClickLVS but row 18 gets the max-room alert. A non-null
		/// rowClick replaces the shared rowClickEntity first.
		/// </summary>
		public void AntiBumHuntingFlow(string rowId, RowClickEntity rowClick = null)
		{
			try
			{
				if (rowClick != null)
				{
					rowClickEntity = rowClick;
				}
				if (Utility.CountTotalOpenRooms() < global::MonoPoker.Global.GlobalApp.Current.RoomJoinLimit || (global::MonoPoker.Global.GlobalApp.Current != null && global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs != null && global::MonoPoker.Global.GlobalApp.Current.OpenGameTabs.Any((OpenGameLayoutOnLobby x) => x.Configid == Convert.ToInt32(rowId))))
				{
					LobbyController.Current.OnLobbyRowClickLVS(Convert.ToInt32(rowId));
					return;
				}
				HideRoomJoinLoader();
				LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "OnConfigListView_Click", "Show max room join alert", "LOBBY");
				ShowAlertBox("", MsgConstant.maxRoomJoinMsg, "ok");
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "AntiBumHuntingFlow");
			}
		}

		/// <summary>
		/// Shows the buy-in form for the row last clicked. It takes the room name and game details
		/// from rowClickEntity, so this relies on a row click having set that entity. Any previous
		/// popup is closed first, so only one is held in buyInFormPopUps.
		/// </summary>
		internal void OnBuyInResponse(BuyInFormModel responseB)
		{
			HideRoomJoinLoader();
			RunOnUiThread(delegate
			{
				try
				{
					BuyInFormPopUpsClose();
					buyInFormPopUps = new CommonPopupWindow(this);
					buyInFormPopUps.CloseAction += delegate
					{
						BuyInFormPopUpsClose();
					};
					buyInFormPopUps.BuyInFormPopUp.ROOMNAME = rowClickEntity.roomName;
					buyInFormPopUps.BuyInFormPopUp.buyInFormModel = responseB;
					// CurrentViewModel is cleared before ViewUpdateFromLobby, so the form is drawn
					// from the lobby data set above it.
					buyInFormPopUps.BuyInFormPopUp.CurrentViewModel = null;
					buyInFormPopUps.BuyInFormPopUp.rowClickEntity = rowClickEntity;
					buyInFormPopUps.BuyInFormPopUp.ViewUpdateFromLobby();
					buyInFormPopUps.ShowAtLocation(((Activity)this).Window.DecorView, GravityFlags.Center, 0, 0);
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.BUY_IN, ex, "OnBuyInResponse");
				}
			});
		}

		/// <summary>
		/// Tears down the buy-in popup and the private-table fragment, and nulls each field.
		/// Calling it again therefore does nothing, which makes it safe as the close action and as
		/// the step before creating a new popup.
		/// </summary>
		internal void BuyInFormPopUpsClose()
		{
			RunOnUiThread(delegate
			{
				if (buyInFormPopUps != null)
				{
					buyInFormPopUps.Dismiss();
					buyInFormPopUps.Dispose();
					buyInFormPopUps = null;
				}
				if (privateTableLobbyPopUp != null)
				{
					try
					{
						if (MainPopUpHolder != null)
						{
							MainPopUpHolder.RemoveAllViews();
							MainPopUpHolder.Visibility = ViewStates.Gone;
						}
						// The fragment is removed through a transaction before being disposed, and
						// MainPopUpHolder is emptied and hidden first, so no stale private-table
						// view stays on screen.
						Android.Support.V4.App.FragmentTransaction fragmentTransaction2 = SupportFragmentManager.BeginTransaction();
						fragmentTransaction2.Remove(privateTableLobbyPopUp);
						fragmentTransaction2.Commit();
						privateTableLobbyPopUp.Dispose();
						privateTableLobbyPopUp = null;
					}
					catch (Exception ex)
					{
						LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "BuyInFormPopUpsClose()");
					}
				}
			});
		}

		/// <summary>
		/// Same replace-then-show pattern as OnBuyInResponse, but the popup is built for the
		/// unjoin/waitlist view of gcId. The id is also set on UnjoinWaitlistPopUp directly after
		/// construction.
		/// </summary>
		private void UnjoinWaitPoUp(int gcId, string roomName)
		{
			HideRoomJoinLoader();
			RunOnUiThread(delegate
			{
				BuyInFormPopUpsClose();
				buyInFormPopUps = new CommonPopupWindow(this, gcId, roomName);
				buyInFormPopUps.CloseAction += delegate
				{
					BuyInFormPopUpsClose();
				};
				buyInFormPopUps.UnjoinWaitlistPopUp.gcid = gcId;
				buyInFormPopUps.ShowAtLocation(((Activity)this).Window.DecorView, GravityFlags.Center, 0, 0);
			});
		}

		internal void ShowToastMsg(string message)
		{
			RunOnUiThread(delegate
			{
				Toast.MakeText(this, message, ToastLength.Long).Show();
			});
			// The loader is hidden right away on the calling thread, while the toast is only
			// posted to the UI thread.
			HideRoomJoinLoader();
		}

		/// <summary>
		/// Applies a seat-request result to the matching room in _RoomsList by updating its user
		/// count and waitlist flag. Popups are closed and the lobby is re-rendered only while
		/// MainActivity exists and ForegroundActivity is 0. The break stops after the first room
		/// whose Id matches gcid.
		/// </summary>
		internal void OnSeatRequestResponse(int gcid, int uc, bool wls)
		{
			try
			{
				if (GameApplication.Current.MainActivity != null && global::MonoPoker.Global.GlobalApp.Current.ForegroundActivity == 0)
				{
					HideRoomJoinLoader();
					BuyInFormPopUpsClose();
				}
				if (_RoomsList == null)
				{
					return;
				}
				foreach (Game rooms in _RoomsList)
				{
					if (rooms.Id != gcid)
					{
						continue;
					}
					rooms.UserCount = uc;
					rooms.wls = wls;
					if (GameApplication.Current.MainActivity != null && global::MonoPoker.Global.GlobalApp.Current.ForegroundActivity == 0)
					{
						RenderLobbyList();
						BindOpenTables();
					}
					break;
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnSeatRequestResponse()");
			}
		}

		/// <summary>
		/// Room list row click for ring games. It fills rowClickEntity like the ring branch of
		/// OnConfigListView_Click, then either runs the room-limit check or joins or watches the
		/// room. isFull is true only when UserCount equals MaxPlayers exactly.
		/// </summary>
		private void OnRoomListView_Click(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				CloseContestPopup();
				if (_RoomsList != null)
				{
					Game game = _RoomsList[e.Position];
					if (game != null)
					{
						// JoinWatchRoom gets game.roomname, while rowClickEntity.roomName is set
						// from game.Remarks.
						string remarks = game.roomname;
						bool isFull = false;
						if (game.UserCount == game.MaxPlayers)
						{
							isFull = true;
						}
						rowClickEntity = new RowClickEntity();
						if (game.RingVariant.Trim().ToUpper() == global::MonoPoker.Global.GlobalApp.Current.RING_OMAHA_HL)
						{
							rowClickEntity.gameType = "Omaha Hi/Lo";
						}
						else if (game.RingVariant.Trim().ToUpper() == global::MonoPoker.Global.GlobalApp.Current.RING_OMAHA)
						{
							rowClickEntity.gameType = global::MonoPoker.Global.GlobalApp.Current.RING_OMAHA_TEXT;
						}
						else
						{
							rowClickEntity.gameType = global::MonoPoker.Global.GlobalApp.Current.RING;
						}
						rowClickEntity.blinds = game.Blinds;
						rowClickEntity.buyIn = game.Fee;
						rowClickEntity.stakes = "1000/3500";
						rowClickEntity.roomName = game.Remarks;
						if (game.antiBumHunting)
						{
							AntiBumHuntingFlow(Convert.ToString(game.Id));
						}
						else
						{
							JoinWatchRoom(remarks, isFull);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnRoomListView_Click()");
			}
		}

		/// <summary>
		/// Receives the room-detail list for a config. The list is stored before the empty check,
		/// so a null or empty list clears the stored collection and shows nothing. Non-SNG games
		/// get a room-details popup in MainPopUpHolder; for SNG the list is handed to
		/// SNGLobbyPopup.
		/// </summary>
		public void GetRoomDetails(List<RoomDetailEntity> rooms, int configId)
		{
			_RoomsDetailCollection = rooms;
			if (_RoomsDetailCollection == null || _RoomsDetailCollection.Count <= 0)
			{
				return;
			}
			RunOnUiThread(delegate
			{
				try
				{
					if (global::MonoPoker.Global.GlobalApp.Current.gameType != "SNG")
					{
						LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "GetRoomDetails", "Displaying Room Details Popup", "LOBBY");
						// rlPlayerList is started empty on each call. The outer-click handler
						// hides every layout in it.
						rlPlayerList = new List<LinearLayout>();
						LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(-1, -1);
						View view = base.LayoutInflater.Inflate(Resource.Layout.room_details_popup, null);
						LinearLayout linearLayout = view.FindViewById<LinearLayout>(Resource.Id.llBuyInFormAllHeads);
						linearLayout.RemoveAllViews();
						LLPopUpOuter = view.FindViewById<RelativeLayout>(Resource.Id.popupOuterWrapper);
						LLPopUpOuter.Click += delegate
						{
							if (rlPlayerList != null && rlPlayerList.Count > 0)
							{
								foreach (LinearLayout rlPlayer in rlPlayerList)
								{
									rlPlayer.Visibility = ViewStates.Invisible;
								}
							}
						};
						// Child views are numbered from 1 in the order of the received list.
						int num = 1;
						foreach (RoomDetailEntity room in _RoomsDetailCollection)
						{
							linearLayout.AddView(GetCashRoomChildView(room, configId, num));
							num++;
						}
						HideMTTAndLeaderBoard();
						view.LayoutParameters = layoutParams;
						MainPopUpHolder.RemoveAllViews();
						MainPopUpHolder.AddView(view);
						TextView textView = view.FindViewById<TextView>(Resource.Id.tvTableNumber);
						textView.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
						// The popup title comes from rowClickEntity, so it shows the room from the
						// latest row click.
						textView.Text = rowClickEntity.roomName;
						view.FindViewById<ImageView>(Resource.Id.imgPopUpCloseBuyInForm).Click += delegate
						{
							// Closing clears the stored collection as well as the popup views.
							_RoomsDetailCollection = null;
							MainPopUpHolder.RemoveAllViews();
							MainPopUpHolder.Visibility = ViewStates.Gone;
						};
						MainPopUpHolder.Visibility = ViewStates.Visible;
					}
					else
					{
						SNGLobbyPopup.Instance.roomDetails = _RoomsDetailCollection;
						SNGLobbyPopup.Instance.UpdateRegisterdPlayers();
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetRoomDetails()");
				}
			});
		}

		/// <summary>
		/// Opens the share popup for the private table with this config id, if privateTablesList
		/// has one. FindIndex cannot return -1 here, because Any has already confirmed a match.
		/// Only the first room's user list is passed on; with no rooms, an empty list is passed.
		/// </summary>
		public void ShowPrivateTableRowPlayersData(List<RoomDetailEntity> rooms, int confidId)
		{
			RunOnUiThread(delegate
			{
				try
				{
					if (privateTablesList.tables.Any((PrivateTable item) => item.configId == confidId))
					{
						int index = privateTablesList.tables.FindIndex((PrivateTable element) => element.configId == confidId);
						SharePrivateTablePopUp(privateTablesList.tables[index], (rooms != null && rooms.Count > 0) ? rooms[0].RoomUsers : new List<string>());
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowPrivateTableRowPlayersData()");
				}
			});
		}
	}
}
