/*
 * Loads the slot's assets from a Phantom asset bundle and hands them out to the game: symbol
 * compositions and tile maps, Big Win light layers, the common font, math and payline data, and a
 * large set of sound samples. InitializeAssets must run first, because it creates the
 * tracked-sprite dictionary and the symbol tile maps that CreateSprite, CreateSymbol and
 * CreateSymbolList read. Composition lookups all go through the local GetAeComposition, which
 * appends a fixed suffix to the short name. The symbol, paybox and landed-dice compositions are
 * clones, so each instance animates on its own. Every sprite built by CreateSprite, including
 * particles attached through AttachEFX, is recorded under its asset name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.YahtzeeShakeIt
{
	public class YahtzeeShakeItAssetMap : AssetMap
	{
		public AnimatingAEComposition[] aeComps_Symbols; // Size = 11
		/// <summary>
		/// Tile maps indexed by symbol type. CreateSymbol passes entry i to the HydraSymbol for
		/// symbol i.
		/// </summary>
		private AnimatingTileMap[] _animTileMaps_Symbols;
		/// <summary>
		/// Suffix that GetAeComposition appends to every composition name it is given.
		/// </summary>
		private const string _string_AEComp = "_AECompData";

		/// <summary>
		/// Stays null until SetupPayboxAnimations fills it, and that method replaces it on each
		/// call.
		/// </summary>
		public AnimatingAEComposition[] aeComps_PayBox;

		public PhantomSample[] samples_Bangups;
		public PhantomSample[] samples_Stingers;
		public PhantomSample[] samples_FreeSpinSamples;
		public PhantomSample[] samples_FreeSpinBangups;
		public PhantomSample[] samples_FreeSpinOutros;
		public PhantomSample[] samples_DiceBonus;
		public PhantomSample[] samples_BonusSymbolLandings;
		public PhantomSample[] samples_NR_MORE_FREESPINS;
		public PhantomSample[] sample_NR_TOUCH_THE_CUP;
		public PhantomSample[] sample_NR_FREE_SPINS;
		public PhantomSample[] sample_BONUS_ROLLING_CROWD;
		public PhantomSample[] sample_BONUS_ROLLING_CROWD_SINGLES;

		public PhantomSample sample_Bangup1_Loop;
		public PhantomSample sample_Bangup1_Stinger;
		public PhantomSample sample_Bangup2_Loop;
		public PhantomSample sample_Bangup2_Stinger;
		public PhantomSample sample_Bangup3_Loop;
		public PhantomSample sample_Bangup3_Stinger;
		public PhantomSample sample_Bangup4_Loop;
		public PhantomSample sample_Bangup4_Stinger;
		public PhantomSample sample_bangup_sparkle;
		public PhantomSample sample_BASEGAME_DICE_LOCK;
		public PhantomSample sample_BASEGAME_DICE_LOCK_GLOW;
		public PhantomSample sample_BASEGAME_DICE_LOCK_GOLD;
		public PhantomSample sample_BIGWIN_2013_Intro;
		public PhantomSample sample_BIGWIN_2013_Loop;
		public PhantomSample sample_BIGWIN_2013_End;
		public PhantomSample sample_BIGWIN_2013_bangup_End;
		public PhantomSample sample_BIGWIN_2013_bangup_Loop;
		public PhantomSample sample_BONUS_CHEERS_HIGH;
		public PhantomSample sample_BONUS_CHEERS_HIGH_CLAPS;
		public PhantomSample sample_BONUS_CHEERS_LOW;
		public PhantomSample sample_BONUS_CHEERS_LOW_CLAPS;
		public PhantomSample sample_BONUS_CHEERS_MEDIUM;
		public PhantomSample sample_BONUS_CHEERS_MEDIUM_CLAPS;
		public PhantomSample sample_BONUS_CONCLUSION_2OAK;
		public PhantomSample sample_BONUS_CONCLUSION_2OAK_CLAP;
		public PhantomSample sample_BONUS_CONCLUSION_3OAK;
		public PhantomSample sample_BONUS_CONCLUSION_3OAK_CLAP;
		public PhantomSample sample_BONUS_CONCLUSION_4OAK;
		public PhantomSample sample_BONUS_CONCLUSION_4OAK_CLAP;
		public PhantomSample sample_BONUS_CONCLUSION_CHANCE;
		public PhantomSample sample_BONUS_CONCLUSION_CHANCE_CLAP;
		public PhantomSample sample_BONUS_CONCLUSION_NATURAL_YAHTZEE;
		public PhantomSample sample_BONUS_CONCLUSION_YAHTZEE;
		public PhantomSample sample_BONUS_GOLD_DICE_CROWD;
		public PhantomSample sample_BONUS_TRIGGERED_CROWD;
		public PhantomSample sample_NR_NON_PROG_AWARDED_2;
		public PhantomSample sample_NR_PROG_AWARDED_1;
		public PhantomSample sample_reelstop4;
		public PhantomSample sample_spinFX;
		public PhantomSample sample_TOPBOX_DICE_LOCK;
		public PhantomSample sample_TOPBOX_DICE_LOCK_GLOW;
		public PhantomSample sample_TOPBOX_DICE_LOCK_GOLD;
		public PhantomSample sample_TOPBOX_OUTRO_SFX;
		public PhantomSample sample_WILD_CREDIT_REVEAL_SPARKLE;
		public PhantomSample sample_WILD_CREDIT_REVEAL_SPARKLE_BONUS;
		public PhantomSample sample_WILD_SEQUENCE_END_SWOOSH;
		public PhantomSample sample_WILD_SEQUENCE_LONGER;
		public PhantomSample sample_WILD_SEQUENCE_LONGER_BONUS;
		public PhantomSample sample_yahtzee_bonus_triggered;
		public PhantomSample sample_yahtzee_dice_shake;
		public PhantomSample sample_YAHTZEE_REELSPINS;
		public PhantomSample sample_YAHTZEE_TOUCH_TO_START;

		public PhantomFont _font_CommonFont;
		
		public List<PhantomSprite> spriteMovies_All;
		public PhantomSprite spriteMovie_SC_Intro;
		public PhantomSprite spriteMovie_BT_Intro;
		public PhantomSprite spriteMovie_BT_Wild_Intro;
		public PhantomSprite[] spriteMovies_SC_Wilds;
		public PhantomSprite[] spriteMovies_BT_Wilds;
		public PhantomSprite spriteMovie_BadWilds;
		public PhantomSprite spriteMovie_MoonWalkWilds;
		
		/// <summary>
		/// Maps an asset name to every sprite CreateSprite has built from it. This class only ever
		/// adds to it.
		/// </summary>
		private Dictionary<string, List<PhantomSprite>> _sprites_TrackedSprites;
		
		public MathLoader mathLoader_Game;
		public PaylineConfigData _PaylineConfigData_Paylines;
		public string string_ReelFrame = "BGFG_ReelFrame";
		public string string_BKG_BG = "BGFG_Bkg";

		public YahtzeeShakeItAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight) {}
		
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// Created before the Big Win loop below, because CreateSprite adds each new sprite to
			// this dictionary and would fail on a null one.
			_sprites_TrackedSprites = new Dictionary<string, List<PhantomSprite>>();
			// Both symbol arrays hold 11 slots indexed by symbol type, so the loops below rely on
			// State_Symbol_Type.Count being at most 11.
			aeComps_Symbols = new AnimatingAEComposition [11];

			_animTileMaps_Symbols = new AnimatingTileMap [11];
			spriteMovies_All = new List<PhantomSprite>();

			assetMapCoordLoader = GetCoordLoader("coords");
			
			mathLoader_Game = GetMathLoader();
			// Parsed from the text asset named YahtzeeShakeIt_Paylines.
			_PaylineConfigData_Paylines = new PaylineConfigData(GetTextAssetData("YahtzeeShakeIt_Paylines"));

			// BigWin
			AnimatingAEComposition bigWinComp = GetAeComposition("BigWin_Animation");
			// Each layer index in LAYERS_BigWin_Lights gets its own fresh BigWin_Light composition
			// sprite, so the lights animate as separate instances. The false argument is the same
			// flag that AttachEFX passes as bCloneInsteadOfReplace.
			for (int iter = 0; iter < YahtzeeShakeItSlotEnums.LAYERS_BigWin_Lights.Length; iter ++)
			{
				bigWinComp.ReplaceLayerWithPhantomSprite(YahtzeeShakeItSlotEnums.LAYERS_BigWin_Lights[iter], CreateSprite("BigWin_Light", PhantomAssetType.AECompAnimating), false);
			}

			// Symbols
			string[] names_SymbolsAE = new string[11] {
				"BG_Sym_Wild" ,// Wild
				"", // A
				"", // B
				"", // C
				"", // D
				"", // E
				"", // F
				"", // G
				"", // H
				"", // I
				"", // Bonus
			};
			if (names_SymbolsAE.Length > 0)
			{
				for (int iter = 0; iter < YahtzeeShakeItSlotEnums.State_Symbol_Type.Count; iter++)
				{
					// An empty name means the symbol has no composition, and its slot stays null.
					// Only Wild has one here, so code that reads aeComps_Symbols must expect null
					// for the other ten.
					if (names_SymbolsAE[iter].Length > 0)
					{
						// Cloned so that later attachments, such as the Wild glow, change this
						// copy rather than the composition GetAeComposition returns.
						aeComps_Symbols[iter] = GetAeComposition(names_SymbolsAE[iter]).Clone();
					}
					else
					{
						aeComps_Symbols[iter] = null;
					}
				}
			}

			_font_CommonFont = GetPhantomFont("Font1", "Common_Font_");
			
			// SFX
			samples_Bangups = new PhantomSample[4];
			samples_Bangups[0] = GetPhantomSample("Bangup1_Loop", true);
			samples_Bangups[1] = GetPhantomSample("Bangup2_Loop", true);
			samples_Bangups[2] = GetPhantomSample("Bangup3_Loop", true);
			samples_Bangups[3] = GetPhantomSample("Bangup4_Loop", true);

			samples_Stingers = new PhantomSample[4];
			samples_Stingers[0] = GetPhantomSample("Bangup1_Stinger", true);
			// Only the first stinger is set to loop. The other three keep whatever looping
			// GetPhantomSample gives them.
			samples_Stingers[0].SetLoops(true);
			samples_Stingers[1] = GetPhantomSample("Bangup2_Stinger", true);
			samples_Stingers[2] = GetPhantomSample("Bangup3_Stinger", true);
			samples_Stingers[3] = GetPhantomSample("Bangup4_Stinger", true);
			
			// The free-spin arrays are paired by index: 0 is the PINK variant and 1 the METRO
			// variant, in samples_FreeSpinSamples, samples_FreeSpinBangups, samples_FreeSpinOutros
			// and samples_DiceBonus alike.
			samples_FreeSpinSamples = new PhantomSample[2];
			samples_FreeSpinSamples[0] = GetPhantomSample("PINK_LOOP", true);
			samples_FreeSpinSamples[1] = GetPhantomSample("METRO_LOOP", true);
			
			samples_FreeSpinBangups = new PhantomSample[2];
			samples_FreeSpinBangups[0] = GetPhantomSample("PINK_bangup", true);
			samples_FreeSpinBangups[1] = GetPhantomSample("METRO_bangup", true);
			
			samples_FreeSpinOutros = new PhantomSample[2];
			samples_FreeSpinOutros[0] = GetPhantomSample("PINK_END", true);
			samples_FreeSpinOutros[1] = GetPhantomSample("METRO_END", true);
			
			samples_DiceBonus = new PhantomSample[2];
			samples_DiceBonus[0] = GetPhantomSample("PINK_INTRO", true);
			samples_DiceBonus[1] = GetPhantomSample("METRO_INTRO", true);
			
			// Index n holds TRIGGER_(n+1).
			samples_BonusSymbolLandings = new PhantomSample[3];
			samples_BonusSymbolLandings[0] = GetPhantomSample("TRIGGER_1", true);
			samples_BonusSymbolLandings[1] = GetPhantomSample("TRIGGER_2", true);
			samples_BonusSymbolLandings[2] = GetPhantomSample("TRIGGER_3", true);
			
			// CreatePhantomSamples numbers from 1, so this loads NR_TOUCH_THE_CUP_1 through
			// NR_TOUCH_THE_CUP_5 into indices 0 to 4. The next line loads NR_MORE_FREESPINS_1 to
			// _4 the same way.
			sample_NR_TOUCH_THE_CUP = CreatePhantomSamples("NR_TOUCH_THE_CUP_", 5);
			samples_NR_MORE_FREESPINS = CreatePhantomSamples("NR_MORE_FREESPINS_", 4);

			// An array of crowd samples - should be a different sample for each reel
			sample_BONUS_ROLLING_CROWD = new PhantomSample[6];
			sample_BONUS_ROLLING_CROWD[0] = GetPhantomSample("BONUS_ROLLING_CROWD_1", true);
			sample_BONUS_ROLLING_CROWD[1] = GetPhantomSample("BONUS_ROLLING_CROWD_2", true);
			sample_BONUS_ROLLING_CROWD[2] = GetPhantomSample("BONUS_ROLLING_CROWD_3", true);
			sample_BONUS_ROLLING_CROWD[3] = GetPhantomSample("BONUS_ROLLING_CROWD_4", true);
			sample_BONUS_ROLLING_CROWD[4] = GetPhantomSample("BONUS_ROLLING_CROWD_5", true);
			sample_BONUS_ROLLING_CROWD[5] = GetPhantomSample("BONUS_ROLLING_CROWD_6", true);
			
			// An array of crowd samples - should be a different sample for each individual singular dice roll
			sample_BONUS_ROLLING_CROWD_SINGLES = new PhantomSample[6];
			sample_BONUS_ROLLING_CROWD_SINGLES[0] = GetPhantomSample("BONUS_ROLLING_CROWD_1_SINGLES", true);
			sample_BONUS_ROLLING_CROWD_SINGLES[1] = GetPhantomSample("BONUS_ROLLING_CROWD_2_SINGLES", true);
			sample_BONUS_ROLLING_CROWD_SINGLES[2] = GetPhantomSample("BONUS_ROLLING_CROWD_3_SINGLES", true);
			sample_BONUS_ROLLING_CROWD_SINGLES[3] = GetPhantomSample("BONUS_ROLLING_CROWD_4_SINGLES", true);
			sample_BONUS_ROLLING_CROWD_SINGLES[4] = GetPhantomSample("BONUS_ROLLING_CROWD_5_SINGLES", true);
			sample_BONUS_ROLLING_CROWD_SINGLES[5] = GetPhantomSample("BONUS_ROLLING_CROWD_6_SINGLES", true);
			
			sample_BONUS_TRIGGERED_CROWD = GetPhantomSample("BONUS_TRIGGERED_CROWD", true);
			
			// Three alternative NR_UNSUCCESSFUL voice lines, held at indices 0 to 2.
			sample_NR_FREE_SPINS = new PhantomSample[3];
			sample_NR_FREE_SPINS[0] = GetPhantomSample("NR_UNSUCCESSFUL_freespin_time", true);
			sample_NR_FREE_SPINS[1] = GetPhantomSample("NR_UNSUCCESSFUL_lets_start_the_free_spins", true);
			sample_NR_FREE_SPINS[2] = GetPhantomSample("NR_UNSUCCESSFUL_time_to_start_the_fs", true);
			
			// GENERATED LOADOUTS
			sample_Bangup1_Loop = GetPhantomSample("Bangup1_Loop", true);
			sample_Bangup1_Stinger = GetPhantomSample("Bangup1_Stinger", true);
			sample_Bangup2_Loop = GetPhantomSample("Bangup2_Loop", true);
			sample_Bangup2_Stinger = GetPhantomSample("Bangup2_Stinger", true);
			sample_Bangup3_Loop = GetPhantomSample("Bangup3_Loop", true);
			sample_Bangup3_Stinger = GetPhantomSample("Bangup3_Stinger", true);
			sample_Bangup4_Loop = GetPhantomSample("Bangup4_Loop", true);
			sample_Bangup4_Stinger = GetPhantomSample("Bangup4_Stinger", true);
			sample_bangup_sparkle = GetPhantomSample("bangup_sparkle", true);
			sample_BASEGAME_DICE_LOCK = GetPhantomSample("BASEGAME_DICE_LOCK", true);
			sample_BASEGAME_DICE_LOCK_GLOW = GetPhantomSample("BASEGAME_DICE_LOCK_GLOW", true);
			sample_BASEGAME_DICE_LOCK_GOLD = GetPhantomSample("BASEGAME_DICE_LOCK_GOLD", true);
			sample_BIGWIN_2013_Intro = GetPhantomSample("BIGWIN_2013_Intro", true);
			sample_BIGWIN_2013_Loop = GetPhantomSample("BIGWIN_2013_Loop", true);
			sample_BIGWIN_2013_End = GetPhantomSample("BIGWIN_2013_End", true);
			sample_BIGWIN_2013_bangup_End = GetPhantomSample("BIGWIN_2013_bangup_End", true);
			sample_BIGWIN_2013_bangup_Loop = GetPhantomSample("BIGWIN_2013_bangup_Loop", true);
			sample_BONUS_CHEERS_HIGH = GetPhantomSample("BONUS_CHEERS_HIGH", true);
			sample_BONUS_CHEERS_HIGH_CLAPS = GetPhantomSample("BONUS_CHEERS_HIGH_CLAPS", true);
			sample_BONUS_CHEERS_LOW = GetPhantomSample("BONUS_CHEERS_LOW", true);
			sample_BONUS_CHEERS_LOW_CLAPS = GetPhantomSample("BONUS_CHEERS_LOW_CLAPS", true);
			sample_BONUS_CHEERS_MEDIUM = GetPhantomSample("BONUS_CHEERS_MEDIUM", true);
			sample_BONUS_CHEERS_MEDIUM_CLAPS = GetPhantomSample("BONUS_CHEERS_MEDIUM_CLAPS", true);
			sample_BONUS_CONCLUSION_2OAK = GetPhantomSample("BONUS_CONCLUSION_2OAK", true);
			sample_BONUS_CONCLUSION_2OAK_CLAP = GetPhantomSample("BONUS_CONCLUSION_2OAK_CLAP", true);
			sample_BONUS_CONCLUSION_3OAK = GetPhantomSample("BONUS_CONCLUSION_3OAK", true);
			sample_BONUS_CONCLUSION_3OAK_CLAP = GetPhantomSample("BONUS_CONCLUSION_3OAK_CLAP", true);
			sample_BONUS_CONCLUSION_4OAK = GetPhantomSample("BONUS_CONCLUSION_4OAK", true);
			sample_BONUS_CONCLUSION_4OAK_CLAP = GetPhantomSample("BONUS_CONCLUSION_4OAK_CLAP", true);
			sample_BONUS_CONCLUSION_CHANCE = GetPhantomSample("BONUS_CONCLUSION_CHANCE", true);
			sample_BONUS_CONCLUSION_CHANCE_CLAP = GetPhantomSample("BONUS_CONCLUSION_CHANCE_CLAP", true);
			sample_BONUS_CONCLUSION_NATURAL_YAHTZEE = GetPhantomSample("BONUS_CONCLUSION_NATURAL_YAHTZEE", true);
			sample_BONUS_CONCLUSION_YAHTZEE = GetPhantomSample("BONUS_CONCLUSION_YAHTZEE", true);
			sample_BONUS_GOLD_DICE_CROWD = GetPhantomSample("BONUS_GOLD_DICE_CROWD", true);
			sample_NR_NON_PROG_AWARDED_2 = GetPhantomSample("NR_NON_PROG_AWARDED_2", true);
			sample_NR_PROG_AWARDED_1 = GetPhantomSample("NR_PROG_AWARDED_1", true);
			sample_reelstop4 = GetPhantomSample("reelstop4", true);
			sample_spinFX = GetPhantomSample("spinFX", true);
			sample_TOPBOX_DICE_LOCK = GetPhantomSample("TOPBOX_DICE_LOCK", true);
			sample_TOPBOX_DICE_LOCK_GLOW = GetPhantomSample("TOPBOX_DICE_LOCK_GLOW", true);
			sample_TOPBOX_DICE_LOCK_GOLD = GetPhantomSample("TOPBOX_DICE_LOCK_GOLD", true);
			sample_TOPBOX_OUTRO_SFX = GetPhantomSample("TOPBOX_OUTRO_SFX", true);
			sample_WILD_CREDIT_REVEAL_SPARKLE = GetPhantomSample("WILD_CREDIT_REVEAL_SPARKLE", true);
			sample_WILD_CREDIT_REVEAL_SPARKLE_BONUS = GetPhantomSample("WILD_CREDIT_REVEAL_SPARKLE_BONUS", true);
			sample_WILD_SEQUENCE_END_SWOOSH = GetPhantomSample("WILD_SEQUENCE_END_SWOOSH", true);
			sample_WILD_SEQUENCE_LONGER = GetPhantomSample("WILD_SEQUENCE_LONGER", true);
			sample_WILD_SEQUENCE_LONGER_BONUS = GetPhantomSample("WILD_SEQUENCE_LONGER_BONUS", true);
			sample_yahtzee_bonus_triggered = GetPhantomSample("yahtzee_bonus_triggered", true);
			sample_yahtzee_dice_shake = GetPhantomSample("yahtzee_dice_shake", true);
			sample_YAHTZEE_REELSPINS = GetPhantomSample("YAHTZEE_REELSPINS", true);
			sample_YAHTZEE_TOUCH_TO_START = GetPhantomSample("YAHTZEE_TOUCH_TO_START", true);

			// Symbols - do this last for SB (and in the same order as the symbol animations)!
			string[] names_SymbolsSB = new string[11] {
				"BG_Sym_Wild" ,// Wild
				"BG_Sym_A", // A
				"BG_Sym_B", // B
				"BG_Sym_C", // C
				"BG_Sym_D", // D
				"BG_Sym_E", // E
				"BG_Sym_F", // F
				"BG_Sym_G", // G
				"BG_Sym_H", // H
				"BG_Sym_I", // I
				"BG_Sym_Bonus" // Bonus
			};
			// Tile maps are built in symbol-enum order, so _animTileMaps_Symbols[i] matches symbol
			// i when CreateSymbol looks it up.
			for (int iter = 0; iter < YahtzeeShakeItSlotEnums.State_Symbol_Type.Count; iter++)
			{
				_animTileMaps_Symbols [iter] = CreateAnimatingTileMap(names_SymbolsSB [iter]);
			}
		}

		/// <summary>
		/// Hides the base lookup so callers can pass the short name. For example,
		/// GetAeComposition("BigWin_Animation") asks the base for "BigWin_Animation_AECompData".
		/// Every composition lookup in this class goes through here, including the one in
		/// CreateSprite.
		/// </summary>
		public AnimatingAEComposition GetAeComposition(string uniqueIdentifier)
		{
			return base.GetAeComposition(uniqueIdentifier + _string_AEComp);
		}

		/// <summary>
		/// Builds count samples named tag plus a 1-based number. With count 0 it returns an empty
		/// array.
		/// </summary>
		private PhantomSample[] CreatePhantomSamples(string tag, int count){
			
			PhantomSample[] tempSmpList = new PhantomSample[count];

			for(int iter = 0; iter < count; iter ++){
				
				tempSmpList[iter] = GetPhantomSample(tag + (iter + 1), true);
			}
			
			return tempSmpList;
		}
		
		/// <summary>
		/// Each call wraps the named tile map in a new AnimatingTileMap, with null as its second
		/// argument.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
		{
			PhantomTileMap tileMapBase = GetPhantomTileMap(baseAssetName);

			return new AnimatingTileMap(tileMapBase, null);
		}

		/// <summary>
		/// Builds a particle sprite from sAttachLayer at a default point with fade level 1, puts it
		/// into layer iLayer and returns it so the caller keeps a handle. The
		/// simultaneous-animation flag is set on the whole composition, so the last AttachEFX call
		/// on a composition decides it. CreateSprite also tracks the sprite under sAttachLayer.
		/// </summary>
		public PhantomSprite AttachEFX(AnimatingAEComposition aeComp_AttachTo, int iLayer, string sAttachLayer, bool bLayersAnimateSimultaneously = true, bool bActivateFullOffset = true, bool bCloneInsteadOfReplace = false, bool bLoops = false){

			PhantomSprite tempParticle = CreateSprite(sAttachLayer, PhantomAssetType.Particle, new PhantomPoint(), 1, bActivateFullOffset, bLoops);

			aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, tempParticle, bCloneInsteadOfReplace);
			aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);
			return tempParticle;
		}

		/// <summary>
		/// Reads the tile map built in InitializeAssets, so it only works after that runs and with
		/// iSymbolIndex below 11.
		/// </summary>
		private HydraSymbol CreateSymbol(int iSymbolIndex, float fWidth, float fHeight)
		{
			return new HydraSymbol(iSymbolIndex, _animTileMaps_Symbols[iSymbolIndex], fWidth, fHeight);
		}

		/// <summary>
		/// Builds one HydraSymbol per symbol type, indexed by the symbol enum, all sized from
		/// coordinate rect 23. For Wild it also attaches the glow particle to
		/// aeComps_Symbols[Wild].
		/// </summary>
		public HydraSymbol[] CreateSymbolList(int iReelSetID)
		{
			int iter = 0;
			HydraSymbol tempSym;
			HydraSymbol[] list = new HydraSymbol[11];
			PhantomRect symRect = Coords.GetRect(23);
			for (; iter < YahtzeeShakeItSlotEnums.State_Symbol_Type.Count; iter ++)
			{
				tempSym = CreateSymbol(iter, symRect.w, symRect.h);
				tempSym.SetRenderBehavior(true, false);
				// Only Wild has a composition, since the others are null. This guard keeps
				// SetupSymbolParticles from receiving a null one.
				if(iter == YahtzeeShakeItSlotEnums.State_Symbol_Type.Wild){
					SetupSymbolParticles(aeComps_Symbols[iter], iter);
				}
				list[iter] = tempSym;
				
			}
			
			return list;
		}

		/// <summary>
		/// Turns on simultaneous animation, then adds per-symbol effects. Only Wild has a case: it
		/// puts a non-looping ATTACH_WildGlow into layer 1, with full offset off and the clone flag
		/// on.
		/// </summary>
		private void SetupSymbolParticles(AnimatingAEComposition aeComp, int symEnum)
		{
			aeComp.SetAttachedLayersToAnimateSimultaneously(true);

			switch (symEnum)
			{
			case YahtzeeShakeItSlotEnums.State_Symbol_Type.Wild:{				
				this.AttachEFX(aeComp, 1, "ATTACH_WildGlow", true, false, true);
				break;
			}
			}
		}
		
		
		/// <summary>
		/// Builds five cloned Payline_ATTACHES compositions, each set to loop. On each one, layers
		/// 24 to 27 are replaced by looping ATTACH_Dice_Payline particles, and the attached layers
		/// are set not to animate together. One call therefore adds 20 sprites to the
		/// ATTACH_Dice_Payline tracking list (5 compositions times 4 layers).
		/// </summary>
		public AnimatingAEComposition[] SetupPayboxAnimations(){
			
			aeComps_PayBox = new AnimatingAEComposition[5];
			
			for(int iter = 0; iter < 5; iter++){
				
				AnimatingAEComposition tempComp = GetAeComposition("Payline_ATTACHES").Clone();
				tempComp.SetLoopFlag(true);
				AttachEFX(tempComp, 24, "ATTACH_Dice_Payline", false, true, false, true);
				AttachEFX(tempComp, 25, "ATTACH_Dice_Payline", false, true, false, true);
				AttachEFX(tempComp, 26, "ATTACH_Dice_Payline", false, true, false, true);
				AttachEFX(tempComp, 27, "ATTACH_Dice_Payline", false, true, false, true);
				
				aeComps_PayBox[iter] = tempComp;
			}
			
			return aeComps_PayBox;
		}
		
		/// <summary>
		/// Each call returns five new, independent clones of Bonus_Dice_PopIn. Unlike the paybox
		/// array, they are not stored in a field.
		/// </summary>
		public AnimatingAEComposition[] GetLandedDiceAnimations(){
			
			AnimatingAEComposition[] comps = new AnimatingAEComposition[5];
			for(int iter = 0; iter < 5; iter++){
				comps[iter] = GetAeComposition("Bonus_Dice_PopIn").Clone();
			}
			return comps;
		}
		
		/// <summary>
		/// Builds a sprite of the kind named by iAssetType from assetName, then records it in
		/// _sprites_TrackedSprites, which needs InitializeAssets to have run. fadeLevel defaults to
		/// 0, while AttachEFX passes 1.
		/// </summary>
		public PhantomSprite CreateSprite(string assetName,
		                                  int iAssetType,
		                                  PhantomPoint midPoint = new PhantomPoint(),
		                                  float fadeLevel = 0f,
		                                  bool bActivateFullOffset = true,
		                                  bool bLoops = false)
		{
			PhantomSprite tempSprite = null;
			switch (iAssetType)
			{
			case PhantomAssetType.AECompAnimating:
				tempSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition(assetName).Clone(), midPoint, fadeLevel);
				break;
				
			case PhantomAssetType.Particle:{
				// The particle system is cloned before SetLoops, so the looping choice applies to
				// this sprite's copy.
				PhantomParticleSystem temp = GetParticleSystem(assetName).Clone();
				temp.SetLoops(bLoops);
				tempSprite = PhantomSpriteFactory.CreateParticleSprite(temp, midPoint, fadeLevel, bActivateFullOffset);	
				break;	
			}
				
			case PhantomAssetType.Sprite:
				tempSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(assetName), midPoint, fadeLevel);
				break;
				
			case PhantomAssetType.Font:
				// Looked up in Font1 with assetName as the second argument, the same call pattern
				// as _font_CommonFont.
				tempSprite = PhantomSpriteFactory.CreateFontSprite(GetPhantomFont("Font1", assetName), midPoint, fadeLevel);
				break;
				
			case PhantomAssetType.Movie:
				tempSprite = PhantomSpriteFactory.CreateMovieSprite(assetName, midPoint, fadeLevel, -1);
				break;
				
			// Unknown asset types yield an empty PhantomSprite, which is still tracked under
			// assetName.
			default:
				tempSprite = new PhantomSprite();
				break;
			}
			
			// Several sprites can share an asset name, so each name maps to a list, created the
			// first time that name appears.
			if (!_sprites_TrackedSprites.ContainsKey(assetName))
			{
				_sprites_TrackedSprites.Add(assetName, new List<PhantomSprite>());
			}
			_sprites_TrackedSprites[assetName].Add(tempSprite);
			
			return tempSprite;
		}
	}
}
