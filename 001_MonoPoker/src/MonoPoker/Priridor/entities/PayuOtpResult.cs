namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// The result part of the PayU OTP submit/resend reply. The cashier only checks that it is
    /// present; the outcome is read from metaData and confirmed by the payment-status call.
    /// </summary>
    public class PayuOtpResult
    {
    }
}
