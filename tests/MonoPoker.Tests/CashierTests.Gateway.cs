// The gateway-page payments, on the cashier tests' device: the gateway's page is posted by
// the device's browser ("submit") and sends the unpaid outcome back to the app's return address.
using Xunit;

namespace MonoPoker.Tests
{
    public partial class CashierTests
    {
        // C4 (net banking; wallets take the same gateway page) and C5: the gateway's page returns the unpaid outcome
        [Fact]
        public void NetBankingGatewayPageReturnsTheFailedDeposit()
        {
            Phone.Command("tap imgCashier");
            Phone.Command("tap btn_addcash2");
            var s = Phone.Command("tap btnAddBankingBuyChipsCardInfo");
            Assert.Contains("txtBankingHeader  TextView  \"CHOOSE PAYMENT METHOD\"", s);
            Phone.Command("tap rlNetBanking");
            Phone.Command("item spNetBanking 1");
            s = Phone.Command("tap btnNetBankingContinue");
            Assert.Contains("rest: POST node api/v1/purchase/paymentMode -> 200", s);
            Assert.Contains("wvTransaction  WebView  [url: http://127.0.0.1:", s);
            s = Phone.Command("submit wvTransaction") + fx.Until("DEPOSIT FAILED");
            Assert.Contains("rest: POST root pg/pay -> 200", s);
            Assert.Contains("rest: GET node api/v1/purchase/appResponse -> 200", s);
            Assert.Contains("txtBankingHeader  TextView  \"DEPOSIT FAILED\"", s);
            Assert.Contains("txtTranAmount  TextView  \"500.00\"", s);
        }
    }
}
