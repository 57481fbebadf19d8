/*
 * Math model for TwinFireHD. It registers keys for seven reel probability sets, nine pick weight
 * tables and a level prize list. It picks stops for the bonus reel sets, runs the pick'em ladder
 * and tracks free spins. Reel sets 0 and 1 are left to the base model, and activeReelSet switches
 * between them as free spins start and end; the frame generator reads this value through
 * GetActiveReelSet.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Direct2RealLib;


namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD {
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class TwinFireHDMathModel : Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation.GigMathModel {
    int fsCount;
    public TwinFireHDMathModel () : base() {
      this.ReelProbKeys.Add("Main");
      this.ReelProbKeys.Add("Free");
      this.ReelProbKeys.Add ("TB7");
      this.ReelProbKeys.Add ("DL");
      this.ReelProbKeys.Add ("DJTB7");
      this.ReelProbKeys.Add ("TJDB7");
      this.ReelProbKeys.Add ("7XB7");
      for (int i = 0; i < 9; i++) {
        this.WeightKeys.Add (PICK_BIN + i);
      }
      this.ValueKeys.Add (LEVELS);
    }
    const int LADDER_POS_TOT = 9;
    const string PICK_BIN = "PickBin_Pos_";
    const string LEVELS = "Level_Prizes";
    long prizePicked;
    int activeReelSet = 0;
    public List<PhantomPickemPrizeList> GetPickemPicks () {
      List<PhantomPickemPrizeList> picks = new List<PhantomPickemPrizeList>();
      PhantomPickemPrizeList prizeList;
      int idx = 0;
      int val;
      int[] picksInStep = new int[2];
      int tier=0;
      int step;
      // Each step draws a packed value from the weight table for the current ladder position. Its
      // two nibbles are two picks, shuffled so either may be the one taken. In the first pick, the
      // low three bits are the step and bit 3 is the tier, so tier is 0 or 1, and a tier of 1 ends
      // the ladder. Example: 0x29 gives picks 2 and 9; if 9 comes first, the step is 1 with tier 1
      // and the loop stops, and the other pick is recorded as step 2, tier 0.
      while(idx < 9 && tier==0) {
        prizeList=new PhantomPickemPrizeList();
        val = this.GetWeightTable(PICK_BIN+idx).GetWeightedRandomID();
        picksInStep = new int[2]{val>>4, val & 0x0f};
        HydraUtil.Shuffle(picksInStep, true);
        step = picksInStep[0] & 0x07;
        tier = picksInStep[0] >> 3;
        idx += step;
        // Only the last pass's value is kept, so GetValueForPrizePicked returns the level prize
        // where the ladder stopped.
        this.prizePicked = this.GetArrayListValueAt(LEVELS, idx);
        prizeList.Add(new PhantomPickemPrize(step, tier));

        prizeList.Add(new PhantomPickemPrize(picksInStep[1]&0x07, picksInStep[1]>>3));
        picks.Add(prizeList.Clone());
      }
      return picks;
    }
    public long GetValueForPrizePicked() {
      return this.prizePicked;
    }
    public int GetActiveReelSet() {
      return this.activeReelSet;
    }
    public override int[] SetReelStops (int iReelSet) {
      if(iReelSet == 0 || iReelSet == 1)
        return base.SetReelStops(iReelSet);
      int idx;
      int reelCount = this.ReelProbs [iReelSet].Length;
      int[] stops = new int[reelCount];
      // Cheated stops apply only to sets 2 and above, because sets 0 and 1 have already returned.
      if (this.gigSpinCheated) {
        return this.GetCheatedReelStops(iReelSet);
      }
      for (idx = 0; idx < reelCount; idx++) {
        stops [idx] = this.GetRandomStopForReel (iReelSet, idx);
      }
      return stops;
    }
    public void SetFreeSpinCountBasedOnFrame(SpinFrame frame) {
      // During free spins, each frame uses up one spin, and three of symbol 14 add 12 more.
      // Outside free spins, two of symbol 16 with one of symbol 14 switch to set 1 with 12 spins.
      // Example: with 1 spin left and no retrigger, the count reaches 0 and the set returns to 0.
      if(0 < this.fsCount) {
        this.fsCount--;
        if(frame.FramePayWindow.GetSymbolCount(14) == 3){
          this.fsCount += 12;
        }
      }
      else if(frame.FramePayWindow.GetSymbolCount(16) == 2 && frame.FramePayWindow.GetSymbolCount(14) == 1)
      {
        this.activeReelSet = 1;
        this.fsCount = 12;
      }
      if(this.fsCount == 0) {
        this.activeReelSet = 0;
      }
    }
  }
}
