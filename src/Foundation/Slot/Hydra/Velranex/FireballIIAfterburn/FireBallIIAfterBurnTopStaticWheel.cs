/*
 * Shows the wheel-bonus logo with a trigger counter badge on the top screen, working like the
 * game-in-game preview but for the wheel. FadeIn counts triggers and flips the badge digit.
 * GetMidPointForSpinMeterInWheelBonus chooses and stores where the badge goes, and
 * PlayIntroAnimationForWheelLogo then moves the logo and badge there.
 * PlayOutroAnimationForWheelLogo plays the logo backwards and returns its length, and
 * MoveBackToInitialPosition returns the logo after a given delay. During the bonus,
 * DecrementWheelSpinCounter shows the remaining spins and hides the badge at zero.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
	public class FireBallIIAfterBurnTopStaticWheel
	{
		private PhantomSprite _sprite_WheelLogo;

		private PhantomSprite _sprite_CounterBg;

		private PhantomSprite _sprite_CounterText;

		private PhantomPoint _point_InitPoint;

		private PhantomPoint _point_Wheel;

		/// <summary>
		/// Set only by GetMidPointForSpinMeterInWheelBonus, which must run before
		/// PlayIntroAnimationForWheelLogo reads it.
		/// </summary>
		private PhantomPoint _FinalPointForSpinMeter;

		private PhantomPoint _InitialPointForSpinMeterBg;

		private PhantomPoint _InitialPointForSpinMeterText;

		private float _fInitialScale;

		private int _iCounterForTriggeredBonus;

		private float _fCounterInitialScale;

		private float _fCounterRotationDegree;

		public FireBallIIAfterBurnTopStaticWheel(AnimatingAEComposition aeComp_WheelLogo, PhantomPoint InitialPosition, float InitialScale, PhantomTexture CounterBg, PhantomFont CounterFont, PhantomPoint CounterPoint, PhantomPoint point_Wheel)
		{
			_InitialPointForSpinMeterBg = CounterPoint;
			_InitialPointForSpinMeterText = new PhantomPoint(CounterPoint.x, CounterPoint.y + 0.004f);
			_sprite_WheelLogo = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_WheelLogo, InitialPosition, 0f);
			_sprite_CounterBg = PhantomSpriteFactory.CreateTextureSprite(CounterBg, _InitialPointForSpinMeterBg, 0f);
			_sprite_CounterText = PhantomSpriteFactory.CreateFontSprite(CounterFont, _InitialPointForSpinMeterText, 0f, "1", 1f);
			_point_Wheel = point_Wheel;
			_point_InitPoint = InitialPosition;
			_fInitialScale = InitialScale;
			_sprite_WheelLogo.SetScale(_fInitialScale);
			_fCounterInitialScale = 0.4f;
			_sprite_CounterBg.SetScale(_fCounterInitialScale);
			_sprite_CounterText.SetScale(_fCounterInitialScale / 2f);
			_fCounterRotationDegree = 350f;
			_sprite_CounterBg.SetRotation(_fCounterRotationDegree);
			_sprite_CounterText.SetRotation(_fCounterRotationDegree);
		}

		public void Update()
		{
			_sprite_WheelLogo.Update();
			_sprite_CounterBg.Update();
			_sprite_CounterText.Update();
			return;
		}

		public void Draw()
		{
			_sprite_WheelLogo.Draw();
			_sprite_CounterBg.Draw();
			_sprite_CounterText.Draw();
			return;
		}

		/// <summary>
		/// Delay applies only to the first trigger, which fades in the logo and sets the text to
		/// "1". From the second trigger on, the flip starts now: on the second, the badge fades in
		/// over 300 ms, the text squashes over 100 ms from +400 and widens from +500 while its
		/// digit changes. Later triggers flip at +0 and +100.
		/// </summary>
		public void FadeIn(float Delay, float Duration)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_iCounterForTriggeredBonus++;
			switch (_iCounterForTriggeredBonus)
			{
			case 1:
				fTime += Delay;
				_sprite_WheelLogo.QueueFade(fTime, 0f, 1f, Duration);
				_sprite_CounterText.SetText(string.Empty + _iCounterForTriggeredBonus);
				break;
			case 2:
				_sprite_CounterBg.QueueFade(fTime, 0f, 1f, 300f);
				_sprite_CounterText.QueueFade(fTime, 0f, 1f, 300f);
				fTime += 400f;
				_sprite_CounterText.QueueXScale(fTime, 1f, 0f, 100f);
				fTime += 100f;
				_sprite_CounterText.QueueXScale(fTime, 0f, 1f, 100f);
				_sprite_CounterText.QueueChangeText(fTime, _iCounterForTriggeredBonus + string.Empty);
				break;
			default:
				_sprite_CounterText.QueueXScale(fTime, 1f, 0f, 100f);
				fTime += 100f;
				_sprite_CounterText.QueueXScale(fTime, 0f, 1f, 100f);
				_sprite_CounterText.QueueChangeText(fTime, _iCounterForTriggeredBonus + string.Empty);
				break;
			}
			return;
		}

		public void ResetStaticWheelCounter()
		{
			_iCounterForTriggeredBonus = 0;
			return;
		}

		/// <summary>
		/// Over 500 ms the logo grows to scale 1 and moves to the wheel point. The badge doubles
		/// from 0.4 to 0.8, and the text doubles from 0.2 to 0.4 while sitting 0.0075 above the
		/// badge. The logo's own animation is queued to start once the move ends.
		/// </summary>
		public void PlayIntroAnimationForWheelLogo()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			_sprite_WheelLogo.QueueScale(fTime, _sprite_WheelLogo.GetScale(), 1f, 500f);
			_sprite_WheelLogo.QueueMove(fTime, _point_InitPoint, _point_Wheel, 500f);
			_sprite_CounterBg.QueueScale(fTime, _fCounterInitialScale, 0.8f, 500f);
			_sprite_CounterBg.QueueMove(fTime, _FinalPointForSpinMeter, 500f);
			_sprite_CounterText.QueueScale(fTime, _fCounterInitialScale / 2f, 0.4f, 500f);
			_sprite_CounterText.QueueMove(fTime, new PhantomPoint(_FinalPointForSpinMeter.x, _FinalPointForSpinMeter.y + 0.0075f), 500f);
			fTime += 500f;
			_sprite_WheelLogo.QueueStartAnimation(fTime);
			return;
		}

		/// <summary>
		/// Both actions wait fWheelLogoDuration before starting. IDs 106 and 107 shrink the logo to
		/// 0.59 and ID 108 to 0.8. Any other ID only moves it, keeping its current scale.
		/// </summary>
		public void MoveBackToInitialPosition(float fWheelLogoDuration, int iWheelBonusID)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			switch (iWheelBonusID)
			{
				case 106:
					_sprite_WheelLogo.QueueScale(fTime + fWheelLogoDuration, _sprite_WheelLogo.GetScale(), 0.59f, 500f);
					break;
				case 107:
					_sprite_WheelLogo.QueueScale(fTime + fWheelLogoDuration, _sprite_WheelLogo.GetScale(), 0.59f, 500f);
					break;
				case 108:
					_sprite_WheelLogo.QueueScale(fTime + fWheelLogoDuration, _sprite_WheelLogo.GetScale(), 0.8f, 500f);
					break;
			}
			_sprite_WheelLogo.QueueMove(fTime + fWheelLogoDuration, _point_Wheel, _point_InitPoint, 500f);
			return;
		}

		public void ResetWheel()
		{
			_sprite_WheelLogo.ClearActionsQueue();
			_sprite_WheelLogo.SetFadeLevel(0f);
			ResetWheelSpinCounter();
			return;
		}

		/// <summary>
		/// Puts the badge and text back at their start place and scale, hidden, so the next FadeIn
		/// series starts as it did the first time.
		/// </summary>
		public void ResetWheelSpinCounter()
		{
			_sprite_CounterBg.ClearActionsQueue();
			_sprite_CounterBg.SetFadeLevel(0f);
			_sprite_CounterBg.SetMidPosition(_InitialPointForSpinMeterBg);
			_sprite_CounterBg.SetScale(_fCounterInitialScale);
			_sprite_CounterText.SetMidPosition(_InitialPointForSpinMeterText);
			_sprite_CounterText.SetScale(_fCounterInitialScale / 2f);
			_sprite_CounterText.ClearActionsQueue();
			_sprite_CounterText.SetXScale(1f);
			_sprite_CounterText.SetFadeLevel(0f);
			return;
		}

		/// <summary>
		/// Reads the full length of the logo's composition, then reverses its playback and starts
		/// it. The returned value tells the caller how long the reversed animation runs.
		/// </summary>
		public float PlayOutroAnimationForWheelLogo(float fTime)
		{
			float fDuration;
			fDuration = _sprite_WheelLogo.GetAEComp().GetAnimationDuration(-1, -1, -1f);
			_sprite_WheelLogo.FlipAnimationPlayback();
			_sprite_WheelLogo.StartAnimation();
			return fDuration;
		}

		public void FlipAnimationPlaybackForWheel()
		{
			_sprite_WheelLogo.FlipAnimationPlayback();
			return;
		}

		/// <summary>
		/// Starts from a copy of the wheel point, so _point_Wheel is not changed. Index 6 gives
		/// (wx-0.2, wy+0.03), index 5 gives (wx-0.15, wy+0.02) and index 7 gives (wx-0.16,
		/// wy+0.02). Any other index uses the wheel point itself.
		/// </summary>
		public PhantomPoint GetMidPointForSpinMeterInWheelBonus(int index)
		{
			_FinalPointForSpinMeter = _point_Wheel.Clone();
			var extraPos = new PhantomPoint(0f, 0f);
			switch (index)
			{
			case 6:
				extraPos = new PhantomPoint(0.2f, 0.03f);
				break;
			case 5:
				extraPos = new PhantomPoint(0.15f, 0.02f);
				break;
			case 7:
				extraPos = new PhantomPoint(0.16f, 0.02f);
				break;
			}
			_FinalPointForSpinMeter.x -= extraPos.x;
			_FinalPointForSpinMeter.y += extraPos.y;
			return _FinalPointForSpinMeter;
		}

		/// <summary>
		/// The value shown comes from the caller, not from the trigger count. A positive value
		/// flips the text from fTime over 100 ms a half; zero or less hides the badge and sends it
		/// back to its start.
		/// </summary>
		public void DecrementWheelSpinCounter(int iCurrentSpinCounter, float fTime)
		{
			if (iCurrentSpinCounter > 0)
			{
				_sprite_CounterText.QueueXScale(fTime, 1f, 0f, 100f);
				fTime += 100f;
				_sprite_CounterText.QueueXScale(fTime, 0f, 1f, 100f);
				_sprite_CounterText.QueueChangeText(fTime, string.Empty + iCurrentSpinCounter);
			}
			else
			{
				ResetWheelSpinCounter();
			}
			return;
		}
	}
}
