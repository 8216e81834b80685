/*
 * Data shapes for account, payment, redemption, document and bonus-history replies. Many come in
 * pairs: an entity deriving from commonresponse adds a typed data member, as BuyChipEntity does
 * with BuyChipData and TdsSummaryEntity does with TdsHistoryEntity, which in turn holds a list of
 * TdsSummaryList rows. Numbers are typed unevenly as double, int, long or string, so callers
 * convert before doing arithmetic. Members mix auto-properties and public fields, and
 * DepositBonusData, ChipValueType and ModeApiData.BankInfo are structs, which gives them copy
 * rather than reference behaviour.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Java.Lang;
using Uri = Android.Net.Uri;

namespace MonoPoker.Priridor.entities
{
	/// <summary>
	/// Chip balances are doubles, so a sum such as 0.1 plus 0.2 does not equal 0.3 exactly; round
	/// or compare with a tolerance before testing for equality or showing a total.
	/// </summary>
	public class UserAccount
	{
        public double FreeRoll { get; set; }
        public double DummyChips { get; set; }
		public string Level { get; set; }
		public int Points { get; set; }
		public double RealChips { get; set; }
        public double VipChips { get; set; }
        public double VipChipsInPlay { get; set; }
        public double PromoChips { get; set; }
        public double Chips { get; set; }
        public string chipType { get; set; }
        public string RoomName { get; set; }
        public bool isReedemCrowns { get; set; }
        public double TbChips { set; get; }
        public double VipIB { set; get; }
        public double VipTB { set; get; }
        public double withdrawal { set; get; }
        public double holdAmount { set; get; }
    }


    /// <summary>
    /// The buy-in bounds are ints while the balances beside them are doubles, so a check such as
    /// RealChips &gt;= BuyInLow promotes the int; with BuyInLow 100 and RealChips 99.5 the check is
    /// false.
    /// </summary>
    public class SprintBuyInDetails
    {
        public int BuyInLow { get; set; }
        public int BuyInHigh { get; set; }
        public int LastBuyInAmount { get; set; }
        public string GameType { get; set; }
        public string ChipType { get; set; }
        public bool EnforceBuyIn { get; set; }
        public bool EnableSlider { get; set; }
        public double RealChips { get; set; }
        public double VipChips { get; set; }
        public double Chips { get; set; }
        public double CoolOffTime { get; set; }
    }



    /// <summary>
    /// The payload in data is a raw string, so any structure inside it has to be parsed again by
    /// the caller.
    /// </summary>
    public class GenericEntity
    {
        public string data { get; set; }
        public string msg { get; set; }
        public bool res_get { set; get; }
    }

    /// <summary>
    /// Members are public fields, not properties, so anything that binds only to properties will
    /// not see them; page_description and page_description_new are separate values with no link
    /// between them here.
    /// </summary>
    public class PageData
    {
        public string page_name;
        public string url;
        public string page_type;
        public string game_type;
        public string site;
        public string page_description;
        public string page_description_new;
    }

    public class PageInfo : commonresponse
    {
        public PageData data;
    }

    /// <summary>
    /// status is an int here but a string in DocStatus, so the two cannot be compared without a
    /// conversion.
    /// </summary>
    public class DocType
    {
        public long docId { get; set; }
        public string docName { get; set; }
        public int status { get; set; }
    }

    public class DocStatus
    {
        public long id { get; set; }
        public long userId { get; set; }
        public string docType { get; set; }
        public string userDocNumber { get; set; }
        public string fileName { get; set; }
        public string status { get; set; }
        public string remarks { get; set; }
        public string docName { get; set; }
    }


    /// <summary>
    /// Every member except entry_type is a string, including balances, so adding two of them joins
    /// text: with chips "10" and promo_chips "5", chips + promo_chips gives "105", not 15. Parse
    /// before doing arithmetic.
    /// </summary>
    public class UserAccInfo
    {

        public string id { set; get; }
        public string user_id { set; get; }
        public string chip_type { set; get; }
        public string chips { set; get; }
        public string chips_in_play { set; get; }
        public string version { set; get; }
        public string status { set; get; }
        /// <summary>
        /// Typed object, so its runtime type depends on whatever filled it; check it before
        /// casting.
        /// </summary>
        public object entry_type { set; get; }
        public string deposite { set; get; }
        public string real_chips { set; get; }
        public string real_chips_in_play { set; get; }
        public string dummy_chips { set; get; }
        public string dummy_chips_in_play { set; get; }
        public string promo_chips { set; get; }
        public string promo_chips_awarded { set; get; }
        public string refer_friend_awarded { set; get; }
        public string modified_on { set; get; }
        public string pan_verification { set; get; }
        public string vip_chip_type { set; get; }
        public string vip_chip { set; get; }
        public string vip_chip_in_play { set; get; }
        public string vip_chips_version { set; get; }
        public string vip_entry_type { set; get; }
        public string redeemableVip { set; get; }
        public string tb_chips { set; get; }
    }

    public class UserProfile
    {
        public string firstname { set; get; }
        public string lastname { set; get; }
        public string mobile { set; get; }
        public string preferred_number { set; get; }
        public string alternate_number { set; get; }
        public string mobile_verification { set; get; }
        public string gender { set; get; }
        public string dob { set; get; }
        public string pan_number { set; get; }
    }

    /// <summary>
    /// Combines account and profile data for a redemption. user_acc_info and user_profile stay null
    /// until assigned, and nothing here ties status, flag or error to the res_get flag.
    /// </summary>
    public class RedeemProfileInfoEntity
    {
        public string pan_required { set; get; }
        public UserAccInfo user_acc_info { set; get; }
        public UserProfile user_profile { set; get; }
        public string status { set; get; }
        public string flag { set; get; }
        public string msg { set; get; }
        public string error { set; get; }
        public bool res_get { set; get; }
    }

    /// <summary>
    /// The verification and approval flags are ints, not bools, so readers have to agree on what
    /// counts as true, for example nonzero; nothing here limits them to 0 and 1.
    /// </summary>
    public class RedeemProfileData
    {
        public string firstName { set;get; }
        public string lastName { set; get; }
        public string email { get; set; }
        public string userName { get; set; }
        public string mobile { get; set; }
        public int isMobileVerified { get; set; }
        public int isEmailVerified { get; set; }
        public int isapprovedPan { get; set; }
        public string address { get; set; }
        public string pincode { get; set; }
        public string city { get; set; }
        public int stateId { get; set; } 
        public string PAN { get; set; }
        /// <summary>
        /// The daily and monthly limits are independent ints; nothing here checks that the daily
        /// limit stays at or below the monthly one.
        /// </summary>
        public int dailyRedeemLimit { get; set; }
        public int monthlyRedeemLimit { get; set; }
        public string permanentPanByPass { get; set; }
        public string onetimePanByPass { get; set; }
        public int usedPanByPass { get; set; }
        public string stateName { get; set; }
        public bool status { get; set; }
    }

    public class DocRequire
    {
        public string amount { get; set; }
        public bool status { get; set; }
    }

    public class RedeemTerm
    {
        public string status { get; set; }
        public string page_description { set; get; }
        public string error { get; set; }
        public bool res_get { set; get; }
    }


    public class BillingInfo : commonresponse
    {
        public BillingData data { get; set; }
    }

    public class ResponsibleGaming
    {
        public bool isExcluded { set; get; }
    }

    /// <summary>
    /// Mixes properties with public fields (bonus_codes and promotion_text). defaultButtonData and
    /// bonus_codes stay null unless set, so check them before iterating.
    /// </summary>
    public class BillingData
    {
        public int minAmt { get; set; }
        public int maxAmt { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public int isMobileVerified { get; set; }
        public int isEmailVerified { get; set; }
        public int amount { get; set; }
        public string bonusCode { get; set; }
        public bool status { get; set; }
        public bool ftd { get; set; }
        /// <summary>
        /// Null unless set, so reading responsibleGaming.isExcluded directly throws when the object
        /// is absent.
        /// </summary>
        public ResponsibleGaming responsibleGaming { get; set; }
        public List<BonusCode> bonus_codes;
        public List<Int32> defaultButtonData { get; set; }
        public string promotion_text;
    }

    public class UserProfileEntity : commonresponse
    {
        public UserProfileData data;
    }

    /// <summary>
    /// Bank entry at namespace level with a string id and name; ModeApiData declares its own
    /// BankList with a different shape.
    /// </summary>
    public class BankList
    {
        public string bank_id;
        public string bank_name;
    }

    /// <summary>
    /// Per-mode limits are public int fields, while the last-used payment details are properties.
    /// lastBankId is an int but BankList.bank_id is a string, so matching 12 to "12" needs a
    /// conversion on one side.
    /// </summary>
    public class BuyChipsLimit
    {
        public int creditCardLimit;
        public int debitCardLimit;
        public int netBanking;
        public int upiLimit;
        public int wallet;
        public string lastPaymentMode { get; set; }
        public string lastVpa { get; set; }
        public int lastBankId { get; set; }
        public string lastCardType { get; set; }
    }

    public class WalletList
    {
        public string name;
        public int limit;
        public string icon;
        public string iconMobile;
        public string iconTab;
    }

    /// <summary>
    /// Payload of the chip-purchase page. txnId is a long and amount a double, and the three lists
    /// stay null unless filled.
    /// </summary>
    public class BuyChipData
    {
        public BuyChipsLimit buyChipsLimit;
        public List<BankList> bankList;
        public List<WalletList> walletList;
        public long txnId;
        public int upiStatus;
        public string paymentModePromotionText;
        public double amount;
        public string bonusCode;
        public bool upiIntent;
    }

    public class BuyChipEntity : commonresponse
    {
        public BuyChipData data { get; set; }
    }

    public class PaymentData
    {
        public string action;
        public FormAutoFill formAutoFill;
        /// <summary>
        /// An ordered list of pairs rather than a dictionary, so duplicate keys are allowed and
        /// insertion order is kept, which matters if the pairs are written out as form fields in
        /// sequence.
        /// </summary>
        public List<KeyValuePair<string, object>> formFields;
        public string paymentMode;
        public string pgType;
        public double amount;
        public string email;
        public double mobile;
        public string callbackUrl;
        public string apiKey;
        public string orderId;
        public string vpa;
        public string bankCode;
        public string walletCode;
        public string razorpayCheckoutUrl;
        public string s2s_client_ip;
        public string s2s_device_info;
    }

    public class FormAutoFill
    {
        public string ccnum { get; set; }
        public string ccname { get; set; }
        public string ccexpmon { get; set; }
        public string ccexpyr { get; set; }
        public string ccvv { get; set; }
    }

    public class PaymentEntity : commonresponse
    {
        public PaymentData data;
    }

    public class BonusBenifit
    {
        public string msg;
    }

    public class PaymentBonusCodeData
    {
        public List<BonusBenifit> bonusBenifits;
    }

    /// <summary>
    /// PaymentBonusCodeEntity wraps PaymentBonusCodeData, whose bonusBenifits list holds one msg
    /// per BonusBenifit.
    /// </summary>
    public class PaymentBonusCodeEntity : commonresponse
    {
        public PaymentBonusCodeData data;
    }

    /// <summary>
    /// id is a string while orderId is a long and userId an int. modifiedOn is kept as text, so
    /// sorting by it sorts characters, not times.
    /// </summary>
    public class TransactionInfoData
    {
        public string id { get; set; }
        public int userId { get; set; }
        public double amount { get; set; }
        public string status { get; set; }
        public int gatewayId { get; set; }
        public long orderId { get; set; }
        public string bonusCode { get; set; }
        public string modifiedOn { get; set; }
    }



    

    public class PromoBonusInfo
    {
        public string chip_type { get; set; }
        public string amount { get; set; }

    }

    public class BonusInfo
    {
        public string boosterBonus { get; set; }

    }

    public class DayMsg
    {
        public string day { get; set; }
        public string msg { get; set; }
    }

    /// <summary>
    /// A headline msg, a list of per-day messages in data, and a knowMoreLink; data is null unless
    /// filled.
    /// </summary>
    public class AdditionalMsg
    {
        public string msg { get; set; }
        public List<DayMsg> data { get; set; }
        public string knowMoreLink { get; set; }
    }

    /// <summary>
    /// Result of a payment: transaction_info plus balances and optional extras. promo_bonus_info,
    /// additional_msg and bonus_info are null unless present.
    /// </summary>
    public class TransactionData
    {
        public TransactionInfoData transaction_info { get; set; }
        public double balance { get; set; }
        public double vipChips { get; set; }
        public string bonus_code { get; set; }
        public PromoBonusInfo promo_bonus_info { get; set; }
        public AdditionalMsg additional_msg { get; set; }
        public BonusInfo bonus_info { get; set; }
        public string vipConversionMsg { get; set; }
    }

    public class TransactionResponseEntity : commonresponse
    {
        public TransactionData data;
    }

    /// <summary>
    /// Wraps a ScratchCardNodeApiResponse, in which every member is a string, including
    /// pokerBalance and bonusAmount.
    /// </summary>
    public class ScratchCardNodeApiEntity : commonresponse
    {
        public ScratchCardNodeApiResponse data { get; set; }
	}

    public class ScratchCardNodeApiResponse
    {
        public string txnDate { get; set; }
        public string pokerBalance { get; set; }
        public string userName { get; set; }
        public string bonusId { get; set; }
        public string bonusAmount { get; set; }
        public string bonusCode { get; set; }
        public string promoscheme { get; set; }
        public string chipType { get; set; }
        public string bonusTxnId { get; set; }
    }

    /// <summary>
    /// PurchaseSummaryEntity holds a PurchaseHistoryEntity, whose purchaseData list holds one
    /// PurchaseSummaryList row per purchase.
    /// </summary>
    public class PurchaseSummaryEntity : commonresponse
    {
        public PurchaseHistoryEntity data { get; set; }
    }


    public class PurchaseHistoryEntity
    {
        public System.Collections.Generic.List<PurchaseSummaryList> purchaseData { get; set; }
    }

    /// <summary>
    /// Each timestamp appears twice, as a DateTime and as a long. Nothing here keeps AddedOn in
    /// step with LinuxAddedOn, or ModifiedOn with LinuxModifiedOn, so read consistently from one
    /// source.
    /// </summary>
    public class PurchaseSummaryList
    {
        public long Amount { get; set; }
        public string ChipType { get; set; }
        public string Status { get; set; }
        public string PaymentMode { get; set; }
        public long BankId { get; set; }
        public string CardType { get; set; }
        public string TransactionId { get; set; }
        public string Remarks { get; set; }
        public string BonusCode { get; set; }
        public string RefTxnId { set; get; }
        public DateTime AddedOn { set; get; }
        public long LinuxAddedOn { get; set; }
        public DateTime ModifiedOn { set; get; }
        public long LinuxModifiedOn { get; set; }
    }

    public class TdsSummaryList
    {
        public int amount { get; set; }
        public string challanNo { get; set; }
        public DateTime addedOn { get; set; }
    }


    public class TdsHistoryEntity
    {
        public System.Collections.Generic.List<TdsSummaryList> tdsData { set; get; }
    }

    public class TdsSummaryEntity : commonresponse
    {
        public TdsHistoryEntity data { get; set; }
    }

    /// <summary>
    /// data is a struct, so it is never null; when unset, its depositBonus list is null instead.
    /// </summary>
    public class DepositeBonusHistoryEntity : commonresponse
    {
        public DepositBonusData data { get; set; }
    }

    /// <summary>
    /// A value type, so reading data from the entity yields a copy. Adding items to
    /// copy.depositBonus changes the shared list, but assigning a new list to the copy leaves the
    /// entity untouched until the whole struct is assigned back.
    /// </summary>
    public struct DepositBonusData
    {
        public System.Collections.Generic.List<TransDetailsList> depositBonus { get; set; }
    }

    public class TransDetailsList
    {
        public int transId { set; get; }
        public string bonusCode { set; get; }
        public DateTime date { set; get; }
        public int amount { set; get; }
        public System.Collections.Generic.List<ChipValueType> chipValue { set; get; }
    }

    /// <summary>
    /// Because this struct is stored in a List, list[i].amount = 5 does not compile; read the
    /// element, change it, then store it back with list[i] = element.
    /// </summary>
    public struct ChipValueType
    {
        public int amount { set; get; }
        public string chip { get; set; }
    }

	/// <summary>
	/// amount and chipType are strings here, whereas TransDetailsList keeps its amount as an int.
	/// </summary>
	public class OtherBonusSummaryList
	{
		public int userId { set; get; }
		public DateTime modifiedOn { set; get; }
		public string amount { get; set; }
		public string chipType { get; set; }
		public string status { get; set; }
	}

    public class BonusOtherHistoryData
	{
		public System.Collections.Generic.List<OtherBonusSummaryList> other { set; get; }
	}
	public class OtherBonusHistoryEntity : commonresponse
	{
		public BonusOtherHistoryData data { get; set; }

	}

    /// <summary>
    /// Has the same bonus_codes and promotion_text pair as BillingData, with amountOption in place
    /// of defaultButtonData.
    /// </summary>
    public class BonuseCodeData
    {
        public List<BonusCode> bonus_codes;
        public List<Int32> amountOption;
        public string promotion_text;
    }

    public class BonusCodeRes : commonresponse
    {
        public BonuseCodeData data;
    }

    /// <summary>
    /// txnId is an int while totalBalance is a string.
    /// </summary>
    public class RedeemProcessData
    {
        public int txnId { get; set; }
        public string totalBalance { get; set; }
    }

    public partial class ModeApiData
    {
        public bool isKycRequired { get; set; }
        public bool showBankDoc { get; set; }
        public Contest.UserInfo userInfo { get; set; }
        /// <summary>
        /// BankInfo is a struct, so bankInfo is never null and an unset value has all-null strings.
        /// Writing bankInfo.ifsc = x does not compile because the getter returns a copy; build a
        /// BankInfo and assign the whole value.
        /// </summary>
        public BankInfo bankInfo { get; set; }
        public string isKycMsg { get; set; }
        public bool isBankInfoReq { get; set; }
        /// <summary>
        /// Inside ModeApiData the name BankList resolves to the nested class below. This list
        /// therefore holds items with an int id, name and imageUrl, not the namespace-level
        /// BankList with string bank_id and bank_name.
        /// </summary>
        public List<BankList> bankList { get; set; }
        /// <summary>
        /// bankDocList and kycDocList share the BankDocList element type but are independent lists.
        /// </summary>
        public List<BankDocList> bankDocList { get; set; }
        public List<BankDocList> kycDocList { get; set; }

        public struct BankInfo
        {
            public string firstName { get; set; }
            public string lastName { get; set; }
            public string accountNumber { get; set; }
            public string bankName { get; set; }
            public string branchName { get; set; }
            public string accountType { get; set; }
            public string ifsc { get; set; }
            public string userDocumentType { get; set; }
            public string userDocument { get; set; }

        }
        /// <summary>
        /// Hides the namespace-level BankList for code inside ModeApiData; outside, refer to it as
        /// ModeApiData.BankList.
        /// </summary>
        public class BankList
        {
            public int id { get; set; }
            public string name { get; set; }
            public string imageUrl { get; set; }
        }
    }

    public class ResendOtp
    {
        public bool isSupported { get; set; }
        public int attemptsLeft { get; set; }
    }

    public class SubmitOtp
    {
        public int attemptsLeft { get; set; }
    }

    /// <summary>
    /// statusCode and message are typed object, while PayuOtpMetaData declares them as strings, so
    /// copying values between the two needs a conversion.
    /// </summary>
    public class MetaData
    {
        public string txnId { get; set; }
        public string referenceId { get; set; }
        public string txnStatus { get; set; }
        public string unmappedStatus { get; set; }
        public object statusCode { get; set; }
        public object message { get; set; }
        public ResendOtp resendOtp { get; set; }
        public SubmitOtp submitOtp { get; set; }
    }

    public class Links
    {
        public string otpPostUrl { get; set; }
        public string acsTemplate { get; set; }
    }

    public class BinData
    {
        public bool pureS2SSupported { get; set; }
        public string issuingBank { get; set; }
        public string category { get; set; }
        public string cardType { get; set; }
        public bool isDomestic { get; set; }
    }

    /// <summary>
    /// Unlike PayuOtpEntity, it does not derive from commonresponse; its result member is typed
    /// Links.
    /// </summary>
    public class Payus2sEntity
    {
        public MetaData metaData { get; set; }
        public Links result { get; set; }
        public BinData binData { get; set; }
    }

    public class PayuOtpEntity : commonresponse
    {
        public PayuOtp data { get; set; }
    }

    /// <summary>
    /// Uses the same metadata-plus-result layout as Payus2sEntity but with PayuOtpMetaData, whose
    /// resend and submit records also carry a status string.
    /// </summary>
    public class PayuOtp
    {
        public PayuOtpMetaData metaData { get; set; }
        public PayuOtpResult result { get; set; }
    }

    public class PayuSubmitOtp
    {
        public string status { get; set; }
        public int attemptsLeft { get; set; }
    }
    public class PayuOtpMetaData
    {
        public string message { get; set; }
        public string referenceId { get; set; }
        public string statusCode { get; set; }
        public string txnId { get; set; }
        public string txnStatus { get; set; }
        public string unmappedStatus { get; set; }
        public PayuSubmitOtp submitOtp { get; set; }
        public PayuResendOtp resendOtp { get; set; }
    }

    public class PayuResendOtp
    {
        public string status { get; set; }
        public int attemptsLeft { get; set; }
    }
}
