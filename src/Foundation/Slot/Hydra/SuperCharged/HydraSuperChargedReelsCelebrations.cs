/*
 * Drives the win celebrations for one reels game. It picks a countup length and a matching bangup
 * sound from how many total bets a win is worth, and plays a stinger when the countup is cut
 * short. It schedules timed fades, moves and animations that turn the normal win meter into a
 * big-win meter and escalate through celebration levels 2 to 4. It loops light beams and meter
 * glow through timer sprites polled in Update. It also runs three extra credit accumulators,
 * called mini sets, alongside the main one. Their amounts are stored by SetWinAmountForMiniSetID,
 * counted up in AddToAccumulator and cleared when free spins end. GetCountupDuration must run
 * before HandleMainAreaTextures, because it stores the duration from which the level hold times
 * are derived.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.SuperCharged
{
    public class HydraSuperChargedReelsCelebrations : HydraSlotCelebrations
    {
        //Sounds
        protected PhantomSample[] pSample_Bangups = new PhantomSample[21];
        /// <summary>
        /// Stingers use the same iBangupIndex - 1 slot as the bangup they replace in
        /// StopCreditCounterLoop.
        /// </summary>
        protected PhantomSample[] pSample_Stingers = new PhantomSample[21];
        protected PhantomSample pSample_BigWin, pSample_SuperBigWin, pSample_MegaBigWin;
        protected PhantomSample pSample_Bells;
        protected PhantomSprite pSprite_WinMeterBackground = null, pSprite_ScreenFader = null, pSprite_BigWinMeterBackground = null, pSprite_BigWinCountupText = null, pSprite_BeamCycleTimer = null, pSprite_GlowCycleTimer = null;
        protected PhantomSprite[] pSprite_WinMeterGlow = null, pSprite_LightBeams = null;
        protected PhantomSprite[] pSprite_MiniSet_WinAmount = null;
        protected PhantomSprite pSprite_WinMeterFlash = null;
        /// <summary>
        /// Index 0 holds the scale of the normal meter and index 1 the scale of the big-win meter.
        /// InitBigWinMeterGlowAndFlash sets both arrays.
        /// </summary>
        protected float[] fWinMeterFlashScales = new float[2];
        protected float[] fWinMeterGlowScales = new float[2];
        /// <summary>
        /// Bangup index from 1 to 20, chosen by GetCountupDuration. A value of 0 means none has
        /// been chosen since the last spin started, and the sound and stop logic then do nothing.
        /// </summary>
        protected int iBangupIndex = 0;
        /// <summary>
        /// fScreenFadeTarget stays 0 unless InitBigWinFaderSprite runs, so the level-4 fader fade
        /// has no visible effect without it. fBigWinPauseBeforeElevatingTime copies the last main
        /// countup duration and is the base for the level hold times.
        /// </summary>
        protected float fScreenFadeTarget = 0.0f, fWinMeterTextScale, fBigWinPauseBeforeElevatingTime;
        /// <summary>
        /// bUseWinMeter defaults to true, and in that state Update, the draw methods and
        /// StopMainAreaCelebrations index into pSprite_WinMeterGlow.
        /// </summary>
        protected bool bUseWinMeter = true, bUseFullAnimations, bDoesBangupSyncWithFreeSpinMusic;
        /// <summary>
        /// While these flags are set, Update restarts the beam and glow cycles each time their
        /// timer sprite empties. Clearing a flag ends the loop after the current cycle.
        /// </summary>
        protected bool bCyclingBeams, bCyclingGlow;
        protected PhantomRect pRect_BigWinMeterPosition, pRect_BigWinTextPosition, pRect_ParticleClipRect;
        /// <summary>
        /// Nine countup rects, one per celebration level written by AddMainAreaCelebrationCountup.
        /// There are two glow positions and two flash positions: normal at index 0 and large at
        /// index 1.
        /// </summary>
        protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9], pRects_WinMeterGlowPositions = new PhantomRect[2], pRects_WinMeterFlashPositions = new PhantomRect[2];
        protected bool bCountupFreeSpinsInstantly = false;
        /// <summary>
        /// One-shot flag. The next call to either duration method returns 0 and clears it.
        /// </summary>
        protected bool bShouldNextCountupBeInstant = false;
        /// <summary>
        /// Set while a free-spin offset countup is running on the main accumulator.
        /// HandleFreeSpinsStarted and StopSpoofFreeSpinOffsetCountup check it.
        /// </summary>
        protected bool bIsSpoofingFreeSpinOffsetCountup = false;
        /// <summary>
        /// There are three accumulators, one per mini set. Each writes to the matching
        /// pSprite_MiniSet_WinAmount sprite, and each pending amount is kept in
        /// iWinAmountForMiniSet at the same index.
        /// </summary>
        protected CreditAccumulator[] pCreditAccumulatorForMiniSets;
        protected long[] iWinAmountForMiniSet;

        /// <summary>
        /// countupFreeSpinsInstantly makes the countup that follows the end of free spins take zero
        /// time, through bShouldNextCountupBeInstant.
        /// </summary>
        public HydraSuperChargedReelsCelebrations(bool showingCash, bool countupFreeSpinsInstantly) : base(showingCash)
        {
            bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
            bIsSpoofingFreeSpinOffsetCountup = false;
        }

        /// <summary>
        /// No celebration level uses a looping counter sound here. The bangup and stinger samples
        /// handle the audio instead.
        /// </summary>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return false; 
        }

        protected override void InitVariables()
        {
            base.InitVariables();
            // Placeholder rects keep each slot non-null until AddMainAreaCelebrationCountup
            // supplies the real position for a level.
            for (int iRow = 0; iRow < 9; iRow++)
            {
                pRects_CelebrationCountupRects[iRow] = new PhantomRect(1.0f, 1.0f, 1.0f, 1.0f);
            }
            // Update calls both timer sprites on every frame, so they are created here rather than
            // left null.
            pSprite_BeamCycleTimer = new PhantomSprite();
            pSprite_GlowCycleTimer = new PhantomSprite();
            pRect_ParticleClipRect = new PhantomRect(1, 1, 0.5f, 0.5f);
            // The mini-set count is fixed at three. Update, UpdateWinAmount, DrawMiniSetWinAmounts
            // and the reset and award loops all iterate these arrays, so they must exist before
            // any of those methods run.
            pSprite_MiniSet_WinAmount = new PhantomSprite[3];
            pSprite_MiniSet_WinAmount[0] = new PhantomSprite();
            pSprite_MiniSet_WinAmount[1] = new PhantomSprite();
            pSprite_MiniSet_WinAmount[2] = new PhantomSprite();

            pCreditAccumulatorForMiniSets = new CreditAccumulator[3];
            // Each accumulator is built around the sprite at the same index. SetMiniSetWinFont
            // therefore rebuilds that sprite in place instead of replacing it, so the link stays
            // intact.
            pCreditAccumulatorForMiniSets[0] = new CreditAccumulator(pSprite_MiniSet_WinAmount[0]);
            pCreditAccumulatorForMiniSets[1] = new CreditAccumulator(pSprite_MiniSet_WinAmount[1]);
            pCreditAccumulatorForMiniSets[2] = new CreditAccumulator(pSprite_MiniSet_WinAmount[2]);
            iWinAmountForMiniSet = new long[3];
            iWinAmountForMiniSet[0] = 0;
            iWinAmountForMiniSet[1] = 0;
            iWinAmountForMiniSet[2] = 0;
        }

        protected override void InitThresholdLevels()
        {
            // Only threshold indexes 1 to 6 are set here. Level 6 is set far above any of the bet
            // ratios used by the bangup ladder.
            fThresholds[1] = 12.5f;   
            fThresholds[2] = 30;
            fThresholds[3] = 75;
            fThresholds[4] = 150;
            fThresholds[5] = 300;
            fThresholds[6] = 1e26f;
        }

        public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
        {
            base.InitCelebrationCountupFont(pCountupFont, pRect);
        }

        /// <summary>
        /// Returns the bangup chosen by the last GetCountupDuration call and ignores the level
        /// argument. It returns null before any countup this spin (index 0) or when that slot has
        /// no sample.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if (iBangupIndex > 0)
            {
                if (pSample_Bangups[iBangupIndex - 1] != null)
                {
                    return pSample_Bangups[iBangupIndex - 1];
                }
            }
            return null;
        }
        public virtual void SetBangups(PhantomSample[] pBangUps)
        {
            // The array is replaced as a whole, so it needs at least 20 entries for bangup indexes
            // up to 20. StopCreditCounterLoop indexes it without a length check.
            pSample_Bangups = pBangUps;
        }
        public virtual void SetStingers(PhantomSample[] pStingers)
        {
            pSample_Stingers = pStingers;
        }

        public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
        {
            // A null argument keeps the sample already stored, so callers can update one big-win
            // sound at a time.
            if (pBigWin != null)
            {
                pSample_BigWin = pBigWin;
            }
            if (pSuperBigWin != null)
            {
                pSample_SuperBigWin = pSuperBigWin;
            }
            if (pMegaBigWin != null)
            {
                pSample_MegaBigWin = pMegaBigWin;
            }
        }

        /// <summary>
        /// Computes a mini set's countup length with the same bet-ratio ladder as
        /// GetCountupDuration. The index is local, so it leaves iBangupIndex and the stored big-win
        /// pause untouched. It still lowers the free-spin music and consumes the shared instant
        /// flag.
        /// </summary>
        protected virtual float GetMiniSetCountupDuration(long betAmount, long totalWinAmount)
        {
            //this handles the free spins music
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
            {
                pSample_FreeSpinsMusic.SetVolume(1);
            }

            // Integer division truncates toward zero, so 349 won on a total bet of 100 counts as 3
            // bets. A total bet of zero throws a DivideByZeroException.
            long iNumberOfBetsWon = totalWinAmount / GetTotalBetAmount();

            float fCountUpDuration = 0.0f;

            // This flag is shared with GetCountupDuration, so whichever duration method runs first
            // after free spins end gets the zero-length countup.
            if(bShouldNextCountupBeInstant)
            {
                bShouldNextCountupBeInstant = false;
                return 0.0f;
            }

            int iBangUpIndex;
            // Thresholds are strict greater-than comparisons. For example, 25 bets fails the > 30
            // test and passes > 20, giving index 12. Any ratio of 3 or less, including a zero win,
            // falls through to index 1.
            if (iNumberOfBetsWon > 300)
            {
                iBangUpIndex = 20;
            }
            else
            if (iNumberOfBetsWon > 200)
            {
                iBangUpIndex = 19;
            }
            else
            if (iNumberOfBetsWon > 150)
            {
                iBangUpIndex = 18;
            }
            else
            if (iNumberOfBetsWon > 100)
            {
                iBangUpIndex = 17;
            }
            else
            if (iNumberOfBetsWon > 75)
            {
                iBangUpIndex = 16;
            }
            else
            if (iNumberOfBetsWon > 50)
            {
                iBangUpIndex = 15;
            }
            else
            if (iNumberOfBetsWon > 40)
            {
                iBangUpIndex = 14;
            }
            else
            if (iNumberOfBetsWon > 30)
            {
                iBangUpIndex = 13;
            }
            else
            if (iNumberOfBetsWon > 20)
            {
                iBangUpIndex = 12;
            }
            else
            if (iNumberOfBetsWon > 15)
            {
                iBangUpIndex = 11;
            }
            else
            if (iNumberOfBetsWon > 12)
            {
                iBangUpIndex = 10;
            }
            else
            if (iNumberOfBetsWon > 10)
            {
                iBangUpIndex = 9;
            }
            else
            if (iNumberOfBetsWon > 9)
            {
                iBangUpIndex = 8;
            }
            else
            if (iNumberOfBetsWon > 8)
            {
                iBangUpIndex = 7;
            }
            else
            if (iNumberOfBetsWon > 7)
            {
                iBangUpIndex = 6;
            }
            else
            if (iNumberOfBetsWon > 6)
            {
                iBangUpIndex = 5;
            }
            else
            if (iNumberOfBetsWon > 5)
            {
                iBangUpIndex = 4;
            }
            else
            if (iNumberOfBetsWon > 4)
            {
                iBangUpIndex = 3;
            }
            else
            if (iNumberOfBetsWon > 3)
            {
                iBangUpIndex = 2;
            }
            else
            {
                iBangUpIndex = 1;
            }

            // Index 0 and any unmatched value share the index-1 duration. The durations rise with
            // the index, from 1332 to 55728.
            switch (iBangUpIndex)
            {
                case 0:
                default:
                    {
                        fCountUpDuration = 1332;
                        break;
                    }
                case 1:
                    {
                        fCountUpDuration = 1332;
                        break;
                    }
                case 2:
                {
                    fCountUpDuration = 2554;
                    break;
                }
                case 3:
                {
                    fCountUpDuration = 3192;
                    break;
                }
                case 4:
                {
                    fCountUpDuration = 4396;
                    break;
                }
                case 5:
                {
                    fCountUpDuration = 4933;
                    break;
                }
                case 6:
                {
                    fCountUpDuration = 5604;
                    break;
                }
                case 7:
                {
                    fCountUpDuration = 6542;
                    break;
                }
                case 8:
                    {
                        fCountUpDuration = 7611;
                        break;
                    }
                case 9:
                    {
                        fCountUpDuration = 8954;
                        break;
                    }
                case 10:
                    {
                        fCountUpDuration = 9754;
                        break;
                    }
                case 11:
                    {
                        fCountUpDuration = 11569;
                        break;
                    }
                case 12:
                    {
                        fCountUpDuration = 14407;
                        break;
                    }
                case 13:
                    {
                        fCountUpDuration = 16301;
                        break;
                    }
                case 14:
                    {
                        fCountUpDuration = 18683;
                        break;
                    }
                case 15:
                    {
                        fCountUpDuration = 28510;
                        break;
                    }
                case 16:
                    {
                        fCountUpDuration = 30716;
                        break;
                    }
                case 17:
                    {
                        fCountUpDuration = 39409;
                        break;
                    }
                case 18:
                    {
                        fCountUpDuration = 41182;
                        break;
                    }
                case 19:
                    {
                        fCountUpDuration = 46182;
                        break;
                    }
                case 20:
                    {
                        fCountUpDuration = 55728;
                        break;
                    }
            }

            return fCountUpDuration;
        }

        /// <summary>
        /// Picks the countup length for the main win. It stores the chosen bangup index for the
        /// sound and stop logic, and stores the duration for HandleMainAreaTextures. Calling it for
        /// any other purpose, as GetSpoofFreeSpinOffsetCountupDuration does, overwrites that state.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            //this handles the free spins music
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
            {
                // The music volume drops before the instant check, so a zero-length countup still
                // leaves the music at 1 until StopCreditCounterLoop sets it back to 100.
                pSample_FreeSpinsMusic.SetVolume(1);
            }

            // A total bet of zero throws here. Truncation means a ratio such as 4.9 bets counts as
            // 4.
            long iNumberOfBetsWon = totalWinAmount / GetTotalBetAmount();

            float fCountUpDuration = 0.0f;

            // When the countup is instant, iBangupIndex and fBigWinPauseBeforeElevatingTime keep
            // their previous values.
            if(bShouldNextCountupBeInstant)
            {
                bShouldNextCountupBeInstant = false;
                return 0.0f;
            }

            // Worked example: a win of 2500 on a total bet of 100 gives 25 bets, which selects
            // index 12 and a duration of 14407. A win of 31000 gives 310 bets, which passes > 300
            // and selects index 20 and 55728.
            if (iNumberOfBetsWon > 300)
            {
                iBangupIndex = 20;
            }
            else
            if (iNumberOfBetsWon > 200)
            {
                iBangupIndex = 19;
            }
            else
            if (iNumberOfBetsWon > 150)
            {
                iBangupIndex = 18;
            }
            else
            if (iNumberOfBetsWon > 100)
            {
                iBangupIndex = 17;
            }
            else
            if (iNumberOfBetsWon > 75)
            {
                iBangupIndex = 16;
            }
            else
            if (iNumberOfBetsWon > 50)
            {
                iBangupIndex = 15;
            }
            else
            if (iNumberOfBetsWon > 40)
            {
                iBangupIndex = 14;
            }
            else
            if (iNumberOfBetsWon > 30)
            {
                iBangupIndex = 13;
            }
            else
            if (iNumberOfBetsWon > 20)
            {
                iBangupIndex = 12;
            }
            else
            if (iNumberOfBetsWon > 15)
            {
                iBangupIndex = 11;
            }
            else
            if (iNumberOfBetsWon > 12)
            {
                iBangupIndex = 10;
            }
            else
            if (iNumberOfBetsWon > 10)
            {
                iBangupIndex = 9;
            }
            else
            if (iNumberOfBetsWon > 9)
            {
                iBangupIndex = 8;
            }
            else
            if (iNumberOfBetsWon > 8)
            {
                iBangupIndex = 7;
            }
            else
            if (iNumberOfBetsWon > 7)
            {
                iBangupIndex = 6;
            }
            else
            if (iNumberOfBetsWon > 6)
            {
                iBangupIndex = 5;
            }
            else
            if (iNumberOfBetsWon > 5)
            {
                iBangupIndex = 4;
            }
            else
            if (iNumberOfBetsWon > 4)
            {
                iBangupIndex = 3;
            }
            else
            if (iNumberOfBetsWon > 3)
            {
                iBangupIndex = 2;
            }
            else
            {
                iBangupIndex = 1;
            }

            switch (iBangupIndex)
            {
                case 0:
                default:
                    {
                        fCountUpDuration = 1332;
                        break;
                    }
                case 1:
                    {
                        fCountUpDuration = 1332;
                        break;
                    }
                case 2:
                    {
                        fCountUpDuration = 2554;
                        break;
                    }
                case 3:
                    {
                        fCountUpDuration = 3192;
                        break;
                    }
                case 4:
                    {
                        fCountUpDuration = 4396;
                        break;
                    }
                case 5:
                    {
                        fCountUpDuration = 4933;
                        break;
                    }
                case 6:
                    {
                        fCountUpDuration = 5604;
                        break;
                    }
                case 7:
                    {
                        fCountUpDuration = 6542;
                        break;
                    }
                case 8:
                    {
                        fCountUpDuration = 7611;
                        break;
                    }
                case 9:
                    {
                        fCountUpDuration = 8954;
                        break;
                    }
                case 10:
                    {
                        fCountUpDuration = 9754;
                        break;
                    }
                case 11:
                    {
                        fCountUpDuration = 11569;
                        break;
                    }
                case 12:
                    {
                        fCountUpDuration = 14407;
                        break;
                    }
                case 13:
                    {
                        fCountUpDuration = 16301;
                        break;
                    }
                case 14:
                    {
                        fCountUpDuration = 18683;
                        break;
                    }
                case 15:
                    {
                        fCountUpDuration = 28510;
                        break;
                    }
                case 16:
                    {
                        fCountUpDuration = 30716;
                        break;
                    }
                case 17:
                    {
                        fCountUpDuration = 39409;
                        break;
                    }
                case 18:
                    {
                        fCountUpDuration = 41182;
                        break;
                    }
                case 19:
                    {
                        fCountUpDuration = 46182;
                        break;
                    }
                case 20:
                    {
                        fCountUpDuration = 55728;
                        break;
                    }
            }

            // The same value becomes both the big-win pause that GetCelebrationLevelHoldTime
            // divides up and the current countup duration held by the base class.
            fBigWinPauseBeforeElevatingTime = fCountUpDuration;
            fCurrentCountUpDuration = fBigWinPauseBeforeElevatingTime;

            return fCurrentCountUpDuration;
        }

        /// <summary>
        /// Ends the countup. If the chosen bangup is still sounding, it stops it and plays the
        /// stinger in the same slot in its place. It then restores the free-spin music volume that
        /// the duration methods lowered to 1.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            if (iBangupIndex > 0)
            {
                // For index 1, the bangup is replaced only if its position is 1100 ms or less.
                // Past that point it is left to finish on its own and no stinger plays.
                if (iBangupIndex < 2)
                {
                    if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying() && pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() <= 1100)
                    {
                        pSample_Bangups[iBangupIndex - 1].Stop();
                        if (pSample_Stingers[iBangupIndex - 1] != null)
                        {
                            pSample_Stingers[iBangupIndex - 1].Play();
                        }
                    }
                }
                else
                {
                    // For indexes 2 and up, a playing bangup is always cut off and followed by its
                    // stinger, however far it has played.
                    if (pSample_Bangups[iBangupIndex - 1] != null)
                    {
                        if (pSample_Bangups[iBangupIndex - 1].IsPlaying())
                        {
                            pSample_Bangups[iBangupIndex - 1].Stop();
                            if (pSample_Stingers[iBangupIndex - 1] != null)
                            {
                                pSample_Stingers[iBangupIndex - 1].Play();
                            }
                        }
                        else
                        {
                            // If the bangup has already finished, any actions still queued on the
                            // base timer sprite are cleared instead.
                            if (!pSprite_Timer.ActionsComplete())
                            {
                                pSprite_Timer.ClearActionsQueue();
                            }
                        }
                    }
                }
            }
            // The volume returns to 100 here whether or not a bangup was playing.
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
            {
                pSample_FreeSpinsMusic.SetVolume(100);
            }
        }
        /// <summary>
        /// The parameter shadows the field of the same name, so the music check uses the caller's
        /// value. The base always receives false from GetDoesBangupSyncWithFreeSpinMusic, whatever
        /// was passed in.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
            {
                pSample_FreeSpinsMusic.SetVolume(1);
            }
            base.PlayPayingOutSound(GetDoesBangupSyncWithFreeSpinMusic());
        }

        /// <summary>
        /// Left empty, so the base class adds no main-area particles for this game.
        /// </summary>
        protected override void HandleMainAreaParticles()
        {
        }
        /// <summary>
        /// Queues the whole celebration timeline at once, starting from the current time. Each
        /// level adds a hold derived from the last countup duration. Example with a duration of
        /// 14407 and level 4: the hold is 2401.17. The meter swap then starts at 2401, the meter
        /// grows at 3401 and the big-win text appears at 4201. The level-3 animation starts at
        /// 5602, and level 4 follows at 8003.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fFadeTime = 400;

            // This is the value stored by the most recent GetCountupDuration call, so that call
            // must come first or the holds will use a stale duration.
            float fBaseHoldTime = fBigWinPauseBeforeElevatingTime;
            float fBigWinHoldTime = GetCelebrationLevelHoldTime(fBaseHoldTime);

            if (iCurrentCelebrationLevel >= 1)
            {
                if (pSprite_WinMeterGlow != null && bUseWinMeter)
                {
                    CycleBigWinGlow(fTime);
                }
                // Level 1 gets no hold, so its glow cycle starts at once. Higher levels wait one
                // hold before the meter transition begins.
                fTime += iCurrentCelebrationLevel >= 2 ? fBigWinHoldTime : 0;
                if (iCurrentCelebrationLevel >= 2)
                {
                    if (pSprite_WinMeterFlash != null && pSprite_WinMeterBackground != null && pSprite_WinAmount != null)
                    {
                        if (bUseWinMeter)
                        {
                            //do the transition between normal win meter and big win meter
                            pSprite_WinMeterFlash.QueueFade(fTime, 0, 1, fFadeTime);
                            // The flash fades in over 400 ms while the normal win amount and meter
                            // background fade out underneath it.
                            pSprite_WinAmountControl.QueueFade(fTime, 1, 0, fFadeTime);
                            pSprite_WinMeterBackground.QueueFade(fTime, 1, 0, fFadeTime);
                            // A 1000 ms pause between the crossfade and the growth of the flash
                            // and glow.
                            fTime += 1000;
                            // The flash and every glow sprite move from the normal rect to the
                            // large rect, and scale up to their large values, over 800 ms.
                            pSprite_WinMeterFlash.QueueMove(fTime, pRects_WinMeterFlashPositions[0].Center(), pRects_WinMeterFlashPositions[1].Center(), fFadeTime * 2);
                            for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                            {
                                pSprite_WinMeterGlow[i].QueueMove(fTime, pRects_WinMeterGlowPositions[0].Center(), pRects_WinMeterGlowPositions[1].Center(), fFadeTime * 2);
                                pSprite_WinMeterGlow[i].QueueScale(fTime, pSprite_WinMeterGlow[i].GetScale(), fWinMeterGlowScales[1], fFadeTime * 2);
                            }
                            pSprite_WinMeterFlash.QueueScale(fTime, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[1], fFadeTime * 2);
                            // Once the growth ends, the flash fades out and reveals the big-win
                            // background and countup text.
                            fTime += fFadeTime * 2;
                            pSprite_WinMeterFlash.QueueFade(fTime, 1, 0, fFadeTime);
                            pSprite_BigWinCountupText.QueueFade(fTime, 0, 1, fFadeTime);
                            pSprite_BigWinMeterBackground.QueueFade(fTime, 0, 1, fFadeTime);
                        }
                        else
                        {
                            // The same 1800 ms is added even when the meter transition is skipped,
                            // so the later levels start at the same times either way.
                            fTime += 1000;
                            fTime += fFadeTime * 2;
                        }
                    }
                    else
                    {
                        fTime += 1000;
                        fTime += fFadeTime * 2;
                    }
                    // The hold minus 1000 ms is added, which offsets part of the 1000 ms pause
                    // already taken during the transition.
                    fTime += iCurrentCelebrationLevel >= 3 ? fBigWinHoldTime - 1000 : 0;

                    if (iCurrentCelebrationLevel >= 3)
                    {
                        if (pMainAreaAward_Sprite[3] != null)
                        {
                            pMainAreaAward_Sprite[3].QueueStartAnimation(fTime);
                        }
                        // Level 4 waits one more hold, then stops the level-3 animation in the
                        // same step as it starts level 4.
                        fTime += iCurrentCelebrationLevel >= 4 ? fBigWinHoldTime : 0;

                        if (iCurrentCelebrationLevel >= 4)
                        {
                            if (pMainAreaAward_Sprite[3] != null)
                            {
                                pMainAreaAward_Sprite[3].QueueStopAnimation(fTime);
                            }
                            if (pMainAreaAward_Sprite[4] != null)
                            {
                                pMainAreaAward_Sprite[4].QueueStartAnimation(fTime);
                            }
                            // The fader fades to fScreenFadeTarget, which stays 0 unless
                            // InitBigWinFaderSprite has run. CycleLightBeams then starts the
                            // repeating beam loop.
                            pSprite_ScreenFader.QueueFade(fTime, 0, fScreenFadeTarget, fFadeTime);
                            CycleLightBeams(fTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tears the celebration down in two steps. First it instantly hides the beams, glow,
        /// big-win meter and fader and stops the award animations. Then, 200 ms later, it instantly
        /// returns the normal meter to full opacity and puts the flash and glow back at their
        /// normal positions and scales.
        /// </summary>
        protected override void StopMainAreaCelebrations()
        {
            float fFadeTimeNow = PhantomUtil.PhantomGetTimeMS();
            float fFadeTime = 200;
            // Clearing these flags stops Update from starting new beam and glow cycles once the
            // current timers run out.
            bCyclingBeams = false;
            bCyclingGlow = false;

            // The glow sprites are indexed by beam position. With the win meter on, the glow array
            // must therefore be at least as long as the beam array.
            for (int i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i].ClearActionsQueue();
                // Zero-duration fades from the current level to 0 hide each sprite at once without
                // waiting for queued actions.
                pSprite_LightBeams[i].QueueFade(fFadeTimeNow, pSprite_LightBeams[i].GetFadeLevel(), 0, 0);
                if (bUseWinMeter)
                {
                    pSprite_WinMeterGlow[i].ClearActionsQueue();
                    pSprite_WinMeterGlow[i].QueueFade(fFadeTimeNow, pSprite_WinMeterGlow[i].GetFadeLevel(), 0, 0);
                }
            }

            if (bUseWinMeter)
            {
                pSprite_BigWinCountupText.ClearActionsQueue();
                pSprite_BigWinMeterBackground.ClearActionsQueue();
                pSprite_BigWinCountupText.QueueFade(fFadeTimeNow, pSprite_WinAmount.GetFadeLevel(), 0, 0);
                pSprite_BigWinMeterBackground.QueueFade(fFadeTimeNow, pSprite_BigWinMeterBackground.GetFadeLevel(), 0, 0);
            }
            pSprite_ScreenFader.ClearActionsQueue();
            pSprite_ScreenFader.QueueFade(fFadeTimeNow, pSprite_ScreenFader.GetFadeLevel(), 0, 0);

            if (pMainAreaAward_Sprite[3] != null)
            {
                pMainAreaAward_Sprite[3].ClearActionsQueue();
                pMainAreaAward_Sprite[3].QueueStopAnimation(fFadeTimeNow);
            }
            if (pMainAreaAward_Sprite[4] != null)
            {
                pMainAreaAward_Sprite[4].ClearActionsQueue();
                pMainAreaAward_Sprite[4].QueueStopAnimation(fFadeTimeNow);
            }

            // The 200 ms delay leaves the meter reset hidden behind the instant fade-outs that
            // come before it.
            fFadeTimeNow += fFadeTime;

            if (bUseWinMeter)
            {
                pSprite_WinAmountControl.ClearActionsQueue();//will have many queued for countups, resets
                // This restores the win amount that the level-2 transition faded out.
                pSprite_WinAmountControl.QueueFade(fFadeTimeNow, pSprite_WinAmount.GetFadeLevel(), 1, 0);

                pSprite_WinMeterFlash.ClearActionsQueue();
                pSprite_WinMeterFlash.QueueFade(fFadeTimeNow, 1, 0, 0);
                // Zero-duration moves and scales snap the flash and glow back to their normal
                // rects and scales, ready for the next big win.
                pSprite_WinMeterFlash.QueueMove(fFadeTimeNow, pSprite_WinMeterFlash.GetMidPosition(), pRects_WinMeterFlashPositions[0].Center(), 0);
                pSprite_WinMeterFlash.QueueScale(fFadeTimeNow, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[0], 0);
                for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                {
                    pSprite_WinMeterGlow[i].QueueMove(fFadeTimeNow, pRects_WinMeterGlowPositions[1].Center(), pRects_WinMeterGlowPositions[0].Center(), 0);
                    pSprite_WinMeterGlow[i].QueueScale(fFadeTimeNow, pSprite_WinMeterGlow[i].GetScale(), fWinMeterGlowScales[0], 0);
                }

                if (pSprite_WinMeterBackground != null)
                {
                    pSprite_WinMeterBackground.ClearActionsQueue();
                    pSprite_WinMeterBackground.QueueFade(fFadeTimeNow, pSprite_WinMeterBackground.GetFadeLevel(), 1, 0);
                }
            }
        }
        public void SetBigWinsUseAnimations(bool bShouldUseAnims)
        {
            bUseFullAnimations = bShouldUseAnims;
        }
        /// <summary>
        /// Always false, so PlayPayingOutSound never asks the base class to sync the bangup with
        /// free-spin music.
        /// </summary>
        public bool GetDoesBangupSyncWithFreeSpinMusic()
        {
            return false;
        }
        public void AddMainAreaTileMap(PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
        {
            // Replaces any sprite already at this level. celebrationLevel must index within the
            // main-area arrays, which DrawMainAreaCelebrations walks up to index 9.
            pRect_MainAreaTexture[celebrationLevel] = pRect;
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTileMap);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
            // Main-area sprites start hidden. They are faded in later by the celebration timeline.
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0.0f);
        }
        public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect)
        {
            pRect_MainAreaTexture[celebrationLevel] = pRect;
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pAnimTileMap);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0.0f);
        }
        public void AddMainAreaCelebrationCountup(int iCelebrationLevel, PhantomRect pRectPosition)
        {
            pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
        }
        public void AddWinMeterBackgroundTexture(PhantomTexture pBackground, PhantomRect pRect)
        {
            pSprite_WinMeterBackground = new PhantomSprite(pBackground);
            pSprite_WinMeterBackground.SetMidPosition(pRect.Center());
            // The normal meter background starts visible, while the big-win background below
            // starts hidden until the level-2 transition swaps them.
            pSprite_WinMeterBackground.SetFadeLevel(1);
        }
        public void AddBigWinMeterBackgroundTextureAndCountupRect(PhantomTexture pBackground, PhantomRect pRectBigWin, PhantomRect pRectCountup)
        {
            pSprite_BigWinMeterBackground = new PhantomSprite(pBackground);
            pSprite_BigWinMeterBackground.SetMidPosition(pRectBigWin.Center());
            pSprite_BigWinMeterBackground.SetFadeLevel(0.0f);

            // Both rects are only stored here. The big-win text position comes from SetBigWinFont.
            this.pRect_BigWinMeterPosition = pRectBigWin;
            this.pRect_BigWinTextPosition = pRectCountup;
        }
        /// <summary>
        /// Draw order sets the layering. The fader is drawn over the base celebrations, and the
        /// glow is drawn behind the meter backgrounds. Next come both meter backgrounds, then the
        /// big-win text and the normal win amount, with the flash on top so it can hide the swap.
        /// </summary>
        public override void DrawWinMeterCelebrations()
        {
            base.DrawWinMeterCelebrations();
            if (pSprite_ScreenFader != null)
            {
                pSprite_ScreenFader.Draw();
            }

            if (bUseWinMeter)
            {
                for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                {
                    pSprite_WinMeterGlow[i].Draw();
                }

                if (pSprite_WinMeterBackground != null)
                {
                    pSprite_WinMeterBackground.Draw();
                }
                if (pSprite_BigWinMeterBackground != null)
                {
                    pSprite_BigWinMeterBackground.Draw();
                }

                if (pSprite_BigWinCountupText != null)
                {
                    pSprite_BigWinCountupText.Draw();
                }
                if (pSprite_WinAmount != null)
                {
                    pSprite_WinAmount.Draw();
                }
                if (pSprite_WinMeterFlash != null)
                {
                    pSprite_WinMeterFlash.Draw();
                }
            }
        }
        /// <summary>
        /// Advances every sprite's queued actions each frame and restarts the beam and glow loops
        /// when their timer sprite has drained. pSprite_LightBeams is iterated without a null
        /// check, so InitBigWinBeams must have run first.
        /// </summary>
        public override void Update()
        {
            base.Update();
            pSprite_BeamCycleTimer.Update();
            pSprite_GlowCycleTimer.Update();
            if (pSprite_ScreenFader != null)
            {
                pSprite_ScreenFader.Update();
            }
            for (int i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i].Update();
            }

            if (bUseWinMeter)
            {
                for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                {
                    pSprite_WinMeterGlow[i].Update();
                }
                if (pSprite_WinMeterBackground != null)
                {
                    pSprite_WinMeterBackground.Update();
                }
                if (pSprite_BigWinMeterBackground != null)
                {
                    pSprite_BigWinMeterBackground.Update();
                }
                if (pSprite_BigWinCountupText != null)
                {
                    pSprite_BigWinCountupText.Update();
                }
                if (pSprite_WinMeterFlash != null)
                {
                    pSprite_WinMeterFlash.Update();
                }
                // Each glow cycle ends with a dummy action on the timer. When it completes, a new
                // cycle is queued from the current time, so a cycle starts late if a frame is
                // late.
                if (pSprite_GlowCycleTimer.ActionsComplete() && bCyclingGlow)
                {
                    CycleBigWinGlow(PhantomUtil.PhantomGetTimeMS());
                }
            }

            // The beam loop restarts the same way. Because its timer fires 250 ms before the last
            // beam finishes fading, consecutive cycles overlap.
            if (pSprite_BeamCycleTimer.ActionsComplete() && bCyclingBeams)
            {
                CycleLightBeams(PhantomUtil.PhantomGetTimeMS());
            }

            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
            {
                pSprite_MiniSet_WinAmount[i].Update();
            }
        }
        /// <summary>
        /// From level 2 upward, the big-win text is refreshed from the main accumulator's current
        /// value on every call. All mini-set texts are refreshed whatever the level.
        /// </summary>
        protected override void UpdateWinAmount()
        {
            base.UpdateWinAmount();
            if (iCurrentCelebrationLevel >= 2)
            {
                if (pSprite_BigWinCountupText != null)
                {
                    pSprite_BigWinCountupText.SetText(PhantomSlotUtil.GetCreditsString(
                        m_Accumulator_winAmount.GetCurrentValue(),
                        SlotMachineDenominations.PENNY,
                        true,
                        false,
                        m_iBetPerLine < 100,
                        m_iBetPerLine));
                }
            }

            // The formatting flags switch on whether the bet per line is below 100.
            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
	        {
                pSprite_MiniSet_WinAmount[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(pCreditAccumulatorForMiniSets[i].GetCurrentValue(), true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 0, true));
	        }
        }

        public void SetBigWinFont(PhantomFont pFont, PhantomRect pRect)
        {
            // The text starts empty and hidden, and it is fitted to the rect's width.
            // SetBigWinFontScale can later override the 0.95 scale.
            pSprite_BigWinCountupText = new PhantomSprite(string.Empty, pFont);
            pSprite_BigWinCountupText.SetMidPosition(pRect.Center());
            pSprite_BigWinCountupText.SetDrawWithinWidth(pRect.w);
            pSprite_BigWinCountupText.SetFadeLevel(0.0f);
            pSprite_BigWinCountupText.SetScale(0.95f);
        }
        public void SetWinMeterFlashPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
        {
            pRects_WinMeterFlashPositions[0] = pRectNormal;
            pRects_WinMeterFlashPositions[1] = pRectLarge;
        }
        public void SetWinMeterGlowPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
        {
            pRects_WinMeterGlowPositions[0] = pRectNormal;
            pRects_WinMeterGlowPositions[1] = pRectLarge;
        }
        public void InitBigWinFaderSprite(PhantomTexture pTexture)
        {
            pSprite_ScreenFader = new PhantomSprite(pTexture);
            // The fader is centred and scaled by 16. Its opacity stays 0 until level 4 fades it to
            // the 0.75 target set here.
            pSprite_ScreenFader.SetScale(16.0f);
            pSprite_ScreenFader.SetMidPosition(0.5f, 0.5f);
            pSprite_ScreenFader.SetFadeLevel(0);
            fScreenFadeTarget = 0.75f;
        }
        /// <summary>
        /// Either argument may be null, which leaves that part unset. Glow sprites start at the
        /// normal glow rect, so SetWinMeterGlowPositions and SetWinMeterFlashPositions should be
        /// called before this. Glow is drawn additively and starts hidden at scale 0.5. The flash
        /// starts hidden at 0.52.
        /// </summary>
        public void InitBigWinMeterGlowAndFlash(PhantomTexture[] pTextureArray, PhantomTexture pTexture)
        {
            if (pTextureArray != null)
            {
                // One glow sprite per texture.
                pSprite_WinMeterGlow = new PhantomSprite[pTextureArray.Length];
                fWinMeterGlowScales[0] = 0.5f;
                fWinMeterGlowScales[1] = 1.0f;
                for (int i = 0; i < pTextureArray.Length; i++)
                {
                    pSprite_WinMeterGlow[i] = new PhantomSprite(pTextureArray[i]);
                    pSprite_WinMeterGlow[i].SetMidPosition(pRects_WinMeterGlowPositions[0].Center());
                    pSprite_WinMeterGlow[i].SetFadeLevel(0);
                    pSprite_WinMeterGlow[i].SetAdditive(true);
                    pSprite_WinMeterGlow[i].SetScale(fWinMeterGlowScales[0]);
                }
            }

            if (pTexture != null)
            {
                pSprite_WinMeterFlash = new PhantomSprite(pTexture);
                pSprite_WinMeterFlash.SetMidPosition(pRects_WinMeterFlashPositions[0].Center());
                pSprite_WinMeterFlash.SetFadeLevel(0);
                fWinMeterFlashScales[0] = 0.52f;
                fWinMeterFlashScales[1] = 1.0f;
                pSprite_WinMeterFlash.SetScale(fWinMeterFlashScales[0]);
            }
        }
        public void InitBigWinBeams(PhantomTexture[] pTextures, PhantomPoint pPoint)
        {
            // One beam sprite is made per texture. Each is centred on the given point, rotated 45,
            // drawn additively and hidden until CycleLightBeams fades it in. A null array throws
            // here.
            pSprite_LightBeams = new PhantomSprite[pTextures.Length];
            for (int i = 0; i < pTextures.Length; i++)
            {
                pSprite_LightBeams[i] = new PhantomSprite(pTextures[i]);
                pSprite_LightBeams[i].SetFadeLevel(0);
                pSprite_LightBeams[i].SetMidPosition(pPoint);
                pSprite_LightBeams[i].SetRotation(45);
                pSprite_LightBeams[i].SetAdditive(true);
            }
        }

        protected override void HandleSlotEvent(SlotEvent e)
        {
            base.HandleSlotEvent(e);
            switch (e.eventType)
            {
                case SlotEventTypes.SPIN_STARTED:
                {
                    // At the start of each spin, the bangup choice and the beam and glow loops are
                    // cleared, so no sound is returned or stopped until the next countup is sized.
                    iBangupIndex = 0;
                    bCyclingBeams = false;
                    bCyclingGlow = false;
                    break;
                }
            }
        }

        /// <summary>
        /// When the constructor option is set, the countup that follows the end of free spins takes
        /// zero time. All mini-set winnings are cleared when free spins end.
        /// </summary>
        protected override void HandleFreeSpinsEnded(SlotEvent e)
        {
            base.HandleFreeSpinsEnded(e);
            if (bCountupFreeSpinsInstantly)
            {
                bShouldNextCountupBeInstant = true;
            }
            ResetMiniSetWinnings();
        }

        /// <summary>
        /// Fades each beam in and out in turn: beam k fades in at fTime + 500k and fades out 500 ms
        /// later. Example with three beams: fade-ins at 0, 500 and 1000 and fade-outs at 500, 1000
        /// and 1500. The timer fires at 1250, and Update then starts the next cycle.
        /// </summary>
        protected void CycleLightBeams(float fTime)
        {
            bCyclingBeams = true;
            int index;
            //fades of 500 duration, staggered by 500 (individual per beam)
            float fFadeTime = 500;
            for (index = 0; index < pSprite_LightBeams.Length; index++)
            {
                pSprite_LightBeams[index].QueueFade(fTime, 0, 1, fFadeTime);
                fTime += fFadeTime;
                pSprite_LightBeams[index].QueueFade(fTime, 1, 0, fFadeTime);
            }
            // After the loop, fTime is the moment the last beam starts fading out. The timer is
            // set half a fade earlier than that.
            pSprite_BeamCycleTimer.QueueDummyAction(fTime - (fFadeTime / 2), 1.0f);
        }

        /// <summary>
        /// Cycles the glow in the same staggered way in 350 ms steps. The timer fires when the last
        /// glow sprite starts fading out, so a new cycle begins as the last one dims.
        /// </summary>
        protected void CycleBigWinGlow(float fTime)
        {
            bCyclingGlow = true;
            int index;
            float fFadeTime = 350;
            for (index = 0; index < pSprite_WinMeterGlow.Length; index++)
            {
                pSprite_WinMeterGlow[index].QueueFade(fTime, 0, 1, fFadeTime);
                fTime += fFadeTime;
                pSprite_WinMeterGlow[index].QueueFade(fTime, 1, 0, fFadeTime);
            }
            pSprite_GlowCycleTimer.QueueDummyAction(fTime, 1.0f);
        }

        /// <summary>
        /// Splits half of the given duration across the level transitions. Example with 14407:
        /// level 1 gets 0 and level 2 gets 7203.5 / 2 = 3601.75. Level 3 gets 7203.5 / 2, which is
        /// again 3601.75, and level 4 gets 7203.5 / 3 = 2401.17. A level of 0 gives -1 transitions,
        /// which falls to the final branch and yields a negative hold.
        /// </summary>
        protected float GetCelebrationLevelHoldTime(float fHoldTimeMax)
        {
            float fHoldTimeTotal = fHoldTimeMax / 2;
            float fHoldTime = 0;
            int iNumTransitions = iCurrentCelebrationLevel - 1;
            if (iNumTransitions == 0)
            {
                fHoldTime = 0;
            }
            else if (iNumTransitions == 1)
            {
                fHoldTime = fHoldTimeTotal / 2;
            }
            else
            {
                fHoldTime = fHoldTimeTotal / (float)iNumTransitions;
            }
            return fHoldTime;
        }


        public void SetUsingWinMeter(bool bShouldUseWinMeter)
        {
            bUseWinMeter = bShouldUseWinMeter;
        }

        public override void DrawMainAreaCelebrations()
        {
            int index;
            // Ten levels are drawn, so all three main-area arrays need at least ten entries. Each
            // level's texture, award and exclamation are drawn together, so higher levels layer
            // over lower ones.
            for (index = 0; index < 10; index++)
            {
                if (pSprite_MainAreaTexture[index] != null)
                {
                    pSprite_MainAreaTexture[index].Draw();
                }
                
                if (pMainAreaAward_Sprite[index] != null)
                {
                    pMainAreaAward_Sprite[index].Draw();
                }
                if (pWinTypeExclamation_Sprite[index] != null)
                {
                    pWinTypeExclamation_Sprite[index].Draw();
                }
            }
            
            if (pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.Draw();
            }

            // The beams are drawn last, over every main-area sprite and the countup.
            for (int i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i].Draw();
            }
        }

        /// <summary>
        /// Adds to the main accumulator from the current time with a duration chosen by the caller.
        /// It does not go through GetCountupDuration, so the bangup index and big-win pause stay
        /// unchanged.
        /// </summary>
        public void AddPickemWinsToAccumulator(long lAmount, float fCountupDuration)
        {
            m_Accumulator_winAmount.Add(lAmount, fCountupDuration, PhantomUtil.PhantomGetTimeMS());
        }

        protected override void HandleFreeSpinsStarted(SlotEvent e)
        {
            // An offset countup still on the main accumulator is discarded before the base class
            // starts free spins, and the flag is cleared so this runs only once.
            if (bIsSpoofingFreeSpinOffsetCountup)
            {
                m_Accumulator_winAmount.Reset();
                bIsSpoofingFreeSpinOffsetCountup = false;
            }

            base.HandleFreeSpinsStarted(e);
        }

        /// <summary>
        /// This goes through GetCountupDuration, so it also changes the bangup index, the big-win
        /// pause and the music volume, and it consumes the instant flag.
        /// </summary>
        public float GetSpoofFreeSpinOffsetCountupDuration(long i64TotalBet, long i64OffsetAmount)
        {
            return GetCountupDuration(i64TotalBet, i64OffsetAmount);
        }

        /// <summary>
        /// Counts an offset amount up on the main accumulator from fWhen, and sets the celebration
        /// level from the payout threshold of the offset and the total bet. It then starts the
        /// paying-out sound and marks the spoof as active.
        /// </summary>
        public void DoSpoofFreeSpinOffsetCountup(long i64Offset, long totalBet, float fWhen)
        {
            m_Accumulator_winAmount.Add(i64Offset, GetCountupDuration(totalBet, i64Offset), fWhen);
            iCurrentCelebrationLevel = GetPayoutThreshold(totalBet, i64Offset);
            PlayPayingOutSound(m_bDoingFreeSpins);
            bIsSpoofingFreeSpinOffsetCountup = true;
        }

        public void StopSpoofFreeSpinOffsetCountup()
        {
            // This does nothing unless a spoof is active. It pays out whatever the accumulator has
            // not yet counted, then stops the bangup or plays its stinger.
            if (bIsSpoofingFreeSpinOffsetCountup)
            {
                m_Accumulator_winAmount.AwardRemainingCredits();
                StopCreditCounterLoop();
            }
        }

        public bool IsSpoofingFreeSpinOffsetCountup()
        {
            return bIsSpoofingFreeSpinOffsetCountup;
        }

        /// <summary>
        /// Set the big win font scale figure.
        /// </summary>
        public void SetBigWinFontScale(float fScale)
        {
            if (pSprite_BigWinCountupText != null)
            {
                pSprite_BigWinCountupText.SetScale(fScale);
            }
        }
        /// <summary>
        /// Set the win meter font scale factor.
        /// </summary>
        public void SetWinMeterScale(float fScale)
        {
            pSprite_WinAmount.SetScale(fScale);
        }

        protected override void AddToAccumulator(long credits, float fDuration, float fStartTime)
        {
            // Every main accumulator add also adds each mini set's stored amount again, each with
            // its own duration from the same start time. The stored amounts are not cleared here,
            // so they are added on every call until ResetMiniSetWinnings.
            base.AddToAccumulator(credits, fDuration, fStartTime);

            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
            {
                pCreditAccumulatorForMiniSets[i].Add(iWinAmountForMiniSet[i], GetMiniSetCountupDuration(GetTotalBetAmount(), iWinAmountForMiniSet[i]), fStartTime);
            }
        }

        public virtual void SetWinAmountForMiniSetID(long winAmount, int iSetID)
        {
            // iSetID must be 0, 1 or 2. The amount is used only by the next AddToAccumulator call.
            iWinAmountForMiniSet[iSetID] = winAmount;
        }
        public virtual long GetWinAmountForMiniSetID(int iSetID)
        {
            return iWinAmountForMiniSet[iSetID];
        }
        public override void UpdateAccumulator()
        {
            base.UpdateAccumulator();
            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
            {
                pCreditAccumulatorForMiniSets[i].Update();
            }
        }

        public virtual void SetMiniSetWinFont(PhantomFont pFont, PhantomRect pRect, int iSetID)
        {
            // The existing sprite is rebuilt rather than replaced, because the mini-set
            // accumulator created in InitVariables holds a reference to this object.
            pSprite_MiniSet_WinAmount[iSetID].CreateFromText(string.Empty,pFont);
            pSprite_MiniSet_WinAmount[iSetID].SetMidPosition(pRect.Center());
            pSprite_MiniSet_WinAmount[iSetID].SetDrawWithinWidth(pRect.w);
        }

        public virtual void DrawMiniSetWinAmounts()
        {
            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
            {
                pSprite_MiniSet_WinAmount[i].Draw();
            }
        }

        public override long AwardRemainingCredits()
        {
            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
            {
                // Only mini sets whose value is above 0 and still counting are finished early.
                // Their text is refreshed at once so it shows the final value before the main
                // accumulator is settled.
                if (pCreditAccumulatorForMiniSets[i].GetCurrentValue() > 0 && pCreditAccumulatorForMiniSets[i].IsAdjusting())
                {
                    pCreditAccumulatorForMiniSets[i].AwardRemainingCredits();
                    pSprite_MiniSet_WinAmount[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(pCreditAccumulatorForMiniSets[i].GetCurrentValue(), true, (m_iBetPerLine >= 100), (m_iBetPerLine < 100), 0, true));
                }
            }
            return base.AwardRemainingCredits();
        }

        public virtual void ResetMiniSetWinnings()
        {
            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
            {
                // The accumulators are reset first so that the texts written next show the reset
                // values. The stored amounts are then zeroed, so the next AddToAccumulator adds
                // nothing for the mini sets.
                pCreditAccumulatorForMiniSets[i].Reset();
            }
            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
            {
                pSprite_MiniSet_WinAmount[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(pCreditAccumulatorForMiniSets[i].GetCurrentValue(), true, (m_iBetPerLine >= 100), (m_iBetPerLine < 100), 0, true));
            }
            for (int i = 0; i < iWinAmountForMiniSet.Length; i++)
            {
                iWinAmountForMiniSet[i] = 0;
            }
        }
    }
}
