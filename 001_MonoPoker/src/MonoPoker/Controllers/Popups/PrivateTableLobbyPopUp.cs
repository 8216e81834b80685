/*
 * Builds the private-table creation screen as a support fragment, driven by
 * GlobalApp.Current.privateTableConfigs. Selections cascade through event handlers. Choosing a
 * game variant finds its config item, shows only that item's allowed table sizes and checks the
 * smallest. The checked size then filters the blinds list by maximum players into the blinds
 * spinner, and picking blinds fills the buy-in and expiry text. Every choice collects in
 * privateTableModel, which the create button sends to LobbyController.Current. An error in any
 * step is written to the log under the private-table tag instead of propagating.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Square.Picasso;
using MonoPoker.Priridor.entities;
using System.Collections.Generic;
using Android.App;
using SupportFrag = Android.Support.V4.App.Fragment;
using MonoPoker.Priridor;
using SupportV7 = Android.Support.V7.App;
using System;
using MonoPoker.Fragments;
using MonoPoker.Utilities;
using MonoPoker.Helpers;
using Android.Content;
using MonoPoker.Controllers;
using MonoPoker.Global;
using Android.Support.V7.App;
using MonoPoker.Adapters;
using Newtonsoft.Json;
using MonoPoker.Priridor.PrivateTable;
using System.Linq;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Graphics;
using Android.Support.V7.Widget;

namespace MonoPoker.Controllers.Popups
{
    public class PrivateTableLobbyPopUp : Android.Support.V4.App.Fragment
    {
        RadioGroup tableSizeRG;
        AppCompatImageButton closeIBtn;
        /// <summary>
        /// Invoked by the close button; if it is left unset, the button does nothing.
        /// </summary>
        internal System.Action OnCloseAction;
        AppCompatButton createBtn;
        Spinner spinnerBlinds;
        SpinnerAdaptor spinnerAdaptor;
        AppCompatTextView buyInTV;   
        Typeface typefacenunitosanssemibold;
        Typeface typefacenunitosansregular; 
        public View ContentView;
        Spinner spinnerGameVariant;
        AppCompatTextView expireOnTV;
        /// <summary>
        /// The current size used to filter the blinds list. It starts at 2 and is replaced by the
        /// smallest allowed size each time a variant is bound.
        /// </summary>
        int tableSize = 2;
        public List<ClsListItem> Apilist = new List<ClsListItem>();
        /// <summary>
        /// Collects every choice made on screen and is the object sent when the table is created.
        /// </summary>
        CreatePrivateTableModel privateTableModel = new CreatePrivateTableModel();
        /// <summary>
        /// The four sizes that have radio buttons. A size outside this list has no button.
        /// </summary>
        List<int> defaultTableSize = new List<int>() { 2, 4, 6, 9 };

        public PrivateTableLobbyPopUp()
        {

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated without attaching, because the fragment framework adds the returned view
            // itself.
            ContentView = inflater.Inflate(Resource.Layout.private_table, container, false);
            // On API level 19 and above, the immersive full-screen flags are added to the view's
            // existing flags.
            if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
            {// We set the various System UI visibility Flag 
                var flags = ((int)ContentView.SystemUiVisibility);
                flags |= (int)Android.Views.SystemUiFlags.HideNavigation;
                flags |= (int)Android.Views.SystemUiFlags.ImmersiveSticky;
                flags |= (int)Android.Views.SystemUiFlags.Fullscreen;
                flags |= (int)Android.Views.SystemUiFlags.LayoutFullscreen;
                flags |= (int)Android.Views.SystemUiFlags.LayoutHideNavigation;
                flags |= (int)Android.Views.SystemUiFlags.LayoutStable;
                ContentView.SystemUiVisibility = (Android.Views.StatusBarVisibility)flags;
            }
            typefacenunitosanssemibold = Typeface.CreateFromAsset(Context.Assets, "fonts/NunitoSans-SemiBold.ttf");
            typefacenunitosansregular = Typeface.CreateFromAsset(Context.Assets, "fonts/NunitoSans-Regular.ttf");

            buyInTV = ContentView.FindViewById<AppCompatTextView>(Resource.Id.buyInTV);
            spinnerBlinds = ContentView.FindViewById<Spinner>(Resource.Id.spinnerBlinds);         

            createBtn = ContentView.FindViewById<AppCompatButton>(Resource.Id.ctoBtn);
            closeIBtn = ContentView.FindViewById<AppCompatImageButton>(Resource.Id.closeIBTN);
            tableSizeRG = ContentView.FindViewById<RadioGroup>(Resource.Id.tableSizeRG);
            createBtn.SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);

            tableSizeRG.CheckedChange += TableSizeSelection;
            closeIBtn.Click += Close_Click;
            createBtn.Click += CreateBtn_Click;
            
            // Removing the handler before adding it keeps it from being attached twice if this
            // code runs again on the same spinner.
            spinnerBlinds.ItemSelected -= BlindSelected;
            spinnerBlinds.ItemSelected += BlindSelected;

            expireOnTV = ContentView.FindViewById<AppCompatTextView>(Resource.Id.expireOnTV);
            spinnerGameVariant = ContentView.FindViewById<Spinner>(Resource.Id.spinnerGameVariant);
            spinnerGameVariant.ItemSelected -= SpinnerGameVariant_ItemSelected;
            spinnerGameVariant.ItemSelected += SpinnerGameVariant_ItemSelected;
            // Binding runs last, after every handler is attached, so the selection it sets reaches
            // SpinnerGameVariant_ItemSelected.
            DefaultLayoutControlsBinding();
            return ContentView;
        }

        void SpinnerGameVariant_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                if (privateTableModel != null && privateTableModel.GameVariant != null && privateTableModel.GameVariant.Count > 0)
                {
                    // Positions line up because GameVariant is the same list that was given to the
                    // variant adapter.
                    string gameVariant = privateTableModel.GameVariant[e.Position];
                    BindPrivateTableControlsBasedonGameVariant(gameVariant);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "SpinnerGameVariant_ItemSelected");
            }
        }

        public void DefaultLayoutControlsBinding()
        {
            try
            {
                // With no configs loaded, nothing is bound and both spinners stay empty.
                if (GlobalApp.Current != null && GlobalApp.Current.privateTableConfigs != null && GlobalApp.Current.privateTableConfigs.Count > 0)
                {
                    Apilist = GlobalApp.Current.privateTableConfigs;

                    // Distinct keeps first-occurrence order. For example, configs with rvText A,
                    // B, A give the spinner A, B.
                    List<string> listGameVariant = Apilist.AsEnumerable().Select(p => p.rvText).Distinct().ToList();                   

                    privateTableModel.GameVariant = listGameVariant;
                    ArrayAdapter aa = new ArrayAdapter(Context, Resource.Layout.spinner_item, Resource.Id.customSpinnerItemView, listGameVariant);
                    aa.SetDropDownViewResource(Resource.Layout.spinner_item);
                    spinnerGameVariant.Adapter = aa;
                    // The resulting selection event goes to the variant handler, which fills the
                    // size and blinds controls.
                    spinnerGameVariant.SetSelection(0);  // By default 1st game will be launched
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "DefaultLayoutControlsBinding");
            }
        }

        public void BindPrivateTableControlsBasedonGameVariant(string gameVariant)
        {
            try
            {
                if (GlobalApp.Current != null && GlobalApp.Current.privateTableConfigs != null && GlobalApp.Current.privateTableConfigs.Count > 0)
                {
                    Apilist = GlobalApp.Current.privateTableConfigs;                    
                    // The first config item with this variant text wins. If none matches, item is
                    // null, the next line throws, and the exception is caught and logged.
                    ClsListItem item = Apilist.AsEnumerable().Where(p => p.rvText.Equals(gameVariant)).FirstOrDefault();
                    privateTableModel.clsListItem = item;
                    // Sizes are set first, so tableSize already holds the new variant's smallest
                    // size when SetSpinner filters the blinds.
                    EnableDisableTableSizeRG(item.tableSize);
                    // Stores this variant's blinds list and rebinds it. The size check inside
                    // EnableDisableTableSizeRG may already have bound the previous variant's list,
                    // and this call replaces it.
                    SetSpinner(item.tables, gameVariant, 0);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "BindPrivateTableControlsBasedonGameVariant");
            }
        }

        void BlindSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            try
            {
                // The position indexes the filtered list, which is the same list the blinds
                // adapter was built from.
                privateTableModel.clsBlindsItem = privateTableModel.BlindsItemListBasedOnTableSize[e.Position];

                // Shows the buy-in range as low/high; for example, 100 and 500 give "100/500".
                buyInTV.Text = privateTableModel.clsBlindsItem.buyloText + "/" + privateTableModel.clsBlindsItem.buyhiText;
                expireOnTV.Text = privateTableModel.clsBlindsItem.expiryText;
                // Copies the current size and the chosen blinds item's _id into the model that the
                // create button sends.
                privateTableModel.ts = tableSize;
                privateTableModel.TablePrimaryKey = privateTableModel.clsBlindsItem._id;
                buyInTV.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
                expireOnTV.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "BlindSelected");
            }
        }

        void CreateBtn_Click(object sender, EventArgs e)
        {
            AppCompatButton btn = (sender as AppCompatButton);
            // The button is disabled before sending, so repeated taps issue only one request.
            // Nothing here enables it again.
            btn.Enabled = false;
            LobbyController.Current.CreatePrivateTableSFSRequest(privateTableModel);
        }

        void EnableDisableTableSizeRG(List<int> listTableSize)
        {
            try
            {
                // These are the sizes that have a button but are not allowed for this variant. For
                // example, an allowed list of [6, 2] leaves 4 and 9, which are hidden and disabled
                // below.
                var tableSizes = defaultTableSize.Except(listTableSize);

                //Initially enable all Controls
                ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).Visibility = ViewStates.Visible;
                ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).Visibility = ViewStates.Visible;
                ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).Visibility = ViewStates.Visible;
                ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).Visibility = ViewStates.Visible;

                ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).Enabled = true;
                ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).Enabled = true;
                ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).Enabled = true;
                ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).Enabled = true;

                // Resets all four buttons to the semibold normal font, undoing the bold that
                // TableSizeSelection gives a checked button.
                ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);
                ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).SetTypeface(typefacenunitosanssemibold, TypefaceStyle.Normal);


                if (tableSizes != null && tableSizes.Count() > 0)
                {
                    //Disable the Table size which are not enabled 
                    foreach (int item in tableSizes)
                    {
                        switch (item)
                        {
                            case 2:
                                ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).Enabled = false;
                                ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).Visibility = ViewStates.Gone;
                                break;
                            case 4:
                                ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).Enabled = false;
                                ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).Visibility = ViewStates.Gone;
                                break;
                            case 6:
                                ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).Enabled = false;
                                ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).Visibility = ViewStates.Gone;
                                break;
                            case 9:
                                ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).Enabled = false;
                                ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).Visibility = ViewStates.Gone;
                                break;
                            default:
                                break;
                        }
                    }                   
                }

                //Sort the table sizes
                listTableSize.Sort();

                // The Sort above reorders the config item's own list in place. A single size gets
                // the one-piece background. Otherwise the smallest size gets the left end, the
                // largest gets the right end and each size between them gets the middle piece. For
                // [6, 2], sorted to [2, 6], 2 is left, 6 is right and the loop marks none. An
                // empty list makes listTableSize[0] throw, and the exception is caught and logged.
                if (listTableSize.Count == 1) //If Only 1 tables

                {
                    string size = "size" + listTableSize[0].ToString() + "RB";
                    // Button ids are found by the name "size" + size + "RB", so a size with no
                    // such button returns 0.
                    int id = Resources.GetIdentifier(size, "id", Context.PackageName);
                    ContentView.FindViewById<RadioButton>(id).SetBackgroundResource(Resource.Drawable.size_toggle_enabledfb);
                }
                else
                {
                    //Bind Backgrounds for Buttons
                    string firstsize = "size" + listTableSize[0].ToString() + "RB";
                    string lastsize = "size" + listTableSize[listTableSize.Count() - 1].ToString() + "RB";

                    int idfirstsize = Resources.GetIdentifier(firstsize, "id", Context.PackageName);
                    int idlastsize = Resources.GetIdentifier(lastsize, "id", Context.PackageName);

                    //Set first size as Left
                    ContentView.FindViewById<RadioButton>(idfirstsize).SetBackgroundResource(Resource.Drawable.size_toggle_enabledleft);

                    //Set last size as Right
                    ContentView.FindViewById<RadioButton>(idlastsize).SetBackgroundResource(Resource.Drawable.size_toggle_enabledright);

                    // The loop runs from the second entry to the next-to-last; for [2, 4, 6, 9] it
                    // marks 4 and 6.
                    for (int i = 1; i < listTableSize.Count() - 1; i++)
                    {
                        string size = "size" + listTableSize[i].ToString() + "RB";
                        int id = Resources.GetIdentifier(size, "id", Context.PackageName);
                        ContentView.FindViewById<RadioButton>(id).SetBackgroundResource(Resource.Drawable.size_toggle_enabledmiddle);
                    }
                }

                //By default set smallest table size as selected
                if (listTableSize != null && listTableSize.Count > 0)
                {
                    // The list is already sorted ascending, so this is its first entry.
                    int ts =  listTableSize.AsEnumerable().OrderBy(p => p).FirstOrDefault();
                    // Updates the field and checks the matching radio button so the on-screen
                    // choice agrees with it.
                    tableSize = ts;                    
                    int tsId = Resources.GetIdentifier("size" + ts.ToString() + "RB", "id", Context.PackageName);
                    // An id of 0 means no button has that name, so nothing is checked.
                    if (tsId != 0)
                        tableSizeRG.Check(tsId);
                }               
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "EnableDisableTableSizeRG");
            }
        }

        void TableSizeSelection(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // Bolds the newly checked button and makes its size the filter. Ids not listed here
            // are ignored.
            switch (e.CheckedId)
            {
                case Resource.Id.size2RB:
                    ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).Enabled = true;
                    ContentView.FindViewById<RadioButton>(Resource.Id.size2RB).SetTypeface(typefacenunitosansregular, TypefaceStyle.Bold);
                    SetTableSizeToData(2);
                    break;
                case Resource.Id.size4RB:
                    ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).Enabled = true;
                    ContentView.FindViewById<RadioButton>(Resource.Id.size4RB).SetTypeface(typefacenunitosansregular, TypefaceStyle.Bold);
                    SetTableSizeToData(4);
                    break;
                case Resource.Id.size6RB:
                    ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).Enabled = true;
                    ContentView.FindViewById<RadioButton>(Resource.Id.size6RB).SetTypeface(typefacenunitosansregular, TypefaceStyle.Bold);
                    SetTableSizeToData(6);
                    break;
                case Resource.Id.size9RB:
                    ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).Enabled = true;
                    ContentView.FindViewById<RadioButton>(Resource.Id.size9RB).SetTypeface(typefacenunitosansregular, TypefaceStyle.Bold);
                    SetTableSizeToData(9);
                    break;
            }
        }

        private void SetTableSizeToData(int size)
        {
            try
            {
                // Both the model and the field take the new size, and then the blinds list is
                // filtered again for it.
                privateTableModel.ts = size;
                tableSize = size;
                BindBlindsTables();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "SetTableSizeToData");
            }
        }

        private void SetSpinner(List<ClsBlindsItem> list, string ringVariant, int position)
        {
            try
            {
                // A null or empty list leaves the previous blinds list and adapter in place.
                if (list != null && list.Count > 0)
                {
                    privateTableModel.BlindsItemList = list;
                    BindBlindsTables();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "SetSpinner");
            }
        }

        private void BindBlindsTables()
        {
            try
            {
                if (privateTableModel.BlindsItemList != null && privateTableModel.BlindsItemList.Count > 0)
                {
                    // Keeps items whose maxp, converted to an int, equals tableSize. With
                    // tableSize 6 and maxp values "2", "6", "6", two items remain. A maxp that
                    // cannot be converted throws, and the whole bind is logged and skipped.
                    List<ClsBlindsItem> clsBlinds = privateTableModel.BlindsItemList.AsEnumerable().Where(p => Convert.ToInt32(p.maxp).Equals(tableSize)).ToList();
                    privateTableModel.BlindsItemListBasedOnTableSize = clsBlinds;

                    //set SpinnerAdapter
                    spinnerAdaptor = new SpinnerAdaptor(this.Activity, clsBlinds, true);
                    // A new adapter is built on every bind. BlindSelected reads the filtered list
                    // stored just above, so the two must stay in step.
                    spinnerBlinds.Adapter = spinnerAdaptor;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "BindBlindsTables");
            }
        }       

        private void Close_Click(object sender, EventArgs e)
        {           
            OnCloseAction?.Invoke();
        }
        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
        }
    }
}
