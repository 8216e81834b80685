/*
 * Popup kinds for the login fragments, numbered 0 to 3.
 */
namespace MonoPoker.Fragments.Logins
{
    public enum POPUP_TYPE
    {
        INVALID_OTP,
        INTERNET_DISCONNECTION,
        INFO,
        VERIFY_OTP_ATTEMPTS_OVER
    }
}
