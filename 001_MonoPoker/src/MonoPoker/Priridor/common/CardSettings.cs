/*
 * Card deck display styles, numbered 0 to 2.
 */
namespace MonoPoker.Priridor.common
{
	public enum CardSettings
	{
		FourColorDeck = 0,
		Classic,
		FullColorGloss
	}
}
