/*
 * Loads the graphics, fonts, sound samples, particle systems and screen-coordinate data for a
 * spin-streak progressive slot screen into public fields that other code reads. InitializeAssets
 * builds zero-padded frame-name lists, resolves them into tile maps through base-class lookups,
 * and wraps those tile maps in AnimatingTileMap players. It then loads single textures, fonts,
 * samples, particles and a coordinate loader by name. Per-gem assets are grouped into four-entry
 * arrays that share the order 0 Ruby, 1 Emerald, 2 Sapphire, 3 Diamond, so one index selects a
 * gem's assets. Grouping and wrapping copy references, so each load must come before the step that
 * groups or wraps its result.
 */
using RENNOTIA.Geometry2D.Graphics;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.SpinStreak.Progressive
{
    /// <summary>
    /// Inherits the lookup helpers (GetPhantomTextureFromJSON, GetPhantomTileMap, GetPhantomFont,
    /// GetPhantomSample, GetParticleSystem, GetCoordLoader) from AssetMap; the code here only
    /// chooses asset names and arranges the returned objects into fields and arrays.
    /// </summary>
    public class HydraSpinStreakProgressiveAssetMap : AssetMap
    {
        /// <summary>
        /// Single textures, each filled by one name lookup in InitializeAssets; none has an
        /// initializer, so each reads as null until that method has assigned it.
        /// </summary>
        public PhantomTexture pTexture_ReelFrame;
        public PhantomTexture pTexture_DashPanel;
        public PhantomTexture pTexture_CreditsMeter;
        public PhantomTexture pTexture_WinMeter;
        public PhantomTexture pTexture_TotalBetMeter;
        public PhantomTexture pTexture_GiftBoxPanel;
        public PhantomTexture pTexture_GiftBoxInfo_01;
        public PhantomTexture pTexture_GiftBoxCashMeter;
        public PhantomTexture pTexture_GiftBoxWinMeter;
        public PhantomTexture pTexture_AdditionalFS;
        /// <summary>
        /// Loaded from the "ProgressiveStreaks" entry, the same name that
        /// pTexture_ProgressiveStreakLogo is loaded from, so the two fields name textures from one
        /// asset entry.
        /// </summary>
        public PhantomTexture pTexture_ProgressiveStreakWords;
        public PhantomTexture pTexture_BarFrame;
        public PhantomTexture pTexture_FlashBarStatic;
        /// <summary>
        /// Loaded from the entry "FlashBarWhiteL", so the asset name and the field name differ;
        /// search by the asset name when tracing this texture back to the bundle.
        /// </summary>
        public PhantomTexture pTexture_FlashBarWhiteCorner;
        public PhantomTexture pTexture_GemPickemBackground;
        public PhantomTexture pTexture_PlusProgressiveAward;
        public PhantomTexture pTexture_CreditsWonThisSpin;
        public PhantomTexture pTexture_FSLeftMeter;

        /// <summary>
        /// Four-slot button arrays. HelpButtons gets HelpButton_01 in slots 0 and 1 and
        /// HelpButton_02 in slots 2 and 3; each paychart navigation array holds the same named
        /// texture in all four slots, loaded with the 1280 by 720 paychart size.
        /// </summary>
        public PhantomTexture[] pTexture_HelpButtons = new PhantomTexture[4];
        public PhantomTexture[] pTexture_PaychartNavigationButtons_Previous = new PhantomTexture[4];
        public PhantomTexture[] pTexture_PaychartNavigationButtons_ReturnToGame = new PhantomTexture[4];
        public PhantomTexture[] pTexture_PaychartNavigationButtons_Next = new PhantomTexture[4];

        /// <summary>
        /// Tile maps built by passing an ordered list of frame names to GetPhantomTileMap; the
        /// frame order in each map is the order of its name list, which the AnimatingTileMap frame
        /// numbers below depend on.
        /// </summary>
        public PhantomTileMap pTileMap_StreakMeter;
        public PhantomTileMap pTileMap_WinBox;
        public PhantomTileMap pTileMap_WinBoxSparks;
        /// <summary>
        /// Built from the four Flare_01 to Flare_04 names, which are filled inside the WinBox name
        /// loop rather than a loop of their own.
        /// </summary>
        public PhantomTileMap pTileMap_StarburstBackground;
        public PhantomTileMap pTileMap_FlameBar;
        public PhantomTileMap pTileMap_GemBox;
        /// <summary>
        /// Built from four names in the fixed order Streak_01, Streak_02, Streaks_01, Streaks_02,
        /// so frame index 2 is the first Streaks_ image.
        /// </summary>
        public PhantomTileMap pTileMap_Streaks;
        /// <summary>
        /// Built from the three names SelectAGem_01 to SelectAGem_03.
        /// </summary>
        public PhantomTileMap pTileMap_SelectAGem;

        /// <summary>
        /// Gem-burst tile maps, seven frames each (GemBurst&lt;Gem&gt;_01 to _07); each is wrapped
        /// by the matching pAnimTileMap_GemBurst field.
        /// </summary>
        public PhantomTileMap pTileMap_GemBurstRuby;
        public PhantomTileMap pTileMap_GemBurstEmerald;
        public PhantomTileMap pTileMap_GemBurstSapphire;
        public PhantomTileMap pTileMap_GemBurstDiamond;

        /// <summary>
        /// Gem-spin tile maps, sixteen frames each (GemSpin&lt;Gem&gt;_01 to _16); each is wrapped
        /// by the matching pAnimTileMap_GemSpin field.
        /// </summary>
        public PhantomTileMap pTileMap_GemSpinRuby;
        public PhantomTileMap pTileMap_GemSpinEmerald;
        public PhantomTileMap pTileMap_GemSpinSapphire;
        public PhantomTileMap pTileMap_GemSpinDiamond;

        /// <summary>
        /// Gem-zoom tile maps, eight frames each (GemZoom&lt;Gem&gt;_01 to _08); each is wrapped by
        /// the matching pAnimTileMap_GemZoom field.
        /// </summary>
        public PhantomTileMap pTileMap_GemZoomRuby;
        public PhantomTileMap pTileMap_GemZoomEmerald;
        public PhantomTileMap pTileMap_GemZoomSapphire;
        public PhantomTileMap pTileMap_GemZoomDiamond;
        /// <summary>
        /// pTextures_GemBG uses the gem order 0 Ruby, 1 Emerald, 2 Sapphire, 3 Diamond. The panel
        /// pop-up, awarded-text and gem-name arrays are filled from the suffixes _01 to _04 at
        /// indices 0 to 3, so index i holds the asset numbered i + 1.
        /// </summary>
        public PhantomTexture[] pTextures_GemBG = new PhantomTexture[4];
        public PhantomTexture[] pTextures_PanelPopUp = new PhantomTexture[4];
        public PhantomTexture[] pTextures_GemAwardedText = new PhantomTexture[4];
        public PhantomTexture[] pTexture_GemNames = new PhantomTexture[4];
        /// <summary>
        /// One thirty-frame tile map per gem (GemWon&lt;Gem&gt;_01 to _30), stored in gem order and
        /// wrapped one to one by pAnim_GemWon.
        /// </summary>
        public PhantomTileMap[] pTileMap_GemWon = new PhantomTileMap[4];
        /// <summary>
        /// Built from the ProgressiveWinPanel_01 to _04 names held in PanelPopUp_NameTileMap, not
        /// from any Streak name.
        /// </summary>
        public PhantomTileMap pTileMap_StreaksUntilGraphic;

        /// <summary>
        /// Animation players, each wrapping one tile map built earlier in InitializeAssets; the
        /// frame numbers passed to each constructor match that map's frame count, so changing a
        /// name list's length means changing these numbers too.
        /// </summary>
        public AnimatingTileMap pAnim_WinBox;
        public AnimatingTileMap pAnim_WinBoxSparks;
        public AnimatingTileMap pAnim_FlameBar;
        public AnimatingTileMap pAnim_StreakMeter;
        /// <summary>
        /// Four players in gem order, each wrapping the pTileMap_GemWon entry at the same index.
        /// </summary>
        public AnimatingTileMap[] pAnim_GemWon = new AnimatingTileMap[4];

        public AnimatingTileMap pAnimTileMap_GemBurstRuby;
        public AnimatingTileMap pAnimTileMap_GemBurstEmerald;
        public AnimatingTileMap pAnimTileMap_GemBurstSapphire;
        public AnimatingTileMap pAnimTileMap_GemBurstDiamond;
        /// <summary>
        /// Has no initializer, so it is null until InitializeAssets allocates four slots; those
        /// slots hold the same objects as the four named GemBurst fields, so driving an animation
        /// through the array or the field acts on one instance.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_GemBurstAnims;

        public AnimatingTileMap pAnimTileMap_GemSpinRuby;
        public AnimatingTileMap pAnimTileMap_GemSpinEmerald;
        public AnimatingTileMap pAnimTileMap_GemSpinSapphire;
        public AnimatingTileMap pAnimTileMap_GemSpinDiamond;
        /// <summary>
        /// Null until InitializeAssets fills it; entries are the same objects as the four named
        /// GemSpin fields, in gem order.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_GemSpinAnims;

        public AnimatingTileMap pAnimTileMap_GemZoomRuby;
        public AnimatingTileMap pAnimTileMap_GemZoomEmerald;
        public AnimatingTileMap pAnimTileMap_GemZoomSapphire;
        public AnimatingTileMap pAnimTileMap_GemZoomDiamond;
        /// <summary>
        /// Null until InitializeAssets fills it; entries are the same objects as the four named
        /// GemZoom fields, in gem order.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_GemZoomAnims;
        
        public PhantomTexture pTexture_ProgressiveStreakLogo;
        public PhantomTexture pTexture_IsWorth;
        public PhantomTexture pTexture_BigWin_Panel;
        public PhantomTexture pTexture_BigWin_Graphic;
        /// <summary>
        /// Wraps pTileMap_StarburstBackground, the four-frame map built from the Flare names.
        /// </summary>
        public AnimatingTileMap pAnimTileMap_StarburstBackground;

        /// <summary>
        /// Particle systems looked up by name; pParticles_Gems holds the same four gem instances in
        /// gem order, so an index into it and the named field reach one object.
        /// </summary>
        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_Ruby;
        public PhantomParticleSystem pParticle_Emerald;
        public PhantomParticleSystem pParticle_Sapphire;
        public PhantomParticleSystem pParticle_Diamond;
        public PhantomParticleSystem[] pParticles_Gems = new PhantomParticleSystem[4];
        /// <summary>
        /// Fonts returned by GetPhantomFont from either "FontOne1" or "FontTwo1" plus a per-font
        /// name prefix; only PickMedalCreditFont, PickMedalCreditFontGrey and TallyFont use
        /// "FontTwo1".
        /// </summary>
        public PhantomFont pFont_BaseMeterFont;
        public PhantomFont pFont_BaseWinMeterFont;
        public PhantomFont pFont_BigWinFont;
        public PhantomFont pFont_BonusMeterFont;
        public PhantomFont pFont_GiftBoxFont;
        public PhantomFont pFont_GiftBoxFontGrey;
        public PhantomFont pFont_MessageBarFont;
        public PhantomFont pFont_PickMedalCreditFont;
        public PhantomFont pFont_PickMedalCreditFontGrey;
        public PhantomFont pFont_StreakMeterFont;
        public PhantomFont pFont_TallyFont;
        public PhantomFont pFont_GemsFont;
        public PhantomFont pFont_GemCreditsFont;
        public PhantomFont pFont_GemCreditsFontGrey;

        /// <summary>
        /// Each sample starts as a fresh PhantomSample, so reading one before InitializeAssets
        /// gives a non-null object; InitializeAssets replaces every one of these with the result of
        /// GetPhantomSample.
        /// </summary>
        public PhantomSample pSample_BANGUP_END_OVERLAY = new PhantomSample();
        public PhantomSample pSample_Bangup0 = new PhantomSample();
        public PhantomSample pSample_Bangup0_stinger = new PhantomSample();
        public PhantomSample pSample_Bangup1 = new PhantomSample();
        public PhantomSample pSample_Bangup1_stinger = new PhantomSample();
        public PhantomSample pSample_Bangup2 = new PhantomSample();
        public PhantomSample pSample_Bangup2_stinger = new PhantomSample();
        public PhantomSample pSample_Bangup3 = new PhantomSample();
        public PhantomSample pSample_Bangup3_stinger = new PhantomSample();
        public PhantomSample pSample_Bangup4 = new PhantomSample();
        public PhantomSample pSample_Bangup4_stinger = new PhantomSample();
        public PhantomSample pSample_BIG_WIN = new PhantomSample();
        public PhantomSample pSample_BIG_WIN_MUSIC_LOOP = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIG_1 = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIG_2 = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIG_3 = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIG_4 = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIG_5 = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIG_6 = new PhantomSample();
        public PhantomSample pSample_BONUS_TRIGGERED = new PhantomSample();
        public PhantomSample pSample_DH_BONUS_REVEAL = new PhantomSample();
        public PhantomSample pSample_en_US_ALL_SYMBOLS_HELD = new PhantomSample();
        public PhantomSample pSample_en_US_DIAMOND_CROWDV7 = new PhantomSample();
        public PhantomSample pSample_en_US_DIAMOND_PROGRESSIVE_AWARDED = new PhantomSample();
        public PhantomSample pSample_en_US_EMERALD_CROWDV7 = new PhantomSample();
        public PhantomSample pSample_en_US_EMERALD_JACKPOT_AWARDED = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_A_GEM_DIAMOND = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_A_GEM_EMERALD = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_A_GEM_RUBY = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_A_GEM_RUBY_OR_EMERALD_MAX_BET = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_A_GEM_SAPPHIRE = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_A_GEM_SAPPHIRE_OR_DIAMOND_MAX_BET = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_GEM_MORE_CREDITS_1 = new PhantomSample();
        public PhantomSample pSample_en_US_PICK_GEM_MORE_CREDITS_2 = new PhantomSample();
        public PhantomSample pSample_en_US_RUBY_CROWDV7 = new PhantomSample();
        public PhantomSample pSample_en_US_RUBY_JACKPOT_AWARDED = new PhantomSample();
        public PhantomSample pSample_en_US_SAPPHIRE_CROWDV7 = new PhantomSample();
        public PhantomSample pSample_en_US_SAPPHIRE_PROGRESSIVE_AWARDED = new PhantomSample();
        public PhantomSample pSample_en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_1 = new PhantomSample();
        public PhantomSample pSample_en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_2 = new PhantomSample();
        public PhantomSample pSample_en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_MAX_BET = new PhantomSample();
        public PhantomSample pSample_en_US_SELECT_A_GIFT_BOX_SAPPHIRE = new PhantomSample();
        public PhantomSample pSample_en_US_SELECT_A_GIFT_BOX_SAPPHIRE_MAX_BET = new PhantomSample();
        public PhantomSample pSample_FLAME = new PhantomSample();
        public PhantomSample pSample_FS_REEL_3_ANIM = new PhantomSample();
        public PhantomSample pSample_GIFT_BOX_PICKING_LOOP = new PhantomSample();
        public PhantomSample pSample_INCREASE_1 = new PhantomSample();
        public PhantomSample pSample_INCREASE_2 = new PhantomSample();
        public PhantomSample pSample_INCREASE_3 = new PhantomSample();
        public PhantomSample pSample_INCREASE_4 = new PhantomSample();
        public PhantomSample pSample_INCREASE_5 = new PhantomSample();
        public PhantomSample pSample_INCREASE_6 = new PhantomSample();
        public PhantomSample pSample_INCREASE_7 = new PhantomSample();
        public PhantomSample pSample_INCREASE_8 = new PhantomSample();
        public PhantomSample pSample_JackpotFlash = new PhantomSample();
        public PhantomSample pSample_NEW_REELSPIN_1 = new PhantomSample();
        public PhantomSample pSample_NEW_REELSPIN_2 = new PhantomSample();
        public PhantomSample pSample_NEW_REELSPIN_3 = new PhantomSample();
        public PhantomSample pSample_RespinGlow = new PhantomSample();
        public PhantomSample pSample_SpinStreak = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_1 = new PhantomSample();
        /// <summary>
        /// Declared in text order (1, 10 to 18, then 2 to 9); pSamples_SymbolLands restores numeric
        /// order, so use the array when a landing count picks the sound.
        /// </summary>
        public PhantomSample pSample_SS_SYMBOL_LANDS_10 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_11 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_12 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_13 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_14 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_15 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_16 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_17 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_18 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_2 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_3 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_4 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_5 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_6 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_7 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_8 = new PhantomSample();
        public PhantomSample pSample_SS_SYMBOL_LANDS_9 = new PhantomSample();
        public PhantomSample pSample_SSP_BAR_4 = new PhantomSample();
        public PhantomSample pSample_SSP_BAR_RUBY = new PhantomSample();
        public PhantomSample pSample_SSP_CROWD_RESPONSE_1 = new PhantomSample();
        public PhantomSample pSample_SSP_CROWD_RESPONSE_2 = new PhantomSample();
        public PhantomSample pSample_SSP_CROWD_RESPONSE_3 = new PhantomSample();
        public PhantomSample pSample_SSP_GEM_BOUNCE_1 = new PhantomSample();
        public PhantomSample pSample_SSP_GEM_BOUNCE_2 = new PhantomSample();
        public PhantomSample pSample_SSP_GEM_BOUNCE_3 = new PhantomSample();
        public PhantomSample pSample_SSP_GEM_BOUNCE_4 = new PhantomSample();
        public PhantomSample pSample_SSP_GEM_BOUNCE_5 = new PhantomSample();
        public PhantomSample pSample_SSP_GEM_CASCADE = new PhantomSample();
        public PhantomSample pSample_SSP_GIFT_BOX_OVERLAY = new PhantomSample();
        public PhantomSample pSample_SSP_GIFT_BOX_PICK = new PhantomSample();
        public PhantomSample pSample_SSP_GIFT_BOX_PICKING_LOOP = new PhantomSample();
        public PhantomSample pSample_SSP_GIFT_BOX_TRIGGERED = new PhantomSample();
        public PhantomSample pSample_SSP_GROOVE = new PhantomSample();
        public PhantomSample pSample_SSP_MOVE_DOWN = new PhantomSample();
        public PhantomSample pSample_SSP_PICK_CREDITS = new PhantomSample();
        public PhantomSample pSample_SSP_PICK_PROGRESSIVE = new PhantomSample();
        public PhantomSample pSample_SSP_PICKING_LOOP = new PhantomSample();
        public PhantomSample pSample_SSP_RespinGlow = new PhantomSample();
        public PhantomSample pSample_SSP_RESPINS_LOOP_AFTER_GIFT_BOX = new PhantomSample();
        public PhantomSample pSample_SunExplosion = new PhantomSample();

        /// <summary>
        /// Grouped sample arrays; their slots are null until InitializeAssets copies the loaded
        /// sample references into them, so any code reading them must run after loading.
        /// </summary>
        public PhantomSample[] pSamples_StoryboardMusic = new PhantomSample[3];
        /// <summary>
        /// Paired by index with pSamples_Stingers: slot i of both arrays is filled from the same
        /// Bangup number, so one index gives a bang-up sound and its matching stinger.
        /// </summary>
        public PhantomSample[] pSamples_BangUps = new PhantomSample[5];
        public PhantomSample[] pSamples_Stingers = new PhantomSample[5];
        /// <summary>
        /// Slot i holds SS_SYMBOL_LANDS_(i + 1); for example slot 9 holds SS_SYMBOL_LANDS_10, and
        /// slot 17 holds the last sample, _18.
        /// </summary>
        public PhantomSample[] pSamples_SymbolLands = new PhantomSample[18];
        /// <summary>
        /// Fifteen slots over six trigger sounds: slots 0 to 5 hold BONUS_TRIG_1 to _6, and slots 6
        /// to 14 all hold BONUS_TRIG_6, so slot 10 plays the same sound as slot 5.
        /// </summary>
        public PhantomSample[] pSamples_BonusLands = new PhantomSample[15];

        #region Helpers

        /// <summary>
        /// Set at the end of InitializeAssets from the
        /// "HydraSpinStreakProgressiveUnity_ScreenCoords" entry; null until then.
        /// </summary>
        public CoordLoader coordLoader_SSP;

        /// <summary>
        /// Passes the bundle and stage size straight to AssetMap together with true as the fourth
        /// argument; the body is empty, and all asset loading happens in the InitializeAssets
        /// override.
        /// </summary>
        public HydraSpinStreakProgressiveAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Runs in a fixed order: build name lists, turn them into tile maps, wrap maps in
        /// animations, load fonts and textures, load samples and group them into arrays, load
        /// particles and group them, then load screen coordinates. Each grouping step only copies
        /// references, so moving a group above the loads it copies would leave it holding nulls or
        /// the placeholder samples.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Passed only to the paychart navigation button loads; the other textures use the
            // overload that takes just a name.
            int paychartWidth = 1280;
            int paychartHeight = 720;

            // One loop fills both the eight WinBox names and the four Flare names, so the Flare
            // list depends on this loop running with at least four iterations.
            string[] WinBoxTileMaps = new string[8];
            string[] flareTileMaps = new string[4];
            for (int i = 0; i < WinBoxTileMaps.Length; i++)
            {
                if (i < 9)
                {
                    // For i from 0 to 7 this gives WinBox_01 to WinBox_08; the "_0" prefix keeps
                    // every suffix two digits.
                    WinBoxTileMaps[i] = "WinBox_0" + (i + 1).ToString();

                    // The i < 4 guard keeps the write inside the four-slot flare array while the
                    // loop runs to eight, giving Flare_01 to Flare_04.
                    if (i < 4)
                        flareTileMaps[i] = "Flare_0" + (i + 1).ToString();
                }
                else
                    WinBoxTileMaps[i] = "WinBox_" + (i + 1).ToString();
            }

            // Eleven spark frames named WinBoxAnim_01 to WinBoxAnim_11, read by pAnim_WinBoxSparks
            // through frame index 10.
            string[] WinBoxSparksTileMaps = new string[11];
            for (int i = 0; i < WinBoxSparksTileMaps.Length; i++)
            {
                // Zero padding for two-digit names: i + 1 is at most 9 while i < 9, so i = 8 gives
                // WinBoxAnim_09, and from i = 9 the plain suffix gives WinBoxAnim_10 and
                // WinBoxAnim_11.
                if (i < 9)
                    WinBoxSparksTileMaps[i] = "WinBoxAnim_0" + (i + 1).ToString();
                else
                    WinBoxSparksTileMaps[i] = "WinBoxAnim_" + (i + 1).ToString();
            }

            // Sixteen names GemBox_01 to GemBox_16 using the same padding rule; i = 9 gives
            // GemBox_10.
            string[] GemBoxTileMaps = new string[16];
            for (int i = 0; i < GemBoxTileMaps.Length; i++)
            {
                if (i < 9)
                    GemBoxTileMaps[i] = "GemBox_0" + (i + 1).ToString();
                else
                    GemBoxTileMaps[i] = "GemBox_" + (i + 1).ToString();
            }

            // Twenty-three names with the prefix FlashBarFlames_, not FlameBar_, giving
            // FlashBarFlames_01 to FlashBarFlames_23.
            string[] FlameBarTileMaps = new string[23];
            for (int i = 0; i < FlameBarTileMaps.Length; i++)
            {
                if (i < 9)
                    FlameBarTileMaps[i] = "FlashBarFlames_0" + (i + 1).ToString();
                else
                    FlameBarTileMaps[i] = "FlashBarFlames_" + (i + 1).ToString();
            }
            // Forty-three names StreakMeter_01 to StreakMeter_43; pAnim_StreakMeter reads frame
            // indices 21 to 42 of the map built from them.
            string[] StreakMeterTileMaps = new string[43];
            for (int i = 0; i < StreakMeterTileMaps.Length; i++)
            {
                if (i < 9)
                {
                    // Single-digit case: i = 0 gives StreakMeter_01 and i = 8 gives
                    // StreakMeter_09.
                    StreakMeterTileMaps[i] = "StreakMeter_0" + (i + 1).ToString();
                }
                else
                {
                    // Two-digit case: i = 9 gives StreakMeter_10 and i = 42 gives StreakMeter_43.
                    StreakMeterTileMaps[i] = "StreakMeter_" + (i + 1).ToString();
                }
            }


            //Gem Pickem
            string[] GemBurstsRubyTileMaps = new string[7];
            // The four gem-burst lists are filled by one loop bounded by the Ruby list's length,
            // so all four must stay the same length as the Ruby list; with a fixed "_0" prefix the
            // names stay two digits only while the count is nine or less.
            string[] GemBurstsEmeraldTileMaps = new string[7];
            string[] GemBurstsSapphireTileMaps = new string[7];
            string[] GemBurstsDiamondTileMaps = new string[7];

            for (int i = 0; i < GemBurstsRubyTileMaps.Length; i++)
            {
                // i = 0 gives GemBurstRuby_01 and i = 6 gives GemBurstRuby_07.
                GemBurstsRubyTileMaps[i] = "GemBurstRuby_0" + (i + 1).ToString();
                GemBurstsEmeraldTileMaps[i] = "GemBurstEmerald_0" + (i + 1).ToString();
                GemBurstsSapphireTileMaps[i] = "GemBurstSapphire_0" + (i + 1).ToString();
                GemBurstsDiamondTileMaps[i] = "GemBurstDiamond_0" + (i + 1).ToString();
            }

            // Eight zoom names per gem, GemZoom<Gem>_01 to _08; like the burst lists they use a
            // fixed "_0" prefix and one loop bounded by the Ruby list.
            string[] GemZoomRubyTileMaps = new string[8];
            string[] GemZoomEmeraldTileMaps = new string[8];
            string[] GemZoomSapphireTileMaps = new string[8];
            string[] GemZoomDiamondTileMaps = new string[8];

            for (int i = 0; i < GemZoomRubyTileMaps.Length; i++)
            {
                GemZoomRubyTileMaps[i] = "GemZoomRuby_0" + (i + 1).ToString();
                GemZoomEmeraldTileMaps[i] = "GemZoomEmerald_0" + (i + 1).ToString();
                GemZoomSapphireTileMaps[i] = "GemZoomSapphire_0" + (i + 1).ToString();
                GemZoomDiamondTileMaps[i] = "GemZoomDiamond_0" + (i + 1).ToString();
            }

            // Sixteen spin names per gem; i = 8 gives GemSpinRuby_09 and i = 9 gives
            // GemSpinRuby_10, the first name in the two-digit branch.
            string[] GemSpinRubyTileMaps = new string[16];
            string[] GemSpinEmeraldTileMaps = new string[16];
            string[] GemSpinSapphireTileMaps = new string[16];
            string[] GemSpinDiamondTileMaps = new string[16];

            for (int i = 0; i < GemSpinRubyTileMaps.Length; i++)
            {
                if (i < 9)
                {
                    GemSpinRubyTileMaps[i] = "GemSpinRuby_0" + (i + 1).ToString();
                    GemSpinEmeraldTileMaps[i] = "GemSpinEmerald_0" + (i + 1).ToString();
                    GemSpinSapphireTileMaps[i] = "GemSpinSapphire_0" + (i + 1).ToString();
                    GemSpinDiamondTileMaps[i] = "GemSpinDiamond_0" + (i + 1).ToString();
                }
                else
                {
                    GemSpinRubyTileMaps[i] = "GemSpinRuby_" + (i + 1).ToString();
                    GemSpinEmeraldTileMaps[i] = "GemSpinEmerald_" + (i + 1).ToString();
                    GemSpinSapphireTileMaps[i] = "GemSpinSapphire_" + (i + 1).ToString();
                    GemSpinDiamondTileMaps[i] = "GemSpinDiamond_" + (i + 1).ToString();
                }
            }

            // Thirty won-animation names per gem, GemWon<Gem>_01 to _30; pAnim_GemWon later reads
            // indices 5 to 29 of each map built from them.
            string[] GemWonRubyAnimTileMaps = new string[30];
            string[] GemWonEmeraldAnimTileMaps = new string[30];
            string[] GemWonSapphireAnimTileMaps = new string[30];
            string[] GemWonDiamondAnimTileMaps = new string[30];

            for (int i = 0; i < GemWonRubyAnimTileMaps.Length; i++)
            {
                if (i < 9)
                {
                    GemWonRubyAnimTileMaps[i] = "GemWonRuby_0" + (i + 1).ToString();
                    GemWonEmeraldAnimTileMaps[i] = "GemWonEmerald_0" + (i + 1).ToString();
                    GemWonSapphireAnimTileMaps[i] = "GemWonSapphire_0" + (i + 1).ToString();
                    GemWonDiamondAnimTileMaps[i] = "GemWonDiamond_0" + (i + 1).ToString();
                }
                else
                {
                    GemWonRubyAnimTileMaps[i] = "GemWonRuby_" + (i + 1).ToString();
                    GemWonEmeraldAnimTileMaps[i] = "GemWonEmerald_" + (i + 1).ToString();
                    GemWonSapphireAnimTileMaps[i] = "GemWonSapphire_" + (i + 1).ToString();
                    GemWonDiamondAnimTileMaps[i] = "GemWonDiamond_" + (i + 1).ToString();
                }
            }

            // Three names, SelectAGem_01 to SelectAGem_03.
            string[] SelectGemTileMaps = new string[3];

            for (int i = 0; i < SelectGemTileMaps.Length; i++)
            {
                if (i < 9)
                {
                    SelectGemTileMaps[i] = "SelectAGem_0" + (i + 1).ToString();
                }
            }

            // Banners and Gem Backgrounds

            string[] PanelPopUp_NameTileMap =
            {
                "ProgressiveWinPanel_01",
                "ProgressiveWinPanel_02",
                "ProgressiveWinPanel_03",
                "ProgressiveWinPanel_04"
            };

            // The order here becomes the frame order in pTileMap_Streaks, so reordering these
            // strings changes which image each frame index shows.
            string[] Streak_Numbers =
            {
                "Streak_01",
                "Streak_02",
                "Streaks_01",
                "Streaks_02"
            };


            // Loaded from the "CreditsWonPanel" entry.
            pTexture_CreditsWonThisSpin = GetPhantomTextureFromJSON("CreditsWonPanel");

            // Filled from PanelPopUpText_01 to _04, so slot i holds entry i + 1.
            pTexture_GemNames[0] = GetPhantomTextureFromJSON("PanelPopUpText_01");
            pTexture_GemNames[1] = GetPhantomTextureFromJSON("PanelPopUpText_02");
            pTexture_GemNames[2] = GetPhantomTextureFromJSON("PanelPopUpText_03");
            pTexture_GemNames[3] = GetPhantomTextureFromJSON("PanelPopUpText_04");

            // Each call turns a finished name list into a tile map, so it has to come after the
            // loop that fills that list.
            pTileMap_StreakMeter = GetPhantomTileMap(StreakMeterTileMaps);
            pTileMap_WinBox = GetPhantomTileMap(WinBoxTileMaps);
            pTileMap_WinBoxSparks = GetPhantomTileMap(WinBoxSparksTileMaps);
            pTileMap_FlameBar = GetPhantomTileMap(FlameBarTileMaps);
            pTileMap_GemBox = GetPhantomTileMap(GemBoxTileMaps);

            pTileMap_GemBurstRuby = GetPhantomTileMap(GemBurstsRubyTileMaps);
            pTileMap_GemBurstEmerald = GetPhantomTileMap(GemBurstsEmeraldTileMaps);
            pTileMap_GemBurstSapphire = GetPhantomTileMap(GemBurstsSapphireTileMaps);
            pTileMap_GemBurstDiamond = GetPhantomTileMap(GemBurstsDiamondTileMaps);

            pTileMap_GemZoomRuby = GetPhantomTileMap(GemZoomRubyTileMaps);
            pTileMap_GemZoomEmerald = GetPhantomTileMap(GemZoomEmeraldTileMaps);
            pTileMap_GemZoomSapphire = GetPhantomTileMap(GemZoomSapphireTileMaps);
            pTileMap_GemZoomDiamond = GetPhantomTileMap(GemZoomDiamondTileMaps);

            pTileMap_GemSpinRuby = GetPhantomTileMap(GemSpinRubyTileMaps);
            pTileMap_GemSpinEmerald = GetPhantomTileMap(GemSpinEmeraldTileMaps);
            pTileMap_GemSpinSapphire = GetPhantomTileMap(GemSpinSapphireTileMaps);
            pTileMap_GemSpinDiamond = GetPhantomTileMap(GemSpinDiamondTileMaps);
            // Built from the four Streak_Numbers names in their listed order.
            pTileMap_Streaks = GetPhantomTileMap(Streak_Numbers);

            pTileMap_SelectAGem = GetPhantomTileMap(SelectGemTileMaps);

            // Gem order: slot 0 Ruby, 1 Emerald, 2 Sapphire, 3 Diamond, matching the other per-gem
            // arrays.
            pTileMap_GemWon[0] = GetPhantomTileMap(GemWonRubyAnimTileMaps);
            pTileMap_GemWon[1] = GetPhantomTileMap(GemWonEmeraldAnimTileMaps);
            pTileMap_GemWon[2] = GetPhantomTileMap(GemWonSapphireAnimTileMaps);
            pTileMap_GemWon[3] = GetPhantomTileMap(GemWonDiamondAnimTileMaps);

            // Fed by PanelPopUp_NameTileMap, the four ProgressiveWinPanel names.
            pTileMap_StreaksUntilGraphic = GetPhantomTileMap(PanelPopUp_NameTileMap);

            // The 0 and 7 are the first and last indices of the eight WinBox frames; the sparks
            // player's 0 and 10 likewise span all eleven WinBoxAnim frames.
            pAnim_WinBox = new AnimatingTileMap(pTileMap_WinBox, 0, 7, 16);
            pAnim_WinBoxSparks = new AnimatingTileMap(pTileMap_WinBoxSparks, 0, 10, 10);
            // 0 to 22 spans all twenty-three flame frames, with true, 0f, 6 and 6 as the extra
            // arguments.
            pAnim_FlameBar = new AnimatingTileMap(pTileMap_FlameBar, 0, 22, 16, true, 0f, 6, 6);
            // 42 is the last index of the forty-three meter frames, and 21 is the index of
            // StreakMeter_22; 21 is also passed as both of the last two arguments.
            pAnim_StreakMeter = new AnimatingTileMap(pTileMap_StreakMeter, 21, 42, 16, true, 0f, 21, 21);

            // 29 is the last of thirty frames and 5 is the index of GemWon<Gem>_06; all four gems
            // use the same numbers.
            pAnim_GemWon[0] = new AnimatingTileMap(pTileMap_GemWon[0], 5, 29, 16, true, 0f, 29, 5);
            pAnim_GemWon[1] = new AnimatingTileMap(pTileMap_GemWon[1], 5, 29, 16, true, 0f, 29, 5);
            pAnim_GemWon[2] = new AnimatingTileMap(pTileMap_GemWon[2], 5, 29, 16, true, 0f, 29, 5);
            pAnim_GemWon[3] = new AnimatingTileMap(pTileMap_GemWon[3], 5, 29, 16, true, 0f, 29, 5);

            // Uses the overload that takes two tile maps, passing the same burst map as both; 6 is
            // the last index of the seven burst frames, with false and a final pair of 6 and 0.
            pAnimTileMap_GemBurstRuby = new AnimatingTileMap(pTileMap_GemBurstRuby, pTileMap_GemBurstRuby, 0, 0, 6, 16, false, 0.0f, 6, 0);
            pAnimTileMap_GemBurstEmerald = new AnimatingTileMap(pTileMap_GemBurstEmerald, pTileMap_GemBurstEmerald, 0, 0, 6, 16, false, 0.0f, 6, 0);
            pAnimTileMap_GemBurstSapphire = new AnimatingTileMap(pTileMap_GemBurstSapphire, pTileMap_GemBurstSapphire, 0, 0, 6, 16, false, 0.0f, 6, 0);
            pAnimTileMap_GemBurstDiamond = new AnimatingTileMap(pTileMap_GemBurstDiamond, pTileMap_GemBurstDiamond, 0, 0, 6, 16, false, 0.0f, 6, 0);

            // The array stores the four burst players in gem order; it is filled after the players
            // exist, so its slots are never the null field values.
            pAnimTileMap_GemBurstAnims = new AnimatingTileMap[4];
            pAnimTileMap_GemBurstAnims[0] = pAnimTileMap_GemBurstRuby;
            pAnimTileMap_GemBurstAnims[1] = pAnimTileMap_GemBurstEmerald;
            pAnimTileMap_GemBurstAnims[2] = pAnimTileMap_GemBurstSapphire;
            pAnimTileMap_GemBurstAnims[3] = pAnimTileMap_GemBurstDiamond;

            // 7 is the last index of the eight zoom frames; unlike the burst players, the final
            // pair is 0 and 0.
            pAnimTileMap_GemZoomRuby = new AnimatingTileMap(pTileMap_GemZoomRuby, pTileMap_GemZoomRuby, 0, 0, 7, 16, false, 0.0f, 0, 0);
            pAnimTileMap_GemZoomEmerald = new AnimatingTileMap(pTileMap_GemZoomEmerald, pTileMap_GemZoomEmerald, 0, 0, 7, 16, false, 0.0f, 0, 0);
            pAnimTileMap_GemZoomSapphire = new AnimatingTileMap(pTileMap_GemZoomSapphire, pTileMap_GemZoomSapphire, 0, 0, 7, 16, false, 0.0f, 0, 0);
            pAnimTileMap_GemZoomDiamond = new AnimatingTileMap(pTileMap_GemZoomDiamond, pTileMap_GemZoomDiamond, 0, 0, 7, 16, false, 0.0f, 0, 0);

            pAnimTileMap_GemZoomAnims = new AnimatingTileMap[4];
            pAnimTileMap_GemZoomAnims[0] = pAnimTileMap_GemZoomRuby;
            pAnimTileMap_GemZoomAnims[1] = pAnimTileMap_GemZoomEmerald;
            pAnimTileMap_GemZoomAnims[2] = pAnimTileMap_GemZoomSapphire;
            pAnimTileMap_GemZoomAnims[3] = pAnimTileMap_GemZoomDiamond;

            // 15 is the last index of the sixteen spin frames; these pass true where the burst and
            // zoom players pass false.
            pAnimTileMap_GemSpinRuby = new AnimatingTileMap(pTileMap_GemSpinRuby, pTileMap_GemSpinRuby, 0, 0, 15, 16, true, 0.0f, 15, 0);
            pAnimTileMap_GemSpinEmerald = new AnimatingTileMap(pTileMap_GemSpinEmerald, pTileMap_GemSpinEmerald, 0, 0, 15, 16, true, 0.0f, 15, 0);
            pAnimTileMap_GemSpinSapphire = new AnimatingTileMap(pTileMap_GemSpinSapphire, pTileMap_GemSpinSapphire, 0, 0, 15, 16, true, 0.0f, 15, 0);
            pAnimTileMap_GemSpinDiamond = new AnimatingTileMap(pTileMap_GemSpinDiamond, pTileMap_GemSpinDiamond, 0, 0, 15, 16, true, 0.0f, 15, 0);

            pAnimTileMap_GemSpinAnims = new AnimatingTileMap[4];
            pAnimTileMap_GemSpinAnims[0] = pAnimTileMap_GemSpinRuby;
            pAnimTileMap_GemSpinAnims[1] = pAnimTileMap_GemSpinEmerald;
            pAnimTileMap_GemSpinAnims[2] = pAnimTileMap_GemSpinSapphire;
            pAnimTileMap_GemSpinAnims[3] = pAnimTileMap_GemSpinDiamond;

            // Relies on flareTileMaps having been filled inside the WinBox loop; it must also
            // precede the starburst player built from this map.
            pTileMap_StarburstBackground = GetPhantomTileMap(flareTileMaps);

            // Fonts
            pFont_BaseMeterFont = GetPhantomFont("FontOne1", "BaseMeterFont_");
            // Each font is looked up by container name ("FontOne1") and a prefix ending in an
            // underscore.
            pFont_BaseWinMeterFont = GetPhantomFont("FontOne1", "BaseWinMeterFont_");
            pFont_BigWinFont = GetPhantomFont("FontOne1", "BigWinFont_");
            pFont_BonusMeterFont = GetPhantomFont("FontOne1", "BonusMeterFont_");
            pFont_GemsFont = GetPhantomFont("FontOne1", "GemsFont_");
            pFont_GiftBoxFont = GetPhantomFont("FontOne1", "GiftBoxFont_");
            pFont_GiftBoxFontGrey = GetPhantomFont("FontOne1", "GiftBoxFontGrey_");
            pFont_MessageBarFont = GetPhantomFont("FontOne1", "MessageBarFont_");
            // The pick-medal credit fonts and the tally font come from "FontTwo1"; all other fonts
            // here come from "FontOne1".
            pFont_PickMedalCreditFont = GetPhantomFont("FontTwo1", "PickMedalCreditFont_");
            pFont_PickMedalCreditFontGrey = GetPhantomFont("FontTwo1", "PickMedalCreditFontGrey_");
            pFont_StreakMeterFont = GetPhantomFont("FontOne1", "StreakMeterFont_");
            pFont_TallyFont = GetPhantomFont("FontTwo1", "TallyFont_");
            pFont_GemCreditsFont = GetPhantomFont("FontOne1", "GemCreditsFont_");
            pFont_GemCreditsFontGrey = GetPhantomFont("FontOne1", "GemCreditsFontGrey_");

            // Reel Frame
            pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
            // Meter and frame textures for the main screen, each loaded by an entry name equal to
            // the field suffix except where noted.
            pTexture_DashPanel = GetPhantomTextureFromJSON("DashPanel");
            pTexture_CreditsMeter = GetPhantomTextureFromJSON("CreditsMeter");
            pTexture_WinMeter = GetPhantomTextureFromJSON("WinMeter");
            pTexture_TotalBetMeter = GetPhantomTextureFromJSON("TotalBetMeter");
            // Loaded from "ProgressiveStreaks", so the field name and the entry name differ.
            pTexture_ProgressiveStreakWords = GetPhantomTextureFromJSON("ProgressiveStreaks");
            pTexture_BarFrame = GetPhantomTextureFromJSON("BarFrame");
            pTexture_FlashBarStatic = GetPhantomTextureFromJSON("FlashBarStatic");
            pTexture_FlashBarWhiteCorner = GetPhantomTextureFromJSON("FlashBarWhiteL");

            pTexture_GiftBoxPanel = GetPhantomTextureFromJSON("GiftBoxPanel");
            pTexture_GiftBoxInfo_01 = GetPhantomTextureFromJSON("GiftBoxInfo_01");
            // Loaded from "GemPanel"; the next two fields load "BonusCreditsMeter" and
            // "BonusWinMeter", names that differ from their field names.
            pTexture_GemPickemBackground = GetPhantomTextureFromJSON("GemPanel");
            pTexture_GiftBoxCashMeter = GetPhantomTextureFromJSON("BonusCreditsMeter");
            pTexture_GiftBoxWinMeter = GetPhantomTextureFromJSON("BonusWinMeter");
            pTexture_PlusProgressiveAward = GetPhantomTextureFromJSON("ProgressivePlus");
            pTexture_AdditionalFS = GetPhantomTextureFromJSON("AdditionalFS");

            // Gem Backgrounds
            pTextures_GemBG[0] = GetPhantomTextureFromJSON("RubyBackground");
            // Gem order: 0 Ruby, 1 Emerald, 2 Sapphire, 3 Diamond, so the same index picks the
            // background, particle system and gem animations.
            pTextures_GemBG[1] = GetPhantomTextureFromJSON("EmeraldBackground");
            pTextures_GemBG[2] = GetPhantomTextureFromJSON("SapphireBackground");
            pTextures_GemBG[3] = GetPhantomTextureFromJSON("DiamondBackground");

            //Banner Pop-ups
            pTextures_PanelPopUp[0] = GetPhantomTextureFromJSON("PanelPopUp_01");
            // Slots 0 to 3 take PanelPopUp_01 to _04; pTextures_GemAwardedText takes
            // GemAwardedText_01 to _04 in the same slot order.
            pTextures_PanelPopUp[1] = GetPhantomTextureFromJSON("PanelPopUp_02");
            pTextures_PanelPopUp[2] = GetPhantomTextureFromJSON("PanelPopUp_03");
            pTextures_PanelPopUp[3] = GetPhantomTextureFromJSON("PanelPopUp_04");
            pTextures_GemAwardedText[0] = GetPhantomTextureFromJSON("GemAwardedText_01");
            pTextures_GemAwardedText[1] = GetPhantomTextureFromJSON("GemAwardedText_02");
            pTextures_GemAwardedText[2] = GetPhantomTextureFromJSON("GemAwardedText_03");
            pTextures_GemAwardedText[3] = GetPhantomTextureFromJSON("GemAwardedText_04");

            // Slots 0 and 1 share the HelpButton_01 entry and slots 2 and 3 share HelpButton_02.
            pTexture_HelpButtons[0] = GetPhantomTextureFromJSON("HelpButton_01");
            pTexture_HelpButtons[1] = GetPhantomTextureFromJSON("HelpButton_01");
            pTexture_HelpButtons[2] = GetPhantomTextureFromJSON("HelpButton_02");
            pTexture_HelpButtons[3] = GetPhantomTextureFromJSON("HelpButton_02");
            // These loads pass the 1280 by 720 paychart size; each of the three navigation arrays
            // repeats one named entry in all four slots.
            pTexture_PaychartNavigationButtons_Previous[0] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Previous[1] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Previous[2] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Previous[3] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[0] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[1] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[2] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[3] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[0] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[1] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[2] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[3] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);

            pFont_GiftBoxFont = GetPhantomFont("FontOne1", "GiftBoxFont_");
            pFont_GiftBoxFontGrey = GetPhantomFont("FontOne1", "GiftBoxFontGrey_");
            pFont_MessageBarFont = GetPhantomFont("FontOne1", "MessageBarFont_");
            pFont_PickMedalCreditFont = GetPhantomFont("FontTwo1", "PickMedalCreditFont_");
            pFont_PickMedalCreditFontGrey = GetPhantomFont("FontTwo1", "PickMedalCreditFontGrey_");
            pFont_StreakMeterFont = GetPhantomFont("FontOne1", "StreakMeterFont_");
            pFont_TallyFont = GetPhantomFont("FontTwo1", "TallyFont_");
            pFont_GemCreditsFont = GetPhantomFont("FontOne1", "GemCreditsFont_");
            pFont_GemCreditsFontGrey = GetPhantomFont("FontOne1", "GemCreditsFontGrey_");

            // Reel Frame
            pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
            pTexture_DashPanel = GetPhantomTextureFromJSON("DashPanel");
            pTexture_CreditsMeter = GetPhantomTextureFromJSON("CreditsMeter");
            pTexture_WinMeter = GetPhantomTextureFromJSON("WinMeter");
            pTexture_TotalBetMeter = GetPhantomTextureFromJSON("TotalBetMeter");
            // Uses "ProgressiveStreaks", the same entry as pTexture_ProgressiveStreakWords.
            pTexture_ProgressiveStreakLogo = GetPhantomTextureFromJSON("ProgressiveStreaks");
            pTexture_IsWorth = GetPhantomTextureFromJSON("IsWorth");
            // Loaded from "FSRemaining", not from a name matching the field.
            pTexture_FSLeftMeter = GetPhantomTextureFromJSON("FSRemaining");

            pTexture_HelpButtons[0] = GetPhantomTextureFromJSON("HelpButton_01");
            pTexture_HelpButtons[1] = GetPhantomTextureFromJSON("HelpButton_01");
            pTexture_HelpButtons[2] = GetPhantomTextureFromJSON("HelpButton_02");
            pTexture_HelpButtons[3] = GetPhantomTextureFromJSON("HelpButton_02");
            pTexture_PaychartNavigationButtons_Previous[0] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Previous[1] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Previous[2] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Previous[3] = GetPhantomTextureFromJSON("BackButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[0] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[1] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[2] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_ReturnToGame[3] = GetPhantomTextureFromJSON("ReturnToGameButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[0] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[1] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[2] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);
            pTexture_PaychartNavigationButtons_Next[3] = GetPhantomTextureFromJSON("NextButton", paychartWidth, paychartHeight);

            // Loaded from "BigWinText" and "BigWinPanel".
            pTexture_BigWin_Graphic = GetPhantomTextureFromJSON("BigWinText");
            pTexture_BigWin_Panel = GetPhantomTextureFromJSON("BigWinPanel");

            // Must come after pTileMap_StarburstBackground has been built; 3 is the last index of
            // the four Flare frames, passed with true and a final pair of 3 and 0.
            pAnimTileMap_StarburstBackground = new AnimatingTileMap(pTileMap_StarburstBackground, pTileMap_StarburstBackground, 0, 0, 3, 16, true, 0.0f, 3, 0);

            // Samples
            pSample_BANGUP_END_OVERLAY = GetPhantomSample("BANGUP_END_OVERLAY", true);
            // Each call passes the entry name spelled as the field suffix plus true, replacing the
            // placeholder PhantomSample from the field initializer; all of these must run before
            // the grouped arrays below copy them.
            pSample_Bangup0 = GetPhantomSample("Bangup0", true);
            pSample_Bangup0_stinger = GetPhantomSample("Bangup0_stinger", true);
            pSample_Bangup1 = GetPhantomSample("Bangup1", true);
            pSample_Bangup1_stinger = GetPhantomSample("Bangup1_stinger", true);
            pSample_Bangup2 = GetPhantomSample("Bangup2", true);
            pSample_Bangup2_stinger = GetPhantomSample("Bangup2_stinger", true);
            pSample_Bangup3 = GetPhantomSample("Bangup3", true);
            pSample_Bangup3_stinger = GetPhantomSample("Bangup3_stinger", true);
            pSample_Bangup4 = GetPhantomSample("Bangup4", true);
            pSample_Bangup4_stinger = GetPhantomSample("Bangup4_stinger", true);
            pSample_BIG_WIN = GetPhantomSample("BIG_WIN", true);
            pSample_BIG_WIN_MUSIC_LOOP = GetPhantomSample("BIG_WIN_MUSIC_LOOP", true);
            pSample_BONUS_TRIG_1 = GetPhantomSample("BONUS_TRIG_1", true);
            pSample_BONUS_TRIG_2 = GetPhantomSample("BONUS_TRIG_2", true);
            pSample_BONUS_TRIG_3 = GetPhantomSample("BONUS_TRIG_3", true);
            pSample_BONUS_TRIG_4 = GetPhantomSample("BONUS_TRIG_4", true);
            pSample_BONUS_TRIG_5 = GetPhantomSample("BONUS_TRIG_5", true);
            pSample_BONUS_TRIG_6 = GetPhantomSample("BONUS_TRIG_6", true);
            pSample_BONUS_TRIGGERED = GetPhantomSample("BONUS_TRIGGERED", true);
            pSample_DH_BONUS_REVEAL = GetPhantomSample("DH_BONUS_REVEAL", true);
            pSample_en_US_ALL_SYMBOLS_HELD = GetPhantomSample("en_US_ALL_SYMBOLS_HELD", true);
            pSample_en_US_DIAMOND_CROWDV7 = GetPhantomSample("en_US_DIAMOND_CROWDV7", true);
            pSample_en_US_DIAMOND_PROGRESSIVE_AWARDED = GetPhantomSample("en_US_DIAMOND_PROGRESSIVE_AWARDED", true);
            pSample_en_US_EMERALD_CROWDV7 = GetPhantomSample("en_US_EMERALD_CROWDV7", true);
            pSample_en_US_EMERALD_JACKPOT_AWARDED = GetPhantomSample("en_US_EMERALD_JACKPOT_AWARDED", true);
            pSample_en_US_PICK_A_GEM_DIAMOND = GetPhantomSample("en_US_PICK_A_GEM_DIAMOND", true);
            pSample_en_US_PICK_A_GEM_EMERALD = GetPhantomSample("en_US_PICK_A_GEM_EMERALD", true);
            pSample_en_US_PICK_A_GEM_RUBY = GetPhantomSample("en_US_PICK_A_GEM_RUBY", true);
            pSample_en_US_PICK_A_GEM_RUBY_OR_EMERALD_MAX_BET = GetPhantomSample("en_US_PICK_A_GEM_RUBY_OR_EMERALD_MAX_BET", true);
            pSample_en_US_PICK_A_GEM_SAPPHIRE = GetPhantomSample("en_US_PICK_A_GEM_SAPPHIRE", true);
            pSample_en_US_PICK_A_GEM_SAPPHIRE_OR_DIAMOND_MAX_BET = GetPhantomSample("en_US_PICK_A_GEM_SAPPHIRE_OR_DIAMOND_MAX_BET", true);
            pSample_en_US_PICK_GEM_MORE_CREDITS_1 = GetPhantomSample("en_US_PICK_GEM_MORE_CREDITS_1", true);
            pSample_en_US_PICK_GEM_MORE_CREDITS_2 = GetPhantomSample("en_US_PICK_GEM_MORE_CREDITS_2", true);
            pSample_en_US_RUBY_CROWDV7 = GetPhantomSample("en_US_RUBY_CROWDV7", true);
            pSample_en_US_RUBY_JACKPOT_AWARDED = GetPhantomSample("en_US_RUBY_JACKPOT_AWARDED", true);
            pSample_en_US_SAPPHIRE_CROWDV7 = GetPhantomSample("en_US_SAPPHIRE_CROWDV7", true);
            pSample_en_US_SAPPHIRE_PROGRESSIVE_AWARDED = GetPhantomSample("en_US_SAPPHIRE_PROGRESSIVE_AWARDED", true);
            pSample_en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_1 = GetPhantomSample("en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_1", true);
            pSample_en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_2 = GetPhantomSample("en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_2", true);
            pSample_en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_MAX_BET = GetPhantomSample("en_US_SELECT_A_GIFT_BOX_RUBY_OR_EMERALD_MAX_BET", true);
            pSample_en_US_SELECT_A_GIFT_BOX_SAPPHIRE = GetPhantomSample("en_US_SELECT_A_GIFT_BOX_SAPPHIRE", true);
            pSample_en_US_SELECT_A_GIFT_BOX_SAPPHIRE_MAX_BET = GetPhantomSample("en_US_SELECT_A_GIFT_BOX_SAPPHIRE_MAX_BET", true);
            pSample_FLAME = GetPhantomSample("FLAME", true);
            pSample_FS_REEL_3_ANIM = GetPhantomSample("FS_REEL_3_ANIM", true);
            pSample_GIFT_BOX_PICKING_LOOP = GetPhantomSample("GIFT_BOX_PICKING_LOOP", true);
            pSample_INCREASE_1 = GetPhantomSample("INCREASE_1", true);
            pSample_INCREASE_2 = GetPhantomSample("INCREASE_2", true);
            pSample_INCREASE_3 = GetPhantomSample("INCREASE_3", true);
            pSample_INCREASE_4 = GetPhantomSample("INCREASE_4", true);
            pSample_INCREASE_5 = GetPhantomSample("INCREASE_5", true);
            pSample_INCREASE_6 = GetPhantomSample("INCREASE_6", true);
            pSample_INCREASE_7 = GetPhantomSample("INCREASE_7", true);
            pSample_INCREASE_8 = GetPhantomSample("INCREASE_8", true);
            pSample_JackpotFlash = GetPhantomSample("JackpotFlash", true);
            pSample_NEW_REELSPIN_1 = GetPhantomSample("NEW_REELSPIN_1", true);
            pSample_NEW_REELSPIN_2 = GetPhantomSample("NEW_REELSPIN_2", true);
            pSample_NEW_REELSPIN_3 = GetPhantomSample("NEW_REELSPIN_3", true);
            pSample_RespinGlow = GetPhantomSample("RespinGlow", true);
            pSample_SpinStreak = GetPhantomSample("SpinStreak", true);
            // Loaded in the same text order as the declarations; pSamples_SymbolLands below sets
            // the numeric order.
            pSample_SS_SYMBOL_LANDS_1 = GetPhantomSample("SS_SYMBOL_LANDS_1", true);
            pSample_SS_SYMBOL_LANDS_10 = GetPhantomSample("SS_SYMBOL_LANDS_10", true);
            pSample_SS_SYMBOL_LANDS_11 = GetPhantomSample("SS_SYMBOL_LANDS_11", true);
            pSample_SS_SYMBOL_LANDS_12 = GetPhantomSample("SS_SYMBOL_LANDS_12", true);
            pSample_SS_SYMBOL_LANDS_13 = GetPhantomSample("SS_SYMBOL_LANDS_13", true);
            pSample_SS_SYMBOL_LANDS_14 = GetPhantomSample("SS_SYMBOL_LANDS_14", true);
            pSample_SS_SYMBOL_LANDS_15 = GetPhantomSample("SS_SYMBOL_LANDS_15", true);
            pSample_SS_SYMBOL_LANDS_16 = GetPhantomSample("SS_SYMBOL_LANDS_16", true);
            pSample_SS_SYMBOL_LANDS_17 = GetPhantomSample("SS_SYMBOL_LANDS_17", true);
            pSample_SS_SYMBOL_LANDS_18 = GetPhantomSample("SS_SYMBOL_LANDS_18", true);
            pSample_SS_SYMBOL_LANDS_2 = GetPhantomSample("SS_SYMBOL_LANDS_2", true);
            pSample_SS_SYMBOL_LANDS_3 = GetPhantomSample("SS_SYMBOL_LANDS_3", true);
            pSample_SS_SYMBOL_LANDS_4 = GetPhantomSample("SS_SYMBOL_LANDS_4", true);
            pSample_SS_SYMBOL_LANDS_5 = GetPhantomSample("SS_SYMBOL_LANDS_5", true);
            pSample_SS_SYMBOL_LANDS_6 = GetPhantomSample("SS_SYMBOL_LANDS_6", true);
            pSample_SS_SYMBOL_LANDS_7 = GetPhantomSample("SS_SYMBOL_LANDS_7", true);
            pSample_SS_SYMBOL_LANDS_8 = GetPhantomSample("SS_SYMBOL_LANDS_8", true);
            pSample_SS_SYMBOL_LANDS_9 = GetPhantomSample("SS_SYMBOL_LANDS_9", true);
            pSample_SSP_BAR_4 = GetPhantomSample("SSP_BAR_4", true);
            pSample_SSP_BAR_RUBY = GetPhantomSample("SSP_BAR_RUBY", true);
            pSample_SSP_CROWD_RESPONSE_1 = GetPhantomSample("SSP_CROWD_RESPONSE_1", true);
            pSample_SSP_CROWD_RESPONSE_2 = GetPhantomSample("SSP_CROWD_RESPONSE_2", true);
            pSample_SSP_CROWD_RESPONSE_3 = GetPhantomSample("SSP_CROWD_RESPONSE_3", true);
            pSample_SSP_GEM_BOUNCE_1 = GetPhantomSample("SSP_GEM_BOUNCE_1", true);
            pSample_SSP_GEM_BOUNCE_2 = GetPhantomSample("SSP_GEM_BOUNCE_2", true);
            pSample_SSP_GEM_BOUNCE_3 = GetPhantomSample("SSP_GEM_BOUNCE_3", true);
            pSample_SSP_GEM_BOUNCE_4 = GetPhantomSample("SSP_GEM_BOUNCE_4", true);
            pSample_SSP_GEM_BOUNCE_5 = GetPhantomSample("SSP_GEM_BOUNCE_5", true);
            pSample_SSP_GEM_CASCADE = GetPhantomSample("SSP_GEM_CASCADE", true);
            pSample_SSP_GIFT_BOX_OVERLAY = GetPhantomSample("SSP_GIFT_BOX_OVERLAY", true);
            pSample_SSP_GIFT_BOX_PICK = GetPhantomSample("SSP_GIFT_BOX_PICK", true);
            pSample_SSP_GIFT_BOX_PICKING_LOOP = GetPhantomSample("SSP_GIFT_BOX_PICKING_LOOP", true);
            pSample_SSP_GIFT_BOX_TRIGGERED = GetPhantomSample("SSP_GIFT_BOX_TRIGGERED", true);
            pSample_SSP_GROOVE = GetPhantomSample("SSP_GROOVE", true);
            pSample_SSP_MOVE_DOWN = GetPhantomSample("SSP_MOVE_DOWN", true);
            pSample_SSP_PICK_CREDITS = GetPhantomSample("SSP_PICK_CREDITS", true);
            pSample_SSP_PICK_PROGRESSIVE = GetPhantomSample("SSP_PICK_PROGRESSIVE", true);
            pSample_SSP_PICKING_LOOP = GetPhantomSample("SSP_PICKING_LOOP", true);
            pSample_SSP_RespinGlow = GetPhantomSample("SSP_RespinGlow", true);
            pSample_SSP_RESPINS_LOOP_AFTER_GIFT_BOX = GetPhantomSample("SSP_RESPINS_LOOP_AFTER_GIFT_BOX", true);
            pSample_SunExplosion = GetPhantomSample("SunExplosion", true);

            // BONUS_TRIG_1 to _6 go into slots 0 to 5 in order.
            pSamples_BonusLands[0] = pSample_BONUS_TRIG_1;
            pSamples_BonusLands[1] = pSample_BONUS_TRIG_2;
            pSamples_BonusLands[2] = pSample_BONUS_TRIG_3;
            pSamples_BonusLands[3] = pSample_BONUS_TRIG_4;
            pSamples_BonusLands[4] = pSample_BONUS_TRIG_5;
            pSamples_BonusLands[5] = pSample_BONUS_TRIG_6;
            // Slots 6 to 14 reuse BONUS_TRIG_6, so an index past the sixth trigger still finds a
            // sound.
            pSamples_BonusLands[6] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[7] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[8] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[9] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[10] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[11] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[12] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[13] = pSample_BONUS_TRIG_6;
            pSamples_BonusLands[14] = pSample_BONUS_TRIG_6;

            // Slot i receives SS_SYMBOL_LANDS_(i + 1), so slot 0 is _1 and slot 17 is _18.
            pSamples_SymbolLands[0] = pSample_SS_SYMBOL_LANDS_1;
            pSamples_SymbolLands[1] = pSample_SS_SYMBOL_LANDS_2;
            pSamples_SymbolLands[2] = pSample_SS_SYMBOL_LANDS_3;
            pSamples_SymbolLands[3] = pSample_SS_SYMBOL_LANDS_4;
            pSamples_SymbolLands[4] = pSample_SS_SYMBOL_LANDS_5;
            pSamples_SymbolLands[5] = pSample_SS_SYMBOL_LANDS_6;
            pSamples_SymbolLands[6] = pSample_SS_SYMBOL_LANDS_7;
            pSamples_SymbolLands[7] = pSample_SS_SYMBOL_LANDS_8;
            pSamples_SymbolLands[8] = pSample_SS_SYMBOL_LANDS_9;
            pSamples_SymbolLands[9] = pSample_SS_SYMBOL_LANDS_10;
            pSamples_SymbolLands[10] = pSample_SS_SYMBOL_LANDS_11;
            pSamples_SymbolLands[11] = pSample_SS_SYMBOL_LANDS_12;
            pSamples_SymbolLands[12] = pSample_SS_SYMBOL_LANDS_13;
            pSamples_SymbolLands[13] = pSample_SS_SYMBOL_LANDS_14;
            pSamples_SymbolLands[14] = pSample_SS_SYMBOL_LANDS_15;
            pSamples_SymbolLands[15] = pSample_SS_SYMBOL_LANDS_16;
            pSamples_SymbolLands[16] = pSample_SS_SYMBOL_LANDS_17;
            pSamples_SymbolLands[17] = pSample_SS_SYMBOL_LANDS_18;

            // Filled in the same slot pattern as pSamples_Stingers below, so slot i of both arrays
            // comes from the same Bangup number.
            pSamples_BangUps[0] = pSample_Bangup1;
            pSamples_BangUps[1] = pSample_Bangup1;
            pSamples_BangUps[2] = pSample_Bangup2;
            pSamples_BangUps[3] = pSample_Bangup3;
            pSamples_BangUps[4] = pSample_Bangup4;

            pSamples_Stingers[0] = pSample_Bangup1_stinger;
            pSamples_Stingers[1] = pSample_Bangup1_stinger;
            pSamples_Stingers[2] = pSample_Bangup2_stinger;
            pSamples_Stingers[3] = pSample_Bangup3_stinger;
            pSamples_Stingers[4] = pSample_Bangup4_stinger;

            // The three NEW_REELSPIN samples in order, slots 0 to 2.
            pSamples_StoryboardMusic[0] = pSample_NEW_REELSPIN_1;
            pSamples_StoryboardMusic[1] = pSample_NEW_REELSPIN_2;
            pSamples_StoryboardMusic[2] = pSample_NEW_REELSPIN_3;

            // Particle systems looked up by name; the gem array below copies these references.
            pParticle_BigWin = GetParticleSystem("BigWin");
            pParticle_Ruby = GetParticleSystem("Ruby");
            pParticle_Emerald = GetParticleSystem("Emerald");
            pParticle_Sapphire = GetParticleSystem("Sapphire");
            pParticle_Diamond = GetParticleSystem("Diamond");

            // Gem order matching pTextures_GemBG and the gem animation arrays, so one gem index
            // picks the matching particle system.
            pParticles_Gems[0] = pParticle_Ruby;
            pParticles_Gems[1] = pParticle_Emerald;
            pParticles_Gems[2] = pParticle_Sapphire;
            pParticles_Gems[3] = pParticle_Diamond;

            // Screen Coords
            coordLoader_SSP = GetCoordLoader("HydraSpinStreakProgressiveUnity_ScreenCoords");
        }

        #endregion
    }
}
