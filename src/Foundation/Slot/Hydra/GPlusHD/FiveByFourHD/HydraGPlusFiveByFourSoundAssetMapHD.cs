/*
 * Loads the 5x4 sound samples: two big-win tier samples, four anticipation samples indexed by
 * bonus count minus one, and five trigger samples, one per reel.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD
{
    public class HydraGPlusFiveByFourSoundAssetMapHD : AssetMap
    {
		public PhantomSample pSample_SuperBigWin;
		public PhantomSample pSample_MegaBigWin;
		
		public PhantomSample[] pSample_Trigs = new PhantomSample[5];
		public PhantomSample[] pSample_Anticipations = new PhantomSample[4];
		
		public HydraGPlusFiveByFourSoundAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}
		
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			pSample_SuperBigWin = GetPhantomSample("GPLUS5X4GPlusMechSuperBigWin", true);
			pSample_MegaBigWin = GetPhantomSample("GPLUS5X4MEGA_BIG_WIN", true);
			
			for (int i = 0; i < 4; i++)
			{
				pSample_Anticipations[i] = GetPhantomSample("GPLUS5X4Anticipation" + (i+1).ToString(), true);
			}
			for (int i=0; i < 5; i++) 
			{
				pSample_Trigs[i] = GetPhantomSample("Trigger" + (i+1).ToString(), true);
			}
		}
	}
}
