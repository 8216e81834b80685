/*
 * Spinner adapter for a list of strings that reuses the base ArrayAdapter's row creation and then
 * applies the Nunito regular font. Both the closed spinner view and each drop-down entry get the
 * same font. The caller-supplied resource layout must have a TextView as its root.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace MonoPoker.Adapters
{
    class UploadDocAdapter : ArrayAdapter<string>
    {
        private Activity context = null;
        private Typeface typefaceAvanti;
        private Typeface typefacenunito;

        public UploadDocAdapter(Activity context, int resource, List<string> items)
           : base(context, resource, items)
        {
            this.context = context;
            this.typefaceAvanti = Typeface.CreateFromAsset(context.Assets, "fonts/AvantiProB_0.otf");
            this.typefacenunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The base class inflates or recycles the row from the layout resource; the cast fails
            // if that layout's root is not a TextView.
            TextView v = (TextView)base.GetView(position, convertView, parent);
            v.SetTypeface(typefacenunito, TypefaceStyle.Normal);
            return v;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            TextView v = (TextView)base.GetDropDownView(position, convertView, parent);
            v.SetTypeface(typefacenunito, TypefaceStyle.Normal);
            return v;
        }
    }
}
