/*
 * Fills the shared fields of a BonusInformation before a bonus or free-spins round uses it. Both
 * public methods go through CreateGeneric, which sets the ID, the two timings and the BONUS task
 * type. The free-spins variant then overwrites the task type and sets several display and payout
 * flags.
 */
namespace RENNOTIA.Foundation.Slot
{
    //helper class with static calls used to fill all common peices in the BonusInformation
    public static class BonusInformationFactory
    {
        /// <summary>
        /// Static, so one value is shared by every caller; while it is true both timings become 5.0
        /// whatever arguments are passed.
        /// </summary>
        public static bool bInstaSpinsEnabled = false;

        public static void CreateGenericInfo(BonusInformation bInfo, int iUniqueID, float fTimeToShowTriggered = 0.0f, float fTimeToTransOut = 0.0f)
        {
            CreateGeneric(bInfo, iUniqueID, fTimeToShowTriggered, fTimeToTransOut);
        }

        public static void CreateGenericFreeSpinsInfo(BonusInformation bInfo, int iUniqueID, float fTimeToShowTriggered = 0.0f, float fTimeToTransOut = 0.0f)
        {
            // This call must come first, because it sets eTaskType to BONUS and the next line
            // replaces that with FREE_SPINS.
            CreateGeneric(bInfo, iUniqueID, fTimeToShowTriggered, fTimeToTransOut);

            //default adjustments
            bInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            bInfo.m_bUsePayoutTaskQueue = true;
            bInfo.bNeedsToShowPaylineInfo = true;
            bInfo.bNeedToShowTriggeredText = false;
            bInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
        }

        private static void CreateGeneric(BonusInformation bInfo, int iUniqueID, float fTimeToShowTriggered, float fTimeToTransOut)
        {
            bInfo.iUniqueID = iUniqueID;
            bInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5.0f : fTimeToShowTriggered;
            bInfo.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 5.0f : fTimeToTransOut;
            bInfo.eTaskType = BonusRoundTasks.BONUS;
        }
    }
}
