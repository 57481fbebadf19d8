/*
 * Runs the G+ 5x4 HD big-win celebrations on top of HydraGPlusSlotCelebrationsHD. It picks a
 * countup duration and a bangup band from the win, the bet and the max bet. It then plays the big,
 * super or mega big-win sound with the bangup faded behind it, and shows or hides each level's
 * main-area sprite and the countup sprite. GetCountupDuration stores the band in iBangupIndex,
 * which GetCelebrationSample and StopCreditCounterLoop read later, so it has to run first on each
 * win. Sounds, tile maps and rects must be supplied through the Set and Add methods before a
 * celebration plays.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD
{
    public class HydraGPlusFiveByFourSlotCelebrationsHD : HydraGPlusSlotCelebrationsHD
    {
        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_SuperBigWin;
        protected PhantomSample pSample_MegaBigWin;
        protected PhantomSample pSample_Bells;
        /// <summary>
        /// Both arrays are indexed by iBangupIndex - 1, so entries 0 to 18 are read. Arrays passed
        /// to SetBangups and SetStingers replace these and need at least 19 entries.
        /// </summary>
        protected PhantomSample[] pSample_Bangups = new PhantomSample[19];
        protected PhantomSample[] pSample_Stingers = new PhantomSample[19];
        /// <summary>
        /// These hold the countup positions per celebration level. HandleMainAreaTextures reads
        /// them through iCurrentCelebrationLevel.
        /// </summary>
        protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9];
        /// <summary>
        /// This is the bangup band, from 1 to 19 once GetCountupDuration has run. Before that it is
        /// 0, which GetCelebrationSample and StopCreditCounterLoop treat as no sound.
        /// </summary>
        protected int iBangupIndex;
        /// <summary>
        /// This flag selects tile-animated panels or plain fade-ins in HandleMainAreaTextures,
        /// StopMainAreaCelebrations and GetBigWinLastFrame. It stays false until
        /// SetBigWinsUseAnimations sets it.
        /// </summary>
        protected bool bUseFullAnimations;

        public HydraGPlusFiveByFourSlotCelebrationsHD(bool showingCash) : base(showingCash)
        {
        }

        protected override bool IsCounterLoop(int celebrationLevel)
        {
            // Returns false for every level, whatever the argument.
            return false;
        }

        protected override void InitVariables()
        {
            base.InitVariables();

            // Each of the nine countup rects starts as a 1x1 rect. Center() can then be called on
            // any level before AddMainAreaCelebrationCountup replaces the rect.
            for (int i = 0; i < 9; i++)
            {
                this.pRects_CelebrationCountupRects[i] = new PhantomRect(1f, 1f, 1f, 1f);
            }
        }

        protected override void InitThresholdLevels()
        {
            // Only levels 1 to 4 are set and the base method is not called, so index 0 keeps its
            // earlier value. Level 4's value is far above the other three.
            this.fThresholds[1] = 25f;
            this.fThresholds[2] = 100f;
            this.fThresholds[3] = 250f;
            this.fThresholds[4] = 1000000f;
        }

        public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
        {
            base.InitCelebrationCountupFont(pCountupFont, pRect);
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Reads the band set by GetCountupDuration; with iBangupIndex still 0 there is no
            // sample.
            if (this.iBangupIndex > 0 && this.pSample_Bangups[this.iBangupIndex - 1] != null)
            {
                return this.pSample_Bangups[this.iBangupIndex - 1];
            }

            return null;
        }

        public void SetBangups(PhantomSample[] pBangUps)
        {
            // This stores the caller's array reference rather than copying entries, so later
            // changes to that array are seen here. SetStingers works the same way.
            this.pSample_Bangups = pBangUps;
        }

        public void SetStingers(PhantomSample[] pStingers)
        {
            this.pSample_Stingers = pStingers;
        }

        public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
        {
            // A null argument keeps the sound already stored for that level, so a caller can
            // replace just one of the three.
            if (pBigWin != null)
            {
                this.pSample_BigWin = pBigWin;
            }

            if (pSuperBigWin != null)
            {
                this.pSample_SuperBigWin = pSuperBigWin;
            }

            if (pMegaBigWin != null)
            {
                this.pSample_MegaBigWin = pMegaBigWin;
            }
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            var frameTime = 0f;
            // This expresses the win as a multiple of the bet per line, and the band thresholds
            // below compare against that value.
            var out25 = totalWinAmount / this.GetBetPerLine();
            this.iBangupIndex = 0;

            // Bands are tested from the top down and the first match wins. For example, a win of
            // 500 at 10 per line gives 50. That is not above 65 but is above 41, so the band is 6.
            if (out25 > 10000000L)
            {
                this.iBangupIndex = 19;
            }
            else if (out25 > 1500L)
            {
                this.iBangupIndex = 18;
            }
            else if (out25 > 1250L)
            {
                this.iBangupIndex = 17;
            }
            else if (out25 > 1000L)
            {
                this.iBangupIndex = 16;
            }
            else if (out25 > 800L)
            {
                this.iBangupIndex = 15;
            }
            else if (out25 > 520L)
            {
                this.iBangupIndex = 14;
            }
            else if (out25 > 281L)
            {
                this.iBangupIndex = 13;
            }
            else if (out25 > 241L)
            {
                this.iBangupIndex = 12;
            }
            else if (out25 > 201L)
            {
                this.iBangupIndex = 11;
            }
            else if (out25 > 161L)
            {
                this.iBangupIndex = 10;
            }
            else if (out25 > 129L)
            {
                this.iBangupIndex = 9;
            }
            else if (out25 > 97L)
            {
                this.iBangupIndex = 8;
            }
            else if (out25 > 65L)
            {
                this.iBangupIndex = 7;
            }
            else if (out25 > 41L)
            {
                this.iBangupIndex = 6;
            }
            else if (out25 > 33L)
            {
                this.iBangupIndex = 5;
            }
            else if (out25 > 25L)
            {
                this.iBangupIndex = 4;
            }
            else if (out25 > 17L)
            {
                this.iBangupIndex = 3;
            }
            else if (out25 > 9L)
            {
                this.iBangupIndex = 2;
            }
            else
            {
                this.iBangupIndex = 1;
            }

            // A bet above two thirds of the total max bet moves one band up, and a bet below one
            // third moves one band down. Anything in between leaves the band as is. With band 6, a
            // high bet gives 7 and a low bet gives 5.
            if (betAmount > (float) this.GetTotalMaxBet() * (2F / 3F))
            {
                this.iBangupIndex++;
            }
            else if (betAmount < this.GetTotalMaxBet() * 0.333333343f)
            {
                this.iBangupIndex--;
            }

            // Clamps the shifted band back into 1 to 19. Band 1 with a low bet stays 1, and band
            // 18 or 19 with a high bet ends at 19.
            if (this.iBangupIndex <= 0)
            {
                this.iBangupIndex = 1;
            }
            else if (this.iBangupIndex > 19)
            {
                this.iBangupIndex = 19;
            }

            // Maps the final band to the duration. Bands 1 (via default) and 2 both get 0, band 6
            // gets 1472, and band 7 gets 2410.
            switch (this.iBangupIndex)
            {
                default:
                {
                    frameTime = 0f;
                    break;
                }

                case 2:
                {
                    frameTime = 0f;
                    break;
                }

                case 3:
                {
                    frameTime = 450f;
                    break;
                }

                case 4:
                {
                    frameTime = 900f;
                    break;
                }

                case 5:
                {
                    frameTime = 1200f;
                    break;
                }

                case 6:
                {
                    frameTime = 1472f;
                    break;
                }

                case 7:
                {
                    frameTime = 2410f;
                    break;
                }

                case 8:
                {
                    frameTime = 2800f;
                    break;
                }

                case 9:
                {
                    frameTime = 3529f;
                    break;
                }

                case 10:
                {
                    frameTime = 3730f;
                    break;
                }

                case 11:
                {
                    frameTime = 5400f;
                    break;
                }

                case 12:
                {
                    frameTime = 6824f;
                    break;
                }

                case 13:
                {
                    frameTime = 9818f;
                    break;
                }

                case 14:
                {
                    frameTime = 15517f;
                    break;
                }

                case 15:
                {
                    frameTime = 22258f;
                    break;
                }

                case 16:
                {
                    frameTime = 28023f;
                    break;
                }

                case 17:
                {
                    frameTime = 33988f;
                    break;
                }

                case 18:
                {
                    frameTime = 39553f;
                    break;
                }

                case 19:
                {
                    frameTime = 48000f;
                    break;
                }
            }

            this.fCurrentCountUpDuration = frameTime;
            return this.fCurrentCountUpDuration;
        }
        
        public override void StopCreditCounterLoop()
        {
            // The base stop runs first. The bangup handling below then depends on the band chosen
            // by GetCountupDuration.
            base.StopCreditCounterLoop();
            if (this.iBangupIndex > 0)
            {
                // For bands 1 to 3, the bangup is cut only if it is still playing and at least 850
                // ms in; earlier than that it keeps playing. No stinger follows in these bands.
                if (this.iBangupIndex < 4)
                {
                    if (this.pSample_Bangups[this.iBangupIndex - 1] != null)
                    {
                        if (this.pSample_Bangups[this.iBangupIndex - 1].IsPlaying() && 850f <= this.pSample_Bangups[this.iBangupIndex - 1].GetCurrentPosMS())
                        {
                            this.pSample_Bangups[this.iBangupIndex - 1].Stop();
                        }
                    }
                }
                else if (this.pSample_Bangups[this.iBangupIndex - 1] != null && this.pSample_Bangups[this.iBangupIndex - 1].IsPlaying())
                {
                    // From band 4 up, a bangup that is still playing is stopped and the stinger of
                    // the same band plays in its place. If the bangup had already ended, no
                    // stinger plays.
                    this.pSample_Bangups[this.iBangupIndex - 1].Stop();
                    if (this.pSample_Stingers[this.iBangupIndex - 1] != null)
                    {
                        this.pSample_Stingers[this.iBangupIndex - 1].Play();
                    }
                }
            }

            // Restores the free-spins music to full volume after PlayPayingOutSound lowered it to
            // 1 for the payout.
            if (this.m_bDoingFreeSpins)
            {
                this.pSample_FreeSpinsMusic.SetVolume(100f);
            }
        }

        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            // The parameter, not the field with the same name, decides whether the free-spins
            // music is lowered.
            if (m_bDoingFreeSpins)
            {
                this.pSample_FreeSpinsMusic.SetVolume(1f);
            }

            var fTimeMS = PhantomUtil.PhantomGetTimeMS();
            // Only a level with a main-area sprite gets the custom sound sequence. Other levels
            // fall back to the base payout sound, with false passed for free spins.
            if (this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel] != null)
            {
                // All steps are queued at the same time. The bangup fades out at once, the level's
                // big-win sound starts, and then the bangup fades back in to 100 over the level's
                // fade-in duration, 13000 for levels 1 and 2.
                this.pSprite_Timer.QueueFadeOutSound(fTimeMS, 0f, this.GetCelebrationSample(this.iCurrentCelebrationLevel), false);
                this.pSprite_Timer.QueuePlaySound(fTimeMS, GetBigWinSampleForCelebrationLevel(), false);
                // Level 3 skips the fade-in, so its bangup stays faded out while the mega big-win
                // sound plays.
                if (iCurrentCelebrationLevel != 3)
                    this.pSprite_Timer.QueueFadeInSound(fTimeMS, GetBangupFadeInDurationForCelebrationLevel(), this.GetCelebrationSample(this.iCurrentCelebrationLevel), false, 100);
                fTimeMS += 500f;
            }
            else
            {
                base.PlayPayingOutSound(false);
            }
        }

        protected override void HandleMainAreaTextures()
        {
            bool bHasMainAreaTexture = false;
            var fTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (bUseFullAnimations)
            {
                if (this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel] != null)
                {
                    // Full animations show the sprite at once, fading from its current level to 1
                    // in zero time. The intro then plays tiles 0 to 29 for levels 1 and 2, or a
                    // started animation for level 3.
                    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueFade(fTimeMS, this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].GetFadeLevel(), 1f, 0f);
                    if (this.iCurrentCelebrationLevel == 1)
                    {
                        this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueTileMapAnimation(fTimeMS, 0, 29, 16f);
                    }
                    else if (iCurrentCelebrationLevel == 2)
                    {
                        pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueTileMapAnimation(fTimeMS, 0, 29, 16f);
                    }
                    else if (iCurrentCelebrationLevel == 3)
                    {
                        pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueStartAnimation(fTimeMS);
                    }
                    bHasMainAreaTexture = true;
                }

                // The countup sprite appears only when the level has a main-area sprite. Its queue
                // is cleared first so that only the new position and the 250 fade-in remain.
                if (bHasMainAreaTexture && this.pSprite_CelebrationCountup != null)
                {
                    this.pSprite_CelebrationCountup.ClearActionsQueue();
                    this.pSprite_CelebrationCountup.SetMidPosition(this.pRects_CelebrationCountupRects[this.iCurrentCelebrationLevel].Center());
                    this.pSprite_CelebrationCountup.QueueFade(fTimeMS, 0f, 1f, 250f);
                }
            }
            else
            {
                // Without full animations, the sprite is moved back to the centre of its level
                // rect and faded in from 0 over 250.
                if (this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel] != null)
                {
                    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].ClearActionsQueue();
                    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].SetMidPosition(this.pRect_MainAreaTexture[this.iCurrentCelebrationLevel].Center());
                    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueFade(fTimeMS, 0f, 1f, 250f);
                    bHasMainAreaTexture = true;
                }

                if (bHasMainAreaTexture && this.pSprite_CelebrationCountup != null)
                {
                    this.pSprite_CelebrationCountup.ClearActionsQueue();
                    this.pSprite_CelebrationCountup.SetMidPosition(this.pRects_CelebrationCountupRects[this.iCurrentCelebrationLevel].Center());
                    this.pSprite_CelebrationCountup.QueueFade(fTimeMS, 0f, 1f, 250f);
                }
            }
        }

        protected override void StopMainAreaCelebrations()
        {
            bool bHasMainAreaTexture = false;
            var fTimeMS = PhantomUtil.PhantomGetTimeMS();

            // At most one big-win sound is stopped: the first found playing, checked in big,
            // super, mega order. All three must have been set through SetBigWinSounds, since they
            // are used without null checks.
            if (this.pSample_BigWin.IsPlaying())
            {
                this.pSample_BigWin.Stop();
            }
            else if (this.pSample_SuperBigWin.IsPlaying())
            {
                this.pSample_SuperBigWin.Stop();
            }
            else if (this.pSample_MegaBigWin.IsPlaying())
            {
                this.pSample_MegaBigWin.Stop();
            }

            if (bUseFullAnimations)
            {
                if (this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel] != null)
                {
                    // Clearing the queue drops any intro actions still pending before the outro is
                    // queued.
                    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].ClearActionsQueue();
                    if (this.iCurrentCelebrationLevel == 1)
                    {
                        // The outro runs on from the intro's last tile, 29. The time added matches
                        // the tile count at 16 per second: 3 tiles give 187.5 and 4 tiles give
                        // 250. For level 3, 375 matches 6 tiles from tile 52, the value
                        // GetBigWinLastFrame reports.
                        this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueTileMapAnimation(fTimeMS, 29, 32, 16f);
                        fTimeMS += 187.5f;
                    }
                    else if (this.iCurrentCelebrationLevel == 2)
                    {
                        this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueTileMapAnimation(fTimeMS, 29, 33, 16f);
                        fTimeMS += 250f;
                    }
                    else if (this.iCurrentCelebrationLevel == 3)
                    {
                        this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueTileMapAnimation(fTimeMS, this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].GetCurrentTile(), 58, 16f);
                        fTimeMS += 375f;
                    }
                    // The sprite is hidden instantly at the delayed time. The countup then fades
                    // out over 250 from that same time.
                    this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].QueueFade(fTimeMS, this.pSprite_MainAreaTexture[this.iCurrentCelebrationLevel].GetFadeLevel(), 0f, 0f);
                    bHasMainAreaTexture = true;
                }

                if (bHasMainAreaTexture && this.pSprite_CelebrationCountup != null)
                {
                    this.pSprite_CelebrationCountup.ClearActionsQueue();
                    this.pSprite_CelebrationCountup.QueueFade(fTimeMS, 1f, 0f, 250f);
                }
            }
            else
            {
                // Without full animations, the base class handles hiding the panel.
                base.StopMainAreaCelebrations();
            }
        }

        public void SetBigWinsUseAnimations(bool bShouldUseAnims)
        {
            this.bUseFullAnimations = bShouldUseAnims;
        }

        public bool GetDoesBangupSyncWithFreeSpinMusic()
        {
            return false;
        }

        public PhantomSample GetBigWinSampleForCelebrationLevel()
        {
            // Levels 1 to 3 map to the big, super and mega sounds, and any other level falls back
            // to the big-win sound.
            if (this.iCurrentCelebrationLevel == 1)
            {
                return this.pSample_BigWin;
            }

            if (this.iCurrentCelebrationLevel == 2)
            {
                return this.pSample_SuperBigWin;
            }

            if (this.iCurrentCelebrationLevel == 3)
            {
                return this.pSample_MegaBigWin;
            }

            return this.pSample_BigWin;
        }

        public float GetBangupFadeInDurationForCelebrationLevel()
        {
            // PlayPayingOutSound uses this duration. Level 3's 39000 is never applied there,
            // because that level skips the fade-in.
            if (this.iCurrentCelebrationLevel == 1 || this.iCurrentCelebrationLevel == 2)
            {
                return 13000f;
            }

            if (this.iCurrentCelebrationLevel == 3)
            {
                return 39000f;
            }

            return 9000f;
        }

        public int GetBigWinLastFrame()
        {
            // Returns the last intro tile per level in full-animation mode; 29 is where
            // HandleMainAreaTextures ends the level 1 and 2 intro. Without full animations, or for
            // any other level, the result is 0.
            if (this.bUseFullAnimations)
            {
                if (this.iCurrentCelebrationLevel == 1 || this.iCurrentCelebrationLevel == 2)
                {
                    return 29;
                }

                if (this.iCurrentCelebrationLevel == 3)
                {
                    return 52;
                }
            }
            else
            {
                return 0;
            }

            return 0;
        }

        public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
        {
            base.AddMainParticleSystem(pParticle, celebrationLevel);
            // Moves this level's award sprite to (0.5, 0.485) after the base class has added the
            // particle system.
            this.pMainAreaAward_Sprite[celebrationLevel].SetMidPosition(0.5f, 0.485f);
        }

        public void AddMainAreaTileMap(PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
        {
            // The sprite starts hidden, at fade 0, in the centre of its rect, and
            // HandleMainAreaTextures fades it in when the level is celebrated. Calling this again
            // for a level replaces the earlier sprite.
            this.pRect_MainAreaTexture[celebrationLevel] = pRect;
            this.pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTileMap);
            this.pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(this.pRect_MainAreaTexture[celebrationLevel].Center());
            this.pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0f);
        }

        public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect)
        {
            this.pRect_MainAreaTexture[celebrationLevel] = pRect;
            // Same setup as AddMainAreaTileMap, but for an AnimatingTileMap. Level 3's
            // full-animation intro calls QueueStartAnimation rather than playing a tile range.
            this.pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pAnimTileMap);
            this.pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(this.pRect_MainAreaTexture[celebrationLevel].Center());
            this.pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0f);
        }

        public void AddMainAreaCelebrationCountup(int iCelebrationLevel, PhantomRect pRectPosition)
        {
            // Replaces the 1x1 rect set in InitVariables. iCelebrationLevel must be between 0 and
            // 8.
            this.pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
        }
    }
}
