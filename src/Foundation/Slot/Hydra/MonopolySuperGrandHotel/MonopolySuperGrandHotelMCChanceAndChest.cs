namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	using UnityEngine;
	using Prime31;
	using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// Class for handling Monopoly bonus when player selects chance/chest card.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class MonopolySuperGrandHotelMCChanceAndChest : IPickemBonusMediaController
	{
		// **************
		// Public methods
		/// <summary>
		/// Constructor, pick 'em selections on this screen are the chance/chest cards.
		/// </summary>
		/// <param name="iFeatureID">The ID of the feature calling this media controller.</param>
		/// <param name="assetMap"> The asset map to obtain animations</param>
		/// <param name="buttonCoordEnums">Coordinates of the card selections</param>
		/// <param name="texture_Black">Shading to draw behind when needed</param>
		/// <param name="creditCardTally">Reference to the credit card tally class</param>
		/// <param name="bIsChance">True for the chance cards, false for the chest cards</param>
		/// <param name="board">Reference to the board for moving trailing particles</param>
		public MonopolySuperGrandHotelMCChanceAndChest(int iFeatureID, MonopolySuperGrandHotelAssetMap assetMap, int[] buttonCoordEnums, PhantomTexture texture_Black, MonopolySuperGrandHotelCreditCardTally creditCardTally, bool bIsChance, MonopolySuperGrandHotelTycoonBoard board)
		{
			_iFeatureID = iFeatureID;
			_bIsDoingChance = bIsChance;
			_assetMap = assetMap;
			_coordLoader = assetMap.Coords;
			_iButtonCoordEnums = buttonCoordEnums;
			_board = board;

			// Create our sprites.
			_sprites_ButtonIntro = new PhantomSprite[_NUM_BUTTONS];
			_sprites_ButtonCardLoop = new PhantomSprite[_NUM_BUTTONS];
			_sprites_ButtonCardSelect = new PhantomSprite[_NUM_BUTTONS];
			_sprites_CardGlowAEComp = new PhantomSprite[_NUM_BUTTONS];
			_sprites_CardIntroParticle = new PhantomSprite[_NUM_BUTTONS];
			_sprites_GreyCard = new PhantomSprite[3];
			_sprites_ChanceCardPropertyColour = new PhantomSprite[_NUM_BUTTONS];

			// If this the chance bonus, secretly create all the sprites needed for the fonts too, so that we don't have to create new ones at runtime
			_sprites_ChanceCardPropertyNameFonts = new PhantomSprite[_NUM_BUTTONS];

			for (int i = 0; i < _NUM_BUTTONS; ++i)
			{
				// Create our sprites that we'll reuse
				PhantomPoint pt = _coordLoader.GetMidPoint(_iButtonCoordEnums[i]);

				if (_bIsDoingChance)
				{
					_sprites_ButtonIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Chance_Card_Intro.Clone(), pt, 0f);
					_sprites_ButtonCardLoop[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Chance_Card_Loop.Clone(), pt, 0f);
					_sprites_ButtonCardSelect[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Chance_Card_Select.Clone(), pt, 0f);
					_sprites_ChanceCardPropertyColour[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_Pickem_ChanceWhiteBlankPropertyCard, new PhantomPoint(), 1.0f);
					_sprites_ChanceCardPropertyNameFonts[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_Chance, new PhantomPoint(), 1.0f, string.Empty, 1.0f);
					_sprites_ChanceCardPropertyNameFonts[i].SetTextLineSpacing(_PROPERTY_NAME_FONT_LINE_SPACING);
				}
				else
				{
					_sprites_ButtonIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Chest_Card_Intro.Clone(), pt, 0f);
					_sprites_ButtonCardLoop[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Chest_Card_Loop.Clone(), pt, 0f);
					_sprites_ButtonCardSelect[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Chest_Card_Select.Clone(), pt, 0f);
				}

				// Only three grey cards are needed, because one of the four cards is always the
				// picked one.
				if (i < 3)
				{
					_sprites_GreyCard[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_Pickem_CardGrey, new PhantomPoint(), 1.0f);
				}

				// All selection types require these
				_sprites_CardGlowAEComp[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_Card_Glow.Clone(), pt, 0f);
				_sprites_CardIntroParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap.part_Tycoon_ChanceChestCards.Clone(), pt, 1.0f, true, true);
			}

			if (_bIsDoingChance)
			{
				// Get the AE nodes for later manipulation
				_iLastFrameOfSelectAnim = _assetMap.aeComp_Pick_Chance_Card_Select.GetEndFrame();

				// Take note of the credit card tally for the chance bonus
				_creditCardTally = creditCardTally;
			}
			else
			{
				// Get the AE nodes for later manipulation
				_iLastFrameOfSelectAnim = _assetMap.aeComp_Pick_Chest_Card_Select.GetEndFrame();
			}

			// The intro particle is not cloned, unlike the per-card assets.
			_sprite_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap.part_Tycoon_ChanceChestIntro, new PhantomPoint(0.5f, 0.5f), 1.0f, true, true);
			_sprite_ChanceTrailingParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap.part_ChanceTrail, new PhantomPoint(0f, 0f), 1.0f, false, true);
			_sprite_BlackShadow = PhantomSpriteFactory.CreateTextureSprite(texture_Black, new PhantomPoint(0.5f, 0.5f), 0f);
			_sprite_BlackShadow.SetDesiredDimensions(1f, 1f);
			_sprite_PickACard = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_A_Card.Clone(), new PhantomPoint(0.5f, 0.5f), 0f);

			_sprite_SoundTimer = new PhantomSprite();
		}

		/// <summary> Gets or sets the server-returned prize list </summary>
		public PhantomPickemPrizeList PrizeList
		{
			get
			{
				return _prizeList;
			}
			set
			{
				this._prizeList = value;
			}
		}

		/// <summary> Gets the win amount </summary>
		public long WinAmount
		{
			get
			{
				return this._lWinAmount;
			}
		}


		public void Update()
		{
			_sprite_SoundTimer.Update();
			_sprite_BlackShadow.Update();
			for (int i = 0; i < _NUM_BUTTONS; ++i)
			{
				_sprites_ButtonCardLoop[i].Update();
				_sprites_ButtonCardSelect[i].Update();
				_sprites_ButtonIntro[i].Update();
				_sprites_CardGlowAEComp[i].Update();
				_sprites_CardIntroParticle[i].Update();
			}

			_sprite_PickACard.Update();
			_sprite_IntroParticle.Update();
			_sprite_ChanceTrailingParticle.Update();
		}

		public void Draw()
		{
			_sprite_BlackShadow.Draw();
			for (int i = 0; i < _NUM_BUTTONS; ++i)
			{
				_sprites_ButtonCardSelect[i].Draw();
				_sprites_ButtonIntro[i].Draw();
				_sprites_ButtonCardLoop[i].Draw();
				_sprites_CardIntroParticle[i].Draw();
				_sprites_CardGlowAEComp[i].Draw();
			}

			_sprite_PickACard.Draw();
			_sprite_IntroParticle.Draw();
			_sprite_ChanceTrailingParticle.Draw();
		}

		/// <summary>
		/// Set up our math, all the details of the prize might not be available here
		/// </summary>
		/// <param name="prizeList">prize for the pick round</param>
		/// <param name="betPerLine">bet per line</param>
		/// <param name="guest">handle to the board's guest for checking multipliers</param>
		public void SetupMath(PhantomPickemPrizeList prizeList, long betPerLine = 0, MonopolySuperGrandHotelGuest guest = null)
		{
			_lBetPerLine = betPerLine;
			_guest = guest;
			_prizeList = prizeList;
		}

		/// <summary>
		/// Resets graphics back to the beginning for the next round
		/// </summary>
		public void ResetGFX()
		{
			for (int i = 0; i < _NUM_BUTTONS; ++i)
			{
				// Get the AE node for later manipulation
				AnimatingAEComposition aeComp = _sprites_ButtonCardSelect[i].GetAEComp();

				// Reset items
				_sprites_ButtonIntro[i].SetFadeLevel(0.0f);
				_sprites_ButtonIntro[i].StopAnimation();

				_sprites_ButtonCardSelect[i].SetFadeLevel(0.0f);
				_sprites_ButtonCardSelect[i].StopAnimation();

				// These layer indices must match the ones replaced in PlayShowPicked and
				// PlayShowUnpicked. For chance that is 7 (colour), 8 (name) and 0 (grey card).
				// Layer 8 is cleared here as well.
				if (_bIsDoingChance)
				{
					aeComp.ReplaceLayerWithPhantomSprite(7, null, false);
					aeComp.ReplaceLayerWithPhantomSprite(8, null, false);
					aeComp.ReplaceLayerWithPhantomSprite(0, null, false);
				}
				else
				{
					// For chest, layer 4 is the prize floor. Layers 0 and 1 are re-enabled and 3
					// is disabled, undoing the greyed look applied to unpicked cards.
					aeComp.ReplaceLayerWithPhantomSprite(4, null, false);
					aeComp.SetLayerDisabled(0, false);
					aeComp.SetLayerDisabled(1, false);
					aeComp.SetLayerDisabled(3, true);
				}
			}
		}


		/// <summary>
		/// Fire off the intro which ends with playing an animation for each card/button
		/// </summary>
		/// <param name="fTime">Time to begin the animation</param>
		public float PlayIntro(float fTime)
		{
			float fAnimDuration = _sprites_CardGlowAEComp[0].GetAEComp().GetAnimationDuration(-1, -1, -1);
			_fIntroAnimDuration = _sprites_ButtonIntro[0].GetAEComp().GetAnimationDuration(-1, -1, -1);

			for (int i = 0; i < _NUM_BUTTONS; ++i)
			{
				// Reset and play the animation
				_sprites_ButtonIntro[i].SetFadeLevel(1f);
				_sprites_ButtonIntro[i].StartAnimation();

				// Animate the glow around the card/button
				_sprites_CardGlowAEComp[i].SetFadeLevel(1f);
				_sprites_CardGlowAEComp[i].StartAnimation();
				// The glow is stopped and faded out once its own length has passed after fTime.
				_sprites_CardGlowAEComp[i].QueueStopAnimation(fTime + fAnimDuration);
				_sprites_CardGlowAEComp[i].QueueFade(fTime + fAnimDuration, 1f, 0f, 0f);

				// Play the card's on-top particles... all four go off at once
				_sprites_CardIntroParticle[i].StartAnimation();
			}

			// Play the screen's all-over particles
			_sprite_IntroParticle.StartAnimation();

			// Fade the background to black for a more cinematic pop
			_sprite_BlackShadow.QueueFade(fTime, 0f, (float)_BLACK_SHADOW_OPACITY, 200);

			if (_bIsDoingChance)
			{
				// _guest must already be set through SetupMath before a chance intro, because its
				// destination property is read here and later in the outro and payout.
				_board.TycoonProperties[_guest.DestinationProperty].QueueStartCirclingParticle(fTime);
				_assetMap.sample_CHANCECARD_COINS.Play();
			}
			else
			{
				_assetMap.sample_TYCOON_COINS.Play();
			}

			_assetMap.sample_TYCOON_BONUSLOOP.Stop();

			// Activate the cards/buttons sound
			_assetMap.samples_TB_CC_CHANCE_LOOP[_bIsDoingChance ? 0 : 1].Loop();

			return _fIntroAnimDuration;
		}

		/// <summary>
		/// Change the card's floor from "walk only" to pickable
		/// </summary>
		/// <param name="fTime">Time to begin the animation</param>
		public float PlayActivateButtons(float fTime)
		{
			for (int i = 0; i < _NUM_BUTTONS; ++i)
			{
				// Reset and play the animation
				_sprites_ButtonCardLoop[i].QueueFade(fTime, 0f, 1f, 200);
				_sprites_ButtonCardLoop[i].StartAnimation();
			}

			// Fade in the pick a card animation
			_sprite_PickACard.QueueFade(fTime, 0f, 1f, 500);

			// Play the pick a card sound
			_iPickACardSampleIndex = Random.Range(0, _assetMap.samples_TB_WATERWORKS_PICK.Length);
			_assetMap.samples_TB_WATERWORKS_PICK[_iPickACardSampleIndex].Play();

			// No delay
			return 0f;
		}

		public float PlayShowPicked(float fTime, int iWinningID)
		{
			// Stop booping sound
			_assetMap.samples_TB_WATERWORKS_PICK[_iPickACardSampleIndex].Stop();

			// Play the card turning animation
			_assetMap.sample_CHANCECARD_TURN.Play();

			// Store the prize
			_iPickedButton = iWinningID;
			// The first prize taken from the list is always the one shown on the card the player
			// touched, whatever its position.
			_pickedPrize = _prizeList.GetNext();

			// Guest should cheer them on and give them a thumbs up
			_board.QueueChangeMrMonopoly(fTime, true);

			// Stop the pick a card animation
			_sprite_PickACard.ClearActionsQueue();
			_sprite_PickACard.SetFadeLevel(0.0f);

			// Get the AE node for later manipulation
			AnimatingAEComposition aeComp = _sprites_ButtonCardSelect[_iPickedButton].GetAEComp();
			float fAnimDuration = aeComp.GetAnimationDuration(-1, -1, -1);

			if (_bIsDoingChance)
			{
				// Play the sound associated with the property chance card the player landed on...
				// and extract its animation length to assist with our timing
				if (_assetMap.dict_PropertyLandingSounds1.ContainsKey(_pickedPrize.iPrizeType))
				{
					_assetMap.dict_PropertyLandingSounds1[_pickedPrize.iPrizeType].Play();
					// The multiplier sound is queued after the property landing sound finishes, so
					// the two do not overlap. With no landing sound mapped, it plays at fTime.
					fTime += _assetMap.dict_PropertyLandingSounds1[_pickedPrize.iPrizeType].GetSampleLength();
				}

				// Fill our card grey card sprites in case they have disappeared by accident
				_sprites_ChanceCardPropertyColour[_iPickedButton].SetColor(GetPropertyColour(_pickedPrize.iPrizeType));
				aeComp.ReplaceLayerWithPhantomSprite(7, _sprites_ChanceCardPropertyColour[_iPickedButton], false);

				// Correctly show the 2x/3x/4x animations
				switch (_pickedPrize.iPrizeValue)
				{
					case 2:
						aeComp.SetLayerDisabled(6, false);
						aeComp.SetLayerDisabled(5, true);
						aeComp.SetLayerDisabled(4, true);
						_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_TB_CHANCE_2X_1);
						break;
					case 3:
						aeComp.SetLayerDisabled(6, true);
						aeComp.SetLayerDisabled(5, false);
						aeComp.SetLayerDisabled(4, true);
						_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_TB_CHANCE_3X_1);
						break;
					case 4:
						aeComp.SetLayerDisabled(6, true);
						aeComp.SetLayerDisabled(5, true);
						aeComp.SetLayerDisabled(4, false);
						_sprite_SoundTimer.QueuePlaySound(fTime, _assetMap.sample_TB_CHANCE_4X_1);
						break;
				}

				// Finally, replace our texture sprites with property sprites
				string strFontName = GetPropertyName(_pickedPrize.iPrizeType);
				// The property name wraps to at most three lines, and the names' own line breaks
				// set where they split.
				_sprites_ChanceCardPropertyNameFonts[_iPickedButton].SetTextWrapped(strFontName, 1, 3);
				aeComp.ReplaceLayerWithPhantomSprite(8, _sprites_ChanceCardPropertyNameFonts[_iPickedButton], false);
			}
			else
			{
				// Swap out the appropriate card floor so that we can show its prize
				_sprites_ButtonCardSelect[_iPickedButton].GetAEComp().ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateTextureSprite(_assetMap.textures_Pickem_ChestFloor[_pickedPrize.iPrizeValue], new PhantomPoint(), 1.0f), false);

				// Play a randomly picked treasure chest floor sound
				_assetMap.samples_TB_CC_FLOOR[_pickedPrize.iPrizeValue][Random.Range(0, _assetMap.samples_TB_CC_FLOOR[_pickedPrize.iPrizeValue].Length)].Play();
			}

			// Turn off the intro
			_sprites_ButtonIntro[_iPickedButton].StopAnimation();
			_sprites_ButtonIntro[_iPickedButton].SetFadeLevel(0.0f);

			// Turn off the loop
			_sprites_ButtonCardSelect[_iPickedButton].SetFadeLevel(1.0f);
			_sprites_ButtonCardSelect[_iPickedButton].StartAnimation();

			// Stop idle anim
			for (int i = 0; i < _sprites_ButtonCardLoop.Length; ++i)
			{
				_sprites_ButtonCardLoop[i].ClearActionsQueue();
				_sprites_ButtonCardLoop[i].StopAnimation();
				_sprites_ButtonCardLoop[i].SetFadeLevel(0.0f);
			}

			// Delay is the animation's length + wait time after
			return fAnimDuration + 500;
		}

		public float PlayShowUnpicked(float fTime)
		{
			float fTimeBefore = fTime;

			// Loop through each selection...
			int iNumUnpicked = 0;
			for (int i = 0; i < _sprites_ButtonCardSelect.Length; ++i)
			{
				// Get the AE node for later manipulation
				AnimatingAEComposition aeComp = _sprites_ButtonCardSelect[i].GetAEComp();

				// Skip ones already picked
				if (i == _iPickedButton)
					continue;

				// Get next unpicked value
				PhantomPickemPrize prize = _prizeList.GetNext();

				if (_bIsDoingChance)
				{
					// Fill our card grey card sprites in case they have disappeared by accident
					_sprites_ChanceCardPropertyColour[i].SetColor(GetPropertyColour(prize.iPrizeType));
					aeComp.ReplaceLayerWithPhantomSprite(7, _sprites_ChanceCardPropertyColour[i], false);

					// Correctly show the 2x/3x/4x animations
					switch (prize.iPrizeValue)
					{
						case 2:
							aeComp.SetLayerDisabled(6, false);
							aeComp.SetLayerDisabled(5, true);
							aeComp.SetLayerDisabled(4, true);
							break;
						case 3:
							aeComp.SetLayerDisabled(6, true);
							aeComp.SetLayerDisabled(5, false);
							aeComp.SetLayerDisabled(4, true);
							break;
						case 4:
							aeComp.SetLayerDisabled(6, true);
							aeComp.SetLayerDisabled(5, true);
							aeComp.SetLayerDisabled(4, false);
							break;
					}

					// Change our grey card sprite texture
					aeComp.ReplaceLayerWithPhantomSprite(0, _sprites_GreyCard[iNumUnpicked], false);

					// Finally, replace our texture sprites with property sprites
					string strFontName = GetPropertyName(prize.iPrizeType);
					_sprites_ChanceCardPropertyNameFonts[i].SetTextWrapped(strFontName, 1, 3);
					aeComp.ReplaceLayerWithPhantomSprite(8, _sprites_ChanceCardPropertyNameFonts[i], false);
				}
				else
				{
					// Swap out the card floor with an unpicked one representing its prize
					aeComp.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateTextureSprite(_assetMap.textures_Pickem_ChestFloor[prize.iPrizeValue], new PhantomPoint(), 1.0f), false);

					// Show only greyed layers
					aeComp.SetLayerDisabled(0, true);
					aeComp.SetLayerDisabled(1, true);
					aeComp.SetLayerDisabled(3, false);
				}

				// Reset the on-highlight from the intro
				_sprites_ButtonIntro[i].StopAnimation();
				_sprites_ButtonIntro[i].SetFadeLevel(0f);

				// Begin the animation on the last frame (static) and don't animate
				_sprites_ButtonCardSelect[i].SetFadeLevel(1f);
				// Jumping to the last frame shows the unpicked cards fully turned without playing
				// the flip.
				_sprites_ButtonCardSelect[i].GetAEComp().SetCurrentFrame(_iLastFrameOfSelectAnim);

				++iNumUnpicked;
			}

			// The message reveal is for 2 seconds.  Both cards now faded already, so wait 2 seconds before playing outro
			fTime += 2000;

			return fTime - fTimeBefore;
		}

		public float PlayOutro(float fTime)
		{
			float fTimeBefore = fTime;
			// The select compositions are reset before the outro, so any layers swapped in during
			// the reveal are cleared before the next round.
			ResetGFX();

			if (_bIsDoingChance)
			{
				// Whoosh his was of doom
				_assetMap.sample_CHANCE_GUEST_BLASTOFF.Play();

				// calculate win amount
				_lWinAmount = _board.TycoonProperties[_pickedPrize.iPrizeType].CurrentCredit * _pickedPrize.iPrizeValue;

				// The particle runs from the guest's current property to the property on the card.
				// The property's selection animation is queued after the particle's travel time
				// plus 100 ms.
				fTime += MoveTrailingParticle(fTime, _guest.DestinationProperty, (int)_pickedPrize.iPrizeType);
				fTime += 100;

				// Play the property in reverse
				fTime += _board.TycoonProperties[_pickedPrize.iPrizeType].QueuePlaySelectionAnimation(fTime, _guest.GuestMultiplier, false, false, (int)_pickedPrize.iPrizeValue);

				// Fade the background to black for a more cinematic pop
				_sprite_BlackShadow.QueueFade(fTime, (float)_BLACK_SHADOW_OPACITY, 0f, 200);
			}

			// Wait a sec
			fTime += 500;
			return fTime - fTimeBefore;
		}

		public float PlayPayAndLeave(float fTime)
		{
			float fTimeBefore = fTime;

			if (_bIsDoingChance)
			{
				// Play the board's background tycoon music
				_assetMap.sample_TYCOON_BONUSLOOP.Loop();

				// And stop the chance music
				_assetMap.samples_TB_CC_CHANCE_LOOP[_bIsDoingChance ? 0 : 1].Stop();

				// Stop having Mr Monopoly draw over the board
				_board.DrawMrMonopolyOverFeature = false;

				// Fade the backgroun off to black
				_sprite_BlackShadow.QueueFade(fTime, 0f, (float)_BLACK_SHADOW_OPACITY, 200);

				// Show credit card tally
				_creditCardTally.SetGuestTypeAndCredit(_iFeatureID, _lWinAmount, _guest.GuestType, _lBetPerLine);
				// The payout time grows by however long the credit card tally takes to show.
				fTime += _creditCardTally.ShowCreditCard(fTime);

				// Rm particles
				_board.TycoonProperties[_guest.DestinationProperty].QueueKillCirclingParticle(fTime);
			}

			// Fade the backgroun off to black
			_sprite_BlackShadow.QueueFade(fTime, (float)_BLACK_SHADOW_OPACITY, 0f, 200);

			// Wait a sec
			fTime += 200;
			return fTime - fTimeBefore;
		}

		public void DeInit()
		{
		}

		/// <summary>
		/// Pick-'em would not show multiple types of results, so this can return false always.
		/// </summary>
		/// <param name="iWinningID">Winning pick-'em card's id</param>
		/// <returns>True if repicking can happen, false otherwise.</returns>
		public bool ShouldPickAgain(int iWinningID)
		{
			// We are not able to handle repicks.
			return false;
		}

		// Animate a particle sliding across the screen from one credit font to another, with intentional ease-in and easeout
		private float MoveTrailingParticle(float fTime, int iStartingProperty, int iEndProperty)
		{

			float fTimeBefore = fTime;

			// retrieve the starting/ending points
			PhantomPoint start = _board.GetCreditFontRect(iStartingProperty, _assetMap.Coords).Center();
			PhantomPoint last = _board.GetCreditFontRect(iEndProperty, _assetMap.Coords).Center();

			// how much should each side of the graph be skewed if at all
			const float L = 200f / 2304f;
			const float kryptonian = 100f / 2048f;

			// Compute distance to travel
			const float fSpeed = 700f;		// Speed in pixels
			float fAnimLength =
				Mathf.Sqrt(Mathf.Pow((Mathf.Max(start.x, last.x) - Mathf.Min(start.x, last.x)) * 2048f, 2) +
					Mathf.Pow((Mathf.Max(start.y, last.y) - Mathf.Min(start.y, last.y)) * 1152f, 2)) / fSpeed * 1000f;

			// Setup particle
			_sprite_ChanceTrailingParticle.SetMidPosition(start);
			_sprite_ChanceTrailingParticle.QueueStartAnimation(fTime);
			// The end property falls into one of four side ranges, and the start property is
			// matched only against 20, 5 and 34. Any other start or end index queues no path, so
			// the particle starts and stops at the start point while the full computed duration
			// still passes.
			if (iEndProperty >= 0 && iEndProperty <= 7) // North
			{
				// from one property to another, only the corners don't change
				switch (iStartingProperty)
				{
					// mag move
					case 20:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, kryptonian, fAnimLength);
						break;
					// yel move
					case 5:
						_sprite_ChanceTrailingParticle.QueueSkewedParabola(fTime, start, last, -L, fAnimLength);
						break;
					// cya move
					case 34:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, -kryptonian, fAnimLength);
						break;
				}
			}
			else if (iEndProperty >= 19 && iEndProperty <= 27) // West
			{
				switch (iStartingProperty)
				{
					// mag move
					case 20:
						_sprite_ChanceTrailingParticle.QueueSkewedParabola(fTime, start, last, L, fAnimLength);
						break;
					// yel move
					case 5:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, kryptonian, fAnimLength);
						break;
					// cya move
					case 34:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, -kryptonian, fAnimLength);
						break;
				}
			}
			else if (iEndProperty >= 9 && iEndProperty <= 17) // East
			{
				switch (iStartingProperty)
				{
					// mag move
					case 20:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, kryptonian, fAnimLength);
						break;
					// yel move
					case 5:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, kryptonian, fAnimLength);
						break;
					// cya move
					case 34:
						_sprite_ChanceTrailingParticle.QueueSkewedParabola(fTime, start, last, L, fAnimLength);
						break;
				}
			}
			else if (iEndProperty >= 29 && iEndProperty <= 36) // South
			{
				switch (iStartingProperty)
				{
					// mag move
					case 20:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, -kryptonian, fAnimLength);
						break;
					// yel move
					case 5:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, -kryptonian, fAnimLength);
						break;
					// cya move
					case 34:
						_sprite_ChanceTrailingParticle.QueueSkewedParabolaHorizontal(fTime, start, last, -kryptonian, fAnimLength);
						break;
				}
			}

			// Make sure the next thing waits for it to finish
			fTime += fAnimLength;
			_sprite_ChanceTrailingParticle.QueueStopAnimation(fTime);

			return fTime - fTimeBefore;
		}

		/// <summary>
		/// The colour is picked by the property's board index. Indices that are not properties,
		/// such as corners and stations, get a fully transparent colour.
		/// </summary>
		private PhantomColor GetPropertyColour(int iPropertyType)
		{
			switch (iPropertyType)
			{
				case 0:	// Mediteranean
				case 2: // Baltic
					{
						// Purple
						return new PhantomColor(131f / _MAX_COLOUR_VALUE, 1f / _MAX_COLOUR_VALUE, 159f / _MAX_COLOUR_VALUE, 1f);
					}
				case 4: // Oriental
				case 6: // Vermont
				case 7: // Connecticut
					{
						// Light blue
						return new PhantomColor(0f / _MAX_COLOUR_VALUE, 255f / _MAX_COLOUR_VALUE, 246f / _MAX_COLOUR_VALUE, 1f);
					}
				case 9: // St. Charles
				case 11: // States
				case 12: // Virginia
					{
						// Purple
						return new PhantomColor(172f / _MAX_COLOUR_VALUE, 0f / _MAX_COLOUR_VALUE, 209f / _MAX_COLOUR_VALUE, 1f);
					}
				case 14: // St. James
				case 16: // Tennessee
				case 17: // New York
					{
						// Orange
						return new PhantomColor(238f / _MAX_COLOUR_VALUE, 140f / _MAX_COLOUR_VALUE, 0f / _MAX_COLOUR_VALUE, 1f);
					}
				case 19: // Kentucky
				case 21: // Indiana
				case 22: // Illinois
					{
						// Red
						return new PhantomColor(252f / _MAX_COLOUR_VALUE, 0f / _MAX_COLOUR_VALUE, 0f / _MAX_COLOUR_VALUE, 1f);
					}
				case 24: // Atlantic
				case 25: // Ventnor
				case 27: // Marvin
					{
						// Yellow
						return new PhantomColor(243f / _MAX_COLOUR_VALUE, 234f / _MAX_COLOUR_VALUE, 0f / _MAX_COLOUR_VALUE, 1f);
					}
				case 29: // Pacific
				case 30: // N. Carolina
				case 32: // Pennsylvania
					{
						// Green
						return new PhantomColor(39f / _MAX_COLOUR_VALUE, 214f / _MAX_COLOUR_VALUE, 80f / _MAX_COLOUR_VALUE, 1f);
					}
				case 35: // Park
				case 36: // Boardwalk
					{
						// Blue
						return new PhantomColor(39f / _MAX_COLOUR_VALUE, 63f / _MAX_COLOUR_VALUE, 214f / _MAX_COLOUR_VALUE, 1f);
					}
				default:
					{
						// No property chosen.
						return new PhantomColor(0f, 0f, 0f, 0f);
					}
			}
		}

		/// <summary>
		/// Unknown indices give an empty name, so the card shows no text.
		/// </summary>
		private string GetPropertyName(int iPropertyType)
		{
			switch (iPropertyType)
			{
				case 0: return "MEDITER- \n RANNEAN \n AVENUE";
				case 2: return "BALTIC \n AVENUE";
				case 4: return "ORIENTAL \n AVENUE";
				case 6: return "VERMONT \n AVENUE";
				case 7: return "CONNECTICUT \n AVENUE";
				case 9: return "ST.CHARLES \n PLACE";
				case 11: return "STATES \n AVENUE";
				case 12: return "VIRGINIA \n AVENUE";
				case 14: return "ST.JAMES \n PLACE";
				case 16: return "TENNESSEE \n AVENUE";
				case 17: return "NEW \n YORK \n AVENUE";
				case 19: return "KENTUCKY \n AVENUE";
				case 21: return "INDIANA \n AVENUE";
				case 22: return "ILLINOIS \n AVENUE";
				case 24: return "ATLANTIC \n AVENUE";
				case 25: return "VENTNOR \n AVENUE";
				case 27: return "MARVIN \n GARDENS";
				case 29: return "PACIFIC \n AVENUE";
				case 30: return "NORTH \n CAROLINA \n AVENUE";
				case 32: return "PENNSYLVANIA \n AVENUE";
				case 35: return "PARK \n PLACE";
				case 36: return "BOARDWALK";
				default: return string.Empty;
			}
		}

		// **************
		// Private fields
		private const int _NUM_BUTTONS = 4;
		private const float _MAX_COLOUR_VALUE = 255f;
		private const float _PROPERTY_NAME_FONT_LINE_SPACING = 0.7f;
		private const float _BLACK_SHADOW_OPACITY = 0.5f;

		private int _iFeatureID;
		private bool _bIsDoingChance;
		private MonopolySuperGrandHotelAssetMap _assetMap;
		private CoordLoader _coordLoader;
		private int[] _iButtonCoordEnums;

		private PhantomSprite[] _sprites_ButtonIntro;
		private PhantomSprite[] _sprites_ButtonCardLoop;
		private PhantomSprite[] _sprites_ButtonCardSelect;
		private PhantomSprite[] _sprites_ChanceCardPropertyNameFonts;
		private PhantomSprite[] _sprites_CardGlowAEComp;
		private PhantomSprite[] _sprites_CardIntroParticle;
		private PhantomSprite _sprite_IntroParticle;
		private PhantomSprite _sprite_BlackShadow;
		private PhantomSprite _sprite_ChanceTrailingParticle;
		private PhantomSprite _sprite_PickACard;
		private PhantomSprite _sprite_SoundTimer;

		private int _iPickACardSampleIndex;
		private int _iLastFrameOfSelectAnim;
		private PhantomSprite[] _sprites_ChanceCardPropertyColour;
		private PhantomSprite[] _sprites_GreyCard;

		private PhantomPickemPrizeList _prizeList;
		private PhantomPickemPrize _pickedPrize;
		private MonopolySuperGrandHotelGuest _guest;
		private long _lBetPerLine;
		private long _lWinAmount;
		private int _iPickedButton;
		private MonopolySuperGrandHotelTycoonBoard _board;

		private float _fIntroAnimDuration;
		private MonopolySuperGrandHotelCreditCardTally _creditCardTally;
	}
}
