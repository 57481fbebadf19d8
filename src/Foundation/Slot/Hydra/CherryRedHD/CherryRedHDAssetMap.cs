/*
 * Resolves the CherryRed game's assets from the bundle into public fields that other code reads: a
 * coordinate loader, the math loader, three fonts, two border textures, sound samples, thirteen
 * symbol tile maps and AE compositions. The InitializeAssets override runs the base setup first
 * and then one helper per asset kind. Each helper pulls its items by name through the inherited
 * getters, so every field stays null until that override has run. Several arrays are filled by
 * building numbered names in a loop, so each array's length fixes how many numbered names are
 * requested.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.CherryRedHD;


namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
	public class CherryRedHDAssetMap : AssetMap 
	{
		public CoordLoader 				cl_CR; 
		public MathLoader				ml_CR;    
	    /// <summary>
	    /// Indexed by the SYM_ constants in CherryRedHDEnums, from SYM_XX_Czr at 0 (SYM_WILD) to
	    /// SYM_XX_Spin at 12 (SYM_BONUS), with length SYM_COUNT.
	    /// </summary>
	    public AnimatingTileMap[] 		pAnim_MainSymbols;
	    public PhantomTexture 			pTexture_SYM_XX_Border;
		public PhantomTexture 			pTexture_SYM_XX_Borderflames;
		public PhantomFont 				pFont_Mystery;
		public PhantomFont 				pFont_Payline;
		public PhantomFont 				pFont_Congrats;
		public PhantomSample 			pSample_CR_SLOT_INTRO;
		public PhantomSample 			pSample_CreditRack_End;
		public PhantomSample 			pSample_CreditRack_STEREO;
		public PhantomSample 			pSample_curtains;
		public PhantomSample 			pSample_freespinmusic1;
		public PhantomSample[] 			pSamples_logo;
		public PhantomSample 			pSample_newWindup;
		public PhantomSample[] 			pSamples_rs;
		public PhantomSample[] 			pSamples_rstop;
		public PhantomSample 			pSample_RW_WheelSpin_01c;
		public PhantomSample 			pSample_RW_WheelStop_02;
		public PhantomSample 			pSample_top_prog_award;
        public PhantomSample 			pSample_total_box;
		public PhantomSample 			pSample_trans_1;
		public AnimatingAEComposition	CEL_Anim_Congrats100_AECompData;
		public AnimatingAEComposition	CEL_Anim_Congrats_AECompData;
		public AnimatingAEComposition	CEL_Anim_Lv1_AECompData;
		public AnimatingAEComposition	CEL_Anim_Lv2_AECompData;
		public AnimatingAEComposition	CEL_Anim_Lv3_AECompData;
		public AnimatingAEComposition	CEL_BO_Wheel_Sparkle_AECompData;
		public AnimatingAEComposition	PLT_BG_AECompData;
		public AnimatingAEComposition	PLT_BO_Anim_Cherry_AECompData;
		public AnimatingAEComposition	PLT_BO_Anim_Touch_AECompData;
		public AnimatingAEComposition	PLT_BO_Anim_Wheel_AECompData;
		public AnimatingAEComposition	PLT_FS_AECompData;
		/// <summary>
		/// Holds five compositions, and the name at index i carries the number i + 1.
		/// </summary>
		public AnimatingAEComposition[]	PAY_AEComps;
		public AnimatingAEComposition	PLT_XX_BigWinner_AECompData;
		public AnimatingAEComposition	TRN_Anim_Mystery_AECompData;
		public AnimatingAEComposition	TRN_Anim_XX_AECompData;
		
		/// <summary>
		/// Passes the bundle and stage size straight to the base constructor along with a fixed
		/// true flag; no field is assigned here, only in InitializeAssets.
		/// </summary>
		public CherryRedHDAssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base (pBundle, stageWidth, stageHeight, true)
		{
		
		}
		
		protected override void InitializeAssets ()
		{
			base.InitializeAssets ();
			
			cl_CR								= GetCoordLoader ("CherryRedChoords");
			ml_CR								= GetMathLoader();

			// Each helper fills its own fields and reads none of the others, so this order only
			// decides the order of the name lookups.
			InitPhantomFonts();
			InitPhantomTextures();
			InitPhantomSamples();
			InitSymbolTextures();
			InitAEComps();

		}
		
		private void InitAEComps()
		{
			CEL_Anim_Congrats100_AECompData = GetAeComposition("CEL_Anim_Congrats100_AECompData");
			CEL_Anim_Congrats_AECompData = GetAeComposition("CEL_Anim_Congrats_AECompData");
			// The sparkle, touch and big-winner compositions are the three switched to looping
			// right after lookup. The level compositions below get playback settings, and all the
			// rest keep what the lookup returns.
			CEL_BO_Wheel_Sparkle_AECompData = GetAeComposition("CEL_BO_Wheel_Sparkle_AECompData"); CEL_BO_Wheel_Sparkle_AECompData.SetLoopFlag (true, -1);
			PLT_BG_AECompData = GetAeComposition("PLT_BG_AECompData");
			PLT_BO_Anim_Cherry_AECompData = GetAeComposition("PLT_BO_Anim_Cherry_AECompData");
			PLT_BO_Anim_Touch_AECompData = GetAeComposition("PLT_BO_Anim_Touch_AECompData"); PLT_BO_Anim_Touch_AECompData.SetLoopFlag (true, -1);
			PLT_BO_Anim_Wheel_AECompData = GetAeComposition("PLT_BO_Anim_Wheel_AECompData");
			PLT_FS_AECompData = GetAeComposition("PLT_FS_AECompData");
			TRN_Anim_XX_AECompData = GetAeComposition("TRN_Anim_XX_AECompData");
			
			PAY_AEComps = new AnimatingAEComposition[5];
			for (int i = 0; i < PAY_AEComps.Length; i++)
			{
				// i = 0 requests PLT_PAY1_AECompData and i = 4 requests PLT_PAY5_AECompData.
				PAY_AEComps[i] = GetAeComposition("PLT_PAY" + (i + 1) + "_AECompData");
			}
			
			CEL_Anim_Lv1_AECompData = GetAeComposition("CEL_Anim_Lv1_AECompData");
			// Lv1, Lv2 and Lv3 get identical arguments, so changing one call alone makes that
			// level play differently from the other two.
			CEL_Anim_Lv1_AECompData.SetPlaybackInfo (0, 89, 30.0f, true, 0.0f, 0, 30);
			CEL_Anim_Lv2_AECompData = GetAeComposition("CEL_Anim_Lv2_AECompData");
			CEL_Anim_Lv2_AECompData.SetPlaybackInfo (0, 89, 30.0f, true, 0.0f, 0, 30);
			CEL_Anim_Lv3_AECompData = GetAeComposition("CEL_Anim_Lv3_AECompData");
			CEL_Anim_Lv3_AECompData.SetPlaybackInfo (0, 89, 30.0f, true, 0.0f, 0, 30);
			TRN_Anim_Mystery_AECompData = GetAeComposition("TRN_Anim_Mystery_AECompData");

			PLT_XX_BigWinner_AECompData = GetAeComposition("PLT_XX_BigWinner_AECompData"); PLT_XX_BigWinner_AECompData.SetLoopFlag (true, -1);
		}
		
		private void InitPhantomFonts()
		{
			// All three fonts are looked up under the same first argument, Fonts1, and differ only
			// in the second.
			pFont_Mystery	= GetPhantomFont ("Fonts1", "Mystery");
			pFont_Payline	= GetPhantomFont ("Fonts1", "Payline");
			pFont_Congrats	= GetPhantomFont ("Fonts1", "Congrats");
		}
		
		private void InitPhantomTextures()
		{
			// Both border textures go through the JSON-based texture lookup rather than the tile
			// map lookup used for symbols.
			pTexture_SYM_XX_Border = GetPhantomTextureFromJSON("SYM_XX_Border");
			pTexture_SYM_XX_Borderflames = GetPhantomTextureFromJSON("SYM_XX_Borderflames");
		}
		
		private void InitPhantomSamples()
		{
			// Numbered sets are built from a prefix plus a 1-based index: rs1 to rs13, rstop1 to
			// rstop5 and logo1 to logo3.
			pSamples_rs = new PhantomSample[13];
			for (int i = 0; i < pSamples_rs.Length; i++) { pSamples_rs[i] = GetPhantomSample( "rs" + (i + 1), true );	}
			pSamples_rstop = new PhantomSample[5];
			for (int i = 0; i < pSamples_rstop.Length; i++) { pSamples_rstop[i] = GetPhantomSample( "rstop" + (i + 1), true ); }
			pSample_CR_SLOT_INTRO = GetPhantomSample( "CR_SLOT_INTRO", true );
			pSample_CreditRack_STEREO = GetPhantomSample( "CreditRack_STEREO", true );
			pSample_CreditRack_End = GetPhantomSample( "CreditRack_End", true );
			pSample_freespinmusic1 = GetPhantomSample( "freespinmusic1", true );
			pSamples_logo = new PhantomSample[3];
			for (int i = 0; i < pSamples_logo.Length; i++) { pSamples_logo[i] = GetPhantomSample( "logo" + (i + 1), true ); }
			pSample_total_box = GetPhantomSample( "total_box", true );
			pSample_trans_1 = GetPhantomSample( "trans_1", true );
			pSample_curtains = GetPhantomSample( "curtains", true );
			pSample_RW_WheelSpin_01c = GetPhantomSample( "RW_WheelSpin_01c", true );
			pSample_RW_WheelStop_02 = GetPhantomSample( "RW_WheelStop_02", true );
			pSample_top_prog_award = GetPhantomSample( "top_prog_award", true );
			pSample_newWindup = GetPhantomSample( "newWindup", true );
		}
		
		private void InitSymbolTextures()
		{
			// Array position is the symbol id, and the trailing comments give the symbol each name
			// stands for. This order has to match SYM_WILD through SYM_BONUS in CherryRedHDEnums.
			pAnim_MainSymbols = new AnimatingTileMap[13];
			pAnim_MainSymbols[0]  = CreateAnimatingTileMapForSymbol("SYM_XX_Czr");							// Wild
			pAnim_MainSymbols[1]  = CreateAnimatingTileMapForSymbol("SYM_XX_CherryRed");					// Cherry+Red
			pAnim_MainSymbols[2]  = CreateAnimatingTileMapForSymbol("SYM_XX_Radio");						// Radio
			pAnim_MainSymbols[3]  = CreateAnimatingTileMapForSymbol("SYM_XX_Lipstick");						// Lipstick
			pAnim_MainSymbols[4]  = CreateAnimatingTileMapForSymbol("SYM_XX_Dice");							// Dice
			pAnim_MainSymbols[5]  = CreateAnimatingTileMapForSymbol("SYM_XX_Cherry");						// Cherry
			pAnim_MainSymbols[6]  = CreateAnimatingTileMapForSymbol("SYM_XX_A");							// Ace
			pAnim_MainSymbols[7]  = CreateAnimatingTileMapForSymbol("SYM_XX_K");							// King
			pAnim_MainSymbols[8]  = CreateAnimatingTileMapForSymbol("SYM_XX_Q");							// Queen
			pAnim_MainSymbols[9]  = CreateAnimatingTileMapForSymbol("SYM_XX_J");							// Jack
			pAnim_MainSymbols[10] = CreateAnimatingTileMapForSymbol("SYM_XX_10");							// 10
			pAnim_MainSymbols[11] = CreateAnimatingTileMapForSymbol("SYM_XX_9");							// 9
			pAnim_MainSymbols[12] = CreateAnimatingTileMapForSymbol("SYM_XX_Spin");							// Bonus
		}
		
		private AnimatingTileMap CreateAnimatingTileMapForSymbol( string symbolName )
		{
			// Each symbol gets a tile map with no border animation and with its current, first and
			// last frame all 0. It plays at 16 frames per second with no ping-pong, duration or
			// delay.
			PhantomTileMap map = GetPhantomTileMap ( symbolName );
			return new AnimatingTileMap ( phantomMap: map, borderAnimationMap: null, currentAnimationFrameID: 0, firstAnimationFrameID: 0, lastAnimationFrameID: 0,
											fAnimationFPS: 16, bIfLastFrameIsNotLoopedIntoThenPingPong: false, fPingPongFadeSpeedAmount: 0.0f, iDuration: 0, iDelay: 0);
		}
	}
}
