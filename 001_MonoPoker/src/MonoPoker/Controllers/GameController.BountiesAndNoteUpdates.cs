/*
 * Handles hand-challenge claims and contest ends, leave-seat-next-hand requests, seat updates,
 * jackpot (bounty) and money-bag broadcasts, pause handling and player-note saves for the game
 * screens. Most handlers find the affected tables in GlobalApp.Current.OpenGames, either by
 * RoomName or by game config id. They write the incoming data onto each table's model, then ask
 * GameApplication.Current.GameActivity to redraw. Network calls go out through SFSComm (SmartFox
 * commands), TokenHandler or HttpClient. Player notes are cached in
 * GlobalApp.Current.notePlayerList, which changes only after a save response arrives.
 */
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Models;
using MonoPoker.Network;
using MonoPoker.Services;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.poker;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using static MonoPoker.Helpers.Extensions;
namespace MonoPoker.Controllers
{
public partial class GameController : IDisposable
{
/// <summary>
/// Posts userId and leagueId as JSON to the contest claim endpoint under NodeAPI, with
/// NodeSessionId sent in the "token" header. TokenHandler reports the outcome through res or error.
/// An exception thrown while building or starting the call is reported to error with a default
/// response and "Local Exception", then logged.
/// </summary>
public void HandChallengeClaimApi(string leagueid, Action<ClaimApiResponse> res, Action<ClaimApiResponse, string> error)
{
try
{
Dictionary<string, object> vVars = new Dictionary<string, object>();
vVars.Add("userId", GlobalApp.Current.GetMyPlayerId);
vVars.Add("leagueId", leagueid);


ApiCallParameters param = new ApiCallParameters()
{
Url = string.Format("{0}api/v1/gamification/contest/claim", GlobalApp.Current.NodeAPI),
ApiName = "GAMEAREA",
Timeoutsec = Constant.apiTimeOut,
CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
TokenType = TOKENTYPE.NODESESSION,
TokenKey = "token",
ContentKeyValues = vVars
};

TokenHandler.Current.MakePostCallJson<ClaimApiResponse>(default(ClaimApiResponse), param, res, error, CallingMethodName: "HandChallengeClaimApi");

}
catch (System.Exception ex)
{
error.Invoke(default(ClaimApiResponse), "Local Exception");
LogManager.WriteToFile(LogManager.LogTags.TABLE_THEME, ex, "HandChallengeClaimApi");
}
}
public void HandChallengeContestEnd(string msg, int duration, int bb, string gv, string lid = "", string tn = "")
{
try
{

if (GlobalApp.Current.handChallengeStatus != null)
{
// This runs before the open-games check, so ues becomes -1 even when no table is open.
GlobalApp.Current.handChallengeStatus.ues = -1;
}
if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
{
// When neither branch below matches, views stays empty and no table gets a toast.
List<GameViews> views = new List<GameViews>();
if (GlobalApp.Current.handChallengeStatus != null && GlobalApp.Current.handChallengeStatus.ldata != null)
{
// With challenge league data present, tables are matched by big blind, ring variant and whether
// the player has taken a seat, so several tables can match. Otherwise only tables named tn are
// used.
views = GlobalApp.Current.OpenGames.Where(g => g.model.roomInfo.bigBlindDecimal == bb
&& g.model.roomInfo.ringVariant.Equals(gv) && g.model.IsTakeSeat).ToList();
}
else
{
if (!string.IsNullOrEmpty(tn))
{
views = GlobalApp.Current.OpenGames.Where(g => g.RoomName == tn).ToList();
}
}

if (!string.IsNullOrEmpty(lid))
{
// Example: lid "L7", bb 20 and gv "NLH" store "L7#20#NLH".
GlobalApp.Current.HandChallengeWinLeagueIdRoom = string.Format("{0}#{1}#{2}", lid, bb, gv);
}
foreach (GameViews v in views)
{
if (v != null)
{
string RoomToken = v.RoomName;
// The message is stored on the model before ShowToastMsg, which receives only the room token.
v.model.toastEntity = new ToastEntity();
v.model.toastEntity.msg = msg;
v.model.toastEntity.duration = duration;

GameApplication.Current.GameActivity.ShowToastMsg(RoomToken);
GameApplication.Current.GameActivity.HighlightContest(RoomToken);
GameApplication.Current.GameActivity.RestHandSessionChallengeView(RoomToken, false);
}
}
}

}
catch (System.Exception ex)
{
LogManager.WriteToFile(LogManager.LogTags.NODE_SOCKET, ex, "SEC_CONTESTEND");

}
}

public void ForceReconnection()
{
SFSComm.Instance.ForceReconnect();
}

public void SendLeaveSeatNextHand(bool status, string roomName)
{
// Runs on the thread pool, so the caller does not wait for logging or the send. The room is looked
// up by name at send time.
Task.Run(() =>
{
SFSObject ob = SFSObject.NewInstance();
ob.PutBool("lsnh", status);
LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, "game.leaveSeatNextHand", string.Format("Sending leave seat next request for status:{0} roomName:{1}", status, roomName), "SenLeaveSeatNextHand");
SFSComm.Instance.SendSFSCommand("game.leaveSeatNextHand", ob, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
});
}

public void LeaveSeatNextHandResponse(SFSObject response)
{
string roomName = response.GetUtfString("roomName");
// Responses for rooms that are no longer open are dropped.
if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
{
GameApplication.Current.GameActivity.LeaveSeatNextHandResponse(response);
}
}

public void onGameSeat(SFSObject sfsoData, String roomName)
{
String seatsJson = null;
String respGamingSetting = null;
string vt = null, tab = null, ctab = null;
// Each key is optional and its variable stays null when the key is absent. Seats take priority:
// when both "seats" and "respGamingSetting" arrive, only the seats branch runs.
if (sfsoData.ContainsKey("seats"))
{
seatsJson = sfsoData.GetUtfString("seats");
}
if (sfsoData.ContainsKey("respGamingSetting"))
{
respGamingSetting = sfsoData.GetUtfString("respGamingSetting");
}

if (sfsoData.ContainsKey("vt"))
{
vt = sfsoData.GetUtfString("vt");
}
if (sfsoData.ContainsKey("tab"))
{
tab = sfsoData.GetUtfString("tab");
}
if (sfsoData.ContainsKey("cTab"))
{
ctab = sfsoData.GetUtfString("cTab");
}

if (!string.IsNullOrEmpty(seatsJson))
{
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "onGameSeat", string.Format("Updating GameModel.GameSeat IsWinnerExecuting:{0}, data:{1}", GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model?.IsWinnerExecuting, seatsJson), roomName);

// Invalid JSON makes JArray.Parse throw, and nothing here catches it, so the exception reaches the
// caller.
JArray jArrayObj = JArray.Parse(seatsJson);
// Clearing before adding leaves JarrayList holding only the latest seat array, which
// UpdateGameModel and DisplayGameSeats both receive.
GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model?.JarrayList.Clear();
GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model?.JarrayList.Add(jArrayObj);
// The model is fetched again with a null check; the log line and the two JarrayList calls
// above use null-conditional access, so a room not in OpenGames reaches this point.
// The model stays live after this block, since the open table keeps using it.
GameModel objGameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model;
{
if (objGameModel != null)
{
objGameModel.UpdateGameModel(sfsoData, SFSGameResponseTypes.GameSeat, objGameModel.JarrayList);

// The model is still updated during a winner sequence; only the redraw of the seats is skipped.
if (!objGameModel.IsWinnerExecuting) // if seat comes in between winner execution happning
{
GameApplication.Current.GameActivity.DisplayGameSeats(roomName, objGameModel.JarrayList);
}
}
}
}

else if (!string.IsNullOrEmpty(respGamingSetting))
{
// This log line runs before the Exists check below and tolerates an unknown room name, which is
// then skipped.
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "onGameSeat",
string.Format("Updating GameModel.GameSeat IsWinnerExecuting:{0}, respGamingSetting:{1}", GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model?.IsWinnerExecuting, respGamingSetting),
roomName);

if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
{
// The flag is set even when GameActivity is null and the popup cannot be shown.
GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.isResponsibileGaming = true;
if (GameApplication.Current.GameActivity != null)
GameApplication.Current.GameActivity.ShowResponsibleGamingPopUp(roomName, respGamingSetting, vt, tab, ctab);
}
}
}

//broadcast all room in jackpot
public void onBountyInfoInRoom(BountyInfo objBountyInfo)
{
// Every open table whose GameConfigId matches the bounty's configId gets the same BountyInfo
// instance. DisplayJackpot takes no arguments and is called once per match, so three matching
// tables mean three calls. A failure is logged for that room and the loop moves on; the closing
// log reports 0 when nothing matches.
var listItems = GlobalApp.Current.OpenGames.Where(a => a.GameConfigId == objBountyInfo.configId.ToString()).ToList();

listItems.ForEach(item =>
{
item.model.objBountyInfo = objBountyInfo;
try
{
GameApplication.Current.GameActivity.DisplayJackpot();
}
catch (System.Exception e)
{
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET,
string.Format("Bounty Message({0}) => Displaying Jackpot error: {1} => ", objBountyInfo, e.StackTrace), item.RoomName);
}
});

LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET,
string.Format("Bounty Message({0}) => Displaying Jackpot: RoomCount: {1} => ", objBountyInfo, listItems.Count), "");
}

//Jackpot Handler
public void onBountyMsgInRoom(BountyMessage objBountyMessage)
{
// FirstOrDefault can yield null for an unknown room, and that null is passed on to
// DisplayJackpotMsg. onBountyMsg below does the same.
var objGameView = GlobalApp.Current.OpenGames.Where(a => a.RoomName == objBountyMessage.roomName).FirstOrDefault();
GameApplication.Current.GameActivity.DisplayJackpotMsg(objBountyMessage, objGameView);
}

public void onBountyInfo(BountyInfo objBountyInfo)
{
// Unlike onBountyInfoInRoom, this matches on the model's gameConfigID and updates only the first
// matching table.
var objGameView = GlobalApp.Current.OpenGames.Where(a => a.model.gameConfigID.ToString() == objBountyInfo.configId).FirstOrDefault();
if (objGameView != null)
{
objGameView.model.objBountyInfo = objBountyInfo;
if (objGameView.CardTable != null)
objGameView.CardTable.BringToFront();

}
}

public void onBountyMsg(BountyMessage objBountyMessage)
{
var objGameView = GlobalApp.Current.OpenGames.Where(a => a.RoomName == objBountyMessage.roomName).FirstOrDefault();
GameApplication.Current.GameActivity.DisplayJackpotMsg(objBountyMessage, objGameView);
}

//Moneybag Handler
public void onMoneyBagSeatInRoom(MoneyBagInfo objMoneyBagInfo)
{
// Same pattern as onBountyInfoInRoom, keyed by the money bag's cid and redrawn with
// DisplayCashierBag.
var listItems = GlobalApp.Current.OpenGames.Where(a => a.GameConfigId == objMoneyBagInfo.cid.ToString()).ToList();

listItems.ForEach(item =>
{
item.model.objMoneyBagInfo = objMoneyBagInfo;
try
{
GameApplication.Current.GameActivity.DisplayCashierBag();
}
catch (System.Exception e)
{
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET,
string.Format("MoneyBag Message({0}) => Displaying MoneyBag error: {1} => ", objMoneyBagInfo, e.StackTrace), item.RoomName);
}
});

LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET,
string.Format("MoneyBag Message({0}) => Displaying MoneyBag: RoomCount: {1} => ", objMoneyBagInfo, listItems.Count), "");
}

public void onMoneyBagInRoom(MoneyBagMessage objMoneyBagMessage)
{
var objGameView = GlobalApp.Current.OpenGames.Where(a => a.RoomName == objMoneyBagMessage.roomName).FirstOrDefault();
GameApplication.Current.GameActivity.DisplayMoneyBagMsg(objMoneyBagMessage, objGameView);
}

public void onMoneyBagSeat(MoneyBagInfo objMoneyBagInfo, String configid)
{
// Matches on the configid argument rather than objMoneyBagInfo.cid, and updates only the first
// table found.
var objGameView = GlobalApp.Current.OpenGames.Where(a => a.GameConfigId == configid).FirstOrDefault();
if (objGameView != null)
{
objGameView.model.objMoneyBagInfo = objMoneyBagInfo;
if (objGameView.CardTable != null)
objGameView.CardTable.BringToFront();

}
}

public void onMoneyBagInfo(MoneyBagMessage objMoneyBagMessage, String roomName)
{
// The message dump is logged before the view lookup, so it is recorded even for unknown rooms.
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "onMoneyBagInfo", objMoneyBagMessage.GetDump(), roomName);

var objGameView = GlobalApp.Current.OpenGames.Where(a => a.RoomName == roomName).FirstOrDefault();
GameApplication.Current.GameActivity.DisplayMoneyBagMsg(objMoneyBagMessage, objGameView);
}

public void ExitCasinoLobby(string roomName, string configid)
{
GameApplication.Current.GameActivity.GoToCasinoLobby(roomName, configid);
}

public void onPause()
{
try
{
// For each open table, the turn buttons are hidden. The buy-chips button is hidden only when the
// table's timer is not running. HideGameLoader is called once per table. An exception ends the
// loop for the remaining tables and is logged.
if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
{
foreach (GameViews gameView in GlobalApp.Current.OpenGames)
{
gameView.ShowTurnButtons(false, false, false, false, false);

if (gameView.model != null && !gameView.model.IsTimerRunning && gameView.btnBuyChips != null)
gameView.btnBuyChips.Visibility = ViewStates.Gone;

GameApplication.Current.GameActivity.HideGameLoader();
}
}
}
catch (System.Exception ex)
{
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "GameActivityOnpause", ex.StackTrace, "");
}
}

public void onMoneyBagMsg(MoneyBagMessage objMoneyBagMessage)
{
var objGameView = GlobalApp.Current.OpenGames.Where(a => a.RoomName == objMoneyBagMessage.roomName).FirstOrDefault();

// Logs the money-bag fields comma-separated under the room name before the display call, which
// gets a null view for unknown rooms.
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "MoneyBag",
":" + objMoneyBagMessage.cid + "," +
objMoneyBagMessage.uname + "," + objMoneyBagMessage.ugroup + "," + objMoneyBagMessage.rpt + "," + objMoneyBagMessage.pn + "," + objMoneyBagMessage.amt + "," + objMoneyBagMessage.a_amt + ","
+ objMoneyBagMessage.uavtar + "," + objMoneyBagMessage.avtar_cat + "," + objMoneyBagMessage.store_loc,
objMoneyBagMessage.roomName);
GameApplication.Current.GameActivity.DisplayMoneyBagMsg(objMoneyBagMessage, objGameView);
}

#region " UserNote "


/// <summary>
/// Parses a JSON object and reads its "arr" array, skipping entries that print as "null". Only
/// notes with a color above 0 are kept. For example, entries with colors 0, 2 and 5 keep the two
/// notes colored 2 and 5. These are appended to notePlayerList without removing cached notes for
/// the same opponent. Seats for configid are refreshed even when the array is empty. A null string
/// does nothing.
/// </summary>
public void reFetchUserNote(String userNotesEntity, string configid)
{
if (userNotesEntity != null)
{
JObject userNotesEntityJsonObject = new JObject();
userNotesEntityJsonObject = JObject.Parse(userNotesEntity);
JArray userNotesEntityArray = new JArray();
userNotesEntityArray = (JArray)userNotesEntityJsonObject["arr"];

List<UserNoteEntity> userNoteList = new List<UserNoteEntity>();
if (userNotesEntityArray.Count > 0)
{
foreach (var userNoteObj in userNotesEntityArray)
{
if (userNoteObj.ToString() != "null")
{
JObject fResult = JObject.Parse(userNoteObj.ToString());

UserNoteEntity dbData = new UserNoteEntity();
dbData = JsonConvert.DeserializeObject<UserNoteEntity>(fResult.ToString());
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "reFetchUserNote", "opponentsList :" + fResult.ToString());
if (dbData.color > 0)
{
userNoteList.Add(dbData);
}
}
}

// The serialized list is used only for this log line.
String userNoteListJson = userNoteList.ToJson().ToString();
LogManager.WriteToFile(LogManager.LogTags.CASINO_SOCKET, "reFetchUserNote", "userNoteListJson :" + userNoteListJson);
GlobalApp.Current.notePlayerList.AddRange(userNoteList);
}

GameApplication.Current.GameActivity.updateSeatOnPlayerNoteChange(configid);
}
}

public void UserNoteEntityUpdate(int opponentId, Button heading, int color, String opponentName)
{
// For an opponent already cached, color 0 starts a playernotes request handled by
// GetDataService_Result and leaves the cache as is. Any other color saves via saveUserNotes and,
// on respCode 200, changes the cached color. For an uncached opponent, only a color above 0 is
// saved, then added to the cache on 200. Color 0 for an uncached opponent sends nothing.
if (GlobalApp.Current.notePlayerList.Exists(x => x.opponentId == opponentId))
{
String myid = GlobalApp.Current.GetMyPlayerId.ToString();
if (color == 0)
{
String url = GlobalApp.Current.URL + "validate/playerNotes/" + myid + "/" + opponentId + "?token=" + GlobalApp.Current.SessionToken;
GetDataService getDataService = new GetDataService(url, ConstantsValue.playernotes);
getDataService.Result += GetDataService_Result;
}
else
{
TokenHandler.Current.MakePostCallJson<UserNotesSaveResponse>(new UserNotesSaveResponse(), new ApiCallParameters()
{
Url = $"{GlobalApp.Current.NodeAPI}{ConstantsValue.nodeLobbyserve}saveUserNotes",
ApiName = ConstantsValue.saveUserNotes,
ContentKeyValues = new Dictionary<string, object>()
{
{"userId", myid },{"opponentId", opponentId }, {"opponentName", opponentName},{"color", color}
},
CustomHeader = new KeyValuePair<string, object>(ConstantBetUrl.Token, GlobalApp.Current.NodeSessionId),
TokenType = TOKENTYPE.NODESESSION
}, (obj) =>
{
if (obj.respCode == 200)
{
GlobalApp.Current.notePlayerList.Where(p => p.opponentId == opponentId).FirstOrDefault().color = color;
}

// The seat refresh and the success toast run whatever respCode came back; only the cache change
// depends on 200.
GameApplication.Current.GameActivity.updateSeatOnPlayerNoteChange(null);
GameApplication.Current.GameActivity.showToastMsg("Note Saved Successfully!");
},
(obj, mgs) =>
{
GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
});
}
}
else
{
String myid = GlobalApp.Current.GetMyPlayerId.ToString();
if (color > 0)
{
TokenHandler.Current.MakePostCallJson<UserNotesSaveResponse>(new UserNotesSaveResponse(), new ApiCallParameters()
{
Url = $"{GlobalApp.Current.NodeAPI}{ConstantsValue.nodeLobbyserve}saveUserNotes",
ApiName = ConstantsValue.saveUserNotes,
ContentKeyValues = new Dictionary<string, object>()
{
{"userId", myid },{"opponentId", opponentId }, {"opponentName", opponentName},{"color", color}
},
CustomHeader = new KeyValuePair<string, object>(ConstantBetUrl.Token, GlobalApp.Current.NodeSessionId),
TokenType = TOKENTYPE.NODESESSION
}, (obj) =>
{
if (obj.respCode == 200)
{
UserNoteEntity ent = new UserNoteEntity();
ent.color = color;
ent.opponentId = opponentId;
ent.userName = opponentName;
GlobalApp.Current.notePlayerList.Add(ent);
}

// Same here: the new entry is added only on 200, but the refresh and the success toast always run.
GameApplication.Current.GameActivity.updateSeatOnPlayerNoteChange(null);
GameApplication.Current.GameActivity.showToastMsg("Note Saved Successfully!");
},
(obj, mgs) =>
{
GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
});
}
}
}

private void GetDataService_Result(object sender, ResponseEvent e)
{
if (e.Type == ConstantsValue.playernotes)
{
String json = e.JsonResponse;
}
}

public void PlayerNoteUpdate(int opponentId, String heading, int color, String json, String response, String opponentName)
{
// Whether the opponent was cached is captured before the request. It decides later whether the
// response updates an existing entry or adds a new one.
bool isUpdate = false;
if (GlobalApp.Current.notePlayerList.Exists(x => x.opponentId == opponentId))
{
isUpdate = true;
}
// Fills the save-body template by plain text replacement. For example, opponentId 42, color 3 and
// name "Ann" replace {xopponentxid}, {xucolorx} and {xopponentxname}.
string jsonObj = GlobalApp.Current.GetPlayerNoteSaveBody().Replace("{xopponentxid}", opponentId.ToString())
.Replace("{xucolorx}", color.ToString()).Replace("{xopponentxname}", opponentName);
HttpClient client = new HttpClient();

client.QueryAndPost(jsonObj, GlobalApp.Current.GetPlayerNoteSaveHeader(), false, null, (obj) =>
{
UserNotesSaveResponse objFinal = obj.ToObject<UserNotesSaveResponse>();
// Only respCode 200 changes the cache and refreshes that opponent's seat on every room; any other
// code shows the failure toast. The error callback shows nothing.
if (objFinal.respCode == 200)
{
if (isUpdate)
{
var updateObj = GlobalApp.Current.notePlayerList.Where(p => p.opponentId == opponentId).FirstOrDefault();
updateObj.color = color;
}
else
{
UserNoteEntity ent = new UserNoteEntity();
ent.color = color;
ent.opponentId = opponentId;
ent.userName = opponentName;
GlobalApp.Current.notePlayerList.Add(ent);
}

GameApplication.Current.GameActivity.UpdateSeatOnAllRoom(opponentId);
GameApplication.Current.GameActivity.showToastMsg("Note Saved Successfully!");
}
else
{
GameApplication.Current.GameActivity.showToastMsg(" Failed To Save Note. Please Try Again Later.");
}
}
, (obj, mgs) =>
{
});
}

#endregion
}

}
