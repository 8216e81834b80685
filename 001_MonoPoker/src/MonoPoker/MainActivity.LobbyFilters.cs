/*
 * Handles the forced logout of a session that was taken over elsewhere, and the lobby's
 * sort-and-filter popups for cash, SNG and tournament lists. Each Show…Popup method inflates a
 * fresh layout into the shared LobbyPopUpHolder, binds its controls to activity fields, wires
 * click handlers and copies the matching section of GlobalApp.Current.lobbyfilter into those
 * controls. Apply handlers write the controls back into that shared filter object and call
 * RefreshRoomView or RefreshTourneyRoomView, which run the global room lists through
 * LobbyController filters and rebind the adapters; HideLobbyFilterPopup then empties the holder.
 * Filter state lives only in the global object, and the controls are rebuilt from it each time a
 * popup opens.
 */
using System;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Utilities;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using Android.Content;
using Newtonsoft.Json.Linq;
using Android.Graphics;
using Android.App;
using Android.Text.Style;
using Android.Text;
using Java.Util;
using static Android.Webkit.WebStorage;
using Square.Picasso;
using Android.Views.InputMethods;
using Android.Webkit;
using Firebase.Analytics;
using MonoPoker.Priridor.common;
using Xamarin.Essentials;
using Com.Tomergoldst.Tooltips;

namespace MonoPoker
{
	public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, View.IOnClickListener
	{
		/// <summary>
		/// Tears down the lobby when the server reports that the same user logged in elsewhere. The
		/// game activity is finished on a background task, and Wait blocks until that task ends, so
		/// global data and server time are cleared only after it has run. The UI clean-up is then
		/// posted to the UI thread. Any exception there is logged and not rethrown, so the steps
		/// after the failing one in the try block are skipped.
		/// </summary>
		public void OnUserDisconnect()
		{
            // close forcely the game activity if open
            Task.Factory.StartNew(() => {
                if (GameApplication.Current.GameActivity != null)
                {
                    GameApplication.Current.GameActivity.FinishGameActivity();
                }
            }).Wait();

            Utility.ClearGlobalData(); //cleartlobby variable
			// Runs on the calling thread, before the posted UI lambda below, which RunOnUiThread
			// may run later.
			DisposeServerTime();
			RunOnUiThread(() =>
			{
				try
				{
					// Logged first, so the disconnect is recorded even if a later UI step throws.
					LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT,"OnUserDisconnect", "User have login from other device", "LOBBY");
					CloseReferFriendPopup();
                    HideKeyboardAll();
                    HideMainLoader();
                    HideMTTAndLeaderBoard();
                    BuyInFormPopUpsClose();
					// Builds the device name shown in the alert. A null or empty userNewDevice, or
					// the literal value "unknown", falls back to "some other device"; any other
					// value is inserted as given, e.g. a stored name of "Pixel" gives "Since, you
					// have logged in on Pixel, you are being disconnected…".
					ShowNetworkAlertBox("Connection","Since, you have logged in on "+(string.IsNullOrEmpty(GlobalApp.Current.userNewDevice)? "some other device": GlobalApp.Current.userNewDevice != "unknown" ? GlobalApp.Current.userNewDevice : "some other device")+", you are being disconnected from this device", "retryfailed");

					// Hidden last; it is skipped if any earlier call in this block throws.
					LLOpenTableWrapper.Visibility = ViewStates.Gone;
				}
				catch (Exception ex)
				{
					LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnUserDisconnect");
				}
			});
		}

        /// <summary>
        /// Hides the soft keyboard for whichever view currently has focus. With no focused view or
        /// no input method manager it does nothing, and any exception is logged instead of
        /// propagating to callers such as OnUserDisconnect.
        /// </summary>
        void HideKeyboardAll()
        {
            try
            {
                InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                if (inputMethodManager != null && CurrentFocus != null)
                {
                    inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "HideKeyboardAll");
            }
        }

        /// <summary>
        /// Switches the lobby list between config view and room view. A pending list request is
        /// cancelled before switching. Both branches take the same steps: set the icon, reset the
        /// cash filter for the view being entered, flip the stored preference, send it to the
        /// server as the string "True" or "False" with type "bool", and refill the list.
        /// </summary>
        public void ConfigListView_Click(object sender, System.EventArgs e)
		{
			CancelListRequest();

			if (UserPrefrences.IsConfigView)
			{
				// The button shows the icon of the view it switches to, so leaving config view
				// shows the config icon.
				fbView.SetImageResource(Resource.Drawable.ConfigIcon);
                GlobalApp.Current.lobbyfilter.cashFilter.ResetOnTabChangeToRoomView();
                UserPrefrences.IsConfigView = false;
                // IsConfigView is flipped before this call, so the server receives the new value.
                GameController.Current.UserPrefrencesRequest("", UserPrefrencesKey.isConfigView, UserPrefrences.IsConfigView.ToString(), "bool");

                FillListWithRoomListData(false, false);
			}
			else
			{
				fbView.SetImageResource(Resource.Drawable.RoomIcon);
                GlobalApp.Current.lobbyfilter.cashFilter.ResetOnTabChangeToConfigView();
                UserPrefrences.IsConfigView = true;
                GameController.Current.UserPrefrencesRequest("", UserPrefrencesKey.isConfigView, UserPrefrences.IsConfigView.ToString(), "bool");

                FillListWithRoomListData(false, false);
			}

		}

        /// <summary>
        /// Opens the filter popup that matches the current chip type. Any open contest popup is
        /// closed first, even when the user is not logged in; in that case nothing else happens.
        /// </summary>
        public void MainFilter_Click(object sender, System.EventArgs e)
        {
            CloseContestPopup();
            if (!GlobalApp.Current.IsLogged)
                return;
            // ChipType is lower-cased, so the match ignores case. "cash" and "dummy" share the
            // cash popup, "real" opens the SNG popup and "tourney" opens the tournament popup; any
            // other value opens nothing.
            if (GlobalApp.Current.ChipType.ToLower() == "cash" || GlobalApp.Current.ChipType.ToLower() == "dummy")
            {
                ShowLobbyFilterPopUp();
            }
            else if (GlobalApp.Current.ChipType.ToLower() == "real")
            {
                ShowSngLobbyFilterPopup();
            }
            else if (GlobalApp.Current.ChipType.ToLower() == "tourney")
            {
                ShowTourneyLobbyFilterPopup();
            }
        }

        #region for Cash Tables

        /// <summary>
        /// Builds the cash-table sort-and-filter popup. Each call inflates a new view and reassigns
        /// the control fields, so handlers attach to the new controls. The holder is emptied before
        /// the new view is prepared.
        /// </summary>
        void ShowLobbyFilterPopUp()
        {
            View filterView = this.LayoutInflater.Inflate(Resource.Layout.customLobbyFilter, null);
            Android.Widget.LinearLayout.LayoutParams layout = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            filterView.LayoutParameters = layout;
            LobbyPopUpHolder.RemoveAllViews();

            TextView txt_LobbyFilterInfo = filterView.FindViewById<TextView>(Resource.Id.txt_LobbyFilterInfo);
            radioButton_SortByBlinds = filterView.FindViewById<RadioButton>(Resource.Id.radioButton_SortByBlinds);
            radioButton_SortByPlayers = filterView.FindViewById<RadioButton>(Resource.Id.radioButton_SortByPlayers);
            radioButton_SortByBuyIn = filterView.FindViewById<RadioButton>(Resource.Id.radioButton_SortByBuyIn);
            chkAsc_cash = filterView.FindViewById<RadioButton>(Resource.Id.chkAsc_cash);
            chkDes_cash = filterView.FindViewById<RadioButton>(Resource.Id.chkDes_cash);
            chk2Max = filterView.FindViewById<CheckBox>(Resource.Id.chk2Max);
            chk4Max = filterView.FindViewById<CheckBox>(Resource.Id.chk4Max);
            chk8Max = filterView.FindViewById<CheckBox>(Resource.Id.chk8Max);
            chk6Max = filterView.FindViewById<CheckBox>(Resource.Id.chk6Max);
            chk9Max = filterView.FindViewById<CheckBox>(Resource.Id.chk9Max);
            LobbyFilterCloseImage = filterView.FindViewById<ImageView>(Resource.Id.LobbyFilterCloseImage);
            txtLobbyFilterReset = filterView.FindViewById<TextView>(Resource.Id.txtLobbyFilterReset);
            // The title is set in code rather than taken from the layout.
            txt_LobbyFilterInfo.Text = "Sort & Filter";
            txtLobbyFilterErrorText = filterView.FindViewById<TextView>(Resource.Id.txtLobbyFilterErrorText);
            btnApply = filterView.FindViewById<Button>(Resource.Id.btnApply);
            txtLobbyFilterReset.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            txtLobbyFilterErrorText.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            btnApply.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            chk2Max.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            chk4Max.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            chk6Max.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            chk9Max.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            chk8Max.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            // BtnApply_Click validates and saves the controls, then closes the popup.
            btnApply.Click += BtnApply_Click;
            // Makes ascending and descending act as one exclusive pair. After a click, the clicked
            // button ends up checked with dark text (#181818); the other one is unchecked and
            // greyed (#808080) when the clicked button reports itself as checked.
            chkAsc_cash.Click += (object o, System.EventArgs e) =>
            {
                if (chkAsc_cash.Checked)
                {
                    chkDes_cash.Checked = false;
                    chkDes_cash.SetTextColor(Color.ParseColor("#808080"));
                }
                chkAsc_cash.Checked = true;
                chkAsc_cash.SetTextColor(Color.ParseColor("#181818"));
            };
            chkDes_cash.Click += (object o, System.EventArgs e) =>
            {
                if (chkDes_cash.Checked)
                {
                    chkAsc_cash.Checked = false;
                    chkAsc_cash.SetTextColor(Color.ParseColor("#808080"));
                }
                chkDes_cash.Checked = true;
                chkDes_cash.SetTextColor(Color.ParseColor("#181818"));
            };
            LobbyFilterCloseImage.Click += LobbyFilterCloseImage_Click;
            // The sort-field handlers clear the other sort buttons and reset the direction buttons
            // through stored-filter rules; see SetSortDirectionChecks.
            radioButton_SortByBlinds.Click += RadioButton_SortByBlinds_Click;
            radioButton_SortByPlayers.Click += RadioButton_SortByPlayers_Click;
            radioButton_SortByBuyIn.Click += RadioButton_SortByBuyIn_Click;
            txtLobbyFilterReset.Click += TxtLobbyFilterReset_Click;

            // Restores the sort field from the stored filter. If sortBy matches none of the three
            // values, all three buttons keep their layout defaults.
            if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBlinds)
            {
                radioButton_SortByBlinds.Checked = true;
                radioButton_SortByPlayers.Checked = false;
                radioButton_SortByBuyIn.Checked = false;
            }
            else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByPlayers)
            {
                radioButton_SortByBlinds.Checked = false;
                radioButton_SortByPlayers.Checked = true;
                radioButton_SortByBuyIn.Checked = false;
            }
            else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBuyIn)
            {
                radioButton_SortByBlinds.Checked = false;
                radioButton_SortByPlayers.Checked = false;
                radioButton_SortByBuyIn.Checked = true;
            }
            // A stored isAscending of false always selects descending; there is no state with
            // neither direction selected.
            if (GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
            {
                chkAsc_cash.Checked = true;
                chkDes_cash.Checked = false;
            }
            else
            {
                chkAsc_cash.Checked = false;
                chkDes_cash.Checked = true;
            }
            // The five table-size checkboxes mirror the stored max flags one-to-one.
            chk2Max.Checked = GlobalApp.Current.lobbyfilter.cashFilter.max2;
            chk4Max.Checked = GlobalApp.Current.lobbyfilter.cashFilter.max4;
            chk6Max.Checked = GlobalApp.Current.lobbyfilter.cashFilter.max6;
            chk8Max.Checked = GlobalApp.Current.lobbyfilter.cashFilter.max8;
            chk9Max.Checked = GlobalApp.Current.lobbyfilter.cashFilter.max9;

            // The popup is attached only while the lobby is visible. Otherwise the view built
            // above is thrown away and the holder is emptied, and its visibility is left
            // unchanged.
            if (isMyLobbyVisible)
            {
                LobbyPopUpHolder.AddView(filterView);
                LobbyPopUpHolder.Visibility = ViewStates.Visible;
            }else
                LobbyPopUpHolder.RemoveAllViews();

        }

        /// <summary>
        /// Closes whichever filter popup is showing, since all three share the holder. It does
        /// nothing if the holder has not been set.
        /// </summary>
        void HideLobbyFilterPopup()
        {
            if (LobbyPopUpHolder != null)
            {
                LobbyPopUpHolder.RemoveAllViews();
                LobbyPopUpHolder.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Saves the cash filter only when at least one table size is checked. Otherwise the error
        /// text is shown, nothing is written and the popup stays open.
        /// </summary>
        void BtnApply_Click(object sender, System.EventArgs e)
        {
            if (!chk2Max.Checked && !chk4Max.Checked && !chk6Max.Checked && !chk9Max.Checked && !chk8Max.Checked)
            {
                txtLobbyFilterErrorText.Visibility = ViewStates.Visible;
                return;
            }
            GlobalApp.Current.lobbyfilter.cashFilter.isAscending = chkAsc_cash.Checked;
            // Blinds, then players, then buy-in; buy-in is stored whenever neither of the first
            // two buttons is checked.
            if (radioButton_SortByBlinds.Checked)
                GlobalApp.Current.lobbyfilter.cashFilter.sortBy = LobbyFilterSortBy.SortByBlinds;
            else if (radioButton_SortByPlayers.Checked)
                GlobalApp.Current.lobbyfilter.cashFilter.sortBy = LobbyFilterSortBy.SortByPlayers;
            else
                GlobalApp.Current.lobbyfilter.cashFilter.sortBy = LobbyFilterSortBy.SortByBuyIn; 

            GlobalApp.Current.lobbyfilter.cashFilter.max2 = chk2Max.Checked;
            GlobalApp.Current.lobbyfilter.cashFilter.max4 = chk4Max.Checked;
            GlobalApp.Current.lobbyfilter.cashFilter.max6 = chk6Max.Checked;
            GlobalApp.Current.lobbyfilter.cashFilter.max8 = chk8Max.Checked;
            GlobalApp.Current.lobbyfilter.cashFilter.max9 = chk9Max.Checked;
            // Invisible rather than Gone, so the error line keeps its space in the layout.
            txtLobbyFilterErrorText.Visibility = ViewStates.Invisible;
            RefreshRoomView();
            HideLobbyFilterPopup();
        }

        /// <summary>
        /// Applies the current filters to the global room list and rebinds the matching list.
        /// Filtering runs on the calling thread and its result is stored in _RoomsList; only the
        /// adapter binding is posted to the UI thread. It is also used after SNG filter changes,
        /// because SNG rooms come from the same list.
        /// </summary>
        public void RefreshRoomView()
        {
            _RoomsList = LobbyController.Current.FilterOnGames(GlobalApp.Current.RoomsList);
            RunOnUiThread(() => {
                try
                {
                    // The config adapter is used either when config view is preferred or when the
                    // game type is "SNG", so SNG lists always use it whatever the preference.
                    if (UserPrefrences.IsConfigView||GlobalApp.Current.gameType == "SNG")
                    {
                        configAdapter.SetValues(_RoomsList);
                        // The adapter is reassigned on each refresh, not just notified, after its
                        // values are replaced.
                        ConfigListView.Adapter = configAdapter;
                        ConfigListView.ChoiceMode = ChoiceMode.Single;
                    }
                    else
                    {
                        roomAdapter.SetValues(_RoomsList);
                        RoomsListView.Adapter = roomAdapter;
                        RoomsListView.ChoiceMode = ChoiceMode.Single;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RefreshRoomView()");
                }
            });
        }

        /// <summary>
        /// Filters and redisplays the tournament list. It does nothing when TourneyRoomsList is
        /// null. The adapter values and NotifyDataSetChanged run on the calling thread; only the
        /// visibility switch is posted to the UI thread.
        /// </summary>
        void RefreshTourneyRoomView()
        {
            try
            {
                if(GlobalApp.Current.TourneyRoomsList!= null)
                {
                    _TourneyRoomsList = LobbyController.Current.FilterOnTourney(GlobalApp.Current.TourneyRoomsList);
                    tourneyRoomAdapter.SetValues(_TourneyRoomsList);
                    tourneyRoomAdapter.NotifyDataSetChanged();

                    RunOnUiThread(()=> {
                        // An empty filtered result hides the list and shows the no-table message
                        // in its place; one or more rooms do the opposite.
                        if (_TourneyRoomsList.Count > 0)
                        {
                            tourneyRoomsListView.Visibility = ViewStates.Visible;
                            llNoTableMessage.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            tourneyRoomsListView.Visibility = ViewStates.Gone;
                            llNoTableMessage.Visibility = ViewStates.Visible;
                        }
                    });
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.REFRESHTORUNEYROOMVIEW, ex, "RefreshTourneyRoomView");
            }
        }
        /// <summary>
        /// Restores the cash filter defaults and applies them at once, without needing Apply, then
        /// closes the popup.
        /// </summary>
        void TxtLobbyFilterReset_Click(object sender, System.EventArgs e)
        {
            GlobalApp.Current.lobbyfilter.cashFilter.ResetToDefaultForRoomView();
            RefreshRoomView();
            HideLobbyFilterPopup();
        }

        #endregion for Cash Tables

        #region for SNG Tables

        /// <summary>
        /// Builds the SNG filter popup in the same way as the cash popup, with four table-size
        /// checkboxes and a registering-only option and no sort controls. It is added to the holder
        /// and shown without checking lobby visibility.
        /// </summary>
        void ShowSngLobbyFilterPopup()
        {
            View filterView = this.LayoutInflater.Inflate(Resource.Layout.customSngLobbyFilter, null);
            Android.Widget.LinearLayout.LayoutParams layout = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            filterView.LayoutParameters = layout;
            LobbyPopUpHolder.RemoveAllViews();

            LobbyFilterSngCloseImage = filterView.FindViewById<ImageView>(Resource.Id.LobbyFilterSngCloseImage);
            LobbyFilterSngCloseImage.Click += LobbyFilterSngCloseImage_Click;
            chkSng2Max = filterView.FindViewById<CheckBox>(Resource.Id.chkSng2Max);
            chkSng4Max = filterView.FindViewById<CheckBox>(Resource.Id.chkSng4Max);
            chkSng6Max = filterView.FindViewById<CheckBox>(Resource.Id.chkSng6Max);
            chkSng9Max = filterView.FindViewById<CheckBox>(Resource.Id.chkSng9Max);
            chkSngRegistering= filterView.FindViewById<CheckBox>(Resource.Id.chkSngRegistering);
            btnSngApply = filterView.FindViewById<Button>(Resource.Id.btnSngApply);

            txtLobbyFilterSngErrorText = filterView.FindViewById<TextView>(Resource.Id.txtLobbyFilterSngErrorText);
            txtLobbyFilterSngReset = filterView.FindViewById<TextView>(Resource.Id.txtLobbyFilterSngReset);
            txtLobbyFilterSngReset.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            // The title view is looked up by the same id that the cash layout uses.
            TextView Txt_Text = filterView.FindViewById<TextView>(Resource.Id.txt_LobbyFilterInfo);
            Txt_Text.Text = "Sort & Filter";

            txtLobbyFilterSngReset.Click += TxtLobbyFilterSngReset_Click;
            btnSngApply.Click += BtnSngApply_Click;

            // The checkboxes are loaded from sngFilter, which is separate from cashFilter, so each
            // chip type keeps its own settings.
            chkSng2Max.Checked = GlobalApp.Current.lobbyfilter.sngFilter.max2;
            chkSng4Max.Checked = GlobalApp.Current.lobbyfilter.sngFilter.max4;
            chkSng6Max.Checked = GlobalApp.Current.lobbyfilter.sngFilter.max6;
            chkSng9Max.Checked = GlobalApp.Current.lobbyfilter.sngFilter.max9;
            chkSngRegistering.Checked = GlobalApp.Current.lobbyfilter.sngFilter.showRegisteringOnly;
            LobbyPopUpHolder.AddView(filterView);
            LobbyPopUpHolder.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Resets only the SNG section of the filter; the refresh goes through RefreshRoomView
        /// because SNG rooms share that list.
        /// </summary>
        void TxtLobbyFilterSngReset_Click(object sender, System.EventArgs e)
        {
            GlobalApp.Current.lobbyfilter.sngFilter.ResetToDefaultForRoomView();
            RefreshRoomView();
            HideLobbyFilterPopup();
        }

        /// <summary>
        /// Applies the same rule as the cash Apply: at least one of the four sizes must be checked.
        /// The registering-only flag is saved as it stands and is not part of that check.
        /// </summary>
        void BtnSngApply_Click(object sender, System.EventArgs e)
        {
            if (!chkSng2Max.Checked && !chkSng4Max.Checked && !chkSng6Max.Checked && !chkSng9Max.Checked)
            {
                txtLobbyFilterSngErrorText.Visibility = ViewStates.Visible;
                return;
            }
            GlobalApp.Current.lobbyfilter.sngFilter.max2 = chkSng2Max.Checked;
            GlobalApp.Current.lobbyfilter.sngFilter.max4 = chkSng4Max.Checked;
            GlobalApp.Current.lobbyfilter.sngFilter.max6 = chkSng6Max.Checked;
            GlobalApp.Current.lobbyfilter.sngFilter.max9 = chkSng9Max.Checked;
            GlobalApp.Current.lobbyfilter.sngFilter.showRegisteringOnly = chkSngRegistering.Checked;
            txtLobbyFilterSngErrorText.Visibility = ViewStates.Invisible;
            RefreshRoomView();
            HideLobbyFilterPopup();
        }

        void LobbyFilterSngCloseImage_Click(object sender, EventArgs e)
        {
            HideLobbyFilterPopup();
        }

#endregion for SNG Tables

        #region For Tourney Lobby
        /// <summary>
        /// Builds the tournament filter popup: an ascending/descending pair and a
        /// hide-ended-tournaments checkbox, all loaded from tourneyFilter.
        /// </summary>
        private void ShowTourneyLobbyFilterPopup()
        {

            View filterView = this.LayoutInflater.Inflate(Resource.Layout.customLobbyFilterTourney, null);
            Android.Widget.LinearLayout.LayoutParams layout = new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            filterView.LayoutParameters = layout;
            LobbyPopUpHolder.RemoveAllViews();

            radiobtnlobbyFilterTourney_Asc = filterView.FindViewById<RadioButton>( Resource.Id.chkAsc_tourney);
            radiobtnlobbyFilterTourney_Desc = filterView.FindViewById<RadioButton>( Resource.Id.chkDes_tourney);
            LobbyFilterTourneyCloseImage = filterView.FindViewById<ImageView>(Resource.Id.LobbyFilterTourneyCloseImage);
            txtLobbyTourneyFilterReset = filterView.FindViewById<TextView>(Resource.Id.txtLobbyTourneyFilterReset);
            TextView Txt_Text = filterView.FindViewById<TextView>(Resource.Id.txt_LobbyFilterInfoTourney);
            Txt_Text.Text = "Sort & Filter";
            txtLobbyTourneyFilterReset.Click += TxtLobbyTourneyFilterReset_Click;
            LobbyFilterTourneyCloseImage.Click += LobbyFilterTourneyCloseImage_Click;
            radiobtnlobbyFilterTourney_Asc.Click += RadiobtnlobbyFilterTourney_Asc_Click;
            radiobtnlobbyFilterTourney_Desc.Click += RadiobtnlobbyFilterTourney_Desc_Click;
            chklobbyFilterTourney_Hide = filterView.FindViewById<CheckBox>(Resource.Id.chklobbyFilterTourney_Hide);
            btnTourneyApply = filterView.FindViewById<Button>(Resource.Id.btnTourneyApply);
            btnTourneyApply.Click += BtnTourneyApply_Click;

            txtLobbyTourneyFilterReset.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            btnTourneyApply.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            radiobtnlobbyFilterTourney_Asc.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            radiobtnlobbyFilterTourney_Desc.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            btnTourneyApply.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
            chklobbyFilterTourney_Hide.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            // Direction is stored as two flags. Ascending wins when both are true; when neither is
            // true, the buttons keep their layout defaults and their colours are not set.
            if (GlobalApp.Current.lobbyfilter.tourneyFilter.isAscending)
            {
                radiobtnlobbyFilterTourney_Asc.Checked = true;
                radiobtnlobbyFilterTourney_Asc.SetTextColor(Color.ParseColor("#181818"));
                radiobtnlobbyFilterTourney_Desc.Checked = false;
                radiobtnlobbyFilterTourney_Desc.SetTextColor(Color.ParseColor("#808080"));
            }else if (GlobalApp.Current.lobbyfilter.tourneyFilter.isDescending)
            {
                radiobtnlobbyFilterTourney_Asc.Checked = false;
                radiobtnlobbyFilterTourney_Asc.SetTextColor(Color.ParseColor("#808080"));
                radiobtnlobbyFilterTourney_Desc.Checked = true;
                radiobtnlobbyFilterTourney_Desc.SetTextColor(Color.ParseColor("#181818"));
            }
            chklobbyFilterTourney_Hide.Checked = GlobalApp.Current.lobbyfilter.tourneyFilter.hideEndedTournaments;
            LobbyPopUpHolder.AddView(filterView);
            LobbyPopUpHolder.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Saves the tournament filter without any validation. Both direction flags are copied
        /// straight from the buttons, e.g. with Desc checked this gives isAscending false and
        /// isDescending true. The colours are then updated to match before the list is refreshed
        /// and the popup is closed.
        /// </summary>
        void BtnTourneyApply_Click(object sender, System.EventArgs e)
        {
            GlobalApp.Current.lobbyfilter.tourneyFilter.isAscending = radiobtnlobbyFilterTourney_Asc.Checked;
            GlobalApp.Current.lobbyfilter.tourneyFilter.isDescending = radiobtnlobbyFilterTourney_Desc.Checked;
            GlobalApp.Current.lobbyfilter.tourneyFilter.hideEndedTournaments = chklobbyFilterTourney_Hide.Checked;
            if (GlobalApp.Current.lobbyfilter.tourneyFilter.isAscending)
            {
                radiobtnlobbyFilterTourney_Asc.SetTextColor(Color.ParseColor("#181818"));
                radiobtnlobbyFilterTourney_Desc.SetTextColor(Color.ParseColor("#808080"));
            }
            else
            {
                radiobtnlobbyFilterTourney_Asc.SetTextColor(Color.ParseColor("#808080"));
                radiobtnlobbyFilterTourney_Desc.SetTextColor(Color.ParseColor("#181818"));
            }

            RefreshTourneyRoomView();
            HideLobbyFilterPopup();
        }

        void TxtLobbyTourneyFilterReset_Click(object sender, System.EventArgs e)
        {

            // Resets only the tournament section of the filter, then refreshes the tournament list
            // rather than the room list.
            GlobalApp.Current.lobbyfilter.tourneyFilter.ResetToDefaultForRoomView();
            RefreshTourneyRoomView();
            HideLobbyFilterPopup();
        }

        /// <summary>
        /// Pairs with the ascending handler to keep the two buttons exclusive. The clicked button's
        /// own checked state comes from the click itself; here only the other button is cleared,
        /// and the colours are swapped.
        /// </summary>
        void RadiobtnlobbyFilterTourney_Desc_Click(object sender, EventArgs e)
        {
			radiobtnlobbyFilterTourney_Asc.Checked = false;
			radiobtnlobbyFilterTourney_Asc.SetTextColor(Color.ParseColor("#808080"));
			radiobtnlobbyFilterTourney_Desc.SetTextColor(Color.ParseColor("#181818"));
        }

        void RadiobtnlobbyFilterTourney_Asc_Click(object sender, EventArgs e)
        {
			radiobtnlobbyFilterTourney_Desc.Checked = false;
			radiobtnlobbyFilterTourney_Desc.SetTextColor(Color.ParseColor("#808080"));
			radiobtnlobbyFilterTourney_Asc.SetTextColor(Color.ParseColor("#181818"));
        }

        void LobbyFilterTourneyCloseImage_Click(object sender, EventArgs e)
        {
            HideLobbyFilterPopup();
        }
        #endregion For Tourney Lobby

        /// <summary>
        /// Selecting players clears the other two sort buttons and picks a direction from the
        /// stored filter.
        /// </summary>
        private void RadioButton_SortByPlayers_Click(object sender, EventArgs e)
        {
            radioButton_SortByBlinds.Checked = false;
            radioButton_SortByBuyIn.Checked = false;
            SetSortDirectionChecks(LobbyFilterSortBy.SortByPlayers);
        }

        private void RadioButton_SortByBuyIn_Click(object sender, EventArgs e)
        {
            radioButton_SortByBlinds.Checked = false;
            radioButton_SortByPlayers.Checked = false;
            SetSortDirectionChecks(LobbyFilterSortBy.SortByBuyIn);
        }

        /// <summary>
        /// A newly chosen sort starts ascending; the current sort keeps its direction.
        /// </summary>
        private void SetSortDirectionChecks(LobbyFilterSortBy sortBy)
        {
            // Reads the stored filter, not the popup's current buttons, so unapplied changes do
            // not count. Example: stored sortBy Blinds, descending; clicking Players gives true
            // (the fields differ), so ascending is selected. With stored Players and descending,
            // clicking Players gives false || false, so descending is kept.
            bool ascending = GlobalApp.Current.lobbyfilter.cashFilter.sortBy != sortBy || GlobalApp.Current.lobbyfilter.cashFilter.isAscending;
            chkAsc_cash.Checked = ascending;
            chkDes_cash.Checked = !ascending;
        }

        private void LobbyFilterCloseImage_Click(object sender, EventArgs e)
        {
            HideLobbyFilterPopup();
        }

        /// <summary>
        /// Uses the same direction rule as SetSortDirectionChecks, written out inline. Coming from
        /// players or buy-in selects ascending, and staying on blinds keeps the stored direction.
        /// If the stored sortBy matches none of these, the direction buttons are left as they are.
        /// </summary>
        private void RadioButton_SortByBlinds_Click(object sender, EventArgs e)
        {
          
            radioButton_SortByPlayers.Checked = false;
            if(GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByPlayers|| GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBuyIn)
            {
                chkAsc_cash.Checked = true;
                chkDes_cash.Checked = false;
            }else if(GlobalApp.Current.lobbyfilter.cashFilter.sortBy ==  LobbyFilterSortBy.SortByBlinds)
            {
                if (GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                {
                    chkAsc_cash.Checked = true;
                    chkDes_cash.Checked = false;
                }
                else
                {
                    chkAsc_cash.Checked = false;
                    chkDes_cash.Checked = true;
                }
            }
        }

    }
}
