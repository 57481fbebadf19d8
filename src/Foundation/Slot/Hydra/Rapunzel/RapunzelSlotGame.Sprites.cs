/*
 * Builds every sprite, particle effect and the bonus wheel that the game's screens draw, in one
 * pass called as an initialisation override. Most per-reel effects follow one pattern: clone a
 * composition from pAssetMap_Rapunzel, swap a cloned particle sprite into one of its numbered
 * layers, wrap it in a sprite and store it in a dictionary keyed by reel index or a list in reel
 * order. The reel rectangles in pRects_Reels are filled early, and later steps read their centres,
 * so that block must stay ahead of them. The wheel is given wedges, its graphic, its pointer and
 * its sounds here. The asset map, reel coordinate IDs and current reel set must already be
 * available.
 */
using System.Collections.Generic;
using Hydra;
using Hydra.StateData;
using Hydra.PlayerData.AccountDataLoggers;
using RENNOTIA.CSG.Protocols.Slot.Rapunzel;

namespace RENNOTIA.Foundation.Slot.Hydra.Rapunzel {
    public partial class RapunzelSlotGame : HydraReelSlotGame {
        public override void InitPhantomSprites()
        {
            // Runs the base class setup first, so the Rapunzel-specific sprites below are added on
            // top of whatever the base class creates.
            base.InitPhantomSprites();
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Bkg_BG_AECompData, GetScreenCenter(), 1);
            this.pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_ReelFrame_AECompData, GetScreenCenter(), 1F);
            this.pSprite_ReelFrame_Overlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_ReelFrame_Overlay_AECompData, GetScreenCenter(), 0F);
            this.pSprite_FGReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Bkg_FG_AECompData, GetScreenCenter(), 0F);
            this.pSprite_BonusTimer = new PhantomSprite();
            this.pSprite_Sounds = new PhantomSprite();

            // Exactly five reel rectangles are read, one per entry of _iReelRectCoordIDs, so that
            // array needs at least five IDs. Reel index 0 is the leftmost rectangle used later for
            // reel centres and for the spacing between reels.
            this.pRects_Reels = new PhantomRect[5];
            for (int i = 0; i < 5; i++)
            {
                this.pRects_Reels[i] = this.pAssetMap_Rapunzel.pCoords.GetRect(_iReelRectCoordIDs[i]);
            }

            // One wild payline animation per reel, keyed 0 to 4. Each reel gets its own cloned
            // composition and cloned particle, so reels can play the animation at the same time
            // without sharing state.
            this.pDict_ReelIdToWildPaylineAnimation = new Dictionary<int, PhantomSprite>();
            for (int i = 0; i < 5; i++)
            {
                AnimatingAEComposition aeComp = this.pAssetMap_Rapunzel.pAEComp_Sym_WILD_AECompData.Clone();

                PhantomSprite particleSprite_Wild = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Sym_Wild.Clone(), new PhantomPoint(), 1F, false, true);
                // The particle sprite takes the place of layer 3 of this reel's own cloned wild
                // composition, not the asset map's copy.
                aeComp.ReplaceLayerWithPhantomSprite(3, particleSprite_Wild);

                PhantomSprite wildSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pDict_ReelIdToWildPaylineAnimation.Add(i, wildSprite);
            }
            // The landing and trigger animations are built together in one loop, so both
            // dictionaries end up with the same keys 0 to 4.
            this.pDict_ReelIDToBonusSymbolLandingAnimation = new Dictionary<int, PhantomSprite>();
            this.pDict_ReelIDToBonusSymbolTriggerAnimation = new Dictionary<int, PhantomSprite>();
            for (int i = 0; i < 5; i++)
            {
                AnimatingAEComposition aeComp = this.pAssetMap_Rapunzel.pAEComp_Sym_Bns_Land_AECompData.Clone();

                PhantomSprite particleSprite_BnsLand = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Sym_Bns_Land.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(2, particleSprite_BnsLand);

                PhantomSprite wildSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pDict_ReelIDToBonusSymbolLandingAnimation.Add(i, wildSprite);

                //Symbol trigger animations
                aeComp = this.pAssetMap_Rapunzel.pAEComp_Sym_Bns_Trigger_AECompData.Clone();

                // Unlike the landing particle above, the trigger particle is created with the
                // first flag set to true. Both still replace layer 2 of their compositions.
                PhantomSprite particleSprite_BnsTrigger = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Sym_Bns_Trigger.Clone(), new PhantomPoint(), 1F, true, true);
                aeComp.ReplaceLayerWithPhantomSprite(2, particleSprite_BnsTrigger);

                // The local variable wildSprite is reused here for the trigger sprite. Only its
                // name is shared with the landing sprite; the dictionaries hold separate objects.
                wildSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pDict_ReelIDToBonusSymbolTriggerAnimation.Add(i, wildSprite);
            }

            this.pSprite_TransitionParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Transition, GetScreenCenter(), 0F, false, true);
            this.pSprite_FGYouWonAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_FG_YouWon_AECompData, GetScreenCenter(), 0F);
            this.pSprite_FGYouWonParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_FG_YouWonFreeSpins, GetScreenCenter(), 0F, false, true);
            this.pSprite_RetriggerAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_FG_Retrigger_AECompData, GetScreenCenter(), 0F);
            // Keys are bonus symbol counts 0, 3, 4 and 5, each mapped to a static texture sprite.
            // Any other count, for example 1 or 2, is not a key, so indexing the dictionary with
            // it throws KeyNotFoundException.
            this.pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture = new Dictionary<int, PhantomSprite>();
            this.pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture.Add(0, PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Rapunzel.pTexture_FGWon_5, new PhantomPoint(), 1F));
            this.pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture.Add(3, PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Rapunzel.pTexture_FGWon_8, new PhantomPoint(), 1F));
            this.pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture.Add(4, PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Rapunzel.pTexture_FGWon_15, new PhantomPoint(), 1F));
            this.pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture.Add(5, PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Rapunzel.pTexture_FGWon_40, new PhantomPoint(), 1F));
            this.pDict_ReelIdToAnticipationIntroSprite = new Dictionary<int, PhantomSprite>();
            this.pDict_ReelIdToAnticipationSprite = new Dictionary<int, PhantomSprite>();
            this.pDict_ReelIdToAnticipationOutroSprite = new Dictionary<int, PhantomSprite>();
            //None for reel 1, that's just the ordinary bonus trigger. Starting with Reel 2 (0-indexing, remember!)
            for (int i = 2; i < 5; i++)
            {
                AnimatingAEComposition aeComp = this.pAssetMap_Rapunzel.pAEComp_Respin_ReelGlowFull_Intro_AECompData.Clone();

                PhantomSprite particleSprite_AnticInstantIntro = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Respin_ReelGlowFullReel_IntroStars.Clone(), new PhantomPoint(), 1F, false, true);
                // Layers 0 and 1 each receive their own clone of the same star particle, so the
                // two layers animate independently.
                aeComp.ReplaceLayerWithPhantomSprite(0, particleSprite_AnticInstantIntro);
                particleSprite_AnticInstantIntro = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Respin_ReelGlowFullReel_IntroStars.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(1, particleSprite_AnticInstantIntro);

                PhantomSprite spriteAntic = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pDict_ReelIdToAnticipationIntroSprite.Add(i, spriteAntic);

                // The steady anticipation and outro effects are bare particle sprites, not
                // compositions, and are created with the first flag true, unlike the attached
                // intro particles.
                spriteAntic = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Respin_ReelGlowFullReel_Intro.Clone(), new PhantomPoint(), 0F, true, true);
                this.pDict_ReelIdToAnticipationSprite.Add(i, spriteAntic);

                spriteAntic = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_AnticipationOut.Clone(), new PhantomPoint(), 0F, true, true);
                this.pDict_ReelIdToAnticipationOutroSprite.Add(i, spriteAntic);

            }

            // The tally composition is taken without Clone, unlike the per-reel compositions, so
            // its layer replacement below applies to the composition object held by the asset map.
            AnimatingAEComposition aeComp_Tally = pAssetMap_Rapunzel.pAEComp_Tally_AECompData;
            // The font sprite's width is read from layer 13 before that layer is replaced.
            // Swapping the order would read the width from the font sprite instead of the original
            // layer.
            pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(pAssetMap_Rapunzel.pFont_Tally, new PhantomPoint(), 1F, string.Empty, aeComp_Tally.GetLayer(13).GetDrawWidth());
            aeComp_Tally.ReplaceLayerWithPhantomSprite(13, pSprite_TallyFont);


            this.pSprite_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Tally, GetScreenCenter(), 0F);
            // Hair grow and hair flash sprites are made in one loop, one per reel keyed 0 to 4.
            // Both use clones of the same HairGrow particle but attach it to different layers, 8
            // and 12.
            this.pDict_ReelIdToHairGrowSprite = new Dictionary<int, PhantomSprite>();
            this.pDict_ReelIdToHairFlashSprite = new Dictionary<int, PhantomSprite>();
            for (int i = 0; i < 5; i++)
            {
                AnimatingAEComposition aeComp = this.pAssetMap_Rapunzel.pAEComp_Sym_HairGrow_AECompData.Clone();
                PhantomSprite particleSprite_HairGrow = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Sym_HairGrow.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(8, particleSprite_HairGrow);

                PhantomSprite hairGrowSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pDict_ReelIdToHairGrowSprite.Add(i, hairGrowSprite);

                aeComp = this.pAssetMap_Rapunzel.pAEComp_Sym_HairFlash_AECompData.Clone();
                particleSprite_HairGrow = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Sym_HairGrow.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(12, particleSprite_HairGrow);

                hairGrowSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pDict_ReelIdToHairFlashSprite.Add(i, hairGrowSprite);
            }
            this.pSprite_IdleAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Rapunzel_Idle_AECompData, GetScreenCenter(), 0F);
            // This timer and the other PhantomSprite instances made with new carry no asset here.
            // They are created empty rather than through the factory.
            this.pSprite_IdleAnimationTimer = new PhantomSprite();
            this.pSprite_RapunzelIdleParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Rapunzel_Idle, GetScreenCenter(), 0F, true, true);

            // These four values are passed to SetControlVariables in the order acceleration time,
            // top velocity, deceleration time and spin velocity. The spin velocity is the only
            // negative one.
            float fAccelTime = 50f;
            float fTopVelocity = 50f; // velocity
            float fDecelTime = 6800f;
            float fSpinVelocity = -400f;
            this.pWheel_BigKittyWheel = new HydraWheelv2();
            this.pWheel_BigKittyWheel.SetControlVariables(fAccelTime, fTopVelocity, fDecelTime, fSpinVelocity);
            // The wheel starts at 0 degrees while the wedges are laid out from 0 upward. It is
            // turned half a wedge further only after the control sprite is attached.
            this.pWheel_BigKittyWheel.SetRotationToDegree(0F);
            // The insta-spin setting is copied from bInstaSpinsEnabled at this moment, so changes
            // to that field after initialisation do not reach the wheel from this method.
            this.pWheel_BigKittyWheel.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);

            //For 10 wedges, this should amount to 36 degrees per wedge
            int iWedgesInWheel = 10;
            // With ten wedges, fWedgeWidth is 360 / 10 = 36. The loop produces the ranges 0–36,
            // 36–72, and so on up to 324–360.
            fWedgeWidth = 360f / iWedgesInWheel;
            float startDegree = 0f;
            for (int i = 0; i < iWedgesInWheel; i++)
            {
                float endDegree = 0f;
                // This wrap branch handles a wedge that would end past 360 by subtracting 360 from
                // its end. With ten 36-degree wedges the largest sum is 324 + 36 = 360, which is
                // not greater than 360, so every wedge takes the else branch and the last one ends
                // at exactly 360.
                if (startDegree + fWedgeWidth > 360f)
                    endDegree = startDegree + fWedgeWidth - 360f;
                else
                    endDegree = startDegree + fWedgeWidth;
                // Each wedge gets its loop index as its wedge number, so wedge i covers i × 36 to
                // (i + 1) × 36 degrees. For example, wedge 3 covers 108 to 144.
                var cWedge = new HydraWheelWedge(startDegree, endDegree, i, -1);
                this.pWheel_BigKittyWheel.AddWedge(cWedge);
                // Each wedge starts where the previous one ended, so the wedges tile the circle
                // with no gaps or overlaps.
                startDegree = endDegree;
            }
            //Add Control Sprite 
            this.pSprite_BigKittyWheelGraphic = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_AECompData, this.pAssetMap_Rapunzel.pCoords.GetMidPoint(2), 0F);
            // The wheel graphic is placed at coordinate midpoint 2 rather than the screen centre
            // and becomes the sprite the wheel rotates.
            this.pWheel_BigKittyWheel.AttachControlSprite(this.pSprite_BigKittyWheelGraphic);

            // This turns the attached wheel by half a wedge, 36 / 2 = 18 degrees, away from the
            // 0-degree wedge boundary.
            this.pWheel_BigKittyWheel.SetRotationToDegree(fWedgeWidth / 2);

            // The intro wheel uses a clone of the same wheel composition, so animating it does not
            // move the control sprite the HydraWheelv2 rotates.
            this.pSprite_WheelIntro_Wheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_AECompData.Clone(), new PhantomPoint(), 1F);
            PhantomSprite attachWheelIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_ATTACH_Wheel_AECompData, new PhantomPoint(), 1F);
            this.pSprite_WheelIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_Intro_AECompData, GetScreenCenter(), 0F);
            // Layer 0 of the intro composition is replaced by the attached wheel sprite made just
            // above. Unlike the intro wheel, that composition is not cloned.
            this.pSprite_WheelIntro.GetAEComp().ReplaceLayerWithPhantomSprite(0, attachWheelIntro);


            // The loop flag is set on the asset map's particle before the two clones below are
            // taken from it.
            this.pAssetMap_Rapunzel.pParticle_ATTACH_Wheel_Win.SetLoopFlag(true);
            PhantomSprite pSprite_WheelIntroAttach1 = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Wheel_Win.Clone(), new PhantomPoint(), 1F, false, true);
            PhantomSprite pSprite_WheelIntroAttach2 = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Wheel_Win.Clone(), new PhantomPoint(), 1F, false, true);


            // As with the tally, the win composition is taken without Clone. Its layers 2 and 3
            // get the two particle clones, and both the attached layers and the composition are
            // set to loop.
            AnimatingAEComposition aecomp_Wheel_Win = this.pAssetMap_Rapunzel.pAEComp_Wheel_Win_AECompData;
            aecomp_Wheel_Win.ReplaceLayerWithPhantomSprite(2, pSprite_WheelIntroAttach1);
            aecomp_Wheel_Win.ReplaceLayerWithPhantomSprite(3, pSprite_WheelIntroAttach2);
            aecomp_Wheel_Win.SetAttachedLayersToAnimateSimultaneously(true);
            aecomp_Wheel_Win.SetLoopFlag(true);
            this.pSprite_WheelWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp_Wheel_Win, GetScreenCenter(), 0F);


            this.pSprite_WheelCatIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_Cat_Intro_AECompData, GetScreenCenter(), 0F);
            this.pSprite_WheelCat_Spin = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_Cat_Spin_AECompData, GetScreenCenter(), 0F);
            this.pSprite_WheelCat_Forward = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_Cat_Forward_AECompData, GetScreenCenter(), 0F);
            this.pSprite_WheelCatChange = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Wheel_Cat_Change_AECompData, GetScreenCenter(), 0F);
            //Add Arrow
            this.pSprite_WheelArrow = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Rapunzel.pTexture_WheelArrow, this.pAssetMap_Rapunzel.pCoords.GetMidPoint(33), 0F);

            this.pSprite_BonusSounds = new PhantomSprite();

            this.pSprite_WheelIntroParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Wheel_Intro, GetScreenCenter(), 0F, true, true);

            // Update is called once the wedges, control sprite and rotation are in place, before
            // the sounds and pointer are attached.
            this.pWheel_BigKittyWheel.Update();
            this.pWheel_BigKittyWheel.SetSpinStartedSound(this.pAssetMap_Rapunzel.pSample_WHEELSPIN_START);
            this.pWheel_BigKittyWheel.SetSpinStoppedSound(this.pAssetMap_Rapunzel.pSample_WHEELSPIN_AWARD);
            this.pWheel_BigKittyWheel.SetWheelTickSample(this.pAssetMap_Rapunzel.pSample_WHEELSPIN_CLICK);

            float fArrowXOffsetToWheel = 40f;
            float fArrowYOffsetToWheel = 200f;
            // The pointer offsets are 40 horizontally and 200 vertically relative to the wheel.
            this.pWheel_BigKittyWheel.SetWheelPointer(pSprite_WheelArrow, fArrowXOffsetToWheel, fArrowYOffsetToWheel);

            // The respin reel intro repeats the construction of the anticipation intro: the same
            // composition with a separate star particle clone in each of layers 0 and 1. Here it
            // is positioned at the centre of reel 0 instead of at the origin.
            AnimatingAEComposition aeComp_BGR_Intro = this.pAssetMap_Rapunzel.pAEComp_Respin_ReelGlowFull_Intro_AECompData.Clone();
            PhantomParticleSystem pParticle_BGR_Intro_StarFill = this.pAssetMap_Rapunzel.pParticle_ATTACH_Respin_ReelGlowFullReel_IntroStars.Clone();
            PhantomPoint positionOffset = new PhantomPoint();
            // The same positionOffset point object is passed to both particle sprites made from
            // it.
            PhantomSprite particleBGRIntro = PhantomSpriteFactory.CreateParticleSprite(pParticle_BGR_Intro_StarFill, positionOffset, 1f, false, true);
            aeComp_BGR_Intro.ReplaceLayerWithPhantomSprite(0, particleBGRIntro);
            PhantomParticleSystem pParticle_BGR_Intro_StarStroke = this.pAssetMap_Rapunzel.pParticle_ATTACH_Respin_ReelGlowFullReel_IntroStars.Clone();
            particleBGRIntro = PhantomSpriteFactory.CreateParticleSprite(pParticle_BGR_Intro_StarStroke, positionOffset, 1f, false, true);
            aeComp_BGR_Intro.ReplaceLayerWithPhantomSprite(1, particleBGRIntro);

            this.pSprite_RespinReelIntroAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BGR_Intro, pRects_Reels[0].Center(), 0F);
            this.pSprite_RespinReelIntroParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Respin_ReelGlowFullReel_Intro.Clone(), pRects_Reels[0].Center(), 0F, true, true);

            this.pSprite_RespinBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Respin_Bkg_AECompData, GetScreenCenter(), 0F);

            // Index 0 of this list is the middle mouse position and indices 1 and 2 are the
            // adjacent ones. The mouse leave loop below reads the coordinate IDs by these indices,
            // so their order matters.
            this.pList_RespinMouseCoords = new List<int>();
            //center of main reels
            this.pList_RespinMouseCoords.Add(36);
            //center of adjacent symbols
            this.pList_RespinMouseCoords.Add(35);
            this.pList_RespinMouseCoords.Add(34);
            this.pList_RespinMiceEnter = new List<PhantomSprite>();
            this.pList_RespinUnselectedMouseRevealTextures = new List<PhantomSprite>();
            this.pList_RespinSymbolOverlaysToPutOnReels = new List<PhantomSprite>();

            // 0:  Left cat into middle mouse
            // 1:  middle cat into pick left mouse
            // 2:  middle cat into pick right mouse
            this.pList_CatAnimationsAfterMousePicked = new List<PhantomSprite>();
            // Entries 0 and 2 are separate clones of the same PickSide composition. Only entry 0
            // is flipped horizontally, which turns the one side animation into its mirror image.
            this.pList_CatAnimationsAfterMousePicked.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Cat_PickSide_AECompData.Clone(), GetScreenCenter(), 0F));
            this.pList_CatAnimationsAfterMousePicked[0].SetHorizontalFlip(true);
            this.pList_CatAnimationsAfterMousePicked.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Cat_PickMid_AECompData.Clone(), GetScreenCenter(), 0F));
            this.pList_CatAnimationsAfterMousePicked.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Cat_PickSide_AECompData.Clone(), GetScreenCenter(), 0F));

            // The loop builds one list per mouse position, each positioned at the coordinate from
            // pList_RespinMouseCoords. Position 0 holds one flipped particle, position 1 holds an
            // unflipped particle followed by a flipped one, and position 2 holds one unflipped
            // particle.
            this.pList_RespinMouseLeaveParticle = new List<List<PhantomSprite>>();
            for (int i = 0; i < 3; i++)
            {
                var list = new List<PhantomSprite>();
                PhantomSprite particleMouseLeave = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Mice_Leave.Clone(), this.pAssetMap_Rapunzel.pCoords.GetMidPoint(this.pList_RespinMouseCoords[i]), 0F, false, true);
                list.Add(particleMouseLeave);

                // 0:  Middle positioned mouse Left
                if (i == 0)
                {
                    // The particle is both flagged for horizontal flip and given an X scale of -1.
                    particleMouseLeave.SetHorizontalFlip(true);
                    particleMouseLeave.SetXScale(-1);
                }
                else if (i == 1)
                {
                    // 1:  Adjescent positioned mouse Right
                    particleMouseLeave = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Mice_Leave.Clone(), this.pAssetMap_Rapunzel.pCoords.GetMidPoint(this.pList_RespinMouseCoords[i]), 0F, false, true);
                    particleMouseLeave.SetHorizontalFlip(true);
                    particleMouseLeave.SetXScale(-1);
                    list.Add(particleMouseLeave);
                }
                
                this.pList_RespinMouseLeaveParticle.Add(list);
            }
            
            this.pSprite_RespinPickAMouseTextIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Respin_PickText_Intro_AECompData, GetScreenCenter(), 0F);
            this.pSprite_RespinPickAMouseTextIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Respin_PickText_Idle_AECompData, GetScreenCenter(), 0F);
            // The mouse pick particle is created at the origin, with no position taken from the
            // mouse coordinates.
            this.pSprite_MousePickParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Respin_MousePick, new PhantomPoint(), 0F, true, true);


            // The outer keys are reels 1 to 4 (reel 0 has no entry) and the inner keys are stack
            // heights 1 to 4. pDict_StackHeightToReelGlowParticle must contain keys 1 to 4, or the
            // indexer throws.
            this.pDict_ReelIdToStackHeightToListOfParticleSprites = new Dictionary<int, Dictionary<int, List<PhantomSprite>>>();
            for (int i = 1; i < 5; i++)
            {
                var dictTempOuter = new Dictionary<int, List<PhantomSprite>>();
                for (int j = 1; j <= 4; j++)
                {
                    var listTempInner = new List<PhantomSprite>();

                    // Add a glow full reel for the stack height of only 1, this will be set to not render when the stack is more than 1
                    if (j == 1)
                    {
                        // Only stack height 1 gets this extra particle, so its list holds two
                        // entries, the full-reel glow first and then the single glow. Every other
                        // height's list holds one.
                        listTempInner.Add(PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pDict_StackHeightToReelGlowParticle[j].Clone(), this.pRects_Reels[i].Center(), 0f, true, true));
                    }

                    // Now add a single glow for each symbol in the stack height
                    listTempInner.Add(PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pDict_StackHeightToReelGlowParticle[j].Clone(), this.pRects_Reels[i].Center(), 0f, true, true));

                    dictTempOuter.Add(j, listTempInner);
                }

                this.pDict_ReelIdToStackHeightToListOfParticleSprites.Add(i, dictTempOuter);
            }
            // The horizontal gap between the centres of reels 0 and 1. For example, centres at x =
            // 200 and x = 350 give 150.
            this.widthBetweenReelMidpoints = this.pRects_Reels[1].Center().x - this.pRects_Reels[0].Center().x;

            this.pList_RespinTwiceInfotexts = new List<PhantomSprite>();

            this.pList_RapunzelWildSpriteParticleOverlays = new List<PhantomSprite>();
            this.pList_RapunzelWildSprites = new List<PhantomSprite>();
            // Fifteen overlay and wild sprite pairs are made, with matching indices in the two
            // lists. Each overlay gets separate particle clones in layers 1 and 0, and each wild
            // sprite gets one in layer 2.
            for (int i = 0; i < 15; i++)
            {
                AnimatingAEComposition aeComp = this.pAssetMap_Rapunzel.pAEComp_Wild_SymParticle_AECompData.Clone();

                PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Wild_SymParticle.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(1, particleSprite);
                particleSprite = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Wild_SymParticle.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(0, particleSprite);

                this.pList_RapunzelWildSpriteParticleOverlays.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, GetScreenCenter(), 0F));

                aeComp = this.pAssetMap_Rapunzel.pAEComp_Sym_Feature_Wild_AECompData.Clone();
                particleSprite = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Sym_Wild.Clone(), new PhantomPoint(), 1F, false, true);
                aeComp.ReplaceLayerWithPhantomSprite(2, particleSprite);

                PhantomSprite wildSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0F);
                this.pList_RapunzelWildSprites.Add(wildSprite);
            }
            this.pSprite_GothelIntroParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Goth_Intro, GetScreenCenter(), 0F, false, true);
            this.pSprite_GothelOutroParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_Goth_Outro, GetScreenCenter(), 0F, false, true);
            // Three reel-to-row dictionaries and two lists are created here. Of the dictionaries,
            // only the hair intro particle dictionary is filled in the loop below.
            this.pDict_ReelIdToRowIdToGothelsHairIntro = new Dictionary<int, Dictionary<int, PhantomSprite>>();
            this.pDict_ReelIdToRowIdToGothelsHairIntroParticle = new Dictionary<int, Dictionary<int, PhantomSprite>>();
            this.pDict_ReelIdToRowIdToGothelsHairGrey = new Dictionary<int, Dictionary<int, PhantomSprite>>();
            this.pList_GothelsHairPick = new List<PhantomSprite>();
            this.pSprite_GothelRevealGreyTextures = new List<PhantomSprite>();

            this.pList_GothelFullReelWildOverlayForPays = new List<PhantomSprite>();
            this.pList_GothelFullReelWildReveals = new List<PhantomSprite>();
            this.pList_GothelWildParticles = new List<PhantomSprite>();
            for (int i = 0; i < 5; i++)
            {
                var dict = new Dictionary<int, PhantomSprite>();
                // Rows 1 to 4 are used as keys, and each sprite is created at the symbol midpoint
                // that GetCurrentReelSet reports for that reel and row. A current reel set must
                // therefore exist when this method runs, and the positions are fixed at creation.
                for (int j = 1; j <= 4; j++)
                {
                    AnimatingAEComposition aeComp = this.pAssetMap_Rapunzel.pAEComp_Goth_HairParticle_AECompData.Clone();
                    PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_HairIntro.Clone(), new PhantomPoint(), 1F, false, true);
                    aeComp.ReplaceLayerWithPhantomSprite(2, particleSprite);

                    PhantomSprite hairIntroParticleSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, GetCurrentReelSet().GetSymbolMidPosition(i, j), 0F);
                    dict.Add(j, hairIntroParticleSprite);
                }
                this.pDict_ReelIdToRowIdToGothelsHairIntroParticle.Add(i, dict);

                // Hair pick, full reel wild reveal and wild particle sprites are added once per
                // reel, so each of their lists holds five entries indexed by reel 0 to 4.
                AnimatingAEComposition aeCompHairPick = this.pAssetMap_Rapunzel.pAEComp_Goth_HairPick_AECompData.Clone();
                PhantomSprite particleSpriteHairPick = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_HairPick.Clone(), new PhantomPoint(), 1F, false, true);
                aeCompHairPick.ReplaceLayerWithPhantomSprite(1, particleSpriteHairPick);

                PhantomSprite hairPickSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompHairPick, new PhantomPoint(), 0F);
                this.pList_GothelsHairPick.Add(hairPickSprite);

                AnimatingAEComposition aeCompFullReelWild = this.pAssetMap_Rapunzel.pAEComp_Goth_FullReelWild_AECompData.Clone();
                PhantomSprite particleSpriteFullReelWild = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_FullReelWild.Clone(), new PhantomPoint(), 1F, false, true);
                aeCompFullReelWild.ReplaceLayerWithPhantomSprite(4, particleSpriteFullReelWild);
                // The full reel wild reveal is placed at its reel's centre from pRects_Reels,
                // which is why those rectangles are filled at the top of the method.
                this.pList_GothelFullReelWildReveals.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompFullReelWild, this.pRects_Reels[i].Center(), 0F));

                AnimatingAEComposition aeCompWildParticle = this.pAssetMap_Rapunzel.pAEComp_Goth_WildParticle_AECompData.Clone();
                PhantomSprite particleSpriteWildParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Goth_WildParticle.Clone(), new PhantomPoint(), 1F, false, true);
                aeCompWildParticle.ReplaceLayerWithPhantomSprite(1, particleSpriteWildParticle);
                particleSpriteWildParticle = PhantomSpriteFactory.CreateParticleSprite(this.pAssetMap_Rapunzel.pParticle_ATTACH_Goth_WildParticle.Clone(), new PhantomPoint(), 1F, false, true);
                // Layers 1 and 0 each get their own clone of the same wild particle, in the same
                // way as the Rapunzel wild overlays above.
                aeCompWildParticle.ReplaceLayerWithPhantomSprite(0, particleSpriteWildParticle);

                this.pList_GothelWildParticles.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompWildParticle, new PhantomPoint(), 0F));
            }
            // The winner celebration intro and loop are created as two separate sprites, both
            // centred on the screen.
            this.pSprite_WinnerCelebrationInfotextIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Celebrations_WinnerIntro_AECompData, GetScreenCenter(), 0F);
            this.pSprite_WinnerCelebrationInfotextLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pAssetMap_Rapunzel.pAEComp_Celebrations_WinnerLoop_AECompData, GetScreenCenter(), 0F);
        } // InitPhantomSprites()
    } // RapunzelSlotGame
} // RENNOTIA.Foundation.Slot.Hydra.Rapunzel
