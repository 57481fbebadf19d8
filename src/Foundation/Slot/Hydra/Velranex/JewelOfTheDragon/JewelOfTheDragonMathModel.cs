/*
 * Extends the base math model for this game. It registers the reel, weight and value table names
 * it reads, rolls once per base-game spin whether reel set 2 may be nudged, and moves a reel-set-2
 * stop forward by its table offset when a nudge applies. Nudge state is cleared in
 * SetMysteryReplacementSymbols, filled in GetNextReelStop and read through GoingToNudgeHotZone,
 * ShouldWeNudgeHotzone and GetNudgeAmount, so those getters reflect the latest spin.
 * GetDropZonePattern draws three drop-zone bitmasks, turns each into reel and row positions, and
 * records their list indexes for GetDropZoneIndices. A toggled cheat can force rerolls until a
 * stop needs a nudge.
 */
using System.Linq;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    class JewelOfTheDragonMathModel : HydraPhantomMathModel
    {
        // Hard coded 
        private const string _STR_REEL_MAIN = "Main";
        private const string _STR_REEL_FREE = "Free";
        private const string _STR_REEL_MAIN_HZ = "Main_HotZone";
        private const string _STR_REEL_FREE_HZ = "Free_HotZone";

        private const string _STR_WEIGHT_NUDGE_HZ = "NudgeHotZone";
        private const string _STR_WEIGHT_DZ_PATTERN = "DropZonePattern";

        private const string _STR_VALUE_NUMBER_FREE_GAMES = "NumberFreeGames";
        private const string _STR_VALUE_BONUS_SCATTER_PAY = "BonusScatterPay";
        private const string _STR_VALUE_HZ_NUDGED = "HotZoneStopsCanBeNudged";
        private const string _STR_VALUE_DZ_LIST = "DropZoneList";

        // Hard Coded for speed
        private const int _INT_DZ_CHOICES = 3;

        /// <summary>
        /// Rolled once per base-game spin and left false during free spins.
        /// </summary>
        private bool _bNudgeHotZone = false;
        /// <summary>
        /// True only when a reel-set-2 stop was actually moved this spin.
        /// </summary>
        private bool _bDidWeNudge = false;
        /// <summary>
        /// Positive number of stops moved. GetNudgeAmount returns it only while _bDidWeNudge is
        /// set.
        /// </summary>
        private int _iNudgeAmount = 0;
        /// <summary>
        /// Indexes into DropZoneList for the three draws, first draw at index 0. Null until
        /// GetDropZonePattern runs.
        /// </summary>
        private int[] _iDropZoneIndices;

        // Cheats
        public bool IsCheatingEnabled { get; set; }
        /// <summary>
        /// Incremented once each time the forced-nudge reroll loop is entered.
        /// </summary>
        private int _iSpins;
        private bool _bCheatForceNudge = false;


        public JewelOfTheDragonMathModel() : base()
        {
            #region Reel probability prefabs
            // These strings are the same names this class later passes to GetWeightTable and
            // GetArrayListValueAt.
            ReelProbKeys.Add(_STR_REEL_MAIN);
            ReelProbKeys.Add(_STR_REEL_FREE);
            ReelProbKeys.Add(_STR_REEL_MAIN_HZ);
            ReelProbKeys.Add(_STR_REEL_FREE_HZ);
            #endregion

            #region Weight prefabs
            WeightKeys.Add(_STR_WEIGHT_NUDGE_HZ);
            WeightKeys.Add(_STR_WEIGHT_DZ_PATTERN);
            #endregion

            #region Amount of Freespins prefabs
            FreeSpinKeys.Add(_STR_VALUE_NUMBER_FREE_GAMES);
            FreeSpinKeys.Add(_STR_VALUE_NUMBER_FREE_GAMES);
            #endregion

            #region Value prefabs
            ValueKeys.Add(_STR_VALUE_BONUS_SCATTER_PAY);
            ValueKeys.Add(_STR_VALUE_HZ_NUDGED);
            ValueKeys.Add(_STR_VALUE_DZ_LIST);
            #endregion
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // All three fields are reset before the roll so a previous spin's nudge never carries
            // over.
            _bNudgeHotZone = false;
            _bDidWeNudge = false;
            _iNudgeAmount = 0;

            // A weighted result ID of 1 means nudge, and any other ID leaves the nudge off.
            if (bDoingFreeSpins == false)
                _bNudgeHotZone = GetWeightTable(_STR_WEIGHT_NUDGE_HZ).GetWeightedRandomID() == 1;

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Since i will likely never know the state of this, use this
        /// to figure out in game if the view should try to roll back the reel
        /// for symbols that don't fit into the hotzone.
        /// </summary>
        /// <param name="iReelStop"></param>
        /// <returns>
        /// Offset amount needed to put symbol into hotzone.
        /// </returns>
        public int GetOffsetGivenReelstop(int iReelStop)
        {
            // Returns the raw table entry for that stop. Negative entries mark stops
            // GetNextReelStop will move.
            return GetArrayListValueAt(_STR_VALUE_HZ_NUDGED, iReelStop);
        }

        /// <summary>
        /// Nudge reel stop of 2nd+ reel if it should be.
        /// Check if in hot zone and add/take away nudge amount
        /// </summary>
        /// <param name="iReelSetId"></param>
        /// <param name="iReel"></param>
        /// <returns></returns>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            // Only reel set 2 consults the nudge table, and every other set takes the base stop.
            if (iReelSetId == 2)
            {
                bool bShouldNudge = _bNudgeHotZone;
                // When cheating is enabled, the stop is the first cheated entry for this reel
                // instead of a random one.
                int iFinalReelStop = (IsCheatingEnabled == true) ? this.CheatedReels[iReelSetId][iReel][0] : GetRandomStopForReel(iReelSetId, iReel);
                int iOffset = GetArrayListValueAt(_STR_VALUE_HZ_NUDGED, iFinalReelStop);

                // With the force cheat on and a stop whose offset is zero or more, the loop
                // redraws a stop each time the nudge weight comes up 1, until a negative offset
                // turns up. The nudge is then forced even if this spin's roll said no.
                if (iOffset >= 0 && _bCheatForceNudge == true)
                {
                    ++_iSpins;

                    while (iOffset >= 0)
                    {
                        bShouldNudge = GetWeightTable(_STR_WEIGHT_NUDGE_HZ).GetWeightedRandomID() == 1;

                        if (bShouldNudge == true)
                        {
                            iFinalReelStop = GetRandomStopForReel(iReelSetId, iReel);
                            iOffset = GetArrayListValueAt(_STR_VALUE_HZ_NUDGED, iFinalReelStop);
                        }
                    }

                    bShouldNudge = true;
                }

                // A negative offset means move forward by its size. For example, stop 10 with
                // offset -3 returns 13 and records a nudge amount of 3.
                if (bShouldNudge && iOffset < 0)
                {
                    _bDidWeNudge = true;
                    _iNudgeAmount = iOffset * -1; // was negative
                    return iFinalReelStop - iOffset; // Sending to landing on 0
                }

                // Reached when the offset is zero or more, or no nudge was rolled, so the stop is
                // returned as drawn.
                return iFinalReelStop; // Sending to landing on 0
            }

            return base.GetNextReelStop(iReelSetId, iReel);
        }

        public int GetBonusScatterPay(int iNumberOfBonusSymbolsLanded)
        {
            // Indexed by the count landed, so entry 0 is the pay for zero bonus symbols.
            return GetArrayListValueAt(_STR_VALUE_BONUS_SCATTER_PAY, iNumberOfBonusSymbolsLanded);
        }

        public bool GoingToNudgeHotZone()
        {
            return _bNudgeHotZone;
        }

        public bool ShouldWeNudgeHotzone()
        {
            return _bDidWeNudge;
        }

        public int GetNudgeAmount()
        {
            return _bDidWeNudge ? _iNudgeAmount : 0;
        }

        /// <summary>
        /// DropZonePattern data is stored as bitmask for the entire dropzone.
        /// The bits in bitmask:
        /// 
        ///   0  1  2  3  4
        ///  
        ///   5  6  7  8  9
        ///  
        ///  10 11 12 13 14
        ///  
        ///  15 16 17 18 19
        /// </summary>
        public List<SlotSymbolPosition>[] GetDropZonePattern()
        {
            int i, j;
            int iBitmaskID = 0;
            // Works on a clone so removing each drawn ID below changes only this copy, not the
            // shared table.
            PhantomWeightTable pDropZoneWeightTableClone = GetWeightTable(_STR_WEIGHT_DZ_PATTERN).Clone();
            List<bool>[] bVectorCollection = new List<bool>[3];
            SlotSymbolPosition ssp = new SlotSymbolPosition();
            List<SlotSymbolPosition>[] List_sspWinningPositionCollection = new List<SlotSymbolPosition>[3];

            // A new array is created on each call, so an array already handed out by
            // GetDropZoneIndices keeps its old values.
            _iDropZoneIndices = new int[3];

            for (i = 0; i < _INT_DZ_CHOICES; ++i)
            {
                iBitmaskID = pDropZoneWeightTableClone.GetWeightedRandomID();

                // Linear scan of DropZoneList. If the ID appears more than once the last match
                // wins, and if it is absent the index stays 0.
                for (j = 0; j < GetArrayList(_STR_VALUE_DZ_LIST).Count; ++j)
                {
                    if (iBitmaskID == GetArrayListValueAt(_STR_VALUE_DZ_LIST, j))
                    {
                        _iDropZoneIndices[i] = j;
                    }
                }

                // Remove from this reference clone weight table
                pDropZoneWeightTableClone.RemoveWeight(iBitmaskID);

                // Set bVector from bitmask
                bVectorCollection[i] = IntToBoolVector(iBitmaskID, 20, true);
            }

            for (i = 0; i < _INT_DZ_CHOICES; ++i)
            {
                List_sspWinningPositionCollection[i] = new List<SlotSymbolPosition>();
                for (j = 0; j < 20; ++j)
                {
                    if (bVectorCollection[i][j])
                    {
                        // Bits run five per row. For example, bit 13 gives reel 3 and row 3, from
                        // 13 / 5 = 2 plus 1.
                        ssp.reel = j % 5;
                        ssp.row = (j / 5) + 1; // Row 0 is outroBonus magic thing
                        // The one ssp instance is reused for every bit, so each list entry is
                        // added as its clone.
                        List_sspWinningPositionCollection[i].Add(ssp.Clone());
                    }
                }
            }

            return List_sspWinningPositionCollection;
        }

        // This is for mediacontroller art stuff
        public int[] GetDropZoneIndices()
        {
            return _iDropZoneIndices;
        }

        public bool ToggleForceNudgeCheat()
        {
            _bCheatForceNudge = !_bCheatForceNudge;
            return _bCheatForceNudge;
        }
    }
}
