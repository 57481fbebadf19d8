/*
 * Loads a slot game's compositions, particle systems, fonts, tile maps and sound samples from an
 * asset bundle by name, then builds sprites for its feature animations from them. InitializeAssets
 * runs the base setup first and fills the public fields. It then makes per-index clones of the
 * scatter, wild and bonus symbol compositions and caches the coordinate and math loaders. Last, it
 * builds the red-envelope sprites and their timed action tree. The Get methods read these fields
 * and pSlotCoords, so they work only after InitializeAssets has run, and each returns its sprite
 * at fade level 0 for the caller to fade in. Several of them change a shared composition in place
 * instead of a clone, so repeated calls rewrite the same object's layers.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.BonusSelection;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.State;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Symbol;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Util;
using System.Linq;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonRising
{
    /// <summary>
    /// In IL2CPP builds these attributes remove null, array-bounds and divide-by-zero checks from
    /// this class's methods. Indexes such as the reel number passed to GetBonusLandingAnim must
    /// therefore already be in range, because no IndexOutOfRangeException is raised here in those
    /// builds.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonRisingAssetMap : AssetMap, IRedEnvelopeAssets
    {
        /// <summary>
        /// Symbol tile maps indexed by (int)MainSymbolsReels. InitializeAssets sizes this array to
        /// 14 and fills one entry per named symbol, including four blank entries that reuse the
        /// SymA tiles.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;
        /// <summary>
        /// Nine scatter sparkle particle sprites. Element i sits on layer 4 of
        /// pAEComps_ScatterSymbolAnims[i], and each wraps its own clone of pParticleSystem_Scatter,
        /// so the nine emitters animate independently.
        /// </summary>
        public PhantomSprite[] pSprites_ScatterSymbol_Sparkles;
        /// <summary>
        /// Ten bonus particle sprites. Element i is placed on layer 17 of
        /// pAEComps_BonusSymbolAnims[i].
        /// </summary>
        public PhantomSprite[] pSprites_BonusSymbol_BnsParticle;
        /// <summary>
        /// The five help-page compositions in page order. It holds the same objects as the
        /// pAEComp_Help_* fields, not copies.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_PayCharts;
        /// <summary>
        /// Nine clones of the scatter composition. Each has its own sparkle sprite on layer 4 and
        /// its attached layers set to animate together.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_ScatterSymbolAnims;
        /// <summary>
        /// Nine more scatter clones left as loaded, with no layer replaced.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_ScatterSymbolBlank;
        /// <summary>
        /// Five wild-symbol clones at indexes 0 to 4, each separate from the shared
        /// pAEComp_SymAnim_SymWild_AECompData.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_WildSymbolAnims;
        /// <summary>
        /// A second, separate set of five wild clones, so each index has two compositions that can
        /// run apart.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_WildSymbolAnimsBlank;
        /// <summary>
        /// Ten bonus clones. GetBonusLandingAnim passes element iReelID straight to a sprite, so
        /// the valid index range is 0 to 9, and calls with the same index use one composition.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_BonusSymbolAnims;
        public AnimatingAEComposition pAEComp_ReelPlate;
        public AnimatingAEComposition pAEComp_BigWin_AECompData;
        public AnimatingAEComposition pAEComp_Bkgs_BSReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_Bkgs_FGReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_BnsSymLand_AECompData;
        public AnimatingAEComposition pAEComp_BnsTrigger_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_AECompData;
        public AnimatingAEComposition pAEComp_FiveOfAKind_FiveOfAKind_AECompData;
        public AnimatingAEComposition pAEComp_Help_Help01_AECompData;
        public AnimatingAEComposition pAEComp_Help_Help02_AECompData;
        public AnimatingAEComposition pAEComp_Help_Help03_AECompData;
        public AnimatingAEComposition pAEComp_Help_Help04_AECompData;
        public AnimatingAEComposition pAEComp_Help_Help05_AECompData;
        public AnimatingAEComposition pAEComp_JackpotWin_AECompData;
        /// <summary>
        /// Despite its name, this field is filled from the Tally_FiveFreeGamesIdle composition.
        /// GetPressToStartLoopAnim puts a flame particle on its layer 31 and turns looping on.
        /// </summary>
        public AnimatingAEComposition pAEComp_PressToStart_PresstoStartIdle_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonLeft_Nine_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_Jack_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_Nine_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonRight_Ten_AECompData;
        /// <summary>
        /// Used uncloned as the left dragon sprite's composition in SetupRedEnvelopeSprites. The
        /// right dragon uses the next field the same way.
        /// </summary>
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData;
        public AnimatingAEComposition pAEComp_Retrigger_OneRetrigger_AECompData;
        public AnimatingAEComposition pAEComp_Retrigger_ThreeRetrigger_AECompData;
        public AnimatingAEComposition pAEComp_Retrigger_TwoRetrigger_AECompData;
        public AnimatingAEComposition pAEComp_Scatter_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_FSSymBonus_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymA_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymB_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymC_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymD_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymE_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymF_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymG_AECompData;
        public AnimatingAEComposition pAEComp_SymAnim_SymWild_AECompData;
        /// <summary>
        /// Cloned by both GetTallyTransIn and GetTallyTransOut. The out sprite plays its clone in
        /// reverse.
        /// </summary>
        public AnimatingAEComposition pAEComp_TallyINOUT_TallyIn_AECompData;
        /// <summary>
        /// Filled from the same bundle name, Tally_Trans, as the TallyIn field above.
        /// </summary>
        public AnimatingAEComposition pAEComp_TallyINOUT_TallyOut_AECompData;
        /// <summary>
        /// Filled from the same bundle name as pAEComp_FiveFreeTransIn_AECompData.
        /// GetFiveFreeGamesTransInAnim changes this field's object in place.
        /// </summary>
        public AnimatingAEComposition pAEComp_Tally_FiveFreeGamesTran_AECompData;
        /// <summary>
        /// Filled from Tally_Idle and wrapped uncloned by GetTallyCountupAnim.
        /// </summary>
        public AnimatingAEComposition pAEComp_Tally_TallyCountUp_AECompData;
        public AnimatingAEComposition pAEComp_FiveFreeTransIn_AECompData;
        /// <summary>
        /// Shared by every GetPrecogParticleAnimation call, which rewrites its layer 0 each time.
        /// </summary>
        public AnimatingAEComposition pAEComp_Precog;
        /// <summary>
        /// The intro and outro compositions are cloned in SetupRedEnvelopeSprites before their
        /// particle layers are replaced, so these fields keep the layers they were loaded with.
        /// </summary>
        public AnimatingAEComposition pAEComp_RedEnvelope_RedPacketIntro_AECompData;
        public AnimatingAEComposition pAEComp_RedEnvelope_RedPacketOut_AECompData;
        /// <summary>
        /// Wrapped uncloned by the idle envelope sprite.
        /// </summary>
        public AnimatingAEComposition pAEComp_RedEnvelope_RedPacketWait_AECompData;
        /// <summary>
        /// Most methods clone these systems before wrapping them, which gives each sprite its own
        /// emitter. pParticleSystem_Precog and pParticleSystem_TallyFlames are the two used without
        /// cloning.
        /// </summary>
        public PhantomParticleSystem pParticleSystem_BigWin;
        public PhantomParticleSystem pParticleSystem_BigWinFrame;
        public PhantomParticleSystem pParticleSystem_Bns;
        public PhantomParticleSystem pParticleSystem_EnvelopeOutro;
        public PhantomParticleSystem pParticleSystem_EnvelopeShower;
        public PhantomParticleSystem pParticleSystem_GreenFireWorks;
        public PhantomParticleSystem pParticleSystem_Kind;
        public PhantomParticleSystem pParticleSystem_Precog;
        public PhantomParticleSystem pParticleSystem_RedTrail;
        public PhantomParticleSystem pParticleSystem_Retrig;
        public PhantomParticleSystem pParticleSystem_Scatter;
        public PhantomParticleSystem pParticleSystem_Tally;
        public PhantomParticleSystem pParticleSystem_Tally1;
        public PhantomParticleSystem pParticleSystem_TallyFlames;
        public PhantomParticleSystem pParticleSystem_Transition;
        public PhantomParticleSystem pParticleSystem_YellowSparks;
        public PhantomParticleSystem pParticleSystem_Jackpot;
        /// <summary>
        /// Both fonts come from the same Font1 asset and differ only in the prefix passed to
        /// GetPhantomFont. This one is used by GetTallyFontSprite.
        /// </summary>
        public PhantomFont pFont_TallyFont;
        /// <summary>
        /// Font for the red-envelope text sprite built in SetupRedEnvelopeSprites.
        /// </summary>
        public PhantomFont pFont_RedPacketFont;
        /// <summary>
        /// Nine count-up samples: index 0 holds Set3_BG_CR1 and index 8 holds Set3_BG_CR9.
        /// </summary>
        public PhantomSample[] pSamples_BangUps;
        /// <summary>
        /// Nine PhantomSample objects built with the parameterless constructor rather than loaded
        /// from the bundle.
        /// </summary>
        public PhantomSample[] pSamples_Stingers;
        public PhantomSample pSample_aFGCreditStop;
        public PhantomSample pSample_aFGCreditSync;
        public PhantomSample pSample_aFGLoop2;
        public PhantomSample pSample_aFGPushToStartIntro;
        public PhantomSample pSample_aFGPushToStartLoop;
        public PhantomSample pSample_aFGPushToStartLoopAddOn;
        public PhantomSample pSample_aFGPushToStartOutro2;
        public PhantomSample pSample_AlarmBell;
        public PhantomSample pSample_BigWin;
        public PhantomSample pSample_ExtraFG;
        public PhantomSample pSample_FGOutro;
        public PhantomSample pSample_FGReel1Anticipation;
        public PhantomSample pSample_FGReel3Anticipation;
        public PhantomSample pSample_FGReel5Anticipation;
        public PhantomSample pSample_FiveOAK;
        public PhantomSample pSample_PlusOneFG;
        public PhantomSample pSample_PreCog;
        public PhantomSample pSample_RedEnvelope_Ant_01;
        public PhantomSample pSample_RedEnvelope_Ant_02;
        public PhantomSample pSample_RedEnvelope_ProgressiveSFX;
        public PhantomSample pSample_Reel1Anticipation;
        public PhantomSample pSample_Reel5Anticipation;
        public PhantomSample pSample_Set3_BG_CR1;
        public PhantomSample pSample_Set3_BG_CR2;
        public PhantomSample pSample_Set3_BG_CR3;
        public PhantomSample pSample_Set3_BG_CR4;
        public PhantomSample pSample_Set3_BG_CR5;
        public PhantomSample pSample_Set3_BG_CR6;
        public PhantomSample pSample_Set3_BG_CR7;
        public PhantomSample pSample_Set3_BG_CR8;
        public PhantomSample pSample_Set3_BG_CR9;
        public PhantomSample pSample_Set3_BG_ReelStop14;
        public PhantomSample pSample_Set3_BG_ReelStop5;
        public PhantomSample pSample_DR_GameIntro;
        public PhantomSample pSample_FGFireBreathIntro;

        /// <summary>
        /// Left and right dragon sprites of the red-envelope sequence, kept on the manager's dragon
        /// layer and exposed by LeftEnvelopeSprite and RightEnvelopeSprite.
        /// </summary>
        private PhantomSprite leftDragon;
        private PhantomSprite rightDragon;

        /// <summary>
        /// Text sprite drawn with pFont_RedPacketFont. It starts with empty text, and
        /// SetTextQueuedAction fills it through redTallyTextSetter during the envelope intro.
        /// </summary>
        private PhantomSprite tallyText;
        /// <summary>
        /// The setter given to SetTextQueuedAction; other code reaches it through
        /// RedTallyTextSetter.
        /// </summary>
        private TextStringSetter redTallyTextSetter;

        /// <summary>
        /// Root of the red-envelope action tree built by SetupRedEnvelopeSprites. It stays null
        /// until InitializeAssets has run.
        /// </summary>
        private IQueuedAction introAction;
        /// <summary>
        /// Holds the red-envelope sprites in two layers: the dragons on layer 0, and the envelopes
        /// and text on layer 1.
        /// </summary>
        private SpriteManager spriteManager;

        /// <summary>
        /// Coordinate table cached once in InitializeAssets. Midpoint 0 centres most feature
        /// sprites, rect 8 places the tally font sprite, and entry 10 places the red-envelope text.
        /// </summary>
        public CoordLoader pSlotCoords;
        public MathLoader pMaths;
        /// <summary>
        /// Forwards the bundle and stage size to AssetMap with the extra flag set to true. The
        /// assets themselves are loaded in InitializeAssets.
        /// </summary>
        public DragonRisingAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {

        }

        /// <summary>
        /// Fetches every asset by its bundle name and builds the arrays and sprites that depend on
        /// them. Order matters here. The particle systems must be loaded before the symbol loops
        /// clone them. pSlotCoords and the fonts must be set before SetupRedEnvelopeSprites, which
        /// reads both.
        /// </summary>
        protected override void InitializeAssets()
        {
            // AssetMap's own setup runs before any lookup in this override.
            base.InitializeAssets();

            // Both fonts come from Font1 and are told apart only by the prefix argument.
            pFont_TallyFont = GetPhantomFont("Font1", "Tally_");
            pFont_RedPacketFont = GetPhantomFont("Font1", "RedPacketFont_");

            //Setup AEComps
            pAEComp_BigWin_AECompData = GetAeComposition("BigWin_AECompData");
            // Field names and bundle names often differ here, so search by the quoted name when
            // tracing an asset.
            pAEComp_Bkgs_BSReelPlate_AECompData = GetAeComposition("Backgrounds_BGReelFrame_AECompData");
            pAEComp_Bkgs_FGReelPlate_AECompData = GetAeComposition("Backgrounds_FSReelFrame_AECompData");
            pAEComp_ReelPlate = GetAeComposition("Backgrounds_Reelplate_AECompData");
            pAEComp_BnsSymLand_AECompData = GetAeComposition("SymAnim_SymBnsLand_AECompData");
            pAEComp_BnsTrigger_AECompData = GetAeComposition("SymAnim_SymBnsHit_AECompData");
            pAEComp_Bonus_AECompData = GetAeComposition("SymAnim_SymBns_AECompData");
            pAEComp_FiveOfAKind_FiveOfAKind_AECompData = GetAeComposition("FiveOfAKind_AECompData");
            pAEComp_Help_Help01_AECompData = GetAeComposition("Help_Page01_AECompData");
            pAEComp_Help_Help02_AECompData = GetAeComposition("Help_Page02_AECompData");
            pAEComp_Help_Help03_AECompData = GetAeComposition("Help_Page03_AECompData");
            pAEComp_Help_Help04_AECompData = GetAeComposition("Help_Page04_AECompData");
            pAEComp_Help_Help05_AECompData = GetAeComposition("Help_Page05_AECompData");
            pAEComp_JackpotWin_AECompData = GetAeComposition("BigWin_Jackpot_AECompData");
            pAEComp_PressToStart_PresstoStartIdle_AECompData = GetAeComposition("Tally_FiveFreeGamesIdle_AECompData");
            pAEComp_RedEnvelope_DragonLeft_NineStatic_AECompData = GetAeComposition("RedEnvelope_DragonLeft_NineStatic_AECompData");
            pAEComp_RedEnvelope_DragonLeft_Nine_AECompData = GetAeComposition("RedEnvelope_DragonLeft_Nine_AECompData");
            pAEComp_RedEnvelope_DragonRight_JackStatic_AECompData = GetAeComposition("RedEnvelope_DragonRight_JackStatic_AECompData");
            pAEComp_RedEnvelope_DragonRight_Jack_AECompData = GetAeComposition("RedEnvelope_DragonRight_Jack_AECompData");
            pAEComp_RedEnvelope_DragonRight_NineStatic_AECompData = GetAeComposition("RedEnvelope_DragonRight_NineStatic_AECompData");
            pAEComp_RedEnvelope_DragonRight_Nine_AECompData = GetAeComposition("RedEnvelope_DragonRight_Nine_AECompData");
            pAEComp_RedEnvelope_DragonRight_TenStatic_AECompData = GetAeComposition("RedEnvelope_DragonRight_TenStatic_AECompData");
            pAEComp_RedEnvelope_DragonRight_Ten_AECompData = GetAeComposition("RedEnvelope_DragonRight_Ten_AECompData");
            pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData = GetAeComposition("RedEnvelope_DragonSymbolStartLeft_AECompData");
            pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData = GetAeComposition("RedEnvelope_DragonSymbolStartRight_AECompData");
            pAEComp_Retrigger_OneRetrigger_AECompData = GetAeComposition("Retrigger_One_AECompData");
            pAEComp_Retrigger_ThreeRetrigger_AECompData = GetAeComposition("Retrigger_Three_AECompData");
            pAEComp_Retrigger_TwoRetrigger_AECompData = GetAeComposition("Retrigger_Two_AECompData");
            pAEComp_Scatter_AECompData = GetAeComposition("SymAnim_SymScatter_AECompData");
            pAEComp_SymAnim_FSSymBonus_AECompData = GetAeComposition("SymAnim_FSSymBns_AECompData");
            pAEComp_SymAnim_SymA_AECompData = GetAeComposition("SymAnim_SymA_AECompData");
            pAEComp_SymAnim_SymB_AECompData = GetAeComposition("SymAnim_SymB_AECompData");
            pAEComp_SymAnim_SymC_AECompData = GetAeComposition("SymAnim_SymC_AECompData");
            pAEComp_SymAnim_SymD_AECompData = GetAeComposition("SymAnim_SymD_AECompData");
            pAEComp_SymAnim_SymE_AECompData = GetAeComposition("SymAnim_SymE_AECompData");
            pAEComp_SymAnim_SymF_AECompData = GetAeComposition("SymAnim_SymF_AECompData");
            pAEComp_SymAnim_SymG_AECompData = GetAeComposition("SymAnim_SymG_AECompData");
            pAEComp_SymAnim_SymWild_AECompData = GetAeComposition("SymAnim_SymWild_AECompData");
            pAEComp_TallyINOUT_TallyIn_AECompData = GetAeComposition("Tally_Trans_AECompData");
            // This is the same bundle name as the line above, so TallyIn and TallyOut are both
            // fetched from Tally_Trans.
            pAEComp_TallyINOUT_TallyOut_AECompData = GetAeComposition("Tally_Trans_AECompData");
            pAEComp_Tally_FiveFreeGamesTran_AECompData = GetAeComposition("Tally_FiveFreeGamesTrans_AECompData");
            pAEComp_Tally_TallyCountUp_AECompData = GetAeComposition("Tally_Idle_AECompData");
            // Same bundle name as pAEComp_Tally_FiveFreeGamesTran_AECompData, two lines up.
            pAEComp_FiveFreeTransIn_AECompData = GetAeComposition("Tally_FiveFreeGamesTrans_AECompData");
            pAEComp_Precog = GetAeComposition("Precog_AECompData");
            pAEComp_RedEnvelope_RedPacketIntro_AECompData = GetAeComposition("RedEnvelope_RedPacketIntro_AECompData");
            pAEComp_RedEnvelope_RedPacketOut_AECompData = GetAeComposition("RedEnvelope_RedPacketOut_AECompData");
            pAEComp_RedEnvelope_RedPacketWait_AECompData = GetAeComposition("RedEnvelope_RedPacketWait_AECompData");
            // The pay-chart array references the five help compositions directly. A change made
            // through either the array or the fields appears in both.
            pAEComp_PayCharts = new AnimatingAEComposition[5];
            pAEComp_PayCharts[0] = pAEComp_Help_Help01_AECompData;
            pAEComp_PayCharts[1] = pAEComp_Help_Help02_AECompData;
            pAEComp_PayCharts[2] = pAEComp_Help_Help03_AECompData;
            pAEComp_PayCharts[3] = pAEComp_Help_Help04_AECompData;
            pAEComp_PayCharts[4] = pAEComp_Help_Help05_AECompData;

            //Setup Particle Systems
            pParticleSystem_BigWin = GetParticleSystem("BigWin");
            pParticleSystem_BigWinFrame = GetParticleSystem("BigWinFrame");
            pParticleSystem_Bns = GetParticleSystem("Bns");
            pParticleSystem_EnvelopeOutro = GetParticleSystem("EnvelopeOutro");
            pParticleSystem_EnvelopeShower = GetParticleSystem("EnvelopeShower");
            pParticleSystem_GreenFireWorks = GetParticleSystem("GreenFireWorks");
            pParticleSystem_Kind = GetParticleSystem("Kind");
            pParticleSystem_Precog = GetParticleSystem("Precog");
            pParticleSystem_RedTrail = GetParticleSystem("RedTrail");
            pParticleSystem_Retrig = GetParticleSystem("Retrig");
            pParticleSystem_Scatter = GetParticleSystem("Scatter");
            pParticleSystem_Tally = GetParticleSystem("Tally");
            pParticleSystem_Tally1 = GetParticleSystem("Tally1");
            pParticleSystem_TallyFlames = GetParticleSystem("TallyFlames");
            pParticleSystem_Transition = GetParticleSystem("Transition");
            pParticleSystem_YellowSparks = GetParticleSystem("YellowSparks");
            pParticleSystem_Jackpot = GetParticleSystem("Jackpot");

            //Setup ReelSymbol AECOMPS
            pAEComps_ScatterSymbolAnims = new AnimatingAEComposition[9];
            pAEComps_ScatterSymbolBlank = new AnimatingAEComposition[9];
            pSprites_ScatterSymbol_Sparkles = new PhantomSprite[9];
	        for(int i = 0; i < 9; i++)
	        {
                // Each sparkle sprite wraps a fresh clone of the scatter system, so the nine
                // emitters run independently.
                pSprites_ScatterSymbol_Sparkles[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_Scatter.Clone(), new PhantomPoint(), 1.0f, false, false);
                pAEComps_ScatterSymbolAnims[i] = pAEComp_Scatter_AECompData.Clone();
                pAEComps_ScatterSymbolBlank[i] = pAEComp_Scatter_AECompData.Clone();
                // Only the animated clone gets the sparkle sprite on layer 4; the blank clone
                // keeps the composition's own layer.
                pAEComps_ScatterSymbolAnims[i].SetAttachedLayersToAnimateSimultaneously(true);
                pAEComps_ScatterSymbolAnims[i].ReplaceLayerWithPhantomSprite(4, pSprites_ScatterSymbol_Sparkles[i]);
	        }

	        pAEComps_WildSymbolAnims = new AnimatingAEComposition[5];
	        pAEComps_WildSymbolAnimsBlank = new AnimatingAEComposition[5];
	        // Wild compositions get no particles, only two separate clones per index.
	        for(int i = 0; i < 5; i++)
	        {
                pAEComps_WildSymbolAnims[i] = pAEComp_SymAnim_SymWild_AECompData.Clone();
		        pAEComps_WildSymbolAnimsBlank[i] = pAEComp_SymAnim_SymWild_AECompData.Clone();
	        }
	
	        pAEComps_BonusSymbolAnims = new AnimatingAEComposition[10];
	        pSprites_BonusSymbol_BnsParticle = new PhantomSprite[10];
	        for(int i = 0; i < 10; i++)
	        {
                // Bonus particle sprites pass true for both flags, where the scatter sparkles pass
                // false. Each wraps its own clone of pParticleSystem_Bns.
                pSprites_BonusSymbol_BnsParticle[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_Bns.Clone(), new PhantomPoint(), 1.0f, true, true);
                pAEComps_BonusSymbolAnims[i] = pAEComp_Bonus_AECompData.Clone();
                pAEComps_BonusSymbolAnims[i].SetAttachedLayersToAnimateSimultaneously(true);
                // Layer 17 of each bonus clone holds that clone's particle sprite.
                // GetBonusLandingAnim later turns off simultaneous animation on the same clone.
                pAEComps_BonusSymbolAnims[i].ReplaceLayerWithPhantomSprite(17, pSprites_BonusSymbol_BnsParticle[i]);
	        }

            //Setup ReelSymbol TileMaps
            string[] pTMapsSymA = new string[] { "SymA" };
            string[] pTMapsSymB = new string[] { "SymB" };
            string[] pTMapsSymC = new string[] { "SymC" };
            string[] pTMapsSymD = new string[] { "SymD" };
            string[] pTMapsSymE = new string[] { "SymE" };
            string[] pTMapsSymF = new string[] { "SymF" };
            string[] pTMapsSymG = new string[] { "SymG" };
            string[] pTMapsSymWild = new string[] { "SymWild" };
            string[] pTMapsSymScatter = new string[] { "SymScatter" };
            string[] pTMapsSymBonus = new string[] { "SymBns" };
            // The blank entries use the SymA tile map name, so blank positions draw SymA's tiles.
            string[] pTMapsBlank = new string[] { "SymA" };

            // Fourteen slots for the fourteen assignments below, one per named MainSymbolsReels
            // value. Each enum value is used both as the array index and as the tile map's id
            // argument.
            pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[14];
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.Wild] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymWild), null, (int)MainSymbolsReels.Wild, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymA] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymA), null, (int)MainSymbolsReels.SymA, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymB] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymB), null, (int)MainSymbolsReels.SymB, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymC] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymC), null, (int)MainSymbolsReels.SymC, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymD] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymD), null, (int)MainSymbolsReels.SymD, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymE] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymE), null, (int)MainSymbolsReels.SymE, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymF] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymF), null, (int)MainSymbolsReels.SymF, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymG] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymG), null, (int)MainSymbolsReels.SymG, 0, 0, 16f);
            // All four blank slots get their own AnimatingTileMap built from the SymA name, each
            // with a different id.
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymBlank] = new AnimatingTileMap(GetPhantomTileMap(pTMapsBlank), null, (int)MainSymbolsReels.SymBlank, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymBlank1] = new AnimatingTileMap(GetPhantomTileMap(pTMapsBlank), null, (int)MainSymbolsReels.SymBlank1, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymBlank2] = new AnimatingTileMap(GetPhantomTileMap(pTMapsBlank), null, (int)MainSymbolsReels.SymBlank2, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymBlank3] = new AnimatingTileMap(GetPhantomTileMap(pTMapsBlank), null, (int)MainSymbolsReels.SymBlank3, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.SymScatter] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymScatter), null, (int)MainSymbolsReels.SymScatter, 0, 0, 16f);
            pAnimTileMap_MainStaticSymbols[(int)MainSymbolsReels.Bonus] = new AnimatingTileMap(GetPhantomTileMap(pTMapsSymBonus), null, (int)MainSymbolsReels.Bonus, 0, 0, 16f);

            //Setup ReelSymbol UNITY Sounds
            pSample_aFGCreditStop = GetPhantomSample("aFGCreditStop");
            pSample_aFGCreditSync = GetPhantomSample("aFGCreditSync");
            pSample_aFGLoop2 = GetPhantomSample("aFGLoop2");
            pSample_aFGPushToStartIntro = GetPhantomSample("aFGPushToStartIntro");
            pSample_aFGPushToStartLoop = GetPhantomSample("aFGPushToStartLoop");
            pSample_aFGPushToStartLoopAddOn = GetPhantomSample("aFGPushToStartLoopAddOn");
            pSample_aFGPushToStartOutro2 = GetPhantomSample("aFGPushToStartOutro2");
            pSample_AlarmBell = GetPhantomSample("AlarmBell");
            pSample_BigWin = GetPhantomSample("BigWin");
            pSample_ExtraFG = GetPhantomSample("ExtraFG");
            pSample_FGOutro = GetPhantomSample("FGOutro");
            pSample_FGReel1Anticipation = GetPhantomSample("FGReel1Anticipation");
            pSample_FGReel3Anticipation = GetPhantomSample("FGReel3Anticipation");
            pSample_FGReel5Anticipation = GetPhantomSample("FGReel5Anticipation");
            pSample_FiveOAK = GetPhantomSample("FiveOAK");
            pSample_PlusOneFG = GetPhantomSample("PlusOneFG");
            pSample_PreCog = GetPhantomSample("PreCog");
            pSample_RedEnvelope_Ant_01 = GetPhantomSample("RedEnvelope_Ant_01");
            pSample_RedEnvelope_Ant_02 = GetPhantomSample("RedEnvelope_Ant_02");
            pSample_RedEnvelope_ProgressiveSFX = GetPhantomSample("RedEnvelope_ProgressiveSFX");
            pSample_Reel1Anticipation = GetPhantomSample("Reel1Anticipation");
            pSample_Reel5Anticipation = GetPhantomSample("Reel5Anticipation");
            pSample_Set3_BG_CR1 = GetPhantomSample("Set3_BG_CR1");
            pSample_Set3_BG_CR2 = GetPhantomSample("Set3_BG_CR2");
            pSample_Set3_BG_CR3 = GetPhantomSample("Set3_BG_CR3");
            pSample_Set3_BG_CR4 = GetPhantomSample("Set3_BG_CR4");
            pSample_Set3_BG_CR5 = GetPhantomSample("Set3_BG_CR5");
            pSample_Set3_BG_CR6 = GetPhantomSample("Set3_BG_CR6");
            pSample_Set3_BG_CR7 = GetPhantomSample("Set3_BG_CR7");
            pSample_Set3_BG_CR8 = GetPhantomSample("Set3_BG_CR8");
            pSample_Set3_BG_CR9 = GetPhantomSample("Set3_BG_CR9");
            pSample_Set3_BG_ReelStop14 = GetPhantomSample("Set3_BG_ReelStop1_4");
            pSample_Set3_BG_ReelStop5 = GetPhantomSample("Set3_BG_ReelStop5");
            pSample_DR_GameIntro = GetPhantomSample("DR_GameIntro");
            pSample_FGFireBreathIntro = GetPhantomSample("FGFireBreathIntro");
            // Bang-ups map CR1 to CR9 onto indexes 0 to 8, so index n holds sample CR(n+1). For
            // example, index 4 holds Set3_BG_CR5.
            pSamples_BangUps = new PhantomSample[9];
            pSamples_Stingers = new PhantomSample[9];
            pSamples_BangUps[0] = pSample_Set3_BG_CR1;
            pSamples_BangUps[1] = pSample_Set3_BG_CR2;
            pSamples_BangUps[2] = pSample_Set3_BG_CR3;
            pSamples_BangUps[3] = pSample_Set3_BG_CR4;
            pSamples_BangUps[4] = pSample_Set3_BG_CR5;
            pSamples_BangUps[5] = pSample_Set3_BG_CR6;
            pSamples_BangUps[6] = pSample_Set3_BG_CR7;
            pSamples_BangUps[7] = pSample_Set3_BG_CR8;
            pSamples_BangUps[8] = pSample_Set3_BG_CR9;

            // Each stinger slot gets a new PhantomSample from the parameterless constructor, not
            // one from the bundle.
            pSamples_Stingers[0] = new PhantomSample();
            pSamples_Stingers[1] = new PhantomSample();
            pSamples_Stingers[2] = new PhantomSample();
            pSamples_Stingers[3] = new PhantomSample();
            pSamples_Stingers[4] = new PhantomSample();
            pSamples_Stingers[5] = new PhantomSample();
            pSamples_Stingers[6] = new PhantomSample();
            pSamples_Stingers[7] = new PhantomSample();
            pSamples_Stingers[8] = new PhantomSample();

            // Must be set before SetupRedEnvelopeSprites below, which reads GetMidPoint(10) and
            // GetRect(10).
            pSlotCoords = GetCoordLoader("DragonRisingUNITYCoords"); //cache it - access is constant
            pMaths = GetMathLoader(); //cache it - access is constant
            // Runs last because it uses the fonts, compositions, particle systems, sample and
            // coordinates loaded above.
            SetupRedEnvelopeSprites();
        }

        /// <summary>
        /// Works on the shared pAEComp_Precog, not a clone, and puts a sprite around the uncloned
        /// pParticleSystem_Precog on its layer 0. Every call rewrites that layer on the same object
        /// before building a sprite from it at midpoint 0.
        /// </summary>
        public PhantomSprite GetPrecogParticleAnimation()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            PhantomSprite pPrecogSprite = new PhantomSprite();
            pPrecogSprite = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_Precog, new PhantomPoint(), 1.0f, false, true);
            pAEComp_Precog.ReplaceLayerWithPhantomSprite(0, pPrecogSprite);
            pAEComp_Precog.SetAttachedLayersToAnimateSimultaneously(true);
            pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_Precog);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }

        /// <summary>
        /// Builds an independent big-win or jackpot sprite on each call by cloning the composition
        /// and both particle systems. With true it uses the BigWin composition and BigWin
        /// particles. With false it uses the JackpotWin composition and Jackpot particles. The
        /// frame particles come from pParticleSystem_BigWinFrame in both cases.
        /// </summary>
        public PhantomSprite GetBigWinOrJackpotAnimationAnimation(bool bIsBigWin)
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            PhantomSprite pParticleSprite = new PhantomSprite();
            PhantomSprite pBigWinFrameSprite = new PhantomSprite();
            AnimatingAEComposition pTempAEComp = bIsBigWin ? pAEComp_BigWin_AECompData.Clone() : pAEComp_JackpotWin_AECompData.Clone();
            pParticleSprite = PhantomSpriteFactory.CreateParticleSprite(bIsBigWin ? pParticleSystem_BigWin.Clone() : pParticleSystem_Jackpot.Clone(), new PhantomPoint(), 1.0f, true, true);
            pBigWinFrameSprite = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_BigWinFrame.Clone(), new PhantomPoint(), 1.0f, true, true);
            // Layer 28 takes the win particles and layer 27 the frame; both replacements pass
            // false.
            pTempAEComp.ReplaceLayerWithPhantomSprite(28, pParticleSprite, false);
            pTempAEComp.ReplaceLayerWithPhantomSprite(27, pBigWinFrameSprite, false);
            pTempAEComp.SetAttachedLayersToAnimateSimultaneously(true);
            pPhantomSprite.CreateFromAnimatingAEComposition(pTempAEComp);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0)); 
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }

        /// <summary>
        /// Clones the Kind particle system but writes it into layer 0 of the shared five-of-a-kind
        /// composition. Each call therefore replaces that layer on the one shared object.
        /// </summary>
        public PhantomSprite GetFOAKAnimation()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            PhantomSprite pKindParticle = new PhantomSprite();
            pKindParticle.CreateFromParticleSystem(pParticleSystem_Kind.Clone());
            pAEComp_FiveOfAKind_FiveOfAKind_AECompData.ReplaceLayerWithPhantomSprite(0, pKindParticle, false);
            pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_FiveOfAKind_FiveOfAKind_AECompData);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }

        /// <summary>
        /// Wraps the prebuilt bonus clone for iReelID (0 to 9) instead of cloning again. It then
        /// sets that clone's attached layers to not animate together, which undoes the true set in
        /// InitializeAssets for that clone.
        /// </summary>
        public PhantomSprite GetBonusLandingAnim(int iReelID)
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            AnimatingAEComposition[] pTempAEComp = pAEComps_BonusSymbolAnims;
	        pPhantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pTempAEComp[iReelID], new PhantomPoint(), 1.0f);
            pPhantomSprite.GetAEComp().SetAttachedLayersToAnimateSimultaneously(false);
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }

        /// <summary>
        /// Clones the free-spin bonus composition on each call and selects tile 0, so the sprites
        /// from separate calls use separate compositions.
        /// </summary>
        public PhantomSprite GetBonusRetrigAnim()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_SymAnim_FSSymBonus_AECompData.Clone());
            pPhantomSprite.SetFadeLevel(0.0f);
            pPhantomSprite.SetCurrentTile(0);
            return pPhantomSprite;
        }

        /// <summary>
        /// These four properties return fields set by SetupRedEnvelopeSprites, and they are null
        /// until InitializeAssets has run.
        /// </summary>
        public PhantomSprite LeftEnvelopeSprite
        {
            get {
                return leftDragon;
            }
        }
        public PhantomSprite RightEnvelopeSprite
        {
            get
            {
                return rightDragon;
            }
        }
        public IQueuedAction RedEnvelopeBonusActions
        {
            get
            {
                return introAction;
            }
        }
        public SpriteManager RedEnvelopeSpriteManager
        {
            get
            {
                return spriteManager;
            }
        }

        /// <summary>
        /// Builds the red-envelope feature once: the dragon, envelope and text sprites, their
        /// layers in spriteManager, and one ConsecutiveAction tree stored in introAction. The
        /// stages run in this order: the progressive sound; the dragons fade in and animate; the
        /// envelope intro, with sparks, shower and fireworks running alongside; the idle envelope
        /// while the dragons fade out; a 2000 wait; the idle envelope and text fade out; the outro
        /// envelope; a 1000 wait; and finally the outro sprite fades out.
        /// </summary>
        private void SetupRedEnvelopeSprites()
        {
            int i;
            int iSpriteMBFront = 0;
            int iDragon = 0;
            int iTally = 1;
            // Layer 0 (iDragon) holds the two dragons and layer 1 (iTally) holds the envelope
            // sprites and text. The manager itself is built with iSpriteMBFront, which is also 0.
            spriteManager = new SpriteManager(iSpriteMBFront);
            spriteManager.PushLayer(iTally);
            spriteManager.InsertLayer(iDragon, iTally);
            // Both dragons wrap the shared start compositions directly, not clones.
            leftDragon = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_RedEnvelope_DragonSymbolStartLeft_AECompData, new PhantomPoint(0, 0), 0.0f);
            rightDragon = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_RedEnvelope_DragonSymbolStartRight_AECompData, new PhantomPoint(0, 0), 0.0f);
            // The text sprite starts empty, centred on coordinate entry 10 and limited to that
            // rect's width.
            tallyText = PhantomSpriteFactory.CreateFontSprite(pFont_RedPacketFont, pSlotCoords.GetMidPoint(10), 0.0f, string.Empty, pSlotCoords.GetRect(10).w);
            redTallyTextSetter = new TextStringSetter();
            // The intro composition is cloned, so the particle sprites placed in it leave the
            // loaded field unchanged.
            AnimatingAEComposition pEnvelopeAECompIntro = pAEComp_RedEnvelope_RedPacketIntro_AECompData.Clone();
            // The layer lists come from RedPacketAECompLayer: four yellow sparkle layers and two
            // red trail layers. Each is paired by index with a sprite built below.
            int[] parryIntroYellowSparksLayers = { (int)RedPacketAECompLayer.YellowSparkle1, (int)RedPacketAECompLayer.YellowSparkle2, (int)RedPacketAECompLayer.YellowSparkle3, (int)RedPacketAECompLayer.YellowSparkle4 };
            int[] parryIntroRedTrailLayers = { (int)RedPacketAECompLayer.RedTrail1, (int)RedPacketAECompLayer.RedTrail2 };
	        PhantomSprite[] pYellowSparks = new PhantomSprite[parryIntroYellowSparksLayers.Length];
            for (i = 0; i < pYellowSparks.Length; i++)
	        {
                // Every sparkle and trail sprite wraps its own clone of its particle system, so
                // all six emit independently.
                pYellowSparks[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_YellowSparks.Clone(), new PhantomPoint(0.5f, 0.5f),0, false, false);
                pEnvelopeAECompIntro.ReplaceLayerWithPhantomSprite(parryIntroYellowSparksLayers[i], pYellowSparks[i]);
	        }
	        PhantomSprite[] pRedTrails = new PhantomSprite[parryIntroRedTrailLayers.Length];
            for (i = 0; i < pRedTrails.Length; i++)
	        {
		        pRedTrails[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_RedTrail.Clone(), new PhantomPoint(0.5f, 0.5f),0, false, false);
		        pEnvelopeAECompIntro.ReplaceLayerWithPhantomSprite(parryIntroRedTrailLayers[i], pRedTrails[i]);
	        }
	        // Shower particles go into layer 14 and green fireworks into layer 15 of the same
	        // intro clone, both with the false flag.
	        PhantomSprite pEnvelopeShowerEnemy = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_EnvelopeShower.Clone(), new PhantomPoint(0.5f, 0.5f), 0.0f, false, false);
            int parryIntroWildCardLayer = 14;
            pEnvelopeAECompIntro.ReplaceLayerWithPhantomSprite(parryIntroWildCardLayer, pEnvelopeShowerEnemy, false);
	        PhantomSprite pGreenFireWorks = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_GreenFireWorks.Clone(), new PhantomPoint(0.5f, 0.5f), 0.0f, false, false);
	        int parryIntroGreenFireWorksLayer = 15;
	        pEnvelopeAECompIntro.ReplaceLayerWithPhantomSprite(parryIntroGreenFireWorksLayer, pGreenFireWorks, false);
	        PhantomSprite pEnvelopeSpriteIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(pEnvelopeAECompIntro, new PhantomPoint(0.5f, 0.5f), 0.0f);
            // The idle sprite wraps the shared wait composition uncloned. The outro composition is
            // cloned, and its emitter goes on layer 6.
            PhantomSprite pEnvelopeSpriteIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_RedEnvelope_RedPacketWait_AECompData, new PhantomPoint(0.5f, 0.5f), 0.0f);
            PhantomSprite pEnvelopeEmmiterOut = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_EnvelopeOutro.Clone(), new PhantomPoint(0.5f, 0.5f), 0.0f, false, false);
	        AnimatingAEComposition pEnvelopeAECompOutro = pAEComp_RedEnvelope_RedPacketOut_AECompData.Clone();
	        pEnvelopeAECompOutro.ReplaceLayerWithPhantomSprite(6, pEnvelopeEmmiterOut, false);
            PhantomSprite pEnvelopeSpriteOutro = PhantomSpriteFactory.CreateAnimatingAECompSprite(pEnvelopeAECompOutro, new PhantomPoint(0.5f, 0.5f), 0.0f);
            // The idle, intro and outro envelopes and the text go on the tally layer; the dragons
            // go on the dragon layer.
            spriteManager.PushNewSpriteToLayer(pEnvelopeSpriteIdle, iTally);
            spriteManager.PushNewSpriteToLayer(pEnvelopeSpriteIntro, iTally);
            spriteManager.PushNewSpriteToLayer(pEnvelopeSpriteOutro, iTally);
            spriteManager.PushNewSpriteToLayer(tallyText, iTally);
            spriteManager.PushNewSpriteToLayer(leftDragon, iDragon);
            spriteManager.PushNewSpriteToLayer(rightDragon, iDragon);
            // Plays the progressive sound through rightDragon with 500 as its timing argument.
            // This is the first stage of the chain.
            PlaySoundViaSpriteAction pEnvelopeSound = new PlaySoundViaSpriteAction(rightDragon, pSample_RedEnvelope_ProgressiveSFX, 500.0f);
            // The dragons fade from 0 to 1, and both start actions run for their composition's
            // full animation duration. Only the start actions are added with the true flag.
            SimultaneousAction pIntroDragonFade = new SimultaneousAction();
            pIntroDragonFade.AddAction(new FadeSpriteQueuedAction(leftDragon, 0, 1.0f, 0.0f));
            pIntroDragonFade.AddAction(new FadeSpriteQueuedAction(rightDragon, 0, 1.0f, 0.0f));
            pIntroDragonFade.AddAction(new StartAnimationAction(leftDragon, leftDragon.GetAnimatingAEComp().GetAnimationDuration()), true);
            pIntroDragonFade.AddAction(new StartAnimationAction(rightDragon, rightDragon.GetAnimatingAEComp().GetAnimationDuration()), true);
            // The dragons fade from 1 to 0. This runs inside the idle stage, so they leave as the
            // idle envelope appears.
            SimultaneousAction pOutroDragonFade = new SimultaneousAction();
            pOutroDragonFade.AddAction(new FadeSpriteQueuedAction(leftDragon, 1.0f, 0.0f, 0.0f));
            pOutroDragonFade.AddAction(new FadeSpriteQueuedAction(rightDragon, 1.0f, 0.0f, 0.0f));
            //Intro Envelope Sparks
	        SimultaneousAction pIntroSparks = new SimultaneousAction();
            // Each trail and sparkle gets a fade from 0 to 1 and an animation start added side by
            // side, so all six particles come on together.
            for (i = 0; i < pRedTrails.Length; i++)
	        {
                IQueuedAction pRedTrailFade = new FadeSpriteQueuedAction(pRedTrails[i], 0.0f, 1.0f, 0.0f);
                pIntroSparks.AddAction(pRedTrailFade);
                pRedTrailFade = new StartAnimationAction(pRedTrails[i]);
                pIntroSparks.AddAction(pRedTrailFade);
	        }
            for (i = 0; i < pYellowSparks.Length; i++)
	        {
                IQueuedAction pYellowSparkFade = new FadeSpriteQueuedAction(pYellowSparks[i], 0.0f, 1.0f, 0.0f);
                pIntroSparks.AddAction(pYellowSparkFade);
                pYellowSparkFade = new StartAnimationAction(pYellowSparks[i]);
                pIntroSparks.AddAction(pYellowSparkFade);
	        }
	        // These offsets use the same units as the other waits. Within the envelope intro
	        // stage, the shower starts after 500 and the fireworks after 1700.
	        float fWildTimeStart = 500.0f;
	        float fBoomFromEnvelope = 1700.0f;
	        //Intro Wildcard Enemy
	        ConsecutiveAction pWildIntroConsecutive = new ConsecutiveAction();
	        pWildIntroConsecutive.Enqueue(new WaitAction(fWildTimeStart), fWildTimeStart); //start wait offset
            pWildIntroConsecutive.Enqueue(new FadeSpriteQueuedAction(pEnvelopeShowerEnemy, 0.0f, 1.0f, 0.0f), 0.0f);
            pWildIntroConsecutive.Enqueue(new StartAnimationAction(pEnvelopeShowerEnemy), 0.0f);
            //Intro Red Telly Fade In
            SimultaneousAction pRedTallyIntro = new SimultaneousAction();
            pRedTallyIntro.AddAction(new FadeSpriteQueuedAction(TallyTextSprite, 0.0f, 1.0f, 500.0f));
            pRedTallyIntro.AddAction(new SetTextQueuedAction(TallyTextSprite, RedTallyTextSetter), true);
            //Finish logic			
            ConsecutiveAction pRedTallyOutro = new ConsecutiveAction();
            pRedTallyOutro.Enqueue(new WaitAction(3000.0f), 3000.0f); //start wait offset
            pRedTallyOutro.Enqueue(new FadeSpriteQueuedAction(pEnvelopeSpriteIntro, 1.0f, 0.0f, 0.0f));
            //Start 
            ConsecutiveAction pWildFireConsecutive = new ConsecutiveAction();
            pWildFireConsecutive.Enqueue(new WaitAction(fBoomFromEnvelope), fBoomFromEnvelope); //boom from envelopefinish offset
            pWildFireConsecutive.Enqueue(new FadeSpriteQueuedAction(pGreenFireWorks, 0.0f, 1.0f, 0.0f), 0.0f);
            pWildFireConsecutive.Enqueue(new StartAnimationAction(pGreenFireWorks, 2000), 2000.0f);
            pWildFireConsecutive.Enqueue(pRedTallyIntro, pRedTallyIntro.TimeInfo.Duration);
            pWildFireConsecutive.Enqueue(pRedTallyOutro, 0.0f);
	
	        //Intro Envelope Fade In
	        SimultaneousAction pEnvlopeIntroConsecutive = new SimultaneousAction();
            pEnvlopeIntroConsecutive.AddAction(new FadeSpriteQueuedAction(pEnvelopeSpriteIntro, 0.0f, 1.0f, 0.0f));
            pEnvlopeIntroConsecutive.AddAction(new StartAnimationAction(pEnvelopeSpriteIntro, pEnvelopeSpriteIntro.GetAnimatingAEComp().GetAnimationDuration()), true);
            pEnvlopeIntroConsecutive.AddAction(pIntroSparks);
	        pEnvlopeIntroConsecutive.AddAction(pWildIntroConsecutive);
	        pEnvlopeIntroConsecutive.AddAction(pWildFireConsecutive);
	
	        //Idle Envelope Fade In
            SimultaneousAction pEnvlopeIdleConsecutive = new SimultaneousAction();
            pEnvlopeIdleConsecutive.AddAction(new FadeSpriteQueuedAction(pEnvelopeSpriteIdle, 0.0f, 1.0f, 0.0f));
            pEnvlopeIdleConsecutive.AddAction(new StartAnimationAction(pEnvelopeSpriteIdle, pEnvelopeSpriteIdle.GetAnimatingAEComp().GetAnimationDuration()), true);
            pEnvlopeIdleConsecutive.AddAction(pOutroDragonFade);

            //Idle Exit Envelope Fade Out
            SimultaneousAction pEnvelopeIdleFadeOutConsecutive = new SimultaneousAction();
            pEnvelopeIdleFadeOutConsecutive.AddAction(new FadeSpriteQueuedAction(pEnvelopeSpriteIdle, 1.0f, 0.0f, 0.0f), true);
	        pEnvelopeIdleFadeOutConsecutive.AddAction(new FadeSpriteQueuedAction(TallyTextSprite, 1.0f, 0.0f, 500.0f));
	        //Outro Anims
	        SetCurrentTileAction pEmmiterTurnOff = new SetCurrentTileAction(pEnvelopeSpriteOutro, 0);
	        // The outro emitter on layer 6 fades in and starts alongside the outro animation.
	        SimultaneousAction pEnvlopeEmmiterFadeInOutro = new SimultaneousAction();
            pEnvlopeEmmiterFadeInOutro.AddAction(new FadeSpriteQueuedAction(pEnvelopeEmmiterOut, 0.0f, 1.0f, 0.0f), true);
            pEnvlopeEmmiterFadeInOutro.AddAction(new StartAnimationAction(pEnvelopeEmmiterOut));
	        //outro main
	        SimultaneousAction pEnvlopeOutro = new SimultaneousAction();
            pEnvlopeOutro.AddAction(pEmmiterTurnOff);
            pEnvlopeOutro.AddAction(new FadeSpriteQueuedAction(pEnvelopeSpriteOutro, 0.0f, 1.0f, 0.0f));
            pEnvlopeOutro.AddAction(new StartAnimationAction(pEnvelopeSpriteOutro, pEnvelopeSpriteOutro.GetAnimatingAEComp().GetAnimationDuration()), true);
            pEnvlopeOutro.AddAction(pEnvlopeEmmiterFadeInOutro);
            pEnvlopeOutro.AddAction(pWildIntroConsecutive);
	
	        // Stages are enqueued in play order. Each stage is enqueued with its own
	        // TimeInfo.Duration and each wait with its own length. The final fade of the outro
	        // sprite is given no second argument.
	        ConsecutiveAction pEnvelopeConsecutive = new ConsecutiveAction();
            pEnvelopeConsecutive.Enqueue(pEnvelopeSound, pEnvelopeSound.TimeInfo.Duration);
	        pEnvelopeConsecutive.Enqueue(pIntroDragonFade, pIntroDragonFade.TimeInfo.Duration);
	        pEnvelopeConsecutive.Enqueue(pEnvlopeIntroConsecutive, pEnvlopeIntroConsecutive.TimeInfo.Duration);
	        pEnvelopeConsecutive.Enqueue(pEnvlopeIdleConsecutive, pEnvlopeIdleConsecutive.TimeInfo.Duration);
	        pEnvelopeConsecutive.Enqueue(new WaitAction(2000.0f), 2000.0f);
	        pEnvelopeConsecutive.Enqueue(pEnvelopeIdleFadeOutConsecutive, pEnvelopeIdleFadeOutConsecutive.TimeInfo.Duration);
	        pEnvelopeConsecutive.Enqueue(pEnvlopeOutro, pEnvlopeOutro.TimeInfo.Duration);
	        pEnvelopeConsecutive.Enqueue(new WaitAction(1000.0f), 1000.0f);
	        pEnvelopeConsecutive.Enqueue(new FadeSpriteQueuedAction(pEnvelopeSpriteOutro, 1.0f, 0.0f, 0.0f));
            // Only this root is kept, and RedEnvelopeBonusActions exposes it.
            introAction = pEnvelopeConsecutive;
        }
        /// <summary>
        /// Read inside SetupRedEnvelopeSprites after tallyText and redTallyTextSetter are assigned,
        /// so the actions built there receive the created objects.
        /// </summary>
        public PhantomSprite TallyTextSprite
        {
            get {
                return tallyText;
            }
        }
        public TextStringSetter RedTallyTextSetter
        {
            get {
                return redTallyTextSetter;
            } 
        }

        /// <summary>
        /// Clones the Tally1 particle system but writes it into layer 14 of the shared
        /// five-free-games composition, and turns on simultaneous animation there. Every call
        /// changes that one object.
        /// </summary>
        public PhantomSprite GetFiveFreeGamesTransInAnim()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            PhantomSprite pTelly1Particle = new PhantomSprite();
            pTelly1Particle.CreateFromParticleSystem(pParticleSystem_Tally1.Clone());
            pAEComp_Tally_FiveFreeGamesTran_AECompData.ReplaceLayerWithPhantomSprite(14, pTelly1Particle, false);
            pAEComp_Tally_FiveFreeGamesTran_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_Tally_FiveFreeGamesTran_AECompData);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }

        /// <summary>
        /// Uses both the shared press-to-start composition and the uncloned TallyFlames system.
        /// Each call puts a new sprite around that system on layer 31 and sets looping and
        /// simultaneous animation on the shared composition.
        /// </summary>
        public PhantomSprite GetPressToStartLoopAnim()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            PhantomSprite pPressToStartLoop = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_TallyFlames, new PhantomPoint(), 1.0f, true, true);
            pAEComp_PressToStart_PresstoStartIdle_AECompData.ReplaceLayerWithPhantomSprite(31, pPressToStartLoop, false);
            pAEComp_PressToStart_PresstoStartIdle_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_PressToStart_PresstoStartIdle_AECompData.SetLoopFlag(true);
            pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_PressToStart_PresstoStartIdle_AECompData);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
        /// <summary>
        /// Returns a bare particle sprite over a fresh Transition clone, with no composition.
        /// </summary>
        public PhantomSprite GetPressToStartClickedAnim()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            pPhantomSprite.CreateFromParticleSystem(pParticleSystem_Transition.Clone());
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
        /// <summary>
        /// Clones the tally-transition composition so each call gets its own copy, and places a
        /// Tally particle sprite on layer 11 of the clone.
        /// </summary>
        public PhantomSprite GetTallyTransIn()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            AnimatingAEComposition pTempAEComp = pAEComp_TallyINOUT_TallyIn_AECompData.Clone();
            PhantomSprite pParticle = new PhantomSprite();
            pParticle.CreateFromParticleSystem(pParticleSystem_Tally.Clone());
            pTempAEComp.ReplaceLayerWithPhantomSprite(11, pParticle, false);
            pTempAEComp.SetAttachedLayersToAnimateSimultaneously(true);
            pPhantomSprite.CreateFromAnimatingAEComposition(pTempAEComp);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
        /// <summary>
        /// Clones the same TallyIn composition and flips its playback to serve as the exit. Layer
        /// 11 is not replaced here, so it keeps the composition's loaded content.
        /// </summary>
        public PhantomSprite GetTallyTransOut()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            AnimatingAEComposition pTempAEComp = pAEComp_TallyINOUT_TallyIn_AECompData.Clone();
	        pTempAEComp.FlipPlayback();
	        pPhantomSprite.CreateFromAnimatingAEComposition(pTempAEComp);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
        /// <summary>
        /// Wraps the shared Tally_Idle composition uncloned.
        /// </summary>
        public PhantomSprite GetTallyCountupAnim()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_Tally_TallyCountUp_AECompData);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
        /// <summary>
        /// The text starts empty, centred on coordinate rect 8 and drawn within that rect's width.
        /// </summary>
        public PhantomSprite GetTallyFontSprite()
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            pPhantomSprite.CreateFromText(string.Empty, pFont_TallyFont);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetRect(8).Center());
            pPhantomSprite.SetDrawWithinWidth(pSlotCoords.GetRect(8).w);
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
        /// <summary>
        /// Picks the one-, two- or three-retrigger shared composition by iNumberOfFSAwarded, writes
        /// a fresh Retrig particle clone into its layer 0, and builds the sprite from it; for
        /// example, 2 selects the Two composition. A value other than 1, 2 or 3 matches neither
        /// switch. The particle is then never placed, and the sprite is returned without being
        /// built from a composition, though it is still positioned and faded.
        /// </summary>
        public PhantomSprite GetRetriggerAnimation(int iNumberOfFSAwarded)
        {
            PhantomSprite pPhantomSprite = new PhantomSprite();
            PhantomSprite pRetriggerParticle = new PhantomSprite();
            pRetriggerParticle.CreateFromParticleSystem(pParticleSystem_Retrig.Clone());
            switch (iNumberOfFSAwarded)
            {
                case 1:
                    pAEComp_Retrigger_OneRetrigger_AECompData.ReplaceLayerWithPhantomSprite(0, pRetriggerParticle, false);
                    break;
                case 2:
                    pAEComp_Retrigger_TwoRetrigger_AECompData.ReplaceLayerWithPhantomSprite(0, pRetriggerParticle, false);
                    break;
                case 3:
                    pAEComp_Retrigger_ThreeRetrigger_AECompData.ReplaceLayerWithPhantomSprite(0, pRetriggerParticle, false);
                    break;
            }
            switch (iNumberOfFSAwarded)
            {
                case 1:
                    pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_Retrigger_OneRetrigger_AECompData);
                    break;
                case 2:
                    pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_Retrigger_TwoRetrigger_AECompData);
                    break;
                case 3:
                    pPhantomSprite.CreateFromAnimatingAEComposition(pAEComp_Retrigger_ThreeRetrigger_AECompData);
                    break;
            }
            // Simultaneous animation is set on all three shared compositions on every call,
            // whatever the count, and after the sprite has been built.
            pAEComp_Retrigger_OneRetrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Retrigger_TwoRetrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Retrigger_ThreeRetrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pPhantomSprite.SetMidPosition(pSlotCoords.GetMidPoint(0));
            pPhantomSprite.SetFadeLevel(0.0f);
            return pPhantomSprite;
        }
    }
}
