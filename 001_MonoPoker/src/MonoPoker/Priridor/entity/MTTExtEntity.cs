/*
 * Tournament records held in public fields: ranked players, tourney settings, registration counts
 * and the blind countdown. Each record except MttPlayersRankList names its room in roomName.
 */
namespace MonoPoker.Priridor.entity
{
    public class MttPlayersRankList 
    {
        public int rnk;
        public string usr;
        public string prize;
        public int reEntCount;
    }

    public class MttTourneyInfo
    {
        public int tableSize;
        public bool useConverter;
        public int stack;
        public int reentryCount;
        public bool breakTourney;
        public bool timeBankEnabled;
        public int blindIncTime;
        public string roomName;
        public bool reentryTourney;
        public int timeBankHands;
        public string gameType;
        public int timeBankTime;
        /// <summary>
        /// Starts at 5 in every new instance rather than 0, so it stays 5 unless something assigns
        /// it; every other field here starts at its language default.
        /// </summary>
        public int breakTimeDuration = 5;
        public int breakTime;
        public int turnTime;
    }

    public class MttRegPlayerInfo
    {
        public int noOfRegPlayers;
        public string roomName;
        public bool isValidTourney;
        public bool isSpadePlayerPresent;
    }

    public class MttBlindStatus
    {
        public string nextBlind;
        public string roomName;
        public long countDown;
        public string currentBlind;
    }
}
