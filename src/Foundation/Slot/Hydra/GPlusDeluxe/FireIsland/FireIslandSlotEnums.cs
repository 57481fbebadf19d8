using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland
{
    public class FireIslandSlotEnums
    {
        //Symbols
        public const int NUM_REELS = 5;

        public const float STANDARD_FRAMERATE = 30.0f;

        public const int SYMBOL_WILD = 0;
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
        public const int SYMBOL_K = 11;
        public const int SYMBOL_L = 12;
        public const int SYMBOL_GREENBONUS = 13;
        public const int SYMBOL_REDBONUS = 14;
        public const int SYMBOL_COUNT = 15;
        public const int REELS_COUNT = 5;

        // COORDINATES
        public const int COORDS_GameScreen = 0;
        public const int COORDS_GameWindow = 1;
        public const int COORDS_ReelFrame = 2;
        public const int COORDS_ReelSetPosition = 3;
        /// <summary>
        /// Reel coordinates are stored in reverse, so reel 5 has the lowest index.
        /// </summary>
        public const int COORDS_Reel_5 = 4;
        public const int COORDS_Reel_4 = 5;
        public const int COORDS_Reel_3 = 6;
        public const int COORDS_Reel_2 = 7;
        public const int COORDS_Reel_1 = 8;
        public const int COORDS_SymbolSize = 9;
        public const int COORDS_Help = 10;
        public const int COORDS_COUNT = 11;

        //Bonus
        public const int BONUS_TRIGGER = 90; //Counter to trigger animation
        /// <summary>
        /// In the same units as the timer that uses it.
        /// </summary>
        public const int BONUS_DELAY_DUMMY = 972; // Time to look at the anticipating bonus symbols before playing bonus animations

        #region PLAYITEMS

        // ATTACH POINTS
        // Bonus 
        public const int LAYERS_Sym_GreenBonus_ATTACH_GreenBonus_4 = 4;
        #endregion

        #region BONUS SYMBOL 

        // LAYERS
        public const int LAYERS_Sym_WildBG_ATTACH_WildParticle_1 = 1;      // Layer containing wild particle, swapped in during symbol animations

        #endregion

        #region RED BONUS SYMBOL 

        // Layers
        public const int LAYERS_Sym_RedBonus_ATTACH_RedBonus_1 = 1;      // Layer containing red particle, swapped in during symbol animations

        #endregion
        #region FREESPINMULTIPLIER

        // Attachments
        public const int LAYERS_BG_FreeSpinMlti_ATTACH_FreeSpinCount_1 = 1;        // Layer containing the particle for free spin count, swap in particle font (null, updated)
        public const int LAYERS_BG_FreeSpinMlti_ATTACH_FreeSpinMlti_2 = 2;    
        #endregion

    }
}
