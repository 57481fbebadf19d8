/*
 * Holds integer constants shared by the Silver Sword classes: symbol IDs, board size, a layer ID
 * and coordinate IDs. The symbol IDs follow the order of the name lists and per-symbol arrays in
 * SilverSwordAssetMap, so ID 0 is the wild and ID 10 is the bonus sword.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Session.AutoSpin;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Common.View;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Dashboard.View.Components.Buttons;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Dashboard.View.Components.Buttons.Scripts;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Dashboard.View.Components.CTAReward;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Persistent.GlobalMetering.View.Deposits;
using RENNOTIA.Foundation.Slot.Hydra.Shell.GlobalData.View;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Persistent.GlobalMetering.Scripts;
using RENNOTIA.Foundation.Slot.Hydra.Shell.ReelSlot.View;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Splash.View;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Dashboard.View;
using RENNOTIA.Foundation.Slot.Hydra.Shell.Session.AutoSpin.View;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.SilverSword
{
    public class SilverSwordSlotEnums
    {
        #region Enums
        #region Meter Enums

        #endregion

        #region Symbol Enums
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_A_Guy = 1;
        public const int SYMBOL_B_Woman = 2;
        public const int SYMBOL_C_Horse = 3;
        public const int SYMBOL_D_Cat = 4;
        public const int SYMBOL_E_Helmet = 5;
        public const int SYMBOL_F_Potion = 6;
        public const int SYMBOL_G_Shield = 7;
        public const int SYMBOL_H_Hammer = 8;
        public const int SYMBOL_J_Horn = 9;
        public const int SYMBOL_BONUS_Sword = 10;
        /// <summary>
        /// At 11, this ID is one past the last symbol position, since SYMBOL_COUNT is 11, so it
        /// does not index the 11-entry symbol arrays.
        /// </summary>
        public const int SYMBOL_BONUS_FS_Sword = 11;
        #endregion

        #region Animations

        #endregion

        #region Board Enums

        #endregion

        #region Layer Enums

        #endregion

        /// <summary>
        /// 5 reels by 3 rows gives 15 symbol positions on the board.
        /// </summary>
        public const int NUM_OF_REELS = 5;
        public const int NUM_OF_ROWS = 3;
        /// <summary>
        /// Equals the size of each per-symbol array and name list in SilverSwordAssetMap.
        /// </summary>
        public const int SYMBOL_COUNT = 11;

        #endregion


        #region Enums
        #region Layer Enums
        public const int ATTACH_REEL_SPARK_TRAIL_LAYER_ID = 0;
        #endregion

        #region Coord IDs
        /// <summary>
        /// Coordinate IDs run from 0 to 27 without gaps. The free-game reel rectangles are numbered
        /// in reverse, so reel 04 has ID 0 and reel 00 has ID 4.
        /// </summary>
        public const int COORDS_FG_Reel_RectCut_04 = 0;
        public const int COORDS_FG_Reel_RectCut_03 = 1;
        public const int COORDS_FG_Reel_RectCut_02 = 2;
        public const int COORDS_FG_Reel_RectCut_01 = 3;
        public const int COORDS_FG_Reel_RectCut_00 = 4;
        public const int COORDS_FG_Reel_Rect_04 = 5;
        public const int COORDS_FG_Reel_Rect_03 = 6;
        public const int COORDS_FG_Reel_Rect_02 = 7;
        public const int COORDS_FG_Reel_Rect_01 = 8;
        public const int COORDS_FG_Reel_Rect_00 = 9;
        public const int COORDS_FG_Frame_Rect = 10;
        public const int COORDS_FG_INF_Rect = 11;
        public const int COORDS_FG_SYM_Rect = 12;
        public const int COORDS_CreditsWonTally_Rect = 13;
        public const int COORDS_BG_INF_Rect = 14;
        public const int COORDS_BG_SYM_Rect = 15;
        public const int COORDS_BG_SYM_RectMini = 16;
        public const int COORDS_TRN_DoorSpin_00 = 17;
        public const int COORDS_TRN_DoorSpin_01 = 18;
        public const int COORDS_TRN_DoorSpin_02 = 19;
        public const int COORDS_TRN_DoorSpin_03 = 20;
        public const int COORDS_FSA_PressToStart = 21;
        public const int COORDS_FSA_Tally_Rect = 22;
        public const int COORDS_FG_Tally_Rect = 23;
        public const int COORDS_FG_Retrigger10 = 24;
        public const int COORDS_TRN_DoorLanding = 25;
        public const int COORDS_CELEBRATION_COINS_POSITION = 26;
        public const int COORDS_GameWindow = 27;
        /// <summary>
        /// Equals the number of coordinate IDs above, so adding an ID means raising this count.
        /// </summary>
        public const int COORDS_COUNT = 28;
        #endregion

        #endregion
    }
}
