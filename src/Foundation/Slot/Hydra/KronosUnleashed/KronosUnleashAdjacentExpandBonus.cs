/*
 * Runs a bonus that spreads one Kronos symbol into the free cells around it and then changes those
 * cells into that symbol. InitBonus takes the origin cell and queues the whole sequence on phantom
 * sprites against one start time: a title animation, sounds, copies of the symbol flying from the
 * origin to each target, then particles and face sprites at the targets. The caller must keep
 * calling UpdateGameObjects and RenderGameObjects, and poll HasFeatureEnded. When the timer sprite
 * finishes, HasFeatureEnded writes the new symbol types into the reels and waits a further 1500 ms
 * before it reports the end.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed {
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class KronosUnleashAdjacentExpandBonus {
        /// <summary>
        /// Size of the pools of sprites and target slots. At most three reels by three rows are
        /// checked and the origin cell is skipped, so at most eight targets can be recorded.
        /// </summary>
        private const int _BONUS_MAX_EXPAND = 8;
        /// <summary>
        /// Reels that may take part in the expansion are clamped to the range 1 to 4.
        /// </summary>
        private const int _KRONOS_REEL_EXPAND_MIN = 1;
        private const int _KRONOS_REEL_EXPAND_MAX = 4;
        /// <summary>
        /// fScaleValues is indexed by a reel's visible row count minus this offset, so a reel with
        /// 9 visible rows uses index 1.
        /// </summary>
        private const int _SCALE_VALUE_ROW_OFFSET = 8;
        /// <summary>
        /// Only cells whose slot-1 image index equals this value receive a new symbol.
        /// </summary>
        private const int _SYMBOL_IMAGE_INDEX_REPLACEABLE = 0;

        private const int _SYMBOL_KRONOS_GOLD = 1;
        private const int _SYMBOL_KRONOS_RED = 2;
        private const int _SYMBOL_KRONOS_PURPLE = 3;

        private KronosUnleashedAssetMap _assetMap_Game;

        // Static Gameobjects
        private PhantomPoint _point_WorldMid;

        private PhantomSprite _sprite_KronosExapandText;
        private PhantomSprite _sprite_BonusTimer;
        private PhantomSprite _sprite_Sounds;

        private PhantomSprite[] _sprites_KronosSymbols;
        private PhantomSprite[] _sprites_KronosSymbolParticles;

        /// <summary>
        /// Face sprites indexed by [symbol id − 1][reel][row], passed in by the caller. This class
        /// positions them and queues their fades, but never updates or draws them.
        /// </summary>
        private PhantomSprite[][][] _sprites_KronosFace_SpecialClipped;

        /// <summary>
        /// Target cells recorded by InitBonus and read back by SetSymbolTypeAsKronosSymbols. A reel
        /// of -1 marks an unused slot.
        /// </summary>
        private SlotSymbolPosition[] _positions_NewKronosSymbols;
        private HydraStackedReelsReelSet _reelSet;
        /// <summary>
        /// Symbol id whose texture the pooled symbol sprites currently show. It starts as gold,
        /// matching the gold texture they are created with.
        /// </summary>
        private int _iSymbolID;
        /// <summary>
        /// Set once the new symbol types have been written, so HasFeatureEnded can tell its first
        /// timer completion from its second.
        /// </summary>
        private bool _bHasMovedKronosSymbols;

        public KronosUnleashAdjacentExpandBonus(KronosUnleashedAssetMap assetMap_Game) {
            _assetMap_Game = assetMap_Game;

            InitPhantomSprites();
        }

        private void InitPhantomSprites() {
            int i;

            _point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);

            _sprite_BonusTimer = new PhantomSprite();
            _sprite_Sounds = new PhantomSprite();

            AnimatingAEComposition aeComp = _assetMap_Game._aeComp_Respin_PU_Text_Expand_AECompData;

            // Layer 2 of the expand-text composition is replaced by a particle sprite, and
            // attached layers are set to animate together, so the particles play alongside the
            // text.
            aeComp.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Respin_PU_Text_Expand, new PhantomPoint(), 1.0f, true, true), false);
            aeComp.SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_KronosExapandText = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, _point_WorldMid, 0);

            _sprites_KronosSymbols = new PhantomSprite[_BONUS_MAX_EXPAND];
            _sprites_KronosSymbolParticles = new PhantomSprite[_BONUS_MAX_EXPAND];

            _positions_NewKronosSymbols = new SlotSymbolPosition[_BONUS_MAX_EXPAND];

            for (i = 0; i < _BONUS_MAX_EXPAND; i++) {
                // Every pooled symbol sprite starts with the gold texture. InitBonus swaps the
                // texture only when the requested symbol differs from _iSymbolID.
                _sprites_KronosSymbols[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_1TallGoldKronos, new PhantomPoint(), 0);
                _sprites_KronosSymbolParticles[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Respin_Sym_Spawn_EFX.Clone(), new PhantomPoint(), 1.0f, true, true);

                _iSymbolID = _SYMBOL_KRONOS_GOLD;
                // Slots start empty (-1, -1), so SetSymbolTypeAsKronosSymbols ignores them until
                // InitBonus fills them.
                _positions_NewKronosSymbols[i] = new SlotSymbolPosition(-1, -1);
            }
        }

        /// <summary>
        /// Queues the full sequence from a single time stamp and locks the origin and every target
        /// sub-reel. The caller must pass a position whose reel is a HydraStackedSlotReel.
        /// iCurrentKronosSymbol is expected to be 1, 2 or 3, because it also selects the
        /// face-sprite set as id − 1.
        /// </summary>
        public void InitBonus(HydraStackedReelsReelSet reelSet, PhantomSprite[][][] sprites_KronosFace_SpecialClipped, SlotSymbolPosition symbolPosition, int iCurrentKronosSymbol) {
            float   timer;
            float   moveTime;

            int     iReelLeftMost, iReelRightMost;
            int     iRowTopMost, iRowBottomMost;

            int     iMoveSlots = 0;

            _reelSet = reelSet;
            _sprites_KronosFace_SpecialClipped = sprites_KronosFace_SpecialClipped;

            timer = PhantomUtil.PhantomGetTimeMS();
            
            moveTime = 0.0f;

            HydraStackedSlotReel reelStacked;
            HydraSlotReel reelDefault;
            HydraSlotReel reelOrigin;

            // Worked example: an origin at reel 4, row 0 gives reels 3 to 4 (5 is clamped) and
            // rows 0 to 1 after the bottom clamp.
            iReelLeftMost = (symbolPosition.reel - 1 < _KRONOS_REEL_EXPAND_MIN) ? _KRONOS_REEL_EXPAND_MIN : (symbolPosition.reel - 1);
            iReelRightMost = (symbolPosition.reel + 1 > _KRONOS_REEL_EXPAND_MAX) ? _KRONOS_REEL_EXPAND_MAX : (symbolPosition.reel + 1);

            iRowTopMost = (symbolPosition.row - 1 < 0) ? 0 : (symbolPosition.row - 1);
            // The bottom of the row range is clamped against the visible row count of each reel
            // inside the loop below.
            iRowBottomMost = symbolPosition.row + 1;

            _bHasMovedKronosSymbols = false;

            reelStacked = _reelSet.GetReel(symbolPosition.reel) as HydraStackedSlotReel;

            reelOrigin = reelStacked.GetSubReel(symbolPosition.row);

            // Retexturing is skipped when the colour is unchanged from the previous bonus.
            if(_iSymbolID != iCurrentKronosSymbol) {
                _iSymbolID = iCurrentKronosSymbol;               
                SetupKronosSpriteTextures(_iSymbolID);
            }

            _sprite_KronosExapandText.QueueFade(timer, 0.0f, 1.0f, 0.0f);
            _sprite_KronosExapandText.QueueStartAnimation(timer);
            _sprite_Sounds.QueuePlaySound(timer, _assetMap_Game.sample_POWERUP_TITLE);

            // moveTime becomes the length of the title animation. Every later step is offset from
            // timer + moveTime.
            moveTime += _sprite_KronosExapandText.GetAEComp().GetAnimationDuration(-1, -1, -1);

            _sprite_KronosExapandText.QueueFade(timer + moveTime, 1.0f, 0.0f, 0.0f);
            _sprite_Sounds.QueuePlaySound(timer + moveTime, _assetMap_Game.sample_POWERUP_ARRAY_EXPAND);
            _sprite_Sounds.QueuePlaySound(timer + moveTime, _assetMap_Game.sample_EXTRA_BET_POWERUP_ON_lyr2);

            // Reels are scanned left to right and rows top to bottom, which fixes the order in
            // which target slots are filled.
            for(int reel = iReelLeftMost ; reel <= iReelRightMost ; reel++) {
                reelStacked = _reelSet.GetReel(reel) as HydraStackedSlotReel;

                for(int row = iRowTopMost; row <= iRowBottomMost && row < _reelSet.GetNumberOfVisibleRowsForReel(reel) ; row++) {
                    reelDefault = reelStacked.GetSubReel(row);

                    // Cells that already show a non-replaceable image are left untouched and use
                    // no slot.
                    if(reelDefault.GetSymbolImageIndex(1) != _SYMBOL_IMAGE_INDEX_REPLACEABLE) { 
                        continue;
                    }

                    // The origin cell itself is not a target, because it already holds the symbol.
                    if(reel != symbolPosition.reel || row != symbolPosition.row) {
                        _sprites_KronosSymbols[iMoveSlots].SetScale(_assetMap_Game.fScaleValues[_reelSet.GetNumberOfVisibleRowsForReel(reel) - _SCALE_VALUE_ROW_OFFSET]);
                        // The flying copy travels from the origin's slot-1 midpoint to the
                        // target's, with 500f as the last argument. Particles, face fade-in and
                        // the hit sound are all queued at timer + moveTime + 500 so that they
                        // start together.
                        _sprites_KronosSymbols[iMoveSlots].QueueMove(timer + moveTime, reelOrigin.GetSymbolMidPosition(1), reelDefault.GetSymbolMidPosition(1), 500f);
                        _sprites_KronosSymbols[iMoveSlots].QueueFade(timer + moveTime, 0.0f, 1.0f, 0.0f);

                        _sprites_KronosSymbolParticles[iMoveSlots].SetScale(_assetMap_Game.fScaleValues[_reelSet.GetNumberOfVisibleRowsForReel(reel) - _SCALE_VALUE_ROW_OFFSET]);
                        _sprites_KronosSymbolParticles[iMoveSlots].SetMidPosition(reelStacked.GetSubReel(row).GetSymbolMidPosition(1));
                        _sprites_KronosSymbolParticles[iMoveSlots].QueueStartAnimation(timer + moveTime + 500f);

                        _sprites_KronosFace_SpecialClipped[_iSymbolID - 1][reel][row].SetScale(_assetMap_Game.fScaleValues[_reelSet.GetNumberOfVisibleRowsForReel(reel) - _SCALE_VALUE_ROW_OFFSET]);
                        _sprites_KronosFace_SpecialClipped[_iSymbolID - 1][reel][row].SetMidPosition(reelStacked.GetSubReel(row).GetSymbolMidPosition(1));
                        _sprites_KronosFace_SpecialClipped[_iSymbolID - 1][reel][row].QueueFade(timer + moveTime + 500f, 0.0f, 1.0f, 0.0f);

                        _sprite_Sounds.QueuePlaySound(timer + moveTime + 500f, _assetMap_Game.sample_RESPIN_ZEUS_HIT_1);

                        _positions_NewKronosSymbols[iMoveSlots].reel = reel;
                        _positions_NewKronosSymbols[iMoveSlots].row = row;

                        // Locking marks the target sub-reel, and iMoveSlots advances only for
                        // cells that were actually taken.
                        reelDefault.SetReelLocked(true);
                        iMoveSlots++;
                    }
                }
            }

            // The origin is locked even when no neighbouring cell qualified.
            reelOrigin.SetReelLocked(true);
            // The timer sprite completes after moveTime + 500 ms, which is when the flying copies
            // are due to arrive. HasFeatureEnded polls this completion.
            _sprite_BonusTimer.QueueDummyAction(timer, moveTime + 500f);
        }

        /// <summary>
        /// Returns true only on the second completion of the timer. The first completion writes the
        /// symbols and queues another 1500 ms wait, so the function reports the end at least 1500
        /// ms after the reels change.
        /// </summary>
        public bool HasFeatureEnded() {
            bool bEnded = false;

            if(_sprite_BonusTimer.ActionsComplete()) {
                if(!_bHasMovedKronosSymbols) {
                    SetSymbolTypeAsKronosSymbols();
                    _bHasMovedKronosSymbols = true;

                    _sprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500f);
                } else {
                    bEnded = true;
                }
            }

            return bEnded;
        }

        /// <summary>
        /// Writes _iSymbolID into slot 1 of each recorded target and hides its flying sprite. It
        /// then clears the slot, so a repeated call writes nothing.
        /// </summary>
        private void SetSymbolTypeAsKronosSymbols() {
            HydraStackedSlotReel reelStacked;
            HydraSlotReel reelDefault;

            for(int i = 0 ; i < _BONUS_MAX_EXPAND ; i++) {
                if(_positions_NewKronosSymbols[i].reel != -1) {
                    reelStacked = _reelSet.GetReel(_positions_NewKronosSymbols[i].reel) as HydraStackedSlotReel;
                    reelDefault = reelStacked.GetSubReel(_positions_NewKronosSymbols[i].row);

                    reelDefault.SetSymbolType(1, _iSymbolID);

                    _sprites_KronosSymbols[i].SetFadeLevel(0);
                    _positions_NewKronosSymbols[i].reel = -1;
                    _positions_NewKronosSymbols[i].row = -1;
                }
            }
        }

        private void SetupKronosSpriteTextures(int iKronosSymbolID) {
            PhantomTexture texture = null;

            // Only ids 1 to 3 select a texture here. Any other id leaves texture as null before
            // the loop.
            switch(iKronosSymbolID) {
                case _SYMBOL_KRONOS_GOLD: {
                    texture = _assetMap_Game._texture_1TallGoldKronos;

                    break;
                }

                case _SYMBOL_KRONOS_RED: {
                    texture = _assetMap_Game._texture_1TallRedKronos;

                    break;
                }

                case _SYMBOL_KRONOS_PURPLE: {
                    texture = _assetMap_Game._texture_1TallPurpleKronos;

                    break;
                }
            }

            for(int i = 0; i < _BONUS_MAX_EXPAND; i++) {
                _sprites_KronosSymbols[i].SetPhantomTexture(texture);
            }
        }        

        /// <summary>
        /// All timed actions advance only through these Update calls. Without them the bonus timer
        /// never completes and HasFeatureEnded never returns true.
        /// </summary>
        public void UpdateGameObjects() {
            int i;

            _sprite_BonusTimer.Update();
            _sprite_Sounds.Update();
            _sprite_KronosExapandText.Update();

            for(i = 0; i < _BONUS_MAX_EXPAND; i++) {
                _sprites_KronosSymbols[i].Update();
                _sprites_KronosSymbolParticles[i].Update();
            }
        }

        public void RenderGameObjects() {
            int i;

            // Text is drawn first, then the symbol sprites, then the particles, so the particles
            // appear on top. The timer and sound sprites are never drawn.
            _sprite_KronosExapandText.Draw();

            for(i = 0; i < _BONUS_MAX_EXPAND; i++) {
                _sprites_KronosSymbols[i].Draw();
            }

            for(i = 0; i < _BONUS_MAX_EXPAND; i++) {
                _sprites_KronosSymbolParticles[i].Draw();
            }
        }
    }
}
