namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
	// Responsible for making the Dragon Spin Wild Band Bonus stick
	// events.
	public interface IDragonSpinBonusRound
	{
		// Returns true if the bonus is finished, else false.
		bool IsFinished { get; }

		// Returns true if the bonus has been started, else false.
		bool HasStarted { get; }

		// Resets the internal state of the bonus round. This should be called
		// at the start of spin processing.
		void ResetBonusLogic();
		
		// Interrupts the bonus round.
		void Interrupt();

		// This will be called when the bonus round is allowed to logically
		// start. Bonus rounds are still allowed to wait before they happen
		// graphically.
		//
		// Start time is the time that the bonus should be treated as starting
		// at.
		void BeginBonus( float fTime );

		// Called every update regardless of state. Bonus rounds should start
		// their logic once BeginBonus is called, and do not need to listen
		// for any other events.
		void UpdateBonusLogic();
	}
}
