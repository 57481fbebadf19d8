/*
 * Loads every Far East Riches asset from one bundle into the public fields of this map. The
 * constructor only forwards the bundle and stage size, and the InitializeAssets override fills the
 * fields by name through inherited Get helpers. Two 24-slot tile map tables are built whose slot
 * order follows the SYMBOL_ numbering in FarEastRichesSlotEnums, so a symbol ID indexes its art
 * directly. Once everything is loaded, a few compositions are altered using layer indices from the
 * same enum class: particle systems go into their attach layers and two text layers are disabled.
 * The coordinate and math loaders are fetched last.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using System;


namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FarEastRiches
{
	/// <summary>
	/// Asset map.  Nullable properties (?) are optional and may not exist in the IRB (e.g. Particles or Spine).
	/// </summary>
	public class FarEastRichesAssetMap : AssetMap
	{
		// Format: [variablename] m, nullable?, automade?
		
		// math loader
		public MathLoader mathLoader_Game; // m
	
		// tilemaps
		public AnimatingTileMap[] animTileMaps_Main;  // m
		/// <summary>
		/// Free-game counterpart of animTileMaps_Main with the same 24 slots; only slots 5 to 7
		/// (SYMBOL_A to SYMBOL_C) point at FG_ art.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Free;  // m
	
		// comps
		public AnimatingAEComposition aeComp_Anticipation_AECompData;  // m
		public AnimatingAEComposition aeComp_Bkg_AECompData;  // m
		public AnimatingAEComposition aeComp_Bns_Lock_AECompData;  // m
		public AnimatingAEComposition aeComp_FG_Bkg_AECompData;  // m
		public AnimatingAEComposition aeComp_FG_Intro_Enter_AECompData;  // m
		public AnimatingAEComposition aeComp_FG_Outro_Enter_AECompData;  // m
		public AnimatingAEComposition aeComp_FG_TenXPay_AECompData;  // m
		public AnimatingAEComposition aeComp_IM_FarEastRiches_AECompData;  // m
		public AnimatingAEComposition aeComp_ReelFrame_AECompData;  // m
		public AnimatingAEComposition aeComp_Respin_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_A_Pay_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_Bns_Land_AECompData;  // m
		/// <summary>
		/// Not looked up by name: InitializeAssets fills it with a Clone of
		/// aeComp_Sym_Bns_Land_AECompData.
		/// </summary>
		public AnimatingAEComposition aeComp_Sym_Bns_Wild_Land_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_Bns_Pay_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_FullReelWild_Land_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_FullReelWild_Pay_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_FullReelWild_Trigger_AECompData;  // m
		public AnimatingAEComposition aeComp_Sym_Wild_Pay_AECompData;  // m
	
		// particles
		public PhantomParticleSystem particle_Anti; // m
		public PhantomParticleSystem particle_AntiTrail; // m
		public PhantomParticleSystem particle_A_Pay; // m
		public PhantomParticleSystem particle_Bkg_Ambient; // m
		public PhantomParticleSystem particle_Bns_Land; // m
		public PhantomParticleSystem particle_Bns_Pay; // m
		public PhantomParticleSystem particle_FG_Bkg_Ambient; // m
		public PhantomParticleSystem particle_FG_Intro; // m
		public PhantomParticleSystem particle_FullReelWild_Land; // m
		public PhantomParticleSystem particle_FullReelWild_Pay; // m
		public PhantomParticleSystem particle_FullReelWild_Trigger; // m
		public PhantomParticleSystem particle_IM_Stars; // m
		public PhantomParticleSystem particle_Lock; // m
		public PhantomParticleSystem particle_TenX; // m
		public PhantomParticleSystem particle_Wild_Pay; // m
	
		// samples
		public PhantomSample sample_FERAnticipation; // m
		public PhantomSample sample_FERBangUp; // m
		public PhantomSample sample_FERBangUpStinger; // m
		public PhantomSample sample_FERBonus; // m
		public PhantomSample sample_FERBonusIntro; // m
		public PhantomSample sample_FERBonusLoop; // m
		public PhantomSample sample_FERBonusOutro; // m
		/// <summary>
		/// Three samples loaded by a numbered-name loop in InitializeAssets; SMALL_PAY_COUNT and
		/// COUNTER_LOOP_COUNT in the enums equal the literal 3 used for this array and for the
		/// counter loop and small pay arrays.
		/// </summary>
		public PhantomSample[] samples_FERBonusTrigs; // m
		public PhantomSample[] samples_FERCounterLoops; // m
		public PhantomSample sample_FERCounterStinger; // m
		public PhantomSample sample_FERFullReelWildLand; // m
		public PhantomSample sample_FERFullReelWildMove; // m
		public PhantomSample sample_FERFullReelWildTriggered; // m
		public PhantomSample sample_FERGameIntro; // m
		public PhantomSample sample_FERLargeJackLoop; // m
		public PhantomSample sample_FERLargeJackStinger; // m
		public PhantomSample sample_FERMicroPay; // m
		public PhantomSample sample_FERRespinFeature; // m
		public PhantomSample sample_FERScrollClose; // m
		public PhantomSample sample_FERScrollOpen; // m
		public PhantomSample sample_FERSmallJackLoop; // m
		public PhantomSample sample_FERSmallJackStinger; // m
		public PhantomSample[] samples_FERSmallPays; // m
		public PhantomSample sample_FERStoryboard; // m
		public PhantomSample sample_FERStoryboardAmb; // m
		public PhantomSample sample_FERWildLock; // m
	
		// textures
		public PhantomTexture texture_BlackOverlay; // m
		public PhantomTexture texture_SymA; // m
		public PhantomTexture texture_SymB; // m
		public PhantomTexture texture_SymC; // m
		public PhantomTexture texture_SymWild; // m
	
		// fonts
		public PhantomFont font_Tally; // m
		
		/// <summary>
		/// The body sets nothing of its own; the asset fields are assigned in InitializeAssets.
		/// </summary>
		public  FarEastRichesAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base( pBundle, stageWidth, stageHeight, true )
		{
			
		}

		/// <summary>
		/// Fills the fields in a fixed order: tile maps, compositions, particles, samples,
		/// textures, font, then composition edits, coordinates and math. The edits must come after
		/// the particle lookups because they build sprites from particle_Bns_Land and
		/// particle_FullReelWild_Land.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();		
			
			// pull out tilemaps
			string[] strEntries = new string[24];
 			
			// Slot i holds the art for symbol ID i: 0 is SYMBOL_WILD, 2 to 4 are full-reel wild
			// pieces, 5 to 15 are SYMBOL_A to SYMBOL_K, 18 to 21 are the full-reel bonus wild
			// pieces, 22 is the locked wild and 23 the blank. Slots 1, 16 and 17
			// (SYMBOL_FULL_WILD_1, SYMBOL_BONUS, SYMBOL_BONUS_WILD) are given an empty name
			// instead of a symbol name.
			strEntries[0] = "Sym_Wild";
			strEntries[1] = "";
			strEntries[2] = "Sym_FullReelWild_02";
			strEntries[3] = "Sym_FullReelWild_03";
			strEntries[4] = "Sym_FullReelWild_04";
			strEntries[5] = "Sym_A";
			strEntries[6] = "Sym_B";
			strEntries[7] = "Sym_C";
			strEntries[8] = "Sym_D";
			strEntries[9] = "Sym_E";
			strEntries[10] = "Sym_F";
			strEntries[11] = "Sym_G";
			strEntries[12] = "Sym_H";
			strEntries[13] = "Sym_I";
			strEntries[14] = "Sym_J";
			strEntries[15] = "Sym_K";
			strEntries[16] = "";
			strEntries[17] = "";
			strEntries[18] = "Sym_FullReelWildBns_01";
			strEntries[19] = "Sym_FullReelWildBns_02";
			strEntries[20] = "Sym_FullReelWildBns_03";
			strEntries[21] = "Sym_FullReelWildBns_04";
			strEntries[22] = "Sym_Wild_Lock";
			strEntries[23] = "Sym_Blank";
			
			// One tile map per entry, looked up by name in the same slot order, so tileMaps[i]
			// belongs to symbol ID i.
			PhantomTileMap[] tileMaps = new PhantomTileMap[ strEntries.Length ];
			
			for (int i = 0; i < tileMaps.Length; i++)
				tileMaps[i] = GetPhantomTileMap(strEntries[i]);
			
			animTileMaps_Main = new AnimatingTileMap[24];
			
			// The literal 24 must match strEntries.Length and SYMBOL_COUNT; a larger value would
			// index past the end of tileMaps.
			for (int i = 0; i < 24; i++)
				animTileMaps_Main[i] = new AnimatingTileMap(tileMaps[i], null, 0, 0, 0, 16.0f);
			
			// pull out tilemaps
			strEntries = new string[24];
 			
			// Same table as above except slots 5 to 7, which use FG_Sym_A, FG_Sym_B and FG_Sym_C
			// for the free game.
			strEntries[0] = "Sym_Wild";
			strEntries[1] = "";
			strEntries[2] = "Sym_FullReelWild_02";
			strEntries[3] = "Sym_FullReelWild_03";
			strEntries[4] = "Sym_FullReelWild_04";
			strEntries[5] = "FG_Sym_A";
			strEntries[6] = "FG_Sym_B";
			strEntries[7] = "FG_Sym_C";
			strEntries[8] = "Sym_D";
			strEntries[9] = "Sym_E";
			strEntries[10] = "Sym_F";
			strEntries[11] = "Sym_G";
			strEntries[12] = "Sym_H";
			strEntries[13] = "Sym_I";
			strEntries[14] = "Sym_J";
			strEntries[15] = "Sym_K";
			strEntries[16] = "";
			strEntries[17] = "";
			strEntries[18] = "Sym_FullReelWildBns_01";
			strEntries[19] = "Sym_FullReelWildBns_02";
			strEntries[20] = "Sym_FullReelWildBns_03";
			strEntries[21] = "Sym_FullReelWildBns_04";
			strEntries[22] = "Sym_Wild_Lock";
			strEntries[23] = "Sym_Blank";
			
			tileMaps = new PhantomTileMap[ strEntries.Length ];
			
			for (int i = 0; i < tileMaps.Length; i++)
				tileMaps[i] = GetPhantomTileMap(strEntries[i]);
			
			animTileMaps_Free = new AnimatingTileMap[24];
			
			for (int i = 0; i < 24; i++)
				animTileMaps_Free[i] = new AnimatingTileMap(tileMaps[i], null, 0, 0, 0, 16.0f);			

			// pull out comps
			aeComp_Anticipation_AECompData = GetAeComposition("Anticipation_AECompData");
			// Only the anticipation composition gets its loop flag set here; the others keep
			// whatever setting GetAeComposition gives them.
			aeComp_Anticipation_AECompData.SetLoopFlag( true );
			aeComp_Bkg_AECompData = GetAeComposition("Bkg_AECompData");
			aeComp_Bns_Lock_AECompData = GetAeComposition("Bns_Lock_AECompData");
			aeComp_FG_Bkg_AECompData = GetAeComposition("FG_Bkg_AECompData");
			aeComp_FG_Intro_Enter_AECompData = GetAeComposition("FG_Intro_Enter_AECompData");
			aeComp_FG_Outro_Enter_AECompData = GetAeComposition("FG_Outro_Enter_AECompData");
			aeComp_FG_TenXPay_AECompData = GetAeComposition("FG_TenXPay_AECompData");
			aeComp_IM_FarEastRiches_AECompData = GetAeComposition("IM_FarEastRiches_AECompData");
			aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
			aeComp_Respin_AECompData = GetAeComposition("Respin_AECompData");
			aeComp_Sym_A_Pay_AECompData = GetAeComposition("Sym_A_Pay_AECompData");
			aeComp_Sym_Bns_Land_AECompData = GetAeComposition("Sym_Bns_Land_AECompData");
			// The bonus wild land composition is a Clone of the bonus land one, taken here, before
			// the WildTxt layers are disabled on the original further down; both later receive a
			// particle sprite on the same attach layer.
			aeComp_Sym_Bns_Wild_Land_AECompData = aeComp_Sym_Bns_Land_AECompData.Clone();
			aeComp_Sym_Bns_Pay_AECompData = GetAeComposition("Sym_Bns_Pay_AECompData");
			aeComp_Sym_FullReelWild_Land_AECompData = GetAeComposition("Sym_FullReelWild_Land_AECompData");
			aeComp_Sym_FullReelWild_Pay_AECompData = GetAeComposition("Sym_FullReelWild_Pay_AECompData");
			aeComp_Sym_FullReelWild_Trigger_AECompData = GetAeComposition("Sym_FullReelWild_Trigger_AECompData");
			aeComp_Sym_Wild_Pay_AECompData = GetAeComposition("Sym_Wild_Pay_AECompData");
			
			// pull out particles 
			particle_Anti = GetParticleSystem("Anti");
			particle_AntiTrail = GetParticleSystem("AntiTrail");
			particle_A_Pay = GetParticleSystem("A_Pay");
			particle_Bkg_Ambient = GetParticleSystem("Bkg_Ambient");
			particle_Bns_Land = GetParticleSystem("Bns_Land");
			particle_Bns_Pay = GetParticleSystem("Bns_Pay");
			particle_FG_Bkg_Ambient = GetParticleSystem("FG_Bkg_Ambient");
			particle_FG_Intro = GetParticleSystem("FG_Intro");
			particle_FullReelWild_Land = GetParticleSystem("FullReelWild_Land");
			particle_FullReelWild_Pay = GetParticleSystem("FullReelWild_Pay");
			particle_FullReelWild_Trigger = GetParticleSystem("FullReelWild_Trigger");
			particle_IM_Stars = GetParticleSystem("IM_Stars");
			particle_Lock = GetParticleSystem("Lock");
			particle_TenX = GetParticleSystem("TenX");
			particle_Wild_Pay = GetParticleSystem("Wild_Pay");

			// pull out samples 
			sample_FERAnticipation = GetPhantomSample("FERAnticipation", true);
			sample_FERBangUp = GetPhantomSample("FERBangUp", true);
			sample_FERBangUpStinger = GetPhantomSample("FERBangUpStinger", true);
			sample_FERBonus = GetPhantomSample("FERBonus", true);
			sample_FERBonusIntro = GetPhantomSample("FERBonusIntro", true);
			sample_FERBonusLoop = GetPhantomSample("FERBonusLoop", true);
			sample_FERBonusOutro = GetPhantomSample("FERBonusOutro", true);
			// Names are built from the loop index plus one, so the three lookups are
			// FERBonusTrig1, FERBonusTrig2 and FERBonusTrig3; the counter loop and small pay
			// arrays below follow the same pattern.
			samples_FERBonusTrigs = new PhantomSample[3];
			for (int i = 0; i < 3; i++) 
				samples_FERBonusTrigs[i] = GetPhantomSample("FERBonusTrig" + (i + 1), true);
			samples_FERCounterLoops = new PhantomSample[3];
			for (int i = 0; i < 3; i++) 
				samples_FERCounterLoops[i] = GetPhantomSample("FERCounterLoop" + (i + 1), true);
			sample_FERCounterStinger = GetPhantomSample("FERCounterStinger", true);
			sample_FERFullReelWildLand = GetPhantomSample("FERFullReelWildLand", true);
			sample_FERFullReelWildMove = GetPhantomSample("FERFullReelWildMove", true);
			sample_FERFullReelWildTriggered = GetPhantomSample("FERFullReelWildTriggered", true);
			sample_FERGameIntro = GetPhantomSample("FERGameIntro", true);
			sample_FERLargeJackLoop = GetPhantomSample("FERLargeJackLoop", true);
			sample_FERLargeJackStinger = GetPhantomSample("FERLargeJackStinger", true);
			sample_FERMicroPay = GetPhantomSample("FERMicroPay", true);
			sample_FERRespinFeature = GetPhantomSample("FERRespinFeature", true);
			sample_FERScrollClose = GetPhantomSample("FERScrollClose", true);
			sample_FERScrollOpen = GetPhantomSample("FERScrollOpen", true);
			sample_FERSmallJackLoop = GetPhantomSample("FERSmallJackLoop", true);
			sample_FERSmallJackStinger = GetPhantomSample("FERSmallJackStinger", true);
			samples_FERSmallPays = new PhantomSample[3];
			for (int i = 0; i < 3; i++) 
				samples_FERSmallPays[i] = GetPhantomSample("FERSmallPay" + (i + 1), true);
			sample_FERStoryboard = GetPhantomSample("FERStoryboard", true);
			sample_FERStoryboardAmb = GetPhantomSample("FERStoryboardAmb", true);
			sample_FERWildLock = GetPhantomSample("FERWildLock", true);
			
			// pull out textures 
			texture_BlackOverlay = GetPhantomTextureFromJSON("IMG_BlackOverlay");
			texture_SymA = GetPhantomTextureFromJSON("Sym_A");
			texture_SymB = GetPhantomTextureFromJSON("Sym_B");
			texture_SymC = GetPhantomTextureFromJSON("Sym_C");
			texture_SymWild = GetPhantomTextureFromJSON("Sym_Wild");			
			
			// pull out fonts 
			font_Tally = GetPhantomFont("Fonts1", "TallyFont_");
			
			// fiddle with some comps
			aeComp_Sym_Bns_Land_AECompData.SetLayerDisabled( (int)FarEastRichesSlotEnums.LAYERS_Sym_Bns_Land_Sym_Bns_WildTxt );
			aeComp_Sym_Bns_Land_AECompData.SetLayerDisabled( (int)FarEastRichesSlotEnums.LAYERS_Sym_Bns_Land_Sym_Bns_WildTxt2 );
			
		  	// Layer 1 of both bonus land compositions and layer 17 of the full-reel wild land
		  	// composition are replaced by a sprite built from the matching particle system, which
		  	// is why the particle fields must already be loaded.
		  	aeComp_Sym_Bns_Land_AECompData.ReplaceLayerWithPhantomSprite((int)FarEastRichesSlotEnums.LAYERS_Sym_Bns_Land_ATTACH_BnsLandEFX,  PhantomSpriteFactory.CreateParticleSprite( particle_Bns_Land, new PhantomPoint(), 1.0f, true, true) );
			aeComp_Sym_Bns_Wild_Land_AECompData.ReplaceLayerWithPhantomSprite((int)FarEastRichesSlotEnums.LAYERS_Sym_Bns_Land_ATTACH_BnsLandEFX,  PhantomSpriteFactory.CreateParticleSprite( particle_Bns_Land, new PhantomPoint(), 1.0f, true, true) );
			aeComp_Sym_FullReelWild_Land_AECompData.ReplaceLayerWithPhantomSprite((int)FarEastRichesSlotEnums.LAYERS_Sym_FullReelWild_Land_ATTACH_FullReelWildLandEFX,  PhantomSpriteFactory.CreateParticleSprite( particle_FullReelWild_Land, new PhantomPoint(), 1.0f, true, true) );
						
			// pull out coords
	    	assetMapCoordLoader = GetCoordLoader("FarEastRichesUNITY");

			// pull out math 
			mathLoader_Game = GetMathLoader();
		}
	}
}
