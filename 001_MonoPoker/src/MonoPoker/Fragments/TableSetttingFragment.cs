/*
 * Lets the user pick a table skin image and a background image for the poker table, preview both,
 * toggle a final-table option and save the result. Saved indexes are read from LobbyController
 * when the fragment is constructed, and OnCreateView builds tableImages and backgroundImages from
 * UserPrefrences and shows the saved pictures. Tapping a thumbnail opens a shared popup holder
 * filled with one of two menus whose RecyclerView adapters report an image id back. Those
 * callbacks update the previews and the pending ids, and CheckTableThemeApplyStatus enables Apply
 * only while the pending state differs from the saved one. Apply writes the ids to
 * TableThemeSettings, stores the checkbox, sends the settings request and merges the theme.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Support.Constraints;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using MonoPoker.Adapters;
using MonoPoker.Controllers;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Square.Picasso;
using System;
using System.Collections.Generic;
using System.Linq;
using static Android.Widget.CompoundButton;

namespace MonoPoker.Fragments
{
    public class TableSetttingFragment : Android.Support.V4.App.Fragment
    {
        private ImageView tabletheme;
        private ConstraintLayout rlTableBG;
        readonly RelativeLayout rlpopupfinal;
        private LinearLayout llHdPopUpContentHolder;
        private RelativeLayout PopUpContentHolder;
        private RelativeLayout rltablepopup;
        private LinearLayout PopUpRightContentHolder;
        private LinearLayout llBG;
        private LinearLayout llTablecolor;

        private Button btnThemeApply;
        private Button btnTableThemeApply;

        private TextView finaltableicon;
        private ImageView imgColor;
        private ImageView imgBG;
        private ImageView imgTableBG;
        private TextView txtCardThemeText;
        private TextView txtFinalTable;
        private TextView txtTableHeading;
        private TextView txtBGHeading;
        private TextView txtTableTopHeading;
        private TextView txtThemeSettings;
        private CheckBox chkFinalTable;

        private Typeface typefaceUbuntu;
        private Typeface typefaceOswald;
        private Typeface typefaceAvanti, typefaceAvantiBold, typefacePaddington, typefacePaddingtonBold, typefaceDigital, typefaceCalibri, typefaceCards;

        /// <summary>
        /// Filled when the fragment is constructed, before any view exists; index 0 is the saved
        /// background id and index 1 the saved table skin id, so LoadImagesList can mark the saved
        /// items during OnCreateView.
        /// </summary>
        int[] selectedIndex = LobbyController.Current.GetSelectedThemeIndex();
        /// <summary>
        /// Pending table skin id chosen in the table menu; -1 means nothing chosen, which makes
        /// Apply stop with a "Please select Table Theme." message.
        /// </summary>
        int tempTableOuterBG = -1;
        /// <summary>
        /// Pending background id chosen in the background menu; -1 makes Apply stop with a "Please
        /// select Background Theme." message.
        /// </summary>
        int tempTableBG = -1;
        /// <summary>
        /// Last saved final-table checkbox state, used as the baseline when deciding whether Apply
        /// has anything to save.
        /// </summary>
        bool previousFinalTable = false;

        /// <summary>
        /// Reassigned in OnAttach, OnCreate and OnCreateView; since Android calls them in that
        /// order, the Activity set in OnCreateView is the value that the click handlers and popups
        /// use.
        /// </summary>
        Context mContext;
        PopupWindow popupWindowPokerWallet, popupFinalTablePreview;
        ISharedPreferences pref;

        /// <summary>
        /// Shared by both menus: whichever of AttachTableControl or AttachBackgroundControl ran
        /// last owns this RecyclerView and the layout manager below.
        /// </summary>
        RecyclerView _recyclerViewPhotosTakenEdit;
        List<string> _photoItemsModel;
        RecyclerView.LayoutManager _layoutManager;
        ImageTableColorRecyclerViewAdapter _imageTableRecyclerViewAdapter;
        ImageBackgroundColorRecyclerViewAdapter _imageBackgroundRecyclerViewAdapter;

        /// <summary>
        /// Rebuilt by LoadImagesList on every OnCreateView; the background menu adapter and
        /// SeletedBackgroundImage look ids up in this list.
        /// </summary>
        public List<ThemeInfoData> backgroundImages;
        public List<ThemeInfoData> tableImages;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            mContext = Activity.ApplicationContext;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.frgmentTableTheme, container, false);
            mContext = Activity;
            imgColor = (view.FindViewById<ImageView>(Resource.Id.imgColor));
            imgBG = (view.FindViewById<ImageView>(Resource.Id.imgBG));
            tabletheme = (view.FindViewById<ImageView>(Resource.Id.tabletheme));
            rlTableBG = view.FindViewById<ConstraintLayout>(Resource.Id.rlTableBG);
            btnTableThemeApply = (view.FindViewById<Button>(Resource.Id.btnTableThemeApply));
            txtFinalTable = (view.FindViewById<TextView>(Resource.Id.txtFinalTable));
            txtTableHeading = (view.FindViewById<TextView>(Resource.Id.txtTableHeading));
            txtBGHeading = (view.FindViewById<TextView>(Resource.Id.txtBGHeading));
            txtTableTopHeading = (view.FindViewById<TextView>(Resource.Id.txtTableTopHeading));
            chkFinalTable = (view.FindViewById<CheckBox>(Resource.Id.chkFinalTable));

            finaltableicon = (view.FindViewById<TextView>(Resource.Id.finaltableicon));

            PopUpContentHolder = (view.FindViewById<RelativeLayout>(Resource.Id.PopUpContentHolder));
            PopUpRightContentHolder = (view.FindViewById<LinearLayout>(Resource.Id.PopUpRightContentHolder));

            rltablepopup = (view.FindViewById<RelativeLayout>(Resource.Id.rltablepopup));
            llBG = (view.FindViewById<LinearLayout>(Resource.Id.llBG));
            llTablecolor = (view.FindViewById<LinearLayout>(Resource.Id.llTablecolor));
            imgTableBG = (view.FindViewById<ImageView>(Resource.Id.imgTableBG));

            // Removing the handler before adding it keeps at most one subscription of
            // ShowFinalTablePopUP on the icon.
            finaltableicon.Click -= ShowFinalTablePopUP;
            finaltableicon.Click += ShowFinalTablePopUP;

            chkFinalTable.Click -= chkFinalTable_Click;
            chkFinalTable.Click += chkFinalTable_Click;

            pref = PreferenceManager.GetDefaultSharedPreferences(mContext.ApplicationContext);

            // Apply starts disabled and dimmed because the pending state equals the saved state
            // until the user changes something.
            btnTableThemeApply.Enabled = false;
            btnTableThemeApply.Alpha = 0.5f;
            // Table images are compared against selectedIndex[1] and background images against
            // selectedIndex[0] inside LoadImagesList, so the saved picture of each kind is shown
            // at once.
            LoadImagesList(UserPrefrences.TableImagesList.ToList(), true);
            LoadImagesList(UserPrefrences.BackgroundImagesList.ToList(), false);

            // The pending ids start equal to the saved ones, so CheckTableThemeApplyStatus keeps
            // Apply disabled until a different id is picked.
            tempTableBG = selectedIndex[0];  // table bg
            tempTableOuterBG = selectedIndex[1];  // table skin selected index
            // The checkbox and its baseline both take the stored preference, so toggling it once
            // enables Apply and toggling it back disables it again.
            chkFinalTable.Checked = previousFinalTable = UserPrefrences.IsFinalTabelChecked;
            btnTableThemeApply.Click += (a, b) =>
            {
                // The toast starts with the success text; the validation branches replace it with
                // SetText before showing it and returning, so only one message ever appears per
                // tap.
                Toast toast = Toast.MakeText(mContext, "Saved Successfully .", ToastLength.Short);
                toast.SetGravity(GravityFlags.CenterHorizontal, 100, 200);
                // The open menu is hidden first, even when validation then fails.
                if (PopUpContentHolder != null && PopUpContentHolder.Visibility == ViewStates.Visible)
                {
                    PopUpContentHolder.Visibility = ViewStates.Invisible;
                }
                // Background is validated before table skin, so when both are -1 only the
                // background message is shown and nothing is written to TableThemeSettings.
                if (tempTableBG != -1)
                {
                    TableThemeSettings.selectedTableBG = tempTableBG + "";
                }
                else
                {
                    toast.SetText("Please select Background Theme.");  toast.Show(); return;
                }
                if (tempTableOuterBG != -1)
                {
                    TableThemeSettings.selectedTableOuterBG = tempTableOuterBG + "";
                }
                else
                {
                    toast.SetText("Please select Table Theme.");  toast.Show();  return;
                }

                // The baseline is updated before CheckTableThemeApplyStatus runs, so the checkbox
                // part of that comparison matches the value just saved.
                previousFinalTable = UserPrefrences.IsFinalTabelChecked = chkFinalTable.Checked;

                CheckTableThemeApplyStatus();

                LobbyController.Current.SendUserThemeSettingsRequest();

                toast.Show();
                // The success toast is shown before the theme merge starts.
                LobbyController.Current.MergeTheme(mContext, true);
            };

            imgColor.Click -= TxtColor_Click;
            imgBG.Click -= TxtBG_Click;
            imgColor.Click += TxtColor_Click;
            imgBG.Click += TxtBG_Click;
            rltablepopup.Click += Rltablepopup_Click;
            // Html.FromHtml renders the word View underlined between brackets so the icon reads as
            // a link.
            finaltableicon.SetText(Html.FromHtml("(<u>View</u>)"), TextView.BufferType.Normal);
            return view;
        }

        /// <summary>
        /// Shows both pictures for one theme item: the full image in the large preview and the
        /// "tn@" prefixed thumbnail in the tappable icon; istable chooses between the table views
        /// and the background views. Only Java exceptions are caught here, and they are ignored.
        /// </summary>
        private void LoadTheme(ThemeInfoData item, bool istable)
        {
            try
            {
                ImgModel imgModel = new ImgModel()
                {
                    id = item.image_id,
                    fullImg = item.image_path,
                };

                Bitmap bgImg = Utility.getThemeImage(mContext, SaveImage.GetImageName(istable, imgModel));
                Bitmap bgImgTN = Utility.getThemeImage(mContext, "tn@" + SaveImage.GetImageName(istable, imgModel));
                if (istable)
                {
                    imgColor.SetImageBitmap(bgImgTN);
                    tabletheme.SetImageBitmap(bgImg);
                }
                else
                {
                    imgBG.SetImageBitmap(bgImgTN);
                    imgTableBG.SetImageBitmap(bgImg);
                }
            }
            catch (Java.Lang.Exception) { }
        }

        private void chkFinalTable_Click(object sender, EventArgs e)
        {
            CheckTableThemeApplyStatus();
        }

        /// <summary>
        /// Re-reads the saved indexes and compares them with the pending state. Example: saved [3,
        /// 5], user picks table image 7, so tempTableOuterBG is 7, which differs from 5 and enables
        /// Apply at full alpha; picking 5 again with the checkbox unchanged disables it and dims it
        /// to 0.5.
        /// </summary>
        private void CheckTableThemeApplyStatus()
        {
            try
            {
                selectedIndex = LobbyController.Current.GetSelectedThemeIndex();
                if (tempTableBG == selectedIndex[0] && tempTableOuterBG == selectedIndex[1] && previousFinalTable == chkFinalTable.Checked)
                {
                    btnTableThemeApply.Enabled = false;
                    btnTableThemeApply.Alpha = 0.5f;
                }
                else
                {
                    btnTableThemeApply.Enabled = true;
                    btnTableThemeApply.Alpha = 1f;
                }
            }
            catch (Java.Lang.Exception ee)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ee, "CheckTableThemeApplyStatus");
            }

        }

        private void ShowFinalTablePopUP(object sender, EventArgs e)
        {
            try
            {
                // Any earlier preview popup is dismissed first so at most one is on screen.
                if (popupFinalTablePreview != null)
                {
                    popupFinalTablePreview.Dismiss();
                }
                popupFinalTablePreview = new PopupWindow
                {
                    ContentView = View.Inflate(mContext, Resource.Layout.popupPreview, null),
                    Width = ViewGroup.LayoutParams.WrapContent,
                    Height = ViewGroup.LayoutParams.WrapContent,
                };
                // A background drawable together with OutsideTouchable lets a touch outside the
                // preview close it, while Focusable false leaves the screen behind it usable.
                popupFinalTablePreview.SetBackgroundDrawable(new BitmapDrawable());
                popupFinalTablePreview.Focusable = false;
                popupFinalTablePreview.OutsideTouchable = true;
                var imgPreview = popupFinalTablePreview.ContentView.FindViewById<ImageView>(Resource.Id.imgPreview);
                // The preview ImageView is passed to LobbyController.SetTheme with the "default"
                // name and both flags true, which fills the picture shown in this popup.
                LobbyController.Current.SetTheme("default", true, true, pref, mContext, imgPreview);
                float upMargin = Resources.GetDimension(Resource.Dimension._32sdp);

                float rightMargin1 = Resources.GetDimension(Resource.Dimension._140sdp);
                int[] Location = new int[2];
                finaltableicon.GetLocationInWindow(Location);
                // The popup is placed left of and above the icon in window pixels. Example: icon
                // at (600, 300), 140sdp resolving to 280 px and 32sdp to 64 px gives x = 600 - 280
                // = 320 and y = 300 - (64 + 40) = 196; both float values are truncated to int.
                popupFinalTablePreview.ShowAtLocation(finaltableicon, GravityFlags.NoGravity, Location[0] - ((int)rightMargin1), Location[1] - ((int)(upMargin + 40)));
            }
            catch (Java.Lang.Exception ee)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ee, "ShowFinalTablePopUP");
            }

        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            mContext = context;
        }
        /// <summary>
        /// Acts as a toggle for the shared holder: when any menu is open, including the background
        /// menu, a tap only closes it, and a second tap is needed to open the table menu.
        /// </summary>
        private void TxtColor_Click(object sender, EventArgs e)
        {
            try
            {
                if (PopUpContentHolder != null && PopUpContentHolder.Visibility == ViewStates.Visible)
                {
                    PopUpContentHolder.Visibility = ViewStates.Invisible;
                }
                else
                {
                    ExpandColorMenu();
                }
            }
            catch (Java.Lang.Exception ee)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ee, "TxtColor_Click");
            }

        }

        /// <summary>
        /// Builds the table menu inside the shared holder. Example of the top margin: a top bar of
        /// 50 px gives (int)(50 * 1.9) = 95 px; the side margins are 24sdp here, against 32sdp in
        /// the background menu.
        /// </summary>
        private void ExpandColorMenu()
        {
            try
            {
                // Popup Window
                RelativeLayout.LayoutParams popUpParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                popUpParams.AddRule(LayoutRules.AlignParentRight);

                int popUpHeaderHeight = (int)(Resources.GetDimensionPixelSize(Resource.Dimension.topBar_height) * 1.9f);
                float margin_marginTopRHSContainer = Resources.GetDimensionPixelSize(Resource.Dimension._24sdp);

                popUpParams.SetMargins((int)margin_marginTopRHSContainer, popUpHeaderHeight, (int)margin_marginTopRHSContainer, 0);


                // RightPopUp Window
                LinearLayout.LayoutParams rightContainerParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                rightContainerParams.Gravity = GravityFlags.Right;

                View rightWindow = FileHelper.GetLayoutInflater(mContext).Inflate(Resource.Layout.frgmentTableTheme_Colors, null);
                rightWindow.LayoutParameters = rightContainerParams;
                rightWindow.SetBackgroundColor(Android.Graphics.Color.ParseColor("#D7DBDD"));

                // Old menu content is cleared before adding so only one menu layout sits in the
                // holder.
                PopUpRightContentHolder.RemoveAllViews();
                PopUpRightContentHolder.AddView(rightWindow);
                PopUpContentHolder.LayoutParameters = popUpParams;
                PopUpContentHolder.Visibility = ViewStates.Visible;
                // Runs after AddView so the RecyclerView lookup through PopUpContentHolder can
                // reach views of the layout just added.
                AttachTableControl(PopUpContentHolder);
            }
            catch (Java.Lang.Exception ee)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ee, "ExpandColorMenu");
            }

        }

        private void AttachTableControl(RelativeLayout popUpContentHolder)
        {
            _recyclerViewPhotosTakenEdit = popUpContentHolder.FindViewById<RecyclerView>(Resource.Id.recyclerViewTableColor);
            // The span count equals the number of table images, so every image fits in one row;
            // with 4 images the grid has 4 columns and a single row.
            _layoutManager = new GridLayoutManager(mContext, tableImages.Count, GridLayoutManager.Vertical, false);
            _recyclerViewPhotosTakenEdit.SetLayoutManager(_layoutManager);

            PopulateTableColorAdapterData();
        }
        private void AttachBackgroundControl(RelativeLayout popUpContentHolder)
        {
            _recyclerViewPhotosTakenEdit = popUpContentHolder.FindViewById<RecyclerView>(Resource.Id.recyclerViewBackground);
            _layoutManager = new GridLayoutManager(mContext, backgroundImages.Count, GridLayoutManager.Vertical, false);
            _recyclerViewPhotosTakenEdit.SetLayoutManager(_layoutManager);

            PopulateBackgroundColorAdapterData();
        }

        /// <summary>
        /// The adapter is handed SeletedTableImage as its callback, so a tap on an item reports
        /// that item's image id back to this fragment.
        /// </summary>
        private void PopulateTableColorAdapterData()
        {
            Action<int> onItemInfoSelected = SeletedTableImage;
            _imageTableRecyclerViewAdapter = new ImageTableColorRecyclerViewAdapter(mContext, tableImages, onItemInfoSelected);
            _recyclerViewPhotosTakenEdit.SetAdapter(_imageTableRecyclerViewAdapter);
        }
        private void PopulateBackgroundColorAdapterData()
        {
            Action<int> onItemInfoSelected = SeletedBackgroundImage;
            _imageBackgroundRecyclerViewAdapter = new ImageBackgroundColorRecyclerViewAdapter(mContext, backgroundImages, onItemInfoSelected);
            _recyclerViewPhotosTakenEdit.SetAdapter(_imageBackgroundRecyclerViewAdapter);
        }

        /// <summary>
        /// Finds the tapped table image by id, shows its thumbnail and full picture, and stores the
        /// id as pending; nothing is saved until Apply is pressed.
        /// </summary>
        private void SeletedTableImage(int id)
        {
            try
            {
                var m = tableImages.Find(x => x.image_id.Equals(id));
                ImgModel imgModel = new ImgModel()
                {
                    id = m.image_id,
                    fullImg = m.image_path,
                };
                Bitmap bgImg = Utility.getThemeImage(mContext, SaveImage.GetImageName(true, imgModel));
                Bitmap bgImgTN = Utility.getThemeImage(mContext, "tn@" + SaveImage.GetImageName(true, imgModel));

                imgColor.SetImageBitmap(bgImgTN);
                tabletheme.SetImageBitmap(bgImg);
                // The table skin id goes to tempTableOuterBG, which Apply writes to
                // selectedTableOuterBG and which is compared with selectedIndex[1].
                tempTableOuterBG = id;
                CheckTableThemeApplyStatus();
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "SeletedTableImage");
            }
        }
        /// <summary>
        /// Same flow as SeletedTableImage for the background list; the id goes to tempTableBG,
        /// compared with selectedIndex[0] and written to selectedTableBG on Apply.
        /// </summary>
        private void SeletedBackgroundImage(int id)
        {
            try
            {
                var m = backgroundImages.Find(x => x.image_id.Equals(id));
                ImgModel imgModel = new ImgModel()
                {
                    id = m.image_id,
                    fullImg = m.image_path,
                };
                Bitmap bgImg = Utility.getThemeImage(mContext, SaveImage.GetImageName(false, imgModel));
                Bitmap bgImgTN = Utility.getThemeImage(mContext, "tn@" + SaveImage.GetImageName(false, imgModel));

                imgBG.SetImageBitmap(bgImgTN);
                imgTableBG.SetImageBitmap(bgImg);
                tempTableBG = id;
                CheckTableThemeApplyStatus();
            }
            catch (Java.Lang.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "SeletedBackgroundImage");
            }
        }

        private void TxtBG_Click(object sender, EventArgs e)
        {
            try
            {
                if (PopUpContentHolder != null && PopUpContentHolder.Visibility == ViewStates.Visible)
                {
                    PopUpContentHolder.Visibility = ViewStates.Invisible;
                }
                else
                {
                    ExpandBGMenu();
                }
            }
            catch (Java.Lang.Exception ee)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ee, "TxtBG_Click");
            }

        }
        /// <summary>
        /// A tap on the table area closes whichever menu is open without changing any pending id.
        /// </summary>
        private void Rltablepopup_Click(object sender, EventArgs e)
        {
            PopUpContentHolder.Visibility = ViewStates.Invisible;
        }

        private void ExpandBGMenu()
        {
            try
            {
                // Popup Window
                RelativeLayout.LayoutParams popUpParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                popUpParams.AddRule(LayoutRules.AlignParentRight);

                int popUpHeaderHeight = (int)(Resources.GetDimensionPixelSize(Resource.Dimension.topBar_height) * 1.9f);
                float margin_marginTopRHSContainer = Resources.GetDimensionPixelSize(Resource.Dimension._32sdp);
                popUpParams.SetMargins((int)margin_marginTopRHSContainer, popUpHeaderHeight, (int)margin_marginTopRHSContainer, 0);


                // RightPopUp Window
                View rightWindow = FileHelper.GetLayoutInflater(mContext).Inflate(Resource.Layout.frgmentTableTheme_BG, null);
                LinearLayout.LayoutParams rightContainerParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                rightContainerParams.Gravity = GravityFlags.Right;
                rightWindow.LayoutParameters = rightContainerParams;
                rightWindow.SetBackgroundColor(Android.Graphics.Color.ParseColor("#D7DBDD"));

                PopUpRightContentHolder.RemoveAllViews();
                PopUpRightContentHolder.AddView(rightWindow);
                PopUpContentHolder.LayoutParameters = popUpParams;
                PopUpContentHolder.Visibility = ViewStates.Visible;
                AttachBackgroundControl(PopUpContentHolder);
            }
            catch (Java.Lang.Exception ee)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGS, ee, "ExpandBGMenu");
            }

        }
        /// <summary>
        /// Builds a fresh list for one kind and assigns it to the matching field, marking the item
        /// whose id equals the saved index for that kind. The marked item is then found in a copy
        /// sorted by image id and its pictures are shown; when no id matches, the previews are left
        /// untouched.
        /// </summary>
        public void LoadImagesList(List<ImgModel> list, bool isTable)
        {
            if (list == null || list.Count < 0) { return; }
            List<ThemeInfoData> images;
            if (!isTable)
            {
                images = backgroundImages = new List<ThemeInfoData>();
            }
            else
            {
                images = tableImages = new List<ThemeInfoData>();
            }
            foreach (ImgModel item in list)
            {
                ThemeInfoData path = new ThemeInfoData
                {
                    image_id = item.id,
                    image_path = item.fullImg,
                    image_selected = item.id == selectedIndex[isTable ? 1 : 0]
                };
                images.Add(path);
            }
            images = images.OrderBy(x => x.image_id).ToList();
            var selectedItem = images.Find(x => x.image_selected);
            if (selectedItem != null)
            {
                LoadTheme(selectedItem, isTable);
            }
        }
        /// <summary>
        /// Public so the host can close the menus; the null checks let it run before OnCreateView
        /// has bound the views.
        /// </summary>
        public void CollapsePopUp()
        {
            if (PopUpRightContentHolder != null && PopUpRightContentHolder.Visibility == ViewStates.Visible)
            {
                PopUpRightContentHolder.RemoveAllViews();
            }
            if (PopUpContentHolder != null && PopUpContentHolder.Visibility == ViewStates.Visible)
            {
                PopUpContentHolder.Visibility = ViewStates.Invisible;
            }
        }
    }

    /// <summary>
    /// Makes the checkboxes in GameFragment.chkEntryChipCheckBoxes behave as a single choice group.
    /// </summary>
    public class CheckedChangeListener : Java.Lang.Object, IOnCheckedChangeListener
    {
        public GameFragment activity;
        public CheckedChangeListener(GameFragment activity)
        {
            this.activity = activity;
        }


        /// <summary>
        /// Clears every box and then restores the changed one to its new state. Example: with three
        /// boxes, checking the second sets all three to false and then the second back to true; an
        /// uncheck event leaves all of them unchecked.
        /// </summary>
        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            for (int i = 0; i < activity.chkEntryChipCheckBoxes.Count; i++)
            {
                activity.chkEntryChipCheckBoxes[i].Checked = false;
            }
            buttonView.Checked = isChecked;
        }
    }
}
