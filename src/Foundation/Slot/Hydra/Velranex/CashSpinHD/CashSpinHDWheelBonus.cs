/*
 * Runs a wheel-spin bonus round as a state machine held in iBonusState (0 to 4).
 * UpdateBonusRoundLogic is polled to drive the states. UpdateBonusRoundGraphics and
 * DrawBonusRoundGraphics advance and render the sprites. Callers construct it with the wheel
 * texture, attach graphics and samples through the Add methods, then call InitializeBonus and
 * ActivateBonusRound with a predetermined wedge, win amount and prize. After that they poll
 * GetIsBonusReadyToEnd. Timing is coordinated through sprites that are updated but never drawn:
 * sounds and dummy actions are queued on them at absolute millisecond times, and later states wait
 * on their ActionsComplete. In insta-spin mode the sounds, fades and idle animations are skipped,
 * and the spin and stop states advance without waiting for a touch or for the wheel.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
    /// <summary>
    /// These IL2CPP options stop the generated code for this class from emitting null, array-bounds
    /// and divide-by-zero checks.
    /// </summary>
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]    
    public class CashSpinHDWheelBonus {
        
        // member vars
        protected HydraWheel pCashSpinWheel;
        /// <summary>
        /// Wedge ID passed to SpinToWedgeID in state 1; valid IDs run from 0 to the wedge count
        /// minus one, as numbered in CreateWheel.
        /// </summary>
        protected int iWheelWedgeStop;
        /// <summary>
        /// 0 waits for the intro to finish, 1 waits for a touch, 2 waits for the wheel to stop, 3
        /// counts up and queues the outro, 4 means done and is what GetIsBonusReadyToEnd reports.
        /// </summary>
        protected int iBonusState;
        /// <summary>
        /// Checked for 2500 and 50 to pick the major or minor jackpot voice-over, and for 0 to
        /// delay the outro voice-over.
        /// </summary>
        protected int iSelectedPrize; // this is what we care about as the jackpots only appear as the wheel keepers.

        /// <summary>
        /// Every visible sprite starts at fade level 0 when its Add method runs, and is shown only
        /// when PerformWheelIntro queues its fade-in.
        /// </summary>
        protected PhantomSprite pSprite_WheelBonus_WheelCenter;
        protected PhantomSprite pSprite_WheelBonus_Background;
        protected PhantomSprite pSprite_WheelBonus_WhiteFlash;
        protected PhantomSprite pSprite_WheelBonus_WheelPointer;
        protected PhantomSprite pSprite_WheelBonus_ChaseLights;
        protected PhantomSprite pSprite_WheelBonus_WinMeterBG;
        protected PhantomSprite pSprite_WheelBonus_Countup;
        protected PhantomSprite pSprite_WheelBonus_WinningWedgeHighlighter;
        /// <summary>
        /// Never drawn. It carries the queued sounds and the dummy actions that gate states 0 and
        /// 3, and it is also handed to the win accumulator.
        /// </summary>
        protected PhantomSprite pSprite_Timer;
        /// <summary>
        /// Its completion tells UpdateSpinLights to restart the chase-light animation.
        /// </summary>
        protected PhantomSprite pSprite_SpinLightTimer;
        /// <summary>
        /// While bHighlightingWinningWedge is set, UpdateBonusRoundGraphics restarts the
        /// highlighter animation each time this timer's 1000 ms dummy action completes.
        /// </summary>
        protected PhantomSprite pSprite_WinLightTimer;
        protected PhantomSprite pSprite_WheelPointerTimer;
        protected PhantomSprite pSprite_TouchToStart;

        /// <summary>
        /// Counts the displayed win from 0 up to lWinAmountFromSpin over fCountupDuration; it is
        /// built on pSprite_Timer, so it must be created after that sprite.
        /// </summary>
        protected CreditAccumulator m_Accumulator_WinAmount;
        
        protected int iCurrentSpinLightPosition;
        /// <summary>
        /// Milliseconds between chase-light restarts. It is 0 until
        /// AddWheelPointerAndLightAnimBonusRound sets it to 4000.
        /// </summary>
        protected float fSpinLightAnimDuration;
        
        /// <summary>
        /// Amounts are in pennies, as shown by the FromPennies formatters they are passed to.
        /// </summary>
        protected long lWinAmountFromSpin;
        /// <summary>
        /// Compared against 100 pennies to choose the money formatting flags for the win meter.
        /// </summary>
        protected long m_iBetPerLine;

        /// <summary>
        /// Set once the outro is queued, so the first branch of state 3 runs only once and the
        /// second branch can then wait for pSprite_Timer.
        /// </summary>
        protected bool bReadyToEndBonus;
        /// <summary>
        /// When set, the win must exceed twice the total bet to count as a winner, and the "more
        /// free games" voice-over is played instead of the first one.
        /// </summary>
        protected bool bDoingFreeSpinsBeforeWheel;
        protected bool bHighlightingWinningWedge; // for blinking the wedge

        /// <summary>
        /// Count-up length in milliseconds, taken from GetCountupDuration when the round is
        /// activated.
        /// </summary>
        protected float fCountupDuration;

        /// <summary>
        /// RotateWheelPointer uses the literal values -40, 0 and 15 rather than these three fields,
        /// so changing the fields alone does not change the swing.
        /// </summary>
        protected float fWheelPointerMaxRotation;
        protected float fWheelPointerLowRotation;
        protected float fWheelPointerChangeMax;

        /// <summary>
        /// Divisor for the win multiplier in GetCountupDuration and the threshold for the winner
        /// branch in state 2.
        /// </summary>
        protected long lTotalBetAmount;

        /// <summary>
        /// Direction of the pointer swing: true steps by +15 degrees, false by -15.
        /// </summary>
        protected bool bWheelPointerAdd;
        
        // sounds
        protected PhantomSample pSample_Intro_VO;
        protected PhantomSample pSample_ClickAndSpin_VO;
        protected PhantomSample pSample_MoreFreeGames_VO;
        
        /// <summary>
        /// Looping music: the wait music is looped directly, and the bang-up and celebration tracks
        /// are queued with looping requested.
        /// </summary>
        protected PhantomSample pSample_WaitToClick_Music;
        protected PhantomSample pSample_Bangup_Music;
        
        protected PhantomSample pSample_MotorDown2_SFX;
        protected PhantomSample pSample_WheelClickFast_SFX;

        /// <summary>
        /// Only one of the jackpot voice-overs plays, chosen by iSelectedPrize in state 2.
        /// </summary>
        protected PhantomSample pSample_JackpotMajor_VO;
        protected PhantomSample pSample_JackpotMinor_VO;
        protected PhantomSample pSample_JackpotCelebration_Music;
        protected PhantomSample pSample_FreeGames_VO;
        protected PhantomSample pSample_Outro_VO;
        protected PhantomSample pSample_Winner_VO;

        /// <summary>
        /// Fixed at construction. It is read by CreateWheel and by almost every step to skip audio
        /// and animation.
        /// </summary>
        protected bool bInstaSpinsEnabled;

        /// <summary>
        /// Creates every sprite empty, sets the defaults and builds the wheel. Textures and sounds
        /// for the other parts come later through the Add methods.
        /// </summary>
        public CashSpinHDWheelBonus(PhantomTexture pTexture_WheelTexture, 
                                    int iNumberOfWedgesInWheel,
                                    PhantomRect pRect_WheelMidPos,
                                    bool bInstaSpinsEnabledInput ) {

            iBonusState = 0;

            pSprite_WheelBonus_Background = new PhantomSprite();
            pSprite_WheelBonus_WheelCenter = new PhantomSprite();
            pSprite_WheelBonus_WhiteFlash = new PhantomSprite();
            pSprite_WheelBonus_WheelPointer = new PhantomSprite();
            pSprite_WheelBonus_ChaseLights = new PhantomSprite();
            pSprite_WheelBonus_WinMeterBG = new PhantomSprite();
            pSprite_WheelBonus_Countup = new PhantomSprite();
            pSprite_TouchToStart = new PhantomSprite();
            pSprite_WheelBonus_WinningWedgeHighlighter = new PhantomSprite();

            pSprite_Timer = new PhantomSprite();
            pSprite_SpinLightTimer = new PhantomSprite();
            pSprite_WinLightTimer = new PhantomSprite();
            pSprite_WheelPointerTimer = new PhantomSprite();
            
            // Needs pSprite_Timer, so it must come after that sprite is created.
            m_Accumulator_WinAmount = new CreditAccumulator(pSprite_Timer);

            bReadyToEndBonus = false;
            bDoingFreeSpinsBeforeWheel = false;
            bHighlightingWinningWedge = false;

            // -1 marks that no pointer and lights have been added yet; the Add method and
            // StartIdleAnimation reset it to 0.
            iCurrentSpinLightPosition = -1;
            fSpinLightAnimDuration = 0.0f;

            lWinAmountFromSpin = 0;
            m_iBetPerLine = 0;

            bInstaSpinsEnabled = bInstaSpinsEnabledInput;

            // Pointer swing range in degrees, from 0 at rest to -40.
            fWheelPointerLowRotation = 0.0f;
            fWheelPointerMaxRotation = -40.0f;

            fWheelPointerChangeMax = 15.0f;
            
            // Must stay after bInstaSpinsEnabled is assigned, because CreateWheel reads it to
            // choose the wheel's control values.
            CreateWheel(pTexture_WheelTexture, iNumberOfWedgesInWheel, pRect_WheelMidPos);
        }

        /// <summary>
        /// Like every Add method here, this builds the sprite hidden at fade 0; PerformWheelIntro
        /// fades it in and PerformWheelOutro hides it.
        /// </summary>
        public virtual void AddBackgroundToBonusRound(  PhantomTexture pTexture_Background, 
                                                        PhantomRect pRect_MidPos ) {

            pSprite_WheelBonus_Background.CreateFromPhantomTexture( pTexture_Background );
            pSprite_WheelBonus_Background.SetMidPosition( pRect_MidPos.Center() );
            pSprite_WheelBonus_Background.SetFadeLevel( 0.0f );
        }

        public virtual void AddWhiteFlashGraphicToBonusRound(   PhantomTexture pTexture_WhiteFlash, 
                                                                PhantomRect pRect_MidPos ) {

            pSprite_WheelBonus_WhiteFlash.CreateFromPhantomTexture( pTexture_WhiteFlash );
            pSprite_WheelBonus_WhiteFlash.SetMidPosition( pRect_MidPos.Center() );
            pSprite_WheelBonus_WhiteFlash.SetFadeLevel( 0.0f );
            pSprite_WheelBonus_WhiteFlash.SetScale( 50.0f );
        }

        public virtual void AddStationaryCircleToBonusRound( PhantomTexture pTexture_WheelCenter,
                                                             PhantomRect pRect_MidPos ) {

            pSprite_WheelBonus_WheelCenter.CreateFromPhantomTexture( pTexture_WheelCenter );
            pSprite_WheelBonus_WheelCenter.SetMidPosition(  pRect_MidPos.Center() );
            pSprite_WheelBonus_WheelCenter.SetFadeLevel( 0.0f );
        }

        public virtual void AddWheelPointerAndLightAnimBonusRound(  PhantomTexture pTexture_Pointer, 
                                                                    PhantomRect pRect_PointerMid, 
                                                                    AnimatingAEComposition aeComp_ChaseLights ) {

            // The chase lights restart every 4000 ms once idle starts; see UpdateSpinLights.
            this.iCurrentSpinLightPosition = 0;
            this.fSpinLightAnimDuration = 4000.0f;

            pSprite_WheelBonus_WheelPointer.CreateFromPhantomTexture( pTexture_Pointer );
            pSprite_WheelBonus_WheelPointer.SetMidPosition( pRect_PointerMid.Center() );
            pSprite_WheelBonus_WheelPointer.SetFadeLevel( 0.0f );

            pSprite_WheelBonus_ChaseLights.CreateFromAnimatingAEComposition( aeComp_ChaseLights );
            pSprite_WheelBonus_ChaseLights.SetMidPositionXY( 0.5f, 0.5f );
            pSprite_WheelBonus_ChaseLights.SetFadeLevel( 0.0f );
        }

        public virtual void AddWinMeterBackgroundAndFontToBonusRound(   PhantomTexture pTexture_Background, 
                                                                        PhantomRect pRect_BGMid,
                                                                        PhantomFont pFont_WinMeter,
                                                                        PhantomRect pRect_WinMeterRect ) {

            pSprite_WheelBonus_WinMeterBG.CreateFromPhantomTexture( pTexture_Background );
            pSprite_WheelBonus_WinMeterBG.SetMidPosition( pRect_BGMid.Center() );
            pSprite_WheelBonus_WinMeterBG.SetFadeLevel( 0.0f );

            // Starts with empty text. ActivateBonusRound sets a formatted zero, and the width
            // limit keeps long amounts inside the meter rectangle.
            pSprite_WheelBonus_Countup.CreateFromText( string.Empty, pFont_WinMeter );
            pSprite_WheelBonus_Countup.SetMidPosition( pRect_WinMeterRect.Center() );
            pSprite_WheelBonus_Countup.SetDrawWithinWidth( pRect_WinMeterRect.w );
            pSprite_WheelBonus_Countup.SetFadeLevel( 0.0f );
        }

        public virtual void AddWinningWedgeHighlighter( AnimatingAEComposition pAnim_WedgeHighlighter ) {
            pSprite_WheelBonus_WinningWedgeHighlighter.CreateFromAnimatingAEComposition( pAnim_WedgeHighlighter );
            pSprite_WheelBonus_WinningWedgeHighlighter.SetMidPositionXY( 0.5f, 0.5f );
            pSprite_WheelBonus_WinningWedgeHighlighter.SetFadeLevel( 0.0f );
        }

        public virtual void AddTouchToSpinGraphicToBonusRound(  PhantomTexture pTexture,
                                                                PhantomRect pRect_MidPos ) {

            pSprite_TouchToStart.CreateFromPhantomTexture( pTexture );
            pSprite_TouchToStart.SetMidPosition( pRect_MidPos.Center() );
            pSprite_TouchToStart.SetFadeLevel( 0.0f );
        }

        /// <summary>
        /// Stores references only. In normal mode these are played and measured with
        /// GetSampleLength without checks, so all of them must be supplied before the round runs.
        /// </summary>
        public virtual void AddVoiceOverSamplesToBonusRound(    PhantomSample pSample_Intro, 
                                                                PhantomSample pSample_TouchAndSpin,
                                                                PhantomSample pSample_FreeGames, 
                                                                PhantomSample pSample_MoreFreeGames,
                                                                PhantomSample pSample_jpmajor, 
                                                                PhantomSample pSample_jpminor,
                                                                PhantomSample pSample_Outro,
                                                                PhantomSample pSample_Winner ) {

            this.pSample_Intro_VO = pSample_Intro;
            this.pSample_ClickAndSpin_VO = pSample_TouchAndSpin;
            this.pSample_FreeGames_VO = pSample_FreeGames;
            this.pSample_MoreFreeGames_VO = pSample_MoreFreeGames;
            this.pSample_JackpotMajor_VO = pSample_jpmajor;
            this.pSample_JackpotMinor_VO = pSample_jpminor;
            this.pSample_Outro_VO = pSample_Outro;
            this.pSample_Winner_VO = pSample_Winner;
        }

        public virtual void AddMusicSamplesToBonusRound(    PhantomSample pSample_Wait, 
                                                            PhantomSample pSample_Bangup,
                                                            PhantomSample pSample_JackpotBangup ) {

            this.pSample_WaitToClick_Music = pSample_Wait;
            this.pSample_Bangup_Music = pSample_Bangup;
            this.pSample_JackpotCelebration_Music = pSample_JackpotBangup;
        }

        public virtual void AddSFXSamplesToBonusRound(  PhantomSample pSample_Motor, 
                                                        PhantomSample pSample_WheelClick ) {

            this.pSample_MotorDown2_SFX = pSample_Motor;
            this.pSample_WheelClickFast_SFX = pSample_WheelClick;
        }

        // protected member functions
        protected virtual void CreateWheel( PhantomTexture pTexture, int iNumberOfWedges, PhantomRect pRect_MidPos ) {

            // Wedges are equal arcs. With 12 wedges, each is 30 degrees and the buffer is 15.6, so
            // the first end is 344.4. Wedge 0 then spans 344.4 to 14.4, which centres it 0.6
            // degrees short of 0. Wedge 1 spans 14.4 to 44.4, and so on.
            float fSizePerPosition = 360.0f / iNumberOfWedges;
            float fHighlightBuffer = fSizePerPosition * 0.52f;

            int iWedgeCount;

            float fWedgeStart;
            // Starting at 360 minus just over half a wedge makes wedge 0 straddle the 0-degree
            // mark instead of starting at it.
            float fWedgeEnd = 360.0f - fHighlightBuffer;

            // The wheel sprite belongs to the HydraWheel and is reached afterwards only through
            // GetControlSprite.
            PhantomSprite pSpr_WheelSprite = new PhantomSprite();
            
            pSpr_WheelSprite.CreateFromPhantomTexture( pTexture );
            pSpr_WheelSprite.SetMidPosition( pRect_MidPos.Center() );
            pSpr_WheelSprite.SetFadeLevel( 0.0f );
            
            pCashSpinWheel = new HydraWheel();
            
            pCashSpinWheel.AttachControlSprite( pSpr_WheelSprite );
            if(!bInstaSpinsEnabled)
                pCashSpinWheel.SetControlVariables( 500.0f, 5250.0f, 500.0f, 360.0f );
            else
                pCashSpinWheel.SetControlVariables( 1.0f, 1.0f, 1.0f, 1.0f );

            // Wedges are added in ID order, so a wedge's ID equals its position counted from the
            // top, and SpinToWedgeID can use the IDs directly. With zero wedges the loop adds
            // nothing.
            for( iWedgeCount = 0; iWedgeCount < iNumberOfWedges; iWedgeCount++ ) {

                fWedgeStart = fWedgeEnd;
                // Each wedge starts where the previous one ended; GetWedgeEnd wraps the end back
                // past 360.
                fWedgeEnd = GetWedgeEnd( fWedgeEnd, fSizePerPosition );

                pCashSpinWheel.AddWedge( new HydraWheelWedge( fWedgeStart, fWedgeEnd, iWedgeCount, 0 ) );
            }
        }

        /// <summary>
        /// Resets only the state, the accumulator and the end flag. bHighlightingWinningWedge and
        /// the queued sprite actions are left as they are.
        /// </summary>
        public virtual void InitializeBonus() {
            iBonusState = 0;
            m_Accumulator_WinAmount.Reset();
            bReadyToEndBonus = false;
        }

        /// <summary>
        /// Stores the predetermined outcome, then starts the intro at fTime. lWinAmountFromSpin
        /// must be assigned before GetCountupDuration, because that method reads the field.
        /// </summary>
        public virtual void ActivateBonusRound( int iTargetWedgeStop, long lEndingWinAmount, int iPrizeVal, 
                                                long iBetPerLine, long lTotalBet, bool bDoingFreeSpins, float fTime ) {
            iWheelWedgeStop = iTargetWedgeStop;
            lWinAmountFromSpin = lEndingWinAmount;
            m_iBetPerLine = iBetPerLine;
            iSelectedPrize = iPrizeVal;
            bDoingFreeSpinsBeforeWheel = bDoingFreeSpins;
            lTotalBetAmount = lTotalBet;
            // lTotalBet is used as a divisor here, so it must be nonzero even in insta-spin mode.
            fCountupDuration = GetCountupDuration( lTotalBetAmount );
            // Shows a formatted zero; the two flags swap depending on whether the bet per line is
            // at least 100 pennies.
            pSprite_WheelBonus_Countup.SetText( PhantomUtil.GetAbbreviatedMoneyStringFromPennies( 0, m_iBetPerLine >= 100L, m_iBetPerLine < 100L, 1 ) );
            PerformWheelIntro( fTime );

            // Starts the pointer swinging in the negative direction; RotateWheelPointer
            // re-evaluates this flag at each limit.
            bWheelPointerAdd = false;

        }

        /// <summary>
        /// Timeline from fTime: the flash fades in over 250 ms. At +250 all wheel graphics appear
        /// at once behind the full flash, the flash fades out, and the intro voice-over starts. In
        /// insta mode nothing is queued, so state 0 can advance as soon as pSprite_Timer has no
        /// pending actions.
        /// </summary>
        protected virtual void PerformWheelIntro( float fTime ) {
            if(bInstaSpinsEnabled)
                return;
            
            // white flash
            pSprite_WheelBonus_WhiteFlash.QueueFade( fTime, 0.0f, 1.0f, 250.0f ); fTime += 250.0f;

            // bring up the wheel graphics
            pSprite_WheelBonus_WheelPointer.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
            pSprite_WheelBonus_Countup.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
            pSprite_WheelBonus_WinMeterBG.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
            pSprite_WheelBonus_Background.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
            pSprite_WheelBonus_WheelCenter.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
            pCashSpinWheel.GetControlSprite().QueueFade( fTime, 0.0f, 1.0f, 0.0f );
            pSprite_TouchToStart.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            
            // do the white flash out
            pSprite_WheelBonus_WhiteFlash.QueueFade( fTime, 1.0f, 0.0f, 250.0f );
            
            // queue up the continuation of the bonus game
            pSprite_Timer.QueuePlaySound(fTime, pSample_Intro_VO, false );
            // Ends the wait at 60% of the intro voice-over; with a 2000 ms sample the dummy sits
            // at fTime + 1450. State 1 then allows a touch while the voice-over may still play,
            // which is why a touch queues a stop for it.
            fTime += pSample_Intro_VO.GetSampleLength() * 0.6f;
            pSprite_Timer.QueueDummyAction( fTime, 10.0f );
        }

        /// <summary>
        /// Queues the flash out and returns the extra time it adds. In normal mode fTime advances
        /// by 250 twice, so the result is 0 and the caller's time does not move. In insta mode it
        /// returns the start time unchanged, but the caller in this class only uses it when insta
        /// spins are off.
        /// </summary>
        protected virtual float PerformWheelOutro( float fTime ) {
            var originalTime = fTime;
            if(bInstaSpinsEnabled)
                return originalTime;
            
            // do the white flash
            pSprite_WheelBonus_WhiteFlash.QueueFade( fTime, 0.0f, 1.0f, 250.0f ); 
            fTime += 250.0f; // on the full white flash, turn off the wheel graphics
            
            // shut off and fade out the fader
            pSprite_WheelBonus_WheelCenter.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pSprite_WheelBonus_WheelPointer.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pSprite_WheelBonus_Background.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pSprite_WheelBonus_Countup.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pSprite_WheelBonus_WinMeterBG.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pSprite_WheelBonus_Background.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pCashSpinWheel.GetControlSprite().QueueFade( fTime, 1.0f, 0.0f, 0.0f );
            pSprite_WheelBonus_WinningWedgeHighlighter.QueueFade( fTime, 1.0f, 0.0f, 0.0f );

            // do the second part of the white flash
            fTime += 250.0f;
            // The flash fades back out from +500 to +750 ms.
            pSprite_WheelBonus_WhiteFlash.QueueFade( fTime, 1.0f, 0.0f, 250.0f );
            
            return fTime-originalTime-500.0f;
        }

        /// <summary>
        /// Fades the chase lights in over 50 ms, starts them, and marks the next restart time on
        /// pSprite_SpinLightTimer for UpdateSpinLights to detect.
        /// </summary>
        protected virtual void StartIdleAnimation( float fTime ) {
            if(bInstaSpinsEnabled)
                return;
                
            this.iCurrentSpinLightPosition = 0;

            pSprite_WheelBonus_ChaseLights.QueueFade( fTime, 0.0f, 1.0f, 50.0f );
            pSprite_WheelBonus_ChaseLights.QueueStartAnimation( fTime );

            fTime += fSpinLightAnimDuration;
            
            pSprite_SpinLightTimer.QueueDummyAction( fTime, 10.0f );

        }

        protected virtual void StopIdleAnimation( float fTime ) {
            if(bInstaSpinsEnabled)
                return;
            // Clearing first drops any pending fade or restart that would otherwise bring the
            // lights back after they stop.
            pSprite_WheelBonus_ChaseLights.ClearActionsQueue();
            pSprite_WheelBonus_ChaseLights.QueueStopAnimation( fTime );
            pSprite_WheelBonus_ChaseLights.QueueFade( fTime, 1.0f, 0.0f, 50.0f );
        }

        /// <summary>
        /// Called on every state-1 update. Each time the timer's action completes, it restarts the
        /// lights and queues the next marker fSpinLightAnimDuration later.
        /// </summary>
        protected virtual void UpdateSpinLights( float fTime ) {
            if(pSprite_SpinLightTimer.ActionsComplete() && !bInstaSpinsEnabled) {
                pSprite_WheelBonus_ChaseLights.QueueStartAnimation( fTime );
                
                fTime += fSpinLightAnimDuration;
                
                pSprite_SpinLightTimer.QueueDummyAction( fTime, 10.0f );
            }
        }

        /// <summary>
        /// Steps the pointer 15 degrees per call, with no use of fTime, so the swing speed follows
        /// the update rate. Starting from 0 it goes -15, -30, -45; at -45 the flag flips, giving
        /// -30, -15, 0; at 0 it flips back. The actual range is therefore -45 to 0.
        /// </summary>
        protected virtual void RotateWheelPointer( float fTime ) {
            if(bInstaSpinsEnabled) {
                return;   
            }
            
            if( pSprite_WheelBonus_WheelPointer.GetRotation() <= -40.0f ) {
                bWheelPointerAdd = true;
            } else if( pSprite_WheelBonus_WheelPointer.GetRotation() >= 0.0f ) {
                bWheelPointerAdd = false;
            }

            float fAddToRotation = bWheelPointerAdd ? 15.0f : -15.0f;
            float fNewRotation = pSprite_WheelBonus_WheelPointer.GetRotation() + fAddToRotation;

            pSprite_WheelBonus_WheelPointer.SetRotation( fNewRotation );
        }

        protected virtual void FlashTouchToStart( float fTime ) {
            // Queues one blink only when the prompt is at full fade and insta spins are on: it
            // holds 750 ms, fades out over 250 ms, then fades in over 250 ms.
            if( this.pSprite_TouchToStart.GetFadeLevel() == 1.0f && bInstaSpinsEnabled ) {
                    fTime += 750f;
                    this.pSprite_TouchToStart.QueueFade( fTime, 1.0f, 0.0f, 250.0f );

                    fTime += 250.0f;
                    this.pSprite_TouchToStart.QueueFade( fTime, 0.0f, 1.0f, 250.0f );
            }            
        }

        /// <summary>
        /// Fading from the current level avoids a jump if the prompt is mid-blink when it is
        /// cleared.
        /// </summary>
        protected virtual void StopTouchToStart( float fTime ) {
            this.pSprite_TouchToStart.ClearActionsQueue();
            this.pSprite_TouchToStart.QueueFade( fTime, this.pSprite_TouchToStart.GetFadeLevel(), 0.0f, 150.0f );
        }

        /// <summary>
        /// The multiplier uses integer division, so the result truncates. For a total bet of 100, a
        /// win of 900 or 950 gives 9 and 3000 ms, while a win of 1000 gives 10 and falls through to
        /// 1500 ms. The division runs before the insta check.
        /// </summary>
        protected float GetCountupDuration(long totalBet) {
            float returnMe = 0;
            long winMultiplier = lWinAmountFromSpin / totalBet;

            if(bInstaSpinsEnabled) {
                return 1f;    
            }
            
            if(winMultiplier == 2)
                returnMe = 2000f;
            else if(winMultiplier == 5)
                returnMe = 2500f;
            else if(winMultiplier == 9)
                returnMe = 3000f;
            else if(winMultiplier == 15)
                returnMe = 3500f;
            else if(winMultiplier == 30)
                returnMe = 4000f;
            else if(winMultiplier == 50)
                returnMe = 7000f;
            else if(winMultiplier == 2500)
                returnMe = 10000f;
            else {
                // Any multiplier not in the table, including 0 for a win below the total bet,
                // counts up over 1500 ms.
                returnMe = 1500f;
            }

            return returnMe;
        }

        
        // public functions
        
        public virtual void UpdateBonusRoundLogic() {

            // One timestamp per call; every action queued in this pass is timed from it.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if( iBonusState == 0 ) {

                // Waits for the intro's dummy action; in normal mode the idle lights, prompt
                // voice-over and wait music start only then.
                if( pSprite_Timer.ActionsComplete() ) {
                    if( !bInstaSpinsEnabled ) {
                        this.StartIdleAnimation( fTime );

                        pSample_ClickAndSpin_VO.Play();
                        pSample_WaitToClick_Music.Loop();
                    }
                    iBonusState = 1;
                }

            } else if( iBonusState == 1 ) {

                // Keeps the lights cycling and the prompt blinking while waiting for input.
                this.UpdateSpinLights( fTime );
                this.FlashTouchToStart( fTime );
                
                // handle user click here
                if( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled ) {
                    if(!bInstaSpinsEnabled) {
                        this.StopTouchToStart( fTime );
                        
                        if( pSample_ClickAndSpin_VO.IsPlaying() ) {
                            pSample_ClickAndSpin_VO.Stop();
                        }
                        
                        if( pSample_Intro_VO.IsPlaying() ) {
                            // The intro voice-over's stop is queued on pSprite_Timer, while the
                            // prompt voice-over is stopped directly.
                            pSprite_Timer.QueueStopSound( fTime, pSample_Intro_VO, false );
                        }
                        
                        pSample_WaitToClick_Music.Stop();
                        pSample_WheelClickFast_SFX.Play();
                        
                        this.StopIdleAnimation( fTime );
                    }
                    
                    // The outcome is already decided; the wheel is only told which wedge to land
                    // on.
                    pCashSpinWheel.SpinToWedgeID( iWheelWedgeStop, true );
                    iBonusState = 2;
                }

            } else if( iBonusState == 2 ) {
                this.RotateWheelPointer( fTime );

                // Insta mode moves on without waiting for the wheel to report that it has stopped.
                if( pCashSpinWheel.IsStopped() || bInstaSpinsEnabled ) {
                    if(!bInstaSpinsEnabled) {
                        pSample_WheelClickFast_SFX.Stop();

                        // Queues the pointer's return from its current swing angle to 0, and
                        // starts the winning-wedge highlighter with its 1000 ms restart timer.
                        pSprite_WheelBonus_WheelPointer.QueueRotation( fTime, 50.0f, pSprite_WheelBonus_WheelPointer.GetRotation(), 0.0f );
                        pSprite_WheelBonus_WinningWedgeHighlighter.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
                        pSprite_WheelBonus_WinningWedgeHighlighter.QueueStartAnimation( fTime );
                        pSprite_WinLightTimer.QueueDummyAction( fTime, 1000.0f );
                        bHighlightingWinningWedge = true;
                        
                        // The result audio and count-up begin 250 ms after the wheel stops.
                        fTime += 250f;
                    }

                    // if it's a successfully triggered free games spin, we treat this as a 1:1 win.
                    if( (!bDoingFreeSpinsBeforeWheel && lWinAmountFromSpin > lTotalBetAmount) || 
                       
                        (bDoingFreeSpinsBeforeWheel && lWinAmountFromSpin > lTotalBetAmount * 2) ) {
                        if(!bInstaSpinsEnabled) {
                            pSprite_Timer.QueuePlaySound( fTime, pSample_Winner_VO, false );
                            // The count-up waits for the whole winner voice-over plus 250 ms.
                            fTime += pSample_Winner_VO.GetSampleLength()+250f;
                        }
                        m_Accumulator_WinAmount.Add( lWinAmountFromSpin, fCountupDuration, fTime );
                        
                        if(!bInstaSpinsEnabled) {
                            // The jackpot check uses iSelectedPrize, not the win multiplier; both
                            // jackpot cases loop the celebration music under their voice-over, and
                            // the celebration music is stopped in state 3.
                            if( iSelectedPrize == 2500 ) {
                                pSprite_Timer.QueuePlaySound( fTime, pSample_JackpotCelebration_Music, true );
                                pSprite_Timer.QueuePlaySound( fTime, pSample_JackpotMajor_VO, false );
    
                            } else if( iSelectedPrize == 50 ) {
                                pSprite_Timer.QueuePlaySound( fTime, pSample_JackpotCelebration_Music, true );
                                pSprite_Timer.QueuePlaySound( fTime, pSample_JackpotMinor_VO, false );
    
                            } else {
                                pSprite_Timer.QueuePlaySound( fTime, pSample_Bangup_Music, true );
                            }                            
                        }
                    } else {

                        // Here the count-up starts at once, and the bang-up music is queued to
                        // stop when the count-up should end.
                        m_Accumulator_WinAmount.Add( lWinAmountFromSpin, fCountupDuration, fTime );
                        
                        if(!bInstaSpinsEnabled) {
                            pSprite_Timer.QueuePlaySound( fTime, pSample_Bangup_Music, true );
                            pSprite_Timer.QueueStopSound( fTime + fCountupDuration, pSample_Bangup_Music, false );

                            if( !bDoingFreeSpinsBeforeWheel ) {
                                pSprite_Timer.QueuePlaySound( fTime, pSample_FreeGames_VO, false );
                                fTime += pSample_FreeGames_VO.GetSampleLength(); 
                            } else {
                                pSprite_Timer.QueuePlaySound( fTime, pSample_MoreFreeGames_VO, false );
                                fTime += pSample_MoreFreeGames_VO.GetSampleLength(); 
                            }
                            // The dummy action below lands 500 ms after the free-games voice-over
                            // ends.
                            fTime += 500f;
                        }
                    }
                    
                    
                    
                    // State 3 waits on this dummy action when the win is zero, because the
                    // accumulator then has nothing to count.
                    pSprite_Timer.QueueDummyAction( fTime, 10.0f );

                    this.iBonusState = 3;
                }

            } else if( iBonusState == 3 ) {
                // Advances the count-up and copies its value to the meter each pass.
                this.m_Accumulator_WinAmount.Update();
                this.UpdateCountupSprite();

                // Triggers once: either when the count-up has finished, or, for a zero win, when
                // the queued audio is done. bReadyToEndBonus blocks a second run.
                if( (!this.m_Accumulator_WinAmount.IsAdjusting() && !this.bReadyToEndBonus) ||
                   (this.lWinAmountFromSpin == 0 && !this.bReadyToEndBonus && this.pSprite_Timer.ActionsComplete()) ) {                    

                    if(!bInstaSpinsEnabled) {
                        pSprite_Timer.QueueStopSound( fTime, pSample_JackpotCelebration_Music, false );
                        pSprite_Timer.QueueStopSound( fTime, pSample_Bangup_Music, false );
                        
                        // With no prize the outro voice-over is delayed by half its length; with a
                        // prize it plays at once. For a 2000 ms sample, the outro flash starts at
                        // +2000 in the first case and at +1000 in the second.
                        if( iSelectedPrize == 0 ) {
                            fTime += pSample_Outro_VO.GetSampleLength()*0.5f;

                            pSprite_Timer.QueuePlaySound( fTime, pSample_Outro_VO, false );
                            fTime += pSample_Outro_VO.GetSampleLength()*0.5f;
                            // PerformWheelOutro returns 0 here, so the dummy action below falls at
                            // the start of the outro flash rather than at its end.
                            fTime += PerformWheelOutro( fTime );
                        } else {
                            pSprite_Timer.QueuePlaySound( fTime, pSample_Outro_VO, false );
                            fTime += pSample_Outro_VO.GetSampleLength()*0.5f;
                            fTime += PerformWheelOutro( fTime );
                        }                        
                    }
                    
                    // In insta mode this dummy action is at the current time, so the next branch
                    // can follow on a later pass.
                    pSprite_Timer.QueueDummyAction( fTime, 10.0f );                  
                    
                    this.bReadyToEndBonus = true;
                    
                } else if( pSprite_Timer.ActionsComplete() && this.bReadyToEndBonus ) {
                    
                    // Fades out whatever is left of the outro voice-over over 50 ms.
                    if(!bInstaSpinsEnabled) {
                        pSprite_Timer.QueueFadeOutSound( fTime, 50.0f, pSample_Outro_VO, false );
                    }

                    iBonusState = 4;
                    
                    // Stops the highlighter from being restarted by UpdateBonusRoundGraphics.
                    pSprite_WinLightTimer.ClearActionsQueue();
                    bHighlightingWinningWedge = false;
                }

            } else if(iBonusState == 4) {
                // Runs on every poll once finished, stopping both music tracks directly in case a
                // queued stop did not end them.
                if(!bInstaSpinsEnabled) {
                    pSample_JackpotCelebration_Music.Stop();
                    pSample_Bangup_Music.Stop();
                }
            }
        }

        /// <summary>
        /// Only positive values update the text, so a zero win keeps the formatted zero set in
        /// ActivateBonusRound.
        /// </summary>
        protected virtual void UpdateCountupSprite() {
            long returnMe = this.m_Accumulator_WinAmount.GetCurrentValue();
            if(returnMe > 0)
                this.pSprite_WheelBonus_Countup.SetText( HydraUtil.GetFormattedNumberStringFromPennies( returnMe, true, this.m_iBetPerLine >= 100L, true, 1, true ) );            
        }

        public virtual bool GetIsBonusReadyToEnd() {
            return (this.iBonusState == 4);
        }

        /// <summary>
        /// Updates the timer sprites first, then the visible sprites, then the wheel.
        /// </summary>
        public virtual void UpdateBonusRoundGraphics() {

            float fTime = PhantomUtil.PhantomGetTimeMS();
            
            this.pSprite_Timer.Update();
            this.pSprite_SpinLightTimer.Update();
            this.pSprite_WinLightTimer.Update();
            this.pSprite_WheelPointerTimer.Update();
            
            this.pSprite_WheelBonus_Background.Update();
            
            // Copies the wheel's rotation onto the centre piece so the two turn together.
            this.pSprite_WheelBonus_WheelCenter.SetRotation( this.pCashSpinWheel.GetControlSprite().GetRotation() + 0.0f );  
            this.pSprite_WheelBonus_WheelCenter.Update();
            
            this.pSprite_WheelBonus_WhiteFlash.Update();

            this.pSprite_WheelBonus_ChaseLights.Update();
            this.pSprite_WheelBonus_WinMeterBG.Update();
            this.pSprite_WheelBonus_Countup.Update();
            
            this.pSprite_WheelBonus_WheelPointer.Update();
            this.pSprite_WheelBonus_WinningWedgeHighlighter.Update();
            
            // Restarts the highlighter every 1000 ms until state 3 clears the flag.
            if( this.bHighlightingWinningWedge ) {
                if( this.pSprite_WinLightTimer.ActionsComplete() ) {
                    this.pSprite_WheelBonus_WinningWedgeHighlighter.QueueStartAnimation( fTime );
                    this.pSprite_WinLightTimer.QueueDummyAction( fTime, 1000.0f );
                }
            }
            
            this.pSprite_TouchToStart.Update();
            this.pCashSpinWheel.Update();
        }

        /// <summary>
        /// Draws back to front, with the white flash on top so it can cover everything. The meter
        /// and count-up are drawn again after the wheel, so they end up above it.
        /// </summary>
        public virtual void DrawBonusRoundGraphics() {
            this.pSprite_WheelBonus_Background.Draw();            
            this.pSprite_WheelBonus_ChaseLights.Draw();
            this.pSprite_WheelBonus_WinMeterBG.Draw();
            this.pSprite_WheelBonus_Countup.Draw();
            this.pCashSpinWheel.Draw();
            this.pSprite_WheelBonus_WinMeterBG.Draw();
            this.pSprite_WheelBonus_Countup.Draw();
            this.pSprite_WheelBonus_WheelCenter.Draw();
            this.pSprite_WheelBonus_WheelPointer.Draw();
            this.pSprite_WheelBonus_WinningWedgeHighlighter.Draw();
            this.pSprite_TouchToStart.Draw();
            this.pSprite_WheelBonus_WhiteFlash.Draw();
        }
        
        /// <summary>
        /// Wraps once: for example, 344.4 + 30 = 374.4 becomes 14.4. A single subtraction is enough
        /// while the start is below 360 and the width is at most 360.
        /// </summary>
        private float GetWedgeEnd( float fStart, float fWidth ) {
            float fEnd = fStart + fWidth;

            if( fEnd > 360.0f ) {
                fEnd -= 360.0f;
            }

            return fEnd;
        }
    }
}
