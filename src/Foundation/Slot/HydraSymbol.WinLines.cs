namespace RENNOTIA.Foundation.Slot
{
	public partial class HydraSymbol
	{
		/// <summary>
		/// Symbol ids a game's cheats pick for a winning line.
		/// </summary>
		public static class WinLines
		{
			/// <summary>
			/// In the order of the Dragon's Fire overlay cheat ("OFF", "Orange", "Green", "Purple",
			/// "Castle" (the ring, reel 5 only), "Blank" (the multiplier)).
			/// </summary>
			public enum IDs
			{
				None,
				Orange_Dragon,
				Green_Dragon,
				Purple_Dragon,
				J_Ring,
				Multiplier
			}
		}
	}
}
