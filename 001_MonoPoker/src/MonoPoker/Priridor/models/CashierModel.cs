/*
 * View-state models for the cashier, contest and deal screens. CashierModel tracks the current
 * banking section and the buy-chip, payment and PayU entities in use. The contest models hold a
 * league's name, ids, registration state and challenge progress rows. DealMakingModel holds one
 * player's name, prize and deal status, all as text.
 */
using MonoPoker.Priridor.entities;
using System;
using System.Collections.Generic;

namespace MonoPoker.Priridor.models
{
    public class CashierModel
    {
        /// <summary>
        /// Typed by an enum nested in CashierActivity, so the model depends on that activity's
        /// definition of the banking sections.
        /// </summary>
        public CashierActivity.BankingState bankingCurrentSection { get; set; }
        public BuyChipEntity currentBuyChipModel { get; set; }
        public PaymentEntity currentPaymentModel { get; set; }
        public Payus2sEntity payus2SEntity { get; set; }
        public PayuS2SUPI payuS2SUPI { get; set; }
        /// <summary>
        /// A read-only constant: every read returns "txn", and no setter exists to change it per
        /// payment.
        /// </summary>
        public string paymentJsInterface
        {
            get { return "txn"; }
        }

    }
    public class ContestInGameAreaModel
    {
        public string ContestName { get; set; }
        public List<ContestChalange> Chalange { get; set; }
        public bool isRegistered { get; set; }
        public string LeagueId { get; set; }
        public string LeagueType { get; set; }
        /// <summary>
        /// Claim is an int, unlike the string LeagueId and LeagueType beside it.
        /// </summary>
        public int Claim { get; set; }
    }
    public class ContestChalange
    {
        public string ProgressbarStatus { get; set; }
        /// <summary>
        /// Progress and MaxCount are ints for drawing the bar, while the target and user-points
        /// values are kept as display strings.
        /// </summary>
        public int Progress { get; set; }
        public int MaxCount { get; set; }
        public string ProgressbarTarget { get; set; }
        public string ProgressbarUserPoints { get; set; }
        public string bonus { get; set; }
        public string priceType { get; set; }
    }

    public class ContestLobbyHeaderModel
    {
        public string ContestName { get; set; }
        public string TagName { get; set; }
        public string Leagueid { get; set; }
        public int Template { get; set; }
        public int NotiCount { get; set; }
    }
    public class DealMakingModel
    {
        public string PlayerName { get; set; }
        public string PrizeAmount { get; set; }
        public string DealStatus { get; set; }
    }
}
