/*
 * Adds this game's math tables to the base math model: keys for wheel weights, three progressive
 * tables, free games, multipliers and credits are registered in the constructor. SetWheelSequence
 * draws wheel stops, adds each one to a sequence list, and returns their summed result.
 * GetWheelSequence reads that list and ClearWheelSequence empties it. GetProgressivePrizeList
 * draws each of the three progressives on its own. Cheat setters can force a wheel stop or chosen
 * progressives.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FiftiesSeriesDriveIn
{
    public class FiftiesSeriesDriveInMathModel : HydraPhantomMathModel
    {
        const string WHEEL_WEIGHTS = "Wheel_Weights";
        const string PROG_PREFIX = "Prog_";
        const string FREE_GAMES = "Free_Games";
        const string MULT = "Mult";
        const string CREDITS = "Credits";
		
        const int PROG_COUNT = 3;
        const int DUMMY_WHEEL_STOP = -1;

        private PhantomPrizeList<FiftiesSeriesDriveInWheelPrize> _pplSpinSequence;
        private PhantomPrizeList<PhantomPrize> _pplProgressivePrizes;
        const int PROG_PRIZE_COUNT = 3;

        //cheats
        int iCheatWheelStop = DUMMY_WHEEL_STOP;
        bool[] bCheatProgressive;

        public FiftiesSeriesDriveInMathModel()
            : base()
        {
            //add key lists
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Main");

            //add weight key lists
            WeightKeys.Add(WHEEL_WEIGHTS);
            for(int i=0; i<PROG_COUNT; i++)
                WeightKeys.Add(PROG_PREFIX + i);

            //add value key lists
            for (int i = 0; i < PROG_COUNT; i++)
                ValueKeys.Add(PROG_PREFIX + i);
            ValueKeys.Add(FREE_GAMES);
            ValueKeys.Add(MULT);
            ValueKeys.Add(CREDITS);

            //prizes
            _pplSpinSequence = new PhantomPrizeList<FiftiesSeriesDriveInWheelPrize>();
            _pplProgressivePrizes = new PhantomPrizeList<PhantomPrize>();
        }

        /// <summary>
        /// Keeps drawing while the drawn Credits value is exactly 10. If the draws give Credits 10
        /// and then 5, the list gains two prizes and the result holds 15 with the free games and
        /// multiplier of the last draw. Nothing clears the list here, so entries pile up until
        /// ClearWheelSequence is called.
        /// </summary>
        public FiftiesSeriesDriveInWheelPrize SetWheelSequence()
        {
            int iMult = 0;
            int iTotalMult = 0;
            int iTableID;
            FiftiesSeriesDriveInWheelPrize pWheelPrize;

            //keep spinning until we hit a non-pick and then calculate the total
            do
            {
                // A forced stop that is TEN_TIMES_BET_SPIN_AGAIN is used once and then reset,
                // which lets the loop end. Any other forced stop stays in effect for later draws
                // and calls.
                if (iCheatWheelStop == DUMMY_WHEEL_STOP)
                    iTableID = GetWeightTable(WHEEL_WEIGHTS).GetWeightedRandomID();
                else
                {
                    iTableID = iCheatWheelStop;
                    if (iCheatWheelStop == FiftiesSeriesDriveInSlotEnums.TEN_TIMES_BET_SPIN_AGAIN)
                        iCheatWheelStop = DUMMY_WHEEL_STOP;
                }

                iTotalMult += iMult = GetArrayListValueAt(CREDITS, iTableID);

                pWheelPrize = new FiftiesSeriesDriveInWheelPrize(iMult, iTableID, GetArrayListValueAt(FREE_GAMES, iTableID), GetArrayListValueAt(MULT, iTableID));

                _pplSpinSequence.Add(pWheelPrize);
            }
            while (iMult == 10);

            // The summed result carries DUMMY_WHEEL_STOP (-1) as its stop, since it stands for the
            // whole sequence rather than one wedge.
            return new FiftiesSeriesDriveInWheelPrize(iTotalMult, DUMMY_WHEEL_STOP, pWheelPrize.iFreeGames, pWheelPrize.iMult);
        }

        public PhantomPrizeList<FiftiesSeriesDriveInWheelPrize> GetWheelSequence()
        {
            return _pplSpinSequence.Clone();
        }

        public void ClearWheelSequence()
        {
            _pplSpinSequence.Clear();
        }

        //cheats
        public void EnableCheatWheelStop(int wheelStop)
        {
            iCheatWheelStop = wheelStop;
        }

        public void EnableProgCheat(bool[] bProgToCheat)
        {
            bCheatProgressive = bProgToCheat;
        }

        /// <summary>
        /// bCheatProgressive is indexed for each of the three progressives, so EnableProgCheat must
        /// have been given at least three entries first. The weight table is drawn even when the
        /// cheat flag is set, and the award is the first value of that progressive's list.
        /// </summary>
        public PhantomPrizeList<PhantomPrize> GetProgressivePrizeList()
        {
            _pplProgressivePrizes.Clear();
            for (int i = 0; i < PROG_COUNT; i++)
            {
                if (GetWeightTable(PROG_PREFIX + i).GetWeightedRandomID() == 1 || bCheatProgressive[i])
                {
                    _pplProgressivePrizes.Add(new PhantomPrize(GetArrayListValueAt(PROG_PREFIX + i, 0)));
                }
            }
            return _pplProgressivePrizes.Clone();
        }
    }
}
