/*
 * Holds one spin's result: reel set, reel stops, pay window, and four pay-type slots for line,
 * pattern, scatter and anyway pays. Callers attach a DoPay delegate per slot. SetupResult or
 * SetupResultUsingWindow runs each attached delegate on a pay window and stores the returned pays
 * in the matching slot. AccumulatePays then sums those lists into TotalPay. Once ModifyReelStops
 * has run, the ReelStops setter ignores further assignments, and Clone deep-copies stops, window
 * and pays but shares the delegates.
 */
namespace RENNOTIA.Foundation.Slot {
    using System;
    using System.Collections.Generic;
    using System.Text;

	public class SpinFrame : Frame {
		/// <summary>
		/// Indexes shared by lPayPayOrder and lPayFunctionOrder; both arrays have PAY_TYPES slots.
		/// </summary>
		private const int LINE_PAY_INDEX = 0;
		private const int PATTERN_PAY_INDEX = 1;
		private const int SCATTER_PAY_INDEX = 2;
		private const int ANYWAY_PAY_INDEX = 3;
		protected const int PAY_TYPES = 4;
		protected int[] _iReelStops;
		public Dictionary<int, int> SymbolsInLineByIdLookup { get; set;}
		public Dictionary<int, int> CountsAsSymbolInLineLookup { get; set;}
	
		/// <summary>
		/// Pays from the last setup run for each pay type; a slot stays null while no delegate has
		/// filled it.
		/// </summary>
		protected List<HydraPhantomPay>[] lPayPayOrder = new List<HydraPhantomPay>[4];
		
		public delegate List<HydraPhantomPay> DoPay(PayWindow pwIn);
		
		protected DoPay[] lPayFunctionOrder = new DoPay[4];
		
		protected long FeatureBet {get; private set;}
		protected int PaylineCount {get; private set;}
		protected bool ScatterUsesFeature {get; private set;}
		
		/// <summary>
		/// This overload also builds the frame's pay window from the given size and reel set.
		/// </summary>
		public SpinFrame(int iReelSetId, int[] iReelStops, int[] iPayWindowSize, int iFrameType, int iPaylineCount = 0, long lFeatureBet = 0, bool bScatterUsesFeature = false) {
			PaylineCount = iPaylineCount;
			FeatureBet = lFeatureBet;
			ScatterUsesFeature = bScatterUsesFeature;
	
			ReelSetId = iReelSetId;
			ReelStops = iReelStops;
			FrameTypeId = iFrameType;
			
			int[] a = iPayWindowSize;
			
			FramePayWindow = new PayWindow(a, iReelSetId);
		}
		
		/// <summary>
		/// Unlike the overload above, this leaves FramePayWindow unassigned.
		/// </summary>
		public SpinFrame(int iReelSetId, int[] iReelStops, int iFrameType, int iPaylineCount = 0, long lFeatureBet = 0, bool bScatterUsesFeature = false) {
			PaylineCount = iPaylineCount;
			FeatureBet = lFeatureBet;
			ScatterUsesFeature = bScatterUsesFeature;
	
			ReelSetId = iReelSetId;
			ReelStops = iReelStops;
			FrameTypeId = iFrameType;
		}
		
		public int[] ReelStops {
			get { return _iReelStops;}
			// Once IsModified is true, assignments keep the current stops, and only
			// ModifyReelStops can change them.
			set {_iReelStops = IsModified ? _iReelStops : value; }
		}

        public int[] MysteryReplacementSymbolIDs { get; set; }
		
		public void ModifyReelStops(int[] iReelStopsModified) {
			IsModified = true;
			_iReelStops = iReelStopsModified;
		}
		
		/// <summary>
		/// Works on a caller-supplied window and leaves FramePayWindow untouched; slots without a
		/// delegate keep their previous pays.
		/// </summary>
		public virtual void SetupResultUsingWindow(PayWindow pwPayWindow) {
			for(int i = 0; i < lPayFunctionOrder.Length; i++) {
				if (lPayFunctionOrder[i] != null) {
					lPayPayOrder[i] = lPayFunctionOrder[i](pwPayWindow);
				}
			}
		}
		
		public void AccumulatePays() {
			// The multiplier is at least 1. For scatter pays it is PaylineCount, plus FeatureBet
			// when ScatterUsesFeature is set; for other pays it is 1.
			TotalPay = 0;
			for(int i = 0; i < lPayPayOrder.Length; i++) {
				List<HydraPhantomPay> pays = lPayPayOrder[i];
				if (pays != null) {
					bool isScatter = i == SCATTER_PAY_INDEX;
					bool scatterUsesFeature = isScatter && ScatterUsesFeature;
					foreach (HydraPhantomPay pay in pays) {
						// Only pay.pay is cast before multiplying by the pay's own multiplier.
						int scaledPay = (int)pay.pay * pay.multiplier;
						int featureMultiplier = scatterUsesFeature ? (int)FeatureBet : 0;
						int paylineMultiplier = isScatter ? PaylineCount : 0;
						// Example: a scatter pay of 5 with multiplier 2 and 20 paylines gives
						// 5*2*20 = 200. With ScatterUsesFeature and FeatureBet 10 it gives 5*2*30
						// = 300, and a line pay of 5 with multiplier 2 stays 10.
						int multiplier = Math.Max(featureMultiplier + paylineMultiplier, 1);
						scaledPay *= multiplier;
						TotalPay += scaledPay;
					}
				}
			}
		}
		
		public void SetupResult() {
			// The compare frame is this frame, so the reel set check always passes and each
			// attached delegate runs on the frame's own FramePayWindow.
			SpinFrame winCompareFrame = this;
			if (winCompareFrame.ReelSetId == ReelSetId) {
				FramePayWindow = winCompareFrame.FramePayWindow;

				for(int i = 0; i < lPayFunctionOrder.Length; i++) {
					if (lPayFunctionOrder[i] != null) {
						lPayPayOrder[i] = lPayFunctionOrder[i](FramePayWindow);
					}
				}
			}
		}
		
		public virtual List<HydraPhantomPay> GetLinePay() {
			// Returns null if no line pay delegate has run.
			return lPayPayOrder[LINE_PAY_INDEX];
		}
		
		public virtual List<HydraPhantomPay> GetScatterPay() {
			return lPayPayOrder[SCATTER_PAY_INDEX];
		}
		
		public virtual List<HydraPhantomPay> GetPatternPay() {
			return lPayPayOrder[PATTERN_PAY_INDEX];
		}
		
		public virtual List<HydraPhantomPay> GetAnywayPay() {
			return lPayPayOrder[ANYWAY_PAY_INDEX];
		}
		
		/// <summary>
		/// Attaching only stores the delegate; pays are computed on the next setup call.
		/// </summary>
		public virtual void AttachLinePayDelegate(DoPay dLinePayIn) {
			lPayFunctionOrder[LINE_PAY_INDEX] = dLinePayIn;
		}
		
		public virtual void AttachScatterPayDelegate(DoPay dScatterPayIn) {
			lPayFunctionOrder[SCATTER_PAY_INDEX] = dScatterPayIn;
		}
		
		public virtual void AttachPatternPayDelegate(DoPay dPatternPayIn) {
			lPayFunctionOrder[PATTERN_PAY_INDEX] = dPatternPayIn;
		}
		
		public virtual void AttachAnywayPayDelegate(DoPay dAnywayPayIn) {
			lPayFunctionOrder[ANYWAY_PAY_INDEX] = dAnywayPayIn;
		}

		public override Frame Clone() {
			
			// The clone is built with the same stops and then given a newly allocated array filled
			// element by element.
			SpinFrame clone = new SpinFrame(ReelSetId, ReelStops, FrameTypeId, PaylineCount, FeatureBet, ScatterUsesFeature);
			if (ReelStops != null) {
				clone.ReelStops = new int[ReelStops.Length];
				for(int i = 0; i < ReelStops.Length; i++) {
					clone.ReelStops[i] = ReelStops[i];
				}
			}
			clone.FramePayWindow = FramePayWindow.Clone();
			// Pay lists are copied item by item with HydraPhantomPay.Clone, while delegates are
			// copied by reference.
			GetPaysForClone(clone);
			
			return clone;
		}
		
		protected void GetPaysForClone(SpinFrame clone) {
			for(int i = 0; i < PAY_TYPES; i++) {
				if (lPayPayOrder[i] != null) {
					clone.lPayPayOrder[i] = new List<HydraPhantomPay>();
					foreach(HydraPhantomPay p in lPayPayOrder[i]) {
						clone.lPayPayOrder[i].Add(p.Clone());
					}
				}
				clone.lPayFunctionOrder[i] = lPayFunctionOrder[i];
			}
		}
		
		public override string ToString(StringBuilder stringBuilder, long iBetPerLine) {
			base.ToString(stringBuilder, iBetPerLine);
			// The pay window is written before the pay groups, which follow in line, scatter,
			// pattern, anyway order.
			stringBuilder.Append(FramePayWindow); 
			
			PrintPays(stringBuilder, "[Line Pay] {0}", GetLinePay(), iBetPerLine);
			PrintPays(stringBuilder, "[Scatter Pay] {0}", GetScatterPay(), iBetPerLine);
			PrintPays(stringBuilder, "[Pattern Pay] {0}", GetPatternPay(), iBetPerLine);
			PrintPays(stringBuilder, "[Anyway Pay] {0}", GetAnywayPay(), iBetPerLine);
			
			return stringBuilder.ToString();
		}
		
		protected void PrintPays(StringBuilder stringBuilder, string format, List<HydraPhantomPay> list_Pays, long iBetPerLine) {
			if (list_Pays != null) {
				foreach(HydraPhantomPay phantomPay in list_Pays) {
					// Pay is shown scaled by the bet per line, and multipliers are printed as
					// stored.
					string phantomPayString = string.Format(" ID:{0}, Pay:{1}, Multiplier:{2}, Wild Multiplier:{3}, Payline Count:{4}\n", phantomPay.payline, phantomPay.pay * iBetPerLine, phantomPay.multiplier, phantomPay.wildMultiplier, phantomPay.paylineCount);
					stringBuilder.AppendFormat(format, phantomPayString);
				}
			}
		}
	}
}
