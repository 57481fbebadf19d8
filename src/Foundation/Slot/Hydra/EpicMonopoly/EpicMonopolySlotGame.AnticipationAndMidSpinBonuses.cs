/*
 * Drives the reel-stop anticipation, symbol transfers and mid-spin features for this slot's five
 * reel sets. SpinActiveReels picks the feature from the math model, starts every active set
 * spinning and calls SetupPostSpinVariables, which snapshots the landed symbols into the result
 * arrays and the dummy reel sets. GetCurrentFeatureDisqualified then checks those dummy sets and
 * can cancel the feature before InitMidSpinBonus runs. After that, the feature's Update method
 * moves its animation substates forward each time it is called and releases reel 0 of set 0 when
 * done. DoReelAnticipation stops the reels one by one, holding later sets back while an earlier
 * one is anticipating; the cleanup methods reset the overlays afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.SceneManagement;
using SimpleJSON;
using Com.Scurvy.Logger;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public partial class EpicMonopolySlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Returns true when any visible row of the reel holds a transferred symbol that is a bonus
		/// symbol. It reads iTransferredSymbols, which HandleTransferVariableGeneration rebuilds,
		/// so it only reflects the current spin after SetupPostSpinVariables has run.
		/// </summary>
		protected virtual bool IsTransferredBonusSymbolOnReel(int iSetID, int iReelID)
		{
			HydraReelSet hydraReelSet = pListReelSets.At(iSetID);

			bool bResult = false;
			// Visible rows are indexed from 1, so a reel with 3 visible rows checks rows 1 to 3
			// and never slot 0. The loop ends at the first match.
			for (int iReelRow = 1; iReelRow < hydraReelSet.GetNumberOfVisibleRowsForReel(iReelID) + 1 && !bResult; ++iReelRow)
			{
				// Untransferred positions are null, so the null test must come before
				// IsBonusSymbol.
				if (iTransferredSymbols[iSetID][iReelID][iReelRow] != null && iTransferredSymbols[iSetID][iReelID][iReelRow].IsBonusSymbol())
				{
					bResult = true;
				}
			}

			return bResult;
		}

		private void PlayRandomWheelClick()
		{
			// The integer overload of Random.Range excludes its upper bound, so any index from 0
			// to Length-1 can be picked and each click sample can play.
			int iRandomClickNumber = UnityEngine.Random.Range(0, assetMap_EpicMonopoly.pSamples_WheelSpinClicks.Length);
			assetMap_EpicMonopoly.pSamples_WheelSpinClicks[iRandomClickNumber].Play();
		}

		/// <summary>
		/// A missing anticipation sample in the asset map is skipped rather than played.
		/// </summary>
		protected void PlayAnticipationSound()
		{
			if (GetAnticipationSound() != null)
			{
				GetAnticipationSound().Play();
			}
		}

		protected PhantomSample GetAnticipationSound()
		{
			return assetMap_EpicMonopoly.pSample_anticipation;
		}

		/// <summary>
		/// Decides how the next reel of a set stops. With anticipation it plays the sound, shows
		/// the full-reel overlay and uses the longer anticipation delay; otherwise it uses
		/// fBaseReelStopTime. Whether sets from index 2 upward stop at all depends on the stopping
		/// state of the earlier sets.
		/// </summary>
		protected void DoReelAnticipation( int iSetID, int iNextReelID )
		{
			// Nothing is anticipated during insta spins or a skill stop, and a reel index past the
			// last reel ends the stop sequence for the set.
			if (bInstaSpinsEnabled || m_bDoingSkillStop || ( iNextReelID > ( iNumberOfReels - 1 ) ))
			{
				return;
			}

			HydraReelSet curSymbolSet = pListReelSets.At( iSetID );
			float fStopTime = PhantomUtil.PhantomGetTimeMS();

			bool bAnticipate = true;

			bool bInLastReel = ( iNextReelID == (iNumberOfReels - 1) );

			// This is set even when anticipation is later turned off below.
			// IsAPreviousReelSetAnticipating reads it to hold later sets back, and
			// ClearOverlaysAndSetSymbolTypes clears it.
			bDoingAnticipationOnSet[iSetID] = true;

			// In the base game, a reel that was fully transferred or that already shows a
			// transferred bonus symbol has a known outcome, so it stops at normal speed with no
			// anticipation.
			if (!IsDoingFreeSpins)
			{
				if (IsFullReelTransferred( iSetID, iNextReelID ) || IsTransferredBonusSymbolOnReel( iSetID, iNextReelID ))
				{
					bAnticipate = false;
				}
			}

			if (bAnticipate)
			{
				PlayAnticipationSound();

				// Row 2 is used as the overlay's anchor so the overlay sits on that row of the
				// next reel.
				pSprites_FullReelAnticipation[iSetID].SetMidPosition( curSymbolSet.GetSymbolMidPosition( iNextReelID, 2 ) );

				if (!bInstaSpinsEnabled)
				{
					pSprites_FullReelAnticipation[iSetID].QueueStartAnimation( fStopTime );
					pSprites_FullReelAnticipation[iSetID].QueueFade( fStopTime, 0, 1.0f, 0 );
				}
				else
				{
					pSprites_FullReelAnticipation[iSetID].SetFadeLevel( 1.0f );
				}

				// Sets 0 and 1 always stop at once. A set from index 2 up stops only once it has
				// started stopping, or on its last reel when no earlier set from index 2 up is
				// anticipating. Otherwise the reel keeps spinning and waits for a later call.
				if (iSetID != 0 && iSetID != 1)
				{
					if ( bHasStartedStopping[iSetID] || ( ( iNextReelID == ( iNumberOfReels - 1 ) ) && !IsAPreviousReelSetAnticipating( iSetID ) ) )
					{
						curSymbolSet.StopReel( iNextReelID, GetAnticipationStopDelay() );
					}
				}
				else
				{
					curSymbolSet.StopReel( iNextReelID, GetAnticipationStopDelay() );
				}
			}
			else if (iSetID > 0)
			{
				if (bHasStartedStopping[iSetID] || (bInLastReel && !IsAPreviousReelSetAnticipating( iSetID ) ) )
				{
					curSymbolSet.StopReel( iNextReelID, fBaseReelStopTime );
				}
			}
			else
			{
				curSymbolSet.StopReel( iNextReelID, fBaseReelStopTime );
			}
			
			// Records only the result for the most recent reel handled. ShouldDoSetAnticipation
			// reads it to keep anticipation going on the following sets.
			m_bDoingAnticipation = bAnticipate;

		}

		/// <summary>
		/// Only sets from index 2 up to just before iCurSetID are checked. For example, with
		/// iCurSetID = 4 the loop looks at sets 2 and 3; for sets 0 to 2 the loop is empty and it
		/// returns false.
		/// </summary>
		protected virtual bool IsAPreviousReelSetAnticipating(int iCurSetID)
		{
			for (int iSetToCheck = 2; iSetToCheck < iCurSetID; ++iSetToCheck)
			{
				if (bDoingAnticipationOnSet[iSetToCheck])
					return true;
			}

			return false;
		}

		/// <summary>
		/// The queue is cleared first so pending fades or animation starts can't bring the overlay
		/// back after it is hidden. The stop and particle kill are queued at the current time so
		/// they run on the next sprite update.
		/// </summary>
		protected virtual void DoFinalReelAnticipationCleanup(int iSetID, int iReelID)
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			pSprites_FullReelAnticipation[iSetID].ClearActionsQueue();
			pSprites_FullReelAnticipation[iSetID].SetFadeLevel( 0.0f );
			pSprites_FullReelAnticipation[iSetID].QueueStopAnimation( fCurTime );
			pSprites_FullReelAnticipation[iSetID].QueueKillParticles( fCurTime );
		}

		/// <summary>
		/// Resets the black-box frames and anticipation overlays of the first five sets, so both
		/// sprite arrays must have at least five entries.
		/// </summary>
		protected void StopAllAnticipations()
		{
			int i = 0;
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			
			for (i = 0; i < 5; ++i)
			{
				pSprites_ReelFrameBlackBox[i].ClearActionsQueue();
				pSprites_ReelFrameBlackBox[i].SetFadeLevel( 0.0f );

				pSprites_FullReelAnticipation[i].ClearActionsQueue();
				pSprites_FullReelAnticipation[i].SetFadeLevel( 0.0f );
				pSprites_FullReelAnticipation[i].QueueStopAnimation( fCurTime );
				pSprites_FullReelAnticipation[i].QueueKillParticles( fCurTime );
			}
		}

		/// <summary>
		/// Only positions flagged in bIsTransferrableSymbol are touched. For those, the transfer
		/// overlay is hidden and the reel symbol is set back to the symbol recorded in
		/// iFinalSpinSymbols for this spin. The flag array is indexed by reel and row only, so the
		/// same flags apply to every set.
		/// </summary>
		protected virtual void ClearTransferOverlaysAndSetSymbolTypes( int iSetID, int iReelID )
		{
			HydraReelSet curSet = pListReelSets.At(iSetID);

			int iReelRow = 1;
			for (iReelRow = 1; iReelRow < curSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; ++iReelRow)
			{
				if (bIsTransferrableSymbol[iReelID][iReelRow])
				{
					pSprites_TransferSymbols[iSetID][iReelID][iReelRow].ClearActionsQueue();
					pSprites_TransferSymbols[iSetID][iReelID][iReelRow].SetFadeLevel(0.0f);

					SetSymbolType( iSetID, iReelID, iReelRow, iFinalSpinSymbols[iSetID][iReelID][iReelRow].GetIndex() );
				}
			}
		}

		/// <summary>
		/// Runs after the base cleanup. It also clears the per-set anticipation flags, so the next
		/// spin starts with no set marked as anticipating.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();

			int iSetID = 0;
			int iReelID = 0;
			for (iSetID = 0; iSetID < 5; ++iSetID)
			{
				HydraReelSet curSet = pListReelSets.At(iSetID);
				bDoingAnticipationOnSet[iSetID] = false;

				for (iReelID = 0; iReelID < curSet.GetNumberOfReels(); ++iReelID)
				{
					ClearTransferOverlaysAndSetSymbolTypes( iSetID, iReelID );
				}
			}
		}

		private int GetCurrentFeatureID()
		{
			return iCurrentFeatureID;
		}

		/// <summary>
		/// The math model setup and the cheats only run in the base game; during free spins no
		/// on-reel feature is ever active. SetupMidSpinBonus is first called with 3, and a cheat
		/// can replace that value with 0, 1 or 2.
		/// </summary>
		public override void SpinActiveReels()
		{
			HydraReelSet curReelSet = null;
			EpicMonopolyMathModel curMathModel = mathModel as EpicMonopolyMathModel;
			int iReelSetIndex = 0;
			bool bNextSpinIsFast = true;

			if (!IsDoingFreeSpins)
			{
				curMathModel.SetupMidSpinBonus(3);

				// cheats
				{
					if (bCheatNoMidSpinBonuses)
					{
						curMathModel.SetupMidSpinBonus(0);
					}
					else if (bCheatEpicWildReels)
					{
						curMathModel.SetupMidSpinBonus(1);
					}
					else if (bCheatEpicMonopolyMoney)
					{
						curMathModel.SetupMidSpinBonus(2);
					}
				}

				iCurrentFeatureID = curMathModel.GetFeatureState();

				// Any feature state other than 0 counts as an active on-reel feature.
				bOnReelFeatureActive = (GetCurrentFeatureID() != 0);
			}
			else
			{
				bOnReelFeatureActive = false;
			}

			// The insta-spin flag is copied to every set, active or not, so their reel animations
			// follow the game's current setting.
			for (iReelSetIndex = 0; iReelSetIndex < pListReelSets.Size(); ++iReelSetIndex)
			{
				curReelSet = pListReelSets.At( iReelSetIndex );
				curReelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;

				if (curReelSet.GetIsActive())
				{
					// Only the first active set gets fFirstReelSpinDuration, and only when no
					// feature is active. Every other active set, and all of them during a feature,
					// get -1.
					if (bNextSpinIsFast && !bOnReelFeatureActive)
					{
						bNextSpinIsFast = false;
						curReelSet.SpinAllReels( fFirstReelSpinDuration, mathModel);
					}
					else
					{
						curReelSet.SpinAllReels( -1.0f, mathModel);
					}
				}
			}

			// SetupPostSpinVariables must come before the disqualification check, because it fills
			// dummyReelSets, which GetCurrentFeatureDisqualified reads.
			SetupPostSpinVariables();

			if (bOnReelFeatureActive && !GetCurrentFeatureDisqualified( iCurrentFeatureID ))
			{
				InitMidSpinBonus();
			}
			else
			{
				// A disqualified feature is marked inactive here, so OkayToDoSkillStop allows
				// skill stops again and no mid-spin update runs.
				bOnReelFeatureActive = false;
			}

			RecordSlotAnalyticsThisSpin();
		}

		/// <summary>
		/// Cancels the feature when a dummy set shows image index 11 in a checked position, or, for
		/// feature 2, when the summed line wins fall below twice the total bet. A cancelled feature
		/// has its mid-spin state in the math model reset.
		/// </summary>
		private bool GetCurrentFeatureDisqualified(int iCurrentFeatureID)
		{
			int iReelSetIndex = 0, i = 0, j = 0;
			long lCreditsWonByMonopolyMoney = 0;
			bool bResult = false;
			HydraReelSet curReelSet = null;
			// Holds one list of dummy payline wins per set. Set 1 gets an empty list so that
			// thingy.At(iReelSetIndex) stays lined up with the set index.
			PhantomArrayList<PhantomArrayList<WinningLineInfo>> thingy = new PhantomArrayList<PhantomArrayList<WinningLineInfo>>();

			for (iReelSetIndex = 0; iReelSetIndex < pListReelSets.Size(); ++iReelSetIndex)
			{
				if (iReelSetIndex == 1)
				{
					// Skip set #2 - the free spins hud icon only
					thingy.Add( new PhantomArrayList<WinningLineInfo>() );
				}
				else
				{
					curReelSet = dummyReelSets[iReelSetIndex];
					// Rows 1 to 3 of reel 0 are checked on every set except set 1. Set 0 also
					// checks reels 2 and 4 just below.
					for (i = 1; i < 4; ++i)
					{
						if (curReelSet.GetSymbolImageIndex(0, i) == 11)
						{
							bResult = true;
						}
					}

					if (iReelSetIndex == 0)
					{
						for (i = 1; i < 4; ++i)
						{
							// Check the rows that can have EMM symbols.
							if (curReelSet.GetSymbolImageIndex(2, i) == 11
							|| curReelSet.GetSymbolImageIndex(4, i) == 11)
							{
								bResult = true;
							}
						}
					}

					curReelSet.SetBetPerLine( m_iBetPerLine );
					// Winning lines are worked out on the dummy set at the current bet per line,
					// so this spin's wins can be known before the real reels stop.
					thingy.Add( curReelSet.GetDummyPaylines( GetTotalBetAmount(true), m_iBetPerLine, false));

					for (j = 0; j < thingy.At(iReelSetIndex).Size(); ++j)
					{
						// Each win is divided by the set's multiplier in whole numbers, so
						// multiplied wins count at their base value. For example, 300 credits on a
						// set with multiplier 2 adds 150.
						lCreditsWonByMonopolyMoney += thingy.At(iReelSetIndex).At(j).creditsWon / iMultiplierToUse[iReelSetIndex];
					}
				}
			}

			// if the credits won from alternate sets is less than 2x our total bet,
			// we can't qualify for the feature...
			if (iCurrentFeatureID == 2)
			{
				// For example, a total bet of 100 with summed wins of 150 gives 150 < 200, so
				// feature 2 is disqualified. A symbol match found earlier stays true because of
				// the |=.
				bResult |= (lCreditsWonByMonopolyMoney < (GetTotalBetAmount(true) * 2));
			}

			// If insta spins are active and base game testing is on, force the feature to be disqualified.
			if (bInstaSpinsEnabled)
			{
				if (bTestBaseGameOnly || bTestNoMidSpin)
				{
					// When insta spins are on and either test flag is set, this forces the result
					// to true, so the feature is always dropped.
					bResult = (bTestBaseGameOnly || bTestNoMidSpin);
				}
			}

			if (bResult)
			{
				EpicMonopolyMathModel curMathModel = mathModel as EpicMonopolyMathModel;
				curMathModel.ResetMidSpinVariables();
				// Reel 0 of set 0 gets another stop using the first-reel spin duration.
				GetReelSet(0).GetReel(0).Stop(fFirstReelSpinDuration); //A secondary stop is needed for qualifying spins
			}

			return bResult;
		}

		/// <summary>
		/// Skill stops are blocked while an on-reel feature is playing, because the feature
		/// controls when reel 0 of set 0 stops.
		/// </summary>
		public override bool OkayToDoSkillStop()
		{
			if (bOnReelFeatureActive)
				return false;

			return base.OkayToDoSkillStop();
		}

		public override void DoSkillStop()
		{
			base.DoSkillStop();
			// Pay particles and win boxes are cleared after the base skill stop, so win effects
			// queued before it don't stay on screen.
			ResetAllPayParticlesAndWinboxes();
		}

		private void AddPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation soundInfo = new BonusInformation();
			soundInfo.bHideHUDItems = false;
			soundInfo.eTaskType = BonusRoundTasks.BONUS;
			soundInfo.iUniqueID = (int)SlotBasedEpicMonopolyBonusIDs.ID_PAYOUT_MATRIX_NONDIRECTIONAL;
			soundInfo.fTimeToShowTriggered = 0;
			soundInfo.fTimeToTransitionOutOf = 0;
			soundInfo.bNeedsToShowPaylineInfo = true;

			AddBonusToQueue(soundInfo, theQueue);
		}

		private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation wheelBonus = new BonusInformation();
			wheelBonus.bHideHUDItems = false;
			wheelBonus.eTaskType = BonusRoundTasks.BONUS;
			wheelBonus.iUniqueID = 0;
			wheelBonus.fTimeToShowTriggered = 0;
			wheelBonus.fTimeToTransitionOutOf = 0;

			SetWinningLinesForBonusOnAllSets(wheelBonus);
			AddBonusToQueue(wheelBonus, theQueue);

			// Keeps a reference to the queue that the wheel bonus was added to. Later changes to
			// that list also show through theSavedQueue.
			theSavedQueue = theQueue;
		}

		private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation transOutBonus = new BonusInformation();
			transOutBonus.bHideHUDItems = false;
			transOutBonus.bNeedsToShowPaylineInfo = false;
			transOutBonus.bNeedToShowTriggeredText = false;
			transOutBonus.eTaskType = BonusRoundTasks.BONUS;
			transOutBonus.iUniqueID = (int)SlotBasedEpicMonopolyBonusIDs.ID_TRANSOUT_EPIC_MONOPOLY;
			transOutBonus.fTimeToShowTriggered = 0;
			transOutBonus.fTimeToTransitionOutOf = 0;
			transOutBonus.m_bUsePayoutTaskQueue = false;
			transOutBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(transOutBonus, theQueue);
		}

		private void AddReinitWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation wheelBonus = new BonusInformation();
			wheelBonus.bHideHUDItems = false;
			wheelBonus.eTaskType = BonusRoundTasks.BONUS;
			wheelBonus.iUniqueID = 0;
			wheelBonus.fTimeToShowTriggered = 0;
			wheelBonus.fTimeToTransitionOutOf = 0;

			// PushFront puts the wheel bonus ahead of everything already in the queue, unlike
			// AddBonusToQueue.
			theQueue.PushFront(wheelBonus);
		}

		private void AddAroundTheBoardBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation soundInfo = new BonusInformation();
			soundInfo.bHideHUDItems = false;
			soundInfo.eTaskType = BonusRoundTasks.BONUS;
			soundInfo.iUniqueID = (int)SlotBasedHydraBonusIDs.ID_AROUND_THE_BOARD;
			// Both branches give 0, so the trigger display time is 0 whether insta spins are on or
			// off.
			soundInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 0;
			soundInfo.fTimeToTransitionOutOf = 0;

			// Also pushed to the front, so whichever of this and AddReinitWheelBonusToQueue is
			// called last ends up first.
			theQueue.PushFront(soundInfo);
		}

		/// <summary>
		/// Returns 10 for every bonus ID; the argument is not used.
		/// </summary>
		private float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			float fResult = 10f;

			return fResult;
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			float fResult = 10f;

			return fResult;
		}

		/// <summary>
		/// Runs the same symbol and dummy-payline checks as GetCurrentFeatureDisqualified, but
		/// returns at the first symbol match. It does not divide wins by the set multipliers and
		/// has no side effects on the math model or reels.
		/// </summary>
		private bool MonopolyMoneyFeatureIsDisqualified()
		{
			int iReelSetIndex = 0, i = 0, j = 0;
			long lCreditsWonByMonopolyMoney = 0;
			HydraReelSet curReelSet = null;
			PhantomArrayList<PhantomArrayList<WinningLineInfo>> thingy = new PhantomArrayList<PhantomArrayList<WinningLineInfo>>();

			for (iReelSetIndex = 0; iReelSetIndex < pListReelSets.Size(); ++iReelSetIndex)
			{
				if (iReelSetIndex == 1)
				{
					// Skip set #2 - the free spins hud icon only
					thingy.Add( new PhantomArrayList<WinningLineInfo>() );
				}
				else
				{
					curReelSet = dummyReelSets[iReelSetIndex];
					for (i = 1; i < 4; ++i)
					{
						if (curReelSet.GetSymbolImageIndex( 0, i ) == 11)
							return true;
					}

					if (iReelSetIndex == 0)
					{
						for (i = 1; i < 4; ++i)
						{
							// Check the rows that can have EMM symbols.
							if (curReelSet.GetSymbolImageIndex( 2, i ) == 11
							|| curReelSet.GetSymbolImageIndex( 4, i ) == 11)
							{
								return true;
							}
						}
					}

					curReelSet.SetBetPerLine( m_iBetPerLine );
					thingy.Add( curReelSet.GetDummyPaylines( GetTotalBetAmount(true), m_iBetPerLine, false ));

					for (j = 0; j < thingy.At(iReelSetIndex).Size(); ++j)
					{
						lCreditsWonByMonopolyMoney += thingy.At(iReelSetIndex).At(j).creditsWon;
					}
				}
			}

			// if the credits won from alternate sets is less than 2x our total bet,
			// we can't qualify for the feature...
			return (lCreditsWonByMonopolyMoney < ( GetTotalBetAmount(true) * 2 ));
		}

		/// <summary>
		/// Called once per spin to clear per-spin state. The wheel-chain and macro-spin counters
		/// are only cleared outside free spins, so their totals build up across a free-spin round.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			int iReelSetIndex = 0;
			int iReelIndex = 0;
			int iRow = 1;
			bHasRetriggered = false;

			if (!IsDoingFreeSpins)
			{
				iMacroSpinsWon = 0;
				iSpin = 0;
				lTotalWinFromWheelChain = 0;
			}

			bSetMultiplierForLandingSymbols = false;

			for (iReelSetIndex = 0; iReelSetIndex < 5; ++iReelSetIndex)
			{
				HydraReelSet curReelSet = pListReelSets.At(iReelSetIndex);
				// Only set 2 starts a spin already marked as stopping. This lets
				// DoReelAnticipation stop set 2 reel by reel, while sets 3 and 4 wait for their
				// own start or for their last reel.
				bHasStartedStopping[iReelSetIndex] = (iReelSetIndex == 2);
				iNumberOfBonusSymbolsLandedOnSet[iReelSetIndex] = 0;
				for (iReelIndex = 0; iReelIndex < curReelSet.GetNumberOfReels(); ++iReelIndex)
				{
					// Transfer flags are cleared for visible rows 1 to N of every reel in each of
					// the five sets.
					for (iRow = 1; iRow < (curReelSet.GetNumberOfVisibleRowsForReel(iReelIndex) + 1); ++iRow)
					{
						ResetTransfers(iReelSetIndex, iReelIndex, iRow);
					}
				}
			}

			// A new array of 1s replaces any multipliers left from the last spin, so dividing by
			// it in GetCurrentFeatureDisqualified is a no-op unless the money feature sets it
			// again.
			iMultiplierToUse = new int[5];
			for (iReelSetIndex = 0; iReelSetIndex < iMultiplierToUse.Length; ++iReelSetIndex)
			{
				iMultiplierToUse[iReelSetIndex] = 1;
			}

			ResetFeatureParticles();
			ResetAllPayParticlesAndWinboxes();

			if (!IsDoingFreeSpins)
			{
				pSlotCelebrationManager.ResetWinOffset();
			}
		}

		/// <summary>
		/// Feature IDs other than the two named features start nothing here.
		/// </summary>
		private void InitMidSpinBonus()
		{
			if (GetCurrentFeatureID() == (int)EpicMonopolyFeatures.EPIC_MONOPOLY_MONEY)
			{
				InitEpicMonopolyMoneyMidSpinBonus();
			}
			else if (GetCurrentFeatureID() == (int)EpicMonopolyFeatures.EPIC_WILD_REELS)
			{
				InitEpicWildReelsMidSpinBonus();
			}
		}

		private void UpdateMidSpinBonus()
		{
			if (GetCurrentFeatureID() == (int)EpicMonopolyFeatures.EPIC_MONOPOLY_MONEY)
			{
				UpdateEpicMonopolyMoneyMidSpinBonus();
			}
			else if (GetCurrentFeatureID() == (int)EpicMonopolyFeatures.EPIC_WILD_REELS)
			{
				UpdateEpicWildReelsMidSpinBonus();
			}
		}

		private void InitEpicMonopolyMoneyMidSpinBonus()
		{
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			int i = 0;
			// Holds one multiplier per set. The sprite lookups below use iMultipliers[i] - 2, so a
			// multiplier of 3 picks sprite 1; these animations expect each used set's multiplier
			// to be at least 2.
			int[] iMultipliers = (mathModel as EpicMonopolyMathModel).GetMultipliersForSets();

			if (!bInstaSpinsEnabled)
			{
				// The storyboard music fades out over 250 ms while the multiplier sequence plays.
				pSprite_SoundTimer.QueueFadeOutSound( fCurTime, 250.0f, m_pSampleStoryBoardMusic, true);

				//Multiplier landing
				if (iMultipliers[0] > 1)
				{
					pSprite_MrMonopolyMoneyAnims.QueueStartAnimation( fCurTime + 1883f );
					assetMap_EpicMonopoly.pSample_MultiplierAppearAll.Play();
					fCurTime += 400f;
					for (i = 0; i < pListReelSets.Size(); ++i)
					{
						if (i == 1)
							continue;
						else if (i >= 2)
						{
							pSprites_MonopolyMoneyMultiplier[i][iMultipliers[i] - 2].QueueStartAnimation( fCurTime + 1883f );
							// The multiplier label on sets 2 and up fades in starting 11943 ms
							// after the adjusted start time.
							pSprites_MultipliersForFeature[i].QueueFade( fCurTime + 11943, 0f, 1f, 9000f );
						}
						else
						{
							pSprites_MonopolyMoneyMultiplier[i][iMultipliers[i] - 2].QueueStartAnimation( fCurTime + 1883f );
						}
					}

					pSprite_TransferMultipliersOverlay.QueueStartAnimation( fCurTime + 1883f );

					pSprite_DummyTimer.QueueDummyAction( fCurTime, assetMap_EpicMonopoly.pSample_MultiplierAppearAll.GetSampleLength() );
				}
				else
				{

					pSprite_MrMonopolyMoneyAnimsNoMultiplier.QueueStartAnimation( fCurTime + 1475 );
					assetMap_EpicMonopoly.pSample_MultiplierAppearSide3.Play();
					fCurTime += 400f;
					for (i = 2; i < pListReelSets.Size(); ++i)
					{
						pSprites_MonopolyMoneyMultiplierNoMultiplier[i][iMultipliers[i] - 2].QueueStartAnimation( fCurTime + 1475 );
					}
					pSprite_DummyTimer.QueueDummyAction( fCurTime, assetMap_EpicMonopoly.pSample_MultiplierAppearSide3.GetSampleLength() );
				}
			}
			else
			{
				// During insta spins no animation plays and the feature is marked inactive at
				// once, so the update step never holds reel 0 back.
				bOnReelFeatureActive = false;
			}

			// iMultiplierToUse now points to the same array object that GetMultipliersForSets
			// returned, so the multiplications below write into that array.
			iMultiplierToUse = iMultipliers;

			if (iMultipliers[0] > 1)
			{
				for (i = 2; i < pListReelSets.Size(); ++i)
				{
					// The set-0 multiplier is applied to each set from index 2 up. For example, 2
					// on set 0 and 3 on set 3 give 6 and the label "6x".
					iMultiplierToUse[i] *= iMultipliers[0];
					pSprites_MultipliersForFeature[i].SetText( iMultiplierToUse[i].ToString() + "x" );
				}
			}

			bSetMultiplierForLandingSymbols = true;

			if (bInstaSpinsEnabled)
			{
				// Packs two multipliers into one value: set 0 times 100 plus set 3. For example, 2
				// and 6 give 206.
				int iPayload = (iMultiplierToUse[0] * 100) + iMultiplierToUse[3];
				SlotEventDispatcher.Broadcast( new SlotEventSlotSpecialEvent( (int)EpicMonopolyFeatures.EPIC_MONOPOLY_MONEY, iPayload ) );
			}
		}

		private void UpdateEpicMonopolyMoneyMidSpinBonus()
		{
			// Waits until the dummy timer's queued action has finished, then releases reel 0 of
			// set 0 and ends the feature.
			if (bOnReelFeatureActive)
			{
				if (pSprite_DummyTimer.ActionsComplete())
				{
					GetReelSet(0).StopReel(0, fBaseReelStopTime);
					bOnReelFeatureActive = false;
				}
			}
		}

		/// <summary>
		/// Only looks at the wild flags of set 0, since the index stays 0. It returns true if any
		/// of its five reels will become wild.
		/// </summary>
		private bool ShouldContinueEpicWildReelsOntoMainSet()
		{
			int iReelSetIndex = 0;
			int iReelIndex = 0;
			EpicMonopolyMathModel curMathModel = mathModel as EpicMonopolyMathModel;

			for (iReelIndex = 0; iReelIndex < 5; ++iReelIndex)
			{
				if (curMathModel.GetEpicWildArrays()[iReelSetIndex][iReelIndex])
					return true;
			}

			return false;
		}

		protected override void HandleWinningSpin(long lWinAmount)
		{
			// Pending queued sounds, such as a music fade queued by a mid-spin bonus, are cleared
			// before the music level is changed here.
			base.HandleWinningSpin(lWinAmount);
			pSprite_SoundTimer.ClearActionsQueue();

			// Bail out of the base game music early
			if(!IsDoingFreeSpins && !(pSlotCelebrationManager as EpicMonopolySlotCelebrations).IsDoingBigWin())
			{
				// In the base game, the storyboard music fades over 750 ms from its current volume
				// to 50, or to 0 during a big win. In free spins it is left unchanged.
				m_pSampleStoryBoardMusic.SetFade( 750.0f, m_pSampleStoryBoardMusic.GetVolume(), 50 );
			}
			else if(!IsDoingFreeSpins && (pSlotCelebrationManager as EpicMonopolySlotCelebrations).IsDoingBigWin())
			{
				m_pSampleStoryBoardMusic.SetFade( 750.0f, m_pSampleStoryBoardMusic.GetVolume(), 0 );
			}
		}

		private void InitEpicWildReelsMidSpinBonus()
		{
			if (bInstaSpinsEnabled)
			{
				int i = 0;
				int iPayload = 0;
				for (i = 0; i < 5; ++i)
				{
					// Packs the wild reels as bits: set 0 reels in bits 5 to 9, set 2 reels in
					// bits 0 to 4. For example, set 0 reel 1 and set 2 reel 4 give (1 << 6) + (1
					// << 4) = 80.
					iPayload += (((mathModel as EpicMonopolyMathModel).GetEpicWildArrays()[0][i] ? 1 : 0) << (i + 5));
					iPayload += (((mathModel as EpicMonopolyMathModel).GetEpicWildArrays()[2][i] ? 1 : 0) << i);
				}
				SlotEventDispatcher.Broadcast( new SlotEventSlotSpecialEvent( (int)EpicMonopolyFeatures.EPIC_WILD_REELS, iPayload ) );

			}
			else
			{
				float fCurTime = PhantomUtil.PhantomGetTimeMS();
				// Starts the substate machine that UpdateEpicWildReelsMidSpinBonus moves through:
				// MR_POPUP, BUILDUP1, then BUILDUP2 and BUILDUP3 only when set 0 has wilds, then
				// STOP and FINISHED.
				iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.MR_POPUP;
				assetMap_EpicMonopoly.pSample_EpicWildsVO[UnityEngine.Random.Range(0, assetMap_EpicMonopoly.pSample_EpicWildsVO.Length)].Play();

				bEpicWildContinueOnMain = ShouldContinueEpicWildReelsOntoMainSet();

				pSprite_SoundTimer.QueueFadeOutSound( fCurTime, 250.0f, m_pSampleStoryBoardMusic, true);
			}
		}

		/// <summary>
		/// Updates all electricity sprites on every call. It only moves to the next substate once
		/// the dummy sprite's queued action has finished, so each state's queued end time sets how
		/// long that state lasts.
		/// </summary>
		private void UpdateEpicWildReelsMidSpinBonus()
		{
			HydraReelSet curReelSet = pListReelSets.At(0);
			EpicMonopolyMathModel curMathModel = null;
			float fCurTime = PhantomUtil.PhantomGetTimeMS();
			float fShowBonusLength = 500f;
			// For each wild reel, the fade in takes 250 ms and the lightning fade out takes
			// another 250 ms.
			float fAnticipationPartialFade = fShowBonusLength / 2;
			float fAnticipationFinalFade = 500f;
			int i = 0, j = 0;

			for (i = 0; i < 5; ++i)
			{
				for (j = 0; j < 5; ++j)
				{
					pSprites_ElectricityBonus_FullReelLightning[i][j].Update();
					pSprites_ElectricityBonus_FullReelWilds[i][j].Update();
				}
			}
			pSprite_ElectricityBonus_Dummy.Update();
			pSprite_ElectricityBonus_StartToMiddleLoop.Update();
			pSprite_ElectricityBonus_MiddleToFull.Update();
			pSprite_ElectricityBonus_Exit.Update();

			if (pSprite_ElectricityBonus_Dummy.ActionsComplete())
			{
				switch (iEpicWildReelsSubstate)
				{
					// Starts the popup animation and the music loop. One second later the first
					// lever sound is queued, followed by its buzz loop. The next substate begins 3
					// seconds after that.
					case ((int)EpicWildReelsSubstates.MR_POPUP):
						pSprite_ElectricityBonus_Exit.QueueStopAnimation( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);
						pSprite_ElectricityBonus_Exit.QueueKillParticles( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);

						pSprite_ElectricityBonus_StartToMiddleLoop.QueueStartAnimation( fCurTime );
						//By the way; QueueHideSprite is useless because we are re-using sprites...

						assetMap_EpicMonopoly.pSample_EpicWildsAnimationRight3Music.Loop();
						assetMap_EpicMonopoly.pSample_EpicWildsMrPopup.Play();
						fCurTime += CONST_FLOAT_ONE_SECOND;

						pSprite_ElectricityBonus_StartToMiddleLoop.QueuePlaySound( fCurTime, assetMap_EpicMonopoly.pSample_EpicWilds1stLeverWBuzz);
						pSprite_ElectricityBonus_StartToMiddleLoop.QueuePlaySound( fCurTime + assetMap_EpicMonopoly.pSample_EpicWilds1stLeverWBuzz.GetSampleLength(), assetMap_EpicMonopoly.pSample_EpicWilds1stBuzzLoop, true);

						fCurTime += 3000f;

						pSprite_ElectricityBonus_Dummy.QueueDummyAction( fCurTime, 0);
						iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.BUILDUP1;
						break;
					case ((int)EpicWildReelsSubstates.BUILDUP1):
						curMathModel = (mathModel as EpicMonopolyMathModel);

						// Sets 2 to 4 reveal their wild reels one after another. Each one moves
						// the timeline on by 250 + 250 + 500 = 1000 ms, so three wild reels hold
						// this state for about 3 seconds.
						for (i = 2; i < 5; ++i)
						{
							for (j = 0; j < 5; ++j)
							{
								if (curMathModel.GetEpicWildArrays()[i][j])
								{
									pSprites_ElectricityBonus_FullReelWilds[i][j].QueueFade( fCurTime, 0.0f, 1.0f, fAnticipationPartialFade);
									pSprites_ElectricityBonus_FullReelLightning[i][j].QueueFade( fCurTime, 0.0f, 0.75f, fAnticipationPartialFade);
									pSprites_ElectricityBonus_FullReelWilds[i][j].QueuePlaySound( fCurTime, assetMap_EpicMonopoly.pSample_EpicWildsWildAppear);

									fCurTime += fAnticipationPartialFade;

									pSprites_ElectricityBonus_FullReelLightning[i][j].QueueFade( fCurTime, 0.75f, 0.0f, fAnticipationPartialFade);
									fCurTime += fAnticipationPartialFade + fAnticipationFinalFade;
								}
							}
						}

						pSprite_ElectricityBonus_Dummy.QueueDummyAction( fCurTime, 0);

						// The second build-up on set 0 only runs when
						// ShouldContinueEpicWildReelsOntoMainSet found a wild reel there.
						if (bEpicWildContinueOnMain)
							iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.BUILDUP2;
						else
							iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.STOP;

						break;
					case ((int)EpicWildReelsSubstates.BUILDUP2):
						pSprite_ElectricityBonus_StartToMiddleLoop.ClearActionsQueue();
						pSprite_ElectricityBonus_StartToMiddleLoop.QueueStopAnimation( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);
						pSprite_ElectricityBonus_StartToMiddleLoop.QueueKillParticles( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);

						pSprite_ElectricityBonus_MiddleToFull.QueueStartAnimation( fCurTime );

						// The first-stage loop and music are swapped for the second-stage sounds,
						// and the second buzz loop is queued to start when the lever sound ends.
						assetMap_EpicMonopoly.pSample_EpicWilds1stBuzzLoop.Stop();
						assetMap_EpicMonopoly.pSample_EpicWilds2ndLeverWBuzz.Play();
						assetMap_EpicMonopoly.pSample_EpicWildsAnimationRight3Music.Stop();
						assetMap_EpicMonopoly.pSample_EpicWildsAnimationAll4Music.Play();
						pSprite_ElectricityBonus_MiddleToFull.QueuePlaySound( fCurTime + assetMap_EpicMonopoly.pSample_EpicWilds2ndLeverWBuzz.GetSampleLength(), assetMap_EpicMonopoly.pSample_EpicWilds2ndBuzzLoop, true);

						fCurTime += 3000f;

						pSprite_ElectricityBonus_Dummy.QueueDummyAction( fCurTime, 0);
						iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.BUILDUP3;
						break;
					case ((int)EpicWildReelsSubstates.BUILDUP3):
						curMathModel = (mathModel as EpicMonopolyMathModel);

						// Only set 0 is revealed here, with no extra 500 ms gap, so each wild reel
						// adds 500 ms.
						i = 0;
						for (j = 0; j < 5; ++j)
						{
							if (curMathModel.GetEpicWildArrays()[i][j])
							{
								pSprites_ElectricityBonus_FullReelWilds[i][j].QueueFade( fCurTime, 0.0f, 1.0f, fAnticipationPartialFade);
								pSprites_ElectricityBonus_FullReelLightning[i][j].QueueFade( fCurTime, 0.0f, 0.75f, fAnticipationPartialFade);
								pSprites_ElectricityBonus_FullReelWilds[i][j].QueuePlaySound( fCurTime, assetMap_EpicMonopoly.pSample_EpicWildsWildAppear);

								fCurTime += fAnticipationPartialFade;

								pSprites_ElectricityBonus_FullReelLightning[i][j].QueueFade( fCurTime, 0.75f, 0.0f, fAnticipationPartialFade);
								fCurTime += fAnticipationPartialFade;
							}
						}
						pSprite_ElectricityBonus_Dummy.QueueDummyAction( fCurTime, 0);
						iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.STOP;
						break;
					case (int)EpicWildReelsSubstates.STOP:
						// Reel 0 of set 0 is stopped with no delay, which releases the main set
						// once the wilds are shown. Both build-up animations are stopped and the
						// exit animation plays.
						curReelSet.StopReel(0, 0);
						pSprite_ElectricityBonus_StartToMiddleLoop.ClearActionsQueue();
						pSprite_ElectricityBonus_StartToMiddleLoop.QueueStopAnimation( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);
						pSprite_ElectricityBonus_StartToMiddleLoop.QueueKillParticles( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);

						pSprite_ElectricityBonus_MiddleToFull.ClearActionsQueue();
						pSprite_ElectricityBonus_MiddleToFull.QueueStopAnimation( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);
						pSprite_ElectricityBonus_MiddleToFull.QueueKillParticles( fCurTime + CONST_FLOAT_REEL_STOP_DELAY);

						pSprite_ElectricityBonus_Exit.QueueStartAnimation( fCurTime );

						pSprite_ElectricityBonus_Dummy.QueueDummyAction( fCurTime, 0);

						assetMap_EpicMonopoly.pSample_EpicWilds1stBuzzLoop.Stop();
						assetMap_EpicMonopoly.pSample_EpicWilds2ndLeverWBuzz.Stop();
						assetMap_EpicMonopoly.pSample_EpicWildsAnimationRight3Music.SetFadeOut(250f);
						assetMap_EpicMonopoly.pSample_EpicWildsAnimationAll4Music.SetFadeOut(250f);
						assetMap_EpicMonopoly.pSample_EpicWilds2ndBuzzLoop.Stop();

						assetMap_EpicMonopoly.pSample_EpicWildsMrDrop.Play();
						// FINISHED has no case, so later calls only update the sprites.
						iEpicWildReelsSubstate = (int)EpicWildReelsSubstates.FINISHED;
						break;
				}
			}
		}

		/// <summary>
		/// Only the shared per-reel, per-row flag is cleared; iSetID is not used.
		/// </summary>
		protected virtual void ResetTransfers(int iSetID, int iReelID, int iRowID)
		{
			bIsTransferrableSymbol[iReelID][iRowID] = false;
		}

		/// <summary>
		/// Adds up the per-reel counts over every reel of the set.
		/// </summary>
		protected virtual int GetNumberOfTransferSymbolsOnSet( int iSetID )
		{
			HydraReelSet curSymbolSet = pListReelSets.At( iSetID );

			int iResult = 0;
			int iReelIndex = 0;
			for (iReelIndex = 0; iReelIndex < curSymbolSet.GetNumberOfReels(); ++iReelIndex)
			{
				iResult += GetNumberOfTransferSymbolsOnReel( iSetID, iReelIndex );
			}

			return iResult;
		}

		protected virtual int GetNumberOfTransferSymbolsOnReel(int iSetID, int iReelID)
		{
			HydraReelSet curSymbolSet = pListReelSets.At( iSetID );
			int iReelRow = 1;
			int iResult = 0;
			HydraSymbol curSymbol;

			// Counts the visible rows 1 to N whose current symbol index is transferable.
			for (iReelRow = 1; iReelRow < curSymbolSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; ++iReelRow)
			{
				curSymbol = curSymbolSet.GetHydraSymbolImage(iReelID, iReelRow);

				if (IsTransferrableSymbol(curSymbol.GetIndex()))
				{
					++iResult;
				}
			}

			return iResult;
		}

		/// <summary>
		/// Only set 0 is counted; six or more transferable symbols trigger transfer anticipation.
		/// </summary>
		protected virtual bool ShouldDoTransferAnticipation()
		{
			int iSetID = 0;
			int iNumberOfTransferSymbols = GetNumberOfTransferSymbolsOnSet(iSetID);
			return iNumberOfTransferSymbols >= 6;
		}

		protected virtual bool ShouldDoSetAnticipation()
		{
			// Anticipation carries on to the next set if set 0 qualifies for transfers, if the
			// last reel handled was anticipating, or if set 0 shows two or more bonus symbols.
			if(ShouldDoTransferAnticipation() || m_bDoingAnticipation || GetTotalNumberOfBonusSymbolsOnReels( 0 ) > 1)
			{
				return true;
			}

			return false;
		}

		protected int GetTotalNumberOfBonusSymbolsOnReels( int iSetID )
		{
			int iResult = 0;
			int iReelIndex = 0;

			// Loops up to the game's iNumberOfReels, not the reel count of the given set.
			for (iReelIndex = 0; iReelIndex < iNumberOfReels; ++iReelIndex)
			{
				iResult += GetNumberOfBonusSymbolsOnReel( iSetID, iReelIndex );
			}

			return iResult;
		}

		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			// Transfers are worked out before the math model is sent, so the board controller gets
			// the model after FindTransferSymbols has run.
			HandleTransferVariableGeneration();

			EpicMonopolyMathModel epicMathModel = mathModel as EpicMonopolyMathModel;

			boardController.SendMathModel( epicMathModel );
		}

		protected void HandleTransferVariableGeneration()
		{
			// In free spins the symbol arrays are not rebuilt, so they keep the values from the
			// last base-game spin.
			if (!IsDoingFreeSpins)
			{
				//Find the transfers with the math engine assistance
				FindTransferSymbols();

				//Copy that result into the final spinsymbols
				int iSetIndex = 0;
				int iReelIndex = 0;
				int iVisibleRowIndex = 0;
				HydraReelSet curReelSet = null;
				for (iSetIndex = 0; iSetIndex < pListReelSets.Size(); ++iSetIndex)
				{
					curReelSet = pListReelSets.At(iSetIndex);

					// All three arrays are rebuilt every base spin, sized to each set's reel count
					// and to visible rows plus one. Index 0 is filled too, even though most
					// readers start at row 1.
					iResultingSpinSymbols[iSetIndex] = new HydraSymbol[curReelSet.GetNumberOfReels()][];
					iFinalSpinSymbols[iSetIndex] = new HydraSymbol[curReelSet.GetNumberOfReels()][];
					iTransferredSymbols[iSetIndex] = new HydraSymbol[curReelSet.GetNumberOfReels()][];

					for (iReelIndex = 0; iReelIndex < curReelSet.GetNumberOfReels(); ++iReelIndex)
					{
						iResultingSpinSymbols[iSetIndex][iReelIndex] = new HydraSymbol[curReelSet.GetNumberOfVisibleRowsForReel(iReelIndex) + 1];
						iFinalSpinSymbols[iSetIndex][iReelIndex] = new HydraSymbol[curReelSet.GetNumberOfVisibleRowsForReel(iReelIndex) + 1];
						iTransferredSymbols[iSetIndex][iReelIndex] = new HydraSymbol[curReelSet.GetNumberOfVisibleRowsForReel(iReelIndex) + 1];

						for (iVisibleRowIndex = 0; iVisibleRowIndex < curReelSet.GetNumberOfVisibleRowsForReel(iReelIndex) + 1; ++iVisibleRowIndex)
						{
							iResultingSpinSymbols[iSetIndex][iReelIndex][iVisibleRowIndex] = curReelSet.GetHydraSymbolImage( iReelIndex, iVisibleRowIndex );
							iFinalSpinSymbols[iSetIndex][iReelIndex][iVisibleRowIndex] = curReelSet.GetHydraSymbolImage( iReelIndex, iVisibleRowIndex );
							// Transfers start empty here; CalculateEndResultsForSpin runs after
							// this and is the step after which IsTransferredBonusSymbolOnReel can
							// see entries.
							iTransferredSymbols[iSetIndex][iReelIndex][iVisibleRowIndex] = null;
							// The dummy set is given the landed symbols so that dummy paylines and
							// the disqualification checks use this spin's result.
							dummyReelSets[iSetIndex].SetSymbolType( iReelIndex, iVisibleRowIndex, iFinalSpinSymbols[iSetIndex][iReelIndex][iVisibleRowIndex].GetIndex() );
						}
					}
				}

				//Apply contiguity rules
				CalculateEndResultsForSpin();
			}
		}
	}
}
