/*
 * Builds request payloads for multi-table tournament lobby rooms, sends them through SFSComm, and
 * applies the server's replies to the matching TourneyLobbyModel kept in
 * GlobalApp.Current.OpenTourneyGames. joinIfNewSession must add a TourneyView for a room before
 * replies for that room arrive, because every reply handler finds its model by Model.RoomName.
 * Each handler first checks, through IsTourneyLobbyActive, that the user is present and has joined
 * that room, then passes the payload to UpdateTourneyLobbyModel with a response-type tag. It then
 * refreshes TourneyRoomViewController only when that controller's currentTourneyRoomName equals
 * the room. GetAsyncTourneyRule separately downloads an XML rule list over HTTP and picks one rule
 * for a tourney.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Threading.Tasks;
using Sfs2X.Entities;

using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Tourney;
using MonoPoker.Utilities;
using MonoPoker.Priridor.models;
using Sfs2X.Entities.Data;
using System.Net.Http;
using static MonoPoker.Utilities.Connection;
using mtt;

namespace MonoPoker.Controllers
{
    /// <summary>
    /// Single shared controller, reached through Current; it keeps no per-room state of its own,
    /// which lives in GlobalApp.Current.OpenTourneyGames.
    /// </summary>
    public class TourneyLobbyController : IDisposable
    {
        /// <summary>
        /// Backing field for Current; it stays null until the first read of Current creates the
        /// instance.
        /// </summary>
        private static TourneyLobbyController current;
        /// <summary>
        /// Private, so Current is the only way to get an instance from outside the class.
        /// </summary>
        private TourneyLobbyController()
        {
        }

        public static TourneyLobbyController Current
        {
            get
            {
                // Lazy creation: the first read builds the instance and every later read returns
                // that same object, including after Dispose, which does not clear this field.
                if (current == null)
                {
                    current = new TourneyLobbyController();
                }
                return current;
            }
        }
        /// <summary>
        /// returns mtt lobby room id e.g : 674
        /// </summary>
        /// <param name="sfsData"></param>
        /// <returns></returns>
        public string GetRoomIdFromResponseObject(SFSObject sfsData)
        {
            // Takes the text after the first '#' and stops at the next one, e.g. "mttlobby#674"
            // gives "674" and "a#674#x" also gives "674"; a name with no '#' has no index 1 and
            // throws IndexOutOfRangeException.
            return sfsData.GetUtfString("roomName").Split('#')[1];
        }

        /// <summary>
        /// send join room request to server with param : Id, watch, roomName
        /// </summary>
        /// <param name="rowId"></param>
        public void JoinTourneyRoom(int rowId)
        {
            // The send runs on a thread-pool task that nothing awaits, so this method returns
            // before the request goes out and any exception inside the task never reaches the
            // caller.
            Task.Run(() =>
            {
                var list = SFSObject.NewInstance();
                list.PutInt("Id", rowId);
                list.PutBool("watch", false);
                // Here the room is named only by the Id field; roomName goes out as an empty
                // string and watch as false, and the log line records those same three values.
                list.PutUtfString("roomName", string.Empty);
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "game.joinRoom", string.Format("Send mtt lobby join request Id={0},watch={1},roomName={2}", rowId, false, string.Empty), "TourneyLobbyController");
                SFSComm.Instance.SendSFSCommand("game.joinRoom", list, null);
                return;
            });
        }

        public void joinIfNewSession(int rowId, string roomName)
        {
            // Entries are keyed by configId, so a second call for a tourney that is already open
            // adds nothing, even if the roomName passed now is different.
            if (GlobalApp.Current.OpenTourneyGames.Exists(a => a.configId == rowId) == false)
            {
                LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "joinIfNewSession", "Adding tourney lobby model into OpenTourneyGames", "TourneyLobbyController");
                // The roomName given to TourneyLobbyModel is the key the reply handlers below use
                // with Find, so it has to match the name the server sends in their "roomName"
                // field.
                GlobalApp.Current.OpenTourneyGames.Add(new TourneyView()
                {
                    configId = rowId,
                    Model = new TourneyLobbyModel(roomName)
                });
                LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "joinIfNewSession", "OpenTourneyGames count:" + GlobalApp.Current.OpenTourneyGames.Count, "TourneyLobbyController");
            }
        }

        public void SendLeaveTourneyRoomRequest(string roomName)
        {
            var list = SFSObject.NewInstance();
            // The leave command names the room in its payload and passes no target room to
            // SendSFSCommand.
            list.PutUtfString("roomName", roomName);
            LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "game.leaveRoomReq", "Sending mtt lobby leave request", roomName);
            SFSComm.Instance.SendSFSCommand("game.leaveRoomReq", list, null);
        }


        public void SendRegistrationRequest(string roomName, bool reg, EntryChip entryChip, bool isLateRegister = false)
        {
            // The flag is inverted before sending: reg true sends "reg" false, and reg false sends
            // "reg" true together with the entry chip fields.
            bool bReg = !reg;
            SFSObject oParam = new SFSObject();
            oParam.PutBool("reg", bReg);
            // entryChip is only read on this branch, so it may be null when reg is true; when reg
            // is false a null entryChip throws NullReferenceException.
            if (bReg)
            {
                oParam.PutUtfString("type", entryChip.type);
                oParam.PutInt("amt", entryChip.amt);
                oParam.PutInt("initAmt", entryChip.initAmt);
            }
            // Late and normal registration send the same payload and differ only in the command
            // name; both target the room found by GetRoomByName(roomName).
            if (isLateRegister)
            {
                SFSComm.Instance.SendSFSCommand("mtt.lateReg", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
            else
            {
                SFSComm.Instance.SendSFSCommand("mtt.reg", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
        }
        /// <summary>
        /// Sends "mtt.reEnter" with the entry chip's type, amount and initial amount; entryChip
        /// must not be null, because all three fields are read without a check.
        /// </summary>
        public void SendReEntryRequest(string roomName, bool reg, EntryChip entryChip, bool isLateReg)
        {
            SFSObject oParam = new SFSObject();
            oParam.PutUtfString("type", entryChip.type);
            oParam.PutInt("amt", entryChip.amt);
            oParam.PutInt("initAmt", entryChip.initAmt);

            // The format indexes are out of order: roomName is argument {0} but is printed last,
            // after amt ({1}) and type ({2}).
            LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "mtt.reEnter", string.Format("Sending re-enter request from mtt lobby entryChip.amt:{1},entryChip.type:{2},roomName:{0}", roomName, entryChip.amt, entryChip.type), "TourneyLobbyController");

            SFSComm.Instance.SendSFSCommand("mtt.reEnter", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// Same chip payload as SendReEntryRequest, sent under the "game.reEnter" command instead
        /// of "mtt.reEnter".
        /// </summary>
        public void SendTourneyReEntryRequest(EntryChip entryChip, string roomName)
        {
            SFSObject oParam = new SFSObject();
            oParam.PutUtfString("type", entryChip.type);
            oParam.PutInt("amt", entryChip.amt);
            oParam.PutInt("initAmt", entryChip.initAmt);

            LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "game.reEnter", string.Format("Sending re-enter request from game room entryChip.amt:{1},entryChip.type:{2},roomName:{0}", roomName, entryChip.amt, entryChip.type), "TourneyLobbyController");

            SFSComm.Instance.SendSFSCommand("game.reEnter", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        /// <summary>
        /// get tournament rule information from xml
        /// </summary>
        /// <param name="roomName"></param>
        /// <param name="configId"></param>
        /// <returns></returns>
        public async Task<TourneyTableEntityList.TourneyRule> GetAsyncTourneyRule(string roomName, int configId)
        {
            // The rules come from one shared XML document at the configured tourney_rule_path,
            // downloaded again on each call; roomName and configId only choose an entry from it.
            string CashbonusFileURL = GlobalApp.Current.tourney_rule_path;
            // Stays null unless a rule matches, so callers get null for a failed download, a parse
            // error, an empty list or no match.
            TourneyTableEntityList.TourneyRule dataset = null;
            try
            {
                HttpClient htmlData = new HttpClient();
                // A browser-style User-Agent header is added before the GET request.
                htmlData.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (Windows NT 6.2; WOW64; rv:19.0) Gecko/20100101 Firefox/19.0");
                var response = await htmlData.GetAsync(new Uri(CashbonusFileURL));
                // A non-success status throws HttpRequestException here; the general catch below
                // logs it and null is returned.
                response.EnsureSuccessStatusCode();
                if (response != null)
                {
                    // The reader ignores DTDs and has no XmlResolver, so no external resources are
                    // fetched while the document is parsed.
                    using (var stream = await response.Content.ReadAsStreamAsync())
                    using (var xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                    {
                        // The document root must deserialize as
                        // TourneyTableEntityList.TourneyRules; its rule list is searched below.
                        var xmlSerializer = new XmlSerializer(typeof(TourneyTableEntityList.TourneyRules));
                        var ObjectResult = (TourneyTableEntityList.TourneyRules)xmlSerializer.Deserialize(xmlReader);
                        // A null result, a missing rule list or an empty one skips matching and
                        // leaves dataset null.
                        if (ObjectResult != null && ObjectResult.rule != null && ObjectResult.rule.Count > 0)
                        {
                            // First choice is a chipType equal to "PP_" plus configId, ignoring
                            // case and surrounding spaces on the rule side: configId 12 matches "
                            // pp_12 ". If several rules match, the first in document order wins.
                            if (ObjectResult.rule.Exists(t => t.chipType != null && t.chipType.Trim().ToLower().Equals(("PP_" + configId).ToLower())))
                            {
                                dataset = ObjectResult.rule.Where(t => t.chipType != null && t.chipType.Trim().ToLower().Equals(("PP_" + configId).ToLower())).FirstOrDefault();
                            }
                            else if (ObjectResult.rule.Exists(t => t.tourneyName != null && t.tourneyName.Trim().ToLower().Equals(roomName.ToLower())))
                            {
                                // Used only when no chipType matched: tourneyName is trimmed and
                                // compared to roomName ignoring case, but roomName itself is not
                                // trimmed, so a roomName with extra spaces finds nothing.
                                dataset = ObjectResult.rule.Where(t => t.tourneyName != null && t.tourneyName.Trim().ToLower().Equals(roomName.ToLower())).FirstOrDefault();
                            }
                        }

                    }
                }
            }
            catch (TaskCanceledException) { }
            catch (System.Net.WebException ex)
            {
                // A cancelled or timed-out request is caught above without logging; web errors
                // here and every other exception below are logged, and each path falls through to
                // return null.
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "TourneyLobbyController");
            }
            catch (Exception ex) { LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "TourneyLobbyController"); }
            return dataset;
        }

        public void OnInfo(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            // Replies for rooms the client has not joined, or that arrive while the user is
            // absent, are dropped without a log entry.
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_INFO, "OnInfo", "Updating TourneyLobbyModel.MttInfo model", roomName);
                // Assumes joinIfNewSession already added an entry with this RoomName; otherwise
                // Find returns null and reading Model throws NullReferenceException, which this
                // handler does not catch.
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttInfo);
            }
        }
        public void OnMttPrize(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_PRIZES, "OnMttPrize", "Updating TourneyLobbyModel.MttPrize", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttPrize);
                // The model is always updated for a joined room, but the visible prize view is
                // refreshed only when that room is the one currently shown.
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.UpdateMttPrizeInfo();
                }
            }
        }

        /// <summary>
        /// this method returns callback of join room request and update model
        /// </summary>
        public void OnMttStatus(SFSObject sfsData)
        {
            // The room name read here drives both the model update and the registration-status
            // refresh of the room view.
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "OnMttStatus", "Updating TourneyLobbyModel.MttStatus", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttStatus);
                LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "OnMttStatus", "Join mtt lobby normally", roomName);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.UpdateMttRegistrationStatus();
                }
            }
        }

        public void OnMttRanks(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_RANKS, "OnMttRanks", "Updating TourneyLobbyModel.MttRanks", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttRanks);
            }
        }
        public void UpdateMyRankOnTourneyLobby(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            // This flag is set before the active-room check, so it becomes true even when the
            // reply is for a room the client has not joined.
            TourneyRoomViewController.Instance.myRankResponseForSumary = true;
            if (IsTourneyLobbyActive(roomName))
            {

                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttMyRank);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    // Rank, entries, chip-info and blinds replies all end here, so the summary
                    // view is redrawn after each of them for the room being shown.
                    TourneyRoomViewController.Instance.HideLoaderAndShowSummaryDetails();
                }
            }
        }

        public void UpdateEntriesOnTourneyLobby(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttEntries);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.HideLoaderAndShowSummaryDetails();
                }
            }
        }

        public void UpdateChipInfoOnSummary(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                // Unlike the rank flag above, this flag is only set when the room is joined, and
                // it is set before the model update and the summary redraw.
                TourneyRoomViewController.Instance.chipaDetialsResponseForSumary = true;
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttChipInfoOnSumary);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.HideLoaderAndShowSummaryDetails();
                }
            }
        }

        public void OnMttAccount(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                // This is one of the few handlers that catch errors: a missing model entry or a
                // view failure is logged and not thrown.
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_ACCOUNT, "OnMttAccount", "Updating TourneyLobbyModel.MttAccount", roomName);
                    GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                        .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttAccount);
                    if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                    {
                        TourneyRoomViewController.Instance.OnMttAccountResponse();
                    }
                }
                catch(Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_ACCOUNT, ex,"OnMttAccount");
                }
            }
        }

        public void OnMttRebuy(SFSObject sfsData)
        {

            // Rebuy and rebuy-info replies update different parts of the model under separate
            // response types and leave the room view alone.
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REBUY, "OnMttRebuyInfo", "Updating TourneyLobbyModel.MttRebuy", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttRebuy);
            }
        }
        public void OnMttRebuyInfo(SFSObject sfsData)
        {

            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnMttRebuyInfo", "Updating TourneyLobbyModel.MttRebuyInfo", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttRebuyInfo);
            }
        }
        public void OnMttInfo(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
        }
        public void OnMttRank(SFSObject sfsData)
        {
            string roomName = sfsData.GetUtfString("roomName");
        }
        public void OnMttTables(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_TABLES, "OnMttTables", "Updating TourneyLobbyModel.MttTables", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttTables);
            }
        }

        public void OnMttLeave(SFSObject sfsData)
        {
            // The room is read from the "leaveRoom" key, not "roomName", and no joined-room check
            // is made: the leave request goes out for whatever name was sent.
            string roomName = sfsData.GetUtfString("leaveRoom");
            LogManager.WriteToFile(LogManager.LogTags.MTT_LEAVE, "OnMttLeave", "Sending mtt lobby leave request", roomName);
            SendLeaveTourneyRoomRequest(roomName);
        }

        public void OnMttResponse(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_RESPONSE, "OnMttResponse", "Updating TourneyLobbyModel.MttResponse", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttResponse);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.OnMttResponse();
                }
            }
        }
        public void OnMttDisable(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_DISABLE, "OnMttDisable", "Updating TourneyLobbyModel.MttDisable", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttDisable);
            }
        }
        public void OnMttReg(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REG, "OnMttReg", "Updating TourneyLobbyModel.MttReg", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttReg);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.OnMttRegResponse();
                }
            }
        }
        public void OnBountyPlayers(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_BOUNTY_PLAYERS, "OnBountyPlayers", "Updating TourneyLobbyModel.MttSpecificBountyPlayersInfo", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttSpecificBountyPlayersInfo);
            }
        }
        public void OnFinalAddonStart(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_FINAL_ADDON_START, "OnFinalAddonStart", "Updating TourneyLobbyModel.MttFinalAddonStart model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttFinalAddonStart);
            }
        }
        public void OnReEnterButton(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            // The flag is read from the payload before the joined-room check, then written
            // straight to the model without going through UpdateTourneyLobbyModel.
            var isShowBtn = sfsData.GetBool("showReEnterButton");

            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_REENTER, "OnReEnterButton", "Updating tourney model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.IsShowReEnterButton = isShowBtn;
            }
        }
        public void OnLateRegDisable(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnLateRegDisable", "Updating tourney model", roomName);
                // Late-registration disable sets three model fields together: the disable flag
                // true, late registration off, and the re-enter button hidden.
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.IsLateRegDisable = true;
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.isLateRegEnabled = false;
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.IsShowReEnterButton = false;
            }
        }
        public void OnRankListPerPage(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnRankListPerPage", "Updating TourneyLobbyModel.MttRankListPerPage model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttRankListPerPage);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.showRegisteredPlayersPopup();
                }
            }
        }

        public void OnTourneyInfo(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnTourneyInfo", "Updating TourneyLobbyModel.MttTourneyInfo model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttTourneyInfo);
            }
        }
        public void OnRegPlayersInfo(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnRegPlayersInfo", "Updating TourneyLobbyModel.MttRegPlayersInfo model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttRegPlayersInfo);
                // An empty currentTourneyRoomName means no tourney room view is showing, so this
                // reply opens a new tourney view for the room instead of refreshing an existing
                // one.
                if (string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName))
                {
                    // The tourney name is looked up from the entry's configId and is passed on
                    // only when the main activity is in the foreground.
                    string tourneyName = GameApplication.Current.MainActivity.GetTourneyNameFromConfig(GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName).configId);
                    // The new tourney view is opened through whichever activity is in the
                    // foreground; the game activity gets an empty tourney name.
                    if (GlobalApp.Current.ForegroundActivity.Equals(CurrentActivity.MAIN_ACTIVITY))
                        GameApplication.Current.MainActivity.InitiateNewTourney(roomName, GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName).configId, tourneyName);
                    else
                        GameApplication.Current.GameActivity.InitiateNewTourney(roomName, GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName).configId, string.Empty);
                }
                else
                {
                    // When another room is on screen, this reply only updates the model; the
                    // visible lobby refreshes only for a matching room.
                    if (TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                    {
                        TourneyRoomViewController.Instance.UpdateMttLobby();

                    }
                }
            }
        }

        public void OnCurrentAndNextBlinds(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                // The blinds flag is set before the model update, so it is already true when the
                // summary redraw below runs.
                TourneyRoomViewController.Instance.currentBlindResponseForSumary = true;
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnCurrentAndNextBlinds", "Updating TourneyLobbyModel.MttCurrentAndNextBlinds model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttCurrentAndNextBlinds);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    // Both calls run in this order: the blind display is updated from the new
                    // model data before the loader is hidden and the summary shown.
                    TourneyRoomViewController.Instance.ShowCurrentNextBlind();
                    TourneyRoomViewController.Instance.HideLoaderAndShowSummaryDetails();
                }
            }
        }

        public void OnTargetTourney(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnTargetTourney", "Updating TourneyLobbyModel.MttTargetTourney model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttTargetTourney);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.ShowTargetTourney();
                }
            }
        }

        /// <summary>
        /// this method handles the entry chip validation response and shows the entry chips popup
        /// </summary>
        /// <param name="sfsData"></param>
        public void OnEntryChipValidations(SFSObject sfsData)
        {
            var roomName = sfsData.GetUtfString("roomName");
            if (IsTourneyLobbyActive(roomName))
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "OnEntryChipValidations", "Updating TourneyLobbyModel.MttEntryChipValidations model", roomName);
                GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName)
                    .Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttEntryChipValidations);
                if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    // The entry chips popup opens only for the room on screen; for any other
                    // joined room the validation result is only stored in the model.
                    TourneyRoomViewController.Instance.ShowEntryChipsPopUp();
                }
            }
        }

        private bool IsTourneyLobbyActive(string roomName)
        {

            // Both conditions must hold: the current user is present in ConnectionState, and a
            // joined SmartFox room has exactly this name, compared case-sensitively.
            return !(ConnectionState.IsMySelfNull) && GlobalApp.Current.sfsclient.smartfox.JoinedRooms.Exists(a => a.Name == roomName);
        }
        public void MTTClientReady(string roomName, bool isRowClick)
        {
            SFSObject oParam = SFSObject.NewInstance();
            // isMobile is always true; isRowClick passes through the caller's value.
            oParam.PutBool("isMobile", true);
            oParam.PutBool("isRowClick", isRowClick);
            LogManager.WriteToFile(LogManager.LogTags.ROOMJOIN, "mtt.clientready", "Sending mtt client ready", roomName);
            SFSComm.Instance.SendSFSCommand("mtt.clientready", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        public void RequestPrizeStructurteListPerPage(string roomName,int prizeScrollStart,int prizeScrollEnd)
        {
            try
            {
                SFSObject oParam = SFSObject.NewInstance();
                // Both indices are sent exactly as given and isDReq is always true; failures while
                // building or sending are logged, not thrown.
                oParam.PutInt("stIndex", prizeScrollStart);
                oParam.PutInt("edIndex", prizeScrollEnd);
                oParam.PutBool("isDReq", true);
                SFSComm.Instance.SendSFSCommand("mtt.prizes", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY,ex, "TourneyLobbyController:RequestPrizeStructurteListPerPage");
            }
        }
        public void RequestRankListPerPage(string roomName, int pageno)
        {
            SFSObject oParam = SFSObject.NewInstance();
            // The page number is sent unchanged; the reply is handled by OnRankListPerPage, which
            // shows the registered players popup for the room on screen.
            oParam.PutInt("pageNo", pageno);
            SFSComm.Instance.SendSFSCommand("mtt.rankListPerPage", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        public void RequestMyRank(string roomName)
        {
            SFSObject oParam = SFSObject.NewInstance();
            // The request carries an empty payload; only the target room tells the server which
            // tourney is meant.
            SFSComm.Instance.SendSFSCommand("mtt.myRank", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }
        public void RequestStackDetails(string roomName)
        {
            SFSObject oParam = SFSObject.NewInstance();
            SFSComm.Instance.SendSFSCommand("mtt.chipDetails", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }
        public void RequestCurrentNextBlind(string objroom)
        {
            SFSObject oParam = SFSObject.NewInstance();
            // Sends an empty payload to the room named by objroom; the reply is handled by
            // OnCurrentAndNextBlinds.
            SFSComm.Instance.SendSFSCommand("mtt.currentAndNextBlinds", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(objroom));
        }
        public void RequestTargetTourney(string objroom,string tktName)
        {
            SFSObject oParam = SFSObject.NewInstance();
            // The ticket name is the only field in the request, sent under the key "tktName".
            oParam.PutUtfString("tktName", tktName);
            SFSComm.Instance.SendSFSCommand("mtt.targetTourney", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(objroom));
        }
        public void RequestEntryChipValidation(string objroom,bool isRebuy,bool isReenter)
        {
            SFSObject oParam = SFSObject.NewInstance();
            // Both flags are sent as given, so rebuy and re-enter may both be true or both false
            // in one request.
            oParam.PutBool("isRebuy", isRebuy);
            oParam.PutBool("isReenter", isReenter);
            LogManager.WriteToFile(LogManager.LogTags.MTT_REGISTER_NOW, "mtt.entryChipValidations",  "Sending entryChipValidations", objroom);
            SFSComm.Instance.SendSFSCommand("mtt.entryChipValidations", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(objroom));
        }

        /// <summary>
        /// this method enable/disable tourney end summary popup
        /// </summary>
        /// <param name="sfsData"></param>
        public void OnMttTourneyEndTime(SFSObject sfsData)
        {
            try
            {
                string roomName = sfsData.GetUtfString("roomName");
                // Its try block also covers reading the room name and the model lookup, so any
                // failure is logged under MTT_LOBBY.
                if (IsTourneyLobbyActive(roomName))
                {
                    LogManager.WriteToFile(LogManager.LogTags.MTT_PRIZES, "OnMttPrize", "Updating TourneyLobbyModel.MttPrize", roomName);
                    GlobalApp.Current.OpenTourneyGames.Find(a => a.Model.RoomName == roomName).Model.UpdateTourneyLobbyModel(sfsData, SFSTourneyResponseTypes.MttTourneyEndTime);
                    if (!string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                    {
                        TourneyRoomViewController.Instance.UpdateTourneyEndTime();
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "OnMttTourneyEndTime");
            }
        }

        public void SendReEntryPopupRequest(string roomName)
        {
            SFSObject oParam = new SFSObject();
            LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, "game.reentryInfo", string.Format("Sending re-enter request from mtt lobby"), "TourneyLobbyController");
            // The re-entry info request sends an empty parameter object to the named room.
            SFSComm.Instance.SendSFSCommand("game.reentryInfo", oParam, GlobalApp.Current.sfsclient.smartfox.GetRoomByName(roomName));
        }

        public void MttLobbyMessageExecute(string roomName, string message)
        {
            try
            {
                LogManager.WriteToFile("on mtt  response reg roomname is " + roomName);
                // The message goes on only when the room is joined and is the one currently shown;
                // otherwise only the first log line is written.
                if (IsTourneyLobbyActive(roomName) && !string.IsNullOrEmpty(TourneyRoomViewController.Instance.currentTourneyRoomName) && TourneyRoomViewController.Instance.currentTourneyRoomName.Equals(roomName))
                {
                    TourneyRoomViewController.Instance.OnMttLobbyMessageExecute(message);
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex,"TourneyLobbyController:OnMttLobbyMessageExecute");
            }
        }


        public void Dispose()
        {
            // Only suppresses finalization; the shared instance stays referenced by the static
            // field, so Current keeps returning it.
            GC.SuppressFinalize(this);
        }
    }
}
