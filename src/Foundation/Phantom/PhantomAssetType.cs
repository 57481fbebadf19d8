namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The kinds of asset a sprite can be made from, as ids callers switch on.
	/// </summary>
	public static class PhantomAssetType
	{
		public const int Sprite = 0;
		public const int AECompAnimating = 1;
		public const int Particle = 2;
		public const int Font = 3;
		public const int Movie = 4;
	}
}
