/*
 * Runs a timed bonus sequence in three phases, intro, feature and outro. Each phase is split into
 * substates that queue sprite fades, animations and sounds at future millisecond times.
 * GetNextState advances the base state only while _iSubState is 0, then picks the first substate
 * of the new phase. Each ActionPlay method acts only after the dummy action on
 * _sprite_SubstateTimer has run; it then queues the next batch and returns how far it moved the
 * clock. The feature phase first counts up fly credits, then counts up the remaining save credits
 * after a fall, while HydraTime timers call ShowNextBird and GoToSpace between frames.
 */
using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

using RENNOTIA.App.Application.Slot.Hydra;
using RENNOTIA.App.Application.Slot.Hydra.LuckyMeerkats;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	/// <summary>
	/// In IL2CPP builds this class skips null, array-bounds and divide-by-zero checks, so every
	/// fixed index into _sprites_Animations must stay within the 20 slots filled in InitBonus.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LuckyMeerkatsFeatureHowHighCanYouFly : LuckyMeerkatsFeature
	{
		/// <summary>
		/// Substates are numbered in play order; 0 means the current phase has finished and
		/// GetNextState may move to the next one.
		/// </summary>
		private const int SUBSTATE_INTRO_START					= 1;
		private const int SUBSTATE_INTRO_TITLE					= 2;
		private const int SUBSTATE_INTRO_JUMP					= 3;
		private const int SUBSTATE_FLYING_START					= 4;
		private const int SUBSTATE_FLYING_FLYING				= 5;
		private const int SUBSTATE_FLYING_FALLING				= 6;
		private const int SUBSTATE_FLYING_SAVE					= 7;
		private const int SUBSTATE_FLYING_TALLY					= 8;
		private const int SUBSTATE_OUTRO_START					= 9;
		private const int SUBSTATE_OUTRO_END					= 10;

		/// <summary>
		/// Offsets in milliseconds, added to the fTime values passed to the queue calls.
		/// </summary>
		private const float VOICEOVER_OFFSET					= 250.0f;
		private const float SOUND_FADE_DURATION					= 250.0f;
		/// <summary>
		/// Delay from the start of a bird to its ring-up or flash sound and the flash animation.
		/// </summary>
		private const float TALLY_GLOW_OFFSET					= 850.0f;
		private const float TALLY_APPEAR_OFFSET					= 500.0f;
		private const float SKY_FADE_DELAY						= 250.0f;

		// Base state stuff
		private PhantomSprite[] _sprites_Animations;
		/// <summary>
		/// Replaced in InitBonus by the font sprite that the accumulator counts into and that the
		/// final tally text is written to.
		/// </summary>
		private PhantomSprite _sprite_Tally;
		private PhantomSprite _sprite_BirdCredit;
		/// <summary>
		/// Holds only dummy actions; ActionsComplete on it decides whether the next substate may
		/// run.
		/// </summary>
		private PhantomSprite _sprite_SubstateTimer;
		/// <summary>
		/// Carries every queued sound, so sound timing is driven by the same Update as the sprites.
		/// </summary>
		private PhantomSprite _sprite_SoundTimer;
		/// <summary>
		/// Called with (fTime, true, true) when the jump starts and with (fTime, false, false) when
		/// flying starts.
		/// </summary>
		private Action<float, bool, bool> _delegate_ToggleCrocLayer;
		/// <summary>
		/// Counts credits up into _sprite_Tally; Update advances it each frame.
		/// </summary>
		private	CreditAccumulator _pAccumulator;

		// Timers
		private int _iBirdCreditTimerID					= -1;
		/// <summary>
		/// ID of the one-shot GoToSpace timer; it is passed back into StartTimer and stopped at the
		/// tally.
		/// </summary>
		private int _iGoToSpaceTimerID					= -1;

		// Tally info
		private float _fTotalAccumulatorDuration;
		/// <summary>
		/// Milliseconds over which the fly credits and then the save credits are counted up.
		/// </summary>
		private float _fFlyingDuration;
		private float _fSaveDuration;
		/// <summary>
		/// Credits counted during flight and credits held back for the save; together they equal
		/// TotalCreditsWon.
		/// </summary>
		private int _iFlyCredits;
		private int _iSaveCredits;
		/// <summary>
		/// Count of birds shown so far; FLYING_START also borrows it as a loop counter and resets
		/// it to 0.
		/// </summary>
		private int _iBirdIndex;

		// Space state
		private bool _bInSpace;
		/// <summary>
		/// Set at flying start when the flight will reach space; _fSpaceTime is the delay before
		/// GoToSpace runs.
		/// </summary>
		private bool _bGoToSpace;
		private float _fSpaceTime;

		/// <summary>
		/// Picks which entry of samples_Birdy plays for each ground bird.
		/// </summary>
		private RandomWithoutRepeat rworBirdSample;

		// Constructors
		public LuckyMeerkatsFeatureHowHighCanYouFly(LuckyMeerkatsBonus bonus, Action<float, bool, bool> toggleCrocMethod) : base(bonus)
		{
			// Twenty slots, matching the twenty compositions InitBonus loads.
			rworBirdSample = new RandomWithoutRepeat(0, 3);
			_sprites_Animations = new PhantomSprite[20];
			_sprite_Tally = new PhantomSprite();
			_sprite_SoundTimer = new PhantomSprite();
			_sprite_SubstateTimer = new PhantomSprite();
			_delegate_ToggleCrocLayer = toggleCrocMethod;
		}

		// Properties
		private LuckyMeerkatsHowHighPrize Prize
		{
			// The as cast yields null when the current prize is another type.
			get { return BonusGame.CurrentMeerkatPrize as LuckyMeerkatsHowHighPrize; }
		}

		public override void InitBonus()
		{
			base.InitBonus();

			// Fills all 20 animation slots; the fixed indexes 0 to 19 used below refer to these
			// compositions.
			for (int i = 0; i < 20; i++)
			{
				_sprites_Animations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(AssetMap.pAEComp_HowHighCanYouFly[i].Clone(), BonusGame.Center, 0f);
			}

			// Text sprite reused for every bird; its text is changed and it is placed into a bird
			// composition layer each time.
			_sprite_BirdCredit = PhantomSpriteFactory.CreateFontSprite(AssetMap.pFont_Meters_Red, BonusGame.Center, 1, string.Empty, AssetMap.Coords.GetRect(34).w);
			_sprite_Tally = PhantomSpriteFactory.CreateFontSprite(AssetMap.pFont_Bonus, AssetMap.Coords.GetMidPoint(104), 0, string.Empty, AssetMap.Coords.GetRect(104).w);

			// The accumulator is bound to the tally sprite and reset before any Add call.
			_pAccumulator = new CreditAccumulator(_sprite_Tally);
			_pAccumulator.ShowAsCash = ShowingAsCash;
			_pAccumulator.SetUsesAbbreviatedMoneyString(true);
			_pAccumulator.Reset();
	
			// Each run starts on the ground; GoToSpace is the only place that sets this to true.
			_bInSpace = false;
		}

		protected override int GetNextState(int current)
		{
			// While a substate is still in progress the base state is kept, so a phase runs all
			// its substates before the next phase begins.
			if (_iSubState == 0)
			{
				current = base.GetNextState(current);

				switch (current)
				{
				case LuckyMeerkatsFeature.STATE_INTRO:
					_iSubState = SUBSTATE_INTRO_START;
					break;
				case LuckyMeerkatsFeature.STATE_FEATURE:
					_iSubState = SUBSTATE_FLYING_START;
					break;
				case LuckyMeerkatsFeature.STATE_OUTRO:
					_iSubState = SUBSTATE_OUTRO_START;
					break;
				}
			}
			return current;
		}

		protected override float ActionPlayIntro(float fTime)
		{
			float fStateOriginalTime = fTime;

			// Until the previous dummy action has run, nothing is queued and the method returns 0.
			if (_sprite_SubstateTimer.ActionsComplete())
			{
				switch (_iSubState)
				{
				case SUBSTATE_INTRO_START:
					_sprites_Animations[12].QueueFade(fTime, 0.0f, 1.0f, 0);
					_sprites_Animations[12].QueueStartAnimation(fTime);

					_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_MeerkatChange);

					// The title waits 666.67 ms after the intro animation starts.
					fTime += 666.6667f;
					_iSubState = SUBSTATE_INTRO_TITLE;
					_sprite_SubstateTimer.QueueDummyAction(fTime);
					break;

				case SUBSTATE_INTRO_TITLE:
					_sprites_Animations[17].QueueFade(fTime, 0.0f, 1.0f, 0);
					_sprites_Animations[17].QueueStartAnimation(fTime);

					_sprite_SoundTimer.QueueStopSound(fTime, AssetMap.sample_MeerkatChange);
					_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_MeerkoTheMagnifAppears);
					_sprite_SoundTimer.QueuePlaySound(fTime + VOICEOVER_OFFSET, AssetMap.sample_VOMeerkoTheMagnificent);

					// The jump waits for the full title animation.
					fTime += _sprites_Animations[17].GetAEComp().GetAnimationDuration(-1, -1);
					_iSubState = SUBSTATE_INTRO_JUMP;
					_sprite_SubstateTimer.QueueDummyAction(fTime);
					break;

				case SUBSTATE_INTRO_JUMP:
					_sprites_Animations[12].QueueFade(fTime, 1.0f, 0.0f, 0);
					_sprites_Animations[17].QueueFade(fTime, 1.0f, 0.0f, 0);

					_sprites_Animations[13].QueueFade(fTime, 0.0f, 1.0f, 0);
					_sprites_Animations[13].QueueStartAnimation(fTime);
					_delegate_ToggleCrocLayer(fTime, true, true);

					_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_MeerkoLimbJump);
					// The snare roll replaces the title sound 466.67 ms into the jump; at 1866.67
					// ms it fades and the fly start sound begins.
					_sprite_SoundTimer.QueueStopSound(fTime + 466.66666f, AssetMap.sample_MeerkoTheMagnifAppears);
					_sprite_SoundTimer.QueuePlaySound(fTime + 466.66666f, AssetMap.sample_CrocMouthPlugSnareRoll);
					_sprite_SoundTimer.QueueFadeOutSound(fTime + 1866.6666f, SOUND_FADE_DURATION, AssetMap.sample_CrocMouthPlugSnareRoll, false);
					_sprite_SoundTimer.QueuePlaySound(fTime + 1866.6666f, AssetMap.sample_HighFlyStart3);

					fTime += _sprites_Animations[13].GetAEComp().GetAnimationDuration(-1, -1);
					_iSubState = 0;	// Done with this state, give control back
					_sprite_SubstateTimer.QueueDummyAction(fTime);
					break;
				}
			}

			// Returns the time this call scheduled ahead, or 0 if it did nothing.
			return fTime - fStateOriginalTime;
		}

		private void ShowNextBird()
		{
			// Runs from the repeating timer outside the state queue, so it schedules from the
			// current clock, not from a queued fTime.
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Shows at most four birds this way. With 2 birds and a 6000 ms interval, birds appear
			// at 6000 and 12000 ms, and the tick at 18000 ms stops the timer.
			if (_iBirdIndex < Math.Min(4, Prize.iBirdsCredits.Count))
			{
				// Scaled by BounceCounter + 1 just as in the FLYING_START sum, so shown amounts
				// add up to the total.
				ShowBirdCredit(fTime, Prize.iBirdsCredits[_iBirdIndex] * (BonusGame.BounceCounter + 1));
				_iBirdIndex++;
			}
			else
			{
				HydraTime.StopTimer(_iBirdCreditTimerID);
			}
		}

		private void ShowBirdCredit(float fTime, int creditAmount)
		{
			// LAYER_FLAP picks the bird animation slot; LAYER_TEXTBALLOON is the layer inside that
			// composition that the credit text replaces.
			int LAYER_FLAP = 0;
			int LAYER_TEXTBALLOON = 0;

			if (_bInSpace)
			{
				LAYER_FLAP = 5;
				LAYER_TEXTBALLOON = 3;
			}
			else
			{
				// Range with int arguments excludes the upper bound, so it returns 0 or 1 and
				// slots 3 and 4 are equally likely.
				bool bNormalBirdy = (UnityEngine.Random.Range(0, 2) == 1);
				LAYER_FLAP = (bNormalBirdy) ? 3 : 4;
				LAYER_TEXTBALLOON = 9;
			}

			_sprite_BirdCredit.QueueChangeText(fTime, "+" + creditAmount);
			_sprites_Animations[LAYER_FLAP].QueueReplaceAECompLayerWithPhantomSprite(fTime, LAYER_TEXTBALLOON, _sprite_BirdCredit);
			_sprites_Animations[LAYER_FLAP].QueueFade(fTime, 0.0f, 1.0f, 0);
			_sprites_Animations[LAYER_FLAP].QueueStartAnimation(fTime);

			if (!_bInSpace)
			{
				_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.samples_Birdy[rworBirdSample.GetNextIndex()]);
				// fTime now includes the 850 ms offset, so the flash below also starts 850 ms
				// after the bird.
				fTime += TALLY_GLOW_OFFSET;
				_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_BirdyRingUpREV);
			}
			else
			{
				_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_SpaceshipEnterAndExit);
				_sprite_SoundTimer.QueuePlaySound(fTime + 425.0f, AssetMap.sample_SpaceshipCreditReveal);
				fTime += TALLY_GLOW_OFFSET;
				_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_SpaceCreditFlash);
			}

			// Flash sprite
			_sprites_Animations[19].QueueFade(fTime, 0.0f, 1.0f, 0);
			_sprites_Animations[19].QueueStartAnimation(fTime);
			float fFlashDuration = _sprites_Animations[19].GetAEComp().GetAnimationDuration(-1, -1);
			_sprites_Animations[19].QueueFade(fTime + fFlashDuration, 1.0f, 0.0f, 0);

			// The bird fades out at start + 850 ms + its own animation length.
			fTime += _sprites_Animations[LAYER_FLAP].GetAEComp().GetAnimationDuration(-1, -1);
			_sprites_Animations[LAYER_FLAP].QueueFade(fTime, 1.0f, 0.0f, 0);
			_sprites_Animations[LAYER_FLAP].QueueStopAnimation(fTime);
		}

		protected override float ActionPlayFeature(float fTime)
		{
			float fStateOriginalTime = fTime;

			if (_sprite_SubstateTimer.ActionsComplete())
			{
				switch (_iSubState)
				{
					case SUBSTATE_FLYING_START:
						int iBirdCount = Prize.iBirdsCredits.Count;
						int iBirdCredits = 0;
						// Base our fly time off of how many credits we'd get without birds, assuming 1 credit = 100ms + birds * 3s
						_fTotalAccumulatorDuration = (Prize.iFlyCredits / 10f) * 1000;
						_fTotalAccumulatorDuration += (iBirdCount * 3) * 1000;

						_delegate_ToggleCrocLayer(fTime, false, false);
						_sprites_Animations[13].QueueFade(fTime, 1.0f, 0.0f, 0);

						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_VOHowHighCanHeFly);
 						_sprite_SoundTimer.QueueFadeInSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySynthPortUp1);
						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_MeerkoMusicRadioMix);

						_sprites_Animations[15].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[15].QueueStartAnimation(fTime);

						_sprites_Animations[0].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[0].QueueStartAnimation(fTime);

						_sprites_Animations[18].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[18].QueueStartAnimation(fTime);

						_sprite_SoundTimer.QueueStopSound(fTime + 1500.0f, AssetMap.sample_HighFlyStart3);
						_sprite_SoundTimer.QueueFadeInSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_WhistlingWindLoop, true);

						// The tally appears 500 ms after the flight starts, and counting begins
						// 250 ms later.
						fTime += TALLY_APPEAR_OFFSET;

						_iFlyCredits = Prize.iFlyCredits * (BonusGame.BounceCounter + 1);
						TotalCreditsWon = _iFlyCredits;

						_bInSpace = false;
						// Space is reached when base fly credits are at least 300 or there are
						// more than three birds.
						_bGoToSpace = (Prize.iFlyCredits >= 300 || iBirdCount > 3);

						if (iBirdCount > 0)
						{
							_iBirdIndex = 0;
							while (_iBirdIndex < iBirdCount)
							{
								iBirdCredits += Prize.iBirdsCredits[_iBirdIndex] * (BonusGame.BounceCounter + 1);
								_iBirdIndex++;
							}
							TotalCreditsWon += iBirdCredits;
							
							// We have to save some credits for the rest of the birds to fly in the air
							_iFlyCredits = (int)((float)TotalCreditsWon * ((iBirdCount == 5) ? 0.65f : 0.85f));
						}

						// With no birds, nothing is held back, so FALLING goes straight to TALLY.
						_iSaveCredits = (int)TotalCreditsWon - _iFlyCredits;
						_iBirdIndex = 0;

						if (_bGoToSpace)
						{
							// GoToSpace runs halfway through the total duration with five birds,
							// or three quarters of the way through otherwise.
							_fSpaceTime = (float)_fTotalAccumulatorDuration * ((iBirdCount == 5) ? 0.5f : 0.75f);
							// The timer counts from the moment this substate runs, not from the
							// queued fTime.
							_iGoToSpaceTimerID = HydraTime.StartTimer(_fSpaceTime, false, _iGoToSpaceTimerID, GoToSpace);
						}

						// The integer division happens before the division by 10f. Example: 26
						// save credits with BounceCounter 0 give 2600 ms; the result is capped at
						// 20000 ms.
						_fSaveDuration = Math.Min(20000.0f, 
							(_iSaveCredits / (BonusGame.BounceCounter + 1) / 10f) * 1000);
						// When the capped save duration is still longer than the total duration,
						// this is held at zero before it goes to the accumulator and the sound
						// timers.
						_fFlyingDuration = Math.Max(0.0f, _fTotalAccumulatorDuration - _fSaveDuration);

						PhantomLog.Debug(">>> FlyCredits: " + _iFlyCredits + " SaveCredits: " + _iSaveCredits + " TotalCredits: " + TotalCreditsWon);
						PhantomLog.Debug("    FlyTime: " + _fFlyingDuration / 1000 + "s, SaveTime: " + _fSaveDuration / 1000 + "s, TotalTime: " + _fTotalAccumulatorDuration / 1000 + "s");
						if (_bGoToSpace)
						{
							PhantomLog.Debug("    SpaceTime: " + _fSpaceTime / 1000 + "s");
						}

						_sprite_Tally.QueueFade(fTime, 0.0f, 1.0f, 0);
						fTime += 250.0f;
						// The fly credits are counted over _fFlyingDuration, and the loop sound
						// stops with a stinger at the same moment.
						_pAccumulator.Add(_iFlyCredits, _fFlyingDuration, fTime);
						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_HowHighBangup_Loop, true);
						_sprite_SoundTimer.QueueStopSound(fTime + _fFlyingDuration, AssetMap.sample_HowHighBangup_Loop);
						_sprite_SoundTimer.QueuePlaySound(fTime + _fFlyingDuration, AssetMap.sample_HowHighBangup_Stinger, false);

						_iSubState = SUBSTATE_FLYING_FLYING;
						_sprite_SubstateTimer.QueueDummyAction(fTime);
						break;

					case SUBSTATE_FLYING_FLYING:
						if (Prize.iBirdsCredits.Count > 0)
						{
							// Birds are spread evenly up to the space moment, or over the whole
							// duration. Example: 18000 ms and 2 birds give an interval of 18000 /
							// 3 = 6000 ms.
							float fBirdTime = (_bGoToSpace) ? _fSpaceTime : _fTotalAccumulatorDuration;
							float fBirdCount = Math.Min(4, Prize.iBirdsCredits.Count);
							float fIntervals = fBirdTime / (fBirdCount + 1.0f);

							// A repeating timer, so its first call comes one interval from now.
							_iBirdCreditTimerID = HydraTime.StartTimer(fIntervals, true, _iBirdCreditTimerID, ShowNextBird);

							PhantomLog.Debug(">>> BirdInterval: " + (fIntervals / 1000));
						}

						// The fall waits until the fly count has finished.
						fTime += _fFlyingDuration;
						_iSubState = SUBSTATE_FLYING_FALLING;
						_sprite_SubstateTimer.QueueDummyAction(fTime);
						break;

					case SUBSTATE_FLYING_FALLING:
						_sprites_Animations[15].QueueFade(fTime, 1.0f, 0.0f, 0);
						_sprites_Animations[14].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[14].QueueStartAnimation(fTime);

						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_MeerkoFall1);
						_sprite_SoundTimer.QueueStopSound(fTime, AssetMap.sample_HighFlySynthPortUp1);

						// Fades out whichever loop is playing: wind on the ground or space effects
						// after GoToSpace.
						if (!_bInSpace)
						{
							_sprite_SoundTimer.QueueFadeOutSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_WhistlingWindLoop, false);
						}
						else
						{
							_sprite_SoundTimer.QueueFadeOutSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySpacewFX, false);
						}

						fTime += _sprites_Animations[14].GetAEComp().GetAnimationDuration(-1, -1);
						// After the fall animation all three loops are stopped, whichever one was
						// playing.
						_sprite_SoundTimer.QueueStopSound(fTime, AssetMap.sample_MeerkoMusicRadioMix);
						_sprite_SoundTimer.QueueStopSound(fTime, AssetMap.sample_WhistlingWindLoop);
						_sprite_SoundTimer.QueueStopSound(fTime, AssetMap.sample_HighFlySpacewFX);

						if (_iSaveCredits > 0)
						{
							// We didn't tally everything yet, so we need to show the save
							_iSubState = SUBSTATE_FLYING_SAVE;
						}
						else
						{
							// We're done, so let's show the last tally
							_iSubState = SUBSTATE_FLYING_TALLY;
						}

						// 1500 ms pause between the fall and the save or tally.
						fTime += 1500.0f;
						_sprite_SubstateTimer.QueueDummyAction(fTime);
						break;

					case SUBSTATE_FLYING_SAVE:
						int iStartLayer = 0;
						int iFlyingLayer = 0;
						int iTallyLayer = 0;

						_sprites_Animations[14].QueueFade(fTime, 1.0f, 0.0f, 0);

						if (!_bInSpace)
						{
							// Slots 9 to 11 are the ground save sequence and 6 to 8 the space one:
							// start, flying, then tally.
							iStartLayer = 9;
							iFlyingLayer = 10;
							iTallyLayer = 11;
						}
						else
						{
							iStartLayer = 6;
							iFlyingLayer = 7;
							iTallyLayer = 8;
						}

						_sprites_Animations[iStartLayer].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[iStartLayer].QueueStartAnimation(fTime);

						if (!_bInSpace)
						{
							_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_MeerkoRiseAgain);
							_sprite_SoundTimer.QueueFadeInSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySynthPortUp2);
						}

						if (_bInSpace)
						{
							_sprite_SoundTimer.QueueFadeInSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySpaceRiseAgain, true);
							_sprite_SoundTimer.QueueFadeInSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlyJetPackLemming, true);
						}

						fTime += _sprites_Animations[iStartLayer].GetAEComp().GetAnimationDuration(-1, -1);
						_sprites_Animations[iStartLayer].QueueFade(fTime, 1.0f, 0.0f, 0);
						_sprites_Animations[iFlyingLayer].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[iFlyingLayer].QueueStartAnimation(fTime);

						// The save credits are counted over the save time plus 500 ms.
						_pAccumulator.Add(_iSaveCredits, _fSaveDuration + TALLY_APPEAR_OFFSET, fTime);

						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_HowHighBangup_Loop, true);

						// Check if we need to show credits before end, or any already finished
						if (_iBirdIndex < Prize.iBirdsCredits.Count)
						{
							// Shows at most one remaining bird, a quarter of the way into the
							// save. With five birds the timer shows four, so the fifth appears
							// here.
							ShowBirdCredit(fTime + (_fSaveDuration / 4), Prize.iBirdsCredits[_iBirdIndex] * (BonusGame.BounceCounter + 1));
							_iBirdIndex++;
						}

						fTime += _fSaveDuration;
						_sprites_Animations[iFlyingLayer].QueueFade(fTime, 1.0f, 0.0f, 0);
						_sprites_Animations[iTallyLayer].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[iTallyLayer].QueueStartAnimation(fTime);

						// Offset used only to place the sounds 500 ms after the tally animation
						// starts.
						fTime += TALLY_APPEAR_OFFSET;

						if (!_bInSpace)
						{
							_sprite_SoundTimer.QueueFadeOutSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySynthPortUp2, false);
						}
						else
						{
							_sprite_SoundTimer.QueueFadeOutSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlyJetPackLemming, false);
							_sprite_SoundTimer.QueueFadeOutSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySpaceRiseAgain, false);
						}

						_sprite_SoundTimer.QueueStopSound(fTime, AssetMap.sample_HowHighBangup_Loop);
						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_HowHighBangup_Stinger, false);
						_sprite_SoundTimer.QueuePlaySound(fTime + 250.0f, AssetMap.sample_MeerkoFall2);

						// Undoes the offset, so the next substate waits the tally animation's full
						// length from its start.
						fTime -= TALLY_APPEAR_OFFSET;
						fTime += _sprites_Animations[iTallyLayer].GetAEComp().GetAnimationDuration(-1, -1);
						_sprites_Animations[iTallyLayer].QueueFade(fTime, 1.0f, 0.0f, 0);
						_sprite_SubstateTimer.QueueDummyAction(fTime);

						_iSubState = SUBSTATE_FLYING_TALLY;
						break;

					case SUBSTATE_FLYING_TALLY:
						// Stops both timers so neither fires once the tally is showing.
						HydraTime.StopTimer(_iBirdCreditTimerID);
						HydraTime.StopTimer(_iGoToSpaceTimerID);

						_sprites_Animations[14].QueueFade(fTime, 1.0f, 0.0f, 0);

						_sprites_Animations[16].QueueFade(fTime, 0.0f, 1.0f, 0);
						_sprites_Animations[16].QueueStartAnimation(fTime);

						_sprite_SoundTimer.QueuePlaySound(fTime, AssetMap.sample_HowHighFanfarewVox);
						fTime += TALLY_APPEAR_OFFSET;

						// The total is first shown as a multiple of the line bet, then after 1850
						// ms as money.
						_sprite_Tally.QueueChangeText(fTime, TotalCreditsWon + "x LINE BET");
						_sprite_Tally.QueueFade(fTime, 0.0f, 1.0f, 0);

						fTime += 1750.0f;
						_sprite_Tally.QueueFade(fTime, 1.0f, 0.0f, 100.0f);
						fTime += 100.0f;
						// The value is TotalCreditsWon times BetPerLine in pennies. Example: 170
						// credits at 5 pennies per line is 850.
						_sprite_Tally.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(TotalCreditsWon * BonusGame.BetPerLine, 
							true, BonusGame.BetPerLine >= 100L, false, 1, ShowingAsCash));
						_sprite_Tally.QueueFade(fTime, 0.0f, 1.0f, 100.0f);
						
						fTime += 1000.0f;

						// Returning to 0 lets GetNextState move on to the outro after the 1000 ms
						// hold.
						_iSubState = 0;
						_sprite_SubstateTimer.QueueDummyAction(fTime);
						break;
				}
			}

			return fTime - fStateOriginalTime;
		}

		protected override float ActionPlayOutro(float fTime)
		{
			float fStateOriginalTime = fTime;

			if (_sprite_SubstateTimer.ActionsComplete())
			{
				switch (_iSubState)
				{
					case SUBSTATE_OUTRO_START:
						// Play the jump anim backwards
						_sprites_Animations[18].GetAEComp().FlipPlayback();
						_sprites_Animations[18].QueueStartAnimation(fTime);
						fTime += 766.6667f;

						// Hide tally
						_sprite_Tally.QueueFade(fTime, 1.0f, 0.0f, 0);

						// IN Order to show the Meerko jumping back, we need to hide all the other layers
						_sprites_Animations[0].QueueScale(fTime, 1.0f, 0.0f, 133.33333f);
						_sprites_Animations[1].QueueScale(fTime, 1.0f, 0.0f, 133.33333f);
						_sprites_Animations[16].QueueScale(fTime, 1.0f, 0.0f, 133.33333f);
						fTime	+= 200.0f;

						_sprite_SubstateTimer.QueueDummyAction(fTime);
						_iSubState = SUBSTATE_OUTRO_END;
						break;

					// Only fades are queued and no dummy action, so this returns 0 and
					// GetNextState can move on right away.
					case SUBSTATE_OUTRO_END:
						// Meerko down
						_sprites_Animations[0].QueueFade(fTime, 1.0f, 0.0f, 0);

						// Sky
						_sprites_Animations[1].QueueFade(fTime, 1.0f, 0.0f, 0);

						// Meerko jump
						_sprites_Animations[18].QueueFade(fTime, 1.0f, 0.0f, 0);

						// True Falling
						_sprites_Animations[16].QueueFade(fTime, 1.0f, 0.0f, 0);

						_iSubState = 0;
						break;
				}
			}
			return fTime - fStateOriginalTime;
		}

		private void GoToSpace()
		{
			// Called once by the one-shot timer, so it schedules from the current clock.
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// The platform and sky fade out 250 ms in, while the space sky fades in over those
			// same 250 ms.
			_sprites_Animations[0].QueueFade(fTime + SKY_FADE_DELAY, 1.0f, 0.0f, 0);// fade platform and sky
			_sprites_Animations[2].QueueFade(fTime, 0.0f, 1.0f, SKY_FADE_DELAY);// fade space sky in
			_sprites_Animations[2].QueueStartAnimation(fTime);
		
			_sprite_SoundTimer.QueueFadeOutSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_WhistlingWindLoop, false);
			_sprite_SoundTimer.QueueFadeInSound(fTime, SOUND_FADE_DURATION, AssetMap.sample_HighFlySpacewFX, false);
			fTime += _sprites_Animations[2].GetAEComp().GetAnimationDuration(-1, -1);

			_sprites_Animations[2].QueueFade(fTime, 1.0f, 0.0f, SKY_FADE_DELAY);// fade space sky out
			// The space background starts 250 ms before the space sky ends, so the two overlap
			// during the fade.
			_sprites_Animations[1].QueueFade(fTime - SKY_FADE_DELAY, 0.0f, 1.0f, 0);// fade space bg in
			_sprites_Animations[1].QueueStartAnimation(fTime - SKY_FADE_DELAY);// start space bg movement

			// From here, later birds, the fall and the save use their space layers and sounds.
			_bInSpace = true;
		}

		public override bool Update()
		{
			// Feature sprites, timers and the accumulator advance only while the base update
			// returns false.
			bool bReturnValue = base.Update();

			if (!bReturnValue)
			{
				_sprite_SubstateTimer.Update();
				for (int i = 0; i < _sprites_Animations.Length; i++)
				{
					if (_sprites_Animations[i] != null)
					{
						_sprites_Animations[i].Update();
					}
				}

				_sprite_SoundTimer.Update();
				_sprite_Tally.Update();
				if (_pAccumulator != null)
				{
					// Counts in pennies at the current bet per line, shown as cash or credits
					// according to ShowingAsCash.
					_pAccumulator.Update(SlotMachineDenominations.PENNY, ShowingAsCash, BonusGame.BetPerLine);
				}
			}

			return bReturnValue;
		}

		public override bool Draw()
		{
			bool bReturnValue = base.Draw();

			// Feature sprites are drawn only while the base draw returns false.
			if (!bReturnValue)
			{
				for (int i = 0; i < _sprites_Animations.Length; i++)
				{
					if (_sprites_Animations[i] != null)
					{
						_sprites_Animations[i].Draw();
					}
				}
				_sprite_Tally.Draw();
			}

			return bReturnValue;
		}

		public override void DeInit()
		{
			base.DeInit();

			_sprites_Animations = null;
			_sprite_Tally = null;
			_sprite_BirdCredit = null;
			_sprite_SubstateTimer = null;
			_sprite_SoundTimer = null;
			_delegate_ToggleCrocLayer = null;
			_pAccumulator = null;
			rworBirdSample = null;
		}
	}
}
