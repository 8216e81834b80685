namespace MonoPoker.Priridor.common.Enums
{
    /// <summary>
    /// Action codes sent with game.userturn: 0 calls (a check when nothing is owed), 1 folds, as
    /// the fold and call buttons send them.
    /// </summary>
    public enum PlayerActionCategory
    {
        CHECK = 0,
        FOLD = 1
    }
}
