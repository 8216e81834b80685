/*
 * Shows a tournament blind structure as rows of level, small blind, big blind and ante. Each bind
 * reuses the row passed in, if any, and looks up its four labels again. It then sets their
 * typeface, size, layout and colours from scratch, so a recycled row never keeps the previous
 * row's styling. Rows alternate between two background colours, and entries flagged highlight are
 * drawn bold in dark text on a white background.
 */
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entity;
using System.Collections.Generic;

namespace MonoPoker.Adapters.Tourney
{
    public class MTTPopUpBSAdapter : BaseAdapter<BlindStructureListEntity>
    {
        private Activity _CurrentContext;

        private List<BlindStructureListEntity> _lstBlindStructure;
        private Typeface typeface, typeface2;
        int font14;
        public MTTPopUpBSAdapter(Activity currentContext, List<BlindStructureListEntity> lstBlindStructure)
        {
            _CurrentContext = currentContext;
            _lstBlindStructure = lstBlindStructure;
            typeface = Typeface.CreateFromAsset(_CurrentContext.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
            typeface2 = Typeface.CreateFromAsset(_CurrentContext.ApplicationContext.Assets, "fonts/NunitoSans-Bold.ttf");
            // This is the pixel size of the 14dp font dimension, read once. SetTextSize later
            // applies it with the Px unit, so it is not scaled a second time.
            font14 = currentContext.Resources.GetDimensionPixelSize(Resource.Dimension.font14dp);

        }

        public override long GetItemId(int arg0)
        {
            return arg0;

        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            var item = _lstBlindStructure[position];
            // With no row to reuse, the row layout is inflated without a parent. No holder is
            // kept, so FindViewById runs on every bind.
            if (convertView == null)
            {
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.mtt_tourney_blindstructure_row, null);
            }
            // One layout object is shared by all four labels. Each label fills the full width with
            // weight 1, so together they split the row into four equal, centred columns.
            LinearLayout.LayoutParams _params = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1);
            _params.Gravity = GravityFlags.Center;
            TextView txtLevel = (TextView)convertView.FindViewById(Resource.Id.txtLevel);
            TextView txtSB = (TextView)convertView.FindViewById(Resource.Id.txtSB);
            TextView txtBB = (TextView)convertView.FindViewById(Resource.Id.txtBB);
            TextView txtAnte = (TextView)convertView.FindViewById(Resource.Id.txtAnte);

            // The 12dp dimension in pixels is used below as the row's top and bottom padding, not
            // as a text size.
            int px = _CurrentContext.Resources.GetDimensionPixelSize(Resource.Dimension.font12dp);
            // The regular typeface is set first, so a recycled row that showed a highlighted level
            // returns to normal weight.
            txtLevel.SetTypeface(typeface, TypefaceStyle.Normal);
            txtSB.SetTypeface(typeface, TypefaceStyle.Normal);
            txtBB.SetTypeface(typeface, TypefaceStyle.Normal);
            txtAnte.SetTypeface(typeface, TypefaceStyle.Normal);
            txtLevel.SetTextSize(ComplexUnitType.Px, font14);
            txtSB.SetTextSize(ComplexUnitType.Px, font14);
            txtBB.SetTextSize(ComplexUnitType.Px, font14);
            txtAnte.SetTextSize(ComplexUnitType.Px, font14);


            convertView.SetPadding(0, px, 0, px);
            txtLevel.LayoutParameters = _params;
            txtSB.LayoutParameters = _params;
            txtBB.LayoutParameters = _params;
            txtAnte.LayoutParameters = _params;
            // The alternating background is applied before the highlight check. That check must
            // stay after it so the white highlight background wins.
            if (position % 2 == 0)
                convertView.SetBackgroundResource(Resource.Color.mtt_popup_bg_head);
            else
                convertView.SetBackgroundResource(Resource.Color.mtt_popup_bg_2);

            txtLevel.SetText(item.level.ToString(), TextView.BufferType.Normal);
            // Blind and ante amounts are converted to strings and passed through
            // ToIndianFormat(false) before display; the level is shown as it is.
            txtSB.SetText(item.sb.ToString().ToIndianFormat(false), TextView.BufferType.Normal);
            txtBB.SetText(item.bb.ToString().ToIndianFormat(false), TextView.BufferType.Normal);
            txtAnte.SetText(item.ante.ToString().ToIndianFormat(false), TextView.BufferType.Normal);

            if (item.highlight)
            {
                txtLevel.SetTextColor(Color.ParseColor("#181818"));
                txtLevel.SetTypeface(typeface2, TypefaceStyle.Normal);
                txtSB.SetTextColor(Color.ParseColor("#181818"));
                txtSB.SetTypeface(typeface2, TypefaceStyle.Normal);
                txtBB.SetTextColor(Color.ParseColor("#181818"));
                txtBB.SetTypeface(typeface2, TypefaceStyle.Normal);
                txtAnte.SetTextColor(Color.ParseColor("#181818"));
                txtAnte.SetTypeface(typeface2, TypefaceStyle.Normal);
                convertView.SetBackgroundColor(Color.ParseColor("#ffffff"));
            }
            else
            {
                // Rows that are not highlighted only need the grey text colour, because their
                // typeface and background were already reset above.
                txtLevel.SetTextColor(Color.ParseColor("#808080"));
                txtSB.SetTextColor(Color.ParseColor("#808080"));
                txtBB.SetTextColor(Color.ParseColor("#808080"));
                txtAnte.SetTextColor(Color.ParseColor("#808080"));
            }
            return convertView;
        }

        public override int Count
        {
            get
            {
                if (_lstBlindStructure != null)
                    return _lstBlindStructure.Count;
                else
                    return -1;
            }
        }

        public override BlindStructureListEntity this[int position]
        {
            get
            {
                if (_lstBlindStructure != null)
                    return _lstBlindStructure[position];
                else
                    return null;
            }
        }
    }
}
