/*
 * Holds the game's random outcomes and registers every key it uses with the base model in the
 * constructor. Each outcome is drawn from a named weight table and resolved to values through
 * named value lists. It chooses between the black and white wild features and returns board
 * positions for the chosen one, picks wheel prizes, builds second-chance pick lists, decodes
 * packed bit codes into per-spin wild reel layouts for the free games, and looks up multipliers
 * and retrigger awards. BlackOrWhiteFeature must run before GetBlackOrWhiteWildPositions, which
 * branches on the stored result. Cheat setters stash forced outcomes that the matching getters
 * use, several of them clearing their flag after one use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class MichaelJacksonIconLeaveMeAloneMathModel : HydraPhantomMathModel
	{
		#region weighting keys
        /// <summary>
        /// Weight table names; each is registered in WeightKeys in the constructor and read through
        /// GetWeightTable.
        /// </summary>
        private const string _STR_WEIGHT_BLACKORWHITEWILD = "BlackOrWhiteWild";
        private const string _STR_WEIGHT_BWILD_BIN = "BWildBin";
        private const string _STR_WEIGHT_WWILD_BIN = "WWildBin";
        private const string _STR_WEIGHT_2NDCHANCE = "2ndChance";
        private const string _STR_WEIGHT_WHEEL_PICK = "Wheel_Pick";
        private const string _STR_WEIGHT_2NDCHANCE_PICK = "2ndChance_Pick";
        private const string _STR_WEIGHT_LMAFG_WILDS = "LMAFG_Wilds";
	     #endregion

        #region value keys

        /// <summary>
        /// Value list names; the two prefixes are completed with a bin index in the constructor and
        /// at lookup time.
        /// </summary>
        private const string _STR_VALUE_BWILD_BIN_PREFIX = "BWildBin_";
        private const string _STR_VALUE_WHEELPRIZE = "WheelPrize";
        private const string _STR_VALUE_PICKEM_BIN_PREFIX = "PickBin_";
        private const string _STR_VALUE_BOOMBOX_MULT = "BBFG_Mult";
        private const string _STR_VALUE_LMAFG_LASTSPIN_WILDSTATE = "LMAFG_LastSpinWildState";
        private const string _STR_VALUE_LMA_WILDSTATES = "LMA_WildStates";
        private const string _STR_VALUE_FG_2XBET = "FG_2xBet";
        private const string _STR_VALUE_WHEELPRIZE_TYPE = "WheelPrizeType";
        private const string _STR_VALUE_LMA_WILD_CODE = "LMA_Wild_Code";
        private const string _STR_VALUE_RETRIGGER_FS = "Retrigger_FS_Count";
        #endregion  

        #region private vars
        /// <summary>
        /// Result of the last BlackOrWhiteFeature call, read by GetBlackOrWhiteWildPositions.
        /// </summary>
        private int _iBlackOrWhite;
        private int _iWheelPick;
        //general cheat
        private int _iCheatBlackOrWhite;
        private bool _bCheatWheel;
        private bool _bCheatBlackOrWhite;
        //BlackWild Feature
        private int _iCheatBadWildsBin;
        private bool _bCheatDoingSecondChance; // Cheat Method to force Second Chance to run.
        private bool _bCheatPrizePick; //Cheat boolean is set if you cheat prizepickbins
	    private int _iCheatSecondChanceBucketID; // Cheat variable to set Second Chance Weight

        //SecondChance
        private PhantomPrizeList<PhantomPrize> _prizeList_CheatedPickList;//Cheat magic to set the order to slime the picks !

        #endregion

        #region constructor
        public MichaelJacksonIconLeaveMeAloneMathModel()
		{
            // Starts empty; it is replaced only through SetCheatedPrizeList.
            _prizeList_CheatedPickList = new PhantomPrizeList<PhantomPrize>(); //Blank cheat prizelist at start

			ReelProbKeys.Add( "Main" );
			ReelProbKeys.Add( "LMA_FS" );
            ReelProbKeys.Add( "BB_FS" );

			WeightKeys.Add( _STR_WEIGHT_BLACKORWHITEWILD );
            WeightKeys.Add( _STR_WEIGHT_BWILD_BIN );
            WeightKeys.Add( _STR_WEIGHT_WWILD_BIN );
			WeightKeys.Add( _STR_WEIGHT_2NDCHANCE );
			WeightKeys.Add( _STR_WEIGHT_WHEEL_PICK );
			WeightKeys.Add( _STR_WEIGHT_2NDCHANCE_PICK );
			WeightKeys.Add( _STR_WEIGHT_LMAFG_WILDS );

			ValueKeys.Add( _STR_VALUE_WHEELPRIZE );
			ValueKeys.Add( _STR_VALUE_BOOMBOX_MULT );
			ValueKeys.Add( _STR_VALUE_LMAFG_LASTSPIN_WILDSTATE );
			ValueKeys.Add( _STR_VALUE_LMA_WILDSTATES );
			ValueKeys.Add( _STR_VALUE_FG_2XBET );
			ValueKeys.Add( _STR_VALUE_WHEELPRIZE_TYPE );
			ValueKeys.Add( _STR_VALUE_LMA_WILD_CODE );
			ValueKeys.Add( _STR_VALUE_RETRIGGER_FS );

			// Nineteen black wild bins, BWildBin_0 to BWildBin_18, matching nTotalBlackBins in
			// SetBlackFeatureBin.
			for( int i = 0; i <= 18; ++i )
			{
				ValueKeys.Add( _STR_VALUE_BWILD_BIN_PREFIX + i );
			}

			// Ten pick bins, PickBin_0 to PickBin_9, read by GetPrizeListForBucket.
			for( int i = 0; i <= 9; ++i )
			{
				ValueKeys.Add( _STR_VALUE_PICKEM_BIN_PREFIX + i );
			}

			FreeSpinKeys.Add( "FS_Count" );
			FreeSpinKeys.Add( "FS_Count" );
		}

        public bool IsCheatingEnabled { get; set; }

        #endregion

        #region pay table

        /// <summary>
        /// The symbol count is one-based and the list is zero-based, so 3 bonus symbols read index
        /// 2.
        /// </summary>
        public int GetNumberOfBoomBoxRetriggerFreeSpins(int nBonusSymbols)
        {
            int iAward = GetArrayListValueAt(_STR_VALUE_RETRIGGER_FS, nBonusSymbols - 1);

            return iAward;
        }
        #endregion
            
        #region Black Or White Feature

		/// <summary> 
        /// Returns what type of Feature the player has won.
        /// 1 - Remove up to 19 bad wilds
        /// 2 - Add wilds to created reel positions
        /// </summary>
        public int BlackOrWhiteFeature()
        {
            // The cheat value replaces the weighted draw and is also stored in _iBlackOrWhite; its
            // flag is not cleared here, so it keeps applying until SetBlackOrWhiteFeature changes
            // it.
            if (_bCheatBlackOrWhite == true)
            {
                return _iBlackOrWhite = _iCheatBlackOrWhite;
            }
            else
            {
                return _iBlackOrWhite = GetWeightTable(_STR_WEIGHT_BLACKORWHITEWILD).GetWeightedRandomID();
            }
        }

        /// <summary>
        /// Returns a list of SlotSymbolPositions, to be checked in Scene.cs to check which Wild Symbols have to be removed from which reel!
        /// Clean-Up Wild Positions.
        /// </summary>        
        public List<SlotSymbolPosition> GetBlackOrWhiteWildPositions()
        {
            List<SlotSymbolPosition> lWildPositions = new List<SlotSymbolPosition>();
            
            // Only 1 selects the black positions; any other stored value, including the default 0,
            // takes the white path.
            if (_iBlackOrWhite == 1)
            {
                lWildPositions = SetBlackFeatureWildPos();
                return lWildPositions;   
            }

            lWildPositions = SetWhiteFeatureWildPos();
            return lWildPositions;
        }

        public void SetBlackOrWhiteFeature(bool bCheatEnabled, int iBlackOrWhitePick) 
        {
            _bCheatBlackOrWhite = bCheatEnabled;
            _iCheatBlackOrWhite = iBlackOrWhitePick;
        }

        public bool GetBlackOrWhiteCheatOn()
        {
            return _bCheatBlackOrWhite;
        }

        public int GetWhichBlackOrWhiteCheatOn()
        {
            return _iCheatBlackOrWhite;
        }

        /// <summary>
        /// An in-range bin is kept only while the black cheat is active. An out-of-range bin resets
        /// to -1 so the weighted draw is used; e.g. 19 is rejected because bins run 0 to 18.
        /// </summary>
        public void SetBlackFeatureBin(int iBin)
        {
            int nTotalBlackBins = 19;
            if (iBin >= 0 && iBin < nTotalBlackBins)
            {
                if( _bCheatBlackOrWhite == true && _iCheatBlackOrWhite == 1)
                {
                    _iCheatBadWildsBin = iBin;
                }
            }
            else
            {
                _iCheatBadWildsBin = -1;
            }
        }

        #endregion

        #region Wheel Prize

        public int GetWheelPickID()
        {
            // The weighted draw is made first and then replaced by the cheat index; the cheat
            // applies once and only when IsCheatingEnabled is also true.
            int iWheel = GetWeightTable(_STR_WEIGHT_WHEEL_PICK).GetWeightedRandomID();

            if (_bCheatWheel == true && IsCheatingEnabled == true)
            {
                iWheel = _iWheelPick;
                _bCheatWheel = false;
            }

            return iWheel;
        }

        public PhantomPickemPrizeList GetWheelPrizeList(int iWheelPrizeID)
        {
            // The same ID indexes both WheelPrize and WheelPrizeType, so the two lists must stay
            // aligned; the returned list holds a single prize.
            int iPrizeAwardValue = GetArrayListValueAt(_STR_VALUE_WHEELPRIZE, iWheelPrizeID);
            int iPrizeAwardType = GetArrayListValueAt(_STR_VALUE_WHEELPRIZE_TYPE, iWheelPrizeID);

            PhantomPickemPrizeList lPrizeList = new PhantomPickemPrizeList();
            lPrizeList.AddPrize(iPrizeAwardValue,iPrizeAwardType);

            return lPrizeList;
        }

        public int GetWheelJackpotPrizeAmount() //Gets Jackpot value in GWH.
        {
            // Reads the first entry of the same WheelPrize list that GetWheelPrizeList indexes,
            // i.e. the prize for ID 0.
            return GetArrayListValueAt(_STR_VALUE_WHEELPRIZE, 0);
        }

        public void SetWheelCheat(bool bCheatEnabled, int iWheelIndex)
        {
            _bCheatWheel = bCheatEnabled;
            _iWheelPick = iWheelIndex;
        }

        #endregion

        #region Pickem Second Chance   

        public PhantomPrizeList<PhantomPrize> GetPickemPrizeList(bool bCheatSecondChance)
        {
            // Returns an empty list when second chance is not drawn; otherwise it returns the
            // prizes for a weighted or cheated bucket.
            bool bSecondChance = ShouldDoSecondChance(bCheatSecondChance);
            PhantomPrizeList<PhantomPrize> lPrizeBucketList = new PhantomPrizeList<PhantomPrize>();

            if (bSecondChance == true)
            {
                int iBucketID = GetSecondChancePickID();//returns the weighted random id
                lPrizeBucketList = GetPrizeListForBucket(iBucketID); //gets the prizes from the csv
            }

            return lPrizeBucketList;
        }

        private int GetSecondChancePickID()
        {
            int iPickBucket = GetWeightTable(_STR_WEIGHT_2NDCHANCE_PICK).GetWeightedRandomID();

            // The forced bucket applies only when both IsCheatingEnabled and the second-chance
            // cheat flag are set, and the flag is cleared so the next call draws normally.
            if (IsCheatingEnabled == true)
            {
                if (_bCheatDoingSecondChance == true) 
                {
                    iPickBucket = _iCheatSecondChanceBucketID;
                    _bCheatDoingSecondChance = false; 
                }
            } 

            return iPickBucket;
        }


        /// <summary>
        /// Cheat method to Select a Specific 2nd ChanceBucket ID
        /// </summary>
        /// <param name="isCheatingSecondChance"></param>
        /// <param name="bucketID"></param>
        public void SetCheatSecondChanceBucket(bool isCheatingSecondChance, int bucketID)
        {
            _bCheatDoingSecondChance = isCheatingSecondChance;
            _iCheatSecondChanceBucketID = bucketID;
        }

        public PhantomPrizeList<PhantomPrize> GetPrizeListForBucket(int bucketID)
        {
            PhantomPrizeList<PhantomPrize> lPrizes = new PhantomPrizeList<PhantomPrize>();

            // The cheated list is returned as given, without shuffling, and the flag is cleared so
            // the next call reads the bin again.
            if (_bCheatPrizePick == true)
            {
                lPrizes = _prizeList_CheatedPickList;
                _bCheatPrizePick = false;
            }
            else
            {
                // Reads entries 0–2 of PickBin_<bucketID> and shuffles them; bucketID must be 0–9
                // to name a registered key.
                for (int i = 0; i < 3; ++i)
                    lPrizes.Add(new PhantomPrize(GetArrayListValueAt(_STR_VALUE_PICKEM_BIN_PREFIX + bucketID, i)));

                lPrizes.Shuffle();
            }
            
            return lPrizes;
        }

        public void SetCheatedPrizeList(bool cheatedPrizePick, PhantomPrizeList<PhantomPrize> sortedPrizes)
        {
            _bCheatPrizePick = cheatedPrizePick;
            _prizeList_CheatedPickList = sortedPrizes;
        }
        #endregion

        #region LMAFG Wilds

        /// <summary>
        /// Returns a list of lists - new Wild positions reel configurations.
        /// </summary>        
        public List<List<int>> GetFullWildPositionsForLMA()
        {
            // Decodes a drawn code from bit 7 down, adding the i-th LMA_WildStates entry for each
            // set bit. E.g. code 37 = 100101 adds states 5, 2 and 0 in that order.
            int iBin = GetWeightTable(_STR_WEIGHT_LMAFG_WILDS).GetWeightedRandomID();
            int iLmaWildCode = GetArrayListValueAt(_STR_VALUE_LMA_WILD_CODE, iBin);
            List<int> lWildStates = new List<int>();
            int iModVal, iSpinVal, iWildStateCount = 10;
            int i, iSpin;

            for (i = 7; i >= 0; --i)
            {
                iModVal = iLmaWildCode / (int)Math.Pow(2, i);                
                iLmaWildCode %= (int)Math.Pow(2, i);
                
                if (iModVal == 1)
                    lWildStates.Add(GetArrayListValueAt(_STR_VALUE_LMA_WILDSTATES, i));                
            }

            List<List<int>> lLmaWildList = new List<List<int>>();
            List<int> IastSpinWildState= new List<int>();

            // The decoded state equal to this bin's LMAFG_LastSpinWildState is held back for the
            // final spin rather than shuffled.
            iSpin = GetArrayListValueAt(_STR_VALUE_LMAFG_LASTSPIN_WILDSTATE, iBin);

            for (int j = 0; j < lWildStates.Count; ++j)
            {
                List<int> lWildConfig = new List<int>();
                iSpinVal = lWildStates[j];
            
                // Each state is a bit mask over reels 0, 1, 3 and 4, with reel 2 always set to 1.
                // Inserting at 0 while counting down leaves the list in reel order. E.g. state 25
                // = 11001 gives [1,0,1,1,1].
                for (i = 4; i >= 0; --i) //(4,3,2,1,0)
                {
                    if (i == 2)
                    {
                        lWildConfig.Insert(0, 1);
                        continue;
                    }

                     iModVal = iSpinVal / (int)Math.Pow(2, i); 
                    iSpinVal %= (int)Math.Pow(2, i);
                    lWildConfig.Insert(0, iModVal); // inserting at 0 index so the binary digits get reversed each time the loop reruns. Since, the array has to be correctly ordered, it is being reordered in each run.
                    
                    // The config is complete only after bit 0, so it is filed into the last-spin
                    // slot or the shuffled list at that point.
                    if (i == 0)
                    {
                        if (lWildStates[j] == iSpin)
                            IastSpinWildState = lWildConfig;
                        else
                            lLmaWildList.Add(lWildConfig);
                    }                                        
                }             
            }

            // Pads to 10 entries with placeholder [-1] lists, each the same list object, meaning
            // no wild reels. E.g. 3 decoded states with one held back give 2 configs + 7
            // placeholders, then the final config is appended after shuffling for 10 entries.
            int _WildReelsLeft = iWildStateCount - lWildStates.Count; //  Empty Wild Reel Array Count
            List<int> lEmptyWild = new List<int>();
            lEmptyWild.Add(-1);

            for (int iCount = 0; iCount < _WildReelsLeft; ++iCount)
            {
                lLmaWildList.Add(lEmptyWild);
            }

            
            lLmaWildList=ShuffleWildList(lLmaWildList);
            lLmaWildList.Add(IastSpinWildState);
            

            return lLmaWildList;
        }

        public int GetFGInitialPayMultiplier() //returns the Pay Multiplier for the Triggering Spin
        {
            // Reads the first entry of FG_2xBet as the multiplier for the triggering spin.
            int _2XBet = GetArrayListValueAt(_STR_VALUE_FG_2XBET, 0);
            return _2XBet;
        }

        private List<List<int>> ShuffleWildList(List<List<int>> lWildList)
        {
            int i;
            int iCount = lWildList.Count;
            int j;
            List<int> temp = new List<int>();

            // Fisher–Yates shuffle in place, working down from the last element. Each element
            // swaps with a random index at or before it; the integer max of Random.Range is
            // exclusive, so i + 1 lets index i stay put. The same list object is returned.
            for (i = iCount - 1; 0 < i; --i)
            {
                j = UnityEngine.Random.Range(0, i + 1);
                temp = lWildList[j];

                lWildList[j] = lWildList[i];
                lWildList[i] = temp;
            }
            return lWildList;
        }
        #endregion

        #region BoomBox Free Spin Multipliers

        public int GetBoomBoxFGMultiplier(int iSpin)
        {
            // Spins 1–5 use index 0, 6–10 index 1 and 11–15 index 2; anything else, including 0,
            // negatives and spins past 20, uses index 3.
            if (iSpin >= 1 && iSpin <=5) //First Five Spins of FG
            {
                return GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 0);
            } 
            else if (iSpin >= 6 && iSpin <= 10) //Next 5 spins
            {
                return GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 1);
            }
            else if (iSpin >= 11 && iSpin <= 15) //Next 5 spins
            {
                return GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 2);
            }
            else //Last 5 spins (16 - 20)
            {
                return GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 3);
            }
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Returns true if 2nd Chance can run. Returns false. if it cannot.
        /// Probability of 2nd Chance Exhausted
        /// </summary>
        private bool ShouldDoSecondChance(bool bCheatSecondChance)
        {
            int iSecondChance = 0;
            bool bShouldDoSecondChance = false;

            // The cheat forces ID 1; otherwise only a weighted draw of 1 starts second chance.
            if (bCheatSecondChance == true)
                iSecondChance = 1;
            else iSecondChance = GetWeightTable(_STR_WEIGHT_2NDCHANCE).GetWeightedRandomID();
            
            if (iSecondChance == 1)
                bShouldDoSecondChance = true;

            return bShouldDoSecondChance;
        }
        /// <summary>
        /// Returns the Wild positions of the Black feature.
        /// </summary>
        private List<SlotSymbolPosition> SetBlackFeatureWildPos()
        {
            int iBin = GetWeightTable(_STR_WEIGHT_BWILD_BIN).GetWeightedRandomID();

            // The cheated bin replaces the draw only when the black cheat is active and a bin was
            // set, and it is reset to -1 after one use.
            if (_bCheatBlackOrWhite == true && _iCheatBlackOrWhite == 1 && _iCheatBadWildsBin > -1)
            {
                iBin = _iCheatBadWildsBin;
                _iCheatBadWildsBin = -1;
            }

            // A bin lists 15 flags for a 5-reel layout; index i maps to reel i % 5 and row i / 5 +
            // 1, so 7 gives reel 2, row 2.
            int[] iWinState = new int[15];
            List<SlotSymbolPosition> lWildPositions = new List<SlotSymbolPosition>();
            
            for (int i = 0; i < 15; ++i)
            {
                iWinState[i] = GetArrayListValueAt(_STR_VALUE_BWILD_BIN_PREFIX + iBin, i);
                if (iWinState[i] == 1)
                    {
                        lWildPositions.Add(new SlotSymbolPosition(GetReelPositionID(i),GetRowPositionID(i)));
                    }
            }

            return lWildPositions;
        }



        private List<SlotSymbolPosition> SetWhiteFeatureWildPos()
        {
            // The drawn ID is itself the wild pattern: WhiteWildMath expands it into 30 flags, bit
            // i marking position i.
            int iBin = GetWeightTable(_STR_WEIGHT_WWILD_BIN).GetWeightedRandomID();
            int[] iWinState = new int[30];
            List<SlotSymbolPosition> lWildPositions = new List<SlotSymbolPosition>();

            iWinState = WhiteWildMath(iBin);

            for (int i = 0; i < 30; ++i)
            {
                if (iWinState[i] == 1)
                {
                    lWildPositions.Add(new SlotSymbolPosition(GetReelPositionID(i), GetRowPositionID(i)));
                }
            }

            return lWildPositions;
        }
        private int GetRowPositionID(int iPosID)
        {
            // Rows start at 1, so positions 0–4 fall on row 1; e.g. 12 gives row 3.
            return iPosID/5 + 1; //iReel gets the modded value and Row gets quotient
        }

        private int GetReelPositionID(int iPosID)
        {
            // E.g. position 12 gives reel 2, and positions 5 apart share a reel.
            return iPosID % 5; //iReel gets the modded value and Row gets quotient
        }
       

        private int[] WhiteWildMath(int iBin)
        {
            int[] iBinaryList =  new int[30];
            
            // Binary expansion from bit 29 down: dividing by 2^i gives bit i, and the remainder
            // carries on. E.g. bin 6 flags positions 1 and 2, which are reels 1 and 2 on row 1.
            for (int i = 29; i >= 0; --i) //Loop iterate for 0th Row
            {
               iBinaryList[i] = iBin / (int)Math.Pow(2, i);
               iBin %= (int)Math.Pow(2, i);
            }

            return iBinaryList;
        }
   
            
        #endregion

    }
}
