/*
 * When the web view finishes loading a page, this hides the fragment's please-wait layout on the
 * activity's UI thread and logs any exception rather than letting it propagate.
 */
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MonoPoker.Utilities;
using Exception = System.Exception;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        public partial class LeaderBoardAndContestWebViewClient : WebViewClient
        {
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                try
                {
                    // With no fragment set, nothing is hidden and the wait layout stays as it is.
                    if (fragment != null)
                    {
                        // The lambda runs later on the UI thread, so it needs its own try/catch;
                        // the outer one only covers scheduling it.
                        fragment.Activity.RunOnUiThread(() =>
                        {
                            try
                            {
                                if (fragment.LLPleaseWaitLobbyLeaderBoardAndContest != null)
                                {
                                    // Gone, not Invisible, so the layout also stops taking space.
                                    fragment.LLPleaseWaitLobbyLeaderBoardAndContest.Visibility = ViewStates.Gone;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "GameArea() OnPageFinished:");
                            }
                        });
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.WINNERINFO, ex, "GameArea() OnPageFinished:");
                }
            }
        }
    }
}
