/*
 * API request states: none, node connection or room join.
 */
namespace MonoPoker.Priridor.models
{
    public enum GenericApiState
    {
        NO_REQUEST,
        NODE_CONNECTION,
        ROOMJOIN_API
    }
}
