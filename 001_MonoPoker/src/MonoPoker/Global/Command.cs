namespace MonoPoker.Global
{
    /// <summary>
    /// Names used on the SmartFox link: the extension response commands SFSComm.OnExtensionResponse
    /// switches on (the game-server stand-in sends the same values), two request commands the app
    /// also sends (KeepAlive, LeaveRoomReq), the tourney lobby room prefix and four parameter keys.
    /// </summary>
    public static class Command
    {
        public const string Account = "Account";
        public const string AllIn = "AllIn";
        public const string AllowTakeSeat = "AllowTakeSeat";
        public const string AnteTaken = "AnteTaken";
        public const string BankingDeductionWarning = "BankingDeductionWarning";
        public const string Blinds = "Blinds";
        public const string BuyInData = "BuyInData";
        public const string CommunityCard = "CommunityCard";
        public const string DailyBonus = "DailyBonus";
        public const string DealStatus = "DealStatus";
        public const string DealSwitchStatus = "DealSwitchStatus";
        public const string Dealer = "Dealer";
        public const string DisasterNotification = "DisasterNotification";
        public const string Ended = "Ended";
        public const string GameInfo = "GameInfo";
        public const string GameStart = "GameStart";
        public const string GameStartTime = "GameStartTime";
        public const string HoleCard = "HoleCard";
        public const string JoinRoom = "JoinRoom";
        public const string JoinedRooms = "JoinedRooms";
        public const string KeepAlive = "KeepAlive";
        public const string LateRegButton = "LateRegButton";
        // The same leave request is sent as the literal "game.leaveRoomReq" elsewhere (GameController, TourneyLobbyController).
        public const string LeaveRoomReq = "game.leaveRoomReq";
        public const string MTTAcc = "MTTAcc";
        public const string MTTCurrentAndNextBlinds = "MTTCurrentAndNextBlinds";
        public const string MTTDisable = "MTTDisable";
        public const string MTTEntryChipValidations = "MTTEntryChipValidations";
        public const string MTTInfo = "MTTInfo";
        public const string MTTLeave = "MTTLeave";
        public const string MTTPrizes = "MTTPrizes";
        public const string MTTRank = "MTTRank";
        public const string MTTRankListPerPage = "MTTRankListPerPage";
        public const string MTTRanks = "MTTRanks";
        public const string MTTRebuy = "MTTRebuy";
        public const string MTTRebuyInfo = "MTTRebuyInfo";
        public const string MTTReg = "MTTReg";
        public const string MTTRegPlayersInfo = "MTTRegPlayersInfo";
        public const string MTTResponse = "MTTResponse";
        public const string MTTStatus = "MTTStatus";
        public const string MTTTables = "MTTTables";
        public const string MTTTargetTourney = "MTTTargetTourney";
        public const string MTTTourneyEndTime = "MTTTourneyEndTime";
        public const string MTTTourneyInfo = "MTTTourneyInfo";
        public const string MTTUnregTourney = "MTTUnregTourney";
        public const string Message = "Message";
        public const string MttInfo = "MttInfo";
        public const string MttUpdate = "MttUpdate";
        public const string Muck = "Muck";
        public const string PlayerAway = "PlayerAway";
        public const string Pot = "Pot";
        public const string RGnotification = "RGnotification";
        public const string Rabbit = "Rabbit";
        public const string ReEnterButton = "ReEnterButton";
        public const string Rebuy = "Rebuy";
        public const string RebuyChipInfo = "RebuyChipInfo";
        public const string RebuySuccessUserList = "RebuySuccessUserList";
        public const string RebuyTimer = "RebuyTimer";
        public const string ReturnPotMoney = "ReturnPotMoney";
        public const string RoomData = "RoomData";
        public const string RoundEnd = "RoundEnd";
        public const string RowClickData = "RowClickData";
        public const string STTLooser = "STTLooser";
        public const string STTWinner = "STTWinner";
        public const string Seat = "Seat";
        public const string SeatInfo = "SeatInfo";
        public const string SittingOut = "SittingOut";
        public const string TakeSeat = "TakeSeat";
        public const string Tease = "Tease";
        public const string ToVIP = "ToVIP";
        public const string TopUpResponse = "TopUpResponse";
        public const string UserAction = "UserAction";
        public const string UserCount = "UserCount";
        public const string UserTurn = "UserTurn";
        public const string WaitListUpdate = "WaitListUpdate";
        public const string Winner = "Winner";
        public const string bdyCreateNew = "bdyCreateNew";
        public const string bdyJoin = "bdyJoin";
        public const string bdycreate = "bdycreate";
        public const string bdylist = "bdylist";
        public const string bountyCount = "bountyCount";
        public const string bountyOnSeat = "bountyOnSeat";
        public const string bountyPlayerList = "bountyPlayerList";
        public const string breakTimer = "breakTimer";
        public const string chipDetails = "chipDetails";
        public const string crazyHostTimer = "crazyHostTimer";
        public const string dealInfo = "dealInfo";
        public const string discardedCard = "discardedCard";
        public const string entries = "entries";
        public const string finalAddonStart = "finalAddonStart";
        public const string ftTheme = "ftTheme";
        public const string getUserSettings = "getUserSettings";
        public const string initITM = "initITM";
        public const string itemCount = "itemCount";
        public const string mttStatus = "mttStatus";
        public const string myRank = "myRank";
        public const string omahaStrength = "omahaStrength";
        public const string previousHand = "previousHand";
        public const string reEnterChip = "reEnterChip";
        public const string rebuyAddonDisable = "rebuyAddonDisable";
        public const string rebuyAddonShow = "rebuyAddonShow";
        public const string report = "report";
        public const string respgame = "respgame";
        public const string respondLeaveSeatNextHand = "respondLeaveSeatNextHand";
        public const string roomSwitch = "roomSwitch";
        public const string seatRequest = "seatRequest";
        public const string selectedCard = "selectedCard";
        public const string sendItem = "sendItem";
        public const string tableAutoMuck = "tableAutoMuck";
        public const string tableMessage = "tableMessage";
        public const string tableSettings = "tableSettings";
        public const string timer = "timer";
        public const string unjoin = "unjoin";
        public const string userDisconnect = "userDisconnect";
        public const string userExp = "userExp";
        public const string userJoinedList = "userJoinedList";
        public const string userPreferences = "userPreferences";
        public const string userStats = "userStats";

        /// <summary>Room name prefix of a tourney lobby ("MTTLobby#&lt;configId&gt;").</summary>
        public const string MTTLobbyRoom = "MTTLobby";

        // Parameter keys of the UserCount and RowClickData responses.
        public const string UserCountStr = "userCount";
        public const string UserCountConfigTableStr = "userCountConfigTable";
        public const string RoombyPlayoptionStr = "roomByPlayOption";
        public const string PlayerNamesStr = "playerNames";
    }
}
