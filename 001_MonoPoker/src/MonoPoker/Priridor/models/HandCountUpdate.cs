/*
 * Holds a hand-count update message: an activity name plus an optional payload whose fields all
 * sit in the nested struct.
 */
namespace MonoPoker.Priridor.models
{
    public class HandCountUpdate
    {
        public string activity { get; set; }
        /// <summary>
        /// Nullable struct, so a message without a payload is null here; read it through HasValue
        /// or Value.
        /// </summary>
        public Data? data { get; set; }

        public struct Data
        {
            public string lid { get; set; }
            public int uid { get; set; }
            public object tc { get; set; }
            public int c { get; set; }
            public string gv { get; set; }
            public int bb { get; set; }
            public string ty { get; set; }
            public int endTime { get; set; }
            public string displayName { get; set; }
            public string msg { get; set; }
            public int dd { get; set; }
        }
    }
}
