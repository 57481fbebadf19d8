/*
 * Loads the art, sound, font and coordinate assets for a slot feature and runs its three bonuses:
 * a horizontal spinning bar, a wild-placement step and a wheel with five progressive tiers.
 * InitializeAssets builds every sprite, sample and bonus record from the bundle. pSet_Base, the
 * symbol indices and CheckPayoutStatus are only read here, and pSpinningBar and pWheel come from
 * SetUpSpinningBarBonus and SetupWheelFeature, so all of these must be in place before a spin.
 * AddSpinningBarBonusToQueue stores the bar's final stop and the wild positions, then queues the
 * bar bonus followed by the wheel on an even stop or wild placement on an odd one. InitBonus and
 * UpdateBonus run the queued bonus by id 0, 1 or 2 and call CheckPayoutStatus when it ends. The
 * class is also the bar's IPositionMapper, lending out a pool of alternating strip sprites, and
 * keeps the rotating progressive info text in step with the bet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD
{
    /// <summary>
    /// Serves both as the asset container for the feature and as the position mapper that feeds
    /// strip sprites to the horizontal bar.
    /// </summary>
    public class WinningFortunesAssetMap : AssetMap, IPositionMapper
    {
        /// <summary>
        /// Prize multipliers per progressive tier, set by SetProgressivePrizes and multiplied by
        /// the total bet to produce displayed amounts; it needs at least five entries because the
        /// meter text loop reads indices 0 to 4.
        /// </summary>
        private int[] pArray_ProgressivePrizes;
        /// <summary>
        /// Index, from 0 to 4, of the info panel currently faded in; it wraps back to 0 after the
        /// last panel.
        /// </summary>
        private int iCurrentProgressiveIndex;
        /// <summary>
        /// Counts calls to SwitchInfoTextDisplaying since the last panel change; the panel rotates
        /// once this exceeds 2.
        /// </summary>
        private int iNumberOfSpins;
        /// <summary>
        /// Symbol indices that CleanupList drops from the wild positions; empty by default, so
        /// every position is kept until it is assigned.
        /// </summary>
        public int[] iUnwildableIDs = new int[0];
        /// <summary>
        /// Eight wheel-order prize values in which tier prizes alternate with the last entry of the
        /// prize array, matching the eight wedge rects and pick sprites.
        /// </summary>
        public int[] pArray_ProgressivePrizesInOrderForWheel;
        public int iIndexOfProgSymbol;
        public int iIndexOfSpecialWildSymbol;
        public int iIndexOfSpecialBonusSymbol;
        /// <summary>
        /// Stop the spinning bar lands on, whose parity picks the follow-up bonus: even means the
        /// wheel and a paid wheel prize, odd means wild placement.
        /// </summary>
        public int iFinalStopForHorizontalWheel;

        public PhantomSprite[] pSprites_Progressives = new PhantomSprite[5];
        public PhantomSprite[] pSprites_ProgressiveInfoText = new PhantomSprite[5];
        public PhantomSprite[] pSprites_InfoTextFont = new PhantomSprite[5];
        public PhantomSprite[] pSprites_ProgressiveParticles = new PhantomSprite[5];
        public PhantomSprite[] pSprites_ProgressiveMeterText = new PhantomSprite[5];
        /// <summary>
        /// These eight-slot arrays follow the wheel's wedge order, with a tier graphic in even
        /// slots and the shared fifth graphic in odd slots.
        /// </summary>
        public PhantomSprite[] pSprites_PickProgressiveForWheel = new PhantomSprite[8];
        public PhantomSprite[] pSprites_ProgressiveMeterHighlight = new PhantomSprite[8];
        public PhantomSprite[] pSprites_WheelHighlights = new PhantomSprite[8];
        public PhantomSprite[] pSprites_GoldWedgeHighlights = new PhantomSprite[2];
        /// <summary>
        /// The three bonus records, created with ids 0, 1 and 2, which are the values InitBonus and
        /// UpdateBonus branch on.
        /// </summary>
        public BonusInformation pBonus_SpinningBar;
        public BonusInformation pBonus_WildPlacement;
        public BonusInformation pBonus_WheelFeature;

        /// <summary>
        /// Reel and row positions that receive wilds this spin, already filtered by CleanupList;
        /// both StartPlacingWildsOnReelSet and SetWildsOnReels index this list in the same order.
        /// </summary>
        public List<SlotSymbolPosition> list_Positions;
        public HydraBladeAssetMapHD pAssetMap_HydraBlade;
        public HydraBaseAssetMap pAssetMap_Hydrabase;

        public HydraReelSet pSet_Base;
        public HydraReelSet pSet_Free;

        //Bonus
        private bool bHasSetWild = false;
        /// <summary>
        /// Set when the bar bonus is queued and cleared on the next spin reset, which is the only
        /// point that plays the bar's outro.
        /// </summary>
        private bool bHasActivatedHorizontalBarThisSpin = false;
        /// <summary>
        /// When set, animations are skipped or shortened: the progressive symbol animation returns
        /// at once, and wild sprites are built without queued animation or sound.
        /// </summary>
        private bool bInstaSpinsEnabled;
        /// <summary>
        /// One overlay sprite for each entry of list_Positions, at the same index, which
        /// SetWildsOnReels relies on when it hides them.
        /// </summary>
        private List<PhantomSprite> list_WildsToPlaceOnReel;
        /// <summary>
        /// Drawable area of the horizontal bar, cached at load; DrawableRect returns a new copy of
        /// it so callers cannot alter this field through the returned rect.
        /// </summary>
        private PhantomRect pRect_HorizontalRect;

        /// <summary>
        /// Middle of the seven visible strip entries (indices 0 to 6), which is the entry under the
        /// indicator that gets its own clipped draw and the wild animation.
        /// </summary>
        private int iMiddleOfIndicator = 3;


        public WinningFortunesSpinningBarBonus pSpinningBar;
        public WinningFortunesWheelFeature pWheel;
        /// <summary>
        /// Invoked by UpdateBonus when any bonus finishes, so it must be assigned before a bonus
        /// runs, or the invocation throws NullReferenceException.
        /// </summary>
        public Action CheckPayoutStatus;
        /// <summary>
        /// Never drawn; it serves only as a queue of timed actions so that UpdateBonus can wait on
        /// the wild-placement timeline.
        /// </summary>
        private PhantomSprite pSprite_Timer;
        /// <summary>
        /// Prize multiplier for the wheel, paid only when the bar stops on an even position.
        /// </summary>
        private int iWheelPrize;
        /// <summary>
        /// Bonus-specific wild overlay compositions keyed by symbol index, used in place of the
        /// generic scale-up when a wild lands on a bonus symbol.
        /// </summary>
        private Dictionary<int, AnimatingAEComposition> pDict_WildPlacementAeComps;

        /// <summary>
        /// Strip sprites handed out by GetMappedValue; position in the list is the strip index, and
        /// RenderTransformablePool draws them in that order.
        /// </summary>
        public List<PhantomSprite> list_TransformablePool;
        /*AssetMap References*/
        public PhantomSprite pSprite_BaseWheelReelPlate;
        public PhantomSprite pSprite_SpinnableBarReelPlate;
        public PhantomSprite pSprite_SpinningBarIndicatorHighlight;
        public PhantomSprite pSprite_SpinningBarIndicatorIntro;
        public PhantomSprite pSprite_MainWheelIndicator;
        public PhantomSprite pSprite_MainWheelRotation;
        public PhantomSprite pSprite_MainWheelTouchToSpin;
        public PhantomSprite pSprite_TransitionToWheel;
        public PhantomSprite pSprite_HorizontalReelOverlay;
        public PhantomSprite pSprite_GoodLuck;
        public PhantomSprite pSprite_PressWedgeToPlace;

        public PhantomSprite pSprite_ProgressiveSymbolAnimation;
        public PhantomSprite pSprite_ProgressiveSymbolParticle;

        public AnimatingAEComposition pAeComp_SymbolProgressiveBonus;
        public AnimatingAEComposition pAeComp_WildScaleUp;
        public AnimatingAEComposition pAeComp_WildSymbol;

        public PhantomParticleSystem pParticleSystem_BigWinBeams_03;
        public PhantomParticleSystem pParticleSystem_BladeCoinspray;
        public PhantomParticleSystem pParticleSystem_BladeHoG;
        public PhantomParticleSystem pParticleSystem_BladeJewels;
        public PhantomParticleSystem pParticleSystem_BladeVerticalCoinspray;
        public PhantomParticleSystem pParticleSystem_BladeWinMeter;
        public PhantomParticleSystem pParticleSystem_LitSpark;

        public PhantomFont pFont_InfoFont;
        public PhantomFont pFont_ProgressiveFont;

        public AnimatingTileMap pAnimTileMap_WildSymbol;

        public PhantomSample pSample_Bonus_Key_Harp;
        public PhantomSample pSample_BLHiCredit;
        public PhantomSample pSample_ChineseGong;
        public PhantomSample pSample_CoinFillsEmptyWedge2HighShelf;
        public PhantomSample pSample_FuseFX;
        public PhantomSample pSample_HighMultiplier;
        public PhantomSample pSample_HorizontalWheelSpinMusicalFXRev;
        public PhantomSample pSample_IconMovesToWedge;
        public PhantomSample pSample_IconPopsUp2;
        public PhantomSample pSample_LowMultiplier;
        public PhantomSample pSample_MegaIconAwarded;
        public PhantomSample pSample_MultiplierOverlay;
        public PhantomSample pSample_PickingAmbientMusicLoop;
        public PhantomSample pSample_ProgressiveAwardedOnHorizWheel;
        public PhantomSample pSample_ProgressiveAwardOverlay;
        public PhantomSample pSample_ProgressiveFromWildFX;
        public PhantomSample pSample_ProgressiveTriggerFireWorks;
        public PhantomSample pSample_ProgressiveWheelWhoosh;
        public PhantomSample pSample_ReelThreeFlowerHit;
        public PhantomSample pSample_TransitionSparkle;
        public PhantomSample pSample_WedgeMegaProgressiveFlashChime2HighShelf;
        public PhantomSample pSample_WedgePickBell;
        public PhantomSample pSample_WedgeProgressiveFlashChime2HighShelf;
        public PhantomSample pSample_WheelLandsOnAwardHighShelf;
        public PhantomSample pSample_WildFlies;
        public PhantomSample pSample_WildLandsOnReel;

        public CoordLoader pCoordLoader_WinningFortunes;
        public MathLoader pMathLoader_WinningFortunes;

        /// <summary>
        /// Stores only the two collaborators and the insta-spin mode; assets are created later in
        /// InitializeAssets.
        /// </summary>
        public WinningFortunesAssetMap(PhantomAssetBundle pLoadedBundle, HydraBladeAssetMapHD hydraBladeAssetMap, bool bInstaSpinning, int viewWidth, int viewHeight) : base(pLoadedBundle, viewWidth, viewHeight, true)
        {
            pAssetMap_HydraBlade = hydraBladeAssetMap;
            bInstaSpinsEnabled = bInstaSpinning;
        }

        /// <summary>
        /// Write-only property; it must be set before CreateAndSetupCelebrations, which reads a
        /// texture from this map.
        /// </summary>
        public HydraBaseAssetMap HydraBaseAssetMap
        {
            set
            {
                pAssetMap_Hydrabase = value;
            }
        }

        /// <summary>
        /// The order of these steps matters. The coord loader must exist before SetupAeComps sets a
        /// clip rect from it. Particles must load before SetupPhantomSprites clones LitSpark. Fonts
        /// must load before SetupPhantomSpriteArrays creates font sprites.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            pCoordLoader_WinningFortunes = GetCoordLoader("WinningFortuneBaseCoords");

            SetupAeComps();

            SetupParticles();

            string[] arrayOfTileMapNameIDs = { "BC_SymbolWild" };

            pAnimTileMap_WildSymbol = new AnimatingTileMap(GetPhantomTileMap(arrayOfTileMapNameIDs), null);

            pFont_InfoFont = GetPhantomFont("Font1", "InfoFont_");
            pFont_ProgressiveFont = GetPhantomFont("Font1", "ProgressiveFont_");

            SetupPhantomSprites();

            SetupPhantomSpriteArrays();

            SetupPhantomSamples();

            // Each bonus record gets a distinct id (0 bar, 1 wild placement, 2 wheel); only the
            // wheel record asks for payline info, because it carries a winning line built by
            // AddWinningLineToReelSet.
            pBonus_SpinningBar = new BonusInformation();

            BonusInformationFactory.CreateGenericInfo(pBonus_SpinningBar, 0, 0f, 0f);

            pBonus_WheelFeature = new BonusInformation();

            BonusInformationFactory.CreateGenericInfo(pBonus_WheelFeature, 2, 0f, 0f);

            pBonus_WheelFeature.bNeedsToShowPaylineInfo = true;

            pBonus_WildPlacement = new BonusInformation();

            BonusInformationFactory.CreateGenericInfo(pBonus_WildPlacement, 1, 0f, 0f);

            list_TransformablePool = new List<PhantomSprite>();
            list_Positions = new List<SlotSymbolPosition>();
            list_WildsToPlaceOnReel = new List<PhantomSprite>();
            pDict_WildPlacementAeComps = new Dictionary<int, AnimatingAEComposition>();

            // Cached once here; DrawableRect rebuilds a copy from it on every read.
            pRect_HorizontalRect = pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_DRAWABLE_RECT);
        }

        private void SetupPhantomSprites()
        {
            // Created empty and never drawn; it only carries queued actions for the wild-placement
            // wait.
            pSprite_Timer = new PhantomSprite();
            pSprite_MainWheelRotation = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("MainWheelRotationAECompData"), pCoordLoader_WinningFortunes.GetRect(23).Center(), 0f);
            pSprite_BaseWheelReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("BaseWheelReelPlateAECompData"), GetReelPlateRect().Center(), 0f);
            // Uses a Clone() of the same composition as the base reel plate instead of the shared
            // instance used on the previous line.
            pSprite_SpinnableBarReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("BaseWheelReelPlateAECompData").Clone(), GetReelPlateRect().Center(), 0f);
            pSprite_SpinningBarIndicatorHighlight = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("IndicatorHighlightAECompData"), GetReelPlateRect().Center(), 0f);
            pSprite_SpinningBarIndicatorIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("IndicatorIntroAECompData"), GetReelPlateRect().Center(), 0f);
            pSprite_MainWheelIndicator = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("MainWheelIndicatorAECompData"), GetReelPlateRect().Center(), 0f);
            pSprite_MainWheelTouchToSpin = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("MainWheelTouchToSpinWheelAECompData"), GetReelPlateRect().Center(), 0f);
            pSprite_TransitionToWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("TransitionAECompData"), GetReelPlateRect().Center(), 1f);
            pSprite_HorizontalReelOverlay = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("HorizontalWheelOverlay"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_DRAWABLE_RECT).Center(), 1f);
            pSprite_GoodLuck = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Good_Luck"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_MAIN_WHEEL_INDICATOR_RECT).Center(), 0f);
            pSprite_PressWedgeToPlace = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("TouchAWedge"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_CANDELABRA_GOLD_SLANT_RECT).Center(), 0f);

            pSprite_ProgressiveSymbolParticle = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("SymbolProgressiveBonus"), new PhantomPoint(), 1f);
            // Must run after SetupAeComps and SetupParticles, because it clones the progressive
            // bonus composition and the LitSpark particle system.
            SetupAndCreateProgressiveSpriteWithAttachLayers();
        }

        /// <summary>
        /// Builds the progressive symbol overlay from a clone of the composition, filling layers 15
        /// to 18 (four layers) with their own LitSpark particle sprites, so the stored
        /// pAeComp_SymbolProgressiveBonus keeps its layers.
        /// </summary>
        private void SetupAndCreateProgressiveSpriteWithAttachLayers()
        {
            AnimatingAEComposition pAnimatingAEClone = pAeComp_SymbolProgressiveBonus.Clone();

            for (int i = 15; i < 19; i++)
            {
                pAnimatingAEClone.ReplaceLayerWithPhantomSprite(i, PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_LitSpark.Clone(), new PhantomPoint(), 1), false);
            }
            pSprite_ProgressiveSymbolAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAnimatingAEClone, new PhantomPoint(), 1f);
            // Starts hidden; PlayProgressiveSymbolAnimation fades it in at the progressive
            // symbol's position.
            pSprite_ProgressiveSymbolAnimation.SetFadeLevel(0f);
        }
        private void SetupAeComps()
        {
            pAeComp_SymbolProgressiveBonus = GetAeComposition("SymbolProgressiveBonusAECompData");
            pAeComp_WildScaleUp = GetAeComposition("SymbolHorizontalWildScaleUpAECompData");
            // Clips the wild scale-up composition to the horizontal wild source rect, relative to
            // the composition's position.
            pAeComp_WildScaleUp.CreateRelativeClipRect(pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_HORIZONTAL_WILD_SOURCE_RECT));
            pAeComp_WildScaleUp.SetRelativeClipRect(true);
            pAeComp_WildSymbol = GetAeComposition("SymbolHorizontalWildAECompData");
        }

        private void SetupParticles()
        {
            pParticleSystem_BigWinBeams_03 = GetParticleSystem("BigWinBeams_03");
            pParticleSystem_BladeCoinspray = GetParticleSystem("BladeCoinspray");
            pParticleSystem_BladeHoG = GetParticleSystem("BladeHoG");
            pParticleSystem_BladeJewels = GetParticleSystem("BladeJewels");
            pParticleSystem_BladeVerticalCoinspray = GetParticleSystem("BladeVerticalCoinspray");
            pParticleSystem_BladeWinMeter = GetParticleSystem("BladeWinMeter");
            pParticleSystem_LitSpark = GetParticleSystem("LitSpark");
        }

        private void SetupPhantomSpriteArrays()
        {
            // Layer number inside each progressive meter composition that is replaced by that
            // tier's meter text sprite in the loop below.
            int iProgMeters = 5;

            // Slots 0, 2, 4 and 6 get the tier highlights 1 to 4 and the odd slots all get
            // highlight 5, matching the alternating order of
            // pArray_ProgressivePrizesInOrderForWheel.
            pSprites_ProgressiveMeterHighlight[0] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight1"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_1).Center(), 0f);
            pSprites_ProgressiveMeterHighlight[1] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_5).Center(), 0f);

            pSprites_ProgressiveMeterHighlight[2] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight2"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_2).Center(), 0f);
            pSprites_ProgressiveMeterHighlight[3] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_5).Center(), 0f);

            pSprites_ProgressiveMeterHighlight[4] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight3"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_3).Center(), 0f);
            pSprites_ProgressiveMeterHighlight[5] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_5).Center(), 0f);

            pSprites_ProgressiveMeterHighlight[6] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight4"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_4).Center(), 0f);
            pSprites_ProgressiveMeterHighlight[7] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("ProgressiveMeterHighlight5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_5).Center(), 0f);

            // Every highlight is drawn additively.
            for (int i = 0; i < pSprites_ProgressiveMeterHighlight.Length; i++)
            {
                pSprites_ProgressiveMeterHighlight[i].SetAdditive(true);
            }

            // Same alternation as the highlights: tier wedges 1 to 4 in even slots and wedge 5 in
            // odd slots, all centred on one gold wedge rect.
            pSprites_PickProgressiveForWheel[0] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg1"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);
            pSprites_PickProgressiveForWheel[1] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);

            pSprites_PickProgressiveForWheel[2] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg2"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);
            pSprites_PickProgressiveForWheel[3] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);

            pSprites_PickProgressiveForWheel[4] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg3"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);
            pSprites_PickProgressiveForWheel[5] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);

            pSprites_PickProgressiveForWheel[6] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg4"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);
            pSprites_PickProgressiveForWheel[7] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WheelProg5"), pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_GOLD_WEDGE_COLOR).Center(), 0f);

            // Both arrays have five entries, so one loop fills them. Only info font 0 starts
            // visible, matching iCurrentProgressiveIndex starting at 0.
            for (int i = 0; i < pSprites_ProgressiveMeterText.Length; i++)
            {
                pSprites_ProgressiveMeterText[i] = PhantomSpriteFactory.CreateFontSprite(pFont_ProgressiveFont, GetReelPlateRect().Center(), 0f, string.Empty, pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_PROGRESSIVE_METER_HIGHLIGHT_1).w);
                pSprites_InfoTextFont[i] = PhantomSpriteFactory.CreateFontSprite(pFont_InfoFont, pCoordLoader_WinningFortunes.GetRect(16).Center(), i == 0 ? 1 : 0, string.Empty, pCoordLoader_WinningFortunes.GetRect(16).w);
            }

            pSprites_Progressives[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ProgressiveMeter_Mega_AECompData"), GetReelPlateRect().Center(), 0f);
            pSprites_Progressives[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ProgressiveMeter_Grand_AECompData"), GetReelPlateRect().Center(), 0f);
            pSprites_Progressives[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ProgressiveMeter_Major_AECompData"), GetReelPlateRect().Center(), 0f);
            pSprites_Progressives[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ProgressiveMeter_Minor_AECompData"), GetReelPlateRect().Center(), 0f);
            pSprites_Progressives[4] = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("ProgressiveMeter_Mini_AECompData"), GetReelPlateRect().Center(), 0f);

            // Places each tier's meter text inside its meter composition at layer iProgMeters, so
            // setting the text later updates the meter drawn by that composition.
            for (int i = 0; i < pSprites_Progressives.Length; i++)
            {
                pSprites_Progressives[i].GetAEComp().ReplaceLayerWithPhantomSprite(iProgMeters, pSprites_ProgressiveMeterText[i], false);
            }

            // Only the first panel starts visible; SwitchInfoTextDisplaying fades the others in by
            // turn.
            pSprites_ProgressiveInfoText[0] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("InfoMeterMega"), pCoordLoader_WinningFortunes.GetRect(15).Center(), 1f);
            pSprites_ProgressiveInfoText[1] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("InfoMeterGrand"), pCoordLoader_WinningFortunes.GetRect(15).Center(), 0f);
            pSprites_ProgressiveInfoText[2] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("InfoMeterMajor"), pCoordLoader_WinningFortunes.GetRect(15).Center(), 0f);
            pSprites_ProgressiveInfoText[3] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("InfoMeterMinor"), pCoordLoader_WinningFortunes.GetRect(15).Center(), 0f);
            pSprites_ProgressiveInfoText[4] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("InfoMeterMini"), pCoordLoader_WinningFortunes.GetRect(15).Center(), 0f);

            pSprites_ProgressiveParticles[0] = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("ProgressiveMegaParticle"), GetReelPlateRect().Center(), 1);
            pSprites_ProgressiveParticles[1] = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("ProgressiveGrandParticle"), GetReelPlateRect().Center(), 1);
            pSprites_ProgressiveParticles[2] = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("ProgressiveMajorParticle"), GetReelPlateRect().Center(), 1);
            pSprites_ProgressiveParticles[3] = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("ProgressiveMinorParticle"), GetReelPlateRect().Center(), 1);
            pSprites_ProgressiveParticles[4] = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("ProgressiveMiniParticle"), GetReelPlateRect().Center(), 1);

            // Eight wedge highlights, created at the origin and hidden; they are positioned and
            // shown elsewhere.
            for (int i = 0; i < pSprites_WheelHighlights.Length; i++)
            {
                pSprites_WheelHighlights[i] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WedgeHighlight1"), new PhantomPoint(), 1f);
                pSprites_WheelHighlights[i].SetFadeLevel(0f);
            }

            pSprites_GoldWedgeHighlights[0] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WedgeHighlight2"), GetReelPlateRect().Center(), 0f);
            pSprites_GoldWedgeHighlights[1] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("WedgeHighlight3"), GetReelPlateRect().Center(), 0f);
        }
        private void SetupPhantomSamples()
        {
            pSample_Bonus_Key_Harp = GetPhantomSample("Bonus_Key_BG_Harp");
            pSample_BLHiCredit = GetPhantomSample("BLHiCredit");
            pSample_ChineseGong = GetPhantomSample("ChineseGong");
            pSample_CoinFillsEmptyWedge2HighShelf = GetPhantomSample("CoinFillsEmptyWedge2HighShelf");
            pSample_FuseFX = GetPhantomSample("FuseFX");
            pSample_HighMultiplier = GetPhantomSample("HighMultiplier");
            pSample_HorizontalWheelSpinMusicalFXRev = GetPhantomSample("HorizontalWheelSpinMusicalFXRev");
            pSample_IconMovesToWedge = GetPhantomSample("IconMovesToWedge");
            pSample_IconPopsUp2 = GetPhantomSample("IconsPopUp2");
            pSample_LowMultiplier = GetPhantomSample("LowMultiplier");
            pSample_MegaIconAwarded = GetPhantomSample("MegaIconAwarded");
            pSample_MultiplierOverlay = GetPhantomSample("MultiplierOverlay");
            pSample_PickingAmbientMusicLoop = GetPhantomSample("PickingAmbientMusicLoop");
            pSample_ProgressiveAwardedOnHorizWheel = GetPhantomSample("ProgressiveAwardedOnHorizWheel");
            pSample_ProgressiveAwardOverlay = GetPhantomSample("ProgressiveAwardOverlay");
            pSample_ProgressiveFromWildFX = GetPhantomSample("ProgressiveFromWildFX");
            pSample_ProgressiveTriggerFireWorks = GetPhantomSample("ProgressiveTriggerFireworks");
            pSample_ProgressiveWheelWhoosh = GetPhantomSample("ProgressiveWheelWhoosh");
            pSample_ReelThreeFlowerHit = GetPhantomSample("Reel3FlowerHit");
            pSample_TransitionSparkle = GetPhantomSample("TransitionSparkle");
            pSample_WedgeMegaProgressiveFlashChime2HighShelf = GetPhantomSample("WedgeMegaProgressiveFlashChime2HighShelf");
            pSample_WedgePickBell = GetPhantomSample("WedgePickBell");
            pSample_WedgeProgressiveFlashChime2HighShelf = GetPhantomSample("WedgeProgressiveFlashChime2HighShelf");
            pSample_WheelLandsOnAwardHighShelf = GetPhantomSample("WheelLandsOnAwardHighShelf");
            pSample_WildFlies = GetPhantomSample("WildFlies");
            pSample_WildLandsOnReel = GetPhantomSample("WildLandsOnReel");
        }

        private float GetReelScale()
        {
            return 1f;
        }

        #region IPositionMapper Methods
        /// <summary>
        /// Source rect of the horizontal strip reel in the coordinate file, reported to the bar
        /// through IPositionMapper.
        /// </summary>
        public PhantomRect TransformableRect
        {
            get
            {
                return pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_HORIZONTAL_REEL_ID_RECT);
            }
        }

        /// <summary>
        /// Returns a fresh rect each time, so a caller that changes it leaves pRect_HorizontalRect
        /// as it is.
        /// </summary>
        public PhantomRect DrawableRect
        {
            get
            {
                return new PhantomRect(pRect_HorizontalRect.x, pRect_HorizontalRect.y, pRect_HorizontalRect.w, pRect_HorizontalRect.h);
            }
        }

        /// <summary>
        /// Lends a strip sprite for a strip index. Until the pool holds 8 sprites, each call adds a
        /// new one chosen by the parity of iIndex: even gives the plain horizontal symbol texture,
        /// odd gives a clone of the wild composition. Once the pool holds more than 7, the call
        /// returns the pooled sprite at iIndex, which must then be below the pool count. For
        /// example, indices 0 to 7 build D, wild, D, wild and so on, and a ninth request for index
        /// 3 returns the fourth sprite.
        /// </summary>
        public ITransformable GetMappedValue(int iIdentrifier, int iIndex)
        {
            PhantomSprite pSprite;
            int NUMBER_OF_WEDGES = 7;

            // Parity of the strip index; even and odd wedges alternate between the plain symbol
            // and the wild.
            int iReal = iIndex % 2;

            if (list_TransformablePool.Count > NUMBER_OF_WEDGES)
            {
                return list_TransformablePool[iIndex];
            }

            if (iReal == 0)
            {
                pSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymbolHorizontalD"), new PhantomPoint(), 1f);
                list_TransformablePool.Add(pSprite);
            }
            else
            {
                pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("SymbolHorizontalWildAECompData").Clone(), new PhantomPoint(), 1f);
                list_TransformablePool.Add(pSprite);
            }

            return pSprite;
        }

        /// <summary>
        /// Removes every pooled entry equal to the given transform.
        /// </summary>
        public void Release(ITransformable transform)
        {
            for (int i = 0; i < list_TransformablePool.Count; i++)
            {
                if (list_TransformablePool[i].Equals(transform))
                {
                    list_TransformablePool.RemoveAt(i);
                }
            }
        }
        #endregion




        /// <summary>
        /// Draws each pooled sprite clipped to the bar's drawable area, then updates and draws the
        /// middle entry once more under the indicator clip rect. The pool must hold at least
        /// iMiddleOfIndicator + 1 (4) sprites, or the second draw throws.
        /// </summary>
        public void RenderTransformablePool()
        {
            PhantomRect pClipRect = pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_HORIZONTAL_INDICATOR_CLIP_RECT);

            for (int i = 0; i < list_TransformablePool.Count; i++)
            {
                // The clip is set and cleared around each sprite on its own.
                DrawUtils.SetClipRect(DrawableRect);
                list_TransformablePool[i].Update();
                list_TransformablePool[i].Draw();
                DrawUtils.UnSetClipRect();
            }

            // Second pass for the entry under the indicator; this sprite is updated and drawn
            // twice each frame.
            DrawUtils.SetClipRect(pClipRect);
            list_TransformablePool[iMiddleOfIndicator].Update();
            list_TransformablePool[iMiddleOfIndicator].Draw();
            DrawUtils.UnSetClipRect();
        }

        /// <summary>
        /// Starts the animation of the strip sprite under the indicator; in the pool's parity order
        /// index 3 is one of the odd wild sprites.
        /// </summary>
        public void PlayWildAnimation()
        {
            list_TransformablePool[iMiddleOfIndicator].StartAnimation();
        }

        /// <summary>
        /// Five strip entries are fully visible and seven are drawn in all, which makes index 3 the
        /// middle one.
        /// </summary>
        public int NumberOfVisible
        {
            get { return 5; }
        }
        public int TotalNumberOfVisible
        {
            get { return 7; }
        }
        /// <summary>
        /// Reels 0 to 4 each map to their own clip rect in the base or free-spin layout; any other
        /// reel id gets a 1 by 1 rect at the origin.
        /// </summary>
        public PhantomRect GetClipRectforReel(int iReelID, bool bIsBaseSet = true)
        {
            switch (iReelID)
            {
                case 0:
                    return pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_0 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_0);
                case 1:
                    return pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_1 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_1);
                case 2:
                    return pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_2 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_2);
                case 3:
                    return pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_3 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_3);
                case 4:
                    return pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_4 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_4);
                default:
                    return new PhantomRect(0f, 0f, 1f, 1f);
            }
        }

        /// <summary>
        /// Builds the big-win celebration from the base game's shared assets plus this feature's
        /// coin spray, jewels, HoG and win meter particles. pAssetMap_Hydrabase must already be set
        /// through HydraBaseAssetMap.
        /// </summary>
        public HydraBladeSlotCelebrationsHD CreateAndSetupCelebrations(bool bShowCash, bool bCountupFreeSpinsInstantly)
        {
            HydraBladeSlotCelebrationsHD theCelebrations = new HydraBladeSlotCelebrationsHD(bShowCash, bCountupFreeSpinsInstantly);
            // The free-spins info bar rect serves as both the big-win font area and the meter
            // background and countup rect.
            PhantomRect pMidLowRect = pAssetMap_HydraBlade.pCoords.GetRect((int)ID_HYDRABLADE_HD_RECTS.I_INFO_BAR_FREESPINS_RECT);

            theCelebrations.SetBangups(pAssetMap_HydraBlade.pSamples_BladeBangUps);
            theCelebrations.SetStingers(pAssetMap_HydraBlade.pSamples_BladeStingers);

            theCelebrations.AddMainParticleSystem(pParticleSystem_BladeCoinspray, (int)ID_HYDRABLADE_HD_IMAGES.I_COIN_DUMP_BL);
            theCelebrations.AddMainParticleSystem(pParticleSystem_BladeJewels, (int)ID_HYDRABLADE_HD_IMAGES.I_COIN_DUMP_TL);
            theCelebrations.SetUsingWinMeter(true);

            theCelebrations.InitBigWinBeams(pParticleSystem_BladeHoG);

            theCelebrations.InitBigWinFaderSprite(pAssetMap_Hydrabase.pTexture_coloredBox, 0.75f);

            theCelebrations.SetBigWinFont(pAssetMap_HydraBlade.pFont_BigWinFont, pMidLowRect);
            theCelebrations.InitBigWinMeterGlowAndFlash(pParticleSystem_BladeWinMeter);
            theCelebrations.AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_HydraBlade.pTexture_BigWinMeter, pMidLowRect, pMidLowRect);

            theCelebrations.SetBigWinSounds(pAssetMap_HydraBlade.pSample_Coins[0], pAssetMap_HydraBlade.pSample_Coins[1], pAssetMap_HydraBlade.pSample_Coins[2]);

            return theCelebrations;
        }

        public PhantomRect GetReelPlateRect()
        {
            return pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_BASE_VERTICAL_REEL_PLATE_RECT);
        }

        /// <summary>
        /// Builds a rect from half the first reel clip's x, half the last reel clip's y, the last
        /// clip's width times the reel count, and the last clip's height, then returns its centre.
        /// For example, first.x 100, last.y 200, last.w 150, last.h 300 and 5 reels give the rect
        /// (50, 100, 750, 300).
        /// </summary>
        public PhantomPoint CreateMinScaleForPaylineRenderer(bool bIsBaseSet, float iNumberOfReels)
        {
            PhantomRect pFirstRect = pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_0 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_0);
            PhantomRect pLastRect = pCoordLoader_WinningFortunes.GetRect(bIsBaseSet ? ID_WF_RECTS.I_BASE_REEL_CLIP_RECT_4 : ID_WF_RECTS.I_FREE_REEL_CLIP_RECT_4);

            return new PhantomRect(pFirstRect.x * .5f, pLastRect.y * .5f, pLastRect.w * iNumberOfReels, pLastRect.h).Center();
        }

        /// <summary>
        /// Queues the progressive trigger animation over every visible progressive symbol on the
        /// base set and returns how long it lasts from fTime. With insta spins on, nothing is
        /// queued and it returns 1. Otherwise it returns the composition length plus 450: a 1000
        /// composition gives 1450.
        /// </summary>
        public float PlayProgressiveSymbolAnimation(float fTime)
        {
            if (bInstaSpinsEnabled)
            {
                return 1f;
            }

            float fCurrentTime = fTime;
            // The extra 450 keeps the overlay up past the end of its composition before it fades
            // out and the symbol returns.
            float fAEDuration = pSprite_ProgressiveSymbolAnimation.GetAEComp().GetAnimationDuration() + 450f;
            HydraSymbol pTargetSymbol = null;
            for (int i = 0; i < pSet_Base.GetNumberOfReels(); i++)
            {
                // Visible rows are read as 1 through the row count inclusive, the same range the
                // other scans in this class use.
                for (int j = 1; j < pSet_Base.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    pTargetSymbol = pSet_Base.GetHydraSymbolImage(i, j);

                    if (pTargetSymbol.GetIndex() == iIndexOfProgSymbol)
                    {
                        // The overlay and particle are single sprites, so when several progressive
                        // symbols are visible they end up at the position of the last one scanned.
                        pSprite_ProgressiveSymbolAnimation.SetMidPosition(pTargetSymbol.GetMidPosition());
                        pSprite_ProgressiveSymbolParticle.SetMidPosition(pTargetSymbol.GetMidPosition());
                        // Takes fade control of this symbol away from the reel set so the two
                        // fades queued below can hide it for the animation and restore it
                        // afterwards.
                        pTargetSymbol.SetReelSetAlsoControlsFadeLevel(false);
                        //if reel set both controls and these do, very bad things happen.
                        pTargetSymbol.pSprite_Controller.QueueFade(fTime, 1.0f, 0.0f, 10f);

                        pTargetSymbol.pSprite_Controller.QueueFade(fTime + fAEDuration, 0.0f, 1.0f, 0f);
                    }
                }
            }

            // Fades in, starts the overlay and particle and plays the fuse sound at the same
            // moment; the fireworks sound follows once the fuse sample ends.
            pSprite_ProgressiveSymbolAnimation.QueueFade(fTime, pSprite_ProgressiveSymbolAnimation.GetFadeLevel(), 1, 0);
            pSprite_ProgressiveSymbolParticle.QueueFade(fTime, pSprite_ProgressiveSymbolParticle.GetFadeLevel(), 1, 0);
            pSprite_ProgressiveSymbolParticle.QueueStartAnimation(fTime);
            pSprite_ProgressiveSymbolAnimation.QueueStartAnimation(fTime);
            pSprite_ProgressiveSymbolParticle.QueuePlaySound(fTime, pSample_FuseFX);

            pSprite_ProgressiveSymbolParticle.QueuePlaySound(fTime + pSample_FuseFX.GetSampleLength(), pSample_ProgressiveTriggerFireWorks);

            // Both sprites fade back out over 10 at the moment the symbols are restored.
            pSprite_ProgressiveSymbolAnimation.QueueFade(fTime + fAEDuration, pSprite_ProgressiveSymbolAnimation.GetFadeLevel(), 0f, 10f);
            pSprite_ProgressiveSymbolParticle.QueueFade(fTime + fAEDuration, pSprite_ProgressiveSymbolParticle.GetFadeLevel(), 0f, 10f);

            fTime += fAEDuration;

            // The elapsed span, here equal to fAEDuration.
            return fTime - fCurrentTime;

        }

        /// <summary>
        /// Counts how many visible rows of one reel show the given symbol, defaulting to the base
        /// set when none is given. Each progressive symbol seen along the way also plays the award
        /// overlay sound, so the call has an audio side effect.
        /// </summary>
        public int GetNumberOfSymbolsLanded(int iReel, int iSymbolIndex, HydraReelSet pSet = null)
        {
            int iCount = 0;

            if (pSet == null)
            {
                pSet = pSet_Base;
            }
            for (int i = 1; i < pSet.GetNumberOfVisibleRowsForReel(iReel) + 1; i++)
            {
                HydraSymbol pTargetSymbol = pSet.GetHydraSymbolImage(iReel, i);

                if (pTargetSymbol.GetIndex() == iSymbolIndex)
                {
                    iCount++;
                }

                if (pTargetSymbol.GetIndex() == iIndexOfProgSymbol)
                {
                    pSample_ProgressiveAwardOverlay.Play();
                }
            }

            return iCount;
        }

        /// <summary>
        /// Per-spin reset: advances the info panel rotation counter, hides and drops the placed
        /// wild overlays, and plays the bar's outro only if the bar ran on the previous spin.
        /// </summary>
        public void ResetWinningFortunesSpinBasedVariables()
        {
            SwitchInfoTextDisplaying();
            ResetWildsFromSet();

            if (bHasActivatedHorizontalBarThisSpin)
            {
                bHasActivatedHorizontalBarThisSpin = false;
                pSpinningBar.PlayOutro(HydraTime.Time);
            }
        }

        /// <summary>
        /// Replaces any earlier spinning bar with a new one built from the given stops, sharing
        /// this map and the insta-spin mode.
        /// </summary>
        public void SetUpSpinningBarBonus(int[] iStops)
        {
            pSpinningBar = new WinningFortunesSpinningBarBonus(this, bInstaSpinsEnabled);
            pSpinningBar.SetUpSpinningBar(iStops);
        }

        /// <summary>
        /// Records this spin's bar result and queues its bonuses. The spinning bar is always queued
        /// first, then either the wheel with its winning line (even iFinalStop) or wild placement
        /// (odd). iWheelPrize defaults to -1.
        /// </summary>
        public void AddSpinningBarBonusToQueue(Action<BonusInformation, PhantomArrayList<BonusInformation>> AddBonusToQueue, PhantomArrayList<BonusInformation> theQueue, int iFinalStop, List<SlotSymbolPosition> list_SymbolPostions, int iSymbolIndex, int iWheelPrize = -1)
        {
            this.list_Positions = list_SymbolPostions;
            // Positions whose current base-set symbol is unwildable are dropped here, so later
            // steps index only the filtered list.
            list_Positions = CleanupList(list_Positions);
            iFinalStopForHorizontalWheel = iFinalStop;
            WheelPrize = iWheelPrize;
            bHasActivatedHorizontalBarThisSpin = true;

            AddBonusToQueue.Invoke(pBonus_SpinningBar, theQueue);

            //Symbol line must be added to bonus before it is added to queue
            if (iFinalStop % 2 == 0)
            {
                AddWinningLineToReelSet(iSymbolIndex, pBonus_WheelFeature);
                AddBonusToQueue.Invoke(pBonus_WheelFeature, theQueue);
            }
            else
            {
                AddBonusToQueue.Invoke(pBonus_WildPlacement, theQueue);
            }

        }

        /// <summary>
        /// Returns a new list holding the positions whose current base-set symbol index is not in
        /// iUnwildableIDs, in their original order. Duplicates are kept, and an empty input or an
        /// empty iUnwildableIDs array leaves the positions unfiltered.
        /// </summary>
        private List<SlotSymbolPosition> CleanupList(List<SlotSymbolPosition> list_ToClean)
        {
            List<SlotSymbolPosition> list_ToReturn = new List<SlotSymbolPosition>();
            bool bIsValid = true;
            for (int i = 0; i < list_ToClean.Count; i++)
            {
                // Stops checking IDs once a match is found; the flag is reset for the next
                // position further down.
                for (int j = 0; bIsValid && j < iUnwildableIDs.Length; j++)
                {
                    if (pSet_Base.GetHydraSymbolImage(list_ToClean[i].reel, list_ToClean[i].row).GetIndex() == iUnwildableIDs[j])
                    {
                        bIsValid = false;
                    }
                }

                if (bIsValid)
                {
                    list_ToReturn.Add(list_ToClean[i]);
                }

                bIsValid = true;
            }

            return list_ToReturn;
        }

        /// <summary>
        /// Fills the bonus's line with every visible occurrence of the symbol on the base set as a
        /// specific-symbols line and adds that line to the base set. For example, three matches at
        /// (0,2), (2,1) and (4,3) give three symbols of interest and a count of 3.
        /// </summary>
        public void AddWinningLineToReelSet(int iSymbolIndex, BonusInformation pBonus)
        {
            PhantomArrayList<HydraSymbol> pSymbolAL = new PhantomArrayList<HydraSymbol>();
            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            for (int i = 0; i < pSet_Base.GetNumberOfReels(); i++)
            {

                // This loop reads the same visible rows that PlayProgressiveSymbolAnimation and
                // GetNumberOfSymbolsLanded read.
                for (int j = 1; j < pSet_Base.GetNumberOfVisibleRowsForReel(i) + 1; j++)
                {
                    HydraSymbol pTargetSymbol = pSet_Base.GetHydraSymbolImage(i, j);
                    if (pTargetSymbol.GetIndex() == iSymbolIndex)
                    {
                        pBonus.line.AddSymbolOfInterest(i, j);
                        // Called for every match, so the last match found is the one left as the
                        // winning symbol.
                        pBonus.line.SetWinningHydraSymbol(pTargetSymbol);
                        pSymbolAL.Add(pTargetSymbol);
                    }

                }
            }

            pBonus.line.SetSymbolsInPayline(pSymbolAL);
            // The count comes from the same matches, so it always equals the number of symbols of
            // interest added above.
            pBonus.line.winningSymbolCount = pSymbolAL.Size();


            pSet_Base.AddWinningLine(pBonus.line);
        }

        /// <summary>
        /// Starts the bonus with the given id at the current time: 0 runs the bar to the stored
        /// final stop, 1 places wilds and 2 starts the wheel.
        /// </summary>
        public void InitBonus(int iCurrentBonusID)
        {
            float fTime = HydraTime.Time;
            if (iCurrentBonusID == 0)
            {
                pSpinningBar.BeginHorizontalBarBonus(fTime, iFinalStopForHorizontalWheel);
            }
            else if (iCurrentBonusID == 1)
            {
                if (!bInstaSpinsEnabled)
                {
                    // StartPlacingWildsOnReelSet runs at once, building the overlay sprites and
                    // queuing their animations, and its returned length becomes a dummy action on
                    // the timer that UpdateBonus waits on.
                    pSprite_Timer.QueueDummyAction(fTime, StartPlacingWildsOnReelSet(fTime, pSpinningBar.FlashIndicator));
                }
                else
                {
                    // In insta mode the overlays are built without queued animation, and no wait
                    // is queued on the timer.
                    StartPlacingWildsOnReelSet(fTime, pSpinningBar.FlashIndicator);
                }
            }
            else if (iCurrentBonusID == 2)
            {
                pWheel.Start();
            }
        }

        /// <summary>
        /// Called every frame while a bonus is active; it calls CheckPayoutStatus when the bonus
        /// with the given id has ended.
        /// </summary>
        public void UpdateBonus(int iCurrentBonusID)
        {
            // The timer is advanced for every bonus id, so its queued wait keeps running.
            pSprite_Timer.Update();
            if (iCurrentBonusID == 0)
            {
                if (pSpinningBar.IsFinished() || bInstaSpinsEnabled)
                {
                    CheckPayoutStatus();
                }
            }
            else if (iCurrentBonusID == 1)
            {
                // Wild placement takes two passes once the timer is done: the first pass turns the
                // positions into wilds, and the next pass reports payout and resets the flag for
                // the next bonus.
                if (pSprite_Timer.ActionsComplete())
                {
                    if (!bHasSetWild)
                    {
                        bHasSetWild = true;
                        SetWildsOnReels();
                    }
                    else
                    {
                        bHasSetWild = false;
                        CheckPayoutStatus();
                    }
                }
            }
            else if (iCurrentBonusID == 2)
            {
                pWheel.UpdateBonus();
             
                if (pWheel.IsFinished())
                {
                    CheckPayoutStatus();
                }
            }

        }

        /// <summary>
        /// Turns each stored position into a wild on the base set, using the special bonus symbol
        /// where the current symbol is a bonus symbol and the special wild otherwise. It then hides
        /// the matching overlay sprite, which needs list_WildsToPlaceOnReel to hold an entry for
        /// every position.
        /// </summary>
        private void SetWildsOnReels()
        {
            bool bNeedsMultiConvert = false;
            for (int i = 0; i < list_Positions.Count; i++)
            {

                SlotSymbolPosition pTargetSlotSymbol = list_Positions[i];
                HydraSymbol pTargetImage = pSet_Base.GetHydraSymbolImage(pTargetSlotSymbol.reel, pTargetSlotSymbol.row);

                bNeedsMultiConvert = pTargetImage.IsBonusSymbol();
                pSet_Base.SetSymbolType(pTargetSlotSymbol.reel, pTargetSlotSymbol.row, bNeedsMultiConvert ? iIndexOfSpecialBonusSymbol : iIndexOfSpecialWildSymbol);

                pTargetImage.SetSymbolAsDirty();
                pTargetImage.SetWildBehavior(true, true);

                // The reel symbol now shows the wild, so the overlay placed over it is hidden at
                // the same index.
                list_WildsToPlaceOnReel[i].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Pays WheelPrize times the total bet only when the bar's final stop is even and returns 0
        /// otherwise; for example, prize 5 with a total bet of 200 gives 1000.
        /// </summary>
        public long GetBonusWinAmountForWheel(long lTotalBetAmount)
        {
            long lWinAmount = 0L;

            if (iFinalStopForHorizontalWheel % 2 == 0)
            {
                lWinAmount = WheelPrize * lTotalBetAmount;
            }

            return lWinAmount;
        }

        /// <summary>
        /// Draws the info panels, the bar layer and the wheel's progressive meters; pSpinningBar
        /// and pWheel must both exist before it is called with true.
        /// </summary>
        public void RenderPreSymbolLayer(bool bShouldRender)
        {
            if (bShouldRender)
            {
                UpadateAndDrawInfoText();
                pSpinningBar.DrawSpinningBarLayer();
                pWheel.UpdateWheelProgressives();
            }

        }

        public void RenderReelPlateLayer()
        {
            pSpinningBar.DrawReelPlate();
        }

        /// <summary>
        /// Stores the tier prizes, builds the eight-entry wheel order and refreshes every displayed
        /// amount for the current bet. pPrizes must have at least five entries and hold each
        /// ID_WF_PRIZE_ENUM position.
        /// </summary>
        public void SetProgressivePrizes(int[] pPrizes, long totalBetAmount, long betPerLine)
        {
            pArray_ProgressivePrizes = pPrizes;

            // The order alternates tier and last-entry prizes so that index i lines up with the
            // pick sprite and highlight in slot i.
            pArray_ProgressivePrizesInOrderForWheel = new int[]
            {
               pPrizes[ID_WF_PRIZE_ENUM.I_MEGA_POSITION],
               pPrizes[pPrizes.Length -1], //LessMega
               pPrizes[ID_WF_PRIZE_ENUM.I_GRAND_POSITION ],
               pPrizes[pPrizes.Length -1], //LessMega
               pPrizes[ID_WF_PRIZE_ENUM.I_MAJOR_POSITION ],
               pPrizes[pPrizes.Length -1], //LessMega
               pPrizes[ID_WF_PRIZE_ENUM.I_MINOR_POSITION ],
               pPrizes[pPrizes.Length -1], //LessMega
            };

            // Each call rewrites all five meter and info texts, so every pass yields the same
            // result.
            for (int i = 0; i < pArray_ProgressivePrizes.Length; i++)
            {
                UpdateInfoTextFontForChangeOfBet(totalBetAmount, betPerLine, i);
            }
        }

        public void UpadateAndDrawInfoText()
        {

            UpdateAndDrawLoop(pSprites_ProgressiveInfoText);
            UpdateAndDrawLoop(pSprites_InfoTextFont);
        }

        public void UpdateAndDrawLoop(PhantomSprite[] pSprites)
        {
            for (int i = 0; i < pSprites.Length; i++)
            {
                pSprites[i].Update();
                pSprites[i].Draw();
            }
        }

        /// <summary>
        /// Rotates the visible info panel every fourth call. Starting from 0, calls one to three
        /// raise the counter to 3, and the fourth call fades the current panel out, advances the
        /// index (wrapping from 4 to 0) and fades the next one in.
        /// </summary>
        public void SwitchInfoTextDisplaying()
        {
            if (iNumberOfSpins > 2)
            {
                iNumberOfSpins = 0;

                ChangeFadeForProgressiveInfoText(0f);

                iCurrentProgressiveIndex++;

                if (iCurrentProgressiveIndex > pSprites_ProgressiveInfoText.Length - 1)
                {
                    iCurrentProgressiveIndex = 0;
                }

                ChangeFadeForProgressiveInfoText(1f);
            }
            else
            {
                iNumberOfSpins++;
            }

        }

        /// <summary>
        /// Fades both the info graphic and its amount text at the current index to the target level
        /// over 150, starting from their present fade level.
        /// </summary>
        private void ChangeFadeForProgressiveInfoText(float fFade)
        {
            pSprites_ProgressiveInfoText[iCurrentProgressiveIndex].QueueFade(HydraTime.Time, pSprites_ProgressiveInfoText[iCurrentProgressiveIndex].GetFadeLevel(), fFade, 150f);
            pSprites_InfoTextFont[iCurrentProgressiveIndex].QueueFade(HydraTime.Time, pSprites_InfoTextFont[iCurrentProgressiveIndex].GetFadeLevel(), fFade, 150f);
        }

        /// <summary>
        /// Recomputes the five prize amounts as multiplier times total bet and writes each into
        /// both the info text and the meter text. The pennies formatter gets a flag that is true
        /// when the bet per line is 100 or more.
        /// </summary>
        public void UpdateInfoTextFontForChangeOfBet(long totalBetAmount, long betPerLine, int iCurrentIndex = -1)
        {
            if (iCurrentIndex == -1)
            {
                iCurrentIndex = iCurrentProgressiveIndex;
            }

            for (int i = 0; i < pSprites_ProgressiveMeterText.Length; i++)
            {
                // The int prize is promoted to long before the multiply; for example, 500 times a
                // total bet of 100 gives 50000 pennies.
                long lTempWinAmount = pArray_ProgressivePrizes[i] * totalBetAmount;

                pSprites_InfoTextFont[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lTempWinAmount, true, (betPerLine >= 100), false, 1, true));
                pSprites_InfoTextFont[i].Update();

                pSprites_ProgressiveMeterText[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lTempWinAmount, true, (betPerLine >= 100), false, 1, true));
                pSprites_ProgressiveMeterText[i].Update();
            }
        }

        /// <summary>
        /// Registers the overlay composition used when a wild lands on the given bonus symbol;
        /// adding the same symbol index twice throws, because Dictionary.Add rejects duplicate
        /// keys.
        /// </summary>
        public void SetUpDictionaryForWildPlacement(int iSymbolIndex, AnimatingAEComposition pAECompForOverlay)
        {
            pDict_WildPlacementAeComps.Add(iSymbolIndex, pAECompForOverlay);
        }
        /// <summary>
        /// Builds one overlay sprite at each stored position and spaces their starts by the
        /// scale-up composition length, returning the total span. For example, three positions with
        /// a length of 400 start at fTime, fTime + 400 and fTime + 800 and return 1200. Insta mode
        /// queues nothing but returns the same span.
        /// </summary>
        public float StartPlacingWildsOnReelSet(float fTime, Action FlashIndicator)
        {
            float fCurrentTime = fTime;
            float fAnimationDuration = pAeComp_WildScaleUp.GetAnimationDuration();
            PhantomSprite pWild = new PhantomSprite();
            for (int i = 0; i < list_Positions.Count; i++)
            {
                HydraSymbol pTargetImage = pSet_Base.GetHydraSymbolImage(list_Positions[i].reel, list_Positions[i].row);
                PhantomPoint pMid = pTargetImage.GetMidPosition();
                // A bonus symbol uses its registered overlay, and a missing registration throws
                // KeyNotFoundException. Every other symbol uses the generic scale-up.
                AnimatingAEComposition pTargetSymbolClone = pTargetImage.IsBonusSymbol() ? pDict_WildPlacementAeComps[pTargetImage.GetIndex()].Clone() : pAeComp_WildScaleUp.Clone();

                // The spacing below always uses the scale-up length, even when a bonus overlay was
                // chosen.
                pWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(pTargetSymbolClone.Clone(), pMid, 1f);

                if (!bInstaSpinsEnabled)
                {
                    pWild.QueueStartAnimation(fTime);
                    pWild.QueuePlaySound(fTime, pSample_WildLandsOnReel);
                }
                
                list_WildsToPlaceOnReel.Add(pWild);

                // FlashIndicator runs once per position right away while the timeline is being
                // built, not at each wild's queued start.
                FlashIndicator();

                fTime += fAnimationDuration;
            }

            return fTime - fCurrentTime;
        }

        /// <summary>
        /// Draws the wild overlays and the progressive symbol overlay every frame; the progressive
        /// particle is only updated and drawn while it still has queued actions.
        /// </summary>
        public void UpdateAndDrawSymbolOverlayLayer()
        {
            for (int i = 0; i < list_WildsToPlaceOnReel.Count; i++)
            {
                list_WildsToPlaceOnReel[i].Update();
                list_WildsToPlaceOnReel[i].Draw();
            }

            pSprite_ProgressiveSymbolAnimation.Update();
            pSprite_ProgressiveSymbolAnimation.Draw();

            if (!pSprite_ProgressiveSymbolParticle.ActionsComplete())
            {
                pSprite_ProgressiveSymbolParticle.Update();
                pSprite_ProgressiveSymbolParticle.Draw();
            }
        }

        /// <summary>
        /// Hides the overlays before dropping them, so any reference still held elsewhere draws
        /// nothing.
        /// </summary>
        public void ResetWildsFromSet()
        {
            for (int i = 0; i < list_WildsToPlaceOnReel.Count; i++)
            {
                list_WildsToPlaceOnReel[i].SetFadeLevel(0f);
            }

            list_WildsToPlaceOnReel.Clear();
        }

        /// <summary>
        /// Replaces the wheel with a new instance tied to this map; it must be called before a
        /// wheel bonus or any pre-symbol render.
        /// </summary>
        public void SetupWheelFeature(bool bInstaSpinning)
        {
            pWheel = new WinningFortunesWheelFeature(this, bInstaSpinning);
        }

        public int WheelPrize
        {
            get
            {
                return iWheelPrize;
            }
            set
            {
                iWheelPrize = value;
            }
        }

        /// <summary>
        /// Returns the eight gold wedge rects, whose ids must run in sequence from
        /// I_WHEEL_GOLD_WEDGE_0.
        /// </summary>
        public PhantomRect[] GetPickRects()
        {
            PhantomRect[] pArr = new PhantomRect[8];
            for (int i = 0; i < pArr.Length; i++)
            {
                pArr[i] = pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_WHEEL_GOLD_WEDGE_0 + i);
            }

            return pArr;
        }

        public PhantomRect GetPressToStartRect()
        {
            return pCoordLoader_WinningFortunes.GetRect(ID_WF_RECTS.I_MAIN_WHEEL_INDICATOR_RECT);
        }

        /// <summary>
        /// Returns eight consecutive layer numbers starting at iStartEnum; for example, 20 gives 20
        /// to 27.
        /// </summary>
        public int[] GetAttachLayers(int iStartEnum)
        {
            int[] pArray = new int[8];
            for (int i = 0; i < pArray.Length; i++)
            {
                pArray[i] = iStartEnum + i;
            }

            return pArray;
        }

        /// <summary>
        /// Forwards to the wheel, so pWheel must already exist.
        /// </summary>
        public void UpdateAndDrawTranstion()
        {
            pWheel.UpdateAndDrawTransition();
        }
    }
}
