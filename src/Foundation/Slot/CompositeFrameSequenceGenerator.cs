using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Frame generator for the composite interpreter: it pays only the pay kinds the game uses
	/// (SetPayoutConfiguration), and lets a bonus generator append bonus frames to the current
	/// sequence (CreateAdditionalFrames).
	/// </summary>
	public class CompositeFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{
		private bool _bUsesLinePays = true;
		private bool _bUsesScatterPays = true;
		private bool _bUsesPatternPays = true;
		private bool _bUsesAnywayPays;
		private readonly Dictionary<int, int[]> _iMysteryReplacementSymbols = new Dictionary<int, int[]>();

		public CompositeFrameSequenceGenerator(HydraPhantomMathModel mathModel, BonusFrameSequenceGenerator bonusGenerator = null)
			: base(mathModel)
		{
			BonusGenerator = bonusGenerator;
			if (BonusGenerator != null)
			{
				BonusGenerator.SetMathModel(mathModel);
			}
		}

		protected BonusFrameSequenceGenerator BonusGenerator { get; private set; }

		public void SetPayoutConfiguration(bool bUsesLinePays, bool bUsesScatterPays, bool bUsesPatternPays, bool bUsesAnywayPays)
		{
			_bUsesLinePays = bUsesLinePays;
			_bUsesScatterPays = bUsesScatterPays;
			_bUsesPatternPays = bUsesPatternPays;
			_bUsesAnywayPays = bUsesAnywayPays;
		}

		public List<PaylineConfigData> GetPayLineConfigData()
		{
			return MathModel.PayLineConfigDataList;
		}

		/// <summary>
		/// A copy of the rows per reel of every reel set's pay window.
		/// </summary>
		public List<int[]> GetPayWindowSizes()
		{
			List<int[]> sizes = new List<int[]>();
			foreach (PaylineConfigData config in MathModel.PayLineConfigDataList)
			{
				sizes.Add(config.GetPayWindowSize());
			}
			for (int i = sizes.Count; i < MathModel.PayWindowSizes.Count; i++)
			{
				sizes.Add(MathModel.PayWindowSizes[i]);
			}
			return sizes;
		}

		/// <summary>
		/// Remembers the symbol the mystery symbols of a reel turned into, as played back.
		/// </summary>
		public void SetMysteryReplacementSymbol(int iReelSetId, int iReel, int iSymbolId)
		{
			int[] symbols;
			if (!_iMysteryReplacementSymbols.TryGetValue(iReelSetId, out symbols) || symbols.Length <= iReel)
			{
				int[] grown = new int[iReel + 1];
				if (symbols != null)
				{
					symbols.CopyTo(grown, 0);
				}
				symbols = grown;
				_iMysteryReplacementSymbols[iReelSetId] = symbols;
			}
			symbols[iReel] = iSymbolId;
		}

		/// <summary>
		/// Lets the bonus generator add its frames to the current sequence, then totals it again.
		/// </summary>
		public void CreateAdditionalFrames(params object[] args)
		{
			if (BonusGenerator == null)
			{
				return;
			}
			BonusGenerator.CreateAdditionalFrames(FrameSequence_Primary, GetPayWindowSizes(), args);
			FrameSequence_Primary.TotalPay = 0;
			FrameSequence_Primary.AccumulatePays();
		}

		protected override void AttachPayDelegates(SpinFrame spinFrame)
		{
			if (_bUsesLinePays)
			{
				spinFrame.AttachLinePayDelegate(Evaluator.EvaluateLinePays);
			}
			if (_bUsesScatterPays)
			{
				spinFrame.AttachScatterPayDelegate(Evaluator.EvaluateScatterPays);
			}
			if (_bUsesPatternPays)
			{
				spinFrame.AttachPatternPayDelegate(Evaluator.EvaluatePatternPays);
			}
			if (_bUsesAnywayPays)
			{
				spinFrame.AttachAnywayPayDelegate(Evaluator.EvaluateAnywayPays);
			}
		}

		public override void ClearFrameSequence()
		{
			base.ClearFrameSequence();
			_iMysteryReplacementSymbols.Clear();
			if (BonusGenerator != null)
			{
				BonusGenerator.ClearFrameSequence();
			}
		}
	}
}
