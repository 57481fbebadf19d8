using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD
{
    public class HydraMoneyBurstSlotEnumsHD
    {
        //Reel Sets
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_FREE_LOCKED = 2;
        public const int REEL_SET_COUNT = 3;

        //Num Reels
        public const int NUM_REELS = 5;

        //Reel Stops
        public const float REEL_STOP_TIME = 0.000f;

        //BONUS ENUMS
        public const int BONUS_BIGWIN_ANIMATION = 91;
        public const int BONUS_FREE_SPINS = 92;
        public const int BONUS_TRANS_IN_A = 93;
        public const int BONUS_TRANS_IN_B = 94;
        public const int BONUS_TRANS_OUT = 95;
        public const int BONUS_RETRIGGER = 96;
        public const int BONUS_TALLY = 97;

        //ASSET MAP COORD PLATES
        public const int COORDS_PLT_BG_ReelFrame_NonAlpha_B = 0;
        public const int COORDS_PLT_FS_ReelFrame_NonAlpha_B = 1;
        public const int COORDS_PLT_BG_ReelFrame_NonAlpha_A = 2;
        public const int COORDS_PLT_FS_ReelFrame_NonAlpha_A = 3;
        public const int COORDS_PLT_BG_ReelFrame_Alpha_D = 4;
        public const int COORDS_PLT_FS_ReelFrame_Alpha_D = 5;
        public const int COORDS_PLT_BG_ReelFrame_Alpha_C = 6;
        public const int COORDS_PLT_FS_ReelFrame_Alpha_C = 7;
        public const int COORDS_PLT_BG_ReelFrame_Alpha_B = 8;
        public const int COORDS_PLT_FS_ReelFrame_Alpha_B = 9;
        public const int COORDS_PLT_BG_ReelFrame_Alpha_A = 10;
        public const int COORDS_PLT_FS_ReelFrame_Alpha_A = 11;

        //ASSET MAP COORD FRAMES
        //Reel - Banner - From Bot - Layer One
        public const int COORDS_FRM_XX_BurstBars_L0 = 12;

        //Reel - Game Area Frame - Background - Layer One
        public const int COORDS_FRM_BG_Teeth_L1 = 13;

        //Reel - Game Area Frame - Freespins - Layer One
        public const int COORDS_FRM_FS_Teeth_L1 = 14;

        //Screen - Logo White
        public const int COORDS_INF_XX_LogoWhite = 15;

        //Screen - Logo Red
        public const int COORDS_INF_XX_LogoRed = 16;

        //Screen - Bonus Reels In Play
        public const int COORDS_INF_XX_BonusReelsInPlay= 17;

        //Screen - Reels
        public const int COORDS_FRM_XX_Reel_3 = 18;
        public const int COORDS_FRM_XX_Reel_4 = 19;
        public const int COORDS_FRM_XX_Reel_5 = 20;
        public const int COORDS_FRM_XX_Reel_2A = 21;
        public const int COORDS_FRM_XX_Reel_2B = 22;
        public const int COORDS_FRM_XX_Reel_1A = 23;
        public const int COORDS_FRM_XX_Reel_1B = 24;

        //Numbers
        public const int COORDS_CEL_XX_Tally_FontRect = 25;

        //Transitions
        //Reel - FreeGames
        public const int COORDS_TRN_XX_FreeGames_Rect = 26;
        public const int COORDS_TRN_XX_FreeGames_FontRect = 27;

        //Count... Always keep it last
        public const int COORDS_COUNT = 28;
      

        // Hydra Money Burst Comp defs
        public const int NOT_TRIGGERED = 0x0;
        public const int SUBREELS_TRIGGERED = 0x1;
        public const int THREE_SYMBOLS_TRIGGERED = 0x2;
        public const int SUBREELS_AND_SYMBOLS_TRIGGERED = 0x3;

    }
}
