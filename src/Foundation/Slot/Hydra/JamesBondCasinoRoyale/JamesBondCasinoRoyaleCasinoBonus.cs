/*
 * Runs a casino card pick'em bonus that plays over several hands, as a state machine advanced once
 * per call to UpdateBonusStates. The constructor builds five pick buttons, their card backs, the
 * pick'em media controller, the pick'em bonus and the intro, background and black fade sprites. A
 * caller adds hands with AddToTheTotalNumberOfHands, then calls InitBonus, then drives
 * UpdateBonusStates, UpdateGraphics and RenderGameOverlayLayer each frame until IsFeatureComplete
 * returns true. Pick logic comes from the shared pick'em objects, and the reel-set actions object
 * decides when each hand is done and supplies the total win. Each state waits on the dummy timer
 * sprite unless insta spins are enabled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class JamesBondCasinoRoyaleCasinoBonus
    {
        /// <summary>
        /// State codes for _iState; the numeric values are not the run order, which is INIT,
        /// TRANSITION_IN, INIT_REELSET_BONUS, DO_PICKEM, HAVE_COMPLETED_ALL_HANDS, then
        /// PUASE_BEFORE_NEXT_HAND back to DO_PICKEM or TRANSITION_OUT, END and FINISH.
        /// </summary>
        const int _STATE_INIT = 0;
        const int _STATE_TRANSITION_IN = 1;
        const int _STATE_DO_PICKEM = 2;
        const int _STATE_PUASE_BEFORE_NEXT_HAND = 3;
        const int _STATE_HAVE_COMPLETED_ALL_HANDS = 4;
        const int _STATE_TRANSITION_OUT = 5;
        const int _STATE_END = 6;
        const int _STATE_FINISH = 7;
        const int _STATE_INIT_REELSET_BONUS = 8;
        int _iState = _STATE_INIT;

        JamesBondCasinoRoyaleAssetMap _assetMap_Game;
        HydraBaseAssetMap _assetMap_HydraBase;
        JamesBondCasinoRoyaleMathModel _mathModel;
        JamesBondCasinoRoyaleCasinoBonusReelSetActions _casinoBonusReelsetActions;
        JamesBondCasinoRoyaleDoubleOSevenBonus _doubleOSevenBonus;

        /// <summary>
        /// Set true only in the FINISH state and cleared by InitBonus.
        /// </summary>
        bool _bIsFeatureComplete;

        /// <summary>
        /// Grows through AddToTheTotalNumberOfHands and drops to zero only in ResetBonus, so each
        /// bonus needs its hands added again.
        /// </summary>
        int _iTotalNumberOfHands;

        /// <summary>
        /// Counts finished hands; it is raised when the pick'em reports finished, so it ends equal
        /// to _iTotalNumberOfHands.
        /// </summary>
        int _iCurrentHand;

        long _lBetPerLine;

        bool _bInstaSpinsEnabled;

        public bool bShouldBeCheating;

        HydraPickemBonus _pickemBonus_CardPickem;

        HydraPhantomButton[] _buttons_PickemButtons = new HydraPhantomButton[5];
        HydraPhantomButtonPalette _buttonPalette = new HydraPhantomButtonPalette();

        public JamesBondCasinoRoyaleCardPickemMediaController pickemMediaController;

        PhantomSprite _sprite_StateDummyTimer;
        PhantomSprite _sprite_SFXDummy;
        PhantomSprite[] _sprites_CardBacks;
        PhantomSprite _sprite_TransitionIn;
        PhantomSprite _sprite_Background;
        PhantomSprite _sprite_BlackSquare_TransOut;
        /// <summary>
        /// While true, the pause-before-next-hand state holds and keeps bShouldBeCheating raised.
        /// </summary>
        public bool bIsCheatingBonus;

        /// <summary>
        /// Three entries each, set to false and 1 by InitArrays and ResetBonus; the getters hand
        /// out these same arrays, so writes through them land here.
        /// </summary>
        bool[] _bIsUnlockedReelSet;
        int[] _iMultipliersOnEachReelSet;
        /// <summary>
        /// Filled in the END state from the reel-set actions; GetBonusWinAmount and
        /// GetTotalWinAmount both return it.
        /// </summary>
        long _lTotalBonusPayoutAmount;

        PhantomRect[] _rects_PickemButtons;
        /// <summary>
        /// Coordinate indices passed to Coords.GetRect, one per pick button in button order.
        /// </summary>
        int[] _pickemButtonRectCOORDS = new int[] { 79, 80, 81, 82, 83 };

        public JamesBondCasinoRoyaleCasinoBonus(JamesBondCasinoRoyaleAssetMap assetMap,
                                                HydraBaseAssetMap assetMap_HydraBase,
                                                JamesBondCasinoRoyaleMathModel mathModel,
                                                JamesBondCasinoRoyaleCasinoBonusReelSetActions casinoBonusReelsetActions,
                                                bool bInstaSpinsEnabled)
        {
            _assetMap_Game = assetMap;
            _assetMap_HydraBase = assetMap_HydraBase;
            _mathModel = mathModel;
            _casinoBonusReelsetActions = casinoBonusReelsetActions;
            _bInstaSpinsEnabled = bInstaSpinsEnabled;

            // _mathModel and _casinoBonusReelsetActions must be assigned before InitPickem, which
            // passes them to the media controller.
            InitPickem();
            InitArrays();
            InitGraphics();
        }

        void InitArrays()
        {
            _buttons_PickemButtons = new HydraPhantomButton[5];

            _bIsUnlockedReelSet = new bool[3];
            _iMultipliersOnEachReelSet = new int[3];
            for (int i = 0; i < 3; ++i)
            {
                _bIsUnlockedReelSet[i] = false;
                _iMultipliersOnEachReelSet[i] = 1;
            }
        }

        void InitGraphics()
        {
            _sprite_StateDummyTimer = new PhantomSprite();
            _sprite_SFXDummy = new PhantomSprite();

            // Three reel-frame animations go into layers 14, 15 and 16 of the intro composition,
            // so they play inside the transition-in sprite built from it.
            PhantomSprite[] aSprite = new PhantomSprite[3];
            for (int i = 0; i < 3; ++i)
            {
                aSprite[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_ReelFrames[i], _assetMap_Game.rect_CenterScreen.Center(), 1f);
            }

            _assetMap_Game.aeComp_CB_Trans_Intro_AECompData.ReplaceLayerWithPhantomSprite(14, aSprite[0]);
            _assetMap_Game.aeComp_CB_Trans_Intro_AECompData.ReplaceLayerWithPhantomSprite(15, aSprite[1]);
            _assetMap_Game.aeComp_CB_Trans_Intro_AECompData.ReplaceLayerWithPhantomSprite(16, aSprite[2]);
            _sprite_TransitionIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_CB_Trans_Intro_AECompData, _assetMap_Game.rect_CenterScreen.Center());

            _sprite_Background = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_CasinoBonusBKG, _assetMap_Game.rect_CenterScreen.Center());
            _sprite_Background.SetScale(2.01f);

            _sprite_BlackSquare_TransOut = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_coloredBox, _assetMap_Game.rect_CenterScreen.Center());
            _sprite_BlackSquare_TransOut.SetDesiredDimensions(1.0f, 1.0f);
        }

        /// <summary>
        /// Must come after the hands are added, because the media controller receives the current
        /// _iTotalNumberOfHands here.
        /// </summary>
        public void InitBonus(long lBetPerLine, List<int> iCheatedPrizeTypesForCasinoPickemThatDidntGetPicked, JamesBondCasinoRoyaleDoubleOSevenBonus doubleOSevenBonus)
        {
            _lBetPerLine = lBetPerLine;
            pickemMediaController.iCheatedPrizeTypesForCasinoPickemThatDidntGetPicked = iCheatedPrizeTypesForCasinoPickemThatDidntGetPicked;
            pickemMediaController.iTotalNumberOfHands = _iTotalNumberOfHands;
            _doubleOSevenBonus = doubleOSevenBonus;

            _bIsFeatureComplete = false;

            // With zero or fewer hands the bonus goes straight to END, so the next update resets
            // and reads the win with no transitions or music.
            if (_iTotalNumberOfHands > 0)
            {
                _iState = _STATE_INIT;

                _sprite_SFXDummy.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 500, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC, true);
            }
            else
            {
                _iState = _STATE_END;//end because theres no pickem bonus to do
            }

        }

        /// <summary>
        /// Each block checks that the state timer's queued actions are done, or that insta spins
        /// skip the wait, and returns after acting, so at most one state change happens per call.
        /// </summary>
        public void UpdateBonusStates()
        {
            float fStateTime = PhantomUtil.PhantomGetTimeMS();

            // The reel-set actions are updated on every call, whatever the state and whether or
            // not the timer is done.
            _casinoBonusReelsetActions.UpdateBonus();

            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_INIT)
                {
                    _iState = _STATE_TRANSITION_IN;
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_TRANSITION_IN)
                {
                    // Example from time T: the intro fades in at T+1200 over 250 ms, the hand
                    // counter appears at T+2500 and fades at T+6000, and card sounds start at
                    // T+2500.
                    fStateTime += 1200;

                    _sprite_TransitionIn.SetCurrentTile(0);
                    _sprite_TransitionIn.QueueFade(fStateTime, 0, 1, 250);
                    _sprite_TransitionIn.QueueStartAnimation(fStateTime);

                    // Shows the hands left; with 3 hands and _iCurrentHand 0 it shows 3, and the
                    // flag is true only when _iCurrentHand is the last index.
                    pickemMediaController.FadeInAndPlayHandCounter(fStateTime + 1300, _iTotalNumberOfHands - _iCurrentHand, _iCurrentHand == _iTotalNumberOfHands - 1);
                    pickemMediaController.FadeOutHandCounter(fStateTime + 4800, 250);

                    PlayInitialShuffleSFX(fStateTime);

                    float fDuration = _sprite_TransitionIn.GetAEComp().GetAnimationDuration();
                    fStateTime += fDuration;
                    _sprite_Background.QueueFade(fStateTime, 0, 1, 10);

                    // The zero-length wait starts when the intro animation ends, so
                    // INIT_REELSET_BONUS only runs after the intro has played.
                    _sprite_StateDummyTimer.QueueDummyAction(fStateTime, 0);
                    _iState = _STATE_INIT_REELSET_BONUS;
                    return;
                }
            }

            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_INIT_REELSET_BONUS)
                {
                    // fStateTime is the current time in this block, so the card backs appear and
                    // the intro hides at once with zero-length fades.
                    for (int i = 0; i < 5; ++i)
                    {
                        _sprites_CardBacks[i].QueueFade(fStateTime, 0, 1, 0);
                    }
                    _sprite_TransitionIn.QueueFade(fStateTime, 1, 0, 0);

                    _doubleOSevenBonus.ClearLingeringGraphicsBeforeAnotherSpin(true, true);

                    // Reached once per bonus; later hands go from the pause state straight back to
                    // DO_PICKEM, so the reel-set actions are started only here.
                    _casinoBonusReelsetActions.InitBonus(_lBetPerLine);
                    _casinoBonusReelsetActions.bIsLastHand = _iCurrentHand == _iTotalNumberOfHands - 1;
                    _iState = _STATE_DO_PICKEM;
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_DO_PICKEM)
                {
                    // The pick'em runs only in this state; once finished it counts the hand,
                    // resets for reuse and moves on, a step taken after every hand, not only the
                    // last.
                    _pickemBonus_CardPickem.UpdateBonus();

                    if (_pickemBonus_CardPickem.IsFinished())
                    {
                        _iCurrentHand++;

                        pickemMediaController.SetNumberOfHands(_iCurrentHand);

                        _pickemBonus_CardPickem.ResetState();
                        _iState = _STATE_HAVE_COMPLETED_ALL_HANDS;
                    }
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_HAVE_COMPLETED_ALL_HANDS)
                {
                    // Waits for the reel-set actions to flag the hand done, then clears that flag
                    // so the next hand starts unflagged.
                    if (_casinoBonusReelsetActions.bIsThisHandDone)
                    {
                        // Checked against the live total, so hands added during the bonus extend
                        // the loop.
                        if (_iCurrentHand == _iTotalNumberOfHands)
                        {
                            _casinoBonusReelsetActions.bIsThisHandDone = false;
                            _iState = _STATE_TRANSITION_OUT;
                        }
                        else
                        {
                            _casinoBonusReelsetActions.bIsThisHandDone = false;
                            pickemMediaController.ResetPickemForNextHand();
                            // Example: with 3 hands, after the second finishes _iCurrentHand is 2,
                            // so the next hand is marked last.
                            _casinoBonusReelsetActions.bIsLastHand = _iCurrentHand == _iTotalNumberOfHands - 1;
                            // A 6000 ms wait that the pause state must sit out before the next
                            // hand.
                            _sprite_StateDummyTimer.QueueDummyAction(fStateTime, 3500 + 2500);
                            _iState = _STATE_PUASE_BEFORE_NEXT_HAND;
                        }
                    }
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_PUASE_BEFORE_NEXT_HAND)
                {
                    // Holds here, with bShouldBeCheating raised, for as long as bIsCheatingBonus
                    // stays true.
                    bShouldBeCheating = true;
                    if (!bIsCheatingBonus)
                    {
                        bShouldBeCheating = false;
                        //wait until next hand begins to go back to _STATE_DO_PICKEM
                        _iState = _STATE_DO_PICKEM;
                    }
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_TRANSITION_OUT)
                {
                    // The 600 ms wait outlasts the 500 ms fade to black, so END starts on a fully
                    // black screen while the music keeps fading over 4000 ms.
                    _sprite_BlackSquare_TransOut.QueueFade(fStateTime, 0, 1, 500);
                    _sprite_SFXDummy.QueueFadeOutSound(fStateTime, 4000, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC, false);
                    _sprite_StateDummyTimer.QueueDummyAction(fStateTime, 600);
                    _iState = _STATE_END;
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_END)
                {
                    // Fades from the current level to zero, which also works when END is reached
                    // without the fade to black.
                    _sprite_BlackSquare_TransOut.QueueFade(fStateTime, _sprite_BlackSquare_TransOut.GetFadeLevel(), 0, 500);

                    // ResetBonus leaves the reel-set actions alone, so the win is still there to
                    // read right after it.
                    ResetBonus();
                    _lTotalBonusPayoutAmount = _casinoBonusReelsetActions.GetTotalWinAmountAndResetBonus();

                    _iState = _STATE_FINISH;
                    return;
                }
            }
            if (_sprite_StateDummyTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
                if (_iState == _STATE_FINISH)
                {
                    // There is no return and the state stays FINISH, so the flag stays true until
                    // the next InitBonus sets the state again.
                    _bIsFeatureComplete = true;
                }
            }


        }
        public bool IsFeatureComplete()
        {
            return _bIsFeatureComplete;
        }

        /// <summary>
        /// Clears hand counts, pick'em and media graphics, hides the intro and background, and
        /// restores the reel-set arrays to false and 1 for the next bonus.
        /// </summary>
        void ResetBonus()
        {
            _iTotalNumberOfHands = 0;
            _iCurrentHand = 0;
            pickemMediaController.SetNumberOfHands(_iCurrentHand);
            pickemMediaController.ResetGFX();
            pickemMediaController.ResetVisualGraphicsAtEndOfAllHands();
            _pickemBonus_CardPickem.ResetState();

            _sprite_TransitionIn.ClearActionsQueue();
            _sprite_TransitionIn.SetFadeLevel(0);

            _sprite_Background.ClearActionsQueue();
            _sprite_Background.SetFadeLevel(0);

            for (int i = 0; i < 3; i++)
            {
                _bIsUnlockedReelSet[i] = false;
                _iMultipliersOnEachReelSet[i] = 1;
            }
        }

        public long GetBonusWinAmount()
        {
            return _lTotalBonusPayoutAmount;
        }


        /// <summary>
        /// Advances the queued fades, sounds and waits of this class's own sprites; the pick'em is
        /// updated in RenderGameOverlayLayer instead.
        /// </summary>
        public void UpdateGraphics()
        {
            _sprite_StateDummyTimer.Update();
            _sprite_SFXDummy.Update();
            _sprite_TransitionIn.Update();
            _sprite_Background.Update();
            _sprite_BlackSquare_TransOut.Update();
        }

        /// <summary>
        /// Drawn back to front: background, then the pick'em cards, then the intro, with the black
        /// square last so it covers everything.
        /// </summary>
        public void RenderGameOverlayLayer()
        {
            _sprite_Background.Draw();
            if (_pickemBonus_CardPickem != null)
            {
                _pickemBonus_CardPickem.Update();//we need this here don't move it otherwise the sprites will always be a frame behind
                _pickemBonus_CardPickem.Draw();
            }

            _sprite_TransitionIn.Draw();
            _sprite_BlackSquare_TransOut.Draw();
        }

        /// <summary>
        /// All five buttons share one palette, passed to both the media controller and the pick'em
        /// bonus, and each button's event ID is its index 0 to 4.
        /// </summary>
        void InitPickem()
        {
            _rects_PickemButtons = new PhantomRect[5];
            _sprites_CardBacks = new PhantomSprite[5];
            for (int i = 0; i < 5; ++i)
            {
                _rects_PickemButtons[i] = _assetMap_Game.Coords.GetRect(_pickemButtonRectCOORDS[i]);
                _buttons_PickemButtons[i] = new HydraPhantomButton(_rects_PickemButtons[i], _rects_PickemButtons[i].Center());
                _buttons_PickemButtons[i].SetEventID(i);
                _buttonPalette.AddButton(_buttons_PickemButtons[i]);
            }
            for (int i = 0; i < _sprites_CardBacks.Length; ++i)
                _sprites_CardBacks[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_CasinoBonusCardBack, _rects_PickemButtons[i].Center());

            pickemMediaController = new JamesBondCasinoRoyaleCardPickemMediaController(_assetMap_Game,
                                                                                       _mathModel,
                                                                                       _casinoBonusReelsetActions,
                                                                                       _buttonPalette,
                                                                                       _sprites_CardBacks,
                                                                                       _bInstaSpinsEnabled);

            _pickemBonus_CardPickem = new HydraPickemBonus(pickemMediaController, _buttonPalette, _bInstaSpinsEnabled, _bInstaSpinsEnabled);
        }

        public long GetTotalWinAmount()
        {
            return _lTotalBonusPayoutAmount;
        }

        public bool[] GetIsUnlockedReelSets()
        {
            return _bIsUnlockedReelSet;
        }

        public int[] GetMultipliersOnEachReelSet()
        {
            return _iMultipliersOnEachReelSet;
        }

        public void AddToTheTotalNumberOfHands(int iNumberOfHandsToAdd)
        {
            _iTotalNumberOfHands += iNumberOfHandsToAdd;
        }

        public int GetCurrentTotalNumberOfHands()
        {
            return _iTotalNumberOfHands;
        }

        /// <summary>
        /// Four card-enter sounds 300 ms apart from fTime+1300, then the combine sound at +2600 and
        /// the shuffle at +3600; with the caller's fTime of T+1200 the first sound falls at T+2500,
        /// along with the hand counter.
        /// </summary>
        void PlayInitialShuffleSFX(float fTime)
        {
            _sprite_SFXDummy.QueuePlaySound(fTime + 1300, _assetMap_Game.sample_FS_CARD_ENTERS_1, false);
            _sprite_SFXDummy.QueuePlaySound(fTime + 1600, _assetMap_Game.sample_FS_CARD_ENTERS_1, false);
            _sprite_SFXDummy.QueuePlaySound(fTime + 1900, _assetMap_Game.sample_FS_CARD_ENTERS_1, false);
            _sprite_SFXDummy.QueuePlaySound(fTime + 2200, _assetMap_Game.sample_FS_CARD_ENTERS_1, false);
            _sprite_SFXDummy.QueuePlaySound(fTime + 2600, _assetMap_Game.sample_FS_5CardsCombineAndTurnOver, false);
            pickemMediaController.PlayShuffleCardSFX(fTime + 3600, true);
        }
    }
}
