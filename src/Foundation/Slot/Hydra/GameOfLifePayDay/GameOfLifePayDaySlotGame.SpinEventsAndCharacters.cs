using System;
using System.Linq;

using RENNOTIA;
using RENNOTIA.Foundation.Slot.Hydra;

//Please Note: Hydra refers to the graphics framework created in house. "Hydra" is the aliased name for the graphics framework.

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	// This class is a wrapper and stores all of the GameOfLifePayDaySlotGame specific information such
	// as the textures, amination sets and values for all images on the screen. This class also determines
	// the appearance and location of all assets in the game.
	public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
	{
		// GameOfLifePayDaySlotGame controls all of the GameOfLifePayDaySlotGame specific game flow. This class
		// continually overides methods and functions from the base GameOfLifePayDaySlotGame class in order
		// to change the GameOfLifePayDaySlotGame dynamics. The programming documentation along with the game
		// specifications should give more insight into this GameOfLifePayDaySlotGame game logic.

		private void ResetBillBoardCoords()
		{
			//Resetting Billboard Coords
			int iIndex = 0;
			// The billboards are placed on coordinate points in the order 61, 62, 60, 63, 66, 67,
			// 65, 68, not in sequence. Each is set to half the default scale.
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 61 ) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 62) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 60) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 63) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 66) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 67) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 65) );
			++iIndex;
			pSprite_Billboard[iIndex].SetScale( fBillboardDefaultScale * 0.5f );
			pSprite_Billboard[iIndex].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint( 68 ) );
		}
		private void SetupCarFrames()
		{
			// Board space 0 gets its own frame range, 159 to 0. Every other space takes the next 4
			// frames in turn, so space 1 uses 0 to 4, space 2 uses 4 to 8, and space n uses 4(n-1)
			// to 4n.
			boardCarStartEndFrames = new StartEndLayer[ iBoardSpaces ];

			int iIndex = 0;
			int numFrames = 4;
			int currentFrame = 0;

			//Special Case: Air Time
			boardCarStartEndFrames[ iIndex ] = new StartEndLayer( 159, 0 );
			iIndex = 1;
			for( ; iIndex < iBoardSpaces; iIndex++ )
			{
				boardCarStartEndFrames[ iIndex ] = new StartEndLayer( currentFrame, (currentFrame + numFrames) );
				currentFrame += numFrames;
			}
		}

		#region Paychart Manimpulation Functions
		public override void InitPaycharts()
		{
			base.InitPaycharts();

			m_pPaychartObject.SetPayglassDrawRect( pAssetMap_GOL.coordLoader_Game.GetRect( 1 ) );

		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			return new HydraOnDemandPaychart( "GameOfLifePayDay" );
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart( e );

			assetMap_HydraBase.pSample_helpReturnToGame[ 1 ].Play();

			pButton_ChangeCharacterButton.SetEnabled( true );
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart( e );

			assetMap_HydraBase.pSample_helpPrevious[ 1 ].Play();

		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart( e );

			assetMap_HydraBase.pSample_helpNext[ 1 ].Play();
		}

		public override void HandleOpenPaycharts()
		{
			base.HandleOpenPaycharts();

			pButton_ChangeCharacterButton.SetEnabled(false);
		}

		#endregion
		#region Celebration Manipulation Functions

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager = new GameOfLifePayDayCelebrations( ShowAsCash );

			pSlotCelebrationManager.InitBaseSamples(new PhantomSample[] { pAssetMap_GOL.sample_GOL_Basegame_Bangups_Loop }, new PhantomSample[] { pAssetMap_GOL.sample_GOL_Basegame_Bangups_End_C });
			pSlotCelebrationManager.SetDoesBangupLoop( true );
			pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap_GOL.sample_GOL_Bonus_Music, pAssetMap_GOL.sample_GOL_Bonus_Bangups,null);
		}
		#endregion
		public override float GetYCoordForTheTopOfDashboard()
		{
			return pAssetMap_GOL.coordLoader_Game.GetRect(0).h;
		}
		public override void AddSlotEventListeners()
		{
			// All Hydra GameOfLifePayDaySlotGames are event driven, this means that you can use event handling
			// to override new technology. This method adds all of the listeners that this extended class
			// uses. It uses the ones from the base Hydra GameOfLifePayDaySlotGame class as well as the ones
			// added in by the sub GameOfLifePayDaySlotGame.

			base.AddSlotEventListeners();

			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded );
			SlotEventDispatcher.AddSlotEventListener( SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout );
		}

		public override void RemoveSlotEventListeners()
		{
			// All Hydra GameOfLifePayDaySlotGames are event driven, this means that you can use event handling
			// to override new technology. This method removes all of the listeners that this extended class
			// uses. It uses the ones from the base Hydra GameOfLifePayDaySlotGame class as well as the ones
			// added in by the sub GameOfLifePayDaySlotGame.

			base.RemoveSlotEventListeners();

			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FREE_SPINS_ENDED, HandleFreeSpinsEnded );
			SlotEventDispatcher.RemoveSlotEventListener( SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout );
		}

		public override void HandleSpinStarted(SlotEvent e)
		{

			// During simulated insta-spins outside free spins, the bet is reapplied before the
			// base spin starts.
			if( bInstaSpinsEnabled && bAlwaysCashOutDuringSimulation && !IsDoingFreeSpins )
			{
				SetBetPerLine( m_iBetPerLine ); //this should update everything to show the cash out for this bet.
			}

			base.HandleSpinStarted(e);

			//Disable Character Change until we are done with the spin
			pButton_ChangeCharacterButton.SetEnabled( false );
			pSprites_BTChangeButtonTextures[ iCurrentActiveCareerType ].StartAnimation();

			// The wheel outcome is read after the base spin start runs. This assumes mathModel is
			// a GameOfLifePayDayMathModel; any other type makes the cast give null.
			iWheelSpinResult = (mathModel as GameOfLifePayDayMathModel).iWheelOutcome;
		}
		public override void HandleSpinEnded(SlotEvent e)
		{

			base.HandleSpinEnded(e);

			//If We cant Make any transitions AND we have nothing to show from the last spin, reset the button
			if( GetDummyTotalWinAmount() <= 0 && !IsDoingFreeSpins && iNumFGSymbolsLanded != iNumFGSymsToTrigger  )
			{
				pButton_ChangeCharacterButton.SetEnabled( true );
				pSprites_BTChangeButtonTextures[ iCurrentActiveCareerType ].ClearActionsQueue();
				pSprites_BTChangeButtonTextures[ iCurrentActiveCareerType ].StopAnimation();
			}

			//This is used to enable and disable inputs where we can control it
			pListReelSets.At( GetCurrentWatermarkReelSetID() ).SetIsActive( bAllowWatermakrReelsToGaff );
		}

		public void HandleFreeSpinsEnded(SlotEvent e)
		{
			//If free spins are over and we are not doing a bigwin, enable the button
			if( !bShouldDoBigWin && !bDoingFreeSpinsUpgrade )
			{
				pButton_ChangeCharacterButton.SetEnabled( true );
			}
		}

		public void HandleFinishedPayout(SlotEvent e)
		{
			//If we are done with the payout and not in free spins, enable input
			if( !IsDoingFreeSpins )
			{
				pButton_ChangeCharacterButton.SetEnabled( true );
				pSprites_BTChangeButtonTextures[ iCurrentActiveCareerType ].ClearActionsQueue();
				pSprites_BTChangeButtonTextures[ iCurrentActiveCareerType ].StopAnimation();

			}
		}

		private void SetWinningLinesForBonus(BonusInformation pBonusInfo, HydraReelSet pSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol pSymbolImage = null;
			int iReelID = 0;
			int iRowID = 0;

			WinningLineInfo winningLine = new WinningLineInfo();
			winningLine.winningLineType = pBonusInfo.line.winningLineType;

			// Loop through all reels
			for (iReelID = 0; iReelID < pSet.GetNumberOfReels(); ++iReelID)
			{
				// Loop through all of the visible rows of that reel
				for (iRowID = 1; iRowID < pSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; ++iRowID)
				{
					pSymbolImage = pSet.GetHydraSymbolImage(iReelID, iRowID);
					if (pSymbolImage.GetIndex() == iSymbolType)
					{
						winningLine.AddSymbolOfInterest(iReelID, iRowID);

						winningLine.SetWinningHydraSymbol(pSymbolImage);

						symbolsInPayline.Add(pSymbolImage);
					}
				}
			}

			winningLine.winningSymbolCount = symbolsInPayline.Size();
			winningLine.SetSymbolsInPayline( symbolsInPayline );
			// The pay box colour is an RGB value of 253, 140, 0 out of 255, fully opaque.
			winningLine.payboxColor = new PhantomColor( (float)253 / 255, (float)140 / 255, (float)000 / 255, 1);
			winningLine.iReelSet = pSet.GetReelSetID();

			// The line stored in pBonusInfo is always replaced, but it is added to the reel set
			// for display only when the bonus asks for payline info.
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			    pSet.AddWinningLine(winningLine);
			pBonusInfo.line = winningLine;
		}

		//This does not go through event system, but is called from the ReelSetController
		//As a symbol lands. We are using this to check for which symbols land, and trigger any response
		//on event basis.
		public void HandleAnySymbolLanding(HydraReelSet pWaterMarkSet, HydraReelSet pSet, int iReelID)
		{
			bool isLastReel = iReelID == pSet.GetNumberOfReels() - 1;
			bool isSecondLastReel = iReelID == pSet.GetNumberOfReels() - 2;
			float fCurTime = PhantomUtil.PhantomGetTimeMS();

			int iRow = 0;
			//Show paydaymystery on last reel
			float fPayDayDelay = 450f; //This is to account for acceleration time
			if( isLastReel )
			{
				// Only reel 0 is searched for symbol 11, but the check waits until the last reel
				// lands. The animation is then started fPayDayDelay ms later.
				iRow = ReelHasSymbol( pSet, 0, 11);
				//-1 means bpayday was not found, incase of a partician, payday is not
				//the final symbol to land
				if( iRow > -1 )
				{
					PhantomPoint pPoint = pSet.GetSymbolMidPosition(0, iRow);
					pSprite_PaydaySymbolLand.SetMidPosition( pPoint );
					pSprite_PaydaySymbolLand.SetFadeLevel( 1f );
					pSprite_PaydaySymbolLand.QueueStartAnimation( fCurTime + fPayDayDelay );
					bPayDaySymbolLanded = true;
				}
			}

			iRow = ReelHasSymbol(pSet, iReelID, 10);
			if (iRow > -1)
			{
				m_nBonusTriggerSoundsPlayed++;

				bool bCorrectTriggerOrder = false;
				// The trigger symbols count only when they land in order: reel 0 first, then reel
				// 2, then reel 4. iNumFGSymbolsLanded is the number already counted, so a symbol
				// on any other reel, or out of order, is ignored.
				if( iNumFGSymbolsLanded == iReelID && iNumFGSymbolsLanded == 0 )
				{
					bCorrectTriggerOrder = true;
				}
				else if( iReelID == 2 && iNumFGSymbolsLanded == 1 )
				{
					bCorrectTriggerOrder = true;
				}
				else if( iReelID == 4 && iNumFGSymbolsLanded == 2 )
				{
					bCorrectTriggerOrder = true;
				}

				if( bCorrectTriggerOrder )
				{

					PhantomPoint pPoint = pSet.GetSymbolMidPosition(iReelID, iRow);
					// iNumFGSymbolsLanded picks the sprite slot and the trigger sound before it is
					// incremented, so the first valid landing uses slot 0.
					pSprites_BonusSymTrigger[ iNumFGSymbolsLanded ].SetMidPosition( pPoint );
					pSprites_BonusSymLand[ iNumFGSymbolsLanded ].SetMidPosition( pPoint );

					//Play animation on the symbol
					pSprites_BonusSymLand[ iNumFGSymbolsLanded ].QueueFade( fCurTime + fPayDayDelay, 0, 1, 0 );
					pSprites_BonusSymLand[ iNumFGSymbolsLanded ].QueueStartAnimation( fCurTime + fPayDayDelay );

					//Play the correct sound on the correct reel
					pSprite_DummySound.QueueFadeInSound(fCurTime, (10), pAssetMap_GOL.samples_BonusTrigger_[iNumFGSymbolsLanded], false, 100);
					iNumFGSymbolsLanded++;
				}
			}

			// Anticipation starts as the second-last reel lands, once one more trigger symbol
			// would complete the set. For example, with 3 needed and 2 landed, the last reel is
			// held for ANTICIPATION_DELAY. It is skipped during a skill stop.
			if( !m_bDoingSkillStop && iNumFGSymbolsLanded >= iNumFGSymsToTrigger - 1 && !isLastReel && isSecondLastReel)
			{
				pSprite_DummySound.QueueFadeInSound(fCurTime, 10, pAssetMap_GOL.sample_anticipation2, false, 100);
				pSprite_DummySound.QueueFadeOutSound( fCurTime + ANTICIPATION_DELAY, 10, pAssetMap_GOL.sample_anticipation2, false );
				pAssetMap_GOL.sample_anticipation2.Play();
				// The watermark reel set is delayed by the same amount so that it stays in step
				// with the visible reel set.
				pSet.StopReel( (iReelID + 1), ANTICIPATION_DELAY );
				pWaterMarkSet.StopReel( (iReelID + 1), ANTICIPATION_DELAY );
			}

			//Hide all the visual feedback for payday when the last reel lands
			if( isLastReel &&  iNumFGSymbolsLanded != iNumFGSymsToTrigger)
			{
				for( int i = 0; i < iNumFGSymbolsLanded; i ++ )
				{
					pSprites_BonusSymLand[i].ClearActionsQueue();
					pSprites_BonusSymLand[i].SetFadeLevel(0);
				}
			}
		}

		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();
		}

		protected override void HandleWinningSpin(long lWinAmount)
		{
			base.HandleWinningSpin(lWinAmount);
		}

		public override void PreSpinCleanUp()
		{
			base.PreSpinCleanUp();

		}
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			bAwardingPaydayMysteryPrize = false;
			m_nBonusTriggerSoundsPlayed = 0;

			//Reset Modifiers
			pegginiWinAmount = 0;
			careerDayWinAmount = 0;
			paydayAwardsWinAmount = 0;
			paydayMysteryAward = 0;
			pList_BreakTimeSymbolsOnReels.Clear();
			lCareerMatchAmount = 0;
			nWheelSymbolRow = 0;
			bWheelChanged = false;
			iArrowSymbolRow = -1;
			nRowForArrowSymbolToKeepTrackOf = -1;
			nNumBreakTimeSymsThatWereChanged = 0;
			lBreakTimeWinAmtinFreeThrows = 0;
			iSpacesToMove = -1;
			bPayDaySymbolLanded = false;
			bCarPassedLastSpace = false;
			lScatterWithMultPay = 0;
			pSprite_MainScreenMultiplierBack.SetFadeLevel( 0 );
			// The multiplier number sprites are 1-based, so multiplier n uses slot n-1, and 0
			// means none is shown. The current one must be hidden before the value is reset.
			if( iAllBunniesMultiplier > 0 )
			{
				pSprite_MainScreenMultiplierNums[ iAllBunniesMultiplier - 1].SetFadeLevel( 0 );
			}
			iAllBunniesMultiplier = 0;

			GenerateFreeSpinsCheat();

			pSprite_PaydaySymbolLand.ClearActionsQueue();
			pSprite_PaydaySymbolLand.SetFadeLevel( 0 );
			for( int i = 0; i < iNumFGSymsToTrigger; i ++ )
			{
				pSprites_BonusSymTrigger[i].ClearActionsQueue();
				pSprites_BonusSymTrigger[i].SetFadeLevel(0);
				pSprites_BonusSymLand[i].ClearActionsQueue();
				pSprites_BonusSymLand[i].SetFadeLevel(0);

			}
			iNumFGSymbolsLanded = 0;

			//Update FG Spin counter
			if( IsDoingFreeSpins )
			{
				// The counter is decremented when the spin is reset. The text is only updated
				// while the count stays at 0 or above.
				nNumberOfFreeSpinsLeft --;
				if( nNumberOfFreeSpinsLeft >= 0 )
				{
					//Update the spin counter
					pSprite_FGSpinFont.SetText( nNumberOfFreeSpinsLeft.ToString() );
				}
			}

			//If we are in the middle of interpolating and just reset it to 0, we will play it in reverse
			//This assures us that the first spin EVER, we animate forward, futur spins we reverse and forward.
			if( pSprite_CareerMeterAEComp.IsAnimationPlaybackFlipped() )
			{
				pSprite_CareerMeterAEComp.FlipAnimationPlayback();
				pSprite_CareerMeterAEComp.GetAEComp().SetStartFrame(0);
				pSprite_CareerMeterAEComp.GetAEComp().SetEndFrame(0);
				pSprite_CareerMeterAEComp.StartAnimation();
			}
		}

		private void StopAndClearPayAnimations()
		{
			for( int i = 0; i < iNumFGSymsToTrigger; i ++ )
			{
				pSprites_BonusSymTrigger[i].ClearActionsQueue();
				pSprites_BonusSymTrigger[i].SetFadeLevel(0);
				pSprites_BonusSymLand[i].ClearActionsQueue();
				pSprites_BonusSymLand[i].SetFadeLevel(0);
			}

		}
		private void PlayPayAnimation(float fTime, WinningLineInfo winningLine, int iLineIndex)
		{

		}
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);

			SlotEventShowWinningLine pShowWinningLine = e as SlotEventShowWinningLine;
			WinningLineInfo winningLine = pShowWinningLine.winningLines.At(pShowWinningLine.currentShowingIndex);

			//Stop all previous winner animations
			StopAndClearPayAnimations();

			// The first base call at the top of this method has already run, so the base handler
			// runs twice per shown line; the clears above and below are placed around this second
			// pass.
			base.HandleShowWinningLine(e);

			//Hide payday mystery trigger
			int iChannel = 0;
			for( ; iChannel < 5; iChannel ++ )
			{
				pSprite_PayDayLetterOverlay[ iChannel ].ClearActionsQueue();
				pSprite_PayDayLetterOverlay[ iChannel ].SetFadeLevel( 0 );
			}
			pSprite_PayDayFont.SetFadeLevel( 0 );

			PhantomArrayList<HydraSymbol> pSymbols = winningLine.GetSymbolsInPayline();

			//This to show which symbols won on FreeSpin trigger
			//This is needed because we are reordering the reels now, for the rest of the game after
			//free spin trigger.
			if (winningLine.paylineIndex > -1 && winningLine.text.Contains("PayDay Award"))
			{

				for (iChannel = 0; iChannel < winningLine.winningSymbolCount; ++iChannel)
				{
					// The texture index is winningSymbolCount - 2, so a count of 2 picks texture
					// 0; a count below 2 gives a negative index. A new sprite replaces the overlay
					// at this channel each time a PayDay line is shown.
					pSprite_PayDayLetterOverlay[ iChannel ] = PhantomSpriteFactory.CreateTextureSprite( pAssetMap_GOL.pTextures_BreakTime_LargeTexture[(winningLine.winningSymbolCount-2)] , new PhantomPoint(), 0f);
					pSprite_PayDayLetterOverlay[ iChannel ].SetMidPosition( pSymbols[iChannel].GetMidPosition() );
					pSprite_PayDayLetterOverlay[ iChannel ].SetFadeLevel( 1 );
				}

				pSprite_PayDayFont.SetFadeLevel( 1 );
				//Place it on the last one transparently
				pSprite_PayDayFont.SetMidPosition( pSymbols[iChannel-1].GetMidPosition() );
				// lPaydayWinAmounts is indexed by symbol count minus 2, matching the texture
				// choice above. For example, 3 symbols read lPaydayWinAmounts[1], which is then
				// scaled by the payout multiplier.
				pSprite_PayDayFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies( lPaydayWinAmounts[ iChannel - 2 ] * GetMultiplierForPayout(), true, m_iBetPerLine >= 100,false, 1, true ) );

			}

			//If we have changed the symols during a freespin, we set the new type on the second pass
			if (nNumBreakTimeSymsThatWereChanged >= 1 && winningLine.text.Contains("Scatter Pay"))
			{
				// Only reels 0 and 4 can have a symbol turned wild here. A row of -1 means that
				// reel had no symbol to change.
				if (pList_ReelsToBecomeWild[0] && iFirstBreakTimeSymbolRow > -1)
				{
					GetCurrentReelSet().SetSymbolType(0, iFirstBreakTimeSymbolRow, 13);//13-Wild
				}
				if (pList_ReelsToBecomeWild[4] && iSecondBreakTimeSymbolRow > -1)
				{
					GetCurrentReelSet().SetSymbolType(4, iSecondBreakTimeSymbolRow, 13);
				}
			}
			else if (nNumBreakTimeSymsThatWereChanged >= 1 )
			{
				if (pList_ReelsToBecomeWild[0] && iFirstBreakTimeSymbolRow > -1)
				{
					GetCurrentReelSet().SetSymbolType(0, iFirstBreakTimeSymbolRow, 0);
				}
				if( pList_ReelsToBecomeWild[4] && iSecondBreakTimeSymbolRow > -1)
				{
					GetCurrentReelSet().SetSymbolType(4, iSecondBreakTimeSymbolRow, 0);
				}
			}
			//change symols back if changed
			if (bWheelChanged)
			{
				//Hack to prevent two wheels being found
				//(If modifier win, change symbol back to normal at last
				if (nWheelSymbolRow > 0 && winningLine.text.Contains("Career Match"))
				{
					//We are toggling a specific row, and a specific reelset
					//In this case we only have 1 set, but we always need to SetSymbolType for active groups
					GetCurrentReelSet().SetSymbolType(2, nWheelSymbolRow, 12);
				}
				else if (nWheelSymbolRow > 0 )
				{
					GetCurrentReelSet().SetSymbolType(2, nWheelSymbolRow, 0);
				}

			}
		}
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			//Stop all winner animations
			StopAndClearPayAnimations();

			//Hide payday mystery trigger
			int iChannel = 0;
			for( ; iChannel < 5; iChannel ++ )
			{
				pSprite_PayDayLetterOverlay[ iChannel ].ClearActionsQueue();
				pSprite_PayDayLetterOverlay[ iChannel ].SetFadeLevel( 0 );
			}
			pSprite_PayDayFont.SetFadeLevel( 0 );

			//Stop All Multiplier fade out
			pSprite_MainScreenMultiplierBack.SetFadeLevel( 0 );
			if( iAllBunniesMultiplier > 0 )
			{
				pSprite_MainScreenMultiplierNums[ iAllBunniesMultiplier - 1 ].SetFadeLevel( 0 );
			}
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			// Free spins use reel set 1 with watermark set 3, and normal spins use set 0 with
			// watermark set 2. The two methods below must stay mirrored.
			SwitchToSet( 1, true );
			ToogleReelSet( 2, false, true );
			ToogleReelSet( 3, true, true );
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			SwitchToSet( 0, false );
			ToogleReelSet( 2, true, true );
			ToogleReelSet( 3, false, true );
		}

		private void ToogleReelSet( int iSetId, bool bActive, bool isWaterMarkReel = false )
		{
			pListReelSets.At(iSetId).SetIsActive( bActive );
			pListReelSets.At(iSetId).SetIsVisible( bActive );
			// Watermark reel sets never broadcast line info, even when they are active.
			pListReelSets.At(iSetId).SetDoBroadcastLineInfo( isWaterMarkReel ? false: bActive );
		}

		public override void SpinActiveReels()
		{
			// The watermark set is forced active before spinning, which undoes the deactivation
			// that HandleSpinEnded may have applied.
			pListReelSets.At(GetCurrentWatermarkReelSetID()).SetIsActive(true);
			for (int i = 0; i < pListReelSets.Size(); ++i)
			{
				pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
				if (pListReelSets[i].GetIsActive())
				{
					pListReelSets[i].SpinAllReels(fFirstReelSpinDuration, mathModel);
				}
			}

			//Just here for legacy, currently true everywhere, and virtual
			RecordSlotAnalyticsThisSpin();

			_bHasSpunOnce = true;
		}

		private void CharacterChangeClicked(ButtonEvent e)
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			float fSpeed = 1000; //1s
			EndPaylineCycling();

			//Background Music
			pSprite_DummySound.QueueFadeInSound(fCurTime, 10, pAssetMap_GOL.sample_Career_Change_BG_Music, true, 100);
			//Pop in sound
			pSprite_DummySound.QueueFadeInSound(fCurTime, 10, pAssetMap_GOL.sample_Change_Menu_Pop_Up, false, 100);
			SlotEventDispatcher.Broadcast( new SlotEventDisableInput() );

			//If the animation is finished
			if( pSprite_CareerButtons_Anims[0].GetFadeLevel() < 1 )
			{
				for( int i = 0; i < numBreakTimeCareers; i ++ )
				{
					//Start Intro to Character Select Screen
					//Show Break Time
					pSprites_BreakTimeCharStands[i].ClearActionsQueue();
					pSprites_BreakTimeCharStands[i].SetMidPosition(pAssetMap_GOL.coordLoader_Game.GetMidPoint(4));
					pSprites_BreakTimeCharStands[i].SetFadeLevel(1f);
					pSprites_BreakTimeCharStands[i].QueueMove( fCurTime, pAssetMap_GOL.coordLoader_Game.GetMidPoint(4), pAssetMap_GOL.coordLoader_Game.GetMidPoint(29 + i), fSpeed );

					pSprite_CareerButtons_Anims[i].ClearActionsQueue();
					pSprite_CareerButtons_Anims[i].SetMidPosition( pAssetMap_GOL.coordLoader_Game.GetMidPoint(34) );
					pSprite_CareerButtons_Anims[i].SetFadeLevel(1f);
					pSprite_CareerButtons_Anims[i].QueueMove( fCurTime, pAssetMap_GOL.coordLoader_Game.GetMidPoint(34), pAssetMap_GOL.coordLoader_Game.GetMidPoint(35 + i ) , fSpeed );
				}

				//Button Press
				pSprites_BTChangeButtonTextures[ iCurrentActiveCareerType ].StartAnimation();

				//Fade Screen
				pSprite_BlackBackdrop.QueueFade( fCurTime, 0f, fBackDropMaxAlpha, fSpeed );

				//Disable Button until animation finishes
				pButton_ChangeCharacterButton.SetEnabled( false );

				//Enable Character Selectors Button After animations
				HydraTime.StartTimer( fSpeed, false, -1, EnablecharacterButtons );
			}

		}

		private void EnableChangeCharacterButton()
		{
			pButton_ChangeCharacterButton.SetEnabled( true );
			SlotEventDispatcher.Broadcast( new SlotEventEnableInput() );

			pSprite_DummySound.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 10, pAssetMap_GOL.sample_Career_Change_BG_Music, false);
		}

		private void EnablecharacterButtons()
		{
			for( int i = 0; i < numBreakTimeCareers; i ++ )
			{
				//Enable all buttons once we get here
				pButtons_SelectCharacterButtons[i].SetEnabled( true );
			}
		}

		private void CharacterClicked(ButtonEvent e)
		{
			float fSpeed = 1000;
			float fCurTime = PhantomUtil.PhantomGetTimeMS();

			int iCareerID = e.eventID;


			for( int i = 0; i < numBreakTimeCareers; i ++ )
			{
				pSprites_BreakTimeCharStands[i].ClearActionsQueue();
				pSprites_BreakTimeCharStands[i].QueueFade( fCurTime, 1, 0, fSpeed );
				pSprites_BreakTimeCharStands[i].QueueMove(fCurTime, pAssetMap_GOL.coordLoader_Game.GetMidPoint(29 + i), pAssetMap_GOL.coordLoader_Game.GetMidPoint(4), fSpeed);

				pSprite_CareerButtons_Anims[i].ClearActionsQueue();

				pSprite_CareerButtons_Anims[i].QueueFade( fCurTime, 1, 0, fSpeed );
				pSprite_CareerButtons_Anims[i].QueueMove(fCurTime, pAssetMap_GOL.coordLoader_Game.GetMidPoint(35 + i), pAssetMap_GOL.coordLoader_Game.GetMidPoint(34), fSpeed);

				pButtons_SelectCharacterButtons[i].SetEnabled( false );
			}

			//Fade Screen
			pSprite_BlackBackdrop.QueueFade( fCurTime, fBackDropMaxAlpha, 0, fSpeed );

			//Disable Button until animation finishes
			pButton_ChangeCharacterButton.SetEnabled( false );

			//Enable Character Selectors Button After animations
			HydraTime.StartTimer( fSpeed, false, -1, EnableChangeCharacterButton );

			ChangeCharacter( iCareerID );

			pSprite_DummySound.QueueFadeInSound(fCurTime, 10, pAssetMap_GOL.sample_Change_Menu_Select, false, 100);
		}

		private void ChangeCharacter( int iCareerID )
		{

			// The stand animation is cloned so the selected copy plays on its own, separate from
			// the selection-screen sprite.
			pSprites_BreakTimeSelectedCharStands = PhantomSpriteFactory.CreateAnimatingAECompSprite(pSprites_BreakTimeCharStands[ iCareerID ].GetAEComp().Clone(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(4), 1.0f);

			SetCareerSelected( iCareerID );

			ChangeCareerSymOnReels( iCareerID, nCurrentActiveCareerLevel );

			//Update pSprite_CareerMeterAEComp colors

			pSprite_CareerMeterAEComp.GetAEComp().SetColorForLayer( 1, pColors_CareerMeterColors[ iCareerID ] );

			pSprite_FGSpinCounter.SetColor( pColors_CareerMeterColors[ iCareerID ] );
			pSprite_FGSpinCounter.SetFadeLevel( 0 );
		}


		/// <summary>
		/// The draw order sets the stacking, with later calls drawn on top, so the paylines and
		/// celebrations sit above the symbols and overlays.
		/// </summary>
		protected override void RenderGameLayers()
		{
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderPaylineLayer();
			RenderCelebrations();
			RenderChangeBetWarningInterface();
			RenderBorderLayer();
		}

		public override void RenderBonusRound()
		{
			//We changed from freespin, now we need to rerender on transition only
			RenderGameLayers();
		}

		public override void RenderReelPlateLayer()
		{
			//Draw all other reel plates first
			base.RenderReelPlateLayer();

			pSprite_FGReelPlate.Draw();

			pSprite_BaseReelFrameShadow.Draw();
			pSprite_FGFrameShadow.Draw();

		}

		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
		}

	}

}
