/*
 * Loads a slot game's tilemaps, AE compositions, particles, sound samples, payline data, textures
 * and fonts from a PhantomAssetBundle and exposes them as public fields and arrays. The
 * constructor only forwards to the base AssetMap. The work is done in the InitializeAssets
 * override: it runs the base version first, then fetches each asset by string key, and ends with
 * four Setup calls. Those Setup methods clone template compositions and replace chosen layers with
 * sprites built from the textures, fonts and particle loaded earlier, so they must run last.
 * Several arrays hold the same sample or texture instance in more than one slot.
 * SetupCelBigWinLayers is the one public method and toggles layers on a shared composition at run
 * time.
 */
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
	/// <summary>
	/// Fields are filled by InitializeAssets and its Setup helpers. Many arrays share an index
	/// order. Symbol slots 0..21 follow the strings array in InitializeAssets, chip colour follows
	/// chipNumbers (0 White to 3 Gold), and character slots follow stringsCharacters.
	/// </summary>
	public class JamesBondCasinoRoyaleAssetMap : AssetMap
	{
		// class variables
		public MathLoader mathLoader_Game;

		// ----------------------------------------------------------------------------------------------------
		// MAIN
		// tilemaps
		private string[] _strings_Symbols;
		/// <summary>
		/// Indexed 0..21 in the same order as _strings_Symbols: 0 Sym_Wild, 1..10 Sym_A..Sym_J, 11
		/// Sym_Bns, 12 the blank chip, 13..16 the four chip colours, 17..21 the Wedge_ keys.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Symbols;       // [BIG]
		/// <summary>
		/// Same 22 slots, built from the _Small key list. Slot 11 and slots 13..21 load the same
		/// keys as the large set, and slot 12 loads Sym_Blank rather than Sym_ChipBlank.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Symbols_Small; // [SMALL]

		// animation comps
		public AnimatingAEComposition[] aeComps_SymbolAnimations; // high/low/wild
		/// <summary>
		/// Each entry is a Clone() of that colour's source composition with some layers replaced in
		/// SetupChipFlipAEComps; the index follows chipNumbers.
		/// </summary>
		public AnimatingAEComposition[] aeComps_ChipFlipAnimations; // white/red/black/gold
		/// <summary>
		/// Filled by SetupCasinoBonusReelFrameAEComps with one Clone() of
		/// aeComp_CB_ReelFrame_AECompData per slot in stringsCharacters order; layers 2, 3, 4 and 7
		/// start disabled.
		/// </summary>
		public AnimatingAEComposition[] aeComps_ReelFrames; // lechiffre/felix/bond

		// aecompdata
		public AnimatingAEComposition aeComp_007Bns_AECompData;
		public AnimatingAEComposition aeComp_007Bns_CardAttach_AECompData;
		public AnimatingAEComposition aeComp_007Bns_ThreeCard_AECompData;
		public AnimatingAEComposition aeComp_AllReelsUnlocked_AECompData;
		public AnimatingAEComposition aeComp_BG_ReelFrame_AECompData;
		public AnimatingAEComposition aeComp_BlackChip_Intro_AECompData;
		public AnimatingAEComposition aeComp_BnsRespin_Idle_AECompData;
		public AnimatingAEComposition aeComp_BnsRespin_Intro_AECompData;
		public AnimatingAEComposition aeComp_BnsRespin_Top_AECompData;
		public AnimatingAEComposition aeComp_BnsRespin_Trans_AECompData;
		public AnimatingAEComposition aeComp_CB_CardFlip_AECompData;
		public AnimatingAEComposition aeComp_CB_CardShuffle_AECompData;
		/// <summary>
		/// Template only: in this class it is cloned three times for aeComps_ReelFrames and is not
		/// changed itself.
		/// </summary>
		public AnimatingAEComposition aeComp_CB_ReelFrame_AECompData;
		public AnimatingAEComposition aeComp_CB_Trans_Intro_AECompData;
		public AnimatingAEComposition aeComp_CB_Unlock_AECompData;
		/// <summary>
		/// Not cloned here; SetupCelBigWinLayers switches layers 0..2 on this instance, so whatever
		/// it last set applies to every user of the field.
		/// </summary>
		public AnimatingAEComposition aeComp_Cel_BigWin_AECompData;
		public AnimatingAEComposition aeComp_ChipRespin_Intro_AECompData;
		public AnimatingAEComposition aeComp_MultiEFX_AECompData;
		public AnimatingAEComposition aeComp_Multi_Card_AECompData;
		public AnimatingAEComposition aeComp_Sym_Bns_AECompData;
		public AnimatingAEComposition aeComp_Sym_ChipFlipBlack_AECompData;
		public AnimatingAEComposition aeComp_Sym_ChipFlipGold_AECompData;
		public AnimatingAEComposition aeComp_Sym_ChipFlipRed_AECompData;
		public AnimatingAEComposition aeComp_Sym_ChipFlipWhite_AECompData;
		/// <summary>
		/// Not cloned; SetupUpgradeAnimationAEComp writes sprites straight into layers 0..11 of
		/// this instance.
		/// </summary>
		public AnimatingAEComposition aeComp_Sym_ChipUpgrade_AECompData;
		public AnimatingAEComposition aeComp_Sym_High_AECompData;
		/// <summary>
		/// Template cloned for slot 0 and for the low symbol slots 1 and 6..10 of
		/// aeComps_SymbolAnimations.
		/// </summary>
		public AnimatingAEComposition aeComp_Sym_Low_AECompData;
		/// <summary>
		/// CreateRelativeClipRect is called on this source instance, using Coords rect 32, before a
		/// Clone() of it is wrapped into the wild symbol slot.
		/// </summary>
		public AnimatingAEComposition aeComp_Sym_Wild_AECompData;
		public AnimatingAEComposition aeComp_Wheel_AECompData;
		public AnimatingAEComposition aeComp_CB_HandCounter_AECompData;

		// particles
		public PhantomParticleSystem[] particles_UnlockBurst; // bond/felix/lechiffre
		/// <summary>
		/// The four per-character particle arrays index by stringsCharacters, so slot 0 loads keys
		/// built from LeChiffre and slot 2 keys built from Bond.
		/// </summary>
		public PhantomParticleSystem[] particles_SpinEndlessBack; // bond/felix/lechiffre
		public PhantomParticleSystem[] particles_SpinEndlessFront; // bond/felix/lechiffre
		public PhantomParticleSystem[] particles_SpinBurst; // bond/felix/lechiffre
		public PhantomParticleSystem particle_ATTACH_AllReelsUnlocked;
		public PhantomParticleSystem particle_BG_Bkg_Ambient;
		public PhantomParticleSystem particle_BG_Info_Ambient;
		public PhantomParticleSystem particle_BigWin_Movie_Ambient;
		public PhantomParticleSystem particle_BnsRespin_Bkg;
		public PhantomParticleSystem particle_BnsRespin_Top;
		public PhantomParticleSystem particle_CardShrap;
		public PhantomParticleSystem particle_CB_Paybox;
		public PhantomParticleSystem particle_CB_Unlock_Bond;
		public PhantomParticleSystem particle_CB_Unlock_Felix;
		public PhantomParticleSystem particle_CB_Unlock_LeChiffre;
		public PhantomParticleSystem particle_Cel_BigWin;
		public PhantomParticleSystem particle_Cel_MinorMajor;
		public PhantomParticleSystem particle_Coinspray;
		public PhantomParticleSystem particle_Major;
		public PhantomParticleSystem particle_Minor;
		public PhantomParticleSystem particle_MultiEFX_ChaserParticleBOTTOM;
		public PhantomParticleSystem particle_MultiEFX_ChaserParticleTOP;
		public PhantomParticleSystem particle_MultiEFX_FrameBorder;
		public PhantomParticleSystem particle_MultiUpgradeEFX;
		public PhantomParticleSystem particle_Pick;
		public PhantomParticleSystem particle_SpinBond;
		public PhantomParticleSystem particle_SpinFelix;
		public PhantomParticleSystem particle_SpinLeChiffre;
		public PhantomParticleSystem particle_Sym_ChipAmbient;
		/// <summary>
		/// SetupChipFlipAEComps wraps a Clone() of this particle in a sprite, not the field
		/// instance itself.
		/// </summary>
		public PhantomParticleSystem particle_Sym_ChipFlipGold;
		public PhantomParticleSystem particle_Sym_ChipGoldAmbient;
		public PhantomParticleSystem particle_Sym_ChipGoldLand;
		public PhantomParticleSystem particle_Sym_ChipLand;
		public PhantomParticleSystem particle_Sym_ChipUpgrade;
		public PhantomParticleSystem particle_Sym_SecondChipLand;
		public PhantomParticleSystem particle_Tally;
		public PhantomParticleSystem particle_UnlockBondBack;
		public PhantomParticleSystem particle_UnlockBondFront;
		public PhantomParticleSystem particle_UnlockFelixBack;
		public PhantomParticleSystem particle_UnlockFelixFront;
		public PhantomParticleSystem particle_UnlockLeChiffreBack;
		public PhantomParticleSystem particle_UnlockLeChiffreFront;

		// samples
		public PhantomSample[] samples_BangUps;
		public PhantomSample[] samples_BangUpStingers;
		/// <summary>
		/// Five slots; see the loop in InitializeAssets for which key each slot loads.
		/// </summary>
		public PhantomSample[] samples_BonusTrigs;
		public PhantomSample[] samples_CardShowerAwards;
		public PhantomSample[] samples_CardShowerAwardsFinal;
		public PhantomSample[] samples_Prompts_To_PickCard;
		/// <summary>
		/// 15 slots holding REELSPIN_1 to REELSPIN_15; each key number is the index plus one.
		/// </summary>
		public PhantomSample[] samples_ReelSpinMusic;
		/// <summary>
		/// 11 slots holding ChipClick_1 to ChipClick_11, with 1-based key numbers on a 0-based
		/// array.
		/// </summary>
		public PhantomSample[] samples_ChipClicks;
		/// <summary>
		/// Slots 0, 1 and 2 hold FS_SPIN_LO, FS_SPIN_MED and FS_SPIN_HI in that order.
		/// </summary>
		public PhantomSample[] samples_CBReelSpinMusic;
		public PhantomSample[] samples_SecondRespinVO;
		/// <summary>
		/// The last slot of samples_SPCH_LECHIFFRE, samples_SPCH_FELIX and samples_SPCH_BOND is the
		/// same instance as sample_SPCH_FS_UNLOCKED_GNRC_3 rather than a separate load.
		/// </summary>
		public PhantomSample[] samples_SPCH_LECHIFFRE;
		public PhantomSample[] samples_SPCH_FELIX;
		public PhantomSample[] samples_SPCH_BOND;
		/// <summary>
		/// 11 slots: slot 0 loads its own key, and slots 1..10 reuse the generic unlock sample and
		/// the nine GNRCOM and POSCOM instances.
		/// </summary>
		public PhantomSample[] samples_SPCH_WILD;
		/// <summary>
		/// 9 slots holding the same GNRCOM and POSCOM instances as samples_SPCH_WILD slots 2..10,
		/// in the same order.
		/// </summary>
		public PhantomSample[] samples_SPCH_MULT;
		public PhantomSample[] samples_SPCH_BUST;
		/// <summary>
		/// Six slots holding CHIPS_FALL_SMALL_1 to CHIPS_FALL_SMALL_6.
		/// </summary>
		public PhantomSample[] samples_ChipLandRespin;

		public PhantomSample sample_ANTIC_v3;
		public PhantomSample sample_BIGWIN;
		public PhantomSample sample_BIGWIN2;
		public PhantomSample sample_BIGWIN_STINGER;
		public PhantomSample sample_CF_AWARDED_CHIP_RESPIN;
		public PhantomSample sample_CF_AWARDED_CHIP_RESPIN2;
		public PhantomSample sample_CF_BLACK_CHIP_AWARDS_CARD_SHOWER_SINGLE_HIT;
		public PhantomSample sample_CF_BLACK_CHIP_AWARDS_CREDITS_DOUBLE_HIT;
		public PhantomSample sample_CF_BLACK_CHIP_AWARDS_FS_DOUBLE_HIT;
		public PhantomSample sample_CF_BLACK_CHIP_UPGRADES_TO_GOLD;
		public PhantomSample sample_CF_BLACK_CHIP_WHEEL_WEDGE;
		public PhantomSample sample_CF_BLACK_CHIP_WHEEL_WEDGE_OD;
		public PhantomSample sample_CF_CARD_SHOWER_AWARDED;
		public PhantomSample sample_CF_CARD_SHOWER_FINAL_BULLET_MUSIC;
		public PhantomSample sample_CF_CHIP_SPIN_COMBO_TEMP;
		public PhantomSample sample_CF_GOLD_CHIP_FLIP;
		public PhantomSample sample_CF_RED_CHIP_REVEALS_CREDITS_HI;
		public PhantomSample sample_CF_RED_CHIP_REVEALS_CREDITS_LO;
		public PhantomSample sample_CF_RED_CHIP_REVEALS_CREDITS_MED;
		public PhantomSample sample_CF_SHOWER_CARD_SHOWER_CANDIDATE_FLIP;
		public PhantomSample sample_CF_UPGRADE_SFX;
		public PhantomSample sample_CF_UPGRADE_SFX_GOLD;
		public PhantomSample sample_CF_WHITE_CHIP_REVEALS_CREDITS_HI;
		public PhantomSample sample_CF_WHITE_CHIP_REVEALS_CREDITS_LO;
		public PhantomSample sample_CHIP_AWARD_FLASH_FINAL_OD;
		public PhantomSample sample_CHIP_CARD_SHOWER_GUN_SHOT_2;
		public PhantomSample sample_CHIP_RESPIN_END;
		public PhantomSample sample_CHIP_RESPIN_GTR_THEME;
		public PhantomSample sample_CHIP_RESPIN_GTR_THEME2;
		public PhantomSample sample_Cym_Roll_Shorter;
		public PhantomSample sample_FS_5CardsCombineAndTurnOver;
		public PhantomSample sample_FS_5X_MULT_ANIM;
		public PhantomSample sample_FS_5_CARDS_SPREAD_OUT_PS_BC_2Aggro;
		public PhantomSample sample_FS_CardIndivShuffle_1;
		public PhantomSample sample_FS_CardIndivShuffle_2;
		public PhantomSample sample_FS_CARD_ENTERS_1;
		public PhantomSample sample_FS_MULT_CARD_FLIES_UP;
		public PhantomSample sample_FS_MULT_GRAPHIC_SLIDES_IN;
		public PhantomSample sample_FS_PICK_SCREEN_MUSIC;
		public PhantomSample sample_FS_PLAYER_SELECTS;
		public PhantomSample sample_FS_SELECT_CARD_MATCH_3;
		public PhantomSample sample_FS_SYMBOLS_FLY_UP;
		public PhantomSample sample_FS_UNLOCK_ARRAY_1;
		public PhantomSample sample_JBCR_Intro;
		public PhantomSample sample_reelstop;
		public PhantomSample sample_RESPIN_ENDS_NO_BONUS_v2_EQ;
		public PhantomSample sample_SPCH_CF_AWARDED_CHIP_RESPIN;
		public PhantomSample sample_SPCH_CF_CHIP_UPGRADE;
		public PhantomSample sample_SPCH_FS_MULT_GNRC_1; // shared
		public PhantomSample sample_SPCH_FS_ALL_ARRAYS_UNLOCKED_1;
		public PhantomSample sample_SPCH_FS_MULT_3X_3;
		public PhantomSample sample_SPCH_FS_MULT_5X_1;
		/// <summary>
		/// Referenced from four arrays besides this field: the last slot of the three character
		/// speech arrays and slot 1 of samples_SPCH_WILD.
		/// </summary>
		public PhantomSample sample_SPCH_FS_UNLOCKED_GNRC_3;
		public PhantomSample sample_SPCH_GNRCOM_GOOD_PLAY_1;
		public PhantomSample sample_SPCH_GNRCOM_NICE_1;
		public PhantomSample sample_SPCH_POSCOM_BRAVO_1;
		public PhantomSample sample_SPCH_POSCOM_BRILLIANT_1;
		public PhantomSample sample_SPCH_POSCOM_DELIGHTFUL_1;
		public PhantomSample sample_SPCH_POSCOM_EXCELLENT_1;
		public PhantomSample sample_SPCH_POSCOM_MAGNIFICENT_1;
		public PhantomSample sample_SPCH_POSCOM_NICELY_PLAYED_1;
		public PhantomSample sample_SPCH_POSCOM_WELL_PLAYED_1;
		public PhantomSample sample_BW_TheNamesBondJamesBond_3;
		public PhantomSample sample_CF_BLACK_CHIP_WHEEL_SPIN_SFX;
		public PhantomSample sample_CHIP_LANDS_ON_REEL;
		public PhantomSample sample_GOLD_CHIP_LANDS_ON_REEL_OD_EVEN_LESS_TAIL;
		public PhantomSample sample_FS_PICK_SCREEN_MUSIC2;
		public PhantomSample sample_FS_SELECT_CARD_NO_MATCH_1;
		public PhantomSample sample_CHANCECARD_REVEAL_B;

		// textures
		public PhantomTexture texture_BG_Bkg;
		public PhantomTexture texture_BG_ReelFrame_Bkg;
		public PhantomTexture texture_ReelFrameDivider;
		public PhantomTexture texture_Logo;
		public PhantomTexture texture_BigWin_Box;
		public PhantomTexture texture_TallyFrame;
		public PhantomTexture texture_ChipRespinBkg;
		public PhantomTexture texture_GoldChipHighlight;
		public PhantomTexture texture_CasinoBonusBKG;
		public PhantomTexture texture_CasinoBonusCardBack;
		public PhantomTexture texture_CasinoBonusCardOutline;
		public PhantomTexture texture_CasinoBonusClonedMultiplier;
		public PhantomTexture texture_CBWildSymbolSmall;
		public PhantomTexture texture_3x;
		public PhantomTexture texture_5x;
		public PhantomTexture texture_CBTally;
		/// <summary>
		/// Five textures with keys BG_Info_01 to BG_Info_05. The "0" in the key is literal text, so
		/// this naming only gives two-digit names for numbers 1 to 9.
		/// </summary>
		public PhantomTexture[] textures_Infotext;
		/// <summary>
		/// Sized 11 and indexed like symbol slots 0..10, but only slots 2..5 are filled; the other
		/// slots stay null, as in _textures_HighSym_Top.
		/// </summary>
		private PhantomTexture[] _textures_HighSym_Bkg; // lechiffre/felix/bond
		private PhantomTexture[] _textures_HighSym_Top; // lechiffre/felix/bond
		/// <summary>
		/// Filled for slots 1..10; slot 0 stays null because the fill loop starts at 1.
		/// </summary>
		private PhantomTexture[] _textures_Sym_Highlight; // 11 symbols
		/// <summary>
		/// Indexed [colour][j]. j 0..2 loads keys ending _02, _03 and _04, so [1][2] holds
		/// RedChip_04.
		/// </summary>
		public PhantomTexture[][] textures_ChipTextures; // white/red/black/gold -> 2,1,0
		/// <summary>
		/// Six rows by four colours. Rows 0..3 take the chip textures ending _04, _03, _02 and _02,
		/// and rows 4 and 5 share the Sym_Chip texture of that colour; for example row 1 for Red is
		/// RedChip_03.
		/// </summary>
		public PhantomTexture[][] textures_Sym_Upgrade; // qty(0-6)/counter[0,1,2]/other[3,4,5] -> white/red/black/gold
		/// <summary>
		/// Filled only for slots 1 and 6..10, the symbols that are not high symbols; the other
		/// slots stay null.
		/// </summary>
		private PhantomTexture[] _textures_LowSym_Symbol; // 11 symbols
		public PhantomTexture[] textures_ChipFeatureInfotext;
		/// <summary>
		/// Private per-character textures: in this class they are only read by
		/// SetupCasinoBonusReelFrameAEComps to build aeComps_ReelFrames.
		/// </summary>
		private PhantomTexture[] _textures_CBReelFrames; // lechiffre/felix/bond
		private PhantomTexture[] _textures_CBCharacterImages; // lechiffre/felix/bond
		private PhantomTexture[] _textures_CBLocks; // lechiffre/felix/bond
		/// <summary>
		/// Loaded from small symbol keys, not from character keys: slots 0, 1 and 2 take
		/// strings_Small[3], [4] and [1], that is Sym_C_Small, Sym_D_Small and Sym_A_Small.
		/// </summary>
		public PhantomTexture[] textures_CBCharacterSymbols; // lechiffre/felix/bond
		private PhantomTexture[] _textures_CBPickUnlockText; // lechiffre/felix/bond

		// fonts
		public PhantomFont font_Tally;
		/// <summary>
		/// All fonts load from the "Fonts1" source with a different prefix each. The green and red
		/// chip credit fonts are also baked into the chip flip compositions.
		/// </summary>
		public PhantomFont font_ChipCreditRedFont;
		public PhantomFont font_ChipCreditGreenFont;
		public PhantomFont font_CardCreditYellowFont;
		public PhantomFont font_CardCreditRedFont;
		public PhantomFont font_CBTally;
		public PhantomFont font_CBHandCounter;

		// rects
		public PhantomRect rect_CenterScreen;

		// misc
		public PaylineConfigData paylineConfigData;

		/// <summary>
		/// Forwards the bundle and stage size to AssetMap, passing true as the extra flag; the body
		/// itself loads nothing.
		/// </summary>
		public JamesBondCasinoRoyaleAssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight): base(pBundle, stageWidth, stageHeight, true) { }

		/// <summary>
		/// Order inside this method matters. Arrays that reuse samples need those samples assigned
		/// first, and the Setup calls at the end read textures, fonts and a particle loaded above
		/// them.
		/// </summary>
		protected override void InitializeAssets ()
		{
			base.InitializeAssets ();

			// Master symbol key list. Its index is the symbol slot for both tilemap arrays and
			// _strings_Symbols, and slots 0..10 also drive aeComps_SymbolAnimations and the
			// per-symbol texture arrays. It must keep at least 22 entries because the loops below
			// read 22 slots.
			string[] strings = { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H",
				"Sym_I", "Sym_J", "Sym_Bns", "Sym_ChipBlank", "Sym_ChipWhite", "Sym_ChipRed", "Sym_ChipBlack", "Sym_ChipGold",
				"Wedge_500", "Wedge_750", "Wedge_1000", "Wedge_CasinoBns", "Wedge_007Bns"};
			// Chip colour order, used as the first index of textures_ChipTextures and the second
			// index of textures_Sym_Upgrade.
			string[] chipNumbers = new string[] { "White", "Red", "Black", "Gold" };
			// Character order, shared by every per-character particle array, the CB_ texture keys
			// and aeComps_ReelFrames.
			string[] stringsCharacters = new string[] { "LeChiffre", "Felix", "Bond" };

			// main tilemaps
			_strings_Symbols = new string[22];

			// The loop below is bounded by tilemaps.Length (22), not by strings.Length, so the two
			// must stay in step.
			PhantomTileMap[] tilemaps = new PhantomTileMap[22];
			animTileMaps_Symbols = new AnimatingTileMap[22];

			for (int i = 0; i < tilemaps.Length; i++) {
				_strings_Symbols [i] = strings [i];
				// Each tilemap is requested with a one-element key array holding that slot's key.
				tilemaps [i] = GetPhantomTileMap (new string[]{ strings [i] });
			}

			for (int i = 0; i < 22; i++) {
				// A second pass wraps each tilemap, using the same constructor arguments for all
				// 22 slots, and keeps index i as the symbol slot.
				animTileMaps_Symbols [i] = new AnimatingTileMap (tilemaps [i], null, 0, 0, 0, 16.0f);
			}

			// Differs from strings only in the _Small suffix on slots 0..10 and in Sym_Blank at
			// slot 12. Slot 0 also feeds texture_CBWildSymbolSmall, and slots 1, 3 and 4 feed
			// textures_CBCharacterSymbols.
			string[] strings_Small = { "Sym_Wild_Small", "Sym_A_Small", "Sym_B_Small", "Sym_C_Small", "Sym_D_Small", "Sym_E_Small", "Sym_F_Small", "Sym_G_Small", "Sym_H_Small",
				"Sym_I_Small", "Sym_J_Small", "Sym_Bns", "Sym_Blank", "Sym_ChipWhite", "Sym_ChipRed", "Sym_ChipBlack", "Sym_ChipGold",
				"Wedge_500", "Wedge_750", "Wedge_1000", "Wedge_CasinoBns", "Wedge_007Bns"};

			PhantomTileMap[] tilemaps_Small = new PhantomTileMap[22];
			animTileMaps_Symbols_Small = new AnimatingTileMap[22];

			for (int i = 0; i < tilemaps_Small.Length; i++) {
				tilemaps_Small [i] = GetPhantomTileMap (new string[]{ strings_Small [i] });
			}

			for (int i = 0; i < 22; i++) {
				animTileMaps_Symbols_Small [i] = new AnimatingTileMap (tilemaps_Small [i], null, 0, 0, 0, 16.0f);
			}


			// animations
			aeComp_007Bns_AECompData = GetAeComposition ("007Bns_AECompData");
			aeComp_007Bns_CardAttach_AECompData = GetAeComposition ("007Bns_CardAttach_AECompData");
			aeComp_007Bns_ThreeCard_AECompData = GetAeComposition ("007Bns_ThreeCard_AECompData");
			aeComp_AllReelsUnlocked_AECompData = GetAeComposition ("AllReelsUnlocked_AECompData");
			aeComp_BG_ReelFrame_AECompData = GetAeComposition ("BG_ReelFrame_AECompData");
			aeComp_BlackChip_Intro_AECompData = GetAeComposition ("BlackChip_Intro_AECompData");
			aeComp_BnsRespin_Idle_AECompData = GetAeComposition ("BnsRespin_Idle_AECompData");
			aeComp_BnsRespin_Intro_AECompData = GetAeComposition ("BnsRespin_Intro_AECompData");
			aeComp_BnsRespin_Top_AECompData = GetAeComposition ("BnsRespin_Top_AECompData");
			aeComp_BnsRespin_Trans_AECompData = GetAeComposition ("BnsRespin_Trans_AECompData");
			aeComp_CB_CardFlip_AECompData = GetAeComposition ("CB_CardFlip_AECompData");
			aeComp_CB_CardShuffle_AECompData = GetAeComposition ("CB_CardShuffle_AECompData");
			aeComp_CB_ReelFrame_AECompData = GetAeComposition ("CB_ReelFrame_AECompData");
			aeComp_CB_Trans_Intro_AECompData = GetAeComposition ("CB_Trans_Intro_AECompData");
			aeComp_CB_Unlock_AECompData = GetAeComposition ("CB_Unlock_AECompData");
			aeComp_Cel_BigWin_AECompData = GetAeComposition ("Cel_BigWin_AECompData");
			aeComp_ChipRespin_Intro_AECompData = GetAeComposition ("ChipRespin_Intro_AECompData");
			aeComp_MultiEFX_AECompData = GetAeComposition ("MultiEFX_AECompData");
			aeComp_Multi_Card_AECompData = GetAeComposition ("Multi_Card_AECompData");
			aeComp_Sym_Bns_AECompData = GetAeComposition ("Sym_Bns_AECompData");
			aeComp_Sym_ChipFlipBlack_AECompData = GetAeComposition ("Sym_ChipFlipBlack_AECompData");
			aeComp_Sym_ChipFlipGold_AECompData = GetAeComposition ("Sym_ChipFlipGold_AECompData");
			aeComp_Sym_ChipFlipRed_AECompData = GetAeComposition ("Sym_ChipFlipRed_AECompData");
			aeComp_Sym_ChipFlipWhite_AECompData = GetAeComposition ("Sym_ChipFlipWhite_AECompData");
			aeComp_Sym_ChipUpgrade_AECompData = GetAeComposition ("Sym_ChipUpgrade_AECompData");
			aeComp_Sym_High_AECompData = GetAeComposition ("Sym_High_AECompData");
			aeComp_Sym_Low_AECompData = GetAeComposition ("Sym_Low_AECompData");
			aeComp_Sym_Wild_AECompData = GetAeComposition ("Sym_Wild_AECompData");
			aeComp_Wheel_AECompData = GetAeComposition ("Wheel_AECompData");
			aeComp_CB_HandCounter_AECompData = GetAeComposition ("CB_HandCounter_AECompData");
			
			// particles
			particle_ATTACH_AllReelsUnlocked = GetParticleSystem ("ATTACH_AllReelsUnlocked");
			particle_BG_Bkg_Ambient = GetParticleSystem ("BG_Bkg_Ambient");
			particle_BG_Info_Ambient = GetParticleSystem ("BG_Info_Ambient");
			particle_BigWin_Movie_Ambient = GetParticleSystem ("BigWin_Movie_Ambient");
			particle_BnsRespin_Bkg = GetParticleSystem ("BnsRespin_Bkg");
			particle_BnsRespin_Top = GetParticleSystem ("BnsRespin_Top");
			particle_CardShrap = GetParticleSystem ("CardShrap");
			particle_CB_Paybox = GetParticleSystem ("CB_Paybox");
			particle_Cel_BigWin = GetParticleSystem ("Cel_BigWin");
			particle_Cel_MinorMajor = GetParticleSystem ("Cel_MinorMajor");
			particle_Coinspray = GetParticleSystem ("Coinspray");
			particle_Major = GetParticleSystem ("Major");
			particle_Minor = GetParticleSystem ("Minor");
			particle_MultiEFX_ChaserParticleBOTTOM = GetParticleSystem ("MultiEFX_ChaserParticleBOTTOM");
			particle_MultiEFX_ChaserParticleTOP = GetParticleSystem ("MultiEFX_ChaserParticleTOP");
			particle_MultiEFX_FrameBorder = GetParticleSystem ("MultiEFX_FrameBorder");
			particle_MultiUpgradeEFX = GetParticleSystem ("MultiUpgradeEFX");
			particle_Pick = GetParticleSystem ("Pick");
			particle_Sym_ChipAmbient = GetParticleSystem ("Sym_ChipAmbient");
			particle_Sym_ChipFlipGold = GetParticleSystem ("Sym_ChipFlipGold");
			particle_Sym_ChipGoldAmbient = GetParticleSystem ("Sym_ChipGoldAmbient");
			particle_Sym_ChipGoldLand = GetParticleSystem ("Sym_ChipGoldLand");
			particle_Sym_ChipLand = GetParticleSystem ("Sym_ChipLand");
			particle_Sym_ChipUpgrade = GetParticleSystem ("Sym_ChipUpgrade");
			particle_Sym_SecondChipLand = GetParticleSystem ("Sym_SecondChipLand");
			particle_Tally = GetParticleSystem ("Tally");

			// The four per-character arrays are allocated here and filled in one loop, each with
			// its own key pattern.
			particles_UnlockBurst = new PhantomParticleSystem[3];
			particles_SpinEndlessBack = new PhantomParticleSystem[3];
			particles_SpinEndlessFront = new PhantomParticleSystem[3];
			particles_SpinBurst = new PhantomParticleSystem[3];

			for (int i = 0; i < 3; i++) {
				// With i = 2 the keys are CB_Unlock_Bond, UnlockBondBack, UnlockBondFront and
				// SpinBond.
				particles_UnlockBurst [i] = GetParticleSystem ("CB_Unlock_" + stringsCharacters [i]);
				particles_SpinEndlessBack [i] = GetParticleSystem ("Unlock" + stringsCharacters [i] + "Back");
				particles_SpinEndlessFront [i] = GetParticleSystem ("Unlock" + stringsCharacters [i] + "Front");
				particles_SpinBurst [i] = GetParticleSystem ("Spin" + stringsCharacters [i]);
			}

			// samples
			samples_BangUps = new PhantomSample[2];
			// Slot 0 is the LO version and slot 1 the MED version; samples_BangUpStingers uses the
			// same slot order.
			samples_BangUps [0] = GetPhantomSample ("BANGUP_LO", true);
			samples_BangUps [1] = GetPhantomSample ("BANGUP_MED", true);
			samples_BangUpStingers = new PhantomSample[2];
			samples_BangUpStingers [0] = GetPhantomSample ("BANGUP_LO_STINGER", true);
			samples_BangUpStingers [1] = GetPhantomSample ("BANGUP_MED_STINGER", true);
			sample_ANTIC_v3 = GetPhantomSample ("ANTIC_v3", true);
			sample_BIGWIN = GetPhantomSample ("BIGWIN", true);
			sample_BIGWIN2 = GetPhantomSample ("BIGWIN2", true);
			sample_BIGWIN_STINGER = GetPhantomSample ("BIGWIN_STINGER", true);
			samples_BonusTrigs = new PhantomSample[5];
			for (int i = 0; i < 5; i++) {
				// Slot 2 is the only index with its own key. The other four slots each call
				// GetPhantomSample with the same BONUS_TRIG_1_EQ1_FASTER key.
				if (i == 2) {
					samples_BonusTrigs [i] = GetPhantomSample ("BONUS_TRIG_3_TEMP", true);
				} else {
					samples_BonusTrigs [i] = GetPhantomSample ("BONUS_TRIG_1_EQ1_FASTER", true);  // client wants this sound to be faster
				}
			}
			samples_CardShowerAwards = new PhantomSample[4];
			samples_CardShowerAwardsFinal = new PhantomSample[4];
			samples_Prompts_To_PickCard = new PhantomSample[4];
			// The award arrays share one slot order: 0 PROG_MAJOR, 1 PROG_MINOR, 2 CREDITS, 3
			// FREESPINS. The _FINAL variant sits at the same index in
			// samples_CardShowerAwardsFinal.
			samples_CardShowerAwards [0] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_PROG_MAJOR", true);
			samples_CardShowerAwards [1] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_PROG_MINOR", true);
			samples_CardShowerAwards [2] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_CREDITS", true);
			samples_CardShowerAwards [3] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_FREESPINS", true);
			samples_CardShowerAwardsFinal [0] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_PROG_MAJOR_FINAL", true);
			samples_CardShowerAwardsFinal [1] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_PROG_MINOR_FINAL", true);
			samples_CardShowerAwardsFinal [2] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_CREDITS_FINAL", true);
			samples_CardShowerAwardsFinal [3] = GetPhantomSample ("CF_CARD_SHOWER_AWARD_FREESPINS_FINAL", true);
			samples_Prompts_To_PickCard [0] = GetPhantomSample ("SPCH_FS_PROMPT_ITS_YOUR_TURN_1", true);
			samples_Prompts_To_PickCard [1] = GetPhantomSample ("SPCH_FS_PROMPT_MAKE_A_SELECTION_1", true);
			samples_Prompts_To_PickCard [2] = GetPhantomSample ("SPCH_FS_PROMPT_PICK_A_CARD_1", true);
			samples_Prompts_To_PickCard [3] = GetPhantomSample ("SPCH_FS_PROMPT_SELECT_A_CARD_1", true);
			sample_CF_AWARDED_CHIP_RESPIN = GetPhantomSample ("CF_AWARDED_CHIP_RESPIN", true);
			sample_CF_AWARDED_CHIP_RESPIN2 = GetPhantomSample ("CF_AWARDED_CHIP_RESPIN2", true);
			sample_CF_BLACK_CHIP_AWARDS_CARD_SHOWER_SINGLE_HIT = GetPhantomSample ("CF_BLACK_CHIP_AWARDS_CARD_SHOWER_SINGLE_HIT", true);
			sample_CF_BLACK_CHIP_AWARDS_CREDITS_DOUBLE_HIT = GetPhantomSample ("CF_BLACK_CHIP_AWARDS_CREDITS_DOUBLE_HIT", true);
			sample_CF_BLACK_CHIP_AWARDS_FS_DOUBLE_HIT = GetPhantomSample ("CF_BLACK_CHIP_AWARDS_FS_DOUBLE_HIT", true);
			sample_CF_BLACK_CHIP_UPGRADES_TO_GOLD = GetPhantomSample ("CF_BLACK_CHIP_UPGRADES_TO_GOLD", true);
			sample_CF_BLACK_CHIP_WHEEL_WEDGE = GetPhantomSample ("CF_BLACK_CHIP_WHEEL_WEDGE", true);
			sample_CF_BLACK_CHIP_WHEEL_WEDGE_OD = GetPhantomSample ("CF_BLACK_CHIP_WHEEL_WEDGE_OD", true);
			sample_CF_CARD_SHOWER_AWARDED = GetPhantomSample ("CF_CARD_SHOWER_AWARDED", true);
			sample_CF_CARD_SHOWER_FINAL_BULLET_MUSIC = GetPhantomSample ("CF_CARD_SHOWER_FINAL_BULLET_MUSIC", true);
			sample_CF_CHIP_SPIN_COMBO_TEMP = GetPhantomSample ("CF_CHIP_SPIN_COMBO_TEMP", true);
			sample_CF_GOLD_CHIP_FLIP = GetPhantomSample ("CF_GOLD_CHIP_FLIP", true);
			sample_CF_RED_CHIP_REVEALS_CREDITS_HI = GetPhantomSample ("CF_RED_CHIP_REVEALS_CREDITS_HI", true);
			sample_CF_RED_CHIP_REVEALS_CREDITS_LO = GetPhantomSample ("CF_RED_CHIP_REVEALS_CREDITS_LO", true);
			sample_CF_RED_CHIP_REVEALS_CREDITS_MED = GetPhantomSample ("CF_RED_CHIP_REVEALS_CREDITS_MED", true);
			sample_CF_SHOWER_CARD_SHOWER_CANDIDATE_FLIP = GetPhantomSample ("CF_SHOWER_CARD_SHOWER_CANDIDATE_FLIP", true);
			sample_CF_UPGRADE_SFX = GetPhantomSample ("CF_UPGRADE_SFX", true);
			sample_CF_UPGRADE_SFX_GOLD = GetPhantomSample ("CF_UPGRADE_SFX_GOLD", true);
			sample_CF_WHITE_CHIP_REVEALS_CREDITS_HI = GetPhantomSample ("CF_WHITE_CHIP_REVEALS_CREDITS_HI", true);
			sample_CF_WHITE_CHIP_REVEALS_CREDITS_LO = GetPhantomSample ("CF_WHITE_CHIP_REVEALS_CREDITS_LO", true);
			samples_ChipClicks = new PhantomSample[11];
			for (int i = 0; i < 11; i++) {
				// Keys are 1-based: i = 0 loads ChipClick_1 and i = 10 loads ChipClick_11.
				samples_ChipClicks [i] = GetPhantomSample ("ChipClick_" + (i + 1), true);
			}
			sample_CHIP_AWARD_FLASH_FINAL_OD = GetPhantomSample ("CHIP_AWARD_FLASH_FINAL_OD", true);
			sample_CHIP_CARD_SHOWER_GUN_SHOT_2 = GetPhantomSample ("CHIP_CARD_SHOWER_GUN_SHOT_2", true);
			sample_CHIP_RESPIN_END = GetPhantomSample ("CHIP_RESPIN_END", true);
			sample_CHIP_RESPIN_GTR_THEME = GetPhantomSample ("CHIP_RESPIN_GTR_THEME", true);
			sample_CHIP_RESPIN_GTR_THEME2 = GetPhantomSample ("CHIP_RESPIN_GTR_THEME2", true);
			sample_Cym_Roll_Shorter = GetPhantomSample ("Cym_Roll_Shorter", true);
			sample_FS_5CardsCombineAndTurnOver = GetPhantomSample ("FS_5CardsCombineAndTurnOver", true);
			sample_FS_5X_MULT_ANIM = GetPhantomSample ("FS_5X_MULT_ANIM", true);
			sample_FS_5_CARDS_SPREAD_OUT_PS_BC_2Aggro = GetPhantomSample ("FS_5_CARDS_SPREAD_OUT_PS_BC_2Aggro", true);
			sample_FS_CardIndivShuffle_1 = GetPhantomSample ("FS_CardIndivShuffle_1", true);
			sample_FS_CardIndivShuffle_2 = GetPhantomSample ("FS_CardIndivShuffle_2", true);
			sample_FS_CARD_ENTERS_1 = GetPhantomSample ("FS_CARD_ENTERS_1", true);
			sample_FS_MULT_CARD_FLIES_UP = GetPhantomSample ("FS_MULT_CARD_FLIES_UP", true);
			sample_FS_MULT_GRAPHIC_SLIDES_IN = GetPhantomSample ("FS_MULT_GRAPHIC_SLIDES_IN", true);
			sample_FS_PICK_SCREEN_MUSIC = GetPhantomSample ("FS_PICK_SCREEN_MUSIC", true);
			sample_FS_PLAYER_SELECTS = GetPhantomSample ("FS_PLAYER_SELECTS", true);
			sample_FS_SELECT_CARD_MATCH_3 = GetPhantomSample ("FS_SELECT_CARD_MATCH_3", true);
			samples_CBReelSpinMusic = new PhantomSample[3];
			samples_CBReelSpinMusic [0] = GetPhantomSample ("FS_SPIN_LO", true);
			samples_CBReelSpinMusic [1] = GetPhantomSample ("FS_SPIN_MED", true);
			samples_CBReelSpinMusic [2] = GetPhantomSample ("FS_SPIN_HI", true);
			sample_FS_SYMBOLS_FLY_UP = GetPhantomSample ("FS_SYMBOLS_FLY_UP", true);
			sample_FS_UNLOCK_ARRAY_1 = GetPhantomSample ("FS_UNLOCK_ARRAY_1", true);
			sample_JBCR_Intro = GetPhantomSample ("JBCR_Intro", true);
			sample_BW_TheNamesBondJamesBond_3 = GetPhantomSample ("BW_TheNamesBondJamesBond_3", true);
			samples_ReelSpinMusic = new PhantomSample[15];
			for (int i = 0; i < 15; i++) {
				// i = 0 loads REELSPIN_1 and i = 14 loads REELSPIN_15.
				samples_ReelSpinMusic [i] = GetPhantomSample ("REELSPIN_" + (i + 1), true);
			}
			sample_reelstop = GetPhantomSample ("reelstop", true);
			sample_RESPIN_ENDS_NO_BONUS_v2_EQ = GetPhantomSample ("RESPIN_ENDS_NO_BONUS_v2_EQ", true);
			samples_SecondRespinVO = new PhantomSample[2];
			samples_SecondRespinVO [0] = GetPhantomSample ("SPCH_CF_ADDTNL_RSPN_DOUBLE_CHIP_RESPIN", true);
			samples_SecondRespinVO [1] = GetPhantomSample ("SPCH_CF_ADDTNL_RSPN_SECOND_CHIP_RESPIN", true);
			sample_SPCH_CF_AWARDED_CHIP_RESPIN = GetPhantomSample ("SPCH_CF_AWARDED_CHIP_RESPIN", true);
			sample_SPCH_CF_CHIP_UPGRADE = GetPhantomSample ("SPCH_CF_CHIP_UPGRADE", true);
			// The generic and praise speech samples are loaded here, ahead of the arrays below
			// that store these same references. If these assignments came later, those slots would
			// copy whatever the fields held at that point.
			sample_SPCH_FS_UNLOCKED_GNRC_3 = GetPhantomSample ("SPCH_FS_UNLOCKED_GNRC_3", true);
			sample_SPCH_GNRCOM_GOOD_PLAY_1 = GetPhantomSample ("SPCH_GNRCOM_GOOD_PLAY_1", true);
			sample_SPCH_GNRCOM_NICE_1 = GetPhantomSample ("SPCH_GNRCOM_NICE_1", true);
			sample_SPCH_POSCOM_BRAVO_1 = GetPhantomSample ("SPCH_POSCOM_BRAVO_1", true);
			sample_SPCH_POSCOM_BRILLIANT_1 = GetPhantomSample ("SPCH_POSCOM_BRILLIANT_1", true);
			sample_SPCH_POSCOM_DELIGHTFUL_1 = GetPhantomSample ("SPCH_POSCOM_DELIGHTFUL_1", true);
			sample_SPCH_POSCOM_EXCELLENT_1 = GetPhantomSample ("SPCH_POSCOM_EXCELLENT_1", true);
			sample_SPCH_POSCOM_MAGNIFICENT_1 = GetPhantomSample ("SPCH_POSCOM_MAGNIFICENT_1", true);
			sample_SPCH_POSCOM_NICELY_PLAYED_1 = GetPhantomSample ("SPCH_POSCOM_NICELY_PLAYED_1", true);
			sample_SPCH_POSCOM_WELL_PLAYED_1 = GetPhantomSample ("SPCH_POSCOM_WELL_PLAYED_1", true);
			samples_SPCH_LECHIFFRE = new PhantomSample[3];
			samples_SPCH_LECHIFFRE [0] = GetPhantomSample ("SPCH_FS_LECHIFFRE_1", true);
			samples_SPCH_LECHIFFRE [1] = GetPhantomSample ("SPCH_FS_UNLOCKED_LECHIFFRE_2", true);
			// Slot 2 stores a reference to the already loaded generic sample; the same happens at
			// FELIX slot 2 and BOND slot 4.
			samples_SPCH_LECHIFFRE [2] = sample_SPCH_FS_UNLOCKED_GNRC_3;
			samples_SPCH_FELIX = new PhantomSample[3];
			samples_SPCH_FELIX [0] = GetPhantomSample ("SPCH_FS_FELIX_1", true);
			samples_SPCH_FELIX [1] = GetPhantomSample ("SPCH_FS_UNLOCKED_FELIX_1", true);
			samples_SPCH_FELIX [2] = sample_SPCH_FS_UNLOCKED_GNRC_3;
			samples_SPCH_BOND = new PhantomSample[5];
			samples_SPCH_BOND [0] = GetPhantomSample ("SPCH_FS_007_3", true);
			samples_SPCH_BOND [1] = GetPhantomSample ("SPCH_FS_BOND_1", true);
			samples_SPCH_BOND [2] = GetPhantomSample ("SPCH_FS_UNLOCKED_007_1", true);
			samples_SPCH_BOND [3] = GetPhantomSample ("SPCH_FS_UNLOCKED_BOND_1", true);
			samples_SPCH_BOND [4] = sample_SPCH_FS_UNLOCKED_GNRC_3;
			samples_SPCH_WILD = new PhantomSample[11];
			// Only slot 0 loads a new key; slots 1..10 reuse instances loaded above.
			samples_SPCH_WILD [0] = GetPhantomSample ("SPCH_FS_WILD_3", true);
			samples_SPCH_WILD [1] = sample_SPCH_FS_UNLOCKED_GNRC_3;
			samples_SPCH_WILD [2] = sample_SPCH_GNRCOM_GOOD_PLAY_1;
			samples_SPCH_WILD [3] = sample_SPCH_GNRCOM_NICE_1;
			samples_SPCH_WILD [4] = sample_SPCH_POSCOM_BRAVO_1;
			samples_SPCH_WILD [5] = sample_SPCH_POSCOM_BRILLIANT_1;
			samples_SPCH_WILD [6] = sample_SPCH_POSCOM_DELIGHTFUL_1;
			samples_SPCH_WILD [7] = sample_SPCH_POSCOM_EXCELLENT_1;
			samples_SPCH_WILD [8] = sample_SPCH_POSCOM_MAGNIFICENT_1;
			samples_SPCH_WILD [9] = sample_SPCH_POSCOM_NICELY_PLAYED_1;
			samples_SPCH_WILD [10] = sample_SPCH_POSCOM_WELL_PLAYED_1;
			samples_SPCH_MULT = new PhantomSample[9];
			// Same nine praise instances, in the same order, as samples_SPCH_WILD slots 2..10.
			samples_SPCH_MULT [0] = sample_SPCH_GNRCOM_GOOD_PLAY_1;
			samples_SPCH_MULT [1] = sample_SPCH_GNRCOM_NICE_1;
			samples_SPCH_MULT [2] = sample_SPCH_POSCOM_BRAVO_1;
			samples_SPCH_MULT [3] = sample_SPCH_POSCOM_BRILLIANT_1;
			samples_SPCH_MULT [4] = sample_SPCH_POSCOM_DELIGHTFUL_1;
			samples_SPCH_MULT [5] = sample_SPCH_POSCOM_EXCELLENT_1;
			samples_SPCH_MULT [6] = sample_SPCH_POSCOM_MAGNIFICENT_1;
			samples_SPCH_MULT [7] = sample_SPCH_POSCOM_NICELY_PLAYED_1;
			samples_SPCH_MULT [8] = sample_SPCH_POSCOM_WELL_PLAYED_1;
			sample_SPCH_FS_MULT_GNRC_1 = GetPhantomSample ("SPCH_FS_MULT_GNRC_1", true);
			sample_SPCH_FS_ALL_ARRAYS_UNLOCKED_1 = GetPhantomSample ("SPCH_FS_ALL_ARRAYS_UNLOCKED_1", true);
			sample_SPCH_FS_MULT_3X_3 = GetPhantomSample ("SPCH_FS_MULT_3X_3", true);
			sample_SPCH_FS_MULT_5X_1 = GetPhantomSample ("SPCH_FS_MULT_5X_1", true);
			sample_CF_BLACK_CHIP_WHEEL_SPIN_SFX = GetPhantomSample ("CF_BLACK_CHIP_WHEEL_SPIN_SFX", true);
			sample_CHIP_LANDS_ON_REEL = GetPhantomSample ("CHIP_LANDS_ON_REEL", true);
			sample_GOLD_CHIP_LANDS_ON_REEL_OD_EVEN_LESS_TAIL = GetPhantomSample ("GOLD_CHIP_LANDS_ON_REEL_OD_EVEN_LESS_TAIL", true);
			sample_FS_PICK_SCREEN_MUSIC2 = GetPhantomSample ("FS_PICK_SCREEN_MUSIC2", true);
			sample_FS_SELECT_CARD_NO_MATCH_1 = GetPhantomSample ("FS_SELECT_CARD_NO_MATCH_1", true);
			sample_CHANCECARD_REVEAL_B = GetPhantomSample ("CHANCECARD_REVEAL_B", true);
			samples_SPCH_BUST = new PhantomSample[2];
			// Slot 0 is the BUST line and slot 1 the FOLD line.
			samples_SPCH_BUST [0] = GetPhantomSample ("SPCH_FS_NO_MATCH_BUST_1", true);
			samples_SPCH_BUST [1] = GetPhantomSample ("SPCH_FS_NO_MATCH_FOLD_1", true);
			samples_ChipLandRespin = new PhantomSample[6];
			for (int i = 0; i < 6; i++) {
				// i = 0 loads CHIPS_FALL_SMALL_1 and i = 5 loads CHIPS_FALL_SMALL_6.
				samples_ChipLandRespin [i] = GetPhantomSample ("CHIPS_FALL_SMALL_" + (i + 1), true);
			}

			// Payline layout is parsed from the named text asset into PaylineConfigData during
			// loading.
			paylineConfigData = new PaylineConfigData (GetTextAssetData ("JamesBondCasinoRoyale_PaylineConfiguration"));

			// images
			texture_BG_Bkg = GetPhantomTextureFromJSON ("BG_Bkg");
			texture_BG_ReelFrame_Bkg = GetPhantomTextureFromJSON ("BG_ReelFrame_Bkg");
			texture_ReelFrameDivider = GetPhantomTextureFromJSON ("ReelFrame_Divider");
			texture_Logo = GetPhantomTextureFromJSON ("Logo");
			texture_BigWin_Box = GetPhantomTextureFromJSON ("BigWin_Box");
			texture_TallyFrame = GetPhantomTextureFromJSON ("Tally");
			texture_ChipRespinBkg = GetPhantomTextureFromJSON ("Respin_Bkg");
			texture_GoldChipHighlight = GetPhantomTextureFromJSON ("Sym_ChipGoldHighlight");
			texture_CasinoBonusBKG = GetPhantomTextureFromJSON ("CB_Bkg");
			texture_CasinoBonusCardBack = GetPhantomTextureFromJSON ("CB_CardBack");
			texture_CasinoBonusCardOutline = GetPhantomTextureFromJSON ("CB_CardOutline");
			texture_CasinoBonusClonedMultiplier = GetPhantomTextureFromJSON ("CB_CardMultiplier");
			// Uses strings_Small[0], so this texture shares its key with the small wild tilemap.
			texture_CBWildSymbolSmall = GetPhantomTextureFromJSON(strings_Small[0]);
			texture_3x = GetPhantomTextureFromJSON ("3x");
			texture_5x = GetPhantomTextureFromJSON ("5x");
			texture_CBTally = GetPhantomTextureFromJSON ("CB_Tally");

			textures_Infotext = new PhantomTexture[5];
			for (int i = 0; i < 5; i++) {
				// i = 0 gives BG_Info_01 and i = 4 gives BG_Info_05.
				textures_Infotext [i] = GetPhantomTextureFromJSON ("BG_Info_0" + (i + 1));
			}

			_textures_HighSym_Bkg = new PhantomTexture[11];
			_textures_HighSym_Top = new PhantomTexture[11];
			_textures_Sym_Highlight = new PhantomTexture[11];
			_textures_LowSym_Symbol = new PhantomTexture[11];

			// Starts at 1, so slot 0 (wild) gets no texture here. For example, i = 3 loads
			// Sym_C_Bkg, Sym_C_Top and Sym_C_Highlight, while i = 7 loads Sym_G and
			// Sym_G_Highlight.
			for (int i = 1; i < 11; i++) {
				if (i >= 2 && i <= 5) {
					_textures_HighSym_Bkg [i] = GetPhantomTextureFromJSON (_strings_Symbols[i] + "_Bkg");
					_textures_HighSym_Top [i] = GetPhantomTextureFromJSON (_strings_Symbols[i] + "_Top");
				} else {
					_textures_LowSym_Symbol [i] = GetPhantomTextureFromJSON (_strings_Symbols[i]);
				}
				_textures_Sym_Highlight [i] = GetPhantomTextureFromJSON (_strings_Symbols[i] + "_Highlight");
			}

			// white/red/black/gold
			textures_Sym_Upgrade = new PhantomTexture[6][];
			// Every row is allocated before the colour loop below, because each pass of that loop
			// fills one column across all six rows.
			for (int i = 0; i < 6; i++) {
				textures_Sym_Upgrade [i] = new PhantomTexture[4];
			}
			textures_ChipTextures = new PhantomTexture[4][];

			for (int i = 0; i < 4; i++) {
				textures_ChipTextures [i] = new PhantomTexture[3];
				for (int j = 0; j < 3; j++) {
					// j + 2 gives suffixes _02 to _04; for example i = 2, j = 0 loads
					// BlackChip_02.
					textures_ChipTextures [i] [j] = GetPhantomTextureFromJSON (chipNumbers [i] + "Chip_0" + (j + 2));
				}
				// Rows 0..3 reverse the chip order and repeat _02: row 0 is _04, row 1 is _03, and
				// rows 2 and 3 both hold the _02 instance.
				textures_Sym_Upgrade [0][i] = textures_ChipTextures [i] [2];
				textures_Sym_Upgrade [1][i] = textures_ChipTextures [i] [1];
				textures_Sym_Upgrade [2][i] = textures_ChipTextures [i] [0];
				textures_Sym_Upgrade [3][i] = textures_ChipTextures [i] [0];
				// Row 4 loads the Sym_Chip texture of this colour, and row 5 points at that same
				// instance.
				textures_Sym_Upgrade [4][i] = GetPhantomTextureFromJSON ("Sym_Chip" + chipNumbers [i]);
				textures_Sym_Upgrade [5][i] = textures_Sym_Upgrade [4][i];
			}

			textures_ChipFeatureInfotext = new PhantomTexture[5]; // enum was pulled over from matrix.  enum +1 means uninitialized!
			textures_ChipFeatureInfotext [1] = GetPhantomTextureFromJSON ("Chip_RespinTxt");
			textures_ChipFeatureInfotext [2] = GetPhantomTextureFromJSON ("Chip_DoubleTxt");
			textures_ChipFeatureInfotext [3] = GetPhantomTextureFromJSON ("Chip_UpgradeTxt");
			textures_ChipFeatureInfotext [4] = GetPhantomTextureFromJSON ("Chip_FeatureTxt");

			_textures_CBReelFrames = new PhantomTexture[3];
			_textures_CBCharacterImages = new PhantomTexture[3];
			_textures_CBLocks = new PhantomTexture[3];
			_textures_CBPickUnlockText = new PhantomTexture[3];
			textures_CBCharacterSymbols = new PhantomTexture[3];
			// Slot 0 gets Sym_C_Small, slot 1 Sym_D_Small and slot 2 Sym_A_Small, following
			// stringsCharacters order.
			textures_CBCharacterSymbols [0] = GetPhantomTextureFromJSON (strings_Small[3]);
			textures_CBCharacterSymbols [1] = GetPhantomTextureFromJSON (strings_Small[4]);
			textures_CBCharacterSymbols [2] = GetPhantomTextureFromJSON (strings_Small[1]);

			for (int i = 0; i < 3; i++) {
				// With i = 0 the keys are CB_LeChiffre_ReelFrame, CB_LeChiffre_Img,
				// CB_LeChiffre_Lock and CB_PickUnlock_LeChiffre.
				_textures_CBReelFrames [i] = GetPhantomTextureFromJSON ("CB_" + stringsCharacters [i] + "_ReelFrame");
				_textures_CBCharacterImages [i] = GetPhantomTextureFromJSON ("CB_" + stringsCharacters [i] + "_Img");
				_textures_CBLocks [i] = GetPhantomTextureFromJSON ("CB_" + stringsCharacters [i] + "_Lock");
				_textures_CBPickUnlockText [i] = GetPhantomTextureFromJSON ("CB_PickUnlock_" + stringsCharacters [i]);
			}

			// fonts
			font_Tally = GetPhantomFont ("Fonts1", "TallyFont_");
			font_CardCreditRedFont = GetPhantomFont ("Fonts1", "CardCreditRedFont_");
			font_CardCreditYellowFont = GetPhantomFont ("Fonts1", "CardCreditYellowFont_");
			font_ChipCreditGreenFont = GetPhantomFont ("Fonts1", "ChipCreditGreenFont_");
			font_ChipCreditRedFont = GetPhantomFont ("Fonts1", "ChipCreditRedFont_");
			font_CBTally = GetPhantomFont ("Fonts1", "CB_TallyFont_");
			font_CBHandCounter = GetPhantomFont ("Fonts1", "CB_CounterFont_");

			// misc
			assetMapCoordLoader = GetCoordLoader ("JamesBondCasinoRoyale_UNITY");
			mathLoader_Game = GetMathLoader ();
			// Rect 0 of the coordinate data becomes the centre-screen rect. Coords is read here
			// only after assetMapCoordLoader has been assigned above.
			rect_CenterScreen = Coords.GetRect (0);

			// The Setup calls come last because each builds sprites from fields loaded above.
			// SetupChipFlipAEComps, for example, needs both chip credit fonts,
			// textures_ChipTextures and particle_Sym_ChipFlipGold.
			SetupSymbolAnimationAEComps ();
			SetupChipFlipAEComps ();
			SetupUpgradeAnimationAEComp ();
			SetupCasinoBonusReelFrameAEComps ();
		}

		/// <summary>
		/// Builds one composition for each symbol slot 0..10 by cloning a template and replacing
		/// layers with sprites made from the per-symbol textures. The high and low texture arrays
		/// are only read at the slots where they were filled.
		/// </summary>
		private void SetupSymbolAnimationAEComps () {
			// symbol animations
			aeComps_SymbolAnimations = new AnimatingAEComposition[11];

			// wild
			aeComp_Sym_Wild_AECompData.CreateRelativeClipRect(Coords.GetRect(32));
			// The wild slot is a clone of the low template whose layer 0 becomes a sprite that
			// plays a Clone() of the clipped wild composition.
			aeComps_SymbolAnimations [0] = aeComp_Sym_Low_AECompData.Clone ();
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite (aeComp_Sym_Wild_AECompData.Clone (), new PhantomPoint (), 1.0f);
			aeComps_SymbolAnimations [0].ReplaceLayerWithPhantomSprite (0, sprite, true);
			// In this method this is set for slot 0 only.
			aeComps_SymbolAnimations [0].SetAttachedLayersToAnimateSimultaneously (true);

			// others
			for (int i = 1; i < 11; i++) {
				if (i >= 2 && i <= 5) { //high symbols use the the one animation form differs from wild and low symbols
					aeComps_SymbolAnimations [i] = aeComp_Sym_High_AECompData.Clone ();

					// High slots 2..5 replace layers 0, 2 and 3 with the background, top and
					// highlight textures, and leave layer 1 as it is in the template.
					sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_HighSym_Bkg [i], new PhantomPoint (), 1.0f);
					aeComps_SymbolAnimations [i].ReplaceLayerWithPhantomSprite (0, sprite, false);
					sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_HighSym_Top [i], new PhantomPoint (), 1.0f);
					aeComps_SymbolAnimations [i].ReplaceLayerWithPhantomSprite (2, sprite, false);
					sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_Sym_Highlight [i], new PhantomPoint (), 1.0f);
					aeComps_SymbolAnimations [i].ReplaceLayerWithPhantomSprite (3, sprite, false);
				} else {
					aeComps_SymbolAnimations [i] = aeComp_Sym_Low_AECompData.Clone ();

					// Low slots 1 and 6..10 replace only layer 0 (the symbol) and layer 1 (the
					// highlight).
					sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_LowSym_Symbol [i], new PhantomPoint (), 1.0f);
					aeComps_SymbolAnimations [i].ReplaceLayerWithPhantomSprite (0, sprite, false);
					sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_Sym_Highlight [i], new PhantomPoint (), 1.0f);
					aeComps_SymbolAnimations [i].ReplaceLayerWithPhantomSprite (1, sprite, false);
				}
			}
		}

		// this should prevent the aeComp from having to be duplicated just to hide certain layers
		public void SetupCelBigWinLayers(bool bShowMinor, bool bShowMajor){

			// Changes the shared aeComp_Cel_BigWin_AECompData, not a clone, so the result holds
			// until the next call. Worked cases: (false, false) enables only layer 0; (true,
			// false) enables only layer 1; (false, true) and (true, true) enable only layer 2,
			// since minor is forced off when both are requested.
			bool bAllHidden = false; // dafault sitauion!

			if (!bShowMinor && !bShowMajor) { // nothing should show!
				bAllHidden = true;
			}
			if (bShowMajor && bShowMinor) { // only one should show.  Major will win by default if there's a tie
				bShowMinor = false;
			}
			// SetLayerDisabled takes a "disabled" flag, which is why each show condition is
			// negated.
			aeComp_Cel_BigWin_AECompData.SetLayerDisabled (0, !bAllHidden);
			aeComp_Cel_BigWin_AECompData.SetLayerDisabled (1, !bShowMinor);
			aeComp_Cel_BigWin_AECompData.SetLayerDisabled (2, !bShowMajor);
		}

		// white/red/black/gold
		private void SetupChipFlipAEComps () {

			// Builds one flip composition per colour in chipNumbers order. White and red each get
			// a font sprite on layer 7; black gets three chip textures and a red font sprite; gold
			// gets a particle sprite.
			aeComps_ChipFlipAnimations = new AnimatingAEComposition[4];

			AnimatingAEComposition aeComp = aeComp_Sym_ChipFlipWhite_AECompData.Clone ();
			int layerID = 7;
			// The font sprite is created with empty text.
			PhantomSprite sprite = PhantomSpriteFactory.CreateFontSprite (font_ChipCreditGreenFont, new PhantomPoint (), 1.0f, string.Empty, 1.0f);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			aeComps_ChipFlipAnimations [0] = aeComp;

			aeComp = aeComp_Sym_ChipFlipRed_AECompData.Clone ();
			layerID = 7;
			sprite = PhantomSpriteFactory.CreateFontSprite (font_ChipCreditRedFont, new PhantomPoint (), 1.0f, string.Empty, 1.0f);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			aeComps_ChipFlipAnimations [1] = aeComp;

			aeComp = aeComp_Sym_ChipFlipBlack_AECompData.Clone ();
			layerID = 5;
			// Black layers 5, 3 and 1 take textures_ChipTextures[2][0], [1] and [2], which load
			// BlackChip_02, _03 and _04.
			sprite = PhantomSpriteFactory.CreateTextureSprite (textures_ChipTextures [2] [0], new PhantomPoint (), 1.0f);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			layerID = 3;
			sprite = PhantomSpriteFactory.CreateTextureSprite (textures_ChipTextures [2] [1], new PhantomPoint (), 1.0f);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			layerID = 1;
			sprite = PhantomSpriteFactory.CreateTextureSprite (textures_ChipTextures [2] [2], new PhantomPoint (), 1.0f);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			layerID = 8;
			sprite = PhantomSpriteFactory.CreateFontSprite (font_ChipCreditRedFont, new PhantomPoint (), 1.0f, string.Empty, 1.0f);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			// Layers 10 and 11 are disabled on the black clone only.
			aeComp.SetLayerDisabled (10, true);
			aeComp.SetLayerDisabled (11, true);
			aeComps_ChipFlipAnimations [2] = aeComp;

			aeComp = aeComp_Sym_ChipFlipGold_AECompData.Clone ();
			layerID = 0;
			// A Clone() of the loaded particle, not the field itself, is wrapped in the sprite for
			// the gold flip.
			sprite = PhantomSpriteFactory.CreateParticleSprite (particle_Sym_ChipFlipGold.Clone (), new PhantomPoint (), 1.0f, true, true);
			aeComp.ReplaceLayerWithPhantomSprite (layerID, sprite, true);
			aeComp.SetAttachedLayersToAnimateSimultaneously (true);
			aeComps_ChipFlipAnimations [3] = aeComp;
		}

		/// <summary>
		/// Fills layers 0..11 of the shared upgrade composition directly. The row of
		/// textures_Sym_Upgrade cycles as i % 6, and column 0 (White) is used for every layer. For
		/// example, i = 7 gives row 1, the WhiteChip_03 texture, and i = 10 gives row 4,
		/// Sym_ChipWhite.
		/// </summary>
		private void SetupUpgradeAnimationAEComp () {
			PhantomSprite sprite;
			for (int i = 0; i <= 11; i++) {
				sprite = PhantomSpriteFactory.CreateTextureSprite (textures_Sym_Upgrade[i%6][0], new PhantomPoint (), 1.0f);
				aeComp_Sym_ChipUpgrade_AECompData.ReplaceLayerWithPhantomSprite (i, sprite, true);
			}
		}

		/// <summary>
		/// Builds the three character reel frames from one template, each with its own frame,
		/// image, lock and unlock-text textures.
		/// </summary>
		private void SetupCasinoBonusReelFrameAEComps () {
			// reel frames
			aeComps_ReelFrames = new AnimatingAEComposition[3];
			for (int i = 0; i < 3; i++) {
				aeComps_ReelFrames [i] = aeComp_CB_ReelFrame_AECompData.Clone ();
				
				PhantomSprite sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_CBReelFrames [i], new PhantomPoint (), 1.0f);
				// Layer 0 takes the character's reel frame texture.
				aeComps_ReelFrames [i].ReplaceLayerWithPhantomSprite (0, sprite, true);

				// hide these layers
				aeComps_ReelFrames [i].SetLayerDisabled (2, true);
				aeComps_ReelFrames [i].SetLayerDisabled (3, true);
				aeComps_ReelFrames [i].SetLayerDisabled (4, true);

				// Layers 5, 6 and 7 take the character image, the lock and the pick-unlock text;
				// layer 1 keeps the template's content.
				sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_CBCharacterImages [i], new PhantomPoint (), 1.0f);
				aeComps_ReelFrames [i].ReplaceLayerWithPhantomSprite (5, sprite, true);
				sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_CBLocks [i], new PhantomPoint (), 1.0f);
				aeComps_ReelFrames [i].ReplaceLayerWithPhantomSprite (6, sprite, true);
				sprite = PhantomSpriteFactory.CreateTextureSprite (_textures_CBPickUnlockText [i], new PhantomPoint (), 1.0f);
				aeComps_ReelFrames [i].ReplaceLayerWithPhantomSprite (7, sprite, true);
				// Layer 7 is given its sprite and then disabled, so the unlock text stays hidden
				// until layer 7 is enabled again.
				aeComps_ReelFrames [i].SetLayerDisabled (7, true);
			}
		}
	}
}
