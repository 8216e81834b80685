/*
 * Builds and starts HTTP requests through TokenRequestCall<T>, with one factory method for each
 * supported combination of verb (POST, GET or DELETE), body style (JSON or form) and compression
 * flag. Each factory attaches the success and error callbacks, starts the request and returns the
 * started call so the caller keeps a handle on it. A single lazily created instance is reached
 * through Current. The class also turns key/value pairs into indented JSON and probes a URI to
 * report whether it answers with status 200.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using MonoPoker.Priridor.entities;
using System.Web;
using Java.IO;
using Java.Net;
using MonoPoker.Utilities;
using System.Net.Sockets;

namespace MonoPoker.Controllers
{
    public class TokenHandler
    {
        private static TokenHandler current;
        private TokenHandler() { }

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read;
        /// because the constructor is private, this getter is the only way to obtain one.
        /// </summary>
        public static TokenHandler Current
        {
            get
            {
                if (current == null)
                {
                    current = new TokenHandler();
                }
                return current;
            }
        }

        /// <summary>
        /// The callbacks are set in the object initializer, so they are already in place when Post
        /// starts the request. This is the only factory where CallingMethodName is optional; it
        /// defaults to an empty string.
        /// </summary>
        internal TokenRequestCall<T> MakePostCallJson<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError,string CallingMethodName = "")
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Post(objT, callParameters, new HttpClientConfigure() { ISZIPed = false , ISForm = false});
            return co;
        }
        /// <summary>
        /// Every factory has the same shape and differs only in the verb it calls and in the two
        /// flags it passes. For example, MakePostCallJsonZip sends ISZIPed true and ISForm false,
        /// while MakePostCallFormZip sets both flags to true.
        /// </summary>
        internal TokenRequestCall<T> MakePostCallJsonZip<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Post(objT, callParameters, new HttpClientConfigure() { ISZIPed = true, ISForm = false });
            return co;
        }

        internal TokenRequestCall<T> MakePostCallForm<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Post(objT, callParameters, new HttpClientConfigure() { ISZIPed = false, ISForm = true });
            return co;
        }

        internal TokenRequestCall<T> MakePostCallFormZip<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Post(objT, callParameters, new HttpClientConfigure() { ISZIPed = true, ISForm = true });
            return co;
        }

        /// <summary>
        /// The GET factories pass objT and the flags to Get in the same way the POST factories pass
        /// them to Post.
        /// </summary>
        internal TokenRequestCall<T> MakeGetCallJson<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Get(objT, callParameters, new HttpClientConfigure() { ISZIPed = false, ISForm = false });
            return co;
        }

        internal TokenRequestCall<T> MakeGetCallJsonZip<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Get(objT, callParameters, new HttpClientConfigure() { ISZIPed = true, ISForm = false });
            return co;
        }

        /// <summary>
        /// DELETE is offered only with both flags false; there is no form or zipped variant of it
        /// here.
        /// </summary>
        internal TokenRequestCall<T> MakeDeleteCallJson<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Delete(objT, callParameters, new HttpClientConfigure() { ISZIPed = false, ISForm = false });
            return co;
        }

        internal TokenRequestCall<T> MakeGetCallForm<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Get(objT, callParameters, new HttpClientConfigure() { ISZIPed = false, ISForm = true });
            return co;
        }

        internal TokenRequestCall<T> MakeGetCallFormZip<T>(T objT, ApiCallParameters callParameters, Action<T> OnResponse, Action<T, string> OnError, string CallingMethodName)
        {
            TokenRequestCall<T> co = new TokenRequestCall<T>(CallingMethodName)
            {
                OnFinishLoad = OnResponse,
                OnFailedToLoad = OnError
            };
            co.Get(objT, callParameters, new HttpClientConfigure() { ISZIPed = true, ISForm = true });
            return co;
        }

        /// <summary>
        /// Returns null instead of throwing, so callers must check the result. ToDictionary throws
        /// on a duplicate or null key, and on a null list, and the catch below handles all of
        /// these. For example, the pairs ("a","1") and ("a","2") produce null, while ("a","1") and
        /// ("b","2") produce an indented object with keys a and b.
        /// </summary>
        public static string CreateJSON_From_KeyValue(List<KeyValuePair<string, string>> list)
        {
            try
            {
                string json = JsonConvert.SerializeObject(list.ToDictionary(k => k.Key, k => k.Value), Newtonsoft.Json.Formatting.Indented);
                return json;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception Create Json Caption:" + e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Any exception, such as a DNS failure or a timeout, is logged under the RECONNECTION tag
        /// and ends in false, because the flag starts out false and the catch does not change it.
        /// </summary>
        internal async Task<bool> CallApiIsInternetWorking(string uri, string apiName = "")
        {
            bool isInternetWorking = false;
            try
            {
                var response = await new HttpClient().GetAsync(uri);
                if (response != null)
                {
                    // Only an exact 200 counts as working. A reply of 201 or 204 leaves the result
                    // false, even though HttpResponseMessage.IsSuccessStatusCode would treat it as
                    // success.
                    if ((int)response.StatusCode == 200)
                    {
                        isInternetWorking = true;
                        return isInternetWorking;
                    }
                    else
                    {
                        isInternetWorking = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.RECONNECTION, ex, "CallApiIsInternetWorking");
            }
            return isInternetWorking;
        }
    }
}
