namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays
{
	/// <summary>
	/// Sounds shared by the exploding pays slots, from the same bundle as
	/// HydraExplodingPaysGraphicsAssetMap: wild activations, impacts, sparkles, multiplier levels
	/// and the "you are" celebration calls. Every field stays null until InitializeAssets runs.
	/// </summary>
	public class HydraExplodingPaysSoundsAssetMap : AssetMap
	{
		/// <summary>
		/// HydraExplodingPaysCelebrations plays one "you are" call per celebration level and
		/// needs at least five.
		/// </summary>
		private const int _YOU_ARE_COUNT = 5;

		private const int _IMPACT_HIT_COUNT = 3;

		private const int _SPARKLE_FX_COUNT = 3;

		private const int _MULTIPLIER_LEVEL_COUNT = 5;

		public PhantomSample pSample_Coin_flies1;
		public PhantomSample pSample_ExplodingWildFX;
		public PhantomSample pSample_ShockFXShort;
		public PhantomSample pSample_ShockingWildLaserHit2_FasterAttack;
		public PhantomSample pSample_VibrationFXLow2;

		public PhantomSample[] pSample_MultiplierLevels;
		public PhantomSample[] pSample_YouAreSounds;
		public PhantomSample[] pSamples_ImpactHits;
		public PhantomSample[] pSamples_SparkleFX;

		public HydraExplodingPaysSoundsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pSample_Coin_flies1 = GetPhantomSample("Coin_flies1", true);
			pSample_ExplodingWildFX = GetPhantomSample("ExplodingWildFX", true);
			pSample_ShockFXShort = GetPhantomSample("ShockFXShort", true);
			pSample_ShockingWildLaserHit2_FasterAttack = GetPhantomSample("ShockingWildLaserHit2_FasterAttack", true);
			pSample_VibrationFXLow2 = GetPhantomSample("VibrationFXLow2", true);

			// Numbered from 1 in the bundle, stored from index 0.
			pSample_MultiplierLevels = GetNumberedSamples("MultiplierLevel", _MULTIPLIER_LEVEL_COUNT);
			pSample_YouAreSounds = GetNumberedSamples("YouAre", _YOU_ARE_COUNT);
			pSamples_ImpactHits = GetNumberedSamples("ImpactHit", _IMPACT_HIT_COUNT);
			pSamples_SparkleFX = GetNumberedSamples("SparkleFX", _SPARKLE_FX_COUNT);
		}

		private PhantomSample[] GetNumberedSamples(string sName, int iCount)
		{
			PhantomSample[] samples = new PhantomSample[iCount];
			for (int i = 0; i < samples.Length; i++)
			{
				samples[i] = GetPhantomSample(sName + (i + 1), true);
			}
			return samples;
		}
	}
}
