/*
 * Runs the pick board of a bonus round and then carries each picked prize onto the reels, as a
 * chain of substates. Each substate's Enter method queues timed fades, moves and sounds, and its
 * Update method waits on pSprite_BonusTimer's queued actions before switching on. The order is:
 * wait for a pick, reveal the pick (repeating while picks remain), the spins intro, building the
 * overlays, and then moving one prize per move substate. The counters nTotalPicksMade,
 * nTotalPicksAllowed and nNumberOfPrizesApplied index parallel lists and dictionaries, so those
 * collections must be filled in the same prize order that they are later read in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
{
	//----------------------------------------
	// Battle Board Functions
	//----------------------------------------
	PhantomSprite GetBattleBoardRevealAnimation(BattleShipPickemPrize prize, bool log, bool showPlusOnePickGraphicWhenAppropriate)
	{
		// Types 0-3 are the basic prizes and types 4-7 are the same prizes with the extra-pick
		// layer; the switch below maps each pair to the same builder.
		long prizeValue = prize.iPrizeValue;
		bool showPlusOnePick = true;
		if(prize.iPrizeType == 1 || prize.iPrizeType == 5)
		{
			// For random wilds the number shown is the count of wild positions, not iPrizeValue;
			// for example, three positions display "3" whatever iPrizeValue holds.
			prizeValue = prize.iWildPos.prizes.Count;
		}

		if(log == true)
		{
			PhantomLog.Debug(GetLogTextForType(prize.iPrizeType, prizeValue));
		}

		// Passing false hides the extra-pick layer even for types 4-7; types 0-3 never show it in
		// any case.
		if(showPlusOnePickGraphicWhenAppropriate == false)
		{
			showPlusOnePick = false;
		}
	
		switch(prize.iPrizeType)
		{
			case 0: // Multiplier
				return SetupMultiplierRevealAnimation(prizeValue, false);
			case 1: // Random Wild
				return SetupWildsRevealAnimation(prizeValue, false);
			case 2: // Full Wild
				return SetupFullReelWildRevealAnimation(false);
			case 3: // Credit
				return SetupCreditsRevealAnimation(prizeValue, false);
			case 4: // Multiplier, 'plus 1 pick'
				return SetupMultiplierRevealAnimation(prizeValue, showPlusOnePick);
			case 5: // Random Wild, 'plus 1 pick'
				return SetupWildsRevealAnimation(prizeValue, showPlusOnePick);
			case 6: // Full Wild, 'plus 1 pick'
				return SetupFullReelWildRevealAnimation(showPlusOnePick);
			case 7: // Credit, 'plus 1 pick'
				return SetupCreditsRevealAnimation(prizeValue, showPlusOnePick);
			// Unknown types fall back to a credit reveal without the extra-pick layer, so callers
			// always get a sprite.
			default:
				// Shouldn't happen.
				return SetupCreditsRevealAnimation(prizeValue, false);
		}
	}

	string GetLogTextForType(int prizeType, long prizeValue)
	{
		// Builds the debug line for the type; an unknown type reports only its id and leaves out
		// the value.
		string prizeString = "Prize: ";
		string valueString = "Value: ";
		
		switch(prizeType)
		{
			case 0: // Multiplier
				return prizeString + "Multiplier. " + valueString + prizeValue;
			case 1: // Random Wild
				return prizeString + "Random Wilds. " + valueString + prizeValue;
			case 2: // Full Wild
				return prizeString + "Full Reel Wild. " + valueString + prizeValue;
			case 3: // Credit
				return prizeString + "Credits. " + valueString + prizeValue;
			case 4: // Multiplier, 'plus 1 pick'
				return prizeString + "Multiplier Plus 1 Pick. " + valueString + prizeValue;
			case 5: // Random Wild, 'plus 1 pick'
				return (prizeString + "Random Wild Plus 1 Picks. " + valueString + prizeValue);
			case 6: // Full Wild, 'plus 1 pick'
				return (prizeString + "Full Reel Wild Plus 1 Pick. " + valueString + prizeValue);
			case 7: // Credit, 'plus 1 pick'
				return (prizeString + "Credits Plus 1 Pick. " + valueString + prizeValue);
			default:
				return ("Other??????? Prize ID = " + prizeType);
		}
	}

	/// <summary>
	/// Layer 5 of the cloned credit comp becomes a font sprite holding the value, and layer 8 is
	/// the extra-pick layer, disabled unless plusOnePick is set.
	/// </summary>
	PhantomSprite SetupCreditsRevealAnimation(long value, bool plusOnePick)
	{
		// Get the Ae Comp
		AnimatingAEComposition modifiableReveal = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_CreditAward_AECompData.Clone();

		// Replace the value layer with a phantom sprite
		PhantomSprite creditValueText = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BCR.pFont_PickCreditFont);
		// Limits the text to the width of coord rect 22 so that long credit values fit inside the
		// tile.
		creditValueText.SetDrawWithinWidth(pAssetMap_BCR.pCoords.GetRect(22).w);
		creditValueText.SetText(value.ToString());
		
		modifiableReveal.ReplaceLayerWithPhantomSprite(5, creditValueText);

		// To adjust for plusonepick, change the bool to true or false
		modifiableReveal.GetLayer(8).SetDisabled(!plusOnePick);
		PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(modifiableReveal);
		return sprite;
	}

	/// <summary>
	/// Picks the multiplier artwork by index value - 1, so a value of 2 uses texture 1. A value of
	/// 0 would give index -1.
	/// </summary>
	PhantomSprite SetupMultiplierRevealAnimation(long value, bool plusOnePick)
	{
		// Get the Ae Comp
		AnimatingAEComposition modifiableReveal = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_MultiplierAward_AECompData.Clone();
		
		// Replace the value layer with a phantom sprite
		PhantomSprite multiplierTexture = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickPlusTexture((int)(value - 1)));
		modifiableReveal.ReplaceLayerWithPhantomSprite(5, multiplierTexture);

		// To adjust for plusonepick, change the bool to true or false
		modifiableReveal.GetLayer(8).SetDisabled(!plusOnePick);
		PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(modifiableReveal);
		return sprite;
	}
	
	
	/// <summary>
	/// The wild comp uses different layer slots from the credit and multiplier comps: the value
	/// goes in layer 6 and the extra-pick layer is 9.
	/// </summary>
	PhantomSprite SetupWildsRevealAnimation(long value, bool plusOnePick)
	{
		// Get the Ae Comp
		AnimatingAEComposition modifiableReveal = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_WildAward_AECompData.Clone();
		
		// Replace the value layer with a phantom sprite
		PhantomSprite wildValueText = PhantomSpriteFactory.CreateFontSprite(pAssetMap_BCR.pFont_PickWildFont);

		wildValueText.SetText(value.ToString());
		// Sets the text fully visible so it shows as soon as the comp layer is drawn.
		wildValueText.SetFadeLevel(1f);

		modifiableReveal.ReplaceLayerWithPhantomSprite(6, wildValueText);

		// To adjust for plusonepick, change the bool to true or false
		modifiableReveal.GetLayer(9).SetDisabled(!plusOnePick);
		PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(modifiableReveal);
		return sprite;
	}
	
	
	/// <summary>
	/// A full-reel wild carries no number, so only the extra-pick layer (9) is changed.
	/// </summary>
	PhantomSprite SetupFullReelWildRevealAnimation(bool plusOnePick)
	{
		// Get the Ae Comp
		AnimatingAEComposition modifiableReveal = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_FullWildAward_AECompData.Clone();
		
		// To adjust for plusonepick, change the bool to true or false
		modifiableReveal.GetLayer(9).SetDisabled(!plusOnePick);
		PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(modifiableReveal);
		return sprite;
	}

	/// <summary>
	/// Per-frame update for the whole bonus; it just delegates to UpdateMyBonuses.
	/// </summary>
	void UpdateBattleBoardBonus()
	{
		UpdateMyBonuses();
	}

	void EnterBattleBoardWaitForPickSubstate(float startTime)
	{
		
	}

	/// <summary>
	/// With insta spins the next button is clicked automatically, using nTotalPicksMade as the
	/// button index, so picks go through the buttons in order 0, 1, 2 and so on without waiting for
	/// input.
	/// </summary>
	void UpdateBattleBoardWaitForPickSubstate()
	{
		if(bInstaSpinsEnabled == true)
		{
			ButtonEvent eventData = new ButtonEvent();
			eventData.eventID = nTotalPicksMade;
			pList_BattleBoardButtons[nTotalPicksMade].onClickEventHandler(eventData);
		}
	}

	void ExitBattleBoardWaitForPickSubstate(float startTime)
	{
		
	}

	/// <summary>
	/// Reveals the picked tile. A playing reveal fades in over the tile and fades out at the end of
	/// its animation. A static end-frame copy fades in 500 ms later on the board background. Two
	/// more end-frame copies are handed to AttachSelectedTile. The method then handles an extra
	/// pick, if any, and chooses the next substate.
	/// </summary>
	void EnterBattleBoardRevealPickSubstate(float startTime)
	{
		int prizeId = selectedPrize.iPrizeType;
		// Reveal positions follow the button coords from coord 22 onward; for example, button 3
		// uses coord 25.
		int revealAnimSpot = nSelectedButtonId + 22;

		PhantomSprite animation = GetBattleBoardRevealAnimation(selectedPrize, true, true);
		
		// Turn off lighting on background
		animation.GetAEComp().SetLayerDisabled(pDict_BattleBoardPrizeIdToGreyWindowLayerId[prizeId], true);
		
		// Keeping the reveal in a per-type list lets EnterBattleBoardSpinsEnterSubstate fade out
		// any reveal that is still visible.
		pDict_BattleBoardTileTypeToRevealAnimations[prizeId].Add(animation);
		animation.SetMidPosition(pAssetMap_BCR.pCoords.GetMidPoint(revealAnimSpot));
		animation.QueueFade(startTime, 0, 1);
		animation.QueueStartAnimation(startTime);

		// Queue the fade when the anim is over
		float animDuration = animation.GetAnimatingComposition().GetAnimationDuration();
		// The fade-out and stop land exactly at the end of the animation, so the playing reveal
		// vanishes once the static copy has taken over.
		animation.QueueFade(startTime + animDuration, 1, 0);
		animation.QueueStopAnimation(startTime + animDuration);

		// Setup the static one that will be attached to the background
		PhantomSprite attachedGraphic = GetBattleBoardRevealAnimation(selectedPrize, false, true);
		// Start and end frame are both set to the per-type final frame, so this copy shows only
		// the finished reveal image.
		attachedGraphic.GetAEComp().SetStartFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prizeId]);
		attachedGraphic.GetAEComp().SetEndFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prizeId]);
		attachedGraphic.GetAEComp().SetLayerDisabled(pDict_BattleBoardPrizeIdToGreyWindowLayerId[prizeId], true);
		attachedGraphic.QueueFade(startTime + 500, 0, 1);
		attachedGraphic.QueueStartAnimation(startTime + 500);
		
		// Each button has its own background layer, which this static copy replaces, so the
		// revealed prize stays on the board.
		pSprite_BattleBoardBackground.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardBackgroundAttachLayers[nSelectedButtonId], attachedGraphic);

		// Setup the modifiable underlay
		PhantomSprite modifiableSelectedTile = GetBattleBoardRevealAnimation(selectedPrize, false, false);
		modifiableSelectedTile.GetAEComp().SetStartFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prizeId]);
		modifiableSelectedTile.GetAEComp().SetEndFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prizeId]);
		modifiableSelectedTile.GetAEComp().SetLayerDisabled(pDict_BattleBoardPrizeIdToGreyWindowLayerId[prizeId], true);
		modifiableSelectedTile.QueueFade(startTime + 500, 0, 1);
		modifiableSelectedTile.QueueStartAnimation(startTime + 500);
		
		// Setup the moving one
		PhantomSprite selectedTile = GetBattleBoardRevealAnimation(selectedPrize, false, false);
		selectedTile.GetAEComp().SetStartFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prizeId]);
		selectedTile.GetAEComp().SetEndFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prizeId]);
		selectedTile.QueueFade(startTime + 500, 0, 1);
		selectedTile.QueueStartAnimation(startTime + 500);
		
		AttachSelectedTile(modifiableSelectedTile, selectedTile, startTime);
		
		// Incremented before the end-of-picks check below, so that check counts this pick.
		nTotalPicksMade ++;

		// Play the sample
		int sampleType = pDict_BattleBoardTileTypeToClickSoundId[prizeId];
		PhantomSample[] samples = pDict_BattleBoardSoundIdToPhantomSamples[sampleType];
		// The sample array is indexed by how many tiles of this prize type have been selected, so
		// repeated picks of one type can play different clips.
		int numberOfSamples = pDict_BattleBoardTileTypeToNumberOfTilesSelected[prizeId];
		pSprite_Sounds.QueuePlaySound(startTime, samples[numberOfSamples]);

		if(pList_BattleBoardPrizeIdsThatShowPlusOnePick.Contains(prizeId))
		{
			SetBattleBoardButtonsDisabled();
			
			// Each extra pick uses the next explosion particle, chosen by nPlusOnePicksSelected,
			// which is incremented further down.
			pList_BattleBoardPicksRemainExplosionParticle[nPlusOnePicksSelected].SetMidPosition(pAssetMap_BCR.pCoords.GetMidPoint(58));
			
			// The extra-pick graphic starts only after the reveal animation has finished.
			startTime += animDuration; //the earlier timing
			pSprite_PickPlusOneTexture.SetMidPosition(pAssetMap_BCR.pCoords.GetMidPoint(revealAnimSpot));
			pSprite_PickPlusOneTexture.QueueFade(startTime, 0, 1);
			pSprite_PickPlusOneTexture.QueueMove(startTime, pAssetMap_BCR.pCoords.GetMidPoint(58), 500);
			startTime += 250;
			// These two steps add 500 ms in total, matching the 500 ms move to coord 58, so the
			// explosion starts and the graphic fades out just as it arrives.
			startTime += 250;
			pList_BattleBoardPicksRemainExplosionParticle[nPlusOnePicksSelected].QueueStartAnimation(startTime);
			pSprite_PickPlusOneTexture.QueueFade(startTime, 1, 0);
			pList_BattleBoardPicksRemainExplosionParticle[nPlusOnePicksSelected].QueueKillParticles(startTime + 2000);
			   
			if( bInstaSpinsEnabled == false )
			{
				// The count text is refreshed about 1000 ms after the reveal finishes; with insta
				// spins it updates at once.
				HydraTime.StartTimer(animDuration + 1000, false, -1, SetPicksRemainingText);
			}
			else
			{
				SetPicksRemainingText();
			}

			// Raising the allowed count before the check below means an extra pick on the last
			// pick keeps the round open. For example, with 3 allowed and an extra pick found on
			// the third pick, made becomes 3 and allowed becomes 4, so the code returns to waiting
			// for a pick.
			nTotalPicksAllowed ++;
			nPlusOnePicksSelected ++;
			nTotalPicksRemaining++;
		}

		// Records the order of the revealed prize types.
		pList_BattleBoardOrderOfSelectedPrizes.Add(prizeId);
		
		// All picks used: buttons are locked, the unselected tiles are revealed after 500 ms
		// (without insta spins), and the spins intro follows.
		if(nTotalPicksMade == nTotalPicksAllowed)
		{
			SetBattleBoardButtonsDisabled();

			if( bInstaSpinsEnabled == false )
			{
				HydraTime.StartTimer(500, false, -1, RevealUnselectedPicks);
			}
			startTime += animation.GetAnimatingComposition().GetAnimationDuration();
			nNextSubstate = (int)Math.eSixPickSubstates.BattleBoardSpinsEnterSubstate;
		}
		else
		{
			nNextSubstate = (int)Math.eSixPickSubstates.BattleBoardWaitForPickSubstate;
		}

		if( bInstaSpinsEnabled == false )
		{
			// The dummy action holds UpdateBattleBoardRevealPickSubstate until startTime; with
			// insta spins nothing is queued here.
			pSprite_BonusTimer.QueueDummyAction(startTime, 1f);
		}
	}

	/// <summary>
	/// Enables layer 13 of the pick intro comp.
	/// </summary>
	void EnablePickExplosionLayerOnPickIntroAEComp()
	{
		// For skip 2"
		pSprite_BattleBoard_PickIntro.GetAEComp().SetLayerDisabled(13 , false);
	}

	void UpdateBattleBoardRevealPickSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete() == true)
		{
			// Picks remain, so the code returns to the waiting substate;
			// SetBattleBoardButtonsEnabled is called with false.
			if(nNextSubstate == (int)Math.eSixPickSubstates.BattleBoardWaitForPickSubstate) // then we're performing the 'Pick Remains' handling
			{
				bool enableClickable = false;
				SetBattleBoardButtonsEnabled(enableClickable);
			}

			//Udpate the text incase we just discovered a 'plus one'
			pSprite_BattleBoardPicksRemainingFont.SetText( nTotalPicksRemaining.ToString() );

			// The count text is refreshed above before switching, so a count raised by an extra
			// pick is shown.
			SwitchToSubstate(nNextSubstate);
		}
	}

	void ExitBattleBoardRevealPickSubstate(float startTime)
	{
		
	}
	
	// For Skip 1 Pick Remaining explosion transition
	void SetPicksRemainingText()
	{
		pSprite_BattleBoardPicksRemainingFont.SetText( nTotalPicksRemaining.ToString() );
	}
	
	/// <summary>
	/// After a 1000 ms linger, this swaps the pick intro for the intro sprite keyed by the number
	/// of picks made and hides leftover reveals. The spin music fades in 1400 ms later, and the
	/// timer waits until then.
	/// </summary>
	void EnterBattleBoardSpinsEnterSubstate(float startTime)
	{
		// 1400 is the fly in outro time for the pick/menu group
		// 1000 is the lingering time
		startTime += 1000;

		pSprite_BattleBoard_PickIntro.QueueFade(startTime, 1, 0);
		pSprite_BattleBoard_PickIntro.QueueStopAnimation(startTime);

		pDict_BattleBoardNumberOfPicksToEnterSprite[nTotalPicksMade].QueueFade(startTime, 0, 1);
		pDict_BattleBoardNumberOfPicksToEnterSprite[nTotalPicksMade].QueueStartAnimation(startTime);

		foreach(int prizeId in pDict_BattleBoardTileTypeToRevealAnimations.Keys)
		{
			foreach(PhantomSprite reveal in pDict_BattleBoardTileTypeToRevealAnimations[prizeId])
			{
				// Reveals that already faded out at the end of their animation are skipped; only
				// ones still visible get a fade-out queued.
				if(reveal.GetFadeLevel() > 0)
				{
					reveal.QueueFade(startTime, 1, 0);
					reveal.QueueStopAnimation(startTime);
				}
			}
		}
		
		pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_BCR.pSample_BATTLEBOARD_SPIN_INTRO);

		// Board music stops at the same moment the spins intro sound starts.
		pSprite_Sounds.QueueStopSound(startTime, pAssetMap_BCR.pSample_BATTLEBOARD_MUSIC);

		startTime += 1400;

		pSprite_Sounds.QueueFadeInSound(startTime, 10, pAssetMap_BCR.pSample_BATTLEBOARD_SPIN_MUSIC, true, 100);
		
		if( bInstaSpinsEnabled == false )
		{
			pSprite_BonusTimer.QueueDummyAction(startTime, 1f);
		}
	}

	void UpdateBattleBoardSpinsEnterSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete() == true)
		{
			// Moves on once the intro and music timing queued in Enter has run.
			SwitchToSubstate((int)Math.eSixPickSubstates.BattleBoardApplyEnhancementsInitSubstate);
		}
	}

	void ExitBattleBoardSpinsEnterSubstate(float startTime)
	{
		
	}

	/// <summary>
	/// Clears the per-round overlay collections and then builds one overlay and one main and one
	/// colossal texture list for each pick, in prize order. Entry i of
	/// pList_BattleBoardSpinExitsOverlays, pList_BattleBoardMainReelTextureLists and
	/// pList_BattleBoardColossalReelTextureLists therefore all belong to prize i.
	/// </summary>
	void EnterBattleBoardApplyEnhancementsInitSubstate(float startTime)
	{
		// get all of the overlays
		pDict_BattleBoardReelIdToRowsCoveredByRandomWilds.Clear();
		pList_BattleBoardFullReelsCoveredByWild.Clear();
		pDict_BattleBoardReelIdToFullReelWildOverlays.Clear();
		pDict_BattleBoardReelIdToRandomWildOverlays.Clear();
		pList_BattleBoardMainReelTextureLists.Clear();
		pList_BattleBoardColossalReelTextureLists.Clear();
		
		// Award box coords depend on how many picks were made, and the builders below read them by
		// prize index, so this must be set before the loop.
		pList_BattleBoardPrizeAwardCoordsToUse = pDict_BattleBoardNumberOfPrizesToPrizeAwardCoords[nTotalPicksMade];
		
		// The intro sprite for this pick count gives way to its exit counterpart at startTime.
		pDict_BattleBoardNumberOfPicksToEnterSprite[nTotalPicksMade].QueueFade(startTime, 1, 0);
		pDict_BattleBoardNumberOfPicksToEnterSprite[nTotalPicksMade].QueueStopAnimation(startTime);
		pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].QueueFade(startTime, 0, 1);
		pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].QueueStartAnimation(startTime);

		for(int i = 0; i < nTotalPicksMade; ++i)
		{
			BattleShipPickemPrize prize = GetNextMathPrize();
			// Types 1 and 5 are random wilds, 2 and 6 are full-reel wilds, and every other type is
			// handled as credit or multiplier.
			if(prize.iPrizeType == 1 || prize.iPrizeType == 5)
			{
				GetRandomWildTextures(prize , i);
			}
			else if(prize.iPrizeType == 2 || prize.iPrizeType == 6)
			{
				GetFullWildTextures(prize , i);
			}
			else
			{
				GetCreditOrMultiplierAEComp(prize , i);
			}
		}
		
		// Reset the list of wilds
		prizeListFromMath.Reset();
		
		// Holds UpdateBattleBoardApplyEnhancementsInitSubstate until startTime unless insta spins
		// are on.
		if( bInstaSpinsEnabled == false )
		{
			pSprite_BonusTimer.QueueDummyAction(startTime, 1f);
		}
	}

	/// <summary>
	/// For each wild position, the row is recorded under its reel and a hidden wild sprite is made.
	/// Reels below 5 go to the main list and the rest to the colossal list.
	/// </summary>
	void GetRandomWildTextures(BattleShipPickemPrize prize , int prizeIndex)
	{
		PhantomPrizeList<TypedSymbolPosition> wildPrizes = prize.iWildPos;
		List<PhantomSprite> mainReelSpriteList = new List<PhantomSprite>();
		List<PhantomSprite> colossalReelSpriteList = new List<PhantomSprite>();
		HydraReelSet baseReelSet = GetBaseReelset();
		
		for(int j = 0; j < wildPrizes.prizes.Count; ++j)
		{
			// GetNext walks an internal cursor, so positions are read in list order.
			TypedSymbolPosition symbolPosition = wildPrizes.GetNext();
			
			if(pDict_BattleBoardReelIdToRowsCoveredByRandomWilds.ContainsKey(symbolPosition.reel) == true)
			{
				pDict_BattleBoardReelIdToRowsCoveredByRandomWilds[symbolPosition.reel].Add(symbolPosition.row);
			}
			else
			{
				List<int> rows = new List<int>();
				rows.Add(symbolPosition.row);
				
				pDict_BattleBoardReelIdToRowsCoveredByRandomWilds.Add(symbolPosition.reel, rows);
			}
			
			// Create Texture
			if(symbolPosition.reel < 5)
			{
				// The sprite's index in its own list equals the number of earlier positions on the
				// same reel set. For example, positions on reels 2, 6 and 3 give main sprites 0
				// and 1 (reels 2 and 3) and colossal sprite 0 (reel 6).
				mainReelSpriteList.Add(GetWildTextureSprite(pAssetMap_BCR.pTexture_BattleBoard_WILD_MAIN, mainReelSpriteList.Count , prizeIndex , symbolPosition , baseReelSet , pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale[nTotalPicksMade] , pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale[nTotalPicksMade]));
			}
			else
			{
				colossalReelSpriteList.Add(GetWildTextureSprite(pAssetMap_BCR.pTexture_BattleBoard_WILD_COLOSSAL, colossalReelSpriteList.Count , prizeIndex , symbolPosition , baseReelSet , pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale[nTotalPicksMade] , pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale[nTotalPicksMade]));
			}
		}
		// pList_BattleBoardPrizeAwardCoordsToUse should be existing at this point. That's available.
		wildPrizes.Reset(); 
		// Rewinding the cursor above lets MoveRandomWilds walk the same positions in the same
		// order, so its per-set counters pick the matching sprites.
		pList_BattleBoardSpinExitsOverlays.Add(CreateEnhancementOverlayAnimation(prize , prizeIndex));
		pList_BattleBoardMainReelTextureLists.Add(mainReelSpriteList);
		pList_BattleBoardColossalReelTextureLists.Add(colossalReelSpriteList);
	}

	/// <summary>
	/// The wild starts hidden, in the prize's award box, at the pick-count scale. MoveRandomWilds
	/// later fades it in, flies it to its symbol and scales it to 1.
	/// </summary>
	PhantomSprite GetWildTextureSprite(PhantomTexture texture , int textureListCount , int prizeId , TypedSymbolPosition pos , HydraReelSet pSet , float xScale , float yScale)
	{
		PhantomSprite textureSprite = new PhantomSprite();
		textureSprite.CreateFromPhantomTexture(texture);
		// prizeId here is the prize index used for the award box coords.
		textureSprite.SetMidPosition(pAssetMap_BCR.pCoords.GetMidPoint(pList_BattleBoardPrizeAwardCoordsToUse[prizeId]));
		textureSprite.SetXScale(xScale);
		textureSprite.SetYScale(yScale);
		textureSprite.SetFadeLevel(0);

		int reelId = pos.reel;
		
		// Adds the sprite to the overlay list for its reel, creating the list on the first wild
		// for that reel.
		if(pDict_BattleBoardReelIdToRandomWildOverlays.ContainsKey(reelId) == true)
		{
			pDict_BattleBoardReelIdToRandomWildOverlays[reelId].Add(textureSprite);
		}
		else
		{
			List<PhantomSprite> overlays = new List<PhantomSprite>();
			overlays.Add(textureSprite);
			
			pDict_BattleBoardReelIdToRandomWildOverlays.Add(reelId, overlays);
		}

		return textureSprite;
	}

	/// <summary>
	/// The reel comes from the first wild position only. A main reel gets 4 sprites and a colossal
	/// reel 12, all on one list, while the other set's list stays empty. MoveFullReelWilds uses the
	/// empty list to tell which set the prize belongs to.
	/// </summary>
	void GetFullWildTextures(BattleShipPickemPrize prize , int prizeIndex)
	{
		int reelId = prize.iWildPos.prizes[0].reel;
		List<PhantomSprite> mainReelSpriteList = new List<PhantomSprite>();
		List<PhantomSprite> colossalReelSpriteList = new List<PhantomSprite>();
		int textureLimit;
		
		if(reelId < 5)
		{
			textureLimit = 4;
		}
		else
		{
			textureLimit = 12;
		}

		pList_BattleBoardFullReelsCoveredByWild.Add(reelId);
		for(int j = 0; j < textureLimit; ++j)
		{
			// Create Texture
			if(reelId < 5)
			{
				mainReelSpriteList.Add(GetSingleFullReelWildTextureSprite(pAssetMap_BCR.pTexture_BattleBoard_FULL_WILD_MAIN, mainReelSpriteList.Count , prizeIndex , reelId , pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale[nTotalPicksMade] , pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale[nTotalPicksMade]));
			}
			else
			{
				colossalReelSpriteList.Add(GetSingleFullReelWildTextureSprite(pAssetMap_BCR.pTexture_BattleBoard_FULL_WILD_COLOSSAL, colossalReelSpriteList.Count , prizeIndex , reelId , pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale[nTotalPicksMade] , pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale[nTotalPicksMade]));
			}
		}
		// pList_BattleBoardPrizeAwardCoordsToUse should be existing at this point. That's available.
		pList_BattleBoardSpinExitsOverlays.Add(CreateEnhancementOverlayAnimation(prize , prizeIndex));
		pList_BattleBoardMainReelTextureLists.Add(mainReelSpriteList);
		pList_BattleBoardColossalReelTextureLists.Add(colossalReelSpriteList);
	}

	/// <summary>
	/// Only the first sprite in the list starts in the award box at the award scale. The rest are
	/// placed directly at the reel centre and MoveFullReelWilds neither moves nor fades them.
	/// </summary>
	PhantomSprite GetSingleFullReelWildTextureSprite(PhantomTexture texture , int textureListCount , int prizeId , int reelId , float xScale , float yScale)
	{
		PhantomSprite textureSprite = new PhantomSprite();
		textureSprite.CreateFromPhantomTexture(texture);
		textureSprite.SetFadeLevel(0);
		
		PhantomRect reelRect;
		if(reelId < 5)
		{
			reelRect = GetReelRectForNormalSet(reelId);
		}
		else
		{
			reelRect = GetReelRectForColossalSet(reelId);
		}

		if(textureListCount == 0) // fly the first one in
		{
			textureSprite.SetMidPosition(pAssetMap_BCR.pCoords.GetMidPoint(pList_BattleBoardPrizeAwardCoordsToUse[prizeId]));
			textureSprite.SetXScale(xScale);
			textureSprite.SetYScale(yScale);
		}
		else
		{
			// Later sprites keep their default scale and sit at the reel rect centre from the
			// start.
			textureSprite.SetMidPosition(reelRect.Center());
		}
		
		if(pDict_BattleBoardReelIdToFullReelWildOverlays.ContainsKey(reelId) == true)
		{
			pDict_BattleBoardReelIdToFullReelWildOverlays[reelId].Add(textureSprite);
		}
		else
		{
			List<PhantomSprite> overlays = new List<PhantomSprite>();
			overlays.Add(textureSprite);
			
			pDict_BattleBoardReelIdToFullReelWildOverlays.Add(reelId, overlays);
		}
		return textureSprite;
	}

	/// <summary>
	/// Credits and multipliers have no reel sprites. The same empty list is added to both texture
	/// lists so that indexes stay aligned with pList_BattleBoardSpinExitsOverlays.
	/// </summary>
	void GetCreditOrMultiplierAEComp(BattleShipPickemPrize prize , int prizeIndex)
	{
		pList_BattleBoardSpinExitsOverlays.Add(CreateEnhancementOverlayAnimation(prize , prizeIndex));
		
		List<PhantomSprite> sprites = new List<PhantomSprite>();
		pList_BattleBoardMainReelTextureLists.Add(sprites);
		pList_BattleBoardColossalReelTextureLists.Add(sprites);
	}

	/// <summary>
	/// Builds a frozen, visible end-frame copy of the prize tile, without its grey window layer,
	/// placed in award box prizeIndex and scaled for the pick count.
	/// </summary>
	PhantomSprite CreateEnhancementOverlayAnimation(BattleShipPickemPrize prize , int prizeIndex)
	{
		PhantomSprite modAnimation = GetBattleBoardRevealAnimation(prize, false, false);
		modAnimation.GetAEComp().SetLayerDisabled(pDict_BattleBoardPrizeIdToGreyWindowLayerId[prize.iPrizeType], true);
		modAnimation.GetAEComp().SetStartFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prize.iPrizeType]);
		modAnimation.GetAEComp().SetEndFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[prize.iPrizeType]);
		modAnimation.SetMidPosition(pAssetMap_BCR.pCoords.GetMidPoint(pList_BattleBoardPrizeAwardCoordsToUse[prizeIndex]));
		modAnimation.SetXScale(pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues[nTotalPicksMade]);
		modAnimation.SetYScale(pDict_BattleBoardNumberOfPrizesSelectedToEnhancementBoxScaleValues[nTotalPicksMade]);
		modAnimation.SetFadeLevel(1f);
		modAnimation.StartAnimation();

		return modAnimation;
	}

	void UpdateBattleBoardApplyEnhancementsInitSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete() == true)
		{
			// Moves on once the exit sprite timing queued in Enter has run.
			SwitchToSubstate((int)Math.eSixPickSubstates.BattleBoardApplyEnhancementsMoveSubstate);
		}
	}

	void ExitBattleBoardApplyEnhancementsInitSubstate(float startTime)
	{
		
	}

	/// <summary>
	/// Takes the next prize and queues its move to the reels. Each mover sets fPrizeMovingDelay to
	/// the length of its animation, so the timer waits that long before the next substate.
	/// </summary>
	void EnterBattleBoardApplyEnhancementsMoveSubstate(float startTime)
	{
		pCurrentEnhancementBeingApplied = GetNextMathPrize();
		int prizeResult = pCurrentEnhancementBeingApplied.iPrizeType;
		HydraReelSet baseReelSet = GetBaseReelset();
		// Reset so a mover that queues nothing, such as the wild movers under insta spins, leaves
		// the delay at 0.
		fPrizeMovingDelay = 0f;
		
		if(prizeResult == 1 || prizeResult == 5)
		{
			MoveRandomWilds(startTime, baseReelSet);
		}
		else if(prizeResult == 2 || prizeResult == 6)
		{
			MoveFullReelWilds(startTime);
		}
		else if(prizeResult == 0 || prizeResult == 4)
		{
			MoveMultiplier(startTime);
		}
		else // credit
		{
			MoveCredits(startTime);
		}
		startTime += fPrizeMovingDelay;

		if( bInstaSpinsEnabled == false )
		{
			pSprite_BonusTimer.QueueDummyAction(startTime, 1f);
		}
	}

	/// <summary>
	/// The wild sprites fade in at fTime. After 50 ms each one flies over 500 ms to its symbol
	/// centre on the base reel set while its scale goes from the award scale to 1, and the award
	/// box overlay fades out.
	/// </summary>
	void MoveRandomWilds(float fTime, HydraReelSet pSet)
	{
		int currentMainReelWildSprite = 0;
		int currentColossalReelWildSprite = 0;

		if(bInstaSpinsEnabled == false)
		{
			for(int i = 0; i < pCurrentEnhancementBeingApplied.iWildPos.prizes.Count; ++i)
			{
				// The cursor was rewound in GetRandomWildTextures, so positions come back in the
				// order the sprites were made, and the two counters below match them up.
				TypedSymbolPosition pos = pCurrentEnhancementBeingApplied.iWildPos.GetNext();

				pList_BattleBoardSpinExitsOverlays[nNumberOfPrizesApplied].QueueFade(fTime, 1, 0);

				// Appear the right number of wild symbols
				if(pos.reel < 5)
				{
					pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][currentMainReelWildSprite].QueueFade(fTime , 0 , 1);
					pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][currentMainReelWildSprite].QueueMove(fTime + 50, pSet.GetSymbolMidPosition(pos.reel, pos.row) , 500);
					pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][currentMainReelWildSprite].QueueXScale(fTime + 50, pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale[nTotalPicksMade], 1f, 500);
					pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][currentMainReelWildSprite].QueueYScale(fTime + 50, pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale[nTotalPicksMade], 1f, 500);
					currentMainReelWildSprite++;
				}
				else
				{
					pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][currentColossalReelWildSprite].QueueFade(fTime , 0 , 1);
					pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][currentColossalReelWildSprite].QueueMove(fTime + 50, pSet.GetSymbolMidPosition(pos.reel, pos.row) , 500);
					pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][currentColossalReelWildSprite].QueueXScale(fTime + 50, pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale[nTotalPicksMade], 1f, 500);
					pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][currentColossalReelWildSprite].QueueYScale(fTime + 50, pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale[nTotalPicksMade], 1f, 500);
					currentColossalReelWildSprite++;
				}
			}

			fTime += 50;

			// Prize index modulo 2 alternates between two transfer sounds for even and odd prizes.
			pSprite_Sounds.QueuePlaySound(fTime , pAssetMap_BCR.GetBattleBoardWildTransferSound(nNumberOfPrizesApplied % 2));
			
			fTime += 500;

			pSprite_Sounds.QueuePlaySound(fTime , pAssetMap_BCR.pSample_BATTLEBOARD_DISTRIBUTE_SINGLETON_WILD);
			// 50 ms lead-in plus the 500 ms flight.
			fPrizeMovingDelay = 550;
		}
	}
	
	/// <summary>
	/// Only sprite 0 of the full-reel list is faded in and flown from the award box to the reel
	/// centre. Which texture list is non-empty decides between the main and colossal scale tables.
	/// </summary>
	void MoveFullReelWilds(float fTime)
	{
		int reelId = pCurrentEnhancementBeingApplied.iWildPos.prizes[0].reel;

		PhantomRect reelRect;
		if(reelId < 5)
		{
			reelRect = GetReelRectForNormalSet(reelId);
		}
		else
		{
			reelRect = GetReelRectForColossalSet(reelId);
		}

		if(bInstaSpinsEnabled == false)
		{
			pList_BattleBoardSpinExitsOverlays[nNumberOfPrizesApplied].QueueFade(fTime, 1, 0);
			
			// Apply the wilds
			if(pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied].Count > 0) // is normal set
			{
				pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][0].QueueFade(fTime , 0 , 1);
				fTime += 50;
				pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][0].QueueMove(fTime, reelRect.Center() , 500);
				pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][0].QueueXScale(fTime, pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolXScale[nTotalPicksMade], 1f, 500);
				pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied][0].QueueYScale(fTime, pDict_BattleBoardNumberOfPrizesSelectedToMainReelsSymbolYScale[nTotalPicksMade], 1f, 500);
			}
			// Apply the wilds
			else if(pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied].Count > 0)  // is colossal set
			{
				pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][0].QueueFade(fTime , 0 , 1);
				fTime += 50;
				pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][0].QueueMove(fTime, reelRect.Center() , 500);
				pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][0].QueueXScale(fTime, pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolXScale[nTotalPicksMade], 1f, 500);
				pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied][0].QueueYScale(fTime, pDict_BattleBoardNumberOfPrizesSelectedToColossalReelsSymbolYScale[nTotalPicksMade], 1f, 500);
			}
			pSprite_Sounds.QueuePlaySound(fTime , pAssetMap_BCR.GetBattleBoardWildTransferSound(nNumberOfPrizesApplied % 2));
			// Matches the 50 ms lead-in plus the 500 ms move, as for random wilds.
			fPrizeMovingDelay = 550;
		}
	}
	
	/// <summary>
	/// The multiplier box flies to coord 57 over 500 ms and then fades out, and its value is added
	/// to nTotalMultiplier.
	/// </summary>
	void MoveMultiplier(float fTime)
	{
		pList_BattleBoardSpinExitsOverlays[nNumberOfPrizesApplied].QueueMove(fTime, pAssetMap_BCR.pCoords.GetMidPoint(57), 500);
		pList_BattleBoardSpinExitsOverlays[nNumberOfPrizesApplied].QueueFade(fTime + 500, 1, 0);
		fPrizeMovingDelay = 500;
		
		bMultiplierWasAdded = true;
		// Multipliers add up rather than multiply: picking 2 and then 3 gives a total of 5 on top
		// of the starting value.
		nTotalMultiplier += (int)pCurrentEnhancementBeingApplied.iPrizeValue;

		// Give player their bonus credits
		if(lBattleBoardCreditWinAmountAppliedSoFar > 0)
		{
			// Keeps the previous total so that only the difference is counted up.
			long winAmountAdded = lBattleBoardTotalCreditWinAmount;

			// Borrow winAmountAdded as the old win. Then multiply bonus by multiplier to get new win.
			lBattleBoardTotalCreditWinAmount = lBattleBoardCreditWinAmountAppliedSoFar * nTotalMultiplier;
			if( bInstaSpinsEnabled == false )
			{
				(pSlotCelebrationManager as BattleshipColossalReelsCelebrationsHD).DoPrePayCountup(lBattleBoardTotalCreditWinAmount - winAmountAdded, 1, PhantomUtil.PhantomGetTimeMS(), true);
				// Fires 510 ms later, just after the 500 ms move queued above.
				HydraTime.StartTimer(510, false, -1, IncrementBankRoll);
			}
		}
	}
}
}
