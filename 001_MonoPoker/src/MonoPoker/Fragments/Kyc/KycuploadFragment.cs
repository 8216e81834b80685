/*
 * Drives a KYC document screen hosted by the cashier activity. It first asks the server whether
 * PAN is verified, then shows one of three things: a prompt linking back to the PAN step, the list
 * of documents already submitted, or an upload panel. In the upload panel the user picks a
 * document type from a spinner filled by the server, types a document number and attaches front
 * and back images from the gallery or the camera. OnActivityResult stores the chosen paths on the
 * shared GlobalApp.Current.UploadDocEntity, and three boolean flags gate the upload button through
 * UploadBtnValidation. An aadhar type instead requests a capture link and opens it in a custom
 * tab; returning from that tab runs the status check again.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Helpers;
using MonoPoker.Fragments.Cashier;
using Android.Text.Method;
using Android.Graphics;
using Android.Support.CustomTabs;
using MonoPoker.Priridor.common;
using Android.Support.Design.Widget;
using Android.Provider;
using MonoPoker.Utilities;
using FileInfo = System.IO.FileInfo;
using MonoPoker.Global;
using Android.Net;
using Android.Text;
using MonoPoker.Priridor.entities;
using Android.Text.Style;
using MonoPoker.Controllers;
using Android.Webkit;
using MonoPoker.Adapters;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;

namespace MonoPoker.Fragments.Kyc
{
    /// <summary>
    /// Uses clickListner, isAadharVerification, BindSocketEvent, StartUpload and OnVerified from
    /// BaseKYCFragment. ShowCustomToast, GetStatusList, UpdateFlagStatus, DisposeChromeTabs and the
    /// loader methods below are overrides of that base type.
    /// </summary>
    public class KycuploadFragment : BaseKYCFragment
    {
        /// <summary>
        /// Seeded by the constructor and replaced by the server's isPanVerified whenever
        /// UpdateFlagStatus gets a 200 response. While it is false, the not-verified prompt is
        /// shown instead of the document list or the upload panel.
        /// </summary>
        bool _isPanVerified;

        public Action<bool> showSelfieSection;
        /// <summary>
        /// Stores the PAN flag and the listener that the clickable spans and the snackbar NEXT
        /// action call into.
        /// </summary>
        public KycuploadFragment(bool isPanVerified, IKYCListner clickListner)
        {
            SetVerifyFlag(isPanVerified);
            this.clickListner = clickListner;
        }

        public void SetVerifyFlag(bool isPanVerified)
        {
            _isPanVerified = isPanVerified;
        }

        /// <summary>
        /// Leaves _isPanVerified false and clickListner at its default. UpdateFlagStatus later
        /// overwrites the flag from the server when its call succeeds.
        /// </summary>
        public KycuploadFragment() : base() { }

        /// <summary>
        /// Size cap in megabytes, compared against byte lengths as 1048576 * 4.9 = 5,138,022.4
        /// bytes. A camera photo above it is compressed, while a gallery file above it is rejected.
        /// </summary>
        private const float MaxFileSizeInMb = 4.9f;

        /// <summary>
        /// Set only by the gallery branch of OnActivityResult and not cleared by ResetUIControl, so
        /// it keeps describing the last gallery file across later camera results and resets.
        /// </summary>
        private FileInfo fileinfo;
        private Android.Net.Uri uri;

        /// <summary>
        /// Full document-type records from the server. ShowUploadPanel and the spinner handler map
        /// the spinner's display text back to an entry here by matching dispName.
        /// </summary>
        List<KycDropDown> kycDocList;
        KycDropDown selectedKyc;
        /// <summary>
        /// Spinner rows: each kycDocList dispName with a placeholder inserted at index 0, so
        /// spinner position n corresponds to kycDocList[n - 1]. It stays null until GetKycDropDown
        /// succeeds, and BindKycDropDown treats null as the signal to fetch.
        /// </summary>
        List<string> kycLocalDocList;

        Spinner spKycDocType;
        ArrayAdapter docListAdapter;

        LinearLayout llKycNotVerifiedMsg,
            llInnerkycUpload, llKycVerify, llKycUpload,
            llKycFrontPhoto, llKycFrontPhotoCamera,
            llKycBackPhoto, llKycBackPhotoCamera,
            llKycVerifyResponse, llAadharWeb;

        EditText txtDocNo;

        RelativeLayout rlFrontImg, rlFrontImgPreview;
        RelativeLayout rlBackImg, rlBackImgPreview;

        ImageView imgKycPreview1, imgKycPreview2, imgKycClose, imgKycCloseBack;
        TextView txtUploadKyc, txtKycDocNo,
            txtKycType, txtKycDocStatus, txtKycNotVerifiedMsg,
            txtkycOptional, txtKycImgNote, txtPdfFile1, txtPdfFile2;
        WebView wvAadharVerify;
        ListView listKyc;

        WeakReference activity;
        Android.Graphics.Typeface NunitoSansRegular;
        Android.Graphics.Typeface NunitoSansBold;
        Android.Graphics.Typeface NunitoSansSemiBold;

        View vwKycUpload;

        /// <summary>
        /// Allowed gallery extensions, compared against the lowercased FileInfo.Extension, which
        /// includes the leading dot. Camera photos never pass through this check.
        /// </summary>
        private string[] extensions = { ".jpg", ".jpeg", ".png", ".pdf" };

        /// <summary>
        /// Request codes passed to the document picker and to StartActivityForResult.
        /// OnActivityResult matches them to tell gallery, camera and custom-tab results apart.
        /// </summary>
        private int requestcode = 52;

        private int cameracode = 100;

        private int customchromecode = 101;

        /// <summary>
        /// The side the pending pick belongs to, "front" or "back". In OnActivityResult any value
        /// other than "front", including the initial empty string, routes the path to filePath2,
        /// but only "front" or "back" refreshes a preview.
        /// </summary>
        string picside = string.Empty;

        /// <summary>
        /// Upload-button gates: document number non-empty, front image present, back image present.
        /// spinnerValidFlag is tracked alongside them, but UploadBtnValidation reads only the other
        /// three.
        /// </summary>
        bool edititextFlag, spinnerValidFlag, uploadFrontImageFlag, uploadBackImageFlag;

        /// <summary>
        /// Destination of the camera capture, filled by Utility.GetFileUrl in OpenCamera.
        /// OnActivityResult reads its length and path when the camera result returns, so it must be
        /// set before that result arrives.
        /// </summary>
        Java.IO.File photoFile;

        CustomTabsIntent.Builder customIntent;

        /// <summary>
        /// Last source chosen for the front (tab1) and back (tab2) slot, "gallery" or "camera". A
        /// slot's preview is refreshed only once its tab is set, and the "camera" value keeps the
        /// pdf label from appearing.
        /// </summary>
        string tab1 = string.Empty;
        string tab2 = string.Empty;
        /// <summary>
        /// Keeps a weak reference to the host cast with as, so it is null for a host that is not a
        /// CashierActivity. It also loads the three typefaces once, before OnCreateView, so that
        /// BindInfo and ShowCustomToast can apply them.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            activity = new WeakReference(Activity as CashierActivity);
            NunitoSansRegular = Android.Graphics.Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-Regular.ttf");
            NunitoSansBold = Android.Graphics.Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-Bold.ttf");
            NunitoSansSemiBold = Android.Graphics.Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-SemiBold.ttf");
        }

        /// <summary>
        /// Inflates the layout with no parent, gives it match-parent layout params, then binds it
        /// through BindInfo. Any exception is swallowed, so the returned view may be null or only
        /// partly bound.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            try
            {
                LinearLayout.LayoutParams paramsLand = new LinearLayout.LayoutParams(
                LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                vwKycUpload = ((Activity)Activity).LayoutInflater.Inflate(Resource.Layout.fragment_kycupload, null);
                vwKycUpload.LayoutParameters = paramsLand;

                BindInfo();
            }
            catch (Exception Ex) { }
            return vwKycUpload;
        }

        /// <summary>
        /// Works in two stages. First, for the gallery or camera code, it resolves a file path into
        /// UploadDocEntity and decodes a bitmap. Then, for the side picside names, it either shows
        /// the preview or clears that slot and its path, and re-runs UploadBtnValidation. A
        /// cancelled pick (result code other than -1) leaves bitmap null, so the second stage
        /// clears the slot. Exceptions are logged and leave the UI as it was.
        /// </summary>
        public override void OnActivityResult(int returnCode, int resultCode, Intent data)
        {
            Android.Graphics.Bitmap bitmap = null;
            string uploadpath = "";
            string imagePath = "";
            try
            {

                // -1 is Activity.Result.Ok. photoFile must already have been set by OpenCamera,
                // since its length is read here.
                if (returnCode == cameracode && resultCode == -1)
                {
                    LogManager.WriteToFile(LogManager.LogTags.KYC, "OnActivityResult", "camera image selected.", "KYC");
                    if (GlobalApp.Current.UploadDocEntity == null)
                    {
                        GlobalApp.Current.UploadDocEntity = new UploadDocuments();
                    }
                    // Oversize camera photos are compressed rather than rejected. For example, a
                    // 6,000,000-byte photo exceeds 5,138,022.4 and goes through
                    // Utility.CompressFileStream, while a 3,000,000-byte photo keeps its original
                    // path and imagePath stays empty.
                    if (photoFile.Length() > 1048576 * MaxFileSizeInMb)
                    {
                        imagePath = Utility.CompressFileStream(photoFile.AbsolutePath);
                        if (picside == "front")
                        {
                            GlobalApp.Current.UploadDocEntity.filePath = imagePath;
                        }
                        else
                        {
                            GlobalApp.Current.UploadDocEntity.filePath2 = imagePath;
                        }

                    }
                    // Falls back to the raw capture path when no compression happened or
                    // compression returned an empty path. This assignment overrides the one made
                    // in the block above.
                    uploadpath = !string.IsNullOrEmpty(imagePath) ? imagePath : photoFile.AbsolutePath;
                    if (picside == "front")
                    {
                        GlobalApp.Current.UploadDocEntity.filePath = uploadpath;
                    }
                    else
                    {
                        GlobalApp.Current.UploadDocEntity.filePath2 = uploadpath;
                    }
                    // Decoded from the final path, so the preview shows the compressed file
                    // whenever one was produced.
                    bitmap = Android.Graphics.BitmapFactory.DecodeFile(uploadpath);
                }
                else if (returnCode == requestcode && resultCode == -1)
                {
                    LogManager.WriteToFile(LogManager.LogTags.KYC, "OnActivityResult", "gallery image selected.", "KYC");
                    Android.Net.Uri imageUri = null;
                    if (data != null)
                    {
                        imageUri = data.Data;
                        bitmap = Android.Provider.MediaStore.Images.Media.GetBitmap(this.Context.ContentResolver, imageUri);
                        // Utility.getPathFromURI turns the content URI into a filesystem path so
                        // that the size and extension can be read through FileInfo.
                        fileinfo = new FileInfo(Utility.getPathFromURI(this.Context, imageUri));
                        if (GlobalApp.Current.UploadDocEntity == null)
                        {
                            GlobalApp.Current.UploadDocEntity = new UploadDocuments();
                        }
                        // Either test rejects the file. For example, a ".heic" file of any size or
                        // a 6 MB ".jpg" both get the same imageSizeError toast. The early return
                        // skips the preview stage, so the slot keeps whatever it showed before.
                        if (!extensions.Contains(fileinfo.Extension.ToLower()) || fileinfo.Length > 1048576 * MaxFileSizeInMb)
                        {
                            Toast.MakeText(this.Context, MsgConstant.imageSizeError, ToastLength.Short).Show();
                            return;
                        }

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
                        // With no data the pick is treated as failed and both side paths are
                        // cleared, not only the side being picked.
                        Toast.MakeText(this.Context, "File not found. please check.", ToastLength.Short).Show();
                        if (GlobalApp.Current.UploadDocEntity != null)
                        {
                            GlobalApp.Current.UploadDocEntity.filePath = null;
                            GlobalApp.Current.UploadDocEntity.filePath2 = null;
                        }
                    }
                }
                else if (returnCode == customchromecode)
                {
                    UpdateFlagStatus(true);
                }
                // Front preview stage: runs only once a front source has been chosen and the
                // pending side is "front".
                if (tab1 == "gallery" || tab1 == "camera")
                {
                    if (picside == "front")
                    {
                        // A pdf gets a placeholder icon and its file name instead of a bitmap
                        // preview. The camera test stops fileinfo left over from an earlier
                        // gallery pick from labelling a camera photo as a pdf.
                        if (fileinfo != null && fileinfo.Extension.ToLower() == ".pdf" && tab1 != "camera")
                        {
                            bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.pdfIcon);
                            txtPdfFile1.Visibility = ViewStates.Visible;
                            txtPdfFile1.Text = fileinfo.Name;
                        }
                        else
                        {
                            txtPdfFile1.Visibility = ViewStates.Gone;
                        }
                        // A null bitmap here means the pick failed or was cancelled. The slot is
                        // reset and its path dropped, which keeps uploadFrontImageFlag and
                        // UploadDocEntity.filePath in step.
                        if (bitmap != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.KYC, "OnActivityResult", "Set front image on ui.", "KYC");
                            rlFrontImgPreview.Visibility = ViewStates.Visible;
                            rlFrontImg.Visibility = ViewStates.Gone;
                            uploadFrontImageFlag = true;
                            if (fileinfo != null && fileinfo.Extension.ToLower() == ".pdf")
                            {
                                // ScaleType.Center shows the pdf icon unscaled in the middle of
                                // the preview.
                                imgKycPreview1.SetScaleType(ImageView.ScaleType.Center);
                            }
                            imgKycPreview1.SetImageBitmap(bitmap);
                        }
                        else
                        {
                            rlFrontImg.Visibility = ViewStates.Visible;
                            rlFrontImgPreview.Visibility = ViewStates.Gone;
                            imgKycPreview1.SetImageDrawable(null);
                            uploadFrontImageFlag = false;
                            if (GlobalApp.Current.UploadDocEntity != null)
                            {
                                GlobalApp.Current.UploadDocEntity.filePath = null;
                            }
                        }
                        UploadBtnValidation();
                    }
                }
                // Back preview stage, the mirror of the front one, using tab2, txtPdfFile2,
                // imgKycPreview2, uploadBackImageFlag and filePath2.
                if (tab2 == "gallery" || tab2 == "camera")
                {
                    if (picside == "back")
                    {
                        if (fileinfo != null && fileinfo.Extension.ToLower() == ".pdf" && tab2 != "camera")
                        {
                            bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.pdfIcon);
                            txtPdfFile2.Visibility = ViewStates.Visible;
                            txtPdfFile2.Text = fileinfo.Name;
                        }
                        else
                        {
                            txtPdfFile2.Visibility = ViewStates.Gone;
                        }
                        if (bitmap != null)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.KYC, "OnActivityResult", "Set back image on ui.", "KYC");
                            rlBackImgPreview.Visibility = ViewStates.Visible;
                            rlBackImg.Visibility = ViewStates.Gone;
                            uploadBackImageFlag = true;
                            if (fileinfo != null && fileinfo.Extension.ToLower() == ".pdf")
                            {
                                imgKycPreview2.SetScaleType(ImageView.ScaleType.Center);
                            }
                            imgKycPreview2.SetImageBitmap(bitmap);
                        }
                        else
                        {
                            rlBackImg.Visibility = ViewStates.Visible;
                            rlBackImgPreview.Visibility = ViewStates.Gone;
                            imgKycPreview2.SetImageDrawable(null);
                            uploadBackImageFlag = false;
                            if (GlobalApp.Current.UploadDocEntity != null)
                            {
                                GlobalApp.Current.UploadDocEntity.filePath2 = null;
                            }
                        }
                        UploadBtnValidation();

                    }
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile("OnActivity Error" + e.Message);
                LogManager.WriteToFile(LogManager.LogTags.KYC, e, "OnActivityResult");
            }
        }


        /// <summary>
        /// On the UI thread it looks up every view from the inflated layout, builds the clickable
        /// and styled spans, attaches the event handlers and then calls ResetUi. It must run after
        /// vwKycUpload is inflated, because every later method relies on the fields it assigns.
        /// </summary>
        public void BindInfo()
        {
            Activity.RunOnUiThread(() =>
            {
                // The loader shown here is hidden by ResetUIControl inside ResetUi, then shown
                // again by UpdateFlagStatus until its response arrives.
                ShowDefaultloader();
                llKycNotVerifiedMsg = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycNotVerifiedMsg);
                llInnerkycUpload = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llInnerkycUpload);
                llKycVerify = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycVerify);
                llKycUpload = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycUpload);
                llKycFrontPhoto = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycFrontPhoto);
                llKycFrontPhotoCamera = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycFrontPhotoCamera);
                llKycBackPhoto = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycBackPhoto);
                llKycBackPhotoCamera = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycBackPhotoCamera);
                llKycVerifyResponse = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llKycVerifyResponse);
                llAadharWeb = vwKycUpload.FindViewById<LinearLayout>(Resource.Id.llAadharWeb);

                spKycDocType = vwKycUpload.FindViewById<Spinner>(Resource.Id.spKycDocType);
                rlFrontImg = vwKycUpload.FindViewById<RelativeLayout>(Resource.Id.rlFrontImg);
                rlFrontImgPreview = vwKycUpload.FindViewById<RelativeLayout>(Resource.Id.rlFrontImgPreview);
                rlBackImg = vwKycUpload.FindViewById<RelativeLayout>(Resource.Id.rlBackImg);
                rlBackImgPreview = vwKycUpload.FindViewById<RelativeLayout>(Resource.Id.rlBackImgPreview);


                imgKycPreview1 = vwKycUpload.FindViewById<ImageView>(Resource.Id.imgKycPreview1);
                imgKycPreview2 = vwKycUpload.FindViewById<ImageView>(Resource.Id.imgKycPreview2);
                imgKycClose = vwKycUpload.FindViewById<ImageView>(Resource.Id.imgKycClose);
                imgKycCloseBack = vwKycUpload.FindViewById<ImageView>(Resource.Id.imgKycCloseBack);

                txtUploadKyc = vwKycUpload.FindViewById<TextView>(Resource.Id.txtUploadKyc);
                txtKycDocNo = vwKycUpload.FindViewById<TextView>(Resource.Id.txtKycDocNo);
                txtKycType = vwKycUpload.FindViewById<TextView>(Resource.Id.txtKycType);
                txtKycDocStatus = vwKycUpload.FindViewById<TextView>(Resource.Id.txtKycDocStatus);
                wvAadharVerify = vwKycUpload.FindViewById<WebView>(Resource.Id.wvAadharVerify);

                txtDocNo = vwKycUpload.FindViewById<EditText>(Resource.Id.txtDocNo);
                txtKycNotVerifiedMsg = vwKycUpload.FindViewById<TextView>(Resource.Id.txtKycNotVerifiedMsg);
                // The span code below locates "Click" in this text and styles ten characters from
                // there. Any rewording must keep the exact words "Click here".
                txtKycNotVerifiedMsg.Text = "Please get your PAN verified first to continue with KYC verification .Click here";
                txtkycOptional = vwKycUpload.FindViewById<TextView>(Resource.Id.txtkycOptional);
                txtkycOptional.Text = "Click here to add an another KYC document.(Optional)";

                listKyc = vwKycUpload.FindViewById<ListView>(Resource.Id.listKyc);
                SpannableStringBuilder builderKyc = new SpannableStringBuilder(Html.FromHtml(txtKycNotVerifiedMsg.Text));
                // In this message "Click here" is exactly ten characters, so wordPosKyc + 10
                // covers it. If "Click" were missing, IndexOf returns -1 and the text is left
                // plain.
                int wordPosKyc = builderKyc.ToString().IndexOf("Click");
                if (wordPosKyc != -1)
                {
                    MyClickableSpan panClick = new MyClickableSpan(Context)
                    {
                        Click = delegate
                        {
                            clickListner.ShowPanSection();
                        }
                    };

                    txtKycNotVerifiedMsg.SetHighlightColor(Android.Graphics.Color.Transparent);
                    // Four spans cover the same range: the click target, black text, underline and
                    // bold.
                    builderKyc.SetSpan(panClick, wordPosKyc, wordPosKyc + 10, SpanTypes.ExclusiveExclusive);
                    builderKyc.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Black),
                                       wordPosKyc,
                                       wordPosKyc + 10,
                                       SpanTypes.ExclusiveExclusive);
                    builderKyc.SetSpan(new TextPaint() { UnderlineText = true },
                                       wordPosKyc,
                                       wordPosKyc + 10,
                                       SpanTypes.ExclusiveExclusive);
                    builderKyc.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold),
                                   wordPosKyc,
                                   wordPosKyc + 10,
                                   SpanTypes.ExclusiveExclusive);
                    txtKycNotVerifiedMsg.TextFormatted = builderKyc;
                    // LinkMovementMethod is what routes taps on the text to the ClickableSpan;
                    // without it the span would not react.
                    txtKycNotVerifiedMsg.MovementMethod = LinkMovementMethod.Instance;
                }

                SpannableStringBuilder builder = new SpannableStringBuilder(Html.FromHtml(txtkycOptional.Text));
                int wordPos = builder.ToString().IndexOf("Click");
                if (wordPos != -1)
                {
                    MyClickableSpan kycSpamClick = new MyClickableSpan(Context)
                    {
                        Click = delegate
                        {
                            // Clears the current entry, opens the upload panel for another
                            // document and re-evaluates the button, which stays disabled until the
                            // fields are filled again.
                            ResetUIControl();
                            ShowUploadPanel();
                            UploadBtnValidation();
                        }
                    };

                    txtkycOptional.SetHighlightColor(Android.Graphics.Color.Transparent);
                    builder.SetSpan(kycSpamClick, wordPos, wordPos + 10, SpanTypes.ExclusiveExclusive);
                    builder.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Black),
                                       wordPos,
                                       wordPos + 10,
                                       SpanTypes.ExclusiveExclusive);
                    builder.SetSpan(new TextPaint() { UnderlineText = true },
                                       wordPos,
                                       wordPos + 10,
                                       SpanTypes.ExclusiveExclusive);
                    builder.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold),
                                   wordPos,
                                   wordPos + 10,
                                   SpanTypes.ExclusiveExclusive);
                    txtkycOptional.TextFormatted = builder;
                    txtkycOptional.MovementMethod = LinkMovementMethod.Instance;
                }

                txtKycImgNote = vwKycUpload.FindViewById<TextView>(Resource.Id.txtKycImgNote);
                txtKycImgNote.Text = "Please upload both side of your ID proof image";

                SpannableStringBuilder builderNote = new SpannableStringBuilder(Html.FromHtml(txtKycImgNote.Text));
                // Highlights "ID proof": IndexOf("ID") finds its start and + 8 covers exactly
                // those eight characters.
                int wordNotePos = builderNote.ToString().IndexOf("ID");
                if (wordNotePos != -1)
                {
                    txtKycImgNote.SetHighlightColor(Android.Graphics.Color.Transparent);
                    builderNote.SetSpan(new ForegroundColorSpan(Android.Graphics.Color.Black),
                                       wordNotePos,
                                       wordNotePos + 8,
                                       SpanTypes.ExclusiveExclusive);
                    builderNote.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold),
                                   wordNotePos,
                                   wordNotePos + 8,
                                   SpanTypes.ExclusiveExclusive);
                    txtKycImgNote.TextFormatted = builderNote;
                    txtKycImgNote.MovementMethod = LinkMovementMethod.Instance;
                }

                // Each handler is removed before it is added, so repeated BindInfo calls leave a
                // single subscription per event.
                spKycDocType.ItemSelected -= spKycDocType_ItemSelected;
                spKycDocType.ItemSelected += spKycDocType_ItemSelected;

                txtUploadKyc.Click -= TxtUploadKyc_Click;
                txtUploadKyc.Click += TxtUploadKyc_Click;

                llKycFrontPhoto.Click -= LlKycFrontPhoto_Click;
                llKycBackPhoto.Click -= LlKycBackPhoto_Click;
                llKycFrontPhoto.Click += LlKycFrontPhoto_Click;
                llKycBackPhoto.Click += LlKycBackPhoto_Click;

                llKycFrontPhotoCamera.Click -= LlKycFrontPhotoCamera_Click;
                llKycFrontPhotoCamera.Click += LlKycFrontPhotoCamera_Click;
                llKycBackPhotoCamera.Click -= LlKycBackPhotoCamera_Click;
                llKycBackPhotoCamera.Click += LlKycBackPhotoCamera_Click;

                imgKycClose.Click -= ImgKycClose_Click;
                imgKycClose.Click += ImgKycClose_Click;

                imgKycCloseBack.Click -= ImgKycCloseBack_Click;
                imgKycCloseBack.Click += ImgKycCloseBack_Click;

                txtDocNo.SetImeActionLabel("Done", ImeAction.Done);
                txtDocNo.SetAllCaps(true);
                // These two text handlers are added without removing them first. AfterTextChanged
                // upper-cases the stored text, which re-enters TextChanged. SetAllCaps only
                // changes how the text is displayed, so the stored value comes out upper case only
                // through EditTextToUpperCase.
                txtDocNo.TextChanged += TxtDocNo_TextChanged;
                txtDocNo.AfterTextChanged += delegate (object s, Android.Text.AfterTextChangedEventArgs e)
                {
                    EditTextToUpperCase(s);
                };

                txtKycNotVerifiedMsg.SetTypeface(NunitoSansRegular, Android.Graphics.TypefaceStyle.Normal);
                txtDocNo.SetTypeface(NunitoSansSemiBold, Android.Graphics.TypefaceStyle.Normal);
                txtUploadKyc.SetTypeface(NunitoSansSemiBold, Android.Graphics.TypefaceStyle.Normal);
                txtkycOptional.SetTypeface(NunitoSansRegular, Android.Graphics.TypefaceStyle.Normal);

                txtPdfFile1 = vwKycUpload.FindViewById<TextView>(Resource.Id.txtPdfFile1);
                txtPdfFile1.SetTypeface(NunitoSansSemiBold, Android.Graphics.TypefaceStyle.Normal);
                txtPdfFile2 = vwKycUpload.FindViewById<TextView>(Resource.Id.txtPdfFile2);
                txtPdfFile2.SetTypeface(NunitoSansSemiBold, Android.Graphics.TypefaceStyle.Normal);

                // ResetUi runs last because it touches txtDocNo, the preview views and the
                // spinner, which are all looked up above.
                ResetUi();
            });
        }

        /// <summary>
        /// Rewrites the field only when it differs from its upper-case form. That check stops
        /// SetText from re-triggering AfterTextChanged without end: "ab12" becomes "AB12" once, and
        /// the second pass finds nothing to change. The cursor is then moved to the end of the
        /// text.
        /// </summary>
        private void EditTextToUpperCase(object s)
        {
            String text = ((EditText)s).Text;
            if (!text.Equals(text.ToUpper()))
            {
                text = text.ToUpper();
                ((EditText)s).SetText(text.ToCharArray(), 0, text.Length);
            }

            ((EditText)s).SetSelection(((EditText)s).Text.Length);
        }

        /// <summary>
        /// Restores the normal number-field background, clears all entry state, then binds or
        /// fetches the document types. Finally it asks the server for the verification flags, and
        /// their result decides which panel is shown.
        /// </summary>
        public void ResetUi()
        {
            Drawable dwText = this.Context.Resources.GetDrawable(Resource.Drawable.edit_txt_bg);
            txtDocNo.Background = dwText;
            ResetUIControl();
            UploadBtnValidation();
            BindKycDropDown();
            UpdateFlagStatus(true);
        }

        /// <summary>
        /// Hides all top-level and inner sections, clears the flags and the number, and empties
        /// both image slots through their close handlers. It also drops the shared UploadDocEntity
        /// so the next pick starts a new one. The spinner selection and selectedKyc are left as
        /// they are.
        /// </summary>
        private void ResetUIControl()
        {
            HideDefaultloader();
            ResetTabs();
            ResetInnerTabs();
            edititextFlag = uploadFrontImageFlag = uploadBackImageFlag = spinnerValidFlag = false;
            txtDocNo.Text = string.Empty;
            // Calling the close handlers with null sender and args is how both slots are emptied.
            // Each call logs and re-runs UploadBtnValidation, which leaves the button disabled.
            ImgKycClose_Click(null, null);
            ImgKycCloseBack_Click(null, null);
            GlobalApp.Current.UploadDocEntity = null;
        }

        /// <summary>
        /// Opens the upload panel and sets it up for the spinner's current type. A name containing
        /// "aadhar" hides the number and image section while keeping its space (Invisible) and
        /// enables "Start Verification" directly. Any other type shows the section with an "Upload"
        /// label, and the button keeps whatever Enabled state UploadBtnValidation last set.
        /// </summary>
        private void ShowUploadPanel()
        {
            HideDefaultloader();
            llInnerkycUpload.Visibility = ViewStates.Visible;
            llKycVerifyResponse.Visibility = ViewStates.Gone;
            llKycNotVerifiedMsg.Visibility = ViewStates.Gone;
            llAadharWeb.Visibility = ViewStates.Gone;
            // kycDocList must already be loaded, since Find is called on it directly. At position
            // 0 the text is the placeholder, Find returns null and the non-aadhar layout is used.
            var selectedItem = spKycDocType.GetItemAtPosition(spKycDocType.SelectedItemPosition).ToString();
            selectedKyc = kycDocList.Find(s => s.dispName.Equals(selectedItem));
            if (selectedKyc != null && selectedKyc.name.ToLower().Contains("aadhar"))
            {
                llKycVerify.Visibility = ViewStates.Invisible;
                txtUploadKyc.Enabled = true;
                txtUploadKyc.Alpha = 1f;
                txtUploadKyc.Text = "Start Verification";
            }
            else
            {
                llKycVerify.Visibility = ViewStates.Visible;
                txtUploadKyc.Text = "Upload";
            }
        }
        /// <summary>
        /// Shows the submitted-documents list and hides the upload and not-verified sections. The
        /// inner sections keep their current visibility.
        /// </summary>
        private void ShowListPanel()
        {
            llInnerkycUpload.Visibility = ViewStates.Gone;
            llKycNotVerifiedMsg.Visibility = ViewStates.Gone;
            llKycVerifyResponse.Visibility = ViewStates.Visible;
        }


        /// <summary>
        /// Hides the three top-level sections; callers then show the one they need.
        /// </summary>
        private void ResetTabs()
        {
            llKycNotVerifiedMsg.Visibility = ViewStates.Gone;
            llInnerkycUpload.Visibility = ViewStates.Gone;
            llKycVerifyResponse.Visibility = ViewStates.Gone;
        }

        private void ResetInnerTabs()
        {
            llKycVerify.Visibility = ViewStates.Gone;
            llAadharWeb.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Records the slot and source before opening the picker, because OnActivityResult reads
        /// picside and tab1 to decide where the result goes.
        /// </summary>
        private void LlKycFrontPhoto_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.KYC, "LlKycFrontPhoto_Click", "Front gallery clicked.", "KYC");
            tab1 = "gallery";
            picside = "front";
            Utility.OpenDocument(this, requestcode);
        }

        private void LlKycBackPhoto_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.KYC, "LlKycBackPhoto_Click", "Back gallery clicked.", "KYC");
            tab2 = "gallery";
            picside = "back";
            Utility.OpenDocument(this, requestcode);
        }

        /// <summary>
        /// Camera picks go through the host's permission request. CheckCamera assigns picside again
        /// with the same value.
        /// </summary>
        private void LlKycFrontPhotoCamera_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.KYC, "LlKycFrontPhotoCamera_Click", "Front camera clicked.", "KYC");
            tab1 = "camera";
            picside = "front";
            CheckCamera("front");
        }

        private void LlKycBackPhotoCamera_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.KYC, "LlKycBackPhotoCamera_Click", "Back camera clicked.", "KYC");
            tab2 = "camera";
            picside = "back";
            CheckCamera("back");
        }

        /// <summary>
        /// Registers OpenCamera as the host's callback and asks for camera permission; the camera
        /// opens only through that callback. Nothing happens when Activity is null, and a host that
        /// is not a CashierActivity makes the cast throw, which is caught and logged.
        /// </summary>
        private void CheckCamera(string picSide)
        {
            try
            {
                picside = picSide;
                if (Activity != null)
                {
                    ((CashierActivity)Activity).onCameraAllowCallback = OpenCamera;
                    ((CashierActivity)Activity).RequestCameraPermission();
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.KYC, ex, "CheckCamera");
            }
        }

        /// <summary>
        /// Creates the output file and its URI through Utility.GetFileUrl and keeps the file in
        /// photoFile for OnActivityResult. The capture intent is told to write there via
        /// ExtraOutput, so the image is read from that file rather than from the result intent.
        /// </summary>
        private void OpenCamera()
        {
            Android.Net.Uri photoUri;
            Utility.GetFileUrl(Activity, out photoFile, out photoUri);

            Intent intent = new Intent(MediaStore.ActionImageCapture);
            intent.PutExtra(MediaStore.ExtraOutput, photoUri);
            // ResolveActivity returns null when no installed app handles the capture intent. In
            // that case a message is shown instead of starting the intent.
            if (intent.ResolveActivity(((Activity)Activity).PackageManager) != null)
            {
                StartActivityForResult(intent, cameracode);
            }
            else
            {
                ShowCustomToast("You don't have Camera.");
            }
        }

        /// <summary>
        /// Empties the back slot: hides the preview, shows the picker row, drops filePath2 and
        /// re-evaluates the upload button. ResetUIControl also calls it with null arguments.
        /// </summary>
        private void ImgKycCloseBack_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.KYC, "ImgKycCloseBack_Click", "Removed back selected image.", "KycuploadFragment");
            rlBackImgPreview.Visibility = ViewStates.Gone;
            rlBackImg.Visibility = ViewStates.Visible;
            imgKycPreview2.SetImageDrawable(null);
            uploadBackImageFlag = false;
            if (GlobalApp.Current.UploadDocEntity != null)
            {
                GlobalApp.Current.UploadDocEntity.filePath2 = null;
            }
            UploadBtnValidation();
        }

        /// <summary>
        /// Empties the front slot the same way, dropping filePath and clearing
        /// uploadFrontImageFlag.
        /// </summary>
        private void ImgKycClose_Click(object sender, EventArgs e)
        {
            LogManager.WriteToFile(LogManager.LogTags.KYC, "ImgKycClose_Click", "Removed front selected image.", "KycuploadFragment");
            rlFrontImgPreview.Visibility = ViewStates.Gone;
            rlFrontImg.Visibility = ViewStates.Visible;
            imgKycPreview1.SetImageDrawable(null);
            uploadFrontImageFlag = false;
            if (GlobalApp.Current.UploadDocEntity != null)
            {
                GlobalApp.Current.UploadDocEntity.filePath = null;
            }
            UploadBtnValidation();
        }

        /// <summary>
        /// Runs only when the browser package checked here is installed; otherwise a message is
        /// shown. LaunchUrl opens the page, then StartActivityForResult is called with the same
        /// intent and the given request code so that the return reaches OnActivityResult.
        /// isAadharVerification is set in between, and DisposeChromeTabs and GetStatusList read
        /// that flag.
        /// </summary>
        public void LaunchChromeTabs(Android.Net.Uri uri, int customchromecode)
        {
            if (Utility.AppInstalledOrNot(Context, "com.android.chrome"))
            {
                customIntent = new CustomTabsIntent.Builder();
                customIntent.SetToolbarColor(Resource.Color.activeTab);
                CustomTabsIntent customTabsIntent = customIntent.Build();
                customTabsIntent.Intent.AddFlags(ActivityFlags.ClearTop);
                customTabsIntent.LaunchUrl(Activity, uri);
                isAadharVerification = true;
                StartActivityForResult(customTabsIntent.Intent, customchromecode);

            }
            else
            {
                ShowCustomToast("You don't have Chrome Browser.");
            }
        }

        public void GetUserAadharProfile(Action<AadharProfileEntity> action, Dictionary<string, object> contentKeyValues)
        {
            try
            {
                // The path is appended directly to NodeAPI with no separator added.
                string urlString = $"{GlobalApp.Current.NodeAPI}api/v1/redeem/user/aadhar/profile";


                AadharProfileEntity profileEntity = new AadharProfileEntity();
                ApiCallParameters aCPrameter = new ApiCallParameters
                {
                    Url = urlString,
                    ApiName = "Aadhar_API",
                    ContentKeyValues = contentKeyValues,
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    TokenType = TOKENTYPE.NODESESSION,
                    Timeoutsec = Constant.apiTimeOut,
                    TokenKey = "token"
                };

                // The node session token travels in a "token" header. Both outcomes call action,
                // so the callback must cope with an entity that holds no data.
                TokenHandler.Current.MakePostCallJson(profileEntity, aCPrameter, (obj) =>
                {
                    action.Invoke(obj);

                }, (obj, error) =>
                {
                    // Failure hands back an empty entity instead of null, so
                    // UserAadharProfileCallBack takes its non-200 branch. If building the call
                    // throws, the exception is logged and action is not called.
                    action.Invoke(new AadharProfileEntity());
                },
                CallingMethodName: "GetUserAadharProfile");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "updateProfileData");
            }
        }

        /// <summary>
        /// Hides the loader. With a 200 response and a non-empty capture link it binds the socket
        /// events and then opens the link in a custom tab. Otherwise it shows the server message,
        /// which ShowCustomToast ignores when null or empty, as it is for the empty entity returned
        /// on failure.
        /// </summary>
        public void UserAadharProfileCallBack(AadharProfileEntity obj)
        {
            HideDefaultloader();
            if (obj != null && obj.code == 200 && obj.data != null)
            {
                string redirectUrl = obj.data.captureLink;
                if (!string.IsNullOrEmpty(redirectUrl))
                {
                    BindSocketEvent();
                    LaunchChromeTabs(Android.Net.Uri.Parse(redirectUrl), customchromecode);
                }
                else
                {
                    ShowCustomToast(obj.message);
                }
            }
            else
            {
                ShowCustomToast(obj?.message);
            }
        }

        public override void DisposeChromeTabs()
        {
            RequireActivity().RunOnUiThread(() =>
            {
                try
                {
                    // Acts only while isAadharVerification is set: it asks the main activity to
                    // refresh its verification view. Any exception is swallowed.
                    if (isAadharVerification)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.KYC, "DisposeChromeTabs", "Disposing Chrome Tabs.", "KycuploadFragment");
                        GameApplication.Current.MainActivity.RefreshAdhaarView("profile_kyc");
                    }
                }
                catch (Exception e) { }

            });
        }
        /// <summary>
        /// Builds the call settings for the document-type list: the endpoint under NodeAPI, the
        /// node session token in a "token" header, and the shared API timeout.
        /// </summary>
        ApiCallParameters FormatParameterKycList()
        {
            string uri = $"{GlobalApp.Current.NodeAPI}api/v1/redeem/user/kycdoc/list";
            ApiCallParameters mCalllobby = new ApiCallParameters
            {
                Url = uri,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                ApiName = "kyc_api",
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token",
                Timeoutsec = Constant.apiTimeOut
            };
            return mCalllobby;
        }

        /// <summary>
        /// Stores both lists and rebinds the spinner only on code 200 with a non-empty list. An
        /// empty or failed response leaves kycLocalDocList null, so the next BindKycDropDown
        /// fetches again. On failure only a log entry is written, preferring the response message
        /// over the transport message.
        /// </summary>
        public void GetKycDropDown()
        {
            LobbyController.Current.GetKycDropDownResponse(FormatParameterKycList(), (response) =>
            {
                try
                {
                    if (response.code == 200 && response.data != null && response.data.Count > 0)
                    {
                        kycDocList = response.data;
                        kycLocalDocList = new List<string>();
                        // Display names become the spinner rows in the order the server returned
                        // them.
                        kycLocalDocList = response.data.Select(s => s.dispName).ToList();
                        //Insert default header
                        kycLocalDocList.Insert(0, "Select Document Type");
                        BindKycDropDown();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.KYC, ex, "GetKycDropDown");
                }
            }, (response, msg) =>
            {
                var error = response?.message;
                if (string.IsNullOrEmpty(error))
                {
                    error = msg;
                }
                LogManager.WriteToFile(LogManager.LogTags.KYC, "GetKycDropDown", error, "KYC");
            });

        }
        /// <summary>
        /// Binds the cached names, or when none are cached starts a fetch whose success calls back
        /// into this method, so on first use the spinner is filled asynchronously.
        /// </summary>
        private void BindKycDropDown()
        {
            if (kycLocalDocList != null)
            {
                docListAdapter = new ArrayAdapter(RequireActivity(), Android.Resource.Layout.SimpleSpinnerItem, kycLocalDocList);
                docListAdapter.SetDropDownViewResource(Resource.Layout.spinnner_dropdown_item);
                spKycDocType.SetSelection(0);
                spKycDocType.Adapter = docListAdapter;
            }
            else
            {
                //Call lobby api
                GetKycDropDown();
            }
        }

        /// <summary>
        /// Position 0 is the placeholder; an ArrayAdapter's item id equals its position, so the id
        /// test matches it. The placeholder clears spinnerValidFlag, re-runs validation and leaves
        /// selectedKyc holding its previous value. Other positions look the type up by display
        /// text. An aadhar-like name switches to verification mode with the button enabled, while
        /// any other name shows the number and image section and re-validates.
        /// </summary>
        private void spKycDocType_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            if (spinner.GetItemIdAtPosition(e.Position) == 0)
            {
                spinnerValidFlag = false;
                UploadBtnValidation();
                return;
            }
            else
            {
                var selectedItem = spinner.GetItemAtPosition(e.Position).ToString();
                selectedKyc = kycDocList.Find(s => s.dispName.Equals(selectedItem));
            }
            spinnerValidFlag = true;
            if (selectedKyc != null && selectedKyc.name.ToLower().Contains("aadhar"))
            {
                llKycVerify.Visibility = ViewStates.Invisible;
                llKycVerifyResponse.Visibility = ViewStates.Gone;
                txtUploadKyc.Enabled = true;
                txtUploadKyc.Alpha = 1f;
                txtUploadKyc.Text = "Start Verification";
            }
            else
            {
                llAadharWeb.Visibility = ViewStates.Gone;
                llKycVerify.Visibility = ViewStates.Visible;
                txtUploadKyc.Text = "Upload";
                UploadBtnValidation();
            }

        }

        /// <summary>
        /// Tracks only whether the field is non-empty; the 8-character minimum is checked on
        /// upload. For example, a 3-character number enables the button once both images are set,
        /// and the click is then refused with a message.
        /// </summary>
        private void TxtDocNo_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(((EditText)sender).Text))
            {
                edititextFlag = true;
            }
            else
            {
                edititextFlag = false;
            }
            UploadBtnValidation();
        }

        /// <summary>
        /// Enables the button at full opacity only when the number and both images are present, and
        /// dims it to 0.6 otherwise. The aadhar paths enable the button directly, and a later call
        /// here disables it again while those three flags are false.
        /// </summary>
        private void UploadBtnValidation()
        {
            if (edititextFlag && uploadFrontImageFlag && uploadBackImageFlag)
            {
                txtUploadKyc.Enabled = true;
                txtUploadKyc.Alpha = 1f;
            }
            else
            {
                txtUploadKyc.Enabled = false;
                txtUploadKyc.Alpha = 0.6f;
            }
        }

        /// <summary>
        /// Two paths. A type whose lowercased name equals "aadhar" (the panel setup tests Contains
        /// instead) requests a capture link handled by UserAadharProfileCallBack. Every other type
        /// is validated in order: selection, number length, front path, back path. It stops at the
        /// first failure with a message, otherwise calls StartUpload.
        /// </summary>
        private void TxtUploadKyc_Click(object sender, EventArgs e)
        {
            if (selectedKyc != null && selectedKyc.name.ToLower().Equals("aadhar"))
            {
                ShowDefaultloader();
                llAadharWeb.Visibility = ViewStates.Gone;
                Dictionary<string, object> contentKeyValues = new Dictionary<string, object>();
                // redirectUrl is sent empty; the captureLink in the response is what gets opened.
                contentKeyValues.Add("redirectUrl", string.Empty);
                contentKeyValues.Add("appName", GlobalApp.Current.CommonApplicationKey);
                GetUserAadharProfile(UserAadharProfileCallBack, contentKeyValues);
            }
            else
            {
                isAadharVerification = false;
                if (spKycDocType.SelectedItemPosition == 0)
                {
                    ShowCustomToast("Please select document type.");
                    return;
                }

                // Length is checked on the untrimmed text. For example, "AB12345 " with a trailing
                // space passes at 8 characters but is sent as "AB12345", 7 characters, after Trim.
                if (string.IsNullOrEmpty(txtDocNo.Text) || txtDocNo.Text.Length < 8)
                {
                    ShowCustomToast("Document number must be 8 character minimum.");
                    Drawable dwText = this.Context.Resources.GetDrawable(Resource.Drawable.edit_txt_error);
                    // The error background remains until ResetUi puts edit_txt_bg back.
                    txtDocNo.Background = dwText;

                    return;
                }

                if (GlobalApp.Current.UploadDocEntity == null || string.IsNullOrEmpty(GlobalApp.Current.UploadDocEntity.filePath))
                {
                    ShowCustomToast("Please provide document's front image.");
                    return;
                }

                if (GlobalApp.Current.UploadDocEntity == null || string.IsNullOrEmpty(GlobalApp.Current.UploadDocEntity.filePath2))
                {
                    ShowCustomToast("Please provide document's back image.");
                    return;
                }
                LogManager.WriteToFile(LogManager.LogTags.KYC, "TxtUploadKyc_Click", "Starting kyc upload.", "KycuploadFragment");
                // StartUpload receives the server type name rather than the display text, together
                // with the upload endpoint.
                StartUpload(selectedKyc.name, txtDocNo.Text.Trim(), $"{GlobalApp.Current.NodeAPI}api/v1/redeem/user/kyc/upload");
            }
        }
        /// <summary>
        /// Shows a long snackbar on the activity's coordinateLayout view and ignores null or empty
        /// text. The action is labelled CLOSE unless btnText is given. A NEXT label, in any case,
        /// opens the selfie section through clickListner; any other label runs btnClick if one is
        /// provided. Errors are logged.
        /// </summary>
        public override void ShowCustomToast(string textMsg, string btnText = "", Action btnClick = null)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(textMsg))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.KYC, "ShowCustomToast", "Starting custom toast:" + textMsg, "KycuploadFragment");
                        Snackbar snackBar = Snackbar.Make(Activity.FindViewById(Resource.Id.coordinateLayout), textMsg, Snackbar.LengthLong);
                        snackBar.SetAction(string.IsNullOrEmpty(btnText) ? "CLOSE" : btnText, (view) =>
                        {
                            if (btnText.ToUpper() == "NEXT")
                            {
                                clickListner.ShowSelfieSection();

                            }
                            else
                            {
                                btnClick?.Invoke();
                            }
                        }).SetActionTextColor(Android.Graphics.Color.ParseColor("#c82621"));
                        // Restyles the message text: white, up to five lines, regular typeface.
                        var actionContainer = (TextView)snackBar.View.FindViewById(Resource.Id.snackbar_text);
                        actionContainer.SetTextColor(Android.Graphics.Color.White);
                        actionContainer.SetMaxLines(5);
                        actionContainer.SetTypeface(NunitoSansRegular, Android.Graphics.TypefaceStyle.Normal);
                        snackBar.Show();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, "ShowCustomToast");
                }
            });
        }

        /// <summary>
        /// A non-empty list shows the list panel with each status title-cased; an empty or null
        /// response shows the upload panel. isInitialCall blocks OnVerified unless an "aadhaar"
        /// document is listed while isAadharVerification is set, which forces it false. The loader
        /// is hidden in every outcome except an exception thrown before the try.
        /// </summary>
        public override void GetStatusList(bool isInitialCall = true)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.KYC, "GetStatusList", "KYC status api called.", "KYC");
                LobbyController.Current.CommonNodeApiCall<KycData>("api/v1/redeem/user/kyc/list", (obj) =>
                {
                    try
                    {
                        HideDefaultloader();
                        if (obj != null && obj.code == 200 && obj.data != null && obj.data.list.Count > 0)
                        {
                            ShowListPanel();
                            List<KycEntity> kycTempList = new List<KycEntity>();
                            foreach (var item in obj.data.list)
                            {
                                KycEntity itemObj = new KycEntity()
                                {
                                    status = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(item.status),
                                    docType = item.docType,
                                    docNumber = item.docNumber
                                };
                                kycTempList.Add(itemObj);
                            }

                            // A new adapter is built on every call, so the list is replaced rather
                            // than appended to.
                            var adapter = new VerifiedKycListAdapter(Activity);
                            listKyc.Adapter = adapter;
                            listKyc.Clickable = false;
                            adapter.SetValues(kycTempList);
                            // This test looks for "aadhaar" in docType, a different spelling from
                            // the "aadhar" tested on type names elsewhere.
                            if (obj.data.list.Any(a => a.docType.ToLower().Contains("aadhaar")) && isAadharVerification)
                            {
                                isInitialCall = false;
                            }

                            // Only the last entry decides. For example, a list ending in a
                            // rejected entry never calls OnVerified, even if earlier entries are
                            // verified.
                            if ((obj.data.list.Last().status.ToLower() == "verified" || obj.data.list.Last().status.ToLower() == "pending") && !isInitialCall)
                            {
                                OnVerified(obj.data.list.Last().status.ToLower());
                            }
                        }
                        else
                        {
                            ShowUploadPanel();
                        }

                    }
                    catch (Exception ex)
                    {
                        HideDefaultloader();
                        LogManager.WriteToFile(LogManager.LogTags.KYC, ex, "GetStatusList");
                    }
                });
            });
        }

        /// <summary>
        /// Shows the loader, fetches the verification flags and lets UpdateFlagUI apply them. It
        /// then resets entry state and either shows the PAN prompt or continues to GetStatusList
        /// with isInitialCall passed through. On a null or non-200 response _isPanVerified keeps
        /// its previous value.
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
                        if (obj != null && obj.code == 200 && obj.data != null)
                        {
                            _isPanVerified = obj.data.isPanVerified;
                        }
                        // ResetUIControl hides every top-level section and the loader, so it must
                        // run before the prompt or the list is shown.
                        ResetUIControl();
                        if (!_isPanVerified)
                        {
                            llKycNotVerifiedMsg.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            GetStatusList(isInitialCall);
                        }
                    }
                    catch (Exception ex)
                    {
                        HideDefaultloader();
                        LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, "UpdateFlagStatus");
                    }
                });
            });
        }

        public override void ShowDefaultloader()
        {
            base.ShowDefaultloader();
        }

        public override void HideDefaultloader()
        {
            base.HideDefaultloader();
        }
    }
}
