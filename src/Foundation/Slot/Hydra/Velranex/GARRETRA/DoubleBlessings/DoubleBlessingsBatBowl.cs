using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    /// <summary>
    /// Bonus-stage bowl that bats fly into: owns the bowl, burst, pick'em background, bat and
    /// jackpot meter sprites, and tracks how full the bowl is with coins.
    /// </summary>
    public class DoubleBlessingsBatBowl
    {
        #region Member Variables
        DoubleBlessingsAssetMap				_assetMap_Game;

        /// <summary>
        /// Coin levels run 0 to MAX_COIN_LEVELS - 1, one per entry in iIdlePotCoinLayers and
        /// iPotBurstCoinLayers, so both arrays need at least this many entries.
        /// </summary>
        const int MAX_COIN_LEVELS = 8;

        PhantomPoint point_CenterScreen;
        int iBatsFlyInBowlCount;
        int iBatsFlyPerFill;
        int iCurrentCoinLevel;
        int iActiveSet;

        PhantomSprite sprite_PickemBG;
        PhantomSprite sprite_PotIdle;
        PhantomSprite sprite_PotClose;
        PhantomSprite sprite_PotBurst;
        PhantomSprite sprite_PotCloseIdle;
        PhantomSprite sprite_PotStar;
        PhantomSprite[] sprites_PotBurstCoin;

        PhantomSprite[] sprites_FUBatFlyToPot;

        PhantomSprite[] sprites_JackpotMeter;

        PhantomSprite sprite_MeterText_Grand;
        PhantomSprite sprite_MeterText_Major;
        PhantomSprite sprite_MeterText_Minor;
        PhantomSprite sprite_MeterText_Mini;

        List<PhantomSprite> list_FuBatsSprites;

        int[] iIdlePotCoinLayers;
        int[] iRectPot;
        int[] iPotBurstCoinLayers;
        
        bool ShowAsCash;
        #endregion

        /// <summary>
        /// batsFlyPerFill must be non-zero before Update counts an arrival, because Update takes
        /// the arrival count modulo it.
        /// </summary>
        public DoubleBlessingsBatBowl(DoubleBlessingsAssetMap _pAssetMap, int batsFlyPerFill, bool _ShowAsCash)
        {
            // Must run first because it allocates the sprite arrays that InitAECompParticle fills;
            // it also sets iBatsFlyPerFill to 0, so the parameter has to be assigned after it.
            InitDeclareVariable();
            _assetMap_Game = _pAssetMap;
            iBatsFlyPerFill = batsFlyPerFill;
            ShowAsCash = _ShowAsCash;
            InitAECompParticle();
            // Runs after InitAECompParticle because it needs sprite_PotIdle to exist.
            ResetPotCoinLevels();
            InitJackpotMeters();
        }

        private void InitDeclareVariable()
        {
            point_CenterScreen = new PhantomPoint(0.5f, 0.5f);
            iBatsFlyInBowlCount = 0;
            iBatsFlyPerFill = 0;
            iCurrentCoinLevel = 0;
            iActiveSet = 0;

            list_FuBatsSprites = new List<PhantomSprite>();
            sprites_PotBurstCoin = new PhantomSprite[2];
            // Sixteen slots give five bats per reel for reel ids 1 to 3; a reel id of 4 would need
            // indices 15 to 19 and run past the end.
            sprites_FUBatFlyToPot = new PhantomSprite[16];
            sprites_JackpotMeter = new PhantomSprite[4];

            // These are layer indices inside the bowl compositions; entry n is the layer shown for
            // coin level n.
            iIdlePotCoinLayers = new int[] { 4, 5, 6, 7, 8, 9, 10, 11 };
            iPotBurstCoinLayers = new int[] { 4, 5, 6, 7, 8, 9, 10, 11 };
            // Coordinate rect ids for the bowl, one per set; a set id is an index into this array,
            // so only 0 and 1 are valid.
            iRectPot = new int[] { 14, 53 };
        }

        #region Setup Particles
        private void InitAECompParticle()
        {
            float fNewTime = PhantomUtil.PhantomGetTimeMS();
            int iIndex = 0;

            for (iIndex = 0; iIndex < sprites_FUBatFlyToPot.Length; iIndex++)
            {
                sprites_FUBatFlyToPot[iIndex] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_FuBat, point_CenterScreen, 0);
            }
            sprite_PickemBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FuBatBG, point_CenterScreen, 0);

            // Every bowl sprite starts at set 0's position; SetPotPosition moves them when the
            // active set changes.
            sprite_PotIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Bowl_IdleOpen, _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(0)), 1.0f);
            sprite_PotClose = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Bowl_Close, _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(0)), 0);
            sprite_PotCloseIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Bowl_IdleClose, _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(0)), 0);
            sprite_PotStar = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Bowl_Star, _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(0)), 0);
            sprite_PotBurst = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Bowl_Burst, _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(0)), 0);
            
            for (iIndex = 0; iIndex < sprites_PotBurstCoin.Length; iIndex++)
            {
                sprites_PotBurstCoin[iIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_Bowl_BurstCoin[iIndex], _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(0)), 0);
            }
            
            // Only the idle bowl starts animating here; the others are created invisible at fade 0
            // and start when queued later.
            sprite_PotIdle.QueueStartAnimation(fNewTime);
        }

        /// <summary>
        /// Launches the five bats that belong to _reelId (1-based) along a skewed arc to the bowl
        /// of _iSetId, and returns the time from _startTime until the last of them reaches the bowl.
        /// </summary>
        private float MoveBatFlyingToPot(int _reelId, float _startTime, PhantomPoint _startPosition, float _fSpeed, int _iSetId)
        {
            float fTotalSpeed = _fSpeed;
            // Each bat grows during the first quarter of its flight, holds, and shrinks during the
            // last quarter; for example, a speed of 800 gives 200 ms to grow, starting to shrink
            // at 600 ms.
            float fBatLeftRotationTime = fTotalSpeed / 4.0f;
            float fLowScale = 0.1f;
            float fHighScale = 0.75f;
            float fskewHeight = 0.0f;
            float fBatRotationAngle = 60.0f;
            float fLastBatArrival = 0.0f;
            int iIndex = 0;
            int BatsPerReel = 5;

            // For example, reel 2 uses bat sprites 5 to 9.
            int sprMidIndex = (_reelId - 1) * BatsPerReel;

            // Get pot position
            PhantomPoint potScreenPos = _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(_iSetId));

            // Compensate for where the top of the Bowl is
            potScreenPos = new PhantomPoint(potScreenPos.x - 0.055f, potScreenPos.y); 

            for (iIndex = sprMidIndex; iIndex < (sprMidIndex + BatsPerReel); iIndex++)
            {
                sprites_FUBatFlyToPot[iIndex].SetMidPosition(_startPosition);
                sprites_FUBatFlyToPot[iIndex].SetFadeLevel(1.0f);
                sprites_FUBatFlyToPot[iIndex].SetScale(0.0f);
                sprites_FUBatFlyToPot[iIndex].StartAnimation();

                // The sign of this value sets both which side the arc bows toward and the
                // direction of the bat's tilt, so the two always agree.
                float fRandom = UnityEngine.Random.Range(-0.40f, 0.35f);
                // Each bat starts at a random point up to 500 ms after _startTime so the bats
                // don't fly in lockstep.
                float fStartTime = UnityEngine.Random.Range(_startTime, _startTime + 500.0f);
                fLastBatArrival = Mathf.Max(fLastBatArrival, (fStartTime - _startTime) + fTotalSpeed);

                sprites_FUBatFlyToPot[iIndex].QueueScale(fStartTime, fLowScale, fHighScale, fBatLeftRotationTime);
                sprites_FUBatFlyToPot[iIndex].QueueScale(fStartTime + (fBatLeftRotationTime * 3), fHighScale, 0.0f, fBatLeftRotationTime);
                sprites_FUBatFlyToPot[iIndex].QueueRotation(fStartTime, fTotalSpeed, fskewHeight, fRandom > 0 ? (fBatRotationAngle * -1) : fBatRotationAngle);
                sprites_FUBatFlyToPot[iIndex].QueueSkewedParabolaHorizontal(fStartTime, _startPosition, potScreenPos, fRandom, fTotalSpeed);
            }

            return fLastBatArrival;
        }

        /// <summary>
        /// Copies the current coin level onto the closing-lid composition so the closed bowl shows
        /// the same coins as the idle one. Every layer up to and including the level is shown.
        /// </summary>
        private void SetPotBurstToCurrentCoinLevel()
        {
            for (int iIndex = 0; iIndex < MAX_COIN_LEVELS; iIndex++)
            {
                if (iIndex <= iCurrentCoinLevel)
                {
                    sprite_PotClose.GetAEComp().SetLayerDisabled(iPotBurstCoinLayers[iIndex], false);
                }
                else
                {
                    sprite_PotClose.GetAEComp().SetLayerDisabled(iPotBurstCoinLayers[iIndex], true);
                }
            }
        }

        /// <summary>
        /// Clears the bowl back to one visible coin layer at level 0 and zeroes the arrival count.
        /// </summary>
        private void ResetPotCoinLevels()
        {
            for (int iIndex = 0; iIndex < MAX_COIN_LEVELS; iIndex++)
            {
                // turn off all the coin levels
                sprite_PotIdle.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iIndex], true);
            }
            // re-initialize the coin levels and batsFlyInCounter
            iCurrentCoinLevel = 0;
            iBatsFlyInBowlCount = 0;
            // turn on bowl with 1 coin
            sprite_PotIdle.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iCurrentCoinLevel], false);
        }

        #endregion

        #region Setup Jackpot Meters
        /// <summary>
        /// Builds a meter from a composition, putting a cloned particle system and the given font
        /// sprite into the named layers; the clone keeps each meter's particles separate from the
        /// shared asset.
        /// </summary>
        private PhantomSprite CreateSpriteFromAECompJackpotMeter(int index, AnimatingAEComposition anim, PhantomPoint pPoint, int particleLayer, int fontLayer, PhantomSprite pFontSprite)
        {
            PhantomSprite pSpr;
            PhantomSprite pPsSprite = new PhantomSprite();
            pSpr = PhantomSpriteFactory.CreateAnimatingAECompSprite(anim, pPoint, 0);
            pPsSprite.CreateFromParticleSystem(_assetMap_Game.particles_JackpotMeter[index].Clone());
            pSpr.GetAEComp().ReplaceLayerWithPhantomSprite(particleLayer, pPsSprite);
            pSpr.GetAEComp().ReplaceLayerWithPhantomSprite(fontLayer, pFontSprite, false);

            return pSpr;
        }

        private void InitJackpotMeters()
        {
            sprite_MeterText_Grand = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_JackpotMeter_Grand, point_CenterScreen, 1.0f, string.Empty, 1.0f);
            sprite_MeterText_Major = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_JackpotMeter_Common, point_CenterScreen, 1.0f, string.Empty, 1.0f);
            sprite_MeterText_Minor = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_JackpotMeter_Common, point_CenterScreen, 1.0f, string.Empty, 1.0f);
            sprite_MeterText_Mini = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_JackpotMeter_Common, point_CenterScreen, 1.0f, string.Empty, 1.0f);

            // In cash mode the Grand text keeps its created scale of 1.0; only the other three are
            // scaled.
            if (!ShowAsCash)
            {
                sprite_MeterText_Grand.SetScale(0.90f);
                sprite_MeterText_Major.SetScale(0.90f);
                sprite_MeterText_Minor.SetScale(0.80f);
                sprite_MeterText_Mini.SetScale(0.80f);
            }
            else
            {
                sprite_MeterText_Major.SetScale(0.95f);
                sprite_MeterText_Minor.SetScale(0.90f);
                sprite_MeterText_Mini.SetScale(0.90f);
            }

            // Slots 0 to 3 are Grand, Major, Minor, Mini; the particle index, coord rect 15 to 18
            // and font sprite have to stay matched to that order.
            sprites_JackpotMeter[0] = CreateSpriteFromAECompJackpotMeter(0, _assetMap_Game.aeComp_Jackpot_Meter_Grand.Clone(), _assetMap_Game.coordLoader_Game.GetMidPoint(15), 11, 12, sprite_MeterText_Grand);
            sprites_JackpotMeter[1] = CreateSpriteFromAECompJackpotMeter(1, _assetMap_Game.aeComp_Jackpot_Meter_Major.Clone(), _assetMap_Game.coordLoader_Game.GetMidPoint(16), 7, 8, sprite_MeterText_Major);
            sprites_JackpotMeter[2] = CreateSpriteFromAECompJackpotMeter(2, _assetMap_Game.aeComp_Jackpot_Meter_Minor.Clone(), _assetMap_Game.coordLoader_Game.GetMidPoint(17), 5, 6, sprite_MeterText_Minor);
            sprites_JackpotMeter[3] = CreateSpriteFromAECompJackpotMeter(3, _assetMap_Game.aeComp_Jackpot_Meter_Mini.Clone(), _assetMap_Game.coordLoader_Game.GetMidPoint(18), 5, 6, sprite_MeterText_Mini);

            
            sprites_JackpotMeter[0].SetMidPosition(_assetMap_Game.coordLoader_Game.GetMidPoint(15));
            sprites_JackpotMeter[1].SetMidPosition(_assetMap_Game.coordLoader_Game.GetMidPoint(16));
            sprites_JackpotMeter[2].SetMidPosition(_assetMap_Game.coordLoader_Game.GetMidPoint(17));
            sprites_JackpotMeter[3].SetMidPosition(_assetMap_Game.coordLoader_Game.GetMidPoint(18));

            sprites_JackpotMeter[0].SetScale(1.1f);
            sprites_JackpotMeter[1].SetScale(1f);
            sprites_JackpotMeter[2].SetScale(0.9f);
            sprites_JackpotMeter[3].SetScale(0.9f);
        }

        // fade Jackpot Meter in and show jackpot values
        private void ShowJackpotMeter(string stringMini, string stringMinor, string stringMajor, string stringGrand)
        {
            float fNewTime = PhantomUtil.PhantomGetTimeMS();

            // update jackpot values
            sprite_MeterText_Mini.SetText(stringMini);
            sprite_MeterText_Minor.SetText(stringMinor);
            sprite_MeterText_Major.SetText(stringMajor);
            sprite_MeterText_Grand.SetText(stringGrand);
            // fade in
            // delaying the jackpot meters until after the bowl closes
            fNewTime += 3000;

            int i = 0;
            for (i = 0; i < sprites_JackpotMeter.Length; i++)
            {
                sprites_JackpotMeter[i].QueueFade(fNewTime, 0, 1, 500);
                sprites_JackpotMeter[i].QueueStartAnimation(fNewTime);
            }
        }

        private void HideJackpotMeter()
        {
            // fade away the jackpot meter - make sure meter is showing to avoid replaying the fade out animation
            float fNewTime = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            for(i = 0; i < sprites_JackpotMeter.Length; i++)
            {
                // This 50 ms fade runs from 1 to 0 every time, so it is queued even if the meter
                // was never shown.
                sprites_JackpotMeter[i].QueueFade(fNewTime, 1, 0, 50);
            }
        }
        #endregion

        #region Private Helper Functions
        private int GetCurrentPotIndexRectId(int iSetID)
        {
            // An iSetID outside 0 or 1 throws an index exception.
            return iRectPot[iSetID];
        }

        private void AddCoinsToBowl()
        {
            // from zero coins to 7
            if (iCurrentCoinLevel < (MAX_COIN_LEVELS - 1))
            {
                iCurrentCoinLevel++;
                sprite_PotIdle.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iCurrentCoinLevel], false);
            }
        }

        private void UpdateAllSpritesInArray(PhantomSprite[] _sprites)
        {
            for (int iIndex = 0; iIndex < _sprites.Length; iIndex++)
            {
                _sprites[iIndex].Update();
            }
        }

        private void DrawAllSpritesInArray(PhantomSprite[] _sprites, bool bLeftToRightDraw = true)
        {
            if (bLeftToRightDraw)
            {
                for (int iIndex = 0; iIndex < _sprites.Length; iIndex++)
                {
                    _sprites[iIndex].Draw();
                }
            }
            else
            {
                for (int iIndex = (_sprites.Length - 1); iIndex >= 0; iIndex--)
                {
                    _sprites[iIndex].Draw();
                }
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Only moves the bowl sprites; the burst-coin sprite for this set is picked in
        /// StartPotBurstAnimation through iActiveSet.
        /// </summary>
        public void SetPotPosition(int iSet)
        {
            iActiveSet = iSet;
            PhantomPoint pPoint = _assetMap_Game.coordLoader_Game.GetMidPoint(GetCurrentPotIndexRectId(iActiveSet));
            sprite_PotIdle.SetMidPosition(pPoint);
            sprite_PotClose.SetMidPosition(pPoint);
            sprite_PotCloseIdle.SetMidPosition(pPoint);
            sprite_PotBurst.SetMidPosition(pPoint);
            sprite_PotStar.SetMidPosition(pPoint);
        }

        public void SetBatsFlyPerFill(int batsFlyePerFill)
        {
            iBatsFlyPerFill = batsFlyePerFill;
        }

        public void Update()
        {
            sprite_PotIdle.Update();
            sprite_PotClose.Update();
            sprite_PotCloseIdle.Update();
            sprite_PotStar.Update();
            sprite_PotBurst.Update();

            UpdateAllSpritesInArray(sprites_PotBurstCoin);
            UpdateAllSpritesInArray(sprites_JackpotMeter);

            // update the bats flying
            UpdateAllSpritesInArray(sprites_FUBatFlyToPot);
            
            sprite_PickemBG.Update();

            // Each entry is a notification sprite whose single dummy action ends when the last bat
            // of a reel is expected to reach the bowl.
            for(int iIndex = 0; iIndex < list_FuBatsSprites.Count; iIndex++)
            {
                list_FuBatsSprites[iIndex].Update();

                // check if the bat has arrived into the pot
                if (list_FuBatsSprites[iIndex].ActionsComplete())
                {
                    iBatsFlyInBowlCount++;

                    // if every reel+1 is in, increment the bowl's coin level
                    if (iBatsFlyInBowlCount % iBatsFlyPerFill == 0)
                    {
                        AddCoinsToBowl();
                    }

                    // remove the bat from the update list
                    list_FuBatsSprites.RemoveAt(iIndex);
                    // decrement index so this slot is not skipped since all elements shifted down
                    iIndex--;
                }
            }
        }

        // this method draws the bowl close animations
        // this layer is drawn just above the backgrounds to display bats that are falling into the bowl
        public void DrawFirstLayer()
        {
            // keep the closing animations
            sprite_PotClose.Draw();
            sprite_PotCloseIdle.Draw();
        }

        // this method draws the idle bowl and cover animations
        // this layer is drawn just below the main area reel frames to make it so the bats can be seen flying behind the reel frames
        public void DrawSecondLayer()
        {
            sprite_PotIdle.Draw();
            sprite_PotStar.Draw();
        }

        // this method draws the bowl burst animation and jackpot meters
        public void DrawThirdLayer()
        {
            sprite_PickemBG.Draw();
            sprite_PotBurst.Draw();
            DrawAllSpritesInArray(sprites_PotBurstCoin, true);
            // keep this last for the transition effect forward
            DrawAllSpritesInArray(sprites_JackpotMeter, true);
        }

        // this method draws the Fubats
        public void DrawFourthLayer()
        {
            // draw fu bats flying in here
            DrawAllSpritesInArray(sprites_FUBatFlyToPot, true);
        }

        public void StartBatFlyingAnimation(int reelID, float startTime, PhantomPoint startPosition, float speed, int iSetID)
        {
            // trigger fu bats flying animation
            // return how much time these bats actually add to the total pick'em animation time
            float fAdditionalTime = MoveBatFlyingToPot(reelID, startTime, startPosition, speed, iSetID);
            // The star fade starts one quarter of the flight before the last bat reaches the bowl.
            float fStartTime = startTime + fAdditionalTime - (speed / 4.0f);

            // fade in and play star animation
            sprite_PotStar.QueueFade(fStartTime, 0, 1, 1f);
            
            // This check stops the star animation from restarting when several reels trigger it in
            // a row.
            if(!sprite_PotStar.GetAEComp().IsAnimating())
                sprite_PotStar.QueueStartAnimation(fStartTime);

            // create a Sprite to handle the queue of events for when bats enters the pot
            PhantomSprite pSpriteNotification = new PhantomSprite();
            // adding just one dummy action to take note of when the last bat arrives into the pot to increment coin level
            pSpriteNotification.QueueDummyAction(startTime, fAdditionalTime);
            list_FuBatsSprites.Add(pSpriteNotification);
        }

        public void PlayPotCloseAnimation(float fCloseTime)
        {
            //play Pot Close
            float fNextAnimationTime = fCloseTime;
            const float FADE_OUT_SAMPLE_LENGTH = 200.0f;
            // The duration is read from the shared asset, not from the sprite's own composition.
            float fCloseDuration = _assetMap_Game.aeComp_Bowl_Close.GetAnimationDuration(-1, -1);
            // fade in close pot animation whilest fading out the idle bowl with coins
            sprite_PotIdle.QueueFade(fNextAnimationTime, 1, 0, 0);
            
            // set Pot Burst Sprite to match Idle Pot
            SetPotBurstToCurrentCoinLevel();

            sprite_PotClose.QueueFade(fNextAnimationTime, 0, 1, 0);
            sprite_PotClose.QueueStartAnimation(fNextAnimationTime);
            fNextAnimationTime += fCloseDuration;
            // The lid sound is queued 200 ms before the close animation ends.
            sprite_PotClose.QueuePlaySound(fNextAnimationTime - FADE_OUT_SAMPLE_LENGTH, _assetMap_Game.sample_Lid_closing, false);
            sprite_PotClose.QueueFade(fNextAnimationTime, 1, 0, 0);

            // keep the close animation loop
            sprite_PotCloseIdle.QueueFade(fNextAnimationTime, 0, 1, 0);
            sprite_PotCloseIdle.QueueStartAnimation(fNextAnimationTime);
        }

        /// <summary>
        /// Expects PlayPotCloseAnimation to have run before it; this swaps the looping closed bowl
        /// for the burst, the burst coins for the active set, the pick'em background, and the
        /// jackpot meters.
        /// </summary>
        public void StartPotBurstAnimation(float fTime, string stringMini, string stringMinor, string stringMajor, string stringGrand)
        {
            const float DELAY_POTBURST_ANIMATION_DURATION = 400;
            float fAnimationLength = 0;

            // update time offset by closing animation time
            fTime += DELAY_POTBURST_ANIMATION_DURATION;

            // fade out the close pot animation whilest fading in the pot burst animation with coins
            fAnimationLength = sprite_PotCloseIdle.GetAEComp().GetAnimationDuration(-1, -1);

            sprite_PotCloseIdle.QueueFade(fTime, 1, 0, 0);

            // adding sfx to overlap closing animation
            sprite_PotCloseIdle.QueuePlaySound(fTime, _assetMap_Game.sample_coin_burst_Stretch);
            // The burst-stretch sound is faded out after one length of the closed-idle loop, and
            // the open sound is timed for that same moment.
            sprite_PotCloseIdle.QueueFadeOutSound(fTime + fAnimationLength, 0, _assetMap_Game.sample_coin_burst_Stretch, false);

            sprite_PotBurst.QueueFade(fTime, 0, 1, 1);
            sprite_PotBurst.QueueStartAnimation(fTime);
            // Narrative recommend changing sfx to 'Burst Open' to have more variation
            sprite_PotBurst.QueuePlaySound(fTime + fAnimationLength, _assetMap_Game.sample_coin_burst_Open);
            // Only the burst-coin sprite for the active set is started; the number of sets is tied
            // to the length of sprites_PotBurstCoin, which is 2.
            sprites_PotBurstCoin[iActiveSet].QueueFade(fTime, 0, 1, 1);
            sprites_PotBurstCoin[iActiveSet].QueueStartAnimation(fTime);

            // fade in pick'em BG (wall with 8 cubbyholes)
            sprite_PickemBG.QueueFade(fTime, 0, 1, 1);
            sprite_PickemBG.QueueStartAnimation(fTime);

            // fade in jackpot meter with values shown here
            ShowJackpotMeter(stringMini, stringMinor, stringMajor, stringGrand);
        }

        public void ResetBowl()
        {
            float fNewTime = PhantomUtil.PhantomGetTimeMS();
            const float FADE_OUT_DURATION = 500.0f;

            // Dropping pending notifications means bats still in the air never add a coin after
            // the reset.
            list_FuBatsSprites.Clear();

            // fade out the jackpot meter
            HideJackpotMeter();
            
            // fade out the bowl burst
            sprite_PotIdle.QueueFade(fNextTime:fNewTime, fStartLevel:0, fEndLevel:1, fDuration:0);
            sprite_PotBurst.QueueFade(fNextTime:fNewTime, fStartLevel:1, fEndLevel:0, fDuration:FADE_OUT_DURATION);
            sprite_PickemBG.QueueFade(fNextTime:fNewTime, fStartLevel:1, fEndLevel:0, fDuration:FADE_OUT_DURATION);

            // Runs after the fades are queued so the idle bowl comes back showing only the level-0
            // coin.
            ResetPotCoinLevels();
        }
        #endregion
    }
}
