/*
 * Loads and holds the assets a set of game screens draw from: sound samples, particle, texture and
 * After Effects composition names or instances, symbol tile maps, pearl colours and a math model,
 * and hands them out as sprites. InitializeAssets fills everything once, in a fixed order;
 * SetupParticles must run before SetupAeComps, because the picture-pay compositions look up the
 * particle names it assigns. Sprites built through CreatePhantomSpriteFromAsset are recorded in
 * one of thirteen render-layer lists. GetMappedValue and Release use layer 7 and a pool as a queue
 * of wheel-wedge sprites for the spinning bar, which SetUpSpinningBar creates with this object as
 * its IPositionMapper. The tally methods schedule timed moves, fades, animations and sounds on
 * sprites the caller passes in, using tally points derived once from screen coordinates.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    /// <summary>
    /// These IL2CPP options stop the generated code for this class's methods from checking for
    /// division by zero, null access and array bounds.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false), Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class DragonSpinAssetMap : AssetMap, IPositionMapper
    {
        //Basic strings
        public string[] strings_Pickem_Intro;

        /// <summary>
        /// Names assigned in SetupAeComps. Of these, SetupAeComps itself loads only the BG
        /// background, LW background and tally layout into compositions; the rest are only stored
        /// as names.
        /// </summary>
        private string string_BG_Bkg_AECompData;
        public string string_BG_SYM_A_AECompData;
        public string string_BG_SYM_BNS_Land_AECompData;
        public string string_BG_SYM_BNS_Pay_AECompData;
        public string string_BG_SYM_BNS_Trigger_AECompData;
        public string string_BG_SYM_B_AECompData;
        public string string_BG_SYM_C_AECompData;
        public string string_BG_SYM_D_AECompData;
        public string string_BG_SYM_Royals_AECompData;
        public string string_BG_SYM_Watermark_AECompData;
        public string string_BG_SYM_Wild_AECompData;
        public string string_JackpotMeters_Layout_AECompData;
        private string string_LW_Bkg_AECompData;
        public string string_LW_Dragon_Idle_AECompData;
        public string string_LW_Dragon_Slam_AECompData;
        public string string_LW_SYM_LockingWild_AECompData;
        public string string_PickEm_Layout_AECompData;
        public string string_RB_Bkg_AECompData;
        public string string_RB_Grow_AECompData;
        public string string_RB_GrowOverlay_AECompData;
        public string string_RB_Intro_AECompData;
        public string string_RB_ThreeTall_AECompData;
        public string string_Reel_Frame_AECompData;
        public string string_Tally_Layout_AECompData;
        public string string_Wheel_Bkg_AECompData;
        public string string_Wheel_Overlay_AECompData;
        public string string_RW_SYM_WildReveal_AECompData;
        public string string_BigWin_Bkg_AECompData;
        public string string_BW_Text;
        public string string_RW_Dragon_Idle_AECompData;
        public string string_RW_Dragon_Roar_AECompData;

        /// <summary>
        /// Keyed 0 to 4 in the same Mega, Maxi, Major, Minor, Mini order as
        /// strings_Pick_JackpotLevel, strings_Counters and samples_Pick_Jackpot, so one jackpot
        /// index picks matching entries in all of them. Both dictionaries are filled in
        /// SetupTextures.
        /// </summary>
        public Dictionary<int, string> strings_Pickem_Jackpot_Texts;
        public Dictionary<int, string> strings_PickemJackpot_Coutners;

        //AeComps
        public AnimatingAEComposition[] aecomp_TallSymbols;
        /// <summary>
        /// Each picture-pay composition is built in SetupPicturePay with its particle layer
        /// replaced. GetAecompForPicturePay chooses among them by symbol and grid size.
        /// </summary>
        public AnimatingAEComposition aecomp_PicPay_Earth_3x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Earth_4x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Fire_3x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Fire_4x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Sky_3x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Sky_4x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Water_3x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Water_4x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Wild_3x3_AECompData;
        public AnimatingAEComposition aecomp_PicPay_Wild_4x3_AECompData;
        /// <summary>
        /// Loaded by name in SetupAeComps without Clone, unlike the picture-pay compositions.
        /// </summary>
        public AnimatingAEComposition aecomp_BG_Bkg_AECompData;
        public AnimatingAEComposition aecomp_LW_Bkg_AECompData;
        public AnimatingAEComposition aecomp_RW_Bkg_AECompData;
        public AnimatingAEComposition aecomp_Tally_Layout_AECompData;


        ////Particles
        public string[] string_BG_Logo_Ambient;
        public string[] strings_Pick_JackpotLevel;
        public string[] strings_Counters;
        /// <summary>
        /// Particle names set in SetupParticles. The PickPay names must be in place before
        /// SetupAeComps runs, because SetupPicturePay passes them to GetParticleSystem.
        /// </summary>
        public string string_BG_SYM_BNS_Pay;
        public string string_BG_SYM_Wild;
        public string string_LW_Bkg_Sunlight;
        public string string_LW_Slam;
        public string string_LW_SYM_Reveal;
        public string string_Payline;
        public string string_Pearl_Burst;
        public string string_Pearl_Trans_Blast;
        public string string_PickEm_Ambient;
        public string string_PickPay_Earth;
        public string string_PickPay_Fire;
        public string string_PickPay_Sky;
        public string string_PickPay_Water;
        public string string_PickPay_Wild;
        public string string_RB_Intro;
        public string string_RB_Payline;
        public string string_RB_PicPayPayline;
        public string string_RB_ReelPayline;
        public string string_RW_Ambient;
        public string string_SYM_Watermark_Ambient;
        public string string_Tally_Scroll;

        //Particle Prefabs
        public string string_BigWin_FireworkBlue;
        public string string_BigWin_FireworkRed;
        public string string_BigWin_FireworkGreen;
        public string string_BigWin_PearlTrail;
        public string string_Tally_FountainFirework;
        public string string_Wheel_Outro;
        public string string_Wheel_PearlTrail;

        ////Particle Systems
        public PhantomParticleSystem particle_Coins;
        public PhantomParticleSystem particle_CoinsAndGems;

        ////Textures
        public PhantomTexture texture_InfoTextA;
        public PhantomTexture texture_BNS_ReelsInPlay;

        //Samples
        public PhantomSample[] samples_PicturePaySounds;
        public PhantomSample[] samples_DS_LW_WILD;
        public PhantomSample[] samples_Pick_Sequence;
        public PhantomSample[] samples_Pick_Jackpot;
        public PhantomSample[] samples_DS_BG_Ant;
        public PhantomSample[] samples_DS_Wild;
        public PhantomSample[] samples_DS_RB_SkillStop;
        public PhantomSample[] samples_FGFeatureTrigger;
        public PhantomSample sample_10_SCR1_DoorSlamToPickFG;
        public PhantomSample sample_BallsEnter;
        public PhantomSample sample_DS_BG_CR_End_V2;
        public PhantomSample sample_DS_BG_CR_V2;
        public PhantomSample sample_DS_BG_loop_V2;
        public PhantomSample sample_DS_BG_Pearl;
        public PhantomSample sample_DS_FGCreditrack_V2;
        public PhantomSample sample_DS_FG_CR_End_v2;
        public PhantomSample sample_DS_Intro;
        public PhantomSample sample_DS_LW_FGLoop;
        public PhantomSample sample_DS_Pickend_V2;
        public PhantomSample sample_DS_RW_Freegames_V3;
        public PhantomSample sample_DS_RW_FXLoop01_V3;
        public PhantomSample sample_DS_RW_FXLoop02_V3;
        public PhantomSample sample_LockWildStomp;
        public PhantomSample sample_LockWildStomp_Large;
        public PhantomSample sample_PickLoop_Pad;
        public PhantomSample sample_RB_FG_CreditStop;
        public PhantomSample sample_RB_FG_CreditSync;
        public PhantomSample sample_RB_FG_Loop;
        public PhantomSample sample_Set3_ReelStop_1;
        public PhantomSample sample_Wait_Loop_V3;
        public PhantomSample sample_DS_RW_Pushtostart_V3;
        public PhantomSample sample_Tally_Transout_LowMed;
        public PhantomSample sample_Tally_Transout_Mega;
        public PhantomSample sample_Tally_TransOut_Bangup_Low;
        public PhantomSample sample_Tally_TransOut_Bangup_Med;
        public PhantomSample sample_Tally_TransOut_Bangup_Mega;
        public PhantomSample sample_DS_Bigwin_SFX;
        public PhantomSample sample_04_SCR1_Down;
        public PhantomSample sample_06_SCR1_UP;
        public PhantomSample sample_DS_RB_Bigreelstop;
        public PhantomSample sample_DS_RB_IntroFX;
        public PhantomSample sample_Prog_Trans_PT9;
        public PhantomSample sample_RaDS_FG_Rackjamb_Out;

        //Tilemaps
        public AnimatingTileMap[][] animatingTileMaps_symbols;

        //Mathmodel
        public DragonSpinMathModel mathModel;

        //Rendering
        public Dictionary<int, List<PhantomSprite>> sprites_Rendering;

        //Independent TransFormables
        public List<PhantomSprite> list_TransformablePool;

        /// <summary>
        /// SetUpSpinningBar uses this to shift the drawable rect right by one and a half widths of
        /// rect 5.
        /// </summary>
        const float fSYMBOLANDAHALFMULTIPIER = 1.5f;

        /// <summary>
        /// This and pPositionController are created in SetUpSpinningBar and handed to the spinning
        /// bar built there; both stay null until it runs.
        /// </summary>
        IIndexProvider pRandomIndexer;

        /// <summary>
        /// Copy of coordinate rect 6, taken at the end of InitializeAssets. DrawableRect builds a
        /// fresh rect from it on each access.
        /// </summary>
        PhantomRect pRect_HorizontalRect;

        IPositionController pPositionController;

        /// <summary>
        /// Derived in InitializeAssets from coordinate mid point 103. End is that point, Bottom
        /// lies 0.1188 lower and AboveEnd 0.0659 higher, with y growing downward as the screen
        /// points below show.
        /// </summary>
        PhantomPoint _point_TallyAnimatic_Bottom;
        PhantomPoint _point_TallyAnimatic_AboveEnd;
        PhantomPoint _point_TallyAnimatic_End;

        /// <summary>
        /// Screen points with x at 0.5, y 1 at the bottom and y 0 at the top. PhantomPoint is a
        /// value type, since it serves as a default parameter value. So when PlayTallyIntroClipWipe
        /// writes _point_screenBottom.x, the value stays in this field and later jackpot wipes
        /// start from that x.
        /// </summary>
        PhantomPoint _point_screenBottom;
        PhantomPoint _point_screenTop;

        //Fonts
        public string string_BG_Pearl;
        /// <summary>
        /// Set by SetupFonts. The stored name ends with an underscore.
        /// </summary>
        public string string_ProgressiveFont;

        //Textures
        public PhantomTexture texture_BG_Pearl;

        //Other
        public Dictionary<int, PhantomColor> pearlRevealColors;
        public Dictionary<int, PhantomColor> pearlUnchosenColors;

        /// <summary>
        /// Created by SetUpSpinningBar and null until that method has run.
        /// </summary>
        public ISpinnable pSpinningBar;


        public DragonSpinAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Fills every asset field. Order matters: base setup first, then the containers that
        /// SetupTextures writes into, then the coordinate loader and math model, then the Setup
        /// methods, and last the values read back from coordinates.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            animatingTileMaps_symbols = new AnimatingTileMap[5][];
            sprites_Rendering = new Dictionary<int, List<PhantomSprite>>();

            // Render layers 0 to 12. CreatePhantomSpriteFromAsset and Release index this
            // dictionary directly, so a layer ID outside that range throws KeyNotFoundException.
            for (int a = 0; a < 13; a++)
            {
                sprites_Rendering.Add(a, new List<PhantomSprite>());
            }

            list_TransformablePool = new List<PhantomSprite>();
            strings_Pickem_Jackpot_Texts = new Dictionary<int, string>();
            strings_PickemJackpot_Coutners = new Dictionary<int, string>();

            // Must be assigned before the rects and points further down read from it, and before
            // SetUpSpinningBar or GetMappedValue use it.
            assetMapCoordLoader = GetCoordLoader("DragonSpinScreenCoords");

            mathModel = new DragonSpinMathModel();
            mathModel.SetMathLoader(GetMathLoader());
            mathModel.InitMathVars();

            SetupSamples();
            SetupFonts();
            SetupTextures();
            // SetupParticles has to come before SetupAeComps, because SetupPicturePay reads
            // string_PickPay_* and only SetupParticles assigns those names.
            SetupParticles();
            SetupAeComps();
            SetupSymbols();

            // Rect 6 is copied once here, whereas TransformableRect reads rect 6 through Coords on
            // every access.
            pRect_HorizontalRect = assetMapCoordLoader.GetRect(6);

            _point_TallyAnimatic_End = Coords.GetMidPoint(103);
            // Example: if point 103 is at (0.5, 0.6), Bottom is (0.5, 0.7188) and AboveEnd is
            // (0.5, 0.5341).
            _point_TallyAnimatic_Bottom = new PhantomPoint(_point_TallyAnimatic_End.x, _point_TallyAnimatic_End.y + 0.1188f);
            _point_TallyAnimatic_AboveEnd = new PhantomPoint(_point_TallyAnimatic_End.x, _point_TallyAnimatic_End.y - 0.0659f);

            _point_screenBottom = new PhantomPoint(0.5f, 1f);
            _point_screenTop = new PhantomPoint(0.5f, 0f);

            pearlRevealColors = new Dictionary<int, PhantomColor>();
            // CreateColor takes 0-255 channel values, so (255, 6, 5) becomes about (1.0, 0.024,
            // 0.020).
            pearlRevealColors.Add(0, CreateColor(255, 6, 5));
            pearlRevealColors.Add(1, CreateColor(17, 252, 81));
            pearlRevealColors.Add(2, CreateColor(3, 255, 193));
            pearlRevealColors.Add(3, CreateColor(205, 19, 255));
            pearlRevealColors.Add(4, CreateColor(0, 140, 220));

            // About 0.306. Multiplying a normalized channel by it gives the same result as scaling
            // the 0-255 value to 78/255 of itself.
            float fPearlUnchosenColorNormalizer = (78f / 255f);

            pearlUnchosenColors = new Dictionary<int, PhantomColor>();
            // Example: key 0 is about (1.0, 0.024, 0.020) when revealed and about (0.306, 0.007,
            // 0.006) when unchosen. Alpha is set to 1.0 here and not taken from the reveal colour.
            pearlUnchosenColors.Add(0, new PhantomColor(pearlRevealColors[0].r * fPearlUnchosenColorNormalizer, pearlRevealColors[0].g * fPearlUnchosenColorNormalizer, pearlRevealColors[0].b * fPearlUnchosenColorNormalizer, 1.0f));
            pearlUnchosenColors.Add(1, new PhantomColor(pearlRevealColors[1].r * fPearlUnchosenColorNormalizer, pearlRevealColors[1].g * fPearlUnchosenColorNormalizer, pearlRevealColors[1].b * fPearlUnchosenColorNormalizer, 1.0f));
            pearlUnchosenColors.Add(2, new PhantomColor(pearlRevealColors[2].r * fPearlUnchosenColorNormalizer, pearlRevealColors[2].g * fPearlUnchosenColorNormalizer, pearlRevealColors[2].b * fPearlUnchosenColorNormalizer, 1.0f));
            pearlUnchosenColors.Add(3, new PhantomColor(pearlRevealColors[3].r * fPearlUnchosenColorNormalizer, pearlRevealColors[3].g * fPearlUnchosenColorNormalizer, pearlRevealColors[3].b * fPearlUnchosenColorNormalizer, 1.0f));
            pearlUnchosenColors.Add(4, new PhantomColor(pearlRevealColors[4].r * fPearlUnchosenColorNormalizer, pearlRevealColors[4].g * fPearlUnchosenColorNormalizer, pearlRevealColors[4].b * fPearlUnchosenColorNormalizer, 1.0f));

        }

        /// <summary>
        /// Converts 0-255 channel values to 0-1 by dividing by 255. Alpha is passed through
        /// unchanged, so callers give it in the 0-1 range.
        /// </summary>
        public PhantomColor CreateColor(float fRed, float fGreen, float fBlue, float fAlpha = 1.0f)
        {
            return new PhantomColor(fRed / 255f, fGreen / 255f, fBlue / 255f, fAlpha);
        }

        /// <summary>
        /// Sizes every sample array, then loads each slot and each single sample by key. Loop
        /// bounds use either the array Length or the literal 3, which matches the two arrays sized
        /// 3.
        /// </summary>
        private void SetupSamples()
        {
            samples_PicturePaySounds = new PhantomSample[5];
            samples_DS_RB_SkillStop = new PhantomSample[3];
            samples_DS_LW_WILD = new PhantomSample[3];
            samples_Pick_Sequence = new PhantomSample[5];
            samples_Pick_Jackpot = new PhantomSample[5];
            samples_DS_BG_Ant = new PhantomSample[3];
            samples_DS_Wild = new PhantomSample[10];
            samples_FGFeatureTrigger = new PhantomSample[3];

            samples_PicturePaySounds[0] = GetPhantomSample(DSAssetKeys.DS_BG_4WCStacks, true);
            samples_PicturePaySounds[1] = GetPhantomSample(DSAssetKeys.DS_BG_AAStack, true);
            samples_PicturePaySounds[2] = GetPhantomSample(DSAssetKeys.DS_BG_BBStack, true);
            samples_PicturePaySounds[3] = GetPhantomSample(DSAssetKeys.DS_BG_CCStack, true);
            samples_PicturePaySounds[4] = GetPhantomSample(DSAssetKeys.DS_BG_DDStack, true);

            for (int a = 0; a < 3; a++)
            {
                // Keys are built by appending a number. SkillStop and BG_Ant both get suffixes 1,
                // 2 and 3, so slot a holds the sample with suffix a+1.
                samples_DS_RB_SkillStop[a] = GetPhantomSample(DSAssetKeys.DS_RB_SkillStop + (a + 1), true);
                samples_DS_BG_Ant[a] = GetPhantomSample(DSAssetKeys.DS_BG_Ant + (a + 1), true);
            }

            // Slot order is 02, 01, 03, not numeric order.
            samples_DS_LW_WILD[0] = GetPhantomSample(DSAssetKeys.DS_LW_Wild_02, true);
            samples_DS_LW_WILD[1] = GetPhantomSample(DSAssetKeys.DS_LW_Wild_01, true);
            samples_DS_LW_WILD[2] = GetPhantomSample(DSAssetKeys.DS_LW_Wild_03, true);

            for (int a = 0; a < samples_Pick_Sequence.Length; a++)
            {
                // The suffix is zero-padded by concatenating "0", so slots 0 to 4 load keys ending
                // in 01 to 05.
                samples_Pick_Sequence[a] = GetPhantomSample(DSAssetKeys.Pick_Sequence + "0" + (a + 1), true);
            }

            for (int a = 0; a < samples_DS_Wild.Length; a++)
            {
                // All ten slots are loaded with the same key.
                samples_DS_Wild[a] = GetPhantomSample(DSAssetKeys.DS_WildHit, true);
            }

            for (int a = 0; a < samples_FGFeatureTrigger.Length; a++)
            {
                // Slots 0 to 2 load keys ending in _1, _2 and _3.
                samples_FGFeatureTrigger[a] = GetPhantomSample(DSAssetKeys.DS_Featuretrigger_V2 + "_" + (a + 1), true);
            }

            // The Mega, Maxi, Major, Minor, Mini order matches the jackpot index used by
            // strings_Pick_JackpotLevel, strings_Counters and the PickEm dictionaries.
            samples_Pick_Jackpot[0] = GetPhantomSample(DSAssetKeys.DS_Pick_Mega, true);
            samples_Pick_Jackpot[1] = GetPhantomSample(DSAssetKeys.DS_Pick_Maxi, true);
            samples_Pick_Jackpot[2] = GetPhantomSample(DSAssetKeys.DS_Pick_Major, true);
            samples_Pick_Jackpot[3] = GetPhantomSample(DSAssetKeys.DS_Pick_Minor, true);
            samples_Pick_Jackpot[4] = GetPhantomSample(DSAssetKeys.DS_Pick_Mini, true);

            sample_04_SCR1_Down = GetPhantomSample(DSAssetKeys._04_SCR1_Down, true);
            sample_06_SCR1_UP = GetPhantomSample(DSAssetKeys._06_SCR1_UP, true);
            sample_10_SCR1_DoorSlamToPickFG = GetPhantomSample(DSAssetKeys._10_SCR1_DoorSlamToPickFG, true);
            sample_BallsEnter = GetPhantomSample(DSAssetKeys.BallsEnter, true);
            sample_DS_BG_CR_End_V2 = GetPhantomSample(DSAssetKeys.DS_BG_CR_End_V2, true);
            sample_DS_BG_CR_V2 = GetPhantomSample(DSAssetKeys.DS_BG_CR_V2, true);
            sample_DS_BG_loop_V2 = GetPhantomSample(DSAssetKeys.DS_BG_loop_V2, true);
            sample_DS_BG_Pearl = GetPhantomSample(DSAssetKeys.DS_BG_Pearl, true);
            sample_DS_Bigwin_SFX = GetPhantomSample(DSAssetKeys.DS_Bigwin_SFX, true);
            sample_DS_FGCreditrack_V2 = GetPhantomSample(DSAssetKeys.DS_FGCreditrack_V2, true);
            sample_DS_FG_CR_End_v2 = GetPhantomSample(DSAssetKeys.DS_FG_CR_End_v2, true);
            sample_Tally_TransOut_Bangup_Low = GetPhantomSample(DSAssetKeys.Tally_TransOut_Bangup_Low, true);
            sample_Tally_TransOut_Bangup_Med = GetPhantomSample(DSAssetKeys.Tally_TransOut_Bangup_Med, true);
            sample_Tally_TransOut_Bangup_Mega = GetPhantomSample(DSAssetKeys.Tally_TransOut_Bangup_Mega, true);
            sample_Tally_Transout_LowMed = GetPhantomSample(DSAssetKeys.Tally_Transout_LowMed, true);
            sample_Tally_Transout_Mega = GetPhantomSample(DSAssetKeys.Tally_Transout_Mega, true);
            sample_DS_Intro = GetPhantomSample(DSAssetKeys.DS_Intro, true);
            sample_DS_LW_FGLoop = GetPhantomSample(DSAssetKeys.DS_LW_FGLoop, true);
            sample_DS_Pickend_V2 = GetPhantomSample(DSAssetKeys.DS_Pickend_V2, true);
            sample_DS_RB_Bigreelstop = GetPhantomSample(DSAssetKeys.DS_RB_Bigreelstop, true);
            sample_DS_RB_IntroFX = GetPhantomSample(DSAssetKeys.DS_RB_IntroFX, true);
            sample_DS_RW_Freegames_V3 = GetPhantomSample(DSAssetKeys.DS_RW_Freegames_V3, true);
            sample_DS_RW_FXLoop01_V3 = GetPhantomSample(DSAssetKeys.DS_RW_FXLoop01_V3, true);
            sample_DS_RW_FXLoop02_V3 = GetPhantomSample(DSAssetKeys.DS_RW_FXLoop02_V3, true);
            sample_DS_RW_Pushtostart_V3 = GetPhantomSample(DSAssetKeys.DS_RW_Pushtostart_V3, true);
            sample_LockWildStomp = GetPhantomSample(DSAssetKeys.LockWildStomp, true);
            sample_LockWildStomp_Large = GetPhantomSample(DSAssetKeys.LockWildStomp_Large, true);
            sample_PickLoop_Pad = GetPhantomSample(DSAssetKeys.PickLoop_Pad, true);
            sample_Prog_Trans_PT9 = GetPhantomSample(DSAssetKeys.Prog_Trans_PT9, true);
            sample_RaDS_FG_Rackjamb_Out = GetPhantomSample(DSAssetKeys.RaDS_FG_Rackjamb_Out, true);
            sample_RB_FG_CreditStop = GetPhantomSample(DSAssetKeys.RB_FG_CreditStop, true);
            sample_RB_FG_CreditSync = GetPhantomSample(DSAssetKeys.RB_FG_CreditSync, true);
            sample_RB_FG_Loop = GetPhantomSample(DSAssetKeys.RB_FG_Loop, true);
            sample_Set3_ReelStop_1 = GetPhantomSample(DSAssetKeys.Set3_ReelStop_1, true);
            sample_Wait_Loop_V3 = GetPhantomSample(DSAssetKeys.Wait_Loop_V3, true);
        }

        /// <summary>
        /// Builds symbol sets 0 to 4. Sets 0 to 2 follow one rule through CreateAnimatingTileMaps.
        /// Set 3 keeps only slots 5 to 10, and set 4 is entirely empty.
        /// </summary>
        private void SetupSymbols()
        {
            // Each list holds twelve names, for symbol indices 0 to 11. Index 10 repeats Sym_I,
            // and the first and last names differ between the sets.
            string[] string_Reel_BaseGame = new string[]{ "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_I", "Sym_Pearl" };
            string[] string_Reel_LockingWild = new string[]{ "Sym_LockingWild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_I", "Sym_Pearl" };
            string[] string_Reels_RW = new string[]{ "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_I", "Sym_I" };
            string[] string_Reels_RB = new string[]{ "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_RB_E", "Sym_RB_F", "Sym_RB_G", "Sym_RB_H", "Sym_RB_I", "Sym_RB_I", "Sym_Pearl" };
            CreateAnimatingTileMaps(string_Reel_BaseGame, 0);
            CreateAnimatingTileMaps(string_Reel_LockingWild, 1);
            CreateAnimatingTileMaps(string_Reels_RW, 2);
            animatingTileMaps_symbols[3] = new AnimatingTileMap[13];
            for (int a = 0; a < 13; a++)
            {
                // Only slots 5 to 10 get tile maps (Sym_RB_E through the second Sym_RB_I); slots 0
                // to 4, 11 and 12 are empty. Unlike the other sets, slot 10 is filled here.
                if (a < 5 || a > 10)
                {
                    animatingTileMaps_symbols[3][a] = new AnimatingTileMap(null, null);
                }
                else
                {
                    animatingTileMaps_symbols[3][a] = new AnimatingTileMap(GetPhantomTileMap(new String[] { string_Reels_RB[a] }), null);
                }
            }
            // Set 4 still has thirteen slots, so every symbol index can be looked up even though
            // none of them draws.
            animatingTileMaps_symbols[4] = new AnimatingTileMap[13];
            for (int a = 0; a < 13; a++)
            {
                animatingTileMaps_symbols[4][a] = new AnimatingTileMap(null, null);
            }
        }

        /// <summary>
        /// Fills one set of thirteen slots from a twelve-name list. Slot 12 has no name, because
        /// the list ends at index 11, and slot 10 is also left empty. Every other slot wraps the
        /// single tile map named at the same index.
        /// </summary>
        private void CreateAnimatingTileMaps(string[] strings, int iIndex)
        {
            animatingTileMaps_symbols[iIndex] = new AnimatingTileMap[13];
            for (int a = 0; a < 13; a++)
            {
                if (a == 12 || a == 10)
                {
                    animatingTileMaps_symbols[iIndex][a] = new AnimatingTileMap(null, null);
                }
                else
                {
                    // Slot a uses name a, so slot 11 gets the last entry of the list: Sym_Pearl
                    // for the base-game and locking-wild sets, Sym_I for the RW set.
                    animatingTileMaps_symbols[iIndex][a] = new AnimatingTileMap(GetPhantomTileMap(new String[] { strings[a] }), null);
                }
            }
        }

        /// <summary>
        /// Assigns composition names and loads the compositions held directly. It depends on the
        /// PickPay particle names that SetupParticles assigns.
        /// </summary>
        private void SetupAeComps()
        {
            this.strings_Pickem_Intro = new String[5];

            this.strings_Pickem_Intro[0] = "PickEm_Intro1_AECompData";
            this.strings_Pickem_Intro[1] = "PickEm_Intro2_AECompData";
            this.strings_Pickem_Intro[2] = "PickEm_Intro3_AECompData";
            this.strings_Pickem_Intro[3] = "PickEm_Intro4_AECompData";
            this.strings_Pickem_Intro[4] = "PickEm_Intro5_AECompData";
            this.string_BG_Bkg_AECompData = "BG_Bkg_AECompData";
            this.string_BG_SYM_A_AECompData = "BG_SYM_A_AECompData";
            this.string_BG_SYM_BNS_Land_AECompData = "BG_SYM_BNS_Land_AECompData";
            this.string_BG_SYM_BNS_Pay_AECompData = "BG_SYM_BNS_Pay_AECompData";
            this.string_BG_SYM_BNS_Trigger_AECompData = "BG_SYM_BNS_Trigger_AECompData";
            this.string_BG_SYM_B_AECompData = "BG_SYM_B_AECompData";
            this.string_BG_SYM_C_AECompData = "BG_SYM_C_AECompData";
            this.string_BG_SYM_D_AECompData = "BG_SYM_D_AECompData";
            this.string_BG_SYM_Royals_AECompData = "BG_SYM_Royals_AECompData";
            this.string_BG_SYM_Watermark_AECompData = "BG_SYM_Watermark_AECompData";
            this.string_BG_SYM_Wild_AECompData = "BG_SYM_Wild_AECompData";
            this.string_JackpotMeters_Layout_AECompData = "JackpotMeters_Layout_AECompData";
            this.string_LW_Bkg_AECompData = "LW_Bkg_AECompData";
            this.string_LW_Dragon_Idle_AECompData = "LW_Dragon_Idle_AECompData";
            this.string_LW_Dragon_Slam_AECompData = "LW_Dragon_Slam_AECompData";
            this.string_LW_SYM_LockingWild_AECompData = "LW_SYM_LockingWild_AECompData";
            this.string_PickEm_Layout_AECompData = "PickEm_Layout_AECompData";
            this.string_RB_Bkg_AECompData = "RB_Bkg_AECompData";
            this.string_RB_Grow_AECompData = "RB_Grow_AECompData";
            this.string_RB_GrowOverlay_AECompData = "RB_GrowOverlay_AECompData";
            this.string_RB_Intro_AECompData = "RB_Intro_AECompData";
            this.string_RB_ThreeTall_AECompData = "RB_ThreeTall_AECompData";
            this.string_Reel_Frame_AECompData = "Reel_Frame_AECompData";
            this.string_Tally_Layout_AECompData = "Tally_Layout_AECompData";
            this.string_Wheel_Bkg_AECompData = "Wheel_Bkg_AECompData";
            this.string_Wheel_Overlay_AECompData = "Wheel_Overlay_AECompData";
            this.string_RW_SYM_WildReveal_AECompData = "RW_SYM_WildReveal_AECompData";
            this.string_BigWin_Bkg_AECompData = "BigWin_Bkg_AECompData";
            this.string_BW_Text = "BW_Text";
            this.string_RW_Dragon_Idle_AECompData = "RW_Dragon_Idle_AECompData";
            this.string_RW_Dragon_Roar_AECompData = "RW_Dragon_Roar_AECompData";
            // The RW background name is not kept in a string field; it is only loaded here.
            this.aecomp_RW_Bkg_AECompData = this.GetAeComposition("RW_Bkg_AECompData");
            // The last argument is the layer index that SetupPicturePay replaces with the particle
            // sprite. It differs between compositions: 18 for both Earth layouts, 12 and 13 for
            // the Fire 3x3 and 4x3 layouts.
            this.aecomp_PicPay_Earth_3x3_AECompData = this.SetupPicturePay("PicPay_Earth_3x3_AECompData", this.string_PickPay_Earth, 18);
            this.aecomp_PicPay_Earth_4x3_AECompData = this.SetupPicturePay("PicPay_Earth_4x3_AECompData", this.string_PickPay_Earth, 18);
            this.aecomp_PicPay_Fire_3x3_AECompData = this.SetupPicturePay("PicPay_Fire_3x3_AECompData", this.string_PickPay_Fire, 12);
            this.aecomp_PicPay_Fire_4x3_AECompData = this.SetupPicturePay("PicPay_Fire_4x3_AECompData", this.string_PickPay_Fire, 13);
            this.aecomp_PicPay_Sky_3x3_AECompData = this.SetupPicturePay("PicPay_Sky_3x3_AECompData", this.string_PickPay_Sky, 11);
            this.aecomp_PicPay_Sky_4x3_AECompData = this.SetupPicturePay("PicPay_Sky_4x3_AECompData", this.string_PickPay_Sky, 11);
            this.aecomp_PicPay_Water_3x3_AECompData = this.SetupPicturePay("PicPay_Water_3x3_AECompData", this.string_PickPay_Water, 12);
            this.aecomp_PicPay_Water_4x3_AECompData = this.SetupPicturePay("PicPay_Water_4x3_AECompData", this.string_PickPay_Water, 13);
            this.aecomp_PicPay_Wild_3x3_AECompData = this.SetupPicturePay("PicPay_Wild_3x3_AECompData", this.string_PickPay_Wild, 11);
            this.aecomp_PicPay_Wild_4x3_AECompData = this.SetupPicturePay("PicPay_Wild_4x3_AECompData", this.string_PickPay_Wild, 11);
            // These loads read the string fields assigned above, so they must stay after those
            // assignments.
            this.aecomp_BG_Bkg_AECompData = this.GetAeComposition(this.string_BG_Bkg_AECompData);
            this.aecomp_LW_Bkg_AECompData = this.GetAeComposition(this.string_LW_Bkg_AECompData);
            this.aecomp_Tally_Layout_AECompData = this.GetAeComposition(this.string_Tally_Layout_AECompData);
            this.aecomp_TallSymbols = new AnimatingAEComposition[13];
            this.aecomp_TallSymbols[0] = this.GetAeComposition("RB_Sym_LG_Wild_AECompData");
            this.aecomp_TallSymbols[1] = this.GetAeComposition("RB_Sym_LG_A_AECompData");
            this.aecomp_TallSymbols[2] = this.GetAeComposition("RB_Sym_LG_B_AECompData");
            this.aecomp_TallSymbols[3] = this.GetAeComposition("RB_Sym_LG_C_AECompData");
            this.aecomp_TallSymbols[4] = this.GetAeComposition("RB_Sym_LG_D_AECompData");
        }

        /// <summary>
        /// Clones the named composition and the named particle system, and sets bKillOnStop on the
        /// particle clone. It then puts that clone into layer iLayerID as a particle sprite at the
        /// default point with fade level 1, and returns the composition clone.
        /// </summary>
        private AnimatingAEComposition SetupPicturePay(string string_name, string string_particle, int iLayerID)
        {
            AnimatingAEComposition toRet = GetAeComposition(string_name).Clone();

            PhantomParticleSystem phantomParticleSystem = GetParticleSystem(string_particle).Clone();
            phantomParticleSystem.bKillOnStop = true;
            toRet.ReplaceLayerWithPhantomSprite(iLayerID, PhantomSpriteFactory.CreateParticleSprite(phantomParticleSystem, new PhantomPoint(), 1f, true, true));

            toRet.SetAttachedLayersToAnimateSimultaneously(true);

            return toRet;
        }

        /// <summary>
        /// Assigns the particle and prefab names and loads the two particle systems kept as fields.
        /// Within this class, only the PickPay names are looked up, in SetupPicturePay.
        /// </summary>
        private void SetupParticles()
        {
            this.string_BG_Logo_Ambient = new String[4];
            this.string_BG_Logo_Ambient[0] = "BG_Logo_Ambient";
            this.string_BG_Logo_Ambient[1] = "BG_Logo_Two";
            this.string_BG_Logo_Ambient[2] = "BG_Logo_Three";
            this.string_BG_Logo_Ambient[3] = "BG_Logo_Four";
            this.strings_Pick_JackpotLevel = new String[5];
            this.strings_Pick_JackpotLevel[0] = "Pick_Mega";
            this.strings_Pick_JackpotLevel[1] = "Pick_Maxi";
            this.strings_Pick_JackpotLevel[2] = "Pick_Major";
            this.strings_Pick_JackpotLevel[3] = "Pick_Minor";
            this.strings_Pick_JackpotLevel[4] = "Pick_Mini";
            this.strings_Counters = new String[5];
            this.strings_Counters[0] = "Pick_CounterMega";
            this.strings_Counters[1] = "Pick_CounterMaxi";
            this.strings_Counters[2] = "Pick_CounterMajor";
            this.strings_Counters[3] = "Pick_CounterMinor";
            this.strings_Counters[4] = "Pick_CounterMini";
            this.string_BG_SYM_BNS_Pay = "BG_SYM_BNS_Pay";
            this.string_BG_SYM_Wild = "BG_SYM_Wild";
            this.string_LW_Bkg_Sunlight = "LW_Bkg_Sunlight";
            this.string_LW_Slam = "LW_Slam";
            this.string_LW_SYM_Reveal = "LW_SYM_Reveal";
            this.string_Payline = "Payline";
            this.string_Pearl_Burst = "Pearl_Burst";
            this.string_Pearl_Trans_Blast = "Pearl_Trans_Blast";
            this.string_PickEm_Ambient = "PickEm_Ambient";
            this.string_PickPay_Earth = "PickPay_Earth";
            this.string_PickPay_Fire = "PickPay_Fire";
            this.string_PickPay_Sky = "PickPay_Sky";
            this.string_PickPay_Water = "PickPay_Water";
            this.string_PickPay_Wild = "PickPay_Wild";
            // The stored name carries an ATTACH_ prefix that the field name lacks.
            this.string_RB_Intro = "ATTACH_RB_Intro";
            this.string_RB_Payline = "RB_Payline";
            this.string_RB_PicPayPayline = "RB_PicPayPayline";
            this.string_RB_ReelPayline = "RB_ReelPayline";
            this.string_RW_Ambient = "RW_Ambient";
            this.string_SYM_Watermark_Ambient = "SYM_Watermark_Ambient";
            this.string_Tally_Scroll = "Tally_Scroll";

            this.string_BigWin_FireworkBlue = "BigWin_FireworkBlue";
            this.string_BigWin_FireworkGreen = "BigWin_FireworkGreen";
            this.string_BigWin_FireworkRed = "BigWin_FireworkRed";
            this.string_BigWin_PearlTrail = "BigWin_PearlTrail";
            this.string_Tally_FountainFirework = "Tally_FountainFirework";
            this.string_Wheel_Outro = "Wheel_Outro";
            this.string_Wheel_PearlTrail = "Wheel_PearlTrail";

            particle_Coins = GetParticleSystem("Coins");

            particle_CoinsAndGems = GetParticleSystem("CoinsAndGems");
        }

        /// <summary>
        /// Loads the pearl and info textures and fills the two jackpot name dictionaries created in
        /// InitializeAssets. Entries are added out of numeric order; the keys, not the insertion
        /// order, tie each name to a jackpot index from 0 (Mega) to 4 (Mini).
        /// </summary>
        private void SetupTextures()
        {
            string_BG_Pearl = "BG_Pearl";
            texture_BG_Pearl = GetPhantomTextureFromJSON("BG_Pearl");

            texture_InfoTextA = GetPhantomTextureFromJSON("InfoTextA");
            texture_BNS_ReelsInPlay = GetPhantomTextureFromJSON("BNS_ReelsInPlay");
            strings_Pickem_Jackpot_Texts.Add(0, "PickEm_Mega");
            strings_Pickem_Jackpot_Texts.Add(2, "PickEm_Major");
            strings_Pickem_Jackpot_Texts.Add(1, "PickEm_Maxi");
            strings_Pickem_Jackpot_Texts.Add(4, "PickEm_Mini");
            strings_Pickem_Jackpot_Texts.Add(3, "PickEm_Minor");

            strings_PickemJackpot_Coutners.Add(0, "PickEm_Mega_Counter");
            strings_PickemJackpot_Coutners.Add(2, "PickEm_Major_Counter");
            strings_PickemJackpot_Coutners.Add(1, "PickEm_Maxi_Counter");
            strings_PickemJackpot_Coutners.Add(4, "PickEm_Mini_Counter");
            strings_PickemJackpot_Coutners.Add(3, "PickEm_Minor_Counter");
        }

        private void SetupFonts()
        {
            string_ProgressiveFont = "ProgressiveFont_";
        }

        /// <summary>
        /// Creates a sprite of the kind selected by iAssetType: 0 a cloned AE composition, 1 a
        /// cloned particle system, 2 a texture from JSON, 3 a movie by name, 4 a font looked up on
        /// page string_FontPage, 5 an empty sprite placed at point_Center. For any other type,
        /// toRet stays null, and that null is still added and returned. The sprite is appended to
        /// render layer iRenderLayerID, which must be 0 to 12.
        /// </summary>
        public PhantomSprite CreatePhantomSpriteFromAsset(string assetName, int iAssetType, int iRenderLayerID, float fFadeLevel = 0.0f, PhantomPoint point_Center = new PhantomPoint(), String string_FontPage = "Font1")
        {
            PhantomSprite toRet = null;
            switch (iAssetType)
            {
                case 0:
                    toRet = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition(assetName).Clone(), point_Center, fFadeLevel);
                    break;
                case 1:
                    toRet = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem(assetName).Clone(), point_Center, fFadeLevel);
                    break;
                case 2:
                    toRet = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(assetName), point_Center, fFadeLevel);
                    break;
                case 3:
                    toRet = PhantomSpriteFactory.CreateMovieSprite(assetName, point_Center, fFadeLevel);
                    break;
                case 4:
                    toRet = PhantomSpriteFactory.CreateFontSprite(GetPhantomFont(string_FontPage, assetName), point_Center, fFadeLevel);
                    break;
                case 5:
                    toRet = new PhantomSprite();
                    toRet.SetMidPosition(point_Center);
                    break;
            }

            // Release depends on this registration for the wedges that GetMappedValue places on
            // layer 7.
            sprites_Rendering[iRenderLayerID].Add(toRet);
            return toRet;
        }

        /// <summary>
        /// Maps symbol 1 to Fire, 2 to Water, 3 to Sky and 4 to Earth; any other value, including
        /// 0, gives Wild. It returns the field instance, so every call with the same arguments
        /// yields the same object.
        /// </summary>
        public AnimatingAEComposition GetAecompForPicturePay(int iSymbol, bool bIsFourByThree)
        {
            switch (iSymbol)
            {
                case 1:
                    return (bIsFourByThree ? aecomp_PicPay_Fire_4x3_AECompData : aecomp_PicPay_Fire_3x3_AECompData);
                case 2:
                    return (bIsFourByThree ? aecomp_PicPay_Water_4x3_AECompData : aecomp_PicPay_Water_3x3_AECompData);
                case 3:
                    return (bIsFourByThree ? aecomp_PicPay_Sky_4x3_AECompData : aecomp_PicPay_Sky_3x3_AECompData);
                case 4:
                    return (bIsFourByThree ? aecomp_PicPay_Earth_4x3_AECompData : aecomp_PicPay_Earth_3x3_AECompData);
                default:
                    return (bIsFourByThree ? aecomp_PicPay_Wild_4x3_AECompData : aecomp_PicPay_Wild_3x3_AECompData);
            }
        }

        #region Positionmapper Implementation

        /// <summary>
        /// TransformableRect goes through Coords each time. DrawableRect returns a new rect built
        /// from the stored copy, so a caller can change the result without altering
        /// pRect_HorizontalRect.
        /// </summary>
        public PhantomRect TransformableRect { get { return this.Coords.GetRect(6); } }
        public PhantomRect DrawableRect { get { return new PhantomRect(pRect_HorizontalRect.x, pRect_HorizontalRect.y, pRect_HorizontalRect.w, pRect_HorizontalRect.h); } }
        /// <summary>
        /// NumberOfVisible is 1, while TotalNumberOfVisible below is 3; SetUpSpinningBar passes the
        /// latter to the index provider.
        /// </summary>
        public int NumberOfVisible { get { return 1; } }

        /// <summary>
        /// Builds a wheel-wedge texture sprite for iIndex: 0 gives RB, 1 gives RW, any other value
        /// gives LW. Each wedge goes on render layer 7 at the centre of coordinate rect 0, with
        /// fade level 1.0 and scale 1.43, and is appended to list_TransformablePool. Every call
        /// therefore adds one sprite to both lists.
        /// </summary>
        public ITransformable GetMappedValue(int iIdentrifier, int iIndex)
        {
            switch (iIndex)
            {
                case 0:
                    PhantomSprite phantomSprite = CreatePhantomSpriteFromAsset("Wheel_Wedge_RB", 2, 7, 1.0f, assetMapCoordLoader.GetRect(0).Center());
                    phantomSprite.SetScale(1.43f);
                    list_TransformablePool.Add(phantomSprite);
                    return phantomSprite;
                case 1:
                    phantomSprite = CreatePhantomSpriteFromAsset("Wheel_Wedge_RW", 2, 7, 1.0f, assetMapCoordLoader.GetRect(0).Center());
                    phantomSprite.SetScale(1.43f);
                    list_TransformablePool.Add(phantomSprite);
                    return phantomSprite;
                default:
                    phantomSprite = CreatePhantomSpriteFromAsset("Wheel_Wedge_LW", 2, 7, 1.0f, assetMapCoordLoader.GetRect(0).Center());
                    phantomSprite.SetScale(1.43f);
                    list_TransformablePool.Add(phantomSprite);
                    return phantomSprite;
            }
        }

        /// <summary>
        /// Releases the oldest wedge. For the first sprite in render layer 7 and the first pooled
        /// sprite, it unloads the texture when one exists with a Renderable, then removes both
        /// entries. Wedges therefore leave in creation order. Both lists must be non-empty, or the
        /// List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public void Release(ITransformable transform)
        {
            PhantomTexture texture = sprites_Rendering[7][0].GetPhantomTexture();
            if (texture != null)
            {
                if (texture.Renderable != null)
                {
                    texture.Unload();
                }
            }
            sprites_Rendering[7].RemoveAt(0);

            texture = list_TransformablePool[0].GetPhantomTexture();
            if (texture != null)
            {
                if (texture.Renderable != null)
                {
                    texture.Unload();
                }
            }
            list_TransformablePool.RemoveAt(0);
        }

        public int TotalNumberOfVisible { get { return 3; } }

        /// <summary>
        /// Builds the position controller, index provider and spinning bar, then hides the pooled
        /// wedges. Items travel between the centres of rects 5 and 4. The drawable rect is a copy
        /// of DrawableRect shifted right by 1.5 times rect 5's width; for example, a width of 0.1
        /// moves x by 0.15. It reads the coordinate loader and pRect_HorizontalRect, so
        /// InitializeAssets must have run first.
        /// </summary>
        public void SetUpSpinningBar(int[] iStops)
        {
            PhantomRect rect1 = assetMapCoordLoader.GetRect(5);
            PhantomRect rect2 = assetMapCoordLoader.GetRect(4);
            PhantomRect drawableRect = DrawableRect.Clone();
            drawableRect.x += rect1.w * fSYMBOLANDAHALFMULTIPIER;
            pPositionController = new TwoPointPositionController(rect1.Center(), rect2.Center(), drawableRect, TransformableRect);
            // iStops is consumed by a PreDeterminedIndexProvider that is told 3 items are visible
            // in total.
            pRandomIndexer = new PreDeterminedIndexProvider(iStops, TotalNumberOfVisible, 1);
            pSpinningBar = new SpinnableBar(pPositionController, pRandomIndexer, this, new EnforceMaximumEasingFunction(new PowFunction(1f), 0.6f), 0.9765625f);
            pSpinningBar.Init(0);
            // After Init, every sprite already in the pool, including any added by GetMappedValue
            // before this point, gets fade level 0.
            for (int a = 0; a < list_TransformablePool.Count; a++)
            {
                list_TransformablePool[a].SetFadeLevel(0f);
            }
        }
        #endregion

        #region Tally Animations
        /// <summary>
        /// Re-enables layers 0 to 8 first, so those layers carry nothing over from the previous
        /// call. For pick'em, layers 2 to 5 are then disabled; otherwise layer 5 stays enabled and
        /// layers 6 and 7 are disabled.
        /// </summary>
        public void SetTallyAECompLayersForPickem(bool bSetLayersForPickem)
        {
            for (int a = 0; a < 9; a++)
            {
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(a, false);
            }
            if (bSetLayersForPickem)
            {
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(2, true);
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(3, true);
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(4, true);
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(5, true);
            }
            else
            {
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(5, false);
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(6, true);
                aecomp_Tally_Layout_AECompData.SetLayerDisabled(7, true);
            }
        }

        /// <summary>
        /// Queues three back-to-back moves on the tally layout, starting now: down to Bottom, up
        /// past the end to AboveEnd, then down to End. Example: durations 200, 150 and 100 start
        /// the moves at t, t+200 and t+350 and finish at t+450. The foundation animation starts as
        /// the first move ends. The return value is a fixed 27-frame duration, not the sum of the
        /// three durations.
        /// </summary>
        public float PlayTallyIntroAnimatic(PhantomSprite sprite_Tally_Layout_AECompData, PhantomSprite sprite_Tally_Founation, float fDurationOfFirstMove, float fDurationOfSecondMove, float fDurationOfLastMove)
        {
            float currentTime = HydraTime.Time;
            sprite_Tally_Layout_AECompData.QueueMove(currentTime, _point_TallyAnimatic_Bottom, fDurationOfFirstMove);
            sprite_Tally_Layout_AECompData.QueueMove(currentTime + fDurationOfFirstMove, _point_TallyAnimatic_Bottom, _point_TallyAnimatic_AboveEnd, fDurationOfSecondMove);
            sprite_Tally_Layout_AECompData.QueueMove(currentTime + fDurationOfFirstMove + fDurationOfSecondMove, _point_TallyAnimatic_AboveEnd, _point_TallyAnimatic_End, fDurationOfLastMove);

            sprite_Tally_Founation.QueueStartAnimation(currentTime + fDurationOfFirstMove);

            return HydraTime.CalculateDurationOverFrames(27f);
        }

        /// <summary>
        /// Moves the clip from point_tallyStart to the tally bottom over 13 frames, then on to the
        /// screen bottom. The second leg's duration is the first scaled by the ratio of the two
        /// legs' vertical distances, so both legs keep the same average vertical rate. If the
        /// second leg is twice as tall, it takes 26 frames' worth.
        /// </summary>
        public void PlayTallyIntroClipWipe(PhantomSprite sprite_DummyClip, PhantomPoint point_tallyStart)
        {
            // Times here come from PhantomUtil.PhantomGetTimeMS, while the animatic methods read
            // HydraTime.Time.
            float currentTime = PhantomUtil.PhantomGetTimeMS();
            float fDurationWipe = HydraTime.CalculateDurationOverFrames(13f);
            PhantomPoint difference = _point_TallyAnimatic_Bottom.Difference(point_tallyStart);
            // Overwrites the stored screen-bottom x with the horizontal offset between the tally
            // bottom and the start point. The wipe ends at that x, and
            // PlayTallyOutroJackpotClipWipe later starts from it.
            _point_screenBottom.x = difference.x;
            PhantomPoint screenBottomDifference = _point_screenBottom.Difference(_point_TallyAnimatic_Bottom);
            sprite_DummyClip.QueueMove(currentTime, point_tallyStart, _point_TallyAnimatic_Bottom, fDurationWipe);
            currentTime += fDurationWipe;
            sprite_DummyClip.QueueMove(currentTime, _point_TallyAnimatic_Bottom, _point_screenBottom, fDurationWipe * (screenBottomDifference.y / difference.y));
        }

        /// <summary>
        /// Queues the tally layout from End back down to Bottom over 5 frames, then from Bottom to
        /// coordinate mid point 104 over 13 frames, both delayed by fTimeOffset. It returns a fixed
        /// 1500 whatever those durations are.
        /// </summary>
        public float PlayTallyOutroAnimatic(float fTimeOffset, PhantomSprite sprite_Tally_Layout_AECompData)
        {
            float currentTime = HydraTime.Time;

            float fDurationBottomToEndPoint = HydraTime.CalculateDurationOverFrames(5f);
            float fDurationEdges = HydraTime.CalculateDurationOverFrames(13f);

            sprite_Tally_Layout_AECompData.QueueMove(currentTime + fTimeOffset, _point_TallyAnimatic_End, _point_TallyAnimatic_Bottom, fDurationBottomToEndPoint);
            sprite_Tally_Layout_AECompData.QueueMove(currentTime + fTimeOffset + fDurationBottomToEndPoint, _point_TallyAnimatic_Bottom, Coords.GetMidPoint(104), fDurationEdges);

            return 1500;
        }

        /// <summary>
        /// Starts 2 frames after fTimeOffset and moves the wipe from its current position over 16
        /// frames to mid point 104, the same point the tally layout exits to.
        /// </summary>
        public void PlayTallyOutroClipWipe(float fTimeOffset, PhantomSprite sprite_Wipe)
        {
            float initialTimeDelayOffset = HydraTime.CalculateDurationOverFrames(2f);
            float fDurationWipe = HydraTime.CalculateDurationOverFrames(16.0f);

            float currentTime = PhantomUtil.PhantomGetTimeMS() + fTimeOffset + initialTimeDelayOffset;

            PhantomPoint start = sprite_Wipe.GetMidPosition();
            PhantomPoint end = Coords.GetMidPoint(104);

            sprite_Wipe.QueueMove(currentTime, start, end, fDurationWipe);
        }

        /// <summary>
        /// Uses the same delay and duration as PlayTallyOutroClipWipe, but travels from the screen
        /// bottom (y 1) to the top (y 0). The start x is whatever PlayTallyIntroClipWipe last
        /// stored, and the end x is 0.5.
        /// </summary>
        public void PlayTallyOutroJackpotClipWipe(float fTimeOffset, PhantomSprite sprite_Wipe)
        {
            float initialTimeDelayOffset = HydraTime.CalculateDurationOverFrames(2f);
            float fDurationWipe = HydraTime.CalculateDurationOverFrames(16f);

            float currentTime = PhantomUtil.PhantomGetTimeMS() + fTimeOffset + initialTimeDelayOffset;
            sprite_Wipe.QueueMove(currentTime, _point_screenBottom, _point_screenTop, fDurationWipe);
        }

        /// <summary>
        /// Runs the normal outro, then starts the big-win action 5 frames after fTimeOffset and
        /// schedules fireworks, dragons and sounds relative to that start. It returns the action's
        /// TimeInfo.Duration as read after queueing.
        /// </summary>
        public float PlayTallyOutroAnimaticForBigWin(float fTimeOffset, IQueuedAction action_BigWinAnimatic, PhantomSprite sprite_Tally_Layout_AECompData, PhantomSprite sprite_FireWorkRed, PhantomSprite sprite_FireWorkGreen, PhantomSprite sprite_FireWorkBlue, PhantomSprite sprite_BigWin_Dragon_LeftToRight, PhantomSprite sprite_BigWin_Dragon_RightToLeft)
        {
            PlayTallyOutroAnimatic(fTimeOffset, sprite_Tally_Layout_AECompData);

            float initialTimeDelayOffset = HydraTime.CalculateDurationOverFrames(5f);
            float currentTime = PhantomUtil.PhantomGetTimeMS() + fTimeOffset + initialTimeDelayOffset;

            action_BigWinAnimatic.QueueAction(new QueuedActionTimeInfo(currentTime, 0f));

            // Every firework time below comes from a fixed timeline moved 900 earlier. For
            // example, the blue entry at 1875 fires 975 after the start, and the last red entry at
            // 11400 fires at 10500.
            float fadeTime = 900; //As the animation is constantly on, this fade gives a hefty inifite bang-up

            // Fireworks cycle red, blue, green. Only the first red has no offset and starts
            // exactly with the big-win action.
            sprite_FireWorkRed.QueueStartAnimation(currentTime);
            sprite_FireWorkBlue.QueueStartAnimation(currentTime + (1875f - fadeTime));
            sprite_FireWorkGreen.QueueStartAnimation(currentTime + (3070f - fadeTime));
            sprite_FireWorkRed.QueueStartAnimation(currentTime + (3867f - fadeTime));
            sprite_FireWorkBlue.QueueStartAnimation(currentTime + (4600f - fadeTime));
            sprite_FireWorkGreen.QueueStartAnimation(currentTime + (5330f - fadeTime));
            sprite_FireWorkRed.QueueStartAnimation(currentTime + (5620f - fadeTime));
            sprite_FireWorkBlue.QueueStartAnimation(currentTime + (7853f - fadeTime));
            sprite_FireWorkGreen.QueueStartAnimation(currentTime + (9839f - fadeTime));
            sprite_FireWorkRed.QueueStartAnimation(currentTime + (11400f - fadeTime));
            sprite_FireWorkBlue.QueueStartAnimation(currentTime + (13685f - fadeTime));
            // The last entry fades the big-win sound out over 200 instead of firing again, 14717
            // after the start.
            sprite_FireWorkGreen.QueueFadeOutSound(currentTime + (15617f - fadeTime), 200f, sample_DS_Bigwin_SFX);	// Queue fade for single sequence of "DS_Bigwin_SFX"

            // Both dragons are reset to tile 0 and fade in over 250 just before their start times.
            // Each is fully visible when its animation and sound begin at 3000 and 5500.
            sprite_BigWin_Dragon_LeftToRight.SetCurrentTile(0);
            sprite_BigWin_Dragon_RightToLeft.SetCurrentTile(0);
            sprite_BigWin_Dragon_LeftToRight.QueueFade(currentTime + 2750f, 0f, 1f, 250f);
            sprite_BigWin_Dragon_RightToLeft.QueueFade(currentTime + 5250f, 0f, 1f, 250f);

            sprite_BigWin_Dragon_LeftToRight.QueueStartAnimation(currentTime + 3000f);
            sprite_BigWin_Dragon_LeftToRight.QueuePlaySound(currentTime + 3000f, sample_04_SCR1_Down);

            sprite_BigWin_Dragon_RightToLeft.QueueStartAnimation(currentTime + 5500f);
            sprite_BigWin_Dragon_RightToLeft.QueuePlaySound(currentTime + 5500f, sample_06_SCR1_UP);

            // As it starts, the right-to-left dragon also slides 0.45 left of its current x over
            // 500, keeping its y.
            PhantomPoint xMove = new PhantomPoint(sprite_BigWin_Dragon_RightToLeft.GetMidPosition().x - 0.45f, sprite_BigWin_Dragon_RightToLeft.GetMidPosition().y);
            sprite_BigWin_Dragon_RightToLeft.QueueMoveFromCurrentPosition(currentTime + 5500f, xMove, 500f);

            return action_BigWinAnimatic.TimeInfo.Duration;
        }
        #endregion
    }
}
