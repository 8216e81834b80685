// Stand-in for the game's REST API: accounts (log-in with password or one-time code, sign-up with
// a mobile number and a chosen user name, forgotten and changed passwords, session checks, log-out, block disputes).
// Codes are checked against the stand-in's state; one-time codes go out as messages in the
// state's outbox (the device shows them as the SMS or e-mail the person would get).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    public partial class Api
    {
        /// <summary>Tokens given to blocked accounts for the dispute call only; they open no session.</summary>
        readonly Dictionary<string, int> disputeTokens = new Dictionary<string, int>();
        /// <summary>One-time tokens from the forgot-password code check, for the password change.</summary>
        readonly Dictionary<string, string> resetCodes = new Dictionary<string, string>();
        /// <summary>Sign-up codes the stand-in accepts (an empty code is always fine).</summary>
        public readonly List<string> SignupCodes = new List<string> { "WELCOME" };

        void RegisterAccount(RestServer http)
        {
            http.Add("POST", "node", "api/v1/user/login", L(Login));
            http.Add("POST", "node", "api/v1/user/token/validateUser", L(ValidateUser));
            http.Add("POST", "node", "api/v1/user/login/otp", L(LoginOtpUser));
            http.Add("POST", "node", "api/v1/user/login/sendOtp", L(LoginSendOtp));
            http.Add("POST", "node", "api/v1/user/login/verifyOtp", L(LoginVerifyOtp));
            http.Add("POST", "node", "api/v1/user/register/send-otp", L(RegisterSendOtp));
            http.Add("POST", "node", "api/v1/user/register", L(RegisterUser));
            http.Add("POST", "node", "api/v1/user/update-username", L(UpdateUserName));
            http.Add("POST", "node", "api/v1/user/forgot-password/detect-user", L(ForgotDetect));
            http.Add("POST", "node", "api/v1/user/forgot-password/send-otp", L(ForgotSendOtp));
            http.Add("POST", "node", "api/v1/user/forgot-password/verify-otp", L(ForgotVerifyOtp));
            http.Add("POST", "node", "api/v1/user/forgot-password/change", L(ForgotChange));
            http.Add("POST", "node", "api/v1/user/changePassword", L(ChangePassword));
            http.Add("POST", "node", "api/v1/user/logout", L(Logout));
            http.Add("*", "node", "api/v1/user/raisedispute", L(RaiseDispute));
        }

        static string MaskMobile(string m)
        {
            if (string.IsNullOrEmpty(m) || m.Length < 4) return m ?? "";
            return m.Substring(0, 2) + new string('X', m.Length - 4) + m.Substring(m.Length - 2);
        }

        static string MaskEmail(string e)
        {
            if (string.IsNullOrEmpty(e)) return "";
            int at = e.IndexOf('@');
            if (at <= 2) return e;
            return e.Substring(0, 2) + new string('*', at - 2) + e.Substring(at);
        }

        /// <summary>The error a login attempt of this account meets, or null when it may log in.</summary>
        Reply AccountGate(Account a)
        {
            if (a.Restricted)
                return Node(1083, "Your account has been moved to our new app. Please download it to continue.", new JObject());
            if (!string.IsNullOrEmpty(a.BlockType))
            {
                var token = S.NewToken();
                disputeTokens[token] = a.UserId;
                var block = new JObject
                {
                    ["validity"] = a.BlockValidity,
                    ["showDisputeOption"] = a.DisputeRaised == 1 ? 0 : a.ShowDisputeOption,
                    ["disputeRaised"] = a.DisputeRaised,
                    ["token"] = token,
                    ["type"] = a.BlockType,
                };
                return Node(1025, "Your account is blocked.", block);
            }
            return null;
        }

        JObject SessionData(Account a)
        {
            return new JObject { ["token"] = S.OpenSession(a), ["userName"] = a.UserName, ["userId"] = a.UserId };
        }

        Reply Login(Req r)
        {
            var a = S.Find(r["userName"]);
            if (a == null || a.PasswordHash == null || !string.Equals(a.PasswordHash, r["password"], StringComparison.OrdinalIgnoreCase))
                return Node(1002, "Invalid username or password.");
            return AccountGate(a) ?? Ok(SessionData(a), "Login successful");
        }

        Reply ValidateUser(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.Restricted) return AccountGate(a);
            return Ok(new JObject { ["userId"] = a.UserId, ["userName"] = a.UserName }, "Valid user");
        }

        // ---- one-time codes ----

        /// <summary>Issues (or re-issues on resend) the code under key and sends it; returns the error reply or null.</summary>
        Reply IssueCode(string key, bool resend, string channel, string to, out OneTimeCode otp)
        {
            S.Codes.TryGetValue(key, out otp);
            if (resend && otp != null)
            {
                if (otp.ResendsLeft <= 0)
                    return Node(1012, "Resend OTP limit exhausted.", new JObject { ["attemptLeft"] = 0 });
                otp.ResendsLeft--;
            }
            else
            {
                otp = new OneTimeCode { ResendsLeft = S.OtpResends };
                S.Codes[key] = otp;
            }
            otp.Code = S.NewCode();
            otp.AttemptsLeft = S.OtpAttempts;
            otp.Expires = DateTime.Now.AddMinutes(S.OtpMinutes);
            otp.Channel = channel;
            S.Notify(channel == "email" ? "email" : "sms", to, "Your Talrodor one-time code is " + otp.Code + " (valid for " + S.OtpMinutes + " minutes).");
            return null;
        }

        /// <summary>Checks a code; on success the code is used up. Returns the error reply or null.</summary>
        Reply CheckCode(string key, string code)
        {
            if (!S.Codes.TryGetValue(key, out var otp))
                return Node(1010, "Please request a new OTP.", new JObject { ["attemptLeft"] = 0 });
            if (otp.AttemptsLeft <= 0)
                return Node(1013, "Your attempts are over. Please try again later.", new JObject { ["attemptLeft"] = 0 });
            if (DateTime.Now > otp.Expires)
                return Node(1011, "OTP has expired.", new JObject { ["attemptLeft"] = otp.AttemptsLeft });
            if (!string.Equals(otp.Code, (code ?? "").Trim()))
            {
                otp.AttemptsLeft--;
                return Node(1010, otp.AttemptsLeft > 0 ? "Invalid OTP. " + otp.AttemptsLeft + " attempt(s) left." : "Your attempts are over. Please try again later.",
                    new JObject { ["attemptLeft"] = otp.AttemptsLeft });
            }
            S.Codes.Remove(key);
            return null;
        }

        JObject CodeData(Account a, OneTimeCode otp)
        {
            return new JObject
            {
                ["userId"] = a.UserId.ToString(),
                ["userName"] = a.UserName,
                ["otpExpireTime"] = S.OtpMinutes,
                ["attemptLeft"] = otp.ResendsLeft,
            };
        }

        // ---- log-in with a one-time code ----

        Reply LoginOtpUser(Req r)
        {
            var a = S.Find(r["user"]);
            if (a == null) return Node(1004, "Email or mobile does not exist.");
            return Ok(new JObject { ["userId"] = a.UserId, ["userName"] = a.UserName, ["mobile"] = MaskMobile(a.Mobile), ["email"] = MaskEmail(a.Email) });
        }

        Reply LoginSendOtp(Req r)
        {
            var a = S.FindById(r.Int("userId"));
            if (a == null) return Node(1004, "User does not exist.");
            var channel = r["platform"] == "email" ? "email" : "mobile";
            var err = IssueCode("login:" + a.UserId, r.Bool("resend"), channel, channel == "email" ? a.Email : a.Mobile, out var otp);
            if (err != null) return err;
            return Ok(CodeData(a, otp), "An OTP has been sent to your registered " + (channel == "email" ? "e-mail" : "mobile number") + ".");
        }

        /// <summary>Exchanges a log-in code (typed, or the one register handed out) for a session.</summary>
        Reply LoginVerifyOtp(Req r)
        {
            var a = S.FindById(r.Int("userId"));
            if (a == null) return Node(1004, "User does not exist.");
            var err = CheckCode("login:" + a.UserId, r["code"]);
            if (err != null) return err;
            var gate = AccountGate(a);
            if (gate != null) return gate;
            var d = SessionData(a);
            d["userId"] = a.UserId.ToString();
            return Ok(d, "Login successful");
        }

        // ---- sign-up with a mobile number ----

        Reply RegisterSendOtp(Req r)
        {
            var mobile = (r["mobile"] ?? "").Trim();
            if (!Regex.IsMatch(mobile, "^[6-9][0-9]{9}$")) return Node(1017, "Please enter a valid mobile number.");
            if (S.Accounts.Any(x => x.Mobile == mobile)) return Node(1016, "This mobile number is already registered. Please login.");
            var signup = (r["signupCode"] ?? "").Trim();
            // a sign-up code is one of the stand-in's codes or a referring player's user name
            if (signup.Length > 0 && !SignupCodes.Contains(signup, StringComparer.OrdinalIgnoreCase) && S.Find(signup) == null) return Node(1015, "Invalid sign up code.");
            var err = IssueCode("reg:" + mobile, r.Bool("resend"), "mobile", mobile, out var otp);
            if (err != null) return err;
            otp.Mobile = mobile;
            otp.SignupCode = signup;
            return Ok(new JObject { ["mobile"] = mobile, ["otpExpireTime"] = S.OtpMinutes, ["attemptLeft"] = otp.ResendsLeft }, "An OTP has been sent to " + mobile + ".");
        }

        Reply RegisterUser(Req r)
        {
            var mobile = (r["mobile"] ?? "").Trim();
            var err = CheckCode("reg:" + mobile, r["otp"]);
            if (err != null) return err;
            if (S.Accounts.Any(x => x.Mobile == mobile)) return Node(1016, "This mobile number is already registered. Please login.");
            var a = S.AddAccount(null, null, mobile, null);
            // a new mobile account has no user name of its own yet: the app asks for one (SignUpDetails)
            a.UserName = "guest#" + a.UserId;
            a.SignupCode = r["signupCode"];
            // a one-use code the app exchanges at login/verifyOtp for the first session
            var temp = new OneTimeCode { Code = S.NewCode(8), AttemptsLeft = 1, Expires = DateTime.Now.AddMinutes(S.OtpMinutes) };
            S.Codes["login:" + a.UserId] = temp;
            return Ok(new JObject { ["userId"] = a.UserId.ToString(), ["userName"] = a.UserName, ["tempotp"] = temp.Code, ["mobile"] = mobile },
                "Registration Successful!");
        }

        /// <summary>The sign-up step that gives a new (guest) account its user name.</summary>
        Reply UpdateUserName(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var name = (r["userName"] ?? "").Trim();
            if (!Regex.IsMatch(name, "^[A-Za-z0-9_]{4,16}$")) return Node(1023, "Username should have 4 to 16 letters, digits or underscores.");
            if (!a.UserName.StartsWith("guest#", StringComparison.OrdinalIgnoreCase)) return Node(1024, "Your username is already set.");
            if (S.Find(name) != null) return Node(1026, "This username is already taken. Please try another.");
            a.UserName = name;
            return Ok(null, "Welcome " + name + "! Your account is ready.");
        }

        // ---- forgotten password ----

        Reply ForgotDetect(Req r)
        {
            var a = S.Find(r["user"]);
            if (a == null) return Node(1004, "User does not exist.");
            return Ok(new JObject { ["userId"] = a.UserId, ["userName"] = a.UserName, ["mobile"] = MaskMobile(a.Mobile), ["email"] = MaskEmail(a.Email), ["otpExpireTime"] = S.OtpMinutes, ["attemptLeft"] = S.OtpAttempts });
        }

        Reply ForgotSendOtp(Req r)
        {
            var a = S.FindById(r.Int("userId"));
            if (a == null) return Node(1004, "User does not exist.");
            var channel = r["platform"] == "email" ? "email" : "mobile";
            var to = channel == "email" ? a.Email : a.Mobile;
            if (string.IsNullOrEmpty(to)) return Node(1018, "No " + (channel == "email" ? "e-mail" : "mobile number") + " is registered for this account.");
            var err = IssueCode("forgot:" + a.UserId, r.Bool("resend"), channel, to, out var otp);
            if (err != null) return err;
            var d = CodeData(a, otp);
            d["userId"] = a.UserId;
            return Ok(d, "An OTP has been sent.");
        }

        Reply ForgotVerifyOtp(Req r)
        {
            var a = S.FindById(r.Int("userId"));
            if (a == null) return Node(1004, "User does not exist.");
            var err = CheckCode("forgot:" + a.UserId, r["code"]);
            if (err != null) return err;
            var system = S.NewToken();
            resetCodes[a.UserId.ToString()] = system;
            return Ok(new JObject { ["systemCode"] = system, ["userId"] = a.UserId.ToString(), ["userName"] = a.UserName, ["mobile"] = MaskMobile(a.Mobile) }, "OTP verified.");
        }

        Reply ForgotChange(Req r)
        {
            var a = S.FindById(r.Int("userId"));
            if (a == null) return Node(1004, "User does not exist.");
            if (!resetCodes.TryGetValue(a.UserId.ToString(), out var system) || system != r["code"])
                return Node(1019, "Your request has expired. Please verify the OTP again.");
            if (string.IsNullOrEmpty(r["newPassword"]) || r["newPassword"] != r["confirmPassword"])
                return Node(1020, "New and confirm password does not match.");
            a.PasswordHash = r["newPassword"].ToLowerInvariant();
            resetCodes.Remove(a.UserId.ToString());
            return Ok(new JObject { ["userId"] = a.UserId, ["userName"] = a.UserName }, "Your password has been changed successfully.");
        }

        Reply ChangePassword(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.PasswordHash == null || !string.Equals(a.PasswordHash, r["currentPassword"], StringComparison.OrdinalIgnoreCase))
                return Node(1021, "Old password is incorrect.");
            if (string.IsNullOrEmpty(r["newPassword"]) || r["newPassword"] != r["confirmPassword"])
                return Node(1020, "Confirm Password should be same as new Password.");
            if (string.Equals(r["newPassword"], a.PasswordHash, StringComparison.OrdinalIgnoreCase))
                return Node(1022, "Old and New Password cannot be same.");
            a.PasswordHash = r["newPassword"].ToLowerInvariant();
            return Ok(null, "Password changed successfully.");
        }

        Reply Logout(Req r)
        {
            if (!string.IsNullOrEmpty(r.Token)) S.Sessions.Remove(r.Token);
            return Ok(null, "Logged out");
        }

        Reply RaiseDispute(Req r)
        {
            if (string.IsNullOrEmpty(r.Token) || !disputeTokens.TryGetValue(r.Token, out int id)) return SessionExpired();
            var a = S.FindById(id);
            if (a == null) return SessionExpired();
            // the app reads NodeCommonModel<string>: data is a string
            if (a.DisputeRaised == 1) return Ok("under process", "Your request is under process.");
            a.DisputeRaised = 1;
            return Ok("raised", "Your dispute has been raised. Our team will get back to you.");
        }
    }
}
