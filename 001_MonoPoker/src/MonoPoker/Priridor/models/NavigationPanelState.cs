namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// Selected navigation panel entry.
    /// </summary>
    public enum NavigationPanelState
    {
        NO_SELECTION,
        CONTACT_US,
        SETTINGS,
        PROMOTIONS,
        MY_TROUPHIES,
        VIP_SECTION,
        PRIVATE_TABLE,
        // Other names used for the plain lobby with the room list (no side panel open).
        NONE = NO_SELECTION, LOBBYMANAGER = NO_SELECTION, MY_LOBBY = NO_SELECTION, Center = NO_SELECTION
    }

}
