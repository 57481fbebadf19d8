/*
 * Provides empty virtual hooks for slot celebrations: event listener setup, per-frame update and
 * drawing, payout timing and slot event handling. Every method does nothing here, so all behaviour
 * comes from subclasses that override them.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotCelebrationsManager
    {
        public SlotCelebrationsManager()
        {
        }

        public virtual void AddSlotEventListeners()
        {
        }

        public virtual void RemoveSlotEventListeners()
        {
        }

        public virtual void Update()
        {
        }
        public virtual void Draw()
        {
        }
        public virtual void DrawMainAreaCelebrations()
        {
        }

        public virtual void DrawWinMeterCelebrations()
        {
        }

        public virtual void SetPayoutDurationInfo(float fDuration, long iStartValue, long iWinValue, long totalBet)
        {
        }

        public virtual void HandleSlotEvent(SlotEvent e)
        {
        }

        /// <summary>
        /// Receives the outcome of a paid spin; the base class ignores every argument.
        /// </summary>
        public virtual void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {

        }

        public virtual void StopWinMeterCelebrations()
        {

        }
    }

}
