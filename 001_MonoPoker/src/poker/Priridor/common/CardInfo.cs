/*
 * Plain card record with settable properties; the constructor marks it unset with face -1, an
 * empty suit and card name, and isCheck false.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Poker.Priridor.common
{
    public class CardInfo
    {
        public int face { get; set; }
        public string suit { get; set; }
        public string cardName { get; set; }
        public bool isCheck { get; set; }
        public CardInfo()
        {
            this.face = -1;
            this.suit = string.Empty;
            this.cardName = string.Empty;
            this.isCheck = false;
        }
    }
}
