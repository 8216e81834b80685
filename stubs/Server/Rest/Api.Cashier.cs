// Stand-in for the game's cashier API and the payment gateway. Deposits start and get a
// transaction id, but the stand-in gateway never takes a payment: every transaction stays unpaid
// (pending, then failed or cancelled) and no balance is credited. The responsible-gaming exclusion and the
// deposit limits are answered from the account's data.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    public class Purchase
    {
        public long TxnId;
        public int UserId;
        public decimal Amount;
        public string BonusCode;
        public string Mode;
        /// <summary>initiated, PENDING, FAILED or cancelled: never APPROVED, the stand-in takes no payment.</summary>
        public string Status = "initiated";
        public DateTime Modified = DateTime.Now;
    }

    public partial class Api
    {
        public decimal MinDeposit = 25, MaxDeposit = 100000;
        /// <summary>The bonus codes the cashier offers: code and its text.</summary>
        public readonly List<KeyValuePair<string, string>> BonusCodes = new List<KeyValuePair<string, string>>
        {
            new KeyValuePair<string, string>("FIRST100", "100% bonus up to 1000"),
            new KeyValuePair<string, string>("RELOAD50", "50% bonus up to 500"),
        };
        public readonly List<Purchase> Purchases = new List<Purchase>();
        long nextTxn = 700000;

        void RegisterCashier(RestServer http)
        {
            http.Add("GET", "node", "api/v1/purchase/preTransactionCheck", L(PreTransactionCheck));
            http.Add("POST", "node", "api/v1/purchase/initiatePurchase", L(InitiatePurchase));
            http.Add("POST", "node", "api/v1/purchase/paymentMode", L(PaymentMode));
            http.Add("GET", "node", "api/v1/purchase/appResponse", L(AppResponse));
            http.Add("POST", "node", "api/v1/purchase/cancelPurchase", L(CancelPurchase));
            http.Add("POST", "node", "api/v1/purchase/otpPayu", L(OtpPayu));
            http.Add("POST", "node", "api/v1/purchase/pg/log", L(r => Ok(null, "logged")));
            http.Add("GET", "node", "api/v1/bonus/userText", L(BonusText));
            http.Add("GET", "node", "api/v1/bonus/addedBenifitsText", L(BenefitsText));
            http.Add("POST", "node", "api/v1/redeem/process", L(r => User(r) == null ? SessionExpired() : Node(1042, "Withdrawals are made from the web cashier.")));
            // the gateway: a card form asks for the bank's OTP, a UPI form gives no collect request, its own page (net banking,
            // wallet) returns "failure" to the callback URL; nothing is paid
            http.Add("*", "root", "pg/pay", L(GatewayPay));
        }

        /// <summary>The gateway's S2S answer to the posted form (txnid, txn_s2s_flow 4 card, 2 UPI), in the shape the app reads.</summary>
        Reply GatewayPay(Req r)
        {
            Purchase p = long.TryParse(r["txnid"], out long id) ? Purchases.FirstOrDefault(x => x.TxnId == id) : null;
            if (p == null) return Reply.Json(new JObject { ["metaData"] = new JObject { ["txnStatus"] = "failed", ["message"] = "Transaction not found." } });
            if (r["txn_s2s_flow"] == "4")
            {
                // The card type here comes from the first digit alone: every number starting with
                // 4 is VISA, every number starting with 5 is MAST, and any other number gets an
                // empty type. Card networks assign ranges by longer prefixes. Mastercard holds
                // 51–55 and 2221–2720, so a 2-series Mastercard number gets no type here, and a
                // number starting 50 or 56–59 is still called MAST.
                var num = r["ccnum"] ?? "";
                var page = "<html><body><p>Enter the one-time password sent by your bank.</p></body></html>";
                return Reply.Json(new JObject
                {
                    ["metaData"] = new JObject { ["txnId"] = p.TxnId.ToString(), ["referenceId"] = "ref" + p.TxnId, ["txnStatus"] = "Enrolled", ["message"] = "OTP sent.", ["resendOtp"] = new JObject { ["isSupported"] = true, ["attemptsLeft"] = 3 }, ["submitOtp"] = new JObject { ["attemptsLeft"] = 3 } },
                    ["result"] = new JObject { ["otpPostUrl"] = E.RootUrl + "pg/otp/" + p.TxnId, ["acsTemplate"] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(page)) },
                    ["binData"] = new JObject { ["pureS2SSupported"] = true, ["issuingBank"] = "Sample Bank", ["category"] = r["pg"] ?? "", ["cardType"] = num.StartsWith("4") ? "VISA" : num.StartsWith("5") ? "MAST" : "", ["isDomestic"] = true },
                });
            }
            p.Status = "FAILED";
            p.Modified = DateTime.Now;
            // the gateway's own page (net banking, wallets: no S2S flow) sends the browser back to the
            // merchant's return address with the outcome, as a form that posts itself
            if (string.IsNullOrEmpty(r["txn_s2s_flow"]))
                return new Reply
                {
                    ContentType = "text/html",
                    Body = "<html><body onload=\"document.forms[0].submit();\"><form method=\"post\" action=\"" + E.RootUrl + "pg/return\">" +
                        "<input type=\"hidden\" name=\"txnid\" value=\"" + p.TxnId + "\"/><input type=\"hidden\" name=\"status\" value=\"failure\"/>" +
                        "<input type=\"hidden\" name=\"error_Message\" value=\"The payment was not completed.\"/></form></body></html>",
                };
            return Reply.Json(new JObject { ["status"] = "0", ["message"] = "The payment was not completed." });
        }

        /// <summary>The bank's answer to an OTP: a resend is sent, a submitted code is taken but the payment is not completed.</summary>
        Reply OtpPayu(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var p = FindPurchase(a, r["purchaseTxnId"]);
            if (p == null) return Node(1044, "Transaction not found.");
            var meta = new JObject { ["txnId"] = p.TxnId.ToString(), ["referenceId"] = r["referenceId"] ?? "" };
            if (r["resendOtp"] == "1")
            {
                meta["message"] = "OTP sent.";
                meta["resendOtp"] = new JObject { ["status"] = "success", ["attemptsLeft"] = 2 };
            }
            else
            {
                p.Status = "FAILED";
                p.Modified = DateTime.Now;
                meta["txnStatus"] = "failed";
                meta["message"] = "The payment was not completed.";
                meta["submitOtp"] = new JObject { ["status"] = "success", ["attemptsLeft"] = 2 };
            }
            return Ok(new JObject { ["metaData"] = meta, ["result"] = new JObject() });
        }

        JArray Amounts() { return new JArray(100, 500, 1000, 2000); }

        Reply PreTransactionCheck(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var data = new JObject
            {
                ["minAmt"] = (int)MinDeposit,
                ["maxAmt"] = (int)MaxDeposit,
                ["firstName"] = a.FirstName ?? "",
                ["lastName"] = a.LastName ?? "",
                ["mobile"] = a.Mobile ?? "",
                ["email"] = a.Email ?? "",
                ["isMobileVerified"] = string.IsNullOrEmpty(a.Mobile) ? 0 : 1,
                ["isEmailVerified"] = string.IsNullOrEmpty(a.Email) ? 0 : 1,
                ["amount"] = 0,
                ["bonusCode"] = "",
                ["status"] = true,
                ["ftd"] = !a.FirstDepositDone,
                ["responsibleGaming"] = new JObject { ["isExcluded"] = a.RgExcluded },
                ["bonus_codes"] = new JArray(),
                ["defaultButtonData"] = Amounts(),
                ["promotion_text"] = "",
            };
            if (a.RgExcluded) return Node(1014, "You have excluded yourself from deposits" + (string.IsNullOrEmpty(a.RgValidity) ? "." : " until " + a.RgValidity + "."), data);
            return Ok(data);
        }

        Reply InitiatePurchase(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.RgExcluded) return Node(1014, "You have excluded yourself from deposits.", new JObject { ["responsibleGaming"] = new JObject { ["isExcluded"] = true } });
            var amount = r.Dec("amount");
            if (amount < MinDeposit || amount > MaxDeposit)
                return Node(1043, "Amount should be less than " + MaxDeposit + " or greater than " + MinDeposit + ".");
            var p = new Purchase { TxnId = ++nextTxn, UserId = a.UserId, Amount = amount, BonusCode = r["bonusCode"] };
            Purchases.Add(p);
            var data = new JObject
            {
                ["txnId"] = p.TxnId,
                ["amount"] = amount,
                ["bonusCode"] = p.BonusCode ?? "",
                ["upiStatus"] = 1,
                ["upiIntent"] = false,
                ["paymentModePromotionText"] = "",
                ["buyChipsLimit"] = new JObject { ["creditCardLimit"] = (int)MaxDeposit, ["debitCardLimit"] = (int)MaxDeposit, ["netBanking"] = (int)MaxDeposit, ["upiLimit"] = (int)MaxDeposit, ["wallet"] = (int)MaxDeposit, ["lastPaymentMode"] = "", ["lastVpa"] = "", ["lastBankId"] = 0, ["lastCardType"] = "" },
                ["bankList"] = new JArray(new JObject { ["bank_id"] = "1", ["bank_name"] = "Sample Bank" }, new JObject { ["bank_id"] = "2", ["bank_name"] = "Another Bank" }),
                ["walletList"] = new JArray(new JObject { ["name"] = "Sample Wallet", ["limit"] = 10000, ["icon"] = "", ["iconMobile"] = "", ["iconTab"] = "" }),
            };
            return Ok(data);
        }

        Purchase FindPurchase(Account a, string txn)
        {
            return long.TryParse(txn, out long id) ? Purchases.FirstOrDefault(p => p.TxnId == id && p.UserId == a.UserId) : null;
        }

        Reply PaymentMode(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var p = FindPurchase(a, r["txnId"]);
            if (p == null) return Node(1044, "Transaction not found.");
            p.Mode = r["paymentMode"];
            p.Status = "PENDING";
            p.Modified = DateTime.Now;
            var data = new JObject
            {
                ["action"] = E.RootUrl + "pg/pay",
                ["paymentMode"] = p.Mode,
                // cards and UPI are posted by the app itself (S2S); net banking and wallets open the gateway's page
                ["pgType"] = p.Mode == "credit_card" || p.Mode == "debit_card" || p.Mode == "upi" ? "payu_s2s" : "payu",
                ["amount"] = (double)p.Amount,
                ["email"] = a.Email ?? "",
                ["mobile"] = double.TryParse(a.Mobile, out double m) ? m : 0,
                ["callbackUrl"] = E.RootUrl + "pg/return",
                ["orderId"] = p.TxnId.ToString(),
                ["vpa"] = r["vpa"] ?? "",
                ["bankCode"] = r["bankId"] ?? "",
                ["formFields"] = new JArray(new JObject { ["Key"] = "txnid", ["Value"] = p.TxnId.ToString() }, new JObject { ["Key"] = "amount", ["Value"] = p.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture) }),
            };
            return Ok(data);
        }

        JObject TxnJson(Account a, Purchase p)
        {
            return new JObject
            {
                ["transaction_info"] = new JObject
                {
                    ["id"] = p.TxnId.ToString(),
                    ["userId"] = a.UserId,
                    ["amount"] = (double)p.Amount,
                    ["status"] = p.Status == "initiated" ? "PENDING" : p.Status,
                    ["gatewayId"] = 1,
                    ["orderId"] = p.TxnId,
                    ["bonusCode"] = p.BonusCode ?? "",
                    ["modifiedOn"] = p.Modified.ToString("yyyy-MM-dd HH:mm:ss"),
                },
                ["balance"] = (double)a.RealBalance,
                ["vipChips"] = (double)a.VipPoints,
                ["bonus_code"] = p.BonusCode ?? "",
            };
        }

        Reply AppResponse(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var p = FindPurchase(a, r["txnId"]);
            if (p == null) return Node(1044, "Transaction not found.");
            return Ok(TxnJson(a, p), p.Status == "cancelled" ? "Transaction cancelled." : "The payment has not been received.");
        }

        Reply CancelPurchase(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var p = FindPurchase(a, r["txnId"] ?? r["purchaseTxnId"]);
            if (p == null) return Node(1044, "Transaction not found.");
            p.Status = "cancelled";
            p.Modified = DateTime.Now;
            return Ok(TxnJson(a, p), "Transaction cancelled.");
        }

        /// <summary>What a bonus code of the cashier's list adds to the deposit; another code is not valid.</summary>
        Reply BenefitsText(Req r)
        {
            if (User(r) == null) return SessionExpired();
            var code = BonusCodes.FirstOrDefault(c => string.Equals(c.Key, (r["bonusCode"] ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            if (code.Key == null) return Node(1041, "This bonus code is not valid.");
            return Ok(new JObject { ["bonusBenifits"] = new JArray(new JObject { ["msg"] = code.Key + ": " + code.Value }) });
        }

        Reply BonusText(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var codes = new JArray(BonusCodes.Select((c, i) => new JObject { ["bonus_code"] = c.Key, ["msg"] = c.Value, ["order"] = i + 1 }));
            return Ok(new JObject { ["bonus_codes"] = codes, ["amountOption"] = Amounts(), ["promotion_text"] = "" });
        }
    }
}
