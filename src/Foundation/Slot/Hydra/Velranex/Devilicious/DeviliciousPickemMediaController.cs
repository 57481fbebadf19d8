/*
 * Drives the visuals and sound of the free-spin pick bonus. The constructor takes a shuffled prize
 * field from the math model and builds one tile sprite and one particle sprite per palette button.
 * The Play methods queue animations from a start time and return how long they run. RevealCard
 * draws the next prize from the list and counts picked prizes by value, and ShouldPickAgain uses
 * those counts to end picking. After DeInit the sprite fields are null, so Update and Draw must
 * not be called again.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DeviliciousPickemMediaController : IPickemBonusMediaController
    {
        // Art resource handles
        private HydraPhantomButtonPalette _buttonPalette_Buttons;

        //state clasifications
        private PhantomPickemPrizeList _pickemPrizeList;

        // Audio sample resources
        private PhantomSample _sample_TilePicked;

        // sprite art resources
        private PhantomSprite[] _sprites_Tiles;
        private PhantomSprite _sprite_Intro;
        private PhantomSprite _sprite_TileFlip;
        private PhantomSprite[] _sprites_ParticleEffects;
        private PhantomSprite _sprite_TileBackground;

        // sprite controllers
        private PhantomSprite _sprite_SoundController;

        // state tracking
        private PhantomPickemPrize _pickemPrize_Current;

        /// <summary>
        /// The two colours are the start and end of the colour shift that greys out an unpicked
        /// tile, to half brightness.
        /// </summary>
        private PhantomColor _pColor_White = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
        private PhantomColor _pColor_DarkGray = new PhantomColor(0.5f, 0.5f, 0.5f, 1.0f);

        /// <summary>
        /// Counts picked reveals for each iPrizeValue, so every prize value must be below the
        /// number of tile fade layers.
        /// </summary>
        private int[] _iRevealedPrizes;

        /// <summary>
        /// Set to -1 for a normal draw; a value of 0 or more makes RevealCard show a prize with
        /// this value.
        /// </summary>
        private int _iCheatPrizeValue = -1;

        public DeviliciousPickemMediaController(DeviliciousAssetMap assetMap, DeviliciousMathModel mathModel, HydraPhantomButtonPalette buttonPalette) 
        {
            _pickemPrizeList = mathModel.GetFSPickField();
            _buttonPalette_Buttons = buttonPalette;

            _sprite_SoundController = new PhantomSprite();

            // Both arrays have one slot per palette button, so a card ID given to RevealCard
            // indexes the tile and its particle sprite alike.
            _sprites_Tiles = new PhantomSprite[buttonPalette.GetNumberOfChildren()];
            _sprites_ParticleEffects = new PhantomSprite[buttonPalette.GetNumberOfChildren()];

            _iRevealedPrizes = new int[DeviliciousSlotEnums.LAYERS_Bonus_TileFade.Length];

            // This must run after the arrays are allocated, because InitPhantomSprites fills them
            // by index.
            InitPhantomSprites(assetMap);
        }

        /// <summary>
        /// Releases each tile and particle sprite first, then drops the array references, so those
        /// arrays must still be set when this runs.
        /// </summary>
        public void DeInit() {
            for ( int i = 0; i < _sprites_Tiles.Length; ++i ) {
                _sprites_Tiles[i].nullPointers();
                _sprites_ParticleEffects[i].nullPointers();
            }

            _sprite_Intro.nullPointers();
            _sprite_Intro = null;

            _sprite_TileFlip.nullPointers();
            _sprite_TileFlip = null;

            _sprites_ParticleEffects = null;

            _sprite_TileBackground.nullPointers();
            _sprite_TileBackground = null;

            _sprite_SoundController.nullPointers();

            _sprites_Tiles = null;
        }

        public void Destroy() {
            DeInit();
        }

        void InitPhantomSprites( DeviliciousAssetMap assetMap ) 
        {
            // sprite_Backing is only a template; each tile below gets a clone of its composition
            // so the tiles animate independently.
            PhantomSprite sprite_Backing = assetMap.CreateSprite(assetMap.string_Bonus_FadeTiles, 0, new PhantomPoint());

            _sprite_Intro = assetMap.CreateSprite(assetMap.string_Bonus_SelectTiles, 0, assetMap.Coords.GetMidPoint(1));

            // The intro starts hidden at zero scale; PlayIntro makes it visible and scales it up
            // to 1.
            _sprite_Intro.SetScale(0.0f);
            _sprite_Intro.SetFadeLevel(1.0f);
            _sprite_Intro.SetVisible(false);

            _sprite_TileFlip = assetMap.CreateSprite(assetMap.string_Bonus_FlipTile, 0, new PhantomPoint());

            // The background is later swapped into layer 3 of each greyed-out tile.
            _sprite_TileBackground = assetMap.CreateSprite(assetMap.string_BonusTile, 2, new PhantomPoint());

            // Hide By Default
            _sprite_TileFlip.SetVisible(false);

            // Samples
            _sample_TilePicked = assetMap.sample_pick;
            
            PhantomPoint tempPhantomPoint;
            for (int i = 0; i < _sprites_Tiles.Length; ++i)
            {
                // The tile position comes from the reel rect coordinate ID at index i, so
                // _iReelRectCoordIDs needs an entry for each palette button.
                tempPhantomPoint = assetMap.Coords.GetMidPoint(DeviliciousSlotEnums._iReelRectCoordIDs[i]);
                _sprites_Tiles[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(sprite_Backing.GetAEComp().Clone(), tempPhantomPoint, 1.0f);
                _sprites_ParticleEffects[i] = assetMap.CreateSprite(assetMap.string_Bonus_FadeTilesATTACH, 1, tempPhantomPoint);

                // The particle sprite replaces layer 5 of the tile's composition, so starting it
                // in RevealCard plays the effect inside the tile.
                _sprites_Tiles[i].GetAEComp().ReplaceLayerWithPhantomSprite(5, _sprites_ParticleEffects[i], false);
                _sprites_Tiles[i].SetMidPosition(assetMap.Coords.GetMidPoint(DeviliciousSlotEnums._iReelRectCoordIDs[i]));
            }
        }

        public PhantomPickemPrize AwardedPrize()
        {
            return _pickemPrize_Current;
        }

        public void PostDraw() {
            _sprite_Intro.Draw();
        }

        public void Update()
        {
            _sprite_Intro.Update();
            _sprite_TileFlip.Update();
            _sprite_SoundController.Update();

            for (int i = 0; i < _sprites_Tiles.Length; ++i) {
                _sprites_Tiles[i].Update();
            }
        }

        public void Draw()
        {
            for (int i = 0; i < _sprites_Tiles.Length; ++i)
            {
                _sprites_Tiles[i].Draw();
                // One shared flip sprite is moved onto each tile in turn before it is drawn, so it
                // appears over every tile.
                if ( _sprite_TileFlip.GetVisible() )
                {
                    _sprite_TileFlip.SetMidPosition( _sprites_Tiles[i].GetMidPosition() );
                    _sprite_TileFlip.Draw();
                }
            }
        }

        public void ResetGFX()
        {

        }

        /// <summary>
        /// The intro scales up over its own animation length and starts animating only when the
        /// scaling ends. For example, with a duration of 800 and fTime of 1000, it scales from 1000
        /// to 1800 and animates from 1800.
        /// </summary>
        public float PlayIntro(float fTime)
        {
            float fAnimationTime = _sprite_Intro.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1.0f);

            _sprite_Intro.SetVisible(true);
            _sprite_Intro.QueueScale(fTime, 0.0f, 1.0f, fAnimationTime);
            _sprite_Intro.QueueStartAnimation(fTime + fAnimationTime);
            return fAnimationTime;
        }

        public float PlayShowPicked(float fTime, int iWinningID)
        {
            // If the intro is still showing, it fades out over 500 at the time of the pick.
            if ( _sprite_Intro.GetVisible() ) {
                _sprite_Intro.QueueFade(fTime, 0.0f, 500.0f); 
            }
            
            return RevealCard(iWinningID, fTime, false);
        }

        public float PlayShowUnpicked(float fTime)
        {
            // The returned wait is a fixed 3000 ms, because the durations of the greyed reveals
            // are not used.
            float fWaitTime = 3.0f * 1000.0f;
            for(int i = 0; i < _buttonPalette_Buttons.GetNumberOfChildren(); ++i) {
                if ( _buttonPalette_Buttons.GetChildActive(i) ) {
                    // Every still-active button is revealed greyed out at the same fTime.
                    RevealCard(i, fTime, true); 
                }
            }

            return fWaitTime;
        }

        public float PlayActivateButtons(float fTime)
        {
            return 0.0f;
        }

        public float PlayOutro(float fTime)
        {
            float fOrigTime = fTime;
            _sprite_TileFlip.SetVisible(true);
            _sprite_TileFlip.QueueStartAnimation(fTime);

            // The outro length is the flip animation's duration, measured from the original fTime.
            fTime += _sprite_TileFlip.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);

            return fTime - fOrigTime;
        }

        public float PlayPayAndLeave(float fTime)
        {
            return 0.0f;
        }

        /// <summary>
        /// iWinningID is not used. Picking ends as soon as any prize value has been picked three
        /// times; for example, counts {2, 3, 0} return false. Greyed reveals do not add to the
        /// counts.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID)
        {
            // Check For 3 Revealed Prizes

            for (int i = 0; i < _iRevealedPrizes.Length; ++i)
            {
                if ( (_iRevealedPrizes[i] >= 3) ) {
                    return false;
                }
            } 

            return true;
        }

        private float RevealCard(int iCardID, float fTime, bool bIsGreyedOut)
        {
            // Each reveal, greyed or picked, takes the next prize from the shuffled list.
            PhantomPickemPrize prize = _pickemPrizeList.GetNext();

            if ( _iCheatPrizeValue >= 0 )
            {
                // With a cheat value set, the list restarts and is walked to a prize with that
                // value, so every reveal shows that value.
                _pickemPrizeList.Reset();

                while (prize.iPrizeValue != _iCheatPrizeValue)
                {
                    prize = _pickemPrizeList.GetNext();
                }
            }

            AnimatingAEComposition aeComp = _sprites_Tiles[iCardID].GetAEComp();

            if ( bIsGreyedOut )
            {
                float fGreyFadeDuration = 500.0f;

                // A greyed tile jumps to its last frame instead of animating. It enables the fade
                // layer for its value, swaps in the background and dims over 500 ms. It sets
                // neither the counts nor the current prize.
                _sprites_Tiles[iCardID].SetCurrentTile(_sprites_Tiles[iCardID].GetLastFrameToPlay());

                aeComp.SetLayerDisabled(DeviliciousSlotEnums.LAYERS_Bonus_TileFade[prize.iPrizeValue], false); 
                aeComp.ReplaceLayerWithPhantomSprite(3, _sprite_TileBackground, false);


                _sprites_Tiles[iCardID].QueueColorShift(fTime, _pColor_White, _pColor_DarkGray, fGreyFadeDuration);

                return fGreyFadeDuration;
            }

            _sprites_Tiles[iCardID].QueueStartAnimation(fTime);

            aeComp.SetLayerDisabled(DeviliciousSlotEnums.LAYERS_Bonus_TileFade[prize.iPrizeValue], false); 
            _sprites_ParticleEffects[iCardID].QueueStartAnimation(fTime);

            // Only picked reveals count toward ShouldPickAgain and set the prize returned by
            // AwardedPrize.
            _iRevealedPrizes[prize.iPrizeValue]++;
            _pickemPrize_Current = prize;

            // The pick sound is queued at the current HydraTime, not at fTime.
            _sprite_SoundController.QueuePlaySound(HydraTime.Time, _sample_TilePicked);

            // The reveal lasts as long as the tile composition's animation.
            return aeComp.GetAnimationDuration(-1, -1, -1.0f);
        }


        /// <summary>
        /// A negative value restores normal drawing from the shuffled list.
        /// </summary>
        public void CheatSetPrizeValue(int iCheatPrizeValue)
        {
            _iCheatPrizeValue = iCheatPrizeValue;
        }
    }
}
