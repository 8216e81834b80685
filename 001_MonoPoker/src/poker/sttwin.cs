/*
 * Data classes for table state, each a set of public fields with no logic. GameInfo gathers hole
 * and community cards, players, pots, seat and turn values and user preferences. SeatInfo lists
 * Seat entries, and WinnerInfo and SttWinnerInfo carry winners and player rankings. Most lists
 * start empty so they can be appended to at once. Nested objects such as holeCard, communityCard
 * and playersInfo stay null until they are assigned.
 */
using MonoPoker;
using System.Collections.Generic;

namespace poker
{
    public class CommunityCard
    {
        /// <summary>
        /// isMultiRun pairs with multiRunCommCards, which is kept apart from communityCards. Both
        /// lists start empty.
        /// </summary>
        public bool isMultiRun;
        public List<common.Card> communityCards = new List<common.Card>();
        public List<common.Card> multiRunCommCards = new List<common.Card>();
    }
    public class EnforceBuyInData
    {
        public bool enforceBuyIn;
        public bool enableSlider;
        public double lastBuyInAmountDecimal;
    }
    public class HoleCard
    {
        public List<common.Card> holeCards = new List<common.Card>();
    }
    /// <summary>
    /// Carries no data of its own, only the nested PlayerState enum.
    /// </summary>
    public class Player
    {
        // Seat.playing states of a player at the end of a hand. The table protocol has no
        // separate all-in or winner state: such a player is still active (0).
        public enum PlayerState
        {
            ALLIN = 0,
            WINNER = 0
        }
    }
    public class PlayerActionChoices
    {
        public bool raiseAllowed;
        public double raiseLowDecimal;
        public double raiseHighDecimal;
        public double raiseStepDecimal;
        public bool callAllowed;
        public double callAmountDecimal;
        public bool foldAllowed;
        public int turnTime;
        public double totalPotAmountDecimal;
        public bool isTimeBank;
        public int timeBankLeft;
    }
    public class PlayerDetails
    {
        public int playerId;
        public int lastAction;
        public bool away;
        public double amountDecimal;
        public double totAmountDecimal;
        public bool sittingOut;
    }
    public class PlayerRanking
    {
        public int playerId;
        public Ranking rank;
        /// <summary>
        /// rankCards, kickerCards and holeCards stay null until assigned. muckTeaseAction starts at
        /// -1 rather than 0.
        /// </summary>
        public List<common.Card> rankCards;
        public List<common.Card> kickerCards;
        public HoleCard holeCards;
        public int rankCardsIndex;
        public int kickerCardsIndex;
        public int muckTeaseAction = -1;
    }
    public class PlayersInfo
    {
        public List<PlayerDetails> playerInfoList = new List<PlayerDetails>();
    }
    public class Pot
    {
        public double amountDecimal;
        /// <summary>
        /// These lists are properties left null until set, unlike the pre-built lists in the other
        /// classes.
        /// </summary>
        public List<int> playerIdList { get; set; }
        public List<int> allinPlayerIds { get; set; }
    }
    public class PotInfo
    {
        /// <summary>
        /// isSplitCase pairs with splitCasePotList, a second list kept apart from potList. Both
        /// lists start empty.
        /// </summary>
        public bool isSplitCase;
        public List<Pot> potList = new List<Pot>();
        public List<Pot> splitCasePotList = new List<Pot>();
    }
    public class Ranking
    {
        public int value;
        public string name;
    }
    public class Seat
    {
        public int playerId;
        public string playerName;
        public int seatId;
        public double chipsDecimal;
        public double chipsLeftDecimal;
        public string chipsType;
        public bool occupied;
        public double betDecimal;
        public bool actionTakenInThisRound;
        public bool folded;
        public bool allIn;
        public string avatar;
        public int playing;
        public bool reserved;
        public bool lostAllin;
        /// <summary>
        /// Starts at -1 rather than the int default of 0.
        /// </summary>
        public int lostAllinPlayerId = -1;
        public bool away;
        public bool isRebuyAllowed;
        public bool isAddOnAllowed;
        public bool isAddOn;
        public bool isRebuy;

        public bool isOfferedRebuy;
        public bool isOfferedAddon;
        public bool isMucked;


        bool sprintReserved;
        public bool isOnSitout;
    }
    public class SeatInfo
    {
        public List<Seat> seats = new List<Seat>();
    }
    public class GameInfo
    {
        public HoleCard holeCard;
        public CommunityCard communityCard;
        public int roundId;
        public string gameState;
        public PlayersInfo playersInfo;
        /// <summary>
        /// potInfo is pre-built, unlike holeCard, communityCard and playersInfo, so its pot lists
        /// can be read on a new instance without a null check.
        /// </summary>
        public PotInfo potInfo = new PotInfo();
        /// <summary>
        /// whoseTurnId, turnTime, dealerSeatId, gameTimer, mySeatId, sitoutMinsPassed and
        /// loyaltyPts all start at -1. A new GameInfo therefore differs from one whose values were
        /// set to 0.
        /// </summary>
        public int whoseTurnId = -1;
        public int turnTime = -1;
        public int dealerSeatId = -1;
        public int gameTimer = -1;
        public int mySeatId = -1;
        public int sitoutMinsPassed = -1;
        public int loyaltyPts = -1;

        public bool requestedTopup;
        /// <summary>
        /// The two chat lists and userPrefObj stay null until assigned.
        /// </summary>
        public List<string> dealerPastChat;
        public List<string> userPastChat;
        public UserPreferences userPrefObj;
        public bool isSittingOut;
        public double totalPotDecimal;
        public bool isTimeBank;
        public int timeBankLeft;
    }
    public class UserPreferences
    {
        public string theme;
        public bool soundMute;
        public bool showHandStrength;
        public bool showHandRanking;
        public bool vibrateMode;
        public string avtarName;
        public int seatId2Table;
        public int seatId4Table;
        public int seatId6Table;
        public int seatId9Table;
        public bool autoPostBB;
        public bool autoMuck;
        public bool fourColorDeck;
    }
    public class Winner
    {
        public double amountDecimal;
        public int playerId;
        public int potId;
    }
    public class WinnerInfo
    {
        public bool notifyMultiRun;
        public bool isLowCardWinnerInfo;
        public bool toShowLowPotWinnerNotExits;
        /// <summary>
        /// winnerList and playerRankingList start empty, so winners and rankings can be added
        /// without a null check.
        /// </summary>
        public List<Winner> winnerList = new List<Winner>();
        public List<PlayerRanking> playerRankingList = new List<PlayerRanking>();
    }

    public class SttWinnerInfo
    {
        //for sit and go
        public List<Winner> winnerList = new List<Winner>();
    }
}
