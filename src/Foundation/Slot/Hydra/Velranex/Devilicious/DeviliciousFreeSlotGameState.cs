using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class DeviliciousFreeSlotGameState : DeviliciousSlotGameState
	{
		// Sounds
		private PhantomSample _sample_Outro;

		// Multiple hot zone
		DeviliciousSlotCelebrations _celebrations_Game;

		/// <summary>
		/// State ID 1 indexes the ambient and intro sample arrays.
		/// </summary>
		public DeviliciousFreeSlotGameState(bool bInstaSpinsEnabled) : base(1, bInstaSpinsEnabled)
		{
		}

		public HydraSlotCelebrations Celebrations
		{
			set { _celebrations_Game = value as DeviliciousSlotCelebrations; }
		}

		public override void Init(PhantomMathModel mathModel_Game, AssetMap assetMap_Game)
		{
			base.Init(mathModel_Game, assetMap_Game);

			_sample_Outro = assetMap.sample_outro;
		}

		public override void Enter(int iBonusID = -1)
		{
			// Reel probabilities are reset before base Enter starts the transition timer that
			// calls Start.
			mathModel.ResetReelProbs(true);
			base.Enter(iBonusID);
		}

		public override void Exit(int iBonusID = -1)
		{
			base.Exit(iBonusID);

			for (int i = 0; i < reelSets.Count; ++i)
			{
				reelSets[i].SetDoBroadcastLineInfo(false);
				reelSets[i].EndPaylineCycle(true);
			}

			// Free-spin music fades over 150 ms while the outro plays.
			_celebrations_Game.StopFreeSpinMusic(150.0f);
			_sample_Outro.Play();

			IsFinished = true;
		}

		public override void SwitchToReelSets(bool bIsSet)
		{
			base.SwitchToReelSets(bIsSet);

			int i = 0;
			int j = 0;
			for (; i < reelSets.Count; ++i)
			{
				if (i == 0)
					reelSets[i].RandomizeReels();
				else
				{
					for (; j < reelSets[i].GetNumberOfReels(); ++j)
					{
						reelSets[i].GetReel(j).SetReelPosition(0);
					}
				}
			}
		}

		/// <summary>
		/// Free-spin transitions never hold the bonus queue waiting for a timer.
		/// </summary>
		protected override bool IsBonusFinished(int iBonusID)
		{
			return true;
		}

		public override void Start()
		{
			base.Start();

			// Play Intro Music
			float fEventStartTime = HydraTime.Time;
			IntroMusic.Play();
			// Free-spin music is scheduled to begin when the intro sample ends, measured from the
			// moment the intro started.
			_celebrations_Game.StartFreeSpinMusicWithDelay(fEventStartTime + IntroMusic.GetSampleLength());
		}

		protected override float Transition(int iBonusID, PhantomSprite sprite_Transition)
		{
			if (_bInstaSpinsEnabled)
				return 0.0f;

			if (iBonusID == 1) // Transitioning in
				return base.Transition(iBonusID, sprite_Transition);
			else // Transitioning out
			{
				// A fixed 2000 ms for transitioning out, with no sprite animation queued.
				return 2000.0f;
			}
		}

        public override void AddTransitionInToQueue(PhantomArrayList<BonusInformation> theQueue, bool bIsPrePay)
        {
            // create a bonus struct
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;

            // This payline must always show payline info so that we can still see paylines after free spins are totalled at the end.
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonus.fTimeToShowTriggered = 0.0f;
            bonus.fTimeToTransitionOutOf = 0.0f;
            bonus.m_bUsePayoutTaskQueue = true;
            bonus.line.winningLineType = WinningLineTypes.BONUS;
            bonus.line.iReelSet = 0; // makes sure all the reelsets show paylines in case there's multiple matrix reels here.
            bonus.iUniqueID = 0;

            // PushFront puts items that are pushed later ahead of earlier ones. Pushing the free
            // spins first therefore leaves the transition in front.
            if (bIsPrePay)
            {
                AddPrePayBonusToQueue(bonus, theQueue); // special: add free spins, then transition, so that transition will be at the front.
                base.AddTransitionInToQueue(theQueue, bIsPrePay);
            }
            else
            {
                base.AddTransitionInToQueue(theQueue, bIsPrePay);
                AddBonusToQueue(bonus, theQueue); // same: transition, then free spins
            }
        }
	}
}
