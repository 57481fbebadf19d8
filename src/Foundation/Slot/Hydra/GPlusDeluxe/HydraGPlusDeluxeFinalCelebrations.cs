/*
 * Runs a slot game's big-win celebration, choosing a count-up duration and bangup sound band from
 * the win and bet, then playing either looping fireworks or a staged Big, Super and Mega sequence
 * of reel zoom, text, meter and chase-light animations. SetupAssets must run first: it stores the
 * asset map, copies sample references and builds sprites nested inside After Effects style
 * compositions, including two layout sprites made from clones of one layout.
 * HandleMainAreaCelebrations only queues timed actions on sprites, Update advances them, and two
 * draw methods split the layout background from everything else. StopMainAreaCelebrations stops
 * sounds, may play a stinger, then ResetBigWinAnimations clears every queue and hides the sprites.
 * Reel scaling goes through delegates that are called without null checks, so they must be
 * attached before a sequence or reset runs.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
    public class HydraGPlusDeluxeFinalCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Set only by SetupAssets; every setup, sequence and reset method reads textures,
        /// compositions and samples from it.
        /// </summary>
        protected HydraGPlusDeluxeFinalAssetMap assetMap_GPlusDeluxeHD;

        /// <summary>
        /// Indexed by celebration level constant and holds an exclamation index from 0 to
        /// EXCLAMATION_COUNT - 1 for that level; SetRandomExclamations fills it before the sequence
        /// reads it.
        /// </summary>
        private int[] iRandomExclamation = new int[10];

        protected PhantomSprite pSprite_DescriptiveText;
        protected PhantomSprite pSprite_BigWinText;
        protected PhantomSprite pSprite_DescriptiveTextAE;
        protected PhantomSprite pSprite_BigWinMeterLights;
        protected PhantomSprite pSprite_BigWinMeterMovement;
        protected PhantomSprite pSprite_BigWinTextMovement;
        protected PhantomSprite pSprite_ChasingLightsLeft;
        protected PhantomSprite pSprite_ChasingLightsRight;
        protected PhantomSprite pSprite_SearchLights;
        protected PhantomSprite pSprite_BigWinLayout_JustBackground;
        protected PhantomSprite pSprite_BigWinLayout_EverythingElse;
        protected PhantomSprite pSprite_TitleGlow;
        protected PhantomSprite pSprite_Fireworks;

        /// <summary>
        /// One-based sound band chosen by GetCountupDuration, clamped to 1 through the bangup array
        /// length; 0 until then. Samples for band n live at index n - 1.
        /// </summary>
        protected int iBangupIndex;
        /// <summary>
        /// When true, a celebration with a level plays fireworks, keeps the band duration and uses
        /// the base paying-out sound. Cleared by InitVariables and StopCreditCounterLoop.
        /// </summary>
        protected bool bFireworksEnabled;

        /// <summary>
        /// SetupSounds and SetBangups replace these arrays, so their real lengths come from the
        /// asset map or caller, not from the 16 given here.
        /// </summary>
        protected PhantomSample[] pSamples_Bangups = new PhantomSample[16];
        protected PhantomSample[] pSamples_Stingers = new PhantomSample[16];

        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_SuperBigWin;
        protected PhantomSample pSample_MegaBigWin;
        protected PhantomSample pSample_Fireworks;

        protected PhantomSample pSample_BigWinStinger;
        protected PhantomSample pSample_SuperBigWinStinger;
        protected PhantomSample pSample_MegaBigWinStinger;

        /// <summary>
        /// Carries one dummy action as long as the level's big-win count-up; while it is still
        /// pending, StopMainAreaCelebrations knows the celebration ended early and plays a stinger.
        /// </summary>
        protected PhantomSprite pSprite_BigWinSoundTimer = new PhantomSprite();
        /// <summary>
        /// Queue for timed sound plays such as exclamations and fireworks; StopMainAreaCelebrations
        /// clears it so queued sounds cannot start after a stop.
        /// </summary>
        protected PhantomSprite pSprite_Sounds = new PhantomSprite();

        /// <summary>
        /// Called directly by the sequence and reset methods, so each must be attached before a big
        /// win plays or a stop happens.
        /// </summary>
        public DelegateScaleReels ScaleReels;
        public DelegateScaleReelsFromCurrent ScaleReelsFromCurrent;
        public DelegateClearReelScalingQueue ClearReelScalingQueue;

        public HydraGPlusDeluxeFinalCelebrations(bool showingCash)
            : base(showingCash)
        {
        }

        /// <summary>
        /// Call before Update, drawing or any celebration, since those use sprites created here.
        /// Sounds are copied before the animations are built.
        /// </summary>
        public void SetupAssets(HydraGPlusDeluxeFinalAssetMap pAssetMap, PhantomSprite pControlSprite)
        {
            assetMap_GPlusDeluxeHD = pAssetMap;

            SetupSounds();
            SetupAnimations();
        }

        /// <summary>
        /// Builds the sprite tree bottom-up: each inner sprite is made first, then put into a layer
        /// of its parent composition, which is then wrapped in its own sprite. Most sprites start
        /// at fade 0 and are shown later by queued fades.
        /// </summary>
        private void SetupAnimations()
        {
            // Centre point used as the mid position of both layout sprites and the fireworks.
            PhantomPoint pReferencePoint = new PhantomPoint(0.5f, 0.5f);

            AddMainParticleSystem(assetMap_GPlusDeluxeHD.pParticle_Sparkles, 1);
            AddMainParticleSystem(assetMap_GPlusDeluxeHD.pParticle_Coins, 2);
            AddMainParticleSystem(assetMap_GPlusDeluxeHD.pParticle_Gems, 3);

            pSprite_DescriptiveText = new PhantomSprite();
            // Starts on exclamation texture 0; PlayDescriptiveTextAnim swaps in the randomly
            // chosen one before showing it.
            pSprite_DescriptiveText.CreateFromPhantomTexture(assetMap_GPlusDeluxeHD.pTexture_DescriptiveText[0]);
            pSprite_DescriptiveText.SetFadeLevel(0f);

            pSprite_BigWinText = new PhantomSprite();
            pSprite_BigWinText.CreateFromPhantomTexture(assetMap_GPlusDeluxeHD.pTextures_BigWinText[HydraSlotSharedEnums.CELEBRATION_Big]);
            pSprite_BigWinText.SetFadeLevel(0f);

            pSprite_TitleGlow = new PhantomSprite();
            pSprite_TitleGlow.CreateFromParticleSystem(assetMap_GPlusDeluxeHD.pParticle_TitleGlow);

            // The text and title glow fill layers 0 and 1 of the descriptive text composition.
            assetMap_GPlusDeluxeHD.ae_BigWinDescriptiveText.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_DescriptiveText_Attach_DescriptiveText, pSprite_DescriptiveText);
            assetMap_GPlusDeluxeHD.ae_BigWinDescriptiveText.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_DescriptiveText_Attach_TitleGlowEFX, pSprite_TitleGlow);
            pSprite_DescriptiveTextAE = new PhantomSprite();
            pSprite_DescriptiveTextAE.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinDescriptiveText);

            // The same countup sprite goes into layer 35 of all three level meter compositions, so
            // it stays in view when ChangeBigWinChaseLights swaps between them.
            assetMap_GPlusDeluxeHD.ae_BigWinMeterLights[HydraSlotSharedEnums.CELEBRATION_Big].ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_BigWinMeterLights_Attach_BigWinMeterFontRect, pSprite_CelebrationCountup);
            assetMap_GPlusDeluxeHD.ae_BigWinMeterLights[HydraSlotSharedEnums.CELEBRATION_Super].ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_BigWinMeterLights_Attach_BigWinMeterFontRect, pSprite_CelebrationCountup);
            assetMap_GPlusDeluxeHD.ae_BigWinMeterLights[HydraSlotSharedEnums.CELEBRATION_Mega].ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_BigWinMeterLights_Attach_BigWinMeterFontRect, pSprite_CelebrationCountup);
            pSprite_BigWinMeterLights = new PhantomSprite();
            // Starts on the Big composition; later levels are switched in by queued tilemap
            // changes.
            pSprite_BigWinMeterLights.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinMeterLights[HydraSlotSharedEnums.CELEBRATION_Big]);
            pSprite_BigWinMeterLights.SetFadeLevel(0f);

            assetMap_GPlusDeluxeHD.ae_BigWinMeterMovement.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_BigWinMeterMovement_Attach_BigWinMeterLightsAECompData, pSprite_BigWinMeterLights);
            pSprite_BigWinMeterMovement = new PhantomSprite();
            pSprite_BigWinMeterMovement.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinMeterMovement);
            pSprite_BigWinMeterMovement.SetFadeLevel(0f);

            assetMap_GPlusDeluxeHD.ae_BigWinTextMovement.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_BigWinTextMovement_Attach_BigWinText, pSprite_BigWinText);
            pSprite_BigWinTextMovement = new PhantomSprite();
            pSprite_BigWinTextMovement.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinTextMovement);
            pSprite_BigWinTextMovement.SetFadeLevel(0f);

            pSprite_ChasingLightsLeft = new PhantomSprite();
            // Each side uses a clone of its Big composition, so the shared asset composition is
            // not the one this sprite animates.
            pSprite_ChasingLightsLeft.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinChasingLights[HydraSlotSharedEnums.CONTROL_Left][HydraSlotSharedEnums.CELEBRATION_Big].Clone());
            pSprite_ChasingLightsLeft.SetFadeLevel(0f);

            pSprite_ChasingLightsRight = new PhantomSprite();
            pSprite_ChasingLightsRight.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinChasingLights[HydraSlotSharedEnums.CONTROL_Right][HydraSlotSharedEnums.CELEBRATION_Big].Clone());
            pSprite_ChasingLightsRight.SetFadeLevel(0f);

            pSprite_SearchLights = new PhantomSprite();
            pSprite_SearchLights.CreateFromAnimatingAEComposition(assetMap_GPlusDeluxeHD.ae_BigWinSearchLights);
            pSprite_SearchLights.SetFadeLevel(0f);

            // Create BigWinLayout_JustBackground:
            int iLayerIndex;
            // Two separate clones of one layout are used so each can have its own layers disabled.
            AnimatingAEComposition pAnimatingAEComposition_Temp = assetMap_GPlusDeluxeHD.ae_BigWinLayout.Clone();
            // Disables layers 2 through 7 (up to LAYERS_BigWin_Layout_COUNT, 8), leaving layers 0
            // and 1 as the background.
            for (iLayerIndex = HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_ChasingLightsAECompDataLeft; iLayerIndex < HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_COUNT; iLayerIndex++)
            {
                pAnimatingAEComposition_Temp.SetLayerDisabled(iLayerIndex, true);
            }
            // Drawn on the reel plate layer by DrawMainAreaCelebrationsOnReelPlateLayer, apart
            // from the rest of the layout.
            pSprite_BigWinLayout_JustBackground = new PhantomSprite(pAnimatingAEComposition_Temp);
            pSprite_BigWinLayout_JustBackground.SetMidPosition(pReferencePoint);
            pSprite_BigWinLayout_JustBackground.SetFadeLevel(0f);

            // Create BigWinLayout_EverythingElse:
            AnimatingAEComposition pAnimatingAEComposition_BigWinLayout_EverythingElse = assetMap_GPlusDeluxeHD.ae_BigWinLayout.Clone();
            // The opposite split: layers 0 and 1 are off and layers 2 through 7 get the six
            // animated sprites, so the two layout sprites together cover every layer once.
            pAnimatingAEComposition_BigWinLayout_EverythingElse.SetLayerDisabled(0, true);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.SetLayerDisabled(1, true);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_ChasingLightsAECompDataLeft, pSprite_ChasingLightsLeft);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_ChasingLightsAECompDataRight, pSprite_ChasingLightsRight);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_BigWinTextMovementAECompData, pSprite_BigWinTextMovement);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_BigWinMeterMovementAECompData, pSprite_BigWinMeterMovement);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_SearchLightsAnimAECompData, pSprite_SearchLights);
            pAnimatingAEComposition_BigWinLayout_EverythingElse.ReplaceLayerWithPhantomSprite(HydraGPlusDeluxeFinalSlotEnums.LAYERS_BigWin_Layout_Attach_DescriptiveTextAECompData, pSprite_DescriptiveTextAE);
            pSprite_BigWinLayout_EverythingElse = new PhantomSprite();
            // Not faded out here; what shows depends on the fades of the sprites attached inside
            // it.
            pSprite_BigWinLayout_EverythingElse.CreateFromAnimatingAEComposition(pAnimatingAEComposition_BigWinLayout_EverythingElse);
            pSprite_BigWinLayout_EverythingElse.SetMidPosition(pReferencePoint);

            // Create Fireworks:
            assetMap_GPlusDeluxeHD.pParticle_Fireworks.SetLoopFlag(true);
            // The fireworks particle system is set to loop before the sprite is made, so one start
            // keeps it running until ResetBigWinAnimations stops it.
            pSprite_Fireworks = new PhantomSprite();
            pSprite_Fireworks.CreateFromParticleSystem(assetMap_GPlusDeluxeHD.pParticle_Fireworks);
            pSprite_Fireworks.SetMidPosition(pReferencePoint);
        }

        /// <summary>
        /// Copies references from the asset map; SetBangups, SetStingers and the SetBigWin methods
        /// can replace them afterwards.
        /// </summary>
        protected void SetupSounds()
        {
            pSamples_Bangups = assetMap_GPlusDeluxeHD.pSamples_Bangup;
            pSamples_Stingers = assetMap_GPlusDeluxeHD.pSamples_Stinger;

            pSample_BigWin = assetMap_GPlusDeluxeHD.pSample_BigWin;
            pSample_MegaBigWin = assetMap_GPlusDeluxeHD.pSample_MegaWin;
            pSample_SuperBigWin = assetMap_GPlusDeluxeHD.pSample_SuperWin;
            pSample_Fireworks = assetMap_GPlusDeluxeHD.pSample_Fireworks;

            pSample_BigWinStinger = assetMap_GPlusDeluxeHD.pSample_BigWinStinger;
            pSample_MegaBigWinStinger = assetMap_GPlusDeluxeHD.pSample_MegaWinStinger;
            pSample_SuperBigWinStinger = assetMap_GPlusDeluxeHD.pSample_SuperWinStinger;
        }

        /// <summary>
        /// Returns false for every celebration level.
        /// </summary>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return false;
        }
        /// <summary>
        /// The level argument is ignored; the sample depends only on iBangupIndex.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // Reads the band set by GetCountupDuration; while iBangupIndex is still 0 there is
            // no sample.
            if (iBangupIndex > 0 && pSamples_Bangups[iBangupIndex - 1] != null)
            {
                return pSamples_Bangups[iBangupIndex - 1];
            }

            return null;
        }

        /// <summary>
        /// Replaces the whole array; its length becomes the upper clamp for iBangupIndex in
        /// GetCountupDuration.
        /// </summary>
        public void SetBangups(PhantomSample[] pBangUps)
        {
            pSamples_Bangups = pBangUps;
        }

        /// <summary>
        /// Indexed with the same iBangupIndex - 1 as the bangups in StopCreditCounterLoop, so it
        /// needs at least as many entries as the bangup array.
        /// </summary>
        public void SetStingers(PhantomSample[] pStingers)
        {
            pSamples_Stingers = pStingers;
        }

        /// <summary>
        /// A null argument keeps the current sample, so a caller can replace one level and leave
        /// the others.
        /// </summary>
        public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
        {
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
        /// As in SetBigWinSounds, null arguments leave the existing stinger in place.
        /// </summary>
        public void SetBigWinStingers(PhantomSample pBigWinStinger, PhantomSample pSuperBigWinStinger, PhantomSample pMegaBigWinStinger)
        {
            if (pBigWinStinger != null)
            {
                pSample_BigWinStinger = pBigWinStinger;
            }

            if (pSuperBigWinStinger != null)
            {
                pSample_SuperBigWinStinger = pSuperBigWinStinger;
            }

            if (pMegaBigWinStinger != null)
            {
                pSample_MegaBigWinStinger = pMegaBigWinStinger;
            }
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            float iDurationMS = 0.0f;

            long lWinMultiplied = totalWinAmount / GetBetPerLine();

            // Reset so a band from a previous win never carries over.
            iBangupIndex = 0;

            // Every test uses strict greater-than, so a value on a boundary falls into the lower
            // band: 9 gives band 1 and 10 gives band 2.
            if (lWinMultiplied > 10000000)
            {
                iBangupIndex = 16;
            }
            else if (lWinMultiplied > 800)
            {
                iBangupIndex = 15;
			}
			else if (lWinMultiplied > 520)
			{
				iBangupIndex = 14;
			}
			else if (lWinMultiplied > 281)
			{
				iBangupIndex = 13;
			}
			else if (lWinMultiplied > 241)
			{
				iBangupIndex = 12;
			}
			else if (lWinMultiplied > 201)
			{
				iBangupIndex = 11;
			}
			else if (lWinMultiplied > 161)
			{
				iBangupIndex = 10;
			}
			else if (lWinMultiplied > 129)
			{
				iBangupIndex = 9;
			}
			else if (lWinMultiplied > 97)
			{
				iBangupIndex = 8;
			}
			else if (lWinMultiplied > 65)
			{
				iBangupIndex = 7;
			}
			else if (lWinMultiplied > 41)
			{
				iBangupIndex = 6;
			}
			else if (lWinMultiplied > 33)
			{
				iBangupIndex = 5;
			}
			else if (lWinMultiplied > 25)
			{
				iBangupIndex = 4;
			}
			else if (lWinMultiplied > 17)
			{
				iBangupIndex = 3;
			}
			else if (lWinMultiplied > 9)
			{
				iBangupIndex = 2;
			}
			else
			{
				iBangupIndex = 1;
			}

			// Shifts the band one step by bet size: with a total max bet of 300, a bet above 200
			// raises it and a bet below 100 lowers it.
			if (betAmount > GetTotalMaxBet() * (2f / 3f)) 
			{
				iBangupIndex++;
			} else if (betAmount < GetTotalMaxBet() * (1f / 3f)) 
			{
				iBangupIndex--;
			}

			// Keeps the band in 1 through the bangup array length, so band 1 lowered to 0 becomes
			// 1, and band 16 raised to 17 becomes 16 with 16 samples.
			if (iBangupIndex <= 0) {
				iBangupIndex = 1;
			} 
			else if (iBangupIndex > pSamples_Bangups.Length)
			{
				iBangupIndex = pSamples_Bangups.Length;
			}

            // Milliseconds per band; default only applies if the array is longer than 16 and the
            // band goes above 16.
            switch (iBangupIndex)
            {
                case 1:
                default:
                    iDurationMS = 100.0f;
                    break;
                case 2:
                    iDurationMS = 567.0f;
                    break;
                case 3:
                    iDurationMS = 754.0f;
                    break;
                case 4:
                    iDurationMS = 1126.0f;
                    break;
                case 5:
                    iDurationMS = 1500.0f;
                    break;
				case 6:
					iDurationMS = 2123.0f;
					break;
				case 7:
					iDurationMS = 2492.0f;
					break;
                case 8:
                    iDurationMS = 3244.0f;
                    break;
                case 9:
                    iDurationMS = 4074.0f;
                    break;
				case 10:
					iDurationMS = 6037.0f;
					break;
				case 11:
					iDurationMS = 7441.0f;
					break;
                case 12:
                    iDurationMS = 10838.0f;
                    break;
                case 13:
                    iDurationMS = 15483.0f;
                    break;
                case 14:
                    iDurationMS = 19741.0f;
                    break;
                case 15:
                    iDurationMS = 31562.0f;
                    break;
                case 16:
                    iDurationMS = 46562.0f;
                    break;
            }

			// For a leveled celebration without fireworks the fixed big-win duration replaces the
			// band time, while iBangupIndex stays set for sound selection.
			if (iCurrentCelebrationLevel > 0 && bFireworksEnabled == false)
			{
				iDurationMS = GetBigWinCountupDuration();
			}

			// Stored in the base field as well as returned.
			fCurrentCountUpDuration = iDurationMS;
			return fCurrentCountUpDuration;
        }

        /// <summary>
        /// Big, Super and Mega last 15207, 24638 and 34000 ms; any other level gives 0. The later
        /// stages start at 12000 and 21500 ms, inside these lengths.
        /// </summary>
        protected float GetBigWinCountupDuration()
        {
            switch (iCurrentCelebrationLevel)
            {
                case HydraSlotSharedEnums.CELEBRATION_Big:
                    return (15.0f * 1000.0f) + 207.0f;
                case HydraSlotSharedEnums.CELEBRATION_Super:
                    return (24.0f * 1000.0f) + 638.0f;
                case HydraSlotSharedEnums.CELEBRATION_Mega:
                    return (34.0f * 1000.0f) + 0.0f;
            }
            return 0.0f;
        }

        /// <summary>
        /// Fireworks start off after every base reset of variables.
        /// </summary>
        protected override void InitVariables()
        {
            base.InitVariables();

            bFireworksEnabled = false;
        }

        /// <summary>
        /// Sets threshold entries 1 to 4 for the base class; entry 0 is not set here, and entry 4
        /// at 3E+27 lies far above the others.
        /// </summary>
        protected override void InitThresholdLevels()
        {
			fThresholds[1] = 25.0f;
			fThresholds[2] = 100.0f;
			fThresholds[3] = 250.0f;
            fThresholds[4] = 3E+27f;
        }

        /// <summary>
        /// Read when the count-up duration is chosen and when the celebration starts, so set it
        /// before those; StopCreditCounterLoop clears it.
        /// </summary>
        public virtual void EnableFireworks(bool bShow)
        {
            bFireworksEnabled = bShow;
        }

        /// <summary>
        /// Each attach replaces any delegate set before.
        /// </summary>
        public void AttachScaleReelsDelegate(DelegateScaleReels delegateMethod)
        {
            ScaleReels = delegateMethod;
        }
        public void AttachScaleReelsFromCurrentDelegate(DelegateScaleReelsFromCurrent delegateMethod)
        {
            ScaleReelsFromCurrent = delegateMethod;
        }
        public void AttachClearScalingQueue(DelegateClearReelScalingQueue delegateMethod)
        {
            ClearReelScalingQueue = delegateMethod;
        }

        /// <summary>
        /// For bands 1 to 3 the bangup stops only if it is playing and at least 850 ms in, and no
        /// stinger plays. For band 4 and above a still-playing bangup is stopped and the stinger
        /// for the same band plays.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            if (iBangupIndex > 0)
            {
                if (iBangupIndex < 4)
                {
                    if (pSamples_Bangups[iBangupIndex - 1] != null && pSamples_Bangups[iBangupIndex - 1].IsPlaying() && pSamples_Bangups[iBangupIndex - 1].GetCurrentPosMS() >= 850.0f)
                    {
                        pSamples_Bangups[iBangupIndex - 1].Stop();
                    }
                }
                else if (pSamples_Bangups[iBangupIndex - 1] != null && pSamples_Bangups[iBangupIndex - 1].IsPlaying())
                {
                    pSamples_Bangups[iBangupIndex - 1].Stop();

                    if (pSamples_Stingers[iBangupIndex - 1] != null)
                    {
                        pSamples_Stingers[iBangupIndex - 1].Play();
                    }
                }
            }

            if (m_bDoingFreeSpins)
            {
                // Sets the free-spins music volume back after PlayPayingOutSound set it to 1.
                pSample_FreeSpinsMusic.SetVolume(100);
            }

            // Cleared here so the next win starts without fireworks unless EnableFireworks is
            // called again.
            bFireworksEnabled = false;
        }

        /// <summary>
        /// Uses its parameter, not the base field of the same name. In the big-win case the current
        /// bangup fades out at once and the level's big-win sample plays in its place on the base
        /// timer sprite.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins)
            {
                pSample_FreeSpinsMusic.SetVolume(1f);
            }

            float fTime = PhantomUtil.PhantomGetTimeMS();

			if (iCurrentCelebrationLevel > 0 && bFireworksEnabled == false)
			{
				pSprite_Timer.QueueFadeOutSound(fTime, 0, GetCelebrationSample(iCurrentCelebrationLevel), false);
				pSprite_Timer.QueuePlaySound(fTime, GetBigWinSampleForCelebrationLevel(), false);
			}
			else
			{
				// The base path is always given false.
				base.PlayPayingOutSound(false);
			}
        }

        /// <summary>
        /// Big, Super and Mega get their own samples; any other level falls back to the Big sample.
        /// </summary>
        public PhantomSample GetBigWinSampleForCelebrationLevel()
        {
            if (iCurrentCelebrationLevel == HydraSlotSharedEnums.CELEBRATION_Big)
            {
                return pSample_BigWin;
            }
            else if (iCurrentCelebrationLevel == HydraSlotSharedEnums.CELEBRATION_Super)
            {
				return pSample_SuperBigWin;
            }
            else if (iCurrentCelebrationLevel == HydraSlotSharedEnums.CELEBRATION_Mega)
            {
                return pSample_MegaBigWin;
            }

            return pSample_BigWin;
        }

        /// <summary>
        /// Nothing extra happens at level 0. Exclamations are chosen before the sequence is queued
        /// because the sequence reads them.
        /// </summary>
        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iCurrentCelebrationLevel > 0 && bFireworksEnabled)
            {
                PlayFireworks(fTime);
            }
            else if(iCurrentCelebrationLevel > 0)
            {
                SetRandomExclamations();

                PlayAllBigWinAnimations();
            }
        }
        /// <summary>
        /// Queues the whole timeline from now: the reel zoom, text and background at +900 ms, the
        /// meter and Big award at +2700 ms, then the Super stage at +12000 ms and the Mega stage
        /// with searchlights at +21500 ms when the level is high enough.
        /// </summary>
        private void PlayAllBigWinAnimations()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // All stage times are absolute offsets from this one moment, so each stage starts on
            // time whatever ran before it.
            float fStartTime = fTime;
            float fAnim2Time = fTime + 12000.0f;
            float fAnim3Time = fTime + 21500.0f;

            // Measured from the original start, before the 900 ms shift below.
            float fMeterStartTime = fStartTime + 2700.0f;

            float fScaleDuration = 200.0f;

            // Reels shrink in steps, 1.0 to 0.7, then 0.65, then 0.6, and each stage starts from
            // the previous stage's end scale.
            float fAnimation1StartScale = 0.7f;
            float fAnimation2StartScale = 0.65f;
            float fAnimation3StartScale = 0.6f;

            // Start "time" counter thingy
            pSprite_BigWinSoundTimer.QueueDummyAction(fStartTime, GetBigWinCountupDuration());

            // Only the zoom, descriptive text and background take this 900 ms delay.
            fStartTime += 900.0f;

            // ZOOM IN
            ScaleReels(fStartTime, fScaleDuration, 1.0f, fAnimation1StartScale);
            PlayDescriptiveTextAnim(fStartTime);
            FadeInBigWinBackground(fStartTime);

			MoveBigWinMeterOnScreen(fMeterStartTime);
			pMainAreaAward_Sprite[HydraSlotSharedEnums.CELEBRATION_Big].QueueStartAnimation(fMeterStartTime);
            // Each further stage is queued only when iCurrentCelebrationLevel is greater than the
            // previous level constant, and the previous level's award animation is stopped at that
            // stage's start.
            if (iCurrentCelebrationLevel > HydraSlotSharedEnums.CELEBRATION_Big)
            {
                pMainAreaAward_Sprite[HydraSlotSharedEnums.CELEBRATION_Big].QueueStopAnimation(fAnim2Time);
                PlayNextLevelOfBigWinStuff(fAnim2Time, fAnimation1StartScale, fAnimation2StartScale, HydraSlotSharedEnums.CELEBRATION_Super);

                if (iCurrentCelebrationLevel > HydraSlotSharedEnums.CELEBRATION_Super)
                {
                    pMainAreaAward_Sprite[HydraSlotSharedEnums.CELEBRATION_Super].QueueStopAnimation(fAnim3Time);
                    PlayNextLevelOfBigWinStuff(fAnim3Time, fAnimation2StartScale, fAnimation3StartScale, HydraSlotSharedEnums.CELEBRATION_Mega);

                    PlaySearchlightAnim(fAnim3Time);
                }
            }
        }

        /// <summary>
        /// At the start, the big-win text fades out over 100 ms. At +100 it gets the level's
        /// texture, reappears, restarts and the level's award starts. At +350 the lights switch to
        /// the level and the reels scale over 100 ms. The exclamation sound follows at +500.
        /// </summary>
        private void PlayNextLevelOfBigWinStuff(float fStartTime, float fStartScaleOfReels, float fEndScaleOfReels, int iLevel)
        {
            float fScaleDuration = 100.0f;

            PlayExclamationSound(fStartTime + 500.0f, iLevel);
            pSprite_BigWinTextMovement.QueueFade(fStartTime, 1, 0, fScaleDuration);

            fStartTime += 100.0f;
			pSprite_BigWinText.QueueChangeTexture(fStartTime, assetMap_GPlusDeluxeHD.pTextures_BigWinText[iLevel]);
            pSprite_BigWinTextMovement.QueueFade(fStartTime, 0, 1, 0);
            pSprite_BigWinTextMovement.QueueStartAnimation(fStartTime);
			pMainAreaAward_Sprite[iLevel].QueueStartAnimation(fStartTime);

            fStartTime += 250.0f;
            ChangeBigWinChaseLights(fStartTime, iLevel);
            ScaleReels(fStartTime, fScaleDuration, fStartScaleOfReels, fEndScaleOfReels);
        }

        /// <summary>
        /// Big is picked freely, Super avoids Big, and Mega avoids both; -1 stands for no second
        /// exclusion, since Random.Range(0, 11) returns only 0 to 10.
        /// </summary>
        private void SetRandomExclamations()
        {
            iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Big] = UnityEngine.Random.Range(0, HydraGPlusDeluxeFinalSlotEnums.EXCLAMATION_COUNT);

            iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Super] = GetNextRandomExclamation(iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Big], -1);
            iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Mega] = GetNextRandomExclamation(iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Big], iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Super]);
        }

        /// <summary>
        /// Draws again until the value differs from both excluded ones; this ends only while
        /// EXCLAMATION_COUNT is above the number of distinct excluded values, which holds at 11.
        /// </summary>
        protected virtual int GetNextRandomExclamation(int iPrevRandomOne, int iPrevRandomTwo)
        {
            int iReturnVal = 0;

            do
            {
                iReturnVal = UnityEngine.Random.Range(0, HydraGPlusDeluxeFinalSlotEnums.EXCLAMATION_COUNT);
            }
            while (iReturnVal == iPrevRandomOne || iReturnVal == iPrevRandomTwo);

            return iReturnVal;
        }

        /// <summary>
        /// Clearing first means a repeat call restarts the fireworks instead of adding a second
        /// start to the queue.
        /// </summary>
        protected void PlayFireworks(float fTime)
        {
            pSprite_Fireworks.ClearActionsQueue();
            pSprite_Fireworks.QueueStartAnimation(fTime);
            pSprite_Sounds.QueuePlaySound(fTime, pSample_Fireworks, true);
        }

        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();

            // One timestamp for the whole reset, so every cleared sprite gets the same reset time.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Stop any potentially existing sound effects or timers now!
            pSprite_Sounds.ClearActionsQueue();
            pSample_BigWin.Stop();
            pSample_SuperBigWin.Stop();
            pSample_MegaBigWin.Stop();
            pSample_Fireworks.Stop();
            // Stops every exclamation, since any of the random picks may still be playing.
            for (int i = 0; i < HydraGPlusDeluxeFinalSlotEnums.EXCLAMATION_COUNT; i++)
            {
                assetMap_GPlusDeluxeHD.pSamples_Exclamations[i].Stop();
            }
            // A pending dummy action means the stop came before the level's count-up time ran out;
            // the timer is then cleared so a later stop does not play the stinger again.
            if (pSprite_BigWinSoundTimer.ActionsComplete() == false)
            {
                switch (iCurrentCelebrationLevel)
                {
                    case HydraSlotSharedEnums.CELEBRATION_Big:
                        pSample_BigWinStinger.Play();
                        break;
                    case HydraSlotSharedEnums.CELEBRATION_Super:
                        pSample_SuperBigWinStinger.Play();
                        break;
                    case HydraSlotSharedEnums.CELEBRATION_Mega:
                        pSample_MegaBigWinStinger.Play();
                        break;
                }
                pSprite_BigWinSoundTimer.ClearActionsQueue();
            }

            // Revert back!
            ResetBigWinAnimations(fTime);
        }

        /// <summary>
        /// Clears pending reel scaling before scaling back to 1.0 over 150 ms from the current
        /// scale, so queued zoom steps cannot run after the reset.
        /// </summary>
        protected void ResetBigWinAnimations(float fTime)
        {
            float fTargetFadeLevel = 1.0f;
            float fTargetVelocity = 0.0f;
            float fFadeDurationTime = 0.0f;
            float fShortScaleDuration = 150.0f;
            float fResetTime = fTime;

            ClearReelScalingQueue();
            ScaleReelsFromCurrent(fTime, fShortScaleDuration, 1.0f);

            pSprite_DescriptiveText.ClearActionsQueue();
            // Read as in the other QueueFade calls here (start level, end level, duration), each
            // of these fades hides the sprite at once, 1 to 0 in 0 ms, whatever the variable names
            // say.
            pSprite_DescriptiveText.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_BigWinMeterLights.ClearActionsQueue();
            pSprite_BigWinMeterLights.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_CelebrationCountup.ClearActionsQueue();
            pSprite_CelebrationCountup.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_BigWinMeterMovement.ClearActionsQueue();
            pSprite_BigWinMeterMovement.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_BigWinTextMovement.ClearActionsQueue();
            pSprite_BigWinTextMovement.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_BigWinText.ClearActionsQueue();
            pSprite_BigWinText.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_ChasingLightsLeft.ClearActionsQueue();
            pSprite_ChasingLightsLeft.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_ChasingLightsRight.ClearActionsQueue();
            pSprite_ChasingLightsRight.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_SearchLights.ClearActionsQueue();
            pSprite_SearchLights.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            pSprite_BigWinLayout_JustBackground.ClearActionsQueue();
            pSprite_BigWinLayout_JustBackground.QueueFade(fResetTime, fTargetFadeLevel, fTargetVelocity, fFadeDurationTime);

            // Award slots 0 to 3 are null-checked before being stopped and cleared of particles.
            for (int i = 0; i < 4; i++)
            {
				if (pMainAreaAward_Sprite[i] != null)
				{
					pMainAreaAward_Sprite[i].ClearActionsQueue();
					pMainAreaAward_Sprite[i].QueueStopAnimation(fResetTime);
					pMainAreaAward_Sprite[i].QueueKillParticles(fResetTime);
				}
            }
            pSprite_TitleGlow.ClearActionsQueue();
            pSprite_TitleGlow.QueueStopAnimation(fResetTime);
            pSprite_TitleGlow.QueueKillParticles(fResetTime);

            pSprite_Fireworks.ClearActionsQueue();
            pSprite_Fireworks.QueueStopAnimation(fResetTime);
            pSprite_Fireworks.QueueKillParticles(fResetTime);
        }

        /// <summary>
        /// Fades the layout background from 0 to 1 over 250 ms.
        /// </summary>
        protected void FadeInBigWinBackground(float fTime)
        {
			pSprite_BigWinLayout_JustBackground.QueueFade(fTime, 0.0f, 1, (1000.0f / 4.0f));
        }

        /// <summary>
        /// The chosen exclamation shows at once, holds 1500 ms, then fades out over 500 ms, while
        /// its sound plays at the start.
        /// </summary>
        protected void PlayDescriptiveTextAnim(float fTime)
        {
            pSprite_TitleGlow.QueueStartAnimation(fTime);
            PlayExclamationSound(fTime, HydraSlotSharedEnums.CELEBRATION_Big);

            pSprite_DescriptiveText.QueueChangeTexture(fTime, assetMap_GPlusDeluxeHD.pTexture_DescriptiveText[iRandomExclamation[HydraSlotSharedEnums.CELEBRATION_Big]]);
            pSprite_DescriptiveText.QueueFade(fTime, 0.0f, 1.0f, 0.0f);

            fTime += 1500.0f;

            pSprite_DescriptiveText.QueueFade(fTime, 1.0f, 0.0f, 500.0f);
        }

        /// <summary>
        /// Requires SetRandomExclamations to have run, since the sample index comes from that
        /// level's pick.
        /// </summary>
        protected void PlayExclamationSound(float fTime, int iLevel)
        {
            pSprite_Sounds.QueuePlaySound(fTime, assetMap_GPlusDeluxeHD.pSamples_Exclamations[iRandomExclamation[iLevel]], false);
        }

        /// <summary>
        /// Switches the lights to the Big compositions, fades in the chase lights over 250 ms, and
        /// shows the big-win text, meter and countup at once.
        /// </summary>
        protected void MoveBigWinMeterOnScreen(float fTime)
        {
            ChangeBigWinChaseLights(fTime, HydraSlotSharedEnums.CELEBRATION_Big);

            // Big win chase lights
            pSprite_ChasingLightsLeft.QueueFade(fTime, 0, 1, (1000.0f / 4.0f));
            pSprite_ChasingLightsRight.QueueFade(fTime, 0, 1, (1000.0f / 4.0f));
			pSprite_ChasingLightsLeft.QueueStartAnimation(fTime);
			pSprite_ChasingLightsRight.QueueStartAnimation(fTime);

            // Big win 'Countup' graphic (actually big win!)
            pSprite_BigWinTextMovement.QueueFade(fTime, 0, 1, 0);
            pSprite_BigWinTextMovement.QueueStartAnimation(fTime);
            pSprite_BigWinText.QueueChangeTexture(fTime, assetMap_GPlusDeluxeHD.pTextures_BigWinText[HydraSlotSharedEnums.CELEBRATION_Big]);
            pSprite_BigWinText.QueueFade(fTime, 0, 1, 0);

            // Big win star/meter thing
            pSprite_BigWinMeterMovement.QueueFade(fTime, 0, 1, 0);
            pSprite_BigWinMeterMovement.QueueStartAnimation(fTime);
            pSprite_BigWinMeterLights.QueueFade(fTime, 0, 1, 0);
            pSprite_BigWinMeterLights.QueueStartAnimation(fTime);

            // Countup :)
            pSprite_CelebrationCountup.QueueFade(fTime, 0, 1, 0);
        }

        /// <summary>
        /// Both chase-light sides and the meter lights move to the given level's compositions and
        /// restart together; the countup sprite sits in every meter composition, so it stays
        /// visible.
        /// </summary>
        private void ChangeBigWinChaseLights(float fTime, int iLevel)
        {
            pSprite_ChasingLightsLeft.QueueChangeAnimatingTilemap(fTime, assetMap_GPlusDeluxeHD.ae_BigWinChasingLights[HydraSlotSharedEnums.CONTROL_Left][iLevel]);
            pSprite_ChasingLightsRight.QueueChangeAnimatingTilemap(fTime, assetMap_GPlusDeluxeHD.ae_BigWinChasingLights[HydraSlotSharedEnums.CONTROL_Right][iLevel]);
            pSprite_ChasingLightsLeft.QueueStartAnimation(fTime);
            pSprite_ChasingLightsRight.QueueStartAnimation(fTime);

            pSprite_BigWinMeterLights.QueueChangeAnimatingTilemap(fTime, assetMap_GPlusDeluxeHD.ae_BigWinMeterLights[iLevel]);
            pSprite_BigWinMeterLights.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Shown at once and started; queued only for the Mega stage.
        /// </summary>
        protected void PlaySearchlightAnim(float fTime)
        {
            pSprite_SearchLights.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            pSprite_SearchLights.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Overrides the base particle handling with an empty body.
        /// </summary>
        protected override void HandleMainAreaParticles()
        {
        }

        /// <summary>
        /// Advances the queues of the two sound sprites, both layout halves and the fireworks after
        /// the base update.
        /// </summary>
        public override void Update()
        {
            base.Update();

            pSprite_BigWinSoundTimer.Update();
            pSprite_Sounds.Update();

            pSprite_BigWinLayout_JustBackground.Update();

            pSprite_BigWinLayout_EverythingElse.Update();

            pSprite_Fireworks.Update();
        }
        /// <summary>
        /// Draws only the background half of the layout, so the caller can draw it on a different
        /// layer from DrawMainAreaCelebrations.
        /// </summary>
        public virtual void DrawMainAreaCelebrationsOnReelPlateLayer()
        {
            pSprite_BigWinLayout_JustBackground.Draw();
        }

        /// <summary>
        /// Draws the rest of the layout, then the particle systems, which include the fireworks.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            // We also want to draw all this stuff here:
            pSprite_BigWinLayout_EverythingElse.Draw();

            DrawMainAreaParticleSystems();
        }

        protected override void DrawMainAreaParticleSystems()
        {
            base.DrawMainAreaParticleSystems();

            pSprite_Fireworks.Draw();
        }
        /// <summary>
        /// ScaleReels gets explicit start and end scales; ScaleReelsFromCurrent gets only an end
        /// scale and starts from the present one.
        /// </summary>
        public delegate void DelegateScaleReels(float fTime, float fScaleDuration, float fStartScale, float fEndScale);
        public delegate void DelegateScaleReelsFromCurrent(float fTime, float fScaleDuration, float fEndScale);
        public delegate void DelegateClearReelScalingQueue();
    }
}
