/*
 * Builds and sends the client's banking requests: buying chips, choosing a payment mode, bonus
 * codes, payment status, redemption, PayU server-to-server payment, OTP and cancellation calls,
 * and payment gateway logging. Most endpoints come in pairs. A Format method reads the node API
 * base URL, session token and app keys from GlobalApp.Current and returns an ApiCallParameters.
 * The matching Get method then hands those parameters, with an empty response entity, to
 * TokenHandler.Current, which reports through the onSuccess or onError callback. The session token
 * is copied into the "token" header when the parameters are built, so parameters formatted earlier
 * keep the token that was current then. The PayU helpers turn the gateway's form fields into a
 * key/value list and post it directly with HttpClient, while pgCapture and the OTP and cancel
 * calls send form posts through TokenHandler.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using System.Reflection;
using System.Threading.Tasks;
 
namespace MonoPoker.Controllers
{
	/// <summary>
	/// One shared instance, reached through Current, keeps no request state of its own; every
	/// method reads what it needs from GlobalApp.Current at call time.
	/// </summary>
	public class BankingController
	{
		/// <summary>
		/// Static singletone instance
		/// </summary>
		private static BankingController current;
		/// <summary>
		/// No need to use the Construct to create the instance 
		/// </summary>
		private BankingController()
		{
		}
 
		/// <summary>
		/// Gets the current available instance.
		/// Creates the new one if its not created
		/// </summary>
		/// <value>The current.</value>
		public static BankingController Current
		{
			get
			{
				if (current == null)
				{
					current = new BankingController();
				}
				return current;
			}
		}

		/// <summary>
		/// Sends no body: the pre-transaction check relies only on the session token in the "token"
		/// header, and GetBillingInfo sends it as a GET.
		/// </summary>
		public ApiCallParameters FormatBillingInfoRequest()
		{
			var apiCallParameters = new ApiCallParameters();

			string url = string.Format("{0}api/v1/purchase/preTransactionCheck", GlobalApp.Current.NodeAPI);

			apiCallParameters.Url = url;
			apiCallParameters.CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId);
			apiCallParameters.ApiName = "BANKING_HOME";
			apiCallParameters.TokenType = TOKENTYPE.NODESESSION;
			apiCallParameters.TokenKey = "token";
			apiCallParameters.Timeoutsec = 30;
			return apiCallParameters;
		}

		public void GetBillingInfo(ApiCallParameters apiCallParameters, Action<BillingInfo> onSuccess, Action<BillingInfo, string> onError)
		{
			// TokenHandler is given this empty entity to fill. The last argument of each
			// TokenHandler call in this class repeats the calling method's name.
			var tempResp = new BillingInfo();
			TokenHandler.Current.MakeGetCallJson<BillingInfo>(tempResp, apiCallParameters,
				onSuccess, onError, "GetBillingInfo");
		}

        /// <summary>
        /// The amount is passed through as a string. For example, amount "500" with an empty bonus
        /// code for a returning depositor gives the keys amount, purchaseFrom and redirectUrl only.
        /// </summary>
        public ApiCallParameters FormatBuyChipInfoRequest(string amount, string bonuscode)
		{
			string url = string.Format("{0}api/v1/purchase/initiatePurchase", GlobalApp.Current.NodeAPI);

			var contentKeyValues = new Dictionary<string, object>();
			contentKeyValues.Add("amount", amount);
		    // An empty or null bonus code leaves the bonusCode key out entirely rather than
		    // sending an empty value.
		    if (!string.IsNullOrEmpty(bonuscode))
		    {				
		        contentKeyValues.Add("bonusCode", bonuscode);
		    }
			contentKeyValues.Add("purchaseFrom", GlobalApp.Current.CommonApplicationKey);
			contentKeyValues.Add("redirectUrl", GlobalApp.Current.RedirectUrl);
			
			// Attribution data is attached only for a first depositor, and each of the two values
			// only when it is non-empty, so the body can carry neither, one or both.
			if (GlobalApp.Current.isFirstDepositor)
			{
				String appsflyerId = Constant.getAppsflyerId();
				if (!String.IsNullOrEmpty(appsflyerId))
				{				
					contentKeyValues.Add("appFlyerId", appsflyerId);
				}
				if (!String.IsNullOrEmpty(GlobalApp.Current.MediaSource)) {
		            contentKeyValues.Add("source",GlobalApp.Current.MediaSource);
				}
			}
			
			// ContentKeyValues becomes the request body when GetBuyChipInfo sends it with
			// MakePostCallJson.
			var apiCallParameters = new ApiCallParameters
			{
				ContentKeyValues = contentKeyValues,
				CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
				Url = url,
				ApiName = "BANKING_BUY_CHIPS",
				TokenType = TOKENTYPE.NODESESSION,
				TokenKey = "token",
				Timeoutsec = 30
			};
			return apiCallParameters;
		}

		public void GetBuyChipInfo(ApiCallParameters apiCallParameters, Action<BuyChipEntity> onSuccess, Action<BuyChipEntity, string> onError)
		{
			var tempResp = new BuyChipEntity();
			TokenHandler.Current.MakePostCallJson<BuyChipEntity>(tempResp, apiCallParameters,
				onSuccess, onError, "GetBuyChipInfo");
		}

		/// <summary>
		/// Optional arguments default to "" and are sent only when non-empty. For example, txn_id
		/// 123, payment_mode "netbanking" and bankcode "B01" give txnId, purchaseFrom, paymentMode,
		/// bankId and appVersion.
		/// </summary>
		public ApiCallParameters FormatPaymentMethodRequest(Int64 txn_id, string payment_mode, string cardtype = "", string bankcode = "",string walletType="",string upiAddress="")
		{

			string url = string.Format("{0}api/v1/purchase/paymentMode", GlobalApp.Current.NodeAPI);

			var contentKeyValues = new Dictionary<string, object>();
			// txnId stays an Int64 in the dictionary, unlike the string transaction ids taken by
			// FormatPaymentStatusRequest and PayuFailedCancelCommonAPI.
			contentKeyValues.Add("txnId", txn_id);
			contentKeyValues.Add("purchaseFrom", GlobalApp.Current.CommonApplicationKey);
			contentKeyValues.Add("paymentMode", payment_mode);
			if (!string.IsNullOrEmpty(bankcode))
			{
				contentKeyValues.Add("bankId", bankcode);
			}
		    if (!string.IsNullOrEmpty(upiAddress))
		    {
		        contentKeyValues.Add("vpa", upiAddress);
		    }
		    if (!string.IsNullOrEmpty(walletType))
			{
				contentKeyValues.Add("walletType", walletType);
			}

			if (!string.IsNullOrEmpty(cardtype))
			{
				contentKeyValues.Add("cardType", cardtype);
			}

			// appVersion is added after all the optional keys, so it is present whatever mode is
			// chosen.
			contentKeyValues.Add("appVersion", GlobalApp.Current.AppVersion);

			var apiCallParameters = new ApiCallParameters
			{
				ContentKeyValues = contentKeyValues,
				CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
				Url = url,
				ApiName = "BANKING_PAYMENT_METHOD",
				TokenType = TOKENTYPE.NODESESSION,
				TokenKey = "token",
				Timeoutsec = 30
			};
			return apiCallParameters;
		}

		/// <summary>
		/// Posts the payment-mode selection as JSON and returns a PaymentEntity.
		/// </summary>
		public void GetPaymentMehtodRequest(ApiCallParameters apiCallParameters, Action<PaymentEntity> onSuccess, Action<PaymentEntity, string> onError)
		{
			var tempResp = new PaymentEntity();
			TokenHandler.Current.MakePostCallJson<PaymentEntity>(tempResp, apiCallParameters,
				onSuccess, onError, "GetPaymentMehtodRequest");

		}

		public ApiCallParameters FormatBonusCodeRequest(double amount, string bonusCode, string payment_mode)
		{
			// Everything travels in the query string, so there is no body. For example, amount
			// 500, bonusCode "ABC" and payment_mode "upi" give
			// "…addedBenifitsText?amount=500&bonusCode=ABC&payment_mode=upi&purchaseFrom="
			// followed by the application key.
			string url = string.Format("{0}api/v1/bonus/addedBenifitsText?amount={1}&bonusCode={2}&payment_mode={3}&purchaseFrom={4}", GlobalApp.Current.NodeAPI, amount, bonusCode, payment_mode, GlobalApp.Current.CommonApplicationKey);
			var apiCallParameters = new ApiCallParameters
			{
				CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
				Url = url,
				ApiName = "BANKING_PAYMENT_METHOD",
				TokenType = TOKENTYPE.NODESESSION,
				TokenKey = "token",
				Timeoutsec = 30
			};
			return apiCallParameters;
		}

        public void GetBonusCodeRequest(ApiCallParameters apiCallParameters, Action<PaymentBonusCodeEntity> onSuccess, Action<PaymentBonusCodeEntity, string> onError)
        {
            PaymentBonusCodeEntity tempResp = new PaymentBonusCodeEntity();
            // Sent as a GET because FormatBonusCodeRequest puts every parameter in the URL.
            TokenHandler.Current.MakeGetCallJson<PaymentBonusCodeEntity>(tempResp, apiCallParameters, onSuccess, onError, "GetBonusCodeRequest");
		}

        public ApiCallParameters FormatGetPageDataRequest(string type)
        {
            // type is placed in the urlName query parameter, which selects the content page the
            // server returns.
            string url = string.Format("{0}api/v1/cms/cmsInfo?urlName={1}", GlobalApp.Current.NodeAPI, type);

            var apiCallParameters = new ApiCallParameters
            {
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                Url = url,
                ApiName = "BANKING_BUY_CHIPS",
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token",
                Timeoutsec = 30
            };

            return apiCallParameters;
        }

        public void GetPageDataRequest(ApiCallParameters apiCallParameters, Action<PageInfo> onSuccess, Action<PageInfo, string> onError)
        {
            var tempResp = new PageInfo();
            // Returns the page content as a PageInfo.
            TokenHandler.Current.MakeGetCallJson<PageInfo>(tempResp, apiCallParameters,
                onSuccess, onError, "GetPageDataRequest");

        }

        public ApiCallParameters FormatPaymentStatusRequest(string txn_id)
        {
            // The status is looked up by the transaction id alone; the user is identified by the
            // session token header.
            string url = string.Format("{0}api/v1/purchase/appResponse?txnId={1}", GlobalApp.Current.NodeAPI, txn_id);


            var apiCallParameters = new ApiCallParameters
            {
                
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                Url = url,
                ApiName = "BANKING_BUY_CHIPS",
				TokenType = TOKENTYPE.NODESESSION,
				TokenKey = "token",
                Timeoutsec = 30
			};
            return apiCallParameters;
        }

        public void GetPaymentStatus(ApiCallParameters request, Action<TransactionResponseEntity> fxnSuccessCallBack, Action<TransactionResponseEntity, string> fxnErrorCallback)
        {
            var tempResp = new TransactionResponseEntity();
            // Fetches the final outcome of a purchase by GET. The callback parameter names differ
            // from the other Get methods, but the flow is the same.
            TokenHandler.Current.MakeGetCallJson<TransactionResponseEntity>(tempResp, request,
                fxnSuccessCallBack, fxnErrorCallback,"GetPaymentStatus");

        }

		public ApiCallParameters FormatGetBonusCodeRequest()
		{
			// Takes no bonus code argument: the server is asked for the text belonging to the
			// player id held in GlobalApp.
			string url = string.Format("{0}api/v1/bonus/userText?userId={1}", GlobalApp.Current.NodeAPI, GlobalApp.Current.GetMyPlayerId);
			var apiCallParameters = new ApiCallParameters
			{
				Url = url,
				CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
				ApiName = "BANKING_BUY_CHIPS",
				TokenType = TOKENTYPE.NODESESSION,
				TokenKey = "token",
                Timeoutsec = 30
			};
			return apiCallParameters;
		}

		public void GetBonusCode(ApiCallParameters apiCallParameters, Action<BonusCodeRes> onSuccess, Action<BonusCodeRes, string> onError)
		{
			var tempResp = new BonusCodeRes();
			TokenHandler.Current.MakeGetCallJson<BonusCodeRes>(tempResp, apiCallParameters,
				onSuccess, onError, "GetBonusCode");
		}

		//ReedemProcess
		private ApiCallParameters FormatRedeemProcessRequest(string amount, string mode)
		{
			// Used only through SendReedemProcessRequest, which formats and sends in one step.
			// Unlike most Format methods, this one sets no Timeoutsec.
			string url = string.Format("{0}api/v1/redeem/process", GlobalApp.Current.NodeAPI);

			var contentKeyValues = new Dictionary<string, object>();
			contentKeyValues.Add("amount", amount);
			contentKeyValues.Add("mode", mode);
			contentKeyValues.Add("source", GlobalApp.Current.CommonApplicationKey);

			var apiCallParameters = new ApiCallParameters
			{
				ContentKeyValues = contentKeyValues,
				CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
				Url = url,
				ApiName = "BANKING_PAYMENT_METHOD",
				TokenType = TOKENTYPE.NODESESSION,
				TokenKey = "token"
			};
			return apiCallParameters;
		}
        public void SendReedemProcessRequest(string amount, string mode, Action<NodeCommonModel<RedeemProcessData>> onSuccess, Action<NodeCommonModel<RedeemProcessData>, string> onError)
        {
            var tempResp = new NodeCommonModel<RedeemProcessData>();
            // The response is wrapped in NodeCommonModel, so the redeem data arrives inside that
            // common envelope.
            TokenHandler.Current.MakePostCallJson<NodeCommonModel<RedeemProcessData>>(tempResp, FormatRedeemProcessRequest(amount, mode), onSuccess, onError, "SendReedemProcessRequest");
        }

        /// <summary>
        /// Flattens the gateway's form fields into the ordered list that getPayuS2S posts. Card
        /// modes add the auto-fill fields and flow "4", UPI adds flow "2", and every mode then gets
        /// the client IP and device info.
        /// </summary>
        public void payuS2SContext(PaymentData paymentData, out List<KeyValuePair<string, string>> contentKeyValues)
        {
            // The list is created before the try block, so the out parameter is always assigned.
            // After an exception the caller still gets the entries added before the failure.
            contentKeyValues = new List<KeyValuePair<string, string>>();
            try
            {
                string Key, Value;
                foreach (KeyValuePair<string, object> entry in paymentData.formFields)
                {
                    Key = entry.Key;
                    // A null field value throws here. The exception is caught below, and the list
                    // stops at the preceding fields.
                    Value = entry.Value.ToString();
                    if (Key == "amount")
                    {
                        // Convert.ToSingle parses with the invariant culture, and the float's
                        // ToString drops trailing zeros, so "100.00" is sent as "100" and "99.50"
                        // as "99.5". A value that does not parse throws and is caught below; the
                        // list then keeps only the entries added so far.
                        Value = Convert.ToSingle(Value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    contentKeyValues.Add(new KeyValuePair<string, string>(Key, Value));
                }

                // The mode is lower-cased before comparing, so "CREDIT_CARD" and "credit_card"
                // both take the card branch. Any other mode except UPI adds no flow key.
                if (GlobalApp.Current.CashierModel.currentPaymentModel.data.paymentMode.ToLower().Equals("credit_card") || GlobalApp.Current.CashierModel.currentPaymentModel.data.paymentMode.ToLower().Equals("debit_card"))
                {
                    if (paymentData.formAutoFill != null)
                    {
                        // Every public property of FormAutoFill is sent under its own property
                        // name, so renaming or adding a property changes the posted form. A null
                        // property value throws and ends the list there.
                        PropertyInfo[] properties = typeof(FormAutoFill).GetProperties();
                        foreach (var propertyInfo in properties)
                        {
                            contentKeyValues.Add(new KeyValuePair<string, string>(propertyInfo.Name, propertyInfo.GetValue(paymentData.formAutoFill).ToString()));
                        }
                    }

                    contentKeyValues.Add(new KeyValuePair<string, string>("txn_s2s_flow", "4"));
                }
                else if (GlobalApp.Current.CashierModel.currentPaymentModel.data.paymentMode.ToLower().Equals("upi"))
                {
                    contentKeyValues.Add(new KeyValuePair<string, string>("txn_s2s_flow", "2"));
                }
                // These two entries are appended for every payment mode, after any mode-specific
                // keys.
                contentKeyValues.Add(new KeyValuePair<string, string>("s2s_client_ip", GlobalApp.Current.CashierModel.currentPaymentModel.data.s2s_client_ip));
                contentKeyValues.Add(new KeyValuePair<string, string>("s2s_device_info", GlobalApp.Current.CashierModel.currentPaymentModel.data.s2s_device_info));
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller must check the list itself
                // rather than expect an exception.
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, e, "payuS2SContext");
            }
        }

        /// <summary>
        /// Returns the deserialized reply, or the response argument unchanged when the post, the
        /// read or the parsing fails. Callers can pass a default object that serves as the failure
        /// value.
        /// </summary>
        public async Task<T> getPayuS2S<T>(List<KeyValuePair<string, string>> contentKeyValues, string PayuApi, T response)
        {
            try
            {
                // A new HttpClient is made for each call. The form-encoded content type is also
                // set by FormUrlEncodedContent below.
                HttpClient httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");

                Uri apiUrl = new Uri(PayuApi);
                HttpContent content = new FormUrlEncodedContent(contentKeyValues);
                // ConfigureAwait(false) lets the code after this await resume off the caller's
                // synchronization context. Nothing after it touches UI state.
                System.Runtime.CompilerServices.ConfiguredTaskAwaitable<HttpResponseMessage> httpResponseMessage = httpClient.PostAsync(apiUrl, content).ConfigureAwait(false);
                // The first await gets the HTTP response and the second reads its body as a
                // stream. The response status code is not checked, so an error page is also read
                // and parsed.
                using (var stream = await (await httpResponseMessage).Content.ReadAsStreamAsync())
                {
                    if (stream != null)
                    {
                        using (var reader = new System.IO.StreamReader(stream))
                        {
                            String jsonString = JsonConvert.SerializeObject(typeof(T));
                            jsonString = reader.ReadToEnd();
                            try
                            {
                                // If this parsing fails, the exception is only logged, and
                                // response keeps the value passed in.
                                response = JsonConvert.DeserializeObject<T>(jsonString);
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "BankingController : getPayuS2S");
                            }
                        }
                    }
                }
            }
            catch (TaskCanceledException) { }
            catch (Org.Apache.Http.HttpException ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "BankingController : getPayuS2S");
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.CASHIER, ex, "BankingController : getPayuS2S");
            }
            // Cancellations, which include timeouts, are swallowed without logging. Like the other
            // failures, they fall through to return the original response.
            return response;
        }

        /// <summary>
        /// Sends an OTP or requests a resend for a PayU card payment. Every empty argument is left
        /// out of the form, while appName and appVersion are always sent.
        /// </summary>
        public void payuOtpSendVerify(string refId,string postUrl,string ResendOTP,string otp,string purchaseTxnId, Action<PayuOtpEntity> action)
        {
            var Param = new Dictionary<string, object>();
            var res = new PayuOtpEntity();
            try
            {
                if (!string.IsNullOrEmpty(otp))
                {
                    Param.Add("otp", otp);
                }
                if (!string.IsNullOrEmpty(refId))
                {
                    Param.Add("referenceId", refId);
                }
                if (!string.IsNullOrEmpty(postUrl))
                {
                    Param.Add("otpPostUrl", postUrl);
                }
                if (!string.IsNullOrEmpty(ResendOTP))
                {
                    Param.Add("resendOtp", ResendOTP);
                }
                if (!string.IsNullOrEmpty(purchaseTxnId))
                {
                    Param.Add("purchaseTxnId", purchaseTxnId);
                }
                Param.Add("appName", GlobalApp.Current.CommonApplicationKey);
                Param.Add("appVersion", GlobalApp.Current.AppVersion);
                // The URL is built by concatenation, so NodeAPI must end with a slash, as the
                // string.Format calls above also assume.
                string API = GlobalApp.Current.NodeAPI + "api/v1/purchase/otpPayu";
                var apiCallParameters = new ApiCallParameters
                {
                    Url =API,
                    ApiName = "BANKING_PAYMENT_METHOD",
                    ContentKeyValues = Param,
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    TokenType = TOKENTYPE.NODESESSION,
                    TokenKey = "token"
                };
                // Both the success and the error callbacks pass the entity to the same action, so
                // the caller cannot tell them apart by callback. It must inspect the PayuOtpEntity
                // instead.
                TokenHandler.Current.MakePostCallForm(res, apiCallParameters, (PayuOtpEntity obj) =>
                {
                    action(obj);
                }, (PayuOtpEntity obj, String error) =>
                {
                    action(obj);
                }, "payuOtpSendVerify");

            }catch(Exception e)
            {
                // An exception while building the form is logged, and action is never called in
                // that case.
                LogManager.WriteToFile(LogManager.LogTags.BANKING_BUY_CHIPS, e, "payuOTP");
            }
        }

        /// <summary>
        /// Builds the cancel-purchase form for a failed or abandoned PayU payment. The transaction
        /// id, status and remarks are each sent only when non-empty.
        /// </summary>
        public ApiCallParameters PayuFailedCancelCommonAPI(string txnId,string status,string remarks)
        {
            var Param = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(txnId))
            {
                Param.Add("txnId", txnId);    
            }
            // userId is taken from GlobalApp and sent as a string, not supplied by the caller.
            if (!string.IsNullOrEmpty(GlobalApp.Current.UserId.ToString()))
            {
                Param.Add("userId", GlobalApp.Current.UserId.ToString());
            }
            if (!string.IsNullOrEmpty(status))
            {
                Param.Add("status", status);
            }
            if (!string.IsNullOrEmpty(remarks))
            {
                Param.Add("remarks", remarks);
            }
            string API = GlobalApp.Current.NodeAPI + "api/v1/purchase/cancelPurchase";
            var apiCallParameters = new ApiCallParameters
            {
                Url = API,
                ApiName = "BANKING_PAYMENT_METHOD",
                ContentKeyValues = Param,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token"
            };
            return apiCallParameters;
        }

        public void PayuFailedCancelCommonAPIRequest(ApiCallParameters apiCallParameters, Action<commonresponse> onSuccess, Action<commonresponse, string> onError)
        {
            var tempResp = new commonresponse();
            // Sent as a form post, not JSON, like the OTP call.
            TokenHandler.Current.MakePostCallForm<commonresponse>(tempResp, apiCallParameters,
                onSuccess, onError,"PayuFailedCancelCommonAPIRequest");
        }
        /// <summary>
        /// Fire-and-forget log of a payment-gateway request and response pair. Results are only
        /// written to the local log, and nothing is returned to the caller.
        /// </summary>
        public void pgCapture(object req, object res, string api, string pType)
        {
            string url = string.Format("{0}api/v1/purchase/pg/log", GlobalApp.Current.NodeAPI);

            var contentKeyValues = new Dictionary<string, object>();
            string requestString = string.Empty;
            string responseString = string.Empty;
            // A null request or response is sent as an empty string rather than as JSON null.
            if (req != null)
            {
                requestString = JsonConvert.SerializeObject(req);
            }
            if (res != null)
            {
                responseString = JsonConvert.SerializeObject(res);
            }

            // Reads the current buy-chip transaction and payment model. If either has not been set
            // yet, this throws before anything is sent, and pgCapture does not catch it.
            contentKeyValues.Add("transactionId", GlobalApp.Current.CashierModel.currentBuyChipModel.data.txnId.ToString());
            contentKeyValues.Add("api", api);
            contentKeyValues.Add("paymentGateway", GlobalApp.Current.CashierModel.currentPaymentModel.data.pgType.ToLower());
            contentKeyValues.Add("appName", GlobalApp.Current.CommonApplicationKey);
            contentKeyValues.Add("appVersion", GlobalApp.Current.AppVersion);
            contentKeyValues.Add("apiType", pType);
            contentKeyValues.Add("reqData", requestString);
            contentKeyValues.Add("resData", responseString);

            var apiCallParameters = new ApiCallParameters
            {
                ContentKeyValues = contentKeyValues,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                Url = url,
                ApiName = "PG_CAPTURE",
                TokenExpireRespCode = new String[] { "401" },
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token",
                Timeoutsec = 30
            };

            var tempResp = new commonresponse();
            TokenHandler.Current.MakePostCallForm<commonresponse>(tempResp, apiCallParameters,
                (apiresponse) =>
                {
                    // A success is logged only when the code is 200 and the message is "success"
                    // in any letter case. Other replies that still reach this callback are
                    // ignored.
                    if (apiresponse.code == 200 && apiresponse.message.ToLower().Equals("success"))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, "onsuccess", ":", "pgCaptureAPICall");
                    }
                },
                (apiresponse, msg) =>
                {
                    // Errors are logged locally under a fixed message; the error text in msg is
                    // not written.
                    LogManager.WriteToFile(LogManager.LogTags.BANKING_PAYMENT_METHOD, "onerror", ":", "pgCaptureAPICall");
                },
                "pgCaptureAPICall"
                );
        }

    }
}
