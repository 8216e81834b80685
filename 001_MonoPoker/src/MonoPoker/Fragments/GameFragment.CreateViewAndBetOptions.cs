/*
 * Runs part of one poker table screen: the table setting toggles, the amounts for four custom bet
 * buttons, each seat's stack counted in big blinds, and the fragment's setup and restart steps.
 * OnCreateView takes the table's view model from GlobalApp's open games by ROOMNAME, inflates a
 * layout chosen by seat count, and tells the server once that the client is ready. OnStart then
 * refreshes seat and game state on background tasks and checks for a running recovery timer.
 * SetCustomBetOptions fills ActionPanelButtonAmount and ActionPanelButtonText before handing the
 * raise limits to the enable and disable routines. All of these share the same CurrentViewModel,
 * mActivity and inflated view v.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Lang;
using Java.Util;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using static MonoPoker.Utilities.Connection;
using poker;
using static Android.Media.MediaPlayer;
using static Android.Resource;
using static MonoPoker.Global.Constant;
using static Xamarin.Essentials.Platform;
using Activity = Android.App.Activity;
using Exception = System.Exception;
using Handler = Android.OS.Handler;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        #region Variables

        /// <summary>
        /// Holds five slots, and each slot stays null until something assigns it.
        /// </summary>
        private LinearLayout.LayoutParams[] holeCardLayoutParamsOld =
            new LinearLayout.LayoutParams[5];

        /// <summary>
        /// One slot per custom bet button, indexed by the integer keys of the customBet preference
        /// dictionaries. A key outside 0 to 3 would throw when CommonUserActioPanelButtonsCal
        /// writes to it. The list is never reset, so a slot that no dictionary names keeps the
        /// amount from an earlier calculation.
        /// </summary>
        private List<double> ActionPanelButtonAmount = new List<double> { 0, 0, 0, 0 };
        /// <summary>
        /// The whole list is replaced from DispTextArray on each calculation, so its length follows
        /// that preference array rather than staying at four.
        /// </summary>
        private List<string> ActionPanelButtonText = new List<string> { string.Empty, string.Empty, string.Empty, string.Empty };

        private string tempKeyPadValue = "";
        public string responsibleGamingTab = string.Empty;
        private string topupMsgInsufficientChipsCash = string.Empty;

        /// <summary>
        /// The parameterless Handler binds to the Looper of the thread that constructs the
        /// fragment.
        /// </summary>
        private Handler toastMsgHandler = new Handler();

        #endregion

        #region Auto Rebuy

        /// <summary>
        /// Auto rebuy and auto rebuy NX exclude each other. The NX flag is cleared in the setting
        /// item, the view model and the stored preference even when isChecked is false. Only then
        /// is the new state saved, and the grid is rebound so both checkboxes redraw.
        /// </summary>
        public void chbAutoRebuy_Click(bool isChecked)
        {
            rebuyNXSetting.isChecked = false;
            CurrentViewModel.autoRebuyNxChecked = false;
            CurrentViewModel.StoreSessionalPreference("autorebuynx", false);

            CurrentViewModel.autoRebuyChecked = isChecked;
            autoRebuySetting.isChecked = isChecked;
            CurrentViewModel.StoreSessionalPreference("autorebuy", isChecked);

            BindSettingsGridview();
        }

        #endregion

        #region AutoRebuyNX

        /// <summary>
        /// Mirror of chbAutoRebuy_Click: plain auto rebuy is cleared everywhere first, then the NX
        /// state is stored and the settings grid is rebound so the other box shows unchecked.
        /// </summary>
        public void chbAutoRebuyNx_Click(bool isChecked)
        {
            autoRebuySetting.isChecked = false;
            CurrentViewModel.autoRebuyChecked = false;
            CurrentViewModel.StoreSessionalPreference("autorebuy", false);

            CurrentViewModel.autoRebuyNxChecked = isChecked;
            rebuyNXSetting.isChecked = isChecked;
            CurrentViewModel.StoreSessionalPreference("autorebuynx", isChecked);
            BindSettingsGridview();
        }

        #endregion

        #region Auto Addon

        /// <summary>
        /// Unlike the rebuy toggles, this saves the addon flag without touching any other setting
        /// and without rebinding the settings grid.
        /// </summary>
        public void chbAutoAddon_Click(bool isChecked)
        {
            CurrentViewModel.autoAddonChecked = isChecked;
            autoAddonSetting.isChecked = isChecked;

            CurrentViewModel.StoreSessionalPreference("autoaddon", isChecked);
        }

        #endregion

        #region Auto Muck

        /// <summary>
        /// Auto muck is not stored as a sessional preference here. The new value is sent to the
        /// server for this room through GameController instead.
        /// </summary>
        public void chbAutoMuck_Click(bool isChecked)
        {
            CurrentViewModel.autoMuckChecked = isChecked;
            autoMuckSetting.isChecked = isChecked;

            GameController.Current.SendSessionAutoMuckRequest(CurrentViewModel.RoomName, CurrentViewModel.autoMuckChecked);
        }

        #endregion

        #region CloseSettingPopup

        /// <summary>
        /// The work is posted with RunOnUiThread, so callers on any thread may use this method.
        /// Exceptions are logged inside the posted action because they cannot reach the caller. The
        /// open flag is reset before the view checks, so the model reads as closed even when the
        /// views are null.
        /// </summary>
        private void CloseSettingPopup()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    CurrentViewModel.isTableSettingOpened = false;
                    if (menuList != null)
                    {
                        // The list is cleared, not set to null, so OnCreateView's null check will
                        // not rebuild the settings model after the popup closes.
                        menuList.Clear();
                    }

                    if (btnSetting != null && llSettingHolder != null)
                    {
                        btnSetting.SetBackgroundResource(Resource.Drawable.setting);
                        btnSetting.Selected = false;
                        llSettingHolder.Visibility = ViewStates.Gone;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "CloseSettingPopup");
                }
            });
        }

        #endregion

        #region Multirun

        /// <summary>
        /// Only the local flag and the server request change here. runItTwiceSetting picks up the
        /// value later, when UpdateMultirunSettings reads isMultiRunAllowed.
        /// </summary>
        public void chbMultiRun_Click(bool isChecked)
        {
            CurrentViewModel.isMultiRunAllowed = isChecked;
            GameController.Current.SendSessionMultiRunRequest(CurrentViewModel.RoomName, isChecked);
        }

        #endregion

        #region UpdateMultirunSettings

        private void UpdateMultirunSettings()
        {
            // The run-it-twice option stays visible only for ring games that are not the Omaha
            // high-low variant and that have a positive isMR. Every other table hides it, and
            // nothing here sets isHidden back to false.
            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() ==
                                       GlobalApp.Current.RING &&
                        CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() !=
                        GlobalApp.Current.RING_OMAHA_HL && CurrentViewModel.roomInfo.isMR > 0)
            {
                // An isMR of 2 forces the option on and locks it, while 1 leaves it editable and
                // shows the player's choice. Any other positive value leaves the setting item as
                // it was.
                if (CurrentViewModel.roomInfo.isMR == 2)
                {
                    runItTwiceSetting.isChecked = true;
                    runItTwiceSetting.isEnabled = false;
                }
                else if (CurrentViewModel.roomInfo.isMR == 1)
                {
                    runItTwiceSetting.isChecked = CurrentViewModel.isMultiRunAllowed;
                    runItTwiceSetting.isEnabled = true;
                }
            }
            else
            {
                runItTwiceSetting.isHidden = true;
            }
        }

        #endregion

        #region CommonUserActioPanelButtonsCal

        /// <summary>
        /// Fills the four bet button amounts from the player's preflop or postflop presets. Each
        /// preset dictionary maps a button index to a multiplier or a percentage. The blocks run in
        /// a fixed order, so a key found in more than one dictionary ends with the value from the
        /// last matching block. Amounts are expressed relative to raiseTo.
        /// </summary>
        private void CommonUserActioPanelButtonsCal()
        {
            var myTableChips = GetMyTableChips();
            var raiseTo = CurrentViewModel.raiseTo;
            // callTo is the pot plus twice the call. For example, a pot of 100 and a call of 20
            // give callTo 140.
            var callTo = CurrentViewModel.playerActionChoice.totalPotAmountDecimal +
                         (2 * CurrentViewModel.playerActionChoice.callAmountDecimal);
            // Any community card on the board switches to the postflop presets, and an empty or
            // null list uses the preflop ones.
            if (CurrentViewModel.CommunityCards != null && CurrentViewModel.CommunityCards.Count > 0)
            {
                ActionPanelButtonText =
                    UserPrefrences.customBetPostFlop.DispTextArray.ToList();
                if (UserPrefrences.customBetPostFlop.Max != null &&
                    UserPrefrences.customBetPostFlop.Max.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPostFlop.Max)
                    {
                        var key = item.Key;
                        // The Max button takes the highest allowed raise plus the call amount.
                        ActionPanelButtonAmount[key] =
                            CurrentViewModel.playerActionChoice.raiseHighDecimal +
                            CurrentViewModel.playerActionChoice.callAmountDecimal;
                    }
                }

                if (UserPrefrences.customBetPostFlop.Min != null &&
                    UserPrefrences.customBetPostFlop.Min.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPostFlop.Min)
                    {
                        var key = item.Key;
                        // The Min button is stored as 0.
                        ActionPanelButtonAmount[key] = 0;
                    }
                }

                if (UserPrefrences.customBetPostFlop.Pot != null &&
                    UserPrefrences.customBetPostFlop.Pot.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPostFlop.Pot)
                    {
                        var key = item.Key;
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            // Pot preset: with callTo 140, multiplier 1, myTableChips 20 and
                            // raiseTo 40 the result is 140 + 20 - 40 = 120. Decimal tables round
                            // to two places; other tables round callTo times the multiplier up
                            // before adding the chips.
                            ActionPanelButtonAmount[key] = System.Math.Round((callTo * item.Value) + myTableChips - raiseTo, 2);
                        }
                        else
                        {
                            ActionPanelButtonAmount[key] = (int)System.Math.Ceiling((callTo * item.Value)) + myTableChips - raiseTo;
                        }
                    }
                }
                if (UserPrefrences.customBetPostFlop.PotPercentage != null &&
                    UserPrefrences.customBetPostFlop.PotPercentage.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPostFlop.PotPercentage)
                    {
                        var key = item.Key;
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            // The value is a percentage of callTo plus the chips. With 140 + 20 =
                            // 160 at 50 percent, 80 - 40 gives 40. Non-decimal tables round the
                            // percentage up to a whole number before subtracting raiseTo.
                            ActionPanelButtonAmount[key] = System.Math.Round((callTo + myTableChips) * item.Value * 0.01 - raiseTo, 2);
                        }
                        else
                        {
                            ActionPanelButtonAmount[key] = (int)System.Math.Ceiling((callTo + myTableChips) * item.Value * 0.01) - raiseTo;
                        }
                    }
                }
                // Uses the same formula as PotPercentage but runs after it, so a custom percentage
                // wins for any button listed in both.
                if (UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled != null &&
                    UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled)
                    {
                        var key = item.Key;
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            ActionPanelButtonAmount[key] =
                                System.Math.Round((callTo + myTableChips) * item.Value * 0.01 - raiseTo,
                                    2);
                        }
                        else
                        {
                            ActionPanelButtonAmount[key] =
                                (int)System.Math.Ceiling((callTo + myTableChips) * item.Value * 0.01) - raiseTo;
                        }
                    }
                }
            }
            else
            {
                // Preflop uses the same Max, Min and Pot rules, then big-blind and small-blind
                // multiples instead of pot percentages.
                ActionPanelButtonText =
                    UserPrefrences.customBetPreFlop.DispTextArray.ToList();
                if (UserPrefrences.customBetPreFlop.Max != null &&
                    UserPrefrences.customBetPreFlop.Max.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPreFlop.Max)
                    {
                        var key = item.Key;
                        ActionPanelButtonAmount[key] =
                            CurrentViewModel.playerActionChoice.raiseHighDecimal +
                            CurrentViewModel.playerActionChoice.callAmountDecimal;
                    }
                }

                if (UserPrefrences.customBetPreFlop.Min != null &&
                    UserPrefrences.customBetPreFlop.Min.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPreFlop.Min)
                    {
                        var key = item.Key;
                        ActionPanelButtonAmount[key] = 0;
                    }
                }

                if (UserPrefrences.customBetPreFlop.Pot != null &&
                    UserPrefrences.customBetPreFlop.Pot.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPreFlop.Pot)
                    {
                        var key = item.Key;
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            ActionPanelButtonAmount[key] =
                                System.Math.Round((callTo * item.Value) + myTableChips - raiseTo, 2);
                        }
                        else
                        {
                            ActionPanelButtonAmount[key] =
                                (int)System.Math.Ceiling((callTo * item.Value)) + myTableChips - raiseTo;
                        }
                    }
                }
                if (UserPrefrences.customBetPreFlop.BB != null &&
                    UserPrefrences.customBetPreFlop.BB.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPreFlop.BB)
                    {
                        var key = item.Key;
                        // The base is the call plus the table chips, or raiseTo when that sum is 0
                        // or less. A call of 10 with 10 chips gives 20, and a multiplier of 3
                        // gives 60 - raiseTo 40 = 20.
                        var bb = CurrentViewModel.playerActionChoice.callAmountDecimal + myTableChips;
                        bb = bb > 0 ? bb : raiseTo;
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            // Unlike the Pot branch, the decimal case is not rounded here.
                            ActionPanelButtonAmount[key] = (item.Value * bb) - raiseTo;
                        }
                        else
                        {
                            ActionPanelButtonAmount[key] =
                                (int)System.Math.Ceiling((item.Value * bb)) - raiseTo;
                        }
                    }
                }
                if (UserPrefrences.customBetPreFlop.SB != null &&
                    UserPrefrences.customBetPreFlop.SB.Count > 0)
                {
                    foreach (var item in UserPrefrences.customBetPreFlop.SB)
                    {
                        var key = item.Key;
                        if (CurrentViewModel.roomInfo.isDecimalTable)
                        {
                            // The small-blind preset multiplies only the call amount and ignores
                            // table chips.
                            ActionPanelButtonAmount[key] =
                                (item.Value * CurrentViewModel.playerActionChoice.callAmountDecimal) -
                                raiseTo;
                        }
                        else
                        {
                            ActionPanelButtonAmount[key] =
                                (int)System.Math.Ceiling((item.Value *
                                                          CurrentViewModel.playerActionChoice
                                                              .callAmountDecimal)) - raiseTo;
                        }
                    }
                }
            }
        }

        #endregion

        #region SetCustomBetOptions

        /// <summary>
        /// Recomputes only when there is a model, the player is seated, and either turn time or
        /// time bank is left. The enable and disable routines then receive the same raiseTo and
        /// raiseToHigh limits. A failure is logged with its message only.
        /// </summary>
        public void SetCustomBetOptions()
        {
            if (CurrentViewModel != null)
            {
                if (CurrentViewModel.IsTakeSeat)
                {
                    try
                    {
                        if (CurrentViewModel.TurnTime > 0 || CurrentViewModel.TimeBankLeft > 0)
                        {
                            CommonUserActioPanelButtonsCal();
                            EnableUserPotButton(CurrentViewModel.raiseTo, CurrentViewModel.raiseToHigh);
                            DisableUserPotButton(CurrentViewModel.raiseTo, CurrentViewModel.raiseToHigh);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message);
                    }
                }
            }
        }

        #endregion

        #region BBFade

        public bool BBFade(int seatId)
        {
            // Single throws unless exactly one seat has this id. BB_Stack calls this method inside
            // its try block, so the exception is caught there.
            var seat = CurrentViewModel.Seats.Single(st => st.seatId == seatId);

            // A seat counts as folded if either the FoldedPlayers map marks it true or the seat
            // record itself is flagged as folded.
            if ((CurrentViewModel.FoldedPlayers.ContainsKey(seatId) &&
                CurrentViewModel.FoldedPlayers[seatId]) || (seat.folded))
            {
                return true;
            }

            return false;
        }

        #endregion BBFade

        #region changebgColor
        /// <summary>
        /// The cast assumes the view's background is a GradientDrawable and throws otherwise. The
        /// colour string must be in a form that Color.ParseColor accepts, such as "#RRGGBB".
        /// </summary>
        public void changebgColor(TextView textView, string color)
        {
            if (textView != null)
                ((Android.Graphics.Drawables.GradientDrawable)textView.Background).SetColor(Android.Graphics.Color.ParseColor(color));
        }
        #endregion changebgColor

        #region BB_Stack
        /// <summary>
        /// Updates one seat's stack label in big blinds. A seatid of 0 or less does nothing, and
        /// nothing is drawn unless the BB stack feature is enabled globally.
        /// </summary>
        public void BB_Stack(int seatid, bool hide = false)
        {

            try
            {
                if (seatid > 0)
                {
                    // Seat containers are looked up by resource name, so seat 3 uses the view
                    // whose id is RLSeatHolder3.
                    string seat = "RLSeatHolder" + seatid;
                    var objSeat = CurrentViewModel.Seats.Where(a => a.seatId == seatid).FirstOrDefault();

                    RelativeLayout childPositionRL;
                    var resID = mActivity.Resources.GetIdentifier(seat, "id", mActivity.PackageName);
                    childPositionRL = v.FindViewById<RelativeLayout>(resID);
                    LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "BB_Stack", "BB_Stack Called seatid:" + seatid, CurrentViewModel.RoomName);
                    if (childPositionRL != null && objSeat != null && GlobalApp.Current.IsBBStackEnabled)
                    {
                        var txtBBStackId = mActivity.Resources.GetIdentifier(txtBBStack, "id", mActivity.PackageName);
                        TextView txtBBStackVar = childPositionRL.FindViewById<TextView>(txtBBStackId);
                        if (txtBBStackVar != null)
                        {
                            // The normal colour is set first, so a seat that is no longer faded
                            // loses the fade colour on the next call.
                            changebgColor(txtBBStackVar, Constant.bb_stackColor);
                            // The label shows only for an occupied seat with a positive player id
                            // when hide is false, and is hidden in every other case.
                            if (!hide && objSeat.occupied && objSeat.playerId > 0)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "BB_Stack", "BB_Stack visible seatid:" + seatid, CurrentViewModel.RoomName);
                                double dae = CurrentViewModel.SeatMoney[seatid];
                                if (dae > 0)
                                {
                                    // Whole big blinds are shown with the fraction truncated: a
                                    // stack of 2550 with a big blind of 100 shows "25 BB".
                                    txtBBStackVar.Text = ((int)(dae / CurrentViewModel.roomInfo.bigBlindDecimal)).ToString() + " BB";
                                }
                                else
                                {
                                    txtBBStackVar.Text = "0 BB";
                                }
                                txtBBStackVar.Visibility = ViewStates.Visible;
                                // The label is faded for a playing value of 6, sitting out, folded
                                // (through BBFade) or away.
                                if (objSeat.playing == 6 || objSeat.isOnSitout || BBFade(seatid) || objSeat.away)
                                {
                                    changebgColor(txtBBStackVar, Constant.bb_stackFadeColor);
                                }
                            }
                            else
                            {
                                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "BB_Stack", "BB_Stack hide seatid:" + seatid, CurrentViewModel.RoomName);
                                txtBBStackVar.Visibility = ViewStates.Gone;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(ex.Message);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Xamarin calls this constructor when it wraps an existing Java instance of the fragment.
        /// </summary>
        public GameFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Stores the room name that OnCreateView uses to find this table's view model among the
        /// open games.
        /// </summary>
        public GameFragment(string roomName)
        {
            ROOMNAME = roomName;
        }


        /// <summary>
        /// With this constructor ROOMNAME stays unset, so OnCreateView finds no open game by name
        /// and relies on a CurrentViewModel already held.
        /// </summary>
        public GameFragment()
        {
        }


        #endregion

        #region OnCreate

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // RetainInstance keeps this fragment object, and so its fields such as
            // CurrentViewModel and ROOMNAME, across activity configuration changes.
            RetainInstance = true;
        }

        #endregion

        public bool IsMyTurn()
        {
            return CurrentViewModel.IsMyTurn;
        }

        #region OnCreateView

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                if (inflater == null)
                {
                    inflater = mActivity.LayoutInflater;
                }


                if (GlobalApp.Current != null && GlobalApp.Current.OpenGames != null &&
                       GlobalApp.Current.OpenGames.Count > 0 && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == ROOMNAME))
                {
                    // Find repeats the Exists predicate and so cannot return null here. The
                    // model's RoomName is then set again to the fragment's ROOMNAME.
                    CurrentViewModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == ROOMNAME).model;
                    CurrentViewModel.RoomName = ROOMNAME;
                }

                if (CurrentViewModel != null && CurrentViewModel.roomInfo != null)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "OnCreateView", "OnCreateView called.", CurrentViewModel.RoomName);

                    if (GlobalApp.Current.NewUiResolution)
                    {
                        isNewResolution = true;
                    }
                    pref = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Context.ApplicationContext);
                    // Math.Round rounds halves to even by default, so 9 players give 4.5, which
                    // becomes 4, while 6 players give 3.
                    CurrentViewModel.middleSeatId =
                        Convert.ToInt32(System.Math.Round(CurrentViewModel.roomInfo.players / 2d));

                    // The layout and LeftCardDisplay follow the seat count, and any count other
                    // than 2, 4, 6, 8 or 9 falls back to the nine-seat layout. isTableFlag is set
                    // only for four seats.
                    switch (CurrentViewModel.roomInfo.players)
                    {
                        case 2:
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.HeadsUpTableScreens, container, false);
                            LeftCardDisplay = 1;
                            break;
                        case 4:
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.FourSeatTable, container, false);
                            LeftCardDisplay = 2;
                            isTableFlag = true;
                            break;
                        case 6:
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.SixMaxScreens, container, false);
                            LeftCardDisplay = 3;
                            break;
                        case 8:
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.EightMaxScreens, container, false);
                            LeftCardDisplay = 4;
                            break;
                        case 9:
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.NineMaxScreens, container, false);
                            LeftCardDisplay = 4;
                            break;
                        default:
                            v = mActivity.LayoutInflater.Inflate(Resource.Layout.NineMaxScreens, container, false);
                            LeftCardDisplay = 4;
                            break;
                    }
                }

                // v is a field, so it can still hold a view inflated on an earlier call when no
                // model was found this time.
                if (v != null)
                {
                    // The ready signal goes out once per model. It is skipped when the view is
                    // rebuilt after a reconnection, and IsClientReady is set as soon as the work
                    // item is queued.
                    if (!CurrentViewModel.IsViewCreatedFromReconnection && !CurrentViewModel.IsClientReady)
                    {
                        // The ready call runs on the thread pool, so the network request does not
                        // block the UI thread.
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            if (CurrentViewModel.roomInfo.gameType == "STT") {
                                // Sit-and-go tables always pass true as the third argument. Other
                                // tables pass true when the challenge config id matches this table
                                // or ShowAutoBuy is set, and the challenge id is then cleared so
                                // it applies to one table only.
                                GameController.Current.ClientReady(CurrentViewModel.roomInfo.roomName, true, true);  }
                            else {
                                GameController.Current.ClientReady(CurrentViewModel.roomInfo.roomName, true,
                               GameController.Current.CID_From_Challenges == CurrentViewModel.gameConfigID.ToString()
                               || CurrentViewModel.ShowAutoBuy);
                                GameController.Current.CID_From_Challenges = string.Empty;
                            }
                        });

                            CurrentViewModel.IsClientReady = true;
                        SendAccountRequest();
                        // a joined cash table asks for its config's promotions (bounty, money bag)
                        if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING)
                            GameController.Current.GetPromotionData();
                    }

                    FindControlsAndRegisterEvents();

                    if (CurrentViewModel.roomInfo != null)
                    {
                        SitHereEvents();

                    }

                    // The settings model is built only when menuList is null, which is the first
                    // time this runs.
                    if (menuList == null)
                    {
                        InitialiseSettingsModel();
                    }

                    // The reconnection flag covers only this one creation and is cleared once it
                    // has been read.
                    CurrentViewModel.IsViewCreatedFromReconnection = false;

                    // Card animations are cleared only while connected with the own user present
                    // and no winner sequence running, so a winner display in progress is left
                    // alone.
                    if (CurrentViewModel.Seats != null && ConnectionState.IsSmartFoxConnected &&
                        !ConnectionState.IsMySelfNull && GlobalApp.Current.OpenGames != null &&
                        !CurrentViewModel.IsWinnerExecuting)
                    {
                        ClearCardAnimation(false);
                    }

                    if (GameApplication.Current.GameActivity != null && GameApplication.Current.GameActivity.mPager != null)
                    {
                        GameApplication.Current.GameActivity.mPager.SetPagingEnabled(true);
                    }

                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "OnCreateView", "OnCreateView 3 called:" + (v == null), CurrentViewModel.RoomName);

                    // A destroy message received before the view existed is shown now that the
                    // table is drawn, with -1 passed as the second argument.
                    if (CurrentViewModel != null &&
                        !string.IsNullOrEmpty(CurrentViewModel.RoomDestroyMessage))
                    {
                        ShowTableDestroyPopUp(CurrentViewModel.RoomDestroyMessage, -1);
                    }

                    SetTableTheme();

                    if (GameApplication.Current.MainActivity != null)
                    {
                        GameApplication.Current.MainActivity.BindOpenTables();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the view is logged and closes the hosting activity.
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "OnCreateView");
                mActivity.Finish();
            }

            return v;
        }

        #endregion

        #region OnStart

        public override void OnStart()
        {
            base.OnStart();
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "OnStart", "OnStart called.",
                    CurrentViewModel.RoomName);

                if (ConnectionState != null && !ConnectionState.IsMySelfNull)
                {
                    if (mActivity != null)
                    {
                        var a = mActivity as GameActivity;

                        // The as cast yields null when the host is not a GameActivity, and the
                        // call then throws into the catch below.
                        a.GetCurrentpage();
                    }

                    if (CurrentViewModel != null && CurrentViewModel.Seats != null && GlobalApp.Current != null &&
                        GlobalApp.Current.OpenGames != null)
                    {

                        // These three tasks have no order between them. DisplaySeatsState runs on
                        // a pool thread as it is, while DisplayGameState is posted back to the UI
                        // thread.
                        Task.Run(() =>
                        {
                            DisplaySeatsState(CurrentViewModel.IsWinnerExecuting, true, false);
                        });

                        Task.Run(() =>
                        {
                            SendAccountRequest();
                        });

                        Task.Run(() =>
                        {
                            mActivity.RunOnUiThread(() =>
                            {
                                DisplayGameState();
                            });
                        });

                        if (GlobalApp.Current != null && GlobalApp.Current.OpenGames != null &&
                            GlobalApp.Current.OpenGames.Count > 0)
                        {
                            RegisterOpenTables();
                        }
                    }

                    // The recovery check runs whenever the own user exists, even when the seat
                    // refresh above was skipped.
                    DisasterRecovery();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OnStart");
            }
        }

        #endregion

        #region Disater Recovery

        /// <summary>
        /// Shows the recovery alert when the room still has recovery time left. The remaining rTime
        /// is reduced by the seconds elapsed since the server timestamp and written back to
        /// roomInfo.
        /// </summary>
        public void DisasterRecovery()
        {
            try
            {
                if (CurrentViewModel.roomInfo.rTime > 0 &&
                    !string.IsNullOrEmpty(CurrentViewModel.roomInfo.timestamp) &&
                    !CurrentViewModel.IsDisasterTimerRunning)
                {
                    var rTimer = CurrentViewModel.roomInfo.rTime;
                    // The time difference is divided by 1000 and treated as seconds.
                    var timestamp = Utility.DifferenceServerTimeNTimestamp(CurrentViewModel.roomInfo.timestamp) / 1000.0;

                    if (timestamp >= 1)
                    {
                        // Convert.ToInt32 rounds halves to even: 120 seconds left with 30.5
                        // elapsed becomes 120 - 30 = 90. Differences under one second leave rTime
                        // unchanged.
                        rTimer = rTimer - Convert.ToInt32(timestamp);
                    }

                    CurrentViewModel.roomInfo.rTime = rTimer;

                    // When elapsed time has used up the timer, the reduced value is still stored
                    // but no alert is shown.
                    if (CurrentViewModel.roomInfo.rTime > 0)
                    {
                        ShowNetworkAlertBox("", "", "disaster_recovery");
                    }
                }
                else if (CurrentViewModel.IsDisasterTimerRunning &&
                         ReconnectionHolderTop.Visibility == ViewStates.Gone)
                {
                    ShowNetworkAlertBox("", "", "disaster_recovery");
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.DISASTER_RECOVERY, ex, "DisasterRecovery()");
            }
        }

        #endregion
    }
}
