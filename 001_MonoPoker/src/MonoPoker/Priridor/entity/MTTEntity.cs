/*
 * Data shapes for multi-table tournament screens and messages: player lists, prize and blind
 * structures, and per-room status, rebuy, registration and disable notices. Most carry a RoomName
 * string that names the tournament room. Several wrap types from the mtt namespace, and
 * BlindStructureEntity extends commonresponse with a typed blind table.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using MonoPoker.Priridor.entities;
using mtt;
using Org.Json;
using Java.Lang;

namespace MonoPoker.Priridor.entity
{
	public class PlayerStructureEntity
	{
		public int rank { get; set; }
		public string playername { get; set; }
		public string chips { get; set; }
	}

	/// <summary>
	/// Derives from Java.Lang.Object, so instances can be passed to Android APIs that expect a Java
	/// object, which PlayerStructureEntity, with the same first three members, cannot.
	/// </summary>
	public class PlayerRegisteredEntity : Java.Lang.Object
	{
		public int rank { get; set; }
		public string playername { get; set; }
		public string chips { get; set; }
		public int bountycnt { get; set; }
        public int bountyAmt { get; set; }
        public int RentryCount { get; set; }
        public bool IsRenterTourny { get; set; }
	}

	public class PlacesPaidEntity
	{
		public string rank { get; set; }
		public string chips { get; set; }
	}

	public class PrizeSummaryEntity
	{
		public int rank { get; set; }
		public string playername { get; set; }
		public double prize { get; set; }
	}

	public class BlindStructureListEntity
	{
		public int level { get; set; }
		public int sb { get; set; }
		public int bb { get; set; }
		public int ante { get; set; }
		public string bn { get; set; }
		public bool highlight { get; set; }
	}

	public class BlindStructure
	{
		public string blindType { get; set; }
		public List<BlindStructureListEntity> blindStructure { get; set; }
	}

	/// <summary>
	/// Adds the blind table and an encryptionEnabled flag to the members inherited from
	/// commonresponse.
	/// </summary>
	public class BlindStructureEntity:commonresponse
	{
		public BlindStructure data { get; set; }
		public bool encryptionEnabled { get; set; }
	}
	public class GameRoomListEntity
		{
			public int roomid { get; set; }
			public int player { get; set; }
			public int minchips { get; set; }
			public int maxchips { get; set; }
		public string watch { get; set; }
		/// <summary>
		/// Typed System.Array, so elements come back as object and have to be cast; the element
		/// type is not fixed here.
		/// </summary>
		public System.Array Players { get; set; }
	}
	public class MttStatusEntity
	{
		public string Status { get; set; }
		public string RoomName { get; set; }
		public bool Reg { get; set; }
	}
	public class MttAccountEntity
	{
		public string RoomName { get; set; }
		public bool Reg { get; set; }
	}

	public class MttRanksEntity
	{
		public string RoomName { get; set; }
		public MttRankInfo MttRankinfo { get; set; }
	}

	public class MttInfoEntity
	{
		public string RoomName { get; set; }
		public MttInfo Mttinfo { get; set; }

	}

	public class MttPrizeEntity
	{
		public MttPrizeInfo MttPrizeinfo { get; set; }
		public MttRangeInfo MttRangeInfo { get; set; }
		public string RoomName { get; set; }
		public System.Collections.Generic.List<string> BountyDataInfo { get; set; }
		/// <summary>
		/// Maps a string key to a long amount, while the totals below are ints, so moving a pool
		/// value into them needs an explicit narrowing cast.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, long> PrizePool { get; set; }
        public int winnerCount { get; set; }
        public int totalPoolAmt { get; set; }
        public int totalRegAmt { get; set; }
        public int totalBountyAmt { get; set; }

    }

	public class MttRebuyInfoEntity
	{
		public int RebuyDone { get; set; }
		public int AddOnDone { get; set; }
		public string RoomName { get; set; }

	}

	public class MttTablesEntity
	{
		public mtt.MttTableInfo MttTablesinfo { get; set; }
		public string RoomName { get; set; }
	}

	public class MttDisableEntity
	{
		public string RoomName { get; set; }
		public string Message { get; set; }
		public bool Disable { get; set; }
	}

	/// <summary>
	/// MttRebuyEntity, MttResponseEntity and MttRegEntity declare identical members but are
	/// distinct types, so an instance of one cannot be assigned to another.
	/// </summary>
	public class MttRebuyEntity
	{
		public string Message { get; set; }
		public bool Reg { get; set; }
		public int Code { get; set; }
		public string RoomName { get; set; }
	}


	public class MttResponseEntity
	{
		public string Message { get; set; }
		public bool Reg { get; set; }
		public int Code { get; set; }
		public string RoomName { get; set; }
	}
	public class MttRegEntity
	{
		public string Message { get; set; }
		public bool Reg { get; set; }
		public int Code { get; set; }
		public string RoomName { get; set; }
	}

	public class MttSpecificBountyPlayersInfoEntity
	{
		public mtt.MttSpecificBountyPlayersInfo MttSpecificBountyPlayerInfo { get; set; }
	}

	public class MttFinalAddonStartEntity
	{
		public int timeLeft { get; set; }
		public string RoomName { get; set; }
	}
}
