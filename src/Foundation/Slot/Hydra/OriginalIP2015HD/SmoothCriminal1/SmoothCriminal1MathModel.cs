/*
 * Supplies the reel, weight and value table keys and turns mystery clumps into lean symbols. The
 * constructor registers the Main and Free reel tables, lean weight tables for reels 1 and 3 in
 * each mode, and the free-spin count. A negative clump index becomes a left or right lean symbol,
 * with one direction drawn per clump and shared by its cells.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SmoothCriminal1 {
	public class SmoothCriminal1MathModel : HydraPhantomMathModel {
		/**Necessary Constructors**/
		public SmoothCriminal1MathModel() {
			ReelProbKeys.Add("Main");
			ReelProbKeys.Add("Free");
			// l takes only 1 and 3, giving Main_Lean_R_1, FS_Lean_R_1, Main_Lean_R_3 and
			// FS_Lean_R_3.
			for (int l = 1; l < 5; l += 2) {
				WeightKeys.Add(MAIN_LEAN_PREFIX + l);
				WeightKeys.Add(FS_LEAN_PREFIX + l);
			}
			ValueKeys.Add(FS_COUNT);
		}
		//--------------------------------------------------------------
        // Public Methods
        //--------------------------------------------------------------

		public bool IsCheatingEnabled {
			get;
			set;
		}

    public bool bCheatingMichael
    { get { return _bCheatingMichael && IsCheatingEnabled; } set { _bCheatingMichael = value; } }
    private bool _bCheatingMichael;

		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols) {
			// The bonus symbol count is ignored; the award is always the FSCount entry at index 3.
			return GetArrayListValueAt (FS_COUNT, 3);
		}

    private const int TALL_SYMBOL_HEIGHT = 3;
    private int[] iNextSpinMichael = new int[2];

    public void SetMichaelDirectionsForNextSpin(int[] iMichaelDirections)
    {
        iNextSpinMichael = iMichaelDirections;
    }

    const string MAIN_LEAN_PREFIX = "Main_Lean_R_";
    const string FS_LEAN_PREFIX = "FS_Lean_R_";
    const string FS_COUNT = "FSCount";

    private int bCurrentDirection;

    protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
    {
        bool isMain = iReelSetId == 0;
        string whatLeanToUse = isMain ? MAIN_LEAN_PREFIX : FS_LEAN_PREFIX;


        // Index -1 starts a clump, so the direction is chosen there and reused for the following
        // negative indices; with the override on, iReel / 3 maps reel 1 to slot 0 and reel 3 to
        // slot 1.
        if (iClumpIndex == -1)
        {
          if (bCheatingMichael)
          {
            bCurrentDirection = iNextSpinMichael[iReel / 3];
          }
          else
          {
            bCurrentDirection = GetWeightTable(whatLeanToUse + (iReel)).GetWeightedRandomID();
          }
        }

        if (iClumpIndex < 0)
        {
          // Example: index -2 with direction 1 gives 2 + 3 = 5, a right-lean symbol, while
          // direction 0 gives 1 to 3, the left-lean symbols.
          return (-1 * iClumpIndex) + (3 * bCurrentDirection);
        }
        return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
    }
  } // end class SmoothCriminal1MathModel
} // end namespace
