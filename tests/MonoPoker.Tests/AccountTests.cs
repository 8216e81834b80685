// The account jobs (A1-A7), from the program's start through the device stand-in against
// the server stand-ins' accounts: sign-up with a mobile number, log-in with a password or a
// one-time code, password recovery and change, blocked and restricted accounts, log-out. One-time
// codes are read from the SMS or e-mail the device shows, as a person would.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    /// <summary>One started phone at the login screen, shared by the tests that can go back to it.</summary>
    public sealed class AccountPhone : IDisposable
    {
        /// <summary>
        /// Started once in the fixture's constructor and disposed with it, so every test in
        /// AccountTests drives this same process and finds whatever screen the previous test left.
        /// </summary>
        public readonly DeviceProcess Phone;
        /// <summary>The phone's data dir (the app's files and preferences).</summary>
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "monopoker-account-" + Guid.NewGuid().ToString("N").Substring(0, 8));

        /// <summary>
        /// Passes "--data" with DataDir so the test can read the app's preference files later. The
        /// "--no-socket" and "--log" flags match the defaults StartAtLogin would otherwise use.
        /// </summary>
        public AccountPhone()
        {
            Phone = AccountTests.StartAtLogin("--no-socket", "--log", "--data", DataDir);
        }

        public void Dispose() { Phone.Dispose(); }
    }

    /// <summary>
    /// IClassFixture gives all tests here the one AccountPhone. Test order is not fixed, so each
    /// shared-phone test begins with LoginForm or LogIn rather than assuming a screen.
    /// </summary>
    public class AccountTests : IClassFixture<AccountPhone>
    {
        readonly DeviceProcess phone;
        readonly string dataDir;

        /// <summary>
        /// Copies the fixture's phone and data dir into fields; the instance owns neither, and only
        /// the fixture disposes the phone.
        /// </summary>
        public AccountTests(AccountPhone shared) { phone = shared.Phone; dataDir = shared.DataDir; }

        /// <summary>
        /// With no arguments the phone gets "--no-socket --log"; any arguments given replace those
        /// defaults entirely. The blocked-account test calls StartAtLogin() and gets the defaults,
        /// while AccountPhone passes four arguments.
        /// </summary>
        internal static DeviceProcess StartAtLogin(params string[] args)
        {
            var p = new DeviceProcess(args.Length > 0 ? args : new[] { "--no-socket", "--log" });
            p.StartAtLogin();
            return p;
        }

        /// <summary>Refuses the app the reading of SMS if it asks (the person types the codes, wrong ones too).</summary>
        static string DenySms(DeviceProcess p, string screen)
        {
            // When the screen text shows a permission prompt, taps deny and appends the denial's
            // output to the screen text, so the caller still sees the sent-code message printed
            // before the prompt. Otherwise the screen text comes back unchanged.
            return screen.Contains("permission prompt") ? screen + p.Command("tap deny") : screen;
        }

        /// <summary>
        /// Uses the last match because the text given may hold several sent codes (earlier sends or
        /// concatenated screens), and the newest one is the valid one. Fails the test if no code
        /// was sent at all.
        /// </summary>
        static string Code(string screen)
        {
            var m = Regex.Matches(screen, @"one-time code is (\d+)");
            Assert.True(m.Count > 0, "no one-time code was sent:\n" + screen);
            return m[m.Count - 1].Groups[1].Value;
        }

        /// <summary>Brings the shared phone to the password log-in form (logging out of the lobby if a test left it there).</summary>
        string LoginForm()
        {
            // Handles three leftover states in order: the lobby (log out and wait for the form),
            // the code-entry screen (go back), and the mobile-number screen (switch to the
            // password form). The final assertion fails if the phone is anywhere else.
            var s = phone.Screen();
            if (s.Contains("== MainActivity =="))
            {
                phone.Command("tap txtLogout");
                s = phone.Until("txtLoginUserName");
            }
            if (s.Contains("txtVerifyOtpBack"))
                s = phone.Command("tap txtVerifyOtpBack");
            if (s.Contains("btnGetOtp"))
                s = phone.Command("tap btnToLogin");
            Assert.Contains("txtLoginUserName", s);
            return s;
        }

        /// <summary>Logs in from the form and waits for the lobby.</summary>
        string LogIn(string user, string password)
        {
            // Concatenates the tap's output with everything shown while waiting, so the caller can
            // check both the request and the lobby.
            LoginForm();
            phone.Command("type txtLoginUserName " + user);
            phone.Command("type txtLoginPassword " + password);
            return phone.Command("tap btnLogin") + phone.Until("== MainActivity ==");
        }

        [Fact]
        public void SignUpWithAMobileNumberVerifiesTheCodeTakesAUserNameAndOpensTheLobby()
        {
            LoginForm();
            var s = phone.Command("tap btnLoginSignup");
            Assert.Contains("btnGetOtp  Button  [disabled]", s);
            s = phone.Command("type etVerifyNumber 9123456789");
            s = phone.Command("tap btnGetOtp");
            Assert.Contains("An OTP has been sent to 9123456789.", s);
            s = DenySms(phone, s);
            var code = Code(s);
            // Picks a code guaranteed to differ from the real one: if the sent code is 111111 it
            // types 222222, otherwise 111111.
            s = phone.Command("type txtVerifyOtp " + (code == "111111" ? "222222" : "111111"));
            s = phone.Command("tap btnVerifyOtp");
            // One wrong entry leaves 2 attempts, so the app allows three in all; the next test
            // uses up all three.
            Assert.Contains("Invalid OTP. 2 attempt(s) left.", s);
            phone.Command("type txtVerifyOtp " + code);
            phone.Command("tap btnVerifyOtp");
            s = phone.Until("txtSignUpUserName");
            phone.Command("type txtSignUpUserName newbie_7");
            s = phone.Command("tap btnSignUpSubmit");
            Assert.Contains("signup-promotion?platform=monopoker-cash", s);
            phone.Command("page webview txn.callback {\"actiontype\":\"signUpBonusClose\"}");
            s = phone.Until("== MainActivity ==");
            Assert.Contains("txtOuterUserName  TextView  \"newbie_7\"", s);
        }

        [Fact]
        public void SignUpCodeAttemptsOverShowsTheAttemptsOverPopup()
        {
            LoginForm();
            phone.Command("tap btnLoginSignup");
            phone.Command("type etVerifyNumber 9123400000");
            var s = DenySms(phone, phone.Command("tap btnGetOtp"));
            var wrong = Code(s) == "111111" ? "222222" : "111111";
            // Three wrong codes in a row: the third exhausts the attempts and must bring up the
            // attempts-over popup checked below.
            for (int i = 0; i < 3; i++)
            {
                phone.Command("type txtVerifyOtp " + wrong);
                s = phone.Command("tap btnVerifyOtp");
            }
            Assert.Contains("txtInvalidOtpTitle  TextView  \"OTP Attempts Over\"", s);
            Assert.Contains("txtInvalidOtpMessage  TextView  \"Your attempts are over. Please try again later.\"", s);
            s = phone.Command("tap btnInvalidOtpOk");
            Assert.DoesNotContain("OTP Attempts Over", s);
            // Dismissing the popup leaves the code screen with an emptied code field.
            Assert.Contains("txtVerifyOtp  EditText  \"\"", s);
        }

        [Fact]
        public void LogInWithAPasswordChecksTheFieldsAndThePassword()
        {
            LoginForm();
            // Typing nothing clears both fields, so the empty-field check holds whatever a
            // previous test typed.
            phone.Command("type txtLoginUserName ");
            phone.Command("type txtLoginPassword ");
            // The checks run in order: user name first, then password, then the server's verdict
            // on a wrong password.
            Assert.Contains("Please enter username/email/mobile!", phone.Command("tap btnLogin"));
            phone.Command("type txtLoginUserName player1@mail.example");
            Assert.Contains("Please enter password!", phone.Command("tap btnLogin"));
            phone.Command("type txtLoginPassword Wrong#123");
            var s = phone.Command("tap btnLogin");
            Assert.Contains("Invalid username or password.", s);
            Assert.DoesNotContain("MainActivity", s);
            s = LogIn("player1@mail.example", "Secret#123");
            Assert.Contains("== MainActivity ==", s);
            Assert.Contains("txtOuterUserName  TextView  \"player1\"", s);
        }

        [Fact]
        public void LogInWithAOneTimeCodeSentByEmail()
        {
            LoginForm();
            phone.Command("type txtLoginUserName nobody");
            phone.Command("tap tvLoginWithOtp");
            // With no known account entered in the recover field, the recover step is refused with
            // the does-not-exist message.
            Assert.Contains("Email or mobile does not exist.", phone.Command("tap btnforgetpassrecover"));
            phone.Command("type txtforgetpassuser player1");
            var s = phone.Command("tap btnforgetpassrecover");
            // The masked e-mail option is preselected, so tapping OK sends the code by e-mail.
            Assert.Contains("chk_email_resetppfr  CheckBox  \"pl*****@mail.example\"  [checked]", s);
            s = DenySms(phone, phone.Command("tap btnOtpOk"));
            Assert.Contains("e-mail to player1@mail.example", s);
            phone.Command("type txtVerifyOtp " + Code(s));
            phone.Command("tap btnVerifyOtp");
            s = phone.Until("== MainActivity ==");
            Assert.Contains("txtOuterUserName  TextView  \"player1\"", s);
        }

        [Fact]
        public void LogInWithAOneTimeCodeSentBySmsAsksForTheSmsOnce()
        {
            LoginForm();
            phone.Command("tap tvLoginWithOtp");
            phone.Command("type txtforgetpassuser player1");
            phone.Command("tap btnforgetpassrecover");
            phone.Command("tap chk_phone_resetppfr");
            // both the options and the code form ask for the SMS: Android answers the second at once, one prompt shows (refused, so the shared phone's other tests type their codes)
            var code = Code(phone.Command("tap btnOtpOk") + phone.Until("SMS to 9876543210", 3));
            // Denying now must not bring up another prompt, which shows the app asked only once.
            Assert.DoesNotContain("permission prompt", phone.Command("tap deny"));
            phone.Command("type txtVerifyOtp " + code);
            var s = phone.Command("tap btnVerifyOtp") + phone.Until("== MainActivity ==");
            Assert.Contains("txtOuterUserName  TextView  \"player1\"", s);
        }

        [Fact]
        public void RecoverAForgottenPasswordAndLogInWithTheNewOne()
        {
            LoginForm();
            phone.Command("tap btnLoginForgotPass");
            phone.Command("type txtforgetpassuser player2");
            phone.Command("tap btnforgetpassrecover");
            var s = DenySms(phone, phone.Command("tap btnOtpOk"));
            Assert.Contains("e-mail to player2@mail.example", s);
            // The recovery flow uses its own code field and OK button, not the log-in ones.
            phone.Command("type mcharVerifyotpEditTextMcharOtp " + Code(s));
            s = phone.Command("tap mmVerifyotpBtnOk");
            Assert.Contains("user_confirm_password", s);
            phone.Command("type user_password NewPass#456");
            // The confirmation differs by its last digit (456 vs 457) to trigger the mismatch
            // message.
            phone.Command("type user_confirm_password NewPass#457");
            Assert.Contains("does not match", phone.Command("tap btnOk"));
            phone.Command("type user_confirm_password NewPass#456");
            s = phone.Command("tap btnOk");
            Assert.DoesNotContain("user_confirm_password", s);
            phone.Command("tap btnOk");
            // player2 and player3 are used only by the recovery and change tests, so their new
            // passwords leave player1's logins in the other tests unaffected.
            s = LogIn("player2", "NewPass#456");
            Assert.Contains("txtOuterUserName  TextView  \"player2\"", s);
        }

        [Fact]
        public void ChangePasswordInTheSettingsChecksTheLengthAndAsksForANewLogin()
        {
            var s = LogIn("player3", "Secret#123");
            Assert.Contains("txtOuterUserName  TextView  \"player3\"", s);
            phone.Command("tap txtSettings");
            s = phone.Command("tap rlRequestSettings");
            // The change button stays disabled until the form is filled.
            Assert.Contains("BtnChangePassword  Button  [disabled]", s);
            phone.Command("type EdtOldPassword Secret#123");
            phone.Command("type EdtNewPassword Short#1");
            phone.Command("type EdtConfirmPassword Short#1");
            // "Short#1" has seven characters, one below the eight-character minimum, so the app
            // rejects it before asking the server.
            Assert.Contains("Passsword must be minimum eight characters in length.", phone.Command("tap BtnChangePassword"));
            phone.Command("type EdtNewPassword Better#456");
            phone.Command("type EdtConfirmPassword Better#456");
            // a wrong old password: the server's refusal (code 1021 in a 200 reply) is shown
            phone.Command("type EdtOldPassword Wrong#123");
            s = phone.Command("tap BtnChangePassword");
            // The refusal arrives from the server, so the test waits up to five seconds for the
            // message.
            s += phone.Until("Old password is incorrect.", 5);
            Assert.Contains("TVErrorConfPassword  TextView  \"Old password is incorrect.\"", s);
            phone.Command("type EdtOldPassword Secret#123");
            s = phone.Command("tap BtnChangePassword");
            s += phone.Until("btnInvalidOtpOk");
            // The request line comes from the "--log" output and proves the change reached the
            // server.
            Assert.Contains("POST node api/v1/user/changePassword -> 200", s);
            Assert.Contains("Your password has been changed successfully.", s);
            phone.Command("tap btnInvalidOtpOk");
            // Logging in with Better#456 shows the server stored the new password.
            Assert.Contains("txtOuterUserName  TextView  \"player3\"", LogIn("player3", "Better#456"));
        }

        [Fact]
        public void LogOutEndsTheSessionAndShowsTheLoginForm()
        {
            LoginForm();
            // Remember me is ticked before logging in, so the credentials it saves are checked
            // below.
            phone.Command("tap chkRememberMe");
            var s = LogIn("player1", "Secret#123");
            Assert.Contains("== MainActivity ==", s);
            // remember me keeps the password out of the app's preferences in plain text, yet fills the form with it again
            Assert.DoesNotContain("Secret#123", string.Concat(Directory.GetFiles(Path.Combine(dataDir, "shared_prefs")).Select(File.ReadAllText)));
            s = phone.Command("tap txtLogout");
            // Waits for the server's reply to the logout request before checking the form.
            s += phone.Until("api/v1/user/logout -> 200");
            Assert.Contains("== LoginActivity ==", s);
            Assert.Contains("txtLoginUserName", s);
            // The form comes back filled with the remembered password even though the preferences
            // never held it in plain text.
            Assert.Contains("txtLoginPassword  EditText  \"Secret#123\"", s);
            Assert.Contains("POST node api/v1/user/logout -> 200", s);
        }

        [Fact]
        public void BlockedAccountShowsTheBlockAndItsDisputeAndARestrictedOneIsSentToTheNewApp()
        {
            // A separate phone with default arguments, disposed at the end of the block, so the
            // blocked and restricted log-ins never touch the shared phone's state.
            using (var p = StartAtLogin())
            {
                // A freshly started phone is not at the password form, so this opens it the same
                // way LoginForm does for the shared phone.
                p.Command("tap btnToLogin");
                p.Command("type txtLoginUserName blocked1");
                p.Command("type txtLoginPassword Secret#123");
                var s = p.Command("tap btnLogin");
                Assert.Contains("txtMessage  TextView  \"Sorry! Your account is blocked.\"", s);
                s = p.Command("tap txtRaisedisputemsg");
                Assert.Contains("Your dispute has been raised.", s);
                s = p.Command("tap btnPopupClose");
                Assert.DoesNotContain("txtRaisedisputemsg", s);
                Assert.DoesNotContain("MainActivity", s);
                // The password field still holds Secret#123, so only the user name is retyped.
                p.Command("type txtLoginUserName restricted1");
                s = p.Command("tap btnLogin");
                Assert.Contains("== UserRestrictActivity ==", s);
                s = p.Command("tap btnDownloadNow");
                // The download button hands a VIEW intent to the system, leaving the app.
                Assert.Contains("left the app: Intent { act=android.intent.action.VIEW", s);
            }
        }
    }
}
