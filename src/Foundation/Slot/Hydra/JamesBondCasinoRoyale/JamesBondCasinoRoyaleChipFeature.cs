namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// IL2CPP array bounds, divide-by-zero and null checks are turned off for this class, so every
    /// index used below (sub-reel IDs 0-24, sprite rows 1-5, chip symbol minus 13) must stay in
    /// range.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivisionByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]

    public class JamesBondCasinoRoyaleChipFeature
    {
        private JamesBondCasinoRoyaleChipFeature.DelegateCheckPayoutStatus _checkPayoutStatus;
        private JamesBondCasinoRoyaleChipFeature.DelegateResetSymbolsAndAnimations _resetSymbolsAndAnimations;
        private JamesBondCasinoRoyaleChipFeature.DelegateInstaSpinReels _instaSpinReels;

        private JamesBondCasinoRoyaleAssetMap _assetMap_Game;
        private HydraBaseAssetMap _assetMap_HydraBase;

        private JamesBondCasinoRoyaleMathModel _mathModel;
        private JamesBondCasinoRoyaleCasinoBonus _casinoBonus;
        private PhantomArrayList<HydraReelSet> _reelSets;

        private PhantomPoint _point_WorldMid;

        private PhantomColor _color_BG_ReelFrame_Bkg;
        private PhantomColor _color_Chip_ReelFrame_Bkg;

        private PhantomRect _rect_BlackChipReelClipRect;

        // Timer Sprites
        public PhantomSprite sprite_Shaker; // Allows us to have a centralized shaking mechanism
        public PhantomSprite sprite_PreventShakeUpdateTimer; // This sprite's sole purpose is to return true when its actions are complete IF the reel frame has moved AND the shake effect is no longer playing
        private PhantomSprite _sprite_StopBaseInfotextRenderTimer; // This sprite's sole purpose is to stop the base game infotext from rendering while the chip features are in progress
        private PhantomSprite _sprite_Sounds; // This sprite handles all the sounds used throughout the Chip Features

        private PhantomSprite _sprite_ChipRespinIntroTimer; // This sprite's sole purpose is to return true when its actions are complete which indicates when the Chip Respin Intro bonus (feature phase 0) is over
        private PhantomSprite _sprite_ChipTransitionTimer; // This sprite's sole purpose is to return true when its actions are complete which indicates when the Chip Transition bonus (feature phase 1-2) is over
        private PhantomSprite _sprite_ChipUpgradeBonusTimer; // This sprite's sole purpose is to return true when its actions are complete which indicates when the Chip Upgrade bonus (feature phase 3) is over
        private PhantomSprite _sprite_WhiteAndRedChipBonusTimer; // This sprite's sole purpose is to return true when its actions are complete which indicates when the White & Red Chip Flip bonus (feature phase 4) is over
        private PhantomSprite _sprite_BlackChipBonusTimer; // This sprite's sole purpose is to return true when its actions are complete which indicates when the Black Chip Flip bonus (feature phase 5) is over

        // Other Sprites
        private PhantomSprite _sprite_ReelFrame_Bkg; // This instance of the sprite will be altered each time we are shaking the reels
        private PhantomSprite _sprite_ReelFrame; // This instance of the sprite will be altered each time we are shaking the reels

        private PhantomSprite _sprite_Chip_Bkg; // This sprite displays the background behind the Chip Respin
        private PhantomSprite _sprite_Chip_Transition; // This sprite handles the animation that transitions us from the Chip Respin Intro bonus to the Chip Transition bonus
        private PhantomSprite _sprite_BlackChipIntro; // This sprite handles the black chip intro animation
        private PhantomSprite _sprite_BlackChipReelFrame; // This sprite handles the frame for the gold wheel

        private PhantomSprite[] _sprites_ReelObscures; // These sprites will help ensure that this chip feature can be 5x5 until the entire upgrade effect completes
        public PhantomSprite[][] sprites_ChipLandParticles; // These particle sprites will be attached to chips once they land on the reel during the Chip Respin Feature
        public PhantomSprite[][] sprites_ChipAmbientParticles; // These particle sprites will be attached to chips once they are marked for upgrade during the Chip Respin Feature
        public PhantomSprite[][] sprites_GoldChipHighlight; // These sprites help us animate a golden highlight around each subreel that has a gold chip AFTER the entire upgrade has completed

        private PhantomSprite[][] _sprites_ChipUpgradeAnimations; // These sprites handle the animation where one chip appears to transform into another 
        private PhantomSprite[][] _sprites_ChipUpgradeParticles; // These particle sprites will be attached to chips once they start the transformation animation during the Chip Upgrade Feature
        public PhantomSprite[][] sprites_ChipFlipAnimations; // These sprites handle the animation where the chips are flipped over to reveal some money

        private PhantomSprite[] _sprites_ChipInfotext; // These sprites help us animate the infotext at the top of the game telling us how many chips are on the reels (feature phase 1+)
        private PhantomSprite[] _sprites_BonusCards; // We will need to stop the card shuffling effect once the Chip Respin Intro bonus has begun
        private PhantomSprite[][] _sprites_007Cards; // In the first 25 respins, 007 cards and 3 card respins appear so we need to make sure they react the same as the ENTIRE reel set
        private PhantomSprite[][] _sprites_007_ThreeCards; // In the first 25 respins, 007 cards and 3 card respins appear so we need to make sure they react the same as the ENTIRE reel set
        private PhantomSprite _sprite_007_ThreeCards;

        private System.Collections.Generic.List<SlotSymbolPosition> _symbolPositions_BlackChips; // This is an array of sub reel positions that include all the black chips found on the reels
        public System.Collections.Generic.List<PhantomPickemPrize> prizes_BlackChipReelStops; // This is an array of prize amounts based on each individual stop on the Black Chip wheel

        // Chip Feature Variables
        private int _iBlackChipState;
        private int _iChipCountOnReels;
        public int iCurrentReelSet;
        private int _iPreviousReelSet;
        public int iChipFeaturePhase; // 0 = Chip Respin Intro (Right before #1), 1 = 1st Respin, 2 = 2nd Respin, 3 = Chip Upgrade Bonus, 4 = White And Red Chip Flip Bonus, 5 = Black Chip Flip Bonus
        public int[] iChipsOnReels; // These are chips on the reels AFTER a chip respin which are candidates for upgrades
        /// This is the chips on the reels which are eligible for an upgrade. 
        /// There is an integer that corresponds with each subreel here where the amount stored terms/minterms as to what a white/gold chip will upgrade/downgrade to.
        ///  where the ID is the subreel ID and the integer is the reel symbol ID of the new chip that a white/gold chip will upgrade to or a red/black chip will downgrade to.
        public int[] iUpgradedChips; // This is how the chips on lets upgrade during the Chip Upgrade Feature
        public int iLastSubReelToLand; // The reel set will stop spinning if the subreel ID matches this number
        public int iChipRespinSoundTracker; // This is a unique sound ID so that we only have one chip respin missed spin sample playing at once
        private int _iSecondRespinVOTracker; // An ID for the "trigger chip respin #2" VO tracker

        // Light Screen-UI Variables
        public bool bShouldRenderBaseGameInfotext = true;
        public bool bShouldRenderChipsAndValues = true;

        // Miscellaneous Variables
        private long _lBetPerLine;
        public long lTotalWinAmount; // The total amount the player will win after the Chip Upgrade, White & Red Flip, AND HypeBomb sections
        // We will want to disable layers 5-7 on the animation and showcase the one defined by iChipFeaturePhase
        // These are the animation durations related to the chip transition--the amount of timer required to display animations before doing something else for the following bonus events
        private float _fChipTransitionAnimationDuration;
        private float _fChipUpgradeAnimationDuration;
        private int _iCurrentBlackChipReelID = -1;
        private int _iCurrentBlackChipRowID = -1;

        public bool bIsChipFeatureInProgress; // A flag which dictates whether or not this feature is in progress
        private int _iPreviousReelStop = -1; // This is a flag that is assigned to the black chip wheel that can only be updated when the wheel is spinning
        private bool _bInitForTheBlackChipSubBonusHasBeenCalled = false; // On the Black Chip bonus, there are TONS of steps. This flag helps ensure only one InitXXX method is called at a time
        public bool bBlackChipReelHasFinishedSpinning = false; // This flags helps ensure that only spin the reel when the Sweps Anim is finished playing
        private bool _bShowAsCash; // This flag dictates how we will display values for this game

        public bool bShouldBeCheating;
        public bool bIsCheatingBonus; // This flag dictates when the black chip cheat bonus is in progress
        public bool bLastSubReelHasBounced; // This flag dictates if the last subreel to land after a chip respin has bounced yet

        private bool _bInstaSpinsEnabled; // A flag that dictates whether or not our bonus flow needs to act differently because of insta spins

        public JamesBondCasinoRoyaleChipFeature(JamesBondCasinoRoyaleAssetMap assetMap_Game, HydraBaseAssetMap assetMap_HydraBase, JamesBondCasinoRoyaleMathModel mathModel, JamesBondCasinoRoyaleChipFeature.DelegateCheckPayoutStatus checkPayoutStatus, JamesBondCasinoRoyaleChipFeature.DelegateResetSymbolsAndAnimations resetSymbolsAndAnimations, PhantomArrayList<HydraReelSet> reelSets, PhantomSprite sprite_ReelFrame, PhantomSprite sprite_ReelFrame_Bkg, PhantomSprite[] sprites_BonusCards, JamesBondCasinoRoyaleCasinoBonus casinoBonus, JamesBondCasinoRoyaleChipFeature.DelegateInstaSpinReels instaSpinReels, bool bInstaSpinsEnabledIn)
        {
            _assetMap_Game = assetMap_Game;
            _assetMap_HydraBase = assetMap_HydraBase;

            _mathModel = mathModel;
            _reelSets = reelSets;
            _checkPayoutStatus = checkPayoutStatus;
            _resetSymbolsAndAnimations = resetSymbolsAndAnimations;
            _sprite_ReelFrame = sprite_ReelFrame;
            _sprite_ReelFrame_Bkg = sprite_ReelFrame_Bkg;
            _sprites_BonusCards = sprites_BonusCards;
            _casinoBonus = casinoBonus;
            _bInstaSpinsEnabled = bInstaSpinsEnabledIn;
            _instaSpinReels = instaSpinReels;

            InitPhantomSpritesAndOtherVariables();
        }

        private void InitPhantomSpritesAndOtherVariables()
        {
            iChipsOnReels = new int[25];
            iUpgradedChips = new int[25];

            _fChipTransitionAnimationDuration = _assetMap_Game.aeComp_ChipRespin_Intro_AECompData.GetAnimationDuration();
            _fChipUpgradeAnimationDuration = _assetMap_Game.aeComp_Sym_ChipUpgrade_AECompData.GetAnimationDuration();

            prizes_BlackChipReelStops = new System.Collections.Generic.List<PhantomPickemPrize>();
            _color_BG_ReelFrame_Bkg = new PhantomColor(148f / 255f, 17f / 255f, 69f / 255f, 1f);
            _color_Chip_ReelFrame_Bkg = new PhantomColor(111f / 255f, 34f / 255f, 127f / 255f, 1f);

            _point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);

            _rect_BlackChipReelClipRect = _assetMap_Game.Coords.GetRect(76);

            // Timer Sprites
            sprite_PreventShakeUpdateTimer = new PhantomSprite();
            sprite_Shaker = new PhantomSprite();
            sprite_Shaker.SetMidPosition(_point_WorldMid);
            _sprite_Sounds = new PhantomSprite();
            _sprite_StopBaseInfotextRenderTimer = new PhantomSprite();

            _sprite_BlackChipBonusTimer = new PhantomSprite();
            _sprite_ChipRespinIntroTimer = new PhantomSprite();
            _sprite_ChipTransitionTimer = new PhantomSprite();
            _sprite_ChipUpgradeBonusTimer = new PhantomSprite();
            _sprite_WhiteAndRedChipBonusTimer = new PhantomSprite();

            // Other Sprites
            _sprite_Chip_Bkg = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_ChipRespinBkg, _assetMap_Game.Coords.GetMidPoint(74));
            _sprite_Chip_Bkg.SetScale(2f);
            _sprite_Chip_Transition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_ChipRespin_Intro_AECompData.Clone(), _point_WorldMid, 0f);
            _sprite_BlackChipIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_BlackChip_Intro_AECompData, default(PhantomPoint), 0f);
            _sprite_BlackChipReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Wheel_AECompData, _point_WorldMid);

            _sprites_ReelObscures = new PhantomSprite[5];
            sprites_ChipLandParticles = new PhantomSprite[5][];
            sprites_ChipAmbientParticles = new PhantomSprite[5][];
            sprites_GoldChipHighlight = new PhantomSprite[5][];

            _sprites_ChipUpgradeAnimations = new PhantomSprite[5][];
            _sprites_ChipUpgradeParticles = new PhantomSprite[5][];
            sprites_ChipFlipAnimations = new PhantomSprite[5][];

            for (int ii = 0; ii < 5; ii++)
            {
                PhantomPoint point = _assetMap_Game.Coords.GetMidPoint(27 + ii);
                _sprites_ReelObscures[ii] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_coloredBox, point);
                _sprites_ReelObscures[ii].SetXScale(2.44f);
                _sprites_ReelObscures[ii].SetYScale(12.19f);

                sprites_ChipLandParticles[ii] = new PhantomSprite[6];
                sprites_ChipAmbientParticles[ii] = new PhantomSprite[6];
                sprites_GoldChipHighlight[ii] = new PhantomSprite[6];

                _sprites_ChipUpgradeAnimations[ii] = new PhantomSprite[6];
                _sprites_ChipUpgradeParticles[ii] = new PhantomSprite[6];
                sprites_ChipFlipAnimations[ii] = new PhantomSprite[6];

                // Per-cell sprite arrays have 6 slots but only use rows 1-5, so index 0 stays
                // null. Every loop over them must run jj from 1 to 5 and convert back to a 0-based
                // row with jj - 1.
                for (int jj = 1; jj <= 5; ++jj)
                {
                    point = _assetMap_Game.Coords.GetMidPoint(2 + GetSubReelIDFromPosition(ii, jj - 1));

                    sprites_ChipLandParticles[ii][jj] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Sym_ChipLand.Clone(), point, 1f, true, true);
                    sprites_ChipAmbientParticles[ii][jj] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Sym_ChipAmbient.Clone(), point, 1f, true, true);
                    _sprites_ChipUpgradeAnimations[ii][jj] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Sym_ChipUpgrade_AECompData.Clone(), point);
                    _sprites_ChipUpgradeParticles[ii][jj] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Sym_ChipUpgrade.Clone(), point, 1f, true, true);
                    sprites_ChipFlipAnimations[ii][jj] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_ChipFlipAnimations[0].Clone(), point);
                    sprites_GoldChipHighlight[ii][jj] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_GoldChipHighlight, point);
                    sprites_GoldChipHighlight[ii][jj].SetScale(2f);
                }
            }

            _sprites_ChipInfotext = new PhantomSprite[5];

            for (int ii = 1; ii < 5; ii++)
            {
                _sprites_ChipInfotext[ii] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.textures_ChipFeatureInfotext[ii], _assetMap_Game.Coords.GetMidPoint(43));
            }

            _sprites_ChipInfotext[4].SetScale(1.33f);
        }

        private int GetSubReelIDFromPosition(int iReelID, int iRowID)
        {
            // Sub-reel IDs run row by row across the 5x5 grid: ID = reel + row * 5. For example,
            // reel 2, row 3 gives 17. Valid IDs are 0-24, matching the 25-entry chip arrays.
            return iReelID + (iRowID * 5);
        }

        // Method that queues up the appropriate actions for the Chip Respin Intro Bonus
        public void InitChipRespinIntroBonus(int iChipCountOnReels)
        {
            var time = PhantomUtil.PhantomGetTimeMS();
            _iChipCountOnReels = iChipCountOnReels;

            iCurrentReelSet = 0;
            lTotalWinAmount = 0;
            bIsChipFeatureInProgress = true;
            iChipFeaturePhase = 0;

            SetupReelsetsForRespins(); // The chip respin intro BONUS actually signifies the "normal" spin wheres chips land on the reel

            float waitModifier;
            float bonusDelay;

            // If all 25 subreels already hold chips, we only change the reel frame background and fade in the chip background
            if (_iChipCountOnReels == 25)
            {
                _sprite_ReelFrame_Bkg.QueueColorShift(time, _color_BG_ReelFrame_Bkg, _color_Chip_ReelFrame_Bkg, 1000);
                _sprite_Chip_Bkg.QueueFade(time, 0f, 1f, 1000);
                waitModifier = 1000f;
                bonusDelay = 1466.67f;
            }
            else
            {
                DisableAppropriateLayersOnTransitionAEComp();

                // OD sound
                _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.sample_CF_AWARDED_CHIP_RESPIN);
                _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.sample_SPCH_CF_AWARDED_CHIP_RESPIN);

                _sprite_Chip_Transition.QueueFade(time, 0f, 1f, 0f);
                _sprite_Chip_Transition.QueueStartAnimation(time);
                _sprite_Chip_Transition.QueueFade(time + _fChipTransitionAnimationDuration, 1f, 0f, 0f);

                // The background colour, chip background and first infotext switch 466.67 ms into
                // the transition animation. The base game infotext timer uses the same delay, so
                // both swaps happen together.
                _sprite_ReelFrame_Bkg.QueueColorShift(time + 466.67f, _color_BG_ReelFrame_Bkg, _color_Chip_ReelFrame_Bkg, 10);
                _sprite_Chip_Bkg.QueueFade(time + 466.67f, 0f, 1f, 0f);
                _sprites_ChipInfotext[1].QueueFade(time + 466.67f, 0f, 1f, 0f);

                waitModifier = _fChipTransitionAnimationDuration;
                bonusDelay = 466.67f;
            }

            _sprite_StopBaseInfotextRenderTimer.QueueDummyAction(time, bonusDelay);
            // The intro ends when this timer's dummy action completes: 1000 ms on a full board,
            // otherwise the length of the transition animation.
            _sprite_ChipRespinIntroTimer.QueueDummyAction(time, waitModifier);
        }

        // Method that checks to see if the bonus is over
        public void UpdateChipRespinIntroBonus()
        {
            // With insta spins the timer is ignored and the phase ends on the first update. The
            // same rule applies in every Update method below.
            if (_sprite_ChipRespinIntroTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                _checkPayoutStatus();
            }
        }

        // This method disables layers 5-7 and enables the one for the current feature phase
        private void DisableAppropriateLayersOnTransitionAEComp()
        {
            AnimatingAEComposition aeComp = _sprite_Chip_Transition.GetAEComp();

            for (int ii = 5; ii <= 7; ii++)
            {
                aeComp.SetLayerDisabled(ii, true);
            }

            // Transition layers 5-7 each belong to one phase, so the layer for phase N is N + 5.
            // iChipFeaturePhase must be 0-2 when this is called.
            aeComp.SetLayerDisabled(iChipFeaturePhase + 5, false);
        }

        // Method that queues up the appropriate actions for the Chip Transition Bonuses
        public void InitChipTransitionBonus()
        {
            var time = PhantomUtil.PhantomGetTimeMS();
            float waitModifier = 0;

            if (iChipFeaturePhase == 1)
            {
                SetupReelsetsForRespins();
            }

            // We don't want to do anything on the chip transition if nether 2nd nor 3rd spins were awarded
            if (_iChipCountOnReels != 25 || iChipFeaturePhase == 2)
            {
                // OD sound
                if (iChipFeaturePhase == 1)
                {
                    _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.samples_SecondRespinVO[_iSecondRespinVOTracker]);
                    // Alternates between two voice-over clips, 0 then 1 then 0, on successive
                    // second-respin triggers.
                    _iSecondRespinVOTracker = (_iSecondRespinVOTracker + 1) % 2;
                }
                else
                {
                    _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.sample_SPCH_CF_CHIP_UPGRADE);
                }
                _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.sample_CF_AWARDED_CHIP_RESPIN2);

                ResetAllInfoText(time + 466.67f);
                // Infotext sprite index is phase + 1. Phase 1 shows text 2 and phase 2 shows text
                // 3, after all texts fade out at 466.67 ms.
                _sprites_ChipInfotext[iChipFeaturePhase + 1].QueueFade(time + 466.67f, 0f, 1f, 0f);

                DisableAppropriateLayersOnTransitionAEComp();

                waitModifier = _fChipTransitionAnimationDuration;
                _sprite_Chip_Transition.QueueFade(time, 0f, 1f, 0f);
                _sprite_Chip_Transition.QueueStartAnimation(time);
                _sprite_Chip_Transition.QueueFade(time + waitModifier, 1f, 0f, 0f);
            }

            _sprite_ChipTransitionTimer.QueueDummyAction(time, waitModifier);
        }

        // Method that checks to see if the bonus is over
        public void UpdateChipTransitionBonus()
        {
            if (_sprite_ChipTransitionTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                _checkPayoutStatus();
            }
        }

        // sets up the reelsets as needed
        private void SetupReelsetsForRespins()
        {
            int ii;
            int jj;
            int iCurrentSymbol;
            float time = PhantomUtil.PhantomGetTimeMS();
            System.Collections.Generic.List<int> subReelsToCheckForChips = new System.Collections.Generic.List<int>();

            // The reel set showing when the respin is set up becomes the source. Chips found on it
            // are locked onto whichever set the math model picks next.
            _iPreviousReelSet = iCurrentReelSet;
            _iChipCountOnReels = 0;

            // Loop through all the reels to find chips on the reels
            HydraReelSet reelSetCurrent = _reelSets[_iPreviousReelSet];

            // Loop through the reels and queue up some actions
            for (ii = 0; ii < 5; ii++)
            {
                HydraStackedSlotReel reel = reelSetCurrent.GetReel(ii) as HydraStackedSlotReel;

                // Loop through the symbols on a stacked reel
                for (jj = 0; jj < 5; jj++)
                {
                    HydraSlotReel subReel = reel.GetSubReel(jj);
                    iCurrentSymbol = subReel.GetSymbolImageIndex(1);

                    // If it's one of the CF chip types, add it to the list
                    if (iCurrentSymbol >= 13 && iCurrentSymbol <= 16)
                    {
                        subReelsToCheckForChips.Add(GetSubReelIDFromPosition(ii, jj));
                    }
                }
            }

            // The chip count is recomputed from the reels here and overwrites the count passed
            // into the intro.
            _iChipCountOnReels = subReelsToCheckForChips.Count;

            // If there are 25 chips on the reel, we need to stick with the current reelset
            if (_iChipCountOnReels < 25)
            {
                _resetSymbolsAndAnimations();
                iCurrentReelSet = _mathModel.GetChipRespinReelSetAndSetUpForNextRespin(subReelsToCheckForChips);
            }

            HydraReelSet reelSetNext = _reelSets[iCurrentReelSet];

            // Loop through the reels and queue up some actions
            for (ii = 0; ii < 5; ii++)
            {
                HydraStackedSlotReel reel = reelSetCurrent.GetReel(ii) as HydraStackedSlotReel;
                HydraStackedSlotReel nextReel = reelSetNext.GetReel(ii) as HydraStackedSlotReel;

                // Loop through the symbols on a stacked reel
                for (jj = 0; jj < 5; jj++)
                {
                    HydraSlotReel subReel = reel.GetSubReel(jj);
                    HydraSlotReel nextSubReel = nextReel.GetSubReel(jj);
                    iCurrentSymbol = subReel.GetSymbolImageIndex(1);

                    // If this is a 'Chip Feature chip'...
                    if (iCurrentSymbol >= 13 && iCurrentSymbol <= 16)
                    {
                        // The lock moves with the chip: it is cleared on the outgoing set and set
                        // on the incoming one, so only non-chip cells spin on the next respin.
                        subReel.SetReelLocked(false);
                        nextSubReel.SetReelLocked(true);

                        // Each landed chip gets a fresh clone of its own flip animation, chosen by
                        // chip type (symbol - 13), so cells never share animation state.
                        sprites_ChipFlipAnimations[ii][jj + 1].SetAnimatingComposition(_assetMap_Game.aeComps_ChipFlipAnimations[iCurrentSymbol - 13].Clone());
                        sprites_ChipFlipAnimations[ii][jj + 1].QueueFade(time, 0f, 1f, 0f);
                    }

                    // We only want to set this when we act on an entirely new reelset
                    if (iCurrentReelSet != _iPreviousReelSet)
                    {
                        nextSubReel.SetSymbolType(1, iCurrentSymbol);
                    }
                }
            }

            if (iCurrentReelSet != _iPreviousReelSet)
            {
                SetAppropriateReelsetsActive();
            }
        }

        // Get the number of chips present on the reels
        private int GetNumberOfChipsOnReels()
        {
            int ii, jj;
            int iCurrentSymbol;
            int iChipCountOnReels = 0;

            for (ii = 0; ii < 5; ii++)
            {
                HydraStackedSlotReel reel = _reelSets[iCurrentReelSet].GetReel(ii) as HydraStackedSlotReel;

                for (jj = 0; jj < 5; jj++)
                {
                    HydraSlotReel subReel = reel.GetSubReel(jj);
                    iCurrentSymbol = subReel.GetSymbolImageIndex(1);

                    if (iCurrentSymbol >= 13 && iCurrentSymbol <= 16)
                    {
                        iChipCountOnReels++;
                    }
                }
            }

            return iChipCountOnReels;
        }

        // Method that queues up the appropriate actions for the Chip Respin Bonus
        public void InitChipRespinBonus()
        {
            iLastSubReelToLand = -1;
            // Phase moves 0 to 1 on the first respin and 1 to 2 on the second. The transition and
            // music choices key off this value.
            iChipFeaturePhase++;
            // The flag starts true so that a respin with 25 chips, which spins nothing, ends on
            // the next update. It is only cleared when a real spin is started below.
            bLastSubReelHasBounced = true;
            iChipRespinSoundTracker = 0;

            // The chip respin intro BONUS actually signifies the "normal" spin wheres chips land on the reel and so we should call the reel spin and effects for that
            JamesBondCasinoRoyaleReelSet jamesBondCasinoRoyaleReelSet = _reelSets[iCurrentReelSet] as JamesBondCasinoRoyaleReelSet;

            // At exactly 25 chips, we don't want to do anything special for a respin
            if (_iChipCountOnReels < 25)
            {
                PhantomSample musak;

                if (iChipFeaturePhase == 1)
                {
                    musak = _assetMap_Game.sample_CHIP_RESPIN_GTR_THEME;
                }
                else
                {
                    musak = _assetMap_Game.sample_CHIP_RESPIN_GTR_THEME2;
                }

                _sprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), musak, true);

                bLastSubReelHasBounced = false;

                jamesBondCasinoRoyaleReelSet.SpinAllReels(-1f, _mathModel);
                iLastSubReelToLand = SetSlowDownTimesAndStopSubReelsAndGetLastSubReel(jamesBondCasinoRoyaleReelSet);

                if (_bInstaSpinsEnabled)
                {
                    _instaSpinReels(false);
                }
            }
        }

        // Queues up the slow down and stop of every unlocked subreel, one after another, and returns the ID of the last one to land
        public int SetSlowDownTimesAndStopSubReelsAndGetLastSubReel(HydraReelSet reelSet)
        {
            int ii;
            int jj;
            int iLastSubReel = -1;
            float time = PhantomUtil.PhantomGetTimeMS();
            float waitModifier = 0f;

            for (ii = 0; ii < 5; ii++)
            {
                HydraStackedSlotReel reel = reelSet.GetReel(ii) as HydraStackedSlotReel;

                for (jj = 0; jj < 5; jj++)
                {
                    HydraSlotReel subReel = reel.GetSubReel(jj);

                    if (!subReel.GetIsReelLocked())
                    {
                        // The last unlocked cell in scan order is the last to land. Its ID is what
                        // the respin watches for before it ends.
                        iLastSubReel = GetSubReelIDFromPosition(ii, jj);
                        subReel.QueueSlowDown(time + waitModifier, 750f);
                        subReel.Stop(1500f + waitModifier);
                        waitModifier += 250f;
                    }
                }
            }

            return iLastSubReel;
        }

        public void UpdateChipRespinBonus()
        {
            // Set true from outside once the last sub-reel has bounced. Until then the respin
            // stays open.
            if (bLastSubReelHasBounced)
            {
                var time = PhantomUtil.PhantomGetTimeMS();

                // At 25 chips no respin music was started, so there is nothing to stop or end.
                if (GetNumberOfChipsOnReels() < 25)
                {
					_sprite_Sounds.QueueStopSound(time,_assetMap_Game.sample_CHIP_RESPIN_GTR_THEME);
					_sprite_Sounds.QueuePlaySound(time,_assetMap_Game.sample_CHIP_RESPIN_END);
                }

                _checkPayoutStatus();
            }
        }

        // Method that queues up the appropriate actions for the Chip Upgrade Bonus
        public void InitChipUpgradeBonus()
        {
            // Upgrade results come from the math model. Each entry holds the new symbol for that
            // sub-reel, and only values 13-16 are treated as chips below.
            iUpgradedChips = _mathModel.GetChipUpgrades(iChipsOnReels);

            int ii;
            int jj;
            int subReelID;
            float time = PhantomUtil.PhantomGetTimeMS();
            float waitModifier = 0f;

            iChipFeaturePhase = 3;

            if (!_assetMap_Game.sample_CHIP_RESPIN_GTR_THEME.IsPlaying() && !_assetMap_Game.sample_CHIP_RESPIN_GTR_THEME2.IsPlaying())
            {
                _sprite_Sounds.QueueFadeInSound(time, 2000, _assetMap_Game.sample_CHIP_RESPIN_GTR_THEME2, true, 100);
            }

            for (ii = 0; ii < 5; ii++)
            {
                float waitModifier_ObscureReels;
                var bReelHasUpgrades = false;
                var reel = _reelSets[iCurrentReelSet].GetReel(ii) as HydraStackedSlotReel;

                for (jj = 1; jj <= 5; jj++)
                {
                    subReelID = GetSubReelIDFromPosition(ii, jj - 1);

                    // Try to find an upgraded chip
                    if (iUpgradedChips[subReelID] >= 13 && iUpgradedChips[subReelID] <= 16)
                    {
                        // We only want to change the image if we are upgrading a chip--no need if the chip is already the best possible chip
                        HydraSlotReel subReel = reel.GetSubReel(jj - 1);

                        // Gold (16) cannot upgrade further, so the symbol is only swapped when the
                        // result differs from the landed chip.
                        if (iUpgradedChips[subReelID] != iChipsOnReels[subReelID])
                        {
                            subReel.SetSymbolType(1, iUpgradedChips[subReelID]);
                        }

                        var symbol = subReel.GetReelSymbol(1);
                        symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time, 0f, 1f, 0f, 0f));
                        symbol.SetSymbolAsDirty();

                        sprites_ChipFlipAnimations[ii][jj].SetAnimatingComposition(_assetMap_Game.aeComps_ChipFlipAnimations[iUpgradedChips[subReelID] - 13].Clone());

                        // A cell that already holds gold skips the upgrade animation and simply
                        // shows its flip sprite.
                        if (iChipsOnReels[subReelID] == 16)
                        {
                            sprites_ChipFlipAnimations[ii][jj].QueueFade(time, 0f, 1f, 0f);
                        }
                        else
                        {
                            // The transform animation plays on every non-gold chip, even one whose
                            // result equals its current type. Only the evolve sound and particles
                            // below depend on a real change.
                            AttachAppropriateChipTexturesToUpgradeAnimation(_sprites_ChipUpgradeAnimations[ii][jj], iChipsOnReels[subReelID], iUpgradedChips[subReelID]);

                            sprites_ChipFlipAnimations[ii][jj].QueueFade(time, 1f, 0f, 0f);
                            _sprites_ChipUpgradeAnimations[ii][jj].QueueFade(time, 0f, 1f, 0f);

                            // The following actions obscure the reels that don't have an upgrade
                            if (!bReelHasUpgrades)
                            {
                                bReelHasUpgrades = true;

                                for (var qq = 0; qq < 5; qq++)
                                {
                                    // The fade amount ensures that reels that already have reels in focus are more in the front
                                    waitModifier_ObscureReels = (qq == ii) ? 0f : ((qq < ii) ? .5f : .8f);
                                    _sprites_ReelObscures[qq].QueueFadeFromCurrent(time + waitModifier, waitModifier_ObscureReels, 250f);
                                }
                            }

                            _sprites_ChipUpgradeAnimations[ii][jj].QueueStartAnimation(time + waitModifier);

                            _sprite_Sounds.QueuePlaySound(time + waitModifier, _assetMap_Game.sample_CF_CHIP_SPIN_COMBO_TEMP);

                            // The upgrade sprite fades out and the flip sprite fades back in
                            // exactly when the upgrade animation ends, handing the cell over
                            // without a gap.
                            _sprites_ChipUpgradeAnimations[ii][jj].QueueFade(time + waitModifier + _fChipUpgradeAnimationDuration, 1f, 0f, 0f);
                            sprites_ChipFlipAnimations[ii][jj].QueueFade(time + waitModifier + _fChipUpgradeAnimationDuration, 0f, 1f, 0f);

                            if (iUpgradedChips[subReelID] != iChipsOnReels[subReelID])
                            {
                                PhantomSample chipEvolveSample;

                                if (iUpgradedChips[subReelID] == 16)
                                {
                                    // Black becoming gold has its own sound. Any other change to
                                    // gold uses the general gold sound, and all other upgrades use
                                    // the plain one.
                                    if (iChipsOnReels[subReelID] == 15)
                                    {
                                        chipEvolveSample = _assetMap_Game.sample_CF_BLACK_CHIP_UPGRADES_TO_GOLD;
                                    }
                                    else
                                    {
                                        chipEvolveSample = _assetMap_Game.sample_CF_UPGRADE_SFX_GOLD;
                                    }
                                }
                                else
                                {
                                    chipEvolveSample = _assetMap_Game.sample_CF_UPGRADE_SFX;
                                }

                                _sprite_Sounds.QueuePlaySound(time + waitModifier + _fChipUpgradeAnimationDuration, chipEvolveSample);

                                _sprites_ChipUpgradeParticles[ii][jj].QueueStartAnimation(time + waitModifier + _fChipUpgradeAnimationDuration);
                                sprites_ChipAmbientParticles[ii][jj].QueueStopAnimation(time + waitModifier + _fChipUpgradeAnimationDuration);
                            }
                        }
                    }
                }

                // Wait 3/4 a second before showing the next reel's feature
                if (bReelHasUpgrades)
                {
                    waitModifier += 750;
                }
            }

            // The bonus ends 500 ms after the last reel's start offset. For three upgrading reels
            // that is 3 * 750 + 500 = 2750 ms after start.
            waitModifier += 500;
            _sprite_ChipUpgradeBonusTimer.QueueDummyAction(time, waitModifier);
        }

        private void AttachAppropriateChipTexturesToUpgradeAnimation(PhantomSprite sprite, int iCurrentChip, int iUpgradedChip)
        {
            // The transform comp has 12 layers. Layers 0-5 take the upgraded chip's textures and
            // 6-11 the current chip's, and the texture row is layer % 6, so layers 2 and 8 use the
            // same row.
            for (int ii = 0; ii <= 11; ii++)
            {
                int iTexID = ((ii <= 5) ? iUpgradedChip : iCurrentChip) - 13; // We want the upgraded chip for the first six layers and the current chip for the second six layers
                PhantomSprite layerReplacement = sprite.GetAEComp().GetLayer(ii).GetReplacementSprite();
                layerReplacement.SetPhantomTexture(_assetMap_Game.textures_Sym_Upgrade[ii % 6][iTexID]);
            }
        }

        // Method that checks to see if the bonus is over
        public void UpdateChipUpgradeBonus()
        {
            if (_sprite_ChipUpgradeBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                _checkPayoutStatus();
            }
        }

        // Method that queues up the appropriate actions for the White and Red Chip Flip Bonus
        public void InitWhiteAndRedChipFlipBonus(long lBetPerLine, bool bShowAsCash)
        {
            // Prizes are multipliers indexed by sub-reel ID. Each is multiplied by the bet per
            // line to give credits.
            int[] prizes = _mathModel.GetRedAndWhiteChipPrizes(iUpgradedChips);
            int chipID;
            float time = PhantomUtil.PhantomGetTimeMS();
            float waitModifier = 0f;

            _lBetPerLine = lBetPerLine;
            _bShowAsCash = bShowAsCash;

            iChipFeaturePhase = 4;

            // We want to display the amount of the respin VERY early so the time check is placed upwards
            ResetAllInfoText(time);
            _sprites_ChipInfotext[iChipFeaturePhase].QueueFade(time, 0f, 1f, 0f);

            // The following actions fade out the reel obscures
            for (int ii = 0; ii < 5; ii++)
            {
                PhantomSprite reelObscure = _sprites_ReelObscures[ii];
                reelObscure.QueueFadeFromCurrent(time, 0f, 0f);
            }

            // Loop through all chip types
            for (chipID = 13; chipID <= 14; chipID++)
            {
                waitModifier += GetDurationAndFlipWhiteAndRedChipsAndDisplayPrize(time + waitModifier, prizes, chipID);
            }

            _sprite_WhiteAndRedChipBonusTimer.QueueDummyAction(time, waitModifier);
        }

        // Method first gets the duration of this part of the feature and then flashes white and red chips, displaying the prizes for each
        // White chips MUST be done before red chips as the animation is layered
        private float GetDurationAndFlipWhiteAndRedChipsAndDisplayPrize(float fTime, int[] iWhiteAndRedChipPrizes, int iChipID)
        {
            int ii;
            int jj;
            int iLayerID = (iChipID == 13) ? 7 : 7; // The number layers between the two animation scene
            int subReelID;
            long lPrize;
            float duration = 0f;
            float waitModifier;

            // We want to shake the reels more significantly for a red chip than a white chip
            float reelShakeMod = (iChipID == 13) ? .001f : .002f;

            // Must loop through the reels/rows such that we display these chips in the correct order
            for (jj = 1; jj <= 5; jj++)
            {
                for (ii = 0; ii < 5; ii++)
                {
                    subReelID = GetSubReelIDFromPosition(ii, jj - 1);

                    if (iUpgradedChips[subReelID] == iChipID)
                    {
                        PhantomSprite replacementSprite = sprites_ChipFlipAnimations[ii][jj].GetAEComp().GetLayer(iLayerID).GetReplacementSprite();

                        // Must reveal the prize!
                        PhantomSample chipFlipSample = GetWhiteOrRedChipFlipSample(iChipID, iWhiteAndRedChipPrizes[subReelID]);
                        // Prize = multiplier * bet per line. For example, 25 at a bet of 4 gives
                        // 100, added to the running total.
                        lPrize = iWhiteAndRedChipPrizes[subReelID] * _lBetPerLine;
                        lTotalWinAmount += lPrize;

                        // Values are formatted from pennies. The third argument is true when the
                        // bet per line is at least 100.
                        string prizeFormatted = HydraUtil.GetFormattedNumberStringFromPennies(lPrize, true, (_lBetPerLine >= 100), false, 1, _bShowAsCash);
                        replacementSprite.SetText(prizeFormatted);
                        replacementSprite.SetDrawWithinWidth(sprites_ChipFlipAnimations[ii][jj].GetAEComp().GetLayer(iLayerID).GetWidth());

                        // Each chip starts when the previous chip's animation and 200 ms shake
                        // have finished. Duration grows by the animation length plus 200 ms per
                        // chip.
                        waitModifier = duration;
                        sprites_ChipFlipAnimations[ii][jj].QueueStartAnimation(fTime + waitModifier);
                        duration += sprites_ChipFlipAnimations[ii][jj].GetAEComp().GetAnimationDuration();
                        _sprite_Sounds.QueuePlaySound(fTime + duration, chipFlipSample);
                        Shake(sprite_Shaker, fTime + duration, 200f, 50f, reelShakeMod, reelShakeMod);
                        duration += 200f;
                    }
                }
            }

            return duration;
        }

        private PhantomSample GetWhiteOrRedChipFlipSample(int iChipID, int iPrizeAmount)
        {
            PhantomSample ret;

            if (iChipID == 13)
            {
                // The low white sound plays only for a multiplier of 25. Red uses low for 100,
                // medium for 150, and high for anything else.
                if (iPrizeAmount == 25)
                {
                    ret = _assetMap_Game.sample_CF_WHITE_CHIP_REVEALS_CREDITS_LO;
                }
                else
                {
                    ret = _assetMap_Game.sample_CF_WHITE_CHIP_REVEALS_CREDITS_HI;
                }
            }
            else
            {
                if (iPrizeAmount == 100)
                {
                    ret = _assetMap_Game.sample_CF_RED_CHIP_REVEALS_CREDITS_LO;
                }
                else if (iPrizeAmount == 150)
                {
                    ret = _assetMap_Game.sample_CF_RED_CHIP_REVEALS_CREDITS_MED;
                }
                else
                {
                    ret = _assetMap_Game.sample_CF_RED_CHIP_REVEALS_CREDITS_HI;
                }
            }

            return ret;
        }

        // Method that checks to see if the bonus is over
        public void UpdateWhiteAndRedChipFlipBonus()
        {
            if (_sprite_WhiteAndRedChipBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                _checkPayoutStatus();
            }
        }

        // Method that queues up the appropriate actions for the Black Chip Flip Bonus
        public void InitBlackChipFlipBonus()
        {
            _symbolPositions_BlackChips = new System.Collections.Generic.List<SlotSymbolPosition>();

            // State 4 means "take the next black chip". With no black chips the list stays empty
            // and the first update goes straight to payout.
            _iBlackChipState = 4;

            // Black chips are queued in reveal order, top row first. Positions store the 1-based
            // row used by the sprite arrays.
            for (int jj = 1; jj <= 5; jj++)
            {
                for (int ii = 0; ii < 5; ii++)
                {
                    int subReelID = GetSubReelIDFromPosition(ii, jj - 1);

                    if (iUpgradedChips[subReelID] == 15)
                    {
                        _symbolPositions_BlackChips.Add(new SlotSymbolPosition(ii, jj));
                        _iBlackChipState = 0;
                    }
                }
            }

            // One wheel prize is drawn per black chip. The prize list and the position list are
            // consumed in step, always from index 0.
            prizes_BlackChipReelStops = _mathModel.GetBlackChipPrizeStops(_symbolPositions_BlackChips.Count);
        }

        // Method that checks to see if the bonus is over
        public void UpdateBlackChipFlipBonus()
        {
            // Per black chip the states run 0 (wait while a cheat bonus runs), 1 (intro), 2 (wheel
            // spin), 3 (prize reveal) and 4 (drop this chip, then loop or pay out).
            switch (_iBlackChipState)
            {
                case 0:
                    if (!bIsCheatingBonus)
                    {
                        _iBlackChipState = 1;
                    }

                    break;
                case 1:
                    // In each sub-state the first update calls its Init once. Later updates only
                    // poll for completion, and the flag is cleared before the next state.
                    if (!_bInitForTheBlackChipSubBonusHasBeenCalled)
                    {
                        _bInitForTheBlackChipSubBonusHasBeenCalled = true;
                        InitBlackChipIntro();
                    }
                    else if (_sprite_BlackChipBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
                    {
                        _bInitForTheBlackChipSubBonusHasBeenCalled = false;
                        _iBlackChipState = 2;
                    }

                    break;
                case 2:
                    if (!_bInitForTheBlackChipSubBonusHasBeenCalled)
                    {
                        _bInitForTheBlackChipSubBonusHasBeenCalled = true;
                        InitBlackChipSpinBonus();
                    }
                    else if (bBlackChipReelHasFinishedSpinning)
                    {
                        _bInitForTheBlackChipSubBonusHasBeenCalled = false;
						
						_sprite_Sounds.QueueStopSound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_CF_BLACK_CHIP_WHEEL_SPIN_SFX);
						
                        _iBlackChipState = 3;
                    }

                    break;
                case 3:
                    if (!_bInitForTheBlackChipSubBonusHasBeenCalled)
                    {
                        _bInitForTheBlackChipSubBonusHasBeenCalled = true;
                        InitBlackChipRevealPrize();
                    }
                    else if (_sprite_BlackChipBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
                    {
                        _bInitForTheBlackChipSubBonusHasBeenCalled = false;
                        _iCurrentBlackChipReelID = -1;
                        _iCurrentBlackChipRowID = -1;

                        // Reel set 10 is the black chip wheel. It is shown only between the intro
                        // and the end of the reveal.
                        _reelSets[10].SetIsActive(false);
                        _reelSets[10].SetIsVisible(false);

                        _iBlackChipState = 4;
                    }

                    break;
                case 4:
                    if (_symbolPositions_BlackChips.Count > 0)
                    {
                        // A -99 prize turned this black chip into gold. Its flip sprite is given
                        // the gold flip comp (index 3) before the chip is removed from the queue.
                        if (prizes_BlackChipReelStops[0].iPrizeValue == -99)
                        {
                            sprites_ChipFlipAnimations[_symbolPositions_BlackChips[0].reel][_symbolPositions_BlackChips[0].row].SetAnimatingComposition(_assetMap_Game.aeComps_ChipFlipAnimations[3].Clone());
                        }

                        _symbolPositions_BlackChips.RemoveAt(0);
                        prizes_BlackChipReelStops.RemoveAt(0);
                    }

                    bool bDone = (_symbolPositions_BlackChips.Count == 0);

                    if (bDone)
                    {
                        _checkPayoutStatus();
                    }
                    else
                    {
                        _iBlackChipState = 0;
                    }

                    break;
            }
        }

        /*
            Fades in the wheel and moves the black chip from its spot on the reels to the wheel
        */
        private void InitBlackChipIntro()
        {
            var time = PhantomUtil.PhantomGetTimeMS();

            _reelSets[10].SetIsActive(true);
            _reelSets[10].SetIsVisible(true);

            // Storing the wheel position turns on the wedge-tick sound in UpdateGameObjects, which
            // only plays while this value is not -1.
            _iPreviousReelStop = _reelSets[10].GetReel(0).GetReelPosition();

            // Fade in the reel titles
            for (int i = 1; i <= 3; ++i)
            {
                HydraSymbol symbol = _reelSets[10].GetHydraSymbolImage(0, i);
                symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time, 0f, 1f, 0f, 0f));
                // Wheel titles appear immediately and then fade in over 533.33 ms, matching the
                // timer below.
                symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time + 533.33f, 533.33f, 0f, 1f, 533.33f));
                symbol.SetSymbolAsDirty();
            }

            _sprite_BlackChipReelFrame.QueueFade(time, 0f, 1f, 0f);
            _sprite_BlackChipReelFrame.QueueStartAnimation(time);

            int reelPos = _symbolPositions_BlackChips[0].reel;
            int rowPos = _symbolPositions_BlackChips[0].row;
            // Stored rows are 1-based while sub-reel IDs use 0-based rows, hence row - 1.
            int subReelID = GetSubReelIDFromPosition(reelPos, rowPos - 1);
            var startPos = _assetMap_Game.Coords.GetMidPoint(2 + subReelID);
            var endPos = _assetMap_Game.Coords.GetMidPoint(78);
            sprites_ChipFlipAnimations[reelPos][rowPos].QueueFade(time, 1f, 0f, 0f);

            _sprite_BlackChipIntro.SetMidPosition(startPos);
            _sprite_BlackChipIntro.QueueFade(time, 0f, 1f, 0f);
            _sprite_BlackChipIntro.QueueStartAnimation(time);
            // The chip animates in place for 900 ms, then moves to the wheel over 433 ms. The
            // arrival sounds are queued at 900 + 433 ms.
            _sprite_BlackChipIntro.QueueMove(time + 900f, startPos, endPos, 433f);

            _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.sample_CF_CHIP_SPIN_COMBO_TEMP);
            _sprite_Sounds.QueuePlaySound(time + 900f + 433f, _assetMap_Game.sample_CHIP_AWARD_FLASH_FINAL_OD);

            _sprite_Sounds.QueuePlaySound(time + 900f + 433f, _assetMap_Game.sample_CF_BLACK_CHIP_WHEEL_WEDGE_OD);
            
            // Only wait for the reelframe background to fade in
            _sprite_BlackChipBonusTimer.QueueDummyAction(time, 533.33f);
        }

        private void InitBlackChipSpinBonus()
        {
            var time = PhantomUtil.PhantomGetTimeMS();
            bBlackChipReelHasFinishedSpinning = false;

            _sprite_Sounds.QueuePlaySound(time, _assetMap_Game.sample_CF_BLACK_CHIP_WHEEL_SPIN_SFX);
            _reelSets[10].SpinAllReels(-1f, _mathModel);

            // The wheel starts slowing at once over 3000 ms and is told to stop at 3500 ms.
            _reelSets[10].GetReel(0).QueueSlowDown(time, 3000f);
            _reelSets[10].GetReel(0).Stop(3500f);

            if (_bInstaSpinsEnabled)
            {
                _instaSpinReels(false);
            }
        }

        // This method will queue up the appropriate actions for the Black Chip bonus reveal the prize stop
        private void InitBlackChipRevealPrize()
        {
            var time = PhantomUtil.PhantomGetTimeMS();
            float waitModifier = 0;

            // Fade the reel titles out
            for (int i = 1; i <= 3; ++i)
            {
                HydraSymbol symbol = _reelSets[10].GetHydraSymbolImage(0, i);
                symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time, 600f, 1f, 0f, 600f));
                symbol.SetSymbolAsDirty();
            }

            _sprite_BlackChipReelFrame.QueueFade(time, 1f, 0f, 600f);

            _iCurrentBlackChipReelID = _symbolPositions_BlackChips[0].reel;
            _iCurrentBlackChipRowID = _symbolPositions_BlackChips[0].row;
            // Current reel and row are kept so the render pass can draw this chip's flip sprite
            // above the wheel during state 3.
            int subReelID = GetSubReelIDFromPosition(_iCurrentBlackChipReelID, _iCurrentBlackChipRowID - 1);
            var startPos = _assetMap_Game.Coords.GetMidPoint(78);
            var endPos = _assetMap_Game.Coords.GetMidPoint(2 + subReelID);

            PhantomSample reelclickSound = ReplaceAndDisableAppropriateLayersForBlackChipFlipAndGetAppropriateSample(sprites_ChipFlipAnimations[_iCurrentBlackChipReelID][_iCurrentBlackChipRowID]);

            _sprite_BlackChipIntro.QueueFade(time, 1f, 0f, 0f);

            sprites_ChipFlipAnimations[_iCurrentBlackChipReelID][_iCurrentBlackChipRowID].SetMidPosition(startPos);
            sprites_ChipFlipAnimations[_iCurrentBlackChipReelID][_iCurrentBlackChipRowID].QueueFade(time, 0f, 1f, 0f);
            sprites_ChipFlipAnimations[_iCurrentBlackChipReelID][_iCurrentBlackChipRowID].QueueStartAnimation(time);
            // The flip sprite travels back from the wheel to its cell over 600 ms. The reveal
            // sound and a 0.003 shake follow, and the state ends 200 ms later, at 800 ms.
            sprites_ChipFlipAnimations[_iCurrentBlackChipReelID][_iCurrentBlackChipRowID].QueueMove(time, startPos, endPos, 600f);

            waitModifier += 600f;
            _sprite_Sounds.QueuePlaySound(time + waitModifier, reelclickSound);

            // The shake-follow update is held back until this 600 ms dummy action completes, so
            // the board does not track the shaker before the reveal lands.
            sprite_PreventShakeUpdateTimer.QueueDummyAction(time, waitModifier);
            Shake(sprite_Shaker, time + waitModifier, 200f, 50f, .003f, .003f);

            waitModifier += 200f;

            _sprite_BlackChipBonusTimer.QueueDummyAction(time, waitModifier);
        }

        private PhantomSample ReplaceAndDisableAppropriateLayersForBlackChipFlipAndGetAppropriateSample(PhantomSprite sprite)
        {
            long lPrize = prizes_BlackChipReelStops[0].iPrizeValue;
            long lPrizeOwed;
            string prizeFormatted;
            PhantomTexture texture;
            PhantomSprite replacementSprite;
            HydraStackedSlotReel reel;
            HydraSlotReel subReel;
            HydraSymbol symbol;
            PhantomSample blackChipRevealSample = null;

            // Only 500, 750 and 1000 pay credits, times the bet per line. For example, 750 at a
            // bet of 2 gives 1500.
            if (lPrize == 500 || lPrize == 750 || lPrize == 1000)
            {
                lPrizeOwed = lPrize * _lBetPerLine;
                lTotalWinAmount += lPrizeOwed;
                replacementSprite = sprite.GetAEComp().GetLayer(8).GetReplacementSprite();
                prizeFormatted = HydraUtil.GetFormattedNumberStringFromPennies(lPrizeOwed, true, _lBetPerLine >= 100, false, 1, _bShowAsCash);

                sprite.GetAEComp().SetLayerDisabled(7, true);
                sprite.GetAEComp().SetLayerDisabled(9, true);
                sprite.GetAEComp().SetLayerDisabled(11, true);
                replacementSprite.SetText(prizeFormatted);
                replacementSprite.SetDrawWithinWidth(sprite.GetAEComp().GetLayer(8).GetWidth());
                blackChipRevealSample = _assetMap_Game.sample_CF_BLACK_CHIP_AWARDS_CREDITS_DOUBLE_HIT;
            }
            else if (lPrize == -99)
            {
                // Must display chip info now
                iUpgradedChips[GetSubReelIDFromPosition(_iCurrentBlackChipReelID, _iCurrentBlackChipRowID - 1)] = 16;
                reel = _reelSets[iCurrentReelSet].GetReel(_iCurrentBlackChipReelID) as HydraStackedSlotReel;
                subReel = reel.GetSubReel(_iCurrentBlackChipRowID - 1);
                subReel.SetSymbolType(1, 16);
                symbol = subReel.GetReelSymbol(1);
                symbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 0f, 0f));
                symbol.SetSymbolAsDirty();

                sprite.GetAEComp().SetLayerDisabled(7, true);
                sprite.GetAEComp().SetLayerDisabled(8, true);

                texture = _assetMap_Game.textures_ChipTextures[3][0];
                sprite.GetAEComp().GetLayer(5).GetReplacementSprite().SetPhantomTexture(texture);
                texture = _assetMap_Game.textures_ChipTextures[3][1];
                sprite.GetAEComp().GetLayer(3).GetReplacementSprite().SetPhantomTexture(texture);
                texture = _assetMap_Game.textures_ChipTextures[3][2];
                sprite.GetAEComp().GetLayer(1).GetReplacementSprite().SetPhantomTexture(texture);
                blackChipRevealSample = _assetMap_Game.sample_CF_BLACK_CHIP_AWARDS_CARD_SHOWER_SINGLE_HIT;
            }
            else if (lPrize == -2)
            {
                sprite.GetAEComp().SetLayerDisabled(8, true);
                sprite.GetAEComp().SetLayerDisabled(9, true);
                sprite.GetAEComp().SetLayerDisabled(11, true);

                _casinoBonus.AddToTheTotalNumberOfHands(2);

                blackChipRevealSample = _assetMap_Game.sample_CF_BLACK_CHIP_AWARDS_FS_DOUBLE_HIT;
            }

            // Returns null for any other prize value.
            return blackChipRevealSample;
        }

        public void InitChipCheatBonus()
        {
            bShouldBeCheating = true;
        }

        public void UpdateChipCheatBonus()
        {
            if (!bIsCheatingBonus)
            {
                bShouldBeCheating = false;
                _checkPayoutStatus();
            }
        }

        public void SetCardSpritesForShake(PhantomSprite[][] sprites)
        {
            _sprites_007Cards = sprites;
        }

        public void SetThreeCardSpritesForShake(PhantomSprite[][] sprite_007_ThreeCards)
        {
            _sprites_007_ThreeCards = sprite_007_ThreeCards;
        }

        // This method shakes a designated sprite between all possible points within a certain radius--
        // this is a more random approach and has a higher risk of not shaking very much at all though
        public void Shake(PhantomSprite sprite, float fTime, float fShakeDuration, float fMovementDuration, float fHorizontalMovementPercentage, float fVerticalMovementPercentage)
        {
            int ii;
            // Integer division, so a shake shorter than two movement steps queues only the return
            // move.
            int iMovementCount = (int)(fShakeDuration / fMovementDuration);
            PhantomPoint point_Temp;
            PhantomPoint point_Mid = sprite.GetMidPosition();
            PhantomPoint point_Prev = point_Mid;
            float currentMS = fTime;
            RandomWithoutRepeat randomWithoutRepeat = new RandomWithoutRepeat(0, 4);

            for (ii = 0; ii < iMovementCount - 1; ii++)
            {
                point_Temp = new PhantomPoint(point_Mid.x, point_Mid.y);

                switch (randomWithoutRepeat.GetNextIndex())
                {
                    case 0:
                        point_Temp.y += fVerticalMovementPercentage;
                        break;
                    case 1:
                        point_Temp.y -= fVerticalMovementPercentage;
                        break;
                    case 2:
                        point_Temp.x += fHorizontalMovementPercentage;
                        break;
                    case 3:
                        point_Temp.x -= fHorizontalMovementPercentage;
                        break;
                }

                sprite.QueueMove(currentMS, point_Prev, point_Temp, fMovementDuration);

                point_Prev = point_Temp;
                currentMS += fMovementDuration;
            }

            sprite.QueueMove(currentMS, point_Prev, point_Mid, fMovementDuration);
        }

        private void UpdateReelShake()
        {
            int ii;
            int jj;
            int subReelID;
            PhantomPoint tempPoint = sprite_Shaker.GetMidPosition();
            // Shake is taken as the shaker's offset from the world midpoint and applied to every
            // cell's home position, so the frame, cards, chips and particles move together.
            float shakeHeight = tempPoint.y - _point_WorldMid.y;
            float shakeWidth = tempPoint.x - _point_WorldMid.x;

            _sprite_ReelFrame.SetMidPosition(tempPoint);

            for (ii = 0; ii < 5; ii++)
            {
                for (jj = 1; jj <= 5; jj++)
                {
                    subReelID = GetSubReelIDFromPosition(ii, jj - 1);
                    tempPoint = _assetMap_Game.Coords.GetMidPoint(2 + subReelID);
                    tempPoint.x += shakeWidth;
                    tempPoint.y += shakeHeight;
                    // Card sprites set through SetCardSpritesForShake and
                    // SetThreeCardSpritesForShake are read here and must already be set when the
                    // shake update runs.
                    _sprites_007Cards[ii][jj].SetMidPosition(tempPoint);
                    _sprites_007_ThreeCards[ii][jj].SetMidPosition(tempPoint);
                    sprites_ChipFlipAnimations[ii][jj].SetMidPosition(tempPoint);
                    _sprites_ChipUpgradeParticles[ii][jj].SetMidPosition(tempPoint);
                    sprites_ChipAmbientParticles[ii][jj].SetMidPosition(tempPoint);
                }

                tempPoint = _assetMap_Game.Coords.GetMidPoint(27 + ii);
                tempPoint.x += shakeWidth;
                tempPoint.y += shakeHeight;
                _sprites_BonusCards[ii].SetMidPosition(tempPoint);
            }

            tempPoint = _assetMap_Game.Coords.GetMidPoint(33);
            tempPoint.x += shakeWidth;
            tempPoint.y += shakeHeight;
            _sprite_ReelFrame_Bkg.SetMidPosition(tempPoint);
        }

        public void UpdateGameObjects()
        {
            // Plays one wedge tick each time the wheel's reel position changes. It stays silent
            // while the stored stop is -1.
            if (_iPreviousReelStop != -1 && _iPreviousReelStop != _reelSets[10].GetReel(0).GetReelPosition())
            {
                _iPreviousReelStop = _reelSets[10].GetReel(0).GetReelPosition();
                _sprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_CF_BLACK_CHIP_WHEEL_WEDGE);
            }

            sprite_PreventShakeUpdateTimer.Update();
            sprite_Shaker.Update();
            _sprite_Sounds.Update();

            _sprite_StopBaseInfotextRenderTimer.Update();

            _sprite_ChipRespinIntroTimer.Update();
            _sprite_ChipTransitionTimer.Update();
            _sprite_ChipUpgradeBonusTimer.Update();
            _sprite_WhiteAndRedChipBonusTimer.Update();
            _sprite_BlackChipBonusTimer.Update();

            _sprite_Chip_Bkg.Update();
            _sprite_Chip_Transition.Update();
            _sprite_BlackChipIntro.Update();
            _sprite_BlackChipReelFrame.Update();

            if (bIsChipFeatureInProgress)
            {
                // The base infotext is hidden only once the intro's delay has passed, or at once
                // with insta spins.
                if (_sprite_StopBaseInfotextRenderTimer.ActionsComplete() || _bInstaSpinsEnabled)
                {
                    if (bShouldRenderBaseGameInfotext)
                    {
                        bShouldRenderBaseGameInfotext = false;
                    }
                }
            }

            for (int ii = 0; ii < 5; ii++)
            {
                _sprites_ReelObscures[ii].Update();

                for (int jj = 1; jj <= 5; jj++)
                {
                    sprites_ChipLandParticles[ii][jj].Update();
                    sprites_ChipAmbientParticles[ii][jj].Update();
                    _sprites_ChipUpgradeAnimations[ii][jj].Update();
                    _sprites_ChipUpgradeParticles[ii][jj].Update();
                    sprites_ChipFlipAnimations[ii][jj].Update();
                    sprites_GoldChipHighlight[ii][jj].Update();
                }
            }

            for (int ii = 1; ii < 5; ii++)
            {
                _sprites_ChipInfotext[ii].Update();
            }

            // The board follows the shaker only once the hold-back timer has finished.
            if (sprite_PreventShakeUpdateTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                UpdateReelShake();
            }
        }

        private void ResetAllInfoText(float fTime)
        {
            for (int ii = 1; ii < 5; ii++)
            {
                // Clearing first drops any queued fade-in, so the fade-out always ends with every
                // text hidden.
                _sprites_ChipInfotext[ii].ClearActionsQueue();
                _sprites_ChipInfotext[ii].QueueFade(fTime, 1f, 0f, 0f);
            }
        }

        // This method kills actions queued up for sprites, resets variables, resets layers, etc. after the chip features have ended
        public void ResetPostBonusVariables()
        {
            int ii;
            int jj;
            float time = PhantomUtil.PhantomGetTimeMS();

            _iPreviousReelSet = iCurrentReelSet;
            iCurrentReelSet = 0;
            iChipFeaturePhase = 0;

            bIsChipFeatureInProgress = false;
            _sprite_ReelFrame_Bkg.SetColor(_color_BG_ReelFrame_Bkg);

            ResetAllInfoText(time);

            _sprite_Chip_Bkg.ClearActionsQueue();
            _sprite_Chip_Bkg.SetFadeLevel(0f);

            _sprite_Chip_Transition.ClearActionsQueue();
            _sprite_Chip_Transition.SetFadeLevel(0f);
            _sprite_Chip_Transition.StopAnimation();

            _sprite_BlackChipIntro.ClearActionsQueue();
            _sprite_BlackChipIntro.SetFadeLevel(0f);
            _sprite_BlackChipIntro.StopAnimation();

            _sprite_BlackChipReelFrame.ClearActionsQueue();
            _sprite_BlackChipReelFrame.SetFadeLevel(0f);
            _sprite_BlackChipReelFrame.StopAnimation();

            for (ii = 0; ii < 5; ii++)
            {
                // The feature reel set's symbols are copied back onto set 0 before the switch.
                // Chips on it are unlocked and made visible again.
                HydraStackedSlotReel reelNormal = _reelSets[_iPreviousReelSet].GetReel(ii) as HydraStackedSlotReel;
                HydraStackedSlotReel reelCurrent = _reelSets[iCurrentReelSet].GetReel(ii) as HydraStackedSlotReel;

                _sprites_ReelObscures[ii].ClearActionsQueue();
                _sprites_ReelObscures[ii].SetFadeLevel(0f);

                for (jj = 1; jj <= 5; jj++)
                {
                    HydraSlotReel subReelNormal = reelNormal.GetSubReel(jj - 1);
                    HydraSlotReel subReelCurrent = reelCurrent.GetSubReel(jj - 1);
                    HydraSymbol symbolNormal = subReelNormal.GetReelSymbol(1);

                    subReelCurrent.SetSymbolType(1, symbolNormal.GetIndex());

                    if (symbolNormal.GetIndex() >= 13 && symbolNormal.GetIndex() <= 16)
                    {
                        subReelNormal.SetReelLocked(false);
                        symbolNormal.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(time, 0f, 0f, 1f, 0f));

                        _sprites_ChipUpgradeAnimations[ii][jj].ClearActionsQueue();
                        _sprites_ChipUpgradeAnimations[ii][jj].SetFadeLevel(0f);
                        _sprites_ChipUpgradeAnimations[ii][jj].StopAnimation();

                        sprites_GoldChipHighlight[ii][jj].ClearActionsQueue();
                        sprites_GoldChipHighlight[ii][jj].SetFadeLevel(0f);
                    }
                }
            }

            // Set the proper reel visible
            SetAppropriateReelsetsActive();
        }

        // Activates and shows only the current reel set
        private void SetAppropriateReelsetsActive()
        {
            int ii = 0;
            _reelSets[ii].SetIsActive(iCurrentReelSet == ii);
            _reelSets[ii].SetIsVisible(iCurrentReelSet == ii);

            for (ii = 6; ii <= 9; ii++)
            {
                _reelSets[ii].SetIsActive(ii == iCurrentReelSet);
                _reelSets[ii].SetIsVisible(ii == iCurrentReelSet);
            }
        }

        // This method resets variables related to the spin on which we awarded the chip feature
        public void ResetSpinBasedVariables()
        {
            int ii;
            int jj;

            iChipRespinSoundTracker = 0;

            // Reset all logged data related to chip features
            for (ii = 0; ii < 5; ii++)
            {
                for (jj = 1; jj <= 5; jj++)
                {
                    // -1 marks a cell with no chip. The upgrade and flip code only act on values
                    // 13-16.
                    iChipsOnReels[GetSubReelIDFromPosition(ii, jj - 1)] = -1;
                    iUpgradedChips[GetSubReelIDFromPosition(ii, jj - 1)] = -1;

                    if (bShouldRenderChipsAndValues)
                    {
                        sprites_ChipFlipAnimations[ii][jj].ClearActionsQueue();
                        sprites_ChipFlipAnimations[ii][jj].SetFadeLevel(0f);
                        sprites_ChipFlipAnimations[ii][jj].StopAnimation();

                        sprites_ChipLandParticles[ii][jj].ClearActionsQueue();
                        sprites_ChipLandParticles[ii][jj].KillParticles();

                        sprites_ChipAmbientParticles[ii][jj].ClearActionsQueue();
                        sprites_ChipAmbientParticles[ii][jj].KillParticles();

                        _sprites_ChipUpgradeParticles[ii][jj].ClearActionsQueue();
                        _sprites_ChipUpgradeParticles[ii][jj].KillParticles();
                    }
                }
            }
        }

        public void RenderReelPlateLayer()
        {
            _sprite_Chip_Bkg.Draw();
        }

        public void RenderPreSymbolLayer()
        {
            for (int ii = 0; ii < 5; ii++)
            {
                for (int jj = 1; jj <= 5; jj++)
                {
                    sprites_GoldChipHighlight[ii][jj].Draw();
                }
            }

            for (int ii = 1; ii < 5; ii++)
            {
                _sprites_ChipInfotext[ii].Draw();
            }
        }

        public void RenderSymbolOverlayLayer()
        {
            int ii;
            int jj;

            // Outside phase 3, chip particles are drawn under the reel obscures. During the
            // upgrade they are drawn above them (see below), so upgrading chips stay bright.
            if (iChipFeaturePhase != 3 && bShouldRenderChipsAndValues)
            {
                for (ii = 0; ii < 5; ii++)
                {
                    for (jj = 1; jj <= 5; jj++)
                    {
                        sprites_ChipAmbientParticles[ii][jj].Draw();
                    }
                }

                for (ii = 0; ii < 5; ii++)
                {
                    for (jj = 1; jj <= 5; jj++)
                    {
                        _sprites_ChipUpgradeParticles[ii][jj].Draw();
                    }
                }
            }

            for (ii = 0; ii < 5; ii++)
            {
                for (jj = 1; jj <= 5; jj++)
                {
                    _sprites_ChipUpgradeAnimations[ii][jj].Draw();
                }
            }

            if (bShouldRenderChipsAndValues)
            {
                for (ii = 0; ii < 5; ii++)
                {
                    for (jj = 1; jj <= 5; jj++)
                    {
                        sprites_ChipFlipAnimations[ii][jj].Draw();
                    }
                }
            }

            for (ii = 0; ii < 5; ii++)
            {
                _sprites_ReelObscures[ii].Draw();
            }

            if (iChipFeaturePhase == 3 && bShouldRenderChipsAndValues)
            {
                for (ii = 0; ii < 5; ii++)
                {
                    for (jj = 1; jj <= 5; jj++)
                    {
                        sprites_ChipAmbientParticles[ii][jj].Draw();
                    }
                }

                for (ii = 0; ii < 5; ii++)
                {
                    for (jj = 1; jj <= 5; jj++)
                    {
                        _sprites_ChipUpgradeParticles[ii][jj].Draw();
                    }
                }
            }

            if (bShouldRenderChipsAndValues)
            {
                for (ii = 0; ii < 5; ii++)
                {
                    for (jj = 1; jj <= 5; jj++)
                    {
                        sprites_ChipLandParticles[ii][jj].Draw();
                    }
                }
            }

            _sprite_BlackChipReelFrame.Draw();
            // The wheel reel set is clipped to its frame rectangle, and the clip is removed
            // straight after rendering.
            DrawUtils.AddClipRect(_rect_BlackChipReelClipRect);
            _reelSets[10].Render();
            DrawUtils.RemoveLastClipRectAdded();
            _sprite_BlackChipIntro.Draw();

            // While a black chip prize is revealed, its flip sprite is drawn again after the wheel
            // so it appears above the wheel as it returns.
            if (_iBlackChipState == 3 && _iCurrentBlackChipReelID != -1 && _iCurrentBlackChipRowID != -1)
            {
                sprites_ChipFlipAnimations[_iCurrentBlackChipReelID][_iCurrentBlackChipRowID].Draw();
            }
        }

        public void RenderGameOverlay()
        {
            _sprite_Chip_Transition.Draw();
        }

        public delegate void DelegateCheckPayoutStatus();
        public delegate void DelegateResetSymbolsAndAnimations();
        public delegate void DelegateInstaSpinReels(bool bBroadcastSpinStarted);
    }
}
