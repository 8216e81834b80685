/*
 * Turns contest and challenge data from the server into display models with progress-bar values,
 * and prepares contest-progress and league-enrollment requests. Reacts to send-item, contest and
 * final-table events for open rooms, and keeps the shared player-notes cache in step with the
 * notes service. Most event handlers find the room in GlobalApp.Current.OpenGames, check
 * IsGameActive, update its GameModel and then call GameApplication.Current.GameActivity to redraw.
 * Contest mapping runs contest, then challenge, then progress bar. Note callbacks read and replace
 * GlobalApp.Current.notePlayerList, so IsUserNotesAvailable and SaveNotesByUser only see notes
 * loaded by GetAllNotesByUser or added by a save.
 */
#region Namespaces Directives

#region System

using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

#endregion

#region Third Party Plugins

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Entities;
using Org.Json;
#endregion

#region Main Project

using MonoPoker.Global;
using MonoPoker.Utilities;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.poker;
using MonoPoker.Priridor.Contest;

#endregion

#endregion

namespace MonoPoker.Controllers
{
    /// <summary>
    /// Class defines the functionality for the controllable activities in GameActivity Class for the application.
    /// The Logic or code of the method will be the common for the run time platforms.
    /// </summary>
    public partial class GameController : IDisposable
    {
        #region Handle SOCKET Events

        #region SFS Events

        #region On Game Message   send item

        /// <summary>
        /// Raises the user game send item event.
        /// </summary>
        /// <param name="fromSeatId">From sit id.</param>
        /// <param name="toSeatId">To sit id.</param>
        /// <param name="sendItemId">Send item id.</param>
        /// <param name="roomName">Room name.</param>
        public void OnSendItem(int fromSeatId, int toSeatId, int sendItemId, string roomName)
        {
            // Forwards a send-item event to the game screen only when the room is active and both
            // the app and the game screen are in the foreground; otherwise the event is dropped
            // with nothing logged.
            try
            {

                if (IsGameActive(roomName) && !GlobalApp.Current.IsAppInBackground
                    && GlobalApp.Current.ForegroundActivity == CurrentActivity.GAME_ACTIVITY)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, "OnSendItem", "Updating game model for send item", roomName);

                    // The room's shared GameModel is only read here and stays owned by the room. If the
                    // room is not in OpenGames, Find returns null and the .model access throws;
                    // that exception is logged below.
                    GameModel model = GlobalApp.Current.OpenGames.Find(o => o.RoomName == roomName).model;
                    {
                        // Server seat ids are turned into local seat ids, and the check below
                        // treats a negative result as a seat that cannot be shown.
                        int fromLocalID = model.GetLocalSeatId(fromSeatId);
                        int toLocalID = model.GetLocalSeatId(toSeatId);

                        // The item is shown only if both seats map, the item id is not negative,
                        // the receiving seat has no entry in sendItemMap yet, the map holds fewer
                        // than 9 entries and the game fragment is not in the background; if any
                        // condition fails, the event is dropped silently.
                        if (fromLocalID >= 0 && toLocalID >= 0 && sendItemId >= 0 &&
                            !model.sendItemMap.ContainsKey(toLocalID) && model.sendItemMap.Count < 9  && model.IsFragmentInBackGround == false)
                        {
                            GameApplication.Current.GameActivity.OnSendItem(fromLocalID, toLocalID, sendItemId, roomName);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, ex, "OnSendItem");
            }
        }

        #endregion

        #region Mapping functionality

        /// <summary>
        /// Builds one ContestInGameAreaModel per contest in input order, except that contests where
        /// the user has zero progress are moved to the end. For example, contests A with points
        /// "0", B with "5" and C with "0" come out as B, A, C. A null or empty input gives an empty
        /// list. An exception partway through is logged, and the contests mapped so far, without
        /// the zero-progress ones, are returned.
        /// </summary>
        public  List<ContestInGameAreaModel> MappingOfApiResponseWithContestModel(List<Contest> contestList)
        {

            
            List<ContestInGameAreaModel> list = new List<ContestInGameAreaModel>();
            // Holds zero-progress contests until the loop ends so they can be appended after all
            // the others.
            List<ContestInGameAreaModel> luckyChipsList = new List<ContestInGameAreaModel>();

            try
            {
                if (contestList != null && contestList.Count > 0)
                {
                    foreach (var api in contestList)
                    {
                        ContestInGameAreaModel contest = new ContestInGameAreaModel();
                                                 
                        contest.ContestName = api.displayName;
                        contest.LeagueId = api.leagueId;
                        contest.LeagueType = api.leagueType;
                        contest.Claim = api.claim;

                        List<Challenge> challengeList = api.challenges;
                        var userInfo = api.userInfo;
                        JObject currentChallenge = api.userInfo.currentChallenge as JObject;
                        if (currentChallenge != null)
                        {
                            currentChallenge.ToObject<CurrentChallenge>();
                        }
                        // userInfo.points carries the user's progress either as a plain number or,
                        // when isTpt is true, as an "hh:mm:ss" duration; the same string goes to
                        // both the challenge mapping and the zero-progress test.
                        string objChallenge = userInfo.points;

                        contest.isRegistered = api.userInfo.registered;
                        contest.Chalange = ContestChalangeMapping(userInfo.isTpt, challengeList, objChallenge);

                        // Zero progress, meaning 0 points or a duration of 0 seconds, sends the
                        // contest to the end list; see GrayListFlag.
                        if (GrayListFlag(userInfo.isTpt, objChallenge))
                        {
                            luckyChipsList.Add(contest);
                        }
                        else
                        {
                            list.Add(contest);
                        }
                    }
                  
                }


                if (luckyChipsList != null && luckyChipsList.Count > 0)
                {
                    list.AddRange(luckyChipsList);
                }


            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "MappingOfApiResponseWithContestModel");
            }


            return list;

        }

        /// <summary>
        /// Maps every challenge of one contest in order. The whole challenge list is passed down
        /// with each challenge so SetSuccessiveProgressBarValue can find the target of the
        /// challenge before it. A null or empty list gives an empty result, and an exception stops
        /// the loop and returns the challenges mapped so far.
        /// </summary>
        public List<ContestChalange> ContestChalangeMapping(bool timeFlag, List<Challenge> apiChallenge, string user_info)
        {
            List<ContestChalange> chalangeList = new List<ContestChalange>();
            try
            {
                if (apiChallenge != null && apiChallenge.Count > 0)
                {
                    foreach (var api in apiChallenge)
                    {
                        ContestChalange chalange = new ContestChalange();

                        chalange = ChalangeMapping(timeFlag, api, user_info,apiChallenge);
                      
                        // bonus and priceType are copied after ChalangeMapping returns, so they
                        // are set even when that method stopped partway and returned a partly
                        // filled object.
                        chalange.bonus = api.bonus;
                        chalange.priceType = api.priceType;
                                             

                        chalangeList.Add(chalange);
                    }
                }

               

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ContestChalangeMapping");
            }
            return chalangeList;
        }

        /// <summary>
        /// Fills the progress-bar fields for one challenge. When timeFlag is true, the user's value
        /// and the target are "hh:mm:ss" durations converted to seconds; otherwise they are whole
        /// numbers. A null challenge gives an empty ContestChalange. In count mode, a non-numeric
        /// user_info makes Convert.ToInt32 throw; the exception is logged and the progress fields
        /// keep their defaults.
        /// </summary>
        private ContestChalange ChalangeMapping(bool timeFlag, Challenge apiChallenge, string user_info, List<Challenge> challengeList)
        {

                      

            ContestChalange chalange = new ContestChalange();
          
            int maxcount = 0;
            int progress = 0;
            string progressStatus = string.Empty;

            try
            {
                if (apiChallenge != null)
                {

                    int userPoints= 0;
                    if(timeFlag)
                    {
                        // Both values are in seconds here. For example, user "00:45:00" gives 2700
                        // and target "01:00:00" gives 3600, so for a first challenge the bar gets
                        // maxcount 3600 and progress 2700.
                        userPoints = UserTiimeDuration(user_info);

                        int target = UserTiimeDuration(apiChallenge.target);

                        SetSuccessiveProgressBarValue(timeFlag, apiChallenge.index, target, userPoints, challengeList, out maxcount, out progress, out progressStatus);
                        chalange.ProgressbarStatus = progressStatus;
                        chalange.MaxCount = maxcount;
                        chalange.Progress = progress;

                        // Once the target is reached, both labels show the target, so the user's
                        // text never goes past it. A target of 3600 seconds formats as "01:00:00",
                        // and because (int)TotalHours keeps hours past 24, 90000 seconds shows as
                        // "25:00:00".
                        if(userPoints >= target)
                        {
                            TimeSpan time = new TimeSpan(0, 0, target);
                            chalange.ProgressbarUserPoints = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
                            chalange.ProgressbarTarget = string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
                        }
                        else
                        {
                            TimeSpan time1 = new TimeSpan(0, 0, target);
                            // Below the target, the user's text is shown exactly as received
                            // rather than reformatted from seconds.
                            chalange.ProgressbarUserPoints = user_info;
                            chalange.ProgressbarTarget = string.Format("{0:00}:{1:00}:{2:00}", (int)time1.TotalHours, time1.Minutes, time1.Seconds);

                        }

                    }
                    else
                    {
                        // Convert.ToInt32 throws on text that is not a number, whereas TryParse
                        // below leaves target at 0 on bad input; with a target of 0, any
                        // non-negative user value counts as reached.
                        userPoints = Convert.ToInt32(user_info);
                        int target;
                        Int32.TryParse(apiChallenge.target, out target);

                        SetSuccessiveProgressBarValue(timeFlag, apiChallenge.index, target, userPoints, challengeList, out maxcount, out progress, out progressStatus);
                        chalange.ProgressbarStatus = progressStatus;
                        chalange.MaxCount = maxcount;
                        chalange.Progress = progress;

                        // As in the duration branch, a reached target shows the target in both
                        // labels; for example, points 120 against target "100" shows "100" and
                        // "100".
                        if (userPoints >= target)
                        {
                            chalange.ProgressbarUserPoints = apiChallenge.target.ToString();
                            chalange.ProgressbarTarget = apiChallenge.target.ToString();
                        }
                        else
                        {
                            chalange.ProgressbarUserPoints = user_info;
                            chalange.ProgressbarTarget = apiChallenge.target.ToString();
                        }
                           

                    }
                   

                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ChalangeMapping");
            }
            return chalange;
        }

        

        /// <summary>
        /// Converts "hh:mm:ss" to total seconds; for example, "01:02:03" gives 3600 + 120 + 3 =
        /// 3723. Fewer than three parts, a null string or a non-numeric part throws inside the try;
        /// the exception is logged and 0 is returned. Parts after the third are ignored.
        /// </summary>
        private int UserTiimeDuration(string points)
        {
            int TimeDuarationInSec = 0;
            try
            {

                string[] timeArray = points.Split(':');

                if (timeArray != null && timeArray.Length > 0)
                {
                    TimeDuarationInSec = (Convert.ToInt32(timeArray[0]) * 3600) + (Convert.ToInt32(timeArray[1]) * 60) + (Convert.ToInt32(timeArray[2]));
                }

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "UserTiimeDuration");
            }

            return TimeDuarationInSec;
        }

        /// <summary>
        /// Returns true when the user has made no progress: 0 seconds in duration mode, or a value
        /// of 0 otherwise. Because UserTiimeDuration returns 0 for unreadable text, a bad duration
        /// also counts as zero progress. A non-numeric count instead throws, is logged and gives
        /// false.
        /// </summary>
        private bool GrayListFlag(bool isTimeFlag, string points)
        {
           
            bool flag = false;

            try
            {
                if (isTimeFlag)
                {
                    int userTime = UserTiimeDuration(points);
                    if (userTime == 0)
                        flag = true;
                }
                else
                {
                    // Convert.ToInt32 returns 0 for a null string, so a missing points value also
                    // marks the contest as zero progress.
                    if (Convert.ToInt32(points) == 0)
                        flag = true;
                }


            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GrayListFlag");
            }

            return flag;
        }
        /// <summary>
        /// Computes the bar for one step in a chain of challenges, where each challenge's range
        /// starts at the previous challenge's target. For index 2 with target 500, previous target
        /// 200 and user value 350, maxcount is 300 and progress is 150. A user value of 600 gives
        /// progress 300 and "Completed", and 100 gives progress 0. Index 1 uses the full range from
        /// zero. An index below 1 or an empty list leaves maxcount and progress at 0 and Status
        /// empty.
        /// </summary>
        private void SetSuccessiveProgressBarValue(bool timeFlag, int CurrentChllengeindex, int CurrentChallengeTraget, int currentUserInfo,
              List<Challenge> challengeList, out int maxcount, out int progress, out string Status)
        {
            
            maxcount = 0;
            progress = 0;
            Status = string.Empty;

            try
            {
                if (challengeList != null && challengeList.Count > 0)
                {
                    if (CurrentChllengeindex > 1)
                    {
                        int previousChallengeIndex = CurrentChllengeindex - 1;

                        // The previous challenge is matched by its index field, not by list
                        // position. If no challenge has an index one lower, the target is null,
                        // which reads as 0 seconds or 0 points, so the range starts from zero.
                        string previousChallengeTaget = challengeList.Where(p => p.index == previousChallengeIndex).Select(p => p.target).FirstOrDefault();

                        int previousCompletedchallenge = 0;

                        if (timeFlag)
                        {
                            previousCompletedchallenge = UserTiimeDuration(previousChallengeTaget);
                        }
                        else
                        {
                            Int32.TryParse(previousChallengeTaget, out previousCompletedchallenge);
                        }

                        maxcount = CurrentChallengeTraget - previousCompletedchallenge;
                        int diferences = currentUserInfo - previousCompletedchallenge;

                        // Progress is clamped to the range 0 to maxcount, and only a fully reached
                        // range sets the "Completed" status.
                        if (diferences >= maxcount)
                        {
                            progress = maxcount;
                            Status = "Completed";
                        }
                        else if (diferences <= 0)
                        {
                            progress = 0;
                        }
                        else
                        {
                            progress = diferences;
                        }
                    }
                    else if (CurrentChllengeindex == 1)
                    {
                        // For the first challenge, maxcount is the target itself. For example,
                        // target 200 with user value 150 gives maxcount 200 and progress 150,
                        // while a value of 250 gives progress 200 and "Completed".
                        if (currentUserInfo >= CurrentChallengeTraget)
                        {
                            maxcount = CurrentChallengeTraget;
                            progress = CurrentChallengeTraget;
                            Status = "Completed";
                        }
                        else
                        {

                            maxcount = CurrentChallengeTraget;
                            progress = currentUserInfo;
                        }
                       
                        
                    }
               }
                
               
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "SetSuccessiveProgressBarValue");
            }

        }

        #endregion

        #region Game Area APIs Method

        /// <summary>
        /// Builds the request for one table's contest progress bar; nothing is sent here.
        /// apiCallParameters stays null if there is no node session, no room matches, or any other
        /// exception is thrown, and that exception is logged with its message only.
        /// </summary>
        public void FormatContestInfoRequest(double bigBlind, string gameVariant, string roomName, out ApiCallParameters apiCallParameters)
        {
            apiCallParameters = null;

            Dictionary<string, object> dic = new Dictionary<string, object>();
            try
            {

                if (GlobalApp.Current != null && GlobalApp.Current.NodeSessionId != null)
                {
                    int userId = GlobalApp.Current.GetMyPlayerId;

                    // A player id of -1 falls back to UserId; GetAllNotesByUser uses the same
                    // fallback.
                    dic.Add("userId", userId == -1 ? GlobalApp.Current.UserId : userId);
                    dic.Add("bb", bigBlind.ToString());
                    dic.Add("gv", gameVariant);
                    dic.Add("tid", roomName);

                    // roomName is the table id after the '#', and the room whose name ends with it
                    // is used, so id 1 does not match a room named with 12. If there is no match, a
                    // null reference is thrown and apiCallParameters stays null.
                    if (GlobalApp.Current.OpenGames.Find(a => a.RoomName.EndsWith("#" + roomName)).model.IsTakeSeat)
                    {
                        // The spectator flag is the inverse of the room model's IsTakeSeat.
                        dic.Add("spectator", false);
                    }
                    else
                    {
                        dic.Add("spectator", true);
                    }



                    // The node session token goes in a custom header named "token", and TokenType
                    // and TokenKey name that same token.
                    apiCallParameters = new ApiCallParameters()
                    {
                        Url = string.Format("{0}api/v1/gamification/cgc/progressBar", GlobalApp.Current.NodeAPI),
                        ApiName = "GAMEAREA",
                        Timeoutsec = Constant.apiTimeOut,
                        CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                        TokenType = TOKENTYPE.NODESESSION,
                        TokenKey = "token",
                        ContentKeyValues = dic

                    };
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "FormatContestInfoRequest", "", ex.Message);
            }
        }


        #endregion

        #region On Node Message contest play

        /// <summary>
        /// Raise the On contest play Event
        /// </summary>
        /// <param name="json"></param>

        public void HighlightContest(string json)
        {

            try
            {
              
                // Handles a node contest event according to its activity. CHALLENGE_WIN shows a
                // toast on the named table if that table is active. CGC_WIN passes the event data
                // to HandChallengeContestEnd. NEW_CHALLENGES rebuilds
                // GlobalApp.Current.ContestCardList. Any other activity is ignored, and malformed
                // JSON throws here and is logged with its message only.
                ContestEvent objContestEvent = JsonConvert.DeserializeObject<ContestEvent>(json);

                if (objContestEvent != null)
                {
                    // Activity names are compared case-sensitively with ==.
                    if (objContestEvent.activity == "CHALLENGE_WIN")
                    {
                        if (GlobalApp.Current.OpenGames != null)
                        {
                            // data.tn must equal a room name exactly; if nothing matches, no toast
                            // is shown and nothing is logged.
                            GameViews viewObj=GlobalApp.Current.OpenGames.Where(a => a.RoomName == objContestEvent.data.tn).FirstOrDefault();

                            if (viewObj != null)
                            {
                                string roomName = viewObj.RoomName;

                                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "HighlightContestCard-CHALLENGE_WIN", "", roomName);

                                if (IsGameActive(roomName))
                                {
                                    // The toast text and duration are stored on the room's model
                                    // before ShowToastMsg is called, because that call receives
                                    // only the room name.
                                    viewObj.model.toastEntity = new ToastEntity();
                                    viewObj.model.toastEntity.msg = objContestEvent.data.msg;
                                    viewObj.model.toastEntity.duration = objContestEvent.data.dd;
                                    GameApplication.Current.GameActivity.ShowToastMsg(roomName);
                                }
                            }
                        }
                    }
                    else if (objContestEvent.activity == "CGC_WIN")
                    {
                        HandChallengeContestEnd(objContestEvent.data.msg, objContestEvent.data.dd, objContestEvent.data.bb, objContestEvent.data.gv, objContestEvent.data.lid, objContestEvent.data.tn);
                    }
                    else if(objContestEvent.activity== "NEW_CHALLENGES")
                    {
                        // The old cards are dropped before the new ones are parsed, so a null cc
                        // or a parse failure leaves ContestCardList empty rather than stale.
                        if(GlobalApp.Current.ContestCardList==null)
                            GlobalApp.Current.ContestCardList = new Dictionary<double, List<CardsArrayData>>();
                        else
                            GlobalApp.Current.ContestCardList.Clear();

                        if (objContestEvent.data.cc !=null)
                        {

                            // Each property name is a big-blind value used as the dictionary key.
                            // double.Parse uses the invariant culture and throws on a name it cannot
                            // read, and the exception is logged. A repeated key makes ToDictionary
                            // throw.
                            var result = objContestEvent.data.cc.Properties()
                            .Select(s => new
                            {
                                blind = double.Parse(s.Name, System.Globalization.CultureInfo.InvariantCulture),
                                cardArray = JArray.Parse(s.Value.ToString()).ToObject<List<CardsArrayData>>()
                            });

                            // ToDictionary puts a new instance in place of the cleared dictionary,
                            // so any code still holding the old reference sees an empty one.
                            GlobalApp.Current.ContestCardList = result.ToDictionary(o => o.blind, o => o.cardArray);
                        }
                            
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, "HighlightContest", "", ex.Message);
            }
        }


       

        #endregion

        #endregion

        #endregion

        #region Notes Api Call

        /// <summary>
        /// Checks only the cached notes list for an entry for this opponent; the service is not
        /// called.
        /// </summary>
        public bool IsUserNotesAvailable(int opponentId)
        {
            return GlobalApp.Current.notePlayerList.Exists(x => x.opponentId == opponentId);
        }

        public async Task GetAllNotes()
        {
            // Runs GetAllNotesByUser on a thread-pool thread so the caller can await it without
            // blocking.
            await Task.Run(() =>
            {
                GetAllNotesByUser();
            });

        }

        public void GetAllNotesByUser()
        {
            try
            {
                // The list is emptied before the request, so no opponent has a note until a
                // successful response arrives, and none after a failed or empty one.
                GlobalApp.Current.notePlayerList.Clear();
                int userId = GlobalApp.Current.GetMyPlayerId;
                if (userId == -1)
                {
                    userId = GlobalApp.Current.UserId;
                }
                // The user id goes in the query string, the node session token goes in the "token"
                // header, and TokenExpireRespCode lists "401" as the token-expiry code.
                string url = string.Format("{0}PokerService/notes/getall?userid={1}", GlobalApp.Current.TomcatUrl, userId);
                UserNoteGetAllResponse notesResponse = new UserNoteGetAllResponse();

                ApiCallParameters parms = new ApiCallParameters()
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    Url = url,
                    Timeoutsec = Constant.apiTimeOut,
                    TokenExpireRespCode = new string[] { "401" },
                    HasToken = true
                };

                // Only a non-null response with code 200 and at least one note updates the list.
                // The error callback does nothing, so the list stays empty.
                TokenHandler.Current.MakeGetCallJson<UserNoteGetAllResponse>(notesResponse, parms, (obj) =>
                {
                    if (obj != null)
                    {
                        if (obj.respCode == 200)
                        {
                            if (obj.respData != null && obj.respData.Count > 0)
                            {
                                // The cache is replaced by the response's own list object, not
                                // merged with the existing one.
                                GlobalApp.Current.notePlayerList = obj.respData;
                            }

                        }


                    }
                }, OnError: (obj, error) =>
                {
                }, CallingMethodName: "GetAllNotesByUser");
            }
            catch (Exception ex)
            {


                LogManager.WriteToFile(LogManager.LogTags.NOTES, "GetAllNotesByUser", "", ex.Message);
            }
        }

        /// <summary>
        /// Fetches one opponent's note and, if the room is still active when the response arrives,
        /// opens the notes popup for that room. A 200 response without data opens the popup with an
        /// empty UserNoteEntity; any other code or an error shows nothing.
        /// </summary>
        public void GetNotesByUser(int opponentId, string roomName)
        {
            try
            {
                string url = string.Format("{0}PokerService/notes/get?userid={1}&oppId={2}", GlobalApp.Current.TomcatUrl,
                                    GlobalApp.Current.GetMyPlayerId, opponentId);
                UserNoteGetResponse notesResponse = new UserNoteGetResponse();

                ApiCallParameters parms = new ApiCallParameters()
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    Url = url,
                    Timeoutsec = Constant.apiTimeOut,
                    TokenExpireRespCode = new string[] { "401" },
                    HasToken = true
                };

                TokenHandler.Current.MakeGetCallJson<UserNoteGetResponse>(notesResponse, parms, (obj) =>
                {
                    if (obj.respCode == 200)
                    {
                        if (IsGameActive(roomName))
                        {
                            try
                            {
                                // Popup errors are logged under the name OnShowNotesByUser,
                                // separately from request errors, which are logged as
                                // GetNotesByUser.
                                GameApplication.Current.GameActivity.ShowNotesPopup(roomName, obj.respData == null ? new UserNoteEntity() : obj.respData);
                            }
                            catch (Exception ex)
                            {
                                LogManager.WriteToFile(LogManager.LogTags.NOTES, ex, "OnShowNotesByUser");
                            }
                        }
                    }
                }, OnError: (obj, error) =>
                {
                }, CallingMethodName: "GetNotesByUser");
            }
            catch (Exception ex)
            {


                LogManager.WriteToFile(LogManager.LogTags.NOTES, "GetNotesByUser", "", ex.Message);
            }
        }

        /// <summary>
        /// Saves a note for an opponent and, on success, updates the cached list and redraws that
        /// opponent's seat in every room. Every failure shows the same "Failed To Save Note" toast:
        /// a null response, a non-200 code, a false respData, an error callback, or an exception
        /// while building the request.
        /// </summary>
        public void SaveNotesByUser(string roomName, string note, int color, int opponentId, string opponentName)
        {
            try
            {
                // Whether this save is an edit is decided from the cache before the request is
                // made, and the callback uses that answer to choose between updating and adding.
                bool isUpdate = GlobalApp.Current.notePlayerList.Any(x => x.opponentId == opponentId);

                string url = string.Format("{0}PokerService/notes/save?userid={1}", GlobalApp.Current.TomcatUrl, GlobalApp.Current.GetMyPlayerId);
              
                Dictionary<string, object> parms = new Dictionary<string, object>();
                parms.Add("userId", GlobalApp.Current.GetMyPlayerId);
                parms.Add("roomName", roomName);
                parms.Add("color", color);
                parms.Add("note", note);
                parms.Add("opponentId", opponentId);

                UserNotesSaveResponse notesResponse = new UserNotesSaveResponse();

                ApiCallParameters saveparms = new ApiCallParameters()
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    ContentKeyValues = parms,
                    Url = url,
                    Timeoutsec = Constant.apiTimeOut,
                    TokenExpireRespCode = new string[] { "401" },
                    HasToken = true
                };

                TokenHandler.Current.MakePostCallJson<UserNotesSaveResponse>(notesResponse, saveparms, (obj) =>
                {

                    if (obj != null)
                    {
                        // respData is a bool here, and the save counts only if the code is 200 and
                        // respData is true.
                        if (obj.respCode == 200 && obj.respData)
                        {
                            UserNoteEntity userEntity = new UserNoteEntity();
                            userEntity.color = color;
                            userEntity.note = note;
                            userEntity.opponentId = opponentId;
                            userEntity.opponentName = opponentName;
                            if (isUpdate)
                            {
                                // Exists is checked again inside the callback; if the entry is no
                                // longer in the list, the list is left unchanged.
                                if (GlobalApp.Current.notePlayerList.Exists(p => p.opponentId == opponentId))
                                {
                                    var objUserEntity = GlobalApp.Current.notePlayerList.FirstOrDefault(x => x.opponentId == opponentId);
                                    objUserEntity.color = color;
                                    objUserEntity.opponentName = opponentName;
                                    objUserEntity.note = note;
                                    // The existing entry is updated in place, then removed and
                                    // added again, which moves it to the end of the list.
                                    GlobalApp.Current.notePlayerList.Remove(objUserEntity);
                                    GlobalApp.Current.notePlayerList.Add(objUserEntity);
                                }

                            }
                            else
                            {
                                GlobalApp.Current.notePlayerList.Add(userEntity);
                            }

                            // Seats for this opponent are refreshed in all rooms so every open
                            // room reflects the changed note.
                            GameApplication.Current.GameActivity.UpdateSeatOnAllRoom(opponentId);
                        }
                        else
                        {
                            GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
                        }
                    }
                    else
                    {
                        GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
                    }
                }, OnError: (obj, error) =>
                {
                    GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
                }, CallingMethodName: "SaveNotesByUser");
            }
            catch (Exception ex)
            {


                LogManager.WriteToFile(LogManager.LogTags.NOTES, "SaveNotesByUser", "", ex.Message);
                GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
            }
        }

        /// <summary>
        /// Deletes the note for one opponent on the service. On success, it removes the first
        /// cached entry for that opponent, redraws their seats in all rooms and shows a success
        /// toast. A non-200 code, a respData that is not true, or an error callback shows a failure
        /// toast and leaves the cache unchanged.
        /// </summary>
        public void DeleteNotesByUser(int opponentId)
        {
            try
            {
                string url = string.Format("{0}PokerService/notes/delete?userid={1}&oppId={2}", GlobalApp.Current.TomcatUrl,
                                   GlobalApp.Current.GetMyPlayerId, opponentId);

                UserNoteDeleteResponse notesResponse = new UserNoteDeleteResponse();

                ApiCallParameters parms = new ApiCallParameters()
                {
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    Url = url,
                    Timeoutsec = Constant.apiTimeOut,
                    TokenExpireRespCode = new string[] { "401" },
                    HasToken = true
                };

                TokenHandler.Current.MakeDeleteCallJson<UserNoteDeleteResponse>(notesResponse, parms, (obj) =>
                {
                    if (obj.respCode == 200 && obj.respData == true)
                    {
                        if (GlobalApp.Current.notePlayerList.Any(p => p.opponentId == opponentId))
                        {
                            var objUserEntity = GlobalApp.Current.notePlayerList.FirstOrDefault(x => x.opponentId == opponentId);
                            GlobalApp.Current.notePlayerList.Remove(objUserEntity);
                        }

                        GameApplication.Current.GameActivity.UpdateSeatOnAllRoom(opponentId);
                        GameApplication.Current.GameActivity.showToastMsg("Note Deleted Successfully!");
                    }
                    else
                    {
                        GameApplication.Current.GameActivity.showToastMsg("Failed To Delete Note. Please Try Again Later.");
                    }
                }, OnError: (obj, error) =>
                {
                    GameApplication.Current.GameActivity.showToastMsg("Failed To Delete Note. Please Try Again Later.");
                }, CallingMethodName: "DeleteNotesByUser");


            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.NOTES, ex, "DeleteNotesByUser");
                GameApplication.Current.GameActivity.showToastMsg("Failed To Delete Note. Please Try Again Later.");
            }
        }

        #endregion

        #region Table Theme or Final table theme change

        /// <summary>
        /// Applies the final-table theme from a server message. Both roomName and tn must be
        /// present and the room must be active; the room's model then gets tn as its tableTheme and
        /// isFinalTable set to true before the game screen is told to redraw. A missing key or an
        /// inactive room does nothing.
        /// </summary>
        public void OnFinalTheme(SFSObject sfsData)
        {
            try
            {
                if (sfsData.ContainsKey("roomName") && sfsData.ContainsKey("tn"))
                {
                    string roomName = sfsData.GetUtfString("roomName");
                    string tn = sfsData.GetUtfString("tn");
                    if (IsGameActive(roomName))
                    {
                        GameModel model = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model;
                        model.tableTheme = tn;
                        model.isFinalTable=true;
                        GameApplication.Current.GameActivity.OnFinalTheme(roomName);
                    }

                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.TABLE_THEME, ex, "OnFinalTheme");
            }
        }

        /// <summary>
        /// Registers the user in the hand challenge league taken from
        /// GlobalApp.Current.handChallengeStatus and passes the server's HandChallengeStatus to
        /// OnResponse or OnError. If there is no status or no league data, nothing is sent and
        /// neither callback runs. The default config of -1 leaves configId out of the request.
        /// </summary>
        public void EnrollHandChallengeApi(Action<HandChallengeStatus> OnResponse, Action<HandChallengeStatus, string> OnError, int config=-1)
        {
            if (GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ldata != null)
            {
                Dictionary<string, object> parameter = new Dictionary<string, object>();
                parameter.Add("userId", GlobalApp.Current.GetMyPlayerId);
                parameter.Add("leagueId", GlobalApp.Current.handChallengeStatus.ldata.lid);
                parameter.Add("clientName", GlobalApp.Current.ApplicationKey);
                parameter.Add("contestType", "CGC");
                if(config!=-1)
                {
                    parameter.Add("configId", config);
                }

                ApiCallParameters apiCallParameters = new ApiCallParameters()
                {
                    Url = string.Format("{0}api/v1/gamification/league/register", GlobalApp.Current.NodeAPI),
                    ApiName = "GAMEAREA",
                    Timeoutsec = Constant.apiTimeOut,
                    CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                    TokenType = TOKENTYPE.NODESESSION,
                    TokenKey = "token",
                    ContentKeyValues = parameter

                };

                // This method has no try block, so an exception thrown while building the request
                // is not caught here.
                TokenHandler.Current.MakePostCallJson<HandChallengeStatus>(new HandChallengeStatus(), apiCallParameters, OnResponse, OnError, "EnrollHandChallengeApi");
            }
        }
        #endregion

    }
}
