/*
 * Keeps the client-side state of one tournament lobby and updates it from SmartFoxServer replies.
 * UpdateTourneyLobbyModel receives an SFSObject and its response type, and for most types builds a
 * fresh entity, fills it from keyed values and embedded JSON strings parsed with Newtonsoft, then
 * copies selected values into flat members such as IsAlreadyRegistered, regCount, TourneyName and
 * ticketname. Each call touches only the members of its own type, so the model accumulates across
 * messages; where several types write the same member, the latest message wins. Only the prize and
 * table cases catch and log exceptions, and failures elsewhere reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MonoPoker.Priridor.entity;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Sfs2X.Entities.Data;

namespace MonoPoker.Priridor.models
{
    public class TourneyLobbyModel
    {


        public bool IsAlreadyRegistered { get; set; }
        public bool IsEnableRegistration { get; set; }
        /// <summary>
        /// Backing field of TourneyStatus, defaulting to "REG"; because it is public it can also be
        /// written directly, and UpdateTourneyLobbyModel sets neither.
        /// </summary>
        public string tourneyStatus = "REG";

        /// <summary>
        /// Written only when an MttInfo reply carries the ust key; otherwise the earlier value, 0
        /// at first, stays.
        /// </summary>
        public long ust;

        /// <summary>
        /// realBal and vipBal change only on entry-chip validation replies that carry their keys.
        /// </summary>
        public double realBal;
        public double vipBal;
        /// <summary>
        /// Nullable so that null can mean no entry-chip validation reply has arrived yet.
        /// </summary>
        public double? Freeroll;
        /// <summary>
        /// Set only by entry-chip validation replies that carry balMap.
        /// </summary>
        public Dictionary<string, double> balList;

        public string TourneyStatus
        {

            get { return tourneyStatus; }
            set
            {
                tourneyStatus = value;
            }
        }

        public MttStatusEntity MttStatus { get; set; }
        public MttAccountEntity MttAccount { get; set; }
        public MttRanksEntity MttRanks { get; set; }
        public MttInfoEntity MttInfo { get; set; }
        public MttPrizeEntity MttPrize { get; set; }
        public string RoomName { get; set; }
        public MttRebuyInfoEntity MttRebuyInfo { get; set; }
        public MttTablesEntity MttTables { get; set; }
        public MttDisableEntity MttDisable { get; set; }
        public MttRebuyEntity MttRebuy { get; set; }
        public MttResponseEntity MttResponse { get; set; }
        public MttRegEntity MttReg { get; set; }
        public MttFinalAddonStartEntity MttFinalAddonStart { get; set; }
        public MttSpecificBountyPlayersInfoEntity MttSpecificBountyPlayersInfo { get; set; }

        /// <summary>
        /// Filled by MttTargetTourney replies; it uses the same entity type as MttInfo but is a
        /// separate member, so target info never overwrites the lobby's own.
        /// </summary>
        public MttInfoEntity MttTargetTourneyInfo { get; set; }

        public bool IsRebuy { get; set; }

        public bool IsLateRegistration { get; set; }

        /// <summary>
        /// The three timers are only stored here; this class neither starts, stops nor disposes
        /// them, so their lifetime rests with whoever assigns them.
        /// </summary>
        public System.Timers.Timer MttTourneyRunningTimer { get; set; }

        public System.Timers.Timer MttTourneyBlindStructureTimer { get; set; }

        public DateTime MttFinalAddOnEndTime { get; set; }

        public System.Timers.Timer MttTourneyStartTimer { get; set; }

        public string TourneyName { get; set; }

        public mtt.ReEntryChipInfo ReEntryChipInfo { get; set; }

        /// <summary>
        /// Leaves RoomName null; the other constructor records the room this lobby belongs to.
        /// </summary>
        public TourneyLobbyModel() { }
        public TourneyLobbyModel(string _roomName)
        {
            RoomName = _roomName;
        }

        public MttTourneyInfo TourneyInfo { get; set; }
        public MttRegPlayerInfo MttRegPlayerInfo { get; set; }
        public MttBlindStatus CurrentAndNextBlinds { get; set; }
        public List<mtt.EntryChipAndStatus> MttEntryChipAndStatus { get; set; }
        public int CurrentPageIndex { get; set; }

        public bool isregisterplayerclick { get; set; }

        public string ticketname { get; set; }

        public int myRank { get; set; }

        public int regCount { get; set; }

        public int reEnterCount { get; set; }

        public int minChips { get; set; }

        public int maxChips { get; set; }

        public int avgChips { get; set; }

        public bool isLateRegEnabled { get; set; }

        public bool isAddonEnabled { get; set; }

        public bool isRebuyEnabled { get; set; }

        public bool isProgressiveBounty { get; set; }

        public int bountyCreditPercent { get; set; }

        /// <summary>
        /// IsLateRegGoingOn, IsShowReEnterButton and IsLateRegDisable are not written by
        /// UpdateTourneyLobbyModel, so their values come only from outside this class.
        /// </summary>
        public bool IsLateRegGoingOn { get; set; }
        public bool IsShowReEnterButton { get; set; }
        public bool IsLateRegDisable { get; set; }

        public string rsamt { get; set; }

        public string validationTime { get; set; }



        public string tab { get; set; }

        public string TourneyEndTime { get; set; }

        public bool isDealMaking { get; set; }

        public int blindIncTime { get; set; }

        /// <summary>
        /// Updates only the members tied to responseType; unknown types fall to default and change
        /// nothing. sfsdata is dereferenced in every case that reads data, so it must not be null
        /// there.
        /// </summary>
        public void UpdateTourneyLobbyModel(SFSObject sfsdata, SFSTourneyResponseTypes responseType)
        {
            switch (responseType)
            {
                case SFSTourneyResponseTypes.MttInfo:
                    // A new entity replaces the previous one on each MttInfo reply, so values from
                    // an older reply do not survive.
                    MttInfo = new MttInfoEntity();
                    MttInfo.RoomName = sfsdata.GetUtfString("roomName");
                    string mttinfo = sfsdata.GetUtfString("MttInfo");
                    // Parsed without a check: if the payload holds the JSON literal null, Mttinfo
                    // is null and the next line throws.
                    MttInfo.Mttinfo = JsonConvert.DeserializeObject<mtt.MttInfo>(mttinfo);

                    // Copied out of the parsed info; these two change again only on the next
                    // MttInfo reply.
                    IsLateRegistration = MttInfo.Mttinfo.isLateReg;
                    IsRebuy = MttInfo.Mttinfo.isRebuy;
                    // These six keys are read unconditionally, whereas the keys below are optional
                    // and leave earlier values in place when missing.
                    isRebuyEnabled = sfsdata.GetBool("isRebuyEnabled");
                    isAddonEnabled = sfsdata.GetBool("isAddonEnabled");
                    isLateRegEnabled = sfsdata.GetBool("isLateRegEnabled");
                    TourneyEndTime = sfsdata.GetUtfString("tEnd");
                    isDealMaking = sfsdata.GetBool("isDealMaking");
                    blindIncTime = sfsdata.GetInt("blindIncTime");

                    if (sfsdata.ContainsKey("bountyCreditPercent"))
                    {
                        bountyCreditPercent = sfsdata.GetInt("bountyCreditPercent");
                    }

                    if (sfsdata.ContainsKey("isProgressiveBounty"))
                    {
                        isProgressiveBounty = sfsdata.GetBool("isProgressiveBounty");
                    }

                    if (sfsdata.ContainsKey("ust"))
                    {
                        ust = sfsdata.GetLong("ust");
                    }

                    if (sfsdata.ContainsKey("showpd"))
                    {
                        // Stores the negation of the server flag: showpd true in the payload
                        // leaves Mttinfo.showpd false, and false makes it true.
                        MttInfo.Mttinfo.showpd = !sfsdata.GetBool("showpd");
                    }

                    // set page message for tourney info page
                    if (sfsdata.ContainsKey("plmsg"))
                    {
                        MttInfo.Mttinfo.plmsg = sfsdata.GetUtfString("plmsg");
                    }

                    break;
                case SFSTourneyResponseTypes.MttStatus:
                    MttStatus = new MttStatusEntity();
                    MttStatus.Reg = sfsdata.GetBool("reg");
                    MttStatus.RoomName = sfsdata.GetUtfString("roomName");
                    MttStatus.Status = sfsdata.GetUtfString("status");
                    // IsEnableRegistration reads the same reg key, so it and MttStatus.Reg agree
                    // after this reply.
                    IsEnableRegistration = sfsdata.GetBool("reg");
                    break;
                case SFSTourneyResponseTypes.MttAccount:
                    MttAccount = new MttAccountEntity();
                    MttAccount.Reg = sfsdata.GetBool("reg");
                    MttAccount.RoomName = sfsdata.GetUtfString("roomName");
                    // IsAlreadyRegistered is also written by the MttResponse and MttReg cases;
                    // whichever reply arrives last decides it.
                    IsAlreadyRegistered = MttAccount.Reg;
                    break;
                case SFSTourneyResponseTypes.MttRanks:
                    MttRanks = new MttRanksEntity();
                    string mttrank = sfsdata.GetUtfString("MttRankInfo");
                    // The same MttRanks member is replaced by MttRankListPerPage replies, so the
                    // two reply types overwrite each other.
                    MttRanks.MttRankinfo = JsonConvert.DeserializeObject<mtt.MttRankInfo>(mttrank);
                    MttRanks.RoomName = sfsdata.GetUtfString("roomName");
                    break;
                case SFSTourneyResponseTypes.MttPrize:
                    try
                    {
                        // Assigned before any parsing, so an exception later in this block leaves
                        // a partly filled entity in place after it is logged.
                        MttPrize = new MttPrizeEntity();

                        string mttprize = sfsdata.GetUtfString("MttPrizeInfo");
                        // Both conditions are needed: the key must exist and its string must be
                        // non-null before it is parsed.
                        if (sfsdata.ContainsKey("MttPrizeInfo") && mttprize != null)
                        {
                            MttPrize.MttPrizeinfo = JsonConvert.DeserializeObject<mtt.MttPrizeInfo>(mttprize);
                            // TourneyName keeps its earlier value when gameDetail is null.
                            if (MttPrize.MttPrizeinfo.gameDetail != null)
                            {
                                TourneyName = MttPrize.MttPrizeinfo.gameDetail;
                            }

                            // Treats any chip type that is not one of the four plain kinds and has
                            // no colon as a ticket name: " gold pass " becomes "GOLD PASS". A null
                            // chipType throws here and is caught below. ticketname is never
                            // cleared, so it survives from an earlier reply.
                            if (MttPrize.MttPrizeinfo.chipType.ToLower().Trim() != "freeroll" && MttPrize.MttPrizeinfo.chipType.ToLower().Trim() != "real" && MttPrize.MttPrizeinfo.chipType.ToLower().Trim() != "promo" && MttPrize.MttPrizeinfo.chipType.ToLower().Trim() != "vip" && !MttPrize.MttPrizeinfo.chipType.Contains(":"))
                            {
                                ticketname = MttPrize.MttPrizeinfo.chipType.Trim().ToUpper();
                            }
                        }

                        if (sfsdata.ContainsKey("rangeInfo"))
                        {
                            // Each array element is itself a JSON string, parsed one by one into a
                            // new range list that replaces any earlier one.
                            string[] rangeinfo = sfsdata.GetUtfStringArray("rangeInfo");
                            if (rangeinfo != null)
                            {
                                MttPrize.MttRangeInfo = new mtt.MttRangeInfo();
                                MttPrize.MttRangeInfo.mttRanges = new List<mtt.MttRange>();
                                foreach (string si in rangeinfo.ToList())
                                {
                                    // A malformed element throws here and, through the catch
                                    // below, stops the rest of the prize parsing.
                                    mtt.MttRange range = JsonConvert.DeserializeObject<mtt.MttRange>(si);
                                    MttPrize.MttRangeInfo.mttRanges.Add(range);
                                }
                            }

                            // When tournament prize having more than 5k pages, Prize structure does not have detail. We have to fetch detail from tag
                            if (sfsdata.ContainsKey("gameDetail"))
                            {
                                // Reached only when rangeInfo is also present; it runs after the
                                // MttPrizeinfo lookup, so it overrides that name.
                                var gameDetail = sfsdata.GetUtfString("gameDetail");
                                TourneyName = gameDetail;
                            }
                        }

                        // Only a non-null room name is copied; otherwise the new entity keeps its
                        // default.
                        if (sfsdata.GetUtfString("roomName") != null)
                        {
                            MttPrize.RoomName = sfsdata.GetUtfString("roomName");
                        }


                        // The bounty strings are copied into a list as they come, without parsing.
                        string[] bd = sfsdata.GetUtfStringArray("bountyData");
                        if (bd != null)
                        {
                            List<string> bountylist = bd.ToList();
                            MttPrize.BountyDataInfo = bountylist;
                        }

                        if (sfsdata.ContainsKey("pc"))
                        {
                            MttPrize.winnerCount = sfsdata.GetInt("pc");
                        }

                        if (sfsdata.ContainsKey("pzPoolType"))
                        {
                            string poolType = sfsdata.GetUtfString("pzPoolType");
                            // pzPoolType holds a JSON object of string keys to long amounts, for
                            // example {"Gold":100}. With exactly one key that is none of freeroll,
                            // real, promo, vip or tb, that key becomes ticketname, here "GOLD";
                            // with two keys nothing changes. This list adds tb and drops the colon
                            // test of the chipType check, and it runs later, so it wins when both
                            // apply.
                            MttPrize.PrizePool = JsonConvert.DeserializeObject<Dictionary<string, long>>(poolType);
                            if (MttPrize.PrizePool.Count == 1 && MttPrize.PrizePool.Keys.FirstOrDefault().ToLower().Trim() != "freeroll" &&
                                MttPrize.PrizePool.Keys.FirstOrDefault().ToLower().Trim() != "real" &&
                                MttPrize.PrizePool.Keys.FirstOrDefault().ToLower().Trim() != "promo" &&
                                MttPrize.PrizePool.Keys.FirstOrDefault().ToLower().Trim() != "vip" &&
                                MttPrize.PrizePool.Keys.FirstOrDefault().ToLower().Trim() != "tb")
                            {
                                ticketname = MttPrize.PrizePool.Keys.FirstOrDefault().Trim().ToUpper();
                            }
                        }

                        if (sfsdata.ContainsKey("totalPoolAmt"))
                        {
                            // The three totals are read as int and keep the entity default when
                            // their keys are absent.
                            MttPrize.totalPoolAmt = sfsdata.GetInt("totalPoolAmt");
                        }

                        if (sfsdata.ContainsKey("totalBountyAmt"))
                        {
                            MttPrize.totalBountyAmt = sfsdata.GetInt("totalBountyAmt");
                        }

                        if (sfsdata.ContainsKey("totalRegAmt"))
                        {
                            MttPrize.totalRegAmt = sfsdata.GetInt("totalRegAmt");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged under the TOURNEY tag and swallowed, so the caller never sees a
                        // prize parsing failure.
                        LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "SFSTourneyResponseTypes.MttPrize");
                    }

                    break;
                case SFSTourneyResponseTypes.MttRebuyInfo:
                    MttRebuyInfo = new MttRebuyInfoEntity();
                    MttRebuyInfo.RebuyDone = sfsdata.GetInt("rebuyDone");
                    MttRebuyInfo.RoomName = sfsdata.GetUtfString("roomName");
                    MttRebuyInfo.AddOnDone = sfsdata.GetInt("addonDone");
                    break;
                case SFSTourneyResponseTypes.MttTables:
                    try
                    {
                        string mtttable = sfsdata.GetUtfString("MttTableInfo");
                        MttTables = new MttTablesEntity();
                        // MttTables is already replaced when this parse runs, so a failure leaves
                        // a new entity with no table info; the exception is logged under the
                        // UPLOAD_DOC tag and swallowed.
                        MttTables.MttTablesinfo = JsonConvert.DeserializeObject<mtt.MttTableInfo>(mtttable); ;
                        MttTables.RoomName = sfsdata.GetUtfString("roomName");
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.UPLOAD_DOC, ex, "UpdateTourneyLobbyModel - case SFSTourneyResponseTypes.MttTables");
                    }
                    break;
                case SFSTourneyResponseTypes.MttDisable:
                    MttDisable = new MttDisableEntity();
                    MttDisable.RoomName = sfsdata.GetUtfString("roomName");
                    MttDisable.Message = sfsdata.GetUtfString("msg");  // Message Key
                    MttDisable.Disable = sfsdata.GetBool("disable");
                    break;
                case SFSTourneyResponseTypes.MttRebuy:
                    MttRebuy = new MttRebuyEntity();
                    MttRebuy.Message = sfsdata.GetUtfString("msg");
                    // The success flag comes from the ret key, unlike the MttReg case, which reads
                    // reg.
                    MttRebuy.Reg = sfsdata.GetBool("ret");
                    MttRebuy.Code = sfsdata.GetInt("code");
                    MttRebuy.RoomName = sfsdata.GetUtfString("roomName");
                    break;
                case SFSTourneyResponseTypes.MttResponse:
                    MttResponse = new MttResponseEntity();
                    MttResponse.Message = sfsdata.GetUtfString("msg");
                    MttResponse.Reg = sfsdata.GetBool("ret");
                    MttResponse.Code = sfsdata.GetInt("code");
                    MttResponse.RoomName = sfsdata.GetUtfString("roomName");
                    IsAlreadyRegistered = MttResponse.Reg;

                    if (sfsdata.ContainsKey("vt"))
                    {
                        // vt and amt are optional and keep their earlier values when missing,
                        // while tab is reset on every reply.
                        validationTime = sfsdata.GetUtfString("vt");
                    }

                    if (sfsdata.ContainsKey("tab"))
                    {
                        tab = sfsdata.GetUtfString("tab");
                    }
                    else
                    {
                        // A missing tab becomes the four-letter string "null", not a null
                        // reference, so a null check never sees it as absent.
                        tab = "null";
                    }

                    if (sfsdata.ContainsKey("amt"))
                    {
                        rsamt = sfsdata.GetUtfString("amt");
                    }
                    break;
                case SFSTourneyResponseTypes.MttReg:
                    // Same shape as MttResponse, except that the registration flag is read from
                    // reg.
                    MttReg = new MttRegEntity();
                    MttReg.Message = sfsdata.GetUtfString("msg");
                    MttReg.Reg = sfsdata.GetBool("reg");
                    MttReg.Code = sfsdata.GetInt("code");
                    MttReg.RoomName = sfsdata.GetUtfString("roomName");

                    IsAlreadyRegistered = MttReg.Reg;

                    if (sfsdata.ContainsKey("vt"))
                    {
                        validationTime = sfsdata.GetUtfString("vt");
                    }

                    if (sfsdata.ContainsKey("tab"))
                    {
                        tab = sfsdata.GetUtfString("tab");
                    }
                    else
                    {
                        tab = "null";
                    }

                    if (sfsdata.ContainsKey("amt"))
                    {
                        rsamt = sfsdata.GetUtfString("amt");
                    }

                    break;
                case SFSTourneyResponseTypes.MttFinalAddonStart:
                    MttFinalAddonStart = new MttFinalAddonStartEntity();
                    MttFinalAddonStart.timeLeft = sfsdata.GetInt("timeLeft");
                    MttFinalAddonStart.RoomName = sfsdata.GetUtfString("roomName");
                    break;
                case SFSTourneyResponseTypes.MttSpecificBountyPlayersInfo:
                    // RoomName is not filled for this entity, unlike the others.
                    MttSpecificBountyPlayersInfo = new MttSpecificBountyPlayersInfoEntity();
                    string mttspecificInfo = sfsdata.GetUtfString("MttSpecificBountyPlayersInfo");
                    MttSpecificBountyPlayersInfo.MttSpecificBountyPlayerInfo = JsonConvert.DeserializeObject<mtt.MttSpecificBountyPlayersInfo>(mttspecificInfo);
                    break;
                case SFSTourneyResponseTypes.MttRankListPerPage:
                    MttRanks = new MttRanksEntity();
                    string mttrankperpage = sfsdata.GetUtfString("MttRankInfo");
                    MttRanks.MttRankinfo = JsonConvert.DeserializeObject<mtt.MttRankInfo>(mttrankperpage);
                    MttRanks.RoomName = sfsdata.GetUtfString("roomName");
                    break;
                case SFSTourneyResponseTypes.MttTourneyInfo:
                    // TourneyInfo.blindIncTime is kept apart from the top-level blindIncTime set
                    // by MttInfo replies.
                    TourneyInfo = new MttTourneyInfo();
                    TourneyInfo.blindIncTime = sfsdata.GetInt("blindIncTime");
                    TourneyInfo.breakTime = sfsdata.GetInt("breakTime");
                    TourneyInfo.breakTourney = sfsdata.GetBool("breakTourney");
                    TourneyInfo.gameType = sfsdata.GetUtfString("gameType");
                    TourneyInfo.reentryCount = sfsdata.GetInt("reentryCount");
                    TourneyInfo.reentryTourney = sfsdata.GetBool("reentryTourney");
                    TourneyInfo.roomName = sfsdata.GetUtfString("roomName");
                    TourneyInfo.stack = sfsdata.GetInt("stack");
                    TourneyInfo.tableSize = sfsdata.GetInt("tableSize");
                    TourneyInfo.timeBankEnabled = sfsdata.GetBool("timeBankEnabled");
                    TourneyInfo.timeBankHands = sfsdata.GetInt("timeBankHands");
                    TourneyInfo.timeBankTime = sfsdata.GetInt("timeBankTime");
                    TourneyInfo.turnTime = sfsdata.GetInt("turnTime");
                    break;
                case SFSTourneyResponseTypes.MttRegPlayersInfo:
                    MttRegPlayerInfo = new MttRegPlayerInfo();
                    MttRegPlayerInfo.isSpadePlayerPresent = sfsdata.GetBool("isSpadePlayerPresent");
                    MttRegPlayerInfo.isValidTourney = sfsdata.GetBool("isValidTourney");
                    MttRegPlayerInfo.noOfRegPlayers = sfsdata.GetInt("noOfRegPlayers");
                    MttRegPlayerInfo.roomName = sfsdata.GetUtfString("roomName");
                    // regCount is also written by MttEntries replies; the later reply wins.
                    regCount = MttRegPlayerInfo.noOfRegPlayers;
                    break;
                case SFSTourneyResponseTypes.MttCurrentAndNextBlinds:
                    CurrentAndNextBlinds = new MttBlindStatus();
                    CurrentAndNextBlinds.currentBlind = sfsdata.GetUtfString("currentBlind");
                    CurrentAndNextBlinds.nextBlind = sfsdata.GetUtfString("nextBlind");
                    CurrentAndNextBlinds.countDown = sfsdata.GetLong("countDown");
                    CurrentAndNextBlinds.roomName = sfsdata.GetUtfString("roomName");
                    break;
                case SFSTourneyResponseTypes.MttTargetTourney:
                    MttTargetTourneyInfo = new MttInfoEntity();
                    MttTargetTourneyInfo.RoomName = sfsdata.GetUtfString("roomName");
                    string targetTourneyInfo = sfsdata.GetUtfString("MttInfo");
                    // Unlike the MttInfo case, an empty or missing string gives a null Mttinfo
                    // instead of a parse, and no flat flags are copied.
                    if (!string.IsNullOrEmpty(targetTourneyInfo))
                    {
                        MttTargetTourneyInfo.Mttinfo = JsonConvert.DeserializeObject<mtt.MttInfo>(targetTourneyInfo);
                    }
                    else
                    {
                        MttTargetTourneyInfo.Mttinfo = null;
                    }
                    break;
                case SFSTourneyResponseTypes.MttEntryChipValidations:
                    string entryChipsInfo = sfsdata.GetUtfString("entryChipValidationMap");
                    mtt.EntryChipValidation entryChipValidation = JsonConvert.DeserializeObject<mtt.EntryChipValidation>(entryChipsInfo);
                    // Only the map's values are kept, in dictionary order, and the keys are
                    // dropped. A null map throws here, before any balance below is read, and the
                    // exception reaches the caller.
                    List<mtt.EntryChipAndStatus> chipdata = entryChipValidation.entryChipValidationMap.Values.ToList();
                    if (chipdata != null)
                    {
                        MttEntryChipAndStatus = chipdata;
                    }

                    if (sfsdata.ContainsKey("realBal"))
                    {
                        realBal = sfsdata.GetDouble("realBal");
                    }

                    if (sfsdata.ContainsKey("vipBal"))
                    {
                        vipBal = sfsdata.GetDouble("vipBal");
                    }

                    if (sfsdata.ContainsKey("Freeroll"))
                    {
                        Freeroll = sfsdata.GetDouble("Freeroll");
                    }
                    else
                    {
                        // -1 marks a reply without the key, which keeps that case apart from null,
                        // meaning no reply yet.
                        Freeroll = -1;
                    }

                    if (sfsdata.ContainsKey("balMap"))
                    {
                        string userBalInfo = sfsdata.GetUtfString("balMap");
                        balList = JsonConvert.DeserializeObject<Dictionary<string, double>>(userBalInfo);
                    }

                    break;

                case SFSTourneyResponseTypes.MttMyRank:
                    // myRank, regCount, reEnterCount and the chip statistics below come straight
                    // from single keys, with no entity built.
                    myRank = sfsdata.GetInt("rank");

                    break;

                case SFSTourneyResponseTypes.MttEntries:
                    regCount = sfsdata.GetInt("regCount");
                    reEnterCount = sfsdata.GetInt("reEnterCount");
                    break;

                case SFSTourneyResponseTypes.MttChipInfoOnSumary:
                    minChips = sfsdata.GetInt("mttMin");
                    maxChips = sfsdata.GetInt("mttMax");
                    avgChips = sfsdata.GetInt("avgChips");
                    break;

                case SFSTourneyResponseTypes.MttTourneyEndTime:
                    // Also written by MttInfo replies; the later of the two wins.
                    TourneyEndTime = sfsdata.GetUtfString("tEnd");
                    break;
                // Recognised types that change nothing in the model.
                case SFSTourneyResponseTypes.MttExit:
                case SFSTourneyResponseTypes.MttBountyPlayerList:
                case SFSTourneyResponseTypes.MttReEnterButton:
                    break;
                default:
                    break;
            }
        }
    }
}
