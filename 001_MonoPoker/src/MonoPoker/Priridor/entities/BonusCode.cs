/*
 * A bonus code with its message and an order value.
 */
namespace MonoPoker.Priridor.entities
{
    public struct BonusCode
    {
        public string msg;
        public string bonus_code;
        public int order;
    }
}
