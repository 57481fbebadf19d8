/*
 * Loads and holds the art, animation and sound assets for one slot game. They live in public
 * fields that stay null until the overridden InitializeAssets fills them. InitializeAssets runs
 * the base setup first, then fetches a coordinate loader by name and a math loader, then calls
 * four private loaders in a fixed order. The coordinate loader has to be assigned before
 * InitAEComposition runs, because that method reads a rectangle from it to clip two bonus
 * compositions. Symbol art is built as two parallel 13-entry AnimatingTileMap arrays, and each
 * entry wraps a tile map made from a single name.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.TheFearlessBride
{
	public class TheFearlessBrideAssetMap : AssetMap
	{
		//--------------------------------------------------------
		// Variables
		//--------------------------------------------------------


		// Loaders : This should contain loaders for both types of coordinate/math loaders used in every game.
		public CoordLoader cl_RS;
		/// <summary>
		/// Fetched with no name argument, unlike the coordinate loader, which is looked up by name.
		/// </summary>
		public MathLoader ml_RS;

		// Assets : This stores all textures, tilemaps, animatingtilemaps, and miscellaneous data randomly needed in this game.
		public AnimatingTileMap[] pAnim_MainSymbols;
		public AnimatingTileMap[] pAnim_MiniSymbols;
		public PhantomSample pSample_RS_BONUS_INTRO_V4;
		public PhantomSample pSample_RS_BONUS_OUTRO_V4;
		public PhantomSample pSample_RubyStar_GameIntro;
		public PhantomSample pSample_BonusGuarantee;
		public PhantomTexture[] pTextures_Info;
		/// <summary>
		/// Built from three names in the order given in InitPhantomTextures; the first and third
		/// names are the same.
		/// </summary>
		public PhantomTileMap pTilemap_miniReelTextTextures;

		// TEXTURE_ASSETS_WINLINE
		public PhantomTexture
			pTexture_MiniReelFrame;

		// TEXTURE_ASSETS_INFO
		public PhantomTexture 
			pTexture_INF_FS_Text_Tally_Pays,
			pTexture_INF_BG_Text_BonusTrigger,
			pTexture_INF_FS_Text_FreeSpins,
			pTexture_INF_FS_Text_Touch2Start;

	
		//TEXTURE_ASSETS_SYMBOLS
		public PhantomTexture
			pTexture_SYM_XX_Shadow,
			pTexture_SYM_XX_Girl_Full,
			pTexture_SYM_XX_Reel_Back;

		// AECOMPOSITION_SYM_ASSETS
		public AnimatingAEComposition 
			CEL_FS_Over_8_AECompData,
			CEL_FS_Over_15_AECompData,
			SYM_XX_Wild_AECompData,
			SYM_XX_Bonus_Hit_AECompData,
			SYM_XX_Bonus_Trigger_AECompData;
		/// <summary>
		/// Length is Constants.NUM_COLUMNS, and entry i holds the composition whose name carries
		/// P(i + 1), so entry 0 uses "_P1_".
		/// </summary>
		public AnimatingAEComposition[] ae_Paycharts;
		public AnimatingAEComposition PLT_BG_AECompData;


		//--------------------------------------------------------
		// Constructor
		//--------------------------------------------------------
		
		
		/* METHOD : Constructor
		 * --------------------------------
		 * This class's constructor.
		 * --------------------------------*/
		public TheFearlessBrideAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}


		//--------------------------------------------------------
		// Initialization
		//--------------------------------------------------------


		/* METHOD : InitializeAssets
		 * --------------------------------
		 * Use this method after Firebolt setup to initialize assets
		 * --------------------------------*/
		override protected void InitializeAssets()
		{
			
			base.InitializeAssets();

			// Phantom Assets
			cl_RS = GetCoordLoader("RS_BG_Coodfile");
			ml_RS = GetMathLoader();
			
			// We need to load the textures here

			InitAEComposition();
			// InitAEComposition must stay after the cl_RS assignment above, since it calls
			// cl_RS.GetRect and would otherwise dereference a null field.
			InitPhantomTextures();
			InitSymbolTextures();
			InitPhantomSamples();

		}

		private void InitAEComposition()
		{
			CEL_FS_Over_8_AECompData = GetAeComposition(Constants.CEL + "_FS_Over_8_AECompData");
			CEL_FS_Over_15_AECompData = GetAeComposition(Constants.CEL + "_FS_Over_15_AECompData");
			PLT_BG_AECompData = GetAeComposition(Constants.PLT + "_" + Constants.BG + "_AECompData");
			// The array size follows Constants.NUM_COLUMNS, so changing that constant changes how
			// many paychart compositions are requested.
			ae_Paycharts = new AnimatingAEComposition[Constants.NUM_COLUMNS];
			for (var i = 0; i < ae_Paycharts.Length; i++)
			{
				// For i = 0 the requested name is Constants.PAY + "_P1_AECompData", for i = 1 it
				// uses "_P2_", and so on.
				ae_Paycharts[i] = GetAeComposition(Constants.PAY + "_P" + (i + 1) + "_AECompData");
			}

			SYM_XX_Wild_AECompData = GetAeComposition(Constants.SYM_XX + "_Wild_AECompData");
			SYM_XX_Bonus_Hit_AECompData = GetAeComposition(Constants.SYM_XX + "_Bonus_Hit_AECompData");
			// Both bonus compositions take their clip rect from the same coordinate entry, 40, so
			// they are clipped to the same area.
			SYM_XX_Bonus_Hit_AECompData.CreateRelativeClipRect(cl_RS.GetRect(40));
			SYM_XX_Bonus_Trigger_AECompData = GetAeComposition(Constants.SYM_XX + "_Bonus_Trigger_AECompData");
			SYM_XX_Bonus_Trigger_AECompData.CreateRelativeClipRect(cl_RS.GetRect(40));
		}

		private void InitPhantomTextures()
		{
			pTexture_SYM_XX_Shadow = GetPhantomTextureFromJSON("SYM_XX_Shadow");
			// Frames follow the array order; entries 0 and 2 both use "INF_WS_Text_Bonus".
			pTilemap_miniReelTextTextures = GetPhantomTileMap(new string[]
				{
					"INF_WS_Text_Bonus",
					"INF_WS_Text_Line",
					"INF_WS_Text_Bonus"
				});
			pTexture_MiniReelFrame = GetPhantomTextureFromJSON("INF_FS_WS_WinLine_Back");
			pTexture_INF_FS_Text_Tally_Pays = GetPhantomTextureFromJSON("INF_FS_Text_Tally_Pays");
			pTexture_INF_BG_Text_BonusTrigger = GetPhantomTextureFromJSON("INF_BG_Text_BonusTrigger");
			pTexture_INF_FS_Text_FreeSpins = GetPhantomTextureFromJSON("INF_FS_Text_FreeSpins");
			pTexture_INF_FS_Text_Touch2Start = GetPhantomTextureFromJSON("INF_FS_Text_Touch2Start");
			
			pTextures_Info = new PhantomTexture[4];
			pTextures_Info[0] = GetPhantomTextureFromJSON("INF_BG_Logo_RubyStar");
			pTextures_Info[1] = GetPhantomTextureFromJSON("INF_BG_RubyWild");
			pTextures_Info[2] = GetPhantomTextureFromJSON("INF_FS_2ReelsWild");
			pTextures_Info[3] = GetPhantomTextureFromJSON("INF_FS_3ReelsWild");

			pTexture_SYM_XX_Girl_Full = GetPhantomTextureFromJSON("SYM_XX_Girl_Full");
			pTexture_SYM_XX_Reel_Back = GetPhantomTextureFromJSON("SYM_XX_Reel_Back");
		}

		private void InitPhantomSamples()
		{
			pSample_RS_BONUS_INTRO_V4 = GetPhantomSample("RS_BONUS_INTRO_V4", true);
			pSample_RS_BONUS_OUTRO_V4 = GetPhantomSample("RS_BONUS_OUTRO_V4", true);
			pSample_RubyStar_GameIntro = GetPhantomSample("RubyStar_GameIntro", true);
			// The field name and the loaded sample name differ here; all four samples are
			// requested with the same true flag.
			pSample_BonusGuarantee = GetPhantomSample("BoxingBell", true);
		}

		private void InitSymbolTextures()
		{

			// Prioritize main symbols
			pAnim_MainSymbols = new AnimatingTileMap[13];
			pAnim_MainSymbols[0] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Ruby_Wild");
			pAnim_MainSymbols[1] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Girl_Top");
			pAnim_MainSymbols[2] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Girl_Bot");
			pAnim_MainSymbols[3] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Cat");
			pAnim_MainSymbols[4] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Ring");
			pAnim_MainSymbols[5] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Perfume");
			pAnim_MainSymbols[6] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Ace");
			pAnim_MainSymbols[7] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_King");
			pAnim_MainSymbols[8] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Queen");
			pAnim_MainSymbols[9] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_Jack");
			pAnim_MainSymbols[10] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_10");
			pAnim_MainSymbols[11] = CreateAnimatingTileMapForSymbol(Constants.SYM_XX + "_9");
			pAnim_MainSymbols[12] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Star_Bonus");

			// Same 13-entry order as pAnim_MainSymbols, but every entry uses the SYM_WS prefix.
			pAnim_MiniSymbols = new AnimatingTileMap[13];
			pAnim_MiniSymbols[0] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Ruby_Wild");
			pAnim_MiniSymbols[1] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Girl_Top");
			pAnim_MiniSymbols[2] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Girl_Bot");
			pAnim_MiniSymbols[3] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Cat");
			pAnim_MiniSymbols[4] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Ring");
			pAnim_MiniSymbols[5] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Perfume");
			pAnim_MiniSymbols[6] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Ace");
			pAnim_MiniSymbols[7] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_King");
			pAnim_MiniSymbols[8] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Queen");
			pAnim_MiniSymbols[9] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Jack");
			pAnim_MiniSymbols[10] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_10");
			pAnim_MiniSymbols[11] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_9");
			pAnim_MiniSymbols[12] = CreateAnimatingTileMapForSymbol(Constants.SYM_WS + "_Star_Bonus");	

		}

		/// <summary>
		/// Each symbol gets its own tile map built from its one name. Every symbol is wrapped with
		/// the same fixed constructor arguments, including the 16f value, so all symbol animations
		/// share those settings.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
		{
			PhantomTileMap pickerMap = GetPhantomTileMap(new string[] { symbolName });
			return new AnimatingTileMap(pickerMap, null, 0, 0, 0, 16f, false, 0f, 0, 0);
		}
	}
}
