/*
 * Supplies this game's random outcomes from tables that the base model loads by name: the
 * constructor registers five reel-probability keys, four weight tables and four value lists. The
 * methods read these back to pick free-spin counts, free-game reel sizes, feature triggers and
 * jackpot pick'em results. The pick'em list is drawn from Jackpot_Pickem_List without repeats and
 * is cut off once three prizes of one type have been collected. Cheat hooks can force the reel
 * size, the feature trigger and the pick'em list.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class DancingDrumsMathModel : HydraPhantomMathModel
  {
    private const string STR_MAIN = "Main";
    private const string STR_FREE_A = "Free_A";
    private const string STR_FREE_B = "Free_B";
    private const string STR_FREE_C = "Free_C";
    private const string STR_FREE_D = "Free_D";
    private const string STR_CONST_ACTIVE_JACKPOT = "Active_Jackpot";
    private const string STR_CONST_FG_REELSIZE = "FG_ReelSize";
    private const string STR_CONST_FG_SPINAMOUNT = "FG_SpinAmount";
    private const string STR_CONST_JACKPOT_PICKEM_LIST = "Jackpot_Pickem_List";
    private const string STR_CONST_JACKPOTPRIZE = "JackpotPrize";
    private const string STR_CONST_FS_COUNT = "FS_Count";
    private const string STR_CONST_FS_RETRIGGER = "FS_Retrigger";
    private const string STR_CONST_JACKPOT_PRIZE_TYPE = "JackpotPrizeType";
    /// <summary>
    /// Number of same-type prizes that ends the pick'em draw.
    /// </summary>
    private const int NUM_TO_MATCH = 3;
    private int _iFS_Pick;
    private bool _bCheatReelSize;
    private int _iReelPick;

    public DancingDrumsMathModel()
    {
      this.ReelProbKeys.Add("Main");
      this.ReelProbKeys.Add("Free_A");
      this.ReelProbKeys.Add("Free_B");
      this.ReelProbKeys.Add("Free_C");
      this.ReelProbKeys.Add("Free_D");
      this.WeightKeys.Add("Active_Jackpot");
      this.WeightKeys.Add("FG_ReelSize");
      this.WeightKeys.Add("FG_SpinAmount");
      this.WeightKeys.Add("Jackpot_Pickem_List");
      this.ValueKeys.Add("JackpotPrize");
      this.ValueKeys.Add("FS_Count");
      this.ValueKeys.Add("FS_Retrigger");
      this.ValueKeys.Add("JackpotPrizeType");
    }

    public bool IsCheatingEnabled { get; set; }

    /// <summary>
    /// Ignores nBonusSymbols and always returns the first FS_Retrigger entry.
    /// </summary>
    public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
    {
      return this.GetArrayListValueAt("FS_Retrigger", 0);
    }

    /// <summary>
    /// When iFS_Pick is -1, the result is the ID drawn from the FG_SpinAmount weight table itself;
    /// any other value is used as an index into the FS_Count list. The result is also stored in
    /// _iFS_Pick.
    /// </summary>
    public int GetNumberOfFreeSpins(int iFS_Pick)
    {
      this._iFS_Pick = iFS_Pick != -1 ? this.GetArrayListValueAt("FS_Count", iFS_Pick) : this.GetWeightTable("FG_SpinAmount").GetWeightedRandomID();
      return this._iFS_Pick;
    }

    public int GetFreeGameReelSize()
    {
      if (!this._bCheatReelSize)
        return this.GetWeightTable("FG_ReelSize").GetWeightedRandomID();
      return this._iReelPick;
    }

    public void CheatReelSize(bool bCheatReelSizeEnabled, int iReelPick)
    {
      this._bCheatReelSize = bCheatReelSizeEnabled;
      this._iReelPick = iReelPick;
    }

    /// <summary>
    /// A cheat list is used only when cheating is enabled and the list already holds three prizes
    /// of one type; otherwise a fresh draw is made.
    /// </summary>
    public PhantomPickemPrizeList GetCoinPrizeList(PhantomPickemPrizeList ppplCheatList = null)
    {
      if (ppplCheatList != null && this.IsCheatingEnabled && this.IsAnyCountGreaterThanOrEqualToN(ppplCheatList, 3))
        return ppplCheatList;
      return this.PickUntilYouMatchN(3);
    }

    /// <summary>
    /// Rolls the Active_Jackpot table once per wild and triggers on the first roll that returns ID
    /// 1; with zero wilds and no cheat it returns false.
    /// </summary>
    public bool ShouldTriggerFeature(bool bCheatTrigger, int iWildCount)
    {
      if (bCheatTrigger)
        return true;
      for (int i = 0; i < iWildCount; ++i)
      {
        if (this.GetWeightTable("Active_Jackpot").GetWeightedRandomID() == 1)
          return true;
      }
      return false;
    }

    public int[] GetJackpotValues()
    {
      return this.GetArrayList("JackpotPrize").ToArray();
    }

    /// <summary>
    /// Draws every item of the weight table once, removing each drawn ID so that the result is a
    /// weighted shuffle. Each ID maps to a prize type through JackpotPrizeType, and that type maps
    /// to a value through JackpotPrize.
    /// </summary>
    private PhantomPickemPrizeList GetJackpotPrizeList(PhantomPickemPrizeList ppplCheatList = null)
    {
      PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
      PhantomWeightTable weightTable = this.Loader.GetWeightTable("Jackpot_Pickem_List");
      int numberOfItems = weightTable.GetNumberOfItems();
      for (int i = 0; i < numberOfItems; ++i)
      {
        int weightedRandomId = weightTable.GetWeightedRandomID();
        weightTable.RemoveWeight(weightedRandomId);
        int prizeType = this.GetArrayListValueAt("JackpotPrizeType", weightedRandomId);
        int prizeValue = this.GetArrayListValueAt("JackpotPrize", prizeType);
        prizeList.AddPrize(prizeValue, prizeType);
      }
      return prizeList;
    }

    /// <summary>
    /// The check runs before each add, so picking stops right after the third prize of one type.
    /// For example, types 0, 2, 0, 1, 0 are taken and the draw ends with three of type 0. If no
    /// type ever reaches three, every drawn prize is returned.
    /// </summary>
    private PhantomPickemPrizeList PickUntilYouMatchN(int N)
    {
      PhantomPickemPrizeList allPrizes = this.GetJackpotPrizeList(null);
      PhantomPickemPrizeList pickedPrizes = new PhantomPickemPrizeList();
      for (int i = 0; i < allPrizes.prizes.Count; ++i)
      {
        PhantomPickemPrize next = allPrizes.GetNext();
        if (this.IsAnyCountGreaterThanOrEqualToN(pickedPrizes, N) || next == null)
          break;
        pickedPrizes.Add(next);
      }
      return pickedPrizes;
    }

    /// <summary>
    /// Prize types must be 0 to 3 because counts has four slots. The method also calls Reset on the
    /// list it is given, so checking a list changes that list's state.
    /// </summary>
    private bool IsAnyCountGreaterThanOrEqualToN(PhantomPickemPrizeList ppplIn, int N)
    {
      int[] counts = new int[4];
      for (int i = 0; i < ppplIn.prizes.Count; ++i)
      {
        int iPrizeType = ppplIn.prizes[i].iPrizeType;
        ++counts[iPrizeType];
      }
      ppplIn.Reset();
      for (int i = 0; i < counts.Length; ++i)
      {
        if (counts[i] >= N)
          return true;
      }
      return false;
    }
  }
}
