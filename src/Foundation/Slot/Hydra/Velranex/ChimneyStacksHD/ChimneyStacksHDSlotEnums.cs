/*
 * Holds integer constants for one slot game: reel sets, bonus states, substates, symbols, sounds,
 * screen coordinates, particle effects, animation comps and layers within comps. Each group is
 * plain int constants rather than an enum, so values from different groups mix without a compile
 * error and the caller must keep them apart. Most groups count from 0 with no gaps and end in a
 * _COUNT one past the last value; the bonus values and the layer indices do not. Being const,
 * every value is copied into calling code when that code is compiled.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
    /// <summary>
    /// These options tell IL2CPP not to emit division-by-zero, null or array-bounds checks for code
    /// in this class.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public static class ChimneyStacksHDSlotEnums
    {
        #region Enum Types

        #region REEL_SET

        /// <summary>
        /// Reel set IDs are 0 and 1; REEL_SET_COUNT, 2, is one past the last, so an array of that
        /// length has one slot for each.
        /// </summary>
        public const int REEL_SET_MAIN                  = 0; 
        public const int REEL_SET_FREE                  = 1; 
        public const int REEL_SET_COUNT                 = 2; 

        #endregion REEL_SET

        #region BONUS

        /// <summary>
        /// Bonus IDs run from 91 to 99 with no gaps and have no _COUNT. An array indexed by them
        /// needs 91 subtracted first, which maps BONUS_TRANS_IN to 0 and BONUS_MUSIC_SYNC to 8.
        /// </summary>
        public const int BONUS_TRANS_IN                 = 91; 
        public const int BONUS_CLICK_TO_CONTINUE        = 92; 
        public const int BONUS_FREE_SPINS               = 93; 
        public const int BONUS_RETRIGGER                = 94; 
        public const int BONUS_TALLY                    = 95; 
        public const int BONUS_TRANS_OUT                = 96; 
        public const int BONUS_FIVE_OF_A_KIND           = 97; 
        public const int BONUS_FS_TRANSE                = 98; 
        public const int BONUS_MUSIC_SYNC               = 99; 

        #endregion BONUS

        #region SUBSTATE

        /// <summary>
        /// There are only two substates, 0 and 1. These numbers also occur in REEL_SET and SYMBOL,
        /// so the group must be known from context.
        /// </summary>
        public const int SUBSTATE_TRANSIN_WAITING       = 0; 
        public const int SUBSTATE_TRANSOUT_FINISH       = 1; 

        #endregion SUBSTATE

        #region SYMBOL

        /// <summary>
        /// Five reels, matching the five COORDS_ReelNN entries and the five dimmer rectangles
        /// below.
        /// </summary>
        public const int NUM_REELS                      = 5; 

		public const int SYMBOL_WILD                    = 0; 
        public const int SYMBOL_A                       = 1; 
        public const int SYMBOL_B                       = 2; 
        public const int SYMBOL_C                       = 3; 
        public const int SYMBOL_D                       = 4; 
        public const int SYMBOL_E                       = 5; 
        public const int SYMBOL_F                       = 6; 
        public const int SYMBOL_G                       = 7; 
        public const int SYMBOL_H                       = 8; 
        public const int SYMBOL_I                       = 9; 
        public const int SYMBOL_BONUS                   = 10;
        public const int SYMBOL_COUNT                   = 11;

        public const int SYMBOL_FS_WILDA                = 0;
        public const int SYMBOL_FS_WILDB                = 1;
        public const int SYMBOL_FS_WILDC                = 2;
        public const int SYMBOL_FS_WILDD                = 3;
        public const int SYMBOL_FS_A                    = 4;
        public const int SYMBOL_FS_B                    = 5;
        public const int SYMBOL_FS_C                    = 6;
        public const int SYMBOL_FS_D                    = 7;
        public const int SYMBOL_FS_E                    = 8;
        public const int SYMBOL_FS_F                    = 9;
        public const int SYMBOL_FS_G                    = 10;
        public const int SYMBOL_FS_H                    = 11;
        public const int SYMBOL_FS_I                    = 12;
        /// <summary>
        /// The count is 13, two more than SYMBOL_COUNT: three extra wilds are added and there is no
        /// bonus symbol.
        /// </summary>
        public const int SYMBOL_FS_COUNT                = 13;

        #endregion SYMBOL

        #region SOUNDS

        /// <summary>
        /// Sound indices run 0 to 24 with no gaps, and SOUNDS_COUNT is 25. Adding a sound means
        /// renumbering from the insertion point and raising SOUNDS_COUNT, or arrays sized by it
        /// will be one short.
        /// </summary>
        public const int SOUNDS_Anticipation1           = 0; 
        public const int SOUNDS_Anticipation2           = 1; 
        public const int SOUNDS_Anticipation3           = 2; 
        public const int SOUNDS_CSGameIntro             = 3; 
        public const int SOUNDS_FGIntro                 = 4; 
        public const int SOUNDS_FGLoop                  = 5; 
        public const int SOUNDS_FGOutro                 = 6; 
        public const int SOUNDS_FGRollUp                = 7; 
        public const int SOUNDS_FGRollUpEnd             = 8; 
        public const int SOUNDS_Fgstartpress            = 9; 
        public const int SOUNDS_Fgstartpressloop        = 10;
        public const int SOUNDS_Fiveofakind             = 11;
        public const int SOUNDS_ST_BG_ReelStop1_4       = 12;
        public const int SOUNDS_ST_BG_ReelStop5         = 13;
        public const int SOUNDS_ST1_BG_CR1              = 14;
        public const int SOUNDS_ST1_BG_CR2              = 15;
        public const int SOUNDS_ST1_BG_CR3              = 16;
        public const int SOUNDS_ST1_BG_CR4              = 17;
        public const int SOUNDS_ST1_BG_CR5              = 18;
        public const int SOUNDS_ST1_BG_CR6              = 19;
        public const int SOUNDS_ST1_BG_CR7              = 20;
        public const int SOUNDS_ST1_BG_CR8              = 21;
        public const int SOUNDS_ST1_BG_CR9              = 22;
        public const int SOUNDS_WildFullStack           = 23;
        public const int SOUNDS_WildWoosh               = 24;
        public const int SOUNDS_COUNT                   = 25;

        #endregion SOUNDS

        #region COORDS

        /// <summary>
        /// Coordinate indices run 0 to 15, and COORDS_COUNT is 16.
        /// </summary>
        public const int COORDS_CenterScreen            = 0; 
        /// <summary>
        /// Dimmer rectangles run from reel 5 down to reel 1: reel n's dimmer index is 6 minus n, so
        /// reel 2 gives 4.
        /// </summary>
        public const int COORDS_Reel05DimmerRect        = 1; 
        public const int COORDS_Reel04DimmerRect        = 2; 
        public const int COORDS_Reel03DimmerRect        = 3; 
        public const int COORDS_Reel02DimmerRect        = 4; 
        public const int COORDS_Reel01DimmerRect        = 5; 
        public const int COORDS_FiveOfAKindScreenDimRect = 6; 
        public const int COORDS_GameScreenWindow        = 7; 
        /// <summary>
        /// Reel coordinates also run in reverse. Reel n's index is 13 minus n, so COORDS_Reel01 is
        /// 12 and COORDS_Reel05 is 8; a loop over reels 1 to 5 must count these indices down.
        /// </summary>
        public const int COORDS_Reel05                  = 8; 
        public const int COORDS_Reel04                  = 9; 
        public const int COORDS_Reel03                  = 10;
        public const int COORDS_Reel02                  = 11;
        public const int COORDS_Reel01                  = 12;
        public const int COORDS_SampleSymbolSize        = 13;
        public const int COORDS_TallyFontRect           = 14;
        public const int COORDS_HelpPage                = 15;
        public const int COORDS_COUNT                   = 16;

        #endregion COORDS

        #region PARTICLE

        /// <summary>
        /// Particle indices run 0 to 23, and PARTICLE_COUNT is 24.
        /// </summary>
        public const int PARTICLE_BigWinSparklesOne     = 0; 
        public const int PARTICLE_BigWinSparklesTwo     = 1; 
        public const int PARTICLE_FGSymbolSparkles      = 2; 
        public const int PARTICLE_FiveSmokeOne          = 3; 
        public const int PARTICLE_FiveSmokeOut          = 4; 
        public const int PARTICLE_FiveSparkles          = 5; 
        public const int PARTICLE_FiveSparklesBack      = 6; 
        public const int PARTICLE_LargeSymbolAReelStop  = 7; 
        public const int PARTICLE_LargeSymbolASparkles  = 8; 
        public const int PARTICLE_LargeSymbolATrail     = 9; 
        public const int PARTICLE_SmokeStack            = 10;
        public const int PARTICLE_SmokeTrans            = 11;
        public const int PARTICLE_SpinSparkleFive       = 12;
        public const int PARTICLE_SpinSparkleFour       = 13;
        public const int PARTICLE_SpinSparkleOne        = 14;
        public const int PARTICLE_SpinSparkleSix        = 15;
        public const int PARTICLE_SpinSparkleThree      = 16;
        public const int PARTICLE_SpinSparkleTwo        = 17;
        public const int PARTICLE_SymbolHitChaser       = 18;
        public const int PARTICLE_TallyTransOut         = 19;
        public const int PARTICLE_TallyTransSides       = 20;
        public const int PARTICLE_WildSymbolSparkles    = 21;
        public const int PARTICLE_SymbolHitBkgChaser    = 22;
        public const int PARTICLE_WildStar              = 23;
        public const int PARTICLE_COUNT                 = 24;

        #endregion PARTICLE

        #region AECOMP        

        /// <summary>
        /// Comp indices run 0 to 21 with no gaps. Comps that share a name prefix are not always
        /// adjacent: the SYMAnim comps are 9 to 12 plus 18 and 19, and the BkgReelPlates comps are
        /// 1 to 4 plus 20.
        /// </summary>
        public const int AECOMP_BigWinAnim_BigWinAnim = 0;
        public const int AECOMP_BkgReelPlates_BGCoords_AECompData = 1;
        public const int AECOMP_BkgReelPlates_Bkg_AECompData = 2;
        public const int AECOMP_BkgReelPlates_BrickReelOverlay_AECompData = 3;
        public const int AECOMP_BkgReelPlates_FGCoords_AECompData = 4;
        public const int AECOMP_FiveOfAKindAnim_FiveOfAKind_AECompData = 5;
        public const int AECOMP_FreeSpins_SpinFreeGames_AECompData = 6;
        public const int AECOMP_FreeSpins_TransIn_AECompData = 7;
        public const int AECOMP_FreeSpins_TransOut_AECompData = 8;
        public const int AECOMP_SYMAnim_SymbolHitSmoke_AECompData = 9;
        public const int AECOMP_SYMAnim_SymbolScatterAnim_AECompData = 10;
        public const int AECOMP_SYMAnim_SymbolWildAnim_AECompData = 11;
        public const int AECOMP_SYMAnim_WinHighlight_AECompData = 12;
        public const int AECOMP_TallyCelebrations_Tally_AECompData = 13;
        public const int AECOMP_TallyCelebrations_YouVeWon_AECompData = 14;
        public const int AECOMP_WildSymbolAnims_SymbolAHit_AECompData = 15;
        public const int AECOMP_WildSymbolAnims_SymbolAReelStop_AECompData = 16;
        public const int AECOMP_WildSymbolAnims_SymbolATrail_AECompData = 17;
        public const int AECOMP_SYMAnim_SymbolScatterAnimTop_AECompData = 18;
        public const int AECOMP_SYMAnim_SymbolWildAnimTop_AECompData = 19;
        public const int AECOMP_BkgReelPlates_FSBkg_AECompData = 20;
        public const int AECOMP_WildSymbolAnims_SymbolAReelSmoke_AECompData = 21;
        /// <summary>
        /// 22 is one past the last comp, AECOMP_WildSymbolAnims_SymbolAReelSmoke_AECompData.
        /// </summary>
        public const int AECOMP_COUNT = 22;

        #region LAYERS

        /// <summary>
        /// LAYERS values do not form one sequence. Numbers repeat across names (0 five times; 1, 4,
        /// 11 and 38 twice each) and leave gaps, so they can't size a shared array or act as unique
        /// keys. Each value is read together with the comp named in its prefix.
        /// </summary>
        public const int LAYERS_BigWinAnim_BigWinAnim_ATTACH_BigWinSparklesOneEFX = 10;
        public const int LAYERS_BigWinAnim_BigWinAnim_ATTACH_BigWinSparklesTwoEFX = 11;
        /// <summary>
        /// This is the only layer count given; the indices 10 and 11 just above fall below it.
        /// </summary>
        public const int LAYERS_BigWinAnim_BigWinAnim_COUNT = 12;
        /// <summary>
        /// These four FiveOfAKind layer indices are not adjacent: 0, 1, 13 and 14.
        /// </summary>
        public const int LAYERS_FiveOfAKindAnim_FiveOfAKind_ATTACH_FiveSmokeOneEFX = 0;
        public const int LAYERS_FiveOfAKindAnim_FiveOfAKind_ATTACH_FiveSparklesBackEFX = 1;
        public const int LAYERS_FiveOfAKindAnim_FiveOfAKind_ATTACH_FiveSparklesEFX = 13;
        public const int LAYERS_FiveOfAKindAnim_FiveOfAKind_ATTACH_FiveSmokeOutEFX = 14;

        /// <summary>
        /// Five consecutive layer indices, 38 to 42.
        /// </summary>
        public const int LAYERS_FreeSpins_SpinFreeGames_ATTACH_SpinSparkleSixEFX  = 38;
        public const int LAYERS_FreeSpins_SpinFreeGames_ATTACH_SpinSparkleFiveEFX = 39;
        public const int LAYERS_FreeSpins_SpinFreeGames_ATTACH_SpinSparkleThreeEFX = 40;
        public const int LAYERS_FreeSpins_SpinFreeGames_ATTACH_SpinSparkleOneEFX = 41;
        public const int LAYERS_FreeSpins_SpinFreeGames_ATTACH_SmokeStackEFX = 42;

        public const int LAYERS_FreeSpins_TransIn_ATTACH_SmokeStackEFX = 36;

        public const int LAYERS_SYMAnim_SymbolHitSmoke_ATTACH_SymbolHitChaserTwoEFX = 0;
        public const int LAYERS_SYMAnim_SymbolHitSmoke_ATTACH_SymbolHitChaserOneEFX = 1;

        public const int LAYERS_SYMAnim_SymbolScatterAnim_ATTACH_FGSymbolSparklesEFX = 11;

        public const int LAYERS_SYMAnim_SymbolWildAnim_ATTACH_WildSymbolSparklesEFX = 7;

        public const int LAYERS_SYMAnim_WinHighlight_ATTACH_SymbolEFX = 0;

        public const int LAYERS_TallyCelebrations_Tally_ATTACH_TallyTransSidesTwoEFX = 30;
        public const int LAYERS_TallyCelebrations_Tally_ATTACH_TallyTransSidesOneEFX = 31;

        public const int LAYERS_TallyCelebrations_TallyOut_ATTACH_TallyTransOutEFX = 0;

        public const int LAYERS_WildSymbolAnims_SymbolAHit_ATTACH_SymbolASparklesEFX = 8;

        /// <summary>
        /// Shares the value 4 with the trail layer below; the two names carry different comps in
        /// their prefixes.
        /// </summary>
        public const int LAYERS_WildSymbolAnims_SymbolAReelStop_ATTACH_LargeSymbolAReelStopEFX = 4;

        public const int LAYERS_WildSymbolAnims_SymbolATrail_ATTACH_LargeSymbolATrailEFX = 4;
        public const int LAYERS_TallyCelebrations_YouVeWon_ATTACH_SmokeTransTwoEFX = 32;
        public const int LAYERS_TallyCelebrations_YouVeWon_ATTACH_SmokeTransEFX = 33;

        public const int LAYERS_SYMAnim_SymbolWildAnimTop_ATTACH_WildSymbolSparklesEFX = 0;
        public const int LAYERS_SYMAnim_SymbolWildAnimTop_ATTACH_WildStarEFX = 3;
        /// <summary>
        /// Shares 38 with LAYERS_FreeSpins_SpinFreeGames_ATTACH_SpinSparkleSixEFX. The prefixes
        /// name different comps, so the two only clash if used against the same comp.
        /// </summary>
        public const int LAYERS_FreeSpins_TransOut_ATTACH_SmokeStackThreeEFX = 38;

        #endregion LAYERS

        #endregion AECOMP

        #endregion
    }
}
