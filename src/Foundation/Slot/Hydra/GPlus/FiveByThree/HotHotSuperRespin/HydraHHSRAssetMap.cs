/*
 * Loads the graphics, frame animations and sounds that the game's reels, Flamey character, fire
 * meters, bonus hits and big win use, and holds them in public fields for other classes to read.
 * The constructor only forwards to AssetMap. The InitializeAssets override does the work in a
 * fixed order. It fetches single JSON textures, then builds numbered frame-name lists and turns
 * each list into a tile map. It then wraps those tile maps in AnimatingTileMap players at fixed
 * frame rates, and last loads the samples and the screen coordinate loader.
 */
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
    public class HydraHHSRAssetMap : AssetMap
    {
    	public PhantomTexture pTexture_BSDash;
    	public PhantomTexture pTexture_FSDash;
    	public PhantomTexture pTexture_TransitionText;
    	public PhantomTexture pTexture_WinText;

    	public PhantomTileMap pTileMap_BigWin;
    	public PhantomTileMap pTileMap_FireMeterLeft;
    	public PhantomTileMap pTileMap_FireMeterRight;
    	public PhantomTileMap pTileMap_FlameyAppears;
    	public PhantomTileMap pTileMap_FlameyIdle;
    	public PhantomTileMap pTileMap_FlameyRun;
    	public PhantomTileMap pTileMap_SymbolSpark;
    	public PhantomTileMap pTileMap_Transition;

    	public AnimatingTileMap pAnimTileMap_BigWin;
    	public AnimatingTileMap pAnimTileMap_FireMeterLeft;
    	public AnimatingTileMap pAnimTileMap_FireMeterRight;

    	/// <summary>
    	/// Assigned at the end of InitializeAssets from the HHSR_UnityScreenCoords asset, and null
    	/// until then.
    	/// </summary>
    	public CoordLoader cl_HHSR;

    	/// <summary>
    	/// The arrays are allocated at their final sizes, but every slot stays null until
    	/// InitializeAssets fills it.
    	/// </summary>
    	public PhantomTexture[] pTextures_HelpButton = new PhantomTexture[4];
    	public PhantomTileMap[] pTileMaps_BonusHit = new PhantomTileMap[3];
    	/// <summary>
    	/// Slot 0 holds the FireReels4 frames and slot 3 holds the FireReels1 frames, because the
    	/// lists are stored in reverse order when they are loaded.
    	/// </summary>
    	public PhantomTileMap[] pTileMaps_FireReels = new PhantomTileMap[4];
    	/// <summary>
    	/// Indexed by HydraHHSRSlotEnums.FLAMEY_APPEARS, FLAMEY_IDLE and FLAMEY_RUN, which are 0 to
    	/// 2.
    	/// </summary>
    	public AnimatingTileMap[] pAnimTileMaps_FlameyAnimations = new AnimatingTileMap[3];
    	public AnimatingTileMap[] pAnimTileMaps_FlameReels = new AnimatingTileMap[4];
    	public AnimatingTileMap[] pAnimTileMaps_BonusHit = new AnimatingTileMap[3];

    	public PhantomSample[] pSamples_BonusTriggers = new PhantomSample[3];
    	public PhantomSample[] pSamples_LockableLandingSound = new PhantomSample[4];

    	/// <summary>
    	/// These instances give each field a non-null value before loading, and InitializeAssets
    	/// overwrites each one with the result of GetPhantomSample.
    	/// </summary>
    	public PhantomSample pSample_Anticipation_Enhanced = new PhantomSample();
    	public PhantomSample pSample_Anticipation_Enhanced_End = new PhantomSample();
    	public PhantomSample pSample_CharacterFlame = new PhantomSample();
    	public PhantomSample pSample_CharacterSpinv5 = new PhantomSample();
    	public PhantomSample pSample_FlameForReel2_5 = new PhantomSample();
    	public PhantomSample pSample_FreespinReelStop = new PhantomSample();
    	public PhantomSample pSample_hhp_douse1 = new PhantomSample();
    	public PhantomSample pSample_hhp_poof = new PhantomSample();
    	public PhantomSample pSample_hhp_respin = new PhantomSample();
    	public PhantomSample pSample_HHSR_RESPIN_05_sec = new PhantomSample();
    	public PhantomSample pSample_HHSR_RESPIN_11_sec = new PhantomSample();
    	public PhantomSample pSample_HHSR_RESPIN_16_sec = new PhantomSample();
    	public PhantomSample pSample_HHSR_RESPIN_END = new PhantomSample();
    	public PhantomSample pSample_WILD_ANIMATIONv2 = new PhantomSample();

    	public HydraHHSRAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
    		   : base(pBundle, stageWidth, stageHeight, true)
    	{}


    	protected override void InitializeAssets()
    	{

    		//JSON textures
    		pTextures_HelpButton[0] = GetPhantomTextureFromJSON("HelpButton_01", 1280, 720); //Credits
    		pTextures_HelpButton[1] = GetPhantomTextureFromJSON("HelpButton_01", 1280, 720); //Rules
    		pTextures_HelpButton[2] = GetPhantomTextureFromJSON("HelpButton_02", 1280, 720); //Playlines
    		pTextures_HelpButton[3] = GetPhantomTextureFromJSON("HelpButton_03", 1280, 720); //Pays

    		pTexture_BSDash = GetPhantomTextureFromJSON("BSDash", 1280, 720);
    		pTexture_FSDash = GetPhantomTextureFromJSON("FSDash", 1280, 720);
    		pTexture_TransitionText = GetPhantomTextureFromJSON("TransitionText", 1280, 720);
    		pTexture_WinText = GetPhantomTextureFromJSON("WinText", 1280, 720);

    		//Texture files
    		int i;

    		// Each array length is the frame count of its sequence, and the loops below fill in
    		// the names. Changing a length therefore changes which frame files are requested.
    		string[] BigWin = new string[23];
    		string[] BonusHit1 = new string[12];
    		string[] BonusHit2 = new string[12];
    		string[] BonusHit3 = new string[12];
    		string[] FireMeterLeft = new string[9];
    		string[] FireMeterRight = new string[9];
    		string[] FireReels4 = new string[18];
    		string[] FireReels3 = new string[18];
    		string[] FireReels2 = new string[18];
    		string[] FireReels1 = new string[18];
    		string[] FlameyAppears = new string[17];
    		string[] FlameyIdle = new string[12];
    		string[] FlameyRun = new string[8];
    		string[] SymbolSpark = new string[12];
    		string[] Transition = new string[13];

    		//Big Win
    		for (i = 0; i < BigWin.Length; i++)
    		{
    			// Frame numbers start at 1 and are padded to two digits. For example, i = 0 gives
    			// BigWin_01, i = 8 gives BigWin_09, i = 9 gives BigWin_10, and i = 22 gives the
    			// last name, BigWin_23. The same rule is repeated for every sequence below.
    			if (i < 9)
    				BigWin[i] = "BigWin_0" + (i + 1);

    			else
    				BigWin[i] = "BigWin_" + (i + 1);
    		}

    		//Bonus Hit 1
    		for (i = 0; i < BonusHit1.Length; i++)
    		{
    			if (i < 9)
    				BonusHit1[i] = "BonusHit1_0" + (i + 1);

    			else
    				BonusHit1[i] = "BonusHit1_" + (i + 1);
    		}

    		//Bonus Hit 2
    		for (i = 0; i < BonusHit2.Length; i++)
    		{
    			if (i < 9)
    				BonusHit2[i] = "BonusHit2_0" + (i + 1);

    			else
    				BonusHit2[i] = "BonusHit2_" + (i + 1);
    		}

    		//Bonus Hit 3
    		for (i = 0; i < BonusHit3.Length; i++)
    		{
    			if (i < 9)
    				BonusHit3[i] = "BonusHit3_0" + (i + 1);

    			else
    				BonusHit3[i] = "BonusHit3_" + (i + 1);
    		}

    		//Fire Meter Left
    		for (i = 0; i < FireMeterLeft.Length; i++)
    		{
    			if (i < 9)
    				FireMeterLeft[i] = "FireMeterLeft_0" + (i + 1);

    			else
    				FireMeterLeft[i] = "FireMeterLeft_" + (i + 1);
    		}

    		//Fire Meter Right
    		for (i = 0; i < FireMeterRight.Length; i++)
    		{
    			// With nine frames, i runs from 0 to 8, so every name comes from the padded
    			// branch: FireMeterRight_01 to FireMeterRight_09.
    			if (i < 9)
    				FireMeterRight[i] = "FireMeterRight_0" + (i + 1);

    			else
    				FireMeterRight[i] = "FireMeterRight_0" + (i + 1);
    		}

    		//Fire Reels 4
    		for (i = 0; i < FireReels4.Length; i++)
    		{
    			if (i < 9)
    				FireReels4[i] = "FireReels4_0" + (i + 1);

    			else
    				FireReels4[i] = "FireReels4_" + (i + 1);
    		}

    		//Fire Reels 3
    		for (i = 0; i < FireReels3.Length; i++)
    		{
    			if (i < 9)
    				FireReels3[i] = "FireReels3_0" + (i + 1);

    			else
    				FireReels3[i] = "FireReels3_" + (i + 1);
    		}

    		//Fire Reels 2
    		for (i = 0; i < FireReels2.Length; i++)
    		{
    			if (i < 9)
    				FireReels2[i] = "FireReels2_0" + (i + 1);

    			else
    				FireReels2[i] = "FireReels2_" + (i + 1);
    		}

    		//Fire Reels 1
    		for (i = 0; i < FireReels1.Length; i++)
    		{
    			if (i < 9)
    				FireReels1[i] = "FireReels1_0" + (i + 1);

    			else
    				FireReels1[i] = "FireReels1_" + (i + 1);
    		}

    		//Flamey Appears
    		for (i = 0; i < FlameyAppears.Length; i++)
    		{
    			if (i < 9)
    				FlameyAppears[i] = "FlameyAppears_0" + (i + 1);

    			else
    				FlameyAppears[i] = "FlameyAppears_" + (i + 1);

    		}

    		//Flamey Idle
    		for (i = 0; i < FlameyIdle.Length; i++)
    		{
    			if (i < 9)
    				FlameyIdle[i] = "FlameyIdle_0" + (i + 1);

    			else
    				FlameyIdle[i] = "FlameyIdle_" + (i + 1);
    		}

    		//Flamey Run
    		for (i = 0; i < FlameyRun.Length; i++)
    		{
    			if (i < 9)
    				FlameyRun[i] = "FlameyRun_0" + (i + 1);

    			else
    				FlameyRun[i] = "FlameyRun_" + (i + 1);
    		}

    		//Symbol Spark
    		for (i = 0; i < SymbolSpark.Length; i++)
    		{
    			if (i < 9)
    				SymbolSpark[i] = "SymbolSpark_0" + (i + 1);

    			else
    				SymbolSpark[i] = "SymbolSpark_" + (i + 1);
    		}

    		//Transition
    		for (i = 0; i < Transition.Length; i++)
    		{
    			if (i < 9)
    				Transition[i] = "Transition_0" + (i + 1);

    			else
    				Transition[i] = "Transition_" + (i + 1);
    		}

    		// The tile maps must exist before the AnimatingTileMaps below are created, because
    		// those read these maps and their tile counts.
    		pTileMaps_BonusHit[0] = GetPhantomTileMap(BonusHit1);
    		pTileMaps_BonusHit[1] = GetPhantomTileMap(BonusHit2);
    		pTileMaps_BonusHit[2] = GetPhantomTileMap(BonusHit3);
    		// The reversed order is deliberate and must match what readers of pTileMaps_FireReels
    		// and pAnimTileMaps_FlameReels expect per index.
    		pTileMaps_FireReels[0] = GetPhantomTileMap(FireReels4);
    		pTileMaps_FireReels[1] = GetPhantomTileMap(FireReels3);
    		pTileMaps_FireReels[2] = GetPhantomTileMap(FireReels2);
    		pTileMaps_FireReels[3] = GetPhantomTileMap(FireReels1);

    		pTileMap_BigWin = GetPhantomTileMap(BigWin);
    		pTileMap_FireMeterLeft = GetPhantomTileMap(FireMeterLeft);
    		pTileMap_FireMeterRight = GetPhantomTileMap(FireMeterRight);
    		pTileMap_FlameyAppears = GetPhantomTileMap(FlameyAppears);
    		pTileMap_FlameyIdle = GetPhantomTileMap(FlameyIdle);
    		pTileMap_FlameyRun = GetPhantomTileMap(FlameyRun);
    		pTileMap_SymbolSpark = GetPhantomTileMap(SymbolSpark);
    		pTileMap_Transition = GetPhantomTileMap(Transition);


    		// The last tile comes from the constant FIRE_FRAME_TILE_COUNT - 1, which is 16, not
    		// from GetNumTiles. Each fire-reel animation therefore plays tiles 0 to 16 whatever
    		// the map holds. The loop bound of 4 matches the array size.
    		for (i = 0; i < 4; i++)
    			pAnimTileMaps_FlameReels[i] = new AnimatingTileMap(pTileMaps_FireReels[i], 0, HydraHHSRSlotEnums.FIRE_FRAME_TILE_COUNT - 1, 16.0f, false);

    		// Each bonus-hit animation spans every tile of its map. For example, 12 frame names
    		// give tiles 0 to 11, played at 16 frames per second.
    		for (i = 0; i < HydraHHSRSlotEnums.BONUS_REELS_COUNT; i++)
    			pAnimTileMaps_BonusHit[i] = new AnimatingTileMap(pTileMaps_BonusHit[i], 0, pTileMaps_BonusHit[i].GetNumTiles() - 1, 16.0f, false);

    		pAnimTileMaps_FlameyAnimations[HydraHHSRSlotEnums.FLAMEY_APPEARS] = new AnimatingTileMap(pTileMap_FlameyAppears, 0, pTileMap_FlameyAppears.GetNumTiles() - 1, 16.0f, false);
    		// The idle animation and both fire meters leave out the trailing false argument that
    		// the other animations pass, so they take the constructor's default for it.
    		pAnimTileMaps_FlameyAnimations[HydraHHSRSlotEnums.FLAMEY_IDLE] = new AnimatingTileMap(pTileMap_FlameyIdle, 0, pTileMap_FlameyIdle.GetNumTiles() - 1, 16.0f);
    		pAnimTileMaps_FlameyAnimations[HydraHHSRSlotEnums.FLAMEY_RUN] = new AnimatingTileMap(pTileMap_FlameyRun, 0, pTileMap_FlameyRun.GetNumTiles() - 1, 16.0f, false);
    		// The big win runs at 12 frames per second, while every other animation here runs at
    		// 16.
    		pAnimTileMap_BigWin = new AnimatingTileMap(pTileMap_BigWin, 0, pTileMap_BigWin.GetNumTiles() - 1, 12.0f, false);
    		pAnimTileMap_FireMeterLeft = new AnimatingTileMap(pTileMap_FireMeterLeft, 0, pTileMap_FireMeterLeft.GetNumTiles() - 1, 16.0f);
    		pAnimTileMap_FireMeterRight = new AnimatingTileMap(pTileMap_FireMeterRight, 0, pTileMap_FireMeterRight.GetNumTiles() - 1, 16.0f);

    		pSamples_BonusTriggers[0] = GetPhantomSample("BonusTrigger1v2", true);
    		pSamples_BonusTriggers[1] = GetPhantomSample("BonusTrigger2v2", true);
    		pSamples_BonusTriggers[2] = GetPhantomSample("BonusTrigger3v2", true);

    		pSamples_LockableLandingSound[0] = GetPhantomSample("HHSR_KING_CLUMP_HIT_1", true);
    		pSamples_LockableLandingSound[1] = GetPhantomSample("HHSR_KING_CLUMP_HIT_2", true);
    		pSamples_LockableLandingSound[2] = GetPhantomSample("HHSR_KING_CLUMP_HIT_3", true);
    		pSamples_LockableLandingSound[3] = GetPhantomSample("HHSR_KING_CLUMP_HIT_4", true);

    		pSample_Anticipation_Enhanced = GetPhantomSample("Anticipation_Enhanced", true);
    		pSample_Anticipation_Enhanced_End = GetPhantomSample("Anticipation_Enhanced_End", true);
    		pSample_CharacterFlame = GetPhantomSample("CharacterFlame", true);
    		pSample_CharacterSpinv5 = GetPhantomSample("CharacterSpinv5", true);
    		// The asset name contains a hyphen, FlameForReel2-5, which the field name replaces
    		// with an underscore.
    		pSample_FlameForReel2_5 = GetPhantomSample("FlameForReel2-5", true);
    		pSample_FreespinReelStop = GetPhantomSample("FreespinReelStop", true);
    		pSample_hhp_douse1 = GetPhantomSample("hhp_douse1", true);
    		pSample_hhp_poof = GetPhantomSample("hhp_poof", true);
    		pSample_hhp_respin = GetPhantomSample("hhp_respin", true);
    		pSample_HHSR_RESPIN_05_sec = GetPhantomSample("HHSR_RESPIN_05_sec", true);
    		pSample_HHSR_RESPIN_11_sec = GetPhantomSample("HHSR_RESPIN_11_sec", true);
    		pSample_HHSR_RESPIN_16_sec = GetPhantomSample("HHSR_RESPIN_16_sec", true);
    		pSample_HHSR_RESPIN_END = GetPhantomSample("HHSR_RESPIN_END", true);
    		pSample_WILD_ANIMATIONv2 = GetPhantomSample("WILD_ANIMATIONv2", true);

    		// Anything that reads screen coordinates through cl_HHSR needs InitializeAssets to
    		// have run first.
    		cl_HHSR = GetCoordLoader("HHSR_UnityScreenCoords");

    	}

    }
}
