/*
 * Holds pay-combination tables as integer lists and nested lists, filled from a binary stream or
 * copied from another instance. Read consumes five arrays in a fixed order, each with its own
 * encoding, so the order must match how the stream was written; a null array leaves its field
 * null. Read fills only the line-pay fields, while Clone copies all ten fields, pattern ones
 * included, as fresh lists.
 */
using RENNOTIA.Foundation.Slot;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
  public class CombinationPayoutData
  {
    public List<List<int>> iHydraPayCombinations;
    public List<List<int>> iHydraPayCategories;
    public List<int> palLinePayValues;
    public List<int> palTotalLinePayMultipliers;
    public List<int> palExcludedSymbolCatetories;
    public List<List<int>> iHydraPatternPayCombinations;
    public List<List<int>> iHydraPatternPayCategories;
    public List<int> palPatternPayValues;
    public List<int> palTotalPatternPayMultipliers;
    public List<int> palExcludedPatternCatetories;

    /// <summary>
    /// Creates an instance with every field null; Clone uses it so that only non-null source lists
    /// are copied in.
    /// </summary>
    protected CombinationPayoutData()
    {
    }

    /// <summary>
    /// Builds an instance by reading from the stream's current position; the reader is left just
    /// past the fifth array.
    /// </summary>
    public CombinationPayoutData(System.IO.BinaryReader reader)
    {
      this.Read(reader);
    }

    public void Read(System.IO.BinaryReader reader)
    {
      // The first array uses ReadIntArray while the others use the FromBytes variants, so each
      // call must match the element encoding stored at that point in the stream.
      int[] numArray1 = PhantomBinaryUtil.ReadIntArray(reader);
      // Wrapping the array in a List copies its elements, so later edits to the list do not touch
      // the array.
      if (numArray1 != null)
        this.palLinePayValues = new List<int>((IEnumerable<int>) numArray1);
      int[] numArray2 = PhantomBinaryUtil.ReadIntArrayFromBytes(reader);
      if (numArray2 != null)
        this.palTotalLinePayMultipliers = new List<int>((IEnumerable<int>) numArray2);
      int[] numArray3 = PhantomBinaryUtil.ReadIntArrayFromBytes(reader);
      if (numArray3 != null)
        this.palExcludedSymbolCatetories = new List<int>((IEnumerable<int>) numArray3);
      // Each row of the 2D array becomes its own List, keeping each row's length and order.
      int[][] numArray4 = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
      if (numArray4 != null)
      {
        this.iHydraPayCombinations = new List<List<int>>(numArray4.Length);
        for (int index = 0; index < numArray4.Length; ++index)
          this.iHydraPayCombinations.Add(new List<int>((IEnumerable<int>) numArray4[index]));
      }
      int[][] numArray5 = PhantomBinaryUtil.Read2DIntArrayFromBytes(reader);
      if (numArray5 != null)
      {
        this.iHydraPayCategories = new List<List<int>>(numArray5.Length);
        for (int index = 0; index < numArray5.Length; ++index)
          this.iHydraPayCategories.Add(new List<int>((IEnumerable<int>) numArray5[index]));
      }
    }

    /// <summary>
    /// Makes a deep copy: each outer list and each inner list is new, so changing the clone's rows
    /// leaves this instance untouched; null fields stay null in the clone.
    /// </summary>
    public CombinationPayoutData Clone()
    {
      CombinationPayoutData combinationPayoutData1 = new CombinationPayoutData();
      if (this.iHydraPayCombinations != null)
      {
        combinationPayoutData1.iHydraPayCombinations = new List<List<int>>(this.iHydraPayCombinations.Count);
        for (int index = 0; index < this.iHydraPayCombinations.Count; ++index)
          combinationPayoutData1.iHydraPayCombinations.Add(new List<int>((IEnumerable<int>) this.iHydraPayCombinations[index]));
      }
      if (this.iHydraPayCategories != null)
      {
        combinationPayoutData1.iHydraPayCategories = new List<List<int>>(this.iHydraPayCategories.Count);
        for (int index = 0; index < this.iHydraPayCategories.Count; ++index)
          combinationPayoutData1.iHydraPayCategories.Add(new List<int>((IEnumerable<int>) this.iHydraPayCategories[index]));
      }
      if (this.palLinePayValues != null)
        combinationPayoutData1.palLinePayValues = new List<int>((IEnumerable<int>) this.palLinePayValues);
      if (this.palTotalLinePayMultipliers != null)
        combinationPayoutData1.palTotalLinePayMultipliers = new List<int>((IEnumerable<int>) this.palTotalLinePayMultipliers);
      if (this.palExcludedSymbolCatetories != null)
        combinationPayoutData1.palExcludedSymbolCatetories = new List<int>((IEnumerable<int>) this.palExcludedSymbolCatetories);
      // Pattern-pay fields are copied here even though Read never sets them, so values assigned to
      // them directly are carried into the clone.
      if (this.iHydraPatternPayCombinations != null)
      {
        combinationPayoutData1.iHydraPatternPayCombinations = new List<List<int>>(this.iHydraPatternPayCombinations.Count);
        for (int index = 0; index < this.iHydraPatternPayCombinations.Count; ++index)
          combinationPayoutData1.iHydraPatternPayCombinations.Add(new List<int>((IEnumerable<int>) this.iHydraPatternPayCombinations[index]));
      }
      if (this.iHydraPatternPayCategories != null)
      {
        combinationPayoutData1.iHydraPatternPayCategories = new List<List<int>>(this.iHydraPatternPayCategories.Count);
        for (int index = 0; index < this.iHydraPatternPayCategories.Count; ++index)
          combinationPayoutData1.iHydraPatternPayCategories.Add(new List<int>((IEnumerable<int>) this.iHydraPatternPayCategories[index]));
      }
      if (this.palPatternPayValues != null)
        combinationPayoutData1.palPatternPayValues = new List<int>((IEnumerable<int>) this.palPatternPayValues.ToArray());
      if (this.palTotalPatternPayMultipliers != null)
        combinationPayoutData1.palTotalPatternPayMultipliers = new List<int>((IEnumerable<int>) this.palTotalPatternPayMultipliers);
      if (this.palExcludedPatternCatetories != null)
        combinationPayoutData1.palExcludedPatternCatetories = new List<int>((IEnumerable<int>) this.palExcludedPatternCatetories);
      return combinationPayoutData1;
    }
  }
}
