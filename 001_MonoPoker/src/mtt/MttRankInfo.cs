/*
 * Plain data holders with no behavior: MttRankInfo wraps a list of MttRank records, and
 * MttSpecificBountyPlayersInfo wraps a list of MttSpecificBountyPlayers. Both lists start empty
 * rather than null when the holder is built, and a bounty record defaults to playerId -1, an empty
 * name and zero bounty.
 */
using System;
using System.Collections.Generic;

namespace mtt
{
    public class MttRankInfo
    {
        public List<MttRank> mttRanks = new List<MttRank>();
        
    }
    
    public class MttRank
    {
        public int rnk;      //Rank
        public String usr;      //uName
        public int uid;         //pid
        public double ch;        //chips
        public string chipType;
        public int level;
        public int reEntCount;
        public long elimTime;
        public int bountyCount;
        public int bountyAmtWon;
    }
    
    public class MttSpecificBountyPlayersInfo
    {
        public List<MttSpecificBountyPlayers> mttSpecificBountyList = new List<MttSpecificBountyPlayers>();

    }
    
    public class MttSpecificBountyPlayers
    {
        public int playerId = -1;
        public string playerName = "";
        public int bountyOnPlayer = 0;
    }
}
