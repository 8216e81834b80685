using Android.App;
using Android.Widget;
using MonoPoker.Fragments;

namespace MonoPoker.Controllers.Popups
{
    /// <summary>
    /// Web view client of the responsible-gaming page: the please-wait layout is shown while a
    /// page loads and hidden once it has finished or failed, as CommonWebViewClient does.
    /// </summary>
    public class ResponsibleGamingWebViewClient : CommonWebViewClient
    {
        public ResponsibleGamingWebViewClient(Activity activity, LinearLayout LLPleaseWaitResponsibleGaming)
            : base(activity, LLPleaseWaitResponsibleGaming)
        {
        }
    }
}
