/*
 * Sets the length of the win count-up from how many times the total bet the win is. It picks one
 * of twenty bang-up levels, a matching big-win coin sample and the pause before elevating. It also
 * sets the free-spin music volume and picks which paying-out sound the base class plays.
 * PlayPayingOutSound reads the iBangupIndex left by the last GetCountupDuration call.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class DancingInRioHDCelebrations : HydraBladeSlotCelebrationsHD
    {
        public DancingInRioHDCelebrations(bool bShowingCash, bool countupFreeSpinsInstantly)
            : base(bShowingCash, countupFreeSpinsInstantly)
        { //Constructor

        } //Constructor

        #region Counting
        /// <summary>
        /// Called by totalCountToFinalWin, it should always be updated to match game's bang up settings
        /// </summary>
        /// <returns></returns>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            //create derivative since we'll be comparing total win amount to multiples of the denomination
            long multi = totalWinAmount / GetTotalBetAmount();
            float duration = 0;
            // A pending instant flag is used up once and returns 0 before any level is picked, so
            // iBangupIndex and fBigWinPauseBeforeElevatingTime keep their previous values.
            if (this.bShouldNextCountupBeInstant)
            {
                this.bShouldNextCountupBeInstant = false;
                return 0;
            }
            // Thresholds are strict and checked from the highest down, on a whole-number multiple.
            // A win of 1250 on a total bet of 100 gives 12, because integer division drops the .5.
            // That fails multi > 12 and passes multi > 10, giving level 9 and a duration of 8950.
            // Any multiple of 3 or less, zero included, lands on level 1.
            if (multi > 300)
            {
                //super
                this.iBangupIndex = 20;
            }
            else if (multi > 200)
            {
                //super
                this.iBangupIndex = 19;
            }
            else if (multi > 150)
            {
                //super
                this.iBangupIndex = 18;
            }
            else if (multi > 100)
            {
                //biggun
                this.iBangupIndex = 17;
            }
            else if (multi > 75)
            {
                //bigun
                this.iBangupIndex = 16;
            }
            else if (multi > 50)
            {
                this.iBangupIndex = 15;
            }
            else if (multi > 40)
            {
                this.iBangupIndex = 14;
            }
            else if (multi > 30)
            {
                this.iBangupIndex = 13;
            }
            else if (multi > 20)
            {
                this.iBangupIndex = 12;
            }
            else if (multi > 15)
            {
                this.iBangupIndex = 11;
            }
            else if (multi > 12)
            {
                this.iBangupIndex = 10;
            }
            else if (multi > 10)
            {
                this.iBangupIndex = 9;
            }
            else if (multi > 9)
            {
                this.iBangupIndex = 8;
            }
            else if (multi > 8)
            {
                this.iBangupIndex = 7;
            }
            else if (multi > 7)
            {
                this.iBangupIndex = 6;
            }
            else if (multi > 6)
            {
                this.iBangupIndex = 5;
            }
            else if (multi > 5)
            {
                this.iBangupIndex = 4;
            }
            else if (multi > 4)
            {
                this.iBangupIndex = 3;
            }
            else if (multi > 3)
            {
                this.iBangupIndex = 2;
            }
            else
            {
                //just get the set seconds for this setup
                this.iBangupIndex = 1;
            }

            // Swaps the coin sample by level band: 12 to 14 big, 15 and 16 super, 17 and up mega.
            // Each swap is skipped when its sample is null, and below 12 pSample_BigWinCoins is
            // left as it was.
            if (pSample_BigWin != null && iBangupIndex >= 12 && iBangupIndex < 15)
                pSample_BigWinCoins = pSample_BigWin;
            if (pSample_SuperBigWin != null && iBangupIndex >= 15 && iBangupIndex < 17)
                pSample_BigWinCoins = pSample_SuperBigWin;
            if (pSample_MegaBigWin != null && iBangupIndex >= 17)
                pSample_BigWinCoins = pSample_MegaBigWin;

            //based on the index, set the duration of the win
            switch (this.iBangupIndex)
            {
                #region bang up
                // The chain above always sets a level from 1 to 20; case 0 and default share the
                // level 1 duration.
                case 0:
                default:
                    duration = 1327;
                    break;
                case 1:
                    duration = 1327;
                    break;
                case 2:
                    duration = 2255;
                    break;
                case 3:
                    duration = 3189;
                    break;
                case 4:
                    duration = 4400;
                    break;
                case 5:
                    duration = 4934;
                    break;
                case 6:
                    duration = 5603;
                    break;
                case 7:
                    duration = 6541;
                    break;
                case 8:
                    duration = 7612;
                    break;
                case 9:
                    duration = 8950;
                    break;

                case 10:
                    duration = 9755;
                    break;
                case 11:
                    duration = 11570;
                    break;
                case 12:
                    duration = 14409;
                    break;
                case 13:
                    duration = 16295;
                    break;
                case 14:
                    duration = 18680;
                    break;
                case 15:
                    duration = 28510;
                    break;
                case 16:
                    duration = 30710;
                    break;
                case 17:
                    duration = 39404;
                    break;
                case 18:
                    duration = 41170;
                    break;
                case 19:
                    duration = 46182;
                    break;
                case 20:
                    duration = 55730;
                    break;

                    #endregion
            }
            // The same value also becomes the big-win pause before elevating.
            this.fBigWinPauseBeforeElevatingTime = duration;

            return duration;
        }
        #endregion

        /// <summary>
        /// During free spins at levels above 3, the free-spin music goes to full volume. The base
        /// is then called with true only when a free-spins counter sample exists, free spins are
        /// active and iCurrentCelebrationLevel is 0, otherwise with false.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins && this.pSample_FreeSpinsMusic != null && this.iBangupIndex > 3)
            {
                this.pSample_FreeSpinsMusic.SetVolume(1f);
            }
            //has free spins counter sound
            if (this.pSample_FreeSpinsCounter == null)
            {
                //use normal one for dancing rio, no special sound for regular tally
                base.PlayPayingOutSound(false);
            }
            else
                base.PlayPayingOutSound(m_bDoingFreeSpins && this.iCurrentCelebrationLevel == 0);
        }
    }
}
