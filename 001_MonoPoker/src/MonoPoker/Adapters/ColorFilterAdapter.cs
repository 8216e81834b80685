/*
 * Two RecyclerView adapters show theme thumbnails from a list of ThemeInfoData, and after a tap
 * only the tapped item stays marked as selected. Each adapter inflates its own view holder and
 * hands it the adapter's OnClick. The holder's click handler reports the tapped position back.
 * OnClick then rewrites the image_selected flags on the list, redraws every row and passes the
 * chosen image_id to the callback given at construction. The two adapter and holder pairs differ
 * only in row layout, view ids and the flag passed to SaveImage.GetImageName. The list is held by
 * reference, so the flag changes are visible to whoever supplied it.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Widget;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace MonoPoker.Adapters
{
    /// <summary>
    /// Binds thumbnails named through GetImageName(true, ...) into TableColorViewHolder rows and
    /// keeps a single selected row.
    /// </summary>
    public class ImageTableColorRecyclerViewAdapter : RecyclerView.Adapter
    {
        private Context _context;
        readonly bool _showSelected;
        List<ThemeInfoData> _imageData;
        /// <summary>
        /// Receives the image_id of the newly selected item; it is called only when a tap changes
        /// the selection.
        /// </summary>
        System.Action<int> _selectedImageId;

        public ImageTableColorRecyclerViewAdapter(Context context, List<ThemeInfoData> imageData, System.Action<int> seletedImageId)
        {
            _context = context;
            _imageData = imageData;
            _selectedImageId = seletedImageId;
        }

        public override int ItemCount
        {
            get
            {
                // A null list yields zero rows, so the RecyclerView never asks this adapter to
                // bind anything.
                if (_imageData != null)
                    return _imageData.Count;
                else
                    return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Skips binding when the list has no items.
            if (!_imageData.Any())
            {
                return;
            }
            if (holder != null)
            {
                var item = _imageData[position];
                var imageModel = new ImgModel();
                // image_id is converted to int for ImgModel.id. SaveImage.GetImageName derives the
                // file name from this model, with true choosing this adapter's naming variant. The
                // name is prefixed with "tn@" before Utility.getThemeImage loads the bitmap.
                imageModel.id = System.Convert.ToInt32(item.image_id);
                imageModel.fullImg = item.image_path;
                var bitmap = Utility.getThemeImage(_context, "tn@" + SaveImage.GetImageName(true, imageModel));
                (holder as TableColorViewHolder).ImageView.SetImageBitmap(bitmap);
                // The check mark is hidden with Invisible rather than Gone, so the row keeps the
                // same layout whether it is selected or not.
                if (item.image_selected)
                    (holder as TableColorViewHolder).ImageSelectedCheckBox.Visibility = Android.Views.ViewStates.Visible;
                else
                    (holder as TableColorViewHolder).ImageSelectedCheckBox.Visibility = Android.Views.ViewStates.Invisible;
            }
        }

        public event System.EventHandler<int> ItemClick;

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            // The row is inflated with attachToRoot false so the RecyclerView attaches it itself;
            // OnClick is the listener the holder calls with the tapped position.
            return new TableColorViewHolder(Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.TableColorRecyclerViewItem, parent, false), OnClick,_imageData, _showSelected);
        }

        /// <summary>
        /// Tapping the item that is already selected does nothing, so the callback fires only on a
        /// real change. Example: with A selected and B, C not, tapping C sets C true, clears A and
        /// B, redraws all rows and passes C.image_id.
        /// </summary>
        void OnClick(int position)
        {
            if (_imageData[position].image_selected == false)
            { 
            _imageData[position].image_selected = true;
            foreach (var image in _imageData)
            {
                // Every item not Equal to the tapped one is cleared, which leaves exactly one
                // selected flag set.
                if (!image.Equals(_imageData[position]))
                    image.image_selected = false;
            }
            // The whole list is redrawn because the previously selected row can be at any
            // position.
            NotifyDataSetChanged();
            _selectedImageId(_imageData[position].image_id);
            }
        }
    }
    /// <summary>
    /// Looks up the thumbnail and check-mark views once when the row is created, and wires the
    /// row's click to the adapter's listener.
    /// </summary>
    public class TableColorViewHolder : RecyclerView.ViewHolder
    {
        private List<ThemeInfoData> _imageData { get; set; }
        public TextView ImageDescriptionTextView { get; set; }
        public ImageView ImageView { get; set; }
        public ImageView ImageSelectedCheckBox { get; set; }

        public TableColorViewHolder(Android.Views.View view, System.Action<int> listener, List<ThemeInfoData> items, bool showSelected) : base(view)
        {
            ImageView = view.FindViewById<ImageView>(Resource.Id.tableColorImageView);
            ImageSelectedCheckBox = view.FindViewById<ImageView>(Resource.Id.imageTableColor);
            // AdapterPosition is read at click time, not at bind time, so the index stays right
            // after items move. It is -1 while a layout is pending, so such taps are ignored.
            view.Click += (sender, args) => { if (base.AdapterPosition != RecyclerView.NoPosition) listener(base.AdapterPosition); };
        }
    }

    /// <summary>
    /// Works like the table adapter above but uses GetImageName(false, ...), its own row layout and
    /// TableBackgroundColorViewHolder.
    /// </summary>
    public class ImageBackgroundColorRecyclerViewAdapter : RecyclerView.Adapter
    {
        private Context _context;
        readonly bool _showSelected;
        List<ThemeInfoData> _imageData;
        System.Action<int> _selectedImageId;

        public ImageBackgroundColorRecyclerViewAdapter(Context context, List<ThemeInfoData> imageData, System.Action<int> seletedImageId)
        {
            _context = context;
            _imageData = imageData;
            _selectedImageId = seletedImageId;
        }

        public override int ItemCount
        {
            get
            {
                if (_imageData != null)
                    return _imageData.Count;
                else
                    return 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!_imageData.Any())
            {
                return;
            }
            if (holder != null)
            {
                var item = _imageData[position];
                var imageModel = new ImgModel();
                imageModel.id = System.Convert.ToInt32(item.image_id);
                imageModel.fullImg = item.image_path;
                var bitmap = Utility.getThemeImage(_context, "tn@" + SaveImage.GetImageName(false,imageModel));
                (holder as TableBackgroundColorViewHolder).ImageView.SetImageBitmap(bitmap);
                if (item.image_selected)
                    (holder as TableBackgroundColorViewHolder).ImageSelectedCheckBox.Visibility = Android.Views.ViewStates.Visible;
                else
                    (holder as TableBackgroundColorViewHolder).ImageSelectedCheckBox.Visibility = Android.Views.ViewStates.Invisible;
            }
        }

        public event System.EventHandler<int> ItemClick;

        public override Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            return new TableBackgroundColorViewHolder(Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.TableBackgroundColorRecyclerViewItem, parent, false), OnClick, _imageData, _showSelected);
        }

        void OnClick(int position)
        {
            // Same single-selection rule as the table adapter: nothing happens when the tapped
            // item is already selected.
            if (_imageData[position].image_selected == false)
            {
                _imageData[position].image_selected = true;
                foreach (var image in _imageData)
                {
                    if (!image.Equals(_imageData[position]))
                        image.image_selected = false;
                }
                // All rows are redrawn so the old selection's check mark disappears wherever it
                // was.
                NotifyDataSetChanged();
                _selectedImageId(_imageData[position].image_id);
            }
        }
    }
    /// <summary>
    /// Holds the thumbnail and check-mark views of one background row, found by this layout's own
    /// ids.
    /// </summary>
    public class TableBackgroundColorViewHolder : RecyclerView.ViewHolder
    {
        private List<ThemeInfoData> _imageData { get; set; }
        public TextView ImageDescriptionTextView { get; set; }
        public ImageView ImageView { get; set; }
        public ImageView ImageSelectedCheckBox { get; set; }

        public TableBackgroundColorViewHolder(Android.Views.View view, System.Action<int> listener, List<ThemeInfoData> items, bool showSelected) : base(view)
        {
            ImageView = view.FindViewById<ImageView>(Resource.Id.tableBackgroundColorImageView);
            ImageSelectedCheckBox = view.FindViewById<ImageView>(Resource.Id.imageTableBackgroundColor);
            // As in TableColorViewHolder, the position is read at click time and taps during a
            // pending layout are dropped.
            view.Click += (sender, args) => { if (base.AdapterPosition != RecyclerView.NoPosition) listener(base.AdapterPosition); };
        }
    }

}
