/*
 * Supplies the pages of a swipeable guide, inflating one page per position on demand and removing
 * it when the pager discards it. Each page shows its guide image. The last page's button reads
 * PLAY and every earlier page's reads SKIP. The button font is loaded once when the adapter is
 * built.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Graphics;

using Android.Content.PM;

using Android.Telephony;
using static Android.Graphics.Typeface;
using MonoPoker.Priridor.entities;

namespace MonoPoker.Adapters
{
    public class FullScreenImageAdapter : PagerAdapter
    {
        Activity _context;
        List<GuideEntity> _imagePaths;
        Typeface typefacePaddingtonBold;

        LayoutInflater inflater;

        public FullScreenImageAdapter(Activity context,List<GuideEntity> imagePaths)
        {

            this._context = context;
            this._imagePaths = imagePaths; 
            typefacePaddingtonBold = Typeface.CreateFromAsset(_context.Assets, "fonts/Paddington_Bold_0.ttf");
        }

        /// <summary>
        /// A missing list gives zero pages instead of throwing.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_imagePaths != null)
                    return _imagePaths.Count;
                return 0;
            }
        }

        /// <summary>
        /// The pager matches a page view against the key returned by InstantiateItem, which is the
        /// page's root view itself, so a reference comparison is enough.
        /// </summary>
        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == (RelativeLayout)@object;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);

            // The container is passed for layout parameters, but attachToRoot is false; the view
            // is added explicitly below.
            View viewLayout = inflater.Inflate(Resource.Layout.splash_guide_Layout, container, false);

            if (_imagePaths != null && _imagePaths.Count > position)
            {
                GuideEntity item = _imagePaths[position];
ImageView imgGuide = (ImageView)viewLayout.FindViewById(Resource.Id.imgGuide);
                 var txvSkip = (TextView)viewLayout.FindViewById(Resource.Id.txvSkip);
                imgGuide.SetImageResource(item.src);
                // Stores the entry's index as a string so code reading the image's tag can
                // identify the page.
                imgGuide.Tag = item.index.ToString();

                // With 3 entries, position 2 is the last and shows PLAY, while positions 0 and 1
                // show SKIP.
                if(position == _imagePaths.Count-1)
                {
                    txvSkip.Text = "PLAY";
                }
                else
                {
                    txvSkip.Text= "SKIP";
                }
                txvSkip.SetTypeface(typefacePaddingtonBold, TypefaceStyle.Normal);

                // The page is added to the container only when the position is within the list.
                container.AddView(viewLayout);
            }
            return viewLayout;
        }

        

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            // Removes the same root view that InstantiateItem returned as the page key.
            container.RemoveView((RelativeLayout)@object);
        }
        
    }
    
}
