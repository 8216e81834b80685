namespace MonoPoker
{
    /// <summary>
    /// Selects which flow the OTP screen serves.
    /// </summary>
    public enum OtpViewType
    {
        OTPLogin,
        RecoverPassword,
        VerifyPhone,
        // The OTP-login flow under the names the recover-options and OTP screens use.
        LoginNewOtp = OTPLogin,
        VerifyuserName = OTPLogin
    }
}
