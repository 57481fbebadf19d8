/*
 * Collects the integer constants for one five-reel slot game: grid size, reel set and free game
 * IDs, screen coordinate slots, symbol IDs, jackpot and meter IDs, substate numbers for the wheel,
 * retrigger and pick-em sequences, bonus and wheel prize IDs, and per-layer component indices.
 * Most groups number their members from zero upward with no gaps and end with a COUNT constant one
 * past the last member, so that COUNT can size an array indexed by the group's IDs. Groups are
 * separate numbering spaces, so one value, such as 0, means different things in different groups.
 * All members are const, so their values are copied into each use site at compile time.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These IL2CPP options turn off null, array bounds and divide-by-zero checks in the native
    /// code generated for this class's own methods; since every member is an inlined const, code in
    /// other classes that reads these values keeps its own check settings.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HighClassSlotEnums
    {
        /// <summary>
        /// Both counts are 21 and stand alone; no ID group in this class is numbered against them.
        /// </summary>
        public const int BANGUPS_COUNT = 21;
        public const int STINGERS_COUNT = 21;

        // Define Total Coins
        public const int TOTAL_COINS = 5;

        // Define Number of reels and number of symbol rows
        public const int REEL_COUNT = 5;
        /// <summary>
        /// With REEL_COUNT the visible grid is 5 reels by 4 rows, 20 symbol positions; the five
        /// slots COORDS_Reel_01 to COORDS_Reel_05 match REEL_COUNT, so changing the reel count also
        /// means changing those slots and renumbering every coordinate after them.
        /// </summary>
        public const int ROW_COUNT = 4;

        // Define Reel Sets
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// The free reel set numbers 1 to 5 equal the free game IDs of matching names below, from
        /// FREE_SPINS_XTRA_SYM_B = 1 to FREE_SPINS_3_WILD_REELS = 5; 0 is the main reel set and is
        /// not a free game ID.
        /// </summary>
        public const int REEL_SET_FREE_XTRA_B = 1;
        public const int REEL_SET_FREE_XTRA_A = 2;
        public const int REEL_SET_FREE_PLUS_MULTIPLIER = 3;
        public const int REEL_SET_FREE_TWO_WILD_REELS = 4;
        public const int REEL_SET_FREE_THREE_WILD_REELS = 5;
        /// <summary>
        /// One past the last reel set, so a per-reel-set table sized by it has indices 0 to 5.
        /// </summary>
        public const int REEL_SET_COUNT = 6;

        // Layer coords
        public const int COORDS_GameWindow = 0;
        public const int COORDS_CenterScreen = 1;
        public const int COORDS_ReelPlate_Rect = 2;
        /// <summary>
        /// The reel slots run 3 to 7, so the slot for zero-based reel r is COORDS_Reel_01 + r; for
        /// example r = 2 gives 5, COORDS_Reel_03.
        /// </summary>
        public const int COORDS_Reel_01 = 3;
        public const int COORDS_Reel_02 = 4;
        public const int COORDS_Reel_03 = 5;
        public const int COORDS_Reel_04 = 6;
        public const int COORDS_Reel_05 = 7;
        public const int COORDS_Symbol = 8;
        /// <summary>
        /// The meter rectangles, 9 to 13, and the meter font rectangles, 14 to 18, follow jackpot
        /// order, so jackpot ID j maps to COORDS_ProgMeter_MiniRect + j and
        /// COORDS_Mini_Meter_FontRect + j; JACKPOT_GRAND = 3 gives 12 and 17.
        /// </summary>
        public const int COORDS_ProgMeter_MiniRect = 9;
        public const int COORDS_ProgMeter_MinorRect = 10;
        public const int COORDS_ProgMeter_MajorRect = 11;
        public const int COORDS_ProgMeter_GrandRect = 12;
        public const int COORDS_ProgMeter_MegaRect = 13;
        public const int COORDS_Mini_Meter_FontRect = 14;
        public const int COORDS_Minor_Meter_FontRect = 15;
        public const int COORDS_Major_Meter_FontRect = 16;
        public const int COORDS_Grand_Meter_FontRect = 17;
        public const int COORDS_Mega_Meter_FontRect = 18;
        public const int COORDS_BonusWheel_Center = 19;
        public const int COORDS_Winner_Tally = 20;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_1 = 21;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_2 = 22;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_3 = 23;
        public const int COORDS_BonusWheel_CoinTrigger_Slot_4 = 24;
        /// <summary>
        /// The ten coin-to-frame slots are grouped by size one to four, and the group of size k
        /// starts at 25 + k(k-1)/2: k = 3 gives 25 + 3 = 28, the Triple_1 slot, and member m of
        /// that group is the start plus m - 1.
        /// </summary>
        public const int COORDS_BonusWheel_CoinToFrame_Single_1 = 25;
        public const int COORDS_BonusWheel_CoinToFrame_Double_1 = 26;
        public const int COORDS_BonusWheel_CoinToFrame_Double_2 = 27;
        public const int COORDS_BonusWheel_CoinToFrame_Triple_1 = 28;
        public const int COORDS_BonusWheel_CoinToFrame_Triple_2 = 29;
        public const int COORDS_BonusWheel_CoinToFrame_Triple_3 = 30;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_1 = 31;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_2 = 32;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_3 = 33;
        public const int COORDS_BonusWheel_CoinToFrame_Quad_4 = 34;
        /// <summary>
        /// For one-based reels 3 to 5 the picture pay slot is COORDS_PicturePay_Reel3_Rect + (reel
        /// - 3), so reel 5 gives 37; the corner rectangle follows at 38.
        /// </summary>
        public const int COORDS_PicturePay_Reel3_Rect = 35;
        public const int COORDS_PicturePay_Reel4_Rect = 36;
        public const int COORDS_PicturePay_Reel5_Rect = 37;
        public const int COORDS_PicturePay_ReelCorner_Rect = 38;
        public const int COORDS_PickCard_SelectABonus_Text = 39;
        /// <summary>
        /// Pick card slots, 39 to 60, are listed card by card with the card number as suffix; cards
        /// hold different numbers of text and icon slots, so the frames sit at 40, 43, 46, 50, 53
        /// and 56 with no fixed stride between them.
        /// </summary>
        public const int COORDS_PickCard_Frame_01 = 40;
        public const int COORDS_Pick_15FS_Text_01 = 41;
        public const int COORDS_Pick_Woman_Icon_01 = 42;
        public const int COORDS_PickCard_Frame_02 = 43;
        public const int COORDS_Pick_5FS_Text_02 = 44;
        public const int COORDS_Pick_2WR_Text_02 = 45;
        public const int COORDS_PickCard_Frame_03 = 46;
        public const int COORDS_Pick_2FS_Text_03 = 47;
        public const int COORDS_Pick_3WR_Text_03 = 48;
        public const int COORDS_HighRisk_Box_04 = 49;
        public const int COORDS_PickHighRisk_Frame1_04 = 50;
        public const int COORDS_Pick_7FS_Text_04 = 51;
        public const int COORDS_Pick_5810XWR_Text_04 = 52;
        public const int COORDS_PickHighRisk_Frame2_05 = 53;
        public const int COORDS_Pick_10FS_Text_05 = 54;
        public const int COORDS_Pick_Man_Icon_05 = 55;
        public const int COORDS_PickCard_Frame_06 = 56;
        public const int COORDS_Pick_QFS_Text_06 = 57;
        public const int COORDS_Pick_FreeSpin_Text_06 = 58;
        public const int COORDS_Pick_QWR_Text_06 = 59;
        public const int COORDS_Pick_Feature_Text_06 = 60;
        public const int COORDS_Multiplayer_EFX = 61;
        public const int COORDS_Multiplayer_5X = 62;
        public const int COORDS_Multiplayer_8X = 63;
        public const int COORDS_Multiplayer_10X = 64;
        public const int COORDS_FS_AdditionalBonus_InputBox = 65;
        public const int COORDS_FS_AdditionalBonus_FontRect = 66;
        /// <summary>
        /// One past the last slot, 66; a slot added after 66 takes 67, and this count must rise
        /// with it so arrays sized by it still hold every slot.
        /// </summary>
        public const int COORDS_COUNT = 67;

        // Define Symbol IDs
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A_1 = 1;
        public const int SYMBOL_A_2 = 2;
        public const int SYMBOL_A_3 = 3;
        public const int SYMBOL_A_4 = 4;
        public const int SYMBOL_B_1 = 5;
        public const int SYMBOL_B_2 = 6;
        public const int SYMBOL_B_3 = 7;
        public const int SYMBOL_B_4 = 8;
        public const int SYMBOL_C = 9;
        public const int SYMBOL_D = 10;
        public const int SYMBOL_E = 11;
        public const int SYMBOL_F = 12;
        public const int SYMBOL_G = 13;
        public const int SYMBOL_H = 14;
        public const int SYMBOL_I = 15;
        public const int SYMBOL_J = 16;
        public const int SYMBOL_BONUS = 17;
        /// <summary>
        /// The coin symbols run 18 to 23; 19 to 23 follow jackpot order, so
        /// SYMBOL_GREEN_COIN_PROG_MINI + j is the coin for jackpot ID j, e.g. JACKPOT_MEGA = 4
        /// gives 23, while the grey coin at 18 matches no jackpot ID.
        /// </summary>
        public const int SYMBOL_GREY_COIN_PROG_OFF = 18;
        public const int SYMBOL_GREEN_COIN_PROG_MINI = 19;
        public const int SYMBOL_PURPLE_COIN_PROG_MINOR = 20;
        public const int SYMBOL_BLUE_COIN_PROG_MAJOR = 21;
        public const int SYMBOL_YELLOW_COIN_PROG_GRAND = 22;
        public const int SYMBOL_RED_COIN_PROG_MEGA = 23;
        public const int SYMBOL_DIAMOND_BONUS_WILD = 24;
        
        /// <summary>
        /// One past SYMBOL_DIAMOND_BONUS_WILD, so the symbol IDs above run 0 to 24.
        /// </summary>
        public const int SYMBOL_COUNT = 25;

        //Define Special symbol IDs
        public const int SYMBOL_CLUMP_REEL_1 = -5;
        /// <summary>
        /// The clump IDs are negative so none equals a symbol ID in 0 to SYMBOL_COUNT - 1; the
        /// value for one-based reel n is n - 6, e.g. reel 2 gives -4 and reel 5 gives -1.
        /// </summary>
        public const int SYMBOL_CLUMP_REEL_2 = -4;
        public const int SYMBOL_CLUMP_REEL_3 = -3;
        public const int SYMBOL_CLUMP_REEL_4 = -2;
        public const int SYMBOL_CLUMP_REEL_5 = -1;

        // Define specific free game IDs
        public const int FREE_SPINS_XTRA_SYM_B = 1;
        public const int FREE_SPINS_XTRA_SYM_A = 2;
        public const int FREE_SPINS_PLUS_MULTIPLIER = 3;
        public const int FREE_SPINS_2_WILD_REELS = 4;
        public const int FREE_SPINS_3_WILD_REELS = 5;
        /// <summary>
        /// FREE_SPINS_RANDOM is -1, outside the free game IDs 1 to 5 and the reel set range 0 to 5,
        /// so it has no reel set of its own.
        /// </summary>
        public const int FREE_SPINS_RANDOM = -1;

        //Define jackpot IDs
        public const int JACKPOT_MINI = 0;				
        public const int JACKPOT_MINOR = 1;	
        public const int JACKPOT_MAJOR = 2;	
        public const int JACKPOT_GRAND = 3;	
        public const int JACKPOT_MEGA = 4;
        /// <summary>
        /// Five jackpots, matching the five meter rectangles and the five coin symbols 19 to 23.
        /// </summary>
        public const int JACKPOT_COUNT = 5;

        //Define wheel Substate IDs
        public const int SUBSTATE_WHEEL_START = 0;							
        /// <summary>
        /// Wheel substates run 0 to 11 in listed order with no COUNT constant; SUBSTATE_WHEEL_END
        /// is the highest, and inserting a substate in the middle shifts the numbers of those after
        /// it.
        /// </summary>
        public const int SUBSTATE_WHEEL_NEXT_REEL = 1;
        public const int SUBSTATE_WHEEL_COIN_TRIGGER = 2;
        public const int SUBSTATE_WHEEL_TRANSITION = 3;
        public const int SUBSTATE_WHEEL_SPIN_START = 4;
        public const int SUBSTATE_WHEEL_SPIN_WAIT = 5;
        public const int SUBSTATE_WHEEL_SHOW_PRIZE = 6;
        public const int SUBSTATE_WHEEL_JACKPOT_ANIMATION = 7;
        public const int SUBSTATE_WHEEL_BLADE_CELEBRATION = 8;
        public const int SUBSTATE_WHEEL_CLEAN_UP = 9;
        public const int SUBSTATE_WHEEL_UPGRADE = 10;
        public const int SUBSTATE_WHEEL_END = 11;

        //Define retrigger IDs
        public const int SUBSTATE_RETRIGGER_BELL_PLAY = 0;
        /// <summary>
        /// Retrigger substates reuse 0 to 2, the same values as the first wheel and pick-em
        /// substates, so a stored substate number only makes sense together with the sequence it
        /// belongs to.
        /// </summary>
        public const int SUBSTATE_RETRIGGER_START = 1;
        public const int SUBSTATE_RETRIGGER_END = 2;

        // Define pickem count
        public const int PICKEM_BUTTON_COUNT = 6;

        // Define pickem prize IDs
        public const int PICKEM_PRIZE_YELLOW_GEM = 0;
        /// <summary>
        /// The seven prize IDs, 0 to 6 with PICKEM_PRIZE_COUNT = 7, are one more than
        /// PICKEM_BUTTON_COUNT, so prize and button numbers are separate ranges.
        /// </summary>
        public const int PICKEM_PRIZE_GREEN_GEM = 1;
        public const int PICKEM_PRIZE_RED_GEM = 2;
        public const int PICKEM_PRIZE_BLUE_GEM = 3;
        public const int PICKEM_PRIZE_PURPLE_GEM = 4;
        public const int PICKEM_PRIZE_ONE_PLUS_MULTIPLIER = 5;
        public const int PICKEM_PRIZE_THREE_PLUS_FREE_SPINS = 6;
        public const int PICKEM_PRIZE_COUNT = 7;

        //Define progress meter IDs
        public const int PROGRESS_METER_MINI = 0;
        /// <summary>
        /// Progress meter IDs share values 0 to 4 with the jackpot IDs, in the same MINI to MEGA
        /// order.
        /// </summary>
        public const int PROGRESS_METER_MINOR = 1;
        public const int PROGRESS_METER_MAJOR = 2;
        public const int PROGRESS_METER_GRAND = 3;
        public const int PROGRESS_METER_MEGA = 4;
        public const int PROGRESS_METER_COUNT = 5;

        //Define PickEm Substate IDs
        public const int SUBSTATE_FS_BELL_PLAY = 0;
        /// <summary>
        /// Pick-em substates run 0 to 5 with no COUNT; SUBSTATE_FS_BELL_PLAY shares 0 with the
        /// wheel and retrigger start states.
        /// </summary>
        public const int SUBSTATE_PICKEM_TRANSITION = 1;
        public const int SUBSTATE_PICKEM = 2;
        public const int SUBSTATE_PICKEM_FREE_SPINS = 3;
        public const int SUBSTATE_PICKEM_RETRIGGER = 4;
        public const int SUBSTATE_PICKEM_TO_FS_TRANSITION = 5;

        //Define Bonus Prize IDs
        public const int BONUS_PICTURE_PAY_MAN_NUDGE = 0;
        /// <summary>
        /// Bonus prize IDs run 0 to 5 with no COUNT constant; BONUS_PICKEM at 5 is the highest.
        /// </summary>
        public const int BONUS_PICTURE_PAY_LADY_NUDGE = 1;
        public const int BONUS_FREE_SPINS = 2;
        public const int BONUS_WHEEL = 3;
        public const int BONUS_DUMMY_ACTION = 4;
        public const int BONUS_PICKEM = 5;

        //Define Wheel Prize IDs
        public const int WHEEL_PRIZE_PROG_5 = 0;
        /// <summary>
        /// The 45 wheel prizes form five blocks of nine, one per suffix number from 5 down to 1;
        /// each block opens with a PROG entry and closes with a MYST_CREDITS_10 entry, and the
        /// block for suffix n starts at (5 - n) * 9, e.g. n = 3 gives 18, WHEEL_PRIZE_PROG_3.
        /// </summary>
        public const int WHEEL_PRIZE_CREDITS_5_1 = 1;
        public const int WHEEL_PRIZE_CREDITS_5_2 = 2;
        public const int WHEEL_PRIZE_CREDITS_5_3 = 3;
        public const int WHEEL_PRIZE_UPGRADE_5_4 = 4;
        public const int WHEEL_PRIZE_UPGRADE_5_3 = 5;
        public const int WHEEL_PRIZE_UPGRADE_5_2 = 6;
        public const int WHEEL_PRIZE_UPGRADE_5_1 = 7;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_5 = 8;
        /// <summary>
        /// Block n holds n - 1 UPGRADE entries and 8 - n CREDITS entries, so as n falls credits
        /// grow and upgrades shrink: block 4 has four CREDITS and three UPGRADE entries, block 1
        /// has seven CREDITS and none.
        /// </summary>
        public const int WHEEL_PRIZE_PROG_4 = 9;
        public const int WHEEL_PRIZE_CREDITS_4_1 = 10;
        public const int WHEEL_PRIZE_CREDITS_4_2 = 11;
        public const int WHEEL_PRIZE_CREDITS_4_3 = 12;
        public const int WHEEL_PRIZE_CREDITS_4_4 = 13;
        public const int WHEEL_PRIZE_UPGRADE_4_3 = 14;
        public const int WHEEL_PRIZE_UPGRADE_4_2 = 15;
        public const int WHEEL_PRIZE_UPGRADE_4_1 = 16;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_4 = 17;
        public const int WHEEL_PRIZE_PROG_3 = 18;
        public const int WHEEL_PRIZE_CREDITS_3_1 = 19;
        public const int WHEEL_PRIZE_CREDITS_3_2 = 20;
        public const int WHEEL_PRIZE_CREDITS_3_3 = 21;
        public const int WHEEL_PRIZE_CREDITS_3_4 = 22;
        public const int WHEEL_PRIZE_CREDITS_3_5 = 23;
        public const int WHEEL_PRIZE_UPGRADE_3_2 = 24;
        public const int WHEEL_PRIZE_UPGRADE_3_1 = 25;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_3 = 26;
        public const int WHEEL_PRIZE_PROG_2 = 27;
        public const int WHEEL_PRIZE_CREDITS_2_1 = 28;
        public const int WHEEL_PRIZE_CREDITS_2_2 = 29;
        public const int WHEEL_PRIZE_CREDITS_2_3 = 30;
        public const int WHEEL_PRIZE_CREDITS_2_4 = 31;
        public const int WHEEL_PRIZE_CREDITS_2_5 = 32;
        public const int WHEEL_PRIZE_CREDITS_2_6 = 33;
        public const int WHEEL_PRIZE_UPGRADE_2_1 = 34;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_2 = 35;
        public const int WHEEL_PRIZE_PROG_1 = 36;
        public const int WHEEL_PRIZE_CREDITS_1_1 = 37;
        public const int WHEEL_PRIZE_CREDITS_1_2 = 38;
        public const int WHEEL_PRIZE_CREDITS_1_3 = 39;
        public const int WHEEL_PRIZE_CREDITS_1_4 = 40;
        public const int WHEEL_PRIZE_CREDITS_1_5 = 41;
        public const int WHEEL_PRIZE_CREDITS_1_6 = 42;
        public const int WHEEL_PRIZE_CREDITS_1_7 = 43;
        public const int WHEEL_PRIZE_MYST_CREDITS_10_1 = 44;
        /// <summary>
        /// 45 is five blocks of nine, one past WHEEL_PRIZE_MYST_CREDITS_10_1.
        /// </summary>
        public const int WHEEL_PRIZE_WHEEL_PRIZE_COUNT = 45;

        // Layer Component indices

        // BG_SymHigh_Nudge1_ManAnim
        public const int LAYERS_BG_SymHigh_Nudge1_ManAnim_BG_Sym_High1_Bkg = 0;
        /// <summary>
        /// Layer component indices count within the layer named by each prefix, so equal numbers in
        /// different groups do not clash; unlike the groups above, some start above 0, leave gaps,
        /// or are split across the class.
        /// </summary>
        public const int LAYERS_BG_SymHigh_Nudge1_ManAnim_ATTACH_Nudge1_ManEFX = 1;
        public const int LAYERS_BG_SymHigh_Nudge1_ManAnim_BG_Sym_HighMan = 2;
        public const int LAYERS_BG_SymHigh_Nudge1_ManAnim_COUNT = 3;

        // BG_SymHigh_Nudge2_WomanAnim
        public const int LAYERS_BG_SymHigh_Nudge2_WomanAnim_BG_Sym_High2_Bkg = 0;
        /// <summary>
        /// Index 1 of this layer, the Nudge2 woman effect attach, is defined further down, and with
        /// it indices 0 to 2 fill the COUNT of 3.
        /// </summary>
        public const int LAYERS_BG_SymHigh_Nudge2_WomanAnim_BG_Sym_HighWoman = 2;
        public const int LAYERS_BG_SymHigh_Nudge2_WomanAnim_COUNT = 3;
        
        // BGSym_Bonus_ReelRays_EFX
        public const int LAYERS_BGSym_Bonus_ReelRays_EFX_Bonus_ReelRays = 1;
        /// <summary>
        /// This group has no index 0 and starts at 1, yet COUNT is 4, one past the highest index 3.
        /// </summary>
        public const int LAYERS_BGSym_Bonus_ReelRays_EFX_PickCard_Selecteffect_Glow2 = 2;
        public const int LAYERS_BGSym_Bonus_ReelRays_EFX_ATTACH_BonusReelRaysEFX = 3;
        public const int LAYERS_BGSym_Bonus_ReelRays_EFX_COUNT = 4;
        
        //BG_SymHigh_Man_PicturePay_Reel
        public const int LAYERS_BG_SymHigh_Man_PicturePay_Reel_ATTACH_PicturePay_ManEFX = 1;
        
        //BG_SymHigh_Nudge2_WomanAnim
        public const int LAYERS_BG_SymHigh_Nudge2_WomanAnim_ATTACH_Nudge2_WomanEFX = 1;
        
        //Overlay_Winner
        public const int LAYERS_Overlay_Winner_Winner_GS_Background = 4;
        /// <summary>
        /// The winner overlay indices start at 4; no indices 0 to 3 are named for this layer.
        /// </summary>
        public const int LAYERS_Overlay_Winner_ATTACH_Winner_Tally = 5;
        
        //Wheel
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_01 = 0;
        /// <summary>
        /// The four green wheel base components take 0 to 3 in order.
        /// </summary>
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_02 = 1;
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_03 = 2;
        public const int LAYERS_Wheel_Wheel_Green_WheelBase_04 = 3;
        /// <summary>
        /// The mini root sits at 45, far above the base components, with nothing named between
        /// them.
        /// </summary>
        public const int LAYERS_Wheel_Wheel_Green_root_wheel_mini = 45;
        /// <summary>
        /// This index belongs to the Frame1 glow prefix, so its value 3 is separate from the wheel
        /// base component also numbered 3.
        /// </summary>
        public const int LAYERS_Wheel_Frame1_Glow_ATTACH_BonusHoopEFX = 3;

        //Overlay_BonusWheelTransition
        public const int LAYERS_Overlay_BonusWheelTransition_ATTACH_TransitionWheelEFX = 11;
        
        //BGSym_Wild_CoinPay_Anim
        public const int LAYERS_BGSym_Wild_CoinPay_Anim_BG_SymWild_Text = 1;
        
        //FS_Retrigger_Text_Anim
        public const int LAYERS_FS_Retrigger_Text_Anim_ATTACH_BonusNumberEFX = 4;
        /// <summary>
        /// In this layer the text effect attach is 0 and the number effect attach is 4, listed in
        /// reverse numeric order.
        /// </summary>
        public const int LAYERS_FS_Retrigger_Text_Anim_ATTACH_RetriggerTextEFX = 0;
    }
}
