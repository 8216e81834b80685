namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// Values are implicit, so SITOUT is 0 and order defines each number.
    /// </summary>
    public enum TableSettingsEnum
    {
        SITOUT,
        SITOUTNEXTHAND,
        AUTOMUCK,
        AUTOADDON,
        AUTOREBUY,
        LEAVESEAT,
        RUNITTWICE,
        REBUYNX,
        FOLDTOBET,
        LEAVESEATNEXTHAND,
        // The sit-out row while its timer runs (the sit-out row with isSitoutTimerActive).
        SITOUTTIMER = SITOUT
    }
}
