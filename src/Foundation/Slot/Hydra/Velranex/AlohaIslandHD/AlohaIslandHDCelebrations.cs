/*
 * Runs the win celebration for one slot game. On each payout it picks a celebration level from a
 * table of per-level thresholds, countup durations, effect flags and sounds. It then starts the
 * credit countup and its sound, and for the larger levels it also runs a zoom-in with a counter,
 * sparks and fireworks. The sprites are built once in the constructor and changed only through
 * timed queued events. Update advances a list of chained actions (delays, one-shot triggers and a
 * counter copier) and then every sprite. The zoom-out is held back: HandleMainAreaCelebrations
 * builds a hold delay, but only StopMainAreaCelebrations puts it into the list, and the zoom-out
 * and hides start only after that delay runs out.
 */
using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

using RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
	/* ------------------------------------------------------------------------------------ 
	 * CLASS: AlohaIslandHDCelebrations :                                                   
	 * ------------------------------------------------------------------------------------ */
	[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
	internal class AlohaIslandHDCelebrations : HydraSlotCelebrations 
	{
		// MEMBERS: -----------------------------------------------------------------------
		protected readonly AlohaIslandHDAssetMap assetMap_AlohaIsland;
		/// <summary>
		/// Formats the big-win counter text; may be null, in which case the counter action falls
		/// back to the plain ToString of the value.
		/// </summary>
		protected readonly AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplay;

		/// <summary>
		/// Durations are milliseconds, because they are added to PhantomGetTimeMS timestamps.
		/// </summary>
		protected const float fBigWinZoomInDuration = 200;
		protected const float fBigWinZoomFromScale = 0.667f; // the scale value to start the zoom transition to initial position
		protected const float fBigWinZoomInShortDelay = 50;
		/// <summary>
		/// Length of the delay that StopMainAreaCelebrations enqueues; it is timed from that
		/// delay's first Update, not from the win.
		/// </summary>
		protected const float fBigWinHoldDisplayDuration = 1000;
		protected const float fBigWinZoomOutDuration = 200;
		/// <summary>
		/// Fade used when StopCreditCounterLoop stops a looping countup sample.
		/// </summary>
		protected const float fCelebrationFadeOutDuration = 150;

		/// <summary>
		/// Updated once per frame in Update, before the sprites.
		/// </summary>
		protected readonly AlohaIslandActionList pActionList = new AlohaIslandActionList();
		/// <summary>
		/// Every sprite added in the constructor is updated and drawn from here, in the order it
		/// was added.
		/// </summary>
		protected readonly PhantomArrayList<PhantomSprite> pList_Sprites = new PhantomArrayList<PhantomSprite>();
		protected readonly PhantomSprite pSprite_Fireworks = new PhantomSprite();
		protected readonly PhantomSprite pSprite_GreenFireworks = new PhantomSprite();
		protected readonly PhantomSprite pSprite_YellowFireworks = new PhantomSprite();
		protected readonly PhantomSprite pSprite_BigWinSparks = new PhantomSprite();
		protected readonly PhantomSprite pSprite_BigWinZoom_In = new PhantomSprite();
		protected readonly PhantomSprite pSprite_BigWinZoom_Out = new PhantomSprite();
		protected readonly PhantomSprite pSprite_BigWinText = new PhantomSprite();

		/// <summary>
		/// Indexed by celebration level; InitLevels fills entries 0 to 7, and entries 8 and 9 stay
		/// null.
		/// </summary>
		protected AlohaIslandCelebrationData[] pData_Celebrations = new AlohaIslandCelebrationData[10];
		/// <summary>
		/// The countup sample started for the current win; StopCreditCounterLoop fades it and
		/// clears it.
		/// </summary>
		protected AlohaIslandCelebrationSample pSample_CurrentCounter = null;
		/// <summary>
		/// Hold delay built by HandleMainAreaCelebrations for zoom levels; it stays pending until
		/// StopMainAreaCelebrations enqueues it and sets this back to null.
		/// </summary>
		protected AlohaIslandAction pStopCelebrationAction = null;

		/// <summary>
		/// A value above zero replaces the computed level in HandleSlotPaidOut; zero means no
		/// forcing.
		/// </summary>
		protected int iDebugForceCelebrationLevel = 0;
		/// <summary>
		/// Delay added to the accumulator start time so the countup begins after the zoom-in: 200 ×
		/// 1.25 = 250 ms for zoom levels, otherwise 0.
		/// </summary>
		protected float fMainAreaStartupDuration = 0;

		// FUNCTIONS: -----------------------------------------------------------------------
		public AlohaIslandHDCelebrations(bool showingCash,
		                              AlohaIslandHDAssetMap assetMap,
		                              AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplayString) : base(showingCash)
		{
			assetMap_AlohaIsland = assetMap;
			funcPayoutDisplay = funcPayoutDisplayString;

			// InitLevels reads sample assets through assetMap_AlohaIsland, so the field must be
			// assigned first.
			InitLevels();

			// Sparks:
			pSprite_BigWinSparks.CreateFromParticleSystem(assetMap_AlohaIsland.pParticle_SuperSparkles);
			pSprite_BigWinSparks.SetMidPosition(0.5f, 0.5f);
			// Every effect sprite starts hidden and is shown only by events queued at win time.
			pSprite_BigWinSparks.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinSparks);

			// Fireworks:
			pSprite_Fireworks.CreateFromParticleSystem(assetMap_AlohaIsland.pParticle_BigWin_Fireworks);
			pSprite_Fireworks.SetMidPosition(0.5f, 0.5f);
			pSprite_Fireworks.SetVisible(false);
			pList_Sprites.Add(pSprite_Fireworks);

			// Zoom In:
			pSprite_BigWinZoom_In.CreateFromAnimatingAEComposition(assetMap_AlohaIsland.aeComp_BigWin_Payout_In);
			pSprite_BigWinZoom_In.SetMidPositionXY(0.5f, 0.5f);
			pSprite_BigWinZoom_In.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinZoom_In);

			// Zoom Out:
			pSprite_BigWinZoom_Out.CreateFromAnimatingAEComposition(assetMap_AlohaIsland.aeComp_BigWin_Payout_Out);
			pSprite_BigWinZoom_Out.SetMidPositionXY(0.5f, 0.5f);
			pSprite_BigWinZoom_Out.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinZoom_Out);

			// Big Win Counter Text:
			pSprite_BigWinText.CreateFromText(string.Empty, assetMap_AlohaIsland.pFont_TallyNumberFont);
			// The counter text is centred on coordinate entry 43 and limited to the width of that
			// entry's rect.
			pSprite_BigWinText.SetMidPosition(assetMap_AlohaIsland.pCoords.GetMidPoint(43));
			pSprite_BigWinText.SetDrawWithinWidth(assetMap_AlohaIsland.pCoords.GetRect(43).w);
			pSprite_BigWinText.SetVisible(false);
			pList_Sprites.Add(pSprite_BigWinText);
		}

		protected override void InitVariables()
		{
			base.InitVariables();

			iWinAmounts = new int[10]
			{ 
				0,
				1,
				2,
				5,
				7,
				9,
				10,
				25,
				50,
				99999999
			};
		}

		/// <summary>
		/// Left empty on purpose: InitLevels fills fThresholds and fCountupDurations from the level
		/// table instead.
		/// </summary>
		protected override void InitThresholdLevels()
		{
		}

		protected void InitLevels()
		{
			// Level 0 uses all defaults: threshold 0, no countup time, no effects and no sounds.
			pData_Celebrations [0] = new AlohaIslandCelebrationData ();
			pData_Celebrations [1] = new AlohaIslandCelebrationData (0.000001f, 2000, false, false, new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Small, false), null);
			pData_Celebrations [2] = new AlohaIslandCelebrationData (1.25f, 2500, false, false, new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Medium, false), null);
			// From level 3 up, the countup sample loops and a trailing sample follows it. Level 5
			// and above also enable fireworks, and level 6 lengthens the countup to 7000 ms.
			pData_Celebrations [3] = new AlohaIslandCelebrationData (3f, 3500, true, false, new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Large, true), new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Trailing, false));
			pData_Celebrations [4] = new AlohaIslandCelebrationData (8, 3500, true, false, new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Top, true), new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Trailing, false));
			pData_Celebrations [5] = new AlohaIslandCelebrationData (20, 3500, true, true, new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Fireworks, true), new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Trailing, false));
			pData_Celebrations [6] = new AlohaIslandCelebrationData (50, 7000, true, true, new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Fireworks, true), new AlohaIslandCelebrationSample (assetMap_AlohaIsland.pSample_Celebration_Trailing, false));
			// Level 7 has no effects or sounds. Its threshold is above 100000, so
			// Debug_NextForceCelebrationLevel never selects it.
			pData_Celebrations [7] = new AlohaIslandCelebrationData (1000000, 0, false, false, null, null);

			// Copies each level's threshold and countup time into the base arrays at the same
			// index. Null entries leave the base values untouched, so the base arrays must hold at
			// least ten entries.
			for (int i = 0; i < pData_Celebrations.Length; ++i)
			{
				if (pData_Celebrations [i] != null) {
					fThresholds [i] = pData_Celebrations [i].GetThreshold ();
					fCountupDurations [i] = pData_Celebrations [i].GetCountupDuration ();
				}
			}
		}

		// ------
		public override void Update()
		{
			base.Update();

			// Actions run first, so triggers fired this frame have queued their sprite events
			// before the sprites update.
			pActionList.Update();

			foreach (var sprite in pList_Sprites)
			{
				sprite.Update();
			}
		}

		public override void DrawMainAreaCelebrations()
		{
			base.DrawMainAreaCelebrations();

			foreach ( var sprite in pList_Sprites )
			{
				sprite.Draw();
			}
		}

		public int Debug_GetForceCelebrationLevel()
		{

			return iDebugForceCelebrationLevel;
		}

		public void Debug_NextForceCelebrationLevel()
		{
			// Steps to the next non-null level and skips any whose threshold is above 100000. For
			// example, from 6 the inner loop reaches 7, which is rejected. The next pass walks
			// over the null entries 8 and 9 and stops at 0, which turns forcing off. The forced
			// level therefore cycles through 0 to 6.
			int iStartLevel = iDebugForceCelebrationLevel;

			// Assumption: Last pData is legitimately 'infinite.'
			do
			{
				do
				{
					// The modulo wraps 9 back to 0. The inner loop also stops if it comes back
					// round to the starting level.
					iDebugForceCelebrationLevel = (iDebugForceCelebrationLevel + 1) % pData_Celebrations.Length;
				} while (iDebugForceCelebrationLevel != iStartLevel && pData_Celebrations[iDebugForceCelebrationLevel] == null);
			} while (pData_Celebrations [iDebugForceCelebrationLevel].GetThreshold () > 100000);
		}



		/// <summary>
		/// The celebration counts as finished only when neither zoom sprite is visible. Levels
		/// without a zoom never show either sprite, so they count as finished at once.
		/// </summary>
		public bool IsCelebrationComplete()
		{
			return !pSprite_BigWinZoom_Out.GetVisible() && !pSprite_BigWinZoom_In.GetVisible();
		}

		// Overridden Method(s):
		// ------
		protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
		{
			// During free spins no countup sound is started, and pSample_CurrentCounter is left as
			// it was.
			if ( m_bDoingFreeSpins )
			{
			}
			else
			{
				// May be null, as for levels 0 and 7, which have no countup sample.
				pSample_CurrentCounter = GetCreditCounterSample();

				if ( pSample_CurrentCounter != null )
				{
					pSample_CurrentCounter.Play();
				}
			}
		}

		public override void StopCreditCounterLoop()
		{
			// Just Clean up sounds?
			if ( pSample_CurrentCounter != null )
			{
				// Only looping samples are faded; one-shot samples play to their end. The
				// reference is then cleared so a second call does nothing.
				pSample_CurrentCounter.StopCounter(fCelebrationFadeOutDuration);
				pSample_CurrentCounter = null;
			}

			// Play the trailing sample:
			AlohaIslandCelebrationSample pTrailingSample = GetCreditTrailingSample();
			// The trailing sample is queued 75 ms ahead on the timer sprite, and only once the
			// accumulator has stopped adjusting.
			if ( pTrailingSample != null && !m_Accumulator_winAmount.IsAdjusting() )
			{
				pTrailingSample.PlayAfterDelay(pSprite_Timer, 75);
			}
		}

		protected AlohaIslandCelebrationSample GetCreditCounterSample()
		{
			return pData_Celebrations[iCurrentCelebrationLevel].GetCountupSample();
		}

		protected AlohaIslandCelebrationSample GetCreditTrailingSample()
		{
			return pData_Celebrations[iCurrentCelebrationLevel].GetTrailingSample();
		}

		/// <summary>
		/// The bet and the win are ignored; the duration comes only from the level table, so level
		/// 6 always counts for 7000 ms.
		/// </summary>
		protected override float GetCountupDuration(long betAmount, long totalWinAmount)
		{
			return pData_Celebrations[iCurrentCelebrationLevel].GetCountupDuration();
		}

		// ------
		protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom,
			bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
		{
			// The level must be set first, because the celebrations, GetCountupDuration and the
			// sound choice all read iCurrentCelebrationLevel.
			if ( iDebugForceCelebrationLevel > 0 )
			{
				iCurrentCelebrationLevel = iDebugForceCelebrationLevel;
			}
			else
			{
				iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);
			}

			// trigger celebrations which use threshold info
			if ( GetShowCelebrations() )
			{
				// This call sets fMainAreaStartupDuration, which the start-time calculation below
				// depends on.
				HandleMainAreaCelebrations();
				HandleWinMeterCelebrations();
			}

			// Now that we have the current celebration level, we can add to the accumulator
			// and time it correctly:
			float fAccumulatorStartTime = PhantomUtil.PhantomGetTimeMS() + fMainAreaStartupDuration;

			// The part already paid out (lPrePayOffset) is removed from the win: a 500-credit win
			// with an offset of 100 adds 400. The offset is then reset, so it applies to one
			// payout only.
			AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), fAccumulatorStartTime);
			lPrePayOffset = 0; 

			PlayPayingOutSound(bDoingFreeSpins);
		}

		protected override void HandleMainAreaCelebrations()
		{
			base.HandleMainAreaCelebrations();

			// Timeline for a zoom level starting at T: the zoom-in starts at T. The sparks, the
			// counter text and any fireworks appear at T+200. The hold delay is only built here
			// and runs later, once StopMainAreaCelebrations enqueues it.
			float fTimeMS = PhantomUtil.PhantomGetTimeMS();

			fMainAreaStartupDuration = 0;
			if ( pData_Celebrations[iCurrentCelebrationLevel].ShowBigWinZoom() )
			{
				TriggerBigWinZoomIn(fTimeMS);
				fMainAreaStartupDuration = fBigWinZoomInDuration * 1.25f;

				fTimeMS += fBigWinZoomInDuration;
				ShowSparks(fTimeMS);

				TriggerBigWinAccumulator(fTimeMS);

				// After the delay completes, its followers fire: the zoom-out and the sparks hide,
				// plus the fireworks hide on levels that have fireworks.
				AlohaIslandAction pDelay = new AlohaIslandDelay(fBigWinHoldDisplayDuration);
				pStopCelebrationAction = pDelay;

				AlohaIslandAction pTrigger = new AlohaIslandTrigger(BigWinZoomOut, HideSparks);
				pDelay.AddFollower(pTrigger);

				if ( pData_Celebrations[iCurrentCelebrationLevel].ShowFireworks() )
				{
					ShowFireworks(fTimeMS);
					AlohaIslandAction pHide = new AlohaIslandTrigger(HideFireworks);
					pDelay.AddFollower(pHide);
				}
			}
		}

		protected virtual void ShowSparks(float fTime)
		{
			pSprite_BigWinSparks.QueueVisible(fTime, true);
			pSprite_BigWinSparks.QueueStartAnimation(fTime);
		}

		protected virtual void ShowFireworks(float fTime)
		{
			pSprite_Fireworks.QueueVisible(fTime, true);
			pSprite_Fireworks.QueueStartAnimation(fTime);
		}

		protected virtual void HideSparks(float fTime)
		{
			// The animation stops and the sprite hides at the same queued time; HideFireworks
			// follows the same pattern.
			pSprite_BigWinSparks.QueueStopAnimation(fTime);
			pSprite_BigWinSparks.QueueVisible(fTime, false);
		}

		protected virtual void HideFireworks(float fTime)
		{
			pSprite_Fireworks.QueueStopAnimation(fTime);
			pSprite_Fireworks.QueueVisible(fTime, false);
		}

		protected virtual void TriggerBigWinZoomIn(float fTime)
		{
			pSprite_BigWinZoom_In.QueueVisible(fTime, true);
			pSprite_BigWinZoom_In.QueueStartAnimation(fTime);
		}

		protected virtual void BigWinZoomOut(float fTime)
		{
			// At fTime the counter text and the zoom-in are hidden, the fireworks animation stops
			// and the zoom-out starts. After 200 ms the zoom-out hides, which makes
			// IsCelebrationComplete true.
			pSprite_BigWinText.QueueVisible(fTime, false);
			pSprite_Fireworks.QueueStopAnimation(fTime);
			pSprite_BigWinZoom_In.QueueVisible(fTime, false);
			pSprite_BigWinZoom_Out.QueueVisible(fTime, true);
			pSprite_BigWinZoom_Out.QueueStartAnimation(fTime);

			fTime += fBigWinZoomOutDuration;
			pSprite_BigWinZoom_Out.QueueStopAnimation(fTime);
			pSprite_BigWinZoom_Out.QueueVisible(fTime, false);
		}

		protected virtual void TriggerBigWinAccumulator(float fTime)
		{
			// Clears the text left from the previous win before the counter action starts
			// overwriting it each frame.
			pSprite_BigWinText.SetText("0");
			pSprite_BigWinText.QueueVisible(fTime, true);

			AlohaIslandApplyAccumulatorToSprite pAccumulator = new AlohaIslandApplyAccumulatorToSprite(m_Accumulator_winAmount, pSprite_BigWinText, funcPayoutDisplay);
			// Removed from the list once the accumulator stops adjusting.
			pActionList.Add(pAccumulator);
		}

		protected override void StopMainAreaCelebrations()
		{
			base.StopMainAreaCelebrations();

			// Clearing the field means repeated stop calls enqueue the hold delay only once.
			if ( pStopCelebrationAction != null )
			{
				pActionList.Add(pStopCelebrationAction);
				pStopCelebrationAction = null;
			}
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandAction
		 * IS_A: an action that is called repeatedly until it is marked as IsComplete
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected abstract class AlohaIslandAction
		{
			protected AlohaIslandAction()
			{
			}

			/// <summary>
			/// AlohaIslandActionList calls Update every frame and checks IsComplete right after it.
			/// </summary>
			public abstract void Update();
			public abstract bool IsComplete();

			public void AddFollower(AlohaIslandAction pFollowerAction)
			{
				pList_Followers.Add(pFollowerAction);
			}

			/// <summary>
			/// The followers are moved into the list and cleared, so each follower is activated at
			/// most once.
			/// </summary>
			public void ActivateFollowers(AlohaIslandActionList pList)
			{
				foreach (AlohaIslandAction follower in pList_Followers)
				{
					pList.Add(follower);
				}
				pList_Followers.Clear();
			}

			// MEMBERS: -----------------------------
			protected PhantomArrayList<AlohaIslandAction> pList_Followers = new PhantomArrayList<AlohaIslandAction>();
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandApplyAccumulatorToSprite
		 * IS_A: an task that applies the value from the accumulator to a sprite
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected class AlohaIslandApplyAccumulatorToSprite : AlohaIslandAction
		{
			// MEMBERS: -----------------------------
			private readonly CreditAccumulator pAccumulator;
			private readonly PhantomSprite pSprite;
			private readonly AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplay;

			public AlohaIslandApplyAccumulatorToSprite(CreditAccumulator pSourceAccumulator,
			                                                   PhantomSprite pTargetSprite,
			                                                   AlohaIslandHDSlotEnums.PayoutDisplayStringDelegate funcPayoutDisplayString)
			{
				pAccumulator = pSourceAccumulator;
				pSprite = pTargetSprite;
				funcPayoutDisplay = funcPayoutDisplayString;
			}

			/// <summary>
			/// Copies the accumulator's current value into the sprite every frame while the action
			/// is in the list.
			/// </summary>
			public override void Update()
			{
				long lCurrentValue = pAccumulator.GetCurrentValue();
				string sRenderText = (funcPayoutDisplay != null) ? funcPayoutDisplay(lCurrentValue, 1) : lCurrentValue.ToString();
				pSprite.SetText(sRenderText);
			}

			public override bool IsComplete()
			{
				// Update runs before this check, so the final value is written to the sprite
				// before the action is removed.
				return !pAccumulator.IsAdjusting();
			}
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandDelay
		 * IS_A: an update action that resolves when it's been updated for some milliseconds
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected class AlohaIslandDelay : AlohaIslandAction
		{
			// Shortest Delay is the minimum duration that this action /will/ take
			public AlohaIslandDelay(float fDelayDuration)
			{
				fDuration = fDelayDuration;
			}

			/// <summary>
			/// Timing starts on the first Update rather than at construction, so a delay built
			/// early does not count down until it is enqueued.
			/// </summary>
			public override void Update()
			{
				// start timing on the first update.
				if (fStartTime < 0) {
					fStartTime = PhantomUtil.PhantomGetTimeMS ();
				}
			}

			public override bool IsComplete()
			{
				// With fStartTime still at its -1 sentinel, the delay can never complete before
				// its first Update.
				return (fStartTime > 0) && PhantomUtil.PhantomGetTimeMS() >= (fStartTime + fDuration);
			}

			// MEMBERS: -----------------------------
			protected readonly float fDuration;
			protected float fStartTime = -1;
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandTrigger
		 * IS_A: a one-shot trigger that runs once and then immediately resolves
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected class AlohaIslandTrigger : AlohaIslandAction
		{
			// TRIGGER: provides a constructor that allows a list of delegates to be supplied directly
			public delegate void TriggerDelegate(float fTime);

			/// <summary>
			/// Copies the params array into a new array of the same length.
			/// </summary>
			public AlohaIslandTrigger(params TriggerDelegate[] pFuncTriggers)
			{
				pArray_Triggers = new TriggerDelegate[pFuncTriggers.Length];
				for ( int iIndex = 0; iIndex < pFuncTriggers.Length; ++iIndex )
				{
					pArray_Triggers[iIndex] = pFuncTriggers[iIndex];
				}
			}

			public override void Update()
			{
				float fTimeMS = PhantomUtil.PhantomGetTimeMS();

				// Every delegate receives the same current time, so their queued sprite events
				// line up.
				foreach (var trigger in pArray_Triggers)
				{
					trigger(fTimeMS);
				}

				// Nulling the array marks the trigger complete, so the list removes it in the same
				// pass, after a single run.
				pArray_Triggers = null;
			}

			public override bool IsComplete()
			{
				return pArray_Triggers == null;
			}

			// MEMBERS: -----------------------------
			protected TriggerDelegate[] pArray_Triggers;
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandCelebrationSample
		 * IS_A: an thin 'wrapper' class that is driven from a PhantomSample
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected class AlohaIslandCelebrationSample
		{
			// SAMPLE: a simple struct detailing a sample and how it should be played
			readonly PhantomSample pSample;
			readonly bool bLoops;

			/// <summary>
			/// Looping decides both how Play starts the sample and whether StopCounter fades it.
			/// </summary>
			public AlohaIslandCelebrationSample(PhantomSample pCelebrationSample, bool bSampleLoops = false)
			{
				pSample = pCelebrationSample;
				bLoops = bSampleLoops;
			}

			// play now
			public void Play()
			{
				if( bLoops )
				{
					pSample.Loop();
				}
				else
				{
					pSample.Play();
				}
			}

			// play with a queue event on a sprite
			public void PlayAfterDelay(PhantomSprite pSprite, float fDelayDuration)
			{
				// The sound is queued on a sprite at now plus the delay, so it plays when that
				// sprite reaches the event while updating.
				float fTime = PhantomUtil.PhantomGetTimeMS();
				fTime += fDelayDuration;
				pSprite.QueuePlaySound(fTime, pSample, bLoops);
			}

			// stop a counter sample
			public void StopCounter(float fFadeDuration)
			{
				if( bLoops )
				{
					pSample.SetFadeOut(fFadeDuration);
				}
			}
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandCelebrationData
		 * IS_A: a data container to hold the specifics about a celebration level's triggers and actions
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected class AlohaIslandCelebrationData
		{
			// MEMBERS: -----------------------------
			readonly float fThreshold;
			readonly float fCountup;

			readonly bool bBigWinZoom;
			readonly bool bFireworks;

			readonly AlohaIslandCelebrationSample pCountup;
			readonly AlohaIslandCelebrationSample pTrailing;

			/// <summary>
			/// Every parameter has a default, so a constructor call with no arguments gives an
			/// inert level.
			/// </summary>
			public AlohaIslandCelebrationData(float fTriggerThreshold = 0,
											float fCountupDuration = 0,
			                                  bool bShowBigWinZoom = false,
			                                  bool bShowFireworks = false,
			                                  AlohaIslandCelebrationSample pCountupSample = null,
			                                  AlohaIslandCelebrationSample pTrailingSample = null)
			{
				fThreshold = fTriggerThreshold;
				fCountup = fCountupDuration;
				bBigWinZoom = bShowBigWinZoom;
				bFireworks = bShowFireworks;
				pCountup = pCountupSample;
				pTrailing = pTrailingSample;
			}

			public float GetThreshold()
			{
				return fThreshold;
			}

			public float GetCountupDuration()
			{
				return fCountup;
			}

			public bool ShowBigWinZoom()
			{
				return bBigWinZoom;
			}

			public bool ShowFireworks()
			{
				return bFireworks;
			}

			public AlohaIslandCelebrationSample GetCountupSample()
			{
				return pCountup;
			}

			public AlohaIslandCelebrationSample GetTrailingSample()
			{
				return pTrailing;
			}
		}

		/* ------------------------------------------------------------------------------------ 
		 * CLASS: AlohaIslandActionList
		 * IS_A: a container and update loop to hold a list of actions
		 * ------------------------------------------------------------------------------------ */
		[Il2CppSetOption(Option.NullChecks, false)] // Disable "Null Reference Exception" checks
		[Il2CppSetOption(Option.ArrayBoundsChecks, false)] // Disable "Index was outside the bounds of the array." checks
		[Il2CppSetOption(Option.DivisionByZeroChecks, false)] // Disable "Division by Zero" checks
		protected class AlohaIslandActionList
		{
			protected PhantomArrayList<AlohaIslandAction> pList_Actions = new PhantomArrayList<AlohaIslandAction>();

			public AlohaIslandActionList()
			{
			}

			public void Add(AlohaIslandAction pAction)
			{
				pList_Actions.Add(pAction);
			}

			public void Update()
			{

				// Size is read again on each pass, so followers appended during the loop are also
				// updated in the same call.
				for (int iActionIndex = 0; iActionIndex < pList_Actions.Size(); iActionIndex ++)
				{
					var pAction = pList_Actions.At(iActionIndex);
					pAction.Update();

					if ( pAction.IsComplete() )
					{
						pAction.ActivateFollowers(this);
						// Stepping the index back stops the next action, which shifts into this
						// slot, from being skipped. For example, in [Delay, Acc], when Delay
						// completes its Trigger follower is appended, giving [Delay, Acc,
						// Trigger]. Removing Delay leaves [Acc, Trigger], and the index returns to
						// 0, which is Acc.
						pList_Actions.RemoveAt( iActionIndex );
						-- iActionIndex;
					}
				}
			}
		}
	}   // End of class AlohaIslandHDCelebrations
} // namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
