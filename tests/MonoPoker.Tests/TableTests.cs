using common;
using MonoPoker.Priridor.common;
using Xunit;

namespace MonoPoker.Tests
{
    // The table's hand-strength label (GameFragment shows it beside the player's cards).
    public class TableTests
    {
        static Card C(int face, int suit) => new Card { face = new Face { value = face }, suit = new Suit { value = suit } };

        [Fact]
        public void HandStrengthNamesAPocketPairAndAFlushOnTheBoard()
        {
            Assert.StartsWith("Pair of", new HandstrengthNew().CalculateHandStrength(new[] { C(13, 1), C(13, 2) }, new Card[0]));
            var flush = new HandstrengthNew().CalculateHandStrength(new[] { C(2, 3), C(9, 3) },
                new[] { C(4, 3), C(11, 3), C(6, 3), C(13, 1), C(5, 2) });
            Assert.Contains("lush", flush);
        }
    }
}
