/*
 * Gathers the assets one slot game uses from its asset bundle into public fields that other code
 * reads: After Effects compositions, symbol tile maps, sound samples, fonts, particle systems and
 * one texture. The constructor only hands the bundle and stage size to AssetMap, and the
 * overridden InitializeAssets does the loading: it calls the base version, fetches the coordinate
 * and math loaders, then runs the particle, composition, symbol, sample and font loaders in that
 * order and finally builds the empty-symbol tile map. In the four-entry prize arrays, index 0 is
 * the grand variant and index 3 the mini variant, and the five-entry sample arrays follow the reel
 * numbers in the sample names.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	/// <summary>
	/// Under IL2CPP these attributes turn off array bounds, null and divide-by-zero checks for the
	/// whole class, so an index past the fixed array sizes used below is not stopped by those
	/// checks; keep every literal size and index in step when adding or removing assets.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
 	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class DiamondEternityAssetMap : AssetMap
	{
#region __INITIALIZED VARIABLES________________________________________________

        /// <summary>
        /// Assigned in InitializeAssets from the "DiamondEternity_Coords" coordinate data and left
        /// public so other code can read positions from it.
        /// </summary>
        public CoordLoader pCoordsLoader;
		/// <summary>
		/// Assigned in InitializeAssets from the base class's GetMathLoader, after the base
		/// initialization has run.
		/// </summary>
		public MathLoader pMathLoader;

		private string[] _strings_TextAssetNames = null;
		/// <summary>
		/// Two rows of 14 symbol names, filled by LoadSymbols; row i and column j name the asset
		/// whose animation lands in pAnimsTimeMap_Symbols[i][j].
		/// </summary>
		private string[][] _strings_SymbolsNames = null;
		/// <summary>
		/// Eighteen sample names read by LoadSamples, whose loop runs to a literal 18 rather than
		/// this array's Length, so removing a name would index past the end and adding one would
		/// leave it unloaded.
		/// </summary>
		private string[] _str_BangupSampleNames = {	"wina", 
												     	"winb", 
													 	"win1",  
													 	"win2",  
													 	"win3",  
													 	"win4",  
													 	"win5",  
													 	"win6",  
													 	"win7",  
													 	"win8",  
													 	"win9",  
													 	"win10",
													 	"win11",
													 	"win12",
													 	"win13",
													 	"win14",
													 	"win15",
													 	"win16" };

#endregion //INITIALIZED_VARIABLES


#region __DECLARED VARIABLES______________________________________________________


	
		/// <summary>
		/// Indexed [row][symbol] with 2 rows of 14, matching _strings_SymbolsNames; both rows are
		/// built from identical name lists, so each row holds its own tile maps for the same
		/// assets.
		/// </summary>
		public AnimatingTileMap[][] pAnimsTimeMap_Symbols 		= null;
        /// <summary>
        /// Built last in InitializeAssets from 14 background names whose positions line up with the
        /// symbol indexes.
        /// </summary>
        public PhantomTileMap pTileMap_EmptyPayingSymbols       = null;

        // Animating AE Compositions
        public AnimatingAEComposition ae_BGReelPlate            = null;
        public AnimatingAEComposition ae_FSReelPlate            = null;        
        public AnimatingAEComposition ae_BGReelFrame            = null;
        public AnimatingAEComposition ae_FSReelFrame            = null;
		public AnimatingAEComposition ae_JackpotMeterGrand		= null;
		public AnimatingAEComposition ae_JackpotMeterMajor		= null;
		public AnimatingAEComposition ae_JackpotMeterMini		= null;
		public AnimatingAEComposition ae_JackpotMeterMinor		= null; 
		public AnimatingAEComposition ae_PotIdle				= null;
		public AnimatingAEComposition ae_SymbolWildLoop			= null;
		public AnimatingAEComposition ae_SymbolWildLandingAnim	= null;
		/// <summary>
		/// Nine entries filled in a reordered sequence in LoadAEComps, so an entry's index does not
		/// equal the number in its asset name.
		/// </summary>
		public AnimatingAEComposition[] ae_FuBatAnims			= null;
		public AnimatingAEComposition ae_SymbolAlterOverlay		= null;
		public AnimatingAEComposition ae_FreeGamesIntro			= null;
		public AnimatingAEComposition ae_PotClose				= null;
		public AnimatingAEComposition ae_PotIldeClose			= null;
		public AnimatingAEComposition ae_FuBatIntro				= null;
		public AnimatingAEComposition ae_CoinIdle               = null;
		public AnimatingAEComposition ae_FreeGamesLoop			= null;
		/// <summary>
		/// Four prize tiers, index 0 grand through 3 mini, the same tier order used by
		/// ae_CoinGlows, ae_CoinRingGlows, ae_PrizeReveals and the two reveal particle arrays.
		/// </summary>
		public AnimatingAEComposition[] ae_CoinPrizes			= null;
		public AnimatingAEComposition[] ae_CoinGlows			= null;
		public AnimatingAEComposition[] ae_CoinRingGlows		= null;
		public AnimatingAEComposition[] ae_PrizeReveals			= null;
		public AnimatingAEComposition ae_FuBat_InfoText			= null;
		public AnimatingAEComposition ae_DiamondAnim			= null;

		public AnimatingAEComposition ae_FreeGamesRetriggerIntro	= null;
		public AnimatingAEComposition ae_FreeGamesRetriggerLoop		= null;


		// Samples
		public PhantomSample pSample_SlotGameIntro;
		/// <summary>
		/// Eighteen samples loaded from _str_BangupSampleNames in the same order, so
		/// pSamples_Bangups[k] plays the k-th name in that list.
		/// </summary>
		public PhantomSample[] pSamples_Bangups;
        public PhantomSample pSample_ReelStop;        
        public PhantomSample pSample_Bat_flying;
		public PhantomSample pSample_Bat_flying_gong_reel_1;
		public PhantomSample pSample_Bat_flying_gong_reel_2;
		public PhantomSample pSample_Bat_flying_gong_reel_3;
		public PhantomSample pSample_Bat_flying_gong_reel_4;
		public PhantomSample pSample_Bat_flying_gong_reel_5;
		/// <summary>
		/// This and the next three fields are all requested with the same "Bat_flying" name, as is
		/// pSample_Bat_flying; they differ only in which pSamples_BatReelStop slots point at them.
		/// </summary>
		public PhantomSample pSample_Bat_flying_reel_stop;        
    	public PhantomSample pSample_Bat_flying_reel_stop2;        
    	public PhantomSample pSample_Bat_flying_reel_stop3;
    	public PhantomSample pSample_Bat_flying_reel_stop4;
        public PhantomSample pSample_gong_reel_1;
        public PhantomSample pSample_gong_reel_2;
        public PhantomSample pSample_gong_reel_3;
        public PhantomSample pSample_gong_reel_4;
        public PhantomSample pSample_gong_reel_5;
        /// <summary>
        /// Five entries, slot k holding the pSample_Bat_flying_gong_reel_(k+1) sample.
        /// </summary>
        public PhantomSample[] pSamples_GongBatFlyTrigs = null;
        /// <summary>
        /// Five entries, slot k holding pSample_gong_reel_(k+1); filled after the single-reel
        /// fields are loaded so the slots point at loaded samples.
        /// </summary>
        public PhantomSample[] pSamples_GongTrigs; 
    	/// <summary>
    	/// Five entries built from four fields, the last slot reusing the first field's sample.
    	/// </summary>
    	public PhantomSample[] pSamples_BatReelStop = null;
    	public PhantomSample pSample_feature_wait; 
    	public PhantomSample pSample_feature_trigger;
    	public PhantomSample pSample_lid_closing_long;
    	public PhantomSample pSample_coin_burst;
    	public PhantomSample pSample_coins_feature_sound;
    	public PhantomSample pSample_Coin_select;
    	public PhantomSample pSample_jackpot_hit;
    	public PhantomSample pSample_mini_jackpot;
		public PhantomSample pSample_major_jackpot;
		public PhantomSample pSample_minor_jackpot;
		public PhantomSample pSample_grand_jackpot;

		// fonts
		public PhantomFont pFont_JackpotMeterFont = null;
		public PhantomFont pFont_PrizeFont = null;

		// particles
		public PhantomParticleSystem  pPart_BigWin = null;
		public PhantomParticleSystem pPart_SymWildLoop = null;
		public PhantomParticleSystem pPart_SymWild_FuBatCoin = null;
		/// <summary>
		/// Four prize tiers, index 0 grand through 3 mini, matching ae_CoinPrizes.
		/// </summary>
		public PhantomParticleSystem[] pPart_FuBabyReveal = null;
		/// <summary>
		/// Same tier order as pPart_FuBabyReveal, so the two arrays pair trail and reveal by index.
		/// </summary>
		public PhantomParticleSystem[] pPart_FuBabyRevealTrail = null;
		public PhantomParticleSystem pPart_PotBurstExplosion = null;
		public PhantomParticleSystem pPart_SymDiamond_Bg = null;
		public PhantomParticleSystem pPart_SymDiamond_X5 = null;
		public PhantomParticleSystem pPart_FSBanner_Intro = null;
		public PhantomParticleSystem pPart_AlterSym_Box = null;
		public PhantomParticleSystem pPart_AlterSym_Jewel = null;

		/// <summary>
		/// Loaded inside LoadAEComps rather than on its own, through the JSON texture lookup with
		/// the "PressToStart" name.
		/// </summary>
		public PhantomTexture pTexture_TouchToStart				= null;



#endregion //DECLARED_VARIABLES

#region __FUNCTIONS____________________________________________________________

		/// <summary>
		/// Only forwards the bundle and stage size to AssetMap together with a fixed true flag;
		/// loading happens when InitializeAssets runs.
		/// </summary>
		public DiamondEternityAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight )
			: base( pBundle, stageWidth, stageHeight, true )
		{
		}






		/// <summary>
		/// Runs the base initialization before any lookup here, then sets pCoordsLoader and
		/// pMathLoader, then fills the remaining fields by calling the particle, composition,
		/// symbol, sample and font loaders in sequence. The empty-symbol tile map is built last.
		/// Any field read before this method has run is still null.
		/// </summary>
		protected override void InitializeAssets( )
		{
            base.InitializeAssets();

            pCoordsLoader = GetCoordLoader("DiamondEternity_Coords");
            pMathLoader = GetMathLoader();


            LoadParticles();
            LoadAEComps();
            LoadSymbols();
            LoadSamples();            
            LoadFonts();

            // Fourteen names, one per symbol index: positions 1 to 4 hold backgrounds for
            // BG_Sym_A, BG_Sym_B, BG_Sym_D and BG_Sym_C, matching the order in
            // _strings_SymbolsNames, and every other position, wild, diamond and scatter included,
            // uses "Reel_Bkg".
            string[] tileMapNames = {
                "Reel_Bkg",
                "BG_Sym_A_Bkg" , "BG_Sym_B_Bkg", "BG_Sym_D_Bkg", "BG_Sym_C_Bkg", 
                "Reel_Bkg" , "Reel_Bkg", "Reel_Bkg", "Reel_Bkg", "Reel_Bkg",
                "Reel_Bkg", "Reel_Bkg", "Reel_Bkg", "Reel_Bkg"
            };

            // All 14 names go into a single tile map request, so the resulting map's order follows
            // the array above.
            pTileMap_EmptyPayingSymbols = GetPhantomTileMap(tileMapNames);
		}


        /// <summary>
        /// Fetches each composition by name and then sets playback options on it. Compositions
        /// meant to repeat get SetLoopFlag(true, -1), and those with attached layers get
        /// SetAttachedLayersToAnimateSimultaneously(true); compositions left without either call
        /// keep whatever defaults GetAeComposition gives them.
        /// </summary>
        private void LoadAEComps()
        {
            ae_BGReelPlate 			= GetAeComposition("BG_Bkg_AECompData");
            ae_FSReelPlate 			= GetAeComposition("FG_Bkg_AECompData");

            ae_BGReelFrame 			= GetAeComposition("Reels_BaseGame_AECompData");
            ae_FSReelFrame 			= GetAeComposition("Reels_FreeGame_AECompData");

			ae_JackpotMeterGrand	= GetAeComposition("Jackpot_Meter_Grand_AECompData");
			ae_JackpotMeterGrand.SetLoopFlag(true, -1);
			ae_JackpotMeterMajor	= GetAeComposition("Jackpot_Meter_Major_AECompData");
			ae_JackpotMeterMajor.SetLoopFlag(true, -1);
			ae_JackpotMeterMini		= GetAeComposition("Jackpot_Meter_Mini_AECompData");
			ae_JackpotMeterMini.SetLoopFlag(true, -1);
			ae_JackpotMeterMinor	= GetAeComposition("Jackpot_Meter_Minor_AECompData");
			ae_JackpotMeterMinor.SetLoopFlag(true, -1);
			ae_PotIdle				= GetAeComposition("POT_Topper_IdleOpen_Anim_AECompData");
			ae_PotIdle.SetLoopFlag(true, -1);
			// The nine slots are filled so that slot k gets asset number (k % 3) * 3 + k / 3 + 1;
			// for example slot 1 gets Anim04, slot 3 gets Anim02 and slot 8 gets Anim09.
			ae_FuBatAnims			= new AnimatingAEComposition[9];
			ae_FuBatAnims[0]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim01_AECompData");
			ae_FuBatAnims[1]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim04_AECompData");
			ae_FuBatAnims[2]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim07_AECompData");
			ae_FuBatAnims[3]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim02_AECompData");
			ae_FuBatAnims[4]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim05_AECompData");
			ae_FuBatAnims[5]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim08_AECompData");
			ae_FuBatAnims[6]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim03_AECompData");
			ae_FuBatAnims[7]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim06_AECompData");
			ae_FuBatAnims[8]		= GetAeComposition("Wild_BatTransfer_FUBat_Anim09_AECompData");
			ae_SymbolWildLoop		= GetAeComposition("Sym_Wild_LoopAnim_AECompData");
			// The wild loop, wild landing, scatter, free games intro and loop, diamond and
			// retrigger compositions all get this call so their attached layers animate together.
			ae_SymbolWildLoop.SetAttachedLayersToAnimateSimultaneously(true);
			ae_SymbolWildLandingAnim	= GetAeComposition("Sym_Wild_Landing_AECompData");
			ae_SymbolWildLandingAnim.SetAttachedLayersToAnimateSimultaneously(true);
			ae_SymbolAlterOverlay		= GetAeComposition("Sym_Scatter_AECompData");
			ae_SymbolAlterOverlay.SetAttachedLayersToAnimateSimultaneously(true);
			ae_FreeGamesIntro			= GetAeComposition("FG_IntroBanner_AECompData");
			ae_FreeGamesIntro.SetAttachedLayersToAnimateSimultaneously(true);
			ae_PotClose					= GetAeComposition("POT_Topper_Close_Anim_AECompData");
			ae_PotIldeClose				= GetAeComposition("POT_Topper_IdleClose_Anim_AECompData");
			// Same looping call as the others, written with a float literal.
			ae_PotIldeClose.SetLoopFlag(true, -1f);
			ae_FuBatIntro				= GetAeComposition("Transition_FUBat_Intro_AECompData");
			ae_CoinIdle 				= GetAeComposition("FUBat_Coin_IdleAnim_AECompData");
			ae_CoinIdle.SetLoopFlag(true, -1);
			ae_FreeGamesLoop 			= GetAeComposition("FG_IntroBannerLoop_AECompData");
			ae_FreeGamesLoop.SetAttachedLayersToAnimateSimultaneously(true);
			ae_FreeGamesLoop.SetLoopFlag(true, -1);
			// Filled from index 3 down to 0 so that the mini asset sits at 3 and the grand asset
			// at 0; the three arrays after this follow the same layout, with every entry set to
			// loop.
			ae_CoinPrizes 				= new AnimatingAEComposition[4];
			ae_CoinPrizes[3] 			= GetAeComposition("FUBat_MiniBaby_RevealAnim_AECompData");
			ae_CoinPrizes[2] 			= GetAeComposition("FUBat_MinorBaby_RevealAnim_AECompData");
			ae_CoinPrizes[1] 			= GetAeComposition("FUBat_MajorBaby_RevealAnim_AECompData");
			ae_CoinPrizes[0] 			= GetAeComposition("FUBat_GrandBaby_RevealAnim_AECompData");
			ae_CoinGlows 				= new AnimatingAEComposition[4];
			ae_CoinGlows[3] 			= GetAeComposition("FUBat_Mini_CoinTap_SecondMatch_AECompData");
			ae_CoinGlows[3].SetLoopFlag(true, -1);
			ae_CoinGlows[2] 			= GetAeComposition("FUBat_Minor_CoinTap_SecondMatch_AECompData");
			ae_CoinGlows[2].SetLoopFlag(true, -1);
			ae_CoinGlows[1] 			= GetAeComposition("FUBat_Major_CoinTap_SecondMatch_AECompData");
			ae_CoinGlows[1].SetLoopFlag(true, -1);
			ae_CoinGlows[0] 			= GetAeComposition("FUBat_Grand_CoinTap_SecondMatch_AECompData");
			ae_CoinGlows[0].SetLoopFlag(true, -1);
			ae_CoinRingGlows 			= new AnimatingAEComposition[4];
			ae_CoinRingGlows[3] 		= GetAeComposition("FUBat_Mini_CoinTap_ThirdMatch_AECompData");
			ae_CoinRingGlows[3].SetLoopFlag(true, -1);
			ae_CoinRingGlows[2] 		= GetAeComposition("FUBat_Minor_CoinTap_ThirdMatch_AECompData");
			ae_CoinRingGlows[2].SetLoopFlag(true, -1);
			ae_CoinRingGlows[1] 		= GetAeComposition("FUBat_Major_CoinTap_ThirdMatch_AECompData");
			ae_CoinRingGlows[1].SetLoopFlag(true, -1);
			ae_CoinRingGlows[0] 		= GetAeComposition("FUBat_Grand_CoinTap_ThirdMatch_AECompData");
			ae_CoinRingGlows[0].SetLoopFlag(true, -1);
			ae_PrizeReveals 			= new AnimatingAEComposition[4];
			ae_PrizeReveals[3]			= GetAeComposition("FUBat_Tally_JackpotAwardMini_AECompData");
			ae_PrizeReveals[3].SetLoopFlag(true, -1);
			ae_PrizeReveals[2]			= GetAeComposition("FUBat_Tally_JackpotAwardMinor_AECompData");
			ae_PrizeReveals[2].SetLoopFlag(true, -1);
			ae_PrizeReveals[1]			= GetAeComposition("FUBat_Tally_JackpotAwardMajor_AECompData");
			ae_PrizeReveals[1].SetLoopFlag(true, -1);
			ae_PrizeReveals[0]			= GetAeComposition("FUBat_Tally_JackpotAwardGrand_AECompData");
			ae_PrizeReveals[0].SetLoopFlag(true, -1);
			ae_FuBat_InfoText			= GetAeComposition("FUBat_Infotext_AECompData");
			ae_FuBat_InfoText.SetLoopFlag(true,-1);
			ae_DiamondAnim 			= GetAeComposition("Sym_Diamond_AECompData");
			ae_DiamondAnim.SetAttachedLayersToAnimateSimultaneously(true);
			// Loaded here alongside the compositions, through the JSON lookup instead of a
			// composition lookup.
			pTexture_TouchToStart	= GetPhantomTextureFromJSON("PressToStart");

			ae_FreeGamesRetriggerIntro	= GetAeComposition("FG_Retrigger_AECompData");
			ae_FreeGamesRetriggerIntro.SetAttachedLayersToAnimateSimultaneously(true);
			ae_FreeGamesRetriggerLoop	= GetAeComposition("FG_Retrigger_loop_AECompData");
			ae_FreeGamesRetriggerLoop.SetAttachedLayersToAnimateSimultaneously(true);
			ae_FreeGamesRetriggerLoop.SetLoopFlag(true, -1);
        }

        /// <summary>
        /// Builds two identical rows of 14 symbol names and then creates one animating tile map for
        /// each name. The second array's rows are sized 14 while the inner loop runs to the name
        /// row's Length, so the two sizes have to stay equal.
        /// </summary>
        private void LoadSymbols()
        {
        	int i =0;
        	int j = 0;

        	// Both rows get the same 14 names in the same order; index 0 is the wild, 12 the
        	// diamond and 13 the scatter.
        	_strings_SymbolsNames = new string[2][];
			for( i = 0; i < _strings_SymbolsNames.Length; ++i )
			{
				_strings_SymbolsNames[ i ] 	= new string[14];
				_strings_SymbolsNames[i][0] = "BG_Sym_Wild";
				_strings_SymbolsNames[i][1] = "BG_Sym_A";
				_strings_SymbolsNames[i][2] = "BG_Sym_B";
                _strings_SymbolsNames[i][3] = "BG_Sym_D";
                _strings_SymbolsNames[i][4] = "BG_Sym_C";
				_strings_SymbolsNames[i][5] = "BG_Sym_E";
				_strings_SymbolsNames[i][6] = "BG_Sym_F";
				_strings_SymbolsNames[i][7] = "BG_Sym_G";
				_strings_SymbolsNames[i][8] = "BG_Sym_H";
				_strings_SymbolsNames[i][9] = "BG_Sym_I";
				_strings_SymbolsNames[i][10] = "BG_Sym_J";
				_strings_SymbolsNames[i][11] = "BG_Sym_K";
				// The diamond entry is the only one without the "BG_" prefix.
				_strings_SymbolsNames[i][12] = "Sym_Diamond";
				_strings_SymbolsNames[i][13] = "BG_Sym_Scatter";
					// Alter Sym handled by AEComp :(
			}

			//--------------------------------------------------
			//	Allocate AnimatingTileMaps for Symbol timings
			//		- Freegame can share same animating tile map contents
			//--------------------------------------------------
			pAnimsTimeMap_Symbols = new AnimatingTileMap[ 2 ][];
			// The outer loop uses this array's length of 2 to index _strings_SymbolsNames as well,
			// which also has 2 rows.
			for( i = 0; i < pAnimsTimeMap_Symbols.Length; ++i )
			{
				pAnimsTimeMap_Symbols[ i ] = new AnimatingTileMap[14];
				for( j = 0; j < _strings_SymbolsNames[i].Length; ++j )
				{
					// A null or empty name leaves its slot null instead of creating a tile map;
					// none of the 14 names set above is null or empty, so every slot currently
					// receives a map.
					if( _strings_SymbolsNames[i][j] != null )
					{
						if( _strings_SymbolsNames[i][j] == string.Empty )
						{
							pAnimsTimeMap_Symbols[ i][j] = null;
						}
						else
						{
							pAnimsTimeMap_Symbols[i][j] = CreateAnimatingTileMapFromTextureString(_strings_SymbolsNames[i][j]);
						}
					}
					else
					{
						pAnimsTimeMap_Symbols[i][j] = null;
					}
				}
			}
        }

		/// <summary>
		/// Loads each sample by name and then builds the three five-entry arrays from fields
		/// already loaded here, so the field loads must come before the array fills.
		/// </summary>
		private void LoadSamples()
		{
			var i = 0;

			// Requests the same "major_jackpot" name that pSample_major_jackpot requests further
			// down.
			pSample_SlotGameIntro 	= GetPhantomSample("major_jackpot", true);
			pSample_ReelStop 		= GetPhantomSample("reel_stop", true);

	        // The loop uses the literal 18 for both the array size and the bound, matching the 18
	        // names in _str_BangupSampleNames.
	        pSamples_Bangups = new PhantomSample[18];
	        for( i = 0; i < 18; ++i )
	        {
	        	pSamples_Bangups[ i ] = GetPhantomSample(_str_BangupSampleNames[i], true);
	        }

	        pSample_Bat_flying               		= GetPhantomSample("Bat_flying", true);
	        pSample_Bat_flying_gong_reel_1      	= GetPhantomSample("Bat_flying_gong_reel_1", true);
	        pSample_Bat_flying_gong_reel_2      	= GetPhantomSample("Bat_flying_gong_reel_2", true);
	        pSample_Bat_flying_gong_reel_3      	= GetPhantomSample("Bat_flying_gong_reel_3", true);
	        pSample_Bat_flying_gong_reel_4      	= GetPhantomSample("Bat_flying_gong_reel_4", true);
	        pSample_Bat_flying_gong_reel_5      	= GetPhantomSample("Bat_flying_gong_reel_5", true);
	        // The four reel-stop fields all request "Bat_flying", the name already used for
	        // pSample_Bat_flying.
	        pSample_Bat_flying_reel_stop 			= GetPhantomSample("Bat_flying", true);
	        pSample_Bat_flying_reel_stop2 			= GetPhantomSample("Bat_flying", true);
	        pSample_Bat_flying_reel_stop3 			= GetPhantomSample("Bat_flying", true);
	        pSample_Bat_flying_reel_stop4 			= GetPhantomSample("Bat_flying", true);

	        pSample_gong_reel_1                 	= GetPhantomSample("gong_reel_1", true);
	        pSample_gong_reel_2                 	= GetPhantomSample("gong_reel_2", true);
	        pSample_gong_reel_3                 	= GetPhantomSample("gong_reel_3", true);
	        pSample_gong_reel_4                 	= GetPhantomSample("gong_reel_4", true);
	        pSample_gong_reel_5                 	= GetPhantomSample("gong_reel_5", true);


	        // Slot k gets gong_reel_(k+1), for example slot 0 gets gong_reel_1 and slot 4 gets
	        // gong_reel_5.
	        pSamples_GongTrigs          			= new PhantomSample[ 5 ] ;
	        pSamples_GongTrigs[0]					= pSample_gong_reel_1;
	        pSamples_GongTrigs[1]					= pSample_gong_reel_2;
	        pSamples_GongTrigs[2]					= pSample_gong_reel_3;
	        pSamples_GongTrigs[3]					= pSample_gong_reel_4;
	        pSamples_GongTrigs[4]					= pSample_gong_reel_5;

		    // Only four distinct fields exist, so slot 4 reuses the slot 0 field and slots 0 and 4
		    // refer to the same sample.
		    pSamples_BatReelStop					= new PhantomSample[ 5 ]; 
		    pSamples_BatReelStop[ 0 ]				= pSample_Bat_flying_reel_stop;
		    pSamples_BatReelStop[ 1 ]				= pSample_Bat_flying_reel_stop2;
		    pSamples_BatReelStop[ 2 ]				= pSample_Bat_flying_reel_stop3;
		    pSamples_BatReelStop[ 3 ]				= pSample_Bat_flying_reel_stop4;
		    pSamples_BatReelStop[ 4 ]				= pSample_Bat_flying_reel_stop;

		    // Slot k gets Bat_flying_gong_reel_(k+1), matching the reel numbering of
		    // pSamples_GongTrigs.
		    pSamples_GongBatFlyTrigs 				= new PhantomSample[ 5 ];
		    pSamples_GongBatFlyTrigs[ 0 ]			= pSample_Bat_flying_gong_reel_1;
		    pSamples_GongBatFlyTrigs[ 1 ]			= pSample_Bat_flying_gong_reel_2;
		    pSamples_GongBatFlyTrigs[ 2 ]			= pSample_Bat_flying_gong_reel_3;
			pSamples_GongBatFlyTrigs[ 3 ]			= pSample_Bat_flying_gong_reel_4;
		    pSamples_GongBatFlyTrigs[ 4 ]			= pSample_Bat_flying_gong_reel_5;

			// This field takes the feature music name, not a name matching the field.
			pSample_feature_wait					= GetPhantomSample("Diamond_Eternity_Feature_Music", true);
	        pSample_feature_trigger            		= GetPhantomSample("feature_trigger", true);
	        pSample_lid_closing_long            	= GetPhantomSample("lid_closing_long", true);
	        pSample_coin_burst                  	= GetPhantomSample("coin_burst", true);
	        pSample_coins_feature_sound         	= GetPhantomSample("coins_feature_sound", true);
        	pSample_Coin_select                 	= GetPhantomSample("Coin_select", true);
	        pSample_jackpot_hit                 	= GetPhantomSample("jackpot_hit", true);
	        pSample_mini_jackpot                 	= GetPhantomSample("mini_jackpot", true);
			pSample_minor_jackpot                 	= GetPhantomSample("minor_jackpot", true);
			pSample_major_jackpot                 	= GetPhantomSample("major_jackpot", true);
			pSample_grand_jackpot                 	= GetPhantomSample("grand_jackpot", true);

		}


        /// <summary>
        /// Wraps the single name in an array for the tile map lookup and passes the same tile map
        /// as both the first and second argument. The frame range runs from 0 to GetNumFrames()
        /// minus 1, so a map with 10 frames gives a last index of 9; 16f is passed through
        /// unchanged.
        /// </summary>
        private AnimatingTileMap CreateAnimatingTileMapFromTextureString(string str_Name )
        {
            string[] arr_TileMapsNames = { str_Name };
            PhantomTileMap tileMap = GetPhantomTileMap( arr_TileMapsNames );
            AnimatingTileMap animTileMap = new AnimatingTileMap(  tileMap, tileMap, 0, 0, tileMap.GetNumFrames()-1, 16f );

            return animTileMap;
        }

		/// <summary>
		/// Both fonts come from the same "Font1" source and differ only in the name prefix passed
		/// as the second argument.
		/// </summary>
		private void LoadFonts()
		{
			pFont_JackpotMeterFont = GetPhantomFont("Font1", "JackPotMeter_TallyFont_");
			pFont_PrizeFont = GetPhantomFont("Font1", "FUBat_JackpotAward_TallyFont_");
		}

		/// <summary>
		/// Looks up each particle system by name; the two four-entry arrays are filled in tier
		/// order from index 0 grand up to 3 mini.
		/// </summary>
		private void LoadParticles()
		{
			pPart_BigWin			= GetParticleSystem("PART_Coins_Celebration");
			pPart_SymWildLoop		= GetParticleSystem("Sym_Wild_Loop");
			pPart_SymWild_FuBatCoin	= GetParticleSystem("Sym_Wild_FUBatCoinPay");
			pPart_FuBabyReveal		= new PhantomParticleSystem[4];
			pPart_FuBabyReveal[0]	= GetParticleSystem("FUBabyReveal_GrandPrize");
			pPart_FuBabyReveal[1]	= GetParticleSystem("FUBabyReveal_MajorPrize");
			pPart_FuBabyReveal[2]	= GetParticleSystem("FUBabyReveal_MinorPrize");
			pPart_FuBabyReveal[3]	= GetParticleSystem("FUBabyReveal_MiniPrize");
			pPart_FuBabyRevealTrail = new PhantomParticleSystem[4];
			pPart_FuBabyRevealTrail[0] = GetParticleSystem("FUBabyRevealTrail_GrandPrize");
			pPart_FuBabyRevealTrail[1] = GetParticleSystem("FUBabyRevealTrail_MajorPrize");
			pPart_FuBabyRevealTrail[2] = GetParticleSystem("FUBabyRevealTrail_MinorPrize");
			pPart_FuBabyRevealTrail[3] = GetParticleSystem("FUBabyRevealTrail_MiniPrize");
			pPart_PotBurstExplosion	= GetParticleSystem("FUBat_Transition");
			pPart_SymDiamond_Bg		= GetParticleSystem("Diamond_Bg");
			// This field for the diamond symbol takes the "X5_v2A" particle system.
			pPart_SymDiamond_X5		= GetParticleSystem("X5_v2A");
			pPart_FSBanner_Intro	= GetParticleSystem("ATTACH_FG_Banner");
			pPart_AlterSym_Box		= GetParticleSystem("ATTACH_Box");
			pPart_AlterSym_Jewel 	= GetParticleSystem("ATTACH_Jewel");

		}



#endregion //FUNCTIONS
	}
}
