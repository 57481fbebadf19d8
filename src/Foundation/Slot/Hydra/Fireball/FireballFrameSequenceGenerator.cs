/*
 * Builds the spin results for the main reel set and its mini-game reel sets, and lets the game
 * force a chosen mini-game result. SetUpFrameSequenceForSpin must run first, because it makes the
 * clone that InterruptFrameSequence later rewrites and returns. SpinGenerator spins set 0, asks
 * the math model which mini-games that result triggered, and spins each of those sets.
 * SetupReelSpinFrame writes a respin count for each spun set into the math model, which all these
 * methods share.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball {

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class FireballFrameSequenceGenerator : ContractedFrameSequenceGenerator
{
	// MEMBERS---------------------------------------------------------------------------------------
	// PRIVATE.
	private FrameSequence _frameSequence_CheatClone;

	// CONSTANTS---------------------------------------------------------------------------------------
	// PRIVATE.
	private const string FRENZY_RESPIN_TABLE = "Frenzy_Respin_Weights";

	// CONSTRUCTOR--------------------------------------------------------------------------------------
	// PUBLIC.
	public FireballFrameSequenceGenerator(FireballMathModel mathModel) : base(mathModel)
	{

	}

	// PROTECTED.
	protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null)
	{
		// The base call must come first, since the clone below copies FrameSequence_Primary as it
		// stands after setup.
		base.SetUpFrameSequenceForSpin(bDoingFreeSpins, frames_Reference);

		// The Cheat Clone is a copy of the primary FrameSequence made with each spin request.
		// InterruptFrameSequence() replaces its GIG relevant Frames with new stops and pays
		// and returns it.
		_frameSequence_CheatClone = this.FrameSequence_Primary.Clone();
	}

	/// <summary>
	/// Works only on the clone, so the primary sequence is left as it was; the clone must already
	/// exist from SetUpFrameSequenceForSpin for this spin.
	/// </summary>
	public override FrameSequence InterruptFrameSequence(InterruptData interruptData)
	{
		// Give game the ability to override GIG.
		(this.MathModel as FireballMathModel).GigReelSetToCheat = interruptData.type;
		// Both flags stay true through result replacement and pay generation, and are set back to
		// false afterwards so they do not carry over into the next spin.
		this.MathModel.SpinIsCheated = (this.MathModel as FireballMathModel).GigSpinIsCheated = true;

		// Injection.
		List<Frame> frames = _frameSequence_CheatClone.ReplaceResults(
			(this.MathModel as FireballMathModel).FindGigRelevantGigSpinResult,
			this.ChangeStopsAndPaysOnGigSet);

		// Pay Generation.
		frames = this.PayGenerator(frames);

		// Cleanup.
		this.MathModel.SpinIsCheated = (this.MathModel as FireballMathModel).GigSpinIsCheated = false;

		_frameSequence_CheatClone.Frames = frames;
		return _frameSequence_CheatClone;
	}

	public override List<Frame> SpinGenerator()
	{
		List<Frame> frames = new List<Frame>();

		// Prepare for respins.
		this.MathModel.ActiveSets.Clear();
		// Set 0 is always spun first, and mini-game sets are appended after it only when
		// triggered, so frames[0] below is always the set 0 frame.
		this.MathModel.ActiveSets.Add(0);

		// Spin the active reel sets.
		for (int i=0; i<this.MathModel.ActiveSets.Count; i++)
		{
			frames.Add(this.SetupReelSpinFrame(this.MathModel.ActiveSets[i]));
		}
		// Only the set 0 frame's pay window decides which mini-games trigger.
		PayWindow payWindow = (frames[0] as SpinFrame).FramePayWindow;

		// Find any GIGs that have triggered.
		(this.MathModel as FireballMathModel).ActiveMiniGames = (this.MathModel as FireballMathModel).AdjustActiveSetsForGIGs(payWindow);

		// Clears respin counts for sets 0 through 8 left over from earlier spins, after set 0's
		// frame is built and before the mini-game frames set their own.
		for (int iLoop=0; iLoop<9; iLoop++)
		{
			(this.MathModel as FireballMathModel).SetNumberOfRespinsForMiniGame(iLoop, 0);
		}

		// Respin if we have triggered.
		if ((this.MathModel as FireballMathModel).ActiveMiniGames.Count >= 3)
		{
			// Sets with an ID of 9 or more are skipped, so only sets below 9 get a frame; for
			// example, ActiveMiniGames {2, 5, 9} appends frames for sets 2 and 5 only.
			for (int i=0; i<(this.MathModel as FireballMathModel).ActiveMiniGames.Count; i++)
			{
				if ((this.MathModel as FireballMathModel).ActiveMiniGames[i] < 9)
				{
					this.MathModel.ActiveSets.Add((this.MathModel as FireballMathModel).ActiveMiniGames[i]);
					frames.Add(this.SetupReelSpinFrame((this.MathModel as FireballMathModel).ActiveMiniGames[i]));
				}
			}
		}

		return frames;
	}

	protected override SpinFrame SetupReelSpinFrame(int iSetID)
	{
		SpinFrame frame = base.SetupReelSpinFrame(iSetID);

		// Counts this set's own bonus symbol in the new frame. Set 0 always gets 0 respins; a
		// mini-game set with at least one bonus symbol gets a count drawn from the Frenzy respin
		// weight table, and one with none gets 0.
		int iNumSymbols = frame.FramePayWindow.GetSymbolCount((this.MathModel as FireballMathModel).GetBonusSymbolsInSet()[iSetID]);
		if ((iNumSymbols > 0) && (iSetID > 0))
		{
			(this.MathModel as FireballMathModel).SetNumberOfRespinsForMiniGame(iSetID, 
				this.MathModel.GetWeightTable(FRENZY_RESPIN_TABLE).GetWeightedRandomID());
		}
		else
		{
			(this.MathModel as FireballMathModel).SetNumberOfRespinsForMiniGame(iSetID, 0);
		}

		return frame;
	}

	private Frame ChangeStopsAndPaysOnGigSet(Frame frame)
	{
		// Replaces the frame it is handed with a fresh spin of the same reel set, which also
		// rerolls that set's respin count, then recomputes the frame's result.
		frame = SetupReelSpinFrame((frame as SpinFrame).ReelSetId);
		(frame as SpinFrame).SetupResult();
		return frame;
	}
}//End Class.

}//End Namespace.
