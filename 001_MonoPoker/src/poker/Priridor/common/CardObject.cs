/*
 * Plain record of a suit name, a card count and a typeFace string; the constructor clears the name
 * and count but leaves typeFace null.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Poker.Priridor.common
{
    public class CardObject
    {
        public string suitName { get; set; }
        public int cardCount { get; set; }
        public string typeFace { get; set; }
        public CardObject()
        {
            this.suitName = string.Empty;
            this.cardCount = 0;
        }
    }
}
