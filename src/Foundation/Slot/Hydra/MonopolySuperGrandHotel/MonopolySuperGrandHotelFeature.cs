/*
 * Drives a bonus feature as a fixed sequence of timed steps: initial, intro, evaluate, init, wait,
 * complete, then pay and leave. The caller keeps calling UpdateBonus. Whenever the invisible timer
 * sprite has no pending actions, it moves one step forward, calls the matching virtual hook, and
 * queues a dummy action for the hook's returned duration so the next step waits. Subclasses
 * override the hooks to queue animations and sounds, may redirect the sequence with SetState, and
 * set _lWinAmount before the pay step, whose default shows the win on the credit card tally.
 * IsFinished reports completion, and Update and Draw must run each frame alongside UpdateBonus.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	public class MonopolySuperGrandHotelFeature
	{
	    protected const float _FLOAT0 = 0.0f;
	    protected const float _FLOAT1 = 1.0f;
	    protected PhantomPoint _CENTER = new PhantomPoint(_FLOAT0 + 0.5f, _FLOAT0 + 0.5f);

	    /// <summary>
	    /// Substates run in this numeric order; UpdateBonus has no case for STATE_LIMBO, so once it
	    /// is reached the machine stays there and IsFinished can report true.
	    /// </summary>
	    protected const int STATE_INITIAL = 0;
        protected const int STATE_PLAY_INTRO = 1;
        protected const int STATE_FEATURE_EVALUATE = 2;
        protected const int STATE_FEATURE_INIT = 3;
        protected const int STATE_FEATURE_WAIT = 4;
        protected const int STATE_FEATURE_COMPLETE = 5;
        protected const int STATE_PAY_AND_LEAVE = 6;
        protected const int STATE_LIMBO = 7;

	    /// <summary>
	    /// Current substate; UpdateBonus sets it to the following state before calling that step's
	    /// hook, so a hook that calls SetState overrides where the machine goes next.
	    /// </summary>
	    protected int _iSubstate;
        protected int _iFeatureID;
	    protected MonopolySuperGrandHotelGuest _guest;
		protected PhantomSprite sprite_BlackShadow;
		/// <summary>
		/// Carries no image; it only holds queued dummy actions that gate UpdateBonus until the
		/// last step's duration has passed.
		/// </summary>
		protected PhantomSprite sprite_DummyTimer = new PhantomSprite();

		protected MonopolySuperGrandHotelCreditCardTally _creditCardTally;

		/// <summary>
		/// When true, no dummy actions are queued, so steps are not held apart by their returned
		/// durations.
		/// </summary>
		protected bool _bInstaSpinsEnabled;
		protected long _lBetPerLine;
		protected long _lWinAmount;

		#region PUBLIC PROPERTIES

		public MonopolySuperGrandHotelGuest Guest
		{
            set { _guest = value; }
		}

		public bool bInstaSpinsEnabled
		{
			get { return _bInstaSpinsEnabled; }
			set { _bInstaSpinsEnabled = value; }
		}

		public long BetPerLine
		{
			set { _lBetPerLine = value;	}
		}

	    public long lWinAmount
	    {
	        get { return _lWinAmount; }
	    }

	    #endregion

        public MonopolySuperGrandHotelFeature(int iFeatureID, MonopolySuperGrandHotelCreditCardTally creditCardTally = null, PhantomTexture texture_Black = null)
		{
		    _iFeatureID = iFeatureID;
			_creditCardTally = creditCardTally;

			// The shadow sprite exists only when a texture is given; every later use in this class
			// checks it for null.
			if(texture_Black != null)
			{
				sprite_BlackShadow = PhantomSpriteFactory.CreateTextureSprite(texture_Black, new PhantomPoint(0.5f, 0.5f), _FLOAT0);
				sprite_BlackShadow.SetDesiredDimensions(_FLOAT1, _FLOAT1);
			}
		}

		/// <summary>
		/// Rewinds to STATE_INITIAL, so the next UpdateBonus call runs ActionInitial.
		/// </summary>
		public virtual void InitBonus()
		{
            _iSubstate = STATE_INITIAL;
        }

        protected void SetState(int stateID)
        {
            _iSubstate = stateID;
        }

		/// <summary>
		/// Advances at most one step per call, and only once the dummy timer has no pending
		/// actions. Each hook gets the absolute start time in ms and returns how long its queued
		/// work lasts; e.g. a hook starting at 10000 that returns 1250 queues a dummy action at
		/// 11250, and the following step waits until then.
		/// </summary>
		public virtual void UpdateBonus()
		{
            float currentTime = PhantomUtil.PhantomGetTimeMS();

		    if(sprite_DummyTimer.ActionsComplete())
		    {
		        switch(_iSubstate)
		        {
		            case STATE_INITIAL:
		                _iSubstate = STATE_PLAY_INTRO;
		                currentTime += ActionInitial(currentTime);

                        if(!bInstaSpinsEnabled)
		                    sprite_DummyTimer.QueueDummyAction(currentTime);

		                break;
		            case STATE_PLAY_INTRO:
		                _iSubstate = STATE_FEATURE_EVALUATE;
		                currentTime += ActionPlayIntro(currentTime);

                        if(!bInstaSpinsEnabled)
                            sprite_DummyTimer.QueueDummyAction(currentTime);

                        break;
		            case STATE_FEATURE_EVALUATE:
		                _iSubstate = STATE_FEATURE_INIT;
		                currentTime += ActionFeatureEvaluate(currentTime);

                        if(!bInstaSpinsEnabled)
                            sprite_DummyTimer.QueueDummyAction(currentTime);

                        break;
		            case STATE_FEATURE_INIT:
		                _iSubstate = STATE_FEATURE_WAIT;
		                currentTime += ActionFeatureInit(currentTime);

                        if(!bInstaSpinsEnabled)
                            sprite_DummyTimer.QueueDummyAction(currentTime);

                        break;
		            case STATE_FEATURE_WAIT:
		                _iSubstate = STATE_FEATURE_COMPLETE;
		                currentTime += ActionFeatureWait(currentTime);

                        if(!bInstaSpinsEnabled)
                            sprite_DummyTimer.QueueDummyAction(currentTime);

                        break;
		            case STATE_FEATURE_COMPLETE:
		                _iSubstate = STATE_PAY_AND_LEAVE;
		                currentTime += ActionFeatureComplete(currentTime);

                        if(!bInstaSpinsEnabled)
                            sprite_DummyTimer.QueueDummyAction(currentTime);

                        break;
                    case STATE_PAY_AND_LEAVE:
		                _iSubstate = STATE_LIMBO;
		                currentTime += ActionPayAndLeave(currentTime);

                        if(!bInstaSpinsEnabled)
                            sprite_DummyTimer.QueueDummyAction(currentTime);

                        break;
		        }
			}
		}

        /// <summary>
        /// Step hooks: each receives the absolute start time in ms and returns its duration; the
        /// base versions queue nothing and return 0, so subclasses override only the steps they
        /// animate.
        /// </summary>
        protected virtual float ActionInitial(float fTime)
        {
            return 0;
        }

        protected virtual float ActionPlayIntro(float fTime)
        {
            return 0;
        }

        protected virtual float ActionFeatureEvaluate(float fTime)
        {
            return 0;
        }

        protected virtual float ActionFeatureInit(float fTime)
        {
            return 0;
        }

        protected virtual float ActionFeatureWait(float fTime)
        {
            return 0;
        }

        protected virtual float ActionFeatureComplete(float fTime)
        {
            return 0;
        }

        /// <summary>
        /// With a tally, dims the screen with the shadow (alpha 0 to 0.5 over 200 ms), shows the
        /// credit card, then lifts the shadow; the result is the elapsed time, e.g. 200 + card time
        /// + 200. Without a tally it queues nothing and returns 0.
        /// </summary>
        protected virtual float ActionPayAndLeave(float fTime)
        {
            float baseTime = fTime;

            if(_creditCardTally != null)
            {
                if(sprite_BlackShadow != null)
                {
                    sprite_BlackShadow.QueueFade(fTime, _FLOAT0, 0.5f, 200.0f);
                    fTime += 200.0f;
                }

                // Needs _guest set beforehand, through Guest or a subclass, because its GuestType
                // is read here.
                _creditCardTally.SetGuestTypeAndCredit(_iFeatureID, _lWinAmount, _guest.GuestType, _lBetPerLine);
                fTime += _creditCardTally.ShowCreditCard(fTime);

                if(sprite_BlackShadow != null)
                {
                    sprite_BlackShadow.QueueFade(fTime, 0.5f, _FLOAT0, 200.0f);
                    fTime += 200.0f;
                }
            }

            return (fTime - baseTime);
        }

		/// <summary>
		/// True only after the pay step has run and its queued duration has elapsed.
		/// </summary>
		public virtual bool IsFinished()
		{
		    if(_iSubstate == STATE_LIMBO && sprite_DummyTimer.ActionsComplete())
		        return true;

			return false;
		}

	    public virtual void DeInit()
		{
            _guest = null;
        }

		/// <summary>
		/// Ticks the shadow and the dummy timer whose queued actions gate UpdateBonus.
		/// </summary>
		public virtual void Update()
		{
			if(sprite_BlackShadow != null)
			    sprite_BlackShadow.Update();

		    sprite_DummyTimer.Update();
        }

		public virtual void Draw()
		{
			if(sprite_BlackShadow != null)
			    sprite_BlackShadow.Draw();
        }
	}
}
