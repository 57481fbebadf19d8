/*
 * Loads the Fire Island game's art, fonts, particles and sounds from an asset bundle into public
 * fields that other game code reads. InitializeAssets runs the base setup, then gets the
 * coordinate and math loaders and the fonts. It then calls the symbol, reel-frame, particle,
 * composition and sound helpers in a fixed order. Particles must be built before compositions,
 * because three compositions swap one of their layers for the particle sprites held in private
 * fields.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland
{
    public class FireIslandAssetMap : AssetMap, IHydraGPlusDeluxeSlotGameSprites, IHydraGPlusDeluxeSprites
    {
        //Declare all of the symbols
        public MathLoader mathLoader_FireIsland;
        /// <summary>
        /// Indexed by the SYMBOL_ constants in FireIslandSlotEnums, from wild at 0 to red bonus at
        /// 14, with SYMBOL_COUNT entries; filled in InitializeSymbols.
        /// </summary>
        public AnimatingTileMap[] animatingTilemap_BaseSymbols;
        /// <summary>
        /// Same indexing as the base array, but each entry comes from its own GetPhantomTileMap
        /// call, so base and free entries are distinct AnimatingTileMap objects.
        /// </summary>
        public AnimatingTileMap[] animatingTilemap_FreeSymbols;
        
        //Aecomps
        public AnimatingAEComposition aeComp_BG_Background;
        public AnimatingAEComposition aeComp_BG_Reelset;
        public AnimatingAEComposition aeComp_BonusGreenAnimations;
        public AnimatingAEComposition aeComp_BonusRedAnimations;
        public AnimatingAEComposition aeComp_WildSymAnim;
        public AnimatingAEComposition aeComp_TransitionMultiplierText;
        public AnimatingAEComposition aeComp_BonusLandingGreen;
        public AnimatingAEComposition aeComp_BonusLandingRed;

        // Need to reference the particle fonts - this is how you do it so you can set
        public PhantomFont font_FreeSpinCount;
        public PhantomFont font_MultiplierCount;

        public PhantomParticleSystem particle_Wild;
        public PhantomParticleSystem particle_Green;
        public PhantomParticleSystem particle_Red;
        /// <summary>
        /// These are set by SetupParticles and then handed to compositions by IntializeAEComps, so
        /// that call order must hold.
        /// </summary>
        private PhantomSprite _sprite_Wild;
        private PhantomSprite _sprite_Green;
        private PhantomSprite _sprite_Red;
        private const float _STANDARD_FPS = 16f;

        //Sounds
        public PhantomSample sample_FireIslandIntro = new PhantomSample();
        public PhantomSample sample_FIGameEnding = new PhantomSample(); 
        public PhantomSample sample_FreeSpin_Music = new PhantomSample();

        #region constructor
        public FireIslandAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
            // Placeholders that keep the fields non-null; SetupParticles later replaces each one
            // with a particle sprite.
            _sprite_Wild = new PhantomSprite();
            _sprite_Green = new PhantomSprite();
            _sprite_Red = new PhantomSprite();
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // The coordinates are stored in the inherited assetMapCoordLoader field rather than a
            // field of this class.
            assetMapCoordLoader = GetCoordLoader("FireIsland_Coords");
            mathLoader_FireIsland = GetMathLoader();

            //Initialize the Fonts
            font_FreeSpinCount = GetPhantomFont("Font1", "FreeSpinCount_");
            font_MultiplierCount = GetPhantomFont("Font1", "FreeSpinMlti_");

            //Initialize symbols
            InitializeSymbols();

            //Initialize reel legs / ReelFrame
            IntializeReelFrames();
           
            //Particles
            SetupParticles();

            // AECOMPS
            IntializeAEComps();

            //Sounds
            InitializeSounds();
        }

        //Initialize sounds
        private void InitializeSounds()
        {
            sample_FireIslandIntro = GetPhantomSample("FireIslandMusicIntro", true);
            sample_FIGameEnding = GetPhantomSample("FireIslandMusicEnding", true);
            sample_FreeSpin_Music = GetPhantomSample("M_MaoriRichesBonus", true);
        }

        // Initialize AECOMPS
        private void IntializeAEComps()
        {
            //Bonus Symbol Landin
            aeComp_BonusLandingGreen = GetAeComposition("Sym_GreenBonusLanding_AECompData");
            aeComp_BonusLandingRed = GetAeComposition("Sym_RedBonusLanding_AECompData");

            //Bonus Animation
            aeComp_BonusGreenAnimations = GetAeComposition("Sym_GreenBonus_AECompData");
            // The layer index comes from FireIslandSlotEnums. The sprite passed here must already
            // be the particle sprite from SetupParticles; otherwise the empty placeholder from the
            // constructor gets attached.
            aeComp_BonusGreenAnimations.ReplaceLayerWithPhantomSprite(FireIslandSlotEnums.LAYERS_Sym_GreenBonus_ATTACH_GreenBonus_4, _sprite_Green, true);
            aeComp_BonusGreenAnimations.SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_BonusRedAnimations = GetAeComposition("Sym_RedBonus_AECompData");
            // Red bonus swaps layer 1 for its particle sprite, unlike the green composition's
            // layer 4.
            aeComp_BonusRedAnimations.ReplaceLayerWithPhantomSprite(FireIslandSlotEnums.LAYERS_Sym_RedBonus_ATTACH_RedBonus_1, _sprite_Red, true);
            aeComp_BonusRedAnimations.SetAttachedLayersToAnimateSimultaneously(true);

            //Wild Sym Anim
            aeComp_WildSymAnim = GetAeComposition("Sym_WildBG_AECompData");
            aeComp_WildSymAnim.ReplaceLayerWithPhantomSprite(FireIslandSlotEnums.LAYERS_Sym_WildBG_ATTACH_WildParticle_1, _sprite_Wild, true);
            aeComp_WildSymAnim.SetAttachedLayersToAnimateSimultaneously(true);

            //FreeSpin Multiplier Text
            aeComp_TransitionMultiplierText = GetAeComposition("BG_FreeSpinMlti_AECompData");
        }

        // Initialize Particles
        private void SetupParticles()
        {
            //Wild Particle
            particle_Wild = GetParticleSystem("wild").Clone();
            // The cloned system, not the one returned by GetParticleSystem, is kept in the public
            // field and wrapped in a sprite at a default PhantomPoint. Green and red follow the
            // same pattern.
            _sprite_Wild = PhantomSpriteFactory.CreateParticleSprite(particle_Wild, new PhantomPoint(), 1.0f, true,looping: true); //looping is important because for some reason the particle goes crazy

            // Green
            particle_Green = GetParticleSystem("GreenBonus").Clone();
            _sprite_Green = PhantomSpriteFactory.CreateParticleSprite(particle_Green, new PhantomPoint(), 1.0f, true, looping: true);

            // RED
            particle_Red = GetParticleSystem("RedBonus").Clone();
            _sprite_Red = PhantomSpriteFactory.CreateParticleSprite(particle_Red, new PhantomPoint(), 1.0f, true, looping: true);
        }

        //Initialize ReelFrames
        private void IntializeReelFrames()
        {
            // Background and reel set are plain compositions with no layer swaps.
            aeComp_BG_Background = GetAeComposition("BG_Bkg_AECompData");
            aeComp_BG_Reelset = GetAeComposition("BG_ReelSet_AECompData");
        }
        #endregion

        //Get the Phantom Tilemap for each and every symbol
        private void InitializeSymbols()
        {
            // Order must match the SYMBOL_ constants, because index i names the tile map for
            // symbol i. The array needs at least SYMBOL_COUNT entries for the loop below.
            string[] tileMapNames =
            { 
                "Sym_Wild",      
                "Sym_A",
                "Sym_B",      
                "Sym_C",      
                "Sym_D",      
                "Sym_E",      
                "Sym_F",      
                "Sym_G",      
                "Sym_H",      
                "Sym_I",      
                "Sym_J",      
                "Sym_K",      
                "Sym_L",      
                "Sym_GreenBonus",      
                "Sym_RedBonus"
            };

            animatingTilemap_BaseSymbols = new AnimatingTileMap[FireIslandSlotEnums.SYMBOL_COUNT];
            animatingTilemap_FreeSymbols = new AnimatingTileMap[FireIslandSlotEnums.SYMBOL_COUNT];

            for (int i = 0; i < FireIslandSlotEnums.SYMBOL_COUNT; ++i)
            {
                // Each entry wraps a tile map built from one name and animates at
                // STANDARD_FRAMERATE, which is 30.
                animatingTilemap_BaseSymbols[i] =
                    new AnimatingTileMap(GetPhantomTileMap(
                        new string[] { tileMapNames[i], }), null, animationSpeed: FireIslandSlotEnums.STANDARD_FRAMERATE);

                animatingTilemap_FreeSymbols[i] =
                    new AnimatingTileMap(GetPhantomTileMap(
                        new string[] { tileMapNames[i], }), null, animationSpeed: FireIslandSlotEnums.STANDARD_FRAMERATE);

            }
        }

        #region unused
        /// <summary>
        /// Plays the animation for the indicated point.
        /// </summary>
        /// <param name="pPoint">
        /// Matrix position of symbol
        /// </param>
        public void PlayBonusHit(PhantomPoint pPoint, float fTime)
        {
           
        }

        //Unused
        public void ResetSpinBasedVariables()
        {
        }

        public void UpdateSymbolOverlayLayer()
        {

        }

        //Render the symbol overlay layer
        public void RenderSymbolOverlayLayer(PhantomRect pReelsClipRect)
        {

        }

        #endregion
        public void UpdateGameOverlayLayer()
        {
            //Intentionally left blank
        }

        public void RenderGameOverlay()
        {
            //Intentionally left blank
        }

        //Base Functions to Handle Side Attendants Updates
        public void DoControlSpriteDependentUpdates(float xScale, float yScale, float globalScale, PhantomPoint pPoint_RelativeMid)
        {

        }
    }
}
