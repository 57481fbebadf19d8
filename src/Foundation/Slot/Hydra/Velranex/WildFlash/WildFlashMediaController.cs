/*
 * Runs the look and sound of a pick bonus round on a timeline: each Play method queues fades,
 * animations and sounds at times offset from the fTime it is given, and returns how long its
 * sequence runs. ResetGFX gets the round's prize list from the math model and sets the win to 0
 * and the picks to 3. Each PlayShowPicked takes the next prize and either sets the wheel flag or
 * adds a multiple of the total bet to the tally. PlayShowUnpicked reveals the rest, then PlayOutro
 * and PlayPayAndLeave show the final tally. Update and Draw must run every frame for queued steps
 * to advance.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash {
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class WildFlashMediaController : IPickemBonusMediaController {
		/// <summary>
		/// Length of each pick's credit count-up, in the same units as fTime; it also times the
		/// credit-rack sound and is added to PlayShowPicked's returned duration.
		/// </summary>
		private const float _PickCountupDuration = 2000f;

		private WildFlashAssetMap _assetMap;
		private WildFlashMathModel _mathModel;
		private WildFlashPickemInfo _pickemInfo;

		private PhantomSprite _sprite_Background;
		private PhantomSprite _sprite_Transition;
		private PhantomSprite _sprite_TallyScreen;
		private PhantomSprite[] _sprites_Button;
		private PhantomSprite[] _sprites_GreyButton;
		private PhantomSprite _sprite_TallyText;
		private PhantomSprite _sprite_FinalTallyText;
		private PhantomSprite _sprite_RemainingPicksText;
		/// <summary>
		/// Created empty and used here only to queue sounds on the timeline.
		/// </summary>
		private PhantomSprite _sprite_PickemTimer;

		/// <summary>
		/// Sprites made by picks and reveals; they are updated and drawn after the buttons and are
		/// cleared only in PlayPayAndLeave.
		/// </summary>
		private List<PhantomSprite> _sprites_Action;

		private int _iNumPickemButtons;
		/// <summary>
		/// Set to 3 by ResetGFX, lowered by one per pick, raised by a prize's bonus picks, and read
		/// by ShouldPickAgain.
		/// </summary>
		private int _iAvailablePicks;
		/// <summary>
		/// Raised as soon as a pick is shown, while the tally text catches up only as its count-up
		/// plays.
		/// </summary>
		private long _lWinningAmount;
		private long _lBetPerLine;
		private long _lTotalBetAmount;
		/// <summary>
		/// Marks buttons picked this round so PlayShowUnpicked reveals only the others.
		/// </summary>
		private bool[] _bIsButtonClickedList;
		private PhantomPickemPrizeList _CheatPickemPrizeList;
		private bool _bBonusWheelTriggered;
		private int _iBonusWheelJackpot;
		/// <summary>
		/// The tally accumulator drives the running tally text and later the final tally text; the
		/// pick accumulator is moved to each pick's own win text.
		/// </summary>
		private CreditAccumulator _creditAccumulator_Tally;
		private CreditAccumulator _creditAccumulator_Pick;
		/// <summary>
		/// Read in order by GetNext: picks take prizes first, then PlayShowUnpicked takes the rest
		/// in button order.
		/// </summary>
		private PhantomPickemPrizeList _iPickemPrizes;

		private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

		bool _bShowAsCash;

		/// <summary>
		/// Builds every fixed sprite once, all at alpha 0, so nothing shows until PlayIntro fades
		/// it in. Each button gets its own clone of the glow and grey compositions, placed at its
		/// rect centre from WildFlashPickemInfo, so each can be started, stopped and faded on its
		/// own.
		/// </summary>
		public WildFlashMediaController(WildFlashAssetMap assetMap, WildFlashMathModel math, bool bShowAsCash) {
			_assetMap = assetMap;
			_mathModel = math;
			_bShowAsCash = bShowAsCash;

			_pickemInfo = new WildFlashPickemInfo(_assetMap);
			_iNumPickemButtons = _pickemInfo.GetNumberOfButtons();

			_sprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_PickToWin_Idle, _CENTER, 0f);
			_sprite_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_TRN_OrangeWipe, _CENTER, 0f);
			_sprite_TallyScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Wheel_Outro_Wheeljackpot, _CENTER, 0f);
			_sprite_PickemTimer = new PhantomSprite();

			_sprites_Button = new PhantomSprite[_iNumPickemButtons];
			_sprites_GreyButton = new PhantomSprite[_iNumPickemButtons];
			for (int i = 0; i < _iNumPickemButtons; ++i) {
				PhantomPoint ptCenter = _pickemInfo.GetPickemButtonRect(i).Center();
				_sprites_Button[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_PickToWin_Glow.Clone(), ptCenter, 0f);
				_sprites_GreyButton[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_PickToWin_GreySymbol.Clone(), ptCenter, 0f);
			}
			PhantomRect pickemTally = _assetMap.Coords.GetRect(57);
			_sprite_TallyText = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_WinstackSmallFontFG, pickemTally.Center(), 0f, string.Empty, pickemTally.w);
			_creditAccumulator_Tally = new CreditAccumulator(_sprite_TallyText);
			_creditAccumulator_Tally.ShowAsCash = _bShowAsCash;
			_creditAccumulator_Tally.bAbbreviateMoneyString = true;
			// Has no sprite until PlayShowPicked attaches one.
			_creditAccumulator_Pick = new CreditAccumulator(null);
			_creditAccumulator_Pick.ShowAsCash = _bShowAsCash;
			_creditAccumulator_Pick.bAbbreviateMoneyString = true;

			PhantomRect availpick = _assetMap.Coords.GetRect(58);
			_sprite_RemainingPicksText = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_WinstackSmallFontFG, availpick.Center(), 0f, "0", 1.0f);

			PhantomRect tallySymbolBack = assetMap.Coords.GetRect(13);
			_sprite_FinalTallyText = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_WinstackFontLargeFG, tallySymbolBack.Center(), 0f, string.Empty, tallySymbolBack.w);

			_sprites_Action = new List<PhantomSprite>();
			_bIsButtonClickedList = new bool[_iNumPickemButtons];
		}

		public bool bBonusWheelTriggered { get { return _bBonusWheelTriggered; } set { _bBonusWheelTriggered = value; } }
		public int iBonusWheelJackpot { get { return _iBonusWheelJackpot; } set { _iBonusWheelJackpot = value; } }

		/// <summary>
		/// Needed before picks: a win is prize value times totalAmount, and a betPerLine of 100 or
		/// more changes how amounts are formatted.
		/// </summary>
		public void SetBetInfo(long totalAmount, long betPerLine) {
			_lTotalBetAmount = totalAmount;
			_lBetPerLine = betPerLine;
		}

		public long GetTotalWinAmount() {
			return _lWinningAmount;
		}

		/// <summary>
		/// CreditAccumulator.Add takes the duration before the start time, the reverse of this
		/// method's order.
		/// </summary>
		public void AddWinningAmountToTally(long winAmount, float fTime, float duration) {
			_creditAccumulator_Tally.Add(winAmount, duration, fTime);
			_lWinningAmount += winAmount;
		}

		/// <summary>
		/// A prize of 0 becomes type 0, the wheel, and any other value becomes type 3. Traced
		/// through PlayShowPicked, each non-zero prize here also gives 3 bonus picks, so picks go
		/// from 3 to 5.
		/// </summary>
		public void SetPickemCheats(List<int> prizes) {
			_CheatPickemPrizeList = new PhantomPickemPrizeList();
			for (int ii = 0; ii < prizes.Count; ++ii) {
				int prizeType = (prizes[ii] == 0) ? 0 : 3;
				_CheatPickemPrizeList.AddPrize(prizeType, prizes[ii]);
			}
		}

		public void ClearPickemCheats() {
			_CheatPickemPrizeList = null;
		}

		/// <summary>
		/// Queued fades, animations, sounds and count-ups move forward only through these calls.
		/// </summary>
		public void Update() {
			_sprite_PickemTimer.Update();
			_sprite_Background.Update();
			_creditAccumulator_Tally.Update(SlotMachineDenominations.PENNY, _bShowAsCash, _lBetPerLine);
			_creditAccumulator_Pick.Update(SlotMachineDenominations.PENNY, _bShowAsCash, _lBetPerLine);
			_sprite_TallyText.Update();
			_sprite_RemainingPicksText.Update();

			for (int ii = 0; ii < _iNumPickemButtons; ++ii) {
				_sprites_Button[ii].Update();
				_sprites_GreyButton[ii].Update();
			}
			for (int ii = 0; ii < _sprites_Action.Count; ++ii) {
				_sprites_Action[ii].Update();
			}
			_sprite_TallyScreen.Update();
			_sprite_FinalTallyText.Update();
			_sprite_Transition.Update();
		}

		/// <summary>
		/// Each grey button is drawn after its glow button, pick results after all the buttons, and
		/// the transition wipe last.
		/// </summary>
		public void Draw() {
			_sprite_Background.Draw();
			_sprite_TallyText.Draw();
			_sprite_RemainingPicksText.Draw();

			for (int ii = 0; ii < _iNumPickemButtons; ++ii) {
				_sprites_Button[ii].Draw();
				_sprites_GreyButton[ii].Draw();
			}
			for (int ii = 0; ii < _sprites_Action.Count; ++ii) {
				_sprites_Action[ii].Draw();
			}
			_sprite_TallyScreen.Draw();
			_sprite_FinalTallyText.Draw();
			_sprite_Transition.Draw();
		}

		/// <summary>
		/// Must come before PlayShowPicked, which reads the prize list fetched here. The cheat
		/// list, if any, is reset before it goes to the math model.
		/// </summary>
		public void ResetGFX() {
			if (_CheatPickemPrizeList != null) {
				_CheatPickemPrizeList.Reset();
			}
			_iPickemPrizes = _mathModel.GetPickemPrizeList(_CheatPickemPrizeList);

			_lWinningAmount = 0;
			_iAvailablePicks = 3;
			// -1 is outside 0–2, so GetTallyLayerId gives its default layer unless the caller sets
			// a jackpot.
			_iBonusWheelJackpot = -1;
			_bBonusWheelTriggered = false;

			// PlayPayAndLeave moves the tally accumulator to the final tally text, so it is
			// pointed back here.
			_creditAccumulator_Tally.SetSprite(_sprite_TallyText);
			_creditAccumulator_Tally.Reset();
			_sprite_TallyText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lWinningAmount, true, _lBetPerLine>=100, true, 1, _bShowAsCash));
			_sprite_RemainingPicksText.SetText(_iAvailablePicks.ToString());

			for (int ii = 0; ii < _iNumPickemButtons; ++ii) {
				_bIsButtonClickedList[ii] = false;
			}
		}

		/// <summary>
		/// Starts the wipe at fTime and fades in the pick screen at its midpoint; the glow
		/// animations and the looping wait sound start when it ends. With a 1000-long wipe, content
		/// appears at fTime+500, the glow at fTime+1000, and 1000 is returned.
		/// </summary>
		public float PlayIntro(float fTime) {
			float fTotalFadeDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1, -1);
			float fVideoTransitionTime = fTotalFadeDuration/2f;

			_sprite_Transition.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_Transition.QueueStartAnimation(fTime);
			_sprite_PickemTimer.QueuePlaySound(fTime, _assetMap.sample_WF_PickIntro);

			_sprite_Background.GetAEComp().SetLayerDisabled(6, false);
			_sprite_Background.QueueFade(fTime+fVideoTransitionTime, 0f, 1f, 0f);
			for (int ii = 0; ii < _iNumPickemButtons; ++ii) {
				_sprites_Button[ii].QueueFade(fTime+fVideoTransitionTime, 0f, 1f, 0f);	
			}
			_sprite_TallyText.QueueFade(fTime + fVideoTransitionTime, 0f, 1f, 0f);
			_sprite_RemainingPicksText.QueueFade(fTime + fVideoTransitionTime, 0f, 1f, 0f);

			for (int ii = 0; ii < _iNumPickemButtons; ++ii) {
				_sprites_Button[ii].QueueStartAnimation(fTime+fTotalFadeDuration);
			}

			_sprite_PickemTimer.QueuePlaySound(fTime + fTotalFadeDuration, _assetMap.sample_WF_PickWaitLoop_01, true);

			return fTotalFadeDuration;
		}

		/// <summary>
		/// Queues nothing and returns a fixed 10.
		/// </summary>
		public float PlayActivateButtons(float fTime) {
			return 10f;
		}

		/// <summary>
		/// Takes the next prize, updates picks, plays the box animation on the button and fades the
		/// button out. Bonus picks equal the prize type when it is 1–3, else 0: from 3 picks, type
		/// 2 leaves 3-1+2 = 4 and type 0 leaves 2. Returns the box animation length plus either the
		/// wheel animation length or the 2000 count-up.
		/// </summary>
		public float PlayShowPicked(float fTime, int iWinningID) {
			_bIsButtonClickedList[iWinningID] = true;
			PhantomPickemPrize prize = _iPickemPrizes.GetNext();
			long prizeVal = prize.iPrizeValue;
			long prizeType = prize.iPrizeType;
			long bonusPick = (prizeType > 0 && prizeType < 4) ? prizeType : 0;
			_iAvailablePicks = _iAvailablePicks - 1 + (int)bonusPick;
			_sprite_RemainingPicksText.SetText(_iAvailablePicks.ToString());

			PhantomSprite sprDopachrome = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_PickBox_animation.Clone(), _sprites_Button[iWinningID].GetMidPosition(), 1f);
			float fDopaDur = sprDopachrome.GetAEComp().GetAnimationDuration(-1, -1, -1);
			sprDopachrome.QueueStartAnimation(fTime);

			_sprites_Button[iWinningID].QueueStopAnimation(fTime);
			_sprites_Button[iWinningID].QueueFade(fTime, 1f, 0f, 0f);

			_sprites_Action.Add(sprDopachrome);

			// The sound and mini wheel start at once, not on the timeline, and the flag sends
			// PlayOutro and PlayPayAndLeave down their wheel paths.
			if (prizeVal == 0) { // Wheel
				_assetMap.sample_WF_Pick_Wheel.Play();
				PhantomSprite sprMiniWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.aeComp_Pick_PickToWin_WheelAnimation, _pickemInfo.GetPickemButtonMiniWheelRect(iWinningID).Center(), 1f);
				sprMiniWheel.StartAnimation();

				_sprites_Action.Add(sprMiniWheel);
				_bBonusWheelTriggered = true;
				fDopaDur += _assetMap.aeComp_Pick_PickToWin_WheelAnimation.GetAnimationDuration(-1, -1, -1);
			}
			else { // Pick Win
				_assetMap.sample_WF_Pick_Touch.Play();
				// For example, prize 5 × total bet 40 = 200, counted up on both the tally and this
				// button's text from when the box animation ends.
				long finalWinAmount = prizeVal * _lTotalBetAmount;

				AddWinningAmountToTally(finalWinAmount, fTime + fDopaDur, _PickCountupDuration);

				PhantomSprite sprWinnings = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_WinstackSmallFontFG, _pickemInfo.GetPickemButtonTallyRect(iWinningID).Center(), 0f, string.Empty, _pickemInfo.GetPickemButtonTallyRect(iWinningID).w);
				PhantomSprite sprCredits = null;
				if (bonusPick > 0) {
					sprCredits = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_PickCreditsAndPick, _pickemInfo.GetPickemButtonCreditRect(iWinningID).Center(), 0f);
				}
				else {
					sprCredits = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_PickCredits, _pickemInfo.GetPickemButtonCreditRect(iWinningID).Center(), 0f);
				}
				_creditAccumulator_Pick.SetSprite(sprWinnings);
				_creditAccumulator_Pick.Reset();
				_creditAccumulator_Pick.Add(finalWinAmount, _PickCountupDuration, fTime + fDopaDur);
				sprWinnings.QueueFade(fTime + fDopaDur, 0f, 1f, 300f);
				sprCredits.QueueFade(fTime + fDopaDur, 0f, 1f, 300f);

				// The rack loop runs exactly as long as the count-up, then the stop sound plays.
				_sprite_PickemTimer.QueuePlaySound(fTime + fDopaDur, _assetMap.sample_WF_Pick_CreditRack, true);
				_sprite_PickemTimer.QueueStopSound(fTime + fDopaDur + _PickCountupDuration, _assetMap.sample_WF_Pick_CreditRack);
				_sprite_PickemTimer.QueuePlaySound(fTime + fDopaDur + _PickCountupDuration, _assetMap.sample_WF_Pick_CreditRackStop, false);

				_sprites_Action.Add(sprWinnings);
				_sprites_Action.Add(sprCredits);
				fDopaDur += _PickCountupDuration;
			}
			
			return fDopaDur;
		}

		/// <summary>
		/// Reveals each unpicked button in index order with the next prize; its result sprites
		/// appear at once at alpha 1, and only the glow stop and grey fade are queued at fTime.
		/// Returns a fixed 3000.
		/// </summary>
		public float PlayShowUnpicked(float fTime) {
			for (int ii = 0; ii < _iNumPickemButtons; ++ii) {
				if (_bIsButtonClickedList[ii] == false) {
					_sprites_Button[ii].QueueStopAnimation(fTime);
					_sprites_GreyButton[ii].QueueFade(fTime, 0f, 1f, 0f);

					PhantomPickemPrize prize = _iPickemPrizes.GetNext();
					long prizeVal = prize.iPrizeValue;
					long prizeType = prize.iPrizeType;
					long bonusPick = (prizeType > 0 && prizeType < 4) ? prizeType : 0;

					if (prizeVal == 0) { // Wheel
						PhantomSprite spr = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_PickGreyMiniWheel, _pickemInfo.GetPickemButtonMiniWheelRect(ii).Center(), 1f);
						_sprites_Action.Add(spr);
					}
					else { // Pick Win
						long finalWinAmount = prizeVal * _lTotalBetAmount;
						string winAmountText = HydraUtil.GetFormattedNumberStringFromPennies(finalWinAmount, true, _lBetPerLine >= 100, false, 1, _bShowAsCash);

						PhantomSprite sprWinnings = PhantomSpriteFactory.CreateFontSprite(_assetMap.font_WinstackSmallFontFG, _pickemInfo.GetPickemButtonTallyRect(ii).Center(), 1.0f, winAmountText, _pickemInfo.GetPickemButtonTallyRect(ii).w);
						PhantomSprite sprCredits = null;
						if (bonusPick > 0) {
							sprCredits = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_PickCreditsAndPick, _pickemInfo.GetPickemButtonCreditRect(ii).Center(), 1f);
						}
						else {
							sprCredits = PhantomSpriteFactory.CreateTextureSprite(_assetMap.texture_PickCredits, _pickemInfo.GetPickemButtonCreditRect(ii).Center(), 1f);
						}

						_sprites_Action.Add(sprWinnings);
						_sprites_Action.Add(sprCredits);
					}
				}
			}
			return 3e3f;
		}

		/// <summary>
		/// If the wheel was hit, everything on the pick screen fades to zero at fTime and 200 is
		/// returned. Otherwise the wipe plays, the wait loop stops, and at the wipe's midpoint the
		/// pick screen fades out as the tally screen fades in; it returns a fixed 1500 whatever the
		/// wipe length.
		/// </summary>
		public float PlayOutro(float fTime) {
			int[] tallyLayers;
			int ii;
			if (_bBonusWheelTriggered) {
				for (ii = 0; ii < _iNumPickemButtons; ++ii) {
					_sprites_Button[ii].QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
					_sprites_GreyButton[ii].QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
				}
				_sprite_Background.GetAEComp().SetLayerDisabled(6, true);
				for(ii=0;ii<_sprites_Action.Count;++ii) {
					_sprites_Action[ii].QueueFadeFromCurrent(fTime, 0.0f, 0.0f);
				}
				return 200.0f;
			}

			float fTotalFadeDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1, -1);
			float fVideoTransitionTime = fTotalFadeDuration/2f;

			_sprite_Transition.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_Transition.QueueStartAnimation(fTime);
			_sprite_PickemTimer.QueueStopSound(fTime, _assetMap.sample_WF_PickWaitLoop_01);
			_sprite_PickemTimer.QueuePlaySound(fTime, _assetMap.sample_WF_PickOutro_01);

			_sprite_Background.QueueFade(fTime+fVideoTransitionTime, 1f, 0f, 0f);
			// All tally layers are turned off, then only the one for _iBonusWheelJackpot is turned
			// on; jackpot 1 shows layer 20.
			tallyLayers = _pickemInfo.GetTallyLayerList();
			for (ii = 0; ii < tallyLayers.Length; ++ii) {
				_sprite_TallyScreen.GetAEComp().SetLayerDisabled(tallyLayers[ii], true);
			}
			_sprite_TallyScreen.GetAEComp().SetLayerDisabled(_pickemInfo.GetTallyLayerId(_iBonusWheelJackpot), false);
			_sprite_TallyScreen.QueueFade(fTime + fVideoTransitionTime, 0f, 1f, 0f);

			for (ii = 0; ii < _iNumPickemButtons; ++ii) {
				_sprites_Button[ii].QueueFadeFromCurrent(fTime + fVideoTransitionTime, 0f, 0f);
				_sprites_GreyButton[ii].QueueFadeFromCurrent(fTime + fVideoTransitionTime, 0f, 0f);
			}

			for (ii = 0; ii < _sprites_Action.Count; ++ii) {
				_sprites_Action[ii].QueueFadeFromCurrent(fTime + fVideoTransitionTime, 0f, 0f);
			}

			_sprite_TallyText.QueueFade(fTime + fVideoTransitionTime, 1f, 0f, 0f);
			_sprite_RemainingPicksText.QueueFade(fTime + fVideoTransitionTime, 1f, 0f, 0f);

			return 1500f;
		}

		/// <summary>
		/// Wheel rounds return 0 with nothing queued. Otherwise the whole win counts up on the
		/// final tally text over 3000, holds for 1500, then the wipe starts; the tally fades at its
		/// midpoint and the wipe at its end. With a 1000 wipe, 3000+1500+1000 = 5500 is returned.
		/// </summary>
		public float PlayPayAndLeave(float fTime) {
			if (_bBonusWheelTriggered) {
				return 0f;
			}

			// Pick results are dropped, so they stop being updated and drawn.
			_sprites_Action.Clear();
			_creditAccumulator_Tally.SetSprite(_sprite_FinalTallyText);
			_creditAccumulator_Tally.Reset();
			float fTallyDuration = 3e3f;

			_sprite_FinalTallyText.QueueFade(fTime, 0f, 1f, 0f);
			_creditAccumulator_Tally.Add(_lWinningAmount, fTallyDuration, fTime);

			float fAddPickTime = 1500f;

			_sprite_Transition.QueueStartAnimation(fTime + fTallyDuration + fAddPickTime);
			float fTotalFadeDuration = _sprite_Transition.GetAEComp().GetAnimationDuration(-1, -1, -1);
			float fVideoTransitionTime = fTotalFadeDuration / 2f;

			_sprite_TallyScreen.QueueFade(fTime + fTallyDuration + fAddPickTime + fVideoTransitionTime, 1f, 0f, 0f);
			_sprite_FinalTallyText.QueueFade(fTime + fTallyDuration + fAddPickTime + fVideoTransitionTime, 1f, 0f, 0f);
			_sprite_Transition.QueueFade(fTime + fTallyDuration + fAddPickTime + fTotalFadeDuration, 1f, 0f, 0f);

			return fTallyDuration + fAddPickTime + fTotalFadeDuration;
		}

		public void DeInit() {
		}

		public bool ShouldPickAgain(int iWinningID) {
			return (_iAvailablePicks > 0) ? true : false;
		}
	}
}
