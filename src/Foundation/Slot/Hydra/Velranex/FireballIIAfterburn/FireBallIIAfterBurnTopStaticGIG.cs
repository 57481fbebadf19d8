/*
 * Shows a game-in-game preview on the top screen: a planet background, reel frame, symbols and top
 * layer, plus a rotated counter badge showing how many times the bonus has been triggered. FadeIn
 * raises the counter and animates the badge, and DecrementCounter lowers it. MoveToCenter zooms
 * the layers and badge from their small initial spot to the pivot. While it is centred, only
 * DrawOnBonus renders, and it also draws the attached game's reels and payline.
 * MoveBackToInitialPosition reverses the move and starts a one-second timer; Update then hands
 * drawing back to Draw. AssignGIG must run before Update or DrawOnBonus, since both use what it
 * stores.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
	public class FireBallIIAfterBurnTopStaticGIG
	{
		private FireBallIIAfterBurnGIG _GIG_AttachedGIG;

		private PhantomSprite _sprite_GigTopLayer;

		private PhantomSprite _sprite_GigSymbols;

		private PhantomSprite _sprite_GigReelFrame;

		private PhantomSprite _sprite_CounterBg;

		private PhantomSprite _sprite_CounterText;

		/// <summary>
		/// Never drawn; it only carries a queued dummy action that Update polls to know when the
		/// zoom-out has finished.
		/// </summary>
		private PhantomSprite _sprite_DummyTimer;

		private PhantomSprite _sprite_PlanetBg;

		private PhantomSprite _sprite_PaylineImage;

		private PhantomPoint _point_InitPoint;

		private PhantomPoint _point_GIGPivot;

		private PhantomPoint _point_CounterBgInitPoint;

		private PhantomPoint _point_CounterBgFinalPoint;

		private PhantomPoint _point_CounterTextInitPoint;

		private PhantomPoint _point_CounterTextFinalPoint;

		/// <summary>
		/// Set by MoveToCenter and cleared by Update after the zoom-out. It picks which of Draw or
		/// DrawOnBonus renders, so the two never draw in the same frame.
		/// </summary>
		private bool _bIsCurrentActiveBonus;

		private bool _bIsZoomingOutCenter;

		private float _fInitialScale;

		private float _fFinalScale;

		/// <summary>
		/// Number of stacked bonus triggers shown on the badge. FadeIn raises it, DecrementCounter
		/// lowers it, and ResetStaticGIGCounter zeroes it.
		/// </summary>
		private int _iCounterForTriggeredBonus;

		private float _fCounterInitialScale;

		private float _fCounterRotationDegree;

		public int GetGIGSpinCount => _iCounterForTriggeredBonus;

		/// <summary>
		/// Every layer starts at the initial position and scale. The badge text sits 0.004 above
		/// the badge, and both are turned to 350 degrees. The badge's centred target is 0.2 left of
		/// and 0.2 above the pivot, and the text target is a further 0.0075 higher.
		/// </summary>
		public FireBallIIAfterBurnTopStaticGIG(AnimatingAEComposition GigBg, AnimatingAEComposition GigSymbolsLayer, AnimatingAEComposition GigReelFrame, PhantomPoint InitialPosition, float InitialScale, PhantomTexture CounterBg, PhantomFont CounterFont, PhantomPoint CounterPoint, PhantomSprite PlanetBg, PhantomPoint GIG_Pivot)
		{
			_sprite_GigReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(GigReelFrame, InitialPosition, 0f);
			_sprite_GigSymbols = PhantomSpriteFactory.CreateAnimatingAECompSprite(GigSymbolsLayer, InitialPosition, 0f);
			_sprite_GigTopLayer = PhantomSpriteFactory.CreateAnimatingAECompSprite(GigBg, InitialPosition, 0f);
			_sprite_CounterBg = PhantomSpriteFactory.CreateTextureSprite(CounterBg, CounterPoint, 0f);
			_sprite_CounterText = PhantomSpriteFactory.CreateFontSprite(CounterFont, new PhantomPoint(CounterPoint.x, CounterPoint.y + 0.004f), 0f, "1", 1f);
			_sprite_DummyTimer = new PhantomSprite();
			_sprite_PlanetBg = PlanetBg;
			_point_GIGPivot = GIG_Pivot;
			_point_InitPoint = InitialPosition;
			_fInitialScale = InitialScale;
			_fFinalScale = 1f;
			_point_CounterBgInitPoint = CounterPoint;
			_point_CounterBgFinalPoint = new PhantomPoint(_point_GIGPivot.x - 0.2f, _point_GIGPivot.y + 0.2f);
			_point_CounterTextInitPoint = _sprite_CounterText.GetPosition();
			_point_CounterTextFinalPoint = new PhantomPoint(_point_CounterBgFinalPoint.x, _point_CounterBgFinalPoint.y + 0.0075f);
			_sprite_GigTopLayer.SetScale(_fInitialScale);
			_sprite_GigSymbols.SetScale(_fInitialScale);
			_sprite_GigReelFrame.SetScale(_fInitialScale);
			_fCounterInitialScale = 0.4f;
			_sprite_CounterBg.SetScale(_fCounterInitialScale);
			_sprite_CounterText.SetScale(_fCounterInitialScale / 2f);
			_fCounterRotationDegree = 350f;
			_sprite_CounterBg.SetRotation(_fCounterRotationDegree);
			_sprite_CounterText.SetRotation(_fCounterRotationDegree);
		}

		/// <summary>
		/// Stores the game whose reels DrawOnBonus renders and the payline sprite that MoveToCenter
		/// and MoveBackToInitialPosition fade.
		/// </summary>
		public void AssignGIG(FireBallIIAfterBurnGIG GIG, PhantomSprite PayLineSprite)
		{
			_GIG_AttachedGIG = GIG;
			_sprite_PaylineImage = PayLineSprite;
			return;
		}

		public void Update()
		{
			// Update also runs while Draw is suppressed, so queued moves and fades keep running
			// during the bonus.
			_sprite_PlanetBg.Update();
			_sprite_GigReelFrame.Update();
			_sprite_GigSymbols.Update();
			_sprite_GigTopLayer.Update();
			_sprite_PaylineImage.Update();
			_sprite_CounterBg.Update();
			_sprite_CounterText.Update();
			_sprite_DummyTimer.Update();
			// The dummy action lasts as long as the 1000 ms return move. Clearing the flags only
			// after it ends keeps DrawOnBonus drawing the layers until they are back in place.
			if (_bIsZoomingOutCenter && _sprite_DummyTimer.ActionsComplete())
			{
				_bIsZoomingOutCenter = false;
				_bIsCurrentActiveBonus = false;
			}
			return;
		}

		public void Draw()
		{
			if (_bIsCurrentActiveBonus)
			{
				return;
			}
			_sprite_PlanetBg.Draw();
			_sprite_GigReelFrame.Draw();
			_sprite_GigSymbols.Draw();
			_sprite_GigTopLayer.Draw();
			_sprite_CounterBg.Draw();
			_sprite_CounterText.Draw();
			return;
		}

		public void DrawOnBonus()
		{
			if (_bIsCurrentActiveBonus)
			{
				_sprite_PlanetBg.Draw();
				_sprite_GigReelFrame.Draw();
				_sprite_GigSymbols.Draw();
				// The live reels go between the symbols and the top layer, so the top layer frames
				// them.
				_GIG_AttachedGIG.RenderReelSetOwnedByGameInGame();
				_sprite_GigTopLayer.Draw();
				_sprite_PaylineImage.Draw();
				_sprite_CounterBg.Draw();
				_sprite_CounterText.Draw();
			}
			return;
		}

		/// <summary>
		/// All timings are counted from now plus Delay. On the first trigger the game layers fade
		/// in and the text is set to "1" directly. On the second, the badge fades in 500 ms later
		/// over 300 ms; at +650 the text squashes to zero width over 50 ms, and at +700 it widens
		/// back while its text changes to "2". Later triggers run the same flip at +250 and +300.
		/// Because the digit swaps while the text has zero width, the change is hidden in the flip.
		/// </summary>
		public void FadeIn(float Delay, float Duration)
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			currentTime += Delay;
			_iCounterForTriggeredBonus++;
			switch (_iCounterForTriggeredBonus)
			{
			case 1:
				_sprite_GigReelFrame.QueueFade(currentTime, 0f, 1f, Duration);
				_sprite_GigSymbols.QueueFade(currentTime, 0f, 1f, Duration);
				_sprite_GigTopLayer.QueueFade(currentTime, 0f, 1f, Duration);
				_sprite_CounterText.SetText(_iCounterForTriggeredBonus + string.Empty);
				break;
			case 2:
				currentTime += 500f;
				_sprite_CounterBg.QueueFade(currentTime, 0f, 1f, 300f);
				_sprite_CounterText.QueueFade(currentTime, 0f, 1f, 300f);
				currentTime += 150f;
				_sprite_CounterText.QueueXScale(currentTime, 1f, 0f, 50f);
				currentTime += 50f;
				_sprite_CounterText.QueueXScale(currentTime, 0f, 1f, 50f);
				_sprite_CounterText.QueueChangeText(currentTime, _iCounterForTriggeredBonus + string.Empty);
				break;
			default:
				currentTime += 250f;
				_sprite_CounterText.QueueXScale(currentTime, 1f, 0f, 50f);
				currentTime += 50f;
				_sprite_CounterText.QueueXScale(currentTime, 0f, 1f, 50f);
				_sprite_CounterText.QueueChangeText(currentTime, _iCounterForTriggeredBonus + string.Empty);
				break;
			}
			return;
		}

		/// <summary>
		/// A non-zero result runs the same 50 ms squash-and-widen flip, starting now, to show the
		/// new value. Reaching zero sets the text at once and hides both the text and the badge.
		/// </summary>
		public void DecrementCounter()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			_iCounterForTriggeredBonus--;
			if (_iCounterForTriggeredBonus != 0)
			{
				_sprite_CounterText.QueueXScale(currentTime, 1f, 0f, 50f);
				currentTime += 50f;
				_sprite_CounterText.QueueXScale(currentTime, 0f, 1f, 50f);
				_sprite_CounterText.QueueChangeText(currentTime, string.Empty + _iCounterForTriggeredBonus);
			}
			else
			{
				_sprite_CounterText.SetText(string.Empty + _iCounterForTriggeredBonus);
				_sprite_CounterText.SetFadeLevel(0f);
				_sprite_CounterBg.SetFadeLevel(0f);
			}
			return;
		}

		public void ResetStaticGIGCounter()
		{
			_iCounterForTriggeredBonus = 0;
			return;
		}

		/// <summary>
		/// Every part moves from its initial point to its centred point over 1000 ms, starting now.
		/// The planet background grows by the same amount the game layers grow: with an initial
		/// scale of 0.5 it goes from 1 to 1.5. The payline fades in 100 ms after the move ends.
		/// </summary>
		public void MoveToCenter(int GIGBonusID)
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float fMoveDuration = 1000f;
			_bIsCurrentActiveBonus = true;
			_sprite_GigReelFrame.QueueMove(currentTime, _point_InitPoint, _point_GIGPivot, fMoveDuration);
			_sprite_GigReelFrame.QueueScale(currentTime, _fInitialScale, _fFinalScale, fMoveDuration);
			_sprite_GigSymbols.QueueMove(currentTime, _point_InitPoint, _point_GIGPivot, fMoveDuration);
			_sprite_GigSymbols.QueueScale(currentTime, _fInitialScale, _fFinalScale, fMoveDuration);
			_sprite_GigTopLayer.QueueMove(currentTime, _point_InitPoint, _point_GIGPivot, fMoveDuration);
			_sprite_GigTopLayer.QueueScale(currentTime, _fInitialScale, _fFinalScale, fMoveDuration);
			_sprite_PlanetBg.QueueMove(currentTime, _point_InitPoint, _point_GIGPivot, fMoveDuration);
			_sprite_PlanetBg.QueueScale(currentTime, 1f, 1f + (_fFinalScale - _fInitialScale), fMoveDuration);
			// The helper changes the point it is given, so passing a clone keeps the stored final
			// points unchanged across repeated bonuses.
			_sprite_CounterBg.QueueMove(currentTime, _point_CounterBgInitPoint, MoveGIGSpinCounterToCenter(GIGBonusID, _point_CounterBgFinalPoint.Clone()), fMoveDuration);
			_sprite_CounterBg.QueueScale(currentTime, _fCounterInitialScale, 0.8f, fMoveDuration);
			_sprite_CounterText.QueueMove(currentTime, _point_CounterTextInitPoint, MoveGIGSpinCounterToCenter(GIGBonusID, _point_CounterTextFinalPoint.Clone()), fMoveDuration);
			_sprite_CounterText.QueueScale(currentTime, _fCounterInitialScale / 2f, 0.4f, fMoveDuration);
			currentTime += fMoveDuration + 100f;
			_sprite_PaylineImage.QueueFade(currentTime, 0f, 1f, 100f);
			return;
		}

		/// <summary>
		/// Gives a per-bonus offset to the centred counter position: X moves by minus the offset's
		/// x and Y by plus its y. For IDs 103, 104 and 15, a badge target of (px-0.2, py+0.2)
		/// becomes (px+0.25, py+0.1). IDs 101, 102 and any other ID leave the point as it is.
		/// </summary>
		private PhantomPoint MoveGIGSpinCounterToCenter(int GIGBonusID, PhantomPoint _point_CounterBgFinalPoint)
		{
			var finalPoint = _point_CounterBgFinalPoint;
			PhantomPoint extraPos = new PhantomPoint(0f, 0f);
			switch (GIGBonusID)
			{
				case 101:
					extraPos = new PhantomPoint(0f, 0f);
					break;
				case 102:
					extraPos = new PhantomPoint(0f, 0f);
					break;
				case 103:
					extraPos = new PhantomPoint(-0.45f, -0.1f);
					break;
				case 104:
					extraPos = new PhantomPoint(-0.45f, -0.1f);
					break;
				case 15:
					extraPos = new PhantomPoint(-0.45f, -0.1f);
					break;
			}
			finalPoint.x -= extraPos.x;
			finalPoint.y += extraPos.y;
			return finalPoint;
		}

		/// <summary>
		/// The game layers and planet go back over 1000 ms, with the planet shrinking from its
		/// current scale to 1. The counter badge and text jump straight back to their start place
		/// and scale instead of animating.
		/// </summary>
		public void MoveBackToInitialPosition()
		{
			float currentTime = PhantomUtil.PhantomGetTimeMS();
			float fMoveDuration = 1000f;
			_sprite_GigReelFrame.QueueMove(currentTime, _point_GIGPivot, _point_InitPoint, fMoveDuration);
			_sprite_GigReelFrame.QueueScale(currentTime, _fFinalScale, _fInitialScale, fMoveDuration);
			_sprite_GigSymbols.QueueMove(currentTime, _point_GIGPivot, _point_InitPoint, fMoveDuration);
			_sprite_GigSymbols.QueueScale(currentTime, _fFinalScale, _fInitialScale, fMoveDuration);
			_sprite_GigTopLayer.QueueMove(currentTime, _point_GIGPivot, _point_InitPoint, fMoveDuration);
			_sprite_GigTopLayer.QueueScale(currentTime, _fFinalScale, _fInitialScale, fMoveDuration);
			_sprite_PlanetBg.QueueMove(currentTime, _point_GIGPivot, _point_InitPoint, fMoveDuration);
			_sprite_PlanetBg.QueueScale(currentTime, _sprite_PlanetBg.GetScale(), 1f, fMoveDuration);
			_sprite_CounterBg.SetMidPosition(_point_CounterBgInitPoint);
			_sprite_CounterBg.SetScale(_fCounterInitialScale);
			_sprite_CounterText.SetMidPosition(_point_CounterTextInitPoint);
			_sprite_CounterText.SetScale(_fCounterInitialScale / 2f);
			_sprite_DummyTimer.QueueDummyAction(currentTime, fMoveDuration);
			_sprite_PaylineImage.QueueFade(currentTime, 1f, 0f, 50f);
			_bIsZoomingOutCenter = true;
			return;
		}

		/// <summary>
		/// Clearing the queues first stops any pending fade from showing a layer again after it is
		/// hidden. The text's X scale is reset to 1 in case a flip was stopped at zero width. The
		/// counter value and positions are left as they are.
		/// </summary>
		public void ResetStaticGIG()
		{
			_sprite_GigReelFrame.ClearActionsQueue();
			_sprite_GigReelFrame.SetFadeLevel(0f);
			_sprite_GigSymbols.ClearActionsQueue();
			_sprite_GigSymbols.SetFadeLevel(0f);
			_sprite_GigTopLayer.ClearActionsQueue();
			_sprite_GigTopLayer.SetFadeLevel(0f);
			_sprite_CounterText.ClearActionsQueue();
			_sprite_CounterText.SetXScale(1f);
			_sprite_CounterText.SetFadeLevel(0f);
			_sprite_CounterBg.ClearActionsQueue();
			_sprite_CounterBg.SetFadeLevel(0f);
			return;
		}

		public void SetSymbolsLayerState(bool Enabled)
		{
			if (Enabled)
			{
				_sprite_GigSymbols.SetFadeLevel(1f);
			}
			else
			{
				_sprite_GigSymbols.SetFadeLevel(0f);
			}
			return;
		}
	}
}
