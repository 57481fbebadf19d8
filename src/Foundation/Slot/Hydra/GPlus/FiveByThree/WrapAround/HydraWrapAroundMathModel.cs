namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
	/// <summary>
	/// Math model of the wrap-around games. HydraWrapAroundSlotGame is abstract and takes its
	/// feature type from each game (GetFeatureType), so the feature types are plain ids here and
	/// the symbol a reveal turns into comes from each game's own math model.
	/// </summary>
	public abstract class HydraWrapAroundMathModel : HydraPhantomMathModel
	{
		public const int FEATURE_TYPE_EXPANDING = 0;
		public const int FEATURE_TYPE_REVEAL = 1;

		/// <summary>
		/// The symbol index the reveal symbols turn into on this spin, for the free-spin or the
		/// base reels.
		/// </summary>
		public abstract int GetRevealSymbolIndex(bool bDoingFreeSpins);
	}
}
