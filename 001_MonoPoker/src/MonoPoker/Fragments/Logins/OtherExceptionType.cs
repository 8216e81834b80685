namespace MonoPoker.Fragments.Logins
{
    /// <summary>
    /// Error codes given to LoginActivity.LoginFailureCallBack that are not server codes.
    /// LOGIN_ERROR is -1, the code used for a failure without a numeric server code, so it never
    /// takes the blocked-account (28) path.
    /// </summary>
    public static class OtherExceptionType
    {
        public const int LOGIN_ERROR = -1;
    }
}
