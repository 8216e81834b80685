/*
 * Static slots for a KYC row's type, document-number and status labels.
 */
using Android.App;
using Android.Widget;

namespace MonoPoker.Adapters
{
    public static class KycListHolder
    {
        public static TextView txtKycType;
        public static TextView txtKycDocNo;
        public static TextView txtKycDocStatus;
    }
}
