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
        PRIVATE_TABLE
    }

}
