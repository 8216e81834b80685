/*
 * Runs one KYC document upload and the wait for its verification, for fragments that derive from
 * this class. StartUpload hooks a socket handler, starts a 60-second countdown and runs the upload
 * on a background task. Answers come back two ways: the upload-complete callback delivers a
 * PanResponse, and the socket delivers a KycResponseEntity. Both are funnelled into
 * UploadDocRespCallBack on the UI thread. A first good answer replaces the 60-second wait with a
 * 20-second one, and a good answer during that wait is taken as the verdict. The two countdowns
 * share one Timer field and one counter, so the shown callers stop the 60-second countdown before
 * starting the 20-second one.
 */
using System;
using System.Timers;
using Android.Runtime;
using Android.Support.V4.App;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using Newtonsoft.Json;
using MonoPoker.UploadDoc;
using MonoPoker.Utilities;
using LogTags = MonoPoker.Utilities.LogManager.LogTags;
using System.Threading.Tasks;
using Android.OS;

namespace MonoPoker.Fragments.Kyc
{
    /// <summary>
    /// Subclasses give the flow its UI by overriding the empty hooks ShowCustomToast,
    /// UpdateFlagStatus, DisposeChromeTabs and GetStatusList; the loader methods do nothing while
    /// clickListner is unset.
    /// </summary>
    public abstract class BaseKYCFragment : Android.Support.V4.App.Fragment
    {
        public IKYCListner clickListner;
        /// <summary>
        /// Holds whichever countdown is live; both Dispose methods dispose whatever it holds and
        /// set it to null, so either one stops either countdown.
        /// </summary>
        private Timer _timer;
        int _countSeconds;
        /// <summary>
        /// isApiTimeout makes a late upload result be dropped after the 60-second wait expires;
        /// isVerificationTimerRunning tells UploadDocRespCallBack whether a good PanResponse is a
        /// first answer or the verdict.
        /// </summary>
        bool isApiTimeout, isVerificationTimerRunning;
        public bool isAadharVerification;

        /// <summary>
        /// The socket handler and the countdown are in place before the upload task starts, so an
        /// answer that arrives quickly still finds a handler and an open wait.
        /// </summary>
        public void StartUpload(string docType, string docNumber, string url)
        {
            BindSocketEvent();
            Start60SecTimer();

            if (GlobalApp.Current.UploadDocEntity == null)
                GlobalApp.Current.UploadDocEntity = new UploadDocuments();

            UploadDocViewController.Instance.onUploadComplete = onUploadCompleteCall;
            GlobalApp.Current.UploadDocEntity.documentNo = docNumber;
            GlobalApp.Current.UploadDocEntity.docType = docType;
            // Reset for each attempt so a timeout or 20-second wait left from an earlier attempt
            // doesn't make this result be dropped or be taken as the verdict.
            isApiTimeout = isVerificationTimerRunning = false;

            // The task reads docType and documentNo back from the shared UploadDocEntity; its
            // result returns through onUploadCompleteCall, set just above.
            Task.Run(() => {
                UploadDocViewController.Instance.UploadKycDocs(url, GlobalApp.Current.UploadDocEntity.docType, GlobalApp.Current.UploadDocEntity.documentNo);
            });
        }

        protected void BindSocketEvent()
        {
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "BindSocketEvent", "bind socket event.", "BaseKYCFragment");
            // Each call adds another handler with +=; handlers are only removed where
            // NodeSocketEvent is set to null.
            NodeSocket.Instance.NodeSocketEvent += (data) =>
            {
                try
                {
                    Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "NodeSocketEvent", "Socket event called.", "BaseKYCFragment");
                    var _response = JsonConvert.DeserializeObject<KycResponseEntity>(data.ToString());
                    // Only data is set on the wrapper, and the KycResponseEntity branch decides on
                    // data's status alone.
                    UploadDocRespCallBack(new NodeCommonModel<KycResponseEntity> { data = _response });
                }
                catch (Exception ex)
                {
                    // A payload that fails to parse is only logged, so the running countdown is
                    // what ends the wait.
                    LogManager.WriteToFile(LogTags.CASHIER, ex, "BaseKYCFragment:NodeSocketEvent");
                }
            };
        }

        public void onUploadCompleteCall(string message)
        {
            // After the 60-second timeout the result is dropped, since the timeout has already
            // shown its toast and unhooked the socket.
            if (isApiTimeout == false)
            {
                var _response = new NodeCommonModel<PanResponse>();
                // If parsing throws, this empty model is passed on; if parsing yields null,
                // UploadDocRespCallBack ends the attempt with "Upload Cancelled".
                try
                {
                    _response = JsonConvert.DeserializeObject<NodeCommonModel<PanResponse>>(message.ToString());
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.KYC, ex, "onUploadCompleteCall()");
                }

                UploadDocRespCallBack(_response);
            }
        }

        public void UploadDocRespCallBack<T>(NodeCommonModel<T> callBack)
        {
            // RequireActivity throws if the fragment is no longer attached; the hop to the UI
            // thread is needed because this is reached from the background upload task.
            RequireActivity().RunOnUiThread(() =>
            {
                if (callBack != null && callBack.data is PanResponse)
                {
                    Utilities.LogManager.WriteToFile("Upload kyc response:" + callBack.message);

                    // Any PanResponse ends the 60-second wait, whatever its code.
                    Dispose60Timer();

                    if (callBack.code == 200)
                    {
                        var _data = callBack.data as PanResponse;
                        // If no 20-second wait is running, the first good answer starts one. If
                        // one is running, a good answer is taken as the verdict. Any other status
                        // with code 200 ends the attempt with the server's message.
                        if (_data.status.ToLower() == "verified" || _data.status.ToLower() == "success" || _data.status.ToLower() == "pending")
                        {
                            if (!isVerificationTimerRunning)
                            {
                                Start20SecTimer();
                            }
                            else
                            {
                                // Assigning null drops every handler on the delegate, not only the
                                // one BindSocketEvent added.
                                NodeSocket.Instance.NodeSocketEvent = null;
                                OnVerified(_data.status);
                                Dispose20SecTimer();
                                Hideloader();
                            }
                        }
                        else
                        {
                            UnKnownCase(GetMessage(callBack));
                        }
                    }
                    else
                    {
                        // Code 1087 ends the wait with the rejection toast and no button text; any
                        // other non-200 code goes to UnKnownCase.
                        if (callBack.code == 1087)
                        {
                            Dispose20SecTimer();
                            NodeSocket.Instance.NodeSocketEvent = null;
                            ShowCustomToast("Verification Rejected", "");
                            Hideloader();
                        }
                        else
                        {
                            UnKnownCase(GetMessage(callBack));
                        }
                    }

                    return;
                }

                if (callBack != null && callBack.data is KycResponseEntity)
                {
                    var _data = callBack.data as KycResponseEntity;
                    // An empty status does nothing, leaving the running countdown to end the wait.
                    if (!string.IsNullOrEmpty(_data.status))
                    {
                        Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "KycResponseEntity", "response:" + _data.status, "BaseKYCFragment");

                        switch (_data.status.ToLower())
                        {
                            // Moves from the 60-second wait to the 20-second one; the 60-second
                            // timer is disposed first because both use _timer.
                            case "inprogress":
                                Dispose60Timer();
                                Start20SecTimer();
                                break;
                            case "verified":
                            case "success":
                                Hideloader();
                                Dispose20SecTimer();
                                DisposeChromeTabs();
                                // The status is lowered first, so "SUCCESS" reaches OnVerified as
                                // "success" and shows "Verified Successfully" with NEXT.
                                OnVerified(_data.status.ToLower());
                                break;
                            default:
                                DisposeChromeTabs();
                                UnKnownCase(_data.remarks);
                                break;
                        }
                    }
                }
                else
                {
                    // Reached when callBack is null or its data is neither type, giving the server
                    // message or "Upload Cancelled".
                    UnKnownCase(GetMessage(callBack));
                }
            });
        }

        /// <summary>
        /// Only messages containing pending, verified or success, in any case, go further. For
        /// example, "Pending" gives CLOSE and the four-hour text, while "VERIFIED" gives NEXT and
        /// "Verified Successfully", which the pending check then leaves alone.
        /// </summary>
        protected void OnVerified(string message, bool isFlagApiCall = true)
        {
            if (message.ToLower().Contains("pending") || message.ToLower().Contains("verified") || message.ToLower().Contains("success"))
            {
                LogManager.WriteToFile(LogTags.MYPROFILE, "OnVerified", "response:" + message, "BaseKYCFragment");

                if (isFlagApiCall)
                {
                    UpdateFlagStatus();
                }

                string btnText = message.ToLower().Contains("verified") || message.ToLower().Contains("success") ? "NEXT" : "CLOSE";
                message = message.ToLower().Contains("verified") || message.ToLower().Contains("success") ? "Verified Successfully" : message;
                message = message.ToLower().Contains("pending") ? "Verification Pending. It may take 4 working hours to get approved." : message;

                ShowCustomToast(message, btnText);
            }
        }

        string GetMessage<T>(NodeCommonModel<T> callBack)
        {
            if (callBack != null && !string.IsNullOrEmpty(callBack.message))
                return callBack.message;

            return "Upload Cancelled";
        }

        /// <summary>
        /// Both Dispose methods are called because either countdown may own _timer; the second one
        /// finds it null and only logs.
        /// </summary>
        void UnKnownCase(string message)
        {
            Hideloader();
            Dispose60Timer();
            Dispose20SecTimer();
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "NodeSocketEvent", "Socket callback removed.", "BaseKYCFragment");
            NodeSocket.Instance.NodeSocketEvent = null;
            ShowCustomToast(message, "");
        }

        public virtual void Hideloader()
        {
            clickListner?.Hideloader();
        }

        public virtual void GetStatusList(bool isInitialCall = true)
        {

        }
        public virtual void ShowCustomToast(string message, string btnText="", Action btnClick = null)
        {
        }

        public virtual void Show60Secloader()
        {
            clickListner?.Show60Secloader();
        }

        public virtual void Show20Secloader()
        {
            clickListner?.Show20Secloader();
        }

        public virtual void UpdateFlagStatus(bool isInitialCall = true)
        {
        }

        public virtual void ShowDefaultloader()
        {
            clickListner?.ShowDefaultloader();
        }
        public virtual void HideDefaultloader()
        {
            clickListner?.HideDefaultloader();
        }

        public void UpdateFlagUI(NodeCommonModel<KycStatusResponse> obj)
        {
            clickListner?.UpdateFlagUI(obj);
        }

        public virtual void DisposeChromeTabs()
        {

        }

        /// <summary>
        /// Counts 60 one-second ticks, so the timeout fires about a minute after start; any timer
        /// already in _timer is overwritten, not disposed.
        /// </summary>
        public void Start60SecTimer()
        {
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "Start60SecTimer", "60sec timer started.", "BaseKYCFragment");
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Elapsed += SixtySec_timer_Elapsed;
            _countSeconds = 60;
            _timer.Start();

            RequireActivity().RunOnUiThread(() =>
            {
                Show60Secloader();
            });
        }

        /// <summary>
        /// This runs on a timer thread, so the UI calls made here are passed to the UI thread.
        /// </summary>
        void SixtySec_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // _countSeconds is shared with the 20-second countdown; the null check skips the
            // timeout if the timer was disposed while this tick was in flight.
            _countSeconds -= 1;
            if (_countSeconds == 0 && _timer != null)
            {
                Dispose60Timer();
                // Marks the timeout so a later onUploadCompleteCall is ignored.
                isApiTimeout = true;
                Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "NodeSocketEvent", "Socket callback removed.", "BaseKYCFragment");
                NodeSocket.Instance.NodeSocketEvent = null;
                // Activity is null once the fragment is detached, so the UI step is skipped then.
                Activity?.RunOnUiThread(() =>
                {
                    Hideloader();
                    ShowCustomToast("Upload time out,please try again.", "");
                });
            }
        }

        public void Dispose60Timer()
        {
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "Dispose60Timer", "60sec timer stopped.", "BaseKYCFragment");
            if (_timer != null)
            {
                _timer.Elapsed -= SixtySec_timer_Elapsed;
                _timer.Dispose();
                _timer = null;
            }
        }

        public void Start20SecTimer()
        {
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "Start20SecTimer", "20sec timer started.", "BaseKYCFragment");
            // Set before the timer starts, so the next good PanResponse is taken as the verdict;
            // the countdown is 20 one-second ticks.
            isVerificationTimerRunning = true;
            _timer = new Timer();
            _timer.Interval = 1000;
            _timer.Elapsed += TwentySec_timer_Elapsed;
            _countSeconds = 20;
            _timer.Start();

            RequireActivity().RunOnUiThread(() =>
            {
                Show20Secloader();
            });
        }

        void TwentySec_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _countSeconds -= 1;
            // With no verdict after 20 ticks, the wait ends without a toast and the subclass's
            // UpdateFlagStatus runs with false.
            if (_countSeconds == 0)
            {
                Dispose20SecTimer();
                Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "NodeSocketEvent", "Socket callback removed.", "BaseKYCFragment");
                NodeSocket.Instance.NodeSocketEvent = null;
                Activity?.RunOnUiThread(() =>
                {
                    Hideloader();
                    UpdateFlagStatus(false);
                });
            }
        }

        public void Dispose20SecTimer()
        {
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "Dispose20SecTimer", "20sec timer stopped.", "BaseKYCFragment");
            if (_timer != null)
            {
                // Cleared whenever a timer is present, whichever countdown it is, so disposing the
                // 60-second timer through here clears the flag too.
                isVerificationTimerRunning = false;
                _timer.Elapsed -= TwentySec_timer_Elapsed;
                _timer.Dispose();
                _timer = null;
            }
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Stops both countdowns and unhooks the socket so no further tick or socket answer is
            // handled after the fragment leaves its activity.
            Dispose20SecTimer();
            Dispose60Timer();
            Utilities.LogManager.WriteToFile(LogTags.MYPROFILE, "NodeSocketEvent", "Socket callback removed.", "BaseKYCFragment");
            NodeSocket.Instance.NodeSocketEvent = null;
        }
    }
}
