/*
 * Picks an ID by weighted random draw over integer rows, summing each row's second element into
 * the total once at construction.
 */
using UnityEngine;

using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation
{
  public class HydraPhantomWeightTable
  {
    public int[][] weightsList;
    public int totalWeight = -1;

    public HydraPhantomWeightTable(int[][] weights)
    {
      weightsList = weights;
      totalWeight = 0;

      foreach (int[] id in weightsList)
        totalWeight += id[1];
    }

    /// <summary>
    /// Returns the first row whose running weight sum exceeds the draw, else -1; with weights 3 and
    /// 5, a draw of 4 skips row one (sum 3) and picks row two (sum 8).
    /// </summary>
    public int GetRandomID()
    {
      int result = -1;
      int listPos = 0;
      int weightedPos = 0;
      bool found = false;
      weightedPos = SDRandomSingleton.Instance.IntRange(0, totalWeight);
      for (int i = 0; (i < weightsList.Length) && (found == false); i++)
      {
        listPos = listPos + weightsList[i][(int)WeightIndices.iWeight];
        if (listPos > weightedPos)
        {
          found = true;
          result = weightsList[i][(int)WeightIndices.iID];
        }
      }
      return result;
    }
  }
}
