/*
 * Runs the selfie step of a KYC flow inside the cashier screen: it checks PAN/KYC status, lets the
 * user capture a selfie with the camera, previews it and submits it, or shows the stored selfie
 * and its verification status. OnCreateView inflates the layout and calls BindInfo, which wires
 * the views and calls ResetUi; ResetUi then calls UpdateFlagStatus, which queries KYC status and,
 * only when PAN and KYC are both verified, calls GetStatusList for the selfie status. The shared
 * GlobalApp.Current.UploadDocEntity.filePath decides what the main button does: empty means open
 * the camera, set means upload. Camera results come back through OnActivityResult, which fills
 * that path and shows the preview.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MonoPoker.Controllers;
using MonoPoker.Fragments.Cashier;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Square.Picasso;
using File = Java.IO.File;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;

namespace MonoPoker.Fragments.Kyc
{
    public class SelfieuploadFragment : BaseKYCFragment
    {
        /// <summary>
        /// Size limit in megabytes above which a captured photo is compressed; 4.9 MB is 1024 *
        /// 1024 * 4.9 = 5,138,022.4 bytes.
        /// </summary>
        const float MaxFileSizeInMb = 4.9f;
        /// <summary>
        /// Set to "selfie" by OpenCamera; OnActivityResult shows the preview only when it holds
        /// that value.
        /// </summary>
        string tab = string.Empty;
        string picside = string.Empty;
        /// <summary>
        /// Request code passed to StartActivityForResult and matched in OnActivityResult to
        /// recognise the camera result.
        /// </summary>
        int cameracode = 100;
        /// <summary>
        /// Start from the constructor or SetVerifyFlag, then are overwritten by a successful
        /// kyc/status response in UpdateFlagStatus.
        /// </summary>
        private bool _isPanVerified, _isKycVerified;
        private Typeface NunitoSansRegular, NunitoSansBold, NunitoSansSemiBold;
        /// <summary>
        /// File the camera writes into, filled by Utility.GetFileUrl in OpenCamera and read back in
        /// OnActivityResult.
        /// </summary>
        private File photoFile;
        private Picasso picasso;
        LinearLayout llSelfieUploadInner, llSelfieUpload, llTakeSelfie, llSelfieVerifyResponse, llPleaseWaitAccount, llSelfieNotVerifedMsg;
        ImageView imgSelfieRetake, imgTakeSelfie, imgSelfiePreview, imgSelfieResPreview;
        TextView txtUploadSelfie, txtSelfieStatus, txtSelfieInfoLine, txtSelfieNotVerifedMsg;
        View vwSelfieUpload;
        CardView cvSelfiePreview;
        /// <summary>
        /// Seeds the verification flags and the listener that ResetUi's "Click here" link uses to
        /// switch sections.
        /// </summary>
        public SelfieuploadFragment(bool isPanVerified, bool isKycVerified, IKYCListner clickListner)
        {
            SetVerifyFlag(isPanVerified, isKycVerified);
            this.clickListner = clickListner;
        }
        /// <summary>
        /// Only stores the flags; the UI is not refreshed until ResetUi or UpdateFlagStatus runs.
        /// </summary>
        public void SetVerifyFlag(bool isPanVerified, bool isKycVerified)
        {
            _isPanVerified = isPanVerified;
            _isKycVerified = isKycVerified;
        }
        /// <summary>
        /// Android re-creates fragments through a public parameterless constructor; in that case
        /// the flags start false and clickListner is not set by this class.
        /// </summary>
        public SelfieuploadFragment()
        {

        }
        /// <summary>
        /// Fonts are loaded here, before OnCreateView, because BindInfo and ShowCustomToast apply
        /// them to views.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            NunitoSansRegular = Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-Regular.ttf");
            NunitoSansBold = Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-Bold.ttf");
            NunitoSansSemiBold = Typeface.CreateFromAsset(RequireContext().Assets, "fonts/NunitoSans-SemiBold.ttf");
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            try
            {
                LinearLayout.LayoutParams loginLayouParam = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                // Inflated with a null parent, so the match-parent layout params are set
                // explicitly on the next line.
                vwSelfieUpload = Activity.LayoutInflater.Inflate(Resource.Layout.layout_selfieupload, null);
                vwSelfieUpload.LayoutParameters = loginLayouParam;
                BindInfo();
            }
            catch (Exception e) { }
            return vwSelfieUpload;
        }
        /// <summary>
        /// Handles the camera result; only a request with cameracode and resultCode -1
        /// (Activity.RESULT_OK) decodes a bitmap, and anything else falls to ResetUIControl.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            Bitmap myBitmap = null;
            string path = "";
            string primaryFilePath = "";
            try
            {
                //If camera image
                if (requestCode == cameracode && resultCode == -1)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SELFIE, "OnActivityResult", "camera image selected.", nameof(SelfieuploadFragment));
                    // Creates the shared upload entity on the first capture so the filePath
                    // assignments below have a target.
                    if (GlobalApp.Current.UploadDocEntity == null)
                    {
                        GlobalApp.Current.UploadDocEntity = new UploadDocuments();
                    }
                    //If file length is greater than MaxFileSizeInMb then compress the image
                    if (photoFile.Length() > (1024 * 1024) * MaxFileSizeInMb)
                    {
                        primaryFilePath = Utility.CompressFileStream(photoFile.AbsolutePath);
                        GlobalApp.Current.UploadDocEntity.filePath = primaryFilePath;
                    }
                    // Falls back to the original photo when no compression happened or compression
                    // returned an empty path.
                    path = !string.IsNullOrEmpty(primaryFilePath) ? primaryFilePath : photoFile.AbsolutePath;
                    myBitmap = BitmapFactory.DecodeFile(path);
                }
                // A null bitmap (decode failure or cancelled capture) or a different tab resets
                // the panel instead of showing a preview.
                if (myBitmap != null && tab == "selfie")
                {
                    LogManager.WriteToFile(LogManager.LogTags.SELFIE, "OnActivityResult", "Set image on ui.", nameof(SelfieuploadFragment));
                    cvSelfiePreview.Visibility = ViewStates.Visible;
                    llSelfieUpload.Visibility = ViewStates.Gone;
                    imgSelfiePreview.SetImageBitmap(myBitmap);
                    // Setting filePath below switches the same button from capture to upload on
                    // its next tap.
                    txtUploadSelfie.Text = "Submit";
                    GlobalApp.Current.UploadDocEntity.filePath = path;
                }
                else
                {
                    ResetUIControl();
                }

            }
            catch (Exception e)
            {
                // Hides the loader so a failure while decoding does not leave the screen blocked.
                HideDefaultloader();
                LogManager.WriteToFile(LogManager.LogTags.SELFIE, e, nameof(OnActivityResult));
            }
        }
        /// <summary>
        /// Runs on the UI thread; looks up every view from vwSelfieUpload, so it must follow the
        /// inflate in OnCreateView.
        /// </summary>
        public void BindInfo()
        {
            Activity.RunOnUiThread(() =>
            {
                ShowDefaultloader();
                llSelfieUploadInner = (LinearLayout)vwSelfieUpload.FindViewById(Resource.Id.llSelfieUploadInner);
                llSelfieUpload = (LinearLayout)vwSelfieUpload.FindViewById(Resource.Id.llSelfieUpload);
                llTakeSelfie = (LinearLayout)vwSelfieUpload.FindViewById(Resource.Id.llTakeSelfie);
                llSelfieVerifyResponse = (LinearLayout)vwSelfieUpload.FindViewById(Resource.Id.llSelfieVerifyResponse);
                imgSelfieRetake = (ImageView)vwSelfieUpload.FindViewById(Resource.Id.imgSelfieRetake);
                imgTakeSelfie = (ImageView)vwSelfieUpload.FindViewById(Resource.Id.imgTakeSelfie);
                txtUploadSelfie = (TextView)vwSelfieUpload.FindViewById(Resource.Id.txtUploadSelfie);
                txtSelfieStatus = (TextView)vwSelfieUpload.FindViewById(Resource.Id.txtSelfieStatus);
                imgSelfiePreview = (ImageView)vwSelfieUpload.FindViewById(Resource.Id.imgSelfiePreview);
                llPleaseWaitAccount = (LinearLayout)vwSelfieUpload.FindViewById(Resource.Id.llPleaseWaitAccount);
                llSelfieNotVerifedMsg = (LinearLayout)vwSelfieUpload.FindViewById(Resource.Id.llSelfieNotVerifedMsg);
                txtSelfieNotVerifedMsg = (TextView)vwSelfieUpload.FindViewById(Resource.Id.txtSelfieNotVerifedMsg);
                cvSelfiePreview = vwSelfieUpload.FindViewById<CardView>(Resource.Id.cvSelfiePreview);
                imgSelfieResPreview = vwSelfieUpload.FindViewById<ImageView>(Resource.Id.imgSelfieResPreview);
                txtSelfieInfoLine = vwSelfieUpload.FindViewById<TextView>(Resource.Id.txtSelfieInfoLine);
                // Lets the info text scroll when it is longer than its view.
                txtSelfieInfoLine.MovementMethod = new ScrollingMovementMethod();

                // Each handler is removed before it is added so calling BindInfo again does not
                // attach it twice; the button and the camera icon share the same handler.
                txtUploadSelfie.Click -= TxtUploadSelfie_Click;
                txtUploadSelfie.Click += TxtUploadSelfie_Click;

                imgTakeSelfie.Click -= TxtUploadSelfie_Click;
                imgTakeSelfie.Click += TxtUploadSelfie_Click;

                imgSelfieRetake.Click -= TxtSelfieReTake_Click;
                imgSelfieRetake.Click += TxtSelfieReTake_Click;

                picasso = Picasso.Get();

                txtSelfieNotVerifedMsg.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);
                txtUploadSelfie.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);
                txtSelfieInfoLine.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);

                // ResetUi starts the status calls, so the views above must be bound first.
                ResetUi();
            });
        }
        /// <summary>
        /// Builds the "not verified" message, resets the panels and starts the status check chain
        /// through UpdateFlagStatus.
        /// </summary>
        public void ResetUi()
        {

            HideDefaultloader();

            string notVerifiedMsg = string.Empty;
            // If PAN is already verified only KYC remains, so the message names KYC alone;
            // otherwise it names PAN and KYC.
            if (_isPanVerified)
            {
                notVerifiedMsg = "Please get your KYC verified first to continue with SELFIE verification. Click here";
            }
            else
            {
                notVerifiedMsg = "Please get your PAN & KYC verified first to continue with SELFIE verification. Click here";
            }
            txtSelfieNotVerifedMsg.Text = notVerifiedMsg;
            var text = new SpannableStringBuilder(Html.FromHtml(txtSelfieNotVerifedMsg.Text));
            // Both messages end in "Click here", so the ten characters from the index of "Click"
            // cover exactly that phrase.
            var strCts = text.ToString().IndexOf("Click");
            if (strCts != -1)
            {
                // The link opens the KYC section when PAN is verified, otherwise the PAN section,
                // matching the message chosen above.
                var clickableSpan = new MyClickableSpan(Context)
                {
                    Click = () =>
                    {

                        if (_isPanVerified)
                        {
                            clickListner.ShowKycSection();
                        }
                        else
                        {
                            clickListner.ShowPanSection();
                        }
                    }
                };

                // A transparent highlight stops the whole text from flashing when the link is
                // tapped.
                txtSelfieNotVerifedMsg.SetHighlightColor(Color.Transparent);
                text.SetSpan(clickableSpan, strCts, strCts + 10, SpanTypes.ExclusiveExclusive);
                //High light foreground color
                text.SetSpan(new ForegroundColorSpan(Color.Black), strCts, strCts + 10, SpanTypes.ExclusiveExclusive);
                //High light under line
                text.SetSpan(new TextPaint(PaintFlags.UnderlineText), strCts, strCts + 10, SpanTypes.ExclusiveExclusive);
                //High ligt bold text
                text.SetSpan(new StyleSpan(TypefaceStyle.Bold), strCts, strCts + 10, SpanTypes.ExclusiveExclusive);
                txtSelfieNotVerifedMsg.TextFormatted = text;
                // LinkMovementMethod is what lets the clickable span receive taps.
                txtSelfieNotVerifedMsg.MovementMethod = LinkMovementMethod.Instance;
            }

            // Order matters: panels are hidden first, the capture panel is cleared, then
            // UpdateFlagStatus makes one panel visible once the server answers.
            ResetTabs();
            ResetUIControl();
            UpdateFlagStatus();
        }
        /// <summary>
        /// Returns the capture panel to its empty state; clearing filePath makes the next button
        /// tap open the camera instead of uploading.
        /// </summary>
        void ResetUIControl()
        {
            cvSelfiePreview.Visibility = ViewStates.Gone;
            llSelfieUpload.Visibility = ViewStates.Visible;
            imgSelfiePreview.SetImageDrawable(null);
            txtUploadSelfie.Text = "Take Selfie";
            if (GlobalApp.Current.UploadDocEntity != null)
            {
                GlobalApp.Current.UploadDocEntity.filePath = string.Empty;
            }
        }
        /// <summary>
        /// Hides all three panels; UpdateFlagStatus or GetStatusList shows the right one
        /// afterwards.
        /// </summary>
        void ResetTabs()
        {
            llSelfieNotVerifedMsg.Visibility = ViewStates.Gone;
            llSelfieUploadInner.Visibility = ViewStates.Gone;
            llSelfieVerifyResponse.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shown when the selfie status call does not return a 200 with data, so the user can
        /// capture a new selfie.
        /// </summary>
        void ShowSelfieUpload()
        {
            HideDefaultloader();
            llSelfieUploadInner.Visibility = ViewStates.Visible;
            llSelfieNotVerifedMsg.Visibility = ViewStates.Gone;
            llSelfieVerifyResponse.Visibility = ViewStates.Gone;
            ResetUIControl();
        }
        /// <summary>
        /// With no captured file the tap asks CashierActivity for camera permission and registers
        /// OpenCamera as the granted callback; with a file it posts it to the selfie upload
        /// endpoint.
        /// </summary>
        private void TxtUploadSelfie_Click(object sender, EventArgs e)
        {
            try
            {
                //Open selfie upload button
                if (GlobalApp.Current.UploadDocEntity == null || string.IsNullOrEmpty(GlobalApp.Current.UploadDocEntity.filePath))
                {
                    if (Activity != null)
                    {
                        ((CashierActivity)Activity).onCameraAllowCallback = OpenCamera;
                        ((CashierActivity)Activity).RequestCameraPermission();
                    }
                }
                else
                {
                    LogManager.WriteToFile(LogManager.LogTags.SELFIE, "TxtUploadSelfie_Click", "Starting selfie upload.", nameof(SelfieuploadFragment));
                    var url = string.Format("{0}api/v1/redeem/user/selfie/upload", GlobalApp.Current.NodeAPI);
                    StartUpload("selfie", string.Empty, url);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SELFIE, ex, nameof(TxtUploadSelfie_Click));

            }
        }
        /// <summary>
        /// Retake always goes through the camera permission path, whether or not a file was already
        /// captured.
        /// </summary>
        private void TxtSelfieReTake_Click(object sender, EventArgs e)
        {
            try
            {
                if (Activity != null)
                {
                    ((CashierActivity)Activity).onCameraAllowCallback = OpenCamera;
                    ((CashierActivity)Activity).RequestCameraPermission();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SELFIE, ex, nameof(TxtSelfieReTake_Click));

            }
        }
        /// <summary>
        /// Starts the system camera with an output location, so the full-size image lands in
        /// photoFile rather than in the result intent's data.
        /// </summary>
        void OpenCamera()
        {
            tab = "selfie";
            picside = "front";
            LogManager.WriteToFile(LogManager.LogTags.SELFIE, "OpenCamera", "camera clicked.", nameof(SelfieuploadFragment));

            Uri mSelectedImageUri;
            Utility.GetFileUrl(Activity, out photoFile, out mSelectedImageUri);

            var intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
            intent.PutExtra(Android.Provider.MediaStore.ExtraOutput, mSelectedImageUri);

            //if not there will be an activity not found exception
            if (intent.ResolveActivity(Activity.PackageManager) != null)
            {
                StartActivityForResult(intent, cameracode);
            }
            else
            {
                ShowCustomToast("You don't have Camera.");
            }
        }

        /// <summary>
        /// Turns a content, file or document URI into a filesystem path; below API level 19 it goes
        /// straight to the _data column lookup.
        /// </summary>
        public string getPathFromURI(Context context, Uri uri)
        {
            if ((int)Build.VERSION.SdkInt < 19)
            {
                return getDataColumn(context, uri, null, null);
            }
            if (Android.Provider.DocumentsContract.IsDocumentUri(context, uri))
            {

                if (isExternalStorageDocument(uri))
                {
                    // Example: a document id "primary:DCIM/a.jpg" splits into "primary" and
                    // "DCIM/a.jpg", giving the external storage directory plus "/DCIM/a.jpg";
                    // non-primary volumes fall through and return null.
                    string[] split = Android.Provider.DocumentsContract.GetDocumentId(uri).Split(':');
                    string type = split[0];
                    if ("primary".Equals(type, StringComparison.OrdinalIgnoreCase))
                    {
                        return Android.OS.Environment.ExternalStorageDirectory + "/" + split[1];
                    }
                }
                else if (isDownloadsDocument(uri))
                {
                    string id = Android.Provider.DocumentsContract.GetDocumentId(uri);
                    Uri contentUri = ContentUris.WithAppendedId(Uri.Parse("content://downloads/public_downloads"), long.Parse(id));
                    return getDataColumn(context, contentUri, null, null);
                }
                else if (isMediaDocument(uri))
                {
                    // Example: "image:42" selects the external images table and queries it with
                    // _id = "42".
                    string[] split = Android.Provider.DocumentsContract.GetDocumentId(uri).Split(':');
                    string type = split[0];
                    Uri contentUri = null;
                    if ("image".Equals(type))
                    {
                        contentUri = Android.Provider.MediaStore.Images.Media.ExternalContentUri;
                    }
                    else if ("video".Equals(type))
                    {
                        contentUri = Android.Provider.MediaStore.Video.Media.ExternalContentUri;
                    }
                    else if ("audio".Equals(type))
                    {
                        contentUri = Android.Provider.MediaStore.Audio.Media.ExternalContentUri;
                    }
                    string selection = "_id=?";
                    string[] selectionArgs = new string[] {
            split[1]
          };
                    return getDataColumn(context, contentUri, selection, selectionArgs);
                }
            }
            else if ("content".Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
            {

                return getDataColumn(context, uri, null, null);
            }
            else if ("file".Equals(uri.Scheme, StringComparison.OrdinalIgnoreCase))
            {
                // A file URI already carries the path, so no query is needed.
                return uri.Path;
            }
            return null;
        }

        /// <summary>
        /// Queries the _data column of the given URI and returns the value from the first row; no
        /// row, a null cursor or any exception gives null, and the cursor is always closed in
        /// finally.
        /// </summary>
        public string getDataColumn(Context context, Uri uri, String selection, String[] selectionArgs)
        {
            Android.Database.ICursor cursor = null;
            string column = "_data";
            string[] projection = {
        column
    };
            try
            {
                cursor = context.ContentResolver.Query(uri, projection, selection, selectionArgs,
                        null);
                if (cursor != null && cursor.MoveToFirst())
                {
                    int index = cursor.GetColumnIndexOrThrow(column);
                    return cursor.GetString(index);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, nameof(getDataColumn));
            }
            finally
            {
                if (cursor != null)
                    cursor.Close();
            }
            return null;
        }

        /// <summary>
        /// The three checks below compare the URI authority with the storage, downloads and media
        /// document providers.
        /// </summary>
        public bool isExternalStorageDocument(Uri uri)
        {
            return "com.android.externalstorage.documents".Equals(uri.Authority);
        }

        public bool isDownloadsDocument(Uri uri)
        {
            return "com.android.providers.downloads.documents".Equals(uri.Authority);
        }

        public bool isMediaDocument(Uri uri)
        {
            return "com.android.providers.media.documents".Equals(uri.Authority);
        }

        /// <summary>
        /// Shows a snackbar on the activity's viewPager view; a null or empty message shows
        /// nothing, and the CLOSE action runs btnClick only when one was passed.
        /// </summary>
        public override void ShowCustomToast(string textMsg, string btnText = "", Action btnClick = null)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(textMsg))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SELFIE, "ShowCustomToast", "Starting custom toast:" + textMsg, nameof(SelfieuploadFragment));
                        var snack = Snackbar.Make(Activity.FindViewById(Resource.Id.viewPager), textMsg, Snackbar.LengthLong)
                        .SetAction("CLOSE", (view) => {
                            btnClick?.Invoke();
                        });

                        snack.SetActionTextColor((int)Android.Graphics.Color.ParseColor("#c82621"));//Set snackbar button text color
                        var textView = (TextView)snack.View.FindViewById(Resource.Id.snackbar_text);
                        textView.SetTextColor(Android.Graphics.Color.White);
                        // Lets long messages wrap up to five lines instead of being cut off.
                        textView.SetMaxLines(5);
                        textView.SetTypeface(NunitoSansRegular, TypefaceStyle.Normal);
                        snack.Show();
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_HOME, ex, nameof(ShowCustomToast));
                }
            });
        }

        /// <summary>
        /// Fetches the stored selfie; a 200 with data shows the response panel with the status and
        /// image, anything else shows the capture panel.
        /// </summary>
        public override void GetStatusList(bool isInitialCall = true)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                LogManager.WriteToFile(LogManager.LogTags.SELFIE, "GetStatusList", "Selfie status api called.", nameof(SelfieuploadFragment));
                LobbyController.Current.CommonNodeApiCall<SelfieStatus>("api/v1/redeem/user/selfie/status", (obj) =>
                {
                    HideDefaultloader();
                    if (obj != null && obj.code == 200 && obj.data != null)
                    {
                        llSelfieVerifyResponse.Visibility = ViewStates.Visible;
                        llSelfieUploadInner.Visibility = ViewStates.Gone;
                        // The image URL is the s3URL base with file1 appended, loaded
                        // asynchronously by Picasso.
                        var url = obj.data.s3URL + obj.data.file1;
                        txtSelfieStatus.Text = Utility.FirstCharToUpper(obj.data.status);
                        // The status text is green only for "verified" (case-insensitive) and
                        // amber for every other status.
                        txtSelfieStatus.SetTextColor(obj.data.status.ToLower() == "verified" ? Color.ParseColor("#28b71c") : Color.ParseColor("#d28721"));
                        picasso.Load(url).Into(imgSelfieResPreview);
                        // OnVerified fires for "verified" or "pending" only on non-initial calls,
                        // so opening the screen does not trigger it.
                        if ((obj.data.status.ToLower() == "verified" || obj.data.status.ToLower() == "pending") && !isInitialCall)
                            OnVerified(obj.data.status.ToLower(), true);

                    }
                    else
                    {
                        ShowSelfieUpload();
                    }
                }, null, true);
            });
        }

        /// <summary>
        /// Queries PAN and KYC status; only when both are true does it go on to GetStatusList,
        /// otherwise it shows the not-verified message.
        /// </summary>
        public override void UpdateFlagStatus(bool isInitialCall = true)
        {
            RequireActivity().RunOnUiThread(() =>
            {
                // The loader shown here is hidden in GetStatusList's callback, in the not-verified
                // branch or in the catch.
                ShowDefaultloader();
                LogManager.WriteToFile(LogManager.LogTags.SELFIE, "UpdateFlagStatus", "Update verified flags.", nameof(SelfieuploadFragment));
                LobbyController.Current.CommonNodeApiCall<KycStatusResponse>("api/v1/redeem/user/kyc/status", (obj) =>
                {
                    try
                    {
                        // UpdateFlagUI gets the response before the success check, so it also
                        // receives failed or null responses.
                        UpdateFlagUI(obj);
                        if (obj != null && obj.code == 200 && obj.data != null)
                        {
                            _isPanVerified = obj.data.isPanVerified;
                            _isKycVerified = obj.data.isKycVerified;
                        }
                        // On a failed call the flags keep their previous values, which decides
                        // this branch.
                        if (_isPanVerified && _isKycVerified)
                        {
                            GetStatusList(isInitialCall);

                        }
                        else
                        {
                            HideDefaultloader();
                            llSelfieNotVerifedMsg.Visibility = ViewStates.Visible;
                        }
                    }
                    catch (Exception ex)
                    {
                        HideDefaultloader();
                        LogManager.WriteToFile(LogManager.LogTags.MYPROFILE, ex, nameof(UpdateFlagStatus));
                    }
                }, null, true);
            });
        }
        /// <summary>
        /// Both loader overrides only delegate to the base implementation.
        /// </summary>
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
