/*
 * Runs one HTTP GET, POST or DELETE per instance and reports the result through two callbacks.
 * OnFinishLoad receives the deserialized T, and OnFailedToLoad receives T or default along with an
 * error text. Get, Post and Delete copy ApiCallParameters into fields, create a cancellation
 * source and await the matching Async method. That method builds a new HttpClient and passes the
 * pending request to OnResponseAsync. OnResponseAsync decrypts marked bodies, deserializes them
 * and lets ErrorCheck map the body's code to success, a generic error or a session-expiry message.
 * Most failure paths null the callbacks afterwards, so later paths cannot fire them again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net.Http;
using Android.OS;
using System.Net.Http.Headers;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using System.Diagnostics;
using Newtonsoft.Json.Linq;
using MonoPoker.Global;

namespace MonoPoker.Controllers
{
    public class TokenRequestCall<T> : IDisposable
    {
        /// <summary>
        /// Invoked only when the status is 200 and either T is string or ErrorCheck returns 0.
        /// </summary>
        public Action<T> OnFinishLoad;
        public Action<T, string> OnFailedToLoad;
        /// <summary>
        /// When hasToken is false, any non-200 body code is a generic error and the expiry list is
        /// never checked.
        /// </summary>
        private bool hasToken = false, _sendAuditLog;
        Action AskToken;
        private T _objT;
        private string errorMsg = "UnKnown";
        private string _uri, _apiName, TokenKey = "token";
        private string[] _TokenExpireRespCode;
        /// <summary>
        /// Get, Post and Delete create this source. The Async methods read it without a null check,
        /// so they need one of those entry calls first.
        /// </summary>
        internal CancellationTokenSource cancellationToken;
        Dictionary<string, dynamic> _contentKeyValues = null;
        HttpClientConfigure _httpClientConfigure;
        HttpResponseMessage httpResponseMessage;
        TOKENTYPE _tokenType;
        KeyValuePair<string, dynamic> CustomHeader;
        int Timeoutinsec = 30;
        /// <summary>
        /// Chooses which request AskToken repeats. Post sets it, while Get and Delete clear it.
        /// </summary>
        bool isPost = true;
        Stopwatch stopwatch;
        /// <summary>
        /// Milliseconds since construction after which AskToken stops retrying and reports "Time
        /// Out".
        /// </summary>
        int time = 30000;
        string callingMethodName;

        /// <summary>
        /// The stopwatch starts here, so AskToken's 30-second limit counts from object creation
        /// rather than from the request.
        /// </summary>
        public TokenRequestCall(string CallingMethodName = "")
        {
            callingMethodName = CallingMethodName;
            stopwatch = new Stopwatch();
            stopwatch.Start();
            
            AskToken = () =>
            {
                try
                {
                    if (stopwatch?.ElapsedMilliseconds > time)
                    {
                        stopwatch?.Stop();
                        OnFinishLoad = null;
                        OnFailedToLoad?.Invoke(_objT, "Time Out");
                        return;
                    }

                    // The repeat runs on the main looper with the stored object and client
                    // settings. It sends POST or GET according to isPost.
                    new Handler(Looper.MainLooper).Post(new Action(async () =>
                    {
                        if (isPost)
                        {
                            await PostAsync(_objT, _httpClientConfigure);
                        }
                        else
                        {
                            await GetAsync(_objT, _httpClientConfigure);
                        }
                    }));
                }
                catch (Exception e)
                {
                    errorMsg = e.Message;
                    LogManager.WriteToFile(LogManager.LogTags.API_CALL, e, "API_CALL" + callingMethodName);
                    OnFinishLoad = null;
                    OnFailedToLoad?.Invoke(_objT, errorMsg);
                }
            };
        }

        /// <summary>
        /// Copies every setting into fields and returns true. A null callParameters throws on the
        /// first read, which reports "Error in sent ApiCallParameters" and returns false, so no
        /// request is sent.
        /// </summary>
        private bool IsValidCallParams(ApiCallParameters callParameters)
        {
            try
            {
                TokenKey = callParameters.TokenKey;
                hasToken = callParameters.HasToken;
                _uri = callParameters.Url;
                _apiName = string.IsNullOrEmpty(callParameters.ApiName) ? "API_CALL" : callParameters.ApiName;
                _TokenExpireRespCode = callParameters.TokenExpireRespCode;
                // A zero or negative timeout falls back to 30 seconds, so -5 gives 30 while 45
                // stays 45.
                Timeoutinsec = callParameters.Timeoutsec <= 0 ? 30 : callParameters.Timeoutsec;
                CustomHeader = callParameters.CustomHeader;
                _contentKeyValues = callParameters.ContentKeyValues;
                _sendAuditLog = (callParameters.SendAuditLog);
                _tokenType = callParameters.TokenType;
                return true;
            }
            catch (Exception e1)
            {
                errorMsg = "Error in sent ApiCallParameters";
                OnFinishLoad = null;
                OnFailedToLoad?.Invoke(_objT, errorMsg);
                OnFailedToLoad = null;
                LogManager.WriteToFile(LogManager.LogTags.API_CALL, e1, "API_CALL" + callingMethodName);
                return false;
            }
        }

        /// <summary>
        /// Builds a new client for each request; the using block in the calling Async method
        /// disposes it.
        /// </summary>
        private HttpClient ConfigurateHttpClient(HttpClientConfigure httpClientConfigure)
        {
            var client = new HttpClient();

            client.Timeout = TimeSpan.FromSeconds(Timeoutinsec);
            client.DefaultRequestHeaders.Accept.Clear();

            // gzip is requested only when ISZIPed is set and a custom header key also exists.
            // ISZIPed alone adds nothing.
            if (!string.IsNullOrEmpty(CustomHeader.Key) && httpClientConfigure.ISZIPed)
                client.DefaultRequestHeaders.TryAddWithoutValidation("Accept-Encoding", "gzip, deflate");

            // Add validates the header, unlike the TryAdd calls. If it throws, the surrounding
            // catch in the Async method reports the request as failed.
            if (!string.IsNullOrEmpty(CustomHeader.Key))
                client.DefaultRequestHeaders.Add(CustomHeader.Key, CustomHeader.Value.ToString());

            // TryAddWithoutValidation does not throw, so the Content-Type, form and User-Agent
            // lines cannot fail the request.
            client.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/json");

            if (httpClientConfigure.ISForm)
                client.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");

            client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");

            // The "al" audit header is added only when the call allows it and at least one of the
            // four info flags is on.
            if (_sendAuditLog)
            {
                if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                    client.DefaultRequestHeaders.Add("al", Utility.GetAuditLog());
            }

            return client;
        }


        /// <summary>
        /// Because this is async void, the caller cannot await it; the outcome arrives only through
        /// the callbacks.
        /// </summary>
        internal async void Get(T objT, ApiCallParameters callParameters, HttpClientConfigure httpClientConfigure)
        {
            _objT = objT;
            if (IsValidCallParams(callParameters))
            {
                this.isPost = false;
                _httpClientConfigure = httpClientConfigure;
                // Each call gets a new source, so an earlier cancellation does not block this
                // request.
                cancellationToken = new CancellationTokenSource();
                await GetAsync(_objT, _httpClientConfigure);
            }
        }

        internal async System.Threading.Tasks.Task GetAsync(T objT, HttpClientConfigure httpClientConfigure)
        {
            try
            {
                // Cancellation is checked here before sending, and the token is also passed to the
                // request. Cancelling while the request is in flight surfaces in OnResponseAsync
                // as a failure.
                if (cancellationToken.IsCancellationRequested)
                {
                    OnFinishLoad = null;
                    errorMsg = "Task already cancelled in GetAsync";
                    OnFailedToLoad?.Invoke(_objT, errorMsg);
                    OnFailedToLoad = null;
                    return;
                }

                using (var client = ConfigurateHttpClient(httpClientConfigure))
                {
                    var operation = client.GetAsync(new Uri(_uri), cancellationToken.Token);
                    LogManager.WriteToFile("API : " + _uri);
                    await OnResponseAsync(objT, _TokenExpireRespCode, operation);
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                LogManager.LogTags LogTag = LogManager.LogTags.LOBBY;
                // The log tag follows _apiName when that string names a LogTags member.
                Enum.TryParse(_apiName, out LogTag);
                LogManager.WriteToFile(LogTag, e, _apiName + " " + callingMethodName);
                OnFinishLoad = null;
                OnFailedToLoad?.Invoke(objT, errorMsg);
                OnFailedToLoad = null;
            }
        }

        /// <summary>
        /// Same flow as Get, but it sends DELETE. isPost is cleared, so an AskToken retry would
        /// send GET.
        /// </summary>
        internal async void Delete(T objT, ApiCallParameters callParameters, HttpClientConfigure httpClientConfigure)
        {
            _objT = objT;
            if (IsValidCallParams(callParameters))
            {
                this.isPost = false;
                _httpClientConfigure = httpClientConfigure;
                cancellationToken = new CancellationTokenSource();
                await DeleteAsync(_objT, _httpClientConfigure);
            }
        }

        internal async System.Threading.Tasks.Task DeleteAsync(T objT, HttpClientConfigure httpClientConfigure)
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    OnFinishLoad = null;
                    errorMsg = "Task already cancelled in DeleteAsync";
                    OnFailedToLoad?.Invoke(_objT, errorMsg);
                    return;
                }

                using (var client = ConfigurateHttpClient(httpClientConfigure))
                {
                    var operation = client.DeleteAsync(new Uri(_uri), cancellationToken.Token);
                    LogManager.WriteToFile("API : " + _uri);
                    await OnResponseAsync(objT, _TokenExpireRespCode, operation);
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                LogManager.LogTags LogTag = LogManager.LogTags.LOBBY;
                Enum.TryParse(_apiName, out LogTag);
                LogManager.WriteToFile(LogTag, e, _apiName + " " + callingMethodName);
                OnFinishLoad = null;
                OnFailedToLoad?.Invoke(objT, errorMsg);
                OnFailedToLoad = null;
            }
        }

        internal async void Post(T objT, ApiCallParameters callParameters, HttpClientConfigure httpClientConfigure)
        {
            // isPost is set before validation, so it stays true even when the parameters are
            // rejected.
            this.isPost = true;
            _objT = objT;
            if (IsValidCallParams(callParameters))
            {
                _httpClientConfigure = httpClientConfigure;
                cancellationToken = new CancellationTokenSource();
                await PostAsync(_objT, _httpClientConfigure);
            }
        }

        internal async System.Threading.Tasks.Task PostAsync(T objT, HttpClientConfigure httpClientConfigure)
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    OnFinishLoad = null;
                    errorMsg = "Task already cancelled in PostAsync";
                    OnFailedToLoad?.Invoke(_objT, errorMsg);
                    OnFailedToLoad = null;
                    return;
                }
                using (var client = ConfigurateHttpClient(httpClientConfigure))
                {
                    // The body is _contentKeyValues serialized as indented UTF-8 JSON. A null
                    // dictionary serializes to the text null.
                    var content = CreateJSON(_contentKeyValues);
                    if (content == null)
                    {
                        errorMsg = "Content not able to convert into JSON.";
                        OnFinishLoad = null;
                        OnFailedToLoad?.Invoke(objT, errorMsg);
                        OnFailedToLoad = null;
                    }
                    var operation = client.PostAsync(new Uri(_uri), content, cancellationToken.Token);
                    LogManager.WriteToFile("API : " + _uri);
                    await OnResponseAsync(objT, _TokenExpireRespCode, operation);
                }
            }
            catch (Exception e)
            {
                // OnResponseAsync catches its own errors, so this branch checks the last stored
                // response. If that response failed, an Unauthorized status gives the
                // session-expiry text. So does an exception message containing one of the expiry
                // codes, such as "401". None of these response cases are logged.
                if ((httpResponseMessage != null) && (!httpResponseMessage.IsSuccessStatusCode))
                {
                    // A 401 status converts to the text "Unauthorized", which is what this check
                    // matches.
                    if ((httpResponseMessage.StatusCode.ToString()).ToLower().Contains("unauthorized"))
                    {
                        OnFinishLoad = null;
                        OnFailedToLoad?.Invoke(objT, "Session ID invalid, Login again..");
                        OnFailedToLoad = null;
                        return;
                    }
                    else if (_TokenExpireRespCode != null && _TokenExpireRespCode.Length > 0)
                    {
                        foreach (string Error in _TokenExpireRespCode)
                        {
                            if (e?.Message.ToLower().Contains(Error) == true)
                            {
                                OnFinishLoad = null;
                                OnFailedToLoad?.Invoke(objT, "Session ID invalid, Login again..");
                                OnFailedToLoad = null;
                                return;
                            }
                        }
                    }
                    errorMsg = e.Message;
                    OnFinishLoad = null;
                    OnFailedToLoad?.Invoke(objT, errorMsg);
                    OnFailedToLoad = null;
                    return;
                }
                // Exceptions with no failed response stored are logged under the _apiName tag
                // before being reported.
                errorMsg = e.Message;
                LogManager.LogTags LogTag = LogManager.LogTags.LOBBY;
                Enum.TryParse(_apiName, out LogTag);
                LogManager.WriteToFile(LogTag, e, _apiName + " " + callingMethodName);
                OnFinishLoad = null;
                OnFailedToLoad?.Invoke(objT, errorMsg);
                OnFailedToLoad = null;
            }
        }

        /// <summary>
        /// Awaits the request that has already started. An exception such as a timeout,
        /// cancellation or network error leaves httpResponseMessage null and keeps the message in
        /// errorMsg. That message then goes to OnFailedToLoad with default(T).
        /// </summary>
        private async System.Threading.Tasks.Task OnResponseAsync(T objT, string[] TokenExpireRespCode, System.Threading.Tasks.Task<HttpResponseMessage> operation)
        {

            try
            {
                httpResponseMessage = await operation;
            }
            catch (Exception e)
            {
                httpResponseMessage = null;
                errorMsg = e.Message;
            }

            // Only status 200 counts as success. A 201 or 204 takes the failure branch, where
            // errorMsg becomes the numeric code, for example "204".
            if (httpResponseMessage != null && httpResponseMessage.StatusCode == System.Net.HttpStatusCode.OK)
            {
                try
                {
                    string output = await httpResponseMessage.Content.ReadAsStringAsync();
                    if (output != null)
                    {
                        int flag = 0;

                        // For string T, the raw body is passed on unchanged, with no decryption
                        // and no ErrorCheck.
                        if (typeof(T) != typeof(string))
                        {
                            LogManager.WriteToFile(objT.GetType().Name + " Data : " + output);
                            output = DecryptResponse(output);
                            // Deserialization runs before ErrorCheck, so a body carrying a non-200
                            // code still yields a populated T for OnFailedToLoad.
                            objT = JsonConvert.DeserializeObject<T>(output);
                            // ErrorCheck may already invoke OnFailedToLoad and null it; in that
                            // case the failure call below does nothing.
                            flag = ErrorCheck(output, TokenExpireRespCode);
                        }
                        else
                        {
                            objT = (T)Convert.ChangeType(output, typeof(T));
                        }
                        if (flag == 0)
                        {
                            // OnFinishLoad stays attached after success.
                            OnFinishLoad?.Invoke(objT);
                        }
                        else
                        {
                            OnFailedToLoad?.Invoke(objT, errorMsg);
                            OnFailedToLoad = null;
                        }
                    }
                    else
                    {
                        errorMsg = "Response is empty in OnResponseAsync";
                        OnFailedToLoad?.Invoke(objT, errorMsg);
                        OnFailedToLoad = null;
                    }
                }
                catch (Exception e)
                {
                    errorMsg = e.Message;
                    LogManager.LogTags LogTag = LogManager.LogTags.LOBBY;
                    Enum.TryParse(_apiName, out LogTag);
                    LogManager.WriteToFile(LogTag, e, _apiName + " " + callingMethodName);
                    OnFinishLoad = null;
                    OnFailedToLoad?.Invoke(objT, errorMsg);
                    OnFailedToLoad = null;
                }
            }
            else
            {
                if (httpResponseMessage != null)
                    errorMsg = ((int)httpResponseMessage.StatusCode).ToString();
                OnFinishLoad = null;
                OnFailedToLoad?.Invoke(default, errorMsg);
                OnFailedToLoad = null;
            }
        }

        /// <summary>
        /// Returns the input unchanged unless the body has encryptionEnabled set to "true" and both
        /// RSA and AES keys are present. The AES key is decrypted once with Cipher.GetPrivateKey
        /// and cached on GlobalApp for later calls. The data field is decrypted only when code
        /// equals "200".
        /// </summary>
        private string DecryptResponse(string encryptedResponse)
        {
            JObject resobj = JObject.Parse(encryptedResponse);
            JToken encryptionjson;
            resobj.TryGetValue("encryptionEnabled", out encryptionjson);
            if (encryptionjson != null && resobj["encryptionEnabled"].ToString().ToLower().Trim().Equals("true")
                && !string.IsNullOrEmpty(GlobalApp.Current.rsaKey) && !string.IsNullOrEmpty(GlobalApp.Current.aesKey))
            {
                if (string.IsNullOrEmpty(GlobalApp.Current.decyptedAesKey))
                {
                    GlobalApp.Current.decyptedAesKey = Cipher.GetPrivateKey(GlobalApp.Current.rsaKey.Trim(), GlobalApp.Current.aesKey.Trim());
                }
                JToken code;
                resobj.TryGetValue("code", out code);
                JToken scratch;
                resobj.TryGetValue("data", out scratch);
                if (code != null && scratch != null && resobj["code"].ToString().Equals("200"))
                {


                    string encryptedData = resobj["data"].ToString();

                    encryptedData = Cipher.AESDecrypt(encryptedData, GlobalApp.Current.decyptedAesKey);
                    // Form feeds are removed and everything after the last ']' is dropped, so
                    // "[1,2]\f\f" becomes "[1,2]". An index of 0 or -1 leaves the text as it is.
                    encryptedData = encryptedData.Replace("\f", "");
                    int index = encryptedData.LastIndexOf("]");
                    if (index > 0)
                        encryptedData = encryptedData.Substring(0, index + 1);
                    resobj["data"] = encryptedData;
                }
                // The decrypted array is stored as a JSON string, so serializing gives quoted,
                // escaped text. Removing the backslashes and the quotes around the brackets turns
                // "data":"[{\"a\":1}]" into "data":[{"a":1}]. These replacements apply to the
                // whole body, not only to data.
                return resobj.ToString(Formatting.None).Replace("\\", "").Replace("\"[", "[").Replace("]\"", "]");
            }
            else
            {
                return encryptedResponse;

            }
        }

        /// <summary>
        /// Returns 0 to accept the body and 1 to reject it. An "invalidwebtoken" error field,
        /// compared case-insensitively, is checked first and reports session expiry. A body with
        /// neither respCode nor code is accepted. For example, respCode "500" with hasToken false
        /// sets "Error response code". With hasToken true and "500" in the expiry list, it reports
        /// the session-expiry message instead.
        /// </summary>
        private int ErrorCheck(string output, string[] TokenExpireRespCode)
        {
            int flag = 0;
            JObject resobj = JObject.Parse(output);
            JToken error = null;
            resobj.TryGetValue("error", out error);
            if (error != null && resobj["error"].ToString().ToLower().Equals("invalidwebtoken"))
            {
                OnFinishLoad = null;
                OnFailedToLoad?.Invoke(_objT, "Session ID invalid, Login again..");
                OnFailedToLoad = null;
                return 1;
            }

            JToken respCode, code;

            resobj.TryGetValue("respCode", out respCode);
            resobj.TryGetValue("code", out code);

            // respCode takes priority over code, so a body with respCode "200" and code "500" is
            // accepted.
            JToken resCde = respCode ?? code;
            string resConstName = respCode != null ? "respCode" : (code != null ? "code" : null);

            if (resCde != null)
            {
                string rscode = resobj[resConstName].ToString();
                if (rscode == "200")
                {
                    return 0;
                }
                else
                {
                    if (!hasToken)
                    {
                        errorMsg = "Error response code";
                        return 1;
                    }

                    if (TokenExpireRespCode != null)
                    {
                        foreach (string Err in TokenExpireRespCode)
                        {
                            // Codes are compared as exact strings, so "401" does not match 401.0
                            // or " 401".
                            if (Err == rscode)
                            {
                                OnFinishLoad = null;
                                OnFailedToLoad?.Invoke(_objT, "Session ID invalid, Login again..");
                                OnFailedToLoad = null;
                                return 1;
                            }
                        }
                    }
                    errorMsg = "Error response code";
                    return 1;
                }
            }
            return flag;
        }

        /// <summary>
        /// Returns null instead of throwing when serialization fails.
        /// </summary>
        private HttpContent CreateJSON(Dictionary<string, dynamic> KeyValues)
        {
            HttpContent content;
            try
            {
                content = new StringContent(JsonConvert.SerializeObject(KeyValues, Formatting.Indented), Encoding.UTF8, "application/json");
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception Create Json Caption:" + e.ToString());
                return null;
            }
            return content;
        }

        /// <summary>
        /// Clears the callbacks and stored state. Every callback invocation is null-conditional, so
        /// a response that arrives after Dispose reports nothing.
        /// </summary>
        public void Dispose()
        {
            stopwatch?.Stop();
            stopwatch = null;
            OnFinishLoad = null;
            OnFailedToLoad = null;
            AskToken = null;
            errorMsg = null;
            _uri = null;
            _apiName = null;
            _TokenExpireRespCode = null;
            _contentKeyValues = null;
            _httpClientConfigure = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~TokenRequestCall()
        {
            Dispose();
        }
    }
}
