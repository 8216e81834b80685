/*
 * Fills the rows of a prize summary grid. Each row shows a rank with an English ordinal suffix, a
 * user name and a prize, in white text on alternating translucent dark backgrounds. When the
 * entry's chip type is real, the prize gets a rupee sign.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.models;

namespace MonoPoker.Adapters
{
    public class PrizeSummaryAdapter : BaseAdapter<mtt.MttPrize>
    {
        Android.App.Activity _CurrentContext;
        List<mtt.MttPrize> _lstPrizeSummary;
        Typeface typefaceAvanti;
        internal GameModel CurrentViewModel;

        public PrizeSummaryAdapter(Activity currentContext, List<mtt.MttPrize> lstPrizeSummary)
        {
            _CurrentContext = currentContext;
            _lstPrizeSummary = lstPrizeSummary;
            // The font is loaded once per adapter and shared by all rows.
            typefaceAvanti = Typeface.CreateFromAsset(_CurrentContext.ApplicationContext.Assets, "fonts/AvantiProB_0.otf");
        }

        public override long GetItemId(int arg0)
        {
            return arg0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var obj = _lstPrizeSummary[position];
            if (convertView == null)
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.PrizeSummaryGridCell, null);
            TextView txtRank = (TextView)convertView.FindViewById<TextView>(Resource.Id.txtRank);
            TextView txtUserName = (TextView)convertView.FindViewById<TextView>(Resource.Id.txtUserName);
            TextView tvPrize = (TextView)convertView.FindViewById<TextView>(Resource.Id.tvPrize);
            txtRank.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
            txtUserName.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
            tvPrize.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);

            txtRank.SetTextColor(Color.ParseColor("#ffffff"));
            txtUserName.SetTextColor(Color.ParseColor("#ffffff"));
            tvPrize.SetTextColor(Color.ParseColor("#ffffff"));

            // Check for Color
            if (position%2==0)
            {
                // The eight-digit colour form is parsed as alpha followed by RGB, so both row
                // backgrounds are partly transparent.
                convertView.SetBackgroundColor(Color.ParseColor("#CC39312d"));
            }
            else
            {
                convertView.SetBackgroundColor(Color.ParseColor("#CC252323"));
            }  
            
            string[] rankpostfix = { "st", "nd", "rd", "th" };
            // The suffix follows the row position, not rnk: positions 0 to 3 take st, nd, rd and
            // th in order, and every later row takes th. So rnk 2 at position 1 reads "2nd".
            string postFix = position <= 3 ? rankpostfix[position] : rankpostfix[3];

            txtRank.Text = obj.rnk.ToString()+ postFix;
            txtUserName.SetText(obj.usr.ToString(), TextView.BufferType.Normal);

            // The comparison ignores case, so "Real" or "REAL" also get the ₹ prefix, and any
            // other chipType shows the bare number. chipType is lower-cased here, so it must not
            // be null.
            if (obj.chipType.ToLower() == "real")
            {
                tvPrize.SetText("₹ "+obj.prize.ToString(), TextView.BufferType.Normal);
            }
            else
            {
                tvPrize.SetText(obj.prize.ToString(), TextView.BufferType.Normal);
            }
            return convertView;
        }
        public override int Count
        {
            get
            {
                if (_lstPrizeSummary != null)
                {
                    // With no list, Count reports -1 rather than 0.
                    return _lstPrizeSummary.Count;
                }
                else
                    return -1;
            }
        }
        public override mtt.MttPrize this[int position]
        {
            get
            {
                if (_lstPrizeSummary != null)
                {
                    return _lstPrizeSummary[position];
                }
                else
                    return null;
            }
        }

    }
}
