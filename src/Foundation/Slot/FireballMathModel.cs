/*
 * Keeps the Fireball game's math state on top of HydraPhantomMathModel. It registers nine
 * reel-probability keys and two weight tables, and decides which mini games a spin awards from how
 * often one symbol appears in the pay window. It also produces reel stops for mini game reel sets,
 * either randomly or through a cheat path. Cheat state is set from outside through
 * SetCheatListOfMiniGamesToPlay, GigSpinIsCheated and GigReelSetToCheat, then read by
 * AdjustActiveSetsForGIGs, SetReelStops and FindGigRelevantGigSpinResult. Respin counts per reel
 * set live in an array indexed by reel set ID.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	namespace Hydra.Fireball
	{
        //Fireball and Respin specific
        public class FireballMathModel : HydraPhantomMathModel
        {
            /// <summary>
            /// Sized 9 in the constructor, one slot per ReelProbKeys entry, so valid IDs run from 0
            /// to 8 and unset slots read 0.
            /// </summary>
            private int[] _iNumbersOfRespins;
            /// <summary>
            /// A one-shot list of 1-based mini game numbers. The next AdjustActiveSetsForGIGs call
            /// consumes it and resets it to null.
            /// </summary>
            private List<int> _iCHEATActiveMiniGames;
            private const string GIG_SELECT_TABLE = "GIG_Selection";
            private const string FRENZY_RESPIN_TABLE = "Frenzy_Respin_Weights";

            // this dictionary is keyed by the reels for the three (3x3) or four (4x4) of a kind for each mini game
            // the value indicates which reels reels should have bonus symbols if less than 3 or 4 kinds happen
            // if more than three or four kinds occur then it is a bonus jackpot rather than a mini game
            // -1 means none of the reels will have bonus symbols in that reelset
            private System.Collections.Generic.Dictionary<int, int> _iBonusSymbolsInSet = new System.Collections.Generic.Dictionary<int, int>();

            private SpinFrame _gigSpinToCheat;

            public FireballMathModel()
            {
                #region Reel Probabilities
                // Nine keys, matching the nine respin slots and the dictionary keys 0 to 8 below.
                // "Main" is commented as reel set zero, which SetReelStops passes straight to the
                // base class.
                this.ReelProbKeys.Add("Main");  // reel set zero
                this.ReelProbKeys.Add("TB7");
                this.ReelProbKeys.Add("BF");
                this.ReelProbKeys.Add("DL");
                this.ReelProbKeys.Add("DJTB7");
                this.ReelProbKeys.Add("TBF");
                this.ReelProbKeys.Add("TJDB7");
                this.ReelProbKeys.Add("FBF");
                this.ReelProbKeys.Add("7XB7");
                #endregion

                #region Weight Tables
                this.WeightKeys.Add(GIG_SELECT_TABLE);
                this.WeightKeys.Add(FRENZY_RESPIN_TABLE);
                #endregion

                _iNumbersOfRespins = new int[9];

                
                // Key 0 stores the symbol ID that AdjustActiveSetsForGIGs counts in the pay
                // window.
                _iBonusSymbolsInSet.Add(0, 8); // buck
                _iBonusSymbolsInSet.Add(1, -1);
                _iBonusSymbolsInSet.Add(3, -1);
                _iBonusSymbolsInSet.Add(4, -1);

                _iBonusSymbolsInSet.Add(6, -1);
                _iBonusSymbolsInSet.Add(8, -1);

                _iBonusSymbolsInSet.Add(2, 49);
                _iBonusSymbolsInSet.Add(5, 64);
                _iBonusSymbolsInSet.Add(7, 81);
                GigSpinIsCheated = false;
            }

            public bool GigSpinIsCheated { get; set; }

            public List<int> ActiveMiniGames { get; set; }

            public int GigReelSetToCheat { get; set; }

            public System.Collections.Generic.Dictionary<int, int> GetBonusSymbolsInSet()
            {
                return _iBonusSymbolsInSet;
            }

            public override int[] SetReelStops(int iReelSet)
            {
                base.SetReelStops(iReelSet);


                if (iReelSet == 0)
                {
                    return base.SetReelStops(iReelSet);
                }

                int iIndex = 0;
                // The stop count comes from the requested set's probability data, so sets of any
                // reel count get arrays of their own length.
                int iReelCount = this.ReelProbs[iReelSet].Length;
                int[] ReelSetResults = new int[iReelCount];

                // When GigSpinIsCheated is set, GetCheatedReelStops supplies the whole result and
                // no random stops are drawn.
                if (GigSpinIsCheated)
                {
                    return GetCheatedReelStops(iReelSet);
                }

                for (iIndex = 0; iIndex < iReelCount; iIndex++)
                {
                    ReelSetResults[iIndex] = GetRandomStopForReel(iReelSet, iIndex);
                }

                return ReelSetResults;
            }

            public bool FindGigRelevantGigSpinResult(Frame frame)
            {
                // The is check returns false for null and for non-spin frames, so only a SpinFrame
                // on GigReelSetToCheat returns true.
                if ((frame is SpinFrame) && (frame as SpinFrame).ReelSetId == GigReelSetToCheat)
                {
                    return true;
                }
                return false;
            }

            public List<int> AdjustActiveSetsForGIGs(PayWindow payWindowIn)
            {
                List<int> listReturn = new List<int>();


                // Counts symbol 8, the value stored under key 0.
                int iBuckSymbolCount = payWindowIn.GetSymbolCount(_iBonusSymbolsInSet[0]);

                // Below three the loop is skipped and an empty list is returned. Otherwise one
                // mini game is picked for each counted symbol.
                if (3 <= iBuckSymbolCount) // note, don't have to check the max because Buck can appear no more than eight times
                {
                    PhantomWeightTable weightTableGIGSelect = Loader.GetWeightTable(GIG_SELECT_TABLE);

                    for (int iBuckCount = 0; iBuckCount < iBuckSymbolCount; iBuckCount++)
                    {
                        int iMiniGameID = -1;
                        // Cheat entries are used in order while one exists for this pick. With
                        // four symbols and a cheat list of {3, 5}, picks 0 and 1 are IDs 2 and 4
                        // and the remaining two are drawn from the weight table.
                        if (null != _iCHEATActiveMiniGames && _iCHEATActiveMiniGames.Count > iBuckCount)
                        {
                            iMiniGameID = (_iCHEATActiveMiniGames[iBuckCount] - 1); // subtract one because displayed minigame count is 1 based and huffman is 0 based
                        }
                        else
                        {
                            iMiniGameID = weightTableGIGSelect.GetWeightedRandomID();
                        }
                        // Stored 1-based, so the example returns 3 and 5 followed by the two
                        // random IDs plus one.
                        listReturn.Add((iMiniGameID + 1));
                        // The chosen ID's weight is removed before the next pick, so later draws
                        // in this loop use the remaining weights, including after a cheat pick.
                        weightTableGIGSelect.RemoveWeight(iMiniGameID);
                    }
                }

                // Reset on every call, even when fewer than three symbols landed, so a cheat list
                // affects at most one evaluation.
                _iCHEATActiveMiniGames = null;
                return listReturn;
            }

            public void SetCheatListOfMiniGamesToPlay(List<int> cheatList)
            {
                _iCHEATActiveMiniGames = cheatList;
            }

            public List<int> GetListOfMiniGamesToPlay()
            {
                List<int> listReturn = new List<int>();

                // Copies into a new list so callers can change the result without touching
                // ActiveMiniGames. The constructor never sets ActiveMiniGames, so it must be
                // assigned first.
                for (int iIndex = 0; iIndex < ActiveMiniGames.Count; iIndex++)
                {
                    listReturn.Add(ActiveMiniGames[iIndex]);
                }

                return listReturn;
            }

            public int GetNumberOfRespinsForMiniGame(int iGIGReelSetID)
            {
                // Any ID outside 0 to 8 throws IndexOutOfRangeException, and so does the setter
                // below.
                return _iNumbersOfRespins[iGIGReelSetID];
            }

            public void SetNumberOfRespinsForMiniGame(int iGIGReelSetID, int iNumberRespins)
            {
                _iNumbersOfRespins[iGIGReelSetID] = iNumberRespins;
            }
        }
    }
}
