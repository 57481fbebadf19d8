/*
 * Holds the integer codes a slot game uses for animation compositions, particle effects, reel
 * sets, bonus and pick-em states, symbols, jackpot levels, layer slots and screen coordinate
 * entries, plus a few sizes and a frame rate. The class has only const members and no fields or
 * methods, so each value is fixed at compile time and copied into the code that reads it; changing
 * one means rebuilding that code too. Each prefix group has its own numbering, so equal numbers in
 * different groups are unrelated and must not be mixed. Where a group ends in a COUNT member, that
 * member is one past the highest index and fits as an array length.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
    /// <summary>
    /// Under IL2CPP these options turn off generated array bounds, null and divide-by-zero checks
    /// for code in this class.
    /// </summary>
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class TreeOfWealthJadeEternitySlotEnums
    {
        /// <summary>
        /// Composition indices run contiguously from 0 to 34, with no gaps or repeats; a new entry
        /// would take 35.
        /// </summary>
        public const int AEComp_GameBkg = 0;
        public const int AEComp_TopScreenBkg = 1;
        public const int AEComp_AnimBkg = 2;
        public const int AEComp_Sym_Scatter = 3;
        public const int AEComp_Sym_WildLanding = 4;
        public const int AEComp_PickCardBkG = 5;
        public const int AEComp_PickCardFrG = 6;
        public const int AEComp_PickCardGlow = 7;
        public const int AEComp_SymWildCoinsTravel = 8;
        public const int AEComp_SymWildGoldLanding = 9;
        public const int AEComp_SymWildGoldSparkle = 10;
        public const int AEComp_TreeCharging = 11;
        public const int AEComp_SymWildRedSparkle = 12;
        public const int AEComp_PickemScrollIdle = 13;
        public const int AEComp_TreeCharged = 14;
        public const int AEComp_JackpotAward_Bkg = 15;
        public const int AEComp_JackpotAward_DoubleLuck = 16;
        public const int AEComp_JackpotAward_Mini = 17;
        public const int AEComp_JackpotAward_Minor = 18;
        public const int AEComp_JackpotAward_Major = 19;
        public const int AEComp_JackpotAward_Grand = 20;
        public const int AEComp_PickEm_Glow_2 = 21;
        public const int AEComp_PickEm_Glow_3 = 22;
        public const int AEComp_PickEm_MiniFuBaby_Reveal = 23;
        public const int AEComp_PickEm_MinorFuBaby_Reveal = 24;
        public const int AEComp_PickEm_MajorFuBaby_Reveal = 25;
        public const int AEComp_PickEm_GrandFuBaby_Reveal = 26;
        public const int AEComp_PickEm_CoinFlip = 27;
        public const int AEComp_Extended_Sym = 28;
        public const int AEComp_Infotext_Infotext = 29;
        public const int AEComp_PickEm_Transition_Bkg = 30;
        public const int AEComp_PickEm_TransitionAnim = 31;
        public const int AEComp_SymGold_x3 = 32;
        public const int AEComp_BGFS_TreeIdeal = 33;
        public const int AEComp_PickEm_CoinFlip_2 = 34;

        /// <summary>
        /// Particle indices are declared out of order, but the fourteen values cover 0 through 13
        /// exactly once each.
        /// </summary>
        public const int Particle_TreeCharging = 0;
        public const int Particle_TreeCharged = 1;
        /// <summary>
        /// The four baby reveal particles rise with jackpot tier: Mini 2, Minor 3, Major 4, Grand
        /// 5. Each equals its JACKPOT_LEVEL value plus 2, so Major is 2 + 2 = 4.
        /// </summary>
        public const int Particle_GrandFU_Baby_Rev = 5;
        public const int Particle_MajorFU_Baby_Rev = 4;
        public const int Particle_MinirFU_Baby_Rev = 2;
        public const int Particle_MinorFU_Baby_Rev = 3;
        public const int Particle_DLCoin = 6;
        /// <summary>
        /// Firework colours in value order are green 7, blue 8, pink 9 and golden 10.
        /// </summary>
        public const int Particle_GoldenFirework = 10;
        public const int Particle_PinkFirework = 9;
        public const int Particle_GreenFirework = 7;
        public const int Particle_BlueFirework = 8;
        public const int Particle_PickEmTransIn = 11;
        public const int Particle_ExpandinfgSymbol = 12;
        public const int Particle_Match3 = 13;

        /// <summary>
        /// Because this is a float, dividing an int frame count by it keeps the fraction: 45 / 30f
        /// is 1.5, whereas 45 / 30 in integer arithmetic would give 1.
        /// </summary>
        public const float STANDARD_FRAMERATE = 30f;

        /// <summary>
        /// Holds the same value as NUM_OF_REELS below, so the two names are interchangeable in
        /// arithmetic.
        /// </summary>
        public const int REEL_COUNT = 5;

        /// <summary>
        /// Index 0 is the main reel set and 1 through 5 are free sets A to E, so REEL_SET_FREE_A +
        /// k reaches letter k for k from 0 to 4.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE_A = 1;
        public const int REEL_SET_FREE_B = 2;
        public const int REEL_SET_FREE_C = 3;
        public const int REEL_SET_FREE_D = 4;
        public const int REEL_SET_FREE_E = 5;
        /// <summary>
        /// One past REEL_SET_FREE_E, so it sizes an array holding one entry per reel set.
        /// </summary>
        public const int REEL_SET_COUNT = 6;

        /// <summary>
        /// A 5-by-3 grid gives 5 * 3 = 15 symbol positions; the free layout uses the same row
        /// count.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_ROWS = 3;
        public const int NUM_OF_ROWS_FREE = 3;
        /// <summary>
        /// These sound and sample counts differ from one another, for example 16 background bang-up
        /// sounds against 18 bang-up samples, so a loop over one set must not use another set's
        /// count.
        /// </summary>
        public const int BG_BANGUP_SOUND_COUNT = 16;
        public const int MAX_SYMBOLS_IN_CYCLE = 15;
        public const int REELSTOP_SOUND_COUNT = 5;
        public const int SAMPLE_COIN_COUNT = 3;
        public const int SAMPLE_INCREMENT_COUNT = 4;
        public const int SAMPLE_GONG_COUNT = 5;
        public const int SAMPLE_JACKPOT_COUNT = 4;
        public const int SAMPLE_BANGUP_COUNT = 18;

        public const int ANIM_WILD_LANDING = 0;
        public const int ANIM_WILD_SPARKLE = 1;

        /// <summary>
        /// Bonus states use 0 to 5 and 7 to 11; value 6 is missing here and is held by
        /// BONUS_TRANS_OUT further down.
        /// </summary>
        public const int BONUS_TRANS_IN = 0;
        public const int BONUS_FREE_SPINS = 1;
        public const int BONUS_CLICK_TO_CONTINUE = 2;
        public const int BONUS_RETRIGGER = 3;
        public const int BONUS_BABY_PICKEM = 4;
        public const int BONUS_POT_CLOSE = 5;
        /// <summary>
        /// Values jump from 5 to 7 at this point, so code that steps through these states by adding
        /// 1 would land on 6.
        /// </summary>
        public const int BONUS_WILD_DELAY = 7;
        public const int BONUS_SCATTER_DELAY = 8;
        public const int Bonus_FS_PAYOUT = 9;
        public const int Bonus_EXPAND_DELAY = 10;
        public const int Bonus_TREE_CHARGED = 11;

        /// <summary>
        /// Sub-bonus states run 0 to 5 and then skip to 7; no member in this group has the value 6.
        /// </summary>
        public const int SUB_BONUS_ENTER = 0;
        public const int SUB_BONUS_WAIT_TO_PICK = 1;
        public const int SUB_BONUS_PICKED_ONE = 2;
        public const int SUB_BONUS_PICKED = 3;
        public const int SUB_BONUS_WAIT_FOR_OUT = 4;
        public const int SUB_BONUS_OUT = 5;
        /// <summary>
        /// Sized by value, an array indexed by these states needs 8 slots even though only seven
        /// states exist.
        /// </summary>
        public const int SUB_BONUS_ENDED = 7;

        /// <summary>
        /// Pick-em phases run 0 to 5 and share numbers with the BONUS_ and SUB_BONUS_ states, so
        /// they only make sense beside a pick-em phase variable.
        /// </summary>
        public const int PICKEM_INIT = 0;
        public const int PICKEM_PLAYER_PICKS = 1;
        public const int PICKEM_DOANYMATCH = 2;
        public const int PICKEM_MATCH_THREE = 3;
        public const int PICKEM_TALLY = 4;
        public const int PICKEM_END = 5;
        /// <summary>
        /// Its value 6 is the gap left in the BONUS_ sequence above, and it is also the next number
        /// after PICKEM_END.
        /// </summary>
        public const int BONUS_TRANS_OUT = 6;

        /// <summary>
        /// A negative sentinel, so it can never match a real index, which starts at 0; tests for an
        /// empty prize must compare with this and not with 0.
        /// </summary>
        public const int PRIZE_NULL_VALUE = -1;

        public const int EVENT_BABY_PICKEM_BEGIN = 0;
        public const int EVENT_BABY_PICKEM_END = 1;

        /// <summary>
        /// Symbol ids run 0 to 27 with no gaps.
        /// </summary>
        public const int SYMBOL_BONUS = 0;
        public const int SYMBOL_DRAGON = 1;
        public const int SYMBOL_PHOENIX = 2;
        public const int SYMBOL_TIGER = 3;
        public const int SYMBOL_HORSE = 4;
        public const int SYMBOL_MONKEY = 5;
        public const int SYMBOL_A = 6;
        public const int SYMBOL_K = 7;
        public const int SYMBOL_Q = 8;
        public const int SYMBOL_J = 9;
        public const int SYMBOL_8 = 10;
        public const int SYMBOL_WILD = 11;
        public const int SYMBOL_GOLDEN_WILD = 12;
        /// <summary>
        /// Extended symbols form five groups of three starting at 13. Group g, with A as 0, part k
        /// from 1 to 3, has id 13 + 3g + k - 1; for C_EXTENDED_2 that is 13 + 6 + 1 = 20.
        /// </summary>
        public const int SYMBOL_A_EXTENDED_1 = 13;
        public const int SYMBOL_A_EXTENDED_2 = 14;
        public const int SYMBOL_A_EXTENDED_3 = 15;
        public const int SYMBOL_B_EXTENDED_1 = 16;
        public const int SYMBOL_B_EXTENDED_2 = 17;
        public const int SYMBOL_B_EXTENDED_3 = 18;
        public const int SYMBOL_C_EXTENDED_1 = 19;
        public const int SYMBOL_C_EXTENDED_2 = 20;
        public const int SYMBOL_C_EXTENDED_3 = 21;
        public const int SYMBOL_D_EXTENDED_1 = 22;
        public const int SYMBOL_D_EXTENDED_2 = 23;
        public const int SYMBOL_D_EXTENDED_3 = 24;
        public const int SYMBOL_E_EXTENDED_1 = 25;
        public const int SYMBOL_E_EXTENDED_2 = 26;
        public const int SYMBOL_E_EXTENDED_3 = 27;
        /// <summary>
        /// One past SYMBOL_E_EXTENDED_3, so it sizes a table holding every symbol id.
        /// </summary>
        public const int SYMBOL_COUNT = 28;
        /// <summary>
        /// Covers ids 0 to 11, that is up to SYMBOL_WILD, leaving out SYMBOL_GOLDEN_WILD and all
        /// extended ids.
        /// </summary>
        public const int SYMBOL_COUNT_FREE = 12;

        /// <summary>
        /// A separate numbering from the SYMBOL_ table above: 7 there is SYMBOL_K, so free-spin
        /// reel ids and main ids must not be compared directly.
        /// </summary>
        public const int SYMBOL_WILD_FS = 7;
        public const int SYMBOL_COUNT_FS_REELS = 11;

        /// <summary>
        /// Levels rise from Mini 0 to Grand 3. The jackpot award compositions follow the same
        /// order, so AEComp_JackpotAward_Mini + level picks the right one, for example 17 + 2 = 19
        /// for Major.
        /// </summary>
        public const int JACKPOT_LEVEL_MINI = 0;
        public const int JACKPOT_LEVEL_MINOR = 1;
        public const int JACKPOT_LEVEL_MAJOR = 2;
        public const int JACKPOT_LEVEL_GRAND = 3;
        /// <summary>
        /// COIN comes after the four named tiers, and COUNT makes five slots in total.
        /// </summary>
        public const int JACKPOT_LEVEL_COIN = 4;
        public const int JACKPOT_LEVEL_COUNT = 5;

        /// <summary>
        /// Layer numbers are positions inside one named composition, so the same number appears for
        /// different compositions, such as 13 twice here and 11 for both Grand and Major reveals.
        /// </summary>
        public const int LAYERS_BGFS_Tree_Attach_1 = 13;
        public const int LAYERS_BGFS_TreeCharging_Attach_1 = 13;
        /// <summary>
        /// Coin layers 1 to 10 sit at 3 to 12, so TreeCoinADDn is n + 2; for ADD7 that is 9.
        /// </summary>
        public const int LAYERS_BGFS_Tree_TreeCoinADD1 = 3;
        public const int LAYERS_BGFS_Tree_TreeCoinADD2 = 4;
        public const int LAYERS_BGFS_Tree_TreeCoinADD3 = 5;
        public const int LAYERS_BGFS_Tree_TreeCoinADD4 = 6;
        public const int LAYERS_BGFS_Tree_TreeCoinADD5 = 7;
        public const int LAYERS_BGFS_Tree_TreeCoinADD6 = 8;
        public const int LAYERS_BGFS_Tree_TreeCoinADD7 = 9;
        public const int LAYERS_BGFS_Tree_TreeCoinADD8 = 10;
        public const int LAYERS_BGFS_Tree_TreeCoinADD9 = 11;
        public const int LAYERS_BGFS_Tree_TreeCoinADD10 = 12;
        /// <summary>
        /// These run backwards: Attach_n is 48 - n, giving 47 for Attach_1 and 43 for Attach_5.
        /// </summary>
        public const int LAYERS_PickCard_Sym_Select_Attach_5 = 43;
        public const int LAYERS_PickCard_Sym_Select_Attach_4 = 44;
        public const int LAYERS_PickCard_Sym_Select_Attach_3 = 45;
        public const int LAYERS_PickCard_Sym_Select_Attach_2 = 46;
        public const int LAYERS_PickCard_Sym_Select_Attach_1 = 47;
        public const int LAYERS_PickEm_GrandFuBaby_Reveal_ATTACH_GrandFubaby = 11;
        public const int LAYERS_PickEm_MajorFuBaby_Reveal_ATTACH_MajorFubaby = 11;
        public const int LAYERS_PickEm_MiniFuBaby_Reveal_ATTACH_MiniFubaby = 10;
        public const int LAYERS_PickEm_MinorFuBaby_Reveal_ATTACH_MinorFubaby = 10;
        public const int LAYERS_PickEm_CoinFlip_Attach_2 = 23;
        public const int LAYERS_PickEm_CoinFlip_ATTACH_MiniFubaby = 11;
        public const int LAYERS_PickEm_TransitionAnim_Attach_1 = 26;
        public const int LAYERS_PickEm_Transition_Bkg_Attach_1 = 19;
        public const int LAYERS_PickEm_Glow_3_Attach_5 = 3;
        public const int LAYERS_PickEm_Glow_3_Attach_4 = 4;
        public const int LAYERS_PickEm_Glow_3_Attach_1 = 2;
        /// <summary>
        /// Several layers share 0 because each belongs to a different composition.
        /// </summary>
        public const int LAYERS_JackpotAward_Bkg_Awardpannel = 0;
        public const int LAYERS_JackpotAward_DoubleLuck_DL_Bkg = 0;
        public const int LAYERS_JackpotAward_DoubleLuck_DL_Curve = 1;
        public const int LAYERS_JackpotAward_DoubleLuck_DL_Curve1 = 2;
        public const int LAYERS_PickEm_Transition_Bkg_BGFS_BkgMiddle1 = 0;
        public const int LAYERS_PickEm_Transition_Bkg_BGFS_BkgMiddle2 = 1;
        public const int LAYERS_PickEm_CoinFlip_CoinGlow = 28;
        public const int LAYERS_SymGold_x3_X3 = 25;
        public const int LAYERS_SymGold_x3_X3_2 = 26;
        /// <summary>
        /// Coordinate entries run 0 to 81 with no gaps, and COORDS_COUNT closes the range.
        /// </summary>
        public const int COORDS_BGFS_Bkg = 0;
        public const int COORDS_5x3Reel_Rect = 1;
        public const int COORDS_5x5Reel_Rect = 2;
        public const int COORDS_Rect_CentreScreen = 3;
        /// <summary>
        /// Reel rectangles are listed E down to A, so A has the highest index in each block: 5x3
        /// runs 4 to 8 and 5x5 runs 9 to 13.
        /// </summary>
        public const int COORDS_ReelRect_5x3_E = 4;
        public const int COORDS_ReelRect_5x3_D = 5;
        public const int COORDS_ReelRect_5x3_C = 6;
        public const int COORDS_ReelRect_5x3_B = 7;
        public const int COORDS_ReelRect_5x3_A = 8;
        public const int COORDS_ReelRect_5x5_E = 9;
        public const int COORDS_ReelRect_5x5_D = 10;
        public const int COORDS_ReelRect_5x5_C = 11;
        public const int COORDS_ReelRect_5x5_B = 12;
        public const int COORDS_ReelRect_5x5_A = 13;
        /// <summary>
        /// Symbol rectangles fill 14 to 38 in blocks of five, letters E to A and numbers 5 to 1.
        /// With A as 0 and E as 4, letter L and number n give 14 + 5 * (4 - L) + (5 - n); for C3
        /// that is 14 + 10 + 2 = 26.
        /// </summary>
        public const int COORDS_Sym_Rect_E5 = 14;
        public const int COORDS_Sym_Rect_E4 = 15;
        public const int COORDS_Sym_Rect_E3 = 16;
        public const int COORDS_Sym_Rect_E2 = 17;
        public const int COORDS_Sym_Rect_E1 = 18;
        public const int COORDS_Sym_Rect_D5 = 19;
        public const int COORDS_Sym_Rect_D4 = 20;
        public const int COORDS_Sym_Rect_D3 = 21;
        public const int COORDS_Sym_Rect_D2 = 22;
        public const int COORDS_Sym_Rect_D1 = 23;
        public const int COORDS_Sym_Rect_C5 = 24;
        public const int COORDS_Sym_Rect_C4 = 25;
        public const int COORDS_Sym_Rect_C3 = 26;
        public const int COORDS_Sym_Rect_C2 = 27;
        public const int COORDS_Sym_Rect_C1 = 28;
        public const int COORDS_Sym_Rect_B5 = 29;
        public const int COORDS_Sym_Rect_B4 = 30;
        public const int COORDS_Sym_Rect_B3 = 31;
        public const int COORDS_Sym_Rect_B2 = 32;
        public const int COORDS_Sym_Rect_B1 = 33;
        public const int COORDS_Sym_Rect_A5 = 34;
        public const int COORDS_Sym_Rect_A4 = 35;
        public const int COORDS_Sym_Rect_A3 = 36;
        public const int COORDS_Sym_Rect_A2 = 37;
        public const int COORDS_Sym_Rect_A1 = 38;
        /// <summary>
        /// Divider entries count down by suffix: 5x5 dividers 04 to 01 take 39 to 42 and 5x3
        /// dividers take 43 to 46.
        /// </summary>
        public const int COORDS_ReelDivider_5X5_04 = 39;
        public const int COORDS_ReelDivider_5X5_03 = 40;
        public const int COORDS_ReelDivider_5X5_02 = 41;
        public const int COORDS_ReelDivider_5X5_01 = 42;
        public const int COORDS_ReelDivider_5X3_04 = 43;
        public const int COORDS_ReelDivider_5X3_03 = 44;
        public const int COORDS_ReelDivider_5X3_02 = 45;
        public const int COORDS_ReelDivider_5X3_01 = 46;
        /// <summary>
        /// Meter fonts go Grand to Mini at 47 to 50, the reverse of the JACKPOT_LEVEL order, so a
        /// level cannot be added to a single base here.
        /// </summary>
        public const int COORDS_Rect_Grand_MeterTallyFont = 47;
        public const int COORDS_Rect_Major_MeterTallyFont = 48;
        public const int COORDS_Rect_Minor_MeterTallyFont = 49;
        public const int COORDS_Rect_Mini_MeterTallyFont = 50;
        /// <summary>
        /// Pick-em rectangles 1 to 15 sit at 51 to 65, so Rectn is n + 50.
        /// </summary>
        public const int COORDS_PickEm_Rect1 = 51;
        public const int COORDS_PickEm_Rect2 = 52;
        public const int COORDS_PickEm_Rect3 = 53;
        public const int COORDS_PickEm_Rect4 = 54;
        public const int COORDS_PickEm_Rect5 = 55;
        public const int COORDS_PickEm_Rect6 = 56;
        public const int COORDS_PickEm_Rect7 = 57;
        public const int COORDS_PickEm_Rect8 = 58;
        public const int COORDS_PickEm_Rect9 = 59;
        public const int COORDS_PickEm_Rect10 = 60;
        public const int COORDS_PickEm_Rect11 = 61;
        public const int COORDS_PickEm_Rect12 = 62;
        public const int COORDS_PickEm_Rect13 = 63;
        public const int COORDS_PickEm_Rect14 = 64;
        public const int COORDS_PickEm_Rect15 = 65;
        public const int COORDS_Coords_Tree = 66;
        public const int COORDS_PC_Bkg = 67;
        /// <summary>
        /// Rectangles 1 to 5 sit at 68 to 72, so PC_Rectn is n + 67.
        /// </summary>
        public const int COORDS_PC_Rect1 = 68;
        public const int COORDS_PC_Rect2 = 69;
        public const int COORDS_PC_Rect3 = 70;
        public const int COORDS_PC_Rect4 = 71;
        public const int COORDS_PC_Rect5 = 72;
        public const int COORDS_DoubleLuck_Batch = 73;
        public const int COORDS_DoubleLuck_Batch_FontRect = 74;
        public const int COORDS_JackpotBkg = 75;
        public const int COORDS_GrandJackPot_TallyFont = 76;
        public const int COORDS_MajorJackPot_TallyFont = 77;
        public const int COORDS_MinorJackPot_TallyFont = 78;
        public const int COORDS_MiniJackPot_TallyFont = 79;
        public const int COORDS_Extending_Sym_Reel_Rect = 80;
        public const int COORDS_Help_Page = 81;
        /// <summary>
        /// One past COORDS_Help_Page, so it sizes an array holding every coordinate entry.
        /// </summary>
        public const int COORDS_COUNT = 82;
    }
}
