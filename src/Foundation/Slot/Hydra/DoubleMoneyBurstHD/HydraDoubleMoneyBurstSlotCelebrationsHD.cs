/*
 * Runs the big win celebration for the double money burst game on top of the shared Hydra
 * celebration logic. Setup methods hand in the sounds, the big win sprites and the per-level
 * rectangles. AddTallyMeter must run before Update, DrawMainAreaCelebrations or
 * StartBigWinAnimation, because those use its three sprites without a null check. At celebration
 * level 1, HandleMainAreaTextures starts the big win animation, and StopMainAreaCelebrations later
 * plays the outro. The bDisplayingBigWin flag keeps either one from acting twice in a row, and
 * bPlayingPayoutSound pairs the payout sound start with the counter loop stop in the same way.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD
{
    public class HydraDoubleMoneyBurstSlotCelebrationsHD : HydraSlotCelebrations
    {
        protected string sEncouragementText = "Good Luck!";

        protected PhantomSprite pSprite_BigWin;
        protected PhantomSprite pSprite_BigWinTallyFont;
        protected PhantomSprite pSprite_BigWinOutro;
        
        protected PhantomSample pSample_Bangup;
        protected PhantomSample pSample_Stinger;
        protected PhantomSample pSample_BigWin;
        
        protected PhantomArrayList<PhantomRect> pList_DoubleMoneyBurstCelebrationCoords;
        
        /// <summary>
        /// Holds one countup position per celebration level, indexed by iCurrentCelebrationLevel.
        /// InitVariables fills all nine with a (1, 1, 1, 1) rect, so a level that
        /// AddMainAreaCelebrationCountup never set still yields a rect.
        /// </summary>
        protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9];
        
        protected int 	iBangupIndex;

        protected bool bDoesBangupSyncWithFreeSpinMusic;
        protected bool bDisplayEncouragementText;
        protected bool bDisplayingBigWin;
        protected bool bPlayingPayoutSound;

        public HydraDoubleMoneyBurstSlotCelebrationsHD(bool showingCash) : base(showingCash)
        {
        }
        
        /// <summary>
        /// Reports a counter loop for every level, whatever the argument.
        /// </summary>
        protected override bool IsCounterLoop( int celebrationLevel)
        {
            return true;
        }
        
        protected override void InitVariables() {
            base.InitVariables();
			
            for( int i = 0; i < 9; i++) {
                pRects_CelebrationCountupRects[i] = new PhantomRect( 1f, 1f, 1f, 1f );
            }
        }
        
        /// <summary>
        /// Level 1 starts at 50. Levels 2 to 4 are set to 3e19, which is larger than any long value
        /// (the largest is about 9.2e18). Index 0 is left as the base class set it.
        /// </summary>
        protected override void InitThresholdLevels() {
            fThresholds[ 1 ]	=	50;
            fThresholds[ 2 ]	=	1.0E+19F * 3F;
            fThresholds[ 3 ]	=	1.0E+19F * 3F;
            fThresholds[ 4 ]	=	1.0E+19F * 3F;
        }
        
        /// <summary>
        /// The same bangup sample serves every level, and this returns null until SetBangup
        /// provides one.
        /// </summary>
        protected override PhantomSample GetCounterLoop( int iCelebrationLevel)
        {
            if( pSample_Bangup != null) {
                return pSample_Bangup;
            }
            else {
                return null;
            }
        }
        
        protected override PhantomSample GetStinger( int iCelebrationLevel)
        {
            if( pSample_Stinger != null) {
                return pSample_Stinger;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Gives a beat time of zero for every level.
        /// </summary>
        protected override float GetCounterLoopBeatTime( int celebrationLevel)
        {
            return 0f;
        }
        
        public void SetBangup( PhantomSample pBangUp)
        {
            pSample_Bangup = pBangUp;
        }
        
        public void SetStinger( PhantomSample pStinger)
        {
            pSample_Stinger = pStinger;
        }
        
        /// <summary>
        /// A null argument is ignored, so the previously set big win sound stays in place.
        /// </summary>
        public void SetBigWinSounds( PhantomSample pBigWin)
        {
            if( pBigWin != null) {
                pSample_BigWin = pBigWin;
            }
        }
		
        public void SetDisplayEncouragementText(bool bDisplayEncouragementTextInput) {
            bDisplayEncouragementText = bDisplayEncouragementTextInput;
        }
        
        public void SetEncouragementText(string sEncouragementTextInput) {
            sEncouragementText = sEncouragementTextInput;
        }

        /// <summary>
        /// Truncates the base threshold result to an int level.
        /// </summary>
        public virtual int GetPayoutLevel( long betAmount, long winAmount) {
            return (int) GetPayoutThreshold( betAmount, winAmount);
        }
        
        /// <summary>
        /// During free spins the base main area celebration is skipped entirely.
        /// </summary>
        protected override void HandleMainAreaCelebrations()
        {
            if(!m_bDoingFreeSpins) {
                base.HandleMainAreaCelebrations();
            }
        }
        
        /// <summary>
        /// Only level 1 starts the big win animation; other levels show nothing in the main area
        /// from here.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            if( this.iCurrentCelebrationLevel == 1) {
                StartBigWinAnimation();
            }
        }
        
        /// <summary>
        /// Repeated calls start the payout sound only once, until StopCreditCounterLoop clears the
        /// flag.
        /// </summary>
        protected override void PlayPayingOutSound( bool m_bDoingFreeSpins)
        {
            if(!bPlayingPayoutSound) {
                base.PlayPayingOutSound(m_bDoingFreeSpins);
                bPlayingPayoutSound = true;
            }
        }
        
        /// <summary>
        /// Stops the loop only if the payout sound was started through PlayPayingOutSound. Clearing
        /// the flag lets the next call start it again.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            if( bPlayingPayoutSound) {
                base.StopCreditCounterLoop();
                bPlayingPayoutSound = false;
            }
        }
        
        /// <summary>
        /// Plays the big win sound and starts the particle animation now. It then queues the tally
        /// text and countup to fade in 3000 ms later and returns that start time. While a big win
        /// is already showing, it queues nothing and returns the current time. Example: called at
        /// 10000 ms, the tally fades in at 13000 ms, and the countup fades in from 13000 to 13250
        /// ms at the rect stored for the current level.
        /// </summary>
        public virtual float StartBigWinAnimation() {
            float currentTime = PhantomUtil.PhantomGetTimeMS();
			
            if( bDisplayingBigWin) {
                return currentTime;
            }
			
            PhantomPoint midPoint = new PhantomPoint( 0.5f, 0.5f);
			
            pSample_BigWin.Play();
            pSprite_BigWin.SetMidPosition( midPoint);
            pSprite_BigWin.QueueStartAnimation( currentTime);
			
            currentTime += 3000f;
			
            pSprite_BigWinTallyFont.QueueFade( currentTime, 0f, 1f, 1f);
			
            // The countup sprite is inherited and may be absent, hence the check. Clearing its
            // queue first drops any fades still pending.
            if( pSprite_CelebrationCountup != null) {
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.SetMidPosition( pRects_CelebrationCountupRects[this.iCurrentCelebrationLevel].Center());
                pSprite_CelebrationCountup.QueueFade( currentTime, 0f, 1f, 250f);
            }
			
            bDisplayingBigWin = true;

            return currentTime;
        }

        /// <summary>
        /// Does nothing unless a big win is showing. Example at 20000 ms: the animation stops and
        /// the outro starts at 20000, and particles are killed at 20250. The tally fades out from
        /// 20000 to 20500, and the countup fades out from 20500 to 20750.
        /// </summary>
        protected override void StopMainAreaCelebrations() {
            if( !bDisplayingBigWin) {
                return;
            }
			
            float currentTime = PhantomUtil.PhantomGetTimeMS();
			
            if( this.pSample_BigWin != null && this.pSample_BigWin.IsPlaying()) {
                this.pSample_BigWin.Stop();
            }
			
            pSprite_BigWin.ClearActionsQueue();
            pSprite_BigWin.QueueStopAnimation( currentTime);
            pSprite_BigWin.QueueKillParticles( (currentTime + 250f));
            pSprite_BigWinOutro.QueueStartAnimation( currentTime);
			
            pSprite_BigWinTallyFont.QueueFade( currentTime, 1f, 0f, 500f);
			
            currentTime += 500f;
			
            if( pSprite_CelebrationCountup != null) {
                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade( currentTime, 1f, 0f, 250f);
            }
			
            bDisplayingBigWin = false;
        }
        
        public bool GetDoesBangupSyncWithFreeSpinMusic() {
            return false;
        }
		
        /// <summary>
        /// Levels 1 and 2 give 13000 and level 3 gives 39000. Any other level, including 0 and 4,
        /// gives 9000.
        /// </summary>
        public float GetBangupFadeInDurationForCelebrationLevel()
        {
            if(    this.iCurrentCelebrationLevel == 1
                || this.iCurrentCelebrationLevel == 2 )
            {
                return 13000f;
            }
            else if( this.iCurrentCelebrationLevel == 3 )
            {
                return 39000f;
            }
            else {
                return 9000f;
            }
        }

        public int GetBigWinLastFrame() {
            return 0;
        }
		
        public virtual void InitDoubleMoneyBurstCelebrationCoords( PhantomArrayList<PhantomRect> pList_CoordInput) {
            pList_DoubleMoneyBurstCelebrationCoords = pList_CoordInput;
        }

        /// <summary>
        /// Builds the three big win sprites. Both particle sprites are centered on the stage at
        /// (0.5, 0.5). The tally text is centered in pBigWinFontRect, limited to its width, and
        /// hidden at fade 0 until StartBigWinAnimation fades it in.
        /// </summary>
        public void AddTallyMeter(PhantomParticleSystem pParticle_BigWin, PhantomRect pBigWinFontRect, PhantomFont pFontTally, PhantomParticleSystem pParticle_BigWinOutro)
        {
            pSprite_BigWin = new PhantomSprite();
            pSprite_BigWin.CreateFromParticleSystem(pParticle_BigWin);
            pSprite_BigWin.SetMidPosition(0.5f, 0.5f);

            pSprite_BigWinTallyFont = new PhantomSprite( string.Empty, pFontTally);
            pSprite_BigWinTallyFont.SetMidPosition(pBigWinFontRect.Center());
            pSprite_BigWinTallyFont.SetDrawWithinWidth(pBigWinFontRect.w);
            pSprite_BigWinTallyFont.SetFadeLevel( 0f);

            pSprite_BigWinOutro = new PhantomSprite();
            pSprite_BigWinOutro.CreateFromParticleSystem(pParticle_BigWinOutro);
            pSprite_BigWinOutro.SetMidPosition(0.5f, 0.5f);
        }
        
        /// <summary>
        /// Replaces any sprite already stored for this level. The new sprite starts hidden at fade
        /// 0, centered in pRect.
        /// </summary>
        public void AddMainAreaTileMap( PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
        {
            pRect_MainAreaTexture[celebrationLevel] = pRect;
			
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite( pTileMap);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition( pRect_MainAreaTexture[celebrationLevel].Center());
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0f);
        }
		
        public void AddMainAreaAnimatingTileMap( AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect) {
            pRect_MainAreaTexture[celebrationLevel] = pRect;
			
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite( pAnimTileMap);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition( pRect_MainAreaTexture[celebrationLevel].Center());
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0f);
        }
        
        public void AddMainAreaCelebrationCountup( int iCelebrationLevel, PhantomRect pRectPosition)
        {
            pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
        }
        
        /// <summary>
        /// Draws the tally text after both particle sprites.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            pSprite_BigWin.Draw();
            pSprite_BigWinOutro.Draw();
            pSprite_BigWinTallyFont.Draw();
        }

        public virtual void DrawBackGroundCelebrations()
        {
            if (pSprite_WinAmount != null)
            {
                pSprite_WinAmount.Draw();
            }
        }
        
        public override void Update () {
            base.Update();
			
            pSprite_BigWinTallyFont.Update();
            pSprite_BigWin.Update();
            pSprite_BigWinOutro.Update();
        }
        
        /// <summary>
        /// Formats the accumulator's current value from pennies, passing true as the third argument
        /// once m_iBetPerLine is 100 or more. The null check lets this run before AddTallyMeter.
        /// </summary>
        protected override void UpdateWinAmount()
        {
            base.UpdateWinAmount();
			
            string sNumberString = HydraUtil.GetFormattedNumberStringFromPennies( m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true);
			
            if( pSprite_BigWinTallyFont != null)
            {
                pSprite_BigWinTallyFont.SetText( sNumberString);
            }
        }
    }
}
