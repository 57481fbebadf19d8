/*
 * Fetches every art, sound, particle, font, texture and data asset this game uses from its bundle
 * by name and stores each in a field, grouped by asset type. Arrays are sized first and then
 * filled by index, so the index a caller reads must match the slot written here. After the
 * loading, the Red Envelope bonus intro is built from those loaded assets: a sprite manager with
 * one layer, two dragon sprites, a cloned jackpot overlay whose layers are swapped for particle
 * sprites, a tally text sprite, and a tree of queued actions. The IRedEnvelopeAssets properties at
 * the end hand these pieces to other code.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRedPhoenix
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// The Unity IL2CPP attributes drop the generated null, array-bounds and divide-by-zero checks
    /// for this class, so every index used on the arrays below must stay within the sizes set in
    /// InitializeAssets.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class SuperRedPhoenixAssetMap : AssetMap, IRedEnvelopeAssets
    {
        #region Assets

        /// <summary>
        /// Each public field stays null until InitializeAssets has run, and each is set from one
        /// named lookup there.
        /// </summary>
        public AnimatingAEComposition pAEComp_CelebrationAnimations_BigWin_AECompData; //CelebrationAnimations_BigWin_AECompData.txt
        public AnimatingAEComposition pAEComp_CelebrationAnimations_JackpotAnimation_AECompData; 
        /// <summary>
        /// Sized to 8 in InitializeAssets; slots 0 to 7 hold help pages 01 to 08 in order.
        /// </summary>
        public AnimatingAEComposition[] pAECompsHelpPages;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolHPayline_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolH_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolIPayline_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolI_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolJPayline_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolJ_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolHPayline_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolH_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolIPayline_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolI_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolJPayline_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolJ_AECompData;
        public AnimatingAEComposition pAEComp_SuperRedPhoenixAELayout_ReelFrameBase_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_BonusSymbol_AECompData;
        public AnimatingAEComposition pAEComp_SuperRedPhoenixAELayout_ReelFrameFS_AECompData;
        public AnimatingAEComposition pAEComp_SuperRedPhoenixAELayout_Background_AECompData;//SuperRedPhoenixAELayout.txt
        public AnimatingAEComposition pAEComp_SuperRedPhoenixAELayout_ReelBackground_AECompData;
        /// <summary>
        /// Sized to 23, but only slots 0 and 5 to 22 are assigned, so slots 1 to 4 stay null and
        /// callers must not expect a composition there.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_Symbols;
        public AnimatingAEComposition pAEComp_PickUmAnimations_PickUmBlue_AECompData;
        public AnimatingAEComposition pAEComp_PickUmAnimations_PickUmGreen_AECompData;
        public AnimatingAEComposition pAEComp_PickUmAnimations_PickUmPurple_AECompData;
        public AnimatingAEComposition pAEComp_PickUmAnimations_PickUmStill_AECompData;
        public AnimatingAEComposition pAEComp_PickUmAnimations_PickUmYellow_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_LeftSymbolAnimation_AECompData;
        public AnimatingAEComposition pAEComp_JackpotCards_RightSymbolAnimation_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_WildPaylineAnimation_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnimations_WildSymbol_AECompData;
        public AnimatingAEComposition pAEComp_CelebrationAnimations_CreditsWonCycle_AECompData;
        public AnimatingAEComposition pAEComp_CelebrationAnimations_CreditsWonExit_AECompData;
        public AnimatingAEComposition pAEComp_CelebrationAnimations_CreditsWonEnter_AECompData;
        public AnimatingAEComposition pAEComp_CelebrationAnimations_Retrigger_AECompData;
        /// <summary>
        /// Three entries, filled from RP_BG_Ant1_01 to RP_BG_Ant3_01 in that order.
        /// </summary>
        public PhantomSample[] pSamples_BonusAnt;//HelperExperienceSounds.txt
        /// <summary>
        /// Two entries, RedEnvelope_Ant_01 at index 0 and RedEnvelope_Ant_02 at index 1.
        /// </summary>
        public PhantomSample[] pSamples_RedEnvAnt;//RedEnvelopeSounds.txt
        public PhantomSample pSample_RP_CreditRackStop_01;
        public PhantomSample pSample_RP_CreditRackSync_01;
        /// <summary>
        /// Loaded from the same sample name as pSample_RP_CreditRackSync_01.
        /// </summary>
        public PhantomSample pSample_TallyBangup;
        public PhantomSample pSample_RP_FGLoop_01;
        public PhantomSample pSample_RP_FG_WaitLoop_02;
        public PhantomSample pSample_RP_OutroTransition_01;
        public PhantomSample pSample_RP_Touch_01;
        public PhantomSample pSample_RP_TransToChooseGame_01;
        public PhantomSample pSample_RP_TransToFreeGame_01;
        public PhantomSample pSample_SRP_BigWin_NoWingFlap;
        public PhantomSample pSample_SRP_PhoenixExpanding_NoHawk;
        public PhantomSample pSample_SRP_PreCog_NoWingFlap;
        public PhantomSample pSample_SRP_WingFlapOnly;
        public PhantomSample pSample_Game_Intro;
        public PhantomSample pSample_SRP_WildStack_WithFakeHawk;
        public PhantomSample pSample_RedEnvelope_ProgressiveSFX;//RPIntroWithRedEnvelopeBonus.txt
        public PhantomSample pSample_Set3_Coins;
        public PhantomSample pSample_Set3_CoinsAndGems;
        public PhantomSample pSample_AlarmBell;
        public PhantomSample pSample_HE_FGTrigger_01;
        /// <summary>
        /// Nine entries, ST1_BG_CR1 at index 0 through ST1_BG_CR9 at index 8.
        /// </summary>
        public PhantomSample[] pSamples_BangUp;//ST1_BG_CR1.txt
        public PhantomSample pSample_ST_BG_ReelStop1to4;
        public PhantomSample pSample_ST_BG_ReelStop5;
        public CoordLoader pCoords;
        public MathLoader pMaths;
        public PaylineConfigData pPaylineData;//SuperRedPhoenix_PaylineConfiguration.txt
        public PhantomParticleSystem pParticle_FireWorkHit;
        public PhantomParticleSystem pParticle_FireWorkSplash;
        public PhantomParticleSystem pParticle_FollowFlame;
        public PhantomParticleSystem pParticle_RedRain;
        public PhantomParticleSystem pParticle_WildSymbolParticle;
        public PhantomParticleSystem pParticle_FlameTransfer;
        public PhantomParticleSystem pParticle_WildSparksAnim;
        /// <summary>
        /// Pool of 20 clones of the wild sparks particle system; reached from outside only through
        /// GetWildPaylineAnimationParticle.
        /// </summary>
        private PhantomParticleSystem[] pSprites_WildAnimationParticles;
        public PhantomFont pFont_FSFont;//Fonts1.txt
        public PhantomFont pFont_RaJackpot;
        public PhantomTexture pTexture_BaseBackGround;
        public PhantomTexture pTexture_FSBackground;
        public PhantomTexture[] pTexturesInfoTextBaseLeft;
        public PhantomTexture[] pTexturesInfoTextBaseRight;
        public PhantomTexture pTextureInfoTextFSLeft;
        public PhantomTexture pTextureInfoTextFSRight;
        public PhantomTileMap pTileMapFSMultiplier;
        /// <summary>
        /// One entry per name in the id list of InitializeAssets, so 25 entries, with slots 20, 21
        /// and 22 set back to null.
        /// </summary>
        public AnimatingTileMap[] pAnims_Symbols;

        #endregion Assets

        /// <summary>
        /// Only forwards the bundle and stage size to AssetMap; no asset field is set here.
        /// </summary>
        public SuperRedPhoenixAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            // Runs the AssetMap setup before any lookup below, since every Get call here reads
            // through the base class.
            base.InitializeAssets();

            // Each size must exceed the highest index written below: 8 help pages, 23 symbol
            // compositions (highest slot 22), 9 bang-up sounds, 3 bonus sounds and 2 red envelope
            // sounds.
            pAECompsHelpPages = new AnimatingAEComposition[8];
            pAEComps_Symbols = new AnimatingAEComposition[23];
            pSamples_BangUp = new PhantomSample[9];
            pSamples_BonusAnt = new PhantomSample[3];
            pSamples_RedEnvAnt = new PhantomSample[2];

                        #region AEComposition
                        pAEComp_CelebrationAnimations_BigWin_AECompData = GetAeComposition("CelebrationAnimations_BigWin_AECompData");
            pAEComp_CelebrationAnimations_JackpotAnimation_AECompData = GetAeComposition(
                "CelebrationAnimations_JackpotAnimation_AECompData");
            pAECompsHelpPages[0] = GetAeComposition("HelpPage_Page01_AECompData");
            pAECompsHelpPages[1] = GetAeComposition("HelpPage_Page02_AECompData");
            pAECompsHelpPages[2] = GetAeComposition("HelpPage_Page03_AECompData");
            pAECompsHelpPages[3] = GetAeComposition("HelpPage_Page04_AECompData");
            pAECompsHelpPages[4] = GetAeComposition("HelpPage_Page05_AECompData");
            pAECompsHelpPages[5] = GetAeComposition("HelpPage_Page06_AECompData");
            pAECompsHelpPages[6] = GetAeComposition("HelpPage_Page07_AECompData");
            pAECompsHelpPages[7] = GetAeComposition("HelpPage_Page08_AECompData");
            pAEComp_JackpotCards_LeftSymbolHPayline_AECompData = GetAeComposition(
                "JackpotCards_LeftSymbolHPayline_AECompData");
            pAEComp_JackpotCards_LeftSymbolH_AECompData = GetAeComposition("JackpotCards_LeftSymbolH_AECompData");
            pAEComp_JackpotCards_LeftSymbolIPayline_AECompData = GetAeComposition(
                "JackpotCards_LeftSymbolIPayline_AECompData");
            pAEComp_JackpotCards_LeftSymbolI_AECompData = GetAeComposition("JackpotCards_LeftSymbolI_AECompData");
            pAEComp_JackpotCards_LeftSymbolJPayline_AECompData = GetAeComposition(
                "JackpotCards_LeftSymbolJPayline_AECompData");
            pAEComp_JackpotCards_LeftSymbolJ_AECompData = GetAeComposition("JackpotCards_LeftSymbolJ_AECompData");
            pAEComp_JackpotCards_RightSymbolHPayline_AECompData = GetAeComposition(
                "JackpotCards_RightSymbolHPayline_AECompData");
            pAEComp_JackpotCards_RightSymbolH_AECompData = GetAeComposition("JackpotCards_RightSymbolH_AECompData");
            pAEComp_JackpotCards_RightSymbolIPayline_AECompData = GetAeComposition(
                "JackpotCards_RightSymbolIPayline_AECompData");
            pAEComp_JackpotCards_RightSymbolI_AECompData = GetAeComposition("JackpotCards_RightSymbolI_AECompData");
            pAEComp_JackpotCards_RightSymbolJPayline_AECompData = GetAeComposition(
                "JackpotCards_RightSymbolJPayline_AECompData");
            pAEComp_JackpotCards_RightSymbolJ_AECompData = GetAeComposition("JackpotCards_RightSymbolJ_AECompData");
            pAEComp_SuperRedPhoenixAELayout_ReelFrameFS_AECompData = GetAeComposition(
                "SuperRedPhoenixAELayout_ReelFrameFS_AECompData");
            pAEComp_SuperRedPhoenixAELayout_Background_AECompData = GetAeComposition(
                "SuperRedPhoenixAELayout_Background_AECompData");
            pAEComp_SuperRedPhoenixAELayout_ReelBackground_AECompData = GetAeComposition(
                "SuperRedPhoenixAELayout_ReelBackground_AECompData");
            pAEComp_SuperRedPhoenixAELayout_ReelFrameBase_AECompData = GetAeComposition(
                "SuperRedPhoenixAELayout_ReelFrameBase_AECompData");
            pAEComp_SymbolAnimations_BonusSymbol_AECompData = GetAeComposition(
                "SymbolAnimations_BonusSymbol_AECompData");
            // Slot 0 uses the same composition name as
            // pAEComp_SymbolAnimations_WildPaylineAnimation_AECompData, and slots 5 to 15 follow
            // the symbol order of the id list further down, where index 5 is ASymbol and index 15
            // is BonusSymbol.
            pAEComps_Symbols[0] = GetAeComposition("SymbolAnimations_WildPaylineAnimation_AECompData");
            pAEComps_Symbols[5] = GetAeComposition("SymbolAnimations_ASymbol_AECompData");
            pAEComps_Symbols[6] = GetAeComposition("SymbolAnimations_BSymbol_AECompData");
            pAEComps_Symbols[7] = GetAeComposition("SymbolAnimations_CSymbol_AECompData");
            pAEComps_Symbols[8] = GetAeComposition("SymbolAnimations_DSymbol_AECompData");
            pAEComps_Symbols[9] = GetAeComposition("SymbolAnimations_ESymbol_AECompData");
            pAEComps_Symbols[10] = GetAeComposition("SymbolAnimations_FSymbol_AECompData");
            pAEComps_Symbols[11] = GetAeComposition("SymbolAnimations_GSymbol_AECompData");
            pAEComps_Symbols[12] = GetAeComposition("SymbolAnimations_HSymbol_AECompData");
            pAEComps_Symbols[13] = GetAeComposition("SymbolAnimations_ISymbol_AECompData");
            pAEComps_Symbols[14] = GetAeComposition("SymbolAnimations_JSymbol_AECompData");
            pAEComps_Symbols[15] = GetAeComposition("SymbolAnimations_BonusSymbol_AECompData");
            pAEComps_Symbols[20] = GetAeComposition("SymbolAnimations_WildPaylineAnimationC_AECompData");
            pAEComps_Symbols[21] = GetAeComposition("SymbolAnimations_WildPaylineAnimationA_AECompData");
            pAEComps_Symbols[22] = GetAeComposition("SymbolAnimations_WildPaylineAnimationB_AECompData");
            // Slots 16 to 19 take jackpot card payline compositions, three from the right side and
            // the J one from the left, requested by the same names as the single jackpot card
            // fields above.
            pAEComps_Symbols[16] = GetAeComposition("JackpotCards_RightSymbolHPayline_AECompData");
            pAEComps_Symbols[17] = GetAeComposition("JackpotCards_RightSymbolIPayline_AECompData");
            pAEComps_Symbols[18] = GetAeComposition("JackpotCards_RightSymbolJPayline_AECompData");
            pAEComps_Symbols[19] = GetAeComposition("JackpotCards_LeftSymbolJPayline_AECompData");
            pAEComp_PickUmAnimations_PickUmBlue_AECompData = GetAeComposition("PickUmAnimations_PickUmBlue_AECompData");
            pAEComp_PickUmAnimations_PickUmGreen_AECompData = GetAeComposition(
                "PickUmAnimations_PickUmGreen_AECompData");
            pAEComp_PickUmAnimations_PickUmPurple_AECompData = GetAeComposition(
                "PickUmAnimations_PickUmPurple_AECompData");
            pAEComp_PickUmAnimations_PickUmStill_AECompData = GetAeComposition(
                "PickUmAnimations_PickUmStill_AECompData");
            pAEComp_PickUmAnimations_PickUmYellow_AECompData = GetAeComposition(
                "PickUmAnimations_PickUmYellow_AECompData");
            pAEComp_JackpotCards_LeftSymbolAnimation_AECompData = GetAeComposition(
                "JackpotCards_LeftSymbolAnimation_AECompData");
            pAEComp_JackpotCards_RightSymbolAnimation_AECompData = GetAeComposition(
                "JackpotCards_RightSymbolAnimation_AECompData");
            pAEComp_SymbolAnimations_WildPaylineAnimation_AECompData = GetAeComposition(
                "SymbolAnimations_WildPaylineAnimation_AECompData");
            pAEComp_SymbolAnimations_WildSymbol_AECompData = GetAeComposition("SymbolAnimations_WildSymbol_AECompData");
            pAEComp_CelebrationAnimations_CreditsWonCycle_AECompData =
                GetAeComposition("CelebrationAnimations_CreditsWonCycle_AECompData");
            pAEComp_CelebrationAnimations_CreditsWonExit_AECompData =
                GetAeComposition("CelebrationAnimations_CreditsWonExit_AECompData");
            pAEComp_CelebrationAnimations_CreditsWonEnter_AECompData = GetAeComposition("CelebrationAnimations_CreditsWonEnter_AECompData");
            pAEComp_CelebrationAnimations_Retrigger_AECompData = GetAeComposition(
                "CelebrationAnimations_Retrigger_AECompData");
            #endregion AEComposition

            #region Sounds
            pSamples_BonusAnt[0] = GetPhantomSample("RP_BG_Ant1_01");
            pSamples_BonusAnt[1] = GetPhantomSample("RP_BG_Ant2_01");
            pSamples_BonusAnt[2] = GetPhantomSample("RP_BG_Ant3_01");
            pSample_RP_CreditRackStop_01 = GetPhantomSample("RP_CreditRackStop_01");
            pSample_RP_CreditRackSync_01 = GetPhantomSample("RP_CreditRackSync_01");
            // Requests the same sample name as the line above, so the tally bang-up and the credit
            // rack sync are the same sound asset.
            pSample_TallyBangup = GetPhantomSample("RP_CreditRackSync_01");
            pSample_RP_FGLoop_01 = GetPhantomSample("RP_FGLoop_01");
            pSample_RP_FG_WaitLoop_02 = GetPhantomSample("RP_FG_WaitLoop_02");
            pSample_RP_OutroTransition_01 = GetPhantomSample("RP_OutroTransition_01");
            pSample_RP_Touch_01 = GetPhantomSample("RP_Touch_01");
            pSample_RP_TransToChooseGame_01 = GetPhantomSample("RP_TransToChooseGame_01");
            pSample_RP_TransToFreeGame_01 = GetPhantomSample("RP_TransToFreeGame_01");
            pSample_SRP_BigWin_NoWingFlap = GetPhantomSample("SRP_BigWin_NoWingFlap");
            pSample_SRP_PhoenixExpanding_NoHawk = GetPhantomSample("SRP_PhoenixExpanding_NoHawk");
            pSample_SRP_PreCog_NoWingFlap = GetPhantomSample("SRP_PreCog_NoWingFlap");
            pSample_SRP_WingFlapOnly = GetPhantomSample("SRP_WingFlapOnly");
            pSample_Game_Intro = GetPhantomSample("Game_Intro");
            pSample_SRP_WildStack_WithFakeHawk = GetPhantomSample("SRP_WildStack_WithFakeHawk");
            pSamples_RedEnvAnt[0] = GetPhantomSample("RedEnvelope_Ant_01");
            pSamples_RedEnvAnt[1] = GetPhantomSample("RedEnvelope_Ant_02");
            pSample_RedEnvelope_ProgressiveSFX = GetPhantomSample("RedEnvelope_ProgressiveSFX");
            pSample_Set3_Coins = GetPhantomSample("Set3_Coins");
            pSample_Set3_CoinsAndGems = GetPhantomSample("Set3_CoinsAndGems");
            pSample_AlarmBell = GetPhantomSample("AlarmBell");
            pSample_HE_FGTrigger_01 = GetPhantomSample("HE_FGTrigger_01");
            pSamples_BangUp[0] = GetPhantomSample("ST1_BG_CR1");
            pSamples_BangUp[1] = GetPhantomSample("ST1_BG_CR2");
            pSamples_BangUp[2] = GetPhantomSample("ST1_BG_CR3");
            pSamples_BangUp[3] = GetPhantomSample("ST1_BG_CR4");
            pSamples_BangUp[4] = GetPhantomSample("ST1_BG_CR5");
            pSamples_BangUp[5] = GetPhantomSample("ST1_BG_CR6");
            pSamples_BangUp[6] = GetPhantomSample("ST1_BG_CR7");
            pSamples_BangUp[7] = GetPhantomSample("ST1_BG_CR8");
            pSamples_BangUp[8] = GetPhantomSample("ST1_BG_CR9");
            pSample_ST_BG_ReelStop1to4 = GetPhantomSample("ST_BG_ReelStop1to4");
            pSample_ST_BG_ReelStop5 = GetPhantomSample("ST_BG_ReelStop5");
            #endregion Sounds
            
            #region Particles
            pParticle_FireWorkHit = GetParticleSystem("FireWorkHit");
            pParticle_FireWorkSplash = GetParticleSystem("FireWorkSplash");
            pParticle_FollowFlame = GetParticleSystem("FollowFlame");
            pParticle_RedRain = GetParticleSystem("RedRain");
            pParticle_WildSymbolParticle = GetParticleSystem("WildSymbolParticle");
            // Full offset is switched on here, before the clone loop below copies this system for
            // the wild animation pool.
            pParticle_WildSymbolParticle.ActivateFullOffset(true);
            pParticle_FlameTransfer = GetParticleSystem("FlameTransfer");
            pParticle_WildSparksAnim = GetParticleSystem("WildSparksAnim");
            pParticle_WildSparksAnim.ActivateFullOffset(true);

            // Each slot gets its own Clone of the wild sparks system, so separate wild payline
            // animations can run at once without sharing one particle instance; index range is 0
            // to 19.
            int particleCount = 20;
            pSprites_WildAnimationParticles = new PhantomParticleSystem[particleCount];
            for (var i = 0; i < particleCount; i++)
            {
                pSprites_WildAnimationParticles[i] = pParticle_WildSparksAnim.Clone();
            }
            #endregion Particles

            #region Fonts
            // Both fonts come from the Fonts1 asset and are told apart only by the name prefix
            // passed as the second argument.
            pFont_FSFont = GetPhantomFont("Fonts1", "FSFont_");
            pFont_RaJackpot = GetPhantomFont("Fonts1", "RaJackpot_");
            #endregion Fonts
            
            #region Textures
            // Base textures come in two variants per side, stored at index 0 and 1 of the left and
            // right arrays; free spin info text has one texture per side.
            pTexture_BaseBackGround = GetPhantomTextureFromJSON("Background");
            pTexturesInfoTextBaseLeft = new PhantomTexture[2];
            pTexturesInfoTextBaseLeft[0] = GetPhantomTextureFromJSON("BaseInfoTextLeft");
            pTexturesInfoTextBaseLeft[1] = GetPhantomTextureFromJSON("BaseInfoTextLeftTwo");
            pTexturesInfoTextBaseRight = new PhantomTexture[2];
            pTexturesInfoTextBaseRight[0] = GetPhantomTextureFromJSON("BaseInfoTextRight");
            pTexturesInfoTextBaseRight[1] = GetPhantomTextureFromJSON("BaseInfoTextRightTwo");
            pTextureInfoTextFSLeft = GetPhantomTextureFromJSON("FSInfoTextLeft");
            pTextureInfoTextFSRight = GetPhantomTextureFromJSON("FSInfoTextRight");
            #endregion Textures

            #region Data
            // Coordinate and math loaders come before SetupRedEnvelopeSprites, which reads
            // coordinate 12 from pCoords; the payline config is parsed from a text asset at load
            // time.
            pCoords = GetCoordLoader("SuperRedPhoenixUnity");
            pMaths = GetMathLoader();
            pPaylineData = new PaylineConfigData(GetTextAssetData("SuperRedPhoenix_PaylineConfiguration"));
            #endregion Data

            #region Animations
            // Tile names in symbol index order: index 0 and 1 are both SymbolObeliskA, 2 to 4 are
            // the other obelisks, 5 to 14 are ASymbol to JSymbol, 15 is BonusSymbol and 16 to 24
            // are nine WildSymbol entries, for 25 names in all.
            string[] id = {
                "SymbolObeliskA", "SymbolObeliskA", "SymbolObeliskB", "SymbolObeliskC", "SymbolObeliskD",
                "ASymbol", "BSymbol", "CSymbol", "DSymbol", "ESymbol", "FSymbol", "GSymbol", "HSymbol", "ISymbol",
                "JSymbol", "BonusSymbol",
                "WildSymbol", "WildSymbol", "WildSymbol", "WildSymbol", "WildSymbol", "WildSymbol",
                "WildSymbol", "WildSymbol", "WildSymbol"
            };
            // The multiplier tile map is built from these four names in this order, so code
            // reading pTileMapFSMultiplier must follow the same order.
            string[] SpinningSymbolsMultiplierContentIDs = { "2x", "1x", "3x", "5x" };
            // One shared tile map holds every symbol tile; each animation below points into it by
            // index rather than owning a map of its own.
            PhantomTileMap pMap = GetPhantomTileMap(id);
            pTileMapFSMultiplier = GetPhantomTileMap(SpinningSymbolsMultiplierContentIDs);

            // The array length comes from id, so adding or removing a name changes the count of
            // animations and shifts every later symbol index.
            pAnims_Symbols = new AnimatingTileMap[id.Length];
            for (var i = 0; i < pAnims_Symbols.Length; i++)
            {
                // Entry i uses tile i of the shared map for each index argument, so index 7
                // animates the CSymbol tile; 16f is passed the same for every symbol.
                pAnims_Symbols[i] = new AnimatingTileMap(pMap, pMap, i, i, i, 16f);
            }

            // Slots 20 to 22 are cleared after the loop, so only these three of the nine wild
            // entries (16 to 24) have no tile animation; callers must check for null there.
            pAnims_Symbols[20] = null;
            pAnims_Symbols[22] = null;
            pAnims_Symbols[21] = null;
            #endregion Animations

            // Do this after the asset map has been loaded. (We have to wait for asset bundles from sister games)
            SetupRedEnvelopeSprites();
        }

        /// <summary>
        /// Returns the pooled clone at index without copying it, so every caller asking for the
        /// same index gets the same instance; index must be 0 to 19 because array bounds checks are
        /// off for this class.
        /// </summary>
        public PhantomParticleSystem GetWildPaylineAnimationParticle(int index)
        {
            return pSprites_WildAnimationParticles[index];
        }
        #region RED_ENVELOPE
        /// <summary>
        /// Red Envelope state, all null until SetupRedEnvelopeSprites runs at the end of
        /// InitializeAssets.
        /// </summary>
        private PhantomSprite leftDragon, rightDragon, tallyText;
        private TextStringSetter redTallyTextSetter;
        private IQueuedAction introAction;
        private SpriteManager spriteManager;

        /// <summary>
        /// The Red Envelope properties only return the fields set by SetupRedEnvelopeSprites, with
        /// no lazy setup, so reading them before asset loading has finished gives null.
        /// </summary>
        public PhantomSprite LeftEnvelopeSprite { get { return leftDragon; } }
        public PhantomSprite RightEnvelopeSprite { get { return rightDragon; } }
        public IQueuedAction RedEnvelopeBonusActions { get { return introAction; } }
        public SpriteManager RedEnvelopeSpriteManager { get { return spriteManager; } }

        /// <summary>
        /// Builds the Red Envelope intro from assets already loaded above: it needs the jackpot
        /// card and jackpot overlay compositions, the RaJackpot font, coordinate 12, the red
        /// envelope sound and the red rain, flame and firework particle systems. Its result is one
        /// ConsecutiveAction kept in introAction.
        /// </summary>
        private void SetupRedEnvelopeSprites()
        {
            spriteManager = new SpriteManager();
            int layerIndex = 0;
            // Every Red Envelope sprite below goes onto this single layer 0.
            spriteManager.PushLayer(layerIndex);
            // Setup the dragons
            leftDragon = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_JackpotCards_LeftSymbolAnimation_AECompData, new PhantomPoint(0, 0));
            rightDragon = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_JackpotCards_RightSymbolAnimation_AECompData, new PhantomPoint(0, 0));

            // The tally text starts empty, centred on coordinate 12 and limited to that
            // rectangle's width; its text is filled later by SetTextQueuedAction through
            // redTallyTextSetter.
            tallyText = PhantomSpriteFactory.CreateFontSprite(pFont_RaJackpot, pCoords.GetMidPoint(12), 0, "", pCoords.GetRect(12).w);
            
            // Created empty here and read by the tally action through RedTallyTextSetter, so the
            // value it later holds decides what the tally sprite shows.
            redTallyTextSetter = new TextStringSetter();
            
            
            // Use the fire work explosion and replace the particles with our "RedRain" AND "FollowFlame"
            var overlay = pAEComp_CelebrationAnimations_JackpotAnimation_AECompData.Clone();
            // Layer replacement changes the composition it is called on, which is why the shared
            // jackpot composition is cloned first; each particle sprite also gets its own Clone of
            // its particle system, so the two flames do not drive one instance.
            var redrainSprite = PhantomSpriteFactory.CreateParticleSprite(pParticle_RedRain.Clone(), new PhantomPoint(.5f, .5f));
            // Layers 8, 0, 1, 10 and 12 of the cloned overlay are replaced with red rain, left
            // flame, right flame, firework splash and firework hit in that order.
            overlay.ReplaceLayerWithPhantomSprite(8, redrainSprite, false);

            var flameL = PhantomSpriteFactory.CreateParticleSprite(pParticle_FollowFlame.Clone(), new PhantomPoint(.5f, .5f));
            overlay.ReplaceLayerWithPhantomSprite(0, flameL, false);

            var flameR = PhantomSpriteFactory.CreateParticleSprite(pParticle_FollowFlame.Clone(), new PhantomPoint(.5f, .5f));
            overlay.ReplaceLayerWithPhantomSprite(1, flameR, false);

            var fireworksSplashL = PhantomSpriteFactory.CreateParticleSprite(pParticle_FireWorkSplash.Clone(), new PhantomPoint(.5f, .5f));
            overlay.ReplaceLayerWithPhantomSprite(10, fireworksSplashL, false);

            var fireworksHitR = PhantomSpriteFactory.CreateParticleSprite(pParticle_FireWorkHit.Clone(), new PhantomPoint(.5f, .5f));
            overlay.ReplaceLayerWithPhantomSprite(12, fireworksHitR, false);

            var overlaySprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(overlay, new PhantomPoint(.5f, .5f));

            // Setup Z-Order
            spriteManager.PushNewSpriteToLayer(leftDragon, layerIndex);
            spriteManager.PushNewSpriteToLayer(rightDragon, layerIndex);
            spriteManager.PushNewSpriteToLayer(overlaySprite, layerIndex);
            // The tally text is pushed last of the four sprites on layer 0.
            spriteManager.PushNewSpriteToLayer(tallyText, layerIndex);

            // First step of the intro, played via the right dragon sprite with 500 passed as its
            // timing value.
            PlaySoundViaSpriteAction redEnvelopeSoundAction = new PlaySoundViaSpriteAction(rightDragon, pSample_RedEnvelope_ProgressiveSFX, 500);

            // Both dragons fade from 0 to 1 at once and start their animations over the full
            // length of their own compositions; only the two animation actions are added with
            // true.
            SimultaneousAction startRevealSpritesAction = new SimultaneousAction();
            startRevealSpritesAction.AddAction(new FadeSpriteQueuedAction(leftDragon, 0, 1, 0), false);
            startRevealSpritesAction.AddAction(new FadeSpriteQueuedAction(rightDragon, 0, 1, 0), false);
            startRevealSpritesAction.AddAction(new StartAnimationAction(leftDragon, leftDragon.GetAnimatingAEComp().GetAnimationDuration()),
                true);
            startRevealSpritesAction.AddAction(new StartAnimationAction(rightDragon, rightDragon.GetAnimatingAEComp().GetAnimationDuration()),
                true);

            // Fades both dragons from 1 back to 0; runs inside killSequenceAction near the end of
            // the overlay.
            SimultaneousAction endRevealSpritesAction = new SimultaneousAction();
            endRevealSpritesAction.AddAction(new FadeSpriteQueuedAction(leftDragon, 1, 0, 0), false);
            endRevealSpritesAction.AddAction(new FadeSpriteQueuedAction(rightDragon, 1, 0, 0), false);

            // Fades in and starts both flame particle sprites together, with a start length of 0
            // for each.
            SimultaneousAction splashFlamesAction = new SimultaneousAction();
            PhantomSprite[] spSinglesParticles = { flameL, flameR };
            IQueuedAction fadeInAction, startAnimationAction;
            for (int i = 0; i < spSinglesParticles.Length; i++)
            {
                fadeInAction = new FadeSpriteQueuedAction(spSinglesParticles[i], 0, 1, 0);
                splashFlamesAction.AddAction(fadeInAction, false);
                startAnimationAction = new StartAnimationAction(spSinglesParticles[i], 0);
                splashFlamesAction.AddAction(startAnimationAction, false);
            }

            // ~~~~~~~ magic numbers ^.^
            float tallyWaitFirst = 1000;

            // Shows the firework splash and starts it at once with no wait before it.
            ConsecutiveAction starSplashAction = new ConsecutiveAction();
            starSplashAction.Enqueue(new FadeSpriteQueuedAction(fireworksSplashL, 0, 1, 0), 0);
            starSplashAction.Enqueue(new StartAnimationAction(fireworksSplashL, 0), 0);


            SimultaneousAction startTallyMeisterAction = new SimultaneousAction();
            // Do all the animations and hand-off tallying to tallyMeister
            startTallyMeisterAction.AddAction(new FadeSpriteQueuedAction(TallyTextSprite, 0, 1, 500), false);
            // The tally sprite fades in over 500 while its text is set from the setter, and this
            // action is added with true.
            startTallyMeisterAction.AddAction(new SetTextQueuedAction(TallyTextSprite, RedTallyTextSetter), true);

            // Red rain fades in with no wait and then plays with 2000 as both its length and its
            // queued time.
            ConsecutiveAction startFireworkSplashRedrain = new ConsecutiveAction();
            startFireworkSplashRedrain.Enqueue(new FadeSpriteQueuedAction(redrainSprite, 0, 1, 0), 0);
            startFireworkSplashRedrain.Enqueue(new StartAnimationAction(redrainSprite, 2000), 2000);

            // Timeline traced from the overlay start: wait 1000, fade in the firework hit sprite
            // with no delay, play it for 2000, then start the tally, so tally text begins fading
            // in at about 3000 and is fully shown about 500 later.
            ConsecutiveAction startFireworksHitL = new ConsecutiveAction();
            startFireworksHitL.Enqueue(new WaitAction(tallyWaitFirst), tallyWaitFirst);
            startFireworksHitL.Enqueue(new FadeSpriteQueuedAction(fireworksHitR, 0, 1, 0), 0);
            startFireworksHitL.Enqueue(new StartAnimationAction(fireworksHitR, 2000), 2000);
            startFireworksHitL.Enqueue(startTallyMeisterAction, startTallyMeisterAction.TimeInfo.Duration);

            // Fades out both dragons and the tally text together as the final cleanup of the
            // intro.
            SimultaneousAction killSequenceAction = new SimultaneousAction();
            killSequenceAction.AddAction(endRevealSpritesAction, false);
            killSequenceAction.AddAction(new FadeSpriteQueuedAction(TallyTextSprite, 1, 0, 0), false);

            // Waits the overlay composition length minus 1700 before the cleanup runs, so with an
            // overlay of 5000 the dragons and tally begin fading at 3300; an overlay shorter than
            // 1700 gives a negative wait.
            ConsecutiveAction endRevealKill = new ConsecutiveAction();
            endRevealKill.Enqueue(new WaitAction(overlaySprite.GetAnimatingAEComp().GetAnimationDuration() - 1700),
                overlaySprite.GetAnimatingAEComp().GetAnimationDuration() - 1700);
            endRevealKill.Enqueue(killSequenceAction, killSequenceAction.TimeInfo.Duration);

            // Starts the overlay over its full composition length and launches every timed branch
            // (flames, splash, firework hit with tally, red rain and the cleanup) at the same
            // moment, so each branch's wait counts from the overlay start.
            SimultaneousAction startOverlay = new SimultaneousAction();
            startOverlay.AddAction(new FadeSpriteQueuedAction(overlaySprite, 0, 1, 0), false);
            startOverlay.AddAction(new StartAnimationAction(overlaySprite, overlaySprite.GetAnimatingAEComp().GetAnimationDuration()), true);
            startOverlay.AddAction(splashFlamesAction, false);
            startOverlay.AddAction(starSplashAction, false);
            startOverlay.AddAction(startFireworksHitL, false);
            startOverlay.AddAction(startFireworkSplashRedrain, false);
            startOverlay.AddAction(endRevealKill, false);
            // END OF magic numbers

            ConsecutiveAction introActions = new ConsecutiveAction();
            // Each step is queued with its own TimeInfo.Duration, so the intro plays in order:
            // sound, dragon reveal, overlay with all its branches, then a closing wait of 1000.
            introActions.Enqueue(redEnvelopeSoundAction, redEnvelopeSoundAction.TimeInfo.Duration);
            introActions.Enqueue(startRevealSpritesAction, startRevealSpritesAction.TimeInfo.Duration);
            introActions.Enqueue(startOverlay, startOverlay.TimeInfo.Duration);
            introActions.Enqueue(new WaitAction(1000), 1000);
            // Only this finished chain is stored; the inner actions are reachable just through it
            // and through the sprites they hold.
            introAction = introActions;
        }

        /// <summary>
        /// Same accessors as the Red Envelope properties above; the intro actions read them, so
        /// tallyText and redTallyTextSetter must be assigned before those actions are built.
        /// </summary>
        public PhantomSprite TallyTextSprite { get { return tallyText; } }
        public TextStringSetter RedTallyTextSetter { get { return redTallyTextSetter; } }
        #endregion
    }
}
