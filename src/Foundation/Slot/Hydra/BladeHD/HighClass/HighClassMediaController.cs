//	HighClass
//	RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.HighClass
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// Drives the graphics and sounds of a six-card pick bonus for a caller that uses the
	/// IPickemBonusMediaController methods: EnablePickemUI fades the cards in and resets their
	/// positions, PlayShowPicked reacts to the chosen card, and PlayShowUnpicked and PlayOutro
	/// report wait time and clear state. Cards 0 to 4 are direct picks: the game type is the card
	/// index and the free-spin count comes from the math model. Card 5 asks the math model for a
	/// random game type and count, then plays two timed shuffle sequences that highlight cards
	/// before settling on that result. Nearly every effect is queued on a sprite with an absolute
	/// timestamp from PhantomGetTimeMS, so Update must run every frame for anything to advance.
	/// Draw paints from back to front, and GetGameTypeAndFS hands the outcome to the caller.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class HighClassMediaController : IPickemBonusMediaController
	{
		/// <summary>
		/// Shuffled orders of the randomize sample indexes, one list per shuffle sequence;
		/// ButtonPicks rebuilds both on each random pick and StartRandomPicAnimations reads them by
		/// step number.
		/// </summary>
		private List<int> iSampleRandomPick_1 = new List<int>();
		private List<int> iSampleRandomPick_2 = new List<int>();
		/// <summary>
		/// Rect ids passed to coordLoader.GetRect for each card's free-spin-count sprite position;
		/// Reset reads them again to undo the moves made after a random pick.
		/// </summary>
		int[] noOffSTextEnums = new int[6] { 41,44,47,51,54,57 };
		/// <summary>
		/// Rect ids for each card's lower-part sprite position, used the same way as
		/// noOffSTextEnums.
		/// </summary>
		int[] pickCardLowerPart1 = new int[6] { 42,45,48,52,55,59 };
		/// <summary>
		/// Milliseconds between replays of the idle card animations while no card has been picked.
		/// </summary>
		float fPlayDurationBeforeFadeOut = 8000;

		int m_iUserFGPickIndex;
		int m_iUserFGPickGameType;
		int m_iUserFGPickNoOFFS;
		int m_iUserFGPickedRandom;

		int iRandomFSPick;
		/// <summary>
		/// Sprite indexes of the random outcome (game type and count slot); MoveSelectedRandomPick
		/// reads them to choose which sprites to move.
		/// </summary>
		int iRandomFSType;
		int iRandomNoOfFS;
		bool bRandomCardPicked = false;
		bool bCardHasBeenPicked = false;
		float fFadeOutTimestamp;
		/// <summary>
		/// Set by Reset and cleared by PlayOutro; while set and no card is picked, Update replays
		/// the idle animations on a timer.
		/// </summary>
		bool bNeedFadeOutCheck = false;
		
		const int iTotalTallyBoxes		= 5;
		const int iTotalGemSlots		= 3;
		const float fUpdateTextDuration	= 300.0f;
		const float fSpeedUpSelectionTime = 1000.0f;

		HighClassAssetMap pAssetMap;
		HighClassMathModel pMathModel;

		public HighClassMediaController.DelegateGetPickemButtonRect dGetPickemButtomRectFunc;
		bool[] bHasButtonBeenClicked;
		int[] pArray_PrizeList;
		int iTotalPicksRequired;

		PhantomSprite pSprite_RandomSelection;
		PhantomSprite pSprite_TextureSelectABonus;
		PhantomSprite pSprite_LuckyPickTransitionCover;
		PhantomSprite[] pSprite_Buttons;
		PhantomSprite pSprite_NoOfFreeSpinText;
		PhantomSprite[] pSprite_NoOfFreeSpin;
		PhantomSprite[] pSprite_PickCardLowerPart1;
		PhantomSprite pSprite_PickCardFeatureText;
		PhantomSprite[] pSprite_PickCard_IdleAnimations;
		PhantomSprite pSprite_PickCard_SelectAnimation;
		/// <summary>
		/// These sprites have no texture and are never drawn; they only carry queued sounds, so
		/// Update must still tick them.
		/// </summary>
		PhantomSprite pSprite_Dummy_Timer;
		PhantomSprite pSprite_Dummy_Timer_RandomPickSound_part1;
		PhantomSprite pSprite_Dummy_Timer_RandomPickSound_part2;
		PhantomPoint pMidPoint;

		PhantomArrayList<PhantomSprite> pList_Actions = new PhantomArrayList<PhantomSprite>();


		public HighClassMediaController(HighClassAssetMap assetMap_Game, HighClassMathModel math, HighClassMediaController.DelegateGetPickemButtonRect delegateFunc)
		{
			pAssetMap						= assetMap_Game;
			pMathModel						= math;
			dGetPickemButtomRectFunc		= delegateFunc;

			// One flag per card; in this class only ResetGFX writes to it.
			bHasButtonBeenClicked			= new bool[6];

			// The delegate must be assigned before this call because InitPhantomSprites invokes it
			// to place every card.
			InitPhantomSprites();
		}

		public void Update()
		{
			pSprite_RandomSelection.Update();
			pSprite_LuckyPickTransitionCover.Update();
			pSprite_TextureSelectABonus.Update();
			for(int i = 0; i<6; i++){
				pSprite_Buttons[i].Update ();
				pSprite_NoOfFreeSpin[i].Update ();
				pSprite_PickCardLowerPart1 [i].Update ();
				pSprite_PickCard_IdleAnimations [i].Update ();
			}
			pSprite_NoOfFreeSpinText.Update();
			pSprite_PickCardFeatureText.Update ();
			// Idle replay: once the timestamp passes, all six idle animations restart at full
			// fade. For example, with Reset at t=1000 the first replay runs at t=9000 and the next
			// at t=17000.
			if (bNeedFadeOutCheck == true && PhantomUtil.PhantomGetTimeMS() > fFadeOutTimestamp && bCardHasBeenPicked == false) {
				for (int i = 0; i < 6; i++) {
					pSprite_PickCard_IdleAnimations [i].SetFadeLevel (1.0f);
					pSprite_PickCard_IdleAnimations [i].StartAnimation ();
				}
				fFadeOutTimestamp = PhantomUtil.PhantomGetTimeMS () + fPlayDurationBeforeFadeOut;
			}
			// Queued actions are ticked before the select animation and timer sprites.
			for (int i = 0; i < pList_Actions.Size (); i++) {
				pList_Actions.At (i).Update ();
			}
			pSprite_PickCard_SelectAnimation.Update ();
			pSprite_Dummy_Timer.Update ();
			pSprite_Dummy_Timer_RandomPickSound_part1.Update ();
			pSprite_Dummy_Timer_RandomPickSound_part2.Update ();
		}

		public void Draw()
		{
			// Later draws cover earlier ones, so the transition cover is at the back and the
			// select animation is on top.
			pSprite_LuckyPickTransitionCover.Draw();
			pSprite_TextureSelectABonus.Draw ();
			for (int i = 0; i < pList_Actions.Size (); i++) {
				pList_Actions.At (i).Draw ();
			}
			for (int i = 0; i < 6; i++) {
				pSprite_Buttons [i].Draw ();
			}
			pSprite_RandomSelection.Draw ();
			for (int i = 0; i < 6; i++) {
				pSprite_NoOfFreeSpin[i].Draw ();
				pSprite_PickCardLowerPart1 [i].Draw ();
				pSprite_PickCard_IdleAnimations [i].Draw ();
			}
			pSprite_NoOfFreeSpinText.Draw ();
			pSprite_PickCardFeatureText.Draw ();
			pSprite_PickCard_SelectAnimation.Draw ();
		}

		public void ResetGFX()
		{
			for (int iCnt = 0; iCnt < 6; iCnt++)
			{
				bHasButtonBeenClicked[iCnt] = false;
			}
		}

		public float PlayIntro(float fTime)
		{
			return (0.0f);
		}

		public float PlayActivateButtons(float fTime)
		{
			return (0.0f);
		}

		public float PlayShowPicked(float fTime, int iWinningID)
		{
			m_iUserFGPickIndex = iWinningID;
			// For card 5, ButtonPicks overwrites m_iUserFGPickIndex with the random game type, so
			// GetUserPickIndex then reports the resolved type rather than 5.
			ButtonPicks(iWinningID);
			return 0;
		}

		public float PlayShowUnpicked(float fTime)
		{
			// A random pick needs a much longer wait, because its second shuffle sequence only
			// begins 5800 ms after the pick and is followed by the final move.
			if (bRandomCardPicked == true)
			{
				return 12000.0f+1000.0f;
			}
			else
			{
				return 1500.0f;
			}
		}

		public float PlayOutro(float fTime)
		{
			// Clearing these flags stops the idle replay and returns PlayShowUnpicked to its short
			// wait for the next round.
			bCardHasBeenPicked = false;
			bNeedFadeOutCheck = false;
			bRandomCardPicked = false;

			return (0.0f);
		}

		public float PlayPayAndLeave(float fTime)
		{
			return (0.0f);
		}

		public void DeInit()
		{
		}

		public bool ShouldPickAgain(int iWinningID)
		{
			return (false);
		}

		public int GetUserPickIndex()
		{
			return m_iUserFGPickIndex;
		}

		void InitPhantomSprites()
		{

			pMidPoint = pAssetMap.coordLoader.GetMidPoint (1);
			pSprite_PickCard_IdleAnimations = new PhantomSprite[6];
			pSprite_Buttons = new PhantomSprite[6];
			pSprite_NoOfFreeSpin = new PhantomSprite[6];
			pSprite_NoOfFreeSpinText = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard_FSText, pAssetMap.coordLoader.GetRect (58).Center (), 0);
			pSprite_PickCardLowerPart1 = new PhantomSprite[6];
			pSprite_PickCardFeatureText = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard_FeatureText, pAssetMap.coordLoader.GetRect (60).Center (), 0);
			for (int i = 0; i < 6; i++) {
				PhantomPoint phantomPoint = dGetPickemButtomRectFunc.Invoke (i).Center ();

				// Cards 3 and 4 use the high-risk card texture; all the other cards use the
				// standard one.
				if (i != 3 && i != 4) {
					pSprite_Buttons [i] = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard, phantomPoint, 0);
				} else {
					pSprite_Buttons [i] = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard_HighRisk, phantomPoint, 0);
				}

				pSprite_Buttons [i].SetScale (2f);

				pSprite_NoOfFreeSpin [i] = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard_NoOfFSText [i], pAssetMap.coordLoader.GetRect (noOffSTextEnums[i]).Center (), 0);
				pSprite_PickCardLowerPart1 [i] = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard_LowerPart1 [i], pAssetMap.coordLoader.GetRect (pickCardLowerPart1[i]).Center (), 0);
				// Each card gets its own result of Clone of the idle composition, and it is
				// centred on the same button rect as its card.
				pSprite_PickCard_IdleAnimations [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.ae_PickCard_IdleAnimation.Clone (), dGetPickemButtomRectFunc.Invoke (i).Center (), 0);
			}

			pSprite_LuckyPickTransitionCover = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Bkg_LuckyPick, pMidPoint, 0);
			pSprite_TextureSelectABonus = PhantomSpriteFactory.CreateTextureSprite (pAssetMap.pTexture_PickCard_SelectABonus, pAssetMap.coordLoader.GetRect (39).Center (), 0);
			pSprite_PickCard_SelectAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.ae_PickCard_SelectAnimation, pMidPoint, 0);
			pSprite_RandomSelection = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.ae_RandomSelection, pMidPoint, 0);
			pSprite_Dummy_Timer = new PhantomSprite ();
			pSprite_Dummy_Timer_RandomPickSound_part1 = new PhantomSprite ();
			pSprite_Dummy_Timer_RandomPickSound_part2 = new PhantomSprite ();
		}

		public void EnablePickemUI()
		{
			float splitCurTime = PhantomUtil.PhantomGetTimeMS ();
			// All fade-ins are queued to start 200 ms from now.
			pSprite_LuckyPickTransitionCover.QueueFade (splitCurTime + 200, 0, 1, 0);
			for (int i = 0; i < 6; i++) {
				pSprite_Buttons [i].QueueFade (splitCurTime + 200, 0, 1, 0);
                pSprite_NoOfFreeSpin[i].QueueFade(splitCurTime + 200, 0, 1, 0);
                pSprite_PickCardLowerPart1[i].QueueFade(splitCurTime + 200, 0, 1, 0);
            }
            pSprite_NoOfFreeSpinText.QueueFade(splitCurTime + 200, 0, 1, 0);
            pSprite_PickCardFeatureText.QueueFade(splitCurTime + 200, 0, 1, 0);
            pSprite_TextureSelectABonus.QueueFade (splitCurTime + 200, 0, 1, 0);
			// Reset runs after the fades are queued; it restores any positions moved by a previous
			// random pick and restarts the idle replay timer.
			Reset ();
		}

		public void DisablePickemUI()
		{
			pSprite_LuckyPickTransitionCover.SetFadeLevel (0);
			for (int i = 0; i < 6; i++) {
				pSprite_Buttons [i].SetFadeLevel (0);
				pSprite_NoOfFreeSpin [i].SetFadeLevel (0);
				pSprite_PickCardLowerPart1 [i].SetFadeLevel (0);
			}
            pSprite_NoOfFreeSpinText.SetFadeLevel(0);
            pSprite_PickCardFeatureText.SetFadeLevel(0);
            pSprite_TextureSelectABonus.SetFadeLevel (0);
		}

		void ButtonPicks(int iWinningID)
		{
			int[] iGameTypeAndFS = new int[2];
			// Setting this stops the idle replay in Update as soon as a card is chosen.
			bCardHasBeenPicked = true;

			pSprite_PickCard_SelectAnimation.SetMidPosition (dGetPickemButtomRectFunc.Invoke (iWinningID).Center ());
			pSprite_PickCard_SelectAnimation.SetFadeLevel (1);
			pSprite_PickCard_SelectAnimation.StartAnimation ();

			// Card 5 is the random card; every other index is a direct pick.
			if (iWinningID != 5) 
			{
				m_iUserFGPickGameType = iWinningID;
				// For example, card 0 maps to the FS15 type, and the math model supplies the
				// actual spin count for it.
				m_iUserFGPickNoOFFS = GetNoOfFSFromMath(iWinningID);
				m_iUserFGPickedRandom = 0;

				bRandomCardPicked = false;
				pAssetMap.pSample_PickFinal.Play ();
				FadeNonPickedButtons (0.0f, iWinningID);
			} 
			else 
			{
				iGameTypeAndFS = pMathModel.GetFreeSpinsRandomGameType ();
				// The math model returns [game type, spin count].
				m_iUserFGPickIndex = m_iUserFGPickGameType = iGameTypeAndFS[0];
				m_iUserFGPickNoOFFS = iGameTypeAndFS [1];
				m_iUserFGPickedRandom = 1;

				bRandomCardPicked = true;
				// For a random pick the other cards dim to half rather than hiding, and their
				// number sprites stay visible because the shuffle highlights them.
				FadeNonPickedButtons (0.5f, iWinningID);
				iRandomFSType = m_iUserFGPickGameType;
                iRandomNoOfFS = GetNoOfFSIndexCardWise();

				pAssetMap.pSample_PickLight.Play ();
                iSampleRandomPick_1.Clear();
                iSampleRandomPick_2.Clear();
                // Both orders are built before the sequences start, because
                // StartRandomPicAnimations indexes them by step.
                iSampleRandomPick_1 = GenerateUniqueRandomNumbers(0, pAssetMap.pSample_HC_Randomize.Length);
                iSampleRandomPick_2 = GenerateUniqueRandomNumbers(0, pAssetMap.pSample_HC_Randomize.Length);

                // The lower-part sequence starts at once; the spin-count sequence is offset by
                // 5800 ms and marked with 1 so it uses the second sound list and ends by gathering
                // the result.
                StartRandomPicAnimations (GenerateRandomPickIntList(iRandomFSType), pSprite_PickCardLowerPart1, 0);
                StartRandomPicAnimations (GenerateRandomPickIntList(iRandomNoOfFS), pSprite_NoOfFreeSpin, 5800, 1);
            }

			pSprite_TextureSelectABonus.QueueFade (PhantomUtil.PhantomGetTimeMS () + 800, 0, 200.0f);
        }

        int GetNoOfFSIndexCardWise()
        {
            // Maps a spin count to its sprite slot in pSprite_NoOfFreeSpin; for example 7 gives
            // slot 3. Any count not listed falls to slot 0.
            switch (m_iUserFGPickNoOFFS)
            {
                case 15:
                    return 0;
                case 5:
                    return 1;
                case 2:
                    return 2;
                case 7:
                    return 3;
                case 10: 
                    return 4;
                default:
                    return 0;
            }
        }

		int GetNoOfFSFromMath(int _cardIndexPicked)
		{
			int fsTypePicked = 0;
			// Card 5 or any index outside 0 to 4 returns 0 without consulting the math model.
			switch (_cardIndexPicked) {
				case 0:
					fsTypePicked = (int)HighClassFreeSpinType.FS15;
					break;
				case 1:
					fsTypePicked = (int)HighClassFreeSpinType.FS7;
					break;
				case 2:
					fsTypePicked = (int)HighClassFreeSpinType.FS10;
					break;
				case 3:
					fsTypePicked = (int)HighClassFreeSpinType.FS2;
					break;
				case 4:
					fsTypePicked = (int)HighClassFreeSpinType.FS5;
					break;
				default:
				return 0;
			}

			return pMathModel.GetNumberOfFreeSpins (fsTypePicked);
		}

        List<int> GenerateRandomPickIntList( int mathPickFSIndex)
        {
            int randomNumber = 0;
            List<int> iRandom = new List<int>();
            // Builds eight entries: five draws that must differ from all earlier ones, then two
            // that each differ from the entry before and from the real result, then the real
            // result last, so the shuffle always ends on it. Example with result 2:
            // [4,1,0,3,2,0,3,2].
            for (int i = 0; i < (2 + 5); i++)
            {
                if (i > 4)
                {
                    randomNumber = SDRandomSingleton.Instance.IntRange(0, 5);
                    while (randomNumber == iRandom[i - 1] || randomNumber == mathPickFSIndex)
                    {
						randomNumber =  SDRandomSingleton.Instance.IntRange(0, 5);
                    }
                    iRandom.Add(randomNumber);
                }
                else
                {
                    randomNumber = SDRandomSingleton.Instance.IntRange(0, 5);
                    // This retry loop ends only if IntRange(0, 5) can yield at least five distinct
                    // values.
                    while (iRandom.Contains(randomNumber))
                    {
						randomNumber =  SDRandomSingleton.Instance.IntRange(0, 5);
					}
                    iRandom.Add(randomNumber);
                }
            }
            iRandom.Add(mathPickFSIndex);    
            return iRandom;
        }

        List<int> GenerateUniqueRandomNumbers(int min, int max)
        {
            List<int> numbersList = new List<int>();
            List<int> tempList = new List<int>();

            // Draws without replacement from [min, max), which gives a random order of those
            // values; for max 4 a result could be [2,0,3,1].
            for (int i = min; i < max; i++)
            {
                tempList.Add(i);
            }

            for (int i = 0; i < max; i++)
            {
                int randomIndex = UnityEngine.Random.Range(0, tempList.Count);
                numbersList.Add(tempList[randomIndex]);
                tempList.RemoveAt(randomIndex);
            }
            return numbersList;
        }

        void StartRandomPicAnimations(List<int> iRandomGameTypes, PhantomSprite[] spritesToAnimate, float delayInDuration = 0, int fadeLowerPartOrUpper = 0)
		{
			// Per-step timing in ms: scale-up length, running offset of the current step, and a
			// lead-in before the first step.
			float singleScaleAnim = 150.0f;
			float delayTimeForRandomAnim = 50;
			float bufferTimeForTransitiontoKey = 800;

            for (int iRandomIndex = 0; iRandomIndex < iRandomGameTypes.Count; iRandomIndex++)
			{
                // Each step scales its sprite from 1.0 to 1.5, then back to 1.0 right after. With
                // eight steps the offsets are 50, 350, 650, 950, 1250, 1750, 2450 and 3350 ms,
                // each added to now, the delay and the 800 ms lead-in.
                spritesToAnimate[iRandomGameTypes[iRandomIndex]].QueueScale(
					PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + delayTimeForRandomAnim, 
					1.0f, 1.5f, singleScaleAnim
				);
                spritesToAnimate[iRandomGameTypes[iRandomIndex]].QueueScale(
					PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + singleScaleAnim + delayTimeForRandomAnim,
					1.5f, 1.0f, singleScaleAnim
				);

                // Each step plays the randomize sample picked by the matching shuffled list; a
                // list needs at least as many entries as there are steps.
                if (fadeLowerPartOrUpper == 0)
                    pSprite_Dummy_Timer_RandomPickSound_part1.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + delayTimeForRandomAnim, pAssetMap.pSample_HC_Randomize[iSampleRandomPick_1[iRandomIndex]]);
                else
                    pSprite_Dummy_Timer_RandomPickSound_part2.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + delayTimeForRandomAnim, pAssetMap.pSample_HC_Randomize[iSampleRandomPick_2[iRandomIndex]]);

                // When the last step finishes scaling, the highlight moves to that sprite and
                // animates there, and the other cards' sprites fade out.
                if (iRandomIndex == iRandomGameTypes.Count-1) {
					pSprite_RandomSelection.QueueMoveFromCurrentPosition
                    (
						PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + singleScaleAnim +  delayTimeForRandomAnim + 0,
                        spritesToAnimate[iRandomGameTypes[iRandomIndex]].GetMidPosition(),
                        0
                    );
					pSprite_RandomSelection.SetFadeLevel (1);
					pSprite_RandomSelection.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + singleScaleAnim +  delayTimeForRandomAnim + 0);

					FadeUnpickedRandomFS(PhantomUtil.PhantomGetTimeMS() + delayInDuration + bufferTimeForTransitiontoKey + singleScaleAnim + delayTimeForRandomAnim + 0, 0, iRandomGameTypes [iRandomIndex], fadeLowerPartOrUpper);
				}

                // The last four steps slow down: the scale length grows by 100 ms each time (250,
                // 350, 450) and the gap grows by twice that.
                if (iRandomIndex >= iRandomGameTypes.Count-4)
				{
					singleScaleAnim += 100;
					delayTimeForRandomAnim += singleScaleAnim * 2;
				}
				else
				{
					delayTimeForRandomAnim += singleScaleAnim * 2;
				}
			}
		}

		void FadeUnpickedRandomFS(float fadeDurarion, float _fadeLevel, int iWinningID, int fadeLowerPartOrUpper = 0)
		{
			for (int iCnt = 0; iCnt < 6; iCnt++)
			{
				// Every sprite except the winner's fades from 1 to the given level over 200 ms;
				// slot 5 is skipped here because MoveSelectedRandomPick hides it.
				if (iCnt != iWinningID) {
                    if (fadeLowerPartOrUpper == 1)
                    {
                        if (iCnt != 5)
                            pSprite_NoOfFreeSpin[iCnt].QueueFade(fadeDurarion, 1, _fadeLevel, 200);
                        // In the spin-count mode, the result is gathered onto the random card 700
                        // ms after the fade.
                        MoveSelectedRandomPick(fadeDurarion + 700);
                    }
                    else
                    {
                        if(iCnt != 5)
						    pSprite_PickCardLowerPart1 [iCnt].QueueFade(fadeDurarion, 1, _fadeLevel, 200);
                    }
					// The final pick sound is queued at the fade time.
					pSprite_Dummy_Timer.QueuePlaySound (fadeDurarion, pAssetMap.pSample_PickFinal);
				}
			}
		}

		void FadeNonPickedButtons(float _fadeLevel, int iWinningID)
		{
			for (int i = 0; i < 6; i++) 
			{
				if (i != iWinningID) {
					// Non-picked cards fade to the given level: 0 for a direct pick, 0.5 for a
					// random pick.
					pSprite_Buttons [i].QueueFade (PhantomUtil.PhantomGetTimeMS (), _fadeLevel, 200);
                    if (iWinningID != 5)
                    {
                        pSprite_NoOfFreeSpin[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), _fadeLevel, 200);
                        pSprite_PickCardLowerPart1[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), _fadeLevel, 200);
                    }
				}
				// The idle animation stops and fades on every card, including the picked one.
				pSprite_PickCard_IdleAnimations [i].StopAnimation ();
				pSprite_PickCard_IdleAnimations [i].QueueFade (PhantomUtil.PhantomGetTimeMS (), 0, 200);
			}
			if (iWinningID != 5) { // Not High-Risk Card selected.
				pSprite_NoOfFreeSpinText.QueueFade (PhantomUtil.PhantomGetTimeMS (), _fadeLevel, 200);
				pSprite_PickCardFeatureText.QueueFade (PhantomUtil.PhantomGetTimeMS (), _fadeLevel, 200);
			}
        }

		void MoveSelectedRandomPick(float delayInDuration)
		{
            for (int i = 0; i < 5; i++)
            {
                // Cards 0 to 4, left at half fade by FadeNonPickedButtons, now fade out fully.
                pSprite_Buttons[i].QueueFade(delayInDuration, 0.5f, 0, 250);
            }


            // The targets are the random card's own sprite positions, raised slightly in y.
            PhantomPoint pNewMidPoint = new PhantomPoint(pSprite_PickCardLowerPart1 [5].GetMidPosition().x, pSprite_PickCardLowerPart1 [5].GetMidPosition().y + 0.07f);
            PhantomPoint pNewMidPoint_Low = new PhantomPoint(pSprite_NoOfFreeSpin[5].GetMidPosition().x, pSprite_NoOfFreeSpin[5].GetMidPosition().y + 0.01f);

            // The random card's own lower-part and count sprites hide so the moved result can take
            // their place.
            pSprite_PickCardLowerPart1 [5].QueueFadeFromCurrent (delayInDuration, 0, 250); // Hide RandomSelection
            pSprite_NoOfFreeSpin[5].QueueFadeFromCurrent(delayInDuration, 0, 250); // Hide RandomSelection

            pSprite_PickCardFeatureText.QueueFadeFromCurrent (delayInDuration, 0, 250);
            pSprite_NoOfFreeSpinText.QueueFadeFromCurrent(delayInDuration, 0, 250);

			// The chosen lower-part and count sprites glide over 800 ms onto the random card.
			pSprite_PickCardLowerPart1[iRandomFSType].QueueMove(delayInDuration, pNewMidPoint, 800.0f);
            pSprite_NoOfFreeSpin[iRandomNoOfFS].QueueMove(delayInDuration, pNewMidPoint_Low, 800.0f);
		}

		void Reset()
		{
			// Arms the idle replay; the first replay comes one interval after this call.
			bNeedFadeOutCheck = true;
			fFadeOutTimestamp = PhantomUtil.PhantomGetTimeMS () + fPlayDurationBeforeFadeOut;
			for (int i = 0; i < 6; i++) 
			{
				// Positions are taken again from the delegate and the rect ids, undoing any
				// earlier QueueMove.
				PhantomPoint phantomPoint = dGetPickemButtomRectFunc.Invoke (i).Center ();
				pSprite_Buttons [i].SetMidPosition (phantomPoint);
                pSprite_NoOfFreeSpin[i].SetMidPosition(pAssetMap.coordLoader.GetRect(noOffSTextEnums[i]).Center());
                pSprite_PickCardLowerPart1[i].SetMidPosition(pAssetMap.coordLoader.GetRect(pickCardLowerPart1[i]).Center());
				pSprite_PickCard_IdleAnimations [i].SetMidPosition (dGetPickemButtomRectFunc.Invoke (i).Center ());
			}
		}

		public int[] GetGameTypeAndFS()
		{
			// Layout: [game type, free-spin count, 1 if reached through the random card, else 0].
			return new int[3]{ m_iUserFGPickGameType, m_iUserFGPickNoOFFS ,m_iUserFGPickedRandom};
		}
		
		/// <summary>
		/// Returns the screen rect of card buttonIndex (0 to 5); the card sprites and animations
		/// are centred on it.
		/// </summary>
		public delegate PhantomRect DelegateGetPickemButtonRect(int buttonIndex);
	}
}
