/*
 * Builds lobby requests and handles their replies. The requests cover the user's theme settings,
 * contest notification counts, crown redemption, app name reporting, hand-history, VIP and
 * hold-amount URLs, login and private tables. HTTP calls are assembled from a URL string plus
 * either a parameter dictionary or an ApiCallParameters object, then handed with callbacks to
 * TokenHandler.Current or CommonPokerServiceApiCall. Socket commands go through SFSComm.Instance.
 * Shared state lives on GlobalApp.Current, which these methods both read and write: session token,
 * player id, credentials, the redeem item and exclusion flags. Login runs in order:
 * AuthenticateUser stores the credentials and may validate a saved token, then LoginFlow posts the
 * login and initialises the SFS client before calling LoginToSfsServer with the returned token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Java.Util;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor;
using MonoPoker.Priridor.Contest;
using MonoPoker.Priridor.Email_Hand_History;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.LobbyContest;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.PrivateTable;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Sfs2X.Entities.Data;
using Debug = System.Diagnostics.Debug;


namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {

        #region User Settings APIs

        /// <summary>
        /// Sends one user.saveUserSettings command holding three key entries: table background,
        /// outer background and the final-table flag. Each entry carries keyStatus ACTIVE and takes
        /// its value as text from the static theme and preference state, so the selections must be
        /// set before this is called. Any failure while building or sending is logged under
        /// TABLE_THEME and swallowed, so the caller gets no signal either way.
        /// </summary>
        public void SendUserThemeSettingsRequest()
        {
            try
            {
                ISFSObject dataObj = SFSObject.NewInstance();
                SFSArray keysArray = new SFSArray();

                SFSObject tableBGObj = SFSObject.NewInstance();
                tableBGObj.PutUtfString("keyName", Priridor.common.UserSettings.TABLE_BG.ToString());
                tableBGObj.PutUtfString("keyValue", Priridor.common.TableThemeSettings.selectedTableBG.ToString());
                tableBGObj.PutUtfString("keyStatus", "ACTIVE");
                keysArray.AddSFSObject(tableBGObj);

                SFSObject tableOuterBGObj = SFSObject.NewInstance();
                tableOuterBGObj.PutUtfString("keyName", Priridor.common.UserSettings.TABLE_OUTER_BG.ToString());
                tableOuterBGObj.PutUtfString("keyValue", Priridor.common.TableThemeSettings.selectedTableOuterBG.ToString());
                tableOuterBGObj.PutUtfString("keyStatus", "ACTIVE");
                keysArray.AddSFSObject(tableOuterBGObj);

                // The preference is sent as its ToString text, the same way as the two background
                // values.
                var selectedValue = Priridor.common.UserPrefrences.IsFinalTabelChecked.ToString();
                SFSObject isFinalTableObj = SFSObject.NewInstance();
                isFinalTableObj.PutUtfString("keyName", Priridor.common.UserSettings.IS_FINAL_TABLE.ToString());
                isFinalTableObj.PutUtfString("keyValue", selectedValue);
                isFinalTableObj.PutUtfString("keyStatus", "ACTIVE");
                keysArray.AddSFSObject(isFinalTableObj);

                // The server receives all three entries together in one array under "keys", not as
                // separate commands.
                dataObj.PutSFSArray("keys", keysArray);

                LogManager.WriteToFile(LogManager.LogTags.USER_PREFERENCES, "user.saveUserSettings", $"Sending user theme settings update request.");

                SFSComm.Instance.SendSFSCommand("user.saveUserSettings", dataObj);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TABLE_THEME, ex, "SendUserThemeSettingsRequest");
            }
        }

        #endregion

        #region Lobby Notification
        /// <summary>
        /// Requests contest notification counts from the node API. The query string is added only
        /// when isLeaderBoard is true, so the default call asks for counts without leaderboard
        /// data. The node session id goes in a "token" header, and TokenType and TokenKey tell
        /// TokenHandler which token this call depends on.
        /// </summary>
        public void GetLobbyContest(Action<LobbyContestList> response, Action<LobbyContestList, string> error, bool isLeaderBoard = false)
        {

            var requestUrlString = isLeaderBoard ? String.Format("{0}api/v1/gamification/contests/challenges/notification/count?showLeaderBoard=1", GlobalApp.Current.NodeAPI)
                : String.Format("{0}api/v1/gamification/contests/challenges/notification/count", GlobalApp.Current.NodeAPI);
            ApiCallParameters ApiParameters = new ApiCallParameters()
            {
                Url = requestUrlString,
                ApiName = "LOBBY_CONTROLLER",
                Timeoutsec = Constant.apiTimeOut,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token"
            };

            // default(LobbyContestList) only tells TokenHandler the result type. The parsed result
            // or the failure reaches the caller through the response and error delegates.
            TokenHandler.Current.MakeGetCallJson(default(LobbyContestList), ApiParameters, response, error,"GetLobbyContest");
        }

        /// <summary>
        /// Projects each contest record onto a header model field by field, keeping input order:
        /// two records in give two models out. A null or empty list returns an empty list, never
        /// null. If the projection throws, ToList never completes, so the assignment is skipped and
        /// the empty list is still returned after logging.
        /// </summary>
        public List<ContestLobbyHeaderModel> MappingLobbyContestApiResponse(List<LobbyContestData> lobbyContestLists)
        {
            List<ContestLobbyHeaderModel> data = new List<ContestLobbyHeaderModel>();

            try
            {
                if (lobbyContestLists != null && lobbyContestLists.Count > 0)
                {
                    data = lobbyContestLists.Select(s =>

                  new ContestLobbyHeaderModel()
                  {
                      ContestName = s.name,
                      Leagueid = s.leagueId,
                      TagName = s.contestType,
                      Template = s.template,
                      NotiCount = s.notificationCount,

                  }).ToList();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "MappingLobbyContestApiResponse");
            }

            return data;

        }

        /// <summary>
        /// Parses a pushed notification-count JSON and forwards it to the main activity. Null or
        /// empty text is ignored. Nothing is forwarded when parsing yields null or no main activity
        /// exists. Malformed JSON is logged under LOBBY rather than thrown.
        /// </summary>
        public void UpdateContestNotificationCount(string json)
        {
            try
            {
                if (!string.IsNullOrEmpty(json))
                {
                    ContestNotificationCount contestNotificationCount = JsonConvert.DeserializeObject<ContestNotificationCount>(json);
                    if (contestNotificationCount != null && GameApplication.Current.MainActivity != null)
                    {
                        GameApplication.Current.MainActivity.UpdateContestNotificationCount(contestNotificationCount);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateContestNotificationCount");
            }
        }
        #endregion

        #region Redeem Crown
        /// <summary>
        /// Only produces a relative path with tab=Bonus. The format string has no placeholders, so
        /// String.Format returns it unchanged.
        /// </summary>
        public void FormatGetRedeemCrownInfo(out string requestUrlString)
        {
            requestUrlString = String.Format("advantageAndStore/v1/claimIB?tab=Bonus");
        }

        /// <summary>
        /// Sends the info request with an empty parameter dictionary. It returns the
        /// cancellationToken member of the call result, so the caller can cancel the pending
        /// request.
        /// </summary>
        public CancellationTokenSource GetRedeemCrownInfo(string requestUrlString, Action<PokerServiceCommonModel<RedeemCrownInfoDataEntity>> action)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            return CommonPokerServiceApiCall(requestUrlString, action, parameters).cancellationToken;
        }

        /// <summary>
        /// Fills the query from GlobalApp.Current.redeemCrownInfoEntity, so that entity must be set
        /// first. There is no try here, so a null entity throws NullReferenceException to the
        /// caller. Example: player 42, type X, count 3, id 7 give
        /// "...userId=42&amp;type=X&amp;count=3&amp;id=7&amp;itemId=".
        /// </summary>
        public void FormatRedeemCrownRequest(out string requestUrlString)
        {
            requestUrlString = String.Format("advantageAndStore/v1/buyStoreItem?tab=&userId={0}&type={1}&count={2}&id={3}&itemId=",
                GlobalApp.Current.GetMyPlayerId,
                GlobalApp.Current.redeemCrownInfoEntity.itemType,
                GlobalApp.Current.redeemCrownInfoEntity.itemCount,
                GlobalApp.Current.redeemCrownInfoEntity.id);
        }

        /// <summary>
        /// Sends the same item fields again as body parameters, with tab "Bonus" and an empty
        /// itemId. The call result is discarded, so this request cannot be cancelled by the caller.
        /// </summary>
        public void SendRedeemCrownRequest(string requestUrlString, Action<PokerServiceCommonModel<RedeemCrownInfoDataEntity>> action)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("tab", "Bonus");
            parameters.Add("type", GlobalApp.Current.redeemCrownInfoEntity.itemType);
            parameters.Add("count", GlobalApp.Current.redeemCrownInfoEntity.itemCount);
            parameters.Add("id", GlobalApp.Current.redeemCrownInfoEntity.id);
            parameters.Add("itemId", string.Empty);
            parameters.Add("userId", GlobalApp.Current.GetMyPlayerId);
            CommonPokerServiceApiCall(requestUrlString, action, parameters);
        }
        #endregion

        /// <summary>
        /// Only builds the relative device-info path through the out parameter. No request is sent
        /// here.
        /// </summary>
        public void Format_Read_Phone_Language(out string requestUrlString)
        {
            requestUrlString = String.Format("pokerrest/appuser/v1/deviceinfo");
        }

        #region AppNames API

        /// <summary>
        /// Format App Name String
        /// </summary>
        public void FormatAppNameRequest(out string requestUrlString)
        {
            requestUrlString = String.Format("pokerrest/appuser/v1/appnames");
        }

        /// <summary>
        /// Send App Name Request
        /// </summary>
        public void SendAppNames(string requestUrlString, string[] apps, Action<PokerServiceCommonModel<GenericStatus>> action)
        {
            // Sends the given app list unchanged, together with the device id and the current
            // player id. The result reaches the caller only through the action.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("apps", apps);
            parameters.Add("deviceId", GlobalApp.Current.DeviceId);
            parameters.Add("userId", GlobalApp.Current.GetMyPlayerId);
            CommonPokerServiceApiCall(requestUrlString, action, parameters);
        }
        #endregion

        /// <summary>
        /// Fetches the API status with TOKENTYPE.NON and stores the parsed AppTrackingAPI on
        /// GlobalApp.Current. It stores nothing unless respCode is 200 and data is non-null, so an
        /// earlier value survives a failed reply.
        /// </summary>
        public void GetAppTrackingAPI()
        {
            try
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                string requestUrlString = "pokerrest/apistatus";
                CommonPokerServiceApiCall<string>(requestUrlString, output =>
                {
                    if ((output.respCode == 200) && output.data != null)
                    {

                        // The data object is turned back into text so it can be deserialized into
                        // the typed model.
                        var power = output.data.ToString();

                        // This inner try guards the parse inside the callback, which the outer try
                        // cannot catch once this method has returned.
                        try
                        {
                            GlobalApp.Current.appTrackingAPI = JsonConvert.DeserializeObject<AppTrackingAPI>(power);
                        }
                        catch (System.Exception ex)
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "AppTrackingAPI");
                        }
                    }
                }, parameters, TOKENTYPE.NON, true);
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "AppTrackingAPI");
            }
        }

        /// <summary>
        /// A stored list with at least one room name shows the multi-room pop-up. A null or empty
        /// list falls through to SFSComm's JoinedRoom.
        /// </summary>
        public void RestoreJoinedRoom()
        {
            if (GlobalApp.Current.listRoomNameGameType != null && GlobalApp.Current.listRoomNameGameType.Count > 0)
            {
                GameApplication.Current.MainActivity.ShowMultiRoomPopUp();
            }
            else
            {
                SFSComm.Instance.JoinedRoom();
            }
        }

        //To get Email Hand History URL
        internal string GetEmailHandHistory(string count,string gameType)
        {
            var requestUrlString = string.Empty;
            try
            {
                // Fills Constant.commonEmailHandHistoryUrl with {0} the Tomcat base URL, {1} count
                // and {2} gameType. On a format failure the empty string is returned after
                // logging.
                requestUrlString = String.Format(Constant.commonEmailHandHistoryUrl, GlobalApp.Current.TomcatUrl, count, gameType);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetMttUrl");
            }
            return requestUrlString;
        }
        //To get Email Hand History by DateFilter
        public string GetEmailhandhistoryUrlByDate(string startDate, string endDate)
        {
            var requestUrlString = string.Empty;
            try
            {
                // Same template pattern with the start and end dates inserted exactly as passed
                // in. No date conversion happens here.
                requestUrlString = String.Format(Constant.EmailHandHistoryByDate, GlobalApp.Current.TomcatUrl, startDate, endDate);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetMttUrl");
            }
            return requestUrlString;
        }
        //To get Email Hand History
        public void GetEmailHandHistoryAsync(string requestUrlString, Action<string> action)
        {
            // GETs the hand-history URL with the node session token in a "token" header, and
            // treats 401 as an expired-token code for TokenHandler. The caller always gets a
            // single string: responseMsg on success (null if the body is null) and
            // MsgConstant.Error_Message on any failure.
            ApiCallParameters parameters = new ApiCallParameters()
            {
                ContentKeyValues = null,
                Url = requestUrlString,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                ApiName = "LOBBYCONTROLLER",
                TokenExpireRespCode = new string[]
                           {"401"},
                TokenKey = "token",
                TokenType = TOKENTYPE.NODESESSION
            };

            TokenHandler.Current.MakeGetCallJson(new EmailHandHistoryApiResponse(), parameters, (response) =>
            {
                action?.Invoke(response?.responseMsg);
            }, (obj, error) =>
            {
                action?.Invoke(Priridor.common.MsgConstant.Error_Message);
            },"GetEmailHandHistoryAsync");
        }

        public void OnRGResponse(SFSObject sFSObject)
        {
            try
            {
                // Both values are reset first, so a reply missing a key leaves false or empty
                // rather than the previous session's value. Example: a reply holding only "se" =
                // true sets the flag and leaves the time empty.
                GlobalApp.Current.isRGExclusion = false;
                GlobalApp.Current.RGExclusionTime = String.Empty;
                if (sFSObject.ContainsKey("se"))
                {
                    GlobalApp.Current.isRGExclusion = sFSObject.GetBool("se");
                }
                if (sFSObject.ContainsKey("vt"))
                {
                    GlobalApp.Current.RGExclusionTime = sFSObject.GetUtfString("vt");
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, e, "OnRGResponse");

            }

        }


        /// <summary>
        /// Appends the query directly to VipHistoryUrl, so that base must already end where a
        /// parameter can begin. Example: player 42 and token abc give
        /// "...userId=42&amp;token=abc&amp;fromWeb=True&amp;source=NODEWEB&amp;pageNo=1", because
        /// bool.ToString yields "True". The log records only the base URL. If GetAuditLog throws,
        /// the catch returns the URL already built, without "al".
        /// </summary>
        public string getVIPHistory()
        {

            string vipurl = "";
            try
            {
                int userID = GlobalApp.Current.GetMyPlayerId;
                string token = GlobalApp.Current.NodeSessionId;
                bool fromWeb = true;
                string source = "NODEWEB";
                int page = 1;

                vipurl = GlobalApp.Current.VipHistoryUrl + "userId=" + userID.ToString() + "&token=" + token + "&fromWeb=" + fromWeb.ToString() + "&source=" + source + "&pageNo=" + page.ToString();

                // The "al" parameter from Utility.GetAuditLog is added when any one of the four
                // info flags is set.
                if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                    vipurl += "&al=" + Utility.GetAuditLog();

                LogManager.WriteToFile(LogManager.LogTags.VIP, "VIPHistory", "url:" + GlobalApp.Current.VipHistoryUrl, "LOBBY");
                return vipurl;


            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.VIP, e, "getVIPHistory");
                return vipurl;
            }
        }

        /// <summary>
        /// Same construction as getVIPHistory against HoldAmtHistoryUrl, but with only userId,
        /// token and "page" (not "pageNo"). On an exception it returns whatever URL was built
        /// before the failure.
        /// </summary>
        public string getHoldAmtHistory()
        {
            string holdAmtUrl = "";

            try
            {
                int userID = GlobalApp.Current.GetMyPlayerId;
                string token = GlobalApp.Current.NodeSessionId;
                int page = 1;

                holdAmtUrl = GlobalApp.Current.HoldAmtHistoryUrl + "userId=" + userID.ToString() + "&token=" + token + "&page=" + page.ToString();
                if (GlobalApp.Current.appInfoFlag || GlobalApp.Current.deviceInfoFlag || GlobalApp.Current.networkInfoFlag || GlobalApp.Current.geoLocInfoFlag)
                    holdAmtUrl += "&al=" + Utility.GetAuditLog();

                LogManager.WriteToFile(LogManager.LogTags.HOLDAMT, "HoldAmtHistory", "url:" + GlobalApp.Current.HoldAmtHistoryUrl, "LOBBY");
                return holdAmtUrl;
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.HOLDAMT, e, "getHoldAmtHistory");
                return holdAmtUrl;
            }
        }

        #region LoginAPI

        /// <summary>
        /// Stores the credentials globally first, because LoginFlow reads them from
        /// GlobalApp.Current rather than from its arguments. If either credential is empty, it
        /// reuses an existing NodeSessionId to connect straight to SFS, or reports "Can not Login"
        /// when there is none.
        /// </summary>
        public void AuthenticateUser(string userName, string password, Action<string, bool, string> onError)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "AuthenticateUser", "User authentication request send.", "LOGIN");
                GlobalApp.Current.Username = userName;
                GlobalApp.Current.Password = password;

                if (String.IsNullOrEmpty(GlobalApp.Current.Username) || String.IsNullOrEmpty(GlobalApp.Current.Password))
                {
                    if (String.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
                    {
                        onError?.Invoke("Can not Login", false, "");
                    }
                    else
                    {
                        GlobalApp.Current.initSFSClient();
                        LoginToSfsServer(GlobalApp.Current.NodeSessionId);
                    }
                    return;
                }

                // An empty string from preferences means no saved token, so the login is posted
                // without validation.
                string token = RetreiveNodeSessionIdFromPreference();

                if (token != string.Empty)
                {
                    // Only code 200 continues to LoginFlow. Code 1083 reports the message, or a
                    // default text, with the code as the third argument. Any other code ends the
                    // attempt without calling onError.
                    Action<int, string> callback = (int code, string message) =>
                    {
                        if (code == 1083)
                        {
                            onError?.Invoke(String.IsNullOrEmpty(message) ? "Server Exception. Please try again." : message, false, code.ToString());
                        }
                        if (code == 200)
                        {
                            LoginFlow(onError);
                        }
                    };
                    ValidateTokenApi(token, callback);
                }
                else
                {
                    LoginFlow(onError);
                }
                

            }

            catch (Exception e)
            {
                // The exception path mirrors the empty-credential branch: connect with an existing
                // session id if there is one, otherwise pass the exception message to onError.
                if (String.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
                {
                    onError?.Invoke(e.Message, false, "");
                }
                else
                {
                    GlobalApp.Current.initSFSClient();
                    LoginToSfsServer(GlobalApp.Current.NodeSessionId);
                }
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "AuthenticateUser");
            }
        }

        /// <summary>
        /// Posts the stored credentials with client and device details as a form to
        /// api/v1/user/login. On success it reads data.token, data.userName and data.userId from
        /// the reply. A non-empty user name replaces the stored one, and the method then
        /// initialises the SFS client before logging in with the token. Exceptions thrown while
        /// building the call are only logged, and onError is not invoked.
        /// </summary>
        public void LoginFlow(Action<string, bool, string> onError)
        {
            try
            {
                Dictionary<string, object> responseParams = new Dictionary<string, object>();
                Dictionary<string, object> contentKeyValues = new Dictionary<string, object>();
                contentKeyValues.Add("userName", GlobalApp.Current.Username);
                contentKeyValues.Add("password", GlobalApp.Current.Password);
                contentKeyValues.Add("clientName", GlobalApp.Current.ApplicationKey);
                contentKeyValues.Add("deviceId", GlobalApp.Current.DeviceId);
                // The device name joins manufacturer and model with an underscore, for example
                // "Maker_Model".
                contentKeyValues.Add("deviceName", Android.OS.Build.Manufacturer + "_" + Android.OS.Build.Model);
                contentKeyValues.Add("osVersion", Android.OS.Build.VERSION.Release);
                contentKeyValues.Add("appVersion", GlobalApp.Current.AppVersion);
                // These console lines echo every outgoing field except the password.
                Console.WriteLine("LOGIN contentKeyValues --> ");
                Console.WriteLine("userName " + GlobalApp.Current.Username);
                Console.WriteLine("clientName " + GlobalApp.Current.ApplicationKey);
                Console.WriteLine("deviceId " + GlobalApp.Current.DeviceId);
                Console.WriteLine("deviceName " + Android.OS.Build.Manufacturer + "_" + Android.OS.Build.Model);
                Console.WriteLine("osVersion " + Android.OS.Build.VERSION.Release);
                Console.WriteLine("appVersion " + GlobalApp.Current.AppVersion);

                ApiCallParameters parameters = new ApiCallParameters()
                {
                    Url = String.Format("{0}api/v1/user/login", GlobalApp.Current.NodeAPI),
                    ApiName = "LOGIN",
                    ContentKeyValues = contentKeyValues
                };

                TokenHandler.Current.MakePostCallForm(responseParams, parameters, (obj) =>
                {
                    Console.WriteLine("LOGIN RESPONSE --> ", obj);
                    var token = obj.TryValueFromKeyString("data.token");
                    var userName = obj.TryValueFromKeyString("data.userName");
                    var reponseCode = (int)obj.TryValueFromKeyInteger("code", 10000m);
                    // Both ids receive the same value. A missing userId falls back to
                    // decimal.MinusOne, so both become -1.
                    GlobalApp.Current.UserId = GlobalApp.Current.myPlayerId = (int)obj.TryValueFromKeyInteger("data.userId", decimal.MinusOne);
                    if (!String.IsNullOrEmpty(userName))
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "AuthenticateUser", "Is domain null:" + (GlobalApp.Current.domainData == null), "LOGIN");
                        GlobalApp.Current.Username = userName;
                        GlobalApp.Current.initSFSClient();
                        LoginToSfsServer(token);
                    }
                    else
                    {
                        // Without a user name, a supplied onError receives the token text with
                        // true as the second argument. With no onError, the SFS login is attempted
                        // with that token anyway.
                        if (onError != null)
                        {
                            onError?.Invoke(token, true, string.Empty);
                        }
                        else
                        {
                            LogManager.WriteToFile(LogManager.LogTags.LOGIN_LOGOUT, "AuthenticateUser", "Is domain null:" + (GlobalApp.Current.domainData == null), "LOGIN");
                            GlobalApp.Current.initSFSClient();
                            LoginToSfsServer(token);
                        }
                    }
                },
                (obj, error) =>
                {
                    // A missing code reads as 10000. Code 1025 passes the reply's "data" object as
                    // serialized JSON, and code 1083 passes the code itself. A blank message
                    // becomes the generic server-exception text.
                    var reponseCode = (int)obj.TryValueFromKeyInteger("code", 10000m);
                    var message = obj.TryValueFromKeyString("message");
                    string data = "";
                    if (reponseCode == 1025)
                    {
                        data = JsonConvert.SerializeObject(obj["data"]);
                    }
                    if (reponseCode == 1083)
                    {
                        data = reponseCode.ToString();
                    }
                    onError?.Invoke(String.IsNullOrEmpty(message) ? "Server Exception. Please try again." : message, false, data);
                }, "AuthenticateUser");

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "AuthenticateUser");
            }
        }

        /// <summary>
        /// Posts the client name with the token in a "token" header and a 30-second timeout.
        /// Success and failure both reduce to a (code, message) pair, with 10000 when the code is
        /// missing, so the caller branches on the code alone. If building the call throws, the
        /// exception is logged and onResponse is never called.
        /// </summary>
        public void ValidateTokenApi(string token, Action<int, string> onResponse)
        {
            try
            {

                Dictionary<string, object> responseParams = new Dictionary<string, object>();
                Dictionary<string, object> contentKeyValues = new Dictionary<string, object>();
                contentKeyValues.Add("clientName", GlobalApp.Current.ApplicationKey);

                ApiCallParameters parameters = new ApiCallParameters
                {
                    CustomHeader = new KeyValuePair<string, object>("token", token),
                    Url = String.Format("{0}api/v1/user/token/validateUser", GlobalApp.Current.NodeAPI),
                    ContentKeyValues = contentKeyValues,
                    ApiName = "VALIDATEUSER",
                    TokenExpireRespCode = new string[] { "401" },
                    TokenType = TOKENTYPE.NODESESSION,
                    TokenKey = "token",
                    Timeoutsec = 30
                };

                TokenHandler.Current.MakePostCallForm(responseParams, parameters, (obj) =>
                {
                    Console.WriteLine("ValidateTokenApi RESPONSE --> ", obj);
                    var reponseCode = (int)obj.TryValueFromKeyInteger("code", 10000m);
                    var reponseMessage = obj.TryValueFromKeyString("message");
                    onResponse?.Invoke(reponseCode, reponseMessage);
                },
                (obj, error) =>
                {
                    var reponseCode = (int)obj.TryValueFromKeyInteger("code", 10000m);
                    var reponseMessage = obj.TryValueFromKeyString("message");
                    onResponse?.Invoke(reponseCode, reponseMessage);
                }, "ValidateTokenApi");
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, e, "ValidateTokenApiRequest");
            }
        }

        #endregion

        /// <summary>
        /// Returns the main activity only while the lobby is the foreground activity, and null
        /// otherwise.
        /// </summary>
        public MainActivity GetMainActivityIfVisible()
        {
            if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY && GameApplication.Current.MainActivity != null)
            {
                return GameApplication.Current.MainActivity;
            }
            return null;
        }

        /// <summary>
        /// Runs on a thread-pool task, so the caller is not blocked. A null model sends an empty
        /// request object without "_id". The command is sent only when both the SFS client and its
        /// smartfox object exist, and is otherwise dropped after the log line.
        /// </summary>
        public void CreatePrivateTableSFSRequest(CreatePrivateTableModel data)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    ISFSObject request = new SFSObject();

                    if (data != null)
                    {
                        request.PutUtfString("_id", data.TablePrimaryKey);

                    }
                    LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, "bdy.create", "Create private table", "LOBBY");

                    if (GlobalApp.Current.sfsclient != null && GlobalApp.Current.sfsclient.smartfox != null)
                        SFSComm.Instance.SendSFSCommand("bdy.createNew", request);
                }
                catch (System.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "CreatePrivateTableSFSRequest");
                }
            });
        }
        internal void OnCreatePrivateTableResponse(string v)
        {
            try
            {
                // The reply comes in one of two shapes: with an "se" key it is an exclusion
                // result, and without one it is a creation result.
                var data = JsonConvert.DeserializeObject<Dictionary<string, object>>(v);
                if (data.ContainsKey("se"))
                {
                    var isRgExcluded = data.TryValueFromKeyBool("se", false);
                    var activity = GetMainActivityIfVisible();
                    // UI updates are posted with RunOnUiThread because this handler is reached off
                    // the UI thread. When excluded, the "vt" value is stored in RGExclusionTime
                    // before the activity is told to show the excluded state.
                    if (!isRgExcluded)
                    {
                        activity.RunOnUiThread(() =>
                        {
                            activity.CreatePrivateTable(false);
                        });
                    }
                    else
                    {
                        GlobalApp.Current.RGExclusionTime = data.TryValueFromKeyString("vt");
                        activity.RunOnUiThread(() =>
                        {
                            activity.CreatePrivateTable(true);
                        });

                    }
                }
                else
                {
                    // "pnr" and "id" are read only when "ret" is true, and "reason" only when it
                    // is false. Example: ret true, id 57 passes 57. Ret false keeps the value at
                    // -1 and empties the password.
                    var retval = data.TryValueFromKeyBool("ret", false);
                    var selectedValue = decimal.MinusOne;
                    string password = "";
                    string reasonn = "";
                    if (retval)
                    {
                        password = data.TryValueFromKeyString("pnr");
                        selectedValue = data.TryValueFromKeyInteger("id", selectedValue);
                    }
                    else
                    {
                        reasonn = data.TryValueFromKeyString("reason");
                    }
                    GetMainActivityIfVisible().OnPrivateTableCreateResponse(retval, password, selectedValue, reasonn);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "OnCreatePrivateTableResponse");
            }
        }

        internal void GotListOfPrivateTable(SFSObject sfsBuddyList)
        {
            try
            {
                // Acts only when "BuddyTableList" is present. The JSON string under that key is
                // parsed and handed to the main activity directly, without the foreground check. A
                // parse failure is logged and no list is shown.
                if (sfsBuddyList.ContainsKey("BuddyTableList"))
                {
                    var listOfPrivateTables = JsonConvert.DeserializeObject<PrivateTableList>(sfsBuddyList.GetUtfString("BuddyTableList"));
                    GameApplication.Current.MainActivity.ShowListOfPrivateTables(listOfPrivateTables);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "OnCreatePrivateTableResponse");
            }
        }
    }
}
