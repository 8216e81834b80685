/*
 * Holds the account-blocker reply; JsonProperty attributes bind the camelCase keys, and the
 * dispute flags arrive as numbers held in long rather than bool.
 */
using Newtonsoft.Json;
using System;

namespace MonoPoker.Priridor.models
{
    // Class to store the information given by account blocker third party
    public class AccountBlockingModel
    {
        [JsonProperty("validity")]
        public string Validity { get; set; }

        [JsonProperty("showDisputeOption")]
        public long ShowDisputeOption { get; set; }

        [JsonProperty("disputeRaised")]
        public long DisputeRaised { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Public field with no attribute, so Newtonsoft still serializes it under its own name.
        /// </summary>
        public string[] BlockerErrorType = { "temp", "blocked", "fixed" };
    }

}
