/*
 * Two plain data shapes: a reply with a status flag, an error string and a Data payload, and a
 * promoted app record with its links and Fields.
 */
namespace MonoPoker.Priridor.Galnerio_Fantasy
{
    public class GalneRioApiResponse
    {
        public bool status { get; set; }
        public string error { get; set; }
        public Data data { get; set; }
    }
    public class PromoteOtherApp
    {
        public string id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string rummy_url { get; set; }
        public Fields fields { get; set; }
    }
}
