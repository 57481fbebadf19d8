namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD
{
	/// <summary>
	/// The art shared by the portrait OIP games ("OriginalIPPortrait.unity3d"): the main-area
	/// celebration particles, one per celebration level (big, mega, sensational, epic).
	/// </summary>
	public class OriginalIPPortraitAssetMap : AssetMap
	{
		public PhantomParticleSystem particle_Celebration1;
		public PhantomParticleSystem particle_Celebration2;
		public PhantomParticleSystem particle_Celebration3;
		public PhantomParticleSystem particle_Celebration4;

		public OriginalIPPortraitAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			particle_Celebration1 = GetParticleSystem("Celebration1");
			particle_Celebration2 = GetParticleSystem("Celebration2");
			particle_Celebration3 = GetParticleSystem("Celebration3");
			particle_Celebration4 = GetParticleSystem("Celebration4");
		}
	}
}
