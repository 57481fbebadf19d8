namespace RENNOTIA.Foundation.Slot.Hydra.GPlus
{
	/// <summary>
	/// The sounds shared by the GPlus games ("HydraGPlusSounds.unity3d").
	/// </summary>
	public class HydraGPlusSoundAssetMap : AssetMap
	{
		public PhantomSample pSample_GPLUSBigWin;
		public PhantomSample pSample_GPLUSSymbolTransition;

		/// <summary>
		/// Indexed by the number of bangups or stingers awarded; stingers 0 to 2 are never loaded
		/// and stay null.
		/// </summary>
		public PhantomSample[] pSample_BangUps			= new PhantomSample[19];
		public PhantomSample[] pSample_Stingers			= new PhantomSample[19];
		public PhantomSample[] pSamples_StoryboardMusic	= new PhantomSample[9];

		public HydraGPlusSoundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			for(int i = 0; i < 19; i++)
			{
				pSample_BangUps[i] = GetPhantomSample("bang" + (i + 1), true);
				if(i >= 3)
				{
					pSample_Stingers[i] = GetPhantomSample("stinger" + (i + 1), true);
				}
			}
			for(int i = 0; i < 9; i++)
			{
				pSamples_StoryboardMusic[i] = GetPhantomSample("reelspin" + (i + 1), true);
			}
			pSample_GPLUSBigWin				= GetPhantomSample("BigWin2", true);
			pSample_GPLUSSymbolTransition	= GetPhantomSample("SymbolTransition", true);
		}
	}
}
