/*
 * Card networks with explicit codes from 0 to 13, where Unknown is 0.
 */
namespace MonoPoker.PG
{
    public enum CardType
    {
        Unknown=0,
        Master=1,
        VISA=2,
        Amex=3,
        Discover=4,
        DinersClub=5,
        JCB=6,
        enRoute=7,
        unionpay=8,
        visaelectron=9,
        maestro=10,
        forbrugsforeningen=11,
        dankort=12,
        rupay = 13
    }
}
