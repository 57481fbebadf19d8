/*
 * Adds a hot-hot super respin feature to a five-reel, four-row slot. The feature is an optional
 * side bet, shown through its own reel plate, meter flames and a transition animation. With the
 * mode on, four clump symbols landing on reel 0 start respins in which every wild and special
 * symbol is held under brackets. The Init* overrides build assets in stages, each reading fields
 * filled by the one before: bundle textures, then PhantomTextures, tilemaps, animating tilemaps,
 * sprites and buttons. During a respin, HandleReelLandedEvent hands each landed reel to
 * CheckForAndUpdateHhsrStartOnReelsLanded, which writes held symbols back, plays flames and
 * records new holds with SetSymbolBrackets; UpdateHhsrBonus counts down the respins set by
 * InitHhsrBonus and finishes with EndHhsr. Bracket fade levels are the shared record of held
 * positions, and spin timing, anticipation, sounds and scoring all read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RENNOTIA.Foundation;

namespace RENNOTIA.Foundation.Slot {
  /// <summary>
  /// Game-specific symbol ids come from virtual members such as GetClumpSymbol, whose defaults here
  /// only log a warning and return -1.
  /// </summary>
  public abstract class OBDERELFiveByFourHhsrSlotGame : OBDERELFiveByFourSlotGame {
    /// <summary>
    /// True while the hot-hot side bet is engaged. It adds m_iBetPerLine * m_iFeatureBet to the
    /// stake, selects the hot-hot symbol set and reel plate, and must be on for a respin to start.
    /// ToggleHotHotMode is the only code here that flips it, and it refuses to do so during free
    /// spins.
    /// </summary>
    protected bool bHotHotModeActive;
    /// <summary>
    /// Set when reel 0 lands four clumps in hot-hot mode and cleared by EndHhsr. While it is set,
    /// landed reels get their held symbols reapplied, spin durations are fixed and the dashboard
    /// shows respin messages.
    /// </summary>
    protected bool bDoingHotHotRespin;
    /// <summary>
    /// Cleared before every spin by PreSpinCleanUp.
    /// </summary>
    protected bool bHHSRHasBeenTriggered;
    /// <summary>
    /// Gate for UpdateHhsrBonus. It is false from InitHhsrBonus until the intro delay on
    /// m_pDummySprite ends and the first respin starts, then stays true for the rest of the bonus.
    /// </summary>
    protected bool readyToStartSpins;
    /// <summary>
    /// Respins left in the current bonus. InitHhsrBonus sets it to 2, and UpdateHhsrBonus takes one
    /// off each time reel 4 stops and the exit flame has finished.
    /// </summary>
    protected int m_iNumberRespinsToDo;
    protected PhantomTexture hotHotReelPlateTexture;
    protected PhantomTexture hotHotReelPlateTextureFS;
    protected PhantomTexture hotHotSuperRespinButtons;
    protected PhantomTileMap m_pSymbolBracketTilemap;
    protected PhantomTileMap m_pStaticSymbolTilemap;
    protected PhantomTileMap m_pStaticFSSymbolTilemap;
    protected PhantomTileMap m_pStaticHHSymbolTilemap;
    protected PhantomSample freeSpinIntroSample;
    protected PhantomSample freeSpinMusicSample;
    protected PhantomSample zBell;
    /// <summary>
    /// Meter flame tilemaps; InitAnimatingTileMaps wraps them, and the resulting sprites show only
    /// while hot-hot mode is on.
    /// </summary>
    protected PhantomTileMap m_pRightMeterFlamesTilemap;
    protected PhantomTileMap m_pLeftMeterFlamesTilemap;
    protected PhantomTileMap m_pHotHotFlameEnterTilemap;
    protected PhantomTileMap m_pHotHotFlameIdleTilemap;
    protected PhantomTileMap m_pHotHotFlameExitTilemap;
    protected PhantomTileMap m_pHotHotFrameFlameTilemap;
    protected PhantomTileMap m_pHotHotModeTransitionTilemap;
    protected PhantomTileMap m_pRetriggerTilemap;
    protected PhantomTexture m_pTransitionBlueOverlayTexture;
    protected AnimatingTileMap m_pLeftMeterFlamesAnimTilemap;
    protected AnimatingTileMap m_pRightMeterFlamesAnimTilemap;
    /// <summary>
    /// Hot-hot reel plates for base play and free spins. RenderReelPlateLayer draws one of them and
    /// fades it to match the mode.
    /// </summary>
    protected PhantomSprite hotHotReelPlateSprite;
    protected PhantomSprite hotHotReelPlateSpriteFS;
    protected PhantomSprite hotHotModeTransitionSprite;
    protected PhantomSprite m_pRightMeterFlamesSprite;
    protected PhantomSprite m_pLeftMeterFlamesSprite;
    protected PhantomSprite m_pHotHotFlameEnterSprite;
    protected PhantomSprite m_pHotHotFlameIdleSprite;
    protected PhantomSprite m_pHotHotFlameExitSprite;
    protected PhantomSprite m_pRetriggerSprite;
    protected PhantomSprite m_pTransitionBlueOverlaySprite;
    protected PhantomSprite pBetDownOC_Sprite;
    protected PhantomSprite pBetDownUnclickable_Sprite;
    protected PhantomSprite pBetUpOC_Sprite;
    protected PhantomSprite pBetUpUnclickable_Sprite;
    protected PhantomSprite pChangeDenomOC_Sprite;
    protected PhantomSprite pChangeDenomUnclickable_Sprite;
    protected PhantomSprite pHelpOC_Sprite;
    protected PhantomSprite pHelpUnclickable_Sprite;
    protected PhantomSprite m_pDummySprite;
    protected Texture2D DashBoardButtons;
    protected Texture2D fireMeterLeft;
    protected Texture2D fireMeterRight;
    protected Texture2D gfxBonusRetriggerAnim000;
    protected Texture2D gfxTransitionsBlueOverlay;
    protected Texture2D hotHotSuperRespinButtonPanel;
    /// <summary>
    /// JsonTextures and JsonText are parallel arrays: entry k of JsonText is the asset name used to
    /// load entry k of JsonTextures.
    /// </summary>
    protected Texture2D[] JsonTextures = new Texture2D[6];
    protected string[] JsonText = new string[6];
    protected Texture2D textureHhsrSlotCase;
    protected Texture2D freeSpinReelPlateHotHotTexture;
    protected Texture2D reelPlateHotHotTexture;
    protected Texture2D redHhsrBorderBrackets;
    protected PhantomTexture pBetDownOC_Texture;
    protected PhantomTexture pBetDownUnclickable_Texture;
    protected PhantomTexture pBetUpOC_Texture;
    protected PhantomTexture pBetUpUnclickable_Texture;
    protected PhantomTexture pChangeDenomOC_Texture;
    protected PhantomTexture pChangeDenomUnclickable_Texture;
    protected PhantomTexture pHelpOC_Texture;
    protected PhantomTexture pHelpUnclickable_Texture;
    /// <summary>
    /// One bracket sprite per reel (first index, 0 to 4) and row (second index, 0 to 3). A bracket
    /// at fade level exactly 1 marks that position as held. AreAllBracketsVisible,
    /// GetNumberNewLockedSymbols, SetHeldSymbolsForScore and PlayFrameFlameAnimations all test for
    /// exactly 1 or exactly 0, so a partial fade counts as neither held nor free.
    /// </summary>
    protected PhantomSprite[,] m_pSymbolBracketSprite = new PhantomSprite[5, 4];
    /// <summary>
    /// The first dimension has NUMBER_OF_SYMBOL_SETS - 1 = 2 entries, one per non-base set. Index
    /// SET_FS - 1 = 0 uses the free-spin static tilemap and SET_HHSR - 1 = 1 the hot-hot one, so
    /// GetCurrentSymbolSet() - 1 selects the set; SET_BASE has no slot.
    /// </summary>
    protected PhantomSprite[, ,] m_pHeldSymbolSprite = new PhantomSprite[3 - 1, 5, 4];
    /// <summary>
    /// Four flame sprites per reel for the shapes played in PlayFrameFlameAnimations. Index 0 is a
    /// pair of rows, 1 three rows, 2 the whole reel and 3 a single row, so the second index is a
    /// shape slot, not a row.
    /// </summary>
    protected PhantomSprite[,] m_pHotHotFrameFlameSprite = new PhantomSprite[5, 4];
    private PhantomAssetBundle bundle;
    /// <summary>
    /// Counts how many of reels 0 and 1 landed showing a free spin symbol this spin. Reaching 2
    /// when reel 1 lands starts anticipation on reel 2.
    /// </summary>
    protected int FsSymbolsLanded = 0;
    /// <summary>
    /// Bonus ids compared against GetCurrentBonusID. GAME_BONUS_HOT_HOT_RESPIN doubles spin
    /// durations and stops SetAllReelsToSpin from broadcasting a spin start.
    /// </summary>
    public const int GAME_BONUS_DO_FREE_SPINS = 0;
    protected const int GAME_BONUS_HOT_HOT_RESPIN = 1;
    protected const int GAME_BONUS_INIT_FREE_SPINS = 2;
    protected const int GAME_BONUS_SHOW_FREE_SPINS_WINNINGS = 3;
    /// <summary>
    /// Values returned by GetCurrentSymbolSet; free spins take priority over hot-hot mode.
    /// </summary>
    protected const int SET_BASE = 0;
    protected const int SET_FS = 1;
    protected const int SET_HHSR = 2;
    protected const int NUMBER_OF_SYMBOL_SETS = 3;
    /// <summary>
    /// Result of a symbol lookup that found no match in the image-index helpers.
    /// </summary>
    protected const int INVALID_RETURN_INDEX = -1;
    protected PhantomSample bonusTrigger1v2PhantomSample;
    protected PhantomSample bonusTrigger2v2PhantomSample;
    protected PhantomSample bonusTrigger3v2PhantomSample;
    protected PhantomSample characterFlamePhantomSample;
    protected PhantomSample characterSpinv5PhantomSample;
    protected PhantomSample clumpHit1PhantomSample;
    protected PhantomSample clumpHit2PhantomSample;
    protected PhantomSample clumpHit3PhantomSample;
    protected PhantomSample clumpHit4PhantomSample;
    protected PhantomSample flameForReel2dash5PhantomSample;
    protected PhantomSample m_pAnticipationSound;
    protected PhantomSample m_pAnticipationSoundEnd;
    protected PhantomSample m_pSampleCymroll;
    protected PhantomSample m_pHotHotTriggeredSample;
    protected PhantomSample m_pHotHotRespinSample;
    /// <summary>
    /// Keys for GetHeldSymbolValue, covering wild and clump in base and free-spin variants; the
    /// default implementation ignores the key.
    /// </summary>
    protected enum HeldSymbols {
      WILD,
      CLUMP,
      WILD_FS,
      CLUMP_FS
    };


    /// <summary>
    /// m_iLinesPerBet = 2 matches the halving of m_iPaylinesBetCount when DoMaxBet charges the base
    /// stake. The feature bet is loaded from GetFeatureBet here, and ToggleHotHotMode later sets it
    /// again or zeroes it.
    /// </summary>
    public override void InitPreAssetVariables() {
      base.InitPreAssetVariables();
      FsSymbolsLanded = 0;
      m_iLinesPerBet = 2;
      m_iFeatureBet = GetFeatureBet();
    }

    /// <summary>
    /// Takes this game's own bundle; the Dictionary indexer throws KeyNotFoundException if no entry
    /// has that name. InitPhantomTextures, InitPhantomTileMaps and InitPhantomSprites read the
    /// textures stored here, so this must run before them. Each sample is constructed and then
    /// filled with LoadSound from the same bundle.
    /// </summary>
    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
      base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
      bundle = pLoadedBundles["OBDERELFiveByFourHhsrSlotGame.unity3d"];
      freeSpinIntroSample = new PhantomSample();
      freeSpinMusicSample = new PhantomSample();
      DashBoardButtons = (Texture2D)bundle.Load("UI", typeof(Texture2D), "BundleAssets/Gfx/");
      gfxBonusRetriggerAnim000 = (Texture2D)bundle.Load("Retrigger", typeof(Texture2D), "BundleAssets/Gfx/");
      gfxTransitionsBlueOverlay = (Texture2D)bundle.Load("BlueOverlay", typeof(Texture2D), "BundleAssets/Gfx/");
      // Six transition text textures; indices 0 to 5 match the names stored in JsonText below.
      JsonTextures[0] = (Texture2D)bundle.Load("Transition_Text0", typeof(Texture2D));
      JsonTextures[1] = (Texture2D)bundle.Load("Transition_Text1", typeof(Texture2D));
      JsonTextures[2] = (Texture2D)bundle.Load("Transition_Text2", typeof(Texture2D));
      JsonTextures[3] = (Texture2D)bundle.Load("Transition_Text3", typeof(Texture2D));
      JsonTextures[4] = (Texture2D)bundle.Load("Transition_Text4", typeof(Texture2D));
      JsonTextures[5] = (Texture2D)bundle.Load("Transition_Text5", typeof(Texture2D));
      JsonText[0] = "Transition_Text0";
      JsonText[1] = "Transition_Text1";
      JsonText[2] = "Transition_Text2";
      JsonText[3] = "Transition_Text3";
      JsonText[4] = "Transition_Text4";
      JsonText[5] = "Transition_Text5";
      // Tilemaps built from the bundle's JSON data, each looked up by animation name, with the
      // same 1280 and 720 arguments and its own pair of scale factors.
      m_pHotHotModeTransitionTilemap = new PhantomTileMap(bundle.GetJsonData(), "HHSR_Transition", 1280, 720, 1.8945312f, 2.34375f);
      m_pHotHotFlameEnterTilemap = new PhantomTileMap(bundle.GetJsonData(), "CharacterAppear", 1280, 720, 2f, 2.0f);
      m_pHotHotFlameExitTilemap = new PhantomTileMap(bundle.GetJsonData(), "CharacterRun", 1280, 720, 2f, 2.0597014f);
      m_pHotHotFlameIdleTilemap = new PhantomTileMap(bundle.GetJsonData(), "CharacterIdle", 1280, 720, 1f, 1.0f);
      m_pHotHotFrameFlameTilemap = new PhantomTileMap(bundle.GetJsonData(), "HHSR_HeldFrames", 1280, 720, 1.671875f, 2.3622048f);
      fireMeterLeft = (Texture2D)bundle.Load("FireMeterL", typeof(Texture2D), "BundleAssets/Gfx/HHSR/");
      fireMeterRight = (Texture2D)bundle.Load("FireMeterR", typeof(Texture2D), "BundleAssets/Gfx/HHSR/");
      hotHotSuperRespinButtonPanel = (Texture2D)bundle.Load("CaseButtons", typeof(Texture2D), "BundleAssets/Gfx/HHSR/");
      redHhsrBorderBrackets = (Texture2D)bundle.Load("RedHhsrBorderBrackets.000", typeof(Texture2D), "BundleAssets/Gfx/HHSR/");
      bonusTrigger1v2PhantomSample = new PhantomSample();
      bonusTrigger1v2PhantomSample.LoadSound(bundle, "BonusTrigger1v2");
      bonusTrigger2v2PhantomSample = new PhantomSample();
      bonusTrigger2v2PhantomSample.LoadSound(bundle, "BonusTrigger2v2");
      bonusTrigger3v2PhantomSample = new PhantomSample();
      bonusTrigger3v2PhantomSample.LoadSound(bundle, "BonusTrigger3v2");
      m_pAnticipationSound = new PhantomSample();
      m_pAnticipationSound.LoadSound(bundle, "Anticipation_Enhanced");
      m_pAnticipationSoundEnd = new PhantomSample();
      m_pAnticipationSoundEnd.LoadSound(bundle, "Anticipation_Enhanced_End");
      m_pSampleCymroll = new PhantomSample();
      m_pSampleCymroll.LoadSound(bundle, "Cym_Roll");
      characterFlamePhantomSample = new PhantomSample();
      characterFlamePhantomSample.LoadSound(bundle, "HHSR_BLAZE_MOVE");
      characterSpinv5PhantomSample = new PhantomSample();
      characterSpinv5PhantomSample.LoadSound(bundle, "HHSR_BLAZE_APPEARS");
      clumpHit1PhantomSample = new PhantomSample();
      clumpHit1PhantomSample.LoadSound(bundle, "CLUMP_HIT_1");
      clumpHit2PhantomSample = new PhantomSample();
      clumpHit2PhantomSample.LoadSound(bundle, "CLUMP_HIT_2");
      clumpHit3PhantomSample = new PhantomSample();
      clumpHit3PhantomSample.LoadSound(bundle, "CLUMP_HIT_3");
      clumpHit4PhantomSample = new PhantomSample();
      clumpHit4PhantomSample.LoadSound(bundle, "CLUMP_HIT_4");
      flameForReel2dash5PhantomSample = new PhantomSample();
      flameForReel2dash5PhantomSample.LoadSound(bundle, "HHSR_FLAME_FOR_REEL2-5");
      m_pHotHotRespinSample = new PhantomSample();
      m_pHotHotRespinSample.LoadSound(bundle, "HHSR_RESPIN_11_sec");
      m_pHotHotTriggeredSample = new PhantomSample();
      m_pHotHotTriggeredSample.LoadSound(bundle, "HHSR_ACTIVATE_POOF");
      zBell = new PhantomSample();
      zBell.LoadSound(bundle, "ZBELL_03a2");
    }

    /// <summary>
    /// Wraps the raw textures in PhantomTextures with draw sizes. Both hot-hot reel plates take the
    /// normal plate's draw size for this slot type, and InitPhantomSprites puts them at the same
    /// mid coordinate, so they cover the plate exactly.
    /// </summary>
    public override void InitPhantomTextures() {
      base.InitPhantomTextures();
      hotHotReelPlateTexture = new PhantomTexture(reelPlateHotHotTexture, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
      hotHotReelPlateTextureFS = new PhantomTexture(freeSpinReelPlateHotHotTexture, SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType), SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType));
      m_pTransitionBlueOverlayTexture = new PhantomTexture(gfxTransitionsBlueOverlay, 0.5640625f, 0.66805553f);
      // Each dashboard button state is a region of the shared DashBoardButtons sheet chosen by its
      // PhantomRect. The OC and Unclickable variants of one button share x and size and differ
      // only in vertical position.
      pBetDownOC_Texture = new PhantomTexture(DashBoardButtons, .1328125f/5, 0.047222223f, new PhantomRect(0.1484375f, 0.875f - 0.03125f, 0.1328125f, 0.1328125f));
      pBetDownUnclickable_Texture = new PhantomTexture(DashBoardButtons, .1328125f / 5, 0.047222223f, new PhantomRect(0.1484375f, 0.73046875f - 0.02734375f, 0.1328125f, 0.1328125f));
      pBetUpOC_Texture = new PhantomTexture(DashBoardButtons, .1328125f / 5, 0.047222223f, new PhantomRect(0.0078125f, 0.875f - 0.03125f, 0.1328125f, 0.1328125f));
      pBetUpUnclickable_Texture = new PhantomTexture(DashBoardButtons, .1328125f / 5, 0.047222223f, new PhantomRect(0.0078125f, 0.73046875f - 0.02734375f, 0.1328125f, 0.1328125f));
      pChangeDenomOC_Texture = new PhantomTexture(DashBoardButtons, .3359375f / 5, 0.12083333f, new PhantomRect(0.3515625f, 0.35546875f, 0.3359375f, 0.33984375f));
      pChangeDenomUnclickable_Texture = new PhantomTexture(DashBoardButtons, .3359375f / 5, 0.12083333f, new PhantomRect(0.3515625f, 0.0078125f, 0.3359375f, 0.33984375f));
      pHelpOC_Texture = new PhantomTexture(DashBoardButtons, .3359375f / 5, 0.12083333f, new PhantomRect(0.0078125f, 0.35546875f, 0.3359375f, 0.33984375f));
      pHelpUnclickable_Texture = new PhantomTexture(DashBoardButtons, .3359375f / 5, 0.12083333f, new PhantomRect(0.0078125f, 0.0078125f, 0.3359375f, 0.33984375f));
    }

    /// <summary>
    /// Uniform grid tilemaps cut from textures loaded in InitAssetBundles. InitAnimatingTileMaps
    /// wraps the two meter maps, so this has to run first.
    /// </summary>
    public override void InitPhantomTileMaps() {
      base.InitPhantomTileMaps();
      // FIRE
      m_pLeftMeterFlamesTilemap = PhantomTileMap.CreateUniformMap(fireMeterLeft, .0453125f, .15f, 58, 108, 17, 3, 1, 1024, 512);
      m_pRightMeterFlamesTilemap = PhantomTileMap.CreateUniformMap(fireMeterRight, .0375f, .15f, 48, 108, 5, 9, 1, 256, 1024);
      m_pRetriggerTilemap = PhantomTileMap.CreateUniformMap(gfxBonusRetriggerAnim000, .4f, 0.169444444f, 512, 122, 2, 7, 0, 1024, 1024);
      m_pSymbolBracketTilemap = PhantomTileMap.CreateUniformMap(redHhsrBorderBrackets, 0.1109375f, 0.16666667f, 142, 120, 7, 1, 1, 1024, 128);
    }

    /// <summary>
    /// Both meters get identical AnimatingTileMap arguments, so the left and right flames share the
    /// same frame range and timing.
    /// </summary>
    public override void InitAnimatingTileMaps() {
      base.InitAnimatingTileMaps();
      m_pLeftMeterFlamesAnimTilemap = new AnimatingTileMap(m_pLeftMeterFlamesTilemap, m_pLeftMeterFlamesTilemap, 0, 4, 43, 24.0f);
      m_pRightMeterFlamesAnimTilemap = new AnimatingTileMap(m_pRightMeterFlamesTilemap, m_pRightMeterFlamesTilemap, 0, 4, 43, 24.0f);
    }

    public override void InitPhantomFonts() {
      base.InitPhantomFonts();
    }

    public override void InitPhantomTexts() {
      base.InitPhantomTexts();
    }

    /// <summary>
    /// Builds every sprite the feature uses, most at fade level 0 so nothing shows until a trigger
    /// fades it in. This depends on the textures, tilemaps and animating tilemaps from the earlier
    /// Init steps.
    /// </summary>
    public override void InitPhantomSprites() {
      base.InitPhantomSprites();
      // Hot hot reel borders
      m_pDummySprite = new PhantomSprite(hotHotReelPlateTexture);
      hotHotReelPlateSprite = new PhantomSprite(hotHotReelPlateTexture);
      hotHotReelPlateSprite.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
      hotHotReelPlateSpriteFS = new PhantomSprite(hotHotReelPlateTextureFS);
      hotHotReelPlateSpriteFS.SetMidPosition(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
      hotHotModeTransitionSprite = new PhantomSprite(m_pHotHotModeTransitionTilemap);
      // Starts hidden; ToggleHotHotMode shows it and runs its animation when the mode turns on.
      hotHotModeTransitionSprite.SetFadeLevel(0.0f);
      hotHotModeTransitionSprite.SetMidPosition(0.5f, 0.44f);
      // Held symbols
      for (int i = 0; i < m_pHeldSymbolSprite.GetLength(0); i++) {
        for (int reel = 0; reel < 5; reel++) {
          for (int symbolPos = 0; symbolPos < 4; symbolPos++) {
            // Set 0 holds free-spin symbols and set 1 hot-hot symbols, matching
            // GetCurrentSymbolSet() - 1. GetSymbolMidPosition numbers rows from 1, hence symbolPos
            // + 1.
            if (i == 0) {
              m_pHeldSymbolSprite[i, reel, symbolPos] = new PhantomSprite(m_pStaticFSSymbolTilemap);
            } else {
              m_pHeldSymbolSprite[i, reel, symbolPos] = new PhantomSprite(m_pStaticHHSymbolTilemap);
            }
            m_pHeldSymbolSprite[i, reel, symbolPos].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reel, symbolPos + 1, m_eSlotType));
            m_pHeldSymbolSprite[i, reel, symbolPos].SetFadeLevel(0);
          }
        }
      }
      // Character animation sprites
      m_pHotHotFlameEnterSprite = new PhantomSprite(m_pHotHotFlameEnterTilemap);
      m_pHotHotFlameEnterSprite.SetMidPosition(0.271875f, 0.20277777f);
      m_pHotHotFlameExitSprite = new PhantomSprite(m_pHotHotFlameExitTilemap);
      m_pHotHotFlameExitSprite.SetFadeLevel(0f);
      m_pHotHotFlameExitSprite.SetMidPosition(0.4609375f, 0.20833333f);
      m_pHotHotFlameIdleSprite = new PhantomSprite(m_pHotHotFlameIdleTilemap);
      m_pHotHotFlameIdleSprite.SetFadeLevel(0f);
      m_pHotHotFlameIdleSprite.SetMidPosition(0.2734375f, 0.18472221f);

      // Four shape slots per reel. PlayFrameFlameAnimations positions a slot each time it plays
      // that shape, so none is positioned here.
      for (int reel = 0; reel < 5; reel++) {
        m_pHotHotFrameFlameSprite[reel, 0] = new PhantomSprite(m_pHotHotFrameFlameTilemap);
        m_pHotHotFrameFlameSprite[reel, 1] = new PhantomSprite(m_pHotHotFrameFlameTilemap);
        m_pHotHotFrameFlameSprite[reel, 2] = new PhantomSprite(m_pHotHotFrameFlameTilemap);
        m_pHotHotFrameFlameSprite[reel, 3] = new PhantomSprite(m_pHotHotFrameFlameTilemap);

        for (int index = 0; index < 4; index++) {
          m_pHotHotFrameFlameSprite[reel, index].SetFadeLevel(0);
        }
      }
      // The meter flames start animating at once but stay invisible. ToggleHotHotMode only
      // switches their fade between 0 and 1, so the animation is already running when they appear.
      m_pLeftMeterFlamesSprite = new PhantomSprite(m_pLeftMeterFlamesAnimTilemap);
      m_pLeftMeterFlamesSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
      m_pLeftMeterFlamesSprite.SetFadeLevel(0.0f);
      m_pLeftMeterFlamesSprite.SetMidPosition(0.209375f, 0.775f);
      m_pRightMeterFlamesSprite = new PhantomSprite(m_pRightMeterFlamesAnimTilemap);
      m_pRightMeterFlamesSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
      m_pRightMeterFlamesSprite.SetFadeLevel(0.0f);
      m_pRightMeterFlamesSprite.SetMidPosition(0.7945312f, 0.775f);
      m_pRetriggerSprite = new PhantomSprite(m_pRetriggerTilemap);
      m_pRetriggerSprite.SetFadeLevel(0.0f);
      m_pRetriggerSprite.SetMidPosition(0.5f, 0.41666666f);

      // One bracket over each symbol position; all start at fade 0, meaning no position is held.
      for (int reel = 0; reel < 5; reel++) {
        for (int symbolPos = 0; symbolPos < 4; symbolPos++) {
          m_pSymbolBracketSprite[reel, symbolPos] = new PhantomSprite(m_pSymbolBracketTilemap);
          m_pSymbolBracketSprite[reel, symbolPos].SetFadeLevel(0);
          m_pSymbolBracketSprite[reel, symbolPos].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reel, symbolPos + 1, m_eSlotType));
        }
      }
      // Transition blue light overlay
      m_pTransitionBlueOverlaySprite = new PhantomSprite(m_pTransitionBlueOverlayTexture);
      m_pTransitionBlueOverlaySprite.SetFadeLevel(0);
      m_pTransitionBlueOverlaySprite.SetMidPosition(0.5f, 0.3625f);
      // Pressed (OC) and unclickable overlays for dashboard buttons. RenderReelPlateLayer
      // positions them over the matching buttons and sets their fade every frame.
      pBetDownOC_Sprite = new PhantomSprite(pBetDownOC_Texture);

      pBetDownUnclickable_Sprite = new PhantomSprite(pBetDownUnclickable_Texture);

      pBetUpOC_Sprite = new PhantomSprite(pBetUpOC_Texture);

      pBetUpUnclickable_Sprite = new PhantomSprite(pBetUpUnclickable_Texture);

      pChangeDenomOC_Sprite = new PhantomSprite(pChangeDenomOC_Texture);

      pChangeDenomUnclickable_Sprite = new PhantomSprite(pChangeDenomUnclickable_Texture);

      pHelpOC_Sprite = new PhantomSprite(pHelpOC_Texture);

      pHelpUnclickable_Sprite = new PhantomSprite(pHelpUnclickable_Texture);
    }

    /// <summary>
    /// Rebuilds the dashboard buttons from SlotUtilityFunctions rects and the
    /// hotHotSuperRespinButtonPanel sheet, with every button starting disabled. Max bet, repeat bet
    /// and play share HandlePlayRepeatBetButtonEvent and the Space key.
    /// </summary>
    public override void InitButtons() {
      base.InitButtons();
      PhantomRect phantomRect;
      PhantomRect phantomRect2;
      PhantomRect phantomRect3;
      PhantomRect phantomRect4;
      PhantomRect phantomRect5;
      // Each Get...Rects call fills the out rects in order. The small buttons use the four-rect
      // form and the three large buttons the five-rect form.
      SlotUtilityFunctions.GetOBDERELCollectButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, m_eSlotType);
      collectButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4);
      collectButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleCashOutButtonEvent);
      collectButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      collectButton.SetKeybind(KeyCode.C);
      collectButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELCreditsPerLineMinusButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, m_eSlotType);
      creditsPerLineMinusButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4);
      creditsPerLineMinusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleBetPerLineMinusButtonEvent);
      creditsPerLineMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      creditsPerLineMinusButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELCreditsPerLinePlusButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, m_eSlotType);
      creditsPerLinePlusButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4);
      creditsPerLinePlusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleBetPerLineButtonEvent);
      creditsPerLinePlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      creditsPerLinePlusButton.SetKeybind(KeyCode.N);
      creditsPerLinePlusButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELLinesPlayedMinusButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, m_eSlotType);
      linesPlayedMinusButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4);
      linesPlayedMinusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleSelectLinesMinusButtonEvent);
      linesPlayedMinusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      linesPlayedMinusButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELLinesPlayedPlusButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, m_eSlotType);
      linesPlayedPlusButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4);
      linesPlayedPlusButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleSelectLinesButtonEvent);
      linesPlayedPlusButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      linesPlayedPlusButton.SetKeybind(KeyCode.L);
      linesPlayedPlusButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELMaxBetButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, out phantomRect5, m_eSlotType);
      obderelMaxBetButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4, phantomRect5);
      obderelMaxBetButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandlePlayRepeatBetButtonEvent);
      obderelMaxBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      obderelMaxBetButton.SetKeybind(KeyCode.Space);
      obderelMaxBetButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELRepeatBetButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, out phantomRect5, m_eSlotType);
      obderelRepeatBetButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4, phantomRect5);
      obderelRepeatBetButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandlePlayRepeatBetButtonEvent);
      obderelRepeatBetButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      obderelRepeatBetButton.SetKeybind(KeyCode.Space);
      obderelRepeatBetButton.SetEnabled(false);
      SlotUtilityFunctions.GetOBDERELPlayButtonRects(out phantomRect, out phantomRect2, out phantomRect3, out phantomRect4, out phantomRect5, m_eSlotType);
      obderelPlayButton = new PhantomButton(phantomRect, phantomRect2, hotHotSuperRespinButtonPanel, phantomRect3, phantomRect4, phantomRect5);
      obderelPlayButton.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandlePlayRepeatBetButtonEvent);
      obderelPlayButton.SetEventSounds(mousePressSample, mouseReleaseSample, mouseOverSample);
      obderelPlayButton.SetKeybind(KeyCode.Space);
      obderelPlayButton.SetEnabled(false);
      // Moves the base-class bet and denomination buttons into this dashboard's layout.
      decreaseBetButton.SetMidPosition(new PhantomPoint(0.53125f, 0.80625f));
      increaseBetButton.SetMidPosition(new PhantomPoint(0.6171875f, 0.80625f));
      changeDenomButton.SetMidPosition(new PhantomPoint(0.33046874f, 0.78508335f));
      changeDenomButton.SetLabelOffset(new PhantomRect(0f, 0.028f, 0f, 0f));
    }

    public override void InitAllOtherAssets() {
      base.InitAllOtherAssets();
    }

    /// <summary>
    /// Runs every frame: it advances the slot, then broadcasts the dashboard state. The two
    /// broadcasts differ only in the win value during free spins, which includes iFreeSpinWinOffset
    /// when bHasFreeSpinWinOffset is set.
    /// </summary>
    public override void UpdateGame() {
      UpdateSlot();
      long totalBetAmount = m_iBetPerLine * (m_iPaylinesBetCount / 2);
      if (bHotHotModeActive) {
        totalBetAmount += m_iBetPerLine * m_iFeatureBet;
      }

      if (bHasFreeSpinWinOffset) {
        // The cash-out enable flag is false only during a skill stop. The later flag also requires
        // enabled input, OkToFireCashOut and the reels being shown.
        bool enableCashoutButton = !m_bDoingSkillStop;
        SlotEventDispatcher.Broadcast(new SlotEventDashInfo(
          m_iPaylinesBetCount,
          m_iBetPerLine,
          GetTotalBetAmount(),
          m_iCredits,
          IsDoingFreeSpins ? (m_i64FreeSpinWinAmount + iFreeSpinWinOffset) : (m_iWinAmount),
          m_iNumberOfFreeSpins,
          !bInputDisabled && (m_eRenderState == RenderStates.SHOWING_REELS),
          (m_eRenderState == RenderStates.SHOWING_REELS),
          false,
          m_strEncouragementText,
          enableCashoutButton,
          (!bInputDisabled && OkToFireCashOut() && (m_eRenderState == RenderStates.SHOWING_REELS)),
          (m_eGameState == GameStates.SPINNING_REELS)));
      } else {
        bool enableCashoutButton = !m_bDoingSkillStop;
        SlotEventDispatcher.Broadcast(new SlotEventDashInfo(
          m_iPaylinesBetCount,
          m_iBetPerLine,
          GetTotalBetAmount(),
          m_iCredits,
          IsDoingFreeSpins ? (m_i64FreeSpinWinAmount) : (m_iWinAmount),
          m_iNumberOfFreeSpins,
          !bInputDisabled && (m_eRenderState == RenderStates.SHOWING_REELS),
          (m_eRenderState == RenderStates.SHOWING_REELS),
          false,
          m_strEncouragementText,
          enableCashoutButton,
          (!bInputDisabled && OkToFireCashOut() && (m_eRenderState == RenderStates.SHOWING_REELS)),
          (m_eGameState == GameStates.SPINNING_REELS)));
      }
    }

    /// <summary>
    /// Starts a spin at the maximum stake. The seed is derived from the bet per line and set before
    /// SetAllReelsToSpin, which draws stop positions from SDRandomSingleton. Outside free spins max
    /// bet also turns hot-hot mode on, and it never turns it off.
    /// </summary>
    public override void DoMaxBet() {
      m_eGameState = GameStates.SPINNING_REELS;
      m_iPaylinesBetCount = m_iNumberOfPaylines;
      m_iBetPerLine = GetMaxBetPerLine();
      SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));
      if (!bHotHotModeActive && !IsDoingFreeSpins) {
        ToggleHotHotMode();
      }
      if (!m_bTournamentMode) {
        // Base stake in bet units: half the paylines times bet per line, matching m_iLinesPerBet =
        // 2. For example, 50 paylines at 4 per line charges 25 * 4 = 100, and the hot-hot charge
        // below adds 15 * 4 = 60 with the default feature bet. An odd payline count rounds down.
        m_iCredits -= m_iPaylinesBetCount / 2 * m_iBetPerLine;
      }
      PreSpinCleanUp();
      SetAllReelsToSpin();
      m_iMaxRepeatPlayState = 2;
      playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

      // This is charged after the toggle, so the feature cost applies from the very spin that
      // turned the mode on. In tournament mode it is not taken, like the base stake.
      if (bHotHotModeActive && !m_bTournamentMode) {
        m_iCredits -= m_iFeatureBet * m_iBetPerLine;
      }
      if (m_iPaylinesBetCount * m_iBetPerLine == m_iNumberOfPaylines * GetMaxBetPerLine() && !IsDoingFreeSpins) {
        m_pSampleMaxBet.Play();
      }
    }

    /// <summary>
    /// Marks the reel as anticipating and shows the anticipation sprite on it, with its fade and
    /// animation queued from now. The sound is stopped first so a repeat call restarts it, and it
    /// stays silent during a respin.
    /// </summary>
    public override void DoReelAnticipation(int reel) {
      m_pAnticipationSound.Stop();
      if (!bDoingHotHotRespin) {
        m_pAnticipationSound.Play();
      }

      bDoingAnticipation = true;
      anticipationReel = reel;

      if (storyboardOn) {
        spinMusic.SetFadeOut(100.0f);
      }

      // Centred on the reel horizontally and offset half a symbol height from row 2's centre, so
      // the sprite sits on a row boundary rather than on a symbol.
      m_pReelAnticipationSprite.SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reel, 2, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reel, 2, m_eSlotType).y + (SlotUtilityFunctions.GetSymbolHeight(m_eSlotType) / 2.0f));
      m_pReelAnticipationSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 1.0f, 150.0f);
      m_pReelAnticipationSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
      m_pSampleCymroll.SetFadeIn(250);
    }

    /// <summary>
    /// Routes one dashboard or key action, and for each the first allowed step wins: start a spin,
    /// skill stop, finish the payout count, or stop the five-of-a-kind animation. maxBetAmount and
    /// totalBetAmount are used only to decide whether to broadcast insufficient funds, and include
    /// the feature bet while hot-hot mode is on. For example, 2 per line on 50 paylines in hot-hot
    /// mode gives 100 + 30 = 130.
    /// </summary>
    public override void FireAction(SlotActions action) {
      long maxBetAmount = GetMaxBetPerLine() * m_iNumberOfPaylines;
      long totalBetAmount = m_iBetPerLine * m_iNumberOfPaylines;
      if (bHotHotModeActive) {
        totalBetAmount += m_iBetPerLine * m_iFeatureBet;
        maxBetAmount += m_iBetPerLine * m_iFeatureBet;
      }
      switch (action) {
        case SlotActions.MAX_BET:
          // During free spins, max bet acts like repeat bet, so the stake set before the bonus
          // stays unchanged.
          if (IsDoingFreeSpins) {
            if (OkToFireRepeatBet()) {
              DoPlayRepeatBet();
              break;
            }
            if (OkayToDoSkillStop()) {
              DoSkillStop();
              break;
            }
            if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
              AwardRemainingCredits();
              break;
            }
            if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
              StopFiveOfAKindAnim();
              AwardRemainingCredits();
              break;
            }
            break;
          } else {
            if (OkToFireMaxBet()) {
              DoMaxBet();
              break;
            }
            if (OkayToDoSkillStop()) {
              DoSkillStop();
              break;
            }
            if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
              AwardRemainingCredits();
              // After the rest of the win is awarded, warns if credits no longer cover a max bet.
              if (m_iCredits < maxBetAmount) {
                SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                break;
              }
              break;
            } else {
              if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
                StopFiveOfAKindAnim();
                AwardRemainingCredits();
                break;
              }
              // Warns only while bets are being placed; in any other state the press does nothing.
              if (m_iCredits < maxBetAmount && m_eGameState == GameStates.PLACING_BETS) {
                SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
                break;
              }
              break;
            }
          }
        case SlotActions.PLAY_REPEAT_BET:
          if (OkToFireRepeatBet()) {
            DoPlayRepeatBet();
            break;
          }
          if (OkayToDoSkillStop()) {
            DoSkillStop();
            break;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            if (m_iCredits < totalBetAmount && !IsDoingFreeSpins) {
              SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
              break;
            }
            break;
          } else {
            if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
              StopFiveOfAKindAnim();
              AwardRemainingCredits();
              break;
            }
            if (m_iCredits < totalBetAmount && m_eGameState == GameStates.PLACING_BETS) {
              SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
              break;
            }
            break;
          }

        case SlotActions.BET_ONE_CREDIT:
          if (OkToFireBetOneCredit()) {
            DoBetOneCredit();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();
            return;
          }
          break;

        case SlotActions.BET_ONE_PAYLINE:
          if (OkToFireBetOnePayline()) {
            // If the last spin and its count-up are done, the board returns to placing bets before
            // the payline count changes: win lines cleared, symbols idle, win zeroed.
            if (IsCountupAndSpinCompleted()) {
              m_eGameState = GameStates.PLACING_BETS;
              ClearWinningLines();
              SetAllSymbolsState(SymbolStates.IDLE);
              m_iWinAmount = 0L;
            }
            DoBetOnePayline();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();
            return;
          }
          break;

        case SlotActions.BET_ONE_LESS_CREDIT:
          if (OkToFireBetOneLessCredit()) {
            DoBetOneLessCredit();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();
            return;
          }
          break;

        case SlotActions.BET_ONE_LESS_PAYLINE:
          if (OkToFireBetOneLessPayline()) {
            if (IsCountupAndSpinCompleted()) {
              m_eGameState = GameStates.PLACING_BETS;
              ClearWinningLines();
              SetAllSymbolsState(SymbolStates.IDLE);
              m_iWinAmount = 0L;
            }
            DoBetOneLessPayline();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();
            return;
          }
          break;

        case SlotActions.SHOW_PREVIOUS_PAYCHART:
          if (OkToShowOrChangePaychart()) {
            DoShowPreviousPaychart();
            return;
          }
          break;

        case SlotActions.SHOW_PAYCHART:
          if (OkToShowOrChangePaychart()) {
            DoShowNextPaychart();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();
            return;
          }

          break;

        case SlotActions.SHOW_NEXT_PAYCHART:
          if (OkToShowOrChangePaychart()) {
            DoShowNextPaychart();
            return;
          }
          break;

        case SlotActions.CLOSE_PAYCHARTS:
          if (OkToShowOrChangePaychart()) {
            DoClosePaycharts();
            return;
          }
          break;

        case SlotActions.SHOW_INSERT_MONEY:
          if (OkToShowInsertMoneyDiaglogue()) {
            DoShowInsertMoney();
            return;
          }
          break;

        // Completes payouts whatever the current state.
        case SlotActions.FINISH_PAYOUTS:
          AwardRemainingCredits();
          return;

        case SlotActions.CASH_OUT:
        case SlotActions.FORCE_CASH_OUT:
          if (OkToFireCashOut()) {
            // FORCE_CASH_OUT passes true; both actions go through the same checks.
            DoCashOut(action == SlotActions.FORCE_CASH_OUT);
            return;
          }
          if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
            AwardRemainingCredits();
            return;
          }
          if (m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND) {
            StopFiveOfAKindAnim();
            AwardRemainingCredits();
            return;
          }
          break;
      }
    }

    public override int GetJackpotPaySymbol() {
      return -1;
    }

    public override PhantomSample GetStoryboardMusicFilename() {
      return null;
    }

    public override PhantomSample GetFreeSpinMusicSoundFilename() {
      return freeSpinMusicSample;
    }

    public override void PlaySymbolLandingSound(int reel, int row) {
      base.PlaySymbolLandingSound(reel, row);
    }

    public override string GetLinePayText(int paylineIndex, long creditsWon) {
      return "Line " + (paylineIndex) + " Pays " + PhantomSlotUtil.GetCreditsString(creditsWon, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine);
    }

    /// <summary>
    /// Works out the spin length of one reel as a random base plus adjustments applied in order,
    /// where later steps can replace earlier results.
    /// </summary>
    public override float GetReelSpinDuration(int reel) {
      float result = 0.0f;
      // The base is 125 for a roll of 0 to 59, a whole value from 125 to 200 for 60 to 89 (the int
      // upper bound of Range is exclusive), and 200 for 90 to 99. It uses UnityEngine.Random, so
      // it takes nothing from the seeded SDRandomSingleton that picks the stops.
      int randomChance = UnityEngine.Random.Range(0, 100);
      if (randomChance < 60) {
        result = 125f;
      }
      else if (randomChance < 90) {
        result = UnityEngine.Random.Range(125, 201);
      }
      else {
        result = 200f;
      }

      if (slotReels[reel].bDoingReelSlowDown) {
        result += 1500f;
      }
      // Reel 2 runs longer when reels 0 and 1 both show a free spin symbol. For example, a roll of
      // 95 gives 200 + 2000 = 2200.
      if (reel == 2 && GetNumberOfSymbolsOnReel(0, GetFreeSpinSymbol()) > 0 && GetNumberOfSymbolsOnReel(1, GetFreeSpinSymbol()) > 0) {
        result += 2000f;
      }
      if (reel == 0) {
        result += 1000f;
      }
      if (GetCurrentBonusID() == GAME_BONUS_HOT_HOT_RESPIN) {
        result *= 2.0f;
      }
      // A respin replaces every adjustment above with a fixed 1900.
      if (bDoingHotHotRespin) {
        result = 1900.0f;
      }
      // A reel fully held by brackets stops at once
      if (AreAllBracketsVisible(reel)) {
        return 0.0f;
      }
      // This comes after the bracket test, so a fully held reel returns 0 even while anticipating.
      // Otherwise anticipation replaces the result with the base-class duration plus 1500.
      if (bDoingAnticipation) {
        result = base.GetReelSpinDuration(reel) + 1500;
      }
      return result;
    }

    /// <summary>
    /// Only REEL_STOP has a sample; every other sound type returns null.
    /// </summary>
    public override PhantomSample GetSlotSoundFilename(SoundTypes eSoundType) {
      switch (eSoundType) {
        case SoundTypes.INTRO:
          return null;

        case SoundTypes.LARGE_JACKPOT:
          return null;

        case SoundTypes.LEVER_PULL:
          return null;

        case SoundTypes.REEL_STOP:
          return reelStopSample;

        case SoundTypes.SMALL_JACKPOT:
          return null;

        default:
          return null;
      }
    }

    /// <summary>
    /// Called as each reel stops, and called directly for every reel by SetAllReelsToSpin during
    /// insta spins. It ends anticipation on the reel, plays landing and free-spin trigger sounds,
    /// hands the reel to the hot-hot logic, and counts free spin symbols on reels 0 and 1 for
    /// anticipation on reel 2.
    /// </summary>
    public override void HandleReelLandedEvent(int reel, int row) {
      PlaySlotSoundEffect(SoundTypes.REEL_STOP);
      PlaySymbolLandingSound(reel, row);
      anticipationAnimatingTileMap.StopAnimating();
      bDoingAnticipation = false;
      m_pReelAnticipationSprite.ClearActionsQueue();
      m_pReelAnticipationSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), m_pReelAnticipationSprite.GetFadeLevel(), 0.0f, 150.0f);
      m_pReelAnticipationSprite.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
      m_pSampleCymroll.Stop();
      if (AreAllBracketsVisible(reel)) {
        // Don't play reel stop sound at all, the clumps play their own. Interrupts each other and sounds weak
      }
      else {
        PlaySlotSoundEffect(SoundTypes.REEL_STOP);
      }
      PlaySymbolLandingSound(reel, row);
      bDoingAnticipation = false;
      // If reel 2 stops with fewer than three free spin symbols on the whole board while the
      // anticipation loop is still playing, the loop is swapped for its closing sample.
      if (reel == 2 && GetTotalNumberOfSymbolsOnReels(GetFreeSpinSymbol()) < 3 && m_pAnticipationSound.IsPlaying()) {
        m_pAnticipationSound.Stop();
        m_pAnticipationSoundEnd.Play();
      }
      // Trigger sounds escalate with the adjacent run of free spin symbols: any on reel 0, at
      // least two by reel 1, at least three by reel 2. They are skipped in insta spins.
      int iNumFreeSpinSymbols = CountAdjacentFreeSpinSymbols(false);
      if (iNumFreeSpinSymbols > 0 && !bInstaSpinsEnabled) {
        if (reel == 0) {
          bonusTrigger1v2PhantomSample.Play();
        }
        if (reel == 1 && iNumFreeSpinSymbols > 1) {
          bonusTrigger2v2PhantomSample.Play();
        }
        if (reel == 2 && iNumFreeSpinSymbols > 2) {
          bonusTrigger3v2PhantomSample.Play();
        }
      }
      CheckForAndUpdateHhsrStartOnReelsLanded(reel);
      // FsSymbolsLanded counts reels, not symbols, so two free spin symbols on reel 0 still add
      // only 1.
      if (reel == 0 && GetNumberOfSymbolsOnReel(reel, GetFreeSpinSymbol()) > 0) {
        FsSymbolsLanded++;
      }
      if (reel == 1) {
        if (GetNumberOfSymbolsOnReel(reel, GetFreeSpinSymbol()) > 0) {
          FsSymbolsLanded++;
        }
        if (FsSymbolsLanded >= 2 && !bInstaSpinsEnabled) {
          DoReelAnticipation(reel + 1);
        }
      }
    }

    /// <summary>
    /// Only the free spin initialisation bonus rings the bell here; RetriggerFreeSpins rings it on
    /// its own.
    /// </summary>
    public override void InitBonusTriggered() {
      if (GetCurrentBonusID() == GAME_BONUS_INIT_FREE_SPINS) {
        zBell.Play();
      }
    }

    /// <summary>
    /// Draws the credit, bet and win meters and the win animation. The frame advances once more
    /// than 77 has passed since the last step and wraps after 12. On the first pass alpha is frame
    /// / 12, so frame 6 draws at 0.5; later passes draw fully opaque.
    /// </summary>
    public override void RenderCreditAndBetInformation() {
      creditsText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
      creditsText.DrawWithinWidth(0.15625f);
      betText.SetText(PhantomSlotUtil.GetCreditsString(GetTotalBetAmount(), m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
      betText.DrawWithinWidth(0.046875f);
       if (bShowingWinAnimation) {
         if (PhantomUtil.PhantomGetTimeMS() - lastWinAnimUpdateTime > 77f) {
           if (++currentWinAnimFrame >= 13) {
             currentWinAnimFrame = 0;
             bWinAnimFirstLoop = false;
           }
           lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
         }
         if (bWinAnimFirstLoop) {
           RenderTransform renderTransform = new RenderTransform();
           renderTransform.color.a = ((float)(currentWinAnimFrame) / 12f);
           m_pWinAnimationTilemap.DrawMid(currentWinAnimFrame, winAnimDrawRect.Center(), renderTransform);
         }
         else {
           m_pWinAnimationTilemap.DrawMid(currentWinAnimFrame, winAnimDrawRect.Center(), null);
         }
       }
       else {
         miniCoinSpraySprite.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
       }
       miniCoinSpraySprite.Update();
       miniCoinSpraySprite.Draw();
       // During free spins the meter shows the running free spin total instead of the last spin's
       // win.
       long winAmount = m_iWinAmount;
       if (IsDoingFreeSpins) {
         winAmount = m_i64FreeSpinWinAmount;
       }

       string creditsString = PhantomSlotUtil.GetCreditsString(winAmount, m_eCurrentDenomination, ShowAsCash, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine);
       // The font shrinks as the string gets longer, and cash strings get two more characters per
       // size than credit strings. For example, a five-character string uses the small font for
       // credits and the large font for cash.
       if (!ShowAsCash) {
         if (creditsString.Length <= 3) {
           winText.SetFont(winMeterLargeFont);
         }
         else if (creditsString.Length <= 4) {
           winText.SetFont(winMeterMediumFont);
         }
         else {
           winText.SetFont(winMeterSmallFont);
         }
       }
       else if (creditsString.Length <= 5) {
         winText.SetFont(winMeterLargeFont);
       }
       else if (creditsString.Length <= 6) {
         winText.SetFont(winMeterMediumFont);
       }
       else {
         winText.SetFont(winMeterSmallFont);
       }
       winText.SetText(creditsString);
       winText.DrawWithinWidth(0.1484375f);
    }

    /// <summary>
    /// The message moves slightly left when hot-hot mode and free spins are both on. Its text comes
    /// from the first matching state: payline text, BONUS!, Good Luck!, bonus reels text, or empty.
    /// </summary>
    public override void RenderDashboardInformationText() {
      if (bHotHotModeActive && IsDoingFreeSpins) {
        SetMessagePosition(0.46f, 0.7519444f);
      } else {
        SetMessagePosition(0.49f, 0.7519444f);
      }
      if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1) {
        SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text, currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
      }
      else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED) {
        SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
      }
      else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED) {
        SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
      }
      else if (m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins) {
        SetMessageText("Good Luck!", new PhantomColor(1, 1, 1, 1));
      }
      else if (IsDoingFreeSpins) {
        SetMessageText("Bonus Reels In Play", new PhantomColor(1, 1, 1, 1));
      }
      else {
        SetMessageText(string.Empty, new PhantomColor(1, 1, 1, 1));
      }
      // Set after the state chain, so during a respin its text is the last one set this frame.
      // Inside the respin bonus, more than one respin left shows the count; otherwise it shows
      // Last Respin.
      if (bDoingHotHotRespin) {
        SetMessageText("Respins Awarded", new PhantomColor(1, 1, 1, 1));
        if (GetCurrentBonusID() == GAME_BONUS_HOT_HOT_RESPIN) {
          if (m_iNumberRespinsToDo > 1) {
            SetMessageText("2 Respins Remaining", new PhantomColor(1, 1, 1, 1));
          }
          else {
            SetMessageText("Last Respin", new PhantomColor(1, 1, 1, 1));
          }
        }
      }
    }

    /// <summary>
    /// Draws the hot-hot effects above the reels and dashboard. The entrance flame draws only while
    /// it still has queued actions, and the idle flame draws only after the entrance has finished.
    /// </summary>
    public override void RenderGameOverlay() {
      base.RenderGameOverlay();
      m_pDummySprite.Update();
      hotHotModeTransitionSprite.Update();
      hotHotModeTransitionSprite.Draw();
      // Flame walking reel in 
      m_pHotHotFlameEnterSprite.Update();
      if (!m_pHotHotFlameEnterSprite.ActionsComplete())
        m_pHotHotFlameEnterSprite.Draw();
      // Flame idle looping on reel 1
      m_pHotHotFlameIdleSprite.Update();
      // Re-queues the idle loop (tiles 0 to 33) each time it ends. This happens only during a
      // respin, once the idle flame has fully faded in, and never in insta spins.
      if (m_pHotHotFlameEnterSprite.ActionsComplete() && m_pHotHotFlameIdleSprite.ActionsComplete() && bDoingHotHotRespin && m_pHotHotFlameIdleSprite.GetFadeLevel() == 1.0f && !bInstaSpinsEnabled) {
        m_pHotHotFlameIdleSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 33, 15.0f);
      }
      if (m_pHotHotFlameEnterSprite.ActionsComplete()) {
        m_pHotHotFlameIdleSprite.Draw();
      }
      // Flame exiting reel 5
      m_pHotHotFlameExitSprite.Update();
      m_pHotHotFlameExitSprite.Draw();
      pHelpOC_Sprite.Update();
      pHelpUnclickable_Sprite.Update();
      pHelpUnclickable_Sprite.Draw();
      pBetUpUnclickable_Sprite.Update();
      pBetUpUnclickable_Sprite.Draw();
      pBetDownUnclickable_Sprite.Update();
      pBetDownUnclickable_Sprite.Draw();
      pBetDownOC_Sprite.Update();
      pBetDownOC_Sprite.Draw();
      pBetUpOC_Sprite.Update();
      pBetUpOC_Sprite.Draw();
      m_pRetriggerSprite.Update();
      m_pRetriggerSprite.Draw();
      m_pTransitionBlueOverlaySprite.Update();
      m_pTransitionBlueOverlaySprite.Draw();
    }

    public override void RenderReelPlateButtons() {
    }

    /// <summary>
    /// Draws the normal or free-spin reel plate, then fades the matching hot-hot plate to 1 or 0
    /// over 250 to follow bHotHotModeActive. A fade is queued only when the queue is empty, so one
    /// is not stacked every frame. ToggleHotHotMode clears these queues so that a change of mode
    /// starts fading on the next frame.
    /// </summary>
    public override void RenderReelPlateLayer() {
      hotHotReelPlateSprite.Update();
      hotHotReelPlateSpriteFS.Update();
      RenderTransform renderTransform = new RenderTransform();
      renderTransform.xScale = reelPlateXScale;
      renderTransform.yScale = reelPlateYScale;
      if (!IsDoingFreeSpins) {
        reelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + FiveReelSlotGame.reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + FiveReelSlotGame.reelPlateYOffset, renderTransform);
        if (hotHotReelPlateSprite.ActionsComplete()) {
          if (bHotHotModeActive && hotHotReelPlateSprite.GetFadeLevel() != 1.0f) {
            hotHotReelPlateSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 250f);
          }
          if (!bHotHotModeActive && hotHotReelPlateSprite.GetFadeLevel() != 0.0f) {
            hotHotReelPlateSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 250f);
          }
        }
        hotHotReelPlateSprite.Draw();
      }
      else {
        freeSpinReelPlateDrawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x + FiveReelSlotGame.reelPlateXOffset, SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y + FiveReelSlotGame.reelPlateYOffset, renderTransform);
        if (hotHotReelPlateSpriteFS.ActionsComplete()) {
          if (bHotHotModeActive && hotHotReelPlateSpriteFS.GetFadeLevel() != 1.0f) {
            hotHotReelPlateSpriteFS.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 250f);
          }
          if (!bHotHotModeActive && hotHotReelPlateSpriteFS.GetFadeLevel() != 0.0f) {
            hotHotReelPlateSpriteFS.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 250f);
          }
        }
        hotHotReelPlateSpriteFS.Draw();
      }
      m_pLeftMeterFlamesSprite.Update();
      m_pLeftMeterFlamesSprite.Draw();
      m_pRightMeterFlamesSprite.Update();
      m_pRightMeterFlamesSprite.Draw();
      // Shows the menu button's pressed overlay while the left mouse button is held over it,
      // outside free spins.
      if (Input.GetMouseButton(0) && menuButton.isMousedOver() && !IsDoingFreeSpins) {
        pHelpOC_Sprite.SetMidPosition(menuButton.GetMidPosition().x, menuButton.GetMidPosition().y + 0.003f);
        pHelpOC_Sprite.SetFadeLevel(1f);
      }
      else {
        pHelpOC_Sprite.SetFadeLevel(0f);
      }

      if (OBDERELFiveByFourSlotGame.CONFIG_NeedToDisplayMenuButtons && Input.GetMouseButton(0) && decreaseBetButton.isMousedOver() && m_eGameState != GameStates.SPINNING_REELS && !IsDoingFreeSpins) {
        
      }
      else {
        pBetDownOC_Sprite.SetFadeLevel(0);
      }
      if (OBDERELFiveByFourSlotGame.CONFIG_NeedToDisplayMenuButtons && Input.GetMouseButton(0) && increaseBetButton.isMousedOver() && m_eGameState != GameStates.SPINNING_REELS && !IsDoingFreeSpins) {
        
      }
      else {
        pBetUpOC_Sprite.SetFadeLevel(0f);
      }
      // While base-game reels spin, unclickable overlays cover the help button and, when menu
      // buttons are displayed, the bet buttons; at all other times they are hidden.
      if (m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins) {
        pHelpUnclickable_Sprite.SetMidPosition(menuButton.GetMidPosition().x, menuButton.GetMidPosition().y + 0.003f);
        pHelpUnclickable_Sprite.SetFadeLevel(1f);
        if (OBDERELFiveByFourSlotGame.CONFIG_NeedToDisplayMenuButtons) {
          pBetDownUnclickable_Sprite.SetMidPosition(decreaseBetButton.GetMidPosition().x + 0.002f, decreaseBetButton.GetMidPosition().y + 0.003f);
          pBetDownUnclickable_Sprite.SetFadeLevel(1f);

          pBetUpUnclickable_Sprite.SetMidPosition(increaseBetButton.GetMidPosition().x - 0.001f, increaseBetButton.GetMidPosition().y + 0.003f);
          pBetUpUnclickable_Sprite.SetFadeLevel(1f);
        }

      }
      else {
        pHelpUnclickable_Sprite.SetFadeLevel(0f);
        pBetDownUnclickable_Sprite.SetFadeLevel(0);
        pBetUpUnclickable_Sprite.SetFadeLevel(0);
      }
    }

    /// <summary>
    /// Each layer draws over the previous one, ending with RenderGameOverlay so the character and
    /// transition effects sit on top.
    /// </summary>
    public virtual void RenderReelStuff() {
      RenderReelPlateLayer();
      RenderCaseDenomination();
      RenderGameLogoAndInfoBanners();
      RenderSlotCaseButtons();
      RenderPreSymbolLayer();
      RenderSymbolsLayer();
      RenderSavedSymbolsLayer();
      RenderSymbolOverlayLayer();
      RenderPaylineLayer();
      RenderPaylineOverlayLayer();
      RenderCreditAndBetInformation();
      RenderDashboardInformationText();
      RenderGameOverlay();
    }

    /// <summary>
    /// Held symbol sprites draw over the normal symbols, and each reel's brackets and frame flames
    /// draw over those.
    /// </summary>
    public override void RenderSymbolOverlayLayer() {
      base.RenderSymbolOverlayLayer();
      for (int sets = 0; sets < m_pHeldSymbolSprite.GetLength(0); sets ++) {
        for (int reel = 0; reel < 5; reel++) {
          for (int symbolPos = 0; symbolPos < 4; symbolPos++) {
            if (m_pHeldSymbolSprite[sets, reel, symbolPos] != null) {
              m_pHeldSymbolSprite[sets, reel, symbolPos].Update();
              m_pHeldSymbolSprite[sets, reel, symbolPos].Draw();
            }
          }
        }
      }
      for (int reel = 0; reel < 5; reel++) {
        for (int symbolPos = 0; symbolPos < 4; symbolPos++) {
          m_pSymbolBracketSprite[reel, symbolPos].Update();
          m_pSymbolBracketSprite[reel, symbolPos].Draw();
        }
        for (int index = 0; index < 4; index++) {
          m_pHotHotFrameFlameSprite[reel, index].Update();
          m_pHotHotFrameFlameSprite[reel, index].Draw();
        }
      }
    }

    /// <summary>
    /// Resets only the free spin symbol counter.
    /// </summary>
    public override void ResetSpinBasedVariables() {
      FsSymbolsLanded = 0;
    }

    /// <summary>
    /// Payline highlights cycle twice as fast in free spins: 1000 against 2000.
    /// </summary>
    public override void PreSpinCleanUp() {
      base.PreSpinCleanUp();
      if (IsDoingFreeSpins) {
        m_fPaylineCycleRate = 1000.0f;
      } else {
        m_fPaylineCycleRate = 2000.0f;
      }
      bHHSRHasBeenTriggered = false;
    }

    /// <summary>
    /// Starts every reel, or in insta spins places them all at once. Outside the respin bonus, a
    /// spin-start event carries the stake and marks the spin as free during free spins or when it
    /// was not paid for.
    /// </summary>
    public override void SetAllReelsToSpin() {
      if (GetCurrentBonusID() != GAME_BONUS_HOT_HOT_RESPIN) {
        SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine,  m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxBet(), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
      }
      int reel;
      if (bInstaSpinsEnabled) {
        // Insta spins: each reel jumps to a stop drawn from UnityEngine.Random and is treated as
        // landed at once, in reel order, before all reels are marked ready to stop.
        for (reel = 0; reel < m_iNumberOfReels; reel++) {
          slotReels[reel].SetReelPosition(UnityEngine.Random.Range(0, slotReels[reel].GetNumberOfStops()));
          HandleReelLandedEvent(reel, 0);
        }
        SetAllReelsReadyToStop();
      } else {
        if (storyboardOn) StartStoryboardMusic();
        for (reel = 0; reel < m_iNumberOfReels; reel++) {
          if (bShouldNextSpinBeCheat) {
            // Start times are 150 apart in PhantomGetTimeMS time, so reel 3 starts 450 after reel
            // 0. A queued cheat supplies the stops for one spin only; otherwise stops come from
            // the seeded SDRandomSingleton.
            slotReels[reel].SpinReel(PhantomUtil.PhantomGetTimeMS() + (150f * reel), GetReelSpinDuration(reel), iCheatSymbols[reel], ReelSpinDirections.FORWARDS);
          }
          else {
            slotReels[reel].SpinReel(PhantomUtil.PhantomGetTimeMS() + (150f * reel), GetReelSpinDuration(reel), (int)(SDRandomSingleton.Instance.IntRange(0, slotReels[reel].GetNumberOfStops())), ReelSpinDirections.FORWARDS);
          }
        }
        bShouldNextSpinBeCheat = false;
        PlaySlotSoundEffect(SoundTypes.LEVER_PULL);
      }
      for (int slowingDownReels = 0; slowingDownReels < 5; slowingDownReels++) {
        slotReels[slowingDownReels].bAlwaysAdjustWhenStopping = true;
      }
      if (!IsDoingFreeSpins && storyboardOn) {
        if (spinMusic.IsPlaying())
          spinMusic.Stop();
        // Picks one of reelSpinSamples 0 to 8; during a respin it is picked but not played.
        spinMusic = reelSpinSamples[UnityEngine.Random.Range(0, 9)];
        if (!bDoingHotHotRespin)
          spinMusic.Play();
      }
      // Each respin replays the character entrance and fades in the idle flame 1937.845 after now,
      // the same timing CheckForAndUpdateHhsrStartOnReelsLanded uses when a respin first starts.
      if (bDoingHotHotRespin) {
        // hhsr effects, sound, fire animation. None of this in insta spin
        if (!bInstaSpinsEnabled) {
          characterSpinv5PhantomSample.Play();
          m_pHotHotFlameEnterSprite.SetCurrentTile(0);
          m_pHotHotFlameEnterSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 50f);
          m_pHotHotFlameEnterSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 35, 18f);
          m_pHotHotFlameIdleSprite.SetCurrentTile(0);
          m_pHotHotFlameIdleSprite.SetFadeLevel(0.0f);
          m_pHotHotFlameIdleSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 1937.845f, 1.0f, 66.667f);
        }
      }
    }

    /// <summary>
    /// Scores one payline starting from its leftmost symbol. The run grows while symbols match,
    /// while a wild stands in for the paying symbol, or while a leading wild takes on the first
    /// symbol it may stand in for. For example, W W A A B with wilds counting for A gives a run of
    /// four A and a wild-only run of two. Whichever pays more is used, and a tie goes to A if A
    /// pays at all.
    /// </summary>
    public override void SetPaylinePayout(PhantomArrayList<int> paylineSymbols, int payline) {
      WinningLineInfo winningLineInfo = new WinningLineInfo();
      long amount = 0L;
      int leftToRightCount = 1;
      int wildsL2R = 0;
      int wildsMul = 0;
      // wildsL2R counts leading wilds only while the paying symbol is still wild. wildsMul records
      // that any wild took part, which brings in GetWildMultiplier.
      int symbolPaying = paylineSymbols[0];
      int rankedSymbol = 0;
      if (SymbolIsWild(symbolPaying)) {
        wildsL2R = 1;
        wildsMul = 1;
      }
      for (int i = 1; i < paylineSymbols.Size(); i++) {
        if (paylineSymbols[i] == symbolPaying) {
          leftToRightCount++;
          if (SymbolIsWild(symbolPaying)) {
            wildsL2R++;
            wildsMul = 1;
            continue;
          }
          continue;
        }
        if (SymbolIsWild(paylineSymbols[i]) && WildsCountForSymbol(symbolPaying)) {
          leftToRightCount++;
          wildsMul = 1;
          continue;
        }
        if (SymbolIsWild(symbolPaying) && WildsCountForSymbol(paylineSymbols[i])) {
          symbolPaying = paylineSymbols[i];
          leftToRightCount++;
          wildsMul = 1;
          continue;
        }
        break;
      }
      // Scatter symbols never pay on a line here.
      if (symbolPaying != GetScatterSymbol()) {
        long wildsSymbolPay = 0L;
        long typicalPaysPay = 0L;
        if (!SymbolIsWild(symbolPaying)) {
          typicalPaysPay = GetSymbolPayout(symbolPaying, leftToRightCount) * m_iBetPerLine * GetMultiplierForPayline(payline);
          if (wildsMul > 0) {
            typicalPaysPay *= GetWildMultiplier(paylineSymbols, leftToRightCount);
          }
        }
        if (wildsL2R != 0) {
          wildsSymbolPay = GetSymbolPayout(GetWildSymbol(), wildsL2R) * m_iBetPerLine * GetMultiplierForPayline(payline);
        }
        if (wildsSymbolPay > typicalPaysPay) {
          amount = wildsSymbolPay;
          winningLineInfo.AddWinningSymbol(GetWildSymbol());
          winningLineInfo.winningSymbolCount = wildsL2R;
          rankedSymbol = GetWildSymbol();
        }
        else if (typicalPaysPay > 0L) {
          if (wildsMul > 0) {
            m_bNeedToPlayWinningWildSound = true;
          }
          amount = typicalPaysPay;
          winningLineInfo.AddWinningSymbol(symbolPaying);
          winningLineInfo.winningSymbolCount = leftToRightCount;
          rankedSymbol = symbolPaying;
        }
      }
      if (amount > 0L) {
        winningLineInfo.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
        winningLineInfo.paylineIndex = payline;
        // The final win is the line amount times GetMultiplierForPayout and m_iPowerMultiplier.
        winningLineInfo.creditsWon = amount * GetMultiplierForPayout() * m_iPowerMultiplier;
        winningLineInfo.text = GetLinePayText(payline + 1, winningLineInfo.creditsWon);
        winningLineInfo.payboxColor = SlotUtilityFunctions.GetPaylineColor(payline, m_eSlotType, m_iNumberOfPaylines);
        SlotEventDispatcher.Broadcast(new SlotEventLinePay(iSymbolRank[rankedSymbol], winningLineInfo.winningSymbolCount, IsDoingFreeSpins));
        AddWinningLine(winningLineInfo);
      }
    }

    /// <summary>
    /// True only when all four brackets on the reel are at full fade, meaning every row is held.
    /// Spin duration, the reel stop sound and respin anticipation all check this.
    /// </summary>
    protected bool AreAllBracketsVisible(int reel) {
      bool result = false;
      if (m_pSymbolBracketSprite[reel, 0].GetFadeLevel() == 1f &&
          m_pSymbolBracketSprite[reel, 1].GetFadeLevel() == 1f &&
          m_pSymbolBracketSprite[reel, 2].GetFadeLevel() == 1f &&
          m_pSymbolBracketSprite[reel, 3].GetFadeLevel() == 1f) {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// 20 is every position of five reels by four rows, so this is true only when every position
    /// shows a clump or a wild.
    /// </summary>
    protected bool AreAllSymbolsClump() {
      bool result = false;
      if (GetTotalNumberOfSymbolsOnReels(GetClumpSymbol()) + GetTotalNumberOfSymbolsOnReels(GetWildSymbol()) == 20) {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Wilds and the on-reels special symbol are the symbols held during respins.
    /// </summary>
    protected bool DoesSymbolLockOnRespin(int symbol) {
      bool result = false;
      if (symbol == GetOnReelsSpecialSymbol() || symbol == GetWildSymbol()) {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Virtual; this default logs a warning and returns -1 on every call.
    /// </summary>
    protected virtual int GetClumpSymbol() {
      PhantomLog.DebugWarning("OBDERELFiveByFourHhsrSlotGame - HHSR GetClumpSymbol should never be called");
      return -1;
    }

    protected virtual int GetHeldSymbolValue(HeldSymbols heldSymbolToLookup) {
      PhantomLog.DebugWarning("OBDERELFiveByFourHhsrSlotGame - HHSR GetHeldSymbolValue should never be called");
      return -1;
    }

    /// <summary>
    /// Prepares a respin bonus. It restarts the respin music, sets two respins and the dash text,
    /// and clears readyToStartSpins so UpdateHhsrBonus waits for the 750 delay on m_pDummySprite.
    /// In insta spins no delay is queued.
    /// </summary>
    protected void InitHhsrBonus() {
      m_pHotHotRespinSample.Stop();
      m_pHotHotRespinSample.Play();
      readyToStartSpins = false;
      if (!bInstaSpinsEnabled) {
        m_pDummySprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 750f);
      }
      m_iNumberRespinsToDo = 2;
      SlotEventDispatcher.Broadcast(new SlotEventSetDashText("2 Respins Remaining"));
    }

    /// <summary>
    /// Ends the respin: hides held sprites and brackets, clears bDoingHotHotRespin, blanks the dash
    /// text, fades the music and hides the character flames. The brackets have to be cleared here
    /// because their fade levels are what mark positions as held.
    /// </summary>
    protected void EndHhsr() {
      FadeBrackets();
      bDoingHotHotRespin = false;
      SlotEventDispatcher.Broadcast(new SlotEventSetDashText(string.Empty));
      m_pHotHotRespinSample.SetFadeOut(125);
      m_pHotHotFlameIdleSprite.SetFadeLevel(0.0f);
      m_pHotHotFlameIdleSprite.ClearActionsQueue();
      m_pHotHotFlameEnterSprite.SetFadeLevel(0.0f);
      m_pHotHotFlameEnterSprite.ClearActionsQueue();
    }

    /// <summary>
    /// Held sprites are hidden in both sets. Brackets are shared by the sets, so they are hidden
    /// once, during the pass for set 0.
    /// </summary>
    protected void FadeBrackets() {
      for (int i = 0; i < m_pHeldSymbolSprite.GetLength(0); i++) {
        for (int reel = 0; reel < 5; reel++) {
          for (int symbolPos = 0; symbolPos < 4; symbolPos++) {
            if (m_pHeldSymbolSprite[i, reel, symbolPos] != null) {
              m_pHeldSymbolSprite[i, reel, symbolPos].SetFadeLevel(0.0f);
            }
            if (i == 0) {
              m_pSymbolBracketSprite[reel, symbolPos].SetFadeLevel(0);
            }
          }
        }
      }
    }

    protected int GetCurrentSymbolSet() {
      int result = SET_BASE;
      if (IsDoingFreeSpins) {
        result = SET_FS;
      }
      else if (bHotHotModeActive) {
        result = SET_HHSR;
      }
      return result;
    }

    /// <summary>
    /// Feature stake for one spin. For example, 3 per line with the default feature bet of 15 gives
    /// 45; it is 0 when the mode is off.
    /// </summary>
    protected long GetHhsrAmount() {
      long result = 0;
      if (bHotHotModeActive) {
        result = m_iBetPerLine * m_iFeatureBet;
      }
      return result;
    }

    /// <summary>
    /// Resolves only while hot-hot mode is on; otherwise it returns INVALID_RETURN_INDEX. The
    /// search starts at GetFirstSymbol.
    /// </summary>
    private int GetSymbolFromImageIndex(int imageIndex) {
      int returnValue = INVALID_RETURN_INDEX;
      if (bHotHotModeActive) {
        returnValue = GetSymbolFromAnimatingSymbolsImageIndex(GetFirstSymbol(), imageIndex);
      }
      return returnValue;
    }

    /// <summary>
    /// Counts rows whose symbol locks but whose bracket is still off, meaning holds not yet
    /// recorded. For example, wilds on rows 1 and 3 with only row 1 bracketed give 1.
    /// </summary>
    protected int GetNumberNewLockedSymbols(int reel) {
      int symbolCount = 0;
      for (int i = 0; i < 4; i++) {
        if (DoesSymbolLockOnRespin(slotReels[reel].GetReelSymbol(i + 1)) && m_pSymbolBracketSprite[reel, i].GetFadeLevel() == 0) {
          symbolCount = symbolCount + 1;
        }
      }
      return symbolCount;
    }

    /// <summary>
    /// Linear search from startingIndex for the first animating symbol whose static frame matches;
    /// returns -1 if none does.
    /// </summary>
    protected virtual int GetSymbolFromAnimatingSymbolsImageIndex(int startingIndex, int staticFrameIndex) {
      int index = INVALID_RETURN_INDEX;
      for (int i = startingIndex; i < animatingSymbols.Length; i++) {
        if (animatingSymbols[i].GetStaticFrameImageIndex() == staticFrameIndex) {
          index = i;
          break;
        }
      }
      return index;
    }

    /// <summary>
    /// The clump sound scales with the number of new holds on the reel. No new holds plays nothing,
    /// and insta spins stay silent.
    /// </summary>
    protected virtual void PlayClumpSound(int reel) {
      if (!bInstaSpinsEnabled) {
        switch (GetNumberNewLockedSymbols(reel)) {
          case 4:
            clumpHit4PhantomSample.Play();
            break;
          case 3:
            clumpHit3PhantomSample.Play();
            break;
          case 2:
            clumpHit2PhantomSample.Play();
            break;
          case 1:
            clumpHit1PhantomSample.Play();
            break;
        }
      }
    }

    /// <summary>
    /// Queues flame frames around lock symbols that are not bracketed yet, reel by reel. waitTime
    /// is an offset from now, and each reel starts 125 after the one before, so reel 3 starts at
    /// now + waitTime + 375. The number of wilds plus special symbols on the reel picks the shape:
    /// four is the whole reel, three a run of three, two a pair, and lone holds also get a
    /// single-row flame.
    /// </summary>
    protected void PlayFrameFlameAnimations(float waitTime) {
      waitTime += PhantomUtil.PhantomGetTimeMS();
      for (int reelNum = 0; reelNum < 5; reelNum++) {
        int heldSymbolNotCount = 0;
        heldSymbolNotCount += GetNumberOfSymbolsOnReel(reelNum, GetWildSymbol());
        heldSymbolNotCount += GetNumberOfSymbolsOnReel(reelNum, GetOnReelsSpecialSymbol());
        if (heldSymbolNotCount == 4) {
          if (m_pSymbolBracketSprite[reelNum, 0].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f ||
            m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 3].GetFadeLevel() == 0f) {
            // 0, 16
            m_pHotHotFrameFlameSprite[reelNum, 2].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, .43333333f);
            m_pHotHotFrameFlameSprite[reelNum, 2].SetCurrentTile(0);
            m_pHotHotFrameFlameSprite[reelNum, 2].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 2].QueueTileMapAnimation(waitTime + (reelNum * 125f), 0, 16, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 2].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
        }
        // Three locks that are not contiguous, such as rows 1, 2 and 4 as GetReelSymbol numbers
        // them, fall through. The count is set to 2, so the pair and single checks below handle
        // them: a pair flame for rows 1 and 2 and a single flame for row 4.
        if (heldSymbolNotCount == 3) {
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(1)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3))) {
            if (m_pSymbolBracketSprite[reelNum, 0].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f) {
              // 17, 28
              m_pHotHotFrameFlameSprite[reelNum, 1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, .26666667f);
              m_pHotHotFrameFlameSprite[reelNum, 1].SetCurrentTile(17);
              m_pHotHotFrameFlameSprite[reelNum, 1].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
              m_pHotHotFrameFlameSprite[reelNum, 1].QueueTileMapAnimation(waitTime + (reelNum * 125f), 17, 28, 15f);
              m_pHotHotFrameFlameSprite[reelNum, 1].QueueFade(waitTime + (reelNum * 125f) + 1000.005f, 1f, 0.0f, 66.667f);
            }
          } else if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(4))) {
            if (m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 3].GetFadeLevel() == 0f) {
              // 17, 28
              m_pHotHotFrameFlameSprite[reelNum, 1].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, .43333333f);
              m_pHotHotFrameFlameSprite[reelNum, 1].SetCurrentTile(17);
              m_pHotHotFrameFlameSprite[reelNum, 1].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
              m_pHotHotFrameFlameSprite[reelNum, 1].QueueTileMapAnimation(waitTime + (reelNum * 125f), 17, 28, 15f);
              m_pHotHotFrameFlameSprite[reelNum, 1].QueueFade(waitTime + (reelNum * 125f) + 1000.005f, 1f, 0.0f, 66.667f);
            }
          } else {
            heldSymbolNotCount = 2;
          }
        }
        // Only the first adjacent pair found gets the pair flame; the single-row checks after it
        // run independently of it.
        if (heldSymbolNotCount == 2) {
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(1)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2))) {
            if (m_pSymbolBracketSprite[reelNum, 0].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f) {
              // 29, 41
              m_pHotHotFrameFlameSprite[reelNum, 0].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, .1f);
              m_pHotHotFrameFlameSprite[reelNum, 0].SetCurrentTile(29);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueTileMapAnimation(waitTime + (reelNum * 125f), 29, 41, 15f);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueFade(waitTime + (reelNum * 125f) + 1000.005f, 1f, 0.0f, 66.667f);
            }
          } else if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3))) {
            if (m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f) {
              // 29, 41
              m_pHotHotFrameFlameSprite[reelNum, 0].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, .26666668f);
              m_pHotHotFrameFlameSprite[reelNum, 0].SetCurrentTile(29);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueTileMapAnimation(waitTime + (reelNum * 125f), 29, 41, 15f);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueFade(waitTime + (reelNum * 125f) + 1000.005f, 1f, 0.0f, 66.667f);
            }
          } else if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3)) && DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(4))) {
            if (m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f || m_pSymbolBracketSprite[reelNum, 3].GetFadeLevel() == 0f) {
              // 29, 41
              m_pHotHotFrameFlameSprite[reelNum, 0].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, .43333333f);
              m_pHotHotFrameFlameSprite[reelNum, 0].SetCurrentTile(29);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueTileMapAnimation(waitTime + (reelNum * 125f), 29, 41, 15f);
              m_pHotHotFrameFlameSprite[reelNum, 0].QueueFade(waitTime + (reelNum * 125f) + 1000.005f, 1f, 0.0f, 66.667f);
            }
          }
          // A hold counts as single when the neighbouring rows checked here do not lock. The flame
          // goes at that row's centre shifted by a fixed vertical offset.
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(1)) && !DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && m_pSymbolBracketSprite[reelNum, 0].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && !DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(1)) && !DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3)) && m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 2, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3)) && !DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && !DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(4)) && m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 3, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(4)) && !DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3)) && m_pSymbolBracketSprite[reelNum, 3].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 4, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
        }
        if (heldSymbolNotCount == 1) {
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(1)) && m_pSymbolBracketSprite[reelNum, 0].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(2)) && m_pSymbolBracketSprite[reelNum, 1].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 2, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(3)) && m_pSymbolBracketSprite[reelNum, 2].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 3, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
          if (DoesSymbolLockOnRespin(slotReels[reelNum].GetReelSymbol(4)) && m_pSymbolBracketSprite[reelNum, 3].GetFadeLevel() == 0f) {
            m_pHotHotFrameFlameSprite[reelNum, 3].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 1, m_eSlotType).x, SlotUtilityFunctions.GetSymbolMidPosition(reelNum, 4, m_eSlotType).y - .18055555f);
            m_pHotHotFrameFlameSprite[reelNum, 3].SetCurrentTile(42);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f), 0f, 1f, 66.667f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueTileMapAnimation(waitTime + (reelNum * 125f), 42, 56, 15f);
            m_pHotHotFrameFlameSprite[reelNum, 3].QueueFade(waitTime + (reelNum * 125f) + 1133.339f, 1f, 0.0f, 66.667f);
          }
        }
      }
    }

    /// <summary>
    /// Called for every landed reel. During a respin, the held symbols are first written back onto
    /// the landed reel. Four clumps on reel 0 with hot-hot mode on start a respin, and the same
    /// call then continues into the respin branch, so reel 1 gets anticipation straight away.
    /// </summary>
    protected virtual void CheckForAndUpdateHhsrStartOnReelsLanded(int reel) {
      if (bDoingHotHotRespin) {
        SetHeldSymbolsForScore(reel);
      }
      if (bHotHotModeActive && reel == 0 && GetNumberOfSymbolsOnReel(reel, GetClumpSymbol()) == 4 && !bDoingHotHotRespin) {
        bDoingHotHotRespin = true;
        SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Respins Awarded"));
        if (!bInstaSpinsEnabled) {
          m_pHotHotRespinSample.Play();
          characterSpinv5PhantomSample.Play();
          clumpHit4PhantomSample.Play();
          m_pHotHotFlameEnterSprite.SetCurrentTile(0);
          m_pHotHotFlameEnterSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 50f);
          m_pHotHotFlameEnterSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 35, 18f);
          m_pHotHotFlameIdleSprite.SetCurrentTile(0);
          m_pHotHotFlameIdleSprite.SetFadeLevel(0.0f);
          // When the whole board is clumps and wilds, the idle flame is not faded in.
          if (!AreAllSymbolsClump()) {
            m_pHotHotFlameIdleSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 1937.845f, 1.0f, 66.667f);
          }
        }
      }
      if (bDoingHotHotRespin) {
        if (reel != 4) {
          // An unheld next reel gets anticipation; a fully bracketed one lands at once and is
          // skipped.
          if (!AreAllBracketsVisible(reel + 1) && !bInstaSpinsEnabled) {
            DoReelAnticipation(reel + 1);
          }
        }
        else {
          // After the last reel, new holds on reels 1 to 4 are counted before SetSymbolBrackets
          // records them. Once the brackets are showing, GetNumberNewLockedSymbols would return 0.
          if (!bInstaSpinsEnabled) {
            bool areNewBracketsShown = false;
            for (int reelNum = 1; reelNum < 5; reelNum++) {
              if (GetNumberNewLockedSymbols(reelNum) > 0) {
                areNewBracketsShown = true;
              }
            }
            if (areNewBracketsShown) {
              flameForReel2dash5PhantomSample.Play();
            }
            characterFlamePhantomSample.Play();
            m_pHotHotFlameExitSprite.SetFadeLevel(1.0f);
            m_pHotHotFlameExitSprite.SetCurrentTile(0);
            m_pHotHotFlameExitSprite.ClearActionsQueue();
            m_pHotHotFlameExitSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 16, 15f);
            m_pHotHotFlameExitSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 1066.72f, 1.0f, 0.0f, 66.67f);
            m_pHotHotFlameExitSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 533.36f, 500f);
            m_pHotHotFlameIdleSprite.SetFadeLevel(0.0f);
            PlayFrameFlameAnimations(0f);
            m_pHotHotRespinSample.Stop();
          }
          // Runs in insta spins too, so hold state is kept even when no effects play.
          SetSymbolBrackets();
        }
      }
    }

    /// <summary>
    /// Adds spins through AdjustNumberOfFreeSpins, rings the bell and plays the retrigger banner
    /// (tiles 0 to 13), which starts fading out 937.5 after now over 500.
    /// </summary>
    protected virtual void RetriggerFreeSpins(int numberOfFreeSpins) {
      AdjustNumberOfFreeSpins(numberOfFreeSpins, true);
      zBell.Play();
      if (!bInstaSpinsEnabled) {
        m_pRetriggerSprite.SetCurrentTile(0);
        m_pRetriggerSprite.SetFadeLevel(1f);
        m_pRetriggerSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 13, 15f);
        m_pRetriggerSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 937.5f, 0f, 500f);
      }
    }

    /// <summary>
    /// Makes the reel score what is held. Each bracketed row gets the symbol shown by its held
    /// sprite, found by matching the sprite's tile to a symbol's static frame, and that symbol is
    /// written into the reel. symbolSet is GetCurrentSymbolSet() - 1; a respin starts only with
    /// hot-hot mode on, so the set is FS or HHSR and the index is 0 or 1.
    /// </summary>
    protected virtual void SetHeldSymbolsForScore(int reel) {
      int symbol = INVALID_RETURN_INDEX;
      int symbolSet = GetCurrentSymbolSet() - 1;
      for (int i = 0; i < 4; i++) {
        if (m_pSymbolBracketSprite[reel, i].GetFadeLevel() == 1.0f) {
          symbol = GetSymbolFromImageIndex(m_pHeldSymbolSprite[symbolSet, reel, i].GetCurrentTile());
          if (symbol != INVALID_RETURN_INDEX) {
            slotReels[reel].SetSymbolType(i + 1, symbol);
          } else {
            PhantomLog.Error("Could not find Symbol Value from Index");
          }
        }
      }
      PlayClumpSound(reel);
    }

    /// <summary>
    /// Records every lock symbol on the board as held: it shows the static held sprite and the
    /// bracket, and builds a mask with bit r for row r counted from 0. The mask picks tiles: 2 for
    /// a lone row, 3 and 0 for the ends of a run, 1 for its middle. For example, rows 1 and 2 give
    /// 2 + 4 = 6, so row 1 gets tile 3 and row 2 tile 0. Masks 0, 11 and 13 have no case, so those
    /// brackets keep their previous tiles.
    /// </summary>
    protected virtual void SetSymbolBrackets() {
      int symbolSet = GetCurrentSymbolSet()-1;
      int heldTile = 0;
      int frameCounter = 0;
      for (int reelNum = 0; reelNum < 5; reelNum++){
        frameCounter = 0;
        // Static held symbols sprites added for every hold
        for (int reelPosition = 0; reelPosition < 4; reelPosition++) {
          int symbol = GetSymbolImageIndex(reelNum, reelPosition + 1);
          if (DoesSymbolLockOnRespin(symbol)) {
            // This tile is what SetHeldSymbolsForScore later maps back to a symbol through
            // GetSymbolFromAnimatingSymbolsImageIndex.
            heldTile = animatingSymbols[symbol].GetStaticFrameImageIndex();
            m_pHeldSymbolSprite[symbolSet, reelNum, reelPosition].SetCurrentTile(heldTile);
            m_pHeldSymbolSprite[symbolSet, reelNum, reelPosition].SetFadeLevel(1.0f);
            m_pSymbolBracketSprite[reelNum, reelPosition].SetFadeLevel(1f);
            frameCounter += (int)System.Math.Pow(2, reelPosition);
          }
        }
        // Determine top and bottom brackets
        switch (frameCounter) {
          case 1: // X___
            m_pSymbolBracketSprite[reelNum, 0].SetCurrentTile(2);
            break;
          case 2: // _X__
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(2);
            break;
          case 4:
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(2);
            break;
          case 8:
            m_pSymbolBracketSprite[reelNum, 3].SetCurrentTile(2);
            break;
          case 5: // X_X_
            m_pSymbolBracketSprite[reelNum, 0].SetCurrentTile(2);
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(2);
            break;
          case 10:
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(2);
            m_pSymbolBracketSprite[reelNum, 3].SetCurrentTile(2);
            break;
          case 3://  XX__
            m_pSymbolBracketSprite[reelNum, 0].SetCurrentTile(3);
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(0);
            break;
          case 6://  _XX_
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(3);
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(0);
            break;
          case 12: // __XX
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(3);
            m_pSymbolBracketSprite[reelNum, 3].SetCurrentTile(0);
            break;
          case 9: // X__X
            m_pSymbolBracketSprite[reelNum, 0].SetCurrentTile(2);
            m_pSymbolBracketSprite[reelNum, 3].SetCurrentTile(2);
            break;
          // 3 in a row
          case 7: // Top three
            m_pSymbolBracketSprite[reelNum, 0].SetCurrentTile(3);
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(1);
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(0);
            break;
          case 14:
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(3);
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(1);
            m_pSymbolBracketSprite[reelNum, 3].SetCurrentTile(0);
            break;
          // Whole reel
          case 15:
            m_pSymbolBracketSprite[reelNum, 0].SetCurrentTile(3);
            m_pSymbolBracketSprite[reelNum, 1].SetCurrentTile(1);
            m_pSymbolBracketSprite[reelNum, 2].SetCurrentTile(1);
            m_pSymbolBracketSprite[reelNum, 3].SetCurrentTile(0);
            break;
          default:
            break;
        }
      }
    }

    /// <summary>
    /// Flips the side bet outside free spins and updates the visuals. The reel plate queues are
    /// cleared so RenderReelPlateLayer starts the new fade on its next frame. Turning on plays the
    /// transition (tiles 0 to 13), fades it out after 865.8, shows the meter flames and loads the
    /// feature bet. Turning off fades the transition, hides the meters and zeroes the feature bet,
    /// which takes it out of the stake.
    /// </summary>
    protected virtual void ToggleHotHotMode() {
      if (IsDoingFreeSpins) {
        return;
      }
      bHotHotModeActive = !bHotHotModeActive;
      hotHotReelPlateSprite.ClearActionsQueue();
      hotHotReelPlateSpriteFS.ClearActionsQueue();
      if (bHotHotModeActive) {
        m_pHotHotTriggeredSample.Play();
        hotHotModeTransitionSprite.ClearActionsQueue();
        hotHotModeTransitionSprite.SetCurrentTile(0);
        hotHotModeTransitionSprite.SetFadeLevel(1.0f);
        hotHotModeTransitionSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 13, 15.0f);
        hotHotModeTransitionSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + 865.8f, 1.0f, 0.0f, 66.6f);
        m_pLeftMeterFlamesSprite.SetFadeLevel(1.0f);
        m_pRightMeterFlamesSprite.SetFadeLevel(1.0f);
        m_iFeatureBet = GetFeatureBet();
      } else {
        hotHotModeTransitionSprite.ClearActionsQueue();
        hotHotModeTransitionSprite.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.0f, 250f);
        m_pLeftMeterFlamesSprite.SetFadeLevel(0.0f);
        m_pRightMeterFlamesSprite.SetFadeLevel(0.0f);
        m_iFeatureBet = 0;
      }
    }

    /// <summary>
    /// Feature charge as a multiple of bet per line; virtual, so a derived game can return another
    /// value.
    /// </summary>
    protected virtual int GetFeatureBet() {
      return 15;
    }

    /// <summary>
    /// After the latest bonus's fTimeToShowTriggered has passed since m_fStateUpdateTimer, switches
    /// into free spins in the payout state with all paylines marked as shown. It then announces the
    /// start and restarts both timers from now.
    /// </summary>
    public override void UpdateFreeSpinsTriggeredState() {
      if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered) {
        m_eGameState = GameStates.SHOWING_PAYOUTS;
        SetAllSymbolsState(SymbolStates.IDLE);
        ClearWinningLines();
        IsDoingFreeSpins = true;
        SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
        m_bShownAllWinningPaylines = true;
        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
      }
    }

    /// <summary>
    /// Drives the respin bonus each frame after InitHhsrBonus. It first starts a respin once the
    /// intro delay ends. After that, each time reel 4 has stopped and the exit flame is done, one
    /// respin is used: from 2, the first landing leaves 1 and spins again, and the second leaves 0.
    /// Once the count is 0 and both character flames are idle, the bonus ends; in insta spins lines
    /// are paid directly before CheckPayoutStatus.
    /// </summary>
    public virtual void UpdateHhsrBonus() {
      // Start spinning once the intro delay is over
      if (m_pDummySprite.ActionsComplete() && !readyToStartSpins) {
        SetAllReelsToSpin();
        readyToStartSpins = true;
      }
      else {
        if (readyToStartSpins) {
          // Both character flames have finished their queues: end the bonus if no respins remain,
          // otherwise restart the idle loop.
          if (m_pHotHotFlameEnterSprite.ActionsComplete() && m_pHotHotFlameIdleSprite.ActionsComplete()) {
            if (m_iNumberRespinsToDo == 0) {
              EndHhsr();
              if (bInstaSpinsEnabled) {
                DoPaylinePayouts();
                m_i64BonusWinAmount = GetTotalWinAmount();
                ClearWinningLines();
              }
              CheckPayoutStatus();
            }
            else if (!bInstaSpinsEnabled) {
              m_pHotHotFlameIdleSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 33, 15f);
            }
          }
          if (slotReels[4].IsDoneSpinning() && m_pHotHotFlameExitSprite.ActionsComplete()) {
            m_iNumberRespinsToDo--;
            // A board of 20 held symbols ends the bonus early, since no position could change on
            // another respin.
            if (m_iNumberRespinsToDo > 0) {
              SlotEventDispatcher.Broadcast(new SlotEventSetDashText("Last Respin"));
              // Every position already held, nothing left to respin
              if (GetTotalNumberOfSymbolsOnReels(GetOnReelsSpecialSymbol()) + GetTotalNumberOfSymbolsOnReels(GetWildSymbol()) == 20) {
                EndHhsr();
                if (bInstaSpinsEnabled) {
                  DoPaylinePayouts();
                  m_i64BonusWinAmount = GetTotalWinAmount();
                  ClearWinningLines();
                }
                CheckPayoutStatus();
              }
              else {
                if (!bInstaSpinsEnabled) {
                  m_pHotHotRespinSample.Play();
                }
                SetAllReelsToSpin();
              }
            } else {
              // Reset to 0 because this branch runs again on every later frame while reel 4 stays
              // stopped; without the reset, the count would keep dropping below zero.
              m_pHotHotRespinSample.SetFadeOut(125f);
              m_iNumberRespinsToDo = 0;
            }
          }
        }
      }
    }
  }
}
