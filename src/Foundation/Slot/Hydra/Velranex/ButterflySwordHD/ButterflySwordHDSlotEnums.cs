/*
 * Defines the integer constants a slot game draws on: counts, indices for suits, cards, reel sets,
 * symbols, prizes, screen coordinate slots, bonus modes, animation frame counts, card-pick
 * sub-states and animation layer slots. Every member is a public const int, so C# compiles each
 * value into the code that reads it. After changing a value, every dependent assembly must be
 * rebuilt, or it keeps the old number. The class holds no state or methods, so no call order
 * applies.
 */
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
    /// <summary>
    /// The class has only const fields, so these IL2CPP options have little to act on here; they
    /// still apply to anything later added to the class.
    /// </summary>
    [Il2CppSetOption( Option.ArrayBoundsChecks, false )]     // Disables Array Bounds checks for this class
    [Il2CppSetOption( Option.NullChecks,        false )]     // Disables Null checks for this class
    [Il2CppSetOption( Option.DivideByZeroChecks,false )]     // Disables Divide By Zero checks for this class
    public class ButterflySwordHDSlotEnums
    {
        /// <summary>
        /// Three suit icons show on screen at once, out of the four suits counted below.
        /// </summary>
        public const int PICK_CARD_SUITICONS_ONSCREEN_COUNT = 3;
        public const int PICK_CARD_SUITICONS_COUNT = 4;
        /// <summary>
        /// Thirteen cards per suit is the block width of the card index scheme below, so index =
        /// suit * 13 + rank.
        /// </summary>
        public const int PICK_CARD_SUITCARDS_COUNT = 13;
        public const int FS_PICK_CARD_COUNT = 4;
        /// <summary>
        /// The free-spin pick prizes follow the same suit order as the card blocks: hearts 0,
        /// spades 1, diamonds 2, clubs 3.
        /// </summary>
        public const int FS_PICK_PRIZE_HEARTS = 0;
        public const int FS_PICK_PRIZE_SPADES = 1;
        public const int FS_PICK_PRIZE_DIAMONDS = 2;
        public const int FS_PICK_PRIZE_CLUBS = 3;
        /// <summary>
        /// The butterfly prizes reuse that suit order, so a suit index means the same thing in all
        /// three groups.
        /// </summary>
        public const int BUTTERFLY_PRIZE_HEARTS = 0;
        public const int BUTTERFLY_PRIZE_SPADES = 1;
        public const int BUTTERFLY_PRIZE_DIAMONDS = 2;
        public const int BUTTERFLY_PRIZE_CLUBS = 3;
        public const int BUTTERFLY_CARD_COUNT = 4;
        /// <summary>
        /// Card indices run 0 to 51 in suit blocks of thirteen, ace first. For example,
        /// SEVEN_OF_DIAMONDS = 2 * 13 + 6 = 32, and KING_OF_CLUBS = 3 * 13 + 12 = 51, which is
        /// CARD_COUNT - 1.
        /// </summary>
        public const int ACE_OF_HEARTS = 0;
        public const int TWO_OF_HEARTS = 1;
        public const int THREE_OF_HEARTS = 2;
        public const int FOUR_OF_HEARTS = 3;
        public const int FIVE_OF_HEARTS = 4;
        public const int SIX_OF_HEARTS = 5;
        public const int SEVEN_OF_HEARTS = 6;
        public const int EIGHT_OF_HEARTS = 7;
        public const int NINE_OF_HEARTS = 8;
        public const int TEN_OF_HEARTS = 9;
        public const int JACK_OF_HEARTS = 10;
        public const int QUEEN_OF_HEARTS = 11;
        public const int KING_OF_HEARTS = 12;
        public const int ACE_OF_SPADES = 13;
        public const int TWO_OF_SPADES = 14;
        public const int THREE_OF_SPADES = 15;
        public const int FOUR_OF_SPADES = 16;
        public const int FIVE_OF_SPADES = 17;
        public const int SIX_OF_SPADES = 18;
        public const int SEVEN_OF_SPADES = 19;
        public const int EIGHT_OF_SPADES = 20;
        public const int NINE_OF_SPADES = 21;
        public const int TEN_OF_SPADES = 22;
        public const int JACK_OF_SPADES = 23;
        public const int QUEEN_OF_SPADES = 24;
        public const int KING_OF_SPADES = 25;
        public const int ACE_OF_DIAMONDS = 26;
        public const int TWO_OF_DIAMONDS = 27;
        public const int THREE_OF_DIAMONDS = 28;
        public const int FOUR_OF_DIAMONDS = 29;
        public const int FIVE_OF_DIAMONDS = 30;
        public const int SIX_OF_DIAMONDS = 31;
        public const int SEVEN_OF_DIAMONDS = 32;
        public const int EIGHT_OF_DIAMONDS = 33;
        public const int NINE_OF_DIAMONDS = 34;
        public const int TEN_OF_DIAMONDS = 35;
        public const int JACK_OF_DIAMONDS = 36;
        public const int QUEEN_OF_DIAMONDS = 37;
        public const int KING_OF_DIAMONDS = 38;
        public const int ACE_OF_CLUBS = 39;
        public const int TWO_OF_CLUBS = 40;
        public const int THREE_OF_CLUBS = 41;
        public const int FOUR_OF_CLUBS = 42;
        public const int FIVE_OF_CLUBS = 43;
        public const int SIX_OF_CLUBS = 44;
        public const int SEVEN_OF_CLUBS = 45;
        public const int EIGHT_OF_CLUBS = 46;
        public const int NINE_OF_CLUBS = 47;
        public const int TEN_OF_CLUBS = 48;
        public const int JACK_OF_CLUBS = 49;
        public const int QUEEN_OF_CLUBS = 50;
        public const int KING_OF_CLUBS = 51;
        /// <summary>
        /// The reel set indices are 0 and 1, and REEL_SET_COUNT is one past the last, so it bounds
        /// a loop over them.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// Five reels by three rows give 15 visible symbol positions.
        /// </summary>
        public const int NUM_OF_REELS = 5;		// 5 reels
        public const int NUM_OF_ROWS = 3;		// 3 rows
        public const int BANGUP_SOUND_COUNT	= 9;	// count of valid bang-up sounds
        /// <summary>
        /// Symbols 0 to 11 are the base set. The value 11 is the bonus symbol.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_SWORD = 1;
        public const int SYMBOL_EYESOFBATTLE = 2;
        public const int SYMBOL_BUTTERFLYGAURD = 3;
        public const int SYMBOL_YING = 4;
        public const int SYMBOL_A = 5;
        public const int SYMBOL_K = 6;
        public const int SYMBOL_Q = 7;
        public const int SYMBOL_J = 8;
        public const int SYMBOL_10 = 9;
        public const int SYMBOL_9 = 10;
        public const int SYMBOL_BONUS = 11;
        /// <summary>
        /// The multiplied wilds are consecutive, so multiplier n maps to SYMBOL_WILD_1X + n - 1.
        /// For example, 3x gives 12 + 2 = 14.
        /// </summary>
        public const int SYMBOL_WILD_1X = 12;
        public const int SYMBOL_WILD_2X = 13;
        public const int SYMBOL_WILD_3X = 14;
        public const int SYMBOL_WILD_4X = 15;
        public const int SYMBOL_WILD_5X = 16;
        /// <summary>
        /// SYMBOL_COUNT is one past the highest symbol index (16). Any new symbol must go before
        /// it, and this count must be raised.
        /// </summary>
        public const int SYMBOL_COUNT = 17;
        public const int	NUMBER_OF_REELSPIN_SAMPLES =	8;	// There are 8 samples
        public const int NUMBER_OF_BONUSTRIGGER_SAMPLES	= 5;	// There are 5 samples
        /// <summary>
        /// The credit prize is 0 and the three jackpot tiers follow it as 1 to 3, grand first.
        /// </summary>
        public const int PRIZE_CREDIT = 0;
        public const int PRIZE_GRAND = 1;
        public const int PRIZE_MAJOR = 2;
        public const int PRIZE_MINOR = 3;
        /// <summary>
        /// Pick-em prizes have two types, credits or free spins, and the count is one past the last
        /// type.
        /// </summary>
        public const int PICKEM_PRIZE_TYPE_CREDITS = 0;
        public const int PICKEM_PRIZE_TYPE_FREE_SPINS = 1;
        public const int PICKEM_PRIZE_TYPE_COUNT = 2;
        /// <summary>
        /// These layer slots are not consecutive, so each must be used by its own name rather than
        /// by an offset from another.
        /// </summary>
        public const int LAYERS_BGSym_WildStack_Anim_ATTACH_WildStackEFX = 4;
        public const int LAYERS_PreCog_Anim_ATTACH_PrecogEFX = 20;
        public const int LAYERS_Sym_Payline_MatchAnim_ATTACH_PaylineEFX = 8;
        /// <summary>
        /// Coordinate slot indices run 0 to 50 with no gaps, and COORDS_COUNT (51) is one past the
        /// last.
        /// </summary>
        public const int COORDS_GameWindow = 0;
        public const int COORDS_CenterScreen = 1;
        public const int COORDS_ReelPlate_Rect = 2;
        /// <summary>
        /// The five reel slots are consecutive, so reel r counted from zero maps to COORDS_Reel_1 +
        /// r. For example, the last reel, r = 4, gives 7.
        /// </summary>
        public const int COORDS_Reel_1 = 3;
        public const int COORDS_Reel_2 = 4;
        public const int COORDS_Reel_3 = 5;
        public const int COORDS_Reel_4 = 6;
        public const int COORDS_Reel_5 = 7;
        public const int COORDS_Symbol = 8;
        public const int COORDS_FS_ReelFrameLine = 9;
        public const int COORDS_ProgMetersFont_Left = 10;
        public const int COORDS_ProgMeter_JackpotIcon_Left = 11;
        public const int COORDS_ProgMetersFont_Right = 12;
        public const int COORDS_ProgMeter_JackpotIcon_Right = 13;
        public const int COORDS_FS_YourLockingWild_Message_LargeRect = 14;
        /// <summary>
        /// The 1x to 5x icon slots (15 to 19) and the text slots (20 to 24) are each consecutive,
        /// so multiplier n maps to base + n - 1 in either group.
        /// </summary>
        public const int COORDS_FS_WildMultiplier1x_IconRect = 15;
        public const int COORDS_FS_WildMultiplier2x_IconRect = 16;
        public const int COORDS_FS_WildMultiplier3x_IconRect = 17;
        public const int COORDS_FS_WildMultiplier4x_IconRect = 18;
        public const int COORDS_FS_WildMultiplier5x_IconRect = 19;
        public const int COORDS_FS_TextWildM1x = 20;
        public const int COORDS_FS_TextWildM2x = 21;
        public const int COORDS_FS_TextWildM3x = 22;
        public const int COORDS_FS_TextWildM4x = 23;
        public const int COORDS_FS_TextWildM5x = 24;
        public const int COORDS_FS_YourLockingWild_Message_SmallRect = 25;
        public const int COORDS_FS_WildMultiplier_AnimationBelowPoint = 26;
        public const int COORDS_FS_WildMultiplier_AnimationCenterPoint = 27;
        public const int COORDS_FS_WildMultiplier_TextAnimCenterPoint = 28;
        public const int COORDS_FSRemainingFont_Rect = 29;
        public const int COORDS_FS_Sym_WildMultiplier_Rect = 30;
        public const int COORDS_LastFSRemaining_Info_Rect = 31;
        public const int COORDS_FSYouWin_TallyFont_Rect = 32;
        public const int COORDS_Jackpot_InfoJackMessageRect = 33;
        public const int COORDS_Jackpot_InfoCDHS_IconRect = 34;
        public const int COORDS_Jackpot_InfoJack_TextRect = 35;
        public const int COORDS_Jackpot_MeterJack_IconRect = 36;
        public const int COORDS_Jackpot_IconJack_TextRect = 37;
        public const int COORDS_Jackpot_InfoPickCard_Message = 38;
        /// <summary>
        /// The card-back slots (39 to 42) count four, matching FS_PICK_CARD_COUNT. The suit icon
        /// slots (43 to 45) count three, matching PICK_CARD_SUITICONS_ONSCREEN_COUNT.
        /// </summary>
        public const int COORDS_Jackpot_CardDeck_Back1 = 39;
        public const int COORDS_Jackpot_CardDeck_Back2 = 40;
        public const int COORDS_Jackpot_CardDeck_Back3 = 41;
        public const int COORDS_Jackpot_CardDeck_Back4 = 42;
        public const int COORDS_Jackpot_DeckCDHS_IconRect1 = 43;
        public const int COORDS_Jackpot_DeckCDHS_IconRect2 = 44;
        public const int COORDS_Jackpot_DeckCDHS_IconRect3 = 45;
        public const int COORDS_CardJackpotFont_Rect = 46;
        public const int COORDS_CJ_WonJackpotIcon_Rect = 47;
        public const int COORDS_CJ_WonJackpotFont_Rect = 48;
        public const int COORDS_CJ_WONGtext = 49;
        public const int COORDS_CJ_CONGtext = 50;
        public const int COORDS_COUNT = 51;
        /// <summary>
        /// Bonus modes run 0 to 7. The last value is named as a dummy action, and it has no count
        /// constant after it.
        /// </summary>
        public const int BONUS_FREE_SPINS = 0;
        public const int BONUS_FiveOfAKind = 1;
        public const int BONUS_FreeGames = 2;
        public const int BONUS_TransIn = 3;
        public const int BONUS_TransOut = 4;
        public const int BONUS_DevilsPick = 5;
        public const int BONUS_CardPick = 6;
        public const int BONUS_DUMMY_ACTION = 7;
        /// <summary>
        /// Frame counts are lengths of animation sequences in frames, not indices.
        /// </summary>
        public const int FRAME_COUNT_DEVILS_PICK_INTRO = 7;
        public const int FRAME_COUNT_DEVILS_PICK_OUTRO = 10;
        public const int FRAME_COUNT_DEVILS_PICK_WILD_OUTRO = 25;
        public const int FRAME_COUNT_DEVILS_PICK_WILD_BOUNCE = 13;
        public const int FRAME_COUNT_PRESS_SPIN_INTRO = 8;
        public const int FRAME_COUNT_PRESS_SPIN_OUTRO = 7;
        public const int FRAME_COUNT_FIRE_LOOP = 30;
        public const int FRAME_COUNT_WINNING_HIGHLIGHT = 15;
        public const int FRAME_COUNT_TALLY_SCREEN = 45;
        /// <summary>
        /// Card-pick sub-states run in order from 0 (transition in) to 7 (transition out). The
        /// value -1 lies outside that range, so it marks no active sub-state.
        /// </summary>
        public const int CARDPICK_SUBSTATE_INVALID = -1;
        public const int CARDPICK_SUBSTATE_TRANS_IN = 0;
        public const int CARDPICK_SUBSTATE_CARDS_APPEAR = 1;
        /// <summary>
        /// This value sits far outside the 0 to 7 sub-state range, so it cannot collide with a
        /// normal step.
        /// </summary>
        public const int CARDPICK_ENTER_CRAPPY_HACK_STATE_TO_TURN_ON_VISIBILITY_CHEAT = 8000;
        public const int CARDPICK_SUBSTATE_WAIT_FOR_PICK = 2;
        public const int CARDPICK_SUBSTATE_REVEAL_PICK = 3;
        public const int CARDPICK_SUBSTATE_EVALUATE_RESULTS = 4;
        public const int CARDPICK_SUBSTATE_REVEAL_ALL = 5;
        public const int CARDPICK_SUBSTATE_END_GAME = 6;
        public const int CARDPICK_SUBSTATE_TRANS_OUT = 7;
        /// <summary>
        /// These ace values take the last index of each thirteen-card block (suit * 13 + 12), which
        /// differs from the ACE_OF_* values above, where the ace is first in its block.
        /// </summary>
        public const int CARD_ACE_HEART = 12;
        public const int CARD_ACE_SPADE = 25;
        public const int CARD_ACE_DIAMOND = 38;
        public const int CARD_ACE_CLUB = 51;
        /// <summary>
        /// CARD_COUNT is 4 suits * 13 cards = 52, one past the highest card index.
        /// </summary>
        public const int CARD_COUNT = 52;
        /// <summary>
        /// Layer slots 1 to 3 on the card-reveal animation attach the suit icon, then the bottom
        /// and top numbers. The card-match effect uses slot 8.
        /// </summary>
        public const int LAYERS_CardJackpot_CardReveal_Anim_ATTACH_SuitIcons_Image = 1;
        public const int LAYERS_CardJackpot_CardReveal_Anim_ATTACH_NumbesBOTTOM_Image = 2;
        public const int LAYERS_CardJackpot_CardReveal_Anim_ATTACH_NumbesTOP_Image = 3;
        public const int LAYERS_CardJackpot_CardMatch_Anim_ATTACH_CardMatchEFX = 8;
        /// <summary>
        /// Slots 1 to 3 on the locking-wild pop-in animation attach its wild symbol image and two
        /// win images in that order.
        /// </summary>
        public const int LAYERS_LockingWild_Selected_PopsIn_Anim_ATTACH_FS_WildSym_Image = 1;
        public const int LAYERS_LockingWild_Selected_PopsIn_Anim_ATTACH_LW_10FGWins_Image = 2;
        public const int LAYERS_LockingWild_Selected_PopsIn_Anim_ATTACH_LW_FGWinsSAX_Image = 3;
    }
}
