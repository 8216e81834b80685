/*
 * Declares the data shapes for lobby listings, winners, private tables, KYC and PAN documents,
 * password recovery, promotions, contests, tourney deals and server time, plus the lobby filter
 * state. Most types are plain property bags with no logic. Several wrap their payload in a data
 * property, some on top of commonresponse and others with their own code and message fields. The
 * only behaviour is in the lobby filter classes, whose reset methods put flags back to defaults,
 * and LobbyFilter creates one filter per lobby type when it is constructed. Game and Data each
 * exist twice, once top-level and once nested in TourneyTableEntityList, and name lookup inside
 * that class picks the nested one.
 */
using System;
using System.Collections.Generic;
using MonoPoker.Priridor.entities;
using Newtonsoft.Json;

namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// The amounts are doubles, while noOfRef and errorCode are whole numbers. The error code sits
    /// beside the data instead of coming from a commonresponse base.
    /// </summary>
    public class RAFHistoryEntity
    {
        public double bonus { get; set; }
        public int noOfRef { get; set; }
        public double crown { get; set; }
        public int errorCode { get; set; }
        public double boosterBonus { get; set; }
        public double ticket { get; set; }
    }

    public class RAFEntity
    {
        /// <summary>
        /// amount is text, not a number, so any arithmetic on it needs a parse first.
        /// </summary>
        public string amount { get; set; }
        public string Content { get; set; }
        public string link { get; set; }
        public string errorMsg { get; set; }
        public int errorCode { get; set; }
        /// <summary>
        /// Starts true, so an instance that never has this property set keeps history disabled,
        /// whether it is built in code or from a payload that omits the key. Only an explicit false
        /// turns it off.
        /// </summary>
        public bool disableHistory { get; set; } = true;
    }

    /// <summary>
    /// Descriptions, SEO titles, SEO descriptions and SEO keywords each come twice, plain and with
    /// a _new suffix. Each of the pair is an independent field, and nothing here copies one into
    /// the other.
    /// </summary>
    public class TermsConditionData
    {
        public int page_id { get; set; }
        public string page_name { get; set; }
        public string url { get; set; }
        public string page_type { get; set; }
        public string game_type { get; set; }
        public string site { get; set; }
        public string page_description { get; set; }
        public string page_description_new { get; set; }
        public string seo_title { get; set; }
        public string seo_title_new { get; set; }
        public string seo_description { get; set; }
        public string seo_description_new { get; set; }
        public string page_heading { get; set; }
        public int left_tab { get; set; }
        public string seo_keyword { get; set; }
        public string seo_keyword_new { get; set; }
        public string author { get; set; }
        public string author_remarks { get; set; }
        public string status { get; set; }
        public string approver { get; set; }
        public string new_url_name { get; set; }
        /// <summary>
        /// Non-nullable, so a missing value leaves DateTime.MinValue rather than null.
        /// </summary>
        public DateTime modified_on { get; set; }
        public int id { get; set; }
        public string tab_name { get; set; }
        public string tab_location { get; set; }
    }

    /// <summary>
    /// Carries its own code and message around data instead of inheriting commonresponse.
    /// </summary>
    public class TermsConditionInfo
    {
        public int code { get; set; }
        public string message { get; set; }
        public TermsConditionData data { get; set; }
    }

    public class ThemeInfoData
    {
        public string image_path { get; set; }
        public int image_id { get; set; }
        public bool image_selected { get; set; }
    }

    public class AddressEntity
    {
        /// <summary>
        /// lat and lang are strings, so any numeric use needs a parse.
        /// </summary>
        public string lat { get; set; }
        public string lang { get; set; }
        public string state { get; set; }
        public string country { get; set; }
        public string city { get; set; }
    }
}


namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// Adds a Winners payload to the fields of commonresponse. Game holds both a Twinners and a
    /// bare Winners, so the same kind of data can arrive wrapped or unwrapped.
    /// </summary>
    public class Twinners : commonresponse
    {
        public Winners data { get; set; }
    }

    public class Winners
    {
        public String WAmt { get; set; }
        public string WRnk { get; set; }
        public string chipType { get; set; }
        /// <summary>
        /// winnerIds, winningAmounts, ranks and userNames are single strings, not lists, so
        /// splitting them per winner is left to whoever reads this object.
        /// </summary>
        public string winnerIds { get; set; }
        public string winningAmounts { get; set; }
        public string ranks { get; set; }
        public string userNames { get; set; }
        /// <summary>
        /// tableId is an int here, while TableDetail.Id is a string, so matching the two needs a
        /// conversion.
        /// </summary>
        public int tableId { get; set; }
    }

    /// <summary>
    /// One lobby row for cash, sit-and-go or tourney listings; a separate Game with different
    /// fields is nested in the TourneyTableEntityList class, so the qualifier decides which
    /// one a file binds to.
    /// </summary>
    public class Game
    {
        public int RankId { get; set; }
        public int Id { get; set; }
        public string Remarks { get; set; }
        public int UserCount { get; set; }
        /// <summary>
        /// avgStack is text here but a double in TableDetail, so comparing a room's average with
        /// its tables' averages needs a parse.
        /// </summary>
        public String avgStack { get; set; }
        public string GameType { get; set; }
        public int MaxPlayers { get; set; }
        public string BettingRule { get; set; }
        public string Blinds { get; set; }
        public string RingVariant { get; set; }
        public string Prize { get; set; }
        public string Type { get; set; }
        public string Fee { get; set; }
        public Boolean IsZoom { get; set; }
        /// <summary>
        /// Per-table rows under this lobby entry; each row carries its own user count, average
        /// stack, status and winners.
        /// </summary>
        public List<TableDetail> table { get; set; }
        public string roomname { get; set; }
        public string IS_ANONYNOUMS_TABLE { get; set; }
        /// <summary>
        /// Declared dynamic, so whatever JSON value arrives (bool, number or string) is stored, and
        /// every member access on it is resolved at run time. Check its runtime type before
        /// comparing it.
        /// </summary>
        public dynamic isMR { get; set; }
        public bool isVipMtt { get; set; }
        public string JACKPOT_ID { get; set; }
        public bool auto_buyin { get; set; }
        public string PrizeType { get; set; }
        public string rv { get; set; }
        public string buyInText { get; set; }
        public List<BuyInArr> buyInArr { get; set; }
        public string btime { get; set; }
        public string bTypeId { get; set; }
        public Twinners twinners { get; set; }
        public Winners winners { get; set; }
        public string Status { get; set; }
        public bool wls { get; set; }
        /// <summary>
        /// Nothing ties totalUserCount to UserCount or to the sum over table; each holds whatever
        /// value was set.
        /// </summary>
        public int totalUserCount { get; set; }
        public bool antiBumHunting { get; set; }
    }

    public class GameResp : commonresponse
    {
        /// <summary>
        /// PokerListModel declares the identical shape, so a payload binds to either one.
        /// </summary>
        public List<Game> data { get; set; }
    }

    public class MultiRoom
    {
        public string GameType { get; set; }
        public string roomname { get; set; }
        public string RoomNameId { get; set; }
        public Boolean IsTakeSeat { get; set; }
        public Boolean Selected { get; set; }
    }

    /// <summary>
    /// Keeps rank and points as strings, while PlayerRank uses ints under the same names. Sorting
    /// on Details therefore compares text: "10" comes before "9".
    /// </summary>
    public class Details
    {
        public string user_name { get; set; }
        public string points { get; set; }
        public string rank { get; set; }
        public string update { get; set; }
    }

    public class PlayerRank
    {
        public int rank { get; set; }
        public int user_id { get; set; }
        public string user_name { get; set; }
        public int points { get; set; }
        public string update { get; set; }
    }

    public class TermsandConditions : commonresponse
    {
        /// <summary>
        /// Nested twice: data holds pageData, and pageData holds the text entries.
        /// </summary>
        public TermsandConditionsData data { get; set; }
    }

    public class TermsandConditionsData
    {
        public TermsandConditionsPageData pageData { get; set; }
    }
    public class TermsandConditionsPageData
    {
        /// <summary>
        /// Each list holds separate text entries, and the two Callout fields hold single strings.
        /// None are initialised, so a list absent from the payload stays null rather than empty.
        /// </summary>
        public List<string> realToVip { get; set; }
        public List<string> vipToReal { get; set; }
        public List<string> pokerWalletInfo { get; set; }
        public List<string> vipChipsInfo { get; set; }
        public List<string> boosterBonusInfo { get; set; }
        public List<string> tdsInfo { get; set; }
        public string nonTaxedWinningsCallout { get; set; }
        public string tdsLiabilitiesCallout { get; set; }
    }
    public class TableDetail
    {
        public string Id { get; set; }
        public int UserCount { get; set; }
        public double avgStack { get; set; }
        public string Status { get; set; }
        public Twinners twinners { get; set; }
    }


    // Private table entity
    public class PrivateTable
    {
        public string gv { get; set; }
        public string ct { get; set; }
        public int mxp { get; set; }
        public int mip { get; set; }
        public int bl { get; set; }
        public int bh { get; set; }
        public int sb { get; set; }
        public int bb { get; set; }
        public int wa { get; set; }
        public string sd { get; set; }
        public string ed { get; set; }
        public string pnr { get; set; }
        public string tbl { get; set; }
        public string blbh { get; set; }
        public string sbbb { get; set; }
        public string prize { get; set; }
        public string sts { get; set; }
        public string own { get; set; }
        public string jnd { get; set; }
        public string rv { get; set; }
        public int configId { get; set; }
    }
    public class PrivateTableList
    {
        public List<PrivateTable> tables { get; set; }
    }

    //Filter
    public class CashLobbyFilter
    {
        /// <summary>
        /// Starts at the enum's default value until one of the reset methods below assigns
        /// SortByBlinds.
        /// </summary>
        public LobbyFilterSortBy sortBy { get; set; }
        public Boolean isAscending { get; set; }
        public Boolean max2 { get; set; }
        public Boolean max4 { get; set; }
        public Boolean max6 { get; set; }
        public Boolean max9 { get; set; }
        public Boolean max8 { get; set; }
        public Boolean hideEmptyTables { get; set; }
        public Boolean hideFullTables { get; set; }
        /// <summary>
        /// lvs is assigned only by ResetToDefaultForConfigView. Every other reset leaves its
        /// current value in place.
        /// </summary>
        public Boolean lvs { get; set; }

        /// <summary>
        /// Sorts by blinds ascending, turns on all five seat-count flags and turns off both hide
        /// flags. lvs is not touched, so a true value set in config view survives this reset.
        /// </summary>
        public void ResetToDefaultForRoomView()
        {
            sortBy = LobbyFilterSortBy.SortByBlinds;
            isAscending = true;
            max2 = true;
            max4 = true;
            max6 = true;
            max9 = true;
            max8 = true;
            hideEmptyTables = false;
            hideFullTables = false;
        }

        /// <summary>
        /// Same assignments as the room-view reset plus lvs = false, so after this call every field
        /// of the filter has a known value.
        /// </summary>
        public void ResetToDefaultForConfigView()
        {
            sortBy = LobbyFilterSortBy.SortByBlinds;
            isAscending = true;
            max2 = true;
            max4 = true;
            max6 = true;
            max9 = true;
            max8 = true;
            hideEmptyTables = false;
            hideFullTables = false;
            lvs = false;
        }

        /// <summary>
        /// Only the sort goes back to blinds ascending. Seat-count, hide and lvs flags keep their
        /// values: with max2 false and hideFullTables true before the call, both are still so
        /// afterwards.
        /// </summary>
        public void ResetOnTabChangeToConfigView()
        {
            sortBy = LobbyFilterSortBy.SortByBlinds;
            isAscending = true;
        }

        /// <summary>
        /// Its body matches ResetOnTabChangeToConfigView, so both tab changes reset the same two
        /// fields and keep the rest.
        /// </summary>
        public void ResetOnTabChangeToRoomView()
        {
            sortBy = LobbyFilterSortBy.SortByBlinds;
            isAscending = true;
        }
    }

    /// <summary>
    /// Has no max8 flag and no sort fields, unlike CashLobbyFilter.
    /// </summary>
    public class SngLobbyFilter
    {
        public Boolean max2 { get; set; }
        public Boolean max4 { get; set; }
        public Boolean max6 { get; set; }
        public Boolean max9 { get; set; }
        public Boolean showRegisteringOnly { get; set; }

        public void ResetToDefaultForRoomView()
        {
            max2 = true;
            max4 = true;
            max6 = true;
            max9 = true;
            showRegisteringOnly = false;
        }
    }

    public class TourneyLobbyFilter
    {
        /// <summary>
        /// Sort direction is held in two separate booleans, and the reset below leaves both false.
        /// </summary>
        public Boolean isAscending { get; set; }
        public Boolean isDescending { get; set; }
        public Boolean hideEndedTournaments { get; set; }
        public Boolean showMyJoinedTounaments { get; set; }

        public void ResetToDefaultForRoomView()
        {
            isAscending = false;
            isDescending = false;
            hideEndedTournaments = false;
            showMyJoinedTounaments = false;
        }
    }

    public class LobbyFilter
    {
        /// <summary>
        /// Creates all three sub-filters, so none is null after construction. It calls no reset
        /// method, so until one runs every flag is false and cashFilter.sortBy holds the enum's
        /// default.
        /// </summary>
        public LobbyFilter()
        {
            cashFilter = new CashLobbyFilter();
            sngFilter = new SngLobbyFilter();
            tourneyFilter = new TourneyLobbyFilter();
        }
        /// <summary>
        /// These are public fields, so any caller can replace a sub-filter or set it to null after
        /// construction.
        /// </summary>
        public CashLobbyFilter cashFilter;
        public SngLobbyFilter sngFilter;
        public TourneyLobbyFilter tourneyFilter;
    }


    // Redefining the classes to search contest and leadership from tag

    //Multiple contest and leaderboard
    public class DataMultipleLeaderBoardAndContest
    {
        public string name { get; set; }
        public string tag { get; set; }
        public string id { get; set; }
    }

    public class MultipleLeaderBoardAndContest
    {
        /// <summary>
        /// Reports success as a boolean plus an error string, not through commonresponse.
        /// </summary>
        public Boolean status { get; set; }
        public string error { get; set; }
        public List<DataMultipleLeaderBoardAndContest> data { get; set; }
    }
    public class AppContent
    {
        public string text { get; set; }
    }

    public class AppCss
    {
        public string text { get; set; }
    }

    public class AndroidMobile
    {
        public string url { get; set; }
    }

    public class AndroidTab
    {
        public string url { get; set; }
    }

    public class Iphone
    {
        public string url { get; set; }
    }

    public class Fields
    {
        /// <summary>
        /// Each entry is a one-property wrapper class: text for app_content and app_css, and a url
        /// for each device entry.
        /// </summary>
        public AppContent app_content { get; set; }
        public AndroidMobile android_mobile { get; set; }
        public AndroidTab android_tab { get; set; }
        public Iphone iphone { get; set; }
        public AppCss app_css { get; set; }
    }

    public class Promotion
    {
        public string id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string featureName { get; set; }
        public Fields fields { get; set; }
    }

    /// <summary>
    /// This Data type is distinct from the Data class in TourneyTableEntityList; which one applies
    /// depends on the qualifier used.
    /// </summary>
    public class Data
    {
        public List<Promotion> promotions { get; set; }
    }

    public class PromotionInfo
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Binds to the top-level Data holding promotions, because this class sits outside
        /// TourneyTableEntityList.
        /// </summary>
        public Data data { get; set; }
    }
}

namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// A struct, so items read from doc_type are copies. Assigning a property on doc_type[i] does
    /// not compile; change a local copy and write it back to the list.
    /// </summary>
    public struct BankDocList
    {
        public int docId { get; set; }
        public string docName { get; set; }
        public int status { get; set; }
    }

    public class UploadDocEntity
    {
        public List<BankDocList> doc_type { get; set; }
        public Boolean res_get { get; set; }
    }
    public class DocStatusEntity
    {
        public List<DocStatus> data { get; set; }
    }

    public class PokerListModel : commonresponse
    {
        public List<Game> data { get; set; }
    }

    public class PanResponse
    {
        public int userPanId { get; set; }
        public int userId { get; set; }
        public string panNumber { get; set; }
        /// <summary>
        /// The object-typed fields here (panName, dob, approvedByAdmin, adminReason) take whatever
        /// value arrives, null included, and need a runtime type check before use.
        /// </summary>
        public object panName { get; set; }
        public string panDocument { get; set; }
        public object dob { get; set; }
        public string uploadByAdmin { get; set; }
        public string status { get; set; }
        public object approvedByAdmin { get; set; }
        public object adminReason { get; set; }
        /// <summary>
        /// A bool here and in PanListResponse, but an int in SelfieStatus, so code shared between
        /// them must convert.
        /// </summary>
        public bool isIdfyFailure { get; set; }
        public string reason { get; set; }
    }

    public class KycStatusResponse
    {
        public int userId { get; set; }
        public int appId { get; set; }
        public int appUserId { get; set; }
        public object emailId { get; set; }
        public object mobileNumber { get; set; }
        /// <summary>
        /// Stored as set; nothing here derives isKycVerified from the PAN, bank, selfie and profile
        /// flags.
        /// </summary>
        public bool isKycVerified { get; set; }
        public bool isPanVerified { get; set; }
        public bool isBankVerified { get; set; }
        public bool isSelfieVerified { get; set; }
        public bool isProfileVerified { get; set; }
        /// <summary>
        /// addedOn and modifiedOn are non-nullable, so an absent value reads as DateTime.MinValue.
        /// </summary>
        public DateTime addedOn { get; set; }
        public DateTime modifiedOn { get; set; }
    }

    public class PanListResponse
    {
        public string panNumber { get; set; }
        public object panName { get; set; }
        public object dob { get; set; }
        public string uploadByAdmin { get; set; }
        public object approvedByAdmin { get; set; }
        public object adminReason { get; set; }
        public string status { get; set; }
        public string reason { get; set; }
        /// <summary>
        /// Same fields as PanResponse plus verificationLevel and approvedMode, in a different
        /// order.
        /// </summary>
        public string verificationLevel { get; set; }
        public bool isIdfyFailure { get; set; }
        public string approvedMode { get; set; }
        public int userId { get; set; }
        public string panDocument { get; set; }
        public int userPanId { get; set; }
    }

    public class AadharProfileResponse
    {
        public int id { get; set; }
        public int userId { get; set; }
        public string profileId { get; set; }
        public string captureLink { get; set; }
        /// <summary>
        /// Typed object, unlike the DateTime stamps below, so it keeps whatever value arrives, null
        /// included.
        /// </summary>
        public object captureExpiresAt { get; set; }
        public string status { get; set; }
        public DateTime addedOn { get; set; }
        public DateTime modifiedOn { get; set; }
    }
    
    public class AadharProfileEntity : commonresponse
    {
        public AadharProfileResponse data { get; set; }
    }

    public class SelfieStatus
    {
        public int userDocId { get; set; }
        public int docId { get; set; }
        public int userId { get; set; }
        public string docNumber { get; set; }
        public object name { get; set; }
        public object gender { get; set; }
        public string file1 { get; set; }
        public string file2 { get; set; }
        public string status { get; set; }
        public string uploadByAdmin { get; set; }
        public string approvedByAdmin { get; set; }
        public string adminReason { get; set; }
        /// <summary>
        /// isDeleted is an int here but a string in KycEntity.
        /// </summary>
        public int isDeleted { get; set; }
        public string reason { get; set; }
        public string approvedMode { get; set; }
        public int isIdfyFailure { get; set; }
        public DateTime addedOn { get; set; }
        public DateTime modifiedOn { get; set; }
        /// <summary>
        /// Each selfie record carries its own s3URL, whereas KycData holds one s3URL for its whole
        /// list.
        /// </summary>
        public string s3URL { get; set; }
    }

    public class KycEntity
    {
        public int userId { get; set; }
        public string reason { get; set; }
        public string docNumber { get; set; }
        public string approvedByAdmin { get; set; }
        public string adminReason { get; set; }
        public string approvedMode { get; set; }
        public string uploadByAdmin { get; set; }
        public int userDocId { get; set; }
        public string status { get; set; }
        public string isDeleted { get; set; }
        public string name { get; set; }
        public string file1 { get; set; }
        public string file2 { get; set; }
        public string docType { get; set; }
    }


    public class KycData
    {
        public List<KycEntity> list { get; set; }
        public string s3URL { get; set; }
    }

    public class KYCList
    {
        public KycData data { get; set; }
    }
    public class KycResponseEntity
    {
        /// <summary>
        /// Every field is text, userId included, unlike the int userId in most other KYC types.
        /// </summary>
        public string userId { get; set; }
        public string status { get; set; }
        public string remarks { get; set; }
        public string eventType { get; set; }
    }
    public class KycDropDown
    {
        public int id { get; set; }
        public string name { get; set; }
        public string dispName { get; set; }
        public string status { get; set; }
    }
    public class KycDropDownResponse : commonresponse
    {
        public List<KycDropDown> data { get; set; }
    }
    public class BuyInArr
    {
        public String chipType { get; set; }
        /// <summary>
        /// Nullable, so a buy-in option with no amount reads as null rather than 0.
        /// </summary>
        public int? amount { get; set; }
        public String ticketName { get; set; }
        public String fee { get; set; }
    }

    public class UserRecoverAccountInfo
    {
        public string status { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string message { get; set; }
    }

    public class ForgotPasswordUserData
    {
        public string mobile { get; set; }
        public string email { get; set; }
        public int userId { get; set; }
        public string userName { get; set; }
        /// <summary>
        /// otpExpireTime and attemptLeft are ints, so a missing value reads as 0 rather than null.
        /// </summary>
        public int otpExpireTime { get; set; }
        public int attemptLeft { get; set; }
    }

    public class ForgotPasswordUserInfo
    {
        public int code { get; set; }
        public string message { get; set; }
        public ForgotPasswordUserData data { get; set; }
    }

    public class ForgotPassVerifyOTPInfo
    {
        public int code { get; set; }
        public string message { get; set; }
        public ForgotPassVerifyOTPData data { get; set; }
    }

    public class ForgotPassVerifyOTPData
    {
        public string systemCode { get; set; }
        /// <summary>
        /// userId is a string here but an int in ForgotPasswordUserData.
        /// </summary>
        public string userId { get; set; }
        public string mobile { get; set; }
        public string tempotp { get; set; }
        public string token { get; set; }
        public string signupcode { get; set; }
        public string userName { get; set; }
        public string otprequest { get; set; }
        public int otpExpireTime { get; set; }
        public int attemptLeft { get; set; }
    }

    public class UserProfileInfo
    {
        public string status { get; set; }
        public string email { get; set; }
        public string email_verify { get; set; }
        public string mobile { get; set; }
        public string mobile_verify { get; set; }
        public string message { get; set; }
    }

    public class GeoData
    {
        public bool isBlock { get; set; }
        public string userState { get; set; }
        /// <summary>
        /// Not initialised, so it stays null when the payload has no list.
        /// </summary>
        public List<string> blockedStateList { get; set; }
    }

    public class ServerTimer
    {
        /// <summary>
        /// A long, wider than the int serverTime in MttDealInfo, so a value past int range fits
        /// here but not there.
        /// </summary>
        public long serverTime { get; set; }
    }

    public class ServerTimerModel : commonresponse
    {
        public ServerTimer data { get; set; }
        /// <summary>
        /// Sits beside data on the response, not inside ServerTimer.
        /// </summary>
        public bool encryptionEnabled { get; set; }
    }
}


namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// Acts as a container for nested types. Inside it, Game and Data resolve to the nested
    /// classes, so outside code must write TourneyTableEntityList.Game or
    /// TourneyTableEntityList.Data to reach them.
    /// </summary>
    public class TourneyTableEntityList
    {
    public class TourneyLobbyEntity : commonresponse
    {
        /// <summary>
        /// Resolves to the nested Game below, not the top-level lobby Game.
        /// </summary>
        public List<Game> data { get; set; }
    }

    public class Game
    {
        public int Id { get; set; }
        public string Remarks { get; set; }
        public int UserCount { get; set; }
        public String GameType { get; set; }
        public int MaxPlayers { get; set; }
        public String BettingRule { get; set; }
        public string RingVariant { get; set; }
        public string Blinds { get; set; }
        public string Type { get; set; }
        public string Fee { get; set; }
        public int Rank { get; set; }
        /// <summary>
        /// MaxPlayer and MaxPlayers are separate properties, and each holds only its own value.
        /// </summary>
        public int MaxPlayer { get; set; }
        public string Prize { get; set; }
        public string MttStatus { get; set; }
        /// <summary>
        /// The start and registration dates are strings, so any date comparison needs a parse
        /// first.
        /// </summary>
        public string StartDate { get; set; }
        public string RegStartDate { get; set; }
        public string RegEndDate { get; set; }
        public string LateReg { get; set; }
        public string LateRegPeriod { get; set; }
        public string LateRegCount { get; set; }
        /// <summary>
        /// IsRebuy and IsBountyMTT are strings, while AddonAllowed and IsReentry are bools.
        /// </summary>
        public string IsRebuy { get; set; }
        public string IsBountyMTT { get; set; }
        public int BountyAmount { get; set; }
        public string EntryList { get; set; }
        public List<PrizeArr> PrizeArr { get; set; }
        public Boolean IS_PROGRESSIVE_BOUNTY_TOURNEY { get; set; }
        public bool AddonAllowed { get; set; }
        public bool IsReentry { get; set; }
        public bool IS_WIN_THE_BUTTON { get; set; }
    }

    public class PrizeArr
    {
        public String chipType { get; set; }
        /// <summary>
        /// Declared dynamic, so the amount may be a number or text and is resolved at run time.
        /// </summary>
        public dynamic amount { get; set; }
    }

    /// <summary>
    /// With XmlSerializer, a &lt;Rule&gt; root maps here, and each &lt;id&gt; child becomes one
    /// TourneyRule. For example, &lt;id name="A" chipType="B"&gt;text&lt;/id&gt; gives tourneyName
    /// A, chipType B and tourneyRule text.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("Rule")]
    public class TourneyRules
    {
        [System.Xml.Serialization.XmlElement("id")]
        public List<TourneyRule> rule { get; set; }
    }

    public class TourneyRule
    {
        [System.Xml.Serialization.XmlAttribute("name")]
        public string tourneyName { get; set; }
        [System.Xml.Serialization.XmlAttribute("chipType")]
        public string chipType { get; set; }
        [System.Xml.Serialization.XmlText]
        public string tourneyRule { get; set; }
    }

    public class FeaturedTourney
    {
        public int code { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Resolves to the nested Data with featuredTab and featuredTourneyList, not the top-level
        /// Data holding promotions.
        /// </summary>
        public Data data { get; set; }
    }

    public class Data
    {
        public bool featuredTab { get; set; }
        public List<string> featuredTourneyList { get; set; }
    }

    public class FeaturedTourneyStatus
    {
        public List<FeaturedTourney> featuredtourney { get; set; }
    }


    }
}

namespace MonoPoker.Priridor.Email_Hand_History
{
    public class EmailHandHistoryApiResponse
    {
        public string responseMsg { get; set; }
        public int responseCode { get; set; }
    }
}


namespace MonoPoker.Priridor.DealMaking
{
    public class MttDealInfo
    {
        /// <summary>
        /// Both maps are keyed by string with int values, while totalPrize is a double, so prize
        /// shares summed from playerPrizeMap are whole numbers.
        /// </summary>
        public Dictionary<string, int> playerStatusMap
        { get; set; }
        public Dictionary<string, int> playerPrizeMap
        { get; set; }
        public double totalPrize { get; set; }
        public int timeLeft { get; set; }
        public int dealStatus { get; set; }
        public int acceptedCount { get; set; }
        public int serverTime { get; set; }
    }

    public class MttDealSwitchStatus
    {
        public int total { get; set; }
        /// <summary>
        /// Holds a total count plus the requested entries as an int array; nothing checks that the
        /// array length matches total.
        /// </summary>
        public int[] requestedPlayers { get; set; }
        public bool dealSuccess { get; set; }
    }
}

namespace MonoPoker.Priridor.Contest
{
    public class Challenge
    {
        public string target { get; set; }
        public string bonus { get; set; }
        public int index { get; set; }
        public string gameVariant { get; set; }
        /// <summary>
        /// bigBlind is an int, while target and bonus are strings and need parsing for arithmetic.
        /// </summary>
        public int bigBlind { get; set; }
        public string remarks { get; set; }
        public string priceType { get; set; }
    }

    public class CompletedChallenges
    {
        public int count { get; set; }
        /// <summary>
        /// Declared dynamic, so the bonus may be a number or text and is resolved at run time.
        /// </summary>
        public dynamic bonus { get; set; }
    }

    /// <summary>
    /// Shares its name with the enclosing namespace. Inside the namespace, Contest means this
    /// class; outside it needs the full name MonoPoker.Priridor.Contest.Contest.
    /// </summary>
    public class Contest
    {
        public string leagueId { get; set; }
        public string leagueType { get; set; }
        public string displayName { get; set; }
        public string pointsText { get; set; }
        public List<Challenge> challenges { get; set; }
        /// <summary>
        /// playStartDate and playEndDate are ints, not DateTime, so any conversion to a date is
        /// done by the caller.
        /// </summary>
        public int playEndDate { get; set; }
        public int playStartDate { get; set; }
        public int daysLeft { get; set; }
        public string challengesText { get; set; }
        public string progressText { get; set; }
        public string toolTip { get; set; }
        public bool isTpt { get; set; }
        public int totalChallengesCount { get; set; }
        public bool playEnded { get; set; }
        /// <summary>
        /// Resolves to UserInfo in this namespace.
        /// </summary>
        public UserInfo userInfo { get; set; }
        public int claim { get; set; }
        public string rank { get; set; }
        public int leaderboardSeq { get; set; }
        public string type { get; set; }
        public string showLeaderBoard { get; set; }
        public int[] segments { get; set; }
    }

    public class ContestApiResponse
    {
        public int code { get; set; }
        public string message { get; set; }
        public List<Contest> data { get; set; }
    }

    public class ContestNotificationCount
    {
        public string count { get; set; }
    }

    public class CurrentChallenge
    {
        public string target { get; set; }
        public string bonus { get; set; }
        public int index { get; set; }
        /// <summary>
        /// ori_target is an int, while target is a string, so each copy keeps its own form.
        /// </summary>
        public int ori_target { get; set; }
    }

    public class ResponseData
    {
        public List<Contest> contests { get; set; }
    }

    public class UserInfo
    {
        public bool registered { get; set; }
        public bool isTpt { get; set; }
        public string points { get; set; }
        public CompletedChallenges completed_challenges { get; set; }
        /// <summary>
        /// Declared dynamic, while pendingChallenges is typed as List&lt;CurrentChallenge&gt;, so
        /// reading currentChallenge needs a runtime type check.
        /// </summary>
        public dynamic currentChallenge { get; set; }
        public List<CurrentChallenge> pendingChallenges { get; set; }
        public string oriPoints { get; set; }
    }
}

namespace MonoPoker.Priridor.common
{
    public class AntiBumHuntingNodeApiResponse
    {
        /// <summary>
        /// The flag comes with remarks, blinds and buyIn as plain strings; nothing here checks them
        /// against each other.
        /// </summary>
        public bool isAntiBumHunting { get; set; }
        public string remarks { get; set; }
        public string blinds { get; set; }
        public string buyIn { get; set; }
    }
}
