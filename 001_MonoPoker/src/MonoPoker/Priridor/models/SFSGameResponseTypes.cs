/*
 * Lists the kinds of game response as an enum. Members take implicit values from 0 in declaration
 * order, starting with RoomInfo at 0. Inserting, removing or reordering a member renumbers every
 * member after it, so any code that handles these kinds as integers must change with them.
 */
namespace MonoPoker.Priridor.models
{
    public enum SFSGameResponseTypes
    {
        RoomInfo,
        SeatInfo,
        UserAcccount,
        UserAction,
        AllowTakeSeat,
        HoleCards,
        CommunityCards,
        PotInfo,
        PlayerInfo,
        PlayerActionChoice,
        BlindsResponse,
        GameInfo,
        GameStart,
        WinnerInfo,
        SitOut,
        DealerInfo,
        TopUpResponse,
        PlayerAway,
        DealerChat,
        DealerChatOnGameInfo,
        AllIn,
        ReturnPotMoney,
        PlayerTimeOutCount,
        ViptToRealEntity,
        MttUpdate,
        AnteTaken,
        RebuyChipInfo,
        MttRebuyTimer,
        MttRebuySuccessUsers,
        SttWinner,
        SttLooser,
        Muck,
        Tease,
        Rabbit,
        RentryChipInfo,
        CPTime,
        CPDiscardCard,
        CPSelecCard,
        PREVIOUSHANDDETAILS,
        AutoMuck,
        GameStarted,
        RebuyAddonDisable,
        TableMessage,
        GameSeat,
        BountyUpdate,
        DealInfo,
        DealSwitchStatus,
        DealStatus,
        /// <summary>
        /// This is the last of 49 members, so it has the value 48.
        /// </summary>
        GamePlayerSession
    }
}
