/*
 * Keeps the client-side state of one poker table and rebuilds it from SmartFoxServer responses.
 * UpdateGameModel takes an SFSObject and a response type, switches on the type and fills the
 * matching entity object or flags, which the views then read. Seats live in a BlockingCollection
 * whose seat ids are local display ids. SeatMapping links each server seat id to a local one, so
 * RearrangeSeat can draw the local player at a preferred position and UpdateSessionSeatPreferences
 * can undo and redo that rotation. After SeatInfo and GameSeat responses, UpdateMySeat refreshes
 * the local player's flags and may send rebuy or add-on requests through GameController, while the
 * Dispose helpers stop, dispose and null the System.Timers.Timer members.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.poker;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.DealMaking;
using MonoPoker.Animations;
using static MonoPoker.Utilities.LogManager;
using MonoPoker.Controllers;
using MonoPoker.Global;
using Sfs2X.Entities.Data;
using MonoPoker.Utilities;
using MonoPoker.Helpers;
using CounterTextView;
using Java.Lang;
using Exception = System.Exception;
using Newtonsoft.Json.Linq;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using Sfs2X.Entities;
using Sfs2X.Entities.Variables;
using Android.OS;
using Object = Java.Lang.Object;

namespace MonoPoker.Priridor.models
{
    using poker = global::poker;
    using common = global::common;

    /// <summary>
    /// Table state is held in public members. The ConcurrentDictionary and BlockingCollection
    /// members make single reads and writes thread-safe, but a sequence such as ContainsKey
    /// followed by the indexer is not atomic, and nothing in this class takes a lock.
    /// </summary>
    public class GameModel : IDisposable
    {
        public bool IsProgressiveBounty { get; set; }
        /// <summary>
        /// BountyCount and BountyAmount come from GameInfo and BountyUpdate responses. Each is
        /// overwritten only when its key is present, so a response without the key keeps the
        /// previous count or amount.
        /// </summary>
        public int BountyCount { get; set; }
        public int BountyAmount { get; set; }

        public string ringVariant;

        public double raiseTo { get; set; }
        public double raiseToHigh { get; set; }

        public bool ShowMinMsg = true;
        public bool IsGameLoadForFirstTime = true;
        /// <summary>
        /// Every UserAction response resets allinSeekbarPosition and manualKeypadEntry to 0, so a
        /// slider or keypad value is not carried into the next player's turn.
        /// </summary>
        public int allinSeekbarPosition { get; set; }
        public double manualKeypadEntry { get; set; }
        public bool IsCreaCardAnimationHaveException { get; set; }

        /// <summary>
        /// UpdateMySeat fills both from the local player's seat: the seat's betDecimal, and its
        /// playing value cast to PlayingStatus. The CPTime response raises IsCpTimerRunning only
        /// when this status is INACTIVE or ACTIVE_POST_BB.
        /// </summary>
        public double myCurrentRoundPotAmount { get; set; }
        public PlayingStatus myPlayingStatus { get; set; }

        /// <summary>
        /// UpdateMySeat sets this either way: true while the local player holds an occupied seat,
        /// false otherwise. When the value changes there, isSeatRotationOnGameSeat is raised.
        /// </summary>
        public bool IsTakeSeat { get; set; }
        public bool IsSitHereVisible { get; set; }
        /// <summary>
        /// Set when a UserAction reports a FOLD by the local player id. UpdateMySeat also re-syncs
        /// it from the seat's folded flag whenever it finds the player seated.
        /// </summary>
        public bool IsMeFolded { get; set; }

        /// <summary>
        /// Raised by the AllIn response; nothing in this class clears it.
        /// </summary>
        public bool IsAllInforPlayers { get; set; }
        /// <summary>
        /// Copied from room info only when the RoomInfo response carries isRebuy. It gates all of
        /// the rebuy and add-on offer handling in UpdateMySeat.
        /// </summary>
        public bool IsRebuy { get; set; }

        public bool IsAutoAction { get; set; }

        public double ChipsInAccount { get; set; }
        public double CurrentAccountBalance { get; set; }

        public string RoomName { get; set; }
        /// <summary>
        /// Created empty by the constructor, so readers can enumerate it before any cards arrive.
        /// </summary>
        public BlockingCollection<common.Card> ActiveHoleCards { get; set; }

        public bool IsTopUp { get; set; }
        public double AmountOnTakeSeat { get; set; }
        public bool IsTopUpDialog { get; set; }
        public bool IsTopUpOpened { get; set; }
        public bool IsTopUpRequest { get; set; }

        public bool TopUp_Clicked { get; set; }

        //game state
        public bool IsBetFlag { get; set; }

        public int GameStateKey { get; set; }

        public DateTime sitoutTimeoutTime;


        public bool IsClientReady { get; set; }

        /// <summary>
        /// DealerSeatId is the local display position of the dealer button. It is derived from
        /// ServerDealerSeatId, either through SeatMapping in SetDealerSeatId or by the shift in
        /// RearrangeSeat, and becomes -1 when the server id has no mapping.
        /// </summary>
        public int DealerSeatId { get; set; }
        public int ServerDealerSeatId { get; set; }
        public System.Text.StringBuilder DealerMessage { get; set; }

        /// <summary>
        /// GameStarted raises IsGameRestart, and so does a PlayerInfo response with at least two
        /// qualifying players. IsNewGameStart is raised only by GameStarted, and neither flag is
        /// cleared here.
        /// </summary>
        public bool IsGameRestart { get; set; }
        public bool IsNewGameStart { get; set; }

        /// <summary>
        /// Reset to 0 once UpdateMySeat finds the local player seated.
        /// </summary>
        public int WaitListCount { get; set; }
        public bool JoinWaitList { get; set; }
        /// <summary>
        /// Each UserAction clears both, since a reported action ends the current turn.
        /// </summary>
        public int CurrentTurnPlayerId { get; set; }
        public bool IsMyTurn { get; set; }

        public bool IsShowPostBBMsgInNextHand = false;
        /// <summary>
        /// Taken from PlayerActionChoices only when that value is non-zero; a zero leaves the
        /// previous turn time in place.
        /// </summary>
        public int TurnTime { get; set; }
        public int RoundId { get; set; }

        /// <summary>
        /// These three, and IsSitoutSitoutNextBB, mirror the SitOut response only when it concerns
        /// the local player. Responses about other players leave them unchanged.
        /// </summary>
        public bool IsSitOutModeActive { get; set; }
        public bool IsSitoutRequested { get; set; }
        public bool IsSitoutEliminated { get; set; }
        // Cards of the last hand for the winner panel: the winner's board and winning cards, and the local player's hole cards.
        public class HandCard { public int cardId; }
        public class HandCards { public bool IsOpenHoleCards; public List<HandCard> boardCards = new List<HandCard>(); public List<HandCard> cards = new List<HandCard>(); }
        public HandCards Winner = new HandCards(), PlayerA = new HandCards();
        public bool IsSPopupClosed, IsSettingsVisible;
        /// <summary>
        /// Reads false once a Dispose helper has nulled GameTimer, and also while a timer exists
        /// but is disabled.
        /// </summary>
        public bool IsTimerRunning { get { return GameTimer != null && GameTimer.Enabled; } }
        // Jackpot (bounty) and money-bag promotions running on this table.
        public BountyInfo objBountyInfo;
        public MoneyBagInfo objMoneyBagInfo;
        // The player's table settings; tableBgTheme names the table background theme.
        public class ProfileData { public string tableBgTheme = string.Empty; }
        public ProfileData profileData = new ProfileData();
        /// <summary>
        /// Filled from isSitoutNextBB only by a SitOut response about the local player.
        /// </summary>
        public bool IsSitoutSitoutNextBB { get; set; }

        /// <summary>
        /// Unlike the local sit-out flags, these two are overwritten by every SitOut response,
        /// whichever player it concerns.
        /// </summary>
        public bool IsEnableSitoutButton { get; set; }
        public int SitoutTimer { get; set; }

        public List<KeyValuePair<int, int>> ServerSeats { get; set; }
        public List<KeyValuePair<int, bool>> ServerSitoutArray { get; set; }

        /// <summary>
        /// SeatInfo and RearrangeSeat replace this collection as a whole and seal it with
        /// CompleteAdding, after which Add on a BlockingCollection throws
        /// InvalidOperationException. Later changes therefore edit the seat objects or swap in a
        /// new collection. Once a rotation has run, the seat ids inside are local ids.
        /// </summary>
        public BlockingCollection<poker.Seat> Seats { get; set; }
        public BlockingCollection<poker.Seat> SttJoinedUsers { get; set; }

        /// <summary>
        ///  PreferredSeats list contains all seats sequence based on preferenceSeatId
        /// </summary>
        public List<poker.Seat> PreferredSeats { get; set; }

        public List<common.Card> CommunityCards { get; set; }
        public List<poker.Pot> PotList { get; set; }
        public List<poker.Pot> SplitCasePotList { get; set; }
        /// <summary>
        /// Deserialized from the playersInfo JSON of a PlayerInfo response; playerDetails is
        /// rebuilt from its playerInfoList.
        /// </summary>
        public poker.PlayersInfo playerInfo { get; set; }
        public poker.PlayerActionChoices playerActionChoice { get; set; }
        public SitOutEntity sitOutEntity { get; set; }

        public Timer SitOutTimer { get; set; }
        public int SitOutTimeLeft { get; set; }

        /// <summary>
        /// Holds the latest small and big blind. The same response also overwrites the blinds
        /// inside roomInfo, which must already have been set by a RoomInfo response.
        /// </summary>
        public MonoPoker.Priridor.entities.Blinds blindsResponse { get; set; }
        public poker.GameInfo gameInfo { get; set; }
        public GameStartEntity gameStart { get; set; }
        public poker.WinnerInfo winnerInfo { get; set; }
        public poker.SttWinnerInfo sttWinnerInfo { get; set; }

        public string sttMsg { get; set; }
        public TopUpResponse topUpResponse { get; set; }
        public PlayerAway playerAway { get; set; }
        public AllIn allIn { get; set; }
        public ReturnPotMoney returnPotMoney { get; set; }
        public VipToRealEntity ViptoRealEntity { get; set; }

        /// <summary>
        /// winnerList, cardList and holeCardList stay null until the first WinnerInfo, which
        /// creates fresh collections each time; an SttWinner response also replaces winnerList.
        /// playerRankingList starts empty from the constructor.
        /// </summary>
        public BlockingCollection<poker.Winner> winnerList { get; set; }
        public BlockingCollection<common.Card> cardList { get; set; }
        public BlockingCollection<common.Card> holeCardList { get; set; }
        public BlockingCollection<poker.PlayerRanking> playerRankingList { get; set; }
        public BlockingCollection<poker.PlayerDetails> playerDetails { get; set; }

        public CounterTextViewModel counterTextViewModel { get; set; }


        public bool IsPostBB { get; set; }

        public bool IsJoinedFromReconnection { get; set; }

        public List<common.Card> MultiRunCommunityCards { get; set; }

        public bool BuyInPopUp { get; set; }
        public bool IsCardDealt { get; set; }
        public bool IsCardDealtAnimationGoing { get; set; }

        public double TopUpAmount { get; set; }

        /// <summary>
        /// Wraps the public ShowMinMsg field. UpdateMySeat sets it true when more than one seat is
        /// occupied or when every seat is empty; nothing in this class sets it false.
        /// </summary>
        public bool ShowMinPlayerMsg
        {
            get
            {
                return this.ShowMinMsg;
            }
            set
            {
                this.ShowMinMsg = value;
            }
        }
        public bool WentAllIn { get; set; }

        public bool IsWinnerExecuting { get; set; }
        public Timer WinnerTimer { get; set; }
        /// <summary>
        /// RankName ends up holding the rank name of the last winner matched in WinnerInfo. Ranks
        /// has one slot per winner, filled in matching order.
        /// </summary>
        public string RankName { get; set; }
        public string[] Ranks { get; set; }
        /// <summary>
        /// GameTimer and TimeBankTimer are disposed and nulled on each UserAction and CPTime
        /// response, as well as by DisposeNormalTimers.
        /// </summary>
        public Timer GameTimer { get; set; }
        public Timer TimeBankTimer { get; set; }
        public int TimeBankLeft { get; set; }
        public int RoundEndCount { get; set; }

        /// <summary>
        /// Keys are server seat ids and values are local display ids. SeatInfo sets every pair to
        /// identity, RearrangeSeat(false) shifts the values, and UpdateSessionSeatPreferences
        /// resets to identity before shifting again. Example: in a 6-seat room shifted by 2, server
        /// seat 5 maps to local seat 1.
        /// </summary>
        public ConcurrentDictionary<int, int> SeatMapping { get; set; }
        /// <summary>
        /// SeatMoney, ChipsInGame and FoldedPlayers are keyed by local seat id.
        /// UpdateSessionSeatPreferences reads them by local id while it restores server ids.
        /// </summary>
        public ConcurrentDictionary<int, double> SeatMoney { get; set; }
        /// <summary>
        /// Written here only for BETALL_IN and RAISEALL_IN actions, holding the action's total
        /// amount and replacing any earlier value.
        /// </summary>
        public ConcurrentDictionary<int, double> ChipsInGame { get; set; }
        public ConcurrentDictionary<int, double> BackupChips { get; set; }
        public ConcurrentDictionary<int, bool> BackupFoldedPlayers { get; set; }
        /// <summary>
        /// Rebuilt from the occupied, folded seats on SeatInfo and after a re-rotation.
        /// UpdateGameSeat updates single entries in between.
        /// </summary>
        public ConcurrentDictionary<int, bool> FoldedPlayers { get; set; }

        public Timer buyInTimer { get; set; }

        public UserStatsEntity Stats { get; set; }

        public int LastPlayerId { get; set; }
        public bool IsSoundMute { get; set; }
        public bool IsVibrateMode { get; set; }
        public bool IsDealerChatPopUpOpened { get; set; }

        public int CardsCountOnTable { get; set; }

        public bool ShowHandStrength { get; set; }
        public bool ShowBuyInPopUp { get; set; }

        public bool SeatClicked { get; set; }
        public int RingSeatClicked { get; set; }
        public bool isTakeSeatAllowed { get; set; }
        public bool IsViewCreatedFromReconnection { get; set; }
        public bool IsFragmentInBackGround { get; set; }
        public bool IsSoundDisable { get; set; }
        public string FullRoomName { get; set; }
        public bool IsSttSitClicked { get; set; }
        public int SttSeatClicked { get; set; }

        public bool IsMiniPlayerVisible { get; set; } // for launcher
        public bool IsSttRunning { get; set; }
        public bool IsSttEnded { get; set; }
        public bool isResponsibileGaming { get; set; }


        public double TotalPotONGameinfo { get; set; }

        /// <summary>
        /// Replaced by each RoomInfo response. Its players count and gameType are read by seat
        /// rotation, preference selection, UpdateMySeat, StoreSessionalPreference and the SitOut
        /// case, so those expect a RoomInfo response to have arrived first.
        /// </summary>
        public RoomInfo roomInfo { get; set; }
        public UserAccount userAccount { get; set; }
        public UserAction UserAction { get; set; }
        public TakeSeat TakeSeat { get; set; }
        public MuckTeaseEntity MuckTease { get; set; }
        public MttUpdateEntity MttUpdate { get; set; }
        public AnteTakenEntity AnteTaken { get; set; }
        public GameRebuyChipInfoEntity GameRebuyChipsInfo { get; set; }
        public RebuyTimeEntity MttRebuyTimer { get; set; }
        public RebuySuccessListEntity RebuySucessUsers { get; set; }
        public MttBlindInfo MttBlindInfo { get; set; }
        public BreakTimeEntity breakTimeEntity { get; set; }
        public Timer BlindInfoTimer { get; set; }
        public PreviousHandDetails previousHandDetails { get; set; }
        public bool isPreviousHandEnabled { get; set; }
        public Timer AddOnTimeLeft { get; set; }
        public Timer AdminMsgTimer { get; set; }
        public string AdminMsg { get; set; }
        public string act_nam { get; set; }
        public string act_val { get; set; }
        public int GameAreaUserAdminTimerCounter { get; set; }
        public Timer FinalAddOnRunningOnAnotherTableTimer { get; set; }
        public Timer RebuyTimer { get; set; }
        public bool isAddOnPopupRequest { get; set; }
        public string postBBMsgInNextHand { get; set; }

        public Timer DisasterRecoveryTimer { get; set; }
        public bool IsDisasterTimerRunning { get; set; }

        public bool IsMultiRun { get; set; }

        /// <summary>
        ///  IsSeatPreferencesEnabled indicate whether to show/hide seat preferences feature
        /// </summary>
        public bool IsSeatPreferencesEnabled { get; set; }        

        public bool IsSplitCase { get; set; }

        /// <summary>
        ///  currentUserPreferenceSeatId indicated configured preferred seat position
        /// </summary>
        public int currentUserPreferenceSeatId { get; set; }

        /// <summary>
        ///  lastSeatedPreferenceSeatId indicated configured preferred seat position for last seated table in application
        /// </summary>
        public int lastSeatedPreferenceSeatId { get; set; }

        /// <summary>
        /// Raised by UpdateMySeat when the seated state changes in either direction: seated while
        /// IsTakeSeat was false, or not seated while it was true. Nothing here clears it.
        /// </summary>
        public bool isSeatRotationOnGameSeat { get; set; }

        /// <summary>
        ///  enableDisablePreferenceTab for pop up setting option
        /// </summary>
        public bool enableDisablePreferenceTab { get; set; }

        /// <summary>
        /// Replaced by each RentryChipInfo response, together with its balances and entry-chip
        /// list.
        /// </summary>
        public RentryChipInfo ReentryChipinfo { get; set; }

        public bool IsCheckFolChecked { get; set; }
        /// <summary>
        /// Holds the msg text of the latest TableMessage response.
        /// </summary>
        public string handForHandMessage { get; set; }

        //final addon
        public bool IsAddOnPopTimerRunning { get; set; }
        public int FinalAddOnSeconds { get; set; }
        /// <summary>
        /// GameStart and GameStarted reset this to false. While it is true, UpdateMySeat does not
        /// send the manual final add-on request.
        /// </summary>
        public bool IsAddOnCancelled { get; set; }
        public bool ShowFinalAddOnButton { get; set; }
        /// <summary>
        /// UpdateMySeat sets this from the seat's player name, cut to its first 10 characters:
        /// "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
        /// </summary>
        public string MyPlayerName { get; set; }
        public int gameConfigID { get; set; }
        public CPTimeEntity cpTimeEntity { get; set; }
        public CPDiscardedCardEntity disCardedEntity { get; set; }
        public CPSelectedCardEntity selectedCardEntity { get; set; }

        /// <summary>
        /// Holds the id of every player reported by CPDiscardCard. AddOrUpdate keeps a repeated
        /// report at true, and nothing in this class removes entries.
        /// </summary>
        public ConcurrentDictionary<int, bool> disCardedPlayerIds { get; set; }

        public Timer CPTimer { get; set; }

        public bool IsMyCardDiscarded { get; set; }

        public bool IsOtherPlayerCardDiscard
        {
            get;
            set;
        }
        /// <summary>
        /// Set from the CPTime response after the server-delay correction. IsSendItemEnable blocks
        /// sending items while it is above 0.
        /// </summary>
        public int CpTime { get; set; }
        public string MyDiscardedString { get; set; }
        public bool IsCpTimerRunning { get; set; }

        public int middleSeatId { get; set; }

        public string nextBlindMsg { get; set; }

        /// <summary>
        /// Starts at -1. UpdateMySeat and the CPDiscardCard case refresh it from GlobalApp before
        /// they use it.
        /// </summary>
        private int myplayerId = -1;
        public string handStrength { get; set; }
        public ToastEntity toastEntity { get; set; }


        /// <summary>
        ///  SessionSeatPreferenceID indicates seat preference position only for available tables in screen else it will be 0.
        /// </summary>
        public int SessionSeatPreferenceID { get; set; }

        public int MyPlayerID
        {
            get
            {
                return myplayerId;
            }

            set
            {
                myplayerId = value;
            }
        }

        /// <summary>
        /// Each GameInfo response resets this to false and then sets it only when the response has
        /// an lsnh key. UpdateMySeat also clears it when the local player is not seated.
        /// </summary>
        public bool lsnh { get; set; }

        public bool autoMuckChecked { get; set; }
        /// <summary>
        /// On the first SeatInfo after a new MTT room opens, these auto flags can be restored from
        /// the stored room data. UpdateMySeat clears them when the seat loses the matching
        /// permission or the player is not seated.
        /// </summary>
        public bool autoRebuyChecked { get; set; }

        public bool autoRebuyNxChecked { get; set; }
        public bool ShowAutoBuy { get; internal set; }
        public bool autoAddonChecked { get; set; }
        /// <summary>
        /// Both come from the local seat's isRebuyAllowed and isAddOnAllowed in UpdateMySeat. The
        /// RebuyAddonDisable response sets both to the single value it receives.
        /// </summary>
        public bool isRebuyEnabled { get; set; }
        public bool isAddonEnabled { get; set; }
        public bool isRebuyAllowed { get; set; }
        public bool isAddonAllowed { get; set; }
        /// <summary>
        /// rebuyNx and rebuyThreshold are read from GameInfo only when the keys exist; otherwise
        /// the earlier values stay.
        /// </summary>
        public int rebuyNx { get; set; }
        public int rebuyThreshold { get; set; }
        /// <summary>
        /// Set once the automatic add-on request has been sent. While it is true, UpdateMySeat
        /// neither repeats that request nor sends the manual add-on request, and nothing in this
        /// class resets it.
        /// </summary>
        public bool isAutoAddonRequestSend { get; set; }
        public bool isShowAddonRunningOnAnotherTableMsg { get; set; }

        public bool isTableSettingOpened { get; set; }
        public int rebuyAmount { get; set; }
        public int addonAmount { get; set; }

        /// <summary>
        ///  isNewMTTRoomOpened helps to identify first visit to to game room for restoring session scopped preference,
        ///  This is also helps to identify wheather user is transed to next table from waitlist.
        /// </summary>
        public bool isNewMTTRoomOpened { get; set; }

        public bool isFoldToBetChecked { get; set; }
        public bool isFoldToBetEnabled { get; set; }

        public List<JArray> JarrayList { get; set; }
        /// <summary>
        /// Replaced by each DealInfo response. DealStatus updates only dealStatus and
        /// playerStatusMap on it, creating an empty one first if no DealInfo has arrived.
        /// DealInfoDataMapping reads it and writes acceptedCount back.
        /// </summary>
        public MttDealInfo dealInfoResponse { get; set; }
        public MttDealSwitchStatus DealSwitchStatus { get; set; }
        public Timer DealMakingTimer { get; set; }
        //variable use for Image Animation Start and Stop for EveryOne every time a condition to stop Image Animation.
        public bool setFlag = false;
        /// <summary>
        /// Backing field of DealMakingTimerCounter; the DealInfo case resets it to 0.
        /// </summary>
        private int dealCounter = 0;
        public bool ImageOnOffFlag
        {
            get
            {
                return setFlag;
            }
            set
            {
                setFlag = value;
            }
        }
        public int DealMakingTimerCounter
        {
            get
            {
                return dealCounter;
            }
            set
            {
                dealCounter = value;
            }
        }

        /// <summary>
        /// Both are set to the siLimit value from GameInfo. IsSendItemEnable disables sending once
        /// sendItemLeftCount is exactly 0.
        /// </summary>
        public int sendItemLimit { get; set; }
        public int sendItemLeftCount { get; set; }
        /// <summary>
        /// Used as a set of seat ids that have an emoji animation running, so every value is true.
        /// UpdateEmojiMap fills and empties it, and IsEmojiEnable and IsSendItemEnable test it.
        /// </summary>
        public ConcurrentDictionary<int, bool> emojiMap;

        /// <summary>
        /// The same kind of seat-id set, for running send-item animations.
        /// </summary>
        public ConcurrentDictionary<int, bool> sendItemMap;

        /// <summary>
        /// Holds at most one running frame animation per seat: AddSeatRunningAnim keeps the first
        /// one added, and DisposeRunningAnim stops and removes it.
        /// </summary>
        public ConcurrentDictionary<int, FramesSequenceAnimation> seatAnimList;
        public ConcurrentDictionary<int, string> moveAnimList;

        /// <summary>
        /// Filled from cTypeList only by an SttWinner response that carries winner info rather than
        /// an ending message.
        /// </summary>
        public string[] ChipTypeList { get; set; }
        public string tableTheme;
        public bool isHidePlayButton { get; set; }
        /// <summary>
        /// ResetHandCountData sets this back to null.
        /// </summary>
        public long? showTime { get; set; }
        public bool isFinalTable;
        public bool isThemeLoaded;
        public int contestRoundID;
        public List<Android.Graphics.Drawables.AnimationDrawable> _animDrawable;
        public List<AnimEntity> animateCardsList;
        public bool? UserVisibleHint { get; set; }
        public PromotionData promotionData;
        public bool isInstantRebuyRequest;
        public bool isInstantRebuyPending;
        public bool isLeaveSeatRequested;
        /// <summary>
        /// Set true only when room info reports isMR as 2; nothing here sets it back to false.
        /// </summary>
        public bool isMultiRunAllowed;
        /// <summary>
        /// An Android Handler. ResetHandCountData removes its pending toast callbacks and then
        /// drops the reference.
        /// </summary>
        public Handler handChallengeToastHandler { get; set; }
        public bool IsHandChallengable { get; set; }
        public int HandChallengeCount { get; set; }
        internal bool calledHandChallengeApi { get; set; }
        /// <summary>
        /// Returns the hand-challenge state to its starting values: pending handler messages
        /// removed, join button hidden, ForcedBuyInForm back to true, count zero, showTime null and
        /// the hand not challengeable. If the handler throws, the error is logged and the remaining
        /// resets still run.
        /// </summary>
        public void ResetHandCountData()
        {
            WriteToFile(LogTags.HandChalengeRoundId, methodName: "ResetHandCountData", message: "ResetHandCountData",
                RoomName: this.gameStart?.RoundId.ToString());
            if (handChallengeToastHandler != null)
            {
                try
                {
                    // A null token removes every pending callback and message on this handler, not
                    // only those posted with a given token.
                    handChallengeToastHandler.RemoveCallbacksAndMessages(null);
                    handChallengeToastHandler = null;
                }
                catch (Exception ex)
                {
                    WriteToFile(LogTags.HAND_CHALLENGE, ex, "GameModel.ResetHandCountData");
                }
            }
            handChallengeJoinButtonVisibility = false;
            ForcedBuyInForm = true;
            HandChallengeCount = 0;
            showTime = null;
            IsHandChallengable = false;
        }
        /// <summary>
        /// ResetHandCountData restores both of these defaults.
        /// </summary>
        public bool handChallengeJoinButtonVisibility = false;
        public bool ForcedBuyInForm = true;
        public string RoomDestroyMessage { get; set; }
        #region init
        /// <summary>
        /// Creates the dictionaries and collections that the update methods write into, so they can
        /// add entries without null checks. roomInfo, gameStart, winnerList, cardList,
        /// holeCardList, playerDetails and PreferredSeats stay null until a response fills them.
        /// </summary>
        public GameModel()
        {
            this.SeatMoney = new ConcurrentDictionary<int, double>();
            this.SeatMapping = new ConcurrentDictionary<int, int>();
            this.ChipsInGame = new ConcurrentDictionary<int, double>();
            this.FoldedPlayers = new ConcurrentDictionary<int, bool>();
            this.BackupFoldedPlayers = new ConcurrentDictionary<int, bool>();
            this.BackupChips = new ConcurrentDictionary<int, double>();
            this.PotList = new List<poker.Pot>();
            this.ActiveHoleCards = new BlockingCollection<common.Card>();
            this.CommunityCards = new List<common.Card>();
            this.Seats = new BlockingCollection<poker.Seat>();
            this.playerActionChoice = new poker.PlayerActionChoices();
            this.playerInfo = new poker.PlayersInfo();
            this.playerRankingList = new BlockingCollection<poker.PlayerRanking>();
            this.MultiRunCommunityCards = new List<common.Card>();
            this.Stats = new UserStatsEntity();
            this.JarrayList = new List<JArray>();
            this.disCardedPlayerIds = new ConcurrentDictionary<int, bool>();
            this.emojiMap = new ConcurrentDictionary<int, bool>();
            this.sendItemMap = new ConcurrentDictionary<int, bool>();
            this.seatAnimList = new ConcurrentDictionary<int, FramesSequenceAnimation>();
            this.moveAnimList = new ConcurrentDictionary<int, string>();

            this.ProgressiveBountyAmountMap = new ConcurrentDictionary<int, string>();
        }
        #endregion

        public ConcurrentDictionary<int, string> ProgressiveBountyAmountMap;
        #region Get Seat Info List
        /// <summary>
        /// Applies one server response to the model. Each case builds a new entity for its response
        /// type or updates a few fields, leaving the rest of the model as it was, and the caller
        /// then reads that entity. seatsArray is used only by GameSeat, and the card, pot and
        /// dealer types at the end change nothing here. Cases without their own try block pass any
        /// exception on to the caller.
        /// </summary>
        public void UpdateGameModel(SFSObject sfsdata, SFSGameResponseTypes responseType, List<JArray> seatsArray = null)
        {
            switch (responseType)
            {
                case SFSGameResponseTypes.RoomInfo:
                    // A new RoomInfo is created each time. An optional key missing from this
                    // response therefore leaves its field at the type's default, not at the
                    // previous room's value.
                    this.roomInfo = new RoomInfo();
                    if (sfsdata.ContainsKey("prizeType"))
                    {
                        this.roomInfo.prizeType = sfsdata.GetUtfString("prizeType");
                    }
                    this.roomInfo.amount = sfsdata.GetUtfString("amount").ToString();
                    this.roomInfo.bettingRule = sfsdata.GetUtfString("bettingRule");
                    this.roomInfo.bigBlindDecimal = sfsdata.GetDouble("bigBlindDecimal");
                    this.roomInfo.buyInHighDecimal = sfsdata.GetDouble("buyInHighDecimal");
                    this.roomInfo.buyInLowDecimal = sfsdata.GetDouble("buyInLowDecimal");
                    this.roomInfo.chipType = sfsdata.GetUtfString("chipType");
                    this.roomInfo.isCoolOff = sfsdata.GetBool("isCoolOff");
                    this.roomInfo.coolOffTime = sfsdata.GetInt("coolOffTime");
                    this.roomInfo.minPlayers = sfsdata.GetInt("minPlayers");
                    this.roomInfo.isDynamic = sfsdata.GetBool("isDynamic");
                    // The seat count of the table. Seat rotation, preference selection and the
                    // all-seats-empty test in UpdateMySeat all depend on it.
                    this.roomInfo.players = sfsdata.GetInt("players");
                    this.roomInfo.rakeCap1 = sfsdata.GetInt("rakeCap1");
                    this.roomInfo.rakeCap2 = sfsdata.GetInt("rakeCap2");
                    this.roomInfo.rakeHeadsUp = sfsdata.GetFloat("rakeHeadsUp");
                    this.roomInfo.rakeNonHeadsUp = sfsdata.GetFloat("rakeNonHeadsUp");
                    if (sfsdata.ContainsKey("ringVariant"))
                    {
                        this.roomInfo.ringVariant = sfsdata.GetUtfString("ringVariant");
                    }
                    else
                    {
                        this.roomInfo.ringVariant = string.Empty;
                    }
                    // Get the multirun(MR) value to enable MR-feature or show MR ads options in game table
                    if (sfsdata.ContainsKey("isMR"))
                    {
                        // Only the value 2 turns on isMultiRunAllowed. Other values are stored in
                        // roomInfo but do not clear an earlier true.
                        this.roomInfo.isMR = sfsdata.GetInt("isMR");

                        if (this.roomInfo.isMR == 2)
                        {
                            this.isMultiRunAllowed = true;
                        }
                    }


                    // RoomName tags every log entry, and GetConfigId uses it as the room name to
                    // look up in the SmartFox client.
                    this.roomInfo.roomName = sfsdata.GetUtfString("roomName");
                    this.RoomName = sfsdata.GetUtfString("roomName");

                    this.roomInfo.smallBlindDecimal = sfsdata.GetDouble("smallBlindDecimal");
                    // Stored as a string, converted from the int the server sends.
                    this.roomInfo.turnTime = sfsdata.GetInt("turnTime").ToString();
                    this.roomInfo.gameType = sfsdata.GetUtfString("gameType");
                    this.RoomName = sfsdata.GetUtfString("roomName");
                    this.roomInfo.isAnonynounsTable = sfsdata.GetBool("isAnonynounsTable");
                    this.roomInfo.isDecimalTable = sfsdata.GetBool("isDecimalTable");
                    if (sfsdata.ContainsKey("isTableFromWaitList"))
                    {
                        this.roomInfo.isTableFromWaitList = sfsdata.GetBool("isTableFromWaitList");
                    }
                    else
                    {
                        this.roomInfo.isTableFromWaitList = false;
                    }
                    if (sfsdata.ContainsKey("theme"))
                    {
                        this.roomInfo.theme = sfsdata.GetUtfString("theme");
                    }
                    if (sfsdata.ContainsKey("isRebuy"))
                    {
                        // When the key is absent, IsRebuy keeps whatever value it had before.
                        this.roomInfo.isRebuy = sfsdata.GetBool("isRebuy");
                        this.IsRebuy = this.roomInfo.isRebuy;
                    }
                    if (sfsdata.ContainsKey("turbo"))
                    {
                        this.roomInfo.isTurboTable = sfsdata.GetBool("turbo");
                    }
                    if (sfsdata.ContainsKey("isTimeBank"))
                    {
                        this.roomInfo.isTimeBank = sfsdata.GetBool("isTimeBank");
                    }
                    if (sfsdata.ContainsKey("timeBank"))
                    {
                        this.roomInfo.timeBank = sfsdata.GetInt("timeBank");
                    }
                    if (sfsdata.ContainsKey("timeBankMaxHands"))
                    {
                        this.roomInfo.timeBankMaxHands = sfsdata.GetInt("timeBankMaxHands");
                    }
                    if (sfsdata.ContainsKey("jpId"))
                    {
                        this.roomInfo.jpid = sfsdata.GetInt("jpId");
                    }

                    if (sfsdata.ContainsKey("ibRestrictionOnPrivateTable"))
                    {
                        this.roomInfo.ibRestrictionOnPrivateTable = sfsdata.GetBool("ibRestrictionOnPrivateTable");
                    }

                    Utilities.LogManager.WriteToFile("INSIDE GAME.ROOMDATA Called");
                    // rTime and timestamp are read only as a pair; if either key is missing, both
                    // stay unset.
                    if (sfsdata.ContainsKey("rTime") && sfsdata.ContainsKey("timestamp"))
                    {
                        Utilities.LogManager.WriteToFile("INSIDE GAME.ROOMDATA inside rtime");
                        this.roomInfo.rTime = sfsdata.GetInt("rTime");
                        this.roomInfo.timestamp = sfsdata.GetUtfString("timestamp");
                        Utilities.LogManager.WriteToFile("timestamp = " + roomInfo.timestamp);
                        Utilities.LogManager.WriteToFile("rTime = " + roomInfo.rTime);
                    }
                    //added for anti bumhunting
                    if (sfsdata.ContainsKey("isAntiBumHunting"))
                    {
                        this.roomInfo.isAntiBumHunting = sfsdata.GetBool("isAntiBumHunting");
                    }
                    else
                    {
                        this.roomInfo.isAntiBumHunting = false;
                    }


                    if (sfsdata.ContainsKey("entryChipValidationMap"))
                    {
                        // The map arrives as a JSON object of entries keyed by string. Only its
                        // values are kept, sorted by chipType from highest to lowest.
                        var entryChipStatusList = JsonConvert.DeserializeObject<Dictionary<string, GameEntryChipStatus>>(sfsdata.GetUtfString("entryChipValidationMap")).Values.ToList();
                        if (entryChipStatusList != null)
                        {
                            this.roomInfo.STTGameEntryChipStatus = entryChipStatusList.OrderByDescending(x => x.chipType).ToList();
                        }
                    }

                    break;
                case SFSGameResponseTypes.SeatInfo:
                    // Seat data arrives as a JSON string under seatinfo and is deserialized into
                    // poker.SeatInfo.
                    poker.SeatInfo _seatInfo = JsonConvert.DeserializeObject<poker.SeatInfo>(sfsdata.GetUtfString("seatinfo"));
                    Console.WriteLine(_seatInfo);
                    if (_seatInfo != null)
                    {
                        try
                        {
                            // The new collection is sealed at once. Later seat changes edit the
                            // seat objects or replace the whole collection.
                            this.Seats = _seatInfo.seats.ToConcurrentListNew();
                            this.Seats.CompleteAdding();
                            // isOnSitout is indexed by seatId - 1, so seat ids are 1-based here:
                            // seat 3 reads element 2.
                            bool[] isOnSitout = null;
                            if (sfsdata.ContainsKey("isOnSitout"))
                            {
                                isOnSitout = sfsdata.GetBoolArray("isOnSitout");
                            }
                            //Reset Folded Players
                            this.FoldedPlayers.Clear();
                            foreach (poker.Seat item in this.Seats)
                            {
                                // Before any rotation, each server seat maps to itself.
                                // RearrangeSeat below may shift these values.
                                SeatMapping[item.seatId] = item.seatId;

                                if (isOnSitout != null)
                                {
                                    item.isOnSitout = isOnSitout[item.seatId - 1];
                                }
                            }

                            #region Seat Preference

                            //check whether already sitted in seat or sitted in another table

                            if (IsSeated() > 0)
                            {
                                // isNewMTTRoomOpened is cleared at once, so the stored room data
                                // is applied only on the first seated SeatInfo after the flag is
                                // raised. The entry is found by the room's configId and supplies
                                // the three auto flags.
                                if (isNewMTTRoomOpened)
                                {
                                    WriteToFile(LogTags.STORE_PREF, methodName: "UpdateGameModel",
                                        message: $"Restore saved preference configId:{GetConfigId()}", RoomName: RoomName);
                                    isNewMTTRoomOpened = false;
                                    var configId = GetConfigId();
                                    //Retrive preference id from stored preference
                                    if (GlobalApp.Current.roomDataStored.Any(r => r.configId == configId))
                                    {
                                        var storedRoomData = GlobalApp.Current.roomDataStored.Where(r => r.configId == configId).FirstOrDefault();
                                        WriteToFile(LogTags.STORE_PREF, methodName: "StoreSessionalPreference",
                                        message: $"Stored preference SessionSeatPreferenceID:{storedRoomData.seatPreferenceId} autoAddonChecked:{storedRoomData.autoAddonChecked} autoRebuyChecked:{storedRoomData.autoRebuyChecked}", RoomName: RoomName);

                                        autoAddonChecked = storedRoomData.autoAddonChecked;
                                        autoRebuyChecked = storedRoomData.autoRebuyChecked;
                                        autoRebuyNxChecked = storedRoomData.autoRebuyNxChecked;
                                    }
                                }
                            }

                            /// <summary>
                            /// IsSeatPreferencesEnabled means multi tables(MTT) open up but user not seated
                            /// if preference exists after seated mtt tables can use preference if seated in.
                            /// </summary>
                            if (IsSeatPreferencesEnabled || SessionSeatPreferenceID > 0 || lastSeatedPreferenceSeatId > 0)
                            {
                                // The rotation runs only when the local player is seated and some
                                // preference is set. PreferredSeats takes the freshly deserialized
                                // seat objects in the order the server sent them, and
                                // RearrangeSeat(false) relabels them and puts them into a new
                                // Seats collection.
                                if (IsSeated() > 0)
                                {
                                    int MySeatId = IsSeated();
                                    /// <summary>
                                    /// PreferredSeats list contains all seats sequence based on preferenceSeatId
                                    /// </summary>
                                    PreferredSeats = _seatInfo.seats.ToList();
                                    /// <summary>
                                    /// RearrangeSeat method used to reorder seats based on preferenceSeatId
                                    /// </summary>
                                    RearrangeSeat(false);
                                }
                            }

                            #endregion Seat Preference

                            if (this.Seats != null)
                            {
                                foreach (var seat in this.Seats)
                                {
                                    int seatId = seat.seatId;
                                    // Filled after any rotation, so SeatMoney ends up keyed by
                                    // local seat id.
                                    this.SeatMoney[seatId] = seat.chipsLeftDecimal;

                                }

                                // Folded state is rebuilt only from seats that are both occupied
                                // and folded, under their current seat ids.
                                this.FoldedPlayers.Clear();
                                foreach (var seat in this.Seats.Where(st => st.occupied && st.folded))
                                {
                                    this.FoldedPlayers.AddOrUpdate(seat.seatId, true, (key, oldValue) => true);
                                }
                            }
                            WriteToFile(LogTags.SEATINFO, methodName: "UpdateGameModel", message: $"DealerSeatId:{this.DealerSeatId}", RoomName: RoomName);
                        }
                        catch (Java.Lang.Exception ex)
                        {
                            WriteToFile(LogTags.SEATINFO, ex, "GameModel.SeatInfo");
                        }
                    }
                    // Runs even when deserialization gave null, refreshing the local player's
                    // flags from whatever Seats then holds.
                    UpdateMySeat();
                    break;
                case SFSGameResponseTypes.GameSeat:
                    if (seatsArray != null)
                    {
                        // GameSeat data comes through seatsArray rather than sfsdata; a null array
                        // changes nothing.
                        UpdateGameSeat(seatsArray);
                    }
                    break;
                case SFSGameResponseTypes.UserAcccount:
                    // Every account field is optional. A missing key leaves that field at its
                    // default in the new UserAccount, and errors are logged without being
                    // rethrown.
                    this.userAccount = new UserAccount();
                    try
                    {
                        if (sfsdata.ContainsKey("level"))
                        {
                            this.userAccount.Level = sfsdata.GetUtfString("level");
                        }

                        if (sfsdata.ContainsKey("dummyChips"))
                        {
                            this.userAccount.DummyChips = sfsdata.GetDouble("dummyChips");
                        }

                        if (sfsdata.ContainsKey("points"))
                        {
                            this.userAccount.Points = sfsdata.GetInt("points");
                        }

                        if (sfsdata.ContainsKey("vipChipsInPlay"))
                        {
                            this.userAccount.VipChipsInPlay = sfsdata.GetDouble("vipChipsInPlay");
                        }

                        if (sfsdata.ContainsKey("instantBonus"))
                        {
                            this.userAccount.PromoChips = sfsdata.GetDouble("instantBonus");
                        }

                        if (sfsdata.ContainsKey("chipType"))
                        {
                            this.userAccount.chipType = sfsdata.GetUtfString("chipType");
                        }

                        if (sfsdata.ContainsKey("chips"))
                        {
                            this.userAccount.Chips = sfsdata.GetDouble("chips");
                        }
                        if (sfsdata.ContainsKey("Freeroll"))
                        {
                            this.userAccount.FreeRoll = sfsdata.GetDouble("Freeroll");
                        }
                        if (sfsdata.ContainsKey("realChips"))
                        {
                            this.userAccount.RealChips = sfsdata.GetDouble("realChips");
                        }
                        if (sfsdata.ContainsKey("vipChips"))
                        {
                            this.userAccount.VipChips = sfsdata.GetDouble("vipChips");
                        }
                        if (sfsdata.ContainsKey("roomName"))
                        {
                            this.userAccount.RoomName = sfsdata.GetUtfString("roomName");
                        }
                        if (sfsdata.ContainsKey("tbChips"))
                        {
                            this.userAccount.TbChips = sfsdata.GetDouble("tbChips");
                        }
                        if (sfsdata.ContainsKey("vipIB"))
                        {
                            this.userAccount.VipIB = sfsdata.GetDouble("vipIB");
                        }
                        if (sfsdata.ContainsKey("vipTB"))
                        {
                            this.userAccount.VipTB = sfsdata.GetDouble("vipTB");
                        }

                    }
                    catch (Exception ex)
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.ACCOUNTINFO, ex, "UpdateGameModel");
                    }
                    break;
                case SFSGameResponseTypes.UserAction:
                    // Records the action a player took and resolves the player's seat through
                    // Seats. The turn timers are disposed because the reported action ends that
                    // turn.
                    this.UserAction = new UserAction();
                    this.UserAction.flagToCheckBet = sfsdata.GetBool("flagToCheckBet");
                    this.UserAction.playerId = sfsdata.GetInt("playerid");
                    this.UserAction.Action = sfsdata.GetInt("action");
                    this.UserAction.amt = sfsdata.GetDouble("amtDecimal");
                    this.UserAction.totalAmount = sfsdata.GetDouble("totAmtDecimal");
                    // GetSeatId returns 0 when the player holds no occupied or reserved seat, and
                    // the positive-seat check below then skips the chip update.
                    this.UserAction.seatId = this.GetSeatId(this.UserAction.playerId);
                    WriteToFile(LogTags.USER_ACTION, methodName: "GameModel.UserAction", message: $"playerId:{this.UserAction.playerId},Action:{this.UserAction.Action},totalAmount:{this.UserAction.totalAmount},seatId{this.UserAction.seatId}", RoomName: RoomName);
                    if (this.GameTimer != null)
                    {
                        this.GameTimer.Dispose();
                        this.GameTimer = null;
                    }
                    if (this.TimeBankTimer != null)
                    {
                        this.TimeBankTimer.Dispose();
                        this.TimeBankTimer = null;
                    }
                    if (this.GetSeatId(this.UserAction.playerId) > 0)
                    {
                        // For an all-in bet or raise, the action's total amount becomes that
                        // seat's chips in game.
                        if (this.UserAction.Action == ((int)poker.TableAction.BETALL_IN) || this.UserAction.Action == ((int)poker.TableAction.RAISEALL_IN))
                        {
                            this.ChipsInGame.AddOrUpdate(this.GetSeatId(this.UserAction.playerId), UserAction.totalAmount, (keys, oldvalue) => this.UserAction.totalAmount);
                        }
                    }
                    this.CurrentTurnPlayerId = 0;
                    this.IsMyTurn = false;
                    this.allinSeekbarPosition = 0;
                    this.manualKeypadEntry = 0;

                    // The player id must be positive and match the local player, so an action
                    // carrying id 0 never marks the local player as folded.
                    if ((this.UserAction.playerId > 0 && this.UserAction.playerId == GlobalApp.Current.GetMyPlayerId) && this.UserAction.Action == (int)poker.TableAction.FOLD)
                    {
                        this.IsMeFolded = true;
                    }
                    break;
                case SFSGameResponseTypes.AllowTakeSeat:
                    this.TakeSeat = new TakeSeat();
                    // The buy-in rules arrive as a JSON string under EnforceBuyInData.
                    this.TakeSeat.asWaiting = sfsdata.GetBool("asWaiting");
                    string daEnforceBuyInData = sfsdata.GetUtfString("EnforceBuyInData");
                    this.TakeSeat.enforceBuyInData = JsonConvert.DeserializeObject<global::poker.EnforceBuyInData>(daEnforceBuyInData);

                    this.TakeSeat.roomName = sfsdata.GetUtfString("roomName");
                    this.TakeSeat.seatId = sfsdata.GetInt("seatId");
                    break;
                case SFSGameResponseTypes.PlayerInfo:
                    this.playerDetails = new BlockingCollection<poker.PlayerDetails>();
                    string playerInfo = sfsdata.GetUtfString("playersInfo");
                    this.playerInfo = JsonConvert.DeserializeObject<poker.PlayersInfo>(playerInfo);
                    try
                    {
                        this.playerDetails = this.playerInfo.playerInfoList.ToConcurrentListNew();
                        // Counts entries that are not both away and sitting out. When there are at
                        // least two, the game is flagged as restarting and the cards as dealt.
                        if (this.playerDetails.Where(p => !p.away || !p.sittingOut).Count() >= 2)
                        {
                            IsGameRestart = true;
                            this.IsCardDealt = true;
                        }
                    }
                    catch (Java.Lang.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message + "GameModel");
                    }
                    break;
                case SFSGameResponseTypes.PlayerActionChoice:
                    string playerActionChoice = sfsdata.GetUtfString("PlayerActionChoices");
                    this.playerActionChoice = JsonConvert.DeserializeObject<poker.PlayerActionChoices>(playerActionChoice);
                    if (this.playerActionChoice.turnTime != 0)
                    {
                        this.TurnTime = this.playerActionChoice.turnTime;
                    }
                    break;

                case SFSGameResponseTypes.BlindsResponse:
                    this.blindsResponse = new MonoPoker.Priridor.entities.Blinds();
                    this.blindsResponse.SmallBlind = sfsdata.GetDouble("sbDecimal");
                    this.blindsResponse.BigBlind = sfsdata.GetDouble("bbDecimal");
                    // Because the blinds inside roomInfo are overwritten, later readers of
                    // roomInfo see the new blind level.
                    this.roomInfo.smallBlindDecimal = this.blindsResponse.SmallBlind;
                    this.roomInfo.bigBlindDecimal = this.blindsResponse.BigBlind;
                    break;
                case SFSGameResponseTypes.GameInfo:
                    string gameInfo = sfsdata.GetUtfString("gameinfo");
                    this.gameInfo = JsonConvert.DeserializeObject<poker.GameInfo>(gameInfo);
                    // The total pot is also kept separately in TotalPotONGameinfo.
                    TotalPotONGameinfo = this.gameInfo.totalPotDecimal;
                    if (sfsdata.ContainsKey("isPrevHandEnabled"))
                    {
                        this.isPreviousHandEnabled = sfsdata.GetBool("isPrevHandEnabled");
                    }
                    if (sfsdata.ContainsKey("isLeaveFromNextHand"))
                    {
                        this.isLeaveSeatRequested = sfsdata.GetBool("isLeaveFromNextHand");
                    }
                    if (sfsdata.ContainsKey("userPreferences"))
                    {
                        // The user preferences go into the static UserPrefrences store, which is
                        // shared beyond this model. The sound, vibration and hand-strength
                        // settings are also mirrored into this model's own properties.
                        GlobalUserPrefrences gsp = JsonConvert.DeserializeObject<GlobalUserPrefrences>(sfsdata.GetUtfString("userPreferences"));
                        UserPrefrences.AutoMuck = gsp.autoMuck;
                        UserPrefrences.AVTARNAME = gsp.avtarName;
                        UserPrefrences.FourColorDeck = gsp.fourColorDeck;
                        UserPrefrences.HideEmptyTables = gsp.hideEmptyTables;
                        UserPrefrences.HideFullTables = gsp.hideFullTables;
                        UserPrefrences.ISAUTOPOSTBB = gsp.autoPostBB;
                        UserPrefrences.IsConfigView = gsp.isConfigView;
                        bool showHandStrength = gsp.showHandStrength;
                        UserPrefrences.ISSHOWHANDSTRENGTH = showHandStrength;
                        ShowHandStrength = showHandStrength;
                        bool vibrateMode = gsp.vibrateMode;
                        UserPrefrences.ISVIBRATEENABLED = vibrateMode;
                        IsVibrateMode = vibrateMode;
                        UserPrefrences.SHOWHANDRANKING = gsp.showHandRanking;
                        bool soundMute = gsp.soundMute;
                        UserPrefrences.SOUNDMUTE = soundMute;
                        IsSoundMute = soundMute;
                        UserPrefrences.seatId2Table = gsp.seatId2Table;
                        UserPrefrences.seatId4Table = gsp.seatId4Table;
                        UserPrefrences.seatId8Table = gsp.seatId8Table;
                        UserPrefrences.seatId6Table = gsp.seatId6Table;
                        UserPrefrences.seatId9Table = gsp.seatId9Table;
                        // The stored preference for this table size decides
                        // IsSeatPreferencesEnabled, where a stored seat of 0 means no preference.
                        // Sizes other than 9, 8, 6, 4 and 2 leave the flag as it was.
                        if (roomInfo.players.Equals(9))
                            IsSeatPreferencesEnabled = UserPrefrences.seatId9Table == 0 ? false : true;
                        else if (roomInfo.players.Equals(8))
                            IsSeatPreferencesEnabled = UserPrefrences.seatId8Table == 0 ? false : true;
                        else if (roomInfo.players.Equals(6))
                            IsSeatPreferencesEnabled = UserPrefrences.seatId6Table == 0 ? false : true;
                        else if (roomInfo.players.Equals(4))
                            IsSeatPreferencesEnabled = UserPrefrences.seatId4Table == 0 ? false : true;
                        else if (roomInfo.players.Equals(2))
                            IsSeatPreferencesEnabled = UserPrefrences.seatId2Table == 0 ? false : true;

                        if (IsSeatPreferencesEnabled)
                        {
                            // Example: a 6-seat room with seatId6Table 3 enables preferences and
                            // sets currentUserPreferenceSeatId to 3. With seatId6Table 0 the flag
                            // is false and the id becomes 0.
                            if (roomInfo.players.Equals(9))
                                currentUserPreferenceSeatId = UserPrefrences.seatId9Table;
                            else if (roomInfo.players.Equals(8))
                                currentUserPreferenceSeatId = UserPrefrences.seatId8Table;
                            else if (roomInfo.players.Equals(6))
                                currentUserPreferenceSeatId = UserPrefrences.seatId6Table;
                            else if (roomInfo.players.Equals(4))
                                currentUserPreferenceSeatId = UserPrefrences.seatId4Table;
                            else if (roomInfo.players.Equals(2))
                                currentUserPreferenceSeatId = UserPrefrences.seatId2Table;
                        }
                        else
                        {
                            currentUserPreferenceSeatId = 0;
                        }
                        // Set whenever preferences arrive, whether or not a preferred seat exists.
                        enableDisablePreferenceTab = true;
                    }

                    if (sfsdata.ContainsKey("rebuyThreshold"))
                    {
                        rebuyThreshold = sfsdata.GetInt("rebuyThreshold");
                    }
                    if (sfsdata.ContainsKey("rebuyNx"))
                    {
                        rebuyNx = sfsdata.GetInt("rebuyNx");
                    }
                    if (sfsdata.ContainsKey("siLimit"))
                    {
                        // siLimit sets both the limit and the remaining count, so each GameInfo
                        // carrying the key refills the allowance.
                        var sendItemCount = sfsdata.GetInt("siLimit");
                        this.sendItemLimit = sendItemCount;
                        this.sendItemLeftCount = sendItemCount;
                    }

                    if (sfsdata.ContainsKey("bountyCount"))
                    {
                        this.BountyCount = sfsdata.GetInt("bountyCount");
                    }

                    if (sfsdata.ContainsKey("bountyAmount"))
                    {
                        this.BountyAmount = sfsdata.GetInt("bountyAmount");
                    }

                    // Cleared first, so a GameInfo without the key turns it off.
                    lsnh = false;
                    if (sfsdata.ContainsKey("lsnh"))
                    {
                        lsnh = sfsdata.GetBool("lsnh");
                    }
                    break;

                case SFSGameResponseTypes.BountyUpdate:

                    if (sfsdata.ContainsKey("bountyCount"))
                    {
                        this.BountyCount = sfsdata.GetInt("bountyCount");
                    }

                    if (sfsdata.ContainsKey("bountyAmount"))
                    {
                        this.BountyAmount = sfsdata.GetInt("bountyAmount");
                    }
                    break;
                case SFSGameResponseTypes.GameStart:
                    // StartTime holds the gamestart_timer value. IsAddOnCancelled is cleared so
                    // that UpdateMySeat can again send a manual add-on request.
                    this.gameStart = new GameStartEntity();
                    this.gameStart.StartTime = sfsdata.GetInt("gamestart_timer");
                    this.gameStart.RoundId = sfsdata.GetInt("roundId");
                    IsAddOnCancelled = false;

                    break;
                case SFSGameResponseTypes.GameStarted:
                    // A started hand also ends any break: DisposeBreakTimer disposes AddOnTimeLeft
                    // and clears breakTimeEntity.
                    this.RoundId = sfsdata.GetInt("roundId");
                    this.IsGameRestart = true;
                    enableDisablePreferenceTab = true;
                    IsAddOnCancelled = false;
                    IsNewGameStart = true;
                    DisposeBreakTimer();
                    break;
                case SFSGameResponseTypes.WinnerInfo:
                    string winnerInfo = sfsdata.GetUtfString("WinnerInfo");
                    this.winnerInfo = JsonConvert.DeserializeObject<poker.WinnerInfo>(winnerInfo);
                    // All four collections are replaced before they are filled, so nothing from
                    // the previous hand's result remains.
                    this.winnerList = new BlockingCollection<poker.Winner>();
                    this.cardList = new BlockingCollection<common.Card>();
                    this.holeCardList = new BlockingCollection<common.Card>();
                    this.playerRankingList = new BlockingCollection<poker.PlayerRanking>();

                    try
                    {
                        // Copies the server's winners and rankings in their received order. This
                        // catch covers only Java.Lang.Exception.
                        for (int z = 0; z < this.winnerInfo.winnerList.Count; z++)
                        {
                            poker.Winner w = this.winnerInfo.winnerList[z];
                            this.winnerList.Add(w);
                        }
                        for (int r = 0; r < this.winnerInfo.playerRankingList.Count; r++)
                        {
                            poker.PlayerRanking pr = this.winnerInfo.playerRankingList[r];
                            this.playerRankingList.Add(pr);
                        }
                    }
                    catch (Java.Lang.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message + "GameModel");
                    }
                    if (this.winnerList != null)
                    {
                        // Each winner is matched to the first ranking with the same playerId, and
                        // that ranking's rank, kicker and hole cards are gathered. i grows only on
                        // a match, so with two winners where only one has a ranking, Ranks holds
                        // one name followed by null.
                        this.Ranks = new string[this.winnerList.Count];
                        int i = 0;
                        foreach (poker.Winner item in this.winnerList)
                        {
                            foreach (poker.PlayerRanking playerRanking in this.playerRankingList)
                            {
                                if (playerRanking.playerId == item.playerId)
                                {
                                    // Overwritten for each matched winner, so it ends with the
                                    // last winner's rank name.
                                    this.RankName = playerRanking.rank.name.ToString();
                                    try
                                    {
                                        foreach (var item1 in playerRanking.rankCards)
                                        {
                                            this.cardList.Add(item1);
                                        }
                                        foreach (var item2 in playerRanking.kickerCards)
                                        {
                                            this.cardList.Add(item2);
                                        }

                                    }
                                    catch (Java.Lang.Exception ex)
                                    {
                                        LogManager.WriteToFile(ex.Message + "GameModel");
                                    }

                                    try
                                    {
                                        foreach (var cardItem in playerRanking.holeCards.holeCards)
                                        {
                                            this.holeCardList.Add(cardItem);
                                        }
                                    }
                                    catch (Java.Lang.Exception ex)
                                    {
                                        LogManager.WriteToFile(ex.Message + "GameModel");
                                    }



                                    this.Ranks[i] = RankName;
                                    i++;
                                    break;
                                }
                            }
                        }
                    }

                    try
                    {
                        this.cardList = this.cardList.RemoveRepeatElement<common.Card>();//remove duplicate element
                    }
                    catch (Java.Lang.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message + "GameModel");
                    }

                    break;

                case SFSGameResponseTypes.SitOut:
                    // Logs the raw response values before they are copied.
                    WriteToFile(LogTags.SITOUT, methodName: "GameModel", message: $"playerId:{sfsdata.GetInt("playerId")},isSitout:{sfsdata.GetBool("isSitout")},isRequested:{sfsdata.GetBool("isRequested")},isEliminated:{sfsdata.GetBool("isEliminated")},isSitoutNextBB:{sfsdata.GetBool("isSitoutNextBB")}", RoomName: RoomName);
                    int myPlayerId = GlobalApp.Current.GetMyPlayerId;
                    this.sitOutEntity = new SitOutEntity();
                    this.sitOutEntity.PlayerId = sfsdata.GetInt("playerId");
                    this.sitOutEntity.IsSitOut = sfsdata.GetBool("isSitout");
                    this.sitOutEntity.IsRequested = sfsdata.GetBool("isRequested");
                    this.sitOutEntity.IsEliminated = sfsdata.GetBool("isEliminated");
                    this.sitOutEntity.IsSitoutNextBB = sfsdata.GetBool("isSitoutNextBB");
                    // These two come from every SitOut response, for any player.
                    this.IsEnableSitoutButton = sfsdata.GetBool("enableSitoutButton");
                    this.SitoutTimer = sfsdata.GetInt("timer");
                    WriteToFile(LogTags.SITOUT, methodName: "GameModel", message: $"IsEnableSitoutButton:{IsEnableSitoutButton},SitoutTimer:{SitoutTimer},isSitoutNextBB:{sfsdata.GetBool("isSitoutNextBB")}", RoomName: RoomName);
                    // Only a response about the local player changes the local sit-out flags.
                    if (myPlayerId == this.sitOutEntity.PlayerId)
                    {
                        this.IsSitOutModeActive = this.sitOutEntity.IsSitOut;
                        this.IsSitoutRequested = this.sitOutEntity.IsRequested;
                        this.IsSitoutEliminated = this.sitOutEntity.IsEliminated;
                        this.IsSitoutSitoutNextBB = this.sitOutEntity.IsSitoutNextBB;
                    }
                    // For gameType MTT or STT (compared after trimming), the player's seat object
                    // also gets its isOnSitout updated. roomInfo.gameType must already be set.
                    if (roomInfo.gameType.Trim() == "MTT" || roomInfo.gameType.Trim() == "STT")
                    {
                        SetSitout(playerId: this.sitOutEntity.PlayerId, status: this.sitOutEntity.IsSitOut);
                    }
                    break;
                case SFSGameResponseTypes.TopUpResponse:
                    this.topUpResponse = new TopUpResponse();
                    this.topUpResponse.roomName = sfsdata.GetUtfString("roomName");
                    this.topUpResponse.chipsAdded = sfsdata.GetDouble("chipsAddedDecimal");
                    this.topUpResponse.totalChips = sfsdata.GetDouble("totalChipsDecimal");
                    this.topUpResponse.status = sfsdata.GetUtfString("status");
                    this.topUpResponse.info = sfsdata.GetUtfString("info");
                    break;
                case SFSGameResponseTypes.PlayerAway:
                    this.playerAway = new PlayerAway();
                    // Defaults are set first and then overwritten from the response.
                    this.playerAway.PlayerId = -1;
                    this.playerAway.isAway = false;
                    this.playerAway.isAway = sfsdata.GetBool("isAway");
                    this.playerAway.PlayerId = sfsdata.GetInt("PlayerId");
                    this.playerAway.roomName = sfsdata.GetUtfString("roomName");
                    int mPlayerID = -1;
                    mPlayerID = GlobalApp.Current.GetMyPlayerId;
                    // IsMe is set only when the local player id is known, meaning not -1;
                    // otherwise it keeps the entity's default.
                    if (mPlayerID != -1)
                    {
                        if (this.playerAway.PlayerId == mPlayerID)
                        {
                            this.playerAway.IsMe = true;
                        }
                        else
                        {
                            this.playerAway.IsMe = false;
                        }
                    }

                    break;
                case SFSGameResponseTypes.AllIn:
                    this.allIn = new AllIn();
                    this.allIn.IsAllIn = true;
                    this.allIn.States = sfsdata.GetInt("states");
                    // A states value of 0 is replaced with 3; any other value is kept as received.
                    if (this.allIn.States == 0)
                    {
                        this.allIn.States = 3;
                    }
                    this.IsAllInforPlayers = true;

                    break;
                case SFSGameResponseTypes.ReturnPotMoney:
                    this.returnPotMoney = new ReturnPotMoney();
                    this.returnPotMoney.PotAmount = sfsdata.GetDouble("amountDecimal");
                    this.returnPotMoney.SeatId = sfsdata.GetInt("seatId");
                    this.returnPotMoney.ToBeCreddited = sfsdata.GetBool("toBeCredited");
                    this.returnPotMoney.ChipsLeft = sfsdata.GetDouble("chipsLeftDecimal");
                    this.returnPotMoney.RoomName = sfsdata.GetUtfString("roomName");
                    break;
                case SFSGameResponseTypes.ViptToRealEntity:
                    this.ViptoRealEntity = new VipToRealEntity();
                    this.ViptoRealEntity.IsReturn = sfsdata.GetBool("ret");
                    this.ViptoRealEntity.InGameConversion = sfsdata.GetBool("inGameConversion");
                    break;
                case SFSGameResponseTypes.MttUpdate:
                    this.MttUpdate = new MttUpdateEntity();
                    this.MttUpdate.Rank = sfsdata.GetInt("rank");
                    this.MttUpdate.AvgChipStack = sfsdata.GetInt("avgChip");
                    this.MttUpdate.PlayersRemain = sfsdata.GetInt("pRemain");
                    if (sfsdata.ContainsKey("breakTime"))
                    {
                        this.MttUpdate.BreakTime = sfsdata.GetUtfString("breakTime");
                    }
                    break;
                case SFSGameResponseTypes.AnteTaken:
                    this.AnteTaken = new AnteTakenEntity();
                    this.AnteTaken.Amount = sfsdata.GetInt("amount");
                    break;
                case SFSGameResponseTypes.RebuyChipInfo:
                    this.GameRebuyChipsInfo = new GameRebuyChipInfoEntity();
                    var gamerebuy = sfsdata.GetUtfString("RebuyChipInfo");
                    // The chip info arrives as a JSON string and is deserialized into
                    // mtt.RebuyChipInfo.
                    this.GameRebuyChipsInfo.GameRebuyChipsInfo = JsonConvert.DeserializeObject<mtt.RebuyChipInfo>(gamerebuy);
                    // The add-on countdown from the chip info also drives FinalAddOnSeconds.
                    FinalAddOnSeconds = this.GameRebuyChipsInfo.GameRebuyChipsInfo.countDown;
                    this.GameRebuyChipsInfo.OpenPopUp = sfsdata.GetBool("openPopup");
                    if (sfsdata.ContainsKey("chips"))
                    {
                        this.GameRebuyChipsInfo.chipBalance = sfsdata.GetSFSArray("chips");
                    }
                    break;
                case SFSGameResponseTypes.MttRebuyTimer:
                    this.MttRebuyTimer = new RebuyTimeEntity();
                    // The remaining time is corrected for delivery delay. The timestamp difference
                    // divided by 1000 is truncated and subtracted when it is above 0.5. Example:
                    // timeLeft 30 with a difference of 2.7 gives 28; 0.7 gives 30, since (int)0.7
                    // is 0; 0.4 skips the correction.
                    double serverTimeDiff = 0;
                    int timer = 0;
                    if (sfsdata.ContainsKey("timestamp"))
                    {
                        serverTimeDiff = Utility.DifferenceServerTimeNTimestamp(sfsdata.GetUtfString("timestamp")) / 1000;
                    }
                    if (serverTimeDiff > 0.5)
                    {
                        timer = sfsdata.GetInt("timeLeft") - (int)(serverTimeDiff);
                    }
                    else
                    {
                        timer = sfsdata.GetInt("timeLeft");
                    }
                    this.MttRebuyTimer.TimeLeft = timer;
                    this.MttRebuyTimer.IsAddOn = sfsdata.GetBool("isAddon");
                    break;
                case SFSGameResponseTypes.MttRebuySuccessUsers:
                    this.RebuySucessUsers = new RebuySuccessListEntity();
                    this.RebuySucessUsers.RebuyPlayerId = sfsdata.GetIntArray("rebuySuccessUserList");
                    this.RebuySucessUsers.AddOnFlags = sfsdata.GetBoolArray("addonFlagList");
                    // RebuySeatId is a parallel array holding one seat id per player id, from
                    // GetSeatId. A player not found at the table gets 0.
                    if (this.RebuySucessUsers.RebuyPlayerId != null)
                    {
                        this.RebuySucessUsers.RebuySeatId = new int[this.RebuySucessUsers.RebuyPlayerId.Length];
                        for (int i = 0; i < this.RebuySucessUsers.RebuyPlayerId.Length; i++)
                        {
                            this.RebuySucessUsers.RebuySeatId[i] = this.GetSeatId(this.RebuySucessUsers.RebuyPlayerId[i]);
                        }
                    }

                    break;
                case SFSGameResponseTypes.SttWinner:
                    try
                    {
                        // When an SttEndingInfo message is present, only that message is kept and
                        // the winner list is left as it was. Otherwise the winners are
                        // deserialized, null entries are skipped and ChipTypeList is filled.
                        sttMsg = string.Empty;
                        if (sfsdata.ContainsKey("SttEndingInfo"))
                        {
                            sttMsg = sfsdata.GetUtfString("SttEndingInfo");
                        }
                        else
                        {
                            string sttwinnerInfo = sfsdata.GetUtfString("SttWinnerInfo");
                            this.sttWinnerInfo = JsonConvert.DeserializeObject<poker.SttWinnerInfo>(sttwinnerInfo);
                            this.winnerList = new BlockingCollection<poker.Winner>();
                            for (int z = 0; z < this.sttWinnerInfo.winnerList.Count; z++)
                            {
                                if (this.sttWinnerInfo.winnerList[z] != null)
                                {
                                    poker.Winner w = this.sttWinnerInfo.winnerList[z];
                                    this.winnerList.Add(w);
                                }
                            }
                            ChipTypeList = sfsdata.GetUtfStringArray("cTypeList");
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message);
                    }
                    break;
                case SFSGameResponseTypes.SttLooser:
                    try
                    {
                        // A losing player receives only the ending message.
                        sttMsg = sfsdata.GetUtfString("SttEndingInfo");
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message);
                    }
                    break;

                case SFSGameResponseTypes.Muck:
                    this.MuckTease = new MuckTeaseEntity();
                    this.MuckTease.TimeLeft = sfsdata.GetInt("timeLeft");
                    // MuckTeaseValue tells the three prompts apart: 1 for Muck, 2 for Tease and 3
                    // for Rabbit.
                    this.MuckTease.MuckTeaseValue = 1;
                    break;
                case SFSGameResponseTypes.Tease:
                    this.MuckTease = new MuckTeaseEntity();
                    this.MuckTease.TimeLeft = sfsdata.GetInt("timeLeft");
                    this.MuckTease.MuckTeaseValue = 2;
                    // IsRabbit is nullable and stays null when the key is absent, so a received
                    // false and a missing key can be told apart.
                    if (sfsdata.ContainsKey("israbbit"))
                    {
                        MuckTease.IsRabbit = sfsdata.GetBool("israbbit");
                    }
                    else
                    {
                        MuckTease.IsRabbit = null;
                    }
                    break;
                case SFSGameResponseTypes.Rabbit:
                    this.MuckTease = new MuckTeaseEntity();
                    this.MuckTease.TimeLeft = sfsdata.GetInt("timeLeft");
                    this.MuckTease.MuckTeaseValue = 3;
                    if (sfsdata.ContainsKey("israbbit"))
                    {
                        MuckTease.IsRabbit = sfsdata.GetBool("israbbit");
                    }
                    else
                    {
                        MuckTease.IsRabbit = null;
                    }
                    break;
                case SFSGameResponseTypes.RentryChipInfo:
                    this.ReentryChipinfo = new RentryChipInfo();
                    var rentrychips = sfsdata.GetUtfString("ReEntryChipInfo");
                    this.ReentryChipinfo.reEntryChipInfo = JsonConvert.DeserializeObject<mtt.ReEntryChipInfo>(rentrychips);
                    if (sfsdata.ContainsKey("entryChipValidationMap"))
                    {
                        // Here the validation map is deserialized into mtt.EntryChipValidation and
                        // its inner dictionary is taken. The RoomInfo case, by contrast, reads the
                        // JSON directly as a dictionary.
                        Dictionary<string, mtt.EntryChipAndStatus> entryChipValidationMapOfHighsUpdate = JsonConvert.DeserializeObject<mtt.EntryChipValidation>(sfsdata.GetUtfString("entryChipValidationMap")).entryChipValidationMap;

                        if (entryChipValidationMapOfHighsUpdate != null)
                        {
                            // OfType drops any null values in the map.
                            this.ReentryChipinfo.MttEntryChipAndStatus = System.Linq.Enumerable.ToList(entryChipValidationMapOfHighsUpdate.Values.OfType<mtt.EntryChipAndStatus>());
                        }
                    }
                    if (sfsdata.ContainsKey("realBal"))
                    {
                        ReentryChipinfo.realBal = sfsdata.GetDouble("realBal");
                    }
                    if (sfsdata.ContainsKey("vipBal"))
                    {
                        ReentryChipinfo.vipBal = sfsdata.GetDouble("vipBal");
                    }
                    if (sfsdata.ContainsKey("Freeroll"))
                    {
                        ReentryChipinfo.Freeroll = sfsdata.GetDouble("Freeroll");
                    }
                    else
                    {
                        // -1 marks a missing Freeroll key, which keeps it apart from a real zero
                        // balance.
                        ReentryChipinfo.Freeroll = -1;
                    }
                    if (sfsdata.ContainsKey("balMap"))
                    {
                        // balMap arrives as a JSON object of string keys and double balances.
                        ReentryChipinfo.balList = JsonConvert.DeserializeObject<Dictionary<string, double>>(sfsdata.GetUtfString("balMap"));
                    }
                    break;
                case SFSGameResponseTypes.CPTime:
                    this.cpTimeEntity = new CPTimeEntity();
                    double time = 0;
                    int val = 0;

                    if (sfsdata.ContainsKey("timestamp"))
                    {
                        // Uses the same delay correction as MttRebuyTimer: cpTime 20 with a
                        // timestamp difference of 1.9 gives 19.
                        time = Utility.DifferenceServerTimeNTimestamp(sfsdata.GetUtfString("timestamp")) / 1000;
                    }
                    if (time > 0.5)
                    {
                        val = sfsdata.GetInt("cpTime") - (int)(time);
                    }
                    else
                    {
                        val = sfsdata.GetInt("cpTime");
                    }
                    this.cpTimeEntity.CPTime = val;
                    this.cpTimeEntity.IsDiscardButtonVisible = sfsdata.GetBool("showDiscardButton");
                    this.CpTime = this.cpTimeEntity.CPTime;
                    // The inner if has no braces and belongs to this one. The CP timer flag is
                    // raised only for a seated player whose status is INACTIVE or ACTIVE_POST_BB,
                    // and it is never lowered here.
                    if (this.IsTakeSeat)
                        if (this.myPlayingStatus == PlayingStatus.INACTIVE || this.myPlayingStatus == PlayingStatus.ACTIVE_POST_BB)
                        {
                            this.IsCpTimerRunning = true;
                        }
                    // The turn timers stop when the CP phase begins.
                    if (this.GameTimer != null)
                    {
                        this.GameTimer.Dispose();
                        this.GameTimer = null;
                    }
                    if (this.TimeBankTimer != null)
                    {
                        this.TimeBankTimer.Dispose();
                        this.TimeBankTimer = null;
                    }
                    break;
                case SFSGameResponseTypes.CPDiscardCard:
                    this.disCardedEntity = new CPDiscardedCardEntity();
                    this.MyPlayerID = GlobalApp.Current.GetMyPlayerId;
                    this.disCardedEntity.PlayerId = sfsdata.GetInt("playerId");
                    // The discarded card string is kept only for the local player, while every
                    // reporting player id is recorded below.
                    if (this.disCardedEntity.PlayerId == this.MyPlayerID && this.MyPlayerID > 0)
                    {
                        this.disCardedEntity.DiscardedCard = sfsdata.GetUtfString("discardedCard");
                        this.MyDiscardedString = this.disCardedEntity.DiscardedCard;
                    }
                    this.disCardedPlayerIds.AddOrUpdate(this.disCardedEntity.PlayerId, true, (key, oldValue) => true);
                    break;
                case SFSGameResponseTypes.CPSelecCard:

                    this.selectedCardEntity = new CPSelectedCardEntity();
                    // playerId is optional and keeps the entity's default when it is missing.
                    if (sfsdata.ContainsKey("playerId"))
                    {
                        this.selectedCardEntity.PlayerId = sfsdata.GetInt("playerId");
                    }
                    this.selectedCardEntity.SelectedCard = sfsdata.GetUtfString("selectedCard");
                    break;

                case SFSGameResponseTypes.PREVIOUSHANDDETAILS:
                    this.previousHandDetails = new PreviousHandDetails();
                    if (sfsdata.ContainsKey("communityCards"))
                    {
                        // Card strings are lowercased before they are stored.
                        this.previousHandDetails.communityCards = sfsdata.GetUtfString("communityCards").ToLower();
                    }
                    if (sfsdata.ContainsKey("dealerChat"))
                    {
                        this.previousHandDetails.dealerChat = sfsdata.GetUtfString("dealerChat");
                    }
                    if (sfsdata.ContainsKey("discardedCard"))
                    {
                        this.previousHandDetails.discardedCard = sfsdata.GetUtfString("discardedCard").ToLower();
                    }
                    if (sfsdata.ContainsKey("muckPlayers"))
                    {
                        this.previousHandDetails.muckPlayers = sfsdata.GetUtfString("muckPlayers");
                    }
                    if (sfsdata.ContainsKey("myHolecards"))
                    {
                        this.previousHandDetails.myHolecards = sfsdata.GetUtfString("myHolecards").ToLower();
                    }
                    if (sfsdata.ContainsKey("totalPotDecimal"))
                    {
                        this.previousHandDetails.totalPotDecimal = sfsdata.GetDouble("totalPotDecimal");
                    }
                    if (sfsdata.ContainsKey("myAnonymousName"))
                    {
                        this.previousHandDetails.myAnonymousName = sfsdata.GetUtfString("myAnonymousName");
                    }
                    break;
                case SFSGameResponseTypes.RebuyAddonDisable:
                    if (sfsdata.ContainsKey("disableAddon"))
                    {
                        var endisedAddon = sfsdata.GetBool("disableAddon");
                        this.isRebuyEnabled = this.isAddonEnabled = endisedAddon;
                    }
                    break;
                case SFSGameResponseTypes.TableMessage:
                    this.handForHandMessage = sfsdata.GetUtfString("msg");
                    break;
                case SFSGameResponseTypes.DealInfo:
                    try
                    {
                        string dealInfo = sfsdata.GetUtfString("dealInfo");
                        dealInfoResponse = new MttDealInfo();
                        // The MttDealInfo created just above is replaced by the deserialized one.
                        dealInfoResponse = JsonConvert.DeserializeObject<MttDealInfo>(dealInfo);
                        if (sfsdata.ContainsKey("timestamp"))
                        {
                            var serverTimeDifference = Utility.DifferenceServerTimeNTimestamp(sfsdata.GetUtfString("timestamp")) / 1000;
                            // serverTime is set only for a positive delay. Convert.ToInt32 rounds
                            // to the nearest integer with ties to even, so 3.6 gives 4 and 2.5
                            // gives 2.
                            if (serverTimeDifference > 0)
                            {
                                dealInfoResponse.serverTime = Convert.ToInt32(serverTimeDifference);
                            }
                        }
                        // DealMakingTimerCounter restarts from 0 for each new deal info.
                        DealMakingTimerCounter = 0;
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message);
                    }
                    break;

                case SFSGameResponseTypes.DealSwitchStatus:
                    try
                    {
                        DealSwitchStatus = new MttDealSwitchStatus();
                        DealSwitchStatus.total = sfsdata.GetInt("total");
                        DealSwitchStatus.requestedPlayers = sfsdata.GetIntArray("requestedPlayers");
                        DealSwitchStatus.dealSuccess = sfsdata.GetBool("dealSuccess");
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message);
                    }
                    break;

                case SFSGameResponseTypes.DealStatus:
                    // A DealStatus response can arrive before any DealInfo. An empty MttDealInfo
                    // is created so the status fields have somewhere to go.
                    if (dealInfoResponse == null)
                    {
                        dealInfoResponse = new MttDealInfo();
                    }

                    try
                    {
                        dealInfoResponse.dealStatus = sfsdata.GetInt("dealStatus");
                        string playerStatusmap = sfsdata.GetUtfString("playerStatusMap");
                        dealInfoResponse.playerStatusMap = JsonConvert.DeserializeObject<Dictionary<string, int>>(playerStatusmap);
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.WriteToFile(ex.Message);
                    }
                    break;
                // These response types change nothing in the model.
                case SFSGameResponseTypes.HoleCards:
                case SFSGameResponseTypes.CommunityCards:
                case SFSGameResponseTypes.PotInfo:
                case SFSGameResponseTypes.DealerInfo:
                case SFSGameResponseTypes.DealerChat:
                case SFSGameResponseTypes.DealerChatOnGameInfo:
                case SFSGameResponseTypes.PlayerTimeOutCount:
                case SFSGameResponseTypes.AutoMuck:
                    break;
            }
        }


        /// <summary>
        /// Refreshes the local player's state from Seats, and does nothing when the local player id
        /// is not positive. When the player is seated, it copies bet, status, name, fold, all-in
        /// and permission flags, and in rebuy rooms it may send add-on or rebuy requests. When the
        /// player is not seated, it clears the seat preferences and auto flags.
        /// </summary>
        private void UpdateMySeat()
        {
            this.MyPlayerID = GlobalApp.Current.GetMyPlayerId;
            if (this.MyPlayerID > 0)
            {
                WriteToFile(LogTags.GAMESEAT, methodName: "UpdateMySeat", message: $"My Player Id : {MyPlayerID}", RoomName: RoomName);
                // Seated means an occupied seat that carries the local player id.
                if (this.Seats.Any(a => a.occupied && a.playerId == this.MyPlayerID))
                {
                    WriteToFile(LogTags.SEATINFO, methodName: "UpdateMySeat", message: $"IsTakeSeat IsTakeSeat IsTakeSeat : {IsTakeSeat}", RoomName: RoomName);
                    // A switch from unseated to seated raises the rotation flag.
                    if (!IsTakeSeat)
                        this.isSeatRotationOnGameSeat = true;

                    WriteToFile(LogTags.GAMESEAT, methodName: "UpdateMySeat", message: "Sitted", RoomName: RoomName);
                    WriteToFile(LogTags.GAMESEAT, methodName: "UpdateMySeat isSeatRotationOnGameSeat : " + isSeatRotationOnGameSeat.ToString(), message: "Sitted", RoomName: RoomName);
                    this.IsTakeSeat = true;
                    this.WaitListCount = 0;
                    poker.Seat myseat = this.Seats.Where(a => a.occupied && a.playerId == this.MyPlayerID).FirstOrDefault();
                    this.myCurrentRoundPotAmount = myseat.betDecimal;
                    // The seat's playing int is cast straight to PlayingStatus.
                    this.myPlayingStatus = (PlayingStatus)myseat.playing;
                    this.MyPlayerName = myseat.playerName.Length > 10 ? myseat.playerName.Substring(0, 10) : myseat.playerName;
                    WriteToFile(LogTags.GAMESEAT, methodName: "UpdateMySeat", message: $"playerName:{MyPlayerName},myPlayingStatus:{myPlayingStatus}", RoomName: RoomName);
                    this.IsMeFolded = myseat.folded;
                    this.WentAllIn = myseat.allIn;
                    this.isAddonEnabled = myseat.isAddOnAllowed;
                    this.isRebuyEnabled = myseat.isRebuyAllowed;
                    // Each seat refresh clears the instant rebuy request flag.
                    this.isInstantRebuyRequest = false;
                    if (IsRebuy)
                    {
                        WriteToFile(LogTags.GAMESEAT, methodName: "UpdateMySeat", message: $"isOfferedAddon : {myseat.isOfferedAddon} , isOfferedRebuy : {myseat.isOfferedRebuy} , IsAddOnCancelled:{IsAddOnCancelled}", RoomName: RoomName);

                        // When an add-on is offered and auto add-on is on, the automatic request
                        // is sent once and marked as sent. Otherwise the manual Final-AddOn
                        // request is sent, unless the player cancelled, the final add-on button is
                        // already shown, or an automatic request was already sent.
                        if (myseat.isOfferedAddon)
                        {
                            //Auto Addon
                            if (autoAddonChecked && !isAutoAddonRequestSend)
                            {
                                isAutoAddonRequestSend = true;
                                isShowAddonRunningOnAnotherTableMsg = true;
                                isAddOnPopupRequest = true;
                                GameController.Current.SendAutoAddOnRebuyRequest(roomInfo.roomName, true, true, false);
                            }
                            else
                            {
                                if (!IsAddOnCancelled && !ShowFinalAddOnButton && !isAutoAddonRequestSend)
                                {
                                    isShowAddonRunningOnAnotherTableMsg = false;
                                    isAddOnPopupRequest = false;
                                    GameController.Current.SendRebuyAddonRequests("Final-AddOn", roomInfo.roomName, false);
                                }
                            }
                        }
                        // Auto add-on cannot stay ticked when the seat does not allow add-on.
                        if (!isAddonEnabled && autoAddonChecked)
                        {
                            autoAddonChecked = false;
                        }

                        // When a rebuy is offered and allowed, auto rebuy takes priority over auto
                        // rebuy Nx. In every other case a manual Rebuy request is sent.
                        if (myseat.isOfferedRebuy)
                        {
                            //Auto Rebuy
                            if (autoRebuyChecked && isRebuyEnabled)
                            {
                                GameController.Current.SendAutoAddOnRebuyRequest(roomInfo.roomName, false, false, false);
                            }
                            else if (autoRebuyNxChecked && isRebuyEnabled)
                            {
                                GameController.Current.SendAutoAddOnRebuyRequest(roomInfo.roomName, false, false, true);
                            }
                            else
                            {
                                GameController.Current.SendRebuyAddonRequests("Rebuy", roomInfo.roomName, false);
                            }
                        }

                    }
                    // Both auto rebuy flags are cleared when rebuy is not allowed, whether or not
                    // the room supports rebuy.
                    if (!isRebuyEnabled)
                    {
                        if (autoRebuyChecked || autoRebuyNxChecked)
                        {
                            autoRebuyChecked = false;
                            autoRebuyNxChecked = false;
                        }
                    }
                    // Two or more occupied seats set the min-player message flag.
                    if (this.Seats.Where(a => a.occupied == true).Count() > 1)
                    {
                        this.ShowMinPlayerMsg = true;
                    }
                }
                else
                {
                    WriteToFile(LogTags.SEATINFO, methodName: "UpdateMySeat", message: $"---IsTakeSeat IsTakeSeat IsTakeSeat : {IsTakeSeat}", RoomName: RoomName);
                    // A switch from seated to unseated raises the rotation flag.
                    if (IsTakeSeat)
                        this.isSeatRotationOnGameSeat = true;

                    // Leaving the seat discards the session and last-seated preferences and every
                    // auto choice.
                    this.SessionSeatPreferenceID = 0;
                    lastSeatedPreferenceSeatId = 0;
                    IsTakeSeat = false;
                    this.autoAddonChecked = false;
                    this.autoRebuyChecked = false;
                    this.autoRebuyNxChecked = false;
                    this.isAddonEnabled = false;
                    this.isRebuyEnabled = false;
                    this.lsnh = false;
                }
                // The flag is also set when every seat is empty: in a 6-seat room, six unoccupied
                // seats match roomInfo.players.
                if (this.Seats.Where(a => a.occupied == false).Count() == roomInfo.players)
                {
                    this.ShowMinPlayerMsg = true;
                }
            }
        }

        //player who has chips in game may get fold too
        public bool IsMePlaying { get; set; }

        public void DisplayChipsInGame(LogTags logTag, string methodName)
        {
            return;
        }

        public void DisplaySeatMoney(LogTags logTag, string methodName)
        {
            return;
        }
        public void DisplaySeatMapping(LogTags logTag, string methodName)
        {
            return;
        }

        /// <summary>
        /// Looks up a player's seat in a snapshot of Seats, matching only occupied or reserved
        /// seats. It returns the seat id as stored there, which is a local id after rotation, or 0
        /// when nothing matches or an error is logged.
        /// </summary>
        public int GetSeatId(int playerId)
        {
            int seatId = 0;
            try
            {
                if (this.Seats != null)
                {
                    List<poker.Seat> seatinfo = this.Seats.ToList();
                    // A non-positive id is changed to -1 before matching, so a caller's 0 never
                    // matches a seat through that value.
                    if (playerId <= 0)
                    {
                        playerId = -1;
                    }
                    if (seatinfo.Any(a => a.playerId == playerId && (a.occupied || a.reserved)))
                    {
                        // When the player has more than one matching seat, the first in collection
                        // order wins.
                        seatId = seatinfo.Where(a => a.playerId == playerId && (a.occupied || a.reserved)).FirstOrDefault().seatId;
                    }
                }
            }
            catch (Exception x)
            {
                WriteToFile(LogTags.SEATINFO, x, "GetSeatId");
            }
            return seatId;
        }

        /// <summary>
        /// Returns the player id stored on the seat with this id, or -1 when no seat has that id.
        /// An empty seat returns whatever player id it holds.
        /// </summary>
        public int GetPlayerId(int seatId)
        {
            int playerId = -1;
            try
            {
                if (this.Seats != null)
                {
                    List<poker.Seat> seatinfo = this.Seats.ToList();
                    if (seatinfo.Any(a => a.seatId == seatId))
                    {
                        playerId = seatinfo.Where(a => a.seatId == seatId).FirstOrDefault().playerId;
                    }
                }
            }
            catch (Exception x)
            {
                WriteToFile(LogTags.SEATINFO, x, "GetPlayerId");
            }
            return playerId;
        }

        /// <summary>
        /// Returns the server seat id of the local player. It finds the occupied seat carrying the
        /// local player id, then the SeatMapping key whose value is that seat's local id. Example:
        /// with server seat 1 mapped to local seat 3 and the player in local seat 3, it returns 1.
        /// It gives -1 when the player is not seated and 0 when no mapping value matches, so
        /// callers test for a positive result.
        /// </summary>
        public int IsSeated()
        {
            int MyPlayerID = GlobalApp.Current.GetMyPlayerId;

            if (this.Seats != null && this.Seats.Any(a => a.playerId == MyPlayerID && a.occupied))
            {
                if (this.SeatMapping != null)
                {
                    return this.SeatMapping.Where(s => s.Value == this.Seats.Where(a => a.playerId == MyPlayerID && a.occupied).FirstOrDefault().seatId).FirstOrDefault().Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reverse lookup from a local id to a server id; -1 when no key maps to that local id.
        /// </summary>
        public int GetServerSeatId(int localSeatId)
        {
            int serverSeatId = -1;
            try
            {
                if (this.SeatMapping != null)
                {
                    if (this.SeatMapping.Values.Contains(localSeatId))
                    {
                        serverSeatId = this.SeatMapping.Where(s => s.Value == localSeatId).FirstOrDefault().Key;
                    }
                }
            }
            catch (Exception x)
            {
                WriteToFile(LogTags.SEATINFO, x, "GetServerSeatId");
            }
            return serverSeatId;
        }
        /// <summary>
        /// Forward lookup from a server id to a local id; -1 when the server id has no mapping.
        /// </summary>
        public int GetLocalSeatId(int serverSeatId)
        {
            int localSeatId = -1;
            try
            {
                if (this.SeatMapping != null)
                {
                    if (this.SeatMapping.ContainsKey(serverSeatId))
                    {
                        localSeatId = this.SeatMapping[serverSeatId];
                    }
                }
            }
            catch (Exception x)
            {
                WriteToFile(LogTags.SEATINFO, x, "GetLocalSeatId");
            }
            return localSeatId;
        }

        /// <summary>
        /// Change's seats in application to preffered Seat Position
        /// </summary>
        /// <param name="isNeedSeatMappingChange">
        /// if false application would behave like default checkbox is in unchecked state.
        /// if true application would behave like default checkbox is in checked state.
        /// </param>
        public void RearrangeSeat(bool isNeedSeatMappingChange)
        {
            /// <summary>
            /// Get current playing seat position and store in MySeatId
            /// </summary>
            int MySeatId = IsSeated();

            // Receives the preferred seat from IsSeatPreferred. While the player is not seated it
            // stays 0 and the method leaves everything untouched.
            int DefaultSeatCount = 0;

            if (MySeatId > 0)
            {
                /// <summary>
                /// Get seat preference and store in PreferredSeatId
                /// </summary>
                DefaultSeatCount = this.IsSeatPreferred();

                // With no preference of any kind, the seats keep their server order and the dealer
                // position is the server's.
                if (DefaultSeatCount == 0 && SessionSeatPreferenceID == 0 && lastSeatedPreferenceSeatId == 0)
                {
                    DealerSeatId = ServerDealerSeatId;
                    return;
                }

                WriteToFile(LogTags.SEATPREFERENCES, methodName: "RearrangeSeat", message: $"Re-arranging seat PSeatId:{DefaultSeatCount},MySeatId:{MySeatId},isNeedSeatMappingChange:{isNeedSeatMappingChange}", RoomName: RoomName);
                //Clear Seat Sequence
                this.Seats = null;
                // The new collection is filled in index order from PreferredSeats, reading element
                // i - 1 as server seat i, so PreferredSeats must hold at least roomInfo.players
                // seats.
                this.Seats = new BlockingCollection<poker.Seat>();

                // diff moves the local player's seat onto the preferred one, and every server seat
                // i is shifted by the same amount and wrapped into 1..players. Example: with 9
                // seats, preference 5 and the player at server seat 2, diff is 3; server seat 7
                // goes to 10, wrapped to 1, and seat 2 goes to 5.
                int diff = DefaultSeatCount - MySeatId;

                if (diff > 0)
                {
                    for (int i = 1; i <= roomInfo.players; i++)
                    {
                        int t = i + diff;
                        if (t > this.roomInfo.players)
                        {
                            t = t - this.roomInfo.players;
                        }

                        //SeatMapping.Values contains local SeatId and SeatMapping.Keys contains server SeatId.
                        /// <summary>
                        ///  Update server seatId to local seatId
                        /// </summary>
                        if (!isNeedSeatMappingChange)
                        {
                            // SeatMapping changes only when the argument is false, and every call
                            // in this class passes false.
                            this.SeatMapping[i] = t;
                        }
                        /// <summary>
                        /// Update seats with preffered seat Id limit from (1 to number of seats in game room)
                        /// </summary>
                        if (this.PreferredSeats != null)
                        {
                            // The seat object's own seatId is overwritten with the local id, so
                            // Seats ends up holding local ids.
                            this.PreferredSeats[i - 1].seatId = t;
                            this.Seats.Add(PreferredSeats[i - 1]);
                        }
                        // The dealer follows the same shift as every other seat.
                        if (this.ServerDealerSeatId == i)
                        {
                            this.DealerSeatId = t;
                        }
                    }
                    // Sealed like every other replacement of Seats, so later changes must build a
                    // new collection.
                    this.Seats.CompleteAdding();
                }
                else
                {
                    /// <summary>
                    /// Update seats with preffered seat Id limit from (1 to number of seats in game room)
                    /// </summary>
                    for (int i = 1; i <= roomInfo.players; i++)
                    {
                        // For diff of 0 or less, the shift wraps upward instead. Example: with 6
                        // seats, preference 1 and the player at 4, diff is -3; server seat 2 goes
                        // to -1, wrapped to 5, and seat 4 goes to 1.
                        int t = i + diff;
                        if (t < 1)
                        {
                            t = t + this.roomInfo.players;
                        }

                        //SeatMapping.Values contains local SeatId and SeatMapping.Keys contains server SeatId.
                        /// <summary>
                        ///  Update server seatId to local seatId
                        /// </summary>
                        if (!isNeedSeatMappingChange)
                        {
                            this.SeatMapping[i] = t;
                        }
                        /// <summary>
                        /// Update seats with preffered seat Id limit from (1 to number of seats in game room)
                        /// </summary>
                        if (this.PreferredSeats != null)
                        {
                            this.PreferredSeats[i - 1].seatId = t;
                            this.Seats.Add(PreferredSeats[i - 1]);
                        }

                        if (this.ServerDealerSeatId == i)
                        {
                            this.DealerSeatId = t;
                        }
                    }
                    this.Seats.CompleteAdding();
                }
            }
        }

        /// <summary>
        /// Derives the local dealer position from ServerDealerSeatId through SeatMapping. It gives
        /// -1 when Seats or the mapping is missing or the server id is not mapped.
        /// </summary>
        public void SetDealerSeatId()
        {
            if (this.Seats != null && this.SeatMapping != null && this.SeatMapping.ContainsKey(this.ServerDealerSeatId))
            {
                this.DealerSeatId = this.SeatMapping[this.ServerDealerSeatId];
            }
            else
            {
                this.DealerSeatId = -1;
            }
        }
        /// <summary>
        /// Picks the preferred seat in this order: a positive SessionSeatPreferenceID, then the
        /// stored preference for this table size, then lastSeatedPreferenceSeatId. Example: with 6
        /// seats, no session id, seatId6Table 0 and last seated 4, the result is 4. A table size
        /// other than 2, 4, 6, 8 or 9 has no stored preference.
        /// </summary>
        public int IsSeatPreferred()
        {
            int isSeatPreferred = 0;
            /// <summary>
            /// SessionSeatPreferenceID indicates seat preference position only for available tables in screen else it will be 0.
            /// </summary>
            if (SessionSeatPreferenceID <= 0)
            {
                switch (roomInfo.players)
                {
                    case 2:
                        isSeatPreferred = UserPrefrences.seatId2Table;
                        break;
                    case 4:
                        isSeatPreferred = UserPrefrences.seatId4Table;
                        break;
                    case 6:
                        isSeatPreferred = UserPrefrences.seatId6Table;
                        break;
                    case 8:
                        isSeatPreferred = UserPrefrences.seatId8Table;
                        break;
                    case 9:
                        isSeatPreferred = UserPrefrences.seatId9Table;
                        break;
                    default:
                        isSeatPreferred = 0;
                        break;
                }
                if (isSeatPreferred <= 0)
                {
                    isSeatPreferred = lastSeatedPreferenceSeatId;
                }
            }
            else
            {
                isSeatPreferred = SessionSeatPreferenceID;
            }
            return isSeatPreferred;
        }

        /// <summary>
        /// Re-applies the seat rotation after a preference change. It stores the session
        /// preference, turns every seat back to its server id using values from the local-keyed
        /// dictionaries, resets SeatMapping to identity, and then rotates again from the current
        /// preference. Only Java.Lang.Exception is caught.
        /// </summary>
        public void UpdateSessionSeatPreferences(bool isFromGameInfo = false)
        {
            try
            {
                if (SessionSeatPreferenceID > 0)
                {
                    // StoreSessionalPreference acts only for MTT rooms.
                    StoreSessionalPreference("seat_pref_id", SessionSeatPreferenceID);
                }

                /// <summary>
                /// Current Seats in game meaning SeatId sequence
                /// </summary>
                foreach (poker.Seat item in this.Seats)
                {
                    WriteToFile(LogTags.SEATPREFERENCES, methodName: "UpdateSessionSeatPreferences", message: $"seatId:{item.seatId} playerId:{item.playerId} folded:{item.folded} occupied:{item.occupied} playerName:{item.playerName}", RoomName: RoomName);
                }

                DisplaySeatMapping(LogTags.SEATPREFERENCES, "UpdateSessionSeatPreferences");

                /// <summary>
                /// To get the correct server Seat Id this 'for loop' is used
                /// </summary>
                for (int j = 1; j <= this.Seats.Count(); j++)
                {
                    // Each seat object still carries its local id; the SeatMapping key whose value
                    // equals that id is its server id.
                    poker.Seat myseat = this.Seats.ElementAtOrDefault(j - 1);
                    if (myseat != null)
                    {
                        if (this.SeatMapping.Values.Contains(myseat.seatId))
                        {
                            var serverSeat = this.SeatMapping.Where(x => x.Value == myseat.seatId).FirstOrDefault();
                            // Bet and chips are zeroed first, so a seat missing from ChipsInGame
                            // or SeatMoney ends at 0. Its folded flag keeps its value when
                            // FoldedPlayers has no entry for it.
                            myseat.betDecimal = 0;
                            myseat.chipsLeftDecimal = 0;
                            if (this.ChipsInGame.ContainsKey(myseat.seatId))
                            {
                                myseat.betDecimal = this.ChipsInGame[myseat.seatId];
                            }
                            if (this.SeatMoney.ContainsKey(myseat.seatId))
                            {
                                myseat.chipsLeftDecimal = this.SeatMoney[myseat.seatId];
                            }
                            if (this.FoldedPlayers.ContainsKey(myseat.seatId))
                            {
                                myseat.folded = this.FoldedPlayers[myseat.seatId];
                            }
                            // The seat id is set back to the server id only after the local id has
                            // served as the dictionary key.
                            myseat.seatId = serverSeat.Key;
                        }
                    }
                }

                //Restore seat to normal
                WriteToFile(LogTags.SEATPREFERENCES, methodName: "UpdateSessionSeatPreferences", message: $"Restoring seat to server seats", RoomName: RoomName);
                // With every seat back on its server id, each mapping returns to identity.
                foreach (poker.Seat item in this.Seats)
                {
                    WriteToFile(LogTags.SEATPREFERENCES, methodName: "UpdateSessionSeatPreferences", message: $"seatId:{item.seatId} playerId:{item.playerId} folded:{item.folded} occupied:{item.occupied} playerName:{item.playerName}", RoomName: RoomName);
                    this.SeatMapping[item.seatId] = item.seatId;
                }
                // Next, PreferredSeats takes the seats as they now stand, and RearrangeSeat(false)
                // rotates them again using the current preference.
                WriteToFile(LogTags.SEATPREFERENCES, methodName: "UpdateSessionSeatPreferences", message: $"Restoring done.", RoomName: RoomName);
                /// <summary>
                ///  check whether already sitted in seat or sitted in another table
                /// </summary>
                IsSeated();

                /// <summary>
                /// PreferredSeats list contains all seats sequence based on preferenceSeatId
                /// </summary>
                PreferredSeats = this.Seats.ToList();

                /// <summary>
                /// RearrangeSeat method used to reorder seats based on preferenceSeatId
                /// Checkbox has been unchecked
                /// </summary>
                RearrangeSeat(false);

                ///  <summary>
                /// Update Seat Money if needed, here it is not needed
                /// </summary>
                if (this.Seats != null)
                {
                    // SeatMoney and FoldedPlayers are rebuilt under the new local ids.
                    foreach (var seat in this.Seats)
                    {
                        int seatId = seat.seatId;
                        this.SeatMoney[seatId] = seat.chipsLeftDecimal;
                    }
                    this.FoldedPlayers.Clear();
                    foreach (var seat in this.Seats.Where(st => st.occupied && st.folded))
                    {
                        this.FoldedPlayers.AddOrUpdate(seat.seatId, true, (key, oldValue) => true);
                        WriteToFile(LogTags.SEATPREFERENCES, methodName: "UpdateSessionSeatPreferences", message: " seat  id is " + seat.seatId.ToString() + this.FoldedPlayers[seat.seatId].ToString(), RoomName: RoomName);
                    }
                }

                DisplaySeatMoney(LogTags.SEATPREFERENCES, "UpdateSessionSeatPreferences");
                //Current Seats in game meaning SeatId sequence.
                foreach (poker.Seat item in this.Seats)
                {
                    WriteToFile(LogTags.SEATPREFERENCES, methodName: "UpdateSessionSeatPreferences", message: $"seatId:{item.seatId} playerId:{item.playerId} folded:{item.folded} occupied:{item.occupied} playerName:{item.playerName}", RoomName: RoomName);
                }
                DisplaySeatMapping(LogTags.SEATPREFERENCES, "UpdateSessionSeatPreferences");
            }
            catch (Java.Lang.Exception ex)
            {
                WriteToFile(LogTags.SEATPREFERENCES, ex, "GameModel.UpdateSessionSeatPreferences");
            }
        }
        /// <summary>
        /// Sets isOnSitout on the player's first occupied or reserved seat, using the same matching
        /// as GetSeatId. The snapshot list holds the same seat objects, so the change lands in
        /// Seats. A player without a seat changes nothing.
        /// </summary>
        public void SetSitout(int playerId, bool status)
        {
            try
            {
                if (this.Seats != null)
                {
                    List<poker.Seat> seatinfo = this.Seats.ToList();
                    if (playerId <= 0)
                    {
                        playerId = -1;
                    }
                    if (seatinfo.Any(a => a.playerId == playerId && (a.occupied || a.reserved)))
                    {
                        seatinfo.Where(a => a.playerId == playerId && (a.occupied || a.reserved)).FirstOrDefault().isOnSitout = status;
                    }
                }
            }
            catch (Exception x)
            {
                WriteToFile(LogTags.SITOUT, x, "SetSitout");
            }
        }
        #endregion

        #region Timers

        /// <summary>
        /// Stops and releases every timer group: turn, buy-in, CP, MTT add-on and rebuy, blind info
        /// and winner. AddOnTimeLeft, which DisposeBreakTimer also handles, is covered here by
        /// DisposeMTTTimer.
        /// </summary>
        public void DisposeAllTimers()
        {
            WriteToFile(LogTags.GAMEAREA, methodName: "RemoveAllTimers", message: "Stoping all running timers", RoomName: RoomName);
            DisposeNormalTimers();
            DisposeBuyInTimer();
            DisposeCPTimer();
            DisposeMTTTimer();
            DisposeBlindInfo();
            DisposeWinnerTimer();
        }

        /// <summary>
        /// Each timer is disabled, stopped, disposed and nulled. IsTimerRunning therefore reads
        /// false afterwards, and a second call finds nothing to do.
        /// </summary>
        public void DisposeNormalTimers()
        {
            try
            {
                WriteToFile(LogTags.GAMEAREA, methodName: "DisposeNormalTimers", message: "normal game timers stopped.", RoomName: RoomName);
                if (this.GameTimer != null)
                {
                    this.GameTimer.Enabled = false;
                    this.GameTimer.Stop();
                    this.GameTimer.Dispose();
                    this.GameTimer = null;
                }
                if (this.TimeBankTimer != null)
                {
                    this.TimeBankTimer.Enabled = false;
                    this.TimeBankTimer.Stop();
                    this.TimeBankTimer.Dispose();
                    this.TimeBankTimer = null;
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.GAMEAREA, ex, "DisposeNormalTimers");
            }
        }

        public void DisposeBuyInTimer()
        {
            try
            {
                WriteToFile(LogTags.GAMEAREA, methodName: "DisposeBuyInTimer", message: $"buyinTimer disposed:", RoomName: RoomName);
                if (this.buyInTimer != null)
                {
                    this.buyInTimer.Enabled = false;
                    this.buyInTimer.Stop();
                    this.buyInTimer.Dispose();
                    this.buyInTimer = null;
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.GAMEAREA, ex, "DisposeBuyInTimer");
            }
        }
        public void DisposeCPTimer()
        {
            try
            {
                WriteToFile(LogTags.GAMEAREA, methodName: "DisposeCPTimer", message: "cp timers stopped.", RoomName: RoomName);
                if (this.CPTimer != null)
                {
                    this.CPTimer.Enabled = false;
                    this.CPTimer.Stop();
                    this.CPTimer.Dispose();
                    this.CPTimer = null;
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.GAMEAREA, ex, "DisposeBlindInfo");
            }

        }

        public void DisposeMTTTimer()
        {
            try
            {
                WriteToFile(LogTags.GAMEAREA, methodName: "DisposeMTTTimer", message: "mtt timers stopped.", RoomName: RoomName);
                if (this.AddOnTimeLeft != null)
                {
                    this.AddOnTimeLeft.Enabled = false;
                    this.AddOnTimeLeft.Stop();
                    this.AddOnTimeLeft.Dispose();
                    this.AddOnTimeLeft = null;
                }
                if (this.FinalAddOnRunningOnAnotherTableTimer != null)
                {
                    this.FinalAddOnRunningOnAnotherTableTimer.Enabled = false;
                    this.FinalAddOnRunningOnAnotherTableTimer.Stop();
                    this.FinalAddOnRunningOnAnotherTableTimer.Dispose();
                    this.FinalAddOnRunningOnAnotherTableTimer = null;
                }
                if (this.RebuyTimer != null)
                {
                    this.RebuyTimer.Enabled = false;
                    this.RebuyTimer.Stop();
                    this.RebuyTimer.Dispose();
                    this.RebuyTimer = null;
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.GAMEAREA, ex, "DisposeBlindInfo");
            }

        }

        public void DisposeBlindInfo()
        {
            try
            {
                WriteToFile(LogTags.GAMEAREA, methodName: "DisposeBlindInfo", message: "blind info timers stopped.", RoomName: RoomName);
                if (this.BlindInfoTimer != null)
                {
                    this.BlindInfoTimer.Enabled = false;
                    this.BlindInfoTimer.Stop();
                    this.BlindInfoTimer.Dispose();
                    this.BlindInfoTimer = null;
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.GAMEAREA, ex, "DisposeBlindInfo");
            }

        }

        /// <summary>
        /// Uses the same stop, dispose and null sequence for WinnerTimer, and logs only when a
        /// timer existed.
        /// </summary>
        public void DisposeWinnerTimer()
        {
            if (this.WinnerTimer != null)
            {
                WriteToFile(LogTags.WINNERINFO, methodName: "WinnerTimer", message: "Stopping older running winnerTimer", RoomName: RoomName);
                this.WinnerTimer.Enabled = false;
                this.WinnerTimer.Stop();
                this.WinnerTimer.Dispose();
                this.WinnerTimer = null;
            }
        }

        /// <summary>
        /// Disposes AddOnTimeLeft without a separate Stop, and always clears breakTimeEntity, even
        /// when no timer was running.
        /// </summary>
        public void DisposeBreakTimer()
        {
            try
            {
                if (this.AddOnTimeLeft != null)
                {
                    WriteToFile(LogTags.MTT_BREAK_TIMER, methodName: "DisposeBreakTimer", message: "Stoping break timer", RoomName: RoomName);
                    this.AddOnTimeLeft.Dispose();
                    this.AddOnTimeLeft = null;
                }
                this.breakTimeEntity = null;
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.GAMEAREA, ex, "DisposeBreakTimer");
            }

        }

        #endregion

        #region seat preference and user preferences storage
        /// <summary>
        /// Looks up the room by RoomName in the SmartFox client and reads its configId room
        /// variable. Any exception, or a room that cannot be found, gives 0.
        /// </summary>
        public int GetConfigId()
        {
            Room room = null;

            int cfgId = 0;
            try
            {
                room = GlobalApp.Current.sfsclient.smartfox.GetRoomByName(RoomName);
            }
            catch
            {
                room = null;
            }
            try
            {
                if (room != null)
                {
                    cfgId = GlobalApp.Current.sfsclient.smartfox.GetRoomByName(RoomName).GetVariable("configId").GetIntValue();
                }
            }
            catch
            {
                cfgId = 0;
            }
            return cfgId;
        }

        /// <summary>
        /// Keeps one RoomDataEntity per configId in the application-wide roomDataStored list, for
        /// MTT rooms only. An existing entry is updated; otherwise a new one is added. Keys match
        /// regardless of case, so "AutoRebuy" and "autorebuy" both set autoRebuyChecked. An unknown
        /// key changes no field, though a missing entry is still created with only its configId.
        /// </summary>
        public void StoreSessionalPreference(string key, object value)
        {
            WriteToFile(LogTags.STORE_PREF, methodName: "StoreSessionalPreference", message: $"StoreSessionalPreference Called.", RoomName: RoomName);
            if (roomInfo.gameType.Trim() == "MTT")
            {
                //check by name RoomName recently joined User Preference exists, if exists update it.
                //if not create new one.
                if (GlobalApp.Current.roomDataStored.Any(r => r.configId == GetConfigId()))
                {
                    WriteToFile(LogTags.STORE_PREF, methodName: "StoreSessionalPreference", message: $"Updating stored preference key:{key} value:{value} configId:{GetConfigId()}", RoomName: RoomName);

                    var configuredRoomData = GlobalApp.Current.roomDataStored.Where(r => r.configId == GetConfigId()).FirstOrDefault();
                    switch (key.ToLower())
                    {
                        case "seat_pref_id":
                            configuredRoomData.seatPreferenceId = Convert.ToInt32(value);
                            break;
                        case "autoaddon":
                            configuredRoomData.autoAddonChecked = Convert.ToBoolean(value);
                            break;
                        case "autorebuy":
                            configuredRoomData.autoRebuyChecked = Convert.ToBoolean(value);
                            break;
                        case "autorebuynx":
                            configuredRoomData.autoRebuyNxChecked = Convert.ToBoolean(value);
                            break;
                    }

                }
                else
                {
                    WriteToFile(LogTags.STORE_PREF, methodName: "StoreSessionalPreference", message: $"Adding new preference key:{key} value:{value} configId:{GetConfigId()}", RoomName: RoomName);

                    var configuredRoomData = new RoomDataEntity();
                    configuredRoomData.configId = GetConfigId();
                    switch (key.ToLower())
                    {
                        case "seat_pref_id":
                            configuredRoomData.seatPreferenceId = Convert.ToInt32(value);
                            break;
                        case "autoaddon":
                            configuredRoomData.autoAddonChecked = Convert.ToBoolean(value);
                            break;
                        case "autorebuy":
                            configuredRoomData.autoRebuyChecked = Convert.ToBoolean(value);
                            break;
                        case "autorebuynx":
                            configuredRoomData.autoRebuyNxChecked = Convert.ToBoolean(value);
                            break;
                    }

                    GlobalApp.Current.roomDataStored.Add(configuredRoomData);
                }
            }
        }


        #endregion
        /// <summary>
        /// Applies partial seat updates. Each JSON object names a server seat id, which SeatMapping
        /// turns into a local id, and only the properties present in the object are copied onto
        /// that seat. UpdateMySeat then refreshes the local player.
        /// </summary>
        public void UpdateGameSeat(List<JArray> seatsArray)
        {
            foreach (var item in seatsArray)
            {
                // Children<JObject> yields only the object children of each array, so any other
                // token is skipped.
                foreach (JObject seatJson in item.Children<JObject>())
                {
                    int seatId = Convert.ToInt32(seatJson["seatId"]);
                    int playerId = Convert.ToInt32(seatJson["playerId"]);
                    // The server seat id must already be a key of SeatMapping, as SeatInfo makes
                    // it; otherwise the indexer throws KeyNotFoundException.
                    int localSeatId = SeatMapping[seatId];


                    poker.Seat currSeat = this.Seats.Where(p => p.seatId > 0 && localSeatId == p.seatId).FirstOrDefault();

                    // An object with seat id 0, or one whose local id is not found in Seats, is
                    // skipped.
                    if (seatId > 0 && currSeat != null)
                    {
                        if (seatJson["playerName"] != null)
                        {
                            currSeat.playerName = seatJson["playerName"].ToString();
                        }
                        if (seatJson["playerId"] != null)
                        {
                            currSeat.playerId = int.Parse(seatJson["playerId"].ToString());
                        }
                        if (seatJson["occupied"] != null)
                        {
                            currSeat.occupied = bool.Parse(seatJson["occupied"].ToString());
                        }
                        if (seatJson["reserved"] != null)
                        {
                            currSeat.reserved = bool.Parse(seatJson["reserved"].ToString());
                        }
                        if (seatJson["playing"] != null)
                        {
                            currSeat.playing = int.Parse(seatJson["playing"].ToString());
                        }
                        if (seatJson["isMucked"] != null)
                        {
                            currSeat.isMucked = bool.Parse(seatJson["isMucked"].ToString());
                        }
                        if (seatJson["away"] != null)
                        {
                            currSeat.away = bool.Parse(seatJson["away"].ToString());
                        }
                        if (seatJson["folded"] != null)
                        {
                            currSeat.folded = bool.Parse(seatJson["folded"].ToString());
                            // Folded and chip values are mirrored into FoldedPlayers and SeatMoney
                            // under the local seat id, the same keying that SeatInfo uses.
                            this.FoldedPlayers.AddOrUpdate(localSeatId, currSeat.folded, (key, oldValue) => currSeat.folded);
                        }
                        if (seatJson["allIn"] != null)
                        {
                            currSeat.allIn = bool.Parse(seatJson["allIn"].ToString());
                        }
                        if (seatJson["chipsLeftDecimal"] != null)
                        {
                            currSeat.chipsDecimal = double.Parse(seatJson["chipsLeftDecimal"].ToString());
                            this.SeatMoney[localSeatId] = currSeat.chipsDecimal;
                        }
                        if (seatJson["chipsType"] != null)
                        {
                            currSeat.chipsType = seatJson["chipsType"].ToString();
                        }
                        if (seatJson["betDecimal"] != null)
                        {
                            currSeat.betDecimal = double.Parse(seatJson["betDecimal"].ToString());
                        }
                        if (seatJson["isOfferedRebuy"] != null)
                        {
                            currSeat.isOfferedRebuy = bool.Parse(seatJson["isOfferedRebuy"].ToString());
                        }
                        if (seatJson["isOfferedAddon"] != null)
                        {
                            currSeat.isOfferedAddon = bool.Parse(seatJson["isOfferedAddon"].ToString());
                        }
                        if (seatJson["isRebuyAllowed"] != null)
                        {
                            currSeat.isRebuyAllowed = bool.Parse(seatJson["isRebuyAllowed"].ToString());
                        }
                        if (seatJson["isAddOnAllowed"] != null)
                        {
                            currSeat.isAddOnAllowed = bool.Parse(seatJson["isAddOnAllowed"].ToString());
                        }
                        if (seatJson["isRebuy"] != null)
                        {
                            currSeat.isRebuy = bool.Parse(seatJson["isRebuy"].ToString());
                        }
                        if (seatJson["isAddOn"] != null)
                        {
                            currSeat.isAddOn = bool.Parse(seatJson["isAddOn"].ToString());
                        }
                        if (seatJson["isOnSitout"] != null)
                        {
                            currSeat.isOnSitout = bool.Parse(seatJson["isOnSitout"].ToString());
                        }
                        if (seatJson["lostAllinPlayerId"] != null)
                        {
                            currSeat.lostAllinPlayerId = int.Parse(seatJson["lostAllinPlayerId"].ToString());
                        }
                        if (seatJson["lostAllin"] != null)
                        {
                            currSeat.lostAllin = bool.Parse(seatJson["lostAllin"].ToString());
                        }
                        if (seatJson["actionTakenInThisRound"] != null)
                        {
                            currSeat.actionTakenInThisRound = bool.Parse(seatJson["actionTakenInThisRound"].ToString());
                        }
                        if (seatJson["avatar"] != null)
                        {
                            currSeat.avatar = seatJson["avatar"].ToString();
                        }
                    }
                }
            }
            UpdateMySeat();
        }

        /// <summary>
        /// Adds the seat when remove is false and removes it when remove is true. Adding a seat
        /// already present, or removing one that is absent, changes nothing.
        /// </summary>
        public void UpdateEmojiMap(int seatId, bool remove)
        {
            try
            {
                if (!remove)
                {
                    if (!this.emojiMap.ContainsKey(seatId))
                    {
                        this.emojiMap.TryAdd(seatId, true);
                    }
                }
                else
                {
                    bool removedValue = false;
                    this.emojiMap.TryRemove(seatId, out removedValue);
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.EMOJI, ex, "UpdateEmojiMap");
            }

        }

        public void UpdateSendItemMap(int seatId, bool remove)
        {
            try
            {
                if (!remove)
                {
                    if (!this.sendItemMap.ContainsKey(seatId))
                    {
                        this.sendItemMap.TryAdd(seatId, true);
                    }
                }
                else
                {
                    bool removedValue = false;
                    this.sendItemMap.TryRemove(seatId, out removedValue);
                }
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.SEND_ITEM, ex, "UpdateSendItemMap");
            }

        }

        /// <summary>
        /// Sending is allowed only when the seat has no send-item or emoji animation running, the
        /// remaining count is not 0, and no CP time is left. If the check throws, the error is
        /// logged and the result stays true.
        /// </summary>
        public bool IsSendItemEnable(int seatId)
        {
            bool isEnabled = true;
            try
            {
                isEnabled = !this.sendItemMap.ContainsKey(seatId)
                    && !this.emojiMap.ContainsKey(seatId)
                    && this.sendItemLeftCount != 0
                    && this.CpTime <= 0;
            }
            catch (Exception ex)
            {
                WriteToFile(LogTags.SEND_ITEM, ex, "IsSendItemEnable");
            }
            return isEnabled;
        }

        /// <summary>
        /// True when the seat has no emoji animation running; an exception also leaves it true.
        /// </summary>
        public bool IsEmojiEnable(int seatId)
        {
            bool isEnabled = true;
            try
            {
                isEnabled = !this.emojiMap.ContainsKey(seatId);
            }

            catch (Exception ex)
            {
                WriteToFile(LogTags.EMOJI, ex, "IsEmojiEnable");
            }
            return isEnabled;
        }

        /// <summary>
        /// Stops the seat's frame animation and frees the seat in the map its type belongs to:
        /// types whose name contains EMOJI free emojiMap, and all others free sendItemMap. The
        /// entry is then removed.
        /// </summary>
        public void DisposeRunningAnim(int seatId)
        {
            if (this.seatAnimList.ContainsKey(seatId))
            {
                FramesSequenceAnimation frm = null;
                this.seatAnimList.TryGetValue(seatId, out frm);
                if (frm != null)
                {
                    frm.stop();
                    if (frm.animType.ToString().Contains("EMOJI"))
                    {
                        this.UpdateEmojiMap(seatId, true);
                    }
                    else
                    {
                        this.UpdateSendItemMap(seatId, true);
                    }
                    frm = null;
                    this.seatAnimList.TryRemove(seatId, out frm);
                }
            }
        }

        /// <summary>
        /// Keeps the first animation registered for a seat; a later one for the same seat is
        /// ignored.
        /// </summary>
        public void AddSeatRunningAnim(FramesSequenceAnimation obj, int seatId)
        {
            if (!this.seatAnimList.ContainsKey(seatId))
            {
                this.seatAnimList.TryAdd(seatId, obj);
            }
        }

        /// <summary>
        /// Applies the same first-wins rule to move animations, storing the control id.
        /// </summary>
        public void AddMoveRunningAnim(string controlId, int seatId)
        {
            if (!this.moveAnimList.ContainsKey(seatId))
            {
                this.moveAnimList.TryAdd(seatId, controlId);
            }
        }

        public void DisposeMoveAnim(int seatId)
        {
            if (this.moveAnimList.ContainsKey(seatId))
            {
                string controlId = "";
                this.moveAnimList.TryGetValue(seatId, out controlId);
            }
        }

        #region dispose
        /// <summary>
        /// Marks the model as disposed; GC.SuppressFinalize stops the finalizer from running
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected void Dispose(bool Disposing)
        {
            if (!IsDisposed)
            {
            }
            IsDisposed = true;
        }

        ~GameModel()
        {
            Dispose(false);
        }
        #endregion
        //variables
        private bool IsDisposed = false;

        /// <summary>
        /// Builds one row per entry of the deal's playerPrizeMap, highest prize first, with its
        /// accept or reject status and the player's name from Seats, and counts the accepted
        /// players into acceptedCount. It returns an empty list when Seats or dealInfoResponse is
        /// null. On an error, the rows built so far are returned.
        /// </summary>
        public List<DealMakingModel> DealInfoDataMapping()
        {
            List<DealMakingModel> dealMapping = new List<DealMakingModel>();
            try
            {
                if (Seats != null)
                {
                    if (dealInfoResponse != null)
                    {
                        List<KeyValuePair<string, int>> playerPrizeMap = dealInfoResponse.playerPrizeMap.ToList();
                        // Sorted by prize, highest first: {"11": 500, "12": 800} puts player 12
                        // first.
                        playerPrizeMap.Sort((x, y) => (y.Value.CompareTo(x.Value)));

                        //Add and Update from playerStatusMap---Start
                        Dictionary<string, int> dictplayerStatusMap = dealInfoResponse.playerStatusMap;

                        List<poker.Seat> Seats1 = Seats.ToList();
                        int acceptedPlayerCount = 0;
                        foreach (KeyValuePair<string, int> item in playerPrizeMap)
                        {
                            DealMakingModel dealModelObj = new DealMakingModel();

                            var key = 0;
                            // Map keys are player ids as strings. A non-numeric key throws, and
                            // the catch ends the loop.
                            var playerId = Convert.ToInt32(item.Key);

                            //2--reject,1--accept,0--pending(default)
                            dictplayerStatusMap.TryGetValue(item.Key, out key);
                            // A player missing from the status map reads 0 and gets an empty
                            // status.
                            if (key == 1)
                            {
                                acceptedPlayerCount++;
                                dealModelObj.DealStatus = "accepted";
                            }
                            else if (key == 2)
                            {
                                dealModelObj.DealStatus = "rejected";
                            }
                            else
                            {
                                dealModelObj.DealStatus = "";
                            }

                            dealModelObj.PrizeAmount = item.Value.ToString();
                            // The name is null when no seat carries that player id.
                            string pName = Seats1.Where(p => p.playerId == playerId).Select(p => p.playerName).FirstOrDefault();
                            dealModelObj.PlayerName = pName;
                            dealMapping.Add(dealModelObj);
                        }

                        // The count is written back into dealInfoResponse, so callers read it
                        // there after this method returns.
                        dealInfoResponse.acceptedCount = acceptedPlayerCount;
                        //Add and Update from playerStatusMap---End
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(ex.Message);
            }
            return dealMapping;
        }
    }
}
