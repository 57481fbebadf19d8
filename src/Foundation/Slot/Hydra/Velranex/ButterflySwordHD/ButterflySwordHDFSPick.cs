/*
 * Runs the free-spin multiplier pick as a timed state machine. AddBonus counts bonus symbols on
 * the active main reels; when three or more land, it queues a bonus entry and fixes the target
 * multiplier, either from the math model or from a forced value. A BONUS_STARTED event with id 5
 * moves the machine out of idle. From then on, Update ticks every sprite and calls the current
 * state's handler with the time in milliseconds. Each timed state queues its animations while the
 * shared timer is not started and advances once that timer is done. The last state waits for a
 * mouse release, calls the pay-status callback and wraps back to idle.
 */
using System;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
	[Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class ButterflySwordHDFSPick
	{
		/// <summary>
		/// Supplied by the slot game and invoked once per bonus, when the player dismisses the
		/// press-to-start screen in State_TransOutWaiting.
		/// </summary>
		public delegate void CheckPayStatusDelegate();

		/// <summary>
		/// Every state handler receives the current time in milliseconds from
		/// PhantomUtil.PhantomGetTimeMS, which it uses as the base for queued actions.
		/// </summary>
		private delegate void UpdateStateDelegate(float fTime);

		/// <summary>
		/// The state values equal the slots of StateHandlers; MoveToNextState steps through them in
		/// this order and wraps to idle after the last one.
		/// </summary>
		private const int _STATE_IDLE = 0;

		private const int _STATE_INIT = 1;

		private const int _STATE_TRANS_IN = 2;

		private const int _STATE_SELECTING_START = 3;

		private const int _STATE_SELECTING_CYCLING = 4;

		private const int _STATE_SELECTING_STOPPED = 5;

		private const int _STATE_SELECTING_END = 6;

		private const int _STATE_TRANS_OUT_START = 7;

		private const int _STATE_TRANS_OUT_WAITING = 8;

		private const int _STATE_COUNT = 9;

		private const float _FLOAT0 = 0f;

		private const float _FLOAT1 = 1f;

		private const float _SMALL_DURATION = 125f;

		private const float _STANDARD_FPS = 16f;

		private const float _TRANSIN_BEGINING_DURATION = 437.5f;

		private const float _TRANSIN_MIDDLE_DURATION = 2200f;

		private const float _TRANSIN_ENDING_DURATION = 625f;

		/// <summary>
		/// Equals the three intro phases added together: 437.5 + 2200 + 625 = 3262.5 ms.
		/// </summary>
		private const float _TRANSIN_TOTAL_DURATION = 3262.5f;

		private const float _SELECTING_BOUNCING_CARDS_DURATION = 731.25f;

		private const float _SELECTING_OUTRO_CARDS_DURATION = 4262.5f;

		private const float _SELECTING_DURATION = 900f;

		private const int _SELECTING_CYCLE_COUNT = 7;

		private const float _TRANSOUT_BEGINING_DURATION = 500f;

		private const float _TRANSOUT_MIDDLE_DURATION = 5000f;

		private const float _TRANSOUT_ENDING_DURATION = 437.5f;

		/// <summary>
		/// Equals the three outro phases added together: 500 + 5000 + 437.5 = 5937.5 ms.
		/// </summary>
		private const float _TRANSOUT_TOTAL_DURATION = 5937.5f;

		private ButterflySwordHDAssetMap assetMap;

		private ButterflySwordHDFSPick.CheckPayStatusDelegate checkPayoutStatusFunction;

		private ButterflySwordHDMathModel mathModel;

		private HydraReelSet pSet_Main;

		private HydraReelSetIterator iterator;

		/// <summary>
		/// One-based multiplier choice. The code indexes the five-element card arrays with
		/// targetMultiplier - 1, so the value has to lie between 1 and 5.
		/// </summary>
		private int targetMultiplier;

		/// <summary>
		/// Index into StateHandlers. It starts at 0 (idle) and is set to 1 by HandleBonusStarted.
		/// </summary>
		private int currentState;

		private PhantomSprite Pick_BG;

		private PhantomSprite TransOut_FadeGlow;

		private PhantomSprite TransIn_LockingWild_Shine;

		private PhantomSprite TransIn_Begining;

		private PhantomSprite TransIn_Ending;

		private PhantomSprite TransIn_LockingWild;

		private PhantomSprite Trans_Fire;

		private PhantomSprite TransOut_Background;

		private PhantomSprite TransOut_PressSpin;

		private PhantomSprite TransOut_PressSpinShine;

		private PhantomSprite Selecting_ReelPlate;

		/// <summary>
		/// Plain sprite whose action queue is used to schedule the sounds of the sequence.
		/// </summary>
		private PhantomSprite pSprite_Timer;

		private PhantomSprite Selected_FSPickWild;

		private PhantomSprite Selected_FSPickWild_Shine;

		private PhantomSprite[] Selecting_FSPickWild_MultiplierText;

		private PhantomSprite[] Selecting_FSPickWildShadows;

		/// <summary>
		/// Shared by all timed states. Each state starts it on its first frame and checks IsDone on
		/// later frames.
		/// </summary>
		private PhantomSimpleTimer timer;

		private RandomNumberCycler Selecting_CardCycler;

		/// <summary>
		/// Zero-based index of the card whose shadow is currently removed; -1 means no card has
		/// been highlighted yet.
		/// </summary>
		private int currentMultiplier = -1;

		/// <summary>
		/// Holds ten slots, of which 0 to 8 are filled in Initalize, one per state value.
		/// </summary>
		private ButterflySwordHDFSPick.UpdateStateDelegate[] StateHandlers;

		private bool bInstaSpinsEnabled;

		/// <summary>
		/// Stores the dependencies, then Initalize builds the sprites and registers for
		/// BONUS_STARTED, so the instance listens from construction until RemoveSlotEventListeners
		/// is called.
		/// </summary>
		public ButterflySwordHDFSPick(ButterflySwordHDAssetMap theAssetMap, ButterflySwordHDMathModel theMathModel, HydraReelSet mainReelSet, ButterflySwordHDFSPick.CheckPayStatusDelegate slotGameCheckPayoutStatusFunction, bool bInstaSpinsEnabled)
		{
			this.assetMap = theAssetMap;
			this.checkPayoutStatusFunction = slotGameCheckPayoutStatusFunction;
			this.mathModel = theMathModel;
			this.pSet_Main = mainReelSet;
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
			this.Initalize();
		}

		/// <summary>
		/// Undoes the registration made in Initalize, so HandleBonusStarted is no longer invoked.
		/// </summary>
		public void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.BONUS_STARTED, new SlotEventDispatcher.EventHandler(this.HandleBonusStarted));
		}

		/// <summary>
		/// Ticks every sprite and the cycler before running the state handler. A state change made
		/// by the handler takes effect on the next call.
		/// </summary>
		public void Update()
		{
			this.Pick_BG.Update();
			this.pSprite_Timer.Update();
			this.TransIn_Begining.Update();
			this.TransIn_Ending.Update();
			this.Trans_Fire.Update();
			this.TransIn_LockingWild.Update();
			this.TransIn_LockingWild_Shine.Update();
			this.TransOut_FadeGlow.Update();
			this.Selecting_ReelPlate.Update();
			this.TransOut_Background.Update();
			this.TransOut_PressSpin.Update();
			this.TransOut_PressSpinShine.Update();
			// Five is the number of multiplier cards, matching the arrays built in Initalize.
			for (int i = 0; i < 5; i++)
			{
				this.Selecting_FSPickWild_MultiplierText[i].Update();
				this.Selecting_FSPickWildShadows[i].Update();
			}
			this.Selected_FSPickWild.Update();
			this.Selected_FSPickWild_Shine.Update();
			this.Selecting_CardCycler.Update();
			this.StateHandlers[this.currentState](PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Draw order sets the layering: later sprites are drawn over earlier ones, so
		/// TransIn_Begining, drawn last, covers everything else.
		/// </summary>
		public void DrawOverlays()
		{
			this.Selecting_ReelPlate.Draw();
			this.Pick_BG.Draw();
			for (int i = 0; i < 5; i++)
			{
				this.Selecting_FSPickWild_MultiplierText[i].Draw();
				this.Selecting_FSPickWildShadows[i].Draw();
			}
			this.TransOut_Background.Draw();
			this.Trans_Fire.Draw();
			this.TransIn_Ending.Draw();
			this.TransIn_LockingWild.Draw();
			this.TransOut_FadeGlow.Draw();
			this.TransIn_LockingWild_Shine.Draw();
			this.Selected_FSPickWild.Draw();
			this.Selected_FSPickWild_Shine.Draw();
			this.TransOut_PressSpin.Draw();
			this.TransOut_PressSpinShine.Draw();
			this.TransIn_Begining.Draw();
		}

		/// <summary>
		/// When the main reel set is inactive, the count stays 0 and nothing is queued. Passing -1
		/// for iMultiplier lets the math model pick the multiplier; any other value is used as
		/// given.
		/// </summary>
		public void AddBonus(PhantomArrayList<BonusInformation> theQueue, int iMultiplier)
		{
			int bonusCount = 0;
			if (this.pSet_Main.GetIsActive())
			{
				this.iterator.Reset();
				while (this.iterator.GetNext())
				{
					if (this.iterator.pSymbol.IsBonusSymbol())
					{
						bonusCount++;
					}
				}
			}
			// Three or more bonus symbols trigger the pick.
			if (bonusCount > 2)
			{
				PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
				BonusInformation bonusInformation = new BonusInformation();
				bonusInformation.bHideHUDItems = false;
				bonusInformation.bNeedsToShowPaylineInfo = false;
				bonusInformation.bNeedToShowTriggeredText = true;
				// With insta-spins the triggered text shows for 5 ms instead of 2000 ms.
				bonusInformation.fTimeToShowTriggered = (this.bInstaSpinsEnabled ? 5f : 2000f);
				bonusInformation.fTimeToTransitionOutOf = 5f;
				bonusInformation.m_bUsePayoutTaskQueue = false;
				bonusInformation.eTaskType = BonusRoundTasks.BONUS;
				// The id 5 is the one HandleBonusStarted checks before starting the sequence.
				bonusInformation.iUniqueID = 5;
				bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				bonusInformation.line.AddWinningSymbol(11);
				// Scans rows 1 to 3 of the five reels for symbol index 11. Each match is added to
				// the payline, and SetWinningHydraSymbol is called per match, so the last match
				// found stays set.
				for (int i = 0; i < 5; i++)
				{
					for (int j = 1; j < 4; j++)
					{
						HydraSymbol hydraSymbolImage = this.pSet_Main.GetHydraSymbolImage(i, j);
						if (hydraSymbolImage.GetIndex() == 11)
						{
							phantomArrayList.Add(hydraSymbolImage);
							bonusInformation.line.AddSymbolOfInterest(i, j);
							bonusInformation.line.SetWinningHydraSymbol(hydraSymbolImage);
						}
					}
				}
				bonusInformation.line.winningSymbolCount = phantomArrayList.Size();
				bonusInformation.line.SetSymbolsInPayline(phantomArrayList);
				bonusInformation.line.payboxColor = new PhantomColor(0f, 0f, 1f, 1f);
				theQueue.PushBack(bonusInformation);
				// For example, bonusCount 4 makes the math model draw from the "FS_Trigger_4"
				// weight table.
				this.targetMultiplier = ((iMultiplier == -1) ? this.mathModel.BonusMultiplier(bonusCount) : iMultiplier);
				this.mathModel.ResetReelProbs(true);
			}
		}

		public int GetSelectedMultiplier()
		{
			return this.targetMultiplier;
		}

		private void Initalize()
		{
			this.pSprite_Timer = new PhantomSprite();
			this.Selected_FSPickWild = new PhantomSprite();
			this.Selected_FSPickWild_Shine = new PhantomSprite();
			// Both arrays hold one sprite per card; their positions come from coordinate rects 20
			// to 24 for the text and 15 to 19 for the shadows.
			this.Selecting_FSPickWild_MultiplierText = new PhantomSprite[5];
			this.Selecting_FSPickWildShadows = new PhantomSprite[5];
			this.timer = new PhantomSimpleTimer();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, new SlotEventDispatcher.EventHandler(this.HandleBonusStarted));
			this.Selecting_CardCycler = new RandomNumberCycler();
			for (int i = 0; i < 5; i++)
			{
				this.Selecting_FSPickWild_MultiplierText[i] = PhantomSpriteFactory.CreateTextureSprite(this.assetMap.pTextures_FSPickWild_MultiplierText[i], this.assetMap.pCoordLoader.GetRect(20 + i).Center(), 0f);
				this.Selecting_FSPickWild_MultiplierText[i].SetScale(1.3f);
				this.Selecting_FSPickWildShadows[i] = PhantomSpriteFactory.CreateTextureSprite(this.assetMap.pTextures_FSPickWildShadow[i], this.assetMap.pCoordLoader.GetRect(15 + i).Center(), 0f);
				this.Selecting_FSPickWildShadows[i].SetScale(2f);
			}
			this.Pick_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FSPick_BG, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.Selected_FSPickWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FSPickWild_Bounce.Clone(), this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.Selected_FSPickWild_Shine = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FSPickCard_SelectedWild_Shine, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.Selecting_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_BG_FSPickCard_ReelPlate, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransIn_Begining = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_BG_FSPickCard_Intro.Clone(), this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransIn_Ending = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_BG_FSPickCard_Intro.Clone(), this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.Trans_Fire = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_BG_FSPickCard, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransIn_LockingWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FSPickCard_LockingWildText, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransIn_LockingWild_Shine = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FSPickCard_LockingWildText_Shine, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransOut_FadeGlow = PhantomSpriteFactory.CreateTextureSprite(this.assetMap.pAEComp_FSPickCard_Fade_Glow, this.assetMap.pCoordLoader.GetRect(14).Center(), 0f);
			this.TransOut_FadeGlow.SetScale(60f);
			this.Selected_FSPickWild_Shine.SetScale(0.8f);
			this.TransOut_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FS_BG_PressToStart, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransOut_PressSpin = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FS_PressToStart, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			this.TransOut_PressSpinShine = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap.pAEComp_FS_PressToStartShine, this.assetMap.pCoordLoader.GetRect(1).Center(), 0f);
			// Each handler is stored at the index equal to its state value.
			this.StateHandlers = new ButterflySwordHDFSPick.UpdateStateDelegate[10];
			this.StateHandlers[0] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_Idle);
			this.StateHandlers[1] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_Init);
			this.StateHandlers[2] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_TransIn);
			this.StateHandlers[3] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_SelectingStart);
			this.StateHandlers[4] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_SelectingCycling);
			this.StateHandlers[5] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_SelectingStopped);
			this.StateHandlers[6] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_SelectingEnd);
			this.StateHandlers[7] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_TransOutStart);
			this.StateHandlers[8] = new ButterflySwordHDFSPick.UpdateStateDelegate(this.State_TransOutWaiting);
			this.iterator = new HydraReelSetIterator(this.pSet_Main, false);
		}

		/// <summary>
		/// Only bonus id 5, the id AddBonus uses, starts this sequence; other bonus ids leave the
		/// state unchanged.
		/// </summary>
		private void HandleBonusStarted(SlotEvent e)
		{
			SlotEventBonusStarted slotEventBonusStarted = e as SlotEventBonusStarted;
			if (slotEventBonusStarted.bonusID == 5)
			{
				this.currentState = 1;
			}
		}

		/// <summary>
		/// Wrapping after state 8 returns the machine to idle, so the sequence runs once per bonus
		/// start.
		/// </summary>
		private void MoveToNextState()
		{
			this.currentState++;
			if (this.currentState == 9)
			{
				this.currentState = 0;
			}
		}

		private void State_Idle(float fTime)
		{
		}

		/// <summary>
		/// Passes straight through to the transition-in state on the same frame.
		/// </summary>
		private void State_Init(float fTime)
		{
			this.MoveToNextState();
		}

		/// <summary>
		/// From the start time t: the sound and the opening animation play at t; the locking-wild
		/// text and fire appear at t + 437.5; the ending animation starts at t + 2637.5; and the
		/// fire fades at t + 3087.5.
		/// </summary>
		private void State_TransIn(float fTime)
		{
			if (!this.timer.IsStarted())
			{
				this.pSprite_Timer.QueuePlaySound(fTime, this.assetMap.pSample_FSPick_Intro_Feature1);
				this.TransIn_Begining.QueueFade(fTime, 0f, 1f, 0f);
				this.TransIn_Begining.QueueStartAnimation(fTime);
				fTime += 437.5f;
				// Rewinds the locking-wild comp so its fade-in shows it from the first frame.
				this.TransIn_LockingWild.GetAEComp().SetCurrentFrame(0);
				this.TransIn_LockingWild.QueueFade(fTime, 0f, 1f, 0f);
				this.Trans_Fire.QueueFade(fTime, 0f, 1f, 0f);
				fTime += 2200f;
				this.Trans_Fire.QueueFade(fTime + 450f, 1f, 0f, 0f);
				this.TransIn_Ending.QueueFade(fTime, 0f, 1f, 0f);
				this.TransIn_Ending.QueueStartAnimation(fTime);
				fTime += 625f;
				// The wait of 3137.5 ms is the 3262.5 ms total less 125.
				this.timer.StartTimer(this.bInstaSpinsEnabled ? 0f : 3137.5f);
			}
			else if (this.timer.IsDone())
			{
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// Queues the shine to start 450 ms plus one full locking-wild animation after the time of
		/// the call.
		/// </summary>
		private void StartShineanim()
		{
			this.TransIn_LockingWild_Shine.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 450f + this.TransIn_LockingWild.GetAEComp().GetAnimationDuration(-1, -1, -1f));
		}

		private void State_SelectingStart(float fTime)
		{
			// This runs on every frame spent in this state. targetMultiplier - 1 is passed as the
			// zero-based card index, matching the index the cycling state corrects to.
			this.Selecting_CardCycler.QueueStart(0, 5, fTime, 900f, 7, this.targetMultiplier - 1, false);
			if (!this.timer.IsStarted())
			{
				this.Pick_BG.SetFadeLevel(1f);
				this.TransIn_LockingWild.QueueStartAnimation(fTime + 450f);
				this.TransIn_LockingWild_Shine.SetFadeLevel(1f);
				// The HydraTime timer calls StartShineanim after 2000 ms. State_TransOutStart
				// stops it with HydraTime.StopTimer(0, true).
				HydraTime.StartTimer(2000f, true, 0, new Action(this.StartShineanim));
				this.Selecting_ReelPlate.SetFadeLevel(1f);
				this.Selecting_FSPickWild_MultiplierText[0].SetFadeLevel(1f);
				this.Selecting_FSPickWild_MultiplierText[1].SetFadeLevel(1f);
				this.Selecting_FSPickWild_MultiplierText[2].SetFadeLevel(1f);
				this.Selecting_FSPickWild_MultiplierText[3].SetFadeLevel(1f);
				this.Selecting_FSPickWild_MultiplierText[4].SetFadeLevel(1f);
				this.timer.StartTimer(this.bInstaSpinsEnabled ? 0f : 2000f);
			}
			else if (this.timer.IsDone())
			{
				// Every card gets its shadow before cycling starts; the cycling state then removes
				// the shadow from whichever card is highlighted.
				this.Selecting_FSPickWildShadows[0].SetFadeLevel(1f);
				this.Selecting_FSPickWildShadows[1].SetFadeLevel(1f);
				this.Selecting_FSPickWildShadows[2].SetFadeLevel(1f);
				this.Selecting_FSPickWildShadows[3].SetFadeLevel(1f);
				this.Selecting_FSPickWildShadows[4].SetFadeLevel(1f);
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// With insta-spins, the highlight jumps straight to the target card. Otherwise, while the
		/// cycler runs, the shadow moves from the previous card to the cycler's current number.
		/// After it stops, a mismatched card is cross-faded to the target; for example, target 3
		/// ends on index 2. The state then waits 231.25 ms.
		/// </summary>
		private void State_SelectingCycling(float fTime)
		{
			if (this.bInstaSpinsEnabled)
			{
				this.currentMultiplier = this.targetMultiplier - 1;
				this.MoveToNextState();
				return;
			}
			if (this.Selecting_CardCycler.GetIsCurrentlyInterpolating())
			{
				if (this.Selecting_CardCycler.GetCurrentNumber() != this.currentMultiplier)
				{
					// Skipped on the first change, when no card has been highlighted yet.
					if (this.currentMultiplier > -1)
					{
						this.Selecting_FSPickWildShadows[this.currentMultiplier].SetFadeLevel(1f);
					}
					this.currentMultiplier = this.Selecting_CardCycler.GetCurrentNumber();
					this.Selecting_FSPickWildShadows[this.currentMultiplier].SetFadeLevel(0f);
				}
				return;
			}
			if (!this.timer.IsStarted())
			{
				if (this.currentMultiplier != this.targetMultiplier - 1)
				{
					this.Selecting_FSPickWildShadows[this.currentMultiplier].QueueFade(fTime, 0f, 1f, 1f);
					this.currentMultiplier = this.targetMultiplier - 1;
					this.Selecting_FSPickWildShadows[this.currentMultiplier].QueueFade(fTime, 1f, 0f, 1f);
				}
				fTime += 500f;
				this.timer.StartTimer(231.25f);
			}
			if (this.timer.IsDone())
			{
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// The bounce lasts 800 ms and peaks at 800 - 800 × 0.75 = 200 ms, scaling the chosen
		/// card's text from 1.3 to 1.6. The glow fades in from t + 1100, and the state waits 1800
		/// ms.
		/// </summary>
		private void State_SelectingStopped(float fTime)
		{
			if (!this.timer.IsStarted())
			{
				float bounceDuration = 800f;
				float phantomTimingValue = bounceDuration - bounceDuration * 0.75f;
				this.Selecting_FSPickWild_MultiplierText[this.currentMultiplier].QueueScaleBounce(fTime, fTime + bounceDuration, fTime + phantomTimingValue, 1.3f, 1.3f, 1.6f, 1);
				this.TransOut_FadeGlow.QueueFade(fTime + bounceDuration + 300f, 1f, 300f);
				this.timer.StartTimer((float)(this.bInstaSpinsEnabled ? 0 : 1800));
			}
			if (this.timer.IsDone())
			{
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// At t + 500 the first intro sound is swapped for the second one. The selected wild gets
		/// the chosen multiplier's textures before it fades in and animates, then the state waits
		/// 4137.5 ms.
		/// </summary>
		private void State_SelectingEnd(float fTime)
		{
			if (!this.timer.IsStarted())
			{
				this.pSprite_Timer.QueueStopSound(fTime + 500f, this.assetMap.pSample_FSPick_Intro_Feature1);
				this.pSprite_Timer.QueuePlaySound(fTime + 500f, this.assetMap.pSample_FSPick_Intro_Feature2);
				this.SetSelectedMultiplierTextures();
				this.Selected_FSPickWild.QueueFade(fTime, 0f, 1f, 0f);
				this.Selected_FSPickWild.QueueStartAnimation(fTime);
				this.timer.StartTimer(this.bInstaSpinsEnabled ? 0f : 4137.5f);
			}
			if (this.timer.IsDone())
			{
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// From t: the overlay animation plays and fades in over 125 ms; the shadows fade at t +
		/// 375; at t + 692.5 the pick visuals fade out while press-to-start and its background fade
		/// in; the shine starts at t + 1692.5.
		/// </summary>
		private void State_TransOutStart(float fTime)
		{
			if (!this.timer.IsStarted())
			{
				this.pSprite_Timer.QueueStopSound(fTime, this.assetMap.pSample_FSPick_Intro_Feature2);
				this.pSprite_Timer.QueuePlaySound(fTime, this.assetMap.pSample_FSPick_Outro_SFX);
				this.TransIn_Begining.QueueFade(fTime, 0f, 1f, 125f);
				this.TransIn_Begining.QueueStartAnimation(fTime);
				this.TransIn_Begining.QueueFade(fTime + this.TransIn_Begining.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
				fTime += 375f;
				for (int i = 0; i < 5; i++)
				{
					this.Selecting_FSPickWildShadows[i].QueueFadeFromCurrent(fTime, 0f, 100f);
				}
				this.TransIn_LockingWild_Shine.SetFadeLevel(0f);
				// Stops the shine callback from State_SelectingStart, so it does not fire after
				// the pick screen has faded.
				HydraTime.StopTimer(0, true);
				fTime += 317.5f;
				this.Selecting_ReelPlate.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selecting_FSPickWild_MultiplierText[0].QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selecting_FSPickWild_MultiplierText[1].QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selecting_FSPickWild_MultiplierText[2].QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selecting_FSPickWild_MultiplierText[3].QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selecting_FSPickWild_MultiplierText[4].QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Trans_Fire.SetFadeLevel(0f);
				this.TransIn_LockingWild.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.TransIn_LockingWild_Shine.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.TransOut_FadeGlow.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selected_FSPickWild.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Pick_BG.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.Selected_FSPickWild_Shine.QueueFadeFromCurrent(fTime, 0f, 100f);
				this.TransOut_PressSpin.QueueFadeFromCurrent(fTime, 1f, 100f);
				this.TransOut_PressSpinShine.QueueFade(fTime + 1000f, 0f, 1f, 0f);
				this.TransOut_PressSpinShine.QueueStartAnimation(fTime + 1000f);
				this.TransOut_Background.QueueFadeFromCurrent(fTime, 1f, 100f);
				// Starts the press-spin sample, which State_TransOutWaiting fades out over 500 ms.
				this.pSprite_Timer.QueueFadeInSound(fTime, 0f, this.assetMap.pSample_PressSpinToStartFG, true, 50);
				this.timer.StartTimer(this.bInstaSpinsEnabled ? 0f : 800f);
			}
			if (this.timer.IsDone())
			{
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// Polls every frame for a mouse release; with insta-spins it continues at once. The
		/// press-to-start sprites fade after 200 ms plus one press-spin animation.
		/// </summary>
		private void State_TransOutWaiting(float fTime)
		{
			if (PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
			{
				this.assetMap.pSample_PressSpinToStartFG.SetFadeOut(500f);
				this.Trans_Fire.QueueFade(fTime + 125f, 1f, 0f, 0f);
				this.TransOut_PressSpin.QueueFade(fTime + 200f + this.TransOut_PressSpin.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
				this.TransOut_PressSpin.StartAnimation();
				this.TransOut_Background.QueueFade(fTime + 200f + this.TransOut_PressSpin.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
				this.pSprite_Timer.QueuePlaySound(fTime, this.assetMap.pSample_FSPick_Outro_SFX);
				this.TransIn_Begining.SetFadeLevel(1f);
				this.TransIn_Begining.QueueStartAnimation(fTime + 200f);
				this.TransIn_Begining.QueueFade(fTime + 200f + this.TransIn_Begining.GetAEComp().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
				// Drops any shine actions still pending from State_TransOutStart before hiding the
				// shine.
				this.TransOut_PressSpinShine.ClearActionsQueue();
				this.TransOut_PressSpinShine.QueueFade(fTime, 1f, 0f, 0f);
				// The callback runs before the state wraps to idle.
				this.checkPayoutStatusFunction();
				this.MoveToNextState();
			}
		}

		/// <summary>
		/// Replaces layers 1 to 3 of the selected-wild comp with the textures for
		/// currentMultiplier. It needs a card index from 0 to 4, which the cycling state has set by
		/// the time this is called.
		/// </summary>
		private void SetSelectedMultiplierTextures()
		{
			this.Selected_FSPickWild.GetAEComp().ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(this.assetMap.pTextures_PickCard_MultiplierWild_BG[this.currentMultiplier], default(PhantomPoint), 1f), false);
			this.Selected_FSPickWild.GetAEComp().ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateTextureSprite(this.assetMap.pTextures_PickCard_MultiplierWild_10[this.currentMultiplier], default(PhantomPoint), 1f), false);
			this.Selected_FSPickWild.GetAEComp().ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateTextureSprite(this.assetMap.pTextures_PickCard_MultiplierWild_X[this.currentMultiplier], default(PhantomPoint), 1f), false);
		}
	}
}
