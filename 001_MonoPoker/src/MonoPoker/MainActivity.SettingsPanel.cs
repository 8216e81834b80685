/*
 * Builds and wires the lobby settings panel inside MainActivity. ShowSettingsPanel inflates the
 * panel layout, replaces whatever fragment is showing, and puts the new view in the right-hand
 * pop-up holder. It then binds the panel's widgets to activity fields and seeds the checkboxes
 * from the static UserPrefrences values. Each toggle row's click flips its checkbox, writes the
 * new value back to UserPrefrences and sends it to the server through GameController or
 * LobbyController. Most rows also push the change to open game screens through
 * GameApplication.Current.GameActivity when that activity exists. The rabbit section is shown and
 * loaded only when GlobalApp.Current.isRabbitEnable is true.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Xamarin.Essentials;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Support.V7.App;
using Com.Tomergoldst.Tooltips;
using MonoPoker.Models;
using MonoPoker.Global;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Utilities;
using Fragment = Android.Support.V4.App.Fragment;
using Square.Picasso;
using Java.IO;
using Android.Support.Constraints;
using Android.Util;
using System.Collections.Concurrent;
using Android.Text;
using Android.OS.Storage;
using Android.Media;
using Android.Gms.Analytics;
using Android.Views.InputMethods;
using Android.Net;
using Android.Support.V4.Content;
using Android.Content.PM;
using Org.Json;
using MonoPoker.Priridor.models;
using MonoPoker.Fragments;
using Firebase.Analytics;
using MonoPoker.Priridor.common;
using Java.Interop;
using Android.Content.Res;
using Newtonsoft.Json;


namespace MonoPoker
{
	[Activity(Label = "MainActivity", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTask, Exported = true)]
	[IntentFilter(new[] { "com.talrodor.cashApp.MESSAGE" }, Categories = new[] { Intent.CategoryDefault })]
	public partial class MainActivity : AppCompatActivity, ToolTipsManager.ITipListener, View.IOnClickListener
	{
		// Opens the settings panel, setting currentPanelState to SETTINGS and rebinding every
		// settings widget field to the newly inflated view. Callers can run it repeatedly, because
		// each call replaces the previous panel view and rebinds from scratch.
		private void ShowSettingsPanel()
        {
            // The whole setup runs in one try block. If any lookup or call throws, for example a
            // null view from FindViewById, the remaining wiring is skipped and the exception goes
            // only to the LOBBY log.
            try
            {
                // Post queues the scroll until the scroll view's message queue runs it, so it
                // happens after the current layout pass rather than against stale measurements.
                NavigationScrollView.Post(() =>
                {
                    // The posted action hops onto the UI thread again before scrolling the
                    // navigation scroll view to its bottom.
                    RunOnUiThread(() =>
                    {
                        this.NavigationScrollView.FullScroll(FocusSearchDirection.Down);
                    });
                });
            
                // The panel fills its parent in both directions. The MatchParent constants come
                // from ConstraintLayout.LayoutParams but are passed into
                // LinearLayout.LayoutParams.
                LinearLayout.LayoutParams cp = new LinearLayout.LayoutParams(ConstraintLayout.LayoutParams.MatchParent, ConstraintLayout.LayoutParams.MatchParent);
                // The layout is inflated without a parent, so the layout parameters assigned next
                // are the ones the holder uses.
                View view = LayoutInflater.Inflate(Resource.Layout.lobby_settings_panel, null);
                view.LayoutParameters = cp;
                // Any fragment currently showing is removed before the settings view goes into the
                // right pop-up holder, so the two do not overlap.
                RemoveFragment();
                // Places the settings view in the right-hand holder. The false flag is passed
                // straight through to SetPopUpHolderRight.
                SetPopUpHolderRight(view, false);
                // Recording the panel state here lets other code in MainActivity tell that the
                // settings panel is the one on screen.
                currentPanelState = NavigationPanelState.SETTINGS;

                // Section headers and the rabbit controls. From here on, every field points at a
                // widget in this new view and no longer at any earlier panel.
                txtThemeSettings = view.FindViewById<TextView>(Resource.Id.txtThemeSettings);
                txtGameSettings = view.FindViewById<TextView>(Resource.Id.txtGameSettings);
                txtRabbitHunt = view.FindViewById<TextView>(Resource.Id.txtRabbitHunt);
                txtEarnRabbit = view.FindViewById<TextView>(Resource.Id.tvEarnRabbits);
                btnRabbitTransfer = view.FindViewById<Button>(Resource.Id.rlRabbitTransfer);
                opentablearrow = view.FindViewById<LinearLayout>(Resource.Id.pnlOpentablearrow);
             
                // Label text views for each toggle row. They are looked up so the nunito typefaces
                // can be applied to them below.
                txtSettingsHandStrength = view.FindViewById<TextView>(Resource.Id.tvSettingsHandStrength);
                txtSettingsGameSound = view.FindViewById<TextView>(Resource.Id.tvSettingsGameSound);
                txtSettingsHideEmptyTables = view.FindViewById<TextView>(Resource.Id.tvSettingsHideEmptyTables);
                txtSettingsHideFullTables = view.FindViewById<TextView>(Resource.Id.tvSettingsHideFullTables);
                txtSettingsAutoMuck = view.FindViewById<TextView>(Resource.Id.tvSettingsAutoMuck);
                txtSettingsAutoPostBB = view.FindViewById<TextView>(Resource.Id.tvSettingsAutoPostBlinds);
                txtSettingsVibration = view.FindViewById<TextView>(Resource.Id.tvSettingsVibration);
                txtSettingFourColorDeck = view.FindViewById<TextView>(Resource.Id.tvSettingFourColorDeck);
                txtSettingsSeatPreferences = view.FindViewById<TextView>(Resource.Id.txtGameSettings_SeatPreferences);
                txtAnimationSettings = view.FindViewById<TextView>(Resource.Id.txtAnimationSettings);
                txtSendItemAnimation = view.FindViewById<TextView>(Resource.Id.tvSendItemAnimation);
                txtEmojiAnimation = view.FindViewById<TextView>(Resource.Id.tvEmojiAnimation);
                txtCardsText = view.FindViewById<TextView>(Resource.Id.txtCards);
                txtTableText = view.FindViewById<TextView>(Resource.Id.txtTables);
                txtBetOptions = view.FindViewById<TextView>(Resource.Id.txtBetOptions);
                // Arrow images and collapsible content panels for the expandable sections. Their
                // click handlers are wired later in this method.
                imgThemeSettings = view.FindViewById<ImageView>(Resource.Id.imgThemeSettings);
                imgCardTheme = view.FindViewById<ImageView>(Resource.Id.imgCard_theme);
                imageViewTableArrow = view.FindViewById<ImageView>(Resource.Id.imgTableTheme);
                imageViewTableBackgroundArrow = view.FindViewById<ImageView>(Resource.Id.imgCard_theme);
                pnlGameSettings = view.FindViewById<LinearLayout>(Resource.Id.pnlGameSettingsContent);
                pnlThemeSettings = view.FindViewById<LinearLayout>(Resource.Id.pnlThemeSettingsContent);
                rlThemeSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlThemeSettings);
                rlGameSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlGameSettings);
                rlCardSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlCardSettings);
                rlTableSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlTableThemeSettings);
                frameLayoutTableBackground = view.FindViewById<FrameLayout>(Resource.Id.frameLayoutTableBackground);
                relativeLayoutCardBackground = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutCardBackground);
                frameLayoutCardBackground = view.FindViewById<FrameLayout>(Resource.Id.frameLayoutCardBackground);
                relativeLayoutRequestEmailHandHistory = view.FindViewById<RelativeLayout>(Resource.Id.rlRequestEmailHandHistory);
                frameLayoutEmailHandHistory = view.FindViewById<FrameLayout>(Resource.Id.frameLayoutEmailHandHistory);
                txtRequestSettings = view.FindViewById<TextView>(Resource.Id.txtRequestSettings);
                imgGameSettings = view.FindViewById<ImageView>(Resource.Id.imgGameSettings_arrow);
                imgArrow_right = view.FindViewById<ImageView>(Resource.Id.imgArrow_right);
                imgArrow_left = view.FindViewById<ImageView>(Resource.Id.imgArrow_left);
                imgAnimationSettings = view.FindViewById<ImageView>(Resource.Id.imgAnimation_arrow);
                imgRabbitHunt = view.FindViewById<ImageView>(Resource.Id.imgRabbitHunt);
                pnlRabbitHunt = view.FindViewById<LinearLayout>(Resource.Id.pnlRabbitHunt);
                rlRabbitContentHolder = view.FindViewById<RelativeLayout>(Resource.Id.rlRabbitContentHolder);
                txtRabbitTransferAmount = view.FindViewById<EditText>(Resource.Id.etRabbitTransferAmount);
                txtRabbitUserName = view.FindViewById<EditText>(Resource.Id.etRabbitUsername);
                txtRabbitBalance = view.FindViewById<TextView>(Resource.Id.txtRabbitBalance);
                txtValidateUserName = view.FindViewById<TextView>(Resource.Id.txtValidateUserName);
                txtValidateRabbitAmount = view.FindViewById<TextView>(Resource.Id.txtValidateRabbitAmount);
                imgBetOptions = view.FindViewById<ImageView>(Resource.Id.imgBetOptions);
                imgRequestSettings = view.FindViewById<ImageView>(Resource.Id.imgRequestSettings);
                TransferInfoPopUpRCH = view.FindViewById<LinearLayout>(Resource.Id.pnlTransferRabbitPopup);
                rlTransferRabbitPopupContent = view.FindViewById<RelativeLayout>(Resource.Id.rlTransferRabbitPopupContent);
                pnlGameSettings = view.FindViewById<LinearLayout>(Resource.Id.pnlGameSettingsContent);
                pnlAnimationSettings = view.FindViewById<LinearLayout>(Resource.Id.pnlAnimationSettingsContent);
                imgGameSettings_SeatPreferences = view.FindViewById<ImageView>(Resource.Id.imgGameSettings_arrow_SeatPreferences);
                pnlSeatPreferenceSettings = view.FindViewById<LinearLayout>(Resource.Id.pnlSeatPreferenceContent);
                rlGameSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlGameSettings);
                rlRabbitHunt = view.FindViewById<RelativeLayout>(Resource.Id.rlRabbitHunt);
                pnlPasswordSettings = view.FindViewById<LinearLayout>(Resource.Id.pnlPasswordContent);
                rlSeatPerferenceHolder = view.FindViewById<RelativeLayout>(Resource.Id.rlSeatPerferenceHolder);
                rlGameSettingsSeatPreferences = view.FindViewById<RelativeLayout>(Resource.Id.rlGameSettings_SeatPreferences);
                rlSettingsHandStrength = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsHandStrength);
                rlSettingsGameSound = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsGameSound);
                rlSettingsHideEmptyTables = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsHideEmptyTables);
                rlSettingsHideFullTables = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsHideFullTables);
                rlSettingsAutoMuck = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsAutoMuck);
                rlSettingsAutoPostBB = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsAutoPostBlinds);
                rlSettingsVibration = view.FindViewById<RelativeLayout>(Resource.Id.rlSettingsVibration);
                rlFourColorDeck = view.FindViewById<RelativeLayout>(Resource.Id.rlFourColorDeck);
                rlAnimationSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlAnimationSettings);
                rlSendItemAnimation = view.FindViewById<RelativeLayout>(Resource.Id.rlSendItemAnimation);
                rlEmojiAnimation = view.FindViewById<RelativeLayout>(Resource.Id.rlEmojiAnimation);
                rlBetOptions = view.FindViewById<RelativeLayout>(Resource.Id.rlBetOptions);
                rlRequestSettings = view.FindViewById<RelativeLayout>(Resource.Id.rlRequestSettings);
                rlEmailHandHistorySettings = view.FindViewById<RelativeLayout>(Resource.Id.rlEmailHandHistorySettings);
                // Checkboxes that mirror each UserPrefrences flag. Their Checked state is set from
                // the stored preferences before any row click handler is attached.
                chkSettingHandStrength = view.FindViewById<CheckBox>(Resource.Id.chkSettingHandStrength);
                chkSettingGameSound = view.FindViewById<CheckBox>(Resource.Id.chkSettingGameSound);
                chkSettingHideEmptyTables = view.FindViewById<CheckBox>(Resource.Id.chkSettingHideEmptyTables);
                chkSettingHideFullTables = view.FindViewById<CheckBox>(Resource.Id.chkSettingHideFullTables);
                chkSettingAutoMuck = view.FindViewById<CheckBox>(Resource.Id.chkSettingAutoMuck);
                chkSettingAutoPostBB = view.FindViewById<CheckBox>(Resource.Id.chkSettingAutoPostBB);
                chkSettingVibration = view.FindViewById<CheckBox>(Resource.Id.chkSettingVibration);
                chkSettingFourColorDeck = view.FindViewById<CheckBox>(Resource.Id.chkSettingFourColorDeck);
                chkSendItemAnimation = view.FindViewById<CheckBox>(Resource.Id.chkSendItemAnimation);
                chkEmojiAnimation = view.FindViewById<CheckBox>(Resource.Id.chkEmojiAnimation);
                // The seat-preference checkbox gets its typeface right after lookup. Its checked
                // state comes from SeatPreferenceDisableCheckbox further down.
                chbDisableSeatPref = view.FindViewById<CheckBox>(Resource.Id.chbDisableSeatPref);
                chbDisableSeatPref.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);

                // The settings scroll view and the bet-options frame are kept in fields for use by
                // other settings handlers.
                Settings_ScrollView = view.FindViewById<ScrollView>(Resource.Id.Settings_ScrollView);
                flBetOptions = view.FindViewById<FrameLayout>(Resource.Id.flBetOptions);

                // The responsible-gaming row and its label share one click handler, so a tap on
                // either the row or its text reaches TvResponsibleGaming_Click.
                rlResponsibleGaming = view.FindViewById<RelativeLayout>(Resource.Id.rlResponsibleGaming);
                tvResponsibleGaming = view.FindViewById<TextView>(Resource.Id.tvResponsibleGaming);
                tvResponsibleGaming.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);

                // Removing the handler before adding it means a widget keeps at most one
                // subscription to this handler, even if this code reaches the same widget more
                // than once.
                rlResponsibleGaming.Click -= TvResponsibleGaming_Click;
                rlResponsibleGaming.Click += TvResponsibleGaming_Click;
                tvResponsibleGaming.Click -= TvResponsibleGaming_Click;
                tvResponsibleGaming.Click += TvResponsibleGaming_Click;

                imgArrow_EmailHandHistory = view.FindViewById<ImageView>(Resource.Id.imgArrow_EmailHandHistory);

                // Section headers use the semibold face with bold style. Rows below use regular or
                // semibold with normal style.
                txtGameSettings.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                txtRabbitHunt.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                txtSettingsSeatPreferences.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                txtAnimationSettings.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                txtThemeSettings.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                txtBetOptions.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);
                txtRequestSettings.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Bold);

                // Per-row label typefaces. HideEmptyTables, HideFullTables, FourColorDeck and the
                // two animation labels use semibold, and the other labels use regular.
                txtSettingsHandStrength.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSettingsGameSound.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSettingsHideEmptyTables.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                txtSettingsHideFullTables.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                txtSettingsAutoMuck.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSettingsAutoPostBB.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSettingsVibration.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtSettingFourColorDeck.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                txtSendItemAnimation.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                txtEmojiAnimation.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                txtCardsText.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                txtTableText.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);


                // Handlers are detached first so the += block below adds exactly one subscription
                // per widget.
                rlCardSettings.Click -= txtCardText_Click;
                rlGameSettings.Click -= rlGameSettings_Click;
                rlThemeSettings.Click -= rlThemeSettings_Click;
                rlGameSettingsSeatPreferences.Click -= rlGameSettingsSeatPreferences_Click;
                rlAnimationSettings.Click -= rlAnimationSettings_Click;
                rlRabbitHunt.Click -= RlRabbitHunt_Click;
                txtEarnRabbit.Click -= TxtEarnRabbit_Click;
                rlTransferRabbitPopupContent.Click -= RlTransferRabbitPopupContent_Click;
                rlRabbitContentHolder.Click -= RlRabbitContentHolder_Click;
                btnRabbitTransfer.Click -= BtnRabbitTransfer_Click;
                rlBetOptions.Click -= rlBetOptions_Click;
                rlRequestSettings.Click -= rlRequestSettings_Click;
                rlEmailHandHistorySettings.Click -= RlEmailHandHistorySettings_Click; ;
                imgArrow_right.Click -= RightArrowClick;
                imgArrow_left.Click -= LeftArrowClick;
                chbDisableSeatPref.Click -= chbDisableSeatPref_Click;

                // Checkboxes are seeded before any row click lambda is attached, so setting
                // Checked here writes nothing back to UserPrefrences and sends no request.
                chkSettingHandStrength.Checked = UserPrefrences.ISSHOWHANDSTRENGTH;
                // The sound checkbox reflects SOUNDMUTE directly, so a checked box means the
                // stored mute flag is true.
                chkSettingGameSound.Checked = UserPrefrences.SOUNDMUTE;
                chkSettingVibration.Checked = UserPrefrences.ISVIBRATEENABLED;

                // The hide-empty and hide-full table flags are seeded from UserPrefrences as well.
                chkSettingHideEmptyTables.Checked = UserPrefrences.HideEmptyTables;
                chkSettingHideFullTables.Checked = UserPrefrences.HideFullTables;

                // Seeds the auto-post, auto-muck, four-colour deck and both animation checkboxes
                // from their stored flags.
                chkSettingAutoPostBB.Checked = UserPrefrences.ISAUTOPOSTBB;
                chkSettingAutoMuck.Checked = UserPrefrences.AutoMuck;
                chkSettingFourColorDeck.Checked = UserPrefrences.FourColorDeck;
                chkSendItemAnimation.Checked = UserPrefrences.IsSendItem;
                chkEmojiAnimation.Checked = UserPrefrences.IsEmoji;


                // Section expand and collapse, the arrow images, seat preference, the card and
                // table theme rows, bet options, requests and hand-history email handlers are
                // attached here.
                rlGameSettings.Click += rlGameSettings_Click;
                rlThemeSettings.Click += rlThemeSettings_Click;
                rlGameSettingsSeatPreferences.Click += rlGameSettingsSeatPreferences_Click;
                imgArrow_right.Click += RightArrowClick;
                imgArrow_left.Click += LeftArrowClick;
                chbDisableSeatPref.Click += chbDisableSeatPref_Click;
                rlAnimationSettings.Click += rlAnimationSettings_Click;
                rlCardSettings.Click += txtCardText_Click;
                rlTableSettings.Click += txtTableText_Click;
                rlBetOptions.Click += rlBetOptions_Click;
                rlRequestSettings.Click += rlRequestSettings_Click;
                rlEmailHandHistorySettings.Click += RlEmailHandHistorySettings_Click; ;

                //Rabbit Hunt
                rlRabbitHunt.Click += RlRabbitHunt_Click;
                
                // Rabbit-related handlers are attached, but the earn and transfer controls stay
                // disabled after the next lines.
                txtEarnRabbit.Click += TxtEarnRabbit_Click;
                rlRabbitContentHolder.Click += RlRabbitContentHolder_Click;
                rlTransferRabbitPopupContent.Click += RlTransferRabbitPopupContent_Click;
                btnRabbitTransfer.Click += BtnRabbitTransfer_Click;
                // The earn-rabbit text and the transfer button start disabled. Code outside this
                // method has to enable them before the user can use them.
                txtEarnRabbit.Enabled = false;
                btnRabbitTransfer.Enabled = false;


                // The rabbit feature is controlled by the global isRabbitEnable flag.
                if (Global.GlobalApp.Current.isRabbitEnable)
                {
                    // Loads the rabbit data for the panel while the earn and transfer controls are
                    // still disabled.
                    GetRabbitData();
                }
                else
                {
                    // With the feature off, the rabbit header row and its content holder are
                    // collapsed with Gone, so they take no layout space.
                    rlRabbitHunt.Visibility = ViewStates.Gone;
                    rlRabbitContentHolder.Visibility = ViewStates.Gone;
                }

                // Resets the table index to 0 and the size to 9 each time the panel opens, so
                // earlier navigation state is not carried over.
                currentTableIndex = 0;
                currentTableSize = 9;

                // Sets the seat-preference checkbox state after the rest of the panel is bound.
                SeatPreferenceDisableCheckbox();

                // Copies the current card front and back themes into temp fields when the panel
                // opens. These hold the theme values the panel starts from.
                tempCardSettings = MonoPoker.Priridor.common.CardThemeColor.currentTheme;
                tempBackCardSettings = MonoPoker.Priridor.common.CardThemeColor.currentBCTheme;

                // Each toggle row follows the same steps: flip the checkbox, store the new value,
                // then send it to the server. For example, if the box was unchecked it becomes
                // true, ISSHOWHANDSTRENGTH becomes true, and "" + true sends the string "True"
                // with type "bool".
                rlSettingsHandStrength.Click += (a, b) =>
                {
                    // Tapping anywhere on the row toggles the checkbox, so the row is the hit area
                    // and not only the box.
                    chkSettingHandStrength.Checked = !chkSettingHandStrength.Checked;
                    UserPrefrences.ISSHOWHANDSTRENGTH = chkSettingHandStrength.Checked;
                    // The first argument is an empty string. The key, the stringified value and
                    // the type name "bool" identify the preference being sent.
                    GameController.Current.UserPrefrencesRequest(string.Empty,
                    UserPrefrencesKey.UP_SHOW_HAND_STRENGTH, "" + UserPrefrences.ISSHOWHANDSTRENGTH, "bool");

                    // The game-side refresh is marshalled onto the UI thread, because it calls
                    // into game fragments that touch views.
                    RunOnUiThread(() =>
                    {
                        if (Global.GameApplication.Current.GameActivity != null)
                        {
                            Global.GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                            // Beyond the general refresh, every active game fragment re-evaluates
                            // whether to show hand strength, so the change shows at open tables.
                            foreach (GameFragment gameFragment in Global.GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments())
                            {
                                gameFragment.ShowHideHandStrength();
                            }
                        }
                    });
                };
                // The sound row stores into SOUNDMUTE, so checking this box sends "True" for the
                // UP_MUTE_SOUND key.
                rlSettingsGameSound.Click += (a, b) =>
                {
                    chkSettingGameSound.Checked = !chkSettingGameSound.Checked;
                    UserPrefrences.SOUNDMUTE = chkSettingGameSound.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.UP_MUTE_SOUND,
                    "" + UserPrefrences.SOUNDMUTE, "bool");

                    // Open games pick up the new sound setting through
                    // UpdateLobbySettingPreferenceInAllGames. Without a game activity, the change
                    // only updates the stored value and the server.
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                    }
                };
                // The vibration toggle has the same flow as the other rows: store the value, send
                // it, then refresh open games if any exist.
                rlSettingsVibration.Click += (a, b) =>
                {
                    chkSettingVibration.Checked = !chkSettingVibration.Checked;
                    UserPrefrences.ISVIBRATEENABLED = chkSettingVibration.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.UP_VIBRATE_ENABLED,
                        "" + UserPrefrences.ISVIBRATEENABLED, "bool");
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                    }
                };
                // The auto-post-blind toggle is sent under UP_AUTO_POST_BLIND and pushed to open
                // games.
                rlSettingsAutoPostBB.Click += (a, b) =>
                {
                    chkSettingAutoPostBB.Checked = !chkSettingAutoPostBB.Checked;
                    UserPrefrences.ISAUTOPOSTBB = chkSettingAutoPostBB.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.UP_AUTO_POST_BLIND,
                    "" + UserPrefrences.ISAUTOPOSTBB, "bool");
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                    }
                };
                // The auto-muck toggle is sent under UP_AUTO_MUCK and pushed to open games.
                rlSettingsAutoMuck.Click += (a, b) =>
                {
                    chkSettingAutoMuck.Checked = !chkSettingAutoMuck.Checked;
                    UserPrefrences.AutoMuck = chkSettingAutoMuck.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.UP_AUTO_MUCK,
                        "" + UserPrefrences.AutoMuck, "bool");
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                    }
                };
                // The hide-empty-tables toggle only stores the value and sends the request. It
                // makes no call to the game activity.
                rlSettingsHideEmptyTables.Click += (a, b) =>
                {
                    chkSettingHideEmptyTables.Checked = !chkSettingHideEmptyTables.Checked;
                    UserPrefrences.HideEmptyTables = chkSettingHideEmptyTables.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty,
                        UserPrefrencesKey.UP_HIDE_EMPTY_TABLES, "" + UserPrefrences.HideEmptyTables, "bool");
                };
                // The hide-full-tables toggle also updates only the stored value and the server.
                rlSettingsHideFullTables.Click += (a, b) =>
                {
                    chkSettingHideFullTables.Checked = !chkSettingHideFullTables.Checked;
                    UserPrefrences.HideFullTables = chkSettingHideFullTables.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty,
                        UserPrefrencesKey.UP_HIDE_FULL_TABLES, "" + UserPrefrences.HideFullTables, "bool");
                };

                // The four-colour deck changes how cards are drawn in the lobby as well as in
                // games.
                rlFourColorDeck.Click += (a, b) =>
                {
                    chkSettingFourColorDeck.Checked = !chkSettingFourColorDeck.Checked;
                    UserPrefrences.FourColorDeck = chkSettingFourColorDeck.Checked;
                    GameController.Current.UserPrefrencesRequest(string.Empty, UserPrefrencesKey.UP_FOUR_COLOR_DECK,
                        "" + UserPrefrences.FourColorDeck, "bool");
                    // Rebinds the open-tables list so its card visuals pick up the new deck
                    // setting immediately.
                    BindOpenTables();
                    if (Global.GameApplication.Current.GameActivity != null)
                    {
                        Global.GameApplication.Current.GameActivity.UpdateLobbySettingPreferenceInAllGames();
                    }
                };

                // Animation toggles go through LobbyController.SendUserSettingsRequest with a
                // UserSettings key instead of the GameController preference request.
                rlSendItemAnimation.Click += (a, b) =>
                {
                    chkSendItemAnimation.Checked = !chkSendItemAnimation.Checked;
                    UserPrefrences.IsSendItem = chkSendItemAnimation.Checked;

                    // The value is sent using bool.ToString, so it reads "True" or "False".
                    LobbyController.Current.SendUserSettingsRequest(UserSettings.ITEM_ANIM_ENABLE.ToString(), UserPrefrences.IsSendItem.ToString());

                    // Only turning the setting off needs immediate action. Turning it on just
                    // stores and sends the new value.
                    if (!UserPrefrences.IsSendItem)
                    {
                        // When send-item animation is disabled, running send-item animations in
                        // each active game are stopped on the UI thread. Any failure goes to the
                        // SEND_ITEM log and does not escape the click handler.
                        RunOnUiThread(() =>
                        {
                            try
                            {              
                                    if (GameApplication.Current.GameActivity != null) {
                                        foreach (GameFragment gameFragment in GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments())
                                        {
                                            // Only fragments whose sendItemMap has entries are
                                            // told to stop. The (true, false) arguments target
                                            // send items and leave emojis alone.
                                            if (gameFragment.CurrentViewModel.sendItemMap.Count() > 0)
                                            {
                                                gameFragment.StopSendItemEmoji(true, false);
                                            }
                                        }
                                    }
                               
                            }
                            catch (Exception ex)
                            {
                                // The catch sits inside the UI-thread action, so exceptions thrown
                                // there are logged rather than reaching the outer try, which has
                                // already returned.
                                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, ex, "rlSendItemAnimation_Click");
                            }
                            
                        });
                    }
                };

                // The emoji toggle mirrors the send-item toggle, using the EXPR_ANIM_ENABLE key
                // and IsEmoji.
                rlEmojiAnimation.Click += (a, b) =>
                {
                    chkEmojiAnimation.Checked = !chkEmojiAnimation.Checked;
                    UserPrefrences.IsEmoji = chkEmojiAnimation.Checked;

                    // Sends the new emoji setting to the server as "True" or "False".
                    LobbyController.Current.SendUserSettingsRequest(UserSettings.EXPR_ANIM_ENABLE.ToString(), UserPrefrences.IsEmoji.ToString());

                    // Running emoji animations are cleared only when the setting is switched off.
                    if (!UserPrefrences.IsEmoji)
                    {
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                if (GameApplication.Current.GameActivity != null)
                                {
                                    foreach (GameFragment gameFragment in GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments())
                                    {
                                        // Fragments with entries in emojiMap stop their emojis.
                                        // The (false, true) arguments select emojis and leave send
                                        // items running.
                                        if (gameFragment.CurrentViewModel.emojiMap.Count() > 0)
                                        {
                                            gameFragment.StopSendItemEmoji(false, true);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.EMOJI, ex, "rlEmojiAnimation_Click");
                            }
                        });
                    }
                };

                // Hooks the editor action, such as the keyboard's done key, on the rabbit transfer
                // amount field.
                txtRabbitTransferAmount.EditorAction += TxtRabbitTransferAmount_EditorAction;
            }
            catch (System.Exception ex) {
                // Any failure during panel setup is logged under the LOBBY tag with the method
                // name, and the panel may be left partly wired.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowSettingsPanel()");
            }
        }
    }
}
