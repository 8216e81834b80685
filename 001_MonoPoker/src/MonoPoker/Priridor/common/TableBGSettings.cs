namespace MonoPoker.Priridor.common
{
	/// <summary>
	/// Index of the table felt, starting at 0.
	/// </summary>
	public enum TableBGSettings
	{
		table_1 = 0 ,/*robins blue */
		table_2 /*classic Green*/,
		table_3 /*clay Red*/,
		table_4 /*gold Ivy*/,
	}
}
