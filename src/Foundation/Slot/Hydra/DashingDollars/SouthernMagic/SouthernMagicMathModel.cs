using System;

using Unity.IL2CPP.CompilerServices;

using RENNOTIA.Foundation.Phantom.Display;
using RENNOTIA.Foundation.Phantom.Geom;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.SouthernMagic
{
  /// <summary>
  ///   <c>SouthernMagicMathModel</c>
  /// 
  ///   A container class for models in the game.
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class SouthernMagicMathModel : HydraPhantomMathModel
  {
    //---------------------------------------
    // referenced values
    //---------------------------------------
    private const string STR_MAIN = "Main";
    private const string STR_FREE = "Free";

    private const string STR_WEIGHTS_LOW_PRIZE_PICK = "Low_Prize_Pick";
    private const string STR_WEIGHTS_HIGH_PRIZE_PICK = "High_Prize_Pick";
    private const string STR_WEIGHTS_PROGRESSIVE_PICK = "Progressive_Pick";

    private const string STR_WEIGHTS_NUMBER_OF_PROGRESSIVES = "Progressives_Available_To_Pick";
    private const string STR_WEIGHTS_NUMBER_OF_HIGH_PRIZES_NO_IDX = "High_Prizes_Available_Given_";
    private const string STR_WEIGHTS_COIN_BACK_NO_IDX = "Coin_Back_Reel_";

    private const string STR_WEIGHTS_COIN_FLIP = "Coin_Flip";

    private const string STR_WEIGHTS_SELECT_COINS = "Select_Coins";
    private const string STR_INITIAL_FREE_SPINS = "Initial_FreeSpins";

    private const string STR_SELECT_COINS_NO_IDX = "Select_Coins_";

    private const string STR_PROGRESSIVE_VALUES = "Progressive_Values";

    private const string STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX = "Coin_Background_50_Reel_";

    //---------------------------------------
    // Constants
    //---------------------------------------
    private const int iMaxNumberOfProgressivesInPickem = 3;

    private const int iNumberOfReelsForCoinBonus = 3;

    private const int iNumberOfReelCombinationsForCoinBonus = 10;

    /// <summary>
    /// Divisor that scales a random int to a fraction between 0 and 1 for the coin package round-up
    /// check.
    /// </summary>
    private const int iRandomCoinAdditionNumber = 268435454;

    /// <summary>
    /// Added to a replacement symbol id to get its coin version, e.g. ace 6 + 4 = coin ace 10.
    /// </summary>
    private const int iDifferenceBetweenCoinAndActualSymbols = 4;

    private const int iNumberOfPickemRounds = 2;
    /// <summary>
    /// Seven prizes per pickem round: progressives plus high prizes plus low prizes. Five of them
    /// are picked.
    /// </summary>
    private const int iNumberOfPickemPrizes = 7;
    private const int iNumberOfPickemPicks = 5;

    /// <summary>
    /// Negative tags mark a prize's type in the pickem lists, so they can't be mistaken for prize
    /// values.
    /// </summary>
    private const int iProgressiveGrandPickemPrize = -10;
    private const int iProgressiveMajorPickemPrize = -11;
    private const int iProgressiveMinorPickemPrize = -12;
    private const int iProgressiveMiniPickemPrize = -13;
    private const int iHighValuePickemPrize = -20;
    private const int iLowValuePickemPrize = -30;

    //---------------------------------------
    // Initialization
    //---------------------------------------
    public SouthernMagicMathModel()
    {
      pppPickemOneValues = new PhantomPickemPrizeList();
      pppPickemTwoValues = new PhantomPickemPrizeList();

      // Value -1 means no override for this option; the getters below also return -1 whenever
      // cheating is off.
      _iCheatNumberOfProgressivesPickemOne = -1;
      _iCheatNumberOfProgressivesPickemTwo = -1;

      _iCheatProgressiveOnePickemOne = -1;
      _iCheatProgressiveTwoPickemOne = -1;
      _iCheatProgressiveThreePickemOne = -1;

      _iCheatProgressiveOnePickemTwo = -1;
      _iCheatProgressiveTwoPickemTwo = -1;
      _iCheatProgressiveThreePickemTwo = -1;

      var idxstr = string.Empty;

      ReelProbKeys.Add(STR_MAIN);
      ReelProbKeys.Add(STR_FREE);

      WeightKeys.Add(STR_WEIGHTS_LOW_PRIZE_PICK);
      WeightKeys.Add(STR_WEIGHTS_HIGH_PRIZE_PICK);
      WeightKeys.Add(STR_WEIGHTS_PROGRESSIVE_PICK);
      WeightKeys.Add(STR_WEIGHTS_NUMBER_OF_PROGRESSIVES);
      // Adds one high prize table per progressive count, 1 to 3, e.g.
      // "High_Prizes_Available_Given_2_Progressives". No table is added for 0.
      for (int i = 1; i <= iMaxNumberOfProgressivesInPickem; ++i)
      {
        idxstr = i.ToString();
        WeightKeys.Add(STR_WEIGHTS_NUMBER_OF_HIGH_PRIZES_NO_IDX + idxstr + "_Progressives");
      }

      // Adds one coin back weight table and one coin background chance value per coin bonus reel,
      // 0 to 2.
      for (int i = 0; i < iNumberOfReelsForCoinBonus; ++i)
      {
        idxstr = i.ToString();
        WeightKeys.Add(STR_WEIGHTS_COIN_BACK_NO_IDX + idxstr);

        ValueKeys.Add(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + idxstr);
      }

      WeightKeys.Add(STR_WEIGHTS_COIN_FLIP);
      WeightKeys.Add(STR_WEIGHTS_SELECT_COINS);

      // The same key is added twice.
      FreeSpinKeys.Add(STR_INITIAL_FREE_SPINS);
      FreeSpinKeys.Add(STR_INITIAL_FREE_SPINS);

      // Adds the Select_Coins_0 to Select_Coins_9 rows; each row lists the reel index for each of
      // the three coin reels.
      for (int i = 0; i < iNumberOfReelCombinationsForCoinBonus; ++i)
      {
        idxstr = i.ToString();
        ValueKeys.Add(STR_SELECT_COINS_NO_IDX + idxstr);
      }

      ValueKeys.Add(STR_PROGRESSIVE_VALUES);
    }

    //---------------------------------------
    // Properties
    //---------------------------------------
    public bool IsCheatingEnabled { get; set; }

    /// <summary>
    /// Return trigerring the bonus.
    /// 
    /// Trigger Dashing Dollars
    /// </summary>
    public bool bCheatTriggerDashingDollars
    {
      // Every getter returns the override only while IsCheatingEnabled is set, and the math reads
      // the overrides through these getters.
      get { return IsCheatingEnabled ? _bCheatTriggerDashingDollars : false; }
      set { _bCheatTriggerDashingDollars = value; }
    }

    /// <summary>
    /// Return the Number of progressives that will be available to select during the pickem
    /// 
    /// Decide the number of progressives available in pickem one.
    /// </summary>
    public int iCheatNumberOfProgressivesPickemOne
    {
      get { return IsCheatingEnabled ? _iCheatNumberOfProgressivesPickemOne : -1; }
      set { _iCheatNumberOfProgressivesPickemOne = value; }
    }

    /// <summary>
    /// Return the Number of progressives that will be available to select during the pickem
    /// 
    /// Decide the number of progressives available in pickem two.
    /// </summary>
    public int iCheatNumberOfProgressivesPickemTwo
    {
      get { return IsCheatingEnabled ? _iCheatNumberOfProgressivesPickemTwo : -1; }
      set { _iCheatNumberOfProgressivesPickemTwo = value; }
    }

    /// <summary>
    /// Return the first progressive symbol to be selected in pickem one.
    /// 
    /// Decide the first progressive symbol to be selected in pickem one.
    /// </summary>
    public int iCheatProgressiveOnePickemOne
    {
      get { return IsCheatingEnabled ? _iCheatProgressiveOnePickemOne : -1; }
      set { _iCheatProgressiveOnePickemOne = value; }
    }

    /// <summary>
    /// Return the second progressive symbol to be selected in pickem one.
    /// 
    /// Decide the second progressive symbol to be selected in pickem one.
    /// </summary>
    public int iCheatProgressiveTwoPickemOne
    {
      get { return IsCheatingEnabled ? _iCheatProgressiveTwoPickemOne : -1; }
      set { _iCheatProgressiveTwoPickemOne = value; }
    }

    /// <summary>
    /// Return the third progressive symbol to be selected in pickem one.
    /// 
    /// Decide the third progressive symbol to be selected in pickem one.
    /// </summary>
    public int iCheatProgressiveThreePickemOne
    {
      get { return IsCheatingEnabled ? _iCheatProgressiveThreePickemOne : -1; }
      set { _iCheatProgressiveThreePickemOne = value; }
    }
    /// <summary>
    /// Return the first progressive symbol to be selected in pickem two.
    /// 
    /// Decide the first progressive symbol to be selected in pickem two.
    /// </summary>
    public int iCheatProgressiveOnePickemTwo
    {
      get { return IsCheatingEnabled ? _iCheatProgressiveOnePickemTwo : -1; }
      set { _iCheatProgressiveOnePickemTwo = value; }
    }

    /// <summary>
    /// Return the second progressive symbol to be selected in pickem two.
    /// 
    /// Decide the second progressive symbol to be selected in pickem two.
    /// </summary>
    public int iCheatProgressiveTwoPickemTwo
    {
      get { return IsCheatingEnabled ? _iCheatProgressiveTwoPickemTwo : -1; }
      set { _iCheatProgressiveTwoPickemTwo = value; }
    }

    /// <summary>
    /// Return the third progressive symbol to be selected in pickem two.
    /// 
    /// Decide the third progressive symbol to be selected in pickem two.
    /// </summary>
    public int iCheatProgressiveThreePickemTwo
    {
      get { return IsCheatingEnabled ? _iCheatProgressiveThreePickemTwo : -1; }
      set { _iCheatProgressiveThreePickemTwo = value; }
    }

    /// <summary>
    /// Return if the second progressive and above do not exist in pickem one.
    /// 
    /// Make sure there is no more than one progressive in pickem one.
    /// </summary>
    public bool bCheatGuaranteeProgressivePickemOne
    {
      get { return IsCheatingEnabled ? _bCheatGuaranteeProgressivePickemOne : false; }
      set { _bCheatGuaranteeProgressivePickemOne = value; }
    }

    /// <summary>
    /// Return if the second progressive and above do not exist in pickem two.
    /// 
    /// Make sure there is no more than one progressive in pickem two.
    /// </summary>
    public bool bCheatGuaranteeProgressivePickemTwo
    {
      get { return IsCheatingEnabled ? _bCheatGuaranteeProgressivePickemTwo : false; }
      set { _bCheatGuaranteeProgressivePickemTwo = value; }
    }

    /// <summary>
    /// Return if dashing dollars is force-triggered and, on top of that, the player
    /// gets selected trinkets to give free spins.
    /// 
    /// Force dashing dollars and free spins.
    /// </summary>
    public bool bCheatDashingDollarsAndFreeSpins
    {
      get { return IsCheatingEnabled ? _bCheatDashingDollarsAndFreeSpins : false; }
      set { _bCheatDashingDollarsAndFreeSpins = value; }
    }

    //---------------------------------------
    // Overrides
    //---------------------------------------
    protected override void SetReelProbs(bool bDoingFreeSpins)
    {
      // Main game only: after the base reel strips are set, coin symbols are placed on the three
      // reels picked by a Select_Coins row.
      base.SetReelProbs(bDoingFreeSpins);

      // if we are in freespins, we dont need to set up the reels
      if (bDoingFreeSpins)
      {
        return;
      }

      var iCoinOption = 0;
      var iCoinOptionIndex = GetWeightTable(STR_WEIGHTS_SELECT_COINS).GetWeightedRandomID();
      var strOptionIndex = iCoinOptionIndex.ToString();

      // ------ Coin choosing process
      var iCoinOptionArray = new int[iNumberOfReelsForCoinBonus];
      var iNumberOfSymbolsOnReel = new int[iNumberOfReelsForCoinBonus];
      var iNumberOfCoinPackagesPerReel = new int[iNumberOfReelsForCoinBonus];
      var fAverageCoinPackageProbability = new double[iNumberOfReelsForCoinBonus];
      var ran = new Random();

      var i = 0;
      for (; i < iNumberOfReelsForCoinBonus; ++i)
      {
        var strIDX = i.ToString();
        // Reads the reel index for coin reel i from the chosen Select_Coins row.
        iCoinOptionArray[i] = GetArrayListValueAt(STR_SELECT_COINS_NO_IDX + strOptionIndex, i);

        if (bCheatTriggerDashingDollars)
        {
          // Override puts coins on reels 0, 1 and 2.
          iCoinOptionArray[i] = i;
        }
      }

      if (bCheatDashingDollarsAndFreeSpins)
      {
        // Override puts coins on reels 0, 1 and 4.
        iCoinOptionArray[0] = 0;
        iCoinOptionArray[1] = 1;
        iCoinOptionArray[2] = 4;
      }

      i = 0;
      for (; i < iNumberOfReelsForCoinBonus; ++i)
      {
        var strIDX = i.ToString();
        iNumberOfSymbolsOnReel[i] = SavedReelProbs[0][iCoinOptionArray[i]].Length;
        // Coin package count is reel length times chance numerator over denominator. For example,
        // 50 stops at 1/4 gives 12.
        iNumberOfCoinPackagesPerReel[i] = (iNumberOfSymbolsOnReel[i] * GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strIDX, 0)) / GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strIDX, 1);
        // Fractional remainder of the same ratio. With 50 stops at 1/4 that is 12.5 % 12 = 0.5, so
        // a 50% chance of a 13th package.
        fAverageCoinPackageProbability[i] = ((double)iNumberOfSymbolsOnReel[i] * GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strIDX, 0)) / GetArrayListValueAt(STR_COIN_BACKGROUND_REEL_CHANCE_NO_IDX + strIDX, 1) % iNumberOfCoinPackagesPerReel[i];
        var reelcoinrng = (double)ran.Next(0, iRandomCoinAdditionNumber);
        reelcoinrng /= (double)iRandomCoinAdditionNumber;
        if (reelcoinrng < fAverageCoinPackageProbability[i])
        {
          ++iNumberOfCoinPackagesPerReel[i];
        }


        // The first package starts at the reel's own index and moves forward to the next symbol
        // with id 6 to 13.
        var iReelCoinReplacePosition = new int[iNumberOfCoinPackagesPerReel[i]];
        var iReelCoinRealPosition = new int[iNumberOfCoinPackagesPerReel[i]];
        iReelCoinReplacePosition[0] = iCoinOptionArray[i];
        iReelCoinRealPosition[0] = iCoinOptionArray[i];
        while (SavedReelProbs[0][iCoinOptionArray[i]][iReelCoinRealPosition[0]] < 6 ||
          SavedReelProbs[0][iCoinOptionArray[i]][iReelCoinRealPosition[0]] > 13)
        {
          ++iReelCoinRealPosition[0];
        }

        // Packages are evenly spaced one stride apart from the previous nominal position, e.g. 50
        // / 13 = 3 stops, then each moves forward to a card symbol.
        var iCPDistanceFromLastCP = iNumberOfSymbolsOnReel[i] / iNumberOfCoinPackagesPerReel[i];
        for (var j = 1; j < iNumberOfCoinPackagesPerReel[i]; j++)
        {
          iReelCoinReplacePosition[j] = iReelCoinReplacePosition[j - 1] + iCPDistanceFromLastCP;
          iReelCoinRealPosition[j] = (iReelCoinReplacePosition[j - 1] + iCPDistanceFromLastCP) % iNumberOfSymbolsOnReel[i];
          while (SavedReelProbs[0][iCoinOptionArray[i]][iReelCoinRealPosition[j]] < 6 ||
            SavedReelProbs[0][iCoinOptionArray[i]][iReelCoinRealPosition[j]] > 13)
          {
            iReelCoinRealPosition[j] = (iReelCoinRealPosition[j] + 1) % iNumberOfSymbolsOnReel[i];
          }
        }

        for (var j = 0; j < iNumberOfCoinPackagesPerReel[i]; j++)
        {
          // Writes into ReelProbs while reading SavedReelProbs, so repeat spins start again from
          // the saved strips.
          ReelProbs[0][iCoinOptionArray[i]][iReelCoinRealPosition[j]] =
            GetMysteryReplacementSymbol(SavedReelProbs[0][iCoinOptionArray[i]][iReelCoinRealPosition[j]], 0, iCoinOptionArray[i]) + iDifferenceBetweenCoinAndActualSymbols;
        }
      }
    }

    protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
    {
      // Pickem prizes are decided ahead of time on main game spins only; free spins keep the
      // previous lists.
      if (!bDoingFreeSpins)
      {
        SetupDashingDollarsPickem();
      }

      return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
    }

    //---------------------------------------
    // Dashing Dollars Pickem Functions/Variables
    //---------------------------------------
    private PhantomPickemPrizeList pppPickemOneValues;
    private PhantomPickemPrizeList pppPickemTwoValues;

    private long lTotalPickemOneAward;
    private long lTotalPickemTwoAward;
    private long lTotalPickemCombinedAward;

    private bool _bCheatTriggerDashingDollars;

    private int _iCheatNumberOfProgressivesPickemOne;
    private int _iCheatNumberOfProgressivesPickemTwo;

    private int _iCheatProgressiveOnePickemOne;
    private int _iCheatProgressiveTwoPickemOne;
    private int _iCheatProgressiveThreePickemOne;

    private int _iCheatProgressiveOnePickemTwo;
    private int _iCheatProgressiveTwoPickemTwo;
    private int _iCheatProgressiveThreePickemTwo;

    private bool _bCheatGuaranteeProgressivePickemOne;
    private bool _bCheatGuaranteeProgressivePickemTwo;

    private bool _bCheatDashingDollarsAndFreeSpins;

    private void SetupDashingDollarsPickem()
    {
      // Resets both lists and totals so nothing carries over from the previous spin.
      pppPickemOneValues.Clear();
      pppPickemTwoValues.Clear();

      lTotalPickemOneAward = 0L;
      lTotalPickemTwoAward = 0L;
      lTotalPickemCombinedAward = 0L;

      var iNumberOfProgressivesInPickem = new int[iNumberOfPickemRounds];
      var strNumberOfProgressivesInPickem = new string[iNumberOfPickemRounds];

      var iNumberOfHighPrizesInPickem = new int[iNumberOfPickemRounds];
      var iNumberOfLowPrizesInPickem = new int[iNumberOfPickemRounds];

      // Decide the number of progressives available in each pickem round
      for (var j = 0; j < iNumberOfPickemRounds; j++)
      {
        // Number of progressives for this round; the cheat overrides it. The remaining slots out
        // of 7 are split between high and low prizes.
        iNumberOfProgressivesInPickem[j] = GetWeightTable(STR_WEIGHTS_NUMBER_OF_PROGRESSIVES).GetWeightedRandomID();

        if (j == 0 && iCheatNumberOfProgressivesPickemOne != -1)
        {
          iNumberOfProgressivesInPickem[j] = iCheatNumberOfProgressivesPickemOne;
        }

        if (j == 1 && iCheatNumberOfProgressivesPickemTwo != -1)
        {
          iNumberOfProgressivesInPickem[j] = iCheatNumberOfProgressivesPickemTwo;
        }

        strNumberOfProgressivesInPickem[j] = iNumberOfProgressivesInPickem[j].ToString();
        iNumberOfHighPrizesInPickem[j] = GetWeightTable(STR_WEIGHTS_NUMBER_OF_HIGH_PRIZES_NO_IDX + strNumberOfProgressivesInPickem[j] + "_Progressives").GetWeightedRandomID();
        iNumberOfLowPrizesInPickem[j] = iNumberOfPickemPrizes - iNumberOfProgressivesInPickem[j] - iNumberOfHighPrizesInPickem[j];

        if (iNumberOfProgressivesInPickem[j] > 0)
        {
          for (var k = 0; k < iNumberOfProgressivesInPickem[j]; k++)
          {
            // pick the progressive.
            var iPickemProgressive = GetWeightTable(STR_WEIGHTS_PROGRESSIVE_PICK).GetWeightedRandomID();

            // Cheat for a specific progressive in a specific pickem.
            if (j == 0)
            {
              if (k == 0 && iCheatProgressiveOnePickemOne != -1)
              {
                // Cheat values are zero based; the weight table ids start at 1, hence +1. The
                // prize value lookup subtracts 1 again.
                iPickemProgressive = iCheatProgressiveOnePickemOne + 1;
              }
              else if (k == 1 && iCheatProgressiveTwoPickemOne != -1)
              {
                iPickemProgressive = iCheatProgressiveTwoPickemOne + 1;
              }
              else if (k == 2 && iCheatProgressiveThreePickemOne != -1)
              {
                iPickemProgressive = iCheatProgressiveThreePickemOne + 1;
              }
            }

            if (j == 1)
            {
              if (k == 0 && iCheatProgressiveOnePickemTwo != -1)
              {
                iPickemProgressive = iCheatProgressiveOnePickemTwo + 1;
              }
              else if (k == 1 && iCheatProgressiveTwoPickemTwo != -1)
              {
                iPickemProgressive = iCheatProgressiveTwoPickemTwo + 1;
              }
              else if (k == 2 && iCheatProgressiveThreePickemTwo != -1)
              {
                iPickemProgressive = iCheatProgressiveThreePickemTwo + 1;
              }
            }

            var iProgressiveTypeValue = GetArrayListValueAt(STR_PROGRESSIVE_VALUES, iPickemProgressive - 1);

            int iCurrentProgressivePickemPrize;
            // The type is found by matching the value against the first three table entries, so
            // equal values fall to the earliest tier; anything else counts as Mini.
            if (iProgressiveTypeValue == GetArrayListValueAt(STR_PROGRESSIVE_VALUES, 0))
            {
              iCurrentProgressivePickemPrize = iProgressiveGrandPickemPrize;
            }
            else if (iProgressiveTypeValue == GetArrayListValueAt(STR_PROGRESSIVE_VALUES, 1))
            {
              iCurrentProgressivePickemPrize = iProgressiveMajorPickemPrize;
            }
            else if (iProgressiveTypeValue == GetArrayListValueAt(STR_PROGRESSIVE_VALUES, 2))
            {
              iCurrentProgressivePickemPrize = iProgressiveMinorPickemPrize;
            }
            else
            {
              iCurrentProgressivePickemPrize = iProgressiveMiniPickemPrize;
            }

            if (j == 0)
            {
              pppPickemOneValues.AddPrize(iProgressiveTypeValue, iCurrentProgressivePickemPrize);
            }

            if (j == 1)
            {
              pppPickemTwoValues.AddPrize(iProgressiveTypeValue, iCurrentProgressivePickemPrize);
            }
          }
        }

        // Once all progressives are taken, we add the high prize values within the same pickem
        if (iNumberOfHighPrizesInPickem[j] > 0)
        {
          for (var k = 0; k < iNumberOfHighPrizesInPickem[j]; k++)
          {
            var iPickemHighPrize = GetWeightTable(STR_WEIGHTS_HIGH_PRIZE_PICK).GetWeightedRandomID();
            if (j == 0)
            {
              pppPickemOneValues.AddPrize(iPickemHighPrize, iHighValuePickemPrize);
            }

            if (j == 1)
            {
              pppPickemTwoValues.AddPrize(iPickemHighPrize, iHighValuePickemPrize);
            }
          }
        }

        // Finally, we add the low prize values until we have no more left and that closes the pickem and its values
        if (iNumberOfLowPrizesInPickem[j] > 0)
        {
          for (var k = 0; k < iNumberOfLowPrizesInPickem[j]; k++)
          {
            var iPickemLowPrize = GetWeightTable(STR_WEIGHTS_LOW_PRIZE_PICK).GetWeightedRandomID();
            if (j == 0)
            {
              pppPickemOneValues.AddPrize(iPickemLowPrize, iLowValuePickemPrize);
            }

            if (j == 1)
            {
              pppPickemTwoValues.AddPrize(iPickemLowPrize, iLowValuePickemPrize);
            }
          }
        }

        // Guarantee cheats skip the shuffle, leaving progressives first, then high prizes, then
        // low prizes.
        if (j == 0 && !bCheatGuaranteeProgressivePickemOne)
        {
          pppPickemOneValues.Shuffle();
        }

        if (j == 1 && !bCheatGuaranteeProgressivePickemTwo)
        {
          pppPickemTwoValues.Shuffle();
        }

        // Adds up the first five prizes of the round in list order, then resets the list so the
        // player's picks start from its head.
        int[] iPickemResults = new int[iNumberOfPickemPicks];
        while (iPickemResults[j] < iNumberOfPickemPicks)
        {
          if (j == 0)
          {
            lTotalPickemOneAward += pppPickemOneValues.GetNext().iPrizeValue;
          }

          if (j == 1)
          {
            lTotalPickemTwoAward += pppPickemTwoValues.GetNext().iPrizeValue;
          }

          iPickemResults[j]++;
        }

        if (j == 0)
        {
          pppPickemOneValues.Reset();
        }

        if (j == 1)
        {
          pppPickemTwoValues.Reset();
        }
      }

      lTotalPickemCombinedAward = lTotalPickemOneAward + lTotalPickemTwoAward;
    }

    /// <summary>
    /// Returns 1 (yes) under either trigger cheat; otherwise the result is weighted.
    /// </summary>
    public int GetCoinFlipResult()
    {
      if (!bCheatTriggerDashingDollars && !bCheatDashingDollarsAndFreeSpins)
      {
        return GetWeightTable(STR_WEIGHTS_COIN_FLIP).GetWeightedRandomID();
      }
      else
      {
        return 1; // COIN FLIP ID | 0 - NO | 1 - YES
      }
    }

    /// <summary>
    /// Returns clones, so callers can draw from them without moving this model's own lists.
    /// </summary>
    public PhantomPickemPrizeList GetShuffledPickemOnePrizeList()
    {
      return pppPickemOneValues.Clone();
    }

    public PhantomPickemPrizeList GetShuffledPickemTwoPrizeList()
    {
      return pppPickemTwoValues.Clone();
    }

    public long GetTotalPickemOnePrizeAward()
    {
      return lTotalPickemOneAward;
    }

    public long GetTotalPickemTwoPrizeAward()
    {
      return lTotalPickemTwoAward;
    }

    public long GetTotalPickemCombinedPrizeAward()
    {
      return lTotalPickemCombinedAward;
    }
  }
}
