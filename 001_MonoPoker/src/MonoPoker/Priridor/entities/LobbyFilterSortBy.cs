/*
 * Lobby sort keys: blinds, player count or buy-in.
 */
namespace MonoPoker.Priridor.entities
{
    public enum LobbyFilterSortBy
    {
        SortByBlinds,
        SortByPlayers,
        SortByBuyIn
    }

}
