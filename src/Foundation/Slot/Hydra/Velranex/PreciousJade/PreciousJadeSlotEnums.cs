/*
 * Holds the game's fixed integer constants as plain public const fields: reel and row counts, reel
 * set indices, symbol IDs, bonus state and substate numbers, animation layer indices and
 * coordinate slot indices. The class has no behaviour. Because the fields are int constants rather
 * than an enum type, any int is accepted where they are used, and values from different groups can
 * be mixed without a compile error.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
    public class PreciousJadeSlotEnums
    {
        #region Slot Variables

        //General
        public const int NUM_REELS = 5;
        /// <summary>
        /// The math model declares its own private NUM_REELS of 5 to size its per-reel arrays; the
        /// two are separate declarations.
        /// </summary>
        public const int NUM_ROWS = 4;

        /// <summary>
        /// Reel sets 0 and 1 follow the order in which the math model adds its "Main" and "Free"
        /// reel keys; REEL_SET_COUNT is one past the last.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;

        //BASE_GAME
        public const int BASE_GAME_SYMB_COUNT = 12;

        // FREE_GAME
        public const int FREE_GAME_SYMB_COUNT = 12;

        //SYMBOLS
        public const int SYMBOL_WILD = 0;
        /// <summary>
        /// Symbol IDs run 0 to 11 without gaps, so SYMBOL_COUNT of 12 is one past SYMBOL_SCATTER
        /// and equals both game symbol counts. The math model wraps cheat symbols with it.
        /// </summary>
        public const int SYMBOL_A = 1;
        public const int SYMBOL_B = 2;
        public const int SYMBOL_C = 3;
        public const int SYMBOL_D = 4;
        public const int SYMBOL_E = 5;
        public const int SYMBOL_F = 6;
        public const int SYMBOL_G = 7;
        public const int SYMBOL_H = 8;
        public const int SYMBOL_I = 9;
        public const int SYMBOL_J = 10;
        public const int SYMBOL_SCATTER = 11;
        public const int SYMBOL_COUNT = 12;

        public const int ROYAL_SYMBOL_COUNT = 4;

        public const int BANGUP_COUNT = 3;

        //BONUS GAME
        public const int BONUS_PICKEM_TRANS_IN = 0;
        /// <summary>
        /// Bonus states form one sequence from 0 to 6.
        /// </summary>
        public const int BONUS_PICKEM = 1;
        public const int BONUS_FS_TRANS_IN = 2;
        public const int BONUS_FREE_SPINS = 3;
        public const int BONUS_RETRIGGER = 4;
        public const int BONUS_FS_TRANS_OUT = 5;
        public const int BONUS_FS_PAYOUT = 6;

        /// <summary>
        /// Each substate group restarts at 0, so a substate number only means something together
        /// with its bonus state; the retrigger group runs 0 to 6.
        /// </summary>
        public const int BONUS_SUBSTATE_RETRIG_TRANSIN = 0;
        public const int BONUS_SUBSTATE_RETRIG_PICKONE_TRANSIN = 1;
        public const int BONUS_SUBSTATE_RETRIG_ENABLE_BUTTONS = 2;
        public const int BONUS_SUBSTATE_BUTTON_CLICK_WAITING_STATE = 3;
        public const int BONUS_SUBSTATE_RETRIG_TRANSOUT = 4;
        public const int BONUS_SUBSTATE_RETRIG_RESET = 5;
        public const int BONUS_SUBSTATE_RETRIG_CHECKOUT = 6;
        /// <summary>
        /// Pick-one substates run 0 to 8 and share the numbers 2 and 3 with the retrigger group's
        /// button-enable and waiting steps.
        /// </summary>
        public const int PICK_ONE_SUBSTATE_OPEN_DOORS = 0;
        public const int PICK_ONE_SUBSTATE_SHOW_AWARD_ANIM = 1;
        public const int PICK_ONE_SUBSTATE_ENABLE_BUTTONS = 2;
        public const int PICK_ONE_SUBSTATE_BUTTON_CLICK_WAITING_STATE = 3;
        public const int PICK_ONE_SUBSTATE_FS_AWARD_ANIM = 4;
        public const int PICK_ONE_SUBSTATE_FS_WIN_COUNTUP = 5;
        public const int PICK_ONE_SUBSTATE_DOOR_CLOSE_ANIM = 6;
        public const int PICK_ONE_SUBSTATE_TRANS_OUT = 7;
        public const int PICK_ONE_SUBSTATE_CHECKOUT = 8;

        /// <summary>
        /// Free-spin substates run 0 to 5.
        /// </summary>
        public const int FS_SUBSTATE_LOAD_FS_REELSET = 0;
        public const int FS_SUBSTATE_TRANSIN_CHECKOUT = 1;
        public const int FS_SUBSTATE_TRANSOUT_TALLY_COUNT_UP = 2;
        public const int FS_SUBSTATE_TRANSOUT_BUTTERFLY = 3;
        public const int FS_SUBSTATE_TRANSOUT_CALIBRATE_NORMAL_SPINS = 4;
        public const int FS_SUBSTATE_TRANSOUT_CHECKOUT = 5;

        //Animation Attach Layer Indeces
        public const int LAYERS_BG_Sym_Dragon_Wild_Animation_Comp01_ATTACH_BGDragonParticle = 12;
        /// <summary>
        /// Layer indices are positions inside a named composition, not one shared sequence, so
        /// values repeat across compositions (several are 3, 4 or 6). None is derived from another,
        /// so a change to one composition's layers means editing its constants by hand.
        /// </summary>
        public const int LAYERS_BG_Sym_Butterfly_Scatterpay_Animation01_Comp01_ATTACH_BGscttaerpayParticle = 4;
        public const int LAYERS_BG_Sym_Coins_Animation_Comp01_ATTACH_BGCoinsParticle = 4;
        public const int LAYERS_BG_Sym_Fan_Animation_Comp01_ATTACH_BGFanParticle = 3;
        public const int LAYERS_BG_Sym_Flowers_Animation_Colour_Flower_ATTACH_BGColorflowerParticle = 6;
        public const int LAYERS_BG_Sym_Flowers_Animation_White_Flower_ATTACH_BGWhiteflowerParticle = 6;
        public const int LAYERS_BG_Sym_knocker_Animation_Comp01_ATTACH_BGKnockerParticle = 15;
        public const int LAYERS_BG_Sym_Tree_Animation_Comp01_ATTACH_BGTreeParticle = 8;
        public const int LAYERS_FG_Sym_Butterfly_Scatterpay_Animation_Comp01_ATTACH_FGscttaerpayParticle = 11;
        public const int LAYERS_FG_Sym_Coins_Animation_Comp01_ATTACH_FGCoinsParticle = 5;
        public const int LAYERS_FG_Sym_Dragon_Wild_Animation_Comp01_ATTACH_FGDragonParticle = 12;
        public const int LAYERS_FG_Sym_Fan_Animation_Comp01_ATTACH_FGFanParticle = 5;
        public const int LAYERS_FG_Sym_knocker_Animation_Comp01_ATTACH_FGKnockerParticle = 16;
        public const int LAYERS_FS_Sym_Flowers_Animation_Colour_Flower_ATTACH_FGColorflowerParticle = 6;
        public const int LAYERS_FS_Sym_Flowers_Animation_FSWhite_Flower_ATTACH_FGWhiteflowerParticle = 5;
        public const int LAYERS_FG_Sym_Tree_Animation_Comp01_ATTACH_BGTreeParticle = 3;
        public const int LAYERS_BG_Sym_Royals_Animation_BG_Sym_Royals_ATTACH_BG_Sym_Royals = 4;
        public const int LAYERS_BG_Sym_Royals_Animation_BG_Sym_Royals_ATTACH_BGSYM_Royals_Particle = 3;
        public const int LAYERS_FG_Sym_Royals_Animation_BG_Sym_Royals_ATTACH_FG_Sym_Royals = 4;
        public const int LAYERS_FG_Sym_Royals_Animation_BG_Sym_Royals_ATTACH_FGSYM_Royals_Particle = 3;
        public const int LAYERS_Payline_Tally_Animation_Comp01_Attach_TallyFont = 1;
        /// <summary>
        /// The intro composition's tally font, particle and shine sit at 8, 9 and 13.
        /// </summary>
        public const int LAYERS_BigWin_Text_BigWinner_Intro_Attach_TallyFont = 8;
        public const int LAYERS_BigWin_Text_BigWinner_Intro_ATTACH_BigWinParticle = 9; 
        public const int LAYERS_BigWin_Text_BigWinner_Intro_ATTACH_BigWinShine = 13;
        /// <summary>
        /// The two butterfly particle layers are 0 and 1.
        /// </summary>
        public const int LAYERS_BigWin_Butterfly_animation_BigWin_ATTACH_BlueButterfly_Particle = 0;
        public const int LAYERS_BigWin_Butterfly_animation_BigWin_ATTACH_RedButterfly_Particle = 1;

        /// <summary>
        /// Jewelry box attach layers 01 to 04 are consecutive, 5 to 8.
        /// </summary>
        public const int LAYERS_PickOneDoor_v01_PickonedoorAnimation_Intro_Attach_JewelryBox01 = 5;
        public const int LAYERS_PickOneDoor_v01_PickonedoorAnimation_Intro_Attach_JewelryBox02 = 6;
        public const int LAYERS_PickOneDoor_v01_PickonedoorAnimation_Intro_Attach_JewelryBox03 = 7;
        public const int LAYERS_PickOneDoor_v01_PickonedoorAnimation_Intro_Attach_JewelryBox04 = 8;

        public const int LAYERS_PickOneDoor_v01_JewelryBoxDoor_Intro_Attach_TallyFont = 4;
        /// <summary>
        /// Door layers run in descending door number: 09, 05 and 01 at 5, 6 and 7.
        /// </summary>
        public const int LAYERS_PickOneDoor_v01_JewelryBoxDoor_Intro_JewelryBoxDoor09 = 5;
        public const int LAYERS_PickOneDoor_v01_JewelryBoxDoor_Intro_JewelryBoxDoor05 = 6;
        public const int LAYERS_PickOneDoor_v01_JewelryBoxDoor_Intro_JewelryBoxDoor01 = 7;

        public const int LAYERS_PickOneDoor_v01_JewelryBoxFadeIn_Attach_TallyFont = 1;
        public const int LAYERS_Preciousjade_PickOne_Animation_Comp01_ATTACH_PickoneParticle = 8;
        public const int LAYERS_Preciousjade_FS_Win_Comp01_Attach_TallyFont = 9;
        public const int LAYERS_Preciousjade_FS_Win_Comp01_ATTACH_FSWinParticle = 10;
        public const int LAYERS_Preciousjade_FS_Credits_Comp01_Attach_TallyFont = 7;
        public const int LAYERS_Preciousjade_FS_Credits_Comp01_ATTACH_FSCreditParticle = 8;

        /// <summary>
        /// Coordinate slots form one sequence from 0 to 12. Reels 1 to 5 sit at 3 to 7, and the
        /// jewelry box doors are listed 04 down to 01 at 9 to 12.
        /// </summary>
        public const int COORDS_CenterScreen = 0;
        public const int COORDS_BKg = 1;
        public const int COORDS_Gamewindow = 2;
        public const int COORDS_Reel01 = 3;
        public const int COORDS_Reel02 = 4;
        public const int COORDS_Reel03 = 5;
        public const int COORDS_Reel04 = 6;
        public const int COORDS_Reel05 = 7;
        public const int COORDS_Symbol = 8;
        public const int COORDS_JewelryBoxDoor04 = 9;
        public const int COORDS_JewelryBoxDoor03 = 10;
        public const int COORDS_JewelryBoxDoor02 = 11;
        public const int COORDS_JewelryBoxDoor01 = 12;
        /// <summary>
        /// One past the last coordinate slot, so 13 slots in all.
        /// </summary>
        public const int COORDS_COUNT = 13;

        #endregion
    }
}
