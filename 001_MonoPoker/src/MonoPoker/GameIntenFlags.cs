namespace MonoPoker
{
    /// <summary>
    /// System UI visibility bits for the immersive full-screen mode (the values of Android's
    /// View.SYSTEM_UI_FLAG_* constants).
    /// </summary>
    public enum GameIntenFlags
    {
        SystemUiFlagHideNavigation = 0x00000002,
        SystemUiFlagFullscreen = 0x00000004,
        SystemUiFlagLayoutStable = 0x00000100,
        SystemUiFlagLayoutHideNavigation = 0x00000200,
        SystemUiFlagImmersiveSticky = 0x00001000
    }
}
