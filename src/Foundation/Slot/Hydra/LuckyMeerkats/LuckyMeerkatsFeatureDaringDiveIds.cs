namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
    public partial class LuckyMeerkatsFeatureDaringDive : LuckyMeerkatsFeature
    {
        /// <summary>
        /// Indexes of the eight dive compositions (LuckyMeerkatsAssetMap.pAEComp_DaringDive), by
        /// the composition each step plays: the meerkat appears for the intro, the title overlay
        /// carries the voiceover, the judges appear over the run-up, the two dives are 4 and 5
        /// (the one drawn at random), the judges grade and leave with their three grades, and the
        /// tally splash closes the feature.
        /// </summary>
        private enum DAIVING_AEC
        {
            DRIVE_ANTICIPATION = 0,	// DD_Bonus_JudgesAppear
            DIVE_JUDGE = 1,			// DD_Bonus_JudgesGrading
            WINNER = 2,				// DD_Bonus_Judges_Disappear
            INTRO = 3,				// DD_Bonus_MeerkatAppears
            SPLASH_CRIT = 4,		// DD_Bonus_MeerkatDive_01
            WATER_CRIT = 5,			// DD_Bonus_MeerkatDive_02
            WINNING_SPLASH = 6,		// DD_Bonus_Tally
            VO_INTRO = 7			// DD_Title_Overlay
        }
    }
}
