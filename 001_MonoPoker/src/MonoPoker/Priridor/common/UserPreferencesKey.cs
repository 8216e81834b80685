namespace MonoPoker.Priridor.common
{
	/// <summary>
	///  Stores the Key to get and Set the Users Preferences.
	/// </summary>
	public enum UserPrefrencesKey
	{
		/// <summary>
		/// Positions count up from 0; inserting a key shifts every later value.
		/// </summary>
		theme = 0,
		avtarName,
		showHandStrength,
		soundMute,
		showHandRanking,
		autoMuck,
		autoPostBB,

		//CommonPrefrences End.

		vibrateMode,
		fourColorDeck,
		seatId9Table,
		seatId6Table,
		seatId4Table,
		seatId2Table,
		seatId8Table,
		hideEmptyTables,
		hideFullTables,
		isConfigView,

		// Keys of the lobby settings as game.userPreferencesJSON sends them (by name).
		UP_SHOW_HAND_STRENGTH,
		UP_MUTE_SOUND,
		UP_VIBRATE_ENABLED,
		UP_AUTO_POST_BLIND,
		UP_AUTO_MUCK,
		UP_HIDE_EMPTY_TABLES,
		UP_HIDE_FULL_TABLES,
		UP_FOUR_COLOR_DECK
	}



	/// <summary>
	/// Explicit values 0 to 14; keep each value fixed when adding entries.
	/// </summary>
	public enum UserSettings
	{
		ITEM_ANIM_ENABLE = 0,
		EXPR_ANIM_ENABLE = 1,
		NG_IMP_INFO = 2,
		App_BIG_BLIND_ENABLE = 3,
		APP_PRE_FLOP_BUTTON1 = 4,
		APP_PRE_FLOP_BUTTON2 = 5,
		APP_PRE_FLOP_BUTTON3 = 6,
		APP_PRE_FLOP_BUTTON4 = 7,
		APP_POST_FLOP_BUTTON1 = 8,
		APP_POST_FLOP_BUTTON2 = 9,
		APP_POST_FLOP_BUTTON3 = 10,
		APP_POST_FLOP_BUTTON4 = 11,
		TABLE_OUTER_BG = 12,
		IS_FINAL_TABLE = 13,
        TABLE_BG = 14		
	}
}
