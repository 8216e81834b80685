/*
 * Outcome of a transaction: success, pending, failed or cancelled.
 */
namespace MonoPoker.Priridor.entities
{
    public enum TransactionStatus
    {
        Success,
        Pending,
        Failed,
        Cancelled
    }
}
