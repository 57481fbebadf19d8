/*
 * Builds the asset set for one slot game: InitializeAssets runs the base setup, loads the math,
 * coordinate and payline data, then fills the public fields in this order: fonts, AE compositions,
 * reel symbols, particles and sounds. Other game code reads those fields. The symbol array is
 * indexed by the SYMBOL_* ids of SouthernMagicSlotEnums, and the layer numbers passed to
 * ReplaceLayerWithPhantomSprite are the LAYERS_* values there. The coin symbols at 10–13 are
 * cloned from the card symbols at 6–9, so SetupSymbols must load those four first.
 */
using Unity.IL2CPP.CompilerServices;

using RENNOTIA.Foundation.Phantom.Display;
using RENNOTIA.Foundation.Phantom.Sound;
using RENNOTIA.Foundation.Phantom.Geom;
using SGA.AE;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.SouthernMagic
{
  /// <summary>
  /// DD:SM <c>SouthernMagicAssetMap</c>
  /// </summary>
  [Il2CppSetOption(Option.NullChecks, false)]
  [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
  [Il2CppSetOption(Option.DivideByZeroChecks, false)]
  public class SouthernMagicAssetMap : AssetMap
  {
    /// <summary>
    /// Name of the coordinate document passed to GetCoordLoader during InitializeAssets.
    /// </summary>
    const string _DOC_COORDS = "DashingDollars_SouthernMagic_Coords";

    const float _STANDARD_FRAMERATE = 16.0f;

    //---------------------------------------
    // AssetMap declarations
    //---------------------------------------
    public PaylineConfigData paylineConfigData;

    // Loaders
    public MathLoader mathLoader;

    // AECompositions
    public AnimatingAEComposition[] aeComp_Symbols;

    public AnimatingAEComposition aeComp_PLT_BG;
    public AnimatingAEComposition aeComp_PLT_FG;
    public AnimatingAEComposition aeComp_Logo;

    public AnimatingAEComposition aeComp_FreeGamesSingle;
    public AnimatingAEComposition aeComp_FreeGamesPlural;

    public AnimatingAEComposition aeComp_FreeGamesBannerIntro;
    public AnimatingAEComposition aeComp_FreeGamesBannerLoop;

    public AnimatingAEComposition aeComp_FreeGamesPressToStart;

    public AnimatingAEComposition aeComp_FOK_Banner;
    /// <summary>
    /// Loaded from SYM_ShamanDouble, which is a separate composition from the SYM_ShamanDouble2
    /// used as reel symbol 1.
    /// </summary>
    public AnimatingAEComposition aeComp_ShamanFull;

    // Fonts
    public PhantomFont font_FSTally;

    // Particles
    public PhantomParticleSystem particle_FOK;

    // Sounds
    public PhantomSample sample_SM_GameIntro;
    public PhantomSample sample_fx_shaman_appear;

    public PhantomSample sample_music_southern_magic_feature_intro;
    public PhantomSample sample_music_southern_magic_feature_loop;

    public PhantomSample sample_fx_FOK;

    //---------------------------------------
    // Construction
    //---------------------------------------
    public SouthernMagicAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
    {
    }

    protected override void InitializeAssets()
    {
      // Base initialization runs first, before any of this map's own lookups.
      base.InitializeAssets();

      mathLoader = GetMathLoader();
      assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);
      // The payline layout is parsed from the 50-line configuration text asset.
      paylineConfigData = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_50_Lines_SouthernMagic"));

      SetupFonts();
      SetupAEComps();
      SetupSymbols();
      SetupParticles();
      SetupSounds();
    }

    //---------------------------------------
    // Internal Functions
    //---------------------------------------
    void SetupFonts()
    {
      font_FSTally = GetPhantomFont("Fonts1", "FreeGamesTallyFont_");
    }

    void SetupAEComps()
    {
      // Animating
      aeComp_PLT_BG = GetAeComposition("BKG_BG_Reel_AECompData");
      aeComp_PLT_FG = GetAeComposition("BKG_FS_Reel_AECompData");
      aeComp_Logo = GetAeComposition("BKG_TitleBar_AECompData");

      aeComp_FreeGamesSingle = GetAeComposition("Tally_FreeGameTally_AECompData");
      aeComp_FreeGamesPlural = GetAeComposition("Tally_FreeGamesTally_AECompData");

      aeComp_FreeGamesBannerIntro = GetAeComposition("Tally_FreeGamesIntro_AECompData");
      aeComp_FreeGamesBannerLoop = GetAeComposition("Tally_FreeGamesLoop_AECompData");
      // Only the loop banner is set to repeat here; the intro banner keeps the loop setting it was
      // loaded with.
      aeComp_FreeGamesBannerLoop.SetLoopFlag(true, -1f);

      aeComp_FreeGamesPressToStart = GetAeComposition("Tally_PressToStart_AECompData");

      aeComp_FOK_Banner = GetAeComposition("Tally_FiveOfAKind_AECompData");
      aeComp_ShamanFull = GetAeComposition("SYM_ShamanDouble_AECompData");
    }

    void SetupSymbols()
    {
      // For coloring the COINS ( A K Q J )
      PhantomTexture backCoinTexture = GetPhantomTextureFromJSON("dd_coin_underlay");

      // Fifteen slots, one for each symbol id from 0 to 14 (SYMBOL_COUNT). Every slot is filled
      // below, and slots 10–13 are filled by cloning.
      aeComp_Symbols = new AnimatingAEComposition[15];

      // Shamans (Top and Bottom)
      var shamanSmoke_Lower = GetParticleSystem("ShamanSmoke_Lower");
      // Both smoke systems loop, so the smoke attached to the symbol keeps running while it
      // animates.
      shamanSmoke_Lower.SetLoopFlag(true);

      var shamanSmoke_Upper = GetParticleSystem("ShamanSmoke_Upper");
      shamanSmoke_Upper.SetLoopFlag(true);

      //----------------
      aeComp_Symbols[0] = GetAeComposition("SYM_ShammanTop_AECompData");

      // SYM_ShamanDouble2_ATTACH_Particle == 3
      // SYM_ShamanDouble2_ATTACH_Transform == 15
      aeComp_Symbols[1] = GetAeComposition("SYM_ShamanDouble2_AECompData");
      aeComp_Symbols[1].SetLoops(true);
      // Upper smoke goes into layer 3 and lower smoke into layer 15, which are the ShamanDouble2
      // ATTACH_Particle and ATTACH_Transform layers.
      aeComp_Symbols[1].ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateParticleSprite(shamanSmoke_Upper, new PhantomPoint(), 1.0f, true, true), true);
      aeComp_Symbols[1].ReplaceLayerWithPhantomSprite(15, PhantomSpriteFactory.CreateParticleSprite(shamanSmoke_Lower, new PhantomPoint(), 1.0f, true, true), true);
      aeComp_Symbols[1].SetAttachedLayersToAnimateSimultaneously(true);

      //----------------
      aeComp_Symbols[2] = GetAeComposition("SYM_Crow_AECompData");

      //----------------
      aeComp_Symbols[3] = GetAeComposition("SYM_Gem_AECompData");

      //----------------
      aeComp_Symbols[4] = GetAeComposition("SYM_Potion_AECompData");

      //----------------
      aeComp_Symbols[5] = GetAeComposition("SYM_Runes_AECompData");

      //----------------
      aeComp_Symbols[6] = GetAeComposition("SYM_A_AECompData");
      aeComp_Symbols[7] = GetAeComposition("SYM_K_AECompData");
      aeComp_Symbols[8] = GetAeComposition("SYM_Q_AECompData");
      aeComp_Symbols[9] = GetAeComposition("SYM_J_AECompData");

      // colored versions of COIN symbols
      // SYM_ATTACH_Coin == 0
      aeComp_Symbols[10] = aeComp_Symbols[6].Clone();
      aeComp_Symbols[11] = aeComp_Symbols[7].Clone();
      aeComp_Symbols[12] = aeComp_Symbols[8].Clone();
      aeComp_Symbols[13] = aeComp_Symbols[9].Clone();

      // Layer 0 (LAYERS_SYM_ATTACH_Coin) of each coin clone becomes its own new texture sprite,
      // built from the one shared dd_coin_underlay texture.
      aeComp_Symbols[10].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(backCoinTexture, new PhantomPoint(), 1.0f), false);
      aeComp_Symbols[11].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(backCoinTexture, new PhantomPoint(), 1.0f), false);
      aeComp_Symbols[12].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(backCoinTexture, new PhantomPoint(), 1.0f), false);
      aeComp_Symbols[13].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(backCoinTexture, new PhantomPoint(), 1.0f), false);

      //----------------
      var sparkleParticle = GetParticleSystem("SYM_BuildingSparkle");
      sparkleParticle.SetLoopFlag(true);

      // SYM_Building_ATTACH_Particle == 3
      aeComp_Symbols[14] = GetAeComposition("SYM_Building_AECompData");
      // Looping sparkle particles go into layer 3 (LAYERS_SYM_Building_ATTACH_Particle) of the
      // bonus symbol. They are then set to animate with the composition, and the whole composition
      // is set to loop.
      aeComp_Symbols[14].ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateParticleSprite(sparkleParticle, new PhantomPoint(), 1F, true, true), true);
      aeComp_Symbols[14].SetAttachedLayersToAnimateSimultaneously(true);
      aeComp_Symbols[14].SetLoopFlag(true, -1f);
    }

    void SetupParticles()
    {
      // The five-of-a-kind particle effect is loaded from the SYM_transition system.
      particle_FOK = GetParticleSystem("SYM_transition");
    }

    void SetupSounds()
    {
      sample_SM_GameIntro = GetPhantomSample("SM_GameIntro", true);
      sample_fx_shaman_appear = GetPhantomSample("fx_shaman_appear", true);

      sample_music_southern_magic_feature_intro = GetPhantomSample("music_southern_magic_feature_intro", true);
      sample_music_southern_magic_feature_loop = GetPhantomSample("music_southern_magic_feature_loop", true);

      // The five-of-a-kind sound is loaded from the fx_five_of_a_kind_bottle sample.
      sample_fx_FOK = GetPhantomSample("fx_five_of_a_kind_bottle", true);
    }
  }
}
