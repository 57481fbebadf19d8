/*
 * Runs a three-choice pick bonus as a substate machine, from its animated intro and the player's
 * pick through the prize reveal to an outro, and it owns every sprite and button it shows. The
 * base class's enter and update tables, filled in the constructor, drive the flow: intro, then the
 * wait loop, then a click. A click leads either to a multiplier tally and a wipe outro, or
 * straight to a hand-off outro. Callers set PickemPrizes, prizeValue, SetTallyInfo and the
 * delegates before InitBonus. They then call UpdateBonusGameObjects and Draw each frame. Timers
 * and queued sprite actions tie the steps together, and the teardown releases the sprites once a
 * final substate is reached.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
    /// <summary>
    /// These attributes turn off IL2CPP's divide-by-zero, null and array bounds checks for this
    /// class, so the index and null rules noted below must hold on their own.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class MichaelJacksonIconBlackOrWhitePickemBonus : MichaelJacksonIconBlackOrWhiteBonus
    {
        /// <summary>
        /// Callbacks into the owning slot game; each one is invoked without a null check, so it
        /// must be attached before the step that calls it.
        /// </summary>
        public delegate void DelegateSetWinAmountOnSlotGame();
        public delegate void DelegateHandleTurnOnBAseAnimations();
        public delegate void DelegateHandleStartStoryboardMusicAndBangupsForBase();

        /// <summary>
        /// Invoked once from InitBonus, so attach it with AttachSetWinAmountDelegate before
        /// InitBonus runs.
        /// </summary>
        public DelegateSetWinAmountOnSlotGame setWinAmountOnSlotGame;
        public DelegateHandleTurnOnBAseAnimations handleTurnOnBaseAnimation;
        public DelegateHandleStartStoryboardMusicAndBangupsForBase handlStartStoryboardMusicAndBangupsForBase;
        /// <summary>
        /// Count of pick choices, buttons, record sprites and prizes; the prize list must hold at
        /// least this many entries, and one fewer missed prize is kept because index 0 is the
        /// winner.
        /// </summary>
        const int NUM_OF_PICKEM = 3;

        //Sub States
        private const int SUBSTATE_INTRO = 200;
        /// <summary>
        /// The intro (200) moves to the wait loop (202) and a click then leads to the tally (203)
        /// and the wipe outro (205), or to the hand-off outro (204); both outros end by switching
        /// to substate -1.
        /// </summary>
        private const int SUBSTATE_OUTRO = 205;
        private const int SUBSTATE_PICKEM_TRANSIN = 201;
        private const int SUBSTATE_PICKEM_WAITLOOP = 202;
        private const int SUBSTATE_PICKEM_TALLY = 203;
        private const int SUBSTATE_OUTRO_TO_FG = 204;

        /// <summary>
        /// Supplies element coordinates, animation data, particles, textures and sound samples;
        /// most sprites take a Clone of its data so their playback state stays separate from the
        /// map's copy.
        /// </summary>
        private MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;

        //sprites
        private PhantomSprite _sprite_SoundHandler;
        /// <summary>
        /// Midpoint of the game box, used as the anchor for the backgrounds, the transitions and
        /// the full-screen effects.
        /// </summary>
        private PhantomPoint _point_CenterScreen;
        private PhantomSprite _sprite_TransitionWipe;
        private PhantomSprite _sprite_TransitionWipeEFX;
        private PhantomSprite _sprite_PickEmRecordFlips;
        private PhantomSprite _sprite_PinkBurstMiniEFX;
        private PhantomSprite _sprite_PickEmRecord;
        private PhantomSprite _sprite_PickEmTransIn;
        private PhantomSprite _sprite_PickEmBonusText;
        private PhantomSprite _sprite_PickEmBonusTextEFX;
        private PhantomSprite _sprite_PickEmMeter;
        private PhantomSprite _sprite_CreditsFont;
        private PhantomSprite _sprite_BGBurstEFX;
        private PhantomSprite _sprite_BonusTextAttachGoldBurstEFX;
        private PhantomSprite _sprite_RecordPicksAttachBGBurstEFX;
        private PhantomSprite _sprite_BlackBKG;
        private PhantomSprite _sprite_AttachBoombox;
        private PhantomSprite _sprite_AttachBOW;
        /// <summary>
        /// One record sprite per pick, indexed by the button event ID; a sprite is replaced by its
        /// missed copy once the reveal fades it out.
        /// </summary>
        private PhantomSprite[] _sprites_RecordPicks = null;

        //buttons
        private List<HydraPhantomButton> _buttons_Pickem;

        //private classMember variables
        private bool _bShouldDrawPickemPrizes;
        /// <summary>
        /// Used as the duration argument when the spinning record's 0 to 360 rotation is re-queued
        /// in UpdateBonusGameObjects.
        /// </summary>
        private float _fRecordDelayTime;
        /// <summary>
        /// Base credit award for the bonus in per-line units; the displayed amount is this times
        /// the bet per line, for example 50 × 2 = 100.
        /// </summary>
        private long _lPrizeValue;
        private String _sPrizeValueAsString;
        private MichaelJacksonIconBlackOrWhiteCreditAccumulator _accumulator_PickemTally;
        /// <summary>
        /// Entry 0 is the prize the player wins whatever they click; entries 1 and 2 are shown on
        /// the two records not picked.
        /// </summary>
        private PhantomPrizeList<PhantomPrize> _pickEmPrizes;
        /// <summary>
        /// Gray prize sprites laid onto the missed records during the reveal, filled in prize-list
        /// order from entries 1 and 2.
        /// </summary>
        private PhantomSprite[] _sprites_MissedPickEmPrizes;
        /// <summary>
        /// Copies of the record picks whose animation starts at the last frame; they are drawn gray
        /// in place of the records not picked.
        /// </summary>
        private PhantomSprite[] _sprites_MissedRecords;
        /// <summary>
        /// Sprite for prize entry 0; it is the sprite placed on the chosen record 500 ms after the
        /// click.
        /// </summary>
        private PhantomSprite _sprite_winningPrize;
        /// <summary>
        /// Index of the clicked pick, taken from the button event ID; -1 after the outro.
        /// </summary>
        private int _iSelectedButtonId;
        /// <summary>
        /// Substate chosen by the click and read later by timer callbacks, so the callbacks don't
        /// need to know which prize won.
        /// </summary>
        private int _iNextSubstateAfterReveal;
        private bool _bShowAsCash;
        private long _iBetPerLine;
        /// <summary>
        /// Prize type of entry 0: 0 and 1 pick the two animated prizes and 2 to 5 pick the
        /// multiplier textures; a value above 1 makes the click run the multiplier path.
        /// </summary>
        private long _lWinningPrizeType;
        /// <summary>
        /// When set, the intro makes the pick on its own as soon as the buttons are enabled.
        /// </summary>
        private bool _bInstaSpinsEnabled;
        

        /// <summary>
        /// Write-only from outside; it must be set before InitBonus, which reads entries 0 to 2.
        /// </summary>
        public PhantomPrizeList<PhantomPrize> PickemPrizes
        {
            private get { return _pickEmPrizes; }
            set { _pickEmPrizes = value; }
        }

        /// <summary>
        /// Write-only from outside; it must be set before the intro, which formats and tallies it.
        /// </summary>
        public long prizeValue
        {
            private get { return _lPrizeValue; }
            set { _lPrizeValue = value; }
        }

        /// <summary>
        /// Stores the shared black background, fits it over the game box hidden, resets the prize
        /// state and registers the substate handlers; no bonus sprites exist until InitBonus.
        /// </summary>
        public MichaelJacksonIconBlackOrWhitePickemBonus(MichaelJacksonIconBlackOrWhiteAssetMap assetMap_game, PhantomSprite blackBKG,bool bInstaSpinsEnabled)
        {
            _assetMap_Game = assetMap_game;
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint((int) MJ3Element.MongoosePickEm_GameBox);

            _fRecordDelayTime = 15500.0f;

            _sprite_BlackBKG = blackBKG;
            _sprite_BlackBKG.SetFadeLevel(0);
            _sprite_BlackBKG.SetMidPosition(_point_CenterScreen);

            // Scale is box size over texture size, so a 1920-wide box and a 64-wide texture give
            // an X scale of 30 and the background exactly covers the box.
            float fScaleX = _assetMap_Game.Coords.GetRect((int)MJ3Element.MongoosePickEm_GameBox).w / blackBKG.GetPhantomTexture().GetWidth();
            _sprite_BlackBKG.SetXScale(fScaleX);
            float fScaleY = _assetMap_Game.Coords.GetRect((int)MJ3Element.MongoosePickEm_GameBox).h / blackBKG.GetPhantomTexture().GetHeight();
            _sprite_BlackBKG.SetYScale(fScaleY);

            // -1 marks the prize value and the prize type as not yet set; InitPickemPrizeSprites
            // and the setter replace them.
            _lPrizeValue = -1;
            _lWinningPrizeType = -1; 
            _sPrizeValueAsString = String.Empty;
            _bShouldDrawPickemPrizes = false;

            _iNextSubstateAfterReveal = 0;

            _sprite_SoundHandler = new PhantomSprite();

            _buttons_Pickem = new List<HydraPhantomButton>();

            // Each substate id maps to an enter function, which takes the switch time, and an
            // update function polled afterwards; Dictionary.Add throws on a repeated key, so each
            // id is registered once.
            bonusEnterFuncs.Add(SUBSTATE_INTRO, EnterTransitionIntroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_OUTRO, EnterTransitionOutroSubstate);
            bonusEnterFuncs.Add(SUBSTATE_PICKEM_WAITLOOP, EnterBoxWaitLoopSubstate);
            bonusEnterFuncs.Add(SUBSTATE_PICKEM_TALLY, EnterBoxTallySubstate);
            bonusEnterFuncs.Add(SUBSTATE_OUTRO_TO_FG, EnterOutroTOFreeGames);

            bonusUpdateFuncs.Add(SUBSTATE_INTRO, UpdateTransitionIntroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_OUTRO, UpdateTransitionOutroSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_PICKEM_WAITLOOP, UpdateBoxWaitLoopSubstate);
            bonusUpdateFuncs.Add(SUBSTATE_PICKEM_TALLY, UpdateBoxTallySubstate);
            bonusUpdateFuncs.Add(SUBSTATE_OUTRO_TO_FG, UpdateOutroToFreeGames);
            _bInstaSpinsEnabled = bInstaSpinsEnabled;
        }

        /// <summary>
        /// Needed before the wipe outro ends, since UpdateTransitionOutroSubstate calls it without
        /// a null check.
        /// </summary>
        public void AttachStartStoryboardMusicAndBangupsForBaseDelegate(DelegateHandleStartStoryboardMusicAndBangupsForBase delegateMethod) 
        {
            handlStartStoryboardMusicAndBangupsForBase = delegateMethod;
        }

        /// <summary>
        /// Init the state machine and logic here
        /// </summary>
        public override void InitBonus()
        {
            // Order matters: the arrays must exist before InitPhantomSprites fills them in
            // SetupRecordPicks, and the accumulator needs the credits font that InitPhantomSprites
            // creates.
            base.InitBonus();

            // The missed prize array is one shorter because prize entry 0 goes to the chosen
            // record rather than to a missed one.
            this._sprites_RecordPicks = new PhantomSprite[NUM_OF_PICKEM];
            this._sprites_MissedPickEmPrizes = new PhantomSprite[NUM_OF_PICKEM - 1];
            this._sprites_MissedRecords = new PhantomSprite[NUM_OF_PICKEM];


            InitPhantomSprites();
            this._accumulator_PickemTally = new MichaelJacksonIconBlackOrWhiteCreditAccumulator(this._sprite_CreditsFont);          

            // Reads PickemPrizes, so the prize list must be set by now.
            InitPickemPrizeSprites();
            InitPickemButtons();
            // Calls the attached delegate with no null check.
            setWinAmountOnSlotGame();

            // Starts the intro; its enter function queues all intro animations relative to the
            // switch time.
            SwitchToSubstate(SUBSTATE_INTRO);
        }

        /// <summary>
        /// Must be attached before InitBonus.
        /// </summary>
        public void AttachSetWinAmountDelegate(DelegateSetWinAmountOnSlotGame delegateMethod) 
        {
            setWinAmountOnSlotGame = delegateMethod;
        }

        /// <summary>
        /// Called when the wipe in the standard outro finishes covering the screen.
        /// </summary>
        public void AttachTurnOnBaseAnimationDelegate(DelegateHandleTurnOnBAseAnimations delegateMethod) 
        {
            handleTurnOnBaseAnimation = delegateMethod;
        }

        /// <summary>
        /// Builds one button per pick from consecutive click-zone elements, so zone ids must follow
        /// ClickZone1 in order; the button list is cleared first so a repeat call won't add
        /// duplicates.
        /// </summary>
        private void InitPickemButtons()
        {
            int clickZoneDataId = (int) MJ3Element.MongoosePickEm_ClickZone1;
            _buttons_Pickem.Clear();

            for (int i = 0; i < NUM_OF_PICKEM; i++)
            {
                // The click rectangle serves both as the hit area and, through its center, as the
                // button's anchor.
                PhantomRect rect = _assetMap_Game.Coords.GetRect(clickZoneDataId);
                HydraPhantomButton pickemButton = new HydraPhantomButton(rect, rect.Center());
                pickemButton.onClickEventHandler = PickemButtonClicked;
                // The event ID is the pick index, which PickemButtonClicked uses to index the
                // record arrays.
                pickemButton.SetEventID(i);
                // Buttons start disabled and visible; UpdateTransitionIntroSubstate enables them
                // once the intro timer finishes.
                pickemButton.SetEnabled(false);
                pickemButton.SetVisible(true);
                _buttons_Pickem.Add(pickemButton);

                clickZoneDataId += 1;
            }
        }

        /// <summary>
        /// Creates every bonus sprite and nests effect sprites into layers of the compositions;
        /// DestroyPhantomSprites later releases them by those same layer ids.
        /// </summary>
        private void InitPhantomSprites()
        {
            _sprite_BonusTextAttachGoldBurstEFX = PhantomSpriteFactory.CreateParticleSprite(
            _assetMap_Game._particle_PickEm_GoldBurst.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);

            _sprite_BGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Burst.Clone(), _point_CenterScreen, 1.0f, true, true);

            _sprite_RecordPicksAttachBGBurstEFX = PhantomSpriteFactory.CreateParticleSprite(
                _assetMap_Game._particle_BG_Burst.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);

            _sprite_PinkBurstMiniEFX = PhantomSpriteFactory.CreateParticleSprite(
                _assetMap_Game._particle_PickEm_PinkBurst_Mini.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);

            _sprite_PickEmBonusTextEFX = PhantomSpriteFactory.CreateParticleSprite(
            _assetMap_Game._particle_Pickem_Bonus_Text, _point_CenterScreen, 1.0f, true, true);

            _sprite_TransitionWipeEFX = PhantomSpriteFactory.CreateParticleSprite(
            _assetMap_Game._particle_Transition_Wipe.Clone(), _point_CenterScreen, 1, true, true);

            _sprite_TransitionWipe = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_Game._aeComp_Transition_Wipe_AECompData.Clone(), _point_CenterScreen);


            // Must run before the transition-in composition below is built; it fills both record
            // arrays.
            SetupRecordPicks();

            _sprite_PickEmRecordFlips = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Record_Flips_AECompData,
                _point_CenterScreen);


            _sprite_PickEmTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_Game._aeComp_PickEm_Trans_In_AECompData.Clone(), _point_CenterScreen);

            PhantomSprite phantom_Particle_ATTACH_PickEm_Trans_In01 = PhantomSpriteFactory.CreateParticleSprite(
                _assetMap_Game._particle_ATTACH_PickEm_Trans_In01.Clone(), _point_CenterScreen, 1.0f, true, true);

            PhantomSprite phantom_Particle_ATTACH_PickEm_Trans_In02 = PhantomSpriteFactory.CreateParticleSprite(
                _assetMap_Game._particle_ATTACH_PickEm_Trans_In02.Clone(), _point_CenterScreen, 1.0f, true, true);

            PhantomSprite phantom_AEcomp_ATTACH_PickEm_Speaker = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_Game._aeComp_PickEm_ATTACH_Speaker_AECompData.Clone(), _point_CenterScreen);

            this._sprite_PickEmRecord = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                _assetMap_Game._aeComp_PickEm_Record_AECompData.Clone());

            // Replacing composition layers with sprites makes the particles and speakers play as
            // part of the transition-in animation at those layer positions.
            this._sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.G_EFX_Back, phantom_Particle_ATTACH_PickEm_Trans_In01);

            this._sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.G_EFX_FrontOfLedger, phantom_Particle_ATTACH_PickEm_Trans_In02);

            // Two separate clones of the speaker, so each layer owns an independent copy.
            this._sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.G_Symbol1_UnwrittenData, phantom_AEcomp_ATTACH_PickEm_Speaker.Clone());

            this._sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.G_WinningLabel, phantom_AEcomp_ATTACH_PickEm_Speaker.Clone());

            // The record attached here is the one UpdateBonusGameObjects keeps spinning.
            this._sprite_PickEmTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(
               (int)MJ3SpriteLayer.G_BBCloud_BackConeLights, this._sprite_PickEmRecord);

            // Built with the prize string while it is still empty and sized to the credits
            // element's width; the intro sets the real text later.
            _sprite_CreditsFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_CreditsMeter,
            _assetMap_Game.Coords.GetMidPoint((int)MJ3Element.Mongoose_Reel_1_Credits), 0, _sPrizeValueAsString,
            _assetMap_Game.Coords.GetRect((int)MJ3Element.Mongoose_Reel_1_Credits).w);

            _sprite_PickEmMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_PickEm_Meter_AECompData.Clone(),
                _assetMap_Game.Coords.GetMidPoint((int)MJ3Element.MongoosePickEm_Meter));

            PhantomSprite phamtonParticle_Meter_Sparkle = PhantomSpriteFactory.CreateParticleSprite(
                _assetMap_Game._particle_Meter_Sparkle.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);

            this._sprite_PickEmMeter.GetAEComp().ReplaceLayerWithPhantomSprite(
            (int)MJ3SpriteLayer.Meter_Edge_Sparkle, phamtonParticle_Meter_Sparkle);

            // Makes the sparkle attached to the meter animate together with the meter.
            this._sprite_PickEmMeter.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            this._sprite_PickEmBonusText = PhantomSpriteFactory.CreateAnimatingAECompSprite(
            _assetMap_Game._aeComp_PickEm_Bonus_Text_AECompData, _point_CenterScreen);

            // The gold burst attached here is started 700 ms after the black background in the
            // intro.
            this._sprite_PickEmBonusText.GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.G_Reel2, this._sprite_BonusTextAttachGoldBurstEFX);
        }

        /// <summary>
        /// For each pick, builds a live record and a missed-record twin at the matching Pic
        /// element, each carrying its own particle sprite on the logo layer.
        /// </summary>
        private void SetupRecordPicks()
        {
            const int ePicknRecordTemplate = (int) MJ3Element.MongoosePickEm_Pic1;
            int iCurrentPick = ePicknRecordTemplate;

            for (int i = 0; i < NUM_OF_PICKEM; i++)
            {
                int k = 0;

                PhantomSprite particle_PickEm_Record_Picks = PhantomSpriteFactory.CreateParticleSprite(
                    _assetMap_Game._particle_PickEm_Record_Picks.Clone(), new PhantomPoint(0, 0), 1.0f, true, true);

                // Element ids are walked from Pic1 upward, so pick i sits at element Pic1 + i.
                this._sprites_RecordPicks[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    _assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(iCurrentPick));

                this._sprites_RecordPicks[i].GetAEComp().ReplaceLayerWithPhantomSprite(
                    (int)MJ3SpriteLayer.VelranexLogo, particle_PickEm_Record_Picks);

                // The missed copy gets a clone of the particle so the two sprites don't share one
                // instance.
                this._sprites_MissedRecords[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    _assetMap_Game._aeComp_PickEm_Record_Picks_AECompData.Clone(), _assetMap_Game.Coords.GetMidPoint(iCurrentPick));

                this._sprites_MissedRecords[i].GetAEComp().ReplaceLayerWithPhantomSprite(
                    (int)MJ3SpriteLayer.VelranexLogo, particle_PickEm_Record_Picks.Clone());


                // Moving the start frame to the end frame makes the missed record begin from its
                // final frame whenever it starts.
                this._sprites_MissedRecords[i].GetAEComp().SetStartFrame(this._sprites_MissedRecords[i].GetAEComp().GetEndFrame());


                // Disables layers 0 to 2 except layer i, so each record shows only its own
                // variant; for example pick 1 keeps layer 1 and hides layers 0 and 2.
                for (; k < NUM_OF_PICKEM; k++)
                {
                    if (k != i)
                    {
                        this._sprites_RecordPicks[i].GetAEComp().SetLayerDisabled(k, true);

                        this._sprites_MissedRecords[i].GetAEComp().SetLayerDisabled(k, true);
                    }
                }

                iCurrentPick++;
            }
        }

        /// <summary>
        /// Builds the winning prize sprite and the two missed prize sprites from the prize list,
        /// then allows them to be drawn.
        /// </summary>
        private void InitPickemPrizeSprites()
        {
            this._sprite_AttachBoombox = null;
            this._sprite_AttachBOW = null;
            // Entry 0 always becomes the winning prize type that the click logic branches on.
            this._lWinningPrizeType = _pickEmPrizes.prizes[0].iPrizeValue;
            this._sprite_winningPrize = getPrizeSprite(this._lWinningPrizeType);

            // Entries 1 and 2 go to missed slots 0 and 1 in that order.
            for (int i = 0; i < NUM_OF_PICKEM - 1; i++)
            {
                long prizeValue = _pickEmPrizes.prizes[i + 1].iPrizeValue;

                _sprites_MissedPickEmPrizes[i] = getPrizeSprite(prizeValue);
            }

            // Cleared again at the end of the first UpdateBonusGameObjects pass, so the prizes are
            // drawn on their own only until then; after that they show through the record layers
            // they are attached to.
            _bShouldDrawPickemPrizes = true;
        }

        /// <summary>
        /// Maps a prize type to a sprite: 0 and 1 give animated compositions and 2 to 5 give
        /// multiplier textures; any other value returns a plain new sprite.
        /// </summary>
        private PhantomSprite getPrizeSprite(long value)
        {
            PhantomSprite prizeSprite = new PhantomSprite();

            // The range test keeps the int cast and the switch to values 0 to 5; the blank sprite
            // is returned for anything outside them.
            if (value >= 0 && value <= 5)
            {
                switch ((int)value)
                {
                    case 0:
                        prizeSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                            _assetMap_Game._aeComp_PickEm_BB_AECompData.Clone());

                        // Each call for type 0 or 1 overwrites the attach field, so it ends up
                        // pointing at the last sprite created for that type, whether winning or
                        // missed.
                        this._sprite_AttachBoombox = prizeSprite;
                        break;
                    case 1:
                        prizeSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                            _assetMap_Game._aeComp_PickEm_BW_AECompData.Clone());

                        this._sprite_AttachBOW = prizeSprite;
                        break;
                    case 2:
                        prizeSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_2X);
                        break;
                    case 3:
                        prizeSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_3X);
                        break;
                    case 4:
                        prizeSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_4X);
                        break;
                    case 5:
                        prizeSprite = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_Multiplier_5X);
                        break;
                }
            }

            return prizeSprite;
        }

        /// <summary>
        /// Releases every bonus sprite, attached layer sprites included, and nulls the fields;
        /// UpdateBonusGameObjects and Draw use the null wipe sprite as the sign that teardown has
        /// happened.
        /// </summary>
        private void DestroyPhantomSprites()
        {
            this._sprite_BonusTextAttachGoldBurstEFX.nullPointers();
            this._sprite_BonusTextAttachGoldBurstEFX = null;

            this._sprite_BGBurstEFX.nullPointers();
            this._sprite_BGBurstEFX = null;

            this._sprite_RecordPicksAttachBGBurstEFX.nullPointers();
            this._sprite_RecordPicksAttachBGBurstEFX = null;
            

            this._sprite_PinkBurstMiniEFX.KillParticles();
            this._sprite_PinkBurstMiniEFX.nullPointers();
            this._sprite_PinkBurstMiniEFX = null;

            this._sprite_PickEmBonusTextEFX.KillParticles();
            this._sprite_PickEmBonusTextEFX.nullPointers();
            this._sprite_PickEmBonusTextEFX = null;

            this._sprite_TransitionWipeEFX.KillParticles();
            this._sprite_TransitionWipeEFX.nullPointers();
            this._sprite_TransitionWipeEFX = null;

            this._sprite_TransitionWipe.nullPointers();
            this._sprite_TransitionWipe = null;

            DestroyRecordPicks();

            this._sprite_PickEmRecordFlips.nullPointers();
            this._sprite_PickEmRecordFlips = null;


            // The layer replacements attached in InitPhantomSprites are released through their
            // layers, because only the parent compositions are kept in fields.
            this._sprite_PickEmTransIn.GetAEComp().GetLayer((int)MJ3SpriteLayer.G_EFX_Back).GetReplacementSprite().nullPointers();
            this._sprite_PickEmTransIn.GetAEComp().GetLayer((int)MJ3SpriteLayer.G_EFX_FrontOfLedger).GetReplacementSprite().nullPointers();
            this._sprite_PickEmTransIn.GetAEComp().GetLayer((int)MJ3SpriteLayer.G_Symbol1_UnwrittenData).GetReplacementSprite().nullPointers();
            this._sprite_PickEmTransIn.GetAEComp().GetLayer((int)MJ3SpriteLayer.G_WinningLabel).GetReplacementSprite().nullPointers();

             this._sprite_PickEmTransIn.nullPointers();
            this._sprite_PickEmTransIn = null;

            this._sprite_PickEmRecord.nullPointers();
            this._sprite_PickEmRecord = null;

            this._sprite_CreditsFont.nullPointers();
            this._sprite_CreditsFont = null;

            this._sprite_PickEmMeter.GetAEComp().GetLayer((int)MJ3SpriteLayer.Meter_Edge_Sparkle).GetReplacementSprite().nullPointers();
            this._sprite_PickEmMeter.nullPointers();
            this._sprite_PickEmMeter = null;


            this._sprite_PickEmBonusText.nullPointers();
            this._sprite_PickEmBonusText = null;
            
            // The winning prize is released after DestroyRecordPicks, which may already have
            // released the same object as the chosen record's prize layer.
            if (this._sprite_winningPrize != null)
            {
                this._sprite_winningPrize.nullPointers();
                this._sprite_winningPrize = null;
            }

            // Bound of 2 matches the missed prize array length of NUM_OF_PICKEM - 1.
            for (int i = 0; i < 2; i++)
            {
                this._sprites_MissedPickEmPrizes[i].nullPointers();
                this._sprites_MissedPickEmPrizes[i] = null;
            }

            this._sprites_MissedPickEmPrizes = null;

            // Forces a garbage collection right after the large batch of released sprites.
            System.GC.Collect();
        }

        /// <summary>
        /// Releases the replacement sprite on each record layer the bonus can fill, skipping empty
        /// layers; the outro clears the microphone and burst layers, and some records never get a
        /// prize layer.
        /// </summary>
        private void DestroyRecordPicks()
        {
            for (int i = 0; i < NUM_OF_PICKEM; i++)
            {

                // Only the chosen record gets the microphone and burst layers, and
                // HideAllPickemGraphics clears them again, so each layer is checked for null
                // first.
                if (this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.Microphone).GetReplacementSprite() != null)
                {
                    this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.Microphone).GetReplacementSprite().nullPointers();
                }
                if (this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger).GetReplacementSprite() != null)
                {
                    this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger).GetReplacementSprite().nullPointers(); 
                }
                if (this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.VelranexLogo).GetReplacementSprite() != null)
                {
                    this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.VelranexLogo).GetReplacementSprite().nullPointers();
                }
                if (this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.BattleOfWheels_RecordBonusing).GetReplacementSprite() != null)
                {
                    this._sprites_RecordPicks[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.BattleOfWheels_RecordBonusing).GetReplacementSprite().nullPointers();
                }

                this._sprites_RecordPicks[i].nullPointers();
                this._sprites_RecordPicks[i] = null;


                // A missed record's prize layer is filled only by the reveal, so it may still be
                // empty here.
                if (this._sprites_MissedRecords[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger).GetReplacementSprite() != null)
                {
                    this._sprites_MissedRecords[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger).GetReplacementSprite().nullPointers();
                }

                if (this._sprites_MissedRecords[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.VelranexLogo).GetReplacementSprite() != null)
                {
                    this._sprites_MissedRecords[i].GetAEComp().GetLayer((int)MJ3SpriteLayer.VelranexLogo).GetReplacementSprite().nullPointers();
                }

                this._sprites_MissedRecords[i].nullPointers();
                this._sprites_MissedRecords[i] = null;
            }

            // The arrays themselves are dropped; they aren't rebuilt until InitBonus runs again.
            this._sprites_RecordPicks = null;
            this._sprites_MissedRecords = null;
        }
        /// <summary>
        /// Must be called before the intro, which multiplies the prize by betPerLine and formats it
        /// with showAsCash.
        /// </summary>
        public void SetTallyInfo(bool showAsCash, long betPerLine)
        {
            _bShowAsCash = showAsCash;
            _iBetPerLine = betPerLine;
        }

        /// <summary>
        /// Queues the whole intro against fTime: transition in, then background, bonus text,
        /// records, meter and credits, and it ends with a dummy action that marks the intro's end.
        /// </summary>
        private void EnterTransitionIntroSubstate(float fTime)
        {
            this._assetMap_Game._sample_MJ3_Wheel_CreditToBonusPick.Play();

            this._sprite_PickEmTransIn.QueueFade(fTime, 0, 1, 0);

            this._sprite_PickEmTransIn.QueueStartAnimation(fTime);

            // Offsets stack: the background at +972 ms, the gold burst at 972 + 700 = 1672 ms, and
            // the records and meter at 972 + 1500 = 2472 ms.
            const float fLedgerTransInDelay = 972.0f;
            this._sprite_BlackBKG.QueueFade(fTime + fLedgerTransInDelay, 0, 1, 0);

            this._sprite_PickEmBonusTextEFX.QueueStartAnimation(fTime + fLedgerTransInDelay);

            const float fPickEmBonusTextBurstEFXDelay = 700.0f;
            // The burst is attached to a layer of the bonus text, which itself starts only 50 ms
            // after fTime.
            this._sprite_BonusTextAttachGoldBurstEFX.QueueStartAnimation(fTime + fLedgerTransInDelay + fPickEmBonusTextBurstEFXDelay);

            const float fPickEmBonusTextDelay = 50;
            this._sprite_PickEmBonusText.QueueFade(fTime + fPickEmBonusTextDelay, 0, 1, 0);

            this._sprite_PickEmBonusText.QueueStartAnimation(fTime + fPickEmBonusTextDelay);

            const float fRecordTransInDelay = fLedgerTransInDelay + 1500.0f;
            this._sprite_PickEmRecordFlips.QueueFade(fTime + fRecordTransInDelay, 0, 1, 0);
            this._sprite_PickEmRecordFlips.QueueStartAnimation(fTime + fRecordTransInDelay);

            this._sprite_PickEmMeter.QueueFade(fTime + fRecordTransInDelay, 0, 1, 0);
            this._sprite_PickEmMeter.QueueStartAnimation(fTime + fRecordTransInDelay);



            // Example: prize 50 at bet 2 formats 100 pennies; the flags depend on the bet, so a
            // bet of at least 100 sets the second one.
            this._sPrizeValueAsString = HydraUtil.GetFormattedNumberStringFromPennies(_lPrizeValue * _iBetPerLine, _iBetPerLine > 1000000000, _iBetPerLine >= 100, false, 1, _bShowAsCash);
            this._sprite_CreditsFont.SetText(_sPrizeValueAsString);
            this._sprite_CreditsFont.SetMidPosition(_assetMap_Game.Coords.GetMidPoint((int)MJ3Element.Mongoose_Reel_1_Credits));

            const float fCreditTransInDelay = 200;
            // Adds the base award with zero as the second argument, the same slot the tally uses
            // for its 6830 ms count-up, starting at 2472 + 200 = 2672 ms, when the credits font
            // fades in.
            this._accumulator_PickemTally.Add(_lPrizeValue * _iBetPerLine, 0, fTime + fRecordTransInDelay + fCreditTransInDelay);
            this._sprite_CreditsFont.QueueFade(fTime + fRecordTransInDelay + fCreditTransInDelay, 0, 1, 0);

            // All three records fade in and start together with the flips at +2472 ms.
            foreach (PhantomSprite rp in this._sprites_RecordPicks)
            {
                rp.QueueFade(fTime + fRecordTransInDelay, 0, 1, 0);
                rp.QueueStartAnimation(fTime + fRecordTransInDelay);
            }

            //dummy
            float totalDuration = this._sprites_RecordPicks[0].GetAEComp().GetAnimationDuration();
            // The dummy action fires when the first record's animation has finished;
            // UpdateTransitionIntroSubstate polls it to end the intro.
            this._sprite_BonusDummyTimer.QueueDummyAction(fTime + fRecordTransInDelay + totalDuration, 0.0f);
        }

        /// <summary>
        /// Waits for the intro timer, then enables the buttons and enters the wait loop.
        /// </summary>
        private void UpdateTransitionIntroSubstate()
        {
            if (this._sprite_BonusDummyTimer.ActionsComplete())
            {
                foreach (HydraPhantomButton hpb in this._buttons_Pickem)
                {
                    hpb.SetEnabled(true);
                }

                this.SwitchToSubstate(SUBSTATE_PICKEM_WAITLOOP);

                // The automatic pick passes a fresh ButtonEvent, so its eventID decides which
                // record is chosen.
                if (_bInstaSpinsEnabled)
                {
                    ButtonEvent event1 = new ButtonEvent();
                    PickemButtonClicked(event1);
                }
            }
        }

        /// <summary>
        /// Swaps the intro sound for the looping crowd sound while the player decides.
        /// </summary>
        private void EnterBoxWaitLoopSubstate(float fTime)
        {

            this._assetMap_Game._sample_MJ3_Wheel_CreditToBonusPick.Stop();
            this._assetMap_Game._sample_MJ3_BonusPick_CrowdLoop.Loop();

        }

        /// <summary>
        /// Does nothing per frame; the wait ends only through PickemButtonClicked.
        /// </summary>
        private void UpdateBoxWaitLoopSubstate()
        {
            
        }

        /// <summary>
        /// Handles a pick: it disables all buttons, starts the burst effects on the chosen record
        /// and schedules the reveal and transition timers, branching on the winning prize type, not
        /// on which record was clicked.
        /// </summary>
        private void PickemButtonClicked(ButtonEvent e)
        {
            // This id indexes the record arrays, so it must be 0 to 2 because array bounds checks
            // are off.
            this._iSelectedButtonId = e.eventID;
            this._assetMap_Game._sample_MJ3_BonusPick_CrowdLoop.Stop();

            foreach (HydraPhantomButton pickButton in this._buttons_Pickem)
            {
                pickButton.SetEnabled(false);
            }

            const float fPickEmRecordBurstDelay = 500.0f;
            // After 500 ms, DelayClickedPickem puts the winning prize sprite on the chosen record.
            HydraTime.StartTimer(fPickEmRecordBurstDelay, false, -1, DelayClickedPickem);
            this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.BattleOfWheels_RecordBonusing, this._sprite_RecordPicksAttachBGBurstEFX);
            this._sprite_RecordPicksAttachBGBurstEFX.StartAnimation();

            this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.Microphone, this._sprite_PinkBurstMiniEFX);

            const float fPickEmPinkBurstMiniDelay = 500.0f;
            // The pink burst is queued against the current clock, not a substate time, because
            // clicks come between substates.
            float now = PhantomUtil.PhantomGetTimeMS();
            this._sprite_PinkBurstMiniEFX.QueueStartAnimation(now + fPickEmPinkBurstMiniDelay);

            const float fRecordRevealDelay = 1500.0f;
            const float fTransitionMusicPlayDelay = 2300.0f;
            const float fHandleTransitionDelay = 3600.0f;
            // MULTIPLIER
            if (_lWinningPrizeType > 1)
            {
                // Multiplier path: the gray reveal runs at 1500 ms and the switch to the tally at
                // 1000 ms.
                this._assetMap_Game._sample_MJ3_PickOutro_Muliplier.Play();

                HydraTime.StartTimer(fRecordRevealDelay, false, -1, RevealFadedLayer);
                const float fTransitionToPickemTallyDelay = 1000.0f;
                // HandleTransitionToOutro reads this to enter the tally.
                this._iNextSubstateAfterReveal = SUBSTATE_PICKEM_TALLY;

                HydraTime.StartTimer(fTransitionToPickemTallyDelay, false, -1, HandleTransitionToOutro);
                
            }
            // BOW
            else if (this._lWinningPrizeType == 1)
            {
                // For type 1 the winning sprite is the attach sprite, unless a missed prize of the
                // same type was created later and overwrote the field.
                this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
                    (int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger, this._sprite_AttachBOW);

                this._assetMap_Game._sample_MJ3_BonusPick_Touch_BOW_LMA.Play();
                this._iNextSubstateAfterReveal = SUBSTATE_OUTRO_TO_FG;

                this._assetMap_Game._sample_MJ3_Wheel_Hit_BOW.Play();

                // The switch happens at 2300 ms, the sound change at 3600 ms and the gray reveal
                // at 1500 ms.
                HydraTime.StartTimer(fTransitionMusicPlayDelay, false, -1, DelayTransitionBOW);
                HydraTime.StartTimer(fHandleTransitionDelay, false, -1, PlayTransitionMusicForBOW);
                HydraTime.StartTimer(fRecordRevealDelay, false, -1, RevealFadedLayer);
            }
            // BOOMBOX
            else
            {
                // Same timings as the type 1 path, with the other loop and hit sounds.
                this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
                    (int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger, this._sprite_AttachBoombox);

                this._assetMap_Game._sample_MJ3_BonusPick_Touch_BoomBox.Play();
                this._iNextSubstateAfterReveal = SUBSTATE_OUTRO_TO_FG;

                this._assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.Play();

                HydraTime.StartTimer(fTransitionMusicPlayDelay, false, -1, DelayTransitionBB);
                HydraTime.StartTimer(fHandleTransitionDelay, false, -1, PlayTransitionMusicForBoomBox);
                HydraTime.StartTimer(fRecordRevealDelay, false, -1, RevealFadedLayer);
            }

            // Starts whichever animated prize sprites exist, whether they won or missed.
            if (this._sprite_AttachBOW != null)
            {
                this._sprite_AttachBOW.StartAnimation();
            }

            if (this._sprite_AttachBoombox != null)
            {
                this._sprite_AttachBoombox.StartAnimation();
            }  
        }
        /// <summary>
        /// Timer callback at 500 ms; it places the winning prize on the clicked record's prize
        /// layer.
        /// </summary>
        private void DelayClickedPickem()
        {
            this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
                        (int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger, this._sprite_winningPrize);
        }
        /// <summary>
        /// Starts the loops for this path, then performs the substate switch chosen by the click.
        /// </summary>
        private void DelayTransitionBB()
        {
            this._assetMap_Game._sample_MJ3_BB_BJ_Loop.Loop(100);
            this._assetMap_Game._sample_MJ3_BB_BJ_CreditSync.Loop();
            SwitchToSubstate(_iNextSubstateAfterReveal);
        }

        private void DelayTransitionBOW()
        {
            this._assetMap_Game._sample_MJ3_FG_BOW_Loop.Loop(100);
            this._assetMap_Game._sample_MJ3_FG_BOW_CreditSync.Loop();
            SwitchToSubstate(_iNextSubstateAfterReveal);
        }

        /// <summary>
        /// Multiplier path callback; the stored substate is the tally.
        /// </summary>
        private void HandleTransitionToOutro() 
        {
            SwitchToSubstate(_iNextSubstateAfterReveal);
        }

        /// <summary>
        /// Stops the pick sound and sets the hit sound's volume to 100, 1300 ms after the substate
        /// switch.
        /// </summary>
        private void PlayTransitionMusicForBOW()
        {
            this._assetMap_Game._sample_MJ3_BonusPick_Touch_BOW_LMA.Stop();
            this._assetMap_Game._sample_MJ3_Wheel_Hit_BOW.SetVolume(100.0f);
        }

        private void PlayTransitionMusicForBoomBox()
        {
            _assetMap_Game._sample_MJ3_BonusPick_Touch_BoomBox.Stop();
            _assetMap_Game._sample_MJ3_Boombox_Wheel_Hit.SetVolume(100.0f);
        }
        /// <summary>
        /// Grays the records not picked by hiding each one and showing its missed twin with the
        /// next missed prize attached.
        /// </summary>
        private void RevealFadedLayer()
        {
            int k = 0;
            // k counts only the skipped picks, so with pick 1 selected, record 0 gets missed prize
            // 0 and record 2 gets missed prize 1.
            for (int i = 0; i < 3; i++)
            {
                if (i != this._iSelectedButtonId)
                {
                    PhantomSprite tempSprite = this._sprites_MissedPickEmPrizes[k];

                    // One mid gray, applied to both the missed prize and the missed record.
                    PhantomColor gray = new PhantomColor(0.43137255f, 0.43137255f, 0.43137255f, 1);

                   
                        tempSprite.SetColor(gray);
                   

                    // The live record is hidden and its twin, which starts on its last frame,
                    // takes its place.
                    this._sprites_RecordPicks[i].SetFadeLevel(0);

                    this._sprites_MissedRecords[i].SetColor(gray);

                    this._sprites_MissedRecords[i].SetFadeLevel(1);
                    this._sprites_MissedRecords[i].StartAnimation();

                    // The missed prize rides on the twin's prize layer, matching where the winning
                    // prize sits on the chosen record.
                    this._sprites_MissedRecords[i].GetAEComp().ReplaceLayerWithPhantomSprite(
                        (int)MJ3SpriteLayer.BoomBox_MinimumPayoutLedger, tempSprite);

                    k += 1;
                }
            }

        }

        /// <summary>
        /// Counts the credits up from the base award to base × multiplier, then queues a timer 1000
        /// ms after the 6830 ms count.
        /// </summary>
        private void EnterBoxTallySubstate(float fTime)
        {
            this._sprite_CreditsFont.QueueFade(fTime, 0, 1, 0);

            const float fTransitionDelay = 6830;

            // Read as a float from entry 0 and cast back to long below; it is the multiplier type,
            // for example 3.
            float lChosenpickMultiplier = PickemPrizes.prizes[0].iPrizeValue;

            // Adds only the gain over the base already shown: 100 × 3 - 100 = 200 for a base of
            // 100 and a multiplier of 3.
            long iMultiplierProfit = (this._lPrizeValue * this._iBetPerLine) * (long)lChosenpickMultiplier - (this._lPrizeValue * this._iBetPerLine);
            // Here the second argument is 6830 ms and fTime is the start, so the counter climbs
            // over that span.
            this._accumulator_PickemTally.Add(iMultiplierProfit, fTransitionDelay, fTime);

            const float fTransitionSafeDelay = 1000.0f;
            // Ends 6830 + 1000 = 7830 ms after fTime.
            this._sprite_BonusDummyTimer.QueueDummyAction(fTime + fTransitionDelay + fTransitionSafeDelay, 0);
        }
        /// <summary>
        /// Advances the credit counter each frame and moves to the wipe outro once the counter has
        /// stopped and the timer has fired.
        /// </summary>
        private void UpdateBoxTallySubstate()
        {
            this._accumulator_PickemTally.Update(this._bShowAsCash, this._iBetPerLine);
            if (!this._accumulator_PickemTally.IsAdjusting() && this._sprite_BonusDummyTimer.ActionsComplete())
            {
                this.SwitchToSubstate(SUBSTATE_OUTRO);
            }
        }

        /// <summary>
        /// Plays the wipe forward, hides the bonus under it, plays the wipe back and times the end
        /// with a dummy action.
        /// </summary>
        private void EnterTransitionOutroSubstate(float fTime)
        {

            // A previous run may have left the wipe reversed; this restores forward playback
            // before it starts.
            if (this._sprite_TransitionWipe.GetAEComp().IsFlippedPlayback())
            {
                this._sprite_TransitionWipe.GetAEComp().FlipPlayback();
            }

            this._sprite_TransitionWipe.SetFadeLevel(1.0f);
            this._sprite_TransitionWipe.StartAnimation();
            this._sprite_TransitionWipeEFX.StartAnimation();

            // The wipe duration D sets all timings: graphics hide at D, the base animations start
            // at D, and the wipe reverses at D + 1000.
            float fWipeDuration = this._sprite_TransitionWipe.GetAEComp().GetAnimationDuration();

            HideAllPickemGraphics(fTime,fWipeDuration);

            // Lets the game underneath start animating while the wipe still covers it.
            HydraTime.StartTimer(fWipeDuration, false, -1, DelayDelegateHandleTurnOnBaseAnimations);

            const float fFlipWipeDelay = 1000.0f;
            // With D = 1200 ms, the wipe reverses at 2200 ms and the outro ends at 1200 + 2200 =
            // 3400 ms.
            float fFlipBackTime = fWipeDuration + fFlipWipeDelay;
            this._sprite_TransitionWipe.QueueFlipAnimationPlayback(fTime + fFlipBackTime);
            this._sprite_TransitionWipe.QueueStartAnimation(fTime + fFlipBackTime);
            this._sprite_TransitionWipeEFX.QueueStopAnimation(fTime + fFlipBackTime);
            this._sprite_TransitionWipeEFX.QueueKillParticles(fTime + fFlipBackTime);

            float timer = fWipeDuration + fFlipBackTime;

            this._sprite_BonusDummyTimer.QueueDummyAction(fTime + timer, 0);
        }
        /// <summary>
        /// Queues fade-outs for all bonus graphics at fTime + fWipeDuration and clears the chosen
        /// record's burst layers; both outro paths share it.
        /// </summary>
        private void HideAllPickemGraphics(float fTime,float fWipeDuration)
        {

            // The background burst starts 800 ms in, while the wipe covers the bonus.
            this._sprite_BGBurstEFX.QueueStartAnimation(fTime + 800); 

            this._sprite_PickEmBonusText.QueueFade(fTime + fWipeDuration, 1, 0, 0);

            this._sprite_PickEmTransIn.QueueFade(fTime + fWipeDuration, 1, 0, 0);
            this._sprite_PickEmTransIn.QueueStopAnimation(fTime + fWipeDuration);

            this._sprite_PickEmMeter.QueueStopAnimation(fTime + fWipeDuration);
            this._sprite_PickEmMeter.QueueFade(fTime + fWipeDuration, 1, 0, 0);

            this._sprite_PickEmBonusTextEFX.QueueStopAnimation(fTime + fWipeDuration);
            // These particles are killed at once rather than at the queued stop time.
            this._sprite_PickEmBonusTextEFX.KillParticles();

            this._sprite_BlackBKG.QueueFade(fTime + fWipeDuration, 1, 0, 0);

            this._sprite_PickEmRecordFlips.QueueFade(fTime + fWipeDuration, 1, 0, 0);
            this._sprite_PickEmRecordFlips.QueueStopAnimation(fTime + fWipeDuration);

            this._sprite_CreditsFont.QueueFade(fTime + fWipeDuration, 1, 0, 0);

            this._sprite_winningPrize.QueueFade(fTime + fWipeDuration, 1, 0, 0);

            // The missed prizes fade at +800 ms rather than at the wipe's end.
            const float fRevealDelay = 800.0f;
            for (int i = 0; i < 2; i++)  
            {
                this._sprites_MissedPickEmPrizes[i].QueueFade(fTime + fRevealDelay, 1, 0, 0);
            }

            // Setting the layers to null detaches the burst sprites, so DestroyRecordPicks finds
            // those layers empty.
            this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
            (int)MJ3SpriteLayer.BattleOfWheels_RecordBonusing, null);


            this._sprites_RecordPicks[this._iSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(
                (int)MJ3SpriteLayer.Microphone, null);

            // Both the live and the missed record for each pick are faded and stopped, whichever
            // of the two is visible.
            for (int i = 0; i < 3; i++) 
            {
                this._sprites_RecordPicks[i].QueueFade(fTime + fWipeDuration, 1, 0, 0);
                this._sprites_RecordPicks[i].QueueStopAnimation(fTime + fWipeDuration);
                this._sprites_MissedRecords[i].QueueFade(fTime + fWipeDuration, 1, 0, 0);
                this._sprites_MissedRecords[i].QueueStopAnimation(fTime + fWipeDuration);
            }
        }
        /// <summary>
        /// Timer callback for the end of the wipe; the delegate must be attached.
        /// </summary>
        private void DelayDelegateHandleTurnOnBaseAnimations() 
        {
            handleTurnOnBaseAnimation();
        }
        /// <summary>
        /// When the outro timer fires, this hands control back to the base game, resets the bonus
        /// state, unhooks the buttons, releases the sprites and switches to the final substate -1.
        /// </summary>
        private void UpdateTransitionOutroSubstate()
        {
            if (this._sprite_BonusDummyTimer.ActionsComplete())
            {
                // Must be attached; it is invoked without a null check.
                handlStartStoryboardMusicAndBangupsForBase();

                _assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Stop();

                this._sprite_TransitionWipe.SetFadeLevel(0f);
                this._sprite_TransitionWipe.StopAnimation();

                this._iSelectedButtonId = -1;
                _accumulator_PickemTally.Reset();
                this._iNextSubstateAfterReveal = 0;

                // Unhooking the click handlers keeps a stray button event from reaching the
                // released sprites.
                foreach (HydraPhantomButton hpb in this._buttons_Pickem)
                {
                    hpb.onClickEventHandler = null;
                }

                // After this, UpdateBonusGameObjects and Draw skip everything but the black
                // background, since the wipe sprite is null.
                DestroyPhantomSprites();

                this.SwitchToSubstate(-1);
            }
        }
        /// <summary>
        /// Hand-off outro: it only queues the hide fades, using the wipe's duration as the delay,
        /// and does not play the wipe.
        /// </summary>
        private void EnterOutroTOFreeGames(float fTime) 
        {
            float fWipeDuration = this._sprite_TransitionWipe.GetAEComp().GetAnimationDuration();

            HideAllPickemGraphics(fTime, fWipeDuration);
        }
        /// <summary>
        /// Runs on the first update after the hand-off outro starts, since it switches to -1 at
        /// once; the reset and teardown are deferred by timers.
        /// </summary>
        private void UpdateOutroToFreeGames() 
        {
            _assetMap_Game._sample_MJ3_Wheel_Hit_Credits.Stop();

            this._sprite_TransitionWipe.SetFadeLevel(0f);
            this._sprite_TransitionWipe.StopAnimation();

            this._iSelectedButtonId = -1;
            // The counter is reset at 1000 ms and the sprites released at 2000 ms, while the
            // queued fades may still be running.
            HydraTime.StartTimer(1000, false, -1, ResetAccumulator);
            this._iNextSubstateAfterReveal = 0;
            HydraTime.StartTimer(2000, false, -1, DestroyPhantomSprites);
            foreach (HydraPhantomButton hpb in this._buttons_Pickem)
            {
                hpb.onClickEventHandler = null;
            }
            // Leaves the state machine right away; further work happens only in the two timers.
            this.SwitchToSubstate(-1);
        }

        /// <summary>
        /// Timer callback for the hand-off path.
        /// </summary>
        private void ResetAccumulator() 
        {
            _accumulator_PickemTally.Reset();
        }

        /// <summary>
        /// Update object(s) here before draw
        /// </summary>
        public void UpdateBonusGameObjects()
        {
            // The shared black background keeps updating after teardown, since the owner passed it
            // in.
            _sprite_BlackBKG.Update();

            // The wipe sprite doubles as the live flag; it is null once DestroyPhantomSprites has
            // run.
            if (this._sprite_TransitionWipe != null)
            {
                this._sprite_TransitionWipe.Update();
                this._sprite_TransitionWipeEFX.Update();
                this._sprite_PickEmMeter.Update();

                this._sprite_PickEmTransIn.Update();
                this._sprite_PickEmBonusText.Update();
                this._sprite_PickEmBonusTextEFX.Update();
                this._sprite_CreditsFont.Update();

                float fNow = PhantomUtil.PhantomGetTimeMS();
                // Queues a new full turn each time the previous one ends, so the record attached
                // to the transition keeps spinning.
                if (this._sprite_PickEmRecord.ActionsComplete())
                {
                    this._sprite_PickEmRecord.QueueRotation(fNow, _fRecordDelayTime, 0, 360.0f);
                }

                this._sprite_PickEmRecordFlips.Update();
                this._sprite_PickEmRecord.Update();

                this._sprite_BGBurstEFX.Update();

                this._sprite_BonusTextAttachGoldBurstEFX.Update();

                // True only from InitPickemPrizeSprites until the end of this pass.
                if (this._bShouldDrawPickemPrizes)
                {
                    this._sprite_winningPrize.Update();
                    foreach (PhantomSprite missedPrize in _sprites_MissedPickEmPrizes)
                        missedPrize.Update();
                }

                foreach (HydraPhantomButton hpb in this._buttons_Pickem)
                {
                    hpb.Update();
                }

                for (int i = 0; i < 3; i++)
                {
                    this._sprites_RecordPicks[i].Update();
                    this._sprites_MissedRecords[i].Update();
                }

                this._sprite_BonusDummyTimer.Update();
                this._sprite_SoundHandler.Update();

                // Cleared every pass, so later frames update the prizes only through their parent
                // records.
                _bShouldDrawPickemPrizes = false;
            }

        }

        /// <summary>
        /// Animation calls go here
        /// </summary>
        public void Draw()
        {
            // Draws back to front, so later calls appear on top.
            _sprite_BlackBKG.Draw();
            // Skips the bonus graphics once the sprites have been released.
            if (_sprite_TransitionWipe != null)
            {
                this._sprite_PickEmTransIn.Draw();

                foreach (PhantomSprite rp in this._sprites_RecordPicks)
                {
                    rp.Draw();
                }

                foreach (PhantomSprite mrec in _sprites_MissedRecords) 
                {
                    mrec.Draw();
                }

                this._sprite_PickEmRecordFlips.Draw();
                this._sprite_PickEmBonusText.Draw();
                this._sprite_PickEmBonusTextEFX.Draw();
                this._sprite_BonusTextAttachGoldBurstEFX.Draw();
                this._sprite_PickEmMeter.Draw();
                this._sprite_CreditsFont.Draw();

                // The wipe and its particles draw over all the bonus graphics so they can hide
                // them.
                this._sprite_TransitionWipe.Draw();

                this._sprite_TransitionWipeEFX.Draw();

                this._sprite_BGBurstEFX.Draw();
                // The free-standing prize sprites draw on top of everything, and only before the
                // first update clears the flag.
                if (_bShouldDrawPickemPrizes) {
                    this._sprite_winningPrize.Draw();
                    foreach (PhantomSprite missedPrize in _sprites_MissedPickEmPrizes)
                        missedPrize.Draw();
                }
            }
        }
    }
}
