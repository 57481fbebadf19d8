namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;
	
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)]
	public class DiamondEternityBabyPickem
	{
		private DiamondEternityAssetMap    assetMap_DE;
		private HydraBaseAssetMap assetMap_Base;
		private PhantomMathModel  mathModel;
		
		private PhantomArrayList< PhantomSprite > pList_CoinFlips;		// the prizes that will be added to the coins
		private PhantomArrayList< PhantomSprite > pList_CoinGlows;		// glows that happen right at the end of the reveal
		private PhantomArrayList< PhantomSprite > pList_CoinRingGlows;	// glows that go around the edge of the reveal on instafu
		
		private PhantomRect[] pRect_Coins;		// list of all the actual positions of the coins
		
		private PhantomSprite pSprite_TallyBG;
		private PhantomSprite pSprite_TallyWonText;
		
		private PhantomSprite[] pSprite_CoinLoops;	// list of the congregation of all coin loops
		
		// dummy to be used for timing / queueing
		private PhantomSprite pSprite_DummyTimer;
		
		private PhantomSprite _pSprite_FuBabyInfoText;
		
		// which coins have already been picked, add one to each pick
		private bool[] bHasBeenPicked_Mini;
		private bool[] bHasBeenPicked_Minor;
		private bool[] bHasBeenPicked_Major;
		private bool[] bHasBeenPicked_Grand;
		
		// buttons and button pallete
		private HydraPhantomButtonPalette         pPallete_CoinButtons;
		private PhantomArrayList< HydraPhantomButton > pList_CoinButtons;
		
		// strings
		private string pString_MiniJackpot;
		private string pString_MinorJackpot;
		private string pString_MajorJackpot;
		private string pString_GrandJackpot;
		private string pString_TallyFinal;
		
		// the baby won which refers to the index at which it should put the prize (this is the outter baby)
		// iCurrentBabyPickedValue - will be the idx pulled from the inner baby wheel, sent to the farthest out baby spot we won
		private PhantomArrayList<int> pList_BabyPrizeValues;
		public  int iBonusSubstate = -1;
		public  int iBabyWon       = -1;
		private int iCurrentBabyPickedValue;
		private int iCheatPickemPrize = -1;
		
		// the list of out picks, the call to the table with the prizes is only of this length.
		private PhantomPickemPrizeList pPickPrizeList_PickScriptForBonus;
		
		// counted coins that we have won
		private int iBabyCount_Mini;
		private int iBabyCount_Minor;
		private int iBabyCount_Major;
		private int iBabyCount_Grand;
		
		private PhantomSprite _pSprite_JackpotBlackTint;
		
		private bool bMatchThree_Mini;
		private bool bMatchThree_Minor;
		private bool bMatchThree_Major;
		private bool bMatchThree_Grand;
		
		private PhantomSprite pSprite_ParticleReveal;
		private PhantomSprite pSprite_ParticleRevealTrail;
		
		// for use outside of this class, manipulated in here, but will not affect logic in here.
		public bool bShouldEndBonus = false;
		protected bool bInstaSpinsEnabled;
		
		public DiamondEternityBabyPickem(DiamondEternityAssetMap    assetMap,
									     HydraBaseAssetMap assetMapBase,
								         DiamondEternityMathModel  mathModel_DE,
								         bool bInstaspinning)
		{
			int iButtonIdx = 0;		//	generic morsel of iteration for many find me's
			
			assetMap_DE = assetMap;
			assetMap_Base = assetMapBase;
			mathModel = mathModel_DE;
			
			bInstaSpinsEnabled = bInstaspinning;
			
			// create the dummy sprite
			pSprite_DummyTimer = new PhantomSprite();
			
			// create lists -
			pList_CoinFlips = new PhantomArrayList<PhantomSprite>();
			pList_CoinGlows = new PhantomArrayList<PhantomSprite>();
			pList_CoinRingGlows = new PhantomArrayList<PhantomSprite>();
			
			// create the tally background
			pSprite_TallyBG = new PhantomSprite();
			pSprite_TallyBG.SetFadeLevel(0);
			
			// create the tally text
			pSprite_TallyWonText = new PhantomSprite();
			pSprite_TallyWonText.CreateFromText(string.Empty, assetMap_DE.pFont_PrizeFont);
			pSprite_TallyWonText.SetMidPosition(assetMap_DE.pCoordsLoader.GetMidPoint(23));
			pSprite_TallyWonText.SetDrawWithinWidth(assetMap_DE.pCoordsLoader.GetRect(23).w);
			pSprite_TallyWonText.SetFadeLevel(0);

			_pSprite_FuBabyInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_DE.ae_FuBat_InfoText, DiamondEternitySlotGame.pScreenMidPoint);
			
			// set all picks to not having been picked yet.
			bHasBeenPicked_Mini = new bool[12];
			bHasBeenPicked_Minor = new bool[12];
			bHasBeenPicked_Major = new bool[12];
			bHasBeenPicked_Grand = new bool[12];
			for (iButtonIdx = 0; iButtonIdx < 12; iButtonIdx++)
			{
				bHasBeenPicked_Mini[iButtonIdx] = false;
				bHasBeenPicked_Minor[iButtonIdx] = false;
				bHasBeenPicked_Major[iButtonIdx] = false;
				bHasBeenPicked_Grand[iButtonIdx] = false;
			}
			
			// list of coordinates - assigned from asset map's coordinate lsit
			
			pRect_Coins = new PhantomRect[12];
			pRect_Coins[0] = assetMap_DE.pCoordsLoader.GetRect(11);
			pRect_Coins[1] = assetMap_DE.pCoordsLoader.GetRect(12);
			pRect_Coins[2] = assetMap_DE.pCoordsLoader.GetRect(13);
			pRect_Coins[3] = assetMap_DE.pCoordsLoader.GetRect(14);
			pRect_Coins[4] = assetMap_DE.pCoordsLoader.GetRect(15);
			pRect_Coins[5] = assetMap_DE.pCoordsLoader.GetRect(16);
			pRect_Coins[6] = assetMap_DE.pCoordsLoader.GetRect(17);
			pRect_Coins[7] = assetMap_DE.pCoordsLoader.GetRect(18);
			pRect_Coins[8] = assetMap_DE.pCoordsLoader.GetRect(19);
			pRect_Coins[9] = assetMap_DE.pCoordsLoader.GetRect(20);
			pRect_Coins[10] = assetMap_DE.pCoordsLoader.GetRect(21);
			pRect_Coins[11] = assetMap_DE.pCoordsLoader.GetRect(22);
			
			// create list of sprites for coin loops
			pSprite_CoinLoops = new PhantomSprite[12];
			
			// create coin buttons
			CreateButtons();
			
			// create coin loops
			CreateCoinLoops();

			// instance of the sprite for the transparent tint on jackpots
			_pSprite_JackpotBlackTint = PhantomSpriteFactory.CreateTextureSprite(assetMap_Base.pTexture_coloredBox, DiamondEternitySlotGame.pScreenMidPoint);
			PhantomRect iTintRect = assetMap_DE.pCoordsLoader.GetRect(0);
			_pSprite_JackpotBlackTint.SetDesiredDimensions(iTintRect.w, iTintRect.h);
		}
		
		/// <summary>
		/// Starts a round: loads the scripted pick list, sets substate 0 and rebuilds the prize
		/// sprites, buttons and coin loops. A non-negative iCheatIdx forces every pick to that
		/// tier; -1 uses the script.
		/// </summary>
		public void InitBonus(int iCheatIdx)
		{
			int iLoop = 0;
			float delta = PhantomUtil.PhantomGetTimeMS();
			
			// get list of values we are going to be picking
			pPickPrizeList_PickScriptForBonus = (mathModel as DiamondEternityMathModel).GetPickemPickList();
			
			iCheatPickemPrize = iCheatIdx;
			// Substate flow: 0 idle, 1 waiting on a pick, 2 evaluating counts, 4 jackpot setup, 5
			// end and reset. Substate 3 is never used.
			iBonusSubstate = 0;
			
			CreatePrizeSprites();
			// The constructor already built buttons and loops. They are rebuilt here so each round
			// starts with all twelve buttons enabled and fresh idle animations.
			CreateButtons();
			CreateCoinLoops();
			
			// if we're insta-spin, we can skip the loop animations
			if (!bInstaSpinsEnabled)
			{
				// do the coin loops
				for (iLoop = 0; iLoop < 12; iLoop++)
				{
					pSprite_CoinLoops[iLoop].QueueFade(delta, 0f, 1f, 0f);
					pSprite_CoinLoops[iLoop].StartAnimation();
				}
				
				_pSprite_FuBabyInfoText.QueueFade(delta, 0f, 1f, 20f);
				_pSprite_FuBabyInfoText.StartAnimation();
				
				// the buttons should be off until we get to substate 1
				pSprite_DummyTimer.QueueDummyAction(delta, 10);
			}
		}
		
		/// <summary>
		/// Update, Draw and UpdateBonus index pSprite_CoinLoops and the palette directly, so the
		/// constructor must have run CreateButtons and CreateCoinLoops first.
		/// </summary>
		public void Update()
		{
			int iLoop = 0;
			
			pSprite_DummyTimer.Update();
			
			// UPDATE ALL THE THINGS!
			pPallete_CoinButtons.Update();
			
			for (iLoop = 0; iLoop < 12; iLoop++)
			{
				pSprite_CoinLoops[iLoop].Update();
			}
			
			if (pList_CoinFlips != null)
			{
				for (iLoop = 0; iLoop < pList_CoinFlips.Size(); iLoop++)
				{
					pList_CoinFlips.At(iLoop).Update();
				}
			}
			
			if (pList_CoinGlows != null)
			{
				for (iLoop = 0; iLoop < pList_CoinGlows.Size(); iLoop++)
				{
					pList_CoinGlows.At(iLoop).Update();
				}
			}
			
			if (pList_CoinRingGlows != null)
			{
				for (iLoop = 0; iLoop < pList_CoinRingGlows.Size(); iLoop++)
				{
					pList_CoinRingGlows.At(iLoop).Update();
				}
			}
			
			_pSprite_JackpotBlackTint.Update();
			
			pSprite_TallyBG.Update();
			pSprite_TallyWonText.Update();
			
			_pSprite_FuBabyInfoText.Update();
		}
		
		public void Draw()
		{
			int iLoop = 0;
			
			// DRAW ALL THE THINGS!
			for (iLoop = 0; iLoop < 12; iLoop++)
			{
				pSprite_CoinLoops[iLoop].Draw();
			}
			
			if (pList_CoinFlips != null)
			{
				for (iLoop = 0; iLoop < pList_CoinFlips.Size(); iLoop++)
				{
					pList_CoinFlips.At(iLoop).Draw();
				}
			}
			
			if (pList_CoinGlows != null)
			{
				for (iLoop = 0; iLoop < pList_CoinGlows.Size(); iLoop++)
				{
					pList_CoinGlows.At(iLoop).Draw();
				}
			}
			
			if (pList_CoinRingGlows != null)
			{
				for (iLoop = 0; iLoop < pList_CoinRingGlows.Size(); iLoop++)
				{
					pList_CoinRingGlows.At(iLoop).Draw();
				}
			}
			
			_pSprite_FuBabyInfoText.Draw();
			
			// The tint is drawn after the coins and before the tally, so at its 0.5 fade it
			// darkens the board but not the jackpot amount.
			_pSprite_JackpotBlackTint.Draw();	
			pSprite_TallyBG.Draw();
			pSprite_TallyWonText.Draw();
		}
		
		public void SetJackpotStrings(string stringMini,
									  string stringMinor,
									  string stringMajor,
									  string stringGrand)
		{
			pString_MiniJackpot = stringMini;
			pString_MinorJackpot = stringMinor;
			pString_MajorJackpot = stringMajor;
			pString_GrandJackpot = stringGrand;
		}
		
		/// <summary>
		/// Each call runs at most one substate step, and only once every action queued on the dummy
		/// timer has finished. Queuing a dummy action is how each step waits for its animations.
		/// </summary>
		public void UpdateBonus()
		{
			// substates advance only once the dummy timer's queued actions are complete
			if (pSprite_DummyTimer.ActionsComplete())
			{
				switch(iBonusSubstate)
				{
				case 0: // Fu Baby Pickem Idle
					iBonusSubstate = 1;
					break;
				case 1: // waiting on selection
					pPallete_CoinButtons.SetActive(true);
					// In fast-play the pick is made on the first update after the buttons turn on,
					// so each pick in the round follows with no wait.
					if (bInstaSpinsEnabled)
					{
						HandleAutomatedPick();
					}
					break;
				// Runs once per pick, after HandlePickClick has counted it. A count of 2 lights
				// the glows on both matching coins; a count of 3 is a jackpot.
				case 2: // BABIES!!
					int iLoopForFromTop = 0;
					float delta = PhantomUtil.PhantomGetTimeMS();
					
					// Mini Baby - two picked
					if (iBabyCount_Mini == 2)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							// In fast-play none of this is queued; only the counts below decide
							// the outcome.
							if (bHasBeenPicked_Mini[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Minor Baby - two picked
					if (iBabyCount_Minor == 2)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Minor[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Major Baby - two picked
					if (iBabyCount_Major == 2)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Major[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Grand Baby - two picked
					if (iBabyCount_Grand == 2)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Grand[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// an actual win!
					// Mini Baby Won
					if (iBabyCount_Mini == 3)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Mini[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								// The tint fade is queued once for each matching coin, so three
								// identical fades go on the queue.
								_pSprite_JackpotBlackTint.QueueFade(delta, 0f, 0.5f, 1000f);
								
								pList_CoinRingGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinRingGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Minor Baby Won
					if (iBabyCount_Minor == 3)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Minor[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								_pSprite_JackpotBlackTint.QueueFade(delta, 0f, 0.5f, 1000f);
								
								pList_CoinRingGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinRingGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Major Baby Won
					if (iBabyCount_Major == 3)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Major[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								_pSprite_JackpotBlackTint.QueueFade(delta, 0f, 0.5f, 1000f);
								
								pList_CoinRingGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinRingGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Grand Baby Won
					if (iBabyCount_Grand == 3)
					{
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Grand[iLoopForFromTop] && !bInstaSpinsEnabled)
							{
								pList_CoinFlips.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								pList_CoinGlows.At(iLoopForFromTop).QueueFade(delta, 1f, 0f, 0);
								
								_pSprite_JackpotBlackTint.QueueFade(delta, 0f, 0.5f, 1000f);
								
								pList_CoinRingGlows.At(iLoopForFromTop).QueueFade(delta, 0f, 1f, 0f);
								pList_CoinRingGlows.At(iLoopForFromTop).QueueStartAnimation(delta);
							}
						}
					}
					
					// Check for any win and stop the glows
					if (iBabyCount_Mini == 3 || iBabyCount_Minor == 3 || iBabyCount_Major == 3 || iBabyCount_Grand == 3)
					{
						// this is sooo convoluted, but we have four wins to possibly do, so lets not spam the check any more than needed
						for (iLoopForFromTop = 0; iLoopForFromTop < 12; iLoopForFromTop++)
						{
							if (bHasBeenPicked_Mini[iLoopForFromTop])
							{
								pList_CoinGlows.At(iLoopForFromTop).QueueStopAnimation(delta);
							}
							
							if (bHasBeenPicked_Minor[iLoopForFromTop])
							{
								pList_CoinGlows.At(iLoopForFromTop).QueueStopAnimation(delta);
							}
							
							if (bHasBeenPicked_Major[iLoopForFromTop])
							{
								pList_CoinGlows.At(iLoopForFromTop).QueueStopAnimation(delta);
							}
							
							if (bHasBeenPicked_Grand[iLoopForFromTop])
							{
								pList_CoinGlows.At(iLoopForFromTop).QueueStopAnimation(delta);
							}
						}
					}
					
					// Counts cannot go past 3, because the round leaves substate 2 on the pick
					// that makes a three. Without a three the flow returns to substate 1 for
					// another pick.
					if (iBabyCount_Mini >= 3 || iBabyCount_Minor >= 3 || iBabyCount_Major >= 3 || iBabyCount_Grand >= 3)
					{
						iBonusSubstate = 4;
						
						if (!bInstaSpinsEnabled)
						{
							assetMap_DE.pSample_jackpot_hit.Play();
						}
						
						// These checks run in order from Mini to Grand and each overwrites
						// iBabyWon and pString_TallyFinal. If two tiers reach three together, the
						// higher tier is kept: Grand over Major over Minor over Mini.
						if (iBabyCount_Mini >= 3)
						{
							bMatchThree_Mini = true;
							// iBabyWon uses the same tier numbering as the prize values: 0 Grand,
							// 1 Major, 2 Minor, 3 Mini.
							iBabyWon = 3;
							pString_TallyFinal = pString_MiniJackpot;
						}
						if (iBabyCount_Minor >= 3)
						{
							bMatchThree_Minor = true;
							iBabyWon = 2;
							pString_TallyFinal = pString_MinorJackpot;
						}
						if (iBabyCount_Major >= 3)
						{
							bMatchThree_Major = true;
							iBabyWon = 1;
							pString_TallyFinal = pString_MajorJackpot;
						}
						if (iBabyCount_Grand >= 3)
						{
							bMatchThree_Grand = true;
							iBabyWon = 0;
							pString_TallyFinal = pString_GrandJackpot;
						}
						
						// quick delay in here to allow the coins to play out
						delta += 1000f; // add 1000 to current delta for delay
						if (!bInstaSpinsEnabled)
						{
							pSprite_DummyTimer.QueueDummyAction(delta, 10); // so that we simply have to wait for it.
						}
					}
					else
					{
						iBonusSubstate = 1;
					}
					break;
				case 4: // setup for jackpot, flatebackingbox, establish jackpot
					float delta1 = PhantomUtil.PhantomGetTimeMS();
					// This sample stays in place only if no match flag is set. Substate 4 is
					// reached only after one flag was set in substate 2.
					PhantomSample jackpot_sample = new PhantomSample();
					
					// figure out the sound that this thing will play
					if (bMatchThree_Mini)
					{
						// ae_PrizeReveals is indexed by tier, so index 3 is the Mini reveal and
						// index 0 is the Grand reveal.
						pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_DE.ae_PrizeReveals[3], 0f);
						jackpot_sample = assetMap_DE.pSample_mini_jackpot;
					}
					if (bMatchThree_Minor)
					{
						pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_DE.ae_PrizeReveals[2], 0f);
						jackpot_sample = assetMap_DE.pSample_minor_jackpot;
					}
					if (bMatchThree_Major)
					{
						pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_DE.ae_PrizeReveals[1], 0f);
						jackpot_sample = assetMap_DE.pSample_major_jackpot;
					}
					if (bMatchThree_Grand)
					{
						pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_DE.ae_PrizeReveals[0], 0f);
						jackpot_sample = assetMap_DE.pSample_grand_jackpot;
					}
					
					if (!bInstaSpinsEnabled)
					{
						// set the jackpot text on the ridiculous background
						pSprite_TallyWonText.SetText(pString_TallyFinal);
						
						// for regular speed, the coin feature sound has been playing, so lets sloowly fade that one down
						assetMap_DE.pSample_coins_feature_sound.SetFadeOut(500f);
						
						jackpot_sample.Play();
						
						// queue the tally strings
						pSprite_TallyBG.QueueFade(delta1, 0, 1, 1000);
						pSprite_TallyWonText.QueueFade(delta1, 0, 1, 1000);
						
						delta1 += 1000f;
						
						pSprite_TallyBG.QueueStartAnimation(delta1);
						
						// The wait is three plays of the reveal animation after the 1000 ms
						// fade-in. For example, with a 2000 ms animation the timer ends 7000 ms
						// after setup.
						delta1 += pSprite_TallyBG.GetAEComp().GetAnimationDuration(-1, -1, -1f) * 3;
						
						pSprite_DummyTimer.QueueDummyAction(delta1, 10);
					}
					
					// In fast-play nothing is queued here, so substate 5 ends the bonus on the
					// next update with no celebration shown.
					iBonusSubstate = 5;
					break;
				case 5:
					bShouldEndBonus = true;
					// bShouldEndBonus is only set here, and this class never reads it back.
					ResetPickem();
					break;
				}
			}
		}
		
		/// <summary>
		/// Re-enables all buttons, clears picks, counts and match flags, and turns the palette off.
		/// InitBonus must be called again before the next round.
		/// </summary>
		public void ResetPickem()
		{
			int iLoopItrReset = 0;
			float delta = PhantomUtil.PhantomGetTimeMS();
			
			// reset buttons, sprite tint, and pallete
			for (iLoopItrReset = 0; iLoopItrReset < pList_CoinButtons.Size(); iLoopItrReset++)
			{
				pList_CoinButtons.At(iLoopItrReset).SetEnabled(true);
			}

			// get rid of all the pList sprites, they will have to be re-created
			pList_CoinFlips.Clear();
			pList_CoinGlows.Clear();
			pList_CoinRingGlows.Clear();

			pPallete_CoinButtons.SetActive(false);
			
			// clear out all other variables
			for (iLoopItrReset = 0; iLoopItrReset < 12; iLoopItrReset++)
			{
				bHasBeenPicked_Mini[iLoopItrReset] = false;
				bHasBeenPicked_Minor[iLoopItrReset] = false;
				bHasBeenPicked_Major[iLoopItrReset] = false;
				bHasBeenPicked_Grand[iLoopItrReset] = false;
			}
			
			bMatchThree_Mini = false;
			bMatchThree_Minor = false;
			bMatchThree_Major = false;
			bMatchThree_Grand = false;
			
			iBabyCount_Mini = 0;
			iBabyCount_Minor = 0;
			iBabyCount_Major = 0;
			iBabyCount_Grand = 0;
			
			// Used in normal mode as the fade-out length and as the delay before animations stop,
			// so they stop just as they become invisible.
			float fReturnFeatureFadeTime = 1500f;
			
			// if not fast-mode, then we'll want some fading away instead of insta-killing all the thing
			if (!bInstaSpinsEnabled)
			{
				// fade out all the stuff that we will no longer need
				for(iLoopItrReset = 0; iLoopItrReset < 12; iLoopItrReset++)
				{
					pSprite_CoinLoops[iLoopItrReset].QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
					pSprite_CoinLoops[iLoopItrReset].QueueStopAnimation(delta + fReturnFeatureFadeTime);
				}
				
				for (iLoopItrReset = 0; iLoopItrReset < pList_CoinFlips.Size(); iLoopItrReset++)
				{
					pList_CoinFlips.At(iLoopItrReset).QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
				}
				
				for (iLoopItrReset = 0; iLoopItrReset < pList_CoinGlows.Size(); iLoopItrReset++)
				{
					pList_CoinGlows.At(iLoopItrReset).QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
					pList_CoinGlows.At(iLoopItrReset).QueueStopAnimation(delta + fReturnFeatureFadeTime);
				}
				for (iLoopItrReset = 0; iLoopItrReset < pList_CoinRingGlows.Size(); iLoopItrReset++)
				{
					pList_CoinRingGlows.At(iLoopItrReset).QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
					pList_CoinRingGlows.At(iLoopItrReset).QueueStopAnimation(delta + fReturnFeatureFadeTime);
				}
				
				// Clears what is still queued from the celebration so the fade-out starts right
				// away instead of after it.
				pSprite_TallyBG.ClearActionsQueue();
				pSprite_TallyBG.QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
				pSprite_TallyBG.StopAnimation();
				
				pSprite_TallyWonText.QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
				
				_pSprite_FuBabyInfoText.QueueFade(delta, 1, 0, fReturnFeatureFadeTime);
				// get rid of the black tint
				_pSprite_JackpotBlackTint.QueueFade(delta, 0.5f, 0.0f, fReturnFeatureFadeTime);
			}
		}
		
		/// <summary>
		/// Adds one invisible placeholder per coin to each list, so every index from 0 to 11
		/// exists. The pick handlers rely on this when they replace the entry at the picked button.
		/// </summary>
		private void CreatePrizeSprites()
		{
			int iIter = 0;
			
			// create the prize sprs
			pList_CoinFlips.Clear();
			pList_CoinGlows.Clear();
			pList_CoinRingGlows.Clear();
			
			// make the prizes
			for (iIter = 0; iIter < 12; iIter++)
			{
				// Flip Fu Baby!
				PhantomSprite pNewSprite = new PhantomSprite();
				pNewSprite.SetMidPosition(pRect_Coins[iIter].Center());
				pNewSprite.SetFadeLevel(0);
				
				pList_CoinFlips.Add(pNewSprite);
				
				// Coin Glow (end of instafu, pretty much the same thing, if we use offsets)!
				PhantomSprite pNewGlowSprite = new PhantomSprite();
				pNewGlowSprite.SetMidPosition(pRect_Coins[iIter].Center());
				pNewGlowSprite.SetFadeLevel(0);
				
				pList_CoinGlows.Add(pNewGlowSprite);
				
				// Coin Glow (ring glows for instafu)!
				PhantomSprite pNewRingGlowSprite = new PhantomSprite();
				pNewRingGlowSprite.SetMidPosition(pRect_Coins[iIter].Center());
				pNewRingGlowSprite.SetFadeLevel(0);
				
				pList_CoinRingGlows.Add(pNewRingGlowSprite);
			}
		}
		
		private void CreateButtons()
		{
			int iLoopItr = 0;
			
			// create lists and pallete
			pList_CoinButtons = new PhantomArrayList<HydraPhantomButton>();
			pPallete_CoinButtons = new HydraPhantomButtonPalette();
			
			// create 12 buttons - this loops through all the rects created on initailization coordinate-wise
			for (iLoopItr = 0; iLoopItr < pRect_Coins.Length; iLoopItr++)
			{
				// The event ID is the coin index, 0 to 11. HandlePickClick uses it to index every
				// per-coin array and list.
				HydraPhantomButton pNewButton = new HydraPhantomButton(pRect_Coins[iLoopItr], pRect_Coins[iLoopItr].Center());
				pNewButton.buttonEventHandler = HandlePickClick;
				pNewButton.SetEventID(iLoopItr);
				
				pList_CoinButtons.Add(pNewButton);
				pPallete_CoinButtons.AddButton(pNewButton, false);
			}
			
			pPallete_CoinButtons.SetActive(false);
		}
		
		/// <summary>
		/// Handles a pick, either a click or HandleAutomatedPick. It acts only in substate 1 and
		/// moves straight to substate 2, so further clicks are ignored until UpdateBonus has
		/// evaluated this pick.
		/// </summary>
		private void HandlePickClick(ButtonEvent be)
		{
			// can only do this when substate is correct
			if (iBonusSubstate == 1)
			{
				int iButtonSelected = be.eventID;
				
				float delta = PhantomUtil.PhantomGetTimeMS();
				
				// The list is rebuilt with twelve -1 entries on every pick, so only the coin just
				// picked holds a prize value. The setup methods below read only that index.
				SetupNullBabyPrizeValues(); // list of baby prize values should all be set to junk
								
				// The value must be in 0 to 3. It indexes the tier asset arrays and the layer
				// tables in SetupCoinFlipAnimationButton.
				iCurrentBabyPickedValue = GetPickedBabyPrizeValue(); // we've gotten the pick up top, now we have to respond to it here
				
				// send this value to the button list - tells the FuBaby where to put the prize
				ReplaceBabyPrizeListAtButton(iButtonSelected, iCurrentBabyPickedValue);
				
				// count the current pick 
				CountCurrentPick(iButtonSelected);
				
				// setup for animation
				SetupCoinFlipAnimationButton(iButtonSelected);
				
				// setup for animation, small glow at end of coin flip
				SetupCoinGlowAnimationOnButton(iButtonSelected);
				
				SetupCoinRingGlowAnimationOnButton(iButtonSelected);
				
				// button treatment, lock it from more presses
				pList_CoinButtons.At(iButtonSelected).SetEnabled(false);

				// animations
				// sounds
				if (!bInstaSpinsEnabled)
				{
					pList_CoinFlips.At(iButtonSelected).QueueFade(delta, 0f, 1f, 10f);
					pList_CoinFlips.At(iButtonSelected).QueueStartAnimation(delta);
					
					pSprite_CoinLoops[iButtonSelected].QueueFade(delta, 1f, 0f, 10f);
					
					// only play the coin sound when DA fu babies are flipping, hear the jackpots for insta fu baby
					assetMap_DE.pSample_Coin_select.Play();
					
					// The 1200 ms wait lets the coin flip play before substate 2 evaluates the
					// pick.
					delta += 1200;
					
					// for regular spins, we need to delay the next substate for a few seconds
					pSprite_DummyTimer.QueueDummyAction(delta, 10);
				}
				
				iBonusSubstate = 2;
			}
		}
		
		private void SetupCoinFlipAnimationButton(int iButtonOfInterest)
		{
			int iBabyPrizeAtLocationOfInterest = pList_BabyPrizeValues.At(iButtonOfInterest);
			
			pSprite_ParticleRevealTrail = new PhantomSprite();
			pSprite_ParticleReveal = new PhantomSprite();

			// animating composition may be modified here
			int[] aiReplaceLayersParticle = new int[]{7, 7, 7, 7};
			int[] aiReplaceLayersParticleTrail = new int[]{8, 8, 8, 8};
			
			// The composition and particle systems are cloned so each coin gets its own animation
			// state, even when several coins show the same tier.
			PhantomSprite pSprite = CreateAnimatingAECompSprite(assetMap_DE.ae_CoinPrizes[iBabyPrizeAtLocationOfInterest].Clone());
			
			pSprite_ParticleRevealTrail.CreateFromParticleSystem(assetMap_DE.pPart_FuBabyRevealTrail[iBabyPrizeAtLocationOfInterest].Clone());
			pSprite_ParticleReveal.CreateFromParticleSystem(assetMap_DE.pPart_FuBabyReveal[iBabyPrizeAtLocationOfInterest].Clone());
			
			pSprite.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(aiReplaceLayersParticleTrail[iBabyPrizeAtLocationOfInterest], pSprite_ParticleRevealTrail);
			pSprite.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(aiReplaceLayersParticle[iBabyPrizeAtLocationOfInterest], pSprite_ParticleReveal);
			
			// Makes the particle sprites play together with the coin's own animation.
			pSprite.GetAnimatingAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			
			pSprite.SetMidPosition(pRect_Coins[iButtonOfInterest].Center());
			
			pList_CoinFlips.ReplaceAt(iButtonOfInterest, pSprite);
		}
		
		private void SetupCoinGlowAnimationOnButton(int iButtonOfInterest)
		{
			// this is the pretty sparkly, little, circular, bright blue glow that goes off at the end of the fu baby flip
			int iBabyPrizeAtLocationOfInterest = pList_BabyPrizeValues.At(iButtonOfInterest);
			
			PhantomSprite pSprite = CreateAnimatingAECompSprite(assetMap_DE.ae_CoinGlows[iBabyPrizeAtLocationOfInterest].Clone());
			pSprite.SetMidPosition(pRect_Coins[iButtonOfInterest].Center());
			
			pList_CoinGlows.ReplaceAt(iButtonOfInterest, pSprite);
		}
		
		private void SetupCoinRingGlowAnimationOnButton(int iButtonOfInterest)
		{
			// this is basically the same thing as the other glow animation, but with offsets so that we have a circle around the edge of the coin
			int iBabyPrizeAtLocationOfInterest = pList_BabyPrizeValues.At(iButtonOfInterest);
			
			PhantomSprite pSprite = CreateAnimatingAECompSprite(assetMap_DE.ae_CoinRingGlows[iBabyPrizeAtLocationOfInterest].Clone());
			pSprite.SetMidPosition(pRect_Coins[iButtonOfInterest].Center());
			
			pList_CoinRingGlows.ReplaceAt(iButtonOfInterest, pSprite);
		}
		
		private int GetPickedBabyPrizeValue()
		{
			// 1) Do we have a scripted pickem for this section (Pickem Reveal)?
			PhantomPickemPrize pick = pPickPrizeList_PickScriptForBonus.GetNext();
			
			// 2) Do we have a manual pick?
			if (iCheatPickemPrize >= 0)
			{
				// check on debug controls
				return iCheatPickemPrize;
			}
			else
			{
				// or should we just return the scripted pickem prize for this sequence? 
				return pick.iPrizeType;
			}
		}
		
		private void CountCurrentPick(int iButtonSelected)
		{
			// Count properly, and set true for picked, so that we can enable glows in substate: 2
			switch(pList_BabyPrizeValues.At(iButtonSelected))
			{
			case 3:
				iBabyCount_Mini++;
				bHasBeenPicked_Mini[iButtonSelected] = true;
				break;
			case 2:
				iBabyCount_Minor++;
				bHasBeenPicked_Minor[iButtonSelected] = true;
				break;
			case 1:
				iBabyCount_Major++;
				bHasBeenPicked_Major[iButtonSelected] = true;
				break;
			case 0:
				iBabyCount_Grand++;
				bHasBeenPicked_Grand[iButtonSelected] = true;
				break;
			}
		}
		
		private void ReplaceBabyPrizeListAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
		{
			// put the picked prize value at the selected button
			pList_BabyPrizeValues.ReplaceAt(iButtonToBeReplaced, iPrizeValueOfButtonReplaced);
		}
		
		private void CreateCoinLoops()
		{
			int iButtonIter = 0;
			
			// the coin loops are the flipping gray coins that arrange around the huge fu baby on the left
			for (iButtonIter = 0; iButtonIter < 12; iButtonIter++)
			{
				// Each coin gets its own clone, so the loops can fade and stop on their own.
				pSprite_CoinLoops[iButtonIter] =  CreateAnimatingAECompSprite(assetMap_DE.ae_CoinIdle.Clone());
				pSprite_CoinLoops[iButtonIter].SetMidPosition(pRect_Coins[iButtonIter].Center());
			}
		}
		
		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition pAE, float pFadeLevel = 0.0f)
		{
			PhantomSprite pRetSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, DiamondEternitySlotGame.pScreenMidPoint, pFadeLevel);
			
			return pRetSprite;
		}
		
		private void SetupNullBabyPrizeValues()
		{
			int iIter = 0;
			
			// reset values to junk
			pList_BabyPrizeValues = new PhantomArrayList<int>();
			int[] iaNullBaby = new int[]{-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
			
			for (iIter = 0; iIter < iaNullBaby.Length; iIter++)
			{
				pList_BabyPrizeValues.Add(iaNullBaby[iIter]);
			}
		}
		
		private void HandleAutomatedPick()
		{
			// Run this method on substate 1 instead of setting the actions
			int iRandomButtonForPick = Random.Range(0,12);
			ButtonEvent ButtonEvent = new ButtonEvent();
			
			// Make sure this is a valid pick
			while (!(pList_CoinButtons.At(iRandomButtonForPick).GetEnabled()))
			{
				iRandomButtonForPick = Random.Range(0,12);
			}
			
			ButtonEvent.eventID = iRandomButtonForPick;
			
			HandlePickClick(ButtonEvent);
		}
	}
}
