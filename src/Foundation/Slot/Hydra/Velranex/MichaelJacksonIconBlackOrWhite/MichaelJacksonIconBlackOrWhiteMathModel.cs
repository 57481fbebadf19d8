/*
 * Supplies the random and table-driven outcomes for a slot game's black-or-white wild feature,
 * prize wheel, second-chance pick and free-game multipliers, all read through named weight and
 * value tables of the base math model. BlackOrWhiteFeature first draws black (ID 1) or white (any
 * other ID) into shared state. GetBlackOrWhiteWildPositions then turns that choice into reel and
 * row wild positions. Most random draws can be replaced by a value stored beforehand through a
 * matching Set method. The wheel, second-chance bucket, prize list and black bin overrides are
 * each used up by the next draw that reads them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
    using System.Collections.Generic;
    using System;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconBlackOrWhiteMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Names of the weight and value tables looked up below; the two prefixes take a bin number
        /// to form per-bin value table names.
        /// </summary>
        private const string _STR_WEIGHT_BLACKORWHITEWILD = "BlackOrWhiteWild";
        private const string _STR_WEIGHT_BWILD_BIN = "BWildBin";
        private const string _STR_WEIGHT_WWILD_BIN = "WWildBin";
        private const string _STR_WEIGHT_2NDCHANCE = "2ndChance";
        private const string _STR_WEIGHT_WHEEL_PICK = "Wheel_Pick";
        private const string _STR_WEIGHT_2NDCHANCE_PICK = "2ndChance_Pick";
        private const string _STR_VALUE_BWILD_BIN_PREFIX = "BWildBin_";
        private const string _STR_VALUE_WHEELPRIZE = "WheelPrize";
        private const string _STR_VALUE_PICKEM_BIN_PREFIX = "PickBin_";
        private const string _STR_VALUE_BOOMBOX_MULT = "BBFG_Mult";
        private const string _STR_VALUE_FG_2XBET = "FG_2xBet";
        private const string _STR_VALUE_WHEELPRIZE_TYPE = "WheelPrizeType";
        private const string _STR_VALUE_RETRIGGER_FS = "Retrigger_FS_Count";

        /// <summary>
        /// Holds the last feature draw: 1 selects black wilds and anything else selects white. It
        /// stays 0 until BlackOrWhiteFeature runs.
        /// </summary>
        private int _iBlackOrWhite;
        private int _iWheelPick;
        private int _iCheatBlackOrWhite;
        private bool _bCheatWheel;
        private bool _bCheatBlackOrWhite;
        /// <summary>
        /// A value of -1 marks no forced black bin. SetBlackFeatureBin stores a bin here and
        /// SetBlackFeatureWildPos resets it after one use.
        /// </summary>
        private int _iCheatBadWildsBin;
        private bool _bCheatDoingSecondChance;
        private bool _bCheatPrizePick;
        private int _iCheatSecondChanceBucketID;
        public bool IsCheatingEnabled { get; set; }
        private PhantomPrizeList<PhantomPrize> _prizeList_CheatedPickList;

        /// <summary>
        /// Registers every table name this model reads, so each name passed to GetWeightTable or
        /// GetArrayListValueAt below appears in one of these lists.
        /// </summary>
        public MichaelJacksonIconBlackOrWhiteMathModel()
        {
            _prizeList_CheatedPickList = new PhantomPrizeList<PhantomPrize>();
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("BlackOrWhite_1");
            ReelProbKeys.Add("BlackOrWhite_2");
            ReelProbKeys.Add("BlackOrWhite_3");
            ReelProbKeys.Add("BlackOrWhite_4");
            ReelProbKeys.Add("BB_FS");
            WeightKeys.Add(_STR_WEIGHT_BLACKORWHITEWILD);
            WeightKeys.Add(_STR_WEIGHT_BWILD_BIN);
            WeightKeys.Add(_STR_WEIGHT_WWILD_BIN);
            WeightKeys.Add(_STR_WEIGHT_2NDCHANCE);
            WeightKeys.Add(_STR_WEIGHT_WHEEL_PICK);
            WeightKeys.Add(_STR_WEIGHT_2NDCHANCE_PICK);
            ValueKeys.Add(_STR_VALUE_WHEELPRIZE);
            ValueKeys.Add(_STR_VALUE_BOOMBOX_MULT);
            ValueKeys.Add(_STR_VALUE_FG_2XBET);
            ValueKeys.Add(_STR_VALUE_WHEELPRIZE_TYPE);
            ValueKeys.Add(_STR_VALUE_RETRIGGER_FS);

            // One value table per black wild bin, BWildBin_0 through BWildBin_18, which are the
            // names SetBlackFeatureWildPos builds from a drawn bin.
            for (int i = 0; i < 19; i++)
            {
                ValueKeys.Add(_STR_VALUE_BWILD_BIN_PREFIX + i.ToString());
            }

            // Prize buckets PickBin_0 through PickBin_9; GetPrizeListForBucket reads three prizes
            // from each.
            for (int i = 0; i < 10; i++)
            {
                ValueKeys.Add(_STR_VALUE_PICKEM_BIN_PREFIX + i.ToString());
            }

            FreeSpinKeys.Add("FS_Count");
            FreeSpinKeys.Add("FS_Count");
        }

        public int GetNumberOfBoomBoxRetriggerFreeSpins(int nBonusSymbols)
        {
            // Retrigger counts are stored starting from one bonus symbol, so 3 symbols read index
            // 2.
            return GetArrayListValueAt(_STR_VALUE_RETRIGGER_FS, nBonusSymbols - 1);
        }

        /// <summary>
        /// Must run before GetBlackOrWhiteWildPositions, which reads the stored result. While the
        /// override is on, the weight table is not drawn at all, and the override stays in force
        /// for later calls.
        /// </summary>
        public int BlackOrWhiteFeature()
        {
            if (_bCheatBlackOrWhite)
            {
                _iBlackOrWhite = _iCheatBlackOrWhite;
            }
            else
            {
                _iBlackOrWhite = GetWeightTable(_STR_WEIGHT_BLACKORWHITEWILD).GetWeightedRandomID();
            }

            return _iBlackOrWhite;
        }

        public List<SlotSymbolPosition> GetBlackOrWhiteWildPositions()
        {
            List<SlotSymbolPosition> posList = new List<SlotSymbolPosition>();

            // Only ID 1 gives black wilds; every other ID, including the initial 0, falls through
            // to white.
            if (_iBlackOrWhite == 1)
            {
                posList = SetBlackFeatureWildPos();
            }
            else
            {
                posList = SetWhiteFeatureWildPos();
            }

            return posList;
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
        /// A bin within the checked range is kept only while the black override is active with pick
        /// 1; otherwise the call leaves the stored bin unchanged. A bin outside the range resets it
        /// to -1.
        /// </summary>
        public void SetBlackFeatureBin(int iBin)
        {
            int iNumBlackFeatureBins = 19;

            if ((iBin >= 0) && (iBin <= iNumBlackFeatureBins))
            {
                if ((_bCheatBlackOrWhite) && (_iCheatBlackOrWhite == 1))
                {
                    _iCheatBadWildsBin = iBin;
                }
            }
            else
            {
                _iCheatBadWildsBin = -1;
            }
        }

        public int GetWheelPickID()
        {
            // The weighted draw still happens when an override replaces it. The override needs
            // IsCheatingEnabled as well and is cleared afterwards, so it affects only this one
            // pick.
            int iPickID = GetWeightTable(_STR_WEIGHT_WHEEL_PICK).GetWeightedRandomID();

            if (_bCheatWheel && IsCheatingEnabled)
            {
                iPickID = _iWheelPick;
                _bCheatWheel = false;
            }

            return iPickID;
        }

        public PhantomPickemPrizeList GetWheelPrizeList(int iWheelPrizeID)
        {
            // WheelPrize and WheelPrizeType are parallel tables indexed by the same wheel ID,
            // giving one prize of that value and type.
            int iPrizeValue = GetArrayListValueAt(_STR_VALUE_WHEELPRIZE, iWheelPrizeID);
            int iPrizeType = GetArrayListValueAt(_STR_VALUE_WHEELPRIZE_TYPE, iWheelPrizeID);
            PhantomPickemPrizeList wheelPrizeList = new PhantomPickemPrizeList();
            wheelPrizeList.AddPrize(iPrizeValue, iPrizeType);

            return wheelPrizeList;
        }

        public int GetWheelJackpotPrizeAmount()
        {
            // Wheel slot 0 is read as the jackpot amount.
            int iPrizeValue = GetArrayListValueAt(_STR_VALUE_WHEELPRIZE, 0);

            return iPrizeValue;
        }

        public void SetWheelCheat(bool bCheatEnabled, int iWheelIndex)
        {
            _bCheatWheel = bCheatEnabled;
            _iWheelPick = iWheelIndex;
        }

        /// <summary>
        /// Returns an empty list when no second chance is taken; otherwise returns the three prizes
        /// of the drawn bucket.
        /// </summary>
        public PhantomPrizeList<PhantomPrize> GetPickemPrizeList(bool bCheatSecondChance)
        {
            bool bDoSecondChance = ShouldDoSecondChance(bCheatSecondChance);
            PhantomPrizeList<PhantomPrize> prizeList = new PhantomPrizeList<PhantomPrize>();

            if (bDoSecondChance)
            {
                int iPickID = GetSecondChancePickID();
                prizeList = GetPrizeListForBucket(iPickID);
            }

            return prizeList;
        }

        private int GetSecondChancePickID()
        {
            // As with the wheel, the draw always happens, and the forced bucket applies only when
            // IsCheatingEnabled is also true. The forced bucket is cleared after one use.
            int iPickID = GetWeightTable(_STR_WEIGHT_2NDCHANCE_PICK).GetWeightedRandomID();

            if ((IsCheatingEnabled) && (_bCheatDoingSecondChance))
            {
                iPickID = _iCheatSecondChanceBucketID;
                _bCheatDoingSecondChance = false;
            }

            return iPickID;
        }

        public void SetCheatSecondChanceBucket(bool isCheatingSecondChance, int bucketID)
        {
            _bCheatDoingSecondChance = isCheatingSecondChance;
            _iCheatSecondChanceBucketID = bucketID;
        }

        public PhantomPrizeList<PhantomPrize> GetPrizeListForBucket(int bucketID)
        {
            PhantomPrizeList<PhantomPrize> prizes = new PhantomPrizeList<PhantomPrize>();

            // An override returns the list stored by SetCheatedPrizeList and is cleared, so the
            // next call reads the tables again.
            if (_bCheatPrizePick)
            {
                prizes = _prizeList_CheatedPickList;
                _bCheatPrizePick = false;
            }
            else
            {
                // Reads the bucket's first three entries and then shuffles their order; for
                // example, bucket 4 reads PickBin_4 at indexes 0, 1 and 2.
                for (int i = 0; i < 3; i++)
                {
                    prizes.Add(new PhantomPrize(GetArrayListValueAt(_STR_VALUE_PICKEM_BIN_PREFIX + bucketID.ToString(), i)));
                }

                prizes.Shuffle();
            }

            return prizes;
        }

        public void SetCheatedPrizeList(bool cheatedPrizePick, PhantomPrizeList<PhantomPrize> sortedPrizes)
        {
            _bCheatPrizePick = cheatedPrizePick;
            _prizeList_CheatedPickList = sortedPrizes;
        }

        public int GetFGInitialPayMultiplier()
        {
            return GetArrayListValueAt(_STR_VALUE_FG_2XBET, 0);
        }

        /// <summary>
        /// Spins 1-5, 6-10 and 11-15 read BBFG_Mult indexes 0, 1 and 2. Every other spin number,
        /// including 0 and anything past 15, reads index 3. For example, spin 7 gives index 1.
        /// </summary>
        public int GetBoomBoxFGMultiplier(int iSpin)
        {
            int iMult = 1;

            if ((iSpin >= 1) && (iSpin <= 5))
            {
                iMult = GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 0);
            }
            else if ((iSpin >= 6) && (iSpin <= 10))
            {
                iMult = GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 1);
            }
            else if ((iSpin >= 11) && (iSpin <= 15))
            {
                iMult = GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 2);
            }
            else
            {
                iMult = GetArrayListValueAt(_STR_VALUE_BOOMBOX_MULT, 3);
            }

            return iMult;
        }

        private bool ShouldDoSecondChance(bool bCheatSecondChance)
        {
            bool bTakeSecondChance = false;

            if (bCheatSecondChance)
            {
                bTakeSecondChance = true;
            }
            else
            {
                // Weight ID 1 means take the second chance; any other ID declines.
                int iValue = GetWeightTable(_STR_WEIGHT_2NDCHANCE).GetWeightedRandomID();

                if (iValue == 1)
                {
                    bTakeSecondChance = true;
                }
            }

            return bTakeSecondChance;
        }

        private List<SlotSymbolPosition> SetBlackFeatureWildPos()
        {
            // The bin is drawn first. It is replaced only if the black override with pick 1 is on
            // and a bin above -1 is stored, and that stored bin is then reset so it applies once.
            int iBin = GetWeightTable(_STR_WEIGHT_BWILD_BIN).GetWeightedRandomID();

            if ((_bCheatBlackOrWhite) && (_iCheatBlackOrWhite == 1))
            {
                if (_iCheatBadWildsBin > -1)
                {
                    iBin = _iCheatBadWildsBin;
                    _iCheatBadWildsBin = -1;
                }
            }

            int[] binArray = new int[15];
            List<SlotSymbolPosition> posList = new List<SlotSymbolPosition>();

            // Each bin holds 15 flags, one per cell of a 5-reel by 3-row grid, and a flag of 1
            // places a wild; cell 7 maps to reel 2, row 2.
            for (int i = 0; i < 15; i++)
            {
                binArray[i] = GetArrayListValueAt(_STR_VALUE_BWILD_BIN_PREFIX + iBin.ToString(), i);

                if (binArray[i] == 1)
                {
                    posList.Add(new SlotSymbolPosition(GetReelPositionID(i), GetRowPositionID(i)));
                }
            }

            return posList;
        }

        private List<SlotSymbolPosition> SetWhiteFeatureWildPos()
        {
            // For white wilds the drawn ID is itself a bit mask over 30 cells, not an index into a
            // value table.
            int iBin = GetWeightTable(_STR_WEIGHT_WWILD_BIN).GetWeightedRandomID();

            int[] binArray = new int[30];
            List<SlotSymbolPosition> posList = new List<SlotSymbolPosition>();

            binArray = WhiteWildMath(iBin);

            for (int i = 0; i < 30; i++)
            {
                if (binArray[i] == 1)
                {
                    posList.Add(new SlotSymbolPosition(GetReelPositionID(i), GetRowPositionID(i)));
                }
            }

            return posList;
        }

        /// <summary>
        /// Cells are numbered row by row, five per row, with rows counted from 1 and reels from 0;
        /// cell 12 is reel 2, row 3.
        /// </summary>
        private int GetRowPositionID(int iPosID)
        {
            return (iPosID / 5) + 1;
        }

        private int GetReelPositionID(int iPosID)
        {
            return iPosID % 5;
        }

        /// <summary>
        /// Splits iBin into its low 30 binary digits, highest first. Each step stores the quotient
        /// by 2^i as digit i and keeps the remainder. For iBin 5, digits 2 and 0 are 1 and all
        /// others are 0, giving wilds at cells 0 and 2.
        /// </summary>
        private int[] WhiteWildMath(int iBin)
        {
            int[] binArray = new int[30];

            for (int i = 29; i >= 0; i--)
            {
                binArray[i] = iBin / (int)Math.Pow(2, i);
                iBin = iBin % (int)Math.Pow(2, i);
            }

            return binArray;
        }
    }
}
