/*
 * Lists the kinds of tourney response as an enum. Implicit values run from MttInfo at 0 to
 * MttTourneyEndTime at 25, so inserting a member renumbers every later one.
 */
using Xamarin.Essentials;

namespace MonoPoker.Priridor.models
{
    public enum SFSTourneyResponseTypes
    {
        MttInfo,
        MttStatus,
        MttAccount,
        MttRanks,
        MttPrize,
        MttRebuyInfo,
        MttTables,
        MttDisable,
        MttRebuy,
        MttResponse,
        MttReg,
        MttFinalAddonStart,
        MttSpecificBountyPlayersInfo,
        MttExit,
        MttBountyPlayerList,
        MttRankListPerPage,
        MttTourneyInfo,
        MttRegPlayersInfo,
        MttCurrentAndNextBlinds,
        MttReEnterButton,
        MttTargetTourney,
        MttEntryChipValidations,
        MttMyRank,
        MttEntries,
        MttChipInfoOnSumary,
        MttTourneyEndTime
    }
}
