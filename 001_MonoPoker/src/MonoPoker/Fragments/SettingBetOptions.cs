/*
 * Lets the player set what four pre-flop and four post-flop bet buttons do, plus a big or small
 * blind choice, and saves the result to UserPrefrences. OnCreateView finds the views, installs
 * spinner adaptors, loads the saved configuration into per-slot dictionaries and spinner
 * selections, and wires the radio buttons and Apply. Every spinner reports to OnItemSelected,
 * which routes by view id and slot to a setter. Each setter clears that slot's old entries for its
 * stage, writes the new value and label texts, and calls SetApplyButton. Apply is enabled only
 * while a label or the blind choice differs from what is saved. Clicking it copies the
 * dictionaries into fresh preference objects and persists them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;
using MonoPoker.Utilities;

namespace MonoPoker.Fragments
{
    /// <summary>
    /// The fragment is itself the item-selected listener for all sixteen spinners, so one
    /// OnItemSelected method receives every choice and tells them apart by the spinner's view id.
    /// </summary>
    public class SettingBetOptions : Android.Support.V4.App.Fragment, AdapterView.IOnItemSelectedListener
    {
        /// <summary>
        /// Set only by the constructor that takes an Activity, so the parameterless constructor
        /// leaves it null. It supplies the context for adaptors and toasts, the RunOnUiThread calls
        /// that attach listeners, and the input method service.
        /// </summary>
        Activity activity;
        View parentView;

        RadioGroup radioGroup;
        RadioButton radioBtnBigBlind;
        RadioButton radioBtnSmallBlind;
        /// <summary>
        /// Every four-element view array here is indexed by slot 0 to 3, and InitView pairs them so
        /// that index i in each array belongs to the same bet button. These spinners hold the
        /// first-level pre-flop choice from Constants.preFlopBetOptionBBArray.
        /// </summary>
        Spinner[] spinnerBetOption = new Spinner[4];
        /// <summary>
        /// Each of these pre-flop second-level spinners gets a blindMultiplierArray adaptor in
        /// InitAdaptorForMultiplierOptions, so its items are multipliers, not percentages.
        /// </summary>
        Spinner[] spinnerBetOptionPercentage = new Spinner[4];
        /// <summary>
        /// Containers for the multiplier spinners. SetPreFloopOption hides a slot's container and
        /// shows it again only when the first-level choice is "Small Blind" or "BB/Call".
        /// </summary>
        RelativeLayout[] rlBetOptionPercentage = new RelativeLayout[4];
        Spinner[] spinnerBetOptionPostFlop = new Spinner[4];
        Spinner[] spinnerBetOptionPostFlopPercentage = new Spinner[4];
        RelativeLayout[] rlBetOptionPostFlopPercentage = new RelativeLayout[4];
        /// <summary>
        /// Boxes for a typed post-flop percentage, one per slot. They start Gone and disabled.
        /// Being both Visible and Enabled is what marks a slot as in custom mode, and the Apply
        /// handler checks exactly those two flags.
        /// </summary>
        EditText[] editTextsPercentage = new EditText[4];
        /// <summary>
        /// Labels showing each slot's display text. SetApplyButton compares them with the saved
        /// DispTextArray to decide whether anything changed.
        /// </summary>
        TextView[] tvPreFlopBetOption = new TextView[4];
        TextView[] tvPostFlopBetOption = new TextView[4];
        Button btnApply;
        /// <summary>
        /// The pending blind choice. The radio handlers set it, SetApplyButton compares it with
        /// UserPrefrences.isBigBlind, and Apply stores it.
        /// </summary>
        public bool isBigBlind { get; set; }

        /// <summary>
        /// Adaptors are kept per slot, but later code reaches them through each spinner's Adapter
        /// property rather than through these arrays.
        /// </summary>
        SpinnerAdaptor[] spinnerBetOptionAdaptor = new SpinnerAdaptor[4];
        SpinnerAdaptor[] spinnerBetOptionMultiplierAdaptor = new SpinnerAdaptor[4];
        SpinnerAdaptor[] spinnerBetOptionPostFlopAdaptor = new SpinnerAdaptor[4];
        SpinnerAdaptor[] spinnerBetOptionPercentageAdaptor = new SpinnerAdaptor[4];

        /// <summary>
        /// Read with the same index as the chosen entry in Constants.preFlopBetOptionBBArray (or,
        /// for the post-flop array, Constants.postFlopBetOptionArray) when a "Pot" option is
        /// picked. The two lists must stay aligned position by position.
        /// </summary>
        float[] preFlopBetOptionArrayCV = { 1.0f, 0.5f, 0.75f, 1f, 1f, 1f };
        float[] postFlopBetOptionArrayCV = { 1.0f, 0.5f, 0.633f, 0.75f, 1f, 1f, 1f };
        /// <summary>
        /// Multipliers are parsed to numbers for SB and BB, then matched back to a spinner position
        /// by their invariant-culture string. For example, 2.5 gives "2.5" at index 1, while a
        /// value not in this list gives -1.
        /// </summary>
        string[] blindMultiplierArray = { "2", "2.5", "3", "3.5", "4" };
        /// <summary>
        /// SetPostFlopOptionOnSecSpinner tests for index 5 by number to detect "Custom", so
        /// "Custom" must stay the sixth entry.
        /// </summary>
        string[] potPercentageArray = { "30", "40", "50", "60", "70", "Custom" };

        /// <summary>
        /// All of these dictionaries are keyed by slot 0 to 3. Max and Min store 1 only as a
        /// marker, while Pot stores the value from the matching CV array. Every setter first calls
        /// ClearAtPosition for its stage, so after any user change a slot appears in just one value
        /// dictionary per stage.
        /// </summary>
        Dictionary<int, double> MaxPreFlop = new Dictionary<int, double>();
        Dictionary<int, double> MinPreFlop = new Dictionary<int, double>();
        Dictionary<int, double> PotPreFlop = new Dictionary<int, double>();
        Dictionary<int, double> MaxPostFlop = new Dictionary<int, double>();
        Dictionary<int, double> MinPostFlop = new Dictionary<int, double>();
        Dictionary<int, double> PotPostFlop = new Dictionary<int, double>();
        /// <summary>
        /// PotPercenatge holds a slot's percentage picked from potPercentageArray, and
        /// PotCustomPercenatge holds a typed one. Apply saves them as PotPercentage and
        /// CustomPotPercentageEnabled, and any slot present in the second gets a "Custom#" prefix
        /// on its post-flop button text.
        /// </summary>
        Dictionary<int, double> PotPercenatge = new Dictionary<int, double>();
        Dictionary<int, double> PotCustomPercenatge = new Dictionary<int, double>();

        /// <summary>
        /// Holds the pre-flop multiplier for slots whose first-level choice is "BB/Call" (or whose
        /// choice is not "Small Blind" when the multiplier spinner changes). SB below holds the
        /// multiplier for "Small Blind" slots.
        /// </summary>
        Dictionary<int, double> BB = new Dictionary<int, double>();
       

        Dictionary<int, double> SB = new Dictionary<int, double>();

        /// <summary>
        /// Each stage keeps two texts per slot. The DispText value goes on the label and is what
        /// SetApplyButton compares. The Text value becomes TextArray and so the action-panel button
        /// values. Multiplier 2.5 gives "2.5x" and "2.5", and pot 50 gives "50%" and "50".
        /// </summary>
        Dictionary<int, string> DispTextPreFlop = new Dictionary<int, string>();
        Dictionary<int, string> TextPreFlop = new Dictionary<int, string>();
        Dictionary<int, string> DispTextPostFlop = new Dictionary<int, string>();
        Dictionary<int, string> TextPostFlop = new Dictionary<int, string>();

        bool initialUpdate = false;

        bool[] faultyOnItemSelected = new bool[16];

        public SettingBetOptions() { }
        /// <summary>
        /// Supplies the activity that adaptors, toasts and the UI-thread calls need.
        /// </summary>
        public SettingBetOptions(Activity activity)
        {
            this.activity = activity;
        }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// Setup order matters. Views must be found before adaptors are installed, and adaptors
        /// must exist before SetLastConfiguration selects saved positions. SetApplyButton runs
        /// last, so it compares labels that were just filled from the saved texts.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            parentView = inflater.Inflate(Resource.Layout.fragment_bet_settings, container, false);
            InitView();
            try
            {
                // These are set before the CheckedChange handlers below are attached, so they
                // neither call SetApplyButton nor set isBigBlind. SetLastConfiguration sets
                // isBigBlind from the same preference.
                radioBtnBigBlind.Checked = UserPrefrences.isBigBlind;
                radioBtnSmallBlind.Checked = !UserPrefrences.isBigBlind;


                /// Changing base BB adaptor accordingto its values


                BBAdaptorChanges();
                // Creating adaptor for 2nd Level And 3rd Level Spinners
                /// Pre flop
                InitAdaptorForMultiplierOptions();
                // PostFlop
                InitPostFlopAdaptor();
                // For Percentage for both
                InitAdaptorForPercentageOptions();




                // Listener attachment is posted to the UI thread, while SetLastConfiguration and
                // SetApplyButton run inline right away. The Apply button therefore starts disabled
                // whenever the loaded labels match the saved texts.
                ItemSelectorListnerInit();
                SetLastConfiguration();
                SetApplyButton();


                // CheckedChange fires on both checking and unchecking, so each handler acts only
                // when its own button becomes checked. For example, choosing small blind while big
                // blind is saved sets isBigBlind to false, and SetApplyButton then enables Apply.
                radioBtnBigBlind.CheckedChange += (a, b) =>
                {
                    if (radioBtnBigBlind.Checked)
                    {
                        radioBtnSmallBlind.Checked = false;
                        this.isBigBlind = true;
                        //// Apply Check on every change 
                        SetApplyButton();
                    }
                };
                radioBtnSmallBlind.CheckedChange += (a, b) =>
                {
                    if (radioBtnSmallBlind.Checked)
                    {
                        radioBtnBigBlind.Checked = false;
                        this.isBigBlind = false;
                       //// Apply Disable and make enable only if user changes 
                       SetApplyButton();
                    }
                };
                // Saves the pending configuration. It validates the custom boxes, commits them,
                // rebuilds both preference objects, and derives the action-panel texts. It then
                // persists, refreshes the spinner adaptors and disables Apply until the next
                // change.
                btnApply.Click += (a, b) =>
                {
                    try
                    {
                        // Any custom box that is visible, enabled and still empty stops the save
                        // with a toast. Nothing is written to UserPrefrences in that case.
                        if (editTextsPercentage[0].Enabled && editTextsPercentage[0].Visibility == ViewStates.Visible && string.IsNullOrEmpty(editTextsPercentage[0].Text) ||
                            editTextsPercentage[1].Enabled && editTextsPercentage[1].Visibility == ViewStates.Visible && string.IsNullOrEmpty(editTextsPercentage[1].Text) ||
                             editTextsPercentage[2].Enabled && editTextsPercentage[2].Visibility == ViewStates.Visible && string.IsNullOrEmpty(editTextsPercentage[2].Text) ||
                                editTextsPercentage[3].Enabled && editTextsPercentage[3].Visibility == ViewStates.Visible && string.IsNullOrEmpty(editTextsPercentage[3].Text))
                        {
                            Toast.MakeText(activity, "Please enter custom pot %.", ToastLength.Short).Show();
                            return;
                        }
                        // Commits each open custom box through OnCustomPotDone, so a value that
                        // was typed but never confirmed with the keyboard's Done key is still
                        // recorded before saving.
                        for (int i = 0; i < editTextsPercentage.Length; i++)
                        {
                            if (editTextsPercentage[i].Enabled && editTextsPercentage[i].Visibility == ViewStates.Visible)
                                OnCustomPotDone(editTextsPercentage[i], i);
                        }

                        //// Save PreFlopData
                        UserPrefrences.customBetPreFlop = new CustomBetPreFlop();
                        // The new objects replace the saved ones outright. Only non-empty
                        // dictionaries are copied in, each into a new Dictionary, so later edits
                        // in this fragment do not change what was saved.
                        if (MaxPreFlop.Count > 0)
                            UserPrefrences.customBetPreFlop.Max = new Dictionary<int, double>(MaxPreFlop);
                        if (MinPreFlop.Count > 0)
                            UserPrefrences.customBetPreFlop.Min = new Dictionary<int, double>(MinPreFlop);
                        if (PotPreFlop.Count > 0)
                            UserPrefrences.customBetPreFlop.Pot = new Dictionary<int, double>(PotPreFlop);
                        if (SB.Count > 0)
                            UserPrefrences.customBetPreFlop.SB = new Dictionary<int, double>(SB);
                        if (BB.Count > 0)
                            UserPrefrences.customBetPreFlop.BB = new Dictionary<int, double>(BB);

                        if (TextPreFlop.Count > 0)
                        {
                            // TextArray always has four elements, and each text is placed at its
                            // slot key, so keys outside 0 to 3 would throw here and be handled by
                            // the catch below.
                            UserPrefrences.customBetPreFlop.TextArray = new string[4];
                            foreach (KeyValuePair<int, string> txt in TextPreFlop)
                            {
                                UserPrefrences.customBetPreFlop.TextArray[txt.Key] = txt.Value;
                            }
                        }
                        if (DispTextPreFlop.Count > 0)
                        {
                            UserPrefrences.customBetPreFlop.DispTextArray = new string[4];
                            foreach (KeyValuePair<int, string> txt in DispTextPreFlop)
                            {
                                UserPrefrences.customBetPreFlop.DispTextArray[txt.Key] = txt.Value;
                            }
                        }
                        //// Save Post FlopData
                        UserPrefrences.customBetPostFlop = new CustomBetPostFlop();
                        if (MaxPostFlop.Count > 0)
                            UserPrefrences.customBetPostFlop.Max = new Dictionary<int, double>(MaxPostFlop);
                        if (MinPostFlop.Count > 0)
                            UserPrefrences.customBetPostFlop.Min = new Dictionary<int, double>(MinPostFlop);
                        if (PotPostFlop.Count > 0)
                            UserPrefrences.customBetPostFlop.Pot = new Dictionary<int, double>(PotPostFlop);
                        if (PotPercenatge.Count > 0)
                            UserPrefrences.customBetPostFlop.PotPercentage = new Dictionary<int, double>(PotPercenatge);
                        if (PotCustomPercenatge.Count > 0)
                            UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled = new Dictionary<int, double>(PotCustomPercenatge);
                        if (TextPostFlop.Count > 0)
                        {
                            UserPrefrences.customBetPostFlop.TextArray = new string[4];
                            foreach (KeyValuePair<int, string> txt in TextPostFlop)
                                UserPrefrences.customBetPostFlop.TextArray[txt.Key] = txt.Value;
                        }
                        if (DispTextPostFlop.Count > 0)
                        {
                            UserPrefrences.customBetPostFlop.DispTextArray = new string[4];
                            foreach (KeyValuePair<int, string> txt in DispTextPostFlop)
                                UserPrefrences.customBetPostFlop.DispTextArray[txt.Key] = txt.Value;
                        }




                        // The blind choice is stored with the rest, so SetApplyButton compares
                        // against the new value from now on.
                        UserPrefrences.isBigBlind = isBigBlind;

                       


                        // action panel button may not me empty . 
                        UserPrefrences.ActionPanelPreFlopButton1 = UserPrefrences.customBetPreFlop.TextArray[0];
                        // Each action-panel button takes its slot's text from the TextArray just
                        // built. For example, slot 1 set to multiplier 2.5 gives "2.5", and slot 2
                        // set to Max gives "Max".
                        UserPrefrences.ActionPanelPreFlopButton2 = UserPrefrences.customBetPreFlop.TextArray[1];
                        UserPrefrences.ActionPanelPreFlopButton3 = UserPrefrences.customBetPreFlop.TextArray[2];
                        UserPrefrences.ActionPanelPreFlopButton4 = UserPrefrences.customBetPreFlop.TextArray[3];

                        UserPrefrences.ActionPanelPostFlopButton1 = UserPrefrences.customBetPostFlop.TextArray[0];
                        UserPrefrences.ActionPanelPostFlopButton2 = UserPrefrences.customBetPostFlop.TextArray[1];
                        UserPrefrences.ActionPanelPostFlopButton3 = UserPrefrences.customBetPostFlop.TextArray[2];
                        UserPrefrences.ActionPanelPostFlopButton4 = UserPrefrences.customBetPostFlop.TextArray[3];

                        // append custom if custom is checked

                        if (PotCustomPercenatge != null && PotCustomPercenatge.Count > 0)
                        {
                            // Slots with a typed percentage get "Custom#" in front of the
                            // post-flop button text. For example, slot 2 with 75 becomes
                            // "Custom#75".
                            if (PotCustomPercenatge.ContainsKey(0))
                                UserPrefrences.ActionPanelPostFlopButton1 = "Custom#" + UserPrefrences.ActionPanelPostFlopButton1;
                            if (PotCustomPercenatge.ContainsKey(1))
                                UserPrefrences.ActionPanelPostFlopButton2 = "Custom#" + UserPrefrences.ActionPanelPostFlopButton2;
                            if (PotCustomPercenatge.ContainsKey(2))
                                UserPrefrences.ActionPanelPostFlopButton3 = "Custom#" + UserPrefrences.ActionPanelPostFlopButton3;
                            if (PotCustomPercenatge.ContainsKey(3))
                                UserPrefrences.ActionPanelPostFlopButton4 = "Custom#" + UserPrefrences.ActionPanelPostFlopButton4;
                        }

                        // Persists the preferences, registers the "custom_bet" event, and then
                        // lets SetSelectionIndicator pass the newly saved choices to each
                        // spinner's adaptor. Apply is disabled only after all of this succeeds.
                        LobbyController.Current.SaveUserActionPanelSettings();
                        GlobalApp.Current.RegisterAppsFlyerEvent("custom_bet", GameApplication.Current.ApplicationContext);
                        SetSelectionIndicator();
                        Toast toast = Toast.MakeText(this.activity, "New bet setting have been applied", ToastLength.Short);
                        toast.SetMargin(.1F, 0F);
                        toast.Show();
                        btnApply.Enabled = false;
                        btnApply.Background.SetColorFilter(Color.Gray, PorterDuff.Mode.Multiply);
                    }
                    catch (Exception e) {
                        // If any step of the save throws, Apply is re-enabled without the gray
                        // filter so the user can try again, and the error is logged.
                        btnApply.Enabled = true;
                        btnApply.Background.SetColorFilter(null);
                        LogManager.WriteToFile(LogManager.LogTags.SETTINGS, e, "Settings:SaveUsersettingsClick"); }
                };

            }
            catch (Exception e)
            {
                // A failure anywhere in setup is logged, and the view is still returned with
                // whatever parts were already wired.
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, e, "BetSettings:CreateView");
            }
            return parentView;
        }

        /// <summary>
        /// Walks the saved preference dictionaries after Apply and passes each slot's option index
        /// to its spinner adaptor's setSelection. Only the custom-percentage case also changes the
        /// spinner's own selection and the custom box.
        /// </summary>
        private void SetSelectionIndicator()
        {
            //// Pre Flop
            if (UserPrefrences.customBetPreFlop.Max != null && UserPrefrences.customBetPreFlop.Max.Count > 0)
            {
                foreach (KeyValuePair<int, double> MaxCV in UserPrefrences.customBetPreFlop.Max)
                {
                    int indexKey = MaxCV.Key;
                    // Options are found by their text in the Constants list, so the text must
                    // match an entry exactly or the index becomes -1.
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, "Max");
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.Min != null && UserPrefrences.customBetPreFlop.Min.Count > 0)
            {
                foreach (KeyValuePair<int, double> MinCV in UserPrefrences.customBetPreFlop.Min)
                {
                    int indexKey = MinCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, "Min");
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.BB != null && UserPrefrences.customBetPreFlop.BB.Count > 0)
            {
                foreach (KeyValuePair<int, double> BBCV in UserPrefrences.customBetPreFlop.BB)
                {
                    int indexKey = BBCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, "BB/Call");
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);

                    // Matches a saved multiplier back to a spinner position. For example, BB[0] =
                    // 2.5 gives "2.5", which is index 1 of blindMultiplierArray.
                    index = Array.IndexOf(blindMultiplierArray, BBCV.Value.ToString(CultureInfo.InvariantCulture));
                    ((spinnerBetOptionPercentage[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.SB != null && UserPrefrences.customBetPreFlop.SB.Count > 0)
            {
                foreach (KeyValuePair<int, double> SBCV in UserPrefrences.customBetPreFlop.SB)
                {
                    int indexKey = SBCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionSBArray, "Small Blind");
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                    index = Array.IndexOf(blindMultiplierArray, SBCV.Value.ToString(CultureInfo.InvariantCulture));
                    ((spinnerBetOptionPercentage[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.Pot != null && UserPrefrences.customBetPreFlop.Pot.Count > 0)
            {
                foreach (KeyValuePair<int, double> PotCV in UserPrefrences.customBetPreFlop.Pot)
                {
                    int indexKey = PotCV.Key;
                    // Searches first for the saved display text as is. If it is missing, it tries
                    // again with "Pot " in front, so a display text stored without that prefix
                    // still maps to its option.
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, UserPrefrences.customBetPreFlop.DispTextArray[indexKey]);
                    if (index == -1)
                    {
                        string pot = "Pot " + UserPrefrences.customBetPreFlop.DispTextArray[indexKey];
                        index = Array.IndexOf(Constants.preFlopBetOptionBBArray, pot);
                    }
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            //// PostFlop
            if (UserPrefrences.customBetPostFlop.Max != null && UserPrefrences.customBetPostFlop.Max.Count > 0)
            {
                foreach (KeyValuePair<int, double> MaxCV in UserPrefrences.customBetPostFlop.Max)
                {
                    int indexKey = MaxCV.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Max");
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPostFlop.Min != null && UserPrefrences.customBetPostFlop.Min.Count > 0)
            {
                foreach (KeyValuePair<int, double> MinCV in UserPrefrences.customBetPostFlop.Min)
                {
                    int indexKey = MinCV.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Min");
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPostFlop.Pot != null && UserPrefrences.customBetPostFlop.Pot.Count > 0)
            {
                foreach (KeyValuePair<int, double> PotCV in UserPrefrences.customBetPostFlop.Pot)
                {
                    int indexKey = PotCV.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, UserPrefrences.customBetPostFlop.DispTextArray[indexKey]);
                    if (index == -1)
                    {
                        string pot = "Pot " + UserPrefrences.customBetPostFlop.DispTextArray[indexKey];
                        index = Array.IndexOf(Constants.postFlopBetOptionArray, pot);
                    }
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPostFlop.PotPercentage != null && UserPrefrences.customBetPostFlop.PotPercentage.Count > 0)
            {
                foreach (KeyValuePair<int, double> Percentage in UserPrefrences.customBetPostFlop.PotPercentage)
                {
                    int indexKey = Percentage.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Pot %");
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                    // Percentage values are turned back into list strings with the default
                    // ToString, so 50 matches "50" at index 2.
                    index = Array.IndexOf(potPercentageArray, Percentage.Value.ToString());
                    ((spinnerBetOptionPostFlopPercentage[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);

                }
            }
            // A slot with a typed percentage gets "Pot %" on the first spinner and "Custom" on the
            // second. Its box is shown, enabled and filled with the saved value, so 75 shows as
            // "75".
            if (UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled != null && UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled.Count > 0)
            {
                foreach (KeyValuePair<int, double> PercentageCustom in UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled)
                {
                    int indexKey = PercentageCustom.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Pot %");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlop[indexKey].SetSelection(index, false);
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                    // For Showing Customed Text
                    index = Array.IndexOf(potPercentageArray, "Custom");
                    ///  Setting Spinner L3 To Defualt
                    spinnerBetOptionPostFlopPercentage[indexKey].SetSelection(index, false);
                    // Now Setting Custom
                    rlBetOptionPostFlopPercentage[indexKey].Visibility = ViewStates.Visible;
                    editTextsPercentage[indexKey].Visibility = ViewStates.Visible;
                    editTextsPercentage[indexKey].Enabled = true;
                    editTextsPercentage[indexKey].Text = PercentageCustom.Value.ToString();

                }
            }

        }
        /// <summary>
        /// Restores pre-flop spinner selections from the saved preferences. For each slot it calls
        /// both Spinner.SetSelection with animation off and the adaptor's setSelection. For SB and
        /// BB slots it also selects the saved multiplier and shows the multiplier container.
        /// </summary>
        private void PreFloopConfiguration()
        {
            //// Pre Flop
            if (UserPrefrences.customBetPreFlop.Max != null && UserPrefrences.customBetPreFlop.Max.Count > 0)
            {
                foreach (KeyValuePair<int, double> MaxCV in UserPrefrences.customBetPreFlop.Max)
                {
                    int indexKey = MaxCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, "Max");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOption[indexKey].SetSelection(index, false);
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.Min != null && UserPrefrences.customBetPreFlop.Min.Count > 0)
            {
                foreach (KeyValuePair<int, double> MinCV in UserPrefrences.customBetPreFlop.Min)
                {
                    int indexKey = MinCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, "Min");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOption[indexKey].SetSelection(index, false);
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.BB != null && UserPrefrences.customBetPreFlop.BB.Count > 0)
            {
                foreach (KeyValuePair<int, double> BBCV in UserPrefrences.customBetPreFlop.BB)
                {
                    int indexKey = BBCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, "BB/Call");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOption[indexKey].SetSelection(index, false);
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);

                    // For Showing Customed Text
                    index = Array.IndexOf(blindMultiplierArray, BBCV.Value.ToString(CultureInfo.InvariantCulture));
                    // The multiplier is selected before its container is shown, so the container
                    // appears already on the saved value.
                    spinnerBetOptionPercentage[indexKey].SetSelection(index, false);
                    rlBetOptionPercentage[indexKey].Visibility = ViewStates.Visible;
                    ((spinnerBetOptionPercentage[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPreFlop.SB != null && UserPrefrences.customBetPreFlop.SB.Count > 0)
            {
                foreach (KeyValuePair<int, double> SBCV in UserPrefrences.customBetPreFlop.SB)
                {
                    int indexKey = SBCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionSBArray, "Small Blind");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOption[indexKey].SetSelection(index, false);
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);

                    // For Showing Customed Text
                    index = Array.IndexOf(blindMultiplierArray, SBCV.Value.ToString(CultureInfo.InvariantCulture));
                    spinnerBetOptionPercentage[indexKey].SetSelection(index, false);
                    rlBetOptionPercentage[indexKey].Visibility = ViewStates.Visible;
                    ((spinnerBetOptionPercentage[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);

                }
            }
            if (UserPrefrences.customBetPreFlop.Pot != null && UserPrefrences.customBetPreFlop.Pot.Count > 0)
            {
                foreach (KeyValuePair<int, double> PotCV in UserPrefrences.customBetPreFlop.Pot)
                {
                    int indexKey = PotCV.Key;
                    int index = Array.IndexOf(Constants.preFlopBetOptionBBArray, UserPrefrences.customBetPreFlop.DispTextArray[indexKey]);
                    if (index == -1)
                    {
                        string pot = "Pot " + UserPrefrences.customBetPreFlop.DispTextArray[indexKey];
                        index = Array.IndexOf(Constants.preFlopBetOptionBBArray, pot);
                    }
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOption[indexKey].SetSelection(index, false);
                    ((spinnerBetOption[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }

            }
        }
        /// <summary>
        /// Restores post-flop spinner selections the same way. It also shows the percentage
        /// container for "Pot %" slots and fills the custom box for slots with a typed value.
        /// </summary>
        private void PostFloopConfiguration()
        {
            //// PostFlop
            if (UserPrefrences.customBetPostFlop.Max != null && UserPrefrences.customBetPostFlop.Max.Count > 0)
            {
                foreach (KeyValuePair<int, double> MaxCV in UserPrefrences.customBetPostFlop.Max)
                {
                    int indexKey = MaxCV.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Max");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlop[indexKey].SetSelection(index, false);
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPostFlop.Min != null && UserPrefrences.customBetPostFlop.Min.Count > 0)
            {
                foreach (KeyValuePair<int, double> MinCV in UserPrefrences.customBetPostFlop.Min)
                {
                    int indexKey = MinCV.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Min");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlop[indexKey].SetSelection(index, false);
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPostFlop.Pot != null && UserPrefrences.customBetPostFlop.Pot.Count > 0)
            {
                foreach (KeyValuePair<int, double> PotCV in UserPrefrences.customBetPostFlop.Pot)
                {
                    int indexKey = PotCV.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, UserPrefrences.customBetPostFlop.DispTextArray[indexKey]);
                    if (index == -1)
                    {
                        string pot = "Pot " + UserPrefrences.customBetPostFlop.DispTextArray[indexKey];
                        index = Array.IndexOf(Constants.postFlopBetOptionArray, pot);
                    }
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlop[indexKey].SetSelection(index, false);
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                }
            }
            if (UserPrefrences.customBetPostFlop.PotPercentage != null && UserPrefrences.customBetPostFlop.PotPercentage.Count > 0)
            {
                foreach (KeyValuePair<int, double> Percentage in UserPrefrences.customBetPostFlop.PotPercentage)
                {
                    int indexKey = Percentage.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Pot %");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlop[indexKey].SetSelection(index, false);
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                    // For Showing Customed Text
                    index = Array.IndexOf(potPercentageArray, Percentage.Value.ToString());
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlopPercentage[indexKey].SetSelection(index, false);
                    rlBetOptionPostFlopPercentage[indexKey].Visibility = ViewStates.Visible;
                    // ChangeAlphaSpinnerSelectText casts this view to RelativeLayout, so this
                    // relies on the percentage spinner already having a selected item view of that
                    // type.
                    View view = spinnerBetOptionPostFlopPercentage[indexKey].SelectedView;
                    ChangeAlphaSpinnerSelectText(view, 1);

                }
            }
            if (UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled != null && UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled.Count > 0)
            {
                foreach (KeyValuePair<int, double> PercentageCustom in UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled)
                {
                    int indexKey = PercentageCustom.Key;
                    int index = Array.IndexOf(Constants.postFlopBetOptionArray, "Pot %");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlop[indexKey].SetSelection(index, false);
                    ((spinnerBetOptionPostFlop[indexKey].Adapter as SpinnerAdaptor)).setSelection(index);
                    // For Showing Customed Text
                    index = Array.IndexOf(potPercentageArray, "Custom");
                    ///  Setting Spinner L2 To Defualt
                    spinnerBetOptionPostFlopPercentage[indexKey].SetSelection(index, false);
                    rlBetOptionPostFlopPercentage[indexKey].Visibility = ViewStates.Visible;
                    View view = spinnerBetOptionPostFlopPercentage[indexKey].SelectedView;
                    // Alpha 0 hides the spinner's "Custom" text so that the custom box shown next
                    // is what the user sees.
                    ChangeAlphaSpinnerSelectText(view, 0);

                    // Now Setting Custom
                    editTextsPercentage[indexKey].Visibility = ViewStates.Visible;
                    editTextsPercentage[indexKey].Enabled = true;
                    editTextsPercentage[indexKey].Text = PercentageCustom.Value.ToString();

                }
            }
        }
        /// <summary>
        /// Copies the saved configuration into this fragment's state and then drives the spinners
        /// from it. It reads DispTextArray at indexes 0 to 3 and TextArray.Length, so both
        /// preference objects and those arrays must exist, and the display arrays must have at
        /// least four elements.
        /// </summary>
        private void SetLastConfiguration()
        {


            isBigBlind = UserPrefrences.isBigBlind;
            for (int i = 0; i < 4; i++)
            {
                // Labels are filled from the saved display texts first, so SetApplyButton sees no
                // difference until the user changes something.
                tvPreFlopBetOption[i].Text = UserPrefrences.customBetPreFlop.DispTextArray[i];
                tvPostFlopBetOption[i].Text = UserPrefrences.customBetPostFlop.DispTextArray[i];
            }
            // A working dictionary is replaced only when the saved one is non-empty. Otherwise it
            // keeps its current contents, which are empty on first load.
            if (UserPrefrences.customBetPreFlop.Max != null && UserPrefrences.customBetPreFlop.Max.Count > 0)
                MaxPreFlop = new Dictionary<int, double>(UserPrefrences.customBetPreFlop.Max);
            if (UserPrefrences.customBetPreFlop.Min != null && UserPrefrences.customBetPreFlop.Min.Count > 0)
                MinPreFlop = new Dictionary<int, double>(UserPrefrences.customBetPreFlop.Min);
            if (UserPrefrences.customBetPreFlop.Pot != null && UserPrefrences.customBetPreFlop.Pot.Count > 0)
                PotPreFlop = new Dictionary<int, double>(UserPrefrences.customBetPreFlop.Pot);
            if (UserPrefrences.customBetPreFlop.SB != null && UserPrefrences.customBetPreFlop.SB.Count > 0)
                SB = new Dictionary<int, double>(UserPrefrences.customBetPreFlop.SB);
            if (UserPrefrences.customBetPreFlop.BB != null && UserPrefrences.customBetPreFlop.BB.Count > 0)
                BB = new Dictionary<int, double>(UserPrefrences.customBetPreFlop.BB);

            // The text dictionaries are rebuilt with each array element keyed by its position. A
            // null element is stored as a null value.
            if (UserPrefrences.customBetPreFlop.TextArray.Length > 0)
            {
                TextPreFlop.Clear();
                int k = 0;
                foreach (string s in UserPrefrences.customBetPreFlop.TextArray)
                {
                    TextPreFlop.Add(k, s);
                    k++;
                }
            }
            if (UserPrefrences.customBetPreFlop.DispTextArray.Length > 0)
            {
                DispTextPreFlop.Clear();
                int k = 0;
                foreach (string s in UserPrefrences.customBetPreFlop.DispTextArray)
                {
                    DispTextPreFlop.Add(k, s);
                    k++;
                }
            }
            if (UserPrefrences.customBetPostFlop.Max != null && UserPrefrences.customBetPostFlop.Max.Count > 0)
                MaxPostFlop = new Dictionary<int, double>(UserPrefrences.customBetPostFlop.Max);
            if (UserPrefrences.customBetPostFlop.Min != null && UserPrefrences.customBetPostFlop.Min.Count > 0)
                MinPostFlop = new Dictionary<int, double>(UserPrefrences.customBetPostFlop.Min);
            if (UserPrefrences.customBetPostFlop.Pot != null && UserPrefrences.customBetPostFlop.Pot.Count > 0)
                PotPostFlop = new Dictionary<int, double>(UserPrefrences.customBetPostFlop.Pot);
            if (UserPrefrences.customBetPostFlop.PotPercentage != null && UserPrefrences.customBetPostFlop.PotPercentage.Count > 0)
                PotPercenatge = new Dictionary<int, double>(UserPrefrences.customBetPostFlop.PotPercentage);
            if (UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled != null && UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled.Count > 0)
                PotCustomPercenatge = new Dictionary<int, double>(UserPrefrences.customBetPostFlop.CustomPotPercentageEnabled);

            if (UserPrefrences.customBetPostFlop.TextArray.Length > 0)
            {
                TextPostFlop.Clear();
                int k = 0;
                foreach (string s in UserPrefrences.customBetPostFlop.TextArray)
                {

                    TextPostFlop.Add(k, s);
                    k++;
                }
            }
            if (UserPrefrences.customBetPostFlop.DispTextArray.Length > 0)
            {
                DispTextPostFlop.Clear();
                int k = 0;
                foreach (string s in UserPrefrences.customBetPostFlop.DispTextArray)
                {
                    DispTextPostFlop.Add(k, s);
                    k++;
                }
            }

            // Pre-flop is restored before post-flop. Both read only UserPrefrences, not the
            // dictionaries filled above.
            PreFloopConfiguration();
            PostFloopConfiguration();
        }

        /// <summary>
        /// Looks up all views by resource id and fills the slot arrays in the order top, down,
        /// down-down, right for slots 0 to 3. It also sets up the custom boxes: their tags,
        /// filters, Done handlers, and their starting hidden and disabled state.
        /// </summary>
        private void InitView()
        {
            var manufacturer = Build.Manufacturer;
            var model = Build.Model;
            /// Radio Group
            radioGroup = parentView.FindViewById<RadioGroup>(Resource.Id.rg_big_small_blind);
            radioBtnBigBlind = parentView.FindViewById<RadioButton>(Resource.Id.rb_big_blind);
            radioBtnSmallBlind = parentView.FindViewById<RadioButton>(Resource.Id.rb_small_blind);
            /// PreFlop
            spinnerBetOption[0] = parentView.FindViewById<Spinner>(Resource.Id.spin_l1);
            spinnerBetOptionPercentage[0] = parentView.FindViewById<Spinner>(Resource.Id.spin_l2);
            spinnerBetOption[1] = parentView.FindViewById<Spinner>(Resource.Id.spin_l1_down);
            spinnerBetOptionPercentage[1] = parentView.FindViewById<Spinner>(Resource.Id.spin_l2_down);
            spinnerBetOption[2] = parentView.FindViewById<Spinner>(Resource.Id.spin_l1_down_down);
            spinnerBetOptionPercentage[2] = parentView.FindViewById<Spinner>(Resource.Id.spin_l2_down_down);
            spinnerBetOption[3] = parentView.FindViewById<Spinner>(Resource.Id.spin_l1_right);
            spinnerBetOptionPercentage[3] = parentView.FindViewById<Spinner>(Resource.Id.spin_l2_right);

            rlBetOptionPercentage[0] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_l2);
            rlBetOptionPercentage[1] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_l2_down);
            rlBetOptionPercentage[2] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_l2_down_down);
            rlBetOptionPercentage[3] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_l2_right);

            /// PostFlop  
            spinnerBetOptionPostFlop[0] = parentView.FindViewById<Spinner>(Resource.Id.spin_1);
            spinnerBetOptionPostFlopPercentage[0] = parentView.FindViewById<Spinner>(Resource.Id.spin_2);
            spinnerBetOptionPostFlop[1] = parentView.FindViewById<Spinner>(Resource.Id.spin_1_down);
            spinnerBetOptionPostFlopPercentage[1] = parentView.FindViewById<Spinner>(Resource.Id.spin_2_down);
            spinnerBetOptionPostFlop[2] = parentView.FindViewById<Spinner>(Resource.Id.spin_1_down_down);
            spinnerBetOptionPostFlopPercentage[2] = parentView.FindViewById<Spinner>(Resource.Id.spin_2_down_down);
            spinnerBetOptionPostFlop[3] = parentView.FindViewById<Spinner>(Resource.Id.spin_1_right);
            spinnerBetOptionPostFlopPercentage[3] = parentView.FindViewById<Spinner>(Resource.Id.spin_2_right);

            // Manufacturer matching is case-insensitive through ToLower. On a match, all sixteen
            // spinners get a drop-down vertical offset of -2.
            if (manufacturer.ToLower().Contains("oneplus"))
            {
                foreach (Spinner spin in spinnerBetOption)
                    spin.DropDownVerticalOffset = -2;
                foreach (Spinner spin in spinnerBetOptionPercentage)
                    spin.DropDownVerticalOffset = -2;
                foreach (Spinner spin in spinnerBetOptionPostFlop)
                    spin.DropDownVerticalOffset = -2;
                foreach (Spinner spin in spinnerBetOptionPostFlopPercentage)
                    spin.DropDownVerticalOffset = -2;


            }

            // Writes the device manufacturer and model to the console.
            Console.WriteLine("deviceManufaturer:" + manufacturer + " deviceModel:" + model);

            rlBetOptionPostFlopPercentage[0] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_2);
            rlBetOptionPostFlopPercentage[1] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_2_down);
            rlBetOptionPostFlopPercentage[2] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_2_down_down);
            rlBetOptionPostFlopPercentage[3] = parentView.FindViewById<RelativeLayout>(Resource.Id.rl_spin_2_right);

            editTextsPercentage[0] = parentView.FindViewById<EditText>(Resource.Id.et_spin_2);
            editTextsPercentage[1] = parentView.FindViewById<EditText>(Resource.Id.et_spin_2_down);
            editTextsPercentage[2] = parentView.FindViewById<EditText>(Resource.Id.et_spin_2_down_down);
            editTextsPercentage[3] = parentView.FindViewById<EditText>(Resource.Id.et_spin_2_right);

            // For Managing them on call back when done is pressed
            editTextsPercentage[0].Tag = 0;
            // Each tag holds the slot number, which the Done handlers turn back into an int with
            // int.Parse(Tag.ToString()).
            editTextsPercentage[1].Tag = 1;
            editTextsPercentage[2].Tag = 2;
            editTextsPercentage[3].Tag = 3;


            // Each custom box gets an InputFilterMinMax built with 1 and 150 as its input filter.
            editTextsPercentage[0].SetFilters(new IInputFilter[] { new InputFilterMinMax(1, 150) });
            editTextsPercentage[1].SetFilters(new IInputFilter[] { new InputFilterMinMax(1, 150) });
            editTextsPercentage[2].SetFilters(new IInputFilter[] { new InputFilterMinMax(1, 150) });
            editTextsPercentage[3].SetFilters(new IInputFilter[] { new InputFilterMinMax(1, 150) });

            // The custom value is committed on the keyboard's Done action with non-empty
            // text, or by Apply. Typing alone does not change any state.
            editTextsPercentage[0].EditorAction += (object sender, TextView.EditorActionEventArgs args) => {
                // Only the keyboard's Done action with non-empty text commits the value through
                // OnCustomPotDone. Done on an empty box changes nothing.
                if (args.ActionId == ImeAction.Done)
                {
                    EditText obj = (EditText)sender;
                    if (!string.IsNullOrEmpty(obj.Text)) {
                        int position = int.Parse(obj.Tag.ToString());
                        OnCustomPotDone(obj, position);
                        args.Handled = true;
                    }

                }
                args.Handled = false;
            };

            editTextsPercentage[1].EditorAction += (object sender, TextView.EditorActionEventArgs args) => {
                if (args.ActionId == ImeAction.Done)
                {
                    EditText obj = (EditText)sender;
                    if (!string.IsNullOrEmpty(obj.Text)) {
                        int position = int.Parse(obj.Tag.ToString());
                        OnCustomPotDone(obj, position);
                        args.Handled = true;
                    }
                }
                args.Handled = false;
            };
            editTextsPercentage[2].EditorAction += (object sender, TextView.EditorActionEventArgs args) => {
                if (args.ActionId == ImeAction.Done)
                {
                    EditText obj = (EditText)sender;
                    if (!string.IsNullOrEmpty(obj.Text)) {
                        int position = int.Parse(obj.Tag.ToString());
                        OnCustomPotDone(obj, position);
                        args.Handled = true;
                    }
                }
                args.Handled = false;
            };
            editTextsPercentage[3].EditorAction += (object sender, TextView.EditorActionEventArgs args) => {
                if (args.ActionId == ImeAction.Done)
                {
                    EditText obj = (EditText)sender;
                    if (!string.IsNullOrEmpty(obj.Text)) {
                        int position = int.Parse(obj.Tag.ToString());
                        OnCustomPotDone(obj, position);
                        args.Handled = true;
                    }
                }
                args.Handled = false;
            };

            // Both flags start off for every slot. Together they are the custom-mode marker that
            // the Apply handler checks.
            editTextsPercentage[0].Visibility = editTextsPercentage[1].Visibility = editTextsPercentage[2].Visibility =
               editTextsPercentage[3].Visibility = ViewStates.Gone;

            editTextsPercentage[0].Enabled = editTextsPercentage[1].Enabled = editTextsPercentage[2].Enabled =
               editTextsPercentage[3].Enabled = false;

            tvPreFlopBetOption[0] = parentView.FindViewById<TextView>(Resource.Id.tv_set_on_button_1);
            tvPreFlopBetOption[1] = parentView.FindViewById<TextView>(Resource.Id.tv_set_on_button_2);
            tvPreFlopBetOption[2] = parentView.FindViewById<TextView>(Resource.Id.tv_set_on_button_3);
            tvPreFlopBetOption[3] = parentView.FindViewById<TextView>(Resource.Id.tv_set_on_button_4);
            tvPostFlopBetOption[0] = parentView.FindViewById<TextView>(Resource.Id.tf_set_on_button_1);
            tvPostFlopBetOption[1] = parentView.FindViewById<TextView>(Resource.Id.tf_set_on_button_2);
            tvPostFlopBetOption[2] = parentView.FindViewById<TextView>(Resource.Id.tf_set_on_button_3);
            tvPostFlopBetOption[3] = parentView.FindViewById<TextView>(Resource.Id.tf_set_on_button_4);
            btnApply = parentView.FindViewById<Button>(Resource.Id.bu_apply);

        }
        /// <summary>
        /// Commits a typed percentage for a slot. Leading zeros are trimmed, so "075" becomes "75".
        /// All of the slot's post-flop entries are cleared, which makes the following Add safe, and
        /// the value is stored. The label becomes "75%", the stored text "75", and Apply is
        /// re-evaluated.
        /// </summary>
        private void OnCustomPotDone(EditText editText,int position)
        {
            string text = editText.Text.TrimStart(new Char[] { '0' });
            ClearAtPosition(position, false);
            PotCustomPercenatge.Add(position, double.Parse(text));
            if (!DispTextPreFlop.ContainsKey(position))
            {
                DispTextPostFlop.Add(position, text + "%");
                TextPostFlop.Add(position, text);
            }
            else
            {
                DispTextPostFlop[position] = text + "%";
                TextPostFlop[position] = text;
            }
            tvPostFlopBetOption[position].Text = DispTextPostFlop[position];
            SetApplyButton();
        }
        /// <summary>
        /// Gives every pre-flop second-level spinner its own adaptor over blindMultiplierArray.
        /// </summary>
        private void InitAdaptorForMultiplierOptions()
        {
            for (int i = 0; i < spinnerBetOptionMultiplierAdaptor.Length; i++)
            {
                spinnerBetOptionMultiplierAdaptor[i] = new SpinnerAdaptor(this.activity, blindMultiplierArray);
                spinnerBetOptionPercentage[i].Adapter = spinnerBetOptionMultiplierAdaptor[i];
            }
        }

        /// <summary>
        /// Records each pre-flop spinner's current position, counting -1 (no selection) as 0. It
        /// then installs a fresh adaptor over Constants.preFlopBetOptionBBArray, and only when
        /// manual is true does it restore the recorded position without animation. OnCreateView
        /// calls it with manual false.
        /// </summary>
        private void BBAdaptorChanges(bool manual = false)
        {
            int[] indexArray = new int[spinnerBetOption.Length];
            for (int i = 0; i < spinnerBetOption.Length; i++)
            {

                // The position is read before the adaptor is replaced, because replacing the
                // adaptor can change the selection.
                indexArray[i] = spinnerBetOption[i].SelectedItemPosition == -1 ? 0 : spinnerBetOption[i].SelectedItemPosition;
                spinnerBetOptionAdaptor[i] = new SpinnerAdaptor(this.activity, Constants.preFlopBetOptionBBArray);
                spinnerBetOption[i].Adapter = spinnerBetOptionAdaptor[i];
                if (manual)
                    spinnerBetOption[i].SetSelection(indexArray[i], false);


            }


        }
        /// <summary>
        /// Gives each post-flop first-level spinner its own adaptor over
        /// Constants.postFlopBetOptionArray.
        /// </summary>
        private void InitPostFlopAdaptor()
        {
            for (int i = 0; i < spinnerBetOptionPostFlopAdaptor.Length; i++)
            {
                spinnerBetOptionPostFlopAdaptor[i] = new SpinnerAdaptor(this.activity, Constants.postFlopBetOptionArray);
                spinnerBetOptionPostFlop[i].Adapter = spinnerBetOptionPostFlopAdaptor[i];
            }
        }
        /// <summary>
        /// Gives each post-flop second-level spinner its own adaptor over potPercentageArray, whose
        /// last entry is "Custom".
        /// </summary>
        private void InitAdaptorForPercentageOptions()
        {
            for (int i = 0; i < spinnerBetOptionPercentageAdaptor.Length; i++)
            {
                spinnerBetOptionPercentageAdaptor[i] = new SpinnerAdaptor(this.activity, potPercentageArray);
                spinnerBetOptionPostFlopPercentage[i].Adapter = spinnerBetOptionPercentageAdaptor[i];
            }
        }

        /// <summary>
        /// Each listener assignment is queued on a thread-pool task that posts it back to the UI
        /// thread. It therefore runs only after the UI thread finishes its current work, including
        /// the rest of OnCreateView, and the order among the sixteen assignments is not fixed.
        /// </summary>
        private void ItemSelectorListnerInit()
        {
            try
            {
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOption[0].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOption[1].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOption[2].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOption[3].OnItemSelectedListener = this; });
                });

                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPercentage[0].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPercentage[1].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPercentage[2].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPercentage[3].OnItemSelectedListener = this; });
                });
                //////// PostFlops
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlop[0].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlop[1].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlop[2].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlop[3].OnItemSelectedListener = this; });
                });

                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlopPercentage[0].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlopPercentage[1].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlopPercentage[2].OnItemSelectedListener = this; });
                });
                Task.Run(() =>
                {
                    activity.RunOnUiThread(() => { spinnerBetOptionPostFlopPercentage[3].OnItemSelectedListener = this; });
                });

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, e, "Bet:ItemSelectorListnerInit");
            }
        }

        /// <summary>
        /// Routes a selection by the spinner's resource id to the setter for its level and slot.
        /// For example, spin_1_down goes to SetPostFloopOption with slot 1. The index comes from
        /// parent.SelectedItemPosition rather than the position argument.
        /// </summary>
        public void OnItemSelected(AdapterView parent, View view, int position, long id)
        {
            int index = parent.SelectedItemPosition;


            switch (parent.Id)
            {
                //// Pre Flop
                case Resource.Id.spin_l1:
                    SetPreFloopOption(index, 0);
                    break;

                case Resource.Id.spin_l1_down:
                    SetPreFloopOption(index, 1);
                    break;

                case Resource.Id.spin_l1_down_down:
                    SetPreFloopOption(index, 2);
                    break;

                case Resource.Id.spin_l1_right:
                    SetPreFloopOption(index, 3);
                    break;
                //// PostFlop
                case Resource.Id.spin_1:
                    SetPostFloopOption(index, 0);
                    break;

                case Resource.Id.spin_1_down:
                    SetPostFloopOption(index, 1);
                    break;

                case Resource.Id.spin_1_down_down:
                    SetPostFloopOption(index, 2);
                    break;

                case Resource.Id.spin_1_right:
                    SetPostFloopOption(index, 3);
                    break;
                //// Pre Flop L2     
                case Resource.Id.spin_l2:
                    SetPreFlopOptionOnSecSpinner(index, 0);
                    break;

                case Resource.Id.spin_l2_down:
                    SetPreFlopOptionOnSecSpinner(index, 1);
                    break;

                case Resource.Id.spin_l2_down_down:
                    SetPreFlopOptionOnSecSpinner(index, 2);
                    break;

                case Resource.Id.spin_l2_right:
                    SetPreFlopOptionOnSecSpinner(index, 3);
                    break;

                //// PostFlop L2  
                case Resource.Id.spin_2:
                    SetPostFlopOptionOnSecSpinner(index, 0, parent);
                    break;

                case Resource.Id.spin_2_down:
                    SetPostFlopOptionOnSecSpinner(index, 1, parent);
                    break;

                case Resource.Id.spin_2_down_down:
                    SetPostFlopOptionOnSecSpinner(index, 2, parent);
                    break;

                case Resource.Id.spin_2_right:
                    SetPostFlopOptionOnSecSpinner(index, 3, parent);
                    break;

            }
        }

        /// <summary>
        /// Nothing is done when a spinner loses its selection.
        /// </summary>
        public void OnNothingSelected(AdapterView parent)
        {

        }

        /// <summary>
        /// A multiplier pick writes into SB when the slot's first spinner is "Small Blind", and into
        /// BB otherwise. ClearAtPosition removes the slot's previous entry first.
        /// </summary>
        private void SetPreFlopOptionOnSecSpinner(int index, int position)
        {
            ClearAtPosition(position, true);
            Dictionary<int, double> blind = Constants.preFlopBetOptionBBArray[spinnerBetOption[position].SelectedItemPosition] == "Small Blind" ? SB : BB;

            // Worked example: slot 1 on "BB/Call" and multiplier index 1 gives BB[1] = 2.5,
            // display "2.5x" and text "2.5". The clear above also removes any Max, Min or Pot
            // entry for that slot.
            if (!blind.ContainsKey(position))
                blind.Add(position, float.Parse(blindMultiplierArray[index], CultureInfo.InvariantCulture));
            else
                blind[position] = float.Parse(blindMultiplierArray[index], CultureInfo.InvariantCulture);
            if (!DispTextPreFlop.ContainsKey(position))
            {
                DispTextPreFlop.Add(position, blindMultiplierArray[index] + "x");
                TextPreFlop.Add(position, blindMultiplierArray[index]);
            }
            else
            {
                DispTextPreFlop[position] = blindMultiplierArray[index] + "x";
                TextPreFlop[position] = blindMultiplierArray[index];
            }
            tvPreFlopBetOption[position].Text = DispTextPreFlop[position];
            SetApplyButton();
        }
        /// <summary>
        /// The view must be a RelativeLayout. Its first child is fully hidden with 0 and fully
        /// shown with 1.
        /// </summary>
        private void ChangeAlphaSpinnerSelectText(View view, int alpha)
        {
            //// white color was disturbing after applying filter
            ((RelativeLayout)view).GetChildAt(0).Alpha = alpha;
        }
        /// <summary>
        /// Handles a pick on a post-flop percentage spinner. relView is the spinner's first child,
        /// whose text is hidden while the custom box is in use and shown again for a list value.
        /// </summary>
        private void SetPostFlopOptionOnSecSpinner(int index, int position, AdapterView view)
        {
            View relView = ((ViewGroup)view).GetChildAt(0);

            // Any index other than 5 is a fixed percentage from potPercentageArray. Index 5 is
            // "Custom".
            if (index != 5)
            {
                ClearAtPosition(position, false);
                // Worked example: index 2 stores 50 in PotPercenatge, sets the label to "50%" and
                // the text to "50", and hides and disables the slot's custom box.
                if (!PotPercenatge.ContainsKey(position))
                    PotPercenatge.Add(position, float.Parse(potPercentageArray[index]));
                else
                    PotPercenatge[position] = float.Parse(potPercentageArray[index]);
                if (!DispTextPreFlop.ContainsKey(position))
                {
                    DispTextPostFlop.Add(position, potPercentageArray[index] + "%");
                    TextPostFlop.Add(position, potPercentageArray[index]);
                }
                else
                {
                    DispTextPostFlop[position] = potPercentageArray[index] + "%";
                    TextPostFlop[position] = potPercentageArray[index];
                }
                tvPostFlopBetOption[position].Text = DispTextPostFlop[position];
                ChangeAlphaSpinnerSelectText(relView, 1);
                ///// if postFlop option on second Spinner is not custom then hide edit text to enter any value and show spinner for it so user will named it 
                editTextsPercentage[position].Visibility = ViewStates.Gone;
                editTextsPercentage[position].Enabled = false;
                SetApplyButton();
            }
            else
            {
                ///// if postFlop option on second Spinner is custom then show edit text to enter any value so user will named it 
                editTextsPercentage[position].Visibility = ViewStates.Visible;

                // The custom branch only opens the box. It leaves the dictionaries and label alone
                // until OnCustomPotDone or Apply commits a value.
                editTextsPercentage[position].Enabled = true;
                editTextsPercentage[position].RequestFocusFromTouch();
                editTextsPercentage[position].RequestFocus();
                editTextsPercentage[position].FocusableInTouchMode = true;
                // Cleared so the Apply check blocks saving until a value is entered.
                editTextsPercentage[position].Text = string.Empty;
                ChangeAlphaSpinnerSelectText(relView, 0);
                // Forces the soft keyboard open on the custom box so the user can type right away.
                InputMethodManager inputMethodManager = (InputMethodManager)this.activity?.GetSystemService(Context.InputMethodService);
                inputMethodManager.ShowSoftInput(editTextsPercentage[position], ShowFlags.Forced);
            }

        }
        /// <summary>
        /// Handles a first-level pre-flop pick for a slot. It clears the slot's pre-flop entries,
        /// stores the value matching the chosen option text, updates the texts and label, and
        /// re-evaluates Apply.
        /// </summary>
        private void SetPreFloopOption(int index, int position)
        {
            ClearAtPosition(position,  true);
            // The multiplier container is hidden here and shown again only by the "Small Blind"
            // and "BB/Call" cases.
            rlBetOptionPercentage[position].Visibility = ViewStates.Invisible;
            string[] preflopBetOption = Constants.preFlopBetOptionBBArray;
            string text = string.Empty;
            string disText = string.Empty;
            switch (preflopBetOption[index])
            {
                case "Small Blind":
                    // The SB entry starts at the first multiplier, 2. The texts come from the
                    // multiplier spinner's current position instead, falling back to "2" and "2x"
                    // when it has no selection.
                    if (!SB.ContainsKey(position))
                        SB.Add(position, float.Parse(blindMultiplierArray[0]));
                    else
                        SB[position] = float.Parse(blindMultiplierArray[0]);

                    if (spinnerBetOptionPercentage[position].SelectedItemPosition != -1)
                    {
                        text = blindMultiplierArray[spinnerBetOptionPercentage[position].SelectedItemPosition];
                        disText = blindMultiplierArray[spinnerBetOptionPercentage[position].SelectedItemPosition] + "x";
                    }
                    else
                    {
                        text = blindMultiplierArray[0];
                        disText = blindMultiplierArray[0] + "x";
                    }

                    if (!DispTextPreFlop.ContainsKey(position))
                    {
                        DispTextPreFlop.Add(position, disText);
                        TextPreFlop.Add(position, text);
                    }
                    else
                    {
                        DispTextPreFlop[position] = disText;
                        TextPreFlop[position] = text;
                    }
                    rlBetOptionPercentage[position].Visibility = ViewStates.Visible;
                    break;

                case "BB/Call":
                    if (!BB.ContainsKey(position))
                        BB.Add(position, float.Parse(blindMultiplierArray[0]));
                    else
                        BB[position] = float.Parse(blindMultiplierArray[0]);

                    if (spinnerBetOptionPercentage[position].SelectedItemPosition != -1)
                    {
                        text = blindMultiplierArray[spinnerBetOptionPercentage[position].SelectedItemPosition];
                        disText = blindMultiplierArray[spinnerBetOptionPercentage[position].SelectedItemPosition] + "x";
                    }
                    else
                    {
                        text = blindMultiplierArray[0];
                        disText = blindMultiplierArray[0] + "x";
                    }

                    if (!DispTextPreFlop.ContainsKey(position))
                    {
                        DispTextPreFlop.Add(position, disText);
                        TextPreFlop.Add(position, text);
                    }
                    else
                    {
                        DispTextPreFlop[position] = disText;
                        TextPreFlop[position] = text;
                    }
                    rlBetOptionPercentage[position].Visibility = ViewStates.Visible;
                    break;

                case "Max":
                    // Max stores only the marker 1. Its display text and stored text are both
                    // "Max".
                    if (!MaxPreFlop.ContainsKey(position))
                        MaxPreFlop.Add(position, 1);
                    else
                        MaxPreFlop[position] = 1;

                    if (!DispTextPreFlop.ContainsKey(position))
                    {
                        DispTextPreFlop.Add(position, "Max");
                        TextPreFlop.Add(position, "Max");
                    }
                    else
                    {
                        DispTextPreFlop[position] = "Max";
                        TextPreFlop[position] = "Max";
                    }

                    break;

                case "Min":
                    if (!MinPreFlop.ContainsKey(position))
                        MinPreFlop.Add(position, 1);
                    else
                        MinPreFlop[position] = 1;

                    if (!DispTextPreFlop.ContainsKey(position))
                    {
                        DispTextPreFlop.Add(position, "Min");
                        TextPreFlop.Add(position, "Min");
                    }
                    else
                    {
                        DispTextPreFlop[position] = "Min";
                        TextPreFlop[position] = "Min";
                    }
                    break;

                default:
                    // Any other option containing "Pot" stores the CV value at the same index. The
                    // stored text is the second word when the option has exactly two words, and
                    // the whole option otherwise, while the display text keeps the full option.
                    if (preflopBetOption[index].Contains("Pot"))
                    {
                        if (!PotPreFlop.ContainsKey(position))
                            PotPreFlop.Add(position, preFlopBetOptionArrayCV[index]);
                        else
                            PotPreFlop[position] = preFlopBetOptionArrayCV[index];

                        if (!DispTextPreFlop.ContainsKey(position))
                        {
                            DispTextPreFlop.Add(position, preflopBetOption[index]);
                            TextPreFlop.Add(position, preflopBetOption[index].Split(' ').Length == 2 ? preflopBetOption[index].Split(' ')[1] : preflopBetOption[index]);
                        }
                        else
                        {
                            DispTextPreFlop[position] = preflopBetOption[index];
                            TextPreFlop[position] = preflopBetOption[index].Split(' ').Length == 2 ? preflopBetOption[index].Split(' ')[1] : preflopBetOption[index];
                        }
                    }
                    break;


            }

            // The label always shows the slot's current display text. For an option matched by no
            // case, this is the text left from before.
            tvPreFlopBetOption[position].Text = DispTextPreFlop[position];
            SetApplyButton();
        }

        /// <summary>
        /// Handles a first-level post-flop pick for a slot. It clears the slot's post-flop entries,
        /// hides the percentage container and custom box, stores the value for the chosen option,
        /// and then updates the label and Apply.
        /// </summary>
        private void SetPostFloopOption(int index, int position)
        {
            ClearAtPosition(position, false);
            string text = string.Empty;
            string disText = string.Empty;
            string[] postFlopBetOption = Constants.postFlopBetOptionArray;
            rlBetOptionPostFlopPercentage[position].Visibility = ViewStates.Invisible;

            editTextsPercentage[position].Visibility = ViewStates.Gone;
            editTextsPercentage[position].Enabled = false;
            switch (postFlopBetOption[index])
            {
                // "Pot %" is matched here before the default case, so it is never treated as a
                // plain "Pot" option. It stores the first percentage, 30, and shows the percentage
                // spinner.
                case "Pot %":
                    if (!PotPercenatge.ContainsKey(position))
                        PotPercenatge.Add(position, float.Parse(potPercentageArray[0]));
                    else
                        PotPercenatge[position] = float.Parse(potPercentageArray[0]);

                    // Check Spinner
                    if (spinnerBetOptionPostFlopPercentage[position].SelectedItemPosition != -1)
                    {
                        text = potPercentageArray[spinnerBetOptionPostFlopPercentage[position].SelectedItemPosition];
                        disText = potPercentageArray[spinnerBetOptionPostFlopPercentage[position].SelectedItemPosition] + "%";
                    }
                    else
                    {
                        text = blindMultiplierArray[0];
                        disText = blindMultiplierArray[0] + "%";
                    }

                    if (!DispTextPostFlop.ContainsKey(position))
                    {
                        DispTextPostFlop.Add(position, disText);
                        TextPostFlop.Add(position, text);
                    }
                    else
                    {
                        DispTextPostFlop[position] = disText;
                        TextPostFlop[position] = text;
                    }
                    // Moves the percentage spinner back to its first item, "30".
                    spinnerBetOptionPostFlopPercentage[position].SetSelection(0);
                    rlBetOptionPostFlopPercentage[position].Visibility = ViewStates.Visible;
                    break;

                case "Max":
                    if (!MaxPostFlop.ContainsKey(position))
                        MaxPostFlop.Add(position, 1);
                    else
                        MaxPostFlop[position] = 1;

                    if (!DispTextPostFlop.ContainsKey(position))
                    {
                        DispTextPostFlop.Add(position, "Max");
                        TextPostFlop.Add(position, "Max");
                    }
                    else
                    {
                        DispTextPostFlop[position] = "Max";
                        TextPostFlop[position] = "Max";
                    }
                    break;

                case "Min":
                    if (!MinPostFlop.ContainsKey(position))
                        MinPostFlop.Add(position, 1);
                    else
                        MinPostFlop[position] = 1;


                    if (!DispTextPostFlop.ContainsKey(position))
                    {
                        DispTextPostFlop.Add(position, "Min");
                        TextPostFlop.Add(position, "Min");
                    }
                    else
                    {
                        DispTextPostFlop[position] = "Min";
                        TextPostFlop[position] = "Min";
                    }
                    break;


                default:
                    // Other "Pot" options take the value at the same index of
                    // postFlopBetOptionArrayCV, and their text is built the same way as for
                    // pre-flop.
                    if (postFlopBetOption[index].Contains("Pot"))
                    {
                        if (!PotPostFlop.ContainsKey(position))
                            PotPostFlop.Add(position, postFlopBetOptionArrayCV[index]);
                        else
                            PotPostFlop[position] = postFlopBetOptionArrayCV[index];
                        if (!DispTextPostFlop.ContainsKey(position))
                        {
                            DispTextPostFlop.Add(position, postFlopBetOption[index]);
                            TextPostFlop.Add(position, postFlopBetOption[index].Split(' ').Length == 2 ? postFlopBetOption[index].Split(' ')[1] : postFlopBetOption[index]);
                        }
                        else
                        {
                            DispTextPostFlop[position] = postFlopBetOption[index];
                            TextPostFlop[position] = postFlopBetOption[index].Split(' ').Length == 2 ? postFlopBetOption[index].Split(' ')[1] : postFlopBetOption[index];
                        }
                    }
                    break;

            }
            tvPostFlopBetOption[position].Text = DispTextPostFlop[position];
            SetApplyButton();
        }
        /// <summary>
        /// Removes every value entry for one slot in one stage, so a following Add cannot hit a
        /// duplicate key. The display and text dictionaries are not touched, since callers
        /// overwrite them.
        /// </summary>
        private void ClearAtPosition(int position, bool isPreFlop)
        {
            if (isPreFlop)
            {
                if (MaxPreFlop.ContainsKey(position))
                    MaxPreFlop.Remove(position);

                if (MinPreFlop.ContainsKey(position))
                    MinPreFlop.Remove(position);

                if (PotPreFlop.ContainsKey(position))
                    PotPreFlop.Remove(position);

                if (SB.ContainsKey(position))
                    SB.Remove(position);

                if (BB.ContainsKey(position))
                    BB.Remove(position);
            }

            else
            {
                if (MaxPostFlop.ContainsKey(position))
                    MaxPostFlop.Remove(position);
                if (MinPostFlop.ContainsKey(position))
                    MinPostFlop.Remove(position);
                if (PotPostFlop.ContainsKey(position))
                    PotPostFlop.Remove(position);
                if (PotPercenatge.ContainsKey(position))
                    PotPercenatge.Remove(position);
                if (PotCustomPercenatge.ContainsKey(position))
                    PotCustomPercenatge.Remove(position);
            }

        }
        /// <summary>
        /// Enables Apply when any of the eight labels or the blind choice differs from the saved
        /// preferences, and disables and grays it otherwise. For example, a slot saved as "Max" and
        /// now showing "2.5x" enables Apply, and switching it back to "Max" disables Apply again.
        /// </summary>
        private void SetApplyButton()
        {
            bool isUpdated = false;
            for (int i = 0; i < tvPreFlopBetOption.Length; i++)
            {
                if (UserPrefrences.customBetPreFlop.DispTextArray[i] != tvPreFlopBetOption[i].Text)
                {
                    isUpdated = true;
                }
            }
            for (int i = 0; i < tvPostFlopBetOption.Length; i++)
            {
                if (UserPrefrences.customBetPostFlop.DispTextArray[i] != tvPostFlopBetOption[i].Text)
                {
                    isUpdated = true;
                }
            }
            if (UserPrefrences.isBigBlind != isBigBlind)
                isUpdated = true;
            if (isUpdated)
            {
                btnApply.Enabled = true;
                btnApply.Background.SetColorFilter(null);
            }
            else
            {
                btnApply.Enabled = false;
                btnApply.Background.SetColorFilter(Color.Gray, PorterDuff.Mode.Multiply);
            }
        }
    }


}
