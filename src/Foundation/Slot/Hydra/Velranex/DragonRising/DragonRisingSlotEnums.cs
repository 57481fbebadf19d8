/*
 * Holds the integer constants Dragon Rising code uses for reel sets, grid size, symbol IDs, bonus
 * states and substates, animation layer indexes and screen coordinate slots. The math model reads
 * the symbol IDs to swap envelope symbols for base ones and treats reel set 0 as the main game.
 * Each COUNT constant is one past the highest ID in its group.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonRising
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonRisingSlotEnums
    {
        public DragonRisingSlotEnums(){}

        // game dimensions and info
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// GetNextReelStop picks the free-spin weight tables for any set other than REEL_SET_MAIN.
        /// </summary>
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// Five reels match the five main and five free-spin weight table names in the math model.
        /// </summary>
        public const int NUM_REELS = 5;
        public const int NUM_ROWS_VISIBLE = 3;

        // symbol definitions
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_H_ENVELOPE_JACK_RIGHT = 8;
        public const int SYMBOL_I_ENVELOPE_TEN_RIGHT = 9;
        public const int SYMBOL_J_ENVELOPE_NINE_LEFT = 10;
        public const int SYMBOL_K_ENVELOPE_NINE_RIGHT = 11;
        public const int SYMBOL_SCATTER = 12;
        public const int SYMBOL_BONUS = 13;
        /// <summary>
        /// One past SYMBOL_BONUS (13).
        /// </summary>
        public const int SYMBOL_COUNT = 14;

        // bonus states
        public const int BONUS_INIT = 0;
        /// <summary>
        /// Bonus IDs skip 5. IDs 6 and 7 are taken by BONUS_TALLY and BONUS_RETRIGGER, which are
        /// declared further down among the substates.
        /// </summary>
        public const int BONUS_FOAK = 1;
        public const int BONUS_TRANSIN = 2;
        public const int BONUS_TRANSOUT = 3;
        public const int BONUS_FREESPINS = 4;

        public const int BONUS_RED_ENVELOPE = 8;
        public const int BONUS_SCATTERPAY = 9;

        public const int BONUS_ID_BIGWIN_BONUS = 10;
        public const int BONUS_ID_JACKPOT_BONUS = 11;
        /// <summary>
        /// One past BONUS_ID_JACKPOT_BONUS (11).
        /// </summary>
        public const int BONUS_COUNT = 12;

        // bonus substates
        public const int SUBSTATE_INIT = 0;
        public const int SUBSTATE_TRANS_IN_ANIMATE = 1;
        public const int SUBSTATE_TRANS_IN_WAIT = 2;
        public const int SUBSTATE_TRANS_IN_CLICKED = 3;
        public const int SUBSTATE_TRANS_IN_END = 4;
        public const int SUBSTATE_TALLY_START = 5;
        public const int SUBSTATE_TALLY_COUNTUP = 6;
        public const int SUBSTATE_TALLY_FADEOUT = 7;
        public const int SUBSTATE_TALLY_END = 8;
        /// <summary>
        /// One past SUBSTATE_TALLY_END (8).
        /// </summary>
        public const int SUBSTATE_COUNT = 9;
        /// <summary>
        /// Although placed among the substates, these two fill bonus IDs 6 and 7 between
        /// BONUS_FREESPINS and BONUS_RED_ENVELOPE. Their values repeat SUBSTATE_TALLY_COUNTUP (6)
        /// and SUBSTATE_TALLY_FADEOUT (7), so bonus states and substates must not share one
        /// variable.
        /// </summary>
        public const int BONUS_TALLY = 6;
        public const int BONUS_RETRIGGER = 7;

        // celebration level
        public const int LAYERS_BigWin_BigWin_Attach_BigWinFrameEFX = 27;
        public const int LAYERS_BigWin_BigWin_Attach_BigWinEFX = 28;
        /// <summary>
        /// The Jackpot composition uses the same layer indexes, 27 and 28, as the BigWin one.
        /// </summary>
        public const int LAYERS_BigWin_Jackpot_Attach_BigWinFrameEFX = 27;
        public const int LAYERS_BigWin_Jackpot_Attach_BigWinEFX = 28;

        // attach EFX to 5OAK
        public const int LAYERS_FiveOfAKind_FiveOfAKind_Attach_KindEFX = 0;

        // precog attach layer
        public const int LAYERS_Precog_Precog_Attach_PrecogEFX = 0;

        // intro splash
        // attach / multilayer
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX1 = 0;
        /// <summary>
        /// Layer indexes count within each composition, so the same number recurs across
        /// compositions, as with the three retrigger layers at 0.
        /// </summary>
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX2 = 1;
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX3 = 2;
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_YellowSparksEFX4 = 3;
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_RedTrailEFX1 = 4;
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_RedTrailEFX2 = 5;
        /// <summary>
        /// The intro layer indexes jump from 5 to 14 and 15.
        /// </summary>
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_EnvelopeShowerEFX = 14;
        public const int LAYERS_RedEnvelope_RedPacketIntro_ATTACH_GreenFireworksEFX = 15;

        // outro splash
        public const int LAYERS_RedEnvelope_RedPacketOut_ATTACH_EnvelopeOutroEFX = 6;

        // Attach EFX
        public const int LAYERS_Retrigger_One_Attach_RetrigEFX = 0;
        /// <summary>
        /// All three retrigger compositions attach their effect at layer 0.
        /// </summary>
        public const int LAYERS_Retrigger_Three_Attach_RetrigEFX = 0;
        public const int LAYERS_Retrigger_Two_Attach_RetrigEFX = 0;

        // attach EFX on BONUS animations
        public const int LAYERS_SymAnim_SymBnsHit_Attach_BnsEFX = 17;
        /// <summary>
        /// The hit and idle bonus animations share attach layer 17.
        /// </summary>
        public const int LAYERS_SymAnim_SymBns_Attach_BnsEFX = 17;

        // attach EFX on Scatter animation
        public const int LAYERS_SymAnim_SymScatter_Attach_ScatterEFX = 4;

        // attach EFX on Tally animation
        public const int LAYERS_Tally_FiveFreeGamesIdle_Attach_TallyFlamesEFX = 31;
        /// <summary>
        /// The tally attach layers differ per composition: 31, 14 and 11.
        /// </summary>
        public const int LAYERS_Tally_FiveFreeGamesTrans_Attach_Tally1EFX = 14;
        public const int LAYERS_Tally_Trans_Attach_TallyEFX = 11;

        // coordinates of interest
        public const int COORDS_CenterCoord = 0; // center of screen
        /// <summary>
        /// Reel coordinate slots 1 to 5 follow reel order, one for each of the NUM_REELS reels.
        /// </summary>
        public const int COORDS_Reel1 = 1;
        public const int COORDS_Reel2 = 2;
        public const int COORDS_Reel3 = 3;
        public const int COORDS_Reel4 = 4;
        public const int COORDS_Reel5 = 5;
        public const int COORDS_SampleSymSize = 6;
        public const int COORDS_SampleTallSymSize = 7;
        public const int COORDS_TallyFontRect = 8;
        public const int COORDS_PressToStartClickRect = 9;
        public const int COORDS_RedPacketFontRect = 10;
        public const int COORDS_BonusSymClipRect = 11;
        /// <summary>
        /// One past COORDS_BonusSymClipRect (11).
        /// </summary>
        public const int COORDS_COUNT = 12;
    } //DragonRisingSlotEnums
}
