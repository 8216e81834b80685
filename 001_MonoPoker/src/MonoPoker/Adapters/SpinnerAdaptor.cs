/*
 * A spinner adapter that runs in one of two modes chosen by the constructor. With a string array,
 * each row shows its string with a radio-button icon, and setSelection switches one row to the
 * "on" icon. With a list of ClsBlindsItem and notBetOption true, each row shows small and big
 * blind text joined by "/" and no icon. GetView and GetDropDownView both go through GetCustomView.
 * Every distinct row view produced is remembered and disposed together with the adapter.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using MonoPoker.Utilities;
using MonoPoker.Priridor.PrivateTable;
using MonoPoker.Global;

namespace MonoPoker.Adapters
{
    public class SpinnerAdaptor : BaseAdapter
    {
        private readonly Android.Content.Context _context;
        /// <summary>
        /// String rows, used when notBetOption is false.
        /// </summary>
        private readonly string[] _collectionViewModel;
        private readonly IList<View> _views = new List<View>();
        private bool notBetOption;
        /// <summary>
        /// Blind rows, used when notBetOption is true.
        /// </summary>
        List<ClsBlindsItem> list = new List<ClsBlindsItem>();
        /// <summary>
        /// -1 means no row shows the "on" icon until setSelection is called.
        /// </summary>
        int mSelectedIndex = -1;
        private Typeface typefaceNunitoReg;

        public SpinnerAdaptor(Android.Content.Context context, string[] data)
        {
            _context = context;
            _collectionViewModel = data;
            notBetOption = false;
            // Only this constructor loads the font; with the list constructor typefaceNunitoReg
            // stays null.
            typefaceNunitoReg = Typeface.CreateFromAsset(_context.Assets, "fonts/NunitoSans-Regular.ttf");

        }

        public SpinnerAdaptor(Android.Content.Context context, List<ClsBlindsItem> list, bool notBetOption = false)
        {
            _context = context;
            this.list = list;
            this.notBetOption = notBetOption;
        }

        /// <summary>
        /// Reads from the string array whichever mode is active.
        /// </summary>
        public string GetItemAtPosition(int position)
        {
            return _collectionViewModel[position];
        }

        /// <summary>
        /// Stores the index and redraws the rows; nothing else is changed.
        /// </summary>
        public void setSelection(int position)
        {
            mSelectedIndex = position;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// GetItem returns null for every position, so row values are not available through the
        /// Adapter API; GetItemAtPosition gives the string.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) { return null; }
        public override long GetItemId(int id) { return id; }

        public override int Count
        {
            get
            {
                // Count follows the mode: the array length for strings, the list count for blinds,
                // and zero when that mode's source is null.
                if (!notBetOption)
                {
                    if (_collectionViewModel != null)
                        return _collectionViewModel.Length;
                    else
                        return 0;
                }
                else
                {
                    if (list != null)
                        return list.Count;
                    else
                        return 0;
                }
            }
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent, true);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = GetCustomView(position, convertView, parent, false);
            return view;
        }

        private View GetCustomView(int position, View convertView, ViewGroup parent, bool dropdown)
        {
            View resultView = convertView;
            try
            {

                string mItem = "";

                if (!notBetOption)
                {
                    mItem = _collectionViewModel[position];
                }
                else
                {
                    // Example: sbText "10" and bbText "20" show as "10/20".
                    mItem = list[position].sbText + "/" + list[position].bbText;
                }
                if (_context != null)
                {
                    var inflator = LayoutInflater.From(_context);
                    if (!notBetOption)
                    {
                        // Each mode inflates its own row layout when no recycled view is given.
                        resultView = convertView ?? inflator.Inflate(Resource.Layout.settings_autorebuyspinner_list_item, parent, false);
                    }
                    else
                    {
                        resultView = convertView ?? inflator.Inflate(Resource.Layout.settings_autoreset_list_item, parent, false);
                    }
                    var tv = resultView.FindViewById<TextView>(Resource.Id.item);
                    tv.SetTypeface(typefaceNunitoReg, TypefaceStyle.Normal);

                    if (tv != null)
                    {
                        tv.SetTextColor(Color.ParseColor("#181818"));
                        if (!notBetOption)
                        {
                            // The "off" icon is set first and replaced only for the selected
                            // index, so a recycled view never keeps a stale "on" icon.
                            tv.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.radioButton2Off, 0, 0, 0);
                            if (mSelectedIndex == position)
                                tv.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.radioButton2, 0, 0, 0);
                        }
                        tv.Text = mItem;
                    }
                    // Each distinct row view is recorded once so ClearViews can dispose it.
                    if (!_views.Contains(resultView))
                        _views.Add(resultView);
                }
            }
            catch (System.Exception e)
            {
                // Errors are logged and the view is returned as far as it was filled.
                LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER, e, "Inside Spinner Adapter");
            }
            return resultView;
        }

        private void ClearViews()
        {
            foreach (var view in _views)
                view.Dispose();
            _views.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // Row views are disposed before the base adapter is.
            ClearViews();
            base.Dispose(disposing);
        }
    }

}
