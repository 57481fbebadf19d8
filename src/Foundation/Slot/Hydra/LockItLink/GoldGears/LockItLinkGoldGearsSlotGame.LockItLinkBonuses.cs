/*
 * Starts, advances and finishes this slot game's bonuses: wild nudges, free-spin transitions,
 * jackpot pop-ups, the free-spin retrigger and the lock-it-link respin feature. InitBonus runs
 * once when a bonus becomes current, and UpdateBonus runs each frame and chooses work by
 * GetCurrentBonusID. Most cases hand back to the game through CheckPayoutStatus once a queued
 * sprite timer reports ActionsComplete. The lock-it-link feature is a state machine held in
 * _iMainBonusSubstate, with _iMiniBonusSubstate for its inner steps. InitLockItLinkBonusObject
 * must build the grid, clumping rules, visuals and AddToLockitBonus before InitLinkingBonus uses
 * them. InitLinkingBonus fills the cell-container lists and _bDoingInitialCLumping, and
 * InitLockItUpdateCreditBonus later reads them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


using RENNOTIA.Foundation.Utilities;
using RENNOTIA.Foundation.Payout;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;
using RENNOTIA.Foundation.Slot.Hydra.Animation;
using RENNOTIA.Foundation.Slot.Hydra.DataTypes;

using RENNOTIA.Foundation.Slot.Hydra.LockItLink;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD,IBonusController
	{

		#region Overrides
		/// <summary>
		/// Starts the current bonus by its ID and queues its sounds and sprite actions. UpdateBonus
		/// then polls whatever timer or sub-bonus this step set up.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();

			// Every action queued in one case uses this single timestamp, so the pop-up, the tally
			// and the timer all start together.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			switch (GetCurrentBonusID())
			{
				case NUDGE_BONUS_ID: InitNudgeAnim(); break;
				case FG_TRIGGER_BONUS_ID: _bonus_FreeSpinsTransIn.InitTransInEnter(); break;
				case FG_TRIGGER2_BONUS_ID: pSlotCelebrationManager.StartFreeSpinMusic(); _bonus_FreeSpinsTransIn.InitTransInExit(); break;
				// The tally shows free-spin winnings plus iFreeSpinWinOffset. For example, 12000 +
				// 500 is formatted from 12500 pennies.
				case FG_END_BONUS_ID: pSlotCelebrationManager.StopFreeSpinMusic(250.0f); EndPaylineCycling(); _bonus_FreeSpinsTransOut.InitTransOutEnter(HydraUtil.GetFormattedNumberStringFromPennies((m_i64FreeSpinWinAmount + iFreeSpinWinOffset), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash)); break;
				case FG_END2_BONUS_ID: _bonus_FreeSpinsTransOut.InitTransOutExit(); break;
				// Clears pay animations and resets the lock-it-link state machine. From here,
				// UpdateBonus drives the feature through UpdateLockItLinkAnytime.
				case INTEGRATED_FEATURE_BONUS_ID: FadeOutAmbientStoryBoardMusic(250.0f); KillAllPayAnim(); InitLockItLinkAnytimeBonus(); break;
				case JACKPOT_MINOR_BONUS_ID:
					{
						// With insta spins on, this case sets no win amount and queues no pop-up
						// and no 2000 ms timer.
						if (!bInstaSpinsEnabled)
						{
							// Win = heart value from the math model, using index 1 in free spins
							// and 0 otherwise, times total bet. For example, a value of 20 at a
							// 50-penny bet gives 1000 pennies.
							m_i64BonusWinAmount = ((LockItLinkGoldGearsMathModel)mathModel).GetValueForHeartSymbol(IsDoingFreeSpins ? 1 : 0, 3, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID) * GetTotalBetAmount(true);
							string sWinTextMinor = HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
							_assetMap_GoldGears.sample_GGJackpotMajor.Play();
							// The minor and major cases share one pop-up composition. They differ
							// only in which layer they disable (3 here, 2 for major) and in the
							// sound. Layer 4's replacement sprite carries the win text.
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().SetLayerDisabled(3, true);
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().GetLayer(4).GetReplacementSprite().SetText(sWinTextMinor);
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.QueueStartAnimation(fCurrentTime);
							// The minor tally fades in over 300 ms, while the major case at the
							// same step fades in over 0 ms.
							_sprite_SmallTally.QueueFade(fCurrentTime, 0.0f, 1.0f, 300.0f);
							_sprite_SmallTally_Font.QueueChangeText(fCurrentTime, sWinTextMinor);
							_sprite_SmallTally_Font.QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);
							// This 2000 ms dummy action works as the jackpot timer. UpdateBonus
							// calls KillJackpotLoops once it completes.
							_sprite_DummyForBonuses.QueueDummyAction(fCurrentTime, 2000.0f);
						}		
					}
					break;
				case JACKPOT_MAJOR_BONUS_ID:
					{
						if (!bInstaSpinsEnabled)
						{
							m_i64BonusWinAmount = ((LockItLinkGoldGearsMathModel)mathModel).GetValueForHeartSymbol(IsDoingFreeSpins ? 1 : 0, 3, 14) * GetTotalBetAmount(true);
							string sWinTextMajor = HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
							_assetMap_GoldGears.sample_GGJackpotGrand.Play();
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().SetLayerDisabled(2, true);
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().GetLayer(4).GetReplacementSprite().SetText(sWinTextMajor);
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
							_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.QueueStartAnimation(fCurrentTime);
							_sprite_SmallTally.QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
							_sprite_SmallTally_Font.QueueChangeText(fCurrentTime, sWinTextMajor);
							_sprite_SmallTally_Font.QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);
							_sprite_DummyForBonuses.QueueDummyAction(fCurrentTime, 2000.0f);
						}
					}
					break;
				case LOCK_IT_LINK_RESEED_BONUS_ID:
					{
						EndPaylineCycling();
						_assetMap_GoldGears.sample_GGRetrigger.Play();
						// The retrigger sub-bonus runs its own update. UpdateBonus calls
						// CheckPayoutStatus when that sub-bonus reports it is complete.
						_bonus_FS_Retrigger.StartBonus();
					}
					break;
				default:
					base.InitBonus();
					break;	
			}
		}
		/// <summary>
		/// After the base class ends payline cycling, makes every FEATURE_SYMBOL image in the
		/// visible window visible again. The window is reels 0-4 and rows 1-3, since rows are
		/// 1-based and row 0 is skipped.
		/// </summary>
		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();

			HydraReelSet reelSet = GetAppropriateReelSet();

			int x, y;

			for (x = 0; x < 5; ++x)
			{
				for (y = 1; y <= 3; ++y)
				{
					if (reelSet.GetSymbolImageIndex(x, y) == FEATURE_SYMBOL)
					{
						reelSet.GetHydraSymbolImage(x, y).SetVisibility(true);
					}
				}
			}
		}
		/// <summary>
		/// Runs once per frame for the current bonus. Each case either forwards to a sub-bonus or
		/// polls a timer before returning control with CheckPayoutStatus.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();

			switch (GetCurrentBonusID())
			{
				case NUDGE_BONUS_ID: UpdateNudgeFeature(); break;
				case FG_TRIGGER_BONUS_ID: _bonus_FreeSpinsTransIn.UpdateTransInEnter(); break;
				case FG_TRIGGER2_BONUS_ID: _bonus_FreeSpinsTransIn.UpdateTransInExit(); break;
				case FG_END_BONUS_ID: _bonus_FreeSpinsTransOut.UpdateTransOutEnter(); break;
				case FG_END2_BONUS_ID: _bonus_FreeSpinsTransOut.UpdateTransOutExit(); break;
				// During free spins, pay animations are killed on every frame of the feature, not
				// just once at its start.
				case INTEGRATED_FEATURE_BONUS_ID: if (IsDoingFreeSpins) { KillAllPayAnim(); }UpdateLockItLinkAnytime(); break;
				case JACKPOT_MAJOR_BONUS_ID:if (_sprite_DummyForBonuses.ActionsComplete()){KillJackpotLoops();}break;
				case JACKPOT_MINOR_BONUS_ID:if (_sprite_DummyForBonuses.ActionsComplete()){KillJackpotLoops();}break;
				case LOCK_IT_LINK_RESEED_BONUS_ID: _bonus_FS_Retrigger.UpdateBonus(); if (_bonus_FS_Retrigger.GetBonusComplete()){CheckPayoutStatus();}break;
				default: base.UpdateBonus(); break;	
			}

		}
		#endregion
		#region Jackpot
		/// <summary>
		/// Lets the jackpot pop-up finish its current play by queuing the fade-out and stop at now
		/// plus its animation length. It then drops pending audio actions, clears the accumulator
		/// flag and hands control back to payout handling.
		/// </summary>
		private void KillJackpotLoops()
		{
			float fCurrentTime = HydraTime.Time;
			_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.QueueFade(fCurrentTime + _sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().GetAnimationDuration(), 1.0f, 0.0f, 0.0f);
			_sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.QueueStopAnimation(fCurrentTime + _sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.GetAEComp().GetAnimationDuration());
			_sprite_DummyForAudio.ClearActionsQueue();

			_bUpdatingAccumulatorForJackpotBonus = false;
			CheckPayoutStatus();
		}
		#endregion	
		#region NudgeMethods
		//SINGLE WIDE NUDGE
		private void InitNudgeAnim()
		{
			HydraReelSet appropriateReelSet = GetReelSet(GetApprpriateReelSetID());
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

			for (int x = 0; x < 5; ++x)
			{
				// The flag is reset for every reel first, so flags from an earlier nudge never
				// carry over.
				_bReelWildID[x] = false;
			
				for (int y = 1; y <= 3; ++y)
				{
					int iSymType = appropriateReelSet.GetHydraSymbolImage(x, y).GetIndex();

					if (iSymType == UPPER_SYMBOL_ID)
					{
						if (y == 3)
						{
							_assetMap_GoldGears.sample_GGNudge.Play();
							_sprite_Symbol_Feature_Wild2Up[x].SetFadeLevel(1.0f);
							_sprite_Symbol_Feature_Wild2Up[x].StartAnimation();
							_bReelWildID[x] = true;
							// The timer is shortened by BLANK_REELSET_SYMBOL_UPDATE_TIME, so the
							// symbol swap in UpdateNudgeFeature happens that much before the
							// animation ends. Each match queues another action on this same timer
							// sprite.
							_dummy_Sprite_Timer_For_Wild_Nudge.QueueDummyAction(fCurrentTime, _sprite_Symbol_Feature_Wild2Up[x].GetAEComp().GetAnimationDuration() - BLANK_REELSET_SYMBOL_UPDATE_TIME);
						}

						if (y == 2)
						{
							_assetMap_GoldGears.sample_GGNudge.Play();
							_sprite_Symbol_Feature_Wild1Up[x].SetFadeLevel(1.0f);
							_sprite_Symbol_Feature_Wild1Up[x].StartAnimation();
							_bReelWildID[x] = true;
							_dummy_Sprite_Timer_For_Wild_Nudge.QueueDummyAction(fCurrentTime, _sprite_Symbol_Feature_Wild1Up[x].GetAEComp().GetAnimationDuration() - BLANK_REELSET_SYMBOL_UPDATE_TIME);
						}
					}
					else if (iSymType == LOWER_SYMBOL_ID)
					{
						if (y == 1)
						{
							_assetMap_GoldGears.sample_GGNudge.Play();
							_sprite_Symbol_Feature_Wild2Down[x].SetFadeLevel(1.0f);
							_sprite_Symbol_Feature_Wild2Down[x].StartAnimation();
							_bReelWildID[x] = true;
							_dummy_Sprite_Timer_For_Wild_Nudge.QueueDummyAction(fCurrentTime, _sprite_Symbol_Feature_Wild2Down[x].GetAEComp().GetAnimationDuration() - BLANK_REELSET_SYMBOL_UPDATE_TIME);
						}

						if (y == 2)
						{
							_assetMap_GoldGears.sample_GGNudge.Play();
							_sprite_Symbol_Feature_Wild1Down[x].SetFadeLevel(1.0f);
							_sprite_Symbol_Feature_Wild1Down[x].StartAnimation();
							_bReelWildID[x] = true;
							_dummy_Sprite_Timer_For_Wild_Nudge.QueueDummyAction(fCurrentTime, _sprite_Symbol_Feature_Wild1Down[x].GetAEComp().GetAnimationDuration() - BLANK_REELSET_SYMBOL_UPDATE_TIME);
						}
					}
				}
			}
		}
		/// <summary>
		/// Waits until the whole nudge timer queue is done. It then writes symbol types into every
		/// flagged reel, hides all four nudge sprites on all five reels and returns control through
		/// CheckPayoutStatus.
		/// </summary>
		private void UpdateNudgeFeature()
		{
			HydraReelSet appropriateReelSet = GetReelSet(GetApprpriateReelSetID());
			if (_dummy_Sprite_Timer_For_Wild_Nudge.ActionsComplete())
			{
				for (int x = 0; x < 5; ++x)
				{
					if (_bReelWildID[x])
					{
						for (int y = 1; y <= 3; ++y)
						{
							// Rows 1, 2 and 3 receive symbol types 0, 1 and 2 (y - 1), which fills
							// the whole reel.
							appropriateReelSet.SetSymbolType(x, y, y - 1);
						}
					}

					_sprite_Symbol_Feature_Wild1Down[x].ClearActionsQueue();
					_sprite_Symbol_Feature_Wild1Down[x].SetFadeLevel(0.0f);
					_sprite_Symbol_Feature_Wild1Up[x].ClearActionsQueue();
					_sprite_Symbol_Feature_Wild1Up[x].SetFadeLevel(0.0f);

					_sprite_Symbol_Feature_Wild2Down[x].ClearActionsQueue();
					_sprite_Symbol_Feature_Wild2Down[x].SetFadeLevel(0.0f);
					_sprite_Symbol_Feature_Wild2Up[x].ClearActionsQueue();
					_sprite_Symbol_Feature_Wild2Up[x].SetFadeLevel(0.0f);
				}
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Builds a new bonus line from every visible symbol whose index equals iSymbolType,
		/// scanning reel by reel and row by row. It keeps only the line type from the old
		/// bonusInfo.line.
		/// </summary>
		private void SetWinningLinesForBonus(BonusInformation bonusInfo, HydraReelSet reelSet, int iSymbolType)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			WinningLineInfo winningLineInfo = new WinningLineInfo();

			winningLineInfo.winningLineType = bonusInfo.line.winningLineType;

			HydraSymbol currSymbol = null;

			for (int x = 0; x < reelSet.GetNumberOfReels(); ++x)
			{
				for (int y = 1; y < reelSet.GetNumberOfVisibleRowsForReel(x) + 1; ++y)
				{
					currSymbol = reelSet.GetHydraSymbolImage(x, y);

					if (currSymbol.GetIndex() == iSymbolType)
					{
						winningLineInfo.AddSymbolOfInterest(x, y);
						// This is called for each match, so the winning symbol recorded on the
						// line is the last match in scan order.
						winningLineInfo.SetWinningHydraSymbol(currSymbol);
						symbolsInPayline.Add(currSymbol);
					}
				}
			}

			// The count is the number of matches found and can be 0.
			winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
			winningLineInfo.SetSymbolsInPayline(symbolsInPayline);
			winningLineInfo.iReelSet = reelSet.GetReelSetID();

			winningLineInfo.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.00000000f, 1.00000000f);

			// The line goes onto the reel set for display only when the bonus asks for it, but it
			// replaces bonusInfo.line in every case.
			if (bonusInfo.bNeedsToShowPaylineInfo)
			{
				reelSet.AddWinningLine(winningLineInfo);
			}

			bonusInfo.line = winningLineInfo;
		}
		/// <summary>
		/// Marks the feature-symbol row on bonusInfo.line itself, since winningLineInfo refers to
		/// the same object. Unlike SetWinningLinesForBonus, the line is added to the reel set in
		/// every case.
		/// </summary>
		private void SetWinningLinesForFeature(BonusInformation bonusInfo)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol currSymbol = null;

			HydraReelSet appropriateReelSet = GetAppropriateReelSet();

			WinningLineInfo winningLineInfo = bonusInfo.line;

			int iYPos = -1;
			bonusInfo.line.winningLineType = WinningLineTypes.BONUS;

			for (int i = 0; i < list_LandedFeatureSymbolPositions.Length; ++i)
			{
				// Takes the first entry with enough landed feature symbols and turns its 0-based
				// index into a 1-based row. For example, a hit at index 1 highlights row 2. If no
				// entry qualifies, iYPos stays -1, no symbol matches, and the line has a count of
				// 0.
				if (list_LandedFeatureSymbolPositions[i].Size() >= NUM_INITIAL_FEATURE_SYMBOLS_NEEDED_FOR_BONUS)
				{
					iYPos = i + 1;
					break;
				}
			}

			for (int x = 0; x < appropriateReelSet.GetNumberOfReels(); ++x)
			{
				for (int y = 1; y < appropriateReelSet.GetNumberOfVisibleRowsForReel(x) + 1; ++y)
				{
					currSymbol = appropriateReelSet.GetHydraSymbolImage(x, y);

					if (iYPos == y && IsFeatureSymbol(currSymbol.GetIndex()))
					{
						winningLineInfo.AddSymbolOfInterest(x, y);
						winningLineInfo.SetWinningHydraSymbol(currSymbol);
						symbolsInPayline.Add(currSymbol);
					}
				}
			}

			winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
			winningLineInfo.SetSymbolsInPayline(symbolsInPayline);

			bonusInfo.line = winningLineInfo;
			GetAppropriateReelSet().AddWinningLine(bonusInfo.line);
		}
		#endregion
		#region LockItLinkAnytimeBonus

		/// <summary>
		/// Steps the lock-it-link feature one state per frame. Each "init" state calls its Init
		/// method once and moves to the paired state, which calls the matching Update every frame.
		/// This switch never leaves those paired states itself; only an assignment to
		/// _iMainBonusSubstate elsewhere moves them on. States not listed do nothing.
		/// </summary>
		private void UpdateLockItLinkAnytime()
		{
			int iState = _iMainBonusSubstate;

			int x = 0, y = 0;
			switch (iState)
			{
				//waiting for main reels to stop,symbol animations dependent on iSubState == 0, so setting iSubState to 1 that way no payAnims can
				//start up again in the instance of checkPayOutStatus being called again.
				case MAIN_BONUS_SUBSTATE_INIT_FEATURE_FROM_BASE_WAIT:
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_INIT_GRID_STUFF;
					break;
				case MAIN_BONUS_SUBSTATE_INIT_GRID_STUFF:
					InitLinkingBonus();
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_INIT_GRID_AFTER_FIRST_SPIN;
					break;
				case MAIN_BONUS_SUBSTATE_INIT_GRID_AFTER_FIRST_SPIN: //linking to linking idle
					UpdateLinkingBonus();
					break;
				case MAIN_BONUS_SUBSTATE_ADD_CREDITS://linking back to linking idle
					InitLockItUpdateCreditBonus();
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_ADD_CREDITS_AFTER_COUNT;
					break;
				case MAIN_BONUS_SUBSTATE_ADD_CREDITS_AFTER_COUNT:
					UpdateLockItUpdateCreditBonus();
					break;
				case MAIN_BONUS_SUBSTATE_END:
					InitLockItDelayBonus();
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_END_AFTER_PAUSE;
					break;
				case MAIN_BONUS_SUBSTATE_END_AFTER_PAUSE:
					UpdateLockItDelayBonus();
					break;
				case MAIN_BONUS_SUBSTATE_JACKPOT://links to respin start
					InitLockItTallyBonus();
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_JACKPOT_AFTER_BANNER_INIT;
					break;
				case MAIN_BONUS_SUBSTATE_JACKPOT_AFTER_BANNER_INIT:
					UpdateLockItTallyBonus();
					break;
				case MAIN_BONUS_SUBSTATE_INIT_RESPIN_AFTER_ADD_CREDITEND_JACKPOT_TALLY:
					// With the gaff flag set, the spin is held in a busy-wait state. Once the flag
					// clears, that state returns here and this whole step, including the reset,
					// runs again.
					ResetReelCheckArray();

					if (_bCheatGaffLockItLinkSpin)
					{
						_iMainBonusSubstate = CHEAT_GAFF_LOCK_IT_LINK_UPDATE_BUSY_WAIT;
						return;
					}

					_assetMap_GoldGears.sample_GGStartSpin.Play();
					// The respin uses the separate lock-it spinning reel set, not the main or
					// free-spin reels.
					GetReelSet(LOCK_IT_SPINNING_REELSET).SpinAllReels(fFirstReelSpinDuration, mathModel);

					// If state, then spin reels, and set state to spinning.
					if (bInstaSpinsEnabled)
					{
						// With insta spins, landing events fire at once for all 5 reels and
						// sub-rows 0-2. Sub-rows are 0-based here, unlike the 1-based rows used by
						// cells.
						for (x = 0; x < 5; ++x)
						{
							for (y = 0; y < 3; ++y)
							{
								HandleReelLandedEventForStackedReels(LOCK_IT_SPINNING_REELSET, x, y);
							}
						}
					}

					// One respin is used up and the meter steps down once per spin started, and
					// only after the spin has begun.
					_iCurrentNumOfLockItLinkRespins--;
					StepDownRespinMeterOnce(PhantomUtil.PhantomGetTimeMS());
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_WAIT_FOR_CURRENT_RESPIN_TO_FINISH;
					break;
				case CHEAT_GAFF_LOCK_IT_LINK_UPDATE_BUSY_WAIT:
					if (!_bCheatGaffLockItLinkSpin)
					{
						_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_INIT_RESPIN_AFTER_ADD_CREDITEND_JACKPOT_TALLY;
					}
					break;
				case MAIN_BONUS_SUBSTATE_WAIT_FOR_CURRENT_RESPIN_TO_FINISH:
					// Checked on every frame while reels spin. The next state is entered only
					// after no lock-it reel is still spinning.
					CheckingToStopSpinStreakReels();
					if (!GetReelSet(LOCK_IT_SPINNING_REELSET).AnyReelIsSpinning())
					{
						_iMainBonusSubstate = CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID;
					}
					break;
				case MAIN_BONUS_SUBSTATE_BUSY_WAIT_ON_PREVIOUS_REEL_RESPIN:
					_assetMap_GoldGears.sample_GGHeart14AnticipationReel5.Stop();
					_iMainBonusSubstate = MAIN_BONUS_SUBSTATE_END;
					break;
			}
		}

		/// <summary>
		/// Copies the initial clump's new and old cell positions into the member lists, but only
		/// when the grid has an initial clump report; otherwise both lists stay as they were.
		/// </summary>
		private void SetupInitialClumpAndFeatureSymbolTriggerAnim(float fDelayFadeInTime)
		{
			ClumpingReport initialClumpReport = _lock_It_Link_Grid.InitialClumpReport;

			if (initialClumpReport != null)
			{
				CopyCellList(initialClumpReport.NewPositions, _list_NewPositionsAfterIntialClump);
				CopyCellList(initialClumpReport.OldPositions, _list_OldPositionsBeforeInitialClump);
			}
		}
		/// <summary>
		/// Builds the lock-it-link objects once. These are the grid source reading the main reel
		/// set, the grid with its clumping rules, the rope and visuals, and the AddToLockitBonus
		/// with its event subscriber. InitLinkingBonus dereferences _lock_It_Link_Grid and
		/// _add_To_Lock_It_Link_Bonus, so this must run before it.
		/// </summary>
		private void InitLockItLinkBonusObject()
		{
			// The same Manhattan adjacency test is shared by the source and the grid, so both
			// agree on which cells touch.
			ICellAdjacencyTest cellAdjacencyTest = new ManhattanCellAdjacencyTest();

			HydraReelSet reelSet_Main = GetReelSet(0);
			HydraReelSet reelSet_LockItLink = GetReelSet(2);

			CellContainer cellContainer = new CellContainer(null);
			// The fallback container is the middle reel (index 2), with one cell per visible row
			// of the main reel set.
			for (int y = 1; y <= reelSet_Main.GetNumberOfVisibleRowsForReel(2); y++)
			{
				cellContainer.AddCell(new Cell(2, y));
			}

			// Clumping first moves toward the largest container. When that rule does not apply, it
			// falls back to the middle-reel container built above.
			ClumpingBehaviorWithFallbacks clumpingBehavior = new ClumpingBehaviorWithFallbacks(new ClumpTowardsLargestContainerBehavior());
			clumpingBehavior.AddFallbackMethod(new ClumpTowardsCellContainerBehavior(cellContainer));

			int[] iFeatureSymbolsToUseList = new int[] {
				FEATURE_SYMBOL_P1_1,
				14,
				CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID,
				JACKPOT_MINOR_SYMBOL_PAGE_2,
                JACKPOT_MINOR_SYMBOL_PAGE_1,
            };

			_reelset_Lock_It_Link_Source = new HydraReelsetLockitGridSource(reelSet_Main, iFeatureSymbolsToUseList, cellAdjacencyTest);

			_lock_It_Link_Grid = new LockitGrid(cellAdjacencyTest, clumpingBehavior);

			BonusInformation bonusInfoToPassIntoAddToLockitBonus = new BonusInformation();
			bonusInfoToPassIntoAddToLockitBonus.iUniqueID = 3;
			bonusInfoToPassIntoAddToLockitBonus.fTimeToShowTriggered = 0;
			bonusInfoToPassIntoAddToLockitBonus.fTimeToTransitionOutOf = 0;

			#region CreateRectListForRope
			// One rect array per reel, each holding the three stacked sub-reel rects that the rope
			// outline is drawn around.
			PhantomRect[][] coordsListForRope = new PhantomRect[REEL_MAX][];

			for(int r = 0; r < coordsListForRope.Length;r++)
			{
				coordsListForRope[r] = new PhantomRect[3];
				for(int rr = 0; rr < coordsListForRope[r].Length;rr++)
				{
					coordsListForRope[r][rr] = GetRectForStackedSubReel(r, rr);
				}
			}
			#endregion

			_rope_Animator_Handler = new LockItLinkRopeAnimationHandler(_assetMap_GoldGears.pTexture_LockTopBot,
																		_assetMap_GoldGears.pTexture_LockSides,
																		_assetMap_GoldGears.pTexture_LockCorners,
																		_assetMap_GoldGears._aeComp_Feature_Lock_AECompData.Clone(),
																		REEL_COUNT,
																		STACKED_REEL_COUNT,
																		coordsListForRope);

			_rope_Animator_Handler.AttachRopeSampleDelegates(GetBorderSample, GetLockSample, GetLockAllSample);
			// The visuals start on reel sets 0 and 2. InitLinkingBonus later repoints them to the
			// free-spin or main reel set and to the lock-it spinning reel set.
			_lock_It_Link_Bonus_Visuals = new LockItLinkGoldGearsFeatureVisuals(reelSet_Main, reelSet_LockItLink, _assetMap_GoldGears, _assetMap_GoldGears.pTexture_LockItLinkFeatureSymbolTexture, _sprite_LockIt_BGTrans, _sprite_LongLockIt_BGTrans, _sprite_WhiteBox, _assetMap_GoldGears.font_Tally, _rope_Animator_Handler);
			_add_To_Lock_It_Link_Bonus = new AddToLockitBonus(_reelset_Lock_It_Link_Source, _lock_It_Link_Grid, bonusInfoToPassIntoAddToLockitBonus, this, _lock_It_Link_Bonus_Visuals, ADDD_TO_LOCK_IT_LINK_BONUS_PRIORITY);
			INotificationSubscriber lockItLinkBonusSubscriber = new LockitBonusNotificationSubscriber(_add_To_Lock_It_Link_Bonus, SlotEventTypes.SLOT_SPECIAL_EVENT);
			// The subscriber is stored back on the bonus it wraps, so the bonus can reach it
			// later. It listens for SLOT_SPECIAL_EVENT.
			_add_To_Lock_It_Link_Bonus.Subscriber = lockItLinkBonusSubscriber;

			// Both lists start empty and are refilled by CopyCellContainerList in
			// InitLinkingBonus.
			_allCellContainers = new System.Collections.Generic.List<CellContainer>();
			_addedCellContainers = new System.Collections.Generic.List<CellContainer>();

		}

		private void InitLockItLinkAnytimeBonus()
		{
			_iMainBonusSubstate = 0; //init to zero since other bonus may be using it
			// Only the music that is playing is stopped: free-spin music during free spins,
			// ambient and storyboard music otherwise.
			if (IsDoingFreeSpins)
			{
				pSlotCelebrationManager.StopFreeSpinMusic(250.0f);
			}
			else
			{
				StopAmbientAndStoryboardMusic(250.0f);
			}

			_iNumLandedFeatureSymbolsInLockItLinkFeature = _iNumInitialLockItLinkSpins;
		}
		public PhantomSprite GetLockItLinkMeterIntro(int iNumberOfFeatureSymbolsThatTriggered)
		{
			return new PhantomSprite();
		}
		/// <summary>
		/// Prepares the first respin. With an initial clump, it plays the intro and queues the spin
		/// meter, then leaves the rest to UpdateLinkingBonus through the WAIT_BUSY_READY_SPIN
		/// substate. Without one, it starts the add-to-lockit bonus and goes straight to NO_INIT.
		/// </summary>
		private void InitLinkingBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			if (IsDoingFreeSpins)
			{
				pSlotCelebrationManager.FadeInFreeSpinMusic(250.0f);
			}

			_bDoingInitialCLumping = false;

			//do the inital clumping so that we can show features and other aspects we need, this initial clump will be cleared when
			//user states spin for the first time.
			if (_lock_It_Link_Grid.InitialClumpReport != null)
			{
				// This flag later decides which branch InitLockItUpdateCreditBonus takes.
				_bDoingInitialCLumping = true;
				ResetFeatureSymbolAnticipationVariables();
				SetupMathForLockIt(_lock_It_Link_Grid.MainClump.Cells);
				CreateFeatureSpritesInTheInitialClump(_lock_It_Link_Grid.InitialClumpReport);

				//delay sound if OldAndNew are identical since nothing is changing
				float fTimeDelay = ( _lock_It_Link_Grid.InitialClumpReport.AreOldAndNewPositionsIdentical()) ? 0.0f : 1800.0f;
				// Identical old and new positions play the burst at once; otherwise it plays 1800
				// ms later.
				_sprite_DummyForAudio.QueuePlaySound(fCurrentTime + fTimeDelay, _assetMap_GoldGears.sample_GGHeartFeatureIntroBurstShort);
				// fCurrentTime is a time cursor. Each following step is placed after the one
				// before by adding its wait.
				fCurrentTime += CONSECUTIVE_CONNECT_WAIT_TIME;

				#region LockItLinkSpinMeterInit
				float fTimeForSpinMeterToAppear = SPIN_METER_POP_IN_TIME;
				sprite_LockItLinkSpinMeter = _assetMap_GoldGears.GetLockItLinkSpinMeterGraphicsSetup(_iNumInitialLockItLinkSpins);

				sprite_LockItLinkSpinMeter.QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
				sprite_LockItLinkSpinMeter.QueueStartAnimation(fCurrentTime);
				// The meter's animation length is added onto whatever _fTimeForSpinMeterToWait
				// already holds.
				_fTimeForSpinMeterToWait += sprite_LockItLinkSpinMeter.GetAEComp().GetAnimationDuration();
				fCurrentTime += fTimeForSpinMeterToAppear;
				#endregion
				_iPreviousGameRemainButtonIndex = GetNumberOfLockItSpin();
				// The meter is switched on at the cursor time after the pop-in delay, showing the
				// current number of lock-it spins.
				ActivateSpinMeter(_iPreviousGameRemainButtonIndex, fCurrentTime);


				((LockItLinkGoldGearsFeatureVisuals)_lock_It_Link_Bonus_Visuals).reelset_Main = (IsDoingFreeSpins) ? GetReelSet(FREE_SPINS_REELSET) : GetReelSet(MAIN_REELSET);
				((LockItLinkGoldGearsFeatureVisuals)_lock_It_Link_Bonus_Visuals).reelSet_LockItLink = GetReelSet(LOCK_IT_SPINNING_REELSET);
				_add_To_Lock_It_Link_Bonus.InitAddToLockitBonus();

				RespinFeatureMusicStart(fCurrentTime);
				// This zero-length action is the ready timer. It completes 200 ms before the
				// cursor time, and UpdateLinkingBonus waits on it.
				_sprite_DummyForBonuses.QueueDummyAction(fCurrentTime - 200.0f, 0.0f);
				
				// In this branch, only the added containers are refreshed; _allCellContainers
				// keeps its earlier contents.
				CopyCellContainerList(_lock_It_Link_Grid.AddedCells, _addedCellContainers);
				

				_iMiniBonusSubstate = MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN;
			}
			else
			{
				_add_To_Lock_It_Link_Bonus.InitAddToLockitBonus();
				_iMiniBonusSubstate = MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN_NO_INIT;

				CopyCellContainerList(_lock_It_Link_Grid.AddedCells, _addedCellContainers);
				// The consolidated list may be null, in which case _allCellContainers keeps its
				// earlier contents.
				if (_lock_It_Link_Grid.ConsolidatedCurrentAndAddedCells != null)
				{
					CopyCellContainerList(_lock_It_Link_Grid.ConsolidatedCurrentAndAddedCells, _allCellContainers);
				}
			}
		}
		/// <summary>
		/// Drives the add-to-lockit bonus each frame. In the WAIT_BUSY_READY_SPIN substate it also
		/// waits for the ready timer. It then fades the feature sprites, calibrates the lock-it
		/// reel set, points the source at it, and drops to NO_INIT, which only keeps updating.
		/// </summary>
		private void UpdateLinkingBonus()
		{
			if (_iMiniBonusSubstate == MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN)
			{
				_add_To_Lock_It_Link_Bonus.UpdateAddToLockitBonus();

				if (_sprite_DummyForBonuses.ActionsComplete())
				{
					float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
					// This is the time left on the visuals' font fade, measured from now. It can
					// be zero or negative if that fade has already ended.
					float fTimeSpriteFeatureSymbolsAreFadingThatThisShouldAddWaitTimeTo =
						((LockItLinkGoldGearsFeatureVisuals)_lock_It_Link_Bonus_Visuals).GetFontSpriteFadeTime() - fCurrentTime;

					FadeAllFeatureSymbolSprites(fTimeSpriteFeatureSymbolsAreFadingThatThisShouldAddWaitTimeTo, 1.0f);
					
					CalibrateLockItReelSet(_bComingFromSelection);
					_reelset_Lock_It_Link_Source.LockitReelset = GetReelSet(LOCK_IT_SPINNING_REELSET); //since now we should setup the reelset, this could change if _bDoingInitialCLumping is used

					_iMiniBonusSubstate = MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN_NO_INIT;
				}
			}
			else if (_iMiniBonusSubstate == MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN_NO_INIT)
			{
				_add_To_Lock_It_Link_Bonus.UpdateAddToLockitBonus();
			}
		}
		/// <summary>
		/// Plays the connect sound when the landed heart touches a container of three or more
		/// cells, and the no-connect sound otherwise. Insta spins silence both.
		/// </summary>
		private void PlayLockItHeartLandingSoundAndCellContainerSetup(int iReelID, int iSubReelID)
		{
			// Sub-reel IDs are 0-based, while cell rows are 1-based. For example, reel 1, sub-reel
			// 0 becomes Cell(1, 1).
			Cell currentHeartCell = new Cell(iReelID, iSubReelID + 1);
			List<CellContainer> allCellContainers = _lock_It_Link_Grid.ConsolidatedCurrentAndAddedCells;

			if (allCellContainers != null)
			{
				for (int i = 0; i < allCellContainers.Count; ++i)
				{
					CellContainer container = allCellContainers[i];

					// CellCount > 2 means only clumps of at least three cells count as a
					// connection. The first one found ends the search.
					if (container.IsAdjacentToACell(currentHeartCell) && container.CellCount > 2)
					{
						if (!bInstaSpinsEnabled)
						{
							_assetMap_GoldGears.sample_GGHeartConnect.Play();
						}
						return;
					}
				}
			}

			if (!bInstaSpinsEnabled)
			{
				_assetMap_GoldGears.sample_GGHeartNoConnect.Play();
			}
		}
		/// <summary>
		/// Queues the credit update for one step of the feature and sets a timer on
		/// _sprite_DummyForBonuses at the end of the staggered actions. After the initial clump it
		/// reveals jackpot hearts; otherwise it raises the credit on each heart in a 3+ clump once
		/// a new cell joins one.
		/// </summary>
		private void InitLockItUpdateCreditBonus()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			float fTimeMarker = fCurrentTime;
			HydraReelSet appropriateReelSet = GetReelSet(LOCK_IT_SPINNING_REELSET);

			bool bLockCalibrationNeeded = false;

			// Initial-clump branch: only jackpot feature symbols in the added containers are
			// revealed. Each one is given NUM_CREDITS_TO_GIVE_PER_UPDATE credits.
			if (_bDoingInitialCLumping)
			{
				_sprite_FeatureSymbolFlashAnim.Clear();

				foreach (CellContainer container in _addedCellContainers)
				{
					for (int i = 0; i < container.Cells.Count;i++)
					{
						var cell = container.Cells[i];
						LockItLinkDecoratedSymbol currentSymbol = appropriateReelSet.GetHydraSymbolImage(cell.XIndex, cell.YIndex) as LockItLinkDecoratedSymbol;

						if (IsJackpotFeatureSymbol(currentSymbol.GetIndex()))
						{
							sprite_JackpotSymbolFeatureBannerInitial[cell.XIndex].QueueFadeFromCurrent(fCurrentTime, 0.0f, INITAL_BONUS_FADE_TIME);
						
							/* ***********************************************
							 * Audio related.
							 */
							_sprite_DummyForAudio.QueuePlaySound(fCurrentTime, _assetMap_GoldGears.sample_GGGoldHeartAppear, false);
							// The whoosh is chosen at random from indices 0-3, since the integer
							// overload of Random.Range excludes its upper bound.
							_sprite_DummyForAudio.QueuePlaySound(fCurrentTime, _assetMap_GoldGears.sample_GGFeatureSymbolToTopBoxWhoosh[UnityEngine.Random.Range(0, 4)]);
							_sprite_DummyForAudio.QueuePlaySound(fCurrentTime + 400.0f, _assetMap_GoldGears.sample_GGGoldHeartRemove, false);
							
							currentSymbol.BaseCreditValue = NUM_CREDITS_TO_GIVE_PER_UPDATE;
							PhantomSprite sprite_FeatureSymbol_Flash = GetFeatureSymbolFlashForLockItFeature(FEATURE_SYMBOL_P1_1);
							// Cell rows are 1-based, while the rect and sprite arrays use 0-based
							// sub-reels, hence YIndex - 1.
							sprite_FeatureSymbol_Flash.SetMidPosition(GetRectForStackedSubReel(cell.XIndex, cell.YIndex - 1).Center());
							sprite_FeatureSymbol_Flash.QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);
							sprite_FeatureSymbol_Flash.QueueStartAnimation(fCurrentTime);
							_sprite_FeatureSymbolFlashAnim.Add(sprite_FeatureSymbol_Flash);
						
							_sprite_CreditValuesShadow[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(fCurrentTime, 1.0f, HEART_SHADOW_DELAY);			
							_sprite_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);			
							_sprite_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueScale(fCurrentTime, 0.0f, 1.0f, HEART_SYMBOL_FEATURE_SCALE_IN_TIME);
							// The displayed amount is credits times total bet, formatted from
							// pennies. For example, 2 credits at a 50-penny bet shows 100 pennies.
							_sprite_CreditValuesOnHearts[cell.XIndex][cell.YIndex - 1].QueueChangeText(fCurrentTime, HydraUtil.GetFormattedNumberStringFromPennies(currentSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
						
							
							//If is a mini jackpot we should fade in the winbox Tally.
							if( currentSymbol.GetIndex() == JACKPOT_MINOR_SYMBOL_PAGE_1 || currentSymbol.GetIndex() == JACKPOT_MINOR_SYMBOL_PAGE_2)
							{
								// PAGE_1 sets the minor flag and PAGE_2 sets the mini flag. Both
								// add their value to the running _lTotalWinAmount shown in the
								// small tally.
								if(currentSymbol.GetIndex() == JACKPOT_MINOR_SYMBOL_PAGE_1)
								{
									_bDoingMinorJackpot = true;
								}
								else
								{
									_bDoingMiniJackpot = true;
								}

								_lTotalWinAmount += ((LockItLinkGoldGearsMathModel)mathModel).GetValueForHeartSymbol(
									IsDoingFreeSpins ? 1 : 0, 
									cell.XIndex, 
									currentSymbol.GetIndex()) 
									* GetTotalBetAmount(true);

								var sWinText = HydraUtil.GetFormattedNumberStringFromPennies(_lTotalWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
								
								_sprite_SmallTally.QueueFade(fCurrentTime, 0.0f, 1.0f, 0.0f);
								_sprite_SmallTally_Font.QueueChangeText(fCurrentTime, sWinText);
								_sprite_SmallTally_Font.QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);
							}

							// Each jackpot symbol starts one CONSECUTIVE_CONNECT_WAIT_TIME after
							// the last. For example, three symbols start at t, t+W and t+2W.
							fCurrentTime += CONSECUTIVE_CONNECT_WAIT_TIME;
						}
					}
				}

			}
			else
			{
				float fTimeDelayForExplosionAnim = 2000.0f;

				//deal with clumping
				fTimeMarker += fTimeDelayForExplosionAnim; //transition always takes 2000

				// A recount is needed as soon as any newly added cell lies inside an existing
				// container of three or more cells. The first hit breaks out of all three loops.
				foreach (CellContainer container in _addedCellContainers)
				{
					foreach (CellContainer existingContainer in _allCellContainers)
					{
						if (existingContainer.CellCount >= 3)
						{
							foreach (Cell cell in container.Cells)
							{
								if (existingContainer.ContainsCell(cell))
								{
									bLockCalibrationNeeded = true;
									break;
								}
							}
						}

						if (bLockCalibrationNeeded)
							break;
					}

					if (bLockCalibrationNeeded)
						break;
				}

				if (bLockCalibrationNeeded)
				{
					if (_bAllReelsLocked)
					{
						FadeOutLockItLinkRespinMeter(fCurrentTime);
					}

					_sprite_FeatureSymbolFlashAnim.Clear();

					// Rows form the outer loop and reels the inner one, so the staggered updates
					// run row by row, left to right.
					for (int y = 1; y <= 3; ++y)
					{
						for (int x = 0; x < appropriateReelSet.GetNumberOfReels(); ++x)
						{
							foreach (CellContainer container in _allCellContainers)
							{
								// A cell is raised once for each qualifying container that holds
								// it.
								if (container.CellCount >= 3 && container.ContainsCell(new Cell(x, y)))
								{
									LockItLinkDecoratedSymbol currentSymbol = appropriateReelSet.GetHydraSymbolImage(x, y) as LockItLinkDecoratedSymbol;

									if (!AllFeatureSymbolLanded())
									{
										PhantomSprite sprite_FeatureSymbol_Flash = GetFeatureSymbolFlashForLockItFeature(currentSymbol.GetIndex());
										sprite_FeatureSymbol_Flash.SetMidPosition(GetRectForStackedSubReel(x, y - 1).Center());
										sprite_FeatureSymbol_Flash.QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);
										sprite_FeatureSymbol_Flash.QueueStartAnimation(fCurrentTime);
										_sprite_FeatureSymbolFlashAnim.Add(sprite_FeatureSymbol_Flash);

										// Each update adds one credit. For example, a heart at 2
										// credits and a 50-penny bet goes to 3 and shows 150
										// pennies.
										currentSymbol.BaseCreditValue++;
										_sprite_CreditValuesOnHearts[x][y - 1].QueueScale(fCurrentTime, 1.0f, 0.0f, EXISTING_HEART_SHRINK_TIME);
										_sprite_CreditValuesOnHearts[x][y - 1].QueueFadeFromCurrent(fCurrentTime, 1.0f, 0.0f);
										// The old text shrinks first, and the new text, scale-in,
										// count sound and shadow all start CHANGE_TEXT_TIME later.
										// The cursor then moves on by
										// EXISTING_HEART_ANIM_TO_UPDATE_TIME for the next heart.
										_sprite_CreditValuesOnHearts[x][y - 1].QueueChangeText(fCurrentTime + CHANGE_TEXT_TIME, HydraUtil.GetFormattedNumberStringFromPennies(currentSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
										_sprite_CreditValuesOnHearts[x][y - 1].QueueScale(fCurrentTime + CHANGE_TEXT_TIME, 0.0f, 1.0f, HEART_SYMBOL_FEATURE_SCALE_IN_TIME);
										_sprite_CreditValuesOnHearts[x][y - 1].QueuePlaySound(fCurrentTime + CHANGE_TEXT_TIME, _assetMap_GoldGears.sample_GGHeartCount);
										_sprite_CreditValuesShadow[x][y - 1].QueueFadeFromCurrent(fCurrentTime + CHANGE_TEXT_TIME, 1.0f, HEART_SHADOW_DELAY);
										fCurrentTime += EXISTING_HEART_ANIM_TO_UPDATE_TIME;
									}
								}
							}
						}
					}
				}
			}

			// This zero-length action marks the end of everything queued above. It completes once
			// the cursor time is reached.
			_sprite_DummyForBonuses.QueueDummyAction(fCurrentTime , 0.0f);
			_iMiniBonusSubstate = MINI_BONUS_SUBSTATE_WAIT_UPDATE_CREDIT;
		}
		public PhantomSprite GetFeatureSymbolFlashForLockItFeature(int iSymbolIndex)
		{
			return new PhantomSprite();
		}
		#endregion
	}
}
