/*********************************************
 * 
 * Hydra Engine Asset Map
 * 
 * NOTE: This file was generated automatically by Phantom Assets. To change the
 * code here, please edit this file's .pasmap2 file.
 *
 */

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak
{
/// <summary>
/// Hydra reel slot game asset map 1.0
/// </summary>
public class HydraSpinStreak5x3AssetMap : AssetMap {

	// Phantom Tile Maps
	public PhantomTileMap pTileMap_Logo;
	
	// Phantom Samples for Respin Audio
	public PhantomSample[] pSamples_Respins = new PhantomSample[6];

	// Coord Loader Variables
	public CoordLoader coordLoader_SS5X3;

	// Phantom Samples
	public PhantomSample pSample_dhf_symbollock = new PhantomSample();
	public PhantomSample pSample_respin1 = new PhantomSample();
	public PhantomSample pSample_respin2 = new PhantomSample();
	public PhantomSample pSample_respin3 = new PhantomSample();
	public PhantomSample pSample_respin4 = new PhantomSample();
	public PhantomSample pSample_respin5 = new PhantomSample();
	public PhantomSample pSample_respin6 = new PhantomSample();

	/// <summary>
	/// Constructor for HydraSpinStreak5x3AssetMap.
	/// </summary>
	public HydraSpinStreak5x3AssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : 
			base(pBundle, stageWidth, stageHeight, true)
	{
	}
	
	/// <summary>
	/// Map out all of the assets for this asset bundle
	/// </summary>
	protected override void InitializeAssets()
	{
		// Retrieve Tile Maps
		int i;
		// Builds 19 tile names with a two-digit suffix: indices 0 to 8 give "SpinningStreak_01" to
		// "SpinningStreak_09", and index 9 onward gives "SpinningStreak_10" to
		// "SpinningStreak_19".
		string[] tileMapDataNames = new string[19];
		for (i = 0; i < tileMapDataNames.Length; i++) {
			if (i < 9) {
				tileMapDataNames[i] = "SpinningStreak_0" + (i + 1);
			} else {
				tileMapDataNames[i] = "SpinningStreak_" + (i + 1);
			}
		}
		pTileMap_Logo = GetPhantomTileMap(tileMapDataNames);
		
		// Retrieve Phanom Samples (Audio)
		pSample_dhf_symbollock = GetPhantomSample("dhf_symbollock", true);
		// Each sample is fetched into its named field first, because the array below is filled
		// from these fields and would hold only the placeholder instances if this step came later.
		pSample_respin1 = GetPhantomSample("respin1", true);
		pSample_respin2 = GetPhantomSample("respin2", true);
		pSample_respin3 = GetPhantomSample("respin3", true);
		pSample_respin4 = GetPhantomSample("respin4", true);
		pSample_respin5 = GetPhantomSample("respin5", true);
		pSample_respin6 = GetPhantomSample("respin6", true);
		
		// Assign audio samples into array for easier management
		pSamples_Respins[0] = pSample_respin1;
		// Array slot n holds respin sound n+1, so PlayRespinSound can index by respin count; the
		// array length of 6 must match the number of samples.
		pSamples_Respins[1] = pSample_respin2;
		pSamples_Respins[2] = pSample_respin3;
		pSamples_Respins[3] = pSample_respin4;
		pSamples_Respins[4] = pSample_respin5;
		pSamples_Respins[5] = pSample_respin6;
		
		// Retrieve Coord Loaders
		coordLoader_SS5X3 = GetCoordLoader("Hydra5x3SpinningStreakUnity_ScreenCoords");
	}
}
}
