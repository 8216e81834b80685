namespace MonoPoker
{
    /// <summary>
    /// Selects which flow the OTP screen serves.
    /// </summary>
    public enum OtpViewType
    {
        OTPLogin,
        RecoverPassword,
        VerifyPhone
    }
}
