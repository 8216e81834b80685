/*
 * Handles lobby traffic with the game server and keeps the lobby screens and saved login data in
 * step with it. Incoming data (an account update, room details, user counts, SNG status,
 * preferences JSON, buy-in data, seat and unjoin replies) is parsed and either pushed into the
 * shared GlobalApp.Current state or handed to the main, game or login activity held by
 * GameApplication.Current. Outgoing requests (row click, play, seat, cancel seat, watch, unjoin,
 * joined list) are built as SFSObjects and passed to SFSComm.Instance. Most of these are sent from
 * a thread-pool task and only when the connection object exists. The node session id and user id
 * are kept in Android's default shared preferences under Remember-me.
 * ClearSessionAndFreshLoginIfNeeded deletes them before it starts a new login.
 */
using System;
using System.Collections.Generic;

namespace MonoPoker.Controllers
{
    using Android.Content;
    using Android.Preferences;
    using MonoPoker.Global;
    using MonoPoker.Priridor.entities;
    using MonoPoker.Priridor.common;
    using MonoPoker.Priridor.models;
    using MonoPoker.Utilities;
    using Newtonsoft.Json;
    using System.Threading.Tasks;
    using AttributeFilter = Sfs2X.Entities.Data.AttributeFilter;
    using ISFSObject = Sfs2X.Entities.Data.ISFSObject;
    using SFSArray = Sfs2X.Entities.Data.SFSArray;
    using SFSObject = Sfs2X.Entities.Data.SFSObject;

    public partial class LobbyController : IDisposable
    {
        #region PUBLIC METHODS

        /// <summary>
        /// Response comes for the user Account which is updates the userAccount Value
        /// </summary>
        public void OnAccountRequest(SFSObject sfsData)
        {
            // Starts as an empty UserAccount, not null, so with no lobby model the checks below
            // run against this default object; userAccount(sfsData) may replace it with null,
            // which both branches test for.
            UserAccount objAccount = new UserAccount();
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.ACCOUNTINFO, "OnAccountRequest", "Updating account model", "LobbyController");
                if (this.GetLobbyModel() != null)
                    objAccount = this.GetLobbyModel().userAccount(sfsData);


                // A non-empty RoomName ties the update to a table; otherwise it goes to the lobby
                // header, and only when the main activity is in the foreground and exists.
                if (objAccount != null && !string.IsNullOrEmpty(objAccount.RoomName))
                {
                    // Only a room that already has a tab in OpenGames is updated; an account
                    // update for a room with no tab is dropped here.
                    bool tabOpen = GlobalApp.Current.OpenGames.Exists(a => a.RoomName == objAccount.RoomName);
                    if (tabOpen)
                    {
                        // The model update runs on a pool task, but Wait() blocks until it ends,
                        // so AccoutInfoExecute below sees the updated game model; an exception
                        // inside comes back wrapped in an AggregateException and goes to the outer
                        // catch.
                        System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {
                            // Find uses the same predicate that Exists just passed, so it finds
                            // the tab unless OpenGames changed between the two calls.
                            GlobalApp.Current.OpenGames.Find(a => a.RoomName == objAccount.RoomName).model.UpdateGameModel(sfsData, SFSGameResponseTypes.UserAcccount);
                        }).Wait();
                        GameApplication.Current.GameActivity.AccoutInfoExecute(objAccount.RoomName);
                    }
                }
                else if (objAccount != null && GlobalApp.Current.ForegroundActivity == CurrentActivity.MAIN_ACTIVITY && GameApplication.Current.MainActivity != null)
                {
                    GameApplication.Current.MainActivity.UpdateUserAccountHeaderInfo(objAccount);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.ACCOUNTINFO, ex, "OnAccountRequest");
            }
        }

        /// <summary>
        /// Stores the node session id and user id together, but only when Remember-me is stored as
        /// true and a session id is held; Apply() writes in the background.
        /// </summary>
        public void AddNodeSessionIdToPreference()
        {
            try
            {
                ISharedPreferences sharedPref = PreferenceManager.GetDefaultSharedPreferences(GameApplication.Current.ApplicationContext);
                // A missing key and a stored false both skip saving, because GetBoolean falls back
                // to false.
                if (sharedPref.Contains("Rememberme") && sharedPref.GetBoolean("Rememberme", false))
                {
                    if (!string.IsNullOrEmpty(GlobalApp.Current.NodeSessionId))
                    {
                        ISharedPreferencesEditor editor = sharedPref.Edit();
                        editor.PutString("NodeSessionId", GlobalApp.Current.NodeSessionId);
                        editor.PutInt("UserId", GlobalApp.Current.UserId);
                        editor.Apply();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "AddNodeSessionIdToPreference");
            }
        }

        /// <summary>
        /// Both keys are removed together, but only when NodeSessionId is present; Commit() writes
        /// synchronously, so the keys are gone from storage when this returns.
        /// </summary>
        public void RemoveNodeSessionIdFromPreference()
        {
            try
            {
                ISharedPreferences sharedPref = PreferenceManager.GetDefaultSharedPreferences(GameApplication.Current.ApplicationContext);
                ISharedPreferencesEditor editor = sharedPref.Edit();
                if (sharedPref.Contains("NodeSessionId"))
                {
                    editor.Remove("NodeSessionId");
                    editor.Remove("UserId");
                    editor.Commit();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "RemoveNodeSessionIdFromPreference");
            }
        }

        /// <summary>
        /// Returns an empty string when the key is absent or reading fails, so callers test the
        /// result with IsNullOrEmpty.
        /// </summary>
        public string RetreiveNodeSessionIdFromPreference()
        {
            string NodeSessionId = "";
            try
            {
                ISharedPreferences sharedPref = PreferenceManager.GetDefaultSharedPreferences(GameApplication.Current.ApplicationContext);
                if (sharedPref.Contains("NodeSessionId"))
                {
                    NodeSessionId = sharedPref.GetString("NodeSessionId", string.Empty);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "RetreiveNodeSessionIdFromPreference");
            }

            return NodeSessionId;
        }

        /// <summary>
        /// Uses -1 as the "no stored user" value, both when the key is missing and when reading
        /// throws.
        /// </summary>
        public int RetreiveUserIdFromPreference()
        {
            int userId = -1;
            try
            {
                ISharedPreferences sharedPref = PreferenceManager.GetDefaultSharedPreferences(GameApplication.Current.ApplicationContext);
                if (sharedPref.Contains("UserId"))
                {
                    userId = sharedPref.GetInt("UserId", -1);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "RetreiveUserIdFromPreference");
            }

            return userId;
        }

        /// <summary>
        /// Returns true only when Remember-me is on, a session id is stored and GlobalApp holds
        /// both username and password; then the stored session is removed before AuthenticateUser
        /// starts a fresh login. In every other case nothing changes and false is returned.
        /// </summary>
        public bool ClearSessionAndFreshLoginIfNeeded()
        {
            ISharedPreferences sharedPref = PreferenceManager.GetDefaultSharedPreferences(GameApplication.Current.ApplicationContext);
            string sessionId = this.RetreiveNodeSessionIdFromPreference();
            if (sharedPref.Contains("Rememberme") && sharedPref.GetBoolean("Rememberme", false))
            {
                if (!string.IsNullOrEmpty(sessionId))
                {
                    if (!string.IsNullOrEmpty(GlobalApp.Current.Username) && !string.IsNullOrEmpty(GlobalApp.Current.Password))
                    {
                        RemoveNodeSessionIdFromPreference();
                        AuthenticateUser(GlobalApp.Current.Username, GlobalApp.Current.Password, (msg, flag, error) =>
                        {
                            // The error text is parsed to an int code: "401" gives 401, while a
                            // non-numeric or null error gives -1.
                            int errorCode;
                            LoginFailure(msg, int.TryParse(error, out errorCode) ? errorCode : -1);
                        });
                        // True is returned once AuthenticateUser has been called, without
                        // depending on how the login turns out.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A failure reaches the login screen only outside game view and when a login activity
        /// exists; otherwise it is not shown.
        /// </summary>
        public void LoginFailure(string message, int errorCode)
        {
            if (!GlobalApp.Current.IsGameView && GameApplication.Current.LoginActivity != null)
            {
                GameApplication.Current.LoginActivity.LoginFailureCallBack(message, errorCode);
            }
        }

        public void OnRoomDetails(List<RoomDetailEntity> rooms, int confidId)
        {
            if (!GlobalApp.Current.IsGameView)
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "OnRoomDetails", "Got room details popup data", "LobbyController");
                    if (GameApplication.Current.MainActivity != null)
                    {
                        // The private-table flag is cleared before the rows are shown, so it only
                        // affects this one reply and the next room-details reply goes to
                        // GetRoomDetails.
                        if (GameApplication.Current.MainActivity.isPrivateTableRowClick)
                        {
                            GameApplication.Current.MainActivity.isPrivateTableRowClick = false;
                            GameApplication.Current.MainActivity.ShowPrivateTableRowPlayersData(rooms, confidId);
                        }
                        else
                        {
                            GameApplication.Current.MainActivity.GetRoomDetails(rooms, confidId);
                        }
                    }

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnRoomDetails");
                }
            }
        }


        /// <summary>
        /// Nothing happens when the config string is empty, even if a table string is given.
        /// </summary>
        public void OnUserCount(string configUserCountStr, string tableUserCountStr)
        {
            if (!string.IsNullOrEmpty(configUserCountStr))
            {
                try
                {
                    string str = configUserCountStr;
                    var obj = new UserCountList();
                    string[] arr = null;
                    if (!string.IsNullOrEmpty(tableUserCountStr))
                        str = str + "," + tableUserCountStr;

                    string[] users = str.Split(',');
                    foreach (String roomUser in users)
                    {
                        // Entries without '#' are skipped; "12#5" yields roomnameOrConfigId "12"
                        // and users 5, and any part after a second '#' is ignored.
                        if (roomUser.Contains("#"))
                        {
                            arr = roomUser.Split('#');
                            // A count that is not a number makes Convert.ToInt32 throw; the catch
                            // then logs it and UpdateUserCount is not called for any entry of this
                            // reply.
                            obj.Users.Add(new RoomUsers
                            {
                                roomnameOrConfigId = arr[0],
                                users = Convert.ToInt32(arr[1])
                            });
                        }
                    }


                    if (GameApplication.Current.MainActivity != null)
                    {
                        GameApplication.Current.MainActivity.UpdateUserCount(obj);
                    }

                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.ERROR, ex, "OnUserCount");
                }
            }
        }

        /// <summary>
        /// Acts only when RoomsList exists and the current game type, trimmed and upper-cased, is
        /// "SNG"; gcid is matched against each room's roomname.
        /// </summary>
        public void UpdateSngstatus(string gcid, short status)
        {
            if (GlobalApp.Current.RoomsList != null && GlobalApp.Current.gameType.Trim().ToUpper() == "SNG")
            {
                int index = GlobalApp.Current.RoomsList.FindIndex(ind => ind.roomname.Equals(gcid));
                if (index != -1)
                {
                    var data = GlobalApp.Current.RoomsList[index];
                    // Status code mapping: 2 is "Ended", 1 "Running", 0 "Registering", and any
                    // other value, such as 3 or -1, is "Playing".
                    data.Status = status == 2 ? "Ended" :
                     (status == 1 ? "Running" : (status == 0 ? "Registering" : "Playing"));


                    LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, "UpdateSngstatus", string.Format("Update sng status roomname:{0} Remarks:{1} Status:{2} buyInText:{3} MaxPlayers:{4} UserCount:{5}", GlobalApp.Current.RoomsList[index].roomname,
                            GlobalApp.Current.RoomsList[index].Remarks,
                            GlobalApp.Current.RoomsList[index].Status,
                            GlobalApp.Current.RoomsList[index].buyInText,
                            GlobalApp.Current.RoomsList[index].MaxPlayers,
                            GlobalApp.Current.RoomsList[index].UserCount), "LobbyController");

                    // The list is redrawn only while the main activity is in the foreground;
                    // otherwise the new status is stored without a redraw.
                    if (GlobalApp.Current.ForegroundActivity == CurrentActivity.MAIN_ACTIVITY)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.ADMIN_MSG, "UpdateSngstatus", "Refresh sng list on ui", "LobbyController");
                        GameApplication.Current.MainActivity.RefreshRoomView();
                    }
                }
            }
        }

        /// <summary>
        /// Copies server preferences from JSON into the static UserPrefrences settings; with no
        /// try/catch here, a deserialization or null-object error goes back to the caller.
        /// </summary>
        public void OnUserPrefrences(string userPrefrences)
        {
            var obj = JsonConvert.DeserializeObject<GlobalUserPrefrences>(userPrefrences);

            UserPrefrences.IsConfigView = obj.isConfigView;
            // When the lobby cash filter's lvs flag is set, config view is forced on, whatever the
            // server sent.
            if (GlobalApp.Current.lobbyfilter.cashFilter.lvs)
            {
                UserPrefrences.IsConfigView = true;
            }
            LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, "IsConfigView set");
            UserPrefrences.AutoMuck = obj.autoMuck;
            UserPrefrences.AVTARNAME = obj.avtarName;
            UserPrefrences.FourColorDeck = obj.fourColorDeck;
            UserPrefrences.HideEmptyTables = obj.hideEmptyTables;
            UserPrefrences.HideFullTables = obj.hideFullTables;
            UserPrefrences.ISAUTOPOSTBB = obj.autoPostBB;
            UserPrefrences.ISSHOWHANDSTRENGTH = obj.showHandStrength;
            UserPrefrences.ISVIBRATEENABLED = obj.vibrateMode;
            UserPrefrences.SHOWHANDRANKING = obj.showHandRanking;
            UserPrefrences.SOUNDMUTE = obj.soundMute;
            UserPrefrences.seatId2Table = obj.seatId2Table;
            UserPrefrences.seatId4Table = obj.seatId4Table;
            UserPrefrences.seatId6Table = obj.seatId6Table;
            UserPrefrences.seatId8Table = obj.seatId8Table;
            UserPrefrences.seatId9Table = obj.seatId9Table;
            LogManager.WriteToFile(LogManager.LogTags.SEATPREFERENCES, "SEAT PREFERENCE  obj.ISSHOWHANDSTRENGTH; =  " + obj.showHandStrength.ToString() + "obj.showHandStrength = " + obj.showHandStrength.ToString() + "obj.showHandRanking = " + obj.showHandRanking.ToString());
        }

        /// <summary>
        /// The request is sent from a pool task, so the caller does not wait; if the SFS connection
        /// object is null, nothing is sent and nothing is reported.
        /// </summary>
        public void onLobbyRowClickData(int rowId)
        {
            Task.Run(() =>
                     {
                         try
                         {
                             ISFSObject inObj = new SFSObject();
                             // This request carries the id under "gameConfigId", while the lobby.*
                             // requests below use "gcId".
                             inObj.PutInt("gameConfigId", rowId);
                             if (!MonoPoker.Utilities.Connection.ConnectionState.IsSfsCommNull)
                             {
                                 LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "game.rowclickdata", "Sent request to get roomclickdata : " + rowId.ToString(), "LobbyController");
                                 SFSComm.Instance.SendSFSCommand("game.rowclickdata", inObj, null);
                             }
                         }
                         catch (Exception ex)
                         {
                             LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "onLobbyRowClickData");
                         }
                     });
        }
        /// <summary>
        /// Same pattern as onLobbyRowClickData, but sends "lobby.play" with the id under "gcId".
        /// </summary>
        internal void OnLobbyRowClickLVS(int v)
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject inObj = new SFSObject();
                    inObj.PutInt("gcId", v);
                    if (!MonoPoker.Utilities.Connection.ConnectionState.IsSfsCommNull)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "lobby.play", "Sent request to get roomclickdata : " + v.ToString(), "LobbyController");
                        SFSComm.Instance.SendSFSCommand("lobby.play", inObj, null);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "OnLobbyRowClickLVS");
                }
            });
        }
        /// <summary>
        /// gcId and seat id are always sent; srName is added only when non-empty.
        /// </summary>
        internal void CancelBuyInRequest(string srName, int seatId, int gcId)
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject inObj = new SFSObject();
                    inObj.PutInt("gcId", gcId);
                    inObj.PutInt("sid", seatId);
                    if (!string.IsNullOrEmpty(srName))
                    {
                        inObj.PutUtfString("srName", srName);
                    }
                    if (!MonoPoker.Utilities.Connection.ConnectionState.IsSfsCommNull)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "lobby.cancelseat", "Sent request to cancel buyin request : " + gcId.ToString(), "LobbyController");
                        SFSComm.Instance.SendSFSCommand("lobby.cancelseat", inObj, null);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "CancelBuyInRequest");
                }
            });
        }
        /// <summary>
        /// Builds the seat request from the buy-in form: gcId, sid, srName and fRoom are the values
        /// OnBuyindata put into the model, while the amount is sent as "bid" and the rebuy flag as
        /// "ar".
        /// </summary>
        internal void SendBuyInRequest(BuyInFormModel buyInFormModel)
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject inObj = new SFSObject();
                    inObj.PutInt("gcId", buyInFormModel.gcId);
                    inObj.PutInt("sid", buyInFormModel.sid);
                    inObj.PutDouble("bid", buyInFormModel.SeatAmount);
                    if (!string.IsNullOrEmpty(buyInFormModel.srName))
                    {
                        inObj.PutUtfString("srName", buyInFormModel.srName);
                    }
                    if (!string.IsNullOrEmpty(buyInFormModel.fRoom))
                    {
                        inObj.PutUtfString("fRoom", buyInFormModel.fRoom);
                    }
                    // "ar" is always sent, so the server sees an explicit false when isReBuy is
                    // false.
                    inObj.PutBool("ar", buyInFormModel.isReBuy);
                    if (!MonoPoker.Utilities.Connection.ConnectionState.IsSfsCommNull)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "lobby.seatRequest", "Sent buyin request : gcid" + buyInFormModel.gcId.ToString() + " bid:" + buyInFormModel.SeatAmount.ToString(), "LobbyController");
                        SFSComm.Instance.SendSFSCommand("lobby.seatRequest", inObj, null);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "SendBuyInRequest");
                }
            });
        }

        internal void SendUnjoinRequest(int gcid)
        {
            Task.Run(() =>
                     {
                         try
                         {
                             ISFSObject inObj = new SFSObject();
                             inObj.PutInt("gcId", gcid);
                             if (!MonoPoker.Utilities.Connection.ConnectionState.IsSfsCommNull)
                             {
                                 LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "lobby.unjoin", "Sent unjoin request : gcid" + gcid.ToString(), "LobbyController");
                                 SFSComm.Instance.SendSFSCommand("lobby.unjoin", inObj, null);
                             }
                         }
                         catch (Exception ex)
                         {
                             LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "SendUnjoinRequest");
                         }
                     });
        }

        /// <summary>
        /// The toast is shown from a pool task that is waited on; a failure, including a null main
        /// activity, is logged by its message only.
        /// </summary>
        internal void ShowToastMsg(string message)
        {
            try
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    if (!GlobalApp.Current.IsGameView)
                    {
                        GameApplication.Current.MainActivity.ShowToastMsg(message);
                    }
                }).Wait();

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(ex.Message);
            }
        }

        internal void OnBuyindata(SFSObject objrowclicklvs)
        {

            try
            {
                // A reply without "bid" is ignored; "bid" holds a JSON string that becomes the
                // BidModel.
                if (objrowclicklvs.ContainsKey("bid"))
                {
                    var bidStr = objrowclicklvs.GetUtfString("bid");
                    var BidModel = JsonConvert.DeserializeObject<BidModel>(bidStr);
                    // Optional keys get fallbacks: sid -1, srName and fRoom empty, abt 0, ispb -1,
                    // bft -1; gcId and iswd are read without a presence check.
                    var sid = -1;
                    if (objrowclicklvs.ContainsKey("sid"))
                    {
                        sid = objrowclicklvs.GetInt("sid");
                    }
                    var srname = string.Empty;
                    if (objrowclicklvs.ContainsKey("srName"))
                    {
                        srname = objrowclicklvs.GetUtfString("srName");
                    }
                    var friendlyRoomName = string.Empty;
                    if (objrowclicklvs.ContainsKey("fRoom"))
                    {
                        friendlyRoomName = objrowclicklvs.GetUtfString("fRoom");
                    }
                    var confId = objrowclicklvs.GetInt("gcId");
                    var abt = 0;
                    if (objrowclicklvs.ContainsKey("abt"))
                    {
                        // The raw value is read through its text, so any numeric wire type parses;
                        // text that is not an int leaves abt at 0, because TryParse sets it to 0
                        // on failure.
                        int.TryParse(objrowclicklvs.GetData("abt").Data.ToString(), out abt);
                    }
                    bool iswd = objrowclicklvs.GetBool("iswd");

                    var ispb = -1;
                    if (objrowclicklvs.ContainsKey("ispb"))
                    {
                        // ispb has three states: -1 when the key is absent, 1 for true, 0 for
                        // false.
                        ispb = objrowclicklvs.GetBool("ispb") == true ? 1 : 0;
                    }

                    var bufferTime = -1;
                    if (objrowclicklvs.ContainsKey("bft"))
                    {
                        // "bft" arrives as a long and is narrowed to int; a value outside the int
                        // range throws OverflowException, which the catch logs, and no buy-in form
                        // is shown.
                        bufferTime = Convert.ToInt32(objrowclicklvs.GetLong("bft"));
                    }
                    var buyInFormModel = new BuyInFormModel()
                    {
                        bidModel = BidModel,
                        sid = sid,
                        srName = srname,
                        fRoom = friendlyRoomName,
                        gcId = confId,
                        abt = abt,
                        iswd = iswd,
                        ispb = ispb,
                        bft = bufferTime
                    };
                    // Each string.Join gets a single value, so it just gives that value's text and
                    // no "@" appears.
                    LogManager.WriteToFile(LogManager.LogTags.ROOMLIST, "OnExtensionResponse", string.Format("bid:{0},sid:{1},gcld:{2},iswd:{3}", string.Join("@", bidStr), string.Join("@", sid), string.Join("@", confId), string.Join("@", iswd)), "SFSComm");
                    if (GameApplication.Current.MainActivity != null)
                    {
                        GameApplication.Current.MainActivity.OnBuyInResponse(buyInFormModel);
                    }


                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnBuyindata");
            }
        }
        /// <summary>
        /// srName and seatId are not sent with the watch request; they are used only for the
        /// cancel-seat request that follows it.
        /// </summary>
        internal void SendWatchRequest(string srName, int seatId, int gcId)
        {
            Task.Run(() =>
            {
                try
                {
                    ISFSObject inObj = new SFSObject();
                    inObj.PutInt("gcId", gcId);
                    if (!MonoPoker.Utilities.Connection.ConnectionState.IsSfsCommNull)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "lobby.watch", "Sent request to watch room : " + gcId.ToString(), "LobbyController");
                        SFSComm.Instance.SendSFSCommand("lobby.watch", inObj, null);
                        // lobby.watch is handed to SendSFSCommand first; CancelBuyInRequest then
                        // queues its own task to send lobby.cancelseat for the same gcId.
                        CancelBuyInRequest(srName, seatId, gcId);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "SendWatchRequest");
                }
            });
        }
        internal void GetSeatRequestNunjoinResponse(SFSObject seatRequest)
        {
            try
            {
                // Replies without "gcId" are ignored; "uc" is then read with no presence check,
                // and "wls" falls back to false.
                if (seatRequest.ContainsKey("gcId"))
                {
                    int gcid = seatRequest.GetInt("gcId");
                    int UserCount = seatRequest.GetInt("uc");
                    bool IswatchRequest = false;
                    if (seatRequest.ContainsKey("wls"))
                    {
                        IswatchRequest = seatRequest.GetBool("wls");
                    }

                    if (seatRequest.ContainsKey("bbd"))
                    {
                        // "bbd" is "configId#smallBlind#bigBlind", e.g. "42#0.5#1" gives config
                        // 42, small blind 0.5 and big blind 1.0; the blinds are parsed with the
                        // invariant culture, so '.' is always the decimal mark.
                        string[] objArray = seatRequest.GetUtfString("bbd").Split('#');
                        int configId = Convert.ToInt32(objArray[0]);


                        double smallBlind = Convert.ToDouble(objArray[1], System.Globalization.CultureInfo.InvariantCulture);
                        double bigBlind = Convert.ToDouble(objArray[2], System.Globalization.CultureInfo.InvariantCulture);
                        var openGame = new OpenGameLayoutOnLobby
                        {
                            Configid = configId,
                            BigBlind = bigBlind,
                            SmallBlind = smallBlind,
                            roomName = ""
                        };
                        // A new tab entry with an empty room name is added for every reply that
                        // carries "bbd", without checking for one already there.
                        GlobalApp.Current.OpenGameTabs.Add(openGame);
                    }
                    // The game area's tabs are refreshed only when the game activity exists and is
                    // in the foreground; the main activity is told about the reply whenever it
                    // exists.
                    if (GameApplication.Current.GameActivity != null && GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
                    {
                        GameApplication.Current.GameActivity.OpenTabOnGameArea();
                    }
                    if (GameApplication.Current.MainActivity != null)
                    {
                        GameApplication.Current.MainActivity.OnSeatRequestResponse(gcid, UserCount, IswatchRequest);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "OnBuyindata");
            }
        }

        internal void UnjoinResponse(SFSObject seatRequest)
        {
            try
            {
                if (seatRequest.ContainsKey("gcId"))
                {
                    int gcid = seatRequest.GetInt("gcId");
                    int UserCount = seatRequest.GetInt("uc");
                    bool IswatchRequest = false;
                    if (seatRequest.ContainsKey("wls"))
                    {
                        IswatchRequest = seatRequest.GetBool("wls");
                    }
                    // A reply for a watch (wls true) changes nothing; only a real unjoin removes
                    // the tab and refreshes the views.
                    if (!IswatchRequest)
                    {
                        // Find returns the first tab with this config id, and Remove takes out
                        // that one entry.
                        var data = GlobalApp.Current.OpenGameTabs.Find(a => a.Configid == gcid);
                        GlobalApp.Current.OpenGameTabs.Remove(data);
                        LogManager.WriteToFile("lobby.unjoin Request");
                        // The joined list is reloaded through the main activity before the game
                        // tabs are refreshed and the seat reply is passed on.
                        GameApplication.Current.MainActivity.GetUserJoinedList();
                        if (GameApplication.Current.GameActivity != null && GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
                        {
                            GameApplication.Current.GameActivity.OpenTabOnGameArea();
                        }

                        if (GameApplication.Current.MainActivity != null)
                        {
                            GameApplication.Current.MainActivity.OnSeatRequestResponse(gcid, UserCount, IswatchRequest);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "UnjoinResponse");
            }
        }

        /// <summary>
        /// Unlike the lobby requests above, this sends at once on the caller's thread, with an
        /// empty payload, and is gated on IsSmartFoxConnected instead of the connection-object
        /// check.
        /// </summary>
        public void sendUserJoinedListRequest()
        {
            try
            {
                ISFSObject inObj = new SFSObject();
                LogManager.WriteToFile(LogManager.LogTags.USER_JOINED_LIST, "game.userJoinedList", "Sent request to user joined room list", "LobbyController");
                if (MonoPoker.Utilities.Connection.ConnectionState.IsSmartFoxConnected)
                {
                    SFSComm.Instance.SendSFSCommand("game.userJoinedList", inObj, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.USER_JOINED_LIST, ex, "sendUserJoinedListRequest");
            }
        }
        #endregion
    }
}
