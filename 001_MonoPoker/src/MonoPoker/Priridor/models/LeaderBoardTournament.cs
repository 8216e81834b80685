
namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// Selects the source of the leaderboard tournament list.
    /// </summary>
    public enum LeaderBoardTournament
    {
        OTHERS, // Home Button Tourney list in modal  Detail screen  [ osn/room leader boarding tournaments]
        POFY //Expand using Scoreboard Tourney Page (no popup Tournament Detail)  [ pofy/room leader boarding tournaments]
    }
}
