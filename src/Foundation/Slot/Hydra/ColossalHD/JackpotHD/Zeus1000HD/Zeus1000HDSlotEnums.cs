/*
 * Holds the integer ids that the slot's reels, assets and math share: the upgrade reel set index,
 * symbol ids, reel kinds, counts, info text states, Super Zeus award frames, fist slots and
 * coordinate slots. Colossal symbol ids are the main ids shifted by MAIN_SYMBOL_COUNT (14), with
 * two extra colossal wild ids after them. SYMBOL_COUNT_TOTAL is therefore 14 + 16 = 30, which
 * sizes the symbol tile map array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.JackpotHD.Zeus1000HD
{
    /// <summary>
    /// Zeus slot reel enumeration bits.
    /// </summary>
    public class Zeus1000HDSlotEnums
    {
        /// <summary>
        /// This has the same value as the math model's REEL_SET_UPGRADE and the position of Upgrade
        /// in its reel-set list.
        /// </summary>
        public const int REEL_SET_UPGRADE = (2);

        // average column colossal
        public const int MAIN_SYMBOL_WILD = (0);
        public const int MAIN_SYMBOL_A_ZEUS = (1);
        public const int MAIN_SYMBOL_B_THRONE = (2);
        public const int MAIN_SYMBOL_C_PEGASUS = (3);
        public const int MAIN_SYMBOL_D_CHARIOT = (4);
        public const int MAIN_SYMBOL_E_HELMET = (5);
        public const int MAIN_SYMBOL_F_VASE = (6);
        public const int MAIN_SYMBOL_G_ACE = (7);
        public const int MAIN_SYMBOL_H_KING = (8);
        public const int MAIN_SYMBOL_I_QUEEN = (9);
        public const int MAIN_SYMBOL_J_JACK = (10);
        /// <summary>
        /// FindStopWithFullReelZeus counts 11 the same as 1 when it looks for a Zeus run. Ids 11–13
        /// use transparent textures in the asset map.
        /// </summary>
        public const int MAIN_SYMBOL_ZEUS_ADDED = (11);
        public const int MAIN_SYMBOL_BONUS_1 = (12);
        public const int MAIN_SYMBOL_BONUS_2 = (13);
        public const int MAIN_SYMBOL_COUNT = (14);

        /// <summary>
        /// Each colossal id is the main id plus 14; for example, COLOSSAL_SYMBOL_A_ZEUS is 15.
        /// </summary>
        public const int COLOSSAL_SYMBOL_WILD = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_WILD);
        public const int COLOSSAL_SYMBOL_A_ZEUS = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_A_ZEUS);
        public const int COLOSSAL_SYMBOL_B_THRONE = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_B_THRONE);
        public const int COLOSSAL_SYMBOL_C_PEGASUS = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_C_PEGASUS);
        public const int COLOSSAL_SYMBOL_D_CHARIOT = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_D_CHARIOT);
        public const int COLOSSAL_SYMBOL_E_HELMET = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_E_HELMET);
        public const int COLOSSAL_SYMBOL_F_VASE = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_F_VASE);
        public const int COLOSSAL_SYMBOL_G_ACE = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_G_ACE);
        public const int COLOSSAL_SYMBOL_H_KING = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_H_KING);
        public const int COLOSSAL_SYMBOL_I_QUEEN = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_I_QUEEN);
        public const int COLOSSAL_SYMBOL_J_JACK = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_J_JACK);
        public const int COLOSSAL_SYMBOL_ZEUS_ADDED = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_ZEUS_ADDED);
        public const int COLOSSAL_SYMBOL_BONUS_1 = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_BONUS_1);
        public const int COLOSSAL_SYMBOL_BONUS_2 = (MAIN_SYMBOL_COUNT + MAIN_SYMBOL_BONUS_2);
        /// <summary>
        /// These are 28 and 29, just past the mirrored range, and they index the static fist wild
        /// top and bottom textures.
        /// </summary>
        public const int COLOSSAL_SYMBOL_BONUS_1_WILD = (COLOSSAL_SYMBOL_BONUS_2 + 1);
        public const int COLOSSAL_SYMBOL_BONUS_2_WILD = (COLOSSAL_SYMBOL_BONUS_2 + 2);

        /// <summary>
        /// This evaluates to 30. A C# constant may refer to COLOSSAL_SYMBOL_COUNT even though it is
        /// declared below.
        /// </summary>
        public const int SYMBOL_COUNT_TOTAL = (MAIN_SYMBOL_COUNT + COLOSSAL_SYMBOL_COUNT);

        /// <summary>
        /// This is the 14 mirrored ids plus the two extra wild ids.
        /// </summary>
        public const int COLOSSAL_SYMBOL_COUNT = 16;

        // reels
        public const int REEL_MAIN = 0;
        public const int REEL_COLOSSAL = 1;

        // info text
        public const int NUM_OF_INFOTEXTS = 4;
        /// <summary>
        /// Sizes the AE paytable array, which is filled at indices 0–6.
        /// </summary>
        public const int NUM_OF_PAYCHARTS = 7;

        // Big bonuses
        public const int BONUS_SUPER_ZEUS = (80);

        // bonus samples
        public const int MAX_BONUS_SAMPLES = (6);

        public const int INFO_TEXT_HIDDEN = 0;
        public const int INFO_TEXT_SETTOSHOW = 1;
        public const int INFO_TEXT_VISIBLE = 2;

        public const int NUM_OF_SUPER_ZEUS_REELS = 9;

        // super zeus bonus frames awarded
        public const int SUPER_ZEUS_AWARDED_000 = (0);
        /// <summary>
        /// These are consecutive frame indices following 000, eight in all from 0 to 7.
        /// </summary>
        public const int SUPER_ZEUS_AWARDED_400 = (1);
        public const int SUPER_ZEUS_AWARDED_500 = (2);
        public const int SUPER_ZEUS_AWARDED_600 = (3);
        public const int SUPER_ZEUS_AWARDED_700 = (4);
        public const int SUPER_ZEUS_AWARDED_800 = (5);
        public const int SUPER_ZEUS_AWARDED_900 = (6);
        public const int SUPER_ZEUS_AWARDED_1000 = (7);

        // indexes for the fists
        public const int FIST_TOP_MAIN = (0);
        public const int FIST_BOT_MAIN = (1);
        public const int FIST_TOP_COL = (2);
        /// <summary>
        /// These four values index aeComp_Fists, whose length is 4.
        /// </summary>
        public const int FIST_BOT_COL = (3);

        // -------- COORDS
        // for populating the id map... speeds it up a lot
        public const int COORDS_ColReel1 = (0);
        /// <summary>
        /// Consecutive ids from 0 to 20, used as slots in the coord id map.
        /// </summary>
        public const int COORDS_ColReel2 = (1);
        public const int COORDS_ColReel3 = (2);
        public const int COORDS_ColReel4 = (3);
        public const int COORDS_ColReel5 = (4);
        public const int COORDS_gameWindow = (5);
        public const int COORDS_Coord_PLT_XX = (6); // reelplate, either free or normal reel plates
        public const int COORDS_Coord_MainReelFrame = (7);
        public const int COORDS_Coord_ColossalReelFrame = (8);
        public const int COORDS_Coord_CEL_BG_Winstack = (9);
        public const int COORDS_Coord_CEL_INF_text = (10);
        public const int COORDS_Coord_Counter_Tally = (11);
        public const int COORDS_Coord_Counter_Tally_Numbers = (12);
        public const int COORDS_Coord_Counter_Tally_Face = (13);
        public const int COORDS_Coord_SYM_BG = (14);
        public const int COORDS_Coord_SYM_Col = (15);
        public const int COORDS_Coord_CEL_BigWin = (16);
        public const int COORDS_Coord_SYM_FistMainWhole = (17);
        public const int COORDS_Coord_SYM_FistColossalWhole = (18);
        public const int COORDS_Coord_SYM_FistColossalHalf = (19);
        public const int COORDS_Coord_SYM_FistMainHalf = (20);

        /// <summary>
        /// This is one past the highest id, COORDS_Coord_SYM_FistMainHalf (20). A new coord takes
        /// the next id, and this count must be raised with it.
        /// </summary>
        public const int COORDS_COUNT = (21); // make sure the count is always right!

    }
}
