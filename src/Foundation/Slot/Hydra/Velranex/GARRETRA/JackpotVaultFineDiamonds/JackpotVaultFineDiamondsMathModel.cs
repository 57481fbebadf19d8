/*
 * Registers the reel, weight-table, value-list and free-spin key names with the base math model,
 * then draws game outcomes from those tables. GetWillTriggerVault rolls a per-count table to
 * decide whether a given number of vault symbols opens the vault. GetVaultPrizeList splits one
 * weighted ID into two counts, picks one progressive table, fills six prize slots in a fixed
 * order, shuffles them and returns a clone. GetJackpotValues exposes the PROG_VALUES list as an
 * array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Common;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA;

using JVFDslotState = JackpotVaultFineDiamondsSlotState;
using JVFDenums = JackpotVaultFineDiamondsSlotEnums;

using PhantomPickemPrize = RENNOTIA.Foundation.Slot.PhantomPickemPrize;
using PhantomPickemPrizeList = RENNOTIA.Foundation.Slot.PhantomPickemPrizeList;
using PhantomWeightTable = RENNOTIA.Foundation.PhantomWeightTable;

public class JackpotVaultFineDiamondsMathModel : HydraPhantomMathModel
{
  public const string INGOT_HIGH_CHOICE = "INGOT_HIGH_CHOICE";
  public const string PROG_TABLE_CHOICE = "PROG_TABLE_CHOICE";
  public const string VAULT_TRIGGER_PREFIX = "VAULT_TRIGGER_";
  public const string PROG_TABLE_PREFIX = "PROG_TABLE_";
  public const string PROG_VALUES = "PROG_VALUES";
  public const string HIGH_PRIZE = "HIGH_PRIZE";
  public const string LOW_PRIZE = "LOW_PRIZE";

  public const int PRIZE_COUNT = 6;

  private PhantomPickemPrizeList prizes_VaultPrizeList;

  public JackpotVaultFineDiamondsMathModel()
  {
    ReelProbKeys.Add("Main");
    ReelProbKeys.Add("Free");

    WeightKeys.Add(INGOT_HIGH_CHOICE);
    WeightKeys.Add(PROG_TABLE_CHOICE);
    WeightKeys.Add(HIGH_PRIZE);

    // Adds the three vault-trigger tables VAULT_TRIGGER_1..3 and the three progressive tables
    // PROG_TABLE_0..2.
    for(int i = 0; i < 3; ++i)
    {
      WeightKeys.Add(VAULT_TRIGGER_PREFIX + (i + 1));
      WeightKeys.Add(PROG_TABLE_PREFIX + i);
    }

    ValueKeys.Add(PROG_VALUES);
    ValueKeys.Add(LOW_PRIZE);

    FreeSpinKeys.Add("FS_COUNT");
    FreeSpinKeys.Add("FS_COUNT");
  }

  public bool GetWillTriggerVault(int iVaultCount)
  {
    // Counts outside 1..3 have no table and never trigger; for a count of 2 the roll reads
    // VAULT_TRIGGER_2, and only ID 1 triggers.
    if((iVaultCount >= 1) && (iVaultCount <= 3))
    {
      int iTriggerId = GetWeightTable(VAULT_TRIGGER_PREFIX + iVaultCount).GetWeightedRandomID();

      return iTriggerId == 1;
    }

    return false;
  }

  public PhantomPickemPrizeList GetVaultPrizeList()
  {
    int iIngotChoice = GetWeightTable(INGOT_HIGH_CHOICE).GetWeightedRandomID();
    // The tens digit counts progressive slots and the units digit counts HIGH_PRIZE slots, so ID
    // 24 gives 2 progressive, 4 HIGH_PRIZE and 0 LOW_PRIZE slots.
    int iHighCount = iIngotChoice / 10;
    int iLowCount = (iIngotChoice % 10);

    int iProgTable = GetWeightTable(PROG_TABLE_CHOICE).GetWeightedRandomID();
    // PROG_TABLE_CHOICE must return 0, 1 or 2 to match a registered table.
    PhantomWeightTable cProgTable = GetWeightTable(PROG_TABLE_PREFIX + iProgTable);

    prizes_VaultPrizeList = new PhantomPickemPrizeList();

    for(int i = 0; i < PRIZE_COUNT; ++i)
    {
      if(i < iHighCount)
      {
        int progIndex = cProgTable.GetWeightedRandomID();

        // The progressive ID is 1-based into PROG_VALUES and is kept as the prize's second value;
        // other prizes store 0 there.
        prizes_VaultPrizeList.Add(new PhantomPickemPrize(GetArrayListValueAt(PROG_VALUES, progIndex - 1), progIndex));
      }
      else if(i < iHighCount + iLowCount)
      {
        prizes_VaultPrizeList.Add(new PhantomPickemPrize(GetWeightTable(HIGH_PRIZE).GetWeightedRandomID(), 0));
      }
      else
      {
        // Every slot left after the two counts gets the first LOW_PRIZE value.
        prizes_VaultPrizeList.Add(new PhantomPickemPrize(GetArrayListValueAt(LOW_PRIZE, 0), 0));
      }
    }

    prizes_VaultPrizeList.Shuffle();

    return prizes_VaultPrizeList.Clone();
  }

  public int[] GetJackpotValues()
  {
    return GetArrayList(PROG_VALUES).ToArray();
  }

}

}
