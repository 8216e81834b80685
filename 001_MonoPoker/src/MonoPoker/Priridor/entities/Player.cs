/*
 * Plain data holders for the poker client: room and table settings, seat, turn and pot events,
 * tournament updates, player notes and statistics, version and domain configuration, and download
 * progress. Nearly every member is a public auto-property or field with no validation, so each
 * value holds exactly what a caller or parser puts there, including null. The types compose by
 * nesting: RoomInfo carries a list of GameEntryChipStatus, GamingDomainInfo wraps DomainData,
 * which in turn holds DomainDetails and the image models, and several wrappers pair an integer
 * code and message with a typed payload. Logic is limited to UserStatsEntity.Reset, the
 * UserCountList constructor and DownloadBytesProgress.
 */
using System;
using System.Collections.Generic;
using poker;
using Sfs2X.Entities.Data;

namespace MonoPoker.Priridor.entities
{
	/// <summary>
	/// Adds reference, merchant and amount details to the members inherited from its base. The
	/// three status flags are independent booleans, so nothing here keeps them mutually exclusive.
	/// amount is a string, so any numeric handling happens wherever it is read.
	/// </summary>
	public class PayuS2SUPI : payufailed
	{
		public string referenceId { set; get; }

		public string merchantName { set; get; }

		public string merchantVpa { set; get; }

		public string amount { set; get; }

		public bool isTransactionDone { set; get; }
		public bool isTransactionCancelled { set; get; }
		public bool isTransactionSocketVerified { set; get; }
	}

	public class commonPaymentStatus
	{
		/// <summary>
		/// A long, so transaction ids beyond the int range fit without overflow.
		/// </summary>
		public long txnId { set; get; }
	}

	/// <summary>
	/// Pairs a command string with a numeric config id and a room name.
	/// </summary>
	public class MyTicketData
	{
		public string cmd { set; get; }
		public int configId { set; get; }
		public string roomName { set; get; }
	}

	/// <summary>
	/// Declares no members, so an instance carries only its type.
	/// </summary>
	public class GameAreaEntity
	{
	}



	/// <summary>
	/// Room configuration with mixed numeric types: buy-ins and blinds are double, the rakes are
	/// float, the caps are int, and amount and turnTime are strings. Readers therefore have to
	/// convert each value according to its own type.
	/// </summary>
	public class RoomInfo
	{
		public string prizeType { set; get; }

		public string amount { set; get; }
		public string roomName { set; get; }

		public int minPlayers { get; set; }
		public int players { get; set; }
		public double buyInLowDecimal { set; get; }

		public double buyInHighDecimal { set; get; }
		public string turnTime { set; get; }
		public float rakeHeadsUp { get; set; }
		public float rakeNonHeadsUp { get; set; }
		public String chipType { get; set; }
		public String gameType { get; set; }
		public bool isCoolOff { get; set; }
		public String bettingRule { get; set; }
		/// <summary>
		/// Declared as an int rather than a bool, so callers compare it against numbers.
		/// </summary>
		public int isMR { get; set; }
		public double bigBlindDecimal { get; set; }

		public int coolOffTime { get; set; }

		public int rakeCap1 { get; set; }

		public int rakeCap2 { get; set; }

		public String ringVariant { get; set; }

		public double smallBlindDecimal { get; set; }
		public String sourceRoom { get; set; }
		public String theme { get; set; }
		public bool isRebuy { get; set; }

		public bool isMultiRun { get; set; }

		public bool isTurboTable { get; set; }

		public int timeBank { get; set; }

		public int timeBankMaxHands { get; set; }

		public bool isTimeBank { get; set; }

		public bool isAnonynounsTable { get; set; }

		public bool isDecimalTable { get; set; }

		public bool isTableFromWaitList { get; set; }

		public int jpid { get; set; }

		public int rTime { get; set; }

		public string timestamp { get; set; }

		public bool isDynamic { get; set; }

		public bool ibRestrictionOnPrivateTable { get; set; }

		public bool isAntiBumHunting { get; set; }
		/// <summary>
		/// An auto-property with no initializer, so it stays null until assigned; code that
		/// iterates it must handle null.
		/// </summary>
		public List<GameEntryChipStatus> STTGameEntryChipStatus
			{ get; set; }
	}

	/// <summary>
	/// Uses public fields rather than properties. Each instance pairs a chip type with an amount, a
	/// validity flag and a fee.
	/// </summary>
	public class GameEntryChipStatus
	{
		public String chipType;
		public int amt;
		public Boolean valid;
		public int fees;
	}


	public class TakeSeat
	{
		public bool asWaiting { get; set; }

		/// <summary>
		/// Held as a string even though other chip values in this file are double, so callers must
		/// parse it.
		/// </summary>
		public string myChips { get; set; }

		public string roomName { get; set; }

		public EnforceBuyInData enforceBuyInData { get; set; }

		public int seatId { get; set; }
	}



	/// <summary>
	/// Action is an integer code, and both the current amount and a running total are kept as
	/// doubles.
	/// </summary>
	public class UserAction
	{
		public bool flagToCheckBet { get; set; }
		public int playerId { get; set; }
		public int Action { get; set; }
		public double amt { get; set; }
		public double totalAmount { get; set; }
		public int seatId { get; set; }
	}

	public class Blinds
	{
		public double SmallBlind { get; set; }
		public double BigBlind { get; set; }
	}

	public class GameStartEntity
	{
		public int StartTime { get; set; }

		public int RoundId { get; set; }
	}

	public class DealerInfo
	{
		public int dealerSeatId { get; set; }
	}

	public class TopUpResponse
	{
		public string roomName { get; set; }

		public double chipsAdded { get; set; }

		public double totalChips { get; set; }

		public string status { get; set; }

		public string info { get; set; }
	}

	public class PlayerAway
	{
		public bool isAway { get; set; }

		public int PlayerId { get; set; }

		public string roomName { get; set; }

		public bool IsMe { get; set; }
	}

	public class DealerChat
	{
		/// <summary>
		/// Holds a mutable StringBuilder by reference, so anything appended through one holder is
		/// visible to every other holder of the same builder.
		/// </summary>
		public System.Text.StringBuilder dealerMessage { set; get; }
	}

	public class AllIn
	{
		public bool IsAllIn { get; set; }

		public int States { get; set; }
	}

	public class ReturnPotMoney
	{
		public double PotAmount { get; set; }

		public int SeatId { get; set; }

		public bool ToBeCreddited { get; set; }

		public double ChipsLeft { get; set; }

		public String RoomName { get; set; }
	}

	public class PlayerTimeOutCount
	{
		public int TimeOutCount { get; set; }
	}

	/// <summary>
	/// Keeps a live Android TextView next to a countdown value. As long as this state object is
	/// reachable, so is the view.
	/// </summary>
	public class BuyInTimerState
	{
		public int counter { get; set; }
		public Android.Widget.TextView dispalyTextview { get; set; }
		public int seatID { get; set; }
	}
	/// <summary>
	/// Holds two progress bars and the seat layout alongside the counter, which lets a single state
	/// object drive every view the turn timer updates.
	/// </summary>
	public class TurnTimerState
	{
		public int counter { get; set; }
		public Android.Widget.TextView dispalyTextview { get; set; }
		public Android.Widget.ProgressBar progressBarGreen { get; set; }
		public Android.Widget.ProgressBar progressBarRed { get; set; }
		public Android.Widget.LinearLayout seatHolder { get; set; }
	}
	public class TimeBankState
	{
		public int counter { get; set; }
		public Android.Widget.TextView displayTimeBank { get; set; }
		/// <summary>
		/// A public field rather than a property, unlike the other members of this class.
		/// </summary>
		public Android.Widget.LinearLayout seatHolder;
	}

	public class AnimEntity
	{
		public int seatId { get; set; }

		public string cardId { get; set; }

		public string suit { get; set; }

		public Boolean isCommunityCard { get; set; }

		public string origCardColor { get; set; }
	}

	/// <summary>
	/// Uses public fields. Freeroll is a nullable double, so an absent value (null) can be told
	/// apart from a zero balance. balList maps string keys to balances.
	/// </summary>
	public class RentryChipInfo
	{
		public mtt.ReEntryChipInfo reEntryChipInfo;
		public List<mtt.EntryChipAndStatus> MttEntryChipAndStatus;
		public double realBal;
		public double vipBal;
		public double? Freeroll;
		public Dictionary<string, double> balList;
	}

	public class AvatarEntity
	{
		public int AvatarID { set; get; }

		public int AvatarImageSrc { set; get; }
	}

	public class AllInEntity
	{
		public String cardName { set; get; }

		public String cardText { set; get; }

		public String cardColor { set; get; }

		public int duration { set; get; }
	}

	public class VipToRealEntity
	{
		public Boolean IsReturn { set; get; }

		public Boolean InGameConversion { set; get; }
	}

	public class MttUpdateEntity
	{
		public int Rank { set; get; }

		public int AvgChipStack { set; get; }

		public int PlayersRemain { set; get; }

		public string BreakTime { set; get; }
	}

	public class AnteTakenEntity
	{
		public int Amount { set; get; }
	}

	public class GameRebuyChipInfoEntity
	{
		public mtt.RebuyChipInfo GameRebuyChipsInfo { set; get; }

		public Boolean OpenPopUp { set; get; }

		/// <summary>
		/// ISFSArray is the SmartFoxServer client array type, passed along as it stands.
		/// </summary>
		public ISFSArray chipBalance { set; get; }
	}

	public class RebuyTimeEntity
	{
		public int TimeLeft { set; get; }

		public Boolean IsAddOn { set; get; }
	}

	/// <summary>
	/// Three separate arrays. Nothing here ties their lengths together, so code that reads them by
	/// a shared index has to check each bound.
	/// </summary>
	public class RebuySuccessListEntity
	{
		public int[] RebuyPlayerId { set; get; }

		public int[] RebuySeatId { set; get; }

		public bool[] AddOnFlags { set; get; }
	}

	/// <summary>
	/// Every blind level, current and next, is stored as a string rather than a number.
	/// </summary>
	public class MttBlindInfo
	{
		public String Message { set; get; }

		public int Counter { set; get; }

		public String CurentSmallBlind { set; get; }

		public String CurentBigBlind { set; get; }

		public String CurentAnteBlind { set; get; }

		public String NextSmallBlind { set; get; }

		public String NextBigBlind { set; get; }

		public String NextAnteBlind { set; get; }
	}

	public class MuckTeaseEntity
	{
		public int TimeLeft { set; get; }

		public int MuckTeaseValue { set; get; }
		/// <summary>
		/// Nullable, so it has three states: true, false, and not supplied.
		/// </summary>
		public Boolean? IsRabbit { set; get; }
	}

	public class BreakTimeEntity
	{
		public int BreakTimeLeft { set; get; }

		public Boolean IsBreakRunning { set; get; }
	}

	public class CPTimeEntity
	{
		public int CPTime { set; get; }

		public Boolean IsDiscardButtonVisible { set; get; }
	}

	public class CPDiscardedCardEntity
	{
		public int PlayerId { set; get; }

		public String DiscardedCard { set; get; }
	}

	public class CPSelectedCardEntity
	{
		public int PlayerId { set; get; }

		public String SelectedCard { set; get; }
	}

	public class ToastEntity
	{
		public int duration { get; set; }

		public String msg { set; get; }
	}

	/// <summary>
	/// Per-session counters and totals. The percent fields are ints, so they hold whole-number
	/// percentages only.
	/// </summary>
	public class UserStatsEntity
	{

		public int numHandsDealt { set; get; }

		public int totalFlopsSeen { set; get; }

		public int flopsSeenSB { set; get; }

		public int flopsSeenBB { set; get; }

		public int flopsSeenOthers { set; get; }

		public double totalSBDecimal { set; get; }

		public double totalBBDecimal { set; get; }

		public int totalPotsWon { set; get; }

		public int potsWonShow { set; get; }

		public int potsWonShowPercent { set; get; }

		public int potsWonNoShow { set; get; }

		public int potsWonNoShowPercent { set; get; }

		public double totalBuyInDecimal { set; get; }

		public double currentChipStackDecimal { set; get; }

		/// <summary>
		/// Sets all fourteen counters and totals back to zero in place. Callers that share this
		/// instance see the cleared values, which would not happen if a fresh object replaced it.
		/// </summary>
		public void Reset()
		{
			numHandsDealt = 0;
			totalFlopsSeen = 0;
			flopsSeenSB = 0;
			flopsSeenBB = 0;
			flopsSeenOthers = 0;
			totalSBDecimal = 0;
			totalBBDecimal = 0;
			totalPotsWon = 0;
			potsWonShow = 0;
			potsWonShowPercent = 0;
			potsWonNoShow = 0;
			potsWonNoShowPercent = 0;
			totalBuyInDecimal = 0;
			currentChipStackDecimal = 0;
		}
	}

	public class PreviousHandDetails
	{
		public String dealerChat { set; get; }

		public String communityCards { set; get; }

		public String muckPlayers { set; get; }

		public String myHolecards { set; get; }

		public String discardedCard { set; get; }

		public String myAnonymousName { set; get; }

		public double totalPotDecimal { set; get; }
	}

	public class SitOutEntity
	{
		public int PlayerId { set; get; }

		public Boolean IsSitOut { set; get; }

		public Boolean IsRequested { set; get; }

		public Boolean IsEliminated { set; get; }

		public Boolean IsSitoutNextBB { set; get; }
	}

	/// <summary>
	/// Each entry has a type, name and remarks, plus a list of date strings with no parsing
	/// applied.
	/// </summary>
	public class Adda52RecType {
		public string type { get; set; }
		public string name{ get; set; }
		public string remarks{ get; set; }
		public List< string> dates { get; set; }
	}

	/// <summary>
	/// Identifies a user by id, name and domain, and lists that user's typed entries.
	/// </summary>
	public  class Elrorio52RecRespData {
		public int userId { get; set; }
		public string username { get; set; }
		public string domain { get; set; }
		public List< Adda52RecType> types { get; set; }
	}

	/// <summary>
	/// Wraps the data above in a numeric response code and a message.
	/// </summary>
	public class Adda52RecEntity
	{
		public int respCode { get; set; }
		public string message { get; set; }
		public Elrorio52RecRespData respData { get; set; }
	}

	public class JackPotEntity
	{
		public string jackpotId { set; get; }

		public string bbjPlayer { set; get; }

		public string winnerPlayer { set; get; }

		public string tableName { set; get; }

		public string otherPlayer { set; get; }
	}

	public class AdminMessageEntity
	{
		public bool showLobby { get; set; }
		public string[] gametype;
		public string[] blinds;
		public string act_nam { get; set; }
		public string act_val { get; set; }
		public string adminMsg;
	}

	/// <summary>
	/// Has no access modifier, so it is internal. It supplies the shared respCode and message, and
	/// each subclass adds a respData field of its own type.
	/// </summary>
	class UserNotesResponse
	{
		public int respCode;
		public string message;
	}

    /// <summary>
    /// respData is a plain bool here, so a missing value reads as false.
    /// </summary>
    class UserNotesSaveResponse : UserNotesResponse
	{
        public bool respData;
	}

	class UserNoteGetResponse : UserNotesResponse
	{
		public UserNoteEntity respData;
	}

	class UserNoteGetAllResponse : UserNotesResponse
	{
		/// <summary>
		/// The list is null unless it is assigned.
		/// </summary>
		public List<UserNoteEntity> respData;
	}

	class UserNoteDeleteResponse : UserNotesResponse
	{
		/// <summary>
		/// Nullable, so an absent result (null) stays distinct from false, unlike the plain bool
		/// used by the save response.
		/// </summary>
		public Boolean? respData;
	}

	/// <summary>
	/// color is an int, the same type as noteColor in PlayerProDetailEntiry.
	/// </summary>
	public class UserNoteEntity
	{
		public int opponentId;
		public string userName;
		public int color;
		public string note;
		public string opponentName;
	}

    public class Adda52RecognitionEntity
    {
        public string imageName;
        public string tourneyName;
        public string tourneyDate;
	
	}

	/// <summary>
	/// A set of per-player flags plus an int note color, all as public fields.
	/// </summary>
	public class PlayerProDetailEntiry
	{
		public int playerId;
		public Boolean isSpadePlayer;
		public Boolean isElrorio52Recognition;
		public Boolean isNotes;
		public int noteColor;
	}

	/// <summary>
	/// The outer code and message sit beside a data object that also has its own code and a status.
	/// The two levels are separate values.
	/// </summary>
	public class HandChallengeStatus
	{
		public int code { get; set; }
        public string message { get; set; }
		public HandChallengeStatusData data { get; set; }
	}

	public class HandChallengeStatusData
	{
		public LeagueData ldata { get; set; }
		public int ues { get; set; }
		public int uid { get; set; }
		public int code { get; set; }
		public int status { get; set; }
		public int bb { get; set; }
		public TableData tableData { get; set; }
	} 

	/// <summary>
	/// bb is a string here, while HandChallengeStatusData.bb and TableData.bigBlind are ints.
	/// </summary>
	public class LeagueData
	{
		public string lid { get; set; }
		public string ln { get; set; }
		public string gv { get; set; }
		public int ps { get; set; }
		public int pe { get; set; }
		public string cid { get; set; }
		public string bb { get; set; }
		public int mtt { get; set; }
		public string tm { get; set; }
		public int tmt { get; set; }
		public string target { get; set; }
	}

	public class TableData
	{
		public string tid { get; set; }
		public int count { get; set; }
		public string gameVariant { get; set; }
		public int bigBlind { get; set; }
	}

	/// <summary>
	/// A struct, so assigning it copies every member. Because data is a property of struct type, an
	/// expression such as response.data.bonus = value does not compile; the whole ClaimData must be
	/// copied out, changed, and assigned back.
	/// </summary>
	public struct ClaimApiResponse
	{
		public int code { get; set; }
		public string message { get; set; }
		public ClaimData data { get; set; }
		public struct ClaimData
		{
			public string challengeMessage { get; set; }
			public string claimMessage { get; set; }
			public string bonus { get; set; }
			public string prizeType { get; set; }
			public string userBalance { get; set; }
		}
	}

	public class RoomUsers
	{
		public int users { get; set; }
		public string roomnameOrConfigId { get; set; }
	}

	public class UserCountList
	{
		public List<RoomUsers> Users { get; set; }
		/// <summary>
		/// Starts Users as an empty list so it can be added to right away. The public setter can
		/// still replace it, including with null.
		/// </summary>
		public UserCountList()
		{
			Users = new List<RoomUsers>();
		}


	}

	public class RowClickEntity
	{
		public string gameType { set; get; }

		public string stakes { set; get; }

		public string blinds { set; get; }

		public string buyIn { set; get; }

		public string roomName { set; get; }
	}

	public class RoomDetailEntity
	{
		public int RoomId { set; get; }

		public string RoomName { set; get; }

		public Boolean IsVacant { set; get; }

		public List<string> RoomUsers { set; get; }

		public List<string> AvgStakes { set; get; }

		public List<string> waitListCount { set; get; }
	}

	/// <summary>
	/// Adds no members to List; it only gives the list type a name of its own.
	/// </summary>
	public class RoomDetailEntityList : List<RoomDetailEntity>
	{
	}


	/// <summary>
	/// respData is a raw string, and nothing here parses it.
	/// </summary>
	public class FlagsNewTdsAndContentResp
	{
		public int respCode { get; set; }
		public string message { get; set; }
		public string respData { get; set; }
	}

	public class FlagsNewTdsAndContent
	{
		public Boolean newTdsFlow { get; set; }
		public Boolean tourneyPlayFromVip { get; set; }
	}

	public class VipHistoryHtmlContent
    {
		public int respCode { get; set; }
        public string message { get; set; }
        public List< string> respData { get; set; }
    }

	/// <summary>
	/// Inherits code and message from commonresponse and adds the typed payload.
	/// </summary>
	public class VersionInfo : commonresponse
	{
		public VersioninfoData data { get; set; }
	}

	public class VersioninfoData
	{

		public Boolean isNewUpdate { get; set; }

		public Boolean isMandatory { get; set; }

		public string version { get; set; }

		public string appName { get; set; }

		public string releaseNote { get; set; }
		public string url { get; set; }
		public string ngAccVersion { get; set; }
		public string splash_image { get; set; }
		public int timeDelay { get; set; }
		/// <summary>
		/// From here on the members are public fields rather than properties, mixed within the same
		/// class.
		/// </summary>
		public bool isTBVisible;
		public bool isVipPartialEnable;
		public string rsaKey;
		public string aesKey;
		public bool isSingleWallet;
		public bool redemptionFlag;
	}

	public class commonresponse
	{
		public int code { get; set; }
		public string message { get; set; }
	}

	/// <summary>
	/// All four values are set once in the constructor. The setters are private, so the object
	/// cannot be changed from outside after it is created.
	/// </summary>
	public class DownloadBytesProgress
	{
		public DownloadBytesProgress(String fileName, long bytesReceived, long totalBytes, String msg)
		{
			Filename = fileName;
			BytesReceived = bytesReceived;
			TotalBytes = totalBytes;
			Msg = msg;
		}

		public long TotalBytes
		{
			private set;
			get;
		}

		public long BytesReceived
		{
			private set;
			get;
		}

		/// <summary>
		/// Returns a fraction from 0 to 1, not a percentage: 512 of 2048 bytes gives 0.25. Both
		/// values are cast to float first, because long division would truncate any partial result
		/// to 0. When TotalBytes is 0, the float division gives NaN (if nothing has been received)
		/// or Infinity.
		/// </summary>
		public float PercentComplete
		{
			get { return ((float)BytesReceived / (float)TotalBytes); }
		}

		public String Filename
		{
			private set;
			get;
		}

		public String Msg
		{
			private set;
			get;
		}

		public bool IsFinished
		{
			// Tests exact equality, so it is true for 0 of 0 and false once BytesReceived goes
			// past TotalBytes.
			get { return BytesReceived == TotalBytes; }
		}
	}

	public class GuideEntity
	{
		public int index { get; set; }

		public int src { get; set; }
	}

	public class page_info
	{
		public string page_description { get; set; }
	}

	/// <summary>
	/// Stores one preferred seat id for each table size (2, 4, 6, 8 and 9 seats) along with the
	/// display and auto-action toggles.
	/// </summary>
	public class GlobalUserPrefrences
	{ 
		public string theme { set; get; }

		public bool soundMute { set; get; }

		public bool showHandStrength { set; get; }

		public bool showHandRanking { set; get; }

		public string avtarName { set; get; }

		public int seatId2Table { set; get; }

		public int seatId4Table { set; get; }

		public int seatId6Table { set; get; }
		public int seatId8Table { set; get; }

		public int seatId9Table { set; get; }

		public bool autoPostBB { set; get; }

		public bool vibrateMode { set; get; }

		public bool fourColorDeck { set; get; }

		public bool autoMuck { set; get; }

		public bool hideEmptyTables { set; get; }

		public bool hideFullTables { set; get; }

		public bool isConfigView { set; get; }
	}

	/// <summary>
	/// Every field, including the amount and account details, is a string and carries no format
	/// checks.
	/// </summary>
	public class UploadDocuments
	{
		public string docId { get; set; }
		public string filePath { get; set; }
		public string filePath2 { set; get; }
		public string documentNo { set; get; }
		public string amount { get; set; }
		public string bank_name { get; set; }
		public string branch_name { get; set; }
		public string account_type { get; set; }
		public string account_number { get; set; }
		public string ifsc { get; set; }
		public string uploadDoc { get; set; }
		public string pan_no { get; set; }
		public string docType { get; set; }

	}

	/// <summary>
	/// Per-room settings keyed by configId: three auto-rebuy and auto-addon toggles and a seat
	/// preference.
	/// </summary>
	public class RoomDataEntity
	{
		public int configId { get; set; }

		public Boolean autoAddonChecked { get; set; }

		public Boolean autoRebuyChecked { get; set; }

		public Boolean autoRebuyNxChecked { get; set; }

		public int seatPreferenceId { get; set; }
	}

	/// <summary>
	/// Inherits code and message from commonresponse, and data carries the domain configuration.
	/// </summary>
	public class GamingDomainInfo : commonresponse
	{
		public DomainData data { get; set; }
	}

	/// <summary>
	/// Nests the server endpoints in DomainDetails and the artwork in ImgModel, FinalTable,
	/// SplashImage, LogoModel and DefaultImage. DefaultImage's int ids sit beside the id values in
	/// the image lists.
	/// </summary>
	public class DomainData
	{
		public bool encryption { get; set; }

		public string id { get; set; }
		public DomainDetails domainDetails { get; set; }

		public string ip { get; set; }
		public bool disableReconnection { get; set; }
		public string rsaKey { get; set; }
		public string aesKey { get; set; }

		public List<ImgModel> bgImgs { get; set; }

		public List<ImgModel> tableImgs { set; get; }

		public List<FinalTable> finalTable { set; get; }

		public SplashImage splashImage { set; get; }

		public LogoModel logoImage { set; get; }

		public string imagePath { set; get; }

		public DefaultImage defaultImgs { set; get; }

		public bool appInfoFlag { set; get; }

		public bool deviceInfoFlag { set; get; }

		public bool networkInfoFlag { set; get; }

		public bool geoLocInfoFlag { set; get; }

		public Boolean showFreerollTab { set; get; }

		public Boolean isJuspay { set; get; }
		public String cashierUrl { set; get; }
		public string uxCamKeyAndroid { set; get; }

	}

	public class DefaultImage
	{
		public int bgImgId { set; get; }

		public int tableImgId { set; get; }
	}

	public class DomainDetails
	{
		/// <summary>
		/// The port values are strings and must be parsed before numeric use.
		/// </summary>
		public string smartfoxserverip { get; set; }

		public string smartfoxserverport { get; set; }
		public string nodeUrl { get; set; }
		public string tomcatUrl { get; set; }

		public string referEarnUrl { get; set; }

		public string nodeSocketUrl { get; set; }

		public string HttpsPort { get; set; }

		
	}

	public class LogoModel
	{
		public string bgImg { set; get; }

		public string fgImg { set; get; }
	}

	public class ImgModel
	{
		public int id { set; get; }

		public string thumbImg { set; get; }

		public string fullImg { set; get; }
	}

	public class FinalTable
	{
		public string thumbImg { set; get; }

		public string bgImg { set; get; }

		public string tableImg { set; get; }

		public string type { set; get; }
	}

	public class SplashImage
	{
		public string bgImg { set; get; }

		public string fgImg { set; get; }
	}

	public class IMPNOTICE
	{
		public string title { set; get; }

		public string data { set; get; }
	}

	public class PokerWalletInfoEntity
	{
		public IMPNOTICE IMP_NOTICE { set; get; }
	}

	/// <summary>
	/// A config entry with two int values and two strings. RabbitData groups these entries with a
	/// double balance.
	/// </summary>
	public class RabbitConfigData
	{
		public int numOfRabbits { set; get; }

		public int count { set; get; }

		public string type { set; get; }
		public string status { set; get; }
	}

	public class RabbitData
	{
		public List< RabbitConfigData> configData { set; get; }

		public double rabbitBalance { set; get; }
	}

	/// <summary>
	/// Has the same members as RedeemCrownConversionEntity. respData is a field, while the other
	/// three members are properties.
	/// </summary>
	public class RedeemCrownInfoEntity
	{
		public RedeemCrownInfoDataEntity respData;
		public bool res_get { get; set; }
		public string message { get; set; }
		public int respCode { get; set; }

    }

	public class RedeemCrownInfoDataEntity
	{
		public string itemType;
		public int respCode;
		public int crownsDeducted;
		public int updatedCrowns;
		public int updatedBonusPurchase;
		public int itemCount;
		public string id;
    }

	/// <summary>
	/// Mirrors RedeemCrownInfoEntity member for member and shares the same payload type.
	/// </summary>
	public class RedeemCrownConversionEntity
	{
		public RedeemCrownInfoDataEntity respData;
		public bool res_get { get; set; }
		public string message { get; set; }
		public int respCode { get; set; }

	}

	/// <summary>
	/// A sender id and text, with the date and time kept as an unparsed string.
	/// </summary>
	public class SMSEntity
    {
		public string senderId { get; set; }
		public string txt { get; set; }
		public string datetime { get; set; }

	}

	/// <summary>
	/// Five independent boolean switches, one for each category named by its property.
	/// </summary>
	public class AppTrackingAPI
	{
		public Boolean lang { get; set; }
		public Boolean apps { get; set; }
		public Boolean location { get; set; }
		public Boolean sms { get; set; }
		public Boolean encryption { get; set; }
	}
}
