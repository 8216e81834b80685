/*
 * Handles the lobby's private-table, table-list, theme and HTTP helper work for the lobby
 * controller. Private tables are listed and joined by sending SmartFox commands, and any replies
 * come back through other handlers. Lobby rows for live rooms are cloned from config templates in
 * a Game list. The two generic HTTP wrappers route every call through TokenHandler with success
 * and error callbacks. GetSelectedThemeIndex resolves background and table ids from
 * UserPrefrences, and MergeTheme and SetTheme use them. Shared state is read from
 * GlobalApp.Current, UserPrefrences, TableThemeSettings and Constant, and the tooltip cache is
 * written back into Constant.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.PrivateTable;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {
        /// <summary>
        /// Sends "bdy.list" with an empty payload on a background task. The command goes out only
        /// when both the client and its smartfox connection exist, and failures are only logged.
        /// </summary>
        public void GetPrivateTableList()
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject data = new SFSObject();
                    LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, "bdy.list", "Get List Of private table", "LOBBY");
                    if (GlobalApp.Current.sfsclient != null && GlobalApp.Current.sfsclient.smartfox != null)
                        SFSComm.Instance.SendSFSCommand("bdy.list", data);
                    return;
                }
                catch (Exception ex) { LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, ex, "GetPrivateTableList"); }
            });
        }

        /// <summary>
        /// Sends the pin under key "pnr" as the "bdy.join" command on a background task. The task
        /// has no catch of its own.
        /// </summary>
        public void PrivateTableJoinRequest(string pin)
        {
            Task.Run(() =>
            {
                ISFSObject data = SFSObject.NewInstance();
                data.PutUtfString("pnr", pin);
                SFSComm.Instance.SendSFSCommand("bdy.join", data);
                return;
            });
        }

        /// <summary>
        /// Expects the main activity to be visible; when GetMainActivityIfVisible returns null the
        /// response is dropped.
        /// </summary>
        public void PrivateTableJoinResponse(bool success, int msg)
        {           
            var mainActivity = GetMainActivityIfVisible();
            mainActivity?.PrivateTableJoinResponse(success, msg);
        }

        #region LOBBY LIST FETCHING AND MANAGEMENT

        /// <summary>
        /// Forwards the room change to the main activity only when it exists; otherwise the update
        /// is dropped.
        /// </summary>
        public void UpdateListAfterRoomModified(Room roomEntity, bool added)
        {
            if (GameApplication.Current.MainActivity != null)
                GameApplication.Current.MainActivity.UpdateListAfterRoomModified(roomEntity, added);
        }

        /// <summary>
        /// Finds the template Game whose Id matches the room's configId, clones it as a new row for
        /// that room and inserts it right after the template. Returns true only when a row was
        /// inserted. A null argument, an unknown configId, an anti-bum-hunting template or any
        /// exception gives false.
        /// </summary>
        public bool CreateListRowFromRoom(Room roomEntity, List<Game> tablesList)
        {
            bool isSuccessfull = false;
            if (roomEntity == null || tablesList == null)
                return isSuccessfull;

            try
            {
                // The configId is read from the room as looked up by name on the live smartfox
                // client, not from roomEntity itself. A null anywhere in the chain yields null and
                // an early false.
                var roomConfigID = GlobalApp.Current.sfsclient?.smartfox?.GetRoomByName(roomEntity.Name)?.GetVariable("configId")?.GetIntValue();

                if (roomConfigID == null)
                    return isSuccessfull;

                Game game = tablesList.Where(a => a.Id == roomConfigID).FirstOrDefault();

                if (game != null && !game.antiBumHunting)
                {
                    string remark = game.Remarks;

                    // Split always returns at least one element, so strSplit[0] exists. If Remarks
                    // starts with "-", that element is empty and the full remark is kept. A null
                    // Remarks throws, and the catch turns it into false.
                    string[] strSplit = game.Remarks.Split(new string[] { "-" }, StringSplitOptions.None);

                    if (strSplit != null && !string.IsNullOrEmpty(strSplit[0]))
                    {
                        remark = strSplit[0];
                    }

                    // FindIndex finds the same first match as above, so the clone lands directly
                    // below its template. With several rooms of one config, each new clone is
                    // inserted at index + 1, which pushes earlier clones down: the newest room
                    // appears first.
                    int index = tablesList.FindIndex(a => a.Id == roomConfigID);

                    // Example: template Remarks "NLH 10/20-A" and room "Room_07" give Remarks "NLH
                    // 10/20-07". A room name shorter than two characters makes Substring throw,
                    // which is caught and returns false.
                    Game _game = new Game
                    {

                        RankId = game.RankId,
                        Id = game.Id,
                        Remarks = remark + "-" + roomEntity.Name.Substring(roomEntity.Name.Length - 2, 2),
                        UserCount = 0,
                        avgStack = "0",
                        GameType = game.GameType,
                        MaxPlayers = game.MaxPlayers,
                        BettingRule = game.BettingRule,
                        Blinds = game.Blinds,
                        RingVariant = game.RingVariant,
                        Prize = game.Prize,
                        Type = game.Type,
                        Fee = game.Fee,
                        IsZoom = game.IsZoom,
                        roomname = roomEntity.Name,
                        IS_ANONYNOUMS_TABLE = game.IS_ANONYNOUMS_TABLE,
                        isMR = game.isMR,
                        isVipMtt = game.isVipMtt,
                        JACKPOT_ID = game.JACKPOT_ID,
                        wls = game.wls,
                    };
                    tablesList.Insert(index + 1, _game);
                    isSuccessfull = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "CreateListRowFromRoom");
                return isSuccessfull;
            }

            return isSuccessfull;
        }

        #endregion

        #region UTILITY METHODS

        /// <summary>
        /// Fetches the VIP tooltip only when the cached value is missing or its Code is not 200;
        /// otherwise it uses the cache. The action is invoked once on every path: cached, success,
        /// error or exception. Error and exception reset the cache to null, so the next call tries
        /// again.
        /// </summary>
        public void GetAccountinfoToolTip(Action action)
        {
            if (Constant.AccountInfoToolTip == null || Constant.AccountInfoToolTip.Value.Code != 200)
            {
                try
                {
                    ApiCallParameters apiCallParameters = new ApiCallParameters
                    {
                        Url = string.Format("{0}api/v1/cms/vip_terms_api", GlobalApp.Current.NodeAPI),
                        ApiName = "LOBBY",
                    };
                    TokenHandler.Current.MakeGetCallJson<AccountInfoToolTip>(new AccountInfoToolTip(), apiCallParameters, (result) =>
                    {
                        // A non-200 result leaves the cache as it was, which was already null or
                        // non-200, so a later call fetches again.
                        if (result.Code == 200)
                            Constant.AccountInfoToolTip = result;
                        action.Invoke();
                    }, (result, error) =>
                    {
                        Constant.AccountInfoToolTip = null;
                        action.Invoke();
                    }, nameof(GetAccountinfoToolTip));
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetAccountinfoToolTip");
                    Constant.AccountInfoToolTip = null;
                    action.Invoke();
                }
            }
            else
                action.Invoke();
        }

        /// <summary>
        /// Builds the URL as NodeAPI + urlPart. It POSTs only when content is given and isGetCall
        /// is false; otherwise it GETs and does not attach the content. Returns the TokenHandler
        /// call, or null when setup throws. The action always receives a model, and on error it
        /// gets the template model with message set to the error text when the handler passes null.
        /// </summary>
        public TokenRequestCall<NodeCommonModel<T>> CommonNodeApiCall<T>(string urlPart,
            Action<NodeCommonModel<T>> action,
            Dictionary<string, object> contentKeyValues = null, bool isToken = true, bool isGetCall = false)
        {
            TokenRequestCall<NodeCommonModel<T>> tokenRequestCallResponse = null;
            var dictData = new NodeCommonModel<T>();
            Action<NodeCommonModel<T>> onSuccess = (obj) =>
            {
                try
                {
                    // If the caller's action throws, the exception is logged and the action is
                    // invoked a second time with the same object, or with the template model when
                    // obj is null.
                    action.Invoke(obj);
                }
                catch (Exception e) { LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "CommonNodeApiCall"); action.Invoke(obj == null ? dictData : obj); }
            };

            Action<NodeCommonModel<T>, string> onError = (obj, error) =>
            {
                // dictData is the same instance handed to TokenHandler as the response template,
                // and the error text is written onto it.
                dictData.message = error;
                action.Invoke(obj == null ? dictData : obj);
            };
            try
            {
                ApiCallParameters apiCallParameters = new ApiCallParameters
                {
                    Url = string.Format("{0}{1}", GlobalApp.Current.NodeAPI, urlPart),
                    ApiName = "LOBBY_CONTROLLER",
                    Timeoutsec = Constant.apiTimeOut
                };

                // With isToken false no header or token type is set, so the call goes out without
                // the node session token.
                if (isToken)
                {
                    apiCallParameters.CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId);
                    apiCallParameters.TokenType = TOKENTYPE.NODESESSION;
                    apiCallParameters.TokenKey = "token";
                }
                
                if (contentKeyValues != null && !isGetCall)
                {
                    apiCallParameters.ContentKeyValues = contentKeyValues;
                    tokenRequestCallResponse = TokenHandler.Current.MakePostCallJson(dictData, apiCallParameters, onSuccess, onError, nameof(CommonNodeApiCall));

                }
                else
                    tokenRequestCallResponse = TokenHandler.Current.MakeGetCallJson(dictData, apiCallParameters, onSuccess, onError, nameof(CommonNodeApiCall));
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "CommonNodeApiCall");
                // A setup failure still reaches the caller with an empty model, and the method
                // returns null.
                action.Invoke(dictData);
            }

            return tokenRequestCallResponse;
        }

        #endregion


        /// <summary>
        /// Requests the wait list only when the room is among the open games and its model has
        /// neither JoinWaitList nor IsTakeSeat set. Exceptions are logged under "JoinWaitList1".
        /// </summary>
        internal void JoinWaitList(string roomname)
        {
            try
            {
                if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomname))
                {
                    if (!GlobalApp.Current.OpenGames.Where(a => a.RoomName == roomname).FirstOrDefault().model.JoinWaitList
                        && !GlobalApp.Current.OpenGames.Where(a => a.RoomName == roomname).FirstOrDefault().model.IsTakeSeat)
                    {
                        GameController.Current.WaitListRequest(true, roomname);
                    }
                }
            }
            catch (Exception ex) { LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "JoinWaitList1"); }
        }

        /// <summary>
        /// Returns true only when the room's configId is in AutoBuyConfigs and NoAutoBuyPopUp is
        /// false. An unknown room or a missing configId variable throws and yields false.
        /// </summary>
        internal bool IsAutoBuyIn(string roomname)
        {
            try
            {
                var configId = Convert.ToInt32(GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomname).GetVariable("configId").GetIntValue());                               

                if (GlobalApp.Current.AutoBuyConfigs != null)
                {
                    if (GlobalApp.Current.AutoBuyConfigs.Contains(configId))
						if(!GameController.Current.NoAutoBuyPopUp)
                        return true;
                }
            }
            catch (Exception ex) 
            { 
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "IsAutoBuyIn"); 
            }
            return false;
        }

        /// <summary>
        /// Returns [backgroundId, tableId], or [-1, -1] when nothing resolves. The user's saved
        /// selection is tried first, then DefaultImgs, and a pair is used only when both ids exist
        /// in their lists. Example: selectedTableBG "3" and selectedTableOuterBG "5", both present,
        /// give [3, 5].
        /// </summary>
        public int[] GetSelectedThemeIndex()
        {
            int[] feltFrameArray = new int[] { -1, -1 };
            bool isThemeFound = false;
            try
            {
                // If either list is empty the method returns right away, without trying the
                // defaults.
                if (UserPrefrences.TableImagesList.Count == 0 || UserPrefrences.BackgroundImagesList.Count == 0)
                {
                    return feltFrameArray;
                }

                if (!string.IsNullOrEmpty(TableThemeSettings.selectedTableBG) && !string.IsNullOrEmpty(TableThemeSettings.selectedTableOuterBG))
                {
                    int TABLE_BG_ID = -1;
                    int TABLE_OUTER_BG_ID = -1;

                    // int.TryParse sets the out value to 0 on failure, not -1. An unparsable
                    // string therefore passes the -1 check and is looked up as id 0.
                    int.TryParse(TableThemeSettings.selectedTableBG, out TABLE_BG_ID);
                    int.TryParse(TableThemeSettings.selectedTableOuterBG, out TABLE_OUTER_BG_ID);

                    if (TABLE_BG_ID != -1 && TABLE_OUTER_BG_ID != -1)
                    {
                        var bgImage = UserPrefrences.BackgroundImagesList.Where(x => x.id == TABLE_BG_ID);
                        var tableImage = UserPrefrences.TableImagesList.Where(x => x.id == TABLE_OUTER_BG_ID);


                        // Where never returns null, so only the Count checks decide whether the
                        // pair is accepted.
                        if (bgImage != null && tableImage != null && bgImage.Count() > 0 && tableImage.Count() > 0)
                        {
                            feltFrameArray[1] = TABLE_OUTER_BG_ID;
                            feltFrameArray[0] = TABLE_BG_ID;
                            isThemeFound = true;
                            return feltFrameArray;
                        }
                        else
                            isThemeFound = false;
                    }
                }

                // Reached when no selection was saved or the saved ids are not both present in the
                // lists.
                if (!isThemeFound)
                {
                    if (UserPrefrences.DefaultImgs != null)
                    {
                        var tableImage_def = UserPrefrences.TableImagesList.Where(x => x.id == UserPrefrences.DefaultImgs.tableImgId);
                        var bgImage_def = UserPrefrences.BackgroundImagesList.Where(x => x.id == UserPrefrences.DefaultImgs.bgImgId);

                        if (bgImage_def != null && tableImage_def != null && bgImage_def.Count() > 0 && tableImage_def.Count() > 0)
                        {
                            feltFrameArray[1] = UserPrefrences.DefaultImgs.tableImgId;
                            feltFrameArray[0] = UserPrefrences.DefaultImgs.bgImgId;
                            isThemeFound = true;
                            return feltFrameArray;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "LobbyController:GetSelectedThemeIndex");
            }
            // An exception is thrown only before either element is set, so the catch path still
            // returns [-1, -1].
            return feltFrameArray;
        }

        /// <summary>
        /// Merges the resolved background and table images only when a theme id was found and the
        /// user is logged in. Checking arry[0] is enough because both elements are always set
        /// together.
        /// </summary>
        public void MergeTheme(Context context, bool setToOpenTables = false)
        {
            int[] arry = GetSelectedThemeIndex();
            if (arry[0] != -1)
            {
                if (!GlobalApp.Current.IsLogged)
                    return;

                // Both Find calls succeed because GetSelectedThemeIndex only returns ids it
                // confirmed exist in these same lists.
                Utility.MergeTwoImages(context, UserPrefrences.BackgroundImagesList.ToList().Find(x => x.id == arry[0]), UserPrefrences.TableImagesList.ToList().Find(x => x.id == arry[1]));
                if (setToOpenTables && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                {
                    // When asked, tells the game activity to refresh each open room's theme. The
                    // activity null check runs per room, so OnFinalTheme is called once for each
                    // open game.
                    foreach (GameViews game in GlobalApp.Current.OpenGames)
                    {
                        if (GameApplication.Current.GameActivity != null)
                            GameApplication.Current.GameActivity.OnFinalTheme(game.RoomName);
                    }
                }
            }
        }

        /// <summary>
        /// Applies an image to the view in this order: the final-table image, then the merged
        /// image, then the other_table_1 drawable. The final-table image needs a theme type, the
        /// final-table option checked and a final table. A type of "special", trimmed and compared
        /// case-insensitively, picks the special key and file; any other type picks the default
        /// ones. Exceptions fall through to the drawable.
        /// </summary>
        public void SetTheme(string tableThemeType, bool isFinalTable, bool IsFinalTabelChecked, ISharedPreferences pref, Context context, View view)
        {
            try
            {

                if (!string.IsNullOrEmpty(tableThemeType) && IsFinalTabelChecked && isFinalTable)
                {
                    // The stored name only gates the branch; the bitmap is loaded by the fixed
                    // file name, not by the stored value.
                    string finalTableDefImgName = pref.GetString(tableThemeType.Trim().ToLower().Equals("special") ? "final_table_spe_image_name" : "final_table_def_image_name", "");
                    if (!string.IsNullOrEmpty(finalTableDefImgName))
                    {

                        var finalTableDefImgObj = Utility.getThemeImage(context, tableThemeType.Trim().ToLower().Equals("special") ? "final_table_spe_image.png" : "final_table_def_image.png");
                        if (finalTableDefImgObj != null)
                        {
                            // An ImageView gets the bitmap as its image; any other view gets it as
                            // its background.
                            if (view is ImageView)
                                ((ImageView)view).SetImageBitmap(finalTableDefImgObj);
                            else
                                view.SetBackgroundDrawable(new BitmapDrawable(finalTableDefImgObj));
                            return;
                        }
                    }
                }

                // Same gating as above: a non-empty "merged_table_img_name" preference allows
                // loading the fixed "merged_image.png".
                string mergeImgName = pref.GetString("merged_table_img_name", "");
                if (!string.IsNullOrEmpty(mergeImgName))
                {
                    var imgFileName = Utility.getThemeImage(context, "merged_image.png");
                    if (imgFileName != null)
                    {
                        if (view is ImageView)
                            ((ImageView)view).SetImageBitmap(imgFileName);
                        else
                            view.SetBackgroundDrawable(new BitmapDrawable(imgFileName));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.WPT, ex, "LobbyController:SetTheme");
            }

            // Reached when no bitmap could be loaded or an exception was caught.
            if (view is ImageView)
                ((ImageView)view).SetImageResource(Resource.Drawable.other_table_1);
            else
                view.SetBackgroundResource(Resource.Drawable.other_table_1);
        }

        /// <summary>
        /// Sends the message under key "error" as the "game.report" SmartFox command. Send failures
        /// are only logged.
        /// </summary>
        public void SendLogsToServer(string errorMessage)
        {
            try
            {
                SFSObject data = SFSObject.NewInstance();
                data.PutUtfString("error", errorMessage);
                SFSComm.Instance.SendSFSCommand("game.report", data);
            }
            catch (Exception ex) { LogManager.WriteToFile(LogManager.LogTags.DefaultTimeDifference, ex, "SendLogsToServer"); }
        }

        /// <summary>
        /// Works like CommonNodeApiCall, but the base is TomcatUrl and the "token" header with
        /// NodeSessionId is always attached. tokenType (default NON) and tokenName are passed on to
        /// TokenHandler. getMethod chooses GET over POST, and ziped picks the zip variant of
        /// either. The action gets a model on every path, including a second invocation if the
        /// action itself throws.
        /// </summary>
        public TokenRequestCall<PokerServiceCommonModel<T>> CommonPokerServiceApiCall<T>(string urlPart,
            Action<PokerServiceCommonModel<T>> action,
            Dictionary<string, object> contentKeyValues = null, TOKENTYPE tokenType = TOKENTYPE.NON, bool getMethod = false, string tokenName = "token", bool ziped = false)
        {

            TokenRequestCall<PokerServiceCommonModel<T>> tokenRequestCallResponse = null;
            var dictData = new PokerServiceCommonModel<T>();
            Action<PokerServiceCommonModel<T>> onSuccess = (obj) =>
            {
                try
                {
                    action.Invoke(obj);
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, e, "CommonPokerServiceApiCall");
                    action.Invoke(obj == null ? dictData : obj);
                }
            };

            Action<PokerServiceCommonModel<T>, string> onError = (obj, error) =>
            {
                dictData.message = error;
                action.Invoke(obj == null ? dictData : obj);
            };
            try
            {
                ApiCallParameters apiCallParameters = new ApiCallParameters
                {
                    ContentKeyValues = contentKeyValues,

                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    Url = string.Format("{0}{1}", GlobalApp.Current.TomcatUrl, urlPart),
                    ApiName = "LOBBYCONTROLLER",
                    TokenKey = tokenName,
                    TokenType = tokenType,
                };
                if (!getMethod)
                {
                    apiCallParameters.ContentKeyValues = contentKeyValues;
                    tokenRequestCallResponse = ziped ?
                    TokenHandler.Current.MakePostCallJsonZip(dictData, apiCallParameters, onSuccess, onError, nameof(CommonPokerServiceApiCall)) :
                    TokenHandler.Current.MakePostCallJson(dictData, apiCallParameters, onSuccess, onError, nameof(CommonPokerServiceApiCall));
                }
                else
                {
                    tokenRequestCallResponse = ziped ?
                    TokenHandler.Current.MakeGetCallJsonZip(dictData, apiCallParameters, onSuccess, onError, nameof(CommonPokerServiceApiCall)) :
                    TokenHandler.Current.MakeGetCallJson(dictData, apiCallParameters, onSuccess, onError, nameof(CommonPokerServiceApiCall));
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, e, "LobbyController:CommonPokerServiceApiCall");
                // A setup failure hands the caller the empty template model, and the method
                // returns null.
                action.Invoke(dictData);
            }

            return tokenRequestCallResponse;
        }

        /// <summary>
        /// Fetches the "promotions" banners for the Android app. The action always receives a list:
        /// the promotions on code 200 with data, otherwise an empty list. The returned token source
        /// lets the caller cancel the request.
        /// </summary>
        public CancellationTokenSource GetPromotionInfo(int userid, Action<List<Promotion>> action)
        {

            PromotionInfo promotionInfo = new PromotionInfo();
            string url = string.Format("{0}api/v1/cms/banner/get-banners-v2?client=app&ctype=android_real&places={1}", GlobalApp.Current.NodeAPI, "promotions");
            // For a negative userid the header stays an empty key/value pair; only ids of 0 or
            // more are sent as "userid".
            KeyValuePair<string, object> header = new KeyValuePair<string, object>("", "");

            if (userid >= 0)
            {
                header = new KeyValuePair<string, object>("userid", userid.ToString());
            }

            ApiCallParameters apiCallParameters = new ApiCallParameters
            {
                Url = url,
                ApiName = "PROMOTIONINFO",
                CustomHeader = header,
            };
            return TokenHandler.Current.MakeGetCallJson(promotionInfo, apiCallParameters, (obj) =>
            {
                if (obj != null && obj.code == 200 && obj.data != null)
                {
                    // The promotions list is passed through as received and may itself be null.
                    action?.Invoke(obj.data.promotions);
                }
                else
                    action?.Invoke(new List<Promotion>());

            }, (obj, error) =>
            {
                action?.Invoke(new List<Promotion>());
            }, nameof(GetPromotionInfo)).cancellationToken;

        }

        /// <summary>
        /// GETs all of the user's private tables with the node session token, passing "401" as the
        /// TokenExpireRespCode. The callbacks go straight to TokenHandler. If setup throws, the
        /// error is only logged and neither callback runs.
        /// </summary>
        public void PrivateTableApiRequest(Action<PvtApiResponse> onSuccess, Action<PvtApiResponse, string> onError, string callingMethodName)
        {
            try
            {
                ApiCallParameters apiCallParameters = new ApiCallParameters
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    Url = string.Format("{0}api/v1/game/privateTable/user/getAll", GlobalApp.Current.NodeAPI),
                    ApiName = "PRIVATETABLE",
                    TokenExpireRespCode = new string[]
                    {
                        "401"
                    },
                    TokenType = TOKENTYPE.NODESESSION,
                    TokenKey = "token",
                    Timeoutsec = Constant.apiTimeOut
                };

                TokenHandler.Current.MakeGetCallJson(new PvtApiResponse(), apiCallParameters, onSuccess, onError, callingMethodName);
            }
            catch (Exception e) { LogManager.WriteToFile(LogManager.LogTags.PRIVATETABLE, e, "PrivateTableApiRequest"); }
        }

        /// <summary>
        /// Looks up one table config without the session token and reports its anti-bum-hunting
        /// flag, remarks, blinds and buy-in. Non-200 responses and exceptions report false and
        /// empty strings.
        /// </summary>
        public void GetAntiBumHuntingFlagValue(int configId, Action<bool, string, string, string> action)
        {
            bool? isAntiBumHunting = false;
            string remark = string.Empty;
            string blinds = string.Empty;
            string buyin = string.Empty;
            try
            {
                string url = string.Format("api/v1/game/gameData?configId={0}", configId);
                CommonNodeApiCall<AntiBumHuntingNodeApiResponse>(url, (p1) =>
                {
                    try
                    {
                        // CommonNodeApiCall's error path also calls this lambda, with a model
                        // carrying the error message, so the code check separates real data from
                        // failures.
                        if (p1 != null && p1.code == 200)
                        {
                            // With code 200 but no data, the flag stays false and the three
                            // strings become null rather than empty.
                            var map = p1.data;
                            isAntiBumHunting = map?.isAntiBumHunting ?? false;
                            remark = map?.remarks;
                            blinds = map?.blinds;
                            buyin = map?.buyIn;
                        }
                        // A missing isAntiBumHunting is taken as false.
                        action.Invoke((bool)isAntiBumHunting, remark, blinds, buyin);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, nameof(GetAntiBumHuntingFlagValue));
                        action.Invoke((bool)isAntiBumHunting, remark, blinds, buyin);
                    }
                }, null, false);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, nameof(GetAntiBumHuntingFlagValue));
                action.Invoke((bool)isAntiBumHunting, remark, blinds, buyin);
            }
        }

        /// <summary>
        /// Uses the caller's parameters unchanged with a fresh response template. There is no
        /// exception handling here, so setup errors reach the caller.
        /// </summary>
        public void GetKycDropDownResponse(ApiCallParameters apiCallParameters, Action<KycDropDownResponse> onSuccess, Action<KycDropDownResponse, string> onError)
        {
            var response = new KycDropDownResponse();
            TokenHandler.Current.MakeGetCallJson(response, apiCallParameters, onSuccess, onError, nameof(GetKycDropDownResponse));
        }

        /// <summary>
        /// Reports a network switch once: the flag is sent as "game.onBackground" and then cleared,
        /// so repeated calls send nothing until it is set again. If the send throws, the flag stays
        /// true and the next call retries.
        /// </summary>
        public void SendNetworkSwitchVariableOnSFS()
        {
            try
            {
                if (GlobalApp.Current != null && GlobalApp.Current.IsNetworkSwitch)
                {
                    SFSObject data = SFSObject.NewInstance();
                    data.PutBool("IsNetworkSwitch", GlobalApp.Current.IsNetworkSwitch);
                    SFSComm.Instance.SendSFSCommand("game.onBackground", data);
                    GlobalApp.Current.IsNetworkSwitch = false;
                }
            }
            catch(Exception ex) { LogManager.WriteToFile(LogManager.LogTags.USER_DISCONNECT, ex, "SendNetworkSwitchVariableOnSFS"); }
        }
    }
}
