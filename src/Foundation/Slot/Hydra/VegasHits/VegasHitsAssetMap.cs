/*
 * Holds the textures, animations, particle system, sounds, font and config loaders for the game as
 * public fields that other code reads. InitializeAssets first runs the base class setup. It then
 * fills each field by name through the base class getters: GetPhantomTextureFromJSON,
 * GetAeComposition, GetParticleSystem, GetPhantomSample, GetPhantomFont, GetCoordLoader and
 * GetMathLoader. Arrays get fixed sizes at their declarations and are filled by index, so changing
 * a size needs a matching change in the loading code. The tile map arrays get tile maps built from
 * empty arguments, while the composition arrays get one named composition per symbol slot.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits {
	using UnityEngine;
	
	public class VegasHitsAssetMap : AssetMap {
		//============= All Symbols ================
		public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[16];
		/// <summary>
		/// The two tile map arrays have sixteen slots each, one per symbol index, for the main and
		/// free games. InitializeAssets fills them with tile maps built from null textures, zeros
		/// and a final 16, and loads no named asset into them.
		/// </summary>
		public AnimatingTileMap[] pAnims_Free = new AnimatingTileMap[16];
		
		/// <summary>
		/// Sixteen composition slots that line up with the tile map arrays. InitializeAssets loads
		/// the same names into the main and free arrays in the same order, with slots 14 and 15
		/// both taking WildAECompData.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Main = new AnimatingAEComposition[16];
		public AnimatingAEComposition[] aeComps_Free = new AnimatingAEComposition[16];
		
		//============== Symbol Backgrounds ===============
		public PhantomTexture pTexture_BigWinner;
		/// <summary>
		/// Each texture field is loaded under the name that follows pTexture_, so renaming an asset
		/// means changing its string in InitializeAssets.
		/// </summary>
		public PhantomTexture pTexture_BonusReelsInPlay;
		public PhantomTexture pTexture_FiveofAKind;
		public PhantomTexture pTexture_BonusWheel;
		public PhantomTexture pTexture_BonusWheelCap;  
		public PhantomTexture pTexture_MoneyWheel;
		public PhantomTexture pTexture_MoneyWheelCap; 
		public PhantomTexture pTexture_WheelIndicator;
		
		//====================== All Screens ==========================
		public PhantomTexture pTexture_BlackSymbolBG;
		public PhantomTexture pTexture_NavySymbolBG;
		public PhantomTexture pTexture_WildSymbolBG;
		public PhantomTexture pTexture_ReelPlate;
		
		/// <summary>
		/// The transition and bonus reel plate textures are declared out of numeric order, but each
		/// field still loads its own numbered name.
		/// </summary>
		public PhantomTexture pTexture_TransitionBackground;
		public PhantomTexture pTexture_TransitionBackground1;
		public PhantomTexture pTexture_TransitionBackground3;
		public PhantomTexture pTexture_ReelPlateBonus1;
		public PhantomTexture pTexture_ReelPlateBonus2;
		public PhantomTexture pTexture_ReelPlateBonus3;
		public PhantomTexture pTexture_TransitionBackground4;
		public PhantomTexture pTexture_TransitionBackground2;
		
		public PhantomTexture pTexture_WheelsBackground;
		public PhantomTexture pTexture_Congratulations;
		
		//====================== Help Screens ==========================
		public PhantomTexture pTexture_HelpPageBackground;
		/// <summary>
		/// A jagged array of ten help page rows. InitializeAssets sets each row's length, so every
		/// row is null until it runs.
		/// </summary>
		public PhantomTexture[][] pTextures_Page = new PhantomTexture[10][];

		//========================================================== Animations ===========================================================================================
		
		public AnimatingAEComposition aeComp_WheelScreenAnim_StartSpinGlow;
		/// <summary>
		/// InitializeAssets switches looping on for this composition and for the start spin glow
		/// composition above it.
		/// </summary>
		public AnimatingAEComposition pAEComp_CycleResultsAECompData;
		
		//============= Fireworks =================
		public PhantomParticleSystem pParticle_Fireworks;
		
		//============== Sounds ================
		public PhantomSample[] pSamples_Bangups = new PhantomSample[9];
		/// <summary>
		/// Each sample array has exactly as many slots as InitializeAssets fills: 9 bangups, 5 ant,
		/// 11 rs, 5 rstop and 3 thump.
		/// </summary>
		public PhantomSample[] pSamples_ant = new PhantomSample[5];
		/// <summary>
		/// Each single sample starts as an empty PhantomSample and is replaced in InitializeAssets,
		/// so a read before loading gets an object, not null.
		/// </summary>
		public PhantomSample pSample_10xpay_short_win = new PhantomSample();
		public PhantomSample pSample_7s = new PhantomSample();
		public PhantomSample pSample_9secondwindup_louder = new PhantomSample();
		public PhantomSample pSample_bar = new PhantomSample();
		public PhantomSample pSample_cards = new PhantomSample();
		public PhantomSample pSample_cherries = new PhantomSample();
		public PhantomSample pSample_congrat_youve_won = new PhantomSample();
		public PhantomSample pSample_dice = new PhantomSample();
		public PhantomSample pSample_freespin_rollup = new PhantomSample();
		public PhantomSample pSample_freespin_rollup_snap = new PhantomSample();
		public PhantomSample pSample_fs1 = new PhantomSample();
		public PhantomSample pSample_logo_top_award_2pay = new PhantomSample();
		public PhantomSample pSample_loop1 = new PhantomSample();
		public PhantomSample pSample_money_wheel = new PhantomSample();
		public PhantomSample pSample_oh_man_ilove_this_town = new PhantomSample();
		public PhantomSample pSample_reels = new PhantomSample();
		public PhantomSample pSample_roulette_wheel = new PhantomSample();
		public PhantomSample[] pSamples_rs = new PhantomSample[11];
		public PhantomSample[] pSamples_rstop = new PhantomSample[5];
		public PhantomSample pSample_this_is_your_kinda_town = new PhantomSample();
		public PhantomSample[] pSamples_thump = new PhantomSample[3];
		public PhantomSample pSample_total_boxoutro_novox = new PhantomSample();
		public PhantomSample pSample_transition_intro1_vox = new PhantomSample();
		public PhantomSample pSample_VH_Intro = new PhantomSample();
		public PhantomSample pSample_WheelSpinClick = new PhantomSample();
		public PhantomSample pSample_Win_fanfare = new PhantomSample();
		public PhantomSample pSample_windup_drums2 = new PhantomSample();
		
		//============= Fonts ================
		public PhantomFont pFont_CongratulationsFont;
		
		//============== Configs ===============
		public CoordLoader cl_VegasHits;
		/// <summary>
		/// The coordinate and math loaders are the last fields filled in InitializeAssets.
		/// </summary>
		public MathLoader ml_VegasHits;
		
		/// <summary>
		/// Passes the bundle and stage size to AssetMap, with a fixed true as the last argument.
		/// </summary>
		public VegasHitsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {}
		
		protected override void InitializeAssets() {
			// Base setup runs before any of this class's lookups.
			base.InitializeAssets();
			
			int i = 0;
			// This loop fills pAnims_Main and the next fills pAnims_Free with separate instances,
			// so the two arrays share no tile map.
			while (i < 16)
			{
				pAnims_Main[i] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
				i++;
			}
			i = 0;
			while (i < 16)
			{
				pAnims_Free[i] = new AnimatingTileMap(null, null, 0, 0, 0, 16);
				i++;
			}

			//================================= Textures ==========================================
			pTexture_BigWinner = GetPhantomTextureFromJSON("BigWinner");
			// The texture lookups are independent assignments, so their order here does not matter
			// to the fields.
			pTexture_BonusReelsInPlay = GetPhantomTextureFromJSON("BonusReelsInPlay");
			pTexture_FiveofAKind = GetPhantomTextureFromJSON("FiveofAKind");
			pTexture_BonusWheel = GetPhantomTextureFromJSON("BonusWheel"); 
			pTexture_BonusWheelCap = GetPhantomTextureFromJSON("BonusWheelCap"); 
			pTexture_MoneyWheel = GetPhantomTextureFromJSON("MoneyWheel");
			pTexture_MoneyWheelCap = GetPhantomTextureFromJSON("MoneyWheelCap"); 
			pTexture_WheelIndicator = GetPhantomTextureFromJSON("WheelIndicator");
			
			//====================== All Screens ============================
			pTexture_BlackSymbolBG = GetPhantomTextureFromJSON("BlackSymbolBG");
			pTexture_NavySymbolBG = GetPhantomTextureFromJSON("NavySymbolBG");
			pTexture_WildSymbolBG = GetPhantomTextureFromJSON("WildSymbolBG");
			pTexture_ReelPlate = GetPhantomTextureFromJSON("ReelPlate");
			
			pTexture_TransitionBackground = GetPhantomTextureFromJSON("TransitionBackground");
			pTexture_TransitionBackground1 = GetPhantomTextureFromJSON("TransitionBackground1");
			pTexture_TransitionBackground3 = GetPhantomTextureFromJSON("TransitionBackground3");
			pTexture_ReelPlateBonus1 = GetPhantomTextureFromJSON("ReelPlateBonus1");
			pTexture_ReelPlateBonus2 = GetPhantomTextureFromJSON("ReelPlateBonus2");
			pTexture_ReelPlateBonus3 = GetPhantomTextureFromJSON("ReelPlateBonus3");
			pTexture_TransitionBackground4 = GetPhantomTextureFromJSON("TransitionBackground4");
			pTexture_TransitionBackground2 = GetPhantomTextureFromJSON("TransitionBackground2");
			
			pTexture_WheelsBackground = GetPhantomTextureFromJSON("WheelsBackground");
			pTexture_Congratulations = GetPhantomTextureFromJSON("Congratulations");
			
			//======================= Help Screens ==========================
			pTextures_Page[0] = new PhantomTexture[9];
			// Row lengths are 9, 2, 2, 2, 3, 3, 4, 4, 4 and 4, and must equal each row's
			// assignments below. Row 0 holds eight boxes, with its title at index 8.
			pTextures_Page[1] = new PhantomTexture[2];
			pTextures_Page[2] = new PhantomTexture[2];
			pTextures_Page[3] = new PhantomTexture[2];
			pTextures_Page[4] = new PhantomTexture[3];
			pTextures_Page[5] = new PhantomTexture[3];
			pTextures_Page[6] = new PhantomTexture[4];
			pTextures_Page[7] = new PhantomTexture[4];
			pTextures_Page[8] = new PhantomTexture[4];
			pTextures_Page[9] = new PhantomTexture[4];
			pTextures_Page[0][0] = GetPhantomTextureFromJSON("Page1Box1");
			pTextures_Page[0][1] = GetPhantomTextureFromJSON("Page1Box2");
			pTextures_Page[0][2] = GetPhantomTextureFromJSON("Page1Box3");
			pTextures_Page[0][3] = GetPhantomTextureFromJSON("Page1Box4");
			pTextures_Page[0][4] = GetPhantomTextureFromJSON("Page1Box5");
			pTextures_Page[0][5] = GetPhantomTextureFromJSON("Page1Box6");
			pTextures_Page[0][6] = GetPhantomTextureFromJSON("Page1Box7");
			pTextures_Page[0][7] = GetPhantomTextureFromJSON("Page1Box8");
			pTextures_Page[0][8] = GetPhantomTextureFromJSON("Page1Title");
			// Row 0 loads the Page1 names, and each later row n loads the names for page n + 2, so
			// row 1 takes Page3 and row 9 takes HelpPage11.
			pTextures_Page[1][0] = GetPhantomTextureFromJSON("Page3Line1");
			pTextures_Page[1][1] = GetPhantomTextureFromJSON("Page3Title");
			pTextures_Page[2][0] = GetPhantomTextureFromJSON("Page4Line1");
			pTextures_Page[2][1] = GetPhantomTextureFromJSON("Page4Title");
			pTextures_Page[3][0] = GetPhantomTextureFromJSON("Page5Line1");
			// Rows 3 and 4 both load Page5and6Title, at index 1 and index 2. Titles come last in
			// rows 0 to 4 and first in row 5, so code that reads a title must know each row's
			// layout.
			pTextures_Page[3][1] = GetPhantomTextureFromJSON("Page5and6Title");
			pTextures_Page[4][0] = GetPhantomTextureFromJSON("Page6Wheel");
			pTextures_Page[4][1] = GetPhantomTextureFromJSON("Page6Line1");
			pTextures_Page[4][2] = GetPhantomTextureFromJSON("Page5and6Title");
			pTextures_Page[5][0] = GetPhantomTextureFromJSON("Page7Title");
			pTextures_Page[5][1] = GetPhantomTextureFromJSON("Page7Disclaimer");
			pTextures_Page[5][2] = GetPhantomTextureFromJSON("Page7LineChart");
			// Rows 6 to 9 each hold four box textures and no title.
			pTextures_Page[6][0] = GetPhantomTextureFromJSON("HelpPage8Box1");
			pTextures_Page[6][1] = GetPhantomTextureFromJSON("HelpPage8Box2");
			pTextures_Page[6][2] = GetPhantomTextureFromJSON("HelpPage8Box3");
			pTextures_Page[6][3] = GetPhantomTextureFromJSON("HelpPage8Box4");
			pTextures_Page[7][0] = GetPhantomTextureFromJSON("HelpPage9Box1");
			pTextures_Page[7][1] = GetPhantomTextureFromJSON("HelpPage9Box2");
			pTextures_Page[7][2] = GetPhantomTextureFromJSON("HelpPage9Box3");
			pTextures_Page[7][3] = GetPhantomTextureFromJSON("HelpPage9Box4");
			pTextures_Page[8][0] = GetPhantomTextureFromJSON("HelpPage10Box1");
			pTextures_Page[8][1] = GetPhantomTextureFromJSON("HelpPage10Box2");
			pTextures_Page[8][2] = GetPhantomTextureFromJSON("HelpPage10Box3");
			pTextures_Page[8][3] = GetPhantomTextureFromJSON("HelpPage10Box4");
			pTextures_Page[9][0] = GetPhantomTextureFromJSON("HelpPage11Box1");
			pTextures_Page[9][1] = GetPhantomTextureFromJSON("HelpPage11Box2");
			pTextures_Page[9][2] = GetPhantomTextureFromJSON("HelpPage11Box3");
			pTextures_Page[9][3] = GetPhantomTextureFromJSON("HelpPage11Box4");
			pTexture_HelpPageBackground = GetPhantomTextureFromJSON("HelpPageBackground");
			
			// SetLoopFlag is called on each lookup result right away, so that lookup must return a
			// composition for these lines to run.
			aeComp_WheelScreenAnim_StartSpinGlow = GetAeComposition("WheelScreenAnim_StartSpinGlow_AECompData");
			aeComp_WheelScreenAnim_StartSpinGlow.SetLoopFlag(true,-1);
			pAEComp_CycleResultsAECompData = GetAeComposition("CycleResultsAECompData");
			pAEComp_CycleResultsAECompData.SetLoopFlag(true,-1);
			
			// The main and free arrays load the same names slot for slot. Whether a slot shares an
			// object with its twin depends on GetAeComposition.
			aeComps_Main[0] = GetAeComposition("VegasSignAECompData");
			aeComps_Main[1] = GetAeComposition("ReelsAECompData");
			aeComps_Main[2] = GetAeComposition("RouletteAECompData");
			aeComps_Main[3] = GetAeComposition("CardsAECompData");
			aeComps_Main[4] = GetAeComposition("SevenAECompData");
			aeComps_Main[5] = GetAeComposition("SpadeAECompData");
			aeComps_Main[6] = GetAeComposition("CherriesAECompData");
			aeComps_Main[7] = GetAeComposition("DiceAECompData");
			aeComps_Main[8] = GetAeComposition("Chip1AECompData");
			aeComps_Main[9] = GetAeComposition("Chip5AECompData");
			aeComps_Main[10] = GetAeComposition("Chip10AECompData");
			aeComps_Main[11] = GetAeComposition("Chip25AECompData");
			aeComps_Main[12] = GetAeComposition("BonusWheelAECompData");
			aeComps_Main[13] = GetAeComposition("MoneyWheelAECompData");
			aeComps_Main[14] = GetAeComposition("WildAECompData");
			aeComps_Main[15] = GetAeComposition("WildAECompData");
			
			// These must stay in the same slot order as aeComps_Main so a symbol index picks the
			// same composition in both games.
			aeComps_Free[0] = GetAeComposition("VegasSignAECompData");
			aeComps_Free[1] = GetAeComposition("ReelsAECompData");
			aeComps_Free[2] = GetAeComposition("RouletteAECompData");
			aeComps_Free[3] = GetAeComposition("CardsAECompData");
			aeComps_Free[4] = GetAeComposition("SevenAECompData");
			aeComps_Free[5] = GetAeComposition("SpadeAECompData");
			aeComps_Free[6] = GetAeComposition("CherriesAECompData");
			aeComps_Free[7] = GetAeComposition("DiceAECompData");
			aeComps_Free[8] = GetAeComposition("Chip1AECompData");
			aeComps_Free[9] = GetAeComposition("Chip5AECompData");
			aeComps_Free[10] = GetAeComposition("Chip10AECompData");
			aeComps_Free[11] = GetAeComposition("Chip25AECompData");
			aeComps_Free[12] = GetAeComposition("BonusWheelAECompData");
			aeComps_Free[13] = GetAeComposition("MoneyWheelAECompData");
			aeComps_Free[14] = GetAeComposition("WildAECompData");
			aeComps_Free[15] = GetAeComposition("WildAECompData");

			//==================================== Particle =======================================
			pParticle_Fireworks = GetParticleSystem("BigWinFireworks");			
			
			//======================================= Sfx =========================================
			pSamples_Bangups[0] = GetPhantomSample("snap1",true);
			// Bangups are stored in this order, from the two snaps through the short, medium and
			// long variants. Any code that picks a bangup by index depends on this order.
			pSamples_Bangups[1] = GetPhantomSample("snap2",true);
			pSamples_Bangups[2] = GetPhantomSample("short_08sec_snap1",true);
			pSamples_Bangups[3] = GetPhantomSample("short_1.6sec_snap1",true);
			pSamples_Bangups[4] = GetPhantomSample("short_2.5sec_snap2",true);
			pSamples_Bangups[5] = GetPhantomSample("med_5sec_snap2",true);
			pSamples_Bangups[6] = GetPhantomSample("med_3.5sec_snap2",true);
			pSamples_Bangups[7] = GetPhantomSample("med_4.8sec_snap2",true);
			pSamples_Bangups[8] = GetPhantomSample("long_3.5to_loop_snap2",true);
			
			pSample_10xpay_short_win = GetPhantomSample("10xpay_short_win",true);
			pSample_7s = GetPhantomSample("7s",true);
			pSample_9secondwindup_louder = GetPhantomSample("9secondwindup_louder",true);
			// ant1 to ant5 go to indices 0 to 4.
			pSamples_ant[0] = GetPhantomSample("ant1",true);
			pSamples_ant[1] = GetPhantomSample("ant2",true);
			pSamples_ant[2] = GetPhantomSample("ant3",true);
			pSamples_ant[3] = GetPhantomSample("ant4",true);
			pSamples_ant[4] = GetPhantomSample("ant5",true);
			pSample_bar = GetPhantomSample("bar",true);
			pSample_cards = GetPhantomSample("cards",true);
			pSample_cherries = GetPhantomSample("cherries",true);
			pSample_congrat_youve_won = GetPhantomSample("congrat_youve_won",true);
			pSample_dice = GetPhantomSample("dice",true);
			pSample_freespin_rollup = GetPhantomSample("freespin_rollup",true);
			pSample_freespin_rollup_snap = GetPhantomSample("freespin_rollup_snap",true);
			pSample_fs1 = GetPhantomSample("fs1",true);
			pSample_logo_top_award_2pay = GetPhantomSample("logo_top_award_2pay",true);
			pSample_loop1 = GetPhantomSample("loop1",true);
			pSample_money_wheel = GetPhantomSample("money_wheel",true);
			pSample_oh_man_ilove_this_town = GetPhantomSample("oh_man_ilove_this_town",true);
			pSample_reels = GetPhantomSample("reels",true);
			pSample_roulette_wheel = GetPhantomSample("roulette_wheel",true);
			// The rs samples are assigned out of order, but each rsN lands at index N − 1, filling
			// all 11 slots.
			pSamples_rs[0] = GetPhantomSample("rs1",true);
			pSamples_rs[9] = GetPhantomSample("rs10",true);
			pSamples_rs[10] = GetPhantomSample("rs11",true);
			pSamples_rs[1] = GetPhantomSample("rs2",true);
			pSamples_rs[2] = GetPhantomSample("rs3",true);
			pSamples_rs[3] = GetPhantomSample("rs4",true);
			pSamples_rs[4] = GetPhantomSample("rs5",true);
			pSamples_rs[5] = GetPhantomSample("rs6",true);
			pSamples_rs[6] = GetPhantomSample("rs7",true);
			pSamples_rs[7] = GetPhantomSample("rs8",true);
			pSamples_rs[8] = GetPhantomSample("rs9",true);
			// rstop1 to rstop5 fill indices 0 to 4, and thump1 to thump3 below fill indices 0 to
			// 2.
			pSamples_rstop[0] = GetPhantomSample("rstop1",true);
			pSamples_rstop[1] = GetPhantomSample("rstop2",true);
			pSamples_rstop[2] = GetPhantomSample("rstop3",true);
			pSamples_rstop[3] = GetPhantomSample("rstop4",true);
			pSamples_rstop[4] = GetPhantomSample("rstop5",true);
			pSample_this_is_your_kinda_town = GetPhantomSample("this_is_your_kinda_town",true);
			pSamples_thump[0] = GetPhantomSample("thump1",true);
			pSamples_thump[1] = GetPhantomSample("thump2",true);
			pSamples_thump[2] = GetPhantomSample("thump3",true);
			pSample_total_boxoutro_novox = GetPhantomSample("total_boxoutro_novox",true);
			pSample_transition_intro1_vox = GetPhantomSample("transition_intro1_vox",true);
			pSample_VH_Intro = GetPhantomSample("VH_Intro",true);
			pSample_WheelSpinClick = GetPhantomSample("WheelSpinClick",true);
			pSample_windup_drums2 = GetPhantomSample("windup_drums2",true);
			pSample_Win_fanfare = GetPhantomSample("Win_fanfare",true);
			
			//================================ Fonts =========================================
			pFont_CongratulationsFont = GetPhantomFont("Font1","CongratulationsFont_");
			
			//============================ Coord ======================================
			cl_VegasHits = GetCoordLoader("VegasHitsCoords");			
			
			//============================ Math =======================================
			ml_VegasHits = GetMathLoader();
		}
	}
}
