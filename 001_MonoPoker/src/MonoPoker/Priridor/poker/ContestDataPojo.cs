/*
 * Contest event payloads. ContestEvent pairs an activity name with ContestEventData. In that data,
 * cc stays a raw JObject, so its fields are read by key at runtime rather than bound to a type.
 * CardsArrayData repeats the card, message and dd shape used elsewhere.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace MonoPoker.Priridor.poker
{
    public class ContestEventData
    {
        public int uid { get; set; }
        public string msg { get; set; }
        public string tn { get; set; }
        public string type { get; set; }
        /// <summary>
        /// et is 64-bit, so values beyond the int range fit without overflow.
        /// </summary>
        public Int64 et { get; set; }
        public int dd { get; set; }
        public string ltype { get; set; }
        public string lid { get; set; }
        /// <summary>
        /// Left as a Newtonsoft JObject. A missing key yields no compile-time error, only a null or
        /// an exception at the point of access.
        /// </summary>
        public JObject cc { get; set; }
        public int bb { get; set; }
        public string gv { get; set; }
    }

    public class ContestEvent
    {
        public string activity { get; set; }
        public ContestEventData data { get; set; }
    }

    public class CardsArrayData
    {
        public List<string> cards { get; set; }
        public string msg { get; set; }
        public int dd { get; set; }
    }
}
