/*
 * Runs the presentation side of a pick bonus: eighteen buttons, four award counters with three
 * checkmarks each, and the transitions into and out of the free-spin round. The constructor builds
 * every sprite up front. After that the caller drives the round through a fixed sequence:
 * PlayIntro, PlayActivateButtons, then PlayShowPicked and ShouldPickAgain for each pick, then
 * PlayShowUnpicked, PlayOutro and DeInit. The Play methods queue fades, sounds and animations at
 * absolute times and return how long the caller should wait. The award index 0 to 3 taken from
 * each prize keys the counts, the checkmarks, the winning button lists and the outro assets chosen
 * for the won round.
 */
using RENNOTIA.Foundation.Hydra.Common;
using RENNOTIA.Foundation.Slot.Games.GP41673.QuickHitsWBFF;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
    public class QuickHitsWBFGFPickemMediaController : IPickemBonusMediaController
    {

        /// <summary>
        /// Prizes are consumed in order, one per pick, by PlayShowPicked; set through the
        /// phantomPrizes setter before picking starts.
        /// </summary>
        private PhantomPrizeList<PhantomPrize> phantomPrizesList;
        /// <summary>
        /// Reel sets looked up by fixed position in SetWinningReelToActive.
        /// </summary>
        private PhantomArrayList<HydraReelSet> reelSet;

        /// <summary>
        /// One button per click rect; the constructor reads exactly 18 rects, so the rect list must
        /// hold at least that many.
        /// </summary>
        private QuickHitsWBFGFPickButton[] pickButtons = new QuickHitsWBFGFPickButton[18];
        private PhantomSprite pickBackgroundSprite;
        private PhantomSprite pickUntilSprite;

        /// <summary>
        /// Transition sprite per award index; the placeholders are replaced in InitPhantomSprites,
        /// where keys 2 and 3 end up sharing one multiply sprite.
        /// </summary>
        private Dictionary<int, PhantomSprite> freeSpinTransitionParticleSprites = new Dictionary<int, PhantomSprite>()
        {
            {0, new PhantomSprite() },
            {1, new PhantomSprite() },
            {2, new PhantomSprite() },
            {3, new PhantomSprite() },
        };

        /// <summary>
        /// Reel frame composition per award index, swapped onto the reel frame in PlayOutro.
        /// </summary>
        private Dictionary<int, AnimatingAEComposition> reelFrameAEComp = new Dictionary<int, AnimatingAEComposition>();
        /// <summary>
        /// Reel plate composition per award index, loaded into the free-spin plate sprite in
        /// PlayOutro.
        /// </summary>
        private Dictionary<int, AnimatingAEComposition> freeSpinReelPlate = new Dictionary<int, AnimatingAEComposition>();


        /// <summary>
        /// Intro sound per award index: 0 fever, 1 locking wild, 2 the 3X sample, 3 the 2X sample.
        /// </summary>
        private Dictionary<int, PhantomSample> introFreeGameSound = new Dictionary<int, PhantomSample>();
        private PhantomSprite reelFrameSprite;
        private PhantomSprite feverShooter;

        private PhantomSprite reelPlateSprite;
        private PhantomSprite freeSpinReelPlateSprite; 

        private PhantomSprite counter2xSprite;
        private PhantomSprite counter3xSprite;
        private PhantomSprite counterLockingSprite;
        private PhantomSprite counterQHSprite;
        private PhantomSprite pickemBackgroundPlate;
        private PhantomSprite pickemTransitionParticle;
        private PhantomSprite pickemTransitionCountersParticle;
        private PhantomSprite lockingWildParticle;

        private QuickHitsWBFGFAssetMap assetMap;
        private PhantomSprite[] checkMarkSprites;
        private PhantomPoint[] midPoints;
        private PhantomSprite[] winOutlineSprites;

        private RandomWithoutRepeat rwrPickemSymSelector;

        /// <summary>
        /// Never drawn; it only carries queued sound events, so it must still be updated every
        /// frame for those sounds to fire.
        /// </summary>
        private PhantomSprite dummySoundSprite = new PhantomSprite();
        /// <summary>
        /// Award index whose count reached 3. It is set in PlayShowUnpicked and then selects every
        /// outro asset.
        /// </summary>
        private int winningFreeSpinRound = 0;

        /// <summary>
        /// Picks made so far per award index 0 to 3. Each award has three checkmark slots, so a
        /// count of 3 wins that award.
        /// </summary>
        private Dictionary<int, int> pickedAwardCount = new Dictionary<int, int> { { 0, 0 }, { 1, 0 }, { 2, 0 }, { 3, 0 } };
        /// <summary>
        /// Button indices picked per award, in pick order, used to place the win outlines.
        /// </summary>
        private Dictionary<int, PhantomArrayList<int>> winningIndex = new Dictionary<int, PhantomArrayList<int>>
        {
            { 0, new PhantomArrayList<int>() },
            { 1, new PhantomArrayList<int>() },
            { 2, new PhantomArrayList<int>() },
            { 3, new PhantomArrayList<int>() },
         };
        /// <summary>
        /// Picks made this round; it is compared with iTotalNumberofPicks in ShouldPickAgain and
        /// reset in PlayIntro.
        /// </summary>
        private int numSelected = 0;
        private int iTotalNumberofPicks;
        /// <summary>
        /// Wait returned by PlayActivateButtons: 3000 ms at start and after the last pick, 500 ms
        /// between picks.
        /// </summary>
        private float fPickedTileDelay = 0;
        private PhantomSprite[] feverShakeSprites;
        private HydraSymbol[] bonusSymbols;
        /// <summary>
        /// Button whose winning animation Draw shows while bShowUnpicked is false.
        /// </summary>
        private int iButtonSelected = 0;
        private bool bShowUnpicked = false;

        private QuickHitsWBFGFPickButton currentlyPickedButton = null;
        private AnimatingAEComposition pickedAeCompAnimation;
        private PhantomArrayList<PhantomRect> pickButtonRects;
        /// <summary>
        /// Every button picked this round, whatever award it revealed.
        /// </summary>
        private PhantomArrayList<int> pickedIndices;
        /// <summary>
        /// Reveal composition per award index; it is cloned for every pick so each button animates
        /// its own copy.
        /// </summary>
        private Dictionary<int, AnimatingAEComposition> pickedAeComp = new Dictionary<int, AnimatingAEComposition>();

        /// <summary>
        /// The order matters: assetMap and midPoints are assigned before the init calls that read
        /// them, and the per-award dictionaries are filled after. midPoints needs at least 24
        /// entries: 0 for the background, 8 to 11 for the counters and 12 to 23 for the checkmarks.
        /// </summary>
        public QuickHitsWBFGFPickemMediaController(PhantomSprite reelPlate, PhantomSprite freeReelPlate, QuickHitsWBFGFAssetMap map, PhantomPoint[] points, PhantomSprite frameSprite, PhantomArrayList<HydraReelSet> sets, PhantomArrayList<PhantomRect> rects)
        {
            this.reelPlateSprite       = reelPlate;
            this.freeSpinReelPlateSprite      = freeReelPlate;
            this.assetMap = map;
            this.midPoints = points;
            this.reelFrameSprite = frameSprite;
            this.reelSet = sets;
            this.pickedIndices = new PhantomArrayList<int>();  

            // InitializeButtons receives the rects as an argument because pickButtonRects is only
            // assigned on the next line.
            this.InitializeButtons(rects);
            this.pickButtonRects = rects;
            this.InitPhantomSprites();

            this.introFreeGameSound.Add(0, assetMap.pSample_QHB_TransIn_QuickHitFever);
            this.introFreeGameSound.Add(1, assetMap.pSample_QHB_TransIn_LockingWild);
            this.introFreeGameSound.Add(2, assetMap.pSample_QHB_FG_3X_TransIn);
            this.introFreeGameSound.Add(3, assetMap.pSample_QHB_FG_2X_TransIn);

            this.freeSpinReelPlate.Add(0, assetMap.pAEComp_Backgrounds_FeverBackground_AECompData);
            this.freeSpinReelPlate.Add(1, assetMap.pAEComp_Backgrounds_LockingBackground_AECompData);
            this.freeSpinReelPlate.Add(2, assetMap.pAEComp_Backgrounds_MultiplyBackground_AECompData);
            this.freeSpinReelPlate.Add(3, assetMap.pAEComp_Backgrounds_MultiplyBackground_AECompData);

            this.reelFrameAEComp.Add(0, assetMap.pAEComp_QHFeverLayout_BonusFeverReelPlate_AECompData);
            this.reelFrameAEComp.Add(1, assetMap.pAEComp_QHFeverLayout_LockingWildReelPlate_AECompData);
            this.reelFrameAEComp.Add(2, assetMap.pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData);
            this.reelFrameAEComp.Add(3, assetMap.pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData);
        }

        /// <summary>
        /// Write-only; ShouldPickAgain ends picking when numSelected equals this exactly.
        /// </summary>
        public int NumberofPicks
        {
            set { iTotalNumberofPicks = value; }
        }

        public PhantomPrizeList<PhantomPrize> phantomPrizes
        {
            set { phantomPrizesList = value; }
        }

        private void InitializeButtons(PhantomArrayList<PhantomRect> clickRects)
        {
            // Source of the random symbol index, in the range 0 to 4, that PlayIntro uses to
            // decorate each button.
            this.rwrPickemSymSelector = new RandomWithoutRepeat(0, 4);
            for (int i = 0; i < 18; i++)
            {
                PhantomRect rect = clickRects.At(i);

                PhantomPoint doodlePoint = rect.Center();

                PhantomSprite buttonSprite = new PhantomSprite();
                // Each button clones its own composition, so replacing layer 1 with the question
                // mark does not change the shared asset.
                buttonSprite.CreateFromAnimatingAEComposition(this.assetMap.pAEComp_TransitionandCelebrationScreens_StationaryButton_AECompData.Clone());
                PhantomSprite buttonQuestionMarkSprite = new PhantomSprite();
                buttonQuestionMarkSprite.CreateFromPhantomTexture(this.assetMap.pPickemQuestionTexture);
                buttonSprite.GetAEComp().ReplaceLayerWithPhantomSprite(1, buttonQuestionMarkSprite,false);
                buttonSprite.SetMidPosition(doodlePoint);
                // Buttons start invisible, as do the award and picked overlays below; later Play
                // calls fade them in.
                buttonSprite.SetFadeLevel(0.0f);

                PhantomSprite particleHighlight = new PhantomSprite();
                particleHighlight.CreateFromParticleSystem(this.assetMap.pParticle_YellowBurst.Clone());
                particleHighlight.SetMidPosition(doodlePoint);

                PhantomSprite particleDangleLoop = new PhantomSprite();
                particleDangleLoop.CreateFromParticleSystem(this.assetMap.pParticle_BlueBurst.Clone());
                particleDangleLoop.SetMidPosition(doodlePoint);

                
                // This blank-button sprite is built but never passed into the button.
                PhantomSprite buttonSpriteSel = new PhantomSprite();
                buttonSpriteSel.CreateFromAnimatingAEComposition(this.assetMap.pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData.Clone());
                buttonSpriteSel.SetMidPosition(doodlePoint);

                PhantomSprite symbolSprite = new PhantomSprite();
                PhantomSprite awardSprite = new PhantomSprite();
                awardSprite.SetMidPosition(doodlePoint);
                awardSprite.SetFadeLevel(0.0f);

                PhantomSprite pickedButtonSprite = new PhantomSprite();
                pickedButtonSprite.CreateFromPhantomTexture(this.assetMap.pUnselectedButton);
                pickedButtonSprite.SetMidPosition(doodlePoint);

                pickedButtonSprite.SetFadeLevel(0f);
                pickButtons[i] = new QuickHitsWBFGFPickButton(rect, buttonSprite, particleHighlight, particleDangleLoop, awardSprite, symbolSprite, pickedButtonSprite,
                    this.assetMap.pSample_QHBG_Select_02, 500f);
            }
            // Template for the pick animation; PlayShowPicked clones it again for each pick.
            pickedAeCompAnimation = this.assetMap.pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData.Clone();

            pickedAeComp.Add(0, this.assetMap.pAEComps_PickEmSymbols[0]);
            pickedAeComp.Add(1, this.assetMap.pAEComps_PickEmSymbols[1]);
            pickedAeComp.Add(2, this.assetMap.pAEComps_PickEmSymbols[2]);
            pickedAeComp.Add(3, this.assetMap.pAEComps_PickEmSymbols[3]);

            // Initial wait returned by PlayActivateButtons before the first pick.
            fPickedTileDelay = 3000;
        }

        private void InitPhantomSprites()
        {
            pickemBackgroundPlate = new PhantomSprite();
            pickemBackgroundPlate.CreateFromAnimatingAEComposition(this.assetMap.pAEComp_Backgrounds_BaseBackground_AECompData);
            // The base background is placed from the asset map's own coordinates, not from
            // midPoints.
            pickemBackgroundPlate.SetMidPosition(assetMap.pCoords.GetMidPoint(0));
            pickemBackgroundPlate.SetFadeLevel(0f);

            pickUntilSprite = new PhantomSprite();
            pickUntilSprite.CreateFromPhantomTexture(this.assetMap.pPickemUntil);
            pickUntilSprite.SetMidPosition(0.5f, 0.5f);
            pickUntilSprite.SetFadeLevel(0f);

            pickBackgroundSprite = new PhantomSprite();
            pickBackgroundSprite.CreateFromAnimatingAEComposition(this.assetMap.pAEComp_QHFeverLayout_PickUmBG_AECompData);
            pickBackgroundSprite.SetMidPosition(midPoints[0]);
            pickBackgroundSprite.SetFadeLevel(0f);

            counter2xSprite = new PhantomSprite();
            counter2xSprite.CreateFromPhantomTexture(this.assetMap.pPickem2XCountTexture);
            // Counter positions run in reverse: midPoints 8 is QH, 9 locking, 10 3X, 11 2X.
            counter2xSprite.SetMidPosition(midPoints[11]);
            counter2xSprite.SetFadeLevel(0f);

            counter3xSprite = new PhantomSprite();
            counter3xSprite.CreateFromPhantomTexture(this.assetMap.pPickem3XCountTexture);
            counter3xSprite.SetMidPosition(midPoints[10]);
            counter3xSprite.SetFadeLevel(0f);

            counterLockingSprite = new PhantomSprite();
            counterLockingSprite.CreateFromPhantomTexture(this.assetMap.pPickemLockingCountTexture);
            counterLockingSprite.SetMidPosition(midPoints[9]);
            counterLockingSprite.SetFadeLevel(0f);

            counterQHSprite = new PhantomSprite();
            counterQHSprite.CreateFromPhantomTexture(this.assetMap.pPickemQHFCountTexture);
            counterQHSprite.SetMidPosition(midPoints[8]);
            counterQHSprite.SetFadeLevel(0f);

            // There are 12 outline sprites. PlayShowUnpicked uses three passes over the winning
            // buttons, which is 9 sprites when three buttons won.
            winOutlineSprites = new PhantomSprite[12];
            for (int i = 0; i < 12; i++)
            {
                winOutlineSprites[i] = new PhantomSprite();
                this.winOutlineSprites[i].CreateFromAnimatingAEComposition(this.assetMap.pAEComp_TransitionandCelebrationScreens_PickUmStarCelebration_AECompData.Clone());
                this.winOutlineSprites[i].SetFadeLevel(0.0f);
            }

            // Checkmark n sits at midPoints[12 + n]. Award a owns checkmarks 3a to 3a+2, so award
            // 2 uses midPoints 18 to 20.
            int iCheckMarkPointCounter = 12;
            this.checkMarkSprites = new PhantomSprite[12];
            for (int n = 0; n < 12; n++)
            {

                this.checkMarkSprites[n] = new PhantomSprite();
                this.checkMarkSprites[n].CreateFromPhantomTexture(this.assetMap.pPickemCheckMark);
                this.checkMarkSprites[n].SetMidPosition(midPoints[iCheckMarkPointCounter]);
                this.checkMarkSprites[n].SetFadeLevel(0.0f);

                iCheckMarkPointCounter++;
            }

            pickemTransitionParticle = new PhantomSprite();
            pickemTransitionParticle.CreateFromParticleSystem(assetMap.pParticle_PickemTransferScreen);
            pickemTransitionParticle.SetMidPositionXY(0.5f, 0.5f);

            pickemTransitionCountersParticle = new PhantomSprite();
            pickemTransitionCountersParticle.CreateFromParticleSystem(assetMap.pParticle_PickumTransferScreenCounters);
            pickemTransitionCountersParticle.SetMidPositionXY(0.5f, 0.5f);

            PhantomSprite multiplyParticle = new PhantomSprite();
            multiplyParticle.CreateFromParticleSystem(assetMap.pParticle_FGMultTransition);
            multiplyParticle.SetMidPositionXY(0.5f, 0.5f);

            PhantomSprite feverParticle = new PhantomSprite();
            feverParticle.CreateFromParticleSystem(assetMap.pParticle_FGFeverTransition);
            feverParticle.SetMidPositionXY(0.5f, 0.5f);

            PhantomSprite lockingParticle = new PhantomSprite();
            // The locking transition embeds its own particle as layer 0 of a cloned composition.
            // PlayOutro starts this particle separately from the composition.
            this.lockingWildParticle = PhantomSpriteFactory.CreateParticleSprite(this.assetMap.pParticle_LockTransferParticle.Clone(), new PhantomPoint(0.5f, 0.5f), 1.0f, false, false);
            AnimatingAEComposition clonedComposition = this.assetMap.pAEComp_TransitionandCelebrationScreens_LockingWildTransition_AECompData.Clone();
            clonedComposition.ReplaceLayerWithPhantomSprite(0, this.lockingWildParticle, false);
            lockingParticle.CreateFromAnimatingAEComposition(clonedComposition);
            lockingParticle.SetMidPositionXY(0.5f, 0.5f);

            freeSpinTransitionParticleSprites[0] = feverParticle;
            freeSpinTransitionParticleSprites[1] = lockingParticle;
            freeSpinTransitionParticleSprites[2] = multiplyParticle;
            // Award indices 2 and 3 share the same multiply transition sprite.
            freeSpinTransitionParticleSprites[3] = multiplyParticle;

            // Both transfer particles are started here but held at fade 0; PlayIntro sets them to
            // 1 and requeues their start.
            pickemTransitionParticle.SetFadeLevel(0);
            pickemTransitionParticle.StartAnimation();

            pickemTransitionCountersParticle.SetFadeLevel(0);
            pickemTransitionCountersParticle.StartAnimation();

            float fShowTime = PhantomUtil.PhantomGetTimeMS();
            // A zero-to-zero fade queued now holds both backgrounds hidden until PlayIntro fades
            // them in.
            pickemBackgroundPlate.QueueFade(fShowTime, 0f, 0.01f, 0f);
            pickBackgroundSprite.QueueFade(fShowTime, 0f, 0.01f, 0f);
            
        }

        /// <summary>
        /// Must run every frame before Draw so that queued fades, sounds and animations advance. It
        /// advances the hidden sound carrier and the transition sprites as well as the visible
        /// layers.
        /// </summary>
        public void Update()
        {
			this.pickemBackgroundPlate.Update();
			pickBackgroundSprite.Update();
            counter2xSprite.Update();
            counter3xSprite.Update();
            counterLockingSprite.Update();
            counterQHSprite.Update();
            pickUntilSprite.Update();
            dummySoundSprite.Update();
            pickemTransitionCountersParticle.Update();
            pickemTransitionParticle.Update();
            UpdateSprites(this.freeSpinTransitionParticleSprites.Values);

            for (int i = 0; i < 18; i++)
            {
                pickButtons[i].Update();
            }
            for (int n = 0; n < 12; n++)
            {
                this.checkMarkSprites[n].Update();
            }

            // The fever shake sprites are only known once SetBonusSprites has been called.
            if (feverShakeSprites != null)
            {
                UpdateSprites(feverShakeSprites);
            }
            for (int n = 0; n < 12; n++)
            {
                this.winOutlineSprites[n].Update();
            }
        }

        private void UpdateSprites(IEnumerable<PhantomSprite> sprites)
        {
            foreach (PhantomSprite sprite in sprites)
            {
                sprite.Update();
            }
        }

        /// <summary>
        /// Layers are drawn back to front: backgrounds, counters, buttons, checkmarks, shake and
        /// transfer effects, winning animations, the current pick, outlines, then the until banner
        /// and free-spin transitions on top.
        /// </summary>
        public void Draw()
        {
			this.pickemBackgroundPlate.Draw();
			pickBackgroundSprite.Draw();
            counterQHSprite.Draw();
            counter2xSprite.Draw();
            counter3xSprite.Draw();
            counterLockingSprite.Draw();
            pickemTransitionCountersParticle.Draw();

            for (int i = 0; i < 18; i++)
            {
                pickButtons[i].Draw();
            }
            for (int n = 0; n < 12; n++)
            {
                this.checkMarkSprites[n].Draw();
            }

            if (feverShakeSprites != null)
            {
                DrawSprites(feverShakeSprites);
            }
            this.pickemTransitionParticle.Draw();

            // While picking, only the last selected button shows its winning animation. After
            // PlayShowUnpicked, all 18 do.
            if (bShowUnpicked)
            {
                for (int i = 0; i < 18; i++)
                {
                    pickButtons[i].DrawWinningAnim();
                }
            }
            else
            {
                pickButtons[iButtonSelected].DrawWinningAnim();
            }

            // The latest pick is drawn a second time so that it sits above the winning animations
            // of the other buttons.
            if (currentlyPickedButton != null)
                currentlyPickedButton.Draw();

            for (int n = 0; n < 12; n++)
            {
                this.winOutlineSprites[n].Draw();
            }

            pickUntilSprite.Draw();
             DrawSprites(freeSpinTransitionParticleSprites.Values);
        }

        private void DrawSprites(IEnumerable<PhantomSprite> sprites)
        {
            foreach (PhantomSprite sprite in sprites)
            {
                sprite.Draw();
            }
        }

        public void ResetGFX()
        {
        }

        /// <summary>
        /// Queues the transition from the base game into the pick screen, starting at fTime.
        /// bonusSymbols and feverShakeSprites must already be set, because they are iterated here
        /// without a null check. Events run from fTime to fTime + 6600 (the until banner fading
        /// out), but the method returns only 3500, so the later fades, loop music and banner play
        /// on while the caller continues.
        /// </summary>
        public float PlayIntro(float fTime)
        {
            float fOrigTime = fTime;

            pickedIndices.Clear();
            currentlyPickedButton = null;

            //Randomize
            for (int i = 0; i < 18; i++)
            {
                PhantomRect rect = pickButtonRects.At(i);
                PhantomPoint doodlePoint = rect.Center();

                PhantomSprite symbolSprite = new PhantomSprite();
                // Each button gets a fresh random symbol every round, unlike the award itself,
                // which comes from the prize list.
                int index = rwrPickemSymSelector.GetNextIndex();
                symbolSprite.CreateFromAnimatingAEComposition(assetMap.pAEComps_PickEmSymbols[index]);
                symbolSprite.SetMidPosition(doodlePoint);
                symbolSprite.SetFadeLevel(0.0f);

                pickButtons[i].ChangeWinningItem(symbolSprite);
            }

            foreach (HydraSymbol sym in bonusSymbols)
            {
                sym.SetVisibility(false);
            }

            foreach (PhantomSprite spr in feverShakeSprites)
            {
                spr.QueueFade(fTime, 0f, 1f, 0f);
                spr.QueueStartAnimation(fTime);
            }

            // From fTime + 2500 the transfer sound and particle run. At + 3500 the shake sprites
            // fade out and the counter particle starts. The backgrounds follow at + 3600, the
            // counters at + 5000 and the wait loop at + 6400.
            fTime += 2500f;
            this.dummySoundSprite.QueueFadeInSound(fTime, 0, assetMap.pSample_QHB_TransIn_ToPick, false, 100);
            this.pickemTransitionParticle.SetFadeLevel(1);
            this.pickemTransitionParticle.QueueStartAnimation(fTime);

            fTime += 1000;
            foreach (PhantomSprite sprite in feverShakeSprites)
            {
                sprite.QueueFade(fTime, 1f, 0f, 0f);
            }
            this.pickemTransitionCountersParticle.SetFadeLevel(1);
            this.pickemTransitionCountersParticle.QueueStartAnimation(fTime);

            this.pickemBackgroundPlate.QueueFade(fTime + 100, 0, 1, 0f);
            this.pickBackgroundSprite.QueueFade(fTime + 100, 0, 1, 0f);
            this.counter2xSprite.QueueFade(fTime + 1500, 0, 1, 0f);
            this.counter3xSprite.QueueFade(fTime + 1500, 0, 1, 0f);
            this.counterLockingSprite.QueueFade(fTime + 1500, 0, 1, 0f);
            this.counterQHSprite.QueueFade(fTime + 1500, 0, 1, 0f);

            float fLoopMusicTime = fTime + 2900;
            this.dummySoundSprite.QueueFadeInSound(fLoopMusicTime, 10, assetMap.pSample_QHB_FG_WaitLoop, true, 100);

            // The until banner fades in over 500 ms at fTime + 4500 and fades out again at + 6600.
            float fUntilTime = fTime + 1000f;
            pickUntilSprite.QueueFade(fUntilTime, 0f, 1f, 500f);
            fUntilTime += 2100f;
            pickUntilSprite.QueueFade(fUntilTime, 1f, 0f, 500f);

            // Reset here rather than in DeInit, so each intro starts the pick count from zero.
            numSelected = 0;

            return fTime - fOrigTime;
        }

        /// <summary>
        /// The wait returned depends on the last ShouldPickAgain call: 3000 ms before the first
        /// pick and after the final one, 500 ms between picks.
        /// </summary>
        public float PlayActivateButtons(float fTime)
        {
            foreach (QuickHitsWBFGFPickButton button in pickButtons)
                button.PlayIdleButtons(fTime);

            return fPickedTileDelay;
        }
        /// <summary>
        /// Takes the next prize in order; its award index must be 0 to 3 to match the dictionary
        /// keys. Example: if award 2 is picked for the second time, the count before the increment
        /// is 1, so the checkmark index is 1 + 2·3 = 7. The count then becomes 2, which selects the
        /// second anticipation sound. The returned time covers the button's pick animation only;
        /// the checkmark lands 900 ms after it ends.
        /// </summary>
        public float PlayShowPicked(float fStartTime, int iWinningID)
        {
            float fTime = fStartTime;
            iButtonSelected = iWinningID;
            bShowUnpicked = false;
            PhantomPrize winningPrize = phantomPrizesList.GetNext();

            int iAwardValue = (int)winningPrize.iPrizeValue;
            numSelected++;
            // The checkmark index is read before the count is incremented, so the first pick of an
            // award lands on the first of its three checkmarks.
            int iCheckMarkIndex = pickedAwardCount[iAwardValue] + (iAwardValue * 3);
            pickedAwardCount[iAwardValue]++;

            winningIndex[iAwardValue].Add(iWinningID);


            fTime += this.pickButtons[iWinningID].PlayPicked(fTime, this.pickedAeCompAnimation.Clone(), this.pickedAeComp[iAwardValue].Clone());

            currentlyPickedButton = pickButtons[iWinningID];
            pickedIndices.Add(iWinningID);
            // This call's return value is not used; the checkmark is queued past the returned
            // duration.
            PlayShowCheckmark(fTime, iCheckMarkIndex, pickedAwardCount[iAwardValue]);

            return fTime - fStartTime;
        }

        /// <summary>
        /// iCheckSound is the award's count after the pick, so the 1st, 2nd and 3rd checkmark of an
        /// award each get a different sound; any other value plays none.
        /// </summary>
        public float PlayShowCheckmark(float fTime, int iCheckMark, int iCheckSound)
        {
            float fOriginalTime = fTime;
            fTime += 900;
            checkMarkSprites[iCheckMark].QueueFade(fTime, 0, 1, 0);

            if (iCheckSound == 1)
                this.dummySoundSprite.QueueFadeInSound(fTime, 0, assetMap.pSample_QHB_Ant1, false, 100);
            else if (iCheckSound == 2)
                this.dummySoundSprite.QueueFadeInSound(fTime, 0, assetMap.pSample_QHB_Ant2, false, 100);
            else if (iCheckSound == 3)
                this.dummySoundSprite.QueueFadeInSound(fTime, 0, assetMap.pSample_Checkmarks, false, 100);

            return fOriginalTime - fTime;
        }

        /// <summary>
        /// Finds the first award with exactly three picks and treats it as the won round. If none
        /// has three, the winning list stays empty and winningFreeSpinRound keeps its previous
        /// value. Returns 6150 ms: 2000 before the dimming, 750 before the outlines, then 3400.
        /// </summary>
        public float PlayShowUnpicked(float fTime)
        {
            float fOriginalTime = fTime;

            bShowUnpicked = true;
            fTime += 2000;

            PhantomArrayList<int> pArrWinningIndicies = new PhantomArrayList<int>();

            foreach (KeyValuePair<int, int> pair in pickedAwardCount)
            {
                if (pair.Value == 3)
                {
                    winningFreeSpinRound = pair.Key; 
                    pArrWinningIndicies = winningIndex[pair.Key];
                    break;
                }
            }

            int iOutlineCounter = 0;

            for (int i = 0; i < pickButtons.Length; i++)
            {
                // Every button outside the winning set dims to 0.2. A picked button outside that
                // set also matches the next test, so it gets a second call at 0.6, queued after
                // the first.
                if (!pArrWinningIndicies.Contains(i) || !pickedIndices.Contains(i))
                {
                    pickButtons[i].ShowUnselected(fTime, 0.2f, 250);
                }
                
                if (pickedIndices.Contains(i) && !pArrWinningIndicies.Contains(i))
                {
                    pickButtons[i].ShowUnselected(fTime, 0.6f, 250);
                }
            }

            fTime += 750;
            iOutlineCounter = 0;
            int iCounter = 3;

            float tweenHolder = fTime;

            // Three passes over the winning buttons. Each pass starts one outline-animation length
            // after the previous one and uses new outline sprites, so three winners use sprites 0
            // to 8.
            for (int n = 0; n < iCounter; n++)
            {
                foreach (int winningButtonIdx in pArrWinningIndicies)
                {
                    winOutlineSprites[iOutlineCounter].SetMidPosition(pickButtonRects.At(winningButtonIdx).Center());
                    winOutlineSprites[iOutlineCounter].QueueFade(tweenHolder, 0f, 1.0f, 0.0f);
                    winOutlineSprites[iOutlineCounter].QueueStartAnimation(tweenHolder);
                    // Each outline hides again after one animation length. The length is read from
                    // sprite 0, since all outlines clone the same composition.
                    winOutlineSprites[iOutlineCounter].QueueFade(tweenHolder + winOutlineSprites[0].GetAEComp().GetAnimationDuration(),1f, 0f, 0f);

                    iOutlineCounter++;
                }
                tweenHolder += winOutlineSprites[0].GetAEComp().GetAnimationDuration();
            }

            dummySoundSprite.QueueFadeInSound(fTime, 0f, assetMap.pSample_Siren_11, false, 100);
            fTime += 3400;
            return fTime - fOriginalTime;
        }

        /// <summary>
        /// Restores the base symbols, then plays the transition for winningFreeSpinRound and swaps
        /// the reel frame and plate to that round's look. Returns 1300 ms: 700 before the sounds
        /// and particle, then 600 before the fades.
        /// </summary>
        public float PlayOutro(float fTime)
        {
            float fOriginalTime = fTime;

            foreach (HydraSymbol sym in bonusSymbols)
            {
                sym.SetVisibility(true);
            }

            fTime += 700;
            this.dummySoundSprite.QueueFadeOutSound(fTime, 10, assetMap.pSample_QHB_FG_WaitLoop, false);
            this.dummySoundSprite.QueueFadeInSound(fTime + 100, 100, this.introFreeGameSound[winningFreeSpinRound], false, 75);
            // Only the fever intro sound is faded out explicitly, 3400 ms after the transition
            // starts.
            if (winningFreeSpinRound == 0)
                dummySoundSprite.QueueFadeOutSound(fTime + 3400, 100, introFreeGameSound[winningFreeSpinRound], false);
            freeSpinTransitionParticleSprites[winningFreeSpinRound].QueueStartAnimation(fTime);
            if (winningFreeSpinRound == 1)
            {
                // The locking transition's embedded particle has to be started on its own as well
                // as the composition.
                this.lockingWildParticle.QueueStartAnimation(fTime);
            }

            fTime += 600;
            // The base background plate cuts out at once; the other screen parts fade out over
            // these 150 ms.
            float animationDuration = 150f;
            pickemBackgroundPlate.QueueFade(fTime, 1f, 0f, 0f);
            pickBackgroundSprite.QueueFade(fTime, 1f, 0f, animationDuration);
            counter2xSprite.QueueFade(fTime, 1, 0, animationDuration);
            counter3xSprite.QueueFade(fTime, 1, 0, animationDuration);
            counterLockingSprite.QueueFade(fTime, 1, 0, animationDuration);
            counterQHSprite.QueueFade(fTime, 1, 0, animationDuration);

            foreach (QuickHitsWBFGFPickButton button in this.pickButtons)
            {
                button.FadePick(fTime, animationDuration);
            }
           
            reelFrameSprite.QueueChangeAnimatingTilemap(fTime, this.reelFrameAEComp[this.winningFreeSpinRound]);

            // The plate sprite is rebuilt from the round's composition before it fades in over the
            // outgoing base plate.
            this.freeSpinReelPlateSprite.CreateFromAnimatingAEComposition(this.freeSpinReelPlate[this.winningFreeSpinRound]);
            this.reelPlateSprite.QueueFade(fTime, 1.0f, 0.0f, 500f);
            this.freeSpinReelPlateSprite.QueueFade(fTime, 0.0f, 1.0f, 500f);
                
            return fTime - fOriginalTime;
        }

        /// <summary>
        /// Maps the won round to a reel set by position: fever 0 to set 2, locking 1 to set 3, and
        /// both multiply rounds to set 1. Any other value activates nothing.
        /// </summary>
        private void SetWinningReelToActive()
        {
            switch (winningFreeSpinRound)
            {
                case 1:
                    HydraReelSet set1 = reelSet.At(3);
                    SetReelSetActive(set1);
                    break;
                case 0:
                    HydraReelSet set2 = reelSet.At(2);
                    SetReelSetActive(set2);
                    break;
                case 2:
                case 3:
                    HydraReelSet set3 = reelSet.At(1);
                    SetReelSetActive(set3);
                    break;
            }
        }

        private void SetReelSetActive(HydraReelSet reelSet)
        {
            reelSet.SetIsActive(true);
            reelSet.SetIsVisible(true);
            reelSet.SetDoBroadcastLineInfo(true);
            // The reels are randomized as the set is shown, so it does not appear with stale
            // stops.
            reelSet.RandomizeReels();
        }


        private void SetReelSetInActive(HydraReelSet reelSet)
        {
            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);
        }

        public float PlayPayAndLeave(float fTime)
        {
            return 0f;
        }

        /// <summary>
        /// Clears per-round pick state so the next intro starts clean. Checkmarks are hidden at
        /// once by a zero-length fade from 1 to 0.
        /// </summary>
        public void DeInit()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            foreach (QuickHitsWBFGFPickButton button in pickButtons)
            {
                button.DeInit();
            }

            // Uses the loop index as the dictionary key, which relies on the keys being exactly 0
            // to 3.
            for (int i = 0; i < pickedAwardCount.Keys.Count; i++)
            {
                pickedAwardCount[i] = 0;
            }

            for (int i = 0; i < winningIndex.Keys.Count; i++)
            {
                winningIndex[i].Clear();
            }

            for (int n = 0; n < 12; n++)
            {
                this.checkMarkSprites[n].QueueFade(fTime, 1, 0, 0.0f);
            }
        }

        /// <summary>
        /// iWinningID is not used. Picking continues until numSelected equals iTotalNumberofPicks,
        /// and the delay for the next PlayActivateButtons call is set to match.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID)
        {
            if (numSelected == iTotalNumberofPicks)
            {
                fPickedTileDelay = 3000;
                return false;
            }
            fPickedTileDelay = 500;
            return true;
        }

        /// <summary>
        /// Needed before PlayIntro, which iterates these sprites without a null check; Update and
        /// Draw skip them while they are null.
        /// </summary>
        public void SetBonusSprites(PhantomSprite[] bonusSprites)
        {
            feverShakeSprites = bonusSprites;
        }

        /// <summary>
        /// Needed before PlayIntro and PlayOutro, which hide and then restore these symbols.
        /// </summary>
        public void SetBonusSymbols(HydraSymbol[] symbols)
        {
            bonusSymbols = symbols;
        }
    }
}
