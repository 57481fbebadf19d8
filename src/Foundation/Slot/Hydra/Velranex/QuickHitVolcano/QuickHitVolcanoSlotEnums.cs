/*
 * Integer constants the game uses to index symbols, pick-em results, sounds, reel sets, bonus and
 * pick-em substates, composition layers and screen coordinate rects. The type has no behaviour of
 * its own. Because these are C# const values, code that uses them compiles the numbers in and must
 * be rebuilt after any change.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitVolcanoSlotEnums
    {
        // Symbols
        public const int SYMBOL_WILD                            = 0;
        /// <summary>
        /// Symbol IDs run without gaps from 0 for the wild up to 10, so they can index arrays sized
        /// by the counts below.
        /// </summary>
        public const int SYMBOL_A                               = 1;
        public const int SYMBOL_B                               = 2;
        public const int SYMBOL_C                               = 3;
        public const int SYMBOL_D                               = 4;
        public const int SYMBOL_E                               = 5;
        public const int SYMBOL_F                               = 6;
        public const int SYMBOL_G                               = 7;
        public const int SYMBOL_BONUS                           = 8;
        public const int SYMBOL_QUICK_HIT                       = 9;
        public const int SYMBOL_WILD_QUICK_HIT                  = 10;
        public const int SYMBOL_COUNT                           = 11;
        /// <summary>
        /// The base-game count of 10 covers IDs 0 to 9 and leaves out SYMBOL_WILD_QUICK_HIT; only
        /// the free-spin count of 11 includes it.
        /// </summary>
        public const int SYMBOL_COUNT_BASEGAME                  = 10;
        public const int SYMBOL_COUNT_FREESPIN                  = 11;

        // Pick 'em picks.
        public const int PICK_7_FS                              = 0;
        /// <summary>
        /// Pick values 0 to 5 are consecutive, while the 13, 17 and 20 spin picks use 7 to 9 and
        /// skip 6.
        /// </summary>
        public const int PICK_8_FS                              = 1;
        public const int PICK_10_FS                             = 2;
        public const int PICK_12_FS                             = 3;
        public const int PICK_15_FS                             = 4;
        public const int PICK_WILD_PLUS_5_FS                    = 5;
        public const int PICK_13_FS                             = 7;
        public const int PICK_17_FS                             = 8;
        public const int PICK_20_FS                             = 9;
        /// <summary>
        /// Counts only the six values 0 to 5, so a loop bounded by it never reaches PICK_13_FS,
        /// PICK_17_FS or PICK_20_FS.
        /// </summary>
        public const int PICK_COUNT                             = 6;

        /// <summary>
        /// Matches the twenty PickemMarkerRect coordinate entries, indices 22 through 41.
        /// </summary>
        public const int PICKEM_OBJECT_COUNT                    = 20;
        public const int BONUS_TRIGGRED_SOUND_COUNT             = 3;
        public const int REELSTOP_SOUND_COUNT                   = 5;
        public const int BANGUP_STINGER_SOUND_COUNT             = 12;

        public const int SPECIAL_EVENT_OneSecond                = 0x0017F132 + 2;
        public const int SLOT_CELEBRATION_LEVEL_ONE             = 10; 
        public const int SLOT_CELEBRATION_LEVEL_TWO             = 25; 
        
        // Reel dimensions.
        public const int REEL_SET_MAIN                          = 0;
        /// <summary>
        /// Reel set 0 and 1 follow the order in which the math model registers its Main and Free
        /// reel keys.
        /// </summary>
        public const int REEL_SET_FREE                          = 1;
        public const int REEL_SET_COUNT                         = 2;
        /// <summary>
        /// Five reels by three rows give 15 visible positions, the same number as the fifteen
        /// Mini_CMActiveRect coordinates.
        /// </summary>
        public const int NUMBER_OF_REELS                        = 5;
        public const int NUMBER_OF_ROWS                         = 3;
        public const int MAX_SYMBOLS_IN_CYCLE                   = 10;
        

        // Payline dimensions.
        public const int NUMBER_OF_PAYCHARTS                    = 5;
        public const int NUMBER_OF_INFOTEXTS                    = 2;

        // Bonus substates during free spins.
        public const int BONUS_PICKEM_TRANS_IN                  = 0;
        /// <summary>
        /// Bonus substates run without gaps from 0 to 7.
        /// </summary>
        public const int BONUS_PICKEM                           = 1;
        public const int BONUS_FS_TRANS_IN                      = 2;
        public const int BONUS_FREE_SPINS                       = 3;
        public const int BONUS_RETRIGGER                        = 4;
        public const int BONUS_TALLY                            = 5;
        public const int BONUS_FS_TRANS_OUT                     = 6;
        public const int BONUS_TRANS_OUT_COMPLETE               = 7;

        // Pick 'em substates during free spins.
        public const int SUBSTATE_INITIAL                       = 0;
        /// <summary>
        /// SUBSTATE_GENERATING_BUTTONS is numbered 6, above SUBSTATE_INVALID at 5, so any ordering
        /// check against SUBSTATE_INVALID treats it as the higher value.
        /// </summary>
        public const int SUBSTATE_WAIT_FOR_PICK                 = 1;
        public const int SUBSTATE_PICK_REVEAL                   = 2;
        public const int SUBSTATE_PICK_EVALUATE                 = 3;
        public const int SUBSTATE_END_PICKEM                    = 4;
        public const int SUBSTATE_INVALID                       = 5;
        public const int SUBSTATE_GENERATING_BUTTONS            = 6;

        // Bonus identifiers.
        public const int BONUS_BIG_WIN                          = 0x65;
        public const int BONUS_BELL                             = 0x66;

      
        // Layer indices
    public const int LAYERS_Bkg_BGBkg_ATTACH_BGAmbient = 15;
    public const int LAYERS_SymFreeGame_Bonus_ATTACH_BonusParticle = 2;

    public const int LAYERS_SymFreeGame_Land_ATTACH_LandParticle = 4;
    public const int LAYERS_SymFreeGame_Normal_ATTACH_LandParticle = 1;
    public const int LAYERS_SymFreeGame_Normal_ATTACH_NormalParticle = 4;

    /// <summary>
    /// The wild particle layers take 10 through 13 with the ring on 3, so the LAVA, PURPLE and RED
    /// variants follow the base particle layer in order.
    /// </summary>
    public const int LAYERS_SymWild_Pay_ATTACH_SymWildParticles = 10;
    public const int LAYERS_SymWild_Pay_WILDRing = 3;
    public const int LAYERS_SymWild_Pay_ATTACH_SymWildParticles_LAVA = 11;
    public const int LAYERS_SymWild_Pay_ATTACH_SymWildParticles_PURPLE = 12;
    public const int LAYERS_SymWild_Pay_ATTACH_SymWildParticles_RED = 13;

    public const int LAYERS_SymQuickHit_Pay_ATTACH_QuickHitShineParticle = 16;
    public const int LAYERS_SymQuickHit_WildPay_ATTACH_QuickHitShineParticle = 18;

    /// <summary>
    /// All three seven-symbol attachments use layer 1.
    /// </summary>
    public const int LAYERS_SymSeven_Single_ATTACH_SymSevenSingle = 1;
    public const int LAYERS_SymSeven_Double_ATTACH_SymSevenDouble = 1;
    public const int LAYERS_SymSeven_Triple_ATTACH_SymSevenTriple = 1;

    public const int LAYERS_SymBar_Anim_ATTACH_5BarBkgParticles = 4;

    public const int LAYERS_SymBar_Anim5_ATTACH_5BarBkgParticles = 4;
    public const int LAYERS_SymBar_Anim5_ATTACH_5BarParticles = 11;

    public const int LAYERS_BigWin_BigWin_ATTACH_BigWinEFX = 9;

    public const int LAYERS_ProgMeter_WinnerAnim_ATTACH_ProgWinner_LeftEFX = 2;
    public const int LAYERS_ProgMeter_WinnerAnim_ATTACH_ProgWinner_RightEFX = 3;

    public const int LAYERS_Transition_Pickem_Intro_ATTACH_PickemAmbientEFX = 15;
    /// <summary>
    /// FSTransition_Intro appears under three groups with 38, 55 and 0, so the right constant
    /// depends on which transition composition is being drawn.
    /// </summary>
    public const int LAYERS_Transition_Pickem_Intro_ATTACH_FSTransition_Intro = 38;

    public const int LAYERS_FSTransition_BGBkg_Outro_ATTACH_FSTransition_Outro = 62;

    public const int LAYERS_Pickem_PrizeTileReveal_ATTACH_PickemFIRE_ParticleEFX = 3;
    public const int LAYERS_Pickem_PrizeTileReveal_ATTACH_PickemRevealEFX = 4;
    public const int LAYERS_Transition_Pickem_Intro_ATTACH_RevealPickem_AwardEFX = 39;

    public const int LAYERS_PickemFSAward_8FG_ATTACH_PickemFSAward = 3;
    public const int LAYERS_PickemFSAward_12FG_ATTACH_PickemFSAward = 4;

    public const int LAYERS_Transition_FreeGame_Intro_ATTACH_FSTransition_Intro = 55;

    public const int LAYERS_Tally_YouWon_ATTACH_YouWonEFX = 19;

    public const int LAYERS_Bkg_FSBkg_ATTACH_FGBkgAmbientEFX = 15;

    public const int LAYERS_Transition_BGBkg_Outro_ATTACH_FSTransition_Outro = 62;

    public const int LAYERS_SymHibiscus_Pay_ATTACH_SymHibiscusParticle = 2;
    public const int LAYERS_SymOhelo_Pay_ATTACH_SymOheloParticle = 4;

    public const int LAYERS_Transition_ATTACH_FSIntro_ATTACH_FSTransition_Intro = 0;

    public const int LAYERS_ReelCoords_BaseGame_ATTACH_MovieBGTransition_AVI = 25;

    // Coordinates
    public const int COORDS_GameWindow                      = 0;
    /// <summary>
    /// Coordinate indices run without gaps from 0 to 57, and the reel rects 1 to 5 line up with
    /// NUMBER_OF_REELS.
    /// </summary>
    public const int COORDS_Reel_1                          = 1;
    public const int COORDS_Reel_2                          = 2;
    public const int COORDS_Reel_3                          = 3;
    public const int COORDS_Reel_4                          = 4;
    public const int COORDS_Reel_5                          = 5;
    public const int COORDS_FS_SymbolOverlay                = 6;
    public const int COORDS_BG_SymbolOverlay                = 7;
    public const int COORDS_Infotext_4                      = 8;
    public const int COORDS_Infotext_3                      = 9;
    public const int COORDS_Symbol                          = 10;
    public const int COORDS_FSTallyFontRect_2               = 11;
    public const int COORDS_FSTallyFontRect_1               = 12;
    public const int COORDS_ProgMeterBox_2                  = 13;
    public const int COORDS_ProgQH_2                        = 14;
    public const int COORDS_ProgTallyFontRect_2             = 15;
    public const int COORDS_WinnerAnim_2                    = 16;
    public const int COORDS_ProgMeterBox_1                  = 17;
    public const int COORDS_ProgQH_1                        = 18;
    public const int COORDS_ProgTallyFontRect_1             = 19;
    public const int COORDS_WinnerAnim_1                    = 20;
    public const int COORDS_FSAwardedTallyFontRect          = 21;
    /// <summary>
    /// The twenty marker rects are consecutive, so marker n sits at COORDS_PickemMarkerRect_1 + n -
    /// 1; for example, marker 20 is at 22 + 19 = 41.
    /// </summary>
    public const int COORDS_PickemMarkerRect_1              = 22;
    public const int COORDS_PickemMarkerRect_2              = 23;
    public const int COORDS_PickemMarkerRect_3              = 24;
    public const int COORDS_PickemMarkerRect_4              = 25;
    public const int COORDS_PickemMarkerRect_5              = 26;
    public const int COORDS_PickemMarkerRect_6              = 27;
    public const int COORDS_PickemMarkerRect_7              = 28;
    public const int COORDS_PickemMarkerRect_8              = 29;
    public const int COORDS_PickemMarkerRect_9              = 30;
    public const int COORDS_PickemMarkerRect_10             = 31;
    public const int COORDS_PickemMarkerRect_11             = 32;
    public const int COORDS_PickemMarkerRect_12             = 33;
    public const int COORDS_PickemMarkerRect_13             = 34;
    public const int COORDS_PickemMarkerRect_14             = 35;
    public const int COORDS_PickemMarkerRect_15             = 36;
    public const int COORDS_PickemMarkerRect_16             = 37;
    public const int COORDS_PickemMarkerRect_17             = 38;
    public const int COORDS_PickemMarkerRect_18             = 39;
    public const int COORDS_PickemMarkerRect_19             = 40;
    public const int COORDS_PickemMarkerRect_20             = 41;
    /// <summary>
    /// Fifteen consecutive rects take indices 42 to 56.
    /// </summary>
    public const int COORDS_Mini_CMActiveRect_1             = 42;
    public const int COORDS_Mini_CMActiveRect_2             = 43;
    public const int COORDS_Mini_CMActiveRect_3             = 44;
    public const int COORDS_Mini_CMActiveRect_4             = 45;
    public const int COORDS_Mini_CMActiveRect_5             = 46;
    public const int COORDS_Mini_CMActiveRect_6             = 47;
    public const int COORDS_Mini_CMActiveRect_7             = 48;
    public const int COORDS_Mini_CMActiveRect_8             = 49;
    public const int COORDS_Mini_CMActiveRect_9             = 50;
    public const int COORDS_Mini_CMActiveRect_10            = 51;
    public const int COORDS_Mini_CMActiveRect_11            = 52;
    public const int COORDS_Mini_CMActiveRect_12            = 53;
    public const int COORDS_Mini_CMActiveRect_13            = 54;
    public const int COORDS_Mini_CMActiveRect_14            = 55;
    public const int COORDS_Mini_CMActiveRect_15            = 56;
    public const int COORDS_PickemTallyFontRect             = 57;
    /// <summary>
    /// Derived as one past the last index, 57 + 1 = 58, so a coordinate added after
    /// COORDS_PickemTallyFontRect needs this derivation moved to follow it.
    /// </summary>
    public const int COORDS_COUNT                           = COORDS_PickemTallyFontRect + 1;


    };
};
