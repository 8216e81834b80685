/*
 * Holds the settings for one HTTP call: the URL, the timeout, token handling, extra headers, body
 * values and the audit-log flag. Setting TokenType also sets HasToken, which becomes true for any
 * value other than NON. Writing the public _TokenType field directly skips that step and leaves
 * HasToken unchanged.
 */
using System.Collections.Generic;

namespace MonoPoker.Controllers
{
    public class ApiCallParameters
    {
        public string ApiName { get; set; }
        /// <summary>
        /// if 0 Then default 30 sec time
        /// </summary>
        public int Timeoutsec { get; set; }
        /// <summary>
        /// Default None token share.
        /// </summary>
        public TOKENTYPE _TokenType = TOKENTYPE.NON;
        public TOKENTYPE TokenType
        {
            get { return _TokenType; }
            set
            {
                _TokenType = value;
                HasToken = false;
                if (value != TOKENTYPE.NON)
                {
                    HasToken = true;
                }
            }
        }

        public bool SendAuditLog { get; set; } = true;
        /// <summary>
        /// These response codes count as session expiry. By default only "401" does.
        /// </summary>
        public string[] TokenExpireRespCode { get; set; } = { "401" };
        public KeyValuePair<string, dynamic> CustomHeader { get; set; }
        public string Url { get; set; }
        public string TokenKey { get; set; }
        public bool HasToken { get; set; }
        public Dictionary<string, dynamic> ContentKeyValues { get; set; }
    }
}
