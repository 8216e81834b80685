namespace MonoPoker.Fragments
{
    /// <summary>
    /// Last action of a seated player in the player-info message (lastAction). Call, Fold and
    /// Raise keep the action codes the app sends; AutoFold is the disconnect code (10), which is
    /// why that case shows the player as disconnected.
    /// </summary>
    public enum PlayerAction
    {
        Call = 0,
        Fold = 1,
        Raise = 2,
        Bet = 3,
        Sit = 4,
        Rebuy = 5,
        AutoFold = 10
    }
}
