using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace MTTrophy
{
    /// <summary>
    /// Rows of the player's trophies: tournament name and date, and a camera button. The row
    /// tap (the list's ItemClick) opens the trophy camera, so the button itself takes no focus
    /// or taps.
    /// </summary>
    public class MyTrophiesAdaptor : BaseAdapter<MyTrophyItem>
    {
        private Activity context;
        private List<MyTrophyItem> items;
        private Typeface typefaceNunitoSemibold;

        public MyTrophiesAdaptor(Activity context, List<MyTrophyItem> items)
        {
            this.context = context;
            // A null list is treated as empty, so Count is 0 and no row is drawn.
            this.items = items ?? new List<MyTrophyItem>();
            try
            {
                // If the font asset cannot be loaded, the field stays null and the rows keep the
                // layout's own font.
                typefaceNunitoSemibold = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/" + "NunitoSans-SemiBold.ttf");
            }
            catch (Exception)
            {
                typefaceNunitoSemibold = null;
            }
        }

        public override MyTrophyItem this[int position] => items[position];

        public override int Count => items.Count;

        public override long GetItemId(int position)
        {
            // The id is the position, so ids follow the list order and change if the list is
            // reordered.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as it is; every view below is set again so nothing from the
            // previous item stays.
            View row = convertView ?? context.LayoutInflater.Inflate(MonoPoker.Resource.Layout.MyTrophyRow, parent, false);
            MyTrophyItem item = items[position];

            ViewHolderTrophy.trophyName = row.FindViewById<TextView>(MonoPoker.Resource.Id.txtTrophyName);
            ViewHolderTrophy.cameraImage = row.FindViewById<ImageButton>(MonoPoker.Resource.Id.imgTrophyCamera);
            TextView trophyDate = row.FindViewById<TextView>(MonoPoker.Resource.Id.txtTrophyDate);

            ViewHolderTrophy.trophyName.Text = item.TourneyName;
            // Two-digit day, abbreviated month and four-digit year; the month name follows the
            // current culture.
            trophyDate.Text = item.TourneyDate.ToString("dd MMM yyyy");
            if (typefaceNunitoSemibold != null)
            {
                ViewHolderTrophy.trophyName.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                trophyDate.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
            }
            ViewHolderTrophy.cameraImage.Focusable = false;
            ViewHolderTrophy.cameraImage.Clickable = false;
            return row;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // References are dropped after the base dispose, so the adapter cannot be used
            // afterwards.
            items = null;
            context = null;
        }
    }
}
