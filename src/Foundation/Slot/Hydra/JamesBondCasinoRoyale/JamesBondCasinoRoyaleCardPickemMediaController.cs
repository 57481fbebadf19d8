/*
 * Runs the visuals, sounds and button state of a five-card pick bonus. Each pick moves the tapped
 * card back to a reveal slot and flips it to show its prize. It then passes the outcome to the
 * shared reel-set actions object, which unlocks a reel set or attaches a multiplier. Prizes come
 * per hand from the math model, or from the public cheat lists when those hold prizes. Per-hand
 * state such as picked slots, flipped reveal slots and the reel set being targeted lives in fields
 * that ResetGFX and ResetPickemForNextHand clear between hands. Work is scheduled as timed actions
 * queued on sprites, so each Play method takes a start time and returns how long its queued work
 * lasts. Update and Draw must be called every frame to advance and render those actions.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class JamesBondCasinoRoyaleCardPickemMediaController : IPickemBonusMediaController
	{

		JamesBondCasinoRoyaleAssetMap _assetMap_Game;
		JamesBondCasinoRoyaleMathModel _mathModel;
		HydraPhantomButtonPalette _buttonPalette;

		/// <summary>
		/// Shared with the reel-set logic: PlayShowPicked writes the state id, card timing, active
		/// flags, multiplier rotation and character symbols here.
		/// </summary>
		JamesBondCasinoRoyaleCasinoBonusReelSetActions _casinoBonusReelsetActions;

		/// <summary>
		/// Card backs passed in by the caller, indexed by table slot (the winning ID), not by pick
		/// order; ResetGFX and Draw index five of them.
		/// </summary>
		PhantomSprite[] _sprites_CardBacks;
		PhantomSprite[] _sprites_CardOutlines;
		PhantomSprite[] _sprites_PickedCardFlipAnimations;
		PhantomSprite[] _sprites_UnpickedCardFlipAnimations;
		/// <summary>
		/// Shows no image; PlayShowPicked queues a dummy action of the pick's full length on it,
		/// and Update turns the buttons back on once that action completes.
		/// </summary>
		PhantomSprite _sprite_EnableButtonsTimer;
		PhantomSprite _sprite_CounterFont;
		PhantomSprite _sprite_HandCounter;
		PhantomSprite _sprite_CardPickedParticleEffect;
		PhantomSprite _sprite_ClonedMultiplierCard;

		PhantomSprite _sprite_UnlockAnimation;
		PhantomSprite _sprite_ShuffleCardsAnim;

		/// <summary>
		/// Sound-only sprites; the idle prompt sounds go on the second one so that they can be
		/// cleared and stopped without touching other effects.
		/// </summary>
		PhantomSprite _sprite_SFXDummy;
		PhantomSprite _sprite_SFXPromptSpin_Dummy;

		/// <summary>
		/// Starts true so Update does not enable the buttons before the first pick; PlayShowPicked
		/// sets it false on each pick.
		/// </summary>
		bool _bHasEnabledButtons = true;

		/// <summary>
		/// Table slot positions, indexed by slot; also the resting place for card backs and
		/// unpicked flip animations.
		/// </summary>
		PhantomRect[] _rects_PickParticleEffects;
		/// <summary>
		/// Landing spots for picked cards, indexed by pick order; coord ids 89 to 93 are the same
		/// ids later handed to the reel-set actions.
		/// </summary>
		PhantomRect[] _rects_RevealCardLocations;
		PhantomRect _rect_CardOffScreen;

		PhantomColor[] _colors_CardOutlines;
		PhantomColor _color_FullColor;

		/// <summary>
		/// Hand for the current round; ResetGFX takes the cheat list when it has any prizes and
		/// otherwise a fresh hand from the math model.
		/// </summary>
		public PhantomPickemPrizeList prizeList_PickedCardResults;
		public PhantomPickemPrizeList prizeList_CheatedCardResults;

		/// <summary>
		/// Prize of the next card to be picked, advanced in pick order, so the prize a tap reveals
		/// does not depend on which slot was tapped.
		/// </summary>
		PhantomPickemPrize _prize_CurrentPickedCard;

		RandomWithoutRepeat _randomWithoutRepeat_Prompt_To_Click_Card;
        PhantomPickemPrizeList _prizeList_UnpickedCardResults;

		/// <summary>
		/// Set when a shuffle is due and reel set 0 or 1 both had a multiplier tried on it and was
		/// unlocked; slot 4 then stays out of the shuffle, and layer 4 of the shuffle animation is
		/// hidden.
		/// </summary>
		public bool bShouldShuffleJustFourCardsBackToPlayer;


		/// <summary>
		/// Indexed by table slot, and drives which buttons are enabled.
		/// </summary>
		bool[] _bBottomCardsPicked;
		/// <summary>
		/// Indexed by reveal slot, and drives which revealed cards are swept off screen at the end
		/// of a hand.
		/// </summary>
		bool[] _bTopCardsFlipped;

		bool[] _bUnlockedReelSets;
		bool[] _bHasAttemptedToUseMultiplierOnReelSet;
		bool _bIsFinishedWithHand;
		bool _bShouldShuffleCards;
		bool _bHasBondCardPickedThisHand;
		bool _bHasWildCardPickedThisHand;

		bool _bInstaSpinsEnabled;

		/// <summary>
		/// Tilt in degrees for each reveal slot, used by outlines, flip animations and card backs
		/// as they land.
		/// </summary>
		float[] _fCardRotations;
		/// <summary>
		/// Maps the targeted step to a reel set; IsCardGoingToUnlockReelSet compares through it, so
		/// with 0, 1, 2 step n needs set n's card.
		/// </summary>
		int[] _iReelSetsToUnlockInOrder;
		int _iCurrentCardPick;
		/// <summary>
		/// Reel set that the next non-multiplier card tries to unlock; a multiplier pick leaves it
		/// in place, so the following card still targets the same set.
		/// </summary>
		int _iCurrentReelSetTryingToUnlock;

		/// <summary>
		/// Hand index set through SetNumberOfHands; 0 is the first hand, which PlayIntro and
		/// ResetGFX treat differently for card backs.
		/// </summary>
		int _iCurrentHand;
		public int iTotalNumberOfHands;

		/// <summary>
		/// Timings in milliseconds: a picked card travels 300 ms, waits 350 ms, then flips, so its
		/// flip starts at fTime + 650.
		/// </summary>
		public const float CARD_PICK_MOVE_DURAITON = 300f;
		public const float WAIT_TO_FLIP_CARD_ANIM = 350f;
		public const float CARD_PICK_SCALE_DOWN_VALUE = 0.8f;
		public const float DURATION_SHUFFLE_ANIM = 1200;
		public const int REVEAL_CARD_LOCATION_ONE = 0;
		public const int REVEAL_CARD_LOCATION_TWO = 1;
		public const int REVEAL_CARD_LOCATION_THREE = 2;
		public const int REVEAL_CARD_LOCATION_FOUR = 3;
		public const int REVEAL_CARD_LOCATION_FIVE = 4;
		/// <summary>
		/// Shared by StartTimer in PlayActivateButtons and StopTimer in PlayShowPicked.
		/// </summary>
		public const int TIMER_ID_PROMPT_TO_SPIN_SFX = 477;

		/// <summary>
		/// Prize types for the unpicked cards of a cheated hand; GetCheatedUnpickedCards reads it
		/// whenever prizeList_CheatedCardResults has prizes.
		/// </summary>
		public List<int> iCheatedPrizeTypesForCasinoPickemThatDidntGetPicked;
		#region Main Methods
		/// <summary>
		/// Arrays are built before sprites, since sprite setup reads the rects and rotations that
		/// the first step creates.
		/// </summary>
		public JamesBondCasinoRoyaleCardPickemMediaController(JamesBondCasinoRoyaleAssetMap assetMap, JamesBondCasinoRoyaleMathModel mathModel, JamesBondCasinoRoyaleCasinoBonusReelSetActions casinoBonusReelsetActions, HydraPhantomButtonPalette buttonPalette,
			PhantomSprite[] sprites_CardBacks, bool bInstaSpinsEnabledIn)
		{
			_assetMap_Game = assetMap;
			_buttonPalette = buttonPalette;
			_mathModel = mathModel;
			_casinoBonusReelsetActions = casinoBonusReelsetActions;
			_bInstaSpinsEnabled = bInstaSpinsEnabledIn;
			_sprites_CardBacks = sprites_CardBacks;
			InitArraysAndOtherObjects();
			InitPhantomSprites();
		}

		private void InitArraysAndOtherObjects()
		{
			_rects_PickParticleEffects = new PhantomRect[]
			{
				_assetMap_Game.Coords.GetRect(79),
				_assetMap_Game.Coords.GetRect(80),
				_assetMap_Game.Coords.GetRect(81),
				_assetMap_Game.Coords.GetRect(82),
				_assetMap_Game.Coords.GetRect(83),
			};

			_rects_RevealCardLocations = new PhantomRect[]
			{
				_assetMap_Game.Coords.GetRect(89),
				_assetMap_Game.Coords.GetRect(90),
				_assetMap_Game.Coords.GetRect(91),
				_assetMap_Game.Coords.GetRect(92),
				_assetMap_Game.Coords.GetRect(93),
			};

			_iReelSetsToUnlockInOrder = new int[] { 0, 1, 2 };
			// Outline tint by targeted reel set: indexes 0 and 1 each have their own color, and
			// indexes 2 to 4 share one.
			_colors_CardOutlines = new PhantomColor[]
			{
				new PhantomColor(175.0f/255.0f,0f,0f,1f),
				new PhantomColor(0f,35.0f/255.0f,237.0f/255.0f,1f),
				new PhantomColor(1f, 221.0f/255.0f, 84.0f/255.0f, 1f),
				new PhantomColor(1f, 221.0f/255.0f, 84.0f/255.0f, 1f),
				new PhantomColor(1f, 221.0f/255.0f, 84.0f/255.0f, 1f),
			};

			_color_FullColor = new PhantomColor(1f, 1f, 1f, 1f);
			_fCardRotations = new float[] { -8, -4, 4, 8, 11 };

			if (_randomWithoutRepeat_Prompt_To_Click_Card == null)
			{
				// The range runs over the prompt sample count, so every index drawn later is a
				// valid sample index.
				_randomWithoutRepeat_Prompt_To_Click_Card = new RandomWithoutRepeat(0, _assetMap_Game.samples_Prompts_To_PickCard.Length);
			}


			_rect_CardOffScreen = _assetMap_Game.Coords.GetRect(94);

			_bBottomCardsPicked = new bool[5];
			_bTopCardsFlipped = new bool[5];
			_bUnlockedReelSets = new bool[3];
			_bHasAttemptedToUseMultiplierOnReelSet = new bool[3];

			_sprites_CardOutlines = new PhantomSprite[5];
			_sprites_PickedCardFlipAnimations = new PhantomSprite[5];
			_sprites_UnpickedCardFlipAnimations = new PhantomSprite[5];

			// The hand must hold at least one prize, because the first one is read at once.
			prizeList_PickedCardResults = _mathModel.GetHandForCasinoBonus();
			_prize_CurrentPickedCard = prizeList_PickedCardResults.prizes[0];

			_prizeList_UnpickedCardResults = _mathModel.GetUnPickedCards();

			prizeList_CheatedCardResults = new PhantomPickemPrizeList();
		}

		private void InitPhantomSprites()
		{
			_sprite_SFXDummy = new PhantomSprite();
			_sprite_SFXPromptSpin_Dummy = new PhantomSprite();
			_sprite_EnableButtonsTimer = new PhantomSprite();
			_sprite_CardPickedParticleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Pick, _assetMap_Game.rect_CenterScreen.Center(), 1f, true, true);
			_sprite_ClonedMultiplierCard = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_CasinoBonusClonedMultiplier, _assetMap_Game.rect_CenterScreen.Center(), 0f);
			_sprite_UnlockAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Sym_ChipFlipGold_AECompData.Clone(), _assetMap_Game.rect_CenterScreen.Center(), 0f);
			_sprite_ShuffleCardsAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_CB_CardShuffle_AECompData, _assetMap_Game.rect_CenterScreen.Center(), 0f);

			// Layer 3 of the hand counter is replaced with a font sprite of the same width, so
			// SetText on _sprite_CounterFont shows the count inside the animation.
			AnimatingAEComposition comp_HandCounter = _assetMap_Game.aeComp_CB_HandCounter_AECompData;
			_sprite_CounterFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_CBHandCounter, new PhantomPoint(), 1f, String.Empty, comp_HandCounter.GetLayer(3).GetWidth());
			comp_HandCounter.ReplaceLayerWithPhantomSprite(3, _sprite_CounterFont);

			_sprite_HandCounter = PhantomSpriteFactory.CreateAnimatingAECompSprite(comp_HandCounter, _assetMap_Game.rect_CenterScreen.Center(), 0f);
			for (int i = 0; i < _sprites_CardOutlines.Length; i++)
			{
				_sprites_CardOutlines[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_CasinoBonusCardOutline, _rects_RevealCardLocations[i].Center(), 0f);
				_sprites_CardOutlines[i].SetFadeLevel(0f);
				_sprites_CardOutlines[i].SetScale(1.33f);
				_sprites_CardOutlines[i].SetRotation(_fCardRotations[i]);
			}


			for (int i = 0; i < _sprites_PickedCardFlipAnimations.Length; i++)
			{
				// Each card gets its own clone, so the layers enabled for one prize do not show on
				// another card.
				_sprites_PickedCardFlipAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_CB_CardFlip_AECompData.Clone(), _rects_RevealCardLocations[i].Center(), 0f);
				_sprites_PickedCardFlipAnimations[i].SetScale(CARD_PICK_SCALE_DOWN_VALUE);
				_sprites_PickedCardFlipAnimations[i].SetRotation(_fCardRotations[i]);
			}

			for (int i = 0; i < _sprites_UnpickedCardFlipAnimations.Length; i++)
			{
				_sprites_UnpickedCardFlipAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_CB_CardFlip_AECompData.Clone(), _rects_PickParticleEffects[i].Center(), 0f);
			}
		}

		/// <summary>
		/// On the last hand, layers 1 and 3 (the count text) are hidden and layer 2 is shown;
		/// otherwise the reverse. Example: with 3 hands in total and hand index 2, the text reads 1
		/// and the last-hand layout appears.
		/// </summary>
		public void FadeInAndPlayHandCounter(float fTime, int iHandsRemaining, bool bIsLastHand)
		{
			_sprite_CounterFont.SetText(iHandsRemaining.ToString());
			_sprite_HandCounter.GetAEComp().SetLayerDisabled(1, bIsLastHand);
			_sprite_HandCounter.GetAEComp().SetLayerDisabled(2, !bIsLastHand);
			_sprite_HandCounter.GetAEComp().SetLayerDisabled(3, bIsLastHand);
			_sprite_HandCounter.QueueFade(fTime, 0.0f, 1.0f, 0f);
			_sprite_HandCounter.QueueStartAnimation(fTime);

		}

		public void FadeOutHandCounter(float fTime, float fDuration)
		{
			_sprite_HandCounter.QueueFade(fTime, 1f, 0f, fDuration);
		}

		/// <summary>
		/// Must run every frame; queued fades, moves, sounds and the button timer only advance
		/// here.
		/// </summary>
		public void Update()
		{
			_sprite_CardPickedParticleEffect.Update();
			_sprite_ClonedMultiplierCard.Update();
			_sprite_UnlockAnimation.Update();
			_sprite_ShuffleCardsAnim.Update();
			_sprite_SFXDummy.Update();
			_sprite_SFXPromptSpin_Dummy.Update();
			_sprite_EnableButtonsTimer.Update();
			_sprite_HandCounter.Update();

			// Runs once per pick: after the dummy action queued by PlayShowPicked ends, or at once
			// with insta spins, buttons return only for unpicked slots.
			if (_sprite_EnableButtonsTimer.ActionsComplete() || _bInstaSpinsEnabled)
			{
				if (_bHasEnabledButtons == false)
				{
					_bHasEnabledButtons = true;
					EnableShuffleButtons();
				}
			}

			if (_sprites_CardBacks != null)
			{
				for (int i = 0; i < _sprites_CardBacks.Length; i++)
				{
					_sprites_CardBacks[i].Update();
				}
			}

			for (int i = 0; i < _sprites_CardOutlines.Length; i++)
			{
				_sprites_CardOutlines[i].Update();
			}

			for (int i = 0; i < _sprites_PickedCardFlipAnimations.Length; i++)
			{
				_sprites_PickedCardFlipAnimations[i].Update();
			}

			for (int i = 0; i < _sprites_UnpickedCardFlipAnimations.Length; i++)
			{
				_sprites_UnpickedCardFlipAnimations[i].Update();
			}
		}

		public void Draw()
		{
			// Card backs draw in slot order 0, 1, 3, 2, 4, so slot 2 is drawn over slot 3; backs
			// draw above picked flips and below unpicked flips and the cloned card.
			int[] iZOrder = new int[] { 0, 1, 3, 2, 4 };
			for (int i = 0; i < _sprites_CardOutlines.Length; i++)
			{
				_sprites_CardOutlines[i].Draw();
			}

			_sprite_CardPickedParticleEffect.Draw();

			for (int i = 0; i < _sprites_PickedCardFlipAnimations.Length; i++)
			{
				_sprites_PickedCardFlipAnimations[i].Draw();
			}

			for (int i = 0; i < _sprites_CardBacks.Length; i++)
			{
				_sprites_CardBacks[iZOrder[i]].Draw();
			}

			for (int i = 0; i < _sprites_UnpickedCardFlipAnimations.Length; i++)
			{
				_sprites_UnpickedCardFlipAnimations[i].Draw();
			}
			_sprite_ClonedMultiplierCard.Draw();
		}

		/// <summary>
		/// A separate pass for effects that must sit over the reel sets rather than over the cards.
		/// </summary>
		public void RenderAboveReelSets()
		{
			_sprite_UnlockAnimation.Draw();
			_sprite_ShuffleCardsAnim.Draw();
			_sprite_HandCounter.Draw();
		}
		
		/// <summary>
		/// Prepares a new hand. It clears per-hand flags, chooses the prize source and returns
		/// every sprite to its start. It must run before the hand's first PlayShowPicked, which
		/// reads the current prize and the unpicked list set here.
		/// </summary>
		public void ResetGFX()
		{
			_bIsFinishedWithHand = false;
			_iCurrentCardPick = 0;
			_iCurrentReelSetTryingToUnlock = 0;
			_bHasBondCardPickedThisHand = false;
			_bHasWildCardPickedThisHand = false;
			_bShouldShuffleCards = false;
			bShouldShuffleJustFourCardsBackToPlayer = false;
			// The four-card flag was just cleared, so this shows layer 4 of the shuffle animation
			// again.
			SetupGraphicsForFourCardShuffleScenario(PhantomUtil.PhantomGetTimeMS());

			if (prizeList_CheatedCardResults.prizes.Count > 0)
			{
				prizeList_PickedCardResults = prizeList_CheatedCardResults;
			}
			else
			{
				prizeList_PickedCardResults = _mathModel.GetHandForCasinoBonus();
			}

			_prize_CurrentPickedCard = prizeList_PickedCardResults.prizes[0];
			
			// A cheated hand also takes its unpicked cards from the cheat type list rather than
			// from the math model.
			if (prizeList_CheatedCardResults.prizes.Count > 0)
			{
				_prizeList_UnpickedCardResults = GetCheatedUnpickedCards();
			}
			else
			{
				_prizeList_UnpickedCardResults = _mathModel.GetUnPickedCards();
			}

			for (int i = 0; i < _bTopCardsFlipped.Length; i++)
			{
				_bTopCardsFlipped[i] = false;
			}
			for (int i = 0; i < _bBottomCardsPicked.Length; i++)
			{
				_bBottomCardsPicked[i] = false;
			}
			for (int i = 0; i < 3; i++)
			{
				_bUnlockedReelSets[i] = false;
				_bHasAttemptedToUseMultiplierOnReelSet[i] = false;
			}


			for (int i = 0; i < 5; i++)
			{
				_sprites_CardBacks[i].ClearActionsQueue();
				_sprites_CardBacks[i].SetMidPosition(_rects_PickParticleEffects[i].Center());
				_sprites_CardBacks[i].SetScale(1f);
				_sprites_CardBacks[i].SetRotation(0f);
				// From the second hand on, backs start hidden; PlayIntro fades them in when the
				// shuffle animation ends.
				if (_iCurrentHand > 0)
				{
					_sprites_CardBacks[i].SetFadeLevel(0f);
				}
			}

			for (int i = 0; i < _sprites_PickedCardFlipAnimations.Length; i++)
			{
				_sprites_PickedCardFlipAnimations[i].ClearActionsQueue();
				_sprites_PickedCardFlipAnimations[i].SetMidPosition(_rects_RevealCardLocations[i].Center());
				_sprites_PickedCardFlipAnimations[i].SetCurrentTile(0);
				_sprites_PickedCardFlipAnimations[i].SetFadeLevel(0f);
			}

			for (int i = 0; i < _sprites_CardOutlines.Length; i++)
			{
				_sprites_CardOutlines[i].ClearActionsQueue();
				_sprites_CardOutlines[i].SetFadeLevel(0f);
			}

			for (int i = 0; i < _sprites_UnpickedCardFlipAnimations.Length; i++)
			{
				_sprites_UnpickedCardFlipAnimations[i].ClearActionsQueue();
				_sprites_UnpickedCardFlipAnimations[i].SetMidPosition(_rects_PickParticleEffects[i].Center());
				_sprites_UnpickedCardFlipAnimations[i].SetCurrentTile(0);
				_sprites_UnpickedCardFlipAnimations[i].SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Hides every card sprite and effect and drops their queued actions, including live
		/// particles.
		/// </summary>
		public void ResetVisualGraphicsAtEndOfAllHands()
		{
			for (int i = 0; i < _sprites_CardBacks.Length; i++)
			{
				_sprites_CardBacks[i].ClearActionsQueue();
				_sprites_CardBacks[i].SetFadeLevel(0f);
			}

			for (int i = 0; i < _sprites_CardOutlines.Length; i++)
			{
				_sprites_CardOutlines[i].ClearActionsQueue();
				_sprites_CardOutlines[i].SetFadeLevel(0f);
			}

			for (int i = 0; i < _sprites_PickedCardFlipAnimations.Length; i++)
			{
				_sprites_PickedCardFlipAnimations[i].ClearActionsQueue();
				_sprites_PickedCardFlipAnimations[i].SetFadeLevel(0f);
			}

			for (int i = 0; i < _sprites_UnpickedCardFlipAnimations.Length; i++)
			{
				_sprites_UnpickedCardFlipAnimations[i].ClearActionsQueue();
				_sprites_UnpickedCardFlipAnimations[i].SetFadeLevel(0f);
			}

			_sprite_CardPickedParticleEffect.ClearActionsQueue();
				_sprite_CardPickedParticleEffect.KillParticles();
			_sprite_ClonedMultiplierCard.ClearActionsQueue();
			_sprite_ClonedMultiplierCard.SetFadeLevel(0f);
			_sprite_UnlockAnimation.ClearActionsQueue();
			_sprite_UnlockAnimation.SetFadeLevel(0f);
			_sprite_ShuffleCardsAnim.ClearActionsQueue();
			_sprite_ShuffleCardsAnim.SetFadeLevel(0f);
		}
		#endregion

		#region Implemented Pickem Methods
		/// <summary>
		/// From the second hand on, this plays the shuffle and then shows the backs. Example: at
		/// fTime 0 the counter fades out from 800 ms over 250 ms, the backs appear at 1200 ms, and
		/// 1200 is returned. The first hand only queues a fade on the backs and returns 0.
		/// </summary>
		public float PlayIntro(float fTime)
		{
			float fTotalDisplayTime = 0f;
			if (_iCurrentHand > 0)
			{

				FadeOutHandCounter(fTime + 500 + 300, 250f);

				_sprite_ShuffleCardsAnim.QueueFade(fTime, 0.0f, 1.0f, 0f);
				_sprite_ShuffleCardsAnim.QueueStartAnimation(fTime);

				PlayShuffleCardSFX(fTime, false);
				fTotalDisplayTime += DURATION_SHUFFLE_ANIM;
				fTime += DURATION_SHUFFLE_ANIM;
				for (int i = 0; i < 5; i++)
				{
					_sprites_CardBacks[i].QueueFade(fTime, 0.0f, 1.0f, 0f);
				}
				_sprite_ShuffleCardsAnim.QueueFade(fTime, 1.0f, 0.0f, 0f);
			}
			else if (_iCurrentHand == 0)
			{
				for (int i = 0; i < 5; i++)
				{
					_sprites_CardBacks[i].QueueFadeFromCurrent(fTime, 1.0f, 0.0f);
				}
			}

			return (fTotalDisplayTime);
		}

		public float PlayActivateButtons(float fTime)
		{

			// Arms the idle prompt: after 15000 ms the timer calls
			// PlaySFXPromptingPlayerToPickCard, and PlayShowPicked stops it on the next pick.
			HydraTime.StartTimer(15000f, true, TIMER_ID_PROMPT_TO_SPIN_SFX, PlaySFXPromptingPlayerToPickCard);
			return 0f;
		}

		public void BringInNextInfoText(float fTime)
		{

		}

		/// <summary>
		/// Handles one pick. It queues the card's move, flip and sounds, tells the reel-set actions
		/// what the card does, and advances the pick and target counters. It may queue a shuffle,
		/// and it returns the full length, which also sets when the buttons come back.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID)
		{

			float fAnimationDuration = _assetMap_Game.aeComp_CB_CardFlip_AECompData.GetAnimationDuration();
			float fSecondCardRevealTime = 0f;
			float fDurationOfRevealingSecondCard = 0;
			float fDurationOfReelSetActivation = 0f;
			float fTotalShuffleTime = 0;
			bool bMultiplierCardPicked = false;

			int iIndex = iWinningID;
			_bBottomCardsPicked[iIndex] = true;
			_bTopCardsFlipped[_iCurrentCardPick] = true;

			HydraTime.StopTimer(TIMER_ID_PROMPT_TO_SPIN_SFX);
			_sprite_SFXPromptSpin_Dummy.ClearActionsQueue();
			// The four prompt samples are stopped by index, whichever one the timer played.
			_sprite_SFXPromptSpin_Dummy.QueueStopSound(fTime, _assetMap_Game.samples_Prompts_To_PickCard[0]);
			_sprite_SFXPromptSpin_Dummy.QueueStopSound(fTime, _assetMap_Game.samples_Prompts_To_PickCard[1]);
			_sprite_SFXPromptSpin_Dummy.QueueStopSound(fTime, _assetMap_Game.samples_Prompts_To_PickCard[2]);
			_sprite_SFXPromptSpin_Dummy.QueueStopSound(fTime, _assetMap_Game.samples_Prompts_To_PickCard[3]);
			
			_sprite_SFXDummy.QueuePlaySound(fTime, _assetMap_Game.sample_FS_PLAYER_SELECTS);

			_sprite_CardPickedParticleEffect.SetMidPosition(_rects_PickParticleEffects[iWinningID].Center());
			_sprite_CardPickedParticleEffect.QueueStartAnimation(fTime);

			// The back travels to this pick's reveal slot over 300 ms, shrinking from its current
			// scale to 0.8 and turning to that slot's tilt.
			_sprites_CardBacks[iIndex].QueueMoveFromCurrentPosition(fTime, _rects_RevealCardLocations[_iCurrentCardPick].Center(), CARD_PICK_MOVE_DURAITON);
			_sprites_CardBacks[iIndex].QueueScale(fTime, _sprites_CardBacks[iIndex].GetScale(), CARD_PICK_SCALE_DOWN_VALUE, CARD_PICK_MOVE_DURAITON);
			QueueRotateOnCardBacksToTheRightAngle(fTime, _sprites_CardBacks[iIndex], _iCurrentCardPick, CARD_PICK_MOVE_DURAITON);

			// Only reveal slots 0 to 3 get an outline, matching ResetPickemForNextHand, which
			// fades only outlines 0 to 3.
			if (_iCurrentCardPick <= 3)
			{
				QueueFadeOnCardOutLines(fTime + CARD_PICK_MOVE_DURAITON, _sprites_CardOutlines[_iCurrentCardPick], 0f, 1f, 250f);
			}
			// Layers are set at fTime, before the flip starts at fTime + 650, so the right face is
			// showing when it fades in.
			QueueSetProperLayersOnCardFlipAnimation(fTime, _prize_CurrentPickedCard.iPrizeType, _sprites_PickedCardFlipAnimations[_iCurrentCardPick]);

			_sprites_PickedCardFlipAnimations[_iCurrentCardPick].QueueFade(fTime + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM, 0f, 1f, 10f);
			// The back fades out over 75 ms as the flip fades in over 10 ms, swapping one for the
			// other in place.
			_sprites_CardBacks[iIndex].QueueFade(fTime + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM, 1f, 0f, 75f);
			_sprites_PickedCardFlipAnimations[_iCurrentCardPick].QueueStartAnimation(fTime + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM);
			
			// Uses the same coord ids as the reveal slots. Example: with fTime 1000 and a 500 ms
			// flip, fTimeAfterCardPick is 1000 + 300 + 350 + 500 = 2150.
			_casinoBonusReelsetActions.iCurrentActivateCoordID = 89 + _iCurrentCardPick;
			_casinoBonusReelsetActions.fTimeAfterCardPick = fTime + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM + fAnimationDuration;

			// A multiplier card (prize type -1) puts a multiplier on the targeted set and adds the
			// attach duration to this pick's length.
			if (HasMultiplierCardBeenPicked(_prize_CurrentPickedCard.iPrizeType, _iCurrentReelSetTryingToUnlock))
			{
				fSecondCardRevealTime = _casinoBonusReelsetActions.GetAttachMultiplierDuration();
				bMultiplierCardPicked = true;
				_casinoBonusReelsetActions.fMultiplierCardRotation = _fCardRotations[_iCurrentCardPick];

				// With insta spins on and the reel-set state not deactivated, UpdateBonus runs
				// before the new state is set; every branch ends in the multiplier-picked state.
				if (_bInstaSpinsEnabled)
				{
					if (_casinoBonusReelsetActions.iReelSetStateID != JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_DEACTIVATED)
					{
						_casinoBonusReelsetActions.UpdateBonus();
						_casinoBonusReelsetActions.iReelSetStateID = JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_MULTIPLIER_CARD_PICKED;
					}
					else
					{
						_casinoBonusReelsetActions.iReelSetStateID = JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_MULTIPLIER_CARD_PICKED;
					}
				}
				else
				{
					_casinoBonusReelsetActions.iReelSetStateID = JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_MULTIPLIER_CARD_PICKED;
				}

				_bHasAttemptedToUseMultiplierOnReelSet[_iCurrentReelSetTryingToUnlock] = true;
			}
			else
			{
				// Any other card asks whether it unlocks the targeted set; that check also sets
				// the wild and villain flags used to decide on a shuffle.
				_casinoBonusReelsetActions.bIsReelSetActive[_iCurrentReelSetTryingToUnlock] = IsCardGoingToUnlockReelSet(_prize_CurrentPickedCard.iPrizeType, _iCurrentReelSetTryingToUnlock);

				if (_bInstaSpinsEnabled)
				{
					if (_casinoBonusReelsetActions.iReelSetStateID != JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_DEACTIVATED)
					{
						_casinoBonusReelsetActions.UpdateBonus();
						_casinoBonusReelsetActions.iReelSetStateID = JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_ACTIVATED;
					}
					else
					{
						_casinoBonusReelsetActions.iReelSetStateID = JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_ACTIVATED;
					}
				}
				else
				{
					_casinoBonusReelsetActions.iReelSetStateID = JamesBondCasinoRoyaleCasinoBonusReelSetActions.REEL_SET_ACTION_ACTIVATED;
				}
				fDurationOfReelSetActivation = _casinoBonusReelsetActions.GetActivateReelsetDuration();

					_sprite_SFXDummy.QueuePlaySound(fTime + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM, _casinoBonusReelsetActions.bIsReelSetActive[_iCurrentReelSetTryingToUnlock] ? _assetMap_Game.sample_FS_SELECT_CARD_MATCH_3 : _assetMap_Game.sample_FS_SELECT_CARD_NO_MATCH_1);

				// Only an unlocking card records its character symbol and the first and last
				// active characters.
				if (_casinoBonusReelsetActions.bIsReelSetActive[_iCurrentReelSetTryingToUnlock])
				{
					SetReelsetActionsVariables();
				}
			}
			_iCurrentCardPick++;

			if (bMultiplierCardPicked == false)
			{
				_iCurrentReelSetTryingToUnlock++;
			}
			// Once every prize is used, ShouldPickAgain turns false; otherwise the next prize in
			// the list becomes current.
			if (_iCurrentCardPick == prizeList_PickedCardResults.prizes.Count)
			{
				_bIsFinishedWithHand = true;
			}
			else
			{
				_prize_CurrentPickedCard = prizeList_PickedCardResults.prizes[_iCurrentCardPick];
			}

			// A shuffle is due once a wild and a villain card (which sets
			// _bHasBondCardPickedThisHand) have both appeared this hand and the target has reached
			// reel set 2.
			if (_bHasBondCardPickedThisHand && _bHasWildCardPickedThisHand && (_iCurrentReelSetTryingToUnlock == 2))
			{
				_bShouldShuffleCards = true;
			}
			if(_bShouldShuffleCards)
			{
				if ((_bHasAttemptedToUseMultiplierOnReelSet[0] && _bUnlockedReelSets[0]) ||
					(_bHasAttemptedToUseMultiplierOnReelSet[1] && _bUnlockedReelSets[1]))
				{
					bShouldShuffleJustFourCardsBackToPlayer = true;
				}
			}
			if (_bShouldShuffleCards)
			{
				// The shuffle waits for this pick's own animations. Example: for an unlocking pick
				// with activation D and flip A, it starts at fTime + D + A + 650.
				float fTimeBeforeShowingShuffle = fSecondCardRevealTime + fDurationOfReelSetActivation + fAnimationDuration + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM + fDurationOfRevealingSecondCard;
				fTotalShuffleTime = QueueShowShuffledCards(fTime + fTimeBeforeShowingShuffle);

				_bShouldShuffleCards = false;
				_bHasBondCardPickedThisHand = false;
				_bHasWildCardPickedThisHand = false;

				// After a shuffle every slot can be picked again, except slot 4 in the four-card
				// case, which stays marked so its button remains off.
				for (int i = 0; i < _bBottomCardsPicked.Length; i++)
				{
					_bBottomCardsPicked[i] = false;
				}

				if (bShouldShuffleJustFourCardsBackToPlayer)
				{
					_bBottomCardsPicked[4] = true;
				}
			}

			// Example: no multiplier and no shuffle, with activation 800 and flip 500, gives 800 +
			// 300 + 350 + 500 = 1950.
			float fShowPickedTimeLength = fSecondCardRevealTime + fDurationOfRevealingSecondCard + fDurationOfReelSetActivation + fTotalShuffleTime + CARD_PICK_MOVE_DURAITON + WAIT_TO_FLIP_CARD_ANIM + fAnimationDuration;
			// Every button turns off now; Update turns the unpicked ones back on when the dummy
			// action of this same length finishes.
			_buttonPalette.SetAllChildrenActive(false);
			_sprite_EnableButtonsTimer.QueueDummyAction(fTime, fShowPickedTimeLength);
			_bHasEnabledButtons = false;

			return fShowPickedTimeLength;
		}

		/// <summary>
		/// Any type outside the four listed, including the multiplier's -1, yields -1.
		/// </summary>
		private int GetSymbolIDFromPrizeType(int iPrizeType)
		{
			int start = -1;
			switch (iPrizeType)
			{
				case JamesBondCasinoRoyaleMathModel.PRIZE_WILD:
					start = JamesBondCasinoRoyaleMathModel.SymbolNameID.Wild;
					break;
				case JamesBondCasinoRoyaleMathModel.PRIZE_BOND:
					start = JamesBondCasinoRoyaleMathModel.SymbolNameID.James;
					break;
				case JamesBondCasinoRoyaleMathModel.PRIZE_BOND_GIRL:
					start = JamesBondCasinoRoyaleMathModel.SymbolNameID.Bond_Girl;
					break;
				case JamesBondCasinoRoyaleMathModel.PRIZE_VILLIAN:
					start = JamesBondCasinoRoyaleMathModel.SymbolNameID.Villain;
					break;
			}
			return start;
		}

		public float PlayShowUnpicked(float fTime)
		{
			return 0f;
		}

		public float PlayOutro(float fTime)
		{

			return 0f;
		}

		/// <summary>
		/// Ends a hand on screen. Unpicked slots flip to show the held-back cards, and 3000 ms
		/// later picked and unpicked cards slide off while revealed outlines fade and the hand
		/// counter comes in. The flags are cleared last because the loops above read them.
		/// </summary>
		public void ResetPickemForNextHand()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fDurationOfFlip = 500f;
			int iIndex;
			// Counts only revealed cards, so the unpicked list is used in slot order with picked
			// slots skipped. Example: with slots 1 and 3 picked, slots 0, 2 and 4 show unpicked
			// prizes 0, 1 and 2.
			int iUnpickedCardIndex = 0;
			for (iIndex = 0; iIndex < _sprites_UnpickedCardFlipAnimations.Length; iIndex++)
			{
				if (!(_bBottomCardsPicked[iIndex]))
				{
                    // In the four-card case, slot 4 is left untouched.
                    if(!bShouldShuffleJustFourCardsBackToPlayer || 
                        (bShouldShuffleJustFourCardsBackToPlayer && iIndex < 4))
                    {
						QueueSetProperLayersOnCardFlipAnimation(fTime, _prizeList_UnpickedCardResults.prizes[iUnpickedCardIndex].iPrizeType, _sprites_UnpickedCardFlipAnimations[iIndex]);
						_sprites_UnpickedCardFlipAnimations[iIndex].QueueFade(fTime, 0f, 1f, 10f);
						_sprites_CardBacks[iIndex].QueueFade(fTime, 1f, 0f, 5f);
						_sprites_UnpickedCardFlipAnimations[iIndex].QueueStartAnimation(fTime);
						iUnpickedCardIndex++;
					}
                }
			}
			fTime += 3000f;
			_sprite_SFXDummy.QueuePlaySound(fTime, _assetMap_Game.sample_FS_5_CARDS_SPREAD_OUT_PS_BC_2Aggro);

			for(iIndex = 0; iIndex < _sprites_PickedCardFlipAnimations.Length; iIndex++)
			{
				if(_bTopCardsFlipped[iIndex])
				{
					// Cards leave 100 ms apart by index; for example, slot 2 starts at fTime +
					// 3200 and travels for 500 ms.
					_sprites_PickedCardFlipAnimations[iIndex].QueueMoveFromCurrentPosition(fTime + (100f * iIndex), _rect_CardOffScreen.Center(), fDurationOfFlip);
				}
			}
			for(iIndex = 0; iIndex < _sprites_UnpickedCardFlipAnimations.Length; iIndex++)
			{
                if (!bShouldShuffleJustFourCardsBackToPlayer ||
                        (bShouldShuffleJustFourCardsBackToPlayer && iIndex < 4))
                {
					if (!(_bBottomCardsPicked[iIndex]))
					{
						_sprites_UnpickedCardFlipAnimations[iIndex].QueueMoveFromCurrentPosition(fTime + (100f * iIndex), _rect_CardOffScreen.Center(), fDurationOfFlip);
					}
                }
			}
			for(iIndex = 0; iIndex < _sprites_CardOutlines.Length - 1; iIndex++)
			{
				if (_bTopCardsFlipped[iIndex])
				{
					_sprites_CardOutlines[iIndex].QueueFade(fTime, _sprites_CardOutlines[iIndex].GetFadeLevel(), 0f, 1000f);
				}
			}

			// Hands remaining is the total minus the current index; the last-hand layout appears
			// when the current index equals the total minus one.
			FadeInAndPlayHandCounter(fTime, iTotalNumberOfHands - _iCurrentHand, _iCurrentHand == iTotalNumberOfHands - 1);

			for (iIndex = 0; iIndex < _bTopCardsFlipped.Length; iIndex++)
			{
				_bTopCardsFlipped[iIndex] = false;
			}
			for (iIndex = 0; iIndex < _bBottomCardsPicked.Length; iIndex++)
			{
				_bBottomCardsPicked[iIndex] = false;
			}
			for (iIndex = 0; iIndex < 3; iIndex++)
			{
				_bUnlockedReelSets[iIndex] = false;
				_bHasAttemptedToUseMultiplierOnReelSet[iIndex] = false;
			}
		}

		public float PlayPayAndLeave(float fTime)
		{

			return 0f;
		}

		public void DeInit()
		{

		}

		/// <summary>
		/// Stores the current hand index, not a total.
		/// </summary>
		public void SetNumberOfHands(int iCurrentHandCount)
		{
			_iCurrentHand = iCurrentHandCount;
			
		}

		/// <summary>
		/// Ignores the slot; picking continues until PlayShowPicked has used every prize in the
		/// hand.
		/// </summary>
		public bool ShouldPickAgain(int iWinningID)
		{
			return (!_bIsFinishedWithHand);
		}

		/// <summary>
		/// Alternates two shuffle sounds at 100 ms steps from fTime to fTime + 1000, with the 300
		/// ms step taken from CARD_PICK_MOVE_DURAITON. The spread-out sound follows at 1400 ms on a
		/// first hand and at 1000 ms otherwise.
		/// </summary>
		public void PlayShuffleCardSFX(float fTime, bool bFirstHand)
		{
			float fTimeBeforePlayingFiveCardSpreadOut = 0f;
			if (bFirstHand)
			{
				fTimeBeforePlayingFiveCardSpreadOut = 1400f;
			}
			else
			{
				fTimeBeforePlayingFiveCardSpreadOut = 1000f;
			}
			_sprite_SFXDummy.QueuePlaySound(fTime, _assetMap_Game.sample_FS_CardIndivShuffle_2);
			_sprite_SFXDummy.QueuePlaySound(fTime + 100f, _assetMap_Game.sample_FS_CardIndivShuffle_1);
			_sprite_SFXDummy.QueuePlaySound(fTime + 200f, _assetMap_Game.sample_FS_CardIndivShuffle_2);
			_sprite_SFXDummy.QueuePlaySound(fTime + CARD_PICK_MOVE_DURAITON, _assetMap_Game.sample_FS_CardIndivShuffle_1);
			_sprite_SFXDummy.QueuePlaySound(fTime + 400f, _assetMap_Game.sample_FS_CardIndivShuffle_2);
			_sprite_SFXDummy.QueuePlaySound(fTime + 500f, _assetMap_Game.sample_FS_CardIndivShuffle_1);
			_sprite_SFXDummy.QueuePlaySound(fTime + 600f, _assetMap_Game.sample_FS_CardIndivShuffle_2);
			_sprite_SFXDummy.QueuePlaySound(fTime + 700f, _assetMap_Game.sample_FS_CardIndivShuffle_1);
			_sprite_SFXDummy.QueuePlaySound(fTime + 800f, _assetMap_Game.sample_FS_CardIndivShuffle_2);
			_sprite_SFXDummy.QueuePlaySound(fTime + 900f, _assetMap_Game.sample_FS_CardIndivShuffle_1);
			_sprite_SFXDummy.QueuePlaySound(fTime + 1000f, _assetMap_Game.sample_FS_CardIndivShuffle_2);
			_sprite_SFXDummy.QueuePlaySound(fTime + fTimeBeforePlayingFiveCardSpreadOut, _assetMap_Game.sample_FS_5_CARDS_SPREAD_OUT_PS_BC_2Aggro);
		}

		private void QueueRotateOnCardBacksToTheRightAngle(float fTime, PhantomSprite sprite_CardBack, int iRevealTargetEnum, float fRotationDuration)
		{
			float fRotatePostShuffle = 0f;
			fRotatePostShuffle = _fCardRotations[iRevealTargetEnum];
			sprite_CardBack.QueueRotation(fTime, fRotationDuration, sprite_CardBack.GetRotation(), fRotatePostShuffle);
		}
		#endregion

		#region Check and update Methods
		/// <summary>
		/// A prize type of -1 marks a multiplier; the reel-set actions are told to put it on the
		/// targeted set. Other types return false with no side effect.
		/// </summary>
		private bool HasMultiplierCardBeenPicked(int iPrizeType, int iTargetReelSet)
		{
			bool bMutliplierPicked = false;
			if (iPrizeType == -1)
			{
				bMutliplierPicked = true;
				_casinoBonusReelsetActions.SetMultiplierOnCharacter(iTargetReelSet, 3);
			}
			return (bMutliplierPicked);
		}

		private void SetReelSetUnlockedVariables(int iTargetReelSet)
		{
			_bUnlockedReelSets[iTargetReelSet] = true;
		}

		/// <summary>
		/// A wild unlocks any targeted set; a bond unlocks only set 0, a bond girl only set 1 and a
		/// villain only set 2. A villain sets _bHasBondCardPickedThisHand even when it does not
		/// unlock. Example: a bond girl while set 0 is targeted returns false, and the target still
		/// moves to set 1.
		/// </summary>
		private bool IsCardGoingToUnlockReelSet(int iPrizeType, int iCurrentReelSetTryingToUnlock)
		{
			bool bWillCardUnlockReelSet = false;
			if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_WILD)
			{
				_bHasWildCardPickedThisHand = true;
				bWillCardUnlockReelSet = true;
			}
			else if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_BOND && _iReelSetsToUnlockInOrder[iCurrentReelSetTryingToUnlock] == 0)
			{
				bWillCardUnlockReelSet = true;
			}
			else if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_BOND_GIRL && _iReelSetsToUnlockInOrder[iCurrentReelSetTryingToUnlock] == 1)
			{
				bWillCardUnlockReelSet = true;
			}
			else if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_VILLIAN)
			{
				if (_iReelSetsToUnlockInOrder[iCurrentReelSetTryingToUnlock] == 2)
				{
					bWillCardUnlockReelSet = true;
				}
				_bHasBondCardPickedThisHand = true;
			}
			if (bWillCardUnlockReelSet)
			{
				
				SetReelSetUnlockedVariables(_iCurrentReelSetTryingToUnlock);
			}
			return (bWillCardUnlockReelSet);
		}

		private float MoveMultiplierCardOnReelSet(float fTime, int iCurrentCardPick)
		{
			float fTimeToMove = 400f;
			float fTimeToScaleUp = 250f;
			_sprite_ClonedMultiplierCard.SetMidPosition(_rects_RevealCardLocations[iCurrentCardPick].Center());
			_sprite_ClonedMultiplierCard.SetRotation(_fCardRotations[iCurrentCardPick]);
			_sprite_ClonedMultiplierCard.SetScale(CARD_PICK_SCALE_DOWN_VALUE);
			_sprite_ClonedMultiplierCard.QueueFade(fTime, 0f, 1f, 10f);
			_sprite_ClonedMultiplierCard.QueueMoveFromCurrentPosition(fTime, _assetMap_Game.Coords.GetMidPoint(JamesBondCasinoRoyaleMathModel.REEL_SET_ONE_COORD_NUMBER), fTimeToMove);
			_sprite_ClonedMultiplierCard.QueueRotation(fTime, fTimeToMove, _sprite_ClonedMultiplierCard.GetRotation(), 0f);
			_sprite_ClonedMultiplierCard.QueueScale(fTime + fTimeToMove + 250f, CARD_PICK_SCALE_DOWN_VALUE, 1.5f, fTimeToScaleUp);
			_sprite_ClonedMultiplierCard.QueueFade(fTime + 1500, 1f, 0f, 10f);

			return (fTimeToMove + fTimeToScaleUp + 250);
		}

		private float PlayUnlockAnimation(float fTime)
		{
			float fTimeBeforeFadeOut = 1000;
			float fTimeToDisplayUnlockAnim = 2000;
			_sprite_UnlockAnimation.QueueFade(fTime, 0f, 1f, 250f);
			_sprite_UnlockAnimation.QueueStartAnimation(fTime);
			_sprite_UnlockAnimation.QueueFade(fTime + fTimeBeforeFadeOut, 1f, 0f, 250f);

			return (fTimeToDisplayUnlockAnim);
		}

		/// <summary>
		/// Stores the symbol for the targeted set; first active is set only while it is still -1,
		/// and last active always moves to this set.
		/// </summary>
		private void SetReelsetActionsVariables()
		{

			_casinoBonusReelsetActions.iSymbolTypeForCharacter[_iCurrentReelSetTryingToUnlock] = GetSymbolIDFromPrizeType(_prize_CurrentPickedCard.iPrizeType);
			if (_casinoBonusReelsetActions.iFirstActiveCharacter == -1)
			{
				_casinoBonusReelsetActions.iFirstActiveCharacter = _iCurrentReelSetTryingToUnlock;
			}
			_casinoBonusReelsetActions.iLastActiveCharacter = _iCurrentReelSetTryingToUnlock;
		}
		#endregion

		#region Multi Queue methods

		private void QueueFadeOnCardOutLines(float fTime,  PhantomSprite sprite_CardOutline, float fStartFade, float fEndFade, float fFadeDuration)
		{
			sprite_CardOutline.QueueFade(fTime, fStartFade, fEndFade, fFadeDuration);
			// Tint comes from the targeted reel set at call time, before PlayShowPicked advances
			// it.
			sprite_CardOutline.QueueColorShift(fTime, _color_FullColor, _colors_CardOutlines[_iCurrentReelSetTryingToUnlock], fFadeDuration);
		}

		/// <summary>
		/// Hides layers 1 to 5, then shows the face for the prize: 1 for wild, 2 for multiplier
		/// (-1), 3 for bond, 4 for villain, 5 for bond girl. An unknown type leaves all five
		/// hidden.
		/// </summary>
		private void QueueSetProperLayersOnCardFlipAnimation(float fTime, int iPrizeType, PhantomSprite sprite_CardFlipAnim)
		{
			for (int i = 1; i < 6; i++)
			{
				sprite_CardFlipAnim.QueueDisableAECompLayer(fTime, i, true);
			}

			if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_WILD)
			{
				sprite_CardFlipAnim.QueueDisableAECompLayer(fTime, 1, false);
			}
			else if (iPrizeType == -1)
			{
				sprite_CardFlipAnim.QueueDisableAECompLayer(fTime, 2, false);
			}
			else if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_BOND_GIRL)
			{
				sprite_CardFlipAnim.QueueDisableAECompLayer(fTime, 5, false);
			}
			else if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_VILLIAN)
			{
				sprite_CardFlipAnim.QueueDisableAECompLayer(fTime, 4, false);
			}
			else if (iPrizeType == JamesBondCasinoRoyaleMathModel.PRIZE_BOND)
			{
				sprite_CardFlipAnim.QueueDisableAECompLayer(fTime, 3, false);
			}
		}

		/// <summary>
		/// Sends every unpicked back off screen at once, plays the 1200 ms shuffle, then snaps the
		/// returned backs to their slots, upright and at full size. It returns 1700, which is 500
		/// ms past the animation.
		/// </summary>
		private float QueueShowShuffledCards(float fTime)
		{
			float fDurationOfShuffleAnimation = 0;
            int iIndex;

            // Applies the four-card flag that PlayShowPicked has just decided, hiding layer 4 when
            // only four cards return.
            SetupGraphicsForFourCardShuffleScenario(fTime);
			_sprite_ShuffleCardsAnim.QueueFade(fTime, 0.0f, 1.0f, 10f);
			_sprite_ShuffleCardsAnim.QueueStartAnimation(fTime);
			PlayShuffleCardSFX(fTime, false);
			fDurationOfShuffleAnimation = DURATION_SHUFFLE_ANIM;

			for (iIndex = 0; iIndex < 5; iIndex++)
			{
				if (!(_bBottomCardsPicked[iIndex]))
				{
					_sprites_CardBacks[iIndex].QueueMoveFromCurrentPosition(fTime, _rect_CardOffScreen.Center(), 10f);
				}
			}

			_sprite_ShuffleCardsAnim.QueueFade(fTime + fDurationOfShuffleAnimation, 1.0f, 0.0f, 10f);
			for (iIndex = 0; iIndex < 5; iIndex++)
			{
				if (!bShouldShuffleJustFourCardsBackToPlayer ||
					 (bShouldShuffleJustFourCardsBackToPlayer && iIndex < 4))
				{
					ResetCardBacksToTheirOriginalPositions(fTime, fDurationOfShuffleAnimation, iIndex);
				}
			}
			return fDurationOfShuffleAnimation + 500;
		}

		private void ResetCardBacksToTheirOriginalPositions(float fTime, float fDurationOfAnim, int iCard)
		{
			// Zero-length actions act as instant jumps at the end of the shuffle; the rotation
			// jumps from 0 to 0 over 5 ms.
			_sprites_CardBacks[iCard].QueueMove(fTime + fDurationOfAnim, _rect_CardOffScreen.Center(), _rects_PickParticleEffects[iCard].Center(), 0f);
			_sprites_CardBacks[iCard].QueueFade(fTime + fDurationOfAnim, 0f, 1f, 0f);
			_sprites_CardBacks[iCard].QueueRotation(fTime + fDurationOfAnim, 5f, 0f, 0f);
			_sprites_CardBacks[iCard].QueueScale(fTime + fDurationOfAnim, 1f, 1f, 0f);
		}

		private void SetupGraphicsForFourCardShuffleScenario(float fTime)
		{
			_sprite_ShuffleCardsAnim.GetAEComp().SetLayerDisabled(4, bShouldShuffleJustFourCardsBackToPlayer);

		}

		#endregion

        #region Phantom Methods

		private void EnableShuffleButtons()
		{
			for (int iIndex = 0; iIndex < 5; iIndex++)
			{
				// Button index matches table slot, so picked slots stay disabled.
				_buttonPalette.SetChildActive(iIndex, !_bBottomCardsPicked[iIndex]);
			}
		}

        /// <summary>
        /// Prize amounts are zero; only the types from the cheat list carry over, in list order.
        /// </summary>
        private PhantomPickemPrizeList GetCheatedUnpickedCards()
        {
            int i;
            long playerPrize = 0;
            int prizeType;
            PhantomPickemPrizeList prizeList = new PhantomPickemPrizeList();
            for (i = 0; i < iCheatedPrizeTypesForCasinoPickemThatDidntGetPicked.Count; i++)
            {
                prizeType = iCheatedPrizeTypesForCasinoPickemThatDidntGetPicked[i];
                PhantomPickemPrize prize = new PhantomPickemPrize(playerPrize, prizeType);
                prizeList.Add(prize);
            }
            return (prizeList);
        }

		private void PlaySFXPromptingPlayerToPickCard()
		{
			// Chosen without repeats, so successive prompts vary across the available samples.
			int sample = _randomWithoutRepeat_Prompt_To_Click_Card.GetNextIndex();
			_sprite_SFXPromptSpin_Dummy.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.samples_Prompts_To_PickCard[sample]);
		}

		#endregion

	}
}
