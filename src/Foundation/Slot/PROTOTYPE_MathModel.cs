using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The helper math model designed to facilitate development of prototype games without complete math
    /// </summary>
    public class PROTOTYPE_MathModel : HydraPhantomMathModel {
        /// <summary>
        /// One list per reel set holding every window cell, filled by SetSlotSymbolPositions.
        /// </summary>
        private List<List<SlotSymbolPosition>> _scatterWildPositions;
        private PhantomPickemPrizeList _pickemPrizeList;
        private Random _random;

        public PROTOTYPE_MathModel(int iNumReelSets) {
            _scatterWildPositions = new List<List<SlotSymbolPosition>>();
            _random = new Random();

            // Keys are the reel set indices as strings, "0" through iNumReelSets - 1.
            ReelProbKeys = new List<String>();
            for(int i = 0; i < iNumReelSets; i++) {
                ReelProbKeys.Add(i.ToString());
            }
        }

        public List<int> NonSymbolTriggeredBonusIds { get; set; }

        public List<PhantomWheelPrize> WheelPrizes { get; private set; }

        public int WheelStop { get; set; }

        /// <summary>
        /// Must run before CheckForRandomBonus or GetRandomScatterWildPositions, since it creates
        /// the bonus id list and the position lists they read.
        /// </summary>
        public virtual void InitPrototypeMath(List<HydraSymbol[]> symbols, bool bUsesLinePays = true, bool bUsesAnywayPays = false, List<int[]> restrictedSymbols = null ) {
            List<List<int>> paywindows = new List<List<int>>();
            // Payline config sizes take priority; PayWindowSizes is used only when no config
            // entries exist.
            if ( PayLineConfigDataList.Count > 0 ) {
                for ( int i = 0; i < PayLineConfigDataList.Count; i++ ) {
                    paywindows.Add(new List<int>());
                    for ( int j = 0; j < PayLineConfigDataList[i].GetPayWindowSize().Length; ++j ) {
                        paywindows[i].Add(PayLineConfigDataList[i].GetPayWindowSize()[j]);
                    }
                }
            } else {
                for ( int i = 0; i < PayWindowSizes.Count; i++ ) {
                    paywindows.Add(new List<int>());
                    for ( int j = 0; j < PayWindowSizes[i].Length; ++j ) {
                        paywindows[i].Add(PayWindowSizes[i][j]);
                    }
                }
            }

            this.Loader = new PROTOTYPE_EvaluatorMathLoader(symbols, paywindows, bUsesLinePays, bUsesAnywayPays, restrictedSymbols);
            NonSymbolTriggeredBonusIds = new List<int>();
            WheelStop = -1;
            this.SetSlotSymbolPositions(paywindows);
        }

        public virtual int CheckForRandomBonus() {
            // Next(100) returns 0 to 99, so a bonus id is returned on 5 of 100 possible draws,
            // otherwise -1.
            if (NonSymbolTriggeredBonusIds.Count > 0 && _random.Next(100) < 5)
            {
                return NonSymbolTriggeredBonusIds[_random.Next(NonSymbolTriggeredBonusIds.Count)];
            }
            else
            {
                return -1;
            }
        }

        public virtual int GetNumberOfScatterWilds(int iMaxNumberOfWilds) {
            // The upper bound is exclusive, so the result lies from 1 to iMaxNumberOfWilds
            // inclusive.
            return _random.Next(1, iMaxNumberOfWilds + 1);
        }

        public virtual List<SlotSymbolPosition> GetRandomScatterWildPositions(int iNumPositions, int iReelSet) {
            List<SlotSymbolPosition> tempList = new List<SlotSymbolPosition>();
            List<SlotSymbolPosition> ScatterWilds = new List<SlotSymbolPosition>();

            // Works on a copy so removing drawn cells leaves the stored positions intact.
            for ( int i = 0; i < _scatterWildPositions[iReelSet].Count; i++ ) {
                tempList.Add(new SlotSymbolPosition(_scatterWildPositions[iReelSet][i].reel, _scatterWildPositions[iReelSet][i].row));
            }

            // Draws without replacement; asking for more positions than the window has ends in an
            // out of range exception once the copy is empty.
            for ( int i = 0; i < iNumPositions; i++ ) {
                int index = _random.Next(tempList.Count);
                ScatterWilds.Add(new SlotSymbolPosition(tempList[index].reel, tempList[index].row));
                tempList.Remove(tempList[index]);
            }

            return ScatterWilds;
        }

        protected virtual void SetSlotSymbolPositions(List<List<int>> paywindows) {
            for ( int i = 0; i < paywindows.Count; i++ ) {
                _scatterWildPositions.Add(new List<SlotSymbolPosition>());
                for ( int reel = 0; reel < paywindows[i].Count; reel++ ) {
                    for ( int row = 0; row < paywindows[i][reel]; row++ ) {
                        // Rows are stored shifted by one, so row 0 of the window is recorded as
                        // row 1.
                        _scatterWildPositions[i].Add(new SlotSymbolPosition(reel, row + 1));
                    }
                }
            }
        }

        public void SetWheelPrizes(List<PhantomWheelPrize> prizes) {
            this.WheelPrizes = prizes;
        }

        public virtual void SetRandomWheelStop() {
            // WheelPrizes must be set first; the stop is an index from 0 to Count - 1.
            this.WheelStop = _random.Next(this.WheelPrizes.Count);
        }

        public void SetFreeSpinsAwardMap(int[] iAwardMap) {
            this.FreeSpinAwardMap = iAwardMap;
        }

        public void SetRetriggerAwardMap(int[] iAwardMap) {
            this.FreeSpinRetriggerAwardMap = iAwardMap;
        }

        public virtual void SetPickEmBonusData(PhantomPickemPrizeList pickemPrizeList) {
            _pickemPrizeList = pickemPrizeList;
        }

        public virtual PhantomPickemPrizeList GetPickEmPrizes(int iNumberOfPrizes) {
            PhantomPickemPrizeList prizesForTray = new PhantomPickemPrizeList();
            PhantomPickemPrizeList tempList = new PhantomPickemPrizeList();
            // Copying the prizes keeps the stored list unchanged while drawn prizes are removed
            // from the copy.
            for ( int i = 0; i < _pickemPrizeList.prizes.Count; i++ ) {
                tempList.prizes.Add(new PhantomPickemPrize(_pickemPrizeList.prizes[i].iPrizeValue, _pickemPrizeList.prizes[i].iPrizeType));
            }

            PhantomPickemPrize pickedPrize;
            // Each prize is drawn at most once, so iNumberOfPrizes may not exceed the stored prize
            // count.
            for ( int i = 0; i < iNumberOfPrizes; i++ ) {
                int index = _random.Next(tempList.prizes.Count);
                pickedPrize = new PhantomPickemPrize(tempList.prizes[index].iPrizeValue, tempList.prizes[index].iPrizeType);
                prizesForTray.Add(pickedPrize);
                tempList.prizes.Remove(tempList.prizes[index]);
            }

            return prizesForTray;
        }

        public virtual long GetInstantWin() {
            // A fixed amount of 1000 on every call.
            return 1000;
        }
    }
}
