// Stand-in for the game's KYC API (PAN, identity/address document, Aadhaar capture, selfie).
// Uploads are kept as "pending"; the verdict is a back-office decision, given through
// Api.DecideKyc (the device or a test plays the back office), which also pushes KYC_STATUS on
// the socket like the real service. A PAN verified on another account is rejected in the upload's
// answer. The order stays: documents need a verified PAN, the selfie a verified PAN and KYC.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Server.Rest
{
    public partial class Api
    {
        /// <summary>Raised when the back office decides a KYC step: (userId, KYC_STATUS payload).</summary>
        public event Action<int, JObject> KycDecided;
        int nextDocId = 300;
        /// <summary>Uploaded files under the names the answers give them (pan_, kyc1_, kyc2_, selfie_ and the user id), served under docs/.</summary>
        readonly Dictionary<string, byte[]> docs = new Dictionary<string, byte[]>();

        void RegisterKyc(RestServer http)
        {
            http.Add("POST", "node", "api/v1/redeem/user/pan/upload", L(PanUpload));
            http.Add("GET", "node", "api/v1/redeem/user/pan/details", L(PanDetails));
            http.Add("GET", "node", "api/v1/redeem/user/kyc/status", L(KycStatus));
            http.Add("GET", "node", "api/v1/redeem/user/kyc/list", L(KycList));
            http.Add("GET", "node", "api/v1/redeem/user/kycdoc/list", L(r => User(r) == null ? SessionExpired() : Ok(new JArray(
                new JObject { ["id"] = 1, ["name"] = "aadhar", ["dispName"] = "Aadhaar", ["status"] = "active" },
                new JObject { ["id"] = 2, ["name"] = "passport", ["dispName"] = "Passport", ["status"] = "active" },
                new JObject { ["id"] = 3, ["name"] = "voterid", ["dispName"] = "Voter ID", ["status"] = "active" },
                new JObject { ["id"] = 4, ["name"] = "dl", ["dispName"] = "Driving Licence", ["status"] = "active" }))));
            http.Add("POST", "node", "api/v1/redeem/user/kyc/upload", L(KycUpload));
            http.Add("POST", "node", "api/v1/redeem/user/aadhar/profile", L(AadharProfile));
            http.Add("POST", "node", "api/v1/redeem/user/selfie/upload", L(SelfieUpload));
            http.Add("GET", "node", "api/v1/redeem/user/selfie/status", L(SelfieStatus));
            http.Add("GET", "root", "docs/{file}", L(r => docs.TryGetValue(r["file"], out var d) ? new Reply { ContentType = "image/jpeg", Bytes = d } : Reply.Code(404, "not found")));
            http.Add("GET", "root", "aadhar/{id}", r => new Reply { ContentType = "text/html", Body = "<html><body><p>Verification request received. It is pending review.</p></body></html>" });
        }

        static readonly Regex PanPattern = new Regex("^[A-Z]{5}[0-9]{4}[A-Z]$");

        JObject PanJson(Account a)
        {
            return new JObject
            {
                ["userPanId"] = a.UserId,
                ["userId"] = a.UserId,
                ["panNumber"] = a.PanNumber,
                ["panName"] = a.PanName,
                ["panDocument"] = "pan_" + a.UserId + ".jpg",
                ["uploadByAdmin"] = "0",
                ["status"] = a.PanStatus,
                ["reason"] = a.PanStatus == "rejected" ? "Document not clear." : "",
                ["verificationLevel"] = "manual",
                ["isIdfyFailure"] = false,
                ["approvedMode"] = "manual",
            };
        }

        Reply PanUpload(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.PanStatus == "verified") return Node(1050, "Your PAN is already verified.");
            var pan = (r["panNumber"] ?? "").Trim().ToUpperInvariant();
            if (!PanPattern.IsMatch(pan)) return Node(1051, "Please enter a valid pancard number and try again.");
            if (r.Files.Count == 0) return Node(1052, "File not found. please check.");
            // one PAN, one account: a PAN verified on another account is answered at once, its status rejected
            if (S.Accounts.Any(o => o != a && o.PanNumber == pan && o.PanStatus == "verified"))
            {
                var taken = PanJson(a);
                taken["panNumber"] = pan;
                taken["status"] = "rejected";
                taken["reason"] = "This PAN is linked to another account.";
                return Ok(taken, "This PAN is linked to another account.");
            }
            a.PanNumber = pan;
            docs["pan_" + a.UserId + ".jpg"] = r.Files.Values.First();
            a.PanStatus = "pending";
            return Ok(PanJson(a), "Verification Pending");
        }

        Reply PanDetails(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (string.IsNullOrEmpty(a.PanStatus)) return Node(1053, "PAN not uploaded.");
            return Ok(PanJson(a));
        }

        Reply KycStatus(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            return Ok(new JObject
            {
                ["userId"] = a.UserId,
                ["appId"] = 1,
                ["appUserId"] = a.UserId,
                ["emailId"] = a.Email,
                ["mobileNumber"] = a.Mobile,
                ["isKycVerified"] = a.KycStatus == "verified",
                ["isPanVerified"] = a.PanStatus == "verified",
                ["isBankVerified"] = false,
                ["isSelfieVerified"] = a.SelfieStatus == "verified",
                ["isProfileVerified"] = !string.IsNullOrEmpty(a.FirstName),
                ["addedOn"] = DateTime.UtcNow.ToString("o"),
                ["modifiedOn"] = DateTime.UtcNow.ToString("o"),
            });
        }

        Reply KycList(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            var list = new JArray();
            if (!string.IsNullOrEmpty(a.KycStatus))
                list.Add(new JObject
                {
                    ["userId"] = a.UserId,
                    ["userDocId"] = a.UserId,
                    ["docType"] = a.KycDocType,
                    ["docNumber"] = a.KycDocNumber,
                    ["status"] = a.KycStatus,
                    ["name"] = a.KycDocType,
                    ["file1"] = "kyc1_" + a.UserId + ".jpg",
                    ["file2"] = "kyc2_" + a.UserId + ".jpg",
                    ["isDeleted"] = "0",
                    ["reason"] = a.KycStatus == "rejected" ? "Document not clear." : "",
                });
            return Ok(new JObject { ["list"] = list, ["s3URL"] = E.RootUrl + "docs/" });
        }

        Reply KycUpload(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.PanStatus != "verified") return Node(1054, "Please get your PAN verified first.");
            var number = (r["docNumber"] ?? "").Trim();
            if (number.Length < 8) return Node(1055, "Document number must be 8 character minimum.");
            if (r.Files.Count == 0) return Node(1052, "File not found. please check.");
            a.KycDocType = r["docType"] ?? "";
            a.KycDocNumber = number;
            int side = 0;
            foreach (var f in r.Files.Values)
                docs["kyc" + ++side + "_" + a.UserId + ".jpg"] = f;
            a.KycStatus = "pending";
            var pan = PanJson(a);
            pan["status"] = "pending";
            return Ok(pan, "Verification Pending");
        }

        Reply AadharProfile(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.PanStatus != "verified") return Node(1054, "Please get your PAN verified first.");
            int id = ++nextDocId;
            a.KycDocType = "aadhar";
            a.KycStatus = "pending";
            return Ok(new JObject
            {
                ["id"] = id,
                ["userId"] = a.UserId,
                ["profileId"] = "p" + id,
                ["captureLink"] = E.RootUrl + "aadhar/" + id,
                ["status"] = "pending",
                ["addedOn"] = DateTime.UtcNow.ToString("o"),
                ["modifiedOn"] = DateTime.UtcNow.ToString("o"),
            });
        }

        Reply SelfieUpload(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (a.PanStatus != "verified" || a.KycStatus != "verified") return Node(1056, "Please get your PAN & KYC verified first.");
            if (r.Files.Count == 0) return Node(1052, "File not found. please check.");
            a.SelfieStatus = "pending";
            docs["selfie_" + a.UserId + ".jpg"] = r.Files.Values.First();
            var pan = PanJson(a);
            pan["status"] = "pending";
            return Ok(pan, "Verification Pending");
        }

        Reply SelfieStatus(Req r)
        {
            var a = User(r);
            if (a == null) return SessionExpired();
            if (string.IsNullOrEmpty(a.SelfieStatus)) return Node(1057, "Selfie not uploaded.");
            return Ok(new JObject
            {
                ["userDocId"] = a.UserId,
                ["docId"] = 9,
                ["userId"] = a.UserId,
                ["docNumber"] = "",
                ["file1"] = "selfie_" + a.UserId + ".jpg",
                ["status"] = a.SelfieStatus,
                ["uploadByAdmin"] = "0",
                ["approvedByAdmin"] = "",
                ["adminReason"] = "",
                ["isDeleted"] = 0,
                ["reason"] = "",
                ["approvedMode"] = "manual",
                ["isIdfyFailure"] = 0,
                ["addedOn"] = DateTime.UtcNow.ToString("o"),
                ["modifiedOn"] = DateTime.UtcNow.ToString("o"),
                ["s3URL"] = E.RootUrl + "docs/",
            });
        }

        /// <summary>
        /// The back office's verdict on a pending step ("pan", "kyc" or "selfie"). Only a pending
        /// upload can be decided; the KYC_STATUS event then goes to the player's socket.
        /// </summary>
        public bool DecideKyc(int userId, string step, bool verified, string remarks = "")
        {
            JObject payload;
            lock (S.Sync)
            {
                var a = S.FindById(userId);
                if (a == null) return false;
                var status = verified ? "verified" : "rejected";
                switch (step)
                {
                    case "pan": if (a.PanStatus != "pending") return false; a.PanStatus = status; break;
                    case "kyc": if (a.KycStatus != "pending") return false; a.KycStatus = status; break;
                    case "selfie": if (a.SelfieStatus != "pending") return false; a.SelfieStatus = status; break;
                    default: return false;
                }
                payload = new JObject { ["userId"] = userId.ToString(), ["status"] = status, ["remarks"] = remarks ?? "", ["eventType"] = step };
            }
            KycDecided?.Invoke(userId, payload);
            return true;
        }
    }
}
