using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Java.Lang;

namespace MonoPoker
{
    /// <summary>
    /// FileListRowViewHolder
    /// </summary>
    /// <seealso cref="Java.Lang.Object" />
    public class FileListRowViewHolder : Object
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileListRowViewHolder" /> class.
        /// </summary>
        /// <param name="textView">The text view.</param>
        /// <param name="imageView">The image view.</param>
        /// <param name="txtFileSize">Size of the txt file.</param>
        public FileListRowViewHolder(TextView textView, ImageView imageView, TextView txtFileSize)
        {
            this.TextView = textView;
            this.ImageView = imageView;
            this.TxtFileSize = txtFileSize;
        }

        /// <summary>
        /// Gets the image view.
        /// </summary>
        /// <value>
        /// The image view.
        /// </value>
        public ImageView ImageView
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the text view.
        /// </summary>
        /// <value>
        /// The text view.
        /// </value>
        public TextView TextView
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the size of the txt file.
        /// </summary>
        /// <value>
        /// The size of the txt file.
        /// </value>
        public TextView TxtFileSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Updates the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileImageResourceId">The file image resource identifier.</param>
        /// <param name="filesize">The filesize.</param>
        public void Update(string fileName, int fileImageResourceId, string filesize)
        {
            this.TextView.Text = fileName;
            this.ImageView.SetImageResource(fileImageResourceId);
            this.TxtFileSize.Text = filesize;
        }
        /// <summary>
        /// Applies the same visibility to all three views, so a row is shown or hidden as a whole.
        /// </summary>
        public void isVisible(ViewStates viewStates)
        {
            this.TextView.Visibility = viewStates;
            this.ImageView.Visibility = viewStates;
            this.TxtFileSize.Visibility = viewStates;
        }
        /// <summary>
        /// Only the two text views take the font; the image view has none.
        /// </summary>
        public void setFont(Typeface typeface)
        {
            this.TextView.SetTypeface(typeface, TypefaceStyle.Normal);
            this.TxtFileSize.SetTypeface(typeface, TypefaceStyle.Normal);
        }
    }
}
