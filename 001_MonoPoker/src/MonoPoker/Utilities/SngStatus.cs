/*
 * Lists SNG states. Registered and playing both equal 0, so comparisons cannot tell them apart.
 */
namespace MonoPoker.Utilities
{
    public enum SngStatus
    {
        registered = 0,
        playing = 0,
        registering = 1,
        running = 2,
        ended = 3
    }

}
