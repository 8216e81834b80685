/*
 * Six outer table background choices, numbered 0 to 5.
 */
namespace MonoPoker.Priridor.common
{
	public enum TableOuterBGSettings
	{
		bg_1 = 0,
		bg_2,
		bg_3,
		bg_4,
		bg_5,
		bg_6
	}
}
