namespace MonoPoker.Network
{
    /// <summary>
    /// Header names of the node API calls.
    /// </summary>
    public static class ConstantBetUrl
    {
        public const string Token = "token";
    }
}
