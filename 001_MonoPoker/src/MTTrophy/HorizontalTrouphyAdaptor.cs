using System;
using MonoPoker;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;
using Android.Content.Res;

namespace MTTrophy
{
    public class HorizontalTrouphyAdaptor : RecyclerView.Adapter
    {
        public event EventHandler<int> ItemClick;
        public PhotoAlbum mPhotoAlbum;

        public HorizontalTrouphyAdaptor(PhotoAlbum photoAlbum)

        {
            mPhotoAlbum = photoAlbum;
        }

        public override int ItemCount => mPhotoAlbum.numPhoto;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var photoholder = holder as PhotoViewHolder;
            // A zero mPhotoID marks an entry without a bitmap; nonzero ones show their bitmap.
            if (mPhotoAlbum[position].mPhotoID == 0)
            {
                photoholder.imageView.SetImageResource(mPhotoAlbum[position].mPhotoID);
            }
            else
            {
                photoholder.imageView.SetImageBitmap(mPhotoAlbum[position].bitmap);
            }
            if (mPhotoAlbum[position].mPhotoID != 0)
            {
                photoholder.imageView.SetBackgroundResource(Resource.Drawable.selectedframe);
            }
            else
            {
                photoholder.imageView.SetBackgroundResource(Resource.Drawable.selected);
            }
            // Must follow the frame choice above so that a selection overrides it.
            if (mPhotoAlbum[position].SelectedId != 0)
            {
                photoholder.imageView.SetBackgroundResource(Resource.Drawable.selected);

            }
            // Every item uses the same activity-wide value. Values outside 1–4 leave Rotation
            // unchanged, so a recycled holder keeps its previous angle.
            switch (TrophyCameraActivity.tempOrientRounded)
            {
                default:
                    break;
                case 1:
                    photoholder.imageView.Rotation = 0;
                    break;
                case 2:
                    photoholder.imageView.Rotation = -90;
                    break;
                case 3:
                    photoholder.imageView.Rotation = -180;
                    break;
                case 4:
                    photoholder.imageView.Rotation = 90;
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
           // attachToRoot is false because RecyclerView adds the view itself.
           return new PhotoViewHolder(LayoutInflater.From(parent.Context).
                       Inflate(Resource.Layout.ImageDataLayout, parent, false), OnClick);
        }

        void OnClick(int obj)
        {
            // With no subscribers, taps are ignored.
            if (ItemClick != null)
                ItemClick(this, obj);
        }

    }

    public class PhotoViewHolder : RecyclerView.ViewHolder
    {
        public LinearLayout linearLayout { get; set; }
        public ImageView imageView { get; set; }

        public PhotoViewHolder(View itemview, Action<int> listener) : base(itemview)
        {
            linearLayout = itemview.FindViewById<LinearLayout>(Resource.Id.layoutAlbum);
            imageView = itemview.FindViewById<ImageView>(Resource.Id.albumImageView);

            // Position is read at tap time, so a recycled holder reports its current item, or -1
            // if it is no longer bound.
            itemview.Click += (sender, e) => listener(Position);
        }
    }

    public class Photo
    {
        public int mPhotoID { get; set; }
        public Bitmap bitmap { get; set; }
        public string mCaption { get; set; }
        public int SelectedId { get; set; }

        public string Hex { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float H { get; set; }
        public float W { get; set; }
        public float Roation { get; set; }
    }
}
