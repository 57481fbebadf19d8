namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014
{
	/// <summary>
	/// The shared assets of the 2014 games (bundle OriginalIPBaseSlimmed.unity3d) that
	/// OriginalIPSlotGame2014 reads: its coordinates, the celebration particles of the win meter
	/// (levels 4 to 9) and main area (levels 6 to 9), and a celebration texture for levels 6 to 9.
	/// The names are those the 2015 map (OriginalIP2015AssetMap) gives the same assets.
	/// </summary>
	public class OriginalIP2014AssetMap : AssetMap
	{
		public CoordLoader coordLoader_OIP;
		public PhantomParticleSystem[] pParticle_MainAreaCelebrations;
		public PhantomParticleSystem[] pParticle_WinMeterCelebrations;
		public PhantomTexture[] pTexture_CelebrationAnims;

		public OriginalIP2014AssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			coordLoader_OIP = GetCoordLoader("OriginalIPBaseCoords");

			pParticle_MainAreaCelebrations = new PhantomParticleSystem[10];
			pParticle_WinMeterCelebrations = new PhantomParticleSystem[10];
			pTexture_CelebrationAnims = new PhantomTexture[10];
			for (int i = 6; i <= 9; i++)
			{
				pParticle_MainAreaCelebrations[i] = GetParticleSystem("CelebrationLevel" + (i - 3));
				pTexture_CelebrationAnims[i] = GetPhantomTextureFromJSON("Label" + (i - 5) + "Anim_00");
			}
			pParticle_WinMeterCelebrations[4] = GetParticleSystem("CelebrationWinMeter1");
			pParticle_WinMeterCelebrations[5] = GetParticleSystem("CelebrationWinMeter2").Clone();
			pParticle_WinMeterCelebrations[6] = GetParticleSystem("CelebrationWinMeter2");
			pParticle_WinMeterCelebrations[7] = GetParticleSystem("CelebrationWinMeter3");
			pParticle_WinMeterCelebrations[8] = GetParticleSystem("CelebrationWinMeter3").Clone();
			pParticle_WinMeterCelebrations[9] = GetParticleSystem("CelebrationWinMeter3").Clone();
		}
	}
}
