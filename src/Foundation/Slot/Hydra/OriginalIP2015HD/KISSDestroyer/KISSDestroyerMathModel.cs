/*
 * Extends the shared math model with this game's multiplier (KISS) symbol and free-spin logic. The
 * constructor registers the weight, value, free-spin and reel-probability keys whose tables the
 * methods below read by name. SetMysteryReplacementSymbols picks a multiplier symbol for the base
 * and free-spin reel sets, and GetMysteryReplacementSymbol then uses that pick to swap one clump
 * on reel 4 for a replacement ID. The cheat setters store one-shot overrides, which the next pick
 * uses and clears. Other helpers read pay tables, draw two distinct KISS picks per triggering
 * wild, and choose reel stops.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
using UnityEngine;

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class KISSDestroyerMathModel : HydraPhantomMathModel
{
    /// <summary>
    /// GetMysteryReplacementSymbol indexes this directly by reel set ID, so reel sets 0 and 1
    /// always read -1 and get no replacement.
    /// </summary>
    protected int[] iKissMultiplierSymbol;
    protected int iTallSymbolTracker;

    public int[] iMults = new int[]{1,2,3,5,10};
    public long[] lCreditScatter = new long[]{0L, 50L, 100L, 200L, 400L};
    public int[] iNumSpins = new int[]{5, 10, 15, 25, 50};

    protected const int KISS_HEIGHT = 4;
    private const int MAX_WILD_COUNT = 3;
    private const int KISS_TO_ADD = 2;
    /// <summary>
    /// GetMultiplierForKiss indexes this by iIndex. Index 0 is never read, because iIndex 0 means
    /// no cheat; a cheat value of 5 yields 100.
    /// </summary>
    private int[] iKissCheats = new int[] { 1, 2, 3, 5, 10, 100 };
    /// <summary>
    /// Three rows, one per triggering wild, of two picks each; -1 marks a slot with no pick.
    /// </summary>
    private int[][] iKissForEachWildFSTrigger = new int[MAX_WILD_COUNT][] {
        new int[KISS_TO_ADD], new int[KISS_TO_ADD], new int[KISS_TO_ADD] };
    private int[] iKissPicks = new int[] { 1, 2, 3 };
    private int iIndex, iKiss;

    public KISSDestroyerMathModel()
    {
        // The keys registered here are the names the lookups below use, for example
        // WeightTables["MultiplierValue"].
        WeightKeys.Add("MultiplierSymbol");
        WeightKeys.Add("MultiplierValue");
        WeightKeys.Add("FSMultiplierSymbol");
        WeightKeys.Add("FSMultiplierValue");

        ValueKeys.Add("MixedPay");
        ValueKeys.Add("Multiplier");
        ValueKeys.Add("CreditAward");

        FreeSpinKeys.Add("InitialSpins");
        FreeSpinKeys.Add("InitialSpins");

        ReelProbKeys.Add("Main Reels");
        ReelProbKeys.Add("FS Reels");
        ReelProbKeys.Add("Main Dog Reels");
        ReelProbKeys.Add("FS Dog Reels");

        // Fills the wild picks with -1 so they read as empty before any trigger.
        ResetKissForWildFSTrigger();
    }

    /**
     * Reset for the next spin for free spin KISS triggers
     **/
    public void ResetKissForWildFSTrigger() {
        for (int i = 0; i < MAX_WILD_COUNT; i++) {
            for (int j = 0; j < KISS_TO_ADD; j++) {
                iKissForEachWildFSTrigger[i][j] = -1;
            }
        }
    }

    /**
     * For each wild being trigger of free spins, this method will generate
     * random 2 numbers (1-3) to add KISS for each spin
     **/
    public void SetKissForWildFSTriggerCount(int iCount) {
        int iDivideIndex = iKissPicks.Length;
        ResetKissForWildFSTrigger();
        // A count outside 0 to 3 leaves every row at -1 from the reset above.
        if (0 <= iCount && iCount <= 3) {
            for (int i = 0; i < iCount; i++) {
                for (int j = 0; j < KISS_TO_ADD; j++) {
                     
                    // This is a partial shuffle. For j 0 the range stays 3, and for j 1 it shrinks
                    // to 2. Each chosen value is swapped to the end of the active range so it
                    // cannot be drawn again, which gives two distinct values per wild.
                    iDivideIndex -= j;
                    int iTmpIndex =
                        Mathf.FloorToInt((float)SDRandomSingleton.Instance.NumberRange(0L, 1L) * iDivideIndex);
                    iKissForEachWildFSTrigger[i][j] = iKissPicks[iTmpIndex];
                    iKissPicks[iTmpIndex] = iKissPicks[iDivideIndex - 1];
                    iKissPicks[iDivideIndex - 1] = iKissForEachWildFSTrigger[i][j];
                }
                // The range resets to 3 for each wild, but iKissPicks stays permuted across wilds
                // and calls, so later draws start from the swapped order.
                iDivideIndex = iKissPicks.Length;
            }
        }

    }

    /// <summary>
    /// Returns the live array, not a copy, so callers see any later resets and picks.
    /// </summary>
    public int[][] GetKissForWildFSTrigger() {
        return iKissForEachWildFSTrigger;
    }

    public int GetKissForMultiplier(bool bDoingFreeSpins)
    {
        // Reads slot 3 in free spins and slot 2 otherwise, the same slots
        // GetMysteryReplacementSymbol reads for reel sets 3 and 2.
        int iType = (bDoingFreeSpins) ? 3 : 2;
        return iKissMultiplierSymbol[iType];
    }

    public int GetMultiplierForKiss(bool bDoingFreeSpins)
    {
        string sName = (bDoingFreeSpins) ? "FSMultiplierValue" : "MultiplierValue";
        // A nonzero cheat index overrides the weighted draw; clearing it to 0 right after makes
        // the cheat apply to a single call.
        int iMult = (iIndex == 0) ?
            WeightTables[sName].GetWeightedRandomID() : iKissCheats[iIndex];
        iIndex = 0;
        // In free spins, a result of 100 from either source is replaced by one fresh weighted draw
        // from the free-spin table.
        if (iMult == 100 && bDoingFreeSpins)
        {
            iMult = WeightTables[sName].GetWeightedRandomID();
        }
        return iMult;
    }

    /* iKissLanded value between 0 and 5 inclusively is expected */
    public int GetFSMultiplierByKissLanded(int numKissLanded)
    {
        // Indexes the Multiplier table directly by count, so count 0 reads its first entry;
        // GetMixedPay shifts by one instead.
        return ValueTables["Multiplier"][numKissLanded];
    }

    /* iKissLanded value between 0 and 5 inclusively is expected */
    public int GetFSScatterPayByKissLanded(int numKissLanded)
    {
        return ValueTables["CreditAward"][numKissLanded];
    }

    /* param numKissLanded must be between 1 and 5 inclusively */
    public int GetMixedPay(int numKissLanded)
    {
        // Counts outside 1 to 5 return 0 without touching the table; count 1 reads entry 0 and
        // count 5 reads entry 4.
        if (numKissLanded < 1 || 5 < numKissLanded)
        {
            return 0;
        }
        return ValueTables["MixedPay"][numKissLanded - 1];
    }

    public override int GetNextReelStop(int iReelSetId, int iReel)
    {
        // The result is a random multiple of the step, moved back one position with wrap-around.
        // Reel sets 2 and 3 use step 4, so with 40 stops a draw of 0 gives 39 and a draw of 1
        // gives 3; other sets use step 1.
        int iIndexOrigin = -1;
        int iLen = ReelProbs[iReelSetId][iReel].Length;
        int iVirtualStep = (iReelSetId == 2 || iReelSetId == 3) ? 4 : 1;

        return
                (SDRandomSingleton.Instance.IntRange(0, iLen / iVirtualStep) * iVirtualStep +
                 iIndexOrigin + iLen) % iLen;
    }

    protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
    {
        // Rebuilt on every call, so slots 0 and 1 stay -1.
        iKissMultiplierSymbol = new[] { -1, -1, -1, -1 };
        /* Because now there are 3 types of the multipliers, we set
         *  [2] = the multiplier symbol on the base
         *  [3] = the multiplier symbol on the free spin
         */
        iKissMultiplierSymbol[2] = (iKiss == 0) ?
            WeightTables["MultiplierSymbol"].GetWeightedRandomID() : iKiss - 1;
        iKissMultiplierSymbol[3] = (iKiss == 0) ?
            WeightTables["FSMultiplierSymbol"].GetWeightedRandomID() : iKiss - 1;
        // A nonzero cheat value n selects symbol n - 1 for both reel sets; clearing iKiss here
        // limits the cheat to this one call.
        iKiss = 0;
        
        return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
    }

    protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
    {
        int iMultiplierSymbol = iKissMultiplierSymbol[iReelSetId];

        // Only reel 4 changes, and only the clump on the last row of the chosen symbol's block of
        // KISS_HEIGHT. Symbol 0 matches clump 3 and returns 25; symbol 2 matches clump 11 and
        // returns 27. Every other clump returns its own index.
        if (iReel == 4 && iMultiplierSymbol != -1)
        {
            if (iClumpIndex - KISS_HEIGHT * (iMultiplierSymbol + 1) + 1 == 0)
            {
                int iMultKey = 25 + iMultiplierSymbol;
                return iMultKey;
            }
        }
        return iClumpIndex;
    }

    // KISS ::: We need to funnel the reel locations away from the wilds when doc is in the Ack
    public int GetKissReelStop(int iReelSetID, int iReelID, int iDogID)
    {
        int[][] iKissReels = GetReelProbsForSet(iReelSetID);
        int iForbidden = 0;
        int iOccur = 0;
        // The default stop is 7, or 15 on reel 4, and dog 0 always keeps it.
        int iStop = 7;        
        
        // Dog 4 and any ID outside 0 to 5 leave the forbidden symbol at 0, but since the ID is
        // nonzero the search below still runs.
        switch (iDogID)
        {
            case 0: iStop = 7;
                break;
            case 1: iForbidden = 4;
                break;
            case 2: iForbidden = 8;
                break;
            case 3: iForbidden = 12;
                break;
            case 4: iForbidden = 0;
                break;
            case 5: iForbidden = 21;
                break;
        }
        
        if (iReelID == 4)
        {
            iStop = 15;
        }
                
        if (iDogID != 0)
        {
            // The stop is the position just before the first occurrence of the forbidden symbol.
            // If the symbol is missing, the default of 7 or 15 stays. If it sits at position 0,
            // the stop wraps to the last position.
            for (iOccur = 0; iOccur < iKissReels[iReelID].Length; iOccur++)
            {
                if (iKissReels[iReelID][iOccur] == iForbidden)
                {
                    // With 30 stops and the forbidden symbol first at position 10, the stop is 9.
                    iStop = (iOccur - 1 + iKissReels[iReelID].Length) % iKissReels[iReelID].Length;
                    break;
                }
            }
        }
        return iStop;
    }

    public int GetCocoScatterPayout(int iTriggeredNumberOfCoco)
    {
        // Reads CreditAward by count through the base helper, while GetFSScatterPayByKissLanded
        // indexes ValueTables directly.
        return GetArrayListValueAt("CreditAward", iTriggeredNumberOfCoco);
    }

    /* Cheat keys */
    public void SetKissForMult(int iNewKISS)
    {
        // Held until the next SetMysteryReplacementSymbols call, which uses it and resets it to 0;
        // 0 means no override.
        iKiss = iNewKISS;
    }

    public void SetMultForKiss(int iNewMult)
    {
        // The next GetMultiplierForKiss call reads this as an index into iKissCheats and then
        // clears it.
        iIndex = iNewMult;
    }
}
}
