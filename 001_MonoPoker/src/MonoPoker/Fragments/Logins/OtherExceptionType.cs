namespace MonoPoker.Fragments.Logins
{
    /// <summary>
    /// Error codes given to LoginActivity.LoginFailureCallBack that are not server codes.
    /// LOGIN_ERROR is 28, the code LoginFailureCallBack reads as "the message is the account-block
    /// JSON" (Login passes it with the block data of a 1025 reply).
    /// </summary>
    public static class OtherExceptionType
    {
        public const int LOGIN_ERROR = 28;
    }
}
