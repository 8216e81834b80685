/*
 * Models the account-information tooltip reply as three nested structs: the top level carries a
 * code and message, Data wraps PageData, and PageData holds the tooltip texts, most as string
 * arrays and a few as single strings. Because these are structs, Data and PageData are never null;
 * a missing key leaves its value at default, which is null for strings and arrays and zero for
 * Code.
 */
using Newtonsoft.Json;

namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// Structure to store all the toolTip texts for Account Information
    /// </summary>
    public struct AccountInfoToolTip
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public ToolTipData Data {get; set; } // Specific toolTip data according to activity
    }

    public struct ToolTipData
    {
        [JsonProperty("pageData")]
        public PageData PageData { get; set; }
    }

    /// <summary>
    /// Structure to store toolTip texts regarding account information
    /// </summary>
    public struct PageData
    {
        [JsonProperty("realToVip")]
        public string[] RealToVip { get; set; }

        /// <summary>
        /// These two flags arrive as strings, not booleans, so callers compare text rather than
        /// test a bool.
        /// </summary>
        [JsonProperty("isVipPartialEnable")]
        public string IsVipPartialEnable { get; set; }

        [JsonProperty("isTBVisible")]
        public string IsTbVisible { get; set; }

        [JsonProperty("investmentConsideredCallout")]
        public string InvestmentConsideredCallout { get; set; }

        [JsonProperty("tdsLiabilitiesCallout")]
        public string TdsLiabilitiesCallout { get; set; }

        [JsonProperty("nonTaxedWinningsCallout")]
        public string NonTaxedWinningsCallout { get; set; }

        [JsonProperty("vipToReal")]
        public string[] VipToReal { get; set; }

        [JsonProperty("pokerWalletInfo")]
        public string[] PokerWalletInfo { get; set; }

        [JsonProperty("vipChipsInfo")]
        public string[] VipChipsInfo { get; set; }

        [JsonProperty("boosterBonusInfo")]
        public string[] BoosterBonusInfo { get; set; }

        [JsonProperty("tdsInfo")]
        public string[] TdsInfo { get; set; }

        /// <summary>
        /// The JSON keys ibInfo and tbInfo bind to longer property names, so search by key when
        /// tracing payloads.
        /// </summary>
        [JsonProperty("ibInfo")]
        public string[] InstantBonusInfo { get; set; }
        [JsonProperty("tbInfo")]
        public string[] TourneyBonusInfo { get; set; }
    }
}
