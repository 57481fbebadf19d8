/*
 * Main reel state with game state ID 0. Init creates particle sprites for both transitions and
 * sets the shared transition-in and transition-out queue entries to wait as long as their reveal
 * sounds. For bonus IDs 1 and 2, Transition starts the particle animation and moves ClipRectSprite
 * between enum points while the matching sound plays. It returns the particle system's estimated
 * duration, which Enter and Exit use as the timer length.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class DeviliciousMainSlotGameState : DeviliciousSlotGameState
	{
		public DeviliciousMainSlotGameState(bool bInstaSpinsEnabled) : base(0, bInstaSpinsEnabled)
		{
			IsFinished = false;
		}

		public override void Init(PhantomMathModel mathModel_Game, AssetMap assetMap_Game)
		{
			base.Init(mathModel_Game, assetMap_Game);

			// Initialize these for future use.
			TransitionInSprite = assetMap.CreateSpriteTransitionParticle(false);
			TransitionOutSprite = assetMap.CreateSpriteTransitionParticle(true);

			// Zero wait with insta-spins; otherwise the entry waits for the full reveal-down
			// sound.
			TransitionIn.fTimeToTransitionOutOf = (_bInstaSpinsEnabled) ? 0.0f : assetMap.sample_reveal_down.GetSampleLength();
			TransitionIn.eTaskType = BonusRoundTasks.BONUS;
			TransitionIn.line.winningLineType = WinningLineTypes.BONUS; // makes sure no borders are shown for this non payline
			TransitionIn.bNeedsToShowPaylineInfo = true;

			TransitionOut.fTimeToTransitionOutOf = (_bInstaSpinsEnabled) ? 0.0f : assetMap.sample_reveal_up.GetSampleLength();
			TransitionOut.eTaskType = BonusRoundTasks.BONUS;
			TransitionOut.line.winningLineType = WinningLineTypes.BONUS;
		}

		/// <summary>
		/// Fades ambient music out with the defaults: no delay, over 150.
		/// </summary>
		public override void Exit(int iBonusID = -1)
		{
			base.Exit(iBonusID);

			FadeOutAmbientMusic();
		}

		protected override float Transition(int iBonusID, PhantomSprite sprite_Transition)
		{
			// A negative ID, including the default -1, falls back to the base 150 or 0.
			if (iBonusID < 0)
				return base.Transition(iBonusID, sprite_Transition);
			// Animation and movement are queued to begin 150 after the current time.
			float fTransitionStart = Time + 150.0f;
			float fTransitionDuration = sprite_Transition.GetParticleSystem().GetEstimatedDuration();

			sprite_Transition.QueueStartAnimation(fTransitionStart);

			if (iBonusID == 1) // Transitioning in
			{

				QueueTransition(fTransitionStart, assetMap.sample_reveal_down, DeviliciousSlotEnums.TRANSITION_IN_START, DeviliciousSlotEnums.TRANSITION_IN_END, fTransitionDuration);
			}
			else if (iBonusID == 2) // Transitioning out
			{

				QueueTransition(fTransitionStart, assetMap.sample_reveal_up, DeviliciousSlotEnums.TRANSITION_OUT_START, DeviliciousSlotEnums.TRANSITION_OUT_END, fTransitionDuration);
			}

			return fTransitionDuration;
		}

		/// <summary>
		/// Snaps ClipRectSprite to the start point first, so the clip rect begins there before the
		/// queued move runs from point_Start to point_End over fDuration.
		/// </summary>
		private void QueueTransition(float fTime, PhantomSample sample_Sound, PhantomPoint point_Start, PhantomPoint point_End, float fDuration)
		{

			ClipRectSprite.SetMidPosition(point_Start);
			ClipRectSprite.QueuePlaySound(fTime, sample_Sound);
			ClipRectSprite.QueueMove(fTime, point_Start, point_End, fDuration);
		}
	}
}
