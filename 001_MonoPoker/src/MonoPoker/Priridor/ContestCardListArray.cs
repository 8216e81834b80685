/*
 * Two data classes with the same shape, each holding a list of card strings, a message and an
 * integer dd as plain settable properties.
 */
using System.Collections.Generic;

namespace MonoPoker.Priridor
{
    public class ContestCardListArray
    {
        public List<string> cards { get; set; }
        public string msg { get; set; }
        public int dd { get; set; }
    }
    public class ContestCard
    {
        public List<string> cards { get; set; }
        public string msg { get; set; }
        public int dd { get; set; }
    }
}
