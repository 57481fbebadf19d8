/*
 * Pick-em bonus state with game state ID 3. Init builds the background, frame, ambient and font
 * sprites, embeds the two font sprites in the transition-out animation, and creates one button per
 * reel rect for the pick game. Start, reached after the transition-in timer, marks the bonus
 * started and resets the picks. UpdateBonus drives the pick game for bonus ID 3 and, once it
 * finishes, writes the prize credits and free-spin count into the font sprites.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class DeviliciousPickemBonusGameState : DeviliciousGameState
	{
		HydraPickemBonus _pickemBonus;
		DeviliciousPickemMediaController _pickemMediaController;

		private PhantomSprite		_sprite_ReelPlate;
		private PhantomSprite		_sprite_ReelFrame;
		private PhantomSprite _sprite_AmbientEffect;
		private PhantomSprite		_sprite_PrizeValue;
		private PhantomSprite		_sprite_FreeSpins;

		private PhantomSample		_sample_Outro;

		/// <summary>
		/// Set only in Start, so UpdateBonus does not drive picks before the transition in has
		/// completed.
		/// </summary>
		private bool				_bIsBonusStarted;

		private int _iCheatPrizeValue;

		public DeviliciousPickemBonusGameState(bool bInstaSpinsEnabled) : base(3, bInstaSpinsEnabled)
		{
			_bIsBonusStarted = false;
		}

        /// <summary>
        /// Base Destroy runs first, so Stop is called before these sprites are cleared.
        /// </summary>
        public override void Destroy()
		{
            base.Destroy();

			_pickemMediaController.Destroy();

			_sprite_ReelPlate.nullPointers();
			_sprite_ReelPlate = null;

			_sprite_ReelFrame.nullPointers();
			_sprite_ReelFrame = null;

			_sprite_AmbientEffect.nullPointers();
			_sprite_AmbientEffect = null;

			_sprite_PrizeValue.nullPointers();
			_sprite_PrizeValue = null;

			_sprite_FreeSpins.nullPointers();
			_sprite_FreeSpins = null;
		}

		public override void Init(PhantomMathModel mathModel_Game, AssetMap assetMap_Game)
		{
			base.Init(mathModel_Game, assetMap_Game);

			PhantomRect rectReel = assetMap.Coords.GetRect((int)DeviliciousAssetMap.CoordsEvents.REELS_RECT);

			_sprite_ReelFrame = assetMap.CreateSpriteReelFrame(GameStateID);
			_sprite_ReelPlate = assetMap.CreateSpriteBackground(rectReel.Center(), GameStateID);
			_sprite_AmbientEffect = assetMap.CreateAmbientBackgroundParticleSystem(GameStateID);
			_sprite_PrizeValue = assetMap.CreateSpritePickemFont();
			_sprite_FreeSpins = assetMap.CreateSpritePickemFont();
			
			// The two font sprites replace layers 15 and 16 of this animation, so text set in
			// UpdateBonus is shown inside it.
			TransitionOutSprite = assetMap.CreateSprite(assetMap.string_Bonus_TransitionToFG, 0, assetMap.Coords.GetMidPoint((int)DeviliciousAssetMap.CoordsEvents.REELS_RECT));
			TransitionOutSprite.GetAEComp().ReplaceLayerWithPhantomSprite(15, _sprite_PrizeValue, false);
			TransitionOutSprite.GetAEComp().ReplaceLayerWithPhantomSprite(16, _sprite_FreeSpins, false);

			// Transition-out wait equals the animation length, or zero with insta-spins.
			TransitionOut.fTimeToTransitionOutOf = (_bInstaSpinsEnabled) ? 0.0f : TransitionOutSprite.GetAEComp().GetAnimationDuration();

			_sample_Outro = assetMap.sample_total_box;

			InitPickemBonus();
		}

		private void InitPickemBonus()
		{
			// Setup the Phantom Buttons
			HydraPhantomButtonPalette _buttonPalette = new HydraPhantomButtonPalette();

			// One button per reel rect coordinate ID; the event ID is the array index i.
			for (int i = 0; i < DeviliciousSlotEnums._iReelRectCoordIDs.Length; ++i)
			{
				HydraPhantomButton pButton =
											new HydraPhantomButton(
												assetMap.Coords.GetRect((int)DeviliciousSlotEnums._iReelRectCoordIDs[i]),
												assetMap.Coords.GetMidPoint((int)DeviliciousSlotEnums._iReelRectCoordIDs[i]),
												null, null, null, null);

				pButton.SetEnabled(true);
				pButton.SetEventID(i);
				
				_buttonPalette.AddButton(pButton);
			}

			_pickemMediaController = new DeviliciousPickemMediaController(assetMap, mathModel,  _buttonPalette);
			_pickemBonus = new HydraPickemBonus(_pickemMediaController, _buttonPalette, _bInstaSpinsEnabled, _bInstaSpinsEnabled);
		}

		public override void Enter(int iBonusID = -1)
		{
			base.Enter(iBonusID);

			// Start backlights
			if (_sprite_AmbientEffect != null)
				_sprite_AmbientEffect.QueueStartAnimation(Time + 150.0f);

			FadeInAmbientMusic(150.0f);
		}

		public override void Exit(int iBonusID = -1)
		{
			base.Exit(iBonusID);

			// Stop Backlights
			if (_sprite_AmbientEffect != null)
				_sprite_AmbientEffect.QueueStopAnimation(Time + 150.0f);

			// Ambient music fades starting now, over the same time the transition-out entry waits.
			FadeOutAmbientMusic(0.0f, TransitionOut.fTimeToTransitionOutOf);
			// Outro sound is queued 150 after the current time.
			sprite_SoundController.QueuePlaySound(Time + 150.0f, _sample_Outro);

			IsFinished = true;
		}

		public override void Start()
		{
			base.Start();

			_bIsBonusStarted = true;
			_pickemBonus.ResetState();
		}

		/// <summary>
		/// For ID 2, restarts the transition animation now and moves ClipRectSprite from y 2.0 to y
		/// -1.25. With y at or above 1 the clip height is 0; at y 0.375 the next state shows from
		/// 0.375 down, with height 0.624.
		/// </summary>
		protected override float Transition(int iBonusID, PhantomSprite sprite_Transition)
		{

			base.Transition(iBonusID, sprite_Transition);
			float fDuration = 0.0f;
			if (iBonusID == 2) // Transitioning out
			{
				IsFinished = true;

				sprite_Transition.ClearActionsQueue();
				sprite_Transition.QueueStartAnimation(Time);
				fDuration = sprite_Transition.GetAEComp().GetAnimationDuration();

				// Lower clipRect off screen
				ClipRectSprite.SetMidPosition(new PhantomPoint(0.5f, 1.0f));
				ClipRectSprite.QueueMove(Time, new PhantomPoint(0.5f, 2.0f), new PhantomPoint(0.5f, -1.25f), fDuration);

			}

			// Animation and movement are still queued with insta-spins; only the returned wait
			// becomes 0.
			return (_bInstaSpinsEnabled) ? 0.0f : fDuration;
		}

		public override void Update()
		{
			base.Update();
			_sprite_AmbientEffect.Update();

			_pickemBonus.Update();
		}

		public override bool UpdateBonus(int iCurrentBonusID)
		{
			// Returns false once the pick game reports finished, and true while it is not started
			// or still running.
			if (iCurrentBonusID == 3)
			{
				if (_bIsBonusStarted)
				{
					_pickemBonus.UpdateBonus();
					if (_pickemBonus.IsFinished())
					{
						// The awarded prize index selects the first hot-zone credit value and the
						// initial free-spin count.
						int iPrizeValue = (int)_pickemMediaController.AwardedPrize().iPrizeValue;
						_sprite_PrizeValue.SetText(mathModel.GetHotZoneCredits(iPrizeValue)[0].ToString());
						_sprite_FreeSpins.SetText(mathModel.GetNumberOfInitialFreeSpins(iPrizeValue).ToString());

						//this will just set the symbol back on top, if it was removed somewhere along the way. Display Fidelity.
						mathModel.CheatSetRandomSymbolIfNeeded(mathModel.iPlayerSelectsSymbolReelInReelSet, mathModel.iPlayerSelectsSymbolPosition, mathModel.iPrizeSymbolOnReelStrip);

						return false;
					}
				}

				return true;
			}

			return base.UpdateBonus(iCurrentBonusID);
		}

		/// <summary>
		/// Reel plate is drawn first so that pick items and overlays sit on top of it.
		/// </summary>
		public override void PreRender()
		{
			_sprite_ReelPlate.Draw();
		}

		public override void Render()
		{
			base.Render();
			_pickemBonus.Draw();
		}

		/// <summary>
		/// Frame, ambient effect and media controller overlays draw last, above the pick items.
		/// </summary>
		public override void PostRender()
		{
            _sprite_ReelFrame.Draw();
            _sprite_AmbientEffect.Draw();
			_pickemMediaController.PostDraw();
        }

		public override void RenderBonus()
		{
			base.RenderBonus();
			RenderAll();
		}

		public int GetPrizeValue()
		{
			return (int)_pickemMediaController.AwardedPrize().iPrizeValue;
		}

		/// <summary>
		/// Either branch leaves the transition-in entry ahead of the pick entry. Prepay pushes
		/// pick, then transition, to the front; otherwise transition, then pick, go to the back.
		/// </summary>
		public override void AddTransitionInToQueue(PhantomArrayList<BonusInformation> theQueue, bool bIsPrePay)
		{
			BonusInformation bonus_Pickem = new BonusInformation();
			bonus_Pickem.eTaskType = BonusRoundTasks.BONUS;
			bonus_Pickem.iUniqueID = 3;
			bonus_Pickem.fTimeToShowTriggered = 0.0f;
			bonus_Pickem.fTimeToTransitionOutOf = 0.0f;

            if ( bIsPrePay )
            {
                AddPrePayBonusToQueue( bonus_Pickem, theQueue );
                base.AddTransitionInToQueue( theQueue, bIsPrePay );
            }
            else
            {
                base.AddTransitionInToQueue( theQueue, bIsPrePay );
                AddBonusToQueue( bonus_Pickem, theQueue );
            }
		}

		/// <summary>
		/// Values of 4 or more become -1, and negative values pass unchanged; returns the value
		/// actually sent, e.g. 5 gives -1 and 2 gives 2.
		/// </summary>
		public int CheatSetPrizeValue(int iPrizeValue)
		{
			if (iPrizeValue >= 4)
				iPrizeValue = -1;

			_pickemMediaController.CheatSetPrizeValue(iPrizeValue);
			return iPrizeValue;
		}
	}
}
