namespace MonoPoker.Fragments
{
    /// <summary>
    /// State reported by a custom toast: Start when it is shown, End when it has closed.
    /// </summary>
    public enum ToastStatus
    {
        Start,
        End
    }
}
