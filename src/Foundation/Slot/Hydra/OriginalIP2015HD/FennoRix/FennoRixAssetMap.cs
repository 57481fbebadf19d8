/*
 * Loads and caches the textures, AE compositions, particle systems, samples and fonts of one reel
 * slot game, and builds the sprites its scenes draw from them. InitializeAssets runs the base
 * initialization first, fetches every asset by name into fields, then installs particle and font
 * sprites into chosen layers of the cached compositions, fills the symbol animation table and
 * fills the wheel's wedge layers. The Create methods read those fields, which stay null until
 * InitializeAssets has filled them. Some Create methods hand the sprite factory a Clone() of a
 * cached asset and others hand it the cached instance itself, so anything changed through the
 * latter is reached by every sprite from that method.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FennoRix
{
    using HydraReelSlotGame = RENNOTIA.Foundation.Slot.Hydra.HydraReelSlotGame;

    using UnityEngine;

    using RENNOTIA.Foundation.Common;
    using RENNOTIA.Foundation.Slot.Hydra.Common;
    using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Common.Globals;

    using CompuGlobalHashFN = Utils.CompuGlobalHashFN;
    using SocialPlatforms = UnityEngine.SocialPlatforms;


    /// <summary>
    /// Each cached field is written in InitializeAssets. The private particle and composition
    /// fields are reached from outside only through the Create methods and GetFireShoulderParticle,
    /// while the public texture, symbol, sample and font fields are read directly.
    /// </summary>
    public class FennoRixAssetMap : AssetMap
    {
        // caching of jsons
        public MathLoader mathLoader_FennoRix = null;

        // caching of particles
        PhantomParticleSystem _particle_ATTACH_ORF_FullReelWild_Pay;
        PhantomParticleSystem _particle_ATTACH_ORF_MergeAnim01;
        PhantomParticleSystem _particle_ATTACH_ORF_MergeAnim02;
        PhantomParticleSystem _particle_ATTACH_ORF_Wild_Ambient;
        PhantomParticleSystem _particle_ATTACH_SymA;
        PhantomParticleSystem _particle_ATTACH_SymWILD;
        PhantomParticleSystem _particle_ATTACH_Trans;
        PhantomParticleSystem _particle_BG_Ambient;
        PhantomParticleSystem _particle_FGTrans_Cover;
        PhantomParticleSystem _particle_FG_Ambient;
        PhantomParticleSystem _particle_IntroMovie_Logo_Particles;
        PhantomParticleSystem _particle_ORF_Trigger;
        PhantomParticleSystem _particle_ORF_Trigger_1T;
        PhantomParticleSystem _particle_SymWILD_ShoulderFire;
        PhantomParticleSystem _particle_Wheel_Enter;
        PhantomParticleSystem _particle_Wheel_Land;
        PhantomParticleSystem _particle_Wheel_Spin;
        PhantomParticleSystem _particle_Wheel_Tally_PopUp;
        PhantomParticleSystem _particle_Wheel_Trigger;

        // caching of aeCompData
        AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
        AnimatingAEComposition _aeComp_FGTrans_Intro_AECompData;
        AnimatingAEComposition _aeComp_FGTrans_Outro_AECompData;
        AnimatingAEComposition _aeComp_FG_Bkg_AECompData;
        AnimatingAEComposition _aeComp_FG_SYM_FullReelWild_Pay_AECompData;
        AnimatingAEComposition _aeComp_IntroMovie_AECompData;
        AnimatingAEComposition _aeComp_ORF_MergeAnim_AECompData;
        AnimatingAEComposition _aeComp_ReelFrame_AECompData;
        AnimatingAEComposition _aeComp_Sym_A_AECompData;
        AnimatingAEComposition _aeComp_Sym_Bonus_Land_AECompData;
        AnimatingAEComposition _aeComp_Sym_Bonus_Trigger_AECompData;
        AnimatingAEComposition _aeComp_Sym_Wild_AECompData;
        AnimatingAEComposition _aeComp_Wheel_AECompData;
        AnimatingAEComposition _aeComp_Wheel_Base_AECompData;
        AnimatingAEComposition _aeComp_Wheel_Land_AECompData;
        AnimatingAEComposition _aeComp_Wheel_Tally_PopUp_AECompData;
        AnimatingAEComposition _aeComp_Wheel_Upgrade_AECompData;
        AnimatingAEComposition _aeComp_Wheel_Wedge_AECompData;

        /// <summary>
        /// Index 0 holds the Wheel_Wedge_Credit texture, 1 Wheel_Wedge_FreeSpins and 2
        /// Wheel_Wedge_RingOfFire, in the order InitializeAssets loads them; the length of 3
        /// matches those three assignments.
        /// </summary>
        public PhantomTexture[ ] textures_PossibleWheelWedges = new PhantomTexture[3];
        // caching of animTileMaps
        public AnimatingComposition[ ] animTileMaps_Symbols = new AnimatingComposition[14];

        // caching of samples
        public PhantomSample sample_JCBonus = null;
        public PhantomSample sample_JCBonusCounterLoop = null;
        public PhantomSample sample_JCBonusCounterStinger = null;
        public PhantomSample sample_JCBonusIntro = null;
        public PhantomSample sample_JCBonusLoop = null;
        public PhantomSample sample_JCBonusOutro = null;
        /// <summary>
        /// InitializeAssets fills index n of this array with the sample whose name ends in n+1, so
        /// JCBonusTrig[0] is JCBonusTrig1 and JCBonusTrig[2] is JCBonusTrig3; JCCounterLoop,
        /// JCPrePay and JCSmallPay follow the same rule.
        /// </summary>
        public PhantomSample[ ] sample_JCBonusTrig = new PhantomSample[3];
        public PhantomSample[ ] sample_JCCounterLoop = new PhantomSample[3];
        public PhantomSample sample_JCGuitarTrig = null;
        public PhantomSample sample_JCIntro = null;
        public PhantomSample sample_JCLargeJackLoop = null;
        public PhantomSample sample_JCLargeJackStinger = null;
        public PhantomSample sample_JCMicroPay = null;
        public PhantomSample[ ] sample_JCPrePay = new PhantomSample[2];
        public PhantomSample sample_JCReelStop = null;
        /// <summary>
        /// These two arrays break the numbering rule: index 0 holds the sample with no number
        /// suffix and index 1 the one ending in 2.
        /// </summary>
        public PhantomSample[ ] sample_JCSmallJackLoop = new PhantomSample[2];
        public PhantomSample[ ] sample_JCSmallJackStinger = new PhantomSample[2];
        public PhantomSample[ ] sample_JCSmallPay = new PhantomSample[3];
        public PhantomSample sample_JCStinger = null;
        public PhantomSample sample_JCStoryboard = null;
        public PhantomSample sample_JCStoryboardAmb = null;
        public PhantomSample sample_JCWheelPlink = null;
        public PhantomSample sample_JCWheelResultCredits = null;
        public PhantomSample sample_JCWheelResultFreeSpins = null;
        public PhantomSample sample_JCWheelResultROF = null;
        public PhantomSample sample_JCWheelStop = null;

        // caching of phantomFonts
        public PhantomFont font_Tally = null;
        public PhantomFont font_WheelCredit = null;
        public PhantomFont font_FSRewarded = null;

        // ===========================================================================
        public FennoRixAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true ) { }
        // ===========================================================================
        protected override void InitializeAssets()
        {
            // after the base class initializes all the GameData & then calls this.InitializeAssets()
            base.InitializeAssets();

            // cache game coords jsons
            this.assetMapCoordLoader = GetCoordLoader( "FennoRix_GameCoords" );

            // cache math loaders
            mathLoader_FennoRix = GetMathLoader();

            // preload textures
            textures_PossibleWheelWedges[ 0 ] = GetPhantomTextureFromJSON( "Wheel_Wedge_Credit" );
            // Each index is written separately. Adding a fourth wedge texture here would throw,
            // because the array was created with length 3.
            textures_PossibleWheelWedges[ 1 ] = GetPhantomTextureFromJSON( "Wheel_Wedge_FreeSpins" );
            textures_PossibleWheelWedges[ 2 ] = GetPhantomTextureFromJSON( "Wheel_Wedge_RingOfFire" );

            // cache AE composition datas
            _aeComp_BG_Bkg_AECompData = GetAeComposition( "BG_Bkg_AECompData" );
            // Every composition must be loaded here, before the layer replacements further down
            // dereference these fields.
            _aeComp_FGTrans_Intro_AECompData = GetAeComposition( "FGTrans_Intro_AECompData" );
            _aeComp_FGTrans_Outro_AECompData = GetAeComposition( "FGTrans_Outro_AECompData" );
            _aeComp_FG_Bkg_AECompData = GetAeComposition( "FG_Bkg_AECompData" );
            _aeComp_FG_SYM_FullReelWild_Pay_AECompData = GetAeComposition( "FG_SYM_FullReelWild_Pay_AECompData" );
            _aeComp_IntroMovie_AECompData = GetAeComposition( "IntroMovie_AECompData" );
            _aeComp_ORF_MergeAnim_AECompData = GetAeComposition( "ORF_MergeAnim_AECompData" );
            _aeComp_ReelFrame_AECompData = GetAeComposition( "ReelFrame_AECompData" );
            _aeComp_Sym_A_AECompData = GetAeComposition( "Sym_A_AECompData" );
            _aeComp_Sym_Bonus_Land_AECompData = GetAeComposition( "Sym_Bonus_Land_AECompData" );
            _aeComp_Sym_Bonus_Trigger_AECompData = GetAeComposition( "Sym_Bonus_Trigger_AECompData" );
            _aeComp_Sym_Wild_AECompData = GetAeComposition( "Sym_Wild_AECompData" );
            _aeComp_Wheel_AECompData = GetAeComposition( "Wheel_AECompData" );
            _aeComp_Wheel_Base_AECompData = GetAeComposition( "Wheel_Base_AECompData" );
            _aeComp_Wheel_Land_AECompData = GetAeComposition( "Wheel_Land_AECompData" );
            _aeComp_Wheel_Tally_PopUp_AECompData = GetAeComposition( "Wheel_Tally_PopUp_AECompData" );
            _aeComp_Wheel_Upgrade_AECompData = GetAeComposition( "Wheel_Upgrade_AECompData" );
            _aeComp_Wheel_Wedge_AECompData = GetAeComposition( "Wheel_Wedge_AECompData" );

            // cache Particles
            _particle_ATTACH_ORF_FullReelWild_Pay = GetParticleSystem( "ATTACH_ORF_FullReelWild_Pay" );
            // Particles are loaded before the compositions' layers are replaced below, because the
            // particle Create methods called there clone these fields.
            _particle_ATTACH_ORF_MergeAnim01 = GetParticleSystem( "ATTACH_ORF_MergeAnim01" );
            _particle_ATTACH_ORF_MergeAnim02 = GetParticleSystem( "ATTACH_ORF_MergeAnim02" );
            _particle_ATTACH_ORF_Wild_Ambient = GetParticleSystem( "ATTACH_ORF_Wild_Ambient" );
            _particle_ATTACH_SymA = GetParticleSystem( "ATTACH_SymA" );
            _particle_ATTACH_SymWILD = GetParticleSystem( "ATTACH_SymWILD" );
            _particle_ATTACH_Trans = GetParticleSystem( "ATTACH_Trans" );
            _particle_BG_Ambient = GetParticleSystem( "BG_Ambient" );
            _particle_FGTrans_Cover = GetParticleSystem( "FGTrans_Cover" );
            _particle_FG_Ambient = GetParticleSystem( "FG_Ambient" );
            _particle_IntroMovie_Logo_Particles = GetParticleSystem( "IntroMovie_Logo_Particles" );
            _particle_ORF_Trigger = GetParticleSystem( "ORF_Trigger" );
            _particle_ORF_Trigger_1T = GetParticleSystem( "ORF_Trigger_1T" );
            _particle_SymWILD_ShoulderFire = GetParticleSystem( "SymWILD_ShoulderFire" );
            _particle_Wheel_Enter = GetParticleSystem( "Wheel_Enter" );
            _particle_Wheel_Land = GetParticleSystem( "Wheel_Land" );
            _particle_Wheel_Spin = GetParticleSystem( "Wheel_Spin" );
            _particle_Wheel_Tally_PopUp = GetParticleSystem( "Wheel_Tally_PopUp" );
            _particle_Wheel_Trigger = GetParticleSystem( "Wheel_Trigger" );

            // cache Samples
            sample_JCBonus = GetPhantomSample( "JCBonus", true );
            // All samples are requested with the same true flag.
            sample_JCBonusCounterLoop = GetPhantomSample( "JCBonusCounterLoop", true );
            sample_JCBonusCounterStinger = GetPhantomSample( "JCBonusCounterStinger", true );
            sample_JCBonusIntro = GetPhantomSample( "JCBonusIntro", true );
            sample_JCBonusLoop = GetPhantomSample( "JCBonusLoop", true );
            sample_JCBonusOutro = GetPhantomSample( "JCBonusOutro", true );
            sample_JCBonusTrig[ 0 ] = GetPhantomSample( "JCBonusTrig1", true );
            sample_JCBonusTrig[ 1 ] = GetPhantomSample( "JCBonusTrig2", true );
            sample_JCBonusTrig[ 2 ] = GetPhantomSample( "JCBonusTrig3", true );
            sample_JCCounterLoop[ 0 ] = GetPhantomSample( "JCCounterLoop1", true );
            sample_JCCounterLoop[ 1 ] = GetPhantomSample( "JCCounterLoop2", true );
            sample_JCCounterLoop[ 2 ] = GetPhantomSample( "JCCounterLoop3", true );
            sample_JCGuitarTrig = GetPhantomSample( "JCGuitarTrig", true );
            sample_JCIntro = GetPhantomSample( "JCIntro", true );
            sample_JCLargeJackLoop = GetPhantomSample( "JCLargeJackLoop", true );
            sample_JCLargeJackStinger = GetPhantomSample( "JCLargeJackStinger", true );
            sample_JCMicroPay = GetPhantomSample( "JCMicroPay", true );
            sample_JCPrePay[ 0 ] = GetPhantomSample( "JCPrePay1", true );
            sample_JCPrePay[ 1 ] = GetPhantomSample( "JCPrePay2", true );
            sample_JCReelStop = GetPhantomSample( "JCReelStop", true );
            sample_JCSmallJackLoop[ 0 ] = GetPhantomSample( "JCSmallJackLoop", true );
            sample_JCSmallJackLoop[ 1 ] = GetPhantomSample( "JCSmallJackLoop2", true );
            sample_JCSmallJackStinger[ 0 ] = GetPhantomSample( "JCSmallJackStinger", true );
            sample_JCSmallJackStinger[ 1 ] = GetPhantomSample( "JCSmallJackStinger2", true );
            sample_JCSmallPay[ 0 ] = GetPhantomSample( "JCSmallPay1", true );
            sample_JCSmallPay[ 1 ] = GetPhantomSample( "JCSmallPay2", true );
            sample_JCSmallPay[ 2 ] = GetPhantomSample( "JCSmallPay3", true );
            sample_JCStinger = GetPhantomSample( "JCStinger", true );
            sample_JCStoryboard = GetPhantomSample( "JCStoryboard", true );
            sample_JCStoryboardAmb = GetPhantomSample( "JCStoryboardAmb", true );
            sample_JCWheelPlink = GetPhantomSample( "JCWheelPlink", true );
            sample_JCWheelResultCredits = GetPhantomSample( "JCWheelResultCredits", true );
            sample_JCWheelResultFreeSpins = GetPhantomSample( "JCWheelResultFreeSpins", true );
            sample_JCWheelResultROF = GetPhantomSample( "JCWheelResultROF", true );
            sample_JCWheelStop = GetPhantomSample( "JCWheelStop", true );

            // cache fonts
            font_Tally = GetPhantomFont( "Fonts1", "TallyFont_" );
            // All three fonts come from Fonts1 with different name prefixes. They must be loaded
            // before the font sprites made for the composition layers below, which pass these
            // fields to the factory.
            font_WheelCredit = GetPhantomFont( "Fonts1", "WheelCreditFont_" );
            font_FSRewarded = GetPhantomFont( "Fonts1", "FSAwardedFont_" );

            // Layer 3 of the cached wild composition gets a sprite built on a clone of the
            // ATTACH_SymWILD particle. Index 0 of animTileMaps_Symbols is later set to this same
            // composition object, so the symbol table refers to the composition with this layer
            // replaced.
            _aeComp_Sym_Wild_AECompData.ReplaceLayerWithPhantomSprite( 3, CreateSpriteSymbolWildParticle( new PhantomPoint() ), false );
            _aeComp_Sym_Wild_AECompData.SetAttachedLayersToAnimateSimultaneously( true );

            // Layer 7 gets a MergeAnim01 sprite and layer 1 a MergeAnim02 sprite. The first call
            // also sets looping on the cached MergeAnim01 particle before cloning it.
            _aeComp_ORF_MergeAnim_AECompData.ReplaceLayerWithPhantomSprite( 7, CreateSpriteParticleORFWildMerge1( new PhantomPoint() ), true );
            _aeComp_ORF_MergeAnim_AECompData.ReplaceLayerWithPhantomSprite( 1, CreateSpriteParticleORFWildMerge2( new PhantomPoint() ), true );
            _aeComp_ORF_MergeAnim_AECompData.SetAttachedLayersToAnimateSimultaneously( true );

            // Layer 0 of the intro movie is replaced with a background sprite built on a Clone()
            // of the BG composition, not on the cached one.
            _aeComp_IntroMovie_AECompData.ReplaceLayerWithPhantomSprite( 0, CreateSpriteBGBackground( new PhantomPoint() ), false );

            // Layer 13 gets the logo particle sprite. That Create method passes the cached
            // particle system itself, not a clone.
            _aeComp_IntroMovie_AECompData.ReplaceLayerWithPhantomSprite( 13, CreateSpriteParticleIntroMovieLayer( new PhantomPoint() ), false );

            // Intro and outro each call the Create method separately. Each layer 8 therefore gets
            // its own sprite over its own Clone() of the ATTACH_Trans particle instead of the two
            // sharing one.
            _aeComp_FGTrans_Intro_AECompData.ReplaceLayerWithPhantomSprite( 8, CreateSpriteParticlesFGTransLayer( new PhantomPoint() ), false );
            _aeComp_FGTrans_Outro_AECompData.ReplaceLayerWithPhantomSprite( 8, CreateSpriteParticlesFGTransLayer( new PhantomPoint() ), false );

            // The intro's layer 22 gets a font_FSRewarded sprite and the outro's layer 18 a
            // font_Tally sprite, scaled to 0.65 by CreateSpriteFGTallyFont.
            _aeComp_FGTrans_Intro_AECompData.ReplaceLayerWithPhantomSprite( 22, CreateSpriteFGNumberFont( new PhantomPoint() ), false );
            _aeComp_FGTrans_Outro_AECompData.ReplaceLayerWithPhantomSprite( 18, CreateSpriteFGTallyFont( new PhantomPoint() ), false );
            // Limits the outro tally text to the width of Coords rect 20. It must follow the
            // replacement above, since GetReplacementSprite reads the sprite installed on layer
            // 18.
            _aeComp_FGTrans_Outro_AECompData.GetLayer( 18 ).GetReplacementSprite().SetDrawWithinWidth( this.Coords.GetRect( 20 ).w );

            // Follows the same pattern as the outro tally: layer 13 gets a font_Tally sprite, at
            // scale 1.0 because CreateSpriteWheelTallyFont does not rescale it.
            _aeComp_Wheel_Tally_PopUp_AECompData.ReplaceLayerWithPhantomSprite( 13, CreateSpriteWheelTallyFont( new PhantomPoint() ), false );
            // Bounds the pop-up tally text by the width of Coords rect 19, reading back the sprite
            // just installed on layer 13.
            _aeComp_Wheel_Tally_PopUp_AECompData.GetLayer( 13 ).GetReplacementSprite().SetDrawWithinWidth( this.Coords.GetRect( 19 ).w );

            // set upgrade to end frame.
            _aeComp_Wheel_Upgrade_AECompData.SetStaticFrame( _aeComp_Wheel_Upgrade_AECompData.GetEndFrame() );

            // Layer 1 gets a sprite over a clone of the ATTACH_ORF_FullReelWild_Pay particle. Both
            // Create methods that clone this composition later work from the version with this
            // layer replaced.
            _aeComp_FG_SYM_FullReelWild_Pay_AECompData.ReplaceLayerWithPhantomSprite( 1, CreateSpriteParticlesFullReelWildPayLayer( new PhantomPoint() ), true );
            // The same SetAttachedLayersToAnimateSimultaneously(true) call is made for the wild
            // and merge compositions, each after their layers are replaced.
            _aeComp_FG_SYM_FullReelWild_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously( true );

            // cache the symbol animTileMaps
            string[ ] symInfo = { "Sym_Wild", "Sym_A_1", "Sym_A_2", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_Wild", "Sym_Bonus" };

            // The loop bound is the array length (14), but symInfo is read with the same index.
            // The two must stay the same length, or a longer array would index past symInfo.
            for ( int i = 0; i < this.animTileMaps_Symbols.Length; i++ )
            {
                // Index 12 keeps the tile map loaded from "Sym_Wild". Indices 0 and 13 are loaded
                // here too but overwritten just below.
                this.animTileMaps_Symbols[ i ] = GetSymbolAnimTileMapFromString( symInfo[ i ] );
            }

            // Replaces the tile map loaded for index 0 with the wild composition, which already
            // carries its replaced particle layer 3.
            animTileMaps_Symbols[ 0 ] = _aeComp_Sym_Wild_AECompData;
            // Index 13, loaded from "Sym_Bonus", is replaced by the bonus trigger composition, so
            // the tile map loaded in the loop for it is dropped.
            animTileMaps_Symbols[ 13 ] = _aeComp_Sym_Bonus_Trigger_AECompData;

            // setup up the Wheel symbol layers and custom PhantomSprites
            this.SetUpWheelBonusAttachLayers();
        }
        // ===========================================================================
        public PhantomSprite CreateSpriteBGBackground( PhantomPoint point_Mid )
        {
            // Clones the BG composition, so each background sprite gets its own copy.
            // InitializeAssets also uses this method for the intro movie's layer 0.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_BG_Bkg_AECompData.Clone(), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleBGBackgroundAmbient( PhantomPoint point_Mid )
        {
            // Passes the cached particle system directly, not a Clone(), so every sprite from this
            // method refers to the same particle object. The FG ambient, FGTrans cover and wheel
            // particle creators do the same.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_BG_Ambient, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteReelFrame( PhantomPoint point_Mid )
        {
            // The reel frame composition is passed uncloned, so repeated calls give sprites over
            // the same composition instance.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_ReelFrame_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteReelBkg( PhantomPoint point_Mid )
        {
            // Fetches the Reel texture by its JSON key on every call instead of from a cached
            // field; the wheel indicator and center creators work the same way.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateTextureSprite( this.GetPhantomTextureFromJSON( "Reel" ), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteIntroMovie( PhantomPoint point_Mid )
        {
            // Uses the cached intro composition, whose layers 0 and 13 were replaced in
            // InitializeAssets.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_IntroMovie_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleIntroMovieLayer( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_IntroMovie_Logo_Particles, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFGBackground( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_FG_Bkg_AECompData, point_Mid, 1.0f );
            // The sprite is returned with its fade level set to 0.0.
            // CreateSpriteSymbolBonusLanding does the same.
            spriteObj.SetFadeLevel( 0.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticlesFGBackgroundAmbient( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_FG_Ambient, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFGTransIntro( PhantomPoint point_Mid )
        {
            // Shares the cached intro composition, carrying the particle layer 8 and font layer 22
            // installed in InitializeAssets.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_FGTrans_Intro_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticlesFGTransLayer( PhantomPoint point_Mid )
        {
            // Clones the transition particle on each call, which is why the intro and outro layers
            // 8 each hold their own particle.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_Trans.Clone(), point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFGTransOutro( PhantomPoint point_Mid )
        {
            // Shares the cached outro composition, with its particle layer 8 and width-limited
            // tally layer 18.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_FGTrans_Outro_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFullReelWildPay( PhantomPoint point_Mid )
        {
            // Clones the full-reel-wild composition. CreateSpriteFullReelWild clones the same
            // composition but also sets its end frame to 0.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_FG_SYM_FullReelWild_Pay_AECompData.Clone(), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticlesFullReelWildPayLayer( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_ORF_FullReelWild_Pay.Clone(), point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFGTallyFont( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateFontSprite( font_Tally, point_Mid, 1.0f );
            // The 0.65 scale applies only to the outro tally. CreateSpriteWheelTallyFont builds a
            // sprite from the same font_Tally without it.
            spriteObj.SetScale( 0.65f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFGNumberFont( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateFontSprite( font_FSRewarded, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFGTransCover( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_FGTrans_Cover, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteSymbolA( PhantomPoint point_Mid )
        {   
            // Each symbol A sprite gets its own Clone() of the composition.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Sym_A_AECompData.Clone(), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleSymbolALayer()
        {
            // Built at a new, default PhantomPoint. This creator and the other layer particle
            // creators without a point parameter give callers no way to pass a position.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_SymA.Clone(), new PhantomPoint(), 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteSymbolBonusLanding( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Sym_Bonus_Land_AECompData.Clone(), point_Mid, 1.0f );
            spriteObj.SetFadeLevel( 0.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleSymbolWildShoulderFire()
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_SymWILD_ShoulderFire.Clone(), new PhantomPoint(), 1.0f, true, true );
            return spriteObj;
        }
        public IAsset GetFireShoulderParticle()
        {
            // Returns a Clone() of the same particle that
            // CreateSpriteParticleSymbolWildShoulderFire wraps, but as an IAsset with no sprite
            // around it.
            return _particle_SymWILD_ShoulderFire.Clone();
        }
        public PhantomSprite CreateSpriteSymbolWildParticle( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_SymWILD.Clone(), point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleORFWildMerge1( PhantomPoint point_Mid )
        {
            // Looping is set on the cached particle itself before cloning, so the change stays on
            // the cached instance after this call returns.
            _particle_ATTACH_ORF_MergeAnim01.SetLoops( true );
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_ORF_MergeAnim01.Clone(), point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleORFWildMerge2( PhantomPoint point_Mid )
        {
            // Unlike MergeAnim01, MergeAnim02 is cloned without changing its loop setting.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_ORF_MergeAnim02.Clone(), point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteFullReelWild( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_FG_SYM_FullReelWild_Pay_AECompData.Clone(), point_Mid, 1.0f );
            // Sets end frame 0 on the clone's composition, not on the cached one that
            // CreateSpriteFullReelWildPay also clones.
            spriteObj.GetAEComp().SetEndFrame( 0 );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleORFWildAmbientLayer()
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ATTACH_ORF_Wild_Ambient.Clone(), new PhantomPoint(), 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleORFWildTrigger()
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ORF_Trigger.Clone(), new PhantomPoint(), 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleORFWildGuitarTrigger()
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_ORF_Trigger_1T.Clone(), new PhantomPoint(), 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteORFWildFullReelMerge( PhantomPoint point_Mid )
        {
            // Clones the merge composition, whose layers 7 and 1 were replaced with particle
            // sprites in InitializeAssets.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_ORF_MergeAnim_AECompData.Clone(), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheel( PhantomPoint point_Mid )
        {
            // The wheel composition is shared uncloned. Its layers 5 to 24 hold the wedge sprites
            // installed by SetUpWheelBonusAttachLayers.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Wheel_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelBase( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Wheel_Base_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelWedge( PhantomPoint point_Mid )
        {
            // Each wedge gets its own Clone() of the wedge composition and its own font sprite, so
            // setting layer 1 below affects only this wedge's composition object.
            PhantomSprite wedgeObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Wheel_Wedge_AECompData.Clone(), point_Mid, 1.0f );
            PhantomSprite wedgeFont = this.CreateSpriteWheelFont( point_Mid );

            // replace the font layer with a wedge font we can swap out.
            wedgeObj.GetAEComp().GetLayer( 1 ).SetReplacementSprite( wedgeFont );

            return wedgeObj;
        }
        public PhantomSprite CreateSpriteWheelFont( PhantomPoint point_Mid )
        {
            // Bounds the font by the draw width of layer 1 of the cached wedge composition, the
            // same layer the font replaces in each cloned wedge.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateFontSprite( font_WheelCredit, point_Mid, 1.0f, "", _aeComp_Wheel_Wedge_AECompData.GetLayer( 1 ).GetDrawWidth() );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelTallyFont( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateFontSprite( font_Tally, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelIndicator( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "Wheel_Indicator" ), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelCenter( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "Wheel_Center" ), point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleWheelEnter( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_Wheel_Enter, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelLand( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Wheel_Land_AECompData, point_Mid, 1.0f );
            // The wheel land composition is passed uncloned, like the other wheel compositions
            // except the wedge.
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleWheelLand( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_Wheel_Land, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleWheelSpin( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_Wheel_Spin, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelUpgrade( PhantomPoint point_Mid )
        {
            // Uses the cached upgrade composition, which InitializeAssets set to a static frame at
            // its end frame, so these sprites refer to that frozen composition.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Wheel_Upgrade_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteWheelTallyPopUp( PhantomPoint point_Mid )
        {
            // Shares the cached pop-up composition, whose layer 13 holds the width-limited tally
            // font.
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateAnimatingAECompSprite( _aeComp_Wheel_Tally_PopUp_AECompData, point_Mid, 1.0f );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleWheelTallyPopUp( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_Wheel_Tally_PopUp, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        public PhantomSprite CreateSpriteParticleWheelRingOfFireTrigger( PhantomPoint point_Mid )
        {
            PhantomSprite spriteObj = PhantomSpriteFactory.CreateParticleSprite( _particle_Wheel_Trigger, point_Mid, 1.0f, true, true );
            return spriteObj;
        }
        /// <summary>
        /// Runs last in InitializeAssets, after the fields it depends on are loaded:
        /// CreateSpriteWheelWedge reads _aeComp_Wheel_Wedge_AECompData and font_WheelCredit, and
        /// the loop writes into _aeComp_Wheel_AECompData.
        /// </summary>
        private void SetUpWheelBonusAttachLayers()
        {
            int sprite_layer;
            // One PhantomPoint object is passed to all twenty wedges and, through
            // CreateSpriteWheelWedge, to their font sprites.
            PhantomPoint groupOffset = new PhantomPoint();

            // make default sprite the Credits Wedge Texture (instead of font)
            _aeComp_Wheel_Wedge_AECompData.ReplaceLayerWithPhantomSprite( 0, new PhantomSprite( GetPhantomTextureFromJSON( "Wheel_Wedge_Credit" ) ), false );

            // Covers layers 5 through 24 inclusive, 20 layers in all: the first pass fills layer 5
            // and the last fills layer 24. Layers 0 to 4 of the wheel composition are left as
            // loaded.
            for ( sprite_layer = 5; sprite_layer < 25; sprite_layer++ )
            {
                // This replacement of wedge layer 0 comes before the loop, whose wedges are each
                // cloned from this composition. Each pass makes a new wedge over a fresh Clone(),
                // so no two wheel layers share a wedge composition object.
                _aeComp_Wheel_AECompData.ReplaceLayerWithPhantomSprite( sprite_layer, this.CreateSpriteWheelWedge( groupOffset ), false );
            }
        }
    }
}
