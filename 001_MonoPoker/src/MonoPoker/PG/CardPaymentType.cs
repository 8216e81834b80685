/*
 * Whether a card payment is made by debit or by credit card.
 */
using System.Net.Http;

namespace MonoPoker.PG
{
    public enum CardPaymentType
    {
        DEBIT,
        CREDIT
    }
}
