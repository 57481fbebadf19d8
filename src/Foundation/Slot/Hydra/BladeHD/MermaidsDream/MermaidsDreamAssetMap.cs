/*
 * Loads and holds the Mermaids Dream assets: coordinates, math, audio samples, fonts, textures,
 * symbol animation tile maps and particle systems. The constructor only forwards to AssetMap.
 * InitializeAssets, an override, first loads the shared assets and then fills each public field by
 * name lookup. The order of the symbol name lists fixes the symbol index used by the animation
 * arrays and by the payline renderer. Each of the eight particle arrays ends up with ten
 * separately cloned systems, which the renderer wraps as sprites.
 */
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream asset map.
	/// </summary>
	
	public class MermaidsDreamAssetMap : AssetMap
	{
		/// <summary>
		/// Ten slots per effect, filled in InitializeAssets with one Clone each, so up to ten
		/// winning symbols can run the same effect at once; the renderer's particle sprite arrays
		/// are sized to match.
		/// </summary>
		public PhantomParticleSystem [] pPart_BonusBottom = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_BonusTop = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_FSBonusBottom = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_FSBonusTop = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_WildBottom = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_WildTop = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_FSWildBottom = new PhantomParticleSystem[10];
		public PhantomParticleSystem [] pPart_FSWildTop = new PhantomParticleSystem[10];

		/// <summary>
		/// Coordinate and math loaders, set at the start of InitializeAssets before any other game
		/// asset.
		/// </summary>
		public CoordLoader pCoords;
		public MathLoader	pMaths;
			
		public PhantomSample pSample_FSIntro;
		public PhantomSample pSample_FSEnd;
		public PhantomSample pSample_FSLoop;

		public PhantomSample pSample_Intro;
		public PhantomSample pSample_BonusGuarantee;
		
		/// <summary>
		/// All four fonts come from the same "Fonts1" source and differ only in the glyph name
		/// prefix passed with it.
		/// </summary>
		public PhantomFont pFont_AdditionalFS;
		public PhantomFont pFont_FSAwarded;
		public PhantomFont pFont_Lines;
		public PhantomFont pFont_WSFS;
		
		public PhantomTexture pTexture_Backgound;	
		public PhantomTexture pTexture_BackgoundFS;	
		public PhantomTexture pTexture_BaseReelFrame;

		public PhantomTexture pTexture_AdditionalFSAwarded;	
		public PhantomTexture pTexture_FSAwarded;	
		public PhantomTexture pTexture_Transition;	
		public PhantomTexture pTexture_WinStackBonusAwarded;	
		public PhantomTexture pTexture_WinStackReelFrame;	
		public PhantomTexture pTexture_WinStackFreeSpinsAwarded;
		
		public PhantomTexture pTexture_Logo;
		public PhantomTexture pTexture_FSLogo;	
		public PhantomTexture pTexture_WinStackPays;
		
		public PhantomTexture pTexture_TouchAnyButtonToStart;
		public PhantomTexture pTexture_FrameTop;
		
		public PhantomTileMap pTilemap_MiniReelText;
		
		public AnimatingTileMap [] pAnims_BaseSymbols;
		public AnimatingTileMap [] pAnims_FreeSymbols;
		public AnimatingTileMap [] pAnims_MiniSymbols;

		public PhantomTexture pTexture_BaseSymbolOutline;
		public PhantomTexture pTexture_BaseSymbolShadow;
		public PhantomTexture pTexture_FreeSymbolOutline;
		public PhantomTexture pTexture_FreeSymbolShadow;	
		
		/// <summary>
		/// The literal true is forwarded unchanged to the AssetMap constructor along with the
		/// bundle and stage size.
		/// </summary>
		public MermaidsDreamAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) { }

		/// <summary>
		/// base.InitializeAssets runs first so the common assets are loaded before the
		/// game-specific lookups below.
		/// </summary>
		protected override void InitializeAssets()
		{
			// common assets
			base.InitializeAssets();

			// coords
			pCoords = GetCoordLoader("MermaidsDreamUnity");
			
			// maths
			pMaths = GetMathLoader();
	
			// audio
			pSample_Intro = GetPhantomSample("MD_FreespinIntro", true);
			// pSample_Intro above and pSample_FSIntro load the same sample name, so both fields
			// refer to the "MD_FreespinIntro" sound.
			pSample_FSIntro = GetPhantomSample("MD_FreespinIntro", true);
			pSample_FSLoop = GetPhantomSample("MD_FreespinLoop", true);
			pSample_FSEnd = GetPhantomSample("MD_FreespinEnd", true);
			pSample_BonusGuarantee = GetPhantomSample("BoxingBell", true);
			
			// fonts
			pFont_AdditionalFS = GetPhantomFont("Fonts1", "AdditionalFS_");
			pFont_FSAwarded = GetPhantomFont("Fonts1", "FSAwardedFont_");
			pFont_Lines = GetPhantomFont("Fonts1", "LinesFont_");
			pFont_WSFS = GetPhantomFont("Fonts1", "WSFSTotal_");

			// textures
			pTexture_Backgound = GetPhantomTextureFromJSON("Background");
			pTexture_BackgoundFS = GetPhantomTextureFromJSON("FSBackground");
			pTexture_BaseReelFrame = GetPhantomTextureFromJSON("ReelFrame");
			pTexture_TouchAnyButtonToStart = GetPhantomTextureFromJSON("TouchAnyButtonToStart");

			pTexture_AdditionalFSAwarded = GetPhantomTextureFromJSON("RetriggerAwarded");
			pTexture_FSAwarded = GetPhantomTextureFromJSON("FSAwardedText");
			pTexture_WinStackReelFrame = GetPhantomTextureFromJSON("WinstackReelFrame");
			pTexture_WinStackPays = GetPhantomTextureFromJSON("WinstackPays");
			// pTexture_Transition holds the "FSAwardedTally" texture, and pTexture_FrameTop
			// further down holds "WinstackPanel"; the field names differ from the asset names.
			pTexture_Transition = GetPhantomTextureFromJSON("FSAwardedTally");

			pTexture_Logo = GetPhantomTextureFromJSON("MermaidsDreamlogo");
			pTexture_FSLogo = GetPhantomTextureFromJSON("FSMermaidsDreamlogo");
			
			pTexture_FrameTop = GetPhantomTextureFromJSON("WinstackPanel");
			pTexture_WinStackBonusAwarded = GetPhantomTextureFromJSON("BonusAwardedText");
			// "FSAwardedText" is also the source of pTexture_FSAwarded, so two fields hold the
			// result of looking up the same texture name.
			pTexture_WinStackFreeSpinsAwarded = GetPhantomTextureFromJSON("FSAwardedText");

			// symbol animations

			// base game
			pTexture_BaseSymbolOutline = GetPhantomTextureFromJSON("SymbolOutline");
			pTexture_BaseSymbolShadow = GetPhantomTextureFromJSON ("SymbolShadow");
			// free spins
			pTexture_FreeSymbolOutline = GetPhantomTextureFromJSON ("FSSymbolOutline");
			pTexture_FreeSymbolShadow = GetPhantomTextureFromJSON ("FSSymbolShadow");
			
			// Position in this list is the base-game symbol index: 0 and 1 are the wild top and
			// bottom halves, 2 to 9 the eight mermaids, and 19 and 20 the bonus top and bottom
			// halves, matching the indices the payline renderer tests.
			string [] BaseSymbols = { "WildTopSymbol", "WildBottomSymbol", "Mermaid01Symbol", 
				"Mermaid02Symbol", "Mermaid03Symbol", "Mermaid04Symbol", "Mermaid05Symbol", "Mermaid06Symbol", "Mermaid07Symbol", "Mermaid08Symbol",
				"BirdFullSymbol", "FishSymbol", "FlowerSymbol", "ShellSymbol", "AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", "TenSymbol",
				"BonusTopSymbol", "BonusBottomSymbol"};
			// These 23 names are stored at array slots 21 to 43, so position p here becomes index
			// p + 21: the wild halves land on 21 and 22 and the bonus halves on 42 and 43.
			string [] FreeSymbols = { "FSWildTopSymbol", "FSWildBottomSymbol", "FSMermaid01Symbol", "FSMermaid02Symbol", "FSMermaid03Symbol", "FSMermaid04Symbol", 
				"FSMermaid05Symbol", "FSMermaid06Symbol", "FSMermaid07Symbol", "FSMermaid08Symbol",	"FSBirdTopSymbol", "FSBirdBottomSymbol", "FSFishTopSymbol", "FSFishBottomSymbol",
				"FSFlowerSymbol", "FSShellSymbol", "FSAceSymbol", "FSKingSymbol", "FSQueenSymbol", "FSJackSymbol", "FSTenSymbol", "FSBonusTopSymbol", "FSBonusBottomSymbol"};
			// Parallel to BaseSymbols entry for entry (21 names); both wild slots share one name,
			// as do all eight mermaid slots and both bonus slots.
			string [] MiniSymbols = { "MiniWildSymbol", "MiniWildSymbol", "MiniMermaidSymbol", "MiniMermaidSymbol", "MiniMermaidSymbol", "MiniMermaidSymbol", 
				"MiniMermaidSymbol", "MiniMermaidSymbol", "MiniMermaidSymbol", "MiniMermaidSymbol", "MiniBirdSymbol", "MiniFishSymbol", "MiniFlowerSymbol", 
				"MiniShellSymbol", "MiniAceSymbol", "MiniKingSymbol", "MiniQueenSymbol", "MiniJackSymbol", "MiniTenSymbol", "MiniBonusSymbol", "MiniBonusSymbol"};
			string [] MiniReelText = { "MinireelText_01", "MinireelText_02", "MinireelText_03", "MinireelText_04" };

			// A one-name list, so its tile map has a single entry, used for the mermaid mini
			// symbols below.
			string [] MiniMer = { "MiniMermaidSymbol" };

			PhantomTileMap TM_BaseSymbolNames = GetPhantomTileMap(BaseSymbols);
			PhantomTileMap TM_FreeSymbolNames = GetPhantomTileMap(FreeSymbols);
			PhantomTileMap TM_MiniSymbolNames = GetPhantomTileMap(MiniSymbols);

			PhantomTileMap TM_MerMiniSymbolNames = GetPhantomTileMap(MiniMer);
			
			// The free array is sized 44 so it can be indexed by the free-spin symbol index
			// directly; only slots 21 to 43 are filled and slots 0 to 20 stay null.
			pAnims_BaseSymbols = new AnimatingTileMap[21];
			pAnims_FreeSymbols = new AnimatingTileMap[44];
			pAnims_MiniSymbols = new AnimatingTileMap[21];
					
			for (int jj = 0; jj < 21; jj ++)
			{
				pAnims_BaseSymbols[jj] = new AnimatingTileMap(TM_BaseSymbolNames, null, jj, 0, 0, 30.0f, false, 0f, 0, 0);
			}
			// Slot jj passes position jj - 21 in the free name map, e.g. slot 42 gets position 21,
			// "FSBonusTopSymbol".
			for (int jj = 21; jj < 44; jj ++)
			{
				pAnims_FreeSymbols[jj] = new AnimatingTileMap(TM_FreeSymbolNames, null, jj - 21, 0, 0, 30.0f, false, 0f, 0, 0);
			}
			// After this loop fills all 21 mini slots, slots 2 to 9 are replaced by animations
			// built on the one-name mermaid map at position 0.
			for (int jj = 0; jj <= 20; jj ++)
			{
				pAnims_MiniSymbols[jj] = new AnimatingTileMap(TM_MiniSymbolNames, null, jj, 0, 0, 30.0f, false, 0f, 0, 0);
		
			}

			// special case mermaid symbols
			pAnims_MiniSymbols[2] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[3] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[4] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[5] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[6] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[7] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[8] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);
			pAnims_MiniSymbols[9] = new AnimatingTileMap(TM_MerMiniSymbolNames, null, 0, 0, 0, 30.0f, false, 0f, 0, 0);

				
			// Four-entry tile map for the mini reel text images, kept as a tile map rather than as
			// animations.
			pTilemap_MiniReelText = GetPhantomTileMap(MiniReelText);
			
			// Each slot gets its own Clone call on the named system, with full offset activated on
			// all eight effects.
			for (int ii = 0; ii < 10; ii ++)
			{
				pPart_BonusBottom[ii] = this.GetParticleSystem("Bonus_Bottom").Clone();
				pPart_BonusBottom[ii].ActivateFullOffset(true);
				pPart_BonusTop[ii] = this.GetParticleSystem("Bonus_Top").Clone();
				pPart_BonusTop[ii].ActivateFullOffset(true);
				pPart_FSBonusBottom[ii] = this.GetParticleSystem("FSBonus_Bottom").Clone();
				pPart_FSBonusBottom[ii].ActivateFullOffset(true);
				pPart_FSBonusTop[ii] = this.GetParticleSystem("FSBonus_Top").Clone();
				pPart_FSBonusTop[ii].ActivateFullOffset(true);
				pPart_WildBottom[ii] = this.GetParticleSystem("Wild_Bottom").Clone();
				pPart_WildBottom[ii].ActivateFullOffset(true);
				// Only the four wild effects turn on the new-style clipping; the bonus effects
				// skip that call.
				pPart_WildBottom[ii].ActivateNewStyleClipping();
				pPart_WildTop[ii] = this.GetParticleSystem("Wild_Top").Clone();
				pPart_WildTop[ii].ActivateFullOffset(true);
				pPart_WildTop[ii].ActivateNewStyleClipping();
				pPart_FSWildBottom[ii] = this.GetParticleSystem("FSWild_Bottom").Clone();
				pPart_FSWildBottom[ii].ActivateFullOffset(true);
				pPart_FSWildBottom[ii].ActivateNewStyleClipping();
				pPart_FSWildTop[ii] = this.GetParticleSystem("FSWild_Top").Clone();
				pPart_FSWildTop[ii].ActivateFullOffset(true);
				pPart_FSWildTop[ii].ActivateNewStyleClipping();
			}
		}
	}
}
