/*
 * Plain card records: a card holds a face and a suit, each a text label with a numeric value.
 */
namespace common
{
    public class Card
    {
        public Face face;
        public Suit suit;
        public bool isMultiRunCard = false;
    }
    public class Face
    {
        public string text;
        public int value;
    }

    public class Suit
    {
        public string text;
        public int value;
    }
}
