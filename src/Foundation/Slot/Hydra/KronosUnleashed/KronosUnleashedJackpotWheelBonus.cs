/*
 * Runs a two-wheel jackpot bonus inside a stacked-reel respin game. InitBonus records the bet and
 * the jackpot powerup positions, labels the wheels and starts the transition in. After that,
 * UpdateBonus advances an integer state machine each frame: spin both wheels, read each landed
 * prize in OnBounceFinished, show the tally, and repeat once per powerup before transitioning out.
 * Most waits are delays queued on an empty timer sprite and polled through ActionsComplete, and
 * UpdateGameObjects must run so those queues advance. The caller polls HasFeatureEnded and then
 * reads GetTotalFeatureWinAmount; SetRespinOverlayPointerSprites must be called before the
 * transition out, which writes each spin's win onto its powerup cell.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    /// <summary>
    /// In IL2CPP builds this class skips divide-by-zero, null and array-bounds checks, so a failed
    /// symbol cast or an out-of-range reel index here does not raise the usual managed exception.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class KronosUnleashedJackpotWheelBonus
    {
        //==============================================================================
        // Private Variables
        //==============================================================================
        private KronosUnleashedAssetMap _assetMap_Game;
        /// <summary>
        /// Supplies only the shared coloured-box texture used for the reel frame backs.
        /// </summary>
        private HydraBaseAssetMap _assetMap_HydraBase;
        private KronosUnleashedMathModel _mathModel;

        /// <summary>
        /// The respin reelset that the jackpot wheels replace on screen; it is supplied per bonus
        /// by InitBonus, not by the constructor.
        /// </summary>
        private HydraStackedReelsReelSet _reelset_Respin;
        /// <summary>
        /// Two wheels of which seven rows are visible; every per-wheel array below has length 2 and
        /// is indexed by reel ID.
        /// </summary>
        private HydraReelSet _reelset_Jackpot;
        /// <summary>
        /// One entry per jackpot spin, in spin order; entry i later receives the win of spin i.
        /// </summary>
        private List<SlotSymbolPosition> _ssp_JackpotPowerups;
        /// <summary>
        /// Symbol that landed in row 3 of each wheel on the current spin, written by
        /// OnBounceFinished.
        /// </summary>
        private KronosUnleashedRespinHydraSymbol[] _symbols_Winning;
        private PhantomPoint _point_CenterScreen;

        private PhantomSprite _sprite_JackpotText;
        private PhantomSprite _sprite_Trans_to_Jackpot;
        private PhantomSprite _sprite_Jackpot_Layout;
        private PhantomSprite _sprite_Jackpot_ReelFire;
        private PhantomSprite _sprite_Jackpot_ReelExplode;
        private PhantomSprite _sprite_Jackpot_TallyAE;
        private PhantomSprite _sprite_Jackpot_TallyFont;
        /// <summary>
        /// Counter board and its font show the spins still to come and are only faded in when at
        /// least one spin follows the first.
        /// </summary>
        private PhantomSprite _sprite_JackpotWheel_Counter;
        private PhantomSprite _sprite_CounterFont;
        /// <summary>
        /// Has no art; it only holds queued dummy actions that act as delays gating UpdateBonus and
        /// HasFeatureEnded.
        /// </summary>
        private PhantomSprite _sprite_BonusTimer;
        /// <summary>
        /// Has no art; it only carries queued sound play, stop and fade actions.
        /// </summary>
        private PhantomSprite _sprite_Sounds;
        private PhantomSprite[] _sprites_Reelframe_Backs;
        private PhantomSprite[] _sprites_GoldFontWinAmounts;

        /// <summary>
        /// These jagged arrays belong to the respin overlay and are indexed [reel][row] by the
        /// powerup positions; this class only repositions and fades them.
        /// </summary>
        private PhantomSprite[][] _sprites_PowerUpSelect;
        private PhantomSprite[][] _sprites_JackpotBlank;
        private PhantomSprite[][] _sprites_JackpotGoldFont;

        /// <summary>
        /// Zero-based index of the spin in progress, also the slot in _lSpinWinAmounts that
        /// ShowTally writes.
        /// </summary>
        private int _iCurrentJackpotSpin;
        /// <summary>
        /// Starts at powerup count minus one and drops after each tally; the bonus ends once it
        /// goes below zero.
        /// </summary>
        private int _iNumSpinsRemaining;
        private int[] _iSymbolIndecies;
        private long _lTotalBet;
        private long _lBetPerLine;
        /// <summary>
        /// Per-spin totals, sized to the powerup count in InitBonus; slots of spins not yet tallied
        /// stay 0.
        /// </summary>
        private long[] _lSpinWinAmounts;
        /// <summary>
        /// Prize of each wheel for the current spin: table value times total bet.
        /// </summary>
        private long[] _lReelWinAmounts;
        private bool _bShowAsCash;
        private bool _bGaffReels;
        /// <summary>
        /// Alternates so that each SPIN_REELS state after the first spin passes once to reset
        /// graphics and once to spin.
        /// </summary>
        private bool _bHasResetGraphicsForNewSpin;
        private bool _bInstaSpinsEnabled;

        /// <summary>
        /// -1 means idle: before InitBonus and after HasFeatureEnded has reported the end.
        /// </summary>
        private int _iState;
        private const int _STATE_TRANS_IN = 0;
        private const int _STATE_GAFF_REELS = 1;
        private const int _STATE_SPIN_REELS = 2;
        private const int _STATE_REELS_SPINNING = 3;
        private const int _STATE_REELS_DONE_SPINNING = 4;
        /// <summary>
        /// REELS_SPINNING has no branch in UpdateBonus; it is left only when OnBounceFinished or
        /// InstaSpinReels sets REELS_DONE_SPINNING.
        /// </summary>
        private const int _STATE_SHOW_TALLY = 5;
        private const int _STATE_TRANS_OUT = 6;
        private const int _STATE_TRANS_OUT_COMPLETE = 7;




        //==============================================================================
        // Public Functions
        //==============================================================================
        public bool bRenderRespinOverlays;


        // constructor
        public KronosUnleashedJackpotWheelBonus(KronosUnleashedAssetMap assetMap_Game,
                                                HydraBaseAssetMap assetMap_HydraBase,
                                                KronosUnleashedMathModel mathModel,
                                                HydraReelSet reelset_Jackpot,
                                                bool bInstaSpinsEnabledIn)
        {
            // The asset maps must be stored before InitVariables and InitPhantomSprites, which
            // read coordinates, textures and fonts from them.
            _assetMap_Game = assetMap_Game;
            _assetMap_HydraBase = assetMap_HydraBase;
            _mathModel = mathModel;
            _reelset_Jackpot = reelset_Jackpot;
            bRenderRespinOverlays = true;

            InitVariables();
            InitPhantomSprites();

            // Stored after sprite creation; nothing in the two init calls reads it.
            _bInstaSpinsEnabled = bInstaSpinsEnabledIn;
        }

        // inits
        private void InitVariables()
        {
            // Idle until InitBonus sets TRANS_IN, so UpdateBonus matches no branch before then.
            _iState = -1;
            // Read by InitPhantomSprites as the anchor for the full-screen effects, so this must
            // run first.
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_CENTER);

            _symbols_Winning = new KronosUnleashedRespinHydraSymbol[2];
            _iSymbolIndecies = new int[2];
            _lReelWinAmounts = new long[2];
        }
        private void InitPhantomSprites()
        {
            PhantomSprite sprite_Replacement;

            // A particle sprite replaces a layer of the title composition, and the layers are set
            // to animate together so the particle plays with the title.
            sprite_Replacement = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Respin_PU_Text_Jackpot, new PhantomPoint(),
                                                                            1.0f, true, true);
            _sprite_JackpotText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Respin_PU_Text_Jackpot_AECompData,
                                                                                   _point_CenterScreen, 0.0f);
            _sprite_JackpotText.GetAEComp().ReplaceLayerWithPhantomSprite((int)KronosUnleashedJackpotIncreaseAECompData.LAYER_HANDLES.IWM_JACKPOT_TEXT_AE_PARTICLE,
                                                                          sprite_Replacement, false);
            _sprite_JackpotText.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_Trans_to_Jackpot = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Trans_to_Jackpot, _point_CenterScreen, 1.0f, true, true);

            _sprite_Jackpot_Layout = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Jackpot_Layout_AECompData, _point_CenterScreen, 0.0f);
            _sprite_Jackpot_ReelFire = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Jackpot_ReelFire, _point_CenterScreen, 1.0f, true, true);
            _sprite_Jackpot_ReelExplode = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Jackpot_ReelExplode, _point_CenterScreen, 1.0f, true, true);
            
            // Same layer-replacement pattern for the tally composition, with a looping particle
            // inside it.
            sprite_Replacement = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_TallyLoop, new PhantomPoint(), 1.0f, true, true);
            _sprite_Jackpot_TallyAE = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Jackpot_Tally_AECompData, _point_CenterScreen, 0.0f);
            _sprite_Jackpot_TallyAE.GetAEComp().ReplaceLayerWithPhantomSprite((int)KronosUnleashedJackpotTallyAECompData.LAYER_HANDLES.IWM_JACKPOT_TALLY_PARTICLE,
                                                                              sprite_Replacement, false);
            _sprite_Jackpot_TallyAE.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            // Holding the last frame keeps the tally visible until ResetGraphicsForNewSpin or
            // TransOutGraphics fades and stops it.
            _sprite_Jackpot_TallyAE.ShouldMoviePauseOnLastFrame = true;

            // Font sprites are centred in their coordinate rect and given its width; they start
            // with no text.
            PhantomRect rect_Desired = _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_GOLD_TOTAL_TALLY_FONT);
            _sprite_Jackpot_TallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_Gold_Font, rect_Desired.Center(),
                                                                              0.0f, string.Empty, rect_Desired.w);

            rect_Desired = _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_COUNTER_BOARD);
            _sprite_JackpotWheel_Counter = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_JackpotWheel_Counter, rect_Desired.Center(), 0.0f);

            rect_Desired = _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_COUNTER_FONT);
            _sprite_CounterFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_White_Jackpot_Tally, rect_Desired.Center(),
                                                                        0.0f, string.Empty, rect_Desired.w);

            _sprite_BonusTimer = new PhantomSprite();
            _sprite_Sounds = new PhantomSprite();

            // One coloured box per wheel, stretched to that wheel's rect and drawn behind the
            // symbols by RenderPreSymbolLayer.
            _sprites_Reelframe_Backs = new PhantomSprite[2];
            for(int i = 0; i < _sprites_Reelframe_Backs.Length; ++i)
            {
                rect_Desired = GetJackpotWheelReelRect(i);
                _sprites_Reelframe_Backs[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HydraBase.pTexture_coloredBox, rect_Desired.Center(), 0.0f);
                _sprites_Reelframe_Backs[i].SetDesiredDimensions(rect_Desired.w, rect_Desired.h);
            }

            _sprites_GoldFontWinAmounts = new PhantomSprite[2];
            for(int i = 0; i < _sprites_GoldFontWinAmounts.Length; ++i)
            {
                rect_Desired = GetJackpotWheelFontRect(i);
                _sprites_GoldFontWinAmounts[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_Gold_Font, rect_Desired.Center(),
                                                                                       0.0f, string.Empty, rect_Desired.w);
            }
        }
        /// <summary>
        /// Starts a bonus run. The list must have at least one entry, because each entry yields one
        /// spin; with three entries the counter starts at 2 and spins 0, 1 and 2 run before the
        /// transition out.
        /// </summary>
        public void InitBonus(HydraStackedReelsReelSet reelset, List<SlotSymbolPosition> ssp_JackpotPowerups,
                              long lTotalBet, long lBetPerLine, bool bShowAsCash)
        {
            _reelset_Respin = reelset;
            _iCurrentJackpotSpin = 0;
            _iNumSpinsRemaining = ssp_JackpotPowerups.Count - 1;
            _ssp_JackpotPowerups = ssp_JackpotPowerups;

            // A fresh array per run, so GetTotalFeatureWinAmount never counts an earlier bonus.
            _lSpinWinAmounts = new long[_ssp_JackpotPowerups.Count];
            _lTotalBet = lTotalBet;
            _lBetPerLine = lBetPerLine;
            _bShowAsCash = bShowAsCash;

            // Bet and display settings are set before this point because SetupJackpotReelset
            // formats credit labels from them.
            _iState = _STATE_TRANS_IN;
            // Starting true lets the first SPIN_REELS pass spin at once instead of resetting
            // graphics that were never shown.
            _bHasResetGraphicsForNewSpin = true;

            // Labels and randomizes the wheels before the transition reveals them.
            SetupJackpotReelset();

            // Runs last because TransInGraphics, which can be called immediately when insta spins
            // are on, reads _reelset_Respin and _iNumSpinsRemaining.
            TransIntoJackpot();
        }
        /// <summary>
        /// Plays the title composition, then the lightning transition, then swaps the reelsets 450
        /// ms after the title ends. Offsets add up in fCurrStateTime: a 2000 ms title puts the
        /// transition at start plus 2000 and the end of the bonus-timer wait at start plus 2450.
        /// </summary>
        private void TransIntoJackpot()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            float fCurrStateTime = 0.0f;

            //Title screen ^
            _sprite_JackpotText.QueueFade(fStartTime, 0.0f, 1.0f, 0.0f);
            _sprite_JackpotText.QueueStartAnimation(fStartTime);
            _sprite_Sounds.QueuePlaySound(fStartTime, _assetMap_Game.sample_POWERUP_TITLE);
            // The title length sets when the fade-out and the transition start, so the title can
            // be changed without editing the delays.
            fCurrStateTime += _sprite_JackpotText.GetAEComp().GetAnimationDuration();

            _sprite_JackpotText.QueueFade((fStartTime + fCurrStateTime), 1.0f, 0.0f, 0.0f);

            //Reelstop & fade out respin overlays
            _sprite_Trans_to_Jackpot.QueueStartAnimation((fStartTime + fCurrStateTime));
            _sprite_Sounds.QueuePlaySound((fStartTime + fCurrStateTime), _assetMap_Game.sample_RESPIN_LIGHTNING_FX);
            fCurrStateTime += 450.0f;

            if(!_bInstaSpinsEnabled)
            {
                // The timer is given the offset from now, while the sprite queues take absolute
                // times built from fStartTime.
                HydraTime.StartTimer(fCurrStateTime, false, (int)KronosUnleashedTimer.Type.TRANS_TO_JACKPOT_FINISH, TransInGraphics);
            }
            else
            {
                // With insta spins the swap happens at once, even though the title and transition
                // effects still play on their queued schedule.
                TransInGraphics();
            }

            // UpdateBonus leaves TRANS_IN only after this delay, so the first spin cannot start
            // during the transition.
            _sprite_BonusTimer.QueueDummyAction((fStartTime + fCurrStateTime));
        }

        /// <summary>
        /// Landing needs no handling; the prize is read once the bounce has finished.
        /// </summary>
        public void HandleReelLanded(int iReelsetID, int iReelID)
        {
        }
        /// <summary>
        /// Called per wheel after it settles. With a table value of 50 and a total bet of 200, the
        /// wheel's prize is 10000 in the same units as the bet.
        /// </summary>
        public void OnBounceFinished(int iReelsetID, int iReelID)
        {
            // Row 3 of the seven visible rows is read as the landed prize for this wheel.
            KronosUnleashedRespinHydraSymbol symbol_TopReel = _reelset_Jackpot.GetHydraSymbolImage(iReelID, 3) as KronosUnleashedRespinHydraSymbol;
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            _sprite_Sounds.QueuePlaySound(fCurrTime, _assetMap_Game.sample_PROG_WHEEL_1_STOP);

            // Kept so the tally can tell credit symbols from other prizes and pick the fanfare.
            _symbols_Winning[iReelID] = symbol_TopReel;

            _iSymbolIndecies[iReelID] = symbol_TopReel.GetIndex();
            _lReelWinAmounts[iReelID] = _mathModel.iJackpotReelValues[symbol_TopReel.GetIndex()] * _lTotalBet;

            // Wheel 1 is told to stop 3500 ms after wheel 0, so its bounce normally finishes last
            // and marks both wheels done.
            if(iReelID == 1)
            {
                _iState = _STATE_REELS_DONE_SPINNING;
            }
        }

        /// <summary>
        /// Advances the bonus one step per call. Every branch waits for the bonus timer's queued
        /// delays to finish, so at most one transition happens per call.
        /// </summary>
        public void UpdateBonus()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_TRANS_IN)
            {
                if(_bGaffReels)
                {
                    _iState = _STATE_GAFF_REELS;
                }
                else
                {
                    _iState = _STATE_SPIN_REELS;
                }
            }
            else if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_GAFF_REELS)
            {
                // The gaff state holds until SetGaffingCheat clears the flag; nothing here spins
                // while it is set.
                if(!_bGaffReels)
                {
                    _iState = _STATE_SPIN_REELS;
                }
                else
                {
                    _iState = _STATE_GAFF_REELS;
                }
            }
            else if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_SPIN_REELS)
            {
                // After the first spin this branch runs twice: first it shrinks back the previous
                // tally and waits 500 ms, then on a later call the else branch spins.
                if(_iCurrentJackpotSpin > 0 && !_bHasResetGraphicsForNewSpin)
                {
                    ResetGraphicsForNewSpin(fCurrTime);
                    _bHasResetGraphicsForNewSpin = true;
                    _sprite_BonusTimer.QueueDummyAction(fCurrTime, 500.0f);
                }
                else
                {
                    _bHasResetGraphicsForNewSpin = false;
                    SpinReels(fCurrTime);
                    // Must be set before InstaSpinReels, which overwrites it with
                    // REELS_DONE_SPINNING; in the other order the bonus would wait for a bounce
                    // that already happened.
                    _iState = _STATE_REELS_SPINNING;

                    if(_bInstaSpinsEnabled)
                    {
                        InstaSpinReels();
                    }
                }
            }
            else if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_REELS_DONE_SPINNING)
            {
                _iState = _STATE_SHOW_TALLY;
                // A one-second pause between the wheels stopping and the tally starting.
                _sprite_BonusTimer.QueueDummyAction(fCurrTime, 1000.0f);
            }
            else if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_SHOW_TALLY)
            {
                DoTallyActions(fCurrTime);
                // The tally is queued with the current index before these counters move, so
                // ShowTally writes the slot for the spin just finished.
                _iCurrentJackpotSpin++;
                _iNumSpinsRemaining--;

                // Zero remaining still means one more spin; only -1 ends the run.
                if(_iNumSpinsRemaining >= 0)
                {
                    _iState = _STATE_SPIN_REELS;
                }
                else
                {
                    _iState = _STATE_TRANS_OUT;
                }
            }
            else if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_TRANS_OUT)
            {
                TransOutOfJackpot(fCurrTime);
                _iState = _STATE_TRANS_OUT_COMPLETE;
            }
        }

        /// <summary>
        /// Each wheel bounces on landing with even odds, since Random.Range with integer bounds
        /// excludes the upper bound and returns 0 or 1. Wheel 0 begins slowing 3500 ms after the
        /// spin and wheel 1 at 7000 ms, each over 3500 ms, matching the stop delays below.
        /// </summary>
        private void SpinReels(float fTime)
        {
            bool bBounceOne = Random.Range(0, 2) == 1 ? true : false;
            bool bBounceTwo = Random.Range(0, 2) == 1 ? true : false;
            // Shows spins after this one; on the last spin it reads 0.
            _sprite_CounterFont.SetText(_iNumSpinsRemaining.ToString());
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_PROG_WHEEL_SPIN_EQ1);
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_ELECTRICITY_20_SEC, true);

            _reelset_Jackpot.GetReel(0).SetBounceEnabled(bBounceOne);
            _reelset_Jackpot.GetReel(1).SetBounceEnabled(bBounceTwo);

            _reelset_Jackpot.SpinOneReel(0, -1.0f, _mathModel);
            _reelset_Jackpot.SpinOneReel(1, -1.0f, _mathModel);

            _reelset_Jackpot.GetReel(0).QueueSlowDown(fTime + 3500.0f, 3500.0f);
            _reelset_Jackpot.GetReel(1).QueueSlowDown(fTime + 7000.0f, 3500.0f);

            _reelset_Jackpot.StopReel(0, 3500.0f);
            _reelset_Jackpot.StopReel(1, 7000.0f);
        }
        /// <summary>
        /// Drives each wheel's landing and bounce-finished events by hand, in the same order as a
        /// real stop, so OnBounceFinished records both prizes right away.
        /// </summary>
        private void InstaSpinReels()
        {
            for(int i = 0; i < _reelset_Jackpot.GetNumberOfReels(); ++i)
            {
                _reelset_Jackpot.GetReel(i).InstaSpinHandleReelLandedEvent(i);
                _reelset_Jackpot.HandleReelLandedEvent(i);
                _reelset_Jackpot.OnBounceFinished(i);

                HandleReelLanded(_reelset_Jackpot.GetReelSetID(), i);
                OnBounceFinished(_reelset_Jackpot.GetReelSetID(), i);
            }

            // Set directly as well, so the state does not depend on which reel ID the loop ends
            // on.
            _iState = _STATE_REELS_DONE_SPINNING;
        }

        /// <summary>
        /// Chains the three tally steps, each returning the time at which the next may start, then
        /// queues a zero-length action at the end so UpdateBonus waits for the whole sequence.
        /// </summary>
        private void DoTallyActions(float fTime)
        {
            float fTotalTime = fTime;

            fTotalTime = ScaleVisibleSymbolsForTally(fTotalTime);
            fTotalTime = ShowProgressiveWinAmounts(fTotalTime);
            fTotalTime = ShowTally(fTotalTime);

            _sprite_BonusTimer.QueueDummyAction(fTotalTime, 0.0f);
        }
        private float ShowTally(float fTime)
        {
            // The spin's win is the sum of both wheel prizes, credit symbols included.
            _lSpinWinAmounts[_iCurrentJackpotSpin] = _lReelWinAmounts[0] + _lReelWinAmounts[1];

            // The same formatting call and flags are used wherever amounts are shown, so tally,
            // wheel and overlay texts match.
            string sWinAmount = HydraUtil.GetFormattedNumberStringFromPennies(_lSpinWinAmounts[_iCurrentJackpotSpin], true,
                                                                              (_lBetPerLine >= 100), false, 1, _bShowAsCash);
            _sprite_Jackpot_TallyFont.SetText(sWinAmount);

            _sprite_Jackpot_TallyAE.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_Jackpot_TallyAE.QueueStartAnimation(fTime);

            _sprite_Jackpot_TallyFont.QueueFade(fTime, 0.0f, 1.0f, 0.0f);

            // The returned end time is the tally animation's length after fTime.
            fTime += _sprite_Jackpot_TallyAE.GetAEComp().GetAnimationDuration();

            return fTime;
        }
        /// <summary>
        /// Explodes the wheels, stops the spin sound, fades the electricity over 2000 ms and starts
        /// the fanfare, then 500 ms later fades in gold amounts; the call returns fTime plus 1000.
        /// </summary>
        private float ShowProgressiveWinAmounts(float fTime)
        {
            _sprite_Jackpot_ReelExplode.QueueStartAnimation(fTime);
            _sprite_Sounds.QueueStopSound(fTime, _assetMap_Game.sample_PROG_WHEEL_SPIN_EQ1);
            _sprite_Sounds.QueueFadeOutSound(fTime, 2000.0f, _assetMap_Game.sample_ELECTRICITY_20_SEC, true);
            PlayAppropriateTallyMusic(fTime);

            fTime += 500.0f;

            for(int i = 0; i < 2; ++i)
            {
                // Credit symbols, indices 5 to 9, already show their amount on the symbol from
                // SetupJackpotReelset, so only other prizes get a gold font amount.
                if(!IsCreditSymbol(_symbols_Winning[i].GetIndex()))
                {
                    string sWinAmount = HydraUtil.GetFormattedNumberStringFromPennies(_lReelWinAmounts[i], true,
                                                                                      (_lBetPerLine >= 100), false, 1, _bShowAsCash);
                    _sprites_GoldFontWinAmounts[i].SetText(sWinAmount);
                    _sprites_GoldFontWinAmounts[i].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                }
            }

            fTime += 500.0f;

            return fTime;
        }
        /// <summary>
        /// Pulses the landed row-3 symbol of each wheel to 0.6 and back over 500 ms and shrinks the
        /// other six rows to nothing, leaving only the prizes visible.
        /// </summary>
        private float ScaleVisibleSymbolsForTally(float fTime)
        {
            for(int i = 0; i < 2; ++i)
            {
                for(int j = 0; j < 7; ++j)
                {
                    KronosUnleashedRespinHydraSymbol symbol = _reelset_Jackpot.GetHydraSymbolImage(i, j) as KronosUnleashedRespinHydraSymbol;

                    if(j == 3)
                    {
                        symbol.GetJackpotSymbolScaleController().QueueScale(fTime, 1.0f, 0.6f, 250.0f);
                        symbol.GetJackpotSymbolScaleController().QueueScale(fTime + 250.0f, 0.6f, 1.0f, 250.0f);
                    }
                    else
                    {
                        symbol.GetJackpotSymbolScaleController().QueueScale(fTime, 1.0f, 0.0f, 500.0f);
                    }

                    // Marked dirty so the symbol is redrawn with its changing scale.
                    symbol.SetSymbolAsDirty();
                }
            }

            fTime += 500.0f;

            return fTime;
        }
        /// <summary>
        /// Undoes the previous tally before the next spin: regrows the hidden rows from their
        /// current scale over 500 ms and fades out the gold amounts and the tally. Row 3 is skipped
        /// because its pulse already returned it to full scale.
        /// </summary>
        private void ResetGraphicsForNewSpin(float fTime)
        {
            for(int i = 0; i < 2; ++i)
            {
                for(int j = 0; j < 7; ++j)
                {
                    KronosUnleashedRespinHydraSymbol symbol = _reelset_Jackpot.GetHydraSymbolImage(i, j) as KronosUnleashedRespinHydraSymbol;

                    if(j != 3)
                    {
                        symbol.GetJackpotSymbolScaleController().QueueScale(fTime, symbol.GetJackpotSymbolScaleController().GetScale(),
                                                                            1.0f, 500.0f);
                        symbol.SetSymbolAsDirty();
                    }
                }
            }

            for(int i = 0; i < 2; ++i)
            {
                _sprites_GoldFontWinAmounts[i].QueueFade(fTime, 1.0f, 0.0f, 500.0f);
            }

            _sprite_Jackpot_TallyAE.QueueFade(fTime, 1.0f, 0.0f, 500.0f);
            _sprite_Jackpot_TallyAE.QueueStopAnimation(fTime);
            _sprite_Jackpot_TallyFont.QueueFade(fTime, 1.0f, 0.0f, 500.0f);
        }
        /// <summary>
        /// Mirrors the transition in: the lightning effect plays, the reelsets swap back 450 ms
        /// later, and the bonus timer runs to fTime plus 1450 so HasFeatureEnded waits one second
        /// after the swap.
        /// </summary>
        private void TransOutOfJackpot(float fTime)
        {
            float fCurrStateTime = 0.0f;

            _sprite_Trans_to_Jackpot.QueueStartAnimation(fTime);
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_RESPIN_LIGHTNING_FX);
            fCurrStateTime += 450.0f;

            if(!_bInstaSpinsEnabled)
            {
                HydraTime.StartTimer(fCurrStateTime, false, (int)KronosUnleashedTimer.Type.TRANS_OUT_FROM_JACKPOT_FINISH, TransOutGraphics);
            }
            else
            {
                TransOutGraphics();
            }

            fCurrStateTime += 1000.0f;

            _sprite_BonusTimer.QueueDummyAction((fTime + fCurrStateTime), 0.0f);
        }

        /// <summary>
        /// Includes the timer and sound sprites, which draw nothing but carry the queued delays and
        /// sounds the state machine uses.
        /// </summary>
        public void UpdateGameObjects()
        {
            _sprite_JackpotText.Update();
            _sprite_Trans_to_Jackpot.Update();
            _sprite_Jackpot_Layout.Update();
            _sprite_Jackpot_ReelFire.Update();
            _sprite_Jackpot_ReelExplode.Update();
            _sprite_Jackpot_TallyAE.Update();
            _sprite_Jackpot_TallyFont.Update();
            _sprite_JackpotWheel_Counter.Update();
            _sprite_CounterFont.Update();
            _sprite_BonusTimer.Update();
            _sprite_Sounds.Update();

            foreach(PhantomSprite sprite in _sprites_Reelframe_Backs)
            {
                sprite.Update();
            }
            foreach(PhantomSprite sprite in _sprites_GoldFontWinAmounts)
            {
                sprite.Update();
            }
        }
        /// <summary>
        /// Called before the symbols are drawn so the frame backs sit behind the wheel symbols.
        /// </summary>
        public void RenderPreSymbolLayer()
        {
            foreach(PhantomSprite sprite in _sprites_Reelframe_Backs)
            {
                sprite.Draw();
            }
        }
        public void RenderGameOverlayLayer()
        {
            _sprite_JackpotText.Draw();

            _sprite_Jackpot_Layout.Draw();

            foreach(PhantomSprite sprite in _sprites_GoldFontWinAmounts)
            {
                sprite.Draw();
            }
            _sprite_Jackpot_ReelFire.Draw();
            _sprite_Jackpot_ReelExplode.Draw();
            _sprite_Jackpot_TallyAE.Draw();
            _sprite_Jackpot_TallyFont.Draw();
            _sprite_JackpotWheel_Counter.Draw();
            _sprite_CounterFont.Draw();

            // Drawn last so the transition effect covers the wheels and the tally.
            _sprite_Trans_to_Jackpot.Draw();
        }

        /// <summary>
        /// Symbol indices 5 to 9 inclusive are credit prizes; the others are read as jackpot
        /// levels, and PlayAppropriateTallyMusic treats index 0 and index 1 specially.
        /// </summary>
        private bool IsCreditSymbol(int iSymbolType)
        {
            return (iSymbolType >= 5 && iSymbolType <= 9) ? true : false;
        }
        /// <summary>
        /// Hides the respin reels and shows the jackpot wheels with their frame and layout. The
        /// counter board appears only if more spins follow: with a single powerup, remaining is 0
        /// and it stays hidden.
        /// </summary>
        private void TransInGraphics()
        {
            _reelset_Respin.SetIsVisible(false);
            _reelset_Jackpot.SetIsVisible(true);
            _reelset_Jackpot.SetIsActive(true);

            foreach(PhantomSprite sprite in _sprites_Reelframe_Backs)
            {
                sprite.SetFadeLevel(1.0f);
            }

            _sprite_Jackpot_Layout.SetFadeLevel(1.0f);
            _sprite_Jackpot_Layout.StartAnimation();
            _sprite_Jackpot_ReelFire.StartAnimation();

            if(_iNumSpinsRemaining > 0)
            {
                _sprite_CounterFont.SetText(_iNumSpinsRemaining.ToString());
                _sprite_JackpotWheel_Counter.SetFadeLevel(1.0f);
                _sprite_CounterFont.SetFadeLevel(1.0f);
            }

            bRenderRespinOverlays = false;
        }
        /// <summary>
        /// Restores the respin view, hides every jackpot sprite and puts each spin's win on its
        /// powerup cell before the owner draws the respin overlays again.
        /// </summary>
        private void TransOutGraphics()
        {
            _reelset_Respin.SetIsVisible(true);
            _reelset_Jackpot.SetIsVisible(false);
            _reelset_Jackpot.SetIsActive(false);

            _sprite_Jackpot_Layout.SetFadeLevel(0.0f);
            _sprite_Jackpot_Layout.StopAnimation();
            _sprite_Jackpot_ReelFire.StopAnimation();
            _sprite_Jackpot_ReelFire.KillParticles();
            _sprite_Jackpot_ReelExplode.StopAnimation();
            _sprite_Jackpot_TallyAE.SetFadeLevel(0.0f);
            _sprite_Jackpot_TallyAE.StopAnimation();
            _sprite_Jackpot_TallyFont.SetFadeLevel(0.0f);
            _sprite_JackpotWheel_Counter.SetFadeLevel(0.0f);
            _sprite_CounterFont.SetFadeLevel(0.0f);

            foreach(PhantomSprite sprite in _sprites_Reelframe_Backs)
            {
                sprite.SetFadeLevel(0.0f);
            }
            foreach(PhantomSprite sprite in _sprites_GoldFontWinAmounts)
            {
                sprite.SetFadeLevel(0.0f);
            }

            SetWinAmountsOnPowerupSymbolPositionsAndFadeIn();
            bRenderRespinOverlays = true;
        }
        /// <summary>
        /// The i-th powerup shows the win of spin i. Each label is placed at the middle symbol of
        /// the sub-reel for that row inside the stacked respin reel, and the powerup highlight
        /// there is hidden; the overlay arrays must have been set through
        /// SetRespinOverlayPointerSprites.
        /// </summary>
        private void SetWinAmountsOnPowerupSymbolPositionsAndFadeIn()
        {
            for(int i = 0; i < _ssp_JackpotPowerups.Count; ++i)
            {
                SlotSymbolPosition ssp = _ssp_JackpotPowerups[i];
                string sWinAmount = HydraUtil.GetFormattedNumberStringFromPennies(_lSpinWinAmounts[i], true,
                                                                                  (_lBetPerLine >= 100), false, 1, _bShowAsCash);
                PhantomPoint point_Pos = (_reelset_Respin.GetReel(ssp.reel) as HydraStackedSlotReel).GetSubReel(ssp.row).GetReelSymbol(
                                         (int)KronosUnleashedCoordsAssetMap.HANDLES_STACKED_REELS.MIDDLE).GetMidPosition();

                _sprites_JackpotBlank[ssp.reel][ssp.row].SetMidPosition(point_Pos);
                _sprites_JackpotGoldFont[ssp.reel][ssp.row].SetMidPosition(point_Pos);

                _sprites_PowerUpSelect[ssp.reel][ssp.row].SetFadeLevel(0.0f);
                _sprites_JackpotBlank[ssp.reel][ssp.row].SetFadeLevel(1.0f);
                _sprites_JackpotGoldFont[ssp.reel][ssp.row].SetText(sWinAmount);
                _sprites_JackpotGoldFont[ssp.reel][ssp.row].SetFadeLevel(1.0f);
            }
        }
        /// <summary>
        /// Works over every symbol on each wheel strip, not just the visible rows: scales are reset
        /// after any previous tally, and credit symbols get their amount scaled by this run's total
        /// bet.
        /// </summary>
        private void SetupJackpotReelset()
        {
            HydraSlotReel reel;
            KronosUnleashedRespinHydraSymbol symbol;

            for(int i = 0; i < 2; ++i)
            {
                reel = _reelset_Jackpot.GetReel(i);
                for(int j = 0; j < reel.pListSymbols.Length; ++j)
                {
                    symbol = reel.pListSymbols[j] as KronosUnleashedRespinHydraSymbol;
                    symbol.GetJackpotSymbolScaleController().SetScale(1.0f);

                    if(IsCreditSymbol(symbol.GetIndex()))
                    {
                        long lCreditAmt = _mathModel.iJackpotReelValues[symbol.GetIndex()] * _lTotalBet;
                        string sCreditAmt = HydraUtil.GetFormattedNumberStringFromPennies(lCreditAmt, true,
                                                                                         (_lBetPerLine >= 100), false, 1, _bShowAsCash);

                        // The amount text goes into the replacement sprite of layer 1 in the
                        // symbol's first animation composition.
                        symbol.GetAECompSymbolAnimations()[0].GetAEComp().GetLayer(1).GetReplacementSprite().SetText(sCreditAmt);
                    }
                }
            }

            // Randomized after labelling, so the wheels open at a random stop whose labels are
            // already correct.
            _reelset_Jackpot.RandomizeReels();
        }

        //==============================================================================
        // Private Functions
        //==============================================================================
        private PhantomRect GetJackpotWheelReelRect(int iReelID)
        {
            // Index 0 and 1 map to the two wheel rects; the array is rebuilt on each call.
            PhantomRect[] rect_Desired = new PhantomRect[]
            {
                _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_REEL1),
                _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_REEL2)
            };

            return rect_Desired[iReelID];
        }
        private PhantomRect GetJackpotWheelFontRect(int iReelID)
        {
            PhantomRect[] rect_Desired = new PhantomRect[]
            {
                _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_REEL1_GOLD_FONT),
                _assetMap_Game.Coords.GetRect((int)KronosUnleashedCoordsAssetMap.COORD_HANDLES.IWM_REEL2_GOLD_FONT)
            };

            return rect_Desired[iReelID];
        }
        /// <summary>
        /// Picks one sound by priority: any wheel on index 0 beats any on index 1, which beats the
        /// default. Indices 1 and 0 give the first fanfare; 7 and 1 give the second.
        /// </summary>
        private void PlayAppropriateTallyMusic(float fTime)
        {
            if(_iSymbolIndecies[0] == 0 || _iSymbolIndecies[1] == 0)
                _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_PROG_1_FANFARE);
            else if(_iSymbolIndecies[0] == 1 || _iSymbolIndecies[1] == 1)
                _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_PROG_2_FANFARE);
            else
                _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_PROG_WHEEL_AWARDv2);
        }

        /// <summary>
        /// Reports the end only once: it resets the state to idle, so later calls return false
        /// until InitBonus runs again.
        /// </summary>
        public bool HasFeatureEnded()
        {
            bool bFeatureFinished = false;

            if(_sprite_BonusTimer.ActionsComplete() && _iState == _STATE_TRANS_OUT_COMPLETE)
            {
                _iState = -1;
                bFeatureFinished = true;
            }

            return bFeatureFinished;
        }

        /// <summary>
        /// Sums the per-spin totals, so before the last tally it counts only the spins already
        /// shown.
        /// </summary>
        public long GetTotalFeatureWinAmount()
        {
            long lTotalWinAmount = 0L;

            foreach(long lWinAmount in _lSpinWinAmounts)
            {
                lTotalWinAmount += lWinAmount;
            }

            return lTotalWinAmount;
        }

        /// <summary>
        /// Keeps references to the respin overlay's sprite grids, indexed [reel][row];
        /// TransOutGraphics changes those sprites in place.
        /// </summary>
        public void SetRespinOverlayPointerSprites(PhantomSprite[][] sprites_PowerUpSelect, PhantomSprite[][] sprites_JackpotBlank,
                                                   PhantomSprite[][] sprites_JackpotGoldFont)
        {
            _sprites_PowerUpSelect = sprites_PowerUpSelect;
            _sprites_JackpotBlank = sprites_JackpotBlank;
            _sprites_JackpotGoldFont = sprites_JackpotGoldFont;
        }
        /// <summary>
        /// While set, a bonus entering or in the gaff state stays there instead of spinning.
        /// </summary>
        public void SetGaffingCheat(bool bGaffReels)
        {
            _bGaffReels = bGaffReels;
        }
    }
}
