/*
 * Animates a pot that bat sprites fly into, raising a coin level shown as enabled layers of the
 * pot's animated composition, and then closes the pot, bursts it open and reveals the jackpot
 * meters. StartBatFlyingAnimation queues five bat flights and adds one timed dummy sprite to a
 * pending list. Update advances every sprite each frame and counts a dummy as one arrival once its
 * actions finish. Every iBatsFlyPerFill arrivals, AddCoinsToBowl enables the next idle-pot coin
 * layer. PlayPotCloseAnimation copies that level onto the closing pot, StartPotBurstAnimation
 * shows the burst and the meters, and ResetBowl returns to an empty idle pot.
 */
using System;
using System.Xml.Serialization;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
    [Il2CppSetOption(Option.NullChecks, false)] // deactivate check for accessing null objects
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)] // deactivate check for accessing items outside array bounds
    [Il2CppSetOption(Option.DivideByZeroChecks, false)] // deactivate check for division by zero

    public class DancingDrumsBatBowl
    {
        /// <summary>
        /// Supplies the textures, compositions, particles, sounds, fonts and the coordinate loader
        /// that maps rect ids to mid points.
        /// </summary>
        private DancingDrumsAssetMap pAssetMap;
        /// <summary>
        /// Queried only for the progressive multiplier texts when the jackpot meters are shown.
        /// </summary>
        private DancingDrumsSlotGame pSlotGame;

        #region Constants

        /// <summary>
        /// Must not exceed the length of iIdlePotCoinLayers and iPotBurstCoinLayers (8 each),
        /// because both are indexed from 0 to MAX_COIN_LEVELS - 1.
        /// </summary>
        private const Int32 MAX_COIN_LEVELS = 8; //this is now the max of jackpot
        private const Single _FLOAT_ZERO = 0.0f;
        private const Single _FLOAT_ONE = 1.0f;

        #endregion

        private PhantomPoint pPoint_Mid;
        /// <summary>
        /// Arrivals counted since the last ResetPotCoinLevels; tested modulo iBatsFlyPerFill in
        /// Update to decide when a coin level is added.
        /// </summary>
        private Int32 iBatsFlyInBowlCount = 0;
        private Int32 iBatsFlyPerFill = 0;
        /// <summary>
        /// Ranges from 0 to MAX_COIN_LEVELS - 1 (0..7) and also indexes the coin layer arrays.
        /// </summary>
        private Int32 iCurrentCoinLevel = 0;
        /// <summary>
        /// Pot set chosen by SetPotPosition; valid values are 0..4, matching iRectPot and
        /// pSprite_PotBurstCoin.
        /// </summary>
        private Int32 iCurrentReelIndex = 0;

        private PhantomSprite pSprite_PickemBG;
        private PhantomSprite pSprite_PotIdle;
        private PhantomSprite pSprite_PotClose;
        private PhantomSprite pSprite_PotBurst;
        private PhantomSprite pSprite_PotCloseIdle;
        private PhantomSprite pSprite_PotStar;
        /// <summary>
        /// One burst-coin composition per pot set; StartPotBurstAnimation and ResetBowl pick the
        /// entry for iCurrentReelIndex.
        /// </summary>
        private PhantomSprite[] pSprite_PotBurstCoin;
        /// <summary>
        /// Fifteen bat sprites in three groups of five; MoveBatFlyingToPot picks a group from
        /// reelID.
        /// </summary>
        private PhantomSprite[] pSprite_FUBatFlyToPot;

        /// <summary>
        /// Index 0 is Grand, 1 Major, 2 Minor, 3 Mini, the reverse of the multiplier indexes used
        /// in ShowJackpotMeter.
        /// </summary>
        private PhantomSprite[] pSprite_JackpotMeter;
        private PhantomSprite pSprite_MeterText_Grand;
        private PhantomSprite pSprite_MeterText_Major;
        private PhantomSprite pSprite_MeterText_Minor;
        private PhantomSprite pSprite_MeterText_Mini;
        
        //We use iIdlePotCoinLayers to move in coin level. There is no specific layer for level 0 ie, empty coin, as it will auto set to enable it when fliped.
        private Int32[] iIdlePotCoinLayers;

        //We need GetCurrentPotIndexRectId to get rect for dynamic position of art heights
        private Int32[] iRectPot; 

        /// <summary>
        /// Holds only timing dummies, one per StartBatFlyingAnimation call, not the visible bats;
        /// each removal counts one arrival.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_FuBatsSprites;

        //Coin layers of the closing pot; layers above the current coin level are disabled.
        private Int32[] iPotBurstCoinLayers;
        
        #region Constructor

        public DancingDrumsBatBowl(DancingDrumsSlotGame _pSlotGame, DancingDrumsAssetMap _pAssetMap, Int32 batsFlyPerFill)
        {
            // Must run first: it sets iBatsFlyPerFill to 0, so the constructor argument is stored
            // only after it.
            InitDeclareVariable();
            pSlotGame = _pSlotGame;
            pAssetMap = _pAssetMap;
            iBatsFlyPerFill = batsFlyPerFill;
            // Needs pAssetMap, so it follows the assignments above; it creates every pot sprite at
            // the set 0 position.
            InitAECompParticle();

            // Runs after the sprites exist, because it disables layers on pSprite_PotIdle's
            // composition.
            ResetPotCoinLevels();
            InitJackpotMeters();
        }

        private void InitDeclareVariable()
        {
            // Normalised centre point, used as the placement for sprites that are full-screen or
            // repositioned later.
            pPoint_Mid              = new PhantomPoint(0.50f, 0.50f);
            iBatsFlyInBowlCount     = 0;
            iBatsFlyPerFill         = 0;
            iCurrentCoinLevel       = 0;
            iCurrentReelIndex       = 0;

            pSprite_PotIdle                         = new PhantomSprite();
            pSprite_PotClose                        = new PhantomSprite();
            pSprite_PotCloseIdle                    = new PhantomSprite();
            pSprite_PotBurst                        = new PhantomSprite();
            pSprite_PickemBG                        = new PhantomSprite();
            pSprite_PotStar                         = new PhantomSprite();
            pSprite_MeterText_Grand                 = new PhantomSprite();
            pSprite_MeterText_Major                 = new PhantomSprite();
            pSprite_MeterText_Minor                 = new PhantomSprite();
            pSprite_MeterText_Mini                  = new PhantomSprite();

            pList_FuBatsSprites                     = new PhantomArrayList<PhantomSprite>();

            // Array sizes fix the valid index ranges: 5 pot sets, 15 bats (3 groups of 5) and 4
            // jackpot meters.
            pSprite_PotBurstCoin                    = new PhantomSprite[5];
            pSprite_FUBatFlyToPot                   = new PhantomSprite[15];
            pSprite_JackpotMeter                    = new PhantomSprite[4];

            // Level n uses composition layer 4 + n, so level 0 is layer 4 and level 7 is layer 11.
            iIdlePotCoinLayers                      = new Int32[] { 4, 5, 6, 7, 8, 9, 10, 11 };
            iPotBurstCoinLayers                     = new Int32[] { 4, 5, 6, 7, 8, 9, 10, 11 };
            iRectPot                                = new int[] { 14, 14, 42, 53, 69 };
        }

        private void InitAECompParticle()
        {
            // Taken before the sprites are built, so the idle pot animation is queued from the
            // moment construction began.
            Single SFSTime_Start = PhantomUtil.PhantomGetTimeMS();

            // T_00446 || Bowl animation || start
            Int32   iLayer;
            PhantomSprite pSprite_Particle = new PhantomSprite();

            for (iLayer = 0; iLayer < pSprite_FUBatFlyToPot.Length; iLayer++)
            {
                // The bats start at zero fade; MoveBatFlyingToPot sets their fade, position and
                // scale again before each flight.
                pSprite_FUBatFlyToPot[iLayer] = PhantomSpriteFactory.CreateTextureSprite(pAssetMap.pTexture_FuBat, pPoint_Mid, _FLOAT_ZERO);
            }

            // T_01340 || Coin Burst || start
            pSprite_PickemBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_FuBatBG, pPoint_Mid, _FLOAT_ZERO);

            // The idle pot is the only pot sprite created visible; the close, close-idle, star and
            // burst sprites start at zero and are faded in by queued actions.
            pSprite_PotIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_Bowl_IdleOpen, pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(0)), _FLOAT_ONE);

            pSprite_PotClose = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_Bowl_Close, pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(0)), _FLOAT_ZERO);

            pSprite_PotCloseIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_Bowl_IdleClose, pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(0)), _FLOAT_ZERO);

            pSprite_PotStar = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_Bowl_Star, pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(0)), _FLOAT_ZERO);

            pSprite_PotBurst = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_Bowl_Burst, pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(0)), _FLOAT_ZERO);

            // The particle system is cloned so this composition's layer 5 gets its own instance
            // instead of sharing the asset's.
            pSprite_Particle.CreateFromParticleSystem(pAssetMap.pParticle_PotBrust.Clone());
            pSprite_PotBurst.GetAEComp().ReplaceLayerWithPhantomSprite(5, pSprite_Particle);

            for (iLayer = 0; iLayer < pSprite_PotBurstCoin.Length; iLayer++)
            {
                pSprite_PotBurstCoin[iLayer] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAeComp_Bowl_BurstCoin[iLayer], pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(0)), _FLOAT_ZERO);
            }

            pSprite_PotIdle.QueueStartAnimation(SFSTime_Start);
            // T_00446 || Bowl animation || end
        }

        /// <summary>
        /// Moves the five pot sprites to the rect of set iSet and stores it for the burst coin and
        /// reset calls; iSet must be in 0..4.
        /// </summary>
        public void SetPotPosition(Int32 iSet)
        {
            iCurrentReelIndex = iSet;
  
            PhantomPoint pCoordinatesMid = pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(iCurrentReelIndex));

            pSprite_PotIdle.SetMidPosition(pCoordinatesMid);
            pSprite_PotClose.SetMidPosition(pCoordinatesMid);
            pSprite_PotCloseIdle.SetMidPosition(pCoordinatesMid);
            pSprite_PotBurst.SetMidPosition(pCoordinatesMid);
            pSprite_PotStar.SetMidPosition(pCoordinatesMid);
        }

        #endregion


        /// <summary>
        /// Takes effect for later arrivals; a non-zero value is needed before any dummy completes,
        /// since Update divides the arrival count by it.
        /// </summary>
        public void SetBatsFlyPerFill(Int32 batsFlyePerFill)
        {
            iBatsFlyPerFill = batsFlyePerFill;
        }

        #region Update

        /// <summary>
        /// Each frame every sprite is advanced; the pending-dummy loop is what turns finished
        /// flights into coin levels.
        /// </summary>
        public void Update()
        {
            pSprite_PotIdle.Update();
            pSprite_PotClose.Update();
            pSprite_PotCloseIdle.Update();
            pSprite_PotStar.Update();
            pSprite_PotBurst.Update();

            for (Int32 i = 0; i < pSprite_PotBurstCoin.Length; i++)
            {
                pSprite_PotBurstCoin[i].Update();
            }

            for (Int32 i = 0; i < pSprite_JackpotMeter.Length; i++)
            {
                pSprite_JackpotMeter[i].Update();
            }
            
            pSprite_PickemBG.Update();
            
            for (Int32 i = 0; i < pSprite_FUBatFlyToPot.Length; i++)
            {
                pSprite_FUBatFlyToPot[i].Update();
            }

            // Example: with iBatsFlyPerFill = 3, the 3rd, 6th and 9th completed dummies each call
            // AddCoinsToBowl, and the others only raise the count.
            for (Int32 i = 0; i < pList_FuBatsSprites.Size(); i++)
            {
                pList_FuBatsSprites.At(i).Update();
                if (pList_FuBatsSprites.At(i).ActionsComplete())
                {
                    iBatsFlyInBowlCount++;
                    if (iBatsFlyInBowlCount % iBatsFlyPerFill == 0)
                    {
                        AddCoinsToBowl();
                    }

                    pList_FuBatsSprites.RemoveAt(i);
                    // Removing shifts the later entries down, so the index is stepped back to
                    // avoid skipping the element that moved into slot i.
                    i--;
                }
            }
        }

        /// <summary>
        /// Draw order is the layering: idle and closed pots first, then burst, coins, star and, on
        /// top, the flying bats.
        /// </summary>
        public void Draw()
        {
            pSprite_PotIdle.Draw();
            pSprite_PotCloseIdle.Draw();
            pSprite_PotBurst.Draw();

            for (Int32 i = 0; i < pSprite_PotBurstCoin.Length; i++)
            {
                pSprite_PotBurstCoin[i].Draw();
            }

            pSprite_PotStar.Draw();

            for (Int32 i = 0; i < pSprite_FUBatFlyToPot.Length; i++)
            {
                pSprite_FUBatFlyToPot[i].Draw();
            }
        }
        /// <summary>
        /// Background and meters are drawn through a separate call, so the caller can place them
        /// beneath other content.
        /// </summary>
        public void DrawBG()
        {
            pSprite_PickemBG.Draw();

            for (Int32 i = 0; i < pSprite_JackpotMeter.Length; i++)
            {
                pSprite_JackpotMeter[i].Draw();
            }
        }

        /// <summary>
        /// Drawn separately from Draw, so the caller decides where the closing lid falls in its own
        /// layering.
        /// </summary>
        public void DrawPotClose()
        {
            pSprite_PotClose.Draw();
        }

        #endregion


        /// <summary>
        /// reelID selects the bat group (1..3) and iSetID the target pot rect (0..4); times are in
        /// the same millisecond clock as PhantomGetTimeMS.
        /// </summary>
        public void StartBatFlyingAnimation(Int32 reelID, Single startTime, PhantomPoint startPosition, Single speed, Int32 iSetID)
        {
            // Move Bat flying from the Bat position to Bowl position

            Single fDuration = MoveBatFlyingToPot(reelID, startTime, startPosition, speed, iSetID);

            // The latest bat begins shrinking at its offset plus 3/4 of speed, which equals
            // startTime + fDuration - speed / 4; the star fades in at that moment. Example: speed
            // 800 and a latest offset of 300 give fDuration 1100, so the fade starts at startTime
            // + 900.
            Single fStar_FadeInTime = (startTime + fDuration) - speed / 4;
            pSprite_PotStar.QueueFade(fStar_FadeInTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);
            
            // Let's play the idle star animation even after the level has gone up (only if it is not playing already)
            if (!pSprite_PotStar.GetAEComp().IsAnimating())
            {
                // The star animation is queued only when it is not already running, so repeated
                // flights keep one continuous loop.
                pSprite_PotStar.QueueStartAnimation(fStar_FadeInTime);
            }

            // Its dummy action ends when the last of the five bats lands, so Update counts one
            // arrival per call, not one per bat.
            PhantomSprite pSprite_Dummy = new PhantomSprite();
            pSprite_Dummy.QueueDummyAction(startTime, fDuration);
            pList_FuBatsSprites.Add(pSprite_Dummy);
        }

        /// <summary>
        /// Returns the time from startTime until the last of the five bats finishes; Update and the
        /// star fade both rely on that value.
        /// </summary>
        private Single MoveBatFlyingToPot(Int32 reelID, Single startTime, PhantomPoint startPosition, Single speed, Int32 iSetID)
        {
            Single fDuration                = speed;
            // Example: speed 800 gives 200, so each bat grows over its first 200 ms and shrinks
            // over its last 200 ms.
            Single fSpeedDivider            = fDuration / 4;            // time for every sprite to scale from 0,1 to 0,75

            Single fScaleMinimal            = _FLOAT_ONE * 0.1f;
            Single fScaleMaximal            = _FLOAT_ONE * 0.75f;
            Single fRotationStart           = _FLOAT_ZERO;
            Single fRotation                = _FLOAT_ZERO + 60;
            Single fDelayTime               = _FLOAT_ZERO;
            Int32 iSpriteStart;
            // * 5 because i use 5 Fu Bat sprites for a burst.
            // 1 - 5,      2 = 6 - 10,     3 = 11 - 15
            Int32 iBatStartArrayCalc        = 5;
            // Example: reelID 1 uses sprites 0..4, reelID 2 uses 5..9 and reelID 3 uses 10..14;
            // any other value indexes outside the 15-sprite array.
            Int32 iBatSpriteCollectionStart = (reelID - 1) * iBatStartArrayCalc;

            PhantomPoint pPointBowlSkewed = pAssetMap.pCoordLoader.GetMidPoint(GetCurrentPotIndexRectId(iSetID));

            // X axis is shifted a little, so the bat flies deeper into the bowl center
            pPointBowlSkewed = new PhantomPoint(pPointBowlSkewed.x - 0.055f, pPointBowlSkewed.y);


            for (iSpriteStart = iBatSpriteCollectionStart; iSpriteStart < (iBatSpriteCollectionStart + iBatStartArrayCalc); ++iSpriteStart)
            {
                // Notice, it gets in this scene again, so it has to be reset. Oy! 
                pSprite_FUBatFlyToPot[iSpriteStart].SetMidPosition(startPosition);
                pSprite_FUBatFlyToPot[iSpriteStart].SetFadeLevel(_FLOAT_ONE);
                pSprite_FUBatFlyToPot[iSpriteStart].SetScale(_FLOAT_ZERO);
                pSprite_FUBatFlyToPot[iSpriteStart].StartAnimation();

                // The random horizontal value bends each parabola differently and also chooses the
                // spin direction below.
                Single fBatRandomX = UnityEngine.Random.Range(-0.4f, 0.35f);
                // Staggers the bats by up to 500 ms after startTime, so they do not arrive
                // together.
                Single fTimeOffset = UnityEngine.Random.Range(startTime, (startTime + 500));
                // The latest arrival of any bat, measured from startTime, is returned as the
                // "duration": its random offset plus the length of a single flight.
                fDelayTime         = Mathf.Max(fDelayTime, fTimeOffset - startTime + fDuration);

                pSprite_FUBatFlyToPot[iSpriteStart].QueueScale(fTimeOffset,                                                       fScaleMinimal,  fScaleMaximal,  fSpeedDivider);
                // Begins at 3/4 of the flight and ends at offset + fDuration, so each bat shrinks
                // to nothing as it reaches the pot.
                pSprite_FUBatFlyToPot[iSpriteStart].QueueScale(fTimeOffset + fSpeedDivider * 3,                                   fScaleMaximal,  _FLOAT_ZERO,    fSpeedDivider);
                // Bats with a positive random value turn to -60 degrees and the rest to +60, so
                // the spin follows the side of the curve.
                pSprite_FUBatFlyToPot[iSpriteStart].QueueRotation(fTimeOffset,                                                    fDuration,      fRotationStart, fBatRandomX > 0 ? fRotation * (-1) : fRotation);
                pSprite_FUBatFlyToPot[iSpriteStart].QueueSkewedParabolaHorizontal(fTimeOffset,                                    startPosition,  pPointBowlSkewed, fBatRandomX, fDuration);
            }

            // The caller uses this delay both to time the star fade-in and as the length of
            // the dummy action that counts one arrival.
            return fDelayTime;
        }
       
        #region Pot Fill

        /// <summary>
        /// Swaps the open idle pot for the lid-closing animation at fCloseTime, then for the closed
        /// idle loop once that animation's full duration has passed.
        /// </summary>
        public void PlayPotCloseAnimation(Single fCloseTime)
        {
            Single fStart = fCloseTime;
            Single fLidClose_SoundStartTime = 200f;                 // closing lid

            Single fLidClose_SoundDuration = pAssetMap.pAeComp_Bowl_Close.GetAnimationDuration();

            // Start
            pSprite_PotIdle.QueueFade(fStart, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);    // Hide Idle, should no longer be used
            // Must run before the close animation starts, so the closing pot shows the same coins
            // the idle pot had.
            SetPotBurstToCurrentCoinLevel();                                            // set coin level of the closing pot
            pSprite_PotClose.QueueFade(fStart, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);   // show animationStartPot
            pSprite_PotClose.QueueStartAnimation(fStart);

            // End
            fStart += fLidClose_SoundDuration;

            // The lid sound is queued 200 ms before the close animation ends.
            pSprite_PotClose.QueuePlaySound(fStart - fLidClose_SoundStartTime, pAssetMap.pSample_Lid_closing, false);
            pSprite_PotClose.QueueFade(fStart, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);   // hide animationStartPot      
            pSprite_PotCloseIdle.QueueFade(fStart, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);    
            pSprite_PotCloseIdle.QueueStartAnimation(fStart);
        }

        
        /// <summary>
        /// Everything starts 400 ms after fTime: the closed pot is hidden and the burst, the coins
        /// for iCurrentReelIndex and the background are shown together.
        /// </summary>
        public void StartPotBurstAnimation(Single fTime)
        {
            Single fAnimationIdleOpen_Delay = 400f;                 //when the jackpot explodes

            Single fAnimationStartTime      = fTime + fAnimationIdleOpen_Delay;
            Single fAnimationAfter          = pSprite_PotCloseIdle.GetAEComp().GetAnimationDuration();

            pSprite_PotCloseIdle.QueueFade(fAnimationStartTime, _FLOAT_ONE, _FLOAT_ZERO, _FLOAT_ZERO);                              //Hide Anticipation
            pSprite_PotCloseIdle.QueuePlaySound(fAnimationStartTime, pAssetMap.pSample_coin_burst_Stretch);
            // The stretch sound fades out one closed-idle animation length after it starts, the
            // same moment the burst-open sound is queued.
            pSprite_PotCloseIdle.QueueFadeOutSound(fAnimationStartTime + fAnimationAfter, _FLOAT_ZERO, pAssetMap.pSample_coin_burst_Stretch ,false);

            pSprite_PotBurst.QueueFade(fAnimationStartTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);                                   //Show Burstopen
            pSprite_PotBurst.QueueStartAnimation(fAnimationStartTime);
            pSprite_PotBurst.QueuePlaySound(fAnimationStartTime + fAnimationAfter, pAssetMap.pSample_coin_burst_Open);

            pSprite_PotBurstCoin[iCurrentReelIndex].QueueFade(fAnimationStartTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);            //Show Open animation of the bowl with the coins
            pSprite_PotBurstCoin[iCurrentReelIndex].QueueStartAnimation(fAnimationStartTime);

            pSprite_PickemBG.QueueFade(fAnimationStartTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ONE);                                   //Show optional BG animation
            pSprite_PickemBG.QueueStartAnimation(fAnimationStartTime);

            // The meters are timed from the current clock rather than from fTime, so they appear 3
            // s after this call.
            ShowJackpotMeter();
        }

        /// <summary>
        /// Enables coin layers 0..iCurrentCoinLevel on the closing pot and disables the rest.
        /// Example: level 2 enables layers 4, 5 and 6 and disables 7 through 11.
        /// </summary>
        private void SetPotBurstToCurrentCoinLevel()
        {
            for (Int32 j = 0; j < MAX_COIN_LEVELS; ++j)
            {
                var bHide = j <= iCurrentCoinLevel ? false : true;
                pSprite_PotClose.GetAEComp().SetLayerDisabled(iPotBurstCoinLayers[j], bHide);
            }
        }

        /// <summary>
        /// Disables all eight idle coin layers, then enables only the level 0 layer (4), and resets
        /// both the level and the arrival count.
        /// </summary>
        private void ResetPotCoinLevels()
        {
            for (Int32 i = 0; i < MAX_COIN_LEVELS; i++)
            {
                pSprite_PotIdle.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[i], true);
            }

            iCurrentCoinLevel = 0;
            iBatsFlyInBowlCount = 0;
            pSprite_PotIdle.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iCurrentCoinLevel], false);
        }
        #endregion
  
        
        #region Jackpot Meter

        /// <summary>
        /// index selects the particle system; particleLayer and fontLayer are layer indexes in anim
        /// that are replaced by that particle sprite and by pFontSprite.
        /// </summary>
        private PhantomSprite CreateSpriteFromAECompJackpotMeter(Int32 index, AnimatingAEComposition anim, PhantomPoint pPoint, Int32 particleLayer, Int32 fontLayer, PhantomSprite pFontSprite)
        {
            PhantomSprite pSprite_Odd = new PhantomSprite();
            PhantomSprite pSprite_Particle = new PhantomSprite();

            pSprite_Odd = PhantomSpriteFactory.CreateAnimatingAECompSprite(anim, pPoint, _FLOAT_ZERO);
            pSprite_Particle.CreateFromParticleSystem(pAssetMap.pParticle_JackpotMeter[index].Clone());

            pSprite_Odd.GetAEComp().ReplaceLayerWithPhantomSprite(particleLayer, pSprite_Particle);
            pSprite_Odd.GetAEComp().ReplaceLayerWithPhantomSprite(fontLayer, pFontSprite);

            return pSprite_Odd;
        }

        /// <summary>
        /// Each meter composition is cloned, so the four meters animate independently, and its text
        /// sprite is kept in a field so ShowJackpotMeter can change the text later.
        /// </summary>
        private void InitJackpotMeters()
        {
            pSprite_MeterText_Grand = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_JM_Grand, pPoint_Mid, _FLOAT_ONE, string.Empty, _FLOAT_ONE);
            pSprite_JackpotMeter[0] = CreateSpriteFromAECompJackpotMeter(0, pAssetMap.pAeComp_Jackpot_Meter_Grand.Clone(),   pAssetMap.pCoordLoader.GetMidPoint(15), 11, 12, pSprite_MeterText_Grand);

            pSprite_MeterText_Major = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_JM_Common, pPoint_Mid, _FLOAT_ONE, string.Empty, _FLOAT_ONE);
            pSprite_JackpotMeter[1] = CreateSpriteFromAECompJackpotMeter(1, pAssetMap.pAeComp_Jackpot_Meter_Major.Clone(),   pAssetMap.pCoordLoader.GetMidPoint(16), 7, 8, pSprite_MeterText_Major);

            pSprite_MeterText_Minor = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_JM_Common, pPoint_Mid, _FLOAT_ONE, string.Empty, _FLOAT_ONE);
            pSprite_JackpotMeter[2] = CreateSpriteFromAECompJackpotMeter(2, pAssetMap.pAeComp_Jackpot_Meter_Minor.Clone(),   pAssetMap.pCoordLoader.GetMidPoint(17), 5, 6, pSprite_MeterText_Minor);

            pSprite_MeterText_Mini = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFont_JM_Common, pPoint_Mid, _FLOAT_ONE, string.Empty, _FLOAT_ONE);
            pSprite_JackpotMeter[3] = CreateSpriteFromAECompJackpotMeter(3, pAssetMap.pAeComp_Jackpot_Meter_Mini.Clone(),   pAssetMap.pCoordLoader.GetMidPoint(18), 5, 6, pSprite_MeterText_Mini);

            // Grand is shown at 1.1, Major at 1.0, and Minor and Mini at 0.9.
            pSprite_JackpotMeter[0].SetScale(_FLOAT_ONE + 0.1f);
            pSprite_JackpotMeter[1].SetScale(_FLOAT_ONE);
            pSprite_JackpotMeter[2].SetScale(_FLOAT_ONE - 0.1f);
            pSprite_JackpotMeter[3].SetScale(_FLOAT_ONE - 0.1f);

            pSprite_JackpotMeter[0].SetMidPosition(pAssetMap.pCoordLoader.GetMidPoint(15));
            pSprite_JackpotMeter[1].SetMidPosition(pAssetMap.pCoordLoader.GetMidPoint(16));
            pSprite_JackpotMeter[2].SetMidPosition(pAssetMap.pCoordLoader.GetMidPoint(17));
            pSprite_JackpotMeter[3].SetMidPosition(pAssetMap.pCoordLoader.GetMidPoint(18));
        }

        /// <summary>
        /// Refreshes the four meter texts from the slot game, then queues all four meters to fade
        /// in and animate together.
        /// </summary>
        private void ShowJackpotMeter()
        {
            Single fTime = PhantomUtil.PhantomGetTimeMS();
            Single fStart;

            // refresh the meter texts every time the meters are shown
            pSprite_MeterText_Mini.SetText(pSlotGame.GetProgressiveMultipliers(0));
            pSprite_MeterText_Minor.SetText(pSlotGame.GetProgressiveMultipliers(1));
            pSprite_MeterText_Major.SetText(pSlotGame.GetProgressiveMultipliers(2));
            pSprite_MeterText_Grand.SetText(pSlotGame.GetProgressiveMultipliers(3));

            fTime += 3000f;

            // jackpot meter
            for (Int32 i = 0; i < pSprite_JackpotMeter.Length; ++i)
            {
                fStart = fTime;
                pSprite_JackpotMeter[i].QueueFade(fStart, _FLOAT_ZERO, _FLOAT_ONE, 500f);
                pSprite_JackpotMeter[i].QueueStartAnimation(fStart);
            }
        }

        /// <summary>
        /// Fades all four meters out starting now; used only by ResetBowl.
        /// </summary>
        private void HideJackpotMeter()
        {
            Single fTime = PhantomUtil.PhantomGetTimeMS();
            Single fStart;

            for (Int32 i = 0; i < pSprite_JackpotMeter.Length; ++i)
            {
                fStart = fTime;
                pSprite_JackpotMeter[i].QueueFade(fStart, _FLOAT_ONE, _FLOAT_ZERO, 50f);
            }
        }

        #endregion

        /// <summary>
        /// Valid only for iSetID 0..4, the length of iRectPot.
        /// </summary>
        private Int32 GetCurrentPotIndexRectId(Int32 iSetID)
        {
            return iRectPot[iSetID];
        }

        /// <summary>
        /// Adds one level up to the cap of 7 and enables that level's layer; lower layers stay
        /// enabled, so the coins build up. Example: at level 3 it enables layer 8, and at level 7
        /// nothing changes.
        /// </summary>
        private void AddCoinsToBowl()
        {
            if(iCurrentCoinLevel < (MAX_COIN_LEVELS - 1))
            {
                iCurrentCoinLevel += 1;
                pSprite_PotIdle.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iCurrentCoinLevel], false);
            }
        }

        /// <summary>
        /// Clears pending dummies first, so flights still in the air no longer count, then hides
        /// the meters and burst visuals and shows the idle pot again.
        /// </summary>
        public void ResetBowl()
        {
            Single fTime = PhantomUtil.PhantomGetTimeMS();
            Single fAnimationAfter = 500f;
            pList_FuBatsSprites.Clear();
            HideJackpotMeter();

            // The idle pot is shown immediately, while the burst, its coins and the background
            // fade out with 500 passed as the fade argument.
            pSprite_PotIdle.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, _FLOAT_ZERO);
            pSprite_PotBurst.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, fAnimationAfter);
            pSprite_PotBurstCoin[iCurrentReelIndex].QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, fAnimationAfter);
            pSprite_PickemBG.QueueFade(fTime, _FLOAT_ONE, _FLOAT_ZERO, fAnimationAfter);

            // Runs last so the new idle pot shows only the level 0 coin layer and the arrival
            // count starts again from zero.
            ResetPotCoinLevels();
        }
    }
}
