namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The kinds of asset a sprite can be made from, as ids callers switch on. The values are those
	/// the games pass as plain numbers (YahtzeeShakeItSlotEnums.ASSET_AECOMP 0, ASSET_PARTICLE 1,
	/// ASSET_TEXTURE 2, ASSET_MOVIE 3, ASSET_FONT 4).
	/// </summary>
	public static class PhantomAssetType
	{
		public const int AECompAnimating = 0;
		public const int Particle = 1;
		public const int Sprite = 2;
		public const int Movie = 3;
		public const int Font = 4;
	}
}
