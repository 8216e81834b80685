/*
 * Property-only models with no behavior, holding lobby layout values, status replies, account and
 * wallet figures, withdrawal details and generic response envelopes. Every property has a public
 * getter and setter, so instances can be filled member by member.
 */
using System;

namespace MonoPoker.Priridor.models
{
    public class OpenGameLayoutOnLobby
    {
        public int Configid { get; set; }
        public double SmallBlind { get; set; }
        public double BigBlind { get; set; }
        public String roomName { get; set; }
    }



    public class KnowMore
    {
        public string data { get; set; }
    }

    public class GenericStatus
    {
        public int respCode { get; set; }
        public string message { get; set; }
        public bool res_get { get; set; }
    }

    /// <summary>
    /// Every amount here is a string, so numeric use needs parsing first; the single-wallet variant
    /// below adds fields such as holdAmt, vipIb and realChips.
    /// </summary>
    public class AccountInfoData
    {
        public string booster { get; set; }
        public string crowns { get; set; }
        public string freeroll { get; set; }
        public string fullName { get; set; }
        public string userName { get; set; }
        public string ib { get; set; }
        public string level { get; set; }
        public string redeemable { get; set; }
        public string total { get; set; }
        public string vip { get; set; }
        public string tbChips { get; set; }
    }

    public class AccountInfoDataSingleWallet
    {
        public string vip { get; set; }
        public string ib { get; set; }
        public string vipIb { get; set; }
        public string tbChips { get; set; }
        public string viptb { get; set; }
        public string freeroll { get; set; }
        public string booster { get; set; }
        public string crowns { get; set; }
        public string fullName { get; set; }
        public string userName { get; set; }
        public string holdAmt { get; set; }
        public string redeemable { get; set; }
        public string total { get; set; }
        public string realChips { get; set; }
    }

    public class WithdrawConditionData
    {
        public string text { get; set; }
    }
    public class WithdrawInfoData
    {
        public int respCode { get; set; }
        public string message { get; set; }
        public WithdrawInfoRespData respData { get; set; }
    }

    /// <summary>
    /// Unlike the account classes, these amounts are doubles and need no parsing.
    /// </summary>
    public class WithdrawInfoRespData
    {
        public double withAmt { get; set; }
        public double nontax { get; set; }
        public double usersHoldAmount { get; set; }
    }
    /// <summary>
    /// Holds the same two double properties as WithdrawalTDSInfo under a different class name.
    /// </summary>
    public class RespData
    {
        public double tds { get; set; }
        public double redeemAmt { get; set; }
    }

    public class WithdrawalTDSInfo
    {
        public double tds { get; set; }
        public double redeemAmt { get; set; }
    }

    /// <summary>
    /// Generic envelope whose payload sits in data beside an integer code and a message; T fixes
    /// the payload type for each use.
    /// </summary>
    public class NodeCommonModel<T>
    {
        public int code { get; set; }
        public string message { get; set; }
        public T data { get; set; }
    }
    /// <summary>
    /// Carries two payload slots of the same type T, respData and data, so a reply using either
    /// name fits one type; the slot that is not set stays at the default of T.
    /// </summary>
    public class PokerServiceCommonModel<T>
    {
        public int respCode { get; set; }
        public string message { get; set; }
        public T respData { get; set; }
        public T data { get; set; }
    }
}
