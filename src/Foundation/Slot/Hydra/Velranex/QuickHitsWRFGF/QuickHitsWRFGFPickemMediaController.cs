namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
    #region
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;
    #endregion
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitsWRFGFPickemMediaController : IPickemBonusMediaController
    {
        private PhantomPrizeList<PhantomPrize> phantomPrizesList;
        private PhantomArrayList<HydraReelSet> reelSet;
        private PhantomSprite pickBackgroundSprite;
        private PhantomSprite pickUntilSprite;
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
        private PhantomSprite[] checkMarkSprites;
        private PhantomSprite[] winOutlineSprites;
        private QuickHitsWRFGFAssetMap assetMap;
        private PhantomPoint[] midPoints;
        private RandomWithoutRepeat rwrPickemSymSelector;
        private int winningFreeSpinRound;
        private int numSelected;
        private int iTotalNumberofPicks;
        private float fPickedTileDelay;
        private PhantomSprite[] feverShakeSprites;
        private HydraSymbol[] bonusSymbols;
        private int iButtonSelected;
        private bool bShowUnpicked;
        private QuickHitsWRFGFPickButton currentlyPickedButton;
        private AnimatingAEComposition pickedAeCompAnimation;
        private PhantomArrayList<PhantomRect> pickButtonRects;
        private PhantomArrayList<int> pickedIndices;

        #region
        //Stores all particle sprites for play fs transition
        private System.Collections.Generic.Dictionary<int, PhantomSprite> freeSpinTransitionParticleSprites = new System.Collections.Generic.Dictionary<int, PhantomSprite>()
            {{0, new PhantomSprite()}, {1, new PhantomSprite()}, {2, new PhantomSprite()}, {3, new PhantomSprite()}};

        //stores AEComp associated with the game type
        private System.Collections.Generic.Dictionary<int, AnimatingAEComposition> reelFrameAEComp = new System.Collections.Generic.Dictionary<int, AnimatingAEComposition>();
        private System.Collections.Generic.Dictionary<int, AnimatingAEComposition> freeSpinReelPlate = new System.Collections.Generic.Dictionary<int, AnimatingAEComposition>();

        //Stores Sounds associated with different Game Type
        private System.Collections.Generic.Dictionary<int, PhantomSample> introFreeGameSound = new System.Collections.Generic.Dictionary<int, PhantomSample>();

        //Dummy Sound Provider
        private PhantomSprite dummySoundSprite = new PhantomSprite();

        // Dictionary used to track the number of each free spin award
        private System.Collections.Generic.Dictionary<int, int> pickedAwardCount = new System.Collections.Generic.Dictionary<int, int>()
        {
            {0, 0}, {1, 0}, {2, 0}, {3, 0}
        };

        //Dictionary used to track the index of the pick locations that won a specific freeSpinAward
        private System.Collections.Generic.Dictionary<int, PhantomArrayList<int>> winningIndex = new System.Collections.Generic.Dictionary<int, PhantomArrayList<int>>()
        {
            {0, new PhantomArrayList<int>()}, {1, new PhantomArrayList<int>()}, {2, new PhantomArrayList<int>()}, {3, new PhantomArrayList<int>()}
        };

        //Contains all of the PickButtons
        private QuickHitsWRFGFPickButton[] pickButtons = new QuickHitsWRFGFPickButton[18];

        //Contains the Phantom Sprite icons displayed after a pick that gets a FreeSpin Award
        private System.Collections.Generic.Dictionary<int, AnimatingAEComposition> pickedAeComp = new System.Collections.Generic.Dictionary<int, AnimatingAEComposition>();

        #endregion
        public QuickHitsWRFGFPickemMediaController(PhantomSprite reelPlate, PhantomSprite freeReelPlate, QuickHitsWRFGFAssetMap map, PhantomPoint[] points, PhantomSprite frameSprite,
                                                   PhantomArrayList<HydraReelSet> sets, PhantomArrayList<PhantomRect> rects)
        {
            reelPlateSprite = reelPlate;
            freeSpinReelPlateSprite = freeReelPlate;
            assetMap = map;
            midPoints = points;
            reelFrameSprite = frameSprite;
            reelSet = sets;
            pickedIndices = new PhantomArrayList<int>();

            InitializeButtons(rects);
            // The rectangles are kept so PlayIntro and the win outlines can find tile centres.
            // There must be at least 18 of them.
            pickButtonRects = rects;

            InitPhantomSprites();

            #region
            introFreeGameSound.Add((int) FREESPIN_TYPES.QUICK_HIT_FEVER, assetMap.pSample_QHB_TransIn_QuickHitFever);
            introFreeGameSound.Add((int) FREESPIN_TYPES.LOCK_N_RESPIN, assetMap.pSample_QHB_TransIn_LockingWild);
            introFreeGameSound.Add((int) FREESPIN_TYPES.THREE_TIMES, assetMap.pSample_QHB_FG_3X_TransIn);
            introFreeGameSound.Add((int) FREESPIN_TYPES.TWO_TIMES, assetMap.pSample_QHB_FG_2X_TransIn);

            freeSpinReelPlate.Add((int) FREESPIN_TYPES.QUICK_HIT_FEVER, assetMap.pAEComp_Backgrounds_FeverBackground_AECompData);
            freeSpinReelPlate.Add((int) FREESPIN_TYPES.LOCK_N_RESPIN, assetMap.pAEComp_Backgrounds_LockingBackground_AECompData);
            freeSpinReelPlate.Add((int) FREESPIN_TYPES.THREE_TIMES, assetMap.pAEComp_Backgrounds_MultiplyBackground_AECompData);
            freeSpinReelPlate.Add((int) FREESPIN_TYPES.TWO_TIMES, assetMap.pAEComp_Backgrounds_MultiplyBackground_AECompData);

            reelFrameAEComp.Add((int) FREESPIN_TYPES.QUICK_HIT_FEVER, assetMap.pAEComp_QHFeverLayout_BonusFeverReelPlate_AECompData);
            reelFrameAEComp.Add((int) FREESPIN_TYPES.LOCK_N_RESPIN, assetMap.pAEComp_QHFeverLayout_LockingWildReelPlate_AECompData);
            reelFrameAEComp.Add((int) FREESPIN_TYPES.THREE_TIMES, assetMap.pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData);
            reelFrameAEComp.Add((int) FREESPIN_TYPES.TWO_TIMES, assetMap.pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData);
            #endregion
        }


        //The number of picks allowed
        public int NumberofPicks
        {
            set { iTotalNumberofPicks = value; }
        }

        //Collection of PhantomPrizes gotten after a pick.
        public PhantomPrizeList<PhantomPrize> phantomPrizes
        {
            set { phantomPrizesList = value; }
        }

        /// <summary>
        /// Initializs the pick buttons and their associated content
        /// </summary>
        /// <param name="clickRects">PhantomRects for the size of the pick buttons</param>
        private void InitializeButtons(PhantomArrayList<PhantomRect> clickRects)
        {
            // Symbols are drawn from the range 0..4 without repeats. This gives the hidden tiles
            // an even spread of the four prize icons, shown only as decoration before the real
            // prize is revealed.
            rwrPickemSymSelector = new RandomWithoutRepeat(0, 4);
            for(int i = 0; i < 18; i++)
            {
                //center of the pick button
                PhantomRect _rect = clickRects.At(i);
                PhantomPoint _center = _rect.Center();


                //Background of the button
                PhantomSprite _idle = new PhantomSprite();
                _idle.CreateFromAnimatingAEComposition(assetMap.pAEComp_TransitionandCelebrationScreens_StationaryButton_AECompData.Clone());

                //Question Mark Layer
                PhantomSprite _question = new PhantomSprite();
                _question.CreateFromPhantomTexture(assetMap.pPickemQuestionTexture);
                _idle.GetAEComp().ReplaceLayerWithPhantomSprite(1, _question, false);
                _idle.SetMidPosition(_center);
                _idle.SetFadeLevel(0f);

                PhantomSprite _yellow = new PhantomSprite();
                _yellow.CreateFromParticleSystem(assetMap.pParticle_YellowBurst.Clone());
                _yellow.SetMidPosition(_center);

                PhantomSprite _blue = new PhantomSprite();
                _blue.CreateFromParticleSystem(assetMap.pParticle_BlueBurst.Clone());
                _blue.SetMidPosition(_center);

                PhantomSprite _hand = new PhantomSprite();
                _hand.CreateFromAnimatingAEComposition(assetMap.pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData.Clone());
                _hand.SetMidPosition(_center);

                PhantomSprite _winningOutline = new PhantomSprite();

                PhantomSprite _unselect = new PhantomSprite();
                _unselect.SetMidPosition(_center);
                _unselect.SetFadeLevel(0f);

                PhantomSprite _BG = new PhantomSprite();
                _BG.CreateFromPhantomTexture(assetMap.pUnselectedButton);
                _BG.SetMidPosition(_center);
                _BG.SetFadeLevel(0f);

                // Each tile keeps its own rectangle and burst particles. The final argument of 500
                // is passed to the button unchanged.
                pickButtons[i] = new QuickHitsWRFGFPickButton(_rect, _idle, _yellow, _blue, _unselect, _winningOutline, _BG, assetMap.pSample_QHBG_Select_02, 500f);

            }
            pickedAeCompAnimation = assetMap.pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData.Clone();

            pickedAeComp.Add((int) FREESPIN_TYPES.QUICK_HIT_FEVER, assetMap.pAEComps_PickEmSymbols[0]);
            pickedAeComp.Add((int) FREESPIN_TYPES.LOCK_N_RESPIN, assetMap.pAEComps_PickEmSymbols[1]);
            pickedAeComp.Add((int) FREESPIN_TYPES.THREE_TIMES, assetMap.pAEComps_PickEmSymbols[2]);
            pickedAeComp.Add((int) FREESPIN_TYPES.TWO_TIMES, assetMap.pAEComps_PickEmSymbols[3]);

            // This is the delay before the first pick. ShouldPickAgain changes it after every
            // pick.
            fPickedTileDelay = 3000f;
        }

        /// <summary>
    /// Initializes all PhantomSprites to be used
    /// </summary>
    private void InitPhantomSprites()
    {
        //BG sprite
            pickemBackgroundPlate = new PhantomSprite();
            pickemBackgroundPlate.CreateFromAnimatingAEComposition(assetMap.pAEComp_Backgrounds_BaseBackground_AECompData);
            pickemBackgroundPlate.SetMidPosition(assetMap.pCoords.GetMidPoint(0));
            pickemBackgroundPlate.SetFadeLevel(0.0f);

            //Pick Until text
            pickUntilSprite = new PhantomSprite();
            pickUntilSprite.CreateFromPhantomTexture(assetMap.pPickemUntil);
            pickUntilSprite.SetMidPosition(0.5f, 0.5f);
            pickUntilSprite.SetFadeLevel(0.0f);

            //BG Plate around the pickem buttons sprite
            pickBackgroundSprite = new PhantomSprite();
            pickBackgroundSprite.CreateFromAnimatingAEComposition(assetMap.pAEComp_QHFeverLayout_PickUmBG_AECompData);
            pickBackgroundSprite.SetMidPosition(midPoints[0]);
            pickBackgroundSprite.SetFadeLevel(0.0f);

            //counter sprites
            counter2xSprite = new PhantomSprite();
            counter2xSprite.CreateFromPhantomTexture(assetMap.pPickem2XCountTexture);
            counter2xSprite.SetMidPosition(midPoints[11]);
            counter2xSprite.SetFadeLevel(0.0f);

            counter3xSprite = new PhantomSprite();
            counter3xSprite.CreateFromPhantomTexture(assetMap.pPickem3XCountTexture);
            counter3xSprite.SetMidPosition(midPoints[10]);
            counter3xSprite.SetFadeLevel(0.0f);

            counterLockingSprite = new PhantomSprite();
            counterLockingSprite.CreateFromPhantomTexture(assetMap.pPickemLockingCountTexture);
            counterLockingSprite.SetMidPosition(midPoints[9]);
            counterLockingSprite.SetFadeLevel(0.0f);

            counterQHSprite = new PhantomSprite();
            counterQHSprite.CreateFromPhantomTexture(assetMap.pPickemQHFCountTexture);
            counterQHSprite.SetMidPosition(midPoints[8]);
            counterQHSprite.SetFadeLevel(0.0f);
        
            //Win outlines for the unique winning pick buttons
            winOutlineSprites = new PhantomSprite[12];
            for(int i = 0; i < 12; i++)
            {
                winOutlineSprites[i] = new PhantomSprite();
                winOutlineSprites[i].CreateFromAnimatingAEComposition(assetMap.pAEComp_TransitionandCelebrationScreens_PickUmStarCelebration_AECompData.Clone());
                winOutlineSprites[i].SetFadeLevel(0.0f);
            }

            // Checkmark positions come from midPoints 12 to 23. Entries 8 to 11 hold the counter
            // icons, so midPoints needs at least 24 entries.
            int _checkMarkOffset = 12;
            checkMarkSprites = new PhantomSprite[12];
            for(int i = 0; i < 12; i++)
            {
                checkMarkSprites[i] = new PhantomSprite();
                checkMarkSprites[i].CreateFromPhantomTexture(assetMap.pPickemCheckMark);
                checkMarkSprites[i].SetMidPosition(midPoints[_checkMarkOffset]);
                checkMarkSprites[i].SetFadeLevel(0.0f);
                _checkMarkOffset++;
            }

            pickemTransitionParticle = new PhantomSprite();
            pickemTransitionParticle.CreateFromParticleSystem(assetMap.pParticle_PickemTransferScreen);
            pickemTransitionParticle.SetMidPositionXY(0.5f, 0.5f);

            pickemTransitionCountersParticle = new PhantomSprite();
            pickemTransitionCountersParticle.CreateFromParticleSystem(assetMap.pParticle_PickumTransferScreenCounters);
            pickemTransitionCountersParticle.SetMidPositionXY(0.5f, 0.5f);

            #region
            PhantomSprite _FGmultipliedTransition = new PhantomSprite();
            _FGmultipliedTransition.CreateFromParticleSystem(assetMap.pParticle_FGMultTransition);
            _FGmultipliedTransition.SetMidPositionXY(0.5f, 0.5f);

            PhantomSprite _FGFeverTransition = new PhantomSprite();
            _FGFeverTransition.CreateFromParticleSystem(assetMap.pParticle_FGFeverTransition);
            _FGFeverTransition.SetMidPositionXY(0.5f, 0.5f);
            
            PhantomSprite _FGlockingWildTransition = new PhantomSprite();
            lockingWildParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap.pParticle_LockTransferParticle.Clone(), new PhantomPoint(0.5f, 0.5f), 1f, false, false);
            AnimatingAEComposition _FGlockingWildTransitionAE = assetMap.pAEComp_TransitionandCelebrationScreens_LockingWildTransition_AECompData.Clone();
            _FGlockingWildTransitionAE.ReplaceLayerWithPhantomSprite(0, lockingWildParticle, false);
            _FGlockingWildTransition.CreateFromAnimatingAEComposition(_FGlockingWildTransitionAE);
            _FGlockingWildTransition.SetMidPositionXY(0.5f, 0.5f);

            freeSpinTransitionParticleSprites[(int) FREESPIN_TYPES.QUICK_HIT_FEVER] = _FGFeverTransition;
            freeSpinTransitionParticleSprites[(int) FREESPIN_TYPES.LOCK_N_RESPIN] = _FGlockingWildTransition;
            freeSpinTransitionParticleSprites[(int) FREESPIN_TYPES.TWO_TIMES] = _FGmultipliedTransition;
            // The 2x and 3x rounds share one transition sprite. Starting either one plays the same
            // particle.
            freeSpinTransitionParticleSprites[(int) FREESPIN_TYPES.THREE_TIMES] = _FGmultipliedTransition;
            #endregion
            //Fade the pick em parts out, so they are not visible
            pickemTransitionParticle.SetFadeLevel(0f);
            pickemTransitionParticle.StartAnimation();

            pickemTransitionCountersParticle.SetFadeLevel(0f);
            pickemTransitionCountersParticle.StartAnimation();

            float _time = PhantomUtil.PhantomGetTimeMS();
            // A zero-length fade at start keeps both backdrops hidden until PlayIntro fades them
            // in.
            pickemBackgroundPlate.QueueFade(_time, 0f, 0.01f, 0f);
            pickBackgroundSprite.QueueFade(_time, 0f, 0.01f, 0f);
        }

        public void Update()
        {
            pickemBackgroundPlate.Update();
            pickBackgroundSprite.Update();
            counter2xSprite.Update();
            counter3xSprite.Update();
            counterLockingSprite.Update();
            counterQHSprite.Update();
            pickUntilSprite.Update();
            dummySoundSprite.Update();
            pickemTransitionCountersParticle.Update();
            pickemTransitionParticle.Update();

            UpdateSprites(freeSpinTransitionParticleSprites.Values);

            //Update the pick buttons
            foreach (QuickHitsWRFGFPickButton _pick in pickButtons)
            {
                _pick.Update();
            }

            //Update the checkmarks
            foreach (PhantomSprite _check in checkMarkSprites)
            {
                _check.Update();
            }

            if (feverShakeSprites != null)
            {
                UpdateSprites(feverShakeSprites);
            }

            foreach(PhantomSprite _winOutline in winOutlineSprites)
            {
                _winOutline.Update();
            }
        }

        private void UpdateSprites(System.Collections.Generic.IEnumerable<PhantomSprite> sprites)
        {
            foreach (var sprite in sprites)
            {
                sprite.Update();
            }
        }

        public void Draw()
        {
            pickemBackgroundPlate.Draw();
            pickBackgroundSprite.Draw();
            counterQHSprite.Draw();
            counter2xSprite.Draw();
            counter3xSprite.Draw();
            counterLockingSprite.Draw();
            pickemTransitionCountersParticle.Draw();

            //Draw the pick buttons
            foreach (QuickHitsWRFGFPickButton _pick in pickButtons)
            {
                _pick.Draw();
            }

            //Draw the checkmarks
            foreach (PhantomSprite _check in checkMarkSprites)
            {
                _check.Draw();
            }

            if (feverShakeSprites != null)
            {
                DrawSprites(feverShakeSprites);
            }
            pickemTransitionParticle.Draw();

            // While outcomes are being revealed every tile draws its winning animation. During
            // picking only the last picked tile does, and iButtonSelected defaults to 0.
            if (bShowUnpicked)
            {
                //Show all winning buttons if there are more than the number player has chosen
                foreach (QuickHitsWRFGFPickButton pickButton in pickButtons)
                {
                    pickButton.DrawWinningAnim();
                }
            }

            else if(!bShowUnpicked)
            {
                pickButtons[iButtonSelected].DrawWinningAnim();
            }

            // The current pick is drawn a second time so that it renders above the other tiles.
            if (currentlyPickedButton != null)
            {
                currentlyPickedButton.Draw();
            }

            foreach(PhantomSprite _winOutline in winOutlineSprites)
            {
                _winOutline.Draw();
            }
            pickUntilSprite.Draw();
            
            // The transition particles are drawn last so that they cover the whole pick screen.
            DrawSprites(freeSpinTransitionParticleSprites.Values);
        }

        private void DrawSprites(System.Collections.Generic.IEnumerable<PhantomSprite> sprites)
        {
            foreach (var sprite in sprites)
            {
                sprite.Draw();
            }
        }

        public void ResetGFX()
        {

        }

        /// <summary>
        /// Gets all picks ready to be opened. This includes putting the symbol in the pick as well as having it
        /// display the beginning picking animations.
        /// </summary>
        /// <param name="fTime">The phantom time.</param>
        /// <returns>The duration of the intro animations.</returns>
        public float PlayIntro(float fTime)
        {
            float _startTime = fTime;

            //Clears the currently picked indicies
            pickedIndices.Clear();
            
            //Clears the currently seen sprite
            currentlyPickedButton = null;
            
            //Fill the pick locations with their corresponding winning symbols
            for(int i = 0; i < 18; i++)
            {
                var _rect = pickButtonRects.At(i);
                var _center = _rect.Center();

                //The Pickem Sprite
                PhantomSprite _sprite = new PhantomSprite();

                //gets the next ID for the Quickhitfever symbols to use
                int _randID = rwrPickemSymSelector.GetNextIndex();

                // This sprite is only the tile's decorative winning item. The prize that is
                // actually awarded comes from phantomPrizesList in PlayShowPicked.
                _sprite.CreateFromAnimatingAEComposition(assetMap.pAEComps_PickEmSymbols[_randID]);
                _sprite.SetMidPosition(_center);
                _sprite.SetFadeLevel(0f);
                pickButtons[i].ChangeWinningItem(_sprite);
            }

            //Turn off the visibility of bonus symbols
            foreach(HydraSymbol symb in bonusSymbols)
            {
                symb.SetVisibility(false);
            }

            //Fades in the shaking BG
            foreach (PhantomSprite sprite in feverShakeSprites)
            {
                sprite.QueueFade(fTime, 0f, 1f, 0f);
                sprite.QueueStartAnimation(fTime);
            }
            
            // The shaking background plays for 2.5 s before the stars and the transition sound
            // begin.
            fTime += 2500f;

            dummySoundSprite.QueueFadeInSound(fTime, 0f, assetMap.pSample_QHB_TransIn_ToPick, false, 100);

            //Makes the Stars appear, #immersion
            pickemTransitionParticle.SetFadeLevel(1f);
            pickemTransitionParticle.QueueStartAnimation(fTime);

            fTime += 1000f;

            //after particles, take away the shaking BG
            foreach (PhantomSprite sprite in feverShakeSprites)
            {
                sprite.QueueFade(fTime, 1f, 0f, 0f);
            }

            //Plays the particle animations for the counter transition
            pickemTransitionCountersParticle.SetFadeLevel(1f);
            pickemTransitionCountersParticle.QueueStartAnimation(fTime);

            //Queue all the sprites fade so they appear on the PickEm Screen
            pickemBackgroundPlate.QueueFade(fTime + 100f, 0f, 1f, 0f);
            pickBackgroundSprite.QueueFade(fTime + 100f, 0f, 1f, 0f);

            counter2xSprite.QueueFade(fTime + 1500f, 0f, 1f, 0f);
            counter3xSprite.QueueFade(fTime + 1500f, 0f, 1f, 0f);
            counterLockingSprite.QueueFade(fTime + 1500f, 0f, 1f, 0f);
            counterQHSprite.QueueFade(fTime + 1500f, 0f, 1f, 0f);

            float _waitLoopTime = fTime;

            _waitLoopTime += 2900f;

            // The wait loop starts 2.9 s after the counter transition and keeps looping until
            // PlayOutro fades it out.
            dummySoundSprite.QueueFadeInSound(_waitLoopTime, 10f, assetMap.pSample_QHB_FG_WaitLoop, true, 100);

            float _pickUntilTime = fTime;
            _pickUntilTime += 1000f;
            pickUntilSprite.QueueFade(_pickUntilTime, 0f, 1f, 500f);

            // The "pick until" text stays fully visible for about 1.6 s after its 500 ms fade-in,
            // and then fades out.
            _pickUntilTime += 2100f;
            pickUntilSprite.QueueFade(_pickUntilTime, 1f, 0f, 500f);

            numSelected = 0;

            // The returned time covers only the 3.5 s up to the counter transition. The fades and
            // sounds queued after that point keep running while the caller moves on.
            return fTime - _startTime;
        }

        public float PlayActivateButtons(float fTime)
        {
            foreach(QuickHitsWRFGFPickButton _button in pickButtons)
            {
                _button.PlayIdleButtons(fTime);
            }

            //Returns a standard delay slightly greater than the animation duration.
            return fPickedTileDelay;
        }

        /// <summary>
        /// Play the pick animation for the pick Button. Chooses the item that won and displays the appropriate icon
        /// for that pick. Checks to see if the pick won a unique free spin prize and increments the count of that won
        /// time accordingly.
        /// </summary>
        /// <param name="fStartTime">The time that starts the pick animation</param>
        /// <param name="iWinningID">The ID of the pick button to animate.</param>
        /// <returns>The duration of the pick animation.</returns>
        public float PlayShowPicked(float fStartTime, int iWinningID)
        {
            float _startTime = fStartTime;
            iButtonSelected = iWinningID;
            bShowUnpicked = false;
            // Prizes are consumed in order, one per pick. The prize value is used directly as a
            // key of 0..3 into the per-type dictionaries, so a value outside that range would
            // throw.
            PhantomPrize _prize = phantomPrizesList.GetNext();

            int _prizeValue = (int) _prize.iPrizeValue;

            //increments the total number of picks
            numSelected++;
            
            //Picks the correct checkMark to go with winning item
            int _checkMarkID = pickedAwardCount[_prizeValue] + (_prizeValue * 3);

            //Keep track of each pick that won to be used in outro
            pickedAwardCount[_prizeValue]++;
            winningIndex[_prizeValue].Add(iWinningID);

            //Time needed to pick each button
            _startTime += pickButtons[iWinningID].PlayPicked(_startTime, pickedAeCompAnimation.Clone(), pickedAeComp[_prizeValue].Clone());

            //Show Check Mark after the button animates
            currentlyPickedButton = pickButtons[iWinningID];
            pickedIndices.Add(iWinningID);
            // The count passed here has already been incremented, so the first find of a type
            // passes 1, the second passes 2 and the third passes 3. Each value selects a different
            // checkmark sound.
            PlayShowCheckmark(_startTime, _checkMarkID, pickedAwardCount[_prizeValue]);
            return _startTime - fStartTime;
        }

        /// <summary>
        /// Play the appropriate checkmark for each pick that got a freeSpinAward
        /// </summary>
        /// <param name="fTime"> Time used to queue up checkmarks</param>
        /// <param name="iCheckMark">ID for determine which and how many checkmarks are filled in</param>
        /// <param name="iCheckSound">Number for choosing the appropriate sound easter egg for increments of unique wins</param>
        public float PlayShowCheckmark(float fTime, int iCheckMark, int iCheckSound)
        {
            float _startTime = fTime;
            fTime += 900f;

            checkMarkSprites[iCheckMark].QueueFade(fTime, 0f, 1f, 0f);
            if (iCheckSound == 1)
            {
                dummySoundSprite.QueueFadeInSound(fTime, 0f, assetMap.pSample_QHB_Ant1, false, 100);
            }
            else if(iCheckSound == 2)
            {
                dummySoundSprite.QueueFadeInSound(fTime, 0f, assetMap.pSample_QHB_Ant2, false, 100);
            }
            else if(iCheckSound == 3)
            {
                dummySoundSprite.QueueFadeInSound(fTime, 0f, assetMap.pSample_Checkmarks, false, 100);
            }

            return fTime - _startTime;
        }

        /// <summary>
        /// Plays the animation of the unused pick buttons. First, desaturates the unpicked buttons, then highlights the
        /// pick buttons that won.
        /// </summary>
        /// <param name="fTime">The current phantom time</param>
        /// <returns>The duration of the Unpicked Animation</returns>
        public float PlayShowUnpicked(float fTime)
        {
            float _startTime = fTime;
            bShowUnpicked = true;
            fTime += 2000f;

            //Gets the index for all pick buttons that won
            PhantomArrayList<int> _winningIndex = new PhantomArrayList<int>();

            //Gets the free game award that has 3
            foreach(var _win in pickedAwardCount)
            {
                if(_win.Value == 3)
                {
                    winningFreeSpinRound = _win.Key;
                    _winningIndex = winningIndex[_win.Key];
                    break;
                }
            }

            int _counter = 0;

            //Make all buttons unselected, besides the ones with free spin award
            for (_counter = 0; _counter < pickButtons.Length; _counter++)
            {
                // The first pass dims at 0.2 every button that is not both winning and picked, and
                // that includes picked non-winning buttons. The second pass then dims those picked
                // buttons again at 0.6, so they end up lighter than the unpicked ones.
                if(!_winningIndex.Contains(_counter) || !pickedIndices.Contains(_counter))
                {
                    pickButtons[_counter].ShowUnselected(fTime, 0.2f, 250f);
                }

                if (pickedIndices.Contains(_counter) && !_winningIndex.Contains(_counter))
                {
                    pickButtons[_counter].ShowUnselected(fTime, 0.6f, 250f);
                }
            }

            fTime += 750f;

            //Reset the counter for putting the win outlines
            _counter = 0;

            int iTotalEmphasis = 3;
            int j = 0;

            float fTimeStamp = fTime;

            
            // Each pass puts one outline on every winning tile. Three passes over the three
            // winners use all twelve outline sprites except three (3 x 3 = 9). Each pass starts
            // when the previous star animation ends, so the three flashes play back to back.
            for (j = 0; j < iTotalEmphasis; j++)
            {
                foreach (var _winIndex in _winningIndex)
                {  
                    winOutlineSprites[_counter].SetMidPosition(pickButtonRects.At(_winIndex).Center());
                    winOutlineSprites[_counter].QueueFade(fTimeStamp, 0f, 1f, 0f);
                    winOutlineSprites[_counter].QueueStartAnimation(fTimeStamp);
                    // The outline fades out once its own star animation finishes. All outlines
                    // share one clip, so the duration is read from sprite 0.
                    winOutlineSprites[_counter].QueueFade(fTimeStamp + (winOutlineSprites[0].GetAEComp()).GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
                    _counter++;
                }
                fTimeStamp += (winOutlineSprites[0].GetAEComp()).GetAnimationDuration(-1, -1, -1f);
            }
            
            dummySoundSprite.QueueFadeInSound(fTime, 0f, assetMap.pSample_Siren_11, false, 100);

            fTime += 3400f;
            return fTime - _startTime;
        }

        /// <summary>
        /// Plays the out transition of the pickem screen and into the free game.
        /// </summary>
        /// <param name="fTime">The current phantom time</param>
        /// <returns>The duration of the Outro Transition</returns>
        public float PlayOutro(float fTime)
        {
            float _startTime = fTime;
            
            //turn the visibility of bonus symbols back on
            foreach (HydraSymbol symb in bonusSymbols)
            {
                symb.SetVisibility(true);
            }

            fTime += 700f;

            dummySoundSprite.QueueFadeOutSound(fTime, 10f, assetMap.pSample_QHB_FG_WaitLoop, false);
            dummySoundSprite.QueueFadeInSound(fTime + 100f, 100f, introFreeGameSound[winningFreeSpinRound], false, 75);

            // For Quick Hit Fever (key 0), the intro sound is faded out explicitly 3.4 s after it
            // starts. The other types let their intro sound play out.
            if(winningFreeSpinRound == 0)
            {
                dummySoundSprite.QueueFadeOutSound(fTime + 3400f, 100f, introFreeGameSound[winningFreeSpinRound], false);
            }

            //start the animation for the correct particle
            freeSpinTransitionParticleSprites[winningFreeSpinRound].QueueStartAnimation(fTime);
            // The locking-wild transition wraps this particle inside its AE composition, so the
            // particle has to be started separately alongside the composition.
            if(winningFreeSpinRound == 1)
            {
                lockingWildParticle.QueueStartAnimation(fTime);
            }


            fTime += 600f;

            //Fade out all the containers
            float _fadeTime = 150f;
            pickemBackgroundPlate.QueueFade(fTime, 1f, 0f, 0f);
            pickBackgroundSprite.QueueFade(fTime, 1f, 0f, _fadeTime);
            counter2xSprite.QueueFade(fTime, 1f, 0f, _fadeTime);
            counter3xSprite.QueueFade(fTime, 1f, 0f, _fadeTime);
            counterLockingSprite.QueueFade(fTime, 1f, 0f, _fadeTime);
            counterQHSprite.QueueFade(fTime, 1f, 0f, _fadeTime);
            foreach(QuickHitsWRFGFPickButton button in pickButtons)
            {
                button.FadePick(fTime, _fadeTime);
            }

            // The reel frame, the reel plate and the intro sound are all picked by the winning
            // type key 0..3. 2x and 3x share the multiplier art.
            reelFrameSprite.QueueChangeAnimatingTilemap(fTime, reelFrameAEComp[winningFreeSpinRound]);

            //Sets up the freespin reel plate
            freeSpinReelPlateSprite.CreateFromAnimatingAEComposition(freeSpinReelPlate[winningFreeSpinRound]);

            reelPlateSprite.QueueFade(fTime, 1f, 0f, 500f);
            freeSpinReelPlateSprite.QueueFade(fTime, 0f, 1f, 500f);

            return fTime - _startTime;
        }

        //Sets the correct reel set to be active based on free spin award.
        private void SetWinningReelToActive()
        {
            // The reel set indices come from FREESPIN_REELSETS, not from the type key. The 2x and
            // 3x rounds share one multiplier set.
            switch(winningFreeSpinRound)
            {
                //Locking Wild Reel Set
                case (int) FREESPIN_TYPES.LOCK_N_RESPIN:
                    {
                        var _set  = reelSet.At((int) FREESPIN_REELSETS.REEL_LOCKINGWILD);
                        SetReelSetActive(_set);
                        break;
                    }
                //Quick Hit Fever Reel Set
                case (int) FREESPIN_TYPES.QUICK_HIT_FEVER:
                    {
                        var _set = reelSet.At((int)FREESPIN_REELSETS.REEL_QUICKHITFEVER);
                        SetReelSetActive(_set);
                        break;
                    }
                //Multiplier 2X or 3X set
                case (int) FREESPIN_TYPES.TWO_TIMES:
                case (int) FREESPIN_TYPES.THREE_TIMES:
                    {
                        var _set = reelSet.At((int)FREESPIN_REELSETS.REEL_MULTIPLIER);
                        SetReelSetActive(_set);
                        break;
                    }
            }
        }

        private void SetReelSetActive(HydraReelSet reelSet)
        {
            reelSet.SetIsActive(true);
            reelSet.SetIsVisible(true);
            reelSet.SetDoBroadcastLineInfo(true);
            // The reels are randomized on activation so the new set does not start on stale stops.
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
        /// Resets the pick buttons, award counts and winning indices used by Pickem
        /// </summary>
        public void DeInit()
        {
            float _time = PhantomUtil.PhantomGetTimeMS();

            foreach (QuickHitsWRFGFPickButton _button in pickButtons)
            {
                _button.DeInit();
            }

            // This assumes the keys are exactly 0..Count-1, which holds for the four preset keys
            // 0..3.
            for(int _key = 0; _key < pickedAwardCount.Keys.Count; _key++)
            {
                pickedAwardCount[_key] = 0;
            }

            //Dictionary for keeping track of winning Indices
            for(int _key = 0; _key < winningIndex.Keys.Count; _key++)
            {
                winningIndex[_key].Clear();
            }

            //Fade out all the checkmarks
            for(int _counter = 0; _counter < 12; _counter++)
            {
                // All twelve checkmarks are hidden right away, whether or not they were shown.
                checkMarkSprites[_counter].QueueFade(_time, 1f, 0f, 0f);
            }
        }

        /// <summary>
        /// Determines when Pickem ends.  Checks to see if we have past the maximum number of picks and if so returns false
        /// otherwise, it sets the pick delay and returns true.  If it is true, it will allow picking again.
        /// </summary>
        /// <param name="iWinningID">The ID that has been picked.</param>
        /// <returns>Should loop to pick again.</returns>
        public bool ShouldPickAgain(int iWinningID)
        {
            // Equality is tested, not greater-or-equal, so picks must be counted one at a time.
            // numSelected is reset in PlayIntro. The 3000 ms delay gives the last pick time to
            // finish, while picks in between only wait 500 ms.
            if (numSelected == iTotalNumberofPicks)
            {
                fPickedTileDelay = 3000f;
                return false;
            }
            else
            {
                fPickedTileDelay = 500f;
                return true;
            }
        }

        public void SetBonusSprites(PhantomSprite[] bonusSprites)
        {
            feverShakeSprites = bonusSprites;
        }

        public void SetBonusSymbols(HydraSymbol[] symbols)
        {
            bonusSymbols = symbols;
        }
    }
}
