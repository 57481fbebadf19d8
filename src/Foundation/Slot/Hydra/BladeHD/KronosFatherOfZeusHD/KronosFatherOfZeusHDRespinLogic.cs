/*
 * Runs a lightning respin round over a 4-by-4 grid of sub-reel locations. A pool of prize codes
 * built from the math model is dealt out each spin, in a count the model chooses, onto randomly
 * chosen locations. Per-reel caps from the model close a reel once it holds its quota.
 * SetPrizesForNextSpin places prizes that GetStopForSubReel later turns into reel stops, so
 * placement has to come before that spin's stops are read. The round ends after the third spin
 * that locks nothing.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class KronosFatherOfZeusHDRespinLogic
    {
        /// <summary>
        /// Builds the pool as iTotalKronosPrizes copies of 13 followed by iTotalJackpotPrizes
        /// copies of 11. It registers all 16 locations as available, then closes every reel whose
        /// cap is 0 so no prize can land there.
        /// </summary>
        public KronosFatherOfZeusHDRespinLogic(KronosFatherOfZeusHDMathModel mathModel)
        {
            this.mathModel = mathModel;
            this.iTotalPrizes = mathModel.GetTotalNumberOfPrizesForRespinRound();
            this.pArray_MaxPrizesOnReel = mathModel.GetNumberOfRespinSymbolsToLockPerStackedReel();
            this.iTotalKronosPrizes = mathModel.GetNumberOfKronosPrizesToAwardForRespinRound();
            this.iTotalJackpotPrizes = mathModel.GetNumberOfJacpotPrizesToAwardForRespinRound();
            // Starting at 2 means IsLightningRespinDone turns true only after three spins that
            // lock nothing.
            this.iSpinsLeft = 2;
            this.iPrizesLeft = this.iTotalPrizes;
            this.pArray_CurrentPrizesOnReel = new int[4];
            // Pool order does not matter, since GetNextPrize draws from it at random.
            for (int i = 0; i < this.iTotalKronosPrizes; i++)
            {
                this.pList_AvailablePrizes.Add(13);
            }
            for (int j = 0; j < this.iTotalJackpotPrizes; j++)
            {
                this.pList_AvailablePrizes.Add(11);
            }
            this.pArray_AllLocations = new KronosFatherOfZeusHDRespinSubReelLocation[4][];
            for (int k = 0; k < 4; k++)
            {
                this.pArray_AllLocations[k] = new KronosFatherOfZeusHDRespinSubReelLocation[4];
                for (int l = 0; l < 4; l++)
                {
                    this.pArray_AllLocations[k][l] = new KronosFatherOfZeusHDRespinSubReelLocation(k, l);
                    this.pList_AvailableLocations.Add(this.pArray_AllLocations[k][l]);
                }
            }
            int reelId = 0;
            while (reelId < 4)
            {
                if (this.pArray_MaxPrizesOnReel[reelId] == 0)
                {
                    this.SetReelNotAvailable(reelId);
                }
                reelId++;
            }
        }

        /// <summary>
        /// Maps the prize on a location to a math-model reel stop: 11 gives the jackpot stop, 13
        /// the Kronos stop, and anything else, including -1, the blank stop. A prize is cleared
        /// once read, so every later call for that sub-reel returns the blank stop.
        /// </summary>
        public int GetStopForSubReel(int reelId, int subReelId)
        {
            int result;
            switch (this.pArray_AllLocations[reelId][subReelId].iPrize)
            {
                case 11:
                    result = this.mathModel.GetRespinReelStopForJackpot();
                    this.ResetPrizeOnSubReel(reelId, subReelId);
                    break;
                case 13:
                    result = this.mathModel.GetRespinReelStopForKronos();
                    this.ResetPrizeOnSubReel(reelId, subReelId);
                    break;
                default:
                    result = this.mathModel.GetRespinReelStopForBlank();
                    break;
            }
            return result;
        }

        /// <summary>
        /// The math model gets the spins and prizes left and returns how many prizes to lock. A
        /// positive count draws that many prizes and locations and lowers iPrizesLeft. A count of 0
        /// or less uses up a spin instead, and iSpinsLeft is never restored when prizes lock.
        /// Example: from 2, three spins that lock nothing take it to 1, 0 and -1.
        /// </summary>
        public void SetPrizesForNextSpin()
        {
            int totalNumberOfPrizesToLockThisSpin = this.mathModel.GetTotalNumberOfPrizesToLockThisSpin(this.iSpinsLeft, this.iPrizesLeft);
            if (totalNumberOfPrizesToLockThisSpin > 0)
            {
                for (int i = 0; i < totalNumberOfPrizesToLockThisSpin; i++)
                {
                    int nextPrize = this.GetNextPrize();
                    KronosFatherOfZeusHDRespinSubReelLocation nextAvailableSubReel = this.GetNextAvailableSubReel();
                    nextAvailableSubReel.iPrize = nextPrize;
                }
                this.iPrizesLeft -= totalNumberOfPrizesToLockThisSpin;
            }
            else
            {
                this.iSpinsLeft--;
            }
        }

        public bool IsLightningRespinDone()
        {
            return this.iSpinsLeft == -1;
        }

        private void ResetPrizeOnSubReel(int reelId, int subReelId)
        {
            this.pArray_AllLocations[reelId][subReelId].iPrize = -1;
        }

        /// <summary>
        /// Removes the drawn entry from the pool, so each prize in it is handed out at most once.
        /// </summary>
        private int GetNextPrize()
        {
            int index = SDRandomSingleton.Instance.IntRange(0, this.pList_AvailablePrizes.Size());
            int result = this.pList_AvailablePrizes.At(index);
            this.pList_AvailablePrizes.RemoveAt(index);
            return result;
        }

        /// <summary>
        /// Picks a random available location and takes it out of the list so nothing else lands
        /// there. It then counts the location against its reel, and when the count reaches the reel
        /// cap, the reel's remaining locations are closed. Example: with a cap of 2 on reel 1, the
        /// second lock there removes reel 1's two other locations.
        /// </summary>
        private KronosFatherOfZeusHDRespinSubReelLocation GetNextAvailableSubReel()
        {
            int index = SDRandomSingleton.Instance.IntRange(0, this.pList_AvailableLocations.Size());
            KronosFatherOfZeusHDRespinSubReelLocation kronosFatherOfZeusHDRespinSubReelLocation = this.pList_AvailableLocations.At(index);
            this.pList_AvailableLocations.Remove(kronosFatherOfZeusHDRespinSubReelLocation);
            int iReel = kronosFatherOfZeusHDRespinSubReelLocation.iReel;
            this.pArray_CurrentPrizesOnReel[iReel]++;
            if (this.pArray_CurrentPrizesOnReel[iReel] == this.pArray_MaxPrizesOnReel[iReel])
            {
                this.SetReelNotAvailable(iReel);
            }
            return kronosFatherOfZeusHDRespinSubReelLocation;
        }

        private void SetReelNotAvailable(int reelId)
        {
            for (int i = 0; i < 4; i++)
            {
                // The check is needed because some of the reel's locations may already have been
                // taken.
                if (this.pList_AvailableLocations.Contains(this.pArray_AllLocations[reelId][i]))
                {
                    this.pList_AvailableLocations.Remove(this.pArray_AllLocations[reelId][i]);
                }
            }
        }

        private KronosFatherOfZeusHDMathModel mathModel;

        private int iTotalPrizes;

        /// <summary>
        /// Cap of locked prizes per reel, indexed by reel 0 to 3; a cap of 0 closes the reel at
        /// construction.
        /// </summary>
        private int[] pArray_MaxPrizesOnReel;

        /// <summary>
        /// Prizes locked so far on each reel, compared with the cap after every placement.
        /// </summary>
        private int[] pArray_CurrentPrizesOnReel;

        private int iTotalKronosPrizes;

        private int iTotalJackpotPrizes;

        private int iSpinsLeft;

        /// <summary>
        /// Prizes not yet placed; passed to the math model each spin.
        /// </summary>
        private int iPrizesLeft;

        /// <summary>
        /// Indexed [reel][row]; these are the same objects held in pList_AvailableLocations, so
        /// removing one from the list does not touch the grid.
        /// </summary>
        private KronosFatherOfZeusHDRespinSubReelLocation[][] pArray_AllLocations;

        private PhantomArrayList<int> pList_AvailablePrizes = new PhantomArrayList<int>();

        private PhantomArrayList<KronosFatherOfZeusHDRespinSubReelLocation> pList_AvailableLocations = new PhantomArrayList<KronosFatherOfZeusHDRespinSubReelLocation>();
    }
}
