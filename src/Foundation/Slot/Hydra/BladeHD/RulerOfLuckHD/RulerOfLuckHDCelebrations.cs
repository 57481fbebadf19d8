/*
 * Extends the HD slot celebrations so the big-win count-up text can show an extra amount on top of
 * the accumulated win. UpdateBigWinOffset stores that amount, and UpdateWinAmount adds it to the
 * displayed text from celebration level 2 upward.
 */
using UnityEngine;
using UnityEngine.UI;
using P31.DOTweening;
using P31.Debug;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.RulerOfLuckHD
{
    public class RulerOfLuckHDCelebrations : HydraBladeSlotCelebrationsHD
    {
        /// <summary>
        /// Added only to the displayed count-up, not to the accumulator; it stays in effect until
        /// UpdateBigWinOffset sets another value, and 0 removes it.
        /// </summary>
        private long i64SpoofOffset;

        public RulerOfLuckHDCelebrations(bool showingCash, bool countupFreeSpinsInstantly) :
            base(showingCash, countupFreeSpinsInstantly)
        {
        }

        override protected void UpdateWinAmount()
        {
            // Update WinAmount animation every frame.
            base.UpdateWinAmount();
            if (iCurrentCelebrationLevel >= 2)
            {
                if (pSprite_BigWinCountupText != null)
                {
                    pSprite_BigWinCountupText.SetText(
                        PhantomSlotUtil.GetCreditsString(m_Accumulator_winAmount.GetCurrentValue() + i64SpoofOffset,
                            SlotMachineDenominations.PENNY,
                            m_bShowWinAsCash,
                            false, (m_iBetPerLine < 100L),
                            m_iBetPerLine));
                }
            }
        }

        public void UpdateBigWinOffset(long number)
        {
            i64SpoofOffset = number;
        }
    }
}
