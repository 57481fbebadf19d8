/*
 * Loads and holds the assets the Jade Monkey HD slot uses: reel symbol tile maps, animated
 * compositions for backgrounds, celebrations and the pick'em bonus, pick'em textures, fonts and
 * sound samples. InitializeAssets runs the Setup methods in a fixed order, and each stores its
 * results in public fields that the rest of the game reads. The coordinate loader must exist
 * before symbols are set up, because the trigger compositions are clipped to a rectangle it
 * supplies. Several arrays are parallel, so one index names the same symbol or prize in each of
 * them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// IL2CPP builds of this class leave out array bounds, null and division-by-zero checks, so any
    /// fixed index used on the arrays below must stay within the sizes set in the Setup methods.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivisionByZeroChecks, false)]
    public class JadeMonkeyHDAssetMap : AssetMap
    {
        public MathLoader ml_JadeMonkey;
        public CoordLoader cl_JadeMonkey;
        /// <summary>
        /// Nine slots indexed by symbol. Girl, skyline, diamond, ship, pearls, fan, lantern and
        /// jade monkey fill 0 to 7, and slot 8 stays null.
        /// </summary>
        public AnimatingTileMap[] pAnims_BaseSymbols;
        /// <summary>
        /// Same symbol order as pAnims_BaseSymbols, but this array uses the FS tile maps and slot 8
        /// holds the jade monkey logo instead of null.
        /// </summary>
        public AnimatingTileMap[] pAnims_FreeSymbols;
        /// <summary>
        /// Three wild variants: girl, skyline and diamond, in that order.
        /// </summary>
        public AnimatingTileMap[] pAnims_ExtraWildSymbols;
        public PhantomTexture pTexture_Pickem_Overlay;
        public PhantomTexture pTexture_Pickem_Wild_Kitty;
        public PhantomTexture pTexture_Pickem_Wild_Skyline;
        public PhantomTexture pTexture_Pickem_Wild_Diamond;
        /// <summary>
        /// Pick'em messages: 0 is good luck, 1 to 4 announce that many additional tiles, 5
        /// announces three tiles and 6 announces five free spins.
        /// </summary>
        public PhantomTexture[] pTexture_Pickem_Texts;
        public PhantomTexture[] pTexture_InfoTexts;
        /// <summary>
        /// Entry k announces a bonus of k+1 times, so index 0 is 1x and index 3 is 4x.
        /// </summary>
        public PhantomTexture[] pTexture_BonusPrizeMessages;
        /// <summary>
        /// Ten prize textures in a fixed order: girl, skyline and diamond wilds at 0 to 2, then
        /// extra pick, free spins 3, 5 and 10, x2, x1 and bonus prize at 3 to 9.
        /// </summary>
        public PhantomTexture[] pTexture_Pickem_Prize;
        /// <summary>
        /// Greyed counterparts of pTexture_Pickem_Prize, in the same order, so one prize index
        /// selects both the picked and the unpicked look.
        /// </summary>
        public PhantomTexture[] pTexture_Pickem_Unpicked;
        public AnimatingAEComposition[] pAEComp_PayPages;
        public AnimatingAEComposition pAEComp_MainReelBG;
        public AnimatingAEComposition pAEComp_BonusReelBG;
        public AnimatingAEComposition pAEComp_PickemStage;
        public AnimatingAEComposition pAEComp_SYM_Wild;
        public AnimatingAEComposition pAEComp_SYM_Bonus;
        public AnimatingAEComposition pAEComp_SYM_Kitty;
        public AnimatingAEComposition pAEComp_SYM_Skyline;
        public AnimatingAEComposition pAEComp_FS_Intro;
        public AnimatingAEComposition pAEComp_FS_Tally;
        public AnimatingAEComposition pAEComp_FS_Retrigger;
        public AnimatingAEComposition pAEComp_Pickem_Overlay;
        public AnimatingAEComposition pAEComp_Pickem_Reveal;
        public AnimatingAEComposition pAEComp_Pickem_RevealGlow;
        public AnimatingAEComposition pAEComp_Pickem_DummyReveal;
        public AnimatingAEComposition pAEComp_Pickem_MouseOver;
        public AnimatingAEComposition pAEComp_Pickem_Frame;
        /// <summary>
        /// Eleven kitty clips, in this order: point, jump, wave, show, still side, still, turn,
        /// turn back, turn wait, wait A and wait B.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_KittyAnimations;
        /// <summary>
        /// Indexes into pAEComp_KittyAnimations. They select point, wave, show, turn wait, wait A
        /// and wait B.
        /// </summary>
        public int[] iKittyAnimationIndexThatRequiresPlayback;
        public PhantomParticleSystem pParticle_PickemSparkles;
        public PhantomFont pFont_Color;
        public PhantomFont pFont_Color_Small;
        public PhantomSample[] pSamples_JMReelSpin;
        /// <summary>
        /// Twenty samples, where index n holds JMSP number n+1.
        /// </summary>
        public PhantomSample[] pSamples_JMSP;
        /// <summary>
        /// Five entries, each filled by its own GetPhantomSample call with the same name.
        /// </summary>
        public PhantomSample[] pSamples_JMtilepick;
        public PhantomSample pSample_JMBangup;
        public PhantomSample pSample_JMBangupEnd;
        public PhantomSample pSample_BuddhaTrigger;
        public PhantomSample pSample_TibetanCymbal;
        public PhantomSample pSample_JMAttract1;
        public PhantomSample pSample_JMBonusBangup;
        public PhantomSample pSample_JMBonusBangupEnd;
        public PhantomSample pSample_JMBonusTally;
        public PhantomSample pSample_JMLogoAnim;
        public PhantomSample pSample_JMMusic3;
        public PhantomSample pSample_JMRetrigger;
        public PhantomSample pSample_JMSBReelStop;
        public PhantomSample pSample_KittyAnim;
        public PhantomSample pSample_ReelStop;
        public PhantomSample pSample_SkylineAnim;
        public PhantomSample pSample_wheel;
        public PhantomSample pSample_JMSBMusic;
        public PhantomSample pSample_JMBetPerLine1;

        public JadeMonkeyHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            // The base setup runs first. SetupLoaders must come before SetupSymbols, which reads
            // clip rectangles from cl_JadeMonkey and would otherwise find it unset.
            base.InitializeAssets();
            this.SetupLoaders();
            this.SetupTextures();
            this.SetupSymbols();
            this.SetupFonts();
            this.InitSounds();
        }

        private void InitSounds()
        {
            this.pSamples_JMReelSpin = new PhantomSample[] { base.GetPhantomSample("JMReelSpin1a", true), base.GetPhantomSample("JMReelSpin2", true), base.GetPhantomSample("JMReelSpin2a", true), base.GetPhantomSample("JMReelSpin3", true), base.GetPhantomSample("JMReelSpin4", true), base.GetPhantomSample("JMReelSpins4a", true) };
            // The two loops below fill all 20 slots.
            this.pSamples_JMSP = new PhantomSample[20];
            // Numbers 1 to 9 are zero-padded into the name, so i = 3 loads "JMSP03" into index 2.
            for (int i = 1; i < 10; i++)
            {
                this.pSamples_JMSP[i - 1] = base.GetPhantomSample("JMSP0" + i, true);
            }
            // 0x15 is 21, so j runs from 10 to 20 and fills indexes 9 to 19 with unpadded names
            // such as "JMSP10".
            for (int j = 10; j < 0x15; j++)
            {
                this.pSamples_JMSP[j - 1] = base.GetPhantomSample("JMSP" + j, true);
            }
            this.pSample_JMBangup = base.GetPhantomSample("JMBangup", true);
            this.pSample_JMBangupEnd = base.GetPhantomSample("JMBangupEnd", true);
            this.pSamples_JMtilepick = new PhantomSample[5];
            for (int k = 0; k < this.pSamples_JMtilepick.Length; k++)
            {
                this.pSamples_JMtilepick[k] = base.GetPhantomSample("JMtilepick", true);
            }
            this.pSample_BuddhaTrigger = base.GetPhantomSample("BuddhaTrigger", true);
            this.pSample_TibetanCymbal = base.GetPhantomSample("TibetanCymbal", true);
            this.pSample_JMAttract1 = base.GetPhantomSample("JMAttract1", true);
            this.pSample_JMBonusBangup = base.GetPhantomSample("JMBonusBangup", true);
            this.pSample_JMBonusBangupEnd = base.GetPhantomSample("JMBonusBangupEnd", true);
            this.pSample_JMBonusTally = base.GetPhantomSample("JMBonusTally", true);
            this.pSample_JMLogoAnim = base.GetPhantomSample("JMLogoAnim", true);
            this.pSample_JMMusic3 = base.GetPhantomSample("JMMusic3", true);
            this.pSample_JMRetrigger = base.GetPhantomSample("JMRetrigger", true);
            this.pSample_JMSBReelStop = base.GetPhantomSample("JMSBReelStop", true);
            this.pSample_KittyAnim = base.GetPhantomSample("KittyAnim", true);
            this.pSample_ReelStop = base.GetPhantomSample("ReelStop", true);
            this.pSample_SkylineAnim = base.GetPhantomSample("SkylineAnim", true);
            this.pSample_wheel = base.GetPhantomSample("wheel", true);
            this.pSample_JMSBMusic = base.GetPhantomSample("JMSBMusic", true);
            this.pSample_JMBetPerLine1 = base.GetPhantomSample("JMBetPerLine1", true);
        }

        private void SetupLoaders()
        {
            this.ml_JadeMonkey = this.GetMathLoader();
            // This coordinate set supplies rectangle 13, which SetupSymbols uses for clipping.
            this.cl_JadeMonkey = base.GetCoordLoader("JadeMonkey_Unity_Coords");
        }

        private void SetupSymbols()
        {
            PhantomTileMap u_girl = base.GetPhantomTileMap(new string[] { "SYM_BG_Girl" });
            PhantomTileMap u_skyline = base.GetPhantomTileMap(new string[] { "SYM_BG_Skyline" });
            PhantomTileMap u_diamond = base.GetPhantomTileMap(new string[] { "SYM_BG_Diamond" });
            PhantomTileMap u_ship = base.GetPhantomTileMap(new string[] { "SYM_BG_Ship" });
            PhantomTileMap u_pearls = base.GetPhantomTileMap(new string[] { "SYM_BG_Pearls" });
            PhantomTileMap u_fan = base.GetPhantomTileMap(new string[] { "SYM_BG_Fan" });
            PhantomTileMap u_lantern = base.GetPhantomTileMap(new string[] { "SYM_BG_Lantern" });
            PhantomTileMap u_JM = base.GetPhantomTileMap(new string[] { "SYM_BG_JadeMonkey" });
            PhantomTileMap s_Girl = base.GetPhantomTileMap(new string[] { "SYM_FS_GirlGreen" });
            PhantomTileMap s_Skyline = base.GetPhantomTileMap(new string[] { "SYM_FS_SkylineGreen" });
            PhantomTileMap s_Diamond = base.GetPhantomTileMap(new string[] { "SYM_FS_DiamondGreen" });
            PhantomTileMap s_Ship = base.GetPhantomTileMap(new string[] { "SYM_FS_ShipGreen" });
            PhantomTileMap s_Pearls = base.GetPhantomTileMap(new string[] { "SYM_FS_PearlsGreem" });
            PhantomTileMap s_Fan = base.GetPhantomTileMap(new string[] { "SYM_FS_FanGreen" });
            PhantomTileMap s_Lantern = base.GetPhantomTileMap(new string[] { "SYM_FS_LanternGreen" });
            PhantomTileMap s_JM = base.GetPhantomTileMap(new string[] { "SYM_FS_JadeMonkeyGreen" });
            PhantomTileMap s_JMW = base.GetPhantomTileMap(new string[] { "SYM_FS_JadeMonkeyLogo" });
            PhantomTileMap uw_Girl = base.GetPhantomTileMap(new string[] { "SYM_B0_Girl_Wild" });
            PhantomTileMap uw_Skyline = base.GetPhantomTileMap(new string[] { "SYM_B0_Skyline_Wild" });
            PhantomTileMap uw_Diamond = base.GetPhantomTileMap(new string[] { "SYM_B0_Diamond_Wild" });
            // All four trigger compositions are clipped to the same coordinate rectangle, number
            // 13.
            this.pAEComp_SYM_Wild = base.GetAeComposition("SYM_Logo_Trigger_AECompData");
            this.pAEComp_SYM_Wild.CreateRelativeClipRect(this.cl_JadeMonkey.GetRect(13));
            this.pAEComp_SYM_Bonus = base.GetAeComposition("SYM_Monkey_Trigger_AECompData");
            this.pAEComp_SYM_Bonus.CreateRelativeClipRect(this.cl_JadeMonkey.GetRect(13));
            this.pAEComp_SYM_Kitty = base.GetAeComposition("SYM_Kitty_Trigger_AECompData");
            this.pAEComp_SYM_Kitty.CreateRelativeClipRect(this.cl_JadeMonkey.GetRect(13));
            this.pAEComp_SYM_Skyline = base.GetAeComposition("SYM_Skyline_Trigger_AECompData");
            this.pAEComp_SYM_Skyline.CreateRelativeClipRect(this.cl_JadeMonkey.GetRect(13));
            // The base and free arrays both have nine slots so that symbol indexes line up, though
            // the base set fills only eight.
            this.pAnims_BaseSymbols = new AnimatingTileMap[9];
            this.pAnims_FreeSymbols = new AnimatingTileMap[9];
            this.pAnims_ExtraWildSymbols = new AnimatingTileMap[3];
            this.pAnims_BaseSymbols[0] = new AnimatingTileMap(u_girl, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[1] = new AnimatingTileMap(u_skyline, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[2] = new AnimatingTileMap(u_diamond, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[3] = new AnimatingTileMap(u_ship, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[4] = new AnimatingTileMap(u_pearls, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[5] = new AnimatingTileMap(u_fan, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[6] = new AnimatingTileMap(u_lantern, null, 0, 0, 0, 1f);
            this.pAnims_BaseSymbols[7] = new AnimatingTileMap(u_JM, null, 0, 0, 0, 1f);
            // The base game has no ninth symbol tile map, so anything that indexes this array by
            // symbol must handle a null at 8.
            this.pAnims_BaseSymbols[8] = null;
            this.pAnims_FreeSymbols[0] = new AnimatingTileMap(s_Girl, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[1] = new AnimatingTileMap(s_Skyline, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[2] = new AnimatingTileMap(s_Diamond, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[3] = new AnimatingTileMap(s_Ship, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[4] = new AnimatingTileMap(s_Pearls, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[5] = new AnimatingTileMap(s_Fan, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[6] = new AnimatingTileMap(s_Lantern, null, 0, 0, 0, 1f);
            this.pAnims_FreeSymbols[7] = new AnimatingTileMap(s_JM, null, 0, 0, 0, 1f);
            // Only the free-spin set fills slot 8, using the logo tile map.
            this.pAnims_FreeSymbols[8] = new AnimatingTileMap(s_JMW, null, 0, 0, 0, 1f);
            this.pAnims_ExtraWildSymbols[0] = new AnimatingTileMap(uw_Girl, null, 0, 0, 0, 1f);
            this.pAnims_ExtraWildSymbols[1] = new AnimatingTileMap(uw_Skyline, null, 0, 0, 0, 1f);
            this.pAnims_ExtraWildSymbols[2] = new AnimatingTileMap(uw_Diamond, null, 0, 0, 0, 1f);
        }

        private void SetupTextures()
        {
            this.pParticle_PickemSparkles = base.GetParticleSystem("BO_Pickem_Particle");
            this.pAEComp_MainReelBG = base.GetAeComposition("PLT_BG_AECompData");
            this.pAEComp_BonusReelBG = base.GetAeComposition("PLT_FS_AECompData");
            this.pAEComp_PickemStage = base.GetAeComposition("PLT_Pickem_AECompData");
            // These three names are loaded again as entries 0 to 2 of pTexture_Pickem_Prize.
            this.pTexture_Pickem_Wild_Kitty = base.GetPhantomTextureFromJSON("SYM_B0_Girl_Wild_Pickem");
            this.pTexture_Pickem_Wild_Skyline = base.GetPhantomTextureFromJSON("SYM_B0_Skyline_Wild_Pickem");
            this.pTexture_Pickem_Wild_Diamond = base.GetPhantomTextureFromJSON("SYM_B0_Diamond_Wild_Pickem");
            this.pTexture_Pickem_Texts = new PhantomTexture[] { base.GetPhantomTextureFromJSON("BG_INF_GOODLUCK"), base.GetPhantomTextureFromJSON("BG_Pick_1_Additional_Tiles"), base.GetPhantomTextureFromJSON("BG_Pick_2_Additional_Tiles"), base.GetPhantomTextureFromJSON("BG_Pick_3_Additional_Tiles"), base.GetPhantomTextureFromJSON("BG_Pick_4_Additional_Tiles"), base.GetPhantomTextureFromJSON("BG_Pick_3_Tiles"), base.GetPhantomTextureFromJSON("BG_Awarded_5FreeSpins_1x") };
            // Indexes 4 to 6 hold the free-spin textures. These are the same values that
            // GetAdditionalFreeSpins in the math model maps to additional spins.
            this.pTexture_Pickem_Prize = new PhantomTexture[] { base.GetPhantomTextureFromJSON("SYM_B0_Girl_Wild_Pickem"), base.GetPhantomTextureFromJSON("SYM_B0_Skyline_Wild_Pickem"), base.GetPhantomTextureFromJSON("SYM_B0_Diamond_Wild_Pickem"), base.GetPhantomTextureFromJSON("Pickem_ExtraPick_2"), base.GetPhantomTextureFromJSON("Pickem_FreeSpin_3"), base.GetPhantomTextureFromJSON("Pickem_FreeSpin_5"), base.GetPhantomTextureFromJSON("Pickem_FreeSpin_10"), base.GetPhantomTextureFromJSON("Pickem_x2"), base.GetPhantomTextureFromJSON("Pickem_x1"), base.GetPhantomTextureFromJSON("Pickem_BonusPrize_1") };
            // Each name is the matching prize name with a BW suffix, which keeps both arrays in
            // step.
            this.pTexture_Pickem_Unpicked = new PhantomTexture[] { base.GetPhantomTextureFromJSON("SYM_B0_Girl_Wild_BW_Pickem"), base.GetPhantomTextureFromJSON("SYM_B0_Skyline_Wild_BW_Pickem"), base.GetPhantomTextureFromJSON("SYM_B0_Diamond_Wild_BW_Pickem"), base.GetPhantomTextureFromJSON("Pickem_ExtraPick_2_BW"), base.GetPhantomTextureFromJSON("Pickem_FreeSpin_3_BW"), base.GetPhantomTextureFromJSON("Pickem_FreeSpin_5_BW"), base.GetPhantomTextureFromJSON("Pickem_FreeSpin_10_BW"), base.GetPhantomTextureFromJSON("Pickem_x2_BW"), base.GetPhantomTextureFromJSON("Pickem_x1_BW"), base.GetPhantomTextureFromJSON("Pickem_BonusPrize_1_BW") };
            this.pTexture_BonusPrizeMessages = new PhantomTexture[] { base.GetPhantomTextureFromJSON("INF_FS_1xBonusAwarded"), base.GetPhantomTextureFromJSON("INF_FS_2xBonusAwarded"), base.GetPhantomTextureFromJSON("INF_FS_3xBonusAwarded"), base.GetPhantomTextureFromJSON("INF_FS_4xBonusAwarded") };
            this.pTexture_InfoTexts = new PhantomTexture[] { base.GetPhantomTextureFromJSON("INF_BG_Banner1"), base.GetPhantomTextureFromJSON("INF_BG_Banner2"), base.GetPhantomTextureFromJSON("INF_BG_Banner3") };
            this.pAEComp_KittyAnimations = new AnimatingAEComposition[] { base.GetAeComposition("BNS_Kitty_Point_AECompData"), base.GetAeComposition("BNS_Kitty_Jump_AECompData"), base.GetAeComposition("BNS_Kitty_Wave_AECompData"), base.GetAeComposition("BNS_Kitty_Show_AECompData"), base.GetAeComposition("BNS_Kitty_Still_Side_AECompData"), base.GetAeComposition("BNS_Kitty_Still_AECompData"), base.GetAeComposition("BNS_Kitty_Turn_AECompData"), base.GetAeComposition("BNS_Kitty_Turn_Back_AECompData"), base.GetAeComposition("BNS_Kitty_Turn_Wait_AECompData"), base.GetAeComposition("BNS_Kitty_Wait_A_AECompData"), base.GetAeComposition("BNS_Kitty_Wait_B_AECompData") };
            // Each value refers to a position in the kitty array built on the line above, so both
            // lines must change together.
            this.iKittyAnimationIndexThatRequiresPlayback = new int[] { 0, 2, 3, 8, 9, 10 };
            this.pAEComp_FS_Intro = base.GetAeComposition("CEL_JadeMonkey_Bonus_AECompData");
            this.pAEComp_FS_Tally = base.GetAeComposition("CEL_Credit_Tally_AECompData");
            this.pAEComp_FS_Retrigger = base.GetAeComposition("CEL_FreeSpin_Tally_AECompData");
            this.pTexture_Pickem_Overlay = base.GetPhantomTextureFromJSON("SYM_Monkey_Animation_small");
            this.pAEComp_Pickem_Overlay = base.GetAeComposition("Pick_Idle_Sparkle_AECompData");
            this.pAEComp_Pickem_Reveal = base.GetAeComposition("Pick_Idle_Reveal_AECompData");
            this.pAEComp_Pickem_RevealGlow = base.GetAeComposition("PICK_Idle_Reveal_Glow_AECompData");
            this.pAEComp_Pickem_DummyReveal = base.GetAeComposition("Pick_Reveal_Attach_AECompData");
            this.pAEComp_Pickem_MouseOver = base.GetAeComposition("Pick_Idle_Glow_AECompData");
            this.pAEComp_Pickem_Frame = base.GetAeComposition("PLT_Pickem_Frame_AECompData");
        }

        private void SetupFonts()
        {
            // Both fonts come from the same "Fonts1" source and differ only in glyph prefix.
            this.pFont_Color = base.GetPhantomFont("Fonts1", "ChnsTkwy_");
            this.pFont_Color_Small = base.GetPhantomFont("Fonts1", "TallyFont_");
        }
    }
}
