/*
 * Describes the response to a Spade users call. SpadeApiResponse carries a code, a message and
 * RespData, which lists SpadeUser records, recognized user ids as ints, a domain and a stats
 * string.
 */
using System;
using System.Collections.Generic;

namespace MonoPoker.Priridor.SpadeIcons
{
    public class RespData
    {
        public List<SpadeUser> SpadeUsers { get; set; }
        public List<int> RecognizeUsers { get; set; }
        public string domain { get; set; }
        public String statsData { get; set; }
    }
    public class SpadeApiResponse
    {
        public int RespCode { get; set; }
        public string Message { get; set; }
        public RespData RespData { get; set; }
    }
    public class SpadeUser
    {
        public int UserId { get; set; }
        public string Username { get; set; }
        public string Type { get; set; }
        public string Remarks { get; set; }
    }
}
