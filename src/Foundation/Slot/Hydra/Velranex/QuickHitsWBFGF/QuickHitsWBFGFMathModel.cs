/*
 * Supplies the math for this game: reel weights, pay tables and the pick-em draw. The constructor
 * registers keys for four reel sets, three pay arrays, the pick-em counts and the free-game count.
 * InitMathVars then builds a master pick list in which each entry's prize value is an asset index
 * from 0 to 3. GetPickemPrizeList clones that list, or a one-shot cheat list set by SetCheatList,
 * and walks it until one index has been hit three times. It records the number of picks that took
 * in iPicked.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public class QuickHitsWBFGFMathModel : HydraPhantomMathModel
  {

    private const string REEL_WEIGHT_INFIX = "_Reel_Weights_R";
    private const string SCATTER_PAYS = "QuickHitPays";
    private const string MIXED_SEVEN_PAYS = "MixedSevenPays";
    private const string MIXED_BAR_PAYS = "MixedBarPays";
    private const string FREE_GAME_COUNT = "FreeGameCount";
    private const string PICKEM_PRIZE_COUNTS = "PickemPrizes";
    private const int REEL_COUNT = 5;
    private const int MAX_PICKS = 3;

    // NOTE: Normally a 'prize' is a prize, but in here we're using it differently.
    // In here the prize list is actually being used to mark the indexes of which
    // assets are being shown.
    // The prize number then stands for the index of the asset.

    private PhantomPrizeList<PhantomPrize> pplMasterList;
    private PhantomPrizeList<PhantomPrize> pplCheatList;
    private bool bIsCheatingPrizeList = false;
    private int[] iPickedPrizes;
    public int iPicked = 0;

    /// <summary>
    /// The order here matches iReelSetId in GetNextReelStop. Each reel set gets one weight key per
    /// reel, such as "Main_Reel_Weights_R0" through "Main_Reel_Weights_R4", which makes 20 weight
    /// keys in all.
    /// </summary>
    private string[] sReelSets = { "Main", "Free", "Fever", "Locking" };

    public QuickHitsWBFGFMathModel()
    {
      int i;
      for (int idReelSet = 0; idReelSet < sReelSets.Length; ++idReelSet)
      {
        string sReelSet = sReelSets[idReelSet];
        ReelProbKeys.Add(sReelSet);
        for (i = 0; i < REEL_COUNT; ++i)
        {
          WeightKeys.Add(sReelSet + REEL_WEIGHT_INFIX + i);
        }// end for (int i = 0;...)
      }// end for (int idReelSet = 0;...)

      ValueKeys.Add(SCATTER_PAYS);
      ValueKeys.Add(MIXED_SEVEN_PAYS);
      ValueKeys.Add(MIXED_BAR_PAYS);
      ValueKeys.Add(PICKEM_PRIZE_COUNTS);

      FreeSpinKeys.Add(FREE_GAME_COUNT);
      FreeSpinKeys.Add(FREE_GAME_COUNT);

    }// end QuickHitsWBFGFMathModel

    public override void InitMathVars()
    {
      base.InitMathVars();
      pplMasterList = new PhantomPrizeList<PhantomPrize>();
      // Each asset index i from 0 to 3 is added as many times as entry i of the pick-em counts
      // says. For example, counts of 3, 4, 5 and 6 would give 18 entries.
      for (int i = 0; i < 4; ++i)
      {
        for (int k = 0; k < GetArrayListValueAt(PICKEM_PRIZE_COUNTS, i); ++k)
        {
          pplMasterList.Add(new PhantomPrize(i));
        }
      }
    }

    public override int GetNextReelStop(int iReelSetId, int iReel)
    {
      int iNumberOfReelStrips = ReelProbs[iReelSetId][iReel].Length;
      // The weighted ID is shifted back two stops and wraps around the strip. With 20 stops, ID 0
      // gives (-2+0+20)%20 = 18 and ID 5 gives 3. Adding the strip length keeps the dividend
      // non-negative for IDs 0 and 1.
      int iMagicNumber = -2;
      int iWeightRed = GetWeightTable(sReelSets[iReelSetId] + REEL_WEIGHT_INFIX + iReel).GetWeightedRandomID();
      return (iMagicNumber + iWeightRed + iNumberOfReelStrips) % iNumberOfReelStrips;
    }

    public int[] GetQuickHitScatterPays()
    {
      return GetArrayList(SCATTER_PAYS).ToArray();
    }

    public int[] GetMixedSevenPays()
    {
      return GetArrayList(MIXED_SEVEN_PAYS).ToArray();
    }

    public int[] GetMixedBarPays()
    {
      return GetArrayList(MIXED_BAR_PAYS).ToArray();
    }

    public PhantomPrizeList<PhantomPrize> GetPickemPrizeList()
    {
      // Hit counters are rebuilt on every call, one for each asset index 0 to 3 created in
      // InitMathVars.
      iPickedPrizes = new int[4];
      // The master list is shuffled even when the cheat list is returned. The cheat list itself is
      // cloned in its given order.
      pplMasterList.Shuffle();
      PhantomPrizeList<PhantomPrize> pplRetVal;
      if (bIsCheatingPrizeList)
        pplRetVal = pplCheatList.Clone();
      else
        pplRetVal = pplMasterList.Clone();
      iPicked = 0;
      // The cheat list is used for this one call only.
      bIsCheatingPrizeList = false;
      PhantomPrize ppPrize;
      // Picks are counted until any index reaches MAX_PICKS. For example, indexes 2, 0, 2, 1, 2
      // stop at the fifth entry with iPicked = 5, and the list is Reset before it is returned. If
      // no index reaches three, the loop ends when GetNext returns null, iPicked equals the list
      // length, and Reset is not called.
      while ((ppPrize = pplRetVal.GetNext()) != null)
      {
        ++iPicked;
        if (++iPickedPrizes[ppPrize.iPrizeValue] == MAX_PICKS)
        {
          pplRetVal.Reset();
          break;
        }// end if
      }// end while
      return pplRetVal;
    }

    public void SetCheatList(PhantomPrizeList<PhantomPrize> pplCheatListIn)
    {
      // The next GetPickemPrizeList call uses a clone of this list instead of the shuffled master.
      bIsCheatingPrizeList = true;
      pplCheatList = pplCheatListIn;
    }// end SetCheatList

    public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
    {
      // The count is 10 whatever the number of bonus symbols.
      return 10;
    }
  }// end QuickHitsWBFGFMathModel
}// end namespace
