/*
 * Runs a single-pick bonus screen in a water or a parking variant. The constructor builds one
 * button, glow, grey bill and lose-text sprite per button coordinate, plus shared reveal, win
 * text, star burst, pick prompt and dimming shadow sprites. The caller steps it through SetupMath,
 * ResetGFX, PlayIntro, PlayActivateButtons, PlayShowPicked, PlayShowUnpicked and PlayPayAndLeave,
 * and each Play method returns a duration for the caller to wait. PlayShowPicked calls GetNext on
 * the prize list once per button: the first call gives the winner and the rest fill the unpicked
 * buttons. Update and Draw do nothing until ResetGFX enables them, and again after DeInit.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false),
	Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false),
	Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MonopolySuperGrandHotelMCWaterAndParking : IPickemBonusMediaController
	{
		private const float _FLOAT0 = 0f;
		private const float _FLOAT1 = 1f;

		private const float _BLACK_SHADOW_OPACITY = 0.5f;

		private int							_iFeatureID;
		private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;
		private MonopolySuperGrandHotelCreditCardTally _creditCardTally;
		private MonopolySuperGrandHotelTycoonBoard _board;
		private PhantomPickemPrizeList		_pickemPrizeList;

		private PhantomSprite				_sprite_BlackShadow;
		private PhantomSprite				_sprite_TextWin;
		private PhantomSprite[]				_sprite_TextLose;
		private PhantomSprite[]				_sprite_GreyBill;
		private PhantomSprite[]				_sprites_ButtonIn;
		private PhantomSprite[]				_sprites_ButtonGlow;
		private PhantomSprite				_sprite_ButtonReveal;
		private PhantomSprite				_sprite_PickText;
		/// <summary>
		/// Wait between the pick and the winning bill's reveal, in the same time units as fTime:
		/// about 1666.7 for water (50/0.03) and 700 for parking.
		/// </summary>
		private float						_fDollarBillRevealDelayAfterSelection;
		private PhantomSprite				_sprite_StarXPlode;

		private bool						_bEnabled;

		private int							_iGuestType;
		private int							_iWinningID;
		private long						_lBetPerLine;
		private long						_lWonAmount;

		/// <summary>
		/// Anchor at the sprite centre, shared by every centred sprite built below.
		/// </summary>
		private PhantomPoint				_CENTER = new PhantomPoint(0.5f, 0.5f);
		
		public MonopolySuperGrandHotelMCWaterAndParking(int iFeatureID, MonopolySuperGrandHotelAssetMap assetMap, int[] buttonCoords,
			MonopolySuperGrandHotelCreditCardTally creditCardTally, bool isWater, PhantomTexture texture_Black, MonopolySuperGrandHotelTycoonBoard board)
		{
			_iFeatureID = iFeatureID;
			_assetMap_MSGH = assetMap;
			_board = board;
			// Each composition array needs at least four entries: 0 is the idle button, 1 the
			// glow, 2 the pick reveal and 3 the pick prompt.
			AnimatingAEComposition[]	comps = isWater ? assetMap.aeComps_Pick_Water : assetMap.aeComps_Pick_Parking;

			_sprites_ButtonIn = new PhantomSprite[buttonCoords.Length];
			_sprites_ButtonGlow = new PhantomSprite[buttonCoords.Length];
			_sprite_TextLose = new PhantomSprite[buttonCoords.Length];
			_sprite_GreyBill = new PhantomSprite[buttonCoords.Length];
			for (int i = 0; i < _sprites_ButtonIn.Length; i++)
			{
				// Button and glow sprites sit at the midpoint of their coordinate entry, so the
				// pick index matches the order of buttonCoords.
				_sprites_ButtonIn[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(comps[0], assetMap.Coords.GetMidPoint(buttonCoords[i]));
				_sprites_ButtonGlow[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(comps[1], assetMap.Coords.GetMidPoint(buttonCoords[i]));
				// Lose texts use the same width as the win text and stay empty until
				// PlayShowPicked fills them.
				_sprite_TextLose[i] = PhantomSpriteFactory.CreateFontSprite(assetMap.font_WP_Grey, _CENTER, 0f, string.Empty, assetMap.Coords.GetRect(188).w);
				_sprite_GreyBill[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap.texture_Pick_Bonus_FaucetMoneyG, _CENTER);
			}

			AnimatingAEComposition	pickRevealAE = comps[2];
			// One reveal sprite serves all buttons, so it starts at the default point and is moved
			// onto the picked button in PlayShowPicked.
			_sprite_ButtonReveal = PhantomSpriteFactory.CreateAnimatingAECompSprite(pickRevealAE, default(PhantomPoint));
			if (isWater)
			{
				// The water variant swaps layers 0 and 8 of the reveal comp for tap and drip
				// particles, and makes the attached layers animate simultaneously so the particles
				// play with the comp.
				pickRevealAE.ReplaceLayerWithPhantomSprite(0,
					PhantomSpriteFactory.CreateParticleSprite(assetMap.part_Tycoon_WaterWorks_Tap, default(PhantomPoint)), false);
				pickRevealAE.ReplaceLayerWithPhantomSprite(8,
					PhantomSpriteFactory.CreateParticleSprite(assetMap.part_Tycoon_WaterWorks_Drip, default(PhantomPoint)), false);
				pickRevealAE.SetAttachedLayersToAnimateSimultaneously(true);
			}

			_sprite_TextWin = PhantomSpriteFactory.CreateFontSprite(assetMap.font_WP_Colour, _CENTER, 0f, string.Empty, assetMap.Coords.GetRect(188).w);
			_creditCardTally = creditCardTally;

			_sprite_StarXPlode = PhantomSpriteFactory.CreateParticleSprite(assetMap.part_Tycoon_WaterWorks_StarXPlode, default(PhantomPoint));

			_sprite_BlackShadow = PhantomSpriteFactory.CreateTextureSprite(texture_Black, new PhantomPoint(0.5f, 0.5f));
			_sprite_BlackShadow.SetDesiredDimensions(1f, 1f);

			_sprite_PickText = PhantomSpriteFactory.CreateAnimatingAECompSprite(comps[3], _CENTER);

			_fDollarBillRevealDelayAfterSelection = isWater ? 50.0f/0.03f : 700f;
		}

		public long WonAmount { get { return _lWonAmount; } }

		public void SetupMath(PhantomPickemPrizeList prizeList, long betPerLine, int iGuestType)
		{
			// Cleared here so WonAmount reads zero until a pick is made.
			_lWonAmount = 0;
			_lBetPerLine = betPerLine;
			_pickemPrizeList = prizeList;
			_iGuestType = iGuestType;
		}

		public void ResetGFX()
		{
			_bEnabled = true;
		}

		public float PlayIntro(float fTime)
		{
			// Switches from the board loop to the feature loop; PlayPayAndLeave switches back.
			_assetMap_MSGH.sample_TYCOON_BONUSLOOP.Stop();
			_assetMap_MSGH.sample_TYC_WATERWORKS.Loop();

			for (int i = 0; i < _sprites_ButtonIn.Length; i++)
			{
				_sprites_ButtonIn[i].SetFadeLevel(1f);
				_sprites_ButtonIn[i].StartAnimation();
			}

			// Shadow fades from 0 to 0.5 over 200 units starting at fTime. The returned intro
			// length comes from the first button, so at least one button is required.
			_sprite_BlackShadow.QueueFade(fTime, 0f, 0.5f, 200.0f);
			return _sprites_ButtonIn[0].GetAEComp().GetAnimationDuration();
		}

		public float PlayActivateButtons(float fTime)
		{
			_assetMap_MSGH.samples_TB_WATERWORKS_PICK[UnityEngine.Random.Range(0, _assetMap_MSGH.samples_TB_WATERWORKS_PICK.Length)].Play();
			for (int i = 0; i < _sprites_ButtonIn.Length; i++)
			{
				// Hides the idle buttons and shows the glowing ones in their place. It returns 0
				// so the next step can start at once while the prompt fades in over 500 units.
				_sprites_ButtonIn[i].SetFadeLevel(0.0f);
				_sprites_ButtonGlow[i].SetFadeLevel(1f);
				_sprites_ButtonGlow[i].StartAnimation();
			}

			_sprite_PickText.QueueFade(fTime, 0f, 1f, 500.0f);

			return 0f;
		}

		public float PlayShowPicked(float fTime, int iWinningID)
		{
			PhantomColor OrangeColor = new PhantomColor(241f / 255f, 157f / 255f, 11f / 255f, 0f);

			// Drops any pending prompt fade, so a pick made before the fade ends still hides the
			// prompt.
			_sprite_PickText.ClearActionsQueue();
			_sprite_PickText.SetFadeLevel(0f);

			_board.QueueChangeMrMonopoly(fTime, true);
			// The first prize drawn is always the winner. For example, betPerLine 5 and prize
			// value 250 give a won amount of 1250.
			long lPrizeValue = _pickemPrizeList.GetNext().iPrizeValue;
			_lWonAmount = _lBetPerLine * lPrizeValue;

			_iWinningID = iWinningID;

			// Feature 4 picks its sound from the raw prize value, with 250 or more counting as
			// large; every other feature plays the chance award sound.
			if (_iFeatureID == 4)
			{
				if (lPrizeValue >= 250)
				{
					_assetMap_MSGH.sample_WTRFAUCET_AWARD_LARGE.Play();
				}
				else
				{
					_assetMap_MSGH.sample_WTRFAUCET_AWARD_SMALL.Play();
				}
			}
			else
			{
				_assetMap_MSGH.sample_CHANCE_AWARD.Play();
			}

			_sprites_ButtonGlow[iWinningID].SetFadeLevel(0.0f);
			_sprite_ButtonReveal.SetFadeLevel(1f);

			_sprite_ButtonReveal.SetMidPosition(_sprites_ButtonIn[iWinningID].GetMidPosition());
			_sprite_ButtonReveal.StartAnimation();

			for (int i = 0; i < _sprites_ButtonIn.Length; i++)
			{
				if (i != iWinningID)
				{
					_sprites_ButtonGlow[i].StopAnimation();
					// Each unpicked button draws the next prize for its text. The text becomes
					// visible only in PlayShowUnpicked.
					_sprite_TextLose[i].SetText(_creditCardTally.GetStringFromPennies(_pickemPrizeList.GetNext().iPrizeValue * _lBetPerLine, _lBetPerLine));
					_sprite_TextLose[i].SetMidPosition(_sprites_ButtonIn[i].GetMidPosition());
					_sprite_GreyBill[i].SetMidPosition(_sprites_ButtonIn[i].GetMidPosition());
				}
				else
				{
					// The winning bill is tinted orange, then fades and scales from 0 to 1 over
					// 300 units once the reveal delay has passed. The win text and star burst
					// start at the same moment.
					float colorFadeDur = 300;
					_sprite_GreyBill[i].SetMidPosition(_sprites_ButtonIn[i].GetMidPosition());
					_sprite_GreyBill[i].SetColor(OrangeColor);
					_sprite_GreyBill[i].QueueFade(fTime + _fDollarBillRevealDelayAfterSelection, 0f, 1f, colorFadeDur);
					_sprite_GreyBill[i].QueueScale(fTime + _fDollarBillRevealDelayAfterSelection, 0f, 1f, colorFadeDur);
					_sprite_TextWin.SetText(_creditCardTally.GetStringFromPennies(_lWonAmount, _lBetPerLine));
					_sprite_TextWin.SetMidPosition(_sprites_ButtonIn[iWinningID].GetMidPosition());
					_sprite_TextWin.QueueFade(fTime + _fDollarBillRevealDelayAfterSelection, 0f, 1f, colorFadeDur);
					_sprite_TextWin.QueueScale(fTime + _fDollarBillRevealDelayAfterSelection, 0f, 1f, colorFadeDur);
					_sprite_StarXPlode.SetMidPosition(_sprites_ButtonIn[iWinningID].GetMidPosition());
					_sprite_StarXPlode.QueueStartAnimation(fTime + _fDollarBillRevealDelayAfterSelection);
				}
			}

			// The wait covers the reveal delay plus 2000, for example 700 + 2000 = 2700 for
			// parking.
			return _fDollarBillRevealDelayAfterSelection+2000f;
		}

		public float PlayShowUnpicked(float fTime)
		{
			float fTimeStart = fTime;
			PhantomColor WhiteColor = new PhantomColor(1f, 1f, 1f, 1f);

			for (int i = 0; i < _sprites_ButtonIn.Length; i++)
			{
				// Shows the lose amounts and resets the grey bills of the unpicked buttons to
				// white; the winner keeps its orange tint.
				if (i != _iWinningID)
				{
					_sprite_TextLose[i].SetFadeLevel(1f);
					_sprite_GreyBill[i].SetColor(WhiteColor);
				}
			}

			// Holds for 1500 before the shadow fades out over 200, then adds 500, so the step
			// always lasts 2000.
			fTime += 1500;

			_sprite_BlackShadow.QueueFade(fTime, 0.5f, 0f, 200.0f);

			fTime += 500;

			return fTime-fTimeStart;
		}

		public float PlayOutro(float fTime)
		{
			return _FLOAT0;
		}

		public float PlayPayAndLeave(float fTime)
		{
			_assetMap_MSGH.sample_TYCOON_BONUSLOOP.Loop();
			_assetMap_MSGH.sample_TYC_WATERWORKS.Stop();

			float fTimeStart = fTime;

			// Clears the board flag set by QueueChangeMrMonopoly in PlayShowPicked.
			_board.DrawMrMonopolyOverFeature = false;

			// The shadow fades back in while the pick sprites are hidden and the credit card plays
			// over it.
			_sprite_BlackShadow.QueueFade(fTime, 0f, 0.5f, 200.0f);

			_sprite_TextWin.SetFadeLevel(0f);
			_sprite_ButtonReveal.SetFadeLevel(0f);
			SetFadeSprites(_sprites_ButtonIn, 0f);
			SetFadeSprites(_sprites_ButtonGlow, 0f);
			SetFadeSprites(_sprite_GreyBill, 0f);
			SetFadeSprites(_sprite_TextLose, 0f);

			// Hands the feature id, win, guest type and bet to the tally. The step lasts the
			// card's duration plus the final 200-unit shadow fade.
			_creditCardTally.SetGuestTypeAndCredit(_iFeatureID, _lWonAmount, _iGuestType, _lBetPerLine);
			fTime += _creditCardTally.ShowCreditCard(fTime);

			_sprite_BlackShadow.QueueFade(fTime, 0.5f, 0f, 200.0f);

			fTime += 200f;

			return fTime-fTimeStart;
		}

		public void DeInit()
		{
			_bEnabled = false;
		}

		/// <summary>
		/// A single pick always ends the feature.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			return false;
		}

		/// <summary>
		/// Only the single sprites advance here. The arrays are updated inside Draw through
		/// SpritesUpdateDraw, so they animate only while drawn.
		/// </summary>
		public void Update()
		{
			if (_bEnabled == false)
			{
				return;
			}

			_sprite_PickText.Update();
			_sprite_ButtonReveal.Update();
			_sprite_TextWin.Update();
			_sprite_StarXPlode.Update();
			_sprite_BlackShadow.Update();
		}

		public void Draw()
		{
			if (_bEnabled == false)
			{
				return;
			}

			// Drawn in this order, shadow first and win text last.
			_sprite_BlackShadow.Draw();
			SpritesUpdateDraw(_sprites_ButtonIn);
			SpritesUpdateDraw(_sprites_ButtonGlow);
			_sprite_PickText.Draw();
			_sprite_ButtonReveal.Draw();
			_sprite_StarXPlode.Draw();
			SpritesUpdateDraw(_sprite_GreyBill);
			SpritesUpdateDraw(_sprite_TextLose);
			_sprite_TextWin.Draw();
		}

		private void SetFadeSprites(PhantomSprite[] sprites, float fadeLevel)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i].SetFadeLevel(fadeLevel);
			}
		}

		/// <summary>
		/// Updates and draws each sprite in turn, which keeps the array sprites animating in step
		/// with Draw.
		/// </summary>
		private void SpritesUpdateDraw(PhantomSprite[] sprites)
		{
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i].Update();
				sprites[i].Draw();
			}
		}
	}
}
