/*
 * Upload document kinds; PROFILE is 0, and the others take 2 to 5.
 */
namespace MonoPoker.Priridor.entities
{
    public enum UploadDocType
    {
        PROFILE,
        KYC = 2,
        BANKDOC = 3,
        KYC_BANK = 4,
        NON = 5
    }
}
