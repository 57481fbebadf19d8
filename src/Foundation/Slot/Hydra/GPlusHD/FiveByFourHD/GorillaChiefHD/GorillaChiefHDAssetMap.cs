/*
 * Loads this game's textures, symbol tile maps, AE compositions, sound samples, coordinate set and
 * math tables from the asset bundle, and keeps them in public fields for the rest of the game to
 * read. The base AssetMap constructor receives the bundle and stage size, and InitializeAssets
 * looks up each asset by name through the base-class getters. Inside InitializeAssets the order
 * matters in two places. The static symbol tile maps are built before the animating tile maps that
 * wrap them. The five bonus-trigger samples are loaded before they are copied into
 * pSample_BonusTrigs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD.GorillaChiefHD {
using UnityEngine;

using Unity.IL2CPP.CompilerServices;
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class GorillaChiefHDAssetMap : AssetMap
	{
		/// <summary>
		/// Sized by COORDS_COUNT (32), so it has one slot for each help-screen index from 0 through
		/// 31. InitializeAssets assigns indexes 2 through 31 and does not assign 0 or 1.
		/// </summary>
		public PhantomTexture[] pTextures_HelpPieces = new PhantomTexture[(int) GorillaChiefHDHelpScreenEnums.COORDS_COUNT];
		/// <summary>
		/// Assigned near the end of InitializeAssets from the "GorillaChiefCoords" coordinate set.
		/// </summary>
		public CoordLoader pSlotCoords;
		public MathLoader pMaths;
		public PhantomTexture pTexture_ReelPlateA;
		public PhantomTexture pTexture_FSReelPlateA;
		public PhantomTexture pTexture_Transition;
		public PhantomTileMap pTileMap_MainStaticSymbols;
		public PhantomTileMap pTileMap_FSStaticSymbols;
		/// <summary>
		/// Each of these arrays holds thirteen entries, one per symbol index, built over the main
		/// or the free-spin static tile map respectively.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_Main;
		public AnimatingTileMap[] pAnimTilemap_Free;
		public AnimatingAEComposition pAEC_RevealAnim;
		public AnimatingAEComposition pAEC_GorillaChiefSymbolAnim;
		public AnimatingAEComposition pAEC_BonusSymbolAnim;
		/// <summary>
		/// Holds the five bonus-trigger samples in order, so index 0 is BONUS_TRIGGER_1 and index 4
		/// is BONUS_TRIGGER_5, letting callers pick a trigger sound by position.
		/// </summary>
		public PhantomSample[] pSample_BonusTrigs = new PhantomSample[5];
		/// <summary>
		/// These default-constructed instances are replaced by the bundle-loaded samples when
		/// InitializeAssets runs.
		/// </summary>
		public PhantomSample pSample_BONUS_TRIGGER_1 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER_2 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER_3 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER_4 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER_5 = new PhantomSample();
		public PhantomSample pSample_BONUS_TUNE_W_AMBIENCE = new PhantomSample();
		public PhantomSample pSample_CYMROLL = new PhantomSample();
		public PhantomSample pSample_GC_Intro = new PhantomSample();
		public PhantomSample pSample_GC_Transition = new PhantomSample();
		public PhantomSample pSample_GONG = new PhantomSample();
		public PhantomSample pSample_HIT_GROWL = new PhantomSample();
		public PhantomSample pSample_Leaves = new PhantomSample();
		public PhantomSample pSample_MYSTERY_SYMBOL = new PhantomSample();
		public PhantomSample pSample_PUSH_TO_START_AMBIENCE = new PhantomSample();
		public PhantomSample pSample_TRANSITION_HIT = new PhantomSample();
		public PhantomSample pSample_WILD = new PhantomSample();

		public GorillaChiefHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Fills every field above by looking up named entries through the base-class getters,
		/// storing each result in the matching field.
		/// </summary>
		protected override void InitializeAssets()
		{
			pTexture_ReelPlateA = base.GetPhantomTextureFromJSON("ReelPlate");
			pTexture_FSReelPlateA = base.GetPhantomTextureFromJSON("ReelPlateFS");
			pTexture_Transition = base.GetPhantomTextureFromJSON("ReelPlateFS");
			// Each help piece goes to the index of the GorillaChiefHDHelpScreenEnums constant with
			// the same name. For example, "Background" goes to COORDS_Background (2) and
			// "Pg1Reveal" goes to 0x1f (31), the last slot of the 32-entry array.
			this.pTextures_HelpPieces[2] = base.GetPhantomTextureFromJSON("Background");
			this.pTextures_HelpPieces[3] = base.GetPhantomTextureFromJSON("ContinuedOnNextPage");
			this.pTextures_HelpPieces[4] = base.GetPhantomTextureFromJSON("HighestWinnerPaidText");
			this.pTextures_HelpPieces[5] = base.GetPhantomTextureFromJSON("LinePays");
			this.pTextures_HelpPieces[6] = base.GetPhantomTextureFromJSON("WinLinesText");
			this.pTextures_HelpPieces[7] = base.GetPhantomTextureFromJSON("WinLinesParagraph1");
			this.pTextures_HelpPieces[8] = base.GetPhantomTextureFromJSON("WinLinesParagraph2");
			this.pTextures_HelpPieces[9] = base.GetPhantomTextureFromJSON("WinLines");
			this.pTextures_HelpPieces[10] = base.GetPhantomTextureFromJSON("PoweredBy");
			this.pTextures_HelpPieces[11] = base.GetPhantomTextureFromJSON("GorillaChiefBonus");
			this.pTextures_HelpPieces[12] = base.GetPhantomTextureFromJSON("Pg4Line1");
			this.pTextures_HelpPieces[13] = base.GetPhantomTextureFromJSON("Pg4Line2");
			this.pTextures_HelpPieces[14] = base.GetPhantomTextureFromJSON("Pg4Line3");
			this.pTextures_HelpPieces[15] = base.GetPhantomTextureFromJSON("Pg4Line4");
			// Hex and decimal indexes are mixed here: 0x10 is 16 (COORDS_Pg4Line5) and 0x1d is 29
			// (COORDS_Pg2Cheetah).
			this.pTextures_HelpPieces[0x10] = base.GetPhantomTextureFromJSON("Pg4Line5");
			this.pTextures_HelpPieces[0x11] = base.GetPhantomTextureFromJSON("Pg4Line6");
			this.pTextures_HelpPieces[0x12] = base.GetPhantomTextureFromJSON("Pg4WinningCombText");
			this.pTextures_HelpPieces[0x13] = base.GetPhantomTextureFromJSON("Pg3HighestWinnerPaidText");
			this.pTextures_HelpPieces[20] = base.GetPhantomTextureFromJSON("Continued");
			this.pTextures_HelpPieces[0x15] = base.GetPhantomTextureFromJSON("Pg3WildText");
			this.pTextures_HelpPieces[0x16] = base.GetPhantomTextureFromJSON("Pg3Zebra");
			this.pTextures_HelpPieces[0x17] = base.GetPhantomTextureFromJSON("Pg3Iguana");
			this.pTextures_HelpPieces[0x18] = base.GetPhantomTextureFromJSON("Pg3Butterfly");
			this.pTextures_HelpPieces[0x19] = base.GetPhantomTextureFromJSON("Pg2WildText");
			this.pTextures_HelpPieces[0x1a] = base.GetPhantomTextureFromJSON("Pg2Wild");
			this.pTextures_HelpPieces[0x1b] = base.GetPhantomTextureFromJSON("Pg2Gorilla");
			this.pTextures_HelpPieces[0x1c] = base.GetPhantomTextureFromJSON("Pg2Chimp");
			this.pTextures_HelpPieces[0x1d] = base.GetPhantomTextureFromJSON("Pg2Cheetah");
			this.pTextures_HelpPieces[30] = base.GetPhantomTextureFromJSON("Pg1Wild");
			this.pTextures_HelpPieces[0x1f] = base.GetPhantomTextureFromJSON("Pg1Reveal");
			this.pAEC_RevealAnim = base.GetAeComposition("RevealAnimationAECompData");
			this.pAEC_GorillaChiefSymbolAnim = base.GetAeComposition("GorillaChiefAECompData");
			this.pAEC_BonusSymbolAnim = base.GetAeComposition("BonusSymbolAECompData");
			// Listed in the same order as the GorillaChiefHDSlotEnums SYMBOL_ constants:
			// SymbolWild is at position 0 (SYMBOL_WILD), SymbolReveal at 11 (SYMBOL_REVEAL) and
			// SymbolBonus at 12 (SYMBOL_BONUS).
			string[] names = new string[] { "SymbolWild", "SymbolA", "SymbolB", "SymbolC", "SymbolD", "SymbolE", "SymbolF", "SymbolG", "SymbolH", "SymbolI", "SymbolJ", "SymbolReveal", "SymbolBonus" };
			// The free-spin list swaps in FS artwork for positions 1 through 10. It keeps the same
			// wild, reveal and bonus names at positions 0, 11 and 12.
			string[] fsNames = new string[] { "SymbolWild", "SymbolFSA", "SymbolFSB", "SymbolFSC", "SymbolFSD", "SymbolFSE", "SymbolFSF", "SymbolFSG", "SymbolFSH", "SymbolFSI", "SymbolFSJ", "SymbolReveal", "SymbolBonus" };
			this.pTileMap_MainStaticSymbols = base.GetPhantomTileMap(names);
			this.pTileMap_FSStaticSymbols = base.GetPhantomTileMap(fsNames);
			// Built after both tile maps because each AnimatingTileMap wraps one. Entry i passes i
			// as its third argument, which is the same as that symbol's position in the names
			// list, giving 13 entries to match SYMBOL_COUNT.
			this.pAnimTilemap_Main = new AnimatingTileMap[13];
			this.pAnimTilemap_Main[0] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[1] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 1, 0, 0, 16f);
			this.pAnimTilemap_Main[2] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 2, 0, 0, 16f);
			this.pAnimTilemap_Main[3] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 3, 0, 0, 16f);
			this.pAnimTilemap_Main[4] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 4, 0, 0, 16f);
			this.pAnimTilemap_Main[5] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 5, 0, 0, 16f);
			this.pAnimTilemap_Main[6] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 6, 0, 0, 16f);
			this.pAnimTilemap_Main[7] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 7, 0, 0, 16f);
			this.pAnimTilemap_Main[8] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 8, 0, 0, 16f);
			this.pAnimTilemap_Main[9] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 9, 0, 0, 16f);
			this.pAnimTilemap_Main[10] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 10, 0, 0, 16f);
			this.pAnimTilemap_Main[11] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 11, 0, 0, 16f);
			this.pAnimTilemap_Main[12] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols, null, 12, 0, 0, 16f);
			// Same layout as pAnimTilemap_Main, but built over the free-spin tile map, so entry 1
			// uses "SymbolFSA" where the main set uses "SymbolA".
			this.pAnimTilemap_Free = new AnimatingTileMap[13];
			this.pAnimTilemap_Free[0] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[1] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 1, 0, 0, 16f);
			this.pAnimTilemap_Free[2] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 2, 0, 0, 16f);
			this.pAnimTilemap_Free[3] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 3, 0, 0, 16f);
			this.pAnimTilemap_Free[4] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 4, 0, 0, 16f);
			this.pAnimTilemap_Free[5] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 5, 0, 0, 16f);
			this.pAnimTilemap_Free[6] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 6, 0, 0, 16f);
			this.pAnimTilemap_Free[7] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 7, 0, 0, 16f);
			this.pAnimTilemap_Free[8] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 8, 0, 0, 16f);
			this.pAnimTilemap_Free[9] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 9, 0, 0, 16f);
			this.pAnimTilemap_Free[10] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 10, 0, 0, 16f);
			this.pAnimTilemap_Free[11] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 11, 0, 0, 16f);
			this.pAnimTilemap_Free[12] = new AnimatingTileMap(this.pTileMap_FSStaticSymbols, null, 12, 0, 0, 16f);
			this.pSample_BONUS_TRIGGER_1 = base.GetPhantomSample("BONUS_TRIGGER_1", true);
			this.pSample_BONUS_TRIGGER_2 = base.GetPhantomSample("BONUS_TRIGGER_2", true);
			this.pSample_BONUS_TRIGGER_3 = base.GetPhantomSample("BONUS_TRIGGER_3", true);
			this.pSample_BONUS_TRIGGER_4 = base.GetPhantomSample("BONUS_TRIGGER_4", true);
			this.pSample_BONUS_TRIGGER_5 = base.GetPhantomSample("BONUS_TRIGGER_5", true);
			this.pSample_BONUS_TUNE_W_AMBIENCE = base.GetPhantomSample("BONUS_TUNE_W_AMBIENCE", true);
			this.pSample_CYMROLL = base.GetPhantomSample("CYMROLL", true);
			this.pSample_GC_Intro = base.GetPhantomSample("GC_Intro", true);
			this.pSample_GC_Transition = base.GetPhantomSample("GC_Transition", true);
			this.pSample_GONG = base.GetPhantomSample("GONG", true);
			this.pSample_HIT_GROWL = base.GetPhantomSample("HIT_GROWL", true);
			this.pSample_Leaves = base.GetPhantomSample("Leaves", true);
			this.pSample_MYSTERY_SYMBOL = base.GetPhantomSample("MYSTERY_SYMBOL", true);
			this.pSample_PUSH_TO_START_AMBIENCE = base.GetPhantomSample("PUSH_TO_START_AMBIENCE", true);
			this.pSample_TRANSITION_HIT = base.GetPhantomSample("TRANSITION_HIT", true);
			this.pSample_WILD = base.GetPhantomSample("WILD", true);
			// This runs only after the five trigger samples are loaded above. Copying them any
			// earlier would leave the array holding the default-constructed instances from the
			// field initializers instead of the loaded samples.
			this.pSample_BonusTrigs[0] = this.pSample_BONUS_TRIGGER_1;
			this.pSample_BonusTrigs[1] = this.pSample_BONUS_TRIGGER_2;
			this.pSample_BonusTrigs[2] = this.pSample_BONUS_TRIGGER_3;
			this.pSample_BonusTrigs[3] = this.pSample_BONUS_TRIGGER_4;
			this.pSample_BonusTrigs[4] = this.pSample_BONUS_TRIGGER_5;
			// Coordinates and math tables are fetched last; nothing earlier in this method reads
			// them.
			this.pSlotCoords = base.GetCoordLoader("GorillaChiefCoords");
			this.pMaths = base.GetMathLoader();
		}
	}
}
