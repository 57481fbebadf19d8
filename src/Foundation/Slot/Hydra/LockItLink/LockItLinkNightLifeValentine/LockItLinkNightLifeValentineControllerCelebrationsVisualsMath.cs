using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
	[RequireComponent(typeof(LockItLinkNightLifeValentineSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeValentineGameController : SGSlotGameController<LockItLinkNightLifeValentineSlotGame>
	{
		protected override void Awake ( )
		{
			base.Awake( );

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	class LockItLinkNightLifeValentineCelebrations : HydraSlotCelebrations
	{
		private bool bShouldNextCountupBeInstant = false;

		protected PhantomSample pSample_BigWin;
		protected PhantomSample pSample_Coins;
		public PhantomSprite sprite_BigWinFrame = null;
		protected PhantomSprite pSprite_SoundDummy = null;

		private bool bShowAsCash = false;
		private int iFreeSpinID = -1;

		public LockItLinkNightLifeValentineCelebrations(bool bShowingCash) : base(bShowingCash)
		{
			bShowAsCash = bShowingCash;
			fFreeSpinsMusicFadeOutDuration = 1000;
		}

		protected override void InitVariables()
		{
			base.InitVariables();

			sprite_BigWinFrame = new PhantomSprite();
			pSprite_SoundDummy = new PhantomSprite();
		}

		override public void StopCelebrations()
		{
			// The first FS does not have a 'big win' bang, so encapsulate the camouflage_freespins to
			// ensure that another isn't started.
			bool bWasDoingFreeSpins = m_bDoingFreeSpins;
			SetDoingFreeSpins(m_bDoingFreeSpins && iFreeSpinID == 1);
			base.StopCelebrations();
			SetDoingFreeSpins(bWasDoingFreeSpins);
		}

		override protected int GetPayoutThreshold(long betAmount, long winAmount)
		{
			// A threshold of 0 is returned for a forced-instant count-up and for the first free
			// spin, which has no big win bang.
			if (bShouldNextCountupBeInstant || (m_bDoingFreeSpins && iFreeSpinID == 1))
			{
				return 0;
			}

			return base.GetPayoutThreshold(betAmount, winAmount);
		}

		override protected float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			if (bShouldNextCountupBeInstant)
			{
				// An instant count-up also clears the bang-up sample index, so
				// GetCelebrationSample returns null and no counter sound plays. The flag is reset
				// here so only one count-up is affected.
				iBangupSampleIndex = -1;
				bShouldNextCountupBeInstant = false;
				return 0;
			}
			return base.GetCountupDuration(betAmount, totalWinAmount);
		}

		public float GetCountupDurationAccessor(long totalWinAmount)
		{
			return GetCountupDuration(GetTotalBetAmount(), totalWinAmount);
		}

		public PhantomSample GetCelebrationSampleAccessor()
		{
			return GetCelebrationSample(0);
		}

		override protected PhantomSample GetCelebrationSample(int iCelebrationLevel)
		{
			if ( pSamples_BaseCounters != null &&
				 iBangupSampleIndex != -1)
			{
				// This scales the bang-up index into the counter sample array. Example: an index
				// of 3 with 6 win amounts and 4 samples gives (int)(0.5 * 4) = 2. An index equal
				// to iWinAmounts.Length would land one past the end of the array.
				int bangUpPercentOffset = (int)(iBangupSampleIndex/(iWinAmounts.Length*1f) * (pSamples_BaseCounters.Length));
				if (pSamples_BaseCounters[bangUpPercentOffset] != null)
				{
					return pSamples_BaseCounters[bangUpPercentOffset];
				}
			}

			return null;
		}

		override protected PhantomSample GetCelebrationStinger(int iCelebrationLevel)
		{
			if (pSamples_BaseStingers != null &&
				iBangupSampleIndex != -1)
			{
				int bangUpPercentOffset = (int)(iBangupSampleIndex/(iWinAmounts.Length*1f) * pSamples_BaseStingers.Length);
				if (pSamples_BaseStingers[bangUpPercentOffset] != null )
				{
					return pSamples_BaseStingers[bangUpPercentOffset];
				}
			}

			return null;
		}

		public override void AddSlotEventListeners()
		{
			base.AddSlotEventListeners();

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
		}

		public override void RemoveSlotEventListeners()
		{
			base.RemoveSlotEventListeners();

			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
		}

		protected void HandleFreeSpinsTriggered(SlotEvent e)
		{
			iFreeSpinID = ((SlotEventFreeSpinsTriggered)e).uniqueBonusID;
		}

		protected override void HandleFreeSpinsEnded(SlotEvent e)
		{
			base.HandleFreeSpinsEnded(e);

			int iBonusId = ((SlotEventFreeSpinsEnded)e).bonusID;
			// Only when bonus id 3 ends is the next count-up made instant.
			if (iBonusId == 3)
			{
				bShouldNextCountupBeInstant = true;
			}
		}

		protected override void HandleFreeSpinsStarted(SlotEvent e)
		{
			ResetWinOffset();

			SetDoingFreeSpins(true);
		}

		public void AddBigWinSamples(PhantomSample pSample_BW, PhantomSample pSample_BW_Coins)
		{
			pSample_BigWin = pSample_BW;
			pSample_Coins = pSample_BW_Coins;
		}

		public void AddBigWinFrame(AnimatingAEComposition aeComp_BigWinBackground, PhantomPoint pPoint_BigWinBG)
		{
			sprite_BigWinFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BigWinBackground, pPoint_BigWinBG, 0);
		}

		override public void DrawWinMeterCelebrations()
		{
			sprite_BigWinFrame.Update();
			sprite_BigWinFrame.Draw();
			base.DrawWinMeterCelebrations();
		}

		public void SetWinFontMidPositionDynamically(PhantomRect pRect_BigWin)
		{
			pSprite_WinAmount.SetMidPosition(pRect_BigWin.Center());
			sprite_BigWinFrame.SetMidPosition(pRect_BigWin.Center());
		}

		public void SetPulseScaleOnWinFont(float fTime, float bottomScale, float topScale, float oscilationDuration, float delayBetweenPulses)
		{
			pSprite_WinAmount.SetPulseScale(fTime, bottomScale, topScale, oscilationDuration, delayBetweenPulses);
		}

		public void PlayCoinSpray(float fTime)
		{
			pMainAreaAward_Sprite[1].QueueStartAnimation(fTime);
		}

		public void StopCoinSpray(float fTime)
		{
			pMainAreaAward_Sprite[1].QueueStopAnimation(fTime);
		}

		public void HackAddToAccumulator(long credits, float fDuration, float fStartTime)
		{
			m_Accumulator_winAmount.Add(credits, fDuration, fStartTime);
		}

		public void EndPulseScaleOnWinFont()
		{
			pSprite_WinAmount.EndPulseScale();
		}

		public float PlayBangupManually(long betAmount, long creditsWon, float fDelayBangupStart)
		{
			float duration = GetCountupDuration(betAmount, creditsWon);

			// GetCountupDuration runs first because it may set iBangupSampleIndex to -1. When that
			// happens no sample is queued here.
			PhantomSample bangupSample = GetCelebrationSample(iBangupSampleIndex);
			if (bangupSample != null)
			{
				pSprite_SoundDummy.QueuePlaySound(HydraTime.Time + fDelayBangupStart, bangupSample as PhantomSample);
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time + fDelayBangupStart + duration, bangupSample as PhantomSample);
			}

			return duration;
		}

		protected override void UpdateMainAreaParticleSystems()
		{
			base.UpdateMainAreaParticleSystems();

			pSprite_SoundDummy.Update();
		}

		public void KillBangup()
		{
			// Queued sound actions are cleared first, so an earlier queued play cannot restart the
			// sound after this stop.
			pSprite_SoundDummy.ClearActionsQueue();

			if (GetCelebrationSample(iBangupSampleIndex) != null)
			{
				pSprite_SoundDummy.QueueStopSound(HydraTime.Time, GetCelebrationSample(iBangupSampleIndex) as PhantomSample);
			}
		}

		public void DrawWinMeterFont()
		{
			pSprite_WinAmount.SetFadeLevel(pSprite_WinAmountControl.GetFadeLevel());
			pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, (m_iBetPerLine >= 100), true, 1, bShowAsCash));
			pSprite_WinAmount.Update();
			pSprite_WinAmount.Draw();
		}

		public void RenderWinMeterFontUnconditionally()
		{
			pSprite_WinAmount.SetFadeLevel(1);
			sprite_BigWinFrame.SetFadeLevel(1);
			pSprite_WinAmount.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, (m_iBetPerLine >= 100), true, 1, bShowAsCash));
			pSprite_WinAmount.Update();
			pSprite_WinAmount.Draw();
		}

		override protected void StopWinMeterCelebrations()
		{
			pSprite_WinAmountControl.ClearActionsQueue();
			SetWinAmountFadeLevel(0);

			sprite_BigWinFrame.ClearActionsQueue();
			sprite_BigWinFrame.SetFadeLevel(0);

			for (int i = 0; i < 10; i++)
			{
				if (pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].ClearActionsQueue();
					pMainAreaAward_Sprite[i].KillParticles();
				}
			}

			if (GetCelebrationSample(iCurrentCelebrationLevel) != null)
			{
				// The check is on the celebration sample, but the fade is applied to
				// pSample_BigWin. That sample comes from AddBigWinSamples.
				pSample_BigWin.SetFadeOut(250f);
			}

			// Reset immediately
			if (pSample_Coins != null && pSample_Coins.IsPlaying())
			{
				pSample_Coins.Stop();
			}

			base.StopWinMeterCelebrations();
		}

		override protected void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			if (m_bDoingFreeSpins)
			{
				// During free spins the base sound is played with the flag inverted, so its normal
				// paying-out sound is used, and the free-spins variant is then added on top.
				base.PlayPayingOutSound(!m_bDoingFreeSpins);
				// There is a slightly different version of the normal paying-out sound for free spins
				// with this game.
				PlayFreeSpinsPayingOutSound();
			}
			else
			{
				base.PlayPayingOutSound(m_bDoingFreeSpins);
			}
		}

		public override float GetFreeSpinMusicVolumeDuringCountup()
		{
			// For this game, don't fade the music due to the bangup as it's being covered by sounds
			// in the game.
			return 0;
		}
	}

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeValentineFeatureVisuals : ILockitBonusVisuals
	{
		// Local member(s)...
		private LockItLinkNightLifeValentineAssetMap assetMap_Game;
		private LockItLinkRopeAnimationHandler ropeAnimHandler;
		private PhantomPoint[][] positions;
		private List<PhantomSprite> lockitSprites;
		private List<PhantomSprite> sprites_HeartBackgrounds;
		private List<PhantomSprite> sprites_HeartsPulsing;

		private PhantomSprite pSprite_DummyTimer;
		private PhantomSprite pSprite_Transition;
		private PhantomSprite pSprite_LongTransition;

		private List<SlotSymbolPosition> slotpositions_CellLocations;

		private bool bComingFromSelection = false;
		private HydraReelSet reelsetMain;
		private HydraReelSet reelsetLockItLink;

		// ...end

		public LockItLinkNightLifeValentineFeatureVisuals(HydraReelSet reelset_Main, HydraReelSet reelSet_LockItLink, HydraReelSet reelSet_LockItLinkGuarantee, LockItLinkNightLifeValentineAssetMap assetMap, PhantomSprite transition, PhantomSprite longTransition, PhantomSprite transoutParticle, LockItLinkRopeAnimationHandler ropeAnimHandler)
		{
			assetMap_Game = assetMap;
			reelsetMain = reelset_Main;

			reelsetLockItLink = reelSet_LockItLink;

			// Initialize the data from this journey
			positions = new PhantomPoint[reelsetMain.GetNumberOfReels()][];

			// Record the positions of this game
			for (int x = 0; x < reelsetMain.GetNumberOfReels(); x++ )
			{
				// The array has two extra slots and is filled from index 1. This keeps visible
				// rows 1-based, so slot 0 and the last slot stay null.
				positions[x] = new PhantomPoint[reelsetMain.GetNumberOfVisibleRowsForReel(x) + 2];
				for (int y = 1; y <= reelsetMain.GetNumberOfVisibleRowsForReel(x); y++ )
				{
					positions[x][y] = reelsetMain.GetSymbolMidPosition(x, y);
				}
			}

			// Transition data
			pSprite_Transition = transition;
			pSprite_LongTransition = longTransition;

			// Initialize locals
			this.lockitSprites = new List<PhantomSprite>();
			this.sprites_HeartBackgrounds = new List<PhantomSprite>();
			this.sprites_HeartsPulsing = new List<PhantomSprite>();
			this.pSprite_DummyTimer = new PhantomSprite();

			slotpositions_CellLocations = new List<SlotSymbolPosition>();

			this.ropeAnimHandler = ropeAnimHandler;
		}

		// ///////////////////////////////////////////////////////////////////////////////
		// GETTERS/SETTERS...
		// ///////////////////////////////////////////////////////////////////////////////

		public bool ComingFromSelection
		{
			get { return bComingFromSelection; }
			set { bComingFromSelection = value; }
		}

		public HydraReelSet ReelsetMain
		{
			get { return reelsetMain; }
			set { reelsetMain = value; }
		}

		public HydraReelSet ReelsetLockItLink
		{
			get { return reelsetLockItLink; }
			set { reelsetLockItLink = value; }
		}

		// //////////////////////////////////////////////////////////////////////////////
		// ...end

		// ///////////////////////////////////////////////////////////////////////////////
		// PUBLIC METHODS...
		// ///////////////////////////////////////////////////////////////////////////////
		public void Reset()
		{
			lockitSprites.Clear();
		}

		public void ResetRopeAnim()
		{
			ropeAnimHandler.ResetRopeSprites();
		}

		// Called to allocate the new lockit sprites that need to track to the locked symbol locations.
		public void AddNewLockits(List<CellContainer> addedCells, List<CellContainer> allClumps, ClumpingReport initialClumpReport)
		{
			// Handle scenario where the lockits are being created for the first time due to the 'lock it' animations.
			if (initialClumpReport != null)
			{
				CreateInitialLockitVisuals(initialClumpReport, allClumps);
			}
			else // Adding another new lockit to the reels
			{
				AddAdditionalLockits(addedCells, allClumps);
			}
		}

		private void CreateInitialLockitVisuals(ClumpingReport initialClumpReport, List<CellContainer> allClumps)
		{
			PhantomSprite newLockit_Sprite;
			bool bUsingLongSwitch = false;
			HydraSymbol currSymbol = null;
			int iSymbolIndex;
			float fFadeInDelay = 0;
			float fTransitionToMiddleTime = 250;          // Time for triangle to get to middle of screen (when black and hides proper lockit transition steps).
			float fBeginHeartMovesTime = (PhantomUtil.PhantomGetTimeMS() + fTransitionToMiddleTime);
			float fFinishHeartMovesTime = fBeginHeartMovesTime;
			float fHeartMoveFromTrigghtomidTime = 750;    // Time for heart (lockit) to get to the destination from the center of screen during transition.

			assetMap_Game.ResetAntiLeakObjectsForLockitFeature();

			// Determine if we are using the long or normal transition.
			PhantomPoint oldPos;
			PhantomPoint newPos;
			for ( int i = 0; i < initialClumpReport.OldPositions.Count; i++ )
			{
				oldPos = positions[initialClumpReport.OldPositions[i].XIndex][initialClumpReport.OldPositions[i].YIndex];
				newPos = positions[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex];
				// Any heart that changes reel column during the clump move selects the long
				// transition. A heart that moves only within its reel keeps the short one.
				if (oldPos.x != newPos.x)
				{
					bUsingLongSwitch = true;
					break;
				}
			}

			// Set up the transition
			PhantomSprite transitionSprite = bUsingLongSwitch ? pSprite_LongTransition : pSprite_Transition;
			// The short transition starts its animation 600 ms later. The long one starts at once.
			float fLongTransitionMore = (bUsingLongSwitch) ? 0 : 600;

			if (!ComingFromSelection)
			{
				transitionSprite.SetFadeLevel(1);
				transitionSprite.QueueStartAnimation(fBeginHeartMovesTime + fLongTransitionMore, false);
				transitionSprite.QueueFade(fBeginHeartMovesTime + 3300, 1, 0, 0);
			}

			// Pad a little extra as the transition is playing
			fBeginHeartMovesTime += 800;

			// Assign positioning to the new LockIt sprites
			for ( int i = 0; i < initialClumpReport.OldPositions.Count; i++ )
			{
				oldPos = positions[initialClumpReport.OldPositions[i].XIndex][initialClumpReport.OldPositions[i].YIndex];
				newPos = positions[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex];

				// Cache off the location of the symbol
				slotpositions_CellLocations.Add(new SlotSymbolPosition(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex));

				// Copy the 'tweener' heart symbol background ...
				newLockit_Sprite = new PhantomSprite();
				newLockit_Sprite = assetMap_Game.GetHeartSymbolBackgroundSprite();
				newLockit_Sprite.SetMidPosition(newPos);
				newLockit_Sprite.SetFadeLevel(0);
				sprites_HeartBackgrounds.Add(newLockit_Sprite);

				// Copy the 'tweener' symbol...
				newLockit_Sprite = new PhantomSprite();
				newLockit_Sprite = assetMap_Game.GetHeartSymbolSprite();
				newLockit_Sprite.SetMidPosition(oldPos);
				newLockit_Sprite.QueueMove(fBeginHeartMovesTime, oldPos, newPos, fHeartMoveFromTrigghtomidTime);
				newLockit_Sprite.SetFadeLevel(0);
				// The fade-in is timed from the original begin time, before the 800 ms pad was
				// added, so the sprites are already visible when they start to move.
				newLockit_Sprite.QueueFade(fFinishHeartMovesTime + fFadeInDelay, 0, 1, 0);

				lockitSprites.Add(newLockit_Sprite);

				// Copy the 'tweener' big heart pulse graphic ...
				currSymbol = GetSymbolFromCell(true, initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
				iSymbolIndex = currSymbol.GetIndex();

				// Initiate 'IdlePulse' animation
				newLockit_Sprite = new PhantomSprite();
				newLockit_Sprite = assetMap_Game.GetHeartPulseAnimationForLockItFeature(iSymbolIndex, true);
				newLockit_Sprite.SetMidPosition(newPos);
				newLockit_Sprite.SetFadeLevel(0);
				newLockit_Sprite.QueueStartAnimation(fBeginHeartMovesTime);

				sprites_HeartsPulsing.Add(newLockit_Sprite);

				// Copy the 'tweener' symbol for the 'Lockit' font items.
				if (iSymbolIndex == 11)
				{
					newLockit_Sprite = assetMap_Game.GetFeatureTransitionFont();
					newLockit_Sprite.SetText(((LockItLinkDecoratedSymbol)currSymbol).GetDecoratorFontSprite().GetText());
					newLockit_Sprite.SetDrawWithinWidth(currSymbol.GetSymbolWidth());
					newLockit_Sprite.SetMidPosition(oldPos);
					newLockit_Sprite.QueueMove(fBeginHeartMovesTime, oldPos, newPos, fHeartMoveFromTrigghtomidTime);
					newLockit_Sprite.SetFadeLevel(0);
					newLockit_Sprite.QueueFade(fFinishHeartMovesTime + fFadeInDelay, 0, 1, 0);

					lockitSprites.Add(newLockit_Sprite);
				}
				else
				{
					// Find the animating AE Comp symbol animation (only one for now).
					PhantomArrayList<PhantomSprite> vList = ((LockItLinkDecoratedSymbol)currSymbol).GetAECompSymbolAnimations();
					if ( vList.Size() > 0 )
					{
						PhantomSprite symbolAnimSprite = vList.At(0);

						// Copy the 'tweener' symbol...
						newLockit_Sprite = new PhantomSprite();
						newLockit_Sprite.CreateFromAnimatingAEComposition( symbolAnimSprite.GetAEComp() );
						newLockit_Sprite.SetMidPosition(oldPos);
						newLockit_Sprite.QueueMove(fBeginHeartMovesTime, oldPos, newPos, fHeartMoveFromTrigghtomidTime);
						newLockit_Sprite.SetFadeLevel(0);
						newLockit_Sprite.QueueFade(fFinishHeartMovesTime + fFadeInDelay, 0, 1, 0);

						lockitSprites.Add(newLockit_Sprite);
					}
				}
			}

			// Pad page to begin fade on the transition
			fBeginHeartMovesTime += ( (bUsingLongSwitch) ? 3300 : 2000 );

			// Slowly fade out the heart background artwork after all of the Lockits have dropped in...
			foreach (PhantomSprite currSprite in sprites_HeartBackgrounds)
			{
				currSprite.QueueFadeFromCurrent(fBeginHeartMovesTime - 500, 1, 0);
			}

			foreach (PhantomSprite currSprite in sprites_HeartsPulsing)
			{
				currSprite.QueueFadeFromCurrent(fBeginHeartMovesTime - 500, 1, 0);
			}

			// Slowly fade out the lockits after the rope has been placed
			foreach ( PhantomSprite currSprite in lockitSprites )
			{
				currSprite.QueueFadeFromCurrent(fBeginHeartMovesTime + 1500, 0, 0);
			}

			// We need to increment the time to account for the second portion of the animation sequence...
			fBeginHeartMovesTime += fTransitionToMiddleTime;

			// Animate rope into transition between locked and unlocked game...
			ropeAnimHandler.ResetRopeSprites();
			// The rope start is pushed back by the transition-to-middle time. The dummy timer then
			// waits until the rope animation ends, so IsCompleted reports the whole sequence.
			fBeginHeartMovesTime += ropeAnimHandler.StartRopeAnimation(fBeginHeartMovesTime, allClumps);

			// Dummy timer used to give this animation (visual element) a watchdog to await until the composite journey is finished.
			pSprite_DummyTimer.QueueDummyAction(fBeginHeartMovesTime, 0);

			// This is done only once, so nullify from here to be nice
			initialClumpReport = null;
		}

		private void AddAdditionalLockits(List<CellContainer> addedCells, List<CellContainer> allClumps)
		{
			bool bUpdateRope = false;
			int iSymbolIndex;
			HydraSymbol currSymbol = null;
			foreach ( CellContainer currCell in allClumps )
			{
				foreach (Cell clumpCell in currCell.Cells)
				{
					// Only cells in clumps of three or more get heart visuals. Cached positions
					// stop one cell from getting duplicate sprites across calls.
					if (currCell.CellCount >= 3 && !slotpositions_CellLocations.Contains(new SlotSymbolPosition(clumpCell.XIndex, clumpCell.YIndex)))
					{
						currSymbol = GetSymbolFromCell(false, clumpCell.XIndex, clumpCell.YIndex);
						iSymbolIndex = currSymbol.GetIndex();

						// Cache off the location of the symbol
						slotpositions_CellLocations.Add(new SlotSymbolPosition(clumpCell.XIndex, clumpCell.YIndex));

						// Copy the 'tweener' symbol background...
						PhantomSprite newLockitSprite = new PhantomSprite();
						newLockitSprite = assetMap_Game.GetHeartSymbolBackgroundSprite();
						newLockitSprite.SetMidPosition(currSymbol.GetMidPosition());
						newLockitSprite.QueueFadeFromCurrent(HydraTime.Time, 1, 0);

						sprites_HeartBackgrounds.Add(newLockitSprite);

						// Copy the 'tweener' big heart pulse graphic ...
						newLockitSprite = new PhantomSprite();
						newLockitSprite = assetMap_Game.GetHeartPulseAnimationForLockItFeature(iSymbolIndex, true);
						newLockitSprite.SetMidPosition(currSymbol.GetMidPosition());
						newLockitSprite.QueueFadeFromCurrent(HydraTime.Time, 1, 0);

						sprites_HeartsPulsing.Add(newLockitSprite);
					}
				}
			}
			StartHeartPulseAnimations();

			// Determine if we need to refresh the 'rope' animations
			foreach ( CellContainer addedCell in addedCells )
			{
				foreach ( CellContainer currCell in allClumps )
				{
					if (currCell.CellCount >= 3)
					{
						foreach ( Cell cell in addedCell.Cells )
						{
							if ( currCell.ContainsCell(cell) )
							{
								float fDummyTimerTime = PhantomUtil.PhantomGetTimeMS();
								ropeAnimHandler.ResetRopeSprites();
								fDummyTimerTime += ropeAnimHandler.StartRopeAnimation(fDummyTimerTime, allClumps);
								pSprite_DummyTimer.QueueDummyAction(fDummyTimerTime, 0);

								bUpdateRope = true;
								break;
							}
						}
					}

					if (bUpdateRope)
					{
						break;
					}
				}

				if (bUpdateRope)
				{
					break;
				}
			}
		}

		public void Update()
		{
			pSprite_DummyTimer.Update();

			// Update all of the sprites
			foreach ( PhantomSprite lockit in lockitSprites )
			{
				// Update the sprite
				lockit.Update();
			}

			foreach (PhantomSprite heartBackground in sprites_HeartBackgrounds)
			{
				// Update the sprite
				heartBackground.Update();
			}

			foreach ( PhantomSprite heartSymbol in sprites_HeartsPulsing )
			{
				// Update the sprite
				heartSymbol.Update();
			}

			// Update rope animations
			ropeAnimHandler.Update();
		}

		public void Draw()
		{
			foreach ( PhantomSprite lockit in lockitSprites )
			{
				// Draw the sprite
				lockit.Draw();
			}
		}

		public void DrawRope()
		{
			// The call to this function can be intensively expensive. Which is why the draw call is here, but the invoke call over in
			// the 'SlotSymbolAnimation' is set up to execute only when the win amount updates to stave the expense.
			ropeAnimHandler.Draw();
		}

		public void DrawHeartBackgrounds()
		{
			foreach (PhantomSprite heartBackground in sprites_HeartBackgrounds)
			{
				// Draw this element
				heartBackground.Draw();
			}
		}

		public void DrawHeartPulseAnimations()
		{
			foreach ( PhantomSprite heartSymbol in sprites_HeartsPulsing )
			{
				// Draw the sprite
				heartSymbol.Draw();
			}
		}

		public void ClearHeartAnimations()
		{
			sprites_HeartBackgrounds.Clear();
			sprites_HeartsPulsing.Clear();

			// You must clear the list of all active slot locations once the hearts fade out
			slotpositions_CellLocations.Clear();
		}

		public void StartHeartPulseAnimations()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			foreach (PhantomSprite heartSymbol in sprites_HeartsPulsing)
			{
				heartSymbol.QueueStartAnimation(fNow, false);
			}
		}

		public void StopHeartPulseAnimations()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			foreach (PhantomSprite heartSymbol in sprites_HeartsPulsing)
			{
				heartSymbol.QueueStopAnimation(fNow);
			}
		}

		public bool IsCompleted()
		{
			// This is true once the queued dummy action has run, which marks the end of the
			// transition and rope sequence.
			return ( pSprite_DummyTimer.ActionsComplete() );
		}//... end of IsCompleted()

		// Helper methods...
		private HydraSymbol GetSymbolFromCell(bool bMainReelSet, int x, int y)
		{
			if (bMainReelSet)
			{
				return reelsetMain.GetHydraSymbolImage(x, y);
			}
			return ReelsetLockItLink.GetHydraSymbolImage(x, y);
		}
	}//... end of class FeatureVisuals

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeValentineMathModel : HydraPhantomMathModel
	{
		// Reel sets for this math model
		public string[] sReelSets = new string[4] { "Main", "Free", "LockItSelect", "Heart" };

		private const string HEART_PRIZE_VALUES = "HeartPrizeVals";
		private const string HEART_SYMBOL_IDS = "HeartVals";
		public string[] sHeartIdWeights = new string[4] { "Main_Heart_R1245", "Main_Heart_R3", "FS_Heart_Value", "FS_Heart_Value" };
		private const string FS_MULTIPLIER = "FS_Mult";
		private const int HEART_ID = 11;
		private PhantomWeightTable pwtHeartSelection;

		public int CHEAT_iProgHeartToLand = -1;

		// Reel set ids
		private int[] LOCK_IT_REEL_INDICES = new int[] { 0, 3, 5, 6, 7, 9, 10, 11, 12, 13, 14 };

		// Used to generate the locked reels
		private int[] currentLockItReelState;

		// Index of the pattern that is currently landed
		private int iCurrentPatternIndex;

		// Mapping for the pattern values
		private const string PATTERN_TO_REEL_MAP_PREFIX = "PatternMapping_";
		private const int PATTERN_COUNT = 18;
		private const string PATTERN_TO_WINDOW_MAP = "PatternBitFlags";

		// Prefix for the locked reels
		private const string LOCK_IT_REEL_PREFIX = "HeartReel_";

		private int iLockItSelectReelStop = 0;

		const int ROWS = 3;


		public LockItLinkNightLifeValentineMathModel()
		{
			// Add all of the loaded reel sets
			foreach (string reelSet in sReelSets)
			{
				ReelProbKeys.Add(reelSet);
			}

			// Two entries of sHeartIdWeights are the same table name, so the Contains check keeps
			// the weight key list free of duplicates.
			foreach (string weightSets in sHeartIdWeights)
			{
				if (!WeightKeys.Contains(weightSets))
				{
					WeightKeys.Add(weightSets);
				}
			}

			// Load in the values.
			ValueKeys.Add(FS_MULTIPLIER);
			ValueKeys.Add(HEART_PRIZE_VALUES);
			ValueKeys.Add(HEART_SYMBOL_IDS);

			FreeSpinKeys.Add("FSCount");
			// "FSCount" is added twice, so the key list holds it at two positions.
			FreeSpinKeys.Add("FSCount");


			currentLockItReelState = new int[15];
			ValueKeys.Add(PATTERN_TO_WINDOW_MAP);

			// Add the locked reel strips
			foreach (int currIndex in LOCK_IT_REEL_INDICES)
			{
				ValueKeys.Add(LOCK_IT_REEL_PREFIX + currIndex);
			}

			for (int i = 1; i <= PATTERN_COUNT; i++)
			{
				ValueKeys.Add(PATTERN_TO_REEL_MAP_PREFIX + i);
			}
		}

		//Retrieve the replacement item from the current lockit reel
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			if (iReelSetId == 2)
			{
				return iLockItSelectReelStop;
			}

			return base.GetNextReelStop(iReelSetId, iReel);
		}

		protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
		{
			// A single random stop on reel 0 of set 2 is rolled once per mystery replacement.
			// GetNextReelStop then returns that same stop for every reel of set 2, so all those
			// reels land together.
			iLockItSelectReelStop = GetRandomStopForReel(2, 0);

			return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
		}

		protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// Only heart clumps on reel sets 0 and 1 (Main and Free) take a weighted heart id. All
			// other clumps fall through to the base model.
			if (iClumpIndex == HEART_ID && iReelSetId < 2)
			{
				// The cheat value is used only when it is set above HEART_ID and only on reel 2.
				// The default of -1 never triggers it.
				if (HEART_ID < CHEAT_iProgHeartToLand && iReel == 2)
				{
					return CHEAT_iProgHeartToLand;
				}

				// Reel set 0 or 1 times two, plus one on reel 2, picks the weight table. Example: set 0 reel 2
				// uses index 1, "Main_Heart_R3", and set 1 on any other reel uses index 2, "FS_Heart_Value".
				return GetArrayListValueAt(HEART_SYMBOL_IDS, GetWeightTable(sHeartIdWeights[((iReelSetId * 2) + ((iReel == 2 ? 1 : 0)))]).GetWeightedRandomID());
			}

			return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
		}

		public int GetValueForHeartSymbol(int iReelSetId, int iReel, int iSymbolId)
		{
			// Symbol ids count up from HEART_ID. 11 is an undecided heart that draws a prize, and
			// each later id maps to prize index id - 12. Example: id 13 gives prize index 1.
			int iWeightedOption = iSymbolId - HEART_ID;
			if (iWeightedOption == 0)
			{
				// The table is cloned before weights are removed, so the shared table used by
				// GetMysteryReplacementSymbol keeps all of its entries.
				pwtHeartSelection = GetWeightTable(sHeartIdWeights[(iReelSetId + ((iReel == 2 ? 1 : 0)))]).Clone();
				// Weights 0 to 3 are removed so that a heart resolved here can only draw from
				// entry 4 upward.
				for ( int i = 0; i < 4; i++ )
				{
					pwtHeartSelection.RemoveWeight(i);
				}

				iWeightedOption = pwtHeartSelection.GetWeightedRandomID();
			}
			else
			{
				iWeightedOption--;
			}

			return GetArrayListValueAt(HEART_PRIZE_VALUES, iWeightedOption);
		}

		public int GetValueForGoldLockItSymbol(int iSymbolID)
		{
			return GetArrayListValueAt(HEART_PRIZE_VALUES, iSymbolID - 12);
		}

		public int GetFSMultiplier(int iNumWildSymbolsLanded)
		{
			return GetArrayListValueAt(FS_MULTIPLIER, iNumWildSymbolsLanded);
		}

		protected void SetUpLockItReels()
		{
			for (int i = 0; i < currentLockItReelState.Length; i++)
			{
				int[] stops = GetLockItReelStrip(currentLockItReelState[i]);

				for (int j = 0; j < stops.Length; j++)
				{
					// Reel set 3 is "Heart" in sReelSets. The locked strips overwrite its saved
					// probabilities in place, and entry i of the state feeds reel slot i.
					SavedReelProbs[3][i][j] = stops[j];
				}
			}
		}

		protected int[] GetLockItReelStrip(int iRequestedID)
		{
			return GetArrayList(LOCK_IT_REEL_PREFIX + iRequestedID).ToArray();
		}

		public void SetCurrentPatternIndex(List<SlotSymbolPosition> listHeartPositions)
		{
			int iCurrentBitFlag = 0;
			// Builds a bit mask with one bit per heart cell: bit = reel + (row - 1) * 5, with rows
			// starting at 1 on a 5-reel window. Example: hearts at (reel 0, row 1) and (reel 2,
			// row 2) give 2^0 + 2^7 = 129.
			foreach (SlotSymbolPosition currReel in listHeartPositions)
			{
				iCurrentBitFlag += (int)Mathf.Pow(2, (currReel.reel + ((currReel.row - 1) * 5)));
			}

			// Check to see if this is an already existing pattern
			int[] iWindowArray = GetArrayList(PATTERN_TO_WINDOW_MAP).ToArray();
			iCurrentPatternIndex = -1;
			// Every entry is scanned without breaking, so if the mask appears more than once the
			// last matching index wins.
			for (int i = 0; i < iWindowArray.Length; i++)
			{
				if (iWindowArray[i] == iCurrentBitFlag)
				{
					iCurrentPatternIndex = i;
				}
			}

			// Default to the base case
			if (iCurrentPatternIndex == -1)
			{
				iCurrentPatternIndex = 0;
			}

			// Set the current lockit reel state from the index
			for (int i = 0; i < currentLockItReelState.Length; i++)
			{
				currentLockItReelState[i] = GetArrayListValueAt(PATTERN_TO_REEL_MAP_PREFIX + (iCurrentPatternIndex + 1), i);
			}

			// The strips must be rebuilt after the state is filled in, because SetUpLockItReels
			// reads currentLockItReelState.
			SetUpLockItReels();
		}
	}//... end of class MathModel
}//... end of namespace
