namespace RENNOTIA
{
	/// <summary>
	/// Slot game ids with a meaning of their own rather than a game.
	/// </summary>
	public class SGSlotGameBaseDefinitions
	{
		/// <summary>
		/// None (0) is no game: the definitions list skips it.
		/// </summary>
		public enum InternalDefinitions
		{
			None = 0
		}
	}
}
