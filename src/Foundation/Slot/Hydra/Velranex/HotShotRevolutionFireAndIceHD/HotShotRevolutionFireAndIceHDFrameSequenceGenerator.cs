namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	/// <summary>
	/// Frame generator of the game: the contracted generator over the game's math model (reel
	/// set 0 for base spins; in free spins the set of the mode the wheel chose, the model's
	/// GameState 1-3).
	/// </summary>
	public class HotShotRevolutionFireAndIceHDFrameSequenceGenerator : ContractedFrameSequenceGenerator
	{
		public HotShotRevolutionFireAndIceHDFrameSequenceGenerator(HotShotRevolutionFireAndIceHDMathModel mathModel) : base(mathModel)
		{
			// Each reel set pays from its own entry of the model's payout data (0 the 5-reel
			// games, 1-5 the machines).
			Evaluator.MultiDataIndexForReelSetDelegate = mathModel.GetMultiDataIndexForReelSet;
			Evaluator.SetMultiData(MathModel.MultiData);
		}

		public override System.Collections.Generic.List<Frame> SpinGenerator()
		{
			int iMode = ((HotShotRevolutionFireAndIceHDMathModel)MathModel).GameState;
			if (!IsDoingFreeSpins || iMode <= 0)
			{
				System.Collections.Generic.List<Frame> frames = base.SpinGenerator();
				// A full stack of a reel's game-in-game symbol (8 + reel) on 3 or more reels starts
				// them: a frame for the machine of each such symbol (reel set 4 + reel * 3 + row),
				// as the game's GIG bonus spins one for each (CheckForGigSymbolLanded).
				int[][] window = (frames[0] as SpinFrame).FramePayWindow.Window;
				int iFullStacks = 0;
				for (int r = 0; r < window.Length; r++)
					if (System.Array.TrueForAll(window[r], sym => sym == 8 + r)) iFullStacks++;
				for (int r = 0; iFullStacks >= 3 && r < window.Length; r++)
					for (int row = 0; row < window[r].Length; row++)
						if (window[r][row] == 8 + r)
						{
							MathModel.ActiveSets.Add(4 + r * 3 + row);
							frames.Add(SetupReelSpinFrame(4 + r * 3 + row));
						}
				return frames;
			}
			MathModel.ActiveSets.Clear();
			MathModel.ActiveSets.Add(iMode);
			return new System.Collections.Generic.List<Frame> { SetupReelSpinFrame(iMode) };
		}
	}
}
