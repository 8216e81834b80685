/*
 * A struct wrapping a single profile flag.
 */
namespace MonoPoker.Priridor.entities
{
    public struct UserProfileData
    {
        public bool profile;
    }
}
