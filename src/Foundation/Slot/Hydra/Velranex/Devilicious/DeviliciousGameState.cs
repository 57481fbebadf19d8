/*
 * Gives each game mode a shared lifecycle built on two HydraTime timers. Init stores the math
 * model and asset map and registers one timer that calls Start and one that calls Stop. Enter and
 * Exit ask Transition for a duration and run the matching timer; with insta-spins on they call
 * Start or Stop at once instead. Bonus queue entries with unique IDs 1 and 2 stand for the
 * transition in and out, and IsBonusFinished reports whether the matching timer has run out. Init
 * must run before Enter, Exit or UpdateBonus, because the timer IDs are assigned there.
 */
using System;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public abstract class DeviliciousGameState
	{
		// Game state data
		private int _iGameStateID;
		/// <summary>
		/// Holds queued fade actions for the ambient music; both fade methods clear its queue
		/// before adding to it.
		/// </summary>
		private PhantomSprite _sprite_SoundController;
		/// <summary>
		/// Default ClipRectSprite; its mid y position sets where RenderTransition clips the next
		/// state.
		/// </summary>
		private PhantomSprite _sprite_Transition;

		// Bonus data
		private BonusInformation	_bonus_TransitionIn;
		/// <summary>
		/// Queue entry whose iUniqueID of 2 matches the transition-out checks.
		/// </summary>
		private BonusInformation	_bonus_TransitionOut;

		private PhantomSprite		_sprite_TransitionIn;
		private PhantomSprite		_sprite_TransitionOut;
		
		// Map to assets
		private AssetMap				_assetMap_Game;
		private PhantomMathModel		_mathModel_Game;
		
		// State features
		private bool				_bIsFinished;
		private bool				_bIsInitialized;

		// Transitions
		private int _iTransitionInID;
		private int _iTransitionOutID;

		/// <summary>
		/// When true, every transition takes zero time and Start or Stop runs immediately instead
		/// of through a timer.
		/// </summary>
		protected bool _bInstaSpinsEnabled;

		protected DeviliciousGameState(int iGameState, bool bInstaSpinsEnabled)
		{
			_iGameStateID = iGameState;
			_bInstaSpinsEnabled = bInstaSpinsEnabled;

			_bIsFinished = false;
			_bIsInitialized = false;
			
			// Default

			_sprite_TransitionIn = null;
			_sprite_TransitionOut = null;

			_bonus_TransitionIn = new BonusInformation();
			_bonus_TransitionIn.fTimeToShowTriggered = 0.0f;
			_bonus_TransitionIn.fTimeToTransitionOutOf = 0.0f;
			_bonus_TransitionIn.bNeedsToShowPaylineInfo = false;
			_bonus_TransitionIn.bNeedToShowTriggeredText = false;
			_bonus_TransitionIn.iUniqueID = 1; // transition in

			_bonus_TransitionOut = new BonusInformation();
			_bonus_TransitionOut.fTimeToShowTriggered = 0.0f;
			_bonus_TransitionOut.fTimeToTransitionOutOf = 0.0f;
			_bonus_TransitionOut.bNeedsToShowPaylineInfo = false;
			_bonus_TransitionOut.bNeedToShowTriggeredText = false;
			_bonus_TransitionOut.iUniqueID = 2; // transition out!

			_sprite_Transition = new PhantomSprite();
			_sprite_SoundController = new PhantomSprite();

		}

		/// <summary>
		/// Calls Stop before clearing sprites, so subclass stop logic still sees live sprites.
		/// </summary>
		public virtual void Destroy()
		{
			Stop();

			_sprite_SoundController.nullPointers();
			_sprite_Transition.nullPointers();
		}

		public int					GameStateID { get { return _iGameStateID; } }
		/// <summary>
		/// The "as" cast yields null when the stored map is not a DeviliciousAssetMap.
		/// </summary>
		public virtual DeviliciousAssetMap		assetMap { get { return _assetMap_Game as DeviliciousAssetMap; } }
		public DeviliciousMathModel		mathModel { get { return _mathModel_Game as DeviliciousMathModel; } }

		/// <summary>
		/// Indexed by GameStateID, so samples_Ambient needs an entry at that index; IntroMusic
		/// below has the same requirement on samples_Intro.
		/// </summary>
		public PhantomSample			AmbientMusic { get { return assetMap.samples_Ambient[GameStateID]; } }
		public PhantomSprite			sprite_SoundController { get { return _sprite_SoundController; } }
		public PhantomSample			IntroMusic { get { return assetMap.samples_Intro[GameStateID]; } }
		protected virtual PhantomSprite	ClipRectSprite { get { return _sprite_Transition; } }
			
		public PhantomSprite		TransitionInSprite
		{
			get { return _sprite_TransitionIn; }
			set { _sprite_TransitionIn = value; }
		}
		
		public PhantomSprite		TransitionOutSprite
		{
			get { return _sprite_TransitionOut; }
			set { _sprite_TransitionOut = value; }
		}

		public BonusInformation TransitionIn { get { return _bonus_TransitionIn; } }
		public BonusInformation TransitionOut { get { return _bonus_TransitionOut; } }
		
		public bool IsFinished
		{
			get { return _bIsFinished; }
			set { _bIsFinished = value; }
		}
		
		public bool IsInitialized
		{
			get { return _bIsInitialized; }
		}

		public float Time
		{
			get { return HydraTime.Time; }
		}

		/// <summary>
		/// Marks the state initialized and creates both timers; later calls start them by ID.
		/// </summary>
		public virtual void Init(PhantomMathModel mathModel_Game, AssetMap assetMap_Game)
		{
			_mathModel_Game = mathModel_Game;
			_assetMap_Game = assetMap_Game;
			
			_bIsInitialized = true;

			_iTransitionInID = HydraTime.InitializeTimer(-1, new System.Action(Start));
			_iTransitionOutID = HydraTime.InitializeTimer(-1, new System.Action(Stop));
		}

		
		/// <summary>
		/// Transition runs even with insta-spins, so any animation it queues still starts; only the
		/// wait before Start is skipped.
		/// </summary>
		public virtual void Enter(int iBonusID = -1)
		{
			float fTransitionDuration = Transition(iBonusID, _sprite_TransitionIn);

			if (!_bInstaSpinsEnabled)
				HydraTime.StartTimer(fTransitionDuration, false, _iTransitionInID);
			else
				Start();
		}
		
		public virtual void Exit(int iBonusID = -1)
		{
			float fTransitionDuration = Transition(iBonusID, _sprite_TransitionOut);

			if (!_bInstaSpinsEnabled)
				HydraTime.StartTimer(fTransitionDuration, false, _iTransitionOutID);
			else
				Stop();
		}

		public virtual void Start()
		{
			// Leave blank
		}

		public virtual void Stop()
		{
			// Leave blank
		}
		
		public virtual void Update()
		{
			_sprite_SoundController.Update();
			ClipRectSprite.Update();

			if (_sprite_TransitionIn != null)
				_sprite_TransitionIn.Update();

			if (_sprite_TransitionOut != null)
				_sprite_TransitionOut.Update();
		}

		/// <summary>
		/// In the base class, true means the current queued bonus step has finished.
		/// </summary>
		public virtual bool UpdateBonus(int iCurrentBonusID)
		{
			return IsBonusFinished(iCurrentBonusID);
		}

        public virtual void PreRender()
		{
		}
		
		public virtual void Render()
		{
			
		}
        public virtual void PostRender()
        {
        }
		
		/// <summary>
		/// Fixed order: background in PreRender, content in Render, overlays in PostRender.
		/// </summary>
		public virtual void RenderAll()
		{
			PreRender();
			Render();
            PostRender();
		}

		public virtual void RenderBonus()
		{
		}
		
		/// <summary>
		/// IDs other than 1 and 2, a missing timer, or insta-spins all count as finished.
		/// </summary>
		protected virtual bool IsBonusFinished(int iBonusID)
		{
			HydraTimer pTimer = null;

			if (iBonusID == 2)
				pTimer = HydraTime.GetHydraTimerByID(_iTransitionOutID);
			else if (iBonusID == 1)
				pTimer = HydraTime.GetHydraTimerByID(_iTransitionInID);

			if (pTimer != null && !_bInstaSpinsEnabled ) // if we haven't finished our transition return false.
				return pTimer.IsFinished();

			return true;
		}

		public virtual void RenderTransition(int iBonusID, DeviliciousGameState gameState_Next)
		{
			if (iBonusID == 1) // transition in
			{
				RenderTransition(gameState_Next, _sprite_TransitionIn);
			}
			else if (iBonusID == 2) // transition out
			{
				RenderTransition(gameState_Next, _sprite_TransitionOut);
			}
		}

		/// <summary>
		/// With a null sprite only this state is drawn, and the next state never appears.
		/// </summary>
		void RenderTransition(DeviliciousGameState gameState_Next, PhantomSprite _sprite_Transition)
		{
			RenderAll();
			
			if (_sprite_Transition == null)
			{
				return;
			}
			
			// Clip region starts at ClipRectSprite's y, so moving that sprite reveals more or less
			// of the next state.
			PhantomRect rectClip_Game = CreateFeatureTransitionClipRect(ClipRectSprite);
			
			// Has the "Camera" been lowered enough to switch between two reel strips (it does not require that the transition be done)
			// If it has not, then clip the reel strips, so they block eachother.
			DrawUtils.AddClipRect(rectClip_Game);
			gameState_Next.RenderAll();
			DrawUtils.RemoveLastClipRectAdded();
			
			_sprite_Transition.Draw();
		}

		/// <summary>
		/// Default wait of 150 time units, or 0 with insta-spins.
		/// </summary>
		protected virtual float Transition(int iBonusID, PhantomSprite sprite_Transition)
		{
			if (_bInstaSpinsEnabled)
				return 0.0f;

			return 150.0f;
		}

		/// <summary>
		/// PushFront means prepay entries added later end up ahead of earlier ones.
		/// </summary>
		protected void AddPrePayBonusToQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> theQueue)
		{
		    theQueue.PushFront(bonusInfo);
		}
		
		protected void AddBonusToQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> theQueue)
		{
		    theQueue.PushBack(bonusInfo);
		}

        public virtual void AddTransitionInToQueue(PhantomArrayList<BonusInformation> theQueue, bool _bIsPrePay = false)
        {
            if( _bIsPrePay )
                AddPrePayBonusToQueue(TransitionIn, theQueue);
            else
                AddBonusToQueue(TransitionIn, theQueue);
        }

        public virtual void AddTransitionOutToQueue(PhantomArrayList<BonusInformation> theQueue, bool _bIsPrePay = false)
        {
            if( _bIsPrePay )
                AddPrePayBonusToQueue(TransitionOut, theQueue);
            else
                AddBonusToQueue(TransitionOut, theQueue);
        }

		/// <summary>
		/// Clamps the sprite's mid y into 0 to 0.999 and clips from there to the bottom edge. For
		/// example, y = 0.4 gives the rect (0.001, 0.4, 0.998, 0.599); y = 1.3 gives height 0, so
		/// nothing shows; y = -0.2 gives y1 = 0 and the full height of 0.999.
		/// </summary>
		protected PhantomRect CreateFeatureTransitionClipRect(PhantomSprite sprite_Transition)
		{
			float y = sprite_Transition.GetMidPosition().y;
			float y1 = 0.0f;
			if (y >= 1)
				y1 = 0.999f;
			else if (y <= 0)
				y1 = 0.0f;
			else
				y1 = y;

			float height = 0.999f - y1;

			return new PhantomRect(0.001f, y1, 0.998f, height);
		}


		/// <summary>
		/// Clearing the queue first keeps an earlier queued fade-out from overriding this fade-in.
		/// Music already playing fades from its current volume to 100; otherwise a fade-in starting
		/// now is queued.
		/// </summary>
		public virtual void FadeInAmbientMusic(float fFadeInTime)
		{
			sprite_SoundController.ClearActionsQueue();

			// See if there's anything playing in the background we should fade to
			if (AmbientMusic.IsPlaying())
			{
				AmbientMusic.SetFade(fFadeInTime, AmbientMusic.GetVolume(), 100);
			}
			else
			{
				sprite_SoundController.QueueFadeInSound(HydraTime.Time, fFadeInTime, AmbientMusic, true, 100);
			}
		}

		/// <summary>
		/// The fade starts fDelay after the current HydraTime and lasts fDuration.
		/// </summary>
		public virtual void FadeOutAmbientMusic(float fDelay = 0.0f, float fDuration = 150.0f, bool bPause = false)
		{
			sprite_SoundController.ClearActionsQueue();

			sprite_SoundController.QueueFadeOutSound(HydraTime.Time + fDelay, fDuration, AmbientMusic, bPause);
		}
	}
}
