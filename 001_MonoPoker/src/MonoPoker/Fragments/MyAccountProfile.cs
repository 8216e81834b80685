/*
 * Drives the cashier's profile screen. It has three outer tabs (personal details, document
 * verification, withdraw method) and a separate stats view. Personal details, withdraw method and
 * stats load cashier web pages into a WebView, with the session token, application key and device
 * id in the query string. Document verification has three inner tabs: PAN, KYC and selfie. The PAN
 * tab is handled here: camera or gallery results arrive in OnActivityResult and are written to
 * GlobalApp.Current.UploadDocEntity, and the upload button is enabled only once both a PAN number
 * and an image are present. KYC and selfie are child fragments placed into their containers and
 * given the current verified flags. Status comes from two chained node API calls: UpdateFlagStatus
 * fetches the KYC flags, then GetStatusList fetches the PAN details.
 */
namespace MonoPoker.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Android.App;
    using Android.Content;
    using Android.Database;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Net;
    using Android.OS;
    using Android.Provider;
    using Android.Runtime;
    using Android.Support.Design.Widget;
    using Android.Text;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Webkit;
    using Android.Widget;
    using MonoPoker.Controllers;
    using MonoPoker.Fragments.Kyc;
    using MonoPoker.Global;
    using MonoPoker.Helpers;
    using MonoPoker.Priridor.common;
    using MonoPoker.Priridor.entities;
    using MonoPoker.Priridor.models;
    using MonoPoker.Utilities;
    using FileInfo = System.IO.FileInfo;

    /// <summary>
    /// Sets itself as the base class's clickListner in OnCreateView, so the base upload flow
    /// reaches the loader and toast overrides defined below.
    /// </summary>
    public class MyAccountProfile : BaseKYCFragment, IKYCListner
    {
        private ViewGroup PopUpHolderTop;

        /// <summary>
        /// Set only when ShowKycSection has to create a new KYC child fragment; an existing one
        /// found in the container is updated in place instead.
        /// </summary>
        public KycuploadFragment kycuploadFragment;

        public SelfieuploadFragment selfieuploadFragment;

        private Action<bool> showKycSection;

        private Handler handler;

        private bool isKycTabClicked;

        private Java.IO.File photoFile;

        /// <summary>
        /// Shared by newInstance and set back to null in OnDestroy, so the next newInstance call
        /// after destruction builds a fresh fragment.
        /// </summary>
        public static MyAccountProfile instance = null;

        private ProgressBar pcAccount;

        private LinearLayout llPleaseWaitAccount;

        /// <summary>
        /// Request code passed to the document picker by LlPanGallery_Click; OnActivityResult uses
        /// it to tell gallery results from camera results.
        /// </summary>
        private int requestcode = 52;

        /// <summary>
        /// Request code for the camera intent started by OpenCamera, matched in OnActivityResult.
        /// </summary>
        private int cameracode = 100;

        private string[] mimetypes = { "image/*", "application/pdf" };

        /// <summary>
        /// Gallery picks are accepted only when their lowercased extension is in this list, so a
        /// file named "scan.JPG" passes as ".jpg".
        /// </summary>
        private string[] extensions = { ".jpg", ".jpeg", ".png", ".pdf" };

        /// <summary>
        /// Holds "gallery" or "camera", set just before the picker or camera opens;
        /// OnActivityResult shows a preview only for these two values and skips the PDF icon for
        /// "camera".
        /// </summary>
        private string tab = string.Empty;

        /// <summary>
        /// "front" routes a gallery pick to filePath, and any other value routes it to filePath2;
        /// both pickers here set "front".
        /// </summary>
        private string picside = string.Empty;

        private string selectedItem = string.Empty;

        private Typeface NunitoSansRegular;

        private Typeface NunitoSansBold;

        private Typeface NunitoSansSemiBold;

        public bool isRecreatingView;

        protected static ProgressBar ProgressBarWebView;

        public System.Timers.Timer OTPTimer;

        private ImageView imgBankingBack;

        private ImageView imgPanPreview;

        private ImageView imgpantick;

        private ImageView imgkyctick;

        private ImageView imgselfietick;

        private ImageView imgKycPreview2;

        private TextView txtAccount;

        private TextView txtUploadpan;

        private TextView btnCloseMsg;

        private TextView txtpantab;

        private TextView txtkyctab;

        private TextView txtselfietab;

        private TextView txtRespMsg;

        private TextView txtPanCardNo;

        private TextView txtPanStatus;

        private TextView txtUploadKyc;

        private TextView txtDocNo;

        private RelativeLayout llPanPreview;

        private LinearLayout llPanTakePhoto;

        private LinearLayout llPanGallery;

        private LinearLayout llPanUpload;

        private LinearLayout llPanVerify;

        private LinearLayout llKycVerifyOuter;

        private LinearLayout llPanVerifyResponse;

        private LinearLayout llPanSection;

        private LinearLayout llKycSection;

        private LinearLayout llSelfieSection;

        private LinearLayout llDocContainer;

        private LinearLayout llkycdocs;

        private LinearLayout llSelfieVerify;

        private LinearLayout llPleaseWaitDefault;

        private LinearLayout llWebViewContainer;

        private LinearLayout llCashierMyStats;

        private LinearLayout llMainOuter;

        private EditText txtPanNo;

        private TextView txtPersonalDetails;

        private TextView txtDocumentVerification;

        private TextView txtWithdrawMethod;

        private TextView txtUploadText;

        private TextView txtUploadTimeText;

        private TextView txtBankingHeader;

        private TextView txtUploadpanError;

        private TextView txtPanPdf;

        private WebView wvProfile;

        private WebView wvCashierMyStats;

        private View vwPopUp;

        /// <summary>
        /// 4.9 MB; the byte limits written in OnActivityResult, 5.1380224e+006, equal 4.9 ×
        /// 1,048,576.
        /// </summary>
        private const float MaxFileSizeInMb = 4.9f;

        private ListView FileListView;

        private ImageView imgFilePickerBack;

        private FileAdapter fileListAdapter;

        private List<FileSystemInfo> fileList;

        private FileSystemInfo fileSystemInfo;

        private FileInfo fileinfo;

        private Android.Net.Uri uri;

        private ImageView imgPanClose;

        /// <summary>
        /// Verified flags are written only by UpdateFlagUI from a successful status response and
        /// are passed into the KYC and selfie child fragments.
        /// </summary>
        private bool isPanVerified = false;

        private bool isKycVerified = false;

        private bool isSelfiVerified = false;

        /// <summary>
        /// The upload button is enabled only when this (PAN text not empty) and uploadImagePanFlag
        /// (a preview image is shown) are both true.
        /// </summary>
        private bool edititextPanFlag = false;

        private bool uploadImagePanFlag = false;

        public MyAccountProfile()
        {
            //Empty constructor
        }

        /// <summary>
        /// Returns the cached fragment when there is one, so repeated calls give the same object
        /// until OnDestroy clears it.
        /// </summary>
        public static MyAccountProfile newInstance()
        {
            if (instance == null)
            {
                instance = new MyAccountProfile();
            }

            return instance;
        }

        /// <summary>
        /// Loads the three typefaces once per creation; OnCreateView and ShowCustomToast apply
        /// them, so they must exist before the view is built.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            NunitoSansRegular = Android.Graphics.Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-Regular.ttf");
            NunitoSansBold = Android.Graphics.Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-Bold.ttf");
            NunitoSansSemiBold = Android.Graphics.Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-SemiBold.ttf");
        }

        /// <summary>
        /// Handles both the camera capture (cameracode) and the document picker (requestcode). It
        /// records the chosen file path in the shared upload entity, decodes a preview bitmap, and
        /// then shows the preview or resets the PAN upload area. Any exception is only logged, and
        /// the UI is left as it was.
        /// </summary>
        public override void OnActivityResult(int returnCode, int resultCode, Intent data)
        {
            Android.Graphics.Bitmap bm = null;
            string compressedFilePath = "";
            try
            {
                // -1 is Android's Result.Ok; cancelled captures skip this branch and leave bm
                // null, which takes the reset path below.
                if (returnCode == cameracode && resultCode == -1)
                {
                    LogManager.WriteToFile(LogManager.LogTags.PAN_UPLOAD, "OnActivityResult", "camera image selected.", "PAN_UPLOAD");
                    if (GlobalApp.Current.UploadDocEntity == null)
                    {
                        GlobalApp.Current.UploadDocEntity = new Priridor.entities.UploadDocuments();
                    }

                    // A photo larger than about 4.9 MiB (5,138,022 bytes) is compressed first and
                    // the compressed path is stored; for example, a 6,000,000-byte photo is
                    // compressed, while a 3,000,000-byte one is stored as taken.
                    if (photoFile.Length() > 5.1380224e+006)
                    {
                        compressedFilePath = Utility.CompressFileStream(photoFile.AbsolutePath);
                        GlobalApp.Current.UploadDocEntity.filePath = compressedFilePath;
                    }
                    else
                    {
                        GlobalApp.Current.UploadDocEntity.filePath = photoFile.AbsolutePath;
                    }

                    // Decodes the compressed copy when one was made, so the preview matches the
                    // file that will be uploaded.
                    bm = Android.Graphics.BitmapFactory.DecodeFile(!string.IsNullOrEmpty(compressedFilePath) ? compressedFilePath : photoFile.AbsolutePath);
                }
                else if (returnCode == requestcode && resultCode == -1)
                {
                    LogManager.WriteToFile(LogManager.LogTags.PAN_UPLOAD, "OnActivityResult", "gallery image selected.", "PAN_UPLOAD");
                    Android.Net.Uri uri = null;
                    if (data != null)
                    {
                        uri = data.Data;
                        bm = Android.Provider.MediaStore.Images.Media.GetBitmap(this.Context.ContentResolver, uri);
                        // fileinfo is a field, so it survives into later results; that is why the
                        // PDF check below also tests tab, so that a camera result after an earlier
                        // PDF pick still shows the photo.
                        fileinfo = new FileInfo(Utility.getPathFromURI(Context, uri));
                        if (GlobalApp.Current.UploadDocEntity == null)
                        {
                            GlobalApp.Current.UploadDocEntity = new UploadDocuments();
                        }

                        // The limit is 5,138,022.5 bytes. A wrong extension or a larger file shows
                        // the size toast and returns early, so the current preview and flags stay
                        // untouched.
                        if (extensions.Contains(fileinfo.Extension.ToLower()) && fileinfo.Length <= 5.1380225e+006f)
                        {
                            // Gallery picks always set picside to "front" here, so the path lands
                            // in filePath.
                            if (picside == "front")
                            {
                                GlobalApp.Current.UploadDocEntity.filePath = fileinfo.FullName;
                            }
                            else
                            {
                                GlobalApp.Current.UploadDocEntity.filePath2 = fileinfo.FullName;
                            }
                        }
                        else
                        {
                            Toast.MakeText(Context, MsgConstant.imageSizeError, ToastLength.Short).Show();
                            return;
                        }
                    }
                    else
                    {
                        // No intent data: both paths are cleared, and bm stays null, so the code
                        // below resets the preview and disables the upload button.
                        Toast.MakeText(Context, "File not found. please check.", ToastLength.Short).Show();
                        if (GlobalApp.Current.UploadDocEntity != null)
                        {
                            GlobalApp.Current.UploadDocEntity.filePath = null;
                            GlobalApp.Current.UploadDocEntity.filePath2 = null;
                        }
                    }
                }

                // For a picked PDF, the preview bitmap is replaced with the PDF icon and the file
                // name is shown under it.
                if (fileinfo != null && fileinfo.Extension.ToLower() == ".pdf" && tab != "camera")
                {
                    bm = Android.Graphics.BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.ic_pdf_icn);
                    txtPanPdf.Visibility = ViewStates.Visible;
                    txtPanPdf.Text = fileinfo.Name;
                }
                else
                {
                    txtPanPdf.Visibility = ViewStates.Gone;
                }

                if (bm != null)
                {
                    // Only results started from this tab's pickers produce a preview; any other
                    // tab value clears the stored paths and resets the area.
                    if (tab == "gallery" || tab == "camera")
                    {
                        LogManager.WriteToFile(LogManager.LogTags.PAN_UPLOAD, "OnActivityResult", "Set image on ui.", "PAN_UPLOAD");
                        llPanPreview.Visibility = ViewStates.Visible;
                        llPanUpload.Visibility = ViewStates.Gone;
                        uploadImagePanFlag = true;
                        // ScaleType.Center draws the PDF icon at its own size in the middle
                        // instead of scaling it to fit.
                        if (fileinfo != null && fileinfo.Extension.ToLower() == ".pdf")
                        {
                            imgPanPreview.SetScaleType(ImageView.ScaleType.Center);
                        }

                        imgPanPreview.SetImageBitmap(bm);
                        // A preview is now present, so the button is enabled if PAN text has
                        // already been entered.
                        UploadBtnValidation();
                    }
                    else
                    {
                        GlobalApp.Current.UploadDocEntity.filePath = null;
                        GlobalApp.Current.UploadDocEntity.filePath2 = null;
                        llPanPreview.Visibility = ViewStates.Gone;
                        llPanUpload.Visibility = ViewStates.Visible;
                        uploadImagePanFlag = false;
                        imgPanPreview.SetImageDrawable(null);
                        UploadBtnValidation();
                    }
                }
                else
                {
                    // Decoding gave no bitmap (cancelled, failed or missing data): both paths are
                    // cleared and the upload area is restored.
                    GlobalApp.Current.UploadDocEntity.filePath = null;
                    GlobalApp.Current.UploadDocEntity.filePath2 = null;
                    llPanPreview.Visibility = ViewStates.Gone;
                    llPanUpload.Visibility = ViewStates.Visible;
                    uploadImagePanFlag = false;
                    imgPanPreview.SetImageDrawable(null);
                    UploadBtnValidation();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, "OnActivityResult");
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Inflates the profile layout, looks up every view, wires click handlers, applies
        /// typefaces, and opens the personal details tab as the starting view. On an exception it
        /// logs and still returns vwPopUp, which may be null or only partly wired.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                vwPopUp = base.LayoutInflater.Inflate(Resource.Layout.fragment_myacc_profile, container, false);
                llPleaseWaitAccount = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitAccount);
                llPleaseWaitDefault = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitDefault);
                pcAccount = vwPopUp.FindViewById<ProgressBar>(Resource.Id.pcAccount);

                //Tabs
                imgBankingBack = vwPopUp.FindViewById<ImageView>(Resource.Id.imgBankingBack);
                llPanTakePhoto = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPanTakePhoto);
                llPanGallery = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPanGallery);
                imgPanPreview = vwPopUp.FindViewById<ImageView>(Resource.Id.imgPanPreview);
                llPanPreview = vwPopUp.FindViewById<RelativeLayout>(Resource.Id.llPanPreview);
                llPanUpload = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPanUpload);
                txtUploadpan = vwPopUp.FindViewById<TextView>(Resource.Id.txtUploadpan);
                imgPanClose = vwPopUp.FindViewById<ImageView>(Resource.Id.imgPanClose);
                txtPanNo = vwPopUp.FindViewById<EditText>(Resource.Id.txtPanNo);
                txtpantab = vwPopUp.FindViewById<TextView>(Resource.Id.txtpantab);
                txtkyctab = vwPopUp.FindViewById<TextView>(Resource.Id.txtkyctab);
                txtselfietab = vwPopUp.FindViewById<TextView>(Resource.Id.txtselfietab);
                llPanVerify = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPanVerify);
                llKycVerifyOuter = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llKycVerifyOuter);
                llPanVerifyResponse = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPanVerifyResponse);
                imgpantick = vwPopUp.FindViewById<ImageView>(Resource.Id.imgpantick);
                imgkyctick = vwPopUp.FindViewById<ImageView>(Resource.Id.imgkyctick);
                llkycdocs = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llkycdocs);
                llPanSection = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llPanSection);
                llKycSection = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llKycSection);
                llSelfieSection = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llSelfieSection);
                llDocContainer = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llDocContainer);
                txtPanCardNo = vwPopUp.FindViewById<TextView>(Resource.Id.txtPanCardNo);
                txtPanStatus = vwPopUp.FindViewById<TextView>(Resource.Id.txtPanStatus);
                txtUploadKyc = vwPopUp.FindViewById<TextView>(Resource.Id.txtUploadKyc);
                txtDocNo = vwPopUp.FindViewById<TextView>(Resource.Id.txtDocNo);
                llSelfieVerify = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llSelfieVerify);
                llWebViewContainer = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llWebViewContainer);
                wvProfile = vwPopUp.FindViewById<WebView>(Resource.Id.wvProfile);
                llMainOuter = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llMainOuter);
                wvCashierMyStats = vwPopUp.FindViewById<WebView>(Resource.Id.wvCashierMyStats);
                llCashierMyStats = vwPopUp.FindViewById<LinearLayout>(Resource.Id.llCashierMyStats);

                //New Kyc Changes
                txtPersonalDetails = vwPopUp.FindViewById<TextView>(Resource.Id.txtPersonalDetails);
                txtDocumentVerification = vwPopUp.FindViewById<TextView>(Resource.Id.txtDocumentVerification);
                txtWithdrawMethod = vwPopUp.FindViewById<TextView>(Resource.Id.txtWithdrawMethod);
                imgselfietick = vwPopUp.FindViewById<ImageView>(Resource.Id.imgselfietick);
                txtUploadText = vwPopUp.FindViewById<TextView>(Resource.Id.txtUploadText);
                txtUploadTimeText = vwPopUp.FindViewById<TextView>(Resource.Id.txtUploadTimeText);
                txtBankingHeader = vwPopUp.FindViewById<TextView>(Resource.Id.txtBankingHeader);
                txtUploadpanError = vwPopUp.FindViewById<TextView>(Resource.Id.txtUploadpanError);
                txtPanPdf = vwPopUp.FindViewById<TextView>(Resource.Id.txtPanPdf);
                // Each handler is removed before it is added, so any one view never ends up with
                // the same handler attached twice.
                llPanTakePhoto.Click -= this.LlPanTakePhoto_Click;
                llPanGallery.Click -= this.LlPanGallery_Click;
                imgBankingBack.Click -= this.ImgBankingBack_Click;
                txtUploadpan.Click -= this.TxtUploadpan_Click;
                imgPanClose.Click -= this.ImgPanClose_Click;
                //New Kyc Changes
                txtpantab.Click -= this.Txtpantab_Click;
                txtkyctab.Click -= this.Txtkyctab_Click;
                txtselfietab.Click -= this.Txtselfietab_Click;
                txtPersonalDetails.Click -= this.TxtPersonalDetails_Click;
                txtWithdrawMethod.Click -= this.TxtWithdrawMethod_Click;
                txtDocumentVerification.Click -= this.TxtDocumentVerification_Click;

                llPanTakePhoto.Click += this.LlPanTakePhoto_Click;
                llPanGallery.Click += this.LlPanGallery_Click;
                imgBankingBack.Click += this.ImgBankingBack_Click;
                txtUploadpan.Click += this.TxtUploadpan_Click;
                imgPanClose.Click += this.ImgPanClose_Click;
                //New Kyc Changes
                txtpantab.Click += this.Txtpantab_Click;
                txtkyctab.Click += this.Txtkyctab_Click;
                txtselfietab.Click += this.Txtselfietab_Click;
                txtPersonalDetails.Click += this.TxtPersonalDetails_Click;
                txtWithdrawMethod.Click += this.TxtWithdrawMethod_Click;
                txtDocumentVerification.Click += this.TxtDocumentVerification_Click;

                //New Kyc Changes
                txtPersonalDetails.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtDocumentVerification.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtWithdrawMethod.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtpantab.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtkyctab.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtselfietab.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtPanNo.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtUploadpan.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);
                txtPanCardNo.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtPanStatus.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtUploadText.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                txtUploadTimeText.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);
                txtPanPdf.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);

                //Set listener
                clickListner = this;

                //Set Done Button for Android Keyboard
                txtPanNo.SetImeActionLabel("Done", ImeAction.Done);
                // Every text change re-evaluates edititextPanFlag and the upload button.
                txtPanNo.TextChanged += TxtPanNo_TextChanged;

                // Called with a null sender, so the personal details web page is the default view
                // each time the view is created.
                TxtPersonalDetails_Click(null, null);
                return vwPopUp;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PAN_UPLOAD, ex, "OnCreateView");
            }

            return vwPopUp;
        }

        //Tab Clicks
        public void TxtDocumentVerification_Click(object sender, EventArgs e)
        {
            if (Activity != null && ((CashierActivity)Activity).IsCameraAuthorized() == false)
            {
                ((CashierActivity)Activity).RequestCameraPermission();
            }

            ResetTabs();
            llMainOuter.Visibility = ViewStates.Visible;
            llkycdocs.Visibility = ViewStates.Visible;
            llKycVerifyOuter.Visibility = ViewStates.Visible;
            selectOuterTab("txtDocumentVerification");
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            param.Height = this.Resources.GetDimensionPixelSize(Resource.Dimension.px444);
            int margin = this.Resources.GetDimensionPixelSize(Resource.Dimension.px10);
            param.SetMargins(margin, margin, margin, 0);
            llDocContainer.LayoutParameters = param;
            Utility.ClearTempFolder();
            var fromNotification = sender != null ? sender.ToString() : null;
            if (!string.IsNullOrEmpty(fromNotification))
            {
                if (fromNotification.Equals("profile_kyc"))
                {
                    Txtkyctab_Click(null, null);
                }
                else if (fromNotification.Equals("profile_selfie"))
                {
                    Txtselfietab_Click(null, null);
                }
                else
                {
                    Txtpantab_Click(null, null);
                }
            }
            else
            {
                Txtpantab_Click(null, null);
            }
        }

        /// <summary>
        /// Highlights one tab by name. The three outer tab names recolour only the outer tabs, and
        /// the three inner names recolour the inner tabs and move the selected background. Selected
        /// text is red, others black; an unknown name changes nothing.
        /// </summary>
        public void selectOuterTab(string selected)
        {
            try
            {
                switch (selected)
                {
                    case "txtPersonalDetails":
                        txtPersonalDetails.SetTextColor(Color.ParseColor("#e41919"));
                        txtPersonalDetails.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
                        txtDocumentVerification.SetTextColor(Color.ParseColor("#000000"));
                        txtDocumentVerification.SetBackgroundColor(Color.ParseColor("#efefef"));
                        txtWithdrawMethod.SetTextColor(Color.ParseColor("#000000"));
                        txtWithdrawMethod.SetBackgroundColor(Color.ParseColor("#efefef"));

                        break;
                    case "txtDocumentVerification":
                        txtPersonalDetails.SetTextColor(Color.ParseColor("#000000"));
                        txtPersonalDetails.SetBackgroundColor(Color.ParseColor("#efefef"));
                        txtDocumentVerification.SetTextColor(Color.ParseColor("#e41919"));
                        txtDocumentVerification.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
                        txtWithdrawMethod.SetTextColor(Color.ParseColor("#000000"));
                        txtWithdrawMethod.SetBackgroundColor(Color.ParseColor("#efefef"));
                        break;
                    case "txtWithdrawMethod":
                        txtPersonalDetails.SetTextColor(Color.ParseColor("#000000"));
                        txtPersonalDetails.SetBackgroundColor(Color.ParseColor("#efefef"));
                        txtDocumentVerification.SetTextColor(Color.ParseColor("#000000"));
                        txtDocumentVerification.SetBackgroundColor(Color.ParseColor("#efefef"));
                        txtWithdrawMethod.SetTextColor(Color.ParseColor("#e41919"));
                        txtWithdrawMethod.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
                        break;
                    case "txtpantab":
                        txtpantab.SetTextColor(Color.ParseColor("#e41919"));
                        txtkyctab.SetTextColor(Color.ParseColor("#000000"));
                        txtselfietab.SetTextColor(Color.ParseColor("#000000"));
                        llPanSection.SetBackgroundResource(Resource.Drawable.tab_selected_background);
                        llKycSection.SetBackgroundDrawable(null);
                        llSelfieSection.SetBackgroundDrawable(null);
                        break;
                    case "txtkyctab":
                        txtpantab.SetTextColor(Color.ParseColor("#000000"));
                        txtkyctab.SetTextColor(Color.ParseColor("#e41919"));
                        txtselfietab.SetTextColor(Color.ParseColor("#000000"));
                        llKycSection.SetBackgroundResource(Resource.Drawable.tab_selected_background);
                        llPanSection.SetBackgroundDrawable(null);
                        llSelfieSection.SetBackgroundDrawable(null);
                        break;
                    case "txtselfietab":
                        txtpantab.SetTextColor(Color.ParseColor("#000000"));
                        txtkyctab.SetTextColor(Color.ParseColor("#000000"));
                        txtselfietab.SetTextColor(Color.ParseColor("#e41919"));
                        llSelfieSection.SetBackgroundResource(Resource.Drawable.tab_selected_background);
                        llPanSection.SetBackgroundDrawable(null);
                        llKycSection.SetBackgroundDrawable(null);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "selectOuterTab");
            }
        }

        /// <summary>
        /// Hides every section, including llMainOuter and the stats container; callers then make
        /// visible only what their tab needs.
        /// </summary>
        private void ResetTabs()
        {
            llMainOuter.Visibility = ViewStates.Gone;
            llCashierMyStats.Visibility = ViewStates.Gone;
            llkycdocs.Visibility = ViewStates.Gone;
            llWebViewContainer.Visibility = ViewStates.Gone;
            llPanVerify.Visibility = ViewStates.Gone;
            llPanVerifyResponse.Visibility = ViewStates.Gone;
            llKycVerifyOuter.Visibility = ViewStates.Gone;
            llSelfieVerify.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Hides only the inner document sections, leaving the outer containers alone, so switching
        /// inner tabs keeps the document verification frame visible.
        /// </summary>
        private void ResetInnerTabs()
        {
            llWebViewContainer.Visibility = ViewStates.Gone;
            llPanVerify.Visibility = ViewStates.Gone;
            llPanVerifyResponse.Visibility = ViewStates.Gone;
            llKycVerifyOuter.Visibility = ViewStates.Gone;
            llSelfieVerify.Visibility = ViewStates.Gone;
        }

        #region PAN Upload

        /// <summary>
        /// Hides the default loader first; ShowPanSection then shows it again through
        /// UpdateFlagStatus until the status responses arrive.
        /// </summary>
        public void Txtpantab_Click(object sender, EventArgs e)
        {
            HideDefaultloader();
            ShowPanSection();
        }

        /// <summary>
        /// Shows the PAN inner tab with a cleared number, normal border, upload area and empty
        /// preview, and resets both upload flags so the button starts disabled. It then starts
        /// UpdateFlagStatus, whose chained GetStatusList may replace the upload form with the PAN
        /// status panel. It does nothing when the cashier activity is not set.
        /// </summary>
        public void ShowPanSection()
        {
            if (GameApplication.Current.CashierActivity == null)
            {
                return;
            }

            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "PanUpload", "Going to Pan upload screen", "MyAccountProfile");
            ResetInnerTabs();
            selectOuterTab("txtpantab");
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            param.Height = this.Resources.GetDimensionPixelSize(Resource.Dimension.px444);
            int margin = this.Resources.GetDimensionPixelSize(Resource.Dimension.px10);
            param.SetMargins(margin, margin, margin, 0);
            llDocContainer.LayoutParameters = param;
            //Clear PAN texts
            txtPanNo.Text = string.Empty;
            // Uppercases whatever is typed after each change.
            txtPanNo.AfterTextChanged += (s, e) => EditTextToUpperCase(s);

            Drawable drw = Context.Resources.GetDrawable(Resource.Drawable.panno_textbox_border_normal);
            txtPanNo.Background = drw;
            llPanPreview.Visibility = ViewStates.Gone;
            llPanSection.SetBackgroundResource(Resource.Drawable.tab_selected_background);
            llPanUpload.Visibility = ViewStates.Visible;
            llPanVerify.Visibility = ViewStates.Visible;
            edititextPanFlag = uploadImagePanFlag = false;
            UploadBtnValidation();
            UpdateFlagStatus();
        }

        /// <summary>
        /// Rewrites the text only when it is not already uppercase. SetText raises the change event
        /// again, but the second pass finds "ABC" equal to its uppercase form and stops, so typing
        /// "abc" ends as "ABC" without looping. The cursor is then moved to the end.
        /// </summary>
        private void EditTextToUpperCase(object s)
        {
            string text = ((EditText)s).Text;
            if (!text.Equals(text.ToUpper()))
            {
                text = text.ToUpper();
                ((EditText)s).SetText(text.ToCharArray(), 0, text.Length);
            }

            ((EditText)s).SetSelection(((EditText)s).Text.Length);
        }

        //pan_card button clicks
        private void TxtPanNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(((TextView)(EditText)sender).Text))
            {
                edititextPanFlag = true;
            }
            else
            {
                edititextPanFlag = false;
            }

            UploadBtnValidation();
        }

        /// <summary>
        /// Enables the upload button at full opacity only when both the PAN text and an image are
        /// present. Otherwise it disables the button, dims it to 0.6 and clears the error text.
        /// </summary>
        private void UploadBtnValidation()
        {
            if (edititextPanFlag && uploadImagePanFlag)
            {
                txtUploadpan.Enabled = true;
                txtUploadpan.Alpha = 1;
            }
            else
            {
                txtUploadpanError.Text = string.Empty;
                txtUploadpan.Enabled = false;
                txtUploadpan.Alpha = 0.6f;
            }
        }

        /// <summary>
        /// tab and picside must be set before the picker opens, because OnActivityResult reads them
        /// when the result returns.
        /// </summary>
        private void LlPanGallery_Click(object sender, EventArgs e)
        {
            tab = "gallery";
            picside = "front";
            Utility.OpenDocument(this, requestcode, null);
        }

        /// <summary>
        /// Hands OpenCamera to the activity before asking for camera permission; the camera itself
        /// is opened only through that callback, never directly from here.
        /// </summary>
        private void LlPanTakePhoto_Click(object sender, EventArgs e)
        {
            try
            {
                if (Activity != null)
                {
                    ((CashierActivity)Activity).onCameraAllowCallback = new Action(this.OpenCamera);
                    ((CashierActivity)Activity).RequestCameraPermission();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "PanTakePhoto");
            }
        }

        /// <summary>
        /// Has Utility.GetFileUrl fill photoFile and its uri. The "output" extra tells the capture
        /// activity to write the full image there, and OnActivityResult later reads that same
        /// photoFile. If no app can handle the capture intent, a snackbar is shown instead.
        /// </summary>
        private void OpenCamera()
        {
            tab = "camera";
            picside = "front";
            Android.Net.Uri uri;
            Utility.GetFileUrl(base.Activity, out this.photoFile, out uri);
            Intent intent = new Intent("android.media.action.IMAGE_CAPTURE");
            intent.PutExtra("output", uri);
            if (intent.ResolveActivity(((Context)base.Activity).PackageManager) != null)
            {
                this.StartActivityForResult(intent, this.cameracode);
            }
            else
            {
                ShowCustomToast("You don't have Camera.");
            }
        }

        /// <summary>
        /// Checks that the trimmed PAN ends with five uppercase letters, four digits and one
        /// uppercase letter. For example, "ABCDE1234F" passes, while "ABCD1234F" fails, shows the
        /// error border and message, and stops. A valid number is passed with the "pan" type and
        /// the upload endpoint to the base StartUpload.
        /// </summary>
        private void TxtUploadpan_Click(object sender, EventArgs e)
        {
            Regex regex = new Regex(@"([A-Z]){5}([0-9]){4}([A-Z]){1}$");
            if (string.IsNullOrEmpty(txtPanNo.Text.Trim()) || !regex.IsMatch(txtPanNo.Text.Trim()))
            {
                Drawable drw = Context.Resources.GetDrawable(Resource.Drawable.textbox_panno_border);
                txtPanNo.Background = drw;
                txtUploadpanError.Visibility = ViewStates.Visible;
                return;
            }
            else
            {
                Drawable drw = Context.Resources.GetDrawable(Resource.Drawable.panno_textbox_border_normal);
                txtPanNo.Background = drw;
                txtUploadpanError.Visibility = ViewStates.Gone;
            }

            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "TxtUploadpan_Click", "Starting pan upload.", "MyAccountProfile");
            this.StartUpload("pan", txtPanNo.Text.Trim(), GlobalApp.Current.NodeAPI + "api/v1/redeem/user/pan/upload");
        }

        /// <summary>
        /// Removes the chosen image: it clears both stored paths, restores the upload area and
        /// disables the button until another image is picked.
        /// </summary>
        private void ImgPanClose_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ImgPanClose_Click", "Removed selected image.", "MyAccountProfile");
            if (GlobalApp.Current.UploadDocEntity != null)
            {
                GlobalApp.Current.UploadDocEntity.filePath = null;
                GlobalApp.Current.UploadDocEntity.filePath2 = null;
            }

            llPanPreview.Visibility = ViewStates.Gone;
            llPanUpload.Visibility = ViewStates.Visible;
            uploadImagePanFlag = false;
            imgPanPreview.SetImageDrawable(null);
            UploadBtnValidation();
        }

        /// <summary>
        /// Fetches the PAN details on the UI thread and hides the default loader when the response
        /// arrives. "verified" or "pending", in any case, shows the status panel with the number
        /// and the status, capitalised and coloured green or amber; any other status, failed call
        /// or missing data shows the upload form. OnVerified runs only on non-initial calls, e.g.
        /// "Pending" with isInitialCall false calls OnVerified("pending", false).
        /// </summary>
        public override void GetStatusList(bool isInitialCall = true)
        {
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "GetStatusList", "PAN status api called.", "MyAccountProfile");
            RequireActivity().RunOnUiThread(() =>
            {
                LobbyController.Current.CommonNodeApiCall<PanListResponse>("api/v1/redeem/user/pan/details", (obj) =>
                {
                    HideDefaultloader();
                    if (obj != null && obj.code == 200 && obj.data != null)
                    {
                        if (obj.data.status.ToLower() == "verified" || obj.data.status.ToLower() == "pending")
                        {
                            ShowPanUpload(true);

                            txtPanCardNo.Text = obj.data.panNumber;
                            txtPanStatus.Text = Utility.FirstCharToUpper(obj.data.status);
                            txtPanStatus.SetTextColor(obj.data.status.ToLower() == "verified" ? Color.ParseColor("#28b71c") : Color.ParseColor("#d28721"));
                            if ((obj.data.status.ToLower() == "verified" || obj.data.status.ToLower() == "pending") && !isInitialCall)
                            {
                                OnVerified(obj.data.status.ToLower(), false);
                            }
                        }
                        else
                        {
                            ShowPanUpload(false);
                        }
                    }
                    else
                    {
                        //Not Uploaded
                        ShowPanUpload(false);
                    }
                });
            });
        }

        /// <summary>
        /// The parameter hides the field of the same name; true shows the status panel and hides
        /// the upload form, false does the reverse.
        /// </summary>
        private void ShowPanUpload(bool isPanVerified)
        {
            llPanVerifyResponse.Visibility = isPanVerified ? ViewStates.Visible : ViewStates.Gone;
            llPanVerify.Visibility = !isPanVerified ? ViewStates.Visible : ViewStates.Gone;
        }

        #endregion PAN Upload

        #region KYC Upload

        public void Txtkyctab_Click(object sender, EventArgs e)
        {
            ShowKycSection();
        }

        /// <summary>
        /// Shows the KYC container and sizes it like the PAN tab. On the UI thread it creates a
        /// KycuploadFragment in llKycVerifyOuter if none is there, with a back stack entry and
        /// fade. An existing KYC fragment instead receives the current isPanVerified and resets its
        /// UI. isPanVerified is whatever the last UpdateFlagUI stored.
        /// </summary>
        public void ShowKycSection()
        {
            if (GameApplication.Current.CashierActivity == null)
            {
                return;
            }

            HideDefaultloader();
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowKycSection", "Going to kyc screen", "MyAccountProfile");
            ResetInnerTabs();
            selectOuterTab("txtkyctab");
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            param.Height = this.Resources.GetDimensionPixelSize(Resource.Dimension.px444);
            int margin = this.Resources.GetDimensionPixelSize(Resource.Dimension.px10);
            param.SetMargins(margin, margin, margin, 0);
            llDocContainer.LayoutParameters = param;
            llKycVerifyOuter.Visibility = ViewStates.Visible;
            try
            {
                ((CashierActivity)Activity).RunOnUiThread(new Action(() =>
                {
                    Android.Support.V4.App.Fragment fragmentById = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.llKycVerifyOuter);

                    if (fragmentById == null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowKycSection", "Going to open new kyc screen", "MyAccountProfile");
                        Android.Support.V4.App.FragmentTransaction fragmentTransaction = Activity.SupportFragmentManager.BeginTransaction();
                        kycuploadFragment = new KycuploadFragment(isPanVerified, this);
                        fragmentTransaction.Replace(Resource.Id.llKycVerifyOuter, kycuploadFragment, CashierActivity.BankingState.KYC.ToString());
                        fragmentTransaction.SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentFade);
                        fragmentTransaction.AddToBackStack(null);
                        fragmentTransaction.Commit();
                    }
                    else
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowKycSection", "Update existing kyc screen", "MyAccountProfile");
                        if (fragmentById is KycuploadFragment)
                        {
                            ((KycuploadFragment)fragmentById).SetVerifyFlag(isPanVerified);
                            ((KycuploadFragment)fragmentById).ResetUi();
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "ShowKycSection");
            }
        }

        #endregion KYC Upload

        #region Selfi Upload

        public void Txtselfietab_Click(object sender, EventArgs e)
        {
            ShowSelfieSection();
        }

        /// <summary>
        /// Like ShowKycSection, but the container gets margins on all four sides and no fixed
        /// height. The selfie fragment receives both the PAN and KYC verified flags. The fragment
        /// lookup runs directly rather than through RunOnUiThread.
        /// </summary>
        public void ShowSelfieSection()
        {
            if (GameApplication.Current.CashierActivity == null)
            {
                return;
            }

            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowSelfieSection", "Going to Selfie Upload screen", "MyAccountProfile");
            ResetInnerTabs();
            selectOuterTab("txtselfietab");
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            int margin = this.Resources.GetDimensionPixelSize(Resource.Dimension.px10);
            param.SetMargins(margin, margin, margin, margin);
            llDocContainer.LayoutParameters = param;
            llSelfieVerify.Visibility = ViewStates.Visible;

            Android.Support.V4.App.Fragment fragmentById = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.llSelfieVerify);

            if (fragmentById == null)
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowSelfieSection", "Show new selfie screen", "MyAccountProfile");
                Android.Support.V4.App.FragmentTransaction fragmentTransaction = Activity.SupportFragmentManager.BeginTransaction();
                selfieuploadFragment = new SelfieuploadFragment(isPanVerified, isKycVerified, this);
                fragmentTransaction.Replace(Resource.Id.llSelfieVerify, selfieuploadFragment, CashierActivity.BankingState.SELFIE.ToString());
                fragmentTransaction.SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentFade);
                fragmentTransaction.AddToBackStack(null);
                fragmentTransaction.Commit();
            }
            else
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowSelfieSection", "Update existing selfie screen", "MyAccountProfile");
                if (fragmentById is SelfieuploadFragment)
                {
                    ((SelfieuploadFragment)fragmentById).SetVerifyFlag(isPanVerified, isKycVerified);
                    ((SelfieuploadFragment)fragmentById).ResetUi();
                }
            }
        }

        #endregion Selfi Upload

        /// <summary>
        /// Shows a long snackbar on the UI thread; an empty or null message shows nothing. The
        /// action label is "CLOSE" unless btnText is given. A btnText of "NEXT", in any case, opens
        /// the KYC tab instead of calling btnClick; e.g. ("PAN uploaded", "Next") opens KYC when
        /// tapped. The message wraps to at most five lines.
        /// </summary>
        public override void ShowCustomToast(string textMsg, string btnText = "", Action btnClick = null)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(textMsg))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "ShowCustomToast", "Starting custom toast:" + textMsg, "MyAccountProfile");
                        var lblError = Snackbar.Make(vwPopUp, textMsg, Snackbar.LengthLong).SetAction(string.IsNullOrEmpty(btnText) ? "CLOSE" : btnText, (view) =>
                        {
                            if (btnText.ToUpper() == "NEXT")
                            {
                                ShowKycSection();
                            }
                            else
                            {
                                btnClick?.Invoke();
                            }
                        });
                        (lblError as Snackbar).SetActionTextColor((int)Color.ParseColor("#c82621"));
                        var textView = (TextView)lblError.View.FindViewById(Resource.Id.snackbar_text);
                        textView.SetTextColor(Color.White);
                        textView.SetMaxLines(5);
                        textView.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);
                        lblError.Show();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "ShowCustomToast");
                }
            });
        }

        #region New Kyc Upload Changes

        /// <summary>
        /// Shows the web container and loads the URL into wvProfile, with JavaScript, DOM storage
        /// and file access on, no cache, no zoom, and the "txn" JavaScript interface. The header is
        /// always set to "MY PROFILE".
        /// </summary>
        private void LoadWebView(string url)
        {
            txtBankingHeader.Text = "MY PROFILE";
            llWebViewContainer.Visibility = ViewStates.Visible;
            wvProfile.SetWebViewClient(new CommonWebViewClient(Activity, null));
            WebSettings webSettings = wvProfile.Settings;
            webSettings.JavaScriptEnabled = true;
            webSettings.AllowFileAccess = true;
            webSettings.DomStorageEnabled = true;
            webSettings.CacheMode = CacheModes.NoCache;
            wvProfile.AddJavascriptInterface(new CashierActivity.MyAccountnewJsInterface(this.Context, null, null), "txn");
            webSettings.SetRenderPriority(WebSettings.RenderPriority.High);
            webSettings.SetSupportZoom(false);
            wvProfile.HorizontalScrollBarEnabled = false;
            wvProfile.LoadUrl(url);
        }

        /// <summary>
        /// Builds the page address as WebPageUrl followed by cashierUrl and the personal-details
        /// path, with token, buy and did query values taken from the global session, application
        /// key and device id.
        /// </summary>
        public void TxtPersonalDetails_Click(object sender, EventArgs e)
        {
            ResetTabs();
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "TxtPersonalDetails_Click", "Show personal details", "MyAccountProfile");
            llMainOuter.Visibility = ViewStates.Visible;
            selectOuterTab("txtPersonalDetails");
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            int margin = this.Resources.GetDimensionPixelSize(Resource.Dimension.px10);
            param.SetMargins(margin, margin, margin, margin);
            llDocContainer.LayoutParameters = param;

            var url = string.Format("{0}" + GlobalApp.Current.cashierUrl + "/personal-details?token={1}&buy={2}&did={3}", GlobalApp.Current.WebPageUrl, GlobalApp.Current.NodeSessionId, GlobalApp.Current.CommonApplicationKey, GlobalApp.Current.DeviceId);
            LogManager.WriteToFile("selectedTab: txtPersonalDetails");
            LoadWebView(url);
        }

        /// <summary>
        /// Same frame as personal details, but it loads the add-bank withdrawal page with the same
        /// three query values.
        /// </summary>
        public void TxtWithdrawMethod_Click(object sender, EventArgs e)
        {
            ResetTabs();
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "TxtWithdrawMethod_Click", "Show withdraw method", "MyAccountProfile");
            llMainOuter.Visibility = ViewStates.Visible;
            selectOuterTab("txtWithdrawMethod");
            LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            int margin = this.Resources.GetDimensionPixelSize(Resource.Dimension.px10);
            param.SetMargins(margin, margin, margin, margin);
            llDocContainer.LayoutParameters = param;

            var url = string.Format("{0}" + GlobalApp.Current.cashierUrl + "/withdrawal-method/add-bank?token={1}&buy={2}&did={3}", GlobalApp.Current.WebPageUrl, GlobalApp.Current.NodeSessionId, GlobalApp.Current.CommonApplicationKey, GlobalApp.Current.DeviceId);
            LogManager.WriteToFile("selectedTab: txtWithdrawMethod");
            LoadWebView(url);
        }

        /// <summary>
        /// Uses its own WebView and container. It hides llMainOuter, which holds the profile tabs,
        /// shows only the stats container, and sets the header to "MY STATS".
        /// </summary>
        public void LoadMyStatsWebView()
        {
            txtBankingHeader.Text = "MY STATS";
            ResetTabs();
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "LoadMyStatsWebView", "Show stats", "MyAccountProfile");
            var url = string.Format("{0}" + GlobalApp.Current.cashierUrl + "/mystats?token={1}&buy={2}&did={3}", GlobalApp.Current.WebPageUrl, GlobalApp.Current.NodeSessionId, GlobalApp.Current.CommonApplicationKey, GlobalApp.Current.DeviceId);
            llMainOuter.Visibility = ViewStates.Gone;
            llCashierMyStats.Visibility = ViewStates.Visible;
            wvCashierMyStats.SetWebViewClient(new CommonWebViewClient(Activity, null));
            WebSettings webSettings = wvCashierMyStats.Settings;
            webSettings.JavaScriptEnabled = true;
            webSettings.AllowFileAccess = true;
            webSettings.DomStorageEnabled = true;
            webSettings.CacheMode = CacheModes.NoCache;
            wvCashierMyStats.AddJavascriptInterface(new CashierActivity.MyAccountnewJsInterface(this.Context, null, null), "txn");
            webSettings.SetRenderPriority(WebSettings.RenderPriority.High);
            webSettings.SetSupportZoom(false);
            wvCashierMyStats.HorizontalScrollBarEnabled = false;
            wvCashierMyStats.LoadUrl(url);
        }

        private void ImgBankingBack_Click(object sender, EventArgs e)
        {
            if (Activity != null)
            {
                ((CashierActivity)Activity).onBackPress();
            }
        }

        #endregion New Kyc Upload Changes

        /// <summary>
        /// Shows the default loader on the UI thread and requests the KYC status. The callback
        /// stores the flags and updates the ticks, then calls GetStatusList, whose response hides
        /// the loader. The flags are set first, so the PAN check and any child fragment opened
        /// after it see current values.
        /// </summary>
        public override void UpdateFlagStatus(bool isInitialCall = true)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                ShowDefaultloader();
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "UpdateFlagStatus", "Update verified flags.", "MyAccountProfile");
                LobbyController.Current.CommonNodeApiCall<KycStatusResponse>("api/v1/redeem/user/kyc/status", (obj) =>
                {
                    try
                    {
                        UpdateFlagUI(obj);
                        this.GetStatusList(isInitialCall);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "UpdateFlagStatus");
                    }
                });
            });
        }

        /// <summary>
        /// A failed or empty response keeps the previous flags but still refreshes the ticks.
        /// Unverified ticks are made Invisible rather than Gone, so the tab layout keeps its
        /// spacing.
        /// </summary>
        public void UpdateFlagUI(NodeCommonModel<KycStatusResponse> obj)
        {
            try
            {
                if (obj != null && obj.code == 200 && obj.data != null)
                {
                    isPanVerified = obj.data.isPanVerified;
                    isKycVerified = obj.data.isKycVerified;
                    isSelfiVerified = obj.data.isSelfieVerified;
                }

                imgpantick.Visibility = isPanVerified ? ViewStates.Visible : ViewStates.Invisible;
                imgkyctick.Visibility = isKycVerified ? ViewStates.Visible : ViewStates.Invisible;
                imgselfietick.Visibility = isSelfiVerified ? ViewStates.Visible : ViewStates.Invisible;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "UpdateFlagUI");
            }
        }

        /// <summary>
        /// Hides the account progress bar and the please-wait panel; each is skipped if its view
        /// was not found.
        /// </summary>
        public void HideLoaders()
        {
            if (pcAccount != null)
            {
                pcAccount.Visibility = ViewStates.Gone;
            }

            if (llPleaseWaitAccount != null)
            {
                llPleaseWaitAccount.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// After a 500 ms delay, ORs the stable, fullscreen, hide-navigation and immersive-sticky
        /// flags onto the window's current system UI flags, so flags already set are kept.
        /// </summary>
        public void ImmersiveMode()
        {
            this.handler = new Handler();
            this.handler.PostDelayed(delegate
            {
                try
                {
                    View decorView = ((Activity)base.RequireActivity()).Window.DecorView;
                    int num = (int)decorView.SystemUiVisibility;
                    num |= (int)Android.Views.SystemUiFlags.LayoutStable;
                    num |= (int)Android.Views.SystemUiFlags.LayoutHideNavigation;
                    num |= (int)Android.Views.SystemUiFlags.LayoutFullscreen;
                    num |= (int)Android.Views.SystemUiFlags.HideNavigation;
                    num |= (int)Android.Views.SystemUiFlags.Fullscreen;
                    num |= (int)Android.Views.SystemUiFlags.ImmersiveSticky;
                    decorView.SystemUiVisibility = (Android.Views.StatusBarVisibility)num;
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ImmersiveMode()");
                }
            }, 500L);
        }

        /// <summary>
        /// Shows the please-wait panel with the upload wording; nothing happens before the view
        /// exists.
        /// </summary>
        public override void Show60Secloader()
        {
            if (llPleaseWaitAccount != null)
            {
                llPleaseWaitAccount.Visibility = ViewStates.Visible;
                txtUploadText.Text = "Uploading Documents...";
                txtUploadTimeText.Text = "It may take up to 60 seconds.";
            }
        }

        /// <summary>
        /// Same panel as Show60Secloader, with the verification wording and the 20-second hint.
        /// </summary>
        public override void Show20Secloader()
        {
            if (llPleaseWaitAccount != null)
            {
                llPleaseWaitAccount.Visibility = ViewStates.Visible;
                txtUploadText.Text = "Verifying...";
                txtUploadTimeText.Text = "It may take up to 20 seconds.";
            }
        }

        public override void ShowDefaultloader()
        {
            if (llPleaseWaitDefault != null)
            {
                llPleaseWaitDefault.Visibility = ViewStates.Visible;
            }
        }

        public override void HideDefaultloader()
        {
            LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "HideDefaultloader", "HideDefaultloader called.", "MYPROFILE");
            if (llPleaseWaitDefault != null)
            {
                llPleaseWaitDefault.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Shows the panel and both text lines but leaves their text as last set by one of the
        /// loaders above.
        /// </summary>
        public void Showloader()
        {
            if (llPleaseWaitAccount != null)
            {
                llPleaseWaitAccount.Visibility = ViewStates.Visible;
                txtUploadText.Visibility = ViewStates.Visible;
                txtUploadTimeText.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it can be called from network callbacks. It hides both the
        /// please-wait panel and the default loader.
        /// </summary>
        public override void Hideloader()
        {
            RequireActivity().RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, "Hideloader", "Hideloader called.", "MYPROFILE");
                    if (llPleaseWaitAccount != null)
                    {
                        llPleaseWaitAccount.Visibility = ViewStates.Gone;
                    }

                    HideDefaultloader();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "Hideloader");
                }
            });
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Clears the shared instance, so newInstance does not return a destroyed fragment.
            instance = null;
        }
    }
}
