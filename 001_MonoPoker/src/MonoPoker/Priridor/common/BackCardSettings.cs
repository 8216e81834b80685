namespace MonoPoker.Priridor.common
{
	/// <summary>
	/// Index of the card back choice, starting at 0.
	/// </summary>
	public enum BackCardSettings
	{
		BCard1 = 0, //boston blue,
		BCard2, //carrera red,
		BCard3, //jaguar green,
		BCard4  //vogue gold
	}
}
