using System.Text;
using System;

namespace RENNOTIA.Foundation.Slot
{
  /// <summary>
  /// Holds the landed symbol ids per reel; each reel may have its own row count.
  /// </summary>
  public class PayWindow
  {
    public PayWindow(int[] iReelRowCount, int iReelSetId = 0)
    {
      Int32 iNumReels = iReelRowCount.Length;
      this.PatternSize = iReelRowCount;
      this.Window = new int[iNumReels][];
      this.ReelSetID = iReelSetId;

      for (Int32 j = 0; j < iNumReels; j++)
      {
        this.Window[j] = new int[iReelRowCount[j]];
      }
    }

    /// <summary>
    /// Gets the slot symbols in the payline window.
    /// </summary>
    public int[][] Window { get; private set; }

    /// <summary>
    /// Gets the row count of each reel.
    /// </summary>
    public int[] PatternSize { get; private set; }

    /// <summary>
    /// Gets the reel set id for the reels used to generate the landed symbols.
    /// </summary>
    public int ReelSetID { get; private set; }

    /// <summary>
    /// Counts every cell on every reel that holds iSymbol; returns 0 when it never lands.
    /// </summary>
    public int GetSymbolCount(int iSymbol)
    {
      int iCount = 0;
      for (int iReel = 0; iReel < this.Window.Length; iReel++)
      {
        for (int iSymbolIndex = 0; iSymbolIndex < this.Window[iReel].Length; iSymbolIndex++)
        {
          if (this.Window[iReel][iSymbolIndex] == iSymbol)
            iCount++;
        }
      }
      return iCount;
    }

    /// <summary>
    /// PayWindow class is now a reference type because styling requires dynamically changing the Window array after it has been initialized.
    /// Use this to deep copy PayWindows if needed.
    /// </summary>
    public PayWindow Clone()
    {
      // The first reel's row data only sizes the temporary window; the Window is rebuilt below at
      // full shape.
      PayWindow clone = new PayWindow(Window[0], ReelSetID);
      clone.Window = new int[Window.Length][];
      for (int i = 0; i < Window.Length; ++i) clone.Window[i] = new int[Window[i].Length];
      for (int i = 0; i < Window.Length; ++i) {
        // Values are copied cell by cell so the clone shares no arrays with the source.
        for (int j = 0; j < Window[i].Length; ++j) clone.Window[i][j] = Window[i][j];
      }
      return clone;
    }

    /// <summary>
    /// One line per reel, e.g. "[Reel:0] [Symbols] 4 7 2".
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      for (int iReel = 0; iReel < this.Window.Length; iReel++)
      {
        sb.AppendFormat("[Reel:{0}] [Symbols]", iReel);
        for (int iSym = 0; iSym < this.Window[iReel].Length; iSym++)
        {
          sb.AppendFormat(" {0}", this.Window[iReel][iSym]);
        }
        sb.AppendLine();
      }
      return sb.ToString();
    }
  }
}
