namespace MonoPoker.Network
{
    /// <summary>
    /// Names used by the player-notes calls: the result type of the notes request, the part of
    /// the node API path in front of "saveUserNotes", and the API name logged for the save call.
    /// </summary>
    public static class ConstantsValue
    {
        public const string playernotes = "playernotes";
        public const string nodeLobbyserve = "api/v1/game/";
        public const string saveUserNotes = "SAVE_USER_NOTES";
    }
}
