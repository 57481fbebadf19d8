namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	public partial class DeviliciousAssetMap
	{
		/// <summary>
		/// Coordinate slots used by the bonus game states (the COORDS_ numbers): the reel area.
		/// </summary>
		public enum CoordsEvents
		{
			REELS_RECT = DeviliciousSlotEnums.COORDS_Game_Screen
		}
	}
}
