using System.Collections.Generic;

namespace MTTrophy
{
    /// <summary>
    /// The photos taken with the trophy camera, in the order taken.
    /// </summary>
    public class PhotoAlbum
    {
        private readonly List<Photo> mPhotos = new List<Photo>();

        public int numPhoto
        {
            get { return mPhotos.Count; }
        }

        public Photo this[int i]
        {
            get { return mPhotos[i]; }
        }

        public void Add(Photo photo)
        {
            mPhotos.Add(photo);
        }

        /// <summary>
        /// Marks the photo at position as the selected one and clears the others.
        /// </summary>
        public void Select(int position)
        {
            for (int i = 0; i < mPhotos.Count; i++)
            {
                mPhotos[i].SelectedId = i == position ? mPhotos[i].mPhotoID : 0;
            }
        }
    }
}
