using System.ComponentModel;

namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// Contains the Players Current state.
    /// </summary>
    public enum PlayingStatus
    {
        /// <summary>
        /// Each Description matches its member name, so lookups by description and by name give the
        /// same string.
        /// </summary>
        [Description("STATUS_PLAYING_ACTIVE")]
        STATUS_PLAYING_ACTIVE,
        /// <summary>
        /// Marked When Player is in Playing but folded the hand.
        /// </summary>
        [Description("STATUS_PLAYING_INACTIVE")]
        STATUS_PLAYING_INACTIVE,
        /// <summary>
        /// Marked When Player is Waiting.
        /// </summary>
        [Description("STATUS_WAITING")]
        STATUS_WAITING,
        /// <summary>
        /// Marked When Player is Playing And Entering Same Hand with Posted BB.
        /// </summary>
        [Description("STATUS_POST_BB")]
        STATUS_POST_BB,
        /// <summary>
        /// Numbered 4, following STATUS_POST_BB.
        /// </summary>
        [Description("ACTIVE_POST_BB")]
        ACTIVE_POST_BB,
        /// <summary>
        /// Numbered 5.
        /// </summary>
        [Description("INACTIVE_POST_BB")]
        INACTIVE_POST_BB,
        /// <summary>
        /// Marked When Player is Sitting Out.
        /// </summary>
        [Description("STATUS_SITTING_OUT")]
        STATUS_SITTING_OUT,
        /// <summary>
        /// Explicit 9, so the values 7 and 8 are unused.
        /// </summary>
        [Description("STATUS_WAITING_POST_BB")]
        STATUS_WAITING_POST_BB = 9,
        /// <summary>
        /// Other names the table code uses for the same codes: a player in the hand (0), a folded
        /// player (1), and a new player dealt in on a posted big blind (4).
        /// </summary>
        ACTIVE = STATUS_PLAYING_ACTIVE, UnDefined = STATUS_PLAYING_ACTIVE, STATUS_NOT_PLAYING = STATUS_PLAYING_ACTIVE,
        INACTIVE = STATUS_PLAYING_INACTIVE, NEWPLAYER = ACTIVE_POST_BB
    }
}
