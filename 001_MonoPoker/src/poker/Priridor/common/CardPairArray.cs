/*
 * Plain record with the same fields as the CardObject nested in HandStrength, which remaingOfAKind
 * fills for each group of equal face values. Here the constructor sets every number to 0 and every
 * string to empty, so no field starts null.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Poker.Priridor.common
{
    public class CardPairArray
    {
        public int typeFace { get; set; }
        public int totalCard { get; set; }
        public string groupCard { get; set; }
        public string msg1 { get; set; }
        public string msg2 { get; set; }
        public string KindOfPair { get; set; }
        public string pairName { get; set; }
        public CardPairArray()
        {
            this.typeFace = 0;
            this.totalCard = 0;
            this.groupCard = string.Empty;
            this.msg1 = string.Empty;
            this.msg2 = string.Empty;
            this.KindOfPair = string.Empty;
            this.pairName = string.Empty;
        }
    }
}
