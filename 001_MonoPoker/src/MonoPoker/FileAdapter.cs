using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;
using System.IO;

namespace MonoPoker
{
    /// <summary>
    /// List adapter for file and folder rows; position 0 is shown as "..", the parent entry.
    /// </summary>
    public class FileAdapter : BaseAdapter<FileSystemInfo>
    {
        /// <summary>
        /// item position
        /// </summary>
        private int ItemPosition = -1;

        /// <summary>
        /// The items
        /// </summary>
        private List<FileSystemInfo> items;

        /// <summary>
        /// The context
        /// </summary>
        private Activity context;

        /// <summary>
        /// The typeface calibri
        /// </summary>
        private Typeface typefaceCalibri;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAdapter" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public FileAdapter(Activity context)
        {
            this.context = context;
            this.typefaceCalibri = Typeface.CreateFromAsset(context.Assets, "fonts/Calibri.otf");
        }

        /// <summary>
        /// Gets the file list.
        /// </summary>
        /// <returns></returns>
        public List<FileSystemInfo> GetFileList()
        {
            return this.items;
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="EntityList">The entity list.</param>
        public void SetValues(List<FileSystemInfo> EntityList)
        {
            // The list is kept as a reference, not copied; later changes to it show up only after
            // the next notify.
            this.items = EntityList;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Gets the <see cref="FileSystemInfo" /> with the specified position.
        /// </summary>
        /// <value>
        /// The <see cref="FileSystemInfo" />.
        /// </value>
        /// <param name="position">The position.</param>
        /// <returns></returns>
        public override FileSystemInfo this[int position]
        {
            get
            {
                // A null entry falls back to ItemPosition, which stays at -1 here, so that access
                // throws.
                if (this.items[position] != null)
                {
                    return this.items[position];
                }
                else
                {
                    return this.items[this.ItemPosition];
                }
            }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public override int Count
        {
            get
            {
                if (this.items != null)
                {
                    // A null list counts as no rows, so the view stays empty until values are set.
                    return this.items.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets the item identifier.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns></returns>
        public override long GetItemId(int position)
        {
            try
            {
                return position;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "GetItemId");
            }

            return position;
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="convertView">The convert view.</param>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            FileListRowViewHolder _holder;
            View _row = null;
            try
            {
                var fileSystemInfo = this.items[position];

                // Reuses the recycled row and its tagged holder when one is given, to avoid
                // inflating the layout again.
                if (convertView == null) // otherwise create a whole new row
                {
                    _row = FileHelper.GetLayoutInflater(this.context).Inflate(Resource.Layout.FileListRow, parent, false);

                    _holder = new FileListRowViewHolder(_row.FindViewById<TextView>(Resource.Id.textView), _row.FindViewById<ImageView>(Resource.Id.imageView), _row.FindViewById<TextView>(Resource.Id.txtFileSize));
                    _row.Tag = _holder;
                }
                else
                {
                    _row = convertView;
                    _holder = (FileListRowViewHolder)_row.Tag;
                }

                string _fileSize = string.Empty;

                if (!FileHelper.IsDirectory(fileSystemInfo))
                {
                    // Row 0 is the ".." entry and gets no size.
                    if (position > 0)
                    {
                        // Reads the whole file into memory just to get its length, on every bind
                        // of the row.
                        long length = File.ReadAllBytes(fileSystemInfo.FullName).Length; // In bytes 
                        _fileSize = GetFileSize(length);
                    }
                }

                _holder.setFont(this.typefaceCalibri);
                _holder.Update((position > 0) ? fileSystemInfo.Name : "..", FileHelper.IsDirectory(fileSystemInfo) ? Resource.Drawable.folder : Resource.Drawable.doc, _fileSize);

                // The row for the storage root's parent is hidden but still takes a position.
                if (fileSystemInfo.FullName == Android.OS.Environment.ExternalStorageDirectory.Parent)
                {                        
                    _holder.isVisible(ViewStates.Gone);
                }
                else
                {                      
                    _holder.isVisible(ViewStates.Visible);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the row is returned cleared so it shows no stale data.
                LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "FileListAdapter-GetView");
                if (_row == null)
                {
                    _row = FileHelper.GetLayoutInflater(this.context).Inflate(Resource.Layout.FileListRow, parent, false);
                    _row.Tag = new FileListRowViewHolder(_row.FindViewById<TextView>(Resource.Id.textView), _row.FindViewById<ImageView>(Resource.Id.imageView), _row.FindViewById<TextView>(Resource.Id.txtFileSize));
                }
                _holder = (FileListRowViewHolder)_row.Tag;
                _holder.Update(string.Empty, Resource.Drawable.doc, string.Empty);
                _holder.isVisible(ViewStates.Visible);
            }
            return _row;
        }
        /// <summary>
        /// Gets the size of the file.
        /// </summary>
        /// <param name="byteCount">The byte count.</param>
        /// <returns></returns>
        private string GetFileSize(double byteCount)
        {
            string size = "0 Bytes";
            if (byteCount >= 1073741824.0)
            {
                size = String.Format("{0:##.##}", byteCount / 1073741824.0) + " GB";
            }
            else if (byteCount >= 1048576.0)
            {
                size = String.Format("{0:##.##}", byteCount / 1048576.0) + " MB";
            }
            else if (byteCount >= 1024.0)
            {
                size = String.Format("{0:##.##}", byteCount / 1024.0) + " KB";
            }
            else
            {
                size = String.Format("{0:##.##}", byteCount) + " Bytes";
            }

            return size;
        }
    }
}
