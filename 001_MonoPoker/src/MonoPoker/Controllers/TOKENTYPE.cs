/*
 * Two token kinds, NODESESSION and NON, numbered 0 and 1.
 */
namespace MonoPoker.Controllers
{
    public enum TOKENTYPE
    {
        NODESESSION,
        NON
    }
}
