using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Utilities;

namespace MTTrophy
{
    /// <summary>
    /// Photo with a trophy: the device camera takes the photo, which is shown with the name of
    /// the tournament won (intent extra "TrophyName"), and kept in a strip of the photos taken
    /// on this screen. tempOrientRounded is the orientation of the last photo, in quarter turns
    /// (1 upright, 2 turned left, 3 upside down, 4 turned right); the strip rotates its images by
    /// it.
    /// </summary>
    [Activity(Label = "TrophyCameraActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TrophyCameraActivity : Activity
    {
        public static int tempOrientRounded = 1;
        /// <summary>
        /// Matched in OnActivityResult; results for any other request code are ignored.
        /// </summary>
        private const int CameraRequestCode = 31;

        private PhotoAlbum photoAlbum;
        private HorizontalTrouphyAdaptor albumAdapter;
        private ImageView imgTrophyPhoto;
        private TextView txtTrophyCameraName;
        private Java.IO.File photoFile;
        /// <summary>
        /// Ids restart at 1 each time the activity is created.
        /// </summary>
        private int nextPhotoId = 1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(MonoPoker.Resource.Layout.TrophyCameraLayout);
            // Registered so that other code can close this screen; OnDestroy unregisters it.
            GameApplication.Current.Trophycameraactivity = this;

            imgTrophyPhoto = FindViewById<ImageView>(MonoPoker.Resource.Id.imgTrophyPhoto);
            txtTrophyCameraName = FindViewById<TextView>(MonoPoker.Resource.Id.txtTrophyCameraName);
            RecyclerView rvTrophyPhotos = FindViewById<RecyclerView>(MonoPoker.Resource.Id.rvTrophyPhotos);
            View btnTrophyCapture = FindViewById(MonoPoker.Resource.Id.btnTrophyCapture);
            View btnTrophyClose = FindViewById(MonoPoker.Resource.Id.btnTrophyClose);

            txtTrophyCameraName.Text = Intent.GetStringExtra("TrophyName") ?? string.Empty;

            photoAlbum = new PhotoAlbum();
            albumAdapter = new HorizontalTrouphyAdaptor(photoAlbum);
            albumAdapter.ItemClick += AlbumAdapter_ItemClick;
            rvTrophyPhotos.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));
            rvTrophyPhotos.SetAdapter(albumAdapter);

            btnTrophyCapture.Click += BtnTrophyCapture_Click;
            btnTrophyClose.Click += (sender, e) => CloseCamera();
        }

        private void BtnTrophyCapture_Click(object sender, EventArgs e)
        {
            try
            {
                Android.Net.Uri photoUri;
                // The file is kept in a field because the camera app writes to it and
                // OnActivityResult reads it back.
                Utility.GetFileUrl(this, out photoFile, out photoUri);
                var intent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
                intent.PutExtra(Android.Provider.MediaStore.ExtraOutput, photoUri);
                // With no app to handle the capture intent, the user gets a toast instead of an
                // activity start that has nothing to open.
                if (intent.ResolveActivity(PackageManager) != null)
                {
                    StartActivityForResult(intent, CameraRequestCode);
                }
                else
                {
                    Toast.MakeText(this, "You don't have Camera.", ToastLength.Short).Show();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MY_TROPPHYIES, ex, "TrophyCameraActivity capture");
            }
        }

        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Cancelled captures, other request codes and a missing file leave the strip
            // unchanged.
            if (requestCode != CameraRequestCode || resultCode != Result.Ok || photoFile == null || !photoFile.Exists())
            {
                return;
            }
            try
            {
                byte[] jpeg = File.ReadAllBytes(photoFile.AbsolutePath);
                // The orientation is stored before decoding, so it changes even when the bitmap
                // cannot be decoded and no photo is added.
                tempOrientRounded = QuarterTurns(Exif.GetOrientation(jpeg));
                Bitmap bitmap = BitmapFactory.DecodeByteArray(jpeg, 0, jpeg.Length);
                if (bitmap == null)
                {
                    return;
                }
                // Each photo keeps the tournament name shown on screen as its caption.
                photoAlbum.Add(new Photo() { mPhotoID = nextPhotoId++, bitmap = bitmap, mCaption = txtTrophyCameraName.Text });
                // The new photo is the last one, at index numPhoto - 1, and becomes the selected
                // and shown photo.
                photoAlbum.Select(photoAlbum.numPhoto - 1);
                albumAdapter.NotifyDataSetChanged();
                ShowPhoto(photoAlbum.numPhoto - 1);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MY_TROPPHYIES, ex, "TrophyCameraActivity OnActivityResult");
            }
        }

        /// <summary>
        /// Clockwise degrees from the photo's Exif header as quarter turns (1 to 4).
        /// </summary>
        private static int QuarterTurns(int degrees)
        {
            switch (degrees)
            {
                // Example: a photo turned 90 degrees clockwise gives 4, and 270 gives 2.
                case 90:
                    return 4;
                case 180:
                    return 3;
                case 270:
                    return 2;
                // Every other value, 0 included, is taken as upright.
                default:
                    return 1;
            }
        }

        private void AlbumAdapter_ItemClick(object sender, int position)
        {
            // Positions outside the album are ignored.
            if (position < 0 || position >= photoAlbum.numPhoto)
            {
                return;
            }
            photoAlbum.Select(position);
            albumAdapter.NotifyDataSetChanged();
            ShowPhoto(position);
        }

        private void ShowPhoto(int position)
        {
            imgTrophyPhoto.SetImageBitmap(photoAlbum[position].bitmap);
            // Quarter turns map back to a view rotation: 2 is -90, 3 is -180, 4 is 90, anything
            // else 0. The value is the last photo's orientation, whichever photo is shown.
            imgTrophyPhoto.Rotation = tempOrientRounded == 2 ? -90 : tempOrientRounded == 3 ? -180 : tempOrientRounded == 4 ? 90 : 0;
        }

        /// <summary>
        /// Leaves the trophy camera (also when the connection to the server is lost).
        /// </summary>
        public void CloseCamera()
        {
            // Posted to the UI thread so it can be called from any thread; the IsFinishing check
            // keeps a second call from finishing again.
            RunOnUiThread(() =>
            {
                if (!IsFinishing)
                {
                    Finish();
                }
            });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The registration is cleared only if it still points here, so a newer instance that
            // registered itself is kept.
            if (GameApplication.Current.Trophycameraactivity == this)
            {
                GameApplication.Current.Trophycameraactivity = null;
            }
        }
    }
}
