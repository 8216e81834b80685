/*
 * Holds one mutable remaining-time count; its unit is not set here.
 */
namespace MonoPoker.Fragments
{
    public class ReEntryTimerState
    {
        public int TimeRemaining { get; set; }
    }
}
