/*
 * A list adapter that shows KYC document rows with the document number, type and status, all set
 * in one semi-bold font. SetValues supplies the list and triggers a redraw. GetView reuses or
 * inflates a row and fills it. The status shows as "Verified" in #28b71c when it reads "verified"
 * in any letter case; otherwise the raw status text is shown in #d28721.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System;
using System.Collections.Generic;

namespace MonoPoker.Adapters
{
    public class VerifiedKycListAdapter : BaseAdapter<KycEntity>
    {
        List<KycEntity> items;
        Activity context;
        Typeface NunitoSansSemiBold;
        /// <summary>
        /// Fallback index for null entries; nothing in this class changes it from -1.
        /// </summary>
        int ItemPosition = -1;

        public VerifiedKycListAdapter(Activity context)
            : base()
        {
            this.context = context;
            NunitoSansSemiBold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");
        }

        public void SetValues(List<KycEntity> EntityList)
        {
            items = EntityList;
            NotifyDataSetChanged();
        }

        #region public override KycEntity this[int position]       
        /// <summary>
        /// Returns the item at the position, falling back to items[ItemPosition] when that entry is
        /// null.
        /// </summary>
        public override KycEntity this[int position]
        {
            get
            {
                if (items[position] != null)
                {
                    return items[position];
                }
                return items[ItemPosition];
            }
        }
        #endregion

        public override int Count
        {
            get
            {
                // Zero until SetValues supplies a list.
                if (items != null)
                {
                    return items.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        public override long GetItemId(int position)
        {
            try
            {
                return position;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "Inside GetItemId");
            }
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // The row is inflated with a null root when no recycled view is given.
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.kycentry_list_item, null);

            try
            {
                // Any exception while binding, including from a null entry or a null status, is
                // caught below and logged, leaving the row as inflated or recycled.
                KycEntity item = items[position] == null ? items[ItemPosition] : items[position];

                // Get Reference of the Textview to display 
                KycListHolder.txtKycDocNo = view.FindViewById<TextView>(Resource.Id.txtKycDocNo);
                KycListHolder.txtKycType = view.FindViewById<TextView>(Resource.Id.txtKycType);
                KycListHolder.txtKycDocStatus = view.FindViewById<TextView>(Resource.Id.txtKycDocStatus);
                KycListHolder.txtKycType.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                KycListHolder.txtKycDocNo.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                KycListHolder.txtKycDocStatus.SetTypeface(NunitoSansSemiBold, TypefaceStyle.Normal);
                // The status is lower-cased before comparing, so "Verified", "VERIFIED" and
                // "verified" all show as "Verified".
                if (item.status.ToLower() == "verified")
                {
                    KycListHolder.txtKycDocStatus.Text = "Verified";
                    KycListHolder.txtKycDocStatus.SetTextColor(Android.Graphics.Color.ParseColor("#28b71c"));
                }
                else
                {
                    KycListHolder.txtKycDocStatus.Text = item.status;
                    KycListHolder.txtKycDocStatus.SetTextColor(Android.Graphics.Color.ParseColor("#d28721"));
                }
                KycListHolder.txtKycDocNo.Text = item.docNumber;
                KycListHolder.txtKycType.Text = item.docType;

            }
            catch (Exception e)
            {
                // A failure is logged and the row is still returned, possibly with values left
                // from a recycled view.
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, e, "RedeemHistoryHolder");
            }

            return view;
        }

        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
