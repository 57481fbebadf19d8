/*
 * Runs a dice-and-board bonus round. The caller hands in assets, the math model, bet and settings
 * through the Send methods, calls AllAroundTheBoardLoaded once, then calls
 * RenderAndUpdateAroundTheBoardObjects every frame. That per-frame call draws the board layers and
 * then steps UpdateBonusLoop, a state machine in iBoardState that only advances while
 * pSprite_BonusTimer has no pending actions, so queued timed actions double as waits. Each roll
 * takes dice from EpicMonopolyMathModel, walks the token square by square with a board rotation at
 * each corner, prices the landing spot in SetupCurrentSpotPrizesAndWinAmount, and plays a pick'em,
 * special award, electric count-up or jail sequence for it. Wins accumulate in lTotalWinAmount,
 * which is passed to exitEventHandler after the rolls run out and the outro music has played. With
 * bInstaSpinsEnabled set, most drawing and animation is skipped while the same prize math still
 * runs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	using HydraCore;
	using HydraData;
	using HydraRadRunner;
	using PhantomUnity;
	using System;
	using System.Runtime.CompilerServices;
	using UnityEngine;
	using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// These IL2CPP options turn off divide-by-zero, null and array-bounds checks for this class in
	/// IL2CPP builds, so the index ranges noted below (dice faces 1 to 6, roll totals 2 to 12,
	/// local board indexes 0 to 10) must hold there.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class EpicMonopolyAroundTheBoard
	{
		/// <summary>
		/// The cash flag is stored once and passed to every number formatting call and every
		/// pick'em media controller built later, so all amounts in the round use the same display
		/// mode.
		/// </summary>
		public EpicMonopolyAroundTheBoard(bool bShowAsCash)
		{
			this._bShowAsCash = bShowAsCash;
		}

		/// <summary>
		/// Must be called before SendBlackBox and AllAroundTheBoardLoaded, because both read
		/// coordinates, textures and samples from assetMap_Base.
		/// </summary>
		public void SendBaseMap(EpicMonopolyAssetMap newMap)
		{
			this.assetMap_Base = newMap;
		}

		/// <summary>
		/// The model supplies dice rolls, board location types and pick lists; UpdateBonusLoop and
		/// SetupCurrentSpotPrizesAndWinAmount call into it on every roll.
		/// </summary>
		public void SendMathModel(EpicMonopolyMathModel newMath)
		{
			this.mathModelEpic = newMath;
		}

		public void SendBasePlate(PhantomSprite newSprite)
		{
			this.pSprite_BasePlate = newSprite;
		}

		/// <summary>
		/// The controller receives a pre-pay count-up of lCurrentSpotWinAmount each time a spot
		/// sequence finishes, unless insta spins are on.
		/// </summary>
		public void SendCelebrationsController(HydraSlotCelebrations localCelebrations)
		{
			this.pSlotCelebrations = localCelebrations;
		}

		/// <summary>
		/// The total multiplier scales every credit amount: the paid win in
		/// SetupCurrentSpotPrizesAndWinAmount, the award and electric texts, and the cheat prize
		/// strings.
		/// </summary>
		public void SendMultiplier(int iNewTotal)
		{
			this.iTotalMultiplier = iNewTotal;
		}

		/// <summary>
		/// Reads assetMap_Base, so SendBaseMap must come first. The 0.35 fade is the dim level that
		/// RotateBoard fades from and back to around each corner turn.
		/// </summary>
		public void SendBlackBox(PhantomSprite newSprite)
		{
			this.pSprite_BlackBox = newSprite;
			this.pSprite_BlackBox.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(125));
			this.pSprite_BlackBox.SetFadeLevel(0.35f);
		}

		/// <summary>
		/// The bet per line multiplies every win; amounts of 100 or more also switch a flag in the
		/// GetFormattedNumberStringFromPennies calls.
		/// </summary>
		public void SendBetPerLine(long lBetPerLine)
		{
			this.m_iBetPerLine = lBetPerLine;
		}

		/// <summary>
		/// Sets the starting roll count; each roll decrements it, and prizes coded -3 add one back.
		/// </summary>
		public void SendNumSpins(int iNewSpins)
		{
			this.iRollsRemaining = iNewSpins;
		}

		/// <summary>
		/// Returns the running total, which already includes a spot's win as soon as the spot is
		/// priced, before its pick'em or animation has played.
		/// </summary>
		public long GetBoardValue()
		{
			return this.lTotalWinAmount;
		}

		/// <summary>
		/// Should be set before AllAroundTheBoardLoaded, because InitAroundTheBoardSprites skips
		/// building most sprites when it is on, and the render path would then draw sprites that
		/// were never created.
		/// </summary>
		public void SetInstaSpinsEnabled(bool bInstaSpinsEnabled)
		{
			this.bInstaSpinsEnabled = bInstaSpinsEnabled;
		}

		/// <summary>
		/// Called once per frame. Draw order sets the layering: plate, board, dim box, roll
		/// counter, highlights, dice backs, special award, token, dice faces, pick'em, jail bars,
		/// full-screen fade, and the intro movie on top. The bonus loop is stepped afterwards even
		/// when drawing is skipped.
		/// </summary>
		public void RenderAndUpdateAroundTheBoardObjects()
		{
			int i = 0;
			if (!this.bInstaSpinsEnabled)
			{
				// The jail timer is updated only here, so with insta spins on its queue is never
				// advanced; in that mode UpdateGoToJail queues nothing on it.
				this.pSprite_GoToJailDummyTimer.Update();
				this.pSprite_BasePlate.Draw();
				this.pSprite_BigBoard.Update();
				this.pSprite_BigBoard.Draw();
				// During a special award the dim box is skipped here and RenderSpecialAwards draws
				// it later, above the highlights and dice backs, so the award comp sits over a
				// dimmed board.
				if (!this.bDoingSpecialAward)
				{
					this.pSprite_BlackBox.Update();
					this.pSprite_BlackBox.Draw();
				}
				this.pSprite_RollsRemainingTexture.Update();
				this.pSprite_RollsRemainingTexture.Draw();
				// The counter text is rebuilt every frame from iRollsRemaining, so decrements and
				// extra-roll prizes show up without any other call.
				this.pSprite_RollsRemainingFont.SetText(this.iRollsRemaining.ToString());
				this.pSprite_RollsRemainingFont.Update();
				this.pSprite_RollsRemainingFont.Draw();
				this.pSprite_SpinTime.Update();
				this.pSprite_SpinTime.Draw();
				i = 0;
				while (i < this.pSprites_SpaceHighlights.Length)
				{
					this.pSprites_SpaceHighlights[i].Update();
					this.pSprites_SpaceHighlights[i].Draw();
					i++;
				}
				i = 0;
				while (i < this.pSprites_DiceBacks.Length)
				{
					this.pSprites_DiceBacks[i].Update();
					this.pSprites_DiceBacks[i].Draw();
					i++;
				}
				if (this.bDoingSpecialAward)
				{
					this.RenderSpecialAwards();
				}
				this.pSprite_MrMonopoly.Update();
				this.pSprite_MrMonopoly.Draw();
				i = 0;
				while (i < this.pSprites_LeftDice.Length)
				{
					this.pSprites_LeftDice[i].Update();
					this.pSprites_LeftDice[i].Draw();
					this.pSprites_RightDice[i].Update();
					this.pSprites_RightDice[i].Draw();
					i++;
				}
				// The pick'em is not drawn in state 5, the state in which UpdateBonusLoop
				// deinitialises it and nulls both references in the same frame.
				if (this.pb_Pickem != null && this.iBoardState != 5)
				{
					this.pb_Pickem.Update();
					this.pb_Pickem.Draw();
				}
				this.pSprite_GoToJailBarsClose.Update();
				this.pSprite_GoToJailBarsClose.Draw();
				this.pSprite_FullScreenBlackBox.Update();
				this.pSprite_FullScreenBlackBox.Draw();
				// The intro movie is fully opaque only while its movie texture plays and its
				// queued stop has not yet run; otherwise alpha is 0. It is still updated so that
				// the queued actions keep running.
				if (this.pSprite_OpeningVideo.GetMovieTexture().IsPlaying() && !this.pSprite_OpeningVideo.ActionsComplete())
				{
					this.pSprite_OpeningVideo.SetColor(new PhantomColor(1f, 1f, 1f, 1f));
				}
				else
				{
					this.pSprite_OpeningVideo.SetColor(new PhantomColor(1f, 1f, 1f, 0f));
				}
				this.pSprite_OpeningVideo.Update();
				this.pSprite_OpeningVideo.Draw();
			}
			// The loop runs on every call, including insta mode, so the bonus progresses without
			// anything being rendered.
			this.UpdateBonusLoop();
		}

		/// <summary>
		/// True while the press-to-roll prompt or either of the first two keep-rolling or last-roll
		/// clips is playing. Both sample arrays therefore need at least two entries. State 1 uses
		/// this to hold the roll until the voice-over ends.
		/// </summary>
		public bool RollDiceVOSpeaking()
		{
			return this.assetMap_Base.pSample_en_US_ATB_PressButtonToRoll.IsPlaying() || this.assetMap_Base.pSamples_VOKeepRolling[0].IsPlaying() || this.assetMap_Base.pSamples_VOKeepRolling[1].IsPlaying() || this.assetMap_Base.pSamples_VOLastRoll[0].IsPlaying() || this.assetMap_Base.pSamples_VOLastRoll[1].IsPlaying();
		}

		/// <summary>
		/// Steps the round one frame. Board states: 0 brings in dice and token, 1 waits for a roll,
		/// 3 handles landing, 4 updates the spot sequence each frame, 5 tears down and picks the
		/// next step, 7 hands the total to exitEventHandler. Special awards are updated every frame
		/// whatever the state.
		/// </summary>
		public void UpdateBonusLoop()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int[] iDiceRoll;
			int iDiceTotal = 0;
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_BonusTimer.Update();
			}
			// The whole state machine is gated on the bonus timer sprite having no pending
			// actions. Zero-length or timed dummy actions queued on it elsewhere make each state
			// wait for intros, walks and the outro.
			if (this.pSprite_BonusTimer.ActionsComplete())
			{
				// Runs once: it fades in the dice, token and roll counter, starts the looping
				// dice-shake sound, and moves to state 1.
				if (this.iBoardState == 0)
				{
					this.BringInDiceAndMrMonopoly();
					if (!this.bInstaSpinsEnabled)
					{
						this.pSprite_RollsRemainingFont.QueueFade(fTime, 0f, 1f, 250f);
						this.pSprite_RollsRemainingTexture.QueueFade(fTime, 0f, 1f, 250f);
					}
					// The shake sample loops until PlayStopDiceShakeAndPlayDiceHit queues its stop
					// at the moment of the next roll.
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_ATBDiceRollStart1, true);
					this.iBoardState = 1;
				}
				else if (this.iBoardState == 1)
				{
					// In normal play no roll is taken while a roll prompt voice-over is still
					// speaking; insta mode skips that wait.
					if (this.bInstaSpinsEnabled || !this.RollDiceVOSpeaking())
					{
						bool bUseRun;
						// A mouse press rolls unless roll cheating is active, in which case
						// presses are ignored until SubmitNextRoll supplies dice. In insta mode
						// this branch fires on every gated pass, so the cheat branch is never
						// reached.
						if ((PhantomUtil.IsMouseButtonDown() && !this.bCheatingRoll) || this.bInstaSpinsEnabled)
						{
							fTime = this.PlayStopDiceShakeAndPlayDiceHit(fTime);
							// The roll is spent before the move, so a landing prize that adds a
							// roll brings the count back up and state 5 sees the correct remaining
							// number.
							this.iRollsRemaining--;
							if (!this.bInstaSpinsEnabled)
							{
								this.pSprite_MrMonopoly.ClearActionsQueue();
							}
							iDiceRoll = this.mathModelEpic.GetRollOfDice();
							iDiceTotal = iDiceRoll[0] + iDiceRoll[1];
							// Totals above 6 use the run animation for the walk. For example, 3
							// and 4 give 7, a run; 2 and 3 give 5, a walk.
							bUseRun = iDiceTotal > 6;
							fTime = this.SpinDice(iDiceRoll[0], iDiceRoll[1], fTime);
							// The destination wraps on the 40 squares. For example, from spot 36 a
							// roll of 7 gives (36 + 7) % 40 = 3, and the walk passes the corner
							// into spot 0 on the way.
							this.MoveMrMonopolyFromSpotToSpot(this.iBoardSpot, (this.iBoardSpot + iDiceTotal) % this.iBoardMaxSpot, bUseRun, fTime);
							this.iBoardSpot = (this.iBoardSpot + iDiceTotal) % this.iBoardMaxSpot;
							// The landing type drives everything after: zero or negative types are
							// special spots and positive types are property pick'ems.
							this.iBoardSpotType = this.mathModelEpic.GetLocationTypeFromBoardLocation(this.iBoardSpot % this.iBoardMaxSpot);
							this.pSprite_SpinTime.QueueFade(fTime, 1f, 0f, 250f);
						}
						else if (this.bCheatingRoll && this.iCheatedRoll[0] != -1)
						{
							fTime = this.PlayStopDiceShakeAndPlayDiceHit(fTime);
							this.iRollsRemaining--;
							this.pSprite_RollsRemainingFont.QueueFade(fTime, 0f, 1f, 500f);
							this.pSprite_RollsRemainingTexture.QueueFade(fTime, 0f, 1f, 500f);
							this.pSprite_MrMonopoly.ClearActionsQueue();
							iDiceRoll = this.iCheatedRoll;
							iDiceTotal = iDiceRoll[0] + iDiceRoll[1];
							bUseRun = (iDiceTotal > 6);
							fTime = this.SpinDice(iDiceRoll[0], iDiceRoll[1], fTime);
							this.MoveMrMonopolyFromSpotToSpot(this.iBoardSpot, (this.iBoardSpot + iDiceTotal) % this.iBoardMaxSpot, bUseRun, fTime);
							this.iBoardSpot = (this.iBoardSpot + iDiceTotal) % this.iBoardMaxSpot;
							this.iBoardSpotType = this.mathModelEpic.GetLocationTypeFromBoardLocation(this.iBoardSpot % this.iBoardMaxSpot);
							this.pSprite_SpinTime.QueueFade(fTime, 1f, 0f, 250f);
							// Resetting the sentinel and disabling cheating makes a submitted roll
							// single use; the next roll waits for a mouse press again.
							this.iCheatedRoll[0] = -1;
							this.DisableRollCheating();
						}
						else if (this.pSprite_MrMonopoly.ActionsComplete())
						{
							this.PlayMrMonopolyAnim(2, fTime);
							// The random 1 to 5 second dummy action spaces the idle animations,
							// because the queue only empties again after the pause.
							this.pSprite_MrMonopoly.QueueDummyAction(fTime, UnityEngine.Random.Range(1000f, 5000f));
						}
					}
				}
				else if (this.iBoardState == 3)
				{
					// State 3 is entered from MoveMrMonopolyFromSpotToSpot, and the dummy action
					// it queues on the bonus timer holds this branch until the walk has finished.
					// The voice-over and landing animation then start at the current time.
					this.PlayVOForBoardSpot(this.iBoardSpotType, fTime);
					this.pSprite_MrMonopoly.ClearActionsQueue();
					this.PlayMrMonopolyAnim(3, fTime);
					// Spots that are not programmed skip straight to state 5 with no sequence.
					// InitBoardSpot prices the spot and builds its sequence before state 4 starts
					// updating it.
					if (!this.BoardSpotIsProgrammed())
					{
						this.iBoardState = 5;
					}
					else
					{
						this.InitBoardSpot();
						this.iBoardState = 4;
					}
				}
				else if (this.iBoardState == 4)
				{
					// Runs every gated frame until the spot sequence itself sets iBoardState to 5.
					this.UpdateBoardSpot();
				}
				else if (this.iBoardState == 5)
				{
					// The media controller and bonus are deinitialised together, and both
					// references are nulled so that the render path and the next spot see no
					// pick'em.
					if (this.pb_Pickem != null)
					{
						this.mc_Pickem.DeInit();
						this.pb_Pickem.DeInit();
						this.mc_Pickem = null;
						this.pb_Pickem = null;
					}
					// A value of -1 means no pending move from a prize coded -4, so the round
					// either rolls again or ends.
					if (this.iSpecialMoveToBoardSpot == -1)
					{
						// More rolls left: show the counter, play a keep-rolling or last-roll
						// line, restart the shake loop, and return to state 1.
						if (this.iRollsRemaining > 0)
						{
							this.pSprite_RollsRemainingFont.QueueFade(fTime, 0f, 1f, 500f);
							this.pSprite_RollsRemainingTexture.QueueFade(fTime, 0f, 1f, 500f);
							this.PlayReadyForNextSpin();
							this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_ATBDiceRollStart1, true);
							this.iBoardState = 1;
						}
						else
						{
							// Out of rolls: the outro music queues a wait on the bonus timer, and
							// state 7 fires when that wait ends.
							this.TransitionOutOfAroundTheBoard();
							this.iBoardState = 7;
						}
					}
					else
					{
						// A pending prize move runs the token from its spot to the target, always
						// with the run animation. The move sets state 3 again, so the target spot
						// is priced and played like a normal landing.
						this.MoveMrMonopolyFromSpotToSpot(this.iBoardSpot, this.iSpecialMoveToBoardSpot % this.iBoardMaxSpot, true, fTime);
						this.iBoardSpot = this.iSpecialMoveToBoardSpot % this.iBoardMaxSpot;
						this.iBoardSpotType = this.mathModelEpic.GetLocationTypeFromBoardLocation(this.iBoardSpot % this.iBoardMaxSpot);
					}
				}
				else if (this.iBoardState == 7)
				{
					// Nothing here changes iBoardState after state 7, so the handler is called
					// again on each later gated pass for as long as this loop keeps running.
					this.exitEventHandler(this.lTotalWinAmount);
				}
			}
			if (this.bDoingSpecialAward)
			{
				// Special awards are checked outside the timer gate because a passing-Go award
				// plays mid-walk, while the bonus timer is still holding state 3.
				this.UpdateSpecialAwards();
			}
		}

		/// <summary>
		/// Stops the shake loop at fTime and queues the dice-hit sound 400 ms later. It returns
		/// that later time so the dice spin starts when the dice land.
		/// </summary>
		private float PlayStopDiceShakeAndPlayDiceHit(float fTime)
		{
			this.pSprite_BigBoard.QueueStopSound(fTime, this.assetMap_Base.pSample_ATBDiceRollStart1);
			fTime += 400f;
			this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_ATBDiceHitBoard1, false);
			return fTime;
		}

		/// <summary>
		/// The spot is priced first because every pick'em media controller is built from
		/// pList_CurrentSpotPrizes and lCurrentSpotWinAmount, which are set here. Types zero or
		/// below go to the special handlers; positive types go to the property pick'em.
		/// </summary>
		private void InitBoardSpot()
		{
			this.SetupCurrentSpotPrizesAndWinAmount(this.iBoardSpot, this.iBoardSpotType);
			if (this.iBoardSpotType <= 0)
			{
				this.InitSpecialBoardSpot();
			}
			else
			{
				this.InitPropertyPickem();
			}
		}

		/// <summary>
		/// Maps the listed board positions to an index from 0 to 7 in eight sets, which the
		/// property pick'em controller receives. Any other position gives -1.
		/// </summary>
		private int GetPPSpot(int iBoardPosition)
		{
			if (iBoardPosition == 1 || iBoardPosition == 3)
			{
				return 0;
			}
			if (iBoardPosition == 6 || iBoardPosition == 8 || iBoardPosition == 9)
			{
				return 1;
			}
			if (iBoardPosition == 11 || iBoardPosition == 13 || iBoardPosition == 14)
			{
				return 2;
			}
			if (iBoardPosition == 16 || iBoardPosition == 18 || iBoardPosition == 19)
			{
				return 3;
			}
			if (iBoardPosition == 21 || iBoardPosition == 23 || iBoardPosition == 24)
			{
				return 4;
			}
			if (iBoardPosition == 26 || iBoardPosition == 27 || iBoardPosition == 29)
			{
				return 5;
			}
			if (iBoardPosition == 31 || iBoardPosition == 32 || iBoardPosition == 34)
			{
				return 6;
			}
			if (iBoardPosition == 37 || iBoardPosition == 39)
			{
				return 7;
			}
			return -1;
		}

		/// <summary>
		/// In insta mode no pick'em is created and pb_Pickem stays null; UpdatePropertyPickem then
		/// goes straight to state 5 with the win already counted by the pricing step.
		/// </summary>
		private void InitPropertyPickem()
		{
			if (!this.bInstaSpinsEnabled)
			{
				// The pick'em controller receives the five-button PP palette built in
				// InitAroundTheBoardSprites, together with the current prize list and the position
				// index.
				this.mc_Pickem = new EpicMonopolyPPickemMediaController(this.assetMap_Base, this.pPalette_PPButtons, this.pList_CurrentSpotPrizes, this.GetPPSpot(this.iBoardSpot), this.iTotalMultiplier, this.m_iBetPerLine, this._bShowAsCash);
				this.pb_Pickem = new HydraPickemBonus(this.mc_Pickem, this.pPalette_PPButtons, false, false);
			}
		}

		/// <summary>
		/// Uses the same sign split as InitBoardSpot, so a spot is always updated by the path that
		/// initialised it.
		/// </summary>
		private void UpdateBoardSpot()
		{
			if (this.iBoardSpotType <= 0)
			{
				this.UpdateSpecialBoardSpot();
			}
			else
			{
				this.UpdatePropertyPickem();
			}
		}

		/// <summary>
		/// Feeds frames to the pick'em until it reports finished, then starts the pre-pay count-up
		/// of the already computed spot win and moves to state 5.
		/// </summary>
		private void UpdatePropertyPickem()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				if (!this.pb_Pickem.IsFinished())
				{
					this.pb_Pickem.UpdateBonus();
				}
				else
				{
					this.pSlotCelebrations.DoPrePayCountup(this.lCurrentSpotWinAmount, 500f, fTime);
					this.iBoardState = 5;
				}
			}
			else
			{
				this.iBoardState = 5;
			}
		}

		/// <summary>
		/// Dispatches on the absolute spot type. Types 1, 3, 4 and 8 build a pick'em with their own
		/// controller and button palette; 0, 2, 5 and 7 start a special award; 6 starts the
		/// electric count-up; 9 starts the jail sequence. Other values set up nothing.
		/// </summary>
		private void InitSpecialBoardSpot()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			switch (Mathf.Abs(this.iBoardSpotType))
			{
			case 1:
				if (!this.bInstaSpinsEnabled)
				{
					this.mc_Pickem = new EpicMonopolyCCCommunityPickemMediaController(this.assetMap_Base, this.pPalette_CCPickemButtons, this.pList_CurrentSpotPrizes, this.iTotalMultiplier, this.m_iBetPerLine, this._bShowAsCash);
					this.pb_Pickem = new HydraPickemBonus(this.mc_Pickem, this.pPalette_CCPickemButtons, false, false);
				}
				break;
			case 3:
				if (!this.bInstaSpinsEnabled)
				{
					// The token fades out 1.5 s after landing, which leaves time for the landing
					// animation queued in state 3 before the pick'em takes the screen.
					this.pSprite_MrMonopoly.QueueFade(fTime + 1500f, 1f, 0f, 250f);
					this.mc_Pickem = new EpicMonopolyRRPickemMediaController(this.assetMap_Base, this.pPalette_RRPickemButtons, this.pList_CurrentSpotPrizes, this.iTotalMultiplier, this.m_iBetPerLine, this._bShowAsCash);
					this.pb_Pickem = new HydraPickemBonus(this.mc_Pickem, this.pPalette_RRPickemButtons, false, false);
				}
				break;
			case 4:
				if (!this.bInstaSpinsEnabled)
				{
					this.mc_Pickem = new EpicMonopolyCCChancePickemMediaController(this.assetMap_Base, this.pPalette_CCPickemButtons, this.pList_CurrentSpotPrizes, this.iTotalMultiplier, this.m_iBetPerLine, this._bShowAsCash);
					this.pb_Pickem = new HydraPickemBonus(this.mc_Pickem, this.pPalette_CCPickemButtons, false, false);
				}
				break;
			case 0:
			case 2:
			case 5:
			case 7:
				// These award types finish through UpdateSpecialAwards, which UpdateBonusLoop
				// calls every frame while bDoingSpecialAward is set. UpdateSpecialBoardSpot has no
				// branch for them.
				this.InitSpecialAward(this.iBoardSpotType, PhantomUtil.PhantomGetTimeMS());
				break;
			case 6:
				this.InitElectricCompany();
				break;
			case 8:
				if (!this.bInstaSpinsEnabled)
				{
					this.pSprite_MrMonopoly.QueueFade(fTime + 1500f, 1f, 0f, 250f);
					this.mc_Pickem = new EpicMonopolyWWPickemMediaController(this.assetMap_Base, this.pPalette_WWPickemButtons, this.pList_CurrentSpotPrizes, this.iTotalMultiplier, this.m_iBetPerLine, this._bShowAsCash);
					this.pb_Pickem = new HydraPickemBonus(this.mc_Pickem, this.pPalette_WWPickemButtons, false, false);
				}
				break;
			case 9:
				this.InitGoToJail();
				break;
			}
		}

		/// <summary>
		/// Runs each frame in state 4 for special spots. Pick'em types wait for the bonus to
		/// finish, type 9 steps the jail sequence, and type 6 draws the electric sequence clipped
		/// to the board rect. Award types are handled elsewhere.
		/// </summary>
		private void UpdateSpecialBoardSpot()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (this.IsCurrentBoardSpotAPickem())
			{
				if (!this.bInstaSpinsEnabled)
				{
					if (!this.pb_Pickem.IsFinished())
					{
						this.pb_Pickem.UpdateBonus();
					}
					else
					{
						// The token fades back in from its current level, undoing the fade queued
						// when the railroad or water pick'em started.
						this.pSprite_MrMonopoly.QueueFadeFromCurrent(fTime, 1f, 250f);
						this.pSlotCelebrations.DoPrePayCountup(this.lCurrentSpotWinAmount, 500f, fTime);
						this.iBoardState = 5;
					}
				}
				else
				{
					this.iBoardState = 5;
				}
			}
			else if (Mathf.Abs(this.iBoardSpotType) == 9)
			{
				this.UpdateGoToJail();
			}
			else if (Mathf.Abs(this.iBoardSpotType) == 6)
			{
				// The electric sequence is drawn inside the rect at index 125, the same point the
				// dim box is centred on, and clipping is turned off straight after so that later
				// drawing is not clipped.
				DrawUtils.SetClipRect(this.assetMap_Base.coords_EpicMonopoly.GetRect(125));
				this.UpdateAndDrawElectricCompany();
				DrawUtils.UnSetClipRect();
			}
		}

		/// <summary>
		/// The cases must match the pick'em cases in InitSpecialBoardSpot; a type listed here
		/// without a pick'em built there would call into a null pb_Pickem.
		/// </summary>
		private bool IsCurrentBoardSpotAPickem()
		{
			switch (Mathf.Abs(this.iBoardSpotType))
			{
			case 1:
			case 3:
			case 4:
			case 8:
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// Only arms the jail state; UpdateGoToJail performs the sequence one step per gated frame.
		/// </summary>
		private void InitGoToJail()
		{
			this.iGoToJailState = 1;
		}

		/// <summary>
		/// Steps the jail sequence whenever the jail timer is empty: start the bars and wait half
		/// their length, snap the board and token into jail, wait the other half, then fade the
		/// bars and hand over to state 5. Each return stops a later step from running in the same
		/// frame.
		/// </summary>
		private void UpdateGoToJail()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (this.pSprite_GoToJailDummyTimer.ActionsComplete())
			{
				switch (this.iGoToJailState)
				{
				case 1:
					if (!this.bInstaSpinsEnabled)
					{
						this.pSprite_GoToJailBarsClose.SetCurrentTile(0);
						this.pSprite_GoToJailBarsClose.QueueFade(fTime, 1f, 1f, 0f);
						this.pSprite_GoToJailBarsClose.QueueStartAnimation(fTime);
						// The wait lasts half the composition length, so the board and token jump
						// to jail while the bars cover the screen.
						this.pSprite_GoToJailDummyTimer.QueueDummyAction(fTime, this.pSprite_GoToJailBarsClose.GetAnimatingComposition().GetAnimationDuration() / 2f);
					}
					this.iGoToJailState = 2;
					return;
				case 2:
					// Jumping here, between the two half-waits, hides the board snap behind the
					// closed bars.
					this.GoToJail();
					this.iGoToJailState = 3;
					return;
				case 3:
					if (!this.bInstaSpinsEnabled)
					{
						// The bars fade to zero at the end of the second half, the same moment the
						// dummy wait on the timer ends.
						this.pSprite_GoToJailBarsClose.QueueFade(fTime + this.pSprite_GoToJailBarsClose.GetAnimatingComposition().GetAnimationDuration() / 2f, 0f, 0f, 0f);
						this.pSprite_GoToJailDummyTimer.QueueDummyAction(fTime, this.pSprite_GoToJailBarsClose.GetAnimatingComposition().GetAnimationDuration() / 2f);
					}
					this.iGoToJailState = 4;
					return;
				case 4:
					// State 5 sees no pending special move unless one was set earlier, so play
					// continues with the next roll from the jail spot.
					this.iBoardState = 5;
					this.iGoToJailState = 5;
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Shows the award card for spot types 0, 2, 5 and 7, swapping layer 1 of the award
		/// composition for the matching card and layer 2's credit text for the prize value. The
		/// card plays 4 s, fades over 1 s, then a zero-length dummy marks the end that
		/// UpdateSpecialAwards waits for.
		/// </summary>
		private void InitSpecialAward(int iBoardSpotTypeToConsider, float fNewTime)
		{
			float fTime = fNewTime;
			this.bDoingSpecialAward = true;
			if (this.bPassedGo)
			{
				// The voice-over plays here only for the passing-Go award, because a landing spot
				// already had its voice-over queued in state 3.
				this.PlayVOForBoardSpot(iBoardSpotTypeToConsider, fNewTime);
			}
			if (!this.bInstaSpinsEnabled)
			{
				switch (Mathf.Abs(iBoardSpotTypeToConsider))
				{
				case 0:
					this.pSprite_SpecialAwardComp.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_Go, false);
					break;
				case 2:
					this.pSprite_SpecialAwardComp.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_TaxRefund, false);
					break;
				case 5:
					this.pSprite_SpecialAwardComp.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_JustVisiting, false);
					break;
				case 7:
					// Free parking shows the extra-roll card when the winning prize is coded -3,
					// the same code that added a roll in SetupCurrentSpotPrizesAndWinAmount.
					if (this.iWinningPrizeArray[1] == -3)
					{
						this.pSprite_SpecialAwardComp.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FreeParkingCreditsPlusRoll, false);
					}
					else
					{
						this.pSprite_SpecialAwardComp.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_FreeParkingCredits, false);
					}
					break;
				}
				// Displays prize value × total multiplier × bet per line. For example, 50 × 2 × 10
				// = 1000 pennies; the long cast on the first factor keeps the whole product in
				// long arithmetic.
				this.pSprite_CreditsCountFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies((long)this.iWinningPrizeArray[0] * this.iTotalMultiplier * this.m_iBetPerLine, true, this.m_iBetPerLine >= 100L, true, 1, this._bShowAsCash));
				this.pSprite_SpecialAwardComp.SetFadeLevel(1f);
				this.pSprite_SpecialAwardComp.SetCurrentTile(0);
				this.pSprite_SpecialAwardComp.QueueStartAnimation(fTime);
				fTime += 4000f;
				this.pSprite_SpecialAwardComp.QueueFade(fTime, 1f, 0f, 1000f);
				fTime += 1000f;
				this.pSprite_SpecialAwardComp.QueueDummyAction(fTime, 0f);
			}
		}

		/// <summary>
		/// When the award card's queue is empty, the spot win is counted up and the award ends.
		/// After a passing-Go award the state is left alone, so the walk that triggered it
		/// continues to its landing; otherwise the board moves to state 5.
		/// </summary>
		private void UpdateSpecialAwards()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (this.pSprite_SpecialAwardComp.ActionsComplete())
			{
				if (!this.bInstaSpinsEnabled)
				{
					this.pSlotCelebrations.DoPrePayCountup(this.lCurrentSpotWinAmount, 500f, fTime);
				}
				if (!this.bPassedGo)
				{
					this.iBoardState = 5;
				}
				else
				{
					this.bPassedGo = false;
				}
				this.bDoingSpecialAward = false;
			}
		}

		/// <summary>
		/// Draws the dim box and then the award composition, so the card appears over a darkened
		/// board.
		/// </summary>
		private void RenderSpecialAwards()
		{
			this.pSprite_BlackBox.Update();
			this.pSprite_BlackBox.Draw();
			this.pSprite_SpecialAwardComp.Update();
			this.pSprite_SpecialAwardComp.Draw();
		}

		/// <summary>
		/// Builds the electric count-up: a random number of steps, each adding a quarter of the
		/// remaining prize, with the last step adding whatever is left so the shown total ends
		/// exactly at the prize. Text changes with ding and zap sounds are queued 250 to 500 ms
		/// apart, then the end animation runs for 4.5 s.
		/// </summary>
		private void InitElectricCompany()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int iStep = 0;
			// The step count comes from SDRandomSingleton.IntRange(7, 13), so the length of the
			// sequence varies from visit to visit.
			long[] lCountupSteps = new long[SDRandomSingleton.Instance.IntRange(7, 13)];
			long lCountedSoFar = 0L;
			long lPrizeAmount = (long)this.iWinningPrizeArray[0] * this.iTotalMultiplier * this.m_iBetPerLine;
			this.pSprite_MrMonopoly.QueueFade(fTime, 1f, 0f, 250f);
			this.pSprite_ElectricCompanyIntro.SetFadeLevel(1f);
			this.pSprite_ElectricCompanyEnd.SetFadeLevel(0f);
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_ElectricFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(0L, true, this.m_iBetPerLine >= 100L, true, 1, this._bShowAsCash));
				this.pSprite_ElectricBG.QueueFade(fTime, 1f, 1f, 0f);
				this.pSprite_ElectricCompanyIntro.QueueFade(fTime, 1f, 1f, 0f);
				this.pSprite_ElectricCompanyIntro.QueueStartAnimation(fTime + 500f);
				this.pSprite_DogRunIntro.QueueStartAnimation(fTime);
				this.pSprite_WheelAnimIntro.QueueStartAnimation(fTime);
				this.pSprite_ElectricCompanyIntro.QueuePlaySound(fTime, this.assetMap_Base.pSample_ATBElectricalBuzz1, true);
			}
			fTime += 1000f;
			iStep = 0;
			while (iStep < lCountupSteps.Length)
			{
				// Worked example for a prize of 1000 with 7 steps: 250, 187, 140, 105, 79, 59, and
				// then the last step adds the remaining 180, for a total of 1000.
				lCountupSteps[iStep] = (long)((float)(lPrizeAmount - lCountedSoFar) / 4f);
				if (iStep == lCountupSteps.Length - 1)
				{
					// The last step overrides the quarter rule so that rounding down in earlier
					// steps never leaves the displayed total short.
					lCountupSteps[iStep] = lPrizeAmount - lCountedSoFar;
				}
				lCountedSoFar += lCountupSteps[iStep];
				if (!this.bInstaSpinsEnabled)
				{
					fTime += UnityEngine.Random.Range(250f, 500f);
					this.pSprite_ElectricFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(lCountedSoFar, true, this.m_iBetPerLine >= 100L, true, 1, this._bShowAsCash));
					this.pSprite_ElectricFont.QueuePlaySound(fTime, this.assetMap_Base.pSamples_DingArray[UnityEngine.Random.Range(0, this.assetMap_Base.pSamples_DingArray.Length)]);
					this.pSprite_ElectricFont.QueuePlaySound(fTime, this.assetMap_Base.pSamples_ZapArray[UnityEngine.Random.Range(0, this.assetMap_Base.pSamples_ZapArray.Length)]);
				}
				iStep++;
			}
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_ElectricCompanyIntro.QueueStopAnimation(fTime);
				this.pSprite_ElectricCompanyIntro.QueueFade(fTime, 0f, 0f, 0f);
				this.pSprite_ElectricCompanyEnd.QueueFade(fTime, 1f, 1f, 0f);
				this.pSprite_ElectricCompanyEnd.QueueStartAnimation(fTime);
				this.pSprite_ElectricCompanyEnd.QueueStopSound(fTime, this.assetMap_Base.pSample_ATBElectricalBuzz1, false);
				// The end flip runs through every tile of the dog tilemap at 15, starting at the
				// same moment as the end composition.
				this.pSprite_DogFlipEnd.QueueTileMapAnimation(fTime, 0, this.pSprite_DogFlipEnd.GetNumberOfTiles() - 1, 15f);
				this.pSprite_WheelAnimEnd.QueueStartAnimation(fTime);
				fTime += 4500f;
				this.pSprite_ElectricBG.QueueFade(fTime, 0f, 0f, 0f);
				this.pSprite_ElectricCompanyEnd.QueueFade(fTime, 0f, 0f, 0f);
				// The zero-length dummy on the background marks the end of the sequence;
				// UpdateAndDrawElectricCompany waits for this sprite's queue to empty.
				this.pSprite_ElectricBG.QueueDummyAction(fTime, 0f);
			}
		}

		/// <summary>
		/// Updates and draws the electric layers each frame, drawing the end composition only once
		/// its fade passes 0.05. When the background's queue is empty, it counts up the win, fades
		/// the token back in and moves to state 5.
		/// </summary>
		private void UpdateAndDrawElectricCompany()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_ElectricBG.Update();
				this.pSprite_ElectricBG.Draw();
				this.pSprite_ElectricCompanyEnd.Update();
				if (this.pSprite_ElectricCompanyEnd.GetFadeLevel() > 0.05f)
				{
					this.pSprite_ElectricCompanyEnd.Draw();
				}
				this.pSprite_ElectricCompanyIntro.Update();
				this.pSprite_ElectricCompanyIntro.Draw();
				this.pSprite_ElectricFont.Update();
				this.pSprite_ElectricFont.Draw();
			}
			if (this.pSprite_ElectricBG.ActionsComplete())
			{
				if (!this.bInstaSpinsEnabled)
				{
					this.pSlotCelebrations.DoPrePayCountup(this.lCurrentSpotWinAmount, 500f, fTime);
				}
				this.pSprite_MrMonopoly.QueueFade(fTime, 0f, 1f, 250f);
				this.iBoardState = 5;
				this.bDoingSpecialAward = false;
			}
		}

		/// <summary>
		/// Switches on the negated type, so only special spot types (zero or negative) pick a
		/// voice-over; positive property types match no case and play nothing.
		/// </summary>
		private void PlayVOForBoardSpot(int iSpot, float fTime)
		{
			if (!this.bInstaSpinsEnabled)
			{
				switch (-iSpot)
				{
				case 0:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_Go1, false);
					return;
				case 1:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_CommunityChest, false);
					return;
				case 2:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_TaxRefund, false);
					return;
				case 3:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_Railroad, false);
					return;
				case 4:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_Chance, false);
					return;
				case 5:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_JustVisiting, false);
					return;
				case 6:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_ElectricCompany, false);
					return;
				case 7:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_FreeParking, false);
					return;
				case 8:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_WaterWorks, false);
					return;
				case 9:
					this.pSprite_BigBoard.QueuePlaySound(fTime, this.assetMap_Base.pSample_en_US_ATB_GoToJail2, false);
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// Prices a spot from its pick list, where each entry is {value, code}. It picks the
		/// winning entry, sums credits according to its code, and adds multiplier × credits × bet ×
		/// total multiplier to the running total. Code -4 instead records a destination for a
		/// forced move.
		/// </summary>
		private void SetupCurrentSpotPrizesAndWinAmount(int iMyBoardSpot, int iMyBoardSpotType)
		{
			PhantomArrayList<int[]> pickList = this.mathModelEpic.GetPickListFromBoardLocation(iMyBoardSpot);
			long lCreditsTotal = 0L;
			int iPrizeMultiplier = 1;
			int i = 0;
			bool bMultiplierApplied = false;
			if (!this.bPassedGo)
			{
				// A pending forced move is cleared unless this call is pricing the Go award during
				// a walk, so a forced move set by the landing spot survives a mid-walk Go award.
				this.iSpecialMoveToBoardSpot = -1;
			}
			// With two or more entries, both prize lists are refilled from the pick list. A first
			// entry coded -2 is a multiplier whose value scales the second entry, which becomes
			// the winner.
			if (pickList.Size() > 1)
			{
				int[] firstPrize = pickList.At(0);
				int[] secondPrize = pickList.At(1);
				this.pList_SavedSpotPrizes.Clear();
				this.pList_CurrentSpotPrizes.Clear();
				i = 0;
				while ((long)i < (long)pickList.Size())
				{
					this.pList_CurrentSpotPrizes.Add(pickList.At(i));
					this.pList_SavedSpotPrizes.Add(pickList.At(i));
					i++;
				}
				if (firstPrize[1] == -2)
				{
					iPrizeMultiplier = firstPrize[0];
					this.iWinningPrizeArray = secondPrize;
					bMultiplierApplied = true;
				}
				else
				{
					iPrizeMultiplier = 1;
					this.iWinningPrizeArray = firstPrize;
				}
			}
			else if (pickList.Size() > 0)
			{
				// A single entry is the winner with multiplier 1; the saved and current lists are
				// not refilled in this branch.
				iPrizeMultiplier = 1;
				this.iWinningPrizeArray = pickList.At(0);
			}
			else
			{
				// An empty pick list leaves the win amounts and totals untouched.
				return;
			}
			// Code -1 awards every entry in the list: credits from codes -3, 0 and -1 are summed,
			// each -3 also adds a roll, and only the first -2 multiplier applies. For example,
			// {0,-1},{20,0},{4,-2},{5,-3} gives 25 credits × 4 and one extra roll.
			if (this.iWinningPrizeArray[1] == -1)
			{
				i = 0;
				while ((long)i < (long)this.pList_CurrentSpotPrizes.Size())
				{
					int[] prize = this.pList_CurrentSpotPrizes.At(i);
					if (prize[1] == -2 && !bMultiplierApplied)
					{
						iPrizeMultiplier *= prize[0];
						bMultiplierApplied = true;
					}
					else if (prize[1] == -3)
					{
						this.iRollsRemaining++;
						lCreditsTotal += (long)prize[0];
					}
					else if (prize[1] == 0)
					{
						lCreditsTotal += (long)prize[0];
					}
					else if (prize[1] == -1)
					{
						lCreditsTotal += (long)prize[0];
					}
					i++;
				}
			}
			else if (this.iWinningPrizeArray[1] == -4)
			{
				// Code -4 sets a forced move instead of credits: value 1 targets spot 39, value 2
				// targets the next spot of type -3, and value 0 targets the next spot of type -8
				// or -6.
				if (this.iWinningPrizeArray[0] == 1)
				{
					this.iSpecialMoveToBoardSpot = 39;
				}
				else if (this.iWinningPrizeArray[0] == 2)
				{
					// The scan starts one past the current spot and runs up to twice the board
					// length, using modulo, so it wraps past spot 0. If no spot matches, the
					// forced move stays as it was.
					i = iMyBoardSpot + 1;
					while (i < this.iBoardMaxSpot * 2)
					{
						if (this.mathModelEpic.GetLocationTypeFromBoardLocation(i % this.iBoardMaxSpot) == -3)
						{
							this.iSpecialMoveToBoardSpot = i % this.iBoardMaxSpot;
							break;
						}
						i++;
					}
				}
				else if (this.iWinningPrizeArray[0] == 0)
				{
					i = iMyBoardSpot + 1;
					while (i < this.iBoardMaxSpot * 2)
					{
						if (this.mathModelEpic.GetLocationTypeFromBoardLocation(i % this.iBoardMaxSpot) == -8 || this.mathModelEpic.GetLocationTypeFromBoardLocation(i % this.iBoardMaxSpot) == -6)
						{
							this.iSpecialMoveToBoardSpot = i % this.iBoardMaxSpot;
							break;
						}
						i++;
					}
				}
			}
			else if (this.iWinningPrizeArray[1] == -3)
			{
				// Code -3 pays its value and grants one extra roll; the free parking card also
				// checks this code.
				this.iRollsRemaining++;
				lCreditsTotal += (long)this.iWinningPrizeArray[0];
			}
			else if (this.iWinningPrizeArray[1] == -5)
			{
				// Code -5 pays its value as plain credits.
				lCreditsTotal += (long)this.iWinningPrizeArray[0];
			}
			else if (this.iWinningPrizeArray[1] != -6 && this.iWinningPrizeArray[1] == 0)
			{
				// Code 0 pays its value as plain credits; codes not handled above add nothing.
				lCreditsTotal += (long)this.iWinningPrizeArray[0];
			}
			this.lCurrentSpotWinAmount = (long)iPrizeMultiplier * lCreditsTotal * this.m_iBetPerLine * this.iTotalMultiplier;
			// The win is counted at pricing time, before any animation plays, which is why
			// GetBoardValue and the pre-pay count-ups can use the stored amounts directly.
			this.lTotalWinAmount += this.lCurrentSpotWinAmount;
		}

		/// <summary>
		/// Stores the current spot, its type, both prize lists, the winning entry and the spot win
		/// in the Dupes fields; ReturnCurrentWins restores them.
		/// </summary>
		private void DuplicateCurrentWins()
		{
			int i = 0;
			this.iBoardSpotDupes = this.iBoardSpot;
			this.iBoardSpotTypeDupes = this.iBoardSpotType;
			this.pList_CurrentSpotPrizesDupes.Clear();
			this.pList_SavedSpotPrizesDupes.Clear();
			i = 0;
			while (i < this.pList_CurrentSpotPrizes.Size())
			{
				this.pList_CurrentSpotPrizesDupes.Add(this.pList_CurrentSpotPrizes.At(i));
				i++;
			}
			i = 0;
			while (i < this.pList_SavedSpotPrizes.Size())
			{
				this.pList_SavedSpotPrizesDupes.Add(this.pList_SavedSpotPrizes.At(i));
				i++;
			}
			// The winning entry is copied element by element into a new array, so later changes to
			// iWinningPrizeArray do not reach the snapshot.
			this.iWinningPrizeArrayDupes = new int[this.iWinningPrizeArray.Length];
			i = 0;
			while (i < this.iWinningPrizeArray.Length)
			{
				this.iWinningPrizeArrayDupes[i] = this.iWinningPrizeArray[i];
				i++;
			}
			this.lCurrentSpotWinAmountDupes = this.lCurrentSpotWinAmount;
		}

		/// <summary>
		/// Restores the spot, type, prize lists, winning entry and spot win from the Dupes fields.
		/// It does not change lTotalWinAmount or iRollsRemaining.
		/// </summary>
		private void ReturnCurrentWins()
		{
			int i = 0;
			this.iBoardSpot = this.iBoardSpotDupes;
			this.iBoardSpotType = this.iBoardSpotTypeDupes;
			this.pList_CurrentSpotPrizes.Clear();
			this.pList_SavedSpotPrizes.Clear();
			i = 0;
			while (i < this.pList_CurrentSpotPrizesDupes.Size())
			{
				this.pList_CurrentSpotPrizes.Add(this.pList_CurrentSpotPrizesDupes.At(i));
				i++;
			}
			i = 0;
			while (i < this.pList_SavedSpotPrizesDupes.Size())
			{
				this.pList_SavedSpotPrizes.Add(this.pList_SavedSpotPrizesDupes.At(i));
				i++;
			}
			this.iWinningPrizeArray = new int[this.iWinningPrizeArrayDupes.Length];
			i = 0;
			while (i < this.iWinningPrizeArray.Length)
			{
				this.iWinningPrizeArray[i] = this.iWinningPrizeArrayDupes[i];
				i++;
			}
			this.lCurrentSpotWinAmount = this.lCurrentSpotWinAmountDupes;
		}

		/// <summary>
		/// Decides whether state 3 builds a sequence (state 4) or skips to state 5, using the same
		/// sign split as InitBoardSpot.
		/// </summary>
		private bool BoardSpotIsProgrammed()
		{
			if (this.iBoardSpotType <= 0)
			{
				return this.SpecialSpotIsProgrammed();
			}
			return this.PropertySpotIsProgrammed();
		}

		/// <summary>
		/// Absolute types 0 through 9 are the ones InitSpecialBoardSpot and UpdateSpecialBoardSpot
		/// handle; any other value is reported as not programmed.
		/// </summary>
		private bool SpecialSpotIsProgrammed()
		{
			switch (Mathf.Abs(this.iBoardSpotType))
			{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				return true;
			default:
				return false;
			}
		}

		private bool PropertySpotIsProgrammed()
		{
			return true;
		}

		/// <summary>
		/// Stops the loop music and plays its ending, then holds the bonus timer for the ending's
		/// sample length so that state 7 waits for it. Insta mode queues nothing.
		/// </summary>
		private void TransitionOutOfAroundTheBoard()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.assetMap_Base.pSample_EM_AroundTheBoardMusic.Stop();
				this.assetMap_Base.pSample_EM_AroundTheBoardMusicEnd.Play();
				this.pSprite_BonusTimer.QueueDummyAction(fTime, this.assetMap_Base.pSample_EM_AroundTheBoardMusicEnd.GetSampleLength());
			}
		}

		/// <summary>
		/// Builds the board, token, roll counter, intro movie, fade box, dice, highlights, award
		/// cards and electric layers, most of them only outside insta mode. The four button
		/// palettes are always built, with event IDs 0 upward.
		/// </summary>
		private void InitAroundTheBoardSprites()
		{
			int i = 0;
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_BigBoard.CreateFromPhantomTexture(this.assetMap_Base.pTexture_Board);
				this.pSprite_BigBoard.SetMidPosition(this.pPoint_WorldMid);
				// Scale starts at 0 so that the intro in AllAroundTheBoardLoaded can grow the
				// board from nothing.
				this.pSprite_BigBoard.SetScale(0f);
				this.pSprite_MrMonopoly.CreateFromTileMap(this.assetMap_Base.pTilemap_MrMonopolyBoardAnims);
				this.pSprite_MrMonopoly.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(114));
				this.pSprite_MrMonopoly.SetFadeLevel(0f);
				this.pSprite_SpinTime.CreateFromPhantomTexture(this.assetMap_Base.pTexture_TapToRoll);
				this.pSprite_SpinTime.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(126));
				this.pSprite_SpinTime.SetFadeLevel(0f);
				this.pSprite_RollsRemainingTexture.CreateFromPhantomTexture(this.assetMap_Base.pTexture_RollsRemaining);
				this.pSprite_RollsRemainingTexture.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(127));
				this.pSprite_RollsRemainingTexture.SetFadeLevel(0f);
				this.pSprite_RollsRemainingFont.CreateFromText("10", this.assetMap_Base.pFont_RollsRemaining);
				this.pSprite_RollsRemainingFont.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(128));
				this.pSprite_RollsRemainingFont.SetFadeLevel(0f);
				this.pSprite_OpeningVideo = PhantomSpriteFactory.CreateMovieSprite("BoardBonusTransIn", this.pPoint_WorldMid, 0f, 2048, 1152, 25f, 0);
				// Reuses the dim box texture, which requires SendBlackBox to have been called; it
				// is tinted opaque black and hidden until the intro ends.
				this.pSprite_FullScreenBlackBox.CreateFromPhantomTexture(this.pSprite_BlackBox.GetPhantomTexture());
				this.pSprite_FullScreenBlackBox.SetDesiredDimensions(1f, 1f);
				this.pSprite_FullScreenBlackBox.SetMidPosition(this.pPoint_WorldMid);
				this.pSprite_FullScreenBlackBox.SetColor(new PhantomColor(0f, 0f, 0f, 1f));
				this.pSprite_FullScreenBlackBox.SetVisible(false);
				i = 0;
				while (i < this.pSprites_DiceBacks.Length)
				{
					this.pSprites_DiceBacks[i] = new PhantomSprite();
					// Each dice back uses the particle system at the same index in
					// pParts_DiceHold, which needs at least two entries.
					this.pSprites_DiceBacks[i].CreateFromParticleSystem(this.assetMap_Base.pParts_DiceHold[i]);
					this.pSprites_DiceBacks[i].SetMidPosition(this.pPoint_WorldMid);
					i++;
				}
				this.pSprite_GoToJailBarsClose.CreateFromAnimatingAEComposition(this.assetMap_Base.aeComp_GoToJail.Clone());
				this.pSprite_GoToJailBarsClose.SetMidPosition(this.pPoint_WorldMid);
				this.pSprite_GoToJailBarsClose.SetFadeLevel(0f);
			}
			HydraPhantomButton hydraPhantomButton = null;
			i = 0;
			while (i < 4)
			{
				// The railroad palette gets four buttons at rects 134 to 137, with event IDs 0 to
				// 3.
				hydraPhantomButton = new HydraPhantomButton(this.assetMap_Base.coords_EpicMonopoly.GetRect(134 + i), this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(134 + i), null, null, null, null);
				hydraPhantomButton.SetEnabled(true);
				hydraPhantomButton.SetEventID(i);
				this.pPalette_RRPickemButtons.AddButton(hydraPhantomButton, false);
				i++;
			}
			i = 0;
			while (i < 3)
			{
				// The water palette gets three buttons at rects 148 to 150, with event IDs 0 to 2.
				hydraPhantomButton = new HydraPhantomButton(this.assetMap_Base.coords_EpicMonopoly.GetRect(148 + i), this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(148 + i), null, null, null, null);
				hydraPhantomButton.SetEnabled(true);
				hydraPhantomButton.SetEventID(i);
				this.pPalette_WWPickemButtons.AddButton(hydraPhantomButton, false);
				i++;
			}
			i = 0;
			while (i < 3)
			{
				// The chance and community palette gets three buttons at rects 155 to 157, shared
				// by both card pick'ems.
				hydraPhantomButton = new HydraPhantomButton(this.assetMap_Base.coords_EpicMonopoly.GetRect(155 + i), this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(155 + i), null, null, null, null);
				hydraPhantomButton.SetEnabled(true);
				hydraPhantomButton.SetEventID(i);
				this.pPalette_CCPickemButtons.AddButton(hydraPhantomButton, false);
				i++;
			}
			i = 0;
			while (i < 5)
			{
				// The property palette gets five buttons at rects 140 to 144, with event IDs 0 to
				// 4.
				hydraPhantomButton = new HydraPhantomButton(this.assetMap_Base.coords_EpicMonopoly.GetRect(140 + i), this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(140 + i), null, null, null, null);
				hydraPhantomButton.SetEnabled(true);
				hydraPhantomButton.SetEventID(i);
				this.pPalette_PPButtons.AddButton(hydraPhantomButton, false);
				i++;
			}
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_SpecialAwardComp.CreateFromAnimatingAEComposition(this.assetMap_Base.aeComp_SpecialAward);
				this.pSprite_SpecialAwardComp.SetMidPosition(this.pPoint_WorldMid);
				this.pSprite_CreditsCountFont.CreateFromText(string.Empty, this.assetMap_Base.pFont_RRGold);
				this.pSprite_CreditsCountFont.SetDrawWithinWidth(this.assetMap_Base.coords_EpicMonopoly.GetRect(111).w);
				this.pSprite_CreditsCountFont.SetScale(0.75f);
				// Layer 2 of the award composition always shows the credits text; InitSpecialAward
				// swaps only layer 1 between the award cards.
				this.pSprite_SpecialAwardComp.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, this.pSprite_CreditsCountFont, false);
				this.pSprite_FreeParkingCreditsPlusRoll.CreateFromPhantomTexture(this.assetMap_Base.pTexture_SpecialAwardFreeParkingExtraRoll);
				this.pSprite_FreeParkingCredits.CreateFromPhantomTexture(this.assetMap_Base.pTexture_SpecialAwardFreeParking);
				this.pSprite_JustVisiting.CreateFromPhantomTexture(this.assetMap_Base.pTexture_SpecialAwardJustVisiting);
				this.pSprite_TaxRefund.CreateFromPhantomTexture(this.assetMap_Base.pTexture_SpecialAwardTaxRefund);
				this.pSprite_Go.CreateFromPhantomTexture(this.assetMap_Base.pTexture_SpecialAwardGo);
				this.pSprite_ElectricCompanyIntro.CreateFromAnimatingAEComposition(this.assetMap_Base.aeComp_ElectricIntro.Clone());
				this.pSprite_ElectricCompanyIntro.SetMidPosition(this.pPoint_WorldMid);
				this.pSprite_ElectricCompanyEnd.CreateFromAnimatingAEComposition(this.assetMap_Base.aeComp_ElectricEnd.Clone());
				this.pSprite_ElectricCompanyEnd.SetMidPosition(this.pPoint_WorldMid);
				this.pSprite_WheelAnimIntro.CreateFromAnimatingTileMap(this.assetMap_Base.pAnimTilemap_ElectricWheel.Clone());
				this.pSprite_DogRunIntro.CreateFromAnimatingTileMap(this.assetMap_Base.pAnimTilemap_ElectricDoggy.Clone());
				this.pSprite_DogFlipIntro.CreateFromTileMap(this.assetMap_Base.pTilemap_ElectricDoggyFlip);
				this.pSprite_LightBulbIntro.CreateFromPhantomTexture(this.assetMap_Base.pTexture_LightBulbGlow);
				this.pSprite_LightBulbIntro.SetAdditive(true);
				this.pSprite_WheelAnimEnd.CreateFromAnimatingTileMap(this.assetMap_Base.pAnimTilemap_ElectricWheel.Clone());
				this.pSprite_DogRunEnd.CreateFromAnimatingTileMap(this.assetMap_Base.pAnimTilemap_ElectricDoggy.Clone());
				this.pSprite_DogFlipEnd.CreateFromTileMap(this.assetMap_Base.pTilemap_ElectricDoggyFlip);
				this.pSprite_LightBulbEnd.CreateFromPhantomTexture(this.assetMap_Base.pTexture_LightBulbGlow);
				this.pSprite_LightBulbEnd.SetAdditive(true);
				this.pSprite_ElectricFont.CreateFromText("0", this.assetMap_Base.pFont_PropertyGold);
				this.pSprite_ElectricFont.SetScale(0.9f);
				this.pSprite_ElectricFont.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(154));
				this.pSprite_ElectricFont.SetDrawWithinWidth(this.assetMap_Base.coords_EpicMonopoly.GetRect(154).w);
				this.pSprite_ElectricBG.CreateFromPhantomTexture(this.assetMap_Base.pTexture_ElectricBG);
				this.pSprite_ElectricBG.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(153));
				this.pSprite_ElectricBG.SetFadeLevel(0f);
				// Layers 0, 1 and 3 of each electric composition are replaced with the wheel, dog
				// and light-bulb sprites, so those sprites animate inside the compositions.
				this.pSprite_ElectricCompanyIntro.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_WheelAnimIntro, false);
				this.pSprite_ElectricCompanyIntro.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_DogRunIntro, false);
				this.pSprite_ElectricCompanyIntro.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, this.pSprite_LightBulbIntro, false);
				this.pSprite_ElectricCompanyEnd.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(0, this.pSprite_WheelAnimEnd, false);
				this.pSprite_ElectricCompanyEnd.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, this.pSprite_DogFlipEnd, false);
				this.pSprite_ElectricCompanyEnd.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, this.pSprite_LightBulbEnd, false);
				i = 0;
				// Face i of each die uses particle system i; SpinDice indexes these arrays by die
				// value minus 1, so six systems per side are needed.
				while (i < this.pSprites_LeftDice.Length)
				{
					this.pSprites_LeftDice[i] = new PhantomSprite();
					this.pSprites_LeftDice[i].CreateFromParticleSystem(this.assetMap_Base.pParts_LeftDiceRolls[i]);
					this.pSprites_LeftDice[i].SetMidPosition(this.pPoint_WorldMid);
					this.pSprites_RightDice[i] = new PhantomSprite();
					this.pSprites_RightDice[i].CreateFromParticleSystem(this.assetMap_Base.pParts_RightDiceRolls[i]);
					this.pSprites_RightDice[i].SetMidPosition(this.pPoint_WorldMid);
					i++;
				}
				i = 0;
				while (i < this.pSprites_SpaceHighlights.Length)
				{
					this.pSprites_SpaceHighlights[i] = new PhantomSprite();
					// Local indexes 0 and 10 are the two corners of the visible side and use the
					// square border; the nine squares between them use the rectangle border.
					if (i == 0 || i == 10)
					{
						this.pSprites_SpaceHighlights[i].CreateFromPhantomTexture(this.assetMap_Base.pTexture_SquareBorder);
					}
					else
					{
						this.pSprites_SpaceHighlights[i].CreateFromPhantomTexture(this.assetMap_Base.pTexture_RectangleBorder);
					}
					// Highlights are placed with rotation 0, which makes their index the local
					// position on the visible side; the walk indexes them by spot minus rotation ×
					// 10.
					this.pSprites_SpaceHighlights[i].SetMidPosition(this.GetCoordsForSpotOnBoard(i, 0));
					this.pSprites_SpaceHighlights[i].SetFadeLevel(0f);
					i++;
				}
			}
		}

		/// <summary>
		/// While set, mouse presses no longer roll; UpdateBonusLoop waits for SubmitNextRoll and
		/// then clears this flag itself.
		/// </summary>
		public void ActivateRollCheating()
		{
			this.bCheatingRoll = true;
		}

		public void DisableRollCheating()
		{
			this.bCheatingRoll = false;
		}

		/// <summary>
		/// Dice values should be 1 to 6, because SpinDice indexes the face sprites by value minus 1
		/// and GetVOForDiceRoll by total minus 2.
		/// </summary>
		public void SubmitNextRoll(int iLeftDice, int iRightDice)
		{
			this.iCheatedRoll = new int[]
			{
				iLeftDice,
				iRightDice
			};
		}

		/// <summary>
		/// Starts the round: state 0, spot 0, rotation 0 and a zero total. Outside insta mode it
		/// plays the intro music and voice-over, spins the board four full turns while growing and
		/// moving it over 4 s, fades out the full-screen box over 0.5 s, and holds the bonus timer
		/// until then.
		/// </summary>
		public void AllAroundTheBoardLoaded()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fTimeToMove = 4000f;
			this.iBoardState = 0;
			this.InitAroundTheBoardSprites();
			this.iBoardSpot = 0;
			this.iCurRotation = 0;
			this.lTotalWinAmount = 0L;
			if (!this.bInstaSpinsEnabled)
			{
				this.assetMap_Base.pSample_EM_AroundTheBoardMusicIntro.Play();
				this.assetMap_Base.pSample_en_US_AroundTheBoard.Play();
				// The loop music is queued to start when the intro sample ends, so the two play
				// back to back.
				this.pSprite_BigBoard.QueuePlaySound(fTime + (float)this.assetMap_Base.pSample_EM_AroundTheBoardMusicIntro.GetSampleLength(), this.assetMap_Base.pSample_EM_AroundTheBoardMusic, true);
				// 1440 degrees is four full turns over fTimeToMove, ending at the rotation 0 angle
				// that RotateBoard starts from.
				this.pSprite_BigBoard.QueueRotation(fTime, fTimeToMove, 0f, 1440f);
				this.pSprite_BigBoard.QueueMove(fTime, this.pPoint_WorldMid, this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(112), fTimeToMove);
				this.pSprite_BigBoard.QueueScale(fTime, 0f, 1f, fTimeToMove);
				this.pSprite_OpeningVideo.QueueStartAnimation(fTime);
				this.pSprite_OpeningVideo.SetFadeLevel(1f);
				fTime += fTimeToMove;
				this.pSprite_OpeningVideo.QueueStopAnimation(fTime);
				this.pSprite_FullScreenBlackBox.SetVisible(true);
				this.pSprite_FullScreenBlackBox.SetFadeLevel(1f);
				this.pSprite_FullScreenBlackBox.QueueFade(fTime, 1f, 0f, 500f);
				fTime += 500f;
				this.pSprite_FullScreenBlackBox.QueueVisible(fTime, false);
				// The bonus timer is held until the intro and fade finish, so state 0 brings in
				// the dice only after the board has settled.
				this.pSprite_BonusTimer.QueueDummyAction(fTime, 0f);
			}
			this.bAroundTheBoardCanRender = true;
		}

		/// <summary>
		/// Walks the token one square at a time from iOldSpot to iNewSpot, 500 ms per step. Each
		/// step moves the highlight, turns the board at every corner, keeps the walk or run cycle
		/// covering the elapsed time, and inserts a Go award when the walk passes spot 0. It ends
		/// by setting state 3 and holding the bonus timer until the walk is done.
		/// </summary>
		private void MoveMrMonopolyFromSpotToSpot(int iOldSpot, int iNewSpot, bool bUseRun, float fStartTime)
		{
			float fTime = fStartTime;
			float fStepDuration = 500f;
			float fTimeLastAnimEnds = 0f;
			int iBoardSpot = iOldSpot;
			int iPrevSpot = iBoardSpot;
			int iCurRotation = this.iCurRotation;
			bool bArrived = false;
			bool bRotated = false;
			// Cleared at the start of every move so that only a pass made during this walk
			// switches the Go award into mid-walk mode.
			this.bPassedGo = false;
			if (!this.bInstaSpinsEnabled)
			{
				if (bUseRun)
				{
					fTimeLastAnimEnds = fTime + this.PlayMrMonopolyAnim(1, fTime);
				}
				else
				{
					fTimeLastAnimEnds = fTime + this.PlayMrMonopolyAnim(0, fTime);
				}
			}
			// There is no step limit; the loop ends only when the counter equals iNewSpot, so
			// iNewSpot must lie in 0 to 39.
			while (!bArrived)
			{
				iPrevSpot = iBoardSpot;
				iCurRotation = this.iCurRotation;
				if (!this.bInstaSpinsEnabled)
				{
					// Highlights are indexed by local position, that is, spot minus rotation × 10,
					// which stays between 0 and 10 while the board is turned to the side the token
					// is on.
					this.pSprites_SpaceHighlights[iBoardSpot - this.iCurRotation * 10].QueueFadeFromCurrent(fTime, 0f, 125f);
				}
				iBoardSpot++;
				if (iBoardSpot > this.iBoardMaxSpot)
				{
					iBoardSpot = 1;
				}
				// Reaching local position 10 means the token is on the next corner, so the board
				// turns a quarter and the rotation steps up. The time after the turn is used for
				// the rest of the walk.
				if (iBoardSpot - this.iCurRotation * 10 == 10)
				{
					fTime = this.RotateBoard(this.iCurRotation, fTime);
					this.iCurRotation++;
					// After the fourth turn, rotation and spot wrap together. For example, at
					// rotation 3, spot 40 becomes spot 0 at rotation 0, which the passing-Go check
					// below can then detect.
					if (this.iCurRotation >= 4)
					{
						this.iCurRotation -= 4;
						iBoardSpot -= 40;
					}
					bRotated = true;
				}
				if (!this.bInstaSpinsEnabled)
				{
					fTimeLastAnimEnds = this.UpdateTimeLastAnimEnds(fTime, fTimeLastAnimEnds, bUseRun);
					this.pSprites_SpaceHighlights[iBoardSpot - this.iCurRotation * 10].QueueFade(fTime, 0f, 1f, 125f);
					// Once a corner has been turned, bRotated stays set for the rest of this walk,
					// and each move is queued 500 ms before the current time.
					if (bRotated)
					{
						this.pSprite_MrMonopoly.QueueMove(fTime - fStepDuration, this.GetCoordsForSpotOnBoard(iPrevSpot, iCurRotation), this.GetCoordsForSpotOnBoard(iBoardSpot, this.iCurRotation), fStepDuration);
					}
					else
					{
						this.pSprite_MrMonopoly.QueueMove(fTime, this.GetCoordsForSpotOnBoard(iPrevSpot, iCurRotation), this.GetCoordsForSpotOnBoard(iBoardSpot, this.iCurRotation), fStepDuration);
					}
					fTime += fStepDuration;
				}
				// Spot 0 counts as passed only when it is neither the start nor the destination.
				// The Go award is then priced and shown mid-walk, and the walk pauses 5 s while it
				// plays.
				if (iBoardSpot == 0 && iNewSpot != iBoardSpot && iOldSpot != iBoardSpot)
				{
					this.bPassedGo = true;
					this.SetupCurrentSpotPrizesAndWinAmount(0, this.mathModelEpic.GetLocationTypeFromBoardLocation(0));
					this.InitSpecialAward(0, fTime);
					fTime += 5000f;
				}
				if (!this.bInstaSpinsEnabled)
				{
					fTimeLastAnimEnds = this.UpdateTimeLastAnimEnds(fTime, fTimeLastAnimEnds, bUseRun);
				}
				if (iNewSpot == iBoardSpot)
				{
					bArrived = true;
				}
			}
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_RollsRemainingFont.QueueFade(fTime, 1f, 0f, 500f);
				this.pSprite_RollsRemainingTexture.QueueFade(fTime, 1f, 0f, 500f);
			}
			// Setting state 3 here, with the timer hold below, lets UpdateBonusLoop process the
			// landing only after the walk has played out.
			this.iBoardState = 3;
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_BonusTimer.QueueDummyAction(fTime, 0f);
			}
		}

		/// <summary>
		/// Chains walk or run cycles end to end from the last cycle's end until they cover fTime,
		/// and returns the new end. Cycle lengths must be positive or the loop would not finish,
		/// which is why it is only called outside insta mode, where PlayMrMonopolyAnim returns 0.
		/// </summary>
		private float UpdateTimeLastAnimEnds(float fTime, float fTimeLastAnimEnds, bool bUseRun)
		{
			while (fTime > fTimeLastAnimEnds)
			{
				if (bUseRun)
				{
					fTimeLastAnimEnds += this.PlayMrMonopolyAnim(1, fTimeLastAnimEnds);
				}
				else
				{
					fTimeLastAnimEnds += this.PlayMrMonopolyAnim(0, fTimeLastAnimEnds);
				}
			}
			return fTimeLastAnimEnds;
		}

		/// <summary>
		/// Maps a spot to a screen point by its local position on the visible side: 0 to 10 give
		/// coordinate indexes 114 to 124, and anything else gives (0, 0).
		/// </summary>
		private PhantomPoint GetCoordsForSpotOnBoard(int iBoardSpot, int iRotation)
		{
			switch (iBoardSpot - iRotation * 10)
			{
			case 0:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(114);
			case 1:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(115);
			case 2:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(116);
			case 3:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(117);
			case 4:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(118);
			case 5:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(119);
			case 6:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(120);
			case 7:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(121);
			case 8:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(122);
			case 9:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(123);
			case 10:
				return this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(124);
			default:
				return new PhantomPoint(0f, 0f);
			}
		}

		/// <summary>
		/// Chooses a random clip for the roll total; totals 2 to 12 use rows 0 to 10 of
		/// pSamples_DiceRolls.
		/// </summary>
		private PhantomSample GetVOForDiceRoll(int iRoll)
		{
			return this.assetMap_Base.pSamples_DiceRolls[iRoll - 2][SDRandomSingleton.Instance.IntRange(0, this.assetMap_Base.pSamples_DiceRolls[iRoll - 2].Length)];
		}

		/// <summary>
		/// Queues a token tile range at 16 frames per second and returns its length in ms. For
		/// example, tiles 0 to 11 are 12 frames, 12 / 16 = 0.75 s = 750 ms, and tiles 47 to 100 are
		/// 54 frames = 3375 ms. In insta mode it queues nothing and returns 0.
		/// </summary>
		private float PlayMrMonopolyAnim(int iAnimID, float fStartTime)
		{
			if (!this.bInstaSpinsEnabled)
			{
				switch (iAnimID)
				{
				case 0:
					this.pSprite_MrMonopoly.QueueTileMapAnimation(fStartTime, 0, 11, 16f);
					return 750f;
				case 1:
					this.pSprite_MrMonopoly.QueueTileMapAnimation(fStartTime, 12, 31, 16f);
					return 1250f;
				case 2:
					this.pSprite_MrMonopoly.QueueTileMapAnimation(fStartTime, 32, 33, 16f);
					return 125f;
				case 3:
					this.pSprite_MrMonopoly.QueueTileMapAnimation(fStartTime, 34, 46, 16f);
					return 812.5f;
				case 4:
					this.pSprite_MrMonopoly.QueueTileMapAnimation(fStartTime, 47, 100, 16f);
					return 3375f;
				}
			}
			return 0f;
		}

		/// <summary>
		/// Snaps the board to 270 degrees, the angle RotateBoard leaves it at after the first turn,
		/// and puts the token at local position 0. Setting rotation 1 and spot 10 keeps the walk's
		/// local index at 10 − 1 × 10 = 0.
		/// </summary>
		private void GoToJail()
		{
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_BigBoard.ClearActionsQueue();
				this.pSprite_BigBoard.SetRotation(270f);
				this.pSprite_BigBoard.Update();
				this.pSprite_MrMonopoly.ClearActionsQueue();
				this.pSprite_MrMonopoly.SetMidPosition(this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(114));
				this.pSprite_MrMonopoly.Update();
			}
			this.iCurRotation = 1;
			this.iBoardSpot = 10;
		}

		/// <summary>
		/// Turns the board a quarter: dims off, shrinks and moves it over 1 s while rotating for 2
		/// s, hides the token and resets it to position 0, then grows the board back and fades the
		/// token in. It returns start + 2050 ms (start + 50 in insta mode).
		/// </summary>
		private float RotateBoard(int iRotation, float fStartTime)
		{
			float fTime = fStartTime;
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_BlackBox.QueueFade(fTime, 0.35f, 0f, 250f);
				this.pSprite_BigBoard.QueueScale(fTime, 1f, 0.5f, 1000f);
				this.pSprite_BigBoard.QueueMove(fTime, this.pSprite_BigBoard.GetMidPosition(), this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(113), 1000f);
				// Rotation r turns from r × −90 + 360 to (r + 1) × −90 + 360 degrees. For example,
				// r = 0 goes from 360 to 270 and r = 3 goes from 90 to 0.
				this.pSprite_BigBoard.QueueRotation(fTime, 2000f, (float)iRotation * -90f + 360f, (float)(iRotation + 1) * -90f + 360f);
				this.pSprite_MrMonopoly.QueueFade(fTime, 1f, 0f, 250f);
				this.pSprite_MrMonopoly.QueueScale(fTime, 1f, 0f, 250f);
				fTime += 1000f;
				this.pSprite_MrMonopoly.QueueMove(fTime, this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(124), this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(114), 0f);
				this.pSprite_BigBoard.QueueScale(fTime, 0.5f, 1f, 1000f);
				this.pSprite_BigBoard.QueueMove(fTime, this.assetMap_Base.coords_EpicMonopoly.GetMidPoint(113), this.pSprite_BigBoard.GetMidPosition(), 1000f);
				fTime += 1000f;
				this.pSprite_BlackBox.QueueFade(fTime, 0f, 0.35f, 250f);
				this.pSprite_MrMonopoly.QueueFade(fTime, 0f, 1f, 250f);
				this.pSprite_MrMonopoly.QueueScale(fTime, 0f, 1f, 250f);
			}
			// The extra 50 ms follows the token's fade-in by a small gap and is applied in insta
			// mode as well.
			fTime += 50f;
			return fTime;
		}

		/// <summary>
		/// Stops every die sprite, starts the two faces for this roll, queues the voice-over for
		/// the total 1 s in, and stops the faces at 2.5 s. It returns start + 2500, which the walk
		/// starts from, even in insta mode.
		/// </summary>
		private float SpinDice(int iLeftSpin, int iRightSpin, float fStartTime)
		{
			int i = 0;
			float fSpinDuration = 2500f;
			if (!this.bInstaSpinsEnabled)
			{
				i = 0;
				while (i < this.pSprites_DiceBacks.Length)
				{
					this.pSprites_DiceBacks[i].QueueStopAnimation(fStartTime);
					this.pSprites_DiceBacks[i].QueueKillParticles(fStartTime);
					i++;
				}
				i = 0;
				while (i < this.pSprites_LeftDice.Length)
				{
					this.pSprites_LeftDice[i].QueueStopAnimation(fStartTime);
					this.pSprites_LeftDice[i].QueueKillParticles(fStartTime);
					this.pSprites_RightDice[i].QueueStopAnimation(fStartTime);
					this.pSprites_RightDice[i].QueueKillParticles(fStartTime);
					i++;
				}
				this.pSprites_LeftDice[iLeftSpin - 1].QueueStartAnimation(fStartTime);
				this.pSprites_RightDice[iRightSpin - 1].QueueStartAnimation(fStartTime);
				// The roll voice-over is queued on the first dice back and uses the sum of both
				// dice.
				this.pSprites_DiceBacks[0].QueuePlaySound(fStartTime + 1000f, this.GetVOForDiceRoll(iLeftSpin + iRightSpin), false);
				this.pSprites_LeftDice[iLeftSpin - 1].QueueStopAnimation(fStartTime + fSpinDuration);
				this.pSprites_RightDice[iRightSpin - 1].QueueStopAnimation(fStartTime + fSpinDuration);
				this.pSprites_LeftDice[iLeftSpin - 1].QueueKillParticles(fStartTime + fSpinDuration);
				this.pSprites_RightDice[iRightSpin - 1].QueueKillParticles(fStartTime + fSpinDuration);
			}
			return fStartTime + fSpinDuration;
		}

		/// <summary>
		/// Queues the press-to-roll voice-over 0.5 s in and fades in the token, dice backs and
		/// tap-to-roll prompt. RollDiceVOSpeaking then holds the first roll until that voice-over
		/// ends.
		/// </summary>
		private void BringInDiceAndMrMonopoly()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				this.pSprite_BonusTimer.QueuePlaySound(fTime + 500f, this.assetMap_Base.pSample_en_US_ATB_PressButtonToRoll, false);
				this.pSprite_MrMonopoly.QueueFade(fTime, 0f, 1f, 250f);
				this.pSprites_DiceBacks[0].QueueStartAnimation(fTime);
				this.pSprites_DiceBacks[1].QueueStartAnimation(fTime);
				this.pSprite_SpinTime.QueueFade(fTime, 0f, 1f, 250f);
			}
		}

		private void PlayReadyForNextSpin()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!this.bInstaSpinsEnabled)
			{
				// With more than one roll left, a random keep-rolling line plays; on the final
				// roll a random last-roll line plays instead.
				if (this.iRollsRemaining > 1)
				{
					this.pSprite_BonusTimer.QueuePlaySound(fTime + 500f, this.assetMap_Base.pSamples_VOKeepRolling[UnityEngine.Random.Range(0, this.assetMap_Base.pSamples_VOKeepRolling.Length)], false);
				}
				else
				{
					this.pSprite_BonusTimer.QueuePlaySound(fTime + 500f, this.assetMap_Base.pSamples_VOLastRoll[UnityEngine.Random.Range(0, this.assetMap_Base.pSamples_VOLastRoll.Length)], false);
				}
				this.pSprite_SpinTime.QueueFade(fTime, 0f, 1f, 250f);
			}
		}

		/// <summary>
		/// Undoes the pricing of the current spot: takes back rolls granted by -3 entries (all of
		/// them under a -1 winner, or just the winner), clears any forced move, subtracts the spot
		/// win from the total and empties both prize lists.
		/// </summary>
		private void CheatPurgePreviousPrizes()
		{
			int i = 0;
			if (this.iWinningPrizeArray[1] == -1)
			{
				i = 0;
				while (i < this.pList_CurrentSpotPrizes.Size())
				{
					int[] prize = this.pList_CurrentSpotPrizes.At(i);
					if (prize[1] == -3)
					{
						this.iRollsRemaining--;
					}
					i++;
				}
			}
			else if (this.iWinningPrizeArray[1] == -3)
			{
				this.iRollsRemaining--;
			}
			this.iSpecialMoveToBoardSpot = -1;
			this.lTotalWinAmount -= this.lCurrentSpotWinAmount;
			this.lCurrentSpotWinAmount = 0L;
			this.iWinningPrizeArray = null;
			this.pList_SavedSpotPrizes.Clear();
			this.pList_CurrentSpotPrizes.Clear();
		}

		/// <summary>
		/// Re-prices and rebuilds the current spot only when both prize lists are non-empty and the
		/// same size, which holds right after a multi-entry spot has been priced.
		/// </summary>
		public void CheatGetNewPrizeList(ButtonEvent e)
		{
			if (this.pList_CurrentSpotPrizes.Size() == this.pList_SavedSpotPrizes.Size() && this.pList_CurrentSpotPrizes.Size() > 0)
			{
				this.CheatPurgePreviousPrizes();
				this.InitBoardSpot();
			}
		}

		public void CheatShowCurrentPrizeList(ButtonEvent e)
		{
		}

		/// <summary>
		/// Joins one short label per current prize with commas; with no prizes it returns a fixed
		/// placeholder.
		/// </summary>
		public string GetCheatCurrentPrizeListString()
		{
			string prizeListText = string.Empty;
			int i = 0;
			if (this.pList_CurrentSpotPrizes.Size() > 0)
			{
				i = 0;
				while (i < this.pList_CurrentSpotPrizes.Size())
				{
					prizeListText += this.GetCheatTextForPrize(this.pList_CurrentSpotPrizes.At(i));
					if (i != this.pList_CurrentSpotPrizes.Size() - 1)
					{
						prizeListText += ", ";
					}
					i++;
				}
			}
			else
			{
				prizeListText = "ATB Prizes Display Here";
			}
			return prizeListText;
		}

		/// <summary>
		/// Labels a {value, code} prize. For example, {3,-2} gives "3x", {50,0} with a total
		/// multiplier of 2 gives "100c", {5,-3} gives a credit label with "+", and -1 gives "ALL".
		/// Move prizes coded -4 name their target kind, and anything else gives an empty string.
		/// </summary>
		private string GetCheatTextForPrize(int[] iPrizeValueArray)
		{
			int iPrizeType = iPrizeValueArray[1];
			int iPrizeValue = iPrizeValueArray[0];
			if (iPrizeType == -2)
			{
				return iPrizeValue.ToString() + "x";
			}
			if (iPrizeType == 0)
			{
				return (iPrizeValue * this.iTotalMultiplier).ToString() + "c";
			}
			if (iPrizeType == -3)
			{
				return (iPrizeValue * this.iTotalMultiplier).ToString() + "c+";
			}
			if (iPrizeType == -1)
			{
				return "ALL";
			}
			if (iPrizeType == -4)
			{
				if (iPrizeValue == 1)
				{
					return "Board";
				}
				if (iPrizeValue == 0)
				{
					return "Util";
				}
				if (iPrizeValue == 2)
				{
					return "Rail";
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Called from state 7 with lTotalWinAmount once the outro has played; it must be assigned
		/// before the round can reach that state.
		/// </summary>
		public EpicMonopolyAroundTheBoard.OutroFunctionForSlotGame exitEventHandler;

		private HydraPickemBonus pb_Pickem;

		private IPickemBonusMediaController mc_Pickem;

		private EpicMonopolyAssetMap assetMap_Base;

		private EpicMonopolyMathModel mathModelEpic;

		/// <summary>
		/// Number of board squares; every spot value wraps modulo this.
		/// </summary>
		private int iBoardMaxSpot = 40;

		/// <summary>
		/// Board state: 0 intro done, 1 waiting for a roll, 3 landed, 4 spot sequence running, 5
		/// spot finished, 7 ending.
		/// </summary>
		private int iBoardState;

		/// <summary>
		/// Absolute spot from 0 to 39, except during a walk, where it can reach 40 at the last
		/// corner before wrapping.
		/// </summary>
		private int iBoardSpot;

		/// <summary>
		/// Location type of iBoardSpot: positive for property spots, zero or negative for special
		/// spots.
		/// </summary>
		private int iBoardSpotType;

		private int iBoardSpotDupes;

		private int iBoardSpotTypeDupes;

		private int iRollsRemaining;

		/// <summary>
		/// Quarter turns of the board from 0 to 3; the walk uses spot minus this × 10 for local
		/// positions and highlights.
		/// </summary>
		private int iCurRotation;

		private int iTotalMultiplier;

		/// <summary>
		/// Target spot of a pending forced move, or -1 for none.
		/// </summary>
		private int iSpecialMoveToBoardSpot = -1;

		/// <summary>
		/// Jail sequence step from 1 to 5, advanced only by UpdateGoToJail.
		/// </summary>
		private int iGoToJailState;

		private long m_iBetPerLine;

		/// <summary>
		/// The winning pick-list entry as {value, code}; other members read index 1 for the code.
		/// </summary>
		private int[] iWinningPrizeArray;

		private long lCurrentSpotWinAmount;

		private int[] iWinningPrizeArrayDupes;

		private long lCurrentSpotWinAmountDupes;

		/// <summary>
		/// Sum of every priced spot win this round, including passing-Go awards; reset in
		/// AllAroundTheBoardLoaded.
		/// </summary>
		private long lTotalWinAmount;

		private HydraSlotCelebrations pSlotCelebrations;

		private PhantomSprite pSprite_BasePlate;

		/// <summary>
		/// Set at the end of AllAroundTheBoardLoaded and not read within this class.
		/// </summary>
		public bool bAroundTheBoardCanRender;

		/// <summary>
		/// True while an award card is in progress; it switches the dim box draw order and makes
		/// UpdateBonusLoop call UpdateSpecialAwards.
		/// </summary>
		public bool bDoingSpecialAward;

		private bool bCheatingRoll;

		/// <summary>
		/// True from the moment a walk passes spot 0 until that Go award finishes; it changes how
		/// pricing, the award voice-over and award completion behave.
		/// </summary>
		private bool bPassedGo;

		/// <summary>
		/// Next submitted roll; -1 in the first slot means nothing has been submitted.
		/// </summary>
		private int[] iCheatedRoll = new int[]
		{
			-1,
			-1
		};

		/// <summary>
		/// Never drawn; its action queue is the wait that gates UpdateBonusLoop.
		/// </summary>
		private PhantomSprite pSprite_BonusTimer = new PhantomSprite();

		private PhantomSprite pSprite_BlackBox;

		private PhantomSprite pSprite_BigBoard = new PhantomSprite();

		private PhantomSprite pSprite_MrMonopoly = new PhantomSprite();

		private PhantomSprite pSprite_SpinTime = new PhantomSprite();

		/// <summary>
		/// One highlight per local position 0 to 10 on the visible side.
		/// </summary>
		private PhantomSprite[] pSprites_SpaceHighlights = new PhantomSprite[11];

		private PhantomSprite[] pSprites_LeftDice = new PhantomSprite[6];

		private PhantomSprite[] pSprites_RightDice = new PhantomSprite[6];

		private PhantomSprite[] pSprites_DiceBacks = new PhantomSprite[2];

		private PhantomSprite pSprite_RollsRemainingTexture = new PhantomSprite();

		private PhantomSprite pSprite_RollsRemainingFont = new PhantomSprite();

		private PhantomSprite pSprite_OpeningVideo = new PhantomSprite();

		private PhantomSprite pSprite_FullScreenBlackBox = new PhantomSprite();

		/// <summary>
		/// Never drawn; its queue times the jail steps.
		/// </summary>
		private PhantomSprite pSprite_GoToJailDummyTimer = new PhantomSprite();

		private PhantomSprite pSprite_GoToJailBarsClose = new PhantomSprite();

		private PhantomSprite pSprite_SpecialAwardComp = new PhantomSprite();

		private PhantomSprite pSprite_CreditsCountFont = new PhantomSprite();

		private PhantomSprite pSprite_FreeParkingCreditsPlusRoll = new PhantomSprite();

		private PhantomSprite pSprite_FreeParkingCredits = new PhantomSprite();

		private PhantomSprite pSprite_JustVisiting = new PhantomSprite();

		private PhantomSprite pSprite_TaxRefund = new PhantomSprite();

		private PhantomSprite pSprite_Go = new PhantomSprite();

		private PhantomSprite pSprite_ElectricCompanyIntro = new PhantomSprite();

		private PhantomSprite pSprite_ElectricCompanyEnd = new PhantomSprite();

		private PhantomSprite pSprite_WheelAnimIntro = new PhantomSprite();

		private PhantomSprite pSprite_DogRunIntro = new PhantomSprite();

		private PhantomSprite pSprite_DogFlipIntro = new PhantomSprite();

		private PhantomSprite pSprite_LightBulbIntro = new PhantomSprite();

		private PhantomSprite pSprite_WheelAnimEnd = new PhantomSprite();

		private PhantomSprite pSprite_DogRunEnd = new PhantomSprite();

		private PhantomSprite pSprite_DogFlipEnd = new PhantomSprite();

		private PhantomSprite pSprite_LightBulbEnd = new PhantomSprite();

		private PhantomSprite pSprite_ElectricFont = new PhantomSprite();

		private PhantomSprite pSprite_ElectricBG = new PhantomSprite();

		private bool _bShowAsCash;

		private HydraPhantomButtonPalette pPalette_RRPickemButtons = new HydraPhantomButtonPalette();

		private HydraPhantomButtonPalette pPalette_WWPickemButtons = new HydraPhantomButtonPalette();

		private HydraPhantomButtonPalette pPalette_CCPickemButtons = new HydraPhantomButtonPalette();

		private PhantomArrayList<int[]> pList_CurrentSpotPrizes = new PhantomArrayList<int[]>();

		private PhantomArrayList<int[]> pList_SavedSpotPrizes = new PhantomArrayList<int[]>();

		private PhantomArrayList<int[]> pList_CurrentSpotPrizesDupes = new PhantomArrayList<int[]>();

		private PhantomArrayList<int[]> pList_SavedSpotPrizesDupes = new PhantomArrayList<int[]>();

		private HydraPhantomButtonPalette pPalette_PPButtons = new HydraPhantomButtonPalette();

		/// <summary>
		/// Screen midpoint, used as the start point for the board and for full-screen sprites.
		/// </summary>
		private PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);

		/// <summary>
		/// When true, sprite creation, drawing and most animation are skipped while rolls, pricing
		/// and state changes still run.
		/// </summary>
		private bool bInstaSpinsEnabled;

		/// <summary>
		/// Signature of the end-of-round callback, which receives the total win.
		/// </summary>
		public delegate void OutroFunctionForSlotGame(long lTotalWin);
	}
}
