// The cashier's jobs, through the app's own code on the device stand-in: one device logs
// in once (splash → login → lobby) and each test goes from the lobby to the cashier as a person
// would. The payment gateway stand-in takes no payment, so a deposit ends as a failure. With --log
// the screen carries the requests the REST stand-in got ("** rest: …").
using System;
using DeviceHost;
using MonoPoker.PG;
using Xunit;

namespace MonoPoker.Tests
{
    public sealed class CashierPhone : IDisposable
    {
        public DeviceProcess Phone { get; } = new DeviceProcess("--log");

        public CashierPhone()
        {
            Phone.StartAtLogin();
            Phone.LogIn("Balance:  2500");
        }

        /// <summary>Lets the app run until the screen shows <paramref name="text"/> (or the time is up); returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15) => Phone.Until(text, seconds);

        /// <summary>Answers the camera prompt, if it is up.</summary>
        public string Allow()
        {
            return Phone.Screen().Contains("-- permission prompt") ? Phone.Command("tap allow") : "";
        }

        /// <summary>Back to the lobby through the cashier's own lobby buttons.</summary>
        public void ToLobby()
        {
            for (int i = 0; i < 6; i++)
            {
                var s = Phone.Screen();
                if (!s.Contains("== CashierActivity =="))
                    break;
                if (s.Contains("-- permission prompt"))
                    Phone.Command("tap allow");
                else if (s.Contains("alert_yes  "))
                    Phone.Command("tap alert_yes");
                else if (s.Contains("txtAlertButtonYes  "))
                    Phone.Command("tap txtAlertButtonYes");
                else
                    foreach (var id in new[] { "imgBuyChipBankingLobby", "imgBankingLobby", "imgBankingTopBack", "imgBankingBack" })
                        if (s.Contains(id + "  "))
                        {
                            Phone.Command("tap " + id);
                            break;
                        }
            }
            Until("Balance:");
        }

        public void Dispose() => Phone.Dispose();
    }

    [Collection("device")]
    public partial class CashierTests : IClassFixture<CashierPhone>
    {
        readonly CashierPhone fx;
        DeviceProcess Phone => fx.Phone;

        public CashierTests(CashierPhone fx)
        {
            this.fx = fx;
            fx.ToLobby();
        }

        /// <summary>Lobby → cashier (+) → add cash 500 with a bonus code → the payment methods.</summary>
        string AddCash()
        {
            var s = Phone.Command("tap imgCashier");
            Assert.Contains("== CashierActivity ==", s);
            Phone.Command("tap btn_addcash2");
            Phone.Command("type txtPromoCode FIRST100");
            s = Phone.Command("tap btnAddBankingBuyChipsCardInfo");
            Assert.Contains("rest: POST node api/v1/purchase/initiatePurchase -> 200", s);
            Assert.Contains("txtBankingHeader  TextView  \"CHOOSE PAYMENT METHOD\"", s);
            Assert.Contains("txtPayableAmount  TextView  \"₹ 500\"", s);
            return s;
        }

        // C3
        [Fact]
        public void AddCashChecksTheAmountAndOffersTheBonusCodes()
        {
            var s = Phone.Command("tap imgCashier");
            Assert.Contains("rest: GET node api/v1/purchase/preTransactionCheck -> 200", s);
            Assert.Contains("txtBuyChipBankingHeader  TextView  \"ADD MONEY\"", s);
            Assert.Contains("\"FIRST100 | 100% bonus up to 1000\"", s);
            Assert.Contains("btn_addcash2  Button  \"500\"", s);
            s = Phone.Command("tap btnAddBankingBuyChipsCardInfo");
            Assert.Contains("txtError  TextView  \"Please select or enter any valid amount.\"", s);
            Phone.Command("type txtChooseAnotherAmount 10");
            s = Phone.Command("tap btnAddBankingBuyChipsCardInfo");
            Assert.Contains("\"Amount should be less than 100000 or greater than 25\"", s);
            Assert.DoesNotContain("initiatePurchase", s);
            fx.ToLobby();
            AddCash();
            // the code's benefits, from the cashier's list of bonus codes
            s = Phone.Command("tap llBonusCodes") + fx.Until("txtBonusCodeBenifits", 5);
            Assert.Contains("txtBonusCodeBenifits  TextView  \"1. FIRST100: 100% bonus up to 1000\"", s);
            Assert.Contains("rest: GET node api/v1/bonus/addedBenifitsText -> 200", s);
            Phone.Command("tap btnClose");
        }

        // C4 (card) and C5: the card checks, the bank's OTP screen, and the failed deposit
        [Fact]
        public void CardPaymentChecksTheCardAsksTheOtpAndShowsTheFailedDeposit()
        {
            AddCash();
            Phone.Command("tap rlCreditCard");
            var s = Phone.Command("tap btnCreditCardContinue");
            Assert.Contains("\"Please enter credit expiry date.\"", s);
            Assert.Contains("\"Invalid CVV.\"", s);
            Assert.Contains("\"Please enter valid credit card number.\"", s);
            Assert.Contains("\"Please enter credit card holder name.\"", s);
            s = Phone.Command("type txtCreditCardNumber 4111111111111111");
            Assert.Contains("txtCreditCardNumber  EditText  \"4111 1111 1111 1111\"", s);
            Phone.Command("type txtCreditCardMonth 01");
            Phone.Command("type txtCreditCardYear 20");
            Phone.Command("type txtCreditCardCVV 12");
            Phone.Command("type txtCreditCardHolderName A Player");
            s = Phone.Command("tap btnCreditCardContinue");
            Assert.Contains("\"Please enter valid expiry date.\"", s);
            Assert.Contains("\"Invalid CVV.\"", s);
            Assert.DoesNotContain("\"Please enter valid credit card number.\"", s);
            Assert.DoesNotContain("paymentMode", s);
            Phone.Command("type txtCreditCardMonth 12");
            Phone.Command("type txtCreditCardYear 35");
            Phone.Command("type txtCreditCardCVV 123");
            s = Phone.Command("tap btnCreditCardContinue") + fx.Until("payu_submit");
            Assert.Contains("rest: POST node api/v1/purchase/paymentMode -> 200", s);
            Assert.Contains("payu_timer  TextView", s);
            s = Phone.Command("tap payu_submit");
            Assert.Contains("payu_txtError  TextView  \"Please enter otp first.\"", s);
            Phone.Command("type payu_txtOtp 123456");
            s = Phone.Command("tap payu_submit") + fx.Until("DEPOSIT FAILED");
            Assert.Contains("rest: POST node api/v1/purchase/otpPayu -> 200", s);
            Assert.Contains("rest: GET node api/v1/purchase/appResponse -> 200", s);
            Assert.Contains("txtBankingHeader  TextView  \"DEPOSIT FAILED\"", s);
            Assert.Contains("txtTranAmount  TextView  \"500.00\"", s);
            Assert.Contains("btnTryAgain  TextView", s);
            // back in the lobby, the server's push about that deposit brings its status as a notification
            var txn = System.Text.RegularExpressions.Regex.Match(s, "txtTranId  TextView  \"(\\d+)\"").Groups[1].Value;
            fx.ToLobby();
            s = Phone.Command("push socket ADD_MONEY {\"txnId\":" + txn + "}") + fx.Until("Last Txn Amt");
            Assert.Contains("Last Txn Amt: ₹ 500/- & TnxId: " + txn, s);
        }

        // C4 (net banking, wallet, UPI): each method's own checks, then the gateway
        [Fact]
        public void NetBankingWalletAndUpiRunTheirChecksAndReachTheGateway()
        {
            AddCash();
            Phone.Command("tap rlNetBanking");
            var s = Phone.Command("tap btnNetBankingContinue");
            Assert.Contains("\"Please select one bank.\"", s);
            Phone.Command("tap txtAlertButtonOK");
            Phone.Command("tap rlUPI");
            s = Phone.Command("tap btnUPIContinue");
            Assert.Contains("\"Please enter valid VPA.\"", s);
            Phone.Command("tap txtAlertButtonOK");
            Phone.Command("type txtUPIAddress a@bank");
            s = Phone.Command("tap btnUPIContinue");
            Assert.Contains("\"VPA is not in proper format.\"", s);
            Phone.Command("tap txtAlertButtonOK");
            Phone.Command("type txtUPIAddress player.one@bank");
            s = Phone.Command("tap btnUPIContinue") + fx.Until("The payment was not completed.");
            Assert.Contains("rest: POST node api/v1/purchase/paymentMode -> 200", s);
            Assert.Contains("\"The payment was not completed.\"", s);
        }

        // C1, C2: the web cashier and its pages; the page's own buttons call the app's "txn" interface
        [Fact]
        public void WebCashierOpensItsHistoryPagesAndAddCashGoesToTheAppsDeposit()
        {
            var s = Phone.Command("tap txtBankingOuter");
            Assert.Contains("txtBankingHeader  TextView  \"Cashier\"", s);
            Assert.Contains("/cashierionic/account?token=", s);
            s = Phone.Command("page wvCashier txn.cashierResponse ledgerhistory");
            Assert.Contains("txtBankingHeader  TextView  \"Transaction History\"", s);
            Assert.Contains("/cashierionic/account/history/ledger?token=", s);
            Phone.Command("tap imgBankingTopBack");
            s = Phone.Command("page wvCashier txn.cashierResponse openwithdrawhistory");
            Assert.Contains("/cashierionic/account/history/withdrawHistory?token=", s);
            Phone.Command("tap imgBankingTopBack");
            s = Phone.Command("page wvCashier txn.cashierResponse openpromocode");
            Assert.Contains("txtBankingHeader  TextView  \"Promo Codes/Offers\"", s);
            Phone.Command("tap imgBankingTopBack");
            // with the in-app payment (isJuspay off) the page's Add Cash opens the app's own deposit
            s = Phone.Command("page wvCashier txn.cashierResponse add-money") + fx.Until("ADD MONEY");
            Assert.Contains("rest: GET node api/v1/purchase/preTransactionCheck -> 200", s);
            Assert.Contains("txtBuyChipBankingHeader  TextView  \"ADD MONEY\"", s);
        }

        // W1, W2: withdrawal is web-only; its page sends the player to PAN/KYC and to the bank account
        [Fact]
        public void WithdrawOpensItsPageAndRoutesToThePanStepAndTheBankAccount()
        {
            Phone.Command("tap txtBankingOuter");
            var s = Phone.Command("page wvCashier txn.cashierResponse withdraw");
            Assert.Contains("txtBankingHeader  TextView  \"Withdraw\"", s);
            Assert.Contains("/cashierionic/withdraw?token=", s);
            s = Phone.Command("page wvCashier txn.cashierResponse openwithdrawpolicy");
            Assert.Contains("/cashierionic/withdraw/policy?token=", s);
            Phone.Command("tap imgBankingTopBack");
            s = Phone.Command("page wvCashier txn.cashierResponse openpankyc") + fx.Until("txtPanNo");
            // the document step asks for the camera first
            s += fx.Allow();
            Assert.Contains("txtBankingHeader  TextView  \"MY PROFILE\"", s);
            Assert.Contains("rest: GET node api/v1/redeem/user/pan/details", s);
            Assert.Contains("txtPanNo  EditText", s);
            s = Phone.Command("tap txtWithdrawMethod");
            Assert.Contains("/cashierionic/withdrawal-method/add-bank?token=", s);
        }

        // K1, K2, K3: the documents go in the code's order; the file comes from the system's document picker
        [Fact]
        public void KycKeepsItsOrderAndVerifiesThePanFromAPickedFile()
        {
            var png = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cashier-pan-" + Guid.NewGuid().ToString("N") + ".png");
            System.IO.File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
            Phone.Command("tap txtAccountSummaryOuter");
            Phone.Command("tap txtDocumentVerification");
            fx.Allow();
            var s = Phone.Command("tap txtkyctab") + fx.Until("txtKycNotVerifiedMsg");
            Assert.Contains("\"Please get your PAN verified first to continue with KYC verification .Click here\"", s);
            s = Phone.Command("tap txtselfietab") + fx.Until("verified first to continue with SELFIE");
            Assert.Contains("Please get your PAN & KYC verified first to continue with SELFIE verification", s);
            s = Phone.Command("tap txtpantab");
            Assert.Contains("txtUploadpan  TextView  [disabled]", s);
            Phone.Command("type txtPanNo abc12");
            s = Phone.Command("tap llPanGallery");
            Assert.Contains("act=android.intent.action.OPEN_DOCUMENT", s);
            s = Phone.Command("pick " + png);
            Assert.Contains("llPanPreview  RelativeLayout", s);
            s = Phone.Command("tap txtUploadpan");
            Assert.Contains("txtUploadpanError  TextView", s);
            Assert.DoesNotContain("pan/upload", s);
            // player2's verified PAN: the answer (200) says rejected; the wait ends with the server's word
            Phone.Command("type txtPanNo pqrst5678k");
            s = Phone.Command("tap txtUploadpan") + fx.Until("This PAN is linked to another account.", 5);
            Assert.Contains("rest: POST node api/v1/redeem/user/pan/upload -> 200", s);
            Assert.Contains("This PAN is linked to another account.", s);
            Assert.DoesNotContain("llPleaseWaitAccount", Phone.Screen());
            Phone.Command("type txtPanNo abcde1234f");
            s = Phone.Command("tap txtUploadpan");
            Assert.Contains("txtPanNo  EditText  \"ABCDE1234F\"", s);
            Assert.Contains("rest: POST node api/v1/redeem/user/pan/upload -> 200", s);
            Assert.Contains("\"Verifying...\"", s);
            // the back office verifies it; the verdict comes over the push socket
            s = Phone.Command("office kyc player1 pan verified") + fx.Until("Verified Successfully", 25);
            Assert.Contains("Verified Successfully", s);
            // with the PAN verified, the identity document: type, number (8 characters at least), both sides
            s = Phone.Command("tap txtkyctab") + fx.Until("Select Document Type");
            Phone.Command("item spKycDocType 2");
            Phone.Command("tap llKycFrontPhoto");
            Phone.Command("pick " + png);
            Phone.Command("tap llKycBackPhoto");
            Phone.Command("pick " + png);
            Phone.Command("type txtDocNo P12");
            s = Phone.Command("tap txtUploadKyc");
            Assert.Contains("Document number must be 8 character minimum.", s);
            Assert.DoesNotContain("kyc/upload", s);
            Phone.Command("type txtDocNo P1234567");
            s = Phone.Command("tap txtUploadKyc");
            Assert.Contains("rest: POST node api/v1/redeem/user/kyc/upload -> 200", s);
            s = Phone.Command("office kyc player1 kyc verified") + fx.Until("Verified Successfully", 25);
            Assert.Contains("Verified Successfully", s);
            // now the selfie step opens; it takes a photo with the device's camera
            fx.Until("Take Selfie", 5);
            Phone.Command("tap txtselfietab");
            fx.Until("Take Selfie");
            s = Phone.Screen();
            Assert.Contains("txtUploadSelfie  TextView  \"Take Selfie\"", s);
            Assert.DoesNotContain("verified first to continue with SELFIE", s);
            // the camera opens for the photo; closed without one, nothing changes
            s = Phone.Command("tap txtUploadSelfie") + fx.Allow();
            Assert.Contains("act=android.media.action.IMAGE_CAPTURE", s);
            s = Phone.Command("camera cancel");
            Assert.Contains("txtUploadSelfie  TextView  \"Take Selfie\"", s);
            Assert.DoesNotContain("selfie/upload", s);
            Phone.Command("tap txtUploadSelfie");
            s = Phone.Command("camera shoot");
            Assert.Contains("imgSelfiePreview  ImageView", s);
            Assert.Contains("txtUploadSelfie  TextView  \"Submit\"", s);
            s = Phone.Command("tap txtUploadSelfie");
            Assert.Contains("rest: POST node api/v1/redeem/user/selfie/upload -> 200", s);
            s = Phone.Command("office kyc player1 selfie verified") + fx.Until("txtSelfieStatus  TextView  \"Verified\"", 25);
            Assert.Contains("rest: GET node api/v1/redeem/user/selfie/status -> 200", s);
            Assert.Contains("txtSelfieStatus  TextView  \"Verified\"", s);
            // the preview shows the uploaded photo, which the server serves back
            s += fx.Until("docs/selfie_1001.jpg", 5);
            Assert.Contains("rest: GET root docs/selfie_1001.jpg -> 200", s);
            System.IO.File.Delete(png);
        }

        // PR1, PR2: the profile pages and the balances the lobby shows
        [Fact]
        public void ProfileShowsPersonalDetailsAndStatsAndTheLobbyTheBalance()
        {
            var s = Phone.Screen();
            Assert.Contains("txtRealChipsCount  TextView  \"Balance:  2500\"", s);
            s = Phone.Command("tap txtAccountSummaryOuter");
            Assert.Contains("txtBankingHeader  TextView  \"MY PROFILE\"", s);
            Assert.Contains("/cashierionic/personal-details?token=", s);
            fx.ToLobby();
            s = Phone.Command("tap txtMystatsOuter");
            Assert.Contains("txtBankingHeader  TextView  \"My Stats\"", s);
            Assert.Contains("/cashierionic/mystats?token=", s);
        }

        // the card rules the card form rests on (MonoPoker.PG.CreditCardUtil)
        [Fact]
        public void CardRulesDetectTheBrandAndCheckLuhnAndTheSecurityCode()
        {
            Assert.Equal(CardType.VISA, CreditCardUtil.findCardType("4111111111111111").Type);
            Assert.Equal(CardType.Master, CreditCardUtil.findCardType("5500000000000004").Type);
            Assert.Equal(CardType.Amex, CreditCardUtil.findCardType("378282246310005").Type);
            Assert.Equal(CardType.maestro, CreditCardUtil.findCardType("6759649826438453").Type);
            Assert.Equal(CardType.Unknown, CreditCardUtil.findCardType("411").Type);
            // RuPay's BINs are numeric ranges: a Discover card (6011…, 65…) is not taken for RuPay,
            // while numbers inside the ranges still are
            Assert.NotEqual(CardType.rupay, CreditCardUtil.findCardType("6011111111111117").Type);
            Assert.NotEqual(CardType.rupay, CreditCardUtil.findCardType("6500000000000002").Type);
            Assert.Equal(CardType.rupay, CreditCardUtil.findCardType("6521500000000001").Type);
            Assert.Equal(CardType.rupay, CreditCardUtil.findCardType("6080010000000000").Type);
            Assert.Equal(CardType.rupay, CreditCardUtil.findCardType("5085000000000000").Type);
            Assert.True(CreditCardUtil.IsCardNumberValid("4111 1111 1111 1111"));
            Assert.False(CreditCardUtil.IsCardNumberValid("4111 1111 1111 1112"));
            Assert.False(CreditCardUtil.IsCardNumberValid("9999 9999 9999 9995"));
            Assert.True(CreditCardUtil.validateCardCVC("123", CardType.VISA));
            Assert.False(CreditCardUtil.validateCardCVC("1234", CardType.VISA));
            Assert.True(CreditCardUtil.validateCardCVC("1234", CardType.Amex));
            Assert.True(CreditCardUtil.validateCardCVC("123", CardType.Amex));
            Assert.Equal("2030", CreditCardUtil.formatExpiryDate("30"));
            // a card is good through the last day of its expiry month, by the server's clock
            MonoPoker.Global.GlobalApp.Current.ServerDateTime = new DateTime(2026, 12, 13, 10, 0, 0);
            Assert.True(CreditCardUtil.validateCardExpiry(CreditCardUtil.cardExpiryVal("12/" + CreditCardUtil.formatExpiryDate("26"))));
            Assert.False(CreditCardUtil.validateCardExpiry(CreditCardUtil.cardExpiryVal("11/2026")));
            Assert.False(CreditCardUtil.validateCardExpiry(CreditCardUtil.cardExpiryVal("13/2030")));
        }
    }
}
