/*
 * Signature for handlers of action-bar drawer change events.
 */
namespace MonoPoker.Helpers
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
