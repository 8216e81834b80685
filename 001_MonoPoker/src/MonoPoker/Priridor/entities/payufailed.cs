namespace MonoPoker.Priridor.entities
{
    /// <summary>
    /// Status part of a PayU S2S reply: status "1" means the gateway accepted the request;
    /// anything else is a failure, described by message.
    /// </summary>
    public class payufailed
    {
        public string status { set; get; }
        public string message { set; get; }
    }
}
