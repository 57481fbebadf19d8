namespace RENNOTIA.Foundation.Slot.Hydra.SuperCharged
{
	/// <summary>
	/// Sounds of the Super Charged Reels feature (bundle "HydraSuperChargedReels.unity3d"): activation,
	/// spin hit, meter increase and the five multiplier triggers.
	/// Every field stays null until InitializeAssets runs; asset names follow the field names
	/// without their type prefix.
	/// </summary>
	public class HydraSuperChargedReelsAssetMap : AssetMap
	{
		public PhantomSample pSample_Super_Charged_Reels_Activate_SFX;
		public PhantomSample pSample_Super_Charged_Reels_Increase_End;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_1;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_2;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_3;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_4;
		public PhantomSample pSample_Super_Charged_Reels_Multiplier_5;
		public PhantomSample pSample_Super_Charged_Reels_Spin_Hit;

		public HydraSuperChargedReelsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pSample_Super_Charged_Reels_Activate_SFX = GetPhantomSample("Super_Charged_Reels_Activate_SFX", true);
			pSample_Super_Charged_Reels_Increase_End = GetPhantomSample("Super_Charged_Reels_Increase_End", true);
			pSample_Super_Charged_Reels_Multiplier_1 = GetPhantomSample("Super_Charged_Reels_Multiplier_1", true);
			pSample_Super_Charged_Reels_Multiplier_2 = GetPhantomSample("Super_Charged_Reels_Multiplier_2", true);
			pSample_Super_Charged_Reels_Multiplier_3 = GetPhantomSample("Super_Charged_Reels_Multiplier_3", true);
			pSample_Super_Charged_Reels_Multiplier_4 = GetPhantomSample("Super_Charged_Reels_Multiplier_4", true);
			pSample_Super_Charged_Reels_Multiplier_5 = GetPhantomSample("Super_Charged_Reels_Multiplier_5", true);
			pSample_Super_Charged_Reels_Spin_Hit = GetPhantomSample("Super_Charged_Reels_Spin_Hit", true);
		}
	}
}
