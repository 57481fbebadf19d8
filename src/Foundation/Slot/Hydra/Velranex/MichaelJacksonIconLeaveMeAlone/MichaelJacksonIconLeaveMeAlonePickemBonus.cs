/*
 * Runs a three-choice pick bonus as a substate machine. The constructor registers enter and update
 * handlers by substate number, InitBonus builds the sprites and buttons and enters the intro, and
 * UpdateBonusGameObjects and Draw advance and render everything while the sprites exist. When the
 * intro's queued animations finish, the three buttons are enabled; a pick (or a synthetic one when
 * insta-spins are on) starts timers that reveal the winning prize from PickemPrizes entry 0 and
 * grey out the other two records. A winning type above 1 goes through a tally that adds base ×
 * (type − 1) to the meter and then the wipe outro, while types 1 and below go to a shorter
 * free-games outro. Both outros clear the button handlers, release the sprites and switch to
 * substate -1, and the host's delegates must be attached before they are called.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
    using System;
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Tells IL2CPP not to emit null, array-bounds or divide-by-zero checks in this class's
    /// generated code, so every index and reference below must already be valid when it is used.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAlonePickemBonus : MichaelJacksonIconLeaveMeAloneBonus
    {
        /// <summary>
        /// Number of records and buttons; record pick arrays, button event ids and the
        /// layer-disabling loop all rely on this being 3, matching the two missed-prize slots plus
        /// the one winner.
        /// </summary>
        const int NUM_OF_PICKEM = 3;
        /// <summary>
        /// Substate ids used as keys in the enter and update tables; 201 has no handler registered
        /// in this class.
        /// </summary>
        const int SUBSTATE_INTRO = 200;
        const int SUBSTATE_OUTRO = 205;
        const int SUBSTATE_PICKEM_TRANSIN = 201;
        const int SUBSTATE_PICKEM_WAITLOOP = 202;
        const int SUBSTATE_PICKEM_TALLY = 203;
        const int SUBSTATE_OUTRO_TO_FG = 204;
        /// <summary>
        /// Source of coordinates, assets and sound samples; rect and midpoint indices such as 1,
        /// 126–131, 134 and 141 are looked up here.
        /// </summary>
        MichaelJacksonIconLeaveMeAloneAssetMap _assetMap_Game;
        /// <summary>
        /// Updated each frame but never given actions in this class.
        /// </summary>
        PhantomSprite _sprite_SoundHandler;
        PhantomPoint _point_CenterScreen;
        PhantomSprite _sprite_TransitionWipe;
        PhantomSprite _sprite_TransitionWipeEFX;
        PhantomSprite _sprite_PickEmRecordFlips;
        PhantomSprite _sprite_PinkBurstMiniEFX;
        PhantomSprite _sprite_PickEmRecord;
        PhantomSprite _sprite_PickEmTransIn;
        PhantomSprite _sprite_PickEmBonusText;
        PhantomSprite _sprite_PickEmBonusTextEFX;
        PhantomSprite _sprite_PickEmMeter;
        PhantomSprite _sprite_CreditsFont;
        PhantomSprite _sprite_BGBurstEFX;
        PhantomSprite _sprite_BonusTextAttachGoldBurstEFX;
        PhantomSprite _sprite_RecordPicksAttachBGBurstEFX;
        PhantomSprite _sprite_BlackBKG;
        PhantomSprite _sprite_AttachBoombox;
        PhantomSprite _sprite_AttachLMA;
        /// <summary>
        /// One live record per button, indexed by the button's event id; each shows only its own
        /// layer among layers 0–2.
        /// </summary>
        PhantomSprite[] _sprites_RecordPicks;
        List<HydraPhantomButton> _buttons_Pickem;
        /// <summary>
        /// Gates the update and draw of the prize sprites; InitPickemPrizeSprites sets it and
        /// UpdateBonusGameObjects clears it at the end of each pass.
        /// </summary>
        bool _bShouldDrawPickemPrizes;
        /// <summary>
        /// Duration in milliseconds of one full 360° turn of the spinning record, requeued whenever
        /// the previous turn finishes.
        /// </summary>
        float _fRecordDelayTime;
        /// <summary>
        /// Per-line prize amount; multiplied by _iBetPerLine before it is formatted or accumulated.
        /// -1 until a caller sets prizeValue.
        /// </summary>
        long _lPrizeValue;
        string _sPrizeValueAsString;
        MichaelJacksonIconLeaveMeAloneCreditAccumulator _accumulator_PickemTally;
        PhantomPrizeList<PhantomPrize> _pickEmPrizes;
        /// <summary>
        /// The two non-chosen prizes, taken from PickemPrizes entries 1 and 2 in order and shown
        /// greyed on the unpicked records.
        /// </summary>
        PhantomSprite[] _sprites_MissedPickEmPrizes;
        /// <summary>
        /// Copies of the record picks that start at their last frame, swapped in for the unpicked
        /// records on reveal.
        /// </summary>
        PhantomSprite[] _sprites_MissedRecords;
        PhantomSprite _sprite_winningPrize;
        /// <summary>
        /// Index of the picked record; it also indexes _sprites_RecordPicks, so it must stay in 0–2
        /// while the reveal and outro run. Reset to -1 when the bonus ends.
        /// </summary>
        int _iSelectedButtonId;
        /// <summary>
        /// Substate chosen at pick time and entered later by a timer callback: the tally for
        /// multipliers, otherwise the free-games outro.
        /// </summary>
        int _iNextSubstateAfterReveal;
        bool _bShowAsCash;
        long _iBetPerLine;
        /// <summary>
        /// Type of the winning prize (0 and 1 are the two animated attachments, 2–5 the
        /// multipliers); it selects the reveal branch in PickemButtonClicked and, in the tally, is
        /// used as the multiplier.
        /// </summary>
        long _lWinningPrizeType;
        /// <summary>
        /// When true, the pick is made automatically as soon as the intro finishes.
        /// </summary>
        bool _bInstaSpinsEnabled;
        public DelegateSetWinAmountOnSlotGame setWinAmountOnSlotGame;
        public DelegateHandleTurnOnBAseAnimations handleTurnOnBaseAnimation;
        public DelegateHandleStartStoryboardMusicAndBangupsForBase handlStartStoryboardMusicAndBangupsForBase;

        /// <summary>
        /// Sizes the caller's black background to fill rect 1 and leaves it fully transparent; the
        /// intro fades it in. Example: a rect 1280 × 720 over a 64 × 64 texture gives X scale 20
        /// and Y scale 11.25. The black background belongs to the caller and is not released by
        /// DestroyPhantomSprites.
        /// </summary>
        public MichaelJacksonIconLeaveMeAlonePickemBonus(MichaelJacksonIconLeaveMeAloneAssetMap assetMap_game, PhantomSprite blackBKG, bool bInstaSpinsEnabled)
        {
            _assetMap_Game = assetMap_game;
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(1);
            _fRecordDelayTime = 15500;
            _sprite_BlackBKG = blackBKG;
            _sprite_BlackBKG.SetFadeLevel(0.0f);
            _sprite_BlackBKG.SetMidPosition(_point_CenterScreen);
            float xScale = _assetMap_Game.Coords.GetRect(1).w / blackBKG.GetPhantomTexture().GetWidth();
            _sprite_BlackBKG.SetXScale(xScale);
            float yScale = _assetMap_Game.Coords.GetRect(1).h / blackBKG.GetPhantomTexture().GetHeight();
            _sprite_BlackBKG.SetYScale(yScale);
            // -1 marks the prize value and prize type as not yet supplied.
            _lPrizeValue = -1;
            _lWinningPrizeType = -1;
            _sPrizeValueAsString = string.Empty;
            _bShouldDrawPickemPrizes = false;
            _iNextSubstateAfterReveal = 0;
            _sprite_SoundHandler = new PhantomSprite();
            _buttons_Pickem = new List<HydraPhantomButton>();
            // Each substate gets a matching enter and update handler; the base class's
            // SwitchToSubstate dispatches through these tables.
            bonusEnterFuncs.Add(SUBSTATE_INTRO, this.EnterTransitionIntroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_OUTRO, this.EnterTransitionOutroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_PICKEM_WAITLOOP, this.EnterBoxWaitLoopSubstate);
            bonusEnterFuncs.Add(SUBSTATE_PICKEM_TALLY, this.EnterBoxTallySubstate);
            bonusEnterFuncs.Add(SUBSTATE_OUTRO_TO_FG, this.EnterOutroTOFreeGames);
            bonusUpdateFuncs.Add(SUBSTATE_INTRO, this.UpdateTransitionIntroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_OUTRO, this.UpdateTransitionOutroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_PICKEM_WAITLOOP, this.UpdateBoxWaitLoopSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_PICKEM_TALLY, this.UpdateBoxTallySubstate);
            bonusUpdateFuncs.Add(SUBSTATE_OUTRO_TO_FG, this.UpdateOutroToFreeGames);
            _bInstaSpinsEnabled = bInstaSpinsEnabled;
        }

        /// <summary>
        /// Must be set before InitBonus, which reads prizes[0] through prizes[2]; a list with fewer
        /// than three entries fails there.
        /// </summary>
        public PhantomPrizeList<PhantomPrize> PickemPrizes
        {
            set { _pickEmPrizes = value; }
            private get { return _pickEmPrizes; }
        }
        /// <summary>
        /// Read by the intro and the tally, so it must be set before InitBonus enters the intro.
        /// </summary>
        public long prizeValue
        {
            set { _lPrizeValue = value; }
            private get { return _lPrizeValue; }
        }

        public void AttachStartStoryboardMusicAndBangupsForBaseDelegate(DelegateHandleStartStoryboardMusicAndBangupsForBase delegateMethod)
        {
            handlStartStoryboardMusicAndBangupsForBase = delegateMethod;
        }

        /// <summary>
        /// Order matters: the arrays must exist before InitPhantomSprites fills them, the credits
        /// font must exist before the accumulator wraps it, and PickemPrizes must be set before the
        /// prize sprites are built. setWinAmountOnSlotGame is invoked directly, so it must be
        /// attached first or the call throws.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            _sprites_RecordPicks = new PhantomSprite[NUM_OF_PICKEM];
            _sprites_MissedPickEmPrizes = new PhantomSprite[2];
            _sprites_MissedRecords = new PhantomSprite[3];
            InitPhantomSprites();
            _accumulator_PickemTally = new MichaelJacksonIconLeaveMeAloneCreditAccumulator(_sprite_CreditsFont);
            InitPickemPrizeSprites();
            InitPickemButtons();
            setWinAmountOnSlotGame();
            SwitchToSubstate(SUBSTATE_INTRO);
        }

        public void AttachSetWinAmountDelegate(DelegateSetWinAmountOnSlotGame delegateMethod)
        {
            setWinAmountOnSlotGame = delegateMethod;
        }

        public void AttachTurnOnBaseAnimationDelegate(DelegateHandleTurnOnBAseAnimations delegateMethod)
        {
            handleTurnOnBaseAnimation = delegateMethod;
        }

        /// <summary>
        /// Buttons use rects 129–131 in order, and each button's event id is its index, which later
        /// indexes the record arrays. They start disabled and become clickable only after the
        /// intro's timer completes.
        /// </summary>
        void InitPickemButtons()
        {
            int rectStartIndex = 129; //129-131
            _buttons_Pickem.Clear();
            for (int iButton = 0; iButton < NUM_OF_PICKEM; ++iButton)
            {
                PhantomRect rect = _assetMap_Game.Coords.GetRect(rectStartIndex);
                HydraPhantomButton newButt = new HydraPhantomButton(rect, rect.Center());
                newButt.onClickEventHandler = PickemButtonClicked;
                newButt.SetEventID(iButton);
                newButt.SetEnabled(false);
                newButt.SetVisible(true);
                _buttons_Pickem.Add(newButt);
                rectStartIndex += 1;
            }
        }

        /// <summary>
        /// Builds the particle and composition sprites and plugs several of them into composition
        /// layers, so they move and animate with their host. The trans-in composition gets two
        /// particle layers, two speaker clones and the spinning record sprite at layer 10. The
        /// meter gets a sparkle at layer 14 that animates together with it, and the bonus text gets
        /// the gold burst at layer 8, which the intro starts separately.
        /// </summary>
        void InitPhantomSprites()
        {
            _sprite_BonusTextAttachGoldBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_GoldBurst.Clone(), new PhantomPoint(), 1.0f, true, true);
            _sprite_BGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_CenterScreen, 1.0f, true, true);
            _sprite_RecordPicksAttachBGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), new PhantomPoint(), 1.0f, true, true);
            _sprite_PinkBurstMiniEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_PinkBurst_Mini.Clone(), new PhantomPoint(), 1.0f, true, true);
            _sprite_PickEmBonusTextEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Pickem_Bonus_Text, _point_CenterScreen, 1.0f, true, true);
            _sprite_TransitionWipeEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Transition_Wipe.Clone(), _point_CenterScreen, 1.0f, true, true); ;
            _sprite_TransitionWipe = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Transition_Wipe_AECompData.Clone(), _point_CenterScreen, 0.0f);
            SetupRecordPicks();
            _sprite_PickEmRecordFlips = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aecomp_PickEm_Record_Flips_AECompData, _point_CenterScreen, 0.0f);
            _sprite_PickEmTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Trans_In_AECompData.Clone(), _point_CenterScreen, 0.0f);
            PhantomSprite pickEmTransIn02 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_PickEm_Trans_In01.Clone(), _point_CenterScreen, 1.0f, true, true);
            PhantomSprite pickEmTransIn03 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_PickEm_Trans_In02.Clone(), _point_CenterScreen, 1.0f, true, true);
            PhantomSprite pickEmSpeaker = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen, 0.0f);
            _sprite_PickEmRecord = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_AECompData.Clone(), new PhantomPoint(), 1.0f);
            _sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(2, pickEmTransIn02, false);
            _sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(7, pickEmTransIn03, false);
            _sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(12, pickEmSpeaker.Clone(), false);
            _sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(13, pickEmSpeaker.Clone(), false);
            _sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(10, _sprite_PickEmRecord, false);
            // Created with the still-empty prize string and limited to the width of rect 141; the
            // intro sets the real text.
            _sprite_CreditsFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CreditsMeter, _assetMap_Game.Coords.GetMidPoint(141), 0.0f, _sPrizeValueAsString, _assetMap_Game.Coords.GetRect(141).w);
            _sprite_PickEmMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Meter_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(134), 0.0f);
            PhantomSprite pickEmMeterSparkle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Meter_Sparkle.Clone(), new PhantomPoint(), 1.0f, true, true);
            _sprite_PickEmMeter.GetAEComp().ReplaceLayerWithPhantomSprite(14, pickEmMeterSparkle, false);
            _sprite_PickEmMeter.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_PickEmBonusText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Bonus_Text_AECompData, _point_CenterScreen, 0.0f);
            _sprite_PickEmBonusText.GetAEComp().ReplaceLayerWithPhantomSprite(8, _sprite_BonusTextAttachGoldBurstEFX, false);
        }

        /// <summary>
        /// Each record i at midpoint 126+i gets a pick sprite and a missed-record copy, both
        /// sharing the same composition; disabling every layer j ≠ i among 0–2 leaves only that
        /// record's own art visible. The missed copy starts on its end frame so that, once
        /// revealed, it shows the settled state and not the flip animation.
        /// </summary>
        void SetupRecordPicks()
        {
            int startSprite = 126;
            for (int i = 0; i < NUM_OF_PICKEM; ++i)
            {
                int j = 0;
                PhantomSprite particle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_Record_Picks.Clone(), new PhantomPoint(), 1.0f, true, true);
                _sprites_RecordPicks[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(startSprite), 0.0f);
                _sprites_RecordPicks[i].GetAEComp().ReplaceLayerWithPhantomSprite(5, particle, false);
                _sprites_MissedRecords[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(startSprite), 0.0f);
                _sprites_MissedRecords[i].GetAEComp().ReplaceLayerWithPhantomSprite(5, particle.Clone(), false);
                _sprites_MissedRecords[i].GetAEComp().SetStartFrame(_sprites_MissedRecords[i].GetAEComp().GetEndFrame());
                for (; j < NUM_OF_PICKEM; ++j)
                {
                    if (j != i)
                    {
                        _sprites_RecordPicks[i].GetAEComp().SetLayerDisabled(j, true);
                        _sprites_MissedRecords[i].GetAEComp().SetLayerDisabled(j, true);
                    }
                }
                startSprite += 1;
            }
        }

        /// <summary>
        /// Entry 0 of the prize list is the winner; entries 1 and 2 become the missed-prize sprites
        /// in that order. The two attach fields are cleared first so getPrizeSprite can record any
        /// types 0 or 1 it builds.
        /// </summary>
        void InitPickemPrizeSprites()
        {
            _sprite_AttachLMA = null;
            _sprite_AttachBoombox = null;
            _lWinningPrizeType = _pickEmPrizes.prizes[0].iPrizeValue;
            _sprite_winningPrize = getPrizeSprite(_lWinningPrizeType);
            for (int i = 0; i < 2; ++i)
            {
                long prize = _pickEmPrizes.prizes[i + 1].iPrizeValue;
                _sprites_MissedPickEmPrizes[i] = getPrizeSprite(prize);
            }
            _bShouldDrawPickemPrizes = true;
        }

        /// <summary>
        /// Maps a prize type to its sprite: 0 and 1 give animated compositions (also stored in
        /// _sprite_AttachBoombox and _sprite_AttachLMA), 2–5 the matching multiplier textures, and
        /// any other value an empty PhantomSprite. If several prizes have type 0 or 1, the field
        /// keeps the last one built.
        /// </summary>
        PhantomSprite getPrizeSprite(long value)
        {
            PhantomSprite sprite = new PhantomSprite();
            if (value >= 0 && value <= 5)
            {
                switch ((int)value)
                {
                    case 0:
                        sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_BB_AECompData.Clone(), new PhantomPoint(), 1.0f);
                        _sprite_AttachBoombox = sprite;
                        break;
                    case 1:
                        sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_LMA_AECompData.Clone(), new PhantomPoint(), 1.0f);
                        _sprite_AttachLMA = sprite;
                        break;
                    case 2:
                        sprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_2X, new PhantomPoint(), 1.0f);
                        break;
                    case 3:
                        sprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_3X, new PhantomPoint(), 1.0f);
                        break;
                    case 4:
                        sprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_4X, new PhantomPoint(), 1.0f);
                        break;
                    case 5:
                        sprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_5X, new PhantomPoint(), 1.0f);
                        break;
                }
            }
            return sprite;
        }

        /// <summary>
        /// Releases every sprite this class created; sprites created as locals and plugged into
        /// layers are reached through their host's layers. Nulling _sprite_TransitionWipe is what
        /// makes UpdateBonusGameObjects and Draw skip all but the black background afterwards.
        /// Particle sprites that may still be emitting have their particles killed before their
        /// pointers are cleared.
        /// </summary>
        void DestroyPhantomSprites()
        {
            _sprite_BonusTextAttachGoldBurstEFX.nullPointers();
            _sprite_BonusTextAttachGoldBurstEFX = null;
            _sprite_BGBurstEFX.nullPointers();
            _sprite_BGBurstEFX = null;
            _sprite_RecordPicksAttachBGBurstEFX.nullPointers();
            _sprite_RecordPicksAttachBGBurstEFX = null;
            _sprite_PinkBurstMiniEFX.KillParticles();
            _sprite_PinkBurstMiniEFX.nullPointers();
            _sprite_PinkBurstMiniEFX = null;
            _sprite_PickEmBonusTextEFX.KillParticles();
            _sprite_PickEmBonusTextEFX.nullPointers();
            _sprite_PickEmBonusTextEFX = null;
            _sprite_TransitionWipeEFX.KillParticles();
            _sprite_TransitionWipeEFX.nullPointers();
            _sprite_TransitionWipeEFX = null;
            _sprite_TransitionWipe.nullPointers();
            _sprite_TransitionWipe = null;
            DestroyRecordPicks();
            _sprite_PickEmRecordFlips.nullPointers();
            _sprite_PickEmRecordFlips = null;
            _sprite_PickEmTransIn.GetAEComp().GetLayer(2).GetReplacementSprite().nullPointers();
            _sprite_PickEmTransIn.GetAEComp().GetLayer(7).GetReplacementSprite().nullPointers();
            _sprite_PickEmTransIn.GetAEComp().GetLayer(12).GetReplacementSprite().nullPointers();
            _sprite_PickEmTransIn.GetAEComp().GetLayer(13).GetReplacementSprite().nullPointers();
            _sprite_PickEmTransIn.nullPointers();
            _sprite_PickEmTransIn = null;
            _sprite_PickEmRecord.nullPointers();
            _sprite_PickEmRecord = null;
            _sprite_CreditsFont.nullPointers();
            _sprite_CreditsFont = null;
            _sprite_PickEmMeter.GetAEComp().GetLayer(14).GetReplacementSprite().nullPointers();
            _sprite_PickEmMeter.nullPointers();
            _sprite_PickEmMeter = null;
            _sprite_PickEmBonusText.nullPointers();
            _sprite_PickEmBonusText = null;
            if (_sprite_winningPrize != null)
            {
                _sprite_winningPrize.nullPointers();
                _sprite_winningPrize = null;
            }
            for (int i = 0; i < 2; ++i)
            {
                _sprites_MissedPickEmPrizes[i].nullPointers();
                _sprites_MissedPickEmPrizes[i] = null;
            }
            _sprites_MissedPickEmPrizes = null;
            // Forces a full collection right after the references are dropped.
            GC.Collect();
        }

        /// <summary>
        /// Layers 3–6 of a pick can hold the pink burst, the prize, the particle and the background
        /// burst; the missed copies use layers 4 and 5. Each layer is checked first because,
        /// depending on which record was picked, some of them were never filled or were cleared in
        /// the outro.
        /// </summary>
        void DestroyRecordPicks()
        {
            for (int i = 0; i < NUM_OF_PICKEM; ++i)
            {
                if (_sprites_RecordPicks[i].GetAEComp().GetLayer(3).GetReplacementSprite() != null)
                {
                    _sprites_RecordPicks[i].GetAEComp().GetLayer(3).GetReplacementSprite().nullPointers();
                }
                if (_sprites_RecordPicks[i].GetAEComp().GetLayer(4).GetReplacementSprite() != null)
                {
                    _sprites_RecordPicks[i].GetAEComp().GetLayer(4).GetReplacementSprite().nullPointers();
                }
                if (_sprites_RecordPicks[i].GetAEComp().GetLayer(5).GetReplacementSprite() != null)
                {
                    _sprites_RecordPicks[i].GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
                }
                if (_sprites_RecordPicks[i].GetAEComp().GetLayer(6).GetReplacementSprite() != null)
                {
                    _sprites_RecordPicks[i].GetAEComp().GetLayer(6).GetReplacementSprite().nullPointers();
                }
                _sprites_RecordPicks[i].nullPointers();
                _sprites_RecordPicks[i] = null;
                if (_sprites_MissedRecords[i].GetAEComp().GetLayer(4).GetReplacementSprite() != null)
                {
                    _sprites_MissedRecords[i].GetAEComp().GetLayer(4).GetReplacementSprite().nullPointers();
                }
                if (_sprites_MissedRecords[i].GetAEComp().GetLayer(5).GetReplacementSprite() != null)
                {
                    _sprites_MissedRecords[i].GetAEComp().GetLayer(5).GetReplacementSprite().nullPointers();
                }
                _sprites_MissedRecords[i].nullPointers();
                _sprites_MissedRecords[i] = null;
            }
            _sprites_RecordPicks = null;
            _sprites_MissedRecords = null;
        }

        /// <summary>
        /// Read by the prize string, the accumulator and the tally, so it should be set before
        /// InitBonus enters the intro.
        /// </summary>
        public void SetTallyInfo(bool showAsCash, long betPerLine)
        {
            _bShowAsCash = showAsCash;
            _iBetPerLine = betPerLine;
        }

        /// <summary>
        /// Schedules the whole intro relative to fTime = T: trans-in at T, bonus text at T+50,
        /// black background and text effects at T+972, gold burst at T+1672, then records, flips
        /// and meter at T+2472 (972 + 1500). The meter text fades in and begins accumulating the
        /// base prize at T+2672. The dummy timer ends when the first record's animation finishes,
        /// which releases the buttons.
        /// </summary>
        void EnterTransitionIntroSubstate(float fTime)
        {
            _assetMap_Game._sample_MJ3_Wheel_CreditToBonusPick.Play();
            _sprite_PickEmTransIn.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmTransIn.QueueStartAnimation(fTime);
            float speakerZoomDuration = 972.0f;
            _sprite_BlackBKG.QueueFade(fTime + speakerZoomDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmBonusTextEFX.QueueStartAnimation(fTime + speakerZoomDuration);
            float aecompDelayPickedPinkBurstEFXDuration = 700.0f;
            _sprite_BonusTextAttachGoldBurstEFX.QueueStartAnimation(fTime + speakerZoomDuration + aecompDelayPickedPinkBurstEFXDuration);
            float recordFlipDelay = 50.0f;
            _sprite_PickEmBonusText.QueueFade(fTime + recordFlipDelay, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmBonusText.QueueStartAnimation(fTime + recordFlipDelay);
            speakerZoomDuration += 1500.0f;
            _sprite_PickEmRecordFlips.QueueFade(fTime + speakerZoomDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmRecordFlips.QueueStartAnimation(fTime + speakerZoomDuration);
            _sprite_PickEmMeter.QueueFade(fTime + speakerZoomDuration, 0.0f, 1.0f, 0.0f);
            _sprite_PickEmMeter.QueueStartAnimation(fTime + speakerZoomDuration);
            // The displayed amount is the per-line prize times the bet per line, for example 50 ×
            // 10 = 500; the flags passed here depend only on the bet and on the cash setting.
            _sPrizeValueAsString = HydraUtil.GetFormattedNumberStringFromPennies(_lPrizeValue * _iBetPerLine, _iBetPerLine > 1000000000, _iBetPerLine >= 100, false, 1, _bShowAsCash);
            _sprite_CreditsFont.SetText(_sPrizeValueAsString);
            _sprite_CreditsFont.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(141));
            float delayCreditsFont = 200.0f;
            _accumulator_PickemTally.Add(_lPrizeValue * _iBetPerLine, 0, fTime + speakerZoomDuration + delayCreditsFont);
            _sprite_CreditsFont.QueueFade(fTime + speakerZoomDuration + delayCreditsFont, 0.0f, 1.0f, 0.0f);
            foreach (PhantomSprite recordPick in _sprites_RecordPicks)
            {
                recordPick.QueueFade(fTime + speakerZoomDuration, 0.0f, 1.0f, 0.0f);
                recordPick.QueueStartAnimation(fTime + speakerZoomDuration);
            }
            float durationBothRecord = _sprites_RecordPicks[0].GetAEComp().GetAnimationDuration();
            // UpdateTransitionIntroSubstate waits on this dummy action, so the buttons stay
            // disabled until it completes.
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + speakerZoomDuration + durationBothRecord, 0);
        }

        /// <summary>
        /// Polls the intro timer each frame; once it finishes, it enables the buttons and enters
        /// the wait loop. With insta-spins on, it immediately calls the click handler with a
        /// freshly constructed event, so the pick uses that event's default eventID.
        /// </summary>
        void UpdateTransitionIntroSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                foreach (var button in _buttons_Pickem)
                {
                    button.SetEnabled(true);
                }
                SwitchToSubstate(SUBSTATE_PICKEM_WAITLOOP);
                if (_bInstaSpinsEnabled)
                {
                    ButtonEvent fakeEvent = new ButtonEvent();
                    PickemButtonClicked(fakeEvent);
                }
            }
        }

        /// <summary>
        /// Replaces the intro sound with the looping crowd sound that plays while the player
        /// chooses.
        /// </summary>
        void EnterBoxWaitLoopSubstate(float fTime)
        {
            _assetMap_Game._sample_MJ3_Wheel_CreditToBonusPick.Stop();
            _assetMap_Game._sample_MJ3_BonusPick_CrowdLoop.Loop();
        }

        void UpdateBoxWaitLoopSubstate()
        {

        }

        /// <summary>
        /// Records the pick, disables all buttons so a second click can't start another reveal, and
        /// attaches the burst effects to the chosen record. It then starts timers measured from
        /// now: the winning prize is attached to layer 4 at 500 ms and the unpicked records are
        /// greyed at 1500 ms. For a multiplier the tally begins at 1000 ms; for types 1 and below
        /// the free-games outro begins at 2300 ms, and the touch sound is stopped and the hit sound
        /// raised at 3600 ms.
        /// </summary>
        void PickemButtonClicked(ButtonEvent e)
        {
            _iSelectedButtonId = e.eventID;
            _assetMap_Game._sample_MJ3_BonusPick_CrowdLoop.Stop();
            foreach (var button in _buttons_Pickem)
            {
                button.SetEnabled(false);
            }
            float delayClicked = 500.0f;
            HydraTime.StartTimer(delayClicked, false, -1, this.DelayClickedPickem);
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(6, _sprite_RecordPicksAttachBGBurstEFX, false);
            _sprite_RecordPicksAttachBGBurstEFX.StartAnimation();
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_PinkBurstMiniEFX, false);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            _sprite_PinkBurstMiniEFX.QueueStartAnimation(fTime + 500.0f);
            float delayAttach = 1500.0f;
            float delayMarquee = 2300.0f;
            float delayTransition = 3600.0f;
            // Types above 1 are the multipliers 2–5; they attach their prize only through the 500
            // ms timer.
            if (_lWinningPrizeType > 1)
            {
                _assetMap_Game._sample_MJ3_PickOutro_Muliplier.Play();
                HydraTime.StartTimer(delayAttach, false, -1, this.RevealFadedLayer);
                float delayMarqueeMultiplier = 1000.0f;
                _iNextSubstateAfterReveal = SUBSTATE_PICKEM_TALLY;
                HydraTime.StartTimer(delayMarqueeMultiplier, false, -1, this.HandleTransitionToOutro);
            }
            else if (_lWinningPrizeType == 1)
            {
                _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_AttachLMA, false);
                _assetMap_Game._sample_MJ3_BonusPick_Touch_BOW_LMA.Play();
                _iNextSubstateAfterReveal = SUBSTATE_OUTRO_TO_FG;
                _assetMap_Game._sample_MJ3_Wheel_Hit_LMA.Play(0.0f);
                HydraTime.StartTimer(delayMarquee, false, -1, this.DelayTransitionLMA);
                HydraTime.StartTimer(delayTransition, false, -1, this.PlayTransitionMusicForLMA);
                HydraTime.StartTimer(delayAttach, false, -1, this.RevealFadedLayer);
            }
            else //0
            {
                _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_AttachBoombox, false);
                _assetMap_Game._sample_MJ3_BonusPick_Touch_BoomBox.Play();
                _iNextSubstateAfterReveal = SUBSTATE_OUTRO_TO_FG;
                _assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.Play(0.0f);
                HydraTime.StartTimer(delayMarquee, false, -1, this.DelayTransitionBB);
                HydraTime.StartTimer(delayTransition, false, -1, this.PlayTransitionMusicForBoomBox);
                HydraTime.StartTimer(delayAttach, false, -1, this.RevealFadedLayer);
            }
            // Starts whichever animated attachments were built, whether they are the winner or a
            // missed prize.
            if (_sprite_AttachLMA != null)
            {
                _sprite_AttachLMA.StartAnimation();
            }
            if (_sprite_AttachBoombox != null)
            {
                _sprite_AttachBoombox.StartAnimation();
            }
        }

        /// <summary>
        /// Timer callback 500 ms after the pick; it puts the winning prize sprite into layer 4 of
        /// the chosen record.
        /// </summary>
        void DelayClickedPickem()
        {
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_winningPrize, false);
        }

        /// <summary>
        /// Timer callback for the type-0 path: it starts that path's music loops and then enters
        /// the substate stored at pick time.
        /// </summary>
        void DelayTransitionBB()
        {
            _assetMap_Game._sample_MJ3_BB_BJ_Loop.Loop(100.0f);
            _assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Loop(0.0f);
            SwitchToSubstate(_iNextSubstateAfterReveal);
        }

        void DelayTransitionLMA()
        {
            _assetMap_Game._sample_MJ3_LMA_FG_Loop.Loop(100.0f);
            _assetMap_Game._sample_MJ3_LMA_FG_CreditSync.Loop(0.0f);
            SwitchToSubstate(_iNextSubstateAfterReveal);
        }

        void HandleTransitionToOutro()
        {
            SwitchToSubstate(_iNextSubstateAfterReveal);
        }

        void PlayTransitionMusicForLMA()
        {
            _assetMap_Game._sample_MJ3_BonusPick_Touch_BOW_LMA.Stop();
            _assetMap_Game._sample_MJ3_Wheel_Hit_LMA.SetVolume(100.0f);
        }

        void PlayTransitionMusicForBoomBox()
        {
            _assetMap_Game._sample_MJ3_BonusPick_Touch_BoomBox.Stop();
            _assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.SetVolume(100.0f);
        }

        /// <summary>
        /// For each unpicked record, it hides the live pick and shows its missed copy tinted grey,
        /// with the next missed prize in layer 4. j advances only on unpicked records, so missed
        /// prizes keep their list order; for example, with record 1 picked, record 0 gets missed
        /// prize 0 and record 2 gets missed prize 1.
        /// </summary>
        void RevealFadedLayer()
        {
            int j = 0;
            for (int i = 0; i < 3; ++i)
            {
                if (i != _iSelectedButtonId)
                {
                    PhantomSprite fadedLayer = _sprites_MissedPickEmPrizes[j];
                    PhantomColor color = new PhantomColor(0.431372549f, 0.431372549f, 0.431372549f, 1);
                    fadedLayer.SetColor(color);
                    _sprites_RecordPicks[i].SetFadeLevel(0.0f);
                    _sprites_MissedRecords[i].SetColor(color);
                    _sprites_MissedRecords[i].SetFadeLevel(1.0f);
                    _sprites_MissedRecords[i].StartAnimation();
                    _sprites_MissedRecords[i].GetAEComp().ReplaceLayerWithPhantomSprite(4, fadedLayer, false);
                    j += 1;
                }
            }
        }

        /// <summary>
        /// Adds only the increase from the multiplier, because the base was already accumulated in
        /// the intro: base × type − base. Example: base 50 × bet 10 = 500 with type 3 gives 1500 −
        /// 500 = 1000, so the meter moves from 500 to 1500. The dummy timer ends at fTime + 7830.
        /// </summary>
        void EnterBoxTallySubstate(float fTime)
        {
            _sprite_CreditsFont.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            float marqueEndDelay = 6830.0f;
            long additionalPrize = _lPrizeValue * _iBetPerLine * _pickEmPrizes.prizes[0].iPrizeValue - _lPrizeValue * _iBetPerLine;
            _accumulator_PickemTally.Add(additionalPrize, marqueEndDelay, fTime);
            float transitionOutroTimerDelay = 1000;
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + marqueEndDelay + transitionOutroTimerDelay, 0);
        }

        /// <summary>
        /// Advances the count-up each frame; the outro starts only when the count has settled and
        /// the dummy timer has also finished.
        /// </summary>
        void UpdateBoxTallySubstate()
        {
            _accumulator_PickemTally.Update(_bShowAsCash, _iBetPerLine);
            if (!_accumulator_PickemTally.IsAdjusting() && _sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(SUBSTATE_OUTRO);
            }
        }

        /// <summary>
        /// Makes sure the wipe plays forward, then fades and stops all bonus sprites once the wipe
        /// has covered the screen (animDuration). It detaches the burst effects from the chosen
        /// record and calls the base-animation delegate at that same point. At animDuration + 1000
        /// the wipe is flipped and played again to uncover the screen. Example: animDuration 1500
        /// gives fades at T+1500, the reverse at T+2500 and the end timer at T+4000.
        /// </summary>
        void EnterTransitionOutroSubstate(float fTime)
        {
            if (_sprite_TransitionWipe.GetAEComp().IsFlippedPlayback())
            {
                _sprite_TransitionWipe.GetAEComp().FlipPlayback();
            }
            _sprite_TransitionWipe.SetFadeLevel(1.0f);
            _sprite_TransitionWipe.StartAnimation();
            _sprite_TransitionWipeEFX.StartAnimation();
            float animDuration = _sprite_TransitionWipe.GetAEComp().GetAnimationDuration();
            _sprite_BGBurstEFX.QueueStartAnimation(fTime + 800.0f);
            _sprite_PickEmBonusText.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmTransIn.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmTransIn.QueueStopAnimation(fTime + animDuration);
            _sprite_PickEmMeter.QueueStopAnimation(fTime + animDuration);
            _sprite_PickEmMeter.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmBonusTextEFX.QueueStopAnimation(fTime + animDuration);
            _sprite_PickEmBonusTextEFX.KillParticles();
            _sprite_BlackBKG.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmRecordFlips.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmRecordFlips.QueueStopAnimation(fTime + animDuration);
            _sprite_CreditsFont.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_winningPrize.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            float delayMissed = 800.0f;
            for (int i = 0; i < 2; ++i)
            {
                _sprites_MissedPickEmPrizes[i].QueueFade(fTime + delayMissed, 1.0f, 0.0f, 0.0f);
            }
            // Clearing layers 6 and 3 drops the background and pink bursts from the chosen record
            // before it fades.
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(6, null, false);
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(3, null, false);
            for (int i = 0; i < 3; ++i)
            {
                _sprites_RecordPicks[i].QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
                _sprites_RecordPicks[i].QueueStopAnimation(fTime + animDuration);
                _sprites_MissedRecords[i].QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
                _sprites_MissedRecords[i].QueueStopAnimation(fTime + animDuration);
            }
            HydraTime.StartTimer(animDuration, false, -1, this.DelayDelegateHandleTurnOnBaseAnimations);
            float transitionWipeReversedDuration = animDuration + 1000.0f;
            _sprite_TransitionWipe.QueueFlipAnimationPlayback(fTime + transitionWipeReversedDuration);
            _sprite_TransitionWipe.QueueStartAnimation(fTime + transitionWipeReversedDuration);
            _sprite_TransitionWipeEFX.QueueStopAnimation(fTime + transitionWipeReversedDuration);
            _sprite_TransitionWipeEFX.QueueKillParticles(fTime + transitionWipeReversedDuration);
            // Sum of the covering duration and the reverse start offset; the update step waits on
            // this before tearing down.
            float transitionWipeReversedDurationTotalTime = animDuration + transitionWipeReversedDuration;

            _sprite_BonusDummyTimer.QueueDummyAction(fTime + transitionWipeReversedDurationTotalTime, 0.0f);

        }

        void DelayDelegateHandleTurnOnBaseAnimations()
        {
            handleTurnOnBaseAnimation();
        }

        /// <summary>
        /// When the outro timer completes, it hands control back through the storyboard delegate,
        /// resets the selection and tally, unhooks the button handlers and releases all sprites
        /// before leaving to substate -1, which has no handlers registered here.
        /// </summary>
        void UpdateTransitionOutroSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                handlStartStoryboardMusicAndBangupsForBase();
                _assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Stop();
                _sprite_TransitionWipe.SetFadeLevel(0.0f);
                _sprite_TransitionWipe.StopAnimation();
                _iSelectedButtonId = -1;
                _accumulator_PickemTally.Reset();
                _iNextSubstateAfterReveal = 0;

                foreach (var button in _buttons_Pickem)
                {
                    button.onClickEventHandler = null;
                }
                DestroyPhantomSprites();
                SwitchToSubstate(-1);
            }
        }

        /// <summary>
        /// Queues the same fade-out and stop as the wipe outro, at the wipe's duration but without
        /// playing the wipe. It queues no dummy action, so its update step runs straight away.
        /// </summary>
        void EnterOutroTOFreeGames(float fTime)
        {
            float animDuration = _sprite_TransitionWipe.GetAEComp().GetAnimationDuration();
            _sprite_BGBurstEFX.QueueStartAnimation(fTime + 800.0f);
            _sprite_PickEmBonusText.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmTransIn.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmTransIn.QueueStopAnimation(fTime + animDuration);
            _sprite_PickEmMeter.QueueStopAnimation(fTime + animDuration);
            _sprite_PickEmMeter.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmBonusTextEFX.QueueStopAnimation(fTime + animDuration);
            _sprite_PickEmBonusTextEFX.KillParticles();
            _sprite_BlackBKG.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmRecordFlips.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_PickEmRecordFlips.QueueStopAnimation(fTime + animDuration);
            _sprite_CreditsFont.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            _sprite_winningPrize.QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
            float delayMissed = 800.0f;
            for (int i = 0; i < 2; ++i)
            {
                _sprites_MissedPickEmPrizes[i].QueueFade(fTime + delayMissed, 1.0f, 0.0f, 0.0f);
            }
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(6, null, false);
            _sprites_RecordPicks[_iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(3, null, false);
            for (int i = 0; i < 3; ++i)
            {
                _sprites_RecordPicks[i].QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
                _sprites_RecordPicks[i].QueueStopAnimation(fTime + animDuration);
                _sprites_MissedRecords[i].QueueFade(fTime + animDuration, 1.0f, 0.0f, 0.0f);
                _sprites_MissedRecords[i].QueueStopAnimation(fTime + animDuration);
            }
        }

        /// <summary>
        /// Runs on the first update after entering: it leaves to substate -1 at once but defers the
        /// tally reset by 1000 ms and sprite release by 2000 ms, so the sprites keep updating and
        /// drawing until then. Button handlers are cleared so no later click can restart a pick.
        /// </summary>
        void UpdateOutroToFreeGames()
        {
            _assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Stop();
            _sprite_TransitionWipe.SetFadeLevel(0.0f);
            _sprite_TransitionWipe.StopAnimation();
            _iSelectedButtonId = -1;
            HydraTime.StartTimer(1000, false, -1, this.ResetAccumulator);
            _iNextSubstateAfterReveal = 0;
            HydraTime.StartTimer(2000, false, -1, this.DestroyPhantomSprites);

            foreach (var button in _buttons_Pickem)
            {
                button.onClickEventHandler = null;
            }
            SwitchToSubstate(-1);
        }

        void ResetAccumulator()
        {
            _accumulator_PickemTally.Reset();
        }

        /// <summary>
        /// The black background is always updated because it belongs to the caller; everything else
        /// is updated only while _sprite_TransitionWipe is non-null, that is, until
        /// DestroyPhantomSprites runs.
        /// </summary>
        public void UpdateBonusGameObjects()
        {
            _sprite_BlackBKG.Update();
            if (_sprite_TransitionWipe != null)
            {
                _sprite_TransitionWipe.Update();
                _sprite_TransitionWipeEFX.Update();
                _sprite_PickEmMeter.Update();
                _sprite_PickEmTransIn.Update();
                _sprite_PickEmBonusText.Update();
                _sprite_PickEmBonusTextEFX.Update();
                _sprite_CreditsFont.Update();
                float fTime = PhantomUtil.PhantomGetTimeMS();
                // Requeues a fresh 0–360° turn whenever the previous one has finished, so the
                // record inside the trans-in composition keeps spinning.
                if (_sprite_PickEmRecord.ActionsComplete())
                {
                    _sprite_PickEmRecord.QueueRotation(fTime, _fRecordDelayTime, 0.0f, 360.0f);
                }
                _sprite_PickEmRecordFlips.Update();
                _sprite_PickEmRecord.Update();
                _sprite_BGBurstEFX.Update();
                _sprite_BonusTextAttachGoldBurstEFX.Update();
                if (_bShouldDrawPickemPrizes)
                {
                    _sprite_winningPrize.Update();
                    foreach (var sprite in _sprites_MissedPickEmPrizes)
                    {
                        sprite.Update();
                    }
                }
                foreach (var button in _buttons_Pickem)
                {
                    button.Update();
                }
                int i = 0;
                for (; i < NUM_OF_PICKEM; ++i)
                {
                    _sprites_RecordPicks[i].Update();
                    _sprites_MissedRecords[i].Update();
                }
                // Advancing the dummy timer here is what lets the substate update handlers see
                // their queued waits complete.
                _sprite_BonusDummyTimer.Update();
                _sprite_SoundHandler.Update();
                _bShouldDrawPickemPrizes = false;
            }
        }

        /// <summary>
        /// Like the update pass, it draws only the black background once the sprites have been
        /// released. The two bonus sprite groups, the missed records and the prizes are drawn only
        /// while their guards allow it.
        /// </summary>
        public void Draw()
        {
            _sprite_BlackBKG.Draw();
            if (_sprite_TransitionWipe != null)
            {
                _sprite_PickEmTransIn.Draw();
                foreach (var recordPick in _sprites_RecordPicks)
                {
                    recordPick.Draw();
                }
                foreach (var missedRecord in _sprites_MissedRecords)
                {
                    missedRecord.Draw();
                }
                _sprite_PickEmRecordFlips.Draw();
                _sprite_PickEmBonusText.Draw();
                _sprite_PickEmBonusTextEFX.Draw();
                _sprite_BonusTextAttachGoldBurstEFX.Draw();
                _sprite_PickEmMeter.Draw();
                _sprite_CreditsFont.Draw();
                _sprite_TransitionWipe.Draw();
                _sprite_TransitionWipeEFX.Draw();
                _sprite_BGBurstEFX.Draw();
                if (_bShouldDrawPickemPrizes)
                {
                    _sprite_winningPrize.Draw();
                    for (int i = 0; i < 2; ++i)
                    {
                        _sprites_MissedPickEmPrizes[i].Draw();
                    }
                }
            }
        }

        public delegate void DelegateSetWinAmountOnSlotGame();

        public delegate void DelegateHandleTurnOnBAseAnimations();

        public delegate void DelegateHandleStartStoryboardMusicAndBangupsForBase();
    }
}
