namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
	/// <summary>
	/// Coordinate ids the wheel bonus looks up in the game's coordinate file (cl_PP); the ids are
	/// those of PeekaBooPixieHDEnums.COORDS_*.
	/// </summary>
	public static class Componets
	{
		/// <summary>
		/// The wheel reel's rect: the wheel spin rect (the wheel segments take their size from the
		/// wood rect, id 13).
		/// </summary>
		public const int WHEEL = PeekaBooPixieHDEnums.COORDS_Wheel_Spin_Rect;

		/// <summary>
		/// The tally text sits on the congratulations tally rect, as the base game's tally text
		/// does (id 12).
		/// </summary>
		public const int WHEEL_TALLY_TEXT = PeekaBooPixieHDEnums.COORDS_Congratulations_Tally_Rect;
	}
}
