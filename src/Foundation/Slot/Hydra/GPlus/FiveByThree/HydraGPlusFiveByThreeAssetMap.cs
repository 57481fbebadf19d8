/*
 * Two asset maps load this 5x3 game's art through the lookup helpers inherited from AssetMap, both
 * inside their InitializeAssets override. The standard map builds a list of frame names for the
 * start-bonus sequence, fetches single-frame tile maps by name, and wraps three of them in
 * AnimatingTileMap objects. The HD map instead fetches textures by JSON name, two tile maps with
 * their animating wrappers, five particle systems, a font, a sample and a coordinate loader. In
 * both, a tile map has to be fetched before the AnimatingTileMap that wraps it is built, so the
 * statement order inside InitializeAssets matters.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	/// <summary>
	/// Public handles for the standard-resolution assets; only those assigned in InitializeAssets
	/// get values here.
	/// </summary>
	public class HydraGPlusFiveByThreeAssetMap : AssetMap
	{
		public PhantomTileMap pTileMap_Retrigger;
		public PhantomTileMap pTileMap_FiveOfAKind;
		
		public PhantomTileMap pTileMap_ClickToStart;

		public PhantomTileMap pTileMap_BigWin;
		public PhantomTileMap pTileMap_BigWinText;

		public PhantomTileMap pTileMap_WinMeterFX;
		public PhantomTileMap pTileMap_MenuDenomMO;
		public PhantomTileMap pTileMap_UpDownMO;

		public AnimatingTileMap pAnimTileMap_Retrigger;
		public AnimatingTileMap pAnimTileMap_FiveOfAKind;
		
		public AnimatingTileMap pAnimTileMap_ClickToStart;

		public AnimatingTileMap pAnimTileMap_BigWin;
		public AnimatingTileMap pAnimTileMap_BigWinText;

		public AnimatingTileMap pAnimTileMap_WinMeterFX;
		public AnimatingTileMap pAnimTileMap_MenuDenomMO;
		public AnimatingTileMap pAnimTileMap_UpDownMO;

		/// <summary>
		/// Each array is sized for four textures when the object is built, and its entries start
		/// out null.
		/// </summary>
		public PhantomTexture[] pTexture_DecreaseBetPerLine = new PhantomTexture[4];
		public PhantomTexture[] pTexture_IncreaseBetPerLine = new PhantomTexture[4];
		public PhantomTexture[] pTexture_MenuButton = new PhantomTexture[4];
		public PhantomTexture[] pTexture_DenomButton = new PhantomTexture[4];

		/// <summary>
		/// The true passed to the base constructor is shared with the HD map.
		/// </summary>
		public HydraGPlusFiveByThreeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{

		}
		
		protected override void InitializeAssets()
		{
			// Base initialisation runs first, so whatever it sets up is in place before the Get*
			// lookups below use it.
			base.InitializeAssets();
			
			// Holds 24 frame names that GetPhantomTileMap receives as one tile map.
			string[] STARTBONUS_TILEMAPS = new string[24];			
			for( int i = 0; i < STARTBONUS_TILEMAPS.Length; i++ )
			{
				// Pads the frame number to two digits: i = 8 gives "GPlus5x3StartBonus_09", and i
				// = 9 gives "GPlus5x3StartBonus_10", up to "_24" at i = 23.
				if( i < 9 )
				{
					STARTBONUS_TILEMAPS[i] = string.Concat("GPlus5x3StartBonus_0", (i + 1 ));
				}
				else
				{
					STARTBONUS_TILEMAPS[i] = string.Concat("GPlus5x3StartBonus_", (i + 1 ));
				}
			}
			
			// Each of these tile maps is a single named frame.
			string[] RETRIGGER_TILEMAPS = { "GPlus5x3Retrigger" };
			string[] FIVEOFAKIND_TILEMAPS = { "GPlus5x3FiveOfAKind" };
			string[] BIGWIN_TILEMAPS = { "GPlus5x3BigWinPanel" };	
			string[] BIGWINTEXT_TILEMAPS = { "GPlus5x3BigWinText" };
			
			// Phantom TileMaps --------------------------
			pTileMap_Retrigger = GetPhantomTileMap( RETRIGGER_TILEMAPS );
			pTileMap_FiveOfAKind = GetPhantomTileMap( FIVEOFAKIND_TILEMAPS );
			pTileMap_ClickToStart = GetPhantomTileMap( STARTBONUS_TILEMAPS );
			pTileMap_BigWin = GetPhantomTileMap( BIGWIN_TILEMAPS );
			pTileMap_BigWinText = GetPhantomTileMap( BIGWINTEXT_TILEMAPS	 );
			
			// Animating TileMaps ------------------------
			pAnimTileMap_Retrigger = new AnimatingTileMap( pTileMap_Retrigger, 0, 0, 16.0f, false, 0.0f, 0, 0 );
			// Built the same way as the Retrigger wrapper except for the fourth argument, 12.0f
			// instead of 16.0f.
			pAnimTileMap_FiveOfAKind = new AnimatingTileMap( pTileMap_FiveOfAKind, 0, 0, 12.0f, false, 0.0f, 0, 0 );
			// The only wrapper here that passes true, and the only one that passes 22 as the third
			// and seventh arguments; its tile map holds 24 frames.
			pAnimTileMap_ClickToStart = new AnimatingTileMap( pTileMap_ClickToStart, 0, 22, 16.0f, true, 0.0f, 22, 0 );
		}		
	}
		
	// ---------------------------------------------------------------
	// HD-only assets
	// ---------------------------------------------------------------
	public class HydraGPlusFiveByThreeAssetMapHD : AssetMap
	{
		public PhantomTexture pTexture_BigWinPanel;
		public PhantomTexture pTexture_BigWinText;
		public PhantomTexture pTexture_ReelFrame;
		public PhantomTexture pTexture_Retrigger;

		public PhantomTileMap pTileMap_BigWin;
		public PhantomTileMap pTileMap_BigWinText;
		
		public AnimatingTileMap pAnimTileMap_BigWin;
		public AnimatingTileMap pAnimTileMap_BigWinText;
		
		public PhantomParticleSystem pParticleSystem_5ofaKindAnim;
		public PhantomParticleSystem pParticleSystem_GPlus5x3AnticipationFrame;
		public PhantomParticleSystem pParticleSystem_TouchToStart;
		public PhantomParticleSystem pParticleSystem_TouchToStartExits;
		public PhantomParticleSystem pParticleSystem_CoinSpray;
		
		public PhantomFont pFont_BigWinFont;
		public PhantomSample pSample_anticipation;
		
		public CoordLoader pCoordLoader;
		
		/// <summary>
		/// Passes the same flag to the base as the standard map.
		/// </summary>
		public HydraGPlusFiveByThreeAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
			
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			// Each of these four textures is looked up by name through the JSON-based loader.
			pTexture_BigWinPanel = GetPhantomTextureFromJSON( "BigWinPanel" );	
			pTexture_BigWinText = GetPhantomTextureFromJSON( "BigWinText" );	
			pTexture_ReelFrame = GetPhantomTextureFromJSON( "ReelFrame" );	
			pTexture_Retrigger = GetPhantomTextureFromJSON( "Retrigger" );	
			
			string[] BIGWIN_TILEMAPS = {
				"BigWinPanel"
			};
			
			string[] BIGWINTEXT_TILEMAPS = {
				"BigWinText"
			};
			
			pTileMap_BigWin = GetPhantomTileMap( BIGWIN_TILEMAPS );
			pTileMap_BigWinText = GetPhantomTileMap( BIGWINTEXT_TILEMAPS );
			
			// This overload takes the tile map twice, and the remaining arguments match the
			// standard Retrigger wrapper.
			pAnimTileMap_BigWin = new AnimatingTileMap( pTileMap_BigWin, pTileMap_BigWin, 0, 0, 0, 16.0f, false, 0.0f, 0, 0 );
			pAnimTileMap_BigWinText = new AnimatingTileMap( pTileMap_BigWinText, pTileMap_BigWinText, 0, 0, 0, 16.0f, false, 0.0f, 0, 0 );
			
			pParticleSystem_5ofaKindAnim = GetParticleSystem( "5ofaKindAnim" );
			pParticleSystem_GPlus5x3AnticipationFrame = GetParticleSystem( "GPlus5x3AnticipationFrame" );
			pParticleSystem_TouchToStart = GetParticleSystem( "TouchToStart" );
			pParticleSystem_TouchToStartExits = GetParticleSystem( "TouchToStartExits" );
			pParticleSystem_CoinSpray = GetParticleSystem( "CoinSpray_GPlus" );
			
			// Reads the font from "Fonts1" using the "BigWinFont_" name prefix.
			pFont_BigWinFont = GetPhantomFont( "Fonts1", "BigWinFont_" );
			pSample_anticipation = GetPhantomSample( "anticipation", true );
			
			// The coordinate set is loaded by name and kept for callers that lay out the HD
			// assets.
			pCoordLoader = GetCoordLoader( "G+5x3Coords" );
		}
	}
}
