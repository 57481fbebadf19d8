/*
 * Loads the Winning Times assets from one asset bundle: textures, symbol tile maps, AE
 * compositions, the pay font, sound samples, and the coordinate and math loaders. It also builds
 * sprites from those assets on request. InitializeAssets fills the fields once, after the base
 * assets, and the Get methods only read those fields, so they work only after it has run. Some
 * arrays point at the same objects as the single fields, such as the four help pages reused as pay
 * chart pages and the four reel-spin loops.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.WinningTimes
{
	/// <summary>
	/// IL2CPP builds of this class skip null, array-bounds and divide-by-zero checks, so callers
	/// must keep indexes such as iPage in range.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] 
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class WinningTimesAssetMap : AssetMap
	{
		public PhantomTexture pTexture_ReelFrame;
		public PhantomTexture pTexture_Highlight;
		/// <summary>
		/// Holds the same four compositions as the HelpScreen page fields, with index 0–3 matching
		/// pages 1–4.
		/// </summary>
		private AnimatingAEComposition[] pAECompArray_PayCharts;
		/// <summary>
		/// Indexed by the symbol IDs in WinningTimesSlotEnums. Only slots 5–9 (C to G) get a tile
		/// map. Slots 0–4 (the wilds, A and B) stay null, and the slot game gives those symbols AE
		/// compositions as animations.
		/// </summary>
		public AnimatingComposition[] pAnimTileMap_MainStaticSymbols;
		
		public AnimatingAEComposition pAEComp_HelpScreen_Page1_AECompData;
		public AnimatingAEComposition pAEComp_HelpScreen_Page2_AECompData;
		public AnimatingAEComposition pAEComp_HelpScreen_Page3_AECompData;
		public AnimatingAEComposition pAEComp_HelpScreen_Page4_AECompData;
		
		public AnimatingAEComposition pAEComp_ReelPlateAECompData;
		
		public AnimatingAEComposition pAEComp_SymbolAAECompData;
		public AnimatingAEComposition pAEComp_SymbolBAECompData;
		
		public AnimatingAEComposition pAEComp_SymbolWildAAECompData;
		public AnimatingAEComposition pAEComp_SymbolWildBAECompData;
		public AnimatingAEComposition pAEComp_SymbolWildCAECompData;
		
		public PhantomFont pFont_PayFont;
		
		public PhantomSample pSample_credit_end;
		public PhantomSample pSample_credit;
		public PhantomSample pSample_Mult;
		public PhantomSample pSample_outro;
		public PhantomSample pSample_reelspin1;
		public PhantomSample pSample_reelspin2;
		public PhantomSample pSample_reelspin3;
		public PhantomSample pSample_reelspin4;
		public PhantomSample pSample_reelstop;
		
		public PhantomSample pSample_maxcoin;
		
		/// <summary>
		/// The same four objects as pSample_reelspin1..4, in that order; the slot game picks one by
		/// index.
		/// </summary>
		public PhantomSample[] pSample_ReelSpins;
		public PhantomSample[] pSample_bangUp;
		public PhantomSample[] pSample_stinger;
		
		public CoordLoader pCoordLoader_WinningTimes;
		public MathLoader pMathLoader_WinningTimes;
	
		/// <summary>
		/// Passes the bundle and stage size straight to AssetMap; all loading happens in
		/// InitializeAssets.
		/// </summary>
		public WinningTimesAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true )
		{
		}
		
		protected override void InitializeAssets()
		{
			// Base assets load first, before this game's own entries.
			base.InitializeAssets();
			
			string[] strSymbolC = new string[]{ "SymbolC" };
			string[] strSymbolD = new string[]{ "SymbolD" };
			string[] strSymbolE = new string[]{ "SymbolE" };
			string[] strSymbolF = new string[]{ "SymbolF" };
			string[] strSymbolG = new string[]{ "SymbolG" };
			
			pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
			pTexture_Highlight = GetPhantomTextureFromJSON("SymbolHighlight");
			
			//main game symbols:
			pAnimTileMap_MainStaticSymbols = new AnimatingComposition[ 10 ];
			
			// The slot index equals the symbol ID, e.g. SymbolC goes to 5, which is SYMBOL_C.
			pAnimTileMap_MainStaticSymbols[ 5 ] = new AnimatingTileMap( GetPhantomTileMap( strSymbolC ), null, 0, 0, 0, 16 );
			pAnimTileMap_MainStaticSymbols[ 6 ] = new AnimatingTileMap( GetPhantomTileMap( strSymbolD ), null, 0, 0, 0, 16 );
			pAnimTileMap_MainStaticSymbols[ 7 ] = new AnimatingTileMap( GetPhantomTileMap( strSymbolE ), null, 0, 0, 0, 16 );
			pAnimTileMap_MainStaticSymbols[ 8 ] = new AnimatingTileMap( GetPhantomTileMap( strSymbolF ), null, 0, 0, 0, 16 );
			pAnimTileMap_MainStaticSymbols[ 9 ] = new AnimatingTileMap( GetPhantomTileMap( strSymbolG ), null, 0, 0, 0, 16 );
			
			//helpscreen assets:
			pAEComp_HelpScreen_Page1_AECompData = GetAeComposition("HelpScreen_Page1_AECompData");
			pAEComp_HelpScreen_Page2_AECompData = GetAeComposition("HelpScreen_Page2_AECompData");
			pAEComp_HelpScreen_Page3_AECompData = GetAeComposition("HelpScreen_Page3_AECompData");
			pAEComp_HelpScreen_Page4_AECompData = GetAeComposition("HelpScreen_Page4_AECompData");
			
			// Other assets:
			pAEComp_ReelPlateAECompData = GetAeComposition("ReelPlateAECompData");
			
			pAEComp_SymbolAAECompData = GetAeComposition("SymbolAAECompData");
			pAEComp_SymbolBAECompData = GetAeComposition("SymbolBAECompData");
			

			pAEComp_SymbolWildAAECompData = GetAeComposition("SymbolWildAAECompData");
			pAEComp_SymbolWildBAECompData = GetAeComposition("SymbolWildBAECompData");
			pAEComp_SymbolWildCAECompData = GetAeComposition("SymbolWildCAECompData");
			
			
			//paychart assets
			pAECompArray_PayCharts = new AnimatingAEComposition[ 4 ];
			// This must run after the help pages above are loaded, or the pay chart slots would
			// copy null references.
			pAECompArray_PayCharts[0] = pAEComp_HelpScreen_Page1_AECompData;
			pAECompArray_PayCharts[1] = pAEComp_HelpScreen_Page2_AECompData;
			pAECompArray_PayCharts[2] = pAEComp_HelpScreen_Page3_AECompData;
			pAECompArray_PayCharts[3] = pAEComp_HelpScreen_Page4_AECompData;
			
			//audio:
			pFont_PayFont = GetPhantomFont("Font1", "PayFont_");
			
			pSample_credit_end = GetPhantomSample("credit-end", true );
			pSample_credit = GetPhantomSample("credit", true );
			pSample_Mult = GetPhantomSample("Mult", true );
			pSample_outro = GetPhantomSample("outro", true );
			pSample_reelspin1 = GetPhantomSample("reelspin1", true );
			pSample_reelspin2 = GetPhantomSample("reelspin2", true );
			pSample_reelspin3 = GetPhantomSample("reelspin3", true );
			pSample_reelspin4 = GetPhantomSample("reelspin4", true );
			pSample_reelstop = GetPhantomSample("reelstop", true );
			
			pSample_maxcoin = GetPhantomSample("maxcoin", true);
			
			// bangUp and stinger are one-element arrays that reuse the credit and credit-end
			// samples loaded above.
			pSample_bangUp = new PhantomSample[1];
			pSample_bangUp[0] = pSample_credit;
			
			pSample_stinger = new PhantomSample[1];
			pSample_stinger[0] = pSample_credit_end;
			
			// The order here sets the index that the slot game's StartStoryboardMusic uses.
			pSample_ReelSpins = new PhantomSample[ 4 ];
			pSample_ReelSpins[0] = pSample_reelspin1;
			pSample_ReelSpins[1] = pSample_reelspin2;
			pSample_ReelSpins[2] = pSample_reelspin3;
			pSample_ReelSpins[3] = pSample_reelspin4;
			
			//math:
			pCoordLoader_WinningTimes = GetCoordLoader("WinningTimesCoords");
			pMathLoader_WinningTimes = GetMathLoader();
		}
		
		public PhantomSprite GetReelPlateSprite()
		{
			// Builds a new sprite on every call from the one shared reel plate composition.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite( pAEComp_ReelPlateAECompData, new PhantomPoint( 0.5f, 0.5f ), 1 );
		}
		
		public PhantomSprite[] GetReelFrames()
		{
			// Makes one frame per reel. Frame i sits at coord 1 + i (COORDS_ReelFrame1..5), so
			// reel 0 uses coord 1 and reel 4 uses coord 5.
			PhantomSprite[] pSpriteArray = new PhantomSprite[5];
			for( int i = 0; i < pSpriteArray.Length; i++ )
			{
				pSpriteArray[i] = PhantomSpriteFactory.CreateTextureSprite( pTexture_ReelFrame, pCoordLoader_WinningTimes.GetMidPoint( 1 + i ), 1.0f );
			}
			
			return pSpriteArray;
		}
		
		public PhantomSprite GetPayChartPage( int iPage )
		{
			// iPage must be 0–3, where page 0 is HelpScreen_Page1. A new sprite is built on each
			// call.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite( pAECompArray_PayCharts[ iPage ], new PhantomPoint( 0.5f, 0.5f ), 1.0f );
		}
	}
}
