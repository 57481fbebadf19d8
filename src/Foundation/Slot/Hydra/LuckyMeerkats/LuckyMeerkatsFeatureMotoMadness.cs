/*
 * Runs a motorcycle-jump bonus round as a timed state machine over queued sprite and sound
 * actions. InitBonus builds every sprite and decides the winning croc from the prize multiplier.
 * GetNextState picks the first substate of each base phase, and the ActionPlay methods then queue
 * one substate of animation at a time and return how long it takes. _iSubState and
 * _sprite_SubstateTimer are shared by every step: a step runs only once the timer's queue has
 * drained, and a step ends by setting the next substate, or 0 to let the base phase move on.
 * Update and Draw advance and render all sprites while the base class does not hold them back.
 */
using System;
using RENNOTIA.Foundation.Hydra;
using RENNOTIA.Foundation.Hydra.LuckyMeerkats;
using RENNOTIA.Foundation.Presentation;
using RENNOTIA.Foundation.Presentation.Phantom;
using RENNOTIA.Foundation.Presentation.PhantomSprites;
using RENNOTIA.GameLogic.Presentation.LuckyMeerkats;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	public partial class LuckyMeerkatsFeatureMotoMadness : LuckyMeerkatsFeature
	{
		/// <summary>
		/// Substates within the base phases. Intro uses 1-3, play uses 4-9 and outro uses 10-11;
		/// the value 0 means "ask the base class for the next phase".
		/// </summary>
		private const int SUBSTATE_INTRO_START	= 1;
		private const int SUBSTATE_INTRO_TITLE	= 2;
		private const int SUBSTATE_INTRO_JUMP	= 3;
		private const int SUBSTATE_JUMP_START	= 4;
		private const int SUBSTATE_JUMP_FALLING	= 5;
		private const int SUBSTATE_JUMP_BOUNCING= 6;
		private const int SUBSTATE_JUMP_EATING	= 7;
		private const int SUBSTATE_JUMP_CLEARED	= 8;
		private const int SUBSTATE_JUMP_TALLY	= 9;
		private const int SUBSTATE_OUTRO_START	= 10;
		private const int SUBSTATE_OUTRO_END	= 11;

		/// <summary>
		/// Number of crocs, and so the length of the croc, multiplier and croc-coordinate arrays.
		/// The randomly chosen landing index in the play phase runs from 0 to this minus one.
		/// </summary>
		private const int NUM_CROCS = 6;

		private const float MOTOCYCLE_SPEED		= 0.25f;
		private const float PARACHUTE_SPEED		= 0.2f;
		/// <summary>
		/// Arc height passed to the bounce parabola between neighbouring crocs; it is negative,
		/// like the -0.1 used for the main jump arc.
		/// </summary>
		private const float BOUNCE_HEIGHT		= -0.3f;

		private PhantomSprite[] _sprites_Animations;
		/// <summary>
		/// Landing targets: six points at each croc's x but at street height, plus a seventh entry
		/// (index 6) that is the full-jump target.
		/// </summary>
		private PhantomPoint[] _iFly_Coords;

		private PhantomSprite[] _sprites_Crocs;
		private PhantomSprite[] _sprites_Multipliers;
		private PhantomPoint[] _iCroc_Coords;

		private PhantomSprite _sprite_Background;
		private PhantomSprite _sprite_Tally;
		private PhantomSprite _sprite_SuccessTally;
		private PhantomSprite _sprite_SuccessJumpValue;
		private PhantomSprite _sprite_ParachuteValue;
		private PhantomSprite _sprite_CrocOuch;
		private PhantomSprite _sprite_CrocOuchMask;
		private PhantomSprite _sprite_CrocOuchRipple;
		private PhantomSprite _sprite_CrocEat;

		private PhantomSprite _sprite_SoundTimer;
		private PhantomSprite _sprite_SubstateTimer;

		private PhantomSprite _sprite_Meter_LineBet;
		private PhantomSprite _sprite_Meter_BonusWon;
		private PhantomSprite _sprite_Meter_Credits;

		private PhantomSprite _sprite_Wild2x;

		/// <summary>
		/// Croc the falling bike is over; it starts as a random 0-5 value and steps one croc toward
		/// _iFinalCrocIndex on each bounce.
		/// </summary>
		private int _iFlyIndex;
		/// <summary>
		/// Index of the croc that eats the bike, taken from the prize multiplier in InitBonus; the
		/// same index selects the multiplier sprite that is shown.
		/// </summary>
		private int _iFinalCrocIndex;
		private int _iSuccessValue;

		/// <summary>
		/// Position of the next entry in AssetMap.samples_MotoCrocBounce, cycled by
		/// GetNextCrocBounceSampleIndex.
		/// </summary>
		private int _iCrocBounceSampleIndex;

		private bool _bIsWild2xEnabled;

		/// <summary>
		/// wild2x decides whether the wild badge fades in with the scene; successValue is the text
		/// shown on the success-jump tally.
		/// </summary>
		public LuckyMeerkatsFeatureMotoMadness(LuckyMeerkatsBonus bonus, bool wild2x, int successValue) : base(bonus)
		{
			_bIsWild2xEnabled = wild2x;
			_iCrocBounceSampleIndex = 0;
			_iSuccessValue = successValue;
		}

		/// <summary>
		/// Null when the bonus's current prize is not a motorcycle prize; InitBonus and the play
		/// steps dereference it without a check, so this feature needs that prize type.
		/// </summary>
		private LuckyMeerkatsMotorCyclePrize Prize
		{
			get { return this.BonusGame.CurrentMeerkatPrize as LuckyMeerkatsMotorCyclePrize; }
		}

		/// <summary>
		/// Must run before any ActionPlay, Update or Draw call, because those use the sprites and
		/// _iFinalCrocIndex without null checks.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			this._sprite_SoundTimer = new PhantomSprite();
			this._sprite_SubstateTimer = new PhantomSprite();

			// Nine animation slots, each built from a clone of the matching MotoMadness
			// composition; the play steps address them by fixed index (0 intro, 1 landing, 2-6
			// fall and parachute, 7-8 tally and fanfare).
			this._sprites_Animations = new PhantomSprite[9];
			for(int i = 0; i < 9; i++)
			{
				this._sprites_Animations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[i].Clone(), this.BonusGame.Center);
			}

			// Every landing point shares this y, so the bike falls to street height whichever
			// croc's x is chosen.
			float fStreetHeight = this.AssetMap.Coords.GetMidPoint(96).y;
			this._iFly_Coords = new PhantomPoint[]
			{
				new PhantomPoint(this.AssetMap.Coords.GetMidPoint(97).x,	fStreetHeight),
				new PhantomPoint(this.AssetMap.Coords.GetMidPoint(98).x,	fStreetHeight),
				new PhantomPoint(this.AssetMap.Coords.GetMidPoint(99).x,	fStreetHeight),
				new PhantomPoint(this.AssetMap.Coords.GetMidPoint(100).x,	fStreetHeight),
				new PhantomPoint(this.AssetMap.Coords.GetMidPoint(101).x,	fStreetHeight),
				new PhantomPoint(this.AssetMap.Coords.GetMidPoint(102).x,	fStreetHeight),
				this.AssetMap.Coords.GetMidPoint(95)

			};

			// Crocs
			this._iCroc_Coords = new PhantomPoint[]
			{
				this.AssetMap.Coords.GetMidPoint(97),
				this.AssetMap.Coords.GetMidPoint(98),
				this.AssetMap.Coords.GetMidPoint(99),
				this.AssetMap.Coords.GetMidPoint(100),
				this.AssetMap.Coords.GetMidPoint(101),
				this.AssetMap.Coords.GetMidPoint(102)
			};

			this._sprite_CrocOuch = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[18], this.BonusGame.Center);
			this._sprite_CrocOuchMask = PhantomSpriteFactory.CreateTextureSprite(this.AssetMap.pTexture_MM_Croc_Mask, this.AssetMap.Coords.GetMidPoint(85));
			this._sprite_CrocOuchRipple = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[19], this.BonusGame.Center);
			this._sprite_CrocEat = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[17], this.BonusGame.Center);

			this._sprites_Crocs = new PhantomSprite[NUM_CROCS];
			for(int i = 0; i < NUM_CROCS; i++)
			{
				// Each croc gets its own clone of composition 16, placed at that croc's midpoint.
				this._sprites_Crocs[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[16].Clone(), this._iCroc_Coords[i]);
			}

			// Multipliers
			this._sprites_Multipliers = new PhantomSprite[NUM_CROCS];
			// Multiplier sprite i uses composition 11, 13, 10, 15, 12 and 14 for i = 0 to 5; two
			// of these indices are written with the substate constants, whose values are 11 and
			// 10.
			this._sprites_Multipliers[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[SUBSTATE_OUTRO_END].Clone(), this.BonusGame.Center);
			this._sprites_Multipliers[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[13].Clone(), this.BonusGame.Center);
			this._sprites_Multipliers[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[SUBSTATE_OUTRO_START].Clone(), this.BonusGame.Center);
			this._sprites_Multipliers[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[15].Clone(), this.BonusGame.Center);
			this._sprites_Multipliers[4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[12].Clone(), this.BonusGame.Center);
			this._sprites_Multipliers[5] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[14].Clone(), this.BonusGame.Center);

			// Converts the prize multiplier to a croc slot via MapMultiplierToCroc; for example a
			// multiplier of 10 gives croc 3.
			this._iFinalCrocIndex = this.MapMultiplierToCroc(this.Prize.iMultiplier);

			this._sprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_Moto_Background, this.BonusGame.Center);

			this._sprite_Tally = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Bonus, this.AssetMap.Coords.GetMidPoint(104), 0f, string.Empty, this.AssetMap.Coords.GetRect(104).w);

			this._sprite_SuccessJumpValue = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_MM_BigWin, this.AssetMap.Coords.GetMidPoint(94), 1f, this._iSuccessValue.ToString(), this.AssetMap.Coords.GetRect(94).w);
			this._sprite_SuccessTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.AssetMap.pAEComp_MotoMadness[9].Clone(), this.BonusGame.Center);
			// Puts the success-value text in place of layer 0 of the success tally animation, so
			// the number plays as part of that composition.
			this._sprite_SuccessTally.GetAEComp().ReplaceLayerWithPhantomSprite(0, this._sprite_SuccessJumpValue, false);

			this._sprite_ParachuteValue = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_MM_Tally, this.AssetMap.Coords.GetMidPoint(90), 0f, string.Empty, this.AssetMap.Coords.GetRect(90).w);

			this._sprite_Meter_LineBet = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Yellow, this.AssetMap.Coords.GetMidPoint(91), 0f, HydraUtil.GetFormattedNumberStringFromPennies(this.BonusGame.BetPerLine, true, this.BonusGame.BetPerLine >= 100, false, 1, ShowingAsCash), this.AssetMap.Coords.GetRect(91).w);
			PhantomRect rBonusPos = this.AssetMap.Coords.GetRect(93);
			// The bonus-won and credit meters are anchored at the lower-right x and vertical
			// centre of their rects, then right-aligned so the numbers grow leftward.
			this._sprite_Meter_BonusWon = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Yellow, new PhantomPoint(rBonusPos.LowerRight.x, rBonusPos.Center().y), 0f, HydraUtil.GetFormattedNumberStringFromPennies(this.BonusGame.BonusWon, true, this.BonusGame.BetPerLine >= 100, false, 1, ShowingAsCash), this.AssetMap.Coords.GetRect(93).w);
			this._sprite_Meter_BonusWon.SetRightAligned();
			PhantomRect rCreditPos = this.AssetMap.Coords.GetRect(92);
			this._sprite_Meter_Credits = PhantomSpriteFactory.CreateFontSprite(this.AssetMap.pFont_Meters_Yellow, new PhantomPoint(rCreditPos.LowerRight.x, rCreditPos.Center().y), 0f, HydraUtil.GetFormattedNumberStringFromPennies(this.BonusGame.Credits, true, this.BonusGame.TotalBetAmount >= 100, false, 1, ShowingAsCash), this.AssetMap.Coords.GetRect(92).w);
			this._sprite_Meter_Credits.SetRightAligned();

			this._sprite_Wild2x = PhantomSpriteFactory.CreateTextureSprite(this.AssetMap.pTexture_Bonus_Wild2x, this.AssetMap.Coords.GetMidPoint(31));
		}

		/// <summary>
		/// Only consults the base class when no substate is running. It then maps the new base
		/// phase to its first substate, and a phase it does not list leaves _iSubState at 0. While
		/// a substate is active, the current phase is returned unchanged.
		/// </summary>
		protected override int GetNextState(int current)
		{
			if(this._iSubState == 0)
			{
				current = base.GetNextState(current);
				switch(current)
				{
					case SUBSTATE_INTRO :
						this._iSubState = SUBSTATE_INTRO_START;
						break;
					case SUBSTATE_PLAY :
						this._iSubState = SUBSTATE_JUMP_START;
						break;
					case SUBSTATE_OUTRO :
						this._iSubState = SUBSTATE_OUTRO_START;
						break;
				}
			}
			return current;
		}

		/// <summary>
		/// Returns the duration queued by this call, or 0 when the substate timer still has pending
		/// actions. Only SUBSTATE_INTRO_START is handled. The other intro substate values are never
		/// set by the code shown.
		/// </summary>
		protected override float ActionPlayIntro( float fTime )
		{
			float fStartTime = fTime;

			// Acts as a gate: the dummy action queued at the end of each step keeps the timer busy
			// until the step's animations have finished.
			if(this._sprite_SubstateTimer.ActionsComplete())
			{
				switch(this._iSubState)
				{
					case SUBSTATE_INTRO_START :
					{
						float fDuration = this._sprites_Animations[0].GetAEComp().GetAnimationDuration(-1, -1, -1);
						this._sprites_Animations[0].QueueFade(fTime, 0f, 1f, 0f );
						this._sprites_Animations[0].QueueStartAnimation(fTime);
						this._sprites_Animations[0].QueueFade(fTime + fDuration, 1f, 0f, 0f);

						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MeerkatChange);
						// The sound offsets are counted from the start of the intro animation: the
						// change sound fades at 633.33 while drum roll, music and voice start, the
						// peel-out plays at 3233.33 and the jump rev plays at 3633.33.
						float fFadeSamplesTime = 633.33331f;
						this._sprite_SoundTimer.QueueFadeOutSound(fTime + fFadeSamplesTime, 200f, this.AssetMap.sample_MeerkatChange, false);
						this._sprite_SoundTimer.QueuePlaySound(fTime + fFadeSamplesTime, this.AssetMap.sample_MotoDrumRoll);
						this._sprite_SoundTimer.QueuePlaySound(fTime + fFadeSamplesTime, this.AssetMap.sample_MeerkoMusicRadioMix, true);
						this._sprite_SoundTimer.QueuePlaySound(fTime + fFadeSamplesTime, this.AssetMap.sample_VOMotoMadness);
						float fSpeedSamplesTime = 3233.33331f;
						this._sprite_SoundTimer.QueuePlaySound(fTime + fSpeedSamplesTime, this.AssetMap.sample_MeerkoMotoPeelout);
						float fFlyingTime = 3633.33331f;
						this._sprite_SoundTimer.QueuePlaySound(fTime + fFlyingTime,	this.AssetMap.sample_MeerkoMotoJumpREV);

						// After this point fTime marks the end of the intro animation, which is
						// when the scene and meters fade in.
						fTime += fDuration;
						this._sprite_SoundTimer.QueueFadeOutSound(fTime + 1000, 200f, this.AssetMap.sample_MotoDrumRoll, false);

	
						this._sprite_Background.QueueFade(fTime, 0f, 1f, 0f);
						this._sprite_SuccessTally.QueueFade(fTime, 0f, 1f, 0f);
						this._sprite_Meter_LineBet.QueueFade(fTime, 0.0f, 1f, 0f);
						this._sprite_Meter_BonusWon.QueueFade(fTime, 0.0f, 1f, 0f);
						this._sprite_Meter_Credits.QueueFade(fTime, 0.0f, 1f, 0f);

						if(this._bIsWild2xEnabled)
						{
							this._sprite_Wild2x.QueueFade(fTime, 0.0f, 1f, 0f);
						}

						// Crocs pop up 33.33 apart: delays 0, 33.33 … 166.67 for the six crocs.
						// After the loop fCrocDelay is about 200, so every multiplier fades in
						// together at fTime + 600.
						float fCrocDelay = 0;
						for(int i = 0; i < this._sprites_Crocs.Length; i++)
						{
							this._sprites_Crocs[i].QueueFade(fTime + fCrocDelay, 0f, 1f, 0f);
							this._sprites_Crocs[i].QueueStartAnimation(fTime + fCrocDelay);
							this._sprite_SoundTimer.QueuePlaySound(fTime + fCrocDelay, this.AssetMap.sample_CrocPopUp);
							fCrocDelay += 33.333332f;
						}

						for(int i = 0; i < this._sprites_Crocs.Length; i++)
						{
							this._sprites_Multipliers[i].QueueFade(fTime + fCrocDelay * 3, 0f, 1f, 0f);
						}

						this._sprite_CrocOuchMask.QueueFade(fTime, 0f, 1f, 0f);

						// The intro step lasts the intro animation plus one croc animation; the
						// later crocs' staggered starts are not added.
						fDuration = this._sprites_Crocs[0].GetAEComp().GetAnimationDuration(-1, -1, -1);

						fTime += fDuration;







						// Substate 0 lets GetNextState move to the play phase once the timer
						// drains.
						this._iSubState = 0;
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
					}
					break;
				}
			}

			return fTime - fStartTime;
		}

		/// <summary>
		/// Returns the current index and advances it cyclically; with three bounce samples the
		/// sequence is 0, 1, 2, 0, ….
		/// </summary>
		private int GetNextCrocBounceSampleIndex()
		{
			int iReturnIndex = this._iCrocBounceSampleIndex;
			this._iCrocBounceSampleIndex = (this._iCrocBounceSampleIndex + 1) % this.AssetMap.samples_MotoCrocBounce.Length;
			return iReturnIndex;
		}

		/// <summary>
		/// Runs one play substate per call once the timer is idle. The path is JUMP_START, then
		/// either CLEARED or FALLING, then BOUNCING as many times as needed, then EATING, and
		/// finally TALLY. BOUNCING keeps its substate until the bike reaches the final croc, so
		/// each call adds one bounce.
		/// </summary>
		protected override float ActionPlayFeature( float fTime )
		{
			float fStartTime = fTime;

			if(this._sprite_SubstateTimer.ActionsComplete())
			{
				switch(this._iSubState)
				{
					case SUBSTATE_JUMP_START :
					{
						this._sprite_ParachuteValue.SetText(this.Prize.iCredits.ToString());

						PhantomPoint rFly0 = this.AssetMap.Coords.GetMidPoint(96);
						PhantomPoint rFly1 = this._iFly_Coords[6];
						// Lifts the full-jump target slightly above the point stored at index 6.
						rFly1.y -= 0.05f;

						this._sprites_Animations[3].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[3].QueueStartAnimation(fTime);
						// Animation 3 always starts the full arc toward index 6. When the jump
						// fails, the step instead waits only the travel time to a random croc's
						// point, and FALLING then takes over from wherever the bike is at that
						// moment.
						float fDuration = this._sprites_Animations[3].QueueSkewedParabolaAtSpeed(fTime, rFly0, rFly1, -0.1f, MOTOCYCLE_SPEED);

						if(!this.Prize.bCleared)
						{
							// UnityEngine.Random.Range with int bounds excludes the upper bound,
							// so the index is 0 to 5, one per croc.
							this._iFlyIndex = UnityEngine.Random.Range(0, 6);
							rFly1 = this._iFly_Coords[this._iFlyIndex];
							fDuration = this._sprite_SubstateTimer.ComputeTravelTime(rFly0, rFly1, MOTOCYCLE_SPEED);
							this._iSubState = SUBSTATE_JUMP_FALLING;
						}
						else
						{
							this._iSubState = SUBSTATE_JUMP_CLEARED;
						}
						fTime += fDuration;

						this._sprite_SubstateTimer.QueueDummyAction(fTime);
					}
						break;
					case SUBSTATE_JUMP_FALLING :
					{
						// Reads the bike's position at the moment the step begins, so the fall,
						// parachute and crash sprites all appear where the arc was cut off.
						PhantomPoint rDeployPosition = this._sprites_Animations[3].GetMidPosition();

						this._sprites_Animations[3].QueueFade(fTime, 1f, 0f, 0f);

						this._sprites_Animations[2].SetMidPosition(rDeployPosition);
						this._sprites_Animations[2].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[2].QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoFlameoutUhOhInterlude);
						this._sprite_SoundTimer.QueueFadeOutSound(fTime, 200, this.AssetMap.sample_MeerkoMusicRadioMix, false);
						float fDur = this._sprites_Animations[2].GetAEComp().GetAnimationDuration(-1, -1, -1f);
						fTime += fDur;

						this._sprites_Animations[2].QueueFade(fTime, 1f, 0f, 0f);
						this._sprite_SuccessTally.QueueFade(fTime, 1f, 0f, 0f);
						this._sprite_ParachuteValue.QueueFade(fTime, 0f, 1f, 0f);

						this._sprites_Animations[6].SetMidPosition(rDeployPosition);
						this._sprites_Animations[6].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[6].QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoChutePhew);
						// The parachute drifts horizontally at its deploy height toward x = 2 and
						// fades 5000 after it opens, independently of this step's length.
						this._sprites_Animations[6].QueueMoveAtSpeed(fTime, this._sprites_Animations[6].GetMidPosition(), new PhantomPoint(2f, rDeployPosition.y), PARACHUTE_SPEED);
						this._sprites_Animations[6].QueueFade(fTime + 5000, 1f, 0f, 0f);

						this._sprites_Animations[4].SetMidPosition(rDeployPosition);
						this._sprites_Animations[4].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[4].QueueStartAnimation(fTime);

						float fStartRevTime = 1400;
						this._sprite_SoundTimer.QueuePlaySound(fTime + fStartRevTime, this.AssetMap.sample_MotoMotoFallREV);

						// The step waits only for animation 4, which also sets when the bounce or
						// eat begins.
						fTime += this._sprites_Animations[4].GetAEComp().GetAnimationDuration(-1, -1, -1f);

						// A bike that lands straight on the winning croc skips bouncing.
						if(this._iFlyIndex == this._iFinalCrocIndex)
						{
							this._iSubState = SUBSTATE_JUMP_EATING;
						}
						else
						{
							this._iSubState = SUBSTATE_JUMP_BOUNCING;
						}
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
					}
						break;
					case SUBSTATE_JUMP_BOUNCING :
					{
						// The croc being bounced on and its multiplier are hidden, and the ouch
						// and ripple sprites are moved onto its spot with a zero-length move.
						this._sprites_Crocs[this._iFlyIndex].QueueFade(fTime, 1f, 0f, 0f);
						this._sprites_Multipliers[this._iFlyIndex].QueueFade(fTime, 1f, 0f, 0f);

						this._sprite_CrocOuch.QueueMove(fTime, this._iCroc_Coords[this._iFlyIndex], this._iCroc_Coords[this._iFlyIndex], 0f);
						this._sprite_CrocOuch.QueueFade(fTime, 0f, 1f, 0f);
						this._sprite_CrocOuch.QueueStartAnimation(fTime);
						this._sprite_CrocOuch.QueueFade(fTime + this._sprite_CrocOuch.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);

						this._sprite_CrocOuchRipple.QueueMove(fTime, this._iCroc_Coords[this._iFlyIndex], this._iCroc_Coords[this._iFlyIndex], 0f);
						this._sprite_CrocOuchRipple.QueueFade(fTime, 0f, 1f, 0f);
						this._sprite_CrocOuchRipple.QueueStartAnimation(fTime);
						this._sprite_CrocOuchRipple.QueueFade(fTime + this._sprite_CrocOuchRipple.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);

						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.samples_MotoCrocBounce[this.GetNextCrocBounceSampleIndex()]);



						float fDuration = this._sprites_Animations[5].GetAEComp().GetAnimationDuration(-1, -1, -1f);
						this._sprites_Animations[5].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[5].QueueStartAnimation(fTime);

						// The second argument both chooses the next croc and updates _iFlyIndex,
						// stepping one croc toward _iFinalCrocIndex. C# evaluates arguments left
						// to right, so the start point still uses the old index. Example: landing
						// on croc 1 with final croc 4 gives bounces 1→2, 2→3 and 3→4, which is
						// three BOUNCING steps.
						this._sprites_Animations[5].QueueSkewedParabola(fTime, this._iCroc_Coords[this._iFlyIndex],
																				this._iFlyIndex > this._iFinalCrocIndex ? this._iCroc_Coords[this._iFlyIndex-=1] : this._iCroc_Coords[this._iFlyIndex += 1],
																				LuckyMeerkatsFeatureMotoMadness.BOUNCE_HEIGHT, fDuration);

						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoCycleSpinning);


						fTime += fDuration;

						// When the bike has not yet reached the final croc the substate stays
						// BOUNCING, and the next call bounces again.
						if(this._iFlyIndex == this._iFinalCrocIndex)
						{
							this._iSubState = SUBSTATE_JUMP_EATING;
						}
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
					}
						break;
					case SUBSTATE_JUMP_EATING :
					{
						// Hides the winning croc and the bouncing bike, fades every other
						// multiplier, and plays the winning multiplier together with the croc-eat
						// animation at that croc.
						this._sprites_Crocs[this._iFinalCrocIndex].QueueFade(fTime, 1f, 0f, 0f);
						this._sprites_Animations[5].QueueFade(fTime, 1f, 0f, 0f);

						for(int i = 0; i < this._sprites_Multipliers.Length; i++)
						{
							if(i != this._iFinalCrocIndex)
							{
								this._sprites_Multipliers[i].QueueFade(fTime, 1f, 0f, 0f);
							}
						}
						this._sprites_Multipliers[this._iFinalCrocIndex].QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoMultiplierLoopdLoop);

						this._sprite_CrocEat.SetMidPosition(this._iCroc_Coords[this._iFinalCrocIndex]);
						this._sprite_CrocEat.QueueFade(fTime, 0f, 1f, 0f);
						this._sprite_CrocEat.QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoChomp);


						// The step length follows the multiplier animation, not the eat animation.
						fTime += this._sprites_Multipliers[this._iFinalCrocIndex].GetAEComp().GetAnimationDuration(-1, -1, -1f);

						this._iSubState = SUBSTATE_JUMP_TALLY;
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
					}
						break;
					// The bike completed the jump: the flying sprite is swapped for the landing
					// animation, and the success tally plays after the landing ends.
					case SUBSTATE_JUMP_CLEARED :
						this._sprites_Animations[3].QueueFade(fTime, 1f, 0f, 0f);

						this._sprites_Animations[1].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[1].QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoLanding);

						fTime += this._sprites_Animations[1].GetAEComp().GetAnimationDuration(-1, -1, -1f);

						this._sprite_SuccessTally.QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoRampLights);

						fTime += this._sprite_SuccessTally.GetAEComp().GetAnimationDuration(-1, -1, -1f);

						this._iSubState = SUBSTATE_JUMP_TALLY;
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
						break;
					case SUBSTATE_JUMP_TALLY :
					{
						// On both the cleared and eaten paths, this uses the multiplier sprite at
						// _iFinalCrocIndex, which was set from the prize multiplier in InitBonus.
						this._sprites_Multipliers[this._iFinalCrocIndex].QueueDisableAECompLayer(fTime, 0, true);
						this._sprites_Animations[7].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[7].QueueStartAnimation(fTime);

						// A cleared jump pays the credits once; otherwise they are multiplied. For
						// example, 5 credits and multiplier 7 add 35 and the text reads "7 x 5 =
						// 35". The text shows TotalCreditsWon, so it includes any credits already
						// counted in that total.
						this.TotalCreditsWon += this.Prize.iCredits * (this.Prize.bCleared ? 1 : this.Prize.iMultiplier);

						float fDuration = this._sprites_Animations[7].GetAEComp().GetAnimationDuration(-1, -1, -1);
						// The credit text switches halfway through animation 7, and the fanfare
						// begins after the other half plus 1500.
						fTime += fDuration * 0.5f;

						this._sprite_SuccessTally.QueueFadeFromCurrent(fTime, 0f, 0f);
						this._sprite_ParachuteValue.QueueFadeFromCurrent(fTime, 1f, 0f);
						if(this.Prize.bCleared)
						{
							this._sprite_ParachuteValue.QueueChangeText(fTime, this.TotalCreditsWon.ToString());
						}
						else
						{
							this._sprite_ParachuteValue.QueueChangeText(fTime, this.Prize.iMultiplier.ToString() + " x " + this.Prize.iCredits.ToString() + " = " + this.TotalCreditsWon.ToString());
						}
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoCreditAward);

						fTime += ((fDuration * 0.5f) + 1500);
						this._sprite_ParachuteValue.QueueFade(fTime, 1f, 0f, 0f);

						this._sprites_Animations[8].QueueFade(fTime, 0f, 1f, 0f);
						this._sprites_Animations[8].QueueStartAnimation(fTime);
						this._sprite_SoundTimer.QueuePlaySound(fTime, this.AssetMap.sample_MotoFanfare);
						// The interlude and music start fading 100 before the fanfare so the
						// fanfare does not overlap them at full volume.
						this._sprite_SoundTimer.QueueFadeOutSound(fTime - 100, 200f, this.AssetMap.sample_MotoFlameoutUhOhInterlude, false);
						this._sprite_SoundTimer.QueueFadeOutSound(fTime - 100, 200f, this.AssetMap.sample_MeerkoMusicRadioMix, false);


						// The tally first shows the credit total as line-bet multiples for 1750,
						// then fades over 100 before showing the cash amount.
						this._sprite_Tally.QueueChangeText(fTime, this.TotalCreditsWon.ToString() + "x LINE BET");
						this._sprite_Tally.QueueFade(fTime + 250f, 0f, 1f, 0f);
						fTime += 1750;

						this._sprite_Tally.QueueFade(fTime, 1f, 0f, 100f);
						fTime += 100f;

						// The win is converted to pennies as credits × BetPerLine; for example 35
						// credits at 20 pennies per line adds 700 to the bonus-won meter.
						this._sprite_Meter_BonusWon.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(this.BonusGame.BonusWon + this.TotalCreditsWon*this.BonusGame.BetPerLine, true, this.BonusGame.BetPerLine >= 100f, false, 1, ShowingAsCash));
						this._sprite_Tally.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(this.TotalCreditsWon*this.BonusGame.BetPerLine, true, this.BonusGame.BetPerLine >= 100f, false, 1, ShowingAsCash));

						this._sprite_Tally.QueueFade(fTime, 0f, 1f, 100f);

						// Returns control to the base class, which moves on to the outro.
						this._iSubState = 0;
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
					}
						break;
				}
			}

			return fTime - fStartTime;
		}

		/// <summary>
		/// Two outro steps: START reruns animation 8 with its playback flipped and fades the tally
		/// 250 before that ends, then END fades animation 8 and the background.
		/// </summary>
		protected override float ActionPlayOutro( float fTime )
		{
			float fStartTime = fTime;

			if(this._sprite_SubstateTimer.ActionsComplete())
			{
				switch(this._iSubState)
				{
					case SUBSTATE_OUTRO_START :
						float fDuration = this._sprites_Animations[8].GetAEComp().GetAnimationDuration(-1, -1, -1);
						// FlipPlayback is called on the composition before the restart is queued,
						// so the restart uses the flipped playback.
						this._sprites_Animations[8].GetAEComp().FlipPlayback();
						this._sprites_Animations[8].QueueStartAnimation(fTime);
						this._sprite_Tally.QueueFade(fTime + fDuration - 250f, 1f, 0f, 0f);
						fTime += fDuration;

						this._iSubState = SUBSTATE_OUTRO_END;
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
						break;
					case SUBSTATE_OUTRO_END :
						this._sprites_Animations[8].QueueFade(fTime, 1f, 0f , 0f);
						this._sprite_Background.QueueFade(fTime, 1f, 0f, 0f);
						this._iSubState = 0;
						this._sprite_SubstateTimer.QueueDummyAction(fTime);
						break;
				}
			}

			return fTime - fStartTime;
		}

		/// <summary>
		/// Sprites advance only when the base class does not delay the update; the substate and
		/// sound timers are updated first, so their queues move on the same frame as the sprites.
		/// </summary>
		public override bool Update()
		{
			bool bDelayUpdate = base.Update();

			if(!bDelayUpdate)
			{
				this._sprite_SubstateTimer.Update();
				this._sprite_SoundTimer.Update();

				for(int i = 0; i < this._sprites_Animations.Length; i++)
				{
					if(this._sprites_Animations[i] != null)
					{
						this._sprites_Animations[i].Update();
					}
				}

				for(int i = 0; i < this._sprites_Crocs.Length; i++)
				{
					if(this._sprites_Crocs[i] != null)
					{
						this._sprites_Crocs[i].Update();
					}
				}

				for(int i = 0; i < this._sprites_Multipliers.Length; i++)
				{
					if(this._sprites_Multipliers[i] != null)
					{
						this._sprites_Multipliers[i].Update();
					}
				}

				this._sprite_CrocOuch.Update();
				this._sprite_CrocOuchMask.Update();
				this._sprite_CrocOuchRipple.Update();
				this._sprite_CrocEat.Update();

				this._sprite_Background.Update();
				this._sprite_Tally.Update();
				this._sprite_SuccessTally.Update();
				this._sprite_ParachuteValue.Update();

				this._sprite_Meter_LineBet.Update();
				this._sprite_Meter_BonusWon.Update();
				this._sprite_Meter_Credits.Update();
				this._sprite_Wild2x.Update();
			}

			return bDelayUpdate;
		}

		/// <summary>
		/// Drawing order gives the layering. The background is drawn first, and the croc group is
		/// drawn inside the iteration for animation 0, so crocs, ouch effects, tallies and
		/// multipliers sit under every animation sprite. Meters, the wild badge and the tally text
		/// are drawn on top.
		/// </summary>
		public override bool Draw()
		{
			bool bDelayUpdate = base.Draw();

			if(!bDelayUpdate)
			{
				this._sprite_Background.Draw();

				for(int i = 0; i < this._sprites_Animations.Length; i++)
				{
					if(this._sprites_Animations[i] != null)
					{
						// The croc group is drawn only when slot 0 is non-null; InitBonus fills
						// all nine slots.
						if(i == 0)
						{
							this._sprite_CrocOuch.Draw();
							this._sprite_CrocOuchMask.Draw();
							this._sprite_CrocOuchRipple.Draw();
							for(int j = 0; j < this._sprites_Crocs.Length; j++)
							{
								if(this._sprites_Crocs[j] != null)
								{
									this._sprites_Crocs[j].Draw();
								}
							}
							this._sprite_CrocEat.Draw();
							this._sprite_SuccessTally.Draw();
							this._sprite_ParachuteValue.Draw();
							for(int j = 0; j < this._sprites_Multipliers.Length; j++)
							{
								if(this._sprites_Multipliers[j] != null)
								{
									this._sprites_Multipliers[j].Draw();
								}
							}
						}
						this._sprites_Animations[i].Draw();
					}
				}

				this._sprite_Meter_LineBet.Draw();
				this._sprite_Meter_BonusWon.Draw();
				this._sprite_Meter_Credits.Draw();
				this._sprite_Wild2x.Draw();

				this._sprite_Tally.Draw();
			}

			return bDelayUpdate;
		}

		/// <summary>
		/// Releases every sprite reference. Update and Draw dereference these fields without null
		/// checks on the arrays, so neither may run after this call unless InitBonus runs again.
		/// </summary>
		public override void DeInit()
		{
			base.DeInit();

			this._sprites_Animations			= null;
			this._sprites_Crocs					= null;
			this._sprites_Multipliers			= null;

			this._sprite_Background				= null;
			this._sprite_Tally						= null;
			this._sprite_SuccessTally				= null;
			this._sprite_SuccessJumpValue			= null;
			this._sprite_ParachuteValue				= null;
			this._sprite_CrocOuch					= null;
			this._sprite_CrocOuchMask				= null;
			this._sprite_CrocOuchRipple				= null;
			this._sprite_CrocEat					= null;

			this._sprite_SoundTimer					= null;
			this._sprite_SubstateTimer				= null;

			this._sprite_Meter_LineBet				= null;
			this._sprite_Meter_BonusWon				= null;
			this._sprite_Meter_Credits				= null;

			this._sprite_Wild2x						= null;

			this._iFly_Coords						= null;
			this._iCroc_Coords						= null;

		}

		/// <summary>
		/// Linear search of the fixed multiplier table. It returns the position of the first match,
		/// so 4 → 0 and 8 → 5, and any multiplier not in the table maps to croc 0.
		/// </summary>
		private int MapMultiplierToCroc(int multiplier)
		{
			int[] multiplierArray = {4, 7, 3, 10, 5, 8};

			for(int i = 0; i < multiplierArray.Length; i++)
			{
				if(multiplierArray[i] == multiplier)
				{
					return i;
				}
			}
			return 0;
		}
	}
}
