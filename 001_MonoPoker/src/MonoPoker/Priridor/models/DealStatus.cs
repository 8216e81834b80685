namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// State of a tournament deal (MttDealInfo.dealStatus): 0 while the players are voting (the
    /// popup's buttons are live); a rejected or inactive deal closes the popup. The values follow
    /// the per-player statuses of the deal (0 pending, 1 accepted, 2 rejected).
    /// </summary>
    public enum DealStatus
    {
        ACTIVE = 0,
        REJECTED = 2,
        INACTIVE = 3
    }
}
